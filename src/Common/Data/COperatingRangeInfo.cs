using SDManager2.Common.Setting;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// 動作範囲情報クラス
    /// </summary>
    internal class COperatingRangeInfo
    {
        /// <summary>
        /// 動作範囲
        /// </summary>
        private COperatingRange DclOperatingRange;

        /// <summary>
        /// エラーコード
        /// </summary>
        private EErrorCode DeErrorCode;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public COperatingRangeInfo()
        {
            //● 変数初期化(生成) ●
            DclOperatingRange = new COperatingRange();
            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// 動作範囲を取得
        /// </summary>
        /// <returns>動作範囲</returns>
        public COperatingRange GetOperatingRange()
        {
            return DclOperatingRange;
        }

        /// <summary>
        /// 動作範囲を設定
        /// </summary>
        /// <param name="DclInOperatingRange">動作範囲</param>
        public void SetOperatingRange(COperatingRange DclInOperatingRange)
        {
            DclOperatingRange = DclInOperatingRange;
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
