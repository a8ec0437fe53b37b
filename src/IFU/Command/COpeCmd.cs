/*
 * Operation commands: mode changes, status output requests, data enable, clears, admin password
 * enable/clear, muting statistics and factory recovery ("3001" + operation code [+ password]).
 */
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.IFU.Command
{
    /// <summary>
    /// Builds operation commands, which change modes, request status output, enable data, clear
    /// logs or the admin password, and run muting statistics or recovery, and checks their replies.
    /// A request is "3001", the operation code mapped from the command type, and an optional
    /// password. The reply is matched against the first four characters of the request, the "3001"
    /// prefix, through CAreaCmd.CheckResCommand. No area data is parsed, so the result is only an
    /// error code.
    /// </summary>
    internal class COpeCmd
    {
        /// <summary>
        /// Requestコマンドに変換する
        /// </summary>
        /// <param name="DeCommandType"></param>
        /// <param name="DstrPassword">管理者パスワード(不要なら "")</param>
        /// <returns></returns>
        static public string GetRequestCommand(ECommandType DeCommandType, string DstrPassword)
        {
            // The prefix comes first and the mapped four-character code follows. For example,
            // CMD_OPE_C_STTS_OUTPUT_MUT_DATA gives "3001020C". An unmapped type throws
            // KeyNotFoundException.
            string DstrCommand = CstrMrcSrc + CdicSendCommand[DeCommandType];
            // Null and "" both mean no password, so nothing is appended for operations that need
            // none.
            if (!string.IsNullOrEmpty(DstrPassword))
            {
                // Shorter passwords are padded with '_' to six characters; for example, "ab12"
                // becomes "ab12__". PadRight leaves a password of six or more characters as it is.
                DstrCommand += DstrPassword.PadRight(6, '_');
            }
            return DstrCommand;
        }

        /// <summary>
        /// Responseコマンドの解析を行う
        /// </summary>
        /// <param name="DstrResCommand"></param>
        /// <param name="DstrReqCommand"></param>
        /// <returns></returns>
        static public EErrorCode AnalyzeResCommand(string DstrResCommand, string DstrReqCommand)
        {
            // Only the first four request characters are compared, which for requests built above
            // is always "3001". A request string shorter than four characters makes Substring
            // throw ArgumentOutOfRangeException.
            return CAreaCmd.CheckResCommand(DstrResCommand, DstrReqCommand.Substring(0, 4));
        }

        /// <summary>
        /// Common prefix of every operation request and the part the response is checked against.
        /// </summary>
        static string CstrMrcSrc = "3001";

        /// <summary>
        /// Codes in the 00xx range are data and password operations, 01xx are mode changes and 02xx
        /// are status output requests. The key spelling CMD_OPE_C_STTS_OUTPUT_WERNING_LOG must be
        /// used as it stands.
        /// </summary>
        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
            {
                { ECommandType.CMD_OPE_C_DATA_ENABLE, "0000" },
                { ECommandType.CMD_OPE_C_DATA_CLEAR_POWER_ON_TIME, "0001" },
                { ECommandType.CMD_OPE_C_DATA_CLEAR_LOAD_OPEN_CLOSE, "0002" },
                { ECommandType.CMD_OPE_C_DATA_CLEAR_ADMIN_PASS, "0003" },
                { ECommandType.CMD_OPE_C_ADMIN_PASS_ENABLE, "0004" },
                { ECommandType.CMD_OPE_C_MUTING_STATISTICS, "0010" },
                { ECommandType.CMD_OPE_C_RECOVERY_SHIP_STTS, "0012" },
                { ECommandType.CMD_OPE_C_OPE_MODE_CHG_NORMAL, "0100" },
                { ECommandType.CMD_OPE_C_OPE_MODE_CHG_DOWNLOAD, "0101" },
                { ECommandType.CMD_OPE_C_OPE_MODE_CHG_SET_USER, "0102" },
                { ECommandType.CMD_OPE_C_OPE_MODE_CHG_SET_ADMIN, "0103" },
                { ECommandType.CMD_OPE_C_OPE_MODE_CHG_TEACHING, "0104" },
                { ECommandType.CMD_OPE_C_OPE_MODE_CHG_DEVELOP, "0105" },
                { ECommandType.CMD_OPE_C_OPE_MODE_CHG_FACTORY, "0106" },
                { ECommandType.CMD_OPE_C_OPE_MODE_CHG_HARD_CHECK, "0107" },
                { ECommandType.CMD_OPE_C_STTS_OUTPUT_STOP, "0200" },
                { ECommandType.CMD_OPE_C_STTS_OUTPUT_SENSOR_BASIC, "0201" },
                { ECommandType.CMD_OPE_C_STTS_OUTPUT_INCIDENT_LIGHT, "0202" },
                { ECommandType.CMD_OPE_C_STTS_OUTPUT_INTERFERENCE_LIGHT, "0203" },
                { ECommandType.CMD_OPE_C_STTS_OUTPUT_SENSOR_STTS, "0204" },
                { ECommandType.CMD_OPE_C_STTS_OUTPUT_LOCAL_PARAM_1ST, "0205" },
                { ECommandType.CMD_OPE_C_STTS_OUTPUT_LOCAL_PARAM_2ND, "0206" },
                { ECommandType.CMD_OPE_C_STTS_OUTPUT_GLOBAL_PARAM_1ST, "0207" },
                { ECommandType.CMD_OPE_C_STTS_OUTPUT_GLOBAL_PARAM_2ND, "0208" },
                { ECommandType.CMD_OPE_C_STTS_OUTPUT_GLOBAL_PARAM_3RD, "0209" },
                { ECommandType.CMD_OPE_C_STTS_OUTPUT_ERROR_LOG, "020A" },
                { ECommandType.CMD_OPE_C_STTS_OUTPUT_WERNING_LOG, "020B" },
                { ECommandType.CMD_OPE_C_STTS_OUTPUT_MUT_DATA, "020C" },
                { ECommandType.CMD_OPE_C_STTS_OUTPUT_SERIAL_NUM, "020D" },
                { ECommandType.CMD_OPE_C_STTS_OUTPUT_SENSORFORMSTRING_NUM, "020E" },
            };
    }
}
