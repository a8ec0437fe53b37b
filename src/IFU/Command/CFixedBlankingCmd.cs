/*
 * Fixed blanking area (per receiver): three zones of 8 bytes each, read/written together.
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.IFU.Command
{
    /// <summary>
    /// Reads and writes one receiver's fixed blanking area: three 8-byte zones handled as a single
    /// 24-byte block. A write joins the three zones' hex texts in order. A successful read cuts the
    /// area data into three 16-character zones and builds a CFixBlanking for DiChannel from each.
    /// The zone texts are kept in CIFUData's per-channel arrays at index DiChannel.
    /// </summary>
    internal class CFixedBlankingCmd
    {
        /// <summary>
        /// Requestコマンドに変換する (DbWrite: 書き込み)
        /// </summary>
        static public string GetRequestCommand(bool DbWrite, ECommandType DeCommandType, CFixBlanking DclData0, CFixBlanking DclData1, CFixBlanking DclData2, int DiChannel)
        {
            // Zones are joined in the order 0, 1, 2, which is the order GetData slices them back.
            return DbWrite ? CAreaCmd.GetWriteCommand(CdicSendCommand[DeCommandType], DclData0.GetDataText() + DclData1.GetDataText() + DclData2.GetDataText())
                           : CAreaCmd.GetReadCommand(CdicSendCommand[DeCommandType]);
        }

        /// <summary>
        /// Responseコマンドの解析を行う (読み出し時は CIFUData に領域データを保持する)
        /// </summary>
        static public CFixBlankingInfo[] AnalyzeResCommand(bool DbWrite, string DstrResCommand, ECommandType DeCommandType, int DiChannel)
        {
            // One info is made per zone, but the error code is set only on the first, so callers
            // read the outcome from index 0.
            CFixBlankingInfo[] DclInfo = new CFixBlankingInfo[] { new CFixBlankingInfo(), new CFixBlankingInfo(), new CFixBlankingInfo() };
            EErrorCode DeErrorCode = CAreaCmd.CheckAreaResCommand(DbWrite, DstrResCommand);
            DclInfo[0].SetErrorCode(DeErrorCode);
            // On a write or a failed read, all three infos carry no blanking setting.
            if (!DbWrite && (DeErrorCode == EErrorCode.NORMAL))
            {
                CFixBlanking[] DclData = GetData(CAreaCmd.GetAreaData(DstrResCommand), DiChannel);
                for (int iii = 0; iii < 3; iii++)
                {
                    DclInfo[iii].SetFixBlanking(DclData[iii]);
                }
            }
            return DclInfo;
        }

        /// <summary>
        /// 領域データから3ゾーンの設定を作り、CIFUData に保持する
        /// </summary>
        static public CFixBlanking[] GetData(string DstrData, int DiChannel)
        {
            CFixBlanking[] DclData = new CFixBlanking[3];
            string[] DstrZone = new string[3];
            for (int iii = 0; iii < 3; iii++)
            {
                // Zone iii starts at iii × 16 characters, so at 0, 16 and 32; data shorter than 48
                // characters throws here, before CIFUData is changed.
                DstrZone[iii] = DstrData.Substring(iii * CiZoneLen, CiZoneLen);
                DclData[iii] = new CFixBlanking(DiChannel);
                DclData[iii].RefreshData(DstrZone[iii]);
            }
            // The zone texts are stored only after all three parsed, and DiChannel must be a valid
            // index into each of these arrays.
            CIFUData.DstrFixBlanking0[DiChannel] = DstrZone[0];
            CIFUData.DstrFixBlanking1[DiChannel] = DstrZone[1];
            CIFUData.DstrFixBlanking2[DiChannel] = DstrZone[2];
            return DclData;
        }

        /// <summary>領域データの長さ[文字]</summary>
        public static int CiDataLen = CiZoneLen * 3;
        /// <summary>
        /// Eight bytes per zone as hex text; as a const it is already set when CiDataLen computes
        /// 48 from it.
        /// </summary>
        private const int CiZoneLen = 16;

        /// <summary>
        /// Area "1300", offset 0, length 0x18 = 24 bytes, three zones of 8.
        /// </summary>
        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
            {
                { ECommandType.CMD_PARAM_AREA_FIX_BLANKING, "130000000018" }
            };
    }
}
