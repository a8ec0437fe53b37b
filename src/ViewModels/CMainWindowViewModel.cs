/*
 * The hub of the program: the tool settings, the application state, the setting parameters being
 * edited, the device link and the logs read from the sensor, shared by every screen as static
 * members, and the delegates through which pages call back into the main window.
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
        public static string[] DstrReducedBeams = { "0", "0", "0" };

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
        // setting pages: blanking and warning zone
        // setting pages: muting, outputs and lamps, interlock, pre-reset, PNP/NPN, resolution, response, recovery
        // monitor pages: light charts and lists
        // monitor pages: status, muting monitor and statistics, logs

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
            ESensorSpecial DeSpecial = DclSettingParameter.GetSensorBasic(DiChannel).GetSensorSpecial();
            return DeSpecial == ESensorSpecial.RR_STANDARD || DeSpecial == ESensorSpecial.RR_02TS;
        }

        /// <summary>
        /// ファイル名用の年月日を取得する
        /// </summary>
        /// <returns>yyyyMMdd</returns>
        public static string GetYearMonthDate()
        {
            return DateTime.Now.ToString("yyyyMMdd");
        }
    }
}
