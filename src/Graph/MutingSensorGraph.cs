/*
 * Draws a round gauge on a WPF Canvas: a gray disc, a blue sector between a start and an end
 * value, a white hub, and a red needle with a dot and an arrowhead for a line value. Values arrive
 * as strings through SetSectorvalue and SetLineValue, and any that fail to parse are stored as -1,
 * so CreateMutingSensorGraph skips their shapes when it redraws. ConvertToAngleFromValue turns
 * every value into a position, with 0 at the top, values growing clockwise, and one full turn per
 * maxValue. Shapes are added in drawing order so later ones cover earlier ones, and subclasses
 * hook in through SetToolTip and the protected label helpers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace SDManager2.Graph
{
    internal class MutingSensorGraph
    {
        //----------------------------------------------------------------------
        // Const.
        //----------------------------------------------------------------------
        /// <summary> 中央の円サイズ </summary>
        private const int CENTER_ELLIPSE_SIZE = 5;

        /// <summary> ライン中央の円サイズ </summary>
        private const int LINE_CENTER_ELLIPSE_SIZE = 10;

        /// <summary> エラー値 </summary>
        protected const double ERROR_VALUE = -1;

        //----------------------------------------------------------------------
        // Variables.
        //----------------------------------------------------------------------
        /// <summary> 最大値 </summary>
        protected double maxValue = ERROR_VALUE;

        /// <summary> 描写するCanvas </summary>
        protected Canvas DclCanvas;

        /// <summary> グラフの直径 </summary>
        protected double diameter;

        /// <summary> グラフの半径 </summary>
        protected double radius;

        /// <summary> 描写開始値 </summary>
        protected double startArcPointValue = ERROR_VALUE;

        /// <summary> 描写終端値 </summary>
        protected double endArcPointValue = ERROR_VALUE;

        /// <summary> 描写扇形方向 </summary>
        protected SweepDirection arcSweepDirection;

        /// <summary> 描写ライン値 </summary>
        protected double lineValue = ERROR_VALUE;

        /// <summary> ツールチップ </summary>
        protected ToolTip DclToolTip = new ToolTip();

        /// <summary>シーケンスエラーフラグ</summary>
        public int DiSeqErrorFlag { get; set; }

        //----------------------------------------------------------------------
        // Accessors.
        //----------------------------------------------------------------------
        /// <summary> 最大値 </summary>
        protected double MaxValue { get { return maxValue; } set { maxValue = value; } }

        /// <summary> 直径 </summary>
        protected double Diameter { get { return diameter; } set { diameter = value; } }

        /// <summary> 半径 </summary>
        protected double Radius { get { return radius; } set { radius = value; } }

        /// <summary> 描写開始値 </summary>
        protected double StartArcPointValue { get { return startArcPointValue; } set { startArcPointValue = value; } }

        /// <summary> 描写終端値 </summary>
        protected double EndArcPointValue { get { return endArcPointValue; } set { endArcPointValue = value; } }

        /// <summary> 描写扇形方向 </summary>
        protected SweepDirection ArcSweepDirection { get { return arcSweepDirection; } set { arcSweepDirection = value; } }

        /// <summary> 描写ライン値 </summary>
        protected double LineValue { get { return lineValue; } set { lineValue = value; } }

        //----------------------------------------------------------------------
        // Methods.
        //----------------------------------------------------------------------
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inDclCanvas">使用Canvas</param>
        /// <param name="inDdDiameter">直径</param>
        /// <param name="inDdMaxValue">最大値</param>
        public MutingSensorGraph(Canvas inDclCanvas, double inDdDiameter, double inDdMaxValue)
        {
            DclCanvas = inDclCanvas;
            diameter = inDdDiameter;
            // Radius is derived only here; the Diameter setter changes diameter alone and leaves
            // radius as it was.
            radius = inDdDiameter / 2.0;
            // All angle math divides by this, so it is the value of one full turn: with 100, a
            // value of 25 is a quarter turn.
            maxValue = inDdMaxValue;
        }

        /// <summary>
        /// 扇形パラメータの設定
        /// </summary>
        /// <param name="inDstrStartArcPointValue">開始位置</param>
        /// <param name="inDstrEndArcPointValue">終了位置</param>
        /// <param name="inESweepDirection">中心から見て時計回りか反時計回り</param>
        public void SetSectorvalue(string inDstrStartArcPointValue, string inDstrEndArcPointValue, SweepDirection inESweepDirection = SweepDirection.Clockwise)
        {
            double ddValue = 0.0;

            // Parsing follows the current culture; a string that parses to -1 cannot be told apart
            // from a failed parse and is skipped in the same way.
            if (double.TryParse(inDstrStartArcPointValue, out ddValue))
            {
                startArcPointValue = ddValue;
            }
            else
            {
                startArcPointValue = ERROR_VALUE;
            }

            if (double.TryParse(inDstrEndArcPointValue, out ddValue))
            {
                endArcPointValue = ddValue;
            }
            else
            {
                endArcPointValue = ERROR_VALUE;
            }

            // AddSector uses the direction both as the arc's sweep and to decide whether the arc
            // is the large one.
            arcSweepDirection = inESweepDirection;
        }

        /// <summary>
        /// ライン値の設定
        /// </summary>
        /// <param name="inDstrLineValue">ライン値</param>
        public void SetLineValue(string inDstrLineValue)
        {
            double ddValue = 0.0;

            if (double.TryParse(inDstrLineValue, out ddValue))
            {
                lineValue = ddValue;

                // Clamped so the needle never passes the end of the scale, e.g. max 100 with "130"
                // stores 100.
                if (maxValue <= lineValue)
                {
                    lineValue = maxValue;
                }
            }
            else
            {
                // The -1 marker makes CreateMutingSensorGraph leave out the needle.
                lineValue = ERROR_VALUE;
            }
        }

        /// <summary>
        /// 値から角度に変換する
        /// </summary>
        /// <returns>自分から見て真上が0度で時計回りの角度</returns>
        protected double ConvertToAngleFromValue(double inDdValue)
        {
            double ddValue = inDdValue;
            // With maxValue 100, value 0 gives 90 (up), value 25 gives 90-90 = 0 (right), and
            // value 50 gives -90, which wraps to 270 (down). The result is a math angle
            // counterclockwise from +x, and the callers pass it to Cos and Sin.
            double ddMaxValue = maxValue;

            // 360度に対する換算値かつ左回りの角度
            double ddAngle = 360.0 * (ddValue / ddMaxValue);

            // 左回りの角度から右回りの角度に変換する
            ddAngle = 90 - ddAngle;

            // 1週超えたらマイナスになった分は足して回帰する
            if (ddAngle < 0)
            {
                // Only one turn is added back; a value beyond 1.25 times max stays negative, but
                // Cos and Sin still give the same point.
                ddAngle = 360 + ddAngle;
            }

            return ddAngle;
        }

        /// <summary>
        /// センサグラフを生成する
        /// </summary>
        public virtual void CreateMutingSensorGraph()
        {
            // Shapes are rebuilt from scratch; the order below sets the stacking, with the hub
            // covering the sector's point and the needle drawn over both.
            DclCanvas.Children.Clear();

            // 外部の円を生成
            AddOutEllipse();

            // 扇形がちゃんとした数値か見る
            if (startArcPointValue != ERROR_VALUE && endArcPointValue != ERROR_VALUE)
            {
                // 扇形を生成
                AddSector();
            }

            // 中心円の生成
            AddCenterEllipse();

            // ライン値がちゃんとした数値か見る
            if (lineValue != ERROR_VALUE)
            {
                // ラインを生成
                AddLine();
            }

            // ツールチップ設定
            SetToolTip();
        }

        /// <summary>
        /// 最下層の円を生成
        /// </summary>
        private void AddOutEllipse()
        {
            Ellipse dclOutEllipse = new Ellipse();
            dclOutEllipse.Stroke = Brushes.Black;
            dclOutEllipse.Fill = Brushes.LightGray;
            dclOutEllipse.Width = diameter;
            dclOutEllipse.Height = diameter;
            dclOutEllipse.HorizontalAlignment = HorizontalAlignment.Center;
            dclOutEllipse.VerticalAlignment = VerticalAlignment.Center;
            // Centering uses the canvas's own Width and Height, so those must be set explicitly;
            // WPF leaves them NaN otherwise.
            Canvas.SetTop(dclOutEllipse, DclCanvas.Height / 2.0 - radius);
            Canvas.SetLeft(dclOutEllipse, DclCanvas.Width / 2.0 - radius);
            DclCanvas.Children.Add(dclOutEllipse);
        }

        /// <summary>
        /// 真ん中の空間の円を生成
        /// </summary>
        private void AddCenterEllipse()
        {
            Ellipse dclCenterEllipse = new Ellipse();
            dclCenterEllipse.Stroke = Brushes.Black;
            dclCenterEllipse.Fill = Brushes.White;
            // The hub is a fifth of the diameter and is offset by a fifth of the radius, i.e. half
            // its own size, e.g. diameter 100 gives a 20-wide hub offset by 10.
            dclCenterEllipse.Width = diameter / 5;
            dclCenterEllipse.Height = diameter / 5;
            dclCenterEllipse.HorizontalAlignment = HorizontalAlignment.Center;
            dclCenterEllipse.VerticalAlignment = VerticalAlignment.Center;
            Canvas.SetTop(dclCenterEllipse, DclCanvas.Height / 2.0 - radius / 5);
            Canvas.SetLeft(dclCenterEllipse, DclCanvas.Width / 2.0 - radius / 5);
            DclCanvas.Children.Add(dclCenterEllipse);
        }

        /// <summary>
        /// 扇形を生成
        /// </summary>
        private void AddSector()
        {
            // 扇形の始点値角度の計算
            double ddAngle = ConvertToAngleFromValue(startArcPointValue) * Math.PI / 180;

            // 座標位置の計算
            double ddPoint_X = radius * Math.Cos(ddAngle);
            // Y is negated because canvas y grows downward; value 0 gives angle 90, i.e. (0, -r),
            // the top of the disc.
            double ddPoint_Y = radius * Math.Sin(ddAngle);

            // y軸を逆にする
            ddPoint_Y = -ddPoint_Y;

            // 扇形パスの始点指定
            LineSegment dclLineSegment_SectorStart = new LineSegment();
            // The first edge of the wedge runs from the centre out to the start value's point on
            // the rim.
            dclLineSegment_SectorStart.Point = new Point(ddPoint_X, ddPoint_Y);

            // 扇形の終点値角度の計算
            ddAngle = ConvertToAngleFromValue(endArcPointValue) * Math.PI / 180.0;

            // 座標位置の計算
            ddPoint_X = radius * Math.Cos(ddAngle);
            ddPoint_Y = radius * Math.Sin(ddAngle);

            // y軸を逆にする
            ddPoint_Y = -ddPoint_Y;

            // 扇形の線端
            LineSegment dclLineSegment_SectorEnd = new LineSegment();
            // Closing edge from the arc's end back to the centre, which the figure starts from.
            dclLineSegment_SectorEnd.Point = new Point(0, 0);

            // 扇形パスの終点指定
            ArcSegment dclArcSegment_SectorEnd = new ArcSegment();
            // The arc uses the disc's radius so it follows the rim to the end value's point.
            dclArcSegment_SectorEnd.Size = new Size(radius, radius);
            dclArcSegment_SectorEnd.SweepDirection = arcSweepDirection;
            dclArcSegment_SectorEnd.Point = new Point(ddPoint_X, ddPoint_Y);

            // 回転方向で判定方法を変更
            if (arcSweepDirection == SweepDirection.Clockwise)
            {
                // 1.値が半分より大きいほど IsLargeArc を trueにすると大きく見える
                if (((maxValue / 2) < (endArcPointValue - startArcPointValue + (endArcPointValue < startArcPointValue ? maxValue : 0))))
                {
                    // The span is the clockwise distance from start to end, adding one full max
                    // when end is smaller, e.g. max 100, start 80, end 10 gives 10-80+100 = 30,
                    // which is under 50, so the small arc is used; above half a turn the large arc
                    // is needed.
                    dclArcSegment_SectorEnd.IsLargeArc = true;
                }
                else
                {
                    dclArcSegment_SectorEnd.IsLargeArc = false;
                }
            }
            else
            {
                // 1.値が半分より大きいほど IsLargeArc を trueにすると小さく見える
                if (((maxValue / 2) < (endArcPointValue - startArcPointValue + (endArcPointValue < startArcPointValue ? maxValue : 0))))
                {
                    // Sweeping counterclockwise covers max minus the clockwise span, so the choice
                    // flips; at exactly half, clockwise takes the small arc and counterclockwise
                    // the large one.
                    dclArcSegment_SectorEnd.IsLargeArc = false;
                }
                else
                {
                    dclArcSegment_SectorEnd.IsLargeArc = true;
                }
            }

            // 扇形の図形を作成
            PathFigure dclPathFigure_Sector = new PathFigure();
            // The figure runs centre, start rim point, arc to end rim point, back to centre,
            // forming a closed wedge that the Fill colours.
            dclPathFigure_Sector.StartPoint = new Point(0, 0);
            dclPathFigure_Sector.Segments.Add(dclLineSegment_SectorStart);
            dclPathFigure_Sector.Segments.Add(dclArcSegment_SectorEnd);
            dclPathFigure_Sector.Segments.Add(dclLineSegment_SectorEnd);

            // 扇形の線の接続指定
            PathGeometry dclPathGeometry_Sector = new PathGeometry();
            dclPathGeometry_Sector.Figures.Add(dclPathFigure_Sector);

            // 一つの扇形を生成
            Path dclPath_Sector = new Path();
            dclPath_Sector.Fill = Brushes.Blue;
            dclPath_Sector.Stroke = Brushes.Black;
            dclPath_Sector.StrokeThickness = 1;
            dclPath_Sector.Data = dclPathGeometry_Sector;
            // Geometry coordinates are relative to the centre, so the Path is anchored at the
            // canvas centre.
            Canvas.SetLeft(dclPath_Sector, DclCanvas.Width / 2.0);
            Canvas.SetTop(dclPath_Sector, DclCanvas.Height / 2.0);

            // 球全体の扇形を追加
            DclCanvas.Children.Add(dclPath_Sector);
        }

        /// <summary>
        /// ラインを生成
        /// </summary>
        private void AddLine()
        {
            // ライン値の丸印生成
            Ellipse dclLineEllipse = new Ellipse();
            dclLineEllipse.Stroke = Brushes.Red;
            dclLineEllipse.Fill = Brushes.Red;
            dclLineEllipse.Width = diameter / LINE_CENTER_ELLIPSE_SIZE;
            dclLineEllipse.Height = diameter / LINE_CENTER_ELLIPSE_SIZE;
            dclLineEllipse.HorizontalAlignment = HorizontalAlignment.Center;
            dclLineEllipse.VerticalAlignment = VerticalAlignment.Center;
            Canvas.SetTop(dclLineEllipse, DclCanvas.Height / 2.0 - (diameter / LINE_CENTER_ELLIPSE_SIZE / 2.0));
            // The red dot is a tenth of the diameter and is offset by half its size, so it sits
            // centred over the hub.
            Canvas.SetLeft(dclLineEllipse, DclCanvas.Width / 2.0 - (diameter / LINE_CENTER_ELLIPSE_SIZE / 2.0));

            // ライン値の角度(y軸)を計算
            double ddAngle = ConvertToAngleFromValue(lineValue) * Math.PI / 180.0;

            // 座標位置の計算
            double ddPoint_X = radius * Math.Cos(ddAngle);
            // Same value-to-rim mapping as the sector, giving the needle's tip point relative to
            // the centre.
            double ddPoint_Y = radius * Math.Sin(ddAngle);

            // y軸を逆にする
            ddPoint_Y = -ddPoint_Y;

            // ライン値のラインを作成
            Line dclLine = new Line();
            dclLine.X1 = 0;
            dclLine.Y1 = 0;
            dclLine.X2 = ddPoint_X;
            dclLine.Y2 = ddPoint_Y;
            dclLine.Stroke = Brushes.Red;
            dclLine.StrokeThickness = 1.0;

            // ラインの位置を中央に移動させる
            Canvas.SetLeft(dclLine, DclCanvas.Width / 2.0);
            Canvas.SetTop(dclLine, DclCanvas.Height / 2.0);

            // ライン値の矢印生成
            Polygon dclLinePolygon = new Polygon();
            // The arrowhead is a tenth of the diameter long and a tenth wide.
            double ddAllowRightpart = diameter / 10;
            double ddAllowTop = diameter / 10;
            PointCollection dclPoints = new PointCollection();
            // The triangle is built pointing along +x with its tip on the needle's rim point and
            // its base set back toward -x.
            dclPoints.Add(new Point(ddPoint_X, 0 + ddPoint_Y));
            dclPoints.Add(new Point(-ddAllowRightpart + ddPoint_X, ddAllowTop / 2 + ddPoint_Y));
            dclPoints.Add(new Point(-ddAllowRightpart + ddPoint_X, -ddAllowTop / 2 + ddPoint_Y));
            dclLinePolygon.Points = dclPoints;
            dclLinePolygon.Fill = Brushes.Red;
            RotateTransform dclTransformLinePolygon = new RotateTransform();

            // 回転方向はクライアントの指定と逆なのでマイナスをかけておく
            dclTransformLinePolygon.Angle = -ConvertToAngleFromValue(lineValue);

            // 回転の中心を指定
            dclTransformLinePolygon.CenterX = ddPoint_X;
            // Rotating about the tip turns the triangle to face along the needle. RenderTransform
            // angles turn clockwise on screen, so the math angle is negated: value 25 of 100 gives
            // 0 (no turn, pointing right), and value 0 gives -90, which turns it to point up.
            dclTransformLinePolygon.CenterY = ddPoint_Y;

            // 回転を適用
            dclLinePolygon.RenderTransform = dclTransformLinePolygon;

            // 矢印の図形を中心に移動
            Canvas.SetLeft(dclLinePolygon, DclCanvas.Width / 2.0);
            Canvas.SetTop(dclLinePolygon, DclCanvas.Height / 2.0);

            // 生成した図形を適用させる
            DclCanvas.Children.Add(dclLineEllipse);
            // Added after the hub, so the dot, needle and arrowhead draw over every earlier shape.
            DclCanvas.Children.Add(dclLine);
            DclCanvas.Children.Add(dclLinePolygon);
        }

        /// <summary>
        /// ツールチップセット
        /// </summary>
        virtual protected void SetToolTip()
        {
        }

        /// <summary>
        /// グラフの中心からの扇形の値ラベルセット
        /// </summary>
        /// <param name="inDclLabel">使用するラベル</param>
        /// <param name="inDdArcValue">値</param>
        /// <param name="inDdCorrectionX">座標補正値(ラベル右側から使用時に使われる)</param>
        /// <param name="inDdCorrectionY">座標補正値(ラベル下側から使用時に使われる)</param>
        private void AddArcLabel(Label inDclLabel, double inDdArcValue, double inDdCorrectionX = 0, double inDdCorrectionY = 0)
        {
            // 扇形角度の計算
            double ddAngle = ConvertToAngleFromValue(inDdArcValue) * Math.PI / 180.0;

            // 座標位置の計算
            double ddPoint_X = radius * Math.Cos(ddAngle);
            // Rim point of the value, with y flipped for screen coordinates as in AddSector.
            double ddPoint_Y = radius * Math.Sin(ddAngle);

            // y軸を逆にする
            ddPoint_Y = -ddPoint_Y;

            // ラベルの設定
            // ラベルの横幅が広いと、中心から離れた位置にあるように見えるため、調整し中心付近になるように調整
            // 割合調整値
            double ddAllowParcent = (ddPoint_X - radius) / diameter;
            // The factor runs from -1 at the far left to 0 at the far right. At the right the
            // label's left edge sits on the rim point; at the left it shifts by a full Width so
            // its right edge does. The label therefore needs an explicit Width.
            Canvas.SetLeft(inDclLabel, DclCanvas.Width - DclCanvas.Width / 2.0 + ddPoint_X + (ddAllowParcent * inDclLabel.Width) + inDdCorrectionX);

            // ラベルの高さが広いと、中心から離れた位置にあるように見えるため、調整し中心付近になるように調整
            // 割合調整値
            double ddAllowFontParcent = (ddPoint_Y - radius) / diameter;
            // Same scheme vertically: at the top the label moves up by its full Height, and at the
            // bottom its top edge sits on the rim point. The correction is added last.
            Canvas.SetTop(
                inDclLabel,
                DclCanvas.Height - DclCanvas.Height / 2.0 +
                ddPoint_Y +
                (ddAllowFontParcent * inDclLabel.Height) + inDdCorrectionY);
            DclCanvas.Children.Add(inDclLabel);
        }

        /// <summary>
        /// 扇形の開始位置～中心の値ラベルセット
        /// </summary>
        /// <param name="inDclStartLabel">使用するラベル</param>
        /// <param name="inDdCorrectionX">座標補正値(ラベル右側から使用時に使われる)</param>
        /// <param name="inDdCorrectionY">座標補正値(ラベル下側から使用時に使われる)</param>
        protected void AddStartArcLabel(Label inDclStartLabel, double inDdCorrectionX = 0, double inDdCorrectionY = 0)
        {
            // Places the label at the sector's start value on the rim.
            AddArcLabel(inDclStartLabel, startArcPointValue, inDdCorrectionX, inDdCorrectionY);
        }

        /// <summary>
        /// 扇形の終了位置～中心の値ラベルセット
        /// </summary>
        /// <param name="inDclEndLabel">使用するラベル</param>
        /// <param name="inDdCorrectionX">座標補正値(ラベル右側から使用時に使われる)</param>
        /// <param name="inDdCorrectionY">座標補正値(ラベル下側から使用時に使われる)</param>
        protected void AddEndArcLabel(Label inDclEndLabel, double inDdCorrectionX = 0, double inDdCorrectionY = 0)
        {
            // Places the label at the sector's end value on the rim.
            AddArcLabel(inDclEndLabel, endArcPointValue, inDdCorrectionX, inDdCorrectionY);
        }

        /// <summary>
        /// 開始時間と終了時間の差が樂範囲のラベルの場合は、補正値を返す
        /// </summary>
        /// <returns>座標の補正値</returns>
        protected Point GetLabelPosCorrection()
        {
            Point dclCorrectionPoint;
            dclCorrectionPoint = new Point();

            // Plain difference with no wrap, so an end below the start gives a negative value,
            // which also counts as close.
            double ddDiffrenceValue = endArcPointValue - startArcPointValue;

            // 0～1秒の時
            if (ddDiffrenceValue < (maxValue * 1 / 16))
            {
                // 差分に対する割合
                double ddAllowParcent = ddDiffrenceValue / maxValue;

                // 手動のバランス調整
                dclCorrectionPoint.X = (4 - ddAllowParcent) * 1.25 + ddAllowParcent * 1.25;
                // The two terms always add up to 4*1.25 = 5, so any close pair gets a shift of
                // about (5, 5) whatever the ratio, e.g. max 16, start 3, end 3.5 gives 0.5 < 1.
                dclCorrectionPoint.Y = (4 - ddAllowParcent) * 1.25 + ddAllowParcent * 1.25;
            }

            // Starts and ends that are far enough apart get (0, 0), leaving the labels unshifted.
            return dclCorrectionPoint;
        }

        /// <summary>
        /// 開始と終了で時間が近接している場合に開始位置ラベルを表示
        /// </summary>
        /// <param name="inDclStartLabel">開始位置ラベル</param>
        protected void CheckOverlapAndAddStartArcLabel(Label inDclStartLabel)
        {
            // The start label moves up and left by the correction while the end label moves down
            // and right, pushing a close pair apart.
            Point dclCorrectionPoint = GetLabelPosCorrection();

            // 開始位置のラベルを生成
            AddStartArcLabel(inDclStartLabel, -dclCorrectionPoint.X, -dclCorrectionPoint.Y);
        }

        /// <summary>
        /// 開始と終了で時間が近接している場合に終了位置ラベルを表示
        /// </summary>
        /// <param name="inDclEndLabel">終了位置ラベル</param>
        protected void CheckOverlapAndAddEndArcLabel(Label inDclEndLabel)
        {
            // Mirror of the start case: a positive shift moves this label down and right.
            Point dclCorrectionPoint = GetLabelPosCorrection();

            // 終了位置のラベルを生成
            AddEndArcLabel(inDclEndLabel, dclCorrectionPoint.X, dclCorrectionPoint.Y);
        }
    }
}
