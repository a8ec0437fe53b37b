/*
 * Code-behind for a user control that draws a beam chart and a side scale for the currently
 * selected sensor channel. It overlays the fixed blanking, partial blanking, reduced resolution,
 * warning, muting and designated-beam zones read from the shared setting parameters. The
 * constructor binds the shared view model, registers DrawGraph as that view model's redraw
 * callback, sizes both charts from the scroll viewer's viewport, applies the initial settings and
 * draws once. Channel, beam count and zone data are reread from CMainWindowViewModel on each call
 * rather than kept in fields, so every redraw reflects the current selection.
 */
namespace SDManager2.View
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using SDManager2.Graph;
	using SDManager2.ViewModels;

	/// <summary>
	/// FltBlanking.xaml の相互作用ロジック
	/// </summary>
	public partial class CFltBlanking : UserControl
	{

	/// <summary>
	/// チャートグラフ
	/// </summary>
	private SDManager2.Graph.ChartGraph DclChartGraph;

	/// <summary>
	/// チャートスケール
	/// </summary>
	private SDManager2.Graph.ChartScale DclChartScale;
	
		private SDManager2.ViewModels.CFltBlankingViewModel GetContext()
		{
			return (SDManager2.ViewModels.CFltBlankingViewModel)this.DataContext;
		}

		/// <summary>
		/// Minimum chart size in pixels; smaller viewport dimensions are raised to these in both
		/// the constructor and OnScrollChanged, so the chart never shrinks below 540 by 390.
		/// </summary>
		double CANVAS_WIDTH = 540;
		double CANVAS_HEIGHT = 390;

		public CFltBlanking()
		{
			this.InitializeComponent();

			// Must be assigned before the charts are set up, because SetXAxis (called from
			// InitGraphSet) reads DataContext and skips the axis choice when it is null.
			this.DataContext = CMainWindowViewModel.DclVmFltBlanking;

            // Gives the view model a way to trigger a full redraw of this control.
            CMainWindowViewModel.DclVmFltBlanking.DrawGraphCallBack = DrawGraph;

			scrollViewer1.ScrollChanged += new ScrollChangedEventHandler(OnScrollChanged);

			//ビューポートサイズ
			//ScrollViewerの表示幅
			double waight = scrollViewer1.ViewportWidth;
			//ScrollViewerの表示高さ
			double height = scrollViewer1.ViewportHeight;

			//幅は540以下にしない
			if(waight < CANVAS_WIDTH)
			{
				waight = CANVAS_WIDTH;
			}

			//高さは390以下にしない
			if(height < CANVAS_HEIGHT)
			{
				height = CANVAS_HEIGHT;
			}

			//チャートのインスタンスを取得
			this.DclChartGraph = new ChartGraph(cvsChart, waight - 10, height);
			// The graph gets the clamped width less 10, while the scale is a fixed 60 wide; with a
			// 500-pixel viewport the graph is 530 wide and 390 high.
			this.DclChartScale = new ChartScale(cvsChartS, 60, height);
	
			//グラフ設定初期化
			this.InitGraphSet();

			//センサビーム数
			int actChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
			int liInspectSensorBeamSize = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(actChannel).DiBeamsNum;

			// The first build shows beams minus one (32 beams shows 31); the DrawGraph call below
			// rebuilds with SelectedGraphBeam whenever that text parses as an integer.
			DclChartGraph.CreateGraph(liInspectSensorBeamSize, liInspectSensorBeamSize - 1, CMainWindowViewModel.IsRRSensor(actChannel));
			DclChartScale.CreateGraph();

			this.DrawGraph();
		}

		private void SetZone()
		{
			// Only configures the graph and does not call CreateGraph, so the zones appear on the
			// next build.
			int inspectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
			int liInspectSensorBeamSize = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(inspectChannel).DiBeamsNum;

			// 固定ブランキング機能設定情報取得
			SDManager2.Common.Data.CFixBlankingFunc dclFixBlanking = CMainWindowViewModel.DclSettingParameter.GetFixBlankingFunc();

			// 固定ブランキング機能0設定情報取得
			SDManager2.Common.Data.CFixBlanking dclFixBlanking_0 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(inspectChannel);

			// 固定ブランキング機能1設定情報取得
			SDManager2.Common.Data.CFixBlanking dclFixBlanking_1 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(inspectChannel);

			// 固定ブランキング機能2設定情報取得
			SDManager2.Common.Data.CFixBlanking dclFixBlanking_2 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(inspectChannel);

			// グラフに固定ブランキング範囲を設定する
			DclChartGraph.SetFixBlankZone(dclFixBlanking, dclFixBlanking_0, dclFixBlanking_1, dclFixBlanking_2);

			// 部分ブランキング機能設定情報取得
			SDManager2.Common.Data.CFltBlankingFunc dclFltBlanking = CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc();

			// 部分ブランキング設定情報取得
			SDManager2.Common.Data.CFltBlanking dclFltBlanking_0 = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(inspectChannel);
			// The partial blanking entry is marked as configured when either the partial blanking
			// or the reduced resolution flag is on for this channel.
			Boolean isSetting = CMainWindowViewModel.DbFltFunc[inspectChannel] ||
								CMainWindowViewModel.DbReducedFunc[inspectChannel];
			if(isSetting)
			{
				dclFltBlanking_0.SetFuncSetting(true);
			}
			else
			{
				dclFltBlanking_0.SetFuncSetting(false);
			}

			// グラフに部分ブランキング範囲を設定する
			DclChartGraph.SetFltBlankZone(dclFltBlanking, dclFltBlanking_0);

			//グラフにReduced機能範囲を設定する
			DclChartGraph.SetReducedResolutionZone(CMainWindowViewModel.DbReducedFunc[inspectChannel]);

			// 警告ゾーン機能設定情報取得
			SDManager2.Common.Data.CWarningZoneFunc dclWarningZone = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(inspectChannel);

			// グラフに警告ゾーンの範囲を設定する
			DclChartGraph.SetWarningZone(dclWarningZone, liInspectSensorBeamSize);

			// ミューティング機能設定情報取得
			SDManager2.Common.Data.CMutFunc dclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();

			// ミューティング範囲設定情報取得
			SDManager2.Common.Data.CMutZone dclMutSetting = CMainWindowViewModel.DclSettingParameter.GetMutZone(inspectChannel);

			// グラフにミューティングの範囲を設定する
			DclChartGraph.SetMutZone(dclMutFunc, dclMutSetting);

			// 指定ビーム監視設定情報設定情報取得
			SDManager2.Common.Data.CSpecifiedBeamSetting dclSpecifiedBeamSetting = CMainWindowViewModel.DclSettingParameter.GetSpecifiedBeamSetting(inspectChannel);
			
			// グラフに指定ビーム範囲を設定する
			DclChartGraph.SetDesignatedBeam(dclSpecifiedBeamSetting);
		}

		/// <summary>
		/// Refreshes the X-axis mode, pitch, RR offset and zones, then rebuilds both charts with
		/// the beam count from SelectedGraphBeam.
		/// </summary>
		private void DrawGraph()
		{
			//検査対象の取得
			int actChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
			//センサビーム数
			int liInspectSensorBeamSize = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(actChannel).DiBeamsNum;

			//X軸の設定
			this.SetXAxis();

			//センサピッチの設定
			SDManager2.Common.Setting.ESensorPitch eSensorPitch = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(actChannel).GetPitch();

			this.SetPitch(eSensorPitch);

			//RRセンサに応じてcolorList変更可能にするため
			DclChartGraph.SetOffsetLength(CMainWindowViewModel.IsRRSensor(actChannel));

			// ビューモデルを取得する
			SDManager2.ViewModels.CFltBlankingViewModel vmFltBlanking = this.GetContext();

			// ゾーン情報設定を設定する
			this.SetZone();

			Boolean isGraph = false;
            int showNum;
			// Text that is not an integer skips the rebuild, leaving the chart as last drawn. A
			// value of 0 means all beams: with 48 beams, showNum becomes 48 and the view model
			// text is set to "48".
			isGraph = int.TryParse(vmFltBlanking.SelectedGraphBeam, out showNum);
			if(isGraph)
			{
                if (showNum == 0)
                {
                    showNum = liInspectSensorBeamSize;
                    vmFltBlanking.SelectedGraphBeam = liInspectSensorBeamSize.ToString("D");
                }

                DclChartGraph.CreateGraph(liInspectSensorBeamSize, showNum, CMainWindowViewModel.IsRRSensor(actChannel));
                DclChartScale.CreateGraph();
            }
		}

		/// <summary>
		/// Sets display options before the first build. IsBeams is forced true after SetXAxis here,
		/// but the constructor's following DrawGraph call reapplies the view model's choice.
		/// </summary>
		private void InitGraphSet()
		{
			//検査対象の取得
			int actChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
			//センサビーム数
			int liInspectSensorBeamSize = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(actChannel).DiBeamsNum;

			//X軸の設定
			this.SetXAxis();

			//線の情報表示
			DclChartGraph.IsBeams = true;

			//縦軸単位
			DclChartGraph.IsParcent = true;
			DclChartScale.IsParcent = true;

			// グラフから設定されたかのフラグを設定する
			DclChartGraph.IsFromGraph = false;
			
			//閾値
			DclChartGraph.OnThreshold = int.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetONThreshold());
			// Thresholds arrive as strings; int.Parse throws if either is not an integer, which
			// aborts construction of the control.
			DclChartGraph.OffThreshold = int.Parse(CMainWindowViewModel.DclSettingParameter.GetOperatingRange().GetOFFThreshold());

			// ゾーン情報設定を設定する
			this.SetZone();

            DclChartGraph.SetPeakBottom(false);
        }

		//X軸の設定
		private void SetXAxis()
		{
			// Only the WIDTH_BEAM view type shows beam numbers on the X axis; any other type
			// clears IsBeams, and with no view model the current value stays.
			SDManager2.ViewModels.CFltBlankingViewModel vmFltBlanking = (SDManager2.ViewModels.CFltBlankingViewModel)this.DataContext;

			if (null != vmFltBlanking)
			{
				if (vmFltBlanking.SelectGraphViewType == SDManager2.Common.Setting.EGraphViewType.WIDTH_BEAM)
				{
					DclChartGraph.IsBeams = true;
				}
				else
				{
					DclChartGraph.IsBeams = false;
				}
			}
		}

		//Y軸の設定
		private void SetYAxis()
		{
			{
				// Percent units for both graph and scale, as InitGraphSet also sets them.
				DclChartGraph.IsParcent = true;
				DclChartScale.IsParcent = true;
			}
		}

		//表示サイズが変わった時のイベント
		private void OnScrollChanged(object sender, ScrollChangedEventArgs e)
		{
			//ビューポートサイズ
			//ScrollViewerの表示幅
			double waight = scrollViewer1.ViewportWidth;

			//ScrollViewerの表示高さ
			double height = scrollViewer1.ViewportHeight;

			//幅は540以下にしない
			if(waight < CANVAS_WIDTH)
			{
				waight = CANVAS_WIDTH;
			}

			//高さは390以下にしない
			if(height < CANVAS_HEIGHT)
			{
				height = CANVAS_HEIGHT;
			}

			//検査対象の取得
			int actChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
			//センサビーム数
			int liInspectSensorBeamSize = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(actChannel).DiBeamsNum;

			// Uses the combo box selection rather than SelectedGraphBeam; unlike DrawGraph, a 0
			// here is passed to CreateGraph unchanged.
			int showBeamsNum = this.getShowBeamsNum();
			
			// Width here is the viewport less 1, versus less 10 in the constructor; the scale
			// keeps its width and only follows the height.
			DclChartGraph.DdDefaultWidth = waight - 1;
			DclChartGraph.DdDefaultHeight = height;
			DclChartGraph.CreateGraph(liInspectSensorBeamSize, showBeamsNum, CMainWindowViewModel.IsRRSensor(actChannel));
			DclChartScale.DdDefaultHeight = height;
			DclChartScale.CreateGraph();
		}

		private void SetPitch(SDManager2.Common.Setting.ESensorPitch DeSensorPitch)
		{
			// Pitch in millimetres: MOS30 and MOS25 map to 20, while MOS14 and any other value map
			// to 10.
			switch(DeSensorPitch)
			{
				case SDManager2.Common.Setting.ESensorPitch.MOS14:
					DclChartGraph.DiPitch_mm = 10;
					break;
				case SDManager2.Common.Setting.ESensorPitch.MOS30:
				case SDManager2.Common.Setting.ESensorPitch.MOS25:
					DclChartGraph.DiPitch_mm = 20;
					break;
				default:
					DclChartGraph.DiPitch_mm = 10;
					break;
			}
		}

		// グラフ表示をするビーム数を取得する
		private int getShowBeamsNum()
		{
			SDManager2.ViewModels.CFltBlankingViewModel vmFltBlanking = (SDManager2.ViewModels.CFltBlankingViewModel)this.DataContext;
			int intBeam = 0;
			bool isBeams = false;
			int showBeamsNum = 0;

			// No selection (index -1) returns 0. The combo box index is used directly into
			// ListBeams, so both must have the same order and count.
			if( CbBeams.SelectedIndex >= 0 )
			{
				isBeams = int.TryParse(vmFltBlanking.ListBeams[CbBeams.SelectedIndex], out intBeam);
				
				if(isBeams)
				{
					showBeamsNum = intBeam;
				}
			}

			return showBeamsNum;
		}

        /// <summary>
        /// コンボボックス選択変更: Tag に結び付けたコマンドを実行 (表示前の初期化中は実行しない)
        /// </summary>
        private void OnSelectionChanged(object DclSender, SelectionChangedEventArgs DclEvent)
        {
            // IsLoaded keeps the command from running on selection changes raised during
            // initialisation and binding. Tag must hold an ICommand, or Execute is called on null.
            if (IsLoaded)
            {
                ((DclSender as FrameworkElement).Tag as System.Windows.Input.ICommand).Execute(null);
            }
        }

        private void onSelectRangeX(object DclSender, SelectionChangedEventArgs DclEvent)
        {
            // Redraws for a new X range selection only after the control has loaded.
            if (IsLoaded) this.DrawGraph();
        }
    }
}
