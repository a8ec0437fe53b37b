/*
 * Shows the incident light level of each beam of the selected channel as a graph on a canvas, and
 * polls the device in the background while monitoring runs. The constructor points the shared view
 * model's redraw and peak/bottom-reset callbacks at this control, sizes and builds the ListGraph,
 * and creates the static BackgroundWorker. The start/stop button requests incident light data and
 * then starts the worker. Every 50 ms the worker reads the level and updates the graph on the UI
 * thread through Dispatcher.Invoke, and cancelling it ends the loop with an output stop request.
 * SetZone copies the blanking, warning, MUT and designated-beam settings of the channel into the
 * graph before each rebuild.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Threading;
using SDManager2.Common.Setting;
using SDManager2.Common.Data;
using SDManager2.Graph;

namespace SDManager2.View
{
    /*********************************
     * 入光LV一覧画面の コードビハインドクラス
     *********************************/
    public partial class CIncidentLighList : System.Windows.Controls.UserControl
    {
        /*******************************
         * メンバ変数定義
         *******************************/
        // グラフ格納用
        private Graph.ListGraph DclListGraph;


        /// <summary>
        /// These are minimum canvas sizes. The viewport size is raised to them in the constructor
        /// and on scroll, so a 400 x 300 viewport becomes 580 x 410.
        /// </summary>
        private const double CANVAS_WIDTH = 580d;  // キャンパスのデフォルトの幅
        private const double CANVAS_HEIGHT = 410d; // キャンパスのデフォルトの高さ


        // バックグラウンドワーカー
        public static BackgroundWorker m_DclWorker;

        // 前回の対象ID
        private int DiPreTarget = 15;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CIncidentLighList()
        {
            // Initializeコンポーネント
            this.InitializeComponent();

            // ViewModelの参照
            SDManager2.ViewModels.CMainWindowViewModel.DclVmIncidentLightList.DrawGraphCallBack = DrawGraph;
            // The view model is a single static instance, so these assignments replace any
            // delegates set earlier, and the most recently constructed control receives the redraw
            // and reset calls.
            SDManager2.ViewModels.CMainWindowViewModel.DclVmIncidentLightList.InitPeakBottomHoldCallBack = InitPeakBottomHold;
            // Later casts of DataContext to CIncidentLighListViewModel rely on this assignment,
            // including the IsShowChecked read in InitGraphSet.
            this.DataContext = SDManager2.ViewModels.CMainWindowViewModel.DclVmIncidentLightList;

            // キャンパスの幅・高さを登録する

            listBox1.ScrollChanged += OnScrollChanged;

            // If the viewport has not been laid out yet and reports a smaller size, such as 0, the
            // clamps below fall back to the default canvas size.
            double width = listBox1.ViewportWidth;
            double height = listBox1.ViewportHeight;

            if (width < CANVAS_WIDTH)
            {
                width = CANVAS_WIDTH;
            }
            if (height < CANVAS_HEIGHT)
            {
                height = CANVAS_HEIGHT;
            }

            // グラフ制御クラスのインスタンス生成
            DclListGraph = new ListGraph(cvsList, width, height);

            // This has to run after DataContext is set, because it reads the peak/bottom checkbox
            // state from the view model.
            InitGraphSet();

            SetZone();

            // バックグラウンドワーカー
            m_DclWorker = new BackgroundWorker();                          // インスタンス化
            m_DclWorker.DoWork += OnDoWorkChart;                           // DoWorkイベントのハンドラを登録する
            m_DclWorker.RunWorkerCompleted += OnRunWorkerCompletedChart;   // RunWorkerCompletedイベントのハンドラを登録する
            // BtnStartStop_Click and StopWorker call CancelAsync, and BackgroundWorker throws
            // InvalidOperationException on CancelAsync unless this is true.
            m_DclWorker.WorkerSupportsCancellation = true;                 // バックグラウンド処理中断をO.Kにする

            // This has to come after the worker is created, because DrawGraph reads
            // m_DclWorker.IsBusy to decide whether to rebuild the graph.
            DrawGraph();
        }


        /// <summary>
        /// バックグラウンド処理
        /// </summary>
        /// <param name="DclSender"></param>
        /// <param name="DclEvent"></param>
        private void OnDoWorkChart(object DclSender, DoWorkEventArgs DclEvent)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;

            // The loop runs on the worker thread and re-reads the selected channel on every pass,
            // so a channel change during monitoring is picked up within one cycle. Cancellation is
            // only checked after drawing, so stopping can take up to one full pass.
            while(true)
            {
                // 対象のIDをを取得する
                int DiTarget = ViewModels.CMainWindowViewModel.DclAppInfo.DISelectChannel;
                // ビーム数を取得する
                int DiBeams = ViewModels.CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;
                // 入光LV値を取得する
                CIncidentLightLv DclIncidentLightLv = ViewModels.CMainWindowViewModel.DclIFU.GetIncidentLightLv(DiTarget);

                // 対象が変更された場合
                if (DiTarget != DiPreTarget)
                {
                    // グラフ表示用のビームをクリアする
                    this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() => DclListGraph.InitPeakBottom(DiBeams)));
                    // DiPreTarget starts at 15, so the first pass rebuilds the graph unless
                    // channel 15 is selected. For example, with channel 0 selected, 0 != 15, so
                    // the peak/bottom hold is reset to the beam count and the graph is recreated.
                    DiPreTarget = DiTarget;
                    // グラフを作り直す

                    this.Dispatcher.Invoke
                    (
                        System.Windows.Threading.DispatcherPriority.Normal,
                        new Action(delegate
                        {
                            // The new channel's levels are stored before CreateGraph, so the
                            // rebuilt graph starts from current data and not from the previous
                            // channel's.
                            DclListGraph.SetIncidentLightData(DclIncidentLightLv);
                            DclListGraph.CreateGraph(DiBeams, ViewModels.CMainWindowViewModel.IsRRSensor(DiTarget));
                        })
                    );
                }

                // 入光LVのやつを再描画する
                DeErrorCode = DclIncidentLightLv.GetErrorCode();
                // When the error code is not NORMAL the refresh is skipped and the graph keeps its
                // last values, but polling continues.
                if(DeErrorCode == EErrorCode.NORMAL)
                {
                    // Invoke is synchronous, so the worker waits for the UI thread to finish
                    // drawing before it sleeps. This keeps all graph access on the UI thread.
                    this.Dispatcher.Invoke
                    (
                        System.Windows.Threading.DispatcherPriority.Normal,
                        new Action(delegate
                        {

                            DclListGraph.SetIncidentLightData(DclIncidentLightLv);
                            DclListGraph.RefreshGraph(DiBeams);
                        })
                    );
                }

                // バックグラウンド処理中止
                if (((BackgroundWorker)DclSender).CancellationPending == true)
                {
                    // Output stop is requested on the worker thread before leaving the loop.
                    // RunWorkerCompleted then runs on the UI thread.
                    DeErrorCode = ViewModels.CMainWindowViewModel.DclIFU.RequestOutputaStop();
                    break;
                }

                // 50msスリープ
                Thread.Sleep(50);
            }
        }


        /// <summary>
        /// バックグラウンド処理完了
        /// </summary>
        /// <param name="DclSender"></param>
        /// <param name="DclEvent"></param>
        private void OnRunWorkerCompletedChart(object DclSender, RunWorkerCompletedEventArgs DclEvent)
        {
            if (m_DclWorker.IsBusy == true)
            {
                m_DclWorker.Dispose();
            }
            // 異常終了時は出力停止を要求する
            if (DclEvent.Error != null)
            {
                // If DoWork threw, the loop's stop request was never reached, so output stop is
                // requested here instead.
                ViewModels.CMainWindowViewModel.DclIFU.RequestOutputaStop();
            }

            // ボタンの名前を変更する
            ((ViewModels.CIncidentLighListViewModel)this.DataContext).BtnName = Properties.Resources.IncidentLight_Start;
        }


        /// <summary>
        /// チャートの軸のメモリをセットする
        /// </summary>
        private void InitGraphSet()
        {

            // とりあえずサイズ算出のため、ここで呼び出す
            int DiTarget = ViewModels.CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = ViewModels.CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

            // int.Parse throws FormatException if a threshold string is not an integer.
            DclListGraph.OnThreshold = int.Parse(ViewModels.CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetONThreshold());
            DclListGraph.OffThreshold = int.Parse(ViewModels.CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetOFFThreshold());
            DclListGraph.IsBeams = true;
            DclListGraph.IsParcent = true;

            // ゾーン表示領域
            SetZone();
            
            // The peak/bottom display state comes from the bound checkbox, which is why
            // DataContext must already be set.
            DclListGraph.SetPeakBottom(((ViewModels.CIncidentLighListViewModel)(this.DataContext)).IsShowChecked);
        }


        /// <summary>
        /// グラフを描画する
        /// </summary>
        private void DrawGraph()
        {
            // 対象のIDをを取得する
            int DiTarget = ViewModels.CMainWindowViewModel.DclAppInfo.DISelectChannel;
            // ビーム数を取得する
            int DiBeams = ViewModels.CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;
            // ピッチ情報を取得する
            ESensorPitch DeSensorPitch = ViewModels.CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).GetPitch();

            DclListGraph.SetPeakBottom(((ViewModels.CIncidentLighListViewModel)(this.DataContext)).IsShowChecked);     // ピーク/ボトム表示のチェックボックス状態を保持する
            // The beam width must be set before CreateGraph so that the rebuilt graph uses the
            // channel's pitch.
            SetPitch(DeSensorPitch);

            DclListGraph.SetOffsetLength(ViewModels.CMainWindowViewModel.IsRRSensor(DiTarget));

            // ゾーン表示領域
            SetZone();

            // While the worker is running the graph is not rebuilt here, so a settings change only
            // updates the zones. The worker's loop rebuilds the graph itself when the channel
            // changes.
            if (m_DclWorker.IsBusy != true)
            {
                DclListGraph.CreateGraph(DiBeams, ViewModels.CMainWindowViewModel.IsRRSensor(DiTarget));
            }
        }


        /// <summary>
        /// ピーク/ボトム保持用のビーム列を初期化する
        /// 再描画はしない
        /// </summary>
        private void InitPeakBottomHold()
        {
            // 対象のIDをを取得する
            int DiTarget = ViewModels.CMainWindowViewModel.DclAppInfo.DISelectChannel;
            // ビーム数を取得する
            int DiBeams = ViewModels.CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;
            // The hold buffers are resized to the channel's beam count, and the reset appears at
            // the next refresh or rebuild.
            DclListGraph.InitPeakBottom(DiBeams);
        }


        /// <summary>
        /// 設定画面の固定フィルタ領域/動的フィルタ領域/警告ゾーン領域を表示する
        /// </summary>
        private void SetZone()
        {
            // 対象のIDをを取得する
            int DiTarget = ViewModels.CMainWindowViewModel.DclAppInfo.DISelectChannel;

            // ビーム数を取得する
            int DiBeams = ViewModels.CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

            // 現在の設定値を保持する為に固定フィルタ機能を取得
            CFixBlankingFunc DclFixBlankingFunc = ViewModels.CMainWindowViewModel.DclSettingParameter.GetFixBlankingFunc();

            // When nothing has been read from the device (NO_READ) and no file is loaded, the
            // fixed blanking function is switched off before it reaches the graph. The same guard
            // is repeated below for each zone type.
            if ((ViewModels.CMainWindowViewModel.DclAppInfo.DeReadState == SDManager2.Common.Setting.ReadState.NO_READ)
                && (ViewModels.CMainWindowViewModel.DclAppInfo.IsFileRead != true))
            {
                DclFixBlankingFunc.SetFixBlankingFunc(false);
            }

            // 固定フィルタ情報をそれぞれ登録する
            Common.Data.CFixBlanking DclFixBlanking1 = ViewModels.CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiTarget);
            // Each channel has three fixed blanking entries, and all three are passed together to
            // SetFixBlankZone.
            Common.Data.CFixBlanking DclFixBlanking2 = ViewModels.CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiTarget);
            Common.Data.CFixBlanking DclFixBlanking3 = ViewModels.CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiTarget);

            // 現在の設定値を保持する為に動的フィルタ機能を取得
            CFltBlankingFunc DclFltBlankingFunc = ViewModels.CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc();
            Common.Data.CFltBlanking DclFltBlanking1 = ViewModels.CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(DiTarget);

            // The dynamic filter entry is marked active if either the dynamic filter or the
            // reduced-resolution function is on for the channel. For example, reduced on and
            // filter off gives SetFuncSetting(true).
            if (ViewModels.CMainWindowViewModel.DbFltFunc[DiTarget] || ViewModels.CMainWindowViewModel.DbReducedFunc[DiTarget])
            {
                DclFltBlanking1.SetFuncSetting(true);
            }
            else
            {
                DclFltBlanking1.SetFuncSetting(false);
            }

            if ((ViewModels.CMainWindowViewModel.DclAppInfo.DeReadState == SDManager2.Common.Setting.ReadState.NO_READ)
                && (ViewModels.CMainWindowViewModel.DclAppInfo.IsFileRead != true))
            {
                // Under the same no-data condition, the dynamic filter function flag is cleared.
                DclFltBlankingFunc.SetFltBlankingFunc(false);
            }

            DclListGraph.SetFixBlankZone(DclFixBlankingFunc, DclFixBlanking1, DclFixBlanking2, DclFixBlanking3);
            DclListGraph.SetFltBlankZone(DclFltBlankingFunc, DclFltBlanking1);

            // 縮解機能
            DclListGraph.SetReducedResolutionZone(ViewModels.CMainWindowViewModel.DbReducedFunc[DiTarget]);

            // 警告ゾーン機能
            CWarningZoneFunc DclWarningZoneFunc = ViewModels.CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(DiTarget);

            if ((ViewModels.CMainWindowViewModel.DclAppInfo.DeReadState == SDManager2.Common.Setting.ReadState.NO_READ)
                && (ViewModels.CMainWindowViewModel.DclAppInfo.IsFileRead != true))
            {
                // Under the same no-data condition, the warning zone type is set to DISABLED
                // before it is passed to the graph.
                DclWarningZoneFunc.SetWarningZoneType(EWarningZoneType.DISABLED);     // 警告ゾーンタイプ
            }

            // The beam count is passed so the warning zone can be laid out against the current
            // channel's beams.
            DclListGraph.SetWarningZone(DclWarningZoneFunc, DiBeams);

            // MUTゾーン
            CMutFunc DclMutFunc = ViewModels.CMainWindowViewModel.DclSettingParameter.GetMutFunc();

            if ((ViewModels.CMainWindowViewModel.DclAppInfo.DeReadState == SDManager2.Common.Setting.ReadState.NO_READ)
                && (ViewModels.CMainWindowViewModel.DclAppInfo.IsFileRead != true))
            {
                // Under the same no-data condition, the MUT setting is turned off before the zone
                // is handed over.
                DclMutFunc.DbMutSetting = false;
            }

            CMutZone DclMutZoneData = ViewModels.CMainWindowViewModel.DclSettingParameter.GetMutZone(DiTarget);

            DclListGraph.SetMutZone(DclMutFunc, DclMutZoneData);

            // 指定ビーム最大化
            CSpecifiedBeamSetting DclSpecifiedBeamSetting = ViewModels.CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(DiTarget);

            if ((ViewModels.CMainWindowViewModel.DclAppInfo.DeReadState == SDManager2.Common.Setting.ReadState.NO_READ)
                && (ViewModels.CMainWindowViewModel.DclAppInfo.IsFileRead != true))
            {
                // Under the same no-data condition, the designated-beam function is turned off.
                DclSpecifiedBeamSetting.SetFuncSetting(false);
            }

            DclListGraph.SetDesignatedBeam(DclSpecifiedBeamSetting);
        }


        /// <summary>
        /// センサピッチをセットする
        /// </summary>
        /// <param name="DeSensorPitch"></param>
        private void SetPitch(ESensorPitch DeSensorPitch)
        {

            // MOS14 maps to 14, and MOS25 and MOS30 both map to 30. Any other pitch leaves
            // BeamWidth unchanged, so the previous channel's width stays in effect.
            switch (DeSensorPitch)
            {

                case ESensorPitch.MOS14:
                    DclListGraph.BeamWidth = 14;
                    break;

                case ESensorPitch.MOS30:
                case ESensorPitch.MOS25:
                    DclListGraph.BeamWidth = 30;
                    break;

                default:
                    break;
            }
        }


        /// <summary>
        /// 入光LV一覧 監視開始
        /// </summary>
        private void StartMonitoring()
        {
            EErrorCode DeRet = EErrorCode.NORMAL;
            // The thresholds are read again at start, so changes made since construction apply to
            // this monitoring run.
            DclListGraph.OnThreshold = int.Parse(ViewModels.CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetONThreshold());
            DclListGraph.OffThreshold = int.Parse(ViewModels.CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetOFFThreshold());

            // The worker starts and the button label changes only if the data request returns
            // NORMAL. Otherwise nothing else changes.
            DeRet = ViewModels.CMainWindowViewModel.DclIFU.RequestIncidentLightLv();

            if (DeRet == EErrorCode.NORMAL)
            {
                // RunWorkerAsyncを呼び出してバックグラウンドの処理を開始する
                m_DclWorker.RunWorkerAsync();
                ((ViewModels.CIncidentLighListViewModel)this.DataContext).BtnName = Properties.Resources.IncidentLight_Stop;
            }
        }


        /// <summary>
        /// 開始/停止ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnStartStop_Click(object sender, RoutedEventArgs e)
        {
            // The button toggles on IsBusy. The label is reset to Start right away, and the
            // completed handler sets it again once the loop has actually ended.
            if (m_DclWorker.IsBusy == true)
            {
                // CancelAsyncを呼び出して止める
                m_DclWorker.CancelAsync();
                ((ViewModels.CIncidentLighListViewModel)this.DataContext).BtnName = Properties.Resources.IncidentLight_Start;
            }
            else
            {
                //　測定中でないとき、監視開始ボタン状態チェック
                if (!ViewModels.CMainWindowViewModel.DclAppInfo.DbIsMonitoring)
                {
                    // 監視開始ボタン有効チェック
                    ViewModels.CMainWindowViewModel.UpdateMonitorFuncDelegate();
                }

                // If monitoring was off, the update call above may change DbIsMonitoring, so the
                // flag is checked again and monitoring starts only when it is now true.
                if (ViewModels.CMainWindowViewModel.DclAppInfo.DbIsMonitoring)
                {
                    StartMonitoring();
                }
            }
        }


        /// <summary>
        /// スクロール変更時にグラフを再作成する
        /// </summary>
        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // This is the same clamp as in the constructor. For example, an 800 x 300 viewport
            // gives 800 x 410.
            double width = listBox1.ViewportWidth;
            double height = listBox1.ViewportHeight;

            if (width < CANVAS_WIDTH)
            {
                width = CANVAS_WIDTH;
            }
            if (height < CANVAS_HEIGHT)
            {
                height = CANVAS_HEIGHT;
            }

            // 対象のIDをを取得する
            int DiTarget = ViewModels.CMainWindowViewModel.DclAppInfo.DISelectChannel;
            // ビーム数を取得する
            int DiBeams = ViewModels.CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

            // The new size is stored before CreateGraph so the rebuilt graph fills the current
            // viewport.
            DclListGraph.DdDefaultWidth = width;
            DclListGraph.DdDefaultHeight = height;

            DclListGraph.CreateGraph(DiBeams, ViewModels.CMainWindowViewModel.IsRRSensor(DiTarget));
        }


        /// <summary>
        /// バックグラウンド処理終了
        /// </summary>
        public static void StopWorker()
        {
            // The worker is static, so this can be called without an instance. The null check
            // covers the case where no control has been constructed yet.
            if((m_DclWorker != null) && (m_DclWorker.IsBusy))
            {
                m_DclWorker.CancelAsync();
            }
        }

        /// <summary>
        /// バックグラウンド処理中かのチェック用
        /// </summary>
        /// <returns>true : 処理中</returns>
        public static bool IsWorking()
        {
            bool IsWork = false;
            // The worker counts as working only when it exists and IsBusy is true. A null worker
            // reports false.
            if ((m_DclWorker != null) && (m_DclWorker.IsBusy))
            {
                IsWork = true;
            }

            return IsWork;
        }
    }
}
