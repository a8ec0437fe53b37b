/*
 * Validates the combinations of safety functions in the shared settings held on
 * CMainWindowViewModel. The caller passes the name of the screen being edited, and that name
 * decides which pairwise rules run and whether they cover every connected channel or only the
 * selected one. When every rule passes, CheckFunctionLimitation also writes each channel's
 * floating blanking or reduced resolution choice and beam count into the floating blanking record
 * for area 0. The public IsIllegal* queries answer "is this combination forbidden" for single
 * features, reusing the private getters and Check* rules with their result inverted. Nothing is
 * cached, so every call re-reads the current settings.
 */
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using System;

namespace SDManager2.ViewModels.Parameter
{
    /// <summary>
    /// 機能間の組み合わせ制約を管理するクラス
    /// </summary>
    public class CFunctionLimitation
    {
        /// <summary>
        /// 開始にも再開にも用いられる機能を示す
        /// </summary>
        public enum EStartRestart
        {
            /// <summary>
            /// Startに関する挙動を使用することを示す
            /// </summary>
            eStartInterlock,
            /// <summary>
            /// Restartに関する挙動を使用することを示す
            /// </summary>
            eRestartInterlock
        };

        /// <summary>
        /// 機能の組み合わせ設定が正しいかチェックする
        /// </summary>
        /// <param name="DstrCurrentViewModel">現在表示中のViewModel</param>
        /// <returns>正しければTrueを返却する</returns>
        public bool CheckFunctionLimitation(String DstrCurrentViewModel)
        {
            // Starts true and is only ever cleared, so one failing rule makes the whole call
            // return false while the later rules still run and can add their own warnings.
            bool DbResult = true;

            // True only for the settings list screen; it widens every per-channel rule from the
            // selected channel to channels 0 through DiConnection-1. Any other name, including the
            // empty string, keeps the rules on DISelectChannel alone. A null name throws
            // NullReferenceException on the first Equals.
            bool DbIsAllCh = false;
            if ((DstrCurrentViewModel.Equals("CSettingListViewModel")))
            {
                DbIsAllCh = true;
            }

            //<Interlock, Prereset>の組み合わせをチェック
            if ( (DstrCurrentViewModel.Equals("CPreResetViewModel"))
               || (DstrCurrentViewModel.Equals("CInterlockEDMViewModel"))
               || (DstrCurrentViewModel.Equals("CMutOverrideViewModel"))
               || (DstrCurrentViewModel.Equals("CSettingListViewModel")))
            {
                // This rule has no channel argument because interlock, prereset and muting are
                // single global settings rather than per-channel ones.
                if (!CheckInterlockPrereset())
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_Intelock_Prereset);
                    DbResult = false;
                }
            }

