/*
 * Builds the About window from its XAML; this constructor sets no label text itself.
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
        }
    }
}
