/*
 * Auxiliary output area: read/write command (see CAreaCmd for the convention).
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.IFU.Command
{
    /// <summary>
    /// Builds the read and write requests for the 16-byte auxiliary output area and parses their
    /// responses. A read request is "0101" followed by the fixed area, offset and length text, and
    /// a write request also appends the setting's hex text. On a successful read, the area data
    /// after the 20-character header becomes a CAuxiliaryOutput. Its raw hex is also kept in
    /// CIFUData.DstrAuxiliaryOutput, so each later read replaces the kept copy.
    /// </summary>
    internal class CAuxiliaryOutput1Cmd
    {
        /// <summary>
        /// Requestコマンドに変換する (DbWrite: 書き込み)
        /// </summary>
        static public string GetRequestCommand(bool DbWrite, ECommandType DeCommandType, CAuxiliaryOutput DclData)
        {
            // Both directions use the same address text, and only a write appends DclData's hex
            // text; on a read the conditional never evaluates that branch, so DclData is not
            // touched.
            return DbWrite ? CAreaCmd.GetWriteCommand(CdicSendCommand[DeCommandType], DclData.GetDataText())
                           : CAreaCmd.GetReadCommand(CdicSendCommand[DeCommandType]);
        }

        /// <summary>
        /// Responseコマンドの解析を行う (読み出し時は CIFUData に領域データを保持する)
        /// </summary>
        static public CAuxiliaryOutputInfo AnalyzeResCommand(bool DbWrite, string DstrResCommand, ECommandType DeCommandType)
        {
            CAuxiliaryOutputInfo DclInfo = new CAuxiliaryOutputInfo();
            DclInfo.SetErrorCode(CAreaCmd.CheckAreaResCommand(DbWrite, DstrResCommand));
            // A write response is only "0102" plus the response code, so data is parsed only for a
            // successful read; otherwise the info carries just the error code.
            if (!DbWrite && (DclInfo.GetErrorCode() == EErrorCode.NORMAL))
            {
                DclInfo.SetAuxiliaryOutput(GetData(CAreaCmd.GetAreaData(DstrResCommand)));
            }
            return DclInfo;
        }

        /// <summary>
        /// 領域データから設定を作り、CIFUData に保持する
        /// </summary>
        static public CAuxiliaryOutput GetData(string DstrData)
        {
            CAuxiliaryOutput DclData = new CAuxiliaryOutput();
            DclData.RefreshData(DstrData);
            // The raw text is stored only after RefreshData returns, so a parse that throws leaves
            // the previously kept copy in place.
            CIFUData.DstrAuxiliaryOutput = DstrData;
            return DclData;
        }

        /// <summary>領域データの長さ[文字]</summary>
        public static int CiDataLen = 0x0010 * 2;

        /// <summary>
        /// Area "3700", offset 0, length 0x0010 bytes, the same 16 bytes that CiDataLen counts as
        /// 32 hex characters.
        /// </summary>
        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
            {
                { ECommandType.CMD_PARAM_AREA_AUX_OUTPUT, "370000000010" }
            };
    }
}
