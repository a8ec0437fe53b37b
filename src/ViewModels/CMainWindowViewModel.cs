/*
 * The hub of the program: the tool settings, the application state, the setting parameters being
 * edited, the device link and the logs read from the sensor, shared by every screen as static
 * members, and the delegates through which pages call back into the main window. As the main
 * window's view model it also holds the function tree and the page area (a page's view model is
 * created when the page is opened, and the previous page's worker is stopped), and the commands:
 * connect, read from and write to the sensor, setting files, login, passwords, safety distance,
 * language, about and exit.
 */
using System;
using System.Collections.Generic;
using SDManager2.Common;
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using SDManager2.File;
using SDManager2.IFU;
using SDManager2.SettingParameterCtrl;
using SDManager2.ViewModels.Parameter;

namespace SDManager2.ViewModels
{
    /// <summary>
    /// メインウィンドウの ViewModel
    /// </summary>
    public partial class CMainWindowViewModel : CViewModelBase
    {
        /// <summary>
        /// 最大接続数
        /// </summary>
        public const int CiMaxChannel = 3;

        /// <summary>
        /// 言語とカルチャ名のマップ
        /// </summary>
        public static readonly Dictionary<ELangType, string> CdicTypeCulturesMap = new Dictionary<ELangType, string>()
        {
            { ELangType.JP, "ja-JP" },
            { ELangType.EN, "en-US" },
            { ELangType.GE, "de-DE" },
            { ELangType.ITA, "it-IT" },
            { ELangType.CHA, "zh-CHS" },
        };

        /// <summary>
        /// ツール設定ファイル
        /// </summary>
        public static CToolSettingFile DclToolSetting { get; set; }

        /// <summary>
        /// アプリケーション情報
        /// </summary>
        public static CAppInfo DclAppInfo { get; set; } = new CAppInfo();

        /// <summary>
        /// 編集中の設定パラメータ
        /// </summary>
        public static CSettingParameter DclSettingParameter { get; set; } = new CSettingParameter();

        /// <summary>
        /// 設定パラメータ制御 (ファイル, CRC)
        /// </summary>
        public static CSettingParameterCtrl DclSettingParameterCtrl { get; set; } = new CSettingParameterCtrl();

        /// <summary>
        /// インターフェースユニット通信 (未接続は null)
        /// </summary>
        public static CIFU DclIFU { get; set; }

        /// <summary>
        /// センサ状態情報
        /// </summary>
        public static CSensorSttsInfo DclSensorSttsInfo { get; set; } = new CSensorSttsInfo();

        /// <summary>
        /// エラーログ (チャンネル毎)
        /// </summary>
        public static CErrorLog[] DclErrorLog { get; set; } = { new CErrorLog(), new CErrorLog(), new CErrorLog() };

        /// <summary>
        /// 警告ログ (チャンネル毎)
        /// </summary>
        public static CWarningLog[] DclWarningLog { get; set; } = { new CWarningLog(), new CWarningLog(), new CWarningLog() };

        /// <summary>
        /// ミューティング統計データ
        /// </summary>
        public static CMutStatisticsData DclMutStatisticsData { get; set; } = new CMutStatisticsData();

        /// <summary>
        /// フローティングブランキング有効 (チャンネル毎)
        /// </summary>
        public static bool[] DbFltFunc = new bool[CiMaxChannel];

        /// <summary>
        /// 分解能低減有効 (チャンネル毎)
        /// </summary>
        public static bool[] DbReducedFunc = new bool[CiMaxChannel];

        /// <summary>
        /// フローティング光軸数 (チャンネル毎)
        /// </summary>
        public static string[] DstrFltBeams = { "0", "0", "0" };

        /// <summary>
        /// 分解能低減光軸数 (チャンネル毎)
        /// </summary>
        public static string[] DstrReducedBeams = { CFltBlanking.CstrMinBeamsNum, CFltBlanking.CstrMinBeamsNum, CFltBlanking.CstrMinBeamsNum };

        /// <summary>
        /// 設定を編集できるモードか
        /// </summary>
        public static bool IsEditableMode { get; set; }

        /// <summary>
        /// ユーザモードで読み直すか (ログイン後)
        /// </summary>
        public static bool DbWillDataReadUserMode { get; set; }

        /// <summary>
        /// 管理者モードで読み直すか (ログイン後)
        /// </summary>
        public static bool DbWillDataReadAdminMode { get; set; }

        // ---- 各画面の ViewModel (画面を開いたときに作成する) ----
        // main window and dialogs
        /// <summary>
        /// 警告メッセージ欄の ViewModel (起動時から存在する)
        /// </summary>
        public static CWarningMessageViewModel DclVmWarningMessage { get; set; } = new CWarningMessageViewModel();
        // setting pages: blanking and warning zone
        /// <summary>
        /// 固定ブランキング画面の ViewModel
        /// </summary>
        public static CFixBlankingViewModel DclVmFixBlanking { get; set; }
        /// <summary>
        /// フローティングブランキング画面の ViewModel
        /// </summary>
        public static CFltBlankingViewModel DclVmFltBlanking { get; set; }
        /// <summary>
        /// 警告ゾーン画面の ViewModel
        /// </summary>
        public static CWarningZoneViewModel DclVmWarningZone { get; set; }
        // setting pages: muting, outputs and lamps, interlock, pre-reset, PNP/NPN, resolution, response, recovery
        /// <summary>
        /// ミューティング・オーバーライド画面の ViewModel
        /// </summary>
        public static CMutOverrideViewModel DclVmMutOverride { get; set; }
        /// <summary>
        /// 補助出力・エンドキャップランプ画面の ViewModel
        /// </summary>
        public static CAuxEndCapLampViewModel DclVmEndCapLamp { get; set; }
        /// <summary>
        /// インターロック・外部機器監視画面の ViewModel
        /// </summary>
        public static CInterlockEDMViewModel DclVmInterlock { get; set; }
        /// <summary>
        /// プリリセット画面の ViewModel
        /// </summary>
        public static CPreResetViewModel DclVmPreReset { get; set; }
        /// <summary>
        /// PNP/NPN 選択画面の ViewModel
        /// </summary>
        public static CPnpNpnViewModel DclVmPnpNpn { get; set; }
        /// <summary>
        /// 分解能低減画面の ViewModel
        /// </summary>
        public static CReducedResolutionViewModel DclVmReducedResolution { get; set; }
        /// <summary>
        /// 応答時間切替画面の ViewModel
        /// </summary>
        public static CSlowResponseViewModel DclVmSlowResponse { get; set; }
        /// <summary>
        /// 設定リカバリ画面の ViewModel
        /// </summary>
        public static CSettingRecoveryViewModel DclVmSettingRecovery { get; set; }
        // monitor pages: light charts and lists
        /// <summary>
        /// 入光量グラフ画面の ViewModel
        /// </summary>
        public static CIncidentLighChartViewModel DclVmIncidentLightChart { get; set; }
        /// <summary>
        /// 入光量一覧画面の ViewModel
        /// </summary>
        public static CIncidentLighListViewModel DclVmIncidentLightList { get; set; }
        /// <summary>
        /// 相互干渉光グラフ画面の ViewModel
        /// </summary>
        public static CInterferenceLightChartViewModel DclVmInterferenceLightChart { get; set; }
        /// <summary>
        /// 相互干渉光一覧画面の ViewModel
        /// </summary>
        public static CInterferenceLightListViewModel DclVmInterferenceLightList { get; set; }
        // monitor pages: status, muting monitor and statistics, logs
        /// <summary>
        /// ステータス情報画面の ViewModel
        /// </summary>
        public static CSttsInfoViewModel DclVmSttsInfo { get; set; }
        /// <summary>
        /// ミューティングワンデータモニタ画面の ViewModel
        /// </summary>
        public static CMutOneDataMonitorViewModel DclVmMutOneDataMonitor { get; set; }
        /// <summary>
        /// ミューティング統計解析画面の ViewModel
        /// </summary>
        public static CMutSixSigmaAnalyzeViewModel DclVmMutSixSigmaAnalyze { get; set; }
        /// <summary>
        /// 保守情報画面の ViewModel
        /// </summary>
        public static CLogInfoViewModel DclVmLogInfo { get; set; }
        /// <summary>
        /// ログ履歴画面の ViewModel
        /// </summary>
        public static CLogsHistoryViewModel DclVmLogsHistory { get; set; }

