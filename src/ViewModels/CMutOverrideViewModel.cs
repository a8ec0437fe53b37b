/*
 * Presents and edits the muting and override settings held in
 * CMainWindowViewModel.DclSettingParameter: the muting function and type (CMutFunc, shared by all
 * channels), the muting zone of the selected channel (CMutZone, set by bottom/top beam per zone
 * number, by dragging lines on the chart or by teaching from the live light levels), dynamic
 * muting, the mid-analysis count, override and the time settings T1min..T5. Turning muting or
 * dynamic muting on is checked by CFunctionLimitation and turned back off when refused; a zone
 * that overlaps the channel's warning zone is refused. The view (CMutOverride) gives the callbacks
 * for redrawing, for the taught beam list and for restarting the light polling.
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
    /// ミューティング・オーバーライド画面の ViewModel
    /// </summary>
    public class CMutOverrideViewModel : CViewModelBase
    {
        #region 定数・フィールド

        /// <summary>
        /// ミュートゾーンのビーム設定の要素数
        /// </summary>
        private const int CiZoneListSize = 256;

        /// <summary>
        /// ゾーン毎の下側ビーム ("0" は未設定)
        /// </summary>
        private string[] DstrMutLowerBeam = new string[0];

        /// <summary>
        /// ゾーン毎の上側ビーム ("0" は未設定)
        /// </summary>
        private string[] DstrMutUpperBeam = new string[0];

        /// <summary>
        /// 時間設定の説明図 (ミューティング種別毎、SetPrintImage で受け取る)
        /// </summary>
        private Dictionary<EMutType, object> DdicTimeSetImage = new Dictionary<EMutType, object>();

        #endregion

        #region コールバック

        /// <summary>
        /// グラフ再描画
        /// </summary>
        public delegate void DrawGraph();
        /// <summary>
        /// Starts as null and stays null until the view sets it; each call site in this class
        /// checks for null first, so a missing view only skips the redraw.
        /// </summary>
        public DrawGraph DrawGraphCallBack;

        /// <summary>
        /// 教示した遮光ビーム一覧の取得 ("1" が遮光)
        /// </summary>
        public delegate List<string> TeachInArea();
        /// <summary>
        /// Read only in Cmd_ConfirmZoneExe, and only when IsSetManual is false; its list is indexed
        /// from 0 to the channel's beam count minus 1, so it must hold at least that many entries,
        /// and each entry is copied into the saved zone unchanged.
        /// </summary>
        public TeachInArea GetTeachInAreaCallback;

        /// <summary>
        /// 受光レベル取得の再開
        /// </summary>
        public delegate void UpdateInit();
        /// <summary>
        /// Starts as an empty delegate, so InitData can call it without a null check; a view that
        /// assigns null here would make that call throw.
        /// </summary>
        public UpdateInit UpdateInitDelegate = delegate () { };

        #endregion

        #region 画面状態

        private bool isUiEnable;
        /// <summary>
        /// 画面操作可否 (オフライン、管理者設定、教示中)
        /// </summary>
        public bool IsUiEnable
        {
            get { return this.isUiEnable; }
            set { this.isUiEnable = value; this.RaisePropertyChanged("IsUiEnable"); }
        }

        private bool isPrimary;
        /// <summary>
        /// 全チャンネル共通の設定を操作できるか (先頭チャンネル)
        /// </summary>
        public bool IsPrimary
        {
            get { return this.isPrimary; }
            // IsEditFunc has no backing field and is computed from isPrimary, so this setter also
            // raises its change.
            set { this.isPrimary = value; this.RaisePropertyChanged("IsPrimary"); this.RaisePropertyChanged("IsEditFunc"); }
        }

        /// <summary>
        /// ミューティング有効時に共通設定を操作できるか
        /// </summary>
        public bool IsEditFunc
        {
            // True only on channel 0 (see InitData) with muting turned on; the setters of both
            // inputs raise IsEditFunc so the binding stays current.
            get { return this.isPrimary && this.isSetFuncEnable; }
        }

        private bool isTimeSetView;
        /// <summary>
        /// 時間設定画面の表示中か
        /// </summary>
        public bool IsTimeSetView
        {
            get { return this.isTimeSetView; }
            set
            {
                this.isTimeSetView = value;
                this.RaisePropertyChanged("IsTimeSetView");
                // IsBeamSetView is the negation of this flag, so the two panels are never shown
                // together and both must be notified.
                this.RaisePropertyChanged("IsBeamSetView");
            }
        }

        /// <summary>
        /// ビーム設定画面の表示中か
        /// </summary>
        public bool IsBeamSetView
        {
            get { return !this.isTimeSetView; }
        }

        #endregion

        #region ミューティング機能・種別

        private bool isSetFuncEnable;
        /// <summary>
        /// ミューティング有効
        /// </summary>
        public bool IsSetFuncEnable
        {
            get { return this.isSetFuncEnable; }
            set
            {
                this.isSetFuncEnable = value;
                this.RaisePropertyChanged("IsSetFuncEnable");
                // The radio pair IsSetFuncEnable and IsSetFuncDisable has two separate fields that
                // nothing here ties together; OnChangedFuncExe and InitData set both sides
                // explicitly.
                this.RaisePropertyChanged("IsEditFunc");
            }
        }

        private bool isSetFuncDisable;
        /// <summary>
        /// ミューティング無効
        /// </summary>
        public bool IsSetFuncDisable
        {
            get { return this.isSetFuncDisable; }
            set { this.isSetFuncDisable = value; this.RaisePropertyChanged("IsSetFuncDisable"); }
        }

        private ICommand onChangedFunc;
        /// <summary>
        /// ミューティング有効/無効切替コマンド
        /// </summary>
        public ICommand OnChangedFunc
        {
            get
            {
                if (this.onChangedFunc == null)
                {
                    // Created once and reused, so every binding gets the same command instance.
                    this.onChangedFunc = new RelayCommand(this.OnChangedFuncExe);
                }
                return this.onChangedFunc;
            }
        }

        /// <summary>
        /// ミューティングの有効/無効を反映し、有効にするときは機能の組み合わせを確認する
        /// </summary>
        private void OnChangedFuncExe()
        {
            // The new flag is written to the shared settings before the combination check runs; if
            // the check refuses it, the settings and both radio properties are put back to off,
            // and the graph is redrawn either way.
            CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            DclMutFunc.DbMutSetting = this.IsSetFuncEnable;

            // The check runs only when turning muting on; turning it off is always stored without
            // a check.
            if (this.IsSetFuncEnable && !this.CheckLimitation())
            {
                // 組み合わせ不可なので無効に戻す
                DclMutFunc.DbMutSetting = false;
                this.IsSetFuncEnable = false;
                this.IsSetFuncDisable = true;
            }

            if (this.DrawGraphCallBack != null)
            {
                this.DrawGraphCallBack();
            }
        }

        /// <summary>
        /// ミューティング種別の一覧
        /// </summary>
        public IEnumerable<CMutTypeViewModel> MutTypes { get; private set; }

        private EMutType selectedMutType;
        /// <summary>
        /// 選択中のミューティング種別 (標準はクロス/パラレルとも時間差入力モード1)
        /// </summary>
        public EMutType SelectedMutType
        {
            get { return this.selectedMutType; }
            set
            {
                // The stored field changes even when the value is unchanged. Both standard types
                // fall to the default branch and write the same mode 1, so the settings cannot
                // tell cross from parallel; InitData's reverse mapping depends on this.
                this.selectedMutType = value;
                CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
                switch (value)
                {
                    case EMutType.EXIT_ONLY:
                        DclMutFunc.DeMutOpeMode = EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_2;
                        break;
                    case EMutType.POSITION_DETECTION:
                        DclMutFunc.DeMutOpeMode = EMutOpeMode.SIMULTANEOUS_INPUT_MODE;
                        break;
                    default:
                        DclMutFunc.DeMutOpeMode = EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_1;
                        break;
                }
                this.RaisePropertyChanged("SelectedMutType");
                // The explanatory image is swapped only while the time panel is open;
                // Cmd_ShowTimeSet refreshes it when the panel opens.
                if (this.isTimeSetView)
                {
                    this.ShowTimeSetImage();
                }
            }
        }

        #endregion

        #region グラフ

        /// <summary>
        /// InitData assigns the same list instance to ListBeams and ListZones, so a change made
        /// through one is seen through the other.
        /// </summary>
        private List<string> listBeams;
        /// <summary>
        /// ビーム番号の一覧 (1..ビーム数)
        /// </summary>
        public List<string> ListBeams
        {
            get { return this.listBeams; }
            set { this.listBeams = value; this.RaisePropertyChanged("ListBeams"); }
        }

        /// <summary>
        /// Kept as a string to match the beam list entries; InitData sets it to the full beam
        /// count, for example "16" when the channel has 16 beams.
        /// </summary>
        private string selectedGraphBeam;
        /// <summary>
        /// グラフに表示するビーム数
        /// </summary>
        public string SelectedGraphBeam
        {
            get { return this.selectedGraphBeam; }
            set { this.selectedGraphBeam = value; this.RaisePropertyChanged("SelectedGraphBeam"); }
        }

        /// <summary>
        /// グラフ X 軸の種類の一覧
        /// </summary>
        public IEnumerable<CGraphViewTypeInfo> GraphViewType { get; private set; }

        /// <summary>
        /// The constructor sets this to WIDTH_BEAM, and InitData does not reset it, so the user's
        /// choice survives a reload.
        /// </summary>
        private EGraphViewType selectGraphViewType;
        /// <summary>
        /// 選択中のグラフ X 軸の種類
        /// </summary>
        public EGraphViewType SelectGraphViewType
        {
            get { return this.selectGraphViewType; }
            set { this.selectGraphViewType = value; this.RaisePropertyChanged("SelectGraphViewType"); }
        }

        #endregion

        #region ミュートゾーン

        private bool isSetManual;
        /// <summary>
        /// 手動でゾーンを指定
        /// </summary>
        public bool IsSetManual
        {
            get { return this.isSetManual; }
            set
            {
                // When true, Cmd_ConfirmZoneExe builds the zone from the per-zone bottom and top
                // arrays. When false, it uses the taught list, unless GetTeachInAreaCallback is
                // null, in which case the manual arrays are used anyway.
                this.isSetManual = value;
                this.RaisePropertyChanged("IsSetManual");
            }
        }

        private bool isSetTeach;
        /// <summary>
        /// 教示でゾーンを指定 (教示中は他の操作を止める)
        /// </summary>
        public bool IsSetTeach
        {
            get { return this.isSetTeach; }
            set
            {
                // Every set, including InitData's reset to false, reports the new state to the
                // main window before the change is raised, so other controls are locked or
                // unlocked with it.
                this.isSetTeach = value;
                if (CMainWindowViewModel.UpdateForControlStateDelegate != null)
                {
                    CMainWindowViewModel.UpdateForControlStateDelegate(this.isSetTeach);
                }
                this.RaisePropertyChanged("IsSetTeach");
            }
        }

        /// <summary>
        /// Only stored and reset to false by InitData; nothing else in this class reads it.
        /// </summary>
        private bool isDesignateChart;
        /// <summary>
        /// チャート上の線でゾーンを指定
        /// </summary>
        public bool IsDesignateChart
        {
            get { return this.isDesignateChart; }
            set { this.isDesignateChart = value; this.RaisePropertyChanged("IsDesignateChart"); }
        }

        private List<string> listZones;
        /// <summary>
        /// ゾーン番号の一覧
        /// </summary>
        public List<string> ListZones
        {
            get { return this.listZones; }
            set { this.listZones = value; this.RaisePropertyChanged("ListZones"); }
        }

        private string selectedMuteZone;
        /// <summary>
        /// 選択中のゾーン番号 (選択でそのゾーンの下側/上側ビームを表示する)
        /// </summary>
        public string SelectedMuteZone
        {
            get { return this.selectedMuteZone; }
            set
            {
                // The zone number is stored even when it is invalid. In that case GetZoneIndex
                // gives -1, and bottom and top keep whatever they showed before.
                this.selectedMuteZone = value;
                this.RaisePropertyChanged("SelectedMuteZone");
                int DiZone = this.GetZoneIndex();
                if (DiZone >= 0)
                {
                    // The backing fields are written directly, so the setters' order check, their
                    // warning and their write-back into the arrays do not run for values that are
                    // only being displayed.
                    this.selectedBottomBeam = this.DstrMutLowerBeam[DiZone];
                    this.selectedTopBeam = this.DstrMutUpperBeam[DiZone];
                    this.RaisePropertyChanged("SelectedBottomBeam");
                    this.RaisePropertyChanged("SelectedTopBeam");
                }
            }
        }

        private string selectedBottomBeam;
        /// <summary>
        /// 選択中ゾーンの下側ビーム
        /// </summary>
        public string SelectedBottomBeam
        {
            get { return this.selectedBottomBeam; }
            set
            {
                // If the new bottom is above the top, it is clamped to the top and a warning is
                // shown. For example, with top "5", choosing "8" leaves bottom at "5". A top of
                // "0" counts as unset, so no clamp happens.
                this.selectedBottomBeam = value;
                if (this.IsBottomAboveTop())
                {
                    this.selectedBottomBeam = this.selectedTopBeam;
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.Msg_Bottom_Equal_Or_Less_Than_Top);
                }
                int DiZone = this.GetZoneIndex();
                // A null value, as a combo box sends when its selection is cleared, is not written
                // into the array. The array edit is held only here until Cmd_ConfirmZoneExe saves
                // it; LoadZones discards it.
                if (DiZone >= 0 && this.selectedBottomBeam != null)
                {
                    this.DstrMutLowerBeam[DiZone] = this.selectedBottomBeam;
                }
                this.RaisePropertyChanged("SelectedBottomBeam");
            }
        }

        private string selectedTopBeam;
        /// <summary>
        /// 選択中ゾーンの上側ビーム
        /// </summary>
        public string SelectedTopBeam
        {
            get { return this.selectedTopBeam; }
            set
            {
                // Mirrors SelectedBottomBeam: a top below the bottom is raised to the bottom, for
                // example bottom "6" and new top "2" give top "6", and a warning is shown.
                this.selectedTopBeam = value;
                if (this.IsBottomAboveTop())
                {
                    this.selectedTopBeam = this.selectedBottomBeam;
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.Msg_Bottom_Equal_Or_Less_Than_Top);
                }
                int DiZone = this.GetZoneIndex();
                if (DiZone >= 0 && this.selectedTopBeam != null)
                {
                    this.DstrMutUpperBeam[DiZone] = this.selectedTopBeam;
                }
                this.RaisePropertyChanged("SelectedTopBeam");
            }
        }

        private ICommand cmd_ConfirmZone;
        /// <summary>
        /// ゾーン確定コマンド
        /// </summary>
        public ICommand Cmd_ConfirmZone
        {
            get
            {
                if (this.cmd_ConfirmZone == null)
                {
                    // Created once and reused.
                    this.cmd_ConfirmZone = new RelayCommand(this.Cmd_ConfirmZoneExe);
                }
                return this.cmd_ConfirmZone;
            }
        }

        /// <summary>
        /// 手動指定のゾーン、または教示した遮光ビームを選択チャンネルのミュートゾーンにする。
        /// 警告ゾーンと重なるときは反映しない。
        /// </summary>
        public void Cmd_ConfirmZoneExe()
        {
            // The channel, its beam count and its zone object are read when the command runs, so
            // the zone is applied to the channel selected at that moment.
            int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum;
            CMutZone DclMutZone = CMainWindowViewModel.DclSettingParameter.GetMutZone(DiChannel);

            // センサのビーム数を超える要素は今の設定のまま
            List<string> DlstBeams = new List<string>(DclMutZone.GetSettingBeamMutFunc());
            // Only pads. Afterwards the list has at least CiZoneListSize entries, so any index the
            // loops below can reach exists; a longer list is kept at its full length.
            while (DlstBeams.Count < CiZoneListSize)
            {
                DlstBeams.Add("0");
            }

            // DlstTeach stays null in manual mode or when no teach callback is set; null selects
            // the manual branch below.
            List<string> DlstTeach = null;
            if (!this.IsSetManual && this.GetTeachInAreaCallback != null)
            {
                DlstTeach = this.GetTeachInAreaCallback();
            }

            // Every beam of the channel is first cleared to "0", so beams that no zone or taught
            // entry covers end up off, not left at their old value.
            for (int DiBeam = 0; DiBeam < DiBeams; DiBeam++)
            {
                DlstBeams[DiBeam] = "0";
                if (DlstTeach != null)
                {
                    DlstBeams[DiBeam] = DlstTeach[DiBeam];
                }
            }
            // Each zone whose bottom is above 0 and whose top is at or above the bottom turns on
            // beams bottom through top (1-based). For example, bottom "3" and top "5" set indices
            // 2, 3 and 4. Zones left at "0", or with a top of "0", are skipped, and overlapping
            // zones simply merge.
            if (DlstTeach == null)
            {
                for (int DiZone = 0; DiZone < this.DstrMutLowerBeam.Length; DiZone++)
                {
                    int DiLower;
                    int DiUpper;
                    if (Int32.TryParse(this.DstrMutLowerBeam[DiZone], out DiLower) && Int32.TryParse(this.DstrMutUpperBeam[DiZone], out DiUpper)
                        && DiLower > 0 && DiUpper >= DiLower)
                    {
                        // The DiBeams bound keeps a range that runs past the channel's beams from
                        // touching the entries kept for higher beam numbers.
                        for (int DiBeam = DiLower - 1; DiBeam < DiUpper && DiBeam < DiBeams; DiBeam++)
                        {
                            DlstBeams[DiBeam] = "1";
                        }
                    }
                }
            }

            // 警告ゾーンとの重なりは不可
            CWarningZoneFunc DclWarningZone = CMainWindowViewModel.DclSettingParameter.GetWarningZoneFunc(DiChannel);
            // The overlap test runs only when a warning zone is enabled. Its beam count goes
            // through Int32.Parse, so it must be an integer string, or the command throws.
            if (DclWarningZone.GetWarningZoneType() != EWarningZoneType.DISABLED)
            {
                CWarningZoneBeams DclWarnBeams = new CWarningZoneBeams(DclWarningZone.GetWarningZoneType(),
                    Int32.Parse(DclWarningZone.GetWarningZoneBeamNum()), DiBeams);
                // On overlap the method returns before anything is saved: the stored zone is
                // unchanged, and the zone arrays keep the user's edited values.
                if (DclWarnBeams.IsOverlapping(new CMutZoneBeams(DlstBeams, DiBeams)))
                {
                    CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.WarMess_Muting_Warn_Overlapped);
                    return;
                }
            }

            // After saving, LoadZones rebuilds the arrays from the saved beam list. Merged or
            // reordered ranges are renumbered in beam order, and zone 1 is selected.
            DclMutZone.SetSettingBeamMutFunc(DlstBeams);
            this.LoadZones();

            // The redraw runs only after a successful save; the overlap return above skips it.
            if (this.DrawGraphCallBack != null)
            {
                this.DrawGraphCallBack();
            }
        }

        #endregion

        #region 動的ミューティング

        private bool isDynamicEnable;
        /// <summary>
        /// 動的ミューティング有効
        /// </summary>
        public bool IsDynamicEnable
        {
            get { return this.isDynamicEnable; }
            // Like the muting radio pair, IsDynamicEnable and IsDynamicDisable are kept separately
            // and are set together by OnChangedDynamicExe and InitData.
            set { this.isDynamicEnable = value; this.RaisePropertyChanged("IsDynamicEnable"); }
        }

        private bool isDynamicDisable;
        /// <summary>
        /// 動的ミューティング無効
        /// </summary>
        public bool IsDynamicDisable
        {
            get { return this.isDynamicDisable; }
            set { this.isDynamicDisable = value; this.RaisePropertyChanged("IsDynamicDisable"); }
        }

        private ICommand onChangedDynamic;
        /// <summary>
        /// 動的ミューティング有効/無効切替コマンド
        /// </summary>
        public ICommand OnChangedDynamic
        {
            get
            {
                if (this.onChangedDynamic == null)
                {
                    // Created once and reused.
                    this.onChangedDynamic = new RelayCommand(this.OnChangedDynamicExe);
                }
                return this.onChangedDynamic;
            }
        }

        /// <summary>
        /// 動的ミューティングの有効/無効を反映し、有効にするときは機能の組み合わせを確認する
        /// </summary>
        private void OnChangedDynamicExe()
        {
            CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();
            // Same order as OnChangedFuncExe: the flag is stored first, and a refused check
            // reverts the settings and both radio properties. Unlike muting, no graph redraw
            // follows.
            DclMutFunc.DbDynamicMutFunc = this.IsDynamicEnable;

            if (this.IsDynamicEnable && !this.CheckLimitation())
            {
                DclMutFunc.DbDynamicMutFunc = false;
                this.IsDynamicEnable = false;
                this.IsDynamicDisable = true;
            }
        }

        /// <summary>
        /// 受光レベル測定時間の最小値
        /// </summary>
        public double MeasurementTimeMin
        {
            // The limits are parsed from CMutFunc's string constants on every read, using the
            // current culture.
            get { return Double.Parse(CMutFunc.CstrMinDynamicMutMeasurementTime); }
        }

        /// <summary>
        /// 受光レベル測定時間の最大値
        /// </summary>
        public double MeasurementTimeMax
        {
            get { return Double.Parse(CMutFunc.CstrMaxDynamicMutMeasurementTime); }
        }

        /// <summary>
        /// 受光レベル測定時間 (0.1 秒単位)
        /// </summary>
        public double MeasurementTime
        {
            // The stored string is parsed on every read, so the displayed value always follows the
            // settings, including after InitData. The setter does not clamp to MeasurementTimeMin
            // and MeasurementTimeMax; it stores one decimal place, for example 3 as "3.0".
            get { return Double.Parse(CMainWindowViewModel.DclSettingParameter.GetMutFunc().DstrDynamicMutMeasurementTime); }
            set
            {
                CMainWindowViewModel.DclSettingParameter.GetMutFunc().DstrDynamicMutMeasurementTime = value.ToString("F1");
                this.RaisePropertyChanged("MeasurementTime");
            }
        }

        /// <summary>
        /// 遮光許容本数の一覧
        /// </summary>
        public List<string> ListAllowableBeam { get; private set; }

        /// <summary>
        /// 遮光許容本数
        /// </summary>
        public string SelectedAllowableBeam
        {
            get { return CMainWindowViewModel.DclSettingParameter.GetMutFunc().DstrDynamicMutAllowableBeam; }
            set
            {
                // A null selection is ignored, but the change is still raised, so the control
                // shows the stored value again.
                if (value != null)
                {
                    CMainWindowViewModel.DclSettingParameter.GetMutFunc().DstrDynamicMutAllowableBeam = value;
                }
                this.RaisePropertyChanged("SelectedAllowableBeam");
            }
        }

        #endregion

        #region 途中解析・オーバーライド

        /// <summary>
        /// 途中解析結果カウント有効
        /// </summary>
        public bool IsAnalysisEnable
        {
            // This property has no backing field and reads and writes the shared settings
            // directly, so a new channel or a reload shows up only once InitData raises it.
            get { return CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbAnalysisDataFunc; }
            set
            {
                CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbAnalysisDataFunc = value;
                this.RaisePropertyChanged("IsAnalysisEnable");
                this.RaisePropertyChanged("IsAnalysisDisable");
            }
        }

        /// <summary>
        /// 途中解析結果カウント無効
        /// </summary>
        public bool IsAnalysisDisable
        {
            get { return !this.IsAnalysisEnable; }
            // Writing false here sets IsAnalysisEnable to true, so either radio button of the pair
            // updates the single stored flag.
            set { this.IsAnalysisEnable = !value; }
        }

        /// <summary>
        /// オーバーライド有効
        /// </summary>
        public bool IsOverrideEnable
        {
            // Same pattern as IsAnalysisEnable: the settings flag is the only state, and both
            // radio properties are raised on each change.
            get { return CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbOvrdSetting; }
            set
            {
                CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbOvrdSetting = value;
                this.RaisePropertyChanged("IsOverrideEnable");
                this.RaisePropertyChanged("IsOverrideDisable");
            }
        }

        /// <summary>
        /// オーバーライド無効
        /// </summary>
        public bool IsOverrideDisable
        {
            get { return !this.IsOverrideEnable; }
            // The inverted write keeps the pair consistent through one stored flag.
            set { this.IsOverrideEnable = !value; }
        }

        /// <summary>
        /// オーバーライド制限時間 [s]
        /// </summary>
        public string OverrideTimeLimit
        {
            get { return CMainWindowViewModel.DclSettingParameter.GetMutFunc().DstrOvrdTimeLim; }
            set
            {
                // Whole seconds: a value in range such as "12.7" is truncated to "12". The
                // infinite value is accepted even though it lies outside the range. A rejected
                // input still raises the change below, so the box shows the stored value again.
                this.SetTimeValue(value, CMutFunc.CstrMinOvrdTimeLim, CMutFunc.CstrMaxOvrdTimeLim, "D0",
                    DstrValue => CMainWindowViewModel.DclSettingParameter.GetMutFunc().DstrOvrdTimeLim = DstrValue, CMutFunc.CstrExInfiOvrdTimeLim);
                this.RaisePropertyChanged("OverrideTimeLimit");
            }
        }

        /// <summary>
        /// オーバーライド入力パルス幅 [s]
        /// </summary>
        public string OverrideInputTimeLimit
        {
            get { return CMainWindowViewModel.DclSettingParameter.GetMutFunc().DstrOvrdInputPulseWidth; }
            set
            {
                // Stored with one decimal place, for example "1" becomes "1.0". There is no
                // infinite value, so anything outside the range is rejected with a warning.
                this.SetTimeValue(value, CMutFunc.CstrMinOvrdInputPulseWidth, CMutFunc.CstrMaxOvrdInputPulseWidth, "F1",
                    DstrValue => CMainWindowViewModel.DclSettingParameter.GetMutFunc().DstrOvrdInputPulseWidth = DstrValue);
                this.RaisePropertyChanged("OverrideInputTimeLimit");
            }
        }

        #endregion

        #region 時間設定

        /// <summary>
        /// T1min: ミューティング入力受付時間の下限値 [s]
        /// </summary>
        public string T1Min
        {
            get { return CMainWindowViewModel.DclSettingParameter.GetMutFunc().DstrMutInputTimeLimMin; }
            set
            {
                // In-range values are stored with one decimal place; anything else leaves the
                // setting unchanged and shows the min - max range.
                this.SetTimeValue(value, CMutFunc.CstrMinMutInputTimeLimMin, CMutFunc.CstrMaxMutInputTimeLimMin, "F1",
                    DstrValue => CMainWindowViewModel.DclSettingParameter.GetMutFunc().DstrMutInputTimeLimMin = DstrValue);
                this.RaisePropertyChanged("T1Min");
            }
        }

        /// <summary>
        /// T1max: ミューティング入力受付時間の上限値 [s]
        /// </summary>
        public string T1Max
        {
            get { return CMainWindowViewModel.DclSettingParameter.GetMutFunc().DstrMutInputTimeLimMax; }
            set
            {
                // The upper bound is CMutFunc.CstrExMaxMutInputTimeLimMax, and
                // CstrExInfiMutInputTimeLimMax is also accepted even when it lies outside that
                // bound.
                this.SetTimeValue(value, CMutFunc.CstrMinMutInputTimeLimMax, CMutFunc.CstrExMaxMutInputTimeLimMax, "F1",
                    DstrValue => CMainWindowViewModel.DclSettingParameter.GetMutFunc().DstrMutInputTimeLimMax = DstrValue, CMutFunc.CstrExInfiMutInputTimeLimMax);
                this.RaisePropertyChanged("T1Max");
            }
        }

        /// <summary>
        /// T2: ミューティング継続時間制限値 [s]
        /// </summary>
        public string T2
        {
            get { return CMainWindowViewModel.DclSettingParameter.GetMutFunc().DstrMutTimeLim; }
            set
            {
                // Whole seconds with the "D0" truncation, and the infinite constant is accepted in
                // addition to the range.
                this.SetTimeValue(value, CMutFunc.CstrMinMutTimeLim, CMutFunc.CstrMaxMutTimeLim, "D0",
                    DstrValue => CMainWindowViewModel.DclSettingParameter.GetMutFunc().DstrMutTimeLim = DstrValue, CMutFunc.CstrExInfiMutTimeLim);
                this.RaisePropertyChanged("T2");
            }
        }

        /// <summary>
        /// T3: ミューティング入力受付時間中の途切れの最大許容時間 [s]
        /// </summary>
        public string T3
        {
            get { return CMainWindowViewModel.DclSettingParameter.GetMutFunc().DstrMutInputWaveDistortionMaxTime; }
            set
            {
                // Range checked against CstrExMaxMutInputTimeLimMax, stored with one decimal
                // place, and no infinite value.
                this.SetTimeValue(value, CMutFunc.CstrMinMutInputWaveDistortionMaxTime, CMutFunc.CstrExMaxMutInputWaveDistortionMaxTime, "F1",
                    DstrValue => CMainWindowViewModel.DclSettingParameter.GetMutFunc().DstrMutInputWaveDistortionMaxTime = DstrValue);
                this.RaisePropertyChanged("T3");
            }
        }

        /// <summary>
        /// T4: ミューティング終了確定待機時間 [s]
        /// </summary>
        public string T4
        {
            get { return CMainWindowViewModel.DclSettingParameter.GetMutFunc().DstrMutEndWaitTime; }
            set
            {
                // Range checked against CstrExMaxMutEndWaitTime and stored with one decimal place.
                this.SetTimeValue(value, CMutFunc.CstrMinMutEndWaitTime, CMutFunc.CstrExMaxMutEndWaitTime, "F1",
                    DstrValue => CMainWindowViewModel.DclSettingParameter.GetMutFunc().DstrMutEndWaitTime = DstrValue);
                this.RaisePropertyChanged("T4");
            }
        }

        /// <summary>
        /// T5: L字状ミューティング入力に対するミューティング開始の遅延時間 [s]
        /// </summary>
        public string T5
        {
            get { return CMainWindowViewModel.DclSettingParameter.GetMutFunc().DstrLShapedMutDelayTime; }
            set
            {
                // The lower bound is CMutFunc.CstrCntLShapedMutDelayTime, not a Min constant, and
                // the value is stored with one decimal place.
                this.SetTimeValue(value, CMutFunc.CstrCntLShapedMutDelayTime, CMutFunc.CstrExMaxLShapedMutDelayTime, "F1",
                    DstrValue => CMainWindowViewModel.DclSettingParameter.GetMutFunc().DstrLShapedMutDelayTime = DstrValue);
                this.RaisePropertyChanged("T5");
            }
        }

        private ICommand cmd_ShowTimeSet;
        /// <summary>
        /// 時間設定画面の表示コマンド
        /// </summary>
        public ICommand Cmd_ShowTimeSet
        {
            get
            {
                if (this.cmd_ShowTimeSet == null)
                {
                    // The flag is set before the image is shown; this order also swaps
                    // IsBeamSetView off, and the image for the current type is made visible even
                    // if the type did not change.
                    this.cmd_ShowTimeSet = new RelayCommand(() => { this.IsTimeSetView = true; this.ShowTimeSetImage(); });
                }
                return this.cmd_ShowTimeSet;
            }
        }

        private ICommand cmd_CloseTimeSet;
        /// <summary>
        /// 時間設定画面を閉じるコマンド
        /// </summary>
        public ICommand Cmd_CloseTimeSet
        {
            get
            {
                if (this.cmd_CloseTimeSet == null)
                {
                    // Only flips the flag back; the image visibility is left as it was.
                    this.cmd_CloseTimeSet = new RelayCommand(() => this.IsTimeSetView = false);
                }
                return this.cmd_CloseTimeSet;
            }
        }

        /// <summary>
        /// 時間設定画面の表示中か
        /// </summary>
        /// <returns>表示中なら true</returns>
        public bool IsDisplayedTimeSetSettingView()
        {
            // Reads the backing field, so it agrees with IsTimeSetView.
            return this.isTimeSetView;
        }

        /// <summary>
        /// 時間設定の説明図を受け取る
        /// </summary>
        public void SetPrintImage(System.Windows.Controls.Grid DclStd1, System.Windows.Controls.Grid DclStd2,
                                  System.Windows.Controls.Grid DclPosition, System.Windows.Controls.Grid DclExitOnly)
        {
            // The grids are stored as object and cast back to Grid in ShowTimeSetImage, so only
            // Grids may be placed here. Until this is called the dictionary is empty and
            // ShowTimeSetImage changes nothing; a second call replaces all four entries.
            this.DdicTimeSetImage[EMutType.STANDARD_1_CLOSS] = DclStd1;
            this.DdicTimeSetImage[EMutType.STANDARD_2_PARALLEL] = DclStd2;
            this.DdicTimeSetImage[EMutType.POSITION_DETECTION] = DclPosition;
            this.DdicTimeSetImage[EMutType.EXIT_ONLY] = DclExitOnly;
        }

        /// <summary>
        /// 選択中のミューティング種別の説明図だけを表示する
        /// </summary>
        private void ShowTimeSetImage()
        {
            // Each stored grid is made Visible if its key is the selected type and Collapsed
            // otherwise, so once all four are set, exactly one picture shows.
            foreach (KeyValuePair<EMutType, object> DclImage in this.DdicTimeSetImage)
            {
                ((System.Windows.Controls.Grid)DclImage.Value).Visibility =
                    (DclImage.Key == this.selectedMutType) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            }
        }

        #endregion

        #region 状態の復元

        private ICommand recoverStatusCommand;
        /// <summary>
        /// 読込時の設定に戻すコマンド
        /// </summary>
        public ICommand RecoverStatusCommand
        {
            get
            {
                if (this.recoverStatusCommand == null)
                {
                    // Created once and reused.
                    this.recoverStatusCommand = new RelayCommand(this.RecoverStatus);
                }
                return this.recoverStatusCommand;
            }
        }

        /// <summary>
        /// ミューティング設定と選択チャンネルのミュートゾーンを読込時の値に戻す
        /// </summary>
        private void RecoverStatus()
        {
            // Only the muting function and the selected channel's zone are restored from CIFUData;
            // the zones of other channels are left as edited.
            int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            CMainWindowViewModel.DclSettingParameter.GetMutFunc().RefreshData(CIFUData.DstrMutFunc);
            CMainWindowViewModel.DclSettingParameter.GetMutZone(DiChannel).RefreshData(CIFUData.DstrMutZone[DiChannel]);
            // InitData then rereads everything into the screen, including the zone arrays and the
            // radio pairs.
            this.InitData();
        }

        #endregion

        #region 初期化

        /// <summary>
        /// 選択肢を作成する (表示値は InitData で読み込む)
        /// </summary>
        public CMutOverrideViewModel()
        {
            // The option lists are built once here and are not rebuilt by InitData.
            this.MutTypes = new List<CMutTypeViewModel>(CMutTypeViewModel.Create());
            this.GraphViewType = new List<CGraphViewTypeInfo>(CGraphViewTypeInfo.Create());
            this.selectGraphViewType = EGraphViewType.WIDTH_BEAM;
            // The default type is set through the field, so the setter does not write an operating
            // mode into the settings while the view model is being constructed.
            this.selectedMutType = EMutType.STANDARD_1_CLOSS;

            this.ListAllowableBeam = new List<string>();
            // One string per integer from the minimum to CstrExMaxDynamicMutAllowableBeam, both
            // inclusive; for example, bounds 1 and 3 give "1", "2" and "3".
            for (int DiBeam = Int32.Parse(CMutFunc.CstrMinDynamicMutAllowableBeam); DiBeam <= Int32.Parse(CMutFunc.CstrExMaxDynamicMutAllowableBeam); DiBeam++)
            {
                this.ListAllowableBeam.Add(DiBeam.ToString("D"));
            }

            // Set through the field, so no change is raised and the main window is not told about
            // teach state during construction.
            this.isSetManual = true;
        }

        /// <summary>
        /// 選択チャンネルの設定値を画面に読み込む
        /// </summary>
        public void InitData()
        {
            int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum;
            CMutFunc DclMutFunc = CMainWindowViewModel.DclSettingParameter.GetMutFunc();

            // Editing is allowed offline, or online in admin setting mode or in teaching tool
            // mode.
            this.IsUiEnable = CMainWindowViewModel.DclAppInfo.IsOffline
                || CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.SETTING_ADMIN
                || CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL;
            // Only channel 0 may edit the settings shared by all channels, which also feeds
            // IsEditFunc.
            this.IsPrimary = DiChannel == 0;

            // Goes through the setters, so IsEditFunc is raised as well.
            this.IsSetFuncEnable = DclMutFunc.DbMutSetting;
            this.IsSetFuncDisable = !this.IsSetFuncEnable;

            // 標準 (時間差入力モード1) はクロス/パラレルを区別しないので選択中の方を残す
            switch (DclMutFunc.DeMutOpeMode)
            {
                case EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_2:
                    // Written to the field and not the setter, so the setter's mapping does not
                    // run and rewrite DeMutOpeMode while the settings are only being read.
                    this.selectedMutType = EMutType.EXIT_ONLY;
                    break;
                case EMutOpeMode.SIMULTANEOUS_INPUT_MODE:
                    this.selectedMutType = EMutType.POSITION_DETECTION;
                    break;
                default:
                    // The instance keeps its previous selection, so a parallel choice survives a
                    // reload; any other earlier type, including exit-only or position detection,
                    // becomes cross.
                    if (this.selectedMutType != EMutType.STANDARD_2_PARALLEL)
                    {
                        this.selectedMutType = EMutType.STANDARD_1_CLOSS;
                    }
                    break;
            }
            // Raised directly, so the time-set image is not refreshed here; IsTimeSetView is set
            // to false a few steps below anyway.
            this.RaisePropertyChanged("SelectedMutType");

            this.IsDynamicEnable = DclMutFunc.DbDynamicMutFunc;
            this.IsDynamicDisable = !this.IsDynamicEnable;

            // 値を直接読む項目の表示を更新
            foreach (string DstrName in new[] { "MeasurementTime", "SelectedAllowableBeam", "IsAnalysisEnable", "IsAnalysisDisable",
                                                "IsOverrideEnable", "IsOverrideDisable", "OverrideTimeLimit", "OverrideInputTimeLimit",
                                                "T1Min", "T1Max", "T2", "T3", "T4", "T5" })
            {
                this.RaisePropertyChanged(DstrName);
            }

            // Builds "1" through the beam count, for example "1", "2", "3", "4" for 4 beams. With
            // 0 beams the lists are empty and SelectedGraphBeam becomes "0".
            List<string> DlstBeams = new List<string>();
            for (int DiBeam = 1; DiBeam <= DiBeams; DiBeam++)
            {
                DlstBeams.Add(DiBeam.ToString("D"));
            }
            this.ListBeams = DlstBeams;
            // There are as many zone numbers as beams, which also bounds LoadZones' arrays, since
            // a zone needs at least one beam.
            this.ListZones = DlstBeams;
            this.SelectedGraphBeam = DiBeams.ToString("D");

            // Resets the zone editing mode to manual with no teaching; setting IsSetTeach to false
            // also tells the main window to release the controls.
            this.IsDesignateChart = false;
            this.IsSetManual = true;
            this.IsSetTeach = false;
            this.IsTimeSetView = false;
            // ListZones is set before LoadZones, so the "1" that LoadZones selects already exists
            // in the list.
            this.LoadZones();

            // Polling restarts only in teaching tool mode and only when the main window says this
            // view is current, matched by this class's type name. The null test comes first, so
            // the delegate is never called while it is null.
            if (CMainWindowViewModel.DclAppInfo.DeSensorMode == ESensorMode.TEACHING_TOOL
                && CMainWindowViewModel.IsSetCurrentViewDelegate != null
                && CMainWindowViewModel.IsSetCurrentViewDelegate(this.GetType().Name))
            {
                this.UpdateInitDelegate();
            }

            if (this.DrawGraphCallBack != null)
            {
                this.DrawGraphCallBack();
            }
        }

        #endregion

        #region 内部処理

        /// <summary>
        /// 選択チャンネルのミュートゾーンを連続したビームの範囲 (ゾーン) に分けて読み込み、
        /// 先頭ゾーンを選択する
        /// </summary>
        private void LoadZones()
        {
            // The zone is read from the settings as saved, so unsaved edits in the arrays are
            // dropped when the arrays are replaced below.
            int DiChannel = CMainWindowViewModel.DclAppInfo.DISelectChannel;
            int DiBeams = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(DiChannel).DiBeamsNum;
            List<string> DlstSetting = CMainWindowViewModel.DclSettingParameter.GetMutZone(DiChannel).GetSettingBeamMutFunc();

            // The arrays are resized to the beam count and filled with "0", meaning unset, so
            // zones past the last range read as unset.
            this.DstrMutLowerBeam = new string[DiBeams];
            this.DstrMutUpperBeam = new string[DiBeams];
            for (int DiZone = 0; DiZone < DiBeams; DiZone++)
            {
                this.DstrMutLowerBeam[DiZone] = "0";
                this.DstrMutUpperBeam[DiZone] = "0";
            }

            // Each run of consecutive "1" entries becomes one zone, numbered in beam order. For
            // example, "0,1,1,0,1" over 5 beams gives zone 1 as 2 to 3 and zone 2 as 5 to 5.
            int DiCount = 0;
            bool DbInZone = false;
            // Bounded by both the beam count and the list length, so a short list leaves the
            // remaining beams out of every zone.
            for (int DiBeam = 0; DiBeam < DiBeams && DiBeam < DlstSetting.Count; DiBeam++)
            {
                if (DlstSetting[DiBeam] == "1")
                {
                    if (!DbInZone)
                    {
                        this.DstrMutLowerBeam[DiCount] = (DiBeam + 1).ToString("D");
                        DbInZone = true;
                    }
                    // The top is overwritten on each "1" in the run, so it ends at the run's last
                    // beam.
                    this.DstrMutUpperBeam[DiCount] = (DiBeam + 1).ToString("D");
                }
                else if (DbInZone)
                {
                    // Any entry other than "1" ends the run; a run that reaches the last beam is
                    // still closed, because the loop just ends.
                    DbInZone = false;
                    DiCount++;
                }
            }

            // Selecting through the setter copies zone 1's pair into the bottom and top boxes.
            // With 0 beams, GetZoneIndex returns -1 and the boxes keep their old values.
            this.SelectedMuteZone = "1";
        }

        /// <summary>
        /// 選択中のゾーン番号の配列位置 (無効なら -1)
        /// </summary>
        private int GetZoneIndex()
        {
            int DiZone;
            // Turns the 1-based zone text into an array index, for example "3" into 2. Null,
            // non-numeric, 0 and numbers past the array length give -1; before the first LoadZones
            // the arrays are empty, so every value gives -1.
            if (Int32.TryParse(this.selectedMuteZone, out DiZone) && DiZone >= 1 && DiZone <= this.DstrMutLowerBeam.Length)
            {
                return DiZone - 1;
            }
            return -1;
        }

        /// <summary>
        /// 下側ビームが上側ビームより上か (どちらかが未設定なら false)
        /// </summary>
        private bool IsBottomAboveTop()
        {
            int DiBottom;
            int DiTop;
            // "0" or non-numeric text on either side counts as unset, so no clamp is applied. For
            // example, bottom "7" and top "4" give true, while bottom "7" and top "0" give false.
            return Int32.TryParse(this.selectedBottomBeam, out DiBottom) && Int32.TryParse(this.selectedTopBeam, out DiTop)
                && DiBottom > 0 && DiTop > 0 && DiBottom > DiTop;
        }

        /// <summary>
        /// 時間の入力値を範囲内なら書式を整えて設定し、範囲外なら範囲を知らせて設定しない
        /// </summary>
        /// <param name="DstrValue">入力値</param>
        /// <param name="DstrMin">最小値</param>
        /// <param name="DstrMax">最大値</param>
        /// <param name="DstrFormat">書式 (整数は D0、0.1 秒単位は F1)</param>
        /// <param name="DclSet">設定先</param>
        /// <param name="DstrInfinite">範囲外でも設定できる無限の値 (なければ null)</param>
        /// <returns>設定したら true</returns>
        private bool SetTimeValue(string DstrValue, string DstrMin, string DstrMax, string DstrFormat, Action<string> DclSet, string DstrInfinite = null)
        {
            decimal DdValue;
            // The text is parsed as a decimal. It is accepted when it lies inside the inclusive
            // min to max range, or when it equals the infinite value exactly; the bounds are
            // parsed from their constant strings each time.
            if (DstrValue != null && decimal.TryParse(DstrValue, out DdValue)
                && ((DdValue >= decimal.Parse(DstrMin) && DdValue <= decimal.Parse(DstrMax)) || (DstrInfinite != null && DdValue == decimal.Parse(DstrInfinite))))
            {
                if (DstrFormat == "D0")
                {
                    // "D0" truncates toward zero before formatting, so "9.9" is stored as "9";
                    // other formats, such as "F1", are applied to the decimal as is.
                    DclSet(((int)DdValue).ToString("D"));
                }
                else
                {
                    DclSet(DdValue.ToString(DstrFormat));
                }
                return true;
            }

            // The warning shows only the min - max range, not the infinite value. The caller's
            // settings stay unchanged, and every caller here ignores the returned false.
            CMainWindowViewModel.DclVmWarningMessage.SetWarningMessage(Resources.Msg_Value_Range_NG + DstrMin + " - " + DstrMax);
            return false;
        }

        /// <summary>
        /// この画面の機能の組み合わせを確認する
        /// </summary>
        /// <returns>組み合わせに問題なければ true</returns>
        private bool CheckLimitation()
        {
            // A new checker is created on each call and given this class's type name; true allows
            // the function that was just turned on.
            CFunctionLimitation DclFunctionLimitation = new CFunctionLimitation();
            return DclFunctionLimitation.CheckFunctionLimitation(this.GetType().Name);
        }

        #endregion
    }
}
