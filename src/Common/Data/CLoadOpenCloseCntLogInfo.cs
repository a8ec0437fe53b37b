/*
 * Wraps one CLoadOpenCloseCntLog together with an error code, starting with a new, empty log
 * holder and EErrorCode.NORMAL.
 */
using SDManager2.Common.Setting;

namespace SDManager2.Common.Data
{
    // LOAD_OPEN/CLOSE回数管理ログ情報
    public class CLoadOpenCloseCntLogInfo
    {
        // LOAD_OPEN/CLOSE回数管理ログ内部情報
        private CLoadOpenCloseCntLog DclLoadOpenCloseCntLog;

        // エラーコード
        private EErrorCode DeErrorCode;

        // コンストラクタ
        public CLoadOpenCloseCntLogInfo()
        {
            // The holder exists from construction, but its two detail records stay null until they
            // are set.
            DclLoadOpenCloseCntLog = new CLoadOpenCloseCntLog();
            DeErrorCode = EErrorCode.NORMAL;
        }
        // LOAD_OPEN/CLOSE回数管理ログ取得処理
        public CLoadOpenCloseCntLog GetLoadOpenCloseCntLog()
        {
            return DclLoadOpenCloseCntLog;
        }

        // LOAD_OPEN/CLOSE回数管理ログ設定処理
        public void SetLoadOpenCloseCntLog(CLoadOpenCloseCntLog DclInLoadOpenCloseCntLog)
        {
            // Replacing the holder swaps the whole reference; nothing from the previous holder is
            // carried over.
            DclLoadOpenCloseCntLog = DclInLoadOpenCloseCntLog;
        }

        // エラーコード取得処理
        public EErrorCode GetErrorCode()
        {
            // LOAD_OPEN/CLOSE回数管理ログ情報エラーコードを返却する。
            return (DeErrorCode);
        }

        // エラーコード設定処理
        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            // DeInErrorCode → DeErrorCodeに代入する。
            DeErrorCode = DeInErrorCode;
        }
    }
}
