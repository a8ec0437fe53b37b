/*
 * Maps a sensor beam count to a height through four fixed tables, one per pitch and special
 * combination, and wraps each pair in an immutable CBeamsOfHeight. The single-item Create looks up
 * one count. The list Create walks a whole table and calls the single-item Create for each key,
 * and its result is the list the new-file dialog binds to.
 */
using System.Collections.Generic;
using System.Collections;
using SDManager2.Common.Setting;

namespace SDManager2.ViewModels.Parameter
{
    public class CBeamsOfHeight
    {
        public int DiBeams { get; private set; }
        public int DiHeight { get; private set; }

        /// <summary>
        /// Standard 14-pitch table: height is (beams + 1) times 10, so 15 beams gives 160 and 207
        /// gives 2080.
        /// </summary>
        private static Dictionary<int, int> DdicMOS14 = new Dictionary<int, int>() 
        {
            {15, 160},
            {23, 240},
            {31, 320},
            {39, 400},
            {47, 480},
            {55, 560},
            {63, 640},
            {71, 720},
            {79, 800},
            {87, 880},
            {95, 960},
            {103, 1040},
            {111, 1120},
            {119, 1200},
            {127, 1280},
            {135, 1360},
            {143, 1440},
            {151, 1520},
            {159, 1600},
            {167, 1680},
            {175, 1760},
            {183, 1840},
            {191, 1920},
            {199, 2000},
            {207, 2080},
        };

        /// <summary>
        /// Standard 30-pitch table: height is beams times 20 plus 30, so 8 gives 190 and 124 gives
        /// 2510.
        /// </summary>
        private static Dictionary<int, int> DdicMOS30 = new Dictionary<int, int>()
        {
            {8, 190},
            {12, 270},
            {16, 350},
            {20, 430},
            {24, 510},
            {28, 590},
            {32, 670},
            {36, 750},
            {40, 830},
            {44, 910},
            {48, 990},
            {52, 1070},
            {56, 1150},
            {60, 1230},
            {64, 1310},
            {68, 1390},
            {72, 1470},
            {76, 1550},
            {80, 1630},
            {84, 1710},
            {88, 1790},
            {92, 1870},
            {96, 1950},
            {100, 2030},
            {104, 2110},
            {108, 2190},
            {112, 2270},
            {116, 2350},
            {120, 2430},
            {124, 2510},
        };

        /// <summary>
        /// RR 14-pitch table: same heights as the standard 14 table, but only for counts 23 to 191.
        /// </summary>
        private static Dictionary<int, int> DdicMOS14RR = new Dictionary<int, int>()
        {
            {23, 240},
            {31, 320},
            {39, 400},
            {47, 480},
            {55, 560},
            {63, 640},
            {71, 720},
            {79, 800},
            {87, 880},
            {95, 960},
            {103, 1040},
            {111, 1120},
            {119, 1200},
            {127, 1280},
            {135, 1360},
            {143, 1440},
            {151, 1520},
            {159, 1600},
            {167, 1680},
            {175, 1760},
            {183, 1840},
            {191, 1920},
        };

        /// <summary>
        /// RR 25-pitch table: height is beams times 20, so 12 gives 240 and 96 gives 1920.
        /// </summary>
        private static Dictionary<int, int> DdicMOS25RR = new Dictionary<int, int>()
        {
            {12, 240},
            {16, 320},
            {20, 400},
            {24, 480},
            {28, 560},
            {32, 640},
            {36, 720},
            {40, 800},
            {44, 880},
            {48, 960},
            {52, 1040},
            {56, 1120},
            {60, 1200},
            {64, 1280},
            {68, 1360},
            {72, 1440},
            {76, 1520},
            {80, 1600},
            {84, 1680},
            {88, 1760},
            {92, 1840},
            {96, 1920},
        };


        public CBeamsOfHeight(int DiBeams, int DiHeight)
        {
            this.DiBeams = DiBeams;
            this.DiHeight = DiHeight;
        }

