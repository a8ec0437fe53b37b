/*
 * Adds start and end labels and an out-of-range tooltip to the round gauge drawn by
 * MutingSensorGraph. CreateMutingSensorGraph lets the base redraw everything, which also runs this
 * class's SetToolTip, and then places the two labels when both sector values parsed. The tooltip
 * appears only when the needle value lies outside the start-to-end range and the monitor view
 * model's ValueSpeedOfLine text parses as a number. Its message embeds lineValue times that number
 * times 100.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SDManager2.ViewModels;
using SDManager2.Properties;

namespace SDManager2.Graph
{
    /// <summary>
    /// タコメータ用
    /// </summary>
    class MutingSensorT1Graph : MutingSensorGraph
    {
        //----------------------------------------------------------------------
        // Methods.
        //----------------------------------------------------------------------
        /// <summary>   コンストラクタ。 </summary>
        ///
        /// <param name="inDclCanvas">      使用Canvas。 </param>
        /// <param name="inDdDiameter">     直径。 </param>
        /// <param name="inDdMaxValue">     最大値。 </param>
        public MutingSensorT1Graph(Canvas inDclCanvas, double inDdDiameter, double inDdMaxValue)
            : base(inDclCanvas, inDdDiameter, inDdMaxValue)
        {
            DclCanvas = inDclCanvas;
            diameter = inDdDiameter;
            radius = inDdDiameter / 2.0;
            maxValue = inDdMaxValue;
        }

        /// <summary>   センサグラフを生成する。 </summary>
        public override void CreateMutingSensorGraph()
        {
            base.CreateMutingSensorGraph();

            // Same condition the base uses for drawing the sector, so labels appear only together
            // with it; they are added last and draw on top.
            if (startArcPointValue != ERROR_VALUE && endArcPointValue != ERROR_VALUE)
            {
                AddLabel();
            }
        }

        /// <summary>   ラベルを追加する。 </summary>
        private void AddLabel()
        {
            // 開始ときの値生成
            Label dclStartLabel = new Label();
            dclStartLabel.Content = Resources.OneData_TachoT1_StartPoint;
            // A fixed Width and Height are needed because AddArcLabel scales its offsets by them.
            dclStartLabel.Width = 47;
            dclStartLabel.Height = 24;
            dclStartLabel.HorizontalContentAlignment = HorizontalAlignment.Left;
            dclStartLabel.FontSize = 10;
            dclStartLabel.Foreground = Brushes.LightGray;
            CheckOverlapAndAddStartArcLabel(dclStartLabel);

            // 終了時の値生成
            Label dclEndLabel = new Label();
            dclEndLabel.Content = Resources.OneData_TachoT1_EndPoint;

            // 最近の測定表示値の下に記述する為、値の大きさは固定のものを設定
            dclEndLabel.Width = 47;
            dclEndLabel.Height = 24;
            dclEndLabel.HorizontalContentAlignment = HorizontalAlignment.Right;
            dclEndLabel.FontSize = 10;
            dclEndLabel.Foreground = Brushes.LightGray;
            CheckOverlapAndAddEndArcLabel(dclEndLabel);
        }

        /// <summary>
        /// ツールチップを表示
        /// 開始～終了の扇形範囲より最近の測定値が超えた場合に表示 
        /// 最近の測定値が取得できていない場合は表示しない
        /// </summary>
        override protected void SetToolTip()
        {
            bool isSeqErr = false;
            double ddValue = 0;

            // 最近の測定値があるときのみ
            if (double.TryParse(CMainWindowViewModel.DclVmMutOneDataMonitor.ValueSpeedOfLine, out ddValue))
            {
                // Despite the name, this flag only records that the monitored value parsed.
                isSeqErr = true;
            }

            // タコが接触している？
            if (lineValue != 0)
            {
                // [始動回転数..停止回転数]の範囲外の場合
                if ((lineValue < startArcPointValue) || (endArcPointValue <= lineValue))
                {
                    // The range counts the start value as inside and the end value as outside. A
                    // needle left at -1 after a failed parse also passes the non-zero check and
                    // counts as below any start above -1.
                    if (isSeqErr)
                    {
                        // ツールチップセットして終了
                        DclToolTip.Content = GetToolTipString();
                        // The shared ToolTip instance is reused and only its Content is replaced.
                        DclCanvas.ToolTip = DclToolTip;

                        // Returning here skips the reset below, which would otherwise clear the
                        // tooltip.
                        return;
                    }
                }
            }
            // In every other case the tooltip is removed from the canvas.
            DclCanvas.ToolTip = null;
        }

        /// <summary>
        /// ツールチップ表示文字列生成して返す
        /// </summary>
        private string GetToolTipString()
        {
            string dstr = "";

            // 最適プロジェクト距離取得
            string dstrOptimalPrjDistance = GetOptimalDistance().ToString();

            // 停止回転数以下か？
            if (endArcPointValue <= LineValue)
            {
                // The over-range case is checked first, so when start exceeds end and both tests
                // hold, this message wins.
                dstr = string.Format(Resources.OneData_TachoT1_ToolTip_Main_Over, dstrOptimalPrjDistance);
            }
            // 始動回転数以上か？
            else if (LineValue < startArcPointValue)
            {
                dstr = string.Format(Resources.OneData_TachoT1_ToolTip_Main_Less, dstrOptimalPrjDistance);
            }

            // An in-range needle matches neither branch and gives an empty string, though
            // SetToolTip only calls this when one branch holds.
            return dstr;
        }

        /// <summary>
        /// 最適プロジェクト距離の取得
        /// </summary>
        private double GetOptimalDistance()
        {
            // Its return value is not used here.
            CMainWindowViewModel.DclSettingParameter.GetMutFunc();

            //測定値
            double ddValue = 0;

            // A failed parse leaves ddValue at 0, which makes the result 0.
            double.TryParse(CMainWindowViewModel.DclVmMutOneDataMonitor.ValueSpeedOfLine, out ddValue);

            double dblResult = 0;
            // E.g. lineValue 2 and a monitored 1.5 give 2*1.5*100 = 300; the caller formats it
            // with the current culture.
            dblResult = lineValue * (ddValue * 1) * 100;

            return dblResult;
        }
    }
}
