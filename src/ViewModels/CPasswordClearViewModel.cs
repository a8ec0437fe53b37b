using System.Windows;
using SDManager2.Common;
using SDManager2.Common.Setting;
using SDManager2.Properties;

namespace SDManager2.ViewModels
{
    /// <summary>
    /// パスワードクリア画面の振る舞いを定義します。
    /// </summary>
    public class CPasswordClearViewModel : CViewModelBase
    {
    }
}
