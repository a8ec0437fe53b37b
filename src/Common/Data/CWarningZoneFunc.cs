/*
 * 警告ゾーン機能データクラス (チャネル毎)
 * 機器データ文字列 8 文字: 機能設定(2) + ビーム本数(2) + 予約(2) + 予約(2)、各項目は 16 進 2 桁。
 */
using System;
using SDManager2.Common.Setting;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// 警告ゾーン機能データクラス
    /// </summary>
    public class CWarningZoneFunc : CDataAddrress
    {
        //-------------------------------------------------------------//
        //                            定数                             //
        //-------------------------------------------------------------//

        //初期値
        private static EWarningZoneType CeInitWarningZoneType = EWarningZoneType.DISABLED;         //警告ゾーン機能設定:無効
        /// <summary>
        /// This is decimal text, and GetDataText parses it with int.Parse, so it must stay a plain
        /// decimal number.
        /// </summary>
        private static String CstrInitWarningZoneBeamNum = "0";                                     //警告ゾーンビーム本数初期値:0

        //-------------------------------------------------------------//
        //                           メンバ変数                        //
        //-------------------------------------------------------------//
        private int DiChannel;                              //チャネル
        /// <summary>
        /// Encoded as "00" for DISABLED, "01" for ENABLED_LOWER and "02" for any other value.
        /// </summary>
        private EWarningZoneType DeWarningZoneType;         //警告ゾーン機能設定
        /// <summary>
        /// Held as decimal text, while the device text holds the same count as two hex digits.
        /// </summary>
        private String DstrWarningZoneBeamNum;              //警告ゾーンビーム本数(10進文字列)

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="DiInChannel">チャネル</param>
        public CWarningZoneFunc(int DiInChannel)
        {
            this.DiChannel = DiInChannel;
            DeWarningZoneType = CeInitWarningZoneType;
            // Starts disabled with zero beams, so a new object encodes as "00000000".
            DstrWarningZoneBeamNum = CstrInitWarningZoneBeamNum;
        }

        /// <summary>
        /// チャネルゲッタ
        /// </summary>
        /// <returns >チャネルメンバ変数</returns>
        public int GetChannel()
        {
            return DiChannel;
        }

        /// <summary>
        /// 警告ゾーン機能設定ゲッタ
        /// </summary>
        /// <returns >警告ゾーン機能設定メンバ変数</returns>
        public EWarningZoneType GetWarningZoneType()
        {
            return DeWarningZoneType;
        }
        /// <summary>
        /// 警告ゾーン機能設定セッタ
        /// </summary>
        /// <param name="DeInWarningZoneType"></param>
        public void SetWarningZoneType(EWarningZoneType DeInWarningZoneType)
        {
            DeWarningZoneType = DeInWarningZoneType;
        }

        /// <summary>
        /// 警告ゾーンビーム本数ゲッタ
        /// </summary>
        /// <returns >警告ゾーンビーム本数メンバ変数(10進文字列)</returns>
        public String GetWarningZoneBeamNum()
        {
            return DstrWarningZoneBeamNum;
        }
        /// <summary>
        /// 警告ゾーンビーム本数セッタ
        /// </summary>
        /// <param name="DstrInWarningZoneBeamNum">ビーム本数(10進文字列)</param>
        public void SetWarningZoneBeamNum(String DstrInWarningZoneBeamNum)
        {
            DstrWarningZoneBeamNum = DstrInWarningZoneBeamNum;
        }

        /// <summary>
        /// SD-Managerデータ設定文字列取得処理
        /// </summary>
        /// <returns></returns>
        public string GetDataText()
        {
            // Worked case: ENABLED_UPPER with a beam count of "12" gives "02" + "0C" + "0000" =
            // "020C0000".
            string aDstrResult;

            //警告ゾーン機能設定
            if (EWarningZoneType.DISABLED == DeWarningZoneType) { aDstrResult = "00"; }
            else if (DeWarningZoneType == EWarningZoneType.ENABLED_LOWER) { aDstrResult = "01"; }
            else { aDstrResult = "02"; }

            //警告ゾーンビーム本数
            aDstrResult += int.Parse(DstrWarningZoneBeamNum).ToString("X2");

            //予約
            aDstrResult += "0000";

            // X2 sets only a minimum width, so a count above 255 yields three or more hex digits
            // and lengthens this text. Non-numeric count text makes int.Parse throw before this
            // point.
            return aDstrResult;
        }

        /// <summary>
        /// 検証処理
        /// </summary>
        /// <param name="DiChannel">チャネル</param>
        /// <returns>判定結果(true：一致、false：不一致)</returns>
        public bool IsEqual(int DiChannel)
        {
            // The parameter hides the channel field, and the comparison is case-sensitive,
            // matching the uppercase hex that GetDataText produces.
            return CIFUData.DstrWarningZoneFunc[DiChannel].Equals(GetDataText());
        }

        /// <summary>
        /// 照査結果データからのメンバ変数を更新する
        /// </summary>
        /// <param name="DstrDataText"></param>
        public void RefreshData(string DstrDataText)
        {
            // Reads fields in the order GetDataText writes them; text too short makes Substring
            // throw, and non-hex count digits make Convert throw.
            int diStart = 0;
            string DstrTmpData;

            //警告ゾーン機能設定
            DstrTmpData = DstrDataText.Substring(diStart, CiWarnFuncSetting);
            // Only "00" and "01" are checked; any other code, "02" or unknown, becomes
            // ENABLED_UPPER.
            if (DstrTmpData == "00") { DeWarningZoneType = EWarningZoneType.DISABLED; }
            else if (DstrTmpData == "01") { DeWarningZoneType = EWarningZoneType.ENABLED_LOWER; }
            else { DeWarningZoneType = EWarningZoneType.ENABLED_UPPER; }
            diStart += CiWarnFuncSetting;

            //警告ゾーンビーム本数
            DstrTmpData = "0x" + DstrDataText.Substring(diStart, CiWarnNumberOfBeams);
            // Through the 0x-prefixed base-16 conversion, "0C" parses as 12.
            int diValue = Convert.ToInt16(DstrTmpData, 16);
            // D writes plain decimal, so "0C" is stored as "12", and GetDataText turns it back
            // into "0C".
            DstrWarningZoneBeamNum = diValue.ToString("D");
            diStart += CiWarnNumberOfBeams;

            //予約
            diStart += CiWarnReserve1;
            // The reserved fields are skipped unread, and GetDataText writes "0000" in their
            // place.
            diStart += CiWarnReserve2;
        }
    }
}
