/*
 * Floating blanking area (per receiver): four zones of 8 bytes each, read/written together.
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.IFU.Command
{
    /// <summary>
    /// Reads and writes one receiver's floating blanking area: four 8-byte zones handled as a
    /// single 32-byte block. A write joins the four zones' hex texts in order. A successful read
    /// cuts the area data into four 16-character zones and builds a CFltBlanking for DiChannel from
    /// each. The zone texts are kept in CIFUData's per-channel arrays at index DiChannel. Results
    /// come back as four infos, with the error code carried only by the first.
    /// </summary>
    internal class CFloatingBlankingCmd
    {
        /// <summary>
        /// Requestコマンドに変換する (DbWrite: 書き込み)
        /// </summary>
        static public string GetRequestCommand(bool DbWrite, ECommandType DeCommandType, CFltBlanking DclData0, CFltBlanking DclData1, CFltBlanking DclData2, CFltBlanking DclData3, int DiChannel)
        {
            // Zones are joined in the order 0 to 3, the same order GetData slices them back.
            return DbWrite ? CAreaCmd.GetWriteCommand(CdicSendCommand[DeCommandType], DclData0.GetDataText() + DclData1.GetDataText() + DclData2.GetDataText() + DclData3.GetDataText())
                           : CAreaCmd.GetReadCommand(CdicSendCommand[DeCommandType]);
        }

        /// <summary>
        /// Responseコマンドの解析を行う (読み出し時は CIFUData に領域データを保持する)
        /// </summary>
        static public CFltBlankingInfo[] AnalyzeResCommand(bool DbWrite, string DstrResCommand, ECommandType DeCommandType, int DiChannel)
        {
            // There is one info per zone, but only index 0 receives the error code, so callers
            // check the outcome there.
            CFltBlankingInfo[] DclInfo = new CFltBlankingInfo[] { new CFltBlankingInfo(), new CFltBlankingInfo(), new CFltBlankingInfo(), new CFltBlankingInfo() };
            EErrorCode DeErrorCode = CAreaCmd.CheckAreaResCommand(DbWrite, DstrResCommand);
            DclInfo[0].SetErrorCode(DeErrorCode);
            // On a write or a failed read, all four infos carry no blanking setting.
            if (!DbWrite && (DeErrorCode == EErrorCode.NORMAL))
            {
                CFltBlanking[] DclData = GetData(CAreaCmd.GetAreaData(DstrResCommand), DiChannel);
                for (int iii = 0; iii < 4; iii++)
                {
                    DclInfo[iii].SetFltBlanking(DclData[iii]);
                }
            }
            return DclInfo;
        }

        /// <summary>
        /// 領域データから4ゾーンの設定を作り、CIFUData に保持する
        /// </summary>
        static public CFltBlanking[] GetData(string DstrData, int DiChannel)
        {
            CFltBlanking[] DclData = new CFltBlanking[4];
            string[] DstrZone = new string[4];
            for (int iii = 0; iii < 4; iii++)
            {
                // Zone iii starts at iii × 16 characters, so at 0, 16, 32 and 48; data shorter
                // than 64 characters throws here, before CIFUData changes.
                DstrZone[iii] = DstrData.Substring(iii * CiZoneLen, CiZoneLen);
                DclData[iii] = new CFltBlanking(DiChannel);
                DclData[iii].RefreshData(DstrZone[iii]);
            }
            // The zone texts are stored only after all four parsed, and DiChannel must be a valid
            // index into each of these arrays.
            CIFUData.DstrFltBlanking0[DiChannel] = DstrZone[0];
            CIFUData.DstrFltBlanking1[DiChannel] = DstrZone[1];
            CIFUData.DstrFltBlanking2[DiChannel] = DstrZone[2];
            CIFUData.DstrFltBlanking3[DiChannel] = DstrZone[3];
            return DclData;
        }

        /// <summary>領域データの長さ[文字]</summary>
        public static int CiDataLen = CiZoneLen * 4;
        /// <summary>
        /// Eight bytes per zone as hex text; being a const, it is already set when CiDataLen
        /// computes 64 from it.
        /// </summary>
        private const int CiZoneLen = 16;

        /// <summary>
        /// Area "1400", offset 0, length 0x20 = 32 bytes, four zones of 8.
        /// </summary>
        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
            {
                { ECommandType.CMD_PARAM_AREA_FLT_BLANKING, "140000000020" }
            };
    }
}
