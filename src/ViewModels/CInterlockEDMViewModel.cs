/*
 * Presents and edits the contact-monitoring (EDM) and start/restart interlock settings held in
 * CMainWindowViewModel.DclSettingParameter. Each of these values exists twice in the settings,
 * once for use with the mute function and once without. Every read and write picks its slot from
 * GetMutFunc().DbMutSetting at that moment. InitData must be called to load the page: it decides
 * whether the page can be edited and copies the settings into paired Enable/Disable flags. EDM
 * changes are written as soon as a flag becomes true, while interlock changes are written by the
 * OnChangedStart and OnChangedRestart commands.
 */
using System;
using System.Windows.Input;
using SDManager2.Common;
using SDManager2.Common.Data;
using SDManager2.ViewModels.Parameter;

namespace SDManager2.ViewModels
{
    public class CInterlockEDMViewModel : CViewModelBase
    {
        #region Field
        /// <summary>
        /// Each Enable/Disable pair backs two radio buttons. Both sides are stored separately and
        /// are kept opposite only by InitData and the bound controls.
        /// </summary>
        private bool isEDMEnable;
        private bool isEDMDisable;

        private double allowableDelayTimeForSlider;
        private string allowableDelayTime;

        private bool isInterlockStartEnable;
        private bool isInterlockStartDisable;

        private ICommand onChangedStart; // 起動時インターロック
        private ICommand onChangedRestart; // Restartインターロック
        #endregion

        #region Property
        public bool IsEDMEnable
        {
            get { return this.isEDMEnable; }
            set
            {
                isEDMEnable = value;
                RaisePropertyChanged("IsEDMEnable");
                // Only the side that becomes true writes, so one toggle causes one write: true
                // here, or false from IsEDMDisable. Clearing this flag writes nothing.
                if (isEDMEnable)
                {
                    // The mute setting is read on every write, so the value goes to the mute slot
                    // or the normal slot as that setting stands now.
                    bool bMuteFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting;
                   
                    if (bMuteFunc)
                    {
                        CMainWindowViewModel.DclSettingParameter.GetEDMSetting().SetMuteEDM(true);
                        
                    }
                    else
                    { 
                        CMainWindowViewModel.DclSettingParameter.GetEDMSetting().SetEDM(true);

                    }
                }

               

            }
        }

        public bool IsEDMDisable
        {
            get { return this.isEDMDisable; }
            set
            {
                isEDMDisable = value;
                RaisePropertyChanged("IsEDMDisable");
                // Mirror of IsEDMEnable: becoming true stores EDM off, in the slot chosen by the
                // current mute setting.
                if (isEDMDisable)
                {
                    bool bMuteFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting;

                    if (bMuteFunc)
                    {
                        CMainWindowViewModel.DclSettingParameter.GetEDMSetting().SetMuteEDM(false);

                    }
                    else
                    {
                        CMainWindowViewModel.DclSettingParameter.GetEDMSetting().SetEDM(false);

                    }
                }
            }
        }

        public double AllowableDelayTimeForSlider
        {
            get { return this.allowableDelayTimeForSlider; }
            set
            {
                // Rounds to one decimal through text and keeps the rounded number, so 2.46 becomes
                // "2.5" and 2.5. Both formatting and Double.Parse use the current culture, so the
                // round trip agrees.
                string sValue = value.ToString("F1"); // 1桁で四捨五入
                allowableDelayTimeForSlider = Double.Parse(sValue);
                // The text property gets the same rounded text, so the displayed value follows the
                // slider.
                AllowableDelayTime = sValue;
                RaisePropertyChanged("AllowableDelayTimeForSlider");
            }
        }

        public string AllowableDelayTime
        {
            get { return allowableDelayTime; }
            set
            {
                allowableDelayTime = value;
                RaisePropertyChanged("AllowableDelayTime");
            }
        }

        public bool IsInterlockStartEnable
        {
            get { return this.isInterlockStartEnable; }
            set
            {
                // Only the view state changes here; the settings are written when OnChangedStart
                // runs.
                isInterlockStartEnable = value;
                RaisePropertyChanged("IsInterlockStartEnable");
               
            }
        }

        public bool IsInterlockStartDisable
        {
            get { return this.isInterlockStartDisable; }
            set
            {
                isInterlockStartDisable = value;
                RaisePropertyChanged("IsInterlockStartDisable");
            }
        }

        public ICommand OnChangedStart
        {
            get
            {
                if (this.onChangedStart == null)
                {
                    this.onChangedStart = new RelayCommand(OnChangedStartExe);
                }
                return onChangedStart;
            }
        }

        /// <summary>
        /// Stores the current start flag, so the bound radio must already have written
        /// isInterlockStartEnable before the command executes.
        /// </summary>
        private void OnChangedStartExe()
        {
            bool bMuteFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting;

            if(bMuteFunc)
            { 
                CMainWindowViewModel.DclSettingParameter.GetInterlockSetting().SetStartMuteInterlock(isInterlockStartEnable);
            }
            else
            { 
                CMainWindowViewModel.DclSettingParameter.GetInterlockSetting().SetStartInterlock(isInterlockStartEnable);
            }
            // GetType().Name is the runtime class name, here "CInterlockEDMViewModel", and is what
            // CheckFunctionLimitation receives.
            string strViewModel = this.GetType().Name;
            CFunctionLimitation functionLimitation = new CFunctionLimitation();
            functionLimitation.CheckFunctionLimitation(strViewModel);
        }

