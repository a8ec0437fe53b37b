/*
 * Fills two bound lists for the log history page, one for error records and one for warning
 * records, both taken from the selected channel's entries in CMainWindowViewModel.DclErrorLog and
 * DclWarningLog. UpdateView, which the constructor calls, first rebuilds the dictionary from code
 * to description. It then refreshes the CSV flag and rebuilds both collections, and the dictionary
 * must exist before either list is built because each row's description comes from it. Error
 * records merge two controller lists by position, and both kinds keep at most the last 50 records.
 * Records with code "00" are skipped, and the remaining rows are numbered from 1.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using SDManager2.Common;
using SDManager2.Common.Data;
using SDManager2.Common.Setting;

namespace SDManager2.ViewModels
{
    /// <summary>
    /// One display row, used for both error and warning records; warning rows put their warning
    /// code and sub-warning code into ErrCode and SubErrCode.
    /// </summary>
    public class ErrorLog
    {
        public int ErrSeq { get; set; }
        public string ErrCode { get; set; }
        public string Description { get; set; }
        public string PowerOnTime { get; set; }

        public string SubErrCode { get; set; }
        public int SubErrId { get; set; }
    }

    public class CLogsHistoryViewModel : CViewModelBase
    {
        /// <summary>
        /// Maps a two-character code to its localized description; it is rebuilt on every
        /// UpdateView call and is null until the first call.
        /// </summary>
        private Dictionary<string, string> ErrorDescriptList;

        private ObservableCollection<ErrorLog> _errorLogs = new ObservableCollection<ErrorLog>();
        public ObservableCollection<ErrorLog> ErrorLogs
        {
            get { return _errorLogs; }
            set
            {
                // The Show methods assign a new collection instead of clearing the old one, so
                // this setter's notification is what makes the bound grid switch to the new rows.
                _errorLogs = value;
                RaisePropertyChanged("ErrorLogs");
            }
        }

        private ObservableCollection<ErrorLog> _warningLogs = new ObservableCollection<ErrorLog>();
        public ObservableCollection<ErrorLog> WarningLogs
        {
            get { return _warningLogs; }
            set
            {
                // ShowWarningLog likewise replaces the whole collection, and this notification
                // rebinds the warning grid.
                _warningLogs = value;
                RaisePropertyChanged("WarningLogs");
            }
        }

        private bool isSaveCsv;
        public bool IsSaveCsv
        {
            get
            {
                return isSaveCsv;
            }
            set
            {
                this.isSaveCsv = value;
                RaisePropertyChanged("IsSaveCsv");
            }
        }

        private ICommand cmd_SaveCSV;


        public CLogsHistoryViewModel()
        {
            // Loads the dictionary and both lists immediately, so the page shows data as soon as
            // it is created.
            UpdateView();
        }

        /// <summary>
        /// Returns true for the four SETTING_* modes and false for every other mode.
        /// </summary>
        private bool IsSettingMode(ESensorMode eMode)
        {
            bool ret = false;

            switch (eMode)
            {
                case ESensorMode.SETTING_ADMIN:
                case ESensorMode.SETTING_USER:
                case ESensorMode.SETTING_FACTORY:
                case ESensorMode.SETTING_DEV:
                    ret = true;
                    break;
            }
            return ret;
        }
        private void ShowErrorLog()
        {
            // 設定中のチャンネルを取得
            int channel = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            // Row numbers start at 1 and advance only for rows that are actually added, so skipped
            // "00" records leave no gaps.
            int intRecCnt = 1;

            ErrorLogs = new ObservableCollection<ErrorLog>();

            // エラーログ情報（コントローラA）
            List<CErrorLogDtl> cErrorLogDtlListA = CMainWindowViewModel.DclErrorLog[channel].GetAllErrorLogDtl_CPUA();
            // エラーログ情報（コントローラB）
            List<CErrorLogDtl> cErrorLogDtlListB = CMainWindowViewModel.DclErrorLog[channel].GetAllErrorLogDtl_CPUB();

            List<CErrorLogDtl> cErrorLogDtlListToShow = new List<CErrorLogDtl>();


            // Walks controller A's list by index. When A's entry at an index has code "C9",
            // controller B's entry at the same index is shown instead, so B must hold at least as
            // many entries as A wherever a C9 appears, or ElementAt throws.
            for (int i = 0; i < cErrorLogDtlListA.Count; i++)
            {
                CErrorLogDtl logInfoCpuA = cErrorLogDtlListA.ElementAt(i);
                if (logInfoCpuA.GetErrorCode().Equals("C9"))
                {
                    cErrorLogDtlListToShow.Add(cErrorLogDtlListB.ElementAt(i));
                }
                else
                {
                    cErrorLogDtlListToShow.Add(cErrorLogDtlListA.ElementAt(i));

                }
            }

            if (cErrorLogDtlListToShow.Count > 50)
            {
                // Drops entries from the front so that only the last 50 remain; for example, 63
                // entries lose the first 13 and keep indices 13 to 62.
                cErrorLogDtlListToShow.RemoveRange(0, cErrorLogDtlListToShow.Count - 50);
            }

            foreach (CErrorLogDtl logInfo in cErrorLogDtlListToShow)
            {
                ErrorLog errLog = new ErrorLog();
                // エラーコード
                errLog.ErrCode = logInfo.GetErrorCode();
                // "00" records are left out entirely and do not use up a row number.
                if (!errLog.ErrCode.Equals("00"))
                {
                    // レコード番号
                    errLog.ErrSeq = intRecCnt;
                    intRecCnt++;
                    // エラー内容
                    string DstrOutErr;
                    // A code missing from the dictionary leaves Description null instead of
                    // failing.
                    bool bErr = ErrorDescriptList.TryGetValue(errLog.ErrCode, out DstrOutErr);
                    if (bErr)
                    {
                        errLog.Description = DstrOutErr;
                    }
                    // 電源投入時間
                    errLog.PowerOnTime = logInfo.GetIntgPowerOnTime();
                    // サブエラーコード
                    errLog.SubErrCode = logInfo.GetSubErrorCode();

                    ErrorLogs.Add(errLog);
                }
            }
        }


        private void ShowWarningLog()
        {
            // 設定中のチャンネルを取得
            int channel = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            int intRecCnt = 1;

            WarningLogs = new ObservableCollection<ErrorLog>();

            // 警告ログ情報
            List<CWarningLogDtl> cWarningLogDtlList = CMainWindowViewModel.DclWarningLog[channel].GetAllWarningLogDtl_CPUA();

            if (cWarningLogDtlList.Count > 50)
            {
                // The warning list is trimmed the same way as the error list, keeping its last 50
                // entries.
                cWarningLogDtlList.RemoveRange(0, cWarningLogDtlList.Count - 50);
            }

            foreach (CWarningLogDtl logInfo in cWarningLogDtlList)
            {
                ErrorLog errLog = new ErrorLog();
                // 警告コード
                errLog.ErrCode = logInfo.GetWarningCode();

                // As with errors, "00" warning records are skipped without using up a row number.
                if (!errLog.ErrCode.Equals("00"))
                {
                    // レコード番号
                    errLog.ErrSeq = intRecCnt;
                    intRecCnt++;
                    // エラー内容
                    string DstrOutErr;
                    // Warning codes share the same description dictionary as error codes.
                    bool bErr = ErrorDescriptList.TryGetValue(errLog.ErrCode, out DstrOutErr);
                    if (bErr)
                    {
                        errLog.Description = DstrOutErr;
                    }
                    // 電源投入時間
                    errLog.PowerOnTime = logInfo.GetIntgPowerOnTime();
                    // サブエラーコード
                    errLog.SubErrCode = logInfo.GetSubWarningCode();

                    WarningLogs.Add(errLog);
                }
            }
        }


        public void UpdateView()
        {
            // The dictionary is built before the two Show calls because both look up descriptions
            // in it; public callers can rerun this method to refresh the page.
            CreateErrorDescriptList();
            IsSaveCsv = CMaintenanceLogCSV.IsEnableSaveCSV();
            ShowErrorLog();
            ShowWarningLog();
        }

        public ICommand Cmd_SaveCSV
        {
            get
            {
                // Created on first read and reused afterwards.
                if (cmd_SaveCSV == null)
                {
                    cmd_SaveCSV = new RelayCommand(() => Cmd_SaveCSVExecute());
                }
                return cmd_SaveCSV;
            }
        }

        void Cmd_SaveCSVExecute()
        {
            CMaintenanceLogCSV dclMaintenanceLogCSV = new CMaintenanceLogCSV();
            dclMaintenanceLogCSV.SaveCSV();
        }

        private void CreateErrorDescriptList()
        {
            // The collection initializer adds each pair with Add, so a repeated key would throw
            // when this dictionary is built. "00" and "C9" deliberately map to an empty
            // description.
            ErrorDescriptList = new Dictionary<string, string>(){

                { "11" ,SDManager2.Properties.Resources.LogHistory_ErrName_MutualInterferenceError },
                { "12" ,SDManager2.Properties.Resources.LogHistory_ErrName_ReceivingLightsLevelDeclineInfo },
                { "19" ,SDManager2.Properties.Resources.LogHistory_ErrName_PowerSupplyCapacityError },
                { "30" ,SDManager2.Properties.Resources.LogHistory_ErrName_CommunicationError },
                { "31" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "32" ,SDManager2.Properties.Resources.LogHistory_ErrName_CommunicationError },
                { "34" ,SDManager2.Properties.Resources.LogHistory_ErrName_ModelError },
                { "38" ,SDManager2.Properties.Resources.LogHistory_ErrName_OtherSensorError },
                { "39" ,SDManager2.Properties.Resources.LogHistory_ErrName_ConnectionErrorEffectOfNoise },
                { "40" ,SDManager2.Properties.Resources.LogHistory_ErrName_SettingValueError },
                { "52" ,SDManager2.Properties.Resources.LogHistory_ErrName_ExternalDeviceMonitoringError },
                { "60" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "90" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "91" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "92" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "93" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "94" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "95" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "96" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "97" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "98" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "99" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "00" ,"" },

                { "1A" ,SDManager2.Properties.Resources.LogHistory_ErrName_NoiseRemovalInfo },
                { "2C" ,SDManager2.Properties.Resources.LogHistory_ErrName_MutingSequenceErrorAtStandardMuting },
                { "2D" ,SDManager2.Properties.Resources.LogHistory_ErrName_MutingSequenceErrorAtExitOnlyMuting },
                { "2F" ,SDManager2.Properties.Resources.LogHistory_ErrName_MutingSequenceErrorAtPositionDetectionMuting },
                { "3A" ,SDManager2.Properties.Resources.LogHistory_ErrName_ExcessiveOfBeams },
                { "3B" ,SDManager2.Properties.Resources.LogHistory_ErrName_ExcessiveOfConnectedSensors },
                { "3C" ,SDManager2.Properties.Resources.LogHistory_ErrName_ModelErrorBetweenSeriesConnection },
                { "4F" ,SDManager2.Properties.Resources.LogHistory_ErrName_CapError },
                { "6B" ,SDManager2.Properties.Resources.LogHistory_ErrName_OSSDseriesConnectionCableError },
                { "6C" ,SDManager2.Properties.Resources.LogHistory_ErrName_OSSDseriesConnectionCableError },
                { "8E" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "9A" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "9B" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "9C" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "9E" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "9F" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "A0" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "A1" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "AA" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "AB" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "B2" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "B3" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "C3" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "C4" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "C9" ,""},
                { "DC" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "DD" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "DE" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "DF" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "E0" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "E1" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "E2" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "E3" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "E4" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "E6" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "E7" ,SDManager2.Properties.Resources.LogHistory_ErrName_DIPSWchangedInNormalOperationEffectOfNoise },
                { "E8" ,SDManager2.Properties.Resources.LogHistory_ErrName_DIPSWsettingIsDifferenceEffectOfNoise },
                { "EA" ,SDManager2.Properties.Resources.LogHistory_ErrName_EffectOfNoiseInternalCircuitFailure },
                { "EB" ,SDManager2.Properties.Resources.LogHistory_ErrName_RangeSelectionSettingError },
                { "EC" ,SDManager2.Properties.Resources.LogHistory_ErrName_BlankingMonitorError },
                { "ED" ,SDManager2.Properties.Resources.LogHistory_ErrName_TeachingError }
            };
        }
    }
}
