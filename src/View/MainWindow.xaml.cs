/*
 * The main window: menu, function tree, channel selector, page area, warning messages and status.
 * Its view model (CMainWindowViewModel) does the work; at start it asks for the communication
 * setting, and App shows the window only if that was not cancelled (DbIsRaunch).
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using SDManager2.Common.Setting;
using SDManager2.ViewModels;

namespace SDManager2.View
{
    /// <summary>
    /// メインウィンドウ
    /// </summary>
    public partial class CMainWindow : Window
    {
        /// <summary>
        /// 終了確認済みか
        /// </summary>
        private bool DbExitConfirmed = false;

        /// <summary>
        /// メインウィンドウを作成し, 起動時の通信設定を行う
        /// </summary>
        public CMainWindow()
        {
            InitializeComponent();
            CMainWindowViewModel DclVm = new CMainWindowViewModel();
            this.DataContext = DclVm;
            DclVm.Start();
        }

        private void TreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            CTreeInfoViewModel DclItem = e.NewValue as CTreeInfoViewModel;
            if (DclItem != null && DclItem.DeFuncViewType != EFuncViewType.NONE)
            {
                ((CMainWindowViewModel)this.DataContext).OpenPage(DclItem.DeFuncViewType);
            }
        }

        private void Language_Click(object sender, RoutedEventArgs e)
        {
            ((CMainWindowViewModel)this.DataContext).ChangeLanguage((ELangType)Enum.Parse(typeof(ELangType), (string)((MenuItem)sender).Tag));
        }

        private void Exit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (!this.DbExitConfirmed && this.IsVisible)
            {
                this.DbExitConfirmed = ((CMainWindowViewModel)this.DataContext).ConfirmExit();
                e.Cancel = !this.DbExitConfirmed;
            }
        }
    }
}
