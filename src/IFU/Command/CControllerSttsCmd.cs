/*
 * Controller status read ("0601"): the response carries the sensor mode as two characters.
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.IFU.Command
{
    /// <summary>
    /// Builds the controller status request, which is only "0601", and reads the sensor mode from
    /// its response. The response must start with "0601" and carry response code "0000". On
    /// success, the two characters after that eight-character header are looked up in a table of
    /// mode codes "00" to "09".
    /// </summary>
    internal class CControllerSttsCmd
    {
        /// <summary>
        /// Requestコマンドに変換する
        /// </summary>
        static public string GetRequestCommand()
        {
            // No area, offset or data follows; the request is the command code alone.
            return CstrMrcSrc;
        }

        /// <summary>
        /// Responseコマンドの解析を行う
        /// </summary>
        static public CControllerSttsInfo AnalyzeResCommand(string DstrResCommand)
        {
            CControllerSttsInfo DclControllerSttsInfo = new CControllerSttsInfo();
            EErrorCode DeErrorCode = CAreaCmd.CheckResCommand(DstrResCommand, CstrMrcSrc);
            if (DeErrorCode == EErrorCode.NORMAL)
            {
                ESensorMode DeSensorMode;
                // When the two characters are not in the table, TryGetValue leaves DeSensorMode at
                // the enum's default value, and the error code stays NORMAL.
                CdicSensorMode.TryGetValue(DstrResCommand.Substring(CiModeStart, 2), out DeSensorMode);
                DclControllerSttsInfo.SetSensorMode(DeSensorMode);
            }
            // The error code is set on every path, so a failed check returns info whose mode was
            // never set.
            DclControllerSttsInfo.SetErrorCode(DeErrorCode);
            return DclControllerSttsInfo;
        }

        static string CstrMrcSrc = "0601";
        /// <summary>
        /// Four characters of command code and four of response code come before the mode, hence
        /// index 8.
        /// </summary>
        static int CiModeStart = 8;

        private static Dictionary<string, ESensorMode> CdicSensorMode = new Dictionary<string, ESensorMode>()
            {
                { "00", ESensorMode.NORMAL },
                { "01", ESensorMode.LOCKOUT },
                { "02", ESensorMode.SETTING_USER },
                { "03", ESensorMode.SETTING_ADMIN },
                { "04", ESensorMode.SETTING_DEV },
                { "05", ESensorMode.SETTING_FACTORY },
                { "06", ESensorMode.TEACHING_TOOL },
                { "07", ESensorMode.TEACHNG_DIP },
                { "08", ESensorMode.DOWNLOAD },
                { "09", ESensorMode.HW_CHECK },
            };
    }
}
