/*
 * Keeps error log detail entries in two separate lists, one for CPU A and one for CPU B, each
 * looked up by the entry's error sequence number. The A and B methods follow the same logic and
 * differ only in the list they use.
 */
using System.Collections.Generic;

namespace SDManager2.Common.Data
{
    public class CErrorLog
    {
        List<CErrorLogDtl> DlstErrorLogDtl_CPUA;
        List<CErrorLogDtl> DlstErrorLogDtl_CPUB;

        public CErrorLog():base()
        {
            DlstErrorLogDtl_CPUA = new List<CErrorLogDtl>();
            DlstErrorLogDtl_CPUB = new List<CErrorLogDtl>();
        }

        /// <summary>
        /// Returns the first entry whose sequence number matches, or null when none matches,
        /// because List.Find returns the default value for a reference type.
        /// </summary>
        public CErrorLogDtl GetErrorLogDtl_CPUA(int DiInErrorSeq)
        {
            CErrorLogDtl DclErrorLogDtl = DlstErrorLogDtl_CPUA.Find(
                delegate(CErrorLogDtl target)
                {
                    return target.GetErrorSeq() == DiInErrorSeq;
                }
            );

            return DclErrorLogDtl;
        }

        /// <summary>
        /// Any entry with the same sequence number is removed before the new one is appended. A set
        /// therefore replaces the old entry and puts the new one at the end of the list rather than
        /// in the old entry's place.
        /// </summary>
        public void SetErrorLogDtl_CPUA(CErrorLogDtl DclInErrorLogDtl)
        {
            CErrorLogDtl DclErrorLogDtl = DlstErrorLogDtl_CPUA.Find(
                delegate(CErrorLogDtl target)
                {
                    return target.GetErrorSeq() == DclInErrorLogDtl.GetErrorSeq();
                }
            );

            if(DclErrorLogDtl != null || DlstErrorLogDtl_CPUA.Count > 50)
            {
                DlstErrorLogDtl_CPUA.RemoveAll(
                    delegate(CErrorLogDtl target)
                    {
                        return target.GetErrorSeq() == DclInErrorLogDtl.GetErrorSeq();
                    }
                );
            }

            DlstErrorLogDtl_CPUA.Add(DclInErrorLogDtl);
        }

        /// <summary>
        /// Returns the list itself, not a copy, so a caller that changes it changes this log.
        /// </summary>
        public List<CErrorLogDtl> GetAllErrorLogDtl_CPUA()
        {
            return DlstErrorLogDtl_CPUA;
        }

        /// <summary>
        /// Replaces the list reference, so later Get and Set calls work on the list passed in.
        /// </summary>
        public void SetAllErrorLogDtl_CPUA(List<CErrorLogDtl> DlstInErrorLogDtl_CPUA)
        {
            DlstErrorLogDtl_CPUA = DlstInErrorLogDtl_CPUA;
        }

        public CErrorLogDtl GetErrorLogDtl_CPUB(int DiErrorSeq)
        {
            CErrorLogDtl DclErrorLogDtl = DlstErrorLogDtl_CPUB.Find(
                delegate(CErrorLogDtl target)
                {
                    return target.GetErrorSeq() == DiErrorSeq;
                }
            );

            return DclErrorLogDtl;
        }

        /// <summary>
        /// Uses the same remove-then-append rule as the CPU A setter.
        /// </summary>
        public void SetErrorLogDtl_CPUB(CErrorLogDtl DclInErrorLogDtl)
        {
            CErrorLogDtl DclErrorLogDtl = DlstErrorLogDtl_CPUB.Find(
                delegate(CErrorLogDtl target)
                {
                    return target.GetErrorSeq() == DclInErrorLogDtl.GetErrorSeq();
                }
            );

            if (DclErrorLogDtl != null || DlstErrorLogDtl_CPUB.Count > 50)
            {
                DlstErrorLogDtl_CPUB.RemoveAll(
                    delegate(CErrorLogDtl target)
                    {
                        return target.GetErrorSeq() == DclInErrorLogDtl.GetErrorSeq();
                    }
                );
            }

            DlstErrorLogDtl_CPUB.Add(DclInErrorLogDtl);
        }

        public List<CErrorLogDtl> GetAllErrorLogDtl_CPUB()
        {
            return DlstErrorLogDtl_CPUB;
        }

        public void SetAllErrorLogDtl_CPUB(List<CErrorLogDtl> DlstInErrorLogDtl_CPUB)
        {
            DlstErrorLogDtl_CPUB = DlstInErrorLogDtl_CPUB;
        }
    }
}
