/*
 * Keeps a channel's power-on time threshold as a decimal string and converts it to and from an
 * 8-digit little-endian hex text. GetDataText parses the decimal, writes it as 8 hex digits and
 * reverses the order of the byte pairs. RefreshData reverses them back and stores the result as a
 * decimal string, and IsEqual compares the generated text with the entry for a channel in
 * CIFUData.DstrPowerOnTime.
 */
using System;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// 投光部電源投入時間閾値データクラス
    /// </summary>
    public class CPowerOnTime
    {
        /// <summary>
        /// Lower and upper limits for the threshold, written as decimal strings like the threshold
        /// itself.
        /// </summary>
        public static string CstrMinPowerOnTimeThreshold = "30000";
        public static string CstrMaxPowerOnTimeThreshold = "1000000";

        /// <summary>
        /// チャンネル
        /// </summary>
        public int DiChannel = 0;

        /// <summary>
        /// 投光部電源投入時間閾値
        /// </summary>
        public string DstrPowerOnTimeThreshold;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="DiInChannel">チャンネル</param>
        public CPowerOnTime(int DiInChannel)
        {
            this.DiChannel = DiInChannel;
            // A new instance starts at the same value as CstrMinPowerOnTimeThreshold.
            this.DstrPowerOnTimeThreshold = "30000";
        }

        /// <summary>
        /// チャンネル取得処理
        /// </summary>
        /// <returns>チャンネル</returns>
        public int GetChannel()
        {
            return DiChannel;
        }

        /// <summary>
        /// チャンネル設定処理
        /// </summary>
        /// <param name="DiInChannel">チャンネル</param>
        public void SetChannel(int DiInChannel)
        {
            this.DiChannel = DiInChannel;
        }

        /// <summary>
        /// 投光部電源投入時間閾値取得処理
        /// </summary>
        /// <returns>投光部電源投入時間閾値</returns>
        public string GetPowerOnTimeThreshold()
        {
            return this.DstrPowerOnTimeThreshold;
        }

        /// <summary>
        /// 投光部電源投入時間閾値設定処理
        /// </summary>
        /// <param name="DstrInPowerOnTimeThreshold">投光部電源投入時間閾値</param>
        public void SetPowerOnTimeThreshold(string DstrInPowerOnTimeThreshold)
        {
            this.DstrPowerOnTimeThreshold = DstrInPowerOnTimeThreshold;
        }

        /// <summary>
        /// DataText文字列取得処理
        /// </summary>
        /// <returns>DataText文字列</returns>
        public string GetDataText()
        {
            string DstrDataText;

            // Int32.Parse throws on text that is not a whole number. For example, "30000" gives
            // "00007530", and the pair swap below turns it into "30750000".
            string DstrHex = Int32.Parse(DstrPowerOnTimeThreshold).ToString("X8");

            DstrDataText = DstrHex.Substring(6, 2);
            DstrDataText += DstrHex.Substring(4, 2);
            DstrDataText += DstrHex.Substring(2, 2);
            DstrDataText += DstrHex.Substring(0, 2);

            return DstrDataText;
        }

        /// <summary>
        /// DataText文字列と通信データ比較処理
        /// </summary>
        /// <param name="DiChannel">チャンネル</param>
        /// <returns>判定結果(true：一致、false：不一致)</returns>
        public bool IsEqual(int DiChannel)
        {
            // The parameter hides the DiChannel field and chooses the CIFUData entry, and the
            // comparison is case-sensitive against uppercase hex.
            return CIFUData.DstrPowerOnTime[DiChannel].Equals(this.GetDataText());
        }

        /// <summary>
        /// 通信データリフレッシュ処理
        /// </summary>
        /// <param name="DstrDataText">DataText文字列</param>
        public void RefreshData(string DstrDataText)
        {
            // Needs at least 8 characters. For example, "30750000" is reordered to 0x00007530 and
            // stored as "30000", which inverts GetDataText for values from 0 to Int32.MaxValue.
            string DstrItem;
            DstrItem = "0x" + DstrDataText.Substring(6, 2) + DstrDataText.Substring(4, 2);
            DstrItem += DstrDataText.Substring(2, 2) + DstrDataText.Substring(0, 2);

            uint DuiRead = Convert.ToUInt32(DstrItem, 16);

            this.DstrPowerOnTimeThreshold = DuiRead.ToString("D");
        }
    }
}
