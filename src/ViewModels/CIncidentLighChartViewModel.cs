/*
 * Holds the state behind a chart of the light each beam receives: the X and Y axis choices, the
 * beam numbers to pick from, the selected beam, the start button label and two peak/bottom hold
 * flags. The drawing itself belongs to whoever assigns DrawGraphCallBack. Each command here relies
 * on the binding having already stored the new choice, and then only asks that callback to redraw.
 * The beam count comes from the settings of the channel selected in CMainWindowViewModel.
 * UpdateView rebuilds the lists from that count, so it has to be called again whenever the
 * selected channel or its sensor changes.
 */
using System.Collections.Generic;
using System.Windows.Input;
using SDManager2.Common;
using SDManager2.ViewModels.Parameter;
using SDManager2.Common.Setting;
using SDManager2.View;
using System.Windows;

using SDManager2.Common.Data;


namespace SDManager2.ViewModels
{
    public class CIncidentLighChartViewModel : CViewModelBase
    {
        // Delegate定義
        public delegate void DrawGraph();
        /// <summary>
        /// Assigned by the view after construction; every redraw request in this class checks it
        /// and skips the call while it is null.
        /// </summary>
        public DrawGraph DrawGraphCallBack;

        public delegate void InitPeakBottomHold();
        /// <summary>
        /// Called first by the peak/bottom command, before the redraw, and invoked there without a
        /// null check, so the view must assign it before that command can run.
        /// </summary>
        public InitPeakBottomHold InitPeakBottomHoldCallBack;

        #region Property
        private IEnumerable<CGraphViewTypeInfo> _graphViewType;
        public IEnumerable<CGraphViewTypeInfo> GraphViewType
        {
            get { return _graphViewType; }
            set 
            { 
                _graphViewType = value;
                RaisePropertyChanged("GraphViewType");
            }
        }

        private EGraphViewType selectGraphViewType;
        /// <summary>
        /// Mirror of the last value given to SelectGraphViewType. UpdateView assigns it back after
        /// replacing GraphViewType, so the selection raises a change notification against the new
        /// item list.
        /// </summary>
        private EGraphViewType DeGraphViewType;
        public EGraphViewType SelectGraphViewType
        {
            get { return selectGraphViewType; }
            set 
            { 
                selectGraphViewType = value;
                DeGraphViewType = selectGraphViewType;
                RaisePropertyChanged("SelectGraphViewType");
            }
        }

        /// <summary>
        /// コマンド：AngleCombo変更
        /// </summary>
        private ICommand cmd_SelectRangeX;
        public ICommand Cmd_SelectRangeX
        {
            get
            {
                if (this.cmd_SelectRangeX == null)
                {
                    this.cmd_SelectRangeX = new RelayCommand(Cmd_SelectRangeXExe);
                }
                return cmd_SelectRangeX;
            }
        }

        /// <summary>
        /// The binding has already written the new X-axis choice into SelectGraphViewType, so this
        /// only requests a redraw.
        /// </summary>
        private void Cmd_SelectRangeXExe()
        {
            if (DrawGraphCallBack != null) DrawGraphCallBack();
        }


        private IEnumerable<CGraphYAxisTypeInfo> _graphYAxisType;
        public IEnumerable<CGraphYAxisTypeInfo> GraphYAxisType
        {
            get { return _graphYAxisType; }
            set
            {
                _graphYAxisType = value;
                RaisePropertyChanged("GraphYAxisType");
            }
        }

        private EGraphYAxisType selectGraphYAxisType;
        /// <summary>
        /// Mirror of SelectGraphYAxisType, kept by its setter and reassigned by UpdateView in the
        /// same way as DeGraphViewType.
        /// </summary>
        private EGraphYAxisType DeGraphYAxisType;
        public EGraphYAxisType SelectGraphYAxisType
        {
            get { return selectGraphYAxisType; }
            set
            {
                selectGraphYAxisType = value;
                DeGraphYAxisType = selectGraphYAxisType;
                RaisePropertyChanged("SelectGraphYAxisType");
            }
        }

