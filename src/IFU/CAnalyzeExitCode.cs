/*
 * Turns the two-character end code from an interface-unit response into the tool's EErrorCode.
 * Eight listed codes map to specific errors, "00" maps to NORMAL, and anything else maps to
 * IFU_EXIT_CD_NONE.
 */
using SDManager2.Common.Setting;

namespace SDManager2.IFU
{
    /// <summary>
    /// 終了コード解析クラス
    /// </summary>
    class CAnalyzeExitCode
    {
        /// <summary>
        /// 終了コード解析メソッド
        /// </summary>
        /// <param name="DstrExitCode">終了コード</param>
        /// <returns>エラーコード</returns>
        public static EErrorCode AnalyzeExitCode(string DstrExitCode)
        {
            EErrorCode deErrorCode;

            // String switch uses exact, case-sensitive matching, so "0f" or " 00" fall to default.
            // A null code also reaches default rather than throwing.
            switch (DstrExitCode)
            {
                // "00":正常終了
                case "00":
                    deErrorCode = EErrorCode.NORMAL;
                    break;
                // "0F":FINS コマンド異常
                case "0F":
                    deErrorCode = EErrorCode.IFU_EXIT_CD_FINS_CMD_ERROR;
                    break;
                // "10":パリティエラー
                case "10":
                    deErrorCode = EErrorCode.IFU_EXIT_CD_PARITY_ERROR;
                    break;
                // "11":フレーミングエラー
                case "11":
                    deErrorCode = EErrorCode.IFU_EXIT_CD_FARMING_ERROR;
                    break;
                // "12":オーバ−ランエラー
                case "12":
                    deErrorCode = EErrorCode.IFU_EXIT_CD_OVERRUN_ERROR;
                    break;
                // "13":BCC エラー
                case "13":
                    deErrorCode = EErrorCode.IFU_EXIT_CD_BCC_ERROR;
                    break;
                // "14":フォーマットエラー（ヘッダ解析エラー）
                case "14":
                    deErrorCode = EErrorCode.IFU_EXIT_CD_FORMAT_ERROR;
                    break;
                // "16":サブアドレス異常
                case "16":
                    deErrorCode = EErrorCode.IFU_EXIT_CD_SUBADDRESS_ERROR;
                    break;
                // "18":フレーム長異常
                case "18":
                    deErrorCode = EErrorCode.IFU_EXIT_CD_FARM_LENGTH_ERROR;
                    break;
                // 上記以外
                default:
                    // Covers unlisted codes, including gaps such as "15" and "17", so callers
                    // always get a value back.
                    deErrorCode = EErrorCode.IFU_EXIT_CD_NONE;
                    break;
            }
            return deErrorCode;
        }
    }
}
