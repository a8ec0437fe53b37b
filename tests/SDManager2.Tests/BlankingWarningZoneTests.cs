/*
 * Exercises the fixed blanking, floating blanking and warning zone settings through their view
 * models, the CFunctionLimitation checks that accept or refuse a change, and the zone-beam classes
 * those checks use. Every test first calls Reset, which replaces the static settings, app info,
 * per-channel floating and reduced-resolution flags and the warning message view model held on
 * CMainWindowViewModel, so the tests rely on running one at a time. Fix and Warn write a zone
 * straight into the settings to set up a conflict, while ConfirmFix and ConfirmWarn go through a
 * page's confirm command as the UI does. A refused confirm is checked by its text in Messages and
 * by the target zone staying off.
 */
using System.Collections.Generic;
using System.Linq;
using SDManager2.Common;
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using SDManager2.Properties;
using SDManager2.SettingParameterCtrl;
using SDManager2.ViewModels;
using SDManager2.ViewModels.Parameter;
using Xunit;

namespace SDManager2.Tests
{
    /// <summary>
    /// The fixed blanking, floating blanking and warning zone pages, the limitation rules their
    /// confirm rests on, and the zone-beam rules under them.
    /// </summary>
    public class BlankingWarningZoneTests
    {
        /// <summary>
        /// Beam count given to every sensor by Reset; tests also use it as the top beam of a full
        /// zone.
        /// </summary>
        private const int BEAMS = 16;

        /// <summary>
        /// A fresh hub: DiConnection sensors of 16 beams, the given channel selected, muting off.
        /// </summary>
        private static void Reset(int DiConnection, int DiChannel)
        {
            // Static settings read by every view model; replacing them in each test is why the
            // tests cannot run in parallel.
            CMainWindowViewModel.DclSettingParameter = new CSettingParameter();
            // Three sensors are set up whatever DiConnection says, so channel indexes 0 to 2 are
            // always valid here.
            for (int i = 0; i < 3; i++)
            {
                CMainWindowViewModel.DclSettingParameter.GetSensorBasic(i).DiBeamsNum = BEAMS;
            }
            CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting = false;
            CMainWindowViewModel.DclAppInfo = new CAppInfo { DiConnection = DiConnection, DISelectChannel = DiChannel, IsOffline = true };
            CMainWindowViewModel.DbFltFunc = new bool[3];
            CMainWindowViewModel.DbReducedFunc = new bool[3];
            CMainWindowViewModel.DstrFltBeams = new[] { "0", "0", "0" };
            CMainWindowViewModel.DstrReducedBeams = new[] { "0", "0", "0" };
            CMainWindowViewModel.DclVmWarningMessage = new CWarningMessageViewModel();
            // The delegates do nothing, and IsSetCurrentViewDelegate answers false for every view
            // name.
            CMainWindowViewModel.UpdateForControlStateDelegate = b => { };
            CMainWindowViewModel.IsSetCurrentViewDelegate = s => false;
        }

        /// <summary>
        /// Warning text held by the message view model after the last check; tests search it with
        /// Contains.
        /// </summary>
        private static string Messages => CMainWindowViewModel.DclVmWarningMessage.WarningMessage;

        /// <summary>
        /// Turns zone DiZone (0 to 2) of a channel on with the given beams directly in the
        /// settings, passing no check, so a later confirm can meet a conflict.
        /// </summary>
        private static CFixBlanking Fix(int DiChannel, int DiZone, int DiBottom, int DiTop)
        {
            CFixBlanking[] arrFix =
            {
                CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(DiChannel),
                CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(DiChannel),
                CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(DiChannel),
            };
            arrFix[DiZone].SetFuncSetting(true);
            arrFix[DiZone].SetLowestLvBeam(DiBottom.ToString());
            arrFix[DiZone].SetHighestLvBeam(DiTop.ToString());
            return arrFix[DiZone];
        }

