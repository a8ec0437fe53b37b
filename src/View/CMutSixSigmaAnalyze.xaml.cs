/*
 * Shows a normal distribution graph and a histogram of T1 times taken from the view model's MUT
 * analysis rows, and fills the view model's limit, assumed and measured min/max text. A static
 * BackgroundWorker, shared by every instance, loops until cancelled, sleeping 500 ms and running
 * UpdateGraph on the UI thread. The START/STOP handler starts or cancels that worker, and each
 * instance attaches its loop in the constructor and detaches it on Unloaded. UpdateGraph collects
 * parsed times through GetGraphDataList and hands them to DrawGraph, which draws only while
 * canvasT5 is visible. Row deletion, log buttons, radio toggles, resizing and canvas clicks all
 * end in UpdateGraph.
 */
#region Using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using SDManager2.Graph;
using SDManager2.Properties;
using SDManager2.ViewModels;

#endregion //Using

namespace SDManager2.View
{
  /// <summary>
  /// MutSixSigmaAnalyze.xaml の相互作用ロジック
  /// </summary>
  //--------------------------------------------------------------------------
  /// <summary>
  /// MUT・6σ計測 View
  /// </summary>
  public partial class CMutSixSigmaAnalyze : UserControl
  {
    #region インスタンス変数 Instance Variables

    /// <summary>グラフデータ作成ワーカー・スレッド</summary>
    private static BackgroundWorker DclWorkerThred = new BackgroundWorker();

    /// <summary>T1ガウス分布グラフクラス</summary>
    private NormalDistributionGraph DclGraphT1;

    /// <summary>Histogramグラフクラス</summary>
    private Histgram DclHistGraphT1;

    #endregion //Instance Variables

    #region Constructor

    //--------------------------------------------------------
    /// <summary>
    /// グラフデータを作成するスレッド
    /// </summary>
    //--------------------------------------------------------
    private void DrawNormalDistributionGraph(object sender, DoWorkEventArgs e)
    {
      // The loop checks CancellationPending once per pass, so after CancelAsync it ends within one
      // 500 ms sleep plus one redraw.
      while (!DclWorkerThred.CancellationPending)
      {
        System.Threading.Thread.Sleep(500);
        // Invoke is synchronous, so the worker waits for each UpdateGraph to finish on the UI
        // thread before sleeping again. UpdateGraph touches canvases and DataContext, which belong
        // to the UI thread.
        this.Dispatcher.Invoke(DispatcherPriority.Normal, (System.Action)(() =>
        {
          this.UpdateGraph();
        }));
      }
    }

    //--------------------------------------------------------
    /// <summary>
    /// コンストラクタ
    /// </summary>
    //--------------------------------------------------------
    public CMutSixSigmaAnalyze()
    {
      InitializeComponent();
      //デリゲート参照作成
      CMainWindowViewModel.DclVmMutSixSigmaAnalyze.UpdateNormalDistributionGraph = this.UpdateGraph;
      // Every handler below casts DataContext back to CMutSixSigmaAnalyzeViewModel, so it must
      // stay this shared view model instance.
      this.DataContext = CMainWindowViewModel.DclVmMutSixSigmaAnalyze;

      // The graph objects must exist before UpdateGraph runs, because DrawGraph dereferences both
      // of them.
      DclGraphT1 = new NormalDistributionGraph(this.canvasT1);
      DclHistGraphT1 = new Histgram(canvasT5);
      DclGraphT1.Init();
      DclHistGraphT1.Init();
      // T1拡大グラフをデフォルト表示
      this.canvasT5.Visibility = Visibility.Visible;
      // canvasT5 was just made visible, so this first draw takes DrawGraph's drawing branch.
      UpdateGraph();

      // スレッド設定
      CMutSixSigmaAnalyze.DclWorkerThred.DoWork += this.DrawNormalDistributionGraph;
      // Without this flag, CancelAsync in StartStopBtn_Click and StopWorker would throw
      // InvalidOperationException.
      CMutSixSigmaAnalyze.DclWorkerThred.WorkerSupportsCancellation = true;
      // 画面を閉じたらこの画面のグラフ更新を外す (次の画面のグラフ更新が動くように)
      this.Unloaded += (DclSender, DclArgs) => CMutSixSigmaAnalyze.DclWorkerThred.DoWork -= this.DrawNormalDistributionGraph;
    }
    #endregion Constructor

    #region Event handling method

