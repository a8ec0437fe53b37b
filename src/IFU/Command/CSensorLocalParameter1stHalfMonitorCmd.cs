/*
 * Local parameter monitor, first half, of one receiver: the muting zone, fixed blanking and
 * floating blanking areas in a row, as each is read on its own (88 bytes).
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.IFU.Command
{
    /// <summary>
    /// Reads the first half of one receiver's local parameters with one request: muting zone, fixed
    /// blanking and floating blanking. It stores them into the caller's CSettingParameter.
    /// DiChannel is passed to each area's GetData so the parsed objects belong to that receiver.
    /// </summary>
    internal class CSensorLocalParameter1stHalfMonitorCmd
    {
        /// <summary>
        /// Requestコマンドに変換する
        /// </summary>
        static public string GetRequestCommand(ECommandType DeCommandType, int DiChannel)
        {
            return CAreaCmd.GetReadCommand(CdicSendCommand[DeCommandType]);
        }

        /// <summary>
        /// Responseコマンドの解析を行い、設定パラメータに反映する
        /// </summary>
        static public void AnalyzeResCommand(string DstrResCommand, ECommandType DeCommandType, ref CSettingParameterInfo DclSettingParameterInfo, int DiChannel)
        {
            EErrorCode DeErrorCode = CAreaCmd.CheckAreaResCommand(false, DstrResCommand);
            if (DeErrorCode == EErrorCode.NORMAL)
            {
                // Updates the caller's parameter object in place.
                CSettingParameter DclParam = DclSettingParameterInfo.GetSettingParameter();
                string DstrData = CAreaCmd.GetAreaData(DstrResCommand);
                // Running offset into the area data; each slice begins where the previous one
                // ended.
                int DiPos = 0;
                DclParam.SetMutZone(CMutingZoneCmd.GetData(DstrData.Substring(DiPos, CMutingZoneCmd.CiDataLen), DiChannel));
                DiPos += CMutingZoneCmd.CiDataLen;
                // The fixed blanking parser returns an array for this receiver. Entries 0 to 2 go
                // to three separate setters, so the array needs at least three entries or indexing
                // throws IndexOutOfRangeException.
                CFixBlanking[] DclFix = CFixedBlankingCmd.GetData(DstrData.Substring(DiPos, CFixedBlankingCmd.CiDataLen), DiChannel);
                DclParam.SetFixBlanking_0(DclFix[0]);
                DclParam.SetFixBlanking_1(DclFix[1]);
                DclParam.SetFixBlanking_2(DclFix[2]);
                // DiPos advances only after the three fixed blanking entries are stored.
                DiPos += CFixedBlankingCmd.CiDataLen;
                // The floating blanking slice is the last one. It yields an array whose entries 0
                // to 3 each go to their own setter.
                CFltBlanking[] DclFlt = CFloatingBlankingCmd.GetData(DstrData.Substring(DiPos, CFloatingBlankingCmd.CiDataLen), DiChannel);
                DclParam.SetFltBlanking_0(DclFlt[0]);
                DclParam.SetFltBlanking_1(DclFlt[1]);
                DclParam.SetFltBlanking_2(DclFlt[2]);
                DclParam.SetFltBlanking_3(DclFlt[3]);
            }
            // Set in both outcomes; on an error none of the setters ran.
            DclSettingParameterInfo.SetErrorCode(DeErrorCode);
        }

        /// <summary>
        /// CMD_PARAM_AREA_LOCAL_PARAM_1ST_MON is the only accepted command type.
        /// </summary>
        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
            {
                { ECommandType.CMD_PARAM_AREA_LOCAL_PARAM_1ST_MON, "540000000058" }
            };
    }
}
