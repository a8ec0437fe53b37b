/*
 * Warning log area of one receiver: 400 bytes read in two chunks of 200 bytes; the first half holds
 * CPU A's 25 records, the second half CPU B's (8 bytes each: code, sub code, id, power-on time).
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using System.Collections.Generic;
using System.Text;

namespace SDManager2.IFU.Command
{
    internal class CWarningLogCmd
    {
        /// <summary>
        /// Requestコマンドに変換する
        /// </summary>
        /// <param name="DeCommandType"></param>
        /// <param name="DstrOffset">取得位置</param>
        static public string GetRequestCommand(ECommandType DeCommandType, string DstrOffset)
        {
            return CAreaCmd.GetReadCommand(CdicSendCommand[DeCommandType] + DstrOffset + CstrChunkLen);
        }

        /// <summary>
        /// Responseコマンド(全チャンクを連結したもの)の解析を行う
        /// </summary>
        static public CWarningLogInfo AnalyzeResCommand(string DstrResCommand, ECommandType DeCommandType)
        {
            CWarningLogInfo DclInfo = new CWarningLogInfo();
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            string DstrData = CAreaCmd.GetChunkedAreaData(DstrResCommand, ref DeErrorCode);
            if (DeErrorCode == EErrorCode.NORMAL)
            {
                SetLog(DstrData, DclInfo.GetWarningLog());
            }
            DclInfo.SetErrorCode(DeErrorCode);
            return DclInfo;
        }

        /// <summary>
        /// ログデータ (前半 CPU A、後半 CPU B) をレコードに分ける (空きレコードは除く)
        /// </summary>
        static public void SetLog(string DstrData, CWarningLog DclWarningLog)
        {
            int DiHalf = DstrData.Length / 2;
            for (int iii = 0; (iii + 1) * CiRecordLen <= DstrData.Length; iii++)
            {
                string DstrRecord = DstrData.Substring(iii * CiRecordLen, CiRecordLen);
                if (DstrRecord.Trim('0').Length == 0)
                {
                    continue;
                }
                CWarningLogDtl DclDtl = new CWarningLogDtl();
                DclDtl.RefreshData(Encoding.ASCII.GetBytes(DstrRecord));
                if (iii * CiRecordLen < DiHalf)
                {
                    DclDtl.SetWarningSeq(iii);
                    DclWarningLog.SetWarningLogDtl_CPUA(DclDtl);
                }
                else
                {
                    DclDtl.SetWarningSeq(iii - DiHalf / CiRecordLen);
                    DclWarningLog.SetWarningLogDtl_CPUB(DclDtl);
                }
            }
        }

        private const int CiRecordLen = 16;
        private static string CstrChunkLen = "00C8";

        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
            {
                { ECommandType.CMD_PARAM_AREA_WARNING_LOG, "1A00" }
            };
    }
}
