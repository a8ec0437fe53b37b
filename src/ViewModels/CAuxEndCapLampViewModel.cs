/*
 * Backs the screen for the auxiliary output, the red, orange and green end cap lamps, and the
 * specified-beam zone editor of the selected channel. All reads and writes go to the shared
 * settings in CMainWindowViewModel.DclSettingParameter for the channel in
 * DclAppInfo.DISelectChannel. Each output's getters and setters use either the normal or the Mute
 * variant of a setting, chosen by GetMutFunc().DbMutSetting. Specified beams are stored as a list
 * of "0"/"1" strings, one per beam; the class turns runs of "1" into 1-based bottom/top zone
 * bounds and turns the zones back into a list on confirm. InitData must run before any zone
 * command, because it creates the zone arrays and loads every selection.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Collections.Generic;

using SDManager2.Properties;
using SDManager2.View;
using SDManager2.Common;
using SDManager2.Common.Setting;
using SDManager2.Common.Data;
using SDManager2.ViewModels.Parameter;

namespace SDManager2.ViewModels
{
    /// <summary>
    /// Bindable state is raised through CViewModelBase.RaisePropertyChanged, and most setters
    /// notify under the property's own name. Several setters also push the new value straight into
    /// the shared settings. Assigning those properties from code, as InitData and UpdateLangData
    /// do, therefore writes settings as a side effect and does not only refresh the display.
    /// </summary>
    public class CAuxEndCapLampViewModel : CViewModelBase
    {
        #region UI可顯示相關
        private bool isUiEnable;
        /// <summary>
        /// Set only in InitData. It is false when the app is online and the sensor mode is neither
        /// TEACHING_TOOL nor SETTING_ADMIN, and true otherwise. It gates IsUiEnable and the AUX,
        /// red, orange and green zone enables that the SetXxxOpeMode methods compute.
        /// </summary>
        private bool isEditableMode;
        /// <summary>
        /// InitData sets this true only when the selected channel index is 0. Together with
        /// isEditableMode it decides IsUiEnable.
        /// </summary>
        private bool isPrimary;
        /// <summary>
        /// These two arrays are read in parallel: the same index holds one zone's bottom and top
        /// beam numbers as decimal strings, 1-based and inclusive. Index 0 is zone "1", and "0"
        /// marks an unused slot. InitData sizes both arrays to the channel's beam count; they are
        /// null until it runs.
        /// </summary>
        private string[] DstrMutLowerBeam;
        private string[] DstrMutUpperBeam;
        /// <summary>
        /// A copy of the graph view type that the SelectGraphViewType setter keeps.
        /// </summary>
        private EGraphViewType DclGraphViewType;
        private CSpecifiedBeamSetting localSetting;

        /// <summary>
        /// Enable Green Lamp業務區
        /// </summary>
        private bool isEnableGreenLampZone;
        public bool IsEnableGreenLampZone
        {
            get
            {
                return this.isEnableGreenLampZone;
            }
            set
            {
                this.isEnableGreenLampZone = value;
                this.RaisePropertyChanged("IsEnableGreenLampZone");
            }
        }

        /// <summary>
        /// Enable Red Lamp業務區
        /// </summary>
        private bool isEnableRedLampZone;
        public bool IsEnableRedLampZone
        {
            get
            {
                return this.isEnableRedLampZone;
            }
            set
            {
                this.isEnableRedLampZone = value;
                this.RaisePropertyChanged("IsEnableRedLampZone");
            }
        }

        /// <summary>
        /// Enable Orange Lamp業務區
        /// </summary>
        private bool isEnableOrangeLampZone;
        public bool IsEnableOrangeLampZone
        {
            get
            {
                return this.isEnableOrangeLampZone;
            }
            set
            {
                this.isEnableOrangeLampZone = value;
                this.RaisePropertyChanged("IsEnableOrangeLampZone");
            }
        }

        /// <summary>
        /// Enable AUX業務區
        /// </summary>
        private bool isEnableAuxZone;
        public bool IsEnableAuxZone
        {
            get
            {
                return this.isEnableAuxZone;
            }
            set
            {
                this.isEnableAuxZone = value;
                this.RaisePropertyChanged("IsEnableAuxZone");
            }   
        }

        /// <summary>
        /// Enable Ui可顯示業務區
        /// </summary>
        public bool IsUiEnable
        {
            get
            {
                return this.isUiEnable;
            }
            set
            {
                // InitData sets this true only for channel 0 in editable mode.
                this.isUiEnable = value;
                this.RaisePropertyChanged("IsUiEnable");
            }
        }

        /// <summary>
        /// 設定を編集できるモードか (チャンネル毎の指定光軸の設定に使う)
        /// </summary>
        public bool IsEditableMode
        {
            // There is no setter, so InitData changes the backing field and then raises
            // "IsEditableMode" itself.
            get { return this.isEditableMode; }
        }

        /// <summary>
        /// Restore到背景資料狀態 Command
        /// </summary>
        private ICommand recoverStatusCommand = null;
        public ICommand RecoverStatusCommand
        {
             get {
                // Each read wraps RecoverStatus in a freshly built RelayCommand.
                this.recoverStatusCommand = new RelayCommand(RecoverStatus);
                return this.recoverStatusCommand;
            }
        }
        /// <summary>
        /// Discards edits to the specified beams. It refreshes the channel's CSpecifiedBeamSetting
        /// from the stored copy, calls InitData to reload every section of the view from the
        /// settings, then rebuilds the zone arrays from the refreshed list with zone "1" selected.
        /// The order matters: InitData recreates DstrMutLowerBeam and DstrMutUpperBeam, and the
        /// decoding loop below then refills them.
        /// </summary>
        private void RecoverStatus()
        {
            int intChannelIndex = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int iTempBeamNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(intChannelIndex).DiBeamsNum;
            // The stored copy comes from CIFUData.DstrSpecifiedBeamSetting, indexed by the
            // selected channel. It overwrites whatever unconfirmed beam list the settings object
            // held.
            CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(intChannelIndex).RefreshData(CIFUData.DstrSpecifiedBeamSetting[intChannelIndex]);
            InitData();
            SelectedMuteZone = "1";
            CSpecifiedBeamSetting clSetting = CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(intChannelIndex);
            List<string> BeamList = clSetting.GetBeamSpecified();
            // Run-length decoding of the per-beam list, in which bLast is true while outside a run
            // of non-"0" entries. A run starting at index i records bottom i+1. The first "0"
            // after the run records top i, which is the run's last 1-based beam, and moves on to
            // the next zone. For 8 beams "0,1,1,0,0,1,1,1", zone 1 becomes 2..3 and zone 2 opens
            // at 6.
            bool bLast = true;
            int iCount = 0;
            for (int i = 0; i < iTempBeamNum; i++)
            {
                if (BeamList[i] == "0")
                {
                    if (!bLast)
                    {
                        this.DstrMutUpperBeam[iCount] = i.ToString("D");
                        bLast = true;
                        iCount += 1;
                    }
                }
                else
                {
                    if (bLast == true)
                    {
                        this.DstrMutLowerBeam[iCount] = (i + 1).ToString("D");
                        bLast = false;
                    }
                }
            }

            // A run still open at the last beam is closed at the beam count. In the 8-beam
            // example, zone 2 becomes 6..8 and iCount ends at 2.
            if (bLast == false)
            {
                this.DstrMutUpperBeam[iCount] = iTempBeamNum.ToString("D");
                iCount += 1;
            }

            // Slots after the last found zone are reset to "0", so bounds left from earlier edits
            // do not survive.
            for (int i = iCount; i < iTempBeamNum; i++) 
            {
                this.DstrMutLowerBeam[i] = "0";
                this.DstrMutUpperBeam[i] = "0";
            }
            // The bottom and top pickers show the bounds of zone "1", which was selected above.
            this.SelectedBottomBeam = DstrMutLowerBeam[0];
            this.SelectedTopBeam = DstrMutUpperBeam[0];
        }


        /// <summary>
        /// 將功能區塊是否enable Property
        /// </summary>
        private bool isEnableWithoutDBFunc;

        /// <summary>
        /// Mirrors IsSetFuncEnable. InitData loads both from GetFuncSetting, and OnChangedFuncExe
        /// sets this one from the checkbox state.
        /// </summary>
        public bool IsEnableWithoutDBFunc
        {
            get
            {
                return this.isEnableWithoutDBFunc;
            }
            set
            {
                this.isEnableWithoutDBFunc = value;

                this.RaisePropertyChanged("IsEnableWithoutDBFunc");
            }
        }

       
        /// <summary>
        ///     功能區塊是否啟用 Property
        /// </summary>
        private bool isSetFuncEnable;

        public bool IsSetFuncEnable
        {
            get
            {
                return this.isSetFuncEnable;
            }
            set
            {
                this.isSetFuncEnable = value;

                this.RaisePropertyChanged("IsSetFuncEnable");
            }
        }

        /// <summary>
        ///     切換功能勾選 Command
        /// </summary>
        private ICommand onChangedFunc;

        public ICommand OnChangedFunc
        {
            get
            {
                if (this.onChangedFunc == null)
                {
                    this.onChangedFunc = new RelayCommand(OnChangedFuncExe);
                }

                return this.onChangedFunc;
            }
        }

        /// <summary>
        ///     切換功能勾選 Event
        /// </summary>
        private void OnChangedFuncExe()
        {
            // Runs when the function toggle changes, and acts on IsSetFuncEnable. Turning the
            // function off wipes the stored specified beams, blanks every zone slot, resets the
            // selection to "0" bounds and switches back to the mute-area chart. Turning it on only
            // re-enables the dependent controls. In both cases the flag is stored with
            // SetFuncSetting and the chart is redrawn.
            int intChannelIndex = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            if (this.IsSetFuncEnable)
            {
                this.IsEnableWithoutDBFunc = true;
            }
            else
            {
                this.IsEnableWithoutDBFunc = false;
                int iTempBeamNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(intChannelIndex).DiBeamsNum;
                List<string> listBeams = new List<string>();
                // The list written here has 256 entries regardless of the channel's beam count.
                // The decoding loops read back only the first DiBeamsNum entries.
                for (int i = 0; i < 256; i++)
                {
                    listBeams.Add("0");
                }

                // Every slot up to DiBeamsNum is written, so InitData must already have sized the
                // arrays for this channel.
                for (int i = 0; i < iTempBeamNum; i++)
                {
                    this.DstrMutLowerBeam[i] = "0";
                    this.DstrMutUpperBeam[i] = "0";
                }

                // The all-"0" list is stored before the selection is reset, so the settings hold
                // no specified beam even if later steps fail.
                CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(intChannelIndex).SetBeamSpecified(listBeams);
                this.SelectedBottomBeam = this.DstrMutLowerBeam[0];
                this.SelectedTopBeam = this.DstrMutUpperBeam[0];
                this.IsDesignateChart = false;
                this.IsEnableMuteAreaSetChart = true;
            }

            // Stores the same flag that chose the branch above, so the settings match what the
            // controls now show.
            CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(intChannelIndex).SetFuncSetting(this.isSetFuncEnable);

            if (this.DrawGraphCallBack != null)
            {
                this.DrawGraphCallBack();
            }
        }

        /// <summary>
        ///     設定可能區是否啟用 Property
        /// </summary>
        private bool isEnabledFuncSetting;

        public bool IsEnabledFuncSetting
        {
            get
            {
                return this.isEnabledFuncSetting;
            }
            set
            {
                this.isEnabledFuncSetting = value;

                this.RaisePropertyChanged("IsEnabledFuncSetting");
            }
        }

        /// <summary>
        ///     受光狀態中斷 Property
        /// </summary>
        private bool isSetInterrupt;

        public bool IsSetInterrupt
        {
            get
            {
                return this.isSetInterrupt;
            }
            set
            {
                this.isSetInterrupt = value;
                // Assigning this property also writes to the settings: SetIncidenceState stores
                // ON_INTERRUPTED for true and ON_LIGHT_RECEPTION for false. InitData assigns it
                // from the stored state, so loading the view writes that same state back.
                this.SetIncidenceState(this.isSetInterrupt);
                this.RaisePropertyChanged("IsSetInterrupt");
            }
        }

        /// <summary>
        ///     受光狀態受光 Property
        /// </summary>
        private bool isSetReceiving;

        /// <summary>
        /// Unlike IsSetInterrupt, this setter changes no settings. InitData keeps it equal to the
        /// negation of IsSetInterrupt.
        /// </summary>
        public bool IsSetReceiving
        {
            get
            {
                return this.isSetReceiving;
            }
            set
            {
                this.isSetReceiving = value;
                this.RaisePropertyChanged("IsSetReceiving");
            }
        }

        /// <summary>
        ///     Set受光模式
        /// </summary>
        /// <param name="DbIsInterrupt">是否需要中斷</param>
        private void SetIncidenceState(bool DbIsInterrupt)
        {
            // The channel's CSpecifiedBeamSetting is looked up on every call rather than cached.
            // The write goes to whichever channel DISelectChannel names at that moment.
            int intChannelIndex = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            CSpecifiedBeamSetting clSetting = CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(intChannelIndex);

            if (DbIsInterrupt)
            {
                clSetting.SetLightReceptionSttsSetting(ELightReceptionSttsSetting.ON_INTERRUPTED);
            }
            else
            {
                clSetting.SetLightReceptionSttsSetting(ELightReceptionSttsSetting.ON_LIGHT_RECEPTION);
            }
        }

        private void DesignateFromChart(bool DbIsActive)
        {
            
        }
        /// <summary>
        ///     指示區塊圖表產生 Property
        /// </summary>
        private bool isDesignateChart;

        public bool IsDesignateChart
        {
            get
            {
                return this.isDesignateChart;
            }
            set
            {
                // The notification is raised before the new state is passed to DesignateFromChart.
                // Cmd_AreaSetChartExecute reads this flag to choose between the mute-area chart
                // and the designation chart.
                this.isDesignateChart = value;
                this.RaisePropertyChanged("IsDesignateChart");
                if (this.isDesignateChart)
                {
                    DesignateFromChart(true);
                }
                else
                {
                    DesignateFromChart(false);
                }
            }
        }

       
        /// <summary>
        ///     遮光區塊設定圖表Enable        
        /// </summary>
        private bool isEnableMuteAreaSetChart;
        public bool IsEnableMuteAreaSetChart
        {
            get
            {
                return this.isEnableMuteAreaSetChart;
            }
            set
            {
                // Cmd_AreaSetChartExecute keeps this the opposite of IsDesignateChart.
                // OnChangedFuncExe and InitData reset the pair to designation off and mute-area
                // chart on.
                this.isEnableMuteAreaSetChart = value;
                this.RaisePropertyChanged("IsEnableMuteAreaSetChart");
            }
        }

        /// <summary>
        ///     功能是否禁止 Property
        /// </summary>
        private bool isSetFuncDisable;

        public bool IsSetFuncDisable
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
        ///     AUX,Red Lamp, Orange Lamp, Green Lamp是否禁止 Property
        /// </summary>
        private Visibility isAuxMode;
        
        public Visibility IsAuxMode
        {
            get
            {
                return this.isAuxMode;
            }
            set
            {
                this.isAuxMode = value;
                this.RaisePropertyChanged("IsAuxMode");
            }
        }

        #region AUX, Lamp RED, OEANGE, GREEN 指定/教示区塗分け 相關   

        private Visibility isDesignatedMode;
        /// <summary>
        /// IsEdit compares the edited zones with the stored list only while this is Visible.
        /// </summary>
        public Visibility IsDesignatedMode
        {
            get
            {
                return this.isDesignatedMode;
            }
            set
            {
                this.isDesignatedMode = value;
                this.RaisePropertyChanged("IsDesignatedMode");
            }
        }
        #endregion
        public delegate void DrawGraph();
        /// <summary>
        /// Assigned by the owner of this view-model to redraw the chart. Every caller in this class
        /// checks it for null first, so leaving it unset only skips the redraw.
        /// </summary>
        public DrawGraph DrawGraphCallBack;

        /// <summary>
        ///     指示區塊列表 
        /// </summary>
        private List<string> m_DclListBeams;

        /// <summary>
        /// makeShowBeamsList fills this with "1" up to the beam count. It assigns a new list
        /// instance so that the bindings are notified.
        /// </summary>
        public List<string> ListBeams
        {
            get
            {
                return this.m_DclListBeams;
            }
            set
            {
                this.m_DclListBeams = value;

                this.RaisePropertyChanged("ListBeams");
            }
        }

        /// <summary>
        ///     Beam選擇指令區
        /// </summary>
        private ICommand cmd_SelectGraphBeam;

        public ICommand Cmd_SelectGraphBeam
        {
            get
            {
                if (this.cmd_SelectGraphBeam == null)
                {
                    this.cmd_SelectGraphBeam = new RelayCommand(Cmd_SelectGraphBeamExe);
                }

                return this.cmd_SelectGraphBeam;
            }
        }


        /// <summary>
        /// Beam選擇 Event
        /// </summary>
        private void Cmd_SelectGraphBeamExe()
        {
            // Choosing a beam on the chart only triggers a redraw through the callback.
            if (this.DrawGraphCallBack != null)
            {
                this.DrawGraphCallBack();
            }
        }

        /// <summary>
        /// 遮光區域設定區Enable/Disable        
        /// </summary>
        private bool isEnableMutAreaSet;
        public bool IsEnableMutAreaSet
        {
          get
            {
                return this.isEnableMutAreaSet;
            }
           set
            {
              this.isEnableMutAreaSet = value;
              this.RaisePropertyChanged("IsEnableMutAreaSet");
            }
        }


        /// <summary>
        /// 教示 Property
        /// </summary>
        private bool isSetTeach;

        public bool IsSetTeach
        {
            get
            {
                return this.isSetTeach;
            }
            set
            {
                // The new value is forwarded to the static
                // CMainWindowViewModel.UpdateForControlStateDelegate before notifying. The
                // constructor assigns this property, so that delegate has to be set before this
                // view-model is built.
                this.isSetTeach = value;
                CMainWindowViewModel.UpdateForControlStateDelegate(this.isSetTeach);
                this.RaisePropertyChanged("IsSetTeach");
            }
        }

        /// <summary>
        ///     設定 Property
        /// </summary>
        private bool isSetManual;
        public delegate void UpdateInit();
        /// <summary>
        /// Defaults to an empty anonymous method, so InitData can invoke it without a null check
        /// when no handler has been attached.
        /// </summary>
        public UpdateInit UpdateInitDelegate = delegate()
        {
            return;
        };

        public bool IsSetManual
        {
            get
            {
                return this.isSetManual;
            }
            set
            {
                // Manual mode also enables the mute-area editing controls and the close button.
                // Cmd_ConfirmZoneExe reads it to decide whether the beam list is built from the
                // zone arrays or requested from GetTeachInAreaCallback.
                this.isSetManual = value;
                this.IsEnableMutAreaSet = this.isSetManual;
                this.IsEnableCloseButton = value;
                this.RaisePropertyChanged("IsSetManual");
            }
        }
        /// <summary>
        ///     設定 Close可不可以被取消
        /// </summary>
        private bool isEnableCloseButton;

        public bool IsEnableCloseButton
        {
            get
            {
                return this.isEnableCloseButton;
            }
            set
            {
                this.isEnableCloseButton = value;

                this.RaisePropertyChanged("IsEnableCloseButton");
            }
        }

        /// <summary>
        ///     圖表選擇的Beam Property
        /// </summary>
        private string selectedGraphBeam;

        /// <summary>
        /// The constructor and InitData set this to the beam count, which is the last beam, as a
        /// decimal string.
        /// </summary>
        public string SelectedGraphBeam
        {
            get
            {
                return this.selectedGraphBeam;
            }
            set
            {
                this.selectedGraphBeam = value;
                this.RaisePropertyChanged("SelectedGraphBeam");
            }
        }

        /// <summary>
        ///     製作指示區塊列表
        /// </summary>
        private void makeShowBeamsList()
        {
            int intChannelIndex = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int iTempBeamNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(intChannelIndex).DiBeamsNum;
            List<string> listBeams = new List<string>();

            // The labels are 1-based, matching the bound strings held in the zone arrays. A beam
            // count of 0 gives an empty list.
            for (Int32 i = 1; i <= iTempBeamNum; i++)
            {
                listBeams.Add(i.ToString());
            }

            this.ListBeams = listBeams;

        }

        /// <summary>
        /// 指示區塊設定區Enable/Disable        
        /// </summary>
        private bool isDesignatedFunctionEnable;

        public bool IsDesignatedFunctionEnalble
        {
          get
            {
                return this.isDesignatedFunctionEnable;
            }
           set
            {
              this.isDesignatedFunctionEnable = value;
              this.RaisePropertyChanged("IsDesignatedFunctionEnalble");
            }
        }

      

        /// <summary>
        ///    遮光區塊內Bottom Beam採集值 Property
        /// </summary>
        private string bottomBeam;

        public string BottomBeam
        {
            get
            {
                return this.bottomBeam;
            }
            set
            {
                this.bottomBeam = value;

                this.RaisePropertyChanged("BottomBeam");
            }
        }

        /// <summary>
        ///    遮光區塊內選擇Bottom Beam Property
        /// </summary>
        private string selectedBottomBeam;

        /// <summary>
        /// This is a plain setter. The range check and the write into DstrMutLowerBeam happen only
        /// when Cmd_SelectBottomBeam runs, so assigning the property from code leaves the zone
        /// arrays untouched.
        /// </summary>
        public string SelectedBottomBeam
        {
            get
            {
                return this.selectedBottomBeam;
            }
            set
            {
                this.selectedBottomBeam = value;

                this.RaisePropertyChanged("SelectedBottomBeam");
            }
        }

        /// <summary>
        ///     遮光區塊內選擇Bottom Beam指令群組
        /// </summary>
        private ICommand cmd_SelectBottomBeam;

        public ICommand Cmd_SelectBottomBeam
        {
            get
            {
                if (this.cmd_SelectBottomBeam == null)
                {
                    this.cmd_SelectBottomBeam = new RelayCommand(Cmd_SelectBottomBeamExe);
                }

                return this.cmd_SelectBottomBeam;
            }
        }

        /// <summary>
        /// 遮光區塊內選擇Bottom Beam值
        /// </summary>
        private void Cmd_SelectBottomBeamExe()
        {
            // Any exception raised inside, such as one from a non-numeric bound or from a zone
            // number outside the arrays, is caught and dropped. When that happens, the zone arrays
            // keep their previous values.
            try
            {
                //檢查Beam個數設定
                if (this.selectedTopBeam == null)
                {
                    // A missing selection becomes "0", which the check below treats as not yet
                    // chosen.
                    this.SelectedTopBeam = "0";
                }
                if (this.selectedBottomBeam == null)
                {
                    this.SelectedBottomBeam = "0";
                }

                // Bottom must not exceed top. The check runs only when IsBeamCheckOK is set and
                // both bounds are chosen, and it compares numbers rather than text. For example,
                // bottom "12" with top "9" fails because 12 > 9, even though "12" sorts before "9"
                // as text. Bottom is then pulled down to 9 and a warning is shown.
                if ((CMainWindowViewModel.DclAppInfo.IsBeamCheckOK == true) && (this.selectedTopBeam != "0") && (this.selectedBottomBeam != "0") &&
                                              (int.Parse(this.selectedBottomBeam) > int.Parse(this.selectedTopBeam)))
                {
                    this.SelectedBottomBeam = this.SelectedTopBeam;
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.Msg_Bottom_Equal_Or_Less_Than_Top);
                }

                // The bound is stored in the slot of the zone picked in SelectedMuteZone, whose
                // number is 1-based, so zone "3" writes index 2.
                this.DstrMutLowerBeam[int.Parse(this.selectedMuteZone) - 1] = selectedBottomBeam;
            }
            catch
            {
               
            }

        }

        /// <summary>
        ///     遮光區塊內Top Beam採集值 Property
        ///  
        /// </summary>
        private string topBeam;

        public string TopBeam
        {
            get
            {
                return this.topBeam;
            }
            set
            {
                this.topBeam = value;

                this.RaisePropertyChanged("TopBeam");
            }
        }

        /// <summary>
        ///    遮光區塊內選擇Top Beam Property     
        /// </summary>
        private string selectedTopBeam;

        public string SelectedTopBeam
        {
            get
            {
                return this.selectedTopBeam;
            }
            set
            {
                this.selectedTopBeam = value;

                this.RaisePropertyChanged("SelectedTopBeam");
            }
        }

        /// <summary>
        ///   遮光區塊內選擇Top Beam指令群組
        /// </summary>
        private ICommand cmd_SelectTopBeam;

        public ICommand Cmd_SelectTopBeam
        {
            get
            {
                if (this.cmd_SelectTopBeam == null)
                {
                    this.cmd_SelectTopBeam = new RelayCommand(Cmd_SelectTopBeamExe);
                }

                return this.cmd_SelectTopBeam;
            }
        }

        /// <summary>
        ///   遮光區塊內選擇Mute Zone Property
        /// </summary>
        private string selectedMuteZone;

        /// <summary>
        /// Holds a 1-based zone number as a string. The select commands and Cmd_ConfirmZoneExe
        /// parse it and subtract one to index the zone arrays.
        /// </summary>
        public string SelectedMuteZone
        {
            get
            {
                return this.selectedMuteZone;
            }
            set
            {
                this.selectedMuteZone = value;

                this.RaisePropertyChanged("SelectedMuteZone");
            }
        }

        /// <summary>
        ///     遮光區塊內選擇Mute Zone指令群組
        /// </summary>
        private ICommand cmd_SelectMuteZone;

        public ICommand Cmd_SelectMuteZone
        {
            get
            {
                if (this.cmd_SelectMuteZone == null)
                {
                    this.cmd_SelectMuteZone = new RelayCommand(Cmd_SelectMuteZoneExe);
                }

                return this.cmd_SelectMuteZone;
            }
        }

        /// <summary>
        ///     遮光區塊內選擇Mute Zone採集值實作
        /// </summary>
        private void Cmd_SelectMuteZoneExe()
        {
            // The backing fields are set to "0" without notification. The properties then load the
            // chosen zone's stored bounds and raise their notifications. An empty zone shows "0"
            // for both bounds.
            this.selectedTopBeam = "0";
            this.selectedBottomBeam = "0";
            this.SelectedTopBeam = this.DstrMutUpperBeam[int.Parse(this.SelectedMuteZone) - 1];
            this.SelectedBottomBeam = this.DstrMutLowerBeam[int.Parse(this.SelectedMuteZone) - 1];
        }

        /// <summary>
        ///     遮光區塊內選擇Top Beam採集值實作
        /// </summary>
        private void Cmd_SelectTopBeamExe()
        {
            //檢查Beam個數設定
            if (this.selectedTopBeam == null)
            {
                this.SelectedTopBeam = "0";
            }
            if (this.selectedBottomBeam == null)
            {
                this.SelectedBottomBeam = "0";
            }

            // Mirrors the bottom check. When top is numerically below bottom, top is raised to
            // bottom's value, which collapses the zone to a single beam, and the same warning is
            // shown.
            if ((CMainWindowViewModel.DclAppInfo.IsBeamCheckOK == true) && (this.selectedBottomBeam != "0") && (this.selectedTopBeam != "0") &&
                (int.Parse(this.selectedBottomBeam) > int.Parse(this.selectedTopBeam)))
            {
                this.SelectedTopBeam = this.SelectedBottomBeam;
                CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.Msg_Bottom_Equal_Or_Less_Than_Top);
            }

            // Stored the same way as the bottom bound, so zone "1" writes index 0 of
            // DstrMutUpperBeam.
            this.DstrMutUpperBeam[int.Parse(this.selectedMuteZone) - 1] = selectedTopBeam;
        }

        /// <summary>
        ///     設定Zone塗分完成，按下完成設定 Command
        /// </summary>
        private ICommand cmd_ConfirmZone;

        public ICommand Cmd_ConfirmZone
        {
            get
            {
                if (this.cmd_ConfirmZone == null)
                {
                    this.cmd_ConfirmZone = new RelayCommand(Cmd_ConfirmZoneExe);
                }

                return this.cmd_ConfirmZone;
            }
        }

        /// <summary>
        ///     設定 Zone塗分 Button的採集值
        /// </summary>
        public void Cmd_ConfirmZoneExe()
        {
            // Builds the channel's per-beam list from one of three sources and writes it to the
            // settings. It then re-derives the zone arrays from that list, so the editor shows the
            // zones as stored.
            EErrorCode iResult = EErrorCode.NORMAL;
            int intChannelIndex = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int iTempBeamNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(intChannelIndex).DiBeamsNum;
            List<string> listBeams = null;

            // Manual mode starts from 256 "0" entries and marks with "1" every beam inside each
            // complete zone.
            if (this.IsSetManual)
            {
                listBeams = new List<string>();
                for (int i = 0; i < 256; i++)
                {
                    listBeams.Add("0");
                }

                for (int i = 0; i < iTempBeamNum; i++)
                {
                    // A zone counts only when both bounds are set and not "0". A half-filled zone
                    // is cleared to "0"/"0" instead of being applied.
                    if (DstrMutLowerBeam[i] != "0" && DstrMutLowerBeam[i] != null && DstrMutUpperBeam[i] != "0" && DstrMutUpperBeam[i] != null)
                    {
                        // Bounds are 1-based and inclusive, so zone 2..3 marks indices 1 and 2. If
                        // bottom exceeds top, the loop body never runs and nothing is marked.
                        // RemoveAt followed by Insert at the same index replaces the entry in
                        // place.
                        for (int j = int.Parse(DstrMutLowerBeam[i]) - 1; j < int.Parse(DstrMutUpperBeam[i]); j++)
                        {
                            listBeams.RemoveAt(j);
                            listBeams.Insert(j, "1");
                        }
                    }
                    else
                    {
                        DstrMutLowerBeam[i] = "0";
                        DstrMutUpperBeam[i] = "0";
                    }
                }
            }
            else if(this.GetTeachInAreaCallback != null)
            {
                // When not in manual mode and a callback is present, the list comes from
                // GetTeachInAreaCallback and is copied into a new List before use.
                listBeams = new List<string> (GetTeachInAreaCallback());
            }
            else
            {
                // When not in manual mode and no callback is present, every beam is stored as "0",
                // which clears all zones.
                listBeams = new List<string>();
                for (int i = 0; i < 256; i++)
                {
                    listBeams.Add("0");
                }
            }

            // The same decoding as in InitData. Because the zones are rebuilt from the beam list,
            // they come out sorted and merged. For example, manual zones 5..7 and 2..3 become 2..3
            // and 5..7, and touching zones 2..3 and 4..5 become one zone 2..5.
            bool bLast = true;
            int iCount = 0;
            for (int i = 0; i < iTempBeamNum; i++)
            {
                if (listBeams[i] == "0")
                {
                    if (!bLast)
                    {
                        this.DstrMutUpperBeam[iCount] = i.ToString("D");
                        bLast = true;
                        iCount += 1;
                    }
                }
                else
                {
                    if (bLast == true)
                    {
                        this.DstrMutLowerBeam[iCount] = (i + 1).ToString("D");
                        bLast = false;
                    }
                }
            }

            if (bLast == false)
            {
                this.DstrMutUpperBeam[iCount] = iTempBeamNum.ToString("D");
                iCount += 1;
            }

            // Slots past the last rebuilt zone are cleared, which also removes zones that were
            // merged into others.
            for (int i = iCount; i < iTempBeamNum; i++)
            {
                this.DstrMutLowerBeam[i] = "0";
                this.DstrMutUpperBeam[i] = "0";
            }
            // The editor returns to zone "1". The backing fields are zeroed quietly before the
            // properties load zone 1's bounds with notification.
            this.SelectedMuteZone = "1";
            selectedBottomBeam = "0";
            selectedTopBeam = "0";
            this.SelectedBottomBeam = this.DstrMutLowerBeam[int.Parse(this.SelectedMuteZone) - 1];
            this.SelectedTopBeam = this.DstrMutUpperBeam[int.Parse(this.SelectedMuteZone) - 1];
            if (iResult != EErrorCode.NORMAL)
            {
                return;
            }
            else
            {
                // The list is written to the channel's settings only after the zone arrays already
                // reflect it. The chart is then redrawn from the new data.
                CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(intChannelIndex).SetBeamSpecified(listBeams);

                if (this.DrawGraphCallBack != null)
                {
                    this.DrawGraphCallBack();
                }

            }

        }

        /// <summary>
        /// 其他功能 - 詳細設定 AUX, Lamp OutOpeMode, PATTERN 顯示區塊 
        /// </summary>
        private Visibility isBeamSetRView;
        public Visibility IsBeamSetRView
        {
            get
            {
                return this.isBeamSetRView;
            }
            set
            {
                this.isBeamSetRView = value;
                this.RaisePropertyChanged("IsBeamSetRView");
            }
        }

        /// <summary>
        /// 其他功能 - 詳細設定 AUX 受光模式 Property
        /// </summary>
        private bool isLightInON;
        public bool IsLightInON
        {
            get
            {
                return this.isLightInON;
            }
            set
            {
                this.isLightInON = value;
                this.RaisePropertyChanged("IsLightInON");
            }
        }
       
        /// <summary>
        /// AUX, Lamp 的Out Ope Mode Property
        /// </summary>
        public static Dictionary<string, EOutOpeMode> DdicOutOpeModeMap =
        new Dictionary<string, EOutOpeMode>()
        {
            { "0", EOutOpeMode.ID_0x00}, { "2", EOutOpeMode.ID_0x02}, { "3", EOutOpeMode.ID_0x03}, { "4", EOutOpeMode.ID_0x04}, { "5", EOutOpeMode.ID_0x05}, 
            { "6", EOutOpeMode.ID_0x06}, { "9", EOutOpeMode.ID_0x09}, { "A", EOutOpeMode.ID_0x0A}, { "B", EOutOpeMode.ID_0x0B}, { "17", EOutOpeMode.ID_0x17}, 
            { "18", EOutOpeMode.ID_0x18}, { "1D", EOutOpeMode.ID_0x1D}, { "1F", EOutOpeMode.ID_0x1F}, { "20", EOutOpeMode.ID_0x20}, { "2C", EOutOpeMode.ID_0x2C}, 
            { "30", EOutOpeMode.ID_0x30}, {"31", EOutOpeMode.ID_0x31}, { "33", EOutOpeMode.ID_0x33}, { "34", EOutOpeMode.ID_0x34}, { "40", EOutOpeMode.ID_0x40}, 
            { "48", EOutOpeMode.ID_0x48}, { "50", EOutOpeMode.ID_0x50 },{"37", EOutOpeMode.ID_0x37},{"16", EOutOpeMode.ID_0x16},{"1B", EOutOpeMode.ID_0x1B}, { "FF", EOutOpeMode.ID_0xFF }
           
        };

      
        /// <summary>
        /// 其他功能 - 詳細設定AUX, Red Lamp, Orange Lamp, Green Lamp Property
        /// </summary>
        private IEnumerable<COutOpeModeInfo> _outOpeMode;
        public IEnumerable<COutOpeModeInfo> OutOpeMode
        {
            get
            {
                return this._outOpeMode;
            }
            set
            {
                this._outOpeMode = value;
                this.RaisePropertyChanged("OutOpeMode");
            }
        }

        /// <summary>
        /// 其他功能 - AUX端塊 OUT OPERATION MODE 設定
        /// </summary>
        private EOutOpeMode selectOutOpeModeAux;
        public EOutOpeMode SelectOutOpeModeAux
        {
            get
            {
                return this.selectOutOpeModeAux;
            }
            set
            {
                // SetAuxOpeMode runs after the notification. Any assignment, including those in
                // InitData and UpdateLangData that load the stored value, therefore also writes
                // the mode back to the auxiliary output and refreshes IsEnableAuxZone.
                this.selectOutOpeModeAux = value;
                this.RaisePropertyChanged("SelectOutOpeModeAux");
                //依出力模式不同，帶入不同設定
                SetAuxOpeMode(this.selectOutOpeModeAux);
            }
        }
        private void SetAuxOpeMode(EOutOpeMode DeOpeMode)
        {
            //設定 AUX 詳細設定值
            if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
            {
                // Reverse lookup of the hex key for the chosen mode in DdicOutOpeModeMap. If the
                // mode is not among the map's values, FirstOrDefault yields a default pair whose
                // Key is null, and Convert.ToInt32 with a null string returns 0.
                KeyValuePair<string, EOutOpeMode> kvp =
                DdicOutOpeModeMap.FirstOrDefault(x => x.Value == DeOpeMode);
                string tempStr = kvp.Key;
                // The key is parsed as hexadecimal, so "1D" gives 29 and "A" gives 10. That number
                // is the status passed to SetOutputModeStts.
                int iTemp = Convert.ToInt32(tempStr, 16);
                CMainWindowViewModel.DclSettingParameter.GetAuxiliaryOutput().SetOutputModeStts(iTemp);
                // ID_0xFF switches the auxiliary function off and every other mode switches it on.
                // The mode status above is stored in either case.
                if (DeOpeMode == EOutOpeMode.ID_0xFF)
                {
                    CMainWindowViewModel.DclSettingParameter.GetAuxiliaryOutput().SetFuncSetting(false);
                }
                else
                {
                    CMainWindowViewModel.DclSettingParameter.GetAuxiliaryOutput().SetFuncSetting(true);
                }
            }
            else
            {
                // The same steps run against the Mute variants of the auxiliary output settings
                // when GetMutFunc().DbMutSetting is true.
                KeyValuePair<string, EOutOpeMode> kvp =
                DdicOutOpeModeMap.FirstOrDefault(x => x.Value == DeOpeMode);
                string tempStr = kvp.Key;
                int iTemp = Convert.ToInt32(tempStr, 16);
                CMainWindowViewModel.DclSettingParameter.GetAuxiliaryOutput().SetMuteOutputModeStts(iTemp);
                if (DeOpeMode == EOutOpeMode.ID_0xFF)
                {
                    CMainWindowViewModel.DclSettingParameter.GetAuxiliaryOutput().SetMuteFuncSetting(false);
                }
                else
                {
                    CMainWindowViewModel.DclSettingParameter.GetAuxiliaryOutput().SetMuteFuncSetting(true);
                }
            }

            // The AUX zone controls are enabled only for ID_0x20 in editable mode. Any other mode,
            // or a session that is not editable, disables them.
            if (DeOpeMode == EOutOpeMode.ID_0x20 && this.isEditableMode)
            {
                this.IsEnableAuxZone = true;
            }
            else
            {
                this.IsEnableAuxZone = false;
            }
        }

        /// <summary>
        /// 其他功能 - END CAP LAMP 端塊 RED OUT OPERATION MODE 設定
        /// </summary>
        private EOutOpeMode selectOutOpeModeLampRed;
        public EOutOpeMode SelectOutOpeModeLampRed
        {
            get
            {
                return this.selectOutOpeModeLampRed;
            }
            set
            {
                this.selectOutOpeModeLampRed = value;
                this.RaisePropertyChanged("SelectOutOpeModeLampRed");
                //依出力模式不同，帶入不同設定
                SetLampRedOpeMode(this.selectOutOpeModeLampRed);
            }
        }
        /// <summary>
        /// The red lamp counterpart of SetAuxOpeMode. The mode's hex key is parsed and stored as
        /// the red lamp's output mode status. ID_0xFF stores EEndCapLampFunc.DISABLED and every
        /// other mode stores ENABLE. Both values go to the Mute variants when DbMutSetting is true.
        /// </summary>
        private void SetLampRedOpeMode(EOutOpeMode DeOpeMode)
        {
            //設定 Lamp Red詳細設定值
            if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
            {
                KeyValuePair<string, EOutOpeMode> kvp =
                DdicOutOpeModeMap.FirstOrDefault(x => x.Value == DeOpeMode);
                string tempStr = kvp.Key;
                int iTemp = Convert.ToInt32(tempStr, 16);
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().SetOutputModeStts(iTemp);
                if (DeOpeMode == EOutOpeMode.ID_0xFF)
                {
                    CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().SetEndCapLampFunc(EEndCapLampFunc.DISABLED);
                }
                else
                {
                    CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().SetEndCapLampFunc(EEndCapLampFunc.ENABLE);
                }
            }
            else
            {
                KeyValuePair<string, EOutOpeMode> kvp =
                DdicOutOpeModeMap.FirstOrDefault(x => x.Value == DeOpeMode);
                string tempStr = kvp.Key;
                int iTemp = Convert.ToInt32(tempStr, 16);
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().SetMuteOutputModeStts(iTemp);
                if (DeOpeMode == EOutOpeMode.ID_0xFF)
                {
                    CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().SetMuteEndCapLampFunc(EEndCapLampFunc.DISABLED);
                }
                else
                {
                    CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().SetMuteEndCapLampFunc(EEndCapLampFunc.ENABLE);                   
                }
            }

            // Only ID_0x20 in editable mode opens the red lamp zone controls.
            if (DeOpeMode == EOutOpeMode.ID_0x20 && this.isEditableMode)
            {
                this.IsEnableRedLampZone = true;
            }
            else
            {
                this.IsEnableRedLampZone = false;
            }
        }

        /// <summary>
        /// 其他功能 - END CAP LAMP 端塊 ORANGE OUT OPERATION MODE 設定
        /// </summary>
        private EOutOpeMode selectOutOpeModeLampOrange;
        public EOutOpeMode SelectOutOpeModeLampOrange
        {
            get
            {
                return this.selectOutOpeModeLampOrange;
            }
            set
            {
                this.selectOutOpeModeLampOrange = value;
                this.RaisePropertyChanged("SelectOutOpeModeLampOrange");
                //依出力模式不同，帶入不同設定
                SetLampOrangeOpeMode(this.selectOutOpeModeLampOrange);
            }
        }
        /// <summary>
        /// The same steps as SetLampRedOpeMode, applied to the orange lamp's status, function and
        /// IsEnableOrangeLampZone.
        /// </summary>
        private void SetLampOrangeOpeMode(EOutOpeMode DeOpeMode)
        {
            //設定 Lamp Orange 詳細設定值
            if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
            {
                KeyValuePair<string, EOutOpeMode> kvp =
                DdicOutOpeModeMap.FirstOrDefault(x => x.Value == DeOpeMode);
                string tempStr = kvp.Key;
                int iTemp = Convert.ToInt32(tempStr, 16);
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().SetOutputModeStts(iTemp);
                if (DeOpeMode == EOutOpeMode.ID_0xFF)
                {
                    CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().SetEndCapLampFunc(EEndCapLampFunc.DISABLED);
                }
                else
                {
                    CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().SetEndCapLampFunc(EEndCapLampFunc.ENABLE);
                }

            }
            else
            {
                KeyValuePair<string, EOutOpeMode> kvp =
                DdicOutOpeModeMap.FirstOrDefault(x => x.Value == DeOpeMode);
                string tempStr = kvp.Key;
                int iTemp = Convert.ToInt32(tempStr, 16);
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().SetMuteOutputModeStts(iTemp);
                if (DeOpeMode == EOutOpeMode.ID_0xFF)
                {
                    CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().SetMuteEndCapLampFunc(EEndCapLampFunc.DISABLED);
                }
                else
                {
                    CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().SetMuteEndCapLampFunc(EEndCapLampFunc.ENABLE);
                }
            }

            if (DeOpeMode == EOutOpeMode.ID_0x20 && this.isEditableMode)
            {
                this.IsEnableOrangeLampZone = true;
            }
            else
            {
                this.IsEnableOrangeLampZone = false;
            }
        }

        /// <summary>
        /// 其他功能 - END CAP LAMP 端塊 Green OUT OPERATION MODE 設定
        /// </summary>
        private EOutOpeMode selectOutOpeModeLampGreen;
        public EOutOpeMode SelectOutOpeModeLampGreen
        {
            get
            {
                return this.selectOutOpeModeLampGreen;
            }
            set
            {
                this.selectOutOpeModeLampGreen = value;
                this.RaisePropertyChanged("SelectOutOpeModeLampGreen");
                //依出力模式不同，帶入不同設定
                SetLampGreenOpeMode(this.selectOutOpeModeLampGreen);
            }
        }
        /// <summary>
        /// The same steps as SetLampRedOpeMode, applied to the green lamp's status, function and
        /// IsEnableGreenLampZone.
        /// </summary>
        private void SetLampGreenOpeMode(EOutOpeMode DeOpeMode)
        {
            //設定 Lamp Green 詳細設定值
            if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
            {
                KeyValuePair<string, EOutOpeMode> kvp =
                DdicOutOpeModeMap.FirstOrDefault(x => x.Value == DeOpeMode);
                string tempStr = kvp.Key;
                int iTemp = Convert.ToInt32(tempStr, 16);
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().SetOutputModeStts(iTemp);
                if (DeOpeMode == EOutOpeMode.ID_0xFF)
                {
                    CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().SetEndCapLampFunc(EEndCapLampFunc.DISABLED);
                }
                else
                {
                    CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().SetEndCapLampFunc(EEndCapLampFunc.ENABLE);
                }
            }
            else
            {
                KeyValuePair<string, EOutOpeMode> kvp =
                DdicOutOpeModeMap.FirstOrDefault(x => x.Value == DeOpeMode);
                string tempStr = kvp.Key;
                int iTemp = Convert.ToInt32(tempStr, 16);
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().SetMuteOutputModeStts(iTemp);
                if (DeOpeMode == EOutOpeMode.ID_0xFF)
                {
                    CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().SetMuteEndCapLampFunc(EEndCapLampFunc.DISABLED);
                }
                else
                {
                    CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().SetMuteEndCapLampFunc(EEndCapLampFunc.ENABLE);
                }
            }

            if (DeOpeMode == EOutOpeMode.ID_0x20 && this.isEditableMode)
            {
                this.IsEnableGreenLampZone = true;
            }
            else
            {
                this.IsEnableGreenLampZone = false;
            }
        }

        /// <summary>
        /// 其他功能 - 詳細設定表單 Out Pattern Mode Property
        /// </summary>
        private IEnumerable<CAuxOutPatternInfo> _auxOutPattern;
        public IEnumerable<CAuxOutPatternInfo> AuxOutPattern
        {
            get
            {
                return this._auxOutPattern;
            }
            set
            {
                this._auxOutPattern = value;
                this.RaisePropertyChanged("AuxOutPattern");
            }
        }

        /// <summary>
        /// AUX Out Pattern Property
        /// </summary>
        private EOutputPattern selectOutPatternAux;
        public EOutputPattern SelectOutPatternAux
        {
            get
            {
                return this.selectOutPatternAux;
            }
            set
            {
                // SetAuxOutPutPattern runs after notifying, so the auxiliary output's normal or
                // Mute pattern is stored on every assignment.
                this.selectOutPatternAux = value;
                this.RaisePropertyChanged("SelectOutPatternAux");
                //依出力模式不同，帶入不同設定
                SetAuxOutPutPattern(this.selectOutPatternAux);
            }
        }

        /// <summary>
        /// 其他功能 - Ecr Lamp OUT PATTERN 設定
        /// </summary>
        private IEnumerable<CEcrOutPatternInfo> ecrOutPattern;
        public IEnumerable<CEcrOutPatternInfo> EcrOutPattern
        {
            get
            {
                return this.ecrOutPattern;
            }
            set
            {
                this.ecrOutPattern = value;
                this.RaisePropertyChanged("EcrOutPattern");
            }
        }

        /// <summary>
        /// Ecr Out Pattern Property
        /// </summary>
        private EOutputPattern selectOutPatternLampRed;
        public EOutputPattern SelectOutPatternLampRed
        {
            get
            {
                return this.selectOutPatternLampRed;
            }
            set
            {
                this.selectOutPatternLampRed = value;
                // The pattern reaches the red lamp's settings before the notification goes out.
                // The orange and green setters below follow the same order.
                SetLampRedOutPattern(this.selectOutPatternLampRed);                  

                this.RaisePropertyChanged("SelectOutPatternLampRed");
            }
        }

        private EOutputPattern selectOutPatternLampOrange;
        public EOutputPattern SelectOutPatternLampOrange
        {
            get
            {
                return this.selectOutPatternLampOrange;
            }
            set
            {
                this.selectOutPatternLampOrange = value;              
                SetLampOrangeOutPattern(this.selectOutPatternLampOrange);

                this.RaisePropertyChanged("SelectOutPatternLampOrange");
            }
        }

        private EOutputPattern selectOutPatternLampGreen;
        public EOutputPattern SelectOutPatternLampGreen
        {
            get
            {
                return this.selectOutPatternLampGreen;
            }
            set
            {
                this.selectOutPatternLampGreen = value;               
                SetLampGreenOutPattern(this.selectOutPatternLampGreen);

                this.RaisePropertyChanged("SelectOutPatternLampGreen");
            }
        }

        /// <summary>
        /// 出力反轉功能 - AUX Enable 狀態
        /// </summary>
        private bool isAuxRevurseOutEnable;
        /// <summary>
        /// This flag and IsAuxRevurseOutDisable form a pair that InitData and UpdateLangData set to
        /// opposite values from the stored logic setting. The setters themselves write nothing to
        /// the settings.
        /// </summary>
        public bool IsAuxRevurseOutEnable
        {
            get
            {
                return this.isAuxRevurseOutEnable;
            }
            set
            {
                this.isAuxRevurseOutEnable = value;
                this.RaisePropertyChanged("IsAuxRevurseOutEnable");
            }
        }

        /// <summary>
        /// 出力反轉功能 - AUX Disable 狀態
        /// </summary>
        private bool isAuxRevurseOutDisable;
        public bool IsAuxRevurseOutDisable
        {
            get
            {
                return this.isAuxRevurseOutDisable;
            }
            set
            {
                this.isAuxRevurseOutDisable = value;
                this.RaisePropertyChanged("IsAuxRevurseOutDisable");
            }
        }

        /// <summary>
        /// 出力反轉功能 - AUX Enable/Disable是否反轉 Command
        /// </summary>
        private ICommand onChangedReverseAux;
        public ICommand OnChangedReverseAux
        {
            get
            {
                if (this.onChangedReverseAux == null)
                {
                    this.onChangedReverseAux = new RelayCommand(OnChangedReverseAuxExe);
                }

                return this.onChangedReverseAux;
            }
        }
        /// <summary>
        /// Only the Enable flag is consulted. It stores REVERSAL_ENABLED when the flag is set and
        /// REVERSAL_DISABLED otherwise.
        /// </summary>
        private void OnChangedReverseAuxExe()
        {
            if (IsAuxRevurseOutEnable)
            {
                SetAuxOutLogic(EOutputLogicSetting.REVERSAL_ENABLED);
            }
            else
            {
                SetAuxOutLogic(EOutputLogicSetting.REVERSAL_DISABLED);               
            }
        }

        /// <summary>
        /// 出力反轉功能 - LAMP RED Enable 狀態
        /// </summary>
        private bool isLampRedOutLogicEnable;
        public bool IsLampRedOutLogicEnable
        {
            get
            {
                return this.isLampRedOutLogicEnable;
            }
            set
            {
                this.isLampRedOutLogicEnable = value;
                this.RaisePropertyChanged("IsLampRedOutLogicEnable");
            }
        }

        /// <summary>
        /// 出力反轉功能 - LAMP RED Disable 狀態
        /// </summary>
        private bool isLampRedOutLogicDisable;
        public bool IsLampRedOutLogicDisable
        {
            get
            {
                return this.isLampRedOutLogicDisable;
            }
            set
            {
                this.isLampRedOutLogicDisable = value;
                this.RaisePropertyChanged("IsLampRedOutLogicDisable");
            }
        }

        /// <summary>
        /// 出力反轉功能 - LAMP RED Enable/Disable是否反轉 Command
        /// </summary>
        private ICommand onChangedReverseRed;
        public ICommand OnChangedReverseRed
        {
            get
            {
                if (this.onChangedReverseRed == null)
                {
                    this.onChangedReverseRed = new RelayCommand(OnChangedReverseRedExe);
                }

                return this.onChangedReverseRed;
            }
        }
        /// <summary>
        /// Red lamp version of the reversal toggle. The Enable flag alone decides which logic
        /// setting is stored.
        /// </summary>
        private void OnChangedReverseRedExe()
        {
            if (this.isLampRedOutLogicEnable)
            {
                SetLampRedOutLogic(EOutputLogicSetting.REVERSAL_ENABLED);
            }
            else
            {
                SetLampRedOutLogic(EOutputLogicSetting.REVERSAL_DISABLED);
            }
        }

        /// <summary>
        /// 出力反轉功能 - LAMP ORANGE Enable 狀態
        /// </summary>
        private bool isLampOrangeOutLogicEnable;
        public bool IsLampOrangeOutLogicEnable
        {
            get
            {
                return this.isLampOrangeOutLogicEnable;
            }
            set
            {
                this.isLampOrangeOutLogicEnable = value;
                this.RaisePropertyChanged("IsLampOrangeOutLogicEnable");
            }
        }

        /// <summary>
        /// 出力反轉功能 - LAMP Orange Disable 狀態
        /// </summary>
        private bool isLampOrangeOutLogicDisable;
        public bool IsLampOrangeOutLogicDisable
        {
            get
            {
                return this.isLampOrangeOutLogicDisable;
            }
            set
            {
                this.isLampOrangeOutLogicDisable = value;
                this.RaisePropertyChanged("IsLampOrangeOutLogicDisable");
            }
        }

        /// <summary>
        /// 出力反轉功能 - Lamp Orange Enable/Disable是否反轉 Command
        /// </summary>
        private ICommand onChangedReverseOrange;
        public ICommand OnChangedReverseOrange
        {
            get
            {
                if (this.onChangedReverseOrange == null)
                {
                    this.onChangedReverseOrange = new RelayCommand(OnChangedReverseOrangeExe);
                }

                return this.onChangedReverseOrange;
            }
        }
        /// <summary>
        /// Orange lamp version of the reversal toggle, driven by isLampOrangeOutLogicEnable.
        /// </summary>
        private void OnChangedReverseOrangeExe()
        {
            if (this.isLampOrangeOutLogicEnable)
            {
                SetLampOrangeOutLogic(EOutputLogicSetting.REVERSAL_ENABLED);
            }
            else
            {
                SetLampOrangeOutLogic(EOutputLogicSetting.REVERSAL_DISABLED);
            }
        }

        /// <summary>
        /// 出力反轉功能 - LAMP Green Enable 狀態
        /// </summary>
        private bool isLampGreenOutLogicEnable;
        public bool IsLampGreenOutLogicEnable
        {
            get
            {
                return this.isLampGreenOutLogicEnable;
            }
            set
            {
                this.isLampGreenOutLogicEnable = value;
                this.RaisePropertyChanged("IsLampGreenOutLogicEnable");
            }
        }

        /// <summary>
        /// 出力反轉功能 - Lamp Green Disable 狀態
        /// </summary>
        private bool isLampGreenOutLogicDisable;
        public bool IsLampGreenOutLogicDisable
        {
            get
            {
                return this.isLampGreenOutLogicDisable;
            }
            set
            {
                this.isLampGreenOutLogicDisable = value;
                this.RaisePropertyChanged("IsLampGreenOutLogicDisable");
            }
        }

        /// <summary>
        /// 出力反轉功能 - Lamp Green Enable/Disable是否反轉 Command
        /// </summary>
        private ICommand onChangedReverseGreen;
        public ICommand OnChangedReverseGreen
        {
            get
            {
                if (this.onChangedReverseGreen == null)
                {
                    this.onChangedReverseGreen = new RelayCommand(OnChangedReverseGreenExe);
                }

                return this.onChangedReverseGreen;
            }
        }
        /// <summary>
        /// Green lamp version of the reversal toggle, driven by isLampGreenOutLogicEnable.
        /// </summary>
        private void OnChangedReverseGreenExe()
        {
            if (this.isLampGreenOutLogicEnable)
            {
                SetLampGreenOutLogic(EOutputLogicSetting.REVERSAL_ENABLED);
            }
            else
            {
                SetLampGreenOutLogic(EOutputLogicSetting.REVERSAL_DISABLED);
            }
        }

        /// <summary>
        ///     設定AUX反轉情形
        /// </summary>
        /// <param name="DeOutLogic">反向啟動DILV0</param>
        private void SetAuxOutLogic(EOutputLogicSetting DeOutLogic)
        {
            // DbMutSetting is read on each call. The target, either the normal or the Mute logic
            // setting, therefore follows the current mute function state rather than the state
            // when the view was loaded.
            if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
            {
                CMainWindowViewModel.DclSettingParameter.GetAuxiliaryOutput().SetOutputLogicSetting(DeOutLogic);
            }
            else
            {
                CMainWindowViewModel.DclSettingParameter.GetAuxiliaryOutput().SetMuteOutputLogicSetting(DeOutLogic);
            }
        }

        /// <summary>
        ///     設定Lamp RED反轉情形
        /// </summary>
        /// <param name="DeOutLogic">反向啟動DILV0</param>
        private void SetLampRedOutLogic(EOutputLogicSetting DeOutLogic)
        {
            if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
            {
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().SetOutputLogicSetting(DeOutLogic);
            }
            else
            {
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().SetMuteOutputLogicSetting(DeOutLogic);
            }
        }
        /// <summary>
        ///     設定Lamp Orange反轉情形
        /// </summary>
        /// <param name="DeOutLogic">反向啟動DILV0</param>
        private void SetLampOrangeOutLogic(EOutputLogicSetting DeOutLogic)
        {
            if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
            {
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().SetOutputLogicSetting(DeOutLogic);
            }
            else
            {
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().SetMuteOutputLogicSetting(DeOutLogic);
            }
        }
        /// <summary>
        ///     設定LAMP GREEN反轉情形
        /// </summary>
        /// <param name="DeOutLogic">反向啟動DILV0</param>
        private void SetLampGreenOutLogic(EOutputLogicSetting DeOutLogic)
        {
            if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
            {
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().SetOutputLogicSetting(DeOutLogic);
            }
            else
            {
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().SetMuteOutputLogicSetting(DeOutLogic);
            }
        }

        /// <summary>
        ///     設定AUX Lamp OutPutPattern
        /// </summary>
        /// <param name="DeOutputPattern">OutPutPattern的枚舉</param>
        private void SetAuxOutPutPattern(EOutputPattern DeOutputPattern)
        {
            // Chooses between the normal and the Mute pattern of the auxiliary output in the same
            // way as SetAuxOutLogic. The three lamp pattern methods below repeat this for their
            // own lamps.
            if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
            {
                CMainWindowViewModel.DclSettingParameter.GetAuxiliaryOutput().SetOutputPattern(DeOutputPattern);
            }
            else
            {
                CMainWindowViewModel.DclSettingParameter.GetAuxiliaryOutput().SetMuteOutputPattern(DeOutputPattern);
            }
        }

        /// <summary>
        ///     設定EndCapLamp RED OutPutPattern
        /// </summary>
        /// <param name="DeOutputPattern">OutPutPattern的枚舉</param>
        private void SetLampRedOutPattern(EOutputPattern DeOutputPattern)
        {
            if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
            {
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().SetOutputPattern(DeOutputPattern);
            }
            else
            {
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed().SetMuteOutputPattern(DeOutputPattern);
            }
        }

        /// <summary>
        ///     設定EndCapLamp Orange OutPutPattern
        /// </summary>
        /// <param name="DeOutputPattern">OutPutPattern的枚舉</param>
        private void SetLampOrangeOutPattern(EOutputPattern DeOutputPattern)
        {
            if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
            {
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().SetOutputPattern(DeOutputPattern);
            }
            else
            {
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange().SetMuteOutputPattern(DeOutputPattern);
            }
        }

        /// <summary>
        ///     設定EndCapLamp Green OutPutPattern
        /// </summary>
        /// <param name="DeOutputPattern">OutPutPattern的枚舉</param>
        private void SetLampGreenOutPattern(EOutputPattern DeOutputPattern)
        {
            if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
            {
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().SetOutputPattern(DeOutputPattern);
            }
            else
            {
                CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen().SetMuteOutputPattern(DeOutputPattern);
            }
        }


        /// <summary>
        ///     AUX, Lamp Red,Orange,Green 圖表切換 Command
        /// </summary>
        private ICommand cmd_AreaSetChart;

        public ICommand Cmd_AreaSetChart
        {
            get
            {
                if (this.cmd_AreaSetChart == null)
                {
                    this.cmd_AreaSetChart = new RelayCommand(Cmd_AreaSetChartExecute);
                }

                return this.cmd_AreaSetChart;
            }
        }

        private void Cmd_AreaSetChartExecute()
        {
            // Keeps IsEnableMuteAreaSetChart opposite to IsDesignateChart, then redraws so the
            // chart matches the choice.
            if (!this.IsDesignateChart)
            {
               
                    this.IsEnableMuteAreaSetChart = true;
               

            }
            else
            {
                this.IsEnableMuteAreaSetChart = false;
            }

            if (this.DrawGraphCallBack != null)
            {
                this.DrawGraphCallBack();
            }
        }
        /// <summary>
        ///     圖表別
        /// </summary>
        private IEnumerable<CGraphViewTypeInfo> _graphViewType;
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

        /// <summary>
        ///     選擇的圖表別
        /// </summary>
        private EGraphViewType selectGraphViewType;
        public EGraphViewType SelectGraphViewType
        {
            get
            {
                return this.selectGraphViewType;
            }
            set
            {
                this.selectGraphViewType = value;
                // The selection is copied into DclGraphViewType before notifying.
                this.DclGraphViewType = this.selectGraphViewType;
                this.RaisePropertyChanged("SelectGraphViewType");
            }
        }

        public delegate List<string> TeachInArea();
        /// <summary>
        /// Supplied by the view for teach-in. Cmd_ConfirmZoneExe calls it only when IsSetManual is
        /// false, and falls back to an all-"0" list when it is null.
        /// </summary>
        public TeachInArea GetTeachInAreaCallback;

        /// <summary>
        /// Loads only the option lists and default selections. The zone arrays, output settings and
        /// editable state come from InitData, which must run before any zone command. The beam
        /// count used here is that of the channel selected at construction time.
        /// </summary>
        public CAuxEndCapLampViewModel()
        {
            //他功能 - 詳細設定 Out OpeMode塊 Data
            this.OutOpeMode = COutOpeModeInfo.Create(CMainWindowViewModel.IsRRSensor(0));

            //其他功能 - 詳細設定 Out Pattern塊  Data
            this.AuxOutPattern = CAuxOutPatternInfo.Create();
            this.EcrOutPattern = CEcrOutPatternInfo.Create();

            int intChannelIndex = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int iTempBeamNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(intChannelIndex).DiBeamsNum;
            // ListBeams is built here so the beam pickers have entries even before InitData runs.
            this.makeShowBeamsList();
            //遮光區塊功能狀態
            this.IsEnabledFuncSetting = true;
            // Manual mode is the starting state. Through its setter it also enables mute-area
            // editing and the close button, and the false passed to IsSetTeach is forwarded to
            // UpdateForControlStateDelegate.
            this.IsSetManual = true;
            this.IsSetTeach = false;

          

            //塗分區塊設定
            this.BottomBeam = "0";
            this.TopBeam = "0";
            this.SelectedBottomBeam = "0";
            this.SelectedTopBeam = "0";

            //指示區塊設定
            this.SelectedGraphBeam = iTempBeamNum.ToString("D");

            //圖表區塊設定
            this.GraphViewType = CGraphViewTypeInfo.Create();
            // The first entry produced by CGraphViewTypeInfo.Create becomes the default chart
            // type. First throws if that list is empty.
            this.SelectGraphViewType = this.GraphViewType.First().DeGraphViewType;

            if (this.DrawGraphCallBack != null)
            {
                this.DrawGraphCallBack();
            }
           
        }
        
        /// <summary>
        /// Reloads the whole view for the currently selected channel: the editable state, the
        /// specified-beam function and its zones, the AUX and lamp output settings, and the online
        /// flag. Several property assignments here write values back to the settings through their
        /// setters. RecoverStatus relies on this method to recreate the zone arrays.
        /// </summary>
        public void InitData()
        {
            int intChannelIndex = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int iTempBeamNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(intChannelIndex).DiBeamsNum;
            CSpecifiedBeamSetting clSetting = CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(intChannelIndex);

            //他功能 - 詳細設定 Out OpeMode塊 Data Update
            this.OutOpeMode = COutOpeModeInfo.Create(CMainWindowViewModel.IsRRSensor(0));
            //遮光區塊設定
            this.DstrMutLowerBeam = new string[iTempBeamNum];
            // Both arrays are recreated at the current beam count, so every channel gets arrays of
            // the right size. Zone edits that were never confirmed are lost.
            this.DstrMutUpperBeam = new string[iTempBeamNum];
            this.SelectedMuteZone = "1";


            // Editing is allowed when offline, or when online in the TEACHING_TOOL or
            // SETTING_ADMIN sensor modes.
            if (!CMainWindowViewModel.DclAppInfo.IsOffline && CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.TEACHING_TOOL && CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.SETTING_ADMIN)
            {
                this.isEditableMode = false;
            }
            else
            {
                this.isEditableMode = true;
            }
            this.RaisePropertyChanged("IsEditableMode");

            if (intChannelIndex == 0)
            {
                this.isPrimary = true;
            }

            else
            {
                this.isPrimary = false;
            }

            // IsUiEnable requires both channel 0 and editable mode. Any other channel gets false.
            if (this.isPrimary && this.isEditableMode)
            {
                this.IsUiEnable = true;
            }

            else
            {
                this.IsUiEnable = false;
            }

            // The extra initialization hook runs only in TEACHING_TOOL mode, and only when the
            // main window reports this view-model's type name as the current view.
            if (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL &&
                CMainWindowViewModel.IsSetCurrentViewDelegate(this.GetType().Name))
            {
                this.UpdateInitDelegate();
            }

            this.makeShowBeamsList();
            //圖表區塊設定
            this.SelectedGraphBeam = iTempBeamNum.ToString("D");
            //遮光區塊功能狀態
            this.IsDesignateChart = false;
            // The chart returns to the mute-area view, and zone editing follows manual mode.
            this.IsEnableMuteAreaSetChart = true;
            this.IsEnabledFuncSetting = this.isSetManual;
            this.IsEnableMutAreaSet = this.IsSetManual;
            

            // Both function flags come from the stored function setting, and IsSetFuncDisable is
            // kept as their negation.
            this.IsEnableWithoutDBFunc = clSetting.GetFuncSetting();
            this.IsSetFuncEnable = clSetting.GetFuncSetting();
            this.IsSetFuncDisable = !this.IsSetFuncEnable;

            // Both branches keep IsSetReceiving equal to the negation of IsSetInterrupt. Assigning
            // IsSetInterrupt rewrites the same state through SetIncidenceState.
            if (clSetting.GetLightReceptionSttsSetting() == ELightReceptionSttsSetting.ON_INTERRUPTED)
            {
                this.IsSetInterrupt = true;
                this.IsSetReceiving = !this.isSetInterrupt;
            }
            else
            {
                this.IsSetInterrupt = false;
                this.IsSetReceiving = !this.isSetInterrupt;
            }

            List<string> LstMuteSetting = clSetting.GetBeamSpecified();
            // With the function off, the stored beam list is replaced by 256 "0" entries before
            // decoding, so every zone comes out empty.
            if (!this.IsSetFuncEnable)
            {
                LstMuteSetting.Clear();
                for (int i = 0; i < 256; i++)
                {
                    LstMuteSetting.Add("0");
                }
                clSetting.SetBeamSpecified(LstMuteSetting);
            }
            // The same run-length decoding as RecoverStatus. For example, 5 beams "1,1,1,1,1" open
            // zone 1 at beam 1, and the check after the loop closes it at 5.
            bool bLast = true;
            int iCount = 0;
            for (int i = 0; i < iTempBeamNum; i++)
            {
                if (LstMuteSetting[i] == "0")
                {
                    if (!bLast)
                    {
                        this.DstrMutUpperBeam[iCount] = i.ToString("D");
                        bLast = true;
                        iCount += 1;
                    }
                }
                else
                {
                    if (bLast == true)
                    {
                        this.DstrMutLowerBeam[iCount] = (i + 1).ToString("D");
                        bLast = false;
                    }
                }
            }

            if (bLast == false)
            {
                this.DstrMutUpperBeam[iCount] = iTempBeamNum.ToString("D");
                iCount += 1;
            }

            for (int i = iCount; i < iTempBeamNum; i++)
            {
                this.DstrMutLowerBeam[i] = "0";
                this.DstrMutUpperBeam[i] = "0";
            }
            // The backing fields are zeroed without notification. The properties then load zone
            // 1's bounds and notify the bindings.
            this.selectedTopBeam = "0";
            this.selectedBottomBeam = "0";
            this.SelectedBottomBeam = this.DstrMutLowerBeam[0];
            this.SelectedTopBeam = this.DstrMutUpperBeam[0];
            
            this.SelectedGraphBeam = iTempBeamNum.ToString("D");

            if (this.DrawGraphCallBack != null)
            {
                this.DrawGraphCallBack();
            }

            //AUX功能顯示
            CAuxiliaryOutput clAux = CMainWindowViewModel.DclSettingParameter.GetAuxiliaryOutput();

            //EndLamp Function
            CEndCapLamp clLampRed = CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed();
            CEndCapLamp clLampOrange = CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange();
            CEndCapLamp clLampGreen = CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen();

            // DbMutSetting selects which set of settings the view shows: the normal getters when
            // false, the Mute getters when true. The setters follow the same flag, so edits go
            // back to the set that was loaded.
            if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
            {
                //在此檢查是否要反轉
                 if (clAux.GetOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED	)
                {
                    this.IsAuxRevurseOutEnable = true;
                    this.IsAuxRevurseOutDisable = false;
                }
                else
                {
                    this.IsAuxRevurseOutEnable = false;
                    this.IsAuxRevurseOutDisable = true;
                }
                // The numeric status is formatted as uppercase hex without padding so it matches
                // the map keys; 29 becomes "1D" and 10 becomes "A". Assigning the property also
                // runs SetAuxOpeMode. A status with no matching key loads as ID_0xFF, and that
                // write-back then stores 255 and switches the auxiliary function off.
                this.SelectOutOpeModeAux = GetDicOpeModeMap(clAux.GetOutputModeStts().ToString("X"));             
                // The pattern setter likewise writes the loaded pattern back through
                // SetAuxOutPutPattern.
                this.SelectOutPatternAux = clAux.GetOutputPattern();

                //EndLamp Function
                if (clLampRed.GetOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    this.IsLampRedOutLogicEnable = true;
                    this.IsLampRedOutLogicDisable = false;
                }
                else
                {
                    this.IsLampRedOutLogicEnable = false;
                    this.IsLampRedOutLogicDisable = true;
                }
                // Each lamp follows the AUX steps in order: reversal flags, mode through
                // GetDicOpeModeMap, then pattern. Each setter writes its value back to that lamp's
                // settings.
                this.SelectOutOpeModeLampRed = GetDicOpeModeMap(clLampRed.GetOutputModeStts().ToString("X"));
                this.SelectOutPatternLampRed = clLampRed.GetOutputPattern();

                if (clLampOrange.GetOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    this.IsLampOrangeOutLogicEnable = true;
                    this.IsLampOrangeOutLogicDisable = false;
                }
                else
                {
                    this.IsLampOrangeOutLogicEnable = false;
                    this.IsLampOrangeOutLogicDisable = true;
                }
                this.SelectOutOpeModeLampOrange = GetDicOpeModeMap(clLampOrange.GetOutputModeStts().ToString("X"));
                this.SelectOutPatternLampOrange = clLampOrange.GetOutputPattern();

                if (clLampGreen.GetOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    this.IsLampGreenOutLogicEnable = true;
                    this.IsLampGreenOutLogicDisable = false;
                }
                else
                {
                    this.IsLampGreenOutLogicEnable = false;
                    this.IsLampGreenOutLogicDisable = true;
                }
                this.SelectOutOpeModeLampGreen = GetDicOpeModeMap(clLampGreen.GetOutputModeStts().ToString("X"));
                this.SelectOutPatternLampGreen = clLampGreen.GetOutputPattern();
            }
            else
            {
                // The Mute half repeats the same sequence using the GetMute getters.
                if (clAux.GetMuteOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    this.IsAuxRevurseOutEnable = true;
                    this.IsAuxRevurseOutDisable = false;
                }
                else
                {
                    this.IsAuxRevurseOutEnable = false;
                    this.IsAuxRevurseOutDisable = true;
                }
                this.SelectOutOpeModeAux = GetDicOpeModeMap(clAux.GetMuteOutputModeStts().ToString("X"));             
                this.SelectOutPatternAux = clAux.GetMuteOutputPattern();

                //EndLamp Function
                if (clLampRed.GetMuteOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    this.IsLampRedOutLogicEnable = true;
                    this.IsLampRedOutLogicDisable = false;
                }
                else
                {
                    this.IsLampRedOutLogicEnable = false;
                    this.IsLampRedOutLogicDisable = true;
                }
                this.SelectOutOpeModeLampRed = GetDicOpeModeMap(clLampRed.GetMuteOutputModeStts().ToString("X"));
                this.SelectOutPatternLampRed = clLampRed.GetMuteOutputPattern();

                if (clLampOrange.GetMuteOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    this.IsLampOrangeOutLogicEnable = true;
                    this.IsLampOrangeOutLogicDisable = false;
                }
                else
                {
                    this.IsLampOrangeOutLogicEnable = false;
                    this.IsLampOrangeOutLogicDisable = true;
                }
                this.SelectOutOpeModeLampOrange = GetDicOpeModeMap(clLampOrange.GetMuteOutputModeStts().ToString("X"));
                this.SelectOutPatternLampOrange = clLampOrange.GetMuteOutputPattern();

                if (clLampGreen.GetMuteOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    this.IsLampGreenOutLogicEnable = true;
                    this.IsLampGreenOutLogicDisable = false;
                }
                else
                {
                    this.IsLampGreenOutLogicEnable = false;
                    this.IsLampGreenOutLogicDisable = true;
                }
                this.SelectOutOpeModeLampGreen = GetDicOpeModeMap(clLampGreen.GetMuteOutputModeStts().ToString("X"));
                this.SelectOutPatternLampGreen = clLampGreen.GetMuteOutputPattern();
            }

            //線上標示
            if (CMainWindowViewModel.DclAppInfo.IsOffline)
            {
                // IsOnline is the inverse of DclAppInfo.IsOffline at load time.
                this.IsOnline = false;
            }
            else
            {
                this.IsOnline = true;
            }
            

        }
        /// <summary>
        /// Rebuilds the option lists through their Create methods: graph view types, operation
        /// modes, and AUX and lamp patterns. It then reloads the AUX and lamp selections from the
        /// settings. Unlike InitData, it leaves the zone arrays and the specified-beam state
        /// untouched.
        /// </summary>
        public void UpdateLangData()
        {
            int intChannelIndex = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int iTempBeamNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(intChannelIndex).DiBeamsNum;
            CSpecifiedBeamSetting clSetting = CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(intChannelIndex);


            //圖表區塊設定
            var tempView = this.SelectGraphViewType;
            // The selection is saved before the list is replaced and restored afterwards, so
            // rebuilding the list keeps the chosen chart type.
            this.GraphViewType = CGraphViewTypeInfo.Create();
            this.SelectGraphViewType = tempView;

            if (this.DrawGraphCallBack != null)
            {
                this.DrawGraphCallBack();
            }

            // While the view's static background worker is busy, a fresh incident light level
            // request is sent through DclIFU.
            if (SDManager2.View.CAuxEndCapLamp.m_DclWorker != null && SDManager2.View.CAuxEndCapLamp.m_DclWorker.IsBusy)
            {
                CMainWindowViewModel.DclIFU.RequestIncidentLightLv();
            }
            //他功能 - 詳細設定 Out OpeMode塊 Data Update
            this.OutOpeMode = COutOpeModeInfo.Create(CMainWindowViewModel.IsRRSensor(0));
            //其他功能 - 詳細設定 Out Pattern塊  Data
            this.AuxOutPattern = CAuxOutPatternInfo.Create();
            this.EcrOutPattern = CEcrOutPatternInfo.Create();
           
            //AUX功能顯示
            CAuxiliaryOutput clAux = CMainWindowViewModel.DclSettingParameter.GetAuxiliaryOutput();

            //EndLamp Function
            CEndCapLamp clLampRed = CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampRed();
            CEndCapLamp clLampOrange = CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampOrange();
            CEndCapLamp clLampGreen = CMainWindowViewModel.DclSettingParameter.GetEndCapLampInfo().GetEndCapLampGreen();

            // The same reload as in InitData, including the write-back that each setter performs.
            if (!CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
            {
                if ( clAux.GetOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    this.IsAuxRevurseOutEnable = true;
                    this.IsAuxRevurseOutDisable = false;
                }
                else
                {
                    this.IsAuxRevurseOutEnable = false;
                    this.IsAuxRevurseOutDisable = true;
                }
                this.SelectOutOpeModeAux = GetDicOpeModeMap(clAux.GetOutputModeStts().ToString("X"));
                this.SelectOutPatternAux = clAux.GetOutputPattern();

                //EndLamp Function
                if (clLampRed.GetOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    this.IsLampRedOutLogicEnable = true;
                    this.IsLampRedOutLogicDisable = false;
                }
                else
                {
                    this.IsLampRedOutLogicEnable = false;
                    this.IsLampRedOutLogicDisable = true;
                }
                this.SelectOutOpeModeLampRed = GetDicOpeModeMap(clLampRed.GetOutputModeStts().ToString("X"));
                this.SelectOutPatternLampRed = clLampRed.GetOutputPattern();

                if (clLampOrange.GetOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    this.IsLampOrangeOutLogicEnable = true;
                    this.IsLampOrangeOutLogicDisable = false;
                }
                else
                {
                    this.IsLampOrangeOutLogicEnable = false;
                    this.IsLampOrangeOutLogicDisable = true;
                }
                this.SelectOutOpeModeLampOrange = GetDicOpeModeMap(clLampOrange.GetOutputModeStts().ToString("X"));
                this.SelectOutPatternLampOrange = clLampOrange.GetOutputPattern();

                if (clLampGreen.GetOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    this.IsLampGreenOutLogicEnable = true;
                    this.IsLampGreenOutLogicDisable = false;
                }
                else
                {
                    this.IsLampGreenOutLogicEnable = false;
                    this.IsLampGreenOutLogicDisable = true;
                }
                this.SelectOutOpeModeLampGreen = GetDicOpeModeMap(clLampGreen.GetOutputModeStts().ToString("X"));
                this.SelectOutPatternLampGreen = clLampGreen.GetOutputPattern();
            }
            else
            {

                if (clAux.GetMuteOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    this.IsAuxRevurseOutEnable = true;
                    this.IsAuxRevurseOutDisable = false;
                }
                else
                {
                    this.IsAuxRevurseOutEnable = false;
                    this.IsAuxRevurseOutDisable = true;
                }
                this.SelectOutOpeModeAux = GetDicOpeModeMap(clAux.GetMuteOutputModeStts().ToString("X"));
                this.SelectOutPatternAux = clAux.GetMuteOutputPattern();

                //EndLamp Function
                if (clLampRed.GetMuteOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    this.IsLampRedOutLogicEnable = true;
                    this.IsLampRedOutLogicDisable = false;
                }
                else
                {
                    this.IsLampRedOutLogicEnable = false;
                    this.IsLampRedOutLogicDisable = true;
                }
                this.SelectOutOpeModeLampRed = GetDicOpeModeMap(clLampRed.GetMuteOutputModeStts().ToString("X"));
                this.SelectOutPatternLampRed = clLampRed.GetMuteOutputPattern();

                if (clLampOrange.GetMuteOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    this.IsLampOrangeOutLogicEnable = true;
                    this.IsLampOrangeOutLogicDisable = false;
                }
                else
                {
                    this.IsLampOrangeOutLogicEnable = false;
                    this.IsLampOrangeOutLogicDisable = true;
                }

                this.SelectOutOpeModeLampOrange = GetDicOpeModeMap(clLampOrange.GetMuteOutputModeStts().ToString("X"));
                this.SelectOutPatternLampOrange = clLampOrange.GetMuteOutputPattern();

                if (clLampGreen.GetMuteOutputLogicSetting() == EOutputLogicSetting.REVERSAL_ENABLED)
                {
                    this.IsLampGreenOutLogicEnable = true;
                    this.IsLampGreenOutLogicDisable = false;
                }
                else
                {
                    this.IsLampGreenOutLogicEnable = false;
                    this.IsLampGreenOutLogicDisable = true;
                }
                this.SelectOutOpeModeLampGreen = GetDicOpeModeMap(clLampGreen.GetMuteOutputModeStts().ToString("X"));
                this.SelectOutPatternLampGreen = clLampGreen.GetMuteOutputPattern();
            }
        }

        /// <summary>
        /// 拿出在ERROR STATUS顯示的Ope Mode 枚舉 Value
        /// </summary>
        /// <param name="key">HEX字串</param>
        /// <returns>Ope枚舉index</returns>
        public EOutOpeMode GetDicOpeModeMap(string key)
        {
            // Maps an uppercase, unpadded hex string to its mode. For example, "1D" gives ID_0x1D,
            // while "7" has no key and gives ID_0xFF. The reassignment is needed because
            // TryGetValue sets the out value to the enum's default when the key is missing.
            EOutOpeMode DeOpeEnum = EOutOpeMode.ID_0xFF;
            if (!DdicOutOpeModeMap.TryGetValue(key, out DeOpeEnum))
            {
                DeOpeEnum = EOutOpeMode.ID_0xFF;
            }
            return DeOpeEnum;
        }
        /// <summary>
        /// Reports whether the zones being edited differ from the stored specified-beam list. The
        /// comparison happens only while IsDesignatedMode is Visible and the stored function
        /// setting is on; otherwise it returns false.
        /// </summary>
        public bool IsEdit()
        {
            bool dbIsEdit = false;
            if (this.IsDesignatedMode == Visibility.Visible)
            {
                //更新資料      
                int intChannelIndex = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                int iTempBeamNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(intChannelIndex).DiBeamsNum;
                CSpecifiedBeamSetting clSetting = CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(intChannelIndex);
                if (clSetting.GetFuncSetting())
                {
                    //Mute Beam Area Update
                    string[] TempMutLowerBeam = new string[iTempBeamNum];
                    string[] TempMutUpperBeam = new string[iTempBeamNum];
                    List<string> LstMuteSetting = clSetting.GetBeamSpecified();

                    // Decodes the stored list into temporary arrays, the same way InitData fills
                    // the live ones.
                    bool bLast = true;
                    int ICount = 0;
                    for (int i = 0; i < iTempBeamNum; i++)
                    {
                        if (LstMuteSetting[i] == "0")
                        {
                            if (!bLast)
                            {
                                TempMutUpperBeam[ICount] = i.ToString("D");
                                bLast = true;
                                ICount += 1;
                            }
                        }
                        else
                        {
                            if (bLast == true)
                            {
                                TempMutLowerBeam[ICount] = (i + 1).ToString("D");
                                bLast = false;
                            }
                        }
                    }

                    if (bLast == false)
                    {
                        TempMutUpperBeam[ICount] = iTempBeamNum.ToString("D");
                        ICount += 1;
                    }

                    // ICount also advances once for each padded slot, so it ends equal to the beam
                    // count and the comparison below covers every slot.
                    for (int i = ICount; i < iTempBeamNum; i++)
                    {
                        TempMutLowerBeam[i] = "0";
                        TempMutUpperBeam[i] = "0";
                        ICount += 1;
                    }
                    // Compares the strings slot by slot, and the first mismatch in either bound
                    // ends the loop with true. For example, stored zone 2..3 against edited 2..4
                    // differs at the top bound of slot 0.
                    for (Int32 count = 0; count < ICount; count++)
                    {
                        if (!this.DstrMutLowerBeam[count].Equals(TempMutLowerBeam[count]))
                        {
                            dbIsEdit = true;
                            break;
                        }
                        if (!this.DstrMutUpperBeam[count].Equals(TempMutUpperBeam[count]))
                        {
                            dbIsEdit = true;
                            break;
                        }
                    }
                }
            }
            return dbIsEdit;
        }

        private bool isOnline;
        /// <summary>
        /// InitData sets this from DclAppInfo.IsOffline. The setter has no effect beyond notifying.
        /// </summary>
        public bool IsOnline
        {
            get
            {
                return this.isOnline;
            }
            set
            {
                this.isOnline = value;
                this.RaisePropertyChanged("IsOnline");
            }
        }
        #endregion
    }
}
