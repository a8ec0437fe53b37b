/*
 * The histogram of the muting statistics page: the measured T1 times (ms) counted in equal
 * classes, with vertical lines at the estimated limits (mean -/+ the chosen sigma times the
 * standard deviation, given by the caller) and at the setting's limits, each captioned with its
 * value in seconds. Keeps the measured minimum and maximum, and shows the class under the mouse
 * as a tool tip.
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
    /// ヒストグラム
    /// </summary>
    class Histgram
    {
        //----------------------------------------------------------------------
        // Const.
        //----------------------------------------------------------------------
        /// <summary> 階級数 </summary>
        private const int CLASS_NUM = 20;

        /// <summary> 余白 </summary>
        private const double MARGIN = 30.0;

        //----------------------------------------------------------------------
        // Variables.
        //----------------------------------------------------------------------
        /// <summary> 描写するCanvas </summary>
        private Canvas DclCanvas;

        /// <summary> ツールチップ </summary>
        private ToolTip DclToolTip = new ToolTip();

        /// <summary> 階級の下端値 [ms] </summary>
        private double DdClassStart;

        /// <summary> 階級の幅 [ms] </summary>
        private double DdClassWidth;

        /// <summary> 階級毎の度数 </summary>
        private int[] DiClassCount = new int[CLASS_NUM];

        /// <summary> 描画範囲の左端座標と1階級の幅 </summary>
        private double DdBarLeft;
        /// <summary>
        /// Draw sets this to one twentieth of the drawable width. It stays 0 until the first Draw,
        /// and ShowToolTips does nothing while it is 0 or less.
        /// </summary>
        private double DdBarWidth;

        /// <summary> 想定上限値の表示文字列 </summary>
        public string strAssumedMax { get; set; }

        /// <summary> 想定下限値の表示文字列 </summary>
        public string strAssumedMin { get; set; }

        /// <summary> 判定上限値の表示文字列 </summary>
        public string strSettingMax { get; set; }

        /// <summary> 判定下限値の表示文字列 </summary>
        public string strSettingMin { get; set; }

        /// <summary> 判定下限値 [ms] (負値は無し) </summary>
        public int SettingMinValue { get; set; }

        /// <summary> 判定上限値 [ms] (0以下は無し) </summary>
        public int SettingMaxValue { get; set; }

        /// <summary> 平均値 [ms] </summary>
        public double DdAverage { get; set; }

        /// <summary> 標準偏差 [ms] </summary>
        public double DdStandardDeviation { get; set; }

        /// <summary> 想定値の計算に使うシグマ値 </summary>
        public double CalcSigmaValue { get; set; }

        /// <summary> 実測最小値 [ms] </summary>
        public double DdMinValue { get; private set; }

        /// <summary> 実測最大値 [ms] </summary>
        public double DdMaxValue { get; private set; }

        //----------------------------------------------------------------------
        // Methods.
        //----------------------------------------------------------------------
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inDclCanvas">使用Canvas</param>
        public Histgram(Canvas inDclCanvas)
        {
            DclCanvas = inDclCanvas;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Init()
        {
            strAssumedMax = "";
            strAssumedMin = "";
            strSettingMax = "";
            strSettingMin = "";
            // A value of -1 means no limit. A lower limit counts from 0 and an upper limit only
            // above 0, so an upper limit of 0 is not drawn.
            SettingMinValue = -1;
            SettingMaxValue = -1;
            DdMinValue = 0;
            DdMaxValue = 0;
            // Clears only the counts and the canvas. The mean, deviation and sigma set by the
            // caller are left as they are.
            Array.Clear(DiClassCount, 0, CLASS_NUM);
            DclCanvas.Children.Clear();
        }

        /// <summary>
        /// データを設定し描画する
        /// </summary>
        /// <param name="inDlstData">測定値 [ms]</param>
        public void SetData(List<double> inDlstData)
        {
            // Counts and extremes are reset on every call, so each call draws only the list it is
            // given.
            Array.Clear(DiClassCount, 0, CLASS_NUM);
            DdMinValue = 0;
            DdMaxValue = 0;
            if (inDlstData.Count > 0)
            {
                // With an empty list the extremes stay 0, so the axis range starts from 0 and the
                // estimated limits.
                DdMinValue = inDlstData[0];
                DdMaxValue = inDlstData[0];
                foreach (double ddValue in inDlstData)
                {
                    DdMinValue = Math.Min(DdMinValue, ddValue);
                    DdMaxValue = Math.Max(DdMaxValue, ddValue);
                }
            }

            // 想定値
            double ddAssumedMin = Math.Max(0, DdAverage - DdStandardDeviation * CalcSigmaValue);
            // Example: a mean of 500, a deviation of 50 and sigma 3 give estimated limits of 350
            // and 650. The lower limit is clamped at 0 so it never goes negative.
            double ddAssumedMax = DdAverage + DdStandardDeviation * CalcSigmaValue;

            // 横軸の範囲 (実測値・想定値・判定値が入る範囲)
            double ddXMin = Math.Min(DdMinValue, ddAssumedMin);
            // The range spans the measured values and the estimated limits. Every vertical line
            // drawn later therefore falls on the axis.
            double ddXMax = Math.Max(DdMaxValue, ddAssumedMax);
            // Only limits that are set can widen the range.
            if (SettingMinValue >= 0)
            {
                ddXMin = Math.Min(ddXMin, SettingMinValue);
            }
            if (SettingMaxValue > 0)
            {
                ddXMax = Math.Max(ddXMax, SettingMaxValue);
            }
            // All values equal with a deviation of 0 gives an empty range. For 500 the range
            // becomes 500 to 520, so each class is 1 ms wide and the division below never divides
            // by zero.
            if (ddXMax <= ddXMin)
            {
                ddXMax = ddXMin + CLASS_NUM;
            }
            DdClassStart = ddXMin;
            // Example: a range of 0 to 1000 gives classes 50 ms wide.
            DdClassWidth = (ddXMax - ddXMin) / CLASS_NUM;

            // 度数
            foreach (double ddValue in inDlstData)
            {
                // With 50 ms classes starting at 0, the value 125 falls in class 2 and 1000 gives
                // 20.
                int iClass = (int)((ddValue - DdClassStart) / DdClassWidth);
                // The class is clamped to 0 to 19, so the top edge of the range (class 20 above)
                // is counted in the last class.
                DiClassCount[Math.Min(Math.Max(iClass, 0), CLASS_NUM - 1)]++;
            }

            // The estimated-limit lines are drawn only when there is data.
            Draw(inDlstData.Count > 0, ddAssumedMin, ddAssumedMax);
        }

        /// <summary>
        /// 描画
        /// </summary>
        private void Draw(bool inDbHasData, double inDdAssumedMin, double inDdAssumedMax)
        {
            DclCanvas.Children.Clear();
            // The canvas must already be laid out. Before that, ActualWidth is 0 and nothing is
            // drawn.
            double ddWidth = DclCanvas.ActualWidth - MARGIN * 2;
            double ddHeight = DclCanvas.ActualHeight - MARGIN * 2;
            // The bar geometry is set before the size check, so ShowToolTips uses the latest
            // values even when drawing stops here.
            DdBarLeft = MARGIN;
            DdBarWidth = ddWidth / CLASS_NUM;
            if (ddWidth <= 0 || ddHeight <= 0)
            {
                return;
            }

            // 度数の最大値
            int iMaxCount = 1;
            // Starting the maximum at 1 avoids a division by zero when every class is empty.
            foreach (int iCount in DiClassCount)
            {
                iMaxCount = Math.Max(iMaxCount, iCount);
            }

            // 柱
            for (int i = 0; i < CLASS_NUM; i++)
            {
                if (DiClassCount[i] == 0)
                {
                    continue;
                }
                Rectangle dclBar = new Rectangle();
                dclBar.Width = DdBarWidth;
                // Bars are scaled so the fullest class fills the height. With a height of 200, a
                // count of 3 beside a largest count of 6 gives 100.
                dclBar.Height = ddHeight * DiClassCount[i] / iMaxCount;
                dclBar.Fill = Brushes.SteelBlue;
                dclBar.Stroke = Brushes.Black;
                Canvas.SetLeft(dclBar, DdBarLeft + DdBarWidth * i);
                // The top edge is placed so each bar stands on the axis line.
                Canvas.SetTop(dclBar, MARGIN + ddHeight - dclBar.Height);
                DclCanvas.Children.Add(dclBar);
            }

            // 横軸
            Line dclAxis = new Line();
            dclAxis.X1 = MARGIN;
            dclAxis.X2 = MARGIN + ddWidth;
            dclAxis.Y1 = MARGIN + ddHeight;
            dclAxis.Y2 = MARGIN + ddHeight;
            dclAxis.Stroke = Brushes.Black;
            DclCanvas.Children.Add(dclAxis);

            // 想定値
            if (inDbHasData)
            {
                // Estimated-limit captions sit at the top (0) and setting captions 14 below, so
                // the two rows do not overlap.
                AddLine(inDdAssumedMin, ddHeight, strAssumedMin, Brushes.Orange, 0);
                AddLine(inDdAssumedMax, ddHeight, strAssumedMax, Brushes.Orange, 0);
            }

            // 判定値
            if (SettingMinValue >= 0)
            {
                AddLine(SettingMinValue, ddHeight, strSettingMin, Brushes.Red, 14);
            }
            if (SettingMaxValue > 0)
            {
                AddLine(SettingMaxValue, ddHeight, strSettingMax, Brushes.Red, 14);
            }
        }

        /// <summary>
        /// 縦線と値のラベルを追加する
        /// </summary>
        private void AddLine(double inDdValue, double inDdHeight, string inDstrCaption, Brush inDclBrush, double inDdCaptionTop)
        {
            // The value is converted into class units and then into bars. With a start of 0, 50 ms
            // classes and 20-pixel bars, 125 ms lands at 30 + 20 × 2.5 = 80.
            double ddX = DdBarLeft + DdBarWidth * (inDdValue - DdClassStart) / DdClassWidth;

            Line dclLine = new Line();
            dclLine.X1 = ddX;
            dclLine.X2 = ddX;
            dclLine.Y1 = MARGIN;
            dclLine.Y2 = MARGIN + inDdHeight;
            dclLine.Stroke = inDclBrush;
            dclLine.StrokeDashArray = new DoubleCollection() { 4, 2 };
            DclCanvas.Children.Add(dclLine);

            TextBlock dclCaption = new TextBlock();
            // Values are in ms but the caption shows seconds with two decimals, so 1250 gives
            // "1.25".
            dclCaption.Text = inDstrCaption + " " + (inDdValue / 1000).ToString("F2");
            dclCaption.FontSize = 10;
            dclCaption.Foreground = inDclBrush;
            Canvas.SetLeft(dclCaption, ddX + 2);
            Canvas.SetTop(dclCaption, inDdCaptionTop);
            DclCanvas.Children.Add(dclCaption);
        }

        /// <summary>
        /// マウス位置の階級と度数をツールチップに表示する
        /// </summary>
        /// <param name="inDclPoint">Canvas上のマウス位置</param>
        public void ShowToolTips(Point inDclPoint)
        {
            if (DdBarWidth <= 0)
            {
                return;
            }
            // Floor, not a plain cast, so a point just left of the bars gives -1 and closes the
            // tip instead of showing class 0.
            int iClass = (int)Math.Floor((inDclPoint.X - DdBarLeft) / DdBarWidth);
            if (iClass < 0 || CLASS_NUM <= iClass)
            {
                CloseToolTips();
                return;
            }
            // The class bounds are shown in seconds. Class 2 of 50 ms classes from 0 shows "0.10 -
            // 0.15".
            double ddFrom = (DdClassStart + DdClassWidth * iClass) / 1000;
            double ddTo = (DdClassStart + DdClassWidth * (iClass + 1)) / 1000;
            DclToolTip.Content = ddFrom.ToString("F2") + " - " + ddTo.ToString("F2") + " : " + DiClassCount[iClass].ToString();
            DclToolTip.PlacementTarget = DclCanvas;
            DclToolTip.IsOpen = true;
        }

        /// <summary>
        /// ツールチップを閉じる
        /// </summary>
        public void CloseToolTips()
        {
            DclToolTip.IsOpen = false;
        }
    }
}
