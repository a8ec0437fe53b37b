/*
 * Sensor basic information area of one receiver (12 bytes, read only).
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.IFU.Command
{
    /// <summary>
    /// Reads the sensor basic information of one receiver and writes it into a CSensorBasicInfo
    /// owned by the caller, instead of returning a new one. CiDataLen (24 characters, 12 bytes at
    /// two characters each) is also the slice width that CSensorBasicInformationMonitorCmd uses for
    /// each receiver.
    /// </summary>
    internal class CSensorBaiscInformationCmd
    {
        /// <summary>
        /// Requestコマンドに変換する
        /// </summary>
        static public string GetRequestCommand(ECommandType DeCommandType, int DiChannel)
        {
            return CAreaCmd.GetReadCommand(CdicSendCommand[DeCommandType]);
        }

        /// <summary>
        /// Responseコマンドの解析を行う
        /// </summary>
        static public void AnalyzeResCommand(string DstrResCommand, ECommandType DeCommandType, int DiChannel, ref CSensorBasicInfo DclSensorBasicInfo)
        {
            // false marks the reply as a read reply; this area has no write request.
            EErrorCode DeErrorCode = CAreaCmd.CheckAreaResCommand(false, DstrResCommand);
            if (DeErrorCode == EErrorCode.NORMAL)
            {
                CSensorBasic DclSensorBasic = new CSensorBasic(DiChannel);
                DclSensorBasic.RefreshData(CAreaCmd.GetAreaData(DstrResCommand));
                // On an error SetSensorBasic is skipped, so the caller's object keeps whatever
                // basic information it held before.
                DclSensorBasicInfo.SetSensorBasic(DclSensorBasic);
            }
            // The error code is stored after any parsing and in both outcomes, so it always
            // reflects this reply.
            DclSensorBasicInfo.SetErrorCode(DeErrorCode);
        }

        /// <summary>領域データの長さ[文字]</summary>
        public static int CiDataLen = 24;

        /// <summary>
        /// CMD_PARAM_AREA_SENSOR_BASIC_INFO is the only accepted command type.
        /// </summary>
        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
            {
                { ECommandType.CMD_PARAM_AREA_SENSOR_BASIC_INFO, "10000000000C" }
            };
    }
}
