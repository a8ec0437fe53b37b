namespace SDManager2.Common.Data
{
    /// <summary>
    /// 文字列編集用格納クラス
    /// </summary>
    public class CStringArea
    {
        /// <summary>
        /// チャンネル番号
        /// </summary>
        private int DiChannel;

        /// <summary>
        /// シリアル番号
        /// </summary>
        private string DstrSerialNum;

        /// <summary>
        /// 型式
        /// </summary>
        private string DstrForm;

        /// <summary>
        /// ソフト型式
        /// </summary>
        private string DstrSoftModel;

        /// <summary>
        /// ソフトバージョン
        /// </summary>
        private string DstrSoftVer;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="DiInChannel">チャンネル</param>
        public CStringArea(int DiInChannel)
        {
            DiChannel = DiInChannel;
            DstrSerialNum = "";
            DstrForm = "";
            DstrSoftModel = "";
            DstrSoftVer = "";
        }

        /// <summary>
        /// 一致しているか
        /// </summary>
        /// <param name="DclDataObj">比較対象</param>
        /// <returns>一致の有無</returns>
        public bool IsEqual(CStringArea DclDataObj)
        {
            bool DbRet = true;

            try
            {
                //チャンネル
                if (this.DiChannel != DclDataObj.DiChannel)
                {
                    DbRet = false;
                }

                //シリアル番号
                if (!this.DstrSerialNum.Equals(DclDataObj.DstrSerialNum))
                {
                    DbRet = false;
                }

                //型式
                if (!this.DstrForm.Equals(DclDataObj.DstrForm))
                {
                    DbRet = false;
                }

                //ソフト型式
                if (!this.DstrSoftModel.Equals(DclDataObj.DstrSoftModel))
                {
                    DbRet = false;
                }

                //ソフトバージョン
                if (!this.DstrSoftVer.Equals(DclDataObj.DstrSoftVer))
                {
                    DbRet = false;
                }
            }
            catch
            {
                DbRet = false;
            }
            return DbRet;

        }

        /// <summary>
        /// チャンネル番号を取得
        /// </summary>
        /// <returns>チャンネル番号</returns>
        public int GetChannel()
        {
            return DiChannel;
        }

        /// <summary>
        /// チャンネル番号を設定
        /// </summary>
        /// <param name="DiInChannel">チャンネル番号</param>
        public void SetChannel(int DiInChannel)
        {
            DiChannel = DiInChannel;
        }

        /// <summary>
        /// シリアル番号を取得
        /// </summary>
        /// <returns>シリアル番号</returns>
        public string GetSerialNum()
        {
            return DstrSerialNum;
        }

        /// <summary>
        /// シリアル番号を設定
        /// </summary>
        /// <param name="DstrInSerialNum">シリアル番号</param>
        public void SetSerialNum(string DstrInSerialNum)
        {
            DstrSerialNum = DstrInSerialNum;
        }

        /// <summary>
        /// 型式を取得
        /// </summary>
        /// <returns>型式</returns>
        public string GetForm()
        {
            return DstrForm;
        }

        /// <summary>
        /// 型式を設定
        /// </summary>
        /// <param name="DstrInForm">型式</param>
        public void SetForm(string DstrInForm)
        {
            DstrForm = DstrInForm;
        }

        /// <summary>
        /// ソフト型式を取得
        /// </summary>
        /// <returns>ソフト型式</returns>
        public string GetSoftModel()
        {
            return DstrSoftModel;
        }

        /// <summary>
        /// ソフト型式を設定
        /// </summary>
        /// <param name="DstrInSoftModel">ソフト型式</param>
        public void SetSoftModel(string DstrInSoftModel)
        {
            DstrSoftModel = DstrInSoftModel;
        }

        /// <summary>
        /// ソフトバージョンを取得
        /// </summary>
        /// <returns>ソフトバージョン</returns>
        public string GetSoftVer()
        {
            return DstrSoftVer;
        }

        /// <summary>
        /// ソフトバージョンを設定
        /// </summary>
        /// <param name="DstrInSoftVer">ソフトバージョン</param>
        public void SetSoftVer(string DstrInSoftVer)
        {
            DstrSoftVer = DstrInSoftVer;
        }
    }
}
