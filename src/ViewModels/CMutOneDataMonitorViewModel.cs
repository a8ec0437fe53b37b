/*
 * Draws one muting sequence as a bound picture: sensor, F3SG and work images, line coordinates and
 * visibility flags, plus six time-parameter strings and their enabled states. UpdateView copies
 * the parameter strings from CMainWindowViewModel.DclSettingParameter, then ShowMonitorView reads
 * the operation mode from the same source and a flag from the last entry of
 * CMainWindowViewModel.DclMutStatisticsData. It passes that flag to one of four SetImg methods,
 * chosen by mode and, in the first mode, by SelectedMutType. Those methods only assign properties
 * whose setters raise PropertyChanged. The eight bitmaps are loaded once and reused.
 */
using System;
using System.Collections.Generic;
using SDManager2.Common;
using Setting = SDManager2.Common.Setting;
using SDManager2.Common.Data;
using System.Windows.Media.Imaging;
using SDManager2.ViewModels.Parameter;
using System.Windows;

namespace SDManager2.ViewModels
{
    /// <summary>
    /// CMutOneDataMonitorWindowのViewModel
    /// </summary>
    public class CMutOneDataMonitorViewModel : CViewModelBase
    {

        /// <summary>
        /// Endpoints of the first drawn line. SetImgParallel and SetImgExitOnly make it vertical at
        /// x 210 from y 0 to 160. SetImgCross makes it a diagonal from (435, 20) to (210, 135).
        /// </summary>
        private int posLine1X1;

        public int PosLine1X1
        {
            get { return posLine1X1; }
            set { posLine1X1 = value; RaisePropertyChanged("PosLine1X1"); }
        }

        private int posLine1X2;

        public int PosLine1X2
        {
            get { return posLine1X2; }
            set { posLine1X2 = value; RaisePropertyChanged("PosLine1X2"); }
        }

        private int posLine1Y1;

        public int PosLine1Y1
        {
            get { return posLine1Y1; }
            set { posLine1Y1 = value; RaisePropertyChanged("PosLine1Y1"); }
        }

        private int posLine1Y2;

        public int PosLine1Y2
        {
            get { return posLine1Y2; }
            set { posLine1Y2 = value; RaisePropertyChanged("PosLine1Y2"); }
        }

        /// <summary>
        /// IsVisibleTemporalDiffInputMode and IsVisibleSimultaneousInputMode are always set as an
        /// opposite pair. The three time-difference layouts set them Visible/Hidden, and
        /// SetImgPosition sets them Hidden/Visible.
        /// </summary>
        private Visibility isVisibleTemporalDiffInputMode;

        public Visibility IsVisibleTemporalDiffInputMode
        {
            get { return isVisibleTemporalDiffInputMode; }
            set { isVisibleTemporalDiffInputMode = value; RaisePropertyChanged("IsVisibleTemporalDiffInputMode"); }
        }

        private Visibility isVisibleSimultaneousInputMode;

        public Visibility IsVisibleSimultaneousInputMode
        {
            get { return isVisibleSimultaneousInputMode; }
            set { isVisibleSimultaneousInputMode = value; RaisePropertyChanged("IsVisibleSimultaneousInputMode"); }
        }

        private Visibility isVisibleLine1;

        public Visibility IsVisibleLine1
        {
            get { return isVisibleLine1; }
            set { isVisibleLine1 = value; RaisePropertyChanged("IsVisibleLine1"); }
        }

        /// <summary>
        /// Endpoints of the second line. It is vertical at x 260 in the parallel and exit layouts,
        /// and diagonal from (260, 40) to (495, 160) in the cross layout.
        /// </summary>
        private int posLine2X1;

        public int PosLine2X1
        {
            get { return posLine2X1; }
            set { posLine2X1 = value; RaisePropertyChanged("PosLine2X1"); }
        }

        private int posLine2X2;

        public int PosLine2X2
        {
            get { return posLine2X2; }
            set { posLine2X2 = value; RaisePropertyChanged("PosLine2X2"); }
        }

        private int posLine2Y1;

        public int PosLine2Y1
        {
            get { return posLine2Y1; }
            set { posLine2Y1 = value; RaisePropertyChanged("PosLine2Y1"); }
        }

        private int posLine2Y2;

        public int PosLine2Y2
        {
            get { return posLine2Y2; }
            set { posLine2Y2 = value; RaisePropertyChanged("PosLine2Y2"); }
        }

        private Visibility isVisibleLine2;

        public Visibility IsVisibleLine2
        {
            get { return isVisibleLine2; }
            set { isVisibleLine2 = value; RaisePropertyChanged("IsVisibleLine2"); }
        }

        private int posLine3X1;

        public int PosLine3X1
        {
            get { return posLine3X1; }
            set { posLine3X1 = value; RaisePropertyChanged("PosLine3X1"); }
        }

        private int posLine3X2;

        public int PosLine3X2
        {
            get { return posLine3X2; }
            set { posLine3X2 = value; RaisePropertyChanged("PosLine3X2"); }
        }

        private Visibility isVisibleLine3;

        public Visibility IsVisibleLine3
        {
            get { return isVisibleLine3; }
            set { isVisibleLine3 = value; RaisePropertyChanged("IsVisibleLine3"); }
        }

        private int posLine4X1;

        public int PosLine4X1
        {
            get { return posLine4X1; }
            set { posLine4X1 = value; RaisePropertyChanged("PosLine4X1"); }
        }

