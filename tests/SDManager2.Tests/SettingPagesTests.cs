/*
 * Drives the setting page view models directly against the static hub on CMainWindowViewModel. It
 * checks the hex data text each choice leaves in the shared CSettingParameter, and the
 * cross-function rules under which a confirm refuses and warns. Every test begins with Reset,
 * which rebuilds the hub so no state carries over between tests. The recovery test also joins a
 * linked interface unit. Warnings are read back through Messages, the text the shared warning view
 * model collects.
 */
using System.Linq;
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using SDManager2.Properties;
using SDManager2.ViewModels;
using SDManager2.ViewModels.Parameter;
using Xunit;

namespace SDManager2.Tests
{
    /// <summary>
    /// The muting/override, interlock, pre-reset, PNP/NPN, reduced resolution and response time
    /// pages: each choice ends in the area data text, and the rules their confirms rest on.
    /// </summary>
    public class SettingPagesTests
    {
        /// <summary>
        /// This is the beam count given to all three sensors. The zone checks below depend on it,
        /// such as the warning zone of beams 13..16 and beams past the sensor keeping FF.
        /// </summary>
        private const int BEAMS = 16;

        /// <summary>
        /// A fresh hub: three sensors of 16 beams, the given channel selected, offline, muting off.
        /// </summary>
        private static void Reset(int DiChannel)
        {
            // A new parameter set replaces the old one, so each area's text starts over, apart
            // from what the lines below set.
            CMainWindowViewModel.DclSettingParameter = new CSettingParameter();
            for (int i = 0; i < 3; i++)
            {
                CMainWindowViewModel.DclSettingParameter.GetSensorBasic(i).DiBeamsNum = BEAMS;
            }
            // Muting is switched off explicitly, so the muting page always starts with the
            // function off.
            CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting = false;
            CMainWindowViewModel.DclAppInfo = new CAppInfo { DiConnection = 3, DISelectChannel = DiChannel, IsOffline = true };
            // Floating and reduced resolution per channel are kept in these hub arrays, not in the
            // parameters. The refusal tests set an element to put one of these functions on a
            // channel.
            CMainWindowViewModel.DbFltFunc = new bool[3];
            CMainWindowViewModel.DbReducedFunc = new bool[3];
            CMainWindowViewModel.DstrFltBeams = new[] { "1", "1", "1" };
            CMainWindowViewModel.DstrReducedBeams = new[] { "1", "1", "1" };
            CMainWindowViewModel.DclVmWarningMessage = new CWarningMessageViewModel();
            // No-op delegates take the main window's place, so pages can call them without a UI.
            // The current-view check always answers false.
            CMainWindowViewModel.UpdateForControlStateDelegate = b => { };
            CMainWindowViewModel.IsSetCurrentViewDelegate = s => false;
        }

        private static string Messages => CMainWindowViewModel.DclVmWarningMessage.WarningMessage;

        private static CMutOverrideViewModel MutPage()
        {
            // InitData loads the page from the hub's current parameters, so it must come after
            // Reset and any setup the test does.
            CMutOverrideViewModel DclVm = new CMutOverrideViewModel();
            DclVm.InitData();
            return DclVm;
        }

        /// <summary>
        /// Zone 1 is selected before the beams so the choices apply to it. The top beam is set
        /// before the bottom because a bottom above the current top is pulled back to it, as
        /// BottomAboveTopIsPulledBackToTheTop shows.
        /// </summary>
        private static void ConfirmMutZone(CMutOverrideViewModel DclVm, int DiBottom, int DiTop)
        {
            DclVm.SelectedMuteZone = "1";
            DclVm.SelectedTopBeam = DiTop.ToString();
            DclVm.SelectedBottomBeam = DiBottom.ToString();
            DclVm.Cmd_ConfirmZone.Execute(null);
        }

        // ---- each page's job ----

        [Fact]
        public void MutingZoneConfirmedOnAChannelEndsInThatChannelsZoneText()
        {
            Reset(2);
            ConfirmMutZone(MutPage(), 3, 5);

            // beams 3..5 are bits 2..4 of the first byte; beams past the sensor keep their "1"s
            Assert.Equal("1C00" + string.Concat(Enumerable.Repeat("FF", 30)),
                CMainWindowViewModel.DclSettingParameter.GetMutZone(2).GetDataText());
            // Channel 0's zone keeps all 32 bytes at FF, so the confirm wrote only the selected
            // channel's zone.
            Assert.Equal(string.Concat(Enumerable.Repeat("FF", 32)),
                CMainWindowViewModel.DclSettingParameter.GetMutZone(0).GetDataText());
        }

