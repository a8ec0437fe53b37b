/*
 * Backs the new-file dialog. The user picks a sensor special and a pitch, the matching beam-count
 * list is rebuilt through CBeamsOfHeight.Create, and the chosen entry is written into the shared
 * static CMainWindowViewModel.DclAppInfo and DclSettingParameter. Both ChangeMOS and CreateNewFile
 * read the three independent pitch flags in a fixed priority: 14, then 25, then 30. Setting
 * SelectSensorSpecials resets the pitch to 14, rebuilds the list and swaps which of two view
 * groups is shown. CreateNewFile and Cancel both end by setting CloseWindow to true.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows;

using SDManager2.Common;
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using SDManager2.ViewModels.Parameter;
using System.Windows.Controls;
using System.Printing;


namespace SDManager2.ViewModels
{
    public class CNewFileViewModel : CViewModelBase
    {
        #region ScopeOfMembers

        private bool is14Checked;

        public bool Is14Checked
        {
            get
            {
                return this.is14Checked;
            }

            set
            {
                this.is14Checked = value;
                this.RaisePropertyChanged("Is14Checked");
            }
        }

        private bool is254Checked;

        public bool Is254Checked
        {
            get
            {
                return this.is254Checked;
            }

            set
            {
                this.is254Checked = value;
                this.RaisePropertyChanged("Is254Checked");
            }
        }

        private bool is30Checked;

        public bool Is30Checked
        {
            get
            {
                return this.is30Checked;
            }

            set
            {
                this.is30Checked = value;
                this.RaisePropertyChanged("Is30Checked");
            }
        }

        private bool closeWindow;

        /// <summary>
        /// This property is used for closing the window
        /// </summary>
        public bool CloseWindow
        {
            get
            {
                return this.closeWindow;
            }

            set
            {
                this.closeWindow = value;
                this.RaisePropertyChanged("CloseWindow");
            }
        }

        /// <summary>
        /// Holds a deferred iterator from CBeamsOfHeight.Create, so every enumeration builds fresh
        /// CBeamsOfHeight objects, and SelectBeam is not the same instance as the items a bound
        /// list produces. ChangeMOS therefore resets SelectIndex to 0 alongside SelectBeam, so both
        /// refer to the first entry.
        /// </summary>
        private IEnumerable<CBeamsOfHeight> beams;
        /// <summary>
        /// 保護ビーム数リスト
        /// </summary>
        public IEnumerable<CBeamsOfHeight> Beams
        {
            get
            {
                return this.beams;
            }
            
            set
            {
                this.beams = value;
                this.RaisePropertyChanged("Beams");
            }
        }

        /// <summary>
        /// CreateNewFile reads the beam count and height through this field, so a null selection
        /// makes it throw NullReferenceException.
        /// </summary>
        private CBeamsOfHeight selectBeam;
        /// <summary>
        /// 選択している保護ビーム数
        /// </summary>
        public CBeamsOfHeight SelectBeam
        {
            get
            {
                return this.selectBeam;
            }

            set
            {
                this.selectBeam = value;
                this.RaisePropertyChanged("SelectBeam");
            }
        }

        private int selectIndex;

        public int SelectIndex
        {
            get
            {
                return this.selectIndex;
            }

            set
            {
                this.selectIndex = value;
                this.RaisePropertyChanged("SelectIndex");
            }
        }

        private IEnumerable<CSensorSpecialsInfo> sensorSpecial;

        public IEnumerable<CSensorSpecialsInfo> SensorSpecial
        {
            get
            {
                return this.sensorSpecial;
            }

            set
            {
                this.sensorSpecial = value;
                this.RaisePropertyChanged("SensorSpecial");
            }
        }

        private ESensorCreateSpecial selectSensorSpecials;

        public ESensorCreateSpecial SelectSensorSpecials
        {
            get
            {
                return this.selectSensorSpecials;
            }

            set
            {
                // Order matters here. The field is stored first so that ChangeMOS builds the list
                // for the new special. Is14Checked is forced true so that ChangeMOS takes the 14
                // branch whatever the other two flags hold, and every special therefore starts on
                // the 14-pitch list, which both the standard and RR tables provide.
                this.selectSensorSpecials = value;
                this.Is14Checked = true;
                this.ChangeMOS();
                this.ChangeVisibility(value);
                this.RaisePropertyChanged("SelectSensorSpecials");
            }
        }

        private Visibility visibilityF3SGRR;

        public Visibility VisibilityF3SGRR
        {
            get
            {
                return this.visibilityF3SGRR;
            }

            set
            {
                this.visibilityF3SGRR = value;
                this.RaisePropertyChanged("VisibilityF3SGRR");
            }
        }

        private Visibility visibilityF3SGRA;

        public Visibility VisibilityF3SGRA
        {
            get
            {
                return this.visibilityF3SGRA;
            }

            set
            {
                this.visibilityF3SGRA = value;
                this.RaisePropertyChanged("VisibilityF3SGRA");
            }
        }

        #endregion ScopeOfMembers

        // 新規ファイル作成ボタンが選択されたときのコマンド
        private ICommand _newFileCommand;

        // _cancelCommad取得
        private ICommand _cancelCommad;

        private ICommand _ChangeMOSCommand;
        
        /// <summary>
        /// Starts on pitch 14 with the standard list and layout. The selectSensorSpecials field is
        /// not assigned, so it keeps its enum default until the view sets it, and ChangeVisibility
        /// is called directly because the property setter is bypassed.
        /// </summary>
        public CNewFileViewModel()
        {
            this.Is14Checked = true;

            this.SensorSpecial = CSensorSpecialsInfo.Create();
            this.ChangeVisibility(ESensorCreateSpecial.STANDARD);

            this.Beams = CBeamsOfHeight.Create(ESensorPitch.MOS14, ESensorCreateSpecial.STANDARD);
            this.SelectBeam = this.Beams.First();
        }

        /// <summary>
        /// Created on first access and cached, so later reads return the same command instance.
        /// </summary>
        public ICommand NewFileCommad
        {
            get
            {
                if (this._newFileCommand == null)
                {
                    this._newFileCommand = new RelayCommand(this.CreateNewFile);
                }

                return this._newFileCommand;
            }
        }

        /// <summary>
        /// Builds a fresh settings object for one connected sensor from the dialog choices, and
        /// sets DiConnection to 1, which limits CAppInfo.SetSerialNumbers to channel 0. Example:
        /// pitch 14, special STANDARD and a 23-beam entry selected give a default
        /// CSettingParameter, sensor 0 set to 23 beams at MOS14, and DiProtectiveHeight 240.
        /// </summary>
        private void CreateNewFile()
        {
            // 新規ファイル作成
            CMainWindowViewModel.DclAppInfo.DiConnection = 1;

            ESensorPitch DeSensorPitch;

            // Same priority as ChangeMOS: 14 wins if set, then 25, and with neither flag set the
            // pitch falls to 30.
            if (this.Is14Checked == true)
            {
                DeSensorPitch = ESensorPitch.MOS14;
            }
            else if (this.Is254Checked == true)
            {
                DeSensorPitch = ESensorPitch.MOS25;
            }
            else
            {
                DeSensorPitch = ESensorPitch.MOS30;
            }

            // Every non-standard special maps to the RR_STANDARD parameter set. The new object
            // replaces the shared one before any GetSensorBasic(0) call below, so those calls
            // configure it rather than the previous settings.
            switch (this.SelectSensorSpecials)
            {
                case ESensorCreateSpecial.STANDARD:

                    CMainWindowViewModel.DclSettingParameter = new CSettingParameter();

                    break;
                default:

                    CMainWindowViewModel.DclSettingParameter = new CSettingParameter(ESensorSpecial.RR_STANDARD);

                    break;
            }


            // Sensor 0 is the only sensor configured, matching DiConnection being 1.
            CMainWindowViewModel.DclSettingParameter.GetSensorBasic(0).SetSensorForm(ESensorForm.TYPE4_PNP_OR_NPN_RCV);
            CMainWindowViewModel.DclSettingParameter.GetSensorBasic(0).SetBeamsNum(this.selectBeam.DiBeams);
            CMainWindowViewModel.DclSettingParameter.GetSensorBasic(0).SetPitch(DeSensorPitch);

            // The height comes from the same selected entry as the beam count, so both values come
            // from one row of a CBeamsOfHeight table.
            CMainWindowViewModel.DclAppInfo.DiProtectiveHeight = this.selectBeam.DiHeight;

            // フォーム作成でのわかる設定を設定
            // フォーム作成ではソフトバージョンなど無い
            CMainWindowViewModel.DclSettingParameter.GetSensorBasic(0).StrSensorModel = "00";

            // The string code and the enum are set together so that sensor 0's text and enum forms
            // of the special agree; all non-standard specials take the RR pair.
            switch (this.SelectSensorSpecials)
            {
                case ESensorCreateSpecial.STANDARD:

                    CMainWindowViewModel.DclSettingParameter.GetSensorBasic(0).StrSensorSpecial = "00";
                    CMainWindowViewModel.DclSettingParameter.GetSensorBasic(0).SetSensorSpecial(ESensorSpecial.STANDARD);

                    break;
                default:

                    CMainWindowViewModel.DclSettingParameter.GetSensorBasic(0).StrSensorSpecial = "83";
                    CMainWindowViewModel.DclSettingParameter.GetSensorBasic(0).SetSensorSpecial(ESensorSpecial.RR_STANDARD);

                    break;
            }
            CMainWindowViewModel.DclSettingParameter.GetSensorBasic(0).SetSensorModel(ESensorModel.OTHER);

            // Zeroed alongside the placeholder model code set above.
            CMainWindowViewModel.DclSettingParameter.GetSensorBasic(0).SetSoftwareVersion(0);
            CMainWindowViewModel.DclSettingParameter.GetSensorBasic(0).SetSoftwareModel(0);

            // 画面を閉じる
            this.CloseWindow = true;
        }


        public ICommand CancelCommad
        {
            get
            {
                if (this._cancelCommad == null)
                {
                    this._cancelCommad = new RelayCommand(this.Cancel);
                }

                return this._cancelCommad;
            }
        }

        /// <summary>
        /// cancel
        /// </summary>
        private void Cancel()
        {
            // Closes without touching the shared settings, so the existing DclSettingParameter
            // stays in place.
            this.CloseWindow = true;
        }

        #region ICommand121

        #region ChangeMOS

        /// <summary>
        /// Bound to the pitch choices; each invocation rebuilds the beam list from the current
        /// flags.
        /// </summary>
        public ICommand ChangeMOSCommand
        {
            get
            {
                if (this._ChangeMOSCommand == null)
                {
                    this._ChangeMOSCommand = new RelayCommand(this.ChangeMOS);
                }

                return this._ChangeMOSCommand;
            }
        }

        /// <summary>
        /// Rebuilds Beams for the current pitch and special and selects its first entry. First()
        /// throws InvalidOperationException when the pair has no table, because
        /// CBeamsOfHeight.Create then yields nothing; examples are pitch 25 with STANDARD and pitch
        /// 30 with RR_STANDARD.
        /// </summary>
        private void ChangeMOS()
        {
            if (this.Is14Checked == true)
            {
                this.Beams = CBeamsOfHeight.Create(ESensorPitch.MOS14, this.SelectSensorSpecials);
            }
            else if (this.Is254Checked == true)
            {
                this.Beams = CBeamsOfHeight.Create(ESensorPitch.MOS25, this.SelectSensorSpecials);
            }
            else
            {
                this.Beams = CBeamsOfHeight.Create(ESensorPitch.MOS30, this.SelectSensorSpecials);
            }

            this.SelectBeam = this.Beams.First();
            this.SelectIndex = 0;
        }

        #endregion ChangeMOS

        #region ChangeVisibility

        /// <summary>
        /// Shows the F3SGRA group only for STANDARD and the F3SGRR group for every other special.
        /// Hidden, unlike Collapsed, keeps the hidden group's layout space.
        /// </summary>
        private void ChangeVisibility(ESensorCreateSpecial DeSensorCreateSpecial)
        {
            switch (DeSensorCreateSpecial)
            {
                case ESensorCreateSpecial.STANDARD:
                    this.VisibilityF3SGRA = Visibility.Visible;
                    this.VisibilityF3SGRR = Visibility.Hidden;

                    break;
                default:
                    this.VisibilityF3SGRA = Visibility.Hidden;
                    this.VisibilityF3SGRR = Visibility.Visible;

                    break;
            }
        }

        #endregion ChangeVisibility

        #endregion ICommand121
    }
}
