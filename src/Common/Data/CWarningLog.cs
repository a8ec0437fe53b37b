/*
 * 警告ログクラス
 * CPU-A / CPU-B それぞれの警告ログ詳細をシーケンス番号で保持する (CErrorLog と同じ構成)。
 */
using System.Collections.Generic;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// 警告ログクラス
    /// </summary>
    public class CWarningLog
    {
        /// <summary>
        /// Details read from CPU-A, looked up by sequence number; the list can hold several entries
        /// with the same number.
        /// </summary>
        List<CWarningLogDtl> DlstWarningLogDtl_CPUA;
        /// <summary>
        /// Follows the same rules as the CPU-A list and is handled by the matching CPU-B methods.
        /// </summary>
        List<CWarningLogDtl> DlstWarningLogDtl_CPUB;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CWarningLog():base()
        {
            DlstWarningLogDtl_CPUA = new List<CWarningLogDtl>();
            DlstWarningLogDtl_CPUB = new List<CWarningLogDtl>();
        }

        /// <summary>
        /// CPU-A警告ログ詳細ゲッタ
        /// </summary>
        /// <param name="DiInWarningSeq">シーケンスNO</param>
        /// <returns>警告ログ詳細</returns>
        public CWarningLogDtl GetWarningLogDtl_CPUA(int DiInWarningSeq)
        {
            // List.Find returns the first match in insertion order, or null when no entry has that
            // sequence number.
            CWarningLogDtl DclWarningLogDtl = DlstWarningLogDtl_CPUA.Find(
                delegate(CWarningLogDtl target)
                {
                    return target.GetWarningSeq() == DiInWarningSeq;
                }
            );

            return DclWarningLogDtl;
        }

        /// <summary>
        /// CPU-A警告ログ詳細セッタ
        /// </summary>
        /// <param name="DclInWarningLogDtl">警告ログ詳細</param>
        public void SetWarningLogDtl_CPUA(CWarningLogDtl DclInWarningLogDtl)
        {
            CWarningLogDtl DclWarningLogDtl = DlstWarningLogDtl_CPUA.Find(
                delegate(CWarningLogDtl target)
                {
                    return target.GetWarningSeq() == DclInWarningLogDtl.GetWarningSeq();
                }
            );

            // Entries with the same sequence number are removed only once the list already holds
            // more than 50. At 50 or fewer the new detail is appended beside any older one, and a
            // later lookup still returns the older entry.
            if(DlstWarningLogDtl_CPUA.Count > 50)
            {
                // Worked case: with 51 entries, adding sequence 5 first drops every sequence-5
                // entry and then appends. If none matched, the list grows to 52, since nothing
                // caps its size.
                DlstWarningLogDtl_CPUA.RemoveAll(
                    delegate(CWarningLogDtl target)
                    {
                        return target.GetWarningSeq() == DclInWarningLogDtl.GetWarningSeq();
                    }
                );
            }

            // The detail is appended at the end, so GetAllWarningLogDtl_CPUA returns entries in
            // insertion order.
            DlstWarningLogDtl_CPUA.Add(DclInWarningLogDtl);
        }

        /// <summary>
        /// CPU-A警告ログ詳細リストゲッタ
        /// </summary>
        /// <returns>警告ログ詳細リスト</returns>
        public List<CWarningLogDtl> GetAllWarningLogDtl_CPUA()
        {
            // Returns the live list, so changes a caller makes alter this log.
            return DlstWarningLogDtl_CPUA;
        }

        /// <summary>
        /// CPU-A警告ログ詳細リストセッタ
        /// </summary>
        /// <param name="DlstInWarningLogDtl_CPUA">警告ログ詳細リスト</param>
        public void SetAllWarningLogDtl_CPUA(List<CWarningLogDtl> DlstInWarningLogDtl_CPUA)
        {
            // Replaces the list with the caller's object instead of copying its entries.
            DlstWarningLogDtl_CPUA = DlstInWarningLogDtl_CPUA;
        }

        /// <summary>
        /// CPU-B警告ログ詳細ゲッタ
        /// </summary>
        /// <param name="DiWarningSeq">シーケンスNO</param>
        /// <returns>警告ログ詳細</returns>
        public CWarningLogDtl GetWarningLogDtl_CPUB(int DiWarningSeq)
        {
            // Returns the first CPU-B entry with that sequence number, or null if there is none.
            CWarningLogDtl DclWarningLogDtl = DlstWarningLogDtl_CPUB.Find(
                delegate(CWarningLogDtl target)
                {
                    return target.GetWarningSeq() == DiWarningSeq;
                }
            );

            return DclWarningLogDtl;
        }

        /// <summary>
        /// CPU-B警告ログ詳細セッタ
        /// </summary>
        /// <param name="DclInWarningLogDtl">警告ログ詳細</param>
        public void SetWarningLogDtl_CPUB(CWarningLogDtl DclInWarningLogDtl)
        {
            CWarningLogDtl DclWarningLogDtl = DlstWarningLogDtl_CPUB.Find(
                delegate(CWarningLogDtl target)
                {
                    return target.GetWarningSeq() == DclInWarningLogDtl.GetWarningSeq();
                }
            );

            // Uses the same threshold as CPU-A: same-sequence entries are removed only when more
            // than 50 entries are held.
            if (DlstWarningLogDtl_CPUB.Count > 50)
            {
                DlstWarningLogDtl_CPUB.RemoveAll(
                    delegate(CWarningLogDtl target)
                    {
                        return target.GetWarningSeq() == DclInWarningLogDtl.GetWarningSeq();
                    }
                );
            }

            DlstWarningLogDtl_CPUB.Add(DclInWarningLogDtl);
        }

        /// <summary>
        /// CPU-B警告ログ詳細リストゲッタ
        /// </summary>
        /// <returns>警告ログ詳細リスト</returns>
        public List<CWarningLogDtl> GetAllWarningLogDtl_CPUB()
        {
            return DlstWarningLogDtl_CPUB;
        }

        /// <summary>
        /// CPU-B警告ログ詳細リストセッタ
        /// </summary>
        /// <param name="DlstInWarningLogDtl_CPUB">警告ログ詳細リスト</param>
        public void SetAllWarningLogDtl_CPUB(List<CWarningLogDtl> DlstInWarningLogDtl_CPUB)
        {
            // Stores the caller's list object itself, so later changes on either side are shared.
            DlstWarningLogDtl_CPUB = DlstInWarningLogDtl_CPUB;
        }
    }
}
