/*
 * Holds six operating-range settings as decimal strings: ON threshold, OFF threshold and
 * hysteresis width, plus a second set of the same three for the short-leak setting. Values are
 * turned to and from a hex text block. GetDataText packs each value as a four-hex-digit word with
 * its low byte first, and adds a "0000" filler after each group of three. RefreshData reads the
 * words back in the same order, using field widths from the CDataAddrress base. IsEqual compares
 * the packed text with the stored CIFU text, so a difference is found only through an exact text
 * match.
 */
using System;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// 動作範囲クラス
    /// </summary>
    public class COperatingRange : CDataAddrress
    {
        /// <summary>
        /// ONしきい値を設定
        /// </summary>
        private string DstrONThreshold;

        /// <summary>
        /// OFFしきい値を設定
        /// </summary>
        private string DstrOFFThreshold;

        /// <summary>
        /// 不感帯(ヒステリアス幅)を設定
        /// </summary>
        private string DstrHysteresisWidth;

        /// <summary>
        /// (ショート漏れ設定)ONしきい値を設定
        /// </summary>
        private string DstrShortONThreshold;

        /// <summary>
        /// (ショート漏れ設定)OFFしきい値を設定
        /// </summary>
        private string DstrShortOFFThreshold;

        /// <summary>
        /// (ショート漏れ設定)不感帯(ヒステリアス幅)を設定
        /// </summary>
        private string DstrShortHysteresisWidth;

        //--------------------■初期値■------------------------------------
        /// <summary>
        /// ONしきい値初期値
        /// </summary>
        private static string CstrInitONThreshold = "352";

        /// <summary>
        /// OFFしきい値初期値
        /// </summary>
        private static string CstrInitOFFThreshold = "229";

        /// <summary>
        /// 不感帯(ヒステリアス幅)初期値
        /// </summary>
        private static string CstrInitHysteresisWidth = "123";

        //-------------------------------------------------------//
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public COperatingRange()
        {
            //● 初期値を設定する ●
            DstrONThreshold = CstrInitONThreshold;
            // Both groups start from the same three defaults, so the short-leak values equal the
            // normal ones until a setter changes them.
            DstrOFFThreshold = CstrInitOFFThreshold;
            DstrHysteresisWidth = CstrInitHysteresisWidth;
            DstrShortONThreshold = CstrInitONThreshold;
            DstrShortOFFThreshold = CstrInitOFFThreshold;
            DstrShortHysteresisWidth = CstrInitHysteresisWidth;

        }
        //------------------------------------------------------
        /// <summary>
        /// ONしきい値を取得
        /// </summary>
        /// <returns>ONしきい値</returns>
        public string GetONThreshold()
        {
            return DstrONThreshold;
        }

        /// <summary>
        /// ONしきい値を設定
        /// </summary>
        /// <param name="DstrInONThreshold">ONしきい値</param>
        public void SetONThreshold(string DstrInONThreshold)
        {
            // The setters store the string without checks; a non-numeric or empty value only fails
            // later, when int.Parse in GetDataText throws a FormatException.
            DstrONThreshold = DstrInONThreshold;
        }

        /// <summary>
        /// OFFしきい値を取得
        /// </summary>
        /// <returns>OFFしきい値</returns>
        public string GetOFFThreshold()
        {
            return DstrOFFThreshold;
        }

        /// <summary>
        /// OFFしきい値を設定
        /// </summary>
        /// <param name="DstrInOFFThreshold">OFFしきい値</param>
        public void SetOFFThreshold(string DstrInOFFThreshold)
        {
            DstrOFFThreshold = DstrInOFFThreshold;
        }

        /// <summary>
        /// 不感帯(ヒステリアス幅)を取得
        /// </summary>
        /// <returns>不感帯(ヒステリアス幅)</returns>
        public string GetHysteresisWidth()
        {
            return DstrHysteresisWidth;
        }

        /// <summary>
        /// 不感帯(ヒステリアス幅)を設定
        /// </summary>
        /// <param name="DstrInHysteresisWidth">不感帯(ヒステリアス幅)</param>
        public void SetHysteresisWidth(string DstrInHysteresisWidth)
        {
            DstrHysteresisWidth = DstrInHysteresisWidth;
        }

        /// <summary>
        /// (ショート漏れ設定)ONしきい値を取得
        /// </summary>
        /// <returns>(ショート漏れ設定)ONしきい値</returns>
        public string GetShortONThreshold()
        {
            return DstrShortONThreshold;
        }

        /// <summary>
        /// (ショート漏れ設定)ONしきい値を設定
        /// </summary>
        /// <param name="DstrInShortONThreshold">(ショート漏れ設定)ONしきい値</param>
        public void SetShortONThreshold(string DstrInShortONThreshold)
        {
            DstrShortONThreshold = DstrInShortONThreshold;
        }

        /// <summary>
        /// (ショート漏れ設定)OFFしきい値を取得
        /// </summary>
        /// <returns>(ショート漏れ設定)OFFしきい値</returns>
        public string GetShortOFFThreshold()
        {
            return DstrShortOFFThreshold;
        }

        /// <summary>
        /// (ショート漏れ設定)OFFしきい値を設定
        /// </summary>
        /// <param name="DstrInShortOFFThreshold">(ショート漏れ設定)OFFしきい値</param>
         public void SetShortOFFThreshold(string DstrInShortOFFThreshold)
        {
            DstrShortOFFThreshold = DstrInShortOFFThreshold;
        }

        /// <summary>
        /// (ショート漏れ設定)不感帯(ヒステリアス幅)を取得
        /// </summary>
        /// <returns>(ショート漏れ設定)不感帯(ヒステリアス幅)</returns>
        public string GetShortHysteresisWidth()
        {
            return DstrShortHysteresisWidth;
        }

        /// <summary>
         /// (ショート漏れ設定)不感帯(ヒステリアス幅)を設定
        /// </summary>
        /// <param name="DstrInShortHysteresisWidth">(ショート漏れ設定)不感帯(ヒステリアス幅)</param>
        public void SetShortHysteresisWidth(string DstrInShortHysteresisWidth)
        {
            DstrShortHysteresisWidth = DstrInShortHysteresisWidth;
        }

        /// <summary>
        /// テキストデータを取得
        /// </summary>
        /// <returns>テキストデータ</returns>
        public string GetDataText()
        {
            string DstrText;
            string DstrValue;
            string DstrWork;
            int DiiNumericalValue;

            // The text is built by appending in a fixed field order; RefreshData reads it in that
            // same order.
            DstrText = "";
            
            //ONしきい値
            DiiNumericalValue = int.Parse(DstrONThreshold);
            // "X4" gives at least four uppercase hex digits; for example, the default 352 becomes
            // "0160".
            DstrValue = DiiNumericalValue.ToString("X4");
            // The two byte pairs are swapped so the low byte comes first: "0160" becomes "6001".
            DstrText = DstrValue.Substring(2, 2);
            DstrText += DstrValue.Substring(0, 2);

            //OFFしきい値
            DiiNumericalValue = int.Parse(DstrOFFThreshold);
            // The same swap applies to the OFF value: the default 229 gives "00E5", which becomes
            // "E500".
            DstrWork = DiiNumericalValue.ToString("X4");
            DstrText += DstrWork.Substring(2, 2);
            DstrText += DstrWork.Substring(0, 2);

            //不感帯(ヒステリアス幅)
            DiiNumericalValue = int.Parse(DstrHysteresisWidth);
            // The default width 123 gives "007B", which becomes "7B00".
            DstrWork = DiiNumericalValue.ToString("X4");
            DstrText += DstrWork.Substring(2, 2);
            DstrText += DstrWork.Substring(0, 2);

            //空き領域
            DstrText += "0000";

            //(ショート漏れ設定)ONしきい値
            DiiNumericalValue = int.Parse(DstrShortONThreshold);
            // The short-leak group repeats the three-word layout of the normal group, after that
            // group's "0000" filler.
            DstrValue = DiiNumericalValue.ToString("X4");
            DstrText += DstrValue.Substring(2, 2);
            DstrText += DstrValue.Substring(0, 2);

            //(ショート漏れ設定)OFFしきい値
            DiiNumericalValue = int.Parse(DstrShortOFFThreshold);
            DstrWork = DiiNumericalValue.ToString("X4");
            DstrText += DstrWork.Substring(2, 2);
            DstrText += DstrWork.Substring(0, 2);

            //(ショート漏れ設定)不感帯(ヒステリアス幅)
            DiiNumericalValue = int.Parse(DstrShortHysteresisWidth);
            DstrWork = DiiNumericalValue.ToString("X4");
            DstrText += DstrWork.Substring(2, 2);
            DstrText += DstrWork.Substring(0, 2);

            //(ショート漏れ設定)空き領域
            DstrText += "0000";

            // When every value fits in 16 bits the result is 32 hex characters; the defaults give
            // "6001E5007B000000" twice in a row.
            return DstrText;
        }

        /// <summary>
        /// CIFU設定値と一致しているか
        /// </summary>
        /// <returns>CIFU設定値と一致の有無</returns>
        public bool IsEqual()
        {
            // String.Equals compares ordinally and is case-sensitive, so the stored CIFU text must
            // use the same uppercase hex digits as "X4" to match.
            return CIFUData.DstrOperatingRange.Equals(GetDataText());
        }

        /// <summary>
        /// 動作範囲情報を更新
        /// </summary>
        /// <param name="DstrDataText">テキストデータ</param>
        /// <returns></returns>
        public void RefreshData(string DstrDataText)
        {
            string DstrStr;
            // This is a character offset into DstrDataText; it is moved forward by each field's
            // width constant after that field is read.
            int DiAddrInc = 0;

            //ONしきい値
            DstrStr = DstrDataText.Substring(DiAddrInc, CiOperatingONThresh);//定数
            //数値に変換
            DstrStr = "0x" + DstrStr.Substring(2, 2) + DstrStr.Substring(0, 2);
            
            // The text is rebuilt high byte first: "6001" becomes "0x0160", and base-16
            // Convert.ToInt16 accepts the 0x prefix and gives 352.
            int DiiNumericalValue;
            // Because the value is read as a signed 16-bit number, words from 8000 hex upward come
            // out negative; for example, "FFFF" becomes -1. A text shorter than the offsets makes
            // Substring throw.
            DiiNumericalValue = Convert.ToInt16(DstrStr, 16);
            // The offset is moved past the ON field, so the OFF field is read from the next
            // position.
            DiAddrInc += CiOperatingONThresh;
            //設定値
            DstrONThreshold = DiiNumericalValue.ToString("D");

            //OFFしきい値
            DstrStr = DstrDataText.Substring(DiAddrInc, CiOperatingOFFThresh);//定数
            //数値に変換
            DstrStr = "0x" + DstrStr.Substring(2, 2) + DstrStr.Substring(0, 2);

            DiiNumericalValue = Convert.ToInt16(DstrStr, 16);
            // Moving past the OFF field puts the offset at the hysteresis width.
            DiAddrInc += CiOperatingOFFThresh;
            //設定値
            DstrOFFThreshold = DiiNumericalValue.ToString("D");

            //不感帯(ヒステリアス幅)
            DstrStr = DstrDataText.Substring(DiAddrInc, CiOperatingHis);//定数
            //数値に変換
            DstrStr = "0x" + DstrStr.Substring(2, 2) + DstrStr.Substring(0, 2);

            DiiNumericalValue = Convert.ToInt16(DstrStr, 16);
            // After the width, the offset skips the reserve and link widths before the short-leak
            // group.
            DiAddrInc += CiOperatingHis;
            //設定値
            DstrHysteresisWidth = DiiNumericalValue.ToString("D");

            //空き領域
            DiAddrInc += CiOperatingReserve1;//定数

            //リンク
            DiAddrInc += CiOperatingReserve2;//定数
 
            //(ショート漏れ設定)ONしきい値
            DstrStr = DstrDataText.Substring(DiAddrInc, CiOperatingShortONThresh);//定数
            //数値に変換
            DstrStr = "0x" + DstrStr.Substring(2, 2) + DstrStr.Substring(0, 2);

            // The short-leak group starts after those skipped widths; GetDataText writes only
            // "0000" in that gap, so the two methods line up only when CiOperatingReserve1 plus
            // CiOperatingReserve2 equals four characters.
            DiiNumericalValue = Convert.ToInt16(DstrStr, 16);
            DiAddrInc += CiOperatingShortONThresh;
            //設定値
            DstrShortONThreshold = DiiNumericalValue.ToString("D");

            //(ショート漏れ設定)OFFしきい値
            DstrStr = DstrDataText.Substring(DiAddrInc, CiOperatingShortOFFThresh);//定数
            //数値に変換
            DstrStr = "0x" + DstrStr.Substring(2, 2) + DstrStr.Substring(0, 2);

            DiiNumericalValue = Convert.ToInt16(DstrStr, 16);
            // The same byte swap and signed read apply to each short-leak value, as they do for
            // the normal group.
            DiAddrInc += CiOperatingShortOFFThresh;
            //設定値
            DstrShortOFFThreshold = DiiNumericalValue.ToString("D");

            //(ショート漏れ設定)不感帯(ヒステリアス幅)
            DstrStr = DstrDataText.Substring(DiAddrInc, CiOperatingShortHis);//定数
            //数値に変換
            DstrStr = "0x" + DstrStr.Substring(2, 2) + DstrStr.Substring(0, 2);

            DiiNumericalValue = Convert.ToInt16(DstrStr, 16);
            // After the short-leak width, the only steps left are the two reserve skips.
            DiAddrInc += CiOperatingShortHis;
            //設定値
            DstrShortHysteresisWidth = DiiNumericalValue.ToString("D");

            //(ショート漏れ設定)空き領域
            DiAddrInc += CiOperatingShortReserve1;//定数

            //リンク
            DiAddrInc += CiOperatingShortReserve2;//定数

        }
    }
}
