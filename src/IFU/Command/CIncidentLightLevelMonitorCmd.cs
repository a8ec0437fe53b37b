/*
 * Incident light level monitor of one receiver: one level a beam (2 bytes, little endian), as many
 * as the receiver has beams; read after the incident light status output request.
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.IFU.Command
{
    internal class CIncidentLightLevelMonitorCmd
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
        static public CIncidentLightLv AnalyzeResCommand(string DstrResCommand, ECommandType DeCommandType)
        {
            CIncidentLightLv DclInfo = new CIncidentLightLv();
            DclInfo.SetErrorCode(CAreaCmd.CheckAreaResCommand(false, DstrResCommand));
            if (DclInfo.GetErrorCode() == EErrorCode.NORMAL)
            {
                int[] DiLevel = GetLevels(CAreaCmd.GetAreaData(DstrResCommand));
                DclInfo.SetIncidentLightLv(DiLevel);
                for (int iii = 0; iii < DiLevel.Length; iii++)
                {
                    DclInfo.SetIncidentLightLvAve(DiLevel[iii], iii);
                }
            }
            return DclInfo;
        }

        /// <summary>
        /// ビーム毎の光量 (2バイト) に分ける (最大250ビーム)
        /// </summary>
        static public int[] GetLevels(string DstrData)
        {
            int DiCount = System.Math.Min(DstrData.Length / 4, 250);
            int[] DiLevel = new int[DiCount];
            for (int iii = 0; iii < DiCount; iii++)
            {
                DiLevel[iii] = (int)CAreaCmd.GetLittleEndian(DstrData.Substring(iii * 4, 4));
            }
            return DiLevel;
        }

        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
            {
                { ECommandType.CMD_PARAM_AREA_INCIDENT_LIGHT_LV_MON, "5100000001F4" }
            };
    }
}
