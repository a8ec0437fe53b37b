/*
 * Sensor basic information monitor: the basic information of the three receivers in a row
 * (12 bytes each; a receiver not connected has zero beams).
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.IFU.Command
{
    /// <summary>
    /// Reads the basic information of three receivers with one request. It returns a new
    /// CSensorBasicInfo holding one CSensorBasic per receiver index 0 to 2, each parsed from its
    /// own 24-character slice.
    /// </summary>
    internal class CSensorBasicInformationMonitorCmd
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
        static public CSensorBasicInfo AnalyzeResCommand(string DstrResCommand, ECommandType DeCommandType)
        {
            CSensorBasicInfo DclSensorBasicInfo = new CSensorBasicInfo();
            // Read reply, so the write flag is false.
            EErrorCode DeErrorCode = CAreaCmd.CheckAreaResCommand(false, DstrResCommand);
            if (DeErrorCode == EErrorCode.NORMAL)
            {
                string DstrData = CAreaCmd.GetAreaData(DstrResCommand);
                // The slice for receiver iii starts at iii × 24: at 0, 24 and 48. Area data
                // shorter than 72 characters makes Substring throw ArgumentOutOfRangeException
                // partway through the loop.
                for (int iii = 0; iii < 3; iii++)
                {
                    CSensorBasic DclSensorBasic = new CSensorBasic(iii);
                    DclSensorBasic.RefreshData(DstrData.Substring(iii * CSensorBaiscInformationCmd.CiDataLen, CSensorBaiscInformationCmd.CiDataLen));
                    // Each CSensorBasic is built with its loop index as the receiver number before
                    // SetSensorBasic stores it.
                    DclSensorBasicInfo.SetSensorBasic(DclSensorBasic);
                }
            }
            // Set after the loop, so on an error the returned object holds only this code and no
            // receiver data.
            DclSensorBasicInfo.SetErrorCode(DeErrorCode);
            return DclSensorBasicInfo;
        }

        /// <summary>
        /// CMD_PARAM_AREA_SENSOR_BASIC_INFO_MON is the only accepted command type.
        /// </summary>
        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
            {
                { ECommandType.CMD_PARAM_AREA_SENSOR_BASIC_INFO_MON, "500000000024" }
            };
    }
}
