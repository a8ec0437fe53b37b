/*
 * Holds the auxiliary output settings as two parallel groups: the normal group and the one used
 * during mute/flash stop. Each group has a function flag, output logic, delay mode, output
 * pattern, output mode state, flashing cycle and delay time. GetDataText packs both groups into
 * one hex text, normal group first. RefreshData unpacks the same layout from a text, field by
 * field in the same order. IsEqual compares the packed text with the copy held in
 * CIFUData.DstrAuxiliaryOutput, which lets callers tell whether the settings differ from that
 * stored text. Numeric fields are kept as strings and are only parsed when packing, so malformed
 * values surface as parse exceptions in GetDataText.
 */
using System;
using System.Runtime.CompilerServices;
using SDManager2.Common.Setting;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// 補助出力情報クラス
    /// </summary>
    public class CAuxiliaryOutput : CDataAddrress
    {
        /// <summary>
        /// 機能設定
        /// </summary>
        private bool DbFuncSetting;
        /// <summary>
        /// 出力論理設定
        /// </summary>
        private EOutputLogicSetting DeOutputLogicSetting;
        /// <summary>
        /// 遅延設定
        /// </summary>
        private EDelaySetting DeDelaySetting;
        /// <summary>
        /// 出力パターン
        /// </summary>
        private EOutputPattern DeOutputPattern;
        /// <summary>
        /// 出力モード状態
        /// </summary>
        private int DiOutputModeStts;
        /// <summary>
        /// 補助出力期間
        /// </summary>
        private string DstrFlashingCycle;
        /// <summary>
        /// 遅延時間
        /// </summary>
        private string DstrDelayTime;

        /// <summary>
        /// ミュート/点滅停止機能設定
        /// </summary>
        private bool DbMuteFuncSetting;
        /// <summary>
        /// ミュート/点滅停止時出力論理設定
        /// </summary>
        private EOutputLogicSetting DeMuteOutputLogicSetting;
        /// <summary>
        /// ミュート/点滅停止時遅延設定
        /// </summary>
        private EDelaySetting DeMuteDelaySetting;
        /// <summary>
        /// ミュート/点滅停止時出力パターン
        /// </summary>
        private EOutputPattern DeMuteOutputPattern;
        /// <summary>
        /// ミュート/点滅停止時出力モード状態
        /// </summary>
        private int DiMuteOutputModeStts;
        /// <summary>
        /// ミュート/点滅停止補助出力期間
        /// </summary>
        private string DstrMuteFlashingCycle;
        /// <summary>
        /// ミュート/点滅停止時遅延時間
        /// </summary>
        private string DstrMuteDelayTime;

        /// <summary>
        /// ミュート/点滅停止時出力モード状態最小値
        /// </summary>
        private static int CiMinOutputModeStts;
        /// <summary>
        /// ミュート/点滅停止時出力モード状態最大値
        /// </summary>
        private static int CiMaxOutputModeStts;
        /// <summary>
        /// 補助出力期間最小値
        /// </summary>
        private static string CstrMinFlashingCycle;
        /// <summary>
        /// 補助出力期間最大値
        /// </summary>
        private static string CstrMaxInitFlashingCycle;
        /// <summary>
        /// 遅延時間最小値
        /// </summary>
        private static string CstrMintDelayTime;
        /// <summary>
        /// 遅延時間最大値
        /// </summary>
        private static string CstrMaxInitDelayTime;

        /// <summary>
        /// 初期機能設定
        /// </summary>
        private static bool CbInitFuncSetting = true;
        /// <summary>
        /// 初期出力論理設定
        /// </summary>
        private static EOutputLogicSetting CeInitOutputLogicSetting = EOutputLogicSetting.REVERSAL_ENABLED;
        /// <summary>
        /// 初期遅延設定
        /// </summary>
        private static EDelaySetting CeInitDelaySetting = EDelaySetting.NO_DELAY;
        /// <summary>
        /// 初期出力パターン
        /// </summary>
        private static EOutputPattern CeInitOutputPattern = EOutputPattern.SOLID_ON;
        /// <summary>
        /// 初期出力モード状態
        /// </summary>
        private static int CiInitOutputModeStts;
        /// <summary>
        /// 補助出力期間
        /// </summary>
        private static string CstrInitFlashingCycle = "1";
        /// <summary>
        /// 遅延時間
        /// </summary>
        private static string CstrInitDelayTime = (0).ToString("F1");
        /// <summary>
        /// 初期ミュート機能設定
        /// </summary>
        private static bool CbInitMuteFuncSetting = true;
        /// <summary>
        /// 初期ミュート/点滅停止時出力論理設定
        /// </summary>
        private static EOutputLogicSetting CeInitMuteOutputLogicSetting = EOutputLogicSetting.REVERSAL_ENABLED;
        /// <summary>
        /// 初期ミュート/点滅停止時遅延設定
        /// </summary>
        private static EDelaySetting CeInitMuteDelaySetting = EDelaySetting.NO_DELAY;
        /// <summary>
        /// 初期ミュート/点滅停止時出力パターン
        /// </summary>
        private static EOutputPattern CeInitMuteOutputPattern = EOutputPattern.SOLID_ON;
        /// <summary>
        /// 初期ミュート/点滅停止時の出力モード状態
        /// </summary>
        private static int CiInitMuteOutputModeStts;
        /// <summary>
        /// 初期ミュート/点滅停止時の補助出力期間
        /// </summary>
        private static string CstrInitMuteFlashingCycle = "1";
        /// <summary>
        /// 初期ミュート/点滅停止時の遅延時間
        /// </summary>
        private static string CstrInitMuteDelayTime = (0).ToString("F1");

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public CAuxiliaryOutput()
        {
            // Both groups start from the same defaults: function on, logic REVERSAL_ENABLED,
            // NO_DELAY, SOLID_ON, mode state 0 (the static field is never assigned), cycle "1" and
            // delay "0.0" as formatted under the culture current when the type was initialised.
            // Packed, each group gives "01" "01" "00" "00" "00" "0A" "0000", that is
            // "01010000000A0000".
            DbFuncSetting = CbInitFuncSetting;
            DeOutputLogicSetting = CeInitOutputLogicSetting;
            DeDelaySetting = CeInitDelaySetting;
            DeOutputPattern = CeInitOutputPattern;
            DiOutputModeStts = CiInitOutputModeStts;
            DstrFlashingCycle = CstrInitFlashingCycle;
            DstrDelayTime = CstrInitDelayTime;
            DbMuteFuncSetting = CbInitMuteFuncSetting;
            DeMuteOutputLogicSetting = CeInitMuteOutputLogicSetting;
            DeMuteDelaySetting = CeInitMuteDelaySetting;
            DeMuteOutputPattern = CeInitMuteOutputPattern;
            DiMuteOutputModeStts = CiInitMuteOutputModeStts;
            DstrMuteFlashingCycle = CstrInitMuteFlashingCycle;
            DstrMuteDelayTime = CstrInitMuteDelayTime;
        }

        /// <summary>
        /// 機能設定取得
        /// </summary>
        /// <returns>機能設定</returns>
        public bool GetFuncSetting()
        {
            return DbFuncSetting;
        }

        /// <summary>
        /// 機能設定設定
        /// </summary>
        /// <param name="DbInFuncSetting">機能設定</param>
        public void SetFuncSetting(bool DbInFuncSetting)
        {
            DbFuncSetting = DbInFuncSetting;
        }

        /// <summary>
        /// 出力論理設定取得
        /// </summary>
        /// <returns>出力論理設定</returns>
        public EOutputLogicSetting GetOutputLogicSetting()
        {
            return DeOutputLogicSetting;
        }

        /// <summary>
        /// 出力論理設定設定
        /// </summary>
        /// <param name="DeInOutputLogicSetting">出力論理設定</param>
        public void SetOutputLogicSetting(EOutputLogicSetting DeInOutputLogicSetting)
        {
            DeOutputLogicSetting = DeInOutputLogicSetting;
        }

        /// <summary>
        /// 遅延設定取得
        /// </summary>
        /// <returns>遅延設定取得</returns>
        public EDelaySetting GetDelaySetting()
        {
            return DeDelaySetting;
        }

        /// <summary>
        /// 遅延設定設定
        /// </summary>
        /// <param name="DeInDelaySetting">遅延設定</param>
        public void SetDelaySetting(EDelaySetting DeInDelaySetting)
        {
            DeDelaySetting = DeInDelaySetting;
        }

        /// <summary>
        /// 出力パターン取得
        /// </summary>
        /// <returns>出力パターン</returns>
        public EOutputPattern GetOutputPattern()
        {
            return DeOutputPattern;
        }

        /// <summary>
        /// 出力パターン設定
        /// </summary>
        /// <param name="DeInOutputPattern">出力パターン</param>
        public void SetOutputPattern(EOutputPattern DeInOutputPattern)
        {
            DeOutputPattern = DeInOutputPattern;
        }

        /// <summary>
        /// 出力モード状態取得
        /// </summary>
        /// <returns>出力モード状態</returns>
        public int GetOutputModeStts()
        {
            return DiOutputModeStts;
        }

        /// <summary>
        /// 出力モード状態設定
        /// </summary>
        /// <param name="DiInOutputModeStts">出力モード状態</param>
        public void SetOutputModeStts(int DiInOutputModeStts)
        {
            DiOutputModeStts = DiInOutputModeStts;
        }

        /// <summary>
        /// 補助出力期間取得
        /// </summary>
        /// <returns>補助出力期間</returns>
        public string GetFlashingCycle()
        {
            return DstrFlashingCycle;
        }

        /// <summary>
        /// 補助出力期間設定
        /// </summary>
        /// <param name="DstrInFlashingCycle">補助出力期間</param>
        public void SetFlashingCycle(string DstrInFlashingCycle)
        {
            DstrFlashingCycle = DstrInFlashingCycle;
        }

        /// <summary>
        /// 遅延時間取得
        /// </summary>
        /// <returns>遅延時間</returns>
        public string GetDelayTime()
        {
            return DstrDelayTime;
        }

        /// <summary>
        /// 遅延時間設定
        /// </summary>
        /// <param name="DstrInDelayTime">遅延時間</param>
        public void SetDelayTime(string DstrInDelayTime)
        {
            DstrDelayTime = DstrInDelayTime;
        }

        /// <summary>
        /// ミュート/点滅停止機能設定取得
        /// </summary>
        /// <returns>ミュート/点滅停止機能設定</returns>
        public bool GetMuteFuncSetting()
        {
            return DbMuteFuncSetting;
        }

        /// <summary>
        /// ミュート/点滅停止機能設定設定
        /// </summary>
        /// <param name="DbInMuteFuncSetting">ミュート/点滅停止機能設定</param>
        public void SetMuteFuncSetting(bool DbInMuteFuncSetting)
        {
            DbMuteFuncSetting = DbInMuteFuncSetting;
        }

        /// <summary>
        /// ミュート/点滅停止出力論理設定取得
        /// </summary>
        /// <returns>ミュート/点滅停止出力論理設定</returns>
        public EOutputLogicSetting GetMuteOutputLogicSetting()
        {
            return DeMuteOutputLogicSetting;
        }

        /// <summary>
        /// ミュート/点滅停止出力論理設定設定
        /// </summary>
        /// <param name="DeInMuteOutputLogicSetting">ミュート/点滅停止出力論理設定</param>
        public void SetMuteOutputLogicSetting(EOutputLogicSetting DeInMuteOutputLogicSetting)
        {
            DeMuteOutputLogicSetting = DeInMuteOutputLogicSetting;
        }

        /// <summary>
        /// ミュート/点滅停止遅延設定取得
        /// </summary>
        /// <returns>ミュート/点滅停止遅延設定</returns>
        public EDelaySetting GetMuteDelaySetting()
        {
            return DeMuteDelaySetting;
        }

        /// <summary>
        /// ミュート/点滅停止遅延設定設定
        /// </summary>
        /// <param name="DeInMuteDelaySetting">ミュート/点滅停止遅延設定</param>
        public void SetMuteDelaySetting(EDelaySetting DeInMuteDelaySetting)
        {
            DeMuteDelaySetting = DeInMuteDelaySetting;
        }

        /// <summary>
        /// ミュート/点滅停止出力パターン取得
        /// </summary>
        /// <returns>ミュート/点滅停止出力パターン</returns>
        public EOutputPattern GetMuteOutputPattern()
        {
            return DeMuteOutputPattern;
        }

        /// <summary>
        /// ミュート/点滅停止出力パターン設定
        /// </summary>
        /// <param name="DeInMuteOutputPattern">ミュート/点滅停止出力パターン</param>
        public void SetMuteOutputPattern(EOutputPattern DeInMuteOutputPattern)
        {
            DeMuteOutputPattern = DeInMuteOutputPattern;
        }

        /// <summary>
        /// ミュート/点滅停止出力モード状態取得
        /// </summary>
        /// <returns>ミュート/点滅停止出力モード状態</returns>
        public int GetMuteOutputModeStts()
        {
            return DiMuteOutputModeStts;
        }

        /// <summary>
        /// ミュート/点滅停止出力モード状態設定
        /// </summary>
        /// <param name="DiInMuteOutputModeStts">ミュート/点滅停止出力モード状態</param>
        public void SetMuteOutputModeStts(int DiInMuteOutputModeStts)
        {
            DiMuteOutputModeStts = DiInMuteOutputModeStts;
        }

        /// <summary>
        /// ミュート/点滅停止補助出力期間取得
        /// </summary>
        /// <returns>ミュート/点滅停止補助出力期間</returns>
        public string GetMuteFlashingCycle()
        {
            return DstrMuteFlashingCycle;
        }

        /// <summary>
        /// ミュート/点滅停止補助出力期間設定
        /// </summary>
        /// <param name="DstrInMuteFlashingCycle">ミュート/点滅停止補助出力期間</param>
        public void SetMuteFlashingCycle(string DstrInMuteFlashingCycle)
        {
            DstrMuteFlashingCycle = DstrInMuteFlashingCycle;
        }


        /// <summary>
        /// ミュート/点滅停止遅延時間取得
        /// </summary>
        /// <returns>ミュート/点滅停止遅延時間</returns>
        public string GetMuteDelayTime()
        {
            return DstrMuteDelayTime;
        }

        /// <summary>
        /// ミュート/点滅停止遅延時間設定
        /// </summary>
        /// <param name="DstrInMuteDelayTime">ミュート/点滅停止遅延時間</param>
        public void SetMuteDelayTime(string DstrInMuteDelayTime)
        {
            DstrMuteDelayTime = DstrInMuteDelayTime;
        }

        /// <summary>
        /// テキスト取得
        /// </summary>
        /// <returns>テキスト文字列</returns>
        public string GetDataText()
        {
            // Each field becomes two uppercase hex digits, except the delay time, which takes
            // four. Within range, each group yields 16 characters and the whole text yields 32.
            string strText;

            // 機能設定
            if (DbFuncSetting)
            {
                strText = "01";
            }
            else
            {
                // Only true gives "01". Everything else is packed as "00", and RefreshData reads
                // any code other than "00" back as true.
                strText = "00";
            }

            // 出力論理設定
            if (DeOutputLogicSetting == EOutputLogicSetting.REVERSAL_DISABLED)
            {
                // Only REVERSAL_DISABLED maps to "00". Any other enum value is packed as "01".
                strText += "00";
            }
            else
            {
                strText += "01";
            }

            // 遅延設定
            if (DeDelaySetting == EDelaySetting.NO_DELAY)
            {
                strText += "00";
            }
            else if (DeDelaySetting == EDelaySetting.ON_DELAY)
            {
                strText += "01";
            }
            else
            {
                // Every value other than NO_DELAY and ON_DELAY lands here as "02". RefreshData
                // reads any code other than "00" and "01" back as OFF_DELAY.
                strText += "02";
            }

            // 出力パターン
            if (DeOutputPattern == EOutputPattern.SOLID_ON)
            {
                strText += "00";
            }
            else if (DeOutputPattern == EOutputPattern.FLASH_1)
            {
                strText += "01";
            }
            else if (DeOutputPattern == EOutputPattern.FLASH_2)
            {
                strText += "02";
            }
            else
            {
                // Any pattern not matched above is packed as "03". On the way back, every code
                // other than "00" to "02" becomes FLASH_3.
                strText += "03";
            }

            // 出力モード状態
            strText += DiOutputModeStts.ToString("X2");

            // 補助出力期間
            strText += (int.Parse(DstrFlashingCycle) * 10).ToString("X2");

            // 遅延時間
            String strHex = ((int)(decimal.Parse(DstrDelayTime) * 100)).ToString("X4");
            // The four-digit value goes out low byte first. For example, "1.5" becomes 150, then
            // "0096", and is sent as "9600". The cast truncates anything beyond hundredths, and
            // decimal.Parse follows the current culture's decimal separator.
            strText += strHex.Substring(2, 2);
            strText += strHex.Substring(0, 2);

            // ミュート/点滅停止機能設定
            if (DbMuteFuncSetting)
            {
                strText += "01";
            }
            else
            {
                strText += "00";
            }

            // ミュート/点滅停止時出力論理設定
            if (DeMuteOutputLogicSetting == EOutputLogicSetting.REVERSAL_DISABLED)
            {
                strText += "00";
            }
            else
            {
                strText += "01";
            }

            // ミュート/点滅停止時遅延設定
            if (DeMuteDelaySetting == EDelaySetting.NO_DELAY)
            {
                strText += "00";
            }
            else if (DeMuteDelaySetting == EDelaySetting.ON_DELAY)
            {
                strText += "01";
            }
            else
            {
                strText += "02";
            }

            // ミュート/点滅停止時出力パターン
            if (DeMuteOutputPattern == EOutputPattern.SOLID_ON)
            {
                strText += "00";
            }
            else if (DeMuteOutputPattern == EOutputPattern.FLASH_1)
            {
                strText += "01";
            }
            else if (DeMuteOutputPattern == EOutputPattern.FLASH_2)
            {
                strText += "02";
            }
            else
            {
                strText += "03";
            }

            // ミュート/点滅停止出力モード状態
            strText += DiMuteOutputModeStts.ToString("X2");

            // ミュート/点滅停止補助出力期間
            strText += (int.Parse(DstrMuteFlashingCycle) * 10).ToString("X2");

            // ミュート/点滅停止時遅延時間
            strHex = ((int)(decimal.Parse(DstrMuteDelayTime) * 100)).ToString("X4");
            // Low byte first, as for the normal delay. "0.0" therefore packs as "0000".
            strText += strHex.Substring(2, 2);
            strText += strHex.Substring(0, 2);
            return strText;
        }

        /// <summary>
        /// テキストが同じかどうかの判定
        /// </summary>
        /// <returns>テキスト</returns>
        public bool IsEqual()
        {
            // The comparison is an ordinal, case-sensitive string match. GetDataText always emits
            // uppercase hex, so the stored text only matches if it is uppercase with the same
            // layout.
            return CIFUData.DstrAuxiliaryOutput.Equals(GetDataText());
        }

        /// <summary>
        /// データの更新
        /// </summary>
        /// <param name="DstrDataText">テキスト</param>
        public void RefreshData(string DstrDataText)
        {
            // iLength is a running offset into the text. Each field is cut at the current offset
            // with the width given by its CiAux constant, then the offset advances by that width.
            // The field order must match GetDataText exactly. A text shorter than the sum of the
            // widths throws from Substring.
            int iLength = 0;
            string strValue;

            // 機能設定
            strValue = DstrDataText.Substring(iLength, CiAuxFuncSetting);
            // Only the exact string "00" means off. Any other two characters, including lowercase
            // or unexpected codes, turn the function on.
            if (strValue == "00")
            {
                DbFuncSetting = false;
            }
            else
            {
                DbFuncSetting = true;
            }
            iLength += CiAuxFuncSetting;

            // 出力論理設定
            strValue = DstrDataText.Substring(iLength, CiAuxOutputLogicSetting);
            if (strValue == "00")
            {
                DeOutputLogicSetting = EOutputLogicSetting.REVERSAL_DISABLED;
            }
            else
            {
                DeOutputLogicSetting = EOutputLogicSetting.REVERSAL_ENABLED;
            }
            iLength += CiAuxOutputLogicSetting;

            // 遅延設定
            strValue = DstrDataText.Substring(iLength, CiAuxDelaySetting);
            // Anything other than "00" and "01" is read as OFF_DELAY, which mirrors the "02"
            // fallback used when packing.
            if (strValue == "00")
            {
                DeDelaySetting = EDelaySetting.NO_DELAY;
            }
            else if (strValue == "01")
            {
                DeDelaySetting = EDelaySetting.ON_DELAY;
            }
            else
            {
                DeDelaySetting = EDelaySetting.OFF_DELAY;
            }
            iLength += CiAuxDelaySetting;

            // 出力パターン
            strValue = DstrDataText.Substring(iLength, CiAuxOutputPattern);
            // Codes other than "00", "01" and "02" all become FLASH_3.
            if (strValue == "00")
            {
                DeOutputPattern = EOutputPattern.SOLID_ON;
            }
            else if (strValue == "01")
            {
                DeOutputPattern = EOutputPattern.FLASH_1;
            }
            else if (strValue == "02")
            {
                DeOutputPattern = EOutputPattern.FLASH_2;
            }
            else
            {
                DeOutputPattern = EOutputPattern.FLASH_3;
            }
            iLength += CiAuxOutputPattern;

            // 出力モード状態
            strValue = "0x" + DstrDataText.Substring(iLength, CiAuxOutputMode);
            // Convert.ToInt16 with base 16 accepts the "0x" prefix, so "0A" is read as 10.
            DiOutputModeStts = System.Convert.ToInt16(strValue, 16);
            iLength += CiAuxOutputMode;

            // 補助出力期間
            strValue = "0x" + DstrDataText.Substring(iLength, CiAuxFlashingCycle);
            int iValue = System.Convert.ToInt32(strValue, 16);
            // The stored value is ten times the cycle, and integer division drops the remainder.
            // For example, "0A" gives 10 and then "1", while "0F" gives 15 and also "1".
            DstrFlashingCycle = ((int)(iValue/10)).ToString("D");
            iLength += CiAuxFlashingCycle;

            // 遅延時間
            strValue = DstrDataText.Substring(iLength, CiAuxDelayTime);
            // Swaps the two bytes back before parsing, because the text carries the low byte
            // first. For example, "9600" becomes "0x0096", which is 150.
            strValue = "0x" + strValue.Substring(2, 2) + strValue.Substring(0, 2);
            iValue = System.Convert.ToInt32(strValue, 16);
            // Divides by 100 and keeps one decimal place, so 150 gives "1.5". The separator comes
            // from the current culture.
            DstrDelayTime = ((decimal)(iValue)/100).ToString("F1");
            iLength += CiAuxDelayTime;

            // ミュート/点滅停止機能設定
            strValue = DstrDataText.Substring(iLength, CiAuxMuteFuncSetting);
            // The mute/flash stop group is decoded with the same rules as the normal group,
            // starting right after the normal delay time.
            if (strValue == "00")
            {
                DbMuteFuncSetting = false;
            }
            else
            {
                DbMuteFuncSetting = true;
            }
            iLength += CiAuxMuteFuncSetting;

            // ミュート/点滅停止時出力論理設定
            strValue = DstrDataText.Substring(iLength, CiAuxMuteOutputLogicSetting);
            if (strValue == "00")
            {
                DeMuteOutputLogicSetting = EOutputLogicSetting.REVERSAL_DISABLED;
            }
            else
            {
                DeMuteOutputLogicSetting = EOutputLogicSetting.REVERSAL_ENABLED;
            }
            iLength += CiAuxMuteOutputLogicSetting;

            // ミュート/点滅停止時遅延設定
            strValue = DstrDataText.Substring(iLength, CiAuxMuteDelaySetting);
            if (strValue == "00")
            {
                DeMuteDelaySetting = EDelaySetting.NO_DELAY;
            }
            else if (strValue == "01")
            {
                DeMuteDelaySetting = EDelaySetting.ON_DELAY;
            }
            else
            {
                DeMuteDelaySetting = EDelaySetting.OFF_DELAY;
            }
            iLength += CiAuxMuteDelaySetting;

            // ミュート/点滅停止時出力パターン
            strValue = DstrDataText.Substring(iLength, CiAuxMuteOutputPattern);
            if (strValue == "00")
            {
                DeMuteOutputPattern = EOutputPattern.SOLID_ON;
            }
            else if (strValue == "01")
            {
                DeMuteOutputPattern = EOutputPattern.FLASH_1;
            }
            else if (strValue == "02")
            {
                DeMuteOutputPattern = EOutputPattern.FLASH_2;
            }
            else
            {
                DeMuteOutputPattern = EOutputPattern.FLASH_3;
            }
            iLength += CiAuxMuteOutputPattern;

            // ミュート/点滅停止出力モード状態
            strValue = "0x" + DstrDataText.Substring(iLength, CiAuxMuteOutputMode);
            // Read as hex like the normal mode state. For example, "FF" gives 255.
            DiMuteOutputModeStts = System.Convert.ToInt16(strValue, 16);
            iLength += CiAuxMuteOutputMode;

            // ミュート/点滅停止補助出力期間
            strValue = "0x" + DstrDataText.Substring(iLength, CiAuxMuteFlashingCycle);
            iValue = System.Convert.ToInt32(strValue, 16);
            // Same integer division as the normal cycle: "14" gives 20 and then "2".
            DstrMuteFlashingCycle = ((int)(iValue / 10)).ToString("D");
            iLength += CiAuxMuteFlashingCycle;

            // ミュート/点滅停止時遅延時間
            strValue = DstrDataText.Substring(iLength, CiAuxMuteDelayTime);
            strValue = "0x" + strValue.Substring(2, 2) + strValue.Substring(0, 2);
            iValue = System.Convert.ToInt32(strValue, 16);
            // Same byte swap and scaling as the normal delay. For example, "1E00" becomes 0x001E,
            // which is 30, shown as "0.3".
            DstrMuteDelayTime = ((decimal)(iValue) / 100).ToString("F1");
            iLength += CiAuxMuteDelayTime;
        }
    }
}
