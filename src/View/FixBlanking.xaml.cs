/*
 * Shows a live chart of per-beam incident light levels for the selected channel, overlaid with
 * blanking, muting, warning and designated-beam zones, and lets the user drag two vertical lines
 * to pick a bottom and a top beam. A BackgroundWorker polls the device about every 50 ms. It
 * classifies each beam against the OFF threshold into a locked list that the view model reads
 * through GetTeachInArea, and it hands each redraw to the UI thread. The view model drives this
 * control through callbacks registered in the constructor. Line positions move between the view
 * model's one-based beam strings and the zero-based indices kept here. StopWorkerThred asks the
 * device to stop output and cancels the poll loop, after which the completed handler resets the
 * view model.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.ComponentModel;
using System.Threading;

using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using SDManager2.ViewModels;


namespace SDManager2.View
{
    /// <summary>
    /// FixBlanking.xaml の相互作用ロジック
    /// </summary>
    public partial class CFixBlanking : UserControl
    {
        #region 定数
        /// <summary>グラフの横幅</summary>
        private double CANVAS_WIDTH = 540;
        /// <summary>グラフの高さ</summary>
        private double CANVAS_HEIGHT = 390;
        /// <summary>
        /// Identifiers passed to ChartGraph to tell the two design lines apart: LINE1 follows the
        /// bottom beam and LINE2 the top beam. m_DiDrawLineNum holds one of them during a drag and
        /// is set back to 0 on release.
        /// </summary>
        private int LINE1 = 1;
        private int LINE2 = 2;
        private const int HistValue = 5;
        #endregion

        # region フィールド/プロパティ
        /// <summary> グラフを描画するためのクラス</summary>
        private SDManager2.Graph.ChartGraph DclChartGraph;
        /// <summary> グラフ軸を描画するためのクラス </summary>
        private SDManager2.Graph.ChartScale DclChartScale;
        /// <summary> ティーチングエリア内とティーチングエリア外の情報 </summary>
        List<string> DlstTeachInArea = new List<string>();
        /// <summary> ティーチングを開始したIDを格納 </summary>
        List<int> m_DclListArea = new List<int>();
        /// <summary> ティーチングで取得したエリアのラインID </summary>
        int DiPreTarget = 15;
        /// <summary> バックグラウンドワーカー </summary>
        public static BackgroundWorker m_DclWorker;
        /// <summary> ツールチップ用 </summary>
        SDManager2.Graph.CBeamInfoToolTip DclTooTip = new SDManager2.Graph.CBeamInfoToolTip();
        /// <summary> 左表示ビーム数 </summary>
        private int m_DsiShowBeamsNum;
        /// <summary> 基準線1 </summary>
        private double m_DdChartPoint1;
        /// <summary> 基準線2 </summary>
        private double m_DdChartPoint2;
        /// <summary> 1つ目の線が何本目のビームか記録する </summary>
        private int m_DiLineNum1;
        /// <summary> 2つ目の線が何本目のビームか記録する </summary>
        private int m_DiLineNum2;
        /// <summary> マウスがドラッグした時に動かしている線が1本目か２本目かのかを記録用 </summary>
        private int m_DiDrawLineNum;
        /// <summary> マウスがドラッグしているか記録用 </summary>
        private bool m_DbIsDrag;
        #endregion

        /// <summary>
        /// Binds the control to the shared view model, builds the chart at no less than 540 by 390,
        /// draws it once and then tries to start polling. The view model holds delegates to this
        /// instance's methods, so a control constructed later takes over those callbacks.
        /// </summary>
        public CFixBlanking()
        {
            InitializeComponent();
            // The view model is a static shared instance, so every CFixBlanking binds to the same
            // object, and each constructor overwrites the callbacks below with its own methods.
            DataContext = CMainWindowViewModel.DclVmFixBlanking;
            CMainWindowViewModel.DclVmFixBlanking.DrawGraphCallBack = DrawGraph;
            CMainWindowViewModel.DclVmFixBlanking.GetTeachInAreaCallback = GetTeachInArea;
            CMainWindowViewModel.DclVmFixBlanking.UpdateInitDelegate = StartReceivingLight;
            CMainWindowViewModel.DclVmFixBlanking.SetLineNumCallback = SetLineNum;
            CFixBlankingViewModel clvm = (CFixBlankingViewModel)this.DataContext;

            // m_DclWorker is static, so constructing another control replaces the worker that
            // StopWorkerThred cancels. The handlers are attached here, before StartReceivingLight
            // can call RunWorkerAsync.
            m_DclWorker = new BackgroundWorker();
            m_DclWorker.DoWork += OnDoWorkChart;
            m_DclWorker.RunWorkerCompleted += OnRunWorkerCompletedChart;
            m_DclWorker.WorkerSupportsCancellation = true;

            // グラフ
            scrollViewer1.ScrollChanged += OnScrollChanged;
            // Before the first layout pass the viewport usually reports zero, so the minimum
            // canvas size applies here; OnScrollChanged later resizes the chart to the real
            // viewport.
            double width = scrollViewer1.ViewportWidth;
            double height = scrollViewer1.ViewportHeight;
            if (width < CANVAS_WIDTH)
            {
                width = CANVAS_WIDTH;
            }
            if (height < CANVAS_HEIGHT)
            {
                height = CANVAS_HEIGHT;
            }
            // The graph canvas is built 10 pixels narrower than the viewport, while the scale
            // canvas gets a fixed width of 60 and the same height.
            DclChartGraph = new SDManager2.Graph.ChartGraph(this.canvasFix, width - 10, height);
            DclChartScale = new SDManager2.Graph.ChartScale(this.cvsChartS, 60, height);
            // InitGraphSet runs before the first CreateGraph so that the initial drawing already
            // uses its axis flags, thresholds and zones.
            InitGraphSet();
            int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;
            // m_DsiShowBeamsNum has not been assigned yet and is still zero here. DrawGraph below
            // rebuilds with the view model's selected count when that count parses.
            DclChartGraph.CreateGraph(DiBeams, m_DsiShowBeamsNum, CMainWindowViewModel.IsRRSensor(DiTarget));
            DclChartScale.CreateGraph();
            // The new worker is not running yet, so this first DrawGraph skips the live-data fetch
            // and draws zones and design lines only.
            DrawGraph();
            // 投光量の受信を開始
            StartReceivingLight();
        }
        /// <summary>
        /// 投光量の受信を開始(グラフ)
        /// </summary>
        public void StartReceivingLight()
        {
            // Polling starts only in teaching-tool mode, only when no poll is already running, and
            // only after the device accepts the incident-light request; otherwise the call returns
            // without doing anything.
            if (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL)
            {
                if (m_DclWorker.IsBusy != true)
                {
                    EErrorCode eReqResult;
                    eReqResult = CMainWindowViewModel.DclIFU.RequestIncidentLightLv();
                    if (eReqResult == EErrorCode.SUCCESS)
                    {
                        int iTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                        int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iTarget).DiBeamsNum;
                        // The area list is reset to all "0" entries sized to the current beam
                        // count, which discards results from an earlier run or channel. Until the
                        // first successful poll, GetTeachInArea returns all "0".
                        InitTeachInAreaList(DiBeams);
                        m_DclWorker.RunWorkerAsync();
                    }
                }
            }
        }
        /// <summary>
        /// バックグラウンドワーカーの処理関数
        /// </summary>
        /// <param name="DclSender"></param>
        /// <param name="DclEvent"></param>
        private void OnDoWorkChart(object DclSender, DoWorkEventArgs DclEvent)
        {
            Thread.Sleep(1000);	// cancel直後は送信できない為
            // Cancellation is checked once per pass, so after CancelAsync the loop ends within one
            // fetch, one UI update and the 50 ms pause.
            while (m_DclWorker.CancellationPending != true)
            {
                // 投光量の取得
                int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                // Channel and beam count are re-read on every pass, so a channel change made while
                // polling takes effect on the next cycle.
                int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;
                CIncidentLightLv DclIncidentLightLv = new CIncidentLightLv();
                // Besides fetching, this rewrites DlstTeachInArea under its lock before the UI
                // sees the data.
                EErrorCode eErrorCode = GetIncidentLightLv(out DclIncidentLightLv);

                // 取得した値からグラフを作成する
                if (eErrorCode == EErrorCode.SUCCESS)
                {
                    // Dispatcher.Invoke is synchronous: the worker blocks until the UI thread has
                    // finished the redraw, so passes never overlap, and a slow UI lowers the
                    // polling rate instead of queuing frames.
                    Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, (Action)(() =>
                    {
                        CFixBlankingViewModel VmFb = (CFixBlankingViewModel)this.DataContext;
                        DclChartGraph.SetIncidentLightData(DclIncidentLightLv);
                        // カーソルが入っていたらツールチップ表示
                        if (IsToolTipView())
                        {
                            
                            // The cursor position relative to canvasFix selects the beam to
                            // describe; the tooltip is shown only when ChartGraph returns
                            // information for that X coordinate.
                            Point p = Mouse.GetPosition(canvasFix);
                            SDManager2.Graph.ChartGraph.ToolTipInfo toolTipinfo = new SDManager2.Graph.ChartGraph.ToolTipInfo();
                            if (DclChartGraph.GetToolTipInfo(p.X, toolTipinfo))
                            {
                                DclTooTip.ViewToolTip(p, toolTipinfo);
                            }
                        }
                        else
                        {
                            // Called on every pass while the cursor is outside the viewport or the
                            // main window is inactive.
                            DclTooTip.IsClose();
                        }

                        int DiShowBeamsNum;
                        // An unparsable selection falls back to showing every beam and writes that
                        // count back to the view model; with 20 beams and an empty selection,
                        // SelectedGraphBeam becomes "20".
                        Boolean bResult = int.TryParse(VmFb.SelectedGraphBeam, out DiShowBeamsNum);
                        if (!bResult)
                        {
                            DiShowBeamsNum = DiBeams;
                            VmFb.SelectedGraphBeam = DiShowBeamsNum.ToString("D");
                        }
                        DclChartGraph.CreateGraph(DiBeams, DiShowBeamsNum, CMainWindowViewModel.IsRRSensor(DiTarget));

                        DclChartScale.CreateGraph();

                        // もし線が表示されていたら再描画
                        if (((CFixBlankingViewModel)DataContext).IsDesignateChart == true)
                        {
                            // After CreateGraph the design lines are recreated from the stored
                            // zero-based indices: LINE1 at index + 1, which is the bottom beam
                            // number, and LINE2 at index + 2, one beam past the top beam number.
                            // With bottom "3" and top "5" the indices are 2 and 4, and the lines
                            // go to beams 3 and 6.
                            m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum1 + 1, LINE1, DiBeams);
                            m_DdChartPoint2 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum2 + 2, LINE2, DiBeams);
                        }
                    }
                    ));
                }
                // The pause runs after failed fetches too, so errors are retried at the same rate
                // as successful polls.
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// 投光量取得の関数
        /// </summary>
        /// <param name="outDclIncidentLightLv"></param>
        /// <returns></returns>
        private EErrorCode GetIncidentLightLv(out CIncidentLightLv outDclIncidentLightLv)
        {
            // Fetches one sample for the selected channel. On success it classifies each beam into
            // DlstTeachInArea; on failure the list is left untouched. Either way the device's
            // error code is returned.
            COperatingRange DclOperatingRange = CMainWindowViewModel.DclSettingParameter.GetOperatingRange();
            int iTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iTarget).DiBeamsNum;
            SDManager2.Common.Data.CFixBlanking DclFixBlanking_0 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(iTarget);
            SDManager2.Common.Data.CFixBlanking DclFixBlanking_1 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(iTarget);
            SDManager2.Common.Data.CFixBlanking DclFixBlanking_2 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(iTarget);

            // The returned object carries its own error code, and the out parameter is assigned
            // even on failure, so callers test the code before using the data.
            outDclIncidentLightLv = CMainWindowViewModel.DclIFU.GetIncidentLightLv(iTarget);
            EErrorCode eResevedCode = outDclIncidentLightLv.GetErrorCode();

            if (eResevedCode == EErrorCode.SUCCESS)
            {
                // 指定ビームの情報を生成
                int i = 0;
                int[] iTarValue = new int[250];
                // The level array is indexed from 0 to DiBeams - 1 below, so it must hold at least
                // DiBeams entries.
                iTarValue = outDclIncidentLightLv.GetIncidentLightLv();

                // Locked because the worker thread writes here while the UI thread copies the list
                // in GetTeachInArea and resets it in InitTeachInAreaList; DrawGraph can also reach
                // this method on the UI thread.
                lock (DlstTeachInArea)
                {
                // A size mismatch, such as after switching to a channel with a different beam
                // count, rebuilds the list so that RemoveAt and Insert at index i stay in range.
                if (DlstTeachInArea.Count != DiBeams)
                {
                    InitTeachInAreaList(DiBeams);
                }

                for (i = 0; i < DiBeams; i++)
                {
                    // A level at or below the OFF threshold marks the beam "1", and a level above
                    // it marks "0". The two tests are exclusive, so each beam gets exactly one
                    // value; with a threshold of 30, level 30 gives "1" and 31 gives "0". RemoveAt
                    // followed by Insert keeps the length at DiBeams. A non-numeric threshold
                    // string throws here; on the worker thread that ends DoWork and leads to
                    // OnRunWorkerCompletedChart.
                    if (iTarValue[i] <= int.Parse(DclOperatingRange.GetOFFThreshold()))
                    {
                        DlstTeachInArea.RemoveAt(i);
                        DlstTeachInArea.Insert(i, "1"); // 無効エリア
                    }
                    if (iTarValue[i] > int.Parse(DclOperatingRange.GetOFFThreshold()))
                    {
                        DlstTeachInArea.RemoveAt(i);
                        DlstTeachInArea.Insert(i, "0"); // 有効エリア
                    }
                }
                }
            }
            return eResevedCode;
        }
        /// <summary>
        /// ティーチング設定済みのエリア情報の初期化
        /// </summary>
        /// <param name="DiBeams"></param>
        private void InitTeachInAreaList(int DiBeams)
        {
            // Takes the same lock as the classifier, so a reset cannot interleave with a pass that
            // is rewriting entries. A beam count of zero leaves the list empty.
            lock (DlstTeachInArea)
            {
                if (DlstTeachInArea != null)
                {
                    DlstTeachInArea.Clear();
                }
                for (int i = 0; i < DiBeams; i++)
                {
                    DlstTeachInArea.Add("0");
                }
            }
        }
        /// <summary>
        /// バックグラウンドワーカーの終了後の手続き
        /// </summary>
        /// <param name="DclSender"></param>
        /// <param name="DclEvent"></param>
        private void OnRunWorkerCompletedChart(object DclSender, RunWorkerCompletedEventArgs DclEvent)
        {
            // BackgroundWorker raises this once DoWork returns, whether by cancellation or by an
            // exception, and on the UI thread when the worker was started there. It clears the
            // zone selection, switches the view model to manual rather than teach, and closes the
            // tooltip.
            CFixBlankingViewModel VmFb = (CFixBlankingViewModel)this.DataContext;
            // バックグラウンドワーカーが実行されている場合
            if (m_DclWorker.IsBusy == true)
            {
                m_DclWorker.Dispose();
            }
            VmFb.FixZoneSelected = "0"; // グラフを消す
            VmFb.IsSetManual = true;
            VmFb.IsSetTeach = false;
            DclTooTip.IsClose();
        }
        #region メソッド
        /// <summary>
        /// Sets the chart's one-time display options and pushes the current zone settings; DrawZone
        /// repeats the zone part on every redraw.
        /// </summary>
        private void InitGraphSet()
        {
            int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

            // X軸
            SetXAxis();
            // SetXAxis has already chosen IsBeams from the view model, and this line forces beam
            // units regardless. SetYAxis then clears both percent flags and the next lines set
            // them again, so percent display ends up on.
            DclChartGraph.IsBeams = true;
            // Y軸
            SetYAxis();
            // 投光量の割合で表示する場合
            DclChartGraph.IsParcent = true;
            DclChartScale.IsParcent = true;

            DclChartGraph.IsFromGraph = false;
            // Both thresholds are stored as strings and parsed here; a non-numeric value throws
            // FormatException out of the constructor.
            DclChartGraph.OnThreshold = int.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetONThreshold());
            DclChartGraph.OffThreshold = int.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetOFFThreshold());
            // グラフの枠などを最新に更新
            DclChartGraph.SetFixBlankZone(
                CMainWindowViewModel.DclSettingParameter.GetFixBlankingFunc(),
                CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiTarget),
                CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiTarget),
                CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiTarget));
            // 速度にリンクするかどうかの判定
            SDManager2.Common.Data.CFltBlanking DclFltBlanking_0 = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(DiTarget);
            // Float blanking is shown as enabled when either the float function or the
            // reduced-resolution function is on for this channel; the flag is set on the returned
            // CFltBlanking before it goes to the chart.
            if (CMainWindowViewModel.DbFltFunc[DiTarget] == true || CMainWindowViewModel.DbReducedFunc[DiTarget] == true)
            {
                DclFltBlanking_0.SetFuncSetting(true);
            }
            else
            {
                DclFltBlanking_0.SetFuncSetting(false);
            }
            DclChartGraph.SetFltBlankZone(
                CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc(),
                DclFltBlanking_0);
            DclChartGraph.SetReducedResolutionZone(CMainWindowViewModel.DbReducedFunc[DiTarget]);
            DclChartGraph.SetWarningZone(CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(DiTarget), DiBeams);
            DclChartGraph.SetMutZone(CMainWindowViewModel.DclSettingParameter.GetMutFunc(), CMainWindowViewModel.DclSettingParameter.GetMutZone(DiTarget));
            DclChartGraph.SetDesignatedBeam(CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(DiTarget));

            // ピーク、ボトムの表示切り替え (Peakのみ表示)
            DclChartGraph.SetPeakBottom(false);
        }
        #endregion

        #region イベント

        //レンジ選択
        private void onSelectRangeX(object DclSender, SelectionChangedEventArgs DclEvent)
        {
            // IsLoaded filters out selection events raised during InitializeComponent, which runs
            // before DclChartGraph is created in the constructor.
            if (IsLoaded) DrawGraph();
        }
        /// <summary>
        /// X軸の割当設定を行う
        /// </summary>
        private void SetXAxis()
        {
            // ViewModelから表示項目(ビーム or 距離)を取得
            CFixBlankingViewModel clVmFbkSetting = (CFixBlankingViewModel)this.DataContext;
            // With no DataContext, IsBeams keeps its current value. Otherwise any view type other
            // than WIDTH_BEAM switches the X axis away from beam numbers.
            if (clVmFbkSetting != null)
            {
                if (clVmFbkSetting.SelectGraphViewType == EGraphViewType.WIDTH_BEAM)
                {
                    DclChartGraph.IsBeams = true;
                }
                else
                {
                    DclChartGraph.IsBeams = false;
                }
            }
        }
        /// <summary>
        /// Y軸の割当設定を行う
        /// </summary>
        private void SetYAxis()
        {
            // Both flags are cleared here; InitGraphSet sets them back to true right after calling
            // this.
            DclChartGraph.IsParcent = false;
            DclChartScale.IsParcent = false;
        }

        /// <summary>
        /// 表示ビーム数リストを作る
        /// </summary>
        private void makeShowBeamsList()
        {
            // Builds the choices "1" through the beam count as strings, for example "1", "2", "3"
            // for three beams; zero beams gives an empty list.
            int iTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iTarget).DiBeamsNum;
            CFixBlankingViewModel clVmFb = (CFixBlankingViewModel)this.DataContext;

            int i = 0;
            List<string> DclLstBeam = new List<string>();
            DclLstBeam.Clear();
            for (i = 1; i <= DiBeams; i++)
            {
                DclLstBeam.Add(i.ToString());
            }
            clVmFb.ListBeams = DclLstBeam;
        }
        /// <summary>
        /// 表示ビーム数取得
        /// </summary>
        /// <returns></returns>
        private int getShowBeamsNum()
        {
            // Reads the number from the view model's list at the combo box's selected index rather
            // than from SelectedGraphBeam; no selection or an unparsable entry yields 0.
            CFixBlankingViewModel VmFb = (CFixBlankingViewModel)this.DataContext;
            int Ditarget = 0;
            bool bIsTryParse = false;
            int DiShowBeamsNum = 0;
            if (CbBeams.SelectedIndex >= 0)
            {
                bIsTryParse = int.TryParse(VmFb.ListBeams[CbBeams.SelectedIndex], out Ditarget);
                if (bIsTryParse == true)
                {
                    DiShowBeamsNum = Ditarget;
                }
            }
            return DiShowBeamsNum;
        }
        /// <summary>
        /// ゾーンの描画
        /// </summary>
        private void DrawZone()
        {
            // Re-reads every zone setting for the selected channel and hands it to the chart, so
            // settings changed elsewhere appear on the next CreateGraph.
            int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;
            // ゾーンの描画設定
            CFixBlankingFunc DclFixBlankingFunc = CMainWindowViewModel.DclSettingParameter.GetFixBlankingFunc();
            SDManager2.Common.Data.CFixBlanking DclFixBlanking_0 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiTarget);
            SDManager2.Common.Data.CFixBlanking DclFixBlanking_1 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiTarget);
            SDManager2.Common.Data.CFixBlanking DclFixBlanking_2 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiTarget);
            DclChartGraph.SetFixBlankZone(
                DclFixBlankingFunc,
                DclFixBlanking_0,
                DclFixBlanking_1,
                DclFixBlanking_2);
            // 速度にリンクするかどうかの判定
            CFltBlankingFunc DclFltBlankingFunc = CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc();
            SDManager2.Common.Data.CFltBlanking DclFltBlanking_0 = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(DiTarget);
            // Same rule as InitGraphSet: float blanking is shown as enabled when either the float
            // or the reduced-resolution function is on.
            if (CMainWindowViewModel.DbFltFunc[DiTarget] == true || CMainWindowViewModel.DbReducedFunc[DiTarget] == true)
            {
                DclFltBlanking_0.SetFuncSetting(true);
            }
            else
            {
                DclFltBlanking_0.SetFuncSetting(false);
            }
            DclChartGraph.SetFltBlankZone(
                DclFltBlankingFunc,
                DclFltBlanking_0);

            DclChartGraph.SetReducedResolutionZone(CMainWindowViewModel.DbReducedFunc[DiTarget]);

            CWarningZoneFunc DclWarningZoneFunc = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(DiTarget);
            DclChartGraph.SetWarningZone(DclWarningZoneFunc, DiBeams);
            // ミューティングの描画設定
            CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            CMutZone DclMutZone = CMainWindowViewModel.DclSettingParameter.GetMutZone(DiTarget);
            DclChartGraph.SetMutZone(DclMutFunc, DclMutZone);

            // 指定ビームの描画設定
            CSpecifiedBeamSetting DclSpecifiedBeamSetting = CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(DiTarget);
            DclChartGraph.SetDesignatedBeam(DclSpecifiedBeamSetting);
        }

        /// <summary>
        /// チャートとスケールの描画を行う
        /// </summary>
        private void DrawGraph()
        {
            // Axis, pitch and offset are applied and the zones pushed before any CreateGraph
            // below, so the rebuilt chart uses them.
            int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;
            SetXAxis();
            ESensorPitch DeSensorPitch = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).GetPitch();
            SetPitch(DeSensorPitch);
            DclChartGraph.SetOffsetLength(CMainWindowViewModel.IsRRSensor(DiTarget));

            CFixBlankingViewModel VmFb = (CFixBlankingViewModel)this.DataContext;
            DrawZone();

            bool bIsTryParse;
            int DiShowBeamsNum;
            // 表示ビームを先に取る
            bIsTryParse = int.TryParse(VmFb.SelectedGraphBeam, out DiShowBeamsNum);
            // If SelectedGraphBeam does not parse, the chart is not rebuilt at all, and only the
            // design-line step further down runs.
            if (bIsTryParse)
            {
                // 固定OSSD領域を塗りなおすため
                DclChartGraph.CreateGraph(DiBeams, DiShowBeamsNum, CMainWindowViewModel.IsRRSensor(DiTarget));
                DclChartScale.CreateGraph();
                // 投光量を取る
                if (m_DclWorker.IsBusy == true)
                {
                    CIncidentLightLv DclIncidentLightLv = new CIncidentLightLv();
                    EErrorCode eErrorCode = GetIncidentLightLv(out DclIncidentLightLv);
                    // 取得した値からグラフを作成する
                    if (eErrorCode == EErrorCode.SUCCESS)
                    {
                        DclChartGraph.SetIncidentLightData(DclIncidentLightLv);
                        int dShowBeamsNum = getShowBeamsNum();
                        DclChartGraph.CreateGraph(DiBeams, dShowBeamsNum, CMainWindowViewModel.IsRRSensor(DiTarget));
                    }
                }
            }

            // それでデザインラインを書こうとしていたら上等を消して書き直す
            bool? Bi3PointSingle = ChkFromChart.IsChecked;
            // Lines are drawn only when the checkbox is ticked and the view model reports the
            // function enabled. A null selection first becomes "0", and any "0" then becomes "1"
            // with index 0, so a null top beam ends as "1" with LINE2 at beam 2. Non-numeric text
            // throws from int.Parse.
            if (Bi3PointSingle == true && VmFb.IsFuncEnable)
            {
                // 基準値の設定
                if (VmFb.SelectedTopBeam == null || VmFb.SelectedBottomBeam == null)
                {
                    VmFb.SelectedBottomBeam = 0.ToString();
                    VmFb.SelectedTopBeam = 0.ToString();
                }
                m_DiLineNum2 = int.Parse(VmFb.SelectedTopBeam) - 1;
                if (m_DiLineNum2 == -1)
                {
                    VmFb.SelectedTopBeam = 1.ToString();
                    m_DiLineNum2 = 0;
                }
                m_DiLineNum1 = int.Parse(VmFb.SelectedBottomBeam) - 1;
                if (m_DiLineNum1 == -1)
                {
                    VmFb.SelectedBottomBeam = 1.ToString();
                    m_DiLineNum1 = 0;
                }
                m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum1 + 1, LINE1, DiBeams);
                m_DdChartPoint2 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum2 + 2, LINE2, DiBeams);
            }
        }

        /// <summary>
        /// ティーチング結果取得処理
        /// </summary>
        /// <returns></returns>
        private List<string> GetTeachInArea()
        {
            // Returns a copy taken under the lock, so the caller can enumerate it while the worker
            // keeps rewriting the original.
            List<string> outDlststr;
            lock (DlstTeachInArea)
            {
                outDlststr = new List<string>(DlstTeachInArea);
            }

            return outDlststr;
        }
        #endregion
        /// <summary>
        /// マルチスキャンチェックボックスチェック時処理
        /// </summary>
        /// <param name="DclSender"></param>
        /// <param name="DclEvent"></param>
        private void onDesigneChartChecked(object DclSender, EventArgs DclEvent)
        {
            // TryParse only validates the text; the value is parsed again and reduced by one to
            // get the zero-based index. Unparsable text or "0" resets the selection to "1" and the
            // index to 0.
            try
            {
                int iTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iTarget).DiBeamsNum;
                CFixBlankingViewModel VmFb = (CFixBlankingViewModel)this.DataContext;
                bool bResult = int.TryParse(VmFb.SelectedTopBeam, out m_DiLineNum2);
                if (bResult)
                {
                    m_DiLineNum2 = int.Parse(VmFb.SelectedTopBeam) - 1;
                }
                if (!bResult || m_DiLineNum2 == -1)
                {
                    VmFb.SelectedTopBeam = 1.ToString();
                    m_DiLineNum2 = 0;
                }

                bResult = int.TryParse(VmFb.SelectedBottomBeam, out m_DiLineNum1);
                if (bResult)
                {
                    m_DiLineNum1 = int.Parse(VmFb.SelectedBottomBeam) - 1;
                }

                if (!bResult || m_DiLineNum1 == -1)
                {
                    VmFb.SelectedBottomBeam = 1.ToString();
                    m_DiLineNum1 = 0;
                }
                m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum1 + 1, LINE1, DiBeams);
                m_DdChartPoint2 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum2 + 2, LINE2, DiBeams);
                int DiGraphBeam;
                // A missing or non-positive graph beam count becomes "1".
                if (!int.TryParse(VmFb.SelectedGraphBeam, out DiGraphBeam) || DiGraphBeam <= 0)
                {
                    VmFb.SelectedGraphBeam = "1";
                }
            }
            catch (Exception ex)
            {
                // Any exception is only written to the console, and the checkbox is left checked.
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// マルチスキャンチェックボックスアンチェック時処理
        /// </summary>
        /// <param name="DclObject"></param>
        /// <param name="DclEvent"></param>
        private void onDesigneChartUnchecked(object DclObject, EventArgs DclEvent)
        {
            // Only the drawn lines are removed; the stored indices and pixel positions are kept,
            // and checking the box again rebuilds the lines from the view model's selections.
            DclChartGraph.RemoveLineForChart(LINE1);
            DclChartGraph.RemoveLineForChart(LINE2);
        }
        /// <summary>
        /// 限定区域作成グラフでクリックしたときの処理を行う
        /// </summary>
        /// <param name="DclSender"></param>
        /// <param name="DclMouseEvent"></param>
        private void onCanvasMouseDown(object DclSender, MouseEventArgs DclMouseEvent)
        {
            // A line is grabbed when the click is strictly within 5 pixels of its X position: with
            // LINE1 at 100, a click at 104.9 hits and one at 105 misses. When both lines are
            // within reach, the LINE2 test runs second and wins.
            bool? Bi3PointSingle = ChkFromChart.IsChecked;
            // デザインラインが表示されていたら
            if (Bi3PointSingle == true && Bi3PointSingle != null)
            {
                bool bIsDrag = false;
                Canvas DclCanvas = DclSender as Canvas;
                // クリックされた座標を取る
                System.Windows.Point DclMouseDown = DclMouseEvent.GetPosition(DclCanvas);
                if (DclMouseDown.X - m_DdChartPoint1 < 5 && DclMouseDown.X - m_DdChartPoint1 > -5)
                {
                    DclCanvas.Cursor = Cursors.Hand;
                    m_DdChartPoint1 = DclMouseDown.X;
                    m_DiDrawLineNum = LINE1;
                    bIsDrag = true;
                }
                if (DclMouseDown.X - m_DdChartPoint2 < 5 && DclMouseDown.X - m_DdChartPoint2 > -5)
                {
                    DclCanvas.Cursor = Cursors.Hand;
                    m_DdChartPoint2 = DclMouseDown.X;
                    m_DiDrawLineNum = LINE2;
                    bIsDrag = true;
                }
                else if (m_DdChartPoint1 == m_DdChartPoint2)
                {
                    // もし線が重なっていたら動かす
                    DclCanvas.Cursor = Cursors.Hand;
                    m_DdChartPoint1 = DclMouseDown.X;
                    m_DdChartPoint2 = DclMouseDown.X;
                    m_DiDrawLineNum = LINE1;
                }

                // Capturing the mouse keeps move and up events coming to this canvas while the
                // pointer leaves it during a drag.
                if (DclCanvas != null)
                {
                    bool? bSpec = ChkFromChart.IsChecked;
                    if (bSpec == true && bSpec != null)
                    {
                        if (bIsDrag == true)
                        {
                            m_DbIsDrag = true;
                            DclCanvas.CaptureMouse();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 限定区域作成グラフでマウスが動いているときの処理を行う
        /// </summary>
        /// <param name="DclSender"></param>
        /// <param name="DclMouseEvent"></param>
        private void onCanvasMouseMove(object DclSender, MouseEventArgs DclMouseEvent)
        {
            // Without a drag this only updates the cursor: a cross near either line (same 5-pixel
            // rule) or when the lines coincide, and otherwise the default cursor plus release of
            // any capture.
            bool? Bi3PointSingle = ChkFromChart.IsChecked;
            // デザインラインが表示されていたら
            if (Bi3PointSingle == true && Bi3PointSingle != null)
            {
                Canvas DclCanvas = DclSender as Canvas;
                // クリックされた座標を取る
                System.Windows.Point DclMouseDown = DclMouseEvent.GetPosition(DclCanvas);
                if (m_DbIsDrag != true)
                {
                    bool bIsEnable1 = false;
                    bool bIsEnable2 = false;
                    if (DclMouseDown.X - m_DdChartPoint1 < 5 && DclMouseDown.X - m_DdChartPoint1 > -5)
                    {
                        bIsEnable1 = true;
                    }
                    if (DclMouseDown.X - m_DdChartPoint2 < 5 && DclMouseDown.X - m_DdChartPoint2 > -5)
                    {
                        bIsEnable2 = true;
                    }
                    if (bIsEnable1 || bIsEnable2)
                    {
                        DclCanvas.Cursor = Cursors.Cross;
                    }
                    else
                    {
                        DclCanvas.Cursor = null;
                        DclCanvas.ReleaseMouseCapture();
                    }
                    if (m_DdChartPoint1 == m_DdChartPoint2)
                    {
                        DclCanvas.Cursor = Cursors.Cross;
                    }
                }
                else
                {
                    // Dragは グラフ上のデザインラインを動かしていることしかしていない。数値は一切下がらない。
                    int iTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                    // The indices track the line as it moves, so a redraw during the drag, such as
                    // a polling pass, keeps it in place; SelectedTopBeam and SelectedBottomBeam
                    // change only in onCanvasMouseUp.
                    int iBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iTarget).DiBeamsNum;
                    if (m_DiDrawLineNum == LINE1)
                    {
                        m_DdChartPoint1 = DclChartGraph.CreateLineForChart(DclMouseDown.X, LINE1, iBeams);
                        m_DiLineNum1 = DclChartGraph.GetBeamLine(m_DiDrawLineNum);
                    }
                    else if (m_DiDrawLineNum == LINE2)
                    {
                        m_DdChartPoint2 = DclChartGraph.CreateLineForChart(DclMouseDown.X, LINE2, iBeams);
                        // The minus one mirrors LINE2 being drawn at index + 2 rather than + 1.
                        m_DiLineNum2 = DclChartGraph.GetBeamLine(m_DiDrawLineNum) - 1;
                    }
                }
            }
        }
        /// <summary>
        /// 限定区域作成グラフでマウスが離れたときの処理を行う
        /// </summary>
        /// <param name="DclSender"></param>
        /// <param name="DclMouseEvent"></param>
        private void onCanvasMouseUp(object DclSender, MouseEventArgs DclMouseEvent)
        {
            // デザインラインが表示されていたら
            bool? Bi3PointSingle = ChkFromChart.IsChecked;
            if (Bi3PointSingle == true && Bi3PointSingle != null)
            {
                int iTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                int iBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iTarget).DiBeamsNum;
                CFixBlankingViewModel VmFb = (CFixBlankingViewModel)this.DataContext;
                Canvas DclCanvas = DclSender as Canvas;
                // クリックされた座標を取る
                System.Windows.Point DclMouseDown = DclMouseEvent.GetPosition(DclCanvas);
                // Drops the dragged line at the release point and then requires the bottom index
                // to be at most the top index; equal is allowed. If a drop breaks the order, a
                // warning is shown and the line snaps back to the beam stored in the view model.
                // For example, with top index 4 and LINE1 released at index 6, LINE1 returns to
                // SelectedBottomBeam.
                if (m_DbIsDrag == true)
                {
                    if (m_DiDrawLineNum == LINE1)
                    {
                        // 線を作成
                        m_DdChartPoint1 = DclChartGraph.CreateLineForChart(DclMouseDown.X, LINE1, iBeams);
                        // 基準値の設定
                        m_DiLineNum1 = DclChartGraph.GetBeamLine(m_DiDrawLineNum);
                        if (m_DiLineNum1 > m_DiLineNum2)
                        {
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(SDManager2.Properties.Resources.Msg_Bottom_Equal_Or_Less_Than_Top);
                            m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(int.Parse(VmFb.SelectedBottomBeam), LINE1, iBeams);
                            m_DiLineNum1 = DclChartGraph.GetBeamLine(m_DiDrawLineNum);
                        }
                    }
                    else if (m_DiDrawLineNum == LINE2)
                    {
                        // 線を作成
                        m_DdChartPoint2 = DclChartGraph.CreateLineForChart(DclMouseDown.X, LINE2, iBeams);
                        // 基準値の設定
                        m_DiLineNum2 = DclChartGraph.GetBeamLine(m_DiDrawLineNum) - 1;
                        if (m_DiLineNum2 < m_DiLineNum1)
                        {
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(SDManager2.Properties.Resources.Msg_Bottom_Equal_Or_Less_Than_Top);
                            // The + 1 matches the index + 2 placement that LINE2 uses elsewhere,
                            // because SelectedTopBeam holds index + 1.
                            m_DdChartPoint2 = DclChartGraph.CreateLineForChartOfBeamNum(int.Parse(VmFb.SelectedTopBeam) + 1, LINE2, iBeams);
                            m_DiLineNum2 = DclChartGraph.GetBeamLine(m_DiDrawLineNum) - 1;
                        }
                    }
                    // Both selections are written back as one-based strings, then the drag state
                    // is cleared so the next move only updates the cursor.
                    VmFb.SelectedTopBeam = (m_DiLineNum2 + 1).ToString();
                    VmFb.SelectedBottomBeam = (m_DiLineNum1 + 1).ToString();

                    m_DiDrawLineNum = 0;
                    DclCanvas.ReleaseMouseCapture();
                    DclCanvas.Cursor = null;
                    m_DbIsDrag = false;
                }
            }
        }
        /// <summary>
        /// 限定区域作成グラフのチャートがスクロールした時の処理
        /// </summary>
        /// <param name="DclSender"></param>
        /// <param name="DclScrollChangedEvent"></param>
        private void OnScrollChanged(Object DclSender,
                                     ScrollChangedEventArgs DclScrollChangedEvent)
        {
            // ScrollChanged also fires when the viewport size changes. The chart is resized to the
            // viewport with the same 540 by 390 minimum, rebuilt with the combo box's beam count,
            // and the design lines are re-placed from the view model.
            double width = scrollViewer1.ViewportWidth;
            double height = scrollViewer1.ViewportHeight;
            if (width < CANVAS_WIDTH)
            {
                width = CANVAS_WIDTH;
            }
            if (height < CANVAS_HEIGHT)
            {
                height = CANVAS_HEIGHT;
            }
            int DiSelectTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiSelectTarget).DiBeamsNum;
            int DiShowBeamsNum = getShowBeamsNum();
            // ボーダーより1ピクセル大きくしていないと線が消える
            DclChartGraph.DdDefaultWidth = width - 1;
            DclChartGraph.DdDefaultHeight = height;
            // スケールの大きさに伴ってビーム間隔が変わる場合があるため更新
            DclChartGraph.CreateGraph(DiBeams, DiShowBeamsNum, CMainWindowViewModel.IsRRSensor(DiSelectTarget));
            DclChartScale.DdDefaultHeight = height;
            DclChartScale.CreateGraph();

            // もし線が表示されていたら再描画
            bool? Bi3PointSingle = ChkFromChart.IsChecked;
            if (Bi3PointSingle == true)
            {
                CFixBlankingViewModel VmFb = (CFixBlankingViewModel)this.DataContext;
                // int.Parse throws if either selection is null or non-numeric while the checkbox
                // is checked; "0" is corrected to "1" as in DrawGraph.
                m_DiLineNum2 = int.Parse(VmFb.SelectedTopBeam) - 1;
                if (m_DiLineNum2 == -1)
                {
                    VmFb.SelectedTopBeam = 1.ToString();
                    m_DiLineNum2 = 0;
                }
                m_DiLineNum1 = int.Parse(VmFb.SelectedBottomBeam) - 1;
                if (m_DiLineNum1 == -1)
                {
                    VmFb.SelectedBottomBeam = 1.ToString();
                    m_DiLineNum1 = 0;
                }
                m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum1 + 1, LINE1, DiBeams);
                m_DdChartPoint2 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum2 + 2, LINE2, DiBeams);
            }
        }
        /// <summary>
        /// Maps the sensor pitch to the chart's DiPitch_mm: MOS14 and any unlisted value give 10,
        /// while MOS25 and MOS30 give 20.
        /// </summary>
        private void SetPitch(ESensorPitch DeSensorPitch)
        {
            switch (DeSensorPitch)
            {
                case ESensorPitch.MOS14:
                    DclChartGraph.DiPitch_mm = 10;
                    break;
                case ESensorPitch.MOS25:
                    DclChartGraph.DiPitch_mm = 20;
                    break;
                case ESensorPitch.MOS30:
                    DclChartGraph.DiPitch_mm = 20;
                    break;
                default:
                    DclChartGraph.DiPitch_mm = 10;
                    break;
            }
        }
        /// <summary>
        /// ツールチップの判断
        /// </summary>
        /// <returns></returns>
        private bool IsToolTipView()
        {
            // The tooltip is allowed only while the main window exists and is active and the
            // cursor is strictly inside the scroll viewer's viewport; a position on any edge
            // counts as outside.
            if (System.Windows.Application.Current.MainWindow == null || System.Windows.Application.Current.MainWindow.IsActive == false)
            {
                return false;
            }
            // カーソルがグラフ内に入っているか
            Point pos_scrollViewer1 = Mouse.GetPosition(scrollViewer1);
            if (pos_scrollViewer1.X <= 0 || pos_scrollViewer1.Y <= 0
                || pos_scrollViewer1.X >= scrollViewer1.ViewportWidth || pos_scrollViewer1.Y >= scrollViewer1.ViewportHeight)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// バックグラウンドの停止
        /// </summary>
        public static void StopWorkerThred()
        {
            // Static, so it needs no instance, and it acts on whichever worker the last
            // constructed control created. The device is asked to stop output first; CancelAsync
            // then only sets the flag that the poll loop checks once per pass.
            CMainWindowViewModel.DclIFU.RequestOutputaStop();
            m_DclWorker.CancelAsync();
        }

        /// <summary>
        /// Called by the view model with one-based beam strings to place both design lines. "0" is
        /// corrected to "1" in the view model, and other values are used as given. There is no
        /// catch here, so non-numeric text throws to the caller. Top "5" and bottom "3" put LINE1
        /// at beam 3 and LINE2 at beam 6.
        /// </summary>
        private void SetLineNum(string DstrTopBeamSelected, string DstrBottomBeamSelected)
        {
            int iTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iTarget).DiBeamsNum;
            CFixBlankingViewModel VmFb = (CFixBlankingViewModel)this.DataContext;

            m_DiLineNum2 = int.Parse(DstrTopBeamSelected) - 1;
            if (m_DiLineNum2 == -1)
            {
                VmFb.SelectedTopBeam = 1.ToString();
                m_DiLineNum2 = 0;
            }
            m_DiLineNum1 = int.Parse(DstrBottomBeamSelected) - 1;
            if (m_DiLineNum1 == -1)
            {
                VmFb.SelectedBottomBeam = 1.ToString();
                m_DiLineNum1 = 0;
            }
            m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum1 + 1, LINE1, DiBeams);
            m_DdChartPoint2 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum2 + 2, LINE2, DiBeams);
            // A non-positive graph beam count becomes "1"; non-numeric text throws from int.Parse.
            if (int.Parse(VmFb.SelectedGraphBeam) <= 0)
            {
                VmFb.SelectedGraphBeam = "1";
            }
        }
    }
}
