/*
 * Muting function area: read/write command (see CAreaCmd for the convention).
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.IFU.Command
{
    /// <summary>
    /// Reads and writes the muting function area through CAreaCmd. A successful read is parsed by
    /// GetData into a CMutFunc, and its raw text is cached in CIFUData.DstrMutFunc for later use. A
    /// write reply contributes only an error code to the returned CMutFuncInfo.
    /// </summary>
    internal class CMutingFunctionCmd
    {
        /// <summary>
        /// Requestコマンドに変換する (DbWrite: 書き込み)
        /// </summary>
        static public string GetRequestCommand(bool DbWrite, ECommandType DeCommandType, CMutFunc DclData)
        {
            // On a read, DclData is not dereferenced, so only writes need a setting object.
            return DbWrite ? CAreaCmd.GetWriteCommand(CdicSendCommand[DeCommandType], DclData.GetDataText())
                           : CAreaCmd.GetReadCommand(CdicSendCommand[DeCommandType]);
        }

        /// <summary>
        /// Responseコマンドの解析を行う (読み出し時は CIFUData に領域データを保持する)
        /// </summary>
        static public CMutFuncInfo AnalyzeResCommand(bool DbWrite, string DstrResCommand, ECommandType DeCommandType)
        {
            CMutFuncInfo DclInfo = new CMutFuncInfo();
            // Write and read replies are checked differently, hence DbWrite is forwarded.
            DclInfo.SetErrorCode(CAreaCmd.CheckAreaResCommand(DbWrite, DstrResCommand));
            // The setting is attached only on a successful read; a failed read or any write leaves
            // it unset.
            if (!DbWrite && (DclInfo.GetErrorCode() == EErrorCode.NORMAL))
            {
                DclInfo.SetMutFunc(GetData(CAreaCmd.GetAreaData(DstrResCommand)));
            }
            return DclInfo;
        }

        /// <summary>
        /// 領域データから設定を作り、CIFUData に保持する
        /// </summary>
        static public CMutFunc GetData(string DstrData)
        {
            CMutFunc DclData = new CMutFunc();
            DclData.RefreshData(DstrData);
            // Stored after parsing, so an exception in RefreshData leaves the previous cached text
            // in place.
            CIFUData.DstrMutFunc = DstrData;
            return DclData;
        }

        /// <summary>領域データの長さ[文字]</summary>
        public static int CiDataLen = 0x001C * 2;

        /// <summary>
        /// An unmapped type throws before any request text is built.
        /// </summary>
        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
            {
                { ECommandType.CMD_PARAM_AREA_MUT, "36000000001C" }
            };
    }
}
