/*
 * End cap lamp (external indicator) area: red, orange and green settings of 16 bytes each.
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.IFU.Command
{
    /// <summary>
    /// Reads and writes the 48-byte end cap lamp area, which holds the red, orange and green
    /// settings in that order. A write request joins the three colours' hex texts. A successful
    /// read splits the area data into three 32-character slices, keeps each slice in CIFUData and
    /// refreshes the matching colour object inside the returned info.
    /// </summary>
    internal class CExternalIndicatorEndCapLampCmd
    {
        /// <summary>
        /// Requestコマンドに変換する (DbWrite: 書き込み)
        /// </summary>
        static public string GetRequestCommand(bool DbWrite, ECommandType DeCommandType, CEndCapLampInfo DclData)
        {
            // The write order red, orange, green must match the slicing order in SetData, or
            // colours would be swapped between a write and the next read.
            return DbWrite ? CAreaCmd.GetWriteCommand(CdicSendCommand[DeCommandType], DclData.GetEndCapLampRed().GetDataText()
                                + DclData.GetEndCapLampOrange().GetDataText() + DclData.GetEndCapLampGreen().GetDataText())
                           : CAreaCmd.GetReadCommand(CdicSendCommand[DeCommandType]);
        }

        /// <summary>
        /// Responseコマンドの解析を行う (読み出し時は CIFUData に領域データを保持する)
        /// </summary>
        static public CEndCapLampInfo AnalyzeResCommand(bool DbWrite, string DstrResCommand, ECommandType DeCommandType)
        {
            CEndCapLampInfo DclInfo = new CEndCapLampInfo();
            DclInfo.SetErrorCode(CAreaCmd.CheckAreaResCommand(DbWrite, DstrResCommand));
            // A write response carries no data, so only a successful read fills the colour
            // objects; otherwise they stay as the info created them.
            if (!DbWrite && (DclInfo.GetErrorCode() == EErrorCode.NORMAL))
            {
                SetData(CAreaCmd.GetAreaData(DstrResCommand), DclInfo);
            }
            return DclInfo;
        }

        /// <summary>
        /// 領域データから3色の設定を作り、CIFUData に保持する
        /// </summary>
        static public void SetData(string DstrData, CEndCapLampInfo DclInfo)
        {
            // The slices start at characters 0, 32 and 64. Area data shorter than 96 characters
            // makes Substring throw before any colour is stored.
            CIFUData.DstrEndCapLampRed = DstrData.Substring(0, CiColorLen);
            CIFUData.DstrEndCapLampOrange = DstrData.Substring(CiColorLen, CiColorLen);
            CIFUData.DstrEndCapLampGreen = DstrData.Substring(CiColorLen * 2, CiColorLen);
            // Each colour object is refreshed from the copy just kept, so CIFUData and the
            // returned info describe the same text.
            DclInfo.GetEndCapLampRed().RefreshData(CIFUData.DstrEndCapLampRed);
            DclInfo.GetEndCapLampOrange().RefreshData(CIFUData.DstrEndCapLampOrange);
            DclInfo.GetEndCapLampGreen().RefreshData(CIFUData.DstrEndCapLampGreen);
        }

        /// <summary>領域データの長さ[文字]</summary>
        public static int CiDataLen = CiColorLen * 3;
        /// <summary>
        /// Sixteen bytes per colour as hex text; because this is a const, CiDataLen above already
        /// sees 32 and comes out as 96.
        /// </summary>
        private const int CiColorLen = 32;

        /// <summary>
        /// Area "3800", offset 0, length 0x30 = 48 bytes, three colours of 16.
        /// </summary>
        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
            {
                { ECommandType.CMD_PARAM_AREA_END_CAP_LAMP, "380000000030" }
            };
    }
}
