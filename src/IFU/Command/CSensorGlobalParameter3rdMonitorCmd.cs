/*
 * Global parameter monitor, third part: the end cap lamp, fixed and floating blanking function and
 * response time selection areas in a row (60 bytes).
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.IFU.Command
{
    /// <summary>
    /// Reads four global setting areas with one request: end cap lamp, fixed blanking function,
    /// floating blanking function and response time selection. It stores them into the caller's
    /// CSettingParameter. The final slice goes through CResponseTimeSelectionSettingCmd.GetData,
    /// which also refreshes CIFUData.DstrResponseTimeSelectionSetting.
    /// </summary>
    internal class CSensorGlobalParameter3rdMonitorCmd
    {
        /// <summary>
        /// Requestコマンドに変換する
        /// </summary>
        static public string GetRequestCommand(ECommandType DeCommandType)
        {
            return CAreaCmd.GetReadCommand(CdicSendCommand[DeCommandType]);
        }

        /// <summary>
        /// Responseコマンドの解析を行い、設定パラメータに反映する
        /// </summary>
        static public void AnalyzeResCommand(string DstrResCommand, ECommandType DeCommandType, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode DeErrorCode = CAreaCmd.CheckAreaResCommand(false, DstrResCommand);
            if (DeErrorCode == EErrorCode.NORMAL)
            {
                // The caller's parameter object is updated in place.
                CSettingParameter DclParam = DclSettingParameterInfo.GetSettingParameter();
                string DstrData = CAreaCmd.GetAreaData(DstrResCommand);
                int DiPos = 0;
                // The end cap lamp parser fills an object passed to it, rather than returning one.
                // A fresh CEndCapLampInfo is made for every reply and only then handed to the
                // parameter.
                CEndCapLampInfo DclEndCapLamp = new CEndCapLampInfo();
                CExternalIndicatorEndCapLampCmd.SetData(DstrData.Substring(DiPos, CExternalIndicatorEndCapLampCmd.CiDataLen), DclEndCapLamp);
                DclParam.SetEndCapLampInfo(DclEndCapLamp);
                // DiPos moves past the lamp slice only after the lamp is stored; the order has no
                // effect on the offsets, because the slice was already taken.
                DiPos += CExternalIndicatorEndCapLampCmd.CiDataLen;
                DclParam.SetFixBlankingFunc(CFixedBlankingFunctionSettingCmd.GetData(DstrData.Substring(DiPos, CFixedBlankingFunctionSettingCmd.CiDataLen)));
                DiPos += CFixedBlankingFunctionSettingCmd.CiDataLen;
                // Starts after the lamp and fixed blanking lengths; each slice offset depends on
                // every CiDataLen before it.
                DclParam.SetFltBlankingFunc(CFloatingBlankingFunctionSettingCmd.GetData(DstrData.Substring(DiPos, CFloatingBlankingFunctionSettingCmd.CiDataLen)));
                DiPos += CFloatingBlankingFunctionSettingCmd.CiDataLen;
                // Last slice, at the sum of the three preceding lengths, so no DiPos advance
                // follows.
                DclParam.SetResponseTimeSelectionSetting(CResponseTimeSelectionSettingCmd.GetData(DstrData.Substring(DiPos, CResponseTimeSelectionSettingCmd.CiDataLen)));
            }
            // Written whether or not parsing ran; on an error the four areas keep their earlier
            // values.
            DclSettingParameterInfo.SetErrorCode(DeErrorCode);
        }

        /// <summary>
        /// CMD_PARAM_AREA_GLOBAL_PARAM_3RD_MON is the only key.
        /// </summary>
        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
            {
                { ECommandType.CMD_PARAM_AREA_GLOBAL_PARAM_3RD_MON, "58000000003C" }
            };
    }
}
