using SDManager2.Common.Setting;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// CIFU始動時間ログ詳細情報クラス
    /// </summary>
    public class CPowerOnTimeLogDtlInfo
    {
        /// <summary>
        /// CIFU始動時間ログ詳細
        /// </summary>
        private CPowerOnTimeLogDtl DclPowerOnTimeLogDtl;

        /// <summary>
        /// エラーコード
        /// </summary>
        private EErrorCode DeErrorCode;

        /// <summary>
        /// コンストラクタ
        /// </summary>>
        public CPowerOnTimeLogDtlInfo()
        {
            //● 変数初期化(生成) ●
            DclPowerOnTimeLogDtl = new CPowerOnTimeLogDtl();
            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// CIFU始動時間ログ詳細を取得
        /// </summary>
        /// <returns>CIFU始動時間ログ詳細</returns>
        public CPowerOnTimeLogDtl GetPowerOnTimeLogDtl()
        {
            return DclPowerOnTimeLogDtl;
        }

        /// <summary>
        /// CIFU始動時間ログ詳細を設定
        /// </summary>
        /// <param name="DclInPowerOnTimeLogDtl">CIFU始動時間ログ詳細</param>
        public void SetPowerOnTimeLogDtl(CPowerOnTimeLogDtl DclInPowerOnTimeLogDtl)
        {
            DclPowerOnTimeLogDtl = DclInPowerOnTimeLogDtl;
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
