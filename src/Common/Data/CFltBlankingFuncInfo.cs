/*
 * Pairs a CFltBlankingFunc with an error code that starts as NORMAL. The function object remains
 * null until SetFltBlankingFunc is called, so GetFltBlankingFunc can return null even while the
 * code is NORMAL.
 */
using SDManager2.Common.Setting;
using System.Windows;
namespace SDManager2.Common.Data
{
    class CFltBlankingFuncInfo
    {
        CFltBlankingFunc DclFltBlankingFunc;
        EErrorCode DeErrorCode;
        public CFltBlankingFuncInfo()
        {
            this.DeErrorCode = EErrorCode.NORMAL;
        }

        public CFltBlankingFunc GetFltBlankingFunc()
        {
            return DclFltBlankingFunc;
        }

        public void SetFltBlankingFunc(CFltBlankingFunc DclInFltBlankingFunc)
        {
            this.DclFltBlankingFunc = DclInFltBlankingFunc;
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
