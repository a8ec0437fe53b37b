/*
 * Code-behind for the log history view: it sets the shared log history view model as the data
 * context, then handles double-clicks in the error and warning log grids. A double-click turns the
 * selected entry into a troubleshooting URL and points the embedded browser at it.
 */
using System;
using System.IO.Packaging;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using System.Windows.Xps.Serialization;
using Microsoft.VisualBasic.Devices;
using Microsoft.Win32;
using SDManager2.ViewModels;

namespace SDManager2.View
{
    /// <summary>
    /// H@~y
    /// </summary>
    /// <remarks>
    ///  : Pm CMaintenance.xaml.cs
    /// </remarks>
    public partial class CLogsHistory : UserControl
    {
        public CLogsHistory()
        {
            InitializeComponent();

            // f[^R
            this.DataContext = CMainWindowViewModel.DclVmLogsHistory;
        }

        private void OnMouseDoubleClickErrorLog(object DclSender, System.Windows.Input.MouseButtonEventArgs DclEvent)
        {
            DataGrid DclDg = DclSender as DataGrid;
            // CurrentItem is the grid's current row; if that is not an ErrorLog, the as-cast gives
            // null and the handler does nothing.
            var DclLog = DclDg.CurrentItem as ErrorLog;

            if (DclLog != null)
            {
                // Error entries pass a fixed "00" sub-code, while the warning handler passes the
                // entry's own SubErrCode.
                string DstrUrlHead = CMainWindowViewModel.DclToolSetting.GetTroubleshootingUrl(CMainWindowViewModel.DclToolSetting.GetLangType(), DclLog.ErrCode, "00");

                // new Uri throws UriFormatException if the returned string is not a valid absolute
                // URI.
                browser.Source = new Uri(DstrUrlHead);
            }
        }

        private void OnMouseDoubleClickWarningLog(object DclSender, System.Windows.Input.MouseButtonEventArgs DclEvent)
        {
            DataGrid DclDg = DclSender as DataGrid;
            // Warning rows are read as the same ErrorLog type as error rows.
            var DclLog = DclDg.CurrentItem as ErrorLog;

            if (DclLog != null)
            {
                string DstrUrlHead = CMainWindowViewModel.DclToolSetting.GetTroubleshootingUrl(CMainWindowViewModel.DclToolSetting.GetLangType(), DclLog.ErrCode, DclLog.SubErrCode);

                browser.Source = new Uri(DstrUrlHead);
            }
        }

        private void OnClickBtnSave(object DclSender, RoutedEventArgs DclEvent)
        {
        }
    }
}
