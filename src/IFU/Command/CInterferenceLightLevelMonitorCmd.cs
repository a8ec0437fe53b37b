/*
 * Interference light level monitor of one receiver: one level a beam (2 bytes, little endian), as many
 * as the receiver has beams; read after the interference light status output request.
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.IFU.Command
{
    internal class CInterferenceLightLevelMonitorCmd
    {
        /// <summary>
        /// Requestコマンドに変換する
        /// </summary>
        static public string GetRequestCommand(ECommandType DeCommandType)
        {
            return CAreaCmd.GetReadCommand(CdicSendCommand[DeCommandType]);
        }

        /// <summary>
        /// Responseコマンドの解析を行う (前回値との平均を保持する)
        /// </summary>
        static public CInterferenceLightLv AnalyzeResCommand(string DstrResCommand, ECommandType DeCommandType)
        {
            CInterferenceLightLv DclInfo = new CInterferenceLightLv();
            DclInfo.SetErrorCode(CAreaCmd.CheckAreaResCommand(false, DstrResCommand));
            if (DclInfo.GetErrorCode() == EErrorCode.NORMAL)
            {
                int[] DiLevel = CIncidentLightLevelMonitorCmd.GetLevels(CAreaCmd.GetAreaData(DstrResCommand));
                DclInfo.SetInterferenceLightLv(DiLevel);
                for (int iii = 0; iii < DiLevel.Length; iii++)
                {
                    DclInfo.SetInterferenceLightLvAve(DiLevel[iii], iii);
                }
            }
            return DclInfo;
        }

        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
            {
                { ECommandType.CMD_PARAM_AREA_INTERFERENCE_LIGHT_LV_MON, "5200000001F4" }
            };
    }
}
