/*
 * Holds the state behind a chart of interfering light per beam. That state is the X and Y axis
 * choices, the beam numbers of the selected channel, the chosen beam, the start button label and
 * two peak/bottom hold flags. Each command relies on the binding having already written the new
 * choice, then asks the view to redraw through DrawGraphCallBack. All values come from the
 * settings of the channel selected in CMainWindowViewModel, and UpdateView rebuilds the lists and
 * selections from them. The button label is reset only while CInterferenceLightChart reports no
 * measurement working.
 */
using System.Collections.Generic;
using System.Windows.Input;
using SDManager2.Common;
using SDManager2.ViewModels.Parameter;
using SDManager2.View;
using System.Windows;
using SDManager2.Common.Setting;

using SDManager2.Common.Data;


namespace SDManager2.ViewModels
{
    public class CInterferenceLightChartViewModel : CViewModelBase
    {
        // Delegate定義
        public delegate void DrawGraph();
        /// <summary>
        /// Assigned by the view after construction; each redraw request checks it for null first.
        /// </summary>
        public DrawGraph DrawGraphCallBack;

        public delegate void InitPeakBottomHold();
        /// <summary>
        /// Invoked by the peak/bottom command without a null check, so the view must assign it
        /// before that command can run.
        /// </summary>
        public InitPeakBottomHold InitPeakBottomHoldCallBack;


        #region Property

        /// <summary>
        /// コンボボックス
        /// </summary>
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
        /// Copy of the last axis choice, written by the setter below. UpdateView assigns it back
        /// after the item list is replaced, so the selection is announced again.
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

        private void Cmd_SelectRangeXExe()
        {
            // SelectGraphViewType already holds the choice from the binding, so only a redraw is
            // needed.
            if (DrawGraphCallBack != null) DrawGraphCallBack();
        }
        /// <summary>
        /// コンボボックス
        /// </summary>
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
        /// Copy of the last Y-axis choice, kept and reapplied the same way as DeGraphViewType.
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

            // Redraws with the Y-axis choice the binding has already stored.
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
        /// 表示するビーム情報
        /// </summary>
        private List<string> listBeams;
        /// <summary>
        /// Replaced as a whole on each rebuild, because List&lt;string&gt; raises no change events
        /// and the bound control only updates on the new reference.
        /// </summary>
        public List<string> ListBeams
        {
            get { return listBeams; }
            set
            {
                listBeams = value;
                RaisePropertyChanged("ListBeams");
            }
        }

        /// <summary>
        /// Starts false, with IsHideChecked starting true. Nothing here keeps the pair opposite
        /// apart from the bound controls.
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

        private void Cmd_ChangePeakBottomExe()
        {
            // Held peak and bottom values are cleared before the redraw, so the redraw shows fresh
            // data rather than old holds.
            InitPeakBottomHoldCallBack();
            if (DrawGraphCallBack != null) DrawGraphCallBack();
        }

        /// <summary>
        /// 表示するビームリストを作成する。
        /// </summary>
        private void makeShowBeamsList()
        {
            // Produces one text per beam, from "1" to the beam count. For example, 3 beams give
            // "1","2","3", and a count of zero or less gives an empty list.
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
        private string selectedGraphBeam;
        /// <summary>
        /// The selected beam number as text. The constructor and UpdateView both set it to the
        /// highest beam, the last entry of ListBeams.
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
            // SelectedGraphBeam is already updated by the binding, so only a redraw is requested.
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
        /// Null until changeViewWithSensor first runs; after that it always holds the same text.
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


        #endregion

        public CInterferenceLightChartViewModel()
        {
            int diChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int beamsNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(diChannel).DiBeamsNum;

            IsShowChecked = false;
            IsHideChecked = true;
            // These defaults are set before UpdateView, so that DeGraphViewType and
            // DeGraphYAxisType hold WIDTH_BEAM and YAXIS_PERCENT when UpdateView reassigns them.
            SelectGraphViewType = EGraphViewType.WIDTH_BEAM;
            SelectGraphYAxisType = EGraphYAxisType.YAXIS_PERCENT;


            // The empty list is immediately replaced by makeShowBeamsList.
            ListBeams = new List<string>();
            makeShowBeamsList();
            SelectedGraphBeam = beamsNum.ToString();
            


            GraphViewType = CGraphViewTypeInfo.Create();
            GraphYAxisType = CGraphYAxisTypeInfo.Create();


            BtnName = Properties.Resources.InterferenceLight_Start;

            // UpdateView repeats most of this setup. The redraw callback cannot have been assigned
            // yet, so nothing is drawn during construction.
            UpdateView();
        }

        /// <summary>
        /// 更新(基本機能用の変更)
        /// </summary>
        public void UpdateView()
        {
            // Refreshes the page for the selected channel. It recreates the combo lists, reapplies
            // the saved selections, rebuilds the beam list and selects its last beam, then
            // redraws.
            int diChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int beamsNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(diChannel).DiBeamsNum;

            GraphViewType = CGraphViewTypeInfo.Create();
            GraphYAxisType = CGraphYAxisTypeInfo.Create();

            // Reassigning after the combo lists are replaced raises the selection notifications
            // again; the setters write the same values back into the De fields.
            SelectGraphViewType = DeGraphViewType;
            SelectGraphYAxisType = DeGraphYAxisType;

            makeShowBeamsList();
            changeViewWithSensor(diChannel);
            // "D" yields the plain digits of the count, for example "8" for 8 beams, which matches
            // the last text in ListBeams.
            SelectedGraphBeam = beamsNum.ToString("D");

            if (DrawGraphCallBack != null) DrawGraphCallBack();

            // A running measurement keeps its current button text; only the idle state restores
            // the start label.
            if (!CInterferenceLightChart.IsWorking())
            {
                BtnName = Properties.Resources.InterferenceLight_Start;
            }
        }

        private void changeViewWithSensor(int DiChannel)
        {


            // These values do not depend on the channel.
            VisibilityF3SGRR = Visibility.Visible;
            MarginText = "36,446,0,0";
            MarginColor = "16,446,0,0";
         


        }


    }
}
