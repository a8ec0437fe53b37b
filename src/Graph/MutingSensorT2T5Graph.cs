/*
 * The third graph of the muting one-data monitor: the muting time of the latest cycle (s) against
 * the muting time limit (T2 setting) as a clockwise sector from 0. The limit is written at the end
 * of the sector; it turns red when the cycle ended with a muting sequence error (flag 6).
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SDManager2.Graph
{
    /// <summary>
    /// ミューティング時間(T2/T5)用
    /// </summary>
    class MutingSensorT2T5Graph : MutingSensorGraph
    {
        //----------------------------------------------------------------------
        // Const.
        //----------------------------------------------------------------------
        /// <summary> シーケンスエラーのフラグ値 </summary>
        private const int SEQ_ERROR_FLAG = 6;

        //----------------------------------------------------------------------
        // Methods.
        //----------------------------------------------------------------------
        /// <summary>   コンストラクタ。 </summary>
        ///
        /// <param name="inDclCanvas">      使用Canvas。 </param>
        /// <param name="inDdDiameter">     直径。 </param>
        /// <param name="inDdMaxValue">     最大値。 </param>
        public MutingSensorT2T5Graph(Canvas inDclCanvas, double inDdDiameter, double inDdMaxValue)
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

        /// <summary>   扇形の終端に制限時間のラベルを追加する。 </summary>
        private void AddLabel()
        {
            Label dclEndLabel = new Label();
            dclEndLabel.Content = endArcPointValue.ToString();
            dclEndLabel.Width = 47;
            dclEndLabel.Height = 24;
            dclEndLabel.HorizontalContentAlignment = HorizontalAlignment.Right;
            dclEndLabel.FontSize = 10;

            // シーケンスエラーで終了したサイクルは赤で表示
            if (DiSeqErrorFlag == SEQ_ERROR_FLAG)
            {
                dclEndLabel.Foreground = Brushes.Red;
            }
            else
            {
                dclEndLabel.Foreground = Brushes.LightGray;
            }
            CheckOverlapAndAddEndArcLabel(dclEndLabel);
        }
    }
}
