/*
 * Holds the state behind a list of the light each beam receives: the start button label, two
 * peak/bottom hold flags and a fixed display layout. Like the chart page, it only changes state
 * and asks the view's DrawGraphCallBack to redraw. It keeps no beam or axis selection, so
 * UpdateView only refreshes the layout and redraws. UpdateView also resets the button label while
 * the CIncidentLighList measurement is idle.
 */
using System.Windows.Input;
using SDManager2.Common;
using SDManager2.View;
using System.Windows;
using SDManager2.Common.Setting;

using SDManager2.Common.Data;

namespace SDManager2.ViewModels
{
    public class CIncidentLighListViewModel : CViewModelBase
    {
        // Delegate定義
        public delegate void DrawGraph();
        /// <summary>
        /// Assigned by the view; redraw requests skip it while it is null.
        /// </summary>
        public DrawGraph DrawGraphCallBack;

        public delegate void InitPeakBottomHold();
        /// <summary>
        /// The peak/bottom command invokes this without a null check, so it must be assigned before
        /// that command runs.
        /// </summary>
        public InitPeakBottomHold InitPeakBottomHoldCallBack;

        #region Property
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
        /// Clears the held peak and bottom values first, so the redraw that follows no longer shows
        /// the old holds.
        /// </summary>
        private void Cmd_ChangePeakBottomExe()
        {
            InitPeakBottomHoldCallBack();
            if (DrawGraphCallBack != null) DrawGraphCallBack();
        }
        #endregion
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

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CIncidentLighListViewModel()
        {

            // Defaults to show unchecked and hide checked, the same as the field initialisers.
            IsShowChecked = false;
            IsHideChecked = true;
            if (DrawGraphCallBack != null) DrawGraphCallBack();
            BtnName = Properties.Resources.IncidentLight_Start;
        }
        /// <summary>
        /// 更新(基本機能用の変更)
        /// </summary>
        public void UpdateView()
        {
            // Only the channel is read here; this page selects no beam, so no beam count is
            // needed.
            int diChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            changeViewWithSensor(diChannel);

            if (DrawGraphCallBack != null) DrawGraphCallBack();

            // While a measurement is working the button keeps its current text; only an idle state
            // resets it to the start label.
            if (!CIncidentLighList.IsWorking())
            {
                BtnName = Properties.Resources.IncidentLight_Start;
            }

        }
        private void changeViewWithSensor(int DiChannel)
        {


            // The same visibility and text pair is written whatever the channel.
            VisibilityF3SGRR = Visibility.Visible;
            MarginText = "36,446,0,0";
            MarginColor = "16,446,0,0";


        }
    }
}
