/*
 * Shows the choice between normal and slow response time, bound to a view model taken from
 * CMainWindowViewModel.
 */
using System.Windows;
using System.Windows.Controls;

namespace SDManager2.View
{
    public partial class CSlowResponse : UserControl
    {
        public CSlowResponse()
        {
            InitializeComponent();

            this.DataContext = ViewModels.CMainWindowViewModel.DclVmSlowResponse;
        }

    }
}