        private int posLine4X2;

        public int PosLine4X2
        {
            get { return posLine4X2; }
            set { posLine4X2 = value; RaisePropertyChanged("PosLine4X2"); }
        }

        private Visibility isVisibleLine4;

        public Visibility IsVisibleLine4
        {
            get { return isVisibleLine4; }
            set { isVisibleLine4 = value; RaisePropertyChanged("IsVisibleLine4"); }
        }

        /// <summary>
        /// Margin of the work image. Only Left varies between states, from 30 to 420, while Top
        /// stays 53, so the work moves horizontally across the picture as the sequence flag
        /// changes.
        /// </summary>
        private Thickness posWork;

        public Thickness PosWork
        {
            get { return posWork; }
            set { posWork = value; RaisePropertyChanged("PosWork"); }
        }

        /// <summary>
        /// Eight visibility flags, one per sensor picture position. Parallel shows all eight, exit
        /// shows the four L positions, and cross shows only 1LL and 2LU. SetImgPosition leaves them
        /// untouched.
        /// </summary>
        private Visibility isVisibleMutSensor1LU;

        public Visibility IsVisibleMutSensor1LU
        {
            get { return isVisibleMutSensor1LU; }
            set { isVisibleMutSensor1LU = value; RaisePropertyChanged("IsVisibleMutSensor1LU"); }
        }

        private Visibility isVisibleMutSensor1LL;

        public Visibility IsVisibleMutSensor1LL
        {
            get { return isVisibleMutSensor1LL; }
            set { isVisibleMutSensor1LL = value; RaisePropertyChanged("IsVisibleMutSensor1LL"); }
        }

        private Visibility isVisibleMutSensor2LU;

        public Visibility IsVisibleMutSensor2LU
        {
            get { return isVisibleMutSensor2LU; }
            set { isVisibleMutSensor2LU = value; RaisePropertyChanged("IsVisibleMutSensor2LU"); }
        }

        private Visibility isVisibleMutSensor2LL;

        public Visibility IsVisibleMutSensor2LL
        {
            get { return isVisibleMutSensor2LL; }
            set { isVisibleMutSensor2LL = value; RaisePropertyChanged("IsVisibleMutSensor2LL"); }
        }

        private Visibility isVisibleMutSensor1RU;

        public Visibility IsVisibleMutSensor1RU
        {
            get { return isVisibleMutSensor1RU; }
            set { isVisibleMutSensor1RU = value; RaisePropertyChanged("IsVisibleMutSensor1RU"); }
        }

        private Visibility isVisibleMutSensor1RL;

        public Visibility IsVisibleMutSensor1RL
        {
            get { return isVisibleMutSensor1RL; }
            set { isVisibleMutSensor1RL = value; RaisePropertyChanged("IsVisibleMutSensor1RL"); }
        }

        private Visibility isVisibleMutSensor2RU;

        public Visibility IsVisibleMutSensor2RU
        {
            get { return isVisibleMutSensor2RU; }
            set { isVisibleMutSensor2RU = value; RaisePropertyChanged("IsVisibleMutSensor2RU"); }
        }

        private Visibility isVisibleMutSensor2RL;

        public Visibility IsVisibleMutSensor2RL
        {
            get { return isVisibleMutSensor2RL; }
            set { isVisibleMutSensor2RL = value; RaisePropertyChanged("IsVisibleMutSensor2RL"); }
        }

        private BitmapImage imgF3SG;

        public BitmapImage ImgF3SG
        {
            get { return imgF3SG; }
            set { imgF3SG = value; RaisePropertyChanged("ImgF3SG"); }
        }

        /// <summary>
        /// ImgMutSensor1L, 1R, 2L and 2R each hold either DclImgMutSensorON or DclImgMutSensorOFF,
        /// chosen by the SetImg methods from the sequence flag.
        /// </summary>
        private BitmapImage imgMutSensor1L;

        public BitmapImage ImgMutSensor1L
        {
            get { return imgMutSensor1L; }
            set { imgMutSensor1L = value; RaisePropertyChanged("ImgMutSensor1L"); }
        }

        /// <summary>
        /// Set to DclImgPosDetectWork each time SetImgPosition runs.
        /// </summary>
        private BitmapImage imgPosDetectWork;

        public BitmapImage ImgPosDetectWork
        {
            get { return imgPosDetectWork; }
            set { imgPosDetectWork = value; RaisePropertyChanged("ImgPosDetectWork"); }
        }

        private BitmapImage imgMutSensor1R;

        public BitmapImage ImgMutSensor1R
        {
            get { return imgMutSensor1R; }
            set { imgMutSensor1R = value; RaisePropertyChanged("ImgMutSensor1R"); }
        }

        private BitmapImage imgMutSensor2L;

        public BitmapImage ImgMutSensor2L
        {
            get { return imgMutSensor2L; }
            set { imgMutSensor2L = value; RaisePropertyChanged("ImgMutSensor2L"); }
        }

        private BitmapImage imgMutSensor2R;

        public BitmapImage ImgMutSensor2R
        {
            get { return imgMutSensor2R; }
            set { imgMutSensor2R = value; RaisePropertyChanged("ImgMutSensor2R"); }
        }

        private BitmapImage imgReflector;

