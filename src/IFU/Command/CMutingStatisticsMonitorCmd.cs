/*
 * Muting statistics monitor: the newest 10 records (24 bytes each; fewer when fewer were measured),
 * read after the muting data status output request.
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.IFU.Command
{
    /// <summary>
    /// Reads the muting statistics monitor data, the newest records, with a single fixed request.
    /// It parses the response with the record splitter of CMutingStatisticsDataReadoutCmd, capped
    /// at 10 records.
    /// </summary>
    internal class CMutingStatisticsMonitorCmd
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
        static public CMutStatisticsDataInfo AnalyzeResCommand(string DstrResCommand, ECommandType DeCommandType)
        {
            CMutStatisticsDataInfo DclInfo = new CMutStatisticsDataInfo();
            // The empty data object is attached up front, so an error reply still returns a
            // non-null, record-free CMutStatisticsData.
            DclInfo.SetMutStatisticsData(new CMutStatisticsData());
            DclInfo.SetErrorCode(CAreaCmd.CheckAreaResCommand(false, DstrResCommand));
            if (DclInfo.GetErrorCode() == EErrorCode.NORMAL)
            {
                // Ten is only an upper bound: SetRecords stops early when the area text holds
                // fewer full 48-character records.
                CMutingStatisticsDataReadoutCmd.SetRecords(CAreaCmd.GetAreaData(DstrResCommand), 10, DclInfo.GetMutStatisticsData());
            }
            return DclInfo;
        }

        /// <summary>
        /// The prefix is fixed; unlike the readout command, no block offset is appended.
        /// </summary>
        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
            {
                { ECommandType.CMD_PARAM_AREA_MUT_DATA_MON, "5B00000080F0" }
            };
    }
}
