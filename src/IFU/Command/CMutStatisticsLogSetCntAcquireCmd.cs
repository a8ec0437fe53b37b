/*
 * Muting statistics record count area (2 bytes, little endian; at most 100 records are kept).
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.IFU.Command
{
    /// <summary>
    /// Reads how many muting statistics records the sensor holds. The check result and the count
    /// are written straight into the fields of CMutStatisticsLogSetCntInfo rather than through
    /// setters.
    /// </summary>
    internal class CMutStatisticsLogSetCntAcquireCmd
    {
        /// <summary>
        /// Requestコマンドに変換する
        /// </summary>
        static public string GetRequestCommand(ECommandType DeCommandType)
        {
            // Read-only request built from the single mapped prefix.
            return CAreaCmd.GetReadCommand(CdicSendCommand[DeCommandType]);
        }

        /// <summary>
        /// Responseコマンドの解析を行う
        /// </summary>
        static public CMutStatisticsLogSetCntInfo AnalyzeResCommand(string DstrResCommand, ECommandType DeCommandType)
        {
            CMutStatisticsLogSetCntInfo DclInfo = new CMutStatisticsLogSetCntInfo();
            // The check is done as a read reply, since this area is never written.
            DclInfo.DeErrorCode = CAreaCmd.CheckAreaResCommand(false, DstrResCommand);
            if (DclInfo.DeErrorCode == EErrorCode.NORMAL)
            {
                // The whole area text is parsed as one little-endian value and narrowed to int. On
                // an error the count is left as the info object created it.
                DclInfo.DiLogSetCount = (int)CAreaCmd.GetLittleEndian(CAreaCmd.GetAreaData(DstrResCommand));
            }
            return DclInfo;
        }

        /// <summary>
        /// There is one mapping, so only CMD_PARAM_AREA_MUT_DATA_COUNT is accepted.
        /// </summary>
        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
            {
                { ECommandType.CMD_PARAM_AREA_MUT_DATA_COUNT, "410000000002" }
            };
    }
}
