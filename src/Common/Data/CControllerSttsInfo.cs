using SDManager2.Common.Setting;

namespace SDManager2.Common.Data
{
     /// <summary>
    /// コントローラの状態情報クラス
    /// </summary>
    public class CControllerSttsInfo
    {
        /// <summary>
        /// センサモード
        /// </summary>
        private ESensorMode DeSensorMode;

        /// <summary>
        ///  エラーコード
        /// </summary>
        private EErrorCode DeErrorCode;

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public CControllerSttsInfo()
        {
            DeSensorMode = ESensorMode.NONE;
            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// センサモード取得
        /// </summary>
        /// <returns>センサモード</returns>
        public ESensorMode GetSensorMode()
        {
            return DeSensorMode;
        }

        /// <summary>
        /// センサモード設定
        /// </summary>
        /// <param name="DeInSensorMode">センサモード</param>
        public void SetSensorMode(ESensorMode DeInSensorMode)
        {
            DeSensorMode = DeInSensorMode;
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
    }
}
