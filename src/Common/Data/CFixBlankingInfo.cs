/*
 * Keeps one CFixBlanking per channel together with an error code that starts as NORMAL; entries
 * are found and replaced by their GetChannel value, not by list position.
 */
using System.Collections.Generic;
using SDManager2.Common.Setting;
namespace SDManager2.Common.Data
{
    class CFixBlankingInfo
    {
        List<CFixBlanking> DlstFixBlanking;
        EErrorCode DeErrorCode;
        public CFixBlankingInfo()
        {
            this.DlstFixBlanking = new List<CFixBlanking>();
            // Pre-fills channels 0, 1 and 2, so GetFixBlanking returns a default object for them
            // before any Set call.
            for (int _iCnt = 0; _iCnt < 3; _iCnt++)
            {
                CFixBlanking _dclFixBlanking = new CFixBlanking(_iCnt);
                this.DlstFixBlanking.Add(_dclFixBlanking);
            }
            this.DeErrorCode = EErrorCode.NORMAL;
        }

        public CFixBlanking GetFixBlanking(int DiInChannel)
        {
            // Find returns null for a channel with no entry, such as channel 3 on a fresh
            // instance.
            CFixBlanking _dclFixBlanking = this.DlstFixBlanking.Find(target => target.GetChannel() == DiInChannel);
            return _dclFixBlanking;
        }

        public void SetFixBlanking(CFixBlanking DclInFixBlanking)
        {
            CFixBlanking _dclFixBlanking = this.DlstFixBlanking.Find(target => target.GetChannel() == DclInFixBlanking.GetChannel());
            if (_dclFixBlanking == null)
            {
                this.DlstFixBlanking.Add(DclInFixBlanking);
            }
            else
            {
                // Replacing removes every entry with the same channel and appends the new one, so
                // each channel ends with one entry but the list order changes.
                this.DlstFixBlanking.RemoveAll(target => target.GetChannel() == DclInFixBlanking.GetChannel());
                this.DlstFixBlanking.Add(DclInFixBlanking);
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