        /// <summary>
        /// モニタ機能の表示更新
        /// </summary>
        public static Action UpdateMonitorFuncDelegate;

        /// <summary>
        /// ティーチイン中の処理の実行 (処理を同期で実行する)
        /// </summary>
        public static Action<Action> ActionForTeachInModeDelegate;

        /// <summary>
        /// センサ状態の再読込
        /// </summary>
        public static Action RefreshSensorStateDelegate;

        /// <summary>
        /// 設定パラメータの表示更新
        /// </summary>
        public static Action<bool, int> UpdateUISettingParamDelegate;

        /// <summary>
        /// 指定の ViewModel の画面を表示中か
        /// </summary>
        public static Func<string, bool> IsSetCurrentViewDelegate;

        /// <summary>
        /// 他の画面を表示中か
        /// </summary>
        public static Func<bool> IsVisibillityOtherPageDelegate;

        /// <summary>
        /// 操作部の有効/無効の切替
        /// </summary>
        public static Action<bool> UpdateForControlStateDelegate;

        /// <summary>
        /// エリアデータ破棄の確認 (破棄してよければ true)
        /// </summary>
        public static Func<bool> NotifyAreaDataDestructionDelegate;

        /// <summary>
        /// RR センサか
        /// </summary>
        /// <param name="DiChannel">チャンネル</param>
        /// <returns>RR センサなら true</returns>
        public static bool IsRRSensor(int DiChannel)
        {
            // Reads the special type from the edited setting parameter for the given channel, not
            // from the device, so the answer follows whatever was last read from the sensor,
            // loaded from a file or created as new. Only the two RR values return true; every
            // other special type returns false.
            ESensorSpecial DeSpecial = DclSettingParameter.GetSensorBasic(DiChannel).GetSensorSpecial();
            return DeSpecial == ESensorSpecial.RR_STANDARD || DeSpecial == ESensorSpecial.RR_02TS;
        }

        /// <summary>
        /// ファイル名用の年月日を取得する
        /// </summary>
        /// <returns>yyyyMMdd</returns>
        public static string GetYearMonthDate()
        {
            // Uses the local clock of the PC. The custom format always gives four year digits,
            // then two month digits, then two day digits, with no separators, so names built from
            // it sort in date order.
            return DateTime.Now.ToString("yyyyMMdd");
        }

        /// <summary>
        /// 表示中の画面の ViewModel クラス名 (ワーカースレッドから参照する)
        /// </summary>
        private static volatile string DstrCurrentVmName = "";

        /// <summary>
        /// フローティング/分解能低減の状態を設定パラメータから読み直す
        /// </summary>
        /// <param name="DiChannel">チャンネル</param>
        public static void SyncFltReducedFunc(int DiChannel)
        {
            // Reads floating blanking entry 0 of the channel. Both the floating blanking and the
            // reduced resolution functions live in this one entry, and its function mode tells
            // which of the two is in use. The channel must be 0 to CiMaxChannel - 1, because the
            // four per-channel arrays it writes hold exactly three elements.
            CFltBlanking DclFlt = DclSettingParameter.GetFltBlanking_0(DiChannel);
            bool DbReduced = DclFlt.GetFuncMode() == EFuncMode.REDUCED_RESOLUTION;
            // The two flags exclude each other. For example, with the function setting on and the
            // mode REDUCED_RESOLUTION, DbFltFunc becomes false and DbReducedFunc becomes true.
            // With the function setting off, both flags are false whatever the mode is.
            DbFltFunc[DiChannel] = DclFlt.GetFuncSetting() && !DbReduced;
            DbReducedFunc[DiChannel] = DclFlt.GetFuncSetting() && DbReduced;
            // The beam count is copied even when the function is off, into the array chosen by the
            // mode. The other array keeps the value it had before, so switching modes on a page
            // still shows the last count that was held for that function.
            if (DbReduced)
            {
                DstrReducedBeams[DiChannel] = DclFlt.GetBeamsNum();
            }
            else
            {
                DstrFltBeams[DiChannel] = DclFlt.GetBeamsNum();
            }
        }

        /// <summary>
        /// インターフェースユニットを作成して接続する
        /// </summary>
        /// <param name="DstrComPort">COMポート</param>
        /// <returns>接続できれば true</returns>
        public static bool ConnectIFU(string DstrComPort)
        {
            // DclToolSetting must already be loaded, because the minimum interval and the timeouts
            // come from it. The new unit is built on a fresh serial link and first held only in a
            // local variable.
            CIFU DclNewIFU = new CIFU(new SDManager2.Communication.CSerialCommunication(), DclToolSetting.GetMinCommInterval(),
                DclToolSetting.GetResTimeout(), DclToolSetting.GetResTimeoutDataEnable(), DclToolSetting.GetCommTimeout());
            // A null status means the connection failed. In that case DclIFU and the application
            // state are left exactly as they were.
            CControllerSttsInfo DclStts = App.Connection(DclNewIFU, DstrComPort);
            if (DclStts == null)
            {
                return false;
            }
            // The shared link is published only after a successful connection. Everything below
            // reads from it.
            DclIFU = DclNewIFU;
            // システムバージョン (インターフェースユニットのバージョン)
            int DiIfuVersion = DclIFU.GetControllerInformation().GetInterfaceUnitVersion();
            // The interface unit version selects the system version. 0x0100 gives V_100. Shifting
            // right by four bits maps 0x0110 to 0x011F onto 0x011, so for example 0x0112 gives
            // V_11X. Any other value, such as 0x0120 (0x012 after the shift), falls through to
            // V_1X.
            DclAppInfo.DeSensorSysVer = (DiIfuVersion == 0x0100) ? ESensorSysVer.V_100 : ((DiIfuVersion >> 4) == 0x011) ? ESensorSysVer.V_11X : ESensorSysVer.V_1X;
            DclAppInfo.IsOffline = false;
            DclAppInfo.DeSensorMode = DclStts.GetSensorMode();
            // Connecting makes the settings editable. CommunicationSetting sets this back to false
            // whenever the program ends up with no link.
            IsEditableMode = true;
            return true;
        }

