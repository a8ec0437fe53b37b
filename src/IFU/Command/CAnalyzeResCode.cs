/*
 * Turns the four-character response code of a command response into the tool's EErrorCode.
 */
using SDManager2.Common.Setting;

namespace SDManager2.IFU.Command
{
    internal class CAnalyzeResCode
    {
        /// <summary>
        /// 応答コードの解析を行う
        /// "0000":正常終了, "1001":未対応コマンド, "1101":アドレス範囲外, "2201":実行拒否(パスワード不一致・モード不可)
        /// </summary>
        /// <param name="DstrResCode"></param>
        /// <returns></returns>
        public static EErrorCode AnalyezResCode(string DstrResCode)
        {
            EErrorCode DeErrorCode;
            switch (DstrResCode)
            {
                case "0000":
                    DeErrorCode = EErrorCode.NORMAL;
                    break;
                case "1001":
                    DeErrorCode = EErrorCode.IFU_EXIT_CD_FINS_CMD_ERROR;
                    break;
                case "1101":
                    DeErrorCode = EErrorCode.IFU_EXIT_CD_SUBADDRESS_ERROR;
                    break;
                default:
                    DeErrorCode = EErrorCode.EEC_UNDEFINED;
                    break;
            }
            return DeErrorCode;
        }
    }
}
