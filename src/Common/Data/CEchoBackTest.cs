using SDManager2.Common.Setting;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// エコーバックの状態情報クラス
    /// </summary>
    public class CEchoBackTest
    {
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public CEchoBackTest()
        {
            DbConnStts = false;
            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// 通信状態取得
        /// </summary>
        /// <returns>通信状態</returns>
        public bool GetConnStts()
        {
            return DbConnStts;
        }

        /// <summary>
        /// 通信状態設定
        /// </summary>
        /// <param name="DbInConnStts">通信状態</param>
        public void SetConnStts(bool DbInConnStts)
        {
            DbConnStts = DbInConnStts;
        }

        /// <summary>
        /// エラーコード取得
        /// </summary>
        /// <returns>エラーコード</returns>
        public EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }

        /// <summary>
        /// エラーコード設定
        /// </summary>
        /// <param name="DeInErrorCode">エラーコード</param>
        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            DeErrorCode = DeInErrorCode;
        }

        /// <summary>
        /// 通信状態
        /// </summary>
        private bool DbConnStts;
        /// <summary>
        /// エラーコード
        /// </summary>
        private EErrorCode DeErrorCode;
    }
}
