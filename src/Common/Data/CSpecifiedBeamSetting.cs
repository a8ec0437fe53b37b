/*
 * 指定ビーム設定データクラス (チャネル毎)
 * 機器データ文字列 72 文字: 機能設定(2) + 受光状態設定(2) + 予約(2) + 予約(2) + ビーム指定(64)。
 * ビーム指定は 256 ビーム分のビットマップを 16 進 2 桁 x 32 バイトで表し、
 * 先頭バイトの bit0 がビーム 1 (CMutZone と同じ並び)。
 */
using System;
using System.Collections.Generic;
using SDManager2.Common.Setting;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// 指定ビーム設定データクラス
    /// </summary>
    public class CSpecifiedBeamSetting : CDataAddrress
    {
        //-------------------------------------------------------------//
        //                            定数                             //
        //-------------------------------------------------------------//

        //初期値
        private static bool CbInitFuncSetting = false;                                                                  //指定ビーム機能設定:無効
        /// <summary>
        /// Only the constructor reads this; a new channel starts with the receive state that
        /// GetDataText writes as "00".
        /// </summary>
        private static ELightReceptionSttsSetting CeInitLightReceptionSttsSetting = ELightReceptionSttsSetting.ON_LIGHT_RECEPTION; //受光状態設定:受光時
        /// <summary>
        /// Every beam entry starts as "0", so a new object encodes each beam byte as "00".
        /// </summary>
        private static String CstrInitBeamSpecified = "0";                                                              //ビーム指定初期値:指定なし

        //-------------------------------------------------------------//
        //                           メンバ変数                        //
        //-------------------------------------------------------------//
        private int DiChannel;                                          //チャネル
        /// <summary>
        /// GetDataText writes true as "01" and false as "00", and RefreshData turns any code other
        /// than "00" back into true.
        /// </summary>
        private bool DbFuncSetting;                                     //指定ビーム機能設定
        private ELightReceptionSttsSetting DeLightReceptionSttsSetting; //受光状態設定
        /// <summary>
        /// Index 0 is beam 1 and maps to bit 0 of the first encoded byte; any entry other than "1"
        /// counts as not specified.
        /// </summary>
        private List<string> DlstBeamSpecified;                         //ビーム指定リスト("1":指定、"0":指定なし、ビーム1から順)

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="DiInChannel">チャネル</param>
        public CSpecifiedBeamSetting(int DiInChannel)
        {
            this.DiChannel = DiInChannel;
            DbFuncSetting = CbInitFuncSetting;
            DeLightReceptionSttsSetting = CeInitLightReceptionSttsSetting;
            DlstBeamSpecified = new List<string>();
            // Fills CiSpecifiedBeamSetting * 4 entries. That is exactly the number GetDataText
            // packs (CiSpecifiedBeamSetting / 2 bytes of 8 bits each) and RefreshData rebuilds.
            for (int DiCounter = 0; DiCounter < CiSpecifiedBeamSetting * 4; DiCounter++)
            {
                DlstBeamSpecified.Add(CstrInitBeamSpecified);
            }
        }

        /// <summary>
        /// チャネルゲッタ
        /// </summary>
        /// <returns >チャネルメンバ変数</returns>
        public int GetChannel()
        {
            return DiChannel;
        }

        /// <summary>
        /// 指定ビーム機能設定ゲッタ
        /// </summary>
        /// <returns >指定ビーム機能設定メンバ変数</returns>
        public bool GetFuncSetting()
        {
            return DbFuncSetting;
        }
        /// <summary>
        /// 指定ビーム機能設定セッタ
        /// </summary>
        /// <param name="DbInFuncSetting"></param>
        public void SetFuncSetting(bool DbInFuncSetting)
        {
            DbFuncSetting = DbInFuncSetting;
        }

        /// <summary>
        /// 受光状態設定ゲッタ
        /// </summary>
        /// <returns >受光状態設定メンバ変数</returns>
        public ELightReceptionSttsSetting GetLightReceptionSttsSetting()
        {
            return DeLightReceptionSttsSetting;
        }
        /// <summary>
        /// 受光状態設定セッタ
        /// </summary>
        /// <param name="DeInLightReceptionSttsSetting"></param>
        public void SetLightReceptionSttsSetting(ELightReceptionSttsSetting DeInLightReceptionSttsSetting)
        {
            DeLightReceptionSttsSetting = DeInLightReceptionSttsSetting;
        }

        /// <summary>
        /// ビーム指定リストゲッタ
        /// </summary>
        /// <returns >ビーム指定リスト("1":指定、"0":指定なし、ビーム1から順)</returns>
        public List<string> GetBeamSpecified()
        {
            // Returns the live list, not a copy, so changes a caller makes alter what GetDataText
            // encodes.
            return DlstBeamSpecified;
        }
        /// <summary>
        /// ビーム指定リストセッタ
        /// </summary>
        /// <param name="DlstInBeamSpecified">ビーム指定リスト("1":指定、"0":指定なし、ビーム1から順)</param>
        public void SetBeamSpecified(List<string> DlstInBeamSpecified)
        {
            // Keeps the caller's list object; RefreshData later clears and refills that same list,
            // so the caller sees those changes.
            DlstBeamSpecified = DlstInBeamSpecified;
        }

        /// <summary>
        /// SD-Managerデータ設定文字列取得処理
        /// </summary>
        /// <returns></returns>
        public string GetDataText()
        {
            // Fields are emitted in a fixed order: function, receive state, reserved, then beam
            // bitmap. RefreshData reads them back in the same order.
            string aDstrResult;

            //指定ビーム機能設定
            if (DbFuncSetting) { aDstrResult = "01"; }
            else { aDstrResult = "00"; }

            //受光状態設定
            if (ELightReceptionSttsSetting.ON_LIGHT_RECEPTION == DeLightReceptionSttsSetting) { aDstrResult += "00"; }
            else { aDstrResult += "01"; }

            //予約
            aDstrResult += "0000";

            //ビーム指定(1バイトに8ビーム、下位ビットから)
            for (int DiByte = 0; DiByte < CiSpecifiedBeamSetting / 2; DiByte++)
            {
                // Worked case: entries 0 and 2 are "1" and entries 1 and 3 to 7 are "0", giving 1
                // | 4 = 5, so the first byte is "05".
                int DiKey = 0;
                for (int DiBit = 0; DiBit < 8; DiBit++)
                {
                    int DiBeam = DiByte * 8 + DiBit;
                    // Beams past the end of a shorter list count as not specified, so a short list
                    // encodes zeros instead of throwing; entries past the last packed byte are not
                    // read.
                    if (DiBeam < DlstBeamSpecified.Count && DlstBeamSpecified[DiBeam] == "1")
                    {
                        DiKey = DiKey | (1 << DiBit);
                    }
                }
                // X2 gives two uppercase hex digits, so 10 becomes "0A" and every byte stays
                // exactly two characters wide.
                aDstrResult += DiKey.ToString("X2");
            }

            return aDstrResult;
        }

        /// <summary>
        /// 検証処理
        /// </summary>
        /// <param name="DiChannel">チャネル</param>
        /// <returns>判定結果(true：一致、false：不一致)</returns>
        public bool IsEqual(int DiChannel)
        {
            // The parameter hides the channel field, so the stored text is looked up by the
            // argument. String Equals is case-sensitive, so the stored text must use the same
            // uppercase hex as GetDataText.
            return CIFUData.DstrSpecifiedBeamSetting[DiChannel].Equals(GetDataText());
        }

        /// <summary>
        /// 照査結果データからのメンバ変数を更新する
        /// </summary>
        /// <param name="DstrDataText"></param>
        public void RefreshData(string DstrDataText)
        {
            // Expects text laid out as GetDataText writes it; text too short for a field makes
            // Substring throw, and non-hex beam digits make Convert throw.
            int diStart = 0;
            string DstrTmpData;

            //指定ビーム機能設定
            DstrTmpData = DstrDataText.Substring(diStart, CiSpecifiedFuncSettin);
            // Only "00" means off; any other code, not just "01", turns the function on.
            if (DstrTmpData == "00") { DbFuncSetting = false; } else { DbFuncSetting = true; }
            diStart += CiSpecifiedFuncSettin;

            //受光状態設定
            DstrTmpData = DstrDataText.Substring(diStart, CiSpecifiedBeamLightStatus);
            // Only "00" maps to ON_LIGHT_RECEPTION; every other code, unknown ones included,
            // becomes ON_INTERRUPTED.
            if (DstrTmpData == "00") { DeLightReceptionSttsSetting = ELightReceptionSttsSetting.ON_LIGHT_RECEPTION; }
            else { DeLightReceptionSttsSetting = ELightReceptionSttsSetting.ON_INTERRUPTED; }
            diStart += CiSpecifiedBeamLightStatus;

            //予約
            diStart += CiSpecifiedReserve1;
            // The reserved fields are skipped unread, and GetDataText writes them as "0000"
            // whatever they held.
            diStart += CiSpecifiedReserve2;

            //ビーム指定(1バイトに8ビーム、下位ビットから)
            DlstBeamSpecified.Clear();
            for (int DiByte = 0; DiByte < CiSpecifiedBeamSetting / 2; DiByte++)
            {
                DstrTmpData = "0x" + DstrDataText.Substring(diStart + DiByte * 2, 2);
                // Base-16 Convert accepts the "0x" prefix, so "A1" gives 161.
                int diValue = Convert.ToInt16(DstrTmpData, 16);
                for (int DiBit = 0; DiBit < 8; DiBit++)
                {
                    // Bits are unpacked low bit first, so "05" appends
                    // "1","0","1","0","0","0","0","0". This is the inverse of the packing in
                    // GetDataText.
                    if (((diValue >> DiBit) & 1) == 1) { DlstBeamSpecified.Add("1"); }
                    else { DlstBeamSpecified.Add("0"); }
                }
            }
            diStart += CiSpecifiedBeamSetting;
        }
    }
}
