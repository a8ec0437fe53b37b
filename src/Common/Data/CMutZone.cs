/*
 * Keeps the per-beam mute flags of one channel as a list of "1"/"0" strings and converts them to
 * and from a hex text. GetDataText packs every 8 flags into one byte, with the first flag in bit
 * 0, and writes each byte as two uppercase hex digits. RefreshData undoes this, turning each pair
 * of hex digits back into 8 flags. IsEqual compares the packed text with the text stored for a
 * channel in CIFUData.DstrMutZone.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SDManager2.Common.Setting;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// ミュートゾーンデータクラス
    /// </summary>
    public class CMutZone
    {
        /// <summary>
        /// チャンネル
        /// </summary>
        public int DiChannel = 0;

        /// <summary>
        /// データリスト
        /// </summary>
        public List<string> DlstSettingBeamMutFunc;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="DiInChannel">チャンネル</param>
        /// <param name="DeSensorSpecial">センサ工場オプション</param>
        public CMutZone(int DiInChannel, ESensorSpecial DeSensorSpecial = ESensorSpecial.STANDARD)
        {
            this.DiChannel = DiInChannel;
            this.DlstSettingBeamMutFunc = new List<string>();
            // RR_STANDARD and RR_02TS start with all 256 flags set to "0", and every other option
            // starts with all of them set to "1"; either way the list packs to 64 hex characters.
            if (DeSensorSpecial == ESensorSpecial.RR_STANDARD || DeSensorSpecial == ESensorSpecial.RR_02TS)
            {
                for (int DiCounter = 0; DiCounter < 256; DiCounter++)
                {
                    this.DlstSettingBeamMutFunc.Add("0");
                }
            }
            else
            {
                for (int DiCounter = 0; DiCounter < 256; DiCounter++)
                {
                    this.DlstSettingBeamMutFunc.Add("1");
                }
            }
        }

        /// <summary>
        /// チャンネル取得処理
        /// </summary>
        /// <returns>チャンネル</returns>
        public int GetChannel()
        {
            return this.DiChannel;
        }

        /// <summary>
        /// チャンネル設定処理
        /// </summary>
        /// <param name="DiInChannel">チャンネル</param>
        public void SetChannel(int DiInChannel)
        {
            this.DiChannel = DiInChannel;
        }

        /// <summary>
        /// データリスト取得処理
        /// </summary>
        /// <returns>データリスト</returns>
        public List<string> GetSettingBeamMutFunc()
        {
            return this.DlstSettingBeamMutFunc;
        }

        /// <summary>
        /// データリスト設定処理
        /// </summary>
        /// <param name="DlstInSettingBeamMutFunc">データリスト</param>
        public void SetSettingBeamMutFunc(List<string> DlstInSettingBeamMutFunc)
        {
            this.DlstSettingBeamMutFunc = DlstInSettingBeamMutFunc;
        }

        /// <summary>
        /// DataText文字列取得処理
        /// </summary>
        /// <returns>DataText文字列</returns>
        public string GetDataText()
        {
            // Only an entry that is exactly "1" sets a bit, and any other string counts as 0. A
            // full group of 8 is written when the ninth entry arrives or after the loop ends, so a
            // trailing group of fewer than 8 entries is dropped, and an empty list gives "".
            string DstrDataText = "";
            int DiKey = 0;
            int DiShift = 1;
            int DiShiftCnt = 0;
            foreach (string DstrSettingBeamMutFunc in this.DlstSettingBeamMutFunc)
            {
                if (DiShiftCnt == 8)
                {
                    DstrDataText += DiKey.ToString("X2");
                    DiKey = 0;
                    DiShiftCnt = 0;
                }

                if (DstrSettingBeamMutFunc == "1")
                {
                    // The bit position is the entry's index within its group. For example, the
                    // entries 1,0,1,1,0,0,0,0 set bits 0, 2 and 3, which gives 0x0D and writes
                    // "0D".
                    DiKey = DiKey | (DiShift << DiShiftCnt);
                }

                DiShiftCnt++;
            }

            if (DiShiftCnt == 8)
            {
                DstrDataText += DiKey.ToString("X2");
            }

            return DstrDataText;
        }

        /// <summary>
        /// DataText文字列と通信データ比較処理
        /// </summary>
        /// <param name="DiChannel">チャンネル</param>
        /// <returns>判定結果(true：一致、false：不一致)</returns>
        public bool IsEqual(int DiChannel)
        {
            // The parameter hides the DiChannel field, so it is the argument, not this zone's
            // channel, that picks the stored entry. The comparison is exact and case-sensitive, so
            // the stored text has to use uppercase hex to match.
            return CIFUData.DstrMutZone[DiChannel].Equals(this.GetDataText());
        }

        /// <summary>
        /// 通信データリフレッシュ処理
        /// </summary>
        /// <param name="DstrDataText">DataText文字列</param>
        public void RefreshData(string DstrDataText)
        {
            // The list is cleared before parsing begins, so a FormatException from a non-hex pair
            // leaves only the flags decoded up to that point.
            int DiMask = 1;
            this.DlstSettingBeamMutFunc.Clear();

            byte[] DbyBytes = System.Text.Encoding.ASCII.GetBytes(DstrDataText);

            // Each pair of characters produces 8 flags, and an odd last character is ignored; for
            // example, 64 characters rebuild 256 flags.
            for (int DiCounter = 0; DiCounter < DbyBytes.Length / 2; DiCounter++)
            {
                string DstrItem = "0x" + System.Text.Encoding.ASCII.GetString(DbyBytes, DiCounter * 2, 2);
                int DiItem = Convert.ToInt16(DstrItem, 16);

                // Bits are read from 0 up to 7, which matches the order GetDataText packs them in;
                // for example, "0D" gives back 1,0,1,1,0,0,0,0.
                for (int DiBit = 0; DiBit < 8; DiBit++)
                {
                    int DiShift = DiItem >> DiBit;
                    DiShift &= DiMask;
                    if (DiShift == DiMask)
                    {
                        this.DlstSettingBeamMutFunc.Add("1");
                    }
                    else
                    {
                        this.DlstSettingBeamMutFunc.Add("0");
                    }
                }
            }
        }
    }
}
