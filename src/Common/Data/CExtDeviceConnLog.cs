using System.Collections.Generic;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// 外部機器接続ログ情報クラス
    /// </summary>
    public class CExtDeviceConnLog
    {
        /// <summary>
        /// 変数取得クラス
        /// </summary>
        private List<CExtDeviceConnLogDtl> DlstExtDeviceConnLogDtl;                  //外部機器接続ログ詳細リスト

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CExtDeviceConnLog()
        {
            DlstExtDeviceConnLogDtl = new List<CExtDeviceConnLogDtl>();
        }

        /// <summary>
        /// 外部機器接続ログゲッタ
        /// </summary>
        /// <returns >外部機器接続ログ</returns>
        public List<CExtDeviceConnLogDtl> GetExtDeviceConnLogDtl()
        {
            return DlstExtDeviceConnLogDtl;
        }
        /// <summary>
        /// 外部機器接続ログセッタ
        /// </summary>
        /// <param name="DlstInExtDeviceConnLogDtl"></param>
        public void SetExtDeviceConnLogDtl(List<CExtDeviceConnLogDtl> DlstInExtDeviceConnLogDtl)
        {
            DlstExtDeviceConnLogDtl = DlstInExtDeviceConnLogDtl;
        }
    }
}
