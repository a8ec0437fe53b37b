/*
 * Holds one error-log entry: a sequence number plus an error code, a sub-code, an ID and a
 * cumulative power-on time, all kept as strings. RefreshData fills the four string fields from a
 * raw byte record. The record is read as ASCII hexadecimal text at fixed offsets taken from the
 * static start positions: two characters of code, two of sub-code, four of ID, then the time
 * field. Wider fields arrive with their character pairs in reverse order, so RefreshData reorders
 * them before parsing. The sequence number is not in the record and is set only through its
 * setter.
 */
using System;
using System.Text;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// エラーログ詳細情報クラス
    /// </summary>
    public class CErrorLogDtl
    {
        //-------------------------------------------------------------//
        //                            定数                             //
        //-------------------------------------------------------------//

        //パケットFIX
        private static int CiErrorCodeStart = 0;            //エラーコード開始位置
        private static int CiSubErrorCodeStart = 2;         //サブエラーコード開始位置
        private static int CiErrorIdStart = 4;              //エラーID開始位置
        /// <summary>
        /// The time field starts here and runs to the end of the record, but RefreshData reads only
        /// its first eight characters.
        /// </summary>
        private static int CiIntgPowerOnTimeStart = 8;      //積算時間開始位置

        //-------------------------------------------------------------//
        //                           メンバ変数                        //
        //-------------------------------------------------------------//
        private int DiErrorSeq;             //シーケンス
        private string DstrErrorCode;       //エラーコード
        private string DstrSubErrorCode;    //サブエラーコード
        private string DstrErrorId;         //エラーID
        private string DstrIntgPowerOnTime; //積算通電時間

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CErrorLogDtl()
        {
            // A new entry holds sequence 0 and empty strings until RefreshData or the setters run.
            DiErrorSeq = 0;
            DstrErrorCode = "";
            DstrSubErrorCode = "";
            DstrErrorId = "";
            DstrIntgPowerOnTime = "";
        }

        /// <summary>
        /// シーケンスNOゲッタ
        /// </summary>
        /// <returns >シーケンスNOメンバ変数</returns>
        public int GetErrorSeq()
        {
            return DiErrorSeq;
        }
        /// <summary>
        /// シーケンスNOセッタ
        /// </summary>
        /// <param name="DiInErrorSeq"></param>
        public void SetErrorSeq(int DiInErrorSeq)
        {
            DiErrorSeq = DiInErrorSeq;
        }

        /// <summary>
        /// エラーコードゲッタ
        /// </summary>
        /// <returns >エラーコードメンバ変数</returns>
        public string GetErrorCode()
        {
            return DstrErrorCode;
        }
        /// <summary>
        /// エラーコードセッタ
        /// </summary>
        /// <param name="DstrInErrorCode"></param>
        public void SetErrorCode(string DstrInErrorCode)
        {
            DstrErrorCode = DstrInErrorCode;
        }

        /// <summary>
        /// サブエラーコードゲッタ
        /// </summary>
        /// <returns >サブエラーコードメンバ変数</returns>
        public string GetSubErrorCode()
        {
            return DstrSubErrorCode;
        }
        /// <summary>
        /// サブエラーコードセッタ
        /// </summary>
        /// <param name="DstrInSubErrorCode"></param>
        public void SetSubErrorCode(string DstrInSubErrorCode)
        {
            DstrSubErrorCode = DstrInSubErrorCode;
        }

        /// <summary>
        /// エラーIDゲッタ
        /// </summary>
        /// <returns >エラーIDメンバ</returns>
        public string GetErrorId()
        {
            return DstrErrorId;
        }
        /// <summary>
        /// エラーIDセッタ
        /// </summary>
        /// <param name="DstrInErrorId"></param>
        public void SetErrorId(string DstrInErrorId)
        {
            DstrErrorId = DstrInErrorId;
        }

        /// <summary>
        /// 積算通電時間ゲッタ
        /// </summary>
        /// <returns >積算通電時間</returns>
        public string GetIntgPowerOnTime()
        {
            return DstrIntgPowerOnTime;
        }
        /// <summary>
        /// 積算通電時間セッタ
        /// </summary>
        /// <param name="DstrInIntgPowerOnTime"></param>
        public void SetIntgPowerOnTime(string DstrInIntgPowerOnTime)
        {
            DstrIntgPowerOnTime = DstrInIntgPowerOnTime;
        }

        /// <summary>
        /// XMLからのデータをもとにメンバ変数を設定する
        /// </summary>
        /// <param name="DbyBytes"></param>
        public void RefreshData(byte[] DbyBytes)
        {
            // Each field length is the gap between two neighbouring start offsets, here 2 - 0 = 2
            // characters. The record must hold at least 16 bytes in all, or Array.Copy or
            // GetString throws.
            byte[] aDbyData = new byte[CiSubErrorCodeStart - CiErrorCodeStart];
            Array.Copy(DbyBytes, CiErrorCodeStart, aDbyData, 0, aDbyData.Length);
            string aDstrTmp = "0x" + Encoding.ASCII.GetString(aDbyData);
            // Parses the two ASCII hex digits and writes them back as two uppercase digits, so
            // "0a" gives 10 and then "0A". Non-hex characters make Convert throw FormatException.
            int diValue = Convert.ToInt16(aDstrTmp, 16);
            DstrErrorCode = diValue.ToString("X2");

            aDbyData = new byte[CiErrorIdStart - CiSubErrorCodeStart];
            Array.Copy(DbyBytes, CiSubErrorCodeStart, aDbyData, 0, aDbyData.Length);
            aDstrTmp = "0x" + Encoding.ASCII.GetString(aDbyData);
            diValue = Convert.ToInt16(aDstrTmp, 16);
            DstrSubErrorCode = diValue.ToString("X2");

            aDbyData = new byte[CiIntgPowerOnTimeStart - CiErrorIdStart];
            Array.Copy(DbyBytes, CiErrorIdStart, aDbyData, 0, aDbyData.Length);
            // The four-character ID has its two pairs swapped before parsing, so the text "3412"
            // becomes "0x1234" and is stored as "1234".
            aDstrTmp = "0x" + Encoding.ASCII.GetString(aDbyData, 2, 2) + Encoding.ASCII.GetString(aDbyData, 0, 2);
            diValue = Convert.ToInt32(aDstrTmp, 16);
            DstrErrorId = diValue.ToString("X4");

            // Copies everything from offset 8 to the end of the record, but only the first eight
            // characters are used below.
            aDbyData = new byte[(DbyBytes.Length) - CiIntgPowerOnTimeStart];
            Array.Copy(DbyBytes, CiIntgPowerOnTimeStart, aDbyData, 0, aDbyData.Length);
            // Reverses the order of the four character pairs, so "10000000" becomes "0x00000010",
            // which is 16.
            aDstrTmp = "0x" + Encoding.ASCII.GetString(aDbyData, 6, 2) + Encoding.ASCII.GetString(aDbyData, 4, 2)
                + Encoding.ASCII.GetString(aDbyData, 2, 2) + Encoding.ASCII.GetString(aDbyData, 0, 2);
            diValue = Convert.ToInt32(aDstrTmp, 16);
            // Divides the raw count by 4 and keeps two decimals, so 16 gives "4.00" and 6 gives
            // "1.50". A value with its top bit set, such as "FFFFFFFF", parses through ToInt32 as
            // -1 and yields "-0.25".
            DstrIntgPowerOnTime = ((decimal)diValue / 4).ToString("F2");
        }
    }
}
