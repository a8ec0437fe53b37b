/*
 * Runs the COM port setup dialog: it gets a fresh CCommunicationSettingViewModel as its data
 * context, and each button handler closes it through DialogResult. The caller then reads the
 * chosen button and port back from that view model.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

using SDManager2.ViewModels;

namespace SDManager2.View
{
    public partial class CCommunicationSetting : Window
    {
        public static BackgroundWorker m_DclWorker;

        public CCommunicationSetting()
        {
            InitializeComponent();
            // The getters below cast DataContext back to this type, so assigning any other object
            // makes them throw.
            this.DataContext = new CCommunicationSettingViewModel();
        }

        private void OfflineButton_Click(object sender, RoutedEventArgs e)
        {
             // Offline and OK both return true, so DialogResult alone cannot tell them apart.
             this.DialogResult = true;
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
             this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
             this.DialogResult = false;
        }

        public ESelectedButton GetSelectedButton()
        {
             return (this.DataContext as CCommunicationSettingViewModel).SelectedButton;
        }

        public string GetSelectedCOMPortName()
        {
             return (this.DataContext as CCommunicationSettingViewModel).SelectedItem;
        }

    }
}
