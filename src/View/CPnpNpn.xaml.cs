using System.Windows.Controls;

namespace SDManager2.View
{
    /// <summary>
    /// PnpNpn.xaml에 대한 상호 작용 논리
	/// </summary>
    public partial class CPnpNpn : UserControl
    {
        public CPnpNpn()
        {
            InitializeComponent();
            DataContext = ViewModels.CMainWindowViewModel.DclVmPnpNpn;
        }
    }
}
