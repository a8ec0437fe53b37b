/*
 * Changes the device administrator password from three password boxes. ChangePassword switches the
 * device to SETTING_ADMIN with the old password, checks that the new entries match and pass
 * CPasswordFunc.IsValidPass, then stores the new one. Each outcome is reported through the shared
 * warning-message view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SDManager2.Common;
using SDManager2.Common.Setting;
using SDManager2.ViewModels;
using SDManager2.Properties;
using System.Runtime.InteropServices;
using System.Windows.Input;

namespace SDManager2.View {
	/// <summary>
	/// PasswordChange.xaml の相互作用ロジック
	/// </summary>
	public partial class CPasswordChange : Window {
		public CPasswordChange() {
			this.InitializeComponent();
		}

		private void OnClickOk(object DclSender, RoutedEventArgs DclEvent) {
			Action action = ChangePassword;
			CMainWindowViewModel.ActionForTeachInModeDelegate(action);
		}

		private void ChangePassword() {
			EErrorCode result;

			// executeFlg turns false at the first failed check and every later step tests it, so
			// one attempt shows at most one warning.
			bool executeFlg = true;

			// 現パスワードをセット
			IntPtr ptrOld = Marshal.SecureStringToBSTR(pbxOldPassword.SecurePassword);
			// The three BSTRs made here are zeroed and freed at the end on every path, including
			// when DclIFU is null.
			var beforePass = Marshal.PtrToStringBSTR(ptrOld);

			// 新パスワードをセット
			IntPtr ptrNew = Marshal.SecureStringToBSTR(pbxNewPassword.SecurePassword);
			var afterPass = Marshal.PtrToStringBSTR(ptrNew);

			// 確認用パスワードをセット
			IntPtr ptrConfirm = Marshal.SecureStringToBSTR(pbxConfirmPassword.SecurePassword);
			var confirmPass = Marshal.PtrToStringBSTR(ptrConfirm);

			if(CMainWindowViewModel.DclIFU != null) {

				// ADMIN状態でないとパスワード変更できないのでADMIN状態にセッティング
				result = CMainWindowViewModel.DclIFU.SetSensorMode(ESensorMode.SETTING_ADMIN, CMainWindowViewModel.DclAppInfo.DeSensorMode, beforePass);
				if(result != EErrorCode.NO_ERR) {
					CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.PWChange_ErrorOld); // 通信エラー
					executeFlg = false; // パスワードの変更失敗
				}

				// 「新パスワード」と「確認パスワード」が違うと、パスワードの変更失敗
				if(executeFlg && afterPass != confirmPass) {
					CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.PWChange_ErrorNew);
					executeFlg = false; // パスワードの変更失敗
				}

				// Newパスワードが規定以下ならパスワードの変更失敗
				if(executeFlg) {
					CPasswordFunc passFunc = new CPasswordFunc();
					// A mismatch and an invalid new password both show PWChange_ErrorNew, so the
					// message does not say which check failed.
					if(passFunc.IsValidPass(afterPass) == false) {
						CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.PWChange_ErrorNew);
						executeFlg = false; // パスワードの変更失敗
					}
				}
				// パスワード変更
				if(executeFlg) {
					// SETTING NEW PASSWORD

					// 管理者モードの設定
					result = CMainWindowViewModel.DclIFU.SetAdminPass(afterPass);
					// EnabledAdminPass is called only when the first DeSensorVer entry is V_11X;
					// otherwise the NO_ERR from SetAdminPass stands.
					if(result == EErrorCode.NO_ERR) {
						// CP-SΣV113以上は、アドミン設定を有効にする
						if(CMainWindowViewModel.DclAppInfo.DeSensorVer[0] == ESensorVer.V_11X) {
							result = CMainWindowViewModel.DclIFU.EnabledAdminPass();
						}
						if(result == EErrorCode.NO_ERR) {
							CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.PWChange_Success);
						} else {
							CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.PWChange_ErrorChange);
						}
						// The dialog closes once SetAdminPass succeeds, even if EnabledAdminPass
						// failed; if SetAdminPass fails, it stays open for another try.
						this.Close();

					} else {
						CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.PWChange_ErrorChange);
					}
				}
			}

			// ===========
			// メモリ解放
			// ===========
			Marshal.ZeroFreeBSTR(ptrOld);
			Marshal.ZeroFreeBSTR(ptrNew);
			Marshal.ZeroFreeBSTR(ptrConfirm);
		}

		private void OnClickCancel(object DclSender, RoutedEventArgs DclEvent) {
			this.Close();
		}

		private void OnClickHelp(object DclSender, RoutedEventArgs DclEvent) {
			System.Diagnostics.Process.Start(@"http://www.vendor.example/f3sg-r");
		}

		/// <summary>
		/// パスワード入力時に入力可能文字のみ入力可であるかを判定
		/// </summary>
		private void password_PreviewKeyDown(object sender, KeyEventArgs e) {
			// Setting Handled to true swallows the key before the PasswordBox gets it, so only
			// keys IsValidKey accepts reach the three boxes.
			CPasswordFunc passFunc = new CPasswordFunc();
			if(passFunc.IsValidKey(e.Key)) {
				e.Handled = false;
			} else {
				e.Handled = true;
			}
		}

	}
}
