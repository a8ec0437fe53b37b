using SDManager2.Common.Setting;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// エラーログ情報クラス
    /// </summary>
    public class CErrorLogInfo
    {
        /// <summary>
        /// 変数取得クラス
        /// </summary>
        private CErrorLog DclErrorLog;                  //エラーログクラス
        private EErrorCode DeErrorCode;          //エラーコード

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CErrorLogInfo()
        {
            DclErrorLog = new CErrorLog();
            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// エラーログゲッタ
        /// </summary>
        /// <returns >エラーログ</returns>
        public CErrorLog GetErrorLog()
        {
            return DclErrorLog;
        }
        /// <summary>
        /// エラーログセッタ
        /// </summary>
        /// <param name="DclInErrorLog"></param>
        public void SetErrorLog(CErrorLog DclInErrorLog)
        {
            DclErrorLog = DclInErrorLog;
        }

        /// <summary>
        /// エラーコードゲッタ
        /// </summary>
        /// <returns >エラーコード</returns>
        public EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }
        /// <summary>
        /// エラーコードセッタ
        /// </summary>
        /// <param name="DeInErrorCode"></param>
        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            DeErrorCode = DeInErrorCode;
        }
    }
}
