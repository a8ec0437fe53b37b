/*
 * Holds the length, in characters, of every field in the device data text, grouped by device
 * function, plus the starting offsets of the indicator blocks. Derived data classes read a field
 * by passing its length to Substring, as CPnpnpnFunc does with CiPnpNpnSelect, and the lengths of
 * a group add up to the span that group takes. The fields are protected static and not readonly,
 * so every derived class shares them, and an assignment anywhere changes the layout for all of
 * them.
 */
namespace SDManager2.Common
{
    /// <summary>
    /// Sizes and addresses of the data items in the device data text.
    /// </summary>
    public class CDataAddrress
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CDataAddrress()
        {
        }

        // Basic information
        protected static int CiBaseBaseModel = 4;
        /// <summary>
        /// Sizes are 2 or 4. CRatedResponseTime parses its text as hexadecimal, where 2 characters
        /// hold one byte and 4 hold a 16-bit value. This basic information group adds up to
        /// 4+2+2+2+2+2+2+4+4 = 24 characters.
        /// </summary>
        protected static int CiBaseNumberofBeams = 2;
        protected static int CiBaseGap = 2;
        protected static int CiBaseSpecialCustomer = 2;
        protected static int CiBaseRemodeledModel = 2;
        protected static int CiBaseReserved1 = 2;
        protected static int CiBaseReserved2 = 2;
        protected static int CiBaseSoftwareVersion = 4;
        protected static int CiBaseSoftwareModel = 4;

        // Fixed blanking
        protected static int CiFixFuncSetting = 2;
        /// <summary>
        /// Eight 2-character fields, so this group spans 16 characters. Reserved fields keep their
        /// width, so the fields after them stay at the same offsets.
        /// </summary>
        protected static int CiFixMonitoringFuncSetting = 2;
        protected static int CiFixLowBeam = 2;
        protected static int CiFixHighBeam = 2;
        protected static int CiFixLowBeamSetting = 2;
        protected static int CiFixHighBeamSetting = 2;
        protected static int CiFixBlankingReserved1 = 2;
        protected static int CiFixBlankingReserved2 = 2;

        // Floating blanking
        protected static int CiFltFuncSetting = 2;
        /// <summary>
        /// Also eight 2-character fields, 16 characters in all.
        /// </summary>
        protected static int CiFltMode = 2;
        protected static int CiFltMonitoringFuncSetting = 2;
        protected static int CiFltNumberOfBeams = 2;
        protected static int CiFltNumberOfAllowableBeams = 2;
        protected static int CiFltLowBeam = 2;
        protected static int CiFltHighBeam = 2;
        protected static int CiFltLimitTime = 2;

        // Warning zone
        protected static int CiWarnFuncSetting = 2;
        /// <summary>
        /// Four fields, 8 characters. Many groups below are padded with reserved fields to this
        /// same 8-character width.
        /// </summary>
        protected static int CiWarnNumberOfBeams = 2;
        protected static int CiWarnReserve1 = 2;
        protected static int CiWarnReserve2 = 2;

        // Specified beams
        protected static int CiSpecifiedFuncSettin = 2;
        /// <summary>
        /// CiSpecifiedBeamSetting is far wider than the rest at 64 characters, which brings this
        /// group to 2+2+2+2+64 = 72.
        /// </summary>
        protected static int CiSpecifiedBeamLightStatus = 2;
        protected static int CiSpecifiedReserve1 = 2;
        protected static int CiSpecifiedReserve2 = 2;
        protected static int CiSpecifiedBeamSetting = 64;

        // Interlock
        protected static int CiInterlockStart = 2;
        /// <summary>
        /// Two sets of four 2-character fields, one plain and one with the Mute prefix, 16
        /// characters together.
        /// </summary>
        protected static int CiInterlockRestart = 2;
        protected static int CiInterlockReserve1 = 2;
        protected static int CiInterlockReserve2 = 2;
        protected static int CiInterlockMuteStart = 2;
        protected static int CiInterlockMuteRestart = 2;
        protected static int CiInterlockMuteReserve1 = 2;
        protected static int CiInterlockMuteReserve2 = 2;