        private static void Warn(int DiChannel, EWarningZoneType DeType, int DiBeams)
        {
            // The beam count is measured from the upper or lower end according to the type, as
            // ZoneBeamsCombineOverlapAndCoverage shows.
            CWarningZoneFunc DclWarn = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(DiChannel);
            DclWarn.SetWarningZoneType(DeType);
            DclWarn.SetWarningZoneBeamNum(DiBeams.ToString());
        }

        /// <summary>
        /// Confirms one zone on the fixed blanking page in manual mode.
        /// </summary>
        private static CFixBlankingViewModel ConfirmFix(string DstrZone, int DiBottom, int DiTop,
            EAllowBeamSetting DeLower = EAllowBeamSetting.DISABLED, EAllowBeamSetting DeUpper = EAllowBeamSetting.DISABLED)
        {
            CFixBlankingViewModel DclVm = new CFixBlankingViewModel();
            // The zone is chosen by 1-based text: "2" writes GetFixBlanking_1, as the first test
            // shows.
            DclVm.FixZoneSelected = DstrZone;
            DclVm.IsFuncEnable = true;
            DclVm.SelectedBottomBeam = DiBottom.ToString();
            DclVm.SelectedTopBeam = DiTop.ToString();
            DclVm.SelectLowerAllowBeam = DeLower;
            DclVm.SelectUpperAllowBeam = DeUpper;
            // Runs the confirm, including its limitation checks, with the selections set above.
            DclVm.FixConfirmZone.Execute(null);
            return DclVm;
        }

        private static CWarningZoneViewModel ConfirmWarn(EWarningZoneType DeType, int DiBottom, int DiTop)
        {
            CWarningZoneViewModel DclVm = new CWarningZoneViewModel();
            DclVm.SelectWarningZoneType = DeType;
            // Manual mode, so the bottom and top selections below are the zone rather than a
            // taught area.
            DclVm.IsSetManual = true;
            DclVm.SelectedBottomBeam = DiBottom.ToString();
            DclVm.SelectedTopBeam = DiTop.ToString();
            DclVm.WarZoneConfirmZone.Execute(null);
            return DclVm;
        }

        // ---- the pages' jobs ----

        [Fact]
        public void FixPageConfirmWritesTheChosenZoneOfTheSelectedChannel()
        {
            // Three channels with channel 1 selected, so only zone 2 of channel 1 may change.
            Reset(3, 1);
            CFixBlankingViewModel DclVm = new CFixBlankingViewModel();
            DclVm.FixZoneSelected = "2";
            DclVm.IsFuncEnable = true;
            DclVm.SelectedBottomBeam = "3";
            DclVm.SelectedTopBeam = "5";
            DclVm.SelectFixMonFunc = EFixMonFuncSetting.BLANKING_FUNC_DISABLED;
            DclVm.SelectUpperAllowBeam = EAllowBeamSetting.ALLOW_BEAM_1;
            DclVm.FixConfirmZone.Execute(null);

            // The bottom and top beams appear as the hex pairs 03 and 05.
            Assert.Equal("0102030500010000", CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(1).GetDataText());
            // Neither another zone of channel 1 nor the same zone of channel 0 is touched.
            Assert.False(CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(1).GetFuncSetting());
            Assert.False(CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(0).GetFuncSetting());
        }

