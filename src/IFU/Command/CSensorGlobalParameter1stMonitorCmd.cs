/*
 * Global parameter monitor, first part: the interlock, pre-reset, PSDI, EDM and load open/close
 * count threshold areas in a row (28 bytes).
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.IFU.Command
{
    /// <summary>
    /// Reads five global setting areas with one request and writes them into the CSettingParameter
    /// held by the caller's CSettingParameterInfo. Each slice is parsed by that area's own GetData,
    /// so the pre-reset slice, for one, also refreshes CIFUData.DstrPreReset just as a separate
    /// pre-reset read would.
    /// </summary>
    internal class CSensorGlobalParameter1stMonitorCmd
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
                // The parsed areas are stored into the parameter object the caller passed in; no
                // new object is created here.
                CSettingParameter DclParam = DclSettingParameterInfo.GetSettingParameter();
                string DstrData = CAreaCmd.GetAreaData(DstrResCommand);
                // DiPos walks the area data: each slice starts where the previous area's CiDataLen
                // ended. The setter order must therefore match the area order in the reply, and
                // changing any CiDataLen shifts every later slice.
                int DiPos = 0;
                DclParam.SetInterlockSetting(CInterlockSettingCmd.GetData(DstrData.Substring(DiPos, CInterlockSettingCmd.CiDataLen)));
                DiPos += CInterlockSettingCmd.CiDataLen;
                // The pre-reset slice starts at CInterlockSettingCmd.CiDataLen and is 8 characters
                // long.
                DclParam.SetPreReset(CPreResetFunctionCmd.GetData(DstrData.Substring(DiPos, CPreResetFunctionCmd.CiDataLen)));
                DiPos += CPreResetFunctionCmd.CiDataLen;
                DclParam.SetPsdiFunc(CPSDIFunctionCmd.GetData(DstrData.Substring(DiPos, CPSDIFunctionCmd.CiDataLen)));
                DiPos += CPSDIFunctionCmd.CiDataLen;
                DclParam.SetEDMSetting(CExternalDeviceMonitoringFunctionCmd.GetData(DstrData.Substring(DiPos, CExternalDeviceMonitoringFunctionCmd.CiDataLen)));
                DiPos += CExternalDeviceMonitoringFunctionCmd.CiDataLen;
                // The last slice needs no DiPos advance, since nothing follows it in this reply.
                DclParam.SetLoadOpenCloseCnt(CLoadOpenCloseCountThresholdCmd.GetData(DstrData.Substring(DiPos, CLoadOpenCloseCountThresholdCmd.CiDataLen)));
            }
            // On an error no setter runs, so the parameters keep their earlier values and only the
            // error code changes.
            DclSettingParameterInfo.SetErrorCode(DeErrorCode);
        }

        /// <summary>
        /// CMD_PARAM_AREA_GLOBAL_PARAM_1ST_MON is the only key.
        /// </summary>
        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
            {
                { ECommandType.CMD_PARAM_AREA_GLOBAL_PARAM_1ST_MON, "56000000001C" }
            };
    }
}