        [Fact]
        public void MutingTypeTimesAndOverrideEndInTheMutingText()
        {
            Reset(0);
            CMutOverrideViewModel DclVm = MutPage();
            // Each setter writes straight into the shared muting area; no confirm command runs
            // here.
            DclVm.SelectedMutType = EMutType.EXIT_ONLY;
            DclVm.T2 = "120";
            DclVm.IsOverrideDisable = true;

            string DstrText = CMainWindowViewModel.DclSettingParameter.GetMutFunc().GetDataText();
            Assert.Equal("01", DstrText.Substring(6, 2));   // exit-only: temporal difference mode 2
            Assert.Equal("B004", DstrText.Substring(8, 4)); // 120 s in 0.1 s, low byte first
            Assert.Equal("00", DstrText.Substring(40, 2));  // override off
        }

        [Fact]
        public void ZonesReadBackFromTheMutingZoneAsRuns()
        {
            Reset(1);
            // Worked example: the first byte C3 is 11000011, with bits 0..1 and 6..7 set. Taking
            // bit n as beam n+1, zone 1 reads beams 1..2 and zone 2 reads beams 7..8.
            CMainWindowViewModel.DclSettingParameter.GetMutZone(1).RefreshData("C" + "3" + new string('0', 62));
            CMutOverrideViewModel DclVm = MutPage();

            Assert.Equal(new[] { "1", "2" }, new[] { DclVm.SelectedBottomBeam, DclVm.SelectedTopBeam });
            // Selecting another zone reloads the bottom and top choices from that zone's run of
            // set bits.
            DclVm.SelectedMuteZone = "2";
            Assert.Equal(new[] { "7", "8" }, new[] { DclVm.SelectedBottomBeam, DclVm.SelectedTopBeam });
        }

        [Fact]
        public void PreResetChosenEndsInThePreResetText()
        {
            Reset(0);
            CPreResetViewModel DclVm = new CPreResetViewModel();
            DclVm.InitData();
            DclVm.IsPreResetEnable = true;
            // The check box takes effect only through OnChangedFunc, the same command where the
            // refusal rules are checked.
            DclVm.OnChangedFunc.Execute(null);
            DclVm.SelectedBlockedCntLim = "3";
            DclVm.SelectedLimTime = "10";

            // 01 is pre-reset on and 03 is the blocked count limit. 64 hex is 100, ten times the
            // entered limit time of 10. The last byte stays 00.
            Assert.Equal("01036400", CMainWindowViewModel.DclSettingParameter.GetPreReset().GetDataText());
        }

        [Fact]
        public void InterlockStartChosenEndsInTheInterlockText()
        {
            Reset(0);
            CInterlockEDMViewModel DclVm = new CInterlockEDMViewModel();
            DclVm.InitData();
            DclVm.IsInterlockStartEnable = true;
            DclVm.OnChangedStart.Execute(null);

            // Only the first four characters are checked, with 01 in the first byte for start
            // interlock on.
            Assert.StartsWith("0100", CMainWindowViewModel.DclSettingParameter.GetInterlockSetting().GetDataText());
        }

        [Theory]
        [InlineData(ESensorMode.SETTING_ADMIN, true)]
        [InlineData(ESensorMode.SETTING_USER, false)]
        public void InterlockPageOnlineIsEditableInAdminMode(ESensorMode DeMode, bool DbEditable)
        {
            Reset(0);
            // Once online, editability follows the sensor mode: admin setting mode enables the
            // page and user setting mode does not.
            CMainWindowViewModel.DclAppInfo.IsOffline = false;
            CMainWindowViewModel.DclAppInfo.DeSensorMode = DeMode;
            CInterlockEDMViewModel DclVm = new CInterlockEDMViewModel();
            DclVm.InitData();

            Assert.Equal(DbEditable, DclVm.IsUiEnable);
        }

        [Fact]
        public void NpnAndSlowResponseChosenEndInTheirTexts()
        {
            Reset(0);
            CPnpNpnViewModel DclPnp = new CPnpNpnViewModel();
            DclPnp.InitData();
            DclPnp.IsPnp = false;
            DclPnp.IsNpn = true;
            DclPnp.Cmd_SetPnpNpn.Execute(null);

            CSlowResponseViewModel DclSlow = new CSlowResponseViewModel();
            DclSlow.InitData();
            DclSlow.IsNormal = false;
            DclSlow.IsSlow = true;
            DclSlow.Cmd_SetResponseTime.Execute(null);

            // NPN and slow response each end as 01 in the first byte of their own area, with the
            // other three bytes 00.
            Assert.Equal("01000000", CMainWindowViewModel.DclSettingParameter.GetPnpNpnSelectionSetting().GetDataText());
            Assert.Equal("01000000", CMainWindowViewModel.DclSettingParameter.GetResponseTimeSelectionSetting().GetDataText());
        }

