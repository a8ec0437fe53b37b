/*
 * Holds a connection count as text together with an error code; they start as an empty string and
 * NORMAL and change only through their setters.
 */
using SDManager2.Common.Setting;

namespace SDManager2.Common.Data
{
    public class CSensorConnCntInfo
    {
        /// <summary>
        /// The count is kept as the string that was set; nothing in this class parses it.
        /// </summary>
        private string DstrConnCnt;
        private EErrorCode DeErrorCode;

        public CSensorConnCntInfo()
        {
            DstrConnCnt = "";
            DeErrorCode = EErrorCode.NORMAL;
        }

        public string GetConnCnt()
        {
            return DstrConnCnt;
        }
        public void SetConnCnt(string DstrInConnCnt)
        {
            DstrConnCnt = DstrInConnCnt;
        }
        public EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }
        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            DeErrorCode = DeInErrorCode;
        }
    }
}
