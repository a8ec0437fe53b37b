/*
 * DIP switch / configuration selection area (4 bytes, read only).
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.IFU.Command
{
    /// <summary>
    /// Reads the 4-byte DIP switch/configuration area and parses it into a CDipConfig; no write
    /// request is built here. Unlike the writable area classes, it keeps no raw copy in CIFUData,
    /// so the parsed object inside the returned info is the only result.
    /// </summary>
    internal class CDIPConfigFunctionCmd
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
        static public CDipConfigInfo AnalyzeResCommand(string DstrResCommand, ECommandType DeCommandType)
        {
            CDipConfigInfo DclInfo = new CDipConfigInfo();
            // The response must start with the read code "0101"; otherwise the info holds only the
            // error code.
            DclInfo.SetErrorCode(CAreaCmd.CheckAreaResCommand(false, DstrResCommand));
            if (DclInfo.GetErrorCode() == EErrorCode.NORMAL)
            {
                CDipConfig DclData = new CDipConfig();
                DclData.RefreshData(CAreaCmd.GetAreaData(DstrResCommand));
                DclInfo.SetDipConfig(DclData);
            }
            return DclInfo;
        }

        /// <summary>
        /// Area "3D00", offset 0, length 4 bytes.
        /// </summary>
        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
            {
                { ECommandType.CMD_PARAM_AREA_DIP, "3D0000000004" }
            };
    }
}
