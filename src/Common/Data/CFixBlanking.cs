/*
 * Holds one channel's fixed-blanking settings and converts them to and from a fixed-width text of
 * two-digit hexadecimal fields. GetDataText builds that text from the current fields. IsEqual
 * compares it with a stored text in CIFUData, chosen by index and channel. RefreshData parses such
 * a text back into the fields, using widths inherited from CDataAddrress. Beam thresholds are held
 * as decimal strings and are converted to numbers only while encoding or decoding, so they must
 * contain integers when GetDataText runs.
 */
using System;
using SDManager2.Common.Setting;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// 固定ブランキング情報クラス
    /// </summary>
    public class CFixBlanking : CDataAddrress
    {
        //-------------------------------------------------------------//
        //                            定数                             //
        //-------------------------------------------------------------//

        //初期値
        private static bool CbInitFuncSetting = false;                                              //固定ブランキング機能設定:無効
        /// <summary>
        /// These are the constructor's defaults: blanking off, monitoring set to lockout, both
        /// thresholds 1 and both allowance settings disabled. GetDataText encodes them as
        /// "0001010100000000".
        /// </summary>
        private static EFixMonFuncSetting CeInitFixMonFuncSetting = EFixMonFuncSetting.LOCKOUT;     //固定モニタリング機能設定:ロックアウト
        private static String CstrInitLowestLvBeam = "1";                                           //下位レベルビームしきい値初期値:1
        private static String CstrInitHighestLvBeam = "1";                                          //上位レベルビームしきい値初期値:1
        private static EAllowBeamSetting CeInitLowerLvAllowBeamSetting = EAllowBeamSetting.DISABLED; //密集時下位レベル許容ビーム設定:無効
        private static EAllowBeamSetting CeInitUpperLvAllowBeamSetting = EAllowBeamSetting.DISABLED; //密集時上位レベル許容ビーム設定:無効

        //単値変数表示テーブル
        private static String CstrMinBlockedCntLim = "1";                                           //遮蔽本数限界値最小値
        /// <summary>
        /// The blocked-beam count limit ranges from 1 to 9, kept as decimal strings like the
        /// thresholds.
        /// </summary>
        private static String CstrMaxBlockedCntLim = "9";                                           //遮蔽本数限界値最大値
        private static EFixMonFuncSetting CeWarnFixMonFuncSetting = EFixMonFuncSetting.DISABLED;    //固定モニタリング機能設定:警告

        //-------------------------------------------------------------//
        //                           メンバ変数                        //
        //-------------------------------------------------------------//
        private int DiChannel;                              //チャネル
        /// <summary>
        /// True encodes as "01". On decoding, any text other than "00" sets it true.
        /// </summary>
        private bool DbFuncSetting;                         //固定ブランキング機能設定
        private EFixMonFuncSetting DeFixMonFuncSetting;     //固定モニタリング機能設定
        /// <summary>
        /// Decimal text such as "10", which GetDataText turns into the hex field "0A".
        /// </summary>
        private String DstrLowestLvBeam;                    //下位レベルビーム
        private String DstrHighestLvBeam;                   //上位レベルビーム
        private EAllowBeamSetting DeLowerLvAllowBeamSetting;//下位レベル許容ビーム設定
        private EAllowBeamSetting DeUpperLvAllowBeamSetting;//上位レベル許容ビーム設定

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CFixBlanking(int DiInChannel)
        {
            // The channel is stored only for callers; GetDataText does not encode it.
            this.DiChannel = DiInChannel;
            DbFuncSetting = CbInitFuncSetting;
            DeFixMonFuncSetting = CeInitFixMonFuncSetting;
            this.DstrLowestLvBeam = CstrInitLowestLvBeam;
            this.DstrHighestLvBeam = CstrInitHighestLvBeam;
            DeLowerLvAllowBeamSetting = CeInitLowerLvAllowBeamSetting;
            DeUpperLvAllowBeamSetting = CeInitUpperLvAllowBeamSetting;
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
        /// 固定ブランキング機能ゲッタ
        /// </summary>
        /// <returns >固定ブランキング機能メンバ変数</returns>
        public bool GetFuncSetting()
        {
            return DbFuncSetting;
        }
        /// <summary>
        /// 固定ブランキング機能セッタ
        /// </summary>
        /// <param name="DbInFuncSetting"></param>
        public void SetFuncSetting(bool DbInFuncSetting)
        {
            DbFuncSetting = DbInFuncSetting;
        }

        /// <summary>
        /// 固定モニタリング機能ゲッタ
        /// </summary>
        /// <returns >固定モニタリング機能メンバ変数</returns>
        public EFixMonFuncSetting GetFixMonFuncSetting()
        {
            return DeFixMonFuncSetting;
        }
        /// <summary>
        /// 固定モニタリング機能セッタ
        /// </summary>
        /// <param name="DeInFixMonFuncSetting"></param>
        public void SetFixMonFuncSetting(EFixMonFuncSetting DeInFixMonFuncSetting)
        {
            DeFixMonFuncSetting = DeInFixMonFuncSetting;
        }

        /// <summary>
        /// 下位レベルビームゲッタ
        /// </summary>
        /// <returns >下位レベルビームメンバ</returns>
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
            DstrLowestLvBeam = DstrInLowestLvBeam;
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
            DstrHighestLvBeam = DstrInHighestLvBeam;
        }

        /// <summary>
        /// 下位レベル許容ビーム設定ゲッタ
        /// </summary>
        /// <returns >下位レベル許容ビーム設定メンバ変数</returns>
        public EAllowBeamSetting GetLowerLvAllowBeamSetting()
        {
            return DeLowerLvAllowBeamSetting;
        }
        /// <summary>
        /// 下位レベル許容ビーム設定セッタ
        /// </summary>
        /// <param name="DeInLowerLvAllowBeamSetting"></param>
        public void SetLowerLvAllowBeamSetting(EAllowBeamSetting DeInLowerLvAllowBeamSetting)
        {
            DeLowerLvAllowBeamSetting = DeInLowerLvAllowBeamSetting;
        }

        /// <summary>
        /// 上位レベル許容ビーム設定ゲッタ
        /// </summary>
        /// <returns >上位レベル許容ビーム設定メンバ変数</returns>
        public EAllowBeamSetting GetUpperLvAllowBeamSetting()
        {
            return DeUpperLvAllowBeamSetting;
        }
        /// <summary>
        /// 上位レベル許容ビーム設定セッタ
        /// </summary>
        /// <param name="DeInUpperLvAllowBeamSetting"></param>
        public void SetUpperLvAllowBeamSetting(EAllowBeamSetting DeInUpperLvAllowBeamSetting)
        {
            DeUpperLvAllowBeamSetting = DeInUpperLvAllowBeamSetting;
        }

        /// <summary>
        /// SD-Managerデータ設定文字列取得処理
        /// </summary>
        /// <returns></returns>
        public string GetDataText()
        {
            // Builds six two-character fields plus a four-character reserved block, 16 characters
            // in all when both thresholds stay within 0 to 255. Any monitoring value other than
            // DISABLED and LOCKOUT encodes as "02".
            string aDstrResult;

            //固定ブランキング機能設定
            if (DbFuncSetting) { aDstrResult = "01"; }
            else { aDstrResult = "00"; }

            //固定モニタリング機能設定
            if (EFixMonFuncSetting.DISABLED == DeFixMonFuncSetting) { aDstrResult += "00"; }
            else if (DeFixMonFuncSetting == EFixMonFuncSetting.LOCKOUT) { aDstrResult += "01"; }
            else { aDstrResult += "02"; }

            //下位レベル遮蔽とみなす本数限定値設定
            aDstrResult += int.Parse(DstrLowestLvBeam).ToString("X2");

            //上位レベル遮蔽とみなす本数限定値設定
            aDstrResult += int.Parse(DstrHighestLvBeam).ToString("X2");

            //下位レベル遮蔽時の許容ビーム本数
            if (EAllowBeamSetting.DISABLED == DeLowerLvAllowBeamSetting) { aDstrResult += "00"; }
            else if (DeLowerLvAllowBeamSetting == EAllowBeamSetting.ALLOW_BEAM_1) { aDstrResult += "01"; }
            else if (DeLowerLvAllowBeamSetting == EAllowBeamSetting.ALLOW_BEAM_2) { aDstrResult += "02"; }
            else if (DeLowerLvAllowBeamSetting == EAllowBeamSetting.ALLOW_BEAM_3) { aDstrResult += "03"; }
            else if (DeLowerLvAllowBeamSetting == EAllowBeamSetting.ALLOW_BEAM_4) { aDstrResult += "04"; }
            else { aDstrResult += "05"; }

            //上位レベル遮蔽時の許容ビーム本数
            if (EAllowBeamSetting.DISABLED == DeUpperLvAllowBeamSetting) { aDstrResult += "00"; }
            else if (DeUpperLvAllowBeamSetting == EAllowBeamSetting.ALLOW_BEAM_1) { aDstrResult += "01"; }
            else if (DeUpperLvAllowBeamSetting == EAllowBeamSetting.ALLOW_BEAM_2) { aDstrResult += "02"; }
            else if (DeUpperLvAllowBeamSetting == EAllowBeamSetting.ALLOW_BEAM_3) { aDstrResult += "03"; }
            else if (DeUpperLvAllowBeamSetting == EAllowBeamSetting.ALLOW_BEAM_4) { aDstrResult += "04"; }
            else { aDstrResult += "05"; }

            //予約
            aDstrResult += "0000";

            // A threshold of 256 or more adds a third digit and moves every later field. A
            // non-numeric threshold makes int.Parse throw FormatException before this return.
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
            // Stays false for an index outside 0 to 2, so such a call never matches.
            bool IsEqual = false;

            // The index picks one of three stored text arrays, and the channel indexes into it. A
            // channel outside that array throws IndexOutOfRangeException, and a null entry throws
            // NullReferenceException.
            switch (DiIdx)
            {
                case 0:
                    // String.Equals is ordinal and case-sensitive, so the stored text must use the
                    // same uppercase hex digits that GetDataText writes.
                    IsEqual = CIFUData.DstrFixBlanking0[DiChannel].Equals(GetDataText());
                    break;
                case 1:
                    IsEqual = CIFUData.DstrFixBlanking1[DiChannel].Equals(GetDataText());
                    break;
                case 2:
                    IsEqual = CIFUData.DstrFixBlanking2[DiChannel].Equals(GetDataText());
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
            // diStart walks through the text field by field. Each width comes from CDataAddrress,
            // and the order here must match GetDataText.
            int diStart = 0;
            string DstrTmpData;

            //固定ブランキング機能設定
            DstrTmpData = DstrDataText.Substring(diStart, CiFixFuncSetting);
            // Only "00" means off; "01" or any other text means on.
            if (DstrTmpData == "00") { DbFuncSetting = false; } else { DbFuncSetting = true; }
            diStart += CiFixFuncSetting;

            //固定モニタリング機能設定
            DstrTmpData = DstrDataText.Substring(diStart, CiFixMonitoringFuncSetting);
            // Texts other than "00" and "01" fall to BLANKING_FUNC_DISABLED, which GetDataText
            // writes back as "02".
            if (DstrTmpData == "00") { DeFixMonFuncSetting = EFixMonFuncSetting.DISABLED; }
            else if (DstrTmpData == "01") { DeFixMonFuncSetting = EFixMonFuncSetting.LOCKOUT; }
            else { DeFixMonFuncSetting = EFixMonFuncSetting.BLANKING_FUNC_DISABLED; }
            diStart += CiFixMonitoringFuncSetting;

            //下位レベル遮蔽とみなす本数限定値設定
            DstrTmpData = "0x" + DstrDataText.Substring(diStart, CiFixLowBeam);
            // Turns the hex field back into decimal text, so "0A" gives 10 and then "10". Invalid
            // hex throws FormatException.
            int diValue = Convert.ToInt16(DstrTmpData, 16);
            DstrLowestLvBeam = diValue.ToString("D");
            diStart += CiFixLowBeam;

            //上位レベル遮蔽とみなす本数限定値設定
            DstrTmpData = DstrDataText.Substring(diStart, CiFixHighBeam);
            // Convert.ToInt16 with base 16 accepts the text with or without a "0x" prefix, so this
            // field parses the same way as the lower threshold.
            diValue = Convert.ToInt16(DstrTmpData, 16);
            DstrHighestLvBeam = diValue.ToString("D");
            diStart += CiFixHighBeam;

            //下位レベル遮蔽時の許容ビーム本数
            DstrTmpData = DstrDataText.Substring(diStart, CiFixLowBeamSetting);
            // Codes "00" to "04" map one to one, and "05" or any other text becomes ALLOW_BEAM_5.
            // This matches the "05" that GetDataText writes for values other than DISABLED and
            // ALLOW_BEAM_1 to 4.
            if (DstrTmpData == "00") { DeLowerLvAllowBeamSetting = EAllowBeamSetting.DISABLED; }
            else if (DstrTmpData == "01") { DeLowerLvAllowBeamSetting = EAllowBeamSetting.ALLOW_BEAM_1; }
            else if (DstrTmpData == "02") { DeLowerLvAllowBeamSetting = EAllowBeamSetting.ALLOW_BEAM_2; }
            else if (DstrTmpData == "03") { DeLowerLvAllowBeamSetting = EAllowBeamSetting.ALLOW_BEAM_3; }
            else if (DstrTmpData == "04") { DeLowerLvAllowBeamSetting = EAllowBeamSetting.ALLOW_BEAM_4; }
            else { DeLowerLvAllowBeamSetting = EAllowBeamSetting.ALLOW_BEAM_5; }
            diStart += CiFixLowBeamSetting;

            //上位レベル遮蔽時の許容ビーム本数
            DstrTmpData = DstrDataText.Substring(diStart, CiFixHighBeamSetting);
            // Uses the same mapping as the lower-level allowance.
            if (DstrTmpData == "00") { DeUpperLvAllowBeamSetting = EAllowBeamSetting.DISABLED; }
            else if (DstrTmpData == "01") { DeUpperLvAllowBeamSetting = EAllowBeamSetting.ALLOW_BEAM_1; }
            else if (DstrTmpData == "02") { DeUpperLvAllowBeamSetting = EAllowBeamSetting.ALLOW_BEAM_2; }
            else if (DstrTmpData == "03") { DeUpperLvAllowBeamSetting = EAllowBeamSetting.ALLOW_BEAM_3; }
            else if (DstrTmpData == "04") { DeUpperLvAllowBeamSetting = EAllowBeamSetting.ALLOW_BEAM_4; }
            else { DeUpperLvAllowBeamSetting = EAllowBeamSetting.ALLOW_BEAM_5; }
            // The four-character reserved block after this field is not read.
            diStart += CiFixHighBeamSetting;
        }
    }
}
