/*
 * Local parameter monitor, second half, of one receiver: the warning zone, specified beam and
 * power-on time threshold areas in a row (44 bytes).
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.IFU.Command
{
    /// <summary>
    /// Reads the second half of one receiver's local parameters with one request: warning zone,
    /// specified beam and power-on time threshold. It stores them into the caller's
    /// CSettingParameter. The last slice goes through CPowerONTimeThreshold.GetData, which also
    /// refreshes CIFUData.DstrPowerOnTime for DiChannel.
    /// </summary>
    internal class CSensorLocalParameter2ndHalfMonitorCmd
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
                int DiPos = 0;
                // Slices are cut at the running DiPos, so the call order must follow the layout of
                // the reply.
                DclParam.SetWarningZoneFunc(CWarningZoneFunctionCmd.GetData(DstrData.Substring(DiPos, CWarningZoneFunctionCmd.CiDataLen), DiChannel));
                DiPos += CWarningZoneFunctionCmd.CiDataLen;
                DclParam.SetSpecifiedBeamSetting(CSpecifiedBeamSettingCmd.GetData(DstrData.Substring(DiPos, CSpecifiedBeamSettingCmd.CiDataLen), DiChannel));
                DiPos += CSpecifiedBeamSettingCmd.CiDataLen;
                // The power-on time slice starts after the warning zone and specified beam lengths
                // and is 8 characters long. It is the last slice, so no advance follows.
                DclParam.SetPowerOnTime(CPowerONTimeThreshold.GetData(DstrData.Substring(DiPos, CPowerONTimeThreshold.CiDataLen), DiChannel));
            }
            // Always written; an error leaves the three areas as they were.
            DclSettingParameterInfo.SetErrorCode(DeErrorCode);
        }

        /// <summary>
        /// CMD_PARAM_AREA_LOCAL_PARAM_2ND_MON is the only key.
        /// </summary>
        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
            {
                { ECommandType.CMD_PARAM_AREA_LOCAL_PARAM_2ND_MON, "55000000002C" }
            };
    }
}
