/*
 * Backs a dialog that shows the selected channel's serial number and uses the typed password to
 * clear the admin password, reporting the result through the shared warning-message view model.
 * The constructor reads static state from CMainWindowViewModel once. The OK handler copies the
 * secure password into a plain string for ClearAdminPass and zeroes the unmanaged copy afterwards.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics;
using System.Windows.Interop;

using SDManager2.Common.Data;
using SDManager2.ViewModels;
using SDManager2.Common.Setting;

using System.Security;

using System.Runtime.InteropServices;

using SDManager2.Common;

namespace SDManager2
{
    public partial class CPasswordClear : Window
    {
        public CPasswordClear()
        {
            InitializeComponent();

            // Both null checks leave the receiver box empty when there are no settings or no
            // string area for the selected channel.
            if (CMainWindowViewModel.DclSettingParameter != null)
            {
                CStringArea DclStringArea = CMainWindowViewModel.DclSettingParameter.GetStringArea(CMainWindowViewModel.DclAppInfo.DISelectChannel);

                if (DclStringArea != null)
                {
                    this.tbxReceiver.Text = DclStringArea.GetSerialNum();
                }
            }
        }

        void OnClickOk(object DclSender, RoutedEventArgs DclEvent)
        {
            IntPtr bstr;
            string pass;

            //  SecureString -> Unmanaged string(BSTR)
            bstr = Marshal.SecureStringToBSTR(this.pbxPassword.SecurePassword);

            //  BSTR -> string
            pass = Marshal.PtrToStringBSTR(bstr);

            // When DclIFU is null, nothing is sent and no message is shown, but the BSTR is still
            // freed below and the window stays open.
            if (null != CMainWindowViewModel.DclIFU)
            {
                EErrorCode DecErrorCode = CMainWindowViewModel.DclIFU.ClearAdminPass(pass);

                if (EErrorCode.NoError == DecErrorCode)
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(SDManager2.Properties.Resources.ClearPW_Success);

                    // The dialog closes only after a successful clear, so on failure it stays open
                    // for the password to be retyped.
                    this.Close();
                }
                else
                {
                    // Operation fails
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(SDManager2.Properties.Resources.ClearPW_ErrorClear);
                }
            }
            //  free unmanaged string
            Marshal.ZeroFreeBSTR(bstr);
        }

        void OnClickCancel(object DclSender, RoutedEventArgs DclEvent)
        {
            this.Close();
        }

        void OnClickHelp(object DclSender, RoutedEventArgs DclEvent)
        {
            System.Diagnostics.Process.Start("http://www.manufacturer.example/f3sg-r");
        }

        private void pbxPassword_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            CPasswordFunc clsPw = new CPasswordFunc();

            // Setting Handled to true stops the key before the PasswordBox sees it, so only keys
            // accepted by IsValidKey reach the password.
            if (clsPw.IsValidKey(e.Key))
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }
    }
}
