/*
 * Log information screen that loads its layout and binds to the shared log view model held by the
 * main window view model.
 */
using System.Windows;
using System.Windows.Controls;

using SDManager2.ViewModels;

namespace SDManager2.View
{
    /// <summary>
    /// ログ情報画面
    /// </summary>
    public partial class CLogInfo : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CLogInfo()
        {
            this.InitializeComponent();
            this.DataContext = CMainWindowViewModel.DclVmLogInfo;
        }
    }
}
