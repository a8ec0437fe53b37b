/*
 * Holds two EDM settings, one for normal operation and one for mute/flash stop, each an on/off
 * flag plus an allowable delay time kept as a one-decimal string. GetDataText packs them into hex
 * text with a fixed "00" after each flag and the delay written low byte first. RefreshData reads
 * the same layout back, and IsEqual compares the packed text with CIFUData.DstrEDMSetting. The
 * public static strings give the default, the normal range of 0.1 to 2.5 and the extended range of
 * 2.6 to 4.0 for the delay. They are formatted with the culture current at type initialisation and
 * are not readonly.
 */
using System;

namespace SDManager2.Common.Data
{
    public class CEDMSetting : CDataAddrress
    {
        /// <summary>
        /// EDM
        /// </summary>
        private bool DbEDM;

        /// <summary>
        /// 許容遅延時間
        /// </summary>
        private string DstrAllowDelayTime;

        /// <summary>
        /// ミュート/点滅停止EDM
        /// </summary>
        private bool DbMuteEDM;

        /// <summary>
        /// ミュート/点滅停止許容遅延時間
        /// </summary>
        private string DstrMuteAllowDelayTime;

        /// <summary>
        /// 許容遅延時間初期値
        /// </summary>
        public static string CstrInitAllowDelayTime = (0.3m).ToString("F1");
        /// <summary>
        /// 許容遅延時間最小値
        /// </summary>
        public static string CstrMinDstrAllowDelayTime = (0.1m).ToString("F1");
        /// <summary>
        /// 許容遅延時間最大値
        /// </summary>
        public static string CstrMaxDstrAllowDelayTime = (2.5m).ToString("F1");
        /// <summary>
        /// 許容遅延時間調整最小値
        /// </summary>
        public static string CstrExMinDstrAllowDelayTime = (2.6m).ToString("F1");
        /// <summary>
        /// 許容遅延時間調整最大値
        /// </summary>
        public static string CstrExMaxDstrAllowDelayTime = (4m).ToString("F1");
        /// <summary>
        /// 初期EDM
        /// </summary>
        private static bool CbInitEDM = false;

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public CEDMSetting()
        {
            // Both groups share the same defaults: flag off and delay "0.3". Packed, this gives
            // "00001E00" for each group.
            DbEDM = CbInitEDM;
            DstrAllowDelayTime = CstrInitAllowDelayTime;
            DbMuteEDM = CbInitEDM;
            DstrMuteAllowDelayTime = CstrInitAllowDelayTime;
        }

        /// <summary>
        /// EDM取得
        /// </summary>
        /// <returns>EDM</returns>
        public bool GetEDM()
        {
            return DbEDM;
        }

        /// <summary>
        /// EDM設定
        /// </summary>
        /// <param name="DbInEDM">EDM</param>
        public void SetEDM(bool DbInEDM)
        {
            DbEDM = DbInEDM;
        }

        /// <summary>
        /// 許容遅延時間取得
        /// </summary>
        /// <returns>許容遅延時間</returns>
        public string GetAllowDelayTime()
        {
            return DstrAllowDelayTime;
        }

        /// <summary>
        /// 許容遅延時間設定
        /// </summary>
        /// <param name="DstrInAllowDelayTime">許容遅延時間</param>
        public void SetAllowDelayTime(string DstrInAllowDelayTime)
        {
            DstrAllowDelayTime = DstrInAllowDelayTime;
        }

        /// <summary>
        /// ミュート/点滅停止EDM取得
        /// </summary>
        /// <returns>ミュート/点滅停止EDM</returns>
        public bool GetMuteEDM()
        {
            return DbMuteEDM;
        }

        /// <summary>
        /// ミュート/点滅停止EDM設定
        /// </summary>
        /// <param name="DbInMuteEDM">ミュート/点滅停止EDM</param>
        public void SetMuteEDM(bool DbInMuteEDM)
        {
            DbMuteEDM = DbInMuteEDM;
        }

        /// <summary>
        /// ミュート/点滅停止許容遅延時間取得
        /// </summary>
        /// <returns>ミュート/点滅停止許容遅延時間</returns>
        public string GetMuteAllowDelayTime()
        {
            return DstrMuteAllowDelayTime;
        }

