/*
 * Error log monitor of one receiver: the newest 10 records of CPU A, then of CPU B (160 bytes),
 * read after the error log status output request.
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.IFU.Command
{
    internal class CErrorLogMonitorCmd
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
        static public CErrorLogInfo AnalyzeResCommand(string DstrResCommand, ECommandType DeCommandType)
        {
            CErrorLogInfo DclInfo = new CErrorLogInfo();
            DclInfo.SetErrorCode(CAreaCmd.CheckAreaResCommand(false, DstrResCommand));
            if (DclInfo.GetErrorCode() == EErrorCode.NORMAL)
            {
                CErrorLogCmd.SetLog(CAreaCmd.GetAreaData(DstrResCommand), DclInfo.GetErrorLog());
            }
            return DclInfo;
        }

        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
            {
                { ECommandType.CMD_PARAM_AREA_ERROR_LOG_MON, "5900000000A0" }
            };
    }
}