        /// <summary>
        /// コマンド：AngleCombo変更Y
        /// </summary>
        private ICommand cmd_SelectRangeY;
        public ICommand Cmd_SelectRangeY
        {
            get
            {
                if (this.cmd_SelectRangeY == null)
                {
                    this.cmd_SelectRangeY = new RelayCommand(Cmd_SelectRangeYExe);
                }
                return cmd_SelectRangeY;
            }
        }

        private void Cmd_SelectRangeYExe()
        {

            // As with the X axis, the Y-axis choice is already stored in SelectGraphYAxisType, so
            // only a redraw is needed here.
            if (DrawGraphCallBack != null) DrawGraphCallBack();
        }

        private string btnName;
        public string BtnName
        {
            get { return btnName; }
            set
            {
                btnName = value;
                RaisePropertyChanged("BtnName");
            }
        }

        /// <summary>
        /// Starts false while IsHideChecked starts true. The two are stored independently, so
        /// keeping them opposite is left to the bound controls.
        /// </summary>
        private bool isShowChecked = false;
        public bool IsShowChecked
        {
            get { return isShowChecked; }
            set
            {
                isShowChecked = value;
                RaisePropertyChanged("IsShowChecked");
            }
        }

        private bool isHideChecked = true;
        public bool IsHideChecked
        {
            get { return isHideChecked; }
            set
            {
                isHideChecked = value;
                RaisePropertyChanged("IsHideChecked");
            }
        }

        /// <summary>
        /// コマンド：ピーク/ボトム初期化
        /// </summary>
        private ICommand cmd_ChangePeakBottom;
        public ICommand Cmd_ChangePeakBottom
        {
            get
            {
                if (this.cmd_ChangePeakBottom == null)
                {
                    this.cmd_ChangePeakBottom = new RelayCommand(Cmd_ChangePeakBottomExe);
                }
                return cmd_ChangePeakBottom;
            }
        }

        /// <summary>
        /// The order matters: held peak and bottom values are cleared first, so the redraw that
        /// follows does not show stale holds.
        /// </summary>
        private void Cmd_ChangePeakBottomExe()
        {
            InitPeakBottomHoldCallBack();
            if (DrawGraphCallBack != null) DrawGraphCallBack();
        }
        #endregion

        /// <summary>
        /// 表示するビーム情報
        /// </summary>
        private List<string> m_DclListBeams;
        /// <summary>
        /// Each rebuild assigns a new list instance. List&lt;string&gt; raises no change events of
        /// its own, so only the replaced reference and RaisePropertyChanged update the bound
        /// control.
        /// </summary>
        public List<string> ListBeams
        {
            get { return m_DclListBeams; }
            set
            {
                m_DclListBeams = value;
                RaisePropertyChanged("ListBeams");
            }
        }

        /// <summary>
        /// 表示するビームリストを作成する。
        /// </summary>
        private void makeShowBeamsList()
        {
            // Builds the texts "1" up to the beam count of the selected channel. For example, 4
            // beams give "1","2","3","4", and a count of zero or less leaves the list empty.
            int diChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int beamsNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(diChannel).DiBeamsNum;
            List<string> list = new List<string>();

            int i = 0;
            // 現在接続しているセンサーのビーム数にする。

            for (i = 1; i <= beamsNum; i++) // 最大ビーム数までループする。
            {
                list.Add(i.ToString());
            }

            ListBeams = list;
        }


