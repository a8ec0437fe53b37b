/*
 * The enumerations the program shares: error codes, sensor kinds and modes, each setting's
 * choices, the device commands and the screen kinds. Device codes stay in the data classes'
 * RefreshData/GetDataText; only values that callers cast or iterate are fixed here.
 */
using System;

namespace SDManager2.Common.Setting
{
    /// <summary>
    /// エラーコード (NORMAL = 0; SUCCESS, NO_ERROR, NO_ERR, NoError, EEC_NORMAL, DIALOG_OK are its other names)
    /// </summary>
    public enum EErrorCode
    {
        /// <summary>
        /// NORMAL and its six aliases share the value 0, so any of them compares equal to the
        /// others. ToString on 0 may return any one of these names, so code should compare values,
        /// not names.
        /// </summary>
        NORMAL = 0,
        SUCCESS = NORMAL,
        NO_ERROR = NORMAL,
        NO_ERR = NORMAL,
        NoError = NORMAL,
        EEC_NORMAL = NORMAL,
        DIALOG_OK = NORMAL,
        /// <summary>
        /// Set to 1 explicitly, and each later member counts up by one, from INI_WRITE_ERROR at 2
        /// to EEC_UNDEFINED at 23. Inserting or reordering members changes every value after the
        /// change.
        /// </summary>
        INI_READ_ERROR = 1,
        INI_WRITE_ERROR,
        /// <summary>
        /// IFU_COMM_TIME_OUT is 3 and IFU_BCC_CHECK_ERROR is 4.
        /// </summary>
        IFU_COMM_TIME_OUT,
        IFU_BCC_CHECK_ERROR,
        /// <summary>
        /// The IFU_EXIT_CD_ members run from 5 for IFU_EXIT_CD_NONE to 13 for
        /// IFU_EXIT_CD_BCC_ERROR.
        /// </summary>
        IFU_EXIT_CD_NONE,
        IFU_EXIT_CD_PARITY_ERROR,
        IFU_EXIT_CD_OVERRUN_ERROR,
        IFU_EXIT_CD_FARMING_ERROR,
        IFU_EXIT_CD_FARM_LENGTH_ERROR,
        IFU_EXIT_CD_FORMAT_ERROR,
        IFU_EXIT_CD_FINS_CMD_ERROR,
        IFU_EXIT_CD_SUBADDRESS_ERROR,
        IFU_EXIT_CD_BCC_ERROR,
        /// <summary>
        /// The two string-write errors are 14 and 15.
        /// </summary>
        IFU_STRING_WRITE_ANA_ERROR,
        IFU_STRING_WRITE_EX_ERROR,
        /// <summary>
        /// The SETTING_PARAM_ members take 16 to 20 in the order listed.
        /// </summary>
        SETTING_PARAM_CRC_ERROR,
        SETTING_PARAM_READ_FILE_ERROR,
        SETTING_PARAM_WRITE_FILE_ERROR,
        SETTING_PARAM_VER_ERROR,
        SETTING_PARAM_SENSOR_BASIC_ERROR,
        /// <summary>
        /// This is 21, and CSV_File_FORMAT_ERROR after it is 22.
        /// </summary>
        LOGIN_DIP_SETTING_ADMIN_ERROR,
        CSV_File_FORMAT_ERROR,
        /// <summary>
        /// The last member, value 23; a new member added after it leaves every existing value
        /// unchanged.
        /// </summary>
        EEC_UNDEFINED,
    }

    /// <summary>
    /// 言語種別
    /// </summary>
    public enum ELangType { NONE = 0, JP, EN, GE, ITA, CHA }

    /// <summary>
    /// センサ動作モード
    /// </summary>
    public enum ESensorMode { NONE, NORMAL, LOCKOUT, SETTING_USER, SETTING_ADMIN, SETTING_DEV, SETTING_FACTORY, TEACHING_TOOL, TEACHNG_DIP, DOWNLOAD, HW_CHECK }

