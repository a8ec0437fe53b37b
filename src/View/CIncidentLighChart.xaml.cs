/*
 * Draws a live incident-light chart for the selected sensor channel and polls the device on a
 * background worker. The constructor registers DrawGraph and InitPeakBottomHold as view-model
 * callbacks, sizes a ChartGraph and a ChartScale to the scroll viewport, applies starting settings
 * and creates the static worker. The start/stop button requests incident light levels and then
 * starts the worker. Its loop fetches a level every 50 ms and hands all drawing to the UI thread
 * through Dispatcher.Invoke. Cancelling the worker sends an output stop request. DrawGraph
 * rebuilds axis, pitch, zone and threshold settings, but redraws directly only while the worker is
 * idle, because the loop redraws otherwise.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using SDManager2.Common;
using SDManager2.Common.Setting;
using SDManager2.Common.Data;
using SDManager2.Graph;
using SDManager2.ViewModels;
using SDManager2.ViewModels.Parameter;

namespace SDManager2.View
{
	///	<summary>
	///	IncidentLighChart.xaml の相互作用ロジック
	///	</summary>
	public partial class CIncidentLighChart : UserControl
	{
		/// <summary>
		/// Minimum canvas size. Smaller viewport dimensions are raised to these values at
		/// construction and on every scroll change, so the chart is never laid out below 540 x 390.
		/// </summary>
		private const double	CANVAS_WIDTH	= 540.0;
		private const double	CANVAS_HEIGHT	= 390.0;

		private ChartGraph	DclChartGraph;
		private ChartScale	DclChartScale;

		/// <summary>
		/// Channel seen by the previous polling pass. It starts at 15, so the first pass on any
		/// other channel resets peak/bottom hold; on channel 15 the first pass does not.
		/// </summary>
		private int	DiPreTarget = 15;

		/// <summary>
		/// One tooltip instance is reused by every polling pass. It is closed whenever the mouse
		/// test fails and when the worker finishes.
		/// </summary>
		private CBeamInfoToolTip DclTooTip = new CBeamInfoToolTip();

		/// <summary>
		/// Static, so StopWorker and IsWorking can reach it without an instance. Each new control
		/// replaces it, so those methods see only the worker of the most recently constructed
		/// control.
		/// </summary>
		public static	BackgroundWorker	m_DclWorker;
	
		/// <summary>
		///	コンストラクタ
		/// </summary>
		///	<remarks>
		///	処理概要）	コンストラクタ
		///	</remarks>
		public CIncidentLighChart()
		{
			this.InitializeComponent();
			// These callbacks let the view model ask this control to redraw the chart or reset
			// peak/bottom hold.
			CMainWindowViewModel.DclVmIncidentLightChart.DrawGraphCallBack =
				DrawGraph;
			CMainWindowViewModel.DclVmIncidentLightChart.InitPeakBottomHoldCallBack =
				InitPeakBottomHold;
			// This must come before InitGraphSet and DrawGraph, which cast DataContext to
			// CIncidentLighChartViewModel.
			this.DataContext = CMainWindowViewModel.DclVmIncidentLightChart;

			scrollViewer1.ScrollChanged +=
				new ScrollChangedEventHandler(	this.OnScrollChanged	);

			// スクロールビューサイズ取得
			double ddViewWid = scrollViewer1.ViewportWidth;
			// Before the first layout pass the viewport is usually zero, so the minimum-size clamp
			// below supplies the starting size.
			double ddViewHei = scrollViewer1.ViewportHeight;

			// 最低サイズ保証
			if ( ddViewWid < CANVAS_WIDTH )
			{
				ddViewWid = CANVAS_WIDTH;
			}
			if ( ddViewHei < CANVAS_HEIGHT )
			{
				ddViewHei = CANVAS_HEIGHT;
			}

			// The chart canvas is 10 units narrower than the viewport; with the clamped width of
			// 540 it gets 530.
			DclChartGraph =
				new ChartGraph
				(
					cvsChart,
					( ddViewWid - 10.0 ),
					ddViewHei
				);

			// The scale canvas has a fixed width of 60 and the same height as the chart.
			DclChartScale =
				new ChartScale
				(
					cvsChartS,
					60.0,
					ddViewHei
				);

			// This must run after both chart objects exist, because it sets their properties and
			// calls SetZone, which also draws the scale.
			InitGraphSet();

			// The worker must exist before DrawGraph runs below, since DrawGraph reads
			// m_DclWorker.IsBusy.
			m_DclWorker = new BackgroundWorker();
			m_DclWorker.DoWork +=
				new DoWorkEventHandler( this.OnDoWorkChart );
			m_DclWorker.RunWorkerCompleted +=
				new RunWorkerCompletedEventHandler( this.OnRunWorkerCompletedChart );
			// CancelAsync in BtnStartStop_Click and StopWorker needs this flag; without it
			// BackgroundWorker throws InvalidOperationException.
			m_DclWorker.WorkerSupportsCancellation = true;
			
			DrawGraph();
		}

		/// <summary>
		///	DoWorkイベントハンドラ
		/// </summary>
		///	<remarks>
		///	処理概要）	DoWorkイベントハンドラ
		///	</remarks>
		///	<param name="DclSender">
		///	DoWorkイベントの発生元オブジェクト
		/// </param>
		///	<param name="DclEvent">
		///	DoWorkイベントのデータ
		/// </param>
		private void OnDoWorkChart( object DclSender, DoWorkEventArgs DclEvent )
		{
			EErrorCode DeErrorCd = EErrorCode.NORMAL;

			while ( true )
			{
				// Channel and beam count are read again on every pass, so a channel change takes
				// effect on the next iteration.
				int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
				int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic( DiTarget ).DiBeamsNum;

				// 入光レベル取得
				CIncidentLightLv DclIncidentLightLv =
					CMainWindowViewModel.DclIFU.GetIncidentLightLv( DiTarget );

				// On a channel change, peak/bottom hold is reset for the new beam count on the UI
				// thread; Invoke blocks the worker until the reset is done.
				if ( DiTarget != DiPreTarget )
				{
					Dispatcher.Invoke(
						System.Windows.Threading.DispatcherPriority.Normal,
						new Action( () => DclChartGraph.InitPeakBottom( DiBeams ) ) );
					DiPreTarget = DiTarget;
				}
				
				// Only a NORMAL level is drawn. Any other code skips drawing for this pass, but
				// the loop keeps polling.
				DeErrorCd = DclIncidentLightLv.GetErrorCode();
				if ( DeErrorCd == EErrorCode.NORMAL )
				{
					// WPF elements, Mouse and the DataContext belong to the UI thread, so all of
					// this runs inside Invoke, and the worker waits for it to finish.
					Dispatcher.Invoke(
						System.Windows.Threading.DispatcherPriority.Normal,
						new Action( () =>
					{
						// グラフにデータをセット
						DclChartGraph.SetIncidentLightData( DclIncidentLightLv );

	                    int DiBeamNo;
	                    // If SelectedGraphBeam is not an integer, the last beam is used and
	                    // written back. For example, 8 beams and empty text gives beam 8 and the
	                    // text "8", so later Convert.ToInt32 calls get a number.
	                    bool DbIsSuccess = Int32.TryParse( ( DataContext as CIncidentLighChartViewModel ).SelectedGraphBeam, out DiBeamNo );
	                    if ( !DbIsSuccess )
	                    {
	                        DiBeamNo = DiBeams;
	                        ( DataContext as CIncidentLighChartViewModel ).SelectedGraphBeam = DiBeamNo.ToString( "D" );
	                    }

						// ツールチップの表示
						if ( IsToolTipView() )
						{
							// The position is taken relative to cvsChart. The tooltip is shown
							// only when GetToolTipInfo finds data at that X.
							Point DclPoint = Mouse.GetPosition( cvsChart );
							ChartGraph.ToolTipInfo DclToolTipInfo = new ChartGraph.ToolTipInfo();
							if ( DclChartGraph.GetToolTipInfo( DclPoint.X, DclToolTipInfo ) )
							{
								DclTooTip.ViewToolTip( DclPoint, DclToolTipInfo );
							}
						}
						else
						{
							DclTooTip.IsClose();
						}

						DclChartGraph.CreateGraph( DiBeams, DiBeamNo, CMainWindowViewModel.IsRRSensor( DiTarget ) );
						DclChartScale.CreateGraph();
					} ) );
				}

				// Cancellation is checked after the draw. A cancel that arrives during the sleep
				// is seen only after one more fetch and draw. The output stop request is sent
				// before the loop exits.
				if ( ( (BackgroundWorker)DclSender ).CancellationPending == true )
				{
					DeErrorCd = CMainWindowViewModel.DclIFU.RequestOutputaStop();	// CH出力停止要求
					break;
				}

				// 50msスリープ
				Thread.Sleep( 50 );
			}
		}

		/// <summary>
		///	RunWorkerCompleted処理
		/// </summary>
		///	<remarks>
		///	処理概要）	RunWorkerCompleted処理
		///	</remarks>
		private void OnRunWorkerCompletedChart( object DclSender, RunWorkerCompletedEventArgs DclEvent )
		{
			if ( m_DclWorker.IsBusy == true )
			{
				m_DclWorker.Dispose();
			}
			// 異常終了時は出力停止を要求する
			if ( DclEvent.Error != null )
			{
				// An exception thrown in the loop arrives here as Error. The loop's own stop
				// request runs only on cancellation, so it is sent here instead.
				CMainWindowViewModel.DclIFU.RequestOutputaStop();
			}
			( DataContext as CIncidentLighChartViewModel ).BtnName = Properties.Resources.IncidentLight_Start;

			// The tooltip is closed because nothing updates it once the loop has ended.
			DclTooTip.IsClose();
		}

		/// <summary>
		///	グラフ描画
		/// </summary>
		///	<remarks>
		///	処理概要）	グラフ描画
		///	</remarks>
		private void DrawGraph()
		{
			// 追従軸設定
			SetXAxis();

			// 目盛モード設定
			SetYAxis();

			// Beam count and pitch come from the sensor settings of the currently selected
			// channel.
			int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
			int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic( DiTarget ).DiBeamsNum;
			ESensorPitch DeSensorPitch = CMainWindowViewModel.DclSettingParameter.GetSensorBasic( DiTarget ).GetPitch();
			
			// ビーム間隔設定
			SetPitch( DeSensorPitch );

			// RおよびXY判定
            DclChartGraph.SetOffsetLength( CMainWindowViewModel.IsRRSensor( DiTarget ) );

			// 各設定ゾーン設定
			SetZone();

			// しきい値設定
			DclChartGraph.OnThreshold = Int32.Parse( CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetONThreshold() );
			// The thresholds are stored as strings; Int32.Parse throws FormatException on text
			// that is not numeric.
			DclChartGraph.OffThreshold = Int32.Parse( CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetOFFThreshold() );

			// ピークボトムホールドの有効化/無効化
			DclChartGraph.SetPeakBottom( ( DataContext as CIncidentLighChartViewModel ).IsShowChecked );

			// While the worker runs, the loop redraws every 50 ms, so a direct redraw is done only
			// when it is idle.
			if ( !m_DclWorker.IsBusy )
			{
				int DiSelectedBeamNo = Convert.ToInt32( CMainWindowViewModel.DclVmIncidentLightChart.SelectedGraphBeam );
				// The selected beam is clamped to the beam count. For example, beam 16 selected
				// after a switch to an 8-beam sensor becomes 8, and the view model text is
				// rewritten to "8".
				if ( DiSelectedBeamNo > DiBeams )
				{
					DiSelectedBeamNo = DiBeams;
					CMainWindowViewModel.DclVmIncidentLightChart.SelectedGraphBeam = DiBeams.ToString( "D" );
				}

				// グラフ生成
				DclChartGraph.CreateGraph(
					DiBeams,
					DiSelectedBeamNo,
					CMainWindowViewModel.IsRRSensor( DiTarget ) );
				DclChartScale.CreateGraph();
			}
		}

		/// <summary>
		///	ピークボトムホールド描画
		/// </summary>
		///	<remarks>
		///	処理概要）	ピークボトムホールド描画
		///	</remarks>
		private void InitPeakBottomHold()
		{
			int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
			int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic( DiTarget ).DiBeamsNum;

			// The view model calls this through the callback registered in the constructor; it
			// resets hold data for the current channel's beam count.
			DclChartGraph.InitPeakBottom( DiBeams );
		}

		/// <summary>
		///	エリア設定
		/// </summary>
		///	<remarks>
		///	処理概要）	エリア設定
		///	</remarks>
		private void SetZone()
		{
			// Zone settings are fetched per channel, except for the function objects, and each one
			// is passed to the chart.
			int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
			int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic( DiTarget ).DiBeamsNum;

			CFixBlankingFunc DclFixBlankingFunc = CMainWindowViewModel.DclSettingParameter.GetFixBlankingFunc();

            // 何かファイル読み込みを行っているか
            if ( CMainWindowViewModel.DclAppInfo.DeReadState == ReadState.NO_READ && CMainWindowViewModel.DclAppInfo.IsFileRead == false)
            {
                // Only when no read state is active and no file has been read is the fixed
                // blanking function switched off, on the object the getter returns, before it
                // reaches the chart.
                DclFixBlankingFunc.SetFixBlankingFunc( false );
            }

            Common.Data.CFixBlanking DclFixBlanking_0 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0( DiTarget );
            Common.Data.CFixBlanking DclFixBlanking_1 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1( DiTarget );
            Common.Data.CFixBlanking DclFixBlanking_2 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2( DiTarget );
			DclChartGraph.SetFixBlankZone(
				DclFixBlankingFunc,
				DclFixBlanking_0,
				DclFixBlanking_1,
				DclFixBlanking_2 );

			// フレキシブルブランキング
			CFltBlankingFunc DclFltBlankingFunc = CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc();
			Common.Data.CFltBlanking DclFltBlanking_0 = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0( DiTarget );
			// Flexible blanking is enabled when either the flexible or the reduced-resolution flag
			// for this channel is set; both arrays are indexed by channel number.
			if ( CMainWindowViewModel.DbFltFunc[DiTarget] || CMainWindowViewModel.DbReducedFunc[DiTarget] )
			{
				DclFltBlanking_0.SetFuncSetting( true );
			}
			else
			{
				DclFltBlanking_0.SetFuncSetting( false );
			}

            // 何かファイル読み込みを行っているか
            if ( CMainWindowViewModel.DclAppInfo.DeReadState == ReadState.NO_READ && CMainWindowViewModel.DclAppInfo.IsFileRead == false)
            {
				DclFltBlankingFunc.SetFltBlankingFunc( false );
            }
			
			DclChartGraph.SetFltBlankZone(
				DclFltBlankingFunc,
				DclFltBlanking_0 );

			DclChartGraph.SetReducedResolutionZone(
				CMainWindowViewModel.DbReducedFunc[DiTarget] );

			CWarningZoneFunc DclWarningZoneFunc = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc( DiTarget );

            // 何かファイル読み込みを行っているか
			//	ホライズナルのみ有効
            if (    (CMainWindowViewModel.DclAppInfo.DeReadState == ReadState.NO_READ) 
                 && (CMainWindowViewModel.DclAppInfo.IsFileRead == false             )
		         && (DclWarningZoneFunc.GetWarningZoneType() == EWarningZoneType.DISABLED )  )
            {
				DclWarningZoneFunc.SetWarningZoneType( EWarningZoneType.DISABLED );
            }

			// The warning zone is drawn using the channel's beam count.
			DclChartGraph.SetWarningZone(
				DclWarningZoneFunc,
				DiBeams );

			CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();

            // 何かファイル読み込みを行っているか
            if ( CMainWindowViewModel.DclAppInfo.DeReadState == ReadState.NO_READ && CMainWindowViewModel.DclAppInfo.IsFileRead == false )
            {
                DclMutFunc.DbMutSetting = false;
            }

			CMutZone DclMutZone = CMainWindowViewModel.DclSettingParameter.GetMutZone( DiTarget );
			DclChartGraph.SetMutZone( DclMutFunc, DclMutZone );

			CSpecifiedBeamSetting DclSpecifiedBeamSetting =
				CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting( DiTarget );

            // 何かファイル読み込みを行っているか
            if ( CMainWindowViewModel.DclAppInfo.DeReadState == ReadState.NO_READ && CMainWindowViewModel.DclAppInfo.IsFileRead == false )
            {
				DclSpecifiedBeamSetting.SetFuncSetting( false );
            }
			
			DclChartGraph.SetDesignatedBeam( DclSpecifiedBeamSetting );
			// The scale is redrawn after all zones are set.
			DclChartScale.CreateGraph();
		}

		/// <summary>
		///	ビーム間隔設定
		/// </summary>
		///	<remarks>
		///	処理概要）	ビーム間隔設定
		///	</remarks>
		///	<param name="DeSensorPitch">
		///	センサピッチ
		/// </param>
		private void SetPitch( ESensorPitch DeSensorPitch )
		{
			// MOS14 and any pitch not listed map to 10 mm; MOS30 and MOS25 map to 20 mm.
			switch ( DeSensorPitch )
			{
				case ESensorPitch.MOS14:
					DclChartGraph.DiPitch_mm = 10;
					break;
				case ESensorPitch.MOS30:
				case ESensorPitch.MOS25:
					DclChartGraph.DiPitch_mm = 20;
					break;
				default:
					DclChartGraph.DiPitch_mm = 10;
					break;
			}
		}

		/// <summary>
		///	縦軸タイプの設定
		/// </summary>
		///	<remarks>
		///	処理概要）	縦軸タイプの設定
		///	</remarks>
		private void SetYAxis()
		{
			// Chart and scale get the same percent flag so that the scale labels match the bars.
			// The view model's visibility flags switch between the percent and level labels.
			if ( ( DataContext as CIncidentLighChartViewModel ).SelectGraphYAxisType.Equals( EGraphYAxisType.YAXIS_PERCENT ) )
			{
				DclChartGraph.IsParcent = true;
				DclChartScale.IsParcent = true;
				( DataContext as CIncidentLighChartViewModel ).IsVisiblePar = Visibility.Visible;
				( DataContext as CIncidentLighChartViewModel ).IsVisibleLevel = Visibility.Hidden;
			}
			else
			{
				DclChartGraph.IsParcent = false;
				DclChartScale.IsParcent = false;
				( DataContext as CIncidentLighChartViewModel ).IsVisiblePar = Visibility.Hidden;
				( DataContext as CIncidentLighChartViewModel ).IsVisibleLevel = Visibility.Visible;
			}
		}

		/// <summary>
		///	横軸タイプの設定
		/// </summary>
		///	<remarks>
		///	処理概要）	横軸タイプの設定
		///	</remarks>
		private void SetXAxis()
		{
			// WIDTH_BEAM selects the beam-number axis; every other view type clears IsBeams.
			if ( ( DataContext as CIncidentLighChartViewModel ).SelectGraphViewType.Equals( EGraphViewType.WIDTH_BEAM ) )
			{
				DclChartGraph.IsBeams = true;
			}
			else
			{
				DclChartGraph.IsBeams = false;
			}
		}

		/// <summary>
		///	グラフ設定の初期化
		/// </summary>
		///	<remarks>
		///	処理概要）	グラフ設定の初期化
		///	</remarks>
		private void InitGraphSet()
		{
			int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
			int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic( DiTarget ).DiBeamsNum;

			// These are fixed defaults that ignore the view model. The DrawGraph call at the end
			// of the constructor then applies the selected axis types through SetXAxis and
			// SetYAxis.
			DclChartGraph.IsBeams = true;
			DclChartGraph.IsParcent = true;
			DclChartGraph.IsFromGraph = false;
			DclChartGraph.OnThreshold = Int32.Parse( CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetONThreshold() );
			DclChartGraph.OffThreshold = Int32.Parse( CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetOFFThreshold() );
			// The combo index is zero-based, so 8 beams selects index 7.
			CbBeams.SelectedIndex = ( DiBeams - 1 );
			SetZone();
			DclChartGraph.SetPeakBottom( ( DataContext as CIncidentLighChartViewModel ).IsShowChecked );

		}

		/// <summary>
		///	監視処理開始
		/// </summary>
		///	<remarks>
		///	処理概要）	監視処理開始
		///	</remarks>
		private void StartMonitoring()
		{
			EErrorCode DeErrorCd = EErrorCode.NORMAL;
			// The thresholds are refreshed before each start, so settings changed while the chart
			// was idle are applied.
			DclChartGraph.OnThreshold = Int32.Parse( CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetONThreshold() );
			DclChartGraph.OffThreshold = Int32.Parse( CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetOFFThreshold() );

			// The worker starts only if the level request returns NORMAL. On any other code, the
			// button text stays unchanged.
			DeErrorCd = CMainWindowViewModel.DclIFU.RequestIncidentLightLv();
			if ( DeErrorCd == EErrorCode.NORMAL )
			{
				// 非同期処理開始
				m_DclWorker.RunWorkerAsync();
				( DataContext as CIncidentLighChartViewModel ).BtnName = Properties.Resources.IncidentLight_Stop;
			}
		}

		///	<summary>
		///	BtnStart クリック処理
		///	</summary>
		///	<param name="sender">
		///	送信元オブジェクト
		/// </param>
		///	<param name="e">
		///	クリックイベントオブジェクト
		/// </param>
		private void BtnStartStop_Click( object sender, RoutedEventArgs e )
		{
			if ( m_DclWorker.IsBusy == true )
			{
				// CancelAsync only signals the loop. It ends later, and OnRunWorkerCompleted sets
				// the button text again.
				m_DclWorker.CancelAsync();
				( DataContext as CIncidentLighChartViewModel ).BtnName = Properties.Resources.IncidentLight_Start;
			}
			else
			{
                //本体情報取得が未完了であれば取得を行う
				if ( CMainWindowViewModel.DclAppInfo.DbIsMonitoring == false )
				{
					//排他制御を行う関数をコールバックする
					CMainWindowViewModel.UpdateMonitorFuncDelegate();
				}
                
                //本体情報取得が完了+上記で完了した主処理のフラグを確認
                if ( CMainWindowViewModel.DclAppInfo.DbIsMonitoring == true )
                {
                    // The flag is checked again after the update call, so monitoring starts only
                    // if device information is now available.
                    StartMonitoring();
                }

			}
		}

		/// <summary>
		///	Scroll変更処理
		/// </summary>
		///	<remarks>
		///	処理概要）	Scroll変更処理
		///	</remarks>
		///	<param name="sender">
		///	送信元オブジェクト
		/// </param>
		///	<param name="e">
		///	ScrollChanged発生時イベントオブジェクト
		/// </param>
		private void OnScrollChanged( object sender, ScrollChangedEventArgs e )
		{
			// スクロールビューサイズ取得
			double ddViewWid = scrollViewer1.ViewportWidth;
			// The same minimum-size clamp as in the constructor.
			double ddViewHei = scrollViewer1.ViewportHeight;

			// 最低サイズ保証
			if ( ddViewWid < CANVAS_WIDTH )
			{
				ddViewWid = CANVAS_WIDTH;
			}
			if ( ddViewHei < CANVAS_HEIGHT )
			{
				ddViewHei = CANVAS_HEIGHT;
			}
			int DiTarget = CMainWindowViewModel.DclAppInfo.DISelectChannel;
			int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic( DiTarget ).DiBeamsNum;
            // Convert.ToInt32 throws FormatException on text that is not numeric.
            int DiSelectedBeamNo = Convert.ToInt32( CMainWindowViewModel.DclVmIncidentLightChart.SelectedGraphBeam );

			// On a resize the chart width is the viewport width less 1.
			DclChartGraph.DdDefaultWidth = ddViewWid - 1;
			DclChartGraph.DdDefaultHeight = ddViewHei;

			DclChartGraph.CreateGraph(
				DiBeams, DiSelectedBeamNo,
				CMainWindowViewModel.IsRRSensor( DiTarget ) );

			DclChartScale.DdDefaultHeight = ddViewHei;
			DclChartScale.CreateGraph();
		}

		/// <summary>
		///	ワーカー停止処理
		///		WARNING!!	当クラスでは使用禁止
		///		<br />※ 監視停止処理を行ってください。
		/// </summary>
		public	static	void	StopWorker()
		{
			// This only requests cancellation; the worker may still be running on return, which
			// IsWorking reports. The null check covers calls made before any control is
			// constructed.
			if ( m_DclWorker != null && m_DclWorker.IsBusy == true )
			{
				m_DclWorker.CancelAsync();
			}
		}

		public	static	bool	IsWorking()
		{
			// True only while a worker exists and is busy.
			bool DbWorking = false;

			if ( m_DclWorker != null && m_DclWorker.IsBusy == true )
			{
				DbWorking = true;
			}

			return	DbWorking;
		}

		/// <summary>
		///	コンボボックス選択変更: Tag に結び付けたコマンドを実行 (表示前の初期化中は描画しない)
		/// </summary>
		private void OnSelectionChanged( object sender, SelectionChangedEventArgs e )
		{
			// SelectionChanged can fire while the XAML is being initialized, before the control is
			// loaded; such changes run no command. Tag must hold an ICommand.
			if ( IsLoaded )
			{
				( ( sender as FrameworkElement ).Tag as ICommand ).Execute( null );
			}
		}

		/// <summary>
		///	ツールチップ表示判定
		/// </summary>
		/// <returns>
		///	判定結果
		///	<br />true  : 表示する
		///	<br />false : 表示しない
		/// </returns>
		private bool IsToolTipView()
		{
			// メインウィンドウ情報が取得できなかった場合は表示しない
			if ( Application.Current.MainWindow == null )
			{
				return false;
			}

			// メインウィンドウのフォーカスがない場合は表示しない
			if ( Application.Current.MainWindow.IsActive == false )
			{
				return false;
			}

			// マウスの有効範囲の座標取得
			Point DclTooltipPoint = Mouse.GetPosition( scrollViewer1 );

			// Points on or beyond any viewport edge hide the tooltip. Coordinates are relative to
			// scrollViewer1, so the exact top-left point (0,0) is also excluded.
			if ( DclTooltipPoint.X <= 0.0 ||
				DclTooltipPoint.Y <= 0.0 ||
				DclTooltipPoint.X >= scrollViewer1.ViewportWidth ||
				DclTooltipPoint.Y >= scrollViewer1.ViewportHeight )
			{
				return false;
			}

			return true;
		}
	}
}
