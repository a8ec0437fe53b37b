/*
 * Restores the factory shipment settings of the selected sensor through
 * CIFU.RecoveryFactoryShipmentStatus. On success the settings read back from the sensors replace
 * CMainWindowViewModel.DclSettingParameter, become the CRC baseline for the next write, and the
 * per-channel floating / reduced resolution choices are taken again from them.
 */
using System.Windows.Input;
using SDManager2.Common;
using SDManager2.Common.Data;
using SDManager2.Common.Setting;

namespace SDManager2.ViewModels
{
    /// <summary>
    /// 設定リカバリ画面の ViewModel
    /// </summary>
    public class CSettingRecoveryViewModel : CViewModelBase
    {
        /// <summary>
        /// Backing field for IsUiEnable; assign it through the property so that bound controls get
        /// the change notification.
        /// </summary>
        private bool isUiEnable;
        /// <summary>
        /// 画面操作可否 (接続中かつ管理者設定モードのみ)
        /// </summary>
        public bool IsUiEnable
        {
            get { return this.isUiEnable; }
            set
            {
                this.isUiEnable = value;
                this.RaisePropertyChanged("IsUiEnable");
            }
        }

        private ICommand cmd_SetRecovery;
        /// <summary>
        /// 工場出荷状態への復帰コマンド
        /// </summary>
        public ICommand Cmd_SetRecovery
        {
            get
            {
                // The command is created on first access and cached, so every binding shares one
                // RelayCommand instance.
                if (this.cmd_SetRecovery == null)
                {
                    this.cmd_SetRecovery = new RelayCommand(this.Cmd_SetRecoveryExe);
                }
                return this.cmd_SetRecovery;
            }
        }

        /// <summary>
        /// 画面の操作可否を決める
        /// </summary>
        public void InitData()
        {
            // All three must hold: online, an interface unit assigned, and the admin setting mode.
            // If any one fails, the bound controls are disabled.
            this.IsUiEnable = !CMainWindowViewModel.DclAppInfo.IsOffline
                && CMainWindowViewModel.DclIFU != null
                && CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.SETTING_ADMIN;
        }

        /// <summary>
        /// 選択チャンネルのセンサを工場出荷状態に戻し、読み直した設定を保持する
        /// </summary>
        private void Cmd_SetRecoveryExe()
        {
            // Any code other than NORMAL gets the communication failure message, whatever the
            // actual error was.
            EErrorCode DeErrorCode = this.RecoverFactoryShipmentStatus();
            if (DeErrorCode == EErrorCode.NORMAL)
            {
                CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_SuccessToRecovery);
                if (CMainWindowViewModel.UpdateUISettingParamDelegate != null)
                {
                    // Refreshes the setting pages from the newly held parameters. This is skipped
                    // when no handler is registered.
                    CMainWindowViewModel.UpdateUISettingParamDelegate(false, 0);
                }
            }
            else
            {
                CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_CommunicationFail);
            }
        }

        /// <summary>
        /// 工場出荷状態への復帰と設定の読み直し
        /// </summary>
        /// <returns>エラーコード</returns>
        public EErrorCode RecoverFactoryShipmentStatus()
        {
            // The connection value is the channel count for both the recovery call and the loop
            // below.
            int DiConnection = CMainWindowViewModel.DclAppInfo.DiConnection;
            // Only the version in element 0 is passed, for every channel.
            CSettingParameterInfo DclInfo = CMainWindowViewModel.DclIFU.RecoveryFactoryShipmentStatus(
                CMainWindowViewModel.DclAppInfo.DISelectChannel, DiConnection, CMainWindowViewModel.DclAppInfo.DeSensorVer[0]);

            // On failure nothing in CMainWindowViewModel is changed, and only the error code is
            // returned.
            EErrorCode DeErrorCode = DclInfo.GetErrorCode();
            if (DeErrorCode == EErrorCode.NORMAL)
            {
                CSettingParameter DclParam = DclInfo.GetSettingParameter();
                CMainWindowViewModel.DclSettingParameter = DclParam;

                // 次回書き込み用の比較元と CRC を読み直した設定にする
                for (int DiChannel = 0; DiChannel < DiConnection; DiChannel++)
                {
                    // Must run for every channel before the single CRC save below.
                    CMainWindowViewModel.DclSettingParameterCtrl.HoldNewData(DclParam, DiChannel);

                    CFltBlanking DclFlt = DclParam.GetFltBlanking_0(DiChannel);
                    // If the setting is on and the mode is REDUCED_RESOLUTION, DbFltFunc is false
                    // and DbReducedFunc is true. If the setting is off, both flags are false.
                    bool DbReduced = DclFlt.GetFuncMode() == EFuncMode.REDUCED_RESOLUTION;
                    CMainWindowViewModel.DbFltFunc[DiChannel] = DclFlt.GetFuncSetting() && !DbReduced;
                    CMainWindowViewModel.DbReducedFunc[DiChannel] = DclFlt.GetFuncSetting() && DbReduced;
                    // Only the beam array that matches the mode is written; the other array keeps
                    // its previous value for that channel.
                    if (DbReduced)
                    {
                        CMainWindowViewModel.DstrReducedBeams[DiChannel] = DclFlt.GetBeamsNum();
                    }
                    else
                    {
                        CMainWindowViewModel.DstrFltBeams[DiChannel] = DclFlt.GetBeamsNum();
                    }
                }
                // Done once after the loop over all channels, so the CRC baseline for the next
                // write covers the recovered settings.
                CMainWindowViewModel.DclSettingParameterCtrl.SaveCRCforReadWrite(DclParam, DiConnection);
            }

            return DeErrorCode;
        }
    }
}
