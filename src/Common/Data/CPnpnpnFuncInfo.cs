/*
 * Wraps one CPnpnpnFunc together with an error code from Setting.EErrorCode. The field starts as a
 * new CPnpnpnFunc holding the static initial type, and the error code starts at NORMAL. Each
 * setter just replaces its field.
 */
namespace SDManager2.Common.Data
{
    /// <summary>
    /// PNP/NPN種別設定(CPnpnpnFunc)のI/Fメソッド
    /// </summary>
    public class CPnpnpnFuncInfo
    {
        /// <summary>
        /// 保有データ
        /// </summary>
        private CPnpnpnFunc DclPnpnpnFunc
            = new CPnpnpnFunc();

        /// <summary>
        /// 動作結果のエラーコード
        /// </summary>
        private Setting.EErrorCode DeErrorCode;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CPnpnpnFuncInfo()
        {
            DeErrorCode = Setting.EErrorCode.NORMAL; 
        }

        /// <summary>
        /// PNP/NPN種別設定の値を参照
        /// </summary>
        /// <returns></returns>
        public CPnpnpnFunc GetPnpnpnFunc()
        {
            // Returns the held instance itself, so any change the caller makes to it also shows
            // here.
            return DclPnpnpnFunc;
        }

        /// <summary>
        /// PNP/NPN種別設定を設定
        /// </summary>
        /// <param name="DclInPnpnpnFunc">設定するPNP/NPN種別設定</param>
        public void SetPnpnpnFunc(CPnpnpnFunc DclInPnpnpnFunc)
        {
            // Stores the reference passed in. Null is accepted and is later returned by
            // GetPnpnpnFunc.
            DclPnpnpnFunc = DclInPnpnpnFunc;              //保有データに設定
        }

        /// <summary>
        /// エラーコードを取得
        /// </summary>
        /// <returns>エラーコード</returns>
        /// <remarks>DB見アクセスにてエラーが発生した際のエラーコードを取得する。</remarks>
        public Setting.EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }

        /// <summary>
        /// 内部エラーコード設定
        /// </summary>
        /// <param name="DeInErrorCode">設定する内部エラーコード</param>
        public void SetErrorCode(Setting.EErrorCode DeInErrorCode)
        {
            DeErrorCode = DeInErrorCode;
        }
    }
}
