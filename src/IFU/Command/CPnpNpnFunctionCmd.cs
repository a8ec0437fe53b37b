/*
 * PNP/NPN selection area: read/write command (see CAreaCmd for the convention).
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.IFU.Command
{
    /// <summary>
    /// Builds the read or write request for the PNP/NPN selection area and turns the device's reply
    /// into a CPnpnpnFuncInfo. A successful read also refreshes the raw area text kept in
    /// CIFUData.DstrPnpNpnFunc, through GetData.
    /// </summary>
    internal class CPnpNpnFunctionCmd
    {
        /// <summary>
        /// Requestコマンドに変換する (DbWrite: 書き込み)
        /// </summary>
        static public string GetRequestCommand(bool DbWrite, ECommandType DeCommandType, CPnpnpnFunc DclData)
        {
            // The conditional operator evaluates only one branch, so DclData is dereferenced only
            // when writing and may be null for a read. A DeCommandType other than the one key in
            // CdicSendCommand throws KeyNotFoundException.
            return DbWrite ? CAreaCmd.GetWriteCommand(CdicSendCommand[DeCommandType], DclData.GetDataText())
                           : CAreaCmd.GetReadCommand(CdicSendCommand[DeCommandType]);
        }

        /// <summary>
        /// Responseコマンドの解析を行う (読み出し時は CIFUData に領域データを保持する)
        /// </summary>
        static public CPnpnpnFuncInfo AnalyzeResCommand(bool DbWrite, string DstrResCommand, ECommandType DeCommandType)
        {
            CPnpnpnFuncInfo DclInfo = new CPnpnpnFuncInfo();
            DclInfo.SetErrorCode(CAreaCmd.CheckAreaResCommand(DbWrite, DstrResCommand));
            // A write reply carries no area data, so only its error code is returned. For a read,
            // any code but NORMAL leaves the setting unset in the returned info.
            if (!DbWrite && (DclInfo.GetErrorCode() == EErrorCode.NORMAL))
            {
                DclInfo.SetPnpnpnFunc(GetData(CAreaCmd.GetAreaData(DstrResCommand)));
            }
            return DclInfo;
        }

        /// <summary>
        /// 領域データから設定を作り、CIFUData に保持する
        /// </summary>
        static public CPnpnpnFunc GetData(string DstrData)
        {
            CPnpnpnFunc DclData = new CPnpnpnFunc();
            DclData.RefreshData(DstrData);
            // Every parse overwrites this cached text, whether it comes from this area's own read
            // or from another caller of GetData.
            CIFUData.DstrPnpNpnFunc = DstrData;
            return DclData;
        }

        /// <summary>領域データの長さ[文字]</summary>
        public static int CiDataLen = 0x0004 * 2;

        /// <summary>
        /// Holds one entry, so CMD_PARAM_AREA_PNPNPN is the only command type this class accepts;
        /// its string is passed to CAreaCmd unchanged.
        /// </summary>
        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
            {
                { ECommandType.CMD_PARAM_AREA_PNPNPN, "3C0000000004" }
            };
    }
}
