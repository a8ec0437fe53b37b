/*
 * Draws a table of beams onto a WPF Canvas, one row per beam, with columns for the beam number, a
 * length computed from the row, the light level as text and as a colour-coded bar, and a zone
 * column of cells coloured from the function settings. The Set methods fill private lists of
 * 1-based beam numbers, the light-level array and flags, and they take effect only at the next
 * draw. CreateGraph clears the canvas and draws everything. RefreshGraph replaces only the level
 * bars, peak/bottom markers and level text, so it assumes CreateGraph has already drawn the rest
 * for the same beam count. Row r stands for beam r+1 and is placed so that beam 1 sits at the
 * bottom; Elements is a separate plain pair of x and y values.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;

using SDManager2.Common.Data;
using SDManager2.Common.Setting;


namespace SDManager2.Graph
{
    /// <summary>
    /// リスト表示を管理するクラス
    /// </summary>
    public class ListGraph
    {
        /// <summary>
        /// リスト表示の定数
        /// </summary>
        private const double COL_BEAM_WIDTH = 75d; //Beam
        /// <summary>
        /// The five column widths add up to 565. Their left edges are 0, 75, 205, 265 and 365, and
        /// those edges are written as literals in the drawing methods below, so changing a width
        /// here also means changing those literals.
        /// </summary>
        private const double COL_LENGTH_WIDTH = 130d; //Length
        private const double COL_LV_WIDTH = 60d; //Lv
        /// <summary>
        /// The zone column is 100 wide. CreateArea splits it into five cells of 20, and
        /// CreateAreaF3SGRR splits it into four cells of 25 (20 + 20/4).
        /// </summary>
        private const double ONE_AREA_WIDTH = 20d; //1ビーム単位のエリアの長さ
        private const double MAX_AREA = 5d; //Areaの表示エリア数
        private const double COL_ZONE_WIDTH = 100d; //Zone
        private const double COL_INCIDENT_WIDTH = 200d; //View(Incident)
        /// <summary>
        /// The canvas keeps its default height for up to 25 rows and grows by COL_HEIGHT for each
        /// row beyond that.
        /// </summary>
        private const int DEFAULT_ROW_NUM = 25; //標準のビーム数
        /// <summary>
        /// COL_NUM and TITLE_COL_NUM drive the loops over ColWidth, ColWidthTitle and DlstTitle, so
        /// they must not exceed the five entries those lists hold.
        /// </summary>
        private const int COL_NUM = 5; //リストの列の数
        private const int TITLE_COL_NUM = 5;
        /// <summary>
        /// Level that fills the whole incident column: the bar width is level * 200 / 3500, so a
        /// level of 1750 gives a 100-pixel bar.
        /// </summary>
        private const double MAX_LEVEL = 3500d;

        private List<string> DlstTitle = new List<string>();
        /// <summary>
        /// The title widths and row widths are kept as separate lists but hold the same values, so
        /// the header cells line up with the row frames.
        /// </summary>
        private List<double> ColWidthTitle = new List<double> { COL_BEAM_WIDTH, COL_LENGTH_WIDTH, COL_LV_WIDTH, COL_ZONE_WIDTH, COL_INCIDENT_WIDTH };
        private List<double> ColWidth = new List<double> { COL_BEAM_WIDTH, COL_LENGTH_WIDTH, COL_LV_WIDTH, COL_ZONE_WIDTH, COL_INCIDENT_WIDTH };

        /// <summary>
        /// Each zone list holds 1-based beam numbers, while drawing uses 0-based rows, so every
        /// lookup compares against row + 1. Duplicates can occur, for example from overlapping
        /// fixed zones, and they have no effect because only Exists is used.
        /// </summary>
        private List<int> FixBlankZone = new List<int>();
        private List<int> FixBlankingAllowable = new List<int>();
        private List<int> FltBlankZone = new List<int>();
        private List<int> FltBlankingAllowable = new List<int>();
        private List<int> WarningZone = new List<int>();
        private List<int> MutZone = new List<int>();
        private List<int> DesignatedBeamOutZone = new List<int>();
        /// <summary>
        /// Per-row peak and bottom bar widths in pixels. The first draw for any beam count other
        /// than one reallocates these arrays in PreCreateIncidentLevel. The minimum starts at 3500,
        /// which is above any bar width for levels up to 3500, so the first drawn width replaces
        /// it.
        /// </summary>
        private double[] DiMaxWidth = new double[1];
        private double[] DiMinWidth = new double[] { 3000d };

        private double COL_TITLE_HEIGHT = 35d; //Titleの高さ
        private double COL_HEIGHT = 15d; //エリアの高さ
        /// <summary>
        /// These arrays keep each row's level bar, level text and peak/bottom lines, so the next
        /// draw can remove the old element before adding a new one. With 250 slots, a beam count
        /// above 250 throws IndexOutOfRangeException.
        /// </summary>
        private Rectangle[] DclLevel = new Rectangle[250];
        private ContentControl[] DcontLevelText = new ContentControl[250];
        private Line[] peak = new Line[250];
        private Line[] bottom = new Line[250];

        private Canvas canvas; //グラフ表示用Canvas
        public double DdDefaultWidth; //Default Windowsサイズ(X)
        public double DdDefaultHeight; //Default Windowsサイズ(Y)

        //Lvデータ
        private int[] LightData;
        /// <summary>
        /// Used only to pick plum instead of turquoise for a lit floating-blanking cell.
        /// </summary>
        private bool bIsReducedResolution;

        //Peak/Bottomフラグ
        private bool IsPeakBottom
        {
            // When true, CreateIncidentLevel draws a turquoise line at the row's largest bar width
            // so far and a pink line at its smallest.
            get;
            set;
        }

        //パーセント表示（相対表示）フラグ
        public bool IsParcent
        {
            get;
            set;
        }

        //ビーム表示フラグ
        public bool IsBeams
        {
            get;
            set;
        }

        //ビーム幅
        public int BeamWidth
        {
            // A value of 14 makes the length column step by 10 per row; any other value makes it
            // step by 20.
            get;
            set;
        }

        //投光レンズ中心間隔
        public int CiLengthOffset_mm
        {
            // The length shown for beam 1; each following row adds 10 or 20 to it according to
            // BeamWidth.
            get;
            set;
        }

        //判定閾値(ON)
        public int OnThreshold
        {
            // The level at or above which a bar is green. Together with OffThreshold it defaults
            // to 0 until set, so until then no non-negative level turns yellow or red.
            get;
            set;
        }

        //判定閾値(OFF)
        public int OffThreshold
        {
            get;
            set;
        }

        /// <summary>
        /// コンストラクター
        /// </summary>
        public ListGraph(Canvas inCanvas, double inDefaultWidth, double inDefaultHeight)
        {
            // The canvas is stored but nothing is drawn until CreateGraph runs.
            canvas = inCanvas;
            DdDefaultWidth = inDefaultWidth;
            DdDefaultHeight = inDefaultHeight;

            // Default settings: 14 selects the 10-per-row length step, 43 is the first-row length,
            // and null light data shows empty bars and blank level text.
            BeamWidth = 14;
            CiLengthOffset_mm = 43;
            LightData = null;

            // CreateTitle rebuilds this list on each draw from the resource strings, in the same
            // order as the column widths.
            DlstTitle = new List<string>()
             {
                 Properties.Resources.GraphViewType_Beams,
                 Properties.Resources.GraphViewType_Length,
                 Properties.Resources.GraphYAxisType_Level,
                 Properties.Resources.GraphVew_Zone,
                 Properties.Resources.GraphView_LevelIncident
             };
        }

        /// <summary>
        /// F3SGRR判定 ListGraph表示オフセット設定
        /// </summary>
        /// <param name="IsF3SGRR">設定データのF3SGRR判定</param>
        public void SetOffsetLength(bool IsF3SGRR)
        {
            // Setting false gives a first-row length of 43, while true gives 10. With the 10 step,
            // row 3 then shows 73 or 40.
            if (IsF3SGRR == false)
            {
                CiLengthOffset_mm = 43;
                return; //F3SGRR以外
            }

            CiLengthOffset_mm = 10;
        }

        /// <summary>
        /// Incident位置のIncidentLightLvを取得する
        /// </summary>
        /// <param name="DclIncidentLightLv">Incident位置のIncidentLightLv</param>
        public void SetIncidentLightData(CIncidentLightLv DclIncidentLightLv)
        {
            // Replaces the one shared level array; whichever of this and SetInterferenceLightData
            // runs last supplies the data. The array is indexed by row, so it needs at least as
            // many entries as the beam count drawn.
            LightData = DclIncidentLightLv.GetIncidentLightLv();
        }

        /// <summary>
        /// 指定ビームのInterferenceLightLvを取得する
        /// </summary>
        /// <param name="DclInterferenceLightLv">指定ビームのInterferenceLightLv</param>
        public void SetInterferenceLightData(CInterferenceLightLv DclInterferenceLightLv)
        {
            LightData = DclInterferenceLightLv.GetInterferenceLightLv();
        }

        /// <summary>
        /// FixBlankingZoneをセットする
        /// </summary>
        /// <param name="DclFixBlankingFunc">Fixed Blanking機能の一度読込み時の値</param>
        /// <param name="DclFixBlankZone1">FixBlankingZone1</param>
        /// <param name="DclFixBlankZone2">FixBlankingZone2</param>
        /// <param name="DclFixBlankZone3">FixBlankingZone3</param>
        public void SetFixBlankZone(CFixBlankingFunc DclFixBlankingFunc, CFixBlanking DclFixBlankZone1, CFixBlanking DclFixBlankZone2, CFixBlanking DclFixBlankZone3)
        {
            //機能をクリアする
            FixBlankZone.Clear();
            // Both lists are cleared first, so a disabled function or zone leaves no beams marked
            // from an earlier call.
            FixBlankingAllowable.Clear();

            //機能設定値がENABLEの場合
            if (DclFixBlankingFunc.GetFixBlankingFunc())
            {
                //FixBlanking1が有効である場合
                if (DclFixBlankZone1.GetFuncSetting())
                {
                    // int.Parse throws FormatException if the beam strings are not numeric. If the
                    // lowest beam is above the highest, the loop adds nothing.
                    int iLo = int.Parse(DclFixBlankZone1.GetLowestLvBeam());
                    int iHi = int.Parse(DclFixBlankZone1.GetHighestLvBeam());
                    int iLAllow1 = (int)DclFixBlankZone1.GetLowerLvAllowBeamSetting();
                    int iLAllow2 = (int)DclFixBlankZone1.GetUpperLvAllowBeamSetting();

                    // Every beam from lowest to highest is added to the zone. The first iLAllow1
                    // beams and the last iLAllow2 beams are also marked allowable. Example: zone
                    // 5–12 with lower 2 and upper 3 gives allowable beams 5, 6, 10, 11 and 12.
                    for (int i = iLo; i <= iHi; i++)
                    {
                        FixBlankZone.Add(i);

                        //Lower Allowable Beamか
                        if ((int)DclFixBlankZone1.GetLowerLvAllowBeamSetting() != 0 && iLAllow1 != 0)
                        {
                            FixBlankingAllowable.Add(i);
                            iLAllow1--;
                        }

                        //Upper Allowable Beamか
                        if ((int)DclFixBlankZone1.GetUpperLvAllowBeamSetting() != 0 && i > (iHi - iLAllow2))
                        {
                            // i > iHi - iLAllow2 selects the top iLAllow2 beams of the range. If
                            // the lower and upper counts overlap, a beam is added to the allowable
                            // list twice.
                            FixBlankingAllowable.Add(i);
                        }
                    }
                }

                //FixBlanking2が有効である場合
                if (DclFixBlankZone2.GetFuncSetting())
                {
                    // Same rule as zone 1, and it appends, so beams from several zones share one
                    // list.
                    int iLo = int.Parse(DclFixBlankZone2.GetLowestLvBeam());
                    int iHi = int.Parse(DclFixBlankZone2.GetHighestLvBeam());
                    int iLAllow1 = (int)DclFixBlankZone2.GetLowerLvAllowBeamSetting();
                    int iLAllow2 = (int)DclFixBlankZone2.GetUpperLvAllowBeamSetting();

                    for (int i = iLo; i <= iHi; i++)
                    {
                        FixBlankZone.Add(i);

                        //Lower Allowable Beamか
                        if ((int)DclFixBlankZone2.GetLowerLvAllowBeamSetting() != 0 && iLAllow1 != 0)
                        {
                            FixBlankingAllowable.Add(i);
                            iLAllow1--;
                        }

                        //Upper Allowable Beamか
                        if ((int)DclFixBlankZone2.GetUpperLvAllowBeamSetting() != 0 && i > (iHi - iLAllow2))
                        {
                            FixBlankingAllowable.Add(i);
                        }
                    }
                }

                //FixBlanking3が有効である場合
                if (DclFixBlankZone3.GetFuncSetting())
                {
                    // Same rule as zone 1 for the third zone.
                    int iLo = int.Parse(DclFixBlankZone3.GetLowestLvBeam());
                    int iHi = int.Parse(DclFixBlankZone3.GetHighestLvBeam());
                    int iLAllow1 = (int)DclFixBlankZone3.GetLowerLvAllowBeamSetting();
                    int iLAllow2 = (int)DclFixBlankZone3.GetUpperLvAllowBeamSetting();

                    for (int i = iLo; i <= iHi; i++)
                    {
                        FixBlankZone.Add(i);

                        //Lower Allowable Beamか
                        if ((int)DclFixBlankZone3.GetLowerLvAllowBeamSetting() != 0 && iLAllow1 != 0)
                        {
                            FixBlankingAllowable.Add(i);
                            iLAllow1--;
                        }

                        //Upper Allowable Beamか
                        if ((int)DclFixBlankZone3.GetUpperLvAllowBeamSetting() != 0 && i > (iHi - iLAllow2))
                        {
                            FixBlankingAllowable.Add(i);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// FltBlankingZoneをセットする
        /// </summary>
        /// <param name="DclFltBlankingFunc">Float Blanking機能の一度読込み時の値</param>
        /// <param name="DclFltBlankZone1">FltBlankZone</param>
        public void SetFltBlankZone(CFltBlankingFunc DclFltBlankingFunc, CFltBlanking DclFltBlankZone1)
        {
            //機能をクリアする
            FltBlankZone.Clear();
            // Cleared first, so disabling floating blanking removes every earlier entry.
            FltBlankingAllowable.Clear();

            //機能設定値がENABLEの場合
            if (DclFltBlankingFunc.GetFltBlankingFunc())
            {
                //FltBlankingが有効である場合
                if (DclFltBlankZone1.GetFuncSetting())
                {
                    int iLo = int.Parse(DclFltBlankZone1.GetLowestLvBeam());
                    int iHi = int.Parse(DclFltBlankZone1.GetHighestLvBeam());
                    // One allowable count applies at both ends of the zone. iLAllow counts down
                    // for the lower end, and iA stays fixed for the upper-end test.
                    int iA1 = int.Parse(DclFltBlankZone1.GetAllowBeamsNum());
                    int iA = iA1;
                    int iLAllow = iA1;

                    // Example: zone 3–10 with 2 allowable gives zone beams 3–10 and allowable
                    // beams 3, 4, 9 and 10. A count of 0 marks no allowable beams.
                    for (int i = iLo; i <= iHi; i++)
                    {
                        FltBlankZone.Add(i);

                        //Allowable Beamか
                        if (iA1 != 0)
                        {
                            if (iLAllow != 0)
                            {
                                FltBlankingAllowable.Add(i);
                                iLAllow--;
                            }


                            if (i > (iHi - iA))
                            {
                                FltBlankingAllowable.Add(i);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// RedusedResolutionZoneをセットする
        /// </summary>
        /// <param name="bReducedFunc">Reduced Resolution機能のファンクションフラグ</param>
        public void SetReducedResolutionZone(bool bReducedFunc)
        {
            //Reduced ResolutionZone機能が設定有効かどうかのみ監視する
            bIsReducedResolution = bReducedFunc;
        }

        /// <summary>
        /// WarningZoneをセットする
        /// </summary>
        /// <param name="DclWarningZone">Warning Zone機能の一度読込み時の値</param>
        public void SetWarningZone(CWarningZoneFunc DclWarningZone, int BeamsNum)
        {
            // DISABLED leaves the list empty. Any other type starts from the full range
            // 1..BeamsNum, and LOWER and UPPER then cut it down.
            WarningZone.Clear();
            //機能選択が無効でない場合
            if (DclWarningZone.GetWarningZoneType().Equals(EWarningZoneType.DISABLED) == false)
            {
                int startBeam = 1;
                int endBeam = BeamsNum;

                if (DclWarningZone.GetWarningZoneType().Equals(EWarningZoneType.ENABLED_LOWER))
                {
                    // LOWER keeps beams 1..n; with n = 4 that is beams 1–4.
                    endBeam = startBeam + int.Parse(DclWarningZone.GetWarningZoneBeamNum()) - 1;
                }

                if (DclWarningZone.GetWarningZoneType().Equals(EWarningZoneType.ENABLED_UPPER))
                {
                    // UPPER keeps the top n beams; with 20 beams and n = 4 that is beams 17–20.
                    startBeam = endBeam - int.Parse(DclWarningZone.GetWarningZoneBeamNum()) + 1;
                }

                for (int BeamCount = startBeam; BeamCount <= endBeam; BeamCount++)
                {
                    WarningZone.Add(BeamCount);
                }
            }
        }

        /// <summary>
        /// MutingZoneをセットする
        /// </summary>
        /// <param name="DclMutFunc">Mut機能の一度読込み時の値</param>
        /// <param name="DclMutZone">MutingZone</param>
        public void SetMutZone(CMutFunc DclMutFunc, CMutZone DclMutZone)
        {
            // The k-th string of the setting list stands for beam k (1-based). Only an exact "1"
            // marks a beam, so any other string, "01" included, leaves it unmarked.
            MutZone.Clear();
            //MutingZoneが有効であった場合
            if (DclMutFunc.DbMutSetting)
            {
                List<string> BeamsMutFunc = DclMutZone.GetSettingBeamMutFunc();

                int Count = 1;
                foreach (string func in BeamsMutFunc)
                {
                    //ビーム機能送信パラメータが1の場合“有効”
                    if (func.Equals("1"))
                    {
                        MutZone.Add(Count);
                    }

                    Count++;
                }
            }
        }

        /// <summary>
        /// DesignatedBeamOutをセットする
        /// </summary>
        /// <param name="DclSpecifiedBeam">Designated Beam Out機能の一度読込み時の値</param>
        public void SetDesignatedBeam(CSpecifiedBeamSetting DclSpecifiedBeam)
        {
            // Same position rule as the muting list: an entry "1" at position k marks beam k.
            DesignatedBeamOutZone.Clear();
            //機能設定値がENABLEの場合
            if (DclSpecifiedBeam.GetFuncSetting())
            {
                List<string> BeamSpecified = DclSpecifiedBeam.GetBeamSpecified();

                int Count = 1;
                foreach (string func in BeamSpecified)
                {
                    //ビーム機能送信パラメータが1の場合“有効”
                    if (func.Equals("1"))
                    {
                        DesignatedBeamOutZone.Add(Count);
                    }

                    Count++;
                }
            }
        }

        /// <summary>
        /// ピーク・ボトムのセット
        /// </summary>
        /// <param name="DbPeakBottom">ピーク・ボトムのフラグ</param>
        public void SetPeakBottom(bool DbPeakBottom)
        {
            // Takes effect at the next CreateGraph or RefreshGraph call.
            IsPeakBottom = DbPeakBottom;
        }

        public void InitPeakBottom(int DiInBeams)
        {
            // Reallocates and resets the peak and bottom arrays for the given beam count. Call it
            // when markers should restart with the same beam count, because PreCreateIncidentLevel
            // resets them only when the count changes.
            DiMaxWidth = new double[DiInBeams];
            DiMinWidth = new double[DiInBeams];
            for (int i = 0; i < DiMinWidth.Length; i++)
            {
                DiMaxWidth[0] = 0d;
                DiMinWidth[i] = MAX_LEVEL;
            }
        }
        /// <summary>
        /// グラフ表示
        /// </summary>
        /// <param name="DiInBeams">総ビーム数</param>
        public void CreateGraph(int DiInBeams, bool IsF3SGRR = false)
        {
            // Clears everything, stored row elements included, so the whole table is rebuilt from
            // the current settings.
            canvas.Children.Clear();

            CreateTitle(); //タイトル行の作成

            double Big = DdDefaultHeight;

            //デフォルト標準のビーム数を超える場合
            if (DiInBeams > DEFAULT_ROW_NUM)
            {
                // Example: with 30 beams the canvas is the default height plus 5 * 15 = 75.
                Big = DdDefaultHeight + (DiInBeams - DEFAULT_ROW_NUM) * COL_HEIGHT;
            }
            canvas.Height = Big;

            // IncidentのLvのみの点線表示
            PreCreateIncidentLevel(DiInBeams);

            //行の数だけフレームを作成する
            for (int r = 0; r < DiInBeams; r++)
            {
                // Each row is drawn in the order frame, level bar, zone cells, beam/length text,
                // level text, so later elements are added on top of the frame.
                CreateFrame(r);                             //フレーム作成
                CreateIncidentLevel(DiInBeams, r);          //IncidentのLv
                // The F3SGRR layout draws four zone cells with no muting column; the other layout
                // draws five.
                if (IsF3SGRR)
                {
                    CreateAreaF3SGRR(DiInBeams, r);
                }
                else
                {
                    CreateArea(DiInBeams, r);
                }
                CreateText(DiInBeams, r);                   //テキストを作成
                CreateLevelText(DiInBeams, r);              //テキストを作成
            }
        }


        /// <summary>
        /// Draws only the parts that change with light data, and it relies on CreateGraph having
        /// drawn the table. The canvas height is set only for more than 25 beams, because a table
        /// of that count already has its default height.
        /// </summary>
        public void RefreshGraph(int DiInBeams)
        {
            double Big = DdDefaultHeight;

            //デフォルト標準のビーム数を超える場合
            if (DiInBeams > DEFAULT_ROW_NUM)
            {
                // Same height rule as CreateGraph.
                Big = DdDefaultHeight + (DiInBeams - DEFAULT_ROW_NUM) * COL_HEIGHT;
                canvas.Height = Big;
            }

            // IncidentのLvのみの点線表示
            PreCreateIncidentLevel(DiInBeams);

            //行の数だけフレームを作成する
            for (int r = 0; r < DiInBeams; r++)
            {
                // Both calls remove the row's previous element through the stored arrays before
                // adding the new one, so repeated refreshes do not stack bars or text.
                CreateIncidentLevel(DiInBeams, r);          //IncidentのLv
                CreateLevelText(DiInBeams, r);              //テキストを作成
            }
        }

        /// <summary>
        /// タイトルの作成
        /// </summary>
        private void CreateTitle()
        {
            // posLeft moves right by each column width: 0, 75, 205, 265, 365.
            double posLeft = 0; //列ごとの表示位置

            DlstTitle = new List<string>()
            {
                Properties.Resources.GraphViewType_Beams,
                Properties.Resources.GraphViewType_Length,
                Properties.Resources.GraphYAxisType_Level,
                Properties.Resources.GraphVew_Zone,
                Properties.Resources.GraphView_LevelIncident
            };

            //列数分のセルを作成
            for (int i = 0; i < TITLE_COL_NUM; i++)
            {
                //タイトル外枠
                Rectangle rectTitle = new Rectangle();
                // Header cells sit at the top of the canvas, and the rows start below them at
                // COL_TITLE_HEIGHT.
                Canvas.SetTop(rectTitle, 0); //TOP
                Canvas.SetLeft(rectTitle, posLeft); //LEFT
                rectTitle.Width = ColWidthTitle[i]; //WIDTH
                rectTitle.Height = COL_TITLE_HEIGHT; //HEIGHT
                rectTitle.Stroke = Brushes.White; //枠線
                rectTitle.StrokeThickness = 0.5; //枠線太さ
                rectTitle.Fill = new SolidColorBrush(Color.FromRgb(128, 128, 128)); //背景色
                canvas.Children.Add(rectTitle);

                //セルのテキスト
                ContentControl timeLineContentCell = new ContentControl();
                TextBlock txtCont = new TextBlock();
                Canvas.SetTop(timeLineContentCell, 0); //TOP
                Canvas.SetLeft(timeLineContentCell, posLeft); //LEFT
                timeLineContentCell.Width = ColWidthTitle[i];
                timeLineContentCell.Height = COL_TITLE_HEIGHT;
                timeLineContentCell.Foreground = Brushes.White; //文字色
                txtCont.Text = DlstTitle[i];
                txtCont.TextAlignment = TextAlignment.Center;
                timeLineContentCell.Content = txtCont;
                // The top set earlier to 0 is replaced here by 8, which moves the header text down
                // inside its 35-high cell.
                Canvas.SetTop(timeLineContentCell, 8d); //TOP
                Canvas.SetLeft(timeLineContentCell, posLeft); //LEFT
                canvas.Children.Add(timeLineContentCell);
                posLeft += ColWidthTitle[i];
            }
        }

        /// <summary>
        /// フレームの作成
        /// </summary>
        /// <param name="rowcnt">行数カウント</param>
        private void CreateFrame(int rowcnt)
        {
            // Frames are stacked by rowcnt from the top. All rows look the same, so this order
            // does not matter for the bottom-up placement of the content.
            double posLeft = 0d;

            //列数分のセルを作成
            for (int i = 0; i < COL_NUM; i++)
            {
                //外枠
                Rectangle rect = new Rectangle();
                Canvas.SetTop(rect, COL_TITLE_HEIGHT + COL_HEIGHT * rowcnt); //TOP
                Canvas.SetLeft(rect, 0 + posLeft); //LEFT
                rect.Width = ColWidth[i]; //WIDTH
                rect.Height = COL_HEIGHT; //HEIGHT
                rect.Stroke = Brushes.LightGray; //枠線
                rect.StrokeThickness = 0.5; //枠線太さ

                canvas.Children.Add(rect);
                posLeft += ColWidth[i];
            }
        }

        //
        // ビーム照射量のグラフ
        //
        private void PreCreateIncidentLevel(int DiInBeams)
        {
            // The peak/bottom history is reset only when the beam count differs from the array
            // length, so it is kept across refreshes with the same count.
            if (DiMaxWidth.Length != DiInBeams)
            {
                DiMaxWidth = new double[DiInBeams];
                DiMinWidth = new double[DiInBeams];
                for (int i = 0; i < DiMinWidth.Length; i++)
                {
                    DiMaxWidth[0] = 0d;
                    DiMinWidth[i] = MAX_LEVEL;
                }
            }
        }
        /// <summary>
        /// Replaces the row's level bar and peak/bottom lines. The old elements are removed through
        /// the stored references before new ones are made.
        /// </summary>
        private void CreateIncidentLevel(int DiInBeamNum, int DiRowCnt)
        {
            // オブジェクトの初期化
            canvas.Children.Remove(DclLevel[DiRowCnt]);
            canvas.Children.Remove(peak[DiRowCnt]);
            canvas.Children.Remove(bottom[DiRowCnt]);

            // 365 is the left edge of the incident column (75 + 130 + 60 + 100).
            double posLeft = 365d;
            double posTop = COL_TITLE_HEIGHT;
            DclLevel[DiRowCnt] = new Rectangle();
            // DiInBeamNum - 1 - DiRowCnt flips the row order: with 10 beams, row 0 (beam 1) is
            // placed at 35 + 15 * 9 = 170, at the bottom.
            DclLevel[DiRowCnt].SetValue(Canvas.TopProperty, posTop + COL_HEIGHT * (DiInBeamNum - 1 - DiRowCnt));
            DclLevel[DiRowCnt].SetValue(Canvas.LeftProperty, posLeft);
            DclLevel[DiRowCnt].Height = COL_HEIGHT;

            if (LightData == null)
            {
                DclLevel[DiRowCnt].Width = 0;
            }
            else
            {
                // Level 700 gives 700 * 200 / 3500 = 40 pixels. Levels above 3500 draw past the
                // 200-wide column.
                DclLevel[DiRowCnt].Width = LightData[DiRowCnt] * COL_INCIDENT_WIDTH / MAX_LEVEL;
                DclLevel[DiRowCnt].Stroke = Brushes.LightGray; //枠線
                DclLevel[DiRowCnt].StrokeThickness = 0.5; //枠線太さ

                DclLevel[DiRowCnt].Fill = Brushes.LimeGreen;
                // The peak and bottom are tracked in pixel widths, not in levels, across every
                // draw of this row since the last reset.
                if (DiMaxWidth[DiRowCnt] < DclLevel[DiRowCnt].Width)
                {
                    DiMaxWidth[DiRowCnt] = DclLevel[DiRowCnt].Width;
                }
                if (DiMinWidth[DiRowCnt] > DclLevel[DiRowCnt].Width)
                {
                    DiMinWidth[DiRowCnt] = DclLevel[DiRowCnt].Width;
                }

                // Green at or above OnThreshold, yellow from OffThreshold up to below OnThreshold,
                // red below OffThreshold. Example: On 1000 and Off 500 turn a level of 700 yellow.
                if (LightData[DiRowCnt] >= OnThreshold)
                {
                    DclLevel[DiRowCnt].Fill = Brushes.LimeGreen;
                }
                else if (LightData[DiRowCnt] < OnThreshold && LightData[DiRowCnt] >= OffThreshold)
                {
                    DclLevel[DiRowCnt].Fill = Brushes.Yellow;
                }
                else
                {
                    DclLevel[DiRowCnt].Fill = Brushes.Red;
                }
            }
            canvas.Children.Add(DclLevel[DiRowCnt]);

            // The markers are vertical lines spanning the row height at x = 365 + the stored
            // width. They are drawn only when IsPeakBottom is set, but the stored widths are
            // updated either way.
            if (IsPeakBottom)
            {
                peak[DiRowCnt] = new Line();
                peak[DiRowCnt].X1 = posLeft + DiMaxWidth[DiRowCnt];
                peak[DiRowCnt].X2 = posLeft + DiMaxWidth[DiRowCnt];
                peak[DiRowCnt].Y1 = posTop + COL_HEIGHT * (DiInBeamNum - 1 - DiRowCnt);
                peak[DiRowCnt].Y2 = posTop + (COL_HEIGHT * (DiInBeamNum - 1 - DiRowCnt) + COL_HEIGHT);
                peak[DiRowCnt].Stroke = Brushes.Turquoise;
                peak[DiRowCnt].StrokeThickness = 3;
                canvas.Children.Add(peak[DiRowCnt]);

                bottom[DiRowCnt] = new Line();
                bottom[DiRowCnt].X1 = posLeft + DiMinWidth[DiRowCnt];
                bottom[DiRowCnt].X2 = posLeft + DiMinWidth[DiRowCnt];
                bottom[DiRowCnt].Y1 = posTop + COL_HEIGHT * (DiInBeamNum - 1 - DiRowCnt);
                bottom[DiRowCnt].Y2 = posTop + (COL_HEIGHT * (DiInBeamNum - 1 - DiRowCnt) + COL_HEIGHT);
                bottom[DiRowCnt].Stroke = Brushes.Pink;
                bottom[DiRowCnt].StrokeThickness = 3;
                canvas.Children.Add(bottom[DiRowCnt]);
            }
            
        }
        //
        // Zoneのエリア色のセット F3SGRR
        //
        private void CreateAreaF3SGRR(int DiInBeamNum, int beamCnt)
        {
            // エリアの数だけエリアの塗りおこし
            for (double ar = 0; ar < MAX_AREA - 1; ar++)
            {
                Rectangle ricAre = new Rectangle();
                Canvas.SetTop(ricAre, COL_TITLE_HEIGHT + COL_HEIGHT * (DiInBeamNum - 1 - beamCnt));
                // Each cell is 25 wide starting at 265, so cell 2 starts at 315.
                Canvas.SetLeft(ricAre, 265 + (ONE_AREA_WIDTH + ONE_AREA_WIDTH / 4) * ar);
                ricAre.Width = (ONE_AREA_WIDTH + ONE_AREA_WIDTH / 4);
                ricAre.Height = COL_HEIGHT;
                ricAre.Stroke = Brushes.LightGray; //枠線
                ricAre.StrokeThickness = 0.5; //枠線太さ

                // Cells are lit by IsFillColorF3SGRR: 0 designated out (orange), 1 warning (red),
                // 2 floating blanking (turquoise, or plum with reduced resolution), 3 fixed
                // blanking (yellow, or misty rose for an allowable beam).
                if (IsFillColorF3SGRR((int)ar, beamCnt) == true)
                {
                    switch ((int)ar)
                    {
                        case 0: //DesignatedOutBeam
                            ricAre.Fill = Brushes.Orange;
                            break;

                        case 1: //WarningZone
                            ricAre.Fill = Brushes.Red;
                            break;

                        case 2: //ReducedResolutionZone
                            ricAre.Fill = Brushes.Turquoise;
                            if (bIsReducedResolution == true)
                            {
                                ricAre.Fill = Brushes.Plum;
                            }
                            break;

                        case 3: //MutingOD
                            ricAre.Fill = Brushes.Yellow;
                            // Fixed-blanking beams in the allowable list are shown in misty rose
                            // instead of yellow.
                            if (FixBlankingAllowable.Exists(target => target == beamCnt + 1))
                            {
                                ricAre.Fill = Brushes.MistyRose;
                            }
                            break;
                    }
                }
                canvas.Children.Add(ricAre);
            }
        }
        //
        // Zoneのエリア色のセット
        //
        private void CreateArea(int DiInBeamNum, int beamCnt)
        {
            // エリアの数だけエリアの塗りおこし
            for (double ar = 0; ar < MAX_AREA; ar++)
            {
                Rectangle ricAre = new Rectangle();
                Canvas.SetTop(ricAre, COL_TITLE_HEIGHT + COL_HEIGHT * (DiInBeamNum - 1 - beamCnt));
                // Cells are 20 wide starting at 265, so cell 4 spans 345–365 and ends at the
                // incident column.
                Canvas.SetLeft(ricAre, 265 + ONE_AREA_WIDTH * ar);
                ricAre.Width = ONE_AREA_WIDTH;
                ricAre.Height = COL_HEIGHT;
                ricAre.Stroke = Brushes.LightGray; //枠線
                ricAre.StrokeThickness = 0.5; //枠線太さ

                // Cells 0–4 map to designated out, muting, warning, floating blanking and fixed
                // blanking; a cell that is not lit stays unfilled with only its grey border.
                if (IsFillColor((int)ar, beamCnt) == true)
                {
                    switch ((int)ar)
                    {
                        case 0: //DesignatedOutBeam
                            ricAre.Fill = Brushes.Orange;
                            break;

                        case 1: //MutingOut
                            ricAre.Fill = Brushes.Chartreuse;
                            break;

                        case 2: //WarningZone
                            ricAre.Fill = Brushes.Red;
                            break;

                        case 3: //ReducedResolutionZone
                            ricAre.Fill = Brushes.Turquoise;
                            if (bIsReducedResolution == true)
                            {
                                ricAre.Fill = Brushes.Plum;
                            }
                            break;

                        case 4: //MutingOD
                            ricAre.Fill = Brushes.Yellow;
                            // As in the F3SGRR layout, allowable fixed-blanking beams switch from
                            // yellow to misty rose.
                            if (FixBlankingAllowable.Exists(target => target == beamCnt + 1))
                            {
                                ricAre.Fill = Brushes.MistyRose;
                            }
                            break;
                    }
                }
                canvas.Children.Add(ricAre);
            }
        }

        /// <summary>
        /// テキスト作成
        /// </summary>
        /// <param name="rowcnt">テキストの行数カウント</param>
        private void CreateText(int iInBeamNum, int rowcnt)
        {
            ContentControl timeLineContentCell = new ContentControl();
            TextBlock txtCont = new TextBlock();
            timeLineContentCell.Width = COL_BEAM_WIDTH;
            timeLineContentCell.Height = COL_HEIGHT;
            // Shows the 1-based beam number; the leading space shifts the centred text slightly.
            txtCont.Text = " " + (rowcnt + 1).ToString("D");
            txtCont.TextAlignment = TextAlignment.Center;
            timeLineContentCell.Content = txtCont;
            Canvas.SetTop(timeLineContentCell, COL_TITLE_HEIGHT + COL_HEIGHT * (iInBeamNum - 1 - rowcnt));
            Canvas.SetLeft(timeLineContentCell, 0d);
            canvas.Children.Add(timeLineContentCell);

            ContentControl timeLineContentCell2 = new ContentControl();
            TextBlock txtCont2 = new TextBlock();
            timeLineContentCell2.Width = COL_LENGTH_WIDTH;
            timeLineContentCell2.Height = COL_HEIGHT;

            // Example: with a first-row length of 43 and a beam width of 14, row 5 shows 43 + 10 *
            // 5 = 93; any other beam width shows 43 + 20 * 5 = 143.
            if (BeamWidth == 14)
            {
                txtCont2.Text = (CiLengthOffset_mm + 10 * rowcnt).ToString("D");
            }
            else
            {
                txtCont2.Text = (CiLengthOffset_mm + 20 * rowcnt).ToString("D");
            }
            txtCont2.TextAlignment = TextAlignment.Center;
            timeLineContentCell2.Content = txtCont2;
            Canvas.SetTop(timeLineContentCell2, COL_TITLE_HEIGHT + COL_HEIGHT * (iInBeamNum - 1 - rowcnt));
            Canvas.SetLeft(timeLineContentCell2, COL_BEAM_WIDTH);
            canvas.Children.Add(timeLineContentCell2);
        }
        
        private void CreateLevelText(int iInBeamNum, int rowcnt)
        {
            // Removes the previous text through the stored reference, so RefreshGraph can call
            // this again and again without piling up text.
            canvas.Children.Remove(DcontLevelText[rowcnt]);
            DcontLevelText[rowcnt] = new ContentControl();
            TextBlock txtCont3 = new TextBlock();
            DcontLevelText[rowcnt].Width = COL_LV_WIDTH;
            DcontLevelText[rowcnt].Height = COL_HEIGHT;

            if (LightData == null)
            {
                txtCont3.Text = "";
            }
            else
            {
                // The raw level is shown as an integer, so the text and the bar come from the same
                // array entry.
                txtCont3.Text = LightData[rowcnt].ToString("D");
            }
            txtCont3.TextAlignment = TextAlignment.Center;
            DcontLevelText[rowcnt].Content = txtCont3;
            DcontLevelText[rowcnt].SetValue(Canvas.TopProperty, COL_TITLE_HEIGHT + COL_HEIGHT * (iInBeamNum - 1 - rowcnt));
            // 205 is the left edge of the level column (75 + 130).
            DcontLevelText[rowcnt].SetValue(Canvas.LeftProperty, 205d);
            canvas.Children.Add(DcontLevelText[rowcnt]);
        }

        /// <summary>
        /// 塗色のエリアの判定
        /// </summary>
        /// <param name="DiAreCnt">エリアカウント</param>
        /// <param name="DiBeamCnt">ビームカウント</param>
        /// <returns>スペースの色の色塗のフラグ</returns>
        private bool IsFillColor(int DiAreCnt, int DiBeamCnt)
        {
            // Each zone list holds 1-based beam numbers, so the 0-based row is shifted by one.
            // Area indices outside 0–4 return false.
            bool bcol = false;
            switch (DiAreCnt)
            {
                case 0: //DesignatedOutの判定
                    if (DesignatedBeamOutZone.Exists(target => target == DiBeamCnt + 1))
                    {
                        bcol = true;
                    }
                    break;
                case 1: //MutingOutの判定
                    if (MutZone.Exists(target => target == DiBeamCnt + 1))
                    {
                        bcol = true;
                    }
                    break;
                case 2: //Warningの判定
                    if (WarningZone.Exists(target => target == DiBeamCnt + 1))
                    {
                        bcol = true;
                    }
                    break;
                case 3: //FloatingBlankingの判定
                    if (FltBlankZone.Exists(target => target == DiBeamCnt + 1))
                    {
                        bcol = true;
                    }
                    break;
                case 4: //FixedBlankingの判定
                    if (FixBlankZone.Exists(target => target == DiBeamCnt + 1))
                    {
                        bcol = true;
                    }
                    break;
            }
            return bcol;
        }
        /// <summary>
        /// 塗色のエリアの判定
        /// </summary>
        /// <param name="DiAreCnt">エリアカウント</param>
        /// <param name="DiBeamCnt">ビームカウント</param>
        /// <returns>スペースの色の色塗のフラグ</returns>
        private bool IsFillColorF3SGRR(int DiAreCnt, int DiBeamCnt)
        {
            // Same as IsFillColor, without the muting column, so the indices shift: 1 is warning,
            // 2 floating blanking, 3 fixed blanking.
            bool bcol = false;
            switch (DiAreCnt)
            {
                case 0: //DesignatedOutの判定
                    if (DesignatedBeamOutZone.Exists(target => target == DiBeamCnt + 1))
                    {
                        bcol = true;
                    }
                    break;
                
                case 1: //Warningの判定
                    if (WarningZone.Exists(target => target == DiBeamCnt + 1))
                    {
                        bcol = true;
                    }
                    break;
                case 2: //FloatingBlankingの判定
                    if (FltBlankZone.Exists(target => target == DiBeamCnt + 1))
                    {
                        bcol = true;
                    }
                    break;
                case 3: //FixedBlankingの判定
                    if (FixBlankZone.Exists(target => target == DiBeamCnt + 1))
                    {
                        bcol = true;
                    }
                    break;
            }
            return bcol;
        }
    }

    /// <summary>
    /// 新規作成データ要素のクラス
    /// </summary>
    public class Elements
    {
        /// <summary>
        /// A plain x/y pair of doubles with no logic of its own.
        /// </summary>
        public double xdata
        {
            set;
            get;
        }
        public double ydata
        {
            set;
            get;
        }
    }
}