        /// <summary>
        /// CBeamsOfHeightを作成する
        /// </summary>
        /// <param name="DeSenserPitch">センサピッチ設定</param>
        /// <param name="DiBeams">ビーム数</param>
        /// <param name="DeSensorCreateSpecial">SR対応フラグ</param>
        /// <returns>作成したCBeamsOfHeight</returns>
        public static CBeamsOfHeight Create(ESensorPitch DeSenserPitch, int DiBeams, ESensorCreateSpecial DeSensorCreateSpecial)
        {
            // Returns null when the pitch has no table for the special: 25 with STANDARD, or 30
            // with any other special. Throws KeyNotFoundException when the pitch has a table but
            // the count is not a key, for example 16 beams at pitch 14.
            CBeamsOfHeight DclSensorSpecialInfo = null;

            switch (DeSensorCreateSpecial)
            {
                case ESensorCreateSpecial.STANDARD:

                    if (DeSenserPitch == ESensorPitch.MOS14)
                    {
                        DclSensorSpecialInfo = new CBeamsOfHeight(DiBeams, CBeamsOfHeight.DdicMOS14[DiBeams]);
                    }
                    else if (DeSenserPitch == ESensorPitch.MOS30)
                    {
                        DclSensorSpecialInfo = new CBeamsOfHeight(DiBeams, CBeamsOfHeight.DdicMOS30[DiBeams]);
                    }

                    break;

                // Here every special other than STANDARD uses the RR tables, whereas the list
                // Create handles only RR_STANDARD.
                default:

                    if (DeSenserPitch == ESensorPitch.MOS25)
                    {
                        DclSensorSpecialInfo = new CBeamsOfHeight(DiBeams, CBeamsOfHeight.DdicMOS25RR[DiBeams]);
                    }
                    else if (DeSenserPitch == ESensorPitch.MOS14)
                    {
                        DclSensorSpecialInfo = new CBeamsOfHeight(DiBeams, CBeamsOfHeight.DdicMOS14RR[DiBeams]);
                    }

                    break;
            }

            return DclSensorSpecialInfo;
        }

        /// <summary>
        /// CBeamsOfHeightの一覧を生成する。 
        /// </summary>
        public static IEnumerable<CBeamsOfHeight> Create(ESensorPitch DeSenserPitch, ESensorCreateSpecial DeSensorCreateSpecial)
        {
            // An iterator: nothing runs until it is enumerated, and each enumeration builds new
            // objects. The keys come from the same table that the single-item Create then indexes,
            // so those lookups succeed. A pitch or special without a table yields an empty
            // sequence.
            switch (DeSensorCreateSpecial)
            {
                case ESensorCreateSpecial.STANDARD:

                    if (DeSenserPitch == ESensorPitch.MOS14)
                    {
                        foreach (var DicKeyValue in CBeamsOfHeight.DdicMOS14)
                        {
                            yield return CBeamsOfHeight.Create(ESensorPitch.MOS14, DicKeyValue.Key, DeSensorCreateSpecial);
                        }
                    }
                    else if (DeSenserPitch == ESensorPitch.MOS30)
                    {
                        foreach (var DicKeyValue in CBeamsOfHeight.DdicMOS30)
                        {
                            yield return CBeamsOfHeight.Create(ESensorPitch.MOS30, DicKeyValue.Key, DeSensorCreateSpecial);
                        }
                    }

                    break;

                // Only RR_STANDARD is listed here; any other non-standard special falls through
                // the switch and yields nothing.
                case ESensorCreateSpecial.RR_STANDARD:

                    if (DeSenserPitch == ESensorPitch.MOS25)
                    {
                        foreach (var DicKeyValue in CBeamsOfHeight.DdicMOS25RR)
                        {
                            yield return CBeamsOfHeight.Create(ESensorPitch.MOS25, DicKeyValue.Key, DeSensorCreateSpecial);
                        }
                    }
                    else if (DeSenserPitch == ESensorPitch.MOS14)
                    {
                        foreach (var DicKeyValue in CBeamsOfHeight.DdicMOS14RR)
                        {
                            yield return CBeamsOfHeight.Create(ESensorPitch.MOS14, DicKeyValue.Key, DeSensorCreateSpecial);
                        }
                    }

                    break;
            }
        }
    }
}