        public BitmapImage ImgReflector
        {
            get { return imgReflector; }
            set { imgReflector = value; RaisePropertyChanged("ImgReflector"); }
        }

        /// <summary>
        /// Only the cross layout shows the reflector. Parallel and exit hide it, and SetImgPosition
        /// leaves it as it was.
        /// </summary>
        private Visibility isVisibleReflector;

        public Visibility IsVisibleReflector
        {
            get { return isVisibleReflector; }
            set { isVisibleReflector = value; RaisePropertyChanged("IsVisibleReflector"); }
        }

        private Visibility isVisiblePositionDetectingWork;

        public Visibility IsVisiblePositionDetectingWork
        {
            get { return isVisiblePositionDetectingWork; }
            set { isVisiblePositionDetectingWork = value; RaisePropertyChanged("IsVisiblePositionDetectingWork"); }
        }

        /// <summary>
        /// ImgLine and ImgWork are assigned once in the constructor and are not reassigned
        /// afterwards in this class.
        /// </summary>
        private BitmapImage imgLine;

        public BitmapImage ImgLine
        {
            get { return imgLine; }
            set { imgLine = value; RaisePropertyChanged("ImgLine"); }
        }

        private BitmapImage imgWork;

        public BitmapImage ImgWork
        {
            get { return imgWork; }
            set { imgWork = value; RaisePropertyChanged("ImgWork"); }
        }

        private string valueSpeedOfLine;
        /// <summary>
        /// コンベア速度[mm/s]
        /// </summary>
        public string ValueSpeedOfLine
        {
            get
            {
                return valueSpeedOfLine;
            }
            set
            {
                valueSpeedOfLine = value;
                Double val;
                // The value is stored first and replaced with "" when it does not parse as a
                // double in the current culture. For example, "12.5" is kept, while "abc" or null
                // become "". The change is raised in both cases, so a bound text box shows the
                // cleared text.
                if (!Double.TryParse(valueSpeedOfLine, out val))
                {
                    valueSpeedOfLine = "";
                }
                RaisePropertyChanged("ValueSpeedOfLine");
            }
        }

        /// <summary>
        /// T1Min through T5 are display strings that ShowParameter copies unchanged from CMutFunc;
        /// no parsing or range check happens here.
        /// </summary>
        private string valueT1Min;

        public string ValueT1Min
        {
            get { return valueT1Min; }
            set { valueT1Min = value; RaisePropertyChanged("ValueT1Min"); }
        }

        private string valueT1Max;

        public string ValueT1Max
        {
            get { return valueT1Max; }
            set { valueT1Max = value; RaisePropertyChanged("ValueT1Max"); }
        }

        private string valueT2;

        public string ValueT2
        {
            get { return valueT2; }
            set { valueT2 = value; RaisePropertyChanged("ValueT2"); }
        }

        private string valueT3;

        public string ValueT3
        {
            get { return valueT3; }
            set { valueT3 = value; RaisePropertyChanged("ValueT3"); }
        }

        private string valueT4;

        public string ValueT4
        {
            get { return valueT4; }
            set { valueT4 = value; RaisePropertyChanged("ValueT4"); }
        }

        private string valueT5;

        public string ValueT5
        {
            get { return valueT5; }
            set { valueT5 = value; RaisePropertyChanged("ValueT5"); }
        }

        /// <summary>
        /// Enabled states of the six parameter boxes, set per mode in ShowMonitorView. The first
        /// time-difference mode enables T1Min to T3 and disables T4 and T5. The second enables all
        /// six. Simultaneous input enables only T1Max to T3.
        /// </summary>
        private bool isEnableTextT1Min;

        public bool IsEnableTextT1Min
        {
            get { return isEnableTextT1Min; }
            set { isEnableTextT1Min = value; RaisePropertyChanged("IsEnableTextT1Min"); }
        }

        private bool isEnableTextT1Max;

        public bool IsEnableTextT1Max
        {
            get { return isEnableTextT1Max; }
            set { isEnableTextT1Max = value; RaisePropertyChanged("IsEnableTextT1Max"); }
        }

        private bool isEnableTextT2;

        public bool IsEnableTextT2
        {
            get { return isEnableTextT2; }
            set { isEnableTextT2 = value; RaisePropertyChanged("IsEnableTextT2"); }
        }

        private bool isEnableTextT3;

        public bool IsEnableTextT3
        {
            get { return isEnableTextT3; }
            set { isEnableTextT3 = value; RaisePropertyChanged("IsEnableTextT3"); }
        }

        private bool isEnableTextT4;

        public bool IsEnableTextT4
        {
            get { return isEnableTextT4; }
            set { isEnableTextT4 = value; RaisePropertyChanged("IsEnableTextT4"); }
        }

        private bool isEnableTextT5;

        public bool IsEnableTextT5
        {
            get { return isEnableTextT5; }
            set { isEnableTextT5 = value; RaisePropertyChanged("IsEnableTextT5"); }
        }

        #region 多光軸情報(方式)

        /// <summary>
        /// 多光軸情報(方式)
        /// </summary>
        private IEnumerable<CMutTypeStandardInfo> mutType;

        /// <summary>
        /// 多光軸情報(方式)の取得/設定を行います
        /// </summary>
        public IEnumerable<CMutTypeStandardInfo> MutType
        {
            get { return mutType; }
            set 
            { 
                // Replacing the list raises its own change but leaves selectedMutType unchanged.
                // UpdateLangData relies on this when it restores the selection afterwards.
                mutType = value;
                RaisePropertyChanged("MutType");
            }
        }

