/*
 * The device link: each job of CIFU over CSerialCommunication against the stand-in interface unit
 * (stubs/ifu_stub.py, two receivers of 40 beams).
 */
using System.Linq;
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using SDManager2.IFU;
using Xunit;

namespace SDManager2.Tests
{
    /// <summary>
    /// Each test creates its own CIFUStubLink inside a using block, so the link is disposed when
    /// that test ends, and the tests check the EErrorCode values returned by CIFU rather than
    /// catching exceptions.
    /// </summary>
    public class IFUTests
    {
        /// <summary>
        /// App.Connection の手順: ポートを開き、エコーバックテスト、コントローラ状態
        /// </summary>
        private static CIFU Connect(CIFUStubLink DclLink)
        {
            // The CIFU comes from the link, and OpenPort gets the link's DstrLink, so every later
            // command goes over this link's port.
            CIFU DclIFU = DclLink.DclIFU;
            Assert.Equal(EErrorCode.NORMAL, DclIFU.OpenPort(DclLink.DstrLink));
            // The echo-back result is checked twice: a NORMAL error code alone is not enough,
            // GetConnStts must also report a connection.
            CEchoBackTest DclEcho = DclIFU.ExecEchoBackTest();
            Assert.Equal(EErrorCode.NORMAL, DclEcho.GetErrorCode());
            Assert.True(DclEcho.GetConnStts());
            // The returned CIFU belongs to the link, so callers use it only inside the link's
            // using block.
            return DclIFU;
        }

        private static CIFU ConnectAdmin(CIFUStubLink DclLink)
        {
            // ConnectAdmin switches from NORMAL to SETTING_ADMIN with an empty password, so it
            // only passes while no admin password is enabled on the unit, as in the tests that
            // call it before setting one.
            CIFU DclIFU = Connect(DclLink);
            Assert.Equal(EErrorCode.NORMAL, DclIFU.SetSensorMode(ESensorMode.SETTING_ADMIN, ESensorMode.NORMAL, ""));
            return DclIFU;
        }

        /// <summary>
        /// Reads status right after connecting, without a mode change, so the mode reported must
        /// still be NORMAL.
        /// </summary>
        [Fact]
        public void ConnectsAndReadsControllerStatus()
        {
            using (var DclLink = new CIFUStubLink())
            {
                CIFU DclIFU = Connect(DclLink);
                CControllerSttsInfo DclStts = DclIFU.GetControllerStts();
                Assert.Equal(EErrorCode.NORMAL, DclStts.GetErrorCode());
                Assert.Equal(ESensorMode.NORMAL, DclStts.GetSensorMode());
                Assert.Equal(0x110, DclIFU.GetControllerInformation().GetInterfaceUnitVersion());
                // The connection count comes back as the string "2", one per receiver on the link.
                Assert.Equal("2", DclIFU.GetSenserConnCnt(ESensorMode.NORMAL).GetConnCnt());
            }
        }

