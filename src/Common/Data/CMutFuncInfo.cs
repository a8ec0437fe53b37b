/*
 * Pairs a CMutFunc with an error code that starts as NORMAL. The CMutFunc is null until SetMutFunc
 * is called, so GetMutFunc returns null on a fresh instance.
 */
using SDManager2.Common.Setting;
namespace SDManager2.Common.Data
{
    class CMutFuncInfo
    {
        CMutFunc DclMutFunc;
        EErrorCode DeErrorCode;
        public CMutFuncInfo()
        {
            this.DeErrorCode = EErrorCode.NORMAL;
        }

        public CMutFunc GetMutFunc()
        {
            return DclMutFunc;
        }

        public void SetMutFunc(CMutFunc DclInMutFunc)
        {
            this.DclMutFunc = DclInMutFunc;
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
