/*
 * Login screen view model with an empty constructor.
 */
using SDManager2.Common;
using SDManager2.Common.Setting;

namespace SDManager2.ViewModels
{
    // ログイン認証画面クラス
    class LoginViewModel : CViewModelBase
    {
        public LoginViewModel()
        {
        }
    }
}