        [Fact]
        public void ReadsAllSettingsOfTwoReceivers()
        {
            using (var DclLink = new CIFUStubLink())
            {
                CIFU DclIFU = Connect(DclLink);
                // The monitor read is done in NORMAL mode, for the range starting at 0 with 2
                // receivers; index 1 is the second receiver.
                CSettingParameterInfo DclMonitor = DclIFU.GetMonitorSettingParameter(0, 2);
                Assert.Equal(EErrorCode.NORMAL, DclMonitor.GetErrorCode());
                Assert.Equal(40, DclMonitor.GetSettingParameter().GetSensorBasic(1).GetBeamsNum());

                // The full read is done only after switching to SETTING_ADMIN, and
                // ReadSettingParameter is passed that mode, 2 receivers and V_11X.
                Assert.Equal(EErrorCode.NORMAL, DclIFU.SetSensorMode(ESensorMode.SETTING_ADMIN, ESensorMode.NORMAL, ""));
                CSettingParameterInfo DclInfo = DclIFU.ReadSettingParameter(2, ESensorMode.SETTING_ADMIN, ESensorVer.V_11X);
                Assert.Equal(EErrorCode.NORMAL, DclInfo.GetErrorCode());
                CSettingParameter DclParam = DclInfo.GetSettingParameter();
                // Per-receiver blocks are indexed 0 and 1; the serial number is built from the
                // index, so receiver 1 gives "S0001001".
                for (int iii = 0; iii < 2; iii++)
                {
                    Assert.Equal(40, DclParam.GetSensorBasic(iii).GetBeamsNum());
                    Assert.Equal(ESensorPitch.MOS14, DclParam.GetSensorBasic(iii).GetPitch());
                    Assert.Equal("S000100" + iii, DclParam.GetStringArea(iii).GetSerialNum());
                    Assert.Equal("30000", DclParam.GetPowerOnTime(iii).GetPowerOnTimeThreshold());
                    // A freshly read set is expected to report IsEqual true for each block
                    // checked, here the muting zone and floating blanking 3 of each receiver.
                    Assert.True(DclParam.GetMutZone(iii).IsEqual(iii));
                    Assert.True(DclParam.GetFltBlanking_3(iii).IsEqual(3, iii));
                }
                // Load count and end cap lamp are single blocks, not per receiver, so they are
                // checked once after the loop.
                Assert.Equal("100000", DclParam.GetLoadOpenCloseCnt().GetLoadOpenCloseCntThreshold());
                Assert.True(DclParam.GetEndCapLampInfo().IsEqual());
            }
        }

        [Fact]
        public void WritesChangedSettingsInAdminModeAndReadsThemBack()
        {
            using (var DclLink = new CIFUStubLink())
            {
                CIFU DclIFU = ConnectAdmin(DclLink);
                // One read gives the object that is changed and written back; the changes touch
                // both receivers and several block types.
                CSettingParameter DclParam = DclIFU.ReadSettingParameter(2, ESensorMode.SETTING_ADMIN, ESensorVer.V_11X).GetSettingParameter();
                DclParam.GetInterlockSetting().SetStartInterlock(true);
                DclParam.GetPowerOnTime(0).SetPowerOnTimeThreshold("40000");
                // GetSettingBeamMutFunc hands out the array itself, so setting element 0 changes
                // the parameter that is written, which the read-back below confirms.
                DclParam.GetMutZone(1).GetSettingBeamMutFunc()[0] = "0";
                DclParam.GetFixBlanking_0(1).SetFuncSetting(true);
                DclParam.GetPreReset().SetLimTime("12");
                // After a change, IsEqual on the changed block turns false.
                Assert.False(DclParam.GetInterlockSetting().IsEqual());

                // The write covers both receivers in admin mode; ExeEnableData(0) follows before
                // the read-back, which then shows the new values.
                Assert.Equal(EErrorCode.NORMAL, DclIFU.WriteSettingParameter(DclParam, ESensorMode.SETTING_ADMIN, 2));
                Assert.Equal(EErrorCode.NORMAL, DclIFU.ExeEnableData(0));

                CSettingParameter DclRead = DclIFU.ReadSettingParameter(2, ESensorMode.SETTING_ADMIN, ESensorVer.V_11X).GetSettingParameter();
                Assert.True(DclRead.GetInterlockSetting().GetStartInterlock());
                Assert.Equal("40000", DclRead.GetPowerOnTime(0).GetPowerOnTimeThreshold());
                Assert.Equal("0", DclRead.GetMutZone(1).GetSettingBeamMutFunc()[0]);
                Assert.True(DclRead.GetFixBlanking_0(1).GetFuncSetting());
                Assert.Equal("12", DclRead.GetPreReset().GetLimTime());
                // This checks DclParam, the written object, not DclRead: after a successful write
                // its changed blocks are expected to report IsEqual true again.
                Assert.True(DclParam.GetInterlockSetting().IsEqual() && DclParam.GetMutZone(1).IsEqual(1) && DclParam.GetFixBlanking_0(1).IsEqual(0, 1));
            }
        }