            //<Prereset, FxiedBlanking>の組み合わせをチェック
            if ( (DstrCurrentViewModel.Equals("CPreResetViewModel"))
               || (DstrCurrentViewModel.Equals("CFixBlankingViewModel"))
               || (DstrCurrentViewModel.Equals("CSettingListViewModel")))
            {
                // Each failing rule sends its own resource message to the shared warning view
                // model, so several messages can be raised in one call; no rule stops the rules
                // after it.
                if (!CheckPreresetFix(DbIsAllCh))
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_Prereset_Fix);
                    DbResult = false;
                }
            }

            //<Prereset, FloatingBlanking>の組み合わせをチェック
            if ( (DstrCurrentViewModel.Equals("CPreResetViewModel"))
               || (DstrCurrentViewModel.Equals("CFltBlankingViewModel"))
               || (DstrCurrentViewModel.Equals("CSettingListViewModel")))
            {
                if (!CheckPreresetFlt(DbIsAllCh))
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_Prereset_Float);
                    DbResult = false;
                }
            }

            //<Prereset, MutingOverride>の組み合わせをチェック
            if ( (DstrCurrentViewModel.Equals("CPreResetViewModel"))
               || (DstrCurrentViewModel.Equals("CMutOverrideViewModel"))
               || (DstrCurrentViewModel.Equals("CSettingListViewModel")))
            {

                // Like the interlock rule, this one reads only global settings, so DbIsAllCh is
                // not passed.
                if (!CheckPreresetMut())
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_Prereset_Muting);
                    DbResult = false;
                }
            }

            //<MutingOverride, ReducedResolution>の組み合わせをチェック
            if ( (DstrCurrentViewModel.Equals("CMutOverrideViewModel"))
               || (DstrCurrentViewModel.Equals("CReducedResolutionViewModel"))
               || (DstrCurrentViewModel.Equals("CSettingListViewModel")))
            {
                // Muting is a global switch but reduced resolution is stored per channel in
                // DbReducedFunc, so the channel range applies only to the reduced side.
                if (!CheckMutReducedResolution(DbIsAllCh))
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_Muting_Reduced);
                    DbResult = false;
                }
            }

            //<MutingOverride, FloatingFieldMonitoring>の組み合わせをチェック
            if ( (DstrCurrentViewModel.Equals("CMutOverrideViewModel"))
               || (DstrCurrentViewModel.Equals("CFltBlankingViewModel"))
               || (DstrCurrentViewModel.Equals("CSettingListViewModel")))
            {
                // Runs for both the muting screen and the floating blanking screen because the
                // lockout-disabled state lives on the floating side while muting lives on the
                // other.
                if (!CheckMutingFltMonitorLockoutDisable(DbIsAllCh))
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_Muting_Flt_Lockout_Disable);
                    DbResult = false;
                }
            }

            //<MutingOverride, FloatingBlanking>の組み合わせをチェック
            if ( (DstrCurrentViewModel.Equals("CMutOverrideViewModel"))
               || (DstrCurrentViewModel.Equals("CFltBlankingViewModel"))
               || (DstrCurrentViewModel.Equals("CSettingListViewModel")))
            {
                // Shares the screen list of the rule above but tests the dynamic muting flag
                // instead of the lockout state.
                if (!CheckDynamicMutFlt(DbIsAllCh))
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_Mut_Dynamic_Float);
                    DbResult = false;
                }
            }

            //<MutingOverride, WarningZone>の組み合わせをチェック
            if ( (DstrCurrentViewModel.Equals("CMutOverrideViewModel"))
               || (DstrCurrentViewModel.Equals("CWarningZoneViewModel"))
               || (DstrCurrentViewModel.Equals("CSettingListViewModel")))
            {
                // Warning zones are read per channel, while muting and dynamic muting are global,
                // so a single channel with a zone enabled is enough to fail.
                if (!CheckDynamicMutWarning(DbIsAllCh))
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_Mut_Dynamic_Warning);
                    DbResult = false;
                }
            }

            //<ReducedResolution, Fix>の組み合わせをチェック
            if (   (DstrCurrentViewModel.Equals("CFixBlankingViewModel"))
                || (DstrCurrentViewModel.Equals("CReducedResolutionViewModel"))
                || (DstrCurrentViewModel.Equals("CSettingListViewModel")))
            {
                // Runs for the fixed blanking and reduced resolution screens and for the settings
                // list.
                if (!CheckFixReducedResolution(DbIsAllCh))
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_Fix_Redeced);
                    DbResult = false;
                }
            }

            //<ReducedResolution, Flt>の組み合わせをチェック
            if ((DstrCurrentViewModel.Equals("CFltBlankingViewModel"))
               || (DstrCurrentViewModel.Equals("CReducedResolutionViewModel"))
               || (DstrCurrentViewModel.Equals("CSettingListViewModel"))
               || (DstrCurrentViewModel.Equals("")))
            {
                // This is the only rule that also runs for an empty screen name, and the empty
                // name is also what triggers the single-channel record update after the rules.
                // With an empty name, this is the only check made before that update.
                if (!CheckFltReducedResolution(DbIsAllCh))
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_Float_Redeced);
                    DbResult = false;
                }
            }

            //<ReducedResolution, Warning>の組み合わせをチェック
            if ((DstrCurrentViewModel.Equals("CWarningZoneViewModel"))
               || (DstrCurrentViewModel.Equals("CReducedResolutionViewModel"))
               || (DstrCurrentViewModel.Equals("CSettingListViewModel")))
            {
                if (!CheckReducedResolutionWarning(DbIsAllCh))
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_Func_Reduced_Warning);
                    DbResult = false;
                }
            }

            //チェックに成功したので、ビームを更新
            if (DbResult)
            {
                // The all-channel write happens only for the settings list. Screens named by their
                // own view model write nothing here, and an empty name is handled by the block
                // further down.
                if (DbIsAllCh)
                {
                    // Goes through channels in order and stops at the first channel whose beam
                    // count is rejected. Channels before it have already been written, and the
                    // rejected channel has also been written before its values are checked.
                    for (int iChannel = 0; iChannel < CMainWindowViewModel.DclAppInfo.DiConnection; ++iChannel)
                    {
                        // Area 0 of the floating blanking settings is the one record that holds
                        // the mode and the beam count for both floating blanking and reduced
                        // resolution.
                        CFltBlanking cFlt = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(iChannel);
                        // Floating only selects SEQ_BEAM with the floating beam string, and
                        // reduced only selects REDUCED_RESOLUTION with the reduced beam string.
                        // The rules above have already rejected the case where both are on, so the
                        // else branch here covers only the case where neither is on.
                        if (CMainWindowViewModel.DbFltFunc[iChannel] && (!CMainWindowViewModel.DbReducedFunc[iChannel]))
                        {
                            cFlt.SetFuncSetting(true);
                            cFlt.SetFuncMode(EFuncMode.SEQ_BEAM);
                            cFlt.SetBeamsNum(CMainWindowViewModel.DstrFltBeams[iChannel]);
                        }
                        else if ((!CMainWindowViewModel.DbFltFunc[iChannel]) && CMainWindowViewModel.DbReducedFunc[iChannel])
                        {
                            cFlt.SetFuncSetting(true);
                            cFlt.SetFuncMode(EFuncMode.REDUCED_RESOLUTION);
                            cFlt.SetBeamsNum(CMainWindowViewModel.DstrReducedBeams[iChannel]);
                        }
                        else
                        {//上記3パターン以外は方法設定していないことが確定なので、Falseを代入
                            // With neither mode chosen, the function is switched off, and the beam
                            // checks below are skipped for this channel.
                            cFlt.SetFuncSetting(false);
                        }

                        //ビーム数が警告ゾーンで許可されているビーム数以下、またはエリア内ビーム数を超えていたら、セット処理を中止する
                        //一応途中処理に影響があるので、ビーム数はセット処理後に算出できるようにしておく
                        if (cFlt.GetFuncSetting())
                        {
                            // The counts are stored as strings, and int.Parse throws
                            // FormatException on text that is not a number or is empty, so these
                            // strings must already hold whole numbers.
                            int iAllowBeam = int.Parse(cFlt.GetAllowBeamsNum());//許可ビーム数

                            // The beam count must be strictly greater than the allowed count. For
                            // example, an allowed count of 2 rejects 1 or 2 beams and accepts 3.
                            if (int.Parse(cFlt.GetBeamsNum()) <= iAllowBeam)
                            {
                                DbResult = false;
                                CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarZone_Flt_Beam_Large_Than_Allow_Beam);
                                break;
                            }

                            // The area width is the highest beam level minus the lowest. With
                            // highest 10 and lowest 4 the width is 6, so 6 beams pass and 7 fail
                            // the check below.
                            int iAreaBeam = int.Parse(cFlt.GetHighestLvBeam()) -
                                            int.Parse(cFlt.GetLowestLvBeam());//エリア内ビーム数
                            // Both limits together mean a count passes only when it is above the
                            // allowed number and at most the area width, so 3 to 6 in the example
                            // above.
                            if (int.Parse(cFlt.GetBeamsNum()) > iAreaBeam)
                            {
                                DbResult = false;
                                CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarZone_Flt_Beam_Small_Than_Area_Beam);
                                break;
                            }
                        }
                    }
                }
            }

            //フロートの設定（再設定を含む）が行われない場合（つまり記録できるのは1-chのみ）
            if (DbResult) {
                // The empty screen name updates only the selected channel, without the
                // allowed-count and area-width tests that the settings list path applies.
                if (DstrCurrentViewModel.Equals("")) {
                //変更されたビームを記録する
                int iChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                // Uses the same three-way choice as the all-channel loop above, but for the one
                // channel in DISelectChannel.
                CFltBlanking cFlt = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(iChannel);
                if (CMainWindowViewModel.DbFltFunc[iChannel] && (!CMainWindowViewModel.DbReducedFunc[iChannel])) {
                    cFlt.SetFuncSetting(true);
                    cFlt.SetFuncMode(EFuncMode.SEQ_BEAM);
                    cFlt.SetBeamsNum(CMainWindowViewModel.DstrFltBeams[iChannel]);
                }
                else if ((!CMainWindowViewModel.DbFltFunc[iChannel]) && CMainWindowViewModel.DbReducedFunc[iChannel]) {
                    cFlt.SetFuncSetting(true);
                    cFlt.SetFuncMode(EFuncMode.REDUCED_RESOLUTION);
                    cFlt.SetBeamsNum(CMainWindowViewModel.DstrReducedBeams[iChannel]);
                }
                else {//上記3パターン以外は方法設定していないことが確定なので、Falseを代入
                    cFlt.SetFuncSetting(false);
                }

                }
            }
            // True means every rule ran for this screen passed and, where relevant, the floating
            // record has been written. False means at least one warning was raised.
            return DbResult;
        }

        /// <summary>
        /// <Interlock, Prereset>の組み合わせが正しいかをチェック
        /// <note>
        /// Interlock実行中のPreresetはどの機能が有効でも正しくないケースのため、
        /// Preresetが有効→Interlockを実行させない、のみをチェックする
        /// </note>
        /// </summary>
        /// <returns>組み合わせに問題なければ、trueを返却する</returns>
        private bool CheckInterlockPrereset()
        {
            // The pair is judged without looking at any channel, because both interlock and
            // prereset are single settings.
            bool DbResult = true;

            //Startを調べる
            CInterlockSetting cInterlockSetting = CMainWindowViewModel.DclSettingParameter.GetInterlockSetting();
            CPreReset cPreReset = CMainWindowViewModel.DclSettingParameter.GetPreReset();
            CMutFunc cMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            bool DbInterlock = false;
            // With muting on, only the two mute-specific interlock flags count; with muting off,
            // only the plain start and restart flags count. The getInterlock helper below makes
            // the same split for one flag at a time.
            if (cMutFunc.DbMutSetting)
            {
                if (cInterlockSetting.DbStartMuteInterlock
                    || cInterlockSetting.DbRestartMuteInterlock)
                { DbInterlock = true; }
            }
            else
            {
                if (cInterlockSetting.DbStartInterlock
                    || cInterlockSetting.DbRestartInterlock)
                { DbInterlock = true; }
            }


            // Fails only when some interlock flag is on together with prereset. Prereset alone, or
            // interlock alone, passes.
            bool DbPrereset = cPreReset.GetPreResetFunc();
            if (DbInterlock)
            {
                if (DbPrereset)
                {
                    DbResult = false;
                }
            }

            return DbResult;
        }

        /// <summary>
        /// <Prereset, FixedBlanking>の組み合わせが正しいかをチェック
        /// </summary>
        /// <param name="DbIsAllCh">全チャンネル設定の場合はtrue、それ以外はfalse</param>
        /// <returns>組み合わせに問題なければ、trueを返却する</returns>
        private bool CheckPreresetFix(bool DbIsAllCh)
        {
            bool DbResult = true;

            // The range logic repeated in the channel rules: with DbIsAllCh true and DiConnection
            // 3, indexes 0, 1 and 2 are checked; otherwise only the selected channel, say 1, is
            // checked as the range from 1 to 2. A DiConnection of 0 checks nothing and passes.
            int iSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int iChannel = CMainWindowViewModel.DclAppInfo.DiConnection;

            int iStart;
            int iEnd;
            if(DbIsAllCh)
            {
                iStart = 0;
                iEnd = iChannel;
            }
            else
            {
                iStart = iSelectChannel;
                iEnd = iSelectChannel + 1;
            }

            for (int iIndex = iStart; iIndex < iEnd; ++iIndex)
            {
                // Prereset is one global object, so reading it again on each pass gives the same
                // value every time.
                CPreReset cPreReset = CMainWindowViewModel.DclSettingParameter.GetPreReset();
                CFixBlanking cFix0 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(iIndex);
                CFixBlanking cFix1 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(iIndex);
                CFixBlanking cFix2 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(iIndex);

                bool DbPrereset = cPreReset.GetPreResetFunc();

                bool DbFix = true;
                // A channel counts as using fixed blanking when any of its three areas has the
                // function on.
                if ((cFix0.GetFuncSetting())
                  || (cFix1.GetFuncSetting())
                  || (cFix2.GetFuncSetting()))
                {
                    DbFix = true;
                }
                else
                {
                    DbFix = false;
                }

                // The first channel that has both prereset and a fixed area stops the loop, so the
                // result reflects only whether such a channel exists.
                if (DbPrereset)
                {
                    if (DbFix) {
                        DbResult = false;
                        break;
                    }
                }
            }

            return DbResult;
        }

        /// <summary>
        /// <Prereset, FloatingBlanking>の組み合わせが正しいかをチェック
        /// </summary>
        /// <param name="DbIsAllCh">全チャンネル設定の場合はtrue、それ以外はfalse</param>
        /// <returns>組み合わせに問題なければ、trueを返却する</returns>
        private bool CheckPreresetFlt(bool DbIsAllCh)
        {
            bool DbResult = true;

            int iSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int iChannel = CMainWindowViewModel.DclAppInfo.DiConnection;

            int iStart;
            int iEnd;
            if (DbIsAllCh)
            {
                iStart = 0;
                iEnd = iChannel;
            }
            else
            {
                iStart = iSelectChannel;
                iEnd = iSelectChannel + 1;
            }

            for (int iIndex = iStart; iIndex < iEnd; ++iIndex)
            {
                CPreReset cPreReset = CMainWindowViewModel.DclSettingParameter.GetPreReset();
                
                bool DbPrereset = cPreReset.GetPreResetFunc();

                // Floating blanking use is read from the per-channel flag array on the main view
                // model, not from the floating blanking settings object.
                bool DbFlt = CMainWindowViewModel.DbFltFunc[iIndex];

                if (DbPrereset)
                {
                    if (DbFlt)
                    {
                        DbResult = false;
                        //全チャンネル対象なので、チャンネル回数分、警告が発出されるため、中止
                        break;
                    }
                }
            }

            return DbResult;
        }

        /// <summary>
        /// <Prereset, MutingOverride>の組み合わせが正しいかをチェック
        /// </summary>
        /// <returns>組み合わせに問題なければ、trueを返却する</returns>
        private bool CheckPreresetMut()
        {
            bool DbResult = true;

            CPreReset cPreReset = CMainWindowViewModel.DclSettingParameter.GetPreReset();
            CMutFunc cMut = CMainWindowViewModel.DclSettingParameter.GetMutFunc();

            bool DbPrereset = cPreReset.GetPreResetFunc();

            // Both values are global, so this fails exactly when prereset and muting are both on.
            bool DbMut = cMut.DbMutSetting;

            if (DbPrereset)
            {
                if (DbMut) {
                    DbResult = false;
                }
            }

            return DbResult;
        }

        /// <summary>
        /// <MutingOverride, ReducedResolution>の組み合わせが正しいかをチェック
        /// </summary>
        /// <param name="DbIsAllCh">全チャンネル設定の場合はtrue、それ以外はfalse</param>
        /// <returns>組み合わせに問題なければ、trueを返却する</returns>
        private bool CheckMutReducedResolution(bool DbIsAllCh)
        {
            bool DbResult = true;

            int iSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int iChannel = CMainWindowViewModel.DclAppInfo.DiConnection;

            int iStart;
            int iEnd;
            if (DbIsAllCh)
            {
                iStart = 0;
                iEnd = iChannel;
            }
            else
            {
                iStart = iSelectChannel;
                iEnd = iSelectChannel + 1;
            }

            for (int iIndex = iStart; iIndex < iEnd; ++iIndex)
            {
                // The variable name says prereset, but the object returned is the muting settings,
                // and its DbMutSetting is what takes part in the test below.
                CMutFunc cPreReset = CMainWindowViewModel.DclSettingParameter.GetMutFunc();

                bool DbPrereset = cPreReset.DbMutSetting;
                bool DbFlt = CMainWindowViewModel.DbReducedFunc[iIndex];

                // Fails at the first channel in range with reduced resolution on while muting is
                // on.
                if (DbPrereset)
                {
                    if (DbFlt)
                    {
                        DbResult = false;
                        //全チャンネル対象なので、チャンネル回数分、警告が発出されるため、中止
                        break;
                    }
                }
            }

            return DbResult;
        }

        /// <summary>
        /// <MutingOverride, FloatingFieldMonitoring>の組み合わせが正しいかをチェック
        /// </summary>
        /// <param name="DbIsAllCh">全チャンネル設定の場合はtrue、それ以外はfalse</param>
        /// <returns>組み合わせに問題なければ、trueを返却する</returns>
        private bool CheckMutingFltMonitorLockoutDisable(bool DbIsAllCh)
        {
            // Muting, read once before the loop, is a precondition: with muting off, every channel
            // passes whatever its floating settings are.
            bool DbResult =  true;

            int iSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            CMutFunc cMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            bool DbMutFunc = cMutFunc.DbMutSetting;

            bool DbFltReducedUse;
            int iChannel = CMainWindowViewModel.DclAppInfo.DiConnection;

            int iStart;
            int iEnd;
            if (DbIsAllCh)
            {
                iStart = 0;
                iEnd = iChannel;
            }
            else
            {
                iStart = iSelectChannel;
                iEnd = iSelectChannel + 1;
            }

            for (int iIndex = iStart; iIndex < iEnd; ++iIndex)
            {
                // The lockout rule applies to channels that use either floating blanking or
                // reduced resolution.
                if (CMainWindowViewModel.DbFltFunc[iIndex] || CMainWindowViewModel.DbReducedFunc[iIndex])
                {
                    DbFltReducedUse = true;
                }
                else
                {
                    DbFltReducedUse = false;
                }
                if (DbMutFunc)
                {
                    if (DbFltReducedUse)
                    {
                        // For this sensor version the lockout choice is read from that channel's
                        // area-0 floating record, and only the LOCKOUT_DISABLED value fails.
                        if (CMainWindowViewModel.DclAppInfo.DeSensorVer[iIndex] == ESensorVer.SSM_LOCKOUTENABLE)
                        {
                            CFltBlanking cFlt = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(iIndex);
                            EFltMonFuncSetting eFltMon = cFlt.GetFltMonFuncSetting();
                            if (eFltMon == EFltMonFuncSetting.LOCKOUT_DISABLED)
                            {
                                DbResult = false;
                                break;
                            }
                        }
                        else
                        {
                            // For every other sensor version the lockout-disabled flag comes from
                            // the shared floating blanking function settings, so one set flag
                            // fails the first channel in range that uses floating blanking or
                            // reduced resolution.
                            CFltBlankingFunc cFltFunc = CMainWindowViewModel.DclSettingParameter.GetFltBlankingFunc();
                            bool DbLockoutWriting = cFltFunc.GetLockoutDisabledByWriting();
                            if (DbLockoutWriting)
                            {
                                DbResult = false;
                                break;
                            }
                        }
                    }
                }
            }

            return DbResult;
        }

        /// <summary>
        /// <MutingOverride, FloatingBlanking>の組み合わせが正しいかをチェック
        /// </summary>
        /// <param name="DbIsAllCh">全チャンネル設定の場合はtrue、それ以外はfalse</param>
        /// <returns>組み合わせに問題なければ、trueを返却する</returns>
        private bool CheckDynamicMutFlt(bool DbIsAllCh)
        {
            // Fails when muting is on, dynamic muting is on, and at least one channel in range
            // uses floating blanking or reduced resolution.
            bool DbResult = true;

            int iSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            CMutFunc cMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            bool DbMutFunc = cMutFunc.DbMutSetting;

            bool DbFltReducedUse;
            int iChannel = CMainWindowViewModel.DclAppInfo.DiConnection;

            int iStart;
            int iEnd;
            if (DbIsAllCh)
            {
                iStart = 0;
                iEnd = iChannel;
            }
            else
            {
                iStart = iSelectChannel;
                iEnd = iSelectChannel + 1;
            }

            for (int iIndex = iStart; iIndex < iEnd; ++iIndex)
            {
                if (CMainWindowViewModel.DbFltFunc[iIndex] || CMainWindowViewModel.DbReducedFunc[iIndex])
                {
                    DbFltReducedUse = true;
                }
                else
                {
                    DbFltReducedUse = false;
                }
                if (DbMutFunc)
                {
                    if (DbFltReducedUse)
                    {
                        // Dynamic muting is a field of the global muting object, so once it is on,
                        // the first such channel decides the result.
                        bool DbDynamic = cMutFunc.DbDynamicMutFunc;
                        if (DbDynamic)
                        {
                            DbResult = false;
                            break;
                        }
                    }
                }
            }

            return DbResult;
        }

        /// <summary>
        /// <MutingOverride, WarningZone>の組み合わせが正しいかをチェック
        /// </summary>
        /// <param name="DbIsAllCh">全チャンネル設定の場合はtrue、それ以外はfalse</param>
        /// <returns>組み合わせに問題なければ、trueを返却する</returns>
        private bool CheckDynamicMutWarning(bool DbIsAllCh)
        {
            // The loop does not break here, but DbResult is never set back to true, so scanning
            // the remaining channels leaves the outcome unchanged.
            bool DbResult = true;

            int iSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int iChannel = CMainWindowViewModel.DclAppInfo.DiConnection;

            int iStart;
            int iEnd;
            if (DbIsAllCh)
            {
                iStart = 0;
                iEnd = iChannel;
            }
            else
            {
                iStart = iSelectChannel;
                iEnd = iSelectChannel + 1;
            }

            for (int iIndex = iStart; iIndex < iEnd; ++iIndex)
            {
                CMutFunc cMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();

                CWarningZoneFunc cWarningZoneFunc = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(iIndex);

                bool DbMutFunc = cMutFunc.DbMutSetting;

                bool DbWarningZone = false;
                // Any zone type other than DISABLED counts as the warning zone being in use on
                // that channel.
                if (cWarningZoneFunc.GetWarningZoneType() != EWarningZoneType.DISABLED)
                {
                    DbWarningZone = true;
                }

                if (DbMutFunc)
                {
                    if (DbWarningZone)
                    {
                        bool DbDynamic = cMutFunc.DbDynamicMutFunc;
                        // All three conditions must hold at once: muting on, dynamic muting on,
                        // and a warning zone enabled on the channel.
                        if (DbDynamic)
                        {
                            DbResult = false;
                        }
                    }
                }
            }

            return DbResult;
        }

        /// <summary>
        /// <ReducedResolution, FixBlanking>の組み合わせが正しいかをチェック
        /// </summary>
        /// <param name="DbIsAllCh">全チャンネル設定の場合はtrue、それ以外はfalse</param>
        /// <returns>組み合わせに問題なければ、trueを返却する</returns>
        private bool CheckFixReducedResolution(bool DbIsAllCh)
        {
            // Db records whether any fixed area is on, and DbFixFunc records whether floating
            // blanking or reduced resolution is on.
            bool DbResult = true;

            int iSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int iChannel = CMainWindowViewModel.DclAppInfo.DiConnection;
            bool Db;
            bool DbFixFunc;

            int iStart;
            int iEnd;
            if (DbIsAllCh)
            {
                iStart = 0;
                iEnd = iChannel;
            }
            else
            {
                iStart = iSelectChannel;
                iEnd = iSelectChannel + 1;
            }

            for (int iIndex = iStart; iIndex < iEnd; ++iIndex)
            {
                CFixBlanking cFix0 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(iIndex);
                CFixBlanking cFix1 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(iIndex);
                CFixBlanking cFix2 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(iIndex);

                if ((cFix0.GetFuncSetting())
                    || (cFix1.GetFuncSetting())
                    || (cFix2.GetFuncSetting()))
                {
                    Db = true;
                }
                else
                {
                    Db = false;
                }

                // This flag is true whenever reduced resolution is on, so the nested test below
                // depends only on whether fixed blanking and reduced resolution are both on.
                if (CMainWindowViewModel.DbFltFunc[iIndex] || CMainWindowViewModel.DbReducedFunc[iIndex])
                {
                    DbFixFunc = true;
                }
                else
                {
                    DbFixFunc = false;
                }

                // Floating blanking with fixed blanking passes this rule; only the reduced
                // resolution case fails.
                if (Db)
                {
                    if (DbFixFunc)
                    {
                        bool DbIsUseReduced = CMainWindowViewModel.DbReducedFunc[iIndex];
                        if (DbIsUseReduced)
                        {
                            DbResult = false;
                            break;
                        }
                    }
                }
            }

            return DbResult;
        }

        /// <summary>
        /// <FloatingBlanking, ReducedResolution>の組み合わせが正しいかをチェック
        /// </summary>
        /// <param name="DbIsAllCh">全チャンネル設定の場合はtrue、それ以外はfalse</param>
        /// <returns>組み合わせに問題なければ、trueを返却する</returns>
        private bool CheckFltReducedResolution(bool DbIsAllCh)
        {
            // Fails at the first channel in range where the floating and reduced flags are both
            // true. These are the two modes that share the area-0 floating record written in
            // CheckFunctionLimitation.
            bool DbResult = true;

            int iSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int iChannel = CMainWindowViewModel.DclAppInfo.DiConnection;

            int iStart;
            int iEnd;
            if (DbIsAllCh)
            {
                iStart = 0;
                iEnd = iChannel;
            }
            else
            {
                iStart = iSelectChannel;
                iEnd = iSelectChannel + 1;
            }

            for (int iIndex = iStart; iIndex < iEnd; ++iIndex)
            {
                bool DbFlt = CMainWindowViewModel.DbFltFunc[iIndex];
                bool DbReduced = CMainWindowViewModel.DbReducedFunc[iIndex];
                // Either flag on its own passes.
                if (DbFlt)
                {
                    if (DbReduced)
                    {
                        DbResult = false;
                        break;
                    }
                }
            }

            return DbResult;
        }

        /// <summary>
        /// <ReducedResolution, Warning>の組み合わせが正しいかをチェック
        /// </summary>
        /// <param name="DbIsAllCh">全チャンネル設定の場合はtrue、それ以外はfalse</param>
        /// <returns>組み合わせに問題なければ、trueを返却する</returns>
        private bool CheckReducedResolutionWarning(bool DbIsAllCh)
        {
            // Fails at the first channel in range that has a warning zone of any type other than
            // DISABLED and also has reduced resolution on.
            bool DbResult = true;

            int iSelectChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int iChannel = CMainWindowViewModel.DclAppInfo.DiConnection;

            int iStart;
            int iEnd;
            if (DbIsAllCh)
            {
                iStart = 0;
                iEnd = iChannel;
            }
            else
            {
                iStart = iSelectChannel;
                iEnd = iSelectChannel + 1;
            }

            for (int iIndex = iStart; iIndex < iEnd; ++iIndex)
            {
                bool DbWarningZoneFunc = false;

                // The zone settings are fetched per channel by index, so the index must be a valid
                // channel number.
                if (CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(iIndex).GetWarningZoneType() != EWarningZoneType.DISABLED)
                {
                    DbWarningZoneFunc = true;
                }

                bool DbIsUseReduced = CMainWindowViewModel.DbReducedFunc[iIndex];
                if (DbWarningZoneFunc)
                {
                    if (DbIsUseReduced)
                    {
                        DbResult = false;
                        break;
                    }
                }
            }

            return DbResult;
        }


        /// <summary>
        /// プリリセットの設定状況を取得
        /// </summary>
        /// <returns>trueで有効、falseで無効</returns>
        private bool getPrereset() {
            // Prereset is global, so this helper takes no channel.
            CPreReset cPreReset = CMainWindowViewModel.DclSettingParameter.GetPreReset();
            bool DbPrereset = cPreReset.GetPreResetFunc();
            
            return DbPrereset;
        }

        /// <summary>
        /// インターロックの設定状況を取得
        /// </summary>
        /// <param name="eStartRestart">Startと再開のどちらの設定を取得するかを指定する</param>
        /// <returns>trueでチェックボックスにチェックあり、falseでなし</returns>
        private bool getInterlock(EStartRestart eStartRestart) {
            // Returns one of four interlock flags, chosen by the muting setting and by start or
            // restart. For example, with muting on and restart requested, it returns
            // DbRestartMuteInterlock.
            CMutFunc cMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            CInterlockSetting cInterlockSetting = CMainWindowViewModel.DclSettingParameter.GetInterlockSetting();
            bool DbInterlock = false;
            // This follows the same muting split as CheckInterlockPrereset, but reports a single
            // flag instead of the OR of start and restart.
            if (cMutFunc.DbMutSetting)
            {
                if (eStartRestart == EStartRestart.eStartInterlock){ DbInterlock = cInterlockSetting.DbStartMuteInterlock; }
                else{ DbInterlock = cInterlockSetting.DbRestartMuteInterlock; }
            }
            else
            {
                if (eStartRestart == EStartRestart.eStartInterlock) { DbInterlock = cInterlockSetting.DbStartInterlock; }
                else { DbInterlock = cInterlockSetting.DbRestartInterlock; }
            }

            return DbInterlock;
        }

        /// <summary>
        /// <Interlock, Prereset>の組み合わせが不正となるかをチェック
        /// </summary>
        /// <param name="eStartRestart"> Start/Restart設定を取得するEStartRestart列挙型の値</param>
        /// <returns>trueで不正な組み合わせ, falseで問題なし</returns>
        public bool IsIllegalInterlock(EStartRestart eStartRestart)
        {
            // Unlike the private Check* rules, the IsIllegal* methods return true when the
            // combination is forbidden.
            bool DbResult = false;

            bool DbInterlock = getInterlock(eStartRestart);
            bool DbPrereset = getPrereset();
            
            // True only when the chosen interlock flag and prereset are both on.
            if (DbInterlock)
            {
                if (DbPrereset)
                {
                    DbResult = true;
                }
            }

            return DbResult;
        }

        /// <summary>
        /// <FixedBlanking設定を取得する
        /// </summary>
        /// <param name="DiChannel">フィールド設定を取得するチャンネルが入力される。-1ならすべてのチャンネルを対象とする。</param>
        /// <returns>trueで設定あり, falseでなし</returns>
        private bool getFixedBlankingFunction(int DiChannel = -1)
        {
            // A channel argument of -1 scans channels 0 through DiConnection-1; any other value is
            // used directly as the one channel index.
            int iChannel = CMainWindowViewModel.DclAppInfo.DiConnection;

            int iStart;
            int iEnd;
            // The range logic matches the Check* rules, with -1 in place of DbIsAllCh being true.
            if (DiChannel == -1)
            {
                iStart = 0;
                iEnd = iChannel;
            }
            else
            {
                iStart = DiChannel;
                iEnd = DiChannel + 1;
            }
            bool DbResult = false;
            for (int iIndex = iStart; iIndex < iEnd; ++iIndex)
            {
                CFixBlanking cFix0 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(iIndex);
                CFixBlanking cFix1 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(iIndex);
                CFixBlanking cFix2 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(iIndex);

                // ORing keeps the result true once any area on any scanned channel has fixed
                // blanking on.
                DbResult |= cFix0.GetFuncSetting();
                DbResult |= cFix1.GetFuncSetting();
                DbResult |= cFix2.GetFuncSetting();

            }
            return  DbResult;
        }


        /// <summary>
        /// <FloatingBlanking設定を取得する
        /// <param name="DiChannel">フィールド設定を取得するチャンネルが入力される。-1ならすべてのチャンネルを対象とする。</param>
        /// </summary>
        /// <returns>trueで設定あり, falseでなし</returns>
        private bool getFloatingBlankingFunction(int DiChannel = -1)
        {
            // Same range rule as the fixed blanking getter: -1 means every connected channel.
            int iChannel = CMainWindowViewModel.DclAppInfo.DiConnection;

            int iStart;
            int iEnd;
            if (DiChannel == -1)
            {
                iStart = 0;
                iEnd = iChannel;
            }
            else
            {
                iStart = DiChannel;
                iEnd = DiChannel + 1;
            }
            bool DbResult = false;

            for (int iIndex = iStart; iIndex < iEnd; ++iIndex)
            {
                // True when the floating flag is on for at least one channel in the range.
                DbResult |= CMainWindowViewModel.DbFltFunc[iIndex];
            }

            return DbResult;
        }

        /// <summary>
        /// ミューティングオーバーライドの設定を取得する
        /// </summary>
        /// <returns>trueで設定あり, falseでなし</returns>
        private bool getMutingOverrideFunction()
        {
            // Muting is a single global setting; this returns its on or off state.
            bool DbResult = false;

            CMutFunc cMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            DbResult = cMutFunc.DbMutSetting;

            return DbResult;
        }


        /// <summary>
        /// 警告ゾーンの設定を取得する
        /// <param name="DiChannel">フィールド設定を取得するチャンネルが入力される。-1ならすべてのチャンネルを対象とする。</param>
        /// </summary>
        /// <returns>trueで設定あり, falseでなし</returns>
        private bool getWarningFunction(int DiChannel = -1)
        {
            // True when at least one channel in the range has a zone type other than DISABLED.
            // With no connected channels and -1, it stays false.
            bool DbResult = false;
            int iChannel = CMainWindowViewModel.DclAppInfo.DiConnection;

            int iStart;
            int iEnd;
            if (DiChannel == -1)
            {
                iStart = 0;
                iEnd = iChannel;
            }
            else
            {
                iStart = DiChannel;
                iEnd = DiChannel + 1;
            }

            for (int iIndex = iStart; iIndex < iEnd; ++iIndex)
            {
                // Each channel's zone settings come from its own index, matching
                // CheckReducedResolutionWarning.
                if (CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(iIndex).GetWarningZoneType() != EWarningZoneType.DISABLED)
                {
                    DbResult = true;
                }
            }
            return DbResult;
        }

        /// <summary>
        /// <Prereset>の設定が不正な組み合わせとなるかを判定
        /// </summary>
        /// <returns>trueで不正な組み合わせ, falseで問題なし</returns>
        public bool IsIllegalPrereset() {
            // With prereset off, the result is false without looking at any other feature.
            bool DbResult = false;
            bool DbPrereset = getPrereset();
            //本機能が無効ならすべての組み合わせが不正となりえないので早期終了
            if (!DbPrereset)
            {
                DbResult = false;
                return DbResult;
            }

            //各機能のチェック
            DbResult |= getInterlock(EStartRestart.eStartInterlock);
            // Start and restart are each read through getInterlock, so the muting setting decides
            // which interlock flags are consulted.
            DbResult |= getInterlock(EStartRestart.eRestartInterlock);
            // Passing -1 means fixed or floating blanking on any connected channel counts against
            // prereset, not just on the selected channel.
            DbResult |= getFixedBlankingFunction(-1);
            DbResult |= getFloatingBlankingFunction(-1);
            DbResult |= getMutingOverrideFunction();
            

            return DbResult;
        }

        /// <summary>
        /// <ReducedResolution, Field, Float>が不正な組み合わせとなるかを判定
        /// </summary>
        /// <param name="DiChannel">フィールド設定を取得するチャンネルが入力される。</param>
        /// <returns>trueで不正な組み合わせ, falseで問題なし</returns>
        public bool IsIllegalReducedResolution(int DiChannel) {
            // Only the given channel's reduced flag gates this method, so DiChannel must be a
            // valid channel index.
            bool DbResult = false;

            bool DbReducedFunc = false;
            int iChannel = CMainWindowViewModel.DclAppInfo.DiConnection;
            // With reduced resolution off on the channel, false is returned without checking any
            // other feature.
            DbReducedFunc |= CMainWindowViewModel.DbReducedFunc[DiChannel];

            //本機能が無効ならすべての組み合わせが不正となりえないので早期終了
            if (!DbReducedFunc)
            {
                return DbResult;
            }
            //各機能のチェック
            DbResult |= getMutingOverrideFunction();
            // Muting is global, but fixed blanking, floating blanking and warning zones are
            // checked on DiChannel alone. Any one of the four makes the result true.
            DbResult |= getFixedBlankingFunction(DiChannel);
            DbResult |= getFloatingBlankingFunction(DiChannel);
            DbResult |= getWarningFunction(DiChannel);

            return DbResult;
        }

        /// <summary>
        /// <MutingOverride>が不正な組み合わせとなるかを判定
        /// </summary>
        /// <returns>trueで不正な組み合わせ, falseで問題なし</returns>
        public bool IsIllegalMutingFunction() {
            // With muting off, false is returned at once, so prereset, reduced resolution and the
            // lockout rule are only considered while muting is on.
            bool DbResult = false;
            bool DbMutingOverride = getMutingOverrideFunction();
            //本機能が無効ならすべての組み合わせが不正となりえないので早期終了
            if ( DbMutingOverride == false){
                return DbResult;
            }

            //各機能のチェック
            DbResult |= getPrereset();
            // The channel count bounds the loop below.
            int iChannel = CMainWindowViewModel.DclAppInfo.DiConnection;
            int iStart = 0;
            // iIndex holds the count as the bound and iIndex2 walks from 0 up to count-1. So
            // reduced resolution on any connected channel makes the result true.
            for(int iIndex = iChannel,iIndex2=iStart;iIndex2<iIndex;++iIndex2){
                DbResult |= CMainWindowViewModel.DbReducedFunc[iIndex2];
            }
            // Reuses the lockout rule across all channels, inverting its valid-when-true result
            // into this method's illegal-when-true sense.
            if (CheckMutingFltMonitorLockoutDisable(true) == false)
            {
                DbResult = true;
            }

            return DbResult;
        }

        /// <summary>
        /// <MutingOverrideとDynamicMutingが不正な組み合わせとなるかを判定
        /// </summary>
        /// <returns>trueで不正な組み合わせ, falseで問題なし</returns>
        public bool IsIllegalDynamicMutingFunction() {
            // Both rules it reuses need muting and dynamic muting to be on, so with either off
            // this returns false.
            bool DbResult = false;
            // Dynamic muting alongside floating blanking or reduced resolution on any channel is
            // forbidden.
            if (CheckDynamicMutFlt(true) == false)
            {
                DbResult = true;
            }
            if (CheckDynamicMutWarning(true) == false)
            {
                DbResult = true;
            }

            return DbResult;
        }

        /// <summary>
        /// <WarnningZone>とReducedResolutionの組み合わせが不正かを判定
        /// </summary>
        /// <returns>trueで不正な組み合わせ, falseで問題なし</returns>
        public bool IsIllegalWarningZone()
        {
            // True if any connected channel has a warning zone together with dynamic muting under
            // muting, or together with reduced resolution.
            bool DbResult = false;
            if (CheckDynamicMutWarning(true) == false)
            {
                DbResult = true;
            }
            if (CheckReducedResolutionWarning(true) == false)
            {
                DbResult = true;
            }

            return DbResult;
        }

        /// <summary>
        /// <FixedBlanking設定を取得する
        /// </summary>
        /// <param name="DiChannel">フィールド設定を取得するチャンネルが入力される。-1ならすべてのチャンネルを対象とする。</param>
        /// <param name="DiArea">フィールド設定を取得するエリアの番号を入力する。-1ならすべてのエリアを対象とする。</param>
        /// <returns>trueで設定あり, falseでなし</returns>
        private bool getFixedBlankingFunctionwithArea(int DiChannel = -1, int DiArea = -1)
        {
            // Widens the fixed blanking getter with an area selector: -1 covers all three areas,
            // and 0, 1 or 2 selects one area.
            int iChannel = CMainWindowViewModel.DclAppInfo.DiConnection;

            int iStart;
            int iEnd;
            if (DiChannel == -1)
            {
                iStart = 0;
                iEnd = iChannel;
            }
            else
            {
                iStart = DiChannel;
                iEnd = DiChannel + 1;
            }
            bool DbResult = false;

            for (int iIndex = iStart; iIndex < iEnd; ++iIndex)
            {
                // An area value other than -1, 0, 1 or 2 matches no branch, so nothing is ORed in
                // and the result stays false.
                if (DiArea == -1)
                {
                    CFixBlanking cFix0 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(iIndex);
                    CFixBlanking cFix1 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(iIndex);
                    CFixBlanking cFix2 = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(iIndex);

                    DbResult |= cFix0.GetFuncSetting();
                    DbResult |= cFix1.GetFuncSetting();
                    DbResult |= cFix2.GetFuncSetting();
                }
                else if(DiArea == 0)
                {
                    CFixBlanking cFix = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(iIndex);
                    DbResult |= cFix.GetFuncSetting();
                }
                else if (DiArea == 1)
                {
                    CFixBlanking cFix = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(iIndex);
                    DbResult |= cFix.GetFuncSetting();
                }
                else if (DiArea == 2)
                {
                    CFixBlanking cFix = CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(iIndex);
                    DbResult |= cFix.GetFuncSetting();
                }
            }

            // True when the selected area, or any area for -1, is on in at least one channel of
            // the range.
            return DbResult;
        }


        /// <summary>
        /// <FixedBlanking>が不正な組み合わせとなるかを判定
        /// </summary>
        /// <param name="DiChannel">エリア設定を取得するChannel番号を入力する</param>
        /// <param name="DiArea">エリア設定を取得するエリアの番号を入力する</param>
        /// <returns>trueで不正な組み合わせ, falseで問題なし</returns>
        public bool IsIllegalFixBlanking(int DiChannel, int DiArea)
        {
            // The early exit looks at every area of every channel, while the tests after it use
            // only the given channel and area.
            bool DbResult = false;
            //任意のエリアで設定がされているかをチェック
            bool DbFixedBlanking = getFixedBlankingFunction(-1);
            bool DbPrereset      = getPrereset();
            //本機能が無効ならすべての組み合わせが不正となりえないので早期終了
            if (!DbFixedBlanking)
            {
                return false;
            }

            //設定が指定したエリア内で有効となっているかをチェック
            bool DbFixedBlankingwithArea = getFixedBlankingFunctionwithArea(DiChannel, DiArea);

            // Prereset is read a second time here; the value is the same global setting as before
            // the early exit.
            DbPrereset = getPrereset();
            if (DbFixedBlankingwithArea && DbPrereset)
            {
                DbResult = true;
            }
            // Reduced resolution is read for DiChannel alone. Either prereset or reduced
            // resolution makes a fixed area that is in use forbidden.
            bool DbReducedResolution = CMainWindowViewModel.DbReducedFunc[DiChannel];
            if (DbFixedBlankingwithArea && DbReducedResolution)
            {
                DbResult = true;
            }
            return DbResult;
        }

        /// <summary>
        /// <FloatingBlanking>が不正な組み合わせとなるかを判定
        /// </summary>
        /// <param name="DiChannel">フィールド設定を取得するチャンネルが入力される。</param>
        /// <returns>trueで不正な組み合わせ, falseで問題なし</returns>
        public bool IsIllegalFloatingBlanking(int DiChannel)
        {
            
            // The early exit depends only on the floating flag of the given channel.
            bool DbResult = false;
            bool DbFloatingBlanking = getFloatingBlankingFunction(DiChannel);
            //本機能が無効ならすべての組み合わせが不正となりえないので早期終了
            if ( DbFloatingBlanking == false){
                return false;
            }

            //各機能のチェック
            DbResult |= CMainWindowViewModel.DbReducedFunc[DiChannel];
            // Reduced resolution on the same channel, prereset, or the dynamic muting flag each
            // make floating blanking forbidden.
            DbResult |= getPrereset();
            CMutFunc cMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            bool DbMutFunc = cMutFunc.DbMutSetting;
            bool DbDynamicMutFunc = cMutFunc.DbDynamicMutFunc;
            // The dynamic muting flag is ORed in by itself here; the muting on or off value read
            // just above does not take part.
            DbResult |= DbDynamicMutFunc;

            return DbResult;
        }

        /// <summary>
        /// <FloatingBlankingのLockout_Disable設定がMuting>が不正な組み合わせとなるかを判定
        /// </summary>
        /// <returns>trueで不正な組み合わせ, falseで問題なし</returns>
        public bool IsIllegalFloatingBlankingLockout()
        {
            // Inverts the all-channel lockout rule, so true means some channel breaks the muting
            // and lockout-disabled pairing.
            bool DbResult = false;
            if (CheckMutingFltMonitorLockoutDisable(true) == false)
            {
                DbResult = true;
            }

            return DbResult;
        }
    }
}
