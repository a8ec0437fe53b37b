/*
 * Decodes a log record of two consecutive 8-hex-digit counts, the current LOAD_OPEN/CLOSE count
 * and the count before update, into decimal strings. Each field's byte pairs are reversed before
 * parsing as an unsigned 32-bit number, so "A0860100" reads as 100000. Until RefreshData runs,
 * both values are empty strings.
 */
namespace SDManager2.Common.Data
{
    // LOAD_OPEN/CLOSE回数管理ログクラス
    public class CLoadOpenCloseCntLogDtl
    {
        // LOAD_OPEN/CLOSE回数
        private string DstrLoadOpenCloseCnt;
        // LOAD_OPEN/CLOSE回数（更新前）
        private string DstrBeforeLoadOpenCloseCnt;

        // データサイズ
        private static int CiLoadOpenCloseCntSize = 8;
        /// <summary>
        /// Both widths are 8 hex characters, four bytes each, so RefreshData needs at least 16
        /// characters of input.
        /// </summary>
        private static int CiBeforeLoadOpenCloseCntSize = 8;

        // コンストラクタ
        public CLoadOpenCloseCntLogDtl()
        {
            DstrLoadOpenCloseCnt = "";
            DstrBeforeLoadOpenCloseCnt = "";
        }

        // LOAD_OPEN/CLOSE回数取得処理
        public string GetLoadOpenCloseCnt()
        {
            return DstrLoadOpenCloseCnt;
        }
        // LOAD_OPEN/CLOSE回数設定処理
        public void SetLoadOpenCloseCnt(string DstrInLoadOpenCloseCnt)
        {
            DstrLoadOpenCloseCnt = DstrInLoadOpenCloseCnt;
        }

        // LOAD_OPEN/CLOSE回数（更新前）取得処理
        public string GetBeforeLoadOpenCloseCnt()
        {
            return DstrBeforeLoadOpenCloseCnt;
        }
        // LOAD_OPEN/CLOSE回数（更新前）設定処理
        public void SetBeforeLoadOpenCloseCnt(string DstrInBeforeLoadOpenCloseCnt)
        {
            DstrBeforeLoadOpenCloseCnt = DstrInBeforeLoadOpenCloseCnt;
        }

        // IFUデータ更新処理
        public void RefreshData(string DstrDataText)
        {
            // 「LOAD_OPEN/CLOSE回数」編集
            int DiIndex = 0;
            string Dstr;
            // ビッグエンディアンをリトルエンディアンに変換
            Dstr = DstrDataText.Substring(DiIndex, CiLoadOpenCloseCntSize);
            // Reversing the pairs puts the first pair last, so "A0860100" becomes "0x000186A0";
            // Convert.ToUInt32 with base 16 accepts the 0x prefix.
            string DstrRev = "0x" + Dstr.Substring(6, 2)
                                  + Dstr.Substring(4, 2)
                                  + Dstr.Substring(2, 2)
                                  + Dstr.Substring(0, 2);

            // リトルエンディアンをint型に変換
            uint iRev = System.Convert.ToUInt32(DstrRev, 16);

            // int型を文字列に変換
            DstrLoadOpenCloseCnt = iRev.ToString("D");

            // The offset moves past the first count so the second field is read from characters 8
            // to 15.
            DiIndex = DiIndex + CiLoadOpenCloseCntSize;

            // 「LOAD_OPEN/CLOSE回数（更新前）」編集
            // ビッグエンディアンをリトルエンディアンに変換
            Dstr = DstrDataText.Substring(DiIndex, CiBeforeLoadOpenCloseCntSize);
            DstrRev = "0x" + Dstr.Substring(6, 2)
                           + Dstr.Substring(4, 2)
                           + Dstr.Substring(2, 2)
                           + Dstr.Substring(0, 2);

            // リトルエンディアンをint型に変換
            iRev = System.Convert.ToUInt32(DstrRev, 16);

            // int型を文字列に変換
            DstrBeforeLoadOpenCloseCnt = iRev.ToString("D");
        }
    }
}
