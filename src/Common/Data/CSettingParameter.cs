/*
 * Holds one complete set of sensor setting parameters in memory. Per-channel data lives in lists
 * that start with one entry each for channels 0, 1 and 2; other settings are single objects. The
 * parameterless constructor builds defaults, and the second constructor runs it first, then
 * rebuilds everything for the RR_STANDARD and RR_02TS specials. Getters look up entries by channel
 * or return the stored object itself, not a copy, so callers that change a returned object change
 * this instance. Channel setters replace whichever entry has the same channel.
 */
using System.Collections.Generic;
using System.Windows;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// Nothing is validated here: setters accept any object, and getters return whatever is stored,
    /// including null.
    /// </summary>
    public class CSettingParameter
    {
        /// <summary>
        /// Keyed by each element's GetChannel() value, not by list index, because the Set methods
        /// can reorder or grow the list.
        /// </summary>
        List<CSensorBasic> DlstSensorBasic;
        List<CStringArea> DlstStringArea;
        List<CPowerOnTime> DlstPowerOnTime;
        List<CMutZone> DlstMutZone;
        /// <summary>
        /// The three fixed-blanking lists are filled and searched independently; each holds its own
        /// channel 0–2 entries, and the same channel number can appear in all three.
        /// </summary>
        List<CFixBlanking> DlstFixBlanking_0;
        List<CFixBlanking> DlstFixBlanking_1;
        List<CFixBlanking> DlstFixBlanking_2;
        /// <summary>
        /// The four floating-blanking lists follow the same pattern as the fixed-blanking lists:
        /// separate storage, each with its own channel 0–2 entries.
        /// </summary>
        List<CFltBlanking> DlstFltBlanking_0;
        List<CFltBlanking> DlstFltBlanking_1;
        List<CFltBlanking> DlstFltBlanking_2;
        List<CFltBlanking> DlstFltBlanking_3;
        List<CWarningZoneFunc> DlstWarningZoneFunc;
        List<CSpecifiedBeamSetting> DlstSpecifiedBeamSetting;
        /// <summary>
        /// From here on each setting is a single object shared by all channels rather than a
        /// per-channel list.
        /// </summary>
        CInterlockSetting DclInterlockSetting;
        CPreReset DclPreReset;
        CPsdiFunc DclPsdiFunc;
        CEDMSetting DclEDMSetting;
        CLoadOpenCloseCnt DclLoadOpenCloseCnt;
        COperatingRange DclOperatingRange;
        CMutFunc DclMutFunc;
        CAuxiliaryOutput DclAuxiliaryOutput;
        CEndCapLampInfo DclEndCapLampInfo;
        CFixBlankingFunc DclFixBlankingFunc;
        CFltBlankingFunc DclFltBlankingFunc;
        CResponseTimeSelectionSetting DclResponseTimeSelectionSetting;       // 受光応答速度選択SW設定
        CPnpnpnFunc DclPnpNpnSelectSetting;

        #region Constructor
        /// <summary>
        /// Builds the standard defaults: every per-channel list gets three entries, and every
        /// single setting gets a default-constructed object. The second constructor always runs
        /// this one first.
        /// </summary>
        public CSettingParameter()
        {
            
            // 特注品初期化
            DlstSensorBasic = new List<CSensorBasic>();
            // The bound of 3 fixes the channel numbers at 0, 1 and 2; each loop below uses the
            // same range, so every list starts with exactly three entries.
            for (int diChNo = 0; diChNo < 3; diChNo++)
            {
                // The loop counter is passed to the constructor, and that becomes the value
                // GetChannel() later returns for lookups.
                CSensorBasic DclInSensorBasic = new CSensorBasic(diChNo);
                DlstSensorBasic.Add(DclInSensorBasic);
            }
            
            DlstStringArea = new List<CStringArea>();
            for (int diChNo = 0; diChNo < 3; diChNo++)
            {
                CStringArea DclInStringArea = new CStringArea(diChNo);
                DlstStringArea.Add(DclInStringArea);
            }
            
            DlstPowerOnTime = new List<CPowerOnTime>();
            for (int diChNo = 0; diChNo < 3; diChNo++)
            {
                CPowerOnTime DclInPowerOnTime = new CPowerOnTime(diChNo);
                DlstPowerOnTime.Add(DclInPowerOnTime);
            }
            
            DlstMutZone = new List<CMutZone>();
            // The standard build always passes ESensorSpecial.STANDARD here, whatever sensor type
            // the caller intends; only the second constructor passes a different value.
            for (int diChNo = 0; diChNo < 3; diChNo++)
            {
                // 送光光軸数と投受光器品番により、算出方法が変わる。
                CMutZone DclInMutZone = new CMutZone(diChNo, SDManager2.Common.Setting.ESensorSpecial.STANDARD);                
                DlstMutZone.Add(DclInMutZone);
            }


            DlstFixBlanking_0 = new List<CFixBlanking>();
            // The list must exist before this call because InitFixBlanking only appends to it; a
            // null field would make Add throw.
            InitFixBlanking(ref this.DlstFixBlanking_0);

            DlstFixBlanking_1 = new List<CFixBlanking>();
            InitFixBlanking(ref this.DlstFixBlanking_1);

            DlstFixBlanking_2 = new List<CFixBlanking>();
            InitFixBlanking(ref this.DlstFixBlanking_2);

            DlstFltBlanking_0 = new List<CFltBlanking>();
            // Same order as the fixed-blanking lists: create the empty list, then fill channels
            // 0–2.
            InitFltBlanking(ref this.DlstFltBlanking_0);

            DlstFltBlanking_1 = new List<CFltBlanking>();
            InitFltBlanking(ref this.DlstFltBlanking_1);

            DlstFltBlanking_2 = new List<CFltBlanking>();
            InitFltBlanking(ref this.DlstFltBlanking_2);

            DlstFltBlanking_3 = new List<CFltBlanking>();
            InitFltBlanking(ref this.DlstFltBlanking_3);

            DlstWarningZoneFunc = new List<CWarningZoneFunc>();
            // Warning-zone and specified-beam lists are filled inline instead of through a helper,
            // but with the same channel 0–2 entries.
            for (int diChNo = 0; diChNo < 3; diChNo++)
            {
                CWarningZoneFunc DclInWarningZoneFunc = new CWarningZoneFunc(diChNo);
                DlstWarningZoneFunc.Add(DclInWarningZoneFunc);
            }

            DlstSpecifiedBeamSetting = new List<CSpecifiedBeamSetting>();
            for (int diChNo = 0; diChNo < 3; diChNo++)
            {
                CSpecifiedBeamSetting DclInSpecifiedBeamSetting = new CSpecifiedBeamSetting(diChNo);
                DlstSpecifiedBeamSetting.Add(DclInSpecifiedBeamSetting);
            }

            // Default-constructed; the RR branch of the second constructor replaces these with
            // objects that have some flags changed.
            DclInterlockSetting = new CInterlockSetting();
            DclPreReset = new CPreReset();
            DclPsdiFunc = new CPsdiFunc();
            DclEDMSetting = new CEDMSetting();
            DclLoadOpenCloseCnt = new CLoadOpenCloseCnt();
            DclOperatingRange = new COperatingRange();
            DclMutFunc = new CMutFunc();
            DclAuxiliaryOutput = new CAuxiliaryOutput();
            DclEndCapLampInfo = new CEndCapLampInfo();
            DclFixBlankingFunc = new CFixBlankingFunc();
            DclFltBlankingFunc = new CFltBlankingFunc();
            DclResponseTimeSelectionSetting = new CResponseTimeSelectionSetting();
            DclPnpNpnSelectSetting = new CPnpnpnFunc();
        }

        /// <summary>
        /// Calls this() first, so every field is already filled with standard defaults. For any
        /// value other than RR_STANDARD or RR_02TS, nothing more happens and the result matches the
        /// parameterless constructor.
        /// </summary>
        public CSettingParameter(SDManager2.Common.Setting.ESensorSpecial DeSensorSpecial) : this()
        {
            // For the two RR values every field is rebuilt from scratch, and the objects from
            // this() are discarded. A field added to the class must therefore be set both here and
            // in the parameterless constructor.
            if ((DeSensorSpecial == SDManager2.Common.Setting.ESensorSpecial.RR_STANDARD)
                || (DeSensorSpecial == SDManager2.Common.Setting.ESensorSpecial.RR_02TS))
            {
                // 特注品初期化
                DlstSensorBasic = new List<CSensorBasic>();
                // Same three-channel fill as the default build, repeated so that this branch gives
                // freshly created lists.
                for (int diChNo = 0; diChNo < 3; diChNo++)
                {
                    CSensorBasic DclInSensorBasic = new CSensorBasic(diChNo);
                    DlstSensorBasic.Add(DclInSensorBasic);
                }

                DlstStringArea = new List<CStringArea>();
                for (int diChNo = 0; diChNo < 3; diChNo++)
                {
                    CStringArea DclInStringArea = new CStringArea(diChNo);
                    DlstStringArea.Add(DclInStringArea);
                }

                DlstPowerOnTime = new List<CPowerOnTime>();
                for (int diChNo = 0; diChNo < 3; diChNo++)
                {
                    CPowerOnTime DclInPowerOnTime = new CPowerOnTime(diChNo);
                    DlstPowerOnTime.Add(DclInPowerOnTime);
                }

                DlstMutZone = new List<CMutZone>();
                // The only per-channel difference in this branch: each muting-zone entry gets the
                // caller's special value. For example, new CSettingParameter(RR_02TS) gives three
                // CMutZone objects built with RR_02TS instead of STANDARD.
                for (int diChNo = 0; diChNo < 3; diChNo++)
                {
                    // 送光光軸数と投受光器品番により、算出方法が変わる。
                    CMutZone DclInMutZone = new CMutZone(diChNo, DeSensorSpecial);
                    DlstMutZone.Add(DclInMutZone);
                }


                // Blanking lists are rebuilt exactly as in the default build; no special-specific
                // values are applied to them.
                DlstFixBlanking_0 = new List<CFixBlanking>();
                InitFixBlanking(ref this.DlstFixBlanking_0);

                DlstFixBlanking_1 = new List<CFixBlanking>();
                InitFixBlanking(ref this.DlstFixBlanking_1);

                DlstFixBlanking_2 = new List<CFixBlanking>();
                InitFixBlanking(ref this.DlstFixBlanking_2);

                DlstFltBlanking_0 = new List<CFltBlanking>();
                InitFltBlanking(ref this.DlstFltBlanking_0);

                DlstFltBlanking_1 = new List<CFltBlanking>();
                InitFltBlanking(ref this.DlstFltBlanking_1);

                DlstFltBlanking_2 = new List<CFltBlanking>();
                InitFltBlanking(ref this.DlstFltBlanking_2);

                DlstFltBlanking_3 = new List<CFltBlanking>();
                InitFltBlanking(ref this.DlstFltBlanking_3);

                DlstWarningZoneFunc = new List<CWarningZoneFunc>();
                for (int diChNo = 0; diChNo < 3; diChNo++)
                {
                    CWarningZoneFunc DclInWarningZoneFunc = new CWarningZoneFunc(diChNo);
                    DlstWarningZoneFunc.Add(DclInWarningZoneFunc);
                }

                DlstSpecifiedBeamSetting = new List<CSpecifiedBeamSetting>();
                for (int diChNo = 0; diChNo < 3; diChNo++)
                {
                    CSpecifiedBeamSetting DclInSpecifiedBeamSetting = new CSpecifiedBeamSetting(diChNo);
                    DlstSpecifiedBeamSetting.Add(DclInSpecifiedBeamSetting);
                }

                DclInterlockSetting = new CInterlockSetting();
                DclPreReset = new CPreReset();
                DclPsdiFunc = new CPsdiFunc();
                DclEDMSetting = new CEDMSetting();
                // Unlike the default build, both EDM flags start on for RR sensors. Each setter is
                // called right after construction, so no other code sees the object with its
                // default flags.
                DclEDMSetting.SetEDM(true);             // ON
                DclEDMSetting.SetMuteEDM(true);         // ON
                DclLoadOpenCloseCnt = new CLoadOpenCloseCnt();
                DclOperatingRange = new COperatingRange();
                DclMutFunc = new CMutFunc();
                // Muting starts off for RR sensors. Set after construction, so it overrides
                // whatever default CMutFunc gives.
                DclMutFunc.DbMutSetting = false;
                DclAuxiliaryOutput = new CAuxiliaryOutput();
                DclEndCapLampInfo = new CEndCapLampInfo();
                DclFixBlankingFunc = new CFixBlankingFunc();
                DclFltBlankingFunc = new CFltBlankingFunc();
                DclResponseTimeSelectionSetting = new CResponseTimeSelectionSetting();
                DclPnpNpnSelectSetting = new CPnpnpnFunc();
            }
        }        
        #endregion


        #region Initialize
        /// <summary>
        /// Appends three new entries for channels 0–2 to the list given. It does not clear the list
        /// first, so calling it twice gives six entries with duplicate channels.
        /// </summary>
        private void InitFixBlanking(ref List<CFixBlanking> DlstTargetFixBlanking)
        {
            for (int diChNo = 0; diChNo < 3; diChNo++)
            {
                // Each entry's channel comes from the loop counter, matching the channels of every
                // other per-channel list.
                CFixBlanking DclInFixBlanking = new CFixBlanking(diChNo);
                DlstTargetFixBlanking.Add(DclInFixBlanking);
            }
        }

        /// <summary>
        /// Floating-blanking counterpart of InitFixBlanking: it appends three entries for channels
        /// 0–2 and, likewise, does not clear what is already there.
        /// </summary>
        private void InitFltBlanking(ref List<CFltBlanking> DlstTargetFltBlanking)
        {
            for (int diChNo = 0; diChNo < 3; diChNo++)
            {
                CFltBlanking DclInFltBlanking = new CFltBlanking(diChNo);
                DlstTargetFltBlanking.Add(DclInFltBlanking);
            }
        }
        #endregion

        #region GetAndSet
        /// <summary>
        /// Linear search on GetChannel(); List.Find returns the first match, or null if none
        /// matches. With the default build, channels 3 or −1 give null unless a setter added them.
        /// </summary>
        public CSensorBasic GetSensorBasic(int DiInChannel)
        {
            CSensorBasic ObjFound = DlstSensorBasic.Find(delegate(CSensorBasic target)
            {
                return target.GetChannel() == DiInChannel;
            });

            return ObjFound;
        }
        /// <summary>
        /// Upsert by channel. For example, with [ch0, ch1, ch2], setting an object whose channel is
        /// 1 gives [ch0, ch2, new ch1], while one whose channel is 5 is appended, giving four
        /// entries.
        /// </summary>
        public void SetSensorBasic(CSensorBasic DclInSensorBasic)
        {
            // The predicate calls GetChannel() on the argument for each element, so a null
            // argument throws NullReferenceException while the list is not empty.
            CSensorBasic FindSensorBasic = DlstSensorBasic.Find(delegate(CSensorBasic target)
            {
                return target.GetChannel() == DclInSensorBasic.GetChannel();
            });

            // The search only picks the branch; both branches end by appending the argument.
            if (FindSensorBasic == null)
            {
                DlstSensorBasic.Add(DclInSensorBasic);
            }
            else
            {
                // RemoveAll drops every entry with the matching channel, not just the first one,
                // so duplicates left by earlier adds are cleared. This keeps at most one entry per
                // channel after the call.
                DlstSensorBasic.RemoveAll(target => target.GetChannel() == DclInSensorBasic.GetChannel());
                // Appending moves the replaced channel to the end of the list; lookups search by
                // channel, so they are not affected by the order.
                DlstSensorBasic.Add(DclInSensorBasic);
            }
        }

        // 選択領域データ取得
        public CStringArea GetStringArea(int DiInChannel)
        {
            // Same channel lookup as GetSensorBasic; null if the channel is missing.
            CStringArea ObjFound = DlstStringArea.Find(delegate(CStringArea target)
            {
                return target.GetChannel() == DiInChannel;
            });

            return ObjFound;
        }

        // 選択領域データ設定
        public void SetStringArea(CStringArea DclInStringArea)
        {
            // Same upsert as SetSensorBasic: any entry with this channel is removed and the
            // argument is appended at the end.
            CStringArea FindStringArea = DlstStringArea.Find(delegate(CStringArea target)
            {
                return target.GetChannel() == DclInStringArea.GetChannel();
            });

            if (FindStringArea == null)
            {
                DlstStringArea.Add(DclInStringArea);
            }
            else
            {
                DlstStringArea.RemoveAll(target => target.GetChannel() == DclInStringArea.GetChannel());
                DlstStringArea.Add(DclInStringArea);
            }
        }

        // 特注データ( PowerOnTime)取得
        public CPowerOnTime GetPowerOnTime(int DiInChannel)
        {
            // Returns the live stored object for the channel, or null if absent.
            CPowerOnTime ObjFound = DlstPowerOnTime.Find(delegate(CPowerOnTime target)
            {
                return target.GetChannel() == DiInChannel;
            });

            return ObjFound;
        }

        // 特注データ(PowerOnTime)設定
        public void SetPowerOnTime(CPowerOnTime DclInPowerOnTime)
        {
            // Replaces the channel's entry, or adds one for a new channel; the list can grow
            // beyond three entries.
            CPowerOnTime FindPowerOnTime = DlstPowerOnTime.Find(delegate(CPowerOnTime target)
            {
                return target.GetChannel() == DclInPowerOnTime.GetChannel();
            });

            if (FindPowerOnTime == null)
            {
                DlstPowerOnTime.Add(DclInPowerOnTime);
            }
            else
            {
                DlstPowerOnTime.RemoveAll(target => target.GetChannel() == DclInPowerOnTime.GetChannel());
                DlstPowerOnTime.Add(DclInPowerOnTime);
            }
        }

        public CMutZone GetMutZone(int DiInChannel)
        {
            // Returns the entry created with the constructor's special value, unless a SetMutZone
            // call has since replaced it.
            CMutZone ObjFound = DlstMutZone.Find(delegate(CMutZone target)
            {
                return target.GetChannel() == DiInChannel;
            });

            return ObjFound;
        }

        public void SetMutZone(CMutZone DclInMutZone)
        {
            // The replacement keeps whatever special value the caller built it with; nothing here
            // checks it against the other channels.
            CMutZone FindMutZone = DlstMutZone.Find(delegate(CMutZone target)
            {
                return target.GetChannel() == DclInMutZone.GetChannel();
            });

            if (FindMutZone == null)
            {
                DlstMutZone.Add(DclInMutZone);
            }
            else
            {
                DlstMutZone.RemoveAll(target => target.GetChannel() == DclInMutZone.GetChannel());
                DlstMutZone.Add(DclInMutZone);
            }
        }

        // ========================= Fixed Blanking ==================================
        public CFixBlanking GetFixBlanking_0(int DiInChannel)
        {
            // Searches only the first fixed-blanking list; the same channel in lists 1 and 2 is a
            // separate object.
            CFixBlanking ObjFound = DlstFixBlanking_0.Find(delegate(CFixBlanking target)
            {
                return target.GetChannel() == DiInChannel;
            });

            return ObjFound;
        }

        // 特注データ(FixedBlanking)設定
        public void SetFixBlanking_0(CFixBlanking DclInFixBlanking)
        {
            // Upsert confined to list 0; the other fixed-blanking lists are left unchanged.
            CFixBlanking FindFixBlanking = DlstFixBlanking_0.Find(delegate(CFixBlanking target)
            {
                return target.GetChannel() == DclInFixBlanking.GetChannel();
            });

            if (FindFixBlanking == null)
            {
                DlstFixBlanking_0.Add(DclInFixBlanking);
            }
            else
            {
                DlstFixBlanking_0.RemoveAll(target => target.GetChannel() == DclInFixBlanking.GetChannel());
                DlstFixBlanking_0.Add(DclInFixBlanking);
            }
        }

        public CFixBlanking GetFixBlanking_1(int DiInChannel)
        {
            // Same lookup as GetFixBlanking_0 but on the second list.
            CFixBlanking ObjFound = DlstFixBlanking_1.Find(delegate(CFixBlanking target)
            {
                return target.GetChannel() == DiInChannel;
            });

            return ObjFound;
        }

        // 特注データ(FixedBlanking)設定
        public void SetFixBlanking_1(CFixBlanking DclInFixBlanking)
        {
            // Upsert on the second list only.
            CFixBlanking FindFixBlanking = DlstFixBlanking_1.Find(delegate(CFixBlanking target)
            {
                return target.GetChannel() == DclInFixBlanking.GetChannel();
            });

            if (FindFixBlanking == null)
            {
                DlstFixBlanking_1.Add(DclInFixBlanking);
            }
            else
            {
                DlstFixBlanking_1.RemoveAll(target => target.GetChannel() == DclInFixBlanking.GetChannel());
                DlstFixBlanking_1.Add(DclInFixBlanking);
            }
        }

        public CFixBlanking GetFixBlanking_2(int DiInChannel)
        {
            // Same lookup on the third fixed-blanking list.
            CFixBlanking ObjFound = DlstFixBlanking_2.Find(delegate(CFixBlanking target)
            {
                return target.GetChannel() == DiInChannel;
            });

            return ObjFound;
        }

        // 特注データ(FixedBlanking)設定
        public void SetFixBlanking_2(CFixBlanking DclInFixBlanking)
        {
            // Upsert on the third list only; an object placed here is not visible through
            // GetFixBlanking_0 or _1.
            CFixBlanking FindFixBlanking = DlstFixBlanking_2.Find(delegate(CFixBlanking target)
            {
                return target.GetChannel() == DclInFixBlanking.GetChannel();
            });

            if (FindFixBlanking == null)
            {
                DlstFixBlanking_2.Add(DclInFixBlanking);
            }
            else
            {
                DlstFixBlanking_2.RemoveAll(target => target.GetChannel() == DclInFixBlanking.GetChannel());
                DlstFixBlanking_2.Add(DclInFixBlanking);
            }
        }

        // ========================= Floating Blanking ==================================
        public CFltBlanking GetFltBlanking_0(int DiInChannel)
        {
            // Searches only the first of the four floating-blanking lists.
            CFltBlanking ObjFound = DlstFltBlanking_0.Find(delegate(CFltBlanking target)
            {
                return target.GetChannel() == DiInChannel;
            });

            return ObjFound;
        }

        // 特注データ(FltBlanking)設定
        public void SetFltBlanking_0(CFltBlanking DclInFltBlanking)
        {
            // Upsert confined to floating-blanking list 0.
            CFltBlanking FindFltBlanking = DlstFltBlanking_0.Find(delegate(CFltBlanking target)
            {
                return target.GetChannel() == DclInFltBlanking.GetChannel();
            });

            if (FindFltBlanking == null)
            {
                DlstFltBlanking_0.Add(DclInFltBlanking);
            }
            else
            {
                DlstFltBlanking_0.RemoveAll(target => target.GetChannel() == DclInFltBlanking.GetChannel());
                DlstFltBlanking_0.Add(DclInFltBlanking);
            }
        }

        public CFltBlanking GetFltBlanking_1(int DiInChannel)
        {
            // Same lookup on the second floating-blanking list.
            CFltBlanking ObjFound = DlstFltBlanking_1.Find(delegate(CFltBlanking target)
            {
                return target.GetChannel() == DiInChannel;
            });

            return ObjFound;
        }

        // 特注データ(FltBlanking)設定
        public void SetFltBlanking_1(CFltBlanking DclInFltBlanking)
        {
            // Upsert on the second floating-blanking list.
            CFltBlanking FindFltBlanking = DlstFltBlanking_1.Find(delegate(CFltBlanking target)
            {
                return target.GetChannel() == DclInFltBlanking.GetChannel();
            });

            if (FindFltBlanking == null)
            {
                DlstFltBlanking_1.Add(DclInFltBlanking);
            }
            else
            {
                DlstFltBlanking_1.RemoveAll(target => target.GetChannel() == DclInFltBlanking.GetChannel());
                DlstFltBlanking_1.Add(DclInFltBlanking);
            }
        }

        public CFltBlanking GetFltBlanking_2(int DiInChannel)
        {
            // Same lookup on the third floating-blanking list.
            CFltBlanking ObjFound = DlstFltBlanking_2.Find(delegate(CFltBlanking target)
            {
                return target.GetChannel() == DiInChannel;
            });

            return ObjFound;
        }

        // 特注データ(FltBlanking)設定
        public void SetFltBlanking_2(CFltBlanking DclInFltBlanking)
        {
            // Upsert on the third floating-blanking list.
            CFltBlanking FindFltBlanking = DlstFltBlanking_2.Find(delegate(CFltBlanking target)
            {
                return target.GetChannel() == DclInFltBlanking.GetChannel();
            });

            if (FindFltBlanking == null)
            {
                DlstFltBlanking_2.Add(DclInFltBlanking);
            }
            else
            {
                DlstFltBlanking_2.RemoveAll(target => target.GetChannel() == DclInFltBlanking.GetChannel());
                DlstFltBlanking_2.Add(DclInFltBlanking);
            }
        }

        public CFltBlanking GetFltBlanking_3(int DiInChannel)
        {
            // Same lookup on the fourth floating-blanking list.
            CFltBlanking ObjFound = DlstFltBlanking_3.Find(delegate(CFltBlanking target)
            {
                return target.GetChannel() == DiInChannel;
            });

            return ObjFound;
        }

        // 特注データ(FltBlanking)設定
        public void SetFltBlanking_3(CFltBlanking DclInFltBlanking)
        {
            // Upsert on the fourth floating-blanking list; like the others, the replaced channel
            // moves to the end.
            CFltBlanking FindFltBlanking = DlstFltBlanking_3.Find(delegate(CFltBlanking target)
            {
                return target.GetChannel() == DclInFltBlanking.GetChannel();
            });

            if (FindFltBlanking == null)
            {
                DlstFltBlanking_3.Add(DclInFltBlanking);
            }
            else
            {
                DlstFltBlanking_3.RemoveAll(target => target.GetChannel() == DclInFltBlanking.GetChannel());
                DlstFltBlanking_3.Add(DclInFltBlanking);
            }
        }


        // 特注データ(WarninngZoneFunc)取得
        public CWarningZoneFunc GetWarningZoneFunc(int DiInChannel)
        {
            CWarningZoneFunc ObjFound = DlstWarningZoneFunc.Find(delegate(CWarningZoneFunc target)
            {
                // Matches on GetChannel(), so the result is independent of where a set call left
                // the entry in the list.
                return target.GetChannel() == DiInChannel;
            });

            return ObjFound;
        }

        // 特注データ(WarninngZoneFunc)設定
        public void SetWarningZoneFunc(CWarningZoneFunc DclInWarningZoneFunc)
        {
            // Removes every entry with the argument's channel, then appends the argument.
            CWarningZoneFunc FindWarningZoneFunc = DlstWarningZoneFunc.Find(delegate(CWarningZoneFunc target)
            {
                return target.GetChannel() == DclInWarningZoneFunc.GetChannel();
            });

            if (FindWarningZoneFunc == null)
            {
                DlstWarningZoneFunc.Add(DclInWarningZoneFunc);
            }
            else
            {
                DlstWarningZoneFunc.RemoveAll(target => target.GetChannel() == DclInWarningZoneFunc.GetChannel());
                DlstWarningZoneFunc.Add(DclInWarningZoneFunc);
            }
        }

        // 特注データ(SpecifiedBeamSetting)取得
        public CSpecifiedBeamSetting GetSpecifiedBeamSetting(int DiInChannel)
        {
            // Null for any channel other than those created in the constructor or added later.
            CSpecifiedBeamSetting ObjFound = DlstSpecifiedBeamSetting.Find(delegate(CSpecifiedBeamSetting target)
            {
                return target.GetChannel() == DiInChannel;
            });

            return ObjFound;
        }

        // 特注データ(SpecifiedBeamSetting)設定
        public void SetSpecifiedBeamSetting(CSpecifiedBeamSetting DclInSpecifiedBeamSetting)
        {
            // Same replace-or-append pattern as the other per-channel setters.
            CSpecifiedBeamSetting FindSpecifiedBeamSetting = DlstSpecifiedBeamSetting.Find(delegate(CSpecifiedBeamSetting target)
            {
                return target.GetChannel() == DclInSpecifiedBeamSetting.GetChannel();
            });

            if (FindSpecifiedBeamSetting == null)
            {
                DlstSpecifiedBeamSetting.Add(DclInSpecifiedBeamSetting);
            }
            else
            {
                DlstSpecifiedBeamSetting.RemoveAll(target => target.GetChannel() == DclInSpecifiedBeamSetting.GetChannel());
                DlstSpecifiedBeamSetting.Add(DclInSpecifiedBeamSetting);
            }
        }


        /// <summary>
        /// Returns the stored instance, so changes made by the caller change this parameter set
        /// directly.
        /// </summary>
        public CInterlockSetting GetInterlockSetting()
        {
            return DclInterlockSetting;
        }
        /// <summary>
        /// Stores the reference as given; passing null makes the getter return null later.
        /// </summary>
        public void SetInterlockSetting(CInterlockSetting DclInInterlockSetting)
        {
            DclInterlockSetting = DclInInterlockSetting;
        }
        /// <summary>
        /// Live reference, as with the other single-object getters.
        /// </summary>
        public CPreReset GetPreReset()
        {
            return DclPreReset;
        }
        public void SetPreReset(CPreReset DclInPreReset)
        {
            DclPreReset = DclInPreReset;
        }
        public CPsdiFunc GetPsdiFunc()
        {
            return DclPsdiFunc;
        }
        public void SetPsdiFunc(CPsdiFunc DclInPsdiFunc)
        {
            DclPsdiFunc = DclInPsdiFunc;
        }
        /// <summary>
        /// After the RR constructor branch, this object has EDM and mute EDM switched on; otherwise
        /// it is default-constructed.
        /// </summary>
        public CEDMSetting GetEDMSetting()
        {
            return DclEDMSetting;
        }
        /// <summary>
        /// Replacing the object discards the flags the RR constructor set, unless the new object
        /// carries them too.
        /// </summary>
        public void SetEDMSetting(CEDMSetting DclInEDMSetting)
        {
            DclEDMSetting = DclInEDMSetting;
        }
        /// <summary>
        /// Returns the stored counter object itself.
        /// </summary>
        public CLoadOpenCloseCnt GetLoadOpenCloseCnt()
        {
            return DclLoadOpenCloseCnt;
        }
        public void SetLoadOpenCloseCnt(CLoadOpenCloseCnt DclInLoadOpenCloseCnt)
        {
            DclLoadOpenCloseCnt = DclInLoadOpenCloseCnt;
        }

        /// <summary>
        /// Single shared object, not per channel.
        /// </summary>
        public COperatingRange GetOperatingRange()      // 動作領域
        {
            return DclOperatingRange;
        }
        public void SetOperatingRange(COperatingRange DclInOperatingRange)
        {
            DclOperatingRange = DclInOperatingRange;
        }

        /// <summary>
        /// Under RR_STANDARD or RR_02TS this starts with DbMutSetting false.
        /// </summary>
        public CMutFunc GetMutFunc()    // ミューティング制御
        {
            return DclMutFunc;
        }
        /// <summary>
        /// Any later change replaces the whole object, including DbMutSetting.
        /// </summary>
        public void SetMutFunc(CMutFunc DclInMutFunc)
        {
            DclMutFunc = DclInMutFunc;
        }
        /// <summary>
        /// Live reference to the stored object.
        /// </summary>
        public CAuxiliaryOutput GetAuxiliaryOutput()    // 補助出力制御
        {
            return DclAuxiliaryOutput;
        }
        public void SetAuxiliaryOutput(CAuxiliaryOutput DclInAuxiliaryOutput)
        {
            DclAuxiliaryOutput = DclInAuxiliaryOutput;
        }
        /// <summary>
        /// Live reference to the stored object.
        /// </summary>
        public CEndCapLampInfo GetEndCapLampInfo()  // エンドキャップ設定
        {
            return DclEndCapLampInfo;
        }
        public void SetEndCapLampInfo(CEndCapLampInfo DclInEndCapLampInfo)
        {
            DclEndCapLampInfo = DclInEndCapLampInfo;
        }
        /// <summary>
        /// Single on/off-style object covering fixed blanking, separate from the three per-channel
        /// fixed-blanking lists.
        /// </summary>
        public CFixBlankingFunc GetFixBlankingFunc()    // 固定AP制御
        {
            return DclFixBlankingFunc;
        }
        /// <summary>
        /// Replaces only this object; the fixed-blanking lists keep their entries.
        /// </summary>
        public void SetFixBlankingFunc(CFixBlankingFunc DclInFixBlankingFunc)
        {
            DclFixBlankingFunc = DclInFixBlankingFunc;
        }

        /// <summary>
        /// Separate from the four per-channel floating-blanking lists.
        /// </summary>
        public CFltBlankingFunc GetFltBlankingFunc()    // 浮動AP制御
        {
            return DclFltBlankingFunc;
        }
        /// <summary>
        /// Replaces only this object; the floating-blanking lists keep their entries.
        /// </summary>
        public void SetFltBlankingFunc(CFltBlankingFunc DclInFltBlankingFunc)
        {
            DclFltBlankingFunc = DclInFltBlankingFunc;
        }

        /// <summary>
        /// Default-constructed in both constructor paths; no RR-specific value is applied.
        /// </summary>
        public CResponseTimeSelectionSetting GetResponseTimeSelectionSetting()      // 受光応答速度選択設定
        {
            return DclResponseTimeSelectionSetting;
        }
        /// <summary>
        /// Stores the reference as given, null included.
        /// </summary>
        public void SetResponseTimeSelectionSetting(CResponseTimeSelectionSetting DclInResponseTimeSelectionSetting)
        {
            DclResponseTimeSelectionSetting = DclInResponseTimeSelectionSetting;
        }


        // PNP/NPN選択機能の設定を取得(ハード仕様では選択機能有)
        public CPnpnpnFunc GetPnpNpnSelectionSetting()
        {
            // Getter and setter names say "Selection", but they read and write
            // DclPnpNpnSelectSetting.
            return DclPnpNpnSelectSetting;
        }
        // PNP/NPN選択機能の設定を設定
        public void SetPnpNpnSelectionSetting(CPnpnpnFunc DclInPnpNpnselectionSetting)
        {
            // Plain reference assignment; the previous object is dropped from this parameter set.
            DclPnpNpnSelectSetting = DclInPnpNpnselectionSetting;
        }
        #endregion
    }
}
