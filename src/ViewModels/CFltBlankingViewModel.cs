/*
 * Edits the floating blanking settings of the currently selected channel. All persistent state
 * lives in static members of CMainWindowViewModel: the per-channel arrays DbFltFunc, DstrFltBeams
 * and DbReducedFunc, and the setting objects reached through DclSettingParameter. The constructor
 * builds the option lists, InitData reloads every control from the stored settings, and
 * UpdateLangData rebuilds the localized lists. Commands and some property setters write user
 * choices back at once, and CheckLimitation works out the floating zone from the fixed, muting and
 * warning zones before the function may be switched on. Much of the behaviour branches on
 * per-sensor and system versions V_100 and V_11X, and most changes end by calling
 * DrawGraphCallBack.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Input;
using SDManager2.Common;
using SDManager2.Common.Setting;
using SDManager2.ViewModels.Parameter;
using SDManager2.Common.Data;
using SDManager2.Properties;

namespace SDManager2.ViewModels
{
    /// <summary>
    /// CFltBlankingViewModel 制御
    /// </summary>
    public class CFltBlankingViewModel : CViewModelBase
    {
        /// <summary>
        /// CheckLimitation reads exactly this many fixed blanking zones, and its array is filled by
        /// the three separate getters GetFixBlanking_0 to GetFixBlanking_2, so changing this count
        /// also means changing those fill lines.
        /// </summary>
        private const Int32 NUM_OF_FIX_ARIAS = 3;

        #region privateメンバー
        /// <summary>
        /// 代表センサフラグ
        /// </summary>
        private Boolean isPrimary;

        /// <summary>
        /// 全センサVer1.0.0フラグ
        /// </summary>
        private bool DbAllSensor_V100;
        #endregion

        #region <UIバインド>
        /// <summary>
        /// UIアップデート可否
        /// </summary>
        private Boolean isUiEnable;
        /// <summary>
        /// InitData sets this true when offline or in SETTING_ADMIN or TEACHING_TOOL mode, and
        /// false in every other mode. The setter raises a change notification even when the value
        /// does not change.
        /// </summary>
        public Boolean IsUiEnable
        {
            get
            {
                return this.isUiEnable;
            }
            set
            {
                this.isUiEnable = value;
                this.RaisePropertyChanged("IsUiEnable");
            }
        }
        #endregion

        #region グラフ表示
        /// <summary>
        /// 比較モード選択肢
        /// </summary>
        private EGraphViewType DeGraphViewType;
        #endregion

        #region <フローティング ブランキング機能設定>

        /// <summary>
        /// フロテーティングブランキング機能なし設定
        /// </summary>
        private bool isEnableWithoutFunc;
        /// <summary>
        /// Follows the function on/off choice: Cmd_ChangedFuncExe and InitData copy isSetFuncEnable
        /// into it, so controls bound to it are usable only while floating blanking is on.
        /// </summary>
        public bool IsEnableWithoutFunc
        {
            get
            {
                return this.isEnableWithoutFunc;
            }
            set
            {
                this.isEnableWithoutFunc = value;
                RaisePropertyChanged("IsEnableWithoutFunc");
            }
        }

        /// <summary>
        /// Together with isSetFuncDisable this backs a pair of opposite radio buttons. The code
        /// keeps them opposite by setting the Disable side to the negation right after the Enable
        /// side changes, in InitData and in the refusal path of Cmd_ChangedFuncExe.
        /// </summary>
        private Boolean isSetFuncEnable;
        /// <summary>
        /// フロテーティングブランキング機能あり設定
        /// </summary>
        public Boolean IsSetFuncEnable
        {
            get
            {
                return this.isSetFuncEnable;
            }
            set
            {
                this.isSetFuncEnable = value;
                RaisePropertyChanged("IsSetFuncEnable");
            }
        }

        private Boolean isSetFuncDisable;
        /// <summary>
        /// フロテーティングブランキング機能無し設定
        /// </summary>
        public Boolean IsSetFuncDisable
        {
            get
            {
                return this.isSetFuncDisable;
            }
            set
            {
                this.isSetFuncDisable = value;
                this.RaisePropertyChanged("IsSetFuncDisable");
            }
        }

        /// <summary>
        /// The command is created on the first get and then cached, so every binding shares one
        /// RelayCommand that runs Cmd_ChangedFuncExe.
        /// </summary>
        private ICommand cmd_ChangedFunc;
        public ICommand Cmd_ChangedFunc
        {
            get
            {
                if (this.cmd_ChangedFunc == null)
                {
                    this.cmd_ChangedFunc = new RelayCommand(this.Cmd_ChangedFuncExe);
                }
                return this.cmd_ChangedFunc;
            }
        }
        /// <summary>
        /// Runs after the on/off radio buttons have already updated isSetFuncEnable. Turning the
        /// function on is kept only if CheckLimitation can place a floating zone; otherwise the
        /// choice is reverted. Turning it off is always accepted. In every case the fault-monitor
        /// choice is then re-applied and the graph redrawn.
        /// </summary>
        private void Cmd_ChangedFuncExe()
        {
            Boolean bAppflg = true;

            // Dependent controls follow the new choice before validation runs. If the zone check
            // refuses, the same property is set back to false further down.
            IsEnableWithoutFunc = isSetFuncEnable;

            // Only on a V_100 system does the temporary-disable group follow the on/off state; on
            // V_11X, InitData enables that group by channel index instead.
            if(CMainWindowViewModel.DclAppInfo.DeSensorSysVer == ESensorSysVer.V_100)
            {
                IsTempDisMonGroupEnable = isSetFuncEnable;
            }

            // The selected channel index is the key into the per-channel arrays DbFltFunc,
            // DstrFltBeams and DbReducedFunc and into the channel-indexed setting getters.
            Int32 index = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            // The stored state from before this click. It lets the code skip validation when an
            // already enabled channel is enabled again.
            Boolean bBackupFltFunc = CMainWindowViewModel.DbFltFunc[index];

            if(isSetFuncEnable)
            {
                // Only a change from off to on runs the zone check; selecting "on" while the
                // stored flag is already true changes nothing here.
                if(!(isSetFuncEnable == bBackupFltFunc))
                {
                    CMainWindowViewModel.DbFltFunc[index] = isSetFuncEnable;

                    // On success CheckLimitation has already written the floating zone's highest
                    // and lowest beam into this channel's setting. On failure it has posted a
                    // warning and written nothing.
                    bAppflg = CheckLimitation();
                    if(bAppflg)
                    {
                        CMainWindowViewModel.DbFltFunc[index] = isSetFuncEnable;

                        string uniqueStr = this.GetType().Name;
                        CFunctionLimitation _CFunctionLimitation = new CFunctionLimitation();
                        // The runtime type name of this view model is passed as the key for
                        // CheckFunctionLimitation.
                        _CFunctionLimitation.CheckFunctionLimitation(uniqueStr);

                    }
                    else
                    {
                        // On refusal the radio pair flips back to "off", and the stored flag and
                        // dependent controls follow the reverted value, so the UI and DbFltFunc
                        // stay in agreement.
                        IsSetFuncEnable = false;
                        IsSetFuncDisable = !IsSetFuncEnable;

                        CMainWindowViewModel.DbFltFunc[index] = isSetFuncEnable;
                        IsEnableWithoutFunc = isSetFuncEnable;
                    }
                }
            }
            else
            {
                // Switching off needs no zone check, so the flag is stored straight away.
                CMainWindowViewModel.DbFltFunc[index] = isSetFuncEnable;
                IsEnableWithoutFunc = isSetFuncEnable;

                CMainWindowViewModel.DclAppInfo.IsFltAdjustment = true;
            }

            // Re-applied because, for sensors other than V_100, whether the temporary-disable
            // controls are enabled depends on IsSetFuncEnable, which may have just changed.
            SetSelectFltMonFunc();

            // DrawGraphCallBack is a public field that stays null until the owner assigns it, so
            // every call site checks it first.
            if (this.DrawGraphCallBack != null)
            {
                DrawGraphCallBack();
            }
        }

        private ICommand cmd_ZoneAdjustment;
        /// <summary>
        /// Cached command that runs Cmd_ZoneAdjustmentExe.
        /// </summary>
        public ICommand Cmd_ZoneAdjustment
        {
            get
            {
                if (this.cmd_ZoneAdjustment == null)
                {
                    this.cmd_ZoneAdjustment = new RelayCommand(this.Cmd_ZoneAdjustmentExe);
                }
                return this.cmd_ZoneAdjustment;
            }
        }
        /// <summary>
        /// Recomputes the floating zone from the current fixed, muting and warning zones without
        /// touching the on/off flag. The graph is redrawn only when CheckLimitation accepts; on
        /// refusal only its warning is shown.
        /// </summary>
        private void Cmd_ZoneAdjustmentExe()
        {
            Boolean bAppflg = true;

            // This flag is set before the check and stays set even when the check fails.
            CMainWindowViewModel.DclAppInfo.IsFltAdjustment = true;

            bAppflg = CheckLimitation();

            if (bAppflg && this.DrawGraphCallBack != null)
            {
                DrawGraphCallBack();
            }
        }
        #endregion

        #region <ブランキング設定>
        private IEnumerable<CFltBlankingModeInfo> fltBlankingMode;
        /// <summary>
        /// The options come from CFltBlankingModeInfo.Create and are rebuilt in UpdateLangData.
        /// InitData and UpdateLangData both fix the selection to SEQ_BEAM.
        /// </summary>
        public IEnumerable<CFltBlankingModeInfo> FltBlankingMode
        {
            get
            {
                return this.fltBlankingMode;
            }
            set
            {
                this.fltBlankingMode = value;
                this.RaisePropertyChanged("FltBlankingMode");
            }
        }

        private EFuncMode selectFltBlankingMode;
        public EFuncMode SelectFltBlankingMode
        {
            get
            {
                return this.selectFltBlankingMode;
            }
            set
            {
                this.selectFltBlankingMode = value;
                this.RaisePropertyChanged("SelectFltBlankingMode");
            }
        }
        #endregion

        #region <異常時設定>

        /// <summary>
        /// 異常時設定項目
        /// </summary>
        #region <異常時設定>

        private bool isFltMonFuncEnabled;
        /// <summary>
        /// InitData turns this off only on a V_100 system where at least one connected sensor is
        /// not V_100, the same case in which the temporary-disable and max time controls are
        /// hidden.
        /// </summary>
        public bool IsFltMonFuncEnabled
        {
            get
            {
                return this.isFltMonFuncEnabled;
            }
            set
            {
                this.isFltMonFuncEnabled = value;
                RaisePropertyChanged("IsFltMonFuncEnabled");
            }
        }

        private IEnumerable<CFltMonFuncInfo> fltMonFunc;
        /// <summary>
        /// Fault-monitor options from CFltMonFuncInfo.Create, rebuilt in UpdateLangData so the
        /// labels follow the current language.
        /// </summary>
        public IEnumerable<CFltMonFuncInfo> FltMonFunc
        {
            get
            {
                return this.fltMonFunc;
            }
            set
            {
                this.fltMonFunc = value;
                RaisePropertyChanged("FltMonFunc");
            }
        }
        private EFltMonFuncSetting selectFltMonFunc;
        /// <summary>
        /// Assigning this property writes through to the setting parameter by way of
        /// SetSelectFltMonFunc before notifying the UI. Assignments in the constructor, InitData
        /// and UpdateLangData therefore also store a value; for example, the constructor's LOCKOUT
        /// assignment writes LOCKOUT into the selected channel's setting.
        /// </summary>
        public EFltMonFuncSetting SelectFltMonFunc
        {
            get
            {
                return this.selectFltMonFunc;
            }
            set
            {
                this.selectFltMonFunc = value;

                SetSelectFltMonFunc();

                RaisePropertyChanged("SelectFltMonFunc");
            }
        }

        /// <summary>
        /// Maps the UI's fault-monitor choice and temporary-disable choice onto the stored setting,
        /// and sets which dependent controls are enabled. For a V_100 sensor, LOCKOUT together with
        /// temporary disable on is stored as the single value LOCKOUT_DISABLED, and any other
        /// pairing is stored as chosen. For other sensors the choice is stored unchanged, and the
        /// temporary-disable and max time controls depend on the choice, on the function state and
        /// on the channel being index 0.
        /// </summary>
        private void SetSelectFltMonFunc()
        {
            Int32 index = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            // DiConnection is used as the number of connected sensors. It bounds the version loop
            // in InitData, and a value above 1 triggers the warning below.
            Int32 nValue = CMainWindowViewModel.DclAppInfo.DiConnection;
            ESensorVer enmSensorVer = CMainWindowViewModel.DclAppInfo.DeSensorVer[index];
            // Read before any write, so the check below can see whether LOCKOUT_DISABLED is
            // already stored.
            EFltMonFuncSetting enmSettingParameter = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(index).GetFltMonFuncSetting();
            bool block = CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc().GetLockoutDisabledByWriting();
            if (enmSensorVer == ESensorVer.V_100)
            {
                if (selectFltMonFunc == EFltMonFuncSetting.LOCKOUT)
                {
                    if (IsSetTempDisMonFuncEnable)//仮ブロック解除 有効
                    {
                        // When LOCKOUT_DISABLED is already stored, nothing is written and neither
                        // the warning nor the limitation check runs again. Repeated calls, such as
                        // from InitData, stay silent.
                        if (enmSettingParameter != EFltMonFuncSetting.LOCKOUT_DISABLED)
                        {
                            CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(index).SetFltMonFuncSetting(EFltMonFuncSetting.LOCKOUT_DISABLED);
                            // This warning appears only when more than one sensor is connected.
                            if (nValue > 1)
                            {
                                CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Flt_Select_Lockout_Disable);
                            }

                            string uniqueStr = this.GetType().Name;
                            CFunctionLimitation _CFunctionLimitation = new CFunctionLimitation();
                            _CFunctionLimitation.CheckFunctionLimitation(uniqueStr);
                        }

                    }
                    else//仮ブロック解除 無効
                    {
                        CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(index).SetFltMonFuncSetting(selectFltMonFunc);

                        string uniqueStr = this.GetType().Name;
                        CFunctionLimitation _CFunctionLimitation = new CFunctionLimitation();
                        _CFunctionLimitation.CheckFunctionLimitation(uniqueStr);
                    }
                }
                else
                {
                    CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(index).SetFltMonFuncSetting(selectFltMonFunc);

                    string uniqueStr = this.GetType().Name;
                    CFunctionLimitation _CFunctionLimitation = new CFunctionLimitation();
                    _CFunctionLimitation.CheckFunctionLimitation(uniqueStr);
                }

                // For V_100, the temporary-disable control is usable only with LOCKOUT. Any other
                // choice resets its radio pair to "off" and greys it out. Because setting
                // IsSetTempDisMonFuncDisable true also clears IsMaxTimeEnable, the max time box is
                // disabled as well.
                if (selectFltMonFunc == EFltMonFuncSetting.LOCKOUT)
                {
                    // With LOCKOUT the current temporary-disable selection is left as it is; only
                    // the control is enabled.
                    IsTempDisMonFuncEnable = true;
                }
                else
                {
                    //Boolean_：仮ブロック解除
                    IsSetTempDisMonFuncEnable = false;
                    IsSetTempDisMonFuncDisable = !this.isSetTempDisMonFuncEnable;

                    IsTempDisMonFuncEnable = false;
                }
            }
            else
            {
                // For sensors other than V_100 the choice is stored unchanged. The
                // temporary-disable choice is kept apart, in the shared GetFltBlankingFunc object
                // that Cmd_ChangedTempDisMonFuncExe writes.
                CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(index).SetFltMonFuncSetting(selectFltMonFunc);

                // FAULT_IGNORED greys out both the temporary-disable control and the max time box.
                if (selectFltMonFunc == EFltMonFuncSetting.FAULT_IGNORED)
                {
                    //Boolean_：仮ブロック解除
                    IsTempDisMonFuncEnable = false;
                    IsMaxTimeEnable = false;
                }
                else
                {
                    // Otherwise both are enabled only when floating blanking is on and the
                    // selected channel is index 0. For example, channel 1 with the function on
                    // still has both greyed out.
                    if (IsSetFuncEnable && isPrimary == true)
                    {
                        IsTempDisMonFuncEnable = true;
                        // Max time is enabled only when temporary disable is also on. This branch
                        // never clears it; clearing is left to the IsSetTempDisMonFuncDisable
                        // setter.
                        if (isSetTempDisMonFuncEnable)
                        {
                            IsMaxTimeEnable = true;
                        }
                    }
                    else
                    {
                        //Boolean_：仮ブロック解除
                        IsTempDisMonFuncEnable = false;
                        IsMaxTimeEnable = false;
                    }
                }
            }
        }


        private Boolean isTempDisMonGroupEnable;
        /// <summary>
        /// Enables the whole temporary-disable group. On a V_100 system it follows the function
        /// on/off state; on V_11X, InitData enables it only for channel index 0.
        /// </summary>
        public Boolean IsTempDisMonGroupEnable
        {
            get
            {
                return this.isTempDisMonGroupEnable;
            }
            set
            {
                this.isTempDisMonGroupEnable = value;
                this.RaisePropertyChanged("IsTempDisMonGroupEnable");
            }
        }

        private Visibility isVisibleTempDisMon;
        /// <summary>
        /// InitData sets this to Hidden on a V_100 system with mixed sensor versions, and to
        /// Visible otherwise.
        /// </summary>
        public Visibility IsVisibleTempDisMon
        {
            get
            {
                return this.isVisibleTempDisMon;
            }
            set
            {
                this.isVisibleTempDisMon = value;
                RaisePropertyChanged("IsVisibleTempDisMon");
            }
        }

        private Boolean isTempDisMonFuncEnable;
        /// <summary>
        /// Whether the temporary-disable radio buttons accept input; SetSelectFltMonFunc sets it
        /// from the fault-monitor choice.
        /// </summary>
        public Boolean IsTempDisMonFuncEnable
        {
            get
            {
                return this.isTempDisMonFuncEnable;
            }
            set
            {
                this.isTempDisMonFuncEnable = value;
                this.RaisePropertyChanged("IsTempDisMonFuncEnable");
            }
        }

        private Boolean isSetTempDisMonFuncEnable;
        /// <summary>
        /// This setter does not write to the setting parameter; Cmd_ChangedTempDisMonFuncExe does
        /// that. Turning it on also enables max time unless FAULT_IGNORED is selected. Turning it
        /// off leaves max time alone, because the paired Disable setter clears it.
        /// </summary>
        public Boolean IsSetTempDisMonFuncEnable
        {
            get
            {
                return this.isSetTempDisMonFuncEnable;
            }
            set
            {
                this.isSetTempDisMonFuncEnable = value;

                if (this.isSetTempDisMonFuncEnable)
                {
                    if (selectFltMonFunc != EFltMonFuncSetting.FAULT_IGNORED)
                    {
                        IsMaxTimeEnable = true;
                    }
                }

                this.RaisePropertyChanged("IsSetTempDisMonFuncEnable");
            }
        }

        private Boolean isSetTempDisMonFuncDisable;
        /// <summary>
        /// The paired "off" radio button. When it becomes true the max time box is disabled.
        /// </summary>
        public Boolean IsSetTempDisMonFuncDisable
        {
            get
            {
                return this.isSetTempDisMonFuncDisable;
            }
            set
            {
                this.isSetTempDisMonFuncDisable = value;

                if (this.isSetTempDisMonFuncDisable)
                {
                    this.IsMaxTimeEnable = false;
                }

                this.RaisePropertyChanged("IsSetTempDisMonFuncDisable");
            }
        }

        private ICommand cmd_ChangedTempDisMonFunc;
        /// <summary>
        /// Cached command that runs Cmd_ChangedTempDisMonFuncExe.
        /// </summary>
        public ICommand Cmd_ChangedTempDisMonFunc
        {
            get
            {
                if (this.cmd_ChangedTempDisMonFunc == null)
                {
                    this.cmd_ChangedTempDisMonFunc = new RelayCommand(this.Cmd_ChangedTempDisMonFuncExe);
                }
                return this.cmd_ChangedTempDisMonFunc;
            }
        }
        /// <summary>
        /// Stores the temporary-disable choice. For a V_100 sensor it uses the same LOCKOUT to
        /// LOCKOUT_DISABLED mapping as SetSelectFltMonFunc, without changing which controls are
        /// enabled; turning it off under LOCKOUT writes plain LOCKOUT back. For other sensors the
        /// choice goes into the lockout-disabled flag of GetFltBlankingFunc, which takes no channel
        /// index.
        /// </summary>
        private void Cmd_ChangedTempDisMonFuncExe()
        {
            /// CMainWindowViewModel.DbFltFunc[index]の判定無視

            Int32 index = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            // Used only for the warning below, which needs more than one connected sensor.
            Int32 nValue = CMainWindowViewModel.DclAppInfo.DiConnection;
            ESensorVer enmSensorVer = CMainWindowViewModel.DclAppInfo.DeSensorVer[index];
            ESensorSysVer enmSensorSysVer = CMainWindowViewModel.DclAppInfo.DeSensorSysVer;
            EFltMonFuncSetting enmSettingParameter = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(index).GetFltMonFuncSetting();
            bool block = CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc().GetLockoutDisabledByWriting();

            if (enmSensorVer == ESensorVer.V_100)
            {
                if (selectFltMonFunc == EFltMonFuncSetting.LOCKOUT)
                {
                    if (IsSetTempDisMonFuncEnable)
                    {
                        // An already stored LOCKOUT_DISABLED is left alone, so no repeated warning
                        // or limitation check occurs.
                        if (enmSettingParameter != EFltMonFuncSetting.LOCKOUT_DISABLED)
                        {
                            CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(index).SetFltMonFuncSetting(EFltMonFuncSetting.LOCKOUT_DISABLED);
                            if (nValue > 1)
                            {
                                CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Flt_Select_Lockout_Disable);
                            }

                            string uniqueStr = this.GetType().Name;
                            CFunctionLimitation _CFunctionLimitation = new CFunctionLimitation();
                            _CFunctionLimitation.CheckFunctionLimitation(uniqueStr);
                        }
                    }
                    else
                    {
                        CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(index).SetFltMonFuncSetting(selectFltMonFunc);

                        string uniqueStr = this.GetType().Name;
                        CFunctionLimitation _CFunctionLimitation = new CFunctionLimitation();
                        _CFunctionLimitation.CheckFunctionLimitation(uniqueStr);
                    }
                }
                else
                {
                    CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(index).SetFltMonFuncSetting(selectFltMonFunc);

                    string uniqueStr = this.GetType().Name;
                    CFunctionLimitation _CFunctionLimitation = new CFunctionLimitation();
                    _CFunctionLimitation.CheckFunctionLimitation(uniqueStr);
                }
            }
            else
            {
                // For example, on a non-V_100 sensor, turning temporary disable on writes true to
                // the shared flag whichever channel is selected.
                CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc().SetLockoutDisabledByWriting(isSetTempDisMonFuncEnable);
                string uniqueStr = this.GetType().Name;
                CFunctionLimitation _CFunctionLimitation = new CFunctionLimitation();
                _CFunctionLimitation.CheckFunctionLimitation(uniqueStr);
            }
        }

        private Visibility isVisibleMaxTime;
        /// <summary>
        /// InitData hides the max time input in the same mixed-version case that hides the
        /// temporary-disable group.
        /// </summary>
        public Visibility IsVisibleMaxTime
        {
            get
            {
                return this.isVisibleMaxTime;
            }
            set
            {
                this.isVisibleMaxTime = value;
                RaisePropertyChanged("IsVisibleMaxTime");
            }
        }

        private Boolean isMaxTimeEnable;
        /// <summary>
        /// Set true when temporary disable is switched on (unless FAULT_IGNORED is selected), and
        /// set false by the Disable setter or by SetSelectFltMonFunc.
        /// </summary>
        public Boolean IsMaxTimeEnable
        {
            get
            {
                return this.isMaxTimeEnable;
            }
            set
            {
                this.isMaxTimeEnable = value;
                RaisePropertyChanged("IsMaxTimeEnable");
            }
        }

        private string maxTime;
        /// <summary>
        /// The order matters. The raw text is stored, CheckMaxTime may replace it with a clamped,
        /// default or "∞" value, the UI is notified so it shows the normalized text, and only then
        /// is the value written to the settings. For example, typing "0" displays "∞", and the
        /// setting receives "0".
        /// </summary>
        public string MaxTime
        {
            get
            {
                return maxTime;
            }
            set
            {
                maxTime = value;
                CheckMaxTime();
                RaisePropertyChanged("MaxTime");
                SetSettingParameterDisableBlankingMonLimTime();
            }
        }
        /// <summary>
        /// The UI shows 0 as "∞", so "∞" is stored as "0" and every other text is stored as it
        /// stands. A V_100 sensor stores per channel, and only when every connected sensor is
        /// V_100. Otherwise a V_11X system stores in the shared GetFltBlankingFunc object. A V_100
        /// sensor in a mixed set writes nothing, even on V_11X.
        /// </summary>
        private void SetSettingParameterDisableBlankingMonLimTime()
        {
            Int32 index = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            ESensorVer enmSensorVer = CMainWindowViewModel.DclAppInfo.DeSensorVer[index];
            ESensorSysVer enmSensorSysVer = CMainWindowViewModel.DclAppInfo.DeSensorSysVer;

            // Relies on CheckMaxTime having already run, so maxTime is either "∞" or a numeric
            // string within range.
            if (maxTime == "∞")
            {
                string str = "0";

                if (enmSensorVer == ESensorVer.V_100)
                {
                    // DbAllSensor_V100 is computed in InitData and stays false until InitData has
                    // run.
                    if (DbAllSensor_V100)
                    {
                        CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(index).SetDisableBlankingMonLimTime(str);
                    }
                }
                else if (enmSensorSysVer == ESensorSysVer.V_11X)
                {
                    CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc().SetDisableBlankingMonLimTime(str);
                }
            }
            else
            {
                if (enmSensorVer == ESensorVer.V_100)
                {
                    if (DbAllSensor_V100)
                    {
                        CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(index).SetDisableBlankingMonLimTime(maxTime);
                    }
                }
                else if (enmSensorSysVer == ESensorSysVer.V_11X)
                {
                    CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc().SetDisableBlankingMonLimTime(maxTime);
                }
            }
        }
        #endregion

        #endregion

        #region <フローティング ブランキング領域設定>

        /// <summary>
        /// フローティング ブランキング領域設定（スキャン幅）
        /// </summary>
        #region フローティング ブランキング領域設定（スキャン幅）

        private string fltBeamsMargin;
        /// <summary>
        /// InitData sets "11,220,0,0" when the temporary-disable and max time controls are hidden
        /// and "11,325,0,0" when they are shown, so this area is placed differently in the two
        /// layouts.
        /// </summary>
        public string FltBeamsMargin
        {
            get
            {
                return fltBeamsMargin;
            }
            set
            {
                this.fltBeamsMargin = value;
                RaisePropertyChanged("FltBeamsMargin");
            }
        }

        private List<string> _floatBeams;
        /// <summary>
        /// Scan-width choices built by CreateFloatBeamsList.
        /// </summary>
        public List<string> FloatBeams
        {
            get
            {
                return _floatBeams;
            }
            set
            {
                _floatBeams = value;
                RaisePropertyChanged("FloatBeams");
            }
        }

        private string selectedFloatBeams;
        /// <summary>
        /// The setter only stores and notifies. Range checks and the write to settings happen in
        /// Cmd_SelectFloatBeamsExe.
        /// </summary>
        public string SelectedFloatBeams
        {
            get
            {
                return this.selectedFloatBeams;
            }
            set
            {
                selectedFloatBeams = value;
                RaisePropertyChanged("SelectedFloatBeams");
            }
        }
        /// <summary>
        /// スキャン幅リスト作成
        /// 最低：1ビーム
        /// </summary>
        private void CreateFloatBeamsList()
        {
            // The list runs from CstrMinBeamsNum to CstrExMaxBeamsNum inclusive, not from the
            // channel's beam count. If those constants were 2 and 5, the list would be
            // "2","3","4","5". Convert.ToInt32 throws if either constant is not numeric.
            Int32 channel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            Int32 maxBeam = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(channel).DiBeamsNum;
            List<string> strListBeams = new List<string>();

            Int32 len = 0;
            Int32 minScanWidth = Convert.ToInt32(CFltBlanking.CstrMinBeamsNum);
            Int32 maxScanWidth = Convert.ToInt32(CFltBlanking.CstrExMaxBeamsNum);

            for (len = minScanWidth; len <= maxScanWidth; len++)
            {
                strListBeams.Add(len.ToString());
            }
            FloatBeams = strListBeams;
        }

        private ICommand cmd_SelectFloatBeams;
        /// <summary>
        /// Cached command that runs Cmd_SelectFloatBeamsExe.
        /// </summary>
        public ICommand Cmd_SelectFloatBeams
        {
            get
            {
                if (this.cmd_SelectFloatBeams == null)
                {
                    this.cmd_SelectFloatBeams = new RelayCommand(this.Cmd_SelectFloatBeamsExe);
                }
                return this.cmd_SelectFloatBeams;
            }
        }
        /// <summary>
        /// Validates the chosen scan width in two steps. First, it must exceed the allowable-beam
        /// value, or it is raised to that value plus 1. Then, while the function is on, it may not
        /// exceed the current floating zone width (highest minus lowest beam), or it is lowered to
        /// that width. The result is stored in DstrFltBeams and, unless reduced function is on, in
        /// the channel's setting. For example, with allowable 2 and scan width 2 the result is 3;
        /// with zone 1 to 10 (width 9) and scan width 12 the result is 9.
        /// </summary>
        private void Cmd_SelectFloatBeamsExe()
        {
            Int32 channel = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            // Nothing happens while either selection is null.
            if ((selectedFloatBeams != null) && (selectedAllowableBeams != null))
            {
                Int32 floatBeams = 0;
                Int32 allowBeams = 0;
                Boolean ret = Int32.TryParse(selectedFloatBeams, out floatBeams);
                // If either string fails to parse, this first check is skipped and the value is
                // kept.
                if (ret) ret = Int32.TryParse(selectedAllowableBeams, out allowBeams);
                if (ret && (allowBeams >= floatBeams))
                {
                    SelectedFloatBeams = (allowBeams + 1).ToString("D");
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarZone_Flt_Beam_Large_Than_Allow_Beam);
                }

                CFltBlanking settingFlt_0_Parameter = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(channel);

                if (CMainWindowViewModel.DbFltFunc[channel])
                {

                    // Int32.Parse throws on non-numeric zone strings, and this method has no catch
                    // around it.
                    Int32 area = Int32.Parse(settingFlt_0_Parameter.GetHighestLvBeam()) - Int32.Parse(settingFlt_0_Parameter.GetLowestLvBeam());
                    ret = Int32.TryParse(selectedFloatBeams, out floatBeams);

                    // The value is parsed again because the first clamp may have changed it. When
                    // both clamps apply, the width clamp runs last and decides the result.
                    if (ret && (floatBeams > area))
                    {
                        SelectedFloatBeams = area.ToString("D");
                        CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarZone_Flt_Beam_Small_Than_Area_Beam);
                    }

                }

                // CheckLimitation reads this array for its zone-width check, so the scan width
                // stored here limits later zone validation.
                CMainWindowViewModel.DstrFltBeams[channel] = SelectedFloatBeams;

                // With reduced function on for the channel, only the shared array is updated and
                // the channel's setting keeps its old scan width.
                if (!CMainWindowViewModel.DbReducedFunc[channel])
                {
                    CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(channel).SetBeamsNum(SelectedFloatBeams);
                }
            }
        }

        #endregion

        /// <summary>
        /// フローティング ブランキング領域設定（誤検知率）
        /// </summary>
        #region フローティング ブランキング領域設定（誤検知率）

        private List<string> _allowableBeams;
        /// <summary>
        /// Allowable-beam choices built by CreateAllowableBeamsList.
        /// </summary>
        public List<string> AllowableBeams
        {
            get
            {
                return _allowableBeams;
            }
            set
            {
                _allowableBeams = value;
                RaisePropertyChanged("AllowableBeams");
            }
        }

        private string selectedAllowableBeams;
        /// <summary>
        /// Like SelectedFloatBeams, the setter only stores; Cmd_SelectAllowableBeamsExe validates
        /// and writes.
        /// </summary>
        public string SelectedAllowableBeams
        {
            get
            {
                return this.selectedAllowableBeams;
            }
            set
            {
                selectedAllowableBeams = value;
                RaisePropertyChanged("SelectedAllowableBeams");
            }
        }

        /// <summary>
        /// 誤検知率リスト作成
        /// </summary>
        private void CreateAllowableBeamsList()
        {
            // The list covers CstrMinAllowBeamsNum to CstrExMaxAllowBeamsNum inclusive, in the
            // same way as the scan-width list.
            Int32 channel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            Int32 maxBeam = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(channel).DiBeamsNum;

            List<string> strListBeams = new List<string>();

            Int32 len = 0;
            Int32 minDmpRate = Convert.ToInt32(CFltBlanking.CstrMinAllowBeamsNum);
            Int32 maxDmpRate = Convert.ToInt32(CFltBlanking.CstrExMaxAllowBeamsNum);

            for (len = minDmpRate; len <= maxDmpRate; len++)
            {
                strListBeams.Add(len.ToString());
            }
            AllowableBeams = strListBeams;
        }

        private ICommand cmd_SelectAllowableBeams;
        /// <summary>
        /// Cached command that runs Cmd_SelectAllowableBeamsExe.
        /// </summary>
        public ICommand Cmd_SelectAllowableBeams
        {
            get
            {
                if (this.cmd_SelectAllowableBeams == null)
                {
                    this.cmd_SelectAllowableBeams = new RelayCommand(this.Cmd_SelectAllowableBeamsExe);
                }
                return this.cmd_SelectAllowableBeams;
            }
        }
        /// <summary>
        /// Skips the check while either selection is null or still holds the "-1" placeholder that
        /// InitData sets. The allowable value must be strictly smaller than the scan width, or it
        /// is lowered to the scan width minus 1; for example, scan width 4 with allowable 5 gives
        /// 3. The write to the channel's setting does not depend on DbReducedFunc.
        /// </summary>
        private void Cmd_SelectAllowableBeamsExe()
        {
            if ((selectedFloatBeams != null) && (selectedFloatBeams != "-1") && (selectedAllowableBeams != null) && (selectedAllowableBeams != "-1"))
            {
                // Int32.Parse throws for any non-numeric value other than the excluded "-1".
                Int32 floatBeams = Int32.Parse(selectedFloatBeams);
                Int32 allowBeams = Int32.Parse(selectedAllowableBeams);

                if (allowBeams >= floatBeams)
                {
                    SelectedAllowableBeams = (floatBeams - 1).ToString("D");
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarZone_Flt_Beam_Large_Than_Allow_Beam);
                }
                Int32 channel = CMainWindowViewModel.DclAppInfo.DISelectChannel;

                CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(channel).SetAllowBeamsNum(SelectedAllowableBeams);
            }
        }

        #endregion

        #endregion

        #region グラフ表示

        /// <summary>
        /// グラフ更新デリゲート
        /// </summary>
        public delegate void DrawGraph();

        /// <summary>
        /// Assigned by the owner and called after each change that affects the graph.
        /// </summary>
        public DrawGraph DrawGraphCallBack;

        private List<string> m_DclListBeams;
        /// <summary>
        /// Graph beam choices "1" up to the channel's beam count, built by makeShowBeamsList.
        /// </summary>
        public List<string> ListBeams
        {
            get
            {
                return m_DclListBeams;
            }
            set
            {
                m_DclListBeams = value;
                RaisePropertyChanged("ListBeams");
            }
        }

        private string selectedGraphBeam;
        /// <summary>
        /// InitData ends by setting this to the highest beam number.
        /// </summary>
        public string SelectedGraphBeam
        {
            get
            {
                return this.selectedGraphBeam;
            }
            set
            {
                selectedGraphBeam = value;
                this.RaisePropertyChanged("SelectedGraphBeam");
            }
        }

        /// <summary>
        /// ビーム数リスト作成
        /// 最低：1ビーム
        /// </summary>
        private void makeShowBeamsList()
        {
            // For an 8-beam sensor the list is "1" to "8". A beam count of zero or less gives an
            // empty list.
            Int32 iSensorno = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            Int32 maxBeam = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iSensorno).DiBeamsNum;
            List<string> strListBeams = new List<string>();

            Int32 len = 0;
            for (len = 1; len <= maxBeam; len++)
            {
                strListBeams.Add(len.ToString());
            }
            ListBeams = strListBeams;
        }

        private ICommand cmd_SelectGraphBeam;
        /// <summary>
        /// Cached command that runs Cmd_SelectGraphBeamExe.
        /// </summary>
        public ICommand Cmd_SelectGraphBeam
        {
            get
            {
                if (this.cmd_SelectGraphBeam == null)
                {
                    this.cmd_SelectGraphBeam = new RelayCommand(this.Cmd_SelectGraphBeamExe);
                }
                return this.cmd_SelectGraphBeam;
            }
        }
        /// <summary>
        /// Changes no setting; it only triggers a redraw for the newly selected beam.
        /// </summary>
        private void Cmd_SelectGraphBeamExe()
        {
            if (this.DrawGraphCallBack != null)
            {
                DrawGraphCallBack();
            }
        }

        /// <summary> 比較モード選択肢 </summary>
        private IEnumerable<CGraphViewTypeInfo> _graphViewType;
        /// <summary>
        /// Comparison-mode options from CGraphViewTypeInfo.Create, rebuilt in UpdateLangData.
        /// </summary>
        public IEnumerable<CGraphViewTypeInfo> GraphViewType
        {
            get
            {
                return this._graphViewType;
            }
            set
            {
                this._graphViewType = value;
                this.RaisePropertyChanged("GraphViewType");
            }
        }

        private EGraphViewType selectGraphViewType;
        /// <summary>
        /// The setter also copies the value into the private DeGraphViewType before notifying.
        /// </summary>
        public EGraphViewType SelectGraphViewType
        {
            get
            {
                return this.selectGraphViewType;
            }
            set
            {
                this.selectGraphViewType = value;
                DeGraphViewType = this.selectGraphViewType;
                this.RaisePropertyChanged("SelectGraphViewType");
            }
        }

        #endregion

        /// <summary>
        /// CFltBlankingViewModel クラスの新しいインスタンスを初期化します。
        /// </summary>
        public CFltBlankingViewModel()
        {
            // DclAppInfo and DclSettingParameter must already be set up, because the constructor
            // reads the selected channel's beam count.
            Int32 index = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            Int32 maxBeam = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(index).DiBeamsNum;

            // normal setting...
            FltBlankingMode = CFltBlankingModeInfo.Create();
            FltMonFunc = CFltMonFuncInfo.Create();
            // Goes through the setter, so SetSelectFltMonFunc stores LOCKOUT for the selected
            // channel during construction.
            SelectFltMonFunc = EFltMonFuncSetting.LOCKOUT;

            makeShowBeamsList();

            // The graph starts at the highest beam number.
            SelectedGraphBeam = maxBeam.ToString("D");

            GraphViewType = CGraphViewTypeInfo.Create();
            // WIDTH_BEAM is the initial comparison mode; UpdateLangData keeps whatever mode is
            // current when it rebuilds the list.
            SelectGraphViewType = EGraphViewType.WIDTH_BEAM;

            // The scan-width and allowable-beam lists are built only here, not in InitData.
            CreateFloatBeamsList();         //スキャン幅リスト作成
            CreateAllowableBeamsList();     //誤検知率リスト作成
            if (this.DrawGraphCallBack != null)
            {
                DrawGraphCallBack();
            }
        }

        #region 外部クラス(CModelSettingメソッド)からの更新処理

        /// <summary>
        /// 新規ファイルを開いた時の画面情報更新 for UI
        /// </summary>
        public void InitData()
        {
            // The controls are editable only offline or in SETTING_ADMIN or TEACHING_TOOL mode.
            if (CMainWindowViewModel.DclAppInfo.IsOffline
               || (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.SETTING_ADMIN)
               || (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL))
            {
                this.IsUiEnable = true;
            }
            else
            {
                this.IsUiEnable = false;
            }

            Int32 index = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            Int32 maxBeam = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(index).DiBeamsNum;

            Int32 nValue = CMainWindowViewModel.DclAppInfo.DiConnection;
            // Only channel index 0 counts as primary. SetSelectFltMonFunc enables temporary
            // disable for non-V_100 sensors only on the primary channel.
            if (index == 0)
            {
                isPrimary = true;
            }
            else
            {
                isPrimary = false;
            }

            // Starts true and turns false if any of the first DiConnection sensors is not V_100.
            // With no connected sensors it stays true.
            DbAllSensor_V100 = true;

            for (Int32 counter = 0; counter < nValue; counter++)
            {
                if (CMainWindowViewModel.DclAppInfo.DeSensorVer[counter] != ESensorVer.V_100)
                {
                    DbAllSensor_V100 = false;
                }
            }

            ESensorVer enmSensorVer = CMainWindowViewModel.DclAppInfo.DeSensorVer[index];
            ESensorSysVer enmSensorSysVer = CMainWindowViewModel.DclAppInfo.DeSensorSysVer;

            // 共有データのオブジェクト取得
            CFltBlankingFunc fltFunc = CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc();
            // Per-channel floating data. In contrast, fltFunc holds values that take no channel
            // index.
            CFltBlanking fltData = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(index);

            // The on/off radio pair is loaded from DbFltFunc, not from the setting object.
            IsSetFuncEnable = CMainWindowViewModel.DbFltFunc[index];
            IsSetFuncDisable = !IsSetFuncEnable;

            this.IsEnableWithoutFunc = isSetFuncEnable;

            if(CMainWindowViewModel.DclAppInfo.DeSensorSysVer == ESensorSysVer.V_100)
            {
                IsTempDisMonGroupEnable = isSetFuncEnable;
            }

            SelectFltBlankingMode = EFuncMode.SEQ_BEAM;
            // The backing fields are written directly, so the setters' side effects on
            // IsMaxTimeEnable do not run here. The branches below assign through the properties
            // where a value is loaded.
            isSetTempDisMonFuncEnable = false;
            isSetTempDisMonFuncDisable = !isSetTempDisMonFuncEnable;

            // On a V_11X system the temporary-disable flag and max time come from the shared
            // fltFunc object, and the group is enabled only on channel 0.
            if (enmSensorSysVer == ESensorSysVer.V_11X)
            {
                // Assigned before the temporary-disable flag is loaded, so SetSelectFltMonFunc
                // sees it still reset to "off" when it chooses which controls to enable.
                SelectFltMonFunc = fltData.GetFltMonFuncSetting();
                IsSetTempDisMonFuncEnable = fltFunc.GetLockoutDisabledByWriting();
                IsSetTempDisMonFuncDisable = !isSetTempDisMonFuncEnable;
                // The setter normalizes the value and writes it back; a stored "0" appears as "∞".
                MaxTime = fltFunc.GetDisableBlankingMonLimTime();

                if (index == 0)
                {
                    IsTempDisMonGroupEnable = true;
                }
                else
                {
                    IsTempDisMonGroupEnable = false;
                }
            }
            else
            {
                if (enmSensorVer == ESensorVer.V_100)
                {
                    // For a V_100 sensor, a stored LOCKOUT_DISABLED is split back into LOCKOUT
                    // plus temporary disable "on". The flag must be set first: SetSelectFltMonFunc
                    // then finds LOCKOUT_DISABLED already stored and writes nothing. With the
                    // order reversed, it would see "off" and overwrite the setting with plain
                    // LOCKOUT.
                    if(fltData.GetFltMonFuncSetting() == EFltMonFuncSetting.LOCKOUT_DISABLED)
                    {
                        IsSetTempDisMonFuncEnable = true;
                        IsSetTempDisMonFuncDisable = !isSetTempDisMonFuncEnable;

                        SelectFltMonFunc = EFltMonFuncSetting.LOCKOUT;
                    }
                    else
                    {
                        SelectFltMonFunc = fltData.GetFltMonFuncSetting();
                    }
                    // A V_100 sensor keeps its max time per channel.
                    MaxTime = fltData.GetDisableBlankingMonLimTime();
                }
                else
                {
                    // A non-V_100 sensor on a V_100 system loads only the fault-monitor choice.
                    SelectFltMonFunc = fltData.GetFltMonFuncSetting();
                }
            }

            // A V_100 system with mixed sensor versions hides the temporary-disable and max time
            // controls and disables the fault-monitor selection.
            if ((enmSensorSysVer == ESensorSysVer.V_100) && (DbAllSensor_V100 == false))
            {
                IsFltMonFuncEnabled = false;
                IsVisibleTempDisMon = Visibility.Hidden;
                IsVisibleMaxTime = Visibility.Hidden;
                FltBeamsMargin = "11,220,0,0";
            }
            else
            {
                IsFltMonFuncEnabled = true;
                IsVisibleTempDisMon = Visibility.Visible;
                IsVisibleMaxTime = Visibility.Visible;
                FltBeamsMargin = "11,325,0,0";
            }

            // 表示の初期化
            selectedFloatBeams = "-1";
            // Both fields are set straight to the "-1" placeholder without notification, then
            // replaced through the setters just below with the stored values. No range check runs
            // on that load.
            selectedAllowableBeams = "-1";
            // Int32.Parse throws here if the current graph beam text is not numeric.
            if (SelectedGraphBeam == null || SelectedGraphBeam == "0")
            {
                SelectedGraphBeam = maxBeam.ToString("D");
            }
            else if (Int32.Parse(SelectedGraphBeam) > maxBeam)
            {
                SelectedGraphBeam = maxBeam.ToString("D");
            }
            // The scan width is loaded from the shared DstrFltBeams array, while the allowable
            // value comes from the channel's setting object.
            SelectedFloatBeams = CMainWindowViewModel.DstrFltBeams[index];
            SelectedAllowableBeams = fltData.GetAllowBeamsNum();

            //更新
            makeShowBeamsList();
            // After the beam list is rebuilt, the graph beam is always set to the sensor's highest
            // beam number.
            SelectedGraphBeam = maxBeam.ToString("D");

            if (this.DrawGraphCallBack != null)
            {
                DrawGraphCallBack();
            }
        }

        /// <summary>
        /// 新規ファイルを開いた時の画面情報更新 for Language
        /// </summary>
        public void UpdateLangData()
        {
            // Rebuilds every localized option list and reselects values in them. A stored
            // LOCKOUT_DISABLED is shown as LOCKOUT, and the SelectFltMonFunc setter runs
            // SetSelectFltMonFunc again, which may write to the settings.
            Int32 index = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            Int32 maxBeam = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(index).DiBeamsNum;

            CFltBlanking fltData = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(
                                                                    CMainWindowViewModel.DclAppInfo.DISelectChannel);

            FltBlankingMode = CFltBlankingModeInfo.Create();
            SelectFltBlankingMode = EFuncMode.SEQ_BEAM;

            FltMonFunc = CFltMonFuncInfo.Create();
            CFltBlankingFunc fltFunc = CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc();
            bool block = fltFunc.GetLockoutDisabledByWriting();
            if(fltData.GetFltMonFuncSetting() == EFltMonFuncSetting.LOCKOUT_DISABLED)
            {
                SelectFltMonFunc = EFltMonFuncSetting.LOCKOUT;
            }
            else
            {
                SelectFltMonFunc = fltData.GetFltMonFuncSetting();
            }

            // The current comparison mode is saved before the list is recreated and then assigned
            // again, so the user's choice survives the rebuild.
            EGraphViewType enmGraphViewType = this.selectGraphViewType;
            GraphViewType = CGraphViewTypeInfo.Create();
            SelectGraphViewType = enmGraphViewType;

            if (this.DrawGraphCallBack != null)
            {
                DrawGraphCallBack();
            }
        }

        #endregion

        #region その他メソッド
        /// <summary>
        /// 最大時間入力チェックメソッド
        /// </summary>
        private void CheckMaxTime()
        {
            // Normalizes maxTime in place and leaves notification to the MaxTime setter. The
            // outcomes: null is left alone; "∞" stays "∞"; non-numeric text becomes
            // CstrInitDisableBlankingMonLimTime with a range warning; a value above
            // CstrMaxDisableBlankingMonLimTime becomes that maximum; a negative value becomes
            // CstrMinDisableBlankingMonLimTime; 0 becomes "∞". For example, "-5" becomes the
            // minimum constant and "abc" becomes the initial constant.
            if (maxTime != null)
            {
                Int32 value;

                bool result = Int32.TryParse(maxTime, out value);

                // "∞" is treated as a parsed 0, so it skips the failure branch and is set to "∞"
                // again by the zero branch.
                if (maxTime == "∞")
                {
                    value = 0;
                    result = true;
                }

                if (result == false)
                {
                    if (maxTime == "∞")
                    {
                        maxTime = "∞";
                    }
                    else
                    {
                        maxTime = CFltBlanking.CstrInitDisableBlankingMonLimTime;
                        // The warning text is Msg_Value_Range_NG followed by "0 - " and the
                        // maximum, with Flt_MaxTime as the second argument. The same message is
                        // used for all three out-of-range cases.
                        CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.Msg_Value_Range_NG + "0 - "
                             + CFltBlanking.CstrMaxDisableBlankingMonLimTime, Resources.Flt_MaxTime);
                    }
                    return;

                }
                else if (value > Int32.Parse(CFltBlanking.CstrMaxDisableBlankingMonLimTime))
                {
                    // Int32.Parse on the maximum constant throws if that constant is not numeric.
                    maxTime = CFltBlanking.CstrMaxDisableBlankingMonLimTime;
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.Msg_Value_Range_NG + "0 - "
                             + CFltBlanking.CstrMaxDisableBlankingMonLimTime, Resources.Flt_MaxTime);
                    return;
                }
                else if (value < 0)
                {
                    maxTime = CFltBlanking.CstrMinDisableBlankingMonLimTime;
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.Msg_Value_Range_NG + "0 - "
                             + CFltBlanking.CstrMaxDisableBlankingMonLimTime, Resources.Flt_MaxTime);
                    return;
                }
                else if (value == 0)
                {
                    // Zero is shown as "∞", and SetSettingParameterDisableBlankingMonLimTime turns
                    // it back into "0" when storing.
                    maxTime = "∞";
                    return;
                }
            }
        }
        /// <summary>
        /// ブランキング保護領域判定処理
        /// </summary>
        /// <returns></returns>
        private Boolean CheckLimitation()
        {
            // Finds the beam range left free for floating blanking and writes it as the channel's
            // highest and lowest beam. With muting on and a non-empty muting area, it is allowed
            // only if no fixed or warning zone is active and muting covers every beam; the range
            // is then 1 to N. Otherwise, active fixed and warning zones are merged, and the free
            // beams must form one run wide enough for the stored scan width. Every refusal posts a
            // warning and returns false.
            Boolean retValue = false;

            try
            {
                Int32 iSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                Int32 iSensorBeamNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iSelectChannel).DiBeamsNum;
                // All three fixed zones are read and parsed even when inactive. A non-numeric beam
                // string in any of them ends in the catch below and returns false.
                CFixBlanking[] fixData = new CFixBlanking[NUM_OF_FIX_ARIAS];
                fixData[0] = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(iSelectChannel);
                fixData[1] = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(iSelectChannel);
                fixData[2] = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(iSelectChannel);

                List<CFixZoneBeams> lstFixArias = new List<CFixZoneBeams>();
                for (Int32 iChannel = 0; iChannel < NUM_OF_FIX_ARIAS; iChannel++)
                {
                    // Each zone is described by its lowest and highest beam, the sensor's beam
                    // count, and its lower and upper allowable-beam settings.
                    CFixZoneBeams fix = new CFixZoneBeams(
                        Int32.Parse(fixData[iChannel].GetLowestLvBeam()),
                        Int32.Parse(fixData[iChannel].GetHighestLvBeam()),
                        iSensorBeamNum,
                        (Int32)(fixData[iChannel].GetLowerLvAllowBeamSetting()),
                        (Int32)(fixData[iChannel].GetUpperLvAllowBeamSetting()));

                    lstFixArias.Add(fix);
                }

                // The muting switch is global (GetMutFunc takes no index), while the muting zone
                // is per channel.
                CMutFunc mutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
                CMutZone mutData = CMainWindowViewModel.DclSettingParameter.GetMutZone(iSelectChannel);
                CMutZoneBeams mutZoneBeams = new CMutZoneBeams(mutData.DlstSettingBeamMutFunc, iSensorBeamNum);

                CWarningZoneFunc warnData = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(iSelectChannel);
                CWarningZoneBeams warnZoneBeams = new CWarningZoneBeams(warnData.GetWarningZoneType(),
                    Int32.Parse(warnData.GetWarningZoneBeamNum()),
                    iSensorBeamNum);

                // Muting takes this branch only when it is switched on and its area actually
                // contains beams.
                if (mutFunc.DbMutSetting && !mutZoneBeams.IsNonBeamsArea())
                {
                    // Any active fixed zone or warning zone conflicts with floating blanking while
                    // muting is active.
                    if (fixData[0].GetFuncSetting()
                        || fixData[1].GetFuncSetting()
                        || fixData[2].GetFuncSetting()
                        || (warnData.GetWarningZoneType() != EWarningZoneType.DISABLED))
                    {
                        CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Floating_Muting_All_Beams);
                        return retValue;
                    }
                    else
                    {
                        if (mutZoneBeams.IsAllBeamsArea())
                        {
                            // Muting over all beams gives the floating zone the full range, from
                            // beam 1 up to the sensor's beam count.
                            CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(iSelectChannel).SetHighestLvBeam(iSensorBeamNum.ToString("D"));
                            CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(iSelectChannel).SetLowestLvBeam("1");

                            retValue = true;
                            return retValue;
                        }
                        else
                        {
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Floating_Muting_All_Beams);
                            return retValue;
                        }
                    }

                }
                else
                {
                    // Without muting, the free range is computed only when at least one fixed zone
                    // or the warning zone is active; otherwise the full range is used.
                    if (fixData[0].GetFuncSetting()
                        || fixData[1].GetFuncSetting()
                        || fixData[2].GetFuncSetting()
                        || (warnData.GetWarningZoneType() != EWarningZoneType.DISABLED))
                    {
                        // Reduced function cannot be combined with any active fixed or warning
                        // zone, so enabling is refused.
                        if (CMainWindowViewModel.DbReducedFunc[iSelectChannel])
                        {
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Resolution_All_Beams);
                            return retValue;
                        }

                        CZoneBeams zoneBeams = new CZoneBeams(iSensorBeamNum);
                        // fixData and lstFixArias share the same index, so each active zone's beam
                        // object is merged.
                        for (Int32 iData = 0; iData < lstFixArias.Count; iData++)
                        {
                            if (fixData[iData].GetFuncSetting())
                            {
                                zoneBeams.Merge(lstFixArias[iData]);
                            }
                        }

                        if (warnData.GetWarningZoneType() != EWarningZoneType.DISABLED)
                        {
                            zoneBeams.Merge(warnZoneBeams);
                        }

                        Int32 lowBeam = 0;
                        Int32 highBeam = 0;
                        // For example, if IsOffBeamsSequential reports highBeam 16 and lowBeam 5,
                        // the width is 11. A stored scan width of 12 is then refused below, while
                        // 11 passes and 16 and 5 are written.
                        if (!zoneBeams.IsOffBeamsSequential(ref highBeam, ref lowBeam))
                        {
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Floating_Zone_Discontinusly);
                            return retValue;
                        }
                        // A zero or inverted range leaves no room for floating blanking and counts
                        // as a conflict between zone settings.
                        if (highBeam <= lowBeam)
                        {
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Area_Setting_Conflict);
                            return retValue;
                        }

                        // The scan width read here is the one stored by Cmd_SelectFloatBeamsExe. A
                        // non-numeric value throws and ends in the catch.
                        if (Int32.Parse(CMainWindowViewModel.DstrFltBeams[iSelectChannel]) > (highBeam - lowBeam))
                        {
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarZone_Flt_Beam_Small_Than_Area_Beam);
                            return retValue;
                        }

                        CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(iSelectChannel).SetHighestLvBeam(highBeam.ToString("D"));
                        CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(iSelectChannel).SetLowestLvBeam(lowBeam.ToString("D"));
                    }
                    else
                    {
                        // With no active zones, the floating zone covers the full range, from beam
                        // 1 to the beam count.
                        CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(iSelectChannel).SetHighestLvBeam(iSensorBeamNum.ToString("D"));
                        CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(iSelectChannel).SetLowestLvBeam("1");
                    }
                }

                // Reached after either successful write in the non-muting branch.
                retValue = true;
            }
            catch (Exception)
            {
                // Any exception returns false without posting a warning, so the caller shows no
                // message for this kind of refusal.
                return retValue;
            }

            return retValue;
        }

        #endregion
    }
}
