using System;
using System.IO;
using System.Linq;
using System.Text;
using SDManager2.Common;
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using SDManager2.IFU;
using SDManager2.Properties;
using SDManager2.SettingParameterCtrl;
using SDManager2.ViewModels;
using SDManager2.ViewModels.Parameter;
using Xunit;

namespace SDManager2.Tests
{
    /// <summary>
    /// The monitor and log pages (maintenance information, logs history) through their view models.
    /// The status, muting monitor and muting statistics view models hold WPF-typed fields
    /// (Visibility, Brush, BitmapImage), so Mono cannot load them: they are not reached here.
    /// </summary>
    public class MonitorLogTests
    {
        /// <summary>
        /// One log record as the device sends it: code, sub code, id (little endian) and the
        /// cumulative power-on time in quarter hours (little endian).
        /// </summary>
        private static CErrorLogDtl ErrorRecord(string code, string sub, uint quarters)
        {
            CErrorLogDtl record = new CErrorLogDtl();
            string time = string.Concat(Enumerable.Range(0, 4).Select(i => ((quarters >> (8 * i)) & 0xFF).ToString("X2")));
            record.RefreshData(Encoding.ASCII.GetBytes(code + sub + "3412" + time));
            return record;
        }

        private static CWarningLogDtl WarningRecord(string code, string sub, uint quarters)
        {
            CWarningLogDtl record = new CWarningLogDtl();
            string time = string.Concat(Enumerable.Range(0, 4).Select(i => ((quarters >> (8 * i)) & 0xFF).ToString("X2")));
            record.RefreshData(Encoding.ASCII.GetBytes(code + sub + "3412" + time));
            return record;
        }

        private static void ResetHub()
        {
            CMainWindowViewModel.DclAppInfo = new CAppInfo();
            CMainWindowViewModel.DclSettingParameter = new CSettingParameter();
            CMainWindowViewModel.DclErrorLog = new[] { new CErrorLog(), new CErrorLog(), new CErrorLog() };
            CMainWindowViewModel.DclWarningLog = new[] { new CWarningLog(), new CWarningLog(), new CWarningLog() };
            CMainWindowViewModel.DclVmWarningMessage = new CWarningMessageViewModel();
        }

        /// <summary>
        /// The logs page lists the selected channel's error and warning records with their
        /// descriptions and power-on times, skips empty ("00") records, and shows CPU B's record
        /// where CPU A's says "C9".
        /// </summary>
        [Fact]
        public void LogRowsShowTheirDescriptionsAndCpuBStandsInForC9()
        {
            ResetHub();
            CMainWindowViewModel.DclAppInfo.DISelectChannel = 1;
            CErrorLog log = CMainWindowViewModel.DclErrorLog[1];
            log.SetAllErrorLogDtl_CPUA(new[] { ErrorRecord("11", "00", 10), ErrorRecord("00", "00", 0), ErrorRecord("C9", "00", 0) }.ToList());
            log.SetAllErrorLogDtl_CPUB(new[] { ErrorRecord("11", "00", 10), ErrorRecord("00", "00", 0), ErrorRecord("52", "03", 22) }.ToList());
            CMainWindowViewModel.DclWarningLog[1].SetAllWarningLogDtl_CPUA(new[] { WarningRecord("2C", "01", 6), WarningRecord("00", "00", 0) }.ToList());

            CLogsHistoryViewModel vm = new CLogsHistoryViewModel();

            Assert.Equal(new[] { "11", "52" }, vm.ErrorLogs.Select(r => r.ErrCode));
            Assert.Equal(new[] { 1, 2 }, vm.ErrorLogs.Select(r => r.ErrSeq));
            Assert.Equal(Resources.LogHistory_ErrName_MutualInterferenceError, vm.ErrorLogs[0].Description);
            Assert.Equal(Resources.LogHistory_ErrName_ExternalDeviceMonitoringError, vm.ErrorLogs[1].Description);
            Assert.Equal("5.50", vm.ErrorLogs[1].PowerOnTime);
            Assert.Equal("03", vm.ErrorLogs[1].SubErrCode);

            ErrorLog warning = Assert.Single(vm.WarningLogs);
            Assert.Equal(Resources.LogHistory_ErrName_MutingSequenceErrorAtStandardMuting, warning.Description);
            Assert.Equal("1.50", warning.PowerOnTime);
            Assert.Equal("01", warning.SubErrCode);
        }