        [Fact]
        public void ReducedResolutionOnAChannelEndsInThatChannelsFloatingText()
        {
            Reset(1);
            CReducedResolutionViewModel DclVm = new CReducedResolutionViewModel();
            DclVm.InitData();
            DclVm.IsSetFuncEnable = true;
            DclVm.Cmd_ChangedFunc.Execute(null);
            DclVm.SelectedReducedBeams = "2";

            // on, reduced resolution, lockout, 2 beams, 0 allowed, beams 1..16, 10 s
            Assert.Equal("010201020001100A", CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(1).GetDataText());
            // Channel 0's floating area keeps its leading byte at 00 because only the selected
            // channel is written.
            Assert.StartsWith("00", CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(0).GetDataText());

            // Turning the function off on the same channel brings its leading byte back to 00.
            DclVm.IsSetFuncEnable = false;
            DclVm.Cmd_ChangedFunc.Execute(null);
            Assert.StartsWith("00", CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(1).GetDataText());
        }

        [Fact]
        public void FactoryRecoveryReplacesTheSettingsAndTheirBaseline()
        {
            using (var DclLink = new CIFUStubLink())
            {
                Reset(0);
                CMainWindowViewModel.DclIFU = DclLink.DclIFU;
                // The port is opened, echoed and put into admin setting mode before any read or
                // write.
                Assert.Equal(EErrorCode.NORMAL, DclLink.DclIFU.OpenPort(DclLink.DstrLink));
                Assert.Equal(EErrorCode.NORMAL, DclLink.DclIFU.ExecEchoBackTest().GetErrorCode());
                Assert.Equal(EErrorCode.NORMAL, DclLink.DclIFU.SetSensorMode(ESensorMode.SETTING_ADMIN, ESensorMode.NORMAL, ""));
                // After the link is up, the hub is rebuilt for two connected sensors in admin
                // mode, and channel 0 is marked V1.1x to match the read below.
                CMainWindowViewModel.DclAppInfo = new CAppInfo { DiConnection = 2, DISelectChannel = 0, DeSensorMode = ESensorMode.SETTING_ADMIN };
                CMainWindowViewModel.DclAppInfo.DeSensorVer[0] = ESensorVer.V_11X;
                CSettingParameter DclWritten = DclLink.DclIFU.ReadSettingParameter(2, ESensorMode.SETTING_ADMIN, ESensorVer.V_11X).GetSettingParameter();
                // Restart interlock is switched on and written to the sensor, so recovery has a
                // non-default value to undo.
                DclWritten.GetInterlockSetting().SetRestartInterlock(true);
                Assert.Equal(EErrorCode.NORMAL, DclLink.DclIFU.WriteSettingParameter(DclWritten, ESensorMode.SETTING_ADMIN, 2));
                CMainWindowViewModel.DclSettingParameter = DclWritten;
                int DiRefreshed = 0;
                // This counts UI refreshes; recovery is expected to ask for exactly one.
                CMainWindowViewModel.UpdateUISettingParamDelegate = (b, i) => DiRefreshed++;

                CSettingRecoveryViewModel DclVm = new CSettingRecoveryViewModel();
                DclVm.InitData();
                Assert.True(DclVm.IsUiEnable);
                DclVm.Cmd_SetRecovery.Execute(null);

                Assert.Contains(Resources.WarMess_SuccessToRecovery, Messages);
                Assert.Equal(1, DiRefreshed);
                CSettingParameter DclNow = CMainWindowViewModel.DclSettingParameter;
                // Recovery installs a new parameter object instead of editing the written one, and
                // restart interlock is back off in it.
                Assert.NotSame(DclWritten, DclNow);
                Assert.False(DclNow.GetInterlockSetting().GetRestartInterlock());
                // IsEqual holding on the new areas shows their compare baseline was replaced along
                // with the values, for both the interlock and channel 1's muting zone.
                Assert.True(DclNow.GetInterlockSetting().IsEqual());
                Assert.True(DclNow.GetMutZone(1).IsEqual(1));
                CMainWindowViewModel.DclIFU = null;
            }
        }

        // ---- rules the confirms rest on ----

