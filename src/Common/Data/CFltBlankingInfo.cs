/*
 * Keeps one CFltBlanking per channel plus an error code that starts as NORMAL. Lookups and
 * replacements match on each entry's GetChannel value, so the list position of an entry has no
 * meaning.
 */
using System.Collections.Generic;
using SDManager2.Common.Setting;
namespace SDManager2.Common.Data
{
    class CFltBlankingInfo
    {
        List<CFltBlanking> DlstFltBlanking;
        EErrorCode DeErrorCode;
         /// <summary>
        /// DlstFltBlankingメンバのコンストラクタ
        /// </summary>
        public CFltBlankingInfo()
        {
            this.DlstFltBlanking = new List<CFltBlanking>();
            // Channels 0, 1 and 2 get default entries at construction, so GetFltBlanking returns
            // an object for them before any Set call.
            for (int _iCnt = 0; _iCnt < 3; _iCnt++)
            {
                CFltBlanking _dclFltBlanking = new CFltBlanking(_iCnt);
                this.DlstFltBlanking.Add(_dclFltBlanking);
            }
            this.DeErrorCode = EErrorCode.NORMAL;
        }

        public CFltBlanking GetFltBlanking(int DiInChannel)
        {
            // Returns null when no entry has the requested channel, for example channel 3 on a
            // fresh instance.
            CFltBlanking _dclFltBlanking = this.DlstFltBlanking.Find(target => target.GetChannel() == DiInChannel);
            return _dclFltBlanking;
        }

        public void SetFltBlanking(CFltBlanking DclInFltBlanking)
        {
            CFltBlanking _dclFltBlanking = this.DlstFltBlanking.Find(target => target.GetChannel() == DclInFltBlanking.GetChannel());
            if (_dclFltBlanking == null)
            {
                this.DlstFltBlanking.Add(DclInFltBlanking);
            }
            else
            {
                // All entries with that channel are removed before the new one is appended at the
                // end, which leaves one entry per channel but changes the list order.
                this.DlstFltBlanking.RemoveAll(target => target.GetChannel() == DclInFltBlanking.GetChannel());
                this.DlstFltBlanking.Add(DclInFltBlanking);
            }
        }

        public EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }

        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            this.DeErrorCode = DeInErrorCode;
        }
    }
}
