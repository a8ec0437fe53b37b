/*
 * The start and the main window's jobs, through the code its commands call: setting files, new
 * file parameters, the safety distance, login and read/write against the stand-in interface unit.
 */
using System.IO;
using System.Linq;
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using SDManager2.IFU;
using SDManager2.SettingParameterCtrl;
using SDManager2.ViewModels;
using SDManager2.ViewModels.Parameter;
using Xunit;

namespace SDManager2.Tests
{
    /// <summary>
    /// The tests share the static fields of CMainWindowViewModel. Each test calls Reset first, and
    /// they rely on xUnit running the tests of one class one after another.
    /// </summary>
    public class MainWindowTests
    {
        /// <summary>
        /// 初期状態のハブ (オフライン, 1 チャンネル, 新規ファイルの標準センサ)
        /// </summary>
        private static void Reset()
        {
            CMainWindowViewModel.DclSettingParameter = new CSettingParameter();
            // Receiver 0's special-type string is set to "00"; the RR test sets "83" instead.
            CMainWindowViewModel.DclSettingParameter.GetSensorBasic(0).StrSensorSpecial = "00";
            CMainWindowViewModel.DclSettingParameterCtrl = new CSettingParameterCtrl();
            CMainWindowViewModel.DclAppInfo = new CAppInfo { DiConnection = 1, IsOffline = true };
            // With DclIFU null and IsOffline true, nothing in the view model has a device to talk
            // to until Connect wires one in.
            CMainWindowViewModel.DclIFU = null;
            CMainWindowViewModel.DclVmWarningMessage = new CWarningMessageViewModel();
        }

        private static string TempFile()
        {
            // The "N" Guid format gives 32 hex digits without hyphens, so each test gets its own
            // .sdm2 file in the temp directory; each test deletes its file in finally.
            return Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + ".sdm2");
        }

        // ---- setting files ----

        [Fact]
        public void SettingFileSavedAndOpenedAgainHoldsTheSameSettings()
        {
            Reset();
            CMainWindowViewModel.DclSettingParameter.GetPowerOnTime(0).SetPowerOnTimeThreshold("12345");
            CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(0).SetFuncSetting(true);
            CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(0).SetBeamsNum("2");
            string DstrFile = TempFile(), DstrAgain = TempFile();
            try
            {
                Assert.Equal(EErrorCode.NORMAL, CMainWindowViewModel.SaveSettingFile(DstrFile));
                // The parameter is replaced before loading, so the values checked afterwards can
                // only have come from the file.
                CMainWindowViewModel.DclSettingParameter = new CSettingParameter();

                Assert.Equal(EErrorCode.NORMAL, CMainWindowViewModel.LoadSettingFile(DstrFile));
                Assert.Equal("12345", CMainWindowViewModel.DclSettingParameter.GetPowerOnTime(0).GetPowerOnTimeThreshold());
                // Loading also fills DbFltFunc and DstrFltBeams for receiver 0 from floating
                // blanking 0, not only DclSettingParameter.
                Assert.True(CMainWindowViewModel.DbFltFunc[0]);
                Assert.Equal("2", CMainWindowViewModel.DstrFltBeams[0]);
                Assert.True(CMainWindowViewModel.DclAppInfo.IsFileRead);

                Assert.Equal(EErrorCode.NORMAL, CMainWindowViewModel.SaveSettingFile(DstrAgain));
                // Saving the loaded settings again must give the same bytes, so a save/load round
                // trip loses nothing.
                Assert.Equal(System.IO.File.ReadAllBytes(DstrFile), System.IO.File.ReadAllBytes(DstrAgain));
            }
            finally
            {
                System.IO.File.Delete(DstrFile);
                System.IO.File.Delete(DstrAgain);
            }
        }

        /// <summary>
        /// One bit of a saved file is flipped: at byte 20 the load reports a CRC error, at byte 0 a
        /// version error.
        /// </summary>
        [Theory]
        [InlineData(20, EErrorCode.SETTING_PARAM_CRC_ERROR)]
        [InlineData(0, EErrorCode.SETTING_PARAM_VER_ERROR)]
        public void DamagedSettingFileIsRefusedWithItsErrorCode(int DiByte, EErrorCode DeExpected)
        {
            Reset();
            string DstrFile = TempFile();
            try
            {
                Assert.Equal(EErrorCode.NORMAL, CMainWindowViewModel.SaveSettingFile(DstrFile));
                byte[] DbyData = System.IO.File.ReadAllBytes(DstrFile);
                // XOR with 0x01 flips only the lowest bit, e.g. 0x30 becomes 0x31.
                DbyData[DiByte] ^= 0x01;
                System.IO.File.WriteAllBytes(DstrFile, DbyData);

                Assert.Equal(DeExpected, CMainWindowViewModel.LoadSettingFile(DstrFile));
                // A refused load leaves IsFileRead false.
                Assert.False(CMainWindowViewModel.DclAppInfo.IsFileRead);
            }
            finally
            {
                System.IO.File.Delete(DstrFile);
            }
        }