        /// <summary>
        /// With more than 50 records the page shows the newest 50, each CPU A record still paired
        /// with CPU B's record of the same position, and the shared log (which the maintenance CSV
        /// writes) keeps all its records.
        /// </summary>
        [Fact]
        public void LongLogsShowTheNewestFiftyPairedAndLeaveTheSharedLogWhole()
        {
            ResetHub();
            CErrorLog log = CMainWindowViewModel.DclErrorLog[0];
            // 60 records on each CPU; the newest on CPU A says "C9".
            log.SetAllErrorLogDtl_CPUA(Enumerable.Range(0, 59).Select(i => ErrorRecord("11", "00", (uint)i))
                .Concat(new[] { ErrorRecord("C9", "00", 0) }).ToList());
            log.SetAllErrorLogDtl_CPUB(Enumerable.Range(0, 59).Select(i => ErrorRecord("12", "00", (uint)i))
                .Concat(new[] { ErrorRecord("40", "00", 400) }).ToList());

            CLogsHistoryViewModel vm = new CLogsHistoryViewModel();

            Assert.Equal(50, vm.ErrorLogs.Count);
            Assert.Equal(((decimal)10 / 4).ToString("F2"), vm.ErrorLogs[0].PowerOnTime);
            Assert.Equal("40", vm.ErrorLogs[49].ErrCode);
            Assert.Equal("100.00", vm.ErrorLogs[49].PowerOnTime);
            Assert.Equal(60, log.GetAllErrorLogDtl_CPUA().Count);
            Assert.Equal(60, log.GetAllErrorLogDtl_CPUB().Count);
        }

        /// <summary>
        /// Thresholds entered on the maintenance page are stored in the setting parameters that
        /// are written to the sensor (power-on time per channel, load count for the unit).
        /// </summary>
        [Fact]
        public void ThresholdsEnteredOnTheMaintenancePageAreStoredInTheSettings()
        {
            ResetHub();
            CMainWindowViewModel.DclAppInfo.IsOffline = true;
            CMainWindowViewModel.DclAppInfo.DISelectChannel = 2;
            CLogInfoViewModel vm = new CLogInfoViewModel();

            vm.PowerOnTimeThreshold = "50000";
            vm.LoadSwitchingFrequencyThreshold = "200000";

            Assert.Equal("50000", CMainWindowViewModel.DclSettingParameter.GetPowerOnTime(2).GetPowerOnTimeThreshold());
            Assert.Equal("30000", CMainWindowViewModel.DclSettingParameter.GetPowerOnTime(0).GetPowerOnTimeThreshold());
            Assert.Equal("200000", CMainWindowViewModel.DclSettingParameter.GetLoadOpenCloseCnt().GetLoadOpenCloseCntThreshold());
            Assert.Null(CMainWindowViewModel.DclVmWarningMessage.WarningMessage);
        }

        /// <summary>
        /// A threshold out of its range is replaced by the nearest limit (text by the minimum) and
        /// warned about; zero (no threshold) is accepted only from a V1.1x sensor.
        /// </summary>
        [Theory]
        [InlineData(ESensorVer.V_100, "0", "30000", true)]
        [InlineData(ESensorVer.V_11X, "0", "0", false)]
        [InlineData(ESensorVer.V_100, "2000000", "1000000", true)]
        [InlineData(ESensorVer.V_11X, "abc", "30000", true)]
        public void ThresholdOutOfRangeIsClampedAndWarned(ESensorVer version, string entered, string stored, bool warned)
        {
            ResetHub();
            CMainWindowViewModel.DclAppInfo.IsOffline = true;
            CMainWindowViewModel.DclAppInfo.DeSensorVer[0] = version;
            CLogInfoViewModel vm = new CLogInfoViewModel();

            vm.PowerOnTimeThreshold = entered;

            Assert.Equal(stored, vm.PowerOnTimeThreshold);
            Assert.Equal(stored, CMainWindowViewModel.DclSettingParameter.GetPowerOnTime(0).GetPowerOnTimeThreshold());
            Assert.Equal(warned, (CMainWindowViewModel.DclVmWarningMessage.WarningMessage ?? "").Contains(Resources.LogInfo_PowerTimeThreshold));
        }

