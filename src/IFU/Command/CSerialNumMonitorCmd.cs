/*
 * Serial number monitor of one receiver: 16 ASCII characters as hex text ("_" padded), read after
 * the serial number status output request.
 */
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.IFU.Command
{
    internal class CSerialNumMonitorCmd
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
        static public EErrorCode AnalyzeResCommand(string DstrResCommand, ECommandType DeCommandType, ref string DstrSerialNum)
        {
            EErrorCode DeErrorCode = CAreaCmd.CheckAreaResCommand(false, DstrResCommand);
            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DstrSerialNum = CAreaCmd.GetAsciiText(CAreaCmd.GetAreaData(DstrResCommand));
            }
            return DeErrorCode;
        }

        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
            {
                { ECommandType.CMD_PARAM_AREA_SERIAL_NUM_MON, "5C0000000010" }
            };
    }
}
