/*
 * CLightReception keeps the OFF and ON counts as decimal strings and converts them to and from a
 * hex text layout. GetDataText encodes them into text. RefreshData decodes ASCII bytes whose field
 * widths come from constants in CDataAddrress. CLightReceptionInfo pairs a CLightReception with an
 * error code starting at NORMAL.
 */
using System;
using System.Text;
using SDManager2.Common.Setting;

namespace SDManager2.Common.Data
{
    public class CLightReception : CDataAddrress
    {
        /// <summary>
        /// Defaults for a new instance: OFF count 2 and ON count 8, stored as decimal strings.
        /// </summary>
        static private string CstrInitOFFCount = "2";
        static private string CstrInitONCount = "8";
        private string DstrOFFCount;
        private string DstrONCount;

        /// <summary>
        /// メンバ変数を初期化するコンストラクタ
        /// </summary>
        public CLightReception()
        {
            DstrOFFCount = CstrInitOFFCount;
            DstrONCount = CstrInitONCount;
        }

        /// <summary>
        /// OFFカウント値の取得
        /// </summary>
        /// <returns>OFFカウント値</returns>
        public string GetOFFCount()
        {
            return DstrOFFCount;
        }

        /// <summary>
        /// OFFカウント値の設定
        /// </summary>
        /// <param name="DstrInOFFCount">OFFカウント値</param>
        public void SetOFFCount(string DstrInOFFCount)
        {
            DstrOFFCount = DstrInOFFCount;
        }

        /// <summary>
        /// ONカウント値の取得
        /// </summary>
        /// <returns>ONカウント値</returns>
        public string GetONCount()
        {
            return DstrONCount;
        }

        /// <summary>
        /// ONカウント値の設定
        /// </summary>
        /// <param name="DstrInONCount">ONカウント値</param>
        public void SetONCount(string DstrInONCount)
        {
            DstrONCount = DstrInONCount;
        }

        /// <summary>
        /// DstrDataTextの取得
        /// </summary>
        /// <returns>文字列</returns>
        public string GetDataText()
        {
            string DstrDataText;

            // Each count is parsed as a decimal int and written as at least two uppercase hex
            // digits, and then four zeros follow. Defaults 2 and 8 give "02080000", and 10 and 255
            // give "0AFF0000". A non-numeric string makes int.Parse throw FormatException. A value
            // above 255 prints three digits and lengthens the text.
            DstrDataText = int.Parse(DstrOFFCount).ToString("X2");
            DstrDataText += int.Parse(DstrONCount).ToString("X2");
            DstrDataText += "0000";

            return DstrDataText;
        }

        /// <summary>
        /// バイト列からメンバ変数への変換
        /// </summary>
        /// <param name="DbyLightReception">受光設定のバイト列</param>
        public void RefreshData(byte[] DbyLightReception)
        {
            byte[] _DbyData;
            int _DiPos = 0;

            //OFFカウント値
            _DbyData = new byte[CiLightreceptOffCnt];
            // Array.Copy throws if the input is shorter than the field widths.
            Array.Copy(DbyLightReception, _DiPos, _DbyData, 0, CiLightreceptOffCnt);

            // The bytes are decoded as ASCII and read as hexadecimal; Convert.ToInt32 with base 16
            // accepts the added "0x" prefix. So bytes spelling "0A" become 10 and are stored as
            // "10". Non-hex characters throw FormatException.
            string hs0 = "0x" + UTF8Encoding.ASCII.GetString(_DbyData);
            int stotalCount = Convert.ToInt32(hs0, 16);
            DstrOFFCount = stotalCount.ToString("D");

            _DiPos += CiLightreceptOffCnt;

            //ONカウント値
            _DbyData = new byte[CiLightreceptOnCnt];
            Array.Copy(DbyLightReception, _DiPos, _DbyData, 0, CiLightreceptOnCnt);
            string hs1 = "0x" + UTF8Encoding.ASCII.GetString(_DbyData);
            int stotalCount2 = Convert.ToInt32(hs1, 16);
            DstrONCount = stotalCount2.ToString("D");

            // The position moves past the ON count; the two reserved areas after it are only
            // skipped, and their bytes are never read.
            _DiPos += CiLightreceptOnCnt;

            //予約領域1
            _DiPos += CiLightreceptReserve1;

            //予約領域2
            _DiPos += CiLightreceptReserve2;
        }
    }
    class CLightReceptionInfo
    {
        /// <summary>
        /// Null until SetLightReception is called; only the error code is set by the constructor.
        /// </summary>
        CLightReception DclLightReception;
        EErrorCode DeErrorCode;
        public CLightReceptionInfo()
        {
            this.DeErrorCode = EErrorCode.NORMAL;
        }

        public CLightReception GetLightReception()
        {
            return DclLightReception;
        }

        public void SetLightReception(CLightReception DclInLightReception)
        {
            this.DclLightReception = DclInLightReception;
        }

        public EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }

        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            this.DeErrorCode = DeInErrorCode;
        }
    }
}