        // ---- new file ----

        [Fact]
        public void NewFileOffersThePitchesAndHeightsOfEachSensorType()
        {
            // Heights depend on pitch and special type. MOS25 offers none for STANDARD but some
            // for RR_STANDARD, and MOS30 is the reverse.
            Assert.Equal(160, CBeamsOfHeight.Create(ESensorPitch.MOS14, ESensorCreateSpecial.STANDARD).First().DiHeight);
            Assert.NotEmpty(CBeamsOfHeight.Create(ESensorPitch.MOS30, ESensorCreateSpecial.STANDARD));
            Assert.Empty(CBeamsOfHeight.Create(ESensorPitch.MOS25, ESensorCreateSpecial.STANDARD));
            Assert.NotEmpty(CBeamsOfHeight.Create(ESensorPitch.MOS25, ESensorCreateSpecial.RR_STANDARD));
            Assert.Empty(CBeamsOfHeight.Create(ESensorPitch.MOS30, ESensorCreateSpecial.RR_STANDARD));
        }

        [Fact]
        public void NewRRSensorSettingsAreSavedAsAnRRFile()
        {
            Reset();
            // RR needs all three steps: the constructor, SetSensorSpecial on receiver 0, and its
            // StrSensorSpecial "83"; IsRRSensor(0) then reports true.
            CMainWindowViewModel.DclSettingParameter = new CSettingParameter(ESensorSpecial.RR_STANDARD);
            CMainWindowViewModel.DclSettingParameter.GetSensorBasic(0).SetSensorSpecial(ESensorSpecial.RR_STANDARD);
            CMainWindowViewModel.DclSettingParameter.GetSensorBasic(0).StrSensorSpecial = "83";
            string DstrRR = TempFile(), DstrStandard = TempFile();
            try
            {
                Assert.True(CMainWindowViewModel.IsRRSensor(0));
                Assert.Equal(EErrorCode.NORMAL, CMainWindowViewModel.SaveSettingFile(DstrRR));
                // Reset between the two saves makes the second file a standard one for comparison.
                Reset();
                Assert.Equal(EErrorCode.NORMAL, CMainWindowViewModel.SaveSettingFile(DstrStandard));

                // The RR file starts with ASCII "SG_V120"; the standard file contains it nowhere
                // and is shorter.
                Assert.StartsWith("SG_V120", System.Text.Encoding.ASCII.GetString(System.IO.File.ReadAllBytes(DstrRR)));
                Assert.DoesNotContain("SG_V120", System.Text.Encoding.ASCII.GetString(System.IO.File.ReadAllBytes(DstrStandard)));
                Assert.True(new FileInfo(DstrRR).Length > new FileInfo(DstrStandard).Length);
            }
            finally
            {
                System.IO.File.Delete(DstrRR);
                System.IO.File.Delete(DstrStandard);
            }
        }

        // ---- safety distance ----

        [Theory]
        [InlineData(ESafetyDistanceInstallType.V_NO_ANGLE, "14", "2000", "", "", "", "220")]
        [InlineData(ESafetyDistanceInstallType.V_WITH_ANGLE, "30", "2000", "", "", "", "348")]
        [InlineData(ESafetyDistanceInstallType.V_NO_ANGLE, "50", "1600", "", "", "", "1026")]
        [InlineData(ESafetyDistanceInstallType.H_NO_ANGLE, "14", "1600", "500", "", "", "1176")]
        [InlineData(ESafetyDistanceInstallType.H_WITH_ANGLE, "14", "1600", "1000", "", "", "1026")]
        [InlineData(ESafetyDistanceInstallType.OVER, "14", "2000", "", "1500", "1250", "1220")]
        [InlineData(ESafetyDistanceInstallType.OVER, "14", "2000", "", "2450", "1000", "770")]
        [InlineData(ESafetyDistanceInstallType.OVER, "14", "2000", "", "1500", "", "")]
        public void SafetyDistanceOfEachInstallation(ESafetyDistanceInstallType DeType, string DstrD, string DstrK, string DstrH, string DstrA, string DstrB, string DstrS)
        {
            Reset();
            CSafetyDistanceCalculationViewModel DclVm = new CSafetyDistanceCalculationViewModel
            {
                InstallType = DeType, InputD = DstrD, InputTs = "10", InputTm = "100", InputK = DstrK, InputH = DstrH, InputA = DstrA, InputB = DstrB,
            };
            // The command runs with a null parameter, and the result is read back from
            // SafetyDistance as a string.
            DclVm.CalculateCommand.Execute(null);
            Assert.Equal(DstrS, DclVm.SafetyDistance);
        }