        [Fact]
        public void PreResetIsRefusedWithInterlockOrFixedBlankingOnTheChannel()
        {
            Reset(0);
            // With start interlock on, the pre-reset confirm refuses. The function stays off, the
            // disable option is selected and the interlock warning is posted.
            CMainWindowViewModel.DclSettingParameter.GetInterlockSetting().SetStartInterlock(true);
            CPreResetViewModel DclVm = new CPreResetViewModel();
            DclVm.InitData();
            DclVm.IsPreResetEnable = true;
            DclVm.OnChangedFunc.Execute(null);

            Assert.False(CMainWindowViewModel.DclSettingParameter.GetPreReset().GetPreResetFunc());
            Assert.True(DclVm.IsPreResetDisable);
            Assert.Contains(Resources.WarMess_Func_Intelock_Prereset, Messages);

            // The same view model is reused after Reset. InitData reloads it from the new hub, now
            // on channel 1 with fixed blanking on that channel.
            Reset(1);
            CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(1).SetFuncSetting(true);
            DclVm.InitData();
            DclVm.IsPreResetEnable = true;
            DclVm.OnChangedFunc.Execute(null);

            Assert.False(CMainWindowViewModel.DclSettingParameter.GetPreReset().GetPreResetFunc());
            Assert.Contains(Resources.WarMess_Func_Prereset_Fix, Messages);
        }

        [Fact]
        public void InterlockWithPreResetOnWarns()
        {
            Reset(0);
            // The rule works from the other side too: with pre-reset already on, turning restart
            // interlock on posts the same warning.
            CMainWindowViewModel.DclSettingParameter.GetPreReset().SetPreResetFunc(true);
            CInterlockEDMViewModel DclVm = new CInterlockEDMViewModel();
            DclVm.InitData();
            DclVm.IsInterlockRestartEnable = true;
            DclVm.OnChangedRestart.Execute(null);

            Assert.Contains(Resources.WarMess_Func_Intelock_Prereset, Messages);
        }

        [Fact]
        public void MutingZoneOverlappingThatChannelsWarningZoneIsRefused()
        {
            Reset(1);
            CWarningZoneFunc DclWarn = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(1);
            DclWarn.SetWarningZoneType(EWarningZoneType.ENABLED_UPPER);
            DclWarn.SetWarningZoneBeamNum("4");   // beams 13..16
            string DstrBefore = CMainWindowViewModel.DclSettingParameter.GetMutZone(1).GetDataText();

            CMutOverrideViewModel DclVm = MutPage();
            // Beams 10..13 reach beam 13 of the warning zone, so the confirm is refused and the
            // zone text stays as it was.
            ConfirmMutZone(DclVm, 10, 13);
            Assert.Equal(DstrBefore, CMainWindowViewModel.DclSettingParameter.GetMutZone(1).GetDataText());
            Assert.Contains(Resources.WarMess_Muting_Warn_Overlapped, Messages);

            ConfirmMutZone(DclVm, 10, 12);
            // Beams 10..12 stop below the warning zone and are taken. The second byte 0E is bits
            // 1..3, which are beams 10..12.
            Assert.Equal("000E", CMainWindowViewModel.DclSettingParameter.GetMutZone(1).GetDataText().Substring(0, 4));

            // the same zone on a channel whose warning zone is off is taken
            CMainWindowViewModel.DclAppInfo.DISelectChannel = 0;
            ConfirmMutZone(MutPage(), 10, 13);
            // Channel 0's warning zone was never enabled, so beams 10..13 are stored as 1E, bits
            // 1..4 of the second byte.
            Assert.Equal("001E", CMainWindowViewModel.DclSettingParameter.GetMutZone(0).GetDataText().Substring(0, 4));
        }

        [Fact]
        public void BottomAboveTopIsPulledBackToTheTop()
        {
            Reset(0);
            CMutOverrideViewModel DclVm = MutPage();
            DclVm.SelectedTopBeam = "4";
            DclVm.SelectedBottomBeam = "9";

            // The bottom beam is not refused but set equal to the top, and the message is posted.
            Assert.Equal("4", DclVm.SelectedBottomBeam);
            Assert.Contains(Resources.Msg_Bottom_Equal_Or_Less_Than_Top, Messages);
        }