        [Fact]
        public void FixPageTeachingTurnsEachBlockedRunIntoAZoneAndRecoverRestoresTheSensorsZones()
        {
            Reset(1, 0);
            CFixBlankingViewModel DclVm = new CFixBlankingViewModel();
            // One flag per beam, beam 1 first: the blocked runs at indexes 2-3 and 7-9 become
            // zones of beams 3-4 and 8-10.
            List<string> DlstTaught = new List<string>("0011000111000000".Select(c => c.ToString()));
            DclVm.GetTeachInAreaCallback = () => DlstTaught;
            DclVm.IsSetManual = false;
            DclVm.IsSetTeach = true;
            DclVm.FixConfirmZone.Execute(null);

            Assert.StartsWith("01010304", CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(0).GetDataText());
            // Beam 10 is written as the hex pair 0A.
            Assert.StartsWith("0101080A", CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(0).GetDataText());
            // Two runs fill two zones, so the third stays off.
            Assert.False(CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(0).GetFuncSetting());

            // recover: back to the zones last read from the sensor
            CIFUData.DstrFixBlanking0[0] = "0001010100000000";
            CIFUData.DstrFixBlanking1[0] = "0100050600000000";
            CIFUData.DstrFixBlanking2[0] = "0001010100000000";
            // Recover rewrites each zone from the CIFUData texts, undoing the taught zones: zone 1
            // ends off and zone 2 holds beams 5-6.
            DclVm.RecoverStatusCommand.Execute(null);
            Assert.False(CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(0).GetFuncSetting());
            Assert.Equal("0100050600000000", CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(0).GetDataText());
        }

        [Fact]
        public void WarningPageConfirmWritesTypeAndBeamsAndDisablingWritesTheChosenType()
        {
            Reset(3, 2);
            // Beams 1 to 4 from the lower end become beam count 4 (the pair 04) in channel 2's
            // text, while channel 0 keeps its default.
            CWarningZoneViewModel DclVm = ConfirmWarn(EWarningZoneType.ENABLED_LOWER, 1, 4);
            Assert.Equal("01040000", CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(2).GetDataText());
            Assert.Equal(EWarningZoneType.DISABLED, CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(0).GetWarningZoneType());

            // choosing "disabled" in the list writes disabled, not the type shown before
            DclVm.OnChangedFunc(EWarningZoneType.DISABLED);
            // The choice is written as soon as it is made in the list, without a confirm.
            Assert.Equal(EWarningZoneType.DISABLED, CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(2).GetWarningZoneType());
        }

        [Fact]
        public void FloatingChoicesOfTheSelectedChannelEndInItsFloatingArea()
        {
            // CFltBlankingViewModel holds WPF Visibility fields and cannot load here, so this
            // starts from what its commands leave (DbFltFunc, DstrFltBeams, the allowed beams and
            // the zone) and records them as the limitation check does for the selected channel.
            Reset(2, 1);
            CMainWindowViewModel.DbFltFunc[1] = true;
            CMainWindowViewModel.DstrFltBeams[1] = "3";
            CFltBlanking DclFlt = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(1);
            DclFlt.SetAllowBeamsNum("1");
            DclFlt.SetHighestLvBeam("16");
            Assert.True(new CFunctionLimitation().CheckFunctionLimitation(""));
            // on, consecutive beams, lockout, 3 beams, 1 allowed, beams 1 to 16, time 10
            Assert.Equal("01000103010110" + "0A", DclFlt.GetDataText());
            // Channel 0 is not selected, so its floating area stays off.
            Assert.False(CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(0).GetFuncSetting());

            // floating and reduced resolution on one channel conflict
            CMainWindowViewModel.DbReducedFunc[1] = true;
            // Floating and reduced resolution both on for channel 1 make the check fail.
            Assert.False(new CFunctionLimitation().CheckFunctionLimitation("CFltBlankingViewModel"));
            Assert.Contains(Resources.WarMess_Func_Float_Redeced, Messages);

            // across channels: floating beams must exceed the allowed beams and fit the zone
            CMainWindowViewModel.DbReducedFunc[1] = false;
            CMainWindowViewModel.DstrFltBeams[1] = "1";
            // One floating beam is not more than the one allowed beam, so the check fails.
            Assert.False(new CFunctionLimitation().CheckFunctionLimitation("CSettingListViewModel"));
            Assert.Contains(Resources.WarZone_Flt_Beam_Large_Than_Allow_Beam, Messages);
            CMainWindowViewModel.DstrFltBeams[1] = "3";
            // The zone is now beams 1 to 3, a span of 3 - 1 = 2, smaller than the 3 floating
            // beams.
            DclFlt.SetHighestLvBeam("3");
            Assert.False(new CFunctionLimitation().CheckFunctionLimitation("CSettingListViewModel"));
            Assert.Contains(Resources.WarZone_Flt_Beam_Small_Than_Area_Beam, Messages);
        }