        // Pre-reset
        protected static int CiPreresetFuncSetting = 2;
        /// <summary>
        /// 2+2+4 = 8 characters; the time limit is a 4-character field.
        /// </summary>
        protected static int CiPreresetInterruptedCountLimit = 2;
        protected static int CiPreresetFuncTimeLimit = 4;

        // PSDI
        protected static int CiPsdiFuncSetting = 2;
        /// <summary>
        /// Four 2-character fields, 8 characters.
        /// </summary>
        protected static int CiPsdiReserve1 = 2;
        protected static int CiPsdiReserve2 = 2;
        protected static int CiPsdiReserve3 = 2;

        // EDM
        protected static int CiEdmFuncSetting = 2;
        /// <summary>
        /// A plain set and a Mute set of 2+2+4 each, 16 characters together.
        /// </summary>
        protected static int CiEdmReserve1 = 2;
        protected static int CiEdmAllowableDelayTime = 4;
        protected static int CiEdmMuteFuncSetting = 2;
        protected static int CiEdmMuteReserve1 = 2;
        protected static int CiEdmMuteAllowableDelayTime = 4;

        // Operating thresholds
        protected static int CiOperatingONThresh = 4;
        /// <summary>
        /// Two sets of ON threshold, OFF threshold, His and two reserves, 4+4+4+2+2 = 16 characters
        /// each and 32 in all.
        /// </summary>
        protected static int CiOperatingOFFThresh = 4;
        protected static int CiOperatingHis = 4;
        protected static int CiOperatingReserve1 = 2;
        protected static int CiOperatingReserve2 = 2;
        protected static int CiOperatingShortONThresh = 4;
        protected static int CiOperatingShortOFFThresh = 4;
        protected static int CiOperatingShortHis = 4;
        protected static int CiOperatingShortReserve1 = 2;
        protected static int CiOperatingShortReserve2 = 2;

        // Light reception
        protected static int CiLightreceptOffCnt = 2;
        /// <summary>
        /// Four 2-character fields, 8 characters.
        /// </summary>
        protected static int CiLightreceptOnCnt = 2;
        protected static int CiLightreceptReserve1 = 2;
        protected static int CiLightreceptReserve2 = 2;

        // Muting
        protected static int CiMutFuncSetting = 2;
        /// <summary>
        /// Eighteen fields totalling 56 characters, mixing 2-character settings with 4-character
        /// times.
        /// </summary>
        protected static int CiMutKey = 2;
        protected static int CiMutAnalysisData = 2;
        protected static int CiMutOperationMode = 2;
        protected static int CiMutTimeLimit = 4;
        protected static int CiMutInputTimeLimitMin = 4;
        protected static int CiMutInputTimeLimitMax = 4;
        protected static int CiMutSplitTime = 4;
        protected static int CiMutEndWaitTime = 4;
        protected static int CiMutDelayTimeLShaped = 4;
        protected static int CiMutDynamicFunc = 2;
        protected static int CiMutDynamicAllowableBeam = 2;
        protected static int CiMutMeasureTime = 4;
        protected static int CiMutOverrideFunc = 2;
        protected static int CiMutOverrideCancelSensorCnt = 2;
        protected static int CiMutOverrideTimeLimit = 4;
        protected static int CiMutOverrideInputPulseWidth = 4;
        protected static int CiMutOverrideInputTmpDiff = 4;

