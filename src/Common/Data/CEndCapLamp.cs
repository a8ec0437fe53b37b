/*
 * Holds one end-cap lamp's settings as two parallel sets of seven values, a normal set and a mute
 * set, and converts them to and from a hex text. The constructor fills both sets from per-color
 * default fields, and the setters then change single values. GetDataText encodes the normal set
 * and then the mute set, field by field. RefreshData reads text with the same layout back into the
 * fields. IsEqual compares the values against another lamp, or compares the encoded text against
 * reference text that CIFUData holds for a color.
 */
using System;

using SDManager2.Common.Setting;

namespace SDManager2.Common.Data
{
    public class CEndCapLamp : CDataAddrress
    {
        /// <summary>
        /// Per-color defaults, read only by the constructor, which copies each color's group into
        /// both the normal and the mute set. The delay time is zero written with one decimal place,
        /// the same F1 form that RefreshData writes back. The flashing cycle is a whole-number
        /// string because GetDataText parses it with int.Parse.
        /// </summary>
        private static EEndCapLampFunc CeInitEndCapLampFunc_Red = EEndCapLampFunc.ENABLE;
        private static EOutputLogicSetting CeInitOutputLogicSetting_Red = EOutputLogicSetting.REVERSAL_ENABLED;
        private static EDelaySetting CeInitDelaySetting_Red = EDelaySetting.NO_DELAY;
        private static EOutputPattern CeInitOutputPattern_Red = EOutputPattern.SOLID_ON;
        private static int CiInitOutputModeStts_Red = 0;
        private static string CstrInitFlashingCycle_Red = "1";
        private static string CstrInitDelayTime_Red = String.Format("{0:F1}", 0m);

        /// <summary>
        /// Orange differs from red only in its output pattern, FLASH_1 instead of SOLID_ON, and in
        /// its output mode value.
        /// </summary>
        private static EEndCapLampFunc CeInitEndCapLampFunc_Orange = EEndCapLampFunc.ENABLE;
        private static EOutputLogicSetting CeInitOutputLogicSetting_Orange = EOutputLogicSetting.REVERSAL_ENABLED;
        private static EDelaySetting CeInitDelaySetting_Orange = EDelaySetting.NO_DELAY;
        private static EOutputPattern CeInitOutputPattern_Orange = EOutputPattern.FLASH_1;
        private static int CiInitOutputModeStts_Orange = 6;
        private static string CstrInitFlashingCycle_Orange = "1";
        private static string CstrInitDelayTime_Orange = String.Format("{0:F1}", 0m);

        /// <summary>
        /// Green differs from red only in its output logic, which is REVERSAL_DISABLED.
        /// </summary>
        private static EEndCapLampFunc CeInitEndCapLampFunc_Green = EEndCapLampFunc.ENABLE;
        private static EOutputLogicSetting CeInitOutputLogicSetting_Green = EOutputLogicSetting.REVERSAL_DISABLED;
        private static EDelaySetting CeInitDelaySetting_Green = EDelaySetting.NO_DELAY;
        private static EOutputPattern CeInitOutputPattern_Green = EOutputPattern.SOLID_ON;
        private static int CiInitOutputModeStts_Green = 0;
        private static string CstrInitFlashingCycle_Green = "1";
        private static string CstrInitDelayTime_Green = String.Format("{0:F1}", 0m);

        /// <summary>
        /// Set by the constructor to choose the defaults; it takes no part in encoding, decoding or
        /// comparison.
        /// </summary>
        EEndCapLampColorSetting DeLampColor;
        /// <summary>
        /// Normal set: GetDataText encodes it first and RefreshData decodes it first.
        /// </summary>
        EEndCapLampFunc DeEndCapLampFunc;
        EOutputLogicSetting DeOutputLogicSetting;
        EDelaySetting DeDelaySetting;
        EOutputPattern DeOutputPattern;
        int DiOutputModeStts;
        string DstrFlashingCycle;
        string DstrDelayTime;

