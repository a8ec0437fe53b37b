/*
 * Draws a per-beam bar chart of light levels on a WPF Canvas, with coloured setting bands beneath
 * it, axis ticks, threshold lines and two movable marker lines. The Set… methods turn device
 * settings into lists of 1-based beam numbers and raise bIsAreaChanged. CreateGraph then picks
 * between a full redraw (clear everything, re-add the inner `lights` canvas, then bands, frame,
 * bars, axes and thresholds) and a bars-only redraw that clears `lights` alone. Per-beam peak and
 * bottom bar heights are kept across calls. Marker lines are placed by pixel or by beam number,
 * and each one's slot index is stored for GetBeamLine.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using SDManager2.Properties;

namespace SDManager2.Graph
{
    /// <summary>
    /// 棒グラフ測定結果などを表示するグラフ部分のクラス
    /// </summary>
    public class ChartGraph
    {
        #region 定数

        /// <summary>
        /// エリアからのマージン
        /// </summary>
        private const double UNDER_MARGIN = 5;

        /// <summary>
        /// 各エリアの高さ
        /// </summary>
        private const double ONE_AREA_HEIGHT = 18;

        /// <summary>
        /// エリア数の最大値
        /// </summary>
        private const double MAX_AREA = 5;

        /// <summary>
        /// グラフの底となるY軸の値
        /// </summary>
        private const double GRAPH_BOTTOM = 130;

        /// <summary>
        /// 割合設定時のグラフ上限値
        /// </summary>
        private const double MAX_PERCENT = 500;

        /// <summary>
        /// 入光度設定時のグラフ上限値
        /// </summary>
        private const double MAX_LEVEL = 3000;

        #endregion // 定数


        #region public変数

        /// <summary>
        /// グラフの描画幅（初期値）
        /// </summary>
        public double DdDefaultWidth = 0;

        /// <summary>
        /// グラフの描画高さ（初期値）
        /// </summary>
        public double DdDefaultHeight = 0;

        /// <summary>
        /// エリア背景設定更新フラグ true:更新する false:更新しない
        /// </summary>
        public bool bIsAreaChanged = false;

        #endregion // public変数


        #region private変数

        /// <summary>
        /// 棒グラフ表示Canvas
        /// </summary>
        private Canvas canvas;

        /// <summary>
        /// エリア背景色設定Canvas
        /// </summary>
        private Canvas lights;

        /// <summary>
        /// 再検出抑制設定 true:有効 false:無効
        /// </summary>
        private bool bIsReducedResolution = false;

        /// <summary>
        /// グラフ表示対象ビーム数
        /// </summary>
        private int DiBeamsNum = 0;

        /// <summary>
        /// グラフ幅計算値
        /// </summary>
        private double DdOneWidth = 0;

        /// <summary>
        /// 入射光データ
        /// </summary>
        private int[] LightData;

        /// <summary>
        /// ビーム差配列位置 X座標固定線（）
        /// </summary>
        private int m_DiBeamLine1 = 0;

        /// <summary>
        /// ビーム差配列位置 X座標移動線
        /// </summary>
        private int m_DiBeamLine2 = 0;

        /// <summary>
        /// Y座標固定線（入光）
        /// </summary>
        public System.Windows.Shapes.Line m_DclChartLine1 = new System.Windows.Shapes.Line();

        /// <summary>
        /// X座標移動線（入光）
        /// </summary>
        public System.Windows.Shapes.Line m_DclChartLine2 = new System.Windows.Shapes.Line();


        #endregion // private変数


        #region public プロパティ

        /// <summary>
        /// 棒グラフ測定結果表示のオフセット値（単位：mm ビーム1の位置）
        /// </summary>
        public int CiLengthOffset_mm { get; set; }

        /// <summary>
        /// true=Y軸パーセント false=Y軸絶対値(lv)
        /// </summary>
        public bool IsParcent { get; set; }

        /// <summary>
        /// グラフをビーム単位で表示 true=ビーム false=距離(mm)
        /// </summary>
        public bool IsBeams { get; set; }

        /// <summary>
        /// 入射光画面からの呼出し true=入射光画面 false=データファイル画面
        /// </summary>
        public bool IsFromGraph { get; set; }

        /// <summary>
        /// 棒グラフの測定値１ビーム当たりの幅（pixcel、間隔付き）
        /// </summary>
        public int OneBeamWidth { get; set; }

        /// <summary>
        /// 遮光・受光レベル（ON）
        /// </summary>
        public int OnThreshold { get; set; }

        /// <summary>
        /// 遮光・受光レベル（OFF）
        /// </summary>
        public int OffThreshold { get; set; }

        /// <summary>
        /// センサピッチ（ビーム単位）
        /// </summary>
        public int DiPitch_mm { get; set; }

        /// <summary>
        /// 入光度保持フラグ（最大値・最小値）
        /// </summary>
        private bool IsPeakBottom { get; set; }

        /// <summary>
        /// ビーム差配列位置 X座標固定線（）
        /// </summary>
        private int LINE1 = 1;

        /// <summary>
        /// ビーム差配列位置 X座標移動線
        /// </summary>
        private int LINE2 = 2;

        #endregion // public プロパティ


        #region 各種エリア数値情報

        /// <summary>
        /// Y軸パーセント値リスト
        /// </summary>
        private List<double> YAsixParcent = new List<double> { 50, 100, 200, 300, 400 };

        /// <summary>
        /// Y軸絶対値リスト
        /// </summary>
        private List<double> YAsixLevel = new List<double> { 400, 800, 1600, 2400 };

        /// <summary>
        /// X軸ビーム単位定値リスト
        /// </summary>
        private List<double> XBeamsMemory = new List<double> { 1, 1, 2, 5, 5, 5, 10, 10, 20 };

        /// <summary>
        /// 固定ブランキングエリアリスト
        /// </summary>
        private List<int> FixBlankZone = new List<int>();

        /// <summary>
        /// 固定ブランキング許容内リスト
        /// </summary>
        private List<int> FixBlankingAllowable = new List<int>();

        /// <summary>
        /// 浮動ブランキングエリアリスト
        /// </summary>
        private List<int> FltBlankZone = new List<int>();

        /// <summary>
        /// 浮動ブランキング許容内リスト
        /// </summary>
        private List<int> FltBlankingAllowable = new List<int>();

        /// <summary>
        /// 不安定エリアリスト
        /// </summary>
        private List<int> WarningZone = new List<int>();

        /// <summary>
        /// MUTモードリスト
        /// </summary>
        private List<int> MutZone = new List<int>();

        /// <summary>
        /// 指定ビーム出力OFFリスト
        /// </summary>
        private List<int> DesignatedBeamOutZone = new List<int>();

        /// <summary>
        /// ビーム種類別最大高さリスト
        /// </summary>
        private double[] DiMaxHeight = new double[1];

        /// <summary>
        /// ビーム種類別最小高さリスト
        /// </summary>
        private double[] DiMinHeight = new double[1] { 500 };

        #endregion // 各種エリア数値情報


        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inCanvas">記入するキャンバス</param>
        /// <param name="inDefaultWidth">記入するグラフの描画幅（初期値）</param>
        /// <param name="inDefaultHeight">記入するグラフの描画高さ（初期値）</param>
        public ChartGraph(Canvas inCanvas, double inDefaultWidth, double inDefaultHeight)
        {
            // The canvas reference is kept; CreateGraph resizes it and fills its children on every
            // call.
            canvas = inCanvas;
            DdDefaultWidth = inDefaultWidth;
            DdDefaultHeight = inDefaultHeight;

            //入光度棒グラフの初期化
            lights = new Canvas();
            // The inner canvas holds only the bars and peak/bottom lines, so a bars-only redraw
            // can clear it without touching the background elements added to the outer canvas.
            lights.Width = canvas.Width;
            lights.Height = canvas.Height;

            // Being added first, the bar canvas sits below elements added later in z-order. Bars
            // (bottom offset 130 and up) and the area bands (bottom 5 to 95, i.e. 5 + 5 × 18) do
            // not overlap.
            canvas.Children.Add(lights);

            // These defaults take effect on the next CreateGraph. OnThreshold and OffThreshold are
            // not set here, and DrawBar divides by OnThreshold in percent mode, so callers assign
            // them before bars are drawn.
            IsParcent = true;			// Y軸初期値はパーセント
            IsBeams = false;			// X軸初期値は距離
            IsFromGraph = false;        // データファイル呼出時表示
            OneBeamWidth = 14;			// ビーム幅
            LightData = null;			// 表示入射光データ
            DiPitch_mm = 10;			// センサピッチ
            // 43 is the same value SetOffsetLength uses when the model is not F3SGRR; it is the
            // millimetre label given to the first beam on the distance axis.
            CiLengthOffset_mm = 43;     // 表示オフセット
        }

        #endregion // コンストラクタ


        #region 表示データの設定

        /// <summary>
        /// グラフ表示対象入射光有効データの設定
        /// </summary>
        /// <param name="DclIncidentLightLv">入射光データ</param>
        public void SetIncidentLightData(CIncidentLightLv DclIncidentLightLv)
        {
            // The returned array becomes the bar data. DrawBar reads entries 0 to DiBeamsNum-1
            // from it, so it needs at least that many entries.
            LightData = DclIncidentLightLv.GetIncidentLightLv();
        }

        /// <summary>
        /// グラフ表示対象受光有効データの設定
        /// </summary>
        /// <param name="DclInterferenceLightLv">受光データ</param>
        public void SetInterferenceLightData(CInterferenceLightLv DclInterferenceLightLv)
        {
            // Shares the LightData field with SetIncidentLightData, so whichever setter ran last
            // supplies the bars.
            LightData = DclInterferenceLightLv.GetInterferenceLightLv();
        }

        /// <summary>
        /// 固定エリアブランキングの設定
        /// </summary>
        /// <param name="DclFixBlankingFunc">固定エリアブランキング機能</param>
        /// <param name="DclFixBlankZone1">固定エリアブランキング（エリア1）</param>
        /// <param name="DclFixBlankZone2">固定エリアブランキング（エリア2）</param>
        /// <param name="DclFixBlankZone3">固定エリアブランキング（エリア3）</param>
        public void SetFixBlankZone(CFixBlankingFunc DclFixBlankingFunc, CFixBlanking DclFixBlankZone1, CFixBlanking DclFixBlankZone2, CFixBlanking DclFixBlankZone3)
        {
            //領域設定を保持するリストを初期化
            FixBlankZone.Clear();
            // Both lists are emptied first, so turning the function off leaves them empty and no
            // fixed-blanking cells are coloured on the next full redraw.
            FixBlankingAllowable.Clear();

            // When the master switch is off the lists stay empty, but the redraw flag at the end
            // is still raised so the bands get repainted.
            if (DclFixBlankingFunc.GetFixBlankingFunc())
            {
                //エリア1
                if (DclFixBlankZone1.GetFuncSetting())
                {
                    // Beam numbers arrive as strings; int.Parse throws on non-numeric text, which
                    // would leave the lists holding only the areas processed before the failing
                    // one.
                    int lowestLv  = int.Parse(DclFixBlankZone1.GetLowestLvBeam());
                    int highestLv = int.Parse(DclFixBlankZone1.GetHighestLvBeam());
                    // lowerBeams is a countdown: the first N beams of the range go into the
                    // allowable list. For range 10..20 with lower 2 and upper 3, the allowable
                    // beams are 10 and 11 from the lower side, plus 18, 19 and 20 (index > 20 - 3)
                    // from the upper side.
                    int lowerBeams = (int)DclFixBlankZone1.GetLowerLvAllowBeamSetting();
                    int upperBeams = (int)DclFixBlankZone1.GetUpperLvAllowBeamSetting();
                    // The range is inclusive. When the lowest beam is greater than the highest,
                    // nothing is added for this area.
                    for (int dExIdx = lowestLv; dExIdx <= highestLv; dExIdx++)
                    {
                        // 該当エリアのビーム全てを、領域設定を保持するリストに追加
                        FixBlankZone.Add(dExIdx);

                        // 下側連続欠け許容数の分だけエリアの数変更
                        if ((int)DclFixBlankZone1.GetLowerLvAllowBeamSetting() != 0 
                            && lowerBeams != 0)
                        {
                            // When the lower and upper counts overlap in a short range, a beam is
                            // added twice. Duplicates do no harm because the list is only queried
                            // with Exists.
                            FixBlankingAllowable.Add(dExIdx);
                            lowerBeams = lowerBeams - 1;
                        }
                        // 上側連続欠け許容数の分だけエリアの数変更
                        if ((int)DclFixBlankZone1.GetUpperLvAllowBeamSetting() != 0 
                            && dExIdx > (highestLv - upperBeams))
                        {
                            // The upper side is chosen by position, not by a counter: beams with
                            // number above highest minus upperBeams.
                            FixBlankingAllowable.Add(dExIdx);
                        }
                    }
                }

                //エリア2
                if (DclFixBlankZone2.GetFuncSetting())
                {
                    // Area 2 follows the same lower-countdown and upper-position rules as area 1,
                    // appending to the same two lists.
                    int lowestLv  = int.Parse(DclFixBlankZone2.GetLowestLvBeam());
                    int highestLv = int.Parse(DclFixBlankZone2.GetHighestLvBeam());
                    int lowerBeams = (int)DclFixBlankZone2.GetLowerLvAllowBeamSetting();
                    int upperBeams = (int)DclFixBlankZone2.GetUpperLvAllowBeamSetting();
                    // Beams from several areas accumulate in one list, so overlapping areas
                    // produce repeated beam numbers.
                    for (int dExIdx = lowestLv; dExIdx <= highestLv; dExIdx++)
                    {
                        // 該当エリアのビーム全てを、領域設定を保持するリストに追加
                        FixBlankZone.Add(dExIdx);

                        // 下側連続欠け許容数の分だけエリアの数変更
                        if ((int)DclFixBlankZone2.GetLowerLvAllowBeamSetting() != 0 
                            && lowerBeams != 0)
                        {
                            FixBlankingAllowable.Add(dExIdx);
                            lowerBeams = lowerBeams - 1;
                        }
                        // 上側連続欠け許容数の分だけエリアの数変更
                        if ((int)DclFixBlankZone2.GetUpperLvAllowBeamSetting() != 0 
                            && dExIdx > (highestLv - upperBeams))
                        {
                            FixBlankingAllowable.Add(dExIdx);
                        }
                    }
                }

                //エリア3
                if (DclFixBlankZone3.GetFuncSetting())
                {
                    // Area 3 uses the same rules again. Its loop variable is named differently but
                    // behaves identically.
                    int lowestLv  = int.Parse(DclFixBlankZone3.GetLowestLvBeam());
                    int highestLv = int.Parse(DclFixBlankZone3.GetHighestLvBeam());
                    int lowerBeams = (int)DclFixBlankZone3.GetLowerLvAllowBeamSetting();
                    int upperBeams = (int)DclFixBlankZone3.GetUpperLvAllowBeamSetting();
                    // Inclusive range, so both boundary beams are coloured.
                    for (int i = lowestLv; i <= highestLv; i++)
                    {
                        // 該当エリアのビーム全てを、領域設定を保持するリストに追加
                        FixBlankZone.Add(i);

                        // 下側連続欠け許容数の分だけエリアの数変更
                        if ((int)DclFixBlankZone3.GetLowerLvAllowBeamSetting() != 0
                            && lowerBeams != 0)
                        {
                            FixBlankingAllowable.Add(i);
                            lowerBeams = lowerBeams - 1;
                        }
                        // 上側連続欠け許容数の分だけエリアの数変更
                        if ((int)DclFixBlankZone3.GetUpperLvAllowBeamSetting() != 0 
                            && i > (highestLv - upperBeams))
                        {
                            FixBlankingAllowable.Add(i);
                        }
                    }
                }
            }

            //グラフ領域再描画
            bIsAreaChanged = true;
        }

        /// <summary>
        /// 浮動ブランキングの設定
        /// </summary>
        /// <param name="DclFltBlankingFunc">浮動ブランキング機能</param>
        /// <param name="DclFltBlankZone1">浮動ブランキング（エリア1）</param>
        public void SetFltBlankZone(CFltBlankingFunc DclFltBlankingFunc, CFltBlanking DclFltBlankZone1)
        {
            // 領域設定を保持するリストを初期化
            FltBlankZone.Clear();
            // Cleared first so a disabled function shows no floating-blanking cells.
            FltBlankingAllowable.Clear();

            // The function switch and the zone's own setting must both be on for any beam to be
            // listed.
            if (DclFltBlankingFunc.GetFltBlankingFunc() && DclFltBlankZone1.GetFuncSetting())
            {
                int i;
                int lowestLv  = int.Parse(DclFltBlankZone1.GetLowestLvBeam());
                int highestLv = int.Parse(DclFltBlankZone1.GetHighestLvBeam());
                // The allowed count is parsed from a string, and a non-numeric value throws here
                // after the lists have been cleared.
                int allowedContinuousNumber = int.Parse(DclFltBlankZone1.GetAllowBeamsNum());
                // A separate countdown is used for the lower side, so the original count stays
                // intact for the upper-side test. For range 5..14 with count 3, the lower side
                // adds 5, 6 and 7, and the upper side adds 12, 13 and 14 (i >= 14 - 3 + 1).
                int lowerAllowedContinuousNumber = allowedContinuousNumber;

                for (i = lowestLv; i <= highestLv; i++)
                {
                    // 該当エリアのビーム全てを、領域設定を保持するリストに追加
                    FltBlankZone.Add(i);

                    // 連続許容数設定値に合わせて、下側/上側のエリア領域を追加
                    if (allowedContinuousNumber != 0)
                    {
                        // Decrements once per beam until zero, so only the first N beams of the
                        // range qualify.
                        if (lowerAllowedContinuousNumber != 0)
                        {
                            FltBlankingAllowable.Add(i);
                            lowerAllowedContinuousNumber = lowerAllowedContinuousNumber - 1;
                        }
                        // Equivalent to i > highestLv - allowedContinuousNumber, the same boundary
                        // the fixed-blanking code uses.
                        if (i >= (highestLv - allowedContinuousNumber + 1))
                        {
                            FltBlankingAllowable.Add(i);
                        }
                    }
                }
            }

            //グラフ領域再描画
            bIsAreaChanged = true;
        }

        /// <summary>
        /// 再検出抑制エリアの設定
        /// </summary>
        public void SetReducedResolutionZone(bool bReducedFunc)
        {
            // 再検出抑制設定を保持
            bIsReducedResolution = bReducedFunc;

            //グラフ領域再描画
            bIsAreaChanged = true;
        }

        /// <summary>
        /// 不安定入光エリアの設定
        /// </summary>
        /// <param name="DclWarningZone">不安定入光エリア機能有効・ビーム数情報保持クラス</param>
        /// <param name="BeamsNum">ビーム数</param>
        public void SetWarningZone(CWarningZoneFunc DclWarningZone, int BeamsNum)
        {
            // 領域設定を保持するリストを初期化
            WarningZone.Clear();

            // With the type DISABLED the list stays empty and no row-2 (row-1 for F3SGRR) cells
            // are coloured.
            if (!DclWarningZone.GetWarningZoneType().Equals(EWarningZoneType.DISABLED))
            {
                // CiIdx starts at 0 and CiMax at the total beam count. For any enabled type other
                // than LOWER or UPPER, the loop therefore lists 0..BeamsNum, which colours every
                // beam.
                int CiIdx = 0;
                int CiMax = BeamsNum; // 表示ビーム総数

                // Lower case: with a setting of 5 the list becomes 0..5. Beam numbers are 1-based
                // in IsFillColor, so beams 1 to 5 are coloured and the 0 entry matches nothing.
                if (DclWarningZone.GetWarningZoneType().Equals(EWarningZoneType.ENABLED_LOWER))
                {
                    // 画面上の最大が選択した設定値
                    CiMax = CiIdx + int.Parse(DclWarningZone.GetWarningZoneBeamNum());
                }
                // Upper case: with 40 beams and a setting of 5, CiIdx = 40 - 5 + 1 = 36, so beams
                // 36 to 40 (five beams) are listed.
                if (DclWarningZone.GetWarningZoneType().Equals(EWarningZoneType.ENABLED_UPPER))
                {
                    // 画面上の最小が「総ビーム数－選択した設定値 + 1」
                    CiIdx = CiMax - int.Parse(DclWarningZone.GetWarningZoneBeamNum()) + 1;
                }

                // Inclusive at both ends. If the parsed setting exceeds the beam count, the upper
                // case yields a start at zero or below, and only the positive entries can match a
                // beam.
                for (int i = CiIdx; i <= CiMax; i++)
                {
                    //設定された領域内の、ビームを全て、領域設定を保持するリストに追加
                    WarningZone.Add(i);
                }
            }

            //グラフ領域再描画
            bIsAreaChanged = true;
        }

        /// <summary>
        /// MUT領域設定
        /// </summary>
        /// <param name="DclMutFunc">MUT機能有効</param>
        /// <param name="DclMutZone">MUT機能設定</param>
        public void SetMutZone(CMutFunc DclMutFunc, CMutZone DclMutZone)
        {
            // 領域設定を保持するリストを初期化
            MutZone.Clear();

            // MUT機能が有効、MUT領域を設定している場合
            if (DclMutFunc.DbMutSetting)
            {
                // One string per beam in beam order; "1" marks a muting beam.
                List<String> MutBeamList;

                // 600ビームであれば、600個の配列が用意されており、MUT対象ビームは「1」、対象外ビームは「0」が入る
                // MUT領域の設定内容を全て取得
                MutBeamList = DclMutZone.GetSettingBeamMutFunc();
                // Counting starts at 1 so the first entry maps to beam 1, matching the DiBeamCnt +
                // 1 lookups in IsFillColor.
                int Cnt = 1;
                foreach (String str in MutBeamList)
                {
                    // Only the exact string "1" selects a beam; "0" or any other text leaves it
                    // out.
                    if (str.Equals("1"))
                    {
                        //1ビームは"1"になっている
                        MutZone.Add(Cnt);
                    }
                    // The counter advances for every entry, selected or not, so positions stay
                    // aligned with beam numbers.
                    Cnt++;
                }
            }

            //グラフ領域再描画
            bIsAreaChanged = true;
        }

        /// <summary>
        /// 指定ビーム出力設定
        /// </summary>
        /// <param name="DclSpecifiedBeam">指定ビーム出力機能</param>
        public void SetDesignatedBeam(CSpecifiedBeamSetting DclSpecifiedBeam)
        {
            // 領域設定を保持するリストを初期化
            DesignatedBeamOutZone.Clear();

            // When the designated-beam function is off, the list stays empty and row 0 stays grey.
            if (DclSpecifiedBeam.GetFuncSetting())
            {
                List<String> MutBeamList;

                // 600ビームであれば、600個の配列が用意されており、指定ビーム出力対象ビームは「1」、対象外ビームは「0」が入る
                // 指定ビーム出力領域の設定内容を全て取得
                MutBeamList = DclSpecifiedBeam.GetBeamSpecified();
                // 1-based beam numbering, as in SetMutZone.
                int Cnt = 1;
                foreach (string str in MutBeamList)
                {
                    // Only the exact string "1" marks a designated beam.
                    if (str.Equals("1"))
                    {
                        //1ビームは"1"になっている
                        DesignatedBeamOutZone.Add(Cnt);
                    }
                    // The counter advances on every entry to keep beam positions aligned.
                    Cnt++;
                }
            }

            //グラフ領域再描画
            bIsAreaChanged = true;
        }

        #endregion // 表示データ設定


        #region 入光度保持設定

        /// <summary>
        /// ピークボトム保持の設定
        /// </summary>
        /// <param name="DbPeakBottom">true=表示 false=非表示</param>
        public void SetPeakBottom(bool DbPeakBottom)
        {
            // Only controls whether DrawBar draws the peak and bottom lines. The max/min arrays
            // are updated on every bar draw either way.
            IsPeakBottom = DbPeakBottom;
        }

        /// <summary>
        /// ピークボトム保持の初期化
        /// </summary>
        public void InitPeakBottom(int DiInBeams)
        {
            // Allocation resets history for DiInBeams beams. DrawBar keeps these arrays only while
            // their length equals the current beam count, and a negative count throws
            // OverflowException.
            DiMaxHeight = new double[DiInBeams];
            DiMinHeight = new double[DiInBeams];
            // New double arrays start at 0, so every max entry already begins at 0. The loop lifts
            // every min entry to 3000 so the first bar drawn replaces it.
            for (int DiIdx = 0; DiIdx < DiMinHeight.Length; DiIdx++)
            {
                DiMaxHeight[0] = 0;
                DiMinHeight[DiIdx] = MAX_LEVEL;
            }
        }

        #endregion // 入光度保持設定


        #region Canvasへの描画

        /// <summary>
        /// グラフの全体の作成
        /// </summary>
        /// <param name="Beams">ビーム数</param>
        /// <param name="ViewBeams">X軸単位</param>
        public void CreateGraph(int Beams, int ViewBeams, bool IsF3SGRR = false)
        {
            // Will hold the pixel width needed to show every beam at the current per-beam width.
            double dXWith = 0;

            // ビーム数が変わっていたら、エリア背景色再描画
            if (Beams != DiBeamsNum)
            {
                // A change in beam count invalidates the background bands, so a full redraw is
                // forced.
                bIsAreaChanged = true;
            }

            // ビーム総数を設定
            DiBeamsNum = Beams;
            // Clamped to 1 so the per-beam width stays finite and GetBeamXAsix gets a non-negative
            // index.
            if (ViewBeams <= 0)
            {
                ViewBeams = 1;
            }

            // 一ビーム表示サイズを設定
            DdOneWidth = DdDefaultWidth / ViewBeams;

            // 全ビーム数表示に必要なサイズを取得
            dXWith = DdOneWidth * Beams;

            // Canvasの描画幅（初期値）を取得
            canvas.Width = DdDefaultWidth;

            // 「ビームサイズ x ビーム数」がグラフの表示エリアより大きい場合は変更
            if (dXWith > DdDefaultWidth)
            {
                // Continuing the example, the canvas widens to 1680 px so every bar gets its full
                // width.
                canvas.Width = dXWith;
            }

            canvas.Height = DdDefaultHeight;
            // The bar canvas still holds the previous size, so any change in width or height is
            // detected here and forces a full redraw.
            if (canvas.Width != lights.Width || canvas.Height != lights.Height)
            {
                // キャンバスサイズが変動した時は、エリア背景描画
                bIsAreaChanged = true;
            }

            // 背景描画（エリア色によっても処理切替）
            if (bIsAreaChanged)
            {
                // 全てクリア
                canvas.Children.Clear();
                // Clearing the outer canvas also detaches the bar canvas and any marker lines. The
                // bar canvas is emptied, resized and re-added first so it sits beneath everything
                // drawn afterwards.
                lights.Children.Clear();
                lights.Width = canvas.Width;
                lights.Height = canvas.Height;
                canvas.Children.Add(lights);

                // Canvasそのものを取り替え
                if (IsF3SGRR)
                {
                    // The area methods reset bIsAreaChanged to false. Until a setter or size
                    // change raises it again, later calls take the bars-only path.
                    this.DrawSettingAreaF3SGRR();
                }
                else
                {
                    this.DrawSettingArea();
                }
                // Frame, bars, axes and thresholds are rebuilt because the outer canvas was just
                // cleared.
                this.DrawFrame();
                this.DrawBar();
                this.DrawAxisX(ViewBeams);
                this.DrawAxisY();
                this.DrawThreshold();
            }
            else
            {
                // 棒グラフのみクリアして再描画
                lights.Children.Clear();
                lights.Width = canvas.Width;
                lights.Height = canvas.Height;
                // Bars are redrawn at the current width; peak and bottom values keep accumulating.
                this.DrawBar();
            }
        }

        /**
         * グラフエリアに背景色を設定
         */
        private void DrawSettingArea()
        {
            // Consumes the redraw flag. CreateGraph calls this only when the flag is set, so the
            // early return applies only to other callers.
            if (bIsAreaChanged)
            {
                // 再描画は行うので、フラグを元に戻す
                bIsAreaChanged = false;
            }
            else
            {
                return;
            }

            // エリア背景は５つある
            for (int Cicnt = 0; Cicnt < MAX_AREA; Cicnt++)
            {
                // 各エリアの背景色設定
                for (int DiIdxBeam = 0; DiIdxBeam < DiBeamsNum; DiIdxBeam++)
                {
                    // One cell per beam per row, so 120 beams give 600 rectangles.
                    Rectangle AreaZone = new Rectangle();
                    AreaZone.Width = DdOneWidth;
                    AreaZone.Height = ONE_AREA_HEIGHT;
                    // Row n sits at bottom 5 + 18 × n: row 0 at 5, row 4 at 77, so the top edge is
                    // at 95.
                    Canvas.SetBottom(AreaZone, UNDER_MARGIN + ((double)Cicnt * ONE_AREA_HEIGHT));
                    Canvas.SetLeft(AreaZone, DiIdxBeam * DdOneWidth);
                    AreaZone.Stroke = Brushes.LightGray;
                    // Grey is the default for beams not listed for this row.
                    AreaZone.Fill = Brushes.DarkGray;
                    AreaZone.StrokeThickness = 1;

                    // 種別ごとに背景色設定
                    if (IsFillColor(Cicnt, DiIdxBeam))
                    {
                        // Each row number maps to one colour; IsFillColor uses the same
                        // row-to-list mapping.
                        switch (Cicnt)
                        {
                            //指定ビーム出力OFF領域
                            case 0:
                                //橙
                                AreaZone.Fill = Brushes.Orange;
                                break;

                            // ミューティング領域
                            case 1:
                                // 黄緑色
                                AreaZone.Fill = Brushes.Chartreuse;
                                break;

                            // 不安定入光領域
                            case 2:
                                // 赤色
                                AreaZone.Fill = Brushes.Red;
                                break;

                            // 浮動ブランキング領域
                            case 3:
                                // 水色
                                AreaZone.Fill = Brushes.Turquoise;

                                // 再検出抑制設定がTrueならば、
                                if (bIsReducedResolution) 
                                {
                                    // 背景色を青紫色にする
                                    AreaZone.Fill = Brushes.Plum;
                                }
                                break;

                            // 固定ブランキング領域
                            case 4:
                                // 黄色
                                AreaZone.Fill = Brushes.Yellow;

                                // 固定ブランキングの中で連続欠け許容設定を行っているビームのエリアは明るい色に
                                if (FixBlankingAllowable.Exists(target => target == DiIdxBeam + 1))
                                {
                                    AreaZone.Fill = Brushes.MistyRose;
                                }
                                break;
                        }
                    }

                    // 指定した領域を描画
                    canvas.Children.Add(AreaZone);
                }

                // エリアタイトルの作成
                TextBlock area = new TextBlock();
                TextBlock area_ = new TextBlock();

                area.Foreground = Brushes.Black;
                area.FontSize = 14;

                // The row label uses the same row numbers. Row 4 falls to the default label.
                switch (Cicnt)
                {
                    // 指定ビーム出力
                    case 0:
                        area.Text = Resources.IncidentLight_Color5;
                        area_.Text = Resources.IncidentLight_Color5;
                        break;

                    // ミューティング
                    case 1:
                        area.Text = Resources.IncidentLight_Color4;
                        break;

                    // 不安定入光
                    case 2:
                        area.Text = Resources.IncidentLight_Color3;
                        break;

                    // 再検出抑制
                    case 3:
                        area.Text = Resources.IncidentLight_Color2;

                        // 再投光抑制設定がONの場合は
                        if (bIsReducedResolution)
                        {
                            // モードを切替
                            area.Text = Resources.IncidentLight_Color6;
                        }
                        break;

                    // 正常動作
                    default:
                        area.Text = Resources.IncidentLight_Color1;
                        break;
                }

                // The label shares its row's bottom offset and is added after the cells, so it
                // draws over the first beams of that row.
                Canvas.SetBottom(area, UNDER_MARGIN + ((double)Cicnt * ONE_AREA_HEIGHT));
                Canvas.SetLeft(area, 0);
                canvas.Children.Add(area);
            }
        }

        /**
         * グラフエリアに背景色を設定(F3SGRR)
         */
        private void DrawSettingAreaF3SGRR()
        {
            // Same flag handling as DrawSettingArea.
            if (bIsAreaChanged)
            {
                // 再描画は行うので、フラグを元に戻す
                bIsAreaChanged = false;
            }
            else
            {
                return;
            }

            // エリア背景は4つある
            for (int Cicnt = 0; Cicnt < MAX_AREA - 1; Cicnt++)
            {
                // 各エリアの背景色設定
                for (int DiIdxBeam = 0; DiIdxBeam < DiBeamsNum; DiIdxBeam++)
                {
                    Rectangle AreaZone = new Rectangle();
                    AreaZone.Width = DdOneWidth;
                    // 4 × 22.5 = 90 equals 5 × 18, so the bands fill the same vertical space
                    // (bottom 5 to 95) as the five-row layout.
                    AreaZone.Height = 22.5;

                    // Row n sits at bottom 5 + 22.5 × n: row 3 at 72.5.
                    Canvas.SetBottom(AreaZone, UNDER_MARGIN + ((double)Cicnt * 22.5));
                    Canvas.SetLeft(AreaZone, DiIdxBeam * DdOneWidth);
                    AreaZone.Stroke = Brushes.LightGray;
                    AreaZone.Fill = Brushes.DarkGray;
                    AreaZone.StrokeThickness = 1;

                    // 種別ごとに背景色設定
                    if (IsFillColorF3SGRR(Cicnt, DiIdxBeam))
                    {
                        // Row-to-colour mapping matches IsFillColorF3SGRR, which shifts the rows
                        // down by one compared with the five-row layout.
                        switch (Cicnt)
                        {
                            //指定ビーム出力OFF領域
                            case 0:
                                //橙
                                AreaZone.Fill = Brushes.Orange;
                                break;

                            // 不安定入光領域
                            case 1:
                                //赤
                                AreaZone.Fill = Brushes.Red;
                                break;

                            // 浮動ブランキング領域
                            case 2:
                                // 水色
                                AreaZone.Fill = Brushes.Turquoise;

                                // 再検出抑制設定がTrueならば、
                                if (bIsReducedResolution)
                                {
                                    // 背景色を青紫色にする
                                    AreaZone.Fill = Brushes.Plum;
                                }
                                break;

                            // 固定ブランキング領域
                            case 3:
                                // 黄色
                                AreaZone.Fill = Brushes.Yellow;

                                // 固定ブランキングの中で連続欠け許容設定を行っているビームのエリアは明るい色に
                                if (FixBlankingAllowable.Exists(target => target == DiIdxBeam + 1))
                                {
                                    AreaZone.Fill = Brushes.MistyRose;
                                }
                                break;
                        }
                    }

                    // 指定した領域を描画
                    canvas.Children.Add(AreaZone);
                }

                // エリアタイトルの作成
                TextBlock area = new TextBlock();
                TextBlock area_ = new TextBlock();

                area.Foreground = Brushes.Black;
                area.FontSize = 14;

                // Labels follow the four-row order. Row 3 falls to the default label.
                switch (Cicnt)
                {
                    // 指定ビーム出力
                    case 0:
                        area.Text = Resources.IncidentLight_Color5;
                        area_.Text = Resources.IncidentLight_Color5;
                        break;

                    // 不安定入光
                    case 1:
                        area.Text = Resources.IncidentLight_Color3;
                        break;

                    // 再検出抑制領域
                    case 2:
                        area.Text = Resources.IncidentLight_Color2;

                        // 再投光抑制設定がONの場合は
                        if (bIsReducedResolution)
                        {
                            // モードを切替
                            area.Text = Resources.IncidentLight_Color6;
                        }
                        break;

                    // 正常動作
                    default:
                        area.Text = Resources.IncidentLight_Color1;
                        break;
                }
                // Uses the 22.5 px row pitch so each label lines up with its row.
                Canvas.SetBottom(area, UNDER_MARGIN + ((double)Cicnt * 22.5));
                Canvas.SetLeft(area, 0);
                canvas.Children.Add(area);
            }
        }

        /**
         * グラフの枠を描画
         */
        private void DrawFrame()
        {
            Rectangle graphArea = new Rectangle();

            // The frame bottom sits at the bar base line (130 px up), and its height reaches the
            // top of the canvas.
            Canvas.SetBottom(graphArea, GRAPH_BOTTOM);
            Canvas.SetLeft(graphArea, 0);
            // Covers only the beams, so it is narrower than the canvas when beams × width is below
            // the default width.
            graphArea.Width = DdOneWidth * DiBeamsNum;
            graphArea.Height = DdDefaultHeight - GRAPH_BOTTOM;
            graphArea.Stroke = Brushes.Black;
            graphArea.StrokeThickness = 0.5;

            canvas.Children.Add(graphArea);
        }

        /**
         * 棒グラフを描画
         */
        private void DrawBar()
        {
            // A change in beam count reallocates both arrays, discarding the previous peak and
            // bottom history.
            if (DiBeamsNum != DiMaxHeight.Length)
            {
                DiMaxHeight = new double[DiBeamsNum];
                DiMinHeight = new double[DiBeamsNum];
                // Max entries start at 0 and min entries at 3000, so the first drawn height
                // replaces both.
                for (int i = 0; i < DiBeamsNum; i++)
                {
                    DiMaxHeight[i] = 0;
                    DiMinHeight[i] = MAX_LEVEL;
                }
            }

            // Each bar is anchored at bottom 130 and placed i × width from the left, in the bar
            // canvas.
            for (int i = 0; i < DiBeamsNum; i++)
            {
                Rectangle rectangle = new Rectangle();
                rectangle.Width = DdOneWidth;
                Canvas.SetBottom(rectangle, GRAPH_BOTTOM);
                Canvas.SetLeft(rectangle, i * DdOneWidth);

                // グラフの高さの設定
                if (LightData == null)
                {
                    rectangle.Height = 0;
                }
                else
                {
                    if (IsParcent)
                    {
                        // パーセント表示の時
                        int DiMax = (int)((LightData[i] * 100) / (OnThreshold * 1.0));
                        // Pixels per percent over a 500% scale. A default height of 380 gives 250
                        // px / 500 = 0.5 px, so 150% becomes a 75 px bar.
                        double DiDrawHeight = ((double)(DdDefaultHeight - GRAPH_BOTTOM)) / MAX_PERCENT;

                        rectangle.Height = DiDrawHeight * DiMax;
                    }
                    else
                    {
                        // lv表示座標の時
                        double DiDrawHeight = ((double)(DdDefaultHeight - GRAPH_BOTTOM)) / MAX_LEVEL;

                        rectangle.Height = DiDrawHeight * LightData[i];
                    }

                    // ピーク・ボトム保持設定時の保持データの取得
                    if (DiMaxHeight[i] < rectangle.Height)
                    {
                        DiMaxHeight[i] = rectangle.Height;
                    }
                    if (DiMinHeight[i] > rectangle.Height)
                    {
                        DiMinHeight[i] = rectangle.Height;
                    }
                }

                // 棒グラフ測定結果の外周の縁取りの設定
                rectangle.Stroke = Brushes.White;
                rectangle.StrokeThickness = 1;

                // グラフの色の設定
                if (LightData == null)
                {
                    // 遮光検出の緑
                    rectangle.Fill = Brushes.LimeGreen;
                }
                else if (LightData[i] >= OnThreshold)
                {
                    // Onしきい値以上なら緑
                    rectangle.Fill = Brushes.LimeGreen;
                }
                else if (LightData[i] < OnThreshold && LightData[i] >= OffThreshold)
                {
                    // Onしきい値とOffしきい値の間なら黄
                    rectangle.Fill = Brushes.Yellow;
                }
                else
                {
                    // Offより小さいなら赤
                    rectangle.Fill = Brushes.Red;
                }

                // 棒グラフの作成
                lights.Children.Add(rectangle);

                // ピークボトム保持にチェックがついていたら
                if (IsPeakBottom)
                {
                    // Line coordinates are measured from the top, so DdDefaultHeight - 130 is the
                    // bar base line and subtracting the stored height gives the peak position.
                    Line line = new Line();
                    line.Y1 = DdDefaultHeight - GRAPH_BOTTOM - DiMaxHeight[i];
                    line.Y2 = DdDefaultHeight - GRAPH_BOTTOM - DiMaxHeight[i];
                    line.X1 = i * DdOneWidth;
                    line.X2 = i * DdOneWidth + DdOneWidth;
                    line.Stroke = Brushes.Turquoise;
                    line.StrokeThickness = 3;
                    // A peak taller than the drawing area would land above the top edge, so it is
                    // pinned 1 px below the top.
                    if (line.Y1 < 0)
                    {
                        line.Y1 = 1;
                        line.Y2 = 1;
                    }
                    lights.Children.Add(line);

                    // Bottom line, drawn at the smallest recorded height. While no data has been
                    // recorded this stays at 3000, which places it above the visible area.
                    Line line2 = new Line();
                    line2.Y1 = DdDefaultHeight - GRAPH_BOTTOM - DiMinHeight[i];
                    line2.Y2 = DdDefaultHeight - GRAPH_BOTTOM - DiMinHeight[i];
                    line2.X1 = i * DdOneWidth;
                    line2.X2 = i * DdOneWidth + DdOneWidth;
                    line2.Stroke = Brushes.Pink;
                    line2.StrokeThickness = 3;
                    lights.Children.Add(line2);
                }
            }
        }

        /**
         * X軸の目盛とラベルを描画
         */
        public void DrawAxisX(int ViewBeams)
        {
            double ViewBeam = 0;
            // Tick spacing in beams, taken from the visible beam count.
            ViewBeam = this.GetBeamXAsix(ViewBeams);

            // X軸ビーム数単位の場合
            if (IsBeams)
            {
                for (int i = 0; i < DiBeamsNum; i++)
                {
                    // Beam mode draws a full-height grid line at the left edge of every beam.
                    canvas.Children.Add(GetGraphXAsix(i, DdOneWidth));
                    // Ticks come after every ViewBeam-th beam, except after the last beam. With
                    // spacing 5 the ticks read 5, 10, 15, and so on.
                    if ((i + 1) % ViewBeam == 0 && i + 1 != DiBeamsNum)
                    {
                        Line xLine = new Line();
                        // Ticks hang 5 to 10 px below the bar base line.
                        xLine.Y1 = DdDefaultHeight - GRAPH_BOTTOM + 5;
                        xLine.Y2 = DdDefaultHeight - GRAPH_BOTTOM + 10;
                        xLine.X1 = (i + 1) * DdOneWidth;
                        xLine.X2 = (i + 1) * DdOneWidth;

                        // X軸の設定の色設定
                        xLine.Stroke = Brushes.White;
                        // Thickness変更
                        xLine.StrokeThickness = 0.5;
                        canvas.Children.Add(xLine);

                        TextBlock aLabel = new TextBlock();
                        aLabel.Text = (i + 1).ToString();

                        // X軸の数字の大きさ
                        aLabel.FontSize = 12;
                        aLabel.Foreground = Brushes.White;

                        ContentControl tb = new ContentControl();
                        // Label width is roughly the width of ViewBeam beams when the canvas is
                        // exactly beams × width wide.
                        aLabel.Width = ((canvas.Width * ViewBeam) / DiBeamsNum);
                        tb.Width = ((canvas.Width * ViewBeam) / DiBeamsNum);
                        // The label starts at the right edge of the counted beam, which is the
                        // boundary the tick marks.
                        Canvas.SetLeft(tb, i * DdOneWidth + DdOneWidth);
                        Canvas.SetTop(tb, DdDefaultHeight - GRAPH_BOTTOM + 12);
                        tb.Height = 14;
                        tb.Content = aLabel;
                        canvas.Children.Add(tb);
                    }
                }
                // Returning here keeps the distance-mode ticks from being drawn as well.
                return;
            }

            // X軸ビーム数単位以外(=X軸距離(mm)単位)の場合
            for (int i = 0; i < DiBeamsNum; i++)
            {
                // Distance mode ticks at the centre of every ViewBeam-th beam, including the last
                // one.
                if ((i + 1) % ViewBeam == 0)
                {
                    Line xLine = new Line();
                    xLine.Y1 = DdDefaultHeight - GRAPH_BOTTOM + 5;
                    xLine.Y2 = DdDefaultHeight - GRAPH_BOTTOM + 10;
                    xLine.X1 = i * DdOneWidth + DdOneWidth / 2;
                    xLine.X2 = i * DdOneWidth + DdOneWidth / 2;

                    // X軸の設定を白に変更
                    xLine.Stroke = Brushes.White;

                    // Thickness変更
                    xLine.StrokeThickness = 0.5;
                    canvas.Children.Add(xLine);

                    TextBlock aLabel = new TextBlock();
                    // The index is zero-based, so with offset 43, pitch 10 and spacing 5, the
                    // first tick (i = 4) reads 83.
                    aLabel.Text = (CiLengthOffset_mm + i * DiPitch_mm).ToString();

                    // X軸の数字の大きさ
                    aLabel.FontSize = 12;
                    aLabel.Foreground = Brushes.White;

                    ContentControl tb = new ContentControl();
                    aLabel.Width = ((canvas.Width * ViewBeam) / DiBeamsNum);
                    tb.Width = ((canvas.Width * ViewBeam) / DiBeamsNum);
                    // Shifted 4 px left so the text sits roughly centred under the tick.
                    Canvas.SetLeft(tb, i * DdOneWidth + DdOneWidth / 2 - 4);
                    Canvas.SetTop(tb, DdDefaultHeight - GRAPH_BOTTOM + 12);
                    tb.Height = 14;
                    tb.Content = aLabel;
                    canvas.Children.Add(tb);
                }
            }
        }

        /**
         * Y軸の目盛線を描画
         */
        public void DrawAxisY()
        {
            // Dash pattern of 5 units on and 2 off, scaled by the stroke thickness as WPF dash
            // arrays are.
            DoubleCollection DiDash = new DoubleCollection();
            DiDash.Add(5);
            DiDash.Add(2);

            // Y軸パーセント単位時
            if (IsParcent)
            {
                // 目盛を5等分している
                double DrawHeight = ((double)(DdDefaultHeight - GRAPH_BOTTOM)) / 5; 
                foreach (double DiParcent in YAsixParcent)
                {
                    double DiNum = (double)DiParcent;
                    Line line = new Line();
                    line.Y1 = DdDefaultHeight - GRAPH_BOTTOM - (DiNum / 100) * DrawHeight;
                    line.Y2 = DdDefaultHeight - GRAPH_BOTTOM - (DiNum / 100) * DrawHeight;
                    line.X1 = 0;
                    line.X2 = DdOneWidth * DiBeamsNum;
                    line.Stroke = Brushes.Black;
                    line.StrokeThickness = 0.5;
                    line.StrokeDashArray = DiDash;
                    canvas.Children.Add(line);
                }
            }
            else
            {
                // Y軸値単位時
                double DrawHeight = ((double)(DdDefaultHeight - GRAPH_BOTTOM)) / 60; // 目盛が60等分
                foreach (double DiLevel in YAsixLevel)
                {
                    double DiNum = (double)DiLevel;
                    Line line = new Line();
                    line.Y1 = DdDefaultHeight - GRAPH_BOTTOM - (DiNum / 50) * DrawHeight;
                    line.Y2 = DdDefaultHeight - GRAPH_BOTTOM - (DiNum / 50) * DrawHeight;
                    line.X1 = 0;
                    line.X2 = DdOneWidth * DiBeamsNum;
                    line.Stroke = Brushes.Black;
                    line.StrokeThickness = 0.5;
                    line.StrokeDashArray = DiDash;
                    canvas.Children.Add(line);
                }
            }
        }

        /// <summary>
        /// 入光・遮光較正値表示
        /// </summary>
        private void DrawThreshold()
        {
            DoubleCollection DiDash = new DoubleCollection();
            DiDash.Add(5);
            DiDash.Add(2);

            double DrawHeight = 0;
            double totalY = DdDefaultHeight - GRAPH_BOTTOM;
            // Threshold lines and labels are drawn only in level mode; percent mode adds nothing
            // here.
            if (!IsParcent)
            {
                DrawHeight = (totalY) / 60; // 目盛が60等分
                Line line = new Line();
                // Same level scale as the Y axis: an ON threshold of 800 is 16 divisions above the
                // base.
                line.Y1 = totalY - (OnThreshold / 50.0) * DrawHeight;
                line.Y2 = totalY - (OnThreshold / 50.0) * DrawHeight;
                line.X1 = 0;
                line.X2 = DdOneWidth * DiBeamsNum;
                line.Stroke = Brushes.Red;
                line.StrokeThickness = 0.5;
                line.StrokeDashArray = DiDash;
                canvas.Children.Add(line);

                Line line2 = new Line();
                line2.Y1 = totalY - (OffThreshold / 50.0) * DrawHeight;
                line2.Y2 = totalY - (OffThreshold / 50.0) * DrawHeight;
                line2.X1 = 0;
                line2.X2 = DdOneWidth * DiBeamsNum;
                line2.Stroke = Brushes.Red;
                line2.StrokeThickness = 0.5;
                line2.StrokeDashArray = DiDash;
                canvas.Children.Add(line2);

                TextBlock onLabel = new TextBlock();
                onLabel.Text = Resources.IncidentLight_OnThreshold.ToString();
                onLabel.FontSize = 12;
                onLabel.Foreground = Brushes.Red;
                onLabel.TextAlignment = TextAlignment.Center;
                ContentControl tb = new ContentControl();
                tb.Height = 13;
                tb.Content = onLabel;

                Canvas.SetLeft(tb, 10);
                // Raised by the label height so the text sits just above its line.
                Canvas.SetTop(tb, totalY - (OnThreshold / 50.0) * DrawHeight - tb.Height);
                canvas.Children.Add(tb);

                TextBlock offLabel = new TextBlock();
                offLabel.Text = Resources.IncidentLight_OffThreshold.ToString();
                offLabel.FontSize = 12;
                offLabel.Foreground = Brushes.Red;
                offLabel.TextAlignment = TextAlignment.Center;
                ContentControl tb2 = new ContentControl();
                tb2.Height = 13;
                tb2.Content = offLabel;

                Canvas.SetLeft(tb2, 10);
                Canvas.SetTop(tb2, totalY - (OffThreshold / 50.0) * DrawHeight - tb2.Height);
                canvas.Children.Add(tb2);
            }
        }

        #endregion // Canvasへの描画


        #region グラフ上のピクセル単位のラインの設定と取得

        /// <summary>
        /// グラフ(棒グラフ)に指定したX座標に対応するビーム番号を表示する線を設定する
        /// </summary>
        /// <param name="DdLineX">指定したX座標</param>
        /// <param name="DiLineNum">引く線の種類（位置合わせLINE1、遮光位置検出LINE2）</param>
        /// <param name="DiViewBeams">ビーム単位</param>
        public double CreateLineForChart(double DdLineX, int DiLineNum, int DiViewBeams)
        {
            int DiLineIdx = 0;
            int DiBeamLine = 0;

            // 現在表示中の設定線を一旦消去する
            this.RemoveLineForChart(DiLineNum);

            // Canvasを一ビームの幅(?)で何個に分割できるか
            if (DiViewBeams <= 0)
            {
                DiViewBeams = 1;
            }
            // Per-beam width is recomputed from the current canvas width and the given visible
            // count, and it overwrites the shared field that DrawBar, GetToolTipInfo and
            // GetCreateLineForChartNum read later.
            DdOneWidth = canvas.Width / DiViewBeams;

            // Finds the zero-based slot containing X and snaps X to that slot's left edge. With 14
            // px slots, X = 30 lands in slot 2 and becomes 28.
            for (DiLineIdx = 0; DiLineIdx < DiViewBeams; DiLineIdx++)
            {
                if (DdLineX >= DdOneWidth * DiLineIdx && DdLineX < DdOneWidth * (DiLineIdx + 1))
                {
                    DdLineX = DdOneWidth * DiLineIdx;
                    DiBeamLine = DiLineIdx;
                    break;
                }
            }

            // X at or past the last slot's right edge is clamped to that edge, and the slot
            // becomes the slot count. Negative X falls to the next branch and becomes 0.
            if (DdLineX >= DdOneWidth * DiViewBeams)
            {
                DdLineX = DdOneWidth * DiViewBeams;
                DiBeamLine = DiViewBeams;
            }
            else if ( DdLineX <= DdOneWidth * 0 )
            {
                DdLineX = 0;
                DiBeamLine = 0;
            }

            DoubleCollection DiDash = new DoubleCollection();
            DiDash.Add(5);
            DiDash.Add(2);

            // The first marker is drawn dashed; the second gets no dash pattern and is solid. Both
            // run from the top down to the bar base line.
            if (DiLineNum == LINE1)
            {
                m_DclChartLine1.Y1 = 0;
                m_DclChartLine1.Y2 = DdDefaultHeight - GRAPH_BOTTOM;
                m_DclChartLine1.X1 = DdLineX;
                m_DclChartLine1.X2 = DdLineX;

                // グラフのビーム位置検出線の色
                m_DclChartLine1.Stroke = Brushes.Red;
                m_DclChartLine1.StrokeThickness = 5;
                m_DclChartLine1.StrokeDashArray = DiDash;

                // The same Line object is reused each time. Removing it at the start keeps it from
                // being added to the canvas twice.
                canvas.Children.Add(m_DclChartLine1);

                // ビーム番号記憶
                m_DiBeamLine1 = DiBeamLine;
            }
            else if (DiLineNum == LINE2)
            {
                DiDash.Add(5);
                DiDash.Add(2);

                m_DclChartLine2.Y1 = 0;
                m_DclChartLine2.Y2 = DdDefaultHeight - GRAPH_BOTTOM;
                m_DclChartLine2.X1 = DdLineX;
                m_DclChartLine2.X2 = DdLineX;
                m_DclChartLine2.Stroke = Brushes.Red;
                m_DclChartLine2.StrokeThickness = 5;
                canvas.Children.Add(m_DclChartLine2);

                // ビーム番号記憶
                m_DiBeamLine2 = DiBeamLine;
            }

            // Returns the snapped X so the caller can follow the marker's actual position.
            return DdLineX;
        }

        /// <summary>
        /// グラフに表示していた線を削除する
        /// </summary>
        /// <param name="DiLineNum">表示している線の種類(位置合わせLINE1、遮光位置検出LINE2)</param>
        public void RemoveLineForChart(int DiLineNum)
        {
            // Both lines are created with the class, so this holds unless a caller has assigned
            // null to both public fields.
            if (m_DclChartLine1 != null || m_DclChartLine2 != null)
            {
                if (DiLineNum == LINE1)
                {
                    canvas.Children.Remove(m_DclChartLine1);
                    // After removal the stored slot reads 0 through GetBeamLine.
                    m_DiBeamLine1 = 0;
                }
                else if (DiLineNum == LINE2)
                {
                    canvas.Children.Remove(m_DclChartLine2);
                    m_DiBeamLine2 = 0;
                }
            }
        }

        /**
         * 線の位置のビーム番号を取得
         */
        public int GetBeamLine(int DiLineNum)
        {
            // Marker numbers other than 1 and 2 return 0.
            int DiRet = 0;
            if (DiLineNum == LINE1)
            {
                DiRet = m_DiBeamLine1;
            }
            else if (DiLineNum == LINE2)
            {
                DiRet = m_DiBeamLine2;
            }
            return DiRet;
        }

        #endregion // グラフ上のピクセル単位のラインの設定と取得

        
        #region Canvas描画時の補助メソッド

        /**
         * ビーム単位時のX軸目盛間隔を取得
         */
        private double GetBeamXAsix(int ViewBeams)
        {
            double DiRet;
            // ビーム数によりX軸のビーム数間隔変更、目盛数が90を超えたら20づつになる
            int DiIdx = ViewBeams / 10;
            if (DiIdx > 8)
            {
                DiRet = 20;
            }
            else
            {
                DiRet = XBeamsMemory[DiIdx];
            }
            return DiRet;
        }
        
        /// <summary>
        /// 距離単位時のX軸目盛間隔を取得
        /// </summary>
        /// <param name="ViewBeams">表示ビーム数</param>
        /// <returns>目盛間隔</returns>
        private double GetLengthXAsix(int ViewBeams)
        {
            double DiRet = 0;

            // Steps the distance tick spacing up with the visible count: 30 beams give 25, and 120
            // or more give 200.
            if (ViewBeams == 1)
            {
                DiRet = 1;
            }
            else if (ViewBeams == 2)
            {
                DiRet = 2;
            }
            else if (ViewBeams < 10)
            {
                DiRet = 5;
            }
            else if (ViewBeams < 14)
            {
                DiRet = 10;
            }
            else if (ViewBeams < 28)
            {
                DiRet = 20;
            }
            else if (ViewBeams < 35)
            {
                DiRet = 25;
            }
            else if (ViewBeams < 70)
            {
                DiRet = 50;
            }
            else if (ViewBeams < 120)
            {
                DiRet = 100;
            }
            else 
            {
                DiRet = 200;
            }

            return DiRet;
        }
        

        /**
         * グラフのX軸の画像作成
         */
        private Line GetGraphXAsix(int Asix, double OneWidth)
        {
            // A vertical grid line at the left edge of the given beam, spanning from the top down
            // to the bar base line.
            Line asixlabel = new Line();
            asixlabel.Y1 = 0;
            asixlabel.Y2 = DdDefaultHeight - GRAPH_BOTTOM;
            asixlabel.X1 = Asix * OneWidth;
            asixlabel.X2 = asixlabel.X1;

            // 色変更
            asixlabel.Stroke = Brushes.LightGray;

            // Thicknessは0.5
            asixlabel.StrokeThickness = 0.5;
            return asixlabel;
        }

        /// <summary>
        /// エリア背景色登録フラグ取得
        /// </summary>
        /// <param name="DiAreCnt">処理エリアカウント</param>
        /// <param name="DiBeamCnt">処理ビームカウント</param>
        private bool IsFillColor(int DiAreCnt, int DiBeamCnt)
        {
            // Row 0 uses designated beams, 1 muting, 2 unstable light, 3 floating blanking, 4
            // fixed blanking. Lists hold 1-based beam numbers, so the zero-based index is shifted
            // by one.
            bool ret = false;

            switch (DiAreCnt)
            {
                // 指定ビーム出力OFF領域
                case 0:
                    if (DesignatedBeamOutZone.Exists(target => target == DiBeamCnt + 1))
                    {
                        ret = true;
                    }
                    break;

                // ミューティング領域
                case 1: 
                    if (MutZone.Exists(target => target == DiBeamCnt + 1))
                    {
                        ret = true;
                    }
                    break;

                // 不安定入光
                case 2: 
                    if (WarningZone.Exists(target => target == DiBeamCnt + 1))
                    {
                        ret = true;
                    }
                    break;

                // 浮動ブランキング
                case 3: 
                    if (FltBlankZone.Exists(target => target == DiBeamCnt + 1))
                    {
                        ret = true;
                    }
                    break;

                // 固定ブランキング
                case 4: 
                    if (FixBlankZone.Exists(target => target == DiBeamCnt + 1))
                    {
                        ret = true;
                    }
                    break;
            }
            
            return ret;
        }

        /// <summary>
        /// エリア背景色登録フラグ取得(F3SGRR)
        /// </summary>
        /// <param name="DiAreCnt">処理エリアカウント</param>
        /// <param name="DiBeamCnt">処理ビームカウント</param>
        private bool IsFillColorF3SGRR(int DiAreCnt, int DiBeamCnt)
        {
            // Same lookup for the four-row layout: muting is dropped and the later rows move down
            // by one.
            bool ret = false;

            switch (DiAreCnt)
            {
                // 指定ビーム出力OFF領域
                case 0:
                    if (DesignatedBeamOutZone.Exists(target => target == DiBeamCnt + 1))
                    {
                        ret = true;
                    }
                    break;

                // 不安定入光
                case 1:
                    if (WarningZone.Exists(target => target == DiBeamCnt + 1))
                    {
                        ret = true;
                    }
                    break;

                // 浮動ブランキング
                case 2:
                    if (FltBlankZone.Exists(target => target == DiBeamCnt + 1))
                    {
                        ret = true;
                    }
                    break;

                // 固定ブランキング
                case 3:
                    if (FixBlankZone.Exists(target => target == DiBeamCnt + 1))
                    {
                        ret = true;
                    }
                    break;
            }

            return ret;
        }

        #endregion // Canvas描画時の補助メソッド


        #region 外部のクラスからのイベントハンドラ

        /// <summary>
        /// 描画上の特定のビーム番号に対応するX座標に線を引く
        /// </summary>
        /// <param name="DiBeamNum">ビーム番号</param>
        /// <param name="DiLineNum">表示している線の種類(位置合わせLINE1、遮光位置検出LINE2)</param>
        /// <param name="DiViewBeams">ビーム単位</param>
        public double CreateLineForChartOfBeamNum(int DiBeamNum, int DiLineNum, int DiViewBeams)
        {
            // Clamped like the other marker methods, so the width division stays finite.
            if (DiViewBeams <= 0)
            {
                DiViewBeams = 1;
            }
            DdOneWidth = canvas.Width / DiViewBeams;
            
            // Beam numbers are 1-based: beam 1 maps to X = 0, and beam 5 at 14 px maps to 56,
            // which CreateLineForChart snaps to slot 4. Beam 0 gives negative X, which is clamped
            // to 0.
            double DdLineX = DdOneWidth * (DiBeamNum - 1);
            return CreateLineForChart(DdLineX, DiLineNum, DiViewBeams);
        }

        #endregion


        #region ヘルプ・ポップアップ

        /// <summary>
        /// マウスオーバー時のビーム番号と、棒グラフの高さを測定する
        /// </summary>
        /// <param name="DdXPos">マウスオーバー箇所のX座標値</param>
        /// <param name="DclToolTipInfo">ポップアップ情報の格納先</param>
        public bool GetToolTipInfo(double DdXPos, ToolTipInfo DclToolTipInfo)
        {
            bool DbRet = false;
            try
            {
                // Stays beam 1 when no width has been computed yet, i.e. before the first
                // CreateGraph.
                int DiBeamNo = 1;

                if (DdOneWidth != 0)
                {
                    // Beam k covers X from (k-1) × width up to k × width. With 14 px, X = 30
                    // floors to 2, and the non-zero remainder lifts it to beam 3. An exact
                    // boundary such as X = 28 stays beam 2.
                    DiBeamNo = (int)(DdXPos / DdOneWidth);
                    if (DdXPos % DdOneWidth != 0 && DiBeamsNum > DiBeamNo)
                    {
                        DiBeamNo += 1;
                    }
                }
                // X inside the first beam's left edge floors to 0 and is reported as beam 1.
                if (DiBeamNo == 0)
                {
                    DiBeamNo = 1;
                }

                int DiLightData = 0;
                if (LightData != null)
                {
                    // An X far beyond the last beam gives an index past the data. The resulting
                    // exception is caught below and reported as false.
                    DiLightData = LightData[DiBeamNo - 1];
                }

                // A null target yields false without an exception.
                if (DclToolTipInfo != null)
                {
                    DclToolTipInfo.DiBeamNo = DiBeamNo;
                    DclToolTipInfo.DiLightData = DiLightData;
                    DbRet = true;
                }
            }
            catch
            {
                DbRet = false;
            }
            return DbRet;
        }

        /// <summary>
        /// ビーム番号を取得
        /// </summary>
        /// <param name="DdLineX">X座標値</param>
        /// <param name="DiViewBeams">ビーム単位</param>
        public int GetCreateLineForChartNum(double DdLineX, int DiViewBeams)
        {
            // Same slot search as CreateLineForChart, but it reuses the current per-beam width and
            // draws nothing.
            int DiLineIdx = 0;
            int DiBeamLine = 0;

            // Canvasを一ビームの幅(?)で何個に分割できるか
            if (DiViewBeams <= 0)
            {
                DiViewBeams = 1;
            }

            // Returns the zero-based slot containing X, or the slot count when X is at or beyond
            // the last edge.
            for (DiLineIdx = 0; DiLineIdx < DiViewBeams; DiLineIdx++)
            {
                if (DdLineX >= DdOneWidth * DiLineIdx && DdLineX < DdOneWidth * (DiLineIdx + 1))
                {
                    DdLineX = DdOneWidth * DiLineIdx;
                    DiBeamLine = DiLineIdx;
                    break;
                }
            }

            if (DdLineX >= DdOneWidth * DiViewBeams)
            {
                DdLineX = DdOneWidth * DiViewBeams;
                DiBeamLine = DiViewBeams;
            }
            else if (DdLineX <= DdOneWidth * 0)
            {
                DdLineX = 0;
                DiBeamLine = 0;
            }

            return DiBeamLine;
        }

        #endregion


        /// <summary>
        /// ポップアップ情報保持クラス
        /// </summary>
        public class ToolTipInfo
        {
            /// <summary>
            /// ビーム番号
            /// </summary>
            public int DiBeamNo { get; set; }

            /// <summary>
            /// 入射光量
            /// </summary>
            public int DiLightData { get; set; }
        }

        /// <summary>
        /// Sets the millimetre label of the first beam on the distance axis: 10 for the F3SGRR
        /// model, 43 otherwise. Labels change only on the next full redraw.
        /// </summary>
        public void SetOffsetLength(bool IsF3SGRR)
        {
            if (!IsF3SGRR)
            {
                CiLengthOffset_mm = 43;
            }
            else
            {
                CiLengthOffset_mm = 10;
            }
        }
    }
}
