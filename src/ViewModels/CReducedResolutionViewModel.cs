/*
 * Presents and edits reduced resolution for the selected channel. The page keeps the choice in
 * CMainWindowViewModel.DbReducedFunc / DstrReducedBeams and records it in the channel's first
 * floating blanking area (mode REDUCED_RESOLUTION over all beams). Turning it on is checked
 * against the other functions by CFunctionLimitation; a refused combination is turned back off.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using SDManager2.Common;
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using SDManager2.ViewModels.Parameter;

namespace SDManager2.ViewModels
{
    /// <summary>
    /// 分解能低減画面の ViewModel
    /// </summary>
    public class CReducedResolutionViewModel : CViewModelBase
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

        private bool isSetFuncEnable;
        /// <summary>
        /// 分解能低減有効
        /// </summary>
        public bool IsSetFuncEnable
        {
            get { return this.isSetFuncEnable; }
            set
            {
                this.isSetFuncEnable = value;
                this.RaisePropertyChanged("IsSetFuncEnable");
            }
        }

        private bool isSetFuncDisable;
        /// <summary>
        /// 分解能低減無効
        /// </summary>
        public bool IsSetFuncDisable
        {
            get { return this.isSetFuncDisable; }
            set
            {
                this.isSetFuncDisable = value;
                this.RaisePropertyChanged("IsSetFuncDisable");
            }
        }

        /// <summary>
        /// 低減光軸数の一覧
        /// </summary>
        public List<string> ListReducedBeams { get; private set; }

        private string selectedReducedBeams;
        /// <summary>
        /// 選択中の低減光軸数 (選択で設定に反映する)
        /// </summary>
        public string SelectedReducedBeams
        {
            get { return this.selectedReducedBeams; }
            set
            {
                this.selectedReducedBeams = value;
                if (value != null)
                {
                    int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                    CMainWindowViewModel.DstrReducedBeams[DiChannel] = value;
                    if (CMainWindowViewModel.DbReducedFunc[DiChannel])
                    {
                        this.RecordFltBlanking(DiChannel);
                    }
                }
                this.RaisePropertyChanged("SelectedReducedBeams");
            }
        }

        #endregion

        #region コマンド

        private ICommand cmd_ChangedFunc;
        /// <summary>
        /// 機能の有効/無効切替コマンド
        /// </summary>
        public ICommand Cmd_ChangedFunc
        {
            get
            {
                if (this.cmd_ChangedFunc == null)
                {
                    this.cmd_ChangedFunc = new RelayCommand(this.Cmd_ChangedFuncExe);
                }
                return this.cmd_ChangedFunc;
            }
        }

        /// <summary>
        /// 選択された有効/無効を反映し、有効にするときは機能の組み合わせを確認する
        /// </summary>
        private void Cmd_ChangedFuncExe()
        {
            int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            CMainWindowViewModel.DbReducedFunc[DiChannel] = this.IsSetFuncEnable;

            if (this.IsSetFuncEnable)
            {
                CFunctionLimitation DclFunctionLimitation = new CFunctionLimitation();
                if (!DclFunctionLimitation.CheckFunctionLimitation(this.GetType().Name))
                {
                    // 組み合わせ不可なので無効に戻す
                    CMainWindowViewModel.DbReducedFunc[DiChannel] = false;
                    this.IsSetFuncEnable = false;
                    this.IsSetFuncDisable = true;
                }
            }

            this.RecordFltBlanking(DiChannel);
        }

        #endregion

        #region 初期化

        /// <summary>
        /// 選択肢を作成する (表示値は InitData で読み込む)
        /// </summary>
        public CReducedResolutionViewModel()
        {
            this.ListReducedBeams = new List<string>();
            for (int DiBeams = Int32.Parse(CFltBlanking.CstrMinBeamsNum); DiBeams <= Int32.Parse(CFltBlanking.CstrExMaxBeamsNum); DiBeams++)
            {
                this.ListReducedBeams.Add(DiBeams.ToString("D"));
            }
        }

        /// <summary>
        /// 選択チャンネルの設定値を画面に読み込む
        /// </summary>
        public void InitData()
        {
            int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;

            // オフライン、管理者設定、教示中のいずれかのときのみ操作可
            this.IsUiEnable = CMainWindowViewModel.DclAppInfo.IsOffline
                || CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.SETTING_ADMIN
                || CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL;

            this.IsSetFuncEnable = CMainWindowViewModel.DbReducedFunc[DiChannel];
            this.IsSetFuncDisable = !this.IsSetFuncEnable;
            this.selectedReducedBeams = CMainWindowViewModel.DstrReducedBeams[DiChannel];
            this.RaisePropertyChanged("SelectedReducedBeams");
        }

        /// <summary>
        /// 分解能低減の選択をチャンネルの先頭フローティングブランキング領域に記録する
        /// </summary>
        /// <param name="DiChannel">チャンネル</param>
        private void RecordFltBlanking(int DiChannel)
        {
            CFltBlanking DclFlt = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(DiChannel);
            if (CMainWindowViewModel.DbReducedFunc[DiChannel])
            {
                // 分解能低減は全光軸が対象
                DclFlt.SetFuncSetting(true);
                DclFlt.SetFuncMode(EFuncMode.REDUCED_RESOLUTION);
                DclFlt.SetBeamsNum(CMainWindowViewModel.DstrReducedBeams[DiChannel]);
                DclFlt.SetLowestLvBeam("1");
                DclFlt.SetHighestLvBeam(CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum.ToString("D"));
            }
            else if (!CMainWindowViewModel.DbFltFunc[DiChannel])
            {
                DclFlt.SetFuncSetting(false);
            }
        }

        #endregion
    }
}
