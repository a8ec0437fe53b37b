/*
 * Shows the incident light level of each beam of the selected sensor channel as a bar graph drawn
 * by a ListGraph on the canvas, and polls the device on a BackgroundWorker while measurement runs.
 * The constructor hooks the view model's redraw and hold-reset callbacks to this control, sizes
 * the graph to the scroll viewport, applies thresholds and zones, then draws once. The start/stop
 * button sends a light-level request and starts the worker. The worker reads the level every 50 ms
 * and hands each graph update to the UI thread through the Dispatcher. Cancelling, from the button
 * or from the static StopWorker, ends the loop after a stop request is sent to the device.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using SDManager2.Graph;
using SDManager2.ViewModels;
using SDManager2.Common.Setting;
using SDManager2.Common.Data;

using System.ComponentModel;


namespace SDManager2.View
{
    /// <summary>
    /// 入光レベル(棒グラフ表示)画面
    /// </summary>
    public partial class CInterferenceLightList : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Owns all drawing on cvsList; every call that touches it from the worker goes through
        /// Dispatcher.Invoke.
        /// </summary>
        private ListGraph DclListGraph;                  //!< リストグラフ格納クラス
        /// <summary>
        /// Minimum graph size: viewport sizes below 580 by 410 are raised to these values in the
        /// constructor and in OnScrollChanged.
        /// </summary>
        private double CANVAS_WIDTH = 580;               //!< リストグラフ幅
        private double CANVAS_HEIGHT = 410;               //!< リストグラフ高さ
        /// <summary>
        /// Static so other screens can cancel or query it; each new instance of this control
        /// replaces it with a fresh worker.
        /// </summary>
        public static BackgroundWorker m_DclWorker;     //!< RS-232C 受信用バックグラウンド
        /// <summary>
        /// Compared with the selected channel on each worker pass; when they differ, the holds are
        /// cleared and the graph is rebuilt, then this is updated. If channel 15 is already
        /// selected, the first pass does no reset.
        /// </summary>
        private int DiPreTarget = 15;                   //!< 前回センサ番号

        /// <summary>コンストラクタ</summary>
        public CInterferenceLightList()
        {
            this.InitializeComponent();
            //デリゲートを生成
            CMainWindowViewModel.DclVmInterferenceLightList.DrawGraphCallBack = new CInterferenceLightListViewModel.DrawGraph(this.DrawGraph);
            CMainWindowViewModel.DclVmInterferenceLightList.InitPeakBottomHoldCallBack = new CInterferenceLightListViewModel.InitPeakBottomHold(this.InitPeakBottomHold);

            // Must be set before InitGraphSet, which casts DataContext to the view model to read
            // IsShowChecked.
            this.DataContext = CMainWindowViewModel.DclVmInterferenceLightList;
            listBox1.ScrollChanged += new ScrollChangedEventHandler(OnScrollChanged);
            // For example, a viewport width of 0 is raised to 580 and a height of 0 to 410.
            double dd_width = listBox1.ViewportWidth;
            double dd_height = listBox1.ViewportHeight;
            if (dd_width < CANVAS_WIDTH)
            {
                dd_width = CANVAS_WIDTH;
            }
            if (dd_height < CANVAS_HEIGHT)
            {
                dd_height = CANVAS_HEIGHT;
            }
            DclListGraph = new SDManager2.Graph.ListGraph(cvsList, dd_width, dd_height);
            this.InitGraphSet();
            this.SetZone();
            // Must exist before DrawGraph below, which reads m_DclWorker.IsBusy.
            m_DclWorker = new BackgroundWorker();
            m_DclWorker.DoWork += new DoWorkEventHandler(this.OnDoWorkChart);
            m_DclWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.OnRunWorkerCompletedChart);
            m_DclWorker.WorkerSupportsCancellation = true;

            // The worker is idle here, so DrawGraph builds the graph at once.
            this.DrawGraph();
        }

        /// <summary>
        /// バックグラウンド作業開始
        /// </summary>
        /// <param name="DclSender">イベント発生元オブジェクト</param>
        /// <param name="DclEvent">イベント引数</param>
        private void OnDoWorkChart(object DclSender, DoWorkEventArgs DclEvent)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            // Channel, beam count and light level are read again on each pass, so a channel change
            // during measurement is picked up on the next pass.
            while (true)
            {
                int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

                CInterferenceLightLv DclInterferenceLightLv = CMainWindowViewModel.DclIFU.GetInterferenceLightLv(DiTarget);

                //センサが異なる場合、グラフを初期化
                if (DiTarget != DiPreTarget)
                {
                    // Invoke blocks the worker until the UI thread has run the action, so graph
                    // updates stay in order.
                    Dispatcher.Invoke(DispatcherPriority.Normal, new System.Action(() => DclListGraph.InitPeakBottom(DiBeams)));
                    DiPreTarget = DiTarget;
                    //画面表示がぶれないようUIスレッドで処理する
                    Dispatcher.Invoke(DispatcherPriority.Normal, new System.Action(delegate()
                    {
                        // Rebuilds the graph for the new channel's beam count and sensor type
                        // before the refresh below.
                        DclListGraph.SetInterferenceLightData(DclInterferenceLightLv);
                        DclListGraph.CreateGraph(DiBeams, CMainWindowViewModel.IsRRSensor(DiTarget));
                    }));
                }

                // A non-NORMAL result skips the redraw, so the graph keeps its last good values
                // while the loop goes on.
                DeErrorCode = DclInterferenceLightLv.GetErrorCode();
                // 正常に取得できた場合のみグラフを更新する
                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    //画面表示がぶれないようUIスレッドで処理する
                    Dispatcher.Invoke(DispatcherPriority.Normal, new System.Action(delegate()
                    {
                        DclListGraph.SetInterferenceLightData(DclInterferenceLightLv);
                        DclListGraph.RefreshGraph(DiBeams);
                    }));
                }

                // Checked only after the update, so one more poll and redraw can follow
                // CancelAsync. The stop request is sent before the loop ends.
                if (((BackgroundWorker)DclSender).CancellationPending)
                {
                    // エラー発生時以外は別コマンド実行可能
                    DeErrorCode = CMainWindowViewModel.DclIFU.RequestOutputaStop();
                    break;
                }
                // 50 ms between polls gives at most about 20 updates per second.
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// バックグラウンド作業終了
        /// </summary>
        /// <param name="DclSender">イベント発生元オブジェクト</param>
        /// <param name="DclEvent">イベント引数</param>
        private void OnRunWorkerCompletedChart(object DclSender, RunWorkerCompletedEventArgs DclEvent)
        {
            if (m_DclWorker.IsBusy)
            {
                m_DclWorker.Dispose();
            }
            // 異常終了時は出力停止を要求する
            if (DclEvent.Error != null)
            {
                CMainWindowViewModel.DclIFU.RequestOutputaStop();
            }
            (this.DataContext as CInterferenceLightListViewModel).BtnName = Properties.Resources.InterferenceLight_Start;	//"計測開始";
        }

        /// <summary>
        /// グラフ設定初期化
        /// </summary>
        private void InitGraphSet()
        {
            int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

            // Int32.Parse throws FormatException if the threshold text is not an integer.
            DclListGraph.OnThreshold = Int32.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetONThreshold());
            DclListGraph.OffThreshold = Int32.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetOFFThreshold());
            DclListGraph.IsBeams = true;
            DclListGraph.IsParcent = true;
            this.SetZone();

            //最大最小表示の切り替え
            DclListGraph.SetPeakBottom((this.DataContext as CInterferenceLightListViewModel).IsShowChecked);
        }

        /// <summary>
        /// グラフ描画
        /// </summary>
        private void DrawGraph()
        {
            int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;
            // Mapped to a bar width by SetPitch.
            ESensorPitch DeSensorPitch = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).GetPitch();

            //最大最小表示の切り替え
            DclListGraph.SetPeakBottom((this.DataContext as CInterferenceLightListViewModel).IsShowChecked);
            SetPitch(DeSensorPitch);
            DclListGraph.SetOffsetLength(CMainWindowViewModel.IsRRSensor(DiTarget));

            // グラフ描画前に検出ゾーンを再設定
            this.SetZone();

            // バックグラウンド中はグラフ表示しない
            if (!m_DclWorker.IsBusy)
            {
                DclListGraph.CreateGraph(DiBeams, CMainWindowViewModel.IsRRSensor(DiTarget));
            }
        }

        /// <summary>
        /// 最大最小値保持クリア
        /// </summary>
        private void InitPeakBottomHold()
        {
            int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

            // The holds are sized to the current channel's beam count.
            DclListGraph.InitPeakBottom(DiBeams);
        }

        /// <summary>
        /// 検出ゾーン設定
        /// </summary>
        private void SetZone()
        {
            int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;


            // 固定ブランキング
            CFixBlankingFunc DclFixBlankingFunc = CMainWindowViewModel.DclSettingParameter.GetFixBlankingFunc();
            // With nothing read from the device (NO_READ) and no file loaded, each zone feature
            // below is switched off before the graph gets it.
            if (CMainWindowViewModel.DclAppInfo.DeReadState == ReadState.NO_READ && !CMainWindowViewModel.DclAppInfo.IsFileRead)
            {
                DclFixBlankingFunc.SetFixBlankingFunc(false);
            }

            Common.Data.CFixBlanking DclFixBlanking_00 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiTarget);
            Common.Data.CFixBlanking DclFixBlanking_01 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiTarget);
            Common.Data.CFixBlanking DclFixBlanking_02 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiTarget);

            DclListGraph.SetFixBlankZone(DclFixBlankingFunc, DclFixBlanking_00, DclFixBlanking_01, DclFixBlanking_02);

            // 浮動ブランキング
            CFltBlankingFunc DclFltBlankingFunc = CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc();
            Common.Data.CFltBlanking DclFltBlank = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(DiTarget);

            // Floating blanking is drawn when either the floating blanking flag or the reduced
            // resolution flag is set for the channel. The NO_READ check after it can still turn it
            // off, so this order matters.
            if (CMainWindowViewModel.DbFltFunc[DiTarget] ||
                CMainWindowViewModel.DbReducedFunc[DiTarget] )
            {
                DclFltBlank.SetFuncSetting(true);
            }
            else
            {
                DclFltBlank.SetFuncSetting(false);
            }

            if (CMainWindowViewModel.DclAppInfo.DeReadState == ReadState.NO_READ && !CMainWindowViewModel.DclAppInfo.IsFileRead)
            {
                DclFltBlank.SetFuncSetting(false);
            }
            DclListGraph.SetFltBlankZone(DclFltBlankingFunc, DclFltBlank);
            // Uses the channel flag directly, with no NO_READ check.
            DclListGraph.SetReducedResolutionZone(CMainWindowViewModel.DbReducedFunc[DiTarget]);

            // 警告出力
            CWarningZoneFunc DclWarningZoneFunc = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(DiTarget);
            if (CMainWindowViewModel.DclAppInfo.DeReadState == ReadState.NO_READ && !CMainWindowViewModel.DclAppInfo.IsFileRead)
            {
                DclWarningZoneFunc.SetWarningZoneType(EWarningZoneType.DISABLED);
            }
            // The beam count lets the graph lay out the warning zone across all beams.
            DclListGraph.SetWarningZone(DclWarningZoneFunc, DiBeams);

            // MUT
            CMutFunc DclMutZoneFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            if (CMainWindowViewModel.DclAppInfo.DeReadState == ReadState.NO_READ && !CMainWindowViewModel.DclAppInfo.IsFileRead)
            {
                DclMutZoneFunc.DbMutSetting = false;
            }
            CMutZone DclMutZone = CMainWindowViewModel.DclSettingParameter.GetMutZone(DiTarget);
            DclListGraph.SetMutZone(DclMutZoneFunc, DclMutZone);

            // 指定ビーム
            CSpecifiedBeamSetting DclSpecifiedBeamSetting = CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(DiTarget);
			if ((CMainWindowViewModel.DclAppInfo.DeReadState == ReadState.NO_READ) && (CMainWindowViewModel.DclAppInfo.IsFileRead == false))
			{
                DclSpecifiedBeamSetting.SetFuncSetting(false);
			}
            DclListGraph.SetDesignatedBeam(DclSpecifiedBeamSetting);
        }

        /// <summary>
        /// ビーム幅切り替え
        /// </summary>
        private void SetPitch(ESensorPitch DeSensorPitch)
        {
            // MOS14 sets a width of 14, and MOS25 and MOS30 both set 30. Any other pitch keeps the
            // current BeamWidth.
            switch (DeSensorPitch)
            {
                case ESensorPitch.MOS14:
                    DclListGraph.BeamWidth = 14;
                    break;
                case ESensorPitch.MOS25:
                case ESensorPitch.MOS30:
                    DclListGraph.BeamWidth = 30;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 計測開始処理
        /// </summary>
        private void StartMonitoring()
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;

            // Read again so threshold changes made since construction take effect.
            DclListGraph.OnThreshold = Int32.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetONThreshold());
            DclListGraph.OffThreshold = Int32.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetOFFThreshold());

            //入光値取得コマンド
            DeErrorCode = CMainWindowViewModel.DclIFU.RequestInterferenceLightLv();

            // The worker starts and the label changes only if the request returns NORMAL.
            // Otherwise nothing changes and the button stays on start.
            if (DeErrorCode == EErrorCode.NORMAL)
            {
                m_DclWorker.RunWorkerAsync();
                (this.DataContext as CInterferenceLightListViewModel).BtnName = Properties.Resources.IncidentLight_Stop;	//"終了";
            }
        }

        /// <summary>イベント発火</summary>
        private void BtnStartStop_Click(object sender, RoutedEventArgs e)
        {

            // The label changes at once, although the loop may run one more pass; the completed
            // handler sets the same label again.
            if (m_DclWorker.IsBusy)
            {
                // 計測強制終了
                m_DclWorker.CancelAsync();
                (this.DataContext as CInterferenceLightListViewModel).BtnName = Properties.Resources.InterferenceLight_Start;	//"計測開始";
            }
            else
            {
                // 接続確認
                if(!CMainWindowViewModel.DclAppInfo.DbIsMonitoring) {
                    // Refreshes the monitoring flag first, so a click while disconnected can still
                    // start measurement if the check succeeds.
                    CMainWindowViewModel.UpdateMonitorFuncDelegate();
                }
                // 接続時：計測開始
                if (CMainWindowViewModel.DclAppInfo.DbIsMonitoring)
                {
                    this.StartMonitoring();
                }
            }

        }
        
        /// <summary>
        /// グラフ再描画
        /// </summary>
        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // ScrollChanged also fires when the viewport size changes, so this rebuilds the graph
            // at the new size, never below 580 by 410.
            double dd_width = listBox1.ViewportWidth;
            double dd_height = listBox1.ViewportHeight;
            if (dd_width < CANVAS_WIDTH)
            {
                dd_width = CANVAS_WIDTH;
            }
            if (dd_height < CANVAS_HEIGHT)
            {
                dd_height = CANVAS_HEIGHT;
            }

            int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

            // Stored so that later CreateGraph calls also use this size.
            DclListGraph.DdDefaultWidth = dd_width;
            DclListGraph.DdDefaultHeight = dd_height;
            DclListGraph.CreateGraph(DiBeams, CMainWindowViewModel.IsRRSensor(DiTarget));
        } 

        /// <summary>
        /// Worker中断(他画面遷移時)
        /// </summary>
        public static void StopWorker()
        {
            // The null check covers calls made before any instance has been built. This only
            // requests cancellation and does not wait for the loop to end.
            if (CInterferenceLightList.m_DclWorker != null && CInterferenceLightList.m_DclWorker.IsBusy)
            {
                CInterferenceLightList.m_DclWorker.CancelAsync();
            }
        }

        /// <summary>
        /// Worker動作中の確認
        /// </summary>
        /// <returns>動作中かどうか</returns>
        public static bool IsWorking()
        {
            bool bWorking = false;
            // Returns false when no worker exists yet.
            if (CInterferenceLightList.m_DclWorker != null && CInterferenceLightList.m_DclWorker.IsBusy)
            {
                bWorking = true;
            }
            return bWorking;
        }
    }
}
