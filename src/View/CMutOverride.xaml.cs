/*
 * Shows a live bar chart of per-beam light levels for the selected sensor channel and lets the
 * user pick the muting zone's bottom and top beams by dragging two vertical lines on it. The
 * constructor binds the shared muting view model, gives it callbacks for redrawing, for reading
 * the blocked-beam list and for restarting polling, then builds the chart and starts a background
 * worker. In teaching-tool mode the worker waits one second, then polls light levels about every
 * 50 ms and marshals each redraw to the UI thread. The mouse handlers share the drag fields: mouse
 * down on a line starts a drag, mouse move redraws that line, and mouse up checks bottom <= top
 * and writes both beam numbers back to the view model. The static worker is shared by all
 * instances, and StopWorkerThred cancels it from outside.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using System.Threading;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using SDManager2.Graph;
using SDManager2.ViewModels;

namespace SDManager2.View
{
    public partial class CMutOverride : UserControl
    {
        #region Memvers
        private const int HistValue = 5;

        /// <summary>
        /// Draws beams, zones, threshold lines and the two draggable muting lines on canvasFix;
        /// every redraw in this control goes through it.
        /// </summary>
        private ChartGraph DclChartGraph;
        /// <summary>
        /// Draws the percent scale on cvsChartS, which sits in the 60-pixel-wide left column of the
        /// layout.
        /// </summary>
        private ChartScale DclChartScale;

        /// <summary>
        /// Static, so each new CMutOverride replaces it, and StopWorkerThred and every instance act
        /// on the worker created last.
        /// </summary>
        public static BackgroundWorker m_DclWorker;

        /// <summary>
        /// Minimum chart size in pixels; the viewport size is raised to at least 540 x 390 before
        /// the chart is sized.
        /// </summary>
        private double CANVAS_WIDTH = 540;
        private double CANVAS_HEIGHT = 390;

        private double m_DdOneWidth;

        /// <summary>
        /// True from a mouse down on a line until the matching mouse up; it switches mouse move
        /// from hover mode to drag mode.
        /// </summary>
        private bool m_DbIsDrag = false;
        /// <summary>
        /// Canvas X positions of the bottom (1) and top (2) lines as returned by the chart; the
        /// mouse handlers hit-test against them with a 5-pixel band.
        /// </summary>
        private double m_DdChartPoint1 = 0.0;
        private double m_DdChartPoint2 = 0.0;
        /// <summary>
        /// Line being dragged: 0 none, 1 bottom, 2 top; also passed to GetBeamLine to read back
        /// that line's beam.
        /// </summary>
        private int m_DiDrawLineNum = 0;

        /// <summary>
        /// Bottom (1) and top (2) muting beam numbers; the top line is drawn at top beam + 1 so
        /// that it sits past the top beam.
        /// </summary>
        private int m_DiLineNum1 = 0;
        private int m_DiLineNum2 = 0;

        /// <summary>
        /// Line identifiers handed to the chart when a line is created or removed.
        /// </summary>
        private int LINE1 = 1;
        private int LINE2 = 2;

        /// <summary>
        /// One string per beam, "1" when its level is at or below the OFF threshold and "0"
        /// otherwise; the view model reads this same list through GetTeachInArea.
        /// </summary>
        private List<string> DlstTeachInArea = new List<string>();
        #endregion

        private int DiPreTarget = 15;

        /// <summary>
        /// A single tooltip instance, shown or closed on every poll.
        /// </summary>
        private CBeamInfoToolTip DclTooTip = new CBeamInfoToolTip();

        #region Create
        /// <summary>
        /// DataContext must be set before InitGraphSet and DrawGraph, because both cast it to the
        /// muting view model.
        /// </summary>
        public CMutOverride()
        {
            this.InitializeComponent();

            // The view model is a static shared by the main window, so every instance of this
            // control edits the same settings.
            this.DataContext = CMainWindowViewModel.DclVmMutOverride;

            // ²æ¾î°­Á¦Á¶ÁÖ
            CMainWindowViewModel.DclVmMutOverride.DrawGraphCallBack = new CMutOverrideViewModel.DrawGraph(this.DrawGraph);
            // Lets the view model redraw the chart, read the blocked-beam list and restart polling
            // without holding a reference to this control.
            CMainWindowViewModel.DclVmMutOverride.GetTeachInAreaCallback = new CMutOverrideViewModel.TeachInArea(this.GetTeachInArea);
            CMainWindowViewModel.DclVmMutOverride.UpdateInitDelegate = this.StartReceivingLight;
            CMainWindowViewModel.DclVmMutOverride.SetPrintImage(this.gridTimeSetLStd1, this.gridTimeSetLStd2, this.gridTimeSetLPosition, this.gridTimeSetLExitOnly);

            // Fills 256 "0" entries so that the indexed RemoveAt/Insert in GetIncidentLightLv has
            // slots to replace.
            for (int i = 0; i < 256; i++)
            {
                DlstTeachInArea.Add("0");
            }

            if (m_DclWorker != null)
            {
                m_DclWorker.CancelAsync();
            }
            m_DclWorker = new BackgroundWorker();
            m_DclWorker.DoWork += new DoWorkEventHandler(OnDoWorkChart);
            m_DclWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnRunWorkerCompletedChart);
            // Needed for CancelAsync, which StopWorkerThred and the loop's own visibility check
            // call.
            m_DclWorker.WorkerSupportsCancellation = true;

            // ScrollChanged also fires when the viewport size changes, so the handler resizes the
            // chart whenever the control is resized.
            this.scrollViewer1.ScrollChanged += new ScrollChangedEventHandler(this.OnScrollChanged);
            TbxMeasurementTime.LostFocus += (s, args) => TbxMeasurementTime_TextChanged(s, null);

            // No layout has run yet in the constructor, so the viewport usually reports 0 and the
            // 540 x 390 minimum is used.
            double dWidth = this.scrollViewer1.ViewportWidth;
            double dHeight = this.scrollViewer1.ViewportHeight;

            if (dWidth < CANVAS_WIDTH)
            {
                dWidth = CANVAS_WIDTH;
            }
            if (dHeight < CANVAS_HEIGHT)
            {
                dHeight = CANVAS_HEIGHT;
            }

            // The graph gets the width minus 10 (540 gives 530) and the scale a fixed width of 60,
            // matching its column.
            this.DclChartGraph = new ChartGraph(this.canvasFix, dWidth - 10, dHeight);
            this.DclChartScale = new ChartScale(this.cvsChartS, 60, dHeight);

            InitGraphSet();

            int iTargetNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int diBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iTargetNum).DiBeamsNum;

            // First build shows diBeams - 1 beams; DrawGraph just below rebuilds it from the
            // selected shown-beam count.
            this.DclChartGraph.CreateGraph(diBeams, diBeams - 1, CMainWindowViewModel.IsRRSensor(iTargetNum));
            this.DclChartScale.CreateGraph();

            // The worker is not running yet here, so this draw has zones and lines but no light
            // data.
            this.DrawGraph();

            this.StartReceivingLight();
        }

        /// <summary>
        /// Only in teaching-tool mode and only while the worker is idle, because RunWorkerAsync
        /// throws if the worker is still busy.
        /// </summary>
        public void StartReceivingLight()
        {
            if (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL)
            {
                if (!m_DclWorker.IsBusy)
                {
                    // Asks the device to start sending light levels; the worker starts only if
                    // that request reports EEC_NORMAL.
                    EErrorCode DeErrorCode = CMainWindowViewModel.DclIFU.RequestIncidentLightLv();
                    if (DeErrorCode == EErrorCode.EEC_NORMAL)
                    {
                        int iTargetNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                        int diBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iTargetNum).DiBeamsNum;
                        // Clears old blocked-beam flags so a new session does not show the
                        // previous one's result.
                        this.InitTeachInAreaList();
                        m_DclWorker.RunWorkerAsync();
                    }
                }
            }
        }
        #endregion

        #region DoWork, RunWorkerCompletedEventHandler
        /// <summary>
        /// Runs on the worker thread; the first sleep gives the device a second after the request
        /// before the first read.
        /// </summary>
        private void OnDoWorkChart(object DclSender, DoWorkEventArgs DclEvent)
        {
            BackgroundWorker DclWorker = (BackgroundWorker)DclSender;
            Thread.Sleep(1000);

            while (!DclWorker.CancellationPending)
            {
                // ÇöÀç °°Àº È­¸éÀÌ ¾Æ´Ñ °æ¿ì Thread¸¦ ÀÌ¿ëÇÏÁö ¾Ê¾Æµµ µÈ´Ù.
                if (!CMainWindowViewModel.IsVisibillityOtherPageDelegate())
                {
                    DclWorker.CancelAsync();
                }

                int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

                CIncidentLightLv DclIncidentLightLv = new CIncidentLightLv();
                // Reading also rewrites the blocked-beam list, on the UI thread.
                EErrorCode DeErrorCode = GetIncidentLightLv(out DclIncidentLightLv);

                if (DeErrorCode == EErrorCode.EEC_NORMAL)
                {
                    // Invoke is synchronous, so the worker waits until the UI thread has finished
                    // this redraw before it sleeps.
                    this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal, (System.Action)delegate
                    {
                        DclChartGraph.SetIncidentLightData(DclIncidentLightLv);

                        // The tooltip follows the mouse and is refreshed with the newest levels
                        // only while IsToolTipView allows it; otherwise it is closed.
                        if (this.IsToolTipView())
                        {
                            Point DclPosition = Mouse.GetPosition(this.canvasFix);
                            ChartGraph.ToolTipInfo DclToolTipInfo = new ChartGraph.ToolTipInfo();
                            if (DclChartGraph.GetToolTipInfo(DclPosition.X, DclToolTipInfo))
                            {
                                DclTooTip.ViewToolTip(DclPosition, DclToolTipInfo);
                            }
                        }
                        else
                        {
                            DclTooTip.IsClose();
                        }

                        int DiShowBeams;
                        // A null, empty or non-numeric shown-beam count falls back to all beams
                        // and is written back; for 40 beams the view model then holds "40".
                        bool RbErrCode = Int32.TryParse(((CMutOverrideViewModel)this.DataContext).SelectedGraphBeam, out DiShowBeams);
                        if (!RbErrCode)
                        {
                            DiShowBeams = DiBeams;
                            ((CMutOverrideViewModel)this.DataContext).SelectedGraphBeam = DiShowBeams.ToString("D");
                        }
                        DclChartGraph.CreateGraph(DiBeams, DiShowBeams, CMainWindowViewModel.IsRRSensor(DiTarget));
                        DclChartScale.CreateGraph();

                        // The whole graph was just rebuilt, so both muting lines are redrawn from
                        // their beam numbers, the top one at beam + 1 as in DrawGraph.
                        if (((CMutOverrideViewModel)this.DataContext).IsDesignateChart)
                        {
                            DclChartGraph.CreateLineForChartOfBeamNum(this.m_DiLineNum1, LINE1, DiBeams);
                            DclChartGraph.CreateLineForChartOfBeamNum(this.m_DiLineNum2 + 1, LINE2, DiBeams);
                        }
                    });
                }

                // The 50 ms pause plus the work itself sets the refresh rate, a little under 20
                // frames per second.
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Reads the latest levels for the selected channel and, when the read succeeds, marks
        /// every beam as blocked or clear in the list.
        /// </summary>
        private EErrorCode GetIncidentLightLv(out CIncidentLightLv outDclIncidentLightLv)
        {
            EErrorCode DeErrorCode = EErrorCode.EEC_UNDEFINED;

            int iTargetNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int diBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iTargetNum).DiBeamsNum;

            outDclIncidentLightLv = CMainWindowViewModel.DclIFU.GetIncidentLightLv(iTargetNum);
            // The returned object carries its own status; only EEC_NORMAL updates the list.
            DeErrorCode = outDclIncidentLightLv.GetErrorCode();

            if (DeErrorCode == EErrorCode.EEC_NORMAL)
            {
                COperatingRange DclOperatingRange = CMainWindowViewModel.DclSettingParameter.GetOperatingRange();

                int i = 0;
                int[] DaiIncidentLightLv = new int[250];
                DaiIncidentLightLv = outDclIncidentLightLv.GetIncidentLightLv();

                // InitTeachInAreaList always leaves 256 entries, so unless the sensor has 256
                // beams the list is rebuilt on each call and entries from diBeams up stay "0".
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Send, (System.Action)delegate
                {
                if (this.DlstTeachInArea.Count != diBeams)
                {
                    this.InitTeachInAreaList();
                }
                for (i = 0; i < diBeams; i++)
                {
                    // At or below the OFF threshold counts as blocked: with a threshold of 30, a
                    // level of 25 or 30 gives "1" and 31 gives "0". Int32.Parse throws if the
                    // threshold text is not a number.
                    if (DaiIncidentLightLv[i] <= Int32.Parse(DclOperatingRange.GetOFFThreshold()))
                    {
                        // RemoveAt followed by Insert at the same index replaces the entry in
                        // place and keeps the count unchanged.
                        this.DlstTeachInArea.RemoveAt(i);
                        this.DlstTeachInArea.Insert(i, "1");
                    }
                    if (DaiIncidentLightLv[i] > Int32.Parse(DclOperatingRange.GetOFFThreshold()))
                    {
                        this.DlstTeachInArea.RemoveAt(i);
                        this.DlstTeachInArea.Insert(i, "0");
                    }
                }
                });
            }

            return DeErrorCode;
        }

        /// <summary>
        /// Always ends with exactly 256 "0" entries, whatever it held before.
        /// </summary>
        private void InitTeachInAreaList()
        {
            if (this.DlstTeachInArea != null)
            {
                this.DlstTeachInArea.Clear();
            }
            for (int i = 0; i < 256; i++)
            {
                this.DlstTeachInArea.Add("0");
            }
        }
        
        /// <summary>
        /// Runs on the UI thread once the loop has ended; it switches the view model back to manual
        /// setting and closes the tooltip.
        /// </summary>
        private void OnRunWorkerCompletedChart(object DclSender, RunWorkerCompletedEventArgs DclEvent)
        {
            CMutOverrideViewModel DclContext = (CMutOverrideViewModel)this.DataContext;

            if (m_DclWorker.IsBusy)
            {
                m_DclWorker.Dispose();
            }

            DclContext.IsSetManual = true;
            DclContext.IsSetTeach = false;

            DclTooTip.IsClose();
        }
        #endregion

        #region Event
        /// <summary>
        /// Pushes the channel's fixed blanking (three areas), floating blanking, reduced
        /// resolution, warning zone, muting zone and designated beam settings into the chart so
        /// that they are drawn over the beams.
        /// </summary>
        private void DrawZone()
        {
            int DiTargetNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int diBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTargetNum).DiBeamsNum;

            CFixBlankingFunc DclFixBlankingFunc = CMainWindowViewModel.DclSettingParameter.GetFixBlankingFunc();

            Common.Data.CFixBlanking DclFixBlanking_0 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiTargetNum);
            Common.Data.CFixBlanking DclFixBlanking_1 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiTargetNum);
            Common.Data.CFixBlanking DclFixBlanking_2 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiTargetNum);

            // Fixed
            this.DclChartGraph.SetFixBlankZone(DclFixBlankingFunc, DclFixBlanking_0, DclFixBlanking_1, DclFixBlanking_2);


            // Floating
            CFltBlankingFunc DclFltBlankingFunc = CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc();
            Common.Data.CFltBlanking DclFltBlanking_0 = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(DiTargetNum);

            // The floating blanking flag is set on whenever floating or reduced resolution is on
            // for the channel, and cleared otherwise, before it is passed to the chart.
            if (CMainWindowViewModel.DbFltFunc[DiTargetNum] == true || CMainWindowViewModel.DbReducedFunc[DiTargetNum] == true)
            {
                // ºÒ¿öÆÄ ÇÇ»ýÀ» ÀÌ¿ëÇÏ°Ô µÇ¸é ·±Åº
                // Floating º®Å· ±â´É¼³Á¤ÀÌ ÀÚµ¿À¸·Î ¼³Á¤µÊ.
                DclFltBlanking_0.SetFuncSetting(true);
            }
            else
            {
                DclFltBlanking_0.SetFuncSetting(false);
            }

            this.DclChartGraph.SetFltBlankZone(DclFltBlankingFunc, DclFltBlanking_0);
            this.DclChartGraph.SetReducedResolutionZone(CMainWindowViewModel.DbReducedFunc[DiTargetNum]);

            CWarningZoneFunc DclWarningZoneFunc = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(DiTargetNum);
            // The warning zone also needs the beam count, which the other zone setters do not
            // take.
            this.DclChartGraph.SetWarningZone(DclWarningZoneFunc, diBeams);

            CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            CMutZone DclMutZone = CMainWindowViewModel.DclSettingParameter.GetMutZone(DiTargetNum);
            this.DclChartGraph.SetMutZone(DclMutFunc, DclMutZone);

            CSpecifiedBeamSetting DclSpecifiedBeamSetting = CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(DiTargetNum);
            this.DclChartGraph.SetDesignatedBeam(DclSpecifiedBeamSetting);

        }

        /// <summary>
        /// Full redraw, called from the constructor, from the range combo and from the view model.
        /// Order: axis type, pitch and offset, zones, graph build, light data if polling, then the
        /// muting lines.
        /// </summary>
        private void DrawGraph()
        {
            int DiTargetNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int diBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTargetNum).DiBeamsNum;

            SetXAxis();

            ESensorPitch DeSensorPitch = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTargetNum).GetPitch();
            this.SetPitch(DeSensorPitch);
            this.DclChartGraph.SetOffsetLength(CMainWindowViewModel.IsRRSensor(DiTargetNum));


            CMutOverrideViewModel DclContext = (CMutOverrideViewModel)this.DataContext;

            this.DrawZone();

            bool RbErrCode = false;
            int DiShowBeams;
            RbErrCode = Int32.TryParse(DclContext.SelectedGraphBeam, out DiShowBeams);
            // When the shown-beam text is not a number, no graph is built here; the worker loop
            // applies the all-beams fallback on its next pass.
            if (RbErrCode)
            {
                // "0" means all beams: with 40 beams it becomes 40 and is written back as "40".
                if(DiShowBeams == 0)
                {
                    DiShowBeams = diBeams;
                    DclContext.SelectedGraphBeam = diBeams.ToString("D");
                }
                DclChartGraph.CreateGraph(diBeams, DiShowBeams, CMainWindowViewModel.IsRRSensor(DiTargetNum));
                DclChartScale.CreateGraph();
                // While polling, a fresh frame is read here on the UI thread so the rebuilt graph
                // shows levels at once instead of waiting for the next poll.
                if (m_DclWorker.IsBusy)
                {
                    CIncidentLightLv DclIncidentLightLv = new CIncidentLightLv();
                    EErrorCode DeErrorCode = this.GetIncidentLightLv(out DclIncidentLightLv);
                    if (DeErrorCode == EErrorCode.EEC_NORMAL)
                    {
                        DclChartGraph.SetIncidentLightData(DclIncidentLightLv);
                        int Dummy;//È­¸é±×·ÁÁÖ´Â Áß¿¡ "100%¶ó¿ìÆÃ 8bit" Ã³·³ ±×·ÁÁÖ±â À§ÇÊ¿ä
                        Dummy = this.getShowBeamsNum();//È­¸é±×·ÁÁÖ´Â Áß¿¡ "100%¶ó¿ìÆÃ 8bit" Ã³·³ ±×·ÁÁÖ±â À§ÇÊ¿ä
                        DclChartGraph.CreateGraph(diBeams, Dummy, CMainWindowViewModel.IsRRSensor(DiTargetNum));//È­¸é±×·ÁÁÖ´Â Áß¿¡ "100%¶ó¿ìÆÃ 8bit" Ã³·³ ±×·ÁÁÖ±â À§ÇÊ¿ä
                    }
                }
            }

            // Lines are drawn only when chart designation is checked and the function is enabled.
            // Int32.Parse throws if a beam text is null or not a number.
            if (this.ChkFromChart.IsChecked == true && DclContext.IsSetFuncEnable == true)
            {
                this.m_DiLineNum2 = Int32.Parse(DclContext.SelectedTopBeam);
                // Beam 0 is not allowed; 0 becomes 1 in both the field and the view model.
                if (this.m_DiLineNum2 == 0)
                {
                    DclContext.SelectedTopBeam = "1";
                    this.m_DiLineNum2 = 1;
                }

                this.m_DiLineNum1 = Int32.Parse(DclContext.SelectedBottomBeam);
                if (this.m_DiLineNum1 == 0)
                {
                    DclContext.SelectedBottomBeam = "1";
                    this.m_DiLineNum1 = 1;
                }

                // The returned X positions are stored so that the mouse handlers can hit-test the
                // lines.
                this.m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(this.m_DiLineNum1, LINE1, diBeams);
                this.m_DdChartPoint2 = DclChartGraph.CreateLineForChartOfBeamNum(this.m_DiLineNum2 + 1, LINE2, diBeams);
            }
        }

        /// <summary>
        /// Picks the chart's length offset from the sensor type: 43 mm when IsRRSensor is false, 10
        /// mm when it is true.
        /// </summary>
        private void SetOffset()
        {
            int DiTargetNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            if (CMainWindowViewModel.IsRRSensor(DiTargetNum) == false)
            {
                // MOS14, MOS20
                this.DclChartGraph.CiLengthOffset_mm = 43;
            }
            else
            {
                // MOS10
                this.DclChartGraph.CiLengthOffset_mm = 10;
            }
        }

        /// <summary>
        /// Setup done once from the constructor: beam X axis (unless the view model selects mm),
        /// percent Y axis, ON/OFF thresholds and the zones.
        /// </summary>
        private void InitGraphSet()
        {
            int DiTargetNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int diBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTargetNum).DiBeamsNum;

            this.SetXAxis();

            this.DclChartGraph.IsBeams = true;
            this.DclChartGraph.IsParcent = true;
            this.DclChartScale.IsParcent = true;

            this.DclChartGraph.IsFromGraph = false;

            // Thresholds come from the operating range as text; Int32.Parse throws if either is
            // not a number.
            this.DclChartGraph.OnThreshold = Int32.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetONThreshold());
            this.DclChartGraph.OffThreshold = Int32.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetOFFThreshold());

            // Selects the combo entry at index diBeams - 1; getShowBeamsNum later reads that entry
            // back as the shown-beam count.
            this.CbBeams.SelectedIndex = diBeams - 1;
            DrawZone();

            this.DclChartGraph.SetPeakBottom(false);
        }

        /// <summary>
        /// Returns the list itself, not a copy, so the caller sees each later poll's rewrite.
        /// </summary>
        private List<string> GetTeachInArea()
        {
            return this.DlstTeachInArea;
        }

        /// <summary>
        /// Runs when chart designation is checked. Missing beam texts become "0" and then 1, and
        /// both lines are drawn before any drag can start.
        /// </summary>
        private void onDesigneChartChecked(object DclSender, EventArgs DclEvent)
        {
            int DiTargetNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int diBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTargetNum).DiBeamsNum;

            CMutOverrideViewModel DclContext = (CMutOverrideViewModel)this.DataContext;

            if (DclContext.SelectedTopBeam == null)
            {
                DclContext.SelectedTopBeam = "0";
            }
            this.m_DiLineNum2 = Int32.Parse(DclContext.SelectedTopBeam);
            if (this.m_DiLineNum2 == 0)
            {
                DclContext.SelectedTopBeam = "1";
                this.m_DiLineNum2 = 1;
            }

            if (DclContext.SelectedBottomBeam == null)
            {
                DclContext.SelectedBottomBeam = "0";
            }
            this.m_DiLineNum1 = Int32.Parse(DclContext.SelectedBottomBeam);
            if (this.m_DiLineNum1 == 0)
            {
                DclContext.SelectedBottomBeam = "1";
                this.m_DiLineNum1 = 1;
            }

            this.m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(this.m_DiLineNum1, LINE1, diBeams);
            this.m_DdChartPoint2 = DclChartGraph.CreateLineForChartOfBeamNum(this.m_DiLineNum2 + 1, LINE2, diBeams);

            // Int32.Parse throws on a null or non-numeric shown-beam text; a value of 0 or less
            // becomes "1".
            if (Int32.Parse(DclContext.SelectedGraphBeam) <= 0)
            {
                DclContext.SelectedGraphBeam = "1";
            }

            if (this.DclChartGraph.IsBeams == true)
            {
                // Pixel width per shown beam in beam-axis mode, e.g. 540 / 40 = 13.5.
                this.m_DdOneWidth = CANVAS_WIDTH / Int32.Parse(DclContext.SelectedGraphBeam);
            }
        }

        /// <summary>
        /// Removes only the two muting lines; zones and bars stay.
        /// </summary>
        private void onDesigneChartUnchecked(object DclObject, EventArgs DclEvent)
        {
            DclChartGraph.RemoveLineForChart(this.LINE1);
            DclChartGraph.RemoveLineForChart(this.LINE2);
        }

        /// <summary>
        /// A hit is within 5 pixels: for a line at X = 200, clicks from just over 195 to just under
        /// 205 start a drag. The top line is tested second, so when both lines are in reach the top
        /// one is chosen.
        /// </summary>
        private void onCanvasMouseDown(object DclSender, MouseEventArgs DclMouseEvent)
        {
            if (this.ChkFromChart.IsChecked == true)
            {
                bool bIsOnLine = false;

                Canvas DclCanvas = (Canvas)DclSender;
                Point DclPoint = DclMouseEvent.GetPosition(DclCanvas);

                if ((DclPoint.X - this.m_DdChartPoint1 < 5) && (DclPoint.X - this.m_DdChartPoint1 > -5))
                {
                    DclCanvas.Cursor = Cursors.Hand;

                    this.m_DdChartPoint1 = DclPoint.X;
                    this.m_DiDrawLineNum = 1;
                    bIsOnLine = true;
                }
                if ((DclPoint.X - this.m_DdChartPoint2 < 5) && (DclPoint.X - this.m_DdChartPoint2 > -5))
                {
                    DclCanvas.Cursor = Cursors.Hand;
                    
                    this.m_DdChartPoint2 = DclPoint.X;
                    this.m_DiDrawLineNum = 2;
                    bIsOnLine = true;
                }
                else if (this.m_DdChartPoint1 == this.m_DdChartPoint2)
                {
                    DclCanvas.Cursor = Cursors.Hand;
                    
                    this.m_DdChartPoint1 = DclPoint.X;
                    this.m_DdChartPoint2 = DclPoint.X;
                    this.m_DiDrawLineNum = 1;
                }

                if (DclSender != null)
                {
                    if (this.ChkFromChart.IsChecked == true)
                    {
                        if (bIsOnLine == true)
                        {
                            this.m_DbIsDrag = true;
                            // Capturing the mouse keeps move and up events coming to this canvas
                            // when the pointer leaves it during a drag.
                            DclCanvas.CaptureMouse();
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Commits a drag: the line is placed at the release X and read back as a beam, order is
        /// checked, and both numbers are written to the view model.
        /// </summary>
        private void onCanvasMouseUp(object DclSender, MouseEventArgs DclMouseEvent)
        {
            if (this.ChkFromChart.IsChecked == true)
            {
                int DiTargetNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                int diBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTargetNum).DiBeamsNum;

                CMutOverrideViewModel DclContext = (CMutOverrideViewModel)this.DataContext;

                Canvas DclCanvas = (Canvas)DclSender;
                Point DclPoint = DclMouseEvent.GetPosition(DclCanvas);

                if (this.m_DbIsDrag == true)
                {
                    if (m_DiDrawLineNum == 1)
                    {
                        this.m_DdChartPoint1 = DclChartGraph.CreateLineForChart(DclPoint.X, LINE1, diBeams);
                        // The bottom beam is the line's beam index + 1, while the top uses the
                        // index as is; this mirrors drawing the top line at beam + 1.
                        this.m_DiLineNum1 = DclChartGraph.GetBeamLine(this.m_DiDrawLineNum) + 1;
                        // Bottom above top is rejected: with top 20, dropping the bottom on 25
                        // shows the warning and puts the line back at the view model's stored
                        // bottom beam.
                        if (m_DiLineNum1 > m_DiLineNum2)
                        {
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.Msg_Bottom_Equal_Or_Less_Than_Top);
                            this.m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(Int32.Parse(DclContext.SelectedBottomBeam), LINE1, diBeams);
                            this.m_DiLineNum1 = DclChartGraph.GetBeamLine(this.m_DiDrawLineNum) + 1;
                        }
                    }
                    else if (this.m_DiDrawLineNum == 2)
                    {
                        this.m_DdChartPoint2 = DclChartGraph.CreateLineForChart(DclPoint.X, LINE2, diBeams);
                        this.m_DiLineNum2 = DclChartGraph.GetBeamLine(this.m_DiDrawLineNum);
                        // Same check for the top line; it is restored from the stored top beam +
                        // 1, as when it is drawn.
                        if (m_DiLineNum2 < m_DiLineNum1)
                        {
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.Msg_Bottom_Equal_Or_Less_Than_Top);
                            this.m_DdChartPoint2 = DclChartGraph.CreateLineForChartOfBeamNum(Int32.Parse(DclContext.SelectedTopBeam)+1, LINE2, diBeams);
                            this.m_DiLineNum2 = DclChartGraph.GetBeamLine(this.m_DiDrawLineNum);
                        }
                    }

                    // The view model changes only here, so between drags it holds the last
                    // accepted values used by the restores above.
                    DclContext.SelectedTopBeam = m_DiLineNum2.ToString();
                    DclContext.SelectedBottomBeam = m_DiLineNum1.ToString();

                    this.m_DiDrawLineNum = 0;
                    DclCanvas.ReleaseMouseCapture();
                    DclCanvas.Cursor = null;
                    this.m_DbIsDrag = false;
                }
            }
        }

        private void onSelectRangeX(object DclSender, System.Windows.Controls.SelectionChangedEventArgs DclEvent)
        {
            // Selection made while the DataContext is joined, before the chart exists.
            if (this.DclChartGraph == null)
            {
                return;
            }
            // A range change can change the X-axis type, so the whole chart is rebuilt rather than
            // only the lines.
            this.DrawGraph();
        }

        // º¸¿©ÁöÀÚ!
        private void SetXAxis()
        {
            // With no view model yet the axis type is left as it was; otherwise a beams view sets
            // beam numbers on the X axis and any other view sets mm.
            CMutOverrideViewModel DclContext = (CMutOverrideViewModel)this.DataContext;
            if (DclContext != null)
            {
                if (DclContext.SelectGraphViewType == EGraphViewType.WIDTH_BEAM)
                {
                    // Beams (Num)
                    this.DclChartGraph.IsBeams = true;
                }
                else
                {
                    // mm (Zone Range)
                    this.DclChartGraph.IsBeams = false;
                }
            }
        }

        /// <summary>
        /// Both graph and scale use percent on the Y axis.
        /// </summary>
        private void SetYAxis()
        {
                this.DclChartGraph.IsParcent = true;
                this.DclChartScale.IsParcent = true;
        }

        #endregion

        private void TbxMeasurementTime_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Reformats to one decimal (1 gives "1.0", 2.37 gives "2.4") and stores it in the
            // muting settings. Empty or non-numeric text is left as typed, and the text is
            // reformatted only once the box loses focus.
            decimal DdTime;
            if (!decimal.TryParse(TbxMeasurementTime.Text, out DdTime))
            {
                return;
            }
            if (!TbxMeasurementTime.IsKeyboardFocusWithin)
            {
                TbxMeasurementTime.Text = DdTime.ToString("F1");
            }
            CMainWindowViewModel.DclSettingParameter.GetMutFunc().DstrDynamicMutMeasurementTime = DdTime.ToString("F1");
        }

        /// <summary>
        /// Returns the beam count shown in CbBeams, or 0 when nothing is selected or the entry is
        /// not a number.
        /// </summary>
        private int getShowBeamsNum()
        {
            CMutOverrideViewModel DclContext = (CMutOverrideViewModel)this.DataContext;

            int DiSelectedNum = 0;
            bool ret = false;
            int DiBeamNum = 0;

            // ÁöÁ¤±¤ Çì½¹ ¼ö ±¸ÇÏ±â
            if(CbBeams.SelectedIndex >= 0)
            {
                ret = Int32.TryParse(DclContext.ListBeams[CbBeams.SelectedIndex], out DiSelectedNum);
                if(ret == true)
                {
                    DiBeamNum = DiSelectedNum;
                }
            }
            return DiBeamNum;
        }
        #region
        // ½ºÅ©·Ñ¹Ù ÀÌº¥Æ®
        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Resizes the chart to the current viewport, at least 540 x 390, and rebuilds the
            // graph, scale and lines at the new size.
            double dWidth = this.scrollViewer1.ViewportWidth;
            double dHeight = this.scrollViewer1.ViewportHeight;

            if (dWidth < CANVAS_WIDTH)
            {
                dWidth = CANVAS_WIDTH;
            }
            if (dHeight < CANVAS_HEIGHT)
            {
                dHeight = CANVAS_HEIGHT;
            }

            // ±×·¡ÇÁÈ­¸é
            int DiTargetNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int diBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTargetNum).DiBeamsNum;

            int DiShowBeams;
            // Taken from the combo, so an empty selection passes 0 to CreateGraph.
            DiShowBeams = getShowBeamsNum();

            // The width here is viewport - 1, not the - 10 used in the constructor.
            this.DclChartGraph.DdDefaultWidth = dWidth - 1;
            this.DclChartGraph.DdDefaultHeight = dHeight;
            this.DclChartGraph.CreateGraph(diBeams, DiShowBeams, CMainWindowViewModel.IsRRSensor(DiTargetNum));

            // Scale
            this.DclChartScale.DdDefaultHeight = dHeight;
            this.DclChartScale.CreateGraph();


            // Line positions depend on the chart size, so they are redrawn from beam numbers and
            // their hit-test positions are stored again.
            if (this.ChkFromChart.IsChecked == true)
            {
                CMutOverrideViewModel DclContext = (CMutOverrideViewModel)this.DataContext;

                this.m_DiLineNum2 = Int32.Parse(DclContext.SelectedTopBeam);
                if (this.m_DiLineNum2 == 0)
                {
                    DclContext.SelectedTopBeam = "1";
                    this.m_DiLineNum2 = 1;
                }

                this.m_DiLineNum1 = Int32.Parse(DclContext.SelectedBottomBeam);
                if (this.m_DiLineNum1 == 0)
                {
                    DclContext.SelectedBottomBeam = "1";
                    this.m_DiLineNum1 = 1;
                }

                this.m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(this.m_DiLineNum1, LINE1, diBeams);
                this.m_DdChartPoint2 = DclChartGraph.CreateLineForChartOfBeamNum(this.m_DiLineNum2+1, LINE2, diBeams);
            }
        }
        #endregion
        private void SetPitch(ESensorPitch DeSensorPitch)
        {
            // Beam pitch for the chart: MOS14 gives 10 mm, MOS25 and MOS30 give 20 mm, and any
            // other pitch gives 10 mm.
            switch (DeSensorPitch)
            {
                case ESensorPitch.MOS14:
                    this.DclChartGraph.DiPitch_mm = 10;
                    break;
                case ESensorPitch.MOS25:
                case ESensorPitch.MOS30:
                    this.DclChartGraph.DiPitch_mm = 20;       
                    break;
                default:
                    this.DclChartGraph.DiPitch_mm = 10;
                    break;
            }
        }

        /// <summary>
        /// True only when the page is shown, the time-setting view is hidden, the main window is
        /// active and the mouse is strictly inside the chart viewport.
        /// </summary>
        private bool IsToolTipView()
        {
            // Ã¼Å©Â÷È­ ÇãÄ¡À» Ç¥½Ã ¸·´Â Ã³¸®
            Point DclPosition = Mouse.GetPosition(this.scrollViewer1);
            if (CMainWindowViewModel.IsVisibillityOtherPageDelegate != null
                && CMainWindowViewModel.IsVisibillityOtherPageDelegate() == true 
                && this.DataContext is CMutOverrideViewModel
                && ((CMutOverrideViewModel)this.DataContext).IsDisplayedTimeSetSettingView() == false)
            {
                if ((System.Windows.Application.Current.MainWindow != null) && (System.Windows.Application.Current.MainWindow.IsActive == true))
                {
                    if ((DclPosition.X > 0) && (DclPosition.Y > 0) && (DclPosition.X < this.scrollViewer1.ViewportWidth) && (DclPosition.Y < this.scrollViewer1.ViewportHeight))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Without a drag, the cursor becomes a cross near a line and capture is released
        /// elsewhere; during a drag, the line follows the mouse.
        /// </summary>
        private void onCanvasMouseMove(object DclSender, MouseEventArgs DclMouseEvent)
        {
            if (this.ChkFromChart.IsChecked == true)
            {
                Canvas DclCanvas = (Canvas)DclSender;
                Point DclPoint = DclMouseEvent.GetPosition(DclCanvas);

                if (this.m_DbIsDrag == false)
                {
                    bool bHand1 = false;
                    bool bHand2 = false;

                    if ((DclPoint.X - this.m_DdChartPoint1 < 5) && (DclPoint.X - this.m_DdChartPoint1 > -5))
                    {
                        bHand1 = true;
                    }
                    if ((DclPoint.X - this.m_DdChartPoint2 < 5) && (DclPoint.X - this.m_DdChartPoint2 > -5))
                    {
                        bHand2 = true;
                    }
                    if (bHand1 == true || bHand2 == true)
                    {
                        DclCanvas.Cursor = Cursors.Cross;
                    }
                    else
                    {
                        DclCanvas.Cursor = null;
                        DclCanvas.ReleaseMouseCapture();
                    }
                    // When the lines overlap, the cross cursor shows anywhere on the canvas.
                    if (this.m_DdChartPoint1 == this.m_DdChartPoint2)
                    {
                        DclCanvas.Cursor = Cursors.Cross;
                    }
                }
                else
                {
                    int DiTargetNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                    int diBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTargetNum).DiBeamsNum;

                    if (m_DiDrawLineNum == 1)
                    {
                        // Beam numbers update live while dragging, but the order check runs only
                        // on mouse up.
                        this.m_DdChartPoint1 = DclChartGraph.CreateLineForChart(DclPoint.X, LINE1, diBeams);
                        this.m_DiLineNum1 = DclChartGraph.GetBeamLine(this.m_DiDrawLineNum) + 1;

                    }
                    else if (m_DiDrawLineNum == 2)
                    {
                        this.m_DdChartPoint2 = DclChartGraph.CreateLineForChart(DclPoint.X, LINE2, diBeams);
                        this.m_DiLineNum2 = DclChartGraph.GetBeamLine(this.m_DiDrawLineNum);
                    }
                }
            }
        }

        /// <summary>
        /// ¼­ºê ¿öÄ¿ ½º·¹µå ÁßÁöÇÏ´Â ¸Þ¼Òµå
        /// </summary>
        public static void StopWorkerThred()
        {
            // Tells the device to stop sending, then only requests cancellation; the loop ends at
            // its next check or after its current pass.
            CMainWindowViewModel.DclIFU.RequestOutputaStop();
            m_DclWorker.CancelAsync();
        }
    }
}