        // ---- device: login, read, write ----

        /// <summary>
        /// スタブに接続したハブ (App.Connection の手順)
        /// </summary>
        private static CIFU Connect(CIFUStubLink DclLink)
        {
            // This Connect resets first, then sets CMainWindowViewModel.DclIFU and clears
            // IsOffline, so ReadFromSensor goes to the link; unlike IFUTests, it skips the
            // connection-state check.
            Reset();
            CIFU DclIFU = DclLink.DclIFU;
            Assert.Equal(EErrorCode.NORMAL, DclIFU.OpenPort(DclLink.DstrLink));
            Assert.Equal(EErrorCode.NORMAL, DclIFU.ExecEchoBackTest().GetErrorCode());
            CMainWindowViewModel.DclIFU = DclIFU;
            CMainWindowViewModel.DclAppInfo.IsOffline = false;
            return DclIFU;
        }

        [Fact]
        public void LoginToAdminNeedsTheRightPasswordAndIsReadAgainInAdminMode()
        {
            using (var DclLink = new CIFUStubLink())
            {
                CIFU DclIFU = Connect(DclLink);
                Assert.Equal(EErrorCode.NORMAL, DclIFU.SetAdminPass("1234"));
                Assert.Equal(EErrorCode.NORMAL, DclIFU.EnabledAdminPass());

                // CLogin: user mode first, the DIP switches must not hold the settings, then admin
                Assert.Equal(EErrorCode.NORMAL, DclIFU.SetSensorMode(ESensorMode.SETTING_USER, ESensorMode.NORMAL, ""));
                // The DIP configuration is read in user mode; its active parameter must not be DIP
                // before the admin login.
                CDipConfigInfo DclDip = DclIFU.GetDIPConfig();
                Assert.Equal(EErrorCode.NORMAL, DclDip.GetErrorCode());
                Assert.NotEqual(EDipConfigSetting.DIP, DclDip.GetDipConfig().GetActiveParam());
                // A wrong password is refused and the mode stays SETTING_USER.
                Assert.NotEqual(EErrorCode.NORMAL, DclIFU.SetSensorMode(ESensorMode.SETTING_ADMIN, ESensorMode.SETTING_USER, "9999"));
                Assert.Equal(ESensorMode.SETTING_USER, DclIFU.GetSensorMode().GetSensorMode());
                Assert.Equal(EErrorCode.NORMAL, DclIFU.SetSensorMode(ESensorMode.SETTING_ADMIN, ESensorMode.SETTING_USER, "1234"));

                // ReadFromSensor with SETTING_ADMIN sets both DeSensorMode and the READ_COMP_ADMIN
                // read state.
                Assert.Equal(EErrorCode.NORMAL, CMainWindowViewModel.ReadFromSensor(ESensorMode.SETTING_ADMIN));
                Assert.Equal(ESensorMode.SETTING_ADMIN, CMainWindowViewModel.DclAppInfo.DeSensorMode);
                Assert.Equal(ReadState.READ_COMP_ADMIN, CMainWindowViewModel.DclAppInfo.DeReadState);
            }
        }

