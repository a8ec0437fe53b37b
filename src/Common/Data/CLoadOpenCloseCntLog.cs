/*
 * Pairs two CLoadOpenCloseCntLogDtl records, one plain and one marked as the integrated log,
 * behind get/set methods. Both start null, so a getter returns null until its setter has run, and
 * setters store the caller's reference.
 */
namespace SDManager2.Common.Data
{
    // LOAD_OPEN/CLOSE回数管理ログクラス
    public class CLoadOpenCloseCntLog
    {
        // LOAD_OPEN/CLOSE回数管理ログ
        private CLoadOpenCloseCntLogDtl DclLoadOpenCloseCntLogDtl;
        // LOAD_OPEN/CLOSE回数管理ログ（積算）
        private CLoadOpenCloseCntLogDtl DclIntgLoadOpenCloseCntLogDtl;

        // コンストラクタ
        public CLoadOpenCloseCntLog()
        {
            // 初期化
			DclLoadOpenCloseCntLogDtl = null;
			// This class never creates the detail objects itself, so callers must check the
			// getters for null until a record has been assigned.
			DclIntgLoadOpenCloseCntLogDtl = null;
        }

        // LOAD_OPEN/CLOSE回数管理ログ取得処理
        public CLoadOpenCloseCntLogDtl GetLoadOpenCloseCntLogDtl()
        {
            return DclLoadOpenCloseCntLogDtl;
        }
        // LOAD_OPEN/CLOSE回数管理ログ設定処理
        public void SetLoadOpenCloseCntLogDtl(CLoadOpenCloseCntLogDtl DclInLoadOpenCloseCntLogDtl)
        {
            DclLoadOpenCloseCntLogDtl = DclInLoadOpenCloseCntLogDtl;
        }

        // LOAD_OPEN/CLOSE回数管理ログ（積算）取得処理
        public CLoadOpenCloseCntLogDtl GetIntgLoadOpenCloseCntLogDtl()
        {
            return DclIntgLoadOpenCloseCntLogDtl;
        }
        // LOAD_OPEN/CLOSE回数管理ログ（積算）設定処理
        public void SetIntgLoadOpenCloseCntLogDtl(CLoadOpenCloseCntLogDtl DclInIntgLoadOpenCloseCntLogDtl)
        {
            DclIntgLoadOpenCloseCntLogDtl = DclInIntgLoadOpenCloseCntLogDtl;
        } 
    }
}