        // ---- the limitation rules under the pages' confirm ----

        [Fact]
        public void FloatingMonitoringChoicesListWithoutTheLockoutDisabledCode()
        {
            // LOCKOUT_DISABLED is still a valid setting (used further down) but is not offered in
            // the list.
            Assert.Equal(new[] { EFltMonFuncSetting.DISABLED, EFltMonFuncSetting.LOCKOUT, EFltMonFuncSetting.FIX_BLANKING_ZONE_DISABLED },
                CFltMonFuncInfo.Create().Select(DclInfo => DclInfo.DeMonFuncType).ToArray());
        }

        [Fact]
        public void FixConfirmRefusesOverlapsAndZonesMadeOnlyOfAllowedBeams()
        {
            Reset(1, 0);
            // Zone 1 covers beams 3-5, so zone 2 as 5-8 shares beam 5.
            Fix(0, 0, 3, 5);
            ConfirmFix("2", 5, 8);
            Assert.Contains(Resources.WarMess_Fix_Zone_Overlapped, Messages);
            Assert.False(CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(0).GetFuncSetting());

            // Beams 6-7 with one allowed beam at each end leave no beam that is really blanked.
            ConfirmFix("2", 6, 7, EAllowBeamSetting.ALLOW_BEAM_1, EAllowBeamSetting.ALLOW_BEAM_1);
            Assert.Contains(Resources.WarMess_Fix_All_Allow_Beams, Messages);

            // Zone 1 (3-5) now allows its top beam and zone 2 (6-9) its bottom beam, and the two
            // zones touch between beams 5 and 6.
            CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(0).SetUpperLvAllowBeamSetting(EAllowBeamSetting.ALLOW_BEAM_1);
            ConfirmFix("2", 6, 9, EAllowBeamSetting.ALLOW_BEAM_1);
            Assert.Contains(Resources.WarMess_Fix_Adjacent_Allow_Beams, Messages);
            Assert.False(CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(0).GetFuncSetting());

            // An upper warning zone of 4 beams covers 13-16, so 12-14 overlaps it, while 7-9
            // touches no zone and is accepted.
            Warn(0, EWarningZoneType.ENABLED_UPPER, 4);
            ConfirmFix("2", 12, 14);
            Assert.Contains(Resources.WarMess_Fix_Warn_Overlapped, Messages);
            ConfirmFix("2", 7, 9);
            Assert.True(CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(0).GetFuncSetting());
        }

        [Fact]
        public void ZonesMayNotMaskEveryBeamOfEveryChannel()
        {
            Reset(2, 0);
            // Channel 1 is fully blanked, so masking all of channel 0 as well would leave no free
            // beam on any channel.
            Fix(1, 0, 1, BEAMS);
            ConfirmFix("1", 1, BEAMS);
            Assert.Contains(Resources.WarMess_Fix_Warn_All_Beams, Messages);
            Assert.False(CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(0).GetFuncSetting());

            // Channel 1 is now covered by a full warning zone instead, and the same rule counts
            // warning zones; channel 0's warning zone stays disabled.
            Warn(1, EWarningZoneType.ENABLED_LOWER, BEAMS);
            CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(1).SetFuncSetting(false);
            ConfirmWarn(EWarningZoneType.ENABLED_UPPER, 1, BEAMS);
            Assert.Contains(Resources.WarMess_Warn_Zone_All_Beams, Messages);
            Assert.Equal(EWarningZoneType.DISABLED, CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(0).GetWarningZoneType());

            // another channel with free beams leaves the selected channel free to mask all of its own
            Warn(1, EWarningZoneType.ENABLED_LOWER, 3);
            // With only 3 of channel 1's beams covered, channel 0 may now cover all 16.
            ConfirmFix("1", 1, BEAMS);
            Assert.True(CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(0).GetFuncSetting());
        }

