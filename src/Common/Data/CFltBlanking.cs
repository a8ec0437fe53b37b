/*
 * Holds one channel's floating-blanking settings and converts them to and from a text of eight
 * two-digit hexadecimal fields. GetDataText encodes the switch, the operating mode, the monitoring
 * setting and five numeric values. IsEqual compares that text with one of four stored arrays in
 * CIFUData, chosen by index and channel. RefreshData decodes such a text in the same field order,
 * using widths inherited from CDataAddrress. Numeric settings are kept as decimal strings and
 * parsed only during encoding, so callers must store integer text in them.
 */
using System;
using SDManager2.Common.Setting;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// フローティングブランキング情報クラス
    /// </summary>
    public class CFltBlanking : CDataAddrress
    {
        //-------------------------------------------------------------//
        //                            定数                             //
        //-------------------------------------------------------------//

        //初期値
        private static bool CbInitFuncSetting = false;                                              //フローティングブランキング機能設定:無効
        /// <summary>
        /// Only SEQ_BEAM encodes as "00". Every other mode encodes as "02" and decodes back as
        /// REDUCED_RESOLUTION.
        /// </summary>
        private static EFuncMode CeInitFuncMode = EFuncMode.SEQ_BEAM;                               //機能動作モード:通常
        private static EFltMonFuncSetting CeInitFltMonFuncSetting = EFltMonFuncSetting.LOCKOUT;     //フローティングモニタリング機能設定:ロックアウト
        private static String CstrInitBeamsNum = "1";                                               //測定本数単値初期値:1
        private static String CstrInitAllowBeamsNum = "0";                                          //許容本数単値初期値:0
        private static String CstrInitLowestLvBeam = "1";                                           //下位レベルビームしきい値単値初期値:1
        private static String CstrInitHighestLvBeam = "1";                                          //上位レベルビームしきい値単値初期値:1
        /// <summary>
        /// The disable time defaults to 10, which encodes as the hex field "0A". Unlike most other
        /// initial values here, this one is public.
        /// </summary>
        public static String CstrInitDisableBlankingMonLimTime = "10";                              //ブランキング無効化時間初期値:10

        //テーブル
        public static String CstrMinBeamsNum = "1";                     //測定本数限界値テーブル最小値
        /// <summary>
        /// Together with the public minimum above, this sets the measured beam count range to 1 to
        /// 8.
        /// </summary>
        private static String CstrMaxBeamsNum = "8";                    //測定本数限界値テーブル最大値
        public static String CstrMinAllowBeamsNum = "0";                //許容本数限界値テーブル最小値
        /// <summary>
        /// The allowed beam count ranges from 0 to 3.
        /// </summary>
        public static String CstrMaxAllowBeamsNum = "3";                //許容本数限界値テーブル最大値
        public static String CstrMinDisableBlankingMonLimTime = "1";    //ブランキング無効化時間テーブル最小値
        /// <summary>
        /// 200 is encoded as "C8", so the whole range from 1 to 200 fits the two-digit hex field.
        /// </summary>
        public static String CstrMaxDisableBlankingMonLimTime = "200";  //ブランキング無効化時間テーブル最大値

        //単値変数表示テーブル
        private static EFltMonFuncSetting CeExFltMonFuncSetting = EFltMonFuncSetting.DISABLED;      //フローティングモニタリング機能設定:警告
        /// <summary>
        /// Separate bounds for an extended range: beam counts from 9 to 15 and allowed beams from 4
        /// to 5. 15 encodes as "0F" and 5 as "05".
        /// </summary>
        private static String CstrExMinBeamsNum = "9";                      //測定本数限界値最小値
        public static String CstrExMaxBeamsNum = "15";                      //測定本数限界値最大値
        private static String CstrExMinAllowBeamsNum = "4";                 //許容本数限界値最小値
        public static String CstrExMaxAllowBeamsNum = "5";                  //許容本数限界値最大値
        private static String CstrExMinDisableBlankingMonLimTime = "201";   //ブランキング無効化時間最小値
        public static String CstrExMaxDisableBlankingMonLimTime = "0";      //ブランキング無効化時間最大値

        //-------------------------------------------------------------//
        //                           メンバ変数                        //
        //-------------------------------------------------------------//
        private int DiChannel;                      //チャネル
        private bool DbFuncSetting;                 //フローティングブランキング機能設定
        /// <summary>
        /// GetDataText writes this as "00" or "02".
        /// </summary>
        private EFuncMode DeFuncMode;               //機能動作モード 
        /// <summary>
        /// The four states map to codes "00" to "03". LOCKOUT_DISABLED is the state read back for
        /// "03" or any unknown code.
        /// </summary>
        private EFltMonFuncSetting DeFltMonFuncSetting;//フローティングモニタリング機能設定
        private String DstrBeamsNum;                //測定本数
        private String DstrAllowBeamsNum;           //許容本数
        private String DstrLowestLvBeam;            //下位レベルビーム
        private String DstrHighestLvBeam;           //上位レベルビーム
        private String DstrDisableBlankingMonLimTime;//ブランキング無効化時間

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CFltBlanking(int DiInChannel)
        {
            // The channel is kept for callers only; it is not part of the encoded text.
            DiChannel = DiInChannel;
            DbFuncSetting = CbInitFuncSetting;
            DeFuncMode = CeInitFuncMode;
            DeFltMonFuncSetting = CeInitFltMonFuncSetting;
            this.DstrBeamsNum = CstrInitBeamsNum;
            this.DstrAllowBeamsNum = CstrInitAllowBeamsNum;
            this.DstrLowestLvBeam = CstrInitLowestLvBeam;
            this.DstrHighestLvBeam = CstrInitHighestLvBeam;
            DstrDisableBlankingMonLimTime = CstrInitDisableBlankingMonLimTime;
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
        /// チャネルセッタ
        /// </summary>
        /// <param name="DiInChannel"></param>
        public void SetChannel(int DiInChannel)
        {
            DiChannel = DiInChannel;
        }

        /// <summary>
        /// フローティングブランキング機能ゲッタ
        /// </summary>
        /// <returns >フローティングブランキング機能メンバ変数</returns>
        public bool GetFuncSetting()
        {
            return DbFuncSetting;
        }
        /// <summary>
        /// フローティングブランキング機能セッタ
        /// </summary>
        /// <param name="DbInFuncSetting"></param>
        public void SetFuncSetting(bool DbInFuncSetting)
        {
            DbFuncSetting = DbInFuncSetting;
        }

        /// <summary>
        /// 機能動作モードゲッタ
        /// </summary>
        /// <returns >機能動作モードメンバ変数</returns>
        public EFuncMode GetFuncMode()
        {
            return DeFuncMode;
        }
        /// <summary>
        /// 機能動作モードセッタ
        /// </summary>
        /// <param name="DeInFuncMode"></param>
        public void SetFuncMode(EFuncMode DeInFuncMode)
        {
            DeFuncMode = DeInFuncMode;
        }

        /// <summary>
        /// フローティングモニタリング機能ゲッタ
        /// </summary>
        /// <returns >フローティングモニタリング機能メンバ変数</returns>
        public EFltMonFuncSetting GetFltMonFuncSetting()
        {
            return DeFltMonFuncSetting;
        }
        /// <summary>
        /// フローティングモニタリング機能セッタ
        /// </summary>
        /// <param name="DeInFltMonFuncSetting"></param>
        public void SetFltMonFuncSetting(EFltMonFuncSetting DeInFltMonFuncSetting)
        {
            DeFltMonFuncSetting = DeInFltMonFuncSetting;
        }

        /// <summary>
        /// 測定本数ゲッタ
        /// </summary>
        /// <returns >測定本数メンバ変数</returns>
        public String GetBeamsNum()
        {
            return DstrBeamsNum;
        }
        /// <summary>
        /// 測定本数セッタ
        /// </summary>
        /// <param name="DstrInBeamsNum"></param>
        public void SetBeamsNum(String DstrInBeamsNum)
        {
            DstrBeamsNum = DstrInBeamsNum;
        }

        /// <summary>
        /// 許容本数ゲッタ
        /// </summary>
        /// <returns >許容本数メンバ変数</returns>
        public String GetAllowBeamsNum()
        {
            return DstrAllowBeamsNum;
        }
        /// <summary>
        /// 許容本数セッタ
        /// </summary>
        /// <param name="DstrInAllowBeamsNum"></param>
        public void SetAllowBeamsNum(String DstrInAllowBeamsNum)
        {
            DstrAllowBeamsNum = DstrInAllowBeamsNum;
        }

        /// <summary>
        /// 下位レベルビームゲッタ
        /// </summary>
        /// <returns >下位レベルビームメンバ変数</returns>
        public String GetLowestLvBeam()
        {
            return DstrLowestLvBeam;
        }
        /// <summary>
        /// 下位レベルビームセッタ
        /// </summary>
        /// <param name="DstrInLowestLvBeam"></param>
        public void SetLowestLvBeam(String DstrInLowestLvBeam)
        {
            // string.Copy stores a separate string instance. Unlike the other setters, this one
            // throws ArgumentNullException for a null argument.
            DstrLowestLvBeam = string.Copy(DstrInLowestLvBeam);
        }

        /// <summary>
        /// 上位レベルビームゲッタ
        /// </summary>
        /// <returns >上位レベルビームメンバ</returns>
        public String GetHighestLvBeam()
        {
            return DstrHighestLvBeam;
        }
        /// <summary>
        /// 上位レベルビームセッタ
        /// </summary>
        /// <param name="DstrInHighestLvBeam"></param>
        public void SetHighestLvBeam(String DstrInHighestLvBeam)
        {
            // Copies the same way as the lower-threshold setter, so null throws here too.
            DstrHighestLvBeam = string.Copy(DstrInHighestLvBeam);
        }

        /// <summary>
        /// ブランキング無効化時間設定ゲッタ
        /// </summary>
        /// <returns >ブランキング無効化時間設定メンバ変数</returns>
        public String GetDisableBlankingMonLimTime()
        {
            return DstrDisableBlankingMonLimTime;
        }
        /// <summary>
        /// ブランキング無効化時間設定セッタ
        /// </summary>
        /// <param name="DstrInDisableBlankingMonLimTime"></param>
        public void SetDisableBlankingMonLimTime(String DstrInDisableBlankingMonLimTime)
        {
            DstrDisableBlankingMonLimTime = DstrInDisableBlankingMonLimTime;
        }

        /// <summary>
        /// SD-Managerデータ設定文字列取得処理
        /// </summary>
        /// <returns></returns>
        public string GetDataText()
        {
            // Produces 16 characters when every numeric value lies within 0 to 255. With the
            // defaults the text is "000001010001010A".
            string aDstrResult;

            //フローティングブランキング機能設定
            if (DbFuncSetting) { aDstrResult = "01"; }
            else { aDstrResult = "00"; }

            //機能動作モード
            if (EFuncMode.SEQ_BEAM == DeFuncMode) { aDstrResult += "00"; }
            else { aDstrResult += "02"; }   //密集時許容で固定

            //フローティングモニタリング機能
            if (EFltMonFuncSetting.DISABLED == DeFltMonFuncSetting) { aDstrResult += "00"; }
            else if (DeFltMonFuncSetting == EFltMonFuncSetting.LOCKOUT) { aDstrResult += "01"; }
            else if (DeFltMonFuncSetting == EFltMonFuncSetting.FIX_BLANKING_ZONE_DISABLED) { aDstrResult += "02"; }
            else { aDstrResult += "03"; }

            //測定本数
            aDstrResult += int.Parse(DstrBeamsNum).ToString("X2");
            //許容本数
            aDstrResult += int.Parse(DstrAllowBeamsNum).ToString("X2");
            //下位レベルビーム
            aDstrResult += int.Parse(DstrLowestLvBeam).ToString("X2");
            //上位レベルビーム
            aDstrResult += int.Parse(DstrHighestLvBeam).ToString("X2");
            //ブランキング無効化時間
            aDstrResult += int.Parse(DstrDisableBlankingMonLimTime).ToString("X2");

            // Each numeric field is parsed with int.Parse and written as two uppercase hex digits,
            // so "200" becomes "C8". A non-numeric string throws FormatException before this
            // return, and a value above 255 yields three digits.
            return aDstrResult;
        }

        /// <summary>
        /// 検証処理
        /// </summary>
        /// <param name="DiIdx"></param>
        /// <param name="DiChannel"></param>
        /// <returns></returns>
        public bool IsEqual(int DiIdx, int DiChannel)
        {
            // Stays false for an index outside 0 to 3.
            bool IsEqual = false;

            // The index selects one of four stored arrays, and the channel indexes into it. An
            // out-of-range channel throws IndexOutOfRangeException.
            switch (DiIdx)
            {
                case 0:
                    // The comparison is ordinal and case-sensitive and uses the text GetDataText
                    // builds now, so any changed field makes the result false.
                    IsEqual = CIFUData.DstrFltBlanking0[DiChannel].Equals(GetDataText());
                    break;
                case 1:
                    IsEqual = CIFUData.DstrFltBlanking1[DiChannel].Equals(GetDataText());
                    break;
                case 2:
                    IsEqual = CIFUData.DstrFltBlanking2[DiChannel].Equals(GetDataText());
                    break;
                case 3:
                    IsEqual = CIFUData.DstrFltBlanking3[DiChannel].Equals(GetDataText());
                    break;
            }
            return IsEqual;
        }

        /// <summary>
        /// 照査結果データからのメンバ変数を更新する
        /// </summary>
        /// <param name="DstrDataText"></param>
        public void RefreshData(string DstrDataText)
        {
            // diStart advances by each inherited width, so fields must be read in the same order
            // GetDataText writes them.
            int diStart = 0;
            string DstrTmpData;

            //フローティングブランキング機能設定
            DstrTmpData = DstrDataText.Substring(diStart, CiFltFuncSetting);
            // Only "00" means off.
            if (DstrTmpData == "00") { DbFuncSetting = false; } else { DbFuncSetting = true; }
            diStart += CiFltFuncSetting;

            //機能動作モード
            DstrTmpData = DstrDataText.Substring(diStart, CiFltMode);
            // Any code other than "00" decodes as REDUCED_RESOLUTION, including the "02" that
            // GetDataText writes.
            if (DstrTmpData == "00") { DeFuncMode = EFuncMode.SEQ_BEAM; }
            else { DeFuncMode = EFuncMode.REDUCED_RESOLUTION; }
            diStart += CiFltMode;

            //フローティングモニタリング機能
            DstrTmpData = DstrDataText.Substring(diStart, CiFltMonitoringFuncSetting);
            if (DstrTmpData == "00") { DeFltMonFuncSetting = EFltMonFuncSetting.DISABLED; }
            else if (DstrTmpData == "01")
            {
                DeFltMonFuncSetting = EFltMonFuncSetting.LOCKOUT;
            }
            else if (DstrTmpData == "02")
            {
                DeFltMonFuncSetting = EFltMonFuncSetting.FIX_BLANKING_ZONE_DISABLED;
            }
            else
            {
                // Code "03" maps here, and so does any unrecognized code.
                DeFltMonFuncSetting = EFltMonFuncSetting.LOCKOUT_DISABLED;
            }
            diStart += CiFltMonitoringFuncSetting;

            //測定本数
            DstrTmpData = "0x" + DstrDataText.Substring(diStart, CiFltNumberOfBeams);
            // Turns the hex field back into decimal text, so "08" gives "8". An invalid hex digit
            // throws FormatException.
            int diValue = Convert.ToInt16(DstrTmpData, 16);
            DstrBeamsNum = diValue.ToString("D");
            diStart += CiFltNumberOfBeams;

            //許容本数
            DstrTmpData = "0x" + DstrDataText.Substring(diStart, CiFltNumberOfAllowableBeams);
            diValue = Convert.ToInt16(DstrTmpData, 16);
            DstrAllowBeamsNum = diValue.ToString("D");
            diStart += CiFltNumberOfAllowableBeams;

            //下位レベルビーム
            DstrTmpData = "0x" + DstrDataText.Substring(diStart, CiFltLowBeam);
            diValue = Convert.ToInt16(DstrTmpData, 16);
            DstrLowestLvBeam = diValue.ToString("D");
            diStart += CiFltLowBeam;

            //上位レベルビーム
            DstrTmpData = "0x" + DstrDataText.Substring(diStart, CiFltHighBeam);
            diValue = Convert.ToInt16(DstrTmpData, 16);
            DstrHighestLvBeam = diValue.ToString("D");
            diStart += CiFltHighBeam;

            //ブランキング無効化時間
            DstrTmpData = "0x" + DstrDataText.Substring(diStart, CiFltLimitTime);
            diValue = Convert.ToInt16(DstrTmpData, 16);
            // The disable time decodes the same way, so "C8" gives "200".
            DstrDisableBlankingMonLimTime = diValue.ToString("D");
            diStart += CiFltLimitTime;

        }
    }
}