    /// <summary>
    /// 光軸ピッチ (MOSNORMAL = MOS30)
    /// </summary>
    public enum ESensorPitch { MOS14, MOS30, MOS25, OTHER, MOSNORMAL = MOS30 }

    /// <summary>
    /// センサ特殊仕様
    /// </summary>
    public enum ESensorSpecial { STANDARD, KOREA_S_BRIVONIX, BRASATRO, SELROZO, RR_STANDARD, RR_02TS }

    /// <summary>
    /// 新規作成できるセンサ特殊仕様
    /// </summary>
    public enum ESensorCreateSpecial { STANDARD, RR_STANDARD }

    /// <summary>
    /// センサ形式
    /// </summary>
    public enum ESensorForm { TYPE4_PNP_OR_NPN_RCV, TYPE2_PNP_OR_NPN_RCV, OTHER }

    /// <summary>
    /// センサ機種
    /// </summary>
    public enum ESensorModel { MODEL_0x00, OTHER }

    /// <summary>
    /// パラメータ編集可否
    /// </summary>
    public enum ESensorParameterEditable { PARAMETER_WRITE, PARAMETER_READONLY }

    /// <summary>
    /// センサバージョン
    /// </summary>
    public enum ESensorVer { V_100 = 0, V_11X, SSM_LOCKOUTENABLE }

    /// <summary>
    /// センサシステムバージョン
    /// </summary>
    public enum ESensorSysVer { V_100, V_11X, V_1X }

    /// <summary>
    /// 許容光軸数 (値 = 光軸数)
    /// </summary>
    public enum EAllowBeamSetting { DISABLED = 0, ALLOW_BEAM_1 = 1, ALLOW_BEAM_2 = 2, ALLOW_BEAM_3 = 3, ALLOW_BEAM_4 = 4, ALLOW_BEAM_5 = 5 }

    /// <summary>
    /// 固定ブランキング監視機能
    /// </summary>
    public enum EFixMonFuncSetting { DISABLED, LOCKOUT, BLANKING_FUNC_DISABLED }

    /// <summary>
    /// フローティングブランキング監視機能
    /// </summary>
    public enum EFltMonFuncSetting { DISABLED, LOCKOUT, FIX_BLANKING_ZONE_DISABLED, LOCKOUT_DISABLED, FAULT_IGNORED = LOCKOUT_DISABLED }

    /// <summary>
    /// フローティングブランキングのモード
    /// </summary>
    public enum EFuncMode { SEQ_BEAM, REDUCED_RESOLUTION }

    /// <summary>
    /// 警告ゾーン種別
    /// </summary>
    public enum EWarningZoneType { DISABLED, ENABLED_LOWER, ENABLED_UPPER }

    /// <summary>
    /// グラフ横軸 (0: 光軸番号, 1: 有効幅)
    /// </summary>
    public enum EGraphViewType { WIDTH_BEAM = 0, WIDTH_LENGTH = 1 }

    /// <summary>
    /// グラフ縦軸
    /// </summary>
    public enum EGraphYAxisType { YAXIS_LEVEL, YAXIS_PERCENT }

    /// <summary>
    /// 出力パターン
    /// </summary>
    public enum EOutputPattern { SOLID_ON, FLASH_1, FLASH_2, FLASH_3 }

    /// <summary>
    /// 出力論理反転
    /// </summary>
    public enum EOutputLogicSetting { REVERSAL_DISABLED, REVERSAL_ENABLED }

    /// <summary>
    /// 遅延設定
    /// </summary>
    public enum EDelaySetting { NO_DELAY, ON_DELAY, OFF_DELAY }

    /// <summary>
    /// エンドキャップ表示灯機能
    /// </summary>
    public enum EEndCapLampFunc { DISABLED, ENABLE }

    /// <summary>
    /// エンドキャップ表示灯の色
    /// </summary>
    public enum EEndCapLampColorSetting { RED, ORANGE, GREEN }

    /// <summary>
    /// 受光状態設定
    /// </summary>
    public enum ELightReceptionSttsSetting { ON_LIGHT_RECEPTION, ON_INTERRUPTED }

