/*
 * Wraps one CRatedResponseTime and an error code from Setting.EErrorCode. The constructor creates
 * an empty CRatedResponseTime, whose ms and us strings are null until its RefreshData is called,
 * and sets the error code to NORMAL. The getters return the held objects, and the setters replace
 * them without checks.
 */
namespace SDManager2.Common.Data
{
    /// <summary>
    /// 定格保護ゾーン応答時間のI/Fメソッド
    /// </summary>
    public class CRatedResponseTimeInfo
    {
        /// <summary>
        /// 保有データ
        /// </summary>
        private CRatedResponseTime DclRatedReponseTime;

        /// <summary>
        /// 動作結果のエラーコード
        /// </summary>
        private Setting.EErrorCode DeErrorCode;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CRatedResponseTimeInfo()
        {
            DclRatedReponseTime = new CRatedResponseTime();
            DeErrorCode = Setting.EErrorCode.NORMAL;
        }

        /// <summary>
        /// 保有データ参照
        /// </summary>
        /// <returns></returns>
        public CRatedResponseTime GetRatedResponseTime()
        {
            // Returns the same instance, so calling RefreshData on it updates what this wrapper
            // holds.
            return DclRatedReponseTime;
        }

        /// <summary>
        /// 保有データ設定
        /// </summary>
        /// <param name="DclInRatedReponseTime">設定する定格保護ゾーン応答時間</param>
        public void SetRatedResponseTime(CRatedResponseTime DclInRatedReponseTime)
        {
            // Stores the object passed in as given, null included.
            DclRatedReponseTime = DclInRatedReponseTime;
        }

        /// <summary>
        /// エラーコードを取得する。
        /// </summary>
        /// <returns>エラーコード</returns>
        /// <remarks>DB見アクセスにてエラーが発生した際のエラーコードを取得する。</remarks>
        public Setting.EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }

        /// <summary>
        /// 内部エラーコードを設定する。
        /// </summary>
        /// <param name="DeInErrorCode">設定する内部エラーコード</param>
        public void SetErrorCode(Setting.EErrorCode DeInErrorCode)
        {
            DeErrorCode = DeInErrorCode;
        }
    }
}
