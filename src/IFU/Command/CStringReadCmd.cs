/*
 * String area reads: model, software model, software version and serial number ("4101").
 */
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.IFU.Command
{
    /// <summary>
    /// Reads fixed text items from the device. The request is the "4101" code followed by the entry
    /// for the command type, and the response is checked against that same code.
    /// </summary>
    internal class CStringReadCmd
    {
        /// <summary>
        /// Requestコマンドに変換する
        /// </summary>
        static public string GetRequestCommand(ECommandType DeCommandType)
        {
            // No CAreaCmd wrapping is applied here; the code and the dictionary entry together
            // form the whole request.
            return CstrMrcSrc + CdicSendCommand[DeCommandType];
        }

        /// <summary>
        /// Responseコマンドの解析を行う
        /// </summary>
        static public EErrorCode AnalyzeResCommand(string DstrResCommand, ECommandType DeCommandType, ref string DstrText)
        {
            EErrorCode DeErrorCode = CAreaCmd.CheckResCommand(DstrResCommand, CstrMrcSrc);
            if (DeErrorCode == EErrorCode.NORMAL)
            {
                // The text starts at character 8 and trailing underscores are padding, so
                // "ABC_____" there gives "ABC". On an error DstrText keeps its previous value.
                DstrText = DstrResCommand.Substring(CiTextStart).TrimEnd('_');
            }
            return DeErrorCode;
        }

        /// <summary>
        /// The same code is prefixed to requests and expected back in responses.
        /// </summary>
        static string CstrMrcSrc = "4101";
        static int CiTextStart = 8;

        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
            {
                { ECommandType.CMD_STR_READ_MODEL, "20010010" },
                { ECommandType.CMD_STR_READ_SOFT_MODEL, "20020010" },
                { ECommandType.CMD_STR_READ_SOFT_VER, "20030008" },
                { ECommandType.CMD_STR_READ_SERIAL_NUM, "20040010" },
            };
    }
}
