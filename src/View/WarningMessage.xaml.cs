/*
 * Shows the warning message and takes its view model from a static member of CMainWindowViewModel.
 */
using System.Windows;
using System.Windows.Controls;

namespace SDManager2.View
{
    /// <summary>
    /// WarningMessage.xaml の相互作用ロジック
    /// </summary>
    public partial class WarningMessage : UserControl
    {
        public WarningMessage()
        {
            InitializeComponent();

            // This is read only once, at construction, so later changes to that member don't reach
            // this view.
            this.DataContext = ViewModels.CMainWindowViewModel.DclVmWarningMessage;
        }

    }
}