        /// <summary>
        /// 多光軸情報(方式)表示可否
        /// </summary>
        private Visibility visibilityMutType;

        /// <summary>
        /// 多光軸情報(方式)表示可否取得/設定
        /// </summary>
        public Visibility VisibilityMutType
        {
            // Visible only in the first time-difference mode. The other two modes set it to
            // Hidden, which in WPF keeps the control's layout space.
            get { return visibilityMutType; }
            set { visibilityMutType = value; RaisePropertyChanged("VisibilityMutType"); }
        }

        /// <summary>
        /// 多光軸情報(方式)
        /// インスタンス化
        /// </summary>
        private SDManager2.Common.Setting.EMutTypeStandard selectedMutType;

        /// <summary>
        /// 多光軸情報(方式)
        /// インスタンス化取得/取得
        /// </summary>
        public SDManager2.Common.Setting.EMutTypeStandard SelectedMutType
        {
            get { return selectedMutType; }
            set
            {
                // The field is stored before ShowMonitorView runs because that method branches on
                // selectedMutType, so changing the selection redraws the picture at once.
                // ShowMonitorView catches its own exceptions, so the notification below is still
                // raised when the shared data is unavailable.
                selectedMutType = value;
                ShowMonitorView();
                RaisePropertyChanged("SelectedMutType");
            }
        }

        #endregion

        /// <summary>
        /// Rotation of the position-detecting work picture, set only by SetImgPosition to 0, 120,
        /// 180, 210 or 270 depending on the sequence flag.
        /// </summary>
        private int anglePosDetectWork;

        public int AnglePosDetectWork
        {
            get { return anglePosDetectWork; }
            set { anglePosDetectWork = value; RaisePropertyChanged("AnglePosDetectWork"); }
        }

        /// <summary>
        /// 多光軸情報画面 イメージ格納エリア
        /// </summary>
        private BitmapImage DclImgF3SGBlocked = new BitmapImage();
        /// <summary>
        /// Each bitmap is created once and loaded by InitImage. The Img properties receive these
        /// same instances, so one object can back several bound images at once; after construction,
        /// DclImgMutSensorOFF backs all four sensor images.
        /// </summary>
        private BitmapImage DclImgF3SGUnBlocked = new BitmapImage();
        private BitmapImage DclImgLine = new BitmapImage();
        private BitmapImage DclImgMutSensorOFF = new BitmapImage();
        private BitmapImage DclImgMutSensorON = new BitmapImage();
        private BitmapImage DclImgPosDetectWork = new BitmapImage();
        private BitmapImage DclImgReflector = new BitmapImage();
        private BitmapImage DclImgWork = new BitmapImage();

        #region 初期化

        /// <summary>
        /// 各変数を初期化します。
        /// </summary>
        public CMutOneDataMonitorViewModel()
        {
            //初期化
            SelectedMutType = Setting.EMutTypeStandard.PARALLEL;
            // The bitmaps are loaded only here, after the SelectedMutType assignment above has
            // already run ShowMonitorView once. The assignments below then set the start images
            // and layout explicitly.
            InitImage();
            ImgLine = DclImgLine;
            ImgMutSensor1L = DclImgMutSensorOFF;
            ImgMutSensor1R = DclImgMutSensorOFF;
            // ImgF3SG is set to the blocked image here, but SetImgParallel(0) below replaces it
            // with the unblocked one.
            ImgF3SG = DclImgF3SGBlocked;
            ImgMutSensor2L = DclImgMutSensorOFF;
            ImgMutSensor2R = DclImgMutSensorOFF;
            ImgReflector = DclImgReflector;
            // Flag 0 with the parallel layout gives all four sensor images OFF, an unblocked F3SG
            // image, work margin Left 40, and all four lines and all eight sensor positions
            // visible.
            SetImgParallel(0);
            ImgWork = DclImgWork;
            // The list is filled last. SelectedMutType was set earlier without reading it.
            MutType = CMutTypeStandardInfo.Create();
        }

        /// <summary>
        /// BitmapImageを初期化します。
        /// </summary>
        private void InitImage()
        {
            // BitmapImage accepts UriSource only between BeginInit and EndInit, and EndInit starts
            // the load. Each of the eight images follows this same three-step pattern, and
            // InitImage is the only place that sets their UriSource.
            DclImgF3SGBlocked.BeginInit();                                                       //要素の初期化開始
            DclImgF3SGBlocked.UriSource = new Uri("../Images/OneDataMonitoring/F3SG_BLOCKed.png", UriKind.Relative);
            DclImgF3SGBlocked.EndInit();

            DclImgF3SGUnBlocked.BeginInit();                                                     //要素の初期化開始
            DclImgF3SGUnBlocked.UriSource = new Uri("../Images/OneDataMonitoring/F3SG_unBlocked.png", UriKind.Relative);
            DclImgF3SGUnBlocked.EndInit();

            DclImgLine.BeginInit();                                                              //要素の初期化開始
            DclImgLine.UriSource = new Uri("../Images/OneDataMonitoring/Line.png", UriKind.Relative);
            DclImgLine.EndInit();

            DclImgMutSensorOFF.BeginInit();                                                      //要素の初期化開始
            DclImgMutSensorOFF.UriSource = new Uri("../Images/OneDataMonitoring/MutingSensor_OFF.png", UriKind.Relative);
            DclImgMutSensorOFF.EndInit();

            DclImgMutSensorON.BeginInit();                                                       //要素の初期化開始
            DclImgMutSensorON.UriSource = new Uri("../Images/OneDataMonitoring/MutingSensor_ON.png", UriKind.Relative);
            DclImgMutSensorON.EndInit();

            DclImgPosDetectWork.BeginInit();                                                     //要素の初期化開始
            DclImgPosDetectWork.UriSource = new Uri("../Images/OneDataMonitoring/PositiondetectingWork.png", UriKind.Relative);
            DclImgPosDetectWork.EndInit();

            DclImgReflector.BeginInit();                                                         //要素の初期化開始
            DclImgReflector.UriSource = new Uri("../Images/OneDataMonitoring/Reflector.png", UriKind.Relative);
            DclImgReflector.EndInit();
            
            DclImgWork.BeginInit();                                                              //要素の初期化開始
            DclImgWork.UriSource = new Uri("../Images/OneDataMonitoring/Work.png", UriKind.Relative);
            DclImgWork.EndInit();
        }