        /// <summary>
        /// Mute set: the same seven values with the same encoding, placed directly after the normal
        /// set in the data text.
        /// </summary>
        EEndCapLampFunc DeMuteEndCapLampFunc;
        EOutputLogicSetting DeMuteOutputLogicSetting;
        EDelaySetting DeMuteDelaySetting;
        EOutputPattern DeMuteOutputPattern;
        int DiMuteOutputModeStts;
        string DstrMuteFlashingCycle;
        string DstrMuteDelayTime;

        private static int CiMinOutputModeStts;
        private static int CiMaxOutputModeStts;
        private static string CstrMinFlashingCycle;
        private static string CstrMaxFlashingCycle;
        private static string CstrMinDelayTime;
        private static string CstrMaxDelayTime;

        /// <summary>
        /// Both sets start identical. For a color other than RED, ORANGE or GREEN, the default
        /// branch leaves every field at its type default, so the strings stay null. IsEqual then
        /// returns false through its catch, and GetDataText throws when it parses them.
        /// </summary>
        public CEndCapLamp(EEndCapLampColorSetting DeInEndCapLampColor):base()
        {
            DeLampColor = DeInEndCapLampColor;
            switch (DeInEndCapLampColor)
            {
                case EEndCapLampColorSetting.RED:
                    DeEndCapLampFunc = CeInitEndCapLampFunc_Red;
                    DeOutputLogicSetting = CeInitOutputLogicSetting_Red;
                    DeDelaySetting = CeInitDelaySetting_Red;
                    DeOutputPattern = CeInitOutputPattern_Red;
                    DiOutputModeStts = CiInitOutputModeStts_Red;
                    DstrFlashingCycle = CstrInitFlashingCycle_Red;
                    DstrDelayTime = CstrInitDelayTime_Red;

                    DeMuteEndCapLampFunc = CeInitEndCapLampFunc_Red;
                    DeMuteOutputLogicSetting = CeInitOutputLogicSetting_Red;
                    DeMuteDelaySetting = CeInitDelaySetting_Red;
                    DeMuteOutputPattern = CeInitOutputPattern_Red;
                    DiMuteOutputModeStts = CiInitOutputModeStts_Red;
                    DstrMuteFlashingCycle = CstrInitFlashingCycle_Red;
                    DstrMuteDelayTime = CstrInitDelayTime_Red;
                    break;
                case EEndCapLampColorSetting.ORANGE:
                    DeEndCapLampFunc = CeInitEndCapLampFunc_Orange;
                    DeOutputLogicSetting = CeInitOutputLogicSetting_Orange;
                    DeDelaySetting = CeInitDelaySetting_Orange;
                    DeOutputPattern = CeInitOutputPattern_Orange;
                    DiOutputModeStts = CiInitOutputModeStts_Orange;
                    DstrFlashingCycle = CstrInitFlashingCycle_Orange;
                    DstrDelayTime = CstrInitDelayTime_Orange;

                    DeMuteEndCapLampFunc = CeInitEndCapLampFunc_Orange;
                    DeMuteOutputLogicSetting = CeInitOutputLogicSetting_Orange;
                    DeMuteDelaySetting = CeInitDelaySetting_Orange;
                    DeMuteOutputPattern = CeInitOutputPattern_Orange;
                    DiMuteOutputModeStts = CiInitOutputModeStts_Orange;
                    DstrMuteFlashingCycle = CstrInitFlashingCycle_Orange;
                    DstrMuteDelayTime = CstrInitDelayTime_Orange;
                    break;
                case EEndCapLampColorSetting.GREEN:
                    DeEndCapLampFunc = CeInitEndCapLampFunc_Green;
                    DeOutputLogicSetting = CeInitOutputLogicSetting_Green;
                    DeDelaySetting = CeInitDelaySetting_Green;
                    DeOutputPattern = CeInitOutputPattern_Green;
                    DiOutputModeStts = CiInitOutputModeStts_Green;
                    DstrFlashingCycle = CstrInitFlashingCycle_Green;
                    DstrDelayTime = CstrInitDelayTime_Green;

                    DeMuteEndCapLampFunc = CeInitEndCapLampFunc_Green;
                    DeMuteOutputLogicSetting = CeInitOutputLogicSetting_Green;
                    DeMuteDelaySetting = CeInitDelaySetting_Green;
                    DeMuteOutputPattern = CeInitOutputPattern_Green;
                    DiMuteOutputModeStts = CiInitOutputModeStts_Green;
                    DstrMuteFlashingCycle = CstrInitFlashingCycle_Green;
                    DstrMuteDelayTime = CstrInitDelayTime_Green;
                    break;
                default:
                    break;
            }
        }