    /// <summary>
    /// 出力動作モード (値 = 機器の ID)
    /// </summary>
    public enum EOutOpeMode
    {
        /// <summary>
        /// Each member's value is the ID written in its name, so the values have gaps. A cast from
        /// an unlisted number such as 0x01 still compiles and runs, but the result has no name and
        /// its ToString gives the number.
        /// </summary>
        ID_0x00 = 0x00, ID_0x02 = 0x02, ID_0x03 = 0x03, ID_0x04 = 0x04, ID_0x05 = 0x05, ID_0x06 = 0x06,
        ID_0x09 = 0x09, ID_0x0A = 0x0A, ID_0x0B = 0x0B, ID_0x16 = 0x16, ID_0x17 = 0x17, ID_0x18 = 0x18,
        /// <summary>
        /// The values are hex literals, so ID_0x1B is 27 and ID_0x20 is 32.
        /// </summary>
        ID_0x1B = 0x1B, ID_0x1D = 0x1D, ID_0x1F = 0x1F, ID_0x20 = 0x20, ID_0x2C = 0x2C, ID_0x30 = 0x30,
        ID_0x31 = 0x31, ID_0x33 = 0x33, ID_0x34 = 0x34, ID_0x37 = 0x37, ID_0x40 = 0x40, ID_0x48 = 0x48,
        /// <summary>
        /// 0xFF (255) is the largest value. Enum.GetValues lists members in ascending value order,
        /// which here is also the declared order.
        /// </summary>
        ID_0x50 = 0x50, ID_0xFF = 0xFF,
    }

    /// <summary>
    /// ミューティング入力モード
    /// </summary>
    public enum EMutOpeMode { TEMPORAL_DIFF_INPUT_MODE_1, TEMPORAL_DIFF_INPUT_MODE_2, SIMULTANEOUS_INPUT_MODE }

    /// <summary>
    /// ミューティング種別
    /// </summary>
    public enum EMutType { STANDARD_1_CLOSS, STANDARD_2_PARALLEL, EXIT_ONLY, POSITION_DETECTION }

    /// <summary>
    /// 標準ミューティングのセンサ配置
    /// </summary>
    public enum EMutTypeStandard { PARALLEL, CLOSS }

    /// <summary>
    /// オーバーライド解除センサ数
    /// </summary>
    public enum EOvrdCancelSensorCnt { INPUT_1_OFF, INPUT_2_OFF }

    /// <summary>
    /// PSDI 機能
    /// </summary>
    public enum EPsdiFuncSetting { DISABLE, SINGLE_BREAK, DOUBLE_BREAK }

    /// <summary>
    /// 応答時間
    /// </summary>
    public enum EResponseTime { NORMAL, SLOW }

    /// <summary>
    /// PNP/NPN 種別
    /// </summary>
    public enum EPnpNpnType { PNPTYPE, NPNTYPE }

    /// <summary>
    /// DIP/コンフィグ設定
    /// </summary>
    public enum EDipConfigSetting { DIP, CONFIG }

    /// <summary>
    /// 設定読込状態
    /// </summary>
    public enum ReadState { NO_READ, READ_COMP_USER, READ_COMP_ADMIN }

    /// <summary>
    /// 画面種別
    /// </summary>
    public enum EFuncViewType
    {
        /// <summary>
        /// The values are implicit: NONE is 0, STTS_INFO is 1, and so on in declared order.
        /// </summary>
        NONE, STTS_INFO, INCIDENT_LIGHT_CHART, INCIDENT_LIGHT_LIST, INTERFERENCE_LIGHT_CHART, INTERFERENCE_LIGHT_LIST,
        /// <summary>
        /// FIX_BLANKING is 6 and PRE_RESET is 12.
        /// </summary>
        FIX_BLANKING, FLT_BLANKING, WARNING_ZONE, MUT_OVERRIDE, AUX_END_CAP_LAMP, INTERLOCK_EDM, PRE_RESET,
        /// <summary>
        /// PNP_NPN is 13, and the values run to LOGS_HISTORY at 18.
        /// </summary>
        PNP_NPN, REDUCED_RESOLUTION, SLOW_RESPONSE, SETTING_RECOVERY, LOG_INFO, LOGS_HISTORY,
        /// <summary>
        /// The last two are 19 and 20, so the enum spans 0 to 20 with 21 members; casting any other
        /// int gives an unnamed value.
        /// </summary>
        MUT_ONE_DATA_MONITOR, MUT_SIX_SIGMA_ANALYZE,
    }