        #endregion

        #region TAG画面表示更新

        /// <summary>
        /// TAG画面を更新する。
        /// </summary>
        public void UpdateView()
        {
            // Parameters are shown before the picture. Each method fetches GetMutFunc on its own,
            // so one can fail without stopping the other.
            ShowParameter();
            ShowMonitorView();
        }

        /// <summary>
        /// パラメータの値設定
        /// </summary>
        private void ShowParameter()
        {
            try
            {
                // Any exception here is swallowed without a log, which leaves the six Value
                // strings as they were.
                CMutFunc MutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
                
                ValueT1Min = MutFunc.DstrMutInputTimeLimMin;
                ValueT1Max = MutFunc.DstrMutInputTimeLimMax;
                ValueT2 = MutFunc.DstrMutTimeLim;
                ValueT3 = MutFunc.DstrMutInputWaveDistortionMaxTime;
                ValueT4 = MutFunc.DstrMutEndWaitTime;
                ValueT5 = MutFunc.DstrLShapedMutDelayTime;
            }
            catch
            {

            }
        }

        /// <summary>
        /// モニター画面を更新する
        /// </summary>
        private void ShowMonitorView()
        {
            try
            {
                //多光軸情報取得
                CMutFunc MutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();

                // データ解析結果取得
                List<CMutStatisticsDataDtl> DlstMutStatisticsDataDtl = CMainWindowViewModel.DclMutStatisticsData.GetMutStatisticsDataDtl();
                // Only the last list element supplies the flag. An empty list makes the index -1,
                // and a List indexer then throws ArgumentOutOfRangeException. The catch below
                // handles it, so nothing on screen changes.
                uint uiSeqErrorFlg = DlstMutStatisticsDataDtl[DlstMutStatisticsDataDtl.Count - 1].GetSeqErrorFlag();

                //入力方式による表示画像の変更
                switch (MutFunc.DeMutOpeMode)
                {
                    //1.時間差入力
                    case Setting.EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_1:
                        //多光軸情報有効
                        VisibilityMutType = Visibility.Visible;
                        
                        //多光軸情報方式表示設定
                        //パラレル
                        if (selectedMutType == Setting.EMutTypeStandard.PARALLEL)
                        {
                            //初期化
                            SetImgParallel(uiSeqErrorFlg);
                        }
                        //クロス
                        else
                        {
                            //初期化
                            SetImgCross(uiSeqErrorFlg);
                        }

                        //パラメータ　有効
                        IsEnableTextT1Min = true;
                        // Besides the enabled states, this mode is the only one that shows the
                        // parallel/cross selector. The branch above passes the same flag to one of
                        // two layouts.
                        IsEnableTextT1Max = true;
                        IsEnableTextT2 = true;
                        IsEnableTextT3 = true;
                        IsEnableTextT4 = false;
                        IsEnableTextT5 = false;
                        break;

                    //2.Exitミューティング
                    case Setting.EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_2:
                        //多光軸情報無効
                        VisibilityMutType = Visibility.Hidden;

                        //初期化
                        SetImgExitOnly(uiSeqErrorFlg);

                        //パラメータ　有効
                        IsEnableTextT1Min = true;
                        IsEnableTextT1Max = true;
                        IsEnableTextT2 = true;
                        IsEnableTextT3 = true;
                        IsEnableTextT4 = true;
                        IsEnableTextT5 = true;
                        break;

                    //3.同時入力
                    case Setting.EMutOpeMode.SIMULTANEOUS_INPUT_MODE:
                        //多光軸情報無効
                        VisibilityMutType = Visibility.Hidden;

                        // Simultaneous input ignores SelectedMutType. SetImgPosition shows a
                        // rotated work image instead of moving it along lines.
                        SetImgPosition(uiSeqErrorFlg);

                        //パラメータ　有効
                        IsEnableTextT1Min = false;
                        IsEnableTextT1Max = true;
                        IsEnableTextT2 = true;
                        IsEnableTextT3 = true;
                        IsEnableTextT4 = false;
                        IsEnableTextT5 = false;
                        break;

                    // Any other mode leaves every bound value from the previous call, including
                    // VisibilityMutType and the enabled states.
                    default:
                        break;
                }
            }
            catch (Exception ee)
            {
                // Errors are only written to the console, and the view keeps whatever the
                // properties held before the failing step.
                System.Console.WriteLine(ee.Message);
            }
        }