    //--------------------------------------------------------
    /// <summary>
    /// START/STOPボタン押下時処理
    /// </summary>
    //--------------------------------------------------------
    public void StartStopBtn_Click(object sender, RoutedEventArgs e)
    {
      // StartStop is read before OnStartStop toggles it. If it still shows the Start label, the
      // user is about to start. When IsRRSensor(0) is true, a warning is shown, and Cancel returns
      // before the view model changes state.
      CMutSixSigmaAnalyzeViewModel DclViewModel = (CMutSixSigmaAnalyzeViewModel)this.DataContext;

      // F3S/GR-R接続時
      if (DclViewModel.StartStop == Properties.Resources.SixSigma_Start)
      {
        bool bWarningCheck = CMainWindowViewModel.IsRRSensor(0);
        if (bWarningCheck)
        {
          // ユーザーキャンセル時は処理しない
          if (MessageBox.Show(Properties.Resources.SixSigma_AlartF3SGRR, "", MessageBoxButton.OKCancel) != MessageBoxResult.OK)
          {
            return;
          }
        }
      }
      // StartStop is read again after the toggle. If it now shows the Start label, measuring has
      // stopped and the worker is cancelled. Otherwise the worker is started, and the IsBusy check
      // avoids the exception RunWorkerAsync throws on a running worker.
      DclViewModel.OnStartStop();
      if (DclViewModel.StartStop == Properties.Resources.SixSigma_Start)
      {
        // CancelAsync only sets the flag, so the loop may still perform one more UpdateGraph.
        CMutSixSigmaAnalyze.DclWorkerThred.CancelAsync();
      }
      else
      {
        // ワーカーがbusyじゃない場合はスレッドを起動する
        if (!CMutSixSigmaAnalyze.DclWorkerThred.IsBusy)
        {
          CMutSixSigmaAnalyze.DclWorkerThred.RunWorkerAsync();
        }
      }
    }

    //---------------------------------------------------
    /// <summary>
    /// GET LOGボタン押下時処理
    /// </summary>
    //---------------------------------------------------
    public void GetLogBtn_Click(object sender, RoutedEventArgs e)
    {
      CMutSixSigmaAnalyzeViewModel DclViewModel = (CMutSixSigmaAnalyzeViewModel)this.DataContext;
      // ログ取得ボタン押下時の処理
      DclViewModel.OnGetLogButton();
      // Redraws from whatever rows the view model holds after handling the button.
      UpdateGraph();
    }

    //---------------------------------------------------
    /// <summary>
    /// OPEN LOGボタン押下時処理
    /// </summary>
    //---------------------------------------------------
    public void OpenLog_Click(object sender, RoutedEventArgs e)
    {
      CMutSixSigmaAnalyzeViewModel DclViewModel = (CMutSixSigmaAnalyzeViewModel)this.DataContext;
      DclViewModel.OnOpenLogButton();
      // Redraws from the rows the view model holds after opening the log.
      UpdateGraph();
    }

    #endregion //Event handling method

    #region Private method

    //------------------------------------------------
    /// <summary>
    /// グラフを更新する
    /// </summary>
    //------------------------------------------------
    private void UpdateGraph()
    {
      // Fresh lists on every call keep values from earlier redraws from accumulating.
      List<double> DlstDataT1 = new List<double>();
      List<double> DlstDataT4 = new List<double>();
      List<double> DlstDataT5 = new List<double>();

      // T1,T4リストを取得する
      GetGraphDataList(ref DlstDataT1, ref DlstDataT4, ref DlstDataT5);

      // 値を描画する
      DrawGraph(DlstDataT1, DlstDataT4, DlstDataT5);

      CMutSixSigmaAnalyzeViewModel DclViewModel = (CMutSixSigmaAnalyzeViewModel)this.DataContext;
    }

    //------------------------------------------------
    /// <summary>
    /// リスト内から値を取り出す
    /// </summary>
    //-----------------------------------------------
    private void GetGraphDataList(ref List<double> outDlstT1, ref List<double> outDlstT4, ref List<double> outDlstT5)
    {
      CMutSixSigmaAnalyzeViewModel DclViewModel = (CMutSixSigmaAnalyzeViewModel)this.DataContext;

      // T1 and T4 are parsed independently with the current culture, and text that fails TryParse
      // is skipped, so the lists can differ in length. For example, rows with T1 "12.5" and ""
      // give a T1 list of [12.5].
      foreach (var DclAnalysisData in DclViewModel.MutAnalysisDatas)
      {
        double ddT1 = 0;
        if (double.TryParse(DclAnalysisData.T1Time, out ddT1))
        {
          outDlstT1.Add(ddT1);
        }
        double ddT4 = 0;
        if (double.TryParse(DclAnalysisData.T4Time, out ddT4))
        {
          outDlstT4.Add(ddT4);
        }
      }
    }

