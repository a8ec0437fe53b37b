/*
 * Global parameter monitor, second part: the operating range, muting function and auxiliary
 * output areas in a row (60 bytes).
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.IFU.Command
{
    /// <summary>
    /// Reads three global setting areas with one request: operating range, muting function and
    /// auxiliary output. It writes them into the caller's CSettingParameter, parsing each slice
    /// with that area's own GetData.
    /// </summary>
    internal class CSensorGlobalParameter2ndMonitorCmd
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
                // Results go into the existing parameter object, so areas not covered by this
                // reply stay as they were.
                CSettingParameter DclParam = DclSettingParameterInfo.GetSettingParameter();
                string DstrData = CAreaCmd.GetAreaData(DstrResCommand);
                // Slices are taken one after another at the running DiPos, so the order of the
                // three calls must match the layout of the reply.
                int DiPos = 0;
                DclParam.SetOperatingRange(COperationRangeVariableFunctionCmd.GetData(DstrData.Substring(DiPos, COperationRangeVariableFunctionCmd.CiDataLen)));
                DiPos += COperationRangeVariableFunctionCmd.CiDataLen;
                DclParam.SetMutFunc(CMutingFunctionCmd.GetData(DstrData.Substring(DiPos, CMutingFunctionCmd.CiDataLen)));
                DiPos += CMutingFunctionCmd.CiDataLen;
                // Final slice: it starts after the operating range and muting lengths, and no
                // advance follows it.
                DclParam.SetAuxiliaryOutput(CAuxiliaryOutput1Cmd.GetData(DstrData.Substring(DiPos, CAuxiliaryOutput1Cmd.CiDataLen)));
            }
            // Set in both outcomes; an error leaves all three areas untouched.
            DclSettingParameterInfo.SetErrorCode(DeErrorCode);
        }

        /// <summary>
        /// CMD_PARAM_AREA_GLOBAL_PARAM_2ND_MON is the only accepted command type.
        /// </summary>
        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
            {
                { ECommandType.CMD_PARAM_AREA_GLOBAL_PARAM_2ND_MON, "57000000003C" }
            };
    }
}