        /// <summary>
        /// パラレル方式が選択された場合に画像を表示します。
        /// </summary>
        /// <param name="DuiSeqErrorFlg">表示状態</param>
        private void SetImgParallel(uint DuiSeqErrorFlg)
        {
            // The fixed parallel layout is written first, then the flag-dependent images. This
            // overwrites the line and sensor-position layout left by a previous cross or exit
            // picture.
            IsVisibleTemporalDiffInputMode = Visibility.Visible;
            IsVisibleSimultaneousInputMode = Visibility.Hidden;
            IsVisibleReflector = Visibility.Hidden;

            PosLine1X1 = 210;
            PosLine1X2 = 210;
            PosLine1Y1 = 0;
            PosLine1Y2 = 160;
            PosLine2X1 = 260;
            PosLine2X2 = 260;
            PosLine2Y1 = 0;
            PosLine2Y2 = 160;
            PosLine3X1 = 360;
            PosLine3X2 = 360;
            PosLine4X1 = 410;
            PosLine4X2 = 410;

            IsVisibleLine1 = Visibility.Visible;
            IsVisibleLine2 = Visibility.Visible;
            IsVisibleLine3 = Visibility.Visible;
            IsVisibleLine4 = Visibility.Visible;
            IsVisibleMutSensor1LU = Visibility.Visible;
            IsVisibleMutSensor1LL = Visibility.Visible;
            IsVisibleMutSensor2LU = Visibility.Visible;
            IsVisibleMutSensor2LL = Visibility.Visible;
            IsVisibleMutSensor1RU = Visibility.Visible;
            IsVisibleMutSensor1RL = Visibility.Visible;
            IsVisibleMutSensor2RU = Visibility.Visible;
            IsVisibleMutSensor2RL = Visibility.Visible;

            // Example traces: flag 0x03 puts the work at Left 190 with both L sensor images ON and
            // the blocked F3SG image. Flag 0x04 jumps to Left 340 with the L images OFF and the R
            // images ON. Any value without a case leaves the previous images and position in
            // place.
            switch (DuiSeqErrorFlg)
            {
                case 0x00:
                    PosWork = new Thickness(40, 53, 0, 0);
                    ImgMutSensor1L = DclImgMutSensorOFF;
                    ImgMutSensor2L = DclImgMutSensorOFF;
                    ImgF3SG = DclImgF3SGUnBlocked;
                    ImgMutSensor1R = DclImgMutSensorOFF;
                    ImgMutSensor2R = DclImgMutSensorOFF;
                    break;
                case 0x01:
                    PosWork = new Thickness(90, 53, 0, 0);
                    ImgMutSensor1L = DclImgMutSensorON;
                    ImgMutSensor2L = DclImgMutSensorOFF;
                    ImgF3SG = DclImgF3SGUnBlocked;
                    ImgMutSensor1R = DclImgMutSensorOFF;
                    ImgMutSensor2R = DclImgMutSensorOFF;
                    break;
                case 0x02:
                    PosWork = new Thickness(140, 53, 0, 0);
                    ImgMutSensor1L = DclImgMutSensorON;
                    ImgMutSensor2L = DclImgMutSensorON;
                    ImgF3SG = DclImgF3SGUnBlocked;
                    ImgMutSensor1R = DclImgMutSensorOFF;
                    ImgMutSensor2R = DclImgMutSensorOFF;
                    break;
                case 0x03:
                    PosWork = new Thickness(190, 53, 0, 0);
                    ImgMutSensor1L = DclImgMutSensorON;
                    ImgMutSensor2L = DclImgMutSensorON;
                    ImgF3SG = DclImgF3SGBlocked;
                    ImgMutSensor1R = DclImgMutSensorOFF;
                    ImgMutSensor2R = DclImgMutSensorOFF;
                    break;
                case 0x04:
                    PosWork = new Thickness(340, 53, 0, 0);
                    ImgMutSensor1L = DclImgMutSensorOFF;
                    ImgMutSensor2L = DclImgMutSensorOFF;
                    ImgF3SG = DclImgF3SGUnBlocked;
                    ImgMutSensor1R = DclImgMutSensorON;
                    ImgMutSensor2R = DclImgMutSensorON;
                    break;
                case 0x05:
                    PosWork = new Thickness(390, 53, 0, 0);
                    ImgMutSensor1L = DclImgMutSensorOFF;
                    ImgMutSensor2L = DclImgMutSensorOFF;
                    ImgF3SG = DclImgF3SGUnBlocked;
                    ImgMutSensor1R = DclImgMutSensorOFF;
                    ImgMutSensor2R = DclImgMutSensorON;
                    break;
                case 0x07:
                    PosWork = new Thickness(420, 53, 0, 0);
                    ImgMutSensor1L = DclImgMutSensorOFF;
                    ImgMutSensor2L = DclImgMutSensorOFF;
                    ImgF3SG = DclImgF3SGUnBlocked;
                    ImgMutSensor1R = DclImgMutSensorOFF;
                    ImgMutSensor2R = DclImgMutSensorOFF;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// クロス方式が選択された場合に画像を表示します
        /// </summary>
        /// <param name="DuiSeqErrorFlg">表示状態</param>
        private void SetImgCross(uint DuiSeqErrorFlg)
        {
            IsVisibleTemporalDiffInputMode = Visibility.Visible;
            IsVisibleSimultaneousInputMode = Visibility.Hidden;
            IsVisibleReflector = Visibility.Visible;

            PosLine1X1 = 435;
            PosLine1X2 = 210;
            PosLine1Y1 = 20;
            PosLine1Y2 = 135;
            PosLine2X1 = 260;
            PosLine2X2 = 495;
            PosLine2Y1 = 40;
            PosLine2Y2 = 160;
            IsVisibleLine1 = Visibility.Visible;
            IsVisibleLine2 = Visibility.Visible;
            IsVisibleLine3 = Visibility.Hidden;
            IsVisibleLine4 = Visibility.Hidden;
            IsVisibleMutSensor1LU = Visibility.Hidden;
            IsVisibleMutSensor1LL = Visibility.Visible;
            IsVisibleMutSensor2LU = Visibility.Visible;
            IsVisibleMutSensor2LL = Visibility.Hidden;
            IsVisibleMutSensor1RU = Visibility.Hidden;
            IsVisibleMutSensor1RL = Visibility.Hidden;
            IsVisibleMutSensor2RU = Visibility.Hidden;
            IsVisibleMutSensor2RL = Visibility.Hidden;

            // Only the L sensor images and the F3SG image are assigned here. ImgMutSensor1R and 2R
            // keep their previous values while their positions are hidden above. Unlike parallel,
            // flag 0x04 keeps both L images ON at Left 350.
            switch (DuiSeqErrorFlg)
            {
                case 0x00:
                    PosWork = new Thickness(40, 53, 0, 0);
                    ImgMutSensor1L = DclImgMutSensorOFF;
                    ImgMutSensor2L = DclImgMutSensorOFF;
                    ImgF3SG = DclImgF3SGUnBlocked;
                    break;
                case 0x01:
                    PosWork = new Thickness(130, 53, 0, 0);
                    ImgMutSensor1L = DclImgMutSensorON;
                    ImgMutSensor2L = DclImgMutSensorOFF;
                    ImgF3SG = DclImgF3SGUnBlocked;
                    break;
                case 0x02:
                    PosWork = new Thickness(160, 53, 0, 0);
                    ImgMutSensor1L = DclImgMutSensorON;
                    ImgMutSensor2L = DclImgMutSensorON;
                    ImgF3SG = DclImgF3SGUnBlocked;
                    break;
                case 0x03:
                    PosWork = new Thickness(200, 53, 0, 0);
                    ImgMutSensor1L = DclImgMutSensorON;
                    ImgMutSensor2L = DclImgMutSensorON;
                    ImgF3SG = DclImgF3SGBlocked;
                    break;
                case 0x04:
                    PosWork = new Thickness(350, 53, 0, 0);
                    ImgMutSensor1L = DclImgMutSensorON;
                    ImgMutSensor2L = DclImgMutSensorON;
                    ImgF3SG = DclImgF3SGUnBlocked;
                    break;
                case 0x05:
                    PosWork = new Thickness(390, 53, 0, 0);
                    ImgMutSensor1L = DclImgMutSensorOFF;
                    ImgMutSensor2L = DclImgMutSensorON;
                    ImgF3SG = DclImgF3SGUnBlocked;
                    break;
                case 0x07:
                    PosWork = new Thickness(420, 53, 0, 0);
                    ImgMutSensor1L = DclImgMutSensorOFF;
                    ImgMutSensor2L = DclImgMutSensorOFF;
                    ImgF3SG = DclImgF3SGUnBlocked;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Exitミューティングが選択された場合に画像を表示します。
        /// </summary>
        /// <param name="DuiSeqErrorFlg">表示状態</param>
        private void SetImgExitOnly(uint DuiSeqErrorFlg)
        {
            IsVisibleTemporalDiffInputMode = Visibility.Visible;
            IsVisibleSimultaneousInputMode = Visibility.Hidden;
            IsVisibleReflector = Visibility.Hidden;

            PosLine1X1 = 210;
            PosLine1X2 = 210;
            PosLine1Y1 = 0;
            PosLine1Y2 = 160;
            PosLine2X1 = 260;
            PosLine2X2 = 260;
            PosLine2Y1 = 0;
            PosLine2Y2 = 160;
            IsVisibleLine1 = Visibility.Visible;
            IsVisibleLine2 = Visibility.Visible;
            IsVisibleLine3 = Visibility.Hidden;
            IsVisibleLine4 = Visibility.Hidden;
            IsVisibleMutSensor1LU = Visibility.Visible;
            IsVisibleMutSensor1LL = Visibility.Visible;
            IsVisibleMutSensor2LU = Visibility.Visible;
            IsVisibleMutSensor2LL = Visibility.Visible;
            IsVisibleMutSensor1RU = Visibility.Hidden;
            IsVisibleMutSensor1RL = Visibility.Hidden;
            IsVisibleMutSensor2RU = Visibility.Hidden;
            IsVisibleMutSensor2RL = Visibility.Hidden;

            // Work positions here are 30, 80, 150, 200, 350, 390 and 420. From 0x04 onward both L
            // images are OFF, and only 0x03 uses the blocked F3SG image. R images are not
            // assigned.
            switch (DuiSeqErrorFlg)
            {
                case 0x00:
                    PosWork = new Thickness(30, 53, 0, 0);
                    ImgMutSensor1L = DclImgMutSensorOFF;
                    ImgMutSensor2L = DclImgMutSensorOFF;
                    ImgF3SG = DclImgF3SGUnBlocked;
                    break;
                case 0x01:
                    PosWork = new Thickness(80, 53, 0, 0);
                    ImgMutSensor1L = DclImgMutSensorON;
                    ImgMutSensor2L = DclImgMutSensorOFF;
                    ImgF3SG = DclImgF3SGUnBlocked;
                    break;
                case 0x02:
                    PosWork = new Thickness(150, 53, 0, 0);
                    ImgMutSensor1L = DclImgMutSensorON;
                    ImgMutSensor2L = DclImgMutSensorON;
                    ImgF3SG = DclImgF3SGUnBlocked;
                    break;
                case 0x03:
                    PosWork = new Thickness(200, 53, 0, 0);
                    ImgMutSensor1L = DclImgMutSensorON;
                    ImgMutSensor2L = DclImgMutSensorON;
                    ImgF3SG = DclImgF3SGBlocked;
                    break;
                case 0x04:
                    PosWork = new Thickness(350, 53, 0, 0);
                    ImgMutSensor1L = DclImgMutSensorOFF;
                    ImgMutSensor2L = DclImgMutSensorOFF;
                    ImgF3SG = DclImgF3SGUnBlocked;
                    break;
                case 0x05:
                    PosWork = new Thickness(390, 53, 0, 0);
                    ImgMutSensor1L = DclImgMutSensorOFF;
                    ImgMutSensor2L = DclImgMutSensorOFF;
                    ImgF3SG = DclImgF3SGUnBlocked;
                    break;
                case 0x07:
                    PosWork = new Thickness(420, 53, 0, 0);
                    ImgMutSensor1L = DclImgMutSensorOFF;
                    ImgMutSensor2L = DclImgMutSensorOFF;
                    ImgF3SG = DclImgF3SGUnBlocked;
                    break;
                default:
                    break;
            }
       }

        /// <summary>
        /// 位置特定が選択された場合に画像を表示します。
        /// </summary>
        /// <param name="DuiSeqErrorFlg">表示状態</param>
        private void SetImgPosition(uint DuiSeqErrorFlg)
        {
            // Only the mode visibility pair and the images change here. Line, sensor-position and
            // reflector visibility keep whatever the last time-difference layout set.
            IsVisibleTemporalDiffInputMode = Visibility.Hidden;
            IsVisibleSimultaneousInputMode = Visibility.Visible;

            ImgPosDetectWork = DclImgPosDetectWork;
            
            // This switch has no default, so an unlisted flag leaves the angle and images
            // unchanged. Example traces: 0x01 rotates the work to 120 with both sensor images ON.
            // Flags 0x02 to 0x04 all use 180 and differ only in F3SG, which is blocked only for
            // 0x03.
            switch (DuiSeqErrorFlg)
            {
                case 0x00:
                    AnglePosDetectWork = 0;
                    ImgF3SG = DclImgF3SGUnBlocked;
                    ImgMutSensor1L = DclImgMutSensorON;
                    ImgMutSensor1R = DclImgMutSensorOFF;
                    break;
                case 0x01:
                    AnglePosDetectWork = 120;
                    ImgF3SG = DclImgF3SGUnBlocked;
                    ImgMutSensor1L = DclImgMutSensorON;
                    ImgMutSensor1R = DclImgMutSensorON;
                    break;
                case 0x02:
                    AnglePosDetectWork = 180;
                    ImgF3SG = DclImgF3SGUnBlocked;
                    ImgMutSensor1L = DclImgMutSensorOFF;
                    ImgMutSensor1R = DclImgMutSensorON;
                    break;
                case 0x03:
                    AnglePosDetectWork = 180;
                    ImgF3SG = DclImgF3SGBlocked;
                    ImgMutSensor1L = DclImgMutSensorOFF;
                    ImgMutSensor1R = DclImgMutSensorON;
                    break;
                case 0x04:
                    AnglePosDetectWork = 180;
                    ImgF3SG = DclImgF3SGUnBlocked;
                    ImgMutSensor1L = DclImgMutSensorOFF;
                    ImgMutSensor1R = DclImgMutSensorON;
                    break;
                case 0x05:
                    AnglePosDetectWork = 210;
                    ImgF3SG = DclImgF3SGUnBlocked;
                    ImgMutSensor1L = DclImgMutSensorOFF;
                    ImgMutSensor1R = DclImgMutSensorOFF;
                    break;
                case 0x07:
                    AnglePosDetectWork = 270;
                    ImgF3SG = DclImgF3SGUnBlocked;
                    ImgMutSensor1L = DclImgMutSensorON;
                    ImgMutSensor1R = DclImgMutSensorOFF;
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds MutType through CMutTypeStandardInfo.Create, then reassigns the saved
        /// selection. The reassignment raises SelectedMutType again and reruns ShowMonitorView, so
        /// the picture is redrawn after the new list. The selection is saved before the list is
        /// replaced so it can be restored even if the view changes it in response.
        /// </summary>
        public void UpdateLangData() 
        {
            var tmp = SelectedMutType;
            MutType = CMutTypeStandardInfo.Create();
            SelectedMutType = tmp; 
        }
    }
}