    //--------------------------------------------------------
    /// <summary>
    /// グラフを描画する
    /// </summary>
    //-------------------------------------------------------
    private void DrawGraph(List<double> inDlstT1, List<double> inDlstT4, List<double> inDlstT5)
    {
      // Any exception ends the method silently, for instance from a non-numeric limit string or
      // SelectedSigmaValue. Graph and view model values set before that point keep their new
      // values.
      try
      {
        CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
        CMutSixSigmaAnalyzeViewModel DclViewModel = (CMutSixSigmaAnalyzeViewModel)this.DataContext;

        // These defaults remain if the operating mode matches neither case below.
        int inTMinT1 = 0;
        int inTMaxT1 = 0;
        string strMinT1 = "0";
        string strMaxT1 = "0";

        // グラフが表示中であれば
        if (this.canvasT5.Visibility == Visibility.Visible)
        {
          // T1モード
          switch ((EMutOpeMode)DclMutFunc.DeMutOpeMode)
          {
            // Both temporal-difference modes use a lower and an upper limit from the settings. The
            // limits are given in seconds and converted to truncated milliseconds, so "0.25"
            // becomes 250.
            case EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_1:
            case EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_2:
              // 下限値
              strMinT1 = DclMutFunc.DstrMutInputTimeLimMin;

              // 上限値
              strMaxT1 = DclMutFunc.DstrMutInputTimeLimMax;

              DclViewModel.SixSigma_T1minData = strMinT1;
              DclViewModel.SixSigma_T1maxData = strMaxT1;

              // T4
              DclViewModel.SixSigma_T4Data = DclMutFunc.DstrLShapedMutDelayTime;

              //最小値、最大値設定
              inTMinT1 = (int)(decimal.Parse(strMinT1) * 1000);
              inTMaxT1 = (int)(decimal.Parse(strMaxT1) * 1000);

              // 判定下限値/判定上限値
              this.DclGraphT1.SettingMinValueDisplayString = Properties.Resources.SixSigma_T1min;
              this.DclGraphT1.SettingMaxValueDisplayString = Properties.Resources.SixSigma_T1max;
              // Histogram labels are fixed English strings, unlike the graph labels, which come
              // from resources.
              this.DclHistGraphT1.strAssumedMax = "A.D. Max(s)";
              this.DclHistGraphT1.strAssumedMin = "A.D. Min(s)";
              this.DclHistGraphT1.strSettingMax = "T1 Max(s)";
              this.DclHistGraphT1.strSettingMin = "T1 Min(s)";
              break;
            // Simultaneous input mode has only an upper limit, so the minimum is set to -1 and its
            // labels are cleared.
            case EMutOpeMode.SIMULTANEOUS_INPUT_MODE:
              // 上限値
              strMaxT1 = DclMutFunc.DstrMutInputTimeLimMax;
              DclViewModel.SixSigma_T1maxData = strMaxT1;

              // 最小値、最大値設定
              this.DclGraphT1.SettingMinValueDisplayString = "";
              this.DclGraphT1.SettingMaxValueDisplayString = Properties.Resources.SixSigma_T1max;
              inTMinT1 = -1;
              inTMaxT1 = (int)(decimal.Parse(strMaxT1) * 1000);
              this.DclHistGraphT1.strAssumedMax = "A.D. Max(s)";
              this.DclHistGraphT1.strAssumedMin = "A.D. Min(s)";
              this.DclHistGraphT1.strSettingMax = "T1 Max(s)";
              this.DclHistGraphT1.strSettingMin = "";
              break;
          }

          // Both graphs receive the same millisecond limits.
          this.DclGraphT1.SettingMinValue = inTMinT1;
          this.DclGraphT1.SettingMaxValue = inTMaxT1;
          this.DclHistGraphT1.SettingMinValue = inTMinT1;
          this.DclHistGraphT1.SettingMaxValue = inTMaxT1;

          // 値をセットし描画
          this.DclGraphT1.SetData(inDlstT1);
          // The histogram reuses the mean and standard deviation from the normal distribution
          // graph's SetData, so that SetData must run first.
          this.DclHistGraphT1.DdAverage = this.DclGraphT1.DdAverage;
          this.DclHistGraphT1.DdStandardDeviation = this.DclGraphT1.DdStandardDeviation;
          // The selected sigma text becomes the multiplier k for the assumed range.
          this.DclHistGraphT1.CalcSigmaValue = double.Parse(DclViewModel.SelectedSigmaValue);
          this.DclHistGraphT1.SetData(inDlstT1);

          double ddValue = 0;

          // The assumed minimum is (mean − k·σ)/1000, converting ms to seconds. With mean 300, σ
          // 20 and k 6, this gives (300−120)/1000 = 0.18, shown as "0.18". With mean 50, the
          // result is −0.07, which is clamped to "0.00".
          ddValue = (this.DclHistGraphT1.DdAverage - this.DclHistGraphT1.DdStandardDeviation * this.DclHistGraphT1.CalcSigmaValue) / 1000;
          if (ddValue >= 0)
          {
            DclViewModel.SixSigma_AssumedminData = ddValue.ToString("F2");
          }
          else
          {
            //左側 負値対応
            DclViewModel.SixSigma_AssumedminData = (0).ToString("F2");
          }
          // The assumed maximum is not clamped: with mean 300, σ 20 and k 6, (300+120)/1000 gives
          // "0.42".
          ddValue = (this.DclHistGraphT1.DdAverage + this.DclHistGraphT1.DdStandardDeviation * this.DclHistGraphT1.CalcSigmaValue) / 1000;
          DclViewModel.SixSigma_AssumedmaxData = ddValue.ToString("F2");

          // Measured extremes come from the histogram's data, converted from ms to seconds with
          // two decimals.
          DclViewModel.SixSigma_MeasuredminData = (this.DclHistGraphT1.DdMinValue / 1000).ToString("F2");
          DclViewModel.SixSigma_MeasuredmaxData = (this.DclHistGraphT1.DdMaxValue / 1000).ToString("F2");
        }
      }
      catch (System.Exception)
      { } //例外処理
    }