        public EEndCapLampFunc GetEndCapLampFunc()
        {
            return DeEndCapLampFunc;
        }

        /// <summary>
        /// Compares all fourteen values of both sets, and any one difference gives false. Every
        /// check runs even after a mismatch has been found. The four string values are compared as
        /// parsed numbers, so "1" and "01" count as equal. A null argument, or a string that
        /// double.Parse rejects, throws inside the try, and the catch turns that into false. Lamp
        /// color is not compared.
        /// </summary>
        public bool IsEqual(CEndCapLamp DclCheckObj)
        {
            bool Result = true;

            try
            {
                if (DeEndCapLampFunc != DclCheckObj.GetEndCapLampFunc())
                {
                    Result = false;
                }
                if (DeOutputLogicSetting != DclCheckObj.GetOutputLogicSetting())
                {
                    Result = false;
                }
                if (DeDelaySetting != DclCheckObj.GetDelaySetting())
                {
                    Result = false;
                }
                if (DeOutputPattern != DclCheckObj.GetOutputPattern())
                {
                    Result = false;
                }
                if (DiOutputModeStts != DclCheckObj.GetOutputModeStts())
                {
                    Result = false;
                }
                if (double.Parse(DstrFlashingCycle) != double.Parse(DclCheckObj.GetFlashingCycle()))
                {
                    Result = false;
                }
                if (double.Parse(DstrDelayTime) != double.Parse(DclCheckObj.GetDelayTime()))
                {
                    Result = false;
                }
                if (DeMuteEndCapLampFunc != DclCheckObj.GetMuteEndCapLampFunc())
                {
                    Result = false;
                }
                if (DeMuteOutputLogicSetting != DclCheckObj.GetMuteOutputLogicSetting())
                {
                    Result = false;
                }
                if (DeMuteDelaySetting != DclCheckObj.GetMuteDelaySetting())
                {
                    Result = false;
                }
                if (DeMuteOutputPattern != DclCheckObj.GetMuteOutputPattern())
                {
                    Result = false;
                }
                if (DiMuteOutputModeStts != DclCheckObj.GetMuteOutputModeStts())
                {
                    Result = false;
                }
                if (double.Parse(DstrMuteFlashingCycle) != double.Parse(DclCheckObj.GetMuteFlashingCycle()))
                {
                    Result = false;
                }
                if (double.Parse(DstrMuteDelayTime) != double.Parse(DclCheckObj.GetMuteDelayTime()))
                {
                    Result = false;
                }
            }
            catch
            {
                Result = false;
            }

            return Result;
        }

        public void SetEndCapLampFunc(EEndCapLampFunc DeInEndCapLampFunc)
        {
            DeEndCapLampFunc = DeInEndCapLampFunc;
        }

        public EOutputLogicSetting GetOutputLogicSetting()
        {
            return DeOutputLogicSetting;
        }

        public void SetOutputLogicSetting(EOutputLogicSetting DeInOutputLogicSetting)
        {
            DeOutputLogicSetting = DeInOutputLogicSetting;
        }

        public EDelaySetting GetDelaySetting()
        {
            return DeDelaySetting;
        }

        public void SetDelaySetting(EDelaySetting DeInDelaySetting)
        {
            DeDelaySetting = DeInDelaySetting;
        }

        public EOutputPattern GetOutputPattern()
        {
            return DeOutputPattern;
        }

        public void SetOutputPattern(EOutputPattern DeInOutputPattern)
        {
            DeOutputPattern = DeInOutputPattern;
        }

        public int GetOutputModeStts()
        {
            return DiOutputModeStts;
        }

