/*
 * Load open/close count log areas of one receiver: current and integrated (8 bytes each: count,
 * count before the last clear; little endian).
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.IFU.Command
{
    /// <summary>
    /// Reads the load open/close count log of one receiver, either the current or the integrated
    /// area. The command type chooses the prefix. The checked response's area data is parsed into
    /// the detail object held by the returned info.
    /// </summary>
    internal class CLoadOpenCloseCountLogCmd
    {
        /// <summary>
        /// Requestコマンドに変換する
        /// </summary>
        static public string GetRequestCommand(ECommandType DeCommandType)
        {
            // Read-only area: there is no write variant, so no data is appended.
            return CAreaCmd.GetReadCommand(CdicSendCommand[DeCommandType]);
        }

        /// <summary>
        /// Responseコマンドの解析を行う
        /// </summary>
        static public CLoadOpenCloseCntLogDtlInfo AnalyzeResCommand(string DstrResCommand, ECommandType DeCommandType)
        {
            CLoadOpenCloseCntLogDtlInfo DclInfo = new CLoadOpenCloseCntLogDtlInfo();
            // Passing false makes the check treat the reply as a read that carries area data.
            DclInfo.SetErrorCode(CAreaCmd.CheckAreaResCommand(false, DstrResCommand));
            if (DclInfo.GetErrorCode() == EErrorCode.NORMAL)
            {
                // The detail object already inside DclInfo is refreshed in place. Nothing is
                // cached in CIFUData, unlike the setting areas.
                DclInfo.GetLoadOpenCloseCntLogDtl().RefreshData(CAreaCmd.GetAreaData(DstrResCommand));
            }
            return DclInfo;
        }

        /// <summary>
        /// Both logs use the same parser, so the caller has to track which of the two it requested.
        /// </summary>
        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
            {
                { ECommandType.CMD_PARAM_AREA_LOAD_OPEN_CLOSE_CNT_LOG, "180000000008" },
                { ECommandType.CMD_PARAM_AREA_INTG_LOAD_OPEN_CLOSE_CNT_LOG, "180100000008" }
            };
    }
}
