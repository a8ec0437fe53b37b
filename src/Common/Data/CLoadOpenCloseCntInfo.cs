/*
 * Pairs a CLoadOpenCloseCnt with an error code that starts as NORMAL. The constructor creates an
 * empty CLoadOpenCloseCnt, so GetLoadOpenCloseCnt returns an object rather than null unless
 * SetLoadOpenCloseCnt later passes null.
 */
using SDManager2.Common.Setting;
namespace SDManager2.Common.Data
{
    class CLoadOpenCloseCntInfo
    {
        CLoadOpenCloseCnt DclLoadOpenCloseCnt;
        EErrorCode DeErrorCode;
        public CLoadOpenCloseCntInfo()
        {
            this.DclLoadOpenCloseCnt = new CLoadOpenCloseCnt();
            this.DeErrorCode = EErrorCode.NORMAL;
        }

        public CLoadOpenCloseCnt GetLoadOpenCloseCnt()
        {
            return DclLoadOpenCloseCnt;
        }

        public void SetLoadOpenCloseCnt(CLoadOpenCloseCnt DclInLoadOpenCloseCnt)
        {
            this.DclLoadOpenCloseCnt = DclInLoadOpenCloseCnt;
        }

        public EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }

        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            this.DeErrorCode = DeInErrorCode;
        }
    }
}
