/*
 * Builds the request string for a string-write command and checks the device's reply. A request is
 * the fixed prefix, the command's code and a padded password. A reply must start with the same
 * prefix before its remainder goes to CAnalyzeResCode for an error code.
 */
using SDManager2.Common.Setting;
using System;
using System.Collections.Generic;

namespace SDManager2.IFU.Command
{
    internal class CStringWriteCmd
    {
        /// <summary>
        /// Requestコマンドに変換する
        /// </summary>
        /// <param name="DeCommandType"></param>
        /// <param name="DstrPassword"></param>
        /// <returns></returns>
        static public string GetRequestCommand(ECommandType DeCommandType, string DstrPassword)
        {
            // Pads short passwords with underscores to six characters, e.g. "ab" becomes "ab____";
            // longer ones pass unchanged.
            while (DstrPassword.Length < 6)
            {
                DstrPassword = DstrPassword + "_";
            }

            // Only CMD_STR_WRITE_ADMIN_PASS has a code here; any other type makes the dictionary
            // indexer throw KeyNotFoundException.
            return CstrMrcSrc + CdicSendCommand[DeCommandType] + DstrPassword;
        }

        /// <summary>
        /// Responseコマンドの解析を行う
        /// </summary>
        /// <param name="DsResCommand"></param>
        /// <returns></returns>
        static public EErrorCode AnalyzeResCommand(string DsResCommand)
        {
            EErrorCode returnCode = EErrorCode.NORMAL;
            try
            {
                returnCode = CheckMrcSrc(DsResCommand);
                // The reply code is read only when the prefix matched.
                if (returnCode.Equals(EErrorCode.NORMAL))
                {
                    returnCode = CheckResCommand(DsResCommand);
                }
            }
            catch
            {
                // Any exception becomes this code, for example Substring failing on a reply
                // shorter than four characters.
                returnCode = EErrorCode.IFU_STRING_WRITE_EX_ERROR;
            }
            return returnCode;
        }

        /// <summary>
        /// MRC+SRCの解析を行う
        /// </summary>
        /// <param name="DstrCommand"></param>
        /// <returns></returns>
        private static EErrorCode CheckMrcSrc(string DstrCommand)
        {
            EErrorCode returnCode = EErrorCode.NORMAL;

            string strMrcSrc = DstrCommand.Substring(CiMrcSrcStart, CiMrcSrcLen);

            if (!(strMrcSrc.Equals(CstrMrcSrc)))
            {
                returnCode = EErrorCode.IFU_STRING_WRITE_ANA_ERROR;
            }

            return returnCode;
        }

        /// <summary>
        /// Responseコマンドの解析を行う
        /// </summary>
        /// <param name="DstrCommand"></param>
        /// <returns></returns>
        private static EErrorCode CheckResCommand(string DstrCommand)
        {
            // Takes everything after the four-character prefix; a reply of exactly four characters
            // yields an empty string.
            string strResCode = DstrCommand.Substring(CiResCodeStart);
            return CAnalyzeResCode.AnalyezResCode(strResCode);
        }

        /// <summary>
        /// Sent first in every request and expected as the first four characters of each reply.
        /// </summary>
        static string CstrMrcSrc = "4102";

        static int CiMrcSrcStart = 0;
        static int CiMrcSrcLen = 4;
        static int CiResCodeStart = 4;

        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
            {
                { ECommandType.CMD_STR_WRITE_ADMIN_PASS, "20000006" }
            };
    }
}
