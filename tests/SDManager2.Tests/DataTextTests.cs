/*
 * Checks that each setting area's data text survives a round trip. An area is created with its
 * defaults, changed through its setters, and its text is read into a fresh instance by
 * RefreshData; that instance's text must equal the changed one. Areas yields one row per area
 * type, holding the type name and a deferred run built by Area, so no objects are made until the
 * theory case executes. The assembly-wide attribute turns off xUnit parallel runs, because tests
 * in this assembly replace shared static fields.
 */
using System;
using System.Collections.Generic;
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SDManager2.Tests
{
    /// <summary>
    /// Each setting area's data text, as it travels to the device and to setting files.
    /// </summary>
    public class DataTextTests
    {
        /// <summary>
        /// Each area changed away from its defaults: its text read into a fresh object gives the same text.
        /// </summary>
        public static IEnumerable<object[]> Areas()
        {
            // CSensorBasic is first loaded from a full text, and then the setters change the beam
            // count and pitch.
            yield return Area(() => new CSensorBasic(1), (CSensorBasic d) => { d.RefreshData("500020108300000010010100"); d.SetBeamsNum(40); d.SetPitch(ESensorPitch.MOS25); }, d => d.GetDataText(), (d, t) => d.RefreshData(t));
            yield return Area(() => new CPowerOnTime(0), (CPowerOnTime d) => d.SetPowerOnTimeThreshold("1234"), d => d.GetDataText(), (d, t) => d.RefreshData(t));
            // The muting zone is edited by copying its per-beam list, setting two entries to "0"
            // and writing the list back.
            yield return Area(() => new CMutZone(0), (CMutZone d) => { List<string> l = d.GetSettingBeamMutFunc(); l[2] = "0"; l[9] = "0"; d.SetSettingBeamMutFunc(l); }, d => d.GetDataText(), (d, t) => d.RefreshData(t));
            yield return Area(() => new CFixBlanking(2), (CFixBlanking d) => { d.SetFuncSetting(true); d.SetFixMonFuncSetting(EFixMonFuncSetting.LOCKOUT); d.SetLowestLvBeam("3"); d.SetHighestLvBeam("12"); d.SetUpperLvAllowBeamSetting(EAllowBeamSetting.ALLOW_BEAM_2); }, d => d.GetDataText(), (d, t) => d.RefreshData(t));
            yield return Area(() => new CFltBlanking(1), (CFltBlanking d) => { d.SetFuncSetting(true); d.SetFltMonFuncSetting(EFltMonFuncSetting.FIX_BLANKING_ZONE_DISABLED); d.SetBeamsNum("2"); d.SetLowestLvBeam("5"); d.SetHighestLvBeam("20"); }, d => d.GetDataText(), (d, t) => d.RefreshData(t));
            yield return Area(() => new CWarningZoneFunc(0), (CWarningZoneFunc d) => { d.SetWarningZoneType(EWarningZoneType.ENABLED_UPPER); d.SetWarningZoneBeamNum("7"); }, d => d.GetDataText(), (d, t) => d.RefreshData(t));
            yield return Area(() => new CSpecifiedBeamSetting(0), (CSpecifiedBeamSetting d) => { d.SetFuncSetting(true); d.SetLightReceptionSttsSetting(ELightReceptionSttsSetting.ON_INTERRUPTED); List<string> l = d.GetBeamSpecified(); l[4] = "1"; d.SetBeamSpecified(l); }, d => d.GetDataText(), (d, t) => d.RefreshData(t));
            yield return Area(() => new CInterlockSetting(), (CInterlockSetting d) => { d.SetStartInterlock(true); d.SetRestartMuteInterlock(true); }, d => d.GetDataText(), (d, t) => d.RefreshData(t));
            yield return Area(() => new CPreReset(), (CPreReset d) => { d.SetPreResetFunc(true); d.SetBlockedCntLim("3"); d.SetLimTime("8"); }, d => d.GetDataText(), (d, t) => d.RefreshData(t));
            yield return Area(() => new CPsdiFunc(), (CPsdiFunc d) => d.SetPsdiFunc(EPsdiFuncSetting.DOUBLE_BREAK), d => d.GetDataText(), (d, t) => d.RefreshData(t));
            yield return Area(() => new CEDMSetting(), (CEDMSetting d) => { d.SetEDM(true); d.SetAllowDelayTime("5"); }, d => d.GetDataText(), (d, t) => d.RefreshData(t));
            yield return Area(() => new CLoadOpenCloseCnt(), (CLoadOpenCloseCnt d) => d.SetLoadOpenCloseCntThreshold("5000"), d => d.GetDataText(), (d, t) => d.RefreshData(t));
            yield return Area(() => new COperatingRange(), (COperatingRange d) => d.SetONThreshold("70"), d => d.GetDataText(), (d, t) => d.RefreshData(t));
            // CMutFunc gets no change, so its default and changed texts are equal; the theory
            // exempts it by name from the check that the text changed.
            yield return Area(() => new CMutFunc(), (CMutFunc d) => { }, d => d.GetDataText(), (d, t) => d.RefreshData(t));
            yield return Area(() => new CAuxiliaryOutput(), (CAuxiliaryOutput d) => { d.SetFuncSetting(true); d.SetOutputLogicSetting(EOutputLogicSetting.REVERSAL_ENABLED); d.SetDelaySetting(EDelaySetting.OFF_DELAY); d.SetOutputPattern(EOutputPattern.FLASH_2); d.SetDelayTime("30"); }, d => d.GetDataText(), (d, t) => d.RefreshData(t));
            yield return Area(() => new CEndCapLamp(EEndCapLampColorSetting.ORANGE), (CEndCapLamp d) => { d.SetEndCapLampFunc(EEndCapLampFunc.ENABLE); d.SetOutputPattern(EOutputPattern.FLASH_3); }, d => d.GetDataText(), (d, t) => d.RefreshData(t));
            yield return Area(() => new CFixBlankingFunc(), (CFixBlankingFunc d) => d.SetFixBlankingFunc(false), d => d.GetDataText(), (d, t) => d.RefreshData(t));
            yield return Area(() => new CFltBlankingFunc(), (CFltBlankingFunc d) => { d.SetFltBlankingFunc(true); d.SetDisableBlankingMonLimTime("9"); }, d => d.GetDataText(), (d, t) => d.RefreshData(t));
            yield return Area(() => new CResponseTimeSelectionSetting(), (CResponseTimeSelectionSetting d) => d.SetResponseTime(EResponseTime.SLOW), d => d.GetDataText(), (d, t) => d.RefreshData(t));
            yield return Area(() => new CPnpnpnFunc(), (CPnpnpnFunc d) => d.SetPnpnpnSetting(EPnpNpnType.NPNTYPE), d => d.GetDataText(), (d, t) => d.RefreshData(t));
        }

        /// <summary>
        /// Turns one area into a theory row: the type name shown for the case, and a function
        /// returning the default text, the changed text and the text after reading the changed text
        /// into a new instance.
        /// </summary>
        private static object[] Area<T>(Func<T> DclCreate, Action<T> DclChange, Func<T, string> DclText, Action<T, string> DclRefresh)
        {
            return new object[] { typeof(T).Name, (Func<Tuple<string, string, string>>)(() =>
            {
                T DclData = DclCreate();
                string DstrDefault = DclText(DclData);
                DclChange(DclData);
                string DstrChanged = DclText(DclData);
                // A second fresh instance has to take every change from the text alone, so a field
                // the text fails to carry shows up as a mismatch.
                T DclRead = DclCreate();
                DclRefresh(DclRead, DstrChanged);
                return Tuple.Create(DstrDefault, DstrChanged, DclText(DclRead));
            }) };
        }

        [Theory]
        [MemberData(nameof(Areas))]
        public void AreaTextRoundTrips(string DstrArea, Func<Tuple<string, string, string>> DclRun)
        {
            Tuple<string, string, string> DclTexts = DclRun();
            // Fails when the setters left the text unchanged (CMutFunc aside), since an unchanged
            // text would make the round-trip comparison prove nothing.
            Assert.False(DstrArea != "CMutFunc" && DclTexts.Item1 == DclTexts.Item2, DstrArea + " did not change");
            // Reading the changed text into a fresh instance must reproduce that text exactly.
            Assert.Equal(DclTexts.Item2, DclTexts.Item3);
        }
    }
}
