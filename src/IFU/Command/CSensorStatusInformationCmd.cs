/*
 * Sensor status information area (130 bytes), read after the sensor status output request:
 * 110 flag bytes ("00"/"01", in the order of CdlstFlag), then power-on time (4 bytes, quarter
 * hours), load open/close count (4), supply voltage (2, 0.1 V; stored in mV), response time ms (2) and us (4),
 * CPU A blanking and interlock setting (1 + 1), CPU B blanking and interlock setting (1 + 1).
 * Numbers are little endian.
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using System;
using System.Collections.Generic;

namespace SDManager2.IFU.Command
{
    /// <summary>
    /// Decodes the sensor status information area into a new CSensorSttsInfo. It first applies one
    /// two-character flag per entry of CdlstFlag, in list order. It then reads the numeric fields
    /// at fixed offsets counted from where the flags end. Nothing here is cached in CIFUData, and
    /// an error reply yields an info object holding only the error code.
    /// </summary>
    internal class CSensorStatusInformationCmd
    {
        /// <summary>
        /// Requestコマンドに変換する
        /// </summary>
        static public string GetRequestCommand(ECommandType DeCommandType)
        {
            // CMD_PARAM_AREA_SENSOR_STTS_INFO is the only key in CdicSendCommand; any other
            // command type throws KeyNotFoundException.
            return CAreaCmd.GetReadCommand(CdicSendCommand[DeCommandType]);
        }

        /// <summary>
        /// Responseコマンドの解析を行う
        /// </summary>
        static public CSensorSttsInfo AnalyzeResCommand(string DstrResCommand, ECommandType DeCommandType)
        {
            CSensorSttsInfo DclInfo = new CSensorSttsInfo();
            // The write flag is false because this area is only read.
            EErrorCode DeErrorCode = CAreaCmd.CheckAreaResCommand(false, DstrResCommand);
            if (DeErrorCode == EErrorCode.NORMAL)
            {
                string DstrData = CAreaCmd.GetAreaData(DstrResCommand);
                // DiPos is not reset after the loop: the numeric fields below are read relative to
                // its final value, which is twice the number of entries in CdlstFlag. With the 110
                // entries listed, the numbers start at character 220. Adding or removing a list
                // entry therefore shifts every later flag and every number.
                int DiPos = 0;
                foreach (Action<CSensorSttsInfo, bool> DactSetFlag in CdlstFlag)
                {
                    // Any two-character value other than "00" counts as set. For example "01"
                    // gives true, and so would "FF".
                    DactSetFlag(DclInfo, DstrData.Substring(DiPos, 2) != "00");
                    DiPos += 2;
                }
                // The raw value is divided by the decimal 4m and formatted with two decimals. For
                // example, a value of 10 gives 10 / 4 = 2.5, shown as "2.50". "F2" uses the
                // current culture's decimal separator.
                DclInfo.SetPowerOnTime((CAreaCmd.GetLittleEndian(DstrData.Substring(DiPos, 8)) / 4m).ToString("F2"));
                // 8 characters at offset DiPos + 8, formatted as a plain integer with no padding.
                DclInfo.SetLoadOpenCloseCnt(CAreaCmd.GetLittleEndian(DstrData.Substring(DiPos + 8, 8)).ToString("D"));
                // 4 characters (two bytes). The value is multiplied by 100 before formatting, so a
                // raw 240 becomes "24000".
                DclInfo.SetPowerSupplyVoltage((CAreaCmd.GetLittleEndian(DstrData.Substring(DiPos + 16, 4)) * 100).ToString("D"));
                // Response time is split across two fields: 4 characters at offset 20 here, then 8
                // characters at offset 24 on the next line.
                DclInfo.SetResponseTimeMs(CAreaCmd.GetLittleEndian(DstrData.Substring(DiPos + 20, 4)).ToString("D"));
                DclInfo.SetResponseTimeUs(CAreaCmd.GetLittleEndian(DstrData.Substring(DiPos + 24, 8)).ToString("D"));
                // Each of the last four settings is a single byte (2 characters) at offsets 32,
                // 34, 36 and 38. With 110 flags, the area therefore spans 220 + 40 = 260
                // characters, and a shorter string makes Substring throw.
                DclInfo.SetCpuABlankingSetting((int)CAreaCmd.GetLittleEndian(DstrData.Substring(DiPos + 32, 2)));
                DclInfo.SetCpuAInterlockSetting((int)CAreaCmd.GetLittleEndian(DstrData.Substring(DiPos + 34, 2)));
                DclInfo.SetCpuBBlankingSetting((int)CAreaCmd.GetLittleEndian(DstrData.Substring(DiPos + 36, 2)));
                DclInfo.SetCpuBInterlockSetting((int)CAreaCmd.GetLittleEndian(DstrData.Substring(DiPos + 38, 2)));
            }
            // Written after parsing, in both outcomes.
            DclInfo.SetErrorCode(DeErrorCode);
            return DclInfo;
        }

        /// <summary>フラグの並び (1フラグ1バイト)</summary>
        private static List<Action<CSensorSttsInfo, bool>> CdlstFlag = new List<Action<CSensorSttsInfo, bool>>()
            {
                (D, b) => D.SetOSSD(b),
                (D, b) => D.SetAuxOutput(b),
                (D, b) => D.SetInterlock(b),
                (D, b) => D.SetErrorLockout(b),
                (D, b) => D.SetPowerOnTimeElapsed(b),
                (D, b) => D.SetLoadOpenCloseCntExcess(b),
                (D, b) => D.SetSTABLE(b),
                (D, b) => D.SetBottomBeam(b),
                (D, b) => D.SetTopBeam(b),
                (D, b) => D.SetMut(b),
                (D, b) => D.SetOvrd(b),
                (D, b) => D.SetMutOvrd(b),
                (D, b) => D.SetSeqError0(b),
                (D, b) => D.SetSeqError1(b),
                (D, b) => D.SetSeqError2(b),
                (D, b) => D.SetReceiveLightOnInfo(b),
                (D, b) => D.SetResetTrigger(b),
                (D, b) => D.SetLockoutResetTrigger(b),
                (D, b) => D.SetMutBeamInterrupted(b),
                (D, b) => D.SetEmissionStop(b),
                (D, b) => D.SetNoise(b),
                (D, b) => D.SetInterferenceOscillation(b),
                (D, b) => D.SetLightIntensityDiagnosis(b),
                (D, b) => D.SetWarningZoneInterrupted(b),
                (D, b) => D.SetTeachIn(b),
                (D, b) => D.SetTeachInError(b),
                (D, b) => D.SetPreReset(b),
                (D, b) => D.SetPSDIStts(b),
                (D, b) => D.SetBlankingBeamLightReception(b),
                (D, b) => D.SetFltBlankingLockoutDisabled(b),
                (D, b) => D.SetInfoTrigger(b),
                (D, b) => D.SetSpecifiedBeam(b),
                (D, b) => D.SetEndCapLampOutput(b),
                (D, b) => D.SetEndCapLampRed(b),
                (D, b) => D.SetEndCapLampOrange(b),
                (D, b) => D.SetEndCapLampGreen(b),
                (D, b) => D.SetTeachingCheck(b),
                (D, b) => D.SetTeachingReflect(b),
                (D, b) => D.SetIsRunDynamicMut(b),
                (D, b) => D.SetDynamicMutAreaReflect(b),
                (D, b) => D.SetInterlockSeq0(b),
                (D, b) => D.SetInterlockSeq1(b),
                (D, b) => D.SetInterlockSeq2(b),
                (D, b) => D.SetSeqError(b),
                (D, b) => D.SetMutTurn(b),
                (D, b) => D.SetOvrdTurn(b),
                (D, b) => D.SetResetInput(b),
                (D, b) => D.SetMuteBInput(b),
                (D, b) => D.SetTESTInput(b),
                (D, b) => D.SetEDMInput(b),
                (D, b) => D.SetMuteAInput(b),
                (D, b) => D.SetOvrdInput(b),
                (D, b) => D.SetTeachInInput(b),
                (D, b) => D.SetBlankingSetting(b),
                (D, b) => D.SetC1_OSSD(b),
                (D, b) => D.SetC1_ReceiveLightOnInfo(b),
                (D, b) => D.SetC1_SpecifiedBeam(b),
                (D, b) => D.SetC1_PowerOnTimeElapsed(b),
                (D, b) => D.SetC1_LightIntensityDiagnosis(b),
                (D, b) => D.SetC1_STABLE(b),
                (D, b) => D.SetC1_BottomBeam(b),
                (D, b) => D.SetC1_TopBeam(b),
                (D, b) => D.SetC2_OSSD(b),
                (D, b) => D.SetC2_ReceiveLightOnInfo(b),
                (D, b) => D.SetC2_SpecifiedBeam(b),
                (D, b) => D.SetC2_PowerOnTimeElapsed(b),
                (D, b) => D.SetC2_LightIntensityDiagnosis(b),
                (D, b) => D.SetC2_STABLE(b),
                (D, b) => D.SetC2_BottomBeam(b),
                (D, b) => D.SetC2_TopBeam(b),
                (D, b) => D.SetC3_OSSD(b),
                (D, b) => D.SetC3_ReceiveLightOnInfo(b),
                (D, b) => D.SetC3_SpecifiedBeam(b),
                (D, b) => D.SetC3_PowerOnTimeElapsed(b),
                (D, b) => D.SetC3_LightIntensityDiagnosis(b),
                (D, b) => D.SetC3_STABLE(b),
                (D, b) => D.SetC3_BottomBeam(b),
                (D, b) => D.SetC3_TopBeam(b),
                (D, b) => D.SetC1_BlankingBeamLightReception(b),
                (D, b) => D.SetC1_Noise(b),
                (D, b) => D.SetC1_InterferenceOscillation(b),
                (D, b) => D.SetC1_EndCapLampRed(b),
                (D, b) => D.SetC1_EndCapLampOrange(b),
                (D, b) => D.SetC1_EndCapLampGreen(b),
                (D, b) => D.SetC1_WarningZoneInterrupted(b),
                (D, b) => D.SetC1_MutBeamInterrupted(b),
                (D, b) => D.SetC2_BlankingBeamLightReception(b),
                (D, b) => D.SetC2_Noise(b),
                (D, b) => D.SetC2_InterferenceOscillation(b),
                (D, b) => D.SetC2_EndCapLampRed(b),
                (D, b) => D.SetC2_EndCapLampOrange(b),
                (D, b) => D.SetC2_EndCapLampGreen(b),
                (D, b) => D.SetC2_WarningZoneInterrupted(b),
                (D, b) => D.SetC2_MutBeamInterrupted(b),
                (D, b) => D.SetC3_BlankingBeamLightReception(b),
                (D, b) => D.SetC3_Noise(b),
                (D, b) => D.SetC3_InterferenceOscillation(b),
                (D, b) => D.SetC3_EndCapLampRed(b),
                (D, b) => D.SetC3_EndCapLampOrange(b),
                (D, b) => D.SetC3_EndCapLampGreen(b),
                (D, b) => D.SetC3_WarningZoneInterrupted(b),
                (D, b) => D.SetC3_MutBeamInterrupted(b),
                (D, b) => D.SetCpuADipSwConf(b),
                (D, b) => D.SetCpuAPnpNpn(b),
                (D, b) => D.SetCpuAEdmSetting(b),
                (D, b) => D.SetCpuAScanCode(b),
                (D, b) => D.SetCpuBDipSwConf(b),
                (D, b) => D.SetCpuBPnpNpn(b),
                (D, b) => D.SetCpuBEdmSetting(b),
                (D, b) => D.SetCpuBScanCode(b),
            };

        /// <summary>
        /// CMD_PARAM_AREA_SENSOR_STTS_INFO is the only accepted command type.
        /// </summary>
        private static Dictionary<ECommandType, string> CdicSendCommand = new Dictionary<ECommandType, string>()
            {
                { ECommandType.CMD_PARAM_AREA_SENSOR_STTS_INFO, "530000000082" }
            };
    }
}
