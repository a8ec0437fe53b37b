/*
 * Holds the state behind a list of interfering light per beam: the start button label, two
 * peak/bottom hold flags and a fixed display layout. It stores no beam or axis choice of its own.
 * Commands and UpdateView only adjust these values and ask the view's DrawGraphCallBack to redraw.
 * The button label goes back to the start text only while CInterferenceLightList reports no
 * measurement working.
 */
using System.Windows.Input;
using SDManager2.Common;
using SDManager2.View;
using System.Windows;
using SDManager2.Common.Setting;

using SDManager2.Common.Data;

namespace SDManager2.ViewModels
{
    public class CInterferenceLightListViewModel : CViewModelBase
    {
        // Delegate定義
        public delegate void DrawGraph();
        /// <summary>
        /// Assigned by the view; each redraw request checks it for null first.
        /// </summary>
        public DrawGraph DrawGraphCallBack;

        public delegate void InitPeakBottomHold();
        /// <summary>
        /// Called by the peak/bottom command without a null check, so it must be assigned before
        /// that command can run.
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

        private void Cmd_ChangePeakBottomExe()
        {
            // Clearing the held peak and bottom values comes first, so the redraw that follows
            // shows fresh data.
            InitPeakBottomHoldCallBack();
            if (DrawGraphCallBack != null) DrawGraphCallBack();
        }
        #endregion
        /// <summary>
        /// コンストラクタ
        /// </summary>
        
        public CInterferenceLightListViewModel()
        {
             // Defaults to show unchecked and hide checked, the same as the field initialisers.
             IsShowChecked = false;
            IsHideChecked = true;
            if (DrawGraphCallBack != null)
            {
                DrawGraphCallBack();
            }
            
            BtnName = Properties.Resources.InterferenceLight_Start;
        }
        /// <summary>
        /// 更新(基本機能用の変更)
        /// </summary>
        public void UpdateView()
        {
            // Only the selected channel is read; nothing on this page depends on the beam count.
            int diChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            changeViewWithSensor(diChannel);

            if (DrawGraphCallBack != null) DrawGraphCallBack();

            // While a measurement is working the button keeps its current text; otherwise it is
            // set back to the start label.
            if (!CInterferenceLightList.IsWorking())
            {
                BtnName = Properties.Resources.InterferenceLight_Start;
            }
        }
        private void changeViewWithSensor(int DiChannel)
        {


            // The same visibility and text pair is set for any channel.
            VisibilityF3SGRR = Visibility.Visible;
            MarginText = "36,446,0,0";
            MarginColor = "16,446,0,0";


        }
        #region Property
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
        /// Stays null until changeViewWithSensor first runs, then always holds the same text.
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
    }
}
