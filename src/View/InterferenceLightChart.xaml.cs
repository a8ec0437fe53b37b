/*
 * Shows the interference light level of each beam of the selected sensor channel as a chart next
 * to a scale strip, and keeps it updated while monitoring runs. The constructor registers redraw
 * and peak/bottom-reset callbacks with the view model. It sizes both canvases from the scroll
 * viewer viewport and applies the zone and axis settings. The start/stop button asks the device
 * for level output and starts a background loop. Every 50 ms that loop reads the channel's data on
 * the worker thread and sends drawing, beam-selection correction and tooltip handling to the UI
 * thread. The worker is kept in a static field, so StopWorker and IsWorking act on whichever
 * instance was constructed last.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;

using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using SDManager2.Graph;
using SDManager2.ViewModels;
using SDManager2.ViewModels.Parameter;

namespace SDManager2.View
{
	/// <summary>
	/// Interaction logic for InterferenceLightChart.xaml
	/// </summary>
	public partial class CInterferenceLightChart : UserControl
	{
        /// <summary>
        /// Canvasの大きさ(最小限の大きさ)
        /// </summary>
        private const double CANVAS_WIDTH = 540;
        /// <summary>
        /// Both minimums are applied in the constructor and again in OnScrollChanged, so the chart
        /// is never laid out smaller than 540 by 390; a viewport that reports 300 by 200 is treated
        /// as 540 by 390.
        /// </summary>
        private const double CANVAS_HEIGHT = 390;

        /// <summary>
        /// Chart表示クラス
        /// </summary>
        private ChartGraph      DclChartGraph;
        /// <summary>
        /// Draws the vertical scale into cvsChartS; every path that redraws the chart also redraws
        /// this scale so the two stay aligned.
        /// </summary>
        private ChartScale      DclChartScale;

        /// <summary>
        /// バックグランドクラス操作用オブジェクト
        /// </summary>
        public static BackgroundWorker  m_DclWorker;

        /// <summary>
        /// ツールチップ表示クラス
        /// </summary>
        private CBeamInfoToolTip DclTooTip = new CBeamInfoToolTip();

        /// <summary>
        /// 変更確認用
        /// </summary>
        private int DiPreTarget = 15;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CInterferenceLightChart()
        {
            // Must run first, because scrollViewer1, cvsChart, cvsChartS and CbBeams are all used
            // further down in this constructor.
            InitializeComponent();

            // デリゲートの設定
            CMainWindowViewModel.DclVmInterferenceLightChart.DrawGraphCallBack = new CInterferenceLightChartViewModel.DrawGraph(this.DrawGraph);
            // Together with the line above, this lets the view model make this control redraw the
            // whole chart or clear its held peak/bottom values.
            CMainWindowViewModel.DclVmInterferenceLightChart.InitPeakBottomHoldCallBack = new CInterferenceLightChartViewModel.InitPeakBottomHold(this.InitPeakBottomHold);


            // データバインド
            this.DataContext = CMainWindowViewModel.DclVmInterferenceLightChart;

            // Canvasのサイズ計算
            scrollViewer1.ScrollChanged += new ScrollChangedEventHandler(OnScrollChanged);
            // Reads the viewport as it is at construction time; OnScrollChanged recomputes the
            // size whenever the scroll viewer reports a change.
            double Width = scrollViewer1.ViewportWidth;  
            double Height = scrollViewer1.ViewportHeight;

            // 最小値以下だったら最小値を設定する。
            if(Width < CANVAS_WIDTH)
            {
                Width = CANVAS_WIDTH;
            }
            if(Height < CANVAS_HEIGHT)
            {
                Height = CANVAS_HEIGHT;
            }

            // クラスを生成
            DclChartGraph = new ChartGraph(cvsChart,Width - 10, Height);
            // The chart gets the clamped width minus 10 (540 becomes 530 at the minimum), and the
            // scale gets a fixed width of 60; both use the same clamped height.
            DclChartScale = new ChartScale(cvsChartS,60,Height);

            // コントロールの初期化
            InitGraphSet();

            // ワーカークラス設定
            m_DclWorker = new BackgroundWorker();
            // The worker must exist before the DrawGraph call at the end of the constructor,
            // because DrawGraph reads m_DclWorker.IsBusy.
            m_DclWorker.DoWork += new DoWorkEventHandler(OnDoWorkChart);
            m_DclWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnRunWorkerCompletedChart);
            // Required for the CancelAsync calls in BtnStartStop_Click and StopWorker;
            // BackgroundWorker throws InvalidOperationException on CancelAsync when this is false.
            m_DclWorker.WorkerSupportsCancellation = true;

            // Designerで組んだので、それを再生成する。
            this.DrawGraph();
        }

        /// <summary>
        /// バックグラウンドプロセスで実行する処理
        /// </summary>
        /// <param name="DclSender">イベント送信オブジェクト</param>
        /// <param name="DclEvent">引数情報オブジェクト</param>
        private void OnDoWorkChart(Object DclSender, DoWorkEventArgs DclEvent)
        {
            // Runs on the worker thread. Each pass reads the selected channel, its beam count and
            // its latest level data. It then does all drawing synchronously through
            // Dispatcher.Invoke, because the canvases belong to the UI thread.
            EErrorCode DeError = EErrorCode.NORMAL;
            // The only exit is the cancellation check after the drawing step, so a stop request
            // takes effect at the end of the current pass.
            while (true)
            {
                // 選択中センサーの収得
                int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;

                // ビーム数収得
                int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

                // レスポンスデータの収得
                CInterferenceLightLv DclInterferenceLightLv = CMainWindowViewModel.DclIFU.GetInterferenceLightLv(CMainWindowViewModel.DclAppInfo.DISelectChannel);

                // センサー番号に変化があるかを確認する
                if(DiTarget != DiPreTarget){
                    // Invoke is synchronous, so the held peak/bottom values are cleared for the
                    // new beam count before this pass draws. DiPreTarget starts at 15, so the
                    // first pass also clears them unless channel 15 is selected.
                    this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() => this.DclChartGraph.InitPeakBottom(DiBeams)));
                    DiPreTarget = DiTarget;
                }

                // Data whose error code is not NORMAL is not drawn, but the loop keeps polling and
                // still checks for cancellation.
                DeError = DclInterferenceLightLv.GetErrorCode();
                if(DeError == EErrorCode.NORMAL)
                {
		            // UIスレッドを取得
		            Dispatcher DclDispatcher = this.Dispatcher;

		            // 処理を実行
		            DclDispatcher.Invoke(DispatcherPriority.Normal,
			            new Action(()=>
		                    {
		                        // 放射光の画面描画
		                        DclChartGraph.SetInterferenceLightData(DclInterferenceLightLv);

                                // 選択ビーム情報の設定
                                int iSelectedGraphBeam;
                                // SelectedGraphBeam is a string. If it does not parse, or is
                                // larger than the beam count, it is clamped to the beam count and
                                // written back. Example: with 20 beams, "24" becomes 20 and "20"
                                // is stored.
                                bool Result = int.TryParse((this.DataContext as CInterferenceLightChartViewModel).SelectedGraphBeam, out iSelectedGraphBeam);
                                if(!Result || iSelectedGraphBeam > DiBeams)
                                {
                                    iSelectedGraphBeam = DiBeams;
                                    (this.DataContext as CInterferenceLightChartViewModel).SelectedGraphBeam = iSelectedGraphBeam.ToString("D");
                                }
                            
                                // ツールチップを表示する
                                if(IsToolTipView())
                                {
                                    // ツールチップ表示用情報収得
                                    Point DclPoint = Mouse.GetPosition(cvsChart);
                                    // Filled in by GetToolTipInfo from the pointer's X position on
                                    // cvsChart; the tooltip is shown only when that call returns
                                    // true.
                                    ChartGraph.ToolTipInfo DclToolTipInfo = new ChartGraph.ToolTipInfo();
                                    if(DclChartGraph.GetToolTipInfo(DclPoint.X, DclToolTipInfo) == true)
                                    {
                                        // ツールチップ表示
                                        this.DclTooTip.ViewToolTip(DclPoint, DclToolTipInfo);
                                    }
                                }
                                else
                                {
                                    // ツールチップクローズ
                                    this.DclTooTip.IsClose();
                                }

		                        // 光軸描画
		                        DclChartGraph.CreateGraph(DiBeams,iSelectedGraphBeam,CMainWindowViewModel.IsRRSensor(DiTarget));

		                        // スケール描画
		                        DclChartScale.CreateGraph();
		                    }));
                }

                // On cancellation, output stop is requested from the device before leaving the
                // loop. A normal stop therefore never depends on the completion handler's error
                // branch.
                if (((BackgroundWorker)DclSender).CancellationPending)
                {
                    DeError = CMainWindowViewModel.DclIFU.RequestOutputaStop();
                    break;
                }
                // Caps updates at about 20 per second. The blocking Invoke above adds the drawing
                // time to each pass.
                System.Threading.Thread.Sleep(50);
            }
        }

        /// <summary>
        /// バックグラウンド完了時イベント
        /// </summary>
        /// <param name="DclSender">イベント送信オブジェクト</param>
        /// <param name="DclEvent">引数情報オブジェクト</param>
        private void OnRunWorkerCompletedChart(Object DclSender, RunWorkerCompletedEventArgs DclEvent)
        {
            // Runs on the UI thread after OnDoWorkChart returns, whether it was cancelled or
            // threw.
            if (m_DclWorker.IsBusy)
            {
                m_DclWorker.Dispose();
            }
            // 異常終了時は出力停止を要求する
            if (DclEvent.Error != null)
            {
                // Error is non-null only when OnDoWorkChart threw, which skips the stop request
                // inside the loop; output is stopped here instead.
                CMainWindowViewModel.DclIFU.RequestOutputaStop();
            }
            // ボタン名
            (this.DataContext as CInterferenceLightChartViewModel).BtnName = Properties.Resources.InterferenceLight_Start;

            // ツールチップクローズ
            this.DclTooTip.IsClose();
        }

        /// <summary>
        /// グラフ描画
        /// </summary>
        private void DrawGraph()
        {
            // Axis modes are set before CreateGraph below, because they decide how the chart is
            // scaled and labelled.
            SetXAxis();
            SetYAxis();

            // 選択中のチャンネル番号を収得
            int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            // ビーム数収得
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

            // 各センサーのピッチ情報セット
            ESensorPitch DeSensorPitch = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).GetPitch();
            // Gives ChartGraph the beam pitch in millimetres for this sensor type (see SetPitch).
            SetPitch(DeSensorPitch);

            // RefRef確認
            DclChartGraph.SetOffsetLength(CMainWindowViewModel.IsRRSensor(DiTarget));

            // 保護ゾーン情報セット
            SetZone();

            // 検知ビーム数表示切替閾値の設定
            DclChartGraph.OnThreshold = int.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetONThreshold());
            // Both thresholds come from the operating-range settings as strings; int.Parse throws
            // if either is not a plain integer.
            DclChartGraph.OffThreshold = int.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetOFFThreshold());

            // PeakBottom情報の更新
            DclChartGraph.SetPeakBottom((this.DataContext as CInterferenceLightChartViewModel).IsShowChecked);

            // バックグランド処理が終了しているかを確認してから描画処理を実行
            if (!m_DclWorker.IsBusy)
            {
                // The chart is redrawn here only while the worker is idle; while monitoring runs,
                // the next loop pass redraws it with fresh data. Convert.ToInt32 turns a null
                // string into 0 and throws on non-numeric text.
                int iSelectedGraphBeam = Convert.ToInt32(CMainWindowViewModel.DclVmInterferenceLightChart.SelectedGraphBeam);
                if(iSelectedGraphBeam > DiBeams)
                {
                    iSelectedGraphBeam = DiBeams;
                    CMainWindowViewModel.DclVmInterferenceLightChart.SelectedGraphBeam = DiBeams.ToString("D");
                }
                DclChartGraph.CreateGraph(DiBeams,iSelectedGraphBeam,CMainWindowViewModel.IsRRSensor(DiTarget));
                DclChartScale.CreateGraph();
            }
        }

        /// <summary>
        /// ピークボトム情報初期化
        /// </summary>
        private void InitPeakBottomHold()
        {
            // 選択中のチャンネル番号を収得
            int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            // ビーム数収得
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

            // PeakBottom情報の更新
            DclChartGraph.InitPeakBottom(DiBeams);
        }

        /// <summary>
        /// ゾーン情報を設定する
        /// </summary>
        private void SetZone()
        {
            // 選択中のチャンネル番号を収得
            int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            // ビーム数収得
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

            // ゾーン情報の収得
            CFixBlankingFunc DclFixBlankingFunc = CMainWindowViewModel.DclSettingParameter.GetFixBlankingFunc();
            // When nothing has been read from the device and no file has been loaded, each zone
            // function below is switched off before it reaches the chart.
            if(CMainWindowViewModel.DclAppInfo.DeReadState == ReadState.NO_READ && !CMainWindowViewModel.DclAppInfo.IsFileRead)
            {
                DclFixBlankingFunc.SetFixBlankingFunc(false);
            }

            Common.Data.CFixBlanking DclFixBlanking_0 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiTarget);
            Common.Data.CFixBlanking DclFixBlanking_1 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiTarget);
            Common.Data.CFixBlanking DclFixBlanking_2 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiTarget);
            DclChartGraph.SetFixBlankZone(DclFixBlankingFunc, DclFixBlanking_0, DclFixBlanking_1, DclFixBlanking_2);

            CFltBlankingFunc DclFltBlankingFunc = CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc();
            // 機能ONでは、常時進行波対策と冗長分解能モード時はFLキープアウトゾーンを強制的にONにする。
            Common.Data.CFltBlanking DclFltBlanking_0 = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(DiTarget);
            // The floating keep-out zone is forced on when the floating or reduced-resolution
            // function is active for this channel. The no-read check that follows runs afterwards,
            // so it overrides this to off.
            if(CMainWindowViewModel.DbFltFunc[DiTarget] || CMainWindowViewModel.DbReducedFunc[DiTarget] )
            {
                DclFltBlanking_0.SetFuncSetting(true);
            }
            else
            {
                DclFltBlanking_0.SetFuncSetting(false);
            }
            if(CMainWindowViewModel.DclAppInfo.DeReadState == ReadState.NO_READ && !CMainWindowViewModel.DclAppInfo.IsFileRead)
            {
                DclFltBlanking_0.SetFuncSetting(false);
            }
            DclChartGraph.SetFltBlankZone(DclFltBlankingFunc, DclFltBlanking_0);

            // 通信冗長分解能が有効ならアスペクト比2:1の赤のキープアウトゾーンを表示する。
            DclChartGraph.SetReducedResolutionZone(CMainWindowViewModel.DbReducedFunc[DiTarget]);

            // The warning zone is disabled in the same no-read case, and the beam count is passed
            // so the zone can be placed along the beam axis.
            CWarningZoneFunc DclWarningZoneFunc = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(DiTarget);
            if(CMainWindowViewModel.DclAppInfo.DeReadState == ReadState.NO_READ && !CMainWindowViewModel.DclAppInfo.IsFileRead)
            {
                DclWarningZoneFunc.SetWarningZoneType(EWarningZoneType.DISABLED);
            }
            DclChartGraph.SetWarningZone(DclWarningZoneFunc, DiBeams);
            
            // Only the muting function flag is cleared in the no-read case; the per-channel muting
            // zone is still passed unchanged.
            CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            if(CMainWindowViewModel.DclAppInfo.DeReadState == ReadState.NO_READ && !CMainWindowViewModel.DclAppInfo.IsFileRead)
            {
                DclMutFunc.DbMutSetting = false;
            }
            CMutZone DclMutZone = CMainWindowViewModel.DclSettingParameter.GetMutZone(DiTarget);
            DclChartGraph.SetMutZone(DclMutFunc, DclMutZone);

            // The specified-beam setting is switched off in the same no-read case before the chart
            // marks those beams.
            CSpecifiedBeamSetting DclDesignatedBeam = CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(DiTarget);
            if(CMainWindowViewModel.DclAppInfo.DeReadState == ReadState.NO_READ && !CMainWindowViewModel.DclAppInfo.IsFileRead)
            {
                DclDesignatedBeam.SetFuncSetting(false);
            }
            DclChartGraph.SetDesignatedBeam(DclDesignatedBeam);

            // Redraws the scale after the zone data changes; the chart itself is redrawn by the
            // caller.
            DclChartScale.CreateGraph();
        }

        /// <summary>
        /// 各センサーのピッチ情報セット
        /// </summary>
        private void SetPitch(ESensorPitch DeSensorPitch)
        {
            // 各センサーのピッチ情報セット
            switch (DeSensorPitch)
            {
                // MOS14 and any unlisted pitch map to 10 mm, and MOS25 and MOS30 map to 20 mm.
                case ESensorPitch.MOS14:
                    DclChartGraph.DiPitch_mm = 10;
                    break;
                case ESensorPitch.MOS25:
                case ESensorPitch.MOS30:
                    DclChartGraph.DiPitch_mm = 20;
                    break;
                default:
                    DclChartGraph.DiPitch_mm = 10;
                    break;
            }
        }

        /// <summary>
        /// YAxisスイッチセット
        /// </summary>
        private void SetYAxis()
        {
            // Graph and scale must share the same mode, or the scale labels would not match the
            // plotted heights. The view model flags choose which axis caption (percent or level)
            // is visible.
            if((this.DataContext as CInterferenceLightChartViewModel).SelectGraphYAxisType.Equals(EGraphYAxisType.YAXIS_PERCENT))
            {
                DclChartGraph.IsParcent = true;
                DclChartScale.IsParcent = true;
                (this.DataContext as CInterferenceLightChartViewModel).IsVisiblePar = Visibility.Visible;
                (this.DataContext as CInterferenceLightChartViewModel).IsVisibleLevel = Visibility.Hidden;
            }
            else
            {
                DclChartGraph.IsParcent = false;
                DclChartScale.IsParcent = false;
                (this.DataContext as CInterferenceLightChartViewModel).IsVisiblePar = Visibility.Hidden;
                (this.DataContext as CInterferenceLightChartViewModel).IsVisibleLevel = Visibility.Visible;
            }
        }

        /// <summary>
        /// XAxisスイッチセット
        /// </summary>
        private void SetXAxis()
        {
            // WIDTH_BEAM puts beam numbers on the X axis; any other view type sets IsBeams to
            // false.
            if((this.DataContext as CInterferenceLightChartViewModel).SelectGraphViewType.Equals(EGraphViewType.WIDTH_BEAM))
            {
                DclChartGraph.IsBeams = true;
            }
            else
            {
                DclChartGraph.IsBeams = false;
            }
        }

        /// <summary>
        /// コントロールの初期化処理
        /// </summary>
        private void InitGraphSet()
        {
            // 選択中のチャンネル番号を収得
            int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            // ビーム数収得
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

            // Axis情報取得
            SetXAxis();
            // Overrides what SetXAxis chose, so the first layout always uses the beam X axis; the
            // next DrawGraph call applies the selected view type.
            DclChartGraph.IsBeams = true;
            SetYAxis();
            // Likewise forces percent scaling on the chart for the first layout, while the caption
            // visibility follows the view model selection set by SetYAxis.
            DclChartGraph.IsParcent = true;

            // 通常
            DclChartGraph.IsFromGraph = false;

            // 検知ビーム数表示切替閾値の設定
            DclChartGraph.OnThreshold = int.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetONThreshold());
            // The threshold values are parsed from the settings, which can throw as in DrawGraph.
            // The beam combo box index is then set as beam count minus 1, for example 20 beams
            // gives index 19.
            DclChartGraph.OffThreshold = int.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetOFFThreshold());
            
            // ビーム数コンボボックスの初期化を行う。
            this.CbBeams.SelectedIndex = DiBeams - 1;

            // 保護ゾーン、ユーザー設定情報セット
            SetZone();

            // PeakBottom情報の更新
            DclChartGraph.SetPeakBottom((this.DataContext as CInterferenceLightChartViewModel).IsShowChecked);
        }

        /// <summary>
        /// モニタリングを開始する。
        /// </summary>
        private void StartMonitoring()
        {
            // Called only from the button handler after it has checked that the worker is idle.
            EErrorCode DeError = EErrorCode.NORMAL;

            // 検知ビーム数表示切替閾値の設定
            DclChartGraph.OnThreshold = int.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetONThreshold());
            DclChartGraph.OffThreshold = int.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetOFFThreshold());
 
            // バックグラウンド開始
            DeError = CMainWindowViewModel.DclIFU.RequestInterferenceLightLv();
            // The worker starts only if the device accepted the level-output request; on any other
            // code the button keeps its start label.
            if ((DeError == EErrorCode.NORMAL))
            {
                // RunWorkerAsync throws if the worker is already busy; the IsBusy check in
                // BtnStartStop_Click prevents that.
                m_DclWorker.RunWorkerAsync();

                // ストップボタン表示
                (this.DataContext as CInterferenceLightChartViewModel).BtnName = Properties.Resources.IncidentLight_Stop;
            }
        }

        /// <summary>
        /// ボタン押下時処理(モニタリング開始/停止処理)
        /// </summary>
        /// <param name="sender">呼出元情報</param>
        /// <param name="e">イベント引数</param>
        private void BtnStartStop_Click(object sender, RoutedEventArgs e)
        {
            // Toggles the worker. CancelAsync only sets CancellationPending, so the loop stops
            // output itself at the end of its current pass. The label is reset immediately and set
            // again in the completion handler.
            if (m_DclWorker.IsBusy)
            {
                // バックグラウンド終了
                m_DclWorker.CancelAsync();
                (this.DataContext as CInterferenceLightChartViewModel).BtnName = Properties.Resources.InterferenceLight_Start;
            }
            else
            {
                // Monitoring is started first if it is not already running. The flag is read again
                // afterwards because that call may or may not succeed in turning it on.
                if (!CMainWindowViewModel.DclAppInfo.DbIsMonitoring)
                {
                    // モニタリングを開始していない時は開始する。
                    CMainWindowViewModel.UpdateMonitorFuncDelegate();
                }

                // モニタリングしている場合は開始する
                if (CMainWindowViewModel.DclAppInfo.DbIsMonitoring)
                {
                    // Reached only when monitoring is active.
                    StartMonitoring();
                }
            }
        }

        /// <summary>
        /// スクロールバーで、画面を拡大表示する。
        /// </summary>
        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Raised for scrolling and for viewport size changes alike. The same minimum clamp as
            // in the constructor keeps the chart at least 540 by 390.
            double Width = scrollViewer1.ViewportWidth;
            double Height = scrollViewer1.ViewportHeight;

            // 最小値以下だったら最小値を設定する。
            if(Width < CANVAS_WIDTH)
            {
                Width = CANVAS_WIDTH;
            }
            if(Height < CANVAS_HEIGHT)
            {
                Height = CANVAS_HEIGHT;
            }

            // 選択中のチャンネル番号を収得
            int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            // ビーム数収得
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

            // Unlike the worker and DrawGraph paths, the value is not clamped to the beam count
            // here.
            int iSelectedGraphBeam = Convert.ToInt32(CMainWindowViewModel.DclVmInterferenceLightChart.SelectedGraphBeam);

            // After a resize, the chart width becomes the clamped width minus 1, replacing the
            // width minus 10 used at construction.
            DclChartGraph.DdDefaultWidth = Width -1;
            DclChartGraph.DdDefaultHeight = Height;

            // グラフを再生成
            DclChartGraph.CreateGraph(DiBeams,iSelectedGraphBeam,CMainWindowViewModel.IsRRSensor(DiTarget));

            // The scale keeps its width and only follows the new height.
            DclChartScale.DdDefaultHeight = Height;
            DclChartScale.CreateGraph();
        }

        /// <summary>
        /// 処理停止
        /// </summary>
        public static void StopWorker()
        {
            // The null check lets callers use this before any instance has created the worker.
            // Cancellation is cooperative, as in BtnStartStop_Click.
            if (m_DclWorker != null && m_DclWorker.IsBusy)
            {
                m_DclWorker.CancelAsync();
            }
        }

        /// <summary>
        /// 処理の収得
        /// </summary>
        public static bool IsWorking()
        {
            // Returns true only while a worker exists and is running its loop.
            bool bResult = false;
            if (m_DclWorker != null && m_DclWorker.IsBusy)
            {
                bResult = true;
            }
            return bResult;
        }

        /// <summary>
        /// コンボボックス選択変更: Tag に結び付けたコマンドを実行 (表示前の初期化中は描画しない)
        /// </summary>
        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection changes can fire before the control is loaded, including from
            // CbBeams.SelectedIndex in InitGraphSet, and those are ignored. The sender's Tag is
            // expected to hold an ICommand, which is executed with a null parameter.
            if (IsLoaded)
            {
                ((sender as FrameworkElement).Tag as ICommand).Execute(null);
            }
        }

        /// <summary>
        /// グラフエリア内にポインタがあるかを確認する
        /// </summary>
        private bool IsToolTipView()
        {
            // このコントロール内のマウス座標
            Point DclCursor = Mouse.GetPosition(this.scrollViewer1);
            // Tooltips are suppressed whenever the main window is missing or not active, so no
            // tooltip is shown while another window has focus.
            if(Application.Current.MainWindow == null || !Application.Current.MainWindow.IsActive)
            {
                return false;
            }

            // 衝突判定
            if(DclCursor.X <= 0 || DclCursor.Y <= 0 || DclCursor.X >= this.scrollViewer1.ViewportWidth || DclCursor.Y >= this.scrollViewer1.ViewportHeight)
            {
                // The pointer counts as inside only when it is strictly within the viewport; a
                // point on an edge, such as X equal to 0 or equal to ViewportWidth, is treated as
                // outside.
                return false;
            }
            else
            {
                return true;
            }
        }
    }
}
