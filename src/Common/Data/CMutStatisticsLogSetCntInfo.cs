using SDManager2.Common.Setting;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// ミュート統計ログ配線設定回数情報クラス
    /// </summary>
    internal class CMutStatisticsLogSetCntInfo
    {
        /// <summary>
        /// ログ設定回数
        /// </summary>
        public int DiLogSetCount { get; set; }

        /// <summary>
        /// エラーコード
        /// </summary>
        public EErrorCode DeErrorCode { get; set; }
    }
}
