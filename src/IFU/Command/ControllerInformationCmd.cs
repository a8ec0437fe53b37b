/*
 * Controller information read ("0502"): the response carries the interface unit version (4 hex).
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;

namespace SDManager2.IFU.Command
{
    /// <summary>
    /// Reads the interface unit version. The request is the bare "0502" code, and the response must
    /// echo that code.
    /// </summary>
    internal class ControllerInformationCmd
    {
        /// <summary>
        /// Requestコマンドに変換する
        /// </summary>
        static public string GetRequestCommand()
        {
            return CstrMrcSrc;
        }

        /// <summary>
        /// Responseコマンドの解析を行う
        /// </summary>
        static public ControllerInformationInfo AnalyzeResCommand(string DstrResCommand)
        {
            ControllerInformationInfo DclInfo = new ControllerInformationInfo();
            EErrorCode DeErrorCode = CAreaCmd.CheckResCommand(DstrResCommand, CstrMrcSrc);
            if (DeErrorCode == EErrorCode.NORMAL)
            {
                // Four characters from index 8 are parsed as hexadecimal, so "0102" gives 258. A
                // response shorter than 12 characters makes Substring throw.
                DclInfo.SetInterfeceUnitVersion(System.Convert.ToInt32(DstrResCommand.Substring(8, 4), 16));
            }
            // The error code is set in every case; on failure the version keeps its default.
            DclInfo.SetErrorCode(DeErrorCode);
            return DclInfo;
        }

        static string CstrMrcSrc = "0502";
    }
}
