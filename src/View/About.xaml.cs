/*
 * Builds the About window from its XAML and shows the program's assembly version.
 */
using System.Windows;
using System.Windows.Controls;

namespace SDManager2.View
{
    /// <summary>
    /// Interaction logic for About.xaml
    /// </summary>
    public partial class CAbout : Window 
    {
        public CAbout()
        {
            InitializeComponent();
            lblVersion.Content = "SDManager2 Version " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
        }
    }
}
