/*
 * Keeps one CMutZone per channel and an error code that starts as NORMAL; entries are matched by
 * their GetChannel value when read or replaced.
 */
using SDManager2.Common.Setting;
using System.Collections.Generic;
namespace SDManager2.Common.Data
{
    class CMutZoneInfo
    {
        List<CMutZone> DlstMutZone;
        EErrorCode DeErrorCode;
        public CMutZoneInfo()
        {
            this.DlstMutZone = new List<CMutZone>();
            for (int _iCnt = 0; _iCnt < 3; _iCnt++)
            {
                // Channels 0 to 2 start with default zones built with ESensorSpecial.STANDARD.
                CMutZone _dclMutZone = new CMutZone(_iCnt,ESensorSpecial.STANDARD);
                this.DlstMutZone.Add(_dclMutZone);
            }
            this.DeErrorCode = EErrorCode.NORMAL;
        }

        public CMutZone GetMutZone(int DiInChannel)
        {
            // A channel without an entry, such as 3 on a fresh instance, yields null.
            CMutZone _dclMutZone = this.DlstMutZone.Find(target => target.GetChannel() == DiInChannel);
            return _dclMutZone;
        }

        public void SetMutZone(CMutZone DclInMutZone)
        {
            CMutZone _dclMutZone = this.DlstMutZone.Find(target => target.GetChannel() == DclInMutZone.GetChannel());
            if (_dclMutZone == null)
            {
                this.DlstMutZone.Add(DclInMutZone);
            }
            else
            {
                // Every entry with the same channel is removed and the new one appended, so one
                // entry per channel remains but it moves to the end of the list.
                this.DlstMutZone.RemoveAll(target => target.GetChannel() == DclInMutZone.GetChannel());
                this.DlstMutZone.Add(DclInMutZone);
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
