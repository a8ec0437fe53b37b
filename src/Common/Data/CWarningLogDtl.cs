/*
 * 警告ログ詳細情報クラス
 * 警告ログ 1 件分 (警告コード、サブ警告コード、警告ID、積算通電時間) を保持する (CErrorLogDtl と同じ構成)。
 */
using System;
using System.Text;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// 警告ログ詳細情報クラス
    /// </summary>
    public class CWarningLogDtl
    {
        //-------------------------------------------------------------//
        //                            定数                             //
        //-------------------------------------------------------------//

        //パケットFIX
        private static int CiWarningCodeStart = 0;          //警告コード開始位置
        /// <summary>
        /// Offsets count bytes of the raw record. Each field's length is the next field's start
        /// minus its own, so 2 - 0 gives 2 characters of warning code.
        /// </summary>
        private static int CiSubWarningCodeStart = 2;       //サブ警告コード開始位置
        private static int CiWarningIdStart = 4;            //警告ID開始位置
        /// <summary>
        /// The power-on time runs from here to the end of the record, and only its first 8
        /// characters are read.
        /// </summary>
        private static int CiIntgPowerOnTimeStart = 8;      //積算時間開始位置

        //-------------------------------------------------------------//
        //                           メンバ変数                        //
        //-------------------------------------------------------------//
        private int DiWarningSeq;               //シーケンス
        /// <summary>
        /// After RefreshData this is two uppercase hex digits.
        /// </summary>
        private string DstrWarningCode;         //警告コード
        private string DstrSubWarningCode;      //サブ警告コード
        /// <summary>
        /// After RefreshData this is four uppercase hex digits, most significant byte first.
        /// </summary>
        private string DstrWarningId;           //警告ID
        /// <summary>
        /// Text with two decimals that RefreshData makes from the raw count divided by 4.
        /// </summary>
        private string DstrIntgPowerOnTime;     //積算通電時間

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CWarningLogDtl()
        {
            // Sequence 0 and empty strings mark a detail not yet filled. RefreshData never sets
            // the sequence, so callers must set it separately.
            DiWarningSeq = 0;
            DstrWarningCode = "";
            DstrSubWarningCode = "";
            DstrWarningId = "";
            DstrIntgPowerOnTime = "";
        }

        /// <summary>
        /// シーケンスNOゲッタ
        /// </summary>
        /// <returns >シーケンスNOメンバ変数</returns>
        public int GetWarningSeq()
        {
            // CWarningLog uses this as the key for lookup and for replacing same-sequence entries.
            return DiWarningSeq;
        }
        /// <summary>
        /// シーケンスNOセッタ
        /// </summary>
        /// <param name="DiInWarningSeq"></param>
        public void SetWarningSeq(int DiInWarningSeq)
        {
            DiWarningSeq = DiInWarningSeq;
        }

        /// <summary>
        /// 警告コードゲッタ
        /// </summary>
        /// <returns >警告コードメンバ変数</returns>
        public string GetWarningCode()
        {
            return DstrWarningCode;
        }
        /// <summary>
        /// 警告コードセッタ
        /// </summary>
        /// <param name="DstrInWarningCode"></param>
        public void SetWarningCode(string DstrInWarningCode)
        {
            DstrWarningCode = DstrInWarningCode;
        }

        /// <summary>
        /// サブ警告コードゲッタ
        /// </summary>
        /// <returns >サブ警告コードメンバ変数</returns>
        public string GetSubWarningCode()
        {
            return DstrSubWarningCode;
        }
        /// <summary>
        /// サブ警告コードセッタ
        /// </summary>
        /// <param name="DstrInSubWarningCode"></param>
        public void SetSubWarningCode(string DstrInSubWarningCode)
        {
            DstrSubWarningCode = DstrInSubWarningCode;
        }

        /// <summary>
        /// 警告IDゲッタ
        /// </summary>
        /// <returns >警告IDメンバ</returns>
        public string GetWarningId()
        {
            return DstrWarningId;
        }
        /// <summary>
        /// 警告IDセッタ
        /// </summary>
        /// <param name="DstrInWarningId"></param>
        public void SetWarningId(string DstrInWarningId)
        {
            DstrWarningId = DstrInWarningId;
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
            // The bytes are ASCII hex characters. The first 2 are parsed and rewritten through X2,
            // so "0a" becomes "0A"; non-hex characters make Convert throw.
            byte[] aDbyData = new byte[CiSubWarningCodeStart - CiWarningCodeStart];
            Array.Copy(DbyBytes, CiWarningCodeStart, aDbyData, 0, aDbyData.Length);
            string aDstrTmp = "0x" + Encoding.ASCII.GetString(aDbyData);
            int diValue = Convert.ToInt16(aDstrTmp, 16);
            DstrWarningCode = diValue.ToString("X2");

            // The sub warning code is the 2 characters at offset 2, normalized the same way.
            aDbyData = new byte[CiWarningIdStart - CiSubWarningCodeStart];
            Array.Copy(DbyBytes, CiSubWarningCodeStart, aDbyData, 0, aDbyData.Length);
            aDstrTmp = "0x" + Encoding.ASCII.GetString(aDbyData);
            diValue = Convert.ToInt16(aDstrTmp, 16);
            DstrSubWarningCode = diValue.ToString("X2");

            aDbyData = new byte[CiIntgPowerOnTimeStart - CiWarningIdStart];
            Array.Copy(DbyBytes, CiWarningIdStart, aDbyData, 0, aDbyData.Length);
            // The 4 ID characters hold two bytes, low byte first, so the halves are swapped:
            // "CDAB" becomes "0xABCD" and is formatted as "ABCD".
            aDstrTmp = "0x" + Encoding.ASCII.GetString(aDbyData, 2, 2) + Encoding.ASCII.GetString(aDbyData, 0, 2);
            diValue = Convert.ToInt32(aDstrTmp, 16);
            DstrWarningId = diValue.ToString("X4");

            // Everything from offset 8 is copied but only the first 8 characters are used, so a
            // record shorter than 16 bytes makes this or GetString throw.
            aDbyData = new byte[(DbyBytes.Length) - CiIntgPowerOnTimeStart];
            Array.Copy(DbyBytes, CiIntgPowerOnTimeStart, aDbyData, 0, aDbyData.Length);
            // Four bytes, low byte first, are reversed into one hex number, so "10000000" becomes
            // "0x00000010", which is 16.
            aDstrTmp = "0x" + Encoding.ASCII.GetString(aDbyData, 6, 2) + Encoding.ASCII.GetString(aDbyData, 4, 2)
                + Encoding.ASCII.GetString(aDbyData, 2, 2) + Encoding.ASCII.GetString(aDbyData, 0, 2);
            diValue = Convert.ToInt32(aDstrTmp, 16);
            // The count is divided by 4 as a decimal and shown with two decimals, so 16 gives
            // "4.00". The decimal separator follows the current culture.
            DstrIntgPowerOnTime = ((decimal)diValue / 4).ToString("F2");
        }
    }
}
