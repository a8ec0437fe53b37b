/*
 * Shows switch, sensor, I/O and power status, with its data taken from a static
 * CMainWindowViewModel member.
 */
using System.Windows;
using System.Windows.Controls;

namespace SDManager2.View
{
    public partial class CSttsInfo : UserControl
    {
        public CSttsInfo()
        {
            InitializeComponent();

            this.DataContext = ViewModels.CMainWindowViewModel.DclVmSttsInfo;
        }
    }
}
