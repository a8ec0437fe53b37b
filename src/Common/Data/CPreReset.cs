/*
 * Keeps the pre-reset settings (an on/off flag, a count limit and a time limit) and converts them
 * to and from a hex text. GetDataText writes the flag as "01" or "00", then the count limit as two
 * hex digits, then the time limit times 10 as four hex digits with the byte pairs swapped.
 * RefreshData reads the same fields back, using field widths taken from the CDataAddrress base
 * class. IsEqual compares the generated text with CIFUData.DstrPreReset.
 */
namespace SDManager2.Common.Data
{
    using System;

    public class CPreReset : CDataAddrress
    {
        public static int CstrMinBlockedCntLim = 0;
        public static int CstrMaxBlockedCntLim = 9;
        public static int CstrMinLimTime = 1;
        public static int CstrMaxLimTime = 15;
        public static int CstrExMinLimTime = 0x10;
        public static int CstrExMaxLimTime = 60;
        private static bool CbInitPreResetFunc = false;
        private static string CstrInitBlockedCntLim = "0";
        private static string CstrInitLimTime = "8";
        private bool DbPreResetFunc;
        private string DstrBlockedCntLim;
        private string DstrLimTime;

        public CPreReset()
        {
            this.DbPreResetFunc = CbInitPreResetFunc;
            this.DstrBlockedCntLim = CstrInitBlockedCntLim;
            this.DstrLimTime = CstrInitLimTime;
        }

        public bool GetPreResetFunc()
        {
            return this.DbPreResetFunc;
        }

        public void SetPreResetFunc(bool DbInPreResetFunc)
        {
            this.DbPreResetFunc = DbInPreResetFunc;
        }

        public string GetBlockedCntLim()
        {
            return this.DstrBlockedCntLim;
        }

        public void SetBlockedCntLim(string DstrInBlockedCntLim)
        {
            this.DstrBlockedCntLim = DstrInBlockedCntLim;
        }

        public string GetLimTime()
        {
            return this.DstrLimTime;
        }

        public void SetLimTime(string DstrInLimTime)
        {
            this.DstrLimTime = DstrInLimTime;
        }

        public string GetDataText()
        {
            string DstrDataText;
            if (this.DbPreResetFunc)
            {
                DstrDataText = "01";
            }
            else
            {
                DstrDataText = "00";
            }

            // A count above 255 gives more than two hex digits and moves every later field; for
            // example, "0" is written as "00".
            DstrDataText += Int32.Parse(this.DstrBlockedCntLim).ToString("X2");

            string DstrTemp;
            // The time is scaled by 10 and written low byte first. For example, "8" gives 80 =
            // 0x0050, which is written as "5000", so the default settings produce "00005000". A
            // scaled value above 65535 gives more than four digits, and only its first four would
            // be reordered.
            DstrTemp = (Int32.Parse(this.DstrLimTime) * 10).ToString("X4");
            DstrDataText += DstrTemp.Substring(2, 2);
            DstrDataText += DstrTemp.Substring(0, 2);

            return DstrDataText;
        }

        public bool IsEqual()
        {
            return CIFUData.DstrPreReset.Equals(this.GetDataText());
        }

        public void RefreshData(string DstrDataText)
        {
            int DiPos = 0;

            // Any flag text other than exactly "00" turns the function on.
            string DstrItem = DstrDataText.Substring(DiPos, CiPreresetFuncSetting);
            if (DstrItem == "00")
            {
                this.DbPreResetFunc = false;
            }
            else
            {
                this.DbPreResetFunc = true;
            }
            DiPos += CiPreresetFuncSetting;

            DstrItem = "0x" + DstrDataText.Substring(DiPos, CiPreresetInterruptedCountLimit);
            int DiRead = System.Convert.ToInt32(DstrItem, 16);
            this.DstrBlockedCntLim = DiRead.ToString("D");
            DiPos += CiPreresetInterruptedCountLimit;

            string DstrTemp = DstrDataText.Substring(DiPos, CiPreresetFuncTimeLimit);
            // Needs at least 4 characters; the two byte pairs are swapped back to their normal
            // order before parsing.
            DstrTemp = "0x" + DstrTemp.Substring(2, 2) + DstrTemp.Substring(0, 2);
            DiRead = System.Convert.ToInt32(DstrTemp, 16);
            // Integer division drops any remainder, so a raw 85 is stored as "8"; multiples of 10
            // make the round trip exactly.
            this.DstrLimTime = (DiRead / 10).ToString("D");
            DiPos += CiPreresetFuncTimeLimit;
        }
    }
}
