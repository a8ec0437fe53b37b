/*
 * Pairs a CFixBlankingFunc with an error code that starts as NORMAL. The function object stays
 * null until SetFixBlankingFunc supplies one, so a NORMAL code alone does not mean data is
 * present.
 */
using SDManager2.Common.Setting;
using System.Windows;
namespace SDManager2.Common.Data
{
    class CFixBlankingFuncInfo
    {
        CFixBlankingFunc DclFixBlankingFunc;
        EErrorCode DeErrorCode;
        public CFixBlankingFuncInfo()
        {
            this.DeErrorCode = EErrorCode.NORMAL;
        }

        public CFixBlankingFunc GetFixBlankingFunc()
        {
            return DclFixBlankingFunc;
        }

        public void SetFixBlankingFunc(CFixBlankingFunc DclInFixBlankingFunc)
        {
            this.DclFixBlankingFunc = DclInFixBlankingFunc;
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
