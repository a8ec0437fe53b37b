using SDManager2.Common.Setting;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// 外部機器接続ログ情報クラス
    /// </summary>
    public class CExtDeviceConnLogInfo
    {
        /// <summary>
        /// 変数取得クラス
        /// </summary>
        private CExtDeviceConnLog DclExtDeviceConnLog;                  //外部機器接続ログ情報クラス
        private EErrorCode DeErrorCode;          //エラーコード

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CExtDeviceConnLogInfo()
        {
            DclExtDeviceConnLog = new CExtDeviceConnLog();
            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// 外部機器接続ログゲッタ
        /// </summary>
        /// <returns >外部機器接続ログ</returns>
        public CExtDeviceConnLog GetExtDeviceConnLog()
        {
            return DclExtDeviceConnLog;
        }
        /// <summary>
        /// 外部機器接続ログセッタ
        /// </summary>
        /// <param name="DclInExtDeviceConnLog"></param>
        public void SetExtDeviceConnLog(CExtDeviceConnLog DclInExtDeviceConnLog)
        {
            DclExtDeviceConnLog = DclInExtDeviceConnLog;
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
