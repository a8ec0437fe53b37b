/*
 * Presents and edits the response time selection (normal or slow) held in
 * CMainWindowViewModel.DclSettingParameter. InitData loads the page; the chosen radio button is
 * written by Cmd_SetResponseTime.
 */
using System.Windows.Input;
using SDManager2.Common;
using SDManager2.Common.Setting;

namespace SDManager2.ViewModels
{
    /// <summary>
    /// 応答時間切替画面の ViewModel
    /// </summary>
    public class CSlowResponseViewModel : CViewModelBase
    {
        #region プロパティ

        /// <summary>
        /// Set only by InitData, which decides whether the page's controls may be used.
        /// </summary>
        private bool isUiEnable;
        /// <summary>
        /// 画面操作可否
        /// </summary>
        public bool IsUiEnable
        {
            get { return this.isUiEnable; }
            set
            {
                this.isUiEnable = value;
                // The literal must match the property name exactly, or bound controls keep showing
                // the old value; the other two setters follow the same rule.
                this.RaisePropertyChanged("IsUiEnable");
            }
        }

        private bool isNormal;
        /// <summary>
        /// 通常応答
        /// </summary>
        public bool IsNormal
        {
            get { return this.isNormal; }
            set
            {
                this.isNormal = value;
                this.RaisePropertyChanged("IsNormal");
            }
        }

        private bool isSlow;
        /// <summary>
        /// 低速応答
        /// </summary>
        public bool IsSlow
        {
            get { return this.isSlow; }
            set
            {
                this.isSlow = value;
                this.RaisePropertyChanged("IsSlow");
            }
        }

        #endregion

        #region コマンド

        private ICommand cmd_SetResponseTime;
        /// <summary>
        /// 応答時間設定反映のコマンド
        /// </summary>
        public ICommand Cmd_SetResponseTime
        {
            get
            {
                // Created on the first read and reused afterwards, so every binding gets the same
                // command instance.
                if (this.cmd_SetResponseTime == null)
                {
                    this.cmd_SetResponseTime = new RelayCommand(this.Cmd_SetResponseTimeExe);
                }
                return this.cmd_SetResponseTime;
            }
        }

        /// <summary>
        /// 選択された応答時間を設定値に反映する
        /// </summary>
        private void Cmd_SetResponseTimeExe()
        {
            // Only IsSlow decides the value written: if it is true the result is SLOW whatever
            // IsNormal holds, otherwise NORMAL, so a state with neither flag set saves as normal.
            EResponseTime DeResponseTime = this.IsSlow ? EResponseTime.SLOW : EResponseTime.NORMAL;
            CMainWindowViewModel.DclSettingParameter.GetResponseTimeSelectionSetting().SetResponseTime(DeResponseTime);
        }

        #endregion

        #region 初期化

        /// <summary>
        /// 設定値を画面に読み込む
        /// </summary>
        public void InitData()
        {
            EResponseTime DeResponseTime = CMainWindowViewModel.DclSettingParameter.GetResponseTimeSelectionSetting().GetResponseTime();
            // Any stored value other than SLOW shows as normal, and IsNormal is derived from
            // IsSlow so the two radio flags always start as opposites.
            this.IsSlow = DeResponseTime == EResponseTime.SLOW;
            this.IsNormal = !this.IsSlow;

            // オフライン、管理者設定、教示中のいずれかで、先頭チャンネルのときのみ操作可
            bool DbEditable = CMainWindowViewModel.DclAppInfo.IsOffline
                || CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.SETTING_ADMIN
                || CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL;
            // Both parts must hold: for example, offline with channel 1 selected gives false, and
            // channel 0 selected in a mode outside the three listed also gives false.
            this.IsUiEnable = DbEditable && CMainWindowViewModel.DclAppInfo.DISelectChannel == 0;
        }

        #endregion
    }
}
