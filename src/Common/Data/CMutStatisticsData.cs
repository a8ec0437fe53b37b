/*
 * Holds one list of mute statistics detail records, which starts empty and which callers read or
 * replace as a whole. The getter hands out the stored list itself, so records added through it
 * change this object's contents. The setter keeps the passed reference without copying it, and a
 * null argument makes later reads return null.
 */
using System.Collections.Generic;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// ミュート統計データクラス
    /// </summary>
    public class CMutStatisticsData
    {
        /// <summary>ミュート統計データリスト</summary>
        private List<CMutStatisticsDataDtl> DlstMutStatisticsDataDtl = new List<CMutStatisticsDataDtl>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CMutStatisticsData()
        {
        }

        /// <summary>
        /// ミュート統計データリスト取得処理
        /// </summary>
        /// <returns>ミュート統計データリスト</returns>
        public List<CMutStatisticsDataDtl> GetMutStatisticsDataDtl()
        {
            return this.DlstMutStatisticsDataDtl;
        }

        /// <summary>
        /// ミュート統計データリスト設定処理
        /// </summary>
        /// <param name="DlstInMutStatisticsDataDtl">ミュート統計データリスト</param>
        public void SetMutStatisticsDataDtl(List<CMutStatisticsDataDtl> DlstInMutStatisticsDataDtl)
        {
            this.DlstMutStatisticsDataDtl = DlstInMutStatisticsDataDtl;
        }
    }
}