        [Fact]
        public void WithFloatingOnTheFloatingZoneFollowsTheFreeBeamsAndMustStayOneRun()
        {
            Reset(1, 0);
            // Two floating beams on channel 0; after a fixed zone of beams 1-3, the floating area
            // becomes the free run 4-16.
            CMainWindowViewModel.DbFltFunc[0] = true;
            CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(0).SetBeamsNum("2");
            CFltBlanking DclFlt = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(0);

            ConfirmFix("1", 1, 3);
            Assert.Equal("4", DclFlt.GetLowestLvBeam());
            Assert.Equal("16", DclFlt.GetHighestLvBeam());

            // An upper warning of 13-16 lowers the floating area's top to 12.
            ConfirmWarn(EWarningZoneType.ENABLED_UPPER, 13, BEAMS);
            Assert.Equal("12", DclFlt.GetHighestLvBeam());

            // A zone of 7-8 would split the free beams into 4-6 and 9-12, two runs, so it is
            // refused.
            ConfirmFix("2", 7, 8);
            Assert.Contains(Resources.WarMess_Floating_Zone_Discontinusly, Messages);
            Assert.False(CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(0).GetFuncSetting());

            // With 9 floating beams, a zone of beam 4 alone leaves 5-12, a span of 12 - 5 = 7,
            // which is less than 9.
            DclFlt.SetBeamsNum("9");
            ConfirmFix("2", 4, 4);
            Assert.Contains(Resources.WarZone_Flt_Beam_Small_Than_Area_Beam, Messages);

            // With reduced resolution instead of floating, the new warning is refused and the
            // earlier beam count of 4 stays.
            CMainWindowViewModel.DbFltFunc[0] = false;
            CMainWindowViewModel.DbReducedFunc[0] = true;
            ConfirmWarn(EWarningZoneType.ENABLED_UPPER, 15, BEAMS);
            Assert.Contains(Resources.WarMess_Resolution_All_Beams, Messages);
            Assert.Equal("4", CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(0).GetWarningZoneBeamNum());
        }

        [Fact]
        public void AllChannelChecksReadEachChannelsOwnSettings()
        {
            // channel 0 selected and clean; the conflicts sit on channels 1 and 2
            Reset(3, 0);
            // One instance is reused across each Reset, and every call reads the settings current
            // at that moment.
            CFunctionLimitation DclLimit = new CFunctionLimitation();

            // The pre-reset setting takes no channel, yet its conflict with a fixed zone on
            // channel 2 is found although channel 0 is selected.
            CMainWindowViewModel.DclSettingParameter.GetPreReset().SetPreResetFunc(true);
            Fix(2, 1, 4, 6);
            DclLimit.CheckFunctionLimitation("CSettingListViewModel");
            Assert.Contains(Resources.WarMess_Func_Prereset_Fix, Messages);

            Reset(3, 0);
            Fix(1, 0, 4, 6);
            CMainWindowViewModel.DbReducedFunc[1] = true;
            DclLimit.CheckFunctionLimitation("CSettingListViewModel");
            Assert.Contains(Resources.WarMess_Func_Fix_Redeced, Messages);

            Reset(3, 0);
            CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting = true;
            CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbDynamicMutFunc = true;
            CMainWindowViewModel.DbFltFunc[2] = true;
            DclLimit.CheckFunctionLimitation("CSettingListViewModel");
            Assert.Contains(Resources.WarMess_Func_Mut_Dynamic_Float, Messages);

            Reset(3, 0);
            CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting = true;
            // Channel 1 reports SSM_LOCKOUTENABLE and uses LOCKOUT_DISABLED floating monitoring
            // while muting is on.
            CMainWindowViewModel.DclAppInfo.DeSensorVer[1] = ESensorVer.SSM_LOCKOUTENABLE;
            CMainWindowViewModel.DbFltFunc[1] = true;
            CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(1).SetFltMonFuncSetting(EFltMonFuncSetting.LOCKOUT_DISABLED);
            DclLimit.CheckFunctionLimitation("CSettingListViewModel");
            Assert.Contains(Resources.WarMess_Func_Muting_Flt_Lockout_Disable, Messages);

            // a disabled warning zone is no zone: reduced resolution is free beside it
            Reset(3, 0);
            CMainWindowViewModel.DbReducedFunc[2] = true;
            // Reset leaves channel 2's warning zone disabled, so reduced resolution there is
            // allowed.
            Assert.False(DclLimit.IsIllegalReducedResolution(2));
            DclLimit.CheckFunctionLimitation("CSettingListViewModel");
            Assert.DoesNotContain(Resources.WarMess_Func_Reduced_Warning, Messages);
            Warn(2, EWarningZoneType.ENABLED_LOWER, 2);
            // A 2-beam lower warning zone on the same channel makes it illegal.
            Assert.True(DclLimit.IsIllegalReducedResolution(2));
            DclLimit.CheckFunctionLimitation("CSettingListViewModel");
            Assert.Contains(Resources.WarMess_Func_Reduced_Warning, Messages);
        }

