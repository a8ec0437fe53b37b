/*
 * Pairs one load open/close counter log detail object with an error code, so a caller gets the
 * data and its result status in one object. The constructor fills in an empty detail object and
 * the NORMAL code. The two setters replace either value as passed, with no checks.
 */
using SDManager2.Common.Setting;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// CIFU負荷開閉カウンタログ詳細情報クラス
    /// </summary>
    public class CLoadOpenCloseCntLogDtlInfo
    {
        /// <summary>
        /// CIFU負荷開閉カウンタログ詳細
        /// </summary>
        private CLoadOpenCloseCntLogDtl DclLoadOpenCloseCntLogDtl;

        /// <summary>
        /// エラーコード
        /// </summary>
        private EErrorCode DeErrorCode;

        /// <summary>
        /// コンストラクタ
        /// </summary>>
        public CLoadOpenCloseCntLogDtlInfo()
        {
            //! 変数初期化(生成) !
            DclLoadOpenCloseCntLogDtl = new CLoadOpenCloseCntLogDtl();
            // The code starts as NORMAL, so a holder that no one ever marks with an error reads as
            // a success.
            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// CIFU負荷開閉カウンタログ詳細を取得
        /// </summary>
        /// <returns>CIFU負荷開閉カウンタログ詳細</returns>
        public CLoadOpenCloseCntLogDtl GetLoadOpenCloseCntLogDtl()
        {
            return DclLoadOpenCloseCntLogDtl;
        }

        /// <summary>
        /// CIFU負荷開閉カウンタログ詳細を設定
        /// </summary>
        /// <param name="DclInLoadOpenCloseCntLogDtl">CIFU負荷開閉カウンタログ詳細</param>
        public void SetLoadOpenCloseCntLogDtl(CLoadOpenCloseCntLogDtl DclInLoadOpenCloseCntLogDtl)
        {
            // The reference is stored as passed; a null is accepted and is later returned as-is by
            // the getter.
            DclLoadOpenCloseCntLogDtl = DclInLoadOpenCloseCntLogDtl;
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
