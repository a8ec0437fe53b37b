/*
 * Keeps one response-time choice and converts it to and from an 8-character text, which IsEqual
 * compares with CIFUData.DstrResponseTimeSelectionSetting. The first two characters carry the
 * choice and the remaining six are reserved zeros.
 */
namespace SDManager2.Common.Data
{
    using SDManager2.Common.Setting;
    using System;

    public class CResponseTimeSelectionSetting : CDataAddrress
    {
        private EResponseTime DeResponseTime;
        private static EResponseTime CeInitResponseTime = EResponseTime.NORMAL;

        public CResponseTimeSelectionSetting()
        {
            this.DeResponseTime = CeInitResponseTime;
        }

        public EResponseTime GetResponseTime()
        {
            return this.DeResponseTime;
        }

        public void SetResponseTime(EResponseTime DeInResponseTime)
        {
            this.DeResponseTime = DeInResponseTime;
        }

        public string GetDataText()
        {
            string DstrDataText;

            // Any value other than NORMAL is written as "01", and RefreshData reads "01" back as
            // SLOW.
            if (this.DeResponseTime == EResponseTime.NORMAL)
            {
                DstrDataText = "00";
            }
            else
            {
                DstrDataText = "01";
            }

            // The reserved part is always written as zeros, so it takes part in the comparison in
            // IsEqual.
            DstrDataText += "000000";

            return DstrDataText;
        }

        public bool IsEqual()
        {
            return CIFUData.DstrResponseTimeSelectionSetting.Equals(this.GetDataText());
        }

        public void RefreshData(string DstrDataText)
        {
            int DiPos = 0;

            string DstrItem = DstrDataText.Substring(DiPos, CiResTimeResponseTime);
            // Any text other than exactly "00" sets SLOW.
            if (DstrItem == "00")
            {
                this.DeResponseTime = EResponseTime.NORMAL;
            }
            else
            {
                this.DeResponseTime = EResponseTime.SLOW;
            }
            // These steps only move past the reserved fields; nothing is read from them.
            DiPos += CiResTimeResponseTime;
            DiPos += CiResTimeReserve1;
            DiPos += CiResTimeReserve2;
            DiPos += CiResTimeReserve3;
        }
    }
}