        /// <summary>
        /// Runs DclAction against the stand-in interface unit joined to the hub as the main window
        /// joins it (port open, echo back, the sensor put in DeMode and read with ReadFromSensor,
        /// the hub's delegates run their action at once), then leaves the hub offline again.
        /// </summary>
        private static void WithSensor(ESensorMode DeMode, Action<CIFU> DclAction)
        {
            ResetHub();
            CMainWindowViewModel.DclSettingParameterCtrl = new CSettingParameterCtrl();
            using (var DclLink = new CIFUStubLink())
            {
                try
                {
                    CIFU DclIFU = DclLink.DclIFU;
                    Assert.Equal(EErrorCode.NORMAL, DclIFU.OpenPort(DclLink.DstrLink));
                    Assert.Equal(EErrorCode.NORMAL, DclIFU.ExecEchoBackTest().GetErrorCode());
                    CMainWindowViewModel.DclIFU = DclIFU;
                    CMainWindowViewModel.DclAppInfo.IsOffline = false;
                    CMainWindowViewModel.ActionForTeachInModeDelegate = (DclDo) => DclDo();
                    CMainWindowViewModel.RefreshSensorStateDelegate = () => { };
                    Assert.Equal(EErrorCode.NORMAL, DclIFU.SetAdminPass("pw1"));
                    Assert.NotEqual(EErrorCode.NORMAL, DclIFU.ClearAdminPass("bad")); // logs error 31 on channel 0
                    Assert.Equal(EErrorCode.NORMAL, DclIFU.SetSensorMode(DeMode, ESensorMode.NORMAL, ""));
                    Assert.Equal(EErrorCode.NORMAL, CMainWindowViewModel.ReadFromSensor(ESensorMode.NONE));
                    DclAction(DclIFU);
                }
                finally
                {
                    CMainWindowViewModel.DclIFU = null;
                    CMainWindowViewModel.ActionForTeachInModeDelegate = null;
                    CMainWindowViewModel.RefreshSensorStateDelegate = null;
                    ResetHub();
                }
            }
        }

        /// <summary>
        /// The status page reads the supply voltage that the read stored as whole millivolts.
        /// </summary>
        [Fact]
        public void StatusPageReadsTheSupplyVoltageOfTheSensor()
        {
            WithSensor(ESensorMode.SETTING_USER, DclIFU =>
            {
                // CSttsInfoViewModel.InitData
                string DstrVoltage = CMainWindowViewModel.DclSensorSttsInfo.GetPowerSupplyVoltage();
                Assert.Equal("24.0", (Convert.ToInt32(DstrVoltage) / 1000m).ToString("F1"));
            });
        }

        /// <summary>
        /// The maintenance page's power-on time reset clears the sensor's counter (the page shows
        /// it cleared and the sensor reads it back cleared); the cumulative time is kept.
        /// </summary>
        [Fact]
        public void PowerOnTimeResetClearsTheSensorsCounter()
        {
            WithSensor(ESensorMode.TEACHING_TOOL, DclIFU =>
            {
                CMainWindowViewModel.DclAppInfo.DISelectChannel = 1;
                CLogInfoViewModel vm = new CLogInfoViewModel();
                Assert.Equal("11.00", vm.PowerOnTime);
                Assert.True(vm.IsEnabledBtnPoweTimeReset);

                vm.Cmd_PowerOnTimeReset.Execute(null);

                Assert.Equal("0.00", vm.PowerOnTime);
                CPowerOnTimeLog DclLog = DclIFU.GetPowerOnTimeLog(1).GetPowerOnTimeLog();
                Assert.Equal("0.00", DclLog.GetPowerOnTimeLogDtl().GetPowerOnTime());
                Assert.Equal("11.00", DclLog.GetIntgPowerOnTimeLogDtl().GetPowerOnTime());
                Assert.Equal("10.00", DclIFU.GetPowerOnTimeLog(0).GetPowerOnTimeLog().GetPowerOnTimeLogDtl().GetPowerOnTime());
            });
        }

        /// <summary>
        /// The maintenance CSV holds the values read from the sensor: serial numbers, the logged
        /// error, thresholds and the power-on time of each channel.
        /// </summary>
        [Fact]
        public void MaintenanceCsvHoldsTheSensorsValues()
        {
            WithSensor(ESensorMode.SETTING_USER, DclIFU =>
            {
                string DstrFile = Path.GetTempFileName();
                try
                {
                    Assert.Equal(EErrorCode.NORMAL, DclIFU.ClearPowerONTime(1)); // power-on time apart from the cumulative one
                    new CMaintenanceLogCSV().WriteCSV(DstrFile);
                    string[] DstrLines = System.IO.File.ReadAllLines(DstrFile, Encoding.GetEncoding("Shift_JIS"));

                    Assert.Equal(new[] { "Sensor serial,S0001000", "Sensor serial,S0001001" }, DstrLines.Where(l => l.StartsWith("Sensor serial,")));
                    int DiCpuA = Array.IndexOf(DstrLines, "Errorlog,CPU A");
                    Assert.StartsWith("1,31,01,0003,", DstrLines[DiCpuA + 2]);
                    Assert.Equal("Errorlog,CPU B", DstrLines[DiCpuA + 3]);
                    Assert.Equal(new[] { "Power on time,10.00", "Power on time,0.00" }, DstrLines.Where(l => l.StartsWith("Power on time,")));
                    Assert.Contains("Cumulative power on time,11.00", DstrLines);
                    Assert.Contains("Power on time threshold,30000", DstrLines);
                }
                finally
                {
                    System.IO.File.Delete(DstrFile);
                }
            });
        }
    }
}
