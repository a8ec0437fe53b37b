using System.Windows.Controls;

namespace SDManager2.View
{
    /// <summary>
    /// ReducedResolution.xaml에 대한 상호 작용 논리
	/// </summary>
    public partial class CReducedResolution : UserControl
    {
        public CReducedResolution()
        {
            InitializeComponent();
            DataContext = ViewModels.CMainWindowViewModel.DclVmReducedResolution;
        }
    }
}