        /// <summary>
        /// ミュート/点滅停止許容遅延時間設定
        /// </summary>
        /// <param name="DstrInMuteAllowDelayTime">ミュート/点滅停止許容遅延時間</param>
        public void SetMuteAllowDelayTime(string DstrInMuteAllowDelayTime)
        {
            DstrMuteAllowDelayTime = DstrInMuteAllowDelayTime;
        }

        /// <summary>
        /// テキスト取得
        /// </summary>
        /// <returns>テキスト文字列</returns>
        public string GetDataText()
        {
            string strText;

            //EDM
            if (DbEDM)
            {
                strText = "01";
            }
            else
            {
                strText = "00";
            }
            // A fixed "00" is written after each flag. RefreshData skips this field by width
            // without reading it.
            strText += "00";

            //許容遅延時間
            String strHex = ((int)(decimal.Parse(DstrAllowDelayTime) * 100)).ToString("X4");
            // The delay is scaled by 100 and written low byte first. For example, "0.3" becomes
            // 30, then "001E", sent as "1E00", and the extended maximum 4.0 becomes 400, then
            // "0190", sent as "9001". The cast truncates anything beyond hundredths.
            strText += strHex.Substring(2, 2);
            strText += strHex.Substring(0, 2);

            //ミュート/点滅停止EDM
            if (DbMuteEDM)
            {
                strText += "01";
            }
            else
            {
                strText += "00";
            }
            // The mute/flash stop group repeats the same eight-character layout directly after the
            // normal group.
            strText += "00";

            //ミュート/点滅停止時の許容遅延時間
            strHex = ((int)(decimal.Parse(DstrMuteAllowDelayTime) * 100)).ToString("X4");
            strText += strHex.Substring(2, 2);
            strText += strHex.Substring(0, 2);

            return strText;
        }

        /// <summary>
        /// テキストが同じかどうかの判定
        /// </summary>
        /// <returns>テキスト</returns>
        public bool IsEqual()
        {
            // An ordinal, case-sensitive match against uppercase hex output, so the stored text
            // must use uppercase letters.
            return CIFUData.DstrEDMSetting.Equals(GetDataText());
        }

        /// <summary>
        /// データの更新
        /// </summary>
        /// <param name="DstrDataText">テキスト</param>
        public void RefreshData(string DstrDataText)
        {
            int iLength = 0;
            string strValue;

            //EDM
            strValue = DstrDataText.Substring(iLength, CiEdmFuncSetting);
            // Only the exact code "00" turns EDM off. Any other code, including an unexpected one,
            // turns it on.
            if (strValue == "00")
            {
                DbEDM = false;
            }
            else
            {
                DbEDM = true;
            }
            iLength += CiEdmFuncSetting;
            // Skips the reserved field, so whatever it contains is ignored.
            iLength += CiEdmReserve1;

            //許容遅延時間
            strValue = DstrDataText.Substring(iLength, CiEdmAllowableDelayTime);
            // Reverses the byte order before parsing, so "1E00" is read as 0x001E, which is 30.
            strValue = "0x" + strValue.Substring(2, 2) + strValue.Substring(0, 2);
            int iValue = System.Convert.ToInt32(strValue, 16);
            // 30 divided by 100 gives "0.3", formatted to one decimal place with the current
            // culture's separator.
            DstrAllowDelayTime = ((decimal)(iValue) / 100).ToString("F1");
            iLength += CiEdmAllowableDelayTime;

            //ミュート/点滅停止EDM
            strValue = DstrDataText.Substring(iLength, CiEdmMuteFuncSetting);
            if (strValue == "00")
            {
                DbMuteEDM = false;
            }
            else
            {
                DbMuteEDM = true;
            }
            iLength += CiEdmMuteFuncSetting;
            iLength += CiEdmMuteReserve1;

            //ミュート/点滅停止時の許容遅延時間
            strValue = DstrDataText.Substring(iLength, CiEdmMuteAllowableDelayTime);
            strValue = "0x" + strValue.Substring(2, 2) + strValue.Substring(0, 2);
            iValue = System.Convert.ToInt32(strValue, 16);
            // Same swap and scaling as the normal delay. For example, "FA00" becomes 0x00FA, which
            // is 250, giving "2.5".
            DstrMuteAllowDelayTime = ((decimal)(iValue) / 100).ToString("F1");
            iLength += CiEdmMuteAllowableDelayTime;

        }
    }
}
