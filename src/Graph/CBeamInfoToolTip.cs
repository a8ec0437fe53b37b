/*
 * Shows one tooltip with a beam number and its light value at the mouse point on the trend graph.
 * ViewToolTip compares the new point and ToolTipInfo with the ones saved from the last call, then
 * moves and reopens the tooltip, changes only its text, or does nothing. IsClose hides it. The
 * saved point and info are the only state kept between calls.
 */
using System.Windows;
using System.Windows.Controls;
using ToolTipInfo = SDManager2.Graph.ChartGraph.ToolTipInfo;

/// <summary>
///光軸情報表示機能のクラス
/// </summary>
namespace SDManager2.Graph
{

    /// <summary>
    /// センサの光の強さを表示するトレンドグラフのツールチップ表示クラスです。
    /// </summary>
	public class CBeamInfoToolTip
    {
        /// <summary>
        /// ツールチップ
        /// </summary>
        private ToolTip DttBeamInfo;
        /// <summary>
        /// 座標位置保存
        /// </summary>
        private Point DpTmpMouse;
        /// <summary>
        /// ToolTip用の情報保存
        /// </summary>
        private ToolTipInfo DclTmpToolTipInfo;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CBeamInfoToolTip()
        {
            DttBeamInfo = new ToolTip();
            DttBeamInfo.IsOpen = false;
            DpTmpMouse = new Point(0.0,0.0);
            DclTmpToolTipInfo = null;
        }
        /// <summary>
        /// ツールチップ表示
        /// </summary>
        /// <param name="DpMouse">マウス座標</param>
        /// <param name="DclToolTipInfo">ツールチップ情報</param>
        public void ViewToolTip(Point DpMouse,ToolTipInfo DclToolTipInfo)
        {
            // Work is done only when the point changed, or when a previous info exists with the
            // same DiBeamNo and a different DiLightData. A null DclToolTipInfo throws when it is
            // read.
            if ((DpMouse != DpTmpMouse) ||
                ((DclTmpToolTipInfo != null) && ((DclToolTipInfo.DiBeamNo == DclTmpToolTipInfo.DiBeamNo) && 
                                                 (DclToolTipInfo.DiLightData != DclTmpToolTipInfo.DiLightData))))
            {
                // 表示文言を作る
                string DstrMessage = Properties.Resources.Tool_Tip_BeamNo + " " + 
                                     DclToolTipInfo.DiBeamNo.ToString() + "\n" +
                                     Properties.Resources.Tool_Tip_LightData + " " + 
                                     DclToolTipInfo.DiLightData.ToString();

                // 座標が同じか判定
                if (DpMouse == DpTmpMouse)
                {
                    // 座標が同じの場合には、ツールチップに内容のみ更新
                    DttBeamInfo.Content = DstrMessage;
                }
                else
                {
                    // 座標が違う場合には、ツールチップ表示座標を更新する
                    DttBeamInfo.IsOpen = false;
                    // Closing first makes the tooltip open again at the new 120-by-50 rectangle,
                    // whose top-left corner is the mouse point.
                    DttBeamInfo.Height = 50;
                    DttBeamInfo.Width = 120;
                    Rect DclRect = new Rect(DpMouse.X, DpMouse.Y, DttBeamInfo.Width, DttBeamInfo.Height);
                    DttBeamInfo.PlacementRectangle = DclRect;

                    DttBeamInfo.Content = DstrMessage;
                    DttBeamInfo.IsOpen = true;
                }
                // 次回判定用に座標保存
                DpTmpMouse = DpMouse;
                DclTmpToolTipInfo = DclToolTipInfo;
            }
        }
        /// <summary>
        /// ツールチップを閉じる。
        /// </summary>
        public void IsClose()
        {
            // The saved point is cleared, so the next call reopens the tooltip at its point,
            // even when that point is the same as before.
            DttBeamInfo.IsOpen = false;
            DpTmpMouse = new Point(double.NaN, double.NaN);
        }
    }
}
