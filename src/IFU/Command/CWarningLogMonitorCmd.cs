/*
 * Warning log monitor of one receiver: the newest 10 records of CPU A, then of CPU B (160 bytes),
 * read after the warning log status output request.
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.IFU.Command
{
    internal class CWarningLogMonitorCmd
    {
        /// <summary>
        /// Requestコマンドに変換する
        /// </summary>
        static public string GetRequestCommand(ECommandType DeCommandType)
        {
            return CAreaCmd.GetReadCommand(CdicSendCommand[DeCommandType]);
        }

        /// <summary>
        /// Responseコマンドの解析を行う
        /// </summary>
        static public CWarningLogInfo AnalyzeResCommand(string DstrResCommand, ECommandType DeCommandType)
        {
            CWarningLogInfo DclInfo = new CWarningLogInfo();
            DclInfo.SetErrorCode(CAreaCmd.CheckAreaResCommand(false, DstrResCommand));
            if (DclInfo.GetErrorCode() == EErrorCode.NORMAL)
            {
                CWarningLogCmd.SetLog(CAreaCmd.GetAreaData(DstrResCommand), DclInfo.GetWarningLog());
            }
            return DclInfo;
        }

        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
            {
                { ECommandType.CMD_PARAM_AREA_WARNING_LOG_MON, "5A00000000A0" }
            };
    }
}
