/*
 * Keeps one specified-irradiation setting object for each channel, together with an error code.
 * The constructor fills the list with objects for channels 0, 1 and 2. Getting and setting then
 * match entries by the channel each object returns from GetChannel, not by list index.
 */
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// 指定照射設定情報クラス
    /// </summary>
    internal class CSpecifiedBeamSettingInfo
    {
        /// <summary>
        /// 指定照射設定リスト
        /// </summary>
        private List<CSpecifiedBeamSetting> DlstSpecifiedBeamSetting;

        /// <summary>
        /// エラーコード
        /// </summary>
        private EErrorCode DeErrorCode;

        /// <summary>
        /// コンストラクタ
        /// </summary>>
        public CSpecifiedBeamSettingInfo()
        {
            //● 変数初期化(生成) ●
            DlstSpecifiedBeamSetting = new List<CSpecifiedBeamSetting>();

            // Exactly three channels are created, numbered from zero, so channel 0 is the first.
            for(int DiChannelLoop = 0; DiChannelLoop < 3; ++DiChannelLoop)
            {
                CSpecifiedBeamSetting DclSpecifiedBeamSetting = new CSpecifiedBeamSetting(DiChannelLoop);
                DlstSpecifiedBeamSetting.Add(DclSpecifiedBeamSetting);
            }
            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// 指定照射設定を取得
        /// </summary>
        /// <param name="DiInChannel">チャンネル</param>
        /// <returns>指定照射設定</returns>
        public CSpecifiedBeamSetting GetSpecifiedBeamSetting(int DiInChannel)
        {
            // If no entry has the requested channel, Find returns null; for example, asking for
            // channel 5 on a fresh instance returns null, which the caller must handle.
            CSpecifiedBeamSetting DclRetSpecifiedBeamSetting = DlstSpecifiedBeamSetting.Find(target => target.GetChannel() == DiInChannel);
            return DclRetSpecifiedBeamSetting;
        }

        /// <summary>
        /// 指定照射設定を設定
        /// </summary>
        /// <param name="DclInSpecifiedBeamSetting">指定照射設定</param>
        public void SetSpecifiedBeamSetting(CSpecifiedBeamSetting DclInSpecifiedBeamSetting)
        {
            // A new channel is appended straight away. A known channel goes through the
            // remove-then-add steps below.
            CSpecifiedBeamSetting DclSpecifiedBeamSetting = DlstSpecifiedBeamSetting.Find(target => target.GetChannel() == DclInSpecifiedBeamSetting.GetChannel());
            if (DclSpecifiedBeamSetting == null)
            {
                DlstSpecifiedBeamSetting.Add(DclInSpecifiedBeamSetting);
                return;
            }
            // RemoveAll takes out every object with that channel before the new one is added, so
            // at most one entry per channel remains. The new entry lands at the end of the list,
            // so list order no longer matches channel order after a replace.
            DlstSpecifiedBeamSetting.RemoveAll(target => target.GetChannel() == DclInSpecifiedBeamSetting.GetChannel());
            DlstSpecifiedBeamSetting.Add(DclInSpecifiedBeamSetting);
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
            // The error code is kept apart from the list; changing one leaves the other as it was.
            DeErrorCode = DeInErrorCode;
        }
    }
}
