/*
 * Muting statistics records: blocks of up to 10 records of 24 bytes ("80F0": record block read of
 * 0xF0 bytes) at offset block * 240; each response has a 20-character header.
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using System.Collections.Generic;
using System.Text;

namespace SDManager2.IFU.Command
{
    /// <summary>
    /// Reads muting statistics records in blocks of up to 240 bytes, each block holding 10 records
    /// of 24 bytes. GetRequestCommand addresses a block by byte offset. AnalyzeResCommand works out
    /// the record count from the number of blocks and the size of the last one, then SetRecords
    /// slices the data into records. CMutingStatisticsMonitorCmd reuses SetRecords.
    /// </summary>
    internal class CMutingStatisticsDataReadoutCmd
    {
        /// <summary>
        /// Requestコマンドに変換する
        /// </summary>
        /// <param name="DeCommandType"></param>
        /// <param name="DiBlock">ブロック番号</param>
        /// <param name="DstrReadSize">読み出しサイズ ("80" + バイト数)</param>
        static public string GetRequestCommand(ECommandType DeCommandType, int DiBlock, string DstrReadSize)
        {
            // The offset is block times 240, written as at least four uppercase hex digits; for
            // example, block 2 gives 480, which is "01E0", so the request reads "420001E0"
            // followed by the size.
            return CAreaCmd.GetReadCommand(CdicSendCommand[DeCommandType] + (DiBlock * CiBlockSize).ToString("X4") + DstrReadSize);
        }

        /// <summary>
        /// Responseコマンドの解析を行う
        /// </summary>
        /// <param name="DstrResCommand">1ブロックの応答、または(DbAll) ヘッダ20文字 + 全ブロックのデータ</param>
        /// <param name="DeCommandType"></param>
        /// <param name="DbAll">全ブロックを連結したものか</param>
        /// <param name="DiCommandCnt">ブロック数</param>
        /// <param name="DiLastCommandSize">最終ブロックのバイト数</param>
        static public CMutStatisticsDataInfo AnalyzeResCommand(string DstrResCommand, ECommandType DeCommandType, bool DbAll, int DiCommandCnt, int DiLastCommandSize)
        {
            CMutStatisticsDataInfo DclInfo = new CMutStatisticsDataInfo();
            DclInfo.SetMutStatisticsData(new CMutStatisticsData());
            // A data object is attached before the check, so callers get an empty
            // CMutStatisticsData even on error or when DbAll is false.
            DclInfo.SetErrorCode(CAreaCmd.CheckAreaResCommand(false, DstrResCommand));
            if (DbAll && (DclInfo.GetErrorCode() == EErrorCode.NORMAL))
            {
                // Every block but the last holds 10 records, and the last adds its byte count
                // divided by 24, truncated. For example, 3 blocks with a last block of 48 bytes
                // give 2*10+2 = 22 records.
                int DiRecordCnt = (DiCommandCnt - 1) * (CiBlockSize / CiRecordSize) + DiLastCommandSize / CiRecordSize;
                SetRecords(CAreaCmd.GetAreaData(DstrResCommand), DiRecordCnt, DclInfo.GetMutStatisticsData());
            }
            return DclInfo;
        }

        /// <summary>
        /// レコード (24バイト) に分ける
        /// </summary>
        static public void SetRecords(string DstrData, int DiRecordCnt, CMutStatisticsData DclData)
        {
            List<CMutStatisticsDataDtl> DlstDtl = new List<CMutStatisticsDataDtl>();
            // Stops at the requested count or when the text has no full 48-character record left,
            // whichever comes first, so short data never makes Substring throw.
            for (int iii = 0; (iii < DiRecordCnt) && ((iii + 1) * CiRecordSize * 2 <= DstrData.Length); iii++)
            {
                CMutStatisticsDataDtl DclDtl = new CMutStatisticsDataDtl();
                // The sequence number is the zero-based position in this text, not an index
                // carried in the data.
                DclDtl.SetDataSeq((uint)iii);
                // Each record is 48 hex characters, two a byte, and RefreshData receives the ASCII
                // bytes of that text, not the decoded binary.
                DclDtl.RefreshData(Encoding.ASCII.GetBytes(DstrData.Substring(iii * CiRecordSize * 2, CiRecordSize * 2)));
                DlstDtl.Add(DclDtl);
            }
            DclData.SetMutStatisticsDataDtl(DlstDtl);
        }

        /// <summary>
        /// Bytes per record. Record text length is twice this.
        /// </summary>
        private const int CiRecordSize = 24;
        /// <summary>
        /// Bytes per block, which is 10 records. It is also the offset step in requests.
        /// </summary>
        private const int CiBlockSize = 240;

        /// <summary>
        /// The prefix is only the start of the request; the offset and read size are appended per
        /// call.
        /// </summary>
        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
            {
                { ECommandType.CMD_PARAM_AREA_MUT_DATA, "4200" }
            };
    }
}