        /// <summary>
        /// センサから接続数, モード, 設定パラメータ (CRC の比較元), 状態, ログを読み込む
        /// </summary>
        /// <param name="DeMode">読込むモード (NONE ならセンサのモードを読む)</param>
        /// <returns>エラーコード</returns>
        public static EErrorCode ReadFromSensor(ESensorMode DeMode)
        {
            // With NONE, the mode the sensor currently reports is used. Any other value is passed
            // straight on, which lets ReadAgainIfAsked force a user or admin read after a login.
            if (DeMode == ESensorMode.NONE)
            {
                DeMode = DclIFU.GetSensorMode().GetSensorMode();
            }
            // The mode is stored before any request is sent, so it stays updated even when one of
            // the early returns below reports a communication error.
            DclAppInfo.DeSensorMode = DeMode;

            // The steps run in a fixed order and each one depends on the one before: connection
            // count, basic info, setting parameters, status, sensor form and logs, then muting
            // statistics. The first three return at once on failure.
            CSensorConnCntInfo DclConnCnt = DclIFU.GetSenserConnCnt(DeMode);
            if (DclConnCnt.GetErrorCode() != EErrorCode.NORMAL)
            {
                return DclConnCnt.GetErrorCode();
            }
            // The count arrives as text. int.Parse throws FormatException if the text is not a
            // whole number, and nothing here catches it. DiConnection is updated before the basic
            // info request, so it stays updated even if a later step fails.
            int DiConnection = int.Parse(DclConnCnt.GetConnCnt());
            DclAppInfo.DiConnection = DiConnection;

            // センサバージョン (センサ基本情報のソフトウェアバージョン)
            CSensorBasicInfo DclBasicInfo = DclIFU.GetSenserBasicInfo(DiConnection);
            if (DclBasicInfo.GetErrorCode() != EErrorCode.NORMAL)
            {
                return DclBasicInfo.GetErrorCode();
            }
            for (int DiChannel = 0; DiChannel < DiConnection; DiChannel++)
            {
                // A software version strictly above 0x0100 counts as V_11X. Exactly 0x0100, or
                // anything lower, counts as V_100.
                DclAppInfo.DeSensorVer[DiChannel] = (DclBasicInfo.GetSensorBasic(DiChannel).GetSoftwareVersion() > 0x0100) ? ESensorVer.V_11X : ESensorVer.V_100;
            }

            // The version of channel 0 is passed for the whole read, even when several sensors are
            // connected.
            CSettingParameterInfo DclInfo = DclIFU.ReadSettingParameter(DiConnection, DeMode, DclAppInfo.DeSensorVer[0]);
            if (DclInfo.GetErrorCode() != EErrorCode.NORMAL)
            {
                return DclInfo.GetErrorCode();
            }
            // Replaces the shared reference with a new object. Any code still holding the previous
            // CSettingParameter instance keeps the old data.
            DclSettingParameter = DclInfo.GetSettingParameter();

            // 書込み時の CRC チェックの比較元
            for (int DiChannel = 0; DiChannel < DiConnection; DiChannel++)
            {
                // Each channel's read data is held, and the floating and reduced resolution state
                // is synced from it, before the CRC is saved for all channels. The CRC is the
                // reference value that writing compares against.
                DclSettingParameterCtrl.HoldNewData(DclSettingParameter, DiChannel);
                SyncFltReducedFunc(DiChannel);
            }
            DclSettingParameterCtrl.SaveCRCforReadWrite(DclSettingParameter, DiConnection);
            DclAppInfo.SetSerialNumbers(DclSettingParameter);
            // Only SETTING_ADMIN marks an admin read. Every other mode, including the one resolved
            // from NONE, is recorded as a user read. Clearing IsFileRead marks the current data as
            // coming from the sensor rather than from a file.
            DclAppInfo.DeReadState = (DeMode == ESensorMode.SETTING_ADMIN) ? ReadState.READ_COMP_ADMIN : ReadState.READ_COMP_USER;
            DclAppInfo.IsFileRead = false;

            // 状態とログ
            DclSensorSttsInfo = DclIFU.GetSenserStatusInfo();
            // The settings already count as read at this point. Any error from here on is only
            // reported through the return value and does not undo what was stored above.
            EErrorCode DeErrorCode = DclSensorSttsInfo.GetErrorCode();
            if (DeErrorCode == EErrorCode.NORMAL)
            {
                // Requesting the sensor form is skipped unless the status read succeeded, so any
                // earlier error carries forward unchanged.
                DeErrorCode = DclIFU.RequestMonitorSensorAsciiForm();
            }
            // The loop stops at the first channel whose form or log read fails. The remaining
            // channels keep the logs they had before.
            for (int DiChannel = 0; DiChannel < DiConnection && DeErrorCode == EErrorCode.NORMAL; DiChannel++)
            {
                string DstrForm = "";
                // The form string is stored even when this call fails. The logs of that same
                // channel are still requested before the loop ends.
                DeErrorCode = DclIFU.GetMonitorSensorAsciiForm(DiChannel, ref DstrForm);
                DclAppInfo.DlstSensorForm[DiChannel] = DstrForm;

                CErrorLogInfo DclErrorLogInfo = DclIFU.GetErrorLog(DiChannel);
                // Both logs are stored whatever their own error codes are. Their codes only decide
                // the result returned below.
                DclErrorLog[DiChannel] = DclErrorLogInfo.GetErrorLog();
                CWarningLogInfo DclWarningLogInfo = DclIFU.GetWarningLog(DiChannel);
                DclWarningLog[DiChannel] = DclWarningLogInfo.GetWarningLog();
                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    // The error log's code takes precedence over the warning log's code. The
                    // warning log's code is used only when the error log reported NORMAL.
                    DeErrorCode = (DclErrorLogInfo.GetErrorCode() != EErrorCode.NORMAL) ? DclErrorLogInfo.GetErrorCode() : DclWarningLogInfo.GetErrorCode();
                }
            }
            if (DeErrorCode == EErrorCode.NORMAL)
            {
                // The muting statistics are fetched only when every earlier step succeeded.
                // Otherwise DclMutStatisticsData keeps its previous contents.
                CMutStatisticsDataInfo DclMutInfo = DclIFU.GetMutStatisticsData();
                DclMutStatisticsData = DclMutInfo.GetMutStatisticsData();
                DeErrorCode = DclMutInfo.GetErrorCode();
            }
            return DeErrorCode;
        }