    /// <summary>
    /// 機器コマンド種別
    /// </summary>
    public enum ECommandType
    {
        /// <summary>
        /// All 85 commands take implicit values 0 to 84 in declared order. Adding one anywhere but
        /// the end shifts the value of every command after it.
        /// </summary>
        CMD_CTRL_INFORMATION_READ,
        CMD_CTRL_STTS_READ,
        CMD_ECHO_BACK,
        /// <summary>
        /// The CMD_OPE_C_ commands take 3 to 32.
        /// </summary>
        CMD_OPE_C_ADMIN_PASS_ENABLE,
        CMD_OPE_C_DATA_CLEAR_ADMIN_PASS,
        CMD_OPE_C_DATA_CLEAR_LOAD_OPEN_CLOSE,
        CMD_OPE_C_DATA_CLEAR_POWER_ON_TIME,
        CMD_OPE_C_DATA_ENABLE,
        CMD_OPE_C_MUTING_STATISTICS,
        CMD_OPE_C_OPE_MODE_CHG_DEVELOP,
        CMD_OPE_C_OPE_MODE_CHG_DOWNLOAD,
        CMD_OPE_C_OPE_MODE_CHG_FACTORY,
        CMD_OPE_C_OPE_MODE_CHG_HARD_CHECK,
        CMD_OPE_C_OPE_MODE_CHG_NORMAL,
        CMD_OPE_C_OPE_MODE_CHG_SET_ADMIN,
        CMD_OPE_C_OPE_MODE_CHG_SET_USER,
        CMD_OPE_C_OPE_MODE_CHG_TEACHING,
        CMD_OPE_C_RECOVERY_SHIP_STTS,
        CMD_OPE_C_STTS_OUTPUT_ERROR_LOG,
        CMD_OPE_C_STTS_OUTPUT_GLOBAL_PARAM_1ST,
        CMD_OPE_C_STTS_OUTPUT_GLOBAL_PARAM_2ND,
        CMD_OPE_C_STTS_OUTPUT_GLOBAL_PARAM_3RD,
        CMD_OPE_C_STTS_OUTPUT_INCIDENT_LIGHT,
        CMD_OPE_C_STTS_OUTPUT_INTERFERENCE_LIGHT,
        CMD_OPE_C_STTS_OUTPUT_LOCAL_PARAM_1ST,
        CMD_OPE_C_STTS_OUTPUT_LOCAL_PARAM_2ND,
        CMD_OPE_C_STTS_OUTPUT_MUT_DATA,
        CMD_OPE_C_STTS_OUTPUT_SENSORFORMSTRING_NUM,
        CMD_OPE_C_STTS_OUTPUT_SENSOR_BASIC,
        CMD_OPE_C_STTS_OUTPUT_SENSOR_STTS,
        CMD_OPE_C_STTS_OUTPUT_SERIAL_NUM,
        CMD_OPE_C_STTS_OUTPUT_STOP,
        CMD_OPE_C_STTS_OUTPUT_WERNING_LOG,
        /// <summary>
        /// The CMD_PARAM_AREA_ commands take 33 to 79.
        /// </summary>
        CMD_PARAM_AREA_AUX_OUTPUT,
        CMD_PARAM_AREA_DIP,
        CMD_PARAM_AREA_EDM,
        CMD_PARAM_AREA_END_CAP_LAMP,
        CMD_PARAM_AREA_ERROR_LOG,
        CMD_PARAM_AREA_ERROR_LOG_MON,
        CMD_PARAM_AREA_EXTERNAL_DEVICE_CONN_LOG,
        CMD_PARAM_AREA_FIX_BLANKING,
        CMD_PARAM_AREA_FIX_BLANK_FUNC,
        CMD_PARAM_AREA_FLT_BLANKING,
        CMD_PARAM_AREA_FLT_BLANK_FUNC,
        CMD_PARAM_AREA_GLOBAL_PARAM_1ST_MON,
        CMD_PARAM_AREA_GLOBAL_PARAM_2ND_MON,
        CMD_PARAM_AREA_GLOBAL_PARAM_3RD_MON,
        CMD_PARAM_AREA_INCIDENT_LIGHT_LV_MON,
        CMD_PARAM_AREA_INTERFERENCE_LIGHT_LV_MON,
        CMD_PARAM_AREA_INTERLOCK,
        CMD_PARAM_AREA_INTG_LOAD_OPEN_CLOSE_CNT_LOG,
        CMD_PARAM_AREA_INTG_POWER_ON_TIME_LOG,
        CMD_PARAM_AREA_LIGHT_RECEP,
        CMD_PARAM_AREA_LOAD_OPEN_CLOSE_CNT_LOG,
        CMD_PARAM_AREA_LOAD_OPEN_CLOSE_CNT_THRESHOLD,
        CMD_PARAM_AREA_LOCAL_PARAM_1ST_MON,
        CMD_PARAM_AREA_LOCAL_PARAM_2ND_MON,
        CMD_PARAM_AREA_MUT,
        CMD_PARAM_AREA_MUT_DATA,
        CMD_PARAM_AREA_MUT_DATA_COUNT,
        CMD_PARAM_AREA_MUT_DATA_MON,
        CMD_PARAM_AREA_MUT_ZONE,
        CMD_PARAM_AREA_OPE_RANGE,
        CMD_PARAM_AREA_PNPNPN,
        CMD_PARAM_AREA_POWER_ON_TIME_LOG,
        CMD_PARAM_AREA_POWER_ON_TIME_THRESHOLD,
        CMD_PARAM_AREA_PRERESET,
        CMD_PARAM_AREA_PSDI,
        CMD_PARAM_AREA_RATED_RESPONSE_TIME,
        CMD_PARAM_AREA_RESPONSE_TIME,
        CMD_PARAM_AREA_SENSORFORMSTRING_NUM_MON,
        CMD_PARAM_AREA_SENSOR_BASIC_INFO,
        CMD_PARAM_AREA_SENSOR_BASIC_INFO_MON,
        CMD_PARAM_AREA_SENSOR_STTS_INFO,
        CMD_PARAM_AREA_SERIAL_NUM_MON,
        CMD_PARAM_AREA_SPECIFIED_BEAM,
        CMD_PARAM_AREA_TOTAL_SENSOR_CONN_CNT,
        CMD_PARAM_AREA_WARNING_LOG,
        CMD_PARAM_AREA_WARNING_LOG_MON,
        CMD_PARAM_AREA_WARNING_ZONE,
        /// <summary>
        /// The CMD_STR_ commands take 80 to 84.
        /// </summary>
        CMD_STR_READ_MODEL,
        CMD_STR_READ_SERIAL_NUM,
        CMD_STR_READ_SOFT_MODEL,
        CMD_STR_READ_SOFT_VER,
        /// <summary>
        /// The last member, value 84; a new command added after it keeps all existing values.
        /// </summary>
        CMD_STR_WRITE_ADMIN_PASS,
    }
}

namespace SDManager2.Common
{
    /// <summary>
    /// ウィンドウのキャプションボタン
    /// </summary>
    [Flags]
    public enum ControlBoxes { None = 0, Minimize = 1, Maximize = 2, Control = 4 }
}

namespace SDManager2.ViewModels
{
    /// <summary>
    /// 通信設定ダイアログで押されたボタン
    /// </summary>
    public enum ESelectedButton { OK, Offline, Cancel }
}
