/*
 * Asks whether to exit: each button sets DialogResult, records its choice in DiRes and closes the
 * window, and the caller reads DiRes after ShowDialog returns.
 */
using System.Windows;
using System.Windows.Controls;

using SDManager2.ViewModels;


 namespace SDManager2.View
{
    /// <summary>
    /// Interaction logic for ConfirmExit.xaml
    /// </summary>
    public partial class CConfirmExit : Window
    {
        public const int RES_NONE = 0;
        public const int RES_YES = 1;
        public const int RES_NO = 2;
        public const int RES_CANCEL = 3;

        /// <summary>
        /// This stays RES_NONE (0) when the window closes without a button click, for example from
        /// the title bar.
        /// </summary>
        public int DiRes;
        public CConfirmExit()
            : base()
        {
            InitializeComponent();
        }

        private void OnClickYes(object DclSender, RoutedEventArgs DclEvent)
        {
            DialogResult = true;
            DiRes = RES_YES;
            Close();
        }

        private void OnClickNo(object DclSender, RoutedEventArgs DclEvent)
        {
            // No also returns true, so only DiRes tells Yes from No.
            DialogResult = true;
            DiRes = RES_NO;
            Close();
        }

        private void OnClickCancel(object DclSender, RoutedEventArgs DclEvent)
        {
            DialogResult = false;
            DiRes = RES_CANCEL;
            Close();
        }
    }
}
