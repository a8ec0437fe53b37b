/// <summary>
/// 定格保護ゾーン応答時間
/// </summary>
namespace SDManager2.Common.Data
{
    /// <summary>
    /// Parses the rated response time out of a hex text into two decimal strings, one in ms and one
    /// in us. Both stay null until RefreshData runs.
    /// </summary>
    public class CRatedResponseTime : CDataAddrress
    {
        /// <summary>
        /// 応答時間ｍｓ
        /// </summary>
        private string DstrResponseTimeMs;
        /// <summary>
        /// 応答時間ｕｓ
        /// </summary>
        private string DstrResponseTimeUs;

        /// <summary>
        /// 応答時間mS計算用サイズ
        /// </summary>
        private int CiResTimeMsSize = 4;

        /// <summary>
        /// 応答時間uS計算用サイズ
        /// </summary>
        private int CiResTimeUsSize = 8;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CRatedResponseTime()
        {
        }

        /// <summary>
        /// 応答時間ｍｓ取得
        /// </summary>
        /// <returns>応答時間ｍｓ</returns>
        public string GetRatedResponseTimeMs()
        {
            return DstrResponseTimeMs;
        }
        /// <summary>
        /// 応答時間ｕｓ取得
        /// </summary>
        /// <returns>応答時間ｕｓ</returns>
        public string GetRatedResponseTimeUs()
        {
            return DstrResponseTimeUs;
        }

        /// <summary>
        /// DstrDataText needs at least 8 characters or Substring throws, and non-hex characters
        /// make Convert.ToInt32 throw. For the us value, the bytes inside each 4-character half are
        /// swapped but the halves keep their order: "0100A086" becomes "0x000186A0", which is
        /// 100000. Hex values above 7FFFFFFF parse as negative numbers.
        /// </summary>
        public void RefreshData(string DstrDataText)
        {
            //カウンタ(1データ辺りのアクセス用に使用)
            //オフセットクリア
            int DiOffset = 0;

            string DstrWork = DstrDataText.Substring(DiOffset, CiResTimeMsSize);
            //DB格納状態を考慮し、2文字入替
            DstrWork = "0x" + DstrWork.Substring(2, 2) + DstrWork.Substring(0, 2);
            //文字列を整数型へ変換
            int DiWork = System.Convert.ToInt32(DstrWork, 16);
            // The two bytes are swapped before parsing: "1400" becomes "0x0014", which is 20 and
            // is stored as "20".
            DstrResponseTimeMs = DiWork.ToString("D");

            //Uｓ用文字列を抽出
            DstrWork = DstrDataText.Substring(DiOffset, CiResTimeUsSize);
            //DB格納状態を考慮し、４文字ずつ入替
            DstrWork = "0x" + DstrWork.Substring(2, 2) +
                       DstrWork.Substring(0, 2) +
                       DstrWork.Substring(6, 2) +
                       DstrWork.Substring(4, 2);
            //数値型へ変換
            DiWork = System.Convert.ToInt32(DstrWork, 16);

            //文字列のセット
            DstrResponseTimeUs = DiWork.ToString("D");
            
        }
    }
}
