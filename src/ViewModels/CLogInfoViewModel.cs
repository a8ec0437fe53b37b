/*
 * Backs the log information page, which shows power-on time and load open/close counts, lets the
 * user edit their thresholds, resets the counters on the device and saves a maintenance CSV. The
 * constructor runs InitData. InitData loads both thresholds from the shared setting parameters. It
 * then either blanks the values or reads both logs from the device, depending on offline state and
 * sensor mode, and decides which controls are enabled. Each threshold setter clamps the entered
 * text through CheckThreshold and writes the result back to the setting parameters. Each reset
 * command clears a counter on the device and then rereads its log to refresh the display.
 */
using SDManager2.Common;
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using System.Windows.Input;

namespace SDManager2.ViewModels
{
    public class CLogInfoViewModel : CViewModelBase
    {
        // bool member variable

        // ウィンドウ起動時のセンサがチャンネル1かチャンネル2かを判定する
        // 機能が多いチャンネルのことをプライマリと呼び、スレーブのことを呼び分けるためのフラグ
        private bool isPrimary = new bool();
        /// <summary>
        /// Enable flags for the two reset buttons and the two threshold inputs, set only by
        /// InitData according to offline state, sensor mode and whether the channel is primary.
        /// </summary>
        private bool isEnabledBtnPoweTimeReset = new bool();
        private bool isEnabledBtnLoadCntReset = new bool();
        private bool isEnablePowerThresh = new bool();
        private bool isEnableLoadThresh = new bool();
        private string powerOnTimeThreshold;
        private string powerOnTime;
        private ICommand cmd_PowerOnTimeReset;
        private string accumulatedPowerOnTime;
        private string loadSwitchingFrequencyThreshold;
        private string loadSwitchingFrequency;
        private ICommand cmd_LoadCntReset;
        private string accumulatedLoadSwitchingFrequency;
        /// <summary>
        /// Bound flag for the CSV save control, taken from CMaintenanceLogCSV.IsEnableSaveCSV at
        /// the end of InitData.
        /// </summary>
        private bool isSaveCsv;

        private ICommand cmd_SaveCSV;


        public bool IsEnabledBtnPoweTimeReset
        {
            get
            {
                return isEnabledBtnPoweTimeReset;
            }
            set
            {
                this.isEnabledBtnPoweTimeReset = value;
                RaisePropertyChanged("IsEnabledBtnPoweTimeReset");
            }
        }

        public bool IsEnabledBtnLoadCntReset
        {
            get
            {
                return isEnabledBtnLoadCntReset;
            }
            set
            {
                this.isEnabledBtnLoadCntReset = value;
                RaisePropertyChanged("IsEnabledBtnLoadCntReset");
            }
        }

        public bool IsEnablePowerThresh
        {
            get
            {
                return isEnablePowerThresh;
            }
            set
            {
                this.isEnablePowerThresh = value;
                RaisePropertyChanged("IsEnablePowerThresh");
            }
        }
        public bool IsEnableLoadThresh
        {
            get
            {
                return isEnableLoadThresh;
            }
            set
            {
                this.isEnableLoadThresh = value;
                RaisePropertyChanged("IsEnableLoadThresh");
            }
        }


        public string PowerOnTimeThreshold
        {
            get
            {
                return powerOnTimeThreshold;
            }
            set
            {
                // The raw text is stored first because CheckPowerOnTimeThreshold reads this field
                // and then overwrites it with the clamped number. The setting parameter and the
                // change notification therefore both see the clamped string, for example "abc"
                // becomes the minimum and a warning is shown.
                powerOnTimeThreshold = value;
                CheckPowerOnTimeThreshold();
                SetSettingParameterPowerOnTimeThreshold(this.powerOnTimeThreshold);
                RaisePropertyChanged("PowerOnTimeThreshold");
            }
        }
        private void SetSettingParameterPowerOnTimeThreshold(string value)
        {
            // The power-on time threshold is stored per channel, so the currently selected channel
            // decides which setting entry receives the value.
            int channel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            CMainWindowViewModel.DclSettingParameter.GetPowerOnTime(channel).SetPowerOnTimeThreshold(value);
        }
        public string PowerOnTime
        {
            get
            {
                return powerOnTime;
            }
            set
            {
                powerOnTime = value;
                RaisePropertyChanged("PowerOnTime");
            }
        }

