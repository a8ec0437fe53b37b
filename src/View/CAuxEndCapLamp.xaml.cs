/*
 * Shows a live beam chart for the selected sensor channel and lets the user mark a bottom and top
 * beam on it, either by dragging two lines or through the view model's selections. The constructor
 * binds the shared view model, registers three callbacks on it (redraw, read the beam on/off list,
 * restart reading), builds the chart and scale, and starts a BackgroundWorker. That worker reads
 * incident light levels about every 50 ms and posts each result to the UI thread to repaint.
 * GetIncidentLightLv also rebuilds DlstTeachInArea, which the view model reads as a copy through
 * GetTeachInArea; m_DclTeachInLock guards that list between the two threads. The mouse handlers,
 * scroll handler and range selection all share the line positions and beam numbers kept in the
 * m_Dd/m_Di fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using SDManager2.Graph;
using SDManager2.ViewModels;

namespace SDManager2.View
{
    /// <summary>
    /// CAuxEndCapLamp.xaml の相互作用ロジック
    /// </summary>
    public partial class CAuxEndCapLamp : UserControl
    {
        private const Int32 HistValue = 5;  //移動平均

        #region 変数
        //--
        double CANVAS_WIDTH = 540;           // canvsの幅
        double CANVAS_HEIGHT = 390;          // canvsの高さ
        /// <summary>
        /// LINE1 is the line tied to SelectedBottomBeam, m_DdChartPoint1 and m_DiLineNum1, and
        /// LINE2 the one tied to SelectedTopBeam, m_DdChartPoint2 and m_DiLineNum2. ChartGraph
        /// takes these ids to create, remove or look up each line.
        /// </summary>
        int LINE1 = 1;
        int LINE2 = 2;
        #region Graph変数
        /// <summary>チャート</summary>
        private ChartGraph DclChartGraph;
        /// <summary>チャートスケール</summary>
        private ChartScale DclChartScale;
        /// <summary>スレッド用処理静的オブジェクトの宣言</summary>
        public static BackgroundWorker m_DclWorker;

        /// <summary>1ビーム分のグラフの表示位置</summary>
        private double m_DdOneWidth;
        /// <summary>線範囲用</summary>
        private Boolean m_DbIsDrag = false;

        /// <summary>設定エリアの上限</summary>
        private double m_DdChartPoint1 = 0;
        /// <summary>設定エリアの下限</summary>
        private double m_DdChartPoint2 = 0;
        /// <summary>
        /// Which line a drag is moving: 1 for LINE1 (bottom), 2 for LINE2 (top), 0 when none. It is
        /// set on mouse-down and reset to 0 on mouse-up.
        /// </summary>
        private Int32 m_DiDrawLineNum = 0;
        /// <summary>TeachingInfo:設定エリアの上限のビーム番号</summary>
        private Int32 m_DiLineNum1 = 0;
        /// <summary>TeachingInfo:設定エリアの下限のビーム番号</summary>
        private Int32 m_DiLineNum2 = 0;
        /// <summary>TeahingInfoの結果を保持するリスト</summary>
        List<String> DlstTeachInArea = new List<String>();
        /// <summary>DlstTeachInAreaの排他用オブジェクト</summary>
        private readonly Object m_DclTeachInLock = new Object();
        /// <summary>前回の実行対象</summary>
        Int32 DiPreTarget = 15;

        /// <summary>受光率の表示用ToolTip</summary>
        private CBeamInfoToolTip DclTooTip = new CBeamInfoToolTip();
        #endregion Graph変数
        //--
        #endregion 

        #region Callback
        /***********************************************************************
         * @brief   ViewModelの取得
         * @param   なし
         * @return  ViewModel
         **********************************************************************/
        private CAuxEndCapLampViewModel GetContext()
        {
            // This is a direct cast, so it throws if DataContext holds another type. It returns
            // null while DataContext is unset, but the constructor sets it before any caller runs.
            return (CAuxEndCapLampViewModel)this.DataContext;
        }
        #endregion Callback

        #region メニューへ戻る
        /***********************************************************************
         * @brief   戻るボタン処理
         * @param   なし
         * @return  なし
         **********************************************************************/
        private void BtnReturn_Click(object sender, RoutedEventArgs e)
        {
            // Switches back to the aux view only when the main view model's delegate returns true.
            // On false, both visibilities stay as they are.
            if (CMainWindowViewModel.NotifyAreaDataDestructionDelegate())
            {
                CMainWindowViewModel.DclVmEndCapLamp.IsAuxMode = Visibility.Visible;
                CMainWindowViewModel.DclVmEndCapLamp.IsDesignatedMode = Visibility.Hidden;
            }
        }
        #endregion

        #region 詳細ボタン
        /***********************************************************************
         * @brief   詳細設定へ遷移ボタン処理
         * @param   なし
         * @return  なし
         **********************************************************************/
        private void OnClicked(object sender, RoutedEventArgs e)
        {
            // InitData runs before IsDesignatedMode becomes Visible, so the designated view opens
            // on freshly reset data. That visibility is also what IsToolTipView needs before it
            // shows beam tooltips.
            CMainWindowViewModel.DclVmEndCapLamp.InitData();
            CMainWindowViewModel.DclVmEndCapLamp.IsAuxMode = Visibility.Hidden;
            CMainWindowViewModel.DclVmEndCapLamp.IsDesignatedMode = Visibility.Visible;
        }
        #endregion

        #region コンストラクタ
        public CAuxEndCapLamp()
        {
            // InitializeComponent must come first, because scrollViewer1, canvasFix, cvsChartS,
            // CbBeams and ChkFromChart are used below and only exist after it.
            InitializeComponent();

            // Every instance binds to the same static view model, so the callbacks registered
            // below replace any set by an earlier instance of this control.
            this.DataContext = CMainWindowViewModel.DclVmEndCapLamp;
			CMainWindowViewModel.DclVmEndCapLamp.IsAuxMode = Visibility.Visible;
            CMainWindowViewModel.DclVmEndCapLamp.IsDesignatedMode = Visibility.Hidden;

            // 初期化コールバックの設定
            GetContext().DrawGraphCallBack = new CAuxEndCapLampViewModel.DrawGraph(DrawGraph);
            // With DrawGraphCallBack above, these give the view model three ways into this
            // control: redraw the chart, get a copy of the beam on/off list, and restart
            // light-level reading.
            GetContext().GetTeachInAreaCallback = new CAuxEndCapLampViewModel.TeachInArea(GetTeachInArea);
            GetContext().UpdateInitDelegate = new CAuxEndCapLampViewModel.UpdateInit(StartReceivingLight);

            // Fills the on/off list with 256 "0" entries, the same fixed size InitTeachInAreaList
            // uses. GetIncidentLightLv then overwrites only the first DiBeams entries by index.
            for (Int32 DclLoop = 0; DclLoop < 256; DclLoop++)
            {
                DlstTeachInArea.Add("0");
            }

            //入光レベルのスレッド動作を設定する
            m_DclWorker = new BackgroundWorker();
            //動作を設定する（必須）
            m_DclWorker.DoWork +=
                    new DoWorkEventHandler(OnDoWorkChart);
            //完了時のイベントハンドラを設定する（任意）
            m_DclWorker.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(OnRunWorkerCompletedChart);
            //キャンセル対応する場合はこの値を設定する
            m_DclWorker.WorkerSupportsCancellation = true;

            ///////////////////////////
            // 2次構築開発         20130513
            // 表示領域の拡大によるグラフ再初期化対応

            // ScrollViewer の ScrollChanged イベントにeventハンドラを追加する
            scrollViewer1.ScrollChanged += new ScrollChangedEventHandler(OnScrollChanged);


            ///////////////////////////
            // 2次構築開発         20130516
            // チャートのエラー解消対応

            // Canvasを4分割
            // ScrollViewerのサイズ
            // scrollViewerに表示されているサイズを取得する
            Double DdWidth = scrollViewer1.ViewportWidth;
            // Before the first layout pass the viewport usually reports 0, so the 540 x 390
            // minimums below apply at construction. OnScrollChanged resizes the chart later to the
            // real viewport.
            Double DdHeight = scrollViewer1.ViewportHeight;

            // 最低の表示サイズ
            if (DdWidth < 540)
            {
                DdWidth = 540;
            }

            // 最低の表示サイズ
            if (DdHeight < 390)
            {
                DdHeight = 390;
            }
            // Chartの初期化処理。
            DclChartGraph = new ChartGraph(canvasFix, DdWidth - 10, DdHeight);
            // Both objects must exist before InitGraphSet, which sets their flags and zones. The
            // chart is 10 pixels narrower than the viewport here; OnScrollChanged later uses 1.
            // The scale's width is fixed at 60.
            DclChartScale = new ChartScale(cvsChartS, 60, DdHeight);

            // 各グラフに必要な項目の初期化
            InitGraphSet();            				

			// ビーム数も初期化
			// 初期化
            int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            // The beam count comes from the sensor settings of the channel selected at
            // construction. Later methods re-read both values each time, so a channel change is
            // picked up on their next call.
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

			// チャート作成
            DclChartGraph.CreateGraph(DiBeams, DiBeams-1, CMainWindowViewModel.IsRRSensor(DiTarget));
            // After the chart and scale are created, DrawGraph applies axis, pitch, zones and any
            // selected range. StartReceivingLight then starts the worker only when the sensor is
            // in teaching-tool mode.
            DclChartScale.CreateGraph();
            // 初期グラフ描画
            DrawGraph();

            /* スレッド開始 */
            StartReceivingLight();
        }
        #endregion

        #region 受光レベル取得
        /***********************************************************************
        * @brief    入光レベル取得処理（スレッド）
        * @param    なし
        * @return   なし
        **********************************************************************/
        public void StartReceivingLight()
        {
            // Outside TEACHING_TOOL mode the call does nothing at all: no request goes to the
            // sensor and no worker starts.
            if (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL)
            {
                // A running worker is left alone, so repeated calls through UpdateInitDelegate
                // never start a second loop. The on/off list is also not reset in that case.
                if (!m_DclWorker.IsBusy)
                {
                    // Asks the interface unit to start sending incident light levels. The worker
                    // only starts when this request returns DIALOG_OK.
                    EErrorCode DeErrNo =
                        CMainWindowViewModel.DclIFU.RequestIncidentLightLv();

                    if (DeErrNo == EErrorCode.DIALOG_OK)
                    {
                        Int32 currentTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                        Int32 DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(currentTarget).DiBeamsNum;
                        // Resets the on/off list to 256 "0" entries before the first reading, so
                        // the view model never sees a stale range from an earlier run.
                        InitTeachInAreaList();

                        // RunWorkerAsync runs OnDoWorkChart on a thread-pool thread.
                        // RunWorkerCompleted fires once the loop ends.
                        m_DclWorker.RunWorkerAsync();
                    }
                }
            }
        }

        #endregion

        #region 別SWにて使用しているスレッドの停止処理

        /// <summary>
        /// 他SWにて使用しているスレッドの停止処理
        /// 
        /// スレッドアクセス中に画面変更が行われた場合に動作するが
        /// アプリケーションを停止する為の最小限の修正を行うために導入
        /// </summary>
        public static void StopWorkerThred()
        {
            // Asks the interface unit to stop output first, then flags the worker for cancel. The
            // loop exits only at its next CancellationPending check, so it may still finish one
            // pass and its 50 ms sleep.
            CMainWindowViewModel.DclIFU.RequestOutputaStop();
            // m_DclWorker is static, so this cancels whichever worker the most recently built
            // instance created.
            m_DclWorker.CancelAsync();
            return;
        }

        #endregion

        #region スレッド処理
        /***********************************************************************
        * @brief    チャート動作処理
        * @param    DclSender
        * @param    DclEvent
        * @return   なし
        **********************************************************************/
        private void OnDoWorkChart(object DclSender, DoWorkEventArgs DclEvent)
        {
            // エンコーダー始動最大待ち時間（ms）
            System.Threading.Thread.Sleep(1000);
            // CancelAsync の呼び出しが行われるまで true
            while (!m_DclWorker.CancellationPending)
            {

                // 受光レベルを取得する
                Int32 DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                // Channel and beam count are re-read on every pass, so a channel change takes
                // effect on the next tick without restarting the worker.
                Int32 DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;
                CIncidentLightLv DclIncidentLightLv = new CIncidentLightLv();
                // The sensor read and the rebuild of the on/off list run here on the worker
                // thread. Only chart drawing is sent to the UI thread below.
                EErrorCode DeErrNo = GetIncidentLightLv(out DclIncidentLightLv);

                // On a failed read the pass draws nothing. Either way the loop sleeps 50 ms
                // afterwards. Dispatcher.Invoke is synchronous, so the worker waits for the UI
                // update to finish before sleeping. This limits the rate to at most about 20
                // passes a second, and fewer when reads or drawing take longer.
                if (DeErrNo == EErrorCode.DIALOG_OK)
                {
                    // スレッド処理中は画面更新を行う
                    this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(
                        () =>
                        {
                            ///////////////////////////
                            // 表示画面データの更新処理
                            DclChartGraph.SetIncidentLightData(DclIncidentLightLv);

                            // ToolTipの表示処理
                            if (IsToolTipView())
                            {
                                // The position is taken relative to canvasFix so GetToolTipInfo
                                // can map its X to a beam. The tooltip only opens when that lookup
                                // returns true; otherwise the one already shown stays.
                                var position = Mouse.GetPosition(canvasFix);
                                ChartGraph.ToolTipInfo DclToolTipInfo = new ChartGraph.ToolTipInfo();
                                if (this.DclChartGraph.GetToolTipInfo(position.X, DclToolTipInfo ))
                                {
                                    this.DclTooTip.ViewToolTip(position,DclToolTipInfo);
                                }
                            }
                            else
                            {
                                DclTooTip.IsClose();
                            }

                            // グラフ上で表示しているビーム数
                            Int32 DiShownBeam;
                            // If SelectedGraphBeam is not a number, the chart falls back to
                            // showing all beams and writes that count back as a plain decimal
                            // string. For example, with 32 beams an empty selection becomes "32".
                            Boolean Result = Int32.TryParse((this.DataContext as CAuxEndCapLampViewModel).SelectedGraphBeam, out DiShownBeam);
                            if (Result == false)
                            {
                                DiShownBeam = DiBeams;
                                (this.DataContext as CAuxEndCapLampViewModel).SelectedGraphBeam = DiShownBeam.ToString("D");
                            }
                            // The chart is rebuilt on every successful pass, because setting the
                            // incident data alone does not recolour the beams. DrawGraph relies on
                            // the same step.
                            DclChartGraph.CreateGraph(DiBeams, DiShownBeam, CMainWindowViewModel.IsRRSensor(DiTarget));
                            DclChartScale.CreateGraph();
            
                            // 設定エリアの描画
                            if ((this.DataContext as CAuxEndCapLampViewModel).IsDesignateChart)
                            {
                                // Lines are drawn from the stored beam numbers, not from the view
                                // model strings. The top line goes at m_DiLineNum2 + 1, matching
                                // DrawGraph and OnScrollChanged.
                                m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum1, LINE1, DiBeams);
                                m_DdChartPoint2 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum2 + 1, LINE2, DiBeams);

                            }
                        }));
                }

                // 処理頻度調整（ms)
                System.Threading.Thread.Sleep(50);

            }

        }

        #endregion

        #region 受光レベル取得
        /***********************************************************************
        * @brief    受光レベル取得処理
        * @param    out CIncidentLightLv : 受光レベル結果の格納場所
        * @return   Error情報
        **********************************************************************/
        EErrorCode GetIncidentLightLv(out CIncidentLightLv outDclIncidentLightLv)
        {
            EErrorCode DeErrNo;

            Int32 DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            Int32 DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

            ///////////////////////////
            // 設定値（受光率）の表示処理
            outDclIncidentLightLv = CMainWindowViewModel.DclIFU.GetIncidentLightLv(DiTarget);

            // The error code comes from the returned level object itself, so the caller checks it
            // before using the data.
            DeErrNo = outDclIncidentLightLv.GetErrorCode();
            // Held for the whole rebuild so GetTeachInArea never copies a half-updated list.
            // InitTeachInAreaList takes the same lock again on this thread, which a C# lock
            // allows.
            lock (m_DclTeachInLock)
            {

            if (DeErrNo == EErrorCode.DIALOG_OK)
            {
                // 動作範囲設定値を取得する
                COperatingRange DclOperatingRange = CMainWindowViewModel.DclSettingParameter.GetOperatingRange();

                // TeachingInfoを保持するリストの初期値を取得する
                Int32 DiLoop = 0;
                // The level array is indexed by beam, from 0 to DiBeams - 1.
                Int32[] DiResult = outDclIncidentLightLv.GetIncidentLightLv();

                // ビーム色登録件数と入光レベル情報数が異なるケース
                // 文言を明白にして対応する
                if (DlstTeachInArea.Count != DiBeams)
                {
                    // When the beam count differs from the list size, the list is refilled with
                    // 256 "0" entries before the loop. The loop below then overwrites only the
                    // first DiBeams positions.
                    InitTeachInAreaList();

                }
                
                // RemoveAt followed by Insert at the same index replaces one entry and keeps the
                // list length constant.
                for (DiLoop = 0; DiLoop < DiBeams; DiLoop++)
                {

                    // A level at or below the OFF threshold marks the beam as interrupted ("1").
                    // With a threshold of 30, a level of 30 gives "1" and 31 gives "0". The
                    // threshold string is parsed again on each check.
                    if (DiResult[DiLoop] <= Int32.Parse(DclOperatingRange.GetOFFThreshold())) // 中断ビームの格納
                    {
                        //TeachingInの情報を破棄する
                        DlstTeachInArea.RemoveAt(DiLoop);
                        DlstTeachInArea.Insert(DiLoop, "1");
                    }

                    // Exactly one of the two tests matches each level, because they split on the
                    // same threshold with <= and >.
                    if (DiResult[DiLoop] > Int32.Parse(DclOperatingRange.GetOFFThreshold())) // 受光ビームの格納
                    {
                        //TeachingInの情報を破棄する
                        DlstTeachInArea.RemoveAt(DiLoop);
                        DlstTeachInArea.Insert(DiLoop, "0");
                    }

                }
            }

            }
            // The code is returned even on failure, so callers decide whether to use the partly
            // filled output object.
            return DeErrNo;


        }

        // TeachingInfo描画情報を破棄する
        private void InitTeachInAreaList()
        {
            // The lock keeps GetTeachInArea from copying the list mid-reset, whether the reset is
            // called from StartReceivingLight or from inside GetIncidentLightLv.
            lock (m_DclTeachInLock)
            {
            if (DlstTeachInArea != null)
            {
                DlstTeachInArea.Clear();
            }

            // The size is fixed at 256, not the beam count. Because of this, GetIncidentLightLv
            // resets the list on each pass whenever the sensor has some other number of beams.
            for (Int32 DiLoop = 0; DiLoop < 256; DiLoop++)
            {
                DlstTeachInArea.Add("0");
            }
            }

        }
        #endregion

        #region スレッド停止処理
        /***********************************************************************
        * @brief    ビーム色チャートスレッド停止処理
        * @param    DclSender
        * @param    DclEvent
        * @return   なし
        **********************************************************************/
        private void OnRunWorkerCompletedChart(object DclSender,
                                          RunWorkerCompletedEventArgs DclEvent)
        {
			// 手動モードを戻す（ビズTOOLから遷移時にセンサモードがTEACHに変更できるようにする
			CAuxEndCapLampViewModel DclThisViewModel
				= (CAuxEndCapLampViewModel)this.DataContext;
			

            // Runs after OnDoWorkChart returns. It then puts the view model back into manual mode
            // with teaching off and closes the tooltip, so no stale level reading stays on screen.
            if (m_DclWorker.IsBusy)
            {
                m_DclWorker.Dispose();
            }
			
			// 手動モードを戻す
            DclThisViewModel.IsSetManual = true;
            // Manual is set true and teach false together, so the view model ends in a single mode
            // once reading has stopped.
            DclThisViewModel.IsSetTeach = false;

             // 受光率のToolTipは非表示にしておく
            DclTooTip.IsClose();
       }
        #endregion

        #region ゾーン表示
        private void DrawZone()
        {
            // Pushes every zone overlay for the current channel into the chart. It is called on
            // each DrawGraph, so changed settings show on the next redraw.
            Int32 DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            Int32 DiBeams
                = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

            // 固定
            CFixBlankingFunc DclFixBlankingFunc
                = CMainWindowViewModel.DclSettingParameter.GetFixBlankingFunc();
            Common.Data.CFixBlanking DclFixBlanking0
                = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiTarget);
            Common.Data.CFixBlanking DclFixBlanking1
               = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiTarget);
            Common.Data.CFixBlanking DclFixBlanking2
                = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiTarget);

            DclChartGraph.SetFixBlankZone(DclFixBlankingFunc,
                                          DclFixBlanking0, DclFixBlanking1, DclFixBlanking2);

            // 浮遊
            CFltBlankingFunc DclFltBlankingFunc
                = CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc();
            Common.Data.CFltBlanking DclFltBlanking = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(DiTarget);
            // Floating blanking is drawn as enabled when either the floating or the
            // reduced-resolution function is on for this channel. This changes the settings object
            // itself before it is passed to the chart.
            if ((CMainWindowViewModel.DbFltFunc[DiTarget] == true) || (CMainWindowViewModel.DbReducedFunc[DiTarget] == true))
            {
                DclFltBlanking.SetFuncSetting(true);
            }
            else
            {
                DclFltBlanking.SetFuncSetting(false);
            }
            DclChartGraph.SetFltBlankZone(DclFltBlankingFunc, DclFltBlanking);

            // 分解能低下
            DclChartGraph.SetReducedResolutionZone(CMainWindowViewModel.DbReducedFunc[DiTarget]);
            

            // 離反設定
            CWarningZoneFunc DclWarningZoneFunc
                = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(DiTarget);
            // The warning zone also needs the beam count, so the chart can place it along the
            // current beam axis.
            DclChartGraph.SetWarningZone(DclWarningZoneFunc, DiBeams);

            // 相互
            CMutFunc DclMutFunc
                = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            CMutZone DclMutZone
                = CMainWindowViewModel.DclSettingParameter.GetMutZone(DiTarget);
            DclChartGraph.SetMutZone(DclMutFunc, DclMutZone);

            //外部出力指定ビーム
            CSpecifiedBeamSetting DclSpecifiedBeamSetting
                = CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(DiTarget);
            DclChartGraph.SetDesignatedBeam(DclSpecifiedBeamSetting);
        }
        #endregion

        #region グラフ描画
        /***********************************************************************
         * @brief   描画処理
         * @param   なし
         * @return  なし
         **********************************************************************/
        private void DrawGraph()
		{
			// 現在のマスタ対象情報を取得する
			Int32 DiTarget
				= CMainWindowViewModel.DclAppInfo.DISelectChannel;

			// 現在の表示対象情報を取得する
            Int32 DiBeams
                = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

            // ビームとチャートの切り替え時にX軸の表示変更

            SetXAxis();

            // センサピッチの表示変更
            ESensorPitch DeSensorPitch
                = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).GetPitch();
            // The pitch sets the spacing per beam used for the chart's axis. Unknown pitches fall
            // back to 10 mm in SetPitch.
            SetPitch(DeSensorPitch);

            //RRセンサの場合はオフセット表示を1mから10mに切り替える
            DclChartGraph.SetOffsetLength(CMainWindowViewModel.IsRRSensor(DiTarget));

            // 表示範囲（ビーム幅）変更時にX軸の表示変更
            CAuxEndCapLampViewModel DclThisViewModel
                = GetContext();

            // Zones are set before CreateGraph below, so the rebuilt chart includes the current
            // overlays.
            DrawZone();

            Boolean DbResult = false;
            Int32 DiShownBeam;
            DbResult =
                Int32.TryParse(DclThisViewModel.SelectedGraphBeam, out DiShownBeam);
            // When SelectedGraphBeam does not parse, the chart is not rebuilt here. The range
            // lines below are still drawn on the existing chart.
            if (DbResult == true)
            {
                // ビーム描画にビームの数を合わせる
                DclChartGraph.CreateGraph(DiBeams, DiShownBeam,
                    CMainWindowViewModel.IsRRSensor(DiTarget));
                DclChartScale.CreateGraph();

                ///////////////////////////
                // スレッド処理描画の再初期化
                if (m_DclWorker.IsBusy)
                {
                    // 受光レベル表示をチャートへ反映する
                    CIncidentLightLv DclIncidentLightLv = new CIncidentLightLv();
                    EErrorCode DeErrNo = GetIncidentLightLv(out DclIncidentLightLv);

                    // This path also runs on the UI thread, so while the worker is busy a redraw
                    // reads the sensor once more on its own. The shown-beam count for the second
                    // rebuild comes from CbBeams through getShowBeamsNum, not from
                    // SelectedGraphBeam.
                    if (DeErrNo == EErrorCode.DIALOG_OK)
                    {
                        // ビーム色チャートの表示点灯情報を設定する
                        DclChartGraph.SetIncidentLightData(DclIncidentLightLv);

                        // 現在の表示ビーム数を取得する。
                        Int32 DiDrawBeam = getShowBeamsNum();

                        // setIncidentLightDataでビームの色が変化するわけではないので
                        // ビームの色を更新する為にcreateGraphを読んでおく
                        DclChartGraph.CreateGraph(DiBeams, DiDrawBeam,
                            CMainWindowViewModel.IsRRSensor(DiTarget));
                    }

                }

            }

            // 各ビームエリアの表示処理
            // 設定エリアの表示
            Boolean? DbOnDrag = ChkFromChart.IsChecked;
            // Range lines are drawn only when dragging on the chart is checked and the view model
            // allows setting.
            if ((DbOnDrag == true) && DclThisViewModel.IsSetFuncEnable)
            {
                // A stored beam of 0 is replaced by 1 in both the view model and the field, so the
                // lines never point before the first beam. Int32.Parse throws on a null or
                // non-numeric selection here.
                m_DiLineNum2 = Int32.Parse(DclThisViewModel.SelectedTopBeam);
                if (m_DiLineNum2 == 0)
                {
                    DclThisViewModel.SelectedTopBeam = "1";
                    m_DiLineNum2 = 1;
                }
                m_DiLineNum1 = Int32.Parse(DclThisViewModel.SelectedBottomBeam);
                if (m_DiLineNum1 == 0)
                {
                    DclThisViewModel.SelectedBottomBeam = "1";
                    m_DiLineNum1 = 1;
                }
                // The bottom line goes at its beam number and the top line one beam further on.
                // The mouse handlers undo this by adding 1 to the bottom line's beam from
                // GetBeamLine but not to the top line's.
                m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum1, LINE1, DiBeams);
                m_DdChartPoint2 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum2 + 1, LINE2, DiBeams);
            }


        }
        #endregion

        #region CallBack

        #region グラフ初期化
        /***********************************************************************
         * @brief   グラフ初期化時の描画設定
         * @param   なし
         * @return  なし
         **********************************************************************/
        private void InitGraphSet()
        {
			// マスター対象情報を取得する
			Int32 DiTarget
				= CMainWindowViewModel.DclAppInfo.DISelectChannel;

			// マスター表示情報を取得する
            Int32 DiBeams
                = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

            // X軸のオフセット表示を初期化する
            SetXAxis();

            ///////////////////////////
            // ビーム表示が最初の状態で初期化されている
            DclChartGraph.IsBeams = true;
            // The Y axis always starts in percent; SetYAxis also only ever sets percent.
            DclChartGraph.IsParcent = true;

            // Y軸を％にする
            DclChartScale.IsParcent = true;
            // ドラッグによるビーム範囲チェックを行わない
            DclChartGraph.IsFromGraph = false;

            // 動作範囲は初期化時
            DclChartGraph.OnThreshold
                = Int32.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetONThreshold());
            // Both thresholds are read once here from the operating range strings and stay fixed
            // until InitGraphSet runs again.
            DclChartGraph.OffThreshold
                = Int32.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetOFFThreshold());

            // 表示ビーム数を取得する
            CbBeams.SelectedIndex = DiBeams - 1;

            
            ///////////////////////////
            // 視覚指標データの初期化
            // 固定
            DclChartGraph.SetFixBlankZone(
                CMainWindowViewModel.DclSettingParameter.GetFixBlankingFunc(),
                CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiTarget),
                CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiTarget),
                CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiTarget));

            // 浮遊
            Common.Data.CFltBlanking DclFltBlanking = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(DiTarget);
            // Same rule as DrawZone: floating blanking shows as enabled if either the floating or
            // the reduced-resolution function is on for this channel.
            if ((CMainWindowViewModel.DbFltFunc[DiTarget] == true) || (CMainWindowViewModel.DbReducedFunc[DiTarget] == true))
            {
                DclFltBlanking.SetFuncSetting(true);
            }
            else
            {
                DclFltBlanking.SetFuncSetting(false);
            }
            DclChartGraph.SetFltBlankZone(CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc(),
                DclFltBlanking);

            // 分解能低下
            DclChartGraph.SetReducedResolutionZone(CMainWindowViewModel.DbReducedFunc[DiTarget]);

            // 離反
            // 離反設定を取得
            DclChartGraph.SetWarningZone(CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(DiTarget),
                                         DiBeams);

            // 相互
            // 相互設定を取得
            DclChartGraph.SetMutZone(CMainWindowViewModel.DclSettingParameter.GetMutFunc(),
                                     CMainWindowViewModel.DclSettingParameter.GetMutZone(DiTarget));

            //外部出力指定ビーム
            DclChartGraph.SetDesignatedBeam(CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(DiTarget));

            //カーソルピーク有り、ボトムのどちらにも該当しない
            DclChartGraph.SetPeakBottom(false);
        }
        #endregion

        #region ラジオボタンチェック
        /***********************************************************************
         * @brief   TeachIn情報の取得
         * @param   なし
         * @return  TeachIn情報のリスト
         **********************************************************************/
        private List<String> GetTeachInArea()
        {
            // Returns a new list copied under the lock, so the view model can go through it while
            // the worker keeps rewriting the original.
            lock (m_DclTeachInLock)
            {
                // The copy has the list's current length, 256 after a reset, not necessarily the
                // beam count.
                return new List<String>(DlstTeachInArea);
            }
        }
        /***********************************************************************
         * @brief   設定エリア描画処理
         * @param   DclSender   ：ユーザーコントロール
         *          DclEvent    ：イベント
         * @return  なし
         **********************************************************************/
        private void onDesigneChartChecked(object DclSender, EventArgs DclEvent)
        {
            // 現在の表示対象情報を取得する
            Int32 DiTarget
                = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            // ビーム情報
            Int32 DiBeams
                = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

            // 設定エリアの表示
            CAuxEndCapLampViewModel DclThisViewModel
                = GetContext();

            // A null top selection becomes "0", and then "1" through the zero check below. The
            // same happens to the bottom.
            if (DclThisViewModel.SelectedTopBeam == null)
            {
                DclThisViewModel.SelectedTopBeam = "0";
            }
            m_DiLineNum2 = Int32.Parse(DclThisViewModel.SelectedTopBeam);
            if (m_DiLineNum2 == 0)
            {
                DclThisViewModel.SelectedTopBeam = "1";
                m_DiLineNum2 = 1;
            }

            if (DclThisViewModel.SelectedBottomBeam == null)
            {
                DclThisViewModel.SelectedBottomBeam = "0";
            }
            m_DiLineNum1 = Int32.Parse(DclThisViewModel.SelectedBottomBeam);
            if (m_DiLineNum1 == 0)
            {
                DclThisViewModel.SelectedBottomBeam = "1";
                m_DiLineNum1 = 1;
            }
            // Drawing the lines also stores their X positions, which the mouse handlers use for
            // their ±5 pixel hit tests.
            m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum1, LINE1, DiBeams);
            m_DdChartPoint2 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum2 + 1, LINE2, DiBeams);
            // A shown-beam count of 0 or less is forced to 1, so the division below never divides
            // by zero. With 27 beams shown, each beam gets 540 / 27 = 20 pixels.
            if (Int32.Parse(DclThisViewModel.SelectedGraphBeam) <= 0)
            {
                DclThisViewModel.SelectedGraphBeam = "1";
            }
            if (DclChartGraph.IsBeams == true)
            {
                // ビーム表示
                m_DdOneWidth = CANVAS_WIDTH / Int32.Parse(DclThisViewModel.SelectedGraphBeam);
            }

         }
        #endregion

        #region ラジオボタンチェック

        /***********************************************************************
         * @brief   チェック
         * @param   DclSender   ：ユーザーコントロール
         *          DclEvent    ：イベント
         * @return  なし
         **********************************************************************/
        private void onDesigneChartUnchecked(object DclObject, EventArgs DclEvent)
        {
            // 描画の破棄
            DclChartGraph.RemoveLineForChart(LINE1);
            // Only the drawn lines are removed. m_DdChartPoint1/2 and the beam numbers keep their
            // values until the next redraw sets them again.
            DclChartGraph.RemoveLineForChart(LINE2);
        }
        #endregion

        #region canvasマウス移動設定
        /***********************************************************************
         * @brief    マウス移動設定
         * @param   DclSender   : ユーザーコントロール
         *          DclEvent    : イベント
         * @return  なし
         **********************************************************************/
        private void onCanvasMouseDown(object DclSender,
                                        MouseEventArgs DclMouseEvent)
         {
            // Nothing happens unless dragging on the chart is checked.
            Boolean? DbOnDrag = ChkFromChart.IsChecked;
            if ((DbOnDrag == true) && (DbOnDrag != null))
            {

                Canvas DclCanvas = DclSender as Canvas;
                Point DclPoint = DclMouseEvent.GetPosition(DclCanvas);
               

                // A line is grabbed when the click lies strictly within 5 pixels of it. With LINE1
                // at X = 100, a click at 104 grabs it but one at 105 does not. LINE1 is tested
                // before LINE2, so it wins when the two lines are close.
                if (DclPoint.X - m_DdChartPoint1 < 5 &&
                    DclPoint.X - m_DdChartPoint1 > -5)
                {
                    // 上限設定
                    DclCanvas.Cursor = Cursors.Hand;
                    m_DdChartPoint1 = DclPoint.X;
                    m_DiDrawLineNum = 1;

                }
                else if (DclPoint.X - m_DdChartPoint2 < 5 &&
                         DclPoint.X - m_DdChartPoint2 > -5)
                {
                    // 下限設定
                    DclCanvas.Cursor = Cursors.Hand;
                    m_DdChartPoint2 = DclPoint.X;
                    m_DiDrawLineNum = 2;
                }
                else if (m_DdChartPoint1 == m_DdChartPoint2)
                {
                    // 未設定
                    DclCanvas.Cursor = Cursors.Hand;
                    // When both lines share one X (for example both 0 before any drawing), a click
                    // anywhere places both lines there and starts moving LINE1.
                    m_DdChartPoint1 = DclPoint.X;
                    m_DdChartPoint2 = DclPoint.X;
                    m_DiDrawLineNum = 1;
                }

                // Capture starts even when the click hit no line. In that case m_DiDrawLineNum
                // keeps its last value, normally 0 after a finished drag, so move and up leave the
                // lines where they are.
                if (DclCanvas != null)
                {
                    Boolean? DbOnDrags = ChkFromChart.IsChecked;
                    if ((DbOnDrags == true) && (DbOnDrags != null))
                    {
                        // With the mouse captured, move and up events keep coming to this canvas
                        // even when the pointer leaves it, so the drag always ends in
                        // onCanvasMouseUp.
                        m_DbIsDrag = true;
                        DclCanvas.CaptureMouse();
                    }
                }
            }
        }
        #endregion

        #region canvasマウス解放
        /***********************************************************************
         * @brief   マウス解放
         * @param   DclSender     ：ユーザーコントロール
         *          DclMouseEvent ：マウスの状態
         * @return  なし
         **********************************************************************/
        private void onCanvasMouseUp(object DclSender,
                                      MouseEventArgs DclMouseEvent)
        {
            // Finalises a drag. The new line is checked against the other one, snapped back with a
            // warning if the order breaks, and both beam numbers are written to the view model.
            Boolean? DbOnDrag = ChkFromChart.IsChecked;
            if ((DbOnDrag == true) && (DbOnDrag != null))
            {
                // ビーム数を取得する
                Int32 DiTarget
                                    = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                Int32 DiBeams
                    = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

                // ビューデータ取得
                CAuxEndCapLampViewModel DclThisViewModel
                    = GetContext();

				// キャンバス描画用情報
                Canvas DclCanvas = DclSender as Canvas;
                Point DclPoint = DclMouseEvent.GetPosition(DclCanvas);

                // Without a drag started by mouse-down, a release does nothing.
                if (m_DbIsDrag)
                {
                    // CreateLineForChart snaps the line to a beam position from the pointer X.
                    // GetBeamLine + 1 then gives the bottom beam number, mirroring how DrawGraph
                    // draws this line at its beam number.
                    if (m_DiDrawLineNum == 1) // Running Beam
                    {
                        // 赤線の再描画
                        m_DdChartPoint1 = DclChartGraph.CreateLineForChart(DclPoint.X, LINE1, DiBeams);
                        

                        m_DiLineNum1 = DclChartGraph.GetBeamLine(m_DiDrawLineNum);
                        // +1する。
                        m_DiLineNum1 = m_DiLineNum1 + 1;

                        // The bottom may equal the top but not go above it. With top 10, a bottom
                        // of 10 is accepted and 11 shows the warning. The line then snaps back to
                        // SelectedBottomBeam and the beam number is read from the chart again.
                        if (m_DiLineNum1 > m_DiLineNum2)
                        {
                            // 警告メッセージの表示
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(
                                Properties.Resources.Msg_Bottom_Equal_Or_Less_Than_Top);
                            // 座標情報の再描画
                            m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum( Int32.Parse(DclThisViewModel.SelectedBottomBeam) , LINE1, DiBeams );
                            
                            // 座標を取得する
                            m_DiLineNum1 = DclChartGraph.GetBeamLine(m_DiDrawLineNum);
                            // +1する。
                            m_DiLineNum1 = m_DiLineNum1 + 1;
                        }

                    }
                    else if (m_DiDrawLineNum == 2) // Block Beam
                    {
                        // 青線の再描画
                        m_DdChartPoint2 = DclChartGraph.CreateLineForChart(DclPoint.X, LINE2, DiBeams);
                        
                        // 座標を取得する
                        m_DiLineNum2 = DclChartGraph.GetBeamLine(m_DiDrawLineNum);
                        // Without the +1 used for the bottom line, a top below the bottom shows
                        // the warning and the line returns to SelectedTopBeam + 1. That is the
                        // same place DrawGraph draws it.
                        if (m_DiLineNum2 < m_DiLineNum1)
                        {
                            // 警告メッセージの表示
                            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(
                               Properties.Resources.Msg_Bottom_Equal_Or_Less_Than_Top  );
                            // 座標情報の再描画
                            m_DdChartPoint2 = DclChartGraph.CreateLineForChartOfBeamNum( Int32.Parse(DclThisViewModel.SelectedTopBeam)+ 1, LINE2, DiBeams);

                            // 座標を取得する
                            m_DiLineNum2 = DclChartGraph.GetBeamLine(m_DiDrawLineNum);

                        }
                    }

                    // 座標を取得する
                    DclThisViewModel.SelectedTopBeam = m_DiLineNum2.ToString();
                    // Both values are written back even if only one line moved, so the view model
                    // always holds the pair that matches the drawn lines.
                    DclThisViewModel.SelectedBottomBeam = m_DiLineNum1.ToString();

                    // ドラッグ動作をOFF
                    m_DiDrawLineNum = 0;
                    // Clears the cursor and releases capture, so later clicks go back to normal
                    // hit testing.
                    DclCanvas.Cursor = null;
                    DclCanvas.ReleaseMouseCapture();
                    m_DbIsDrag = false;
                }

            }
        }
        #endregion

        #region Xレンジ変更時
        /***********************************************************************
         * @brief   Xレンジ変更時
         * @param   DclSender   ：ユーザーコントロール
         *          DclEvent    ：イベント
         * @return  なし
         **********************************************************************/
        private void onSelectRangeX(object DclSender, SelectionChangedEventArgs DclEvent)
        {
            // 画面構築中 (DataContext 設定時の選択) はチャート未作成
            if (DclChartGraph == null)
            {
                // Returns early while the chart does not exist yet, for example when a selection
                // changes during construction.
                return;
            }
            // ビーム数を取得する
            Int32 DiTarget
                                = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            Int32 DiBeams
                = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;

            // ビューデータ取得
            CAuxEndCapLampViewModel DclThisViewModel
                = GetContext();

            // ビームとチャートの切り替え時にX軸の表示変更
            SetXAxis();

            // ビーム幅変更
            DclChartGraph.CreateGraph(DiBeams, Int32.Parse(DclThisViewModel.SelectedGraphBeam),
                    CMainWindowViewModel.IsRRSensor(DiTarget));
            // The chart is rebuilt with the new SelectedGraphBeam. Int32.Parse throws if that
            // value is not a number.
            DclChartScale.CreateGraph();
            // 設定エリア描画情報を再描画する
            Boolean? DbOnDrag = ChkFromChart.IsChecked;
            if ((DbOnDrag == true) && (DbOnDrag != null))
            {
                // The lines are placed from the view model strings as they are, without the 0-to-1
                // substitution done elsewhere. The fields are then synced to those strings.
                m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(Int32.Parse(DclThisViewModel.SelectedBottomBeam), LINE1, DiBeams);
                m_DdChartPoint2 = DclChartGraph.CreateLineForChartOfBeamNum(Int32.Parse(DclThisViewModel.SelectedTopBeam) + 1, LINE2, DiBeams);
                m_DiLineNum1 = Int32.Parse(DclThisViewModel.SelectedBottomBeam);
                m_DiLineNum2 = Int32.Parse(DclThisViewModel.SelectedTopBeam);
            }
        }
        #endregion

        #region 設定エリア選択時
        // 選択値はバインディングで ViewModel に反映済み
        private void OnSelectMuteZone(object DclSender, SelectionChangedEventArgs DclEvent)
        {
            // Forwards the event to the view model's command with no parameter, since the selected
            // value is already in the view model.
            GetContext().Cmd_SelectMuteZone.Execute(null);
        }

        private void OnSelectBottomBeam(object DclSender, SelectionChangedEventArgs DclEvent)
        {
            GetContext().Cmd_SelectBottomBeam.Execute(null);
        }

        private void OnSelectTopBeam(object DclSender, SelectionChangedEventArgs DclEvent)
        {
            GetContext().Cmd_SelectTopBeam.Execute(null);
        }
        #endregion

        #region X軸の表示情報を変更する処理
        /***********************************************************************
         * @brief   X軸の表示情報を変更する処理
         * @param   なし
         * @return  なし
         **********************************************************************/
        private void SetXAxis()
        {
            // Before a DataContext is set, the chart's axis mode is left unchanged.
            CAuxEndCapLampViewModel DclThisViewModel
                = (CAuxEndCapLampViewModel)this.DataContext;
            // ビームの切り替え時にX軸の表示変更
            if (DclThisViewModel != null)
            {
                // WIDTH_BEAM switches the X axis to beam numbers and every other view type to the
                // other axis. Both branches set bIsAreaChanged, so the chart always redoes its
                // area on the next build.
                if (DclThisViewModel.SelectGraphViewType == EGraphViewType.WIDTH_BEAM)
                {
                    DclChartGraph.IsBeams = true;
                    DclChartGraph.bIsAreaChanged = true;
                }
                else
                {
                    DclChartGraph.IsBeams = false;
                    DclChartGraph.bIsAreaChanged = true;
                }
            }
        }
        #endregion

        #region Y軸の表示情報を変更する処理
        /***********************************************************************
         * @brief   Y軸の表示情報を変更する処理
         * @param   なし
         * @return  なし
         **********************************************************************/
        private void SetYAxis()
        { 
            // チャートの切り替え時にY軸の表示変更
            DclChartGraph.IsParcent = true;

            // The chart and the scale must agree on percent, because they draw the same Y axis
            // side by side.
            DclChartScale.IsParcent = true;  
        }
        #endregion

        #region 状態リストの設定を行う処理
        /***********************************************************************
         * @brief   状態リストの設定を行う処理
         * @param   DiModeStts   ：OutputOperationModeの値
         * @param   CbSttsBox    ：状態リストのコンボボックス
         * @return  なし
         **********************************************************************/

        private void SetOutputOperationMode(Int32 DiModeStts, ComboBox CbSttsBox)
        {
            // Translates a mode code into the combo box index. The listed codes map in order to
            // indices 0 to 24, for example 9 to 5 and 255 to 24.
            switch (DiModeStts)
            {
                case 0:
                    CbSttsBox.SelectedIndex = 0;
                    break;
                case 2:
                    CbSttsBox.SelectedIndex = 1;
                    break;
                case 3:
                    CbSttsBox.SelectedIndex = 2;
                    break;
                case 4:
                    CbSttsBox.SelectedIndex = 3;
                    break;
                case 5:
                    CbSttsBox.SelectedIndex = 4;
                    break;
                case 9:
                    CbSttsBox.SelectedIndex = 5;
                    break;
                case 10:
                    CbSttsBox.SelectedIndex = 6;
                    break;
                case 11:
                    CbSttsBox.SelectedIndex = 7;
                    break;
                case 23:
                    CbSttsBox.SelectedIndex = 8;
                    break;
                case 24:
                    CbSttsBox.SelectedIndex = 9;
                    break;
                case 29:
                    CbSttsBox.SelectedIndex = 10;
                    break;
                case 31:
                    CbSttsBox.SelectedIndex = 11;
                    break;
                case 32:
                    CbSttsBox.SelectedIndex = 12;
                    break;
                case 44:
                    CbSttsBox.SelectedIndex = 13;
                    break;
                case 48:
                    CbSttsBox.SelectedIndex = 14;
                    break;
                case 49:
                    CbSttsBox.SelectedIndex = 15;
                    break;
                case 50:
                    CbSttsBox.SelectedIndex = 16;
                    break;
                case 51:
                    CbSttsBox.SelectedIndex = 17;
                    break;
                case 52:
                    CbSttsBox.SelectedIndex = 18;
                    break;
                case 53:
                    CbSttsBox.SelectedIndex = 19;
                    break;
                case 54:
                    CbSttsBox.SelectedIndex = 20;
                    break;
                case 64:
                    CbSttsBox.SelectedIndex = 21;
                    break;
                case 72:
                    CbSttsBox.SelectedIndex = 22;
                    break;
                case 80:
                    CbSttsBox.SelectedIndex = 23;
                    break;
                case 255:
                    CbSttsBox.SelectedIndex = 24;
                    break;

                // Any code not listed leaves the current selection unchanged.
                default:
                    break;
            }
        }

        #endregion

        #region 描画可能領域の変更
        /***********************************************************************
         * @brief   描画可能領域の変更
         * @param   DclSender   ：ユーザーコントロール
         *          DclEvent    ：イベント
         * @return  なし
         **********************************************************************/
        private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // scrollViewer1 に表示されている領域の使用を取得する
            Double DdWidth = scrollViewer1.ViewportWidth;
            // Uses the same 540 x 390 minimum as the constructor, so a small viewport gets
            // scrollbars instead of a squeezed chart.
            Double DdHeight = scrollViewer1.ViewportHeight;

            // 最低の表示サイズ
            if (DdWidth < 540)
            {
                DdWidth = 540;
            }

            // 最低の表示サイズ
            if (DdHeight < 390)
            {
                DdHeight = 390;
            }

            //////////////////////////
            // グラフォーマットを作成する
            Int32 DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            Int32 DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;
            // The shown-beam count here comes from CbBeams through getShowBeamsNum. If nothing is
            // selected or the item does not parse, it is 0.
            Int32 DiShownBeam = getShowBeamsNum();

            // 引き算しないと表示サイズ＞Canvasのサイズの為、描画されない
            DclChartGraph.DdDefaultWidth = DdWidth - 1;
            DclChartGraph.DdDefaultHeight = DdHeight;
            // The chart is rebuilt at the new size. The width is set 1 pixel under the viewport so
            // the drawing fits inside the canvas.
            DclChartGraph.CreateGraph(DiBeams, DiShownBeam, CMainWindowViewModel.IsRRSensor(DiTarget));

            // 目盛りは高さを調整する
            DclChartScale.DdDefaultHeight = DdHeight;
            // Only the scale's height follows the viewport; its width stays at the 60 set in the
            // constructor.
            DclChartScale.CreateGraph();

            // 設定エリア描画情報を再描画する
            Boolean? DbOnDrag = ChkFromChart.IsChecked;
            if ((DbOnDrag == true) && (DbOnDrag != null))
            {
                // ビーム数を取得する
                CAuxEndCapLampViewModel DclThisViewModel
                                    = GetContext();
                // Repeats DrawGraph's line placement, including the 0-to-1 substitution, so the
                // range lines follow the resized chart.
                m_DiLineNum2 = Int32.Parse(DclThisViewModel.SelectedTopBeam);
                if (m_DiLineNum2 == 0)
                {
                    DclThisViewModel.SelectedTopBeam = "1";
                    m_DiLineNum2 = 1;
                }
                m_DiLineNum1 = Int32.Parse(DclThisViewModel.SelectedBottomBeam);
                if (m_DiLineNum1 == 0)
                {
                    DclThisViewModel.SelectedBottomBeam = "1";
                    m_DiLineNum1 = 1;
                }

                m_DdChartPoint1 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum1, LINE1, DiBeams);
                m_DdChartPoint2 = DclChartGraph.CreateLineForChartOfBeamNum(m_DiLineNum2 + 1, LINE2, DiBeams);

            }

        }
        #endregion

        #region グラフ描画用情報の更新・取得処理
        /***********************************************************************
         * @brief   canvasにゾーンを描画する前に情報を取得する
         * @param   なし
         * @return  TrueのときにToolTipを表示する
         **********************************************************************/
        private Boolean IsToolTipView()
        {
            // アプリケーションが非表示の場合はハンドラ対象外
            // アプリケーションがアクティブでないとき
            if (Application.Current.MainWindow == null
                  || !Application.Current.MainWindow.IsActive)
            {
                // The tooltip shows only while the main window exists and is active.
                return false;
            }

            // マウスポインターの現在のX,Yの位置
            var point = Mouse.GetPosition(this.scrollViewer1);

            // 判定条件
            if ((this.DataContext is CAuxEndCapLampViewModel) == false)
            {
                return false;
            }

            // Beam tooltips appear only in designated mode. The constructor hides that mode and
            // OnClicked shows it.
            if ((this.DataContext as CAuxEndCapLampViewModel).IsDesignatedMode != Visibility.Visible )
            {
                return false;
            }

            // 表示領域外の場合はツールチップを表示しない
            if (point.X <= 0 || point.Y <= 0)
            {
                return false;
            }
            // Bounds are strict on both sides: a pointer on the viewport's edge, or at 0, counts
            // as outside.
            if (point.X >= this.scrollViewer1.ViewportWidth ||
                point.Y >= this.scrollViewer1.ViewportHeight)
            {
                return false;
            }


            return true;

        }
        #endregion

        #region センサピッチ設定
        /***********************************************************************
        * @brief   センサピッチの変更
        * @param   DeSensorPitch    ：センサピッチ 
        * @return  なし
        **********************************************************************/
        private void SetPitch(ESensorPitch DeSensorPitch)
        {
            // Maps the sensor pitch to millimetres per beam for the chart. Only MOS30 and MOS25
            // get 20.
            switch (DeSensorPitch)
            {
                case ESensorPitch.MOS14:
                    DclChartGraph.DiPitch_mm = 10;
                    break;

                case ESensorPitch.MOS30:
                case ESensorPitch.MOS25:
                    DclChartGraph.DiPitch_mm = 20;
                    break;

                // Every other pitch value gets 10 mm, the same as MOS14.
                default:
					// 従来動作を保って10mmにしておく。
					DclChartGraph.DiPitch_mm = 10;
                    break;
            }
        }
        #endregion

        #region ビームを表示している数を取得する処理
        /***********************************************************************
        * @brief   グラフ上にビームを何本重ねて表示しているか取得する。
        * @param   
        * @return  表示中のビーム数
        **********************************************************************/
        private int getShowBeamsNum()
        {

            CAuxEndCapLampViewModel DclThisViewModel
                = (CAuxEndCapLampViewModel)this.DataContext;

            // Returns 0 when no item is selected or the item is not a number, and callers pass
            // that value straight to CreateGraph.
            Int32 DiBeams = 0;
            Boolean DbResult = false;

            int DiShownBeam = 0;

            // The selected index is used to look up the view model's ListBeams, so the combo box
            // and that list must be in the same order. With index 3 and ListBeams[3] = "16", the
            // result is 16.
            if (CbBeams.SelectedIndex >= 0)
            {
                DbResult
                    = Int32.TryParse(DclThisViewModel.ListBeams[CbBeams.SelectedIndex], out DiBeams);

                //読み取りに成功したら、そのビーム数を返す。
                if (DbResult == true)
                {
                    DiShownBeam = DiBeams;
                }
            }

            return DiShownBeam;
        }
        #endregion

        #region ビーム色チャートマウス移動
        /***********************************************************************
         * @brief   マウス移動
         * @param   DclSender     ：ユーザーコントロール
         *          DclMouseEvent ：マウスの状態
         * @return  なし
         **********************************************************************/
        private void onCanvasMouseMove(object DclSender,
                                      MouseEventArgs DclMouseEvent)
        {

            // Only acts while dragging on the chart is checked.
            Boolean? DbOnDrag = ChkFromChart.IsChecked;
            if ((DbOnDrag == true) && (DbOnDrag != null))
            {
                // SelectedBeamChart座標を取得する
                Canvas DclCanvas = DclSender as Canvas;
                Point DclPoint = DclMouseEvent.GetPosition(DclCanvas);

                // Without an active drag this only sets the cursor, using the same ±5 pixel test
                // and order as onCanvasMouseDown, so Cross shows where a click would grab a line.
                if (!m_DbIsDrag)
                {
                    if (DclPoint.X - m_DdChartPoint1 < 5 &&
                        DclPoint.X - m_DdChartPoint1 > -5)
                    {
                        // 上限設定
                        DclCanvas.Cursor = Cursors.Cross;
                    }
                    else if (DclPoint.X - m_DdChartPoint2 < 5 &&
                             DclPoint.X - m_DdChartPoint2 > -5)
                    {
                        // 下限設定
                        DclCanvas.Cursor = Cursors.Cross;
                    }
                    else if (m_DdChartPoint1 == m_DdChartPoint2)
                    {
                        // 未設定
                        DclCanvas.Cursor = Cursors.Cross;
                    }
                    else
                    {
                        DclCanvas.Cursor = null;
                    }
                    // Hover handling returns here and never reads settings or redraws.
                    return;
                }

                // ビーム数を取得する
                Int32 DiTarget
                    = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                Int32 DiBeams
                    = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiTarget).DiBeamsNum;


                // While dragging, the line follows the pointer and the field beam number is
                // updated with the same +1 rule as mouse-up. The order check and the write to the
                // view model wait until release.
                if (m_DiDrawLineNum == 1) // Running Beam
                {
                    m_DdChartPoint1 = DclChartGraph.CreateLineForChart(DclPoint.X, LINE1, DiBeams);

                    m_DiLineNum1 = DclChartGraph.GetBeamLine(m_DiDrawLineNum) + 1;
                }
                else if (m_DiDrawLineNum == 2) // Block Beam
                {
                    m_DdChartPoint2 = DclChartGraph.CreateLineForChart(DclPoint.X, LINE2, DiBeams);
                    
                    // The top line's beam is taken as GetBeamLine returns it, matching
                    // onCanvasMouseUp.
                    m_DiLineNum2 = DclChartGraph.GetBeamLine(m_DiDrawLineNum);

                }
            }
        }
        #endregion
        #endregion
    }
}