        public bool IsInterlockRestartEnable
        {
            get { return this.isInterlockRestartEnable; }
            set
            {
                // As with the start flags, setting this writes nothing; OnChangedRestart stores
                // it.
                isInterlockRestartEnable = value;
                RaisePropertyChanged("IsInterlockRestartEnable");

            }
        }

        public bool IsInterlockRestartDisable
        {
            get { return this.isInterlockRestartDisable; }
            set
            {
                isInterlockRestartDisable = value;
                RaisePropertyChanged("IsInterlockRestartDisable");
            }
        }

        public ICommand OnChangedRestart
        {
            get
            {
                if (this.onChangedRestart == null)
                {
                    this.onChangedRestart = new RelayCommand(OnChangedRestartExe);
                }
                return onChangedRestart;
            }
        }

        private bool isInterlockRestartEnable;
        private bool isInterlockRestartDisable;
        // 測定ページ操作可否フラグ
        private bool isUiEnable;
        /// <summary>
        /// 測定ページ操作可否フラグ
        /// </summary>
        public bool IsUiEnable
        {
            get { return this.isUiEnable; }
            set
            {
                isUiEnable = value;
                RaisePropertyChanged("IsUiEnable");
            }

        }


        private void OnChangedRestartExe()
        {
            // Follows the same steps as OnChangedStartExe for the restart interlock. It stores the
            // flag in the mute or normal slot, then calls CheckFunctionLimitation with this class
            // name.
            bool bMuteFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting;

            if (bMuteFunc)
            {
                CMainWindowViewModel.DclSettingParameter.GetInterlockSetting().SetRestartMuteInterlock(isInterlockRestartEnable);
            }
            else
            {
                CMainWindowViewModel.DclSettingParameter.GetInterlockSetting().SetRestartInterlock(isInterlockRestartEnable);
            }
            string strViewModel = this.GetType().Name;
            CFunctionLimitation functionLimitation = new CFunctionLimitation();
            functionLimitation.CheckFunctionLimitation(strViewModel);
        }
        #endregion

        /// <summary>
        /// Loads nothing; InitData has to be called before the page shows the stored values.
        /// </summary>
        public CInterlockEDMViewModel()
        {
        }

        public void InitData()
        {
            // The mute setting is read once here, so every value loaded below comes from the same
            // slot.
            bool bMuteFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting;
            CEDMSetting edmSetting = CMainWindowViewModel.DclSettingParameter.GetEDMSetting();
            CInterlockSetting interlockSetting = CMainWindowViewModel.DclSettingParameter.GetInterlockSetting();

            int diChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;


            //オンラインで、教示中でない場合
            //新規一時保存CH0のみ
            if ((!CMainWindowViewModel.DclAppInfo.IsOffline) && (CMainWindowViewModel.DclAppInfo.DeSensorMode != Common.Setting.ESensorMode.SETTING_ADMIN) && (CMainWindowViewModel.DclAppInfo.DeSensorMode != Common.Setting.ESensorMode.TEACHING_TOOL))
            {
                // Online outside SETTING_ADMIN and TEACHING_TOOL modes, the page is locked. Offline, or in
                // those modes, it is editable only on channel 0; for example, offline on channel 2 gives false.
                IsUiEnable = false;
            }
            else if (diChannel == 0)
            {
                IsUiEnable = true;
            }
            else
            {
                IsUiEnable = false;
            }

            if (bMuteFunc)
            {

                // Assigning the EDM flags runs their setters, which write the value just read back
                // into the same slot.
                IsEDMEnable = edmSetting.GetMuteEDM();
                IsEDMDisable = !IsEDMEnable;

                // The text is set first, then the slider setter replaces it with its one-decimal
                // form, so a stored "3" ends as "3.0". Stored text that is not a number in the
                // current culture makes Double.Parse throw.
                AllowableDelayTime = edmSetting.GetMuteAllowDelayTime();
                AllowableDelayTimeForSlider = Double.Parse(edmSetting.GetMuteAllowDelayTime());

                IsInterlockStartEnable = interlockSetting.GetStartMuteInterlock();
                IsInterlockStartDisable = !IsInterlockStartEnable;

                IsInterlockRestartEnable = interlockSetting.GetRestartMuteInterlock();
                IsInterlockRestartDisable = !IsInterlockRestartEnable;

            }
            else
            { 
                // Same loading order as the mute branch, using the normal slots of the EDM and
                // interlock settings.
                IsEDMEnable = edmSetting.GetEDM();
                IsEDMDisable = !IsEDMEnable;

                AllowableDelayTime = edmSetting.GetAllowDelayTime();
                AllowableDelayTimeForSlider = Double.Parse(edmSetting.GetAllowDelayTime());

                IsInterlockStartEnable = interlockSetting.GetStartInterlock();
                IsInterlockStartDisable = !IsInterlockStartEnable;

                IsInterlockRestartEnable = interlockSetting.GetRestartInterlock();
                IsInterlockRestartDisable = !IsInterlockRestartEnable;
            }

        }
    }
}
