/*
 * Decodes a hex text with two 8-character time fields into decimal strings with two places,
 * dividing each raw count by 4. The flag passed to RefreshData chooses the layout: the integrated
 * layout reads all four byte pairs of a field, and the other layout reads only the first three.
 * The getters return whatever RefreshData or the setters last stored, and both values start as "".
 */
namespace SDManager2.Common.Data
{
    using System;

    public class CPowerOnTimeLogDtl
    {
        private static int CiPowerOnTimeSize = 8;
        private static int CiBeforePowerOnTimeSize = 8;
        private string DstrPowerOnTime;
        private string DstrBeforePowerOnTime;

        public CPowerOnTimeLogDtl()
        {
            this.DstrPowerOnTime = "";
            this.DstrBeforePowerOnTime = "";
        }

        public string GetPowerOnTime()
        {
            return this.DstrPowerOnTime;
        }

        public void SetPowerOnTime(string DstrInPowerOnTime)
        {
            this.DstrPowerOnTime = DstrInPowerOnTime;
        }

        public string GetBeforePowerOnTime()
        {
            return this.DstrBeforePowerOnTime;
        }

        public void SetBeforePowerOnTime(string DstrInBeforePowerOnTime)
        {
            this.DstrBeforePowerOnTime = DstrInBeforePowerOnTime;
        }

        /// <summary>
        /// DstrDataText needs at least 16 characters, or Substring throws, and a character that is
        /// not a hex digit throws a FormatException. The "F2" output uses the current culture's
        /// decimal separator.
        /// </summary>
        public void RefreshData(bool DbIntegrated, string DstrDataText)
        {
            uint DuiReadData;
            string DstrReadData;
            int DiPos = 0;

            if (DbIntegrated)
            {
                DstrReadData = DstrDataText.Substring(DiPos, CiPowerOnTimeSize);
                // Reverses all four byte pairs. For example, "10000000" becomes 0x00000010, which
                // is 16, and 16 / 4 is stored as "4.00".
                DstrReadData = "0x" + DstrReadData.Substring(6, 2) + DstrReadData.Substring(4, 2) + DstrReadData.Substring(2, 2) + DstrReadData.Substring(0, 2);
                DuiReadData = Convert.ToUInt32(DstrReadData, 16);
                this.DstrPowerOnTime = (DuiReadData / (decimal)4).ToString("F2");

                DiPos += CiPowerOnTimeSize;
                DstrReadData = DstrDataText.Substring(DiPos, CiBeforePowerOnTimeSize);
                DstrReadData = "0x" + DstrReadData.Substring(6, 2) + DstrReadData.Substring(4, 2) + DstrReadData.Substring(2, 2) + DstrReadData.Substring(0, 2);
                DuiReadData = Convert.ToUInt32(DstrReadData, 16);
                this.DstrBeforePowerOnTime = (DuiReadData / (decimal)4).ToString("F2");
            }
            else
            {
                DstrReadData = DstrDataText.Substring(DiPos, CiPowerOnTimeSize);
                // Only characters 0–5 are used, reversed as three byte pairs, and characters 6–7
                // of each field are ignored. For example, "100000FF" becomes 0x000010, which is
                // 16, and is stored as "4.00".
                DstrReadData = "0x" + DstrReadData.Substring(4, 2) + DstrReadData.Substring(2, 2) + DstrReadData.Substring(0, 2);
                DuiReadData = Convert.ToUInt32(DstrReadData, 16);
                this.DstrPowerOnTime = (DuiReadData / (decimal)4).ToString("F2");

                DiPos += CiPowerOnTimeSize;
                DstrReadData = DstrDataText.Substring(DiPos, CiBeforePowerOnTimeSize);
                DstrReadData = "0x" + DstrReadData.Substring(4, 2) + DstrReadData.Substring(2, 2) + DstrReadData.Substring(0, 2);
                DuiReadData = Convert.ToUInt32(DstrReadData, 16);
                this.DstrBeforePowerOnTime = (DuiReadData / (decimal)4).ToString("F2");
            }
        }
    }
}
