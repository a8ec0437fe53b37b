/*
 * Drives a muting-time analysis screen. Measured records are kept as text rows in
 * MutAnalysisDatas, and T1 and T4 get a mean and a population standard deviation. Two lamp brushes
 * compare the measured, configured and sigma-based T1 bounds. Records arrive from the sensor via
 * OnGetLogButton and RetlieveLog, singly via GetOneData, or from a CSV file via OnOpenLogButton,
 * and SaveLog writes that CSV layout back. Sensor state, settings, the device interface and the
 * statistics store are static members of CMainWindowViewModel. UpdataView is the shared refresh
 * step, and UpdateNormalDistributionGraph must be assigned before the loading and clearing methods
 * run, since they call it unchecked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using CommonResource = SDManager2.Properties.Resources;
using SDManager2.Common;
using Setting = SDManager2.Common.Setting;
using SDManager2.Common.Data;
using SDManager2.View;

namespace SDManager2.ViewModels
{
    /// \~Japanese
    /// <summary>
    /// 最適化分析ビュー制御クラス
    /// </summary>
    /// \~English
    /// <summary>
    /// ViewControl Class of mutting 6Sigma Analyze
    /// </summary>
    public class CMutSixSigmaAnalyzeViewModel : Common.CViewModelBase
    {
        #region Define

        /// <summary>
        /// 最大要素数
        /// </summary>
        private const int MAX_NUM_OF_LIST_ITEMS = 100;

        /// <summary>
        /// 出力対象
        /// </summary>
        private enum EOutputTarget
        {
            /// <summary>
            /// SaveLog switches on DeOutputTarget with cases for GRID_DATA and ALL only, so NONE
            /// writes the header lines and no measurement rows.
            /// </summary>
            NONE,
            /// <summary>
            /// This is the initial value of DeOutputTarget. SaveLog then writes the grid rows from
            /// MutAnalysisDatas in their displayed order, using the text already stored in each
            /// row.
            /// </summary>
            ALL,
            /// <summary>
            /// SaveLog writes every record of the shared statistics store, sorted by sequence
            /// number and formatted from the raw unsigned values, rather than the grid rows.
            /// </summary>
            GRID_DATA
        }

        #endregion Define

        #region Delegate

        /// <summary>
        /// Signature of the graph-refresh hook: it takes no arguments and returns no result, so the
        /// receiver reads whatever state it needs from this view model.
        /// </summary>
        public delegate void CallBack();

        /// <summary>
        /// Invoked directly after data is loaded, added or cleared. Only UpdateViewLang tests it
        /// for null, and SelectedSigmaValue guards on CMainWindowViewModel.DclVmMutSixSigmaAnalyze
        /// instead, so an unassigned delegate throws NullReferenceException in the other callers.
        /// </summary>
        public CallBack UpdateNormalDistributionGraph;

        #endregion Delegate

        #region Member

        /// <summary>
        /// 最適化設定情報クラス
        /// </summary>
        private CMutFunc DclMutFunc = new CMutFunc();

        /// <summary>
        /// センサタイプ(排他／回帰)
        /// </summary>
        private string[] DstrForm = new string[3];

        /// <summary>
        /// センサビーム数
        /// </summary>
        private string[] DstrBeams = new string[3];

        /// <summary>
        /// センサビームピッチ
        /// </summary>
        private string[] DstrPitch = new string[3];

        /// <summary>
        /// DB一時ファイルかどうか
        /// </summary>
        private bool DbIsTempFile = false;

        /// <summary>
        /// リストビューDBデータ
        /// </summary>
        private List<CMutStatisticsDataDtl> DlstMutStatisticsDataDtl = new List<CMutStatisticsDataDtl>();

        /// <summary>
        /// 出力対象
        /// </summary>
        private EOutputTarget DeOutputTarget = EOutputTarget.ALL;

        #region Property

        /// <summary>
        /// ミューティング保磨データ
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<MutAnalysisData> mutAnalysisDatas = new System.Collections.ObjectModel.ObservableCollection<MutAnalysisData>();

        /// <summary>
        /// ミューティング保磨データ
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<MutAnalysisData> MutAnalysisDatas
        {
            get { return mutAnalysisDatas; }
            set
            {
                // Replacing the collection, as RetlieveLog and OnClearLogButton do, needs this
                // notification so the grid rebinds to the new instance. OnOpenLogButton and
                // GetOneData call Clear on the existing instance instead.
                mutAnalysisDatas = value;
                this.RaisePropertyChanged("MutAnalysisDatas");
            }
        }

        /// <summary>
        /// T1平均
        /// </summary>
        private string t1Average;

        /// <summary>
        /// T1平均
        /// </summary>
        public string T1Average
        {
            get { return t1Average; }
            set
            {
                // Holds preformatted text from UpdateAnalysis: one decimal below 100, no decimals
                // from 100 up, and the empty string when there are no rows.
                t1Average = value;
                this.RaisePropertyChanged("T1Average");
            }
        }

        /// <summary>
        /// T4平均
        /// </summary>
        private string t4Average;

        /// <summary>
        /// T4平均
        /// </summary>
        public string T4Average
        {
            get { return t4Average; }
            set
            {
                t4Average = value;
                this.RaisePropertyChanged("T4Average");
            }
        }

        /// <summary>
        /// T5平均
        /// </summary>
        private string t5Average;

        /// <summary>
        /// T5平均
        /// </summary>
        public string T5Average
        {
            get { return t5Average; }
            set
            {
                t5Average = value;
                this.RaisePropertyChanged("T5Average");
            }
        }

        /// <summary>
        /// T1標準偏差
        /// </summary>
        private string t1StdDeviation;

        /// <summary>
        /// T1標準偏差
        /// </summary>
        public string T1StdDeviation
        {
            get { return t1StdDeviation; }
            set
            {
                // Holds the population standard deviation from UpdateAnalysis, formatted with the
                // same rule as the averages: one decimal below 100, none above.
                t1StdDeviation = value;
                this.RaisePropertyChanged("T1StdDeviation");
            }
        }

        /// <summary>
        /// T4標準偏差
        /// </summary>
        private string t4StdDeviation;

        /// <summary>
        /// T4標準偏差
        /// </summary>
        public string T4StdDeviation
        {
            get { return t4StdDeviation; }
            set
            {
                t4StdDeviation = value;
                this.RaisePropertyChanged("T4StdDeviation");
            }
        }

        /// <summary>
        /// T5標準偏差
        /// </summary>
        private string t5StdDeviation;

        /// <summary>
        /// T5標準偏差
        /// </summary>
        public string T5StdDeviation
        {
            get { return t5StdDeviation; }
            set
            {
                t5StdDeviation = value;
                this.RaisePropertyChanged("T5StdDeviation");
            }
        }

        /// <summary>
        /// スタート／ストップ
        /// </summary>
        private string startStop;

        /// <summary>
        /// スタート／ストップ
        /// </summary>
        public string StartStop
        {
            get { return startStop; }
            set
            {
                // Doubles as state. OnStartStop compares this text with
                // CommonResource.SixSigma_Start to decide whether a press means start or stop, so
                // it must hold one of the two resource strings in the current language.
                startStop = value;
                this.RaisePropertyChanged("StartStop");
            }
        }

        /// <summary>
        /// スタート／ストップ可能か
        /// </summary>
        private bool isEnableStartStop;

        /// <summary>
        /// スタート／ストップ可能か
        /// </summary>
        public bool IsEnableStartStop
        {
            get { return isEnableStartStop; }
            set
            {
                // The requested value is kept only when the sensor system version is V_11X. For
                // any other version the button stays disabled even when true is assigned, as the
                // constructor and UpdataView do.
                if (CMainWindowViewModel.DclAppInfo.DeSensorSysVer == Setting.ESensorSysVer.V_11X)
                {
                    isEnableStartStop = value;
                }
                else
                {
                    isEnableStartStop = false;
                }

                this.RaisePropertyChanged("IsEnableStartStop");
            }
        }

        /// <summary>
        /// スタート/ストップボタンのコマンド実行
        /// </summary>
        private ICommand cmd_StartStop;

        /// <summary>
        /// スタート/ストップボタンのコマンド実行
        /// </summary>
        public ICommand Cmd_StartStop
        {
            get
            {
                // The command is built on first read and the same instance is returned afterwards,
                // so the binding keeps one object. Cmd_SaveLog and Cmd_ClearLog follow the same
                // pattern.
                if (cmd_StartStop == null)
                {
                    cmd_StartStop = new RelayCommand(this.Cmd_StartStopExecute);
                }
                return cmd_StartStop;
            }
        }

        /// <summary>
        /// T1[min]
        /// </summary>
        private string sixSigma_T1minData;

        /// <summary>
        /// T1[min]
        /// </summary>
        public string SixSigma_T1minData
        {
            get { return sixSigma_T1minData; }
            set
            {
                // Stored as given with no validation. JudgeMinTiming later parses it with
                // double.Parse, so it must hold numeric text before a timing judgement runs in the
                // standard or exit-only mode.
                sixSigma_T1minData = value;
                this.RaisePropertyChanged("SixSigma_T1minData");
            }
        }

        /// <summary>
        /// T1[max]
        /// </summary>
        private string sixSigma_T1maxData;

        /// <summary>
        /// T1[max]
        /// </summary>
        public string SixSigma_T1maxData
        {
            get { return sixSigma_T1maxData; }
            set
            {
                double data;
                // Text that does not parse as a double, and any value equal to zero, is shown as
                // "∞". Example: "0" and "abc" both become "∞", while "12.5" is stored unchanged.
                bool judge = Double.TryParse(value, out data);

                if (judge == false)
                {
                    // JudgeMaxTiming uses Double.MaxValue for setting text that TryParse rejects,
                    // and "∞" parses to positive infinity where the culture uses that symbol.
                    // Either way, any finite measured or sigma value passes the upper bound.
                    sixSigma_T1maxData = "∞";
                }
                else
                {
                    if (data == 0)
                    {
                        sixSigma_T1maxData = "∞";
                    }
                    else
                    {
                        sixSigma_T1maxData = value;
                    }
                }
                this.RaisePropertyChanged("SixSigma_T1maxData");
            }
        }

        /// <summary>
        /// 想定T1[min]
        /// </summary>
        private string sixSigma_AssumedminData;

        /// <summary>
        /// 想定T1[min]
        /// </summary>
        public string SixSigma_AssumedminData
        {
            get { return sixSigma_AssumedminData; }
            set
            {
                // Read by JudgeTiming as the sigma-based lower bound and passed to JudgeMinTiming,
                // which parses it strictly with double.Parse.
                sixSigma_AssumedminData = value;
                this.RaisePropertyChanged("SixSigma_AssumedminData");
            }
        }

        /// <summary>
        /// 想定T1[max]
        /// </summary>
        private string sixSigma_AssumedmaxData;

        /// <summary>
        /// 想定T1[max]
        /// </summary>
        public string SixSigma_AssumedmaxData
        {
            get { return sixSigma_AssumedmaxData; }
            set
            {
                // Read by JudgeTiming as the sigma-based upper bound. JudgeMaxTiming parses it
                // with double.Parse and, when it equals zero, leaves the max lamp red.
                sixSigma_AssumedmaxData = value;
                this.RaisePropertyChanged("SixSigma_AssumedmaxData");
            }
        }

        /// <summary>
        /// 実測T1[min]
        /// </summary>
        private string sixSigma_MeasuredminData;

        /// <summary>
        /// 実測T1[min]
        /// </summary>
        public string SixSigma_MeasuredminData
        {
            get { return sixSigma_MeasuredminData; }
            set
            {
                // Measured lower value, compared by JudgeMinTiming against the configured and
                // sigma-based minimums.
                sixSigma_MeasuredminData = value;
                this.RaisePropertyChanged("SixSigma_MeasuredminData");
            }
        }

        /// <summary>
        /// 実測T1[max]
        /// </summary>
        private string sixSigma_MeasuredmaxData;

        /// <summary>
        /// 実測T1[max]
        /// </summary>
        public string SixSigma_MeasuredmaxData
        {
            get { return sixSigma_MeasuredmaxData; }
            set
            {
                // Measured upper value. A value of zero keeps the max lamp red regardless of the
                // other two bounds.
                sixSigma_MeasuredmaxData = value;
                this.RaisePropertyChanged("SixSigma_MeasuredmaxData");
            }
        }

        /// <summary>
        /// T4[min]
        /// </summary>
        private string sixSigma_T4Data;

        /// <summary>
        /// T4[min]
        /// </summary>
        public string SixSigma_T4Data
        {
            get { return sixSigma_T4Data; }
            set
            {
                // JudgeTiming does not read this value, so neither lamp depends on it.
                sixSigma_T4Data = value;
                this.RaisePropertyChanged("SixSigma_T4Data");
            }
        }

        /// <summary>
        /// 測定対象選択
        /// </summary>
        private IEnumerable<Parameter.CMutTypeStandardInfo> mutType;

        /// <summary>
        /// 測定対象選択
        /// </summary>
        public IEnumerable<Parameter.CMutTypeStandardInfo> MutType
        {
            get { return mutType; }
            set
            {
                // UpdateViewLang replaces this with a freshly created list, then reassigns
                // SelectedMutType so the selection survives the swap.
                mutType = value;
                this.RaisePropertyChanged("MutType");
            }
        }

        /// <summary>
        /// 選択された測定対象
        /// </summary>
        private Setting.EMutTypeStandard selectedMutType;

        /// <summary>
        /// 選択された測定対象
        /// </summary>
        public Setting.EMutTypeStandard SelectedMutType
        {
            get { return selectedMutType; }
            set
            {
                // ViewChangeControl does not read this value; it recomputes both visibilities from
                // the muting mode in the current settings, so changing the selection only
                // refreshes them.
                selectedMutType = value;
                this.ViewChangeControl();
                this.RaisePropertyChanged("SelectedMutType");
            }
        }

        /// <summary>
        /// 可視か(標準検出物体・退出専用)
        /// </summary>
        private Visibility isVisibleStandardExit;

        /// <summary>
        /// 可視か(標準検出物体・退出専用)
        /// </summary>
        public Visibility IsVisibleStandardExit
        {
            get { return isVisibleStandardExit; }
            set
            {
                // Set together with IsVisiblePosition by ViewChangeControl. In WPF, Hidden keeps
                // the layout space of the hidden section, unlike Collapsed.
                isVisibleStandardExit = value;
                this.RaisePropertyChanged("IsVisibleStandardExit");
            }
        }

        /// <summary>
        /// 可視かどうか(位置検知式)
        /// </summary>
        private Visibility isVisiblePosition;

        /// <summary>
        /// 可視かどうか(位置検知式)
        /// </summary>
        public Visibility IsVisiblePosition
        {
            get { return isVisiblePosition; }
            set
            {
                // Visible in simultaneous-input mode and Hidden in the two temporal-difference
                // modes; any other mode leaves the previous value.
                isVisiblePosition = value;
                this.RaisePropertyChanged("IsVisiblePosition");
            }
        }

        /// <summary>
        /// 2～6シグマリストデータ
        /// </summary>
        private List<string> m_Sigma_List;

        /// <summary>
        /// 2～6シグマリストデータ
        /// </summary>
        public List<string> Sigma_List
        {
            get { return m_Sigma_List; }
            set
            {
                // The constructor writes the backing field directly, so the initial list is set
                // without a change notification.
                m_Sigma_List = value;
                this.RaisePropertyChanged("Sigma_List");
            }
        }

        /// <summary>
        /// 選択シグマ値
        /// </summary>
        private string selectedSigmaValue;

        /// <summary>
        /// 選択シグマ値
        /// </summary>
        public string SelectedSigmaValue
        {
            get { return selectedSigmaValue; }
            set
            {
                // The value is stored first so the graph callback and UpdataView below see the new
                // selection.
                selectedSigmaValue = value;

                //正規分布グラフ更新
                if (CMainWindowViewModel.DclVmMutSixSigmaAnalyze != null)
                {
                    // The guard tests the main window's reference to this view model, not the
                    // delegate itself. Once that reference is set, the delegate must already be
                    // assigned.
                    UpdateNormalDistributionGraph();
                }
                // Runs even during construction, since the constructor assigns this property.
                // UpdataView catches any exception from its steps, such as double.Parse on
                // SixSigma_* texts that are still null.
                this.UpdataView();
                this.RaisePropertyChanged("SelectedSigmaValue");
            }
        }

        /// <summary>
        /// 取得ボタンの実行可能か
        /// </summary>
        private bool isEnableGetLog;

        /// <summary>
        /// 取得ボタンの実行可能か
        /// </summary>
        public bool IsEnableGetLog
        {
            get { return isEnableGetLog; }
            set
            {
                if (CMainWindowViewModel.DclAppInfo.IsOffline == true)
                {
                    // Offline, the Get button is forced off whatever value is assigned; online,
                    // the assigned value is kept.
                    isEnableGetLog = false;
                }
                else
                {
                    isEnableGetLog = value;
                }

                this.RaisePropertyChanged("IsEnableGetLog");
            }
        }

        /// <summary>
        /// 保存ボタンの実行可能か
        /// </summary>
        private bool isEnableSaveLog;

        /// <summary>
        /// 保存ボタンの実行可能か
        /// </summary>
        public bool IsEnableSaveLog
        {
            get { return isEnableSaveLog; }
            set
            {
                // Turned on after data is loaded from the sensor or a file, or after a stop.
                // Turned off by the constructor and InitData.
                isEnableSaveLog = value;

                this.RaisePropertyChanged("IsEnableSaveLog");
            }
        }

        /// <summary>
        /// 保存ボタンのコマンド実行
        /// </summary>
        private ICommand cmd_SaveLog;

        /// <summary>
        /// 保存ボタンのコマンド実行
        /// </summary>
        public ICommand Cmd_SaveLog
        {
            get
            {
                if (cmd_SaveLog == null)
                {
                    cmd_SaveLog = new RelayCommand(this.Cmd_SaveLogExecute);
                }
                return cmd_SaveLog;
            }
        }

        /// <summary>
        /// クリアボタンの実行可能か
        /// </summary>
        private bool isEnableClearLog;

        /// <summary>
        /// クリアボタンの実行可能か
        /// </summary>
        public bool IsEnableClearLog
        {
            get { return isEnableClearLog; }
            set
            {
                // Decided by UpdataView from the sensor version and mode; nothing else in this
                // class sets it.
                isEnableClearLog = value;
                this.RaisePropertyChanged("IsEnableClearLog");
            }
        }

        /// <summary>
        /// クリアボタンのコマンド実行
        /// </summary>
        private ICommand cmd_ClearLog;

        /// <summary>
        /// クリアボタンのコマンド実行
        /// </summary>
        public ICommand Cmd_ClearLog
        {
            get
            {
                if (cmd_ClearLog == null)
                {
                    cmd_ClearLog = new RelayCommand(this.Cmd_ClearLogExecute);
                }
                return cmd_ClearLog;
            }
        }

        /// <summary>
        /// T1Min判断色
        /// </summary>
        private System.Windows.Media.Brush minJudge;

        /// <summary>
        /// T1Min判断色
        /// </summary>
        public System.Windows.Media.Brush MinJudge
        {
            get { return minJudge; }
            set
            {
                // Assigned by JudgeTiming with the result of JudgeMinTiming.
                minJudge = value;
                this.RaisePropertyChanged("MinJudge");
            }
        }

        /// <summary>
        /// T1Max判断色
        /// </summary>
        private System.Windows.Media.Brush maxJudge;

        /// <summary>
        /// T1Max判断色
        /// </summary>
        public System.Windows.Media.Brush MaxJudge
        {
            get { return maxJudge; }
            set
            {
                maxJudge = value;
                this.RaisePropertyChanged("MaxJudge");
            }
        }

        #endregion Property

        #endregion Member

        #region constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CMutSixSigmaAnalyzeViewModel()
        {
            //Startボタン
            StartStop = CommonResource.SixSigma_Start;

            //シグマ値一覧
            List<String> slist = new List<String>();
            // Formatted with "F1" under the current culture, so the list reads 2.6, 3.0 and 6.0
            // with the culture's decimal separator. SelectedSigmaValue below uses the same format
            // so it matches an entry.
            slist.Add(new decimal(2.6).ToString("F1"));
            slist.Add(new decimal(3).ToString("F1"));
            slist.Add(new decimal(6).ToString("F1"));
            m_Sigma_List = slist;

            // Assigning through the property runs UpdataView immediately. That sets StartStop, the
            // enable flags and the lamps before the constructor sets them again below.
            this.SelectedSigmaValue = new decimal(3).ToString("F1");

            //StartボタンとGetLogボタン
            if (CMainWindowViewModel.DclAppInfo.DeReadState == Setting.ReadState.READ_COMP_USER ||
                CMainWindowViewModel.DclAppInfo.DeReadState == Setting.ReadState.READ_COMP_ADMIN ||
                CMainWindowViewModel.DclAppInfo.IsFileRead == true)
            {
                // This rule accepts only the two completed-read states or a file read, whereas
                // UpdataView enables the buttons for any read state other than NO_READ. The next
                // UpdataView call replaces these values.
                IsEnableStartStop = true;
                IsEnableGetLog = true;
            }
            else
            {
                IsEnableStartStop = false;
                IsEnableGetLog = false;
            }

            //保存ボタン
            IsEnableSaveLog = false;

            //測定対象選択
            MutType = Parameter.CMutTypeStandardInfo.Create();
            // The setter already runs ViewChangeControl; the call at the end of the constructor
            // repeats it.
            SelectedMutType = Setting.EMutTypeStandard.CLOSS;

            //判定ランプ
            MaxJudge = System.Windows.Media.Brushes.Gray;
            // Writes the backing field, not MinJudge, so no change notification is raised for the
            // initial gray; MaxJudge above goes through its setter.
            minJudge = System.Windows.Media.Brushes.Gray;

            this.ViewChangeControl();
        }

        #region Event Handler etc

        /// <summary>
        /// ビュー更新
        /// </summary>
        public void UpdataView()
        {
            // Runs its steps in order and stops at the first exception, which the empty catch
            // swallows. A failure in UpdateAnalysis therefore also skips JudgeTiming.
            try
            {
                //Startボタン
                StartStop = CommonResource.SixSigma_Start;

                // Any read state other than NO_READ, or a file read, enables Start/Stop and Get.
                // The setters then apply their own limits for system version and offline use.
                if (CMainWindowViewModel.DclAppInfo.DeReadState != Setting.ReadState.NO_READ ||
                    CMainWindowViewModel.DclAppInfo.IsFileRead == true)
                {
                    IsEnableStartStop = true;
                    IsEnableGetLog = true;
                }
                else
                {
                    IsEnableStartStop = false;
                    IsEnableGetLog = false;
                }

                //Offlineでのアナライズでは動作終了しないため不可
                if (CMainWindowViewModel.DclAppInfo.IsOffline == true)
                {
                    IsEnableStartStop = false;
                }

                //ODS1.0はクリアボタン不可
                if (CMainWindowViewModel.DclAppInfo.DeSensorVer[0] == Setting.ESensorVer.V_11X)
                {
                    // Clear is allowed only when the first sensor's version is V_11X and the
                    // sensor is in a setting mode or teaching-tool mode; every other combination
                    // disables it.
                    if (CMainWindowViewModel.DclAppInfo.DeSensorMode == Setting.ESensorMode.SETTING_ADMIN ||
                        CMainWindowViewModel.DclAppInfo.DeSensorMode == Setting.ESensorMode.SETTING_USER ||
                           CMainWindowViewModel.DclAppInfo.DeSensorMode == Setting.ESensorMode.TEACHING_TOOL)
                    {
                        IsEnableClearLog = true;
                    }
                    else
                    {
                        IsEnableClearLog = false;
                    }
                }
                else
                {
                    IsEnableClearLog = false;
                }

                //Startボタン
                if (View.CMutSixSigmaAnalyze.IsWorking() == false)
                {
                    // When the view reports no measurement in progress, the button text returns to
                    // Start, so OnStartStop treats the next press as a start.
                    StartStop = StartStop = CommonResource.SixSigma_Start;
                }

                // ViewChangeControl, UpdateAnalysis and JudgeTiming run in this order. JudgeTiming
                // is also called directly because UpdateAnalysis returns early, without judging,
                // when the grid is empty.
                this.ViewChangeControl();
                this.UpdateAnalysis();
                this.JudgeTiming();
            }
            catch
            {
                //何もしない
            }
        }

        /// <summary>
        /// ビュー切替関係の処理
        /// </summary>
        private void ViewChangeControl()
        {
            try
            {
                // The muting mode is read from the current settings each time, not from
                // DclMutFunc, which holds the snapshot used for saving.
                CMutFunc func = CMainWindowViewModel.DclSettingParameter.GetMutFunc();

                switch (func.DeMutOpeMode)
                {
                    // Both temporal-difference modes show the standard/exit-only section and hide
                    // the position section. Modes not listed leave both visibilities as they were.
                    case Setting.EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_1:
                    case Setting.EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_2:
                        IsVisiblePosition = System.Windows.Visibility.Hidden;
                        IsVisibleStandardExit = System.Windows.Visibility.Visible;
                        break;

                    case Setting.EMutOpeMode.SIMULTANEOUS_INPUT_MODE:
                        IsVisiblePosition = System.Windows.Visibility.Visible;
                        IsVisibleStandardExit = System.Windows.Visibility.Hidden;
                        break;
                }
            }
            catch (Exception ex)
            {
                //何もしない
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// スタート/ストップボタンの動作
        /// </summary>
        private void Cmd_StartStopExecute()
        {
        }

        /// <summary>
        /// StartStopボタン
        /// </summary>
        public void OnStartStop()
        {
            //「スタート」動作
            if (startStop == CommonResource.SixSigma_Start)
            {
                //DBの初期化
                CMainWindowViewModel.DclMutStatisticsData = new CMutStatisticsData();

                // By this point the shared statistics store has already been replaced with an
                // empty one, even if the user cancels the mode change below.
                var DeErrorCode = Setting.EErrorCode.NORMAL;
                var DbCanRead = false;
                // Normal, DIP teaching and lockout modes count as already suitable. Any other mode
                // first needs the user to confirm a switch to normal mode.
                if (CMainWindowViewModel.DclAppInfo.DeSensorMode != Setting.ESensorMode.NORMAL &&
                    CMainWindowViewModel.DclAppInfo.DeSensorMode != Setting.ESensorMode.TEACHNG_DIP &&
                    CMainWindowViewModel.DclAppInfo.DeSensorMode != Setting.ESensorMode.LOCKOUT)
                {
                    //通常モードに移行しますがよろしいですか？
                    if (MessageBox.Show(CommonResource.Msg_Sensor_Mode_Change_To_Normal, "", MessageBoxButton.OKCancel)
                                                                                                            == MessageBoxResult.OK)
                    {
                        // The lambda writes the captured locals DeErrorCode and DbCanRead, which
                        // this method reads after ShowDialog returns.
                        var dlgWaiting = new CDlgWaiting(CommonResource.Msg_Please_Wait, () =>
                            {

                                // From teaching-tool mode the sensor is moved to user setting mode
                                // first. The switch to normal mode is attempted only if that step
                                // returned NORMAL.
                                if (CMainWindowViewModel.DclAppInfo.DeSensorMode == Setting.ESensorMode.TEACHING_TOOL)
                                {
                                    DeErrorCode = CMainWindowViewModel.DclIFU.SetSensorMode(
                                                            Setting.ESensorMode.SETTING_USER, CMainWindowViewModel.DclAppInfo.DeSensorMode, "");
                                }

                                if (DeErrorCode == Setting.EErrorCode.NORMAL)
                                {
                                    DeErrorCode = CMainWindowViewModel.DclIFU.SetSensorMode(
                                                            Setting.ESensorMode.NORMAL, CMainWindowViewModel.DclAppInfo.DeSensorMode, "");

                                    if (DeErrorCode == Setting.EErrorCode.NORMAL)
                                    {
                                        // Reading is allowed only when the final switch to normal
                                        // mode succeeded. A failed step or a cancelled prompt
                                        // leaves DbCanRead false and the button text on Start.
                                        DbCanRead = true;
                                    }
                                }
                            }
                            );
                        dlgWaiting.ShowDialog();
                    }
                }
                else
                {
                    DbCanRead = true;
                }

                if (DbCanRead == true)
                {
                    //最適化設定情報取得（画面情報更新用）
                    DclMutFunc.RefreshData(CIFUData.DstrMutFunc);

                    // Fills three channel slots used by SaveLog's header, and slots at or beyond
                    // DiConnection are blanked. Example: with DiConnection 2, slots 0 and 1 get
                    // the sensor form, beam count and pitch, and slot 2 gets empty strings.
                    for (int i = 0; i < 3; i++)
                    {
                        if (i < CMainWindowViewModel.DclAppInfo.DiConnection)
                        {
                            DstrForm[i] = string.Copy(CMainWindowViewModel.DclAppInfo.DlstSensorForm[i]);

                            int count = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(i).DiBeamsNum;
                            DstrBeams[i] = count.ToString("D");

                            //ビームピッチ、センササイズ
                            var type = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(i).DePitch;
                            // Pitch types map to fixed text: MOS14 to "14", MOSNORMAL to "30" and
                            // MOS25 to "25". Any other type is written as an empty field.
                            if (Setting.ESensorPitch.MOS14 == type)
                            {
                                DstrPitch[i] = "14";
                            }
                            else if (Setting.ESensorPitch.MOSNORMAL == type)
                            {
                                DstrPitch[i] = "30";
                            }
                            else if (Setting.ESensorPitch.MOS25 == type)
                            {
                                DstrPitch[i] = "25";
                            }
                            else
                            {
                                DstrPitch[i] = "";
                            }
                        }
                        else
                        {
                            DstrForm[i] = "";
                            DstrBeams[i] = "";
                            DstrPitch[i] = "";
                        }
                    }

                    // Switching the text to Stop is what makes the next press of the button take
                    // the stop branch.
                    StartStop = CommonResource.SixSigma_Stop;
                }
            }
            //「停止」動作
            else
            {
                // Stopping leaves the collected data in place and makes it available to SaveLog.
                StartStop = CommonResource.SixSigma_Start;
                IsEnableSaveLog = true;
            }
        }

        /// <summary>
        /// 取得ボタン処理
        /// </summary>
        public void OnGetLogButton()
        {
            // RetlieveLog is handed to the main window's teach-in helper rather than called
            // directly. The graph and view refresh below run after that call returns, whatever the
            // retrieval did.
            Action delfunc = RetlieveLog;
            CMainWindowViewModel.ActionForTeachInModeDelegate(delfunc);

            //正規分布グラフ更新
            UpdateNormalDistributionGraph();
            this.UpdataView();
        }

        /// <summary>
        /// ミューティング測定データ取得
        /// </summary>
        private void RetlieveLog()
        {
            var DbCanRead = false;
            // Reading requires user or admin setting mode. From any other mode the user is asked
            // to switch to user setting mode, and a cancel leaves everything unchanged.
            if (CMainWindowViewModel.DclAppInfo.DeSensorMode != Setting.ESensorMode.SETTING_USER &&
                CMainWindowViewModel.DclAppInfo.DeSensorMode != Setting.ESensorMode.SETTING_ADMIN)
            {
                if (MessageBox.Show(CommonResource.Msg_Sensor_Mode_Change_To_Setting, "", MessageBoxButton.OKCancel)
                                                                                                        == MessageBoxResult.OK)
                {
                    var dlgWaiting = new CDlgWaiting(CommonResource.Msg_Please_Wait, () =>
                    {
                        var DeErrorCode = CMainWindowViewModel.DclIFU.SetSensorMode(
                                                        Setting.ESensorMode.SETTING_USER, CMainWindowViewModel.DclAppInfo.DeSensorMode, "");

                        if (DeErrorCode == Setting.EErrorCode.NORMAL)
                        {
                            // Set only when the switch to user setting mode returned NORMAL.
                            CMainWindowViewModel.DbWillDataReadUserMode = true;
                            DbCanRead = true;

                        }
                    });
                    dlgWaiting.ShowDialog();
                }
            }
            else
            {
                DbCanRead = true;
            }

            if (DbCanRead == true)
            {

                //DBの初期化
                CMainWindowViewModel.DclMutStatisticsData = new CMutStatisticsData();
                // A new collection instance replaces the old rows, relying on the property's
                // change notification to rebind the grid.
                MutAnalysisDatas = new System.Collections.ObjectModel.ObservableCollection<MutAnalysisData>(); //測定データ取得・クリア時に初期化

                var DeErrorCode = Setting.EErrorCode.NORMAL;

                var DclMutStatisticsDataInfo = new CMutStatisticsDataInfo();
                DclMutStatisticsDataInfo = CMainWindowViewModel.DclIFU.GetMutStatisticsData();
                // The store is replaced with the returned data before the error code is checked.
                // After a failed read it holds whatever the interface returned, while the grid
                // stays empty.
                CMainWindowViewModel.DclMutStatisticsData = DclMutStatisticsDataInfo.GetMutStatisticsData();
                DeErrorCode = DclMutStatisticsDataInfo.GetErrorCode();

                //正常に取得できたか
                if (DeErrorCode == Setting.EErrorCode.NORMAL)
                {
                    // Rows are added in the order the interface returns them, numbered from 1,
                    // with no cap. OnOpenLogButton and GetOneData limit the grid to 100 rows.
                    var num = 1;

                    List<CMutStatisticsDataDtl> temp = DclMutStatisticsDataInfo.GetMutStatisticsData().GetMutStatisticsDataDtl();
                    foreach (var date in temp)
                    {
                        MutAnalysisData MutAnalysis = new MutAnalysisData();
                        MutAnalysis.DataSeqNum = num;
                        MutAnalysis.T1Time = date.GetTime1().ToString();
                        MutAnalysis.T2Time = date.GetTime2().ToString();
                        MutAnalysis.T3Time = date.GetTime3().ToString();
                        MutAnalysis.T4Time = date.GetTime4().ToString();
                        MutAnalysis.T5Time = date.GetTime5().ToString();
                        MutAnalysis.BlockedChannel = date.GetBlockedChannel().ToString();
                        MutAnalysis.BlockedBottomAxis = date.GetBlockedBottomAxisNum().ToString();
                        MutAnalysis.BlockedTopAxis = date.GetBlockedTopAxisNum().ToString();
                        MutAnalysis.SeqFlag = date.GetSeqErrorFlag().ToString();
                        num++;

                        MutAnalysisDatas.Add(MutAnalysis);
                    }

                    //設定情報の反映
                    DclMutFunc.RefreshData(CIFUData.DstrMutFunc);

                    // Same channel-slot filling as in OnStartStop, so a retrieved log saves with
                    // the current sensor descriptions.
                    for (int i = 0; i < 3; i++)
                    {
                        if (i < CMainWindowViewModel.DclAppInfo.DiConnection)
                        {
                            DstrForm[i] = string.Copy(CMainWindowViewModel.DclAppInfo.DlstSensorForm[i]);

                            var count = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(i).DiBeamsNum;
                            DstrBeams[i] = count.ToString("D");

                            //ビームピッチ、センササイズ
                            var type = CMainWindowViewModel.DclSettingParameter.GetSensorBasic(i).DePitch;
                            if (Setting.ESensorPitch.MOS14 == type)
                            {
                                DstrPitch[i] = "14";
                            }
                            else if (Setting.ESensorPitch.MOSNORMAL == type)
                            {
                                DstrPitch[i] = "30";
                            }
                            else if (Setting.ESensorPitch.MOS25 == type)
                            {
                                DstrPitch[i] = "25";
                            }
                            else
                            {
                                DstrPitch[i] = "";
                            }
                        }
                        else
                        {
                            DstrForm[i] = "";
                            DstrBeams[i] = "";
                            DstrPitch[i] = "";
                        }
                    }

                    // Leaves the button on Start after a retrieval and enables saving of the data
                    // just read.
                    StartStop = CommonResource.SixSigma_Start;
                    IsEnableSaveLog = true;

                    //正規分布グラフ更新
                    UpdateNormalDistributionGraph();

                    // UpdataView below calls UpdateAnalysis again, so statistics and lamps end up
                    // computed from the rows just added.
                    UpdateAnalysis();
                    this.UpdataView();
                }
            }

        }

        /// <summary>
        /// ログ開くボタン処理
        /// </summary>
        public void OnOpenLogButton()
        {
            //ダイアログのインスタンスを生成
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();

            //ファイルの種類
            dlg.FilterIndex = 1;
            // The csv entry is preselected because FilterIndex is one-based and set to 1.
            dlg.Filter = "csv files(*.csv)|*.csv|All files(*.*)|*.*";

            //ダイアログのタイトル
            dlg.Title = CommonResource.Open_Dlg_Title;

            //ダイアログを表示する
            var result = dlg.ShowDialog();

            //OKボタンがクリックされたとき
            if (result == true)
            {
                //ファイル読込
                var DeErrorCode = Setting.EErrorCode.NORMAL;

                // Reads the file as Shift_JIS, the encoding SaveLog writes, so text written by
                // SaveLog reads back unchanged.
                Microsoft.VisualBasic.FileIO.TextFieldParser tfp = new Microsoft.VisualBasic.FileIO.TextFieldParser(
                                                                    dlg.FileName, System.Text.Encoding.GetEncoding("Shift_JIS"));

                try
                {
                    // The expected layout is what SaveLog writes: a date row, three channel rows
                    // (form, beams, pitch), a section label, the muting kind, six rows for T1min
                    // to T5, two heading rows, then one row of nine numbers per record. Rows are
                    // read by position, so an extra or missing row shifts every later field.
                    tfp.TextFieldType = Microsoft.VisualBasic.FileIO.FieldType.Delimited;
                    tfp.SetDelimiters(",");  // 区切り文字はコンマ

                    //日付
                    var SaveDate = tfp.ReadFields();

                    //センサ識別名称
                    var senser = tfp.ReadFields();
                    // Field 0 of each channel row is the label, so channels 1 to 3 sit at indexes
                    // 1 to 3. A shorter row throws IndexOutOfRangeException, which the catch below
                    // absorbs after earlier slots were already overwritten.
                    DstrForm[0] = senser[1];
                    DstrForm[1] = senser[2];
                    DstrForm[2] = senser[3];

                    //ビーム数
                    var beam = tfp.ReadFields();
                    DstrBeams[0] = beam[1];
                    DstrBeams[1] = beam[2];
                    DstrBeams[2] = beam[3];

                    //ビームピッチ
                    var pitch = tfp.ReadFields();
                    DstrPitch[0] = pitch[1];
                    DstrPitch[1] = pitch[2];
                    DstrPitch[2] = pitch[3];

                    //正常かどうか
                    if (DeErrorCode == Setting.EErrorCode.NORMAL)
                    {
                        //ミューティング設定パラメータ
                        var MutParameter = tfp.ReadFields();

                        // Field 0 is the label and field 1 the kind name. An unknown name sets the
                        // format error code, which skips the parameter and data reading below.
                        var MutingSetting = tfp.ReadFields();

                        // These three names are the inverse of the switch in SaveLog, so files
                        // saved by this class load back to the same mode. Only DclMutFunc changes,
                        // not the sensor settings.
                        if (MutingSetting[1].Equals("StandardMuting")) { DclMutFunc.DeMutOpeMode = Setting.EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_1; }
                        else if (MutingSetting[1].Equals("ExitOnlyMuting")) { DclMutFunc.DeMutOpeMode = Setting.EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_2; }
                        else if (MutingSetting[1].Equals("PositionDetectingMuting")) { DclMutFunc.DeMutOpeMode = Setting.EMutOpeMode.SIMULTANEOUS_INPUT_MODE; }
                        else { DeErrorCode = Setting.EErrorCode.CSV_File_FORMAT_ERROR; }
                    }

                    if (DeErrorCode == Setting.EErrorCode.NORMAL)
                    {
                        var T1min = tfp.ReadFields();
                        // Stored as text into the DclMutFunc snapshot, which SaveLog writes back
                        // out; the values are not parsed here.
                        DclMutFunc.DstrMutInputTimeLimMin = T1min[1];

                        var T1max = tfp.ReadFields();
                        DclMutFunc.DstrMutInputTimeLimMax = T1max[1];

                        var T2 = tfp.ReadFields();
                        DclMutFunc.DstrMutTimeLim = T2[1];

                        var T3 = tfp.ReadFields();
                        DclMutFunc.DstrMutInputWaveDistortionMaxTime = T3[1];

                        var T4 = tfp.ReadFields();
                        DclMutFunc.DstrMutEndWaitTime = T4[1];

                        var T5 = tfp.ReadFields();
                        DclMutFunc.DstrLShapedMutDelayTime = T5[1];

                        //見出し
                        var temp = tfp.ReadFields();

                        List<CMutStatisticsDataDtl> tempMutStatisticsDataDtl = new List<CMutStatisticsDataDtl>();

                        //見出し
                        var jj = tfp.ReadFields();

                        // Sequence numbers start at 0 and follow file order, matching how
                        // GetOneData numbers records appended to the store.
                        uint DataSeq = 0;

                        while (tfp.EndOfData == false)
                        {
                            var Data = tfp.ReadFields();

                            CMutStatisticsDataDtl read = new CMutStatisticsDataDtl();
                            read.SetDataSeq(DataSeq);
                            // UInt32.Parse throws on empty, negative or non-numeric fields.
                            // Records are collected in a local list, so a bad row leaves the
                            // shared store untouched, while DclMutFunc and the channel text keep
                            // what was already read.
                            read.SetTime1(UInt32.Parse(Data[0]));
                            read.SetTime2(UInt32.Parse(Data[1]));
                            read.SetTime3(UInt32.Parse(Data[2]));
                            read.SetTime4(UInt32.Parse(Data[3]));
                            read.SetTime5(UInt32.Parse(Data[4]));
                            read.SetBlockedChannel(UInt32.Parse(Data[5]));
                            read.SetBlockedBottomAxisNum(UInt32.Parse(Data[6]));
                            read.SetBlockedTopAxisNum(UInt32.Parse(Data[7]));
                            read.SetSeqErrorFlag(UInt32.Parse(Data[8]));
                            tempMutStatisticsDataDtl.Add(read);
                            DataSeq++;
                        }

                        // The parsed list is handed to the existing store object, and only after
                        // every row has parsed.
                        CMainWindowViewModel.DclMutStatisticsData.SetMutStatisticsDataDtl(tempMutStatisticsDataDtl);
                        IsEnableSaveLog = true;

                        // The grid shows at most MAX_NUM_OF_LIST_ITEMS records, taken from the end
                        // of the file.
                        int num = tempMutStatisticsDataDtl.Count();

                        if (MAX_NUM_OF_LIST_ITEMS < num)
                        {
                            num = MAX_NUM_OF_LIST_ITEMS;
                        }

                        MutAnalysisDatas.Clear();

                        // Walks backwards from the last record and inserts each at the top, so the
                        // grid ends in file order, numbered 1 to num. Example: 150 records give
                        // num 100; i 0 inserts record 149 with number 100, and i 99 puts record 50
                        // on top with number 1.
                        for (var i = 0; i < num; i++)
                        {
                            MutAnalysisData MutAnalysis = new MutAnalysisData();
                            MutAnalysis.DataSeqNum = num - i;
                            MutAnalysis.T1Time = tempMutStatisticsDataDtl[tempMutStatisticsDataDtl.Count - (i + 1)].GetTime1().ToString();
                            MutAnalysis.T2Time = tempMutStatisticsDataDtl[tempMutStatisticsDataDtl.Count - (i + 1)].GetTime2().ToString();
                            MutAnalysis.T3Time = tempMutStatisticsDataDtl[tempMutStatisticsDataDtl.Count - (i + 1)].GetTime3().ToString();
                            MutAnalysis.T4Time = tempMutStatisticsDataDtl[tempMutStatisticsDataDtl.Count - (i + 1)].GetTime4().ToString();
                            MutAnalysis.T5Time = tempMutStatisticsDataDtl[tempMutStatisticsDataDtl.Count - (i + 1)].GetTime5().ToString();
                            MutAnalysis.BlockedChannel = tempMutStatisticsDataDtl[
                                                                            tempMutStatisticsDataDtl.Count - (i + 1)].GetBlockedChannel().ToString();
                            MutAnalysis.BlockedBottomAxis = tempMutStatisticsDataDtl[
                                                                            tempMutStatisticsDataDtl.Count - (i + 1)].GetBlockedBottomAxisNum().ToString();
                            MutAnalysis.BlockedTopAxis = tempMutStatisticsDataDtl[
                                                                            tempMutStatisticsDataDtl.Count - (i + 1)].GetBlockedTopAxisNum().ToString();
                            MutAnalysis.SeqFlag = tempMutStatisticsDataDtl[
                                                                            tempMutStatisticsDataDtl.Count - (i + 1)].GetSeqErrorFlag().ToString();
                            MutAnalysisDatas.Insert(0, MutAnalysis);
                        }

                        //正規分布グラフ更新
                        UpdateNormalDistributionGraph();
                        // Recomputes statistics and lamps from the new rows; the graph callback
                        // above runs before this.
                        this.UpdataView();
                    }
                }
                catch (Exception)
                {
                    // A parse failure or short row at any point ends reading here. The code is set
                    // locally and no message is shown.
                    DeErrorCode = Setting.EErrorCode.CSV_File_FORMAT_ERROR;
                }
                finally
                {
                    // Runs on success and failure alike, releasing the file.
                    tfp.Close();
                }
            }
        }

        /// <summary>
        /// ログ保存ボタン処理
        /// </summary>
        private void Cmd_SaveLogExecute()
        {
            SaveLog();
        }

        /// <summary>
        /// ログ抹消ボタンの動作
        /// </summary>
        private void Cmd_ClearLogExecute()
        {
            // Asks for confirmation first; only on OK is OnClearLogButton passed to the main
            // window's teach-in helper.
            if (System.Windows.MessageBox.Show(CommonResource.SixSigma_ClearLog_Comfirm, "", System.Windows.MessageBoxButton.OKCancel)
                                                                                                                == MessageBoxResult.OK)
            {
                //ティーチイン処理
                Action delfunc = OnClearLogButton;
                CMainWindowViewModel.ActionForTeachInModeDelegate(delfunc);
            }
        }

        /// <summary>
        /// ログ抹消ボタン処理
        /// </summary>
        public void OnClearLogButton()
        {
            //ミューティング遮断データをクリア
            var dlgWaitingClear = new CDlgWaiting(CommonResource.Msg_Please_Wait, () =>
            {
                var DeErrorCode = CMainWindowViewModel.DclIFU.ClearMutingStatisticsData();
            });
            // Opened with Show rather than ShowDialog, unlike the other waiting dialogs here. The
            // local reset below does not depend on the device result.
            dlgWaitingClear.Show();

            //ここからはODS2.0，ODS1.0（CMIS2.0）にて同様の動作

            //DBの初期化
            CMainWindowViewModel.DclMutStatisticsData = new CMutStatisticsData();

            //測定データ取得・クリア時に初期化
            MutAnalysisDatas = new System.Collections.ObjectModel.ObservableCollection<MutAnalysisData>();

            //正規分布グラフ更新
            UpdateNormalDistributionGraph();

            //表示反映
            this.UpdataView();
        }

        #endregion Event Handler etc

        #endregion constructor

        #region methid

        /// <summary>
        /// 平均値と標準偏差の計算
        /// </summary>
        public void UpdateAnalysis()
        {
            // With no rows, all six texts are cleared and the method returns before JudgeTiming.
            // The lamps keep their previous colours unless the caller judges separately, as
            // UpdataView does.
            if (MutAnalysisDatas.Count == 0)
            {
                T1Average = "";
                T4Average = "";
                T5Average = "";
                T1StdDeviation = "";
                T4StdDeviation = "";
                T5StdDeviation = "";

                return;
            }

            //ミューティング保磨データの平均の計算
            double t1tA = 0;
            double t4tA = 0;

            // Grid rows hold text, so each time is parsed back to double with the current culture.
            // The texts come from unsigned integers, so they contain only digits.
            for (int i = 0; i < MutAnalysisDatas.Count; i++)
            {
                t1tA = t1tA + double.Parse(MutAnalysisDatas[i].T1Time);
                t4tA = t4tA + double.Parse(MutAnalysisDatas[i].T4Time);
            }

            t1tA = t1tA / MutAnalysisDatas.Count;
            t4tA = t4tA / MutAnalysisDatas.Count;

            // Averages below 100 keep one decimal and larger ones none. Example: 42.37 gives
            // "42.4" and 250.4 gives "250"; 99.96 is below 100 yet rounds to "100.0".
            if (t1tA < 100)
            {
                this.T1Average = t1tA.ToString("f1");
            }
            else
            {
                this.T1Average = t1tA.ToString("f0");
            }

            if (t4tA < 100)
            {
                this.T4Average = t4tA.ToString("f1");
            }
            else
            {
                this.T4Average = t4tA.ToString("f0");
            }

            //ミューティング保磨データの標準偏差の計算
            double t1S = 0;
            double t4S = 0;

            for (int i = 0; i < MutAnalysisDatas.Count; i++)
            {
                t1S = t1S + ((double.Parse(MutAnalysisDatas[i].T1Time) - t1tA) * (double.Parse(MutAnalysisDatas[i].T1Time) - t1tA));
                t4S = t4S + ((double.Parse(MutAnalysisDatas[i].T4Time) - t4tA) * (double.Parse(MutAnalysisDatas[i].T4Time) - t4tA));

            }

            // Divides by the row count, giving the population standard deviation. Example: T1
            // times 10, 20 and 30 give mean 20, squared deviations 100, 0 and 100, variance 200/3
            // ≈ 66.7 and a deviation shown as "8.2".
            t1S = Math.Sqrt(t1S / (MutAnalysisDatas.Count));
            t4S = Math.Sqrt(t4S / (MutAnalysisDatas.Count));

            if (t1S < 100)
            {
                this.T1StdDeviation = t1S.ToString("f1");
            }
            else
            {
                this.T1StdDeviation = t1S.ToString("f0");
            }

            if (t4S < 100)
            {
                this.T4StdDeviation = t4S.ToString("f1");
            }
            else
            {
                this.T4StdDeviation = t4S.ToString("f0");
            }

            // Lamps are re-judged after every recomputation that has rows.
            this.JudgeTiming();
        }

        /// <summary>
        /// 一データの取得
        /// </summary>
        public void GetOneData(CMutStatisticsDataDtl DclMutStatisticsDataDtl)
        {
            //ミューティング測定データ
            MutAnalysisData MutAnalysis = new MutAnalysisData();

            //リストビュー
            var num = 1;

            // Snapshots the current rows so the collection can be cleared and rebuilt. The backing
            // field read here is the same instance as MutAnalysisDatas.
            List<MutAnalysisData> tempMutAnalysis = new List<MutAnalysisData>(mutAnalysisDatas);

            num = tempMutAnalysis.Count();

            // Keeps the first 99 rows so that, with the new record inserted at the top, the grid
            // holds at most 100. Example: 100 rows numbered 1 to 100 become 99 rows numbered 2 to
            // 100, and the new row takes number 1.
            if (99 < num)
            {
                num = 99;
            }

            MutAnalysisDatas.Clear();

            for (var i = 0; i < num; i++)
            {
                MutAnalysisData tempMutAnalysisDatas = new MutAnalysisData();
                // Rows are copied into new objects with their number raised by one, so the record
                // this method adds is number 1 and older rows move down.
                tempMutAnalysisDatas.DataSeqNum = tempMutAnalysis[i].DataSeqNum + 1;
                tempMutAnalysisDatas.T1Time = tempMutAnalysis[i].T1Time;
                tempMutAnalysisDatas.T2Time = tempMutAnalysis[i].T2Time;
                tempMutAnalysisDatas.T3Time = tempMutAnalysis[i].T3Time;
                tempMutAnalysisDatas.T4Time = tempMutAnalysis[i].T4Time;
                tempMutAnalysisDatas.T5Time = tempMutAnalysis[i].T5Time;
                tempMutAnalysisDatas.BlockedChannel = tempMutAnalysis[i].BlockedChannel;
                tempMutAnalysisDatas.BlockedBottomAxis = tempMutAnalysis[i].BlockedBottomAxis;
                tempMutAnalysisDatas.BlockedTopAxis = tempMutAnalysis[i].BlockedTopAxis;
                tempMutAnalysisDatas.SeqFlag = tempMutAnalysis[i].SeqFlag;
                MutAnalysisDatas.Add(tempMutAnalysisDatas);
            }

            List<CMutStatisticsDataDtl> tempMutStatisticsDataDtl = CMainWindowViewModel.DclMutStatisticsData.GetMutStatisticsDataDtl();
            // The new record's sequence number is the current length of the store's list, and it
            // is then appended to that list. The trimming above touches only the grid rows, not
            // this list.
            DclMutStatisticsDataDtl.SetDataSeq(UInt32.Parse(tempMutStatisticsDataDtl.Count.ToString()));
            tempMutStatisticsDataDtl.Add(DclMutStatisticsDataDtl);

            MutAnalysis.DataSeqNum = 1;
            MutAnalysis.T1Time = DclMutStatisticsDataDtl.GetTime1().ToString();
            MutAnalysis.T2Time = DclMutStatisticsDataDtl.GetTime2().ToString();
            MutAnalysis.T3Time = DclMutStatisticsDataDtl.GetTime3().ToString();
            MutAnalysis.T4Time = DclMutStatisticsDataDtl.GetTime4().ToString();
            MutAnalysis.T5Time = DclMutStatisticsDataDtl.GetTime5().ToString();
            MutAnalysis.BlockedChannel = DclMutStatisticsDataDtl.GetBlockedChannel().ToString();
            MutAnalysis.BlockedBottomAxis = DclMutStatisticsDataDtl.GetBlockedBottomAxisNum().ToString();
            MutAnalysis.BlockedTopAxis = DclMutStatisticsDataDtl.GetBlockedTopAxisNum().ToString();
            MutAnalysis.SeqFlag = DclMutStatisticsDataDtl.GetSeqErrorFlag().ToString();
            // Inserted at index 0 so the newest measurement appears first.
            MutAnalysisDatas.Insert(0, MutAnalysis);

            //平均と標準偏差の計算
            this.UpdateAnalysis();

            //正規分布グラフ更新
            UpdateNormalDistributionGraph();
        }

        /// <summary>
        /// タイミングを判断する
        /// </summary>
        private void JudgeTiming()
        {
            //最適化設定情報取得
            CMutFunc func = CMainWindowViewModel.DclSettingParameter.GetMutFunc();

            // Every bound a mode does not supply keeps "-1", which still parses cleanly in the
            // judge methods.
            String assumedmax = "-1";
            String assumedmin = "-1";
            String T1min = "-1";
            String T1max = "-1";
            String Measuredmin = "-1";
            String Measuredmax = "-1";

            switch (func.DeMutOpeMode)
            {
                // Standard and exit-only modes supply all six bounds.
                case Setting.EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_1:
                case Setting.EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_2:
                    {
                        assumedmax = SixSigma_AssumedmaxData;
                        assumedmin = SixSigma_AssumedminData;
                        T1min = SixSigma_T1minData;
                        T1max = SixSigma_T1maxData;
                        Measuredmin = SixSigma_MeasuredminData;
                        Measuredmax = SixSigma_MeasuredmaxData;
                        break;
                    }
                // Simultaneous-input mode supplies no configured minimum, so JudgeMinTiming
                // compares against -1. Example: sigma minimum 50 and measured minimum 80 give -1 ≤
                // 50 ≤ 80, a green min lamp.
                case Setting.EMutOpeMode.SIMULTANEOUS_INPUT_MODE:
                    {
                        assumedmin = SixSigma_AssumedminData;
                        assumedmax = SixSigma_AssumedmaxData;
                        T1max = SixSigma_T1maxData;
                        Measuredmin = SixSigma_MeasuredminData;
                        Measuredmax = SixSigma_MeasuredmaxData;
                        break;
                    }
            }

            // Brushes are assigned through the properties, so both lamps notify the view on every
            // judgement.
            this.MaxJudge = JudgeMaxTiming(Measuredmax, T1max, assumedmax);
            this.MinJudge = JudgeMinTiming(Measuredmin, T1min, assumedmin);
        }

        /// <summary>
        /// Max判定色処理
        /// </summary>
        private System.Windows.Media.SolidColorBrush JudgeMaxTiming(String measuredmax, String settingmax, String sigmamax)
        {
            // The measured and sigma maximums go through double.Parse and throw on null or
            // non-numeric text, while the setting maximum is parsed leniently below.
            double max = double.Parse(measuredmax);
            double sigmamx = double.Parse(sigmamax);

            // Red is the result whenever no green or yellow rule matches, including when either
            // the sigma maximum or the measured maximum is zero.
            System.Windows.Media.SolidColorBrush brush = System.Windows.Media.Brushes.Red;
            double tempsettingmax;
            bool judge = Double.TryParse(settingmax, out tempsettingmax);

            double fin_setting_max;
            if (judge == false)
            {
                fin_setting_max = Double.MaxValue;
            }
            else
            {
                fin_setting_max = double.Parse(settingmax);
            }

            // Green when measured ≤ sigma ≤ setting; yellow when sigma ≤ measured ≤ setting, or
            // measured ≤ setting ≤ sigma. Example: measured 80, sigma 90, setting 100 is green;
            // measured 95, sigma 90, setting 100 is yellow; measured 80, sigma 90, setting 85 is
            // yellow; measured 110, sigma 90, setting 100 is red.
            if (sigmamx != 0 && max != 0)
            {
                //ミューティング計測時間・最大のランプ判定（緑: ミューティング計測時間・最大 <= sigma値最大 <= 設定T1Max）
                if (max <= sigmamx && sigmamx <= fin_setting_max)
                {
                    brush = System.Windows.Media.Brushes.LightGreen;
                }
                //ミューティング計測時間・最大のランプ判定（橙: sigma値最大 <= ミューティング計測時間・最大 <= 設定T1Max）
                else if (sigmamx <= max && max <= fin_setting_max)
                {
                    brush = System.Windows.Media.Brushes.Yellow;
                }
                //ミューティング計測時間・最大のランプ判定（橙: ミューティング計測時間・最大 <= 設定T1Max <= sigma値最大）
                else if (max <= fin_setting_max && fin_setting_max <= sigmamx)
                {
                    brush = System.Windows.Media.Brushes.Yellow;
                }
            }
            return brush;
        }

        /// <summary>
        /// Min判定色処理
        /// </summary>
        private System.Windows.Media.SolidColorBrush JudgeMinTiming(String measuredmin, String settingmin, String simamin)
        {
            // All three inputs are parsed strictly. Unlike the max judgement there is no zero
            // check, so zero values take part in the comparisons.
            double min = double.Parse(measuredmin);
            double minset = double.Parse(settingmin);
            double assumedinputmin = double.Parse(simamin);

            System.Windows.Media.SolidColorBrush brush = System.Windows.Media.Brushes.Red;

            //ミューティング計測時間・最小のランプ判定（緑: 設定T1Min <= sigma値最小 <= ミューティング計測時間・最小）
            if (minset <= assumedinputmin && assumedinputmin <= min)
            {
                // Green when setting ≤ sigma ≤ measured; yellow when setting ≤ measured ≤ sigma,
                // or sigma ≤ setting ≤ measured; otherwise red. Example: setting 20, sigma 30,
                // measured 40 is green; measured 25 instead is yellow; setting 35, sigma 30,
                // measured 40 is yellow; setting 20, sigma 30, measured 10 is red.
                brush = System.Windows.Media.Brushes.LightGreen;
            }
            //ミューティング計測時間・最小のランプ判定（橙: 設定T1Min <= ミューティング計測時間・最小 <= sigma値最小）
            else if (minset <= min && min <= assumedinputmin)
            {
                brush = System.Windows.Media.Brushes.Yellow;
            }
            //ミューティング計測時間・最小のランプ判定（橙: sigma値最小 <= 設定T1Min <= ミューティング計測時間・最小）
            else if (assumedinputmin <= minset && minset <= min)
            {
                brush = System.Windows.Media.Brushes.Yellow;
            }

            return brush;
        }

        /// <summary>
        /// ログの保存
        /// </summary>
        private void SaveLog()
        {
            //ダイアログのインスタンスを生成
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();

            //ファイル保存ダイアログボックスのデフォルトファイル名
            dlg.FileName = CMainWindowViewModel.GetYearMonthDate() + "_MutingLog";

            //ファイル保存ダイアログボックスの初期ディレクトリ
            dlg.InitialDirectory = @"C:\";

            //ファイルの種類
            dlg.FilterIndex = 1;
            // Same filter as OnOpenLogButton, with csv preselected.
            dlg.Filter = "csv files(*.csv)|*.csv|All files(*.*)|*.*";

            //ダイアログのタイトル
            dlg.Title = CommonResource.Save_Dlg_Title;

            //[ファイルの種類]ボックスで選択されているファイルの種類の名前がファイル名に追加
            dlg.RestoreDirectory = true;

            //[ファイル保存]ダイアログボックスを表示
            var result = dlg.ShowDialog();

            //OKボタンがクリックされたとき
            if (result == true)
            {
                // Console output is redirected to the file for the whole write, so every line
                // below goes through Console.WriteLine, and the previous writer kept here is
                // restored in the finally block. Console is process-wide, so any other console
                // write during this time also lands in the file.
                System.IO.TextWriter stdOut = System.Console.Out;
                try
                {
                    // CSVファイルに保存
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(dlg.FileName, false,
                                                                     System.Text.Encoding.GetEncoding("Shift_JIS")))
                    {
                        System.Console.SetOut(sw);

                        // The date row writes the day and month as two digits and the year as
                        // four, separated by slashes.
                        DateTime SaveTime = DateTime.Now;

                        String MutingKind = null;
                        // Mode 1 saves as StandardMuting, mode 2 as ExitOnlyMuting, and every
                        // other mode as PositionDetectingMuting. OnOpenLogButton maps these names
                        // back.
                        switch (DclMutFunc.DeMutOpeMode)
                        {
                            case Setting.EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_1: MutingKind = "StandardMuting"; break;
                            case Setting.EMutOpeMode.TEMPORAL_DIFF_INPUT_MODE_2: MutingKind = "ExitOnlyMuting"; break;
                            default: MutingKind = "PositionDetectingMuting"; break;
                        }

                        // Parameters come from the DclMutFunc snapshot taken at start, retrieval
                        // or file load, not from the current settings.
                        String T1minput = DclMutFunc.DstrMutInputTimeLimMin;
                        String T1maxinput = DclMutFunc.DstrMutInputTimeLimMax;
                        String T2 = DclMutFunc.DstrMutTimeLim;
                        String T3 = DclMutFunc.DstrMutInputWaveDistortionMaxTime;
                        String T4 = DclMutFunc.DstrMutEndWaitTime;
                        String T5 = DclMutFunc.DstrLShapedMutDelayTime;

                        // Records for the GRID_DATA case come from the shared statistics store.
                        List<CMutStatisticsDataDtl> DlstMutStatisticsDataDtl = CMainWindowViewModel.DclMutStatisticsData.GetMutStatisticsDataDtl();

                        //日付
                        System.Console.WriteLine("Save date," + SaveTime.Day.ToString("D2") + "/" + SaveTime.Month.ToString("D2") + "/" +
                                                                                                              SaveTime.Year.ToString("D4"));

                        //センサ識別名称
                        System.Console.WriteLine("SensorFormString(1ch/2ch/3ch)," + DstrForm[0] + "," +
                                                        DstrForm[1] + "," + DstrForm[2]);

                        //センサビーム数
                        System.Console.WriteLine("SensorBeamNumber(1ch/2ch/3ch)," + DstrBeams[0] + "," +
                                                      DstrBeams[1] + "," + DstrBeams[2]);

                        //センサビームピッチ、センササイズ
                        System.Console.WriteLine("SensorPitch(1ch/2ch/3ch)," + DstrPitch[0] + "," +
                                                                DstrPitch[1] + "," + DstrPitch[2]);

                        //ミューティング設定パラメータ
                        System.Console.WriteLine("MutingSettingParameter,");
                        System.Console.WriteLine("MutingKind," + MutingKind);
                        System.Console.WriteLine("T1min," + T1minput);
                        System.Console.WriteLine("T1max," + T1maxinput);
                        System.Console.WriteLine("T2," + T2);
                        System.Console.WriteLine("T3," + T3);
                        System.Console.WriteLine("T4," + T4);
                        System.Console.WriteLine("T5," + T5);

                        //測定時間
                        System.Console.WriteLine("Measurementtime,");
                        // The header names nine columns and ends with a comma. Each data row below
                        // has nine values, matching the nine fields OnOpenLogButton reads per
                        // record.
                        System.Console.WriteLine("M1,M2,M3,M4,M5,Blockedchannel,Blocked bottom axis number,Blocked top axis number,Seq Flag,");

                        switch (DeOutputTarget)
                        {
                            case EOutputTarget.GRID_DATA:
                                // Sorts the store's list in place by ascending sequence number
                                // before writing.
                                DlstMutStatisticsDataDtl.Sort((a, b) => (int)(a.DuiDataSeq) - (int)(b.DuiDataSeq));
                                for (int i = 0; i < DlstMutStatisticsDataDtl.Count; i++)
                                {
                                    // アナライザ表示欄
                                    System.Console.WriteLine(DlstMutStatisticsDataDtl[i].GetTime1().ToString("D") + "," +
                                                                DlstMutStatisticsDataDtl[i].GetTime2().ToString("D") + "," +
                                                                DlstMutStatisticsDataDtl[i].GetTime3().ToString("D") + "," +
                                                                DlstMutStatisticsDataDtl[i].GetTime4().ToString("D") + "," +
                                                                DlstMutStatisticsDataDtl[i].GetTime5().ToString("D") + "," +
                                                                DlstMutStatisticsDataDtl[i].GetBlockedChannel().ToString("D") + "," +
                                                                DlstMutStatisticsDataDtl[i].GetBlockedBottomAxisNum().ToString("D") + "," +
                                                                DlstMutStatisticsDataDtl[i].GetBlockedTopAxisNum().ToString("D") + "," +
                                                                DlstMutStatisticsDataDtl[i].GetSeqErrorFlag().ToString("D"));
                                }
                                break;

                            case EOutputTarget.ALL:
                                // Writes the grid rows top to bottom as stored text, so the file
                                // order is the display order.
                                for (int i = 0; i < MutAnalysisDatas.Count; i++)
                                {
                                    var T1time = MutAnalysisDatas[i].T1Time;
                                    var T2time = MutAnalysisDatas[i].T2Time;
                                    var T3time = MutAnalysisDatas[i].T3Time;
                                    var T4time = MutAnalysisDatas[i].T4Time;
                                    var T5time = MutAnalysisDatas[i].T5Time;
                                    var blockedchannel = MutAnalysisDatas[i].BlockedChannel;
                                    var blockedbottomaxis = MutAnalysisDatas[i].BlockedBottomAxis;
                                    var blockedtopaxis = MutAnalysisDatas[i].BlockedTopAxis;
                                    var seqflag = MutAnalysisDatas[i].SeqFlag;
                                    System.Console.WriteLine(T1time + "," + T2time + "," + T3time + "," + T4time + "," + T5time + "," +
                                                                              blockedchannel + "," + blockedbottomaxis + "," + blockedtopaxis + "," + seqflag);
                                }
                                // The using block disposes the writer afterwards, which also
                                // flushes it.
                                sw.Flush();
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, from opening the file to writing it, is reported in a message
                    // box titled with the save-dialog title.
                    MessageBox.Show(ex.Message, CommonResource.Save_Dlg_Title, MessageBoxButton.OK, MessageBoxImage.Error);
                }
                finally
                {
                    // Restores the console writer whether or not the save succeeded; the file
                    // writer is already disposed by then.
                    System.Console.SetOut(stdOut);
                }
            }
        }

        /// <summary>
        /// 言語情報更新
        /// </summary>
        public void UpdateViewLang()
        {
            // Resets the text from the resources of the current language, picking Start or Stop
            // from the view's working state. This keeps the comparison in OnStartStop matching
            // after a language change.
            if (View.CMutSixSigmaAnalyze.IsWorking() == true)
            {
                StartStop = CommonResource.SixSigma_Stop;
            }
            else
            {
                StartStop = CommonResource.SixSigma_Start;
            }

            // The selection is saved before MutType is recreated and reassigned afterwards, so the
            // chosen measurement target survives the list rebuild. The setter also reruns
            // ViewChangeControl.
            Setting.EMutTypeStandard diTypeStd = SelectedMutType;

            //測定対象選択
            MutType = Parameter.CMutTypeStandardInfo.Create();

            SelectedMutType = diTypeStd;

            //正規分布グラフ更新
            if (UpdateNormalDistributionGraph != null)
            {
                UpdateNormalDistributionGraph();
            }
        }

        #endregion methid

        #region Initialize

        /// <summary>
        /// 初期化処理
        /// </summary>
        public void InitData()
        {
            //測定データ取得・クリア時にクリア
            this.MutAnalysisDatas.Clear();

            //保存は出来ないようにしておく
            IsEnableSaveLog = false;
        }

        #endregion Initialize
    }
}