        [Fact]
        public void SettingCheckComparesTheBottomFloatingAreaWithItsOwnReadText()
        {
            Reset(1, 0);
            CSettingParameter DclParam = CMainWindowViewModel.DclSettingParameter;
            // The current settings are held for channel 0 and the PNP/NPN text is copied into
            // CIFUData, after which CheckParameter reports no difference.
            new CSettingParameterCtrl().HoldNewData(DclParam, 0);
            CIFUData.DstrPnpNpnFunc = DclParam.GetPnpNpnSelectionSetting().GetDataText();
            CSettingParameterInfo DclInfo = new CSettingParameterInfo();
            DclInfo.SetSettingParameter(DclParam);
            Assert.True(DclInfo.CheckParameter(1, false, 0));

            // Changing only GetFltBlanking_3 makes the check fail, so that area is compared
            // against its own held text.
            DclParam.GetFltBlanking_3(0).SetBeamsNum("5");
            Assert.False(DclInfo.CheckParameter(1, false, 0));
        }

        // ---- the zone-beam rules ----

        [Fact]
        public void ZoneBeamsCombineOverlapAndCoverage()
        {
            // CZoneBeams(bottom, top, total): 1-3 and 3-5 share beam 3, while 1-3 and 4-8 share
            // nothing.
            CZoneBeams DclLow = new CZoneBeams(1, 3, 8);
            CZoneBeams DclMid = new CZoneBeams(3, 5, 8);
            Assert.True(DclLow.IsOverlapping(DclMid));
            Assert.False(DclLow.IsOverlapping(new CZoneBeams(4, 8, 8)));
            // A bottom above the top (5 to 4) gives an empty zone, as does the one-argument
            // constructor.
            Assert.True(new CZoneBeams(5, 4, 8).IsNonBeamsArea());

            // Merge joins the coverage: 1-3 plus 4-8 covers all 8 beams.
            DclLow.Merge(new CZoneBeams(4, 8, 8));
            Assert.True(DclLow.IsAllBeamsArea());
            Assert.False(DclMid.IsAllBeamsArea());
            Assert.True(new CZoneBeams(8).IsNonBeamsArea());

            // warning zones count from the upper or lower end; disabled is empty
            CWarningZoneBeams DclUpper = new CWarningZoneBeams(EWarningZoneType.ENABLED_UPPER, 2, 8);
            // Upper 2 of 8 is beams 7-8, and lower 2 is beams 1-2.
            Assert.True(DclUpper.IsOverlapping(new CZoneBeams(7, 7, 8)));
            Assert.False(DclUpper.IsOverlapping(new CZoneBeams(1, 6, 8)));
            Assert.True(new CWarningZoneBeams(EWarningZoneType.ENABLED_LOWER, 2, 8).IsOverlapping(new CZoneBeams(2, 2, 8)));
            Assert.True(new CWarningZoneBeams(EWarningZoneType.DISABLED, 5, 8).IsNonBeamsArea());

            // muting zones come from the per-beam text list: "0" is off, anything else on
            CMutZoneBeams DclMut = new CMutZoneBeams(new List<string> { "0", "1", "x", "0" }, 4);
            // Entry index 2 is "x", so beam 3 is on; beam 4 is "0", so it is off.
            Assert.True(DclMut.IsOverlapping(new CZoneBeams(3, 3, 4)));
            Assert.False(DclMut.IsOverlapping(new CZoneBeams(4, 4, 4)));
        }

