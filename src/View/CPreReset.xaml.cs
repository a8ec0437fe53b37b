using System.Windows.Controls;

namespace SDManager2.View
{
    /// <summary>
    /// PreReset.xaml에 대한 상호 작용 논리
	/// </summary>
    public partial class CPreReset : UserControl
    {
        public CPreReset()
        {
            InitializeComponent();
            DataContext = ViewModels.CMainWindowViewModel.DclVmPreReset;
        }
    }
}
