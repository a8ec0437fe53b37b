/*
 * Presents and edits the pre-reset settings (function on/off, blocked-count limit, limit time)
 * held in CMainWindowViewModel.DclSettingParameter. Turning the function on is checked against
 * the other functions by CFunctionLimitation; a refused combination is turned back off.
 */
using System.Collections.Generic;
using System.Windows.Input;
using SDManager2.Common;
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using SDManager2.ViewModels.Parameter;

namespace SDManager2.ViewModels
{
    /// <summary>
    /// プリリセット画面の ViewModel
    /// </summary>
    public class CPreResetViewModel : CViewModelBase
    {
        #region プロパティ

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
                this.RaisePropertyChanged("IsUiEnable");
            }
        }

        private bool isPreResetEnable;
        /// <summary>
        /// プリリセット有効
        /// </summary>
        public bool IsPreResetEnable
        {
            get { return this.isPreResetEnable; }
            set
            {
                this.isPreResetEnable = value;
                this.RaisePropertyChanged("IsPreResetEnable");
            }
        }

        private bool isPreResetDisable;
        /// <summary>
        /// プリリセット無効
        /// </summary>
        public bool IsPreResetDisable
        {
            get { return this.isPreResetDisable; }
            set
            {
                this.isPreResetDisable = value;
                this.RaisePropertyChanged("IsPreResetDisable");
            }
        }

        /// <summary>
        /// 遮光回数制限の一覧
        /// </summary>
        public List<string> ListBlockedCntLim { get; private set; }

        private string selectedBlockedCntLim;
        /// <summary>
        /// 選択中の遮光回数制限 (選択で設定に反映する)
        /// </summary>
        public string SelectedBlockedCntLim
        {
            get { return this.selectedBlockedCntLim; }
            set
            {
                this.selectedBlockedCntLim = value;
                if (value != null)
                {
                    CMainWindowViewModel.DclSettingParameter.GetPreReset().SetBlockedCntLim(value);
                }
                this.RaisePropertyChanged("SelectedBlockedCntLim");
            }
        }

        /// <summary>
        /// 制限時間の一覧
        /// </summary>
        public List<string> ListLimTime { get; private set; }

        private string selectedLimTime;
        /// <summary>
        /// 選択中の制限時間 (選択で設定に反映する)
        /// </summary>
        public string SelectedLimTime
        {
            get { return this.selectedLimTime; }
            set
            {
                this.selectedLimTime = value;
                if (value != null)
                {
                    CMainWindowViewModel.DclSettingParameter.GetPreReset().SetLimTime(value);
                }
                this.RaisePropertyChanged("SelectedLimTime");
            }
        }

        #endregion

        #region コマンド

        private ICommand onChangedFunc;
        /// <summary>
        /// 機能の有効/無効切替コマンド
        /// </summary>
        public ICommand OnChangedFunc
        {
            get
            {
                if (this.onChangedFunc == null)
                {
                    this.onChangedFunc = new RelayCommand(this.OnChangedFuncExe);
                }
                return this.onChangedFunc;
            }
        }

        /// <summary>
        /// 選択された有効/無効を設定に反映し、機能の組み合わせを確認する
        /// </summary>
        private void OnChangedFuncExe()
        {
            CPreReset DclPreReset = CMainWindowViewModel.DclSettingParameter.GetPreReset();
            DclPreReset.SetPreResetFunc(this.IsPreResetEnable);

            if (this.IsPreResetEnable)
            {
                CFunctionLimitation DclFunctionLimitation = new CFunctionLimitation();
                if (!DclFunctionLimitation.CheckFunctionLimitation(this.GetType().Name))
                {
                    // 組み合わせ不可なので無効に戻す
                    DclPreReset.SetPreResetFunc(false);
                    this.IsPreResetEnable = false;
                    this.IsPreResetDisable = true;
                }
            }
        }

        #endregion

        #region 初期化

        /// <summary>
        /// 選択肢を作成する (表示値は InitData で読み込む)
        /// </summary>
        public CPreResetViewModel()
        {
            this.ListBlockedCntLim = new List<string>();
            for (int DiCnt = CPreReset.CstrMinBlockedCntLim; DiCnt <= CPreReset.CstrMaxBlockedCntLim; DiCnt++)
            {
                this.ListBlockedCntLim.Add(DiCnt.ToString("D"));
            }

            this.ListLimTime = new List<string>();
            for (int DiTime = CPreReset.CstrMinLimTime; DiTime <= CPreReset.CstrMaxLimTime; DiTime++)
            {
                this.ListLimTime.Add(DiTime.ToString("D"));
            }
        }

        /// <summary>
        /// 設定値を画面に読み込む
        /// </summary>
        public void InitData()
        {
            CPreReset DclPreReset = CMainWindowViewModel.DclSettingParameter.GetPreReset();

            // オフライン、管理者設定、教示中のいずれかで、先頭チャンネルのときのみ操作可
            bool DbEditable = CMainWindowViewModel.DclAppInfo.IsOffline
                || CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.SETTING_ADMIN
                || CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL;
            this.IsUiEnable = DbEditable && CMainWindowViewModel.DclAppInfo.DISelectChannel == 0;

            this.IsPreResetEnable = DclPreReset.GetPreResetFunc();
            this.IsPreResetDisable = !this.IsPreResetEnable;
            this.SelectedBlockedCntLim = DclPreReset.GetBlockedCntLim();
            this.SelectedLimTime = DclPreReset.GetLimTime();
        }

        #endregion
    }
}
