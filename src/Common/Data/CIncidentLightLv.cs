/*
 * Keeps a 250-entry incident light level array per instance. Each entry is the integer mean of two
 * samples held in a two-row buffer, and that buffer and its row index are static, so every
 * instance shares them. SetIncidentLightLv moves the write row between 0 and 1, and
 * SetIncidentLightLvAve stores one beam's value in the current row and recomputes that beam's
 * mean, so (101 + 100) / 2 truncates to 100. ClearAverage zeroes this instance's levels and the
 * shared buffer.
 */
using SDManager2.Common.Setting;

namespace SDManager2.Common.Data
{
    // 入射光レベル情報
    public class CIncidentLightLv
    {
        // 平均化回数
        private const int DiAverageCount = 2;

        // 入射光レベル
        private int[] DiIncidentLightLv;

        // エラーコード
        private EErrorCode DeErrorCode;

        // 平均化入射光レベル配列インデックス
        static private int DiIndex = 0; // 1回名までは0だが、1回目以降は 0 or 1（＝平均化対象インデックス）
        // 平均化前の入射光レベル
        static private int[,] DiBeforeAveIncidentLightLv = new int[DiAverageCount, 250];

        // コンストラクタ
        public CIncidentLightLv()
        {
            // インスタンス生成
            DiIncidentLightLv = new int[250];

            // 初期化
            DeErrorCode = EErrorCode.NORMAL;
        }

        // 入射光レベル情報取得処理
        public int[] GetIncidentLightLv()
        {
            // Returns the array itself, not a copy, so a caller holding it sees later averaging
            // updates and writes through it change this instance.
            return (DiIncidentLightLv);
        }

        // 入射光レベル情報設定処理
        public void SetIncidentLightLv(int[] DiInIncidentLightLv)
        {
            // 平均化前の入射光レベル配列インデックスを更新
            DiIndex++;

            // 平均化回数を超えたら先頭に戻る
            if (DiIndex >= DiAverageCount)
            {
                // Wrapping keeps the index at 0 or 1, the only rows of the two-row buffer: 0 goes
                // to 1, then 1 goes to 2 and back to 0.
                DiIndex = 0;
            }
        }

        // 平均化内光レベル情報設定処理
        public void SetIncidentLightLvAve(int DiInIncidentLightLv, int DiLightIndex)
        {
            // 平均化前の入射光レベルを更新
            DiBeforeAveIncidentLightLv[DiIndex, DiLightIndex] = DiInIncidentLightLv;

            // 平均を算出
            DiIncidentLightLv[DiLightIndex] = (DiBeforeAveIncidentLightLv[0, DiLightIndex]
                                             + DiBeforeAveIncidentLightLv[1, DiLightIndex]) / 2;
        }

        // エラーコード取得処理
        public EErrorCode GetErrorCode()
        {
            // センサー光軸情報エラーコードを返却する。
            return (DeErrorCode);
        }

        // エラーコード設定処理
        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            // DeInErrorCode → DeErrorCodeに代入する。
            DeErrorCode = DeInErrorCode;
        }

        // 平均化情報クリア処理
        public void ClearAverage()
        {
            // 平均化前の入射光レベル配列インデックスを初期化
            DiIndex = 0;

            // 実入射光レベルを初期化
            for (int i = 0; i < 250; i++)
            {
                DiIncidentLightLv[i] = 0;

                // Because the buffer is static, this clears the history for every instance; a
                // following sample of 100 in row 0 averages with the zero in row 1 and gives 50.
                DiBeforeAveIncidentLightLv[0, i] = 0;
                DiBeforeAveIncidentLightLv[1, i] = 0;
            }
        }
    }
}