        [Fact]
        public void OffBeamsMustFormOneRun()
        {
            int DiTop = -1, DiBottom = -1;
            // Zone 1 of 5 leaves the off beams 2-5 as one run, returned as top 5 and bottom 2.
            Assert.True(new CZoneBeams(1, 1, 5).IsOffBeamsSequential(ref DiTop, ref DiBottom));
            Assert.Equal((5, 2), (DiTop, DiBottom));

            CZoneBeams DclEnds = new CZoneBeams(1, 1, 5);
            DclEnds.Merge(new CZoneBeams(4, 5, 5));
            // Zones 1 and 4-5 leave beams 2-3, so top 3 and bottom 2.
            Assert.True(DclEnds.IsOffBeamsSequential(ref DiTop, ref DiBottom));
            Assert.Equal((3, 2), (DiTop, DiBottom));

            // Zone 3 splits the off beams into 1-2 and 4-5, two runs.
            Assert.False(new CZoneBeams(3, 3, 5).IsOffBeamsSequential(ref DiTop, ref DiBottom));
            // Having no off beams still counts as one run, with 0 for both ends.
            Assert.True(new CZoneBeams(1, 5, 5).IsOffBeamsSequential(ref DiTop, ref DiBottom));
            Assert.Equal((0, 0), (DiTop, DiBottom));
        }

        [Fact]
        public void FixedAndFloatingZoneAllowanceRules()
        {
            // a zone no larger than its allowed beams at both ends is all allowance
            Assert.True(new CFixZoneBeams(3, 4, 16, 1, 1).IsAllAllowanceBeams());
            Assert.False(new CFixZoneBeams(3, 5, 16, 1, 1).IsAllAllowanceBeams());

            // touching zones may not both allow beams at the shared edge, in either order
            CFixZoneBeams DclLower = new CFixZoneBeams(3, 5, 16, 0, 1);
            // Zone 3-5 allows its top and zone 6-8 its bottom at the shared edge. Zone 7-8 doesn't
            // touch 3-5, and 6-8 allowing only its top doesn't meet it.
            Assert.True(DclLower.IsAdjacentAllowanceBemas(new CFixZoneBeams(6, 8, 16, 1, 0)));
            Assert.True(new CFixZoneBeams(6, 8, 16, 1, 0).IsAdjacentAllowanceBemas(DclLower));
            Assert.False(DclLower.IsAdjacentAllowanceBemas(new CFixZoneBeams(7, 8, 16, 1, 0)));
            Assert.False(DclLower.IsAdjacentAllowanceBemas(new CFixZoneBeams(6, 8, 16, 0, 1)));

            // floating beams must exceed the allowed beams and fit in the zone (top - bottom)
            Assert.True(new CFloatingZoneBeams(2, 6, 3, 2, 16).IsFltBeamsLargeThanAllowableBeams());
            Assert.False(new CFloatingZoneBeams(2, 6, 2, 2, 16).IsFltBeamsLargeThanAllowableBeams());
            // The span 6 - 2 = 4 fits 4 floating beams but not 5.
            Assert.True(new CFloatingZoneBeams(2, 6, 4, 0, 16).IsFltAreaBeamsLargeThanFltBeams());
            Assert.False(new CFloatingZoneBeams(2, 6, 5, 0, 16).IsFltAreaBeamsLargeThanFltBeams());
        }
    }
}
