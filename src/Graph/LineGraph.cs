/*
 * Computes the layout of a normal-distribution graph on a WPF Canvas, using the canvas and default
 * size stored by the constructor. CreateGraph clears the canvas, then adds a light gray frame
 * inside fixed margins and a dashed vertical center line. CreateLine turns each value into a point
 * whose y is the normal density at that value, with both coordinates scaled by 100. It sorts the
 * points by y and then by x, and maps each pair of neighbouring x values to canvas X positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Forms;

namespace SDManager2.Graph
{
    public class LineGraph
    {
        //----------コンストラクタ------------
        public LineGraph(Canvas inCanvas, Double inDefaultWidth, Double inDefaultHeight)
        {
            //受け取った数値を設定
            canvas = inCanvas;
            DdDefaultWidth = inDefaultWidth;
            DdDefaultHeight = inDefaultHeight;
        }

        /// <summary>
        /// Ascending order by ydata, so after this sort the largest density sits at the last index.
        /// </summary>
        static Comparison<Elements> SortYVal = delegate(Elements a, Elements b)
        {
            return a.ydata.CompareTo(b.ydata);
        };

        static Comparison<Elements> SortXVal = delegate(Elements a, Elements b)
        {
            return a.xdata.CompareTo(b.xdata);
        };

        private Canvas canvas;
        Double DdMargin = 10;//外周の余白
        Double DdGraphBottom = 30;//グラフ下部の余白
        Double DdDefaultHeight;//デフォルトの高さ
        Double DdDefaultWidth;//デフォルトの横幅

        /// <summary>
        /// グラフのベースの作成をする
        /// </summary>
        public void CreateGraph()
        {
            //一旦描画してあるものをクリアする
            canvas.Children.Clear();

            //グラフの描画のフレームを作る
            System.Windows.Shapes.Rectangle DrWaku = new System.Windows.Shapes.Rectangle();
            // SetBottom measures from the canvas bottom; with width 400 and height 300 the frame
            // is 380 by 260, 10 from the left and 30 from the bottom, so its top is 10 from the
            // top.
            Canvas.SetBottom(DrWaku, DdGraphBottom);
            Canvas.SetLeft(DrWaku, DdMargin);
            DrWaku.Width = DdDefaultWidth - DdMargin * 2;
            DrWaku.Height = DdDefaultHeight - (DdGraphBottom + DdMargin);

            DrWaku.Stroke = System.Windows.Media.Brushes.LightGray;
            DrWaku.StrokeThickness = 0.5;
            canvas.Children.Add(DrWaku);

            //真ん中のラインを描画する
            System.Windows.Shapes.Line LnWaku = new System.Windows.Shapes.Line();
            // Runs from the frame's bottom edge up to the top margin at half the width, for
            // example X 200 when the width is 400.
            LnWaku.Y1 = DdDefaultHeight - DdGraphBottom;
            LnWaku.Y2 = DdMargin;
            LnWaku.X1 = DdDefaultWidth / 2;
            LnWaku.X2 = DdDefaultWidth / 2;
            LnWaku.Stroke = System.Windows.Media.Brushes.LightGray;
            canvas.Children.Add(LnWaku);

            //点線のパターンを作成する
            var dc = new DoubleCollection();
            // This gives 5 units drawn and 2 units blank, in multiples of the stroke thickness;
            // the line is already on the canvas, but the pattern still applies to it.
            dc.Add(5);
            dc.Add(2);
            LnWaku.StrokeDashArray = dc;
        }

        

        /// <param name="DlstData">線を生成するデータ群</param>
        public void CreateLine(List<double> DlstData, double average, double stanDeviation)
        {
            List<Elements> _list = new List<Elements>();

            // Density is exp(-(d-average)²/(2σ²))/(σ√(2π)); for d equal to average and σ 1 it is
            // about 0.3989, stored as 39.89, while a zero σ gives NaN.
            for (int i = 0; i < DlstData.Count(); i++)
            {
                //データの格納
                double data = DlstData[i];
                //正規分布の式で、そのデータの座標値を算出する

                //Y座標
                double y_count = (1 / (Math.Sqrt(2 * Math.PI) * stanDeviation)) *
                                Math.Exp(-(data - average) * (data - average) / (2 * stanDeviation * stanDeviation));

                //要素の追加
                _list.Add(new Elements { xdata = (data) * 100, ydata = (y_count * 100)});
            }

            //ソートをする
            _list.Sort(SortYVal);

            //Y座標の最大値を取得する
            double _maxY = _list.Count > 0 ? _list[_list.Count - 1].ydata / 100 : 0;

            //ソートをする
            _list.Sort(SortXVal);

            //ループカウンタを取得する
            for (int i = 0; i < _list.Count - 1; i++)
            {
                var line = new System.Windows.Shapes.Line();
                // Dividing by 100 restores the value; with width 400 and σ 1, a value of 1.5 maps
                // to 150/100*400/8 = 75.
                line.X1 = ((_list[i].xdata) / 100*DdDefaultWidth) / (8* stanDeviation);
                line.X2 = ((_list[i + 1].xdata) / 100*DdDefaultWidth) / (8 * stanDeviation);
            }
        }
    }
}
