/*
 * The second graph of the muting one-data monitor: the time between the two muting inputs (T2, ms)
 * of the latest muting cycle against the fixed window drawn counterclockwise from its start value,
 * with the window's bounds written at the two ends of the sector.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SDManager2.Graph
{
    /// <summary>
    /// 入力時間差(T2)用
    /// </summary>
    class MutingSensorT2Graph : MutingSensorGraph
    {
        //----------------------------------------------------------------------
        // Methods.
        //----------------------------------------------------------------------
        /// <summary>   コンストラクタ。 </summary>
        ///
        /// <param name="inDclCanvas">      使用Canvas。 </param>
        /// <param name="inDdDiameter">     直径。 </param>
        /// <param name="inDdMaxValue">     最大値。 </param>
        public MutingSensorT2Graph(Canvas inDclCanvas, double inDdDiameter, double inDdMaxValue)
            : base(inDclCanvas, inDdDiameter, inDdMaxValue)
        {
        }

        /// <summary>   センサグラフを生成する。 </summary>
        public override void CreateMutingSensorGraph()
        {
            base.CreateMutingSensorGraph();

            if (startArcPointValue != ERROR_VALUE && endArcPointValue != ERROR_VALUE)
            {
                AddLabel();
            }
        }

        /// <summary>   扇形の両端に範囲の値のラベルを追加する。 </summary>
        private void AddLabel()
        {
            // 開始位置の値
            Label dclStartLabel = new Label();
            dclStartLabel.Content = startArcPointValue.ToString();
            dclStartLabel.Width = 47;
            dclStartLabel.Height = 24;
            dclStartLabel.HorizontalContentAlignment = HorizontalAlignment.Right;
            dclStartLabel.FontSize = 10;
            dclStartLabel.Foreground = Brushes.LightGray;
            CheckOverlapAndAddStartArcLabel(dclStartLabel);

            // 終了位置の値 (反時計回りのため左寄せ)
            Label dclEndLabel = new Label();
            dclEndLabel.Content = endArcPointValue.ToString();
            dclEndLabel.Width = 47;
            dclEndLabel.Height = 24;
            dclEndLabel.HorizontalContentAlignment = HorizontalAlignment.Left;
            dclEndLabel.FontSize = 10;
            dclEndLabel.Foreground = Brushes.LightGray;
            CheckOverlapAndAddEndArcLabel(dclEndLabel);
        }
    }
}