        [Fact]
        public void MutingAndDynamicMutingAreRefusedWithReducedResolutionOrFloatingOnTheChannel()
        {
            Reset(2);
            // Reduced resolution, flagged on channel 2 only through the hub array, blocks turning
            // muting on there.
            CMainWindowViewModel.DbReducedFunc[2] = true;
            CMutOverrideViewModel DclVm = MutPage();
            DclVm.IsSetFuncEnable = true;
            DclVm.OnChangedFunc.Execute(null);

            Assert.False(CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting);
            Assert.True(DclVm.IsSetFuncDisable);
            Assert.Contains(Resources.WarMess_Func_Muting_Reduced, Messages);

            Reset(2);
            // Muting is on and floating is flagged on channel 2 before dynamic muting is tried.
            // Dynamic muting stays off and the floating warning is posted.
            CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting = true;
            CMainWindowViewModel.DbFltFunc[2] = true;
            DclVm = MutPage();
            DclVm.IsDynamicEnable = true;
            DclVm.OnChangedDynamic.Execute(null);

            Assert.False(CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbDynamicMutFunc);
            Assert.Contains(Resources.WarMess_Func_Mut_Dynamic_Float, Messages);
        }

        [Fact]
        public void TimeOutsideItsRangeIsNotTaken()
        {
            Reset(0);
            CMutOverrideViewModel DclVm = MutPage();
            // 700 and 0.1 are not taken, so the stored values stay at their initial constants.
            // 0.25 is taken and stored to one decimal as 0.3.
            DclVm.T2 = "700";
            DclVm.T1Max = "0.1";
            DclVm.T1Min = "0.25";

            CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            Assert.Equal(CMutFunc.CstrInitMutTimeLim, DclMutFunc.DstrMutTimeLim);
            Assert.Equal(CMutFunc.CstrInitMutInputTimeLimMax, DclMutFunc.DstrMutInputTimeLimMax);
            Assert.Equal(0.3m.ToString("F1"), DclMutFunc.DstrMutInputTimeLimMin);
            // The warning quotes the muting time limit range as min - max right after the range
            // message.
            Assert.Contains(Resources.Msg_Value_Range_NG + CMutFunc.CstrMinMutTimeLim + " - " + CMutFunc.CstrMaxMutTimeLim, Messages);
        }

        [Fact]
        public void ExtendedAndInfiniteMutingTimesOfTheDataAreTaken()
        {
            Reset(0);
            CMutOverrideViewModel DclVm = MutPage();
            // Each entry ends as the matching extended constant. Zero for the muting and override
            // time limits gives the constants the test name calls infinite.
            DclVm.T1Max = "60";
            DclVm.T2 = "0";
            DclVm.T3 = "4";
            DclVm.T4 = "20";
            DclVm.OverrideTimeLimit = "0";

            CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            Assert.Equal(new[] { CMutFunc.CstrExMaxMutInputTimeLimMax, CMutFunc.CstrExInfiMutTimeLim, CMutFunc.CstrExMaxMutInputWaveDistortionMaxTime, CMutFunc.CstrExMaxMutEndWaitTime, CMutFunc.CstrExInfiOvrdTimeLim },
                new[] { DclMutFunc.DstrMutInputTimeLimMax, DclMutFunc.DstrMutTimeLim, DclMutFunc.DstrMutInputWaveDistortionMaxTime, DclMutFunc.DstrMutEndWaitTime, DclMutFunc.DstrOvrdTimeLim });
            // The dynamic muting allowable-beam list also runs up to its extended maximum.
            Assert.Equal(CMutFunc.CstrExMaxDynamicMutAllowableBeam, DclVm.ListAllowableBeam.Last());
        }

        [Fact]
        public void ReducedResolutionIsRefusedWithFixedBlankingOnlyOnTheSameChannel()
        {
            Reset(1);
            // Fixed blanking on channel 0, while channel 1 is selected, does not block reduced
            // resolution there.
            CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(0).SetFuncSetting(true);
            CReducedResolutionViewModel DclVm = new CReducedResolutionViewModel();
            DclVm.InitData();
            DclVm.IsSetFuncEnable = true;
            DclVm.Cmd_ChangedFunc.Execute(null);
            Assert.True(CMainWindowViewModel.DbReducedFunc[1]);

            Reset(1);
            // Fixed blanking on the selected channel does block it: the flag stays false, the
            // disable option is chosen, the floating text stays off and a warning is posted.
            CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(1).SetFuncSetting(true);
            DclVm.InitData();
            DclVm.IsSetFuncEnable = true;
            DclVm.Cmd_ChangedFunc.Execute(null);

            Assert.False(CMainWindowViewModel.DbReducedFunc[1]);
            Assert.True(DclVm.IsSetFuncDisable);
            Assert.StartsWith("00", CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(1).GetDataText());
            Assert.Contains(Resources.WarMess_Func_Fix_Redeced, Messages);
        }
    }
}
