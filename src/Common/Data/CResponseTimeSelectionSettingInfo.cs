using SDManager2.Common.Setting;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// 応答時間切替設定情報クラス
    /// </summary>
    internal class CResponseTimeSelectionSettingInfo
    {
        /// <summary>
        /// 応答時間切替設定
        /// </summary>
        private CResponseTimeSelectionSetting DclResponseTimeSelectionSetting;

        /// <summary>
        /// エラーコード
        /// </summary>
        private EErrorCode DeErrorCode;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CResponseTimeSelectionSettingInfo()
        {
            //● 変数初期化(生成) ●
            DclResponseTimeSelectionSetting = new CResponseTimeSelectionSetting();
            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        ///  応答時間切替設定を取得
        /// </summary>
        /// <returns> 応答時間切替設定</returns>
        public CResponseTimeSelectionSetting GetResponseTimeSelectionSetting()
        {
            return DclResponseTimeSelectionSetting;
        }

        /// <summary>
        ///  応答時間切替設定を設定
        /// </summary>
        /// <param name="DclInResponseTimeSelectionSetting"> 応答時間切替設定</param>
        public void SetResponseTimeSelectionSetting(CResponseTimeSelectionSetting DclInResponseTimeSelectionSetting)
        {
            DclResponseTimeSelectionSetting = DclInResponseTimeSelectionSetting;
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