        public ICommand Cmd_PowerOnTimeReset
        {
            get
            {
                // A new RelayCommand is built on every read of this property, so each binding gets
                // its own command instance.
                cmd_PowerOnTimeReset = new RelayCommand(() => Cmd_PowerOnTimeResetExe());
                return cmd_PowerOnTimeReset;
            }
        }

        private void Cmd_PowerOnTimeResetExe()
        {
            // The reset runs inside CMainWindowViewModel.ActionForTeachInModeDelegate, the same
            // wrapper InitData uses for its device reads.
            CMainWindowViewModel.ActionForTeachInModeDelegate.Invoke(() => PowerOnTimeReset());
        }

        // 累積電源投入時間リセット
        private void PowerOnTimeReset()
        {
            // This empty object is replaced only when the clear succeeds; if the clear fails, its
            // contents are never read because the error branch is taken.
            CPowerOnTimeLogInfo dclPowerOnTimeLogInfo = new CPowerOnTimeLogInfo();
            int channel = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            // 累積電源投入時間ログリセットコマンド実行
            EErrorCode eErrorCode = CMainWindowViewModel.DclIFU.ClearPowerONTime(channel);
            // The log is reread only after a successful clear, so a failure in either step leads
            // to the same blank value and warning.
            if (eErrorCode == EErrorCode.NO_ERROR)
            {
                // 再度累積電源投入時間ログを取得
                dclPowerOnTimeLogInfo = CMainWindowViewModel.DclIFU.GetPowerOnTimeLog(channel);
                eErrorCode = dclPowerOnTimeLogInfo.GetErrorCode();
            }

            // ログ通信OK
            if (eErrorCode == EErrorCode.NO_ERROR)
            {
                // Only the resettable power-on time is refreshed; AccumulatedPowerOnTime keeps the
                // value it had before the reset.
                PowerOnTime = dclPowerOnTimeLogInfo.GetPowerOnTimeLog().GetPowerOnTimeLogDtl().GetPowerOnTime();
            }
            // ログ通信NG
            else
            {
                // A failed clear or reread blanks the displayed value instead of leaving a stale
                // number.
                PowerOnTime = "";
                // エラーコード
                CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_CommunicationFail);
            }
        }


        public string AccumulatedPowerOnTime
        {
            get
            {
                return accumulatedPowerOnTime;
            }
            set
            {
                accumulatedPowerOnTime = value;
                RaisePropertyChanged("AccumulatedPowerOnTime");
            }
        }

        public string LoadSwitchingFrequencyThreshold
        {
            get
            {
                return loadSwitchingFrequencyThreshold;
            }
            set
            {
                loadSwitchingFrequencyThreshold = value;
                CheckLoadSwitchingFrequencyThreshold();
                // As with the power-on threshold, the field already holds the clamped value when
                // it is written to the setting parameters and announced.
                SetSettingParameterLoadSwitchingFrequencyThreshold(loadSwitchingFrequencyThreshold);
                RaisePropertyChanged("LoadSwitchingFrequencyThreshold");
            }
        }
        private void SetSettingParameterLoadSwitchingFrequencyThreshold(string value)
        {
            int channel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            // The load open/close count threshold is stored as a single setting, not per channel,
            // so every channel writes the same entry.
            CMainWindowViewModel.DclSettingParameter.GetLoadOpenCloseCnt().SetLoadOpenCloseCntThreshold(value);
        }
        public string LoadSwitchingFrequency
        {
            get
            {
                return loadSwitchingFrequency;
            }
            set
            {
                loadSwitchingFrequency = value;
                RaisePropertyChanged("LoadSwitchingFrequency");
            }
        }

        public ICommand Cmd_LoadCntReset
        {
            get
            {
                cmd_LoadCntReset = new RelayCommand(() => Cmd_LoadCntResetExe());
                return cmd_LoadCntReset;
            }
        }

        private void Cmd_LoadCntResetExe()
        {
            // Runs LoadCntReset through the same teach-in wrapper as the power-on time reset.
            CMainWindowViewModel.ActionForTeachInModeDelegate.Invoke(() => LoadCntReset());
        }

