/*
 * Runs the login dialog. The constructor lets the admin choice and the password row be used only
 * when the main view model reports an editable mode, and the radio buttons switch the password box
 * on and off. On OK, the password is copied out of the secure box and the sensor is first put into
 * user mode through the shared interface. For admin, the DIP configuration is then read, and admin
 * mode is requested with the password only if the active parameter is not DIP. The final error
 * code picks one warning message. On success the handler stops monitoring and the light workers,
 * resets the parameter view models, flags a data reload for the chosen mode and closes the dialog.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Runtime.InteropServices;
using SDManager2.Common;
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using SDManager2.ViewModels;
using SDManager2.Properties;

namespace SDManager2.View
{
    public partial class CLogin : Window
    {
        /// <summary>
        /// Stays empty until a login succeeds, so a caller sees an empty string after Cancel or a
        /// failed attempt.
        /// </summary>
        public string PassWord { get; private set; }

        public CLogin()
        {
            InitializeComponent();
            this.DataContext = new LoginViewModel();

            // コンフィグ画面のエディットモード判定
            RbnAdmin.IsEnabled        = CMainWindowViewModel.IsEditableMode;
            // The label and box follow the same flag as the admin button, so the password row is
            // disabled whenever admin mode cannot be chosen.
            lblPassword.IsEnabled     = CMainWindowViewModel.IsEditableMode;
            pbxPassword.IsEnabled     = CMainWindowViewModel.IsEditableMode;

            // パスワードをクリアする
            PassWord = "";
        }
        
        // User modeを選んだら、Password入力ボックスをdisableにする。
        private void OnClickRbnOperator(object DclSender, RoutedEventArgs DclEvent)
        {
            pbxPassword.IsEnabled = false;
        }

        // Admin modeを選んだら、Password入力ボックスをenableにする。
        private void OnClickRbnAdmin(object DclSender, RoutedEventArgs DclEvent)
        {
            pbxPassword.IsEnabled = true;
        }

        // OKを押したときの処理
        private void OnClickOk(object DclSender, RoutedEventArgs DclEvent)
        {
            // これ使用後、BSTRポインタのアンマネージドメモリを解放する (戻り値をBSTRポインタのメモリを解放するAPIの引数として使用する)
            IntPtr LrsPassword_Ptr = Marshal.SecureStringToBSTR(pbxPassword.SecurePassword);
            // This managed copy is what goes to SetSensorMode; the BSTR it came from is zeroed and
            // freed at the end of the handler.
            string LrsPassword = Marshal.PtrToStringBSTR(LrsPassword_Ptr);

            // Every branch overwrites this, so only the result of the last step that ran decides
            // the message below.
            EErrorCode   LeErrorCode  = EErrorCode.NO_ERROR;
            ESensorMode  LeSensorMode = ESensorMode.NONE;

            // User modeを選んだ場合
            if (RbnOperator.IsChecked == true)
            {
                LeErrorCode = CMainWindowViewModel.DclIFU.SetSensorMode(ESensorMode.SETTING_USER, CMainWindowViewModel.DclAppInfo.DeSensorMode, "");
                LeSensorMode = ESensorMode.SETTING_USER;
            }
            // Admin modeを選んだ場合
            else
            {
                // いったんUserモードにしてから、Adminモードへ切り替える
                LeErrorCode = CMainWindowViewModel.DclIFU.SetSensorMode(ESensorMode.SETTING_USER, CMainWindowViewModel.DclAppInfo.DeSensorMode, "");
                // If switching to user mode fails here, that error code is kept, the DIP read is
                // skipped, and the generic login error is shown.
                if (LeErrorCode == EErrorCode.NO_ERROR)
                {
                    // DIP SWのセッティングが問題なければ
                    CDipConfigInfo LclDipConfigInfo = CMainWindowViewModel.DclIFU.GetDIPConfig();
                    LeErrorCode = LclDipConfigInfo.GetErrorCode();
                    if (LeErrorCode == EErrorCode.NO_ERROR)
                    {
                        // AdminModeにできるかどうか
                        if (LclDipConfigInfo.GetDipConfig().GetActiveParam() == EDipConfigSetting.DIP)
                        {
                            // This code is checked for separately below so that the DIP-specific
                            // message is shown instead of the generic one.
                            LeErrorCode = EErrorCode.LOGIN_DIP_SETTING_ADMIN_ERROR;
                        }
                        else
                        {
                            LeErrorCode = CMainWindowViewModel.DclIFU.SetSensorMode(ESensorMode.SETTING_ADMIN, CMainWindowViewModel.DclAppInfo.DeSensorMode, LrsPassword);
                            LeSensorMode = ESensorMode.SETTING_ADMIN;
                        }
                    }
                }
            }

            // Only one warning is set per click, and it is chosen from the final error code alone.
            if (LeErrorCode != EErrorCode.NO_ERROR)
            {
                if (LeErrorCode == EErrorCode.LOGIN_DIP_SETTING_ADMIN_ERROR)
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.Login_DIP_Error);
                }
                else
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.Login_Error);
                }
            }
            else
            {

                CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.Login_Ok);

                // モニタリング中なら、モニタリングを停止しておく
                CMainWindowViewModel.DclAppInfo.DbIsMonitoring = false;

                // 表示してるパラメータの内容はリセットしておく
                CMainWindowViewModel.DclVmInterlock.InitData();
                CMainWindowViewModel.DclVmMutOverride.InitData();
                CMainWindowViewModel.DclVmEndCapLamp.InitData();
                CMainWindowViewModel.DclVmReducedResolution.InitData();
                CMainWindowViewModel.DclVmSlowResponse.InitData();
                CMainWindowViewModel.DclVmSttsInfo.InitData();

                // 投光量, 受光量の方も、停止しておく
                CIncidentLighChart.StopWorker();
                // The two chart workers and the two list workers are all stopped, so no live light
                // data runs into the new mode.
                CIncidentLighList.StopWorker();
                CInterferenceLightChart.StopWorker();
                CInterferenceLightList.StopWorker();


                // Reload
                switch (LeSensorMode)
                {
                    // Each case sets a flag that tells the main view model which mode's data to
                    // read again; NONE never reaches here because success always sets a mode.
                    case ESensorMode.SETTING_USER:
                        CMainWindowViewModel.DbWillDataReadUserMode = true;
                        break;

                    case ESensorMode.SETTING_ADMIN:
                        CMainWindowViewModel.DbWillDataReadAdminMode = true;
                        break;
                }

                // This is read only on success, so a failed attempt leaves PassWord as it was.
                PassWord = pbxPassword.Password;

                this.Close();
            }

            // Runs on both the success and failure paths, after Close, so the unmanaged password
            // copy is cleared whenever the handler finishes normally.
            Marshal.ZeroFreeBSTR(LrsPassword_Ptr);
        }

        // Cancelを押したときの処理
        private void OnClickCancel(object DclSender, RoutedEventArgs DclEvent)
        {
            this.Close();
        }

        // Helpを押したときの処理
        private void OnClickHelp(object DclSender, RoutedEventArgs DclEvent)
        {
            System.Diagnostics.Process.Start("http://www.sensor-vendor.example/f3sg-r");
        }

        // パスワード入力制限
        private void pbxPassword_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            CPasswordFunc filter = new CPasswordFunc();
            // A new filter is made for each key press; setting Handled to true stops the key
            // before the PasswordBox gets it, so a rejected key never enters the password.
            if (filter.IsValidKey(e.Key))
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
