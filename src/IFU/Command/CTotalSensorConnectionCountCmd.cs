/*
 * Total sensor connection count area (1 byte: the number of receivers connected).
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.IFU.Command
{
    /// <summary>
    /// Reads the number of connected receivers through a single area read.
    /// </summary>
    internal class CTotalSensorConnectionCountCmd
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
        static public CSensorConnCntInfo AnalyzeResCommand(string DstrResCommand, ECommandType DeCommandType)
        {
            CSensorConnCntInfo DclInfo = new CSensorConnCntInfo();
            // The false argument marks this as a read response, which is the only kind this class
            // asks for.
            DclInfo.SetErrorCode(CAreaCmd.CheckAreaResCommand(false, DstrResCommand));
            if (DclInfo.GetErrorCode() == EErrorCode.NORMAL)
            {
                // CAreaCmd.GetLittleEndian turns the area data into a number, and the count is
                // kept as plain decimal text ("D" format, no padding). On an error the count is
                // not set.
                DclInfo.SetConnCnt(CAreaCmd.GetLittleEndian(CAreaCmd.GetAreaData(DstrResCommand)).ToString("D"));
            }
            return DclInfo;
        }

        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
            {
                { ECommandType.CMD_PARAM_AREA_TOTAL_SENSOR_CONN_CNT, "400000000001" }
            };
    }
}