        [Fact]
        public void ReadFromSensorLeavesTheCRCBaselineSoAChangedSettingIsWrittenAndReadBack()
        {
            using (var DclLink = new CIFUStubLink())
            {
                CIFU DclIFU = Connect(DclLink);
                Assert.Equal(EErrorCode.NORMAL, DclIFU.SetSensorMode(ESensorMode.SETTING_USER, ESensorMode.NORMAL, ""));
                // Before any read, the Reset parameter fails the write CRC check.
                Assert.Equal(EErrorCode.SETTING_PARAM_CRC_ERROR,
                    CMainWindowViewModel.DclSettingParameterCtrl.CheckCRCforWrite(CMainWindowViewModel.DclSettingParameter, 2));

                // Passing NONE leaves the mode to the device, which reports SETTING_USER.
                // DiConnection goes from Reset's 1 to the device's 2.
                Assert.Equal(EErrorCode.NORMAL, CMainWindowViewModel.ReadFromSensor(ESensorMode.NONE));
                Assert.Equal(ESensorMode.SETTING_USER, CMainWindowViewModel.DclAppInfo.DeSensorMode);
                Assert.Equal(2, CMainWindowViewModel.DclAppInfo.DiConnection);
                // Display serial of index 1 matches the per-receiver serial "S0001001".
                Assert.Equal("S0001001", CMainWindowViewModel.DclAppInfo.GetSerialNumberForDisplay(1));
                Assert.Equal(ReadState.READ_COMP_USER, CMainWindowViewModel.DclAppInfo.DeReadState);

                // CSettingListViewModel.WriteDataFunc: CRC check, write, read back
                CSettingParameter DclParam = CMainWindowViewModel.DclSettingParameter;
                DclParam.GetPowerOnTime(1).SetPowerOnTimeThreshold("12345");
                // A changed value still passes, because the check compares against the state left
                // by the read, not against unchanged settings.
                Assert.Equal(EErrorCode.NORMAL, CMainWindowViewModel.DclSettingParameterCtrl.CheckCRCforWrite(DclParam, 2));
                Assert.Equal(EErrorCode.NORMAL, DclIFU.WriteSettingParameter(DclParam, ESensorMode.SETTING_USER, 2));

                Assert.Equal(EErrorCode.NORMAL, CMainWindowViewModel.ReadFromSensor(ESensorMode.NONE));
                Assert.Equal("12345", CMainWindowViewModel.DclSettingParameter.GetPowerOnTime(1).GetPowerOnTimeThreshold());
                // After the read-back, the new value passes the check again.
                Assert.Equal(EErrorCode.NORMAL, CMainWindowViewModel.DclSettingParameterCtrl.CheckCRCforWrite(CMainWindowViewModel.DclSettingParameter, 2));
            }
        }

        [Fact]
        public void SettingFileOpenedWhileConnectedIsWrittenToTheSensor()
        {
            using (var DclLink = new CIFUStubLink())
            {
                CIFU DclIFU = Connect(DclLink);
                Assert.Equal(EErrorCode.NORMAL, DclIFU.SetSensorMode(ESensorMode.SETTING_USER, ESensorMode.NORMAL, ""));
                Assert.Equal(EErrorCode.NORMAL, CMainWindowViewModel.ReadFromSensor(ESensorMode.NONE));
                CMainWindowViewModel.DclAppInfo.DISelectChannel = 1;
                // The value of receiver 1 is kept before the file is saved, to compare after the
                // file is written back.
                string DstrSaved = CMainWindowViewModel.DclSettingParameter.GetPowerOnTime(1).GetPowerOnTimeThreshold();
                string DstrFile = TempFile();
                try
                {
                    Assert.Equal(EErrorCode.NORMAL, CMainWindowViewModel.SaveSettingFile(DstrFile));
                    // The device is changed to "12345" and read again, so memory and the CRC
                    // baseline now differ from the file.
                    CMainWindowViewModel.DclSettingParameter.GetPowerOnTime(1).SetPowerOnTimeThreshold("12345");
                    Assert.Equal(EErrorCode.NORMAL, DclIFU.WriteSettingParameter(CMainWindowViewModel.DclSettingParameter, ESensorMode.SETTING_USER, 2));
                    Assert.Equal(EErrorCode.NORMAL, CMainWindowViewModel.ReadFromSensor(ESensorMode.NONE));

                    // File > Open, then Sensor > Write (CSettingListViewModel: CRC check, write)
                    Assert.Equal(EErrorCode.NORMAL, CMainWindowViewModel.LoadSettingFile(DstrFile));
                    // The file's settings pass the CRC check while connected, and writing them
                    // restores the saved value.
                    Assert.Equal(EErrorCode.NORMAL, CMainWindowViewModel.DclSettingParameterCtrl.CheckCRCforWrite(CMainWindowViewModel.DclSettingParameter, 2));
                    Assert.Equal(EErrorCode.NORMAL, DclIFU.WriteSettingParameter(CMainWindowViewModel.DclSettingParameter, ESensorMode.SETTING_USER, 2));
                    Assert.Equal(EErrorCode.NORMAL, CMainWindowViewModel.ReadFromSensor(ESensorMode.NONE));
                    Assert.Equal(DstrSaved, CMainWindowViewModel.DclSettingParameter.GetPowerOnTime(1).GetPowerOnTimeThreshold());
                }
                finally
                {
                    System.IO.File.Delete(DstrFile);
                }
            }
        }
    }
}