        public void SetOutputModeStts(int DiInOutputModeStts)
        {
            DiOutputModeStts = DiInOutputModeStts;
        }

        public string GetFlashingCycle()
        {
            return DstrFlashingCycle;
        }

        /// <summary>
        /// Stored without checks. GetDataText later needs a whole-number string for int.Parse,
        /// while IsEqual only needs text that double.Parse accepts.
        /// </summary>
        public void SetFlashingCycle(string DstrInFlashingCycle)
        {
            DstrFlashingCycle = DstrInFlashingCycle;
        }

        public string GetDelayTime()
        {
            return DstrDelayTime;
        }

        /// <summary>
        /// Stored without checks. GetDataText reads it with decimal.Parse and IsEqual reads it with
        /// double.Parse, so it must be numeric text for both.
        /// </summary>
        public void SetDelayTime(string DstrInDelayTime)
        {
            DstrDelayTime = DstrInDelayTime;
        }

        public EEndCapLampFunc GetMuteEndCapLampFunc()
        {
            return DeMuteEndCapLampFunc;
        }

        public void SetMuteEndCapLampFunc(EEndCapLampFunc DeInEndCapLampFunc)
        {
            DeMuteEndCapLampFunc = DeInEndCapLampFunc;
        }

        public EOutputLogicSetting GetMuteOutputLogicSetting()
        {
            return DeMuteOutputLogicSetting;
        }

        public void SetMuteOutputLogicSetting(EOutputLogicSetting DeInOutputLogicSetting)
        {
            DeMuteOutputLogicSetting = DeInOutputLogicSetting;
        }

        public EDelaySetting GetMuteDelaySetting()
        {
            return DeMuteDelaySetting;
        }

        public void SetMuteDelaySetting(EDelaySetting DeInDelaySetting)
        {
            DeMuteDelaySetting = DeInDelaySetting;
        }

        public EOutputPattern GetMuteOutputPattern()
        {
            return DeMuteOutputPattern;
        }

        public void SetMuteOutputPattern(EOutputPattern DeInOutputPattern)
        {
            DeMuteOutputPattern = DeInOutputPattern;
        }

        public int GetMuteOutputModeStts()
        {
            return DiMuteOutputModeStts;
        }

        public void SetMuteOutputModeStts(int DiInOutputModeStts)
        {
            DiMuteOutputModeStts = DiInOutputModeStts;
        }

        public string GetMuteFlashingCycle()
        {
            return DstrMuteFlashingCycle;
        }

        public void SetMuteFlashingCycle(string DstrInFlashingCycle)
        {
            DstrMuteFlashingCycle = DstrInFlashingCycle;
        }

        public string GetMuteDelayTime()
        {
            return DstrMuteDelayTime;
        }

        public void SetMuteDelayTime(string DstrInDelayTime)
        {
            DstrMuteDelayTime = DstrInDelayTime;
        }

