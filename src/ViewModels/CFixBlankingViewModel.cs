/*
 * Fixed blanking page: up to three fixed blanking zones per channel. The page edits one zone at a
 * time (zone number list): function on/off, bottom and top beam (by list, by dragging the lines on
 * the chart, or taught from the live incident light), monitoring function and the allowed beams
 * at the lower and upper end. Confirm checks the zones against each other, the warning and muting
 * zones, the other channels and the floating zone, then writes them to
 * CMainWindowViewModel.DclSettingParameter for the selected channel; recover reloads the zones
 * last read from the sensor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using SDManager2.Common;
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using SDManager2.Properties;
using SDManager2.ViewModels.Parameter;

namespace SDManager2.ViewModels
{
    /// <summary>
    /// 固定ブランキング画面の ViewModel
    /// </summary>
    public class CFixBlankingViewModel : CViewModelBase
    {
        /// <summary>
        /// 固定ブランキングエリア数
        /// </summary>
        private const int NUM_OF_FIX_ARIAS = 3;

        #region デリゲート
        /// <summary>
        /// チャート描画
        /// </summary>
        public delegate void DrawGraph();

        /// <summary>
        /// Teach-inエリア取得 ("1": 遮光ビーム)
        /// </summary>
        public delegate List<string> TeachInArea();

        /// <summary>
        /// 初期化更新 (投光量の受信開始)
        /// </summary>
        public delegate void UpdateInit();

        /// <summary>
        /// チャート上の基準線の位置設定
        /// </summary>
        public delegate void SetLineNum(string DstrTopBeam, string DstrBottomBeam);

        /// <summary>
        /// チャートを描画する
        /// </summary>
        public DrawGraph DrawGraphCallBack;

        /// <summary>
        /// ティーチングで遮光したビームを取得する
        /// </summary>
        public TeachInArea GetTeachInAreaCallback;

        /// <summary>
        /// 投光量の受信を開始する
        /// </summary>
        public UpdateInit UpdateInitDelegate = new UpdateInit(() => { });

        /// <summary>
        /// チャート上の基準線を選択ビームに合わせる
        /// </summary>
        public SetLineNum SetLineNumCallback;
        #endregion

        #region フィールド
        /// <summary>
        /// Backing fields for the bound properties below. Each setter raises PropertyChanged with
        /// the property name as a string, so renaming a property also means changing that string.
        /// </summary>
        private bool isUiEnable;
        private bool isOnline;
        private List<string> m_DclListBeams;
        private string selectedGraphBeam;
        private IEnumerable<CGraphViewTypeInfo> _graphViewType;
        private EGraphViewType selectGraphViewType;
        private List<string> m_DclListZoneNum;
        private string fixZoneSelected;
        private bool isFuncEnable;
        private string selectedBottomBeam;
        private string selectedTopBeam;
        /// <summary>
        /// When true, LoadZone also moves the lines on the chart to the loaded zone's beams.
        /// </summary>
        private bool isDesignateChart;
        private IEnumerable<CFixMonFuncSetInfo> _fixMonFunc;
        private EFixMonFuncSetting selectFixMonFunc;
        private IEnumerable<CFixAllowBeamInfo> _allowBeam;
        private EAllowBeamSetting selectUpperAllowBeam;
        private EAllowBeamSetting selectLowerAllowBeam;
        private bool isSetManual;
        private bool isSetTeach;
        /// <summary>
        /// Both commands are created lazily on first access and then reused.
        /// </summary>
        private ICommand recoverStatusCommand;
        private ICommand fixConfirmZone;
        #endregion

        #region プロパティ
        /// <summary>
        /// 入力UI操作Enable
        /// </summary>
        public bool IsUiEnable
        {
            get { return isUiEnable; }
            set
            {
                isUiEnable = value;
                RaisePropertyChanged("IsUiEnable");
            }
        }

        /// <summary>
        /// Online/Offline (オフラインでは復帰できない)
        /// </summary>
        public bool IsOnline
        {
            get { return isOnline; }
            set
            {
                isOnline = value;
                RaisePropertyChanged("IsOnline");
            }
        }

        /// <summary>
        /// ビーム番号リスト
        /// </summary>
        public List<string> ListBeams
        {
            get { return m_DclListBeams; }
            set
            {
                m_DclListBeams = value;
                RaisePropertyChanged("ListBeams");
            }
        }

        /// <summary>
        /// グラフ表示ビーム数
        /// </summary>
        public string SelectedGraphBeam
        {
            get { return selectedGraphBeam; }
            set
            {
                selectedGraphBeam = value;
                RaisePropertyChanged("SelectedGraphBeam");
            }
        }

        /// <summary>
        /// Graph View 設定のタイプ
        /// </summary>
        public IEnumerable<CGraphViewTypeInfo> GraphViewType
        {
            get { return _graphViewType; }
            set
            {
                _graphViewType = value;
                RaisePropertyChanged("GraphViewType");
            }
        }

        /// <summary>
        /// Graph View 設定のタイプ選択 (X軸: ビーム番号 / 長さ)
        /// </summary>
        public EGraphViewType SelectGraphViewType
        {
            get { return selectGraphViewType; }
            set
            {
                selectGraphViewType = value;
                RaisePropertyChanged("SelectGraphViewType");
            }
        }

        /// <summary>
        /// エリア番号リスト ("1"～"3")
        /// </summary>
        public List<string> ListZoneNum
        {
            get { return m_DclListZoneNum; }
            set
            {
                m_DclListZoneNum = value;
                RaisePropertyChanged("ListZoneNum");
            }
        }

        /// <summary>
        /// 編集中のエリア番号 ("1"～"3"、それ以外は未選択)。選択したエリアの設定を表示する
        /// </summary>
        public string FixZoneSelected
        {
            get { return fixZoneSelected; }
            set
            {
                fixZoneSelected = value;
                RaisePropertyChanged("FixZoneSelected");

                // Every set reloads the editing fields from the stored zone of the current
                // channel, even when the same value is set again. A value outside "1".."3", null
                // included, leaves the fields untouched.
                int iZone = GetSelectedZoneIndex();
                if (iZone >= 0)
                {
                    int iChNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
                    LoadZone(GetFixBlanking(iChNum, iZone));
                }
            }
        }

        /// <summary>
        /// 固定ブランキング機能 有効
        /// </summary>
        public bool IsFuncEnable
        {
            get { return isFuncEnable; }
            set
            {
                isFuncEnable = value;
                RaisePropertyChanged("IsFuncEnable");
                // IsFuncDisable is derived from the same field, so both notifications are raised
                // to keep both bindings in step.
                RaisePropertyChanged("IsFuncDisable");
            }
        }

        /// <summary>
        /// 固定ブランキング機能 無効
        /// </summary>
        public bool IsFuncDisable
        {
            get { return !isFuncEnable; }
            // Setting IsFuncDisable goes through IsFuncEnable, so both notifications still fire.
            set { IsFuncEnable = !value; }
        }

        /// <summary>
        /// 現在選択されているビーム番号（下限）
        /// </summary>
        public string SelectedBottomBeam
        {
            get { return selectedBottomBeam; }
            set
            {
                selectedBottomBeam = value;
                RaisePropertyChanged("SelectedBottomBeam");
            }
        }

        /// <summary>
        /// 現在選択されているビーム番号（上限）
        /// </summary>
        public string SelectedTopBeam
        {
            get { return selectedTopBeam; }
            set
            {
                selectedTopBeam = value;
                RaisePropertyChanged("SelectedTopBeam");
            }
        }

        /// <summary>
        /// チャート上でエリアを指定するか
        /// </summary>
        public bool IsDesignateChart
        {
            get { return isDesignateChart; }
            set
            {
                isDesignateChart = value;
                RaisePropertyChanged("IsDesignateChart");
            }
        }

        /// <summary>
        /// モニタリング機能の選択肢
        /// </summary>
        public IEnumerable<CFixMonFuncSetInfo> FixMonFunc
        {
            get { return _fixMonFunc; }
            set
            {
                _fixMonFunc = value;
                RaisePropertyChanged("FixMonFunc");
            }
        }

        /// <summary>
        /// モニタリング機能の選択
        /// </summary>
        public EFixMonFuncSetting SelectFixMonFunc
        {
            get { return selectFixMonFunc; }
            set
            {
                selectFixMonFunc = value;
                RaisePropertyChanged("SelectFixMonFunc");
            }
        }

        /// <summary>
        /// 許容ビーム数の選択肢
        /// </summary>
        public IEnumerable<CFixAllowBeamInfo> AllowBeam
        {
            get { return _allowBeam; }
            set
            {
                _allowBeam = value;
                RaisePropertyChanged("AllowBeam");
            }
        }

        /// <summary>
        /// 上位レベル許容ビーム数の選択
        /// </summary>
        public EAllowBeamSetting SelectUpperAllowBeam
        {
            get { return selectUpperAllowBeam; }
            set
            {
                selectUpperAllowBeam = value;
                RaisePropertyChanged("SelectUpperAllowBeam");
            }
        }

        /// <summary>
        /// 下位レベル許容ビーム数の選択
        /// </summary>
        public EAllowBeamSetting SelectLowerAllowBeam
        {
            get { return selectLowerAllowBeam; }
            set
            {
                selectLowerAllowBeam = value;
                RaisePropertyChanged("SelectLowerAllowBeam");
            }
        }

        /// <summary>
        /// エリア設定: 手動
        /// </summary>
        public bool IsSetManual
        {
            get { return isSetManual; }
            set
            {
                isSetManual = value;
                RaisePropertyChanged("IsSetManual");
            }
        }

        /// <summary>
        /// エリア設定: ティーチング
        /// </summary>
        public bool IsSetTeach
        {
            get { return isSetTeach; }
            set
            {
                isSetTeach = value;
                // The main window is informed through a static delegate before the notification is
                // raised. The constructor sets this property, so the delegate must already be
                // assigned when this view model is created.
                CMainWindowViewModel.UpdateForControlStateDelegate(isSetTeach);
                RaisePropertyChanged("IsSetTeach");
            }
        }

        /// <summary>
        /// 復帰 (センサから読んだ設定に戻す)
        /// </summary>
        public ICommand RecoverStatusCommand
        {
            get
            {
                if (recoverStatusCommand == null)
                {
                    // RecoverStatus ends in InitData, which reselects zone 1.
                    recoverStatusCommand = new RelayCommand(() => this.RecoverStatus());
                }
                return recoverStatusCommand;
            }
        }

        /// <summary>
        /// エリア設定の確定
        /// </summary>
        public ICommand FixConfirmZone
        {
            get
            {
                if (fixConfirmZone == null)
                {
                    fixConfirmZone = new RelayCommand(() => this.FixConfirmZoneExe());
                }
                return fixConfirmZone;
            }
        }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CFixBlankingViewModel()
        {
            // The channel and its beam count come from static state on CMainWindowViewModel, so
            // DclAppInfo and DclSettingParameter must be set up before construction.
            int iChNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int beamNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iChNum).DiBeamsNum;

            GraphViewType = CGraphViewTypeInfo.Create();
            SelectGraphViewType = EGraphViewType.WIDTH_BEAM;
            FixMonFunc = CFixMonFuncSetInfo.Create();
            AllowBeam = CFixAllowBeamInfo.Create();
            ListZoneNum = new List<string>();
            // The zone list becomes "1", "2", "3".
            for (int i = 1; i <= NUM_OF_FIX_ARIAS; i++)
            {
                ListZoneNum.Add(i.ToString("D"));
            }

            // The beam list is built before SelectedGraphBeam is set to the beam count.
            makeShowBeamsList();
            SelectedGraphBeam = beamNum.ToString("D");
            IsSetManual = true;
            IsSetTeach = false;
            // IsDesignateChart is false before FixZoneSelected is set, so LoadZone does not reach
            // SetLineNumCallback, which is still unassigned here.
            IsDesignateChart = false;
            // This is set last, so the editing fields are filled from zone 1 of the selected
            // channel.
            FixZoneSelected = "1";
        }

        #region 外部クラスからの更新処理
        /// <summary>
        /// 画面情報の初期化 (チャンネル変更、ファイルを開いた時など)
        /// </summary>
        public void InitData()
        {
            int iChNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int beamNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iChNum).DiBeamsNum;

            CSensorBasic sbinfo = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iChNum);
            // Editing is allowed offline, or online in teaching-tool or setting-admin mode, and
            // never for a BRASATRO sensor. For example, online in any other mode disables the
            // inputs.
            if (((!CMainWindowViewModel.DclAppInfo.IsOffline) &&
                (CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.TEACHING_TOOL) &&
                (CMainWindowViewModel.DclAppInfo.DeSensorMode != ESensorMode.SETTING_ADMIN)) ||
                (sbinfo.DeSensorSpecial == ESensorSpecial.BRASATRO))
            {
                IsUiEnable = false;
            }
            else
            {
                IsUiEnable = true;
            }

            // Reception of the live incident light starts only in teaching-tool mode, and only
            // when this page is the current view.
            if (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL &&
                CMainWindowViewModel.IsSetCurrentViewDelegate(this.GetType().Name))
            {
                UpdateInitDelegate();
            }

            makeShowBeamsList();
            SelectedGraphBeam = beamNum.ToString("D");
            // Zone 1 is reloaded for the new channel even if it was already selected, because the
            // setter always loads.
            FixZoneSelected = "1";

            if (DrawGraphCallBack != null)
            {
                DrawGraphCallBack();
            }

            IsOnline = !CMainWindowViewModel.DclAppInfo.IsOffline;
        }

        /// <summary>
        /// 翻訳
        /// </summary>
        public void UpdateLangData()
        {
            // The option lists are rebuilt with texts in the new language. Each selection is saved
            // first and restored afterwards, so the chosen values survive the new lists.
            EFixMonFuncSetting enFixMonFunc = SelectFixMonFunc;
            FixMonFunc = CFixMonFuncSetInfo.Create();
            SelectFixMonFunc = enFixMonFunc;

            EAllowBeamSetting enUpper = SelectUpperAllowBeam;
            EAllowBeamSetting enLower = SelectLowerAllowBeam;
            AllowBeam = CFixAllowBeamInfo.Create();
            SelectUpperAllowBeam = enUpper;
            SelectLowerAllowBeam = enLower;

            EGraphViewType enGraphViewType = SelectGraphViewType;
            GraphViewType = CGraphViewTypeInfo.Create();
            SelectGraphViewType = enGraphViewType;

            if (DrawGraphCallBack != null)
            {
                DrawGraphCallBack();
            }
        }

        /// <summary>
        /// 編集中のエリアが設定値から変更されているか
        /// </summary>
        /// <returns>変更されていれば true</returns>
        public bool IsEdit()
        {
            // With no zone selected, nothing counts as edited.
            int iZone = GetSelectedZoneIndex();
            if (iZone < 0)
            {
                return false;
            }
            int iChNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            SDManager2.Common.Data.CFixBlanking clsFix = GetFixBlanking(iChNum, iZone);

            // The beam numbers are compared as text, so "05" against a stored "5" counts as a
            // change.
            return (isFuncEnable != clsFix.GetFuncSetting())
                || (selectFixMonFunc != clsFix.GetFixMonFuncSetting())
                || (selectLowerAllowBeam != clsFix.GetLowerLvAllowBeamSetting())
                || (selectUpperAllowBeam != clsFix.GetUpperLvAllowBeamSetting())
                || !clsFix.GetLowestLvBeam().Equals(selectedBottomBeam)
                || !clsFix.GetHighestLvBeam().Equals(selectedTopBeam);
        }
        #endregion

        #region 処理
        /// <summary>
        /// ビーム番号リストを作成する
        /// </summary>
        private void makeShowBeamsList()
        {
            int iChNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int beamNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iChNum).DiBeamsNum;

            List<string> dclListBeams = new List<string>();
            // The list holds "1" to the beam count; a count of 0 gives an empty list.
            for (int i = 1; i <= beamNum; i++)
            {
                dclListBeams.Add(i.ToString());
            }
            ListBeams = dclListBeams;
        }

        /// <summary>
        /// 編集中のエリア番号 (0～2、未選択は -1)
        /// </summary>
        private int GetSelectedZoneIndex()
        {
            int iZone;
            // "2" gives index 1, while "0", "4", "x" and null all give -1.
            if (int.TryParse(fixZoneSelected, out iZone) && (1 <= iZone) && (iZone <= NUM_OF_FIX_ARIAS))
            {
                return iZone - 1;
            }
            return -1;
        }

        /// <summary>
        /// 固定ブランキングエリアの設定を取得する
        /// </summary>
        private static SDManager2.Common.Data.CFixBlanking GetFixBlanking(int iChNum, int iZone)
        {
            // Any index other than 0 or 1 returns zone 3, so callers must pass 0 to 2 only.
            switch (iZone)
            {
                case 0:
                    return CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(iChNum);
                case 1:
                    return CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(iChNum);
                default:
                    return CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(iChNum);
            }
        }

        /// <summary>
        /// エリアの設定を画面に表示する
        /// </summary>
        private void LoadZone(SDManager2.Common.Data.CFixBlanking clsFix)
        {
            IsFuncEnable = clsFix.GetFuncSetting();
            SelectFixMonFunc = clsFix.GetFixMonFuncSetting();
            SelectLowerAllowBeam = clsFix.GetLowerLvAllowBeamSetting();
            SelectUpperAllowBeam = clsFix.GetUpperLvAllowBeamSetting();
            SelectedBottomBeam = clsFix.GetLowestLvBeam();
            SelectedTopBeam = clsFix.GetHighestLvBeam();

            // The top beam is passed first, matching the delegate's parameter order.
            if (IsDesignateChart && SetLineNumCallback != null)
            {
                SetLineNumCallback(SelectedTopBeam, SelectedBottomBeam);
            }
        }

        /// <summary>
        /// 復帰処理: センサから読んだエリア設定に戻す
        /// </summary>
        private void RecoverStatus()
        {
            int iChNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            // This is the raw text last read from the sensor, kept in CIFUData by the area
            // commands.
            string[] arrDataText = new string[NUM_OF_FIX_ARIAS]
            {
                CIFUData.DstrFixBlanking0[iChNum],
                CIFUData.DstrFixBlanking1[iChNum],
                CIFUData.DstrFixBlanking2[iChNum],
            };

            SDManager2.Common.Data.CFixBlanking[] arrFix = new SDManager2.Common.Data.CFixBlanking[NUM_OF_FIX_ARIAS];
            for (int iZone = 0; iZone < NUM_OF_FIX_ARIAS; iZone++)
            {
                // The zones are rebuilt in temporary objects so they can be checked before the
                // stored settings are touched.
                arrFix[iZone] = new SDManager2.Common.Data.CFixBlanking(iChNum);
                arrFix[iZone].RefreshData(arrDataText[iZone]);
            }

            // The stored zones are restored only if the check passes. The check itself may already
            // have moved the channel's floating zone.
            if (CheckLimitation(arrFix))
            {
                for (int iZone = 0; iZone < NUM_OF_FIX_ARIAS; iZone++)
                {
                    GetFixBlanking(iChNum, iZone).RefreshData(arrDataText[iZone]);
                }

                CFunctionLimitation flLimitation = new CFunctionLimitation();
                // Function limitations for this page are re-evaluated after the stored zones
                // change.
                flLimitation.CheckFunctionLimitation(this.GetType().Name);
            }

            // The screen is refreshed even when the check failed, and shows zone 1 again.
            InitData();
        }

        /// <summary>
        /// エリア設定の確定: 手動は編集中のエリア、ティーチングは遮光したビームの区間をエリア1から順に設定する
        /// </summary>
        private void FixConfirmZoneExe()
        {
            int iChNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int beamNum = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(iChNum).DiBeamsNum;
            int iSelZone = GetSelectedZoneIndex();
            // Without a selected zone, nothing is changed.
            if (iSelZone < 0)
            {
                return;
            }

            // 設定候補 (現在の設定の写し)
            SDManager2.Common.Data.CFixBlanking[] arrFix = new SDManager2.Common.Data.CFixBlanking[NUM_OF_FIX_ARIAS];
            for (int iZone = 0; iZone < NUM_OF_FIX_ARIAS; iZone++)
            {
                arrFix[iZone] = new SDManager2.Common.Data.CFixBlanking(iChNum);
                // Copying through GetDataText and RefreshData keeps edits away from the stored
                // settings until CheckLimitation accepts them.
                arrFix[iZone].RefreshData(GetFixBlanking(iChNum, iZone).GetDataText());
            }

            SDManager2.Common.Data.CFixBlanking clsSel = arrFix[iSelZone];
            // The monitoring and allowed-beam choices go to the selected zone in both manual and
            // teaching mode.
            clsSel.SetFixMonFuncSetting(SelectFixMonFunc);
            clsSel.SetLowerLvAllowBeamSetting(SelectLowerAllowBeam);
            clsSel.SetUpperLvAllowBeamSetting(SelectUpperAllowBeam);

            if (IsSetManual)
            {
                int iBottom;
                int iTop;
                // A beam number that does not parse, or is below 1, becomes 1. For example, bottom
                // "" and top "8" give 1 to 8. There is no upper limit here; CheckLimitation
                // rejects a top beyond the beam count.
                if (!int.TryParse(SelectedBottomBeam, out iBottom) || (iBottom < 1))
                {
                    iBottom = 1;
                }
                if (!int.TryParse(SelectedTopBeam, out iTop) || (iTop < 1))
                {
                    iTop = 1;
                }
                // In manual mode only the selected zone's on/off comes from the screen; the other
                // zones keep their copied values.
                clsSel.SetFuncSetting(IsFuncEnable);
                clsSel.SetLowestLvBeam(iBottom.ToString("D"));
                clsSel.SetHighestLvBeam(iTop.ToString("D"));
            }
            else
            {
                if (GetTeachInAreaCallback == null)
                {
                    return;
                }
                // The list from the callback is copied before it is scanned.
                List<string> listAreaChart = new List<string>(GetTeachInAreaCallback());

                // 遮光したビームの区間 (下から順)
                List<int> lstBottom = new List<int>();
                List<int> lstTop = new List<int>();
                // Each "1" either starts a new run of blocked beams or extends the last one, with
                // 1-based beam numbers. For example, "0","1","1","0","1" gives the runs 2 to 3 and
                // 5 to 5. Entries beyond the beam count are ignored.
                for (int i = 0; i < beamNum && i < listAreaChart.Count; i++)
                {
                    bool bOn = listAreaChart[i] == "1";
                    bool bPrevOn = (i > 0) && (listAreaChart[i - 1] == "1");
                    if (bOn && !bPrevOn)
                    {
                        lstBottom.Add(i + 1);
                        lstTop.Add(i + 1);
                    }
                    else if (bOn)
                    {
                        lstTop[lstTop.Count - 1] = i + 1;
                    }
                }

                // Three zones cannot hold more than three runs, so nothing is changed and a
                // warning is shown.
                if (lstBottom.Count > NUM_OF_FIX_ARIAS)
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Area_Setting_Conflict);
                    return;
                }

                // The runs fill zone 1 upward in order and the remaining zones are switched off,
                // whichever zone is selected.
                for (int iZone = 0; iZone < NUM_OF_FIX_ARIAS; iZone++)
                {
                    if (iZone < lstBottom.Count)
                    {
                        arrFix[iZone].SetFuncSetting(true);
                        arrFix[iZone].SetLowestLvBeam(lstBottom[iZone].ToString("D"));
                        arrFix[iZone].SetHighestLvBeam(lstTop[iZone].ToString("D"));
                    }
                    else
                    {
                        arrFix[iZone].SetFuncSetting(false);
                    }
                }
            }

            // The stored zones change only if all checks pass.
            if (CheckLimitation(arrFix))
            {
                for (int iZone = 0; iZone < NUM_OF_FIX_ARIAS; iZone++)
                {
                    GetFixBlanking(iChNum, iZone).RefreshData(arrFix[iZone].GetDataText());
                }

                CFunctionLimitation flLimitation = new CFunctionLimitation();
                flLimitation.CheckFunctionLimitation(this.GetType().Name);

                // The selected zone is reloaded so the screen shows the stored result, which
                // matters after teaching.
                LoadZone(GetFixBlanking(iChNum, iSelZone));

                if (DrawGraphCallBack != null)
                {
                    DrawGraphCallBack();
                }
            }
        }

        /// <summary>
        /// 制限チェック: 選択チャンネルの固定エリアを arrNewFix にしたときに設定できるか。
        /// 浮遊/Reduced が有効なら浮遊エリアを固定エリア、警告エリアの外に合わせる
        /// </summary>
        /// <param name="arrNewFix">選択チャンネルの固定エリア (3つ)</param>
        /// <returns>設定できれば true</returns>
        private bool CheckLimitation(SDManager2.Common.Data.CFixBlanking[] arrNewFix)
        {
            int iChNum = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int iConnection = CMainWindowViewModel.DclAppInfo.DiConnection;
            // Only channels 0 to DiConnection-1 are looked at, so the selected channel must be
            // below DiConnection.
            int[] arrBeamsNum = new int[iConnection];
            for (int i = 0; i < iConnection; i++)
            {
                arrBeamsNum[i] = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(i).DiBeamsNum;
            }

            // 各チャンネルの有効な固定エリア
            List<CFixZoneBeams>[] lstFixZone = new List<CFixZoneBeams>[iConnection];
            for (int iSensorNo = 0; iSensorNo < iConnection; iSensorNo++)
            {
                lstFixZone[iSensorNo] = new List<CFixZoneBeams>();
                for (int iZone = 0; iZone < NUM_OF_FIX_ARIAS; iZone++)
                {
                    // For the selected channel the candidate zones stand in for the stored ones;
                    // other channels use their stored zones.
                    SDManager2.Common.Data.CFixBlanking clsFix = (iSensorNo == iChNum) ? arrNewFix[iZone] : GetFixBlanking(iSensorNo, iZone);
                    if (!clsFix.GetFuncSetting())
                    {
                        continue;
                    }
                    // int.Parse throws if a stored beam number is not numeric.
                    int iBottom = int.Parse(clsFix.GetLowestLvBeam());
                    int iTop = int.Parse(clsFix.GetHighestLvBeam());
                    // Order and range are validated only for the selected channel. For example,
                    // bottom 5 with top 3 fails, and so does top 20 on a 16-beam channel.
                    if ((iSensorNo == iChNum) && ((iBottom > iTop) || (iTop > arrBeamsNum[iSensorNo])))
                    {
                        CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.Msg_Bottom_Equal_Or_Less_Than_Top);
                        return false;
                    }
                    // The allowed-beam settings are passed as their enum values cast to int.
                    lstFixZone[iSensorNo].Add(new CFixZoneBeams(iBottom, iTop, arrBeamsNum[iSensorNo],
                                                                (int)clsFix.GetLowerLvAllowBeamSetting(),
                                                                (int)clsFix.GetUpperLvAllowBeamSetting()));
                }
            }

            List<CFixZoneBeams> lstOwnFix = lstFixZone[iChNum];
            // A channel with no active zone passes. If floating or reduced blanking is on, a zone
            // adjustment warning is shown and IsFltAdjustment is cleared, but the result is still
            // true.
            if (lstOwnFix.Count == 0)
            {
                // 固定エリアなし: 浮遊・Reduced有効時はZone調整が必要
                if (CMainWindowViewModel.DbFltFunc[iChNum] || CMainWindowViewModel.DbReducedFunc[iChNum])
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Please_Execute_Zone_Ajustment);
                    CMainWindowViewModel.DclAppInfo.IsFltAdjustment = false;
                }
                return true;
            }

            // 固定エリア同士
            for (int i = 0; i < lstOwnFix.Count; i++)
            {
                // 全ビームが許容ビームのエリアは不可
                if (lstOwnFix[i].IsAllAllowanceBeams())
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Fix_All_Allow_Beams);
                    return false;
                }
                // Each pair is checked once (j > i), and overlap is tested before adjacent allowed
                // beams.
                for (int j = i + 1; j < lstOwnFix.Count; j++)
                {
                    if (lstOwnFix[i].IsOverlapping(lstOwnFix[j]))
                    {
                        CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Fix_Zone_Overlapped);
                        return false;
                    }
                    if (lstOwnFix[i].IsAdjacentAllowanceBemas(lstOwnFix[j]))
                    {
                        CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Fix_Adjacent_Allow_Beams);
                        return false;
                    }
                }
            }

            // 警告エリアと重なるか
            CWarningZoneBeams[] arrWarningZone = new CWarningZoneBeams[iConnection];
            // A warning zone is built for every connected channel. Only the selected channel's is
            // used for the overlap test, but all of them count toward the full-coverage test
            // below.
            for (int iSensorNo = 0; iSensorNo < iConnection; iSensorNo++)
            {
                CWarningZoneFunc clsWarn = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(iSensorNo);
                arrWarningZone[iSensorNo] = new CWarningZoneBeams(clsWarn.GetWarningZoneType(), int.Parse(clsWarn.GetWarningZoneBeamNum()), arrBeamsNum[iSensorNo]);
            }
            foreach (CFixZoneBeams clsFixZone in lstOwnFix)
            {
                if (clsFixZone.IsOverlapping(arrWarningZone[iChNum]))
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Fix_Warn_Overlapped);
                    return false;
                }
            }

            // 全チャンネルの全ビームが固定エリア、警告エリアになるのは不可
            bool bAllBeamAreMask = true;
            // The test fails only if every connected channel is fully covered by its warning and
            // fixed zones; one channel with a free beam ends the loop.
            CZoneBeams[] clsAllZoneBeams = new CZoneBeams[iConnection];
            for (int iSensorNo = 0; iSensorNo < iConnection; iSensorNo++)
            {
                clsAllZoneBeams[iSensorNo] = new CZoneBeams(arrBeamsNum[iSensorNo]);
                clsAllZoneBeams[iSensorNo].Merge(arrWarningZone[iSensorNo]);
                foreach (CFixZoneBeams clsFixZone in lstFixZone[iSensorNo])
                {
                    clsAllZoneBeams[iSensorNo].Merge(clsFixZone);
                }
                if (!clsAllZoneBeams[iSensorNo].IsAllBeamsArea())
                {
                    bAllBeamAreMask = false;
                    break;
                }
            }
            if (bAllBeamAreMask)
            {
                CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Fix_Warn_All_Beams);
                return false;
            }

            // Without floating or reduced blanking there is nothing more to check.
            if ((!CMainWindowViewModel.DbFltFunc[iChNum]) && (!CMainWindowViewModel.DbReducedFunc[iChNum]))
            {
                return true;
            }

            // Reduced は全ビームのエリア
            if (CMainWindowViewModel.DbReducedFunc[iChNum])
            {
                // Reduced blanking on this channel cannot coexist with any active fixed zone.
                CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Resolution_All_Beams);
                return false;
            }

            // 浮遊ミューティングは全ビームのエリアなので、Mutingのビーム数が0の場合のみ設定可能
            CMutZoneBeams clsMutingZone = new CMutZoneBeams(CMainWindowViewModel.DclSettingParameter.GetMutZone(iChNum).DlstSettingBeamMutFunc, arrBeamsNum[iChNum]);
            // Floating blanking with muting switched on is allowed only if this channel's muting
            // zone has no beams.
            if (CMainWindowViewModel.DclSettingParameter.GetMutFunc().GetMutSetting() && (!clsMutingZone.IsNonBeamsArea()))
            {
                CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Floating_Muting_All_Beams);
                return false;
            }

            // 警告エリア,固定エリアの和集合の外に浮遊エリアを設定する
            CZoneBeams clsSumWarnFixZone = new CZoneBeams(arrBeamsNum[iChNum]);
            clsSumWarnFixZone.Merge(arrWarningZone[iChNum]);
            foreach (CFixZoneBeams clsFixZone in lstOwnFix)
            {
                clsSumWarnFixZone.Merge(clsFixZone);
            }

            int iEndBeam = 0;
            int iBeginBeam = 0;
            // The free beams must form one contiguous run; IsOffBeamsSequential returns its bounds
            // through the two ref arguments.
            if (!clsSumWarnFixZone.IsOffBeamsSequential(ref iEndBeam, ref iBeginBeam))
            {
                CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Floating_Zone_Discontinusly);
                return false;
            }
            if (iEndBeam <= iBeginBeam)
            {
                CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Area_Setting_Conflict);
                return false;
            }

            SDManager2.Common.Data.CFltBlanking clsFltZone = CMainWindowViewModel.DclSettingParameter.GetFltBlanking_0(iChNum);
            // The floating beam count must not exceed the end minus the begin. For example, with a
            // free run from 4 to 10, a count of 7 exceeds 6 and is rejected.
            if (int.Parse(clsFltZone.GetBeamsNum()) > (iEndBeam - iBeginBeam))
            {
                CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarZone_Flt_Beam_Small_Than_Area_Beam);
                return false;
            }
            // The channel's first floating zone is moved to the free run directly in the stored
            // settings. This happens before the caller stores the fixed zones, including during
            // RecoverStatus.
            clsFltZone.SetHighestLvBeam(iEndBeam.ToString("D"));
            clsFltZone.SetLowestLvBeam(iBeginBeam.ToString("D"));

            return true;
        }
        #endregion
    }
}
