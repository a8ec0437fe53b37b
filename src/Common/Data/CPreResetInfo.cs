using SDManager2.Common.Setting;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// プリリセット情報クラス
    /// </summary>
    internal class CPreResetInfo
    {
        /// <summary>
        /// プリリセット
        /// </summary>
        private CPreReset DclPreReset;

        /// <summary>
        /// エラーコード
        /// </summary>
        private EErrorCode DeErrorCode;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CPreResetInfo()
        {
            //● 変数初期化(生成) ●
            DclPreReset = new CPreReset();
            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// プリリセットを取得
        /// </summary>
        /// <returns>プリリセット</returns>
        public CPreReset GetPreReset()
        {
            return DclPreReset;
        }

        /// <summary>
        /// プリリセットを設定
        /// </summary>
        /// <param name="DclInPreReset">プリリセット</param>
        public void SetPreReset(CPreReset DclInPreReset)
        {
            DclPreReset = DclInPreReset;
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
