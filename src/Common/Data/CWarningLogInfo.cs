/*
 * 警告ログ情報クラス
 * 警告ログと通信結果のエラーコードを組にして返すための入れ物 (CErrorLogInfo と同じ構成)。
 */
using SDManager2.Common.Setting;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// 警告ログ情報クラス
    /// </summary>
    public class CWarningLogInfo
    {
        /// <summary>
        /// 変数取得クラス
        /// </summary>
        private CWarningLog DclWarningLog;              //警告ログクラス
        private EErrorCode DeErrorCode;          //エラーコード

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CWarningLogInfo()
        {
            DclWarningLog = new CWarningLog();
            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// 警告ログゲッタ
        /// </summary>
        /// <returns >警告ログ</returns>
        public CWarningLog GetWarningLog()
        {
            return DclWarningLog;
        }
        /// <summary>
        /// 警告ログセッタ
        /// </summary>
        /// <param name="DclInWarningLog"></param>
        public void SetWarningLog(CWarningLog DclInWarningLog)
        {
            DclWarningLog = DclInWarningLog;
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
