/*
 * Shows live per-beam received-light levels for the selected channel as a chart, overlaid with the
 * blanking, muting, warning and designated-beam zones read from the settings, plus one draggable
 * guide line that marks a beam boundary. The constructor points DataContext at the shared
 * warning-zone view model and registers DrawGraph, GetTeachInArea and StartReceivingLight as its
 * callbacks. It then builds the chart and scale, draws once and starts polling. Polling runs on a
 * BackgroundWorker: each pass fetches levels, rewrites a per-beam "1"/"0" list under a lock, and
 * marshals the chart redraw onto the UI thread. Mouse handlers move the guide line and write its
 * beam number back into the combo boxes, and the static StopWorkerThred cancels the loop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
// ---------------------------------------------------------------------------

namespace SDManager2.View
{
    using SDManager2.Graph;
    using SDManager2.Common.Setting;
    using SDManager2.Common.Data;
    using SDManager2.ViewModels;
    using SDManager2.ViewModels.Parameter;

    /// <summary>
    /// CWarningZone.xaml の相互作用ロジック
    /// </summary>
    public partial class CWarningZone : UserControl
    {
        // ---------------------------------------------------------------------------
        // [Define]
        // ---------------------------------------------------------------------------
        private const int HistValue = 5;

        // ---------------------------------------------------------------------------
        // [Variable]
        // ---------------------------------------------------------------------------
        private ChartGraph DclChartGraph;
        private ChartScale DclChartScale;
        /// <summary>
        /// Static so that StopWorkerThred can cancel it without an instance; each constructed
        /// control replaces it with a new worker.
        /// </summary>
        public static BackgroundWorker m_DclWorker;

        private int m_DsiShowBeamsNum;

        /// <summary>
        /// Set on any mouse press while ChkFromChart is checked and cleared on release; while set,
        /// mouse moves redraw the guide line if m_DiDrawLineNum is LINE1.
        /// </summary>
        private bool m_DbIsDrag = false;    // Draw LineMode
        // TopLine Val
        private double m_DdChartPoint1;
        /// <summary>
        /// LINE1 while the guide line is grabbed, 0 otherwise; mouse move and mouse up only
        /// reposition the line when it equals LINE1.
        /// </summary>
        private int m_DiDrawLineNum = 0;

        /// <summary>
        /// Beam number the guide line stands for; in lower mode the line is drawn one beam further
        /// on (m_DiLineNum1 + 1), in upper mode at m_DiLineNum1 itself.
        /// </summary>
        private int m_DiLineNum1 = 0;
        /// <summary>
        /// Minimum drawing size: a viewport smaller than 540 x 390 is raised to these values before
        /// the chart is sized.
        /// </summary>
        private double CANVAS_WIDTH = 540f;
        private double CANVAS_HEIGHT = 390f;
        /// <summary>
        /// Identifier handed to the chart for the single guide line, used both to draw it and to
        /// remove it.
        /// </summary>
        private const int LINE1 = 1;

        // ---------------------------------------------------------------------------
        // [Property]
        // ---------------------------------------------------------------------------
        // 現在の教示が反射光量が安定しているブロックのListを保持する
        private List<string> DlstTeachInArea = new List<string>();

        //前回値。フレームの初期化するときはこれをRemoveする。
        private int DiPreTarget = 15;
        /// <summary>
        /// Tooltip for the beam under the pointer, shown or closed on every polling pass on the UI
        /// thread.
        /// </summary>
        private CBeamInfoToolTip DclTooTip = new CBeamInfoToolTip();

        /// <summary>
        /// Order matters here: DataContext must be set before makeShowBeamsList and
        /// getShowBeamsNum, which cast it, and the worker handlers must be attached before
        /// StartReceivingLight runs at the end.
        /// </summary>
        public CWarningZone()
        {
            InitializeComponent();
            DataContext = CMainWindowViewModel.DclVmWarningZone;
            // Lets the view model ask this view to redraw, read the teach-in list and restart
            // polling.
            CMainWindowViewModel.DclVmWarningZone.DrawGraphCallBack = new CWarningZoneViewModel.DrawGraph(DrawGraph);
            CMainWindowViewModel.DclVmWarningZone.GetTeachInAreaCallback = new CWarningZoneViewModel.TeachInArea(GetTeachInArea);
            CMainWindowViewModel.DclVmWarningZone.UpdateInitDelegate = new CWarningZoneViewModel.UpdateInit(StartReceivingLight);

            m_DclWorker = new BackgroundWorker();
            m_DclWorker.DoWork += new DoWorkEventHandler(OnDoWorkChart);
            m_DclWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnRunWorkerCompletedChart);
            // Required for CancelAsync in StopWorkerThred; without it CancelAsync throws
            // InvalidOperationException.
            m_DclWorker.WorkerSupportsCancellation = true;

            // Scroll changes, including viewport resizes, rebuild both charts at the new size.
            scrollViewer1.ScrollChanged += new ScrollChangedEventHandler(OnScrollChanged);


            // Takes whatever viewport size is reported at construction and clamps it to at least
            // the canvas minimum.
            double Width = scrollViewer1.ViewportWidth;
            double Height = scrollViewer1.ViewportHeight;

            if (Width < CANVAS_WIDTH)
            {
                Width = CANVAS_WIDTH;
            }
            if (Height < CANVAS_HEIGHT)
            {
                Height = CANVAS_HEIGHT;
            }


            // The level chart gets the viewport width less 10; the scale beside it is a fixed 60
            // wide and shares the height.
            DclChartGraph = new ChartGraph(cvsChart, Width - 10, Height);
            DclChartScale = new ChartScale(cvsChartS, 60, Height);
            // Sets axis flags, thresholds and zones before the first CreateGraph call.
            InitGraphSet();
            makeShowBeamsList();
            // ListBeams must already be filled, because getShowBeamsNum reads it and writes
            // CbBeams.SelectedIndex back.
            int BeamsNum = getShowBeamsNum();

            int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;
            DclChartGraph.CreateGraph(DiBeams, BeamsNum, CMainWindowViewModel.IsRRSensor(DiTarget));
            DclChartScale.CreateGraph();

            DrawGraph();

            StartReceivingLight();

        }

        /// <summary>
        /// Maps the sensor pitch to the chart's beam spacing in millimetres: MOS14 gives 10, MOS25
        /// and MOS30 give 20, and any other value falls back to 10.
        /// </summary>
        private void SetPitch(ESensorPitch DeSensorPitch)
        {
            switch (DeSensorPitch)
            {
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
        /// Runs only in TEACHING_TOOL mode and only when the worker is idle, so a second call while
        /// polling does nothing. If the level request does not return SUCCESS, the teach-in list is
        /// left as it was and the worker is not started.
        /// </summary>
        public void StartReceivingLight()
        {

            if (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL)
            {
                if (!m_DclWorker.IsBusy)
                {
                    var DeRet = CMainWindowViewModel.DclIFU.RequestIncidentLightLv();
                    if (DeRet == EErrorCode.SUCCESS)
                    {
                        //ベータ１不具合 #8 教示栄養が0d白色で表示する
                        var DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                        var DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum;
                        // Resets every beam to "0" before the first poll, so the teach-in list has
                        // one entry per beam from the start.
                        InitTeachInAreaList(DiBeams);

                        m_DclWorker.RunWorkerAsync();
                    }
                }
            }
        }

        /// <summary>
        /// Worker-thread loop: waits one second, then repeats fetch, UI update and a 50 ms sleep
        /// until cancellation is requested. Cancellation is only noticed at the top of the loop, so
        /// a stop takes effect after the current pass and sleep finish.
        /// </summary>
        private void OnDoWorkChart(object DclSender, DoWorkEventArgs DclEvent)
        {
            Thread.Sleep(1000);

            while (!m_DclWorker.CancellationPending)
            {
                int DiTarget = 0;
                int DiBeams = 0;
                EErrorCode DeRet = 0;
                // 受光レベルを取得する
                // ApplicationInfoにより、レクチャかチャンネルを取得する
                DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                // Channel and beam count are re-read on every pass, so a channel change is picked
                // up without restarting the worker.
                DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

                CIncidentLightLv DclIncidentLightLv = new CIncidentLightLv();

                // Besides returning the levels, this call rewrites the teach-in list from them.
                DeRet = GetIncidentLightLv(out DclIncidentLightLv);

                // Dispatcher.Invoke is synchronous, so the worker waits for the redraw to finish
                // before sleeping. All chart and tooltip objects are touched only on the UI
                // thread.
                if (DeRet == EErrorCode.SUCCESS)
                {
                    // Lvの値を更新
                    this.Dispatcher.Invoke(
                        System.Windows.Threading.DispatcherPriority.Normal,
                        new Action(
                            delegate()
                            {
                                // 画面を再描画する
                                DclChartGraph.SetIncidentLightData(DclIncidentLightLv);

                                // A tooltip appears only while the main window is active and the
                                // pointer is inside the viewport; otherwise any open tooltip is
                                // closed.
                                if (IsToolTipView())
                                {
                                    Point DclMousePoint = Mouse.GetPosition(cvsChart);

                                    //photoelectric axis time tip
                                    ChartGraph.ToolTipInfo DclToolTipInfo = new ChartGraph.ToolTipInfo();

                                    // Hit-tests the beam from the pointer's X position alone; no
                                    // tooltip is shown when nothing is hit.
                                    bool DbToolTipHit = DclChartGraph.GetToolTipInfo(DclMousePoint.X, DclToolTipInfo);

                                    if (DbToolTipHit)
                                    {
                                        
                                        DclTooTip.ViewToolTip(DclMousePoint, DclToolTipInfo);
                                    }
                                }
                                else
                                {
                                    DclTooTip.IsClose();
                                }

                                int BeamsNum = 0;
                                // A non-numeric SelectedGraphBeam, such as null, falls back to the
                                // sensor's full beam count and is written back to the view model
                                // as a decimal string.
                                bool isNum = Int32.TryParse((DataContext as CWarningZoneViewModel).SelectedGraphBeam, out BeamsNum);
                                if (!(isNum))
                                {
                                    BeamsNum = DiBeams;
                                    (DataContext as CWarningZoneViewModel).SelectedGraphBeam = BeamsNum.ToString("D");
                                }
                                // The chart is rebuilt on every pass, which removes the guide
                                // line; the block below draws it again.
                                DclChartGraph.CreateGraph(
                                    DiBeams,
                                    BeamsNum,
                                    CMainWindowViewModel.IsRRSensor(DiTarget)
                                    );

                                DclChartScale.CreateGraph();

                                // 原因不明　指定の参照範囲が描かれた後になぜかGraphが再描画され
                                // ラインの描画位置がガイドラインより上になってしまったため　
                                // 上限・下限有効・無効が設定されて　且つ　
                                // 指定ビームで参照するが有効の場合
                                // ラインを再再描画する
                                if ((DataContext as CWarningZoneViewModel).isDesignateChart)
                                {
                                    // Uses the same offset as CreateDesignatedLine: lower mode
                                    // draws at the stored beam + 1 and upper mode at the stored
                                    // beam.
                                    if ((DataContext as CWarningZoneViewModel).SelectWarningZoneType != EWarningZoneType.ENABLED_UPPER)
                                    {
                                        DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum1 + 1, LINE1, DiBeams);
                                    }
                                    else
                                    {
                                        DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum1, LINE1, DiBeams);
                                    }
                                }
                            }
                            )
                        );

                }
                // Also runs after a failed fetch, so errors are retried every 50 ms without a UI
                // update.
                Thread.Sleep(50);
            }

        }

        /// <summary>
        /// Fetches the levels for the selected channel. On SUCCESS it recomputes the teach-in list:
        /// beam i becomes "1" when its level is at or below the OFF threshold and "0" above it.
        /// Example: with threshold 100 and levels 80, 100, 150 the list becomes "1", "1", "0". The
        /// error code from the result is returned either way.
        /// </summary>
        private EErrorCode GetIncidentLightLv(out CIncidentLightLv outDclIncidentLightLv)
        {
            // 受光レベルを取得する
            // ApplicationInfoにより、レクチャかチャンネルを取得する
            int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            // The level array must hold at least this many entries, since the loop indexes it from
            // 0 to DiBeams - 1.
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;
            //DLL.	IFU利用.	１-90	受光レベル取得
            outDclIncidentLightLv = CMainWindowViewModel.DclIFU.GetIncidentLightLv(DiTarget);

            EErrorCode DeRet = outDclIncidentLightLv.GetErrorCode();

            if (DeRet == EErrorCode.SUCCESS)
            {
                //20121222 ビーム最大を参照しない処理が入っていないから、入れる
                COperatingRange DclOperatingRange = CMainWindowViewModel.DclSettingParameter.GetOperatingRange();

                int i = 0;
                int[] DaiTmp = new int[250];

                DaiTmp = outDclIncidentLightLv.GetIncidentLightLv();

                // This lock is shared with GetTeachInArea and InitTeachInAreaList, so readers on
                // the UI thread never see a half-updated list. The nested call to
                // InitTeachInAreaList takes the same lock again, which C# lock allows on the same
                // thread.
                lock (DlstTeachInArea)
                {
                // DlstTeachInAreaの中身を再確認
                if (DlstTeachInArea.Count != DiBeams)
                {
                    // Rebuilds the list when the beam count has changed, so the index-based
                    // updates below stay in range.
                    InitTeachInAreaList(DiBeams);
                }
                for (i = 0; i < DiBeams; i++)
                {
                    // The threshold string is parsed with Int32.Parse on each comparison; a
                    // non-numeric value throws FormatException on the worker thread.
                    if ((DaiTmp[i] <= Int32.Parse(DclOperatingRange.GetOFFThreshold()))/*受光LVがOFF閾値以下の場合、入射状態*/)
                    {
                        // RemoveAt followed by Insert replaces entry i in place. The two
                        // conditions are complementary, so exactly one of them applies to each
                        // beam.
                        DlstTeachInArea.RemoveAt(i);
                        DlstTeachInArea.Insert(i, "1");
                    }
                    if ((DaiTmp[i] > Int32.Parse(DclOperatingRange.GetOFFThreshold()))/*受光LVがOFF閾値以上の場合、遮光状態*/)
                    {
                        DlstTeachInArea.RemoveAt(i);
                        DlstTeachInArea.Insert(i, "0");
                    }
                }
                }
            }
            return DeRet;
        }


        /// <summary>
        /// Empties the list and refills it with DiBeams "0" entries; a beam count of 0 or less
        /// leaves it empty.
        /// </summary>
        private void InitTeachInAreaList(int DiBeams)
        {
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
        /// Runs once the polling loop has ended through cancellation or an exception, and resets
        /// the view model to manual mode with teaching off.
        /// </summary>
        private void OnRunWorkerCompletedChart(object DclSender, RunWorkerCompletedEventArgs DclEvent)
        {

            CWarningZoneViewModel DclModel = (CWarningZoneViewModel)this.DataContext;

            if (m_DclWorker.IsBusy)
            {
                m_DclWorker.Dispose();
            }

            // どちらかはOFFになる
            DclModel.IsSetManual = true;
            DclModel.IsSetTeach = false;
            // Closes any tooltip left open by the last polling pass.
            DclTooTip.IsClose();
        }

        /// <summary>
        /// Reads every zone setting for the selected channel and hands it to the chart in this
        /// order: fixed blanking for three groups, floating blanking, reduced resolution, warning
        /// zone, muting zone, and finally the designated beam.
        /// </summary>
        private void DrawZone()
        {
            //現在選択しているビームの番号を取得する
            int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            //センサビームの本数
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

            //■固定遮光エリア
            //■機能設定（固定遮光機能、2系統目機能、1系統目機能）
            CFixBlankingFunc DclFixBlankingFunc = CMainWindowViewModel.DclSettingParameter.GetFixBlankingFunc();
            //2系統目設定（方式）
            //DLL.     設定パラメタ参照.   下記参照   固定遮光設定取得
            SDManager2.Common.Data.CFixBlanking DclFixBlanking_2 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiTarget);
            //1系統目設定（方式）
            SDManager2.Common.Data.CFixBlanking DclFixBlanking_1 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiTarget);
            //2系統目設定（方式）
            SDManager2.Common.Data.CFixBlanking DclFixBlanking_4 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiTarget);

            // 固定遮光エリアの描画
            DclChartGraph.SetFixBlankZone(DclFixBlankingFunc, DclFixBlanking_2, DclFixBlanking_1, DclFixBlanking_4);


            //■浮遊物体検出エリア
            CFltBlankingFunc DclFltBlankingFunc = CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc();
            //DLL.     設定パラメタ参照.   下記参照   制御設定フラグ（機能設定フラグ）取得
            //■浮遊物体検出エリア
            //DLL.     設定パラメタ参照.   下記参照   浮遊物体検出エリア
            SDManager2.Common.Data.CFltBlanking DclFltBlanking_0 = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(DiTarget);

            //浮遊機能ON/OFF設定
            if (CMainWindowViewModel.DbFltFunc[DiTarget] || CMainWindowViewModel.DbReducedFunc[DiTarget])
            {
                // The floating-blanking function is marked on when either the floating or the
                // reduced-resolution flag is set for the channel, and off only when both are off.
                DclFltBlanking_0.SetFuncSetting(true);
            }
            else
            {
                DclFltBlanking_0.SetFuncSetting(false);
            }

            //20130920 関数とクラスの引数を合わせた
            DclChartGraph.SetFltBlankZone(
                    DclFltBlankingFunc,
                    DclFltBlanking_0
                );

            //Function is reduced resolution
            DclChartGraph.SetReducedResolutionZone(CMainWindowViewModel.DbReducedFunc[DiTarget]);


            //■感度調整エリア指定
            //感度調整・警告ゾーン機能設定
            CWarningZoneFunc DclWarningZoneFunc = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(DiTarget);
            
            // 警告ゾーンエリアの描画
            DclChartGraph.SetWarningZone(
                DclWarningZoneFunc,
                DiBeams);

            // 感度調整エリアの描画
            CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            // 感度調整領域サイズ
            CMutZone DclMutZone = CMainWindowViewModel.DclSettingParameter.GetMutZone(DiTarget);

            // 感度調整エリアの描画
            DclChartGraph.SetMutZone(DclMutFunc, DclMutZone);

            // 指定ビームの感度追加記憶
            CSpecifiedBeamSetting DclBeamSet = CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(DiTarget);
            // The designated-beam setting is the last overlay applied.
            DclChartGraph.SetDesignatedBeam(DclBeamSet);

        }


        /// <summary>
        /// 指定した参照ためのグラフを画面に描画する
        /// </summary>
        private void DrawGraph()
        {
            // Called from the constructor and, through DrawGraphCallBack, from the view model.
            // Pitch and offset are set first so that DrawZone and CreateGraph see the current
            // sensor.
            int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

            CWarningZoneViewModel DclModel = (CWarningZoneViewModel)this.DataContext;

            ESensorPitch DeSensorPitch = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).GetPitch();
            SetPitch(DeSensorPitch);

            DclChartGraph.SetOffsetLength(CMainWindowViewModel.IsRRSensor(DiTarget));

            DrawZone();
            
            bool isNum = false;
            int BeamsNum = 0;
            // If SelectedGraphBeam is not a number, the whole rebuild in this block is skipped. A
            // value of 0 is treated as "all beams" and written back; for example, with 16 beams
            // "0" becomes "16".
            isNum = Int32.TryParse(DclModel.SelectedGraphBeam, out BeamsNum);
            if (isNum)
            {
                // 存在しないビーム番号の参照が求められた場合は
                // センサのビーム本数分で参照する
                if (BeamsNum == 0)
                {
                    BeamsNum = DiBeams;
                    DclModel.SelectedGraphBeam = DiBeams.ToString("D");
                }
                DclChartGraph.CreateGraph(DiBeams, BeamsNum, CMainWindowViewModel.IsRRSensor(DiTarget));
                DclChartScale.CreateGraph();

                // While polling is running, the list is reset and one fetch is made here, so the
                // new graph shows levels immediately instead of after the next pass.
                if (m_DclWorker.IsBusy)
                {
                    //ベータ１不具合 #8 教示栄養が0d白色で表示する
                    InitTeachInAreaList(DiBeams);

                    // 起動直後の+受光レベル表示が、教示の+分のlvがアクティブ
                    CIncidentLightLv DclIncidentLightLv = new CIncidentLightLv();

                    EErrorCode DeRet = GetIncidentLightLv(out DclIncidentLightLv);

                    if (DeRet == EErrorCode.SUCCESS)
                    {
                        DclChartGraph.SetIncidentLightData(DclIncidentLightLv);

                        // LvGraph 表示ビーム数変えたときに遮光部分が再描画
                        int DiShowBeamsNum = getShowBeamsNum();
                        // Rebuilds again with the count chosen in CbBeams, which can differ from
                        // BeamsNum above.
                        DclChartGraph.CreateGraph(
                                DiBeams,
                                DiShowBeamsNum,
                                CMainWindowViewModel.IsRRSensor(DiTarget)
                                );
                    }
                }
            }

            // 指定の参照領域を示すラインの描画
            // 指定チェックされている場合
            if (ChkFromChart.IsChecked == true && DclModel.SelectWarningZoneType != EWarningZoneType.DISABLED)
            {
                // Lower mode draws the line at top beam + 1 and upper mode at the bottom beam;
                // m_DiLineNum1 keeps the selected beam. Example: lower mode with SelectedTopBeam
                // "5" draws at 6 and stores 5. Int32.Parse throws if the selected beam is null or
                // non-numeric.
                if (DclModel.SelectWarningZoneType != EWarningZoneType.ENABLED_UPPER)
                {
                    // lowerはこちら
                    m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(Int32.Parse(DclModel.SelectedTopBeam) + 1, LINE1, DiBeams);
                    m_DiLineNum1 = Int32.Parse(DclModel.SelectedTopBeam);
                }
                else
                {
                    // Upperはこちら
                    m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(Int32.Parse(DclModel.SelectedBottomBeam), LINE1, DiBeams);
                    m_DiLineNum1 = Int32.Parse(DclModel.SelectedBottomBeam);
                }
            }
            else
            {
                // Reached when the checkbox is off or the zone type is DISABLED.
                DclChartGraph.RemoveLineForChart(LINE1);
            }

        }

        /// <summary>
        /// Must run after DclChartGraph and DclChartScale are constructed. It sets the axes,
        /// thresholds, zones and peak marker before the first graph build.
        /// </summary>
        private void InitGraphSet()
        {

            // 選択しているフレームから、ビーム本数を取得する
            int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

            // 受光量
            SetXAxis();
            // Overrides whatever SetXAxis chose, so the first build puts beam numbers on the X
            // axis.
            DclChartGraph.IsBeams = true;

            // 有効反射率
            SetYAxis();
            // SetYAxis has just cleared both percent flags; these lines turn them on again, so
            // percent display is on after init.
            DclChartGraph.IsParcent = true;
            DclChartScale.IsParcent = true;


            // 受光量を表示
            DclChartGraph.IsFromGraph = false;

            // 閾値を設定
            DclChartGraph.OnThreshold = int.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetONThreshold());
            // Both thresholds are parsed from setting strings; a non-numeric value throws here.
            DclChartGraph.OffThreshold = int.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetOFFThreshold());

            // 画面描画
            DrawZone();

            // 頂点サークル設定
            DclChartGraph.SetPeakBottom(false);
        }

        /// <summary>
        /// Returns a copy taken under the lock, so the caller can iterate it while the worker keeps
        /// rewriting the original.
        /// </summary>
        private List<string> GetTeachInArea()
        {
            lock (DlstTeachInArea)
            {
                return new List<string>(DlstTeachInArea);
            }
        }

        // 指定の参照領域を示すラインの描画
        private void onDesigneChartChecked(object DclSender, EventArgs DclEvent)
        {
            // Runs when the designate checkbox is checked. It fills in a missing beam selection
            // and draws the guide line: a null selection becomes "0", which is then replaced by a
            // default.
            int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

            CWarningZoneViewModel DclModel = (CWarningZoneViewModel)this.DataContext;

            if (DclModel.SelectWarningZoneType == EWarningZoneType.ENABLED_UPPER)
            {
                if (DclModel.SelectedBottomBeam == null)
                {
                    DclModel.SelectedBottomBeam = "0";
                }

                //Upperはこちら
                int DiSelectedBeam = Int32.Parse(DclModel.SelectedBottomBeam);
                // In upper mode 0 means the last beam; with 16 beams, "0" becomes "16" and the
                // line is drawn at 16.
                if (DiSelectedBeam == 0)
                {
                    DclModel.SelectedBottomBeam = DiBeams.ToString();
                    DiSelectedBeam = DiBeams;
                }

                m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(DiSelectedBeam, LINE1, DiBeams);
                m_DiLineNum1 = DiSelectedBeam;
            }
            else
            {
                if (DclModel.SelectedTopBeam == null)
                {
                    DclModel.SelectedTopBeam = "0";
                }
                // lowerはこちら
                int DiSelectedBeam = Int32.Parse(DclModel.SelectedTopBeam);
                // In lower mode 0 becomes beam 1, and the line is drawn one further on, at 2.
                if (DiSelectedBeam == 0)
                {
                    DclModel.SelectedTopBeam = "1";
                    DiSelectedBeam = 1;
                }
                m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(DiSelectedBeam + 1, LINE1, DiBeams);
                m_DiLineNum1 = DiSelectedBeam;
            }

            // Raises a graph-beam count of 0 or less to "1"; Int32.Parse throws if
            // SelectedGraphBeam is null.
            if (Int32.Parse(DclModel.SelectedGraphBeam) <= 0)
            {
                DclModel.SelectedGraphBeam = "1";
            }

        }


        /// <summary>
        /// Removes the guide line only; the stored beam number and X position are kept.
        /// </summary>
        private void onDesigneChartUnchecked(object DclObject, EventArgs DclEvent)
        {
            DclChartGraph.RemoveLineForChart(LINE1);
        }

        #region Graph Event

        // ---------------------------------------------------------------------------
        /// <summary>
        /// グラフ内でのマウスのダウン操作があった場合
        /// ガイドライン上の範囲が選択された場合、
        /// マウスによるドラッグ・ドロップでガイドラインの移動が可能になる。
        /// </summary>
        /// <param name="DclSender">イベント発生コントロール</param>
        /// <param name="DclMouseEvent">イベント発生情報</param>
        private void onCanvasMouseDown(object DclSender, MouseEventArgs DclMouseEvent)
        {
            // Grabs the guide line when the press is within 5 px on either side of its X position.
            // Example: with the line at x = 200, presses from just above 195 to just below 205
            // grab it.
            if (ChkFromChart.IsChecked == true)
            {
                Canvas DclCanvas = DclSender as Canvas;
                Point DclMousePoint = DclMouseEvent.GetPosition(DclCanvas);

                double DdLimitLine = 5;

                // 頂点の反射率を示すラインは、最上部より下にしか移動できない
                if ((DclMousePoint.X - m_DdChartPoint1 < DdLimitLine) && (DclMousePoint.X - m_DdChartPoint1 > -1 * DdLimitLine))
                {
                    DclCanvas.Cursor = Cursors.Hand;

                    m_DdChartPoint1 = DclMousePoint.X;
                    // Records the pressed X, so later hit tests use the grab point until the line
                    // is redrawn.
                    m_DiDrawLineNum = LINE1;
                }

                if (DclCanvas != null)
                {
                    if(ChkFromChart.IsChecked == true)
                    {
                        // Drag mode starts and the mouse is captured on any press while checked,
                        // even away from the line; m_DiDrawLineNum then stays 0, so the line does
                        // not move.
                        m_DbIsDrag = true;
                        DclCanvas.CaptureMouse();
                    }
                }
            }

        }

        // ---------------------------------------------------------------------------
        /// <summary>
        /// ガイドラインをドロップ完了させたときの操作
        /// </summary>
        /// <param name="DclSender">イベント発生コントロール</param>
        /// <param name="DclMouseEvent">イベント発生情報</param>
        private void onCanvasMouseUp(object DclSender, MouseEventArgs DclMouseEvent)
        {
            // Finishes a drag. The release X is mapped to a beam, and the same snapping rules as
            // onCanvasMouseMove give the final line position.
            if (ChkFromChart.IsChecked == true)
            {

                // センサのビーム本数
                int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;
                CWarningZoneViewModel DclModel = (CWarningZoneViewModel)this.DataContext;

                Canvas DclCanvas = DclSender as Canvas;
                Point DclMousePoint = DclMouseEvent.GetPosition(DclCanvas);

                if (m_DbIsDrag)
                {

                    // ガイドライン１（最頂部）
                    if (m_DiDrawLineNum == 1)
                    {
                        // 今選択されているガイドラインを実際に描画する
                        int DiCard = DclChartGraph.GetCreateLineForChartNum(DclMousePoint.X, DiBeams);

                        // Example with 16 beams: in upper mode X mapping to 7 gives beam 8, and 16
                        // stays 16. In lower mode 0 becomes 1 and the line is drawn at 2.
                        switch (((CWarningZoneTypeInfo)CbFunction.SelectedItem).DeWarningZoneType)
                        {
                            case EWarningZoneType.ENABLED_UPPER:
                                //適用範囲は、下限ビーム+1～ビーム本数
                                //下限ビームの場合Ｌｉｎｅ２の位置に書かれるため
                                if (DiCard < DiBeams)
                                {
                                    DiCard++;
                                }

                                m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(DiCard, LINE1, DiBeams);
                                m_DiLineNum1 = DiCard;

                                break;
                            case EWarningZoneType.ENABLED_LOWER:
                                //適用範囲は、ビーム1～上限ビーム-1
                                //上限ビームの場合Ｌｉｎｅ１の上に書かれるため
                                if (DiCard == 0)
                                {
                                    DiCard = 1;
                                }

                                m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(DiCard + 1, LINE1, DiBeams);
                                m_DiLineNum1 = DiCard;

                                break;
                            case EWarningZoneType.DISABLED:
                            default:
                                break;
                        }

                    }

                    // ビーム番号を更新するために意図的にtextを設定する。
                    switch (((CWarningZoneTypeInfo)CbFunction.SelectedItem).DeWarningZoneType)
                    {
                        // Writes m_DiLineNum1 into the matching combo box text on every drag
                        // release, even when the line was not grabbed.
                        case EWarningZoneType.ENABLED_UPPER:
                            CbBottomBeam.Text = m_DiLineNum1.ToString();
                            break;
                        case EWarningZoneType.ENABLED_LOWER:
                            CbTopBeam.Text = m_DiLineNum1.ToString();
                            break;
                        case EWarningZoneType.DISABLED:
                        default:
                            break;
                    }

                    // フラグを初期化する
                    m_DiDrawLineNum = 0;
                    // Ends the capture taken on mouse down and restores the default cursor before
                    // clearing the drag flag.
                    DclCanvas.ReleaseMouseCapture();
                    DclCanvas.Cursor = null;

                    m_DbIsDrag = false;

                }
            }

        }
        #endregion

        private void onChangedBeamsNum(object DclObject, SelectionChangedEventArgs DclEvent)
        {
            // Ignores selection changes until the control has loaded, since the chart may not be
            // fully set up before then.
            if (!IsLoaded) return;
            CWarningZoneViewModel DclModel = (CWarningZoneViewModel)this.DataContext;

            // 参照するビーム数を設定する
            int DiBeamsNum = getShowBeamsNum();

            int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;
            // Rebuilding the chart changes where beams are drawn, so the guide line is recomputed
            // right after.
            DclChartGraph.CreateGraph(
                DiBeams,
                DiBeamsNum,
                CMainWindowViewModel.IsRRSensor(DiTarget)
                );
            DclChartScale.CreateGraph();

            //===========================================================================
            // 参照指定の描画位置が合わなくなっていたので再描画
            //===========================================================================
            CreateDesignatedLine();
        }

        private void onSelectRangeX(object DclSender, SelectionChangedEventArgs DclEvent)
        {
            // Switches the X axis between beam numbers and detection length, then rebuilds and
            // redraws the guide line.
            if (!IsLoaded) return;
            // センサのビーム本数
            int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

            // 受光量
            SetXAxis();

            // 参照するビーム数を設定する
            int DiBeamsNum = getShowBeamsNum();
            DclChartGraph.CreateGraph(
                DiBeams,
                DiBeamsNum,
                CMainWindowViewModel.IsRRSensor(DiTarget)
                );
            DclChartScale.CreateGraph();

            //===========================================================================
            // 参照指定の描画位置が合わなくなっていたので再描画
            //===========================================================================
            CreateDesignatedLine();
        }

        /// <summary>
        /// Must be called only after a CWarningZone has been constructed, since it uses the static
        /// worker. It sends the stop request first and then asks the loop to end. The loop finishes
        /// after its current pass, at which point OnRunWorkerCompletedChart runs.
        /// </summary>
        static public void StopWorkerThred()
        {
            CMainWindowViewModel.DclIFU.RequestOutputaStop();
            m_DclWorker.CancelAsync();

        }

        #region Util

        /// <summary>
        /// Leaves the chart unchanged when DataContext is null. WIDTH_BEAM selects beam numbers,
        /// and any other type selects length; both cases flag the area as changed.
        /// </summary>
        private void SetXAxis()
        {

            CWarningZoneViewModel DclModel = (CWarningZoneViewModel)this.DataContext;

            if (DclModel != null)
            {
                switch (DclModel.SelectGraphViewType)
                {
                    // 0:ビーム番号
                    case EGraphViewType.WIDTH_BEAM:
                        DclChartGraph.IsBeams = true;
                        DclChartGraph.bIsAreaChanged = true;
                        break;
                    // 1:有効検出幅
                    case EGraphViewType.WIDTH_LENGTH:
                    default:
                        DclChartGraph.IsBeams = false;
                        DclChartGraph.bIsAreaChanged = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Turns off percent display on both the chart and the scale.
        /// </summary>
        private void SetYAxis()
        {
            DclChartGraph.IsParcent = false;
            DclChartScale.IsParcent = false;
        }

        /// <summary>
        /// 受光量グラフ表示参照指定ビーム数のリストを作成する
        /// </summary>
        private void makeShowBeamsList()
        {
            // センサのビーム本数分リストを作成する
            int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            // Fills ListBeams with "1" to DiBeams, so index i holds i + 1; getShowBeamsNum relies
            // on this when it sets SelectedIndex to the result - 1. Example: 3 beams give "1",
            // "2", "3".
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

            CWarningZoneViewModel DclModel = (CWarningZoneViewModel)this.DataContext;

            List<string> DlstTmp = new List<string>();

            for (int i = 1; i <= DiBeams; i++)
            {
                DlstTmp.Add(i.ToString());
            }

            DclModel.ListBeams = DlstTmp;

        }
        /// <summary>
        /// Returns the beam count chosen in CbBeams. It falls back to the sensor's beam count when
        /// nothing is selected or the entry is not numeric.
        /// </summary>
        private int getShowBeamsNum()
        {

            CWarningZoneViewModel DclModel = (CWarningZoneViewModel)this.DataContext;

            int DiBeams = 0;

            bool isNum = false;
            int DiResult = 0;

            // ビーム数からコンボの位置を決める
            if (CbBeams.SelectedIndex >= 0)
            {
                isNum = int.TryParse(DclModel.ListBeams[CbBeams.SelectedIndex], out DiBeams);
                if (isNum)
                {
                    DiResult = DiBeams;
                }
                else
                {
                    DiResult = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(CMainWindowViewModel.DclAppInfo.DISelectChannel).DiBeamsNum;
                }
            }
            else
            {
                DiResult = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(CMainWindowViewModel.DclAppInfo.DISelectChannel).DiBeamsNum;
            }

            // Writes the result back as the combo index, for example 16 selects index 15; a result
            // of 0 gives -1 and clears the selection.
            CbBeams.SelectedIndex = DiResult - 1;

            return DiResult;
        }

        // スクロールビューが変わったときのイベント
        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {

            // Reapplies the minimum size and resizes both charts to the current viewport. The
            // chart width here is viewport - 1, while the constructor uses - 10.
            double Width = scrollViewer1.ViewportWidth;
            double Height = scrollViewer1.ViewportHeight;

            if (Width < CANVAS_WIDTH)
            {
                Width = CANVAS_WIDTH;
            }
            if (Height < CANVAS_HEIGHT)
            {
                Height = CANVAS_HEIGHT;
            }

            int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;
            int DiBeamsNum = getShowBeamsNum();

            DclChartGraph.DdDefaultWidth = Width - 1;
            DclChartGraph.DdDefaultHeight = Height;
            DclChartGraph.CreateGraph(
                DiBeams,
                DiBeamsNum,
                CMainWindowViewModel.IsRRSensor(DiTarget)
                );

            DclChartScale.DdDefaultHeight = Height;
            DclChartScale.CreateGraph();

            //===========================================================================
            // 参照指定の描画位置が合わなくなっていたので再描画
            //===========================================================================
            CreateDesignatedLine();
        }

        /// <summary>
        /// Does nothing when no zone type is selected. Otherwise it forwards the type to the view
        /// model and switches off the designated-range chart.
        /// </summary>
        private void OnSelectWarningZoneType(object sender, SelectionChangedEventArgs e)
        {
            CWarningZoneViewModel DclViewModel = (CWarningZoneViewModel)this.DataContext;

            if (CbFunction.SelectedItem != null)
            {
                DclViewModel.OnChangedFunc(((CWarningZoneTypeInfo)CbFunction.SelectedItem).DeWarningZoneType);

                // ドラッグドロップ中の指定参照領域設定ラインが消えてしまっているため
                // マニュアルにもどった場合も強制的に参照グラフを指定参照領域を描画させないようにする
                DclViewModel.IsDesignateChart = false;
                DclViewModel.IsEnableAreaSetChart = true;

            }

        }
        #endregion

        /// <summary>
        /// True only when a main window exists, is active, and the pointer is strictly inside the
        /// viewport; edges count as outside. For example, with a viewport 540 wide, X of 0 or 540
        /// returns false.
        /// </summary>
        private bool IsToolTipView()
        {
            if (Application.Current.MainWindow == null || !Application.Current.MainWindow.IsActive)
            {
                return false;
            }

            Point DclScrollMouse = Mouse.GetPosition(scrollViewer1);
            if (DclScrollMouse.X <= 0 || DclScrollMouse.Y <= 0 || DclScrollMouse.X >= scrollViewer1.ViewportWidth || DclScrollMouse.Y >= scrollViewer1.ViewportHeight)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Redraws the guide line after a chart rebuild. Unlike DrawGraph, it checks only the
        /// checkbox and not whether the zone type is DISABLED.
        /// </summary>
        private void CreateDesignatedLine()
        {
            // 指定の参照領域を示すラインの描画
            // 指定チェックされている場合
            if (ChkFromChart.IsChecked == true)
            {
                // センサのビーム本数
                int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

                CWarningZoneViewModel DclModel = (CWarningZoneViewModel)this.DataContext;

                if (DclModel.SelectWarningZoneType != EWarningZoneType.ENABLED_UPPER)
                {
                    // lowerはこちら
                    m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(Int32.Parse(DclModel.SelectedTopBeam) + 1, LINE1, DiBeams);
                    m_DiLineNum1 = Int32.Parse(DclModel.SelectedTopBeam);
                }
                else
                {
                    // Upperはこちら
                    m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(Int32.Parse(DclModel.SelectedBottomBeam), LINE1, DiBeams);
                    m_DiLineNum1 = Int32.Parse(DclModel.SelectedBottomBeam);
                }
            }
        }

        /// <summary>
        /// Not dragging: shows a cross cursor when the pointer is within 5 px of the line.
        /// Dragging: redraws the line beam by beam under the pointer, with the same snapping as
        /// onCanvasMouseUp.
        /// </summary>
        private void onCanvasMouseMove(object DclSender, MouseEventArgs DclMouseEvent)
        {
            // 指定参照領域の設定は、常に表示されるので、手動の時でもDragDropできるように
            if (ChkFromChart.IsChecked == true)
            {
                Canvas DclCanvas = DclSender as Canvas;
                Point DclMousePoint = DclMouseEvent.GetPosition(DclCanvas);

                double DdLimitLine = 5;

                // ドラッグしていないとき（カーソル変更）
                if (!m_DbIsDrag)
                {
                    // Line1範囲内
                    if ((DclMousePoint.X - m_DdChartPoint1 < DdLimitLine) && (DclMousePoint.X - m_DdChartPoint1 > -1 * DdLimitLine))
                    {
                        DclCanvas.Cursor = System.Windows.Input.Cursors.Cross;
                    }
                    else
                    {

                        DclCanvas.Cursor = null;
                    }
                }
                // ドラッグしているとき
                else
                {
                    int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                    int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;
                    // Only a grabbed line moves; a drag that started away from the line changes
                    // nothing here.
                    if (m_DiDrawLineNum == LINE1)
                    {
                        // 今選択されているガイドラインを実際に描画する
                        int DiCard = DclChartGraph.GetCreateLineForChartNum(DclMousePoint.X, DiBeams);

                        switch (((CWarningZoneTypeInfo)CbFunction.SelectedItem).DeWarningZoneType)
                        {
                            case EWarningZoneType.ENABLED_UPPER:
                                //適用範囲は、下限ビーム+1～ビーム本数
                                //下限ビームの場合Ｌｉｎｅ２の位置に書かれるため
                                if (DiCard < DiBeams)
                                {
                                    // Upper mode moves the line up one beam unless it is already
                                    // on the last beam.
                                    DiCard++;
                                }
                                m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(DiCard, LINE1, DiBeams);
                                m_DiLineNum1 = DiCard;

                                break;
                            case EWarningZoneType.ENABLED_LOWER:
                                //適用範囲は、ビーム1～上限ビーム-1
                                //上限ビームの場合Ｌｉｎｅ１の上に書かれるため
                                if (DiCard == 0)
                                {
                                    // Lower mode never goes below beam 1 and draws the line one
                                    // beam further on.
                                    DiCard = 1;
                                }

                                m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(DiCard + 1, LINE1, DiBeams);
                                m_DiLineNum1 = DiCard;

                                break;
                            case EWarningZoneType.DISABLED:
                            default:
                                break;
                        }

                    }
                }
            }

        }
    }
}
