/*
 * Declares CAuxiliaryOutputInfo, which pairs a CAuxiliaryOutput with an error code starting at
 * NORMAL, and CIFUData, a set of public static strings. The CIFUData fields are static and
 * writable, so every part of the program reads and writes the same values, and nothing here resets
 * them.
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
namespace SDManager2.Common.Data
{
    class CAuxiliaryOutputInfo
    {
        /// <summary>
        /// Stays null until SetAuxiliaryOutput is called; the constructor sets only the error code.
        /// </summary>
        CAuxiliaryOutput DclAuxiliaryOutput;
        EErrorCode DeErrorCode;
        public CAuxiliaryOutputInfo()
        {
            this.DeErrorCode = EErrorCode.NORMAL;

        }
        public CAuxiliaryOutput GetAuxiliaryOutput()
        {
            return DclAuxiliaryOutput;
        }
        public void SetAuxiliaryOutput(CAuxiliaryOutput DclInAuxiliaryOutput)
        {
            this.DclAuxiliaryOutput = DclInAuxiliaryOutput;
        }
        public EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }
        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            this.DeErrorCode = DeInErrorCode;
        }
    }
    public class CIFUData
    {
        /// <summary>
        /// Each array has three slots, indexed 0 to 2, all starting as empty strings; an index of 3
        /// or more throws IndexOutOfRangeException.
        /// </summary>
        public static string[] DstrPowerOnTime = { "", "", "" };
        public static string[] DstrMutZone = { "", "", "" };
        public static string[] DstrFixBlanking0 = { "", "", "" };
        public static string[] DstrFixBlanking1 = { "", "", "" };
        public static string[] DstrFixBlanking2 = { "", "", "" };
        public static string[] DstrFltBlanking0 = { "", "", "" };
        public static string[] DstrFltBlanking1 = { "", "", "" };
        public static string[] DstrFltBlanking2 = { "", "", "" };
        public static string[] DstrFltBlanking3 = { "", "", "" };
        public static string[] DstrWarningZoneFunc = { "", "", "" };
        public static string[] DstrSpecifiedBeamSetting = { "", "", "" };
        /// <summary>
        /// From here on each field is a single shared string rather than one per index.
        /// </summary>
        public static string DstrInterlockSetting = "";
        public static string DstrPreReset = "";
        public static string DstrPsdiFunc = "";
        public static string DstrEDMSetting = "";
        public static string DstrLoadOpenCloseCnt = "";
        public static string DstrOperatingRange = "";
        public static string DstrMutFunc = "";
        public static string DstrAuxiliaryOutput = "";
        public static string DstrEndCapLampRed = "";
        public static string DstrEndCapLampOrange = "";
        public static string DstrEndCapLampGreen = "";
        public static string DstrFixBlankingFunc = "";
        public static string DstrFltBlankingFunc = "";
        public static string DstrResponseTimeSelectionSetting = "";
        public static string DstrPnpNpnFunc = "";
    }
}
