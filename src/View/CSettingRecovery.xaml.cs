/*
 * Shows the recovery setting panel and takes its view model from a static member of
 * CMainWindowViewModel.
 */
using System.Windows;
using System.Windows.Controls;

namespace SDManager2.View
{
    public partial class CSettingRecovery : UserControl
    {
        public CSettingRecovery()
        {
            InitializeComponent();
            
            // Set after InitializeComponent, so the child elements inherit it as their binding
            // source.
            this.DataContext = ViewModels.CMainWindowViewModel.DclVmSettingRecovery;
        }

    }
}
