/*
 * Draws the Y-axis labels of a chart onto a WPF Canvas, picking one of two fixed label sets by
 * IsParcent: percentages up to 500 or levels up to 3000. CreateGraph empties the canvas and sizes
 * it to the stored default size, then calls DrawScale. DrawScale maps each label value linearly
 * onto the height above a fixed 130-unit bottom band and pins the text to the canvas's right edge.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media;

namespace SDManager2.Graph {
    public class ChartScale
    {
        //----------------------------------------------------------------------
        // Variables.
        //----------------------------------------------------------------------
        /// <summary>グラフ下部のマージン</summary>
        private const double UNDER_MARGIN = 25;

        /// <summary>グラフの下部と0%が重なる点</summary>
        private const double GRAPH_BOTTOM = 130;

        /// <summary>最大 500%</summary>
        private const double MAX_PERCENT = 500;

        /// <summary>最大値 3000mg/m2</summary>
        private const double MAX_LEVEL = 3000;

        /// <summary>
        /// Every label is added to this canvas; CreateGraph also resizes it.
        /// </summary>
        private Canvas canvas;

        public double DdDefaultWidth;
        public double DdDefaultHeight;

        public bool IsParcent { get; set; }


        /// <summary> Y 軸の値(%) </summary>
        private List<double> YAsixParcent = new List<double>() { 500.0, 400.0, 300.0, 200.0, 100.0, 50.0 };

        /// <summary> Y 軸の値(mg/m2) </summary>
        private List<double> YAsixLevel = new List<double>() { 3000.0, 2800.0, 2400.0, 1600.0, 800.0, 400.0 };

        //----------------------------------------------------------------------
        // Methods.
        //----------------------------------------------------------------------
        public ChartScale(Canvas inCanvas, double inDefaultWidth, double inDefaultHeight)
        {
            this.canvas = inCanvas;
            DdDefaultWidth = inDefaultWidth;
            DdDefaultHeight = inDefaultHeight;

            // Percent labels are the default until a caller sets this to false before drawing.
            IsParcent = true;
        }


        public void CreateGraph()
        {
            // Clearing first keeps repeated CreateGraph calls from stacking a second set of
            // labels, since DrawScale on its own only adds.
            canvas.Children.Clear();

            // 座標
            canvas.Width = DdDefaultWidth;
            canvas.Height = DdDefaultHeight;

            DrawScale();
        }

        /// <summary>
        /// グラフラベルの描画
        /// </summary>
        public void DrawScale()
        {
            // The first label sits exactly on its computed height; every later one is lifted 8
            // units, because ddMargin becomes 8 after the first pass.
            double ddMargin = 0;
            double ddBases;

            if (IsParcent)
            {
                // Pixels per 100 percent, e.g. height 330 gives (330-130)/5 = 40, so 500 lands at
                // top 0 and 400 at 200-160-8 = 32.
                ddBases = (DdDefaultHeight - GRAPH_BOTTOM) / (MAX_PERCENT / 100);

                foreach (double ddYAsix in YAsixParcent)
                {
                    TextBlock dclParcent = new TextBlock();

                    dclParcent.Text = ((int)ddYAsix).ToString();
                    dclParcent.Foreground = Brushes.White;
                    Canvas.SetTop(dclParcent, DdDefaultHeight - GRAPH_BOTTOM - ((ddYAsix / 100) * ddBases) - ddMargin);
                    ddMargin = 8;

                    Canvas.SetRight(dclParcent, 1);
                    this.canvas.Children.Add(dclParcent);
                }
            }
            else
            {
                // Pixels per 50 units over a 3000 range, e.g. height 330 gives 200/60 ≈ 3.33, so
                // 3000 lands at top 0 and 1600 at 200-32*3.33-8 ≈ 85.3.
                ddBases = (DdDefaultHeight - GRAPH_BOTTOM) / (MAX_LEVEL / 50);

                foreach (double ddYAsix in YAsixLevel)
                {
                    TextBlock dclParcent = new TextBlock();

                    dclParcent.Text = ((int)ddYAsix).ToString();
                    Canvas.SetTop(dclParcent, DdDefaultHeight - GRAPH_BOTTOM - ((ddYAsix / 50) * ddBases) - ddMargin);
                    ddMargin = 8;

                    Canvas.SetRight(dclParcent, 1);
                    this.canvas.Children.Add(dclParcent);
                }
            }
        }
    }
}
