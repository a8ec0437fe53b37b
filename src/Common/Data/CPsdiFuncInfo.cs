using SDManager2.Common.Setting;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// PSDI情報クラス
    /// </summary>
    internal class CPsdiFuncInfo
    {
        /// <summary>
        /// PSDI
        /// </summary>
        private CPsdiFunc DclPsdiFunc;

        /// <summary>
        /// エラーコード
        /// </summary>
        private EErrorCode DeErrorCode;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CPsdiFuncInfo()
        {
            //● 変数初期化(生成) ●
            DclPsdiFunc = new CPsdiFunc();
            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// PSDIを取得
        /// </summary>
        /// <returns>PSDI</returns>
        public CPsdiFunc GetPsdiFunc()
        {
            return DclPsdiFunc;
        }

        /// <summary>
        /// PSDIを設定
        /// </summary>
        /// <param name="DclInPsdiFunc">PSDI</param>
        public void SetPsdiFunc(CPsdiFunc DclInPsdiFunc)
        {
            DclPsdiFunc = DclInPsdiFunc;
        }

        /// <summary>
        /// エラーコードを取得
        /// </summary>
        /// <returns>エラーコード</returns>
        public EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }

        /// <summary>
        /// エラーコードを設定
        /// </summary>
        /// <param name="DeInErrorCode">エラーコード</param>
        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            DeErrorCode = DeInErrorCode;
        }
    }
}
