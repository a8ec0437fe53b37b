using SDManager2.Common.Setting;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// コマンド情報クラス
    /// </summary>
    public class CCommandInfo
    {
        /// <summary>
        /// テストのコマンド
        /// </summary>
        private string DstrCommand;

        /// <summary>
        /// コマンド情報
        /// </summary>
        private EErrorCode DeErrorCode;

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public CCommandInfo()
        {
            DstrCommand = "";
            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// テストのコマンド取得
        /// </summary>
        /// <returns>テストのコマンド</returns>
        public string GetCommand()
        {
            return DstrCommand;
        }

        /// <summary>
        /// テストのコマンド設定
        /// </summary>
        /// <param name="DstrInCommand">テストのコマンド</param>
        public void SetCommand(string DstrInCommand)
        {
            DstrCommand = DstrInCommand;
        }

        /// <summary>
        /// コマンド情報取得
        /// </summary>
        /// <returns>コマンド情報</returns>
        public EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }

        /// <summary>
        /// コマンド情報設定
        /// </summary>
        /// <param name="DeInErrorCode">コマンド情報</param>
        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            DeErrorCode = DeInErrorCode;
        }
    }
}
