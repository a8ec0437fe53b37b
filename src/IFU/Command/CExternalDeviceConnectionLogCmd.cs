/*
 * External device connection log area: 10 records of 4 bytes (8 characters) each.
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using System.Collections.Generic;
using System.Text;

namespace SDManager2.IFU.Command
{
    /// <summary>
    /// Reads the 40-byte external device connection log area and turns each non-empty 8-character
    /// record into a CExtDeviceConnLogDtl. Each of these is added to the list inside the returned
    /// info. A record keeps its index as its sequence number, so gaps left by skipped empty records
    /// stay visible.
    /// </summary>
    internal class CExternalDeviceConnectionLogCmd
    {
        /// <summary>
        /// Requestコマンドに変換する
        /// </summary>
        static public string GetRequestCommand(ECommandType DeCommandType)
        {
            return CAreaCmd.GetReadCommand(CdicSendCommand[DeCommandType]);
        }

        /// <summary>
        /// Responseコマンドの解析を行う (空きレコードは除く)
        /// </summary>
        static public CExtDeviceConnLogInfo AnalyzeResCommand(string DstrResCommand, ECommandType DeCommandType)
        {
            CExtDeviceConnLogInfo DclInfo = new CExtDeviceConnLogInfo();
            DclInfo.SetErrorCode(CAreaCmd.CheckAreaResCommand(false, DstrResCommand));
            if (DclInfo.GetErrorCode() == EErrorCode.NORMAL)
            {
                string DstrData = CAreaCmd.GetAreaData(DstrResCommand);
                // Only whole records are taken: 80 data characters give indexes 0 to 9, and a
                // trailing partial record would be ignored.
                for (int iii = 0; (iii + 1) * CiRecordLen <= DstrData.Length; iii++)
                {
                    string DstrRecord = DstrData.Substring(iii * CiRecordLen, CiRecordLen);
                    // A record made only of '0' characters counts as empty. If record 3 is
                    // "00000000" no entry is made for it, while record 4 still gets sequence 4.
                    if (DstrRecord.Trim('0').Length > 0)
                    {
                        CExtDeviceConnLogDtl DclDtl = new CExtDeviceConnLogDtl();
                        DclDtl.SetDataSeq(iii);
                        // RefreshData receives the record's hex characters as ASCII bytes, eight
                        // of them, not the decoded four byte values.
                        DclDtl.RefreshData(Encoding.ASCII.GetBytes(DstrRecord));
                        DclInfo.GetExtDeviceConnLog().GetExtDeviceConnLogDtl().Add(DclDtl);
                    }
                }
            }
            return DclInfo;
        }

        private const int CiRecordLen = 8;

        /// <summary>
        /// Area "3F00", offset 0, length 0x28 = 40 bytes, which is ten 4-byte records.
        /// </summary>
        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
            {
                { ECommandType.CMD_PARAM_AREA_EXTERNAL_DEVICE_CONN_LOG, "3F0000000028" }
            };
    }
}
