/*
 * Rated response time area (4 bytes, read only).
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.IFU.Command
{
    /// <summary>
    /// Handles the rated response time area, which is only read: there is no write request. The
    /// parsed value is returned inside CRatedResponseTimeInfo and, unlike the read/write areas, is
    /// not cached in CIFUData.
    /// </summary>
    internal class CRatedResponseTimeCmd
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
        static public CRatedResponseTimeInfo AnalyzeResCommand(string DstrResCommand, ECommandType DeCommandType)
        {
            CRatedResponseTimeInfo DclInfo = new CRatedResponseTimeInfo();
            // false is passed as the write flag because this area is only read.
            DclInfo.SetErrorCode(CAreaCmd.CheckAreaResCommand(false, DstrResCommand));
            // On any code but NORMAL the returned info holds just the error code and no
            // CRatedResponseTime.
            if (DclInfo.GetErrorCode() == EErrorCode.NORMAL)
            {
                CRatedResponseTime DclData = new CRatedResponseTime();
                DclData.RefreshData(CAreaCmd.GetAreaData(DstrResCommand));
                DclInfo.SetRatedResponseTime(DclData);
            }
            return DclInfo;
        }

        /// <summary>
        /// CMD_PARAM_AREA_RATED_RESPONSE_TIME is the only accepted command type; any other throws
        /// KeyNotFoundException.
        /// </summary>
        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
            {
                { ECommandType.CMD_PARAM_AREA_RATED_RESPONSE_TIME, "3E0000000004" }
            };
    }
}