    //---------------------------------------------------
    /// <summary>
    /// 削除ボタンのイベント
    /// </summary>
    //---------------------------------------------------
    private void dataGrid_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      // Only the Delete key is handled, and it removes only the selected rows.
      if (e.Key == Key.Delete)
      {
        //項目の削除のみ
        CMutSixSigmaAnalyzeViewModel DclViewModel = (CMutSixSigmaAnalyzeViewModel)this.DataContext;
        DataGrid DgDataGrid = (DataGrid)sender;

        // Indexを選択してできたＩＥＮＵＭＥＲＡＴＯＲをアレイに変換
        var DnInt = from DclRow in DgDataGrid.SelectedItems.OfType<MutAnalysisData>()
                      select DclViewModel.MutAnalysisDatas.IndexOf(DclRow);
        // Each selected row is mapped to its position in MutAnalysisDatas.
        int[] DnInts = DnInt.ToArray();

        // Indexのアレイに、渡ってきた行順を、順方向に並び替える。
        // システムからフリーズされる、デ－タグリッドでは、選択行を下から上に選択する場合と、
        // 逆順は行の順番が逆になるため、ＦｉｌｔｅｒＧｒｉｄアレイより先にアレイ順をソートを行う必要がある
        Array.Sort(DnInts);

        // Indexのアレイを、逆順に入れ替える。
        Array.Reverse(DnInts);

        // DnInts配列を元に、アレイの大きい順に削除を行う
        for (int cntnint = 0; cntnint < DnInts.Length; cntnint++)
        { 
          // Indices are removed largest first, so earlier removals never shift rows still to be
          // removed. Selected {3,1} sorts to [1,3] and reverses to [3,1], and both target rows are
          // removed. Removing 1 first would move row 3 to index 2.
          DclViewModel.MutAnalysisDatas.RemoveAt(DnInts[cntnint]);
        }
        // With no rows left, Save Log is disabled.
        if (DclViewModel.MutAnalysisDatas.Count == 0)
        {
          //全行削除した場合は、SAVE LOGDに遷移制御行う
          DclViewModel.IsEnableSaveLog = false;
        }

        // The view model recomputes its analysis, the graph is redrawn from the remaining rows,
        // and then the view is refreshed.
        DclViewModel.UpdateAnalysis();
        UpdateGraph();
        DclViewModel.UpdataView();
        // Marking the event handled keeps the DataGrid from running its own Delete handling.
        e.Handled = true;
      }
    }

