/*
 * Holds the device-wide floating-blanking options (an on/off switch, a reset-method flag and a
 * disable time) and converts them to and from an eight-character hex text. GetDataText writes the
 * switch, the flag, the time and a reserved "00", in that order. IsEqual compares the result with
 * CIFUData.DstrFltBlankingFunc. RefreshData reads the first three fields back, using widths from
 * CDataAddrress. The three fields are public, so code can change them without going through the
 * setters.
 */
using System;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// フローティングブランキング機能クラス
    /// </summary>
    public class CFltBlankingFunc : CDataAddrress
    {
        //-------------------------------------------------------------//
        //                            定数                             //
        //-------------------------------------------------------------//

        //初期値
        private static bool CbInitFltBlankingFunc = true;                                           //フローティングブランキング機能設定:有効
        /// <summary>
        /// False encodes as "00" and true as "01".
        /// </summary>
        private static bool CbInitLockoutDisabledByWriting = false;                                 //遮蔽物無効化要求リセット方法設定:自動
        /// <summary>
        /// The default of 10 is encoded as "0A".
        /// </summary>
        private static String CstrInitDisableBlankingMonLimTime = "10";                             //ブランキング無効化時間単値初期値:10

        //-------------------------------------------------------------//
        //                           メンバ変数                        //
        //-------------------------------------------------------------//
        public bool DbFltBlankingFunc;                              //フローティングブランキング機能設定
        public bool DbLockoutDisabledByWriting;                     //遮蔽物無効化要求リセット方法設定
        public string DstrDisableBlankingMonLimTime;                //ブランキング無効化時間設定

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CFltBlankingFunc()
        {
            // These defaults give the text "01000A00".
            DbFltBlankingFunc = CbInitFltBlankingFunc;
            DbLockoutDisabledByWriting = CbInitLockoutDisabledByWriting;
            DstrDisableBlankingMonLimTime = CstrInitDisableBlankingMonLimTime;
        }

        /// <summary>
        /// フローティングブランキング機能ゲッタ
        /// </summary>
        /// <returns >フローティングブランキング機能メンバ変数</returns>
        public bool GetFltBlankingFunc()
        {
            return DbFltBlankingFunc;
        }
        /// <summary>
        /// フローティングブランキング機能セッタ
        /// </summary>
        /// <param name="DbInFltBlankingFunc"></param>
        public void SetFltBlankingFunc(bool DbInFltBlankingFunc)
        {
            DbFltBlankingFunc = DbInFltBlankingFunc;
        }
        
        /// <summary>
        /// 遮蔽物無効化要求リセット方法ゲッタ
        /// </summary>
        /// <returns >遮蔽物無効化要求リセット方法メンバ変数</returns>
        public bool GetLockoutDisabledByWriting()
        {
            return DbLockoutDisabledByWriting;
        }
        /// <summary>
        /// 遮蔽物無効化要求リセット方法セッタ
        /// </summary>
        /// <param name="DbInLockoutDisabledByWriting"></param>
        public void SetLockoutDisabledByWriting(bool DbInLockoutDisabledByWriting)
        {
            DbLockoutDisabledByWriting = DbInLockoutDisabledByWriting;
        }

        /// <summary>
        /// ブランキング無効化時間ゲッタ
        /// </summary>
        /// <returns >ブランキング無効化時間メンバ変数</returns>
        public string GetDisableBlankingMonLimTime()
        {
            return DstrDisableBlankingMonLimTime;
        }
        /// <summary>
        /// ブランキング無効化時間セッタ
        /// </summary>
        /// <param name="DstrInDisableBlankingMonLimTime"></param>
        public void SetDisableBlankingMonLimTime(string DstrInDisableBlankingMonLimTime)
        {
            DstrDisableBlankingMonLimTime = DstrInDisableBlankingMonLimTime;
        }

        /// <summary>
        /// SD-Managerデータ設定文字列取得処理
        /// </summary>
        /// <returns></returns>
        public string GetDataText()
        {
            // Each field is two characters while the time stays within 0 to 255, so the text is
            // eight characters long.
            string aDstrResult;

            //フローティングブランキング機能設定
            if (DbFltBlankingFunc) { aDstrResult = "01"; }
            else { aDstrResult = "00"; }

            //遮蔽物無効化要求リセット方法
            if (DbLockoutDisabledByWriting) { aDstrResult += "01"; }
            else { aDstrResult += "00"; }

            //ブランキング無効化時間
            aDstrResult += int.Parse(DstrDisableBlankingMonLimTime).ToString("X2");

            //予約
            aDstrResult += "00";

            // A non-numeric time string makes int.Parse throw FormatException before this return.
            return aDstrResult;
        }

        /// <summary>
        /// 検証処理
        /// </summary>
        /// <returns></returns>
        public bool IsEqual()
        {
            // The match against the stored text is ordinal; a null stored text throws
            // NullReferenceException.
            return CIFUData.DstrFltBlankingFunc.Equals(GetDataText());
        }

        /// <summary>
        /// 照査結果データからのメンバ変数を更新する
        /// </summary>
        /// <param name="DstrDataText"></param>
        public void RefreshData(string DstrDataText)
        {
            // diStart moves forward by inherited widths, following the order in which GetDataText
            // writes the fields.
            int diStart = 0;

            //フローティングブランキング機能設定
            string DstrTmpData = DstrDataText.Substring(diStart, CiFltBrankFuncSetting);
            // Only "00" turns the switch off.
            if (DstrTmpData == "00") { DbFltBlankingFunc = false; } else { DbFltBlankingFunc = true; }
            diStart += CiFltBrankFuncSetting;

            //遮蔽物無効化要求リセット方法
            DstrTmpData = DstrDataText.Substring(diStart, CiFltBrankFuncSetting);
            // Only "00" gives false; "01" or any other code gives true.
            if (DstrTmpData == "00") { DbLockoutDisabledByWriting = false; } else { DbLockoutDisabledByWriting = true; }
            diStart += CiLockoutDisabledByWriting;

            //ブランキング無効化時間
            DstrTmpData = "0x" + DstrDataText.Substring(diStart, CiFltLimitTime);
            // Turns the hex field into decimal text, so "0A" becomes "10". Invalid hex throws
            // FormatException.
            int diValue = Convert.ToInt16(DstrTmpData, 16);
            DstrDisableBlankingMonLimTime = diValue.ToString("D");
            diStart += CiDisableBlankingMonLimTime;
        }
    }
}
