/*
 * Power-on time log areas of one receiver: current and integrated (8 bytes each: time, time before
 * the last clear; quarter hours, little endian).
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.IFU.Command
{
    internal class CMaintenanceInformationPowerONTimeLogCmd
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
        static public CPowerOnTimeLogDtlInfo AnalyzeResCommand(string DstrResCommand, ECommandType DeCommandType, bool DbIntegrated)
        {
            CPowerOnTimeLogDtlInfo DclInfo = new CPowerOnTimeLogDtlInfo();
            DclInfo.SetErrorCode(CAreaCmd.CheckAreaResCommand(false, DstrResCommand));
            if (DclInfo.GetErrorCode() == EErrorCode.NORMAL)
            {
                DclInfo.GetPowerOnTimeLogDtl().RefreshData(DbIntegrated, CAreaCmd.GetAreaData(DstrResCommand));
            }
            return DclInfo;
        }

        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
            {
                { ECommandType.CMD_PARAM_AREA_POWER_ON_TIME_LOG, "170000000008" },
                { ECommandType.CMD_PARAM_AREA_INTG_POWER_ON_TIME_LOG, "170100000008" }
            };
    }
}