        /// <summary>
        /// Encodes the normal set and then the mute set as uppercase hex. Each value takes two
        /// characters, except the delay time, which takes four, and the order matches what
        /// RefreshData reads. The output mode is written as it is. The flashing cycle is multiplied
        /// by 10, so "1" becomes 10 and is written as 0A; only cycles from 0 to 25 fit in two
        /// digits. With red's defaults each half is 01010000000A0000, so the full text is that
        /// sequence twice.
        /// </summary>
        public string GetDataText()
        {
            string DstrSendData = "";
            
            //機能
            if (DeEndCapLampFunc == EEndCapLampFunc.ENABLE)
            {
                DstrSendData += "01";
            }
            else
            {
                // Any value other than ENABLE is written as 00, which RefreshData reads back as
                // DISABLED.
                DstrSendData += "00";
            }

            //出力ロジック
            if (DeOutputLogicSetting == EOutputLogicSetting.REVERSAL_DISABLED)
            {
                DstrSendData += "00";
            }
            else
            {
                // Every logic setting other than REVERSAL_DISABLED is written as 01.
                DstrSendData += "01";
            }

            //遅延設定
            if (DeDelaySetting == EDelaySetting.NO_DELAY)
            {
                DstrSendData += "00";
            }
            else if (DeDelaySetting == EDelaySetting.ON_DELAY)
            {
                DstrSendData += "01";
            }
            else
            {
                // Any delay setting other than NO_DELAY and ON_DELAY, such as OFF_DELAY, becomes
                // 02. RefreshData maps every code other than 00 and 01 back to OFF_DELAY.
                DstrSendData += "02";
            }

            //出力状態
            if (DeOutputPattern == EOutputPattern.SOLID_ON)
            {
                DstrSendData += "00";
            }
            else if (DeOutputPattern == EOutputPattern.FLASH_1)
            {
                DstrSendData += "01";
            }
            else if (DeOutputPattern == EOutputPattern.FLASH_2)
            {
                DstrSendData += "02";
            }
            else
            {
                // Patterns other than SOLID_ON, FLASH_1 and FLASH_2 all become 03, which
                // RefreshData turns into FLASH_3.
                DstrSendData += "03";
            }

            //出力モード
            DstrSendData += String.Format("{0:X2}", DiOutputModeStts);

            //点滅周期
            DstrSendData += String.Format("{0:X2}", int.Parse(DstrFlashingCycle) * 10);

            //延長時間
            string DstrHexData = String.Format("{0:X4}", ((int)(decimal.Parse(DstrDelayTime) * 100)));
            // The delay time was multiplied by 100, truncated to an int and formatted as four hex
            // digits, high byte first. These two appends swap the bytes so the low byte goes out
            // first. For "2.5", 250 gives 00FA, which is written as FA00. Values up to 655.35 fit
            // in four digits.
            DstrSendData += DstrHexData.Substring(2, 2);
            DstrSendData += DstrHexData.Substring(0, 2);

            //機能
            if (DeMuteEndCapLampFunc == EEndCapLampFunc.ENABLE)
            {
                // From here the mute set is encoded with the same rules, so both halves have the
                // same layout.
                DstrSendData += "01";
            }
            else
            {
                DstrSendData += "00";
            }

            //出力ロジック
            if (DeMuteOutputLogicSetting == EOutputLogicSetting.REVERSAL_DISABLED)
            {
                DstrSendData += "00";
            }
            else
            {
                DstrSendData += "01";
            }

            //遅延設定
            if (DeMuteDelaySetting == EDelaySetting.NO_DELAY)
            {
                DstrSendData += "00";
            }
            else if (DeMuteDelaySetting == EDelaySetting.ON_DELAY)
            {
                DstrSendData += "01";
            }
            else
            {
                DstrSendData += "02";
            }

            //出力状態
            if (DeMuteOutputPattern == EOutputPattern.SOLID_ON)
            {
                DstrSendData += "00";
            }
            else if (DeMuteOutputPattern == EOutputPattern.FLASH_1)
            {
                DstrSendData += "01";
            }
            else if (DeMuteOutputPattern == EOutputPattern.FLASH_2)
            {
                DstrSendData += "02";
            }
            else
            {
                DstrSendData += "03";
            }

            //出力モード
            DstrSendData += String.Format("{0:X2}", DiMuteOutputModeStts);

            //点滅周期
            DstrSendData += String.Format("{0:X2}", int.Parse(DstrMuteFlashingCycle) * 10);

            //延長時間
            DstrHexData = String.Format("{0:X4}", ((int)(decimal.Parse(DstrMuteDelayTime) * 100)));
            // Same byte swap as for the normal delay time; this pair ends the mute half and the
            // whole text.
            DstrSendData += DstrHexData.Substring(2, 2);
            DstrSendData += DstrHexData.Substring(0, 2);

            return DstrSendData;

        }

        /// <summary>
        /// Encodes this lamp with GetDataText and compares the result with CIFUData's reference
        /// text for the given color. The match is exact and case-sensitive, so text that decodes to
        /// the same values but is written differently still counts as a difference. Any other color
        /// returns false.
        /// </summary>
        public bool IsEqual(EEndCapLampColorSetting DeIdx)
        {
            bool RtnValue = false;

            switch (DeIdx)
            {
                case EEndCapLampColorSetting.RED:
                    RtnValue = (CIFUData.DstrEndCapLampRed.Equals(this.GetDataText()));
                    break;

                case EEndCapLampColorSetting.ORANGE:
                    RtnValue = (CIFUData.DstrEndCapLampOrange.Equals(this.GetDataText()));
                    break;

                case EEndCapLampColorSetting.GREEN:
                    RtnValue = (CIFUData.DstrEndCapLampGreen.Equals(this.GetDataText()));
                    break;

                default:
                    break;
            }

            return RtnValue;
        }