        [Fact]
        public void ReadsIncidentAndInterferenceLightLevelsPerBeam()
        {
            using (var DclLink = new CIFUStubLink())
            {
                CIFU DclIFU = Connect(DclLink);
                // Both arrays start as null so they can be used after the loops that assign them.
                int[] DiIncident = null, DiInterference = null;
                Assert.Equal(EErrorCode.NORMAL, DclIFU.RequestIncidentLightLv());
                // Two readings are taken. The two-reading average checked in LightLevelTests then
                // holds two equal values, so the result equals one reading.
                for (int iii = 0; iii < 2; iii++)
                {
                    DiIncident = DclIFU.GetIncidentLightLv(1).GetIncidentLightLv();
                }
                Assert.Equal(EErrorCode.NORMAL, DclIFU.RequestInterferenceLightLv());
                for (int iii = 0; iii < 2; iii++)
                {
                    DiInterference = DclIFU.GetInterferenceLightLv(1).GetInterferenceLightLv();
                }
                // Worked values for incident levels: beam 0 gives 100 + 13 % 50 = 113, and beam 10
                // gives 100 + 83 % 50 = 133. For interference, beam 3 gives 10 % 10 = 0.
                Assert.Equal(Enumerable.Range(0, 40).Select(b => 100 + (7 * b + 13) % 50), DiIncident.Take(40));
                Assert.Equal(Enumerable.Range(0, 40).Select(b => (3 * b + 1) % 10), DiInterference.Take(40));
                // The array is longer than the 40 beams, and the slot after the last beam stays 0.
                Assert.Equal(0, DiIncident[40]);
            }
        }

        [Fact]
        public void ReadsErrorWarningPowerOnTimeAndLoadCountLogs()
        {
            using (var DclLink = new CIFUStubLink())
            {
                CIFU DclIFU = Connect(DclLink);
                // Setting "pw1" and then clearing with "bad" must fail, so a clear with the wrong
                // password is refused.
                Assert.Equal(EErrorCode.NORMAL, DclIFU.SetAdminPass("pw1"));
                Assert.NotEqual(EErrorCode.NORMAL, DclIFU.ClearAdminPass("bad"));
                Assert.Equal(EErrorCode.NORMAL, DclIFU.SetSensorMode(ESensorMode.SETTING_USER, ESensorMode.NORMAL, ""));

                CErrorLogInfo DclError = DclIFU.GetErrorLog(0);
                Assert.Equal(EErrorCode.NORMAL, DclError.GetErrorCode());
                // Single() throws unless exactly one CPU A entry exists, so this also checks the
                // count.
                Assert.Equal("31", DclError.GetErrorLog().GetAllErrorLogDtl_CPUA().Single().GetErrorCode());
                Assert.Single(DclIFU.GetMonitorErrorLog(0).GetErrorLog().GetAllErrorLogDtl_CPUB());
                CWarningLogInfo DclWarning = DclIFU.GetWarningLog(0);
                Assert.Equal(EErrorCode.NORMAL, DclWarning.GetErrorCode());
                Assert.Equal("02", DclWarning.GetWarningLog().GetAllWarningLogDtl_CPUA().Single().GetSubWarningCode());

                // Logs are read for receiver 1: power-on time as a two-decimal string, and the
                // integrated load count as "1001".
                CPowerOnTimeLogInfo DclPowerOn = DclIFU.GetPowerOnTimeLog(1);
                Assert.Equal(EErrorCode.NORMAL, DclPowerOn.GetErrorCode());
                Assert.Equal("11.00", DclPowerOn.GetPowerOnTimeLog().GetPowerOnTimeLogDtl().GetPowerOnTime());
                CLoadOpenCloseCntLogInfo DclLoad = DclIFU.GetLoadOpenCloseCntLog(1);
                Assert.Equal(EErrorCode.NORMAL, DclLoad.GetErrorCode());
                Assert.Equal("1001", DclLoad.GetLoadOpenCloseCntLog().GetIntgLoadOpenCloseCntLogDtl().GetLoadOpenCloseCnt());
                Assert.Single(DclIFU.GetExtSettingDeviceConnLog(0).GetExtDeviceConnLog().GetExtDeviceConnLogDtl());
            }
        }

