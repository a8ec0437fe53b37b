/*
 * Shows the latest muting cycle as three circular graphs and keeps them current from a
 * BackgroundWorker that runs while this view is the current one. The constructor binds the shared
 * view model, starts the worker and seeds the shared statistics. The worker builds the graphs on
 * the UI thread, then polls the shared statistics every 50 ms (500 ms while there is no data). It
 * redraws only when the newest entry's sequence flag moves through one of a fixed set of
 * transitions. All reads and writes of UI objects are marshalled through the Dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Threading;
using System.Windows.Threading;
using System.Windows.Media;

using SDManager2.Common.Data;
using SDManager2.Graph;
using SDManager2.ViewModels;

namespace SDManager2.View
{
    /// <summary>
    /// CMutOneDataMonitor.xaml の相互作用ロジック
    /// </summary>
    public partial class CMutOneDataMonitor : UserControl
    {
        //-------------------------------------------------------------
        /// <summary>
        /// ミューティングセンサーグラグの直径
        /// </summary>
        private const double GRAPH_DIAMETER = 100.0f;

        /// <summary>
        /// T1用　グラグの中心値(円グラフ最大値：60秒）
        /// </summary>
        private const double T1_GRAPH_MAX_VALUE = 60.0f;

        /// <summary>
        /// T2用　グラグの中心値(円グラフ最大値：600ms）
        /// </summary>
        private const double T2_GRAPH_MAX_VALUE = 600.0f;
        //[[20170622]]　ミューティング１通常化対応 ここから
        /// <summary>
        /// T2用　グラグの中心値(円グラフ最大値：600ms）
        /// </summary>
        private const double T2T5_GRAPH_MAX_VALUE = 600.0f;
        //[[20170622]]　ミューティング１通常化対応 ここまで


        /// <summary>
        /// ワーカスレッド
        /// </summary>
        private BackgroundWorker DclWorkerThred = new BackgroundWorker();

        /// <summary>
        /// MutingSensorT1Graph
        /// </summary>
        private MutingSensorT1Graph DclMutingSensorT1Graph;

        /// <summary>
        /// MutingSensorT2Graph
        /// </summary>
        private MutingSensorT2Graph DclMutingSensorT2Graph;

        //[[20170622]]　ミューティング１通常化対応 ここから
        /// <summary>
        /// MutingSensorT2T5Graph
        /// </summary>
        private MutingSensorT2T5Graph DclMutingSensorT2T5Graph;
        //[[20170622]]　ミューティング１通常化対応 ここまで
        //-------------------------------------------------------------
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CMutOneDataMonitor()
        {
            //初期化処理(画面の初期化・バインド生成・バインド設定)
            this.InitializeComponent();

            // The worker reads this DataContext back to get the view model type it uses for its
            // stop check.
            this.DataContext = CMainWindowViewModel.DclVmMutOneDataMonitor;

            //バインドの定義(グラフが更新される度にスレッド）
            DclWorkerThred.DoWork += new DoWorkEventHandler(this.UpdateMutingSensorGraph);

            //スレッドを有効化
            DclWorkerThred.WorkerSupportsCancellation = true;

            //スレッド開始
            DclWorkerThred.RunWorkerAsync();

            //修正[20170126]　数値欄に0を設定する
            CMutStatisticsDataInfo DclMutStatisticsData
                = CMainWindowViewModel.DclIFU.GetMonitorMutStatisticsData();

            // Seeds the shared statistics that the worker reads on every pass. The worker's first
            // Dispatcher.Invoke cannot run until this constructor returns and frees the UI thread.
            CMainWindowViewModel.DclMutStatisticsData = DclMutStatisticsData.GetMutStatisticsData();
            CMainWindowViewModel.DclVmMutOneDataMonitor.UpdateView();
        }
        //修正[20170126] 停止ボタン押下後も監視像と同期が取れているか確認を行うため　ここから
        //------------------------------------------------------------
        /// <summary>
        /// Graphの更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateMutingSensorGraph(object sender, DoWorkEventArgs e)
        {
            // The settings object is fetched once for the worker's lifetime. The loop rereads its
            // limit fields on every pass, but it never picks up a replacement object.
            CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();

            // Fixed sector bounds for the second and third graphs, passed as strings just like the
            // configured limits.
            string DstrT2Min = "0";
            string DstrT2Max = "80";
            string DstrT2T5Min = "0";

            // -1 means nothing has been drawn yet, so the first valid entry forces all three
            // graphs to redraw.
            int DuiLastLsqFlag = -1;
            // The graphs take Canvas elements owned by the UI thread, so they are built there.
            // Invoke blocks, so the graphs exist before polling starts.
            this.Dispatcher.Invoke(DispatcherPriority.Normal,
            new Action(
            delegate()
            {
                DclMutingSensorT1Graph =
                    new MutingSensorT1Graph(cvsMutingSensor1, GRAPH_DIAMETER, T1_GRAPH_MAX_VALUE);
                DclMutingSensorT2Graph =
                    new MutingSensorT2Graph(cvsMutingSensor2, GRAPH_DIAMETER, T2_GRAPH_MAX_VALUE);
                DclMutingSensorT2T5Graph =
                    new MutingSensorT2T5Graph(cvsMutingSensor3, GRAPH_DIAMETER, T2T5_GRAPH_MAX_VALUE);
            }));
            // Stays null until it is read from DataContext, so the stop check is skipped on the
            // first pass.
            CMutOneDataMonitorViewModel DclViewModel = null;
            while (DclWorkerThred.CancellationPending == false)
            {
                //キャンセル(画面切替発生)がおこっている場合はスレッド停止
                if (DclViewModel != null)
                {
                    // Once the main view model returns false for this view model's type name,
                    // CancelAsync is called. The current pass still finishes, and the while
                    // condition then ends the loop.
                    if(!CMainWindowViewModel.IsSetCurrentViewDelegate(DclViewModel.GetType().Name))
                    { 
                        DclWorkerThred.CancelAsync();
                    }
                }
                else
                { 
                    // DataContext is a dependency property and must be read on the UI thread. If
                    // it is not a CMutOneDataMonitorViewModel, the read is retried on every pass.
                    this.Dispatcher.Invoke(DispatcherPriority.Normal,
                    new Action(
                    delegate()
                    {
                        DclViewModel = this.DataContext as CMutOneDataMonitorViewModel;
                    }));
                }
                // An exception anywhere in the pass skips the rest of it. The loop sleeps 50 ms
                // and retries, and DuiLastLsqFlag keeps its old value.
                try
                {
                    //グラフ更新サイクル
                    CMutStatisticsData DclMutStatisticsData = CMainWindowViewModel.DclMutStatisticsData;
                    // Before statistics are seeded, the worker waits 500 ms. The continue skips
                    // the 50 ms sleep and goes back to the cancellation check.
                    if (DclMutStatisticsData == null)
                    {
                        System.Threading.Thread.Sleep(500);
                        continue;
                    }

                    //値を生成
                    List<CMutStatisticsDataDtl> DclMutStatisticsDataDtls = DclMutStatisticsData.GetMutStatisticsDataDtl();

                    //工場出荷時は規定ミューティングデータなし⇒ミューティング動作していない場合、
                    if (DclMutStatisticsDataDtls == null || DclMutStatisticsDataDtls.Count == 0)
                    {
                        // An empty or null detail list means there is no cycle to show, so the
                        // worker waits and polls again.
                        System.Threading.Thread.Sleep(500);
                        continue;
                    }
                    //ミューティングが終了した場合
                    CMutStatisticsDataDtl DclMutStatisticsDataDtl
                        = DclMutStatisticsDataDtls[(DclMutStatisticsDataDtls.Count - 1)];
                    // Only the newest entry, the last in the list, drives the graphs.
                    if (DclMutStatisticsDataDtl == null)
                    {
                        System.Threading.Thread.Sleep(500);
                        continue;
                    }

                    //最新値を取得
                    string DstrValueT1Min = DclMutFunc.DstrMutInputTimeLimMin;
                    // The limits are read from settings as strings and passed unchanged to the
                    // graphs.
                    string DstrValueT1Max = DclMutFunc.DstrMutInputTimeLimMax;

                    // This limit becomes the upper bound of the third graph's sector.
                    string DstrValueT2 = DclMutFunc.DstrMutTimeLim;

                    // Time1 is divided by 1000 in decimal, so a value of 2500 becomes "2.5" with
                    // no floating-point noise.
                    string DstrValueTime1 = (Convert.ToDecimal(DclMutStatisticsDataDtl.GetTime1()) / 1000).ToString();
                    // Time2 is passed unscaled, unlike Time1 and the mute state.
                    string DstrValueTime2 = DclMutStatisticsDataDtl.GetTime2().ToString();

                    //値が前回と違うか、シーケンスエラーフラグが前回値と違う場合、グラフを更新

                    if (DuiLastLsqFlag == -1 ||
                        (DclMutStatisticsDataDtl.GetSeqErrorFlag() == 2 && DuiLastLsqFlag == 1) ||
                        (DclMutStatisticsDataDtl.GetSeqErrorFlag() == 3 && DuiLastLsqFlag == 2) ||
                        (DclMutStatisticsDataDtl.GetSeqErrorFlag() == 6 && DuiLastLsqFlag != 6) ||
                        (DclMutStatisticsDataDtl.GetSeqErrorFlag() == 7 && DuiLastLsqFlag == 5) ||
                        (DclMutStatisticsDataDtl.GetSeqErrorFlag() == 0 && DuiLastLsqFlag == 5))
                    {
                        // Reached on the first valid pass, or on flag transitions 1→2, 2→3, 5→7,
                        // 5→0, or any →6. Invoke blocks, so the delegate sees this pass's detail
                        // before the loop moves on.
                        this.Dispatcher.Invoke(DispatcherPriority.Normal,
                        new Action(
                        delegate()
                        {
                            // Each graph then checks only the current flag. For example, 1→2
                            // redraws only the first graph, while a change to 6 redraws all three.
                            if (DclMutingSensorT1Graph != null)
                            {
                                //グラフの値を再設定
                                if (DuiLastLsqFlag == -1 || DclMutStatisticsDataDtl.GetSeqErrorFlag() == 2 ||
                                    DclMutStatisticsDataDtl.GetSeqErrorFlag() == 6)
                                {
                                    // The values must be set before CreateMutingSensorGraph, which
                                    // rebuilds the drawing from them.
                                    DclMutingSensorT1Graph.SetSectorvalue(
                                    DstrValueT1Min, DstrValueT1Max, SweepDirection.Clockwise);
                                    //ラインの値を設定
                                    DclMutingSensorT1Graph.SetLineValue(DstrValueTime1);
                                    //グラフの再作成
                                    DclMutingSensorT1Graph.CreateMutingSensorGraph();
                                }
                            }
                            //センサーT2
                            if (DclMutingSensorT2Graph != null)
                            {
                                // The second graph redraws only on the first pass or on flags 3
                                // and 6, and its sector sweeps counterclockwise.
                                if (DuiLastLsqFlag == -1 || DclMutStatisticsDataDtl.GetSeqErrorFlag() == 3 ||
                                    DclMutStatisticsDataDtl.GetSeqErrorFlag() == 6)
                                {
                                    //グラフの値を再設定
                                    DclMutingSensorT2Graph.SetSectorvalue(
                                        DstrT2Min, DstrT2Max, SweepDirection.Counterclockwise);

                                    //ラインの値を設定
                                    DclMutingSensorT2Graph.SetLineValue(DstrValueTime2);

                                    //グラフの再作成
                                    DclMutingSensorT2Graph.CreateMutingSensorGraph();
                                }
                            }
                            //センサーT5
                            if (DclMutingSensorT2T5Graph != null)
                            {
                                // The third graph redraws on the first pass or on flags 0, 6 and
                                // 7.
                                if (DuiLastLsqFlag == -1 || DclMutStatisticsDataDtl.GetSeqErrorFlag() == 0 ||
                                    DclMutStatisticsDataDtl.GetSeqErrorFlag() == 6 
                                    || DclMutStatisticsDataDtl.GetSeqErrorFlag() == 7
                                    )
                                {
                                    //グラフの値を再設定
                                    DclMutingSensorT2T5Graph.SetSectorvalue(
                                        DstrT2T5Min, DstrValueT2, SweepDirection.Clockwise);

                                    // The mute state is scaled by 1/1000 in the same way as Time1,
                                    // for example 1500 → "1.5".
                                    string DstrValueT5No2 = (Convert.ToDecimal((double)DclMutStatisticsDataDtl.GetMuteState()) / 1000).ToString();
                                    //ラインの値を設定
                                    DclMutingSensorT2T5Graph.SetLineValue(DstrValueT5No2);
                                    // The flag is handed to the graph before it is rebuilt, so
                                    // drawing can depend on it.
                                    DclMutingSensorT2T5Graph.DiSeqErrorFlag = (int)DclMutStatisticsDataDtl.GetSeqErrorFlag();
                                    //グラフの再作成
                                    DclMutingSensorT2T5Graph.CreateMutingSensorGraph();
                                }
                            }
                        }));
                    }

                    // The flag is stored on every completed pass, even when nothing redrew. A
                    // repeated flag therefore fails the transition tests; for example, 6 followed
                    // by 6 does not redraw again.
                    DuiLastLsqFlag = (int)DclMutStatisticsDataDtl.GetSeqErrorFlag();
                }
                catch (System.Exception DclException)
                {
                    System.Diagnostics.Trace.WriteLine(DclException.ToString());
                }

                    //継続時処理待機
                    Thread.Sleep(50);
            }
        }
        //修正[20170126] 停止ボタン押下後も監視像と同期が取れているか確認を行うため　ここまで
    }

}