        // Auxiliary output
        protected static int CiAuxFuncSetting = 2;
        /// <summary>
        /// Seven fields of 2+2+2+2+2+2+4 = 16 characters, then the same seven again with the Mute
        /// prefix, 32 in all.
        /// </summary>
        protected static int CiAuxOutputLogicSetting = 2;
        protected static int CiAuxDelaySetting = 2;
        protected static int CiAuxOutputPattern = 2;
        protected static int CiAuxOutputMode = 2;
        protected static int CiAuxFlashingCycle = 2;
        protected static int CiAuxDelayTime = 4;
        protected static int CiAuxMuteFuncSetting = 2;
        protected static int CiAuxMuteOutputLogicSetting = 2;
        protected static int CiAuxMuteDelaySetting = 2;
        protected static int CiAuxMuteOutputPattern = 2;
        protected static int CiAuxMuteOutputMode = 2;
        protected static int CiAuxMuteFlashingCycle = 2;
        protected static int CiAuxMuteDelayTime = 4;

        // Indicator addresses
        protected static int CiIndecatorRedAddr = 0;
        /// <summary>
        /// These are starting offsets rather than lengths, alternating a plain entry and a Mute
        /// entry for each colour.
        /// </summary>
        protected static int CiMuteIndecatorRedAddr = 16;
        protected static int CiIndecatorOrangeAddr = 32;
        protected static int CiMuteIndecatorOrangeAddr = 48;
        protected static int CiIndecatorGreenAddr = 64;
        protected static int CiMuteIndecatorGreen = 80;

        // Indicator item sizes
        protected static int CiSizeofFuncPriority = 2;
        /// <summary>
        /// These seven add up to 2+2+2+2+2+2+4 = 16, the distance between the Red, Mute Red, Orange
        /// and Mute Orange offsets above.
        /// </summary>
        protected static int CiSizeofOutputLogicSetting = 2;
        protected static int CiSizeofDelaySetting = 2;
        protected static int CiSizeofOutputPattern = 2;
        protected static int CiSizeofOutputMode = 2;
        protected static int CiSizeofFlashingCycleTime = 2;
        protected static int CiSizeofDelayTime = 4;

        // DIP switch configuration
        protected static int CiDipConfigActiveParam = 2;
        /// <summary>
        /// This group and each group after it is four 2-character fields, 8 characters each.
        /// </summary>
        protected static int CiDipConfigReserve1 = 2;
        protected static int CiDipConfigReserve2 = 2;
        protected static int CiDipConfigReserve3 = 2;

        // Fixed blanking settings
        protected static int CiFixBrankFuncSetting = 2;
        /// <summary>
        /// Same 8-character layout: one setting and three reserves.
        /// </summary>
        protected static int CiFixBrankReserve1 = 2;
        protected static int CiFixBrankReserve2 = 2;
        protected static int CiFixBrankReserve3 = 2;

        // Floating blanking settings
        protected static int CiFltBrankFuncSetting = 2;
        /// <summary>
        /// CiLockoutDisabledByWriting and CiDisableBlankingMonLimTime sit inside this floating
        /// blanking settings group and count toward its 8 characters.
        /// </summary>
        protected static int CiLockoutDisabledByWriting = 2;
        protected static int CiDisableBlankingMonLimTime = 2;
        protected static int CiFltBlankReserve = 2;

        // Response time
        protected static int CiResTimeResponseTime = 2;
        /// <summary>
        /// The response time is one 2-character field here, while CRatedResponseTime reads its text
        /// with its own widths of 4 and 8.
        /// </summary>
        protected static int CiResTimeReserve1 = 2;
        protected static int CiResTimeReserve2 = 2;
        protected static int CiResTimeReserve3 = 2;

        // PNP/NPN type
        protected static int CiPnpNpnSelect = 2;
        /// <summary>
        /// CPnpnpnFunc reads only CiPnpNpnSelect, the first 2 characters, and writes back all 8:
        /// the selection followed by six zeros.
        /// </summary>
        protected static int CiPnpNpnReserve1 = 2;
        protected static int CiPnpNpnReserve2 = 2;
        protected static int CiPnpNpnReserve3 = 2;
    }
}
