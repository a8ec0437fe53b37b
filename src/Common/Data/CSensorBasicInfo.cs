/*
 * Keeps one CSensorBasic per receiver channel, plus an error code, and looks entries up and
 * replaces them by channel number. The list starts with channels 0, 1 and 2 in that order, so each
 * channel's position matches its number. SetSensorBasic relies on this when it inserts at the
 * channel index.
 */
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.Common.Data
{
    public class CSensorBasicInfo
    {
        // 画面表示データ格納
        private List<CSensorBasic> DlstSensorBasic;

        private EErrorCode DeErrorCode;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CSensorBasicInfo()
        {
            CSensorBasic DclSensorBasic;

            DlstSensorBasic = new List<CSensorBasic>();
            for (int DiCount = 0; DiCount < 3; DiCount++)
            {
                DclSensorBasic = new CSensorBasic(DiCount);
                DlstSensorBasic.Add(DclSensorBasic);
            }

            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// Returns null when no entry has that channel.
        /// </summary>
        public CSensorBasic GetSensorBasic(int DiInChannel)
        {
            CSensorBasic DclTemp = DlstSensorBasic.Find(target => target.GetChannel() == DiInChannel);

            return DclTemp;
        }

        /// <summary>
        /// Example: replacing channel 1 in [0,1,2] removes it, leaving [0,2], and then inserts at
        /// index 1, restoring [0,1,2]. A channel number below 0 or above the current count makes
        /// Insert throw ArgumentOutOfRangeException.
        /// </summary>
        public void SetSensorBasic(CSensorBasic DclInSensorBasic)
        {
            CSensorBasic DclCurData;

            DclCurData = DlstSensorBasic.Find(target => target.GetChannel() == DclInSensorBasic.GetChannel());
            if (DclCurData == null)
            {
                // 新規の時
                DlstSensorBasic.Insert(DclInSensorBasic.GetChannel(), DclInSensorBasic);
            }
            else
            {
                DlstSensorBasic.RemoveAll(target => target.GetChannel() == DclInSensorBasic.GetChannel());
                DlstSensorBasic.Insert(DclInSensorBasic.GetChannel(), DclInSensorBasic);
            }
        }

        public EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }
        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            DeErrorCode = DeInErrorCode;
        }
    }
}
