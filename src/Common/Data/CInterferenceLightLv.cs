/*
 * Keeps a 250-entry interference light level array per instance. Each entry is the integer mean of
 * two samples in a static two-row buffer, which is shared by all instances of this class but is
 * separate from the incident light buffer. SetInterferenceLightLv toggles the write row between 0
 * and 1, and SetInterferenceLightLvAve writes one beam's sample to that row and recomputes its
 * mean with truncating division, so 7 and 8 give 7. ClearAverage resets the row index and zeroes
 * both arrays.
 */
using SDManager2.Common.Setting;

namespace SDManager2.Common.Data
{
    // 干渉光レベル情報
    public class CInterferenceLightLv
    {
        // 平均化回数
        private const int DiAverageCount = 2;

        // 干渉光レベル
        private int[] DiInterferenceLightLv;

        // エラーコード
        private EErrorCode DeErrorCode;

        // 平均化干渉光レベル配列インデックス
        static private int DiIndex = 0; // 1回名までは0だが、1回目以降は 0 or 1（＝平均化対象インデックス）
        // 平均化前の干渉光レベル
        static private int[,] DiBeforeAveInterferenceLightLv = new int[DiAverageCount, 250];

        // コンストラクタ
        public CInterferenceLightLv()
        {
            // インスタンス生成
            DiInterferenceLightLv = new int[250];

            // 初期化
            DeErrorCode = EErrorCode.NORMAL;
        }

        // 干渉光レベル情報取得処理
        public int[] GetInterferenceLightLv()
        {
            // The field's array reference is returned directly, so later averaging writes show
            // through to whoever holds it.
            return (DiInterferenceLightLv);
        }

        // 干渉光レベル情報設定処理
        public void SetInterferenceLightLv(int[] DiInInterferenceLightLv)
        {
            // 平均化前の干渉光レベル配列インデックスを更新
            DiIndex++;

            // 平均化回数を超えたら先頭に戻る
            if (DiIndex >= DiAverageCount)
            {
                // The row index can only be 0 or 1, matching the first dimension of the two-row
                // sample buffer.
                DiIndex = 0;
            }
        }

        // 平均化内光レベル情報設定処理
        public void SetInterferenceLightLvAve(int DiInInterferenceLightLv, int DiLightIndex)
        {
            // 平均化前の干渉光レベルを更新
            DiBeforeAveInterferenceLightLv[DiIndex, DiLightIndex] = DiInInterferenceLightLv;

            // 平均を算出
            DiInterferenceLightLv[DiLightIndex] = (DiBeforeAveInterferenceLightLv[0, DiLightIndex]
                                                 + DiBeforeAveInterferenceLightLv[1, DiLightIndex]) / 2;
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
            // 平均化前の干渉光レベル配列インデックスを初期化
            DiIndex = 0;

            // 実干渉光レベルを初期化
            for (int i = 0; i < 250; i++)
            {
                DiInterferenceLightLv[i] = 0;

                // Clearing the static rows affects every instance, and until both rows are
                // refilled a new sample is averaged with 0, so 80 gives 40.
                DiBeforeAveInterferenceLightLv[0, i] = 0;
                DiBeforeAveInterferenceLightLv[1, i] = 0;
            }
        }
    }
}