        /// <summary>
        /// 設定ファイルを選択チャンネルに読み込む
        /// </summary>
        /// <param name="DstrFilePath">ファイルパス</param>
        /// <returns>エラーコード</returns>
        public static EErrorCode LoadSettingFile(string DstrFilePath)
        {
            // The file always goes into the channel currently selected in the main window.
            int DiChannel = DclAppInfo.DISelectChannel;
            // The shared parameters are passed through a local reference, so DclSettingParameter
            // is replaced only after LoadFile reports NORMAL. On any error the shared object is
            // left untouched.
            CSettingParameter DclParam = DclSettingParameter;
            EErrorCode DeErrorCode = DclSettingParameterCtrl.LoadFile(DstrFilePath, DiChannel, ref DclParam, DclAppInfo.IsOffline, DclAppInfo.DeSensorSysVer);
            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DclSettingParameter = DclParam;
                DclAppInfo.DstrFilePath[DiChannel] = DstrFilePath;
                DclAppInfo.IsFileRead = true;
                // The connection count grows to cover the loaded channel and never shrinks. For
                // example, with one connection and channel 2 selected, it becomes 3.
                DclAppInfo.DiConnection = Math.Max(DclAppInfo.DiConnection, DiChannel + 1);
                SyncFltReducedFunc(DiChannel);
                // Offline there is no sensor to write to, so no CRC reference is saved.
                if (!DclAppInfo.IsOffline)
                {
                    // 開いた設定をセンサへ書き込めるよう, 読込時と同じく CRC の比較元を保存する
                    DclSettingParameterCtrl.SaveCRCforReadWrite(DclSettingParameter, DclAppInfo.DiConnection);
                }
            }
            return DeErrorCode;
        }

        /// <summary>
        /// 選択チャンネルの設定をファイルに保存する
        /// </summary>
        /// <param name="DstrFilePath">ファイルパス</param>
        /// <returns>エラーコード</returns>
        public static EErrorCode SaveSettingFile(string DstrFilePath)
        {
            // Saves the selected channel, using that channel's sensor version together with the
            // system version.
            int DiChannel = DclAppInfo.DISelectChannel;
            EErrorCode DeErrorCode = DclSettingParameterCtrl.SaveFile(DstrFilePath, DclSettingParameter, DiChannel, DclAppInfo.DeSensorVer[DiChannel], DclAppInfo.DeSensorSysVer);
            if (DeErrorCode == EErrorCode.NORMAL)
            {
                // The path is remembered only when the save succeeded.
                DclAppInfo.DstrFilePath[DiChannel] = DstrFilePath;
            }
            return DeErrorCode;
        }

        // ---- メインウィンドウ ----

        /// <summary>
        /// 機能ツリー
        /// </summary>
        public List<CTreeInfoViewModel> TreeInfo { get; private set; }

        /// <summary>
        /// 表示中の画面の種別
        /// </summary>
        private EFuncViewType DeCurrentView = EFuncViewType.NONE;

        private object currentPage;
        /// <summary>
        /// 画面エリアに表示中の画面 (UserControl)
        /// </summary>
        public object CurrentPage
        {
            get { return this.currentPage; }
            // Raising the change notification makes the page area swap to the new page, or clear
            // it when the value is null.
            set { this.currentPage = value; RaisePropertyChanged("CurrentPage"); }
        }

        private List<string> channels = new List<string>();
        /// <summary>
        /// 選択できるチャンネル
        /// </summary>
        public List<string> Channels
        {
            get { return this.channels; }
            set { this.channels = value; RaisePropertyChanged("Channels"); }
        }

        /// <summary>
        /// 選択チャンネル (切り替えると表示中の画面を開き直す)
        /// </summary>
        public int SelectedChannel
        {
            // The selected channel is stored in the shared application state, not in this view
            // model, so the static methods above use the same channel.
            get { return DclAppInfo.DISelectChannel; }
            set
            {
                // Negative values such as -1 are ignored, and so is re-selecting the channel that
                // is already selected. Either way, nothing is reloaded.
                if (value < 0 || value == DclAppInfo.DISelectChannel)
                {
                    return;
                }
                DclAppInfo.DISelectChannel = value;
                RaisePropertyChanged("SelectedChannel");
                // The status is refreshed first, then the current page is reopened, so its view
                // model is rebuilt for the newly selected channel.
                this.UpdateStatus();
                this.OpenPage(this.DeCurrentView);
            }
        }

        private bool isControlEnable = true;
        /// <summary>
        /// メニューと機能ツリーを操作できるか (ティーチング中は不可)
        /// </summary>
        public bool IsControlEnable
        {
            get { return this.isControlEnable; }
            // False while teaching, as set through UpdateForControlStateDelegate.
            set { this.isControlEnable = value; RaisePropertyChanged("IsControlEnable"); }
        }

        /// <summary>
        /// モード表示
        /// </summary>
        public string DstrModeText { get; private set; }

        /// <summary>
        /// 接続表示
        /// </summary>
        public string DstrConnectionText { get; private set; }

        /// <summary>
        /// シリアル番号表示
        /// </summary>
        public string DstrSerialText { get; private set; }

        /// <summary>
        /// 通信設定 (接続)
        /// </summary>
        public System.Windows.Input.ICommand CommunicationSettingCommand { get; private set; }
        /// <summary>
        /// センサから読込み
        /// </summary>
        public System.Windows.Input.ICommand ReadCommand { get; private set; }
        /// <summary>
        /// センサへ書込み (設定一覧)
        /// </summary>
        public System.Windows.Input.ICommand WriteCommand { get; private set; }
        /// <summary>
        /// 新規ファイル
        /// </summary>
        public System.Windows.Input.ICommand NewFileCommand { get; private set; }
        /// <summary>
        /// 設定ファイルを開く
        /// </summary>
        public System.Windows.Input.ICommand OpenFileCommand { get; private set; }
        /// <summary>
        /// 設定ファイルに保存
        /// </summary>
        public System.Windows.Input.ICommand SaveFileCommand { get; private set; }
        /// <summary>
        /// ログイン
        /// </summary>
        public System.Windows.Input.ICommand LoginCommand { get; private set; }
        /// <summary>
        /// パスワード変更
        /// </summary>
        public System.Windows.Input.ICommand PasswordChangeCommand { get; private set; }
        /// <summary>
        /// パスワードクリア
        /// </summary>
        public System.Windows.Input.ICommand PasswordClearCommand { get; private set; }
        /// <summary>
        /// 安全距離計算
        /// </summary>
        public System.Windows.Input.ICommand SafetyDistanceCommand { get; private set; }
        /// <summary>
        /// バージョン情報
        /// </summary>
        public System.Windows.Input.ICommand AboutCommand { get; private set; }

        /// <summary>
        /// メインウィンドウの ViewModel を作成し, 各画面からの呼出し先を設定する
        /// </summary>
        public CMainWindowViewModel()
        {
            // The tree has two groups, nine monitor pages and eleven setting pages. The order of
            // each list is the order in which the pages are shown.
            this.TreeInfo = new List<CTreeInfoViewModel>
            {
                this.CreateTree("Monitor", new List<EFuncViewType>
                {
                    EFuncViewType.STTS_INFO,
                    EFuncViewType.INCIDENT_LIGHT_CHART,
                    EFuncViewType.INCIDENT_LIGHT_LIST,
                    EFuncViewType.INTERFERENCE_LIGHT_CHART,
                    EFuncViewType.INTERFERENCE_LIGHT_LIST,
                    EFuncViewType.LOG_INFO,
                    EFuncViewType.LOGS_HISTORY,
                    EFuncViewType.MUT_ONE_DATA_MONITOR,
                    EFuncViewType.MUT_SIX_SIGMA_ANALYZE,
                }),
                this.CreateTree("Settings", new List<EFuncViewType>
                {
                    EFuncViewType.FIX_BLANKING,
                    EFuncViewType.FLT_BLANKING,
                    EFuncViewType.WARNING_ZONE,
                    EFuncViewType.MUT_OVERRIDE,
                    EFuncViewType.AUX_END_CAP_LAMP,
                    EFuncViewType.INTERLOCK_EDM,
                    EFuncViewType.PRE_RESET,
                    EFuncViewType.PNP_NPN,
                    EFuncViewType.REDUCED_RESOLUTION,
                    EFuncViewType.SLOW_RESPONSE,
                    EFuncViewType.SETTING_RECOVERY,
                }),
            };

            this.CommunicationSettingCommand = new RelayCommand(() => this.CommunicationSetting());
            // Reads in whatever mode the sensor itself reports.
            this.ReadCommand = new RelayCommand(() => this.ReadAndShow(ESensorMode.NONE));
            this.WriteCommand = new RelayCommand(this.WriteToSensor);
            this.NewFileCommand = new RelayCommand(this.NewFile);
            this.OpenFileCommand = new RelayCommand(this.OpenFile);
            this.SaveFileCommand = new RelayCommand(this.SaveFile);
            this.LoginCommand = new RelayCommand(this.Login);
            this.PasswordChangeCommand = new RelayCommand(() => this.ShowDialog(new SDManager2.View.CPasswordChange()));
            this.PasswordClearCommand = new RelayCommand(() => this.ShowDialog(new CPasswordClear()));
            // The safety distance tool opens through the application's modal view host rather than
            // through ShowDialog, so its owner is set there.
            this.SafetyDistanceCommand = new RelayCommand(() => ((App)System.Windows.Application.Current).ShowModalView(new CSafetyDistanceCalculationViewModel()));
            this.AboutCommand = new RelayCommand(() => this.ShowDialog(new SDManager2.View.CAbout()));

            // The delegates are static. Each constructed main window view model overwrites them,
            // so the pages always call back into the most recently built instance.
            UpdateMonitorFuncDelegate = this.UpdateMonitorFunc;
            ActionForTeachInModeDelegate = this.ActionForTeachInMode;
            // Dispatcher.Invoke is synchronous, so a worker thread that calls this waits until the
            // status texts have been updated on the UI thread.
            RefreshSensorStateDelegate = () => this.OnUIThread(this.UpdateStatus);
            UpdateUISettingParamDelegate = (DbIsFileOpen, DiTarget) => this.OnUIThread(() => this.UpdateUISettingParam(DbIsFileOpen, DiTarget));
            // Compares against the volatile page name, so worker threads can ask which page is
            // open without going through the UI thread.
            IsSetCurrentViewDelegate = (DstrVmName) => DstrCurrentVmName == DstrVmName;
            // True whenever any page is open. The name is empty only between OpenPage's reset and
            // the moment the new page is shown, or when no page opened at all.
            IsVisibillityOtherPageDelegate = () => DstrCurrentVmName != "";
            // Teaching disables the menu and the tree. Ending teaching enables them again.
            UpdateForControlStateDelegate = (DbIsTeaching) => this.OnUIThread(() => this.IsControlEnable = !DbIsTeaching);
            // Only OK allows the area data to be discarded. Cancel, or closing the box, returns
            // false.
            NotifyAreaDataDestructionDelegate = () => System.Windows.MessageBox.Show(Properties.Resources.Msg_Area_Data_Destruction, "",
                System.Windows.MessageBoxButton.OKCancel) == System.Windows.MessageBoxResult.OK;

            // The timer is one-shot: it is due after CiMutMonitorInterval and has an infinite
            // period. The callback schedules the next run itself, so runs never overlap.
            this.DclMutMonitorTimer = new System.Threading.Timer(this.MonitorMutingData, null, CiMutMonitorInterval, System.Threading.Timeout.Infinite);

            // ログイン後に再表示する画面の ViewModel (画面を開くと作り直す)
            DclVmSttsInfo = new CSttsInfoViewModel();
            DclVmInterlock = new CInterlockEDMViewModel();
            DclVmMutOverride = new CMutOverrideViewModel();
            DclVmEndCapLamp = new CAuxEndCapLampViewModel();
            DclVmReducedResolution = new CReducedResolutionViewModel();
            DclVmSlowResponse = new CSlowResponseViewModel();
            // 作成時に監視機能を設定へ書き込むので, 起動時に一度だけ作り, 開くたびに InitData で読み直す
            DclVmFltBlanking = new CFltBlankingViewModel();

            // At construction no page is open yet. The status area still gets one channel entry,
            // CH1, even when there are no connections.
            this.UpdateStatus();
        }

        /// <summary>
        /// 起動時の通信設定 (キャンセルされたら起動しない)
        /// </summary>
        public void Start()
        {
            // The result is recorded as the launch flag. It is false only when the user cancels
            // the communication dialog.
            DclAppInfo.DbIsRaunch = this.CommunicationSetting();
        }

        /// <summary>
        /// 機能ツリーのグループを作る (表示名はリソース "Tree_" + 名前)
        /// </summary>
        private CTreeInfoViewModel CreateTree(string DstrGroup, List<EFuncViewType> DlstPages)
        {
            // Each child's label comes from the resource key "Tree_" followed by the enum name,
            // for example "Tree_STTS_INFO", in the current resource culture. Each child carries
            // its page type, so a click can be mapped to OpenPage. The group node carries no page
            // type.
            List<CTreeInfoViewModel> DlstChild = new List<CTreeInfoViewModel>();
            foreach (EFuncViewType DePage in DlstPages)
            {
                DlstChild.Add(new CTreeInfoViewModel(Properties.Resources.ResourceManager.GetString("Tree_" + DePage, Properties.Resources.Culture)) { DeFuncViewType = DePage });
            }
            return new CTreeInfoViewModel(Properties.Resources.ResourceManager.GetString("Tree_" + DstrGroup, Properties.Resources.Culture), DlstChild);
        }

        private void OnUIThread(Action DclAction)
        {
            // Blocks the caller until the UI thread has run the action. Called from the UI thread
            // itself, the action runs directly.
            System.Windows.Application.Current.Dispatcher.Invoke(DclAction);
        }

        private void ShowDialog(System.Windows.Window DclDialog)
        {
            // Makes the main window the owner, so the dialog stays above it. ShowDialog blocks
            // until the dialog is closed.
            DclDialog.Owner = System.Windows.Application.Current.MainWindow;
            DclDialog.ShowDialog();
        }

        /// <summary>
        /// 表示中の画面のワーカーを止める
        /// </summary>
        private void StopCurrentWorker()
        {
            // The light chart, light list and six sigma pages are always stopped. The fix
            // blanking, warning zone, muting override and end cap lamp pages are stopped only
            // while a link exists. Every other page type has nothing to stop here.
            bool DbLinked = DclIFU != null;
            switch (this.DeCurrentView)
            {
                case EFuncViewType.INCIDENT_LIGHT_CHART: SDManager2.View.CIncidentLighChart.StopWorker(); break;
                case EFuncViewType.INCIDENT_LIGHT_LIST: SDManager2.View.CIncidentLighList.StopWorker(); break;
                case EFuncViewType.INTERFERENCE_LIGHT_CHART: SDManager2.View.CInterferenceLightChart.StopWorker(); break;
                case EFuncViewType.INTERFERENCE_LIGHT_LIST: SDManager2.View.CInterferenceLightList.StopWorker(); break;
                case EFuncViewType.MUT_SIX_SIGMA_ANALYZE: SDManager2.View.CMutSixSigmaAnalyze.StopWorker(); break;
                case EFuncViewType.FIX_BLANKING: if (DbLinked) { SDManager2.View.CFixBlanking.StopWorkerThred(); } break;
                case EFuncViewType.WARNING_ZONE: if (DbLinked) { SDManager2.View.CWarningZone.StopWorkerThred(); } break;
                case EFuncViewType.MUT_OVERRIDE: if (DbLinked) { SDManager2.View.CMutOverride.StopWorkerThred(); } break;
                case EFuncViewType.AUX_END_CAP_LAMP: if (DbLinked) { SDManager2.View.CAuxEndCapLamp.StopWorkerThred(); } break;
            }
        }

        /// <summary>
        /// 画面を開く: 前の画面のワーカーを止め, ViewModel を作成してから画面を作る
        /// </summary>
        /// <param name="DeView">画面種別</param>
        public void OpenPage(EFuncViewType DeView)
        {
            // The old page's worker is stopped and the shared page name is cleared before anything
            // else changes. This way the muting monitor timer and the workers stop treating the
            // old page as current during the switch.
            this.StopCurrentWorker();
            DstrCurrentVmName = "";
            // Computed before DeCurrentView is overwritten. It is false when the same page is
            // reopened after a channel change, a read, a file open or a language change.
            bool DbFromOtherPage = this.DeCurrentView != DeView;
            this.DeCurrentView = DeView;
            // The page area is cleared first, so the old view is removed before the new view model
            // is created.
            this.CurrentPage = null;
            object DclVm = null;
            Func<object> DclView = null;
            switch (DeView)
            {
                case EFuncViewType.STTS_INFO: DclVm = DclVmSttsInfo = new CSttsInfoViewModel(); DclView = () => new SDManager2.View.CSttsInfo(); break;
                case EFuncViewType.INCIDENT_LIGHT_CHART: DclVm = DclVmIncidentLightChart = new CIncidentLighChartViewModel(); DclView = () => new SDManager2.View.CIncidentLighChart(); break;
                case EFuncViewType.INCIDENT_LIGHT_LIST: DclVm = DclVmIncidentLightList = new CIncidentLighListViewModel(); DclView = () => new SDManager2.View.CIncidentLighList(); break;
                case EFuncViewType.INTERFERENCE_LIGHT_CHART: DclVm = DclVmInterferenceLightChart = new CInterferenceLightChartViewModel(); DclView = () => new SDManager2.View.CInterferenceLightChart(); break;
                case EFuncViewType.INTERFERENCE_LIGHT_LIST: DclVm = DclVmInterferenceLightList = new CInterferenceLightListViewModel(); DclView = () => new SDManager2.View.CInterferenceLightList(); break;
                // The static view model is assigned, and InitData run, before the view factory is
                // called. A view that reads its view model during construction therefore already
                // finds the new one.
                case EFuncViewType.FIX_BLANKING: DclVm = DclVmFixBlanking = new CFixBlankingViewModel(); DclVmFixBlanking.InitData(); DclView = () => new SDManager2.View.CFixBlanking(); break;
                // Reuses the instance created in the constructor and only reloads its data.
                case EFuncViewType.FLT_BLANKING: DclVm = DclVmFltBlanking; DclVmFltBlanking.InitData(); DclView = () => new SDManager2.View.CFltBlanking(); break;
                case EFuncViewType.WARNING_ZONE: DclVm = DclVmWarningZone = new CWarningZoneViewModel(); DclVmWarningZone.InitData(); DclView = () => new SDManager2.View.CWarningZone(); break;
                case EFuncViewType.MUT_OVERRIDE: DclVm = DclVmMutOverride = new CMutOverrideViewModel(); DclVmMutOverride.InitData(); DclView = () => new SDManager2.View.CMutOverride(); break;
                case EFuncViewType.AUX_END_CAP_LAMP: DclVm = DclVmEndCapLamp = new CAuxEndCapLampViewModel(); DclVmEndCapLamp.InitData(); DclView = () => new SDManager2.View.CAuxEndCapLamp(); break;
                case EFuncViewType.INTERLOCK_EDM: DclVm = DclVmInterlock = new CInterlockEDMViewModel(); DclVmInterlock.InitData(); DclView = () => new SDManager2.View.CInterlockEDM(); break;
                case EFuncViewType.PRE_RESET: DclVm = DclVmPreReset = new CPreResetViewModel(); DclVmPreReset.InitData(); DclView = () => new SDManager2.View.CPreReset(); break;
                case EFuncViewType.PNP_NPN: DclVm = DclVmPnpNpn = new CPnpNpnViewModel(); DclVmPnpNpn.InitData(); DclView = () => new SDManager2.View.CPnpNpn(); break;
                case EFuncViewType.REDUCED_RESOLUTION: DclVm = DclVmReducedResolution = new CReducedResolutionViewModel(); DclVmReducedResolution.InitData(); DclView = () => new SDManager2.View.CReducedResolution(); break;
                case EFuncViewType.SLOW_RESPONSE: DclVm = DclVmSlowResponse = new CSlowResponseViewModel(); DclVmSlowResponse.InitData(); DclView = () => new SDManager2.View.CSlowResponse(); break;
                case EFuncViewType.SETTING_RECOVERY: DclVm = DclVmSettingRecovery = new CSettingRecoveryViewModel(); DclVmSettingRecovery.InitData(); DclView = () => new SDManager2.View.CSettingRecovery(); break;
                case EFuncViewType.LOG_INFO: DclVm = DclVmLogInfo = new CLogInfoViewModel(); DclView = () => new SDManager2.View.CLogInfo(); break;
                case EFuncViewType.LOGS_HISTORY: DclVm = DclVmLogsHistory = new CLogsHistoryViewModel(); DclView = () => new SDManager2.View.CLogsHistory(); break;
                case EFuncViewType.MUT_ONE_DATA_MONITOR: // 画面の作成時にセンサから読むので, 接続中だけ開く
                    // Offline, the view model stays null, so the method returns below with an
                    // empty page area. DeCurrentView still records this page.
                    if (DclIFU != null) { DclVm = DclVmMutOneDataMonitor = new CMutOneDataMonitorViewModel(); DclView = () => new SDManager2.View.CMutOneDataMonitor(); }
                    break;
                case EFuncViewType.MUT_SIX_SIGMA_ANALYZE: // 同じ画面を開き直すとき (読込後など) は取得した行を残す
                    // The view model is created only on first use. InitData clears its data only
                    // when arriving from another page, so reopening the same page keeps the rows
                    // already taken.
                    DclVm = DclVmMutSixSigmaAnalyze = DclVmMutSixSigmaAnalyze ?? new CMutSixSigmaAnalyzeViewModel();
                    if (DbFromOtherPage) { DclVmMutSixSigmaAnalyze.InitData(); }
                    DclView = () => new SDManager2.View.CMutSixSigmaAnalyze(); break;
            }
            // Reached for any page type with no case, such as NONE, and for the muting one-data
            // monitor when offline. The page area stays empty.
            if (DclVm == null)
            {
                return;
            }
            // Set before the view is created, so the new view and the monitor timer already see
            // this page as the current one.
            DstrCurrentVmName = DclVm.GetType().Name;
            this.CurrentPage = DclView();
        }

        /// <summary>
        /// モード, 接続, シリアル番号, チャンネルの表示を更新する
        /// </summary>
        private void UpdateStatus()
        {
            // The mode is shown by its enum name.
            this.DstrModeText = "Mode: " + DclAppInfo.DeSensorMode;
            this.DstrConnectionText = (DclIFU == null) ? "Offline" : "Connected: " + DclIFU.GetPortName();
            List<string> DlstSerial = new List<string>();
            List<string> DlstChannel = new List<string>();
            // At least one channel is always listed. For example, zero connections give "CH1: …",
            // and three connections give "CH1: …  CH2: …  CH3: …".
            for (int DiChannel = 0; DiChannel < Math.Max(DclAppInfo.DiConnection, 1); DiChannel++)
            {
                DlstSerial.Add("CH" + (DiChannel + 1) + ": " + DclAppInfo.GetSerialNumberForDisplay(DiChannel));
                DlstChannel.Add("CH" + (DiChannel + 1));
            }
            this.DstrSerialText = string.Join("  ", DlstSerial);
            RaisePropertyChanged("DstrModeText");
            RaisePropertyChanged("DstrConnectionText");
            RaisePropertyChanged("DstrSerialText");
            // The channel list is replaced only when its length changes, so the combo box items
            // are not rebuilt on every status refresh. SelectedChannel is then raised again so the
            // box reselects the stored channel.
            if (DlstChannel.Count != this.Channels.Count)
            {
                this.Channels = DlstChannel;
                RaisePropertyChanged("SelectedChannel");
            }
        }

        /// <summary>
        /// 設定パラメータが変わった後の表示更新
        /// </summary>
        /// <param name="DbIsFileOpen">ファイルを開いた (対象チャンネルのみ)</param>
        /// <param name="DiTarget">対象チャンネル</param>
        private void UpdateUISettingParam(bool DbIsFileOpen, int DiTarget)
        {
            for (int DiChannel = 0; DiChannel < DclAppInfo.DiConnection; DiChannel++)
            {
                // After a file is opened, only the target channel is resynced. Otherwise every
                // connected channel is resynced.
                if (!DbIsFileOpen || DiChannel == DiTarget)
                {
                    SyncFltReducedFunc(DiChannel);
                }
            }
            DclAppInfo.SetSerialNumbers(DclSettingParameter);
            // Keeps the selection inside the channel range. For example, with channel 2 selected
            // and the connection count dropping to 1, the selection returns to 0. With zero
            // connections the limit is still 1, so channel 0 stays selected.
            if (DclAppInfo.DISelectChannel >= Math.Max(DclAppInfo.DiConnection, 1))
            {
                DclAppInfo.DISelectChannel = 0;
            }
            this.UpdateStatus();
            // Reopening the current page rebuilds its view model from the new parameters.
            this.OpenPage(this.DeCurrentView);
        }

        /// <summary>
        /// ミューティングデータの監視周期 [ms]
        /// </summary>
        private const int CiMutMonitorInterval = 1000;

        /// <summary>
        /// ミューティングデータの監視タイマー
        /// </summary>
        private System.Threading.Timer DclMutMonitorTimer;

        /// <summary>
        /// 前回の監視で最新だったミューティングデータ (null: 監視していなかった)
        /// </summary>
        private string DstrLastMutData;

        /// <summary>
        /// ミューティングデータの監視: ワンデータモニタ画面の表示中と統計解析の測定中, 新しい測定データを取り込む
        /// </summary>
        private void MonitorMutingData(object DclState)
        {
            try
            {
                // Runs on a thread pool thread, not on the UI thread.
                this.MonitorMutingData();
            }
            finally
            {
                // Rescheduled in finally, so the next run is set even if this one throws. Each run
                // starts CiMutMonitorInterval after the previous run ended.
                this.DclMutMonitorTimer.Change(CiMutMonitorInterval, System.Threading.Timeout.Infinite);
            }
        }

        private void MonitorMutingData()
        {
            // Monitoring happens only while connected, and only while the six sigma measurement is
            // running or the one-data monitor page is shown. The link is copied into a local
            // variable, so another thread setting DclIFU to null cannot affect this run.
            bool DbAnalyzing = SDManager2.View.CMutSixSigmaAnalyze.IsWorking();
            CIFU DclLink = DclIFU;
            if (DclLink == null || (!DbAnalyzing && DstrCurrentVmName != typeof(CMutOneDataMonitorViewModel).Name))
            {
                // Resetting to null means the first sample after monitoring resumes is only taken
                // as the baseline and is never added.
                DstrLastMutData = null;
                return;
            }
            CMutStatisticsDataInfo DclInfo = DclLink.GetMonitorMutStatisticsData();
            List<CMutStatisticsDataDtl> DlstDtl = DclInfo.GetMutStatisticsData().GetMutStatisticsDataDtl();
            // On an error or an empty list, the last signature is kept, so the next good sample is
            // still compared with it.
            if (DclInfo.GetErrorCode() != EErrorCode.NORMAL || DlstDtl.Count == 0)
            {
                return;
            }
            CMutStatisticsDataDtl DclNewest = DlstDtl[DlstDtl.Count - 1];
            // The newest entry is identified by a comma-joined signature of its nine fields. An
            // entry whose fields all match the previous one is not added twice.
            string DstrNewest = string.Join(",", DclNewest.GetTime1(), DclNewest.GetTime2(), DclNewest.GetTime3(), DclNewest.GetTime4(),
                DclNewest.GetTime5(), DclNewest.GetBlockedChannel(), DclNewest.GetBlockedBottomAxisNum(), DclNewest.GetBlockedTopAxisNum(), DclNewest.GetSeqErrorFlag());
            // New only when there is a previous signature and it differs. For example, the first
            // tick stores "a" and adds nothing. The next tick reads "b", which differs, so that
            // entry is taken.
            bool DbIsNew = DstrLastMutData != null && DstrLastMutData != DstrNewest;
            DstrLastMutData = DstrNewest;
            if (!DbIsNew)
            {
                return;
            }
            if (DbAnalyzing)
            {
                // 統計解析が測定データに追加する
                this.OnUIThread(() => DclVmMutSixSigmaAnalyze.GetOneData(DclNewest));
            }
            else
            {
                // Appended from the timer thread directly to the shared statistics list, which the
                // one-data monitor page displays.
                DclMutStatisticsData.GetMutStatisticsDataDtl().Add(DclNewest);
            }
        }

        /// <summary>
        /// モニタに必要な本体情報 (接続数, センサ基本情報) を取得する
        /// </summary>
        private void UpdateMonitorFunc()
        {
            // Offline, nothing is requested.
            if (DclIFU == null)
            {
                return;
            }
            // Uses the mode stored in the application state, which ReadFromSensor or ConnectIFU
            // set last.
            CSensorConnCntInfo DclConnCnt = DclIFU.GetSenserConnCnt(DclAppInfo.DeSensorMode);
            if (DclConnCnt.GetErrorCode() != EErrorCode.NORMAL)
            {
                DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_CommunicationFail);
                return;
            }
            // int.Parse throws FormatException when the count is not a whole number, just as in
            // ReadFromSensor.
            DclAppInfo.DiConnection = int.Parse(DclConnCnt.GetConnCnt());
            CSensorBasicInfo DclBasicInfo = DclIFU.GetSenserBasicInfo(DclAppInfo.DiConnection);
            if (DclBasicInfo.GetErrorCode() != EErrorCode.NORMAL)
            {
                DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_CommunicationFail);
                return;
            }
            // Only when nothing has been read from the sensor or loaded from a file does the
            // sensor's basic info for each connected channel get copied into the edited
            // parameters. This gives the monitor pages the sensor identity without overwriting
            // data that was read or loaded.
            if (DclAppInfo.DeReadState == ReadState.NO_READ && !DclAppInfo.IsFileRead)
            {
                for (int DiChannel = 0; DiChannel < DclAppInfo.DiConnection; DiChannel++)
                {
                    DclSettingParameter.SetSensorBasic(DclBasicInfo.GetSensorBasic(DiChannel));
                }
            }
            // Monitoring is marked active only after both requests succeeded.
            DclAppInfo.DbIsMonitoring = true;
            this.UpdateStatus();
        }

        /// <summary>
        /// 処理を同期で実行し, その中でモードが変わったら (DbWillDataRead*) そのモードで読み直す
        /// </summary>
        /// <param name="DclAction">処理</param>
        private void ActionForTeachInMode(Action DclAction)
        {
            // Runs the teach-in action synchronously on the caller's thread, and only afterwards
            // checks whether the action asked for a new read.
            DclAction();
            this.ReadAgainIfAsked();
        }

        /// <summary>
        /// ログイン等で指示されたモードで読み直す
        /// </summary>
        private void ReadAgainIfAsked()
        {
            if (DbWillDataReadAdminMode || DbWillDataReadUserMode)
            {
                // When both flags are set, admin wins. Both flags are cleared before reading, so
                // the request is carried out only once.
                ESensorMode DeMode = DbWillDataReadAdminMode ? ESensorMode.SETTING_ADMIN : ESensorMode.SETTING_USER;
                DbWillDataReadAdminMode = false;
                DbWillDataReadUserMode = false;
                this.ReadAndShow(DeMode);
            }
        }

        /// <summary>
        /// 通信設定ダイアログ: OK は接続して読み込み, Offline はオフライン
        /// </summary>
        /// <returns>キャンセルされなければ true</returns>
        private bool CommunicationSetting()
        {
            SDManager2.View.CCommunicationSetting DclDlg = new SDManager2.View.CCommunicationSetting();
            // Closing the dialog, or choosing Cancel, returns false. In that case the existing
            // link and the current page stay as they were.
            if (DclDlg.ShowDialog() != true || DclDlg.GetSelectedButton() == ESelectedButton.Cancel)
            {
                return false;
            }
            // From here on the old link is always dropped, even when the user goes on to choose
            // Offline.
            this.StopCurrentWorker();
            if (DclIFU != null)
            {
                DclIFU.ClosePort();
                DclIFU = null;
                DclAppInfo.DbIsMonitoring = false;
            }
            if (DclDlg.GetSelectedButton() == ESelectedButton.OK)
            {
                string DstrPort = DclDlg.GetSelectedCOMPortName();
                // The COM port is saved to the tool settings only after a successful connection,
                // and the first read then uses the sensor's own mode.
                if (ConnectIFU(DstrPort))
                {
                    DclToolSetting.SetCOMPort(DstrPort);
                    DclToolSetting.SaveFile();
                    this.ReadAndShow(ESensorMode.NONE);
                }
                else
                {
                    DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_CommunicationFail);
                }
            }
            // A failed connection ends in the same offline, read-only state as choosing Offline.
            if (DclIFU == null)
            {
                DclAppInfo.IsOffline = true;
                IsEditableMode = false;
            }
            this.UpdateStatus();
            // Returns true even when the connection failed. Only cancelling prevents the launch.
            return true;
        }

        /// <summary>
        /// センサから読み込み, 表示を更新する
        /// </summary>
        /// <param name="DeMode">読込むモード (NONE ならセンサのモード)</param>
        private void ReadAndShow(ESensorMode DeMode)
        {
            // Offline, nothing is read and nothing is reported.
            if (DclIFU == null)
            {
                return;
            }
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            // The read runs while the waiting dialog is shown. The closure captures the error
            // code, so its value is known once ShowDialog returns.
            new SDManager2.View.CDlgWaiting(Properties.Resources.Msg_Please_Wait, () => DeErrorCode = ReadFromSensor(DeMode)).ShowDialog();
            DclVmWarningMessage.SetWarningMessage(DeErrorCode == EErrorCode.NORMAL ? Properties.Resources.WarMess_SuccessToRead : Properties.Resources.WarMess_CommunicationFail);
            // Refreshes every channel and reopens the current page, even after a failed read,
            // because steps that succeeded before the failure already replaced shared data.
            this.UpdateUISettingParam(false, 0);
        }

        /// <summary>
        /// 設定一覧を表示し, そこからセンサへ書き込む
        /// </summary>
        private void WriteToSensor()
        {
            // Offline, nothing happens. The actual write is done from the settings list dialog.
            if (DclIFU == null)
            {
                return;
            }
            this.ShowDialog(new SDManager2.View.CSettingList());
        }

        /// <summary>
        /// 新規ファイル (設定パラメータの新規作成)
        /// </summary>
        private void NewFile()
        {
            // Resetting only happens when the new-file dialog returns true. It selects channel 0
            // and marks the data as file data, so UpdateMonitorFunc will not overwrite the sensor
            // basic info with live values.
            if (((App)System.Windows.Application.Current).ShowModalView(new CNewFileViewModel()))
            {
                DclAppInfo.DISelectChannel = 0;
                DclAppInfo.IsFileRead = true;
                SyncFltReducedFunc(0);
                this.UpdateUISettingParam(false, 0);
            }
        }

        /// <summary>
        /// 設定ファイルを開く
        /// </summary>
        private void OpenFile()
        {
            // Only files with the .sdm2 extension are offered.
            Microsoft.Win32.OpenFileDialog DclDlg = new Microsoft.Win32.OpenFileDialog { Title = Properties.Resources.Open_Dlg_Title, Filter = "SDManager2 (*.sdm2)|*.sdm2" };
            if (DclDlg.ShowDialog() == true)
            {
                EErrorCode DeErrorCode = LoadSettingFile(DclDlg.FileName);
                if (DeErrorCode != EErrorCode.NORMAL)
                {
                    // On failure, the message shows the error code's name and the display is left
                    // as it was.
                    DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_FileReadFail, DeErrorCode.ToString());
                    return;
                }
                // Only the channel that was loaded is resynced before the page is reopened.
                this.UpdateUISettingParam(true, DclAppInfo.DISelectChannel);
            }
        }

        /// <summary>
        /// 設定ファイルに保存する
        /// </summary>
        private void SaveFile()
        {
            Microsoft.Win32.SaveFileDialog DclDlg = new Microsoft.Win32.SaveFileDialog { Title = Properties.Resources.Save_Dlg_Title, Filter = "SDManager2 (*.sdm2)|*.sdm2" };
            if (DclDlg.ShowDialog() == true)
            {
                // A successful save shows no message and changes nothing on screen.
                EErrorCode DeErrorCode = SaveSettingFile(DclDlg.FileName);
                if (DeErrorCode != EErrorCode.NORMAL)
                {
                    DclVmWarningMessage.SetWarningMessage(Properties.Resources.WarMess_FileWriteFail, DeErrorCode.ToString());
                }
            }
        }

        /// <summary>
        /// ログインし, 指示されたモードで読み直す
        /// </summary>
        private void Login()
        {
            // Login needs a link. Offline, nothing happens.
            if (DclIFU == null)
            {
                return;
            }
            this.ShowDialog(new SDManager2.View.CLogin());
            // The login dialog may set one of the DbWillDataRead flags. If it did, the data is
            // read again in that mode here.
            this.ReadAgainIfAsked();
        }

        /// <summary>
        /// 表示言語を切り替える
        /// </summary>
        /// <param name="DeLang">言語</param>
        public void ChangeLanguage(ELangType DeLang)
        {
            // The language choice is saved to the tool settings file before the culture changes.
            DclToolSetting.SetLangType(DeLang);
            DclToolSetting.SaveFile();
            // The dictionary indexer throws KeyNotFoundException for any language that is not
            // among its five entries.
            CCultureResources.ChangeCulture(System.Globalization.CultureInfo.GetCultureInfo(CdicTypeCulturesMap[DeLang]));
            // Reopening the current page rebuilds it with texts from the new culture.
            this.OpenPage(this.DeCurrentView);
        }

        /// <summary>
        /// 終了確認 (はい: センサを通常モードに戻して終了, いいえ: そのまま終了)
        /// </summary>
        /// <returns>終了してよければ true</returns>
        public bool ConfirmExit()
        {
            SDManager2.View.CConfirmExit DclDlg = new SDManager2.View.CConfirmExit();
            DclDlg.Owner = System.Windows.Application.Current.MainWindow;
            DclDlg.ShowDialog();
            // Any result other than yes or no, such as closing the dialog, cancels the exit.
            if (DclDlg.DiRes != SDManager2.View.CConfirmExit.RES_YES && DclDlg.DiRes != SDManager2.View.CConfirmExit.RES_NO)
            {
                return false;
            }
            this.StopCurrentWorker();
            // Clearing the page name stops the muting monitor from polling before the port is
            // closed.
            DstrCurrentVmName = "";
            if (DclIFU != null)
            {
                if (DclDlg.DiRes == SDManager2.View.CConfirmExit.RES_YES)
                {
                    // Yes first switches the sensor back to NORMAL, passing the current mode, and
                    // then closes the port. No only closes the port. Offline, exit needs no sensor
                    // step.
                    DclIFU.SetSensorMode(ESensorMode.NORMAL, DclAppInfo.DeSensorMode, "");
                }
                DclIFU.ClosePort();
            }
            return true;
        }
    }
}
