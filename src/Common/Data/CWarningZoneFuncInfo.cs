/*
 * Keeps one warning-zone function object for each channel, together with an error code. The
 * constructor creates entries for channels 0, 1 and 2. Every get and set finds its entry by the
 * number returned from GetChannel, so the position of an entry in the list has no meaning.
 */
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// 警告ゾーン機能情報クラス
    /// </summary>
    internal class CWarningZoneFuncInfo
    {
        /// <summary>
        /// 警告ゾーン機能リスト
        /// </summary>
        private List<CWarningZoneFunc> DlstWarningZoneFunc;

        /// <summary>
        /// エラーコード
        /// </summary>
        private EErrorCode DeErrorCode;

        /// <summary>
        /// コンストラクタ
        /// </summary>>
        public CWarningZoneFuncInfo()
        {
            //● 変数初期化(生成) ●
            DlstWarningZoneFunc = new List<CWarningZoneFunc>();

            // The loop creates exactly three entries, for channels 0, 1 and 2, and each one is
            // built with its own channel number.
            for(int DiChannelLoop = 0; DiChannelLoop < 3; ++DiChannelLoop)
            {
                CWarningZoneFunc DclWarningZoneFunc = new CWarningZoneFunc(DiChannelLoop);
                DlstWarningZoneFunc.Add(DclWarningZoneFunc);
            }
            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// 警告ゾーン機能を取得
        /// </summary>
        /// <param name="DiInChannel">チャンネル</param>
        /// <returns>警告ゾーン機能</returns>
        public CWarningZoneFunc GetWarningZoneFunc(int DiInChannel)
        {
            // A channel with no entry, such as 3 on a fresh instance, makes Find return null
            // instead of throwing.
            CWarningZoneFunc DclRetWarningZoneFunc = DlstWarningZoneFunc.Find(target => target.GetChannel() == DiInChannel);
            return DclRetWarningZoneFunc;
        }

        /// <summary>
        /// 警告ゾーン機能を設定
        /// </summary>
        /// <param name="DclInWarningZoneFunc">警告ゾーン機能</param>
        public void SetWarningZoneFunc(CWarningZoneFunc DclInWarningZoneFunc)
        {
            // If the channel has no entry yet, the incoming object is appended and the method
            // stops here.
            CWarningZoneFunc DclWarningZoneFunc = DlstWarningZoneFunc.Find(target => target.GetChannel() == DclInWarningZoneFunc.GetChannel());
            if (DclWarningZoneFunc == null)
            {
                DlstWarningZoneFunc.Add(DclInWarningZoneFunc);
                return;
            }
            // All entries with the same channel are removed before the new one is added, so
            // duplicates collapse into one. The new entry is always appended at the end.
            DlstWarningZoneFunc.RemoveAll(target => target.GetChannel() == DclInWarningZoneFunc.GetChannel());
            DlstWarningZoneFunc.Add(DclInWarningZoneFunc);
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
            // The error code is stored as given and is not checked against the state of the list.
            DeErrorCode = DeInErrorCode;
        }
    }
}
