/*
 * Holds the single on/off switch for fixed blanking and converts it to and from an eight-character
 * text: a two-character flag followed by reserved zeros. GetDataText builds the text, and IsEqual
 * compares it with CIFUData.DstrFixBlankingFunc. RefreshData reads the flag back and skips the
 * reserved widths taken from CDataAddrress.
 */
using System;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// 固定ブランキング機能クラス
    /// </summary>
    public class CFixBlankingFunc : CDataAddrress
    {
        //-------------------------------------------------------------//
        //                            定数                             //
        //-------------------------------------------------------------//

        //初期値
        private static bool CbInitFixBlankingFunc = true;                   //固定ブランキング機能設定:有効

        //-------------------------------------------------------------//
        //                           メンバ変数                        //
        //-------------------------------------------------------------//
        private bool DbFixBlankingFunc;                     //固定ブランキング機能設定

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CFixBlankingFunc()
        {
            // Starts enabled, so a new instance encodes as "01000000".
            this.DbFixBlankingFunc = CbInitFixBlankingFunc;
        }

        /// <summary>
        /// 固定ブランキング機能ゲッタ
        /// </summary>
        /// <returns >固定ブランキング機能メンバ変数</returns>
        public bool GetFixBlankingFunc()
        {
            return DbFixBlankingFunc;
        }
        /// <summary>
        /// 固定ブランキング機能セッタ
        /// </summary>
        /// <param name="DbInFixBlankingFunc"></param>
        public void SetFixBlankingFunc(bool DbInFixBlankingFunc)
        {
            DbFixBlankingFunc = DbInFixBlankingFunc;
        }

        /// <summary>
        /// SD-Managerデータ設定文字列取得処理
        /// </summary>
        /// <returns></returns>
        public string GetDataText()
        {
            string DstrResult;

            //固定ブランキング機能設定
            if (DbFixBlankingFunc) { DstrResult = "01"; }
            else { DstrResult = "00"; }

            //予約
            DstrResult += "000000";

            // Always eight characters, because both parts are fixed literals.
            return DstrResult;
        }

        /// <summary>
        /// 検証処理
        /// </summary>
        /// <returns></returns>
        public bool IsEqual()
        {
            // The comparison is ordinal and case-sensitive; a null stored text throws
            // NullReferenceException.
            return CIFUData.DstrFixBlankingFunc.Equals(GetDataText());
        }

        /// <summary>
        /// 照査結果データからのメンバ変数を更新する
        /// </summary>
        /// <param name="DstrDataText"></param>
        public void RefreshData(string DstrDataText)
        {
            int diStart = 0;

            //固定ブランキング機能設定
            string DstrTmpData = DstrDataText.Substring(diStart, CiFixBrankFuncSetting);
            // Only "00" turns the switch off; any other code turns it on.
            if (DstrTmpData == "00") { DbFixBlankingFunc = false; } else { DbFixBlankingFunc = true; }
            diStart += CiFixBrankFuncSetting;

            //予約
            diStart += CiFixBrankReserve1;

            //予約
            diStart += CiFixBrankReserve2;

            //予約
            diStart += CiFixBrankReserve3;
        }
    }
}