    //------------------------------------------------
    /// <summary>
    /// 終了時処理
    /// </summary>
    //------------------------------------------------
    public static void StopWorker()
    {
      if (CMutSixSigmaAnalyze.DclWorkerThred == null)
      {
        return;
      }
      // Cancellation is requested only for a running worker, and the method returns without
      // waiting for the loop to end.
      if (CMutSixSigmaAnalyze.DclWorkerThred.IsBusy)
      {
        CMutSixSigmaAnalyze.DclWorkerThred.CancelAsync();
      }
    }

    //------------------------------------------------
    /// <summary>
    /// 現在の状態取得
    /// </summary>
    //------------------------------------------------
    public static bool IsWorking()
    {
      // IsWorking mirrors IsBusy, so it can still return true briefly after CancelAsync until the
      // loop exits.
      bool isWorking = false;
      if (CMutSixSigmaAnalyze.DclWorkerThred == null)
      {
        return isWorking;
      }
      if (CMutSixSigmaAnalyze.DclWorkerThred.IsBusy)
      {
        isWorking = true;
      }
      return isWorking;
    }

    private void canvasT6_MouseMove(object DclSender, MouseEventArgs DclMouseEvent)
    { }

    private void canvasT6_MouseLeave(object DclSender, MouseEventArgs DclMouseEvent)
    { }

    //------------------------------------------------
    /// <summary>
    /// MOUSEイベント
    /// </summary>
    //------------------------------------------------
    private void onCanvasMouseUp(object DclSender, MouseEventArgs DclMouseEvent)
    {
      // T1グラフが表示中であれば
      if (this.canvasT5.IsVisible)
      {
        // A click toggles canvasT5. This branch tests IsVisible, which also depends on ancestors,
        // while DrawGraph tests the Visibility property. When hidden, UpdateGraph still parses
        // rows but DrawGraph updates nothing.
        this.canvasT5.Visibility = Visibility.Hidden;
        UpdateGraph();
      }
      else
      {
        this.canvasT5.Visibility = Visibility.Visible;
        //解析する
        UpdateGraph();
      }
    }

    //------------------------------------------------
    /// <summary>
    /// ToolTipに表示する
    /// </summary>
    //------------------------------------------------
    private void canvasT5_MouseMove(object sender, MouseEventArgs e)
    {
      // The position relative to canvasT5 lets the histogram find the bar under the pointer for
      // its tooltip.
      Point DclPoint = Mouse.GetPosition(this.canvasT5);
      this.DclHistGraphT1.ShowToolTips(DclPoint);
    }
    private void canvasT5_MouseLeave(object sender, MouseEventArgs e)
    {
      this.DclHistGraphT1.CloseToolTips();
    }
    #endregion //Private method

    private void T1Checked(object sender, RoutedEventArgs e)
    {
      // The T1 option shows canvasT5, so the redraw updates the graphs and the min/max fields.
      this.canvasT5.Visibility = Visibility.Visible;
      CMutSixSigmaAnalyzeViewModel DclViewModel = (CMutSixSigmaAnalyzeViewModel)this.DataContext;
      DclViewModel.UpdateAnalysis();
      UpdateGraph();
      DclViewModel.UpdataView();
    }

    private void T4Checked(object sender, RoutedEventArgs e)
    {
      // The T4 option hides canvasT5, so DrawGraph leaves the graphs and min/max fields unchanged.
      this.canvasT5.Visibility = Visibility.Hidden;
      CMutSixSigmaAnalyzeViewModel DclViewModel = (CMutSixSigmaAnalyzeViewModel)this.DataContext;
      DclViewModel.UpdateAnalysis();
      UpdateGraph();
      DclViewModel.UpdataView();
    }

    private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
    {
      // ウインドウサイズの変更に合わせてグラフ表示エリアのサイズを変更する
      this.canvasT5.Height = e.NewSize.Height - this.canvasT5.Margin.Top - 40;
      // The canvas fills the control minus fixed margins. A 1000×600 control with a top margin of
      // 100 gives a 760-wide, 460-high canvas.
      this.canvasT5.Width = e.NewSize.Width - 240;
      CMutSixSigmaAnalyzeViewModel DclViewModel = (CMutSixSigmaAnalyzeViewModel)this.DataContext;
      DclViewModel.UpdateAnalysis();
      UpdateGraph();
      DclViewModel.UpdataView();
    }
  }
}