        /// <summary>
        /// コンボボックス表示文字
        /// </summary>
        private string selectedGraphBeam;
        /// <summary>
        /// Holds the beam number as text. The constructor and UpdateView both set it to the highest
        /// beam, for example "4" with 4 beams, which is the last entry of ListBeams.
        /// </summary>
        public string SelectedGraphBeam
        {
            get { return selectedGraphBeam; }
            set
            {
                selectedGraphBeam = value;
                RaisePropertyChanged("SelectedGraphBeam");
            }
        }
        /// <summary>
        /// コマンド：ビーム選択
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
                return cmd_SelectGraphBeam;
            }
        }

        private void Cmd_SelectGraphBeamExe()
        {
            // SelectedGraphBeam already holds the beam picked in the combo box, so the redraw uses
            // it directly.
            if (DrawGraphCallBack != null) DrawGraphCallBack();
        }

        /// <summary>
        /// PAR表示
        /// </summary>
        private Visibility isVisiblePar;
        public Visibility IsVisiblePar
        {
            get { return isVisiblePar; }
            set
            {
                isVisiblePar = value;
                RaisePropertyChanged("IsVisiblePar");
            }
        }

        /// <summary>
        /// Level表示
        /// </summary>
        private Visibility isVisibleLevel;
        public Visibility IsVisibleLevel
        {
            get { return isVisibleLevel; }
            set
            {
                isVisibleLevel = value;
                RaisePropertyChanged("IsVisibleLevel");
            }
        }
        /// <summary>
        /// Sグラフ表示表示
        /// </summary>
        private Visibility visibilityF3SGRR;
        public Visibility VisibilityF3SGRR
        {
            get { return visibilityF3SGRR; }
            set
            {
                visibilityF3SGRR = value;
                RaisePropertyChanged("VisibilityF3SGRR");
            }
        }
        /// <summary>
        /// Sグラフ表示位置表示変数
        /// </summary>
        private string marginColor = null;
        /// <summary>
        /// Starts null and is filled only by changeViewWithSensor, which writes the same text for
        /// every channel.
        /// </summary>
        public string MarginColor
        {
            get { return marginColor; }
            set
            {
                marginColor = value;
                RaisePropertyChanged("MarginColor");
            }
        }
        /// <summary>
        /// Sグラフ表示位置表示変数
        /// </summary>
        private string marginText = null;
        public string MarginText
        {
            get { return marginText; }
            set
            {
                marginText = value;
                RaisePropertyChanged("MarginText");
            }
        }

        public CIncidentLighChartViewModel()
        {
            int diChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int beamsNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(diChannel).DiBeamsNum;


            IsShowChecked = false;
            IsHideChecked = true;
            // Set before UpdateView runs, so that DeGraphViewType and DeGraphYAxisType already
            // hold WIDTH_BEAM and YAXIS_PERCENT when UpdateView reapplies them.
            SelectGraphViewType = EGraphViewType.WIDTH_BEAM;
            SelectGraphYAxisType = EGraphYAxisType.YAXIS_PERCENT;
            // This empty list is replaced straight away by makeShowBeamsList.
            ListBeams = new List<string>();
           
            makeShowBeamsList();
            SelectedGraphBeam = beamsNum.ToString();
            
            GraphViewType = CGraphViewTypeInfo.Create();
            GraphYAxisType = CGraphYAxisTypeInfo.Create();

            BtnName = Properties.Resources.IncidentLight_Start;

            // UpdateView repeats most of the setup above. DrawGraphCallBack has not been assigned
            // yet at this point, so no drawing happens during construction.
            UpdateView();
        }
        /// <summary>
        /// 更新(基本機能用の変更)
        /// </summary>
        public void UpdateView()
        {
            // Refreshes the page for the selected channel. It rebuilds the combo lists, reapplies
            // the saved axis selections and rebuilds the beam list. It then selects the last beam
            // and redraws.
            int diChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int beamsNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(diChannel).DiBeamsNum;

            GraphViewType = CGraphViewTypeInfo.Create();
            GraphYAxisType = CGraphYAxisTypeInfo.Create();

            // Reassigning the saved values after the lists are replaced raises the selection
            // notifications again; the setters copy each value straight back into its De field.
            SelectGraphViewType = DeGraphViewType;
            SelectGraphYAxisType = DeGraphYAxisType;

            makeShowBeamsList();
            
            changeViewWithSensor(diChannel);

            // For an int, "D" gives the plain decimal digits, the same text makeShowBeamsList
            // produces, so the selected text matches an entry of ListBeams.
            SelectedGraphBeam = beamsNum.ToString("D");

            if (DrawGraphCallBack != null) DrawGraphCallBack();

            // While a measurement is working the button keeps its current text; it is reset to the
            // start label only when idle.
            if(!CIncidentLighChart.IsWorking())
            {
                BtnName = Properties.Resources.IncidentLight_Start;
            }

        }
        private void changeViewWithSensor(int DiChannel)
        {


            // These visibility and text values are the same for every channel.
            VisibilityF3SGRR = Visibility.Visible;
            MarginText = "36,446,0,0";
            MarginColor = "16,446,0,0";

        }
    }
}
