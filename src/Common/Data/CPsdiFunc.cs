/*
 * Holds the PSDI function setting as an enum and turns it to and from a two-character text code.
 * The codes are "00" for disabled, "01" for single break and "02" for double break. GetDataText
 * pads the code with six zeros into an eight-character block, and IsEqual compares that block with
 * the stored CIFU text. RefreshData reads only the code at the start of the text.
 */
using SDManager2.Common.Setting;
using System;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// PSDIモード情報クラス
    /// </summary>
    public class CPsdiFunc : CDataAddrress
    {
        /// <summary>
        /// PSDI関数設定
        /// </summary>
        private EPsdiFuncSetting DePsdiFunc;

        //--------------------■初期値■------------------------------------
        /// <summary>
        /// PSDI関数設定設定初期値
        /// </summary>
        private static EPsdiFuncSetting CeInitPsdiFunc = EPsdiFuncSetting.DISABLE;

        //-------------------------------------------------------//
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CPsdiFunc()
        {
            //● 初期値を設定する ●
            DePsdiFunc = CeInitPsdiFunc;
        }

        //------------------------------------------------------
        /// <summary>
        /// PSDI関数設定を取得
        /// </summary>
        /// <returns>PSDI関数設定</returns>
        public EPsdiFuncSetting GetPsdiFunc()
        {
            return DePsdiFunc;
        }

        /// <summary>
        /// PSDI関数設定を設定
        /// </summary>
        /// <param name="DeInPsdiFunc">PSDI関数設定</param>
        public void SetPsdiFunc(EPsdiFuncSetting DeInPsdiFunc)
        {
            DePsdiFunc = DeInPsdiFunc;
        }

        /// <summary>
        /// テキストデータを取得
        /// </summary>
        /// <returns>テキストデータ</returns>
        public string GetDataText()
        {
            string DstrText;
            
            // Any value other than DISABLE or SINGLE_BREAK is written as "02".
            if( DePsdiFunc == EPsdiFuncSetting.DISABLE )
            {//(無効)
                DstrText = "00";
            }
            else if( DePsdiFunc == EPsdiFuncSetting.SINGLE_BREAK )
            {//(１系統遮断)
                DstrText = "01";
            }
            else
            {//(２系統遮断)
                DstrText = "02";
            }
            // The six zeros fill out the block; for example, SINGLE_BREAK gives "01000000".
            DstrText += "000000";

            return DstrText;
        }

        /// <summary>
        /// CIFU設定値と一致しているか
        /// </summary>
        /// <returns>CIFU設定値と一致の有無</returns>
        public bool IsEqual()
        {
            // The comparison is ordinal over all eight characters, so the stored text must also
            // end in the six zeros to count as equal.
            return CIFUData.DstrPsdiFunc.Equals(GetDataText());
        }

        /// <summary>
        /// PSDIモード情報を更新
        /// </summary>
        /// <param name="DstrDataText">テキストデータ</param>
        /// <returns></returns>
        public void RefreshData(string DstrDataText)
        {
            string DstrStr;
            int DiAddrInc = 0;

            //PSDI関数設定
            DstrStr = DstrDataText.Substring(DiAddrInc, CiPsdiFuncSetting);
            // The field width comes from CiPsdiFuncSetting in the base class; the read starts at
            // offset 0, so any trailing padding is not checked.
            if( DstrStr == "00" )
            {//(関数無効)
                DePsdiFunc = EPsdiFuncSetting.DISABLE;
            }
            else if( DstrStr == "01" )
            {//(１系統遮断)
                DePsdiFunc = EPsdiFuncSetting.SINGLE_BREAK;
            }
            else
            {//(２系統遮断)
                // Any code other than exactly "00" or "01", including an unexpected one, is read
                // as DOUBLE_BREAK.
                DePsdiFunc = EPsdiFuncSetting.DOUBLE_BREAK;
            }
            DiAddrInc += CiPsdiFuncSetting;
        }
    }
}
