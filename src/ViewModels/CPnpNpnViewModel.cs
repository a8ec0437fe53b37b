/*
 * Holds a PNP/NPN choice and a UI enable flag for a selection screen, and raises a change
 * notification each time one of them is set. InitData has to run first. It loads the current
 * setting from the shared parameter object on CMainWindowViewModel into IsPnp or IsNpn. It also
 * works out IsUiEnable from the connection state, the sensor mode and the selected channel. Later,
 * the command writes the choice back into that same shared setting, and it reads only IsPnp to
 * decide the value.
 */
using System;

using System.Windows;
using System.Windows.Input;


using SDManager2.Common;
using SDManager2.Common.Setting;

using SDManager2.Properties;
using SDManager2.ViewModels.Parameter;

namespace SDManager2.ViewModels
{
    /// <summary>
    /// PNP/NPN選択画面の振る舞いを定義します。
    /// </summary>
    public class CPnpNpnViewModel : CViewModelBase
    {
        #region プロパティ

        /// <summary>
        /// PNP
        /// </summary>
        private bool isPnp;

        public bool IsPnp
        {
            get
            {
                return isPnp;

            }
            set
            {
                isPnp = value;

                // The string must match the property name exactly, or bound controls will not
                // refresh.
                this.RaisePropertyChanged("IsPnp");
            }
        }

        /// <summary>
        /// NPN
        /// </summary>
        private bool isNpn;

        public bool IsNpn
        {
            get
            {
                return isNpn;

            }
            set
            {
                isNpn = value;

                this.RaisePropertyChanged("IsNpn");
            }
        }




        /// <summary>
        ///  PNP　NPN選択行を UI　操作判定フラグ
        /// </summary>
        private bool isUiEnable;

        public bool IsUiEnable
        {
            get
            {
                return isUiEnable;

            }
            set
            {
                isUiEnable = value;

                this.RaisePropertyChanged("IsUiEnable");
            }
        }


        #endregion


        #region コマンドプロパティ


        /// <summary>
        /// Built on the first read of Cmd_SetPnpNpn and reused after that, so every binding gets
        /// the same RelayCommand instance.
        /// </summary>
        private ICommand cmd_SetPnpNpn;

        /// <summary>
        /// PNP/NPN設定反映のコマンド
        /// </summary>
        public ICommand Cmd_SetPnpNpn
        {
            get
            {
                if (this.cmd_SetPnpNpn == null)
                {
                    this.cmd_SetPnpNpn = new RelayCommand(this.Cmd_SetPnpNpnExe);
                }

                return this.cmd_SetPnpNpn;
            }
        }


        #endregion


        #region 初期化

        /// <summary>
        /// PNP/NPN選択画面を初期化する
        /// </summary>
        public CPnpNpnViewModel()
        {
        }

        #endregion


        #region　実装処理

        /// <summary>
        /// 選択されたPNP/NPNを設定値に反映する
        /// </summary>
        private void Cmd_SetPnpNpnExe()
        {
            // 通常画面の設定値に値を反映する
            EPnpNpnType pnpType = EPnpNpnType.PNPTYPE;

            // Only IsPnp decides the result. When it is false, NPNTYPE is written, whatever IsNpn
            // holds.
            if (IsPnp)
            {
                pnpType = EPnpNpnType.PNPTYPE;
            }
            else
            {
                pnpType = EPnpNpnType.NPNTYPE;
            }

            // Writes into the same shared setting object that InitData reads, so the next InitData
            // call shows this choice.
            CMainWindowViewModel.DclSettingParameter.GetPnpNpnSelectionSetting().SetPnpnpnSetting(pnpType);
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void InitData()
        {
            // PNP　NPN選択行の初期値を設定
            EPnpNpnType pnpType = CMainWindowViewModel.DclSettingParameter.GetPnpNpnSelectionSetting().GetPnpnpnSetting();

            // Any value other than PNPTYPE is shown as NPN. Only one of the two flags is set here,
            // and the other keeps its earlier value.
            if (pnpType.Equals(EPnpNpnType.PNPTYPE))
            {
                IsPnp = true;
            }
            else
            {
                IsNpn = true;
            }

            int nSelectCh = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            // 接続している、かつ 特権IDでログインしていない場合は UI を操作不可とする
            if (!CMainWindowViewModel.DclAppInfo.IsOffline
                && CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.SETTING_ADMIN
                && CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.TEACHING_TOOL)
            {
                IsUiEnable = false;
            }
            else
            {
                // This branch runs only when offline, or when the mode is SETTING_ADMIN or
                // TEACHING_TOOL. Even then, only channel 0 enables the UI. For example, offline
                // with channel 1 selected gives false, and offline with channel 0 gives true.
                if (nSelectCh == 0)
                {
                    IsUiEnable = true;
                }
                else
                {
                    IsUiEnable = false;
                }
            }
        }

        #endregion
    }
}
