/*
 * Echo back test ("0801" + text): the unit is connected when the same text comes back.
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;

namespace SDManager2.IFU.Command
{
    /// <summary>
    /// Sends a fixed 16-character test text after "0801". The unit is reported as connected only
    /// when the response, after its command code and response code, holds exactly that text.
    /// </summary>
    internal class CEchoBackTestCmd
    {
        /// <summary>
        /// Requestコマンドに変換する
        /// </summary>
        static public string GetRequestCommand()
        {
            return CstrMrcSrc + CstrEchoText;
        }

        /// <summary>
        /// Responseコマンドの解析を行う
        /// </summary>
        static public CEchoBackTest AnalyzeResCommand(string DstrResCommand)
        {
            CEchoBackTest DclEchoBackTest = new CEchoBackTest();
            EErrorCode DeErrorCode = CAreaCmd.CheckResCommand(DstrResCommand, CstrMrcSrc);
            if (DeErrorCode == EErrorCode.NORMAL)
            {
                // Substring(8) skips four characters of command code and four of response code;
                // any extra or missing character makes the comparison false.
                DclEchoBackTest.SetConnStts(DstrResCommand.Substring(8).Equals(CstrEchoText));
                if (!DclEchoBackTest.GetConnStts())
                {
                    // A good response code with a different echo is still reported as a format
                    // error, so callers can rely on the error code alone.
                    DeErrorCode = EErrorCode.IFU_EXIT_CD_FORMAT_ERROR;
                }
            }
            DclEchoBackTest.SetErrorCode(DeErrorCode);
            return DclEchoBackTest;
        }

        static string CstrMrcSrc = "0801";
        static string CstrEchoText = "0123456789ABCDEF";
    }
}
