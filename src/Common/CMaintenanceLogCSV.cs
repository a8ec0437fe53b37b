/*
 * Exports the maintenance data of each connected channel to a CSV file. IsEnableSaveCSV allows the
 * export only in certain sensor modes. SaveCSV asks the user for a path and passes WriteCSV to
 * CMainWindowViewModel.ActionForTeachInModeDelegate. WriteCSV reads every value from static
 * members of CMainWindowViewModel (DclAppInfo, DclSettingParameter, DclErrorLog, DclWarningLog,
 * DclIFU). It writes one application version line, then one block of lines per channel.
 */
using System;
using SDManager2.Common;
using SDManager2.Common.Setting;
using System.Windows;
namespace SDManager2.Common
{
    class CMaintenanceLogCSV
    {
        public CMaintenanceLogCSV()
        {

        }

        /// <summary>
        /// Returns true only for the five setting and teaching modes tested below; every other
        /// ESensorMode value gives false.
        /// </summary>
        public static bool IsEnableSaveCSV()
        {
            bool flag_result = false;
            if (SDManager2.ViewModels.CMainWindowViewModel.DclAppInfo.DeSensorMode == Common.Setting.ESensorMode.SETTING_USER
                || SDManager2.ViewModels.CMainWindowViewModel.DclAppInfo.DeSensorMode == Common.Setting.ESensorMode.TEACHING_TOOL
                || SDManager2.ViewModels.CMainWindowViewModel.DclAppInfo.DeSensorMode == Common.Setting.ESensorMode.SETTING_ADMIN
                || SDManager2.ViewModels.CMainWindowViewModel.DclAppInfo.DeSensorMode == Common.Setting.ESensorMode.SETTING_DEV
                || SDManager2.ViewModels.CMainWindowViewModel.DclAppInfo.DeSensorMode == Common.Setting.ESensorMode.SETTING_FACTORY)
            {
                flag_result = true;
            }
            else
            {
                flag_result = false;
            }

            return flag_result;
        }

