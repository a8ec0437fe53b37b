/*
 * Keeps the LOAD_OPEN/CLOSE count threshold as a decimal string, defaulting to 100000, with 100000
 * and 4000000 published as its bounds. It converts the threshold to and from an 8-digit hex record
 * whose byte pairs run least significant first. RefreshData undoes the pair order, so "A0860100"
 * reads back as "100000". IsEqual compares GetDataText's record with
 * CIFUData.DstrLoadOpenCloseCnt.
 */
namespace SDManager2.Common.Data
{
    // LOAD_OPEN/CLOSE回数管理内部情報クラス
    public class CLoadOpenCloseCnt
    {
        // LOAD_OPEN/CLOSE回数しきい値
        private string DstrLoadOpenCloseCntThreshold;

        // LOAD_OPEN/CLOSE回数しきい値(初期値)
        private static string CstrInitLoadOpenCloseCntThreshold = "100000";

        // LOAD_OPEN/CLOSE回数しきい値(最小値)
        public static string CstrMinLoadOpenCloseCntThreshold = "100000";

        // LOAD_OPEN/CLOSE回数しきい値(最大値)
        public static string CstrMaxLoadOpenCloseCntThreshold = "4000000";

        // コンストラクタ
        public CLoadOpenCloseCnt()
        {
            DstrLoadOpenCloseCntThreshold = CstrInitLoadOpenCloseCntThreshold;
        }

        // LOAD_OPEN/CLOSE回数しきい値取得処理
        public string GetLoadOpenCloseCntThreshold()
        {
            return DstrLoadOpenCloseCntThreshold;
        }
        // LOAD_OPEN/CLOSE回数しきい値設定処理
        public void SetLoadOpenCloseCntThreshold(string DstrInLoadOpenCloseCntThreshold)
        {
            DstrLoadOpenCloseCntThreshold = DstrInLoadOpenCloseCntThreshold;
        }

        // IFUデータ文字列取得処理
        public string GetDataText()
        {
            // The threshold must parse as an int, or int.Parse throws before any text is built.
            string Dstr;

            // 16進数を8桁の文字列に変換
            string DstrNum = int.Parse(this.DstrLoadOpenCloseCntThreshold).ToString("X8");

            // ビッグエンディアンに変換
            Dstr = DstrNum.Substring(6, 2);
            // Byte pairs are taken from the end of the X8 text: 100000 is "000186A0" and becomes
            // "A0860100", and 4000000 becomes "00093D00".
            Dstr += DstrNum.Substring(4, 2);
            Dstr += DstrNum.Substring(2, 2);
            Dstr += DstrNum.Substring(0, 2);

            return (Dstr);
        }

        // IFUデータチェック処理
        public bool IsEqual()
        {
            return (CIFUData.DstrLoadOpenCloseCnt.Equals(GetDataText()));
        }

        // IFUデータ更新処理
        public void RefreshData(string DstrDataText)
        {
            // ビッグエンディアンをリトルエンディアンに変換
            string DstrRev = "0x" + DstrDataText.Substring(6, 2)
                                  + DstrDataText.Substring(4, 2)
                                  + DstrDataText.Substring(2, 2)
                                  + DstrDataText.Substring(0, 2);

            // リトルエンディアンをint型に変換
            uint iRev = System.Convert.ToUInt32(DstrRev, 16);

            // int型を文字列に変換
            DstrLoadOpenCloseCntThreshold = iRev.ToString("D");
        }
    }
}
