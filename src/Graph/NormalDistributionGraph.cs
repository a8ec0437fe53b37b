/*
 * The normal distribution graph of the muting statistics page: takes the measured T1 times (ms),
 * computes their mean and (population) standard deviation and draws the bell curve over the
 * canvas, with the setting's lower and upper limits as vertical lines named by their captions.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace SDManager2.Graph
{
    /// <summary>
    /// 正規分布グラフ
    /// </summary>
    class NormalDistributionGraph
    {
        //----------------------------------------------------------------------
        // Const.
        //----------------------------------------------------------------------
        /// <summary> 曲線を描く標準偏差の幅 (平均の両側) </summary>
        private const double CURVE_SIGMA_RANGE = 4.0;

        /// <summary> 曲線の分割数 </summary>
        private const int CURVE_POINTS = 100;

        /// <summary> 余白 </summary>
        private const double MARGIN = 20.0;

        //----------------------------------------------------------------------
        // Variables.
        //----------------------------------------------------------------------
        /// <summary> 描写するCanvas </summary>
        private Canvas DclCanvas;

        /// <summary> 判定下限値 [ms] (負値は無し) </summary>
        public int SettingMinValue { get; set; }

        /// <summary> 判定上限値 [ms] (0以下は無し) </summary>
        public int SettingMaxValue { get; set; }

        /// <summary> 判定下限値の表示文字列 </summary>
        public string SettingMinValueDisplayString { get; set; }

        /// <summary> 判定上限値の表示文字列 </summary>
        public string SettingMaxValueDisplayString { get; set; }

        /// <summary> 平均値 </summary>
        public double DdAverage { get; private set; }

        /// <summary> 標準偏差 </summary>
        public double DdStandardDeviation { get; private set; }

        //----------------------------------------------------------------------
        // Methods.
        //----------------------------------------------------------------------
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inDclCanvas">使用Canvas</param>
        public NormalDistributionGraph(Canvas inDclCanvas)
        {
            DclCanvas = inDclCanvas;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Init()
        {
            // Clears the statistics and turns both limits off (-1). The next SetData recomputes
            // the statistics.
            DdAverage = 0;
            DdStandardDeviation = 0;
            SettingMinValue = -1;
            SettingMaxValue = -1;
            SettingMinValueDisplayString = "";
            SettingMaxValueDisplayString = "";
            DclCanvas.Children.Clear();
        }

        /// <summary>
        /// データを設定し、平均値・標準偏差を計算して描画する
        /// </summary>
        /// <param name="inDlstData">測定値 [ms]</param>
        public void SetData(List<double> inDlstData)
        {
            // An empty list leaves both statistics at 0, and Draw then draws nothing.
            DdAverage = 0;
            DdStandardDeviation = 0;
            if (inDlstData.Count > 0)
            {
                double ddSum = 0;
                foreach (double ddValue in inDlstData)
                {
                    ddSum += ddValue;
                }
                DdAverage = ddSum / inDlstData.Count;

                double ddSquare = 0;
                foreach (double ddValue in inDlstData)
                {
                    ddSquare += (ddValue - DdAverage) * (ddValue - DdAverage);
                }
                // This is the population deviation, dividing by n. For 100, 200 and 300 the mean
                // is 200, the squares sum to 20000, and √(20000/3) ≈ 81.6.
                DdStandardDeviation = Math.Sqrt(ddSquare / inDlstData.Count);
            }
            // The count is passed along so Draw can skip an empty data set.
            Draw(inDlstData.Count);
        }

        /// <summary>
        /// 描画
        /// </summary>
        /// <param name="inDiCount">データ数</param>
        private void Draw(int inDiCount)
        {
            DclCanvas.Children.Clear();
            double ddWidth = DclCanvas.ActualWidth - MARGIN * 2;
            double ddHeight = DclCanvas.ActualHeight - MARGIN * 2;
            // A deviation of 0, from one value or all values equal, would divide by zero in the
            // curve. In that case the canvas stays empty.
            if (ddWidth <= 0 || ddHeight <= 0 || inDiCount == 0 || DdStandardDeviation <= 0)
            {
                return;
            }

            // 横軸の範囲 (曲線と判定値が入る範囲)
            double ddXMin = DdAverage - DdStandardDeviation * CURVE_SIGMA_RANGE;
            // The curve spans four deviations on each side of the mean, widened to include any set
            // limit. Because the deviation is above 0 here, the maximum is always greater than the
            // minimum.
            double ddXMax = DdAverage + DdStandardDeviation * CURVE_SIGMA_RANGE;
            if (SettingMinValue >= 0)
            {
                ddXMin = Math.Min(ddXMin, SettingMinValue);
            }
            if (SettingMaxValue > 0)
            {
                ddXMax = Math.Max(ddXMax, SettingMaxValue);
            }
            // This is the density at the mean. Heights are divided by it, so the peak reaches the
            // top of the area whatever the deviation, and only exp(-z²/2) matters.
            double ddPeak = 1.0 / (DdStandardDeviation * Math.Sqrt(2 * Math.PI));

            // 曲線
            Polyline dclCurve = new Polyline();
            dclCurve.Stroke = Brushes.Blue;
            dclCurve.StrokeThickness = 1.5;
            // The loop runs from 0 to 100 inclusive, which gives 101 points covering both ends of
            // the range.
            for (int i = 0; i <= CURVE_POINTS; i++)
            {
                double ddX = ddXMin + (ddXMax - ddXMin) * i / CURVE_POINTS;
                double ddZ = (ddX - DdAverage) / DdStandardDeviation;
                double ddY = ddPeak * Math.Exp(-ddZ * ddZ / 2);
                // Canvas y grows downward, so height 1 maps to MARGIN and 0 maps to the axis. At
                // four deviations, exp(-8) ≈ 0.0003 leaves the curve almost on the axis.
                dclCurve.Points.Add(new Point(ToCanvasX(ddX, ddXMin, ddXMax, ddWidth), MARGIN + ddHeight * (1 - ddY / ddPeak)));
            }
            DclCanvas.Children.Add(dclCurve);

            // 横軸
            Line dclAxis = new Line();
            dclAxis.X1 = MARGIN;
            dclAxis.X2 = MARGIN + ddWidth;
            dclAxis.Y1 = MARGIN + ddHeight;
            dclAxis.Y2 = MARGIN + ddHeight;
            dclAxis.Stroke = Brushes.Black;
            DclCanvas.Children.Add(dclAxis);

            // 判定値
            if (SettingMinValue >= 0)
            {
                // The limits use the same value-to-x mapping as the curve, so they line up with
                // it.
                AddLimitLine(ToCanvasX(SettingMinValue, ddXMin, ddXMax, ddWidth), ddHeight, SettingMinValueDisplayString);
            }
            if (SettingMaxValue > 0)
            {
                AddLimitLine(ToCanvasX(SettingMaxValue, ddXMin, ddXMax, ddWidth), ddHeight, SettingMaxValueDisplayString);
            }
        }

        /// <summary>
        /// 値から横座標に変換する
        /// </summary>
        private double ToCanvasX(double inDdValue, double inDdMin, double inDdMax, double inDdWidth)
        {
            // Linear mapping. With a range of 0 to 1000 and a width of 400, the value 250 lands at
            // 20 + 100 = 120.
            return MARGIN + inDdWidth * (inDdValue - inDdMin) / (inDdMax - inDdMin);
        }

        /// <summary>
        /// 判定値の縦線とラベルを追加する
        /// </summary>
        private void AddLimitLine(double inDdX, double inDdHeight, string inDstrCaption)
        {
            Line dclLine = new Line();
            dclLine.X1 = inDdX;
            dclLine.X2 = inDdX;
            dclLine.Y1 = MARGIN;
            dclLine.Y2 = MARGIN + inDdHeight;
            dclLine.Stroke = Brushes.Red;
            dclLine.StrokeDashArray = new DoubleCollection() { 4, 2 };
            DclCanvas.Children.Add(dclLine);

            TextBlock dclCaption = new TextBlock();
            dclCaption.Text = inDstrCaption;
            dclCaption.FontSize = 10;
            dclCaption.Foreground = Brushes.Red;
            Canvas.SetLeft(dclCaption, inDdX + 2);
            // Both limit captions sit on the same top row, offset 2 pixels right of their lines.
            Canvas.SetTop(dclCaption, 0);
            DclCanvas.Children.Add(dclCaption);
        }
    }
}
