/*
 * Keeps one power-on-to-start-input acceptance time object for each channel, together with an
 * error code. The constructor creates entries for channels 0, 1 and 2. Lookups and replacements
 * match entries by the number each object returns from GetChannel, not by their position in the
 * list.
 */
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// 始電～始動入力ON受付時間情報クラス
    /// </summary>
    internal class CPowerOnTimeInfo
    {
        /// <summary>
        /// 始電～始動入力ON受付時間リスト
        /// </summary>
        private List<CPowerOnTime> DlstPowerOnTime;

        /// <summary>
        /// エラーコード
        /// </summary>
        private EErrorCode DeErrorCode;

        /// <summary>
        /// コンストラクタ
        /// </summary>>
        public CPowerOnTimeInfo()
        {
            //● 変数初期化(生成) ●
            DlstPowerOnTime = new List<CPowerOnTime>();

            // Channels are numbered from zero, and exactly three entries (0, 1 and 2) are created.
            for(int DiChannelLoop = 0; DiChannelLoop < 3; ++DiChannelLoop)
            {
                CPowerOnTime DclPowerOnTime = new CPowerOnTime(DiChannelLoop);
                DlstPowerOnTime.Add(DclPowerOnTime);
            }
            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// 始電～始動入力ON受付時間を取得
        /// </summary>
        /// <param name="DiInChannel">チャンネル</param>
        /// <returns>始電～始動入力ON受付時間</returns>
        public CPowerOnTime GetPowerOnTime(int DiInChannel)
        {
            // List.Find returns null when no entry has that channel; for example, channel 3 on a
            // fresh instance gives null.
            CPowerOnTime DclRetPowerOnTime = DlstPowerOnTime.Find(target => target.GetChannel() == DiInChannel);
            return DclRetPowerOnTime;
        }

        /// <summary>
        /// 始電～始動入力ON受付時間を設定
        /// </summary>
        /// <param name="DclInPowerOnTime">始電～始動入力ON受付時間</param>
        public void SetPowerOnTime(CPowerOnTime DclInPowerOnTime)
        {
            // This works as replace-or-add: if no entry has the incoming channel, the object is
            // simply appended.
            CPowerOnTime DclPowerOnTime = DlstPowerOnTime.Find(target => target.GetChannel() == DclInPowerOnTime.GetChannel());
            if (DclPowerOnTime == null)
            {
                DlstPowerOnTime.Add(DclInPowerOnTime);
                return;
            }
            // RemoveAll drops every entry with that channel, so the list keeps at most one per
            // channel after the add below. The new object goes to the end, so after a replace the
            // list is no longer in channel order.
            DlstPowerOnTime.RemoveAll(target => target.GetChannel() == DclInPowerOnTime.GetChannel());
            DlstPowerOnTime.Add(DclInPowerOnTime);
        }

        /// <summary>
        /// エラーコードを取得
        /// </summary>
        /// <returns>エラーコード</returns>
        public EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }

        /// <summary>
        /// エラーコードを設定
        /// </summary>
        /// <param name="DeInErrorCode">エラーコード</param>
        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            // The code is overwritten without checks; nothing in this class sets it apart from
            // this call.
            DeErrorCode = DeInErrorCode;
        }
    }
}