        public void SaveCSV()
        {
            try
            {
                // The dialog opens in the C:\ root with a default name stamped by
                // GetYearMonthDate, and offers a CSV filter with an all-files fallback.
                Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
                dlg.FileName = SDManager2.ViewModels.CMainWindowViewModel.GetYearMonthDate() + "_MaintenanceLog.csv";
                dlg.InitialDirectory = "C:\\";
                dlg.Filter = "csv files(*.csv)|*.csv|All files(*.*)|*.*";
                dlg.Title = SDManager2.Properties.Resources.Save_Dlg_Title;
                bool? resultDlg = dlg.ShowDialog();
                // ShowDialog returns a nullable bool, and only an explicit true (a confirmed path)
                // goes on; a cancelled dialog writes nothing.
                if (resultDlg == true)
                {
                    // WriteCSV is not called directly here; it is wrapped in a lambda and handed
                    // to ActionForTeachInModeDelegate, which captures dlg.FileName from the
                    // confirmed dialog.
                    SDManager2.ViewModels.CMainWindowViewModel.ActionForTeachInModeDelegate(() => WriteCSV(dlg.FileName));
                }//if true
            }
            catch (Exception ex)
            {
                // Any exception that reaches this catch is shown in an error box with the same
                // title as the dialog, and is not rethrown.
                MessageBox.Show(ex.Message, SDManager2.Properties.Resources.Save_Dlg_Title, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// 保守ログをCSVファイルに書き込む
        /// </summary>
        /// <param name="DstrFileName">保存先ファイル</param>
        public void WriteCSV(string DstrFileName)
        {
            // Passing false for append overwrites an existing file, and every line is encoded as
            // Shift_JIS.
            using (System.IO.StreamWriter writer = new System.IO.StreamWriter(
                DstrFileName, false, System.Text.Encoding.GetEncoding("Shift_JIS")))
            {
                // Shift-JISで開く

                // 台数 
                int _DiMax = SDManager2.ViewModels.CMainWindowViewModel.DclAppInfo.DiConnection;

                // The first line carries the file version of the running assembly.
                System.Diagnostics.FileVersionInfo ver =
                    System.Diagnostics.FileVersionInfo.GetVersionInfo(
                        System.Reflection.Assembly.GetExecutingAssembly().Location);

                writer.WriteLine("SDManager2 Version,"+ver.FileVersion);

                // Sensor数を記載するループ
                for (int _iCnt = 0; _iCnt < _DiMax; ++_iCnt)
                {
                    int _iTmpCnt = _iCnt + 1;
                    string _TmpSensorForm = SDManager2.ViewModels.CMainWindowViewModel.DclSettingParameter.GetStringArea(_iCnt).GetForm();
                    string _TmpSensorSerial = SDManager2.ViewModels.CMainWindowViewModel.DclSettingParameter.GetStringArea(_iCnt).GetSerialNum();
                    string _TmpSensorVersion = "";

                    // The raw software version is first formatted as four hex digits, so 0x0112
                    // becomes "0112". getSensorSoftwareVersionString then replaces it. For RR
                    // sensors it parses characters 2 and 3 of exactly this string, so the X4 width
                    // must stay.
                    _TmpSensorVersion = SDManager2.ViewModels.CMainWindowViewModel.DclSettingParameter.GetSensorBasic(_iCnt)
                        .GetSoftwareVersion().ToString("X4");
                    //Rev.3
                    _TmpSensorVersion = getSensorSoftwareVersionString(_iCnt,_TmpSensorVersion);;

                    // Channels are numbered from 1 in the file although _iCnt starts at 0, so
                    // index 0 is written as "Channel1".
                    writer.WriteLine("Channel" + _iTmpCnt.ToString("D"));

                    writer.WriteLine("Sensor form," + _TmpSensorForm);

                    writer.WriteLine("Sensor serial," + _TmpSensorSerial);

                    writer.WriteLine("Sensor softversion," + _TmpSensorVersion);

                    //---- errorlog CPUA

                    System.Collections.Generic.List<SDManager2.Common.Data.CErrorLogDtl> _lstErrorLogDtlCPUA
                            = SDManager2.ViewModels.CMainWindowViewModel.DclErrorLog[_iCnt].GetAllErrorLogDtl_CPUA();

                    // Each log section is a title row, a fixed header row, then one row per entry
                    // numbered from 1; an empty list leaves just the two heading rows.
                    writer.WriteLine("Errorlog,CPU A");
                    writer.WriteLine("Index,ErrorCode,SubErrorCode,ErrorID,Cumulative power on time");

                    int iNo = 1;
                    foreach (SDManager2.Common.Data.CErrorLogDtl _TmpErrorLog in _lstErrorLogDtlCPUA)
                    {
                        string _IriCntNo = iNo.ToString();

                        string _iTmpErrorCode = _TmpErrorLog.GetErrorCode();

                        string _iTmpSubErrorCode = _TmpErrorLog.GetSubErrorCode();

                        string _iTmpErrorId = _TmpErrorLog.GetErrorId();

                        string _iTmpCumulativePowerOnTime = _TmpErrorLog.GetIntgPowerOnTime();

                        // Fields are joined with commas exactly as the getters return them, so
                        // their order must match the header row above.
                        writer.WriteLine(_IriCntNo + ","
                                        + _iTmpErrorCode + ","
                                        + _iTmpSubErrorCode + ","
                                        + _iTmpErrorId + ","
                                        + _iTmpCumulativePowerOnTime);
                        iNo++;
                    }

                    //---- errorlog CPUB

                    System.Collections.Generic.List<SDManager2.Common.Data.CErrorLogDtl> _lstErrorLogDtlCPUB
                            = SDManager2.ViewModels.CMainWindowViewModel.DclErrorLog[_iCnt].GetAllErrorLogDtl_CPUB();

                    writer.WriteLine("Errorlog,CPU B");
                    writer.WriteLine("Index,ErrorCode,SubErrorCode,ErrorID,Cumulative power on time");

                    // Numbering restarts at 1 for each section.
                    iNo = 1;
                    foreach (SDManager2.Common.Data.CErrorLogDtl _TmpErrorLog in _lstErrorLogDtlCPUB)
                    {
                        string _IriCntNo = iNo.ToString();

                        string _iTmpErrorCode = _TmpErrorLog.GetErrorCode();

                        string _iTmpSubErrorCode = _TmpErrorLog.GetSubErrorCode();

                        string _iTmpErrorId = _TmpErrorLog.GetErrorId();

                        string _iTmpCumulativePowerOnTime = _TmpErrorLog.GetIntgPowerOnTime();

                        writer.WriteLine(_IriCntNo + ","
                                        + _iTmpErrorCode + ","
                                        + _iTmpSubErrorCode + ","
                                        + _iTmpErrorId + ","
                                        + _iTmpCumulativePowerOnTime);
                        iNo++;
                    }

                    //---- warninglog

                    System.Collections.Generic.List<SDManager2.Common.Data.CWarningLogDtl> _lstWarningLogDtl
                            = SDManager2.ViewModels.CMainWindowViewModel.DclWarningLog[_iCnt].GetAllWarningLogDtl_CPUA();

                    writer.WriteLine("Warninglog");
                    writer.WriteLine("Index,ErrorCode,SubErrorCode,ErrorID,Cumulative power on time");

                    iNo = 1;
                    foreach (SDManager2.Common.Data.CWarningLogDtl _TmpWarningLog in _lstWarningLogDtl)
                    {
                        string _IriCntNo = iNo.ToString();

                        string _iTmpWarningCode = _TmpWarningLog.GetWarningCode();

                        string _iTmpSubWarningCode = _TmpWarningLog.GetSubWarningCode();

                        string _iTmpWarningId = _TmpWarningLog.GetWarningId();

                        string _iTmpCumulativePowerOnTime = _TmpWarningLog.GetIntgPowerOnTime();

                        writer.WriteLine(_IriCntNo + ","
                                        + _iTmpWarningCode + ","
                                        + _iTmpSubWarningCode + ","
                                        + _iTmpWarningId + ","
                                        + _iTmpCumulativePowerOnTime);
                        iNo++;
                    }

                    //---- Power on time threshold

                    string _TmpPowerOnTimeThreshold =
                        SDManager2.ViewModels.CMainWindowViewModel.DclSettingParameter.GetPowerOnTime(_iCnt).GetPowerOnTimeThreshold();

                    // The threshold value comes from DclSettingParameter, while the power-on and
                    // load-switching values below come from DclIFU.
                    writer.WriteLine("Power on time threshold," + _TmpPowerOnTimeThreshold);

                    //---- Power on time
                    Data.CPowerOnTimeLogInfo _dclPowerOnTimeLog =
                        ViewModels.CMainWindowViewModel.DclIFU.GetPowerOnTimeLog(_iCnt);
                    EErrorCode _maintPowerOnTimeLogInfoErrorCode = _dclPowerOnTimeLog.GetErrorCode();

                    //---- Load switching frequency log
                    Data.CLoadOpenCloseCntLogInfo _dclLoadOpenCloseCntLog =
                        ViewModels.CMainWindowViewModel.DclIFU.GetLoadOpenCloseCntLog(_iCnt);
                    EErrorCode _maintLoadOpenCloseCntLogInfoErrorCode = _dclLoadOpenCloseCntLog.GetErrorCode();


                    string _DclMonPowerOnTime_dclPowerOnTimeLog = "";
                    string _DclInPowerOnTimeIntLog_dclPowerOnTimeLog = "";
                    string _DclInLoadOpenCloseCntLog_dclLoadOpenCloseCntLog = "";
                    string _DclInLoadOpenCloseCntIntgLog_dclLoadOpenCloseCntLog = "";

                    //正常時のみ取得
                    if (_maintPowerOnTimeLogInfoErrorCode == EErrorCode.NORMAL &&
                        _maintLoadOpenCloseCntLogInfoErrorCode == EErrorCode.NORMAL)
                    {
                        _DclMonPowerOnTime_dclPowerOnTimeLog = _dclPowerOnTimeLog.GetPowerOnTimeLog().GetPowerOnTimeLogDtl().GetPowerOnTime();
                        _DclInPowerOnTimeIntLog_dclPowerOnTimeLog = _dclPowerOnTimeLog.GetPowerOnTimeLog().GetIntgPowerOnTimeLogDtl().GetPowerOnTime();

                        _DclInLoadOpenCloseCntLog_dclLoadOpenCloseCntLog = _dclLoadOpenCloseCntLog.GetLoadOpenCloseCntLog().GetLoadOpenCloseCntLogDtl().
                            GetLoadOpenCloseCnt();
                        _DclInLoadOpenCloseCntIntgLog_dclLoadOpenCloseCntLog = _dclLoadOpenCloseCntLog.GetLoadOpenCloseCntLog().GetIntgLoadOpenCloseCntLogDtl().
                            GetLoadOpenCloseCnt();
                    }

                    writer.WriteLine("Power on time," + _DclMonPowerOnTime_dclPowerOnTimeLog);

                    writer.WriteLine("Cumulative power on time," + _DclInPowerOnTimeIntLog_dclPowerOnTimeLog);

                    writer.WriteLine("Load switching frequency log," + _DclInLoadOpenCloseCntLog_dclLoadOpenCloseCntLog);

                    writer.WriteLine("Cumulative load switching frequency log," + _DclInLoadOpenCloseCntIntgLog_dclLoadOpenCloseCntLog);

                }//for END

            } // using end
        }

        /// <summary>
        /// Turns the sensor's software version into "major.minor" text with two decimals. The major
        /// part is the version shifted right by 8 bits. How the minor part is read depends on
        /// IsRRSensor.
        /// </summary>
        private static string getSensorSoftwareVersionString(int DiTarget,string sensorversion)
        {
            string wkVersion;
            if(!SDManager2.ViewModels.CMainWindowViewModel.IsRRSensor(DiTarget)) //LLセンサの場合
            {
                    // Non-RR sensors take the low byte as a binary number. So 0x0112 gives major 1
                    // and minor 0x12 = 18, and 1 + 18/100 becomes "1.18".
                    uint _firmMajor = (uint)(SDManager2.ViewModels.CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget)
                                    .GetSoftwareVersion() >> 8);

                    uint _firmMinor = (uint)(SDManager2.ViewModels.CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget)
                            .GetSoftwareVersion() << 24 >> 24);

                    // The division is done in decimal, so 5/100 stays 0.05 instead of integer 0;
                    // F2 then prints two places, for example "1.05".
                    decimal _version = _firmMajor + (decimal)_firmMinor/100;
                    wkVersion = _version.ToString("F2");
            }
            else //RRセンサーの場合
            {
                 uint _firmMajor = (uint)(SDManager2.ViewModels.CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget)
                                    .GetSoftwareVersion() >> 8);

                    // RR sensors read the last two hex characters as decimal text. So the same
                    // 0x0112 (string "0112") gives minor 12 and the text "1.12".
                    uint _firmMinor = (uint)Convert.ToInt16(sensorversion.Substring(2,2),10);

                    decimal _version = _firmMajor + (decimal)_firmMinor/100;
                    wkVersion = _version.ToString("F2");
            }

            return wkVersion;
        }
    }
}
