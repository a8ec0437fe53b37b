/*
 * Models one fixed zone as a beam range kept by the CZoneBeams base, plus two allowance counts: a
 * general one and one for the upper end. From these it answers two questions.
 * IsAdjacentAllowanceBemas asks whether another fixed zone touches this one directly above or
 * below, with allowance beams on both sides of the shared edge. IsAllAllowanceBeams asks whether
 * the zone's set beam count is covered by its allowance counts. Top, bottom and set-beam values
 * come from base-class getters, so both checks depend on what the base constructor stores.
 */
using SDManager2.Common.Setting;

namespace SDManager2.Common
{
    /// <summary>
    /// 固定ゾーンビームクラス
    /// </summary>
    internal class CFixZoneBeams : CZoneBeams
    {
        /// <summary>
        /// ビーム数(許容遮断累積する数)
        /// </summary>
        private int DiAllowanceBemas;

        /// <summary>
        /// 上部許容遮断累積するビーム数
        /// </summary>
        private int DiUpperAllowanceBeams;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inDiBottomBeam">最下部ビーム番号</param>
        /// <param name="inDiTopBeam">最上部ビーム番号</param>
        /// <param name="inDiNumOfBeams">ビーム数(固定で16)</param>
        /// <param name="inDiAllowanceBemas">許容遮断累積するビーム数</param>
        /// <param name="inDiUpperAllowanceBeams">上部許容遮断累積するビーム数</param>
        public CFixZoneBeams(int inDiBottomBeam, int inDiTopBeam, int inDiNumOfBeams,
                             int inDiAllowanceBemas, int inDiUpperAllowanceBeams)
             : base(inDiBottomBeam, inDiTopBeam, inDiNumOfBeams)
        {
            // Both counts are stored as given, with no range check; IsAdjacentAllowanceBemas
            // treats zero or a negative value as "not set", because it only acts on values above
            // zero.
            this.DiAllowanceBemas = inDiAllowanceBemas;
            this.DiUpperAllowanceBeams = inDiUpperAllowanceBeams;
        }

        /// <summary>
        /// 隣接領域許容ビームが存在するか
        /// </summary>
        /// <param name="inDclAdjacent">比較対象の固定ゾーンビーム情報</param>
        /// <returns>隣接領域許容ビームの有無</returns>
        public bool IsAdjacentAllowanceBemas(CFixZoneBeams inDclAdjacent)
        {
            // The two directions are checked one after the other and can only turn the result to
            // true, so a match in either one is enough.
            bool DbRtn = false;

            // 自領域の上端が許容数を持つ(設定されている)
            if (0 < this.DiUpperAllowanceBeams && 0 < inDclAdjacent.DiAllowanceBemas)
            {
                // This case puts this zone directly under the other one: for example, this top
                // beam 10 and the other bottom beam 11 give 10 + 1 == 11, so the result is true.
                int DiTop     = this.GetTopBeam();
                int DiBottom  = inDclAdjacent.GetBottomBeam();

                // 隣接しているか
                if ((DiTop + 1) == DiBottom)
                {
                    DbRtn = true;
                }
            }

            // 比較対象の上端が許容数を持つ(設定されている)
            if (0 < inDclAdjacent.DiUpperAllowanceBeams && 0 < this.DiAllowanceBemas)
            {
                // This is the mirror case, with this zone directly above the other one: for
                // example, this bottom beam 20 and the other top beam 19 give 20 - 1 == 19.
                int DiBottom = this.GetBottomBeam();
                int DiTop    = inDclAdjacent.GetTopBeam();

                // 隣接しているか
                if ((DiBottom - 1) == DiTop)
                {
                    DbRtn = true;
                }
            }
            return DbRtn;
        }

        /// <summary>
        /// 全領域が許容ビームで構成されているか
        /// </summary>
        /// <returns>true:許容ビームで構成/false:許容ビーム以外を含む</returns>
        public bool IsAllAllowanceBeams()
        {
            bool DbRet = false;

            // 設定ビーム数が許容数+上端許容数と同一か
            int DiBeam = this.GetSettingBeams();
            // The test is "not more than", not equality: with allowances 5 and 3, a set count of 8
            // gives 8 <= 8 and true, while 9 gives false.
            if (DiBeam <= this.DiAllowanceBemas + this.DiUpperAllowanceBeams)
            {
                DbRet = true;
            }

            return DbRet;
        }
    }
}