        [Fact]
        public void ReadsAndClearsMutingStatistics()
        {
            using (var DclLink = new CIFUStubLink())
            {
                CIFU DclIFU = Connect(DclLink);
                CMutStatisticsDataInfo DclInfo = DclIFU.GetMutStatisticsData();
                Assert.Equal(EErrorCode.NORMAL, DclInfo.GetErrorCode());
                var DlstDtl = DclInfo.GetMutStatisticsData().GetMutStatisticsDataDtl();
                Assert.Equal(23, DlstDtl.Count);
                // 1000u + 10 * 22 = 1220 is the last of the 23 entries; the u suffix keeps the
                // expected value unsigned for the comparison with GetTime1.
                Assert.Equal(1000u + 10 * 22, DlstDtl[22].GetTime1());
                // The monitor read returns 10 entries, not the full 23.
                Assert.Equal(10, DclIFU.GetMonitorMutStatisticsData().GetMutStatisticsData().GetMutStatisticsDataDtl().Count);

                Assert.Equal(EErrorCode.NORMAL, DclIFU.ClearMutingStatisticsData());
                // After clearing, the list is empty rather than null, so Assert.Empty can
                // enumerate it.
                Assert.Empty(DclIFU.GetMutStatisticsData().GetMutStatisticsData().GetMutStatisticsDataDtl());
            }
        }

        [Fact]
        public void SetsEnablesAndClearsTheAdminPassword()
        {
            using (var DclLink = new CIFUStubLink())
            {
                CIFU DclIFU = Connect(DclLink);
                Assert.Equal(EErrorCode.NORMAL, DclIFU.SetAdminPass("1234"));
                Assert.Equal(EErrorCode.NORMAL, DclIFU.EnabledAdminPass());
                // Once the password is set and enabled, a wrong one is refused and the mode stays
                // NORMAL, as the next line checks.
                Assert.NotEqual(EErrorCode.NORMAL, DclIFU.SetSensorMode(ESensorMode.SETTING_ADMIN, ESensorMode.NORMAL, "9999"));
                Assert.Equal(ESensorMode.NORMAL, DclIFU.GetSensorMode().GetSensorMode());
                Assert.Equal(EErrorCode.NORMAL, DclIFU.SetSensorMode(ESensorMode.SETTING_ADMIN, ESensorMode.NORMAL, "1234"));
                Assert.Equal(ESensorMode.SETTING_ADMIN, DclIFU.GetSensorMode().GetSensorMode());
                // Clearing needs the current password; after that, the switch below succeeds with
                // "9999".
                Assert.Equal(EErrorCode.NORMAL, DclIFU.ClearAdminPass("1234"));
                Assert.Equal(EErrorCode.NORMAL, DclIFU.SetSensorMode(ESensorMode.SETTING_ADMIN, ESensorMode.SETTING_USER, "9999"));
            }
        }

