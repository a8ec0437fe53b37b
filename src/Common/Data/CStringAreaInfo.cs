/*
 * Keeps one string-area object (serial number, model, software model and version text) for each
 * channel, together with an error code. The constructor creates empty entries for channels 0, 1
 * and 2. Lookups and replacements match by the channel each CStringArea reports at the time of the
 * call.
 */
using SDManager2.Common.Setting;
using System.Collections.Generic;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// 文字列編集用格納情報クラス
    /// </summary>
    internal class CStringAreaInfo
    {
        /// <summary>
        /// 文字列編集用格納リスト
        /// </summary>
        private List<CStringArea> DlstStringArea;

        /// <summary>
        /// エラーコード
        /// </summary>
        private EErrorCode DeErrorCode;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CStringAreaInfo()
        {
            //● 変数初期化(生成) ●
            DlstStringArea = new List<CStringArea>();

            // Each entry starts with empty strings, because the CStringArea constructor sets all
            // four texts to "".
            for(int DiChannelLoop = 0; DiChannelLoop < 3; ++DiChannelLoop)
            {
                CStringArea DclStringArea = new CStringArea(DiChannelLoop);
                DlstStringArea.Add(DclStringArea);
            }
            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// 文字列編集用格納情報を取得
        /// </summary>
        /// <param name="DiInChannel">チャンネル</param>
        /// <returns>文字列編集用格納情報</returns>
        public CStringArea GetStringArea(int DiInChannel)
        {
            // Because CStringArea.SetChannel can change an object's channel after it is stored,
            // Find matches the channel the object has now. If none matches, the result is null.
            CStringArea DclRetStringArea = DlstStringArea.Find(target => target.GetChannel() == DiInChannel);
            return DclRetStringArea;
        }

        /// <summary>
        /// 文字列編集用格納情報を設定
        /// </summary>
        /// <param name="DclInStringArea">文字列編集用格納情報</param>
        public void SetStringArea(CStringArea DclInStringArea)
        {
            // If no entry has the incoming channel, the object is appended and the method returns.
            CStringArea DclStringArea = DlstStringArea.Find(target => target.GetChannel() == DclInStringArea.GetChannel());
            if (DclStringArea == null)
            {
                DlstStringArea.Add(DclInStringArea);
                return;
            }
            // Every entry with that channel is removed before the add, so at most one entry per
            // channel is left. The replacement goes to the end of the list.
            DlstStringArea.RemoveAll(target => target.GetChannel() == DclInStringArea.GetChannel());
            DlstStringArea.Add(DclInStringArea);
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
            DeErrorCode = DeInErrorCode;
        }
    }
}
