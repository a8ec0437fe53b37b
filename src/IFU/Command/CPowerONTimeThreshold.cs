/*
 * Power-on time threshold area (per receiver): read/write command (see CAreaCmd for the convention).
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.IFU.Command
{
    /// <summary>
    /// Builds the request for the power-on time threshold area of one receiver and parses the
    /// reply. DiChannel is passed to the CPowerOnTime constructor and selects which entry of
    /// CIFUData.DstrPowerOnTime a read refreshes.
    /// </summary>
    internal class CPowerONTimeThreshold
    {
        /// <summary>
        /// Requestコマンドに変換する (DbWrite: 書き込み)
        /// </summary>
        static public string GetRequestCommand(bool DbWrite, ECommandType DeCommandType, CPowerOnTime DclData, int DiChannel)
        {
            // Only the write branch calls DclData.GetDataText(), so a read may pass null for
            // DclData. A command type missing from CdicSendCommand throws KeyNotFoundException.
            return DbWrite ? CAreaCmd.GetWriteCommand(CdicSendCommand[DeCommandType], DclData.GetDataText())
                           : CAreaCmd.GetReadCommand(CdicSendCommand[DeCommandType]);
        }

        /// <summary>
        /// Responseコマンドの解析を行う (読み出し時は CIFUData に領域データを保持する)
        /// </summary>
        static public CPowerOnTimeInfo AnalyzeResCommand(bool DbWrite, string DstrResCommand, ECommandType DeCommandType, int DiChannel)
        {
            CPowerOnTimeInfo DclInfo = new CPowerOnTimeInfo();
            DclInfo.SetErrorCode(CAreaCmd.CheckAreaResCommand(DbWrite, DstrResCommand));
            // Write replies give only an error code. A read sets the threshold only when
            // CheckAreaResCommand returns NORMAL.
            if (!DbWrite && (DclInfo.GetErrorCode() == EErrorCode.NORMAL))
            {
                DclInfo.SetPowerOnTime(GetData(CAreaCmd.GetAreaData(DstrResCommand), DiChannel));
            }
            return DclInfo;
        }

        /// <summary>
        /// 領域データから設定を作り、CIFUData に保持する
        /// </summary>
        static public CPowerOnTime GetData(string DstrData, int DiChannel)
        {
            CPowerOnTime DclData = new CPowerOnTime(DiChannel);
            DclData.RefreshData(DstrData);
            // The cached text is stored under the receiver's index after RefreshData has run.
            // CSensorLocalParameter2ndHalfMonitorCmd calls this method too, so its monitor read
            // also updates this entry.
            CIFUData.DstrPowerOnTime[DiChannel] = DstrData;
            return DclData;
        }

        /// <summary>領域データの長さ[文字]</summary>
        public static int CiDataLen = 0x0004 * 2;

        /// <summary>
        /// The only key, CMD_PARAM_AREA_POWER_ON_TIME_THRESHOLD, maps to the command string handed
        /// to CAreaCmd for both reads and writes.
        /// </summary>
        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
            {
                { ECommandType.CMD_PARAM_AREA_POWER_ON_TIME_THRESHOLD, "110000000004" }
            };
    }
}