        /// <summary>
        /// Decodes text laid out the way GetDataText writes it. Each field is read at DiOffset, and
        /// DiOffset then advances by that field's CiSizeof width, first through the normal set and
        /// then the mute set. Nothing is caught here. Text that is too short makes Substring throw,
        /// and non-hex digits make Convert throw, which can happen after earlier fields have
        /// already been replaced.
        /// </summary>
        public void RefreshData(string DstrDataText)
        {
            int DiOffset = 0;
            string DstrGetData;

            //機能
            DstrGetData = DstrDataText.Substring(DiOffset, CiSizeofFuncPriority);
            // Only 00 means DISABLED; any other code enables the function.
            if (DstrGetData == "00")
            {
                DeEndCapLampFunc = EEndCapLampFunc.DISABLED;
            }
            else
            {
                DeEndCapLampFunc = EEndCapLampFunc.ENABLE;
            }
            DiOffset += CiSizeofFuncPriority;

            //出力ロジック
            DstrGetData = DstrDataText.Substring(DiOffset, CiSizeofOutputLogicSetting);
            // Only 00 gives REVERSAL_DISABLED; every other code is read as REVERSAL_ENABLED.
            if (DstrGetData == "00")
            {
                DeOutputLogicSetting = EOutputLogicSetting.REVERSAL_DISABLED;
            }
            else
            {
                DeOutputLogicSetting = EOutputLogicSetting.REVERSAL_ENABLED;
            }
            DiOffset += CiSizeofOutputLogicSetting;

            //遅延設定
            DstrGetData = DstrDataText.Substring(DiOffset, CiSizeofDelaySetting);
            if (DstrGetData == "00")
            {
                DeDelaySetting = EDelaySetting.NO_DELAY;
            }
            else if (DstrGetData == "01")
            {
                DeDelaySetting = EDelaySetting.ON_DELAY;
            }
            else
            {
                DeDelaySetting = EDelaySetting.OFF_DELAY;
            }
            DiOffset += CiSizeofDelaySetting;

            //出力状態
            DstrGetData = DstrDataText.Substring(DiOffset, CiSizeofOutputPattern);
            if (DstrGetData == "00")
            {
                DeOutputPattern = EOutputPattern.SOLID_ON;
            }
            else if (DstrGetData == "01")
            {
                DeOutputPattern = EOutputPattern.FLASH_1;
            }
            else if (DstrGetData == "02")
            {
                DeOutputPattern = EOutputPattern.FLASH_2;
            }
            else
            {
                DeOutputPattern = EOutputPattern.FLASH_3;
            }
            DiOffset += CiSizeofOutputPattern;

            //出力モード
            DstrGetData = DstrDataText.Substring(DiOffset, CiSizeofOutputMode);
            // Convert with base 16 accepts the 0x prefix, so adding it leaves the value unchanged;
            // 06 gives 6.
            DstrGetData = "0x" + DstrGetData;
            DiOutputModeStts = System.Convert.ToInt16(DstrGetData, 16);
            DiOffset += CiSizeofOutputMode;

            //点滅周期
            DstrGetData = DstrDataText.Substring(DiOffset, CiSizeofFlashingCycleTime);
            DstrGetData = "0x" + DstrGetData;
            int DiHexIntData = System.Convert.ToInt32(DstrGetData, 16);
            // Integer division undoes the times-10 scaling and drops any remainder. For example,
            // 0A is 10 and gives "1", and 0F is 15 and also gives "1".
            DstrFlashingCycle = String.Format("{0:D}", (DiHexIntData / 10));
            DiOffset += CiSizeofFlashingCycleTime;

            //延長時間
            DstrGetData = DstrDataText.Substring(DiOffset, CiSizeofDelayTime);
            // Swaps the low-byte-first pair back to high byte first before parsing, so FA00
            // becomes 00FA, which is 250.
            DstrGetData = DstrGetData.Substring(2, 2) + DstrGetData.Substring(0, 2);
            DstrGetData = "0x" + DstrGetData;
            DiHexIntData = System.Convert.ToInt16(DstrGetData, 16);
            // Divides by 100 as a decimal and keeps one decimal place, so 250 is stored as "2.5".
            DstrDelayTime = String.Format("{0:F1}", (decimal)DiHexIntData / 100);
            DiOffset += CiSizeofDelayTime;

            //機能
            DstrGetData = DstrDataText.Substring(DiOffset, CiSizeofFuncPriority);
            // The mute set is decoded with the same rules, starting at the offset where the normal
            // set ended.
            if (DstrGetData == "00")
            {
                DeMuteEndCapLampFunc = EEndCapLampFunc.DISABLED;
            }
            else
            {
                DeMuteEndCapLampFunc = EEndCapLampFunc.ENABLE;
            }
            DiOffset += CiSizeofFuncPriority;

            //出力ロジック
            DstrGetData = DstrDataText.Substring(DiOffset, CiSizeofOutputLogicSetting);
            if (DstrGetData == "00")
            {
                DeMuteOutputLogicSetting = EOutputLogicSetting.REVERSAL_DISABLED;
            }
            else
            {
                DeMuteOutputLogicSetting = EOutputLogicSetting.REVERSAL_ENABLED;
            }
            DiOffset += CiSizeofOutputLogicSetting;

            //遅延設定
            DstrGetData = DstrDataText.Substring(DiOffset, CiSizeofDelaySetting);
            if (DstrGetData == "00")
            {
                DeMuteDelaySetting = EDelaySetting.NO_DELAY;
            }
            else if (DstrGetData == "01")
            {
                DeMuteDelaySetting = EDelaySetting.ON_DELAY;
            }
            else
            {
                DeMuteDelaySetting = EDelaySetting.OFF_DELAY;
            }
            DiOffset += CiSizeofDelaySetting;

            //出力状態
            DstrGetData = DstrDataText.Substring(DiOffset, CiSizeofOutputPattern);
            if (DstrGetData == "00")
            {
                DeMuteOutputPattern = EOutputPattern.SOLID_ON;
            }
            else if (DstrGetData == "01")
            {
                DeMuteOutputPattern = EOutputPattern.FLASH_1;
            }
            else if (DstrGetData == "02")
            {
                DeMuteOutputPattern = EOutputPattern.FLASH_2;
            }
            else
            {
                DeMuteOutputPattern = EOutputPattern.FLASH_3;
            }
            DiOffset += CiSizeofOutputPattern;

            //出力モード
            DstrGetData = DstrDataText.Substring(DiOffset, CiSizeofOutputMode);
            DstrGetData = "0x" + DstrGetData;
            DiMuteOutputModeStts = System.Convert.ToInt16(DstrGetData, 16);
            DiOffset += CiSizeofOutputMode;

            //点滅周期
            DstrGetData = DstrDataText.Substring(DiOffset, CiSizeofFlashingCycleTime);
            DstrGetData = "0x" + DstrGetData;
            DiHexIntData = System.Convert.ToInt32(DstrGetData, 16);
            DstrMuteFlashingCycle = String.Format("{0:D}", (DiHexIntData / 10));
            DiOffset += CiSizeofFlashingCycleTime;

            //延長時間
            DstrGetData = DstrDataText.Substring(DiOffset, CiSizeofDelayTime);
            DstrGetData = DstrGetData.Substring(2, 2) + DstrGetData.Substring(0, 2);
            DstrGetData = "0x" + DstrGetData;
            DiHexIntData = System.Convert.ToInt16(DstrGetData, 16);
            DstrMuteDelayTime = String.Format("{0:F1}", (decimal)DiHexIntData / 100);
            DiOffset += CiSizeofDelayTime;
        }
    }
}
