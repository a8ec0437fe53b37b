namespace SDManager2.ViewModels.Parameter
{
    public class CSettingParamListItemInfo
    {
        #region アクセサ

        /// <summary>
        /// チャンネルプロパティ
        /// </summary>
        public string DstrChannel { get; set; }

        /// <summary>
        /// 機能プロパティ
        /// </summary>
        public string DstrFunc { get; set; }

        /// <summary>
        /// パラメータプロパティ
        /// </summary>
        public string DstrParameter { get; set; }

        /// <summary>
        /// 変更箇所プロパティ
        /// </summary>
        public bool isChanged { get; set; } = false;
        public bool isIllegal { get; set; } = false;

        #endregion


        #region 生成処理

        /// <summary>
        /// 設定パラメータ一覧項目情報を初期化する
        /// </summary>
        public CSettingParamListItemInfo()
        { }

        /// <summary>
        /// 設定パラメータ一覧項目情報を初期化する
        /// </summary>
        /// <param name="DstrInChannel">チャンネル</param>
        /// <param name="DstrInFunc">機能</param>
        /// <param name="DstrInParameter">パラメータ</param>
        /// <param name="IsChanged">変更有無</param>
        /// <param name="IsIllegal">不正有無</param>
        public CSettingParamListItemInfo(string DstrInChannel, string DstrInFunc, string DstrInParameter, bool IsChanged = false, bool IsIllegal = false)
        {
            DstrChannel = DstrInChannel;

            DstrFunc = DstrInFunc;

            DstrParameter = DstrInParameter;

            isChanged = IsChanged;

            isIllegal = IsIllegal;

        }

        #endregion




    }
}