        [Fact]
        public void ClearsPowerOnTimeAndLoadCount()
        {
            using (var DclLink = new CIFUStubLink())
            {
                CIFU DclIFU = Connect(DclLink);
                // Only receiver 1 is cleared. Its log keeps the old value as the "before" value
                // ("11.00", "1001"), while receiver 0 keeps its count of "1000".
                Assert.Equal(EErrorCode.NORMAL, DclIFU.ClearPowerONTime(1));
                Assert.Equal(EErrorCode.NORMAL, DclIFU.ClearLoadOpenCloseCnt(1));
                CPowerOnTimeLogDtl DclPowerOn = DclIFU.GetPowerOnTimeLog(1).GetPowerOnTimeLog().GetPowerOnTimeLogDtl();
                Assert.Equal("0.00", DclPowerOn.GetPowerOnTime());
                Assert.Equal("11.00", DclPowerOn.GetBeforePowerOnTime());
                CLoadOpenCloseCntLogDtl DclLoad = DclIFU.GetLoadOpenCloseCntLog(1).GetLoadOpenCloseCntLog().GetLoadOpenCloseCntLogDtl();
                Assert.Equal("0", DclLoad.GetLoadOpenCloseCnt());
                Assert.Equal("1001", DclLoad.GetBeforeLoadOpenCloseCnt());
                Assert.Equal("1000", DclIFU.GetLoadOpenCloseCntLog(0).GetLoadOpenCloseCntLog().GetLoadOpenCloseCntLogDtl().GetLoadOpenCloseCnt());
            }
        }

        [Fact]
        public void FactoryRecoveryRestoresTheDefaults()
        {
            using (var DclLink = new CIFUStubLink())
            {
                CIFU DclIFU = ConnectAdmin(DclLink);
                CSettingParameter DclParam = DclIFU.ReadSettingParameter(2, ESensorMode.SETTING_ADMIN, ESensorVer.V_11X).GetSettingParameter();
                // Non-default values are written first, so the recovery result can be told apart
                // from what was written.
                DclParam.GetInterlockSetting().SetRestartInterlock(true);
                DclParam.GetPowerOnTime(0).SetPowerOnTimeThreshold("50000");
                Assert.Equal(EErrorCode.NORMAL, DclIFU.WriteSettingParameter(DclParam, ESensorMode.SETTING_ADMIN, 2));

                // RecoveryFactoryShipmentStatus returns the restored set itself. Its power-on
                // threshold of "30000" matches the value read on a fresh link in
                // ReadsAllSettingsOfTwoReceivers.
                CSettingParameterInfo DclInfo = DclIFU.RecoveryFactoryShipmentStatus(0, 2, ESensorVer.V_11X);
                Assert.Equal(EErrorCode.NORMAL, DclInfo.GetErrorCode());
                Assert.False(DclInfo.GetSettingParameter().GetInterlockSetting().GetRestartInterlock());
                Assert.Equal("30000", DclInfo.GetSettingParameter().GetPowerOnTime(0).GetPowerOnTimeThreshold());
            }
        }

        /// <summary>
        /// The fault option is passed to CIFUStubLink, so every answer is faulty and must map to
        /// the EErrorCode in the same row.
        /// </summary>
        [Theory]
        [InlineData("--fault silent", EErrorCode.IFU_COMM_TIME_OUT)]
        [InlineData("--fault badbcc", EErrorCode.IFU_BCC_CHECK_ERROR)]
        [InlineData("--fault endcode", EErrorCode.IFU_EXIT_CD_FORMAT_ERROR)]
        public void AFaultyAnswerGivesItsError(string DstrFault, EErrorCode DeExpected)
        {
            using (var DclLink = new CIFUStubLink(DstrFault))
            {
                // OpenPort still succeeds; the fault only appears in answers, so no echo-back test
                // is run here.
                Assert.Equal(EErrorCode.NORMAL, DclLink.DclIFU.OpenPort(DclLink.DstrLink));
                Assert.Equal(DeExpected, DclLink.DclIFU.GetControllerStts().GetErrorCode());
                // A second, different command gives the same code, so the error is expected for
                // each answer, not just the first.
                Assert.Equal(DeExpected, DclLink.DclIFU.GetSenserBasicInfo(1).GetErrorCode());
            }
        }
    }
}
