using SDManager2.Common;
using SDManager2.Common.Setting;
using SDManager2.Properties;
using System.Windows;

namespace SDManager2.ViewModels
{
    /// <summary>
    /// パスワード変更画面の振る舞いを定義します。
    /// </summary>
    public class CPasswordChangeViewModel : CViewModelBase
    {
    }
}