        // 累積出力開閉回数ログリセット
        void LoadCntReset()
        {
            // Follows the same clear-then-reread pattern as PowerOnTimeReset, but for the selected
            // channel's load open/close counter.
            CLoadOpenCloseCntLogInfo dclLoadOpenCloseCntLogInfo = new CLoadOpenCloseCntLogInfo();
            int channel = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            // センサー制御出力開閉回数　全リセットコマンド実行
            EErrorCode eErrorCode = CMainWindowViewModel.DclIFU.ClearLoadOpenCloseCnt(channel);
            if (eErrorCode == EErrorCode.NO_ERROR)
            {
                // 再度センサー制御出力開閉回数ログを取得
                dclLoadOpenCloseCntLogInfo = CMainWindowViewModel.DclIFU.GetLoadOpenCloseCntLog(channel);
                eErrorCode = dclLoadOpenCloseCntLogInfo.GetErrorCode();
            }

            if (eErrorCode == EErrorCode.NO_ERROR)
            {
                // ログ通信OK
                LoadSwitchingFrequency = dclLoadOpenCloseCntLogInfo.GetLoadOpenCloseCntLog().GetLoadOpenCloseCntLogDtl().GetLoadOpenCloseCnt();
            }
            else
            {
                // ログ通信NG
                LoadSwitchingFrequency = "";
                // エラーコード
                CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_CommunicationFail);
            }

        }


        public string AccumulatedLoadSwitchingFrequency
        {
            get
            {
                return accumulatedLoadSwitchingFrequency;
            }
            set
            {
                accumulatedLoadSwitchingFrequency = value;
                RaisePropertyChanged("AccumulatedLoadSwitchingFrequency");
            }
        }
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

        public ICommand Cmd_SaveCSV
        {
            get
            {
                cmd_SaveCSV = new RelayCommand(() => Cmd_SaveCSVExe());
                return cmd_SaveCSV;
            }
        }

        // 保守ログ保存（簡易版）押下時（CSVファイル作成）
        void Cmd_SaveCSVExe()
        {
            CMaintenanceLogCSV dclMaintenanceLogCSV = new CMaintenanceLogCSV();
            // Writing the file is entirely up to CMaintenanceLogCSV; this command only creates the
            // object and calls SaveCSV.
            dclMaintenanceLogCSV.SaveCSV();
        }




        // ログ情報ページ初期化
        public CLogInfoViewModel()
        {
            // All page state is loaded during construction, so a new instance reflects the channel
            // and sensor mode current at that moment.
            InitData();
        }

        // ログ情報ページ初期化
        public void InitData()
        {
            // eErrorCode is assigned inside the lambda passed to the teach-in delegate and is
            // captured by it, which is why it is declared here rather than inside the lambda.
            EErrorCode eErrorCode = EErrorCode.NO_ERROR;
            int channel;
            bool flagSetDevVer = false;

            // ウィンドウ起動時のセンサがチャンネル1かチャンネル2かを判定する
            // 機能が多いチャンネルのことをプライマリと呼び、スレーブのことを呼び分けるためのフラグ
            channel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            // Channel 0 counts as primary; every other channel value is treated as not primary.
            if (channel == 0)
            {
                isPrimary = true;
            }
            else
            {
                isPrimary = false;
            }

            // Assigning through the properties instead of the fields runs the range check and
            // writes back to the setting parameters, so an out-of-range stored value is clamped
            // and a warning is shown as soon as the page opens.
            PowerOnTimeThreshold = CMainWindowViewModel.DclSettingParameter.GetPowerOnTime(channel).GetPowerOnTimeThreshold();
            LoadSwitchingFrequencyThreshold = CMainWindowViewModel.DclSettingParameter.GetLoadOpenCloseCnt().GetLoadOpenCloseCntThreshold();

            // When online, the sensor mode decides whether values are read from the device; the
            // offline branch below only blanks values and sets enable flags.
            if (CMainWindowViewModel.DclAppInfo.IsOffline == false)
            {
                // In NORMAL, LOCKOUT and TEACHNG_DIP modes nothing is read from the device; all
                // four displayed values are simply blanked.
                if (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.NORMAL
                    || CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.LOCKOUT
                    || CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHNG_DIP)
                {
                    PowerOnTime = "";
                    AccumulatedPowerOnTime = "";
                    LoadSwitchingFrequency = "";
                    AccumulatedLoadSwitchingFrequency = "";
                }


                // Only TEACHING_TOOL and the three setting modes listed here read the logs from
                // the device.
                if (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL
                    || CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.SETTING_DEV
                    || CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.SETTING_FACTORY
                    || CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.SETTING_USER)
                {
                    if (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL)
                    {
                        // Records that the mode was TEACHING_TOOL before the read, so that after
                        // the read the mode is set back to TEACHING_TOOL and the sensor state
                        // refresh is invoked.
                        flagSetDevVer = true;
                    }

                    // 累積電源投入時間、累積出力開閉回数、累積電源投入時間ログ、センサ制御出力開閉回数ログを読み出す
                    CMainWindowViewModel.ActionForTeachInModeDelegate.Invoke(() =>
                    {
                    // ログ通信
                    // 累積電源投入時間＋累積電源投入時間ログ＋センサ制御出力開閉回数＋累積出力開閉回数ログの取得
                    CPowerOnTimeLogInfo dclPowerOnTimeLogInfo = CMainWindowViewModel.DclIFU.GetPowerOnTimeLog(CMainWindowViewModel.DclAppInfo.DISelectChannel);
                        // The power-on log is read for the selected channel, while the load
                        // open/close log below is always read from channel 0.
                        eErrorCode = dclPowerOnTimeLogInfo.GetErrorCode();
                        CLoadOpenCloseCntLogInfo dclLoadOpenCloseCntLogInfo = CMainWindowViewModel.DclIFU.GetLoadOpenCloseCntLog(0);
                        EErrorCode eErrorCode2 = dclLoadOpenCloseCntLogInfo.GetErrorCode();

                        // The four values are taken only when both reads report NO_ERROR and the
                        // checked log objects are present; otherwise all four are blanked and one
                        // communication warning is shown.
                        if (eErrorCode == EErrorCode.NO_ERROR && eErrorCode2 == EErrorCode.NO_ERROR
                                && dclPowerOnTimeLogInfo.GetPowerOnTimeLog() != null
                                && dclPowerOnTimeLogInfo.GetPowerOnTimeLog().GetPowerOnTimeLogDtl() != null
                                && dclLoadOpenCloseCntLogInfo.GetLoadOpenCloseCntLog() != null
                                && dclLoadOpenCloseCntLogInfo.GetLoadOpenCloseCntLog().GetIntgLoadOpenCloseCntLogDtl() != null)
                        {
                            // ログ通信OK
                            PowerOnTime = dclPowerOnTimeLogInfo.GetPowerOnTimeLog().GetPowerOnTimeLogDtl().GetPowerOnTime();
                            // The accumulated figure comes from the integrated (Intg) detail,
                            // whereas PowerOnTime comes from the plain detail that the reset
                            // command clears.
                            AccumulatedPowerOnTime = dclPowerOnTimeLogInfo.GetPowerOnTimeLog().GetIntgPowerOnTimeLogDtl().GetPowerOnTime();

                            LoadSwitchingFrequency = dclLoadOpenCloseCntLogInfo.GetLoadOpenCloseCntLog().GetLoadOpenCloseCntLogDtl().GetLoadOpenCloseCnt();
                            AccumulatedLoadSwitchingFrequency = dclLoadOpenCloseCntLogInfo.GetLoadOpenCloseCntLog().GetIntgLoadOpenCloseCntLogDtl().GetLoadOpenCloseCnt();
                        }
                        else
                        {
                            // ログ通信NG
                            PowerOnTime = "";
                            AccumulatedPowerOnTime = "";
                            LoadSwitchingFrequency = "";
                            AccumulatedLoadSwitchingFrequency = "";
                            // エラーコード
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_CommunicationFail);
                        }
                    });


                    if (flagSetDevVer)
                    {
                        CMainWindowViewModel.DclAppInfo.DeSensorMode = ESensorMode.TEACHING_TOOL;
                        CMainWindowViewModel.RefreshSensorStateDelegate.Invoke();
                    }
                }

                // TEACHING_TOOL enables all four controls, SETTING_USER enables only the two
                // thresholds, and every other online mode disables all four.
                if (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL)
                {
                    IsEnablePowerThresh = true;
                    IsEnableLoadThresh = true;
                    IsEnabledBtnLoadCntReset = true;
                    IsEnabledBtnPoweTimeReset = true;
                }
                else
                if (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.SETTING_USER)
                {
                    IsEnablePowerThresh = true;
                    IsEnableLoadThresh = true;
                    IsEnabledBtnLoadCntReset = false;
                    IsEnabledBtnPoweTimeReset = false;
                }
                else
                {
                    IsEnablePowerThresh = false;
                    IsEnableLoadThresh = false;
                    IsEnabledBtnLoadCntReset = false;
                    IsEnabledBtnPoweTimeReset = false;
                }
            }
            else
            {
                // Offline, no values are shown, but both thresholds stay editable and both reset
                // buttons are disabled.
                PowerOnTime = "";
                AccumulatedPowerOnTime = "";
                LoadSwitchingFrequency = "";
                AccumulatedLoadSwitchingFrequency = "";
                IsEnablePowerThresh = true;
                IsEnableLoadThresh = true;
                IsEnabledBtnLoadCntReset = false;
                IsEnabledBtnPoweTimeReset = false;
            }
            // プライマリでない場合は活性化しない
            if (IsEnableLoadThresh && isPrimary == false)
            {
                // On a non-primary channel the load threshold and load reset are always disabled,
                // whatever was decided above; the power-on controls are not affected.
                IsEnableLoadThresh = false;
            }
            // プライマリでない場合は活性化しない
            if (IsEnabledBtnLoadCntReset && isPrimary == false)
            {
                IsEnabledBtnLoadCntReset = false;
            }
            IsSaveCsv = CMaintenanceLogCSV.IsEnableSaveCSV();
        }

        /// <summary>
        /// Zero is accepted as a valid threshold only when the selected channel's sensor version is
        /// V_11X; the limits come from CPowerOnTime's string constants, which int.Parse requires to
        /// be numeric.
        /// </summary>
        private void CheckPowerOnTimeThreshold()
        {
            bool dbIsAllowZero = false;
            int channel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            if (CMainWindowViewModel.DclAppInfo.DeSensorVer[channel] == ESensorVer.V_11X)
            {
                dbIsAllowZero = true;
            }
            int value = CheckThreshold(powerOnTimeThreshold, int.Parse(CPowerOnTime.CstrMinPowerOnTimeThreshold), int.Parse(CPowerOnTime.CstrMaxPowerOnTimeThreshold), Properties.Resources.LogInfo_PowerTimeThreshold, dbIsAllowZero);
            // Writes the field directly rather than the property, so the setter is not re-entered;
            // the calling setter raises the change notification afterwards.
            powerOnTimeThreshold = value.ToString();
        }
        private void CheckLoadSwitchingFrequencyThreshold()
        {
            bool dbIsAllowZero = false;
            // The load threshold check reads the sensor version of channel 0, matching the load
            // log that InitData reads from channel 0.
            if(CMainWindowViewModel.DclAppInfo.DeSensorVer[0] == ESensorVer.V_11X)
            {
                dbIsAllowZero = true;
            }
            int value = CheckThreshold(loadSwitchingFrequencyThreshold, int.Parse(CLoadOpenCloseCnt.CstrMinLoadOpenCloseCntThreshold), int.Parse(CLoadOpenCloseCnt.CstrMaxLoadOpenCloseCntThreshold), Properties.Resources.LogInfo_LoadCntThreshold, dbIsAllowZero);
            loadSwitchingFrequencyThreshold = value.ToString();
        }
        /// <summary>
        /// Returns the threshold to store, clamped into [inDiMin, inDiMax]. Text that does not
        /// parse becomes inDiMin, and 0 is accepted as is only when DbIsAllowZero is set. With a
        /// range of 1 to 100, "50" gives 50 silently, while "500" gives 100, "0" gives 1 and "x"
        /// gives 1, each with a warning.
        /// </summary>
        private int CheckThreshold(string inDstrValue, int inDiMin, int inDiMax, string DstrParamName, bool DbIsAllowZero)
        {
            int value = 0;
            bool flag = false;

            int channel = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            int iValue;
            if (int.TryParse(inDstrValue, out iValue))
            {
                if (DbIsAllowZero && iValue == 0)
                {
                    value = 0;
                    // flag marks an accepted value; a clamped or unparsable input leaves it false
                    // and causes the range warning.
                    flag = true;
                }
                else if (iValue > inDiMax)
                {
                    value = inDiMax;
                }
                else if (iValue < inDiMin)
                {
                    value = inDiMin;
                }
                else
                {
                    value = iValue;
                    flag = true;
                }
            }
            else
            {
                value = inDiMin;
            }

            // エラーあり
            if (flag == false)
            {
                string test = "";
                if (DbIsAllowZero)
                {
                    // The allowed-zero case is listed in the message, so with zero allowed and a
                    // range of 1 to 100 the message ends with "0, 1 - 100".
                    test = "0, ";
                }
                CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.Msg_Value_Range_NG + test + inDiMin.ToString() + " - " + inDiMax.ToString(), DstrParamName);
            }

            return value;
        }
    }
}
