/*
 * Drives the warning zone settings screen for the currently selected sensor channel, using the
 * shared CMainWindowViewModel state for the channel number, settings and warning messages.
 * InitData and UpdateFunc fill the bottom and top beam fields, either from the stored setting or
 * from the radio selection held in DenCurSel. OnChangedFunc feeds radio changes into UpdateFunc.
 * WarZoneConfirmZoneExe turns the manual range or the teach-in pattern into a beam count and
 * stores it only when CheckLimitation accepts it against the fixed, muting, floating and reduced
 * settings of every connected sensor. RecoverStatus reloads the device-side copy through the same
 * check, and DrawGraphCallBack redraws the chart after these steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using SDManager2.Common;
using SDManager2.Common.Setting;
using SDManager2.Common.Data;
using SDManager2.View;
using SDManager2.ViewModels.Parameter;
using SDManager2.Properties;
using System.Windows;
using System.IO;
using System.Windows.Forms;
using System.Windows.Documents;
using System.Printing;

namespace SDManager2.ViewModels
{
    /// <summary>
    /// Zone Setting画面用の処理を実装するクラス
    /// </summary>
    public class CWarningZoneViewModel : CViewModelBase
    {
        /// <summary>
        /// 固定ブランキング数
        /// </summary>
        private const int NUM_OF_FIX_ARIAS = 3;

        /// <summary>
        /// 固定エリアのポジション
        /// </summary>
        private enum EFixArias
        {
            /// <summary>
            /// The values 0 to 2 match the fixed-area indices 0 to NUM_OF_FIX_ARIAS - 1 that
            /// CheckLimitation loops over for each sensor.
            /// </summary>
            ARIA_1 = 0,
            ARIA_2,
            ARIA_3
        }

        /// <summary>
        /// チャート描画
        /// </summary>
        public delegate void DrawGraph();

        /// <summary>
        /// Teach-inエリア取得
        /// </summary>
        public delegate List<string> TeachInArea();

        /// <summary>
        /// 初期化更新
        /// </summary>
        public delegate void UpdateInit();

        /// <summary>
        /// チャートを描画する
        /// </summary>
        public DrawGraph DrawGraphCallBack;

        /// <summary>
        /// Holds the choices for the zone type radio buttons. The constructor and UpdateLangData
        /// each replace it with a fresh CWarningZoneTypeInfo.Create() list.
        /// </summary>
        private IEnumerable<CWarningZoneTypeInfo> _warningZoneType;

        /// <summary>
        /// IsEdit reads this backing field directly and compares it against the stored setting for
        /// the channel.
        /// </summary>
        private EWarningZoneType selectWarningZoneType;

        private IEnumerable<CGraphViewTypeInfo> _graphViewType;

        private EGraphViewType selectGraphViewType;

        private bool isUiEnable;

        private bool isEnableWithoutFunc;

        // Set上下エリア：MANUAL 2013_0710
        public bool isSetManual;

        /// <summary>
        /// Supplies one "1"/"0" entry per beam in teach mode. WarZoneConfirmZoneExe indexes it from
        /// 0 up to the beam count minus one, so it must hold at least that many entries.
        /// </summary>
        public TeachInArea GetTeachInAreaCallback;

        // Set上下エリア：MANUAL 2013_0710
        public bool isSetTeach;

        // 上下のエリアのenable,disableを決める
        // 確認するためにviewmodelにいれました。 2013_0730
        // 機能のenable/disableのときはtrue、enbled_upper,enbled_lowerのときはfalse
        private bool isEnableAreaSet;

        public bool isDesignateChart;

        private string selectedBottomBeam;

        private string selectedTopBeam;

        // 項目追加 for GUIxt検査#19 2013-06-17
        public UpdateInit UpdateInitDelegate = new UpdateInit(() => { });

        /// <summary>
        /// Beam numbers as strings, "1" up to the channel's beam count. makeShowBeamsList rebuilds
        /// it.
        /// </summary>
        private List<string> m_DclListBeams;

        private bool isEnableAreaSetChart;

        // 上下のエリアのenable,disableを決める
        // 確認するためにviewmodelにいれました。 2013_0730
        // 機能のenable/disableのときはtrue、enbled_upper,enbled_lowerのときはfalse
        private bool isEnableBottomBeam;

        // 上下のエリアのenable,disableを決める
        // 確認するためにviewmodelにいれました。 2013_0730
        // 機能のenable/disableのときはtrue、enbled_upper,enbled_lowerのときはfalse
        private bool isEnableTopBeam;

        /// <summary>
        /// A numeric string. UpdateFunc parses it and clamps it to the beam count before redrawing.
        /// </summary>
        private string selectedGraphBeam;

        /// <summary>
        /// The zone type that this view model last applied. OnChangedFunc compares new radio values
        /// against it, and UpdateFunc copies it into SelectWarningZoneType, so it must be set
        /// before UpdateFunc runs.
        /// </summary>
        private EWarningZoneType DenCurSel;

        /// <summary>
        /// Created on first read and then reused, unlike the other two command fields.
        /// </summary>
        private ICommand cmd_AreaSetChart;

        
        // 20130528 GUI修正 追加
        private ICommand recoverStatusCommand;

        private ICommand warZoneConfirmZone;
        // 20130528 GUI修正 追加

        

        private bool isOnline;

        /// <summary>
        /// Warning Zone 設定のタイプ
        /// </summary>
        public IEnumerable<CWarningZoneTypeInfo> WarningZoneType
        {
            get
            {
                return _warningZoneType;
            }
            set
            {
                _warningZoneType = value;
                RaisePropertyChanged("WarningZoneType");
            }
        }

        /// <summary>
        /// Warning Zone 設定のタイプ選択
        /// </summary>
        public EWarningZoneType SelectWarningZoneType
        {
            get { return selectWarningZoneType; }
            set
            {
                selectWarningZoneType = value;
                RaisePropertyChanged("SelectWarningZoneType");
            }
        }

        /// <summary>
        /// Graph View 設定のタイプ
        /// </summary>
        public IEnumerable<CGraphViewTypeInfo> GraphViewType
        {
            get
            {
                return _graphViewType;
            }
            set
            {
                _graphViewType = value;
                RaisePropertyChanged("GraphViewType");
            }
        }

        /// <summary>
        /// Graph View 設定のタイプ選択
        /// </summary>
        public EGraphViewType SelectGraphViewType
        {
            get { return selectGraphViewType; }
            set
            {
                selectGraphViewType = value;
                RaisePropertyChanged("SelectGraphViewType");
            }
        }

        /// <summary>
        /// 入力UI操作Enable
        /// </summary>
        public bool IsUiEnable
        {
            get { return isUiEnable; }
            set
            {
                isUiEnable = value;
                RaisePropertyChanged("IsUiEnable");
            }
        }

        /// <summary>
        /// Blanking(Zone) 機能のEnable
        /// </summary>
        public bool IsEnableWithoutFunc
        {
            get { return isEnableWithoutFunc; }
            set
            {
                isEnableWithoutFunc = value;
                RaisePropertyChanged("IsEnableWithoutFunc");
            }
        }

        // Set上下エリア：MANUAL 2013_0710 start Whiteboard No.8
        public bool IsSetManual
        {
            get
            {
                return isSetManual;
            }
            set
            {
                isSetManual = value;
                // Set上下エリア：Disabled 2013_0710 Whiteboard No.9
                IsEnableAreaSet = isSetManual;

                RaisePropertyChanged("IsSetManual");
            }
        }
        // Set上下エリア：MANUAL 2013_0710 end

        public bool IsSetTeach
        {
            get
            {
                return isSetTeach;
            }
            set
            {
                isSetTeach = value;
                // Passes the teach state to the main window on every set, including the assignment
                // made in the constructor.
                CMainWindowViewModel.UpdateForControlStateDelegate((bool)isSetTeach);

                RaisePropertyChanged("IsSetTeach");
            }
        }

        /// <summary>
        /// 上下のエリアのEnable
        /// </summary>
        public bool IsEnableAreaSet
        {
            get { return isEnableAreaSet; }
            set
            {
                isEnableAreaSet = value;
                RaisePropertyChanged("IsEnableAreaSet");
            }
        }

        /// <summary>
        /// Area設定欄のどこにアテンションにするか
        /// </summary>
        public bool IsDesignateChart
        {
            get
            {
                return isDesignateChart;
            }
            set
            {
                isDesignateChart = value;
                RaisePropertyChanged("IsDesignateChart");
            }
        }

        // 項目追加 for GUIxt検査#19 2013-06-17 start
        /// <summary>
        /// 現在選択されているビーム番号（下限）
        /// </summary>
        public string SelectedBottomBeam
        {
            get { return selectedBottomBeam; }
            set
            {
                selectedBottomBeam = value;
                RaisePropertyChanged("SelectedBottomBeam");
            }
        }

        /// <summary>
        /// 現在選択されているビーム番号（上限）
        /// </summary>
        public string SelectedTopBeam
        {
            get { return selectedTopBeam; }
            set
            {
                selectedTopBeam = value;
                RaisePropertyChanged("SelectedTopBeam");
            }
        }
        // 項目追加 for GUIxt検査#19 2013-06-17 end 

        public List<string> ListBeams
        {
            get { return m_DclListBeams; }
            set
            {
                m_DclListBeams = value;
                RaisePropertyChanged("ListBeams");
            }
        }

        public bool IsEnableAreaSetChart
        {
            get
            {
                return isEnableAreaSetChart;
            }
            set
            {
                isEnableAreaSetChart = value;
                RaisePropertyChanged("IsEnableAreaSetChart");
            }
        }
        public bool IsEnableBottomBeam
        {
            get
            {
                return isEnableBottomBeam;
            }
            set
            {
                isEnableBottomBeam = value;
                RaisePropertyChanged("IsEnableBottomBeam");
            }
        }

        public bool IsEnableTopBeam
        {
            get
            {
                return isEnableTopBeam;
            }
            set
            {
                isEnableTopBeam = value;
                RaisePropertyChanged("IsEnableTopBeam");
            }
        }


        /// <summary>
        /// List<string> 作成する
        /// </summary>
        private void makeShowBeamsList()
        {
            // The beam count comes from the sensor on the currently selected channel. For example,
            // 4 beams give "1","2","3","4", and 0 beams give an empty list.
            int iChNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int beamNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iChNum).DiBeamsNum;

            List<string> dclListBeams = new List<string>();
            for (int i = 1; i <= beamNum; i++)
            {
                dclListBeams.Add(i.ToString());
            }
            // A new list instance is assigned each time, so the setter raises the change and bound
            // beam selectors pick up the new range.
            this.ListBeams = dclListBeams;
        }

        /// <summary>
        /// グラフ表示ビーム
        /// </summary>
        public string SelectedGraphBeam
        {
            get
            {
                return selectedGraphBeam;
            }
            set
            {
                selectedGraphBeam = value;
                RaisePropertyChanged("SelectedGraphBeam");
            }
        }

        public CWarningZoneViewModel()
        {
            int iChNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int beamNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iChNum).DiBeamsNum;
            // The graph beam starts at the highest beam number, for example "16" for a 16-beam
            // sensor.
            SelectedGraphBeam = beamNum.ToString("D");

            WarningZoneType = CWarningZoneTypeInfo.Create();

            GraphViewType = CGraphViewTypeInfo.Create();
            // First() throws if CGraphViewTypeInfo.Create() returns an empty sequence.
            SelectGraphViewType = this.GraphViewType.First().DeGraphViewType;

            this.makeShowBeamsList();
            // Manual mode is the default. Its setter already turns IsEnableAreaSet on, and the
            // later assignment sets it again.
            this.IsSetManual = true;
            this.IsSetTeach = false;
            this.IsDesignateChart = false;
            this.IsEnableWithoutFunc = true;
            IsEnableAreaSetChart = true;
            IsEnableAreaSet = true;
            // Loading the stored type here means an OnChangedFunc call that repeats the stored
            // type does not trigger UpdateFunc.
            DenCurSel = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(iChNum).GetWarningZoneType();
            


        }


        /// <summary>
        /// データを初期化、エリアに入るビーム区画はDraw
        /// </summary>
        public void InitData()
        {
            int iChNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int beamNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iChNum).DiBeamsNum;
            
            // SIL4 拡張対象
            CSensorBasic sbinfo = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iChNum);
            // Input is locked when the app is online in any mode other than TEACHING_TOOL or
            // SETTING_ADMIN. It is also locked whenever the sensor's DeSensorSpecial is BRASATRO,
            // even offline.
            if (((!CMainWindowViewModel.DclAppInfo.IsOffline) &&
                (CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.TEACHING_TOOL) &&
                (CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.SETTING_ADMIN)) ||
                (sbinfo.DeSensorSpecial == ESensorSpecial.BRASATRO))
            {
                this.IsUiEnable = false;
            }
            else
            {
                this.IsUiEnable = true;
            }

            // UpdateInitDelegate runs only in TEACHING_TOOL mode, and only when the main window
            // reports this view as the current one.
            if (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL &&
                CMainWindowViewModel.IsSetCurrentViewDelegate(this.GetType().Name))
            {
                UpdateInitDelegate();
            }

            // スライダー、ラジオボタン表示更新
            SelectWarningZoneType = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(iChNum).GetWarningZoneType();

            // Area Chart 変数も更新
            DenCurSel = SelectWarningZoneType;

            // The stored beam count is kept as a string, and int.Parse throws if it is not
            // numeric.
            int nChangeData = int.Parse(CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(iChNum).GetWarningZoneBeamNum());

            // 項目追加 for GUIxt検査#19 2013-06-17
            // List<string>作成する
            makeShowBeamsList();
            // 項目追加 for GUIxt検査#19 2013-06-17 start
            // ビーム番号表示の更新
            if (SelectWarningZoneType == EWarningZoneType.DISABLED) // 機能無効
            {
                this.SelectedBottomBeam = "0";
                this.IsEnableBottomBeam = false;
                this.SelectedTopBeam = "0";
                this.IsEnableTopBeam = false;
            }
            else if (SelectWarningZoneType == EWarningZoneType.ENABLED_LOWER) // LOWER ZONE機能
            {
                // A lower zone always starts at beam 1, so only the top is editable. The top shows
                // the stored count; a count of 5 gives the range 1..5.
                this.SelectedBottomBeam = "1";
                this.IsEnableBottomBeam = false;
                SelectedTopBeam = (nChangeData).ToString("D");
                this.IsEnableTopBeam = true;
            }
            else
            {
                // An upper zone always ends at the last beam, and the bottom is derived from the
                // count. With beamNum 20 and a count of 5, the bottom is 20 - 5 + 1 = 16, giving
                // 16..20. A count of 0 shows "0" rather than 21.
                if (nChangeData == 0) 
                {
                    this.SelectedBottomBeam = "0";
                }
                else
                {
                    this.SelectedBottomBeam = (beamNum - nChangeData + 1).ToString("D");    
                }
                this.IsEnableBottomBeam = true;
                this.SelectedTopBeam = beamNum.ToString("D");
                this.IsEnableTopBeam = false;
            }
            // 項目追加 for GUIxt検査#19 2013-06-17 end

            this.SelectedGraphBeam = beamNum.ToString("D");

            // Blanking (Area) チャートを表示する
            if (DrawGraphCallBack != null)
            {
                // The chart callback is optional and is skipped when no view has attached one.
                DrawGraphCallBack();
            }

            // Area設定欄のどこにアテンションにするか
            IsEnableAreaSetChart = true;

            //------------------------------------------------------------------------------------------
            // オフライン中のRecoverを実施するとエラーが発生していたので、エラー回避を行ないました。
            // 20130623
            //---------------------
            if (CMainWindowViewModel.DclAppInfo.IsOffline)
            {
                // IsOnline is simply the inverse of IsOffline. The Recover command binding can use
                // it so that recovery is not offered offline.
                IsOnline = false;
            }
            else
            {
                IsOnline = true;
            }
            //------------------------------------------------------------------------------------------
            return;
        }

        /// <summary>
        /// 翻訳
        /// </summary>
        public void UpdateLangData()
        {
            int iChNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int beamNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iChNum).DiBeamsNum;
            
            // SIL4 拡張対象
            CSensorBasic sbinfo = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iChNum);

            // 20130624 デグレード 修正開始
            DenCurSel = SelectWarningZoneType;
            // Rebuilding the option lists replaces the bound items, so the current selections are
            // saved first and restored afterwards. This keeps the chosen zone type and graph view
            // after a language change.
            WarningZoneType = CWarningZoneTypeInfo.Create();
            SelectWarningZoneType = DenCurSel;

            EGraphViewType enGraphViewType = SelectGraphViewType;
            GraphViewType = CGraphViewTypeInfo.Create();
            SelectGraphViewType = enGraphViewType;
            // 20130624 デグレード 修正終了

            // Blanking (Area) チャートを表示する
            if (DrawGraphCallBack != null)
            {
                DrawGraphCallBack();
            }
            // While the CWarningZone worker is running, the incident light level is requested
            // again, so the display is refreshed under the new language.
            if (CWarningZone.m_DclWorker != null && CWarningZone.m_DclWorker.IsBusy)
            {
                CMainWindowViewModel.DclIFU.RequestIncidentLightLv();
            }
        }

        /// <summary>
        /// ZONE設定更新
        /// </summary>
        public void UpdateFunc()
        {
            int iChNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int beamNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iChNum).DiBeamsNum;
            
            // SIL4 拡張対象
            CSensorBasic sbinfo = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iChNum);
            
            // UpdateFunc does not read the stored setting. It takes the selection from DenCurSel,
            // which OnChangedFunc sets just before calling here.
            SelectWarningZoneType = DenCurSel;

            // 項目追加 for GUIxt検査#19 2013-06-17
            // List<string>作成する
            makeShowBeamsList();
            // ビーム番号表示の更新
            if (SelectWarningZoneType == EWarningZoneType.DISABLED) // 機能無効
            {
                this.SelectedBottomBeam = "0";
                this.IsEnableBottomBeam = false;
                this.SelectedTopBeam = "0";
                this.IsEnableTopBeam = false;
            }
            else if (SelectWarningZoneType == EWarningZoneType.ENABLED_LOWER) // LOWER ZONE機能
            {
                // Unlike InitData, the stored count is not used here. A freshly chosen lower zone
                // shows bottom "1" and top "0", and an upper zone shows bottom "0" and top
                // beamNum, until the user picks beams.
                this.SelectedBottomBeam = "1";
                this.IsEnableBottomBeam = false;
                this.SelectedTopBeam = "0";
                this.IsEnableTopBeam = true;
            }
            else
            {
                   this.SelectedBottomBeam = "0";
                   this.IsEnableBottomBeam = true;
                   this.SelectedTopBeam = beamNum.ToString("D");
                   this.IsEnableTopBeam = false;
            }
         
            EGraphViewType enGraphViewType = SelectGraphViewType;
            GraphViewType = CGraphViewTypeInfo.Create();
            SelectGraphViewType = enGraphViewType;

            // Blanking (Area) チャートを表示する
            if (DrawGraphCallBack != null)
            {
                // Keeps the graph beam in range after a channel change. For example, "24" on a
                // 16-beam sensor becomes "16". int.Parse throws on a non-numeric value.
                if (SelectedGraphBeam == null)
                {
                    SelectedGraphBeam = beamNum.ToString("D");
                }
                else if (int.Parse(SelectedGraphBeam) > beamNum)
                {
                    SelectedGraphBeam = beamNum.ToString("D");
                }

                DrawGraphCallBack();
            }
        }

        //20130613
        public ICommand Cmd_AreaSetChart
        {
            get
            {
                if (cmd_AreaSetChart == null)
                {
                    cmd_AreaSetChart = new RelayCommand(() => this.Cmd_AreaSetChartExecute());
                }

                return cmd_AreaSetChart;
            }
        }
        // GUINO.19 20130606
        private void Cmd_AreaSetChartExecute()
        {
           // The attention highlight for the area chart is the inverse of IsDesignateChart.
           if(!IsDesignateChart)
           {
               IsEnableAreaSetChart = true;
           }
           else
           {
               IsEnableAreaSetChart = false; 
           }
            
        }








        // 20130528 GUI修正 追加
        public ICommand RecoverStatusCommand
        {
            get
            {
                // A new RelayCommand is built on every read of this property.
                recoverStatusCommand = new RelayCommand(() => this.RecoverStatus());

                return recoverStatusCommand;
            }
        }


        /// <summary>
        /// 復帰処理
        /// </summary>
        private void RecoverStatus()
        {
            int iChNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            int iBeamNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iChNum).DiBeamsNum;

            // The device-side string is loaded into a temporary CWarningZoneFunc first. This lets
            // it be validated before the settings model is touched.
            CWarningZoneFunc wz = new CWarningZoneFunc(iChNum);
            wz.RefreshData(CIFUData.DstrWarningZoneFunc[iChNum]);
            bool bRet = CheckLimitation(wz.GetWarningZoneType(), int.Parse(wz.GetWarningZoneBeamNum()));

            if (bRet)
            {
                // Windows上のデータ更新
                CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(iChNum).RefreshData(CIFUData.DstrWarningZoneFunc[iChNum]);

                string strCurClass = this.GetType().Name;
                CFunctionLimitation flLimitation = new CFunctionLimitation();
                flLimitation.CheckFunctionLimitation(strCurClass);
            }

           
            // InitData runs whether or not the check passed, so the screen shows whatever the
            // settings model now holds.
            InitData();
        }



        /// <summary>
        /// 20130528 GUI修正 追加
        /// </summary>
        public ICommand WarZoneConfirmZone
        {
            get
            {
                // As with RecoverStatusCommand, each read creates a fresh RelayCommand.
                warZoneConfirmZone = new RelayCommand(() => this.WarZoneConfirmZoneExe());

                return warZoneConfirmZone;
            }
        }

        /// <summary>
        /// function area set
        /// </summary>
        private void WarZoneConfirmZoneExe()
        {

            // 256 slots preset to "0". The manual path marks the chosen beams with "1". In teach
            // mode the list is replaced by the callback's list.
            List<string> listAreaChart = new List<string>();
            int iChNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int beamNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iChNum).DiBeamsNum;
            bool bCheckOK = false;
            int iTempLimitAddIn = 0;
            for (int i = 0; i < 256; i++)
            {
                listAreaChart.Add("0");
            }

            //Manual と Teachの処理を分け、Areaの無効の場合も考慮にいれています
            if (this.IsSetManual)
            {
                // A "0" in either field means no range was chosen. The type is then forced to
                // DISABLED and the count stays 0.
                if (this.SelectedTopBeam != "0" && this.SelectedBottomBeam != "0")
                {
                    // The range is inclusive and 1-based. For example, bottom "3" and top "5" mark
                    // indices 2, 3 and 4 and give a count of 3. If the bottom is above the top,
                    // nothing is marked and the count is 0.
                    for (int i = int.Parse(this.SelectedBottomBeam) - 1; i < int.Parse(this.SelectedTopBeam); i++)
                    {
                        listAreaChart.RemoveAt(i);
                        listAreaChart.Insert(i, "1");
                        iTempLimitAddIn++;
                    }
                }
                else
                {
                    SelectWarningZoneType = EWarningZoneType.DISABLED;
                }
            }
            // 機能を選択しただけでOKしたら、色分析できません。
            else
            {
                if (GetTeachInAreaCallback != null)
                {
                    string strSign = "0";
                    int iSign = 0;
                    
                    // Only the upper and lower cases change the copied list and the count. Any
                    // other selected type leaves the count at 0.
                    listAreaChart = new List<string>(GetTeachInAreaCallback());

                    switch (SelectWarningZoneType)
                    {

                        case EWarningZoneType.ENABLED_UPPER:
                            {
                                SelectedBottomBeam = "0";
                                for (int i = 0; i < beamNum; i++)
                                {
                                    // For an upper zone the scan runs upward. From the first
                                    // taught beam on, every beam is marked. For example, with 10
                                    // beams and the first "1" at index 3, the bottom becomes "4"
                                    // and the count is 7.
                                    if (listAreaChart[i] == "1" && strSign == "0")
                                    {
                                        strSign = "1";
                                        SelectedBottomBeam = (i + 1).ToString("D");
                                        iSign = 1;
                                    }
                                    listAreaChart.RemoveAt(i);
                                    listAreaChart.Insert(i, strSign);
                                    iTempLimitAddIn = iTempLimitAddIn + iSign;
                                }
                                break;
                            }
                        case EWarningZoneType.ENABLED_LOWER:
                            {
                                this.SelectedTopBeam = "0";
                                for (int i = beamNum; i > 0; i--)
                                {
                                    // For a lower zone the scan runs downward from the top. The
                                    // highest taught beam and every beam below it are marked. For
                                    // example, with 10 beams and the highest "1" at beam 6, the
                                    // top becomes "6" and the count is 6.
                                    if (listAreaChart[i - 1] == "1" && strSign == "0")
                                    {
                                        strSign = "1";
                                        this.SelectedTopBeam = i.ToString("D");
                                        iSign = 1;
                                    }
                                    listAreaChart.RemoveAt(i - 1);
                                    listAreaChart.Insert(i - 1, strSign);
                                    iTempLimitAddIn = iTempLimitAddIn + iSign;
                                }
                                break;
                            }
                    }
                }
            }

            //model内部のデータを更新
            bCheckOK = CheckLimitation(SelectWarningZoneType, iTempLimitAddIn);

            //メイン配信
            if (bCheckOK)
            {
                // The count and type are stored only after CheckLimitation passes. On failure the
                // stored setting is left as it was, and a warning has already been posted unless
                // the check ended in an exception.
                CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(iChNum).SetWarningZoneBeamNum(iTempLimitAddIn.ToString("D"));
                CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(iChNum).SetWarningZoneType(SelectWarningZoneType);

                string strCurClass = this.GetType().Name;
                CFunctionLimitation flLimitation = new CFunctionLimitation();
                // The function limitation pass runs after the new values are stored, and then the
                // chart is redrawn from them.
                flLimitation.CheckFunctionLimitation(strCurClass);

                //ChartをDraw
                if (DrawGraphCallBack != null)
                {
                    DrawGraphCallBack();
                }
            }
        }

        /// <summary>
        /// Check Click処理
        /// </summary>
        /// <returns></returns>
        public bool IsEdit()
        {
            // Reports an edit when the on-screen zone differs from the stored one. A DISABLED
            // selection that matches the stored type never counts as an edit.
            bool bIsEdit = false;

            int iChNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int iBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iChNum).DiBeamsNum;
            CWarningZoneFunc clsWarningZoneFunc = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(iChNum);

            if (selectWarningZoneType != clsWarningZoneFunc.GetWarningZoneType())
            {
                bIsEdit = true;
            }
            else if (selectWarningZoneType == EWarningZoneType.ENABLED_LOWER)
            {
                // For a lower zone the stored state is expected to be bottom "1" with top equal to
                // the stored count. The comparison is ordinal string equality.
                string strTemp2 = clsWarningZoneFunc.GetWarningZoneBeamNum();
                string strTemp1 = "1";
                if((!strTemp2.Equals(selectedTopBeam)) || (!strTemp1.Equals(selectedBottomBeam)))
                {
                    bIsEdit = true;
                }
            }
            else if (selectWarningZoneType == EWarningZoneType.ENABLED_UPPER)
            {
                string strTemp2 = iBeams.ToString("D");
                // For an upper zone the expected bottom follows the same formula as InitData. With
                // 20 beams and a stored count of 5, it is 20 - (5 - 1) = "16", and the top is
                // "20".
                string strTemp1 = (iBeams - (int.Parse(clsWarningZoneFunc.GetWarningZoneBeamNum())-1)).ToString("D");
                if ((!strTemp2.Equals(selectedTopBeam)) || (!strTemp1.Equals(selectedBottomBeam)))
                {
                    bIsEdit = true;
                }
            }

            return bIsEdit;
        }
        /// <summary>
        /// 制限チェック
        /// </summary>
        /// <param name="DenWarningZoneType"></param>
        /// <param name="DiWarningZoneBeamNum"></param>
        /// <returns></returns>
        private bool CheckLimitation(EWarningZoneType DenWarningZoneType,
                                     int DiWarningZoneBeamNum)
        {
            // Starts as a rejection. Each rejection below posts one warning message and returns
            // false, and an exception returns false with no message. The true paths are a DISABLED
            // request, a channel with neither floating nor reduced function, or a floating range
            // that fits; the last also rewrites the floating zone beams.
            bool bRet = false;

            try
            {
                int iChNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                int iConnection = CMainWindowViewModel.DclAppInfo.DiConnection;
                // Collects the beam count of each of the iConnection connected sensors, indexed by
                // sensor number, for sizing every zone object below.
                int[] arrBeamsNum = new int[iConnection];
                for (int i = 0; i < iConnection; i++)
                {
                    arrBeamsNum[i] = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(i).DiBeamsNum;
                }

                SDManager2.Common.Data.CFltBlanking clsFltZone = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(iChNum);

                // Three fixed blanking areas per sensor. They are turned into CFixZoneBeams using
                // their lowest and highest beam strings and allow settings, so a non-numeric beam
                // string throws here, before any early return.
                SDManager2.Common.Data.CFixBlanking[,] arrFixZone = new SDManager2.Common.Data.CFixBlanking[iConnection, NUM_OF_FIX_ARIAS];
                List<CFixZoneBeams>[] lstFixZone = new List<CFixZoneBeams>[iConnection];

                for (int iSensorNo = 0; iSensorNo < iConnection; iSensorNo++)
                {
                    arrFixZone[iSensorNo, 0] = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(iSensorNo);
                    arrFixZone[iSensorNo, 1] = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(iSensorNo);
                    arrFixZone[iSensorNo, 2] = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(iSensorNo);

                    lstFixZone[iSensorNo] = new List<CFixZoneBeams>();

                    for (int iFixZoneID = 0; iFixZoneID < NUM_OF_FIX_ARIAS; iFixZoneID++)
                    {
                        CFixZoneBeams tmpFixZoneBeams = new CFixZoneBeams(int.Parse(arrFixZone[iSensorNo, iFixZoneID].GetLowestLvBeam()),
                                                                          int.Parse(arrFixZone[iSensorNo, iFixZoneID].GetHighestLvBeam()),
                                                                          arrBeamsNum[iSensorNo],
                                                                          (int)arrFixZone[iSensorNo, iFixZoneID].GetLowerLvAllowBeamSetting(),
                                                                          (int)arrFixZone[iSensorNo, iFixZoneID].GetUpperLvAllowBeamSetting());
                        lstFixZone[iSensorNo].Add(tmpFixZoneBeams);
                    }
                }

                bool bMutingFanc = CMainWindowViewModel.DclSettingParameter.GetMutFunc().GetMutSetting();
                // The muting zone is built only for the channel being edited, and the overlap
                // checks below use only that channel.
                CMutZoneBeams clsMutingZone = new CMutZoneBeams(CMainWindowViewModel.DclSettingParameter.GetMutZone(iChNum).DlstSettingBeamMutFunc, arrBeamsNum[iChNum]);

                CWarningZoneFunc[] arrWarningZoneFunc = new CWarningZoneFunc[iConnection];
                CWarningZoneBeams[] arrTempWarningZoneBeams = new CWarningZoneBeams[iConnection];
                for (int iSensorNo = 0; iSensorNo < iConnection; iSensorNo++)
                {
                    arrWarningZoneFunc[iSensorNo] = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(iSensorNo);
                    if (iSensorNo == iChNum)
                    {
                        // 移動先、ビーム数を変えたセンサのWarningZoneFunc
                        arrTempWarningZoneBeams[iSensorNo] = new CWarningZoneBeams(DenWarningZoneType, DiWarningZoneBeamNum, arrBeamsNum[iSensorNo]);
                    }
                    else
                    {
                        arrTempWarningZoneBeams[iSensorNo] = new CWarningZoneBeams(arrWarningZoneFunc[iSensorNo].GetWarningZoneType(), int.Parse(arrWarningZoneFunc[iSensorNo].GetWarningZoneBeamNum()), arrBeamsNum[iSensorNo]);
                    }
                }

                //3.1_18 誤免除禁止、消灭不可ケース
                // 機能無効チェック
                if (DenWarningZoneType == EWarningZoneType.DISABLED)
                {
                    // Turning the zone off is accepted without any of the overlap or coverage
                    // checks.
                    bRet = true;
                    return bRet;
                }

                // Rejects only when every sensor, with the proposal applied, has its warning zone
                // enabled and IsAllBeamsArea reports it covers every beam. One disabled or partial
                // sensor lets the check pass.
                bool bAllBeamAreWarningZone = true;
                for (int iSensorNo = 0; iSensorNo < iConnection; iSensorNo++)
                {
                    EWarningZoneType enTempWarningZoneType;
                    if (iSensorNo == iChNum)
                    {
                        enTempWarningZoneType = DenWarningZoneType;
                    }
                    else
                    {
                        enTempWarningZoneType = arrWarningZoneFunc[iSensorNo].GetWarningZoneType();
                    }

                    if (enTempWarningZoneType == EWarningZoneType.DISABLED)
                    {
                        bAllBeamAreWarningZone = false;
                        break;
                    }
                    else
                    {
                        if (!arrTempWarningZoneBeams[iSensorNo].IsAllBeamsArea())
                        {
                            bAllBeamAreWarningZone = false;
                            break;
                        }
                    }

                }

                if (bAllBeamAreWarningZone)
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Warn_Zone_All_Beams);
                    return bRet;
                }


                // 3.1_24 特殊消灭不可ケース
                if (bMutingFanc && arrTempWarningZoneBeams[iChNum].IsOverlapping(clsMutingZone))
                {
                    // The overlap with the muting zone counts only when the muting function is on.
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Muting_Warn_Overlapped);
                    return bRet;
                }


                if (arrFixZone[iChNum, 0].GetFuncSetting() || arrFixZone[iChNum, 1].GetFuncSetting() || arrFixZone[iChNum, 2].GetFuncSetting())
                {
                    // 3.3_6 固定エリア「固定エリアと重なるか」
                    for (int iFixAreaCount = 0; iFixAreaCount < lstFixZone[iChNum].Count; iFixAreaCount++)
                    {
                        // Only fixed areas whose function is on are compared. The first
                        // overlapping one stops the check.
                        if (arrFixZone[iChNum, iFixAreaCount].GetFuncSetting() && arrTempWarningZoneBeams[iChNum].IsOverlapping(lstFixZone[iChNum][iFixAreaCount]))
                        {
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Fix_Warn_Overlapped);
                            return bRet;
                        }
                    }
                }


                // 6.0.3.2_4
                bool bAllBeamAreMask = true;
                // For each sensor, builds the union of its enabled warning zone and enabled fixed
                // areas. The request is rejected only if every sensor's union covers all beams;
                // the loop stops at the first sensor that still has a free beam.
                CZoneBeams[] clsAllZoneBeams = new CZoneBeams[iConnection];
                for (int iSensorNo = 0; iSensorNo < iConnection; iSensorNo++)
                {
                    clsAllZoneBeams[iSensorNo] = new CZoneBeams(arrBeamsNum[iSensorNo]);
                    if (iSensorNo == iChNum)
                    {

                        // 設定変更対象越
                        {
                            // 全ビーム警告エリア
                            if (DenWarningZoneType != EWarningZoneType.DISABLED)
                            {
                                clsAllZoneBeams[iSensorNo].Merge(arrTempWarningZoneBeams[iSensorNo]);
                            }
                        }


                    }
                    else
                    {
                        // 非設定変更対象間
                        {
                            // 全ビーム警告エリア
                            if (arrWarningZoneFunc[iSensorNo].GetWarningZoneType() != EWarningZoneType.DISABLED)
                            {
                                clsAllZoneBeams[iSensorNo].Merge(arrTempWarningZoneBeams[iSensorNo]);
                            }
                        }
                    }

                    for (int iFixAreaCount = 0; iFixAreaCount < lstFixZone[iSensorNo].Count; iFixAreaCount++)
                    {
                        // 固定エリア
                        if (arrFixZone[iSensorNo, iFixAreaCount].GetFuncSetting())
                        {
                            clsAllZoneBeams[iSensorNo].Merge(lstFixZone[iSensorNo][iFixAreaCount]);
                        }
                    }

                    if (!clsAllZoneBeams[iSensorNo].IsAllBeamsArea())
                    {
                        bAllBeamAreMask = false;
                        break;
                    }
                }

                if (bAllBeamAreMask)
                {
                    // 6.0.3.2_4
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Fix_Warn_All_Beams);
                    return bRet;
                }



                // Without floating or reduced function on this channel, nothing more is checked
                // and the request is accepted.
                if ((!CMainWindowViewModel.DbFltFunc[iChNum]) && (!CMainWindowViewModel.DbReducedFunc[iChNum]))
                {
                    // 変更対象、浮遊Zone disableのときには、変更対象、浮遊エリアのビーム数のサイズがチェック対象外になる。
                    // 実質、浮遊チェックを無視している
                    bRet = true;
                    return bRet;
                }



                // 3.1_21 浮遊 Reduced ゾーン不可
                if (CMainWindowViewModel.DbReducedFunc[iChNum])
                {
                    // Reduced function on this channel rejects any enabled warning zone.
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Resolution_All_Beams);
                    return bRet;
                }

                // 浮遊ミューティングだが、
                // この設定は全ビームのエリアになる。
                // Mutingとは重なれないので、
                // Mutingのビーム数が0の場合のみ、設定可能
                if (bMutingFanc && (!clsMutingZone.IsNonBeamsArea()))
                {
                    // With floating function, the request passes this point only if muting is off
                    // or the muting zone holds no beams.
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Floating_Muting_All_Beams);
                    return bRet;
                }



                // 3.1_22
                // 警告エリア,固定エリアの和集合によって、浮遊エリアを設定する必要がある。
                CZoneBeams clsSumWarnFixZone = new CZoneBeams(arrBeamsNum[iChNum]);
                // The union of the proposed warning zone and the enabled fixed areas of this
                // channel is what the floating range has to fit around.
                clsSumWarnFixZone.Merge(arrTempWarningZoneBeams[iChNum]);
                for (int iFixAreaCount = 0; iFixAreaCount < lstFixZone[iChNum].Count; iFixAreaCount++)
                {
                    if (arrFixZone[iChNum, iFixAreaCount].GetFuncSetting())
                    {
                        clsSumWarnFixZone.Merge(lstFixZone[iChNum][iFixAreaCount]);
                    }
                }

                int iEndBeam = 0;
                int iBeginBeam = 0;
                // When IsOffBeamsSequential returns false, the request is rejected. Otherwise it
                // fills iEndBeam and iBeginBeam by ref, and these become the floating range below.
                if (!clsSumWarnFixZone.IsOffBeamsSequential(ref iEndBeam, ref iBeginBeam))
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Floating_Zone_Discontinusly);
                    return bRet;
                }

                // ビーム番号大小関係
                if (iEndBeam <= iBeginBeam)
                {
                    // An end beam at or below the begin beam is rejected as a conflict.
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Area_Setting_Conflict);
                    return bRet;
                }

                // ビーム数Maxの数
                if (int.Parse(clsFltZone.GetBeamsNum()) > (iEndBeam - iBeginBeam))
                {
                    // The floating zone's beam count must not exceed end minus begin. For example,
                    // begin 3 and end 12 allow up to 9, so a floating count of 10 is rejected.
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarZone_Flt_Beam_Small_Than_Area_Beam);
                    return bRet;
                }
                // The floating zone is rewritten to the new range before true is returned. This
                // happens even on the RecoverStatus path, where the warning zone itself is applied
                // separately.
                clsFltZone.SetHighestLvBeam(iEndBeam.ToString("D"));
                clsFltZone.SetLowestLvBeam(iBeginBeam.ToString("D"));

                bRet = true;
            }
            catch (Exception)
            {
            }

            return bRet;
        }

        /// <summary>
        /// ラジオボタンチェンジ
        /// </summary>
        /// <param name="DenSel"></param>
        public void OnChangedFunc(EWarningZoneType DenSel)
        {
            // ------ 2013/06/03 缺陷GUI: GUI检查 No.5 追加
            int iChNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            // -------------------------------
            switch (DenSel)
            {
                case EWarningZoneType.ENABLED_UPPER:
                    // Choosing upper or lower only enables the related controls. The stored type
                    // changes later, when the confirm command passes CheckLimitation.
                    this.IsEnableWithoutFunc = true;
                    break;
                case EWarningZoneType.ENABLED_LOWER:
                    this.IsEnableWithoutFunc = true;
                    break;
                case EWarningZoneType.DISABLED:
                    // Choosing DISABLED writes the type into the settings at once. If the zone was
                    // enabled and floating or reduced is on, a zone adjustment warning is posted
                    // and IsFltAdjustment is cleared.
                    this.IsEnableWithoutFunc = false;
                    iChNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                    if (CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(iChNum).GetWarningZoneType() != EWarningZoneType.DISABLED)
                    {
                        // 浮遊・Reduced有効時はZone調整が必要
                        if (CMainWindowViewModel.DbFltFunc[iChNum] || CMainWindowViewModel.DbReducedFunc[iChNum])
                        {
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Please_Execute_Zone_Ajustment);
                            CMainWindowViewModel.DclAppInfo.IsFltAdjustment = false;
                        }
                    }
                    CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(iChNum).SetWarningZoneType(DenSel);
                    break;
            }

            // The beam fields and chart are refreshed only when the radio value actually changes,
            // and DenCurSel is set first because UpdateFunc reads it.
            if (DenCurSel != DenSel)
            {
                DenCurSel = DenSel;

                //BlankingChart update
                UpdateFunc();
            }
        }




        /// <summary>
        /// Online/Offline
        /// </summary>
        public bool IsOnline
        {
            get { return isOnline; }
            set
            {
                isOnline = value;
                RaisePropertyChanged("IsOnline");
            }
        }
    }
}
