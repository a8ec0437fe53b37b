/*
 * Pairs a mute statistics container with the error code reported by the source the data came from,
 * so a caller receives the data and the outcome together. A new instance starts with an empty
 * container and EErrorCode.NORMAL, so it reports success and holds no records until the setters
 * replace them.
 */
using SDManager2.Common.Setting;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// ミュート統計データ情報クラス
    /// </summary>
    public class CMutStatisticsDataInfo
    {
        /// <summary>ミュート統計データ</summary>
        private CMutStatisticsData DclMutStatisticsData = new CMutStatisticsData();

        /// <summary>エラー情報</summary>
        private EErrorCode DeErrorCode = EErrorCode.NORMAL;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CMutStatisticsDataInfo()
        {
        }

        /// <summary>
        /// ミュート統計データ取得処理
        /// </summary>
        /// <returns>ミュート統計データ</returns>
        public CMutStatisticsData GetMutStatisticsData()
        {
            return this.DclMutStatisticsData;
        }

        /// <summary>
        /// ミュート統計データ設定処理
        /// </summary>
        /// <param name="DclInMutStatisticsData">ミュート統計データ</param>
        public void SetMutStatisticsData(CMutStatisticsData DclInMutStatisticsData)
        {
            // Keeps the given reference as it is, so a null argument makes GetMutStatisticsData
            // return null afterwards.
            this.DclMutStatisticsData = DclInMutStatisticsData;
        }

        /// <summary>
        /// 情報取得元のエラー情報取得処理
        /// </summary>
        /// <returns>エラー情報</returns>
        public EErrorCode GetErrorCode()
        {
            return this.DeErrorCode;
        }

        /// <summary>
        /// 情報取得元のエラー情報設定処理
        /// </summary>
        /// <param name="DeInErrorCode">エラー情報</param>
        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            this.DeErrorCode = DeInErrorCode;
        }

    }
}
