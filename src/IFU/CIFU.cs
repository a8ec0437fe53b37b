/*
 * Drives a unit over a serial link with request/reply frames. Most public operations take the
 * instance mutex, build a request string with a command helper class, send it through
 * ExecSendCommand, and pass the reply text back to that helper to be parsed into a result object
 * that carries an EErrorCode. ExecSendCommand frames the text with STX, node, destination, SID,
 * ETX and an XOR check byte. It enforces a minimum gap between sends, resends when a per-attempt
 * timeout expires until an overall deadline passes, then checks the frame shape, check byte and
 * exit code. Many reads take two exchanges: an operation command asks the unit to output data, a
 * fixed pause follows, and a second command reads the matching monitor area. Timing fields, the
 * saved retry frame and the receive buffer are shared by every exchange, and each path in this
 * class that reaches ExecSendCommand does so while holding the mutex.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using SDManager2.Common.Data;
using SDManager2.Common.Setting;
using SDManager2.Communication;
using SDManager2.IFU.Command;

namespace SDManager2.IFU
{
    /// <summary>
    /// Owns one serial link and exposes the unit's operations as blocking calls. Each instance has
    /// its own mutex and its own timing state, so two instances built over the same
    /// CSerialCommunication do not coordinate their traffic with each other.
    /// </summary>
    public class CIFU
    {
        /// <summary>
        /// Transport used for every send, receive and input-buffer discard. It is stored as given
        /// by the constructor and is opened or closed only through OpenPort and ClosePort.
        /// </summary>
        private CSerialCommunication DclSerialCommunication;   // シリアル通信クラス

        /// <summary>
        /// Busy-wait floor used by ExecSendCommand: a new frame is not sent until this many
        /// milliseconds have passed since DdtSendTime. DdtSendTime also moves on every resend, so
        /// the gap is measured from the last byte sent, not from the first attempt.
        /// </summary>
        private int DiMinCommInterval;   // コマンド送信最小間隔[m秒]
        /// <summary>
        /// Per-attempt reply timeout, reassigned by ExecSendCommand for every command from the
        /// constants and fields below. When this long passes without a complete frame, the saved
        /// request is sent again.
        /// </summary>
        private int DiResTimeout;        // タイムアウト時間[m秒]
        /// <summary>
        /// Default per-attempt timeout taken from the constructor's DstrResTimeout. It applies to
        /// every command type the switch in ExecSendCommand does not single out, and to mode
        /// changes whose current mode does not call for the longer admin timeout.
        /// </summary>
        private int DiReTimeoutOther;     // 通常のタイムアウト時間[m秒]
        /// <summary>
        /// Per-attempt timeout for the switch to NORMAL mode, applied regardless of the current
        /// mode.
        /// </summary>
        private const int CiResTimeoutChangeToNormal = 1000;
        /// <summary>
        /// Longer per-attempt timeout for moving between the setting modes: to user or teaching
        /// while in admin, or to admin while in user.
        /// </summary>
        private const int CiResTimeoutChangeAdmin = 2500;
        /// <summary>
        /// Applied only to CMD_OPE_C_DATA_ENABLE, which ExeEnableData and
        /// RecoveryFactoryShipmentStatus send.
        /// </summary>
        private int DiResTimeoutDataEnable;   // ﾃﾞｰﾀ有効化コマンド設定のタイムアウト時間[m秒]
        /// <summary>
        /// Per-attempt timeout for the four monitor-area reads grouped in ExecSendCommand's switch:
        /// sensor basic info, incident light level, interference light level and sensor status
        /// information.
        /// </summary>
        private int DiReTimeoutMonitor = 400;
        /// <summary>
        /// Overall deadline measured from DdtPreSendTime, the first send of a command. Once it is
        /// reached ExecSendCommand ends with IFU_COMM_TIME_OUT, however many resends happened
        /// before.
        /// </summary>
        private int DiCommTimeOut;       // 通信タイムアウト時間[m秒]

        /// <summary>
        /// Loop flag for the receive loop in ExecSendCommand; cleared either when the buffer has a
        /// complete frame shape or when the overall deadline passes.
        /// </summary>
        private bool DbIsWaitRcv;        // 受信確認中フラグ
        /// <summary>
        /// Time of the first send of the current command. Only the overall DiCommTimeOut deadline
        /// is measured from it; resends leave it unchanged.
        /// </summary>
        private DateTime DdtPreSendTime; // 送信時刻(2回目以降の送信時確認用)
        /// <summary>
        /// Time of the most recent send, resends included. Both the per-attempt timeout and the
        /// minimum gap before the next command are measured from it. It starts as DateTime's
        /// default value, so the very first command does not wait.
        /// </summary>
        private DateTime DdtSendTime;    // 送信時刻
        /// <summary>
        /// Per-attempt timeout applied to CMD_ECHO_BACK only, shorter than every other timeout in
        /// ExecSendCommand.
        /// </summary>
        private int CiAutoScanTimeout = 200;
        /// <summary>
        /// Exact frame built by CreateCommand for the command in progress, kept so that a resend
        /// repeats it byte for byte instead of rebuilding it.
        /// </summary>
        private byte[] DbRetryCommand;   // 再送コマンド
        /// <summary>
        /// Reset to NORMAL at the start of each exchange and set to IFU_COMM_TIME_OUT if the
        /// overall deadline passes. It decides whether the received bytes are checked at all after
        /// the loop.
        /// </summary>
        private EErrorCode DeTimeOutErrorCode;  // タイムアウトエラーコード

        /// <summary>
        /// Receive buffer: chunks read from the port are appended until the frame-shape check
        /// passes. It is emptied at the start of each exchange and before every resend, so bytes
        /// from an abandoned attempt are not joined with the new reply.
        /// </summary>
        private byte[] DbyResCommand;    // 応答電文

        /// <summary>
        /// Character offsets inside the reply text once STX, ETX and the check byte are stripped: a
        /// two-character exit code at index 4, then the command text from index 6. For a reply text
        /// "abcdNNrest" the exit code is "NN" and SetCommand receives "rest".
        /// </summary>
        private static int CiExitCodeStart = 4;
        private static int CiExitCodeLen = 2;
        private static int CiCommandTextStart = 6;

        /// <summary>
        /// Frame delimiters: every request starts with this STX byte and every accepted reply must
        /// too. ETX sits second to last in both directions, followed by the check byte.
        /// </summary>
        private static byte[] CbySTX = new byte[] { 0x02 };
        private static byte[] CbyETX = new byte[] { 0x03 };

        /// <summary>
        /// Fixed fields written into every request: the node number comes first, before the
        /// destination id, and the SID comes right after the destination id, before the command
        /// text.
        /// </summary>
        private static string CstrNodeNo = "00";
        private static string CstrSID = "0";

        /// <summary>
        /// Each Request* method, and the first step of each two-step read, sleeps this long after a
        /// NORMAL reply to its output request, still holding the mutex, before anything else is
        /// sent.
        /// </summary>
        private static int CiStandbyOutputReq = 200;     // 待機中出力指令を送信してから次のｺﾏﾝﾄﾞを送信するﾀｲﾐﾝｸﾞ[m秒]

        /// <summary>
        /// GetErrorLog reads at all four offsets, 800 bytes in total; GetWarningLog reads only at
        /// the first two, 400 bytes.
        /// </summary>
        private static string DstrFirstQuart = "0000";    // 取得位置(0バイト目から200バイト取得)
        private static string DstrSecondQuart = "00C8";   // 取得位置(200バイト目から200バイト取得)
        private static string DstrThirdQuart = "0190";    // 取得位置(400バイト目から200バイト取得)
        private static string DstrForthQuart = "0258";    // 取得位置(600バイト目から200バイト取得)

        /// <summary>
        /// Serializes every exchange and the shared timing fields. A Mutex belongs to the thread
        /// that waited on it, so ReleaseMutex has to be called on that same thread; a second
        /// WaitOne by the owner only raises its count, so each WaitOne needs its own ReleaseMutex.
        /// </summary>
        private Mutex m_DclMutex = new Mutex();

        /// <summary>
        /// Cached light-level objects. GetIncidentLightLv and GetInterferenceLightLv return these
        /// same instances, replace them with newly parsed ones on a successful read, and
        /// ClearAverageData acts on whichever instances are cached at that moment.
        /// </summary>
        private CIncidentLightLv DclIncidentLightLv;  // 入光量監視情報
        private CInterferenceLightLv DclInterferenceLightLv;  // 干渉光量監視情報

        /// <summary>
        /// 平均値クリア
        /// </summary>
        public void ClearAverageData()
        {
            // Only the cached objects are touched; no command goes to the unit and the mutex is
            // not taken.
            this.DclIncidentLightLv.ClearAverage();
            this.DclInterferenceLightLv.ClearAverage();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="DclInSerialCommunication">シリアル通信クラス</param>
        /// <param name="DstrMinCommInterval">コマンド送信最小間隔[m秒]</param>
        /// <param name="DstrResTimeout">タイムアウト時間[m秒]</param>
        /// <param name="DstrResTimeoutDataEnable">ﾃﾞｰﾀ有効化コマンド設定のタイムアウト時間[m秒]</param>
        /// <param name="DstrCommTimeout">通信タイムアウト時間[m秒]</param>
        public CIFU(CSerialCommunication DclInSerialCommunication, string DstrMinCommInterval, string DstrResTimeout, string DstrResTimeoutDataEnable, string DstrCommTimeout)
        {
            // The link is stored as given; opening the port is left to OpenPort.
            this.DclSerialCommunication = DclInSerialCommunication;
            // The interval and timeout strings go through int.Parse, so a null or non-numeric
            // setting throws here rather than at the first send. DiResTimeout is not set here
            // because ExecSendCommand picks it for each command.
            this.DiMinCommInterval = int.Parse(DstrMinCommInterval);
            this.DiReTimeoutOther = int.Parse(DstrResTimeout);
            this.DiResTimeoutDataEnable = int.Parse(DstrResTimeoutDataEnable);
            this.DiCommTimeOut = int.Parse(DstrCommTimeout);
            // Empty light-level objects exist from the start, so ClearAverageData and a failed
            // first read always have an instance to act on.
            this.DclIncidentLightLv = new CIncidentLightLv();  // 入光量
            this.DclInterferenceLightLv = new CInterferenceLightLv();  // 干渉光量
        }

        /// <summary>
        /// Single-exchange read of controller status. On a transport, timeout, check-byte or
        /// exit-code failure the result is a fresh object carrying only the error code; on success
        /// the object parsed by CControllerSttsCmd is returned as it is.
        /// </summary>
        public CControllerSttsInfo GetControllerStts()
        {
            m_DclMutex.WaitOne();
            CControllerSttsInfo DclControllerSttsInfo = new CControllerSttsInfo();

            string DstrCommand = CControllerSttsCmd.GetRequestCommand();
            // Channel 0 addresses the controller as a whole, and ESensorMode.NONE matters only for
            // mode-change commands, so this command gets the default per-attempt timeout.
            CCommandInfo DclCommandInfo = ExecSendCommand(DstrCommand, ECommandType.CMD_CTRL_STTS_READ, 0, ESensorMode.NONE);

            if (DclCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
            {
                DclControllerSttsInfo = CControllerSttsCmd.AnalyzeResCommand(DclCommandInfo.GetCommand());
            }
            else
            {
                // The fresh object is returned with just its code set; no status fields are filled
                // in on failure.
                DclControllerSttsInfo.SetErrorCode(DclCommandInfo.GetErrorCode());
            }

            m_DclMutex.ReleaseMutex();
            return DclControllerSttsInfo;
        }

        /// <summary>
        /// Same shape as GetControllerStts for the echo-back test. ExecSendCommand gives this
        /// command the short 200 ms per-attempt timeout, so a silent unit is resent to quickly
        /// until DiCommTimeOut ends the wait.
        /// </summary>
        public CEchoBackTest ExecEchoBackTest()
        {
            m_DclMutex.WaitOne();
            CEchoBackTest DclEchoBackTest = new CEchoBackTest();

            string DstrCommand = CEchoBackTestCmd.GetRequestCommand();
            // Channel 0 and mode NONE; only the command type selects the short timeout here.
            CCommandInfo DclCommandInfo = ExecSendCommand(DstrCommand, ECommandType.CMD_ECHO_BACK, 0, ESensorMode.NONE);

            if (DclCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
            {
                DclEchoBackTest = CEchoBackTestCmd.AnalyzeResCommand(DclCommandInfo.GetCommand());
            }
            else
            {
                DclEchoBackTest.SetErrorCode(DclCommandInfo.GetErrorCode());
            }

            m_DclMutex.ReleaseMutex();
            return DclEchoBackTest;
        }

        /// <summary>
        /// Switches the unit to DeSensorMode. The current mode is used only to pick the per-attempt
        /// timeout inside ExecSendCommand, and the optional password is handed unchanged to the
        /// request builder.
        /// </summary>
        public EErrorCode SetSensorMode(ESensorMode DeSensorMode, ESensorMode DeCurrentSensorMode, string DstrPassword = "")
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            // Maps each target mode to its mode-change command; the indexer throws
            // KeyNotFoundException for any mode not listed, such as ESensorMode.NONE.
            Dictionary<ESensorMode, ECommandType> DicModeChgCommand = new Dictionary<ESensorMode, ECommandType>{
            {ESensorMode.NORMAL,       ECommandType.CMD_OPE_C_OPE_MODE_CHG_NORMAL},
            {ESensorMode.DOWNLOAD,     ECommandType.CMD_OPE_C_OPE_MODE_CHG_DOWNLOAD},
            {ESensorMode.SETTING_USER, ECommandType.CMD_OPE_C_OPE_MODE_CHG_SET_USER},
            {ESensorMode.TEACHING_TOOL, ECommandType.CMD_OPE_C_OPE_MODE_CHG_TEACHING},
            {ESensorMode.SETTING_ADMIN,      ECommandType.CMD_OPE_C_OPE_MODE_CHG_SET_ADMIN},
            {ESensorMode.SETTING_DEV,      ECommandType.CMD_OPE_C_OPE_MODE_CHG_DEVELOP},
            {ESensorMode.SETTING_FACTORY,      ECommandType.CMD_OPE_C_OPE_MODE_CHG_FACTORY},
            {ESensorMode.HW_CHECK,      ECommandType.CMD_OPE_C_OPE_MODE_CHG_HARD_CHECK},
            };


            string DstrReqCommand;
            CCommandInfo DclResCommandInfo;

            m_DclMutex.WaitOne();


            // The same dictionary entry is used twice: to build the request text, and to tell
            // ExecSendCommand which timeout rule applies.
            DstrReqCommand = COpeCmd.GetRequestCommand(DicModeChgCommand[DeSensorMode], DstrPassword);

            // Passing the current mode, not the target, is what lets ExecSendCommand choose 2500
            // ms for user-to-admin or admin-to-user changes.
            DclResCommandInfo = this.ExecSendCommand(DstrReqCommand, DicModeChgCommand[DeSensorMode], 0, DeCurrentSensorMode);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                // A well-formed frame with a good exit code can still be refused by the operation
                // itself, so the reply is parsed together with the request text to get the final
                // code.
                DeErrorCode = COpeCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DstrReqCommand);
            }
            // The pause runs after every attempt, successful or not, and while the mutex is still
            // held, so no other command reaches the unit during it: 4000 ms after a switch to
            // NORMAL, 300 ms after any other switch.
            if (DeSensorMode == ESensorMode.NORMAL)
            {
                Thread.Sleep(4000);
            }
            else
            {
                Thread.Sleep(300);
            }

            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Sends the status-output stop operation and parses its reply against the request. Unlike
        /// the output requests below it has no pause afterwards.
        /// </summary>
        public EErrorCode RequestOutputaStop()
        {
            m_DclMutex.WaitOne();

            EErrorCode DeErrorCode;
            ECommandType DeCommandType = ECommandType.CMD_OPE_C_STTS_OUTPUT_STOP;
            string DstrRequestCommand = COpeCmd.GetRequestCommand(DeCommandType, "");
            CCommandInfo DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                // Parsed with the request text, as for every COpeCmd operation in this class.
                DeErrorCode = COpeCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DstrRequestCommand);
            }

            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// First half of the incident-light read: asks the unit to output incident light levels,
        /// with the standby pause on success. GetIncidentLightLv then reads the monitor area.
        /// </summary>
        public EErrorCode RequestIncidentLightLv()
        {
            EErrorCode DeErrorCode;
            ECommandType DeCommandType = ECommandType.CMD_OPE_C_STTS_OUTPUT_INCIDENT_LIGHT;

            m_DclMutex.WaitOne();

            string DstrRequestCommand = COpeCmd.GetRequestCommand(DeCommandType, "");
            CCommandInfo DclResCommandInfo = this.ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DeErrorCode = COpeCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DstrRequestCommand);
                // The pause is skipped when the request failed, so a failing caller returns
                // immediately.
                Thread.Sleep(CiStandbyOutputReq);
            }

            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Reads the incident light monitor area for DiChannel. The error code is written onto the
        /// cached object first, so a failed read returns the previous values marked with that
        /// error; a successful read replaces the cache with the newly parsed object.
        /// </summary>
        public CIncidentLightLv GetIncidentLightLv(int DiChannel)
        {
            m_DclMutex.WaitOne();

            EErrorCode DeErrorCode;
            ECommandType DeCommandType = ECommandType.CMD_PARAM_AREA_INCIDENT_LIGHT_LV_MON;

            string DstrRequestCommand = CIncidentLightLevelMonitorCmd.GetRequestCommand(DeCommandType);
            CCommandInfo DclResCommandInfo = this.ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();
            // Stamped before the parse, so on success this code goes to the old instance, which is
            // then dropped from the cache.
            DclIncidentLightLv.SetErrorCode(DeErrorCode);

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                // Callers receive the cached instance itself; a later failed read sets its error
                // code on that same instance.
                DclIncidentLightLv = CIncidentLightLevelMonitorCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DeCommandType);
            }

            m_DclMutex.ReleaseMutex();
            return DclIncidentLightLv;
        }

        /// <summary>
        /// Interference-light counterpart of RequestIncidentLightLv: output request, then the
        /// standby pause on success; GetInterferenceLightLv reads the result.
        /// </summary>
        public EErrorCode RequestInterferenceLightLv()
        {
            m_DclMutex.WaitOne();

            EErrorCode DeErrorCode;
            ECommandType DeCommandType = ECommandType.CMD_OPE_C_STTS_OUTPUT_INTERFERENCE_LIGHT;

            string DstrRequestCommand = COpeCmd.GetRequestCommand(DeCommandType, "");
            CCommandInfo DclResCommandInfo = this.ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DeErrorCode = COpeCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DstrRequestCommand);
                Thread.Sleep(CiStandbyOutputReq);
            }

            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Same caching rules as GetIncidentLightLv, applied to the interference-light field: the
        /// code goes onto the cached object first, and only a NORMAL exchange replaces it.
        /// </summary>
        public CInterferenceLightLv GetInterferenceLightLv(int DiChannel)
        {
            m_DclMutex.WaitOne();

            EErrorCode DeErrorCode;
            ECommandType DeCommandType = ECommandType.CMD_PARAM_AREA_INTERFERENCE_LIGHT_LV_MON;

            string DstrRequestCommand = CInterferenceLightLevelMonitorCmd.GetRequestCommand(DeCommandType);
            CCommandInfo DclResCommandInfo = this.ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();
            // On failure the previous interference values stay in place, now carrying this error
            // code.
            DclInterferenceLightLv.SetErrorCode(DeErrorCode);

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DclInterferenceLightLv = CInterferenceLightLevelMonitorCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DeCommandType);
            }

            m_DclMutex.ReleaseMutex();
            return DclInterferenceLightLv;
        }

        /// <summary>
        /// Output request for sensor basic info. GetSenserConnCnt calls it right before
        /// GetMonitorSensorBasicInfo, while GetMonitorSettingParameter reads the monitor area
        /// without calling it.
        /// </summary>
        public EErrorCode RequestMonitorSensorBasicInfo()
        {
            m_DclMutex.WaitOne();

            EErrorCode DeErrorCode;
            ECommandType DeCommandType = ECommandType.CMD_OPE_C_STTS_OUTPUT_SENSOR_BASIC;

            string DstrRequestCommand = COpeCmd.GetRequestCommand(DeCommandType, "");
            CCommandInfo DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DeErrorCode = COpeCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DstrRequestCommand);
                Thread.Sleep(CiStandbyOutputReq);
            }

            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Reads the sensor basic info monitor area. The caller's object receives the error code
        /// first; on success the ref argument is replaced by a newly parsed object, so the caller's
        /// variable ends up pointing at a different instance.
        /// </summary>
        public void GetMonitorSensorBasicInfo(ref CSensorBasicInfo DclSensorBasicInfo)
        {
            m_DclMutex.WaitOne();

            EErrorCode DeErrorCode;
            ECommandType DeCommandType = ECommandType.CMD_PARAM_AREA_SENSOR_BASIC_INFO_MON;

            string DstrRequestCommand = CSensorBasicInformationMonitorCmd.GetRequestCommand(DeCommandType);
            CCommandInfo DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();
            // On failure this is the only change to the caller's object.
            DclSensorBasicInfo.SetErrorCode(DeErrorCode);

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                // Assigning through ref is what hands the parsed data back; the instance the
                // caller passed in is not filled in place.
                DclSensorBasicInfo = CSensorBasicInformationMonitorCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DeCommandType);
            }

            m_DclMutex.ReleaseMutex();
        }

        /// <summary>
        /// Output request paired with GetMonitorSerialNum; the standby pause follows a NORMAL
        /// reply.
        /// </summary>
        public EErrorCode RequestMonitorSerialNum()
        {
            m_DclMutex.WaitOne();

            EErrorCode DeErrorCode;
            ECommandType DeCommandType = ECommandType.CMD_OPE_C_STTS_OUTPUT_SERIAL_NUM;

            string DstrRequestCommand = COpeCmd.GetRequestCommand(DeCommandType, "");
            CCommandInfo DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DeErrorCode = COpeCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DstrRequestCommand);
                Thread.Sleep(CiStandbyOutputReq);
            }

            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Reads the serial number monitor area for DiChannel. The parsed string reaches the caller
        /// only through the parser's ref argument, so on a transport or exit-code failure
        /// DstrSerialNum is left unchanged.
        /// </summary>
        public EErrorCode GetMonitorSerialNum(int DiChannel, ref string DstrSerialNum)
        {
            m_DclMutex.WaitOne();

            EErrorCode DeErrorCode;
            ECommandType DeCommandType = ECommandType.CMD_PARAM_AREA_SERIAL_NUM_MON;

            string DstrRequestCommand = CSerialNumMonitorCmd.GetRequestCommand(DeCommandType);
            CCommandInfo DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                // The parser's own code becomes the result, so a frame that arrives intact can
                // still fail here.
                DeErrorCode = CSerialNumMonitorCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DeCommandType, ref DstrSerialNum);
            }

            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Reads the first half of one channel's local parameters in up to three exchanges,
        /// stopping at the first failure: an output request addressed to DiChannel with the standby
        /// pause, the same output request again addressed to channel 0, then the monitor read for
        /// DiChannel, which fills the shared settings object through ref.
        /// </summary>
        public EErrorCode GetLocalParam1st(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            m_DclMutex.WaitOne();

            EErrorCode DeErrorCode;
            ECommandType DeCommandType = ECommandType.CMD_OPE_C_STTS_OUTPUT_LOCAL_PARAM_1ST;

            string DstrRequestCommand = COpeCmd.GetRequestCommand(DeCommandType, "");
            CCommandInfo DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DeErrorCode = COpeCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DstrRequestCommand);
                Thread.Sleep(CiStandbyOutputReq);
            }


            // This second send reuses the same command type, is addressed to channel 0, and has no
            // pause after it; its reply is parsed in the next step.
            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DeCommandType = ECommandType.CMD_OPE_C_STTS_OUTPUT_LOCAL_PARAM_1ST;
                DstrRequestCommand = COpeCmd.GetRequestCommand(DeCommandType, "");
                DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);
                DeErrorCode = DclResCommandInfo.GetErrorCode();
            }

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DeErrorCode = COpeCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DstrRequestCommand);
            }

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DeCommandType = ECommandType.CMD_PARAM_AREA_LOCAL_PARAM_1ST_MON;
                DstrRequestCommand = CSensorLocalParameter1stHalfMonitorCmd.GetRequestCommand(DeCommandType, DiChannel);
                // The request builder also takes DiChannel here, besides the address passed to
                // ExecSendCommand.
                DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);
                DeErrorCode = DclResCommandInfo.GetErrorCode();
            }

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                // The parser writes into the caller's settings object, and the code it leaves
                // there becomes the result.
                CSensorLocalParameter1stHalfMonitorCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DeCommandType, ref DclSettingParameterInfo, DiChannel);
                DeErrorCode = DclSettingParameterInfo.GetErrorCode();
            }

            // The mutex is released before the final stamp because the stamp touches only the
            // caller's object, not the link.
            m_DclMutex.ReleaseMutex();
            DclSettingParameterInfo.SetErrorCode(DeErrorCode);

            return DeErrorCode;
        }

        /// <summary>
        /// Two-step read of the second half of one channel's local parameters: output request to
        /// DiChannel with the standby pause, then the monitor read for DiChannel into the shared
        /// settings object.
        /// </summary>
        public EErrorCode GetLocalParam2nd(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            m_DclMutex.WaitOne();

            EErrorCode DeErrorCode;
            ECommandType DeCommandType = ECommandType.CMD_OPE_C_STTS_OUTPUT_LOCAL_PARAM_2ND;

            string DstrRequestCommand = COpeCmd.GetRequestCommand(DeCommandType, "");
            CCommandInfo DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DeErrorCode = COpeCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DstrRequestCommand);
                Thread.Sleep(CiStandbyOutputReq);
            }

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DeCommandType = ECommandType.CMD_PARAM_AREA_LOCAL_PARAM_2ND_MON;
                DstrRequestCommand = CSensorLocalParameter2ndHalfMonitorCmd.GetRequestCommand(DeCommandType, DiChannel);
                // Both the request text and the address carry DiChannel, as in the first half.
                DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);
                DeErrorCode = DclResCommandInfo.GetErrorCode();
            }

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                CSensorLocalParameter2ndHalfMonitorCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DeCommandType, ref DclSettingParameterInfo, DiChannel);
                DeErrorCode = DclSettingParameterInfo.GetErrorCode();
            }

            m_DclMutex.ReleaseMutex();
            DclSettingParameterInfo.SetErrorCode(DeErrorCode);

            return DeErrorCode;
        }

        /// <summary>
        /// Private step of GetMonitorSettingParameter. The output request and the monitor read are
        /// both addressed to DiChannel, and the result goes into the caller's settings object.
        /// </summary>
        private EErrorCode GetGlobalParam1st(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            m_DclMutex.WaitOne();

            EErrorCode DeErrorCode;
            ECommandType DeCommandType = ECommandType.CMD_OPE_C_STTS_OUTPUT_GLOBAL_PARAM_1ST;

            string DstrRequestCommand = COpeCmd.GetRequestCommand(DeCommandType, "");
            CCommandInfo DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DeErrorCode = COpeCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DstrRequestCommand);
                Thread.Sleep(CiStandbyOutputReq);
            }

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DeCommandType = ECommandType.CMD_PARAM_AREA_GLOBAL_PARAM_1ST_MON;
                DstrRequestCommand = CSensorGlobalParameter1stMonitorCmd.GetRequestCommand(DeCommandType);
                DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);
                DeErrorCode = DclResCommandInfo.GetErrorCode();
            }

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                CSensorGlobalParameter1stMonitorCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DeCommandType, ref DclSettingParameterInfo);
                DeErrorCode = DclSettingParameterInfo.GetErrorCode();
            }

            m_DclMutex.ReleaseMutex();
            DclSettingParameterInfo.SetErrorCode(DeErrorCode);

            return DeErrorCode;
        }

        /// <summary>
        /// The output request goes to DiChannel, but the monitor read is addressed to channel 0.
        /// </summary>
        private EErrorCode GetGlobalParam2nd(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            m_DclMutex.WaitOne();

            EErrorCode DeErrorCode;
            ECommandType DeCommandType = ECommandType.CMD_OPE_C_STTS_OUTPUT_GLOBAL_PARAM_2ND;

            string DstrRequestCommand = COpeCmd.GetRequestCommand(DeCommandType, "");
            CCommandInfo DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DeErrorCode = COpeCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DstrRequestCommand);
                Thread.Sleep(CiStandbyOutputReq);
            }

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DeCommandType = ECommandType.CMD_PARAM_AREA_GLOBAL_PARAM_2ND_MON;
                DstrRequestCommand = CSensorGlobalParameter2ndMonitorCmd.GetRequestCommand(DeCommandType);
                // Channel 0 here, unlike the output request above.
                DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);
                DeErrorCode = DclResCommandInfo.GetErrorCode();
            }

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                CSensorGlobalParameter2ndMonitorCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DeCommandType, ref DclSettingParameterInfo);
                DeErrorCode = DclSettingParameterInfo.GetErrorCode();
            }

            m_DclMutex.ReleaseMutex();
            DclSettingParameterInfo.SetErrorCode(DeErrorCode);

            return DeErrorCode;
        }

        /// <summary>
        /// Both the output request and the monitor read go to channel 0; DiChannel is not used for
        /// addressing in this step.
        /// </summary>
        private EErrorCode GetGlobalParam3rd(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            m_DclMutex.WaitOne();

            EErrorCode DeErrorCode;
            ECommandType DeCommandType = ECommandType.CMD_OPE_C_STTS_OUTPUT_GLOBAL_PARAM_3RD;

            string DstrRequestCommand = COpeCmd.GetRequestCommand(DeCommandType, "");
            CCommandInfo DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DeErrorCode = COpeCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DstrRequestCommand);
                Thread.Sleep(CiStandbyOutputReq);
            }

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DeCommandType = ECommandType.CMD_PARAM_AREA_GLOBAL_PARAM_3RD_MON;
                DstrRequestCommand = CSensorGlobalParameter3rdMonitorCmd.GetRequestCommand(DeCommandType);
                DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);
                DeErrorCode = DclResCommandInfo.GetErrorCode();
            }

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                CSensorGlobalParameter3rdMonitorCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DeCommandType, ref DclSettingParameterInfo);
                DeErrorCode = DclSettingParameterInfo.GetErrorCode();
            }

            m_DclMutex.ReleaseMutex();
            DclSettingParameterInfo.SetErrorCode(DeErrorCode);

            return DeErrorCode;
        }

        /// <summary>
        /// Assembles a settings object from the monitor areas: sensor basic info for every
        /// connected channel, both local parameter halves per channel, the three global groups for
        /// DiCurrentChannel, then sensor status for the PnP/NPN selection. Each step runs only if
        /// all earlier ones returned NORMAL, and the last code is stamped on the result. This
        /// method takes no lock itself; each helper locks and unlocks on its own.
        /// </summary>
        public CSettingParameterInfo GetMonitorSettingParameter(int DiCurrentChannel, int DiConnectCnt)
        {
            CSettingParameterInfo DclSettingParameterInfo = new CSettingParameterInfo();
            EErrorCode DeErrorCode = EErrorCode.NORMAL;

            CSensorBasicInfo DclSensorBasicInfo = new CSensorBasicInfo();
            // The monitor area is read without calling RequestMonitorSensorBasicInfo first.
            GetMonitorSensorBasicInfo(ref DclSensorBasicInfo);

            DeErrorCode = DclSensorBasicInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                // Copies entries 0 to DiConnectCnt-1; with DiConnectCnt 3, channels 0, 1 and 2 are
                // stored. A count of 0 skips both channel loops and goes straight to the global
                // reads.
                for (int iii = 0; iii < DiConnectCnt; iii++)
                {
                    DclSettingParameterInfo.GetSettingParameter().SetSensorBasic(DclSensorBasicInfo.GetSensorBasic(iii));
                }
            }

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                // Per channel, the second half is read only if the first succeeded; the first
                // failing channel ends the loop and its code carries on.
                for (int iii = 0; iii < DiConnectCnt; iii++)
                {
                    DeErrorCode = GetLocalParam1st(iii, ref DclSettingParameterInfo);

                    if (DeErrorCode == EErrorCode.NORMAL)
                    {
                        DeErrorCode = GetLocalParam2nd(iii, ref DclSettingParameterInfo);
                    }

                    if (DeErrorCode != EErrorCode.NORMAL)
                    {
                        break;
                    }
                }
            }

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                // Global groups are read for the current channel only, in the order 1st, 2nd, 3rd,
                // each skipped once an earlier step failed.
                DeErrorCode = GetGlobalParam1st(DiCurrentChannel, ref DclSettingParameterInfo);
            }

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DeErrorCode = GetGlobalParam2nd(DiCurrentChannel, ref DclSettingParameterInfo);
            }

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DeErrorCode = GetGlobalParam3rd(DiCurrentChannel, ref DclSettingParameterInfo);
            }

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                // GetSenserStatusInfo takes the mutex on its own and does its own output request
                // and pause.
                CSensorSttsInfo DclSensorSttsInfo = GetSenserStatusInfo();
                DeErrorCode = DclSensorSttsInfo.GetErrorCode();

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    // The CPU A PnP/NPN flag picks the selection value written into the settings
                    // and the matching string stored in the static CIFUData.DstrPnpNpnFunc, which
                    // therefore holds this value beyond this object's lifetime.
                    if (DclSensorSttsInfo.GetCpuAPnpNpn() == true)
                    {
                        DclSettingParameterInfo.GetSettingParameter().GetPnpNpnSelectionSetting().RefreshData("01");
                        CIFUData.DstrPnpNpnFunc = "01000000";
                    }
                    else
                    {
                        DclSettingParameterInfo.GetSettingParameter().GetPnpNpnSelectionSetting().RefreshData("00");
                        CIFUData.DstrPnpNpnFunc = "00000000";
                    }

                }

            }

            // Error code of the first failing step, or NORMAL if every step succeeded.
            DclSettingParameterInfo.SetErrorCode(DeErrorCode);

            return DclSettingParameterInfo;
        }

        /// <summary>
        /// Two-step error log read: output request and standby pause, then the monitor read for
        /// DiChannel. The result is a fresh object unless the monitor read returns NORMAL, in which
        /// case the parsed object is used.
        /// </summary>
        public CErrorLogInfo GetMonitorErrorLog(int DiChannel)
        {
            m_DclMutex.WaitOne();

            EErrorCode DeErrorCode;
            ECommandType DeCommandType = ECommandType.CMD_OPE_C_STTS_OUTPUT_ERROR_LOG;
            CErrorLogInfo DclErrorLogInfo = new CErrorLogInfo();

            string DstrRequestCommand = COpeCmd.GetRequestCommand(DeCommandType, "");
            CCommandInfo DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);

            if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
            {
                DeErrorCode = COpeCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DstrRequestCommand);
                Thread.Sleep(CiStandbyOutputReq);
            }
            else
            {
                DeErrorCode = DclResCommandInfo.GetErrorCode();
            }

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DeCommandType = ECommandType.CMD_PARAM_AREA_ERROR_LOG_MON;
                DstrRequestCommand = CErrorLogMonitorCmd.GetRequestCommand(DeCommandType);
                // The output request goes to channel 0, while the monitor read is addressed to
                // DiChannel.
                DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);
                DeErrorCode = DclResCommandInfo.GetErrorCode();

                if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    DclErrorLogInfo = CErrorLogMonitorCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DeCommandType);
                }

            }

            // The exchange's transport-level code is stamped last, so it replaces any code the
            // parser set on the returned object.
            DclErrorLogInfo.SetErrorCode(DeErrorCode);
            m_DclMutex.ReleaseMutex();
            return DclErrorLogInfo;
        }

        /// <summary>
        /// Warning-log counterpart of GetMonitorErrorLog, with the same addressing and the same
        /// stamping of the exchange code after parsing.
        /// </summary>
        public CWarningLogInfo GetMonitorWarningLog(int DiChannel)
        {
            m_DclMutex.WaitOne();

            EErrorCode DeErrorCode;
            ECommandType DeCommandType = ECommandType.CMD_OPE_C_STTS_OUTPUT_WERNING_LOG;
            CWarningLogInfo DclWarningLogInfo = new CWarningLogInfo();

            string DstrRequestCommand = COpeCmd.GetRequestCommand(DeCommandType, "");
            CCommandInfo DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);

            if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
            {
                DeErrorCode = COpeCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DstrRequestCommand);
                Thread.Sleep(CiStandbyOutputReq);
            }
            else
            {
                DeErrorCode = DclResCommandInfo.GetErrorCode();
            }

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DeCommandType = ECommandType.CMD_PARAM_AREA_WARNING_LOG_MON;
                DstrRequestCommand = CWarningLogMonitorCmd.GetRequestCommand(DeCommandType);
                DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);
                DeErrorCode = DclResCommandInfo.GetErrorCode();

                if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    DclWarningLogInfo = CWarningLogMonitorCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DeCommandType);
                }

            }
            DclWarningLogInfo.SetErrorCode(DeErrorCode);
            m_DclMutex.ReleaseMutex();
            return DclWarningLogInfo;
        }

        /// <summary>
        /// Same two-step pattern for the muting statistics monitor area, with both exchanges
        /// addressed to channel 0; the exchange code is stamped after parsing.
        /// </summary>
        public CMutStatisticsDataInfo GetMonitorMutStatisticsData()
        {
            m_DclMutex.WaitOne();

            EErrorCode DeErrorCode;
            ECommandType DeCommandType = ECommandType.CMD_OPE_C_STTS_OUTPUT_MUT_DATA;
            CMutStatisticsDataInfo DclMutStatisticsData = new CMutStatisticsDataInfo();

            string DstrRequestCommand = COpeCmd.GetRequestCommand(DeCommandType, "");
            CCommandInfo DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);

            if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
            {
                DeErrorCode = COpeCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DstrRequestCommand);
                Thread.Sleep(CiStandbyOutputReq);
            }
            else
            {
                DeErrorCode = DclResCommandInfo.GetErrorCode();
            }
            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DeCommandType = ECommandType.CMD_PARAM_AREA_MUT_DATA_MON;
                DstrRequestCommand = CMutingStatisticsMonitorCmd.GetRequestCommand(DeCommandType);
                DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);
                DeErrorCode = DclResCommandInfo.GetErrorCode();

                if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    DclMutStatisticsData = CMutingStatisticsMonitorCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DeCommandType);
                }

            }
            DclMutStatisticsData.SetErrorCode(DeErrorCode);
            m_DclMutex.ReleaseMutex();
            return DclMutStatisticsData;
        }

        /// <summary>
        /// Two-step sensor status read, always for channel 0; GetMonitorSettingParameter relies on
        /// it for the PnP/NPN flag. The exchange code is stamped on the result after parsing,
        /// overriding the parser's own code.
        /// </summary>
        public CSensorSttsInfo GetSenserStatusInfo()
        {
            m_DclMutex.WaitOne();

            EErrorCode DeErrorCode;
            ECommandType DeCommandType = ECommandType.CMD_OPE_C_STTS_OUTPUT_SENSOR_STTS;
            CSensorSttsInfo DclSensorSttsInfo = new CSensorSttsInfo();

            string DstrRequestCommand = COpeCmd.GetRequestCommand(DeCommandType, "");
            CCommandInfo DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);

            if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
            {
                DeErrorCode = COpeCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DstrRequestCommand);
                Thread.Sleep(CiStandbyOutputReq);
            }
            else
            {
                DeErrorCode = DclResCommandInfo.GetErrorCode();
            }

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DeCommandType = ECommandType.CMD_PARAM_AREA_SENSOR_STTS_INFO;
                DstrRequestCommand = CSensorStatusInformationCmd.GetRequestCommand(DeCommandType);
                DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);
                DeErrorCode = DclResCommandInfo.GetErrorCode();

                if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    DclSensorSttsInfo = CSensorStatusInformationCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DeCommandType);
                }

            }

            DclSensorSttsInfo.SetErrorCode(DeErrorCode);
            m_DclMutex.ReleaseMutex();
            return DclSensorSttsInfo;
        }

        /// <summary>
        /// Takes no lock; its only caller, GetSenserBasicInfo, holds the mutex around the whole
        /// loop. The parser adds this channel's data to the caller's accumulated object, and a
        /// failed exchange stamps its code on that same object.
        /// </summary>
        private void GetSenserBasicInfoCh(int DiChannel, ref CSensorBasicInfo DclSensorBasicInfo)
        {
            ECommandType DeCommandType = ECommandType.CMD_PARAM_AREA_SENSOR_BASIC_INFO;

            string DstrRequestCommand = CSensorBaiscInformationCmd.GetRequestCommand(DeCommandType, DiChannel);
            CCommandInfo DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);

            if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
            {
                // Passing DiChannel lets the parser place the data under this channel inside the
                // shared object.
                CSensorBaiscInformationCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DeCommandType, DiChannel, ref DclSensorBasicInfo);
            }
            else
            {
                DclSensorBasicInfo.SetErrorCode(DclResCommandInfo.GetErrorCode());
            }
        }

        /// <summary>
        /// Reads the sensor basic info area channel by channel, from 0 to DiConnectCnt-1, into one
        /// object under a single lock hold. The first channel whose object reports an error ends
        /// the loop; with a count of 0 no command is sent and a fresh object is returned.
        /// </summary>
        public CSensorBasicInfo GetSenserBasicInfo(int DiConnectCnt)
        {
            m_DclMutex.WaitOne();

            CSensorBasicInfo DclSensorBasicInfo = new CSensorBasicInfo();

            for (int iii = 0; iii < DiConnectCnt; iii++)
            {
                GetSenserBasicInfoCh(iii, ref DclSensorBasicInfo);

                // The object's code is checked rather than a return value, so a code left by the
                // parser also ends the loop.
                if (DclSensorBasicInfo.GetErrorCode() != EErrorCode.NORMAL)
                {
                    break;
                }
            }

            m_DclMutex.ReleaseMutex();
            return DclSensorBasicInfo;
        }

        /// <summary>
        /// Counts connected sensors. In the two setting modes the unit's total connection count
        /// area is read directly; in any other mode the count is inferred from beam counts in the
        /// basic info monitor area.
        /// </summary>
        public CSensorConnCntInfo GetSenserConnCnt(ESensorMode DeInSensorMode)
        {
            CSensorConnCntInfo DclSensorConnCnt = new CSensorConnCntInfo();
            CSensorBasicInfo DclSensorInfo = new CSensorBasicInfo();

            // Only this branch takes the mutex here; the other branch relies on the two methods it
            // calls, which lock one after the other.
            if ((DeInSensorMode == ESensorMode.SETTING_ADMIN) || (DeInSensorMode == ESensorMode.SETTING_USER))
            {
                m_DclMutex.WaitOne();

                ECommandType DeCommandType = ECommandType.CMD_PARAM_AREA_TOTAL_SENSOR_CONN_CNT;

                string DstrRequestCommand = CTotalSensorConnectionCountCmd.GetRequestCommand(DeCommandType);
                CCommandInfo DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);

                if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    DclSensorConnCnt = CTotalSensorConnectionCountCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DeCommandType);
                }
                else
                {
                    DclSensorConnCnt.SetErrorCode(DclResCommandInfo.GetErrorCode());
                }

                m_DclMutex.ReleaseMutex();
            }
            else
            {
                // The output request's return value is not used; only the monitor read's error
                // code decides the branch below.
                RequestMonitorSensorBasicInfo();
                GetMonitorSensorBasicInfo(ref DclSensorInfo);

                if (DclSensorInfo.GetErrorCode() == EErrorCode.NORMAL)
                {
                    // A beam count of 0 marks an empty slot: entry 1 empty gives "1", entry 2
                    // empty gives "2", otherwise "3". Example: beam counts 24, 24, 0 for entries 0
                    // to 2 give "2". Entry 0 is not checked, so the result is never below "1".
                    if (DclSensorInfo.GetSensorBasic(1).GetBeamsNum() == 0)
                    {
                        DclSensorConnCnt.SetConnCnt("1");
                    }
                    else if (DclSensorInfo.GetSensorBasic(2).GetBeamsNum() == 0)
                    {
                        DclSensorConnCnt.SetConnCnt("2");
                    }
                    else
                    {
                        DclSensorConnCnt.SetConnCnt("3");
                    }
                }
                else
                {
                    DclSensorConnCnt.SetErrorCode(DclSensorInfo.GetErrorCode());
                }
            }

            return DclSensorConnCnt;
        }

        /// <summary>
        /// Reads the error log for DiChannel in four pieces at the quarter offsets, concatenating
        /// reply texts in order and parsing them together only after all four succeed. The first
        /// failing read stops the chain, and its code is stamped on a fresh object, so no partial
        /// log is returned.
        /// </summary>
        public CErrorLogInfo GetErrorLog(int DiChannel)
        {
            m_DclMutex.WaitOne();

            CErrorLogInfo DclErrorLogInfo = new CErrorLogInfo();
            string DstrResCommand;

            ECommandType DeCommandType = ECommandType.CMD_PARAM_AREA_ERROR_LOG;

            // Every piece uses the same command type; only the offset string differs.
            string DstrRequestCommand = CErrorLogCmd.GetRequestCommand(DeCommandType, DstrFirstQuart);
            CCommandInfo DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);

            if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
            {
                DstrResCommand = DclResCommandInfo.GetCommand();

                DstrRequestCommand = CErrorLogCmd.GetRequestCommand(DeCommandType, DstrSecondQuart);
                DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);

                if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    // Reply texts are appended whole, in offset order, so the parser receives them
                    // exactly as the four replies delivered them.
                    DstrResCommand += DclResCommandInfo.GetCommand();

                    DstrRequestCommand = CErrorLogCmd.GetRequestCommand(DeCommandType, DstrThirdQuart);
                    DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);

                    if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        DstrResCommand += DclResCommandInfo.GetCommand();

                        DstrRequestCommand = CErrorLogCmd.GetRequestCommand(DeCommandType, DstrForthQuart);
                        DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);

                        if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            DstrResCommand += DclResCommandInfo.GetCommand();

                            // Parsed once, after the fourth piece arrives.
                            DclErrorLogInfo = CErrorLogCmd.AnalyzeResCommand(DstrResCommand, DeCommandType);
                        }
                        else
                        {
                            DclErrorLogInfo.SetErrorCode(DclResCommandInfo.GetErrorCode());
                        }
                    }
                    else
                    {
                        DclErrorLogInfo.SetErrorCode(DclResCommandInfo.GetErrorCode());
                    }
                }
                else
                {
                    DclErrorLogInfo.SetErrorCode(DclResCommandInfo.GetErrorCode());
                }
            }
            else
            {
                DclErrorLogInfo.SetErrorCode(DclResCommandInfo.GetErrorCode());
            }

            m_DclMutex.ReleaseMutex();

            return DclErrorLogInfo;
        }

        /// <summary>
        /// Two-piece version of GetErrorLog: offsets 0 and 200 only, 400 bytes, parsed together
        /// once both pieces succeed; any failure returns a fresh object with that code.
        /// </summary>
        public CWarningLogInfo GetWarningLog(int DiChannel)
        {
            m_DclMutex.WaitOne();

            CWarningLogInfo DclWarningLogInfo = new CWarningLogInfo();
            string DstrResCommand;

            ECommandType DeCommandType = ECommandType.CMD_PARAM_AREA_WARNING_LOG;

            string DstrRequestCommand = CWarningLogCmd.GetRequestCommand(DeCommandType, DstrFirstQuart);
            CCommandInfo DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);

            if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
            {
                DstrResCommand = DclResCommandInfo.GetCommand();

                DstrRequestCommand = CWarningLogCmd.GetRequestCommand(DeCommandType, DstrSecondQuart);
                DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);

                if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    DstrResCommand += DclResCommandInfo.GetCommand();

                    // Single parse of the joined texts, as in GetErrorLog.
                    DclWarningLogInfo = CWarningLogCmd.AnalyzeResCommand(DstrResCommand, DeCommandType);
                }
                else
                {
                    DclWarningLogInfo.SetErrorCode(DclResCommandInfo.GetErrorCode());
                }
            }
            else
            {
                DclWarningLogInfo.SetErrorCode(DclResCommandInfo.GetErrorCode());
            }

            m_DclMutex.ReleaseMutex();

            return DclWarningLogInfo;
        }

        /// <summary>
        /// Reads two power-on time logs for DiChannel, the ordinary one parsed with false and the
        /// integrated one parsed with true, and stores both on the result only if both succeed;
        /// otherwise the result carries just the first error.
        /// </summary>
        public CPowerOnTimeLogInfo GetPowerOnTimeLog(int DiChannel)
        {
            m_DclMutex.WaitOne();

            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            CPowerOnTimeLogInfo DclPowerOnTimeLogInfo = new CPowerOnTimeLogInfo();
            CPowerOnTimeLogDtlInfo DclPowerOnTimeLogDtlInfo = new CPowerOnTimeLogDtlInfo();
            CPowerOnTimeLogDtlInfo DclIntgPowerOnTimeLogDtlInfo = new CPowerOnTimeLogDtlInfo();

            ECommandType DeCommandType = ECommandType.CMD_PARAM_AREA_POWER_ON_TIME_LOG;
            string DstrRequestCommand = CMaintenanceInformationPowerONTimeLogCmd.GetRequestCommand(DeCommandType);
            CCommandInfo DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);

            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                // The parser's code on the detail object decides whether the integrated read is
                // attempted.
                DclPowerOnTimeLogDtlInfo = CMaintenanceInformationPowerONTimeLogCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DeCommandType, false);
                DeErrorCode = DclPowerOnTimeLogDtlInfo.GetErrorCode();
            }

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DeCommandType = ECommandType.CMD_PARAM_AREA_INTG_POWER_ON_TIME_LOG;
                DstrRequestCommand = CMaintenanceInformationPowerONTimeLogCmd.GetRequestCommand(DeCommandType);
                DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);
                DeErrorCode = DclResCommandInfo.GetErrorCode();
            }

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                // The true flag is the only parse difference between the two logs, besides the
                // command type.
                DclIntgPowerOnTimeLogDtlInfo = CMaintenanceInformationPowerONTimeLogCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DeCommandType, true);
                DeErrorCode = DclIntgPowerOnTimeLogDtlInfo.GetErrorCode();
            }

            // The lock covers only the two exchanges; building the result needs no link access.
            m_DclMutex.ReleaseMutex();

            // Both details are copied together, so the result never holds one log without the
            // other.
            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DclPowerOnTimeLogInfo.GetPowerOnTimeLog().SetPowerOnTimeLogDtl(DclPowerOnTimeLogDtlInfo.GetPowerOnTimeLogDtl());
                DclPowerOnTimeLogInfo.GetPowerOnTimeLog().SetIntgPowerOnTimeLogDtl(DclIntgPowerOnTimeLogDtlInfo.GetPowerOnTimeLogDtl());
            }
            else
            {
                DclPowerOnTimeLogInfo.SetErrorCode(DeErrorCode);
            }

            return DclPowerOnTimeLogInfo;
        }

        /// <summary>
        /// Same two-read structure as GetPowerOnTimeLog for the load open/close counts; both reads
        /// use the same parser, differing only by command type, and the result is filled only when
        /// both succeed.
        /// </summary>
        public CLoadOpenCloseCntLogInfo GetLoadOpenCloseCntLog(int DiChannel)
        {
            m_DclMutex.WaitOne();

            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            CLoadOpenCloseCntLogInfo DclLoadOpenCloseCntLogInfo = new CLoadOpenCloseCntLogInfo();
            CLoadOpenCloseCntLogDtlInfo DclLoadOpenCloseCntLogDtlInfo = new CLoadOpenCloseCntLogDtlInfo();
            CLoadOpenCloseCntLogDtlInfo DclIntgLoadOpenCloseCntLogDtlInfo = new CLoadOpenCloseCntLogDtlInfo();

            ECommandType DeCommandType = ECommandType.CMD_PARAM_AREA_LOAD_OPEN_CLOSE_CNT_LOG;
            string DstrRequestCommand = CLoadOpenCloseCountLogCmd.GetRequestCommand(DeCommandType);
            CCommandInfo DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);

            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DclLoadOpenCloseCntLogDtlInfo = CLoadOpenCloseCountLogCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DeCommandType);
                DeErrorCode = DclLoadOpenCloseCntLogDtlInfo.GetErrorCode();
            }

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DeCommandType = ECommandType.CMD_PARAM_AREA_INTG_LOAD_OPEN_CLOSE_CNT_LOG;
                DstrRequestCommand = CLoadOpenCloseCountLogCmd.GetRequestCommand(DeCommandType);
                DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);
                DeErrorCode = DclResCommandInfo.GetErrorCode();
            }

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DclIntgLoadOpenCloseCntLogDtlInfo = CLoadOpenCloseCountLogCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DeCommandType);
                DeErrorCode = DclIntgLoadOpenCloseCntLogDtlInfo.GetErrorCode();
            }

            m_DclMutex.ReleaseMutex();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DclLoadOpenCloseCntLogInfo.GetLoadOpenCloseCntLog().SetLoadOpenCloseCntLogDtl(DclLoadOpenCloseCntLogDtlInfo.GetLoadOpenCloseCntLogDtl());
                DclLoadOpenCloseCntLogInfo.GetLoadOpenCloseCntLog().SetIntgLoadOpenCloseCntLogDtl(DclIntgLoadOpenCloseCntLogDtlInfo.GetLoadOpenCloseCntLogDtl());
            }
            else
            {
                DclLoadOpenCloseCntLogInfo.SetErrorCode(DeErrorCode);
            }

            return DclLoadOpenCloseCntLogInfo;
        }

        /// <summary>
        /// Single read of the rated response time for channel 0. On success the parser's object is
        /// returned with its own code; on failure a fresh object carries the exchange code.
        /// </summary>
        public CRatedResponseTimeInfo GetRatedResponseTime()
        {
            m_DclMutex.WaitOne();

            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            CRatedResponseTimeInfo DclRatedResponseTimeInfo = new CRatedResponseTimeInfo();

            ECommandType DeCommandType = ECommandType.CMD_PARAM_AREA_RATED_RESPONSE_TIME;
            string DstrRequestCommand = CRatedResponseTimeCmd.GetRequestCommand(DeCommandType);

            CCommandInfo DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);

            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DclRatedResponseTimeInfo = CRatedResponseTimeCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DeCommandType);
                DeErrorCode = DclRatedResponseTimeInfo.GetErrorCode();
            }
            else
            {
                DclRatedResponseTimeInfo.SetErrorCode(DeErrorCode);
            }

            m_DclMutex.ReleaseMutex();

            return DclRatedResponseTimeInfo;
        }

        /// <summary>
        /// Single read of the external device connection log for DiChannel; a failed exchange
        /// returns a fresh object carrying the code.
        /// </summary>
        public CExtDeviceConnLogInfo GetExtSettingDeviceConnLog(int DiChannel)
        {
            m_DclMutex.WaitOne();

            CExtDeviceConnLogInfo DclExtDeviceConnLog = new CExtDeviceConnLogInfo();

            ECommandType DeCommandType = ECommandType.CMD_PARAM_AREA_EXTERNAL_DEVICE_CONN_LOG;

            string DstrRequestCommand = CExternalDeviceConnectionLogCmd.GetRequestCommand(DeCommandType);

            CCommandInfo DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);

            if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
            {
                DclExtDeviceConnLog = CExternalDeviceConnectionLogCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DeCommandType);
            }
            else
            {
                DclExtDeviceConnLog.SetErrorCode(DclResCommandInfo.GetErrorCode());
            }

            m_DclMutex.ReleaseMutex();

            return DclExtDeviceConnLog;
        }

        /// <summary>
        /// Reads muting statistics in chunks: first the number of stored log sets, then enough
        /// readout commands to cover them, at most 10 sets per command and at most 10 commands.
        /// Each chunk is parsed on its own as a check, its data part collected, and everything is
        /// parsed once at the end. A set count of 0 sends no readout and returns a fresh object.
        /// </summary>
        public CMutStatisticsDataInfo GetMutStatisticsData()
        {
            m_DclMutex.WaitOne();

            CMutStatisticsDataInfo DclMutStatisticsDataInfo = new CMutStatisticsDataInfo();
            string DstrResCommand = "";
            CMutStatisticsLogSetCntInfo DclMutStatisticsLogSetCntInfo = new CMutStatisticsLogSetCntInfo();

            ECommandType DeCommandType = ECommandType.CMD_PARAM_AREA_MUT_DATA_COUNT;

            string DstrRequestCommand = CMutStatisticsLogSetCntAcquireCmd.GetRequestCommand(DeCommandType);

            CCommandInfo DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);

            if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
            {
                // The count parser reports the number of sets and its own code through public
                // fields rather than methods.
                DclMutStatisticsLogSetCntInfo = CMutStatisticsLogSetCntAcquireCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DeCommandType);
            }
            else
            {
                DclMutStatisticsLogSetCntInfo.DeErrorCode = DclResCommandInfo.GetErrorCode();
            }

            // A failed count read skips all readout commands; the fresh result object is returned.
            if (DclMutStatisticsLogSetCntInfo.DeErrorCode == EErrorCode.NORMAL)
            {
                int DiCommandCnt;

                // Read-size strings are "80" followed by a two-digit hex size; the default "80F0"
                // matches 240, ten sets of 24.
                string DstrReadSize = "80F0";
                int DiLastCommandSize = 240;
                int DiSetCnt = DclMutStatisticsLogSetCntInfo.DiLogSetCount;

                // Zero stored sets means nothing to read, so no readout command is sent.
                if (DiSetCnt != 0)
                {
                    if (DiSetCnt < 100)
                    {
                        // Worked numbers: 23 sets give (22 / 10) + 1 = 3 commands; 23 % 10 = 3, so
                        // the last command asks for 3 * 24 = 72, hex 48, read size "8048". 30 sets
                        // also give 3 commands, with a remainder of 0, which is reset below to a
                        // full 240.
                        DiCommandCnt = (DiSetCnt - 1) / 10 + 1;
                        DiLastCommandSize = (DiSetCnt % 10) * 24;

                        if (DiLastCommandSize == 0)
                        {
                            DstrReadSize = "80F0";
                            DiLastCommandSize = 240;
                        }
                        else
                        {
                            // X2 pads to two hex digits; the largest value reached here is 9 * 24
                            // = 216, "D8", so two digits always suffice. 99 sets give 10 commands
                            // with a last size of "80D8".
                            DstrReadSize = "80" + DiLastCommandSize.ToString("X2");
                        }
                    }
                    else
                    {
                        // 100 or more sets cap the read at 10 full commands, 100 sets; the read
                        // size stays "80F0" and the last size stays 240.
                        DiCommandCnt = 10;
                    }

                    DeCommandType = ECommandType.CMD_PARAM_AREA_MUT_DATA;

                    // iCommandCnt is passed to the request builder with each command; only the
                    // last command uses the computed read size, every earlier one asks for the
                    // full "80F0".
                    for (int iCommandCnt = 0; iCommandCnt < DiCommandCnt; iCommandCnt++)
                    {
                        if (iCommandCnt == (DiCommandCnt - 1))
                        {
                            DstrRequestCommand = CMutingStatisticsDataReadoutCmd.GetRequestCommand(DeCommandType, iCommandCnt, DstrReadSize);
                        }
                        else
                        {
                            DstrRequestCommand = CMutingStatisticsDataReadoutCmd.GetRequestCommand(DeCommandType, iCommandCnt, "80F0");
                        }

                        DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);

                        if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            // Each chunk is parsed with false, the expected command count and the
                            // last size; a non-NORMAL result ends the loop and becomes the return
                            // value.
                            DclMutStatisticsDataInfo = CMutingStatisticsDataReadoutCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DeCommandType, false, DiCommandCnt, DiLastCommandSize);
                            if (DclMutStatisticsDataInfo.GetErrorCode() == EErrorCode.NORMAL)
                            {
                                // The first 20 characters of every reply are dropped and the rest
                                // appended; after the last chunk, that reply's first 20 characters
                                // are put back at the front. With 3 chunks the combined text is
                                // head of reply 3, then data 1, data 2, data 3.
                                DstrResCommand += DclResCommandInfo.GetCommand().Substring(20);

                                if (iCommandCnt == (DiCommandCnt - 1))
                                {
                                    DstrResCommand = DclResCommandInfo.GetCommand().Substring(0, 20) + DstrResCommand;
                                }
                            }
                            else
                            {
                                break;
                            }
                        }
                        else
                        {
                            DclMutStatisticsDataInfo.SetErrorCode(DclResCommandInfo.GetErrorCode());
                            break;
                        }
                    }

                    // The final parse, with true, replaces the last chunk's object and runs only
                    // if no chunk failed.
                    if (DclMutStatisticsDataInfo.GetErrorCode() == EErrorCode.NORMAL)
                    {
                        DclMutStatisticsDataInfo = CMutingStatisticsDataReadoutCmd.AnalyzeResCommand(DstrResCommand, DeCommandType, true, DiCommandCnt, DiLastCommandSize);
                    }
                }
            }

            // Every path, including a zero count, reaches this single release.
            m_DclMutex.ReleaseMutex();

            return DclMutStatisticsDataInfo;
        }

        /// <summary>
        /// Writes the admin password through a string-write command. Its reply is parsed without
        /// the request text, unlike the COpeCmd operations.
        /// </summary>
        public EErrorCode SetAdminPass(string DstrSetAdminPass)
        {
            m_DclMutex.WaitOne();

            ECommandType DeCommandType = ECommandType.CMD_STR_WRITE_ADMIN_PASS;

            string DstrRequestCommand = CStringWriteCmd.GetRequestCommand(DeCommandType, DstrSetAdminPass);
            CCommandInfo DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);

            EErrorCode DeErrorCode;
            if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
            {
                DeErrorCode = CStringWriteCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand());
            }
            else
            {
                DeErrorCode = DclResCommandInfo.GetErrorCode();
            }

            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Clear operation that carries the given admin password as the request argument, addressed
        /// to channel 0.
        /// </summary>
        public EErrorCode ClearAdminPass(string DstrAdminPass)
        {
            m_DclMutex.WaitOne();

            ECommandType DeCommandType = ECommandType.CMD_OPE_C_DATA_CLEAR_ADMIN_PASS;

            string DstrRequestCommand = COpeCmd.GetRequestCommand(DeCommandType, DstrAdminPass);
            CCommandInfo DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);

            EErrorCode DeErrorCode;
            if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
            {
                DeErrorCode = COpeCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DstrRequestCommand);
            }
            else
            {
                DeErrorCode = DclResCommandInfo.GetErrorCode();
            }

            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Single clear operation for muting statistics, addressed to channel 0.
        /// </summary>
        public EErrorCode ClearMutingStatisticsData()
        {
            m_DclMutex.WaitOne();

            ECommandType DeCommandType = ECommandType.CMD_OPE_C_MUTING_STATISTICS;

            string DstrRequestCommand = COpeCmd.GetRequestCommand(DeCommandType, "");
            CCommandInfo DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);

            EErrorCode DeErrorCode;
            if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
            {
                DeErrorCode = COpeCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DstrRequestCommand);
            }
            else
            {
                DeErrorCode = DclResCommandInfo.GetErrorCode();
            }

            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Clear operation for the power-on time, addressed to DiChannel.
        /// </summary>
        public EErrorCode ClearPowerONTime(int DiChannel)
        {
            m_DclMutex.WaitOne();

            ECommandType DeCommandType = ECommandType.CMD_OPE_C_DATA_CLEAR_POWER_ON_TIME;

            string DstrRequestCommand = COpeCmd.GetRequestCommand(DeCommandType, "");
            CCommandInfo DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);

            EErrorCode DeErrorCode;
            if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
            {
                DeErrorCode = COpeCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DstrRequestCommand);
            }
            else
            {
                DeErrorCode = DclResCommandInfo.GetErrorCode();
            }

            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Clear operation for the load open/close count, addressed to DiChannel.
        /// </summary>
        public EErrorCode ClearLoadOpenCloseCnt(int DiChannel)
        {
            m_DclMutex.WaitOne();

            ECommandType DeCommandType = ECommandType.CMD_OPE_C_DATA_CLEAR_LOAD_OPEN_CLOSE;

            string DstrRequestCommand = COpeCmd.GetRequestCommand(DeCommandType, "");
            CCommandInfo DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);

            EErrorCode DeErrorCode;
            if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
            {
                DeErrorCode = COpeCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DstrRequestCommand);
            }
            else
            {
                DeErrorCode = DclResCommandInfo.GetErrorCode();
            }

            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Restores factory shipment settings on DiChannel, sends a data-enable command, pauses,
        /// then reads every setting back with ReadSettingParameter in admin mode. The result is the
        /// re-read settings on success, or a fresh object carrying the exchange error on a
        /// transport failure.
        /// </summary>
        public CSettingParameterInfo RecoveryFactoryShipmentStatus(int DiChannel, int DiConnectionCnt, ESensorVer DePrimarySensorVer)
        {
            m_DclMutex.WaitOne();

            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            CSettingParameterInfo DclSettingParameterInfo = new CSettingParameterInfo();

            ECommandType DeCommandType = ECommandType.CMD_OPE_C_RECOVERY_SHIP_STTS;

            string DstrRequestCommand = COpeCmd.GetRequestCommand(DeCommandType, "");
            CCommandInfo DclResCommandInfo = new CCommandInfo();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);
                DeErrorCode = DclResCommandInfo.GetErrorCode();
            }

            // A frame that arrived intact is parsed against the request; a transport failure is
            // stamped on the result instead.
            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DeErrorCode = COpeCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DstrRequestCommand);
            }
            else
            {
                DeErrorCode = DclResCommandInfo.GetErrorCode();
                DclSettingParameterInfo.SetErrorCode(DeErrorCode);
            }


            if (DeErrorCode == EErrorCode.NORMAL)
            {
                // The data-enable command receives DiResTimeoutDataEnable as its per-attempt
                // timeout in ExecSendCommand.
                DeCommandType = ECommandType.CMD_OPE_C_DATA_ENABLE;

                DstrRequestCommand = COpeCmd.GetRequestCommand(DeCommandType, "");
                DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);
                DeErrorCode = DclResCommandInfo.GetErrorCode();

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DeErrorCode = COpeCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DstrRequestCommand);
                }
                else
                {
                    DeErrorCode = DclResCommandInfo.GetErrorCode();
                    DclSettingParameterInfo.SetErrorCode(DeErrorCode);
                }
            }
            // The 2000 ms pause runs on every path and inside the lock, so no command from another
            // thread reaches the unit before it ends.
            Thread.Sleep(2000);
            // The read-back runs after release; each getter inside ReadSettingParameter takes the
            // lock on its own.
            m_DclMutex.ReleaseMutex();

            // DePrimarySensorVer decides inside ReadSettingParameter whether the response time is
            // read back.
            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DclSettingParameterInfo = this.ReadSettingParameter(DiConnectionCnt, ESensorMode.SETTING_ADMIN, DePrimarySensorVer);
            }

            return DclSettingParameterInfo;
        }

        /// <summary>
        /// Single operation that enables the admin password, addressed to channel 0.
        /// </summary>
        public EErrorCode EnabledAdminPass()
        {
            m_DclMutex.WaitOne();
            ECommandType DeCommandType = ECommandType.CMD_OPE_C_ADMIN_PASS_ENABLE;

            string DstrRequestCommand = COpeCmd.GetRequestCommand(DeCommandType, "");
            CCommandInfo DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);

            EErrorCode DeErrorCode;
            if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
            {
                DeErrorCode = COpeCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DstrRequestCommand);
            }
            else
            {
                DeErrorCode = DclResCommandInfo.GetErrorCode();
            }

            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Writes settings to the unit in a fixed order under one lock hold, stopping at the first
        /// failure and returning its code. Power-on time thresholds and the load open/close
        /// threshold are written in either setting mode; all other groups only in SETTING_ADMIN. In
        /// any other mode nothing is sent and NORMAL is returned.
        /// </summary>
        public EErrorCode WriteSettingParameter(CSettingParameter DclSettingParameter, ESensorMode DeSensorMode, int DiConnentCnt)
        {
            m_DclMutex.WaitOne();

            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            ECommandType DeCommandType;
            string DstrRequestCommand;
            CCommandInfo DclResCommandInfo;

            // Power-on time is the first group, written for both setting modes.
            if ((DeSensorMode == ESensorMode.SETTING_USER) || (DeSensorMode == ESensorMode.SETTING_ADMIN))
            {
                // Per-channel groups send one command for each channel 0 to DiConnentCnt-1,
                // addressed to that channel; the unit-wide groups further down send a single
                // command to channel 0.
                for (int iii = 0; iii < DiConnentCnt; iii++)
                {
                    DeCommandType = ECommandType.CMD_PARAM_AREA_POWER_ON_TIME_THRESHOLD;
                    CPowerOnTimeInfo DclPowerOnTimeInfo;
                    CPowerOnTime DclPowerOnTime = new CPowerOnTime(iii);
                    DclPowerOnTime = DclSettingParameter.GetPowerOnTime(iii);
                    // The leading true selects the write form of the request and reply; the Get*
                    // readers below pass false to the same helpers.
                    DstrRequestCommand = CPowerONTimeThreshold.GetRequestCommand(true, DeCommandType, DclPowerOnTime, iii);
                    DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, iii, ESensorMode.NONE);

                    if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        // The reply of each write is parsed too, and the parser's code, not only
                        // the frame's, decides whether to go on.
                        DclPowerOnTimeInfo = CPowerONTimeThreshold.AnalyzeResCommand(true, DclResCommandInfo.GetCommand(), DeCommandType, iii);
                        DeErrorCode = DclPowerOnTimeInfo.GetErrorCode(); ;
                    }
                    else
                    {
                        DeErrorCode = DclResCommandInfo.GetErrorCode();
                    }

                    if (DeErrorCode != EErrorCode.NORMAL)
                    {
                        break;
                    }
                }
            }

            // From here each block also requires SETTING_ADMIN, so in user mode the flow skips
            // ahead to the load open/close threshold.
            if ((DeErrorCode == EErrorCode.NORMAL) && (DeSensorMode == ESensorMode.SETTING_ADMIN))
            {
                for (int iii = 0; iii < DiConnentCnt; iii++)
                {
                    DeCommandType = ECommandType.CMD_PARAM_AREA_MUT_ZONE;
                    CMutZone DclMutZone = DclSettingParameter.GetMutZone(iii);
                    DstrRequestCommand = CMutingZoneCmd.GetRequestCommand(true, DeCommandType, DclMutZone, iii);
                    DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, iii, ESensorMode.NONE);

                    if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        CMutZoneInfo DclResMutZoneInfo = CMutingZoneCmd.AnalyzeResCommand(true, DclResCommandInfo.GetCommand(), DeCommandType, iii);
                        DeErrorCode = DclResMutZoneInfo.GetErrorCode();
                    }
                    else
                    {
                        DeErrorCode = DclResCommandInfo.GetErrorCode();
                    }

                    if (DeErrorCode != EErrorCode.NORMAL)
                    {
                        break;
                    }
                }
            }

            if ((DeErrorCode == EErrorCode.NORMAL) && (DeSensorMode == ESensorMode.SETTING_ADMIN))
            {
                for (int iii = 0; iii < DiConnentCnt; iii++)
                {
                    DeCommandType = ECommandType.CMD_PARAM_AREA_FIX_BLANKING;
                    // The fixed blanking reply parses into three entries; only entry 0's code is
                    // checked.
                    CFixBlankingInfo[] DclFixedBlankingInfo = new CFixBlankingInfo[3];
                    for (int iii2 = 0; iii2 < 3; iii2++)
                    {
                        DclFixedBlankingInfo[iii2] = new CFixBlankingInfo();
                    }
                    CFixBlanking DclFixedBlanking_0 = new CFixBlanking(iii);
                    CFixBlanking DclFixedBlanking_1 = new CFixBlanking(iii);
                    CFixBlanking DclFixedBlanking_2 = new CFixBlanking(iii);

                    DclFixedBlanking_0 = DclSettingParameter.GetFixBlanking_0(iii);
                    DclFixedBlanking_1 = DclSettingParameter.GetFixBlanking_1(iii);
                    DclFixedBlanking_2 = DclSettingParameter.GetFixBlanking_2(iii);

                    DstrRequestCommand = CFixedBlankingCmd.GetRequestCommand(true, DeCommandType, DclFixedBlanking_0, DclFixedBlanking_1, DclFixedBlanking_2, iii);
                    DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, iii, ESensorMode.NONE);

                    if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        DclFixedBlankingInfo = CFixedBlankingCmd.AnalyzeResCommand(true, DclResCommandInfo.GetCommand(), DeCommandType, iii);
                        // Entries 1 and 2 of the parsed reply are not examined in this write path.
                        DeErrorCode = DclFixedBlankingInfo[0].GetErrorCode();
                    }
                    else
                    {
                        DeErrorCode = DclResCommandInfo.GetErrorCode();
                    }

                    if (DeErrorCode != EErrorCode.NORMAL)
                    {
                        break;
                    }
                }
            }

            if ((DeErrorCode == EErrorCode.NORMAL) && (DeSensorMode == ESensorMode.SETTING_ADMIN))
            {
                for (int iii = 0; iii < DiConnentCnt; iii++)
                {
                    DeCommandType = ECommandType.CMD_PARAM_AREA_FLT_BLANKING;
                    CFltBlankingInfo DclFloatingBlankingInfo = new CFltBlankingInfo();
                    CFltBlanking DclFltBlanking_0 = new CFltBlanking(iii);
                    CFltBlanking DclFltBlanking_1 = new CFltBlanking(iii);
                    CFltBlanking DclFltBlanking_2 = new CFltBlanking(iii);
                    CFltBlanking DclFltBlanking_3 = new CFltBlanking(iii);

                    DclFltBlanking_0 = DclSettingParameter.GetFltBlanking_0(iii);
                    DclFltBlanking_1 = DclSettingParameter.GetFltBlanking_1(iii);
                    DclFltBlanking_2 = DclSettingParameter.GetFltBlanking_2(iii);
                    DclFltBlanking_3 = DclSettingParameter.GetFltBlanking_3(iii);

                    // All four floating blanking slots for the channel go out in one command; only
                    // the first parsed entry is kept and checked.
                    DstrRequestCommand = CFloatingBlankingCmd.GetRequestCommand(true, DeCommandType, DclFltBlanking_0, DclFltBlanking_1, DclFltBlanking_2, DclFltBlanking_3, iii);
                    DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, iii, ESensorMode.NONE);

                    if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        DclFloatingBlankingInfo = CFloatingBlankingCmd.AnalyzeResCommand(true, DclResCommandInfo.GetCommand(), DeCommandType, iii)[0];
                        DeErrorCode = DclFloatingBlankingInfo.GetErrorCode();
                    }
                    else
                    {
                        DeErrorCode = DclResCommandInfo.GetErrorCode();
                    }

                    if (DeErrorCode != EErrorCode.NORMAL)
                    {
                        break;
                    }
                }
            }

            if ((DeErrorCode == EErrorCode.NORMAL) && (DeSensorMode == ESensorMode.SETTING_ADMIN))
            {
                for (int iii = 0; iii < DiConnentCnt; iii++)
                {
                    // Warning zone settings are written per channel, addressed to each channel in
                    // turn.
                    DeCommandType = ECommandType.CMD_PARAM_AREA_WARNING_ZONE;
                    CWarningZoneFuncInfo DclWarningZoneFunc = new CWarningZoneFuncInfo();
                    CWarningZoneFunc DclWarningZone = new CWarningZoneFunc(iii);
                    DclWarningZone = DclSettingParameter.GetWarningZoneFunc(iii);
                    DstrRequestCommand = CWarningZoneFunctionCmd.GetRequestCommand(true, DeCommandType, DclWarningZone, iii);
                    DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, iii, ESensorMode.NONE);

                    if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        DclWarningZoneFunc = CWarningZoneFunctionCmd.AnalyzeResCommand(true, DclResCommandInfo.GetCommand(), DeCommandType, iii);
                        DeErrorCode = DclWarningZoneFunc.GetErrorCode(); ;
                    }
                    else
                    {
                        DeErrorCode = DclResCommandInfo.GetErrorCode();
                    }

                    if (DeErrorCode != EErrorCode.NORMAL)
                    {
                        break;
                    }
                }
            }

            if ((DeErrorCode == EErrorCode.NORMAL) && (DeSensorMode == ESensorMode.SETTING_ADMIN))
            {
                for (int iii = 0; iii < DiConnentCnt; iii++)
                {
                    // Specified beam settings are the last per-channel group.
                    DeCommandType = ECommandType.CMD_PARAM_AREA_SPECIFIED_BEAM;
                    CSpecifiedBeamSetting DclSpecifiedBeamSetting = DclSettingParameter.GetSpecifiedBeamSetting(iii);
                    DstrRequestCommand = CSpecifiedBeamSettingCmd.GetRequestCommand(true, DeCommandType, DclSpecifiedBeamSetting, iii);
                    DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, iii, ESensorMode.NONE);

                    if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                    {
                        CSpecifiedBeamSettingInfo DclSpecifiedBeamSettingInfo = CSpecifiedBeamSettingCmd.AnalyzeResCommand(true, DclResCommandInfo.GetCommand(), DeCommandType, iii);
                        DeErrorCode = DclSpecifiedBeamSettingInfo.GetErrorCode(); ;
                    }
                    else
                    {
                        DeErrorCode = DclResCommandInfo.GetErrorCode();
                    }

                    if (DeErrorCode != EErrorCode.NORMAL)
                    {
                        break;
                    }
                }
            }

            // Unit-wide settings start here, each sent once to channel 0: interlock, pre-reset,
            // PSDI, EDM, load open/close threshold, operating range, muting, auxiliary output, end
            // cap lamp, fixed and floating blanking functions, response time, PnP/NPN.
            if ((DeErrorCode == EErrorCode.NORMAL) && (DeSensorMode == ESensorMode.SETTING_ADMIN))
            {
                DeCommandType = ECommandType.CMD_PARAM_AREA_INTERLOCK;
                CInterlockSetting DclInterlockSetting = DclSettingParameter.GetInterlockSetting();
                DstrRequestCommand = CInterlockSettingCmd.GetRequestCommand(true, DeCommandType, DclInterlockSetting);
                DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);

                if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    CInterlockSettingInfo DclInterlockSettingInfo = CInterlockSettingCmd.AnalyzeResCommand(true, DclResCommandInfo.GetCommand(), DeCommandType);
                    DeErrorCode = DclInterlockSettingInfo.GetErrorCode();
                }
                else
                {
                    DeErrorCode = DclResCommandInfo.GetErrorCode();
                }
            }

            if ((DeErrorCode == EErrorCode.NORMAL) && (DeSensorMode == ESensorMode.SETTING_ADMIN))
            {
                DeCommandType = ECommandType.CMD_PARAM_AREA_PRERESET;
                CPreResetInfo DclPreResetFunc = new CPreResetInfo();
                CPreReset DclPreReset = new CPreReset();
                DclPreReset = DclSettingParameter.GetPreReset();
                DstrRequestCommand = CPreResetFunctionCmd.GetRequestCommand(true, DeCommandType, DclPreReset);
                DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);

                if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    DclPreResetFunc = CPreResetFunctionCmd.AnalyzeResCommand(true, DclResCommandInfo.GetCommand(), DeCommandType);
                    DeErrorCode = DclPreResetFunc.GetErrorCode();
                }
                else
                {
                    DeErrorCode = DclResCommandInfo.GetErrorCode();
                }
            }

            if ((DeErrorCode == EErrorCode.NORMAL) && (DeSensorMode == ESensorMode.SETTING_ADMIN))
            {
                DeCommandType = ECommandType.CMD_PARAM_AREA_PSDI;
                CPsdiFuncInfo DclPSDIFunc = new CPsdiFuncInfo();
                CPsdiFunc DclPsdiFunc = new CPsdiFunc();
                DclPsdiFunc = DclSettingParameter.GetPsdiFunc();
                DstrRequestCommand = CPSDIFunctionCmd.GetRequestCommand(true, DeCommandType, DclPsdiFunc);
                DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);

                if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    DclPSDIFunc = CPSDIFunctionCmd.AnalyzeResCommand(true, DclResCommandInfo.GetCommand(), DeCommandType);
                    DeErrorCode = DclPSDIFunc.GetErrorCode();
                }
                else
                {
                    DeErrorCode = DclResCommandInfo.GetErrorCode();
                }
            }

            if ((DeErrorCode == EErrorCode.NORMAL) && (DeSensorMode == ESensorMode.SETTING_ADMIN))
            {

                DeCommandType = ECommandType.CMD_PARAM_AREA_EDM;
                CEDMSetting DclEDMSetting = DclSettingParameter.GetEDMSetting();
                DstrRequestCommand = CExternalDeviceMonitoringFunctionCmd.GetRequestCommand(true, DeCommandType, DclEDMSetting);
                DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);

                if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    CEDMSettingInfo DclExtSettingDeviceMonitoringFunc = CExternalDeviceMonitoringFunctionCmd.AnalyzeResCommand(true, DclResCommandInfo.GetCommand(), DeCommandType);
                    DeErrorCode = DclExtSettingDeviceMonitoringFunc.GetErrorCode(); ;
                }
                else
                {
                    DeErrorCode = DclResCommandInfo.GetErrorCode();
                }
            }

            // The only unit-wide write also done in SETTING_USER.
            if ((DeErrorCode == EErrorCode.NORMAL) && ((DeSensorMode == ESensorMode.SETTING_USER) || (DeSensorMode == ESensorMode.SETTING_ADMIN)))
            {
                DeCommandType = ECommandType.CMD_PARAM_AREA_LOAD_OPEN_CLOSE_CNT_THRESHOLD;
                CLoadOpenCloseCntInfo DclLoadOpenCloseCntInfo = new CLoadOpenCloseCntInfo();
                CLoadOpenCloseCnt DclLoadOpenCloseCnt = new CLoadOpenCloseCnt();
                DclLoadOpenCloseCnt = DclSettingParameter.GetLoadOpenCloseCnt();
                DstrRequestCommand = CLoadOpenCloseCountThresholdCmd.GetRequestCommand(true, DeCommandType, DclLoadOpenCloseCnt);
                DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);

                if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    DclLoadOpenCloseCntInfo = CLoadOpenCloseCountThresholdCmd.AnalyzeResCommand(true, DclResCommandInfo.GetCommand(), DeCommandType);
                    DeErrorCode = DclLoadOpenCloseCntInfo.GetErrorCode();
                }
                else
                {
                    DeErrorCode = DclResCommandInfo.GetErrorCode();
                }
            }

            if ((DeErrorCode == EErrorCode.NORMAL) && (DeSensorMode == ESensorMode.SETTING_ADMIN))
            {
                DeCommandType = ECommandType.CMD_PARAM_AREA_OPE_RANGE;
                COperatingRangeInfo DclOperatingRange = new COperatingRangeInfo();
                COperatingRange DclOpeRange = new COperatingRange();
                DclOpeRange = DclSettingParameter.GetOperatingRange();
                DstrRequestCommand = COperationRangeVariableFunctionCmd.GetRequestCommand(true, DeCommandType, DclOpeRange);
                DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);

                if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    DclOperatingRange = COperationRangeVariableFunctionCmd.AnalyzeResCommand(true, DclResCommandInfo.GetCommand(), DeCommandType);
                    DeErrorCode = DclOperatingRange.GetErrorCode();
                }
                else
                {
                    DeErrorCode = DclResCommandInfo.GetErrorCode();
                }
            }

            if ((DeErrorCode == EErrorCode.NORMAL) && (DeSensorMode == ESensorMode.SETTING_ADMIN))
            {
                DeCommandType = ECommandType.CMD_PARAM_AREA_MUT;
                CMutFunc DclMutFunc = DclSettingParameter.GetMutFunc();
                DstrRequestCommand = CMutingFunctionCmd.GetRequestCommand(true, DeCommandType, DclMutFunc);
                DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);

                if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    CMutFuncInfo DclMutingFunc = CMutingFunctionCmd.AnalyzeResCommand(true, DclResCommandInfo.GetCommand(), DeCommandType);
                    DeErrorCode = DclMutingFunc.GetErrorCode(); ;
                }
                else
                {
                    DeErrorCode = DclResCommandInfo.GetErrorCode();
                }
            }

            if ((DeErrorCode == EErrorCode.NORMAL) && (DeSensorMode == ESensorMode.SETTING_ADMIN))
            {
                DeCommandType = ECommandType.CMD_PARAM_AREA_AUX_OUTPUT;
                CAuxiliaryOutput DclAuxiliaryOutput = DclSettingParameter.GetAuxiliaryOutput();
                DstrRequestCommand = CAuxiliaryOutput1Cmd.GetRequestCommand(true, DeCommandType, DclAuxiliaryOutput);
                DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);

                if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    CAuxiliaryOutputInfo DclAuxiliaryOutputSetting = CAuxiliaryOutput1Cmd.AnalyzeResCommand(true, DclResCommandInfo.GetCommand(), DeCommandType);
                    DeErrorCode = DclAuxiliaryOutputSetting.GetErrorCode();
                }
                else
                {
                    DeErrorCode = DclResCommandInfo.GetErrorCode();
                }
            }

            if ((DeErrorCode == EErrorCode.NORMAL) && (DeSensorMode == ESensorMode.SETTING_ADMIN))
            {
                DeCommandType = ECommandType.CMD_PARAM_AREA_END_CAP_LAMP;
                CEndCapLampInfo DclEndCapLampSetting = DclSettingParameter.GetEndCapLampInfo();
                DstrRequestCommand = CExternalIndicatorEndCapLampCmd.GetRequestCommand(true, DeCommandType, DclEndCapLampSetting);
                DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);

                if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    DclEndCapLampSetting = CExternalIndicatorEndCapLampCmd.AnalyzeResCommand(true, DclResCommandInfo.GetCommand(), DeCommandType);
                    DeErrorCode = DclEndCapLampSetting.GetErrorCode();
                }
                else
                {
                    DeErrorCode = DclResCommandInfo.GetErrorCode();
                }
            }

            if ((DeErrorCode == EErrorCode.NORMAL) && (DeSensorMode == ESensorMode.SETTING_ADMIN))
            {
                DeCommandType = ECommandType.CMD_PARAM_AREA_FIX_BLANK_FUNC;
                CFixBlankingFuncInfo DclFixBlankingFunctionInfo = new CFixBlankingFuncInfo();
                CFixBlankingFunc DclFixBlankingFunction = new CFixBlankingFunc();
                DclFixBlankingFunction = DclSettingParameter.GetFixBlankingFunc();
                DstrRequestCommand = CFixedBlankingFunctionSettingCmd.GetRequestCommand(true, DeCommandType, DclFixBlankingFunction);
                DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);

                if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    DclFixBlankingFunctionInfo = CFixedBlankingFunctionSettingCmd.AnalyzeResCommand(true, DclResCommandInfo.GetCommand(), DeCommandType);
                    DeErrorCode = DclFixBlankingFunctionInfo.GetErrorCode();
                }
                else
                {
                    DeErrorCode = DclResCommandInfo.GetErrorCode();
                }
            }

            if ((DeErrorCode == EErrorCode.NORMAL) && (DeSensorMode == ESensorMode.SETTING_ADMIN))
            {
                DeCommandType = ECommandType.CMD_PARAM_AREA_FLT_BLANK_FUNC;
                CFltBlankingFuncInfo DclFltBlankingFunctionInfo = new CFltBlankingFuncInfo();
                CFltBlankingFunc DclFltBlankingFunction = new CFltBlankingFunc();
                DclFltBlankingFunction = DclSettingParameter.GetFltBlankingFunc();
                DstrRequestCommand = CFloatingBlankingFunctionSettingCmd.GetRequestCommand(true, DeCommandType, DclFltBlankingFunction);
                DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);

                if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    DclFltBlankingFunctionInfo = CFloatingBlankingFunctionSettingCmd.AnalyzeResCommand(true, DclResCommandInfo.GetCommand(), DeCommandType);
                    DeErrorCode = DclFltBlankingFunctionInfo.GetErrorCode(); ;
                }
                else
                {
                    DeErrorCode = DclResCommandInfo.GetErrorCode();
                }
            }

            if ((DeErrorCode == EErrorCode.NORMAL) && (DeSensorMode == ESensorMode.SETTING_ADMIN))
            {
                // Response time is written in every admin-mode call, whereas ReadSettingParameter
                // reads it back only for certain sensor versions.
                DeCommandType = ECommandType.CMD_PARAM_AREA_RESPONSE_TIME;
                CResponseTimeSelectionSettingInfo DclResponseTimeSelectionSetting = new CResponseTimeSelectionSettingInfo();
                CResponseTimeSelectionSetting DclResponseTimeSelectionSetting_= new CResponseTimeSelectionSetting();
                DclResponseTimeSelectionSetting_ = DclSettingParameter.GetResponseTimeSelectionSetting();
                DstrRequestCommand = CResponseTimeSelectionSettingCmd.GetRequestCommand(true, DeCommandType, DclResponseTimeSelectionSetting_);
                DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);

                if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    DclResponseTimeSelectionSetting = CResponseTimeSelectionSettingCmd.AnalyzeResCommand(true, DclResCommandInfo.GetCommand(), DeCommandType);
                    DeErrorCode = DclResponseTimeSelectionSetting.GetErrorCode();
                }
                else
                {
                    DeErrorCode = DclResCommandInfo.GetErrorCode();
                }
            }

            if ((DeErrorCode == EErrorCode.NORMAL) && (DeSensorMode == ESensorMode.SETTING_ADMIN))
            {
                // Last write of the sequence; its code becomes the return value if everything
                // before it succeeded.
                DeCommandType = ECommandType.CMD_PARAM_AREA_PNPNPN;
                CPnpnpnFuncInfo DclPnpnpnFunc = new CPnpnpnFuncInfo();
                CPnpnpnFunc DclPnpnpnSelectionSettingInOut = new CPnpnpnFunc();
                DclPnpnpnSelectionSettingInOut = DclSettingParameter.GetPnpNpnSelectionSetting();
                DstrRequestCommand = CPnpNpnFunctionCmd.GetRequestCommand(true, DeCommandType, DclPnpnpnSelectionSettingInOut);
                DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);

                if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                {
                    DclPnpnpnFunc = CPnpNpnFunctionCmd.AnalyzeResCommand(true, DclResCommandInfo.GetCommand(), DeCommandType);
                    DeErrorCode = DclPnpnpnFunc.GetErrorCode();
                }
                else
                {
                    DeErrorCode = DclResCommandInfo.GetErrorCode();
                }

            }

            // Single release matching the WaitOne at the top; every write happens inside this one
            // hold.
            m_DclMutex.ReleaseMutex();

            return DeErrorCode;
        }

        /// <summary>
        /// Reads the full settings set for each connected channel into one object through the
        /// public getters below, each taking the lock and pausing 50 ms on its own. The error code
        /// carries across channels: once a step fails, every later step on every later channel is
        /// skipped. Unit-wide settings are fetched again for each channel, though those getters
        /// address channel 0.
        /// </summary>
        public CSettingParameterInfo ReadSettingParameter(int DiConnectCnt, ESensorMode DeInSensorMode, ESensorVer DeInPrimarySensorVer)
        {
            CSettingParameterInfo DclSettingParameterInfo = new CSettingParameterInfo();

            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            // With DiConnectCnt 0 nothing is sent and the result is an empty object stamped
            // NORMAL.
            for (int iii = 0; iii < DiConnectCnt; iii++)
            {
                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    // Getter order matters only for the point where a failure stops the chain;
                    // each getter stores into its own part of the settings object.
                    DeErrorCode = GetSensorBasic(iii, ref DclSettingParameterInfo);
                }

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DeErrorCode = GetStringReadout(iii, ref DclSettingParameterInfo);
                }

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DeErrorCode = GetPowerOnTime(iii, ref DclSettingParameterInfo);
                }

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DeErrorCode = GetMutZone(iii, ref DclSettingParameterInfo);
                }

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DeErrorCode = GetFixBlanking(iii, ref DclSettingParameterInfo);
                }

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DeErrorCode = GetFltBlanking(iii, ref DclSettingParameterInfo);
                }

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DeErrorCode = GetWarningZoneFunc(iii, ref DclSettingParameterInfo);
                }

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DeErrorCode = GetSpecifiedBeamSetting(iii, ref DclSettingParameterInfo);
                }

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DeErrorCode = GetInterlockSetting(iii, ref DclSettingParameterInfo);
                }

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DeErrorCode = GetPreReset(iii, ref DclSettingParameterInfo);
                }

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DeErrorCode = GetPsdiFunc(iii, ref DclSettingParameterInfo);
                }

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DeErrorCode = GetEDMSetting(iii, ref DclSettingParameterInfo);
                }

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DeErrorCode = GetLoadOpenCloseCnt(iii, ref DclSettingParameterInfo);
                }

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DeErrorCode = GetOperatingRange(iii, ref DclSettingParameterInfo);
                }

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DeErrorCode = GetMutFunc(iii, ref DclSettingParameterInfo);
                }

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DeErrorCode = GetAuxiliaryOutput(iii, ref DclSettingParameterInfo);
                }

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DeErrorCode = GetEndCapLamp(iii, ref DclSettingParameterInfo);
                }

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DeErrorCode = GetFixBlankingFunc(iii, ref DclSettingParameterInfo);
                }

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DeErrorCode = GetFltBlankingFunc(iii, ref DclSettingParameterInfo);
                }

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DeErrorCode = GetPnpNpnFunc(iii, ref DclSettingParameterInfo);
                }

                // Response time is read only for V_100 in SETTING_ADMIN, or for V_11X in
                // SETTING_ADMIN or SETTING_USER; any other version never reads it. Example: V_11X
                // in SETTING_USER reads it, V_100 in SETTING_USER does not.
                Boolean DbRateRes = false;
                switch (DeInPrimarySensorVer)
                {
                    case ESensorVer.V_100:
                        if (DeInSensorMode == ESensorMode.SETTING_ADMIN)
                        {
                            DbRateRes = true;
                        }
                        break;
                    case ESensorVer.V_11X:
                        if ((DeInSensorMode == ESensorMode.SETTING_ADMIN) || (DeInSensorMode == ESensorMode.SETTING_USER))
                        {
                            DbRateRes = true;
                        }
                        break;
                    default:
                        break;
                }

                if (DbRateRes && (DeErrorCode == EErrorCode.NORMAL))
                {
                    DeErrorCode = GetResponseTime(iii, ref DclSettingParameterInfo);
                }
            }

            // The final code, NORMAL or the first failure, overwrites whatever the getters stamped
            // on the object.
            DclSettingParameterInfo.SetErrorCode(DeErrorCode);
            return DclSettingParameterInfo;
        }

        /// <summary>
        /// Sends the data-enable operation to DiTarget; ExecSendCommand gives it
        /// DiResTimeoutDataEnable as the per-attempt timeout.
        /// </summary>
        public EErrorCode ExeEnableData(int DiTarget)
        {
            m_DclMutex.WaitOne();
            ECommandType DeCommandType = ECommandType.CMD_OPE_C_DATA_ENABLE;
            
            string DstrRequestCommand = COpeCmd.GetRequestCommand(DeCommandType, "");
            CCommandInfo DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiTarget, ESensorMode.NONE);

            EErrorCode DeErrorCode;
            if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
            {
                DeErrorCode = COpeCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DstrRequestCommand);
            }
            else
            {
                DeErrorCode = DclResCommandInfo.GetErrorCode();
            }

            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Derives the mode from a controller status read. Only the mode is copied into the result;
        /// the status read's error code is not.
        /// </summary>
        public CSensorModeInfo GetSensorMode()
        {
            CSensorModeInfo DclSensorMode = new CSensorModeInfo();
            CControllerSttsInfo DclControllerSttsInfo = null;
            DclControllerSttsInfo = GetControllerStts();
            // On a failed status read the mode comes from the unfilled status object.
            ESensorMode DeSensorMode = DclControllerSttsInfo.GetSensorMode();
            DclSensorMode.SetSensorMode(DeSensorMode);

            return DclSensorMode;
        }

        /// <summary>
        /// Performs one request/reply exchange and must run under the mutex, since it rewrites the
        /// shared timing fields and buffer. It clears stale input, frames the request, picks the
        /// per-attempt timeout, waits out the minimum gap, sends, collects bytes until a frame
        /// shape appears, resends on per-attempt timeout until the overall deadline, then checks
        /// the check byte and exit code. Only on success is the command text set.
        /// </summary>
        private CCommandInfo ExecSendCommand(string DstrInCommand, ECommandType DeInCommandType, int DiChannel, ESensorMode DeSensorMode)
        {
            CCommandInfo DclCommandInfo = new CCommandInfo();

            // Drops bytes left from an earlier exchange so they are not taken as the start of this
            // reply.
            DclSerialCommunication.DiscardInBufferofSerial();

            byte[] DbyCommand = CreateCommand(DstrInCommand, DeInCommandType, DiChannel);
            // Kept in a field so the resend inside the receive loop repeats exactly this frame.
            DbRetryCommand = DbyCommand;

            // Per-attempt timeout choice: echo back 200 ms; switch to NORMAL 1000 ms; to user or
            // teaching from admin, or to admin from user, 2500 ms; data enable the configured
            // value; the four monitor reads 400 ms; anything else the configured default. Example:
            // SetSensorMode to SETTING_ADMIN while in SETTING_USER waits 2500 ms per attempt.
            switch (DeInCommandType)
            {
                case ECommandType.CMD_ECHO_BACK:  // ｴｺｰﾊﾞｯｸﾃｽﾄ自動通信用
                    DiResTimeout = CiAutoScanTimeout;
                    break;

                case ECommandType.CMD_OPE_C_OPE_MODE_CHG_NORMAL:  // 運転顯ｰﾄﾞ[通常]
                    DiResTimeout = CiResTimeoutChangeToNormal;
                    break;

                case ECommandType.CMD_OPE_C_OPE_MODE_CHG_SET_USER:  // 運転顯ｰﾄﾞ[設定顧ｰｻﾞ]
                case ECommandType.CMD_OPE_C_OPE_MODE_CHG_TEACHING:  // 運転顯ｰﾄﾞ[ﾃｨｰﾁﾝｸﾞ ﾂｰﾙ]
                    if (DeSensorMode == ESensorMode.SETTING_ADMIN)
                    {
                        DiResTimeout = CiResTimeoutChangeAdmin;
                    }
                    else
                    {
                        DiResTimeout = DiReTimeoutOther;
                    }
                    break;

                case ECommandType.CMD_OPE_C_OPE_MODE_CHG_SET_ADMIN:  // 運転顯ｰﾄﾞ[設定管理者]
                    if (DeSensorMode == ESensorMode.SETTING_USER)
                    {
                        DiResTimeout = CiResTimeoutChangeAdmin;
                    }
                    else
                    {
                        DiResTimeout = DiReTimeoutOther;
                    }
                    break;
                case ECommandType.CMD_OPE_C_DATA_ENABLE:  // ﾃﾞｰﾀ有効化
                    DiResTimeout = DiResTimeoutDataEnable;
                    break;

                case ECommandType.CMD_PARAM_AREA_SENSOR_BASIC_INFO_MON:
                case ECommandType.CMD_PARAM_AREA_INCIDENT_LIGHT_LV_MON:
                case ECommandType.CMD_PARAM_AREA_INTERFERENCE_LIGHT_LV_MON:
                case ECommandType.CMD_PARAM_AREA_SENSOR_STTS_INFO:
                    DiResTimeout = DiReTimeoutMonitor;
                    break;
                default:
                    DiResTimeout = DiReTimeoutOther;  // 上記以外のｺﾏﾝﾄﾞ用
                    break;
            }



            // Reset for each exchange, so a timeout or buffer from the previous command cannot
            // carry into this one.
            DeTimeOutErrorCode = EErrorCode.NORMAL;
            DbyResCommand = new byte[0];

            // Wait until DiMinCommInterval ms have passed since the last send. Example: interval
            // 50 and last send 20 ms ago means about 30 ms of spinning. Math.Min caps the span at
            // int.MaxValue before the cast; that cap is hit on the first call, when DdtSendTime
            // still holds DateTime's default, so no wait occurs.
            DateTime DdtCurrentTime = System.DateTime.Now;
            TimeSpan DtsDiff = DdtCurrentTime - DdtSendTime;
            int DiDiffMil = (int)Math.Min(DtsDiff.TotalMilliseconds, int.MaxValue);

            // The loop polls the clock without sleeping.
            while (DiDiffMil < DiMinCommInterval)
            {
                DdtCurrentTime = System.DateTime.Now;
                DtsDiff = DdtCurrentTime - DdtSendTime;
                DiDiffMil = (int)Math.Min(DtsDiff.TotalMilliseconds, int.MaxValue);
            }

            // Both times are set together: DdtPreSendTime starts the overall deadline, DdtSendTime
            // the per-attempt timer.
            DdtPreSendTime = System.DateTime.Now;
            DdtSendTime = DdtPreSendTime;

            // If this first send fails, its error code is returned at once and no receive is
            // attempted.
            DclCommandInfo.SetErrorCode(DclSerialCommunication.SendCommand(DbyCommand));

            if (DclCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
            {
                DbIsWaitRcv = true;

                while (DbIsWaitRcv)
                {
                    // Polls the port without sleeping; every chunk received is appended and the
                    // whole buffer rechecked.
                    bool DbIsDataRcv = DclSerialCommunication.CheckDataRcv();

                    if (DbIsDataRcv)
                    {
                        byte[] DbyResponse;
                        DbyResponse = DclSerialCommunication.ReceptionCommand();
                        DbyResCommand = DbyResCommand.Concat(DbyResponse).ToArray();
                        // Ends the wait once the buffer starts with STX and has ETX second to
                        // last; the check byte is verified only after the loop.
                        bool DbCommandCheck = CommandCheck(DbyResCommand);

                        if (DbCommandCheck)
                        {
                            DbIsWaitRcv = false;
                        }
                    }
                    else
                    {
                        // The overall deadline is checked first, so once it passes no further
                        // resend is made.
                        DdtCurrentTime = System.DateTime.Now;
                        DtsDiff = DdtCurrentTime - DdtPreSendTime;
                        DiDiffMil = (int)Math.Min(DtsDiff.TotalMilliseconds, int.MaxValue);

                        if (DiDiffMil >= DiCommTimeOut)
                        {
                            DbIsWaitRcv = false;
                            DeTimeOutErrorCode = EErrorCode.IFU_COMM_TIME_OUT;
                        }
                        else
                        {
                            // Per-attempt time is measured from the latest send, which each resend
                            // moves forward.
                            DtsDiff = DdtCurrentTime - DdtSendTime;
                            DiDiffMil = (int)Math.Min(DtsDiff.TotalMilliseconds, int.MaxValue);

                            // Per-attempt timeout reached: restart the attempt clock, discard
                            // pending input and partial bytes, resend the saved frame. Example:
                            // per-attempt 400 ms and overall 1500 ms give resends at about 400,
                            // 800 and 1200 ms and a timeout at 1500 ms.
                            if (DiDiffMil >= DiResTimeout)
                            {
                                DdtSendTime = System.DateTime.Now;
                                DclSerialCommunication.DiscardInBufferofSerial();
                                DbyResCommand = new byte[0];
                                // The resend's own result is not examined; the loop keeps waiting
                                // either way.
                                DclSerialCommunication.SendCommand(DbRetryCommand);
                            }
                        }
                    }
                }

                // After a timeout, whatever bytes did arrive are ignored and only the timeout code
                // is returned.
                if (DeTimeOutErrorCode.Equals(EErrorCode.NORMAL))
                {
                    // Only a complete frame shape reaches this point; a wrong check byte becomes
                    // IFU_BCC_CHECK_ERROR.
                    if (CheckBCC(DbyResCommand))
                    {
                        string DstrResCommand;
                        string DstrExitCode;

                        DstrResCommand = GetCommand(DbyResCommand);

                        // The two-character exit code is mapped to an EErrorCode; a reply text
                        // shorter than 6 characters makes Substring throw
                        // ArgumentOutOfRangeException.
                        DstrExitCode = DstrResCommand.Substring(CiExitCodeStart, CiExitCodeLen);

                        DclCommandInfo.SetErrorCode(CAnalyzeExitCode.AnalyzeExitCode(DstrExitCode));

                        if (DclCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
                        {
                            // Only a NORMAL exit code attaches the reply text from index 6 on;
                            // callers read it with GetCommand.
                            DclCommandInfo.SetCommand(DstrResCommand.Substring(CiCommandTextStart));
                        }
                    }
                    else
                    {
                        DclCommandInfo.SetErrorCode(EErrorCode.IFU_BCC_CHECK_ERROR);
                    }
                }
                else
                {
                    DclCommandInfo.SetErrorCode(DeTimeOutErrorCode);
                }
            }

            // On a failed first send the info holds only the transport's error code.
            return DclCommandInfo;
        }

        /// <summary>
        /// Builds a request frame: STX, then the ASCII of node, destination id for this command and
        /// channel, SID and command text, then ETX and the check byte. The check byte is the XOR of
        /// every ASCII byte and ETX, the same range CheckBCC recomputes on replies.
        /// </summary>
        private byte[] CreateCommand(string DstrCommand, ECommandType DeCommandType, int DiChannel)
        {

            string DstrSendCommand = "";

            DstrSendCommand += CstrNodeNo;

            // The destination id depends on both command type and channel; this is where the
            // channel argument of every caller takes effect.
            DstrSendCommand += CDestinationId.GetDestinationId(DeCommandType, DiChannel);

            DstrSendCommand += CstrSID + DstrCommand;

            // Encoding.ASCII turns any non-ASCII character into '?', and the check byte is
            // computed over those bytes.
            byte[] DbyreqCommandData = Encoding.ASCII.GetBytes(DstrSendCommand);

            byte DbyBcc = 0x00;

            // Example with payload bytes 0x30 0x30 0x41: 0x30 ^ 0x30 = 0x00, then ^ 0x41 = 0x41,
            // then ^ ETX 0x03 gives a check byte of 0x42. STX is not included.
            for (int iii = 0; iii < DbyreqCommandData.Length; iii++)
            {
                DbyBcc = (byte)(DbyBcc ^ DbyreqCommandData[iii]);
            }

            // ETX is part of the checked range, matching CheckBCC, which XORs up to and including
            // the second-to-last byte.
            DbyBcc = (byte)(DbyBcc ^ CbyETX[0]);

            byte[] DbyReqSend = new byte[2];
            DbyReqSend[0] = CbyETX[0];
            DbyReqSend[1] = DbyBcc;

            byte[] DbyCommandData = CbySTX.Concat(DbyreqCommandData).ToArray();
            byte[] DbyCommand = DbyCommandData.Concat(DbyReqSend).ToArray();

            return DbyCommand;
        }

        /// <summary>
        /// Frame-shape test that ends the receive loop: more than 3 bytes, STX first and ETX second
        /// to last, leaving the final byte for the check byte, which is not examined here. A 4-byte
        /// frame STX, one data byte, ETX, check byte is the shortest accepted.
        /// </summary>
        private bool CommandCheck(byte[] DbyInResCommand)
        {
            bool DbCommandCheck = false;

            if ((DbyInResCommand != null) && (DbyInResCommand.Length > 3))
            {
                if ((DbyInResCommand[0] == CbySTX[0]) && (DbyInResCommand[DbyInResCommand.Length - 2] == CbyETX[0]))
                {
                    DbCommandCheck = true;
                }
            }

            return DbCommandCheck;
        }

        /// <summary>
        /// Recomputes the XOR from index 1 up to the ETX at Length-2, skipping STX and the check
        /// byte, and compares it with the last byte. Example: STX, 0x41, ETX, 0x42 gives 0x41 ^
        /// 0x03 = 0x42, a match. It is only reached after CommandCheck has seen more than 3 bytes.
        /// </summary>
        private bool CheckBCC(byte[] DbyInResCommand)
        {
            bool DbBccCheck = true;

            byte DbyCalBcc = 0x00;

            // Starting at 1 leaves STX out, as CreateCommand does when computing the request's
            // check byte.
            for (int iii = 1; iii < DbyInResCommand.Length - 1; iii++)
            {
                DbyCalBcc = (byte)(DbyCalBcc ^ DbyInResCommand[iii]);
            }

            if (DbyCalBcc != DbyInResCommand[DbyInResCommand.Length - 1])
            {
                DbBccCheck = false;
            }

            return DbBccCheck;
        }

        /// <summary>
        /// Strips STX at the front and ETX plus check byte at the end, decoding the rest as ASCII.
        /// Example: a 10-byte frame yields 7 characters, taken from indexes 1 to 7.
        /// </summary>
        private string GetCommand(byte[] DbyInResCommand)
        {
            string DstrResCommand = "";
            byte[] DbyResCommandData = new byte[DbyInResCommand.Length - 3];

            System.Array.Copy(DbyInResCommand, 1, DbyResCommandData, 0, DbyInResCommand.Length - 3);

            DstrResCommand = System.Text.Encoding.ASCII.GetString(DbyResCommandData);

            return DstrResCommand;
        }

        /// <summary>
        /// Reads one channel's sensor basic info and stores that channel's entry in the shared
        /// settings object. Unlike the other ReadSettingParameter getters it stamps the error code
        /// only on failure, so success leaves the object's earlier code in place. Like them, it
        /// pauses 50 ms before releasing the lock.
        /// </summary>
        public EErrorCode GetSensorBasic(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            ECommandType DeCommandType;
            string DstrRequestCommand;
            CCommandInfo DclResCommandInfo;
            CSensorBasicInfo DclSensorBasicInfo = new CSensorBasicInfo();

            m_DclMutex.WaitOne();

            DeCommandType = ECommandType.CMD_PARAM_AREA_SENSOR_BASIC_INFO;
            CSensorBasic DclSensorBasic = new CSensorBasic(DiChannel);

            DstrRequestCommand = CSensorBaiscInformationCmd.GetRequestCommand(DeCommandType, DiChannel);
            DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);
            if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
            {
                CSensorBaiscInformationCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DeCommandType, DiChannel, ref DclSensorBasicInfo);
                DclSensorBasic = DclSensorBasicInfo.GetSensorBasic(DiChannel);
                DclSettingParameterInfo.GetSettingParameter().SetSensorBasic(DclSensorBasic);
                DeErrorCode = DclSensorBasicInfo.GetErrorCode();
            }
            else
            {
                DeErrorCode = DclResCommandInfo.GetErrorCode();
            }

            // Success does not reset a code stamped by an earlier step.
            if (DeErrorCode != EErrorCode.NORMAL)
            {
                DclSettingParameterInfo.SetErrorCode(DeErrorCode);
            }

            Thread.Sleep(50);
            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Reads four strings for DiChannel in order: model, software model, software version,
        /// serial number, with 50 ms pauses between exchanges. After a failure the remaining reads
        /// are skipped but the pauses still run; the string area, possibly only partly filled, is
        /// stored in the settings either way.
        /// </summary>
        public EErrorCode GetStringReadout(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            ECommandType DeCommandType;
            string DstrRequestCommand;
            CCommandInfo DclResCommandInfo;
            CStringAreaInfo DclStringAreaInfo = new CStringAreaInfo();
            string DstrResCommand = "";
            CStringArea DclStringArea = new CStringArea(DiChannel);

            m_DclMutex.WaitOne();
            DeCommandType = ECommandType.CMD_STR_READ_MODEL;

            DstrRequestCommand = CStringReadCmd.GetRequestCommand(DeCommandType);
            DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                // The parser writes into DstrResCommand, which is reused for all four reads; each
                // value is copied out before the next read overwrites it.
                DeErrorCode = CStringReadCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DeCommandType, ref DstrResCommand);

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DclStringArea.SetForm(DstrResCommand);
                }
            }

            // This pause runs whether or not the previous read succeeded.
            Thread.Sleep(50);
            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DeCommandType = ECommandType.CMD_STR_READ_SOFT_MODEL;

                DstrRequestCommand = CStringReadCmd.GetRequestCommand(DeCommandType);
                DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);
                DeErrorCode = DclResCommandInfo.GetErrorCode();

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DeErrorCode = CStringReadCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DeCommandType, ref DstrResCommand);

                    if (DeErrorCode == EErrorCode.NORMAL)
                    {
                        DclStringArea.SetSoftModel(DstrResCommand);
                    }
                }
            }

            Thread.Sleep(50);
            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DeCommandType = ECommandType.CMD_STR_READ_SOFT_VER;

                DstrRequestCommand = CStringReadCmd.GetRequestCommand(DeCommandType);
                DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);
                DeErrorCode = DclResCommandInfo.GetErrorCode();

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DeErrorCode = CStringReadCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DeCommandType, ref DstrResCommand);

                    if (DeErrorCode == EErrorCode.NORMAL)
                    {
                        DclStringArea.SetSoftVer(DstrResCommand);
                    }
                }
            }

            Thread.Sleep(50);
            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DeCommandType = ECommandType.CMD_STR_READ_SERIAL_NUM;

                DstrRequestCommand = CStringReadCmd.GetRequestCommand(DeCommandType);
                DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);
                DeErrorCode = DclResCommandInfo.GetErrorCode();

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DeErrorCode = CStringReadCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DeCommandType, ref DstrResCommand);

                    if (DeErrorCode == EErrorCode.NORMAL)
                    {
                        DclStringArea.SetSerialNum(DstrResCommand);
                    }
                }
            }

            // Stored even on failure, so fields read before the failing step are kept.
            DclSettingParameterInfo.GetSettingParameter().SetStringArea(DclStringArea);
            DclSettingParameterInfo.SetErrorCode(DeErrorCode);

            Thread.Sleep(50);
            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Reads the power-on time threshold for DiChannel through the read form, false, of the
        /// helper that WriteSettingParameter uses with true; the channel's entry is stored only on
        /// success.
        /// </summary>
        public EErrorCode GetPowerOnTime(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            ECommandType DeCommandType = ECommandType.CMD_PARAM_AREA_POWER_ON_TIME_THRESHOLD;
            string DstrRequestCommand;
            CCommandInfo DclResCommandInfo;
            CPowerOnTimeInfo DclPowerOnTimeInfo = new CPowerOnTimeInfo();
            CPowerOnTime DclPowerOnTime = new CPowerOnTime(DiChannel);

            m_DclMutex.WaitOne();
            DstrRequestCommand = CPowerONTimeThreshold.GetRequestCommand(false, DeCommandType, DclPowerOnTime, DiChannel);
            DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DclPowerOnTimeInfo = CPowerONTimeThreshold.AnalyzeResCommand(false, DclResCommandInfo.GetCommand(), DeCommandType, DiChannel);
                DeErrorCode = DclPowerOnTimeInfo.GetErrorCode();

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DclSettingParameterInfo.GetSettingParameter().SetPowerOnTime(DclPowerOnTimeInfo.GetPowerOnTime(DiChannel));
                }
            }

            // The code is stamped on every path, NORMAL included, which is the pattern for the
            // getters from here on.
            DclSettingParameterInfo.SetErrorCode(DeErrorCode);

            Thread.Sleep(50);
            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Read form of the muting zone exchange for DiChannel; an empty zone created with
        /// ESensorSpecial.STANDARD is passed to the request builder, and the channel's entry is
        /// stored only on success.
        /// </summary>
        public EErrorCode GetMutZone(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            ECommandType DeCommandType;
            string DstrRequestCommand;
            CCommandInfo DclResCommandInfo;
            CMutZoneInfo DclMutingZoneInfo = new CMutZoneInfo();
            CMutZone DclMutZone = new CMutZone(DiChannel, ESensorSpecial.STANDARD);

            m_DclMutex.WaitOne();

            DeCommandType = ECommandType.CMD_PARAM_AREA_MUT_ZONE;
            DstrRequestCommand = CMutingZoneCmd.GetRequestCommand(false, DeCommandType, DclMutZone, DiChannel);
            DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DclMutingZoneInfo = CMutingZoneCmd.AnalyzeResCommand(false, DclResCommandInfo.GetCommand(), DeCommandType, DiChannel);
                DeErrorCode = DclMutingZoneInfo.GetErrorCode();

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DclSettingParameterInfo.GetSettingParameter().SetMutZone(DclMutingZoneInfo.GetMutZone(DiChannel));
                }
            }
            DclSettingParameterInfo.SetErrorCode(DeErrorCode);

            Thread.Sleep(50);
            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Reads the three fixed blanking slots for DiChannel in one exchange; only entry 0's parse
        /// code is checked, and on success all three slots are stored.
        /// </summary>
        public EErrorCode GetFixBlanking(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            ECommandType DeCommandType;
            string DstrRequestCommand;
            CCommandInfo DclResCommandInfo;
            CFixBlankingInfo[] DclFixedBlankingInfo = new CFixBlankingInfo[3];
            for (int iii2 = 0; iii2 < 3; iii2++)
            {
                DclFixedBlankingInfo[iii2] = new CFixBlankingInfo();
            }
            CFixBlanking DclFixedBlanking_0 = new CFixBlanking(DiChannel);
            CFixBlanking DclFixedBlanking_1 = new CFixBlanking(DiChannel);
            CFixBlanking DclFixedBlanking_2 = new CFixBlanking(DiChannel);

            m_DclMutex.WaitOne();

            DeCommandType = ECommandType.CMD_PARAM_AREA_FIX_BLANKING;
            DstrRequestCommand = CFixedBlankingCmd.GetRequestCommand(false, DeCommandType, DclFixedBlanking_0, DclFixedBlanking_1, DclFixedBlanking_2, DiChannel);

            DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DclFixedBlankingInfo = CFixedBlankingCmd.AnalyzeResCommand(false, DclResCommandInfo.GetCommand(), DeCommandType, DiChannel);
                // Entries 1 and 2 are stored without their own codes being looked at.
                DeErrorCode = DclFixedBlankingInfo[0].GetErrorCode();

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DclSettingParameterInfo.GetSettingParameter().SetFixBlanking_0(DclFixedBlankingInfo[0].GetFixBlanking(DiChannel));
                    DclSettingParameterInfo.GetSettingParameter().SetFixBlanking_1(DclFixedBlankingInfo[1].GetFixBlanking(DiChannel));
                    DclSettingParameterInfo.GetSettingParameter().SetFixBlanking_2(DclFixedBlankingInfo[2].GetFixBlanking(DiChannel));
                }
            }

            DclSettingParameterInfo.SetErrorCode(DeErrorCode);

            Thread.Sleep(50);
            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Reads four floating blanking slots for DiChannel in one exchange. Entry 0's code
        /// decides, and all four slots are stored on success.
        /// </summary>
        public EErrorCode GetFltBlanking(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            ECommandType DeCommandType;
            string DstrRequestCommand;
            CCommandInfo DclResCommandInfo;
            CFltBlankingInfo[] DclFloatingBlankingInfo = new CFltBlankingInfo[4];
            for (int iii = 0; iii < 4; iii++)
            {
                DclFloatingBlankingInfo[iii] = new CFltBlankingInfo();
            }

            m_DclMutex.WaitOne();

            DeCommandType = ECommandType.CMD_PARAM_AREA_FLT_BLANKING;
            // In read form the four slot arguments are null; only the command type and channel
            // shape the request.
            DstrRequestCommand = CFloatingBlankingCmd.GetRequestCommand(false, DeCommandType, null, null, null, null, DiChannel);
            DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DclFloatingBlankingInfo = CFloatingBlankingCmd.AnalyzeResCommand(false, DclResCommandInfo.GetCommand(), DeCommandType, DiChannel);
                DeErrorCode = DclFloatingBlankingInfo[0].GetErrorCode();

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DclSettingParameterInfo.GetSettingParameter().SetFltBlanking_0(DclFloatingBlankingInfo[0].GetFltBlanking(DiChannel));
                    DclSettingParameterInfo.GetSettingParameter().SetFltBlanking_1(DclFloatingBlankingInfo[1].GetFltBlanking(DiChannel));
                    DclSettingParameterInfo.GetSettingParameter().SetFltBlanking_2(DclFloatingBlankingInfo[2].GetFltBlanking(DiChannel));
                    DclSettingParameterInfo.GetSettingParameter().SetFltBlanking_3(DclFloatingBlankingInfo[3].GetFltBlanking(DiChannel));
                }
            }

            DclSettingParameterInfo.SetErrorCode(DeErrorCode);

            Thread.Sleep(50);
            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Read form of the warning zone exchange for DiChannel; the channel's entry is stored only
        /// when both frame and parse are NORMAL.
        /// </summary>
        public EErrorCode GetWarningZoneFunc(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            ECommandType DeCommandType;
            string DstrRequestCommand;
            CCommandInfo DclResCommandInfo;
            CWarningZoneFuncInfo DclWarningZoneFuncInfo = new CWarningZoneFuncInfo();
            CWarningZoneFunc DclWarningZoneFunc = new CWarningZoneFunc(DiChannel);

            m_DclMutex.WaitOne();

            DeCommandType = ECommandType.CMD_PARAM_AREA_WARNING_ZONE;
            DstrRequestCommand = CWarningZoneFunctionCmd.GetRequestCommand(false, DeCommandType, DclWarningZoneFunc, DiChannel);
            DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DclWarningZoneFuncInfo = CWarningZoneFunctionCmd.AnalyzeResCommand(false, DclResCommandInfo.GetCommand(), DeCommandType, DiChannel);
                DeErrorCode = DclWarningZoneFuncInfo.GetErrorCode();

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DclSettingParameterInfo.GetSettingParameter().SetWarningZoneFunc(DclWarningZoneFuncInfo.GetWarningZoneFunc(DiChannel));
                }

            }

            DclSettingParameterInfo.SetErrorCode(DeErrorCode);

            Thread.Sleep(50);
            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Read form of the specified beam exchange for DiChannel, storing that channel's entry
        /// only on success.
        /// </summary>
        public EErrorCode GetSpecifiedBeamSetting(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            ECommandType DeCommandType;
            string DstrRequestCommand;
            CCommandInfo DclResCommandInfo;
            CSpecifiedBeamSettingInfo DclSpecifiedBeamSettingInfo = new CSpecifiedBeamSettingInfo();
            CSpecifiedBeamSetting DclSpecifiedBeamSetting = new CSpecifiedBeamSetting(DiChannel);

            m_DclMutex.WaitOne();

            DeCommandType = ECommandType.CMD_PARAM_AREA_SPECIFIED_BEAM;
            DstrRequestCommand = CSpecifiedBeamSettingCmd.GetRequestCommand(false, DeCommandType, DclSpecifiedBeamSetting, DiChannel);
            DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DclSpecifiedBeamSettingInfo = CSpecifiedBeamSettingCmd.AnalyzeResCommand(false, DclResCommandInfo.GetCommand(), DeCommandType, DiChannel);
                DeErrorCode = DclSpecifiedBeamSettingInfo.GetErrorCode();

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DclSettingParameterInfo.GetSettingParameter().SetSpecifiedBeamSetting(DclSpecifiedBeamSettingInfo.GetSpecifiedBeamSetting(DiChannel));
                }
            }

            DclSettingParameterInfo.SetErrorCode(DeErrorCode);

            Thread.Sleep(50);
            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Unit-wide read: DiChannel is not used and the command goes to channel 0, so
        /// ReadSettingParameter fetches the same interlock data once per channel.
        /// </summary>
        public EErrorCode GetInterlockSetting(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            ECommandType DeCommandType;
            string DstrRequestCommand;
            CCommandInfo DclResCommandInfo;
            CInterlockSettingInfo DclInterlockSettingInfo = new CInterlockSettingInfo();
            CInterlockSetting DclInterlockSetting = new CInterlockSetting();

            m_DclMutex.WaitOne();

            DeCommandType = ECommandType.CMD_PARAM_AREA_INTERLOCK;
            DstrRequestCommand = CInterlockSettingCmd.GetRequestCommand(false, DeCommandType, DclInterlockSetting);
            DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DclInterlockSettingInfo = CInterlockSettingCmd.AnalyzeResCommand(false, DclResCommandInfo.GetCommand(), DeCommandType);
                DeErrorCode = DclInterlockSettingInfo.GetErrorCode();

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DclSettingParameterInfo.GetSettingParameter().SetInterlockSetting(DclInterlockSettingInfo.GetInterlockSetting());
                }
            }

            DclSettingParameterInfo.SetErrorCode(DeErrorCode);

            Thread.Sleep(50);
            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Unit-wide pre-reset read from channel 0; DiChannel is not used for addressing.
        /// </summary>
        public EErrorCode GetPreReset(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            ECommandType DeCommandType;
            string DstrRequestCommand;
            CCommandInfo DclResCommandInfo;
            CPreResetInfo DclPreResetInfo = new CPreResetInfo();
            CPreReset DclPreReset = new CPreReset();

            m_DclMutex.WaitOne();

            DeCommandType = ECommandType.CMD_PARAM_AREA_PRERESET;
            DstrRequestCommand = CPreResetFunctionCmd.GetRequestCommand(false, DeCommandType, DclPreReset);
            DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DclPreResetInfo = CPreResetFunctionCmd.AnalyzeResCommand(false, DclResCommandInfo.GetCommand(), DeCommandType);
                DeErrorCode = DclPreResetInfo.GetErrorCode();

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DclSettingParameterInfo.GetSettingParameter().SetPreReset(DclPreResetInfo.GetPreReset());
                }
            }

            DclSettingParameterInfo.SetErrorCode(DeErrorCode);

            Thread.Sleep(50);
            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Unit-wide PSDI read from channel 0, stored only when the parse returns NORMAL.
        /// </summary>
        public EErrorCode GetPsdiFunc(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            ECommandType DeCommandType;
            string DstrRequestCommand;
            CCommandInfo DclResCommandInfo;
            CPsdiFuncInfo DclPsdiFuncInfo = new CPsdiFuncInfo();
            CPsdiFunc DclPsdiFunc = new CPsdiFunc();

            m_DclMutex.WaitOne();

            DeCommandType = ECommandType.CMD_PARAM_AREA_PSDI;
            DstrRequestCommand = CPSDIFunctionCmd.GetRequestCommand(false, DeCommandType, DclPsdiFunc);
            DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DclPsdiFuncInfo = CPSDIFunctionCmd.AnalyzeResCommand(false, DclResCommandInfo.GetCommand(), DeCommandType);
                DeErrorCode = DclPsdiFuncInfo.GetErrorCode();

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DclSettingParameterInfo.GetSettingParameter().SetPsdiFunc(DclPsdiFuncInfo.GetPsdiFunc());
                }
            }

            DclSettingParameterInfo.SetErrorCode(DeErrorCode);

            Thread.Sleep(50);
            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Unit-wide EDM read from channel 0, stored only when the parse returns NORMAL.
        /// </summary>
        public EErrorCode GetEDMSetting(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            ECommandType DeCommandType;
            string DstrRequestCommand;
            CCommandInfo DclResCommandInfo;
            CEDMSettingInfo DclEDMSettingInfo = new CEDMSettingInfo();
            CEDMSetting DclEDMSetting = new CEDMSetting();

            m_DclMutex.WaitOne();

            DeCommandType = ECommandType.CMD_PARAM_AREA_EDM;
            DstrRequestCommand = CExternalDeviceMonitoringFunctionCmd.GetRequestCommand(false, DeCommandType, DclEDMSetting);
            DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DclEDMSettingInfo = CExternalDeviceMonitoringFunctionCmd.AnalyzeResCommand(false, DclResCommandInfo.GetCommand(), DeCommandType);
                DeErrorCode = DclEDMSettingInfo.GetErrorCode();

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DclSettingParameterInfo.GetSettingParameter().SetEDMSetting(DclEDMSettingInfo.GetEDMSetting());
                }
            }

            DclSettingParameterInfo.SetErrorCode(DeErrorCode);

            Thread.Sleep(50);
            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Unit-wide load open/close threshold read from channel 0; this is the setting
        /// WriteSettingParameter also writes in user mode.
        /// </summary>
        public EErrorCode GetLoadOpenCloseCnt(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            ECommandType DeCommandType;
            string DstrRequestCommand;
            CCommandInfo DclResCommandInfo;
            CLoadOpenCloseCntInfo DclLoadOpenCloseCntInfo = new CLoadOpenCloseCntInfo();
            CLoadOpenCloseCnt DclLoadOpenCloseCnt = new CLoadOpenCloseCnt();

            m_DclMutex.WaitOne();

            DeCommandType = ECommandType.CMD_PARAM_AREA_LOAD_OPEN_CLOSE_CNT_THRESHOLD;
            DstrRequestCommand = CLoadOpenCloseCountThresholdCmd.GetRequestCommand(false, DeCommandType, DclLoadOpenCloseCnt);
            DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DclLoadOpenCloseCntInfo = CLoadOpenCloseCountThresholdCmd.AnalyzeResCommand(false, DclResCommandInfo.GetCommand(), DeCommandType);
                DeErrorCode = DclLoadOpenCloseCntInfo.GetErrorCode();

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DclSettingParameterInfo.GetSettingParameter().SetLoadOpenCloseCnt(DclLoadOpenCloseCntInfo.GetLoadOpenCloseCnt());
                }
            }

            DclSettingParameterInfo.SetErrorCode(DeErrorCode);

            Thread.Sleep(50);
            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Unit-wide operating range read from channel 0.
        /// </summary>
        public EErrorCode GetOperatingRange(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            ECommandType DeCommandType;
            string DstrRequestCommand;
            CCommandInfo DclResCommandInfo;
            COperatingRangeInfo DclOperatingRangeInfo = new COperatingRangeInfo();
            COperatingRange DclOperatingRange = new COperatingRange();

            m_DclMutex.WaitOne();

            DeCommandType = ECommandType.CMD_PARAM_AREA_OPE_RANGE;
            DstrRequestCommand = COperationRangeVariableFunctionCmd.GetRequestCommand(false, DeCommandType, DclOperatingRange);
            DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DclOperatingRangeInfo = COperationRangeVariableFunctionCmd.AnalyzeResCommand(false, DclResCommandInfo.GetCommand(), DeCommandType);
                DeErrorCode = DclOperatingRangeInfo.GetErrorCode();

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DclSettingParameterInfo.GetSettingParameter().SetOperatingRange(DclOperatingRangeInfo.GetOperatingRange());
                }
            }

            DclSettingParameterInfo.SetErrorCode(DeErrorCode);

            Thread.Sleep(50);
            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Unit-wide muting function read from channel 0.
        /// </summary>
        public EErrorCode GetMutFunc(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            ECommandType DeCommandType;
            string DstrRequestCommand;
            CCommandInfo DclResCommandInfo;
            CMutFuncInfo DclMutingFunc = new CMutFuncInfo();
            CMutFunc DclMutFunc = new CMutFunc();

            m_DclMutex.WaitOne();

            DeCommandType = ECommandType.CMD_PARAM_AREA_MUT;
            DstrRequestCommand = CMutingFunctionCmd.GetRequestCommand(false, DeCommandType, DclMutFunc);
            DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DclMutingFunc = CMutingFunctionCmd.AnalyzeResCommand(false, DclResCommandInfo.GetCommand(), DeCommandType);
                DeErrorCode = DclMutingFunc.GetErrorCode();

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DclSettingParameterInfo.GetSettingParameter().SetMutFunc(DclMutingFunc.GetMutFunc());
                }
            }

            DclSettingParameterInfo.SetErrorCode(DeErrorCode);

            Thread.Sleep(50);
            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Unit-wide auxiliary output read from channel 0.
        /// </summary>
        public EErrorCode GetAuxiliaryOutput(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            ECommandType DeCommandType;
            string DstrRequestCommand;
            CCommandInfo DclResCommandInfo;
            CAuxiliaryOutputInfo DclAuxiliaryOutputSetting = new CAuxiliaryOutputInfo();
            CAuxiliaryOutput DclAuxiliaryOutput = new CAuxiliaryOutput();

            m_DclMutex.WaitOne();

            DeCommandType = ECommandType.CMD_PARAM_AREA_AUX_OUTPUT;
            DstrRequestCommand = CAuxiliaryOutput1Cmd.GetRequestCommand(false, DeCommandType, DclAuxiliaryOutput);
            DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DclAuxiliaryOutputSetting = CAuxiliaryOutput1Cmd.AnalyzeResCommand(false, DclResCommandInfo.GetCommand(), DeCommandType);
                DeErrorCode = DclAuxiliaryOutputSetting.GetErrorCode();

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DclSettingParameterInfo.GetSettingParameter().SetAuxiliaryOutput(DclAuxiliaryOutputSetting.GetAuxiliaryOutput());
                }
            }

            DclSettingParameterInfo.SetErrorCode(DeErrorCode);

            Thread.Sleep(50);
            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Unit-wide end cap lamp read from channel 0; the request builder receives an empty info
        /// object.
        /// </summary>
        public EErrorCode GetEndCapLamp(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            ECommandType DeCommandType;
            string DstrRequestCommand;
            CCommandInfo DclResCommandInfo;
            CEndCapLampInfo DclEndCapLampSetting = new CEndCapLampInfo();

            m_DclMutex.WaitOne();

            DeCommandType = ECommandType.CMD_PARAM_AREA_END_CAP_LAMP;
            DstrRequestCommand = CExternalIndicatorEndCapLampCmd.GetRequestCommand(false, DeCommandType, DclEndCapLampSetting);
            DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DclEndCapLampSetting = CExternalIndicatorEndCapLampCmd.AnalyzeResCommand(false, DclResCommandInfo.GetCommand(), DeCommandType);
                DeErrorCode = DclEndCapLampSetting.GetErrorCode();

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    // The parsed info object itself is stored, not a value taken out of it as the
                    // other getters do.
                    DclSettingParameterInfo.GetSettingParameter().SetEndCapLampInfo(DclEndCapLampSetting);
                }
            }

            DclSettingParameterInfo.SetErrorCode(DeErrorCode);

            Thread.Sleep(50);
            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Standalone single read of the DIP configuration from channel 0. It is not part of
        /// ReadSettingParameter and has no 50 ms pause.
        /// </summary>
        public CDipConfigInfo GetDIPConfig()
        {
            m_DclMutex.WaitOne();

            CDipConfigInfo DclDipConfigInfo = new CDipConfigInfo();
            ECommandType DeCommandType;
            string DstrRequestCommand;
            CCommandInfo DclResCommandInfo;

            DeCommandType = ECommandType.CMD_PARAM_AREA_DIP;
            DstrRequestCommand = CDIPConfigFunctionCmd.GetRequestCommand(DeCommandType);
            DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);

            if (DclResCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
            {
                DclDipConfigInfo = CDIPConfigFunctionCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DeCommandType);
            }
            else
            {
                DclDipConfigInfo.SetErrorCode(DclResCommandInfo.GetErrorCode());
            }

            m_DclMutex.ReleaseMutex();

            return DclDipConfigInfo;
        }

        /// <summary>
        /// Unit-wide fixed blanking function read from channel 0.
        /// </summary>
        public EErrorCode GetFixBlankingFunc(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            ECommandType DeCommandType;
            string DstrRequestCommand;
            CCommandInfo DclResCommandInfo;
            CFixBlankingFuncInfo DclFixBlankingFunctionInfo = new CFixBlankingFuncInfo();
            CFixBlankingFunc DclFixBlankingFunction = new CFixBlankingFunc();

            m_DclMutex.WaitOne();

            DeCommandType = ECommandType.CMD_PARAM_AREA_FIX_BLANK_FUNC;
            DstrRequestCommand = CFixedBlankingFunctionSettingCmd.GetRequestCommand(false, DeCommandType, DclFixBlankingFunction);
            DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DclFixBlankingFunctionInfo = CFixedBlankingFunctionSettingCmd.AnalyzeResCommand(false, DclResCommandInfo.GetCommand(), DeCommandType);
                DeErrorCode = DclFixBlankingFunctionInfo.GetErrorCode();

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DclSettingParameterInfo.GetSettingParameter().SetFixBlankingFunc(DclFixBlankingFunctionInfo.GetFixBlankingFunc());
                }
            }

            DclSettingParameterInfo.SetErrorCode(DeErrorCode);

            Thread.Sleep(50);
            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Unit-wide floating blanking function read from channel 0.
        /// </summary>
        public EErrorCode GetFltBlankingFunc(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            ECommandType DeCommandType;
            string DstrRequestCommand;
            CCommandInfo DclResCommandInfo;
            CFltBlankingFuncInfo DclFloatingBlankingFunctionInfo = new CFltBlankingFuncInfo();
            CFltBlankingFunc DclFloatingBlankingFunction = new CFltBlankingFunc();

            m_DclMutex.WaitOne();

            DeCommandType = ECommandType.CMD_PARAM_AREA_FLT_BLANK_FUNC;
            DstrRequestCommand = CFloatingBlankingFunctionSettingCmd.GetRequestCommand(false, DeCommandType, DclFloatingBlankingFunction);
            DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DclFloatingBlankingFunctionInfo = CFloatingBlankingFunctionSettingCmd.AnalyzeResCommand(false, DclResCommandInfo.GetCommand(), DeCommandType);
                DeErrorCode = DclFloatingBlankingFunctionInfo.GetErrorCode();

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DclSettingParameterInfo.GetSettingParameter().SetFltBlankingFunc(DclFloatingBlankingFunctionInfo.GetFltBlankingFunc());
                }
            }

            DclSettingParameterInfo.SetErrorCode(DeErrorCode);

            Thread.Sleep(50);
            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Response time read addressed to DiChannel, unlike the other unit-wide reads; the request
        /// builder receives null in read form. ReadSettingParameter calls it only for some version
        /// and mode combinations.
        /// </summary>
        public EErrorCode GetResponseTime(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            ECommandType DeCommandType;
            string DstrRequestCommand;
            CCommandInfo DclResCommandInfo;
            CResponseTimeSelectionSettingInfo DclResponseTimeSelectionSetting = null;

            m_DclMutex.WaitOne();

            DeCommandType = ECommandType.CMD_PARAM_AREA_RESPONSE_TIME;
            DstrRequestCommand = CResponseTimeSelectionSettingCmd.GetRequestCommand(false, DeCommandType, null);
            DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DclResponseTimeSelectionSetting = CResponseTimeSelectionSettingCmd.AnalyzeResCommand(false, DclResCommandInfo.GetCommand(), DeCommandType);
                DeErrorCode = DclResponseTimeSelectionSetting.GetErrorCode();
            }

            // The object starts as null and is dereferenced only on this path, after
            // AnalyzeResCommand assigned it.
            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DclSettingParameterInfo.GetSettingParameter().SetResponseTimeSelectionSetting(DclResponseTimeSelectionSetting.GetResponseTimeSelectionSetting());
            }

            DclSettingParameterInfo.SetErrorCode(DeErrorCode);

            Thread.Sleep(50);
            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Returns the port name straight from the transport's serial port object, without the
        /// mutex.
        /// </summary>
        public string GetPortName()
        {
            return this.DclSerialCommunication.GetSerialPort().PortName;
        }

        /// <summary>
        /// Opens the named port on the transport; not guarded by the mutex.
        /// </summary>
        public EErrorCode OpenPort(string DstrComPort)
        {
            EErrorCode DeErrorCode = this.DclSerialCommunication.OpenCOMPort(DstrComPort);
            return DeErrorCode;
        }

        /// <summary>
        /// Closes the port on the transport; not guarded by the mutex.
        /// </summary>
        public EErrorCode ClosePort()
        {
            EErrorCode DeErrorCode = DclSerialCommunication.CloseCOMPort();
            return DeErrorCode;
        }

        /// <summary>
        /// Output request paired with GetMonitorSensorAsciiForm; the standby pause follows a NORMAL
        /// reply.
        /// </summary>
        public EErrorCode RequestMonitorSensorAsciiForm()
        {
            m_DclMutex.WaitOne();

            EErrorCode DeErrorCode;
            ECommandType DeCommandType = ECommandType.CMD_OPE_C_STTS_OUTPUT_SENSORFORMSTRING_NUM;

            string DstrRequestCommand = COpeCmd.GetRequestCommand(DeCommandType, "");
            CCommandInfo DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DeErrorCode = COpeCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DstrRequestCommand);
                Thread.Sleep(CiStandbyOutputReq);
            }

            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Reads the sensor form string monitor area for DiChannel; the parsed string is written
        /// into the ref argument DstrSerialNum, which stays unchanged when the exchange fails.
        /// </summary>
        public EErrorCode GetMonitorSensorAsciiForm(int DiChannel, ref string DstrSerialNum)
        {
            m_DclMutex.WaitOne();

            EErrorCode DeErrorCode;
            ECommandType DeCommandType = ECommandType.CMD_PARAM_AREA_SENSORFORMSTRING_NUM_MON;

            string DstrRequestCommand = CSensorFormMonitorCmd.GetRequestCommand(DeCommandType);
            CCommandInfo DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, DiChannel, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DeErrorCode = CSensorFormMonitorCmd.AnalyzeResCommand(DclResCommandInfo.GetCommand(), DeCommandType, ref DstrSerialNum);
            }

            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Last getter in ReadSettingParameter's per-channel order; a unit-wide read from channel
        /// 0.
        /// </summary>
        public EErrorCode GetPnpNpnFunc(int DiChannel, ref CSettingParameterInfo DclSettingParameterInfo)
        {
            EErrorCode DeErrorCode = EErrorCode.NORMAL;
            ECommandType DeCommandType;
            string DstrRequestCommand;
            CCommandInfo DclResCommandInfo;
            CPnpnpnFuncInfo DclPnpnpnFunc = new CPnpnpnFuncInfo();
            CPnpnpnFunc DclPnpnpnSelectionSettingInOut = new CPnpnpnFunc();

            m_DclMutex.WaitOne();

            DeCommandType = ECommandType.CMD_PARAM_AREA_PNPNPN;
            DstrRequestCommand = CPnpNpnFunctionCmd.GetRequestCommand(false, DeCommandType, DclPnpnpnSelectionSettingInOut);
            DclResCommandInfo = ExecSendCommand(DstrRequestCommand, DeCommandType, 0, ESensorMode.NONE);
            DeErrorCode = DclResCommandInfo.GetErrorCode();

            if (DeErrorCode == EErrorCode.NORMAL)
            {
                DclPnpnpnFunc = CPnpNpnFunctionCmd.AnalyzeResCommand(false, DclResCommandInfo.GetCommand(), DeCommandType);
                DeErrorCode = DclPnpnpnFunc.GetErrorCode();

                if (DeErrorCode == EErrorCode.NORMAL)
                {
                    DclSettingParameterInfo.GetSettingParameter().SetPnpNpnSelectionSetting(DclPnpnpnFunc.GetPnpnpnFunc());
                }
            }

            DclSettingParameterInfo.SetErrorCode(DeErrorCode);

            Thread.Sleep(50);
            m_DclMutex.ReleaseMutex();
            return DeErrorCode;
        }

        /// <summary>
        /// Single controller-wide read with the same result shape as GetControllerStts: a fresh
        /// object with the code on failure, the parsed object on success.
        /// </summary>
        public ControllerInformationInfo GetControllerInformation()
        {
            m_DclMutex.WaitOne();

            ControllerInformationInfo DclControllerInfoInfo = new ControllerInformationInfo();

            string DstrCommand = ControllerInformationCmd.GetRequestCommand();
            CCommandInfo DclCommandInfo = ExecSendCommand(DstrCommand, ECommandType.CMD_CTRL_INFORMATION_READ, 0, ESensorMode.NONE);

            if (DclCommandInfo.GetErrorCode().Equals(EErrorCode.NORMAL))
            {
                DclControllerInfoInfo = ControllerInformationCmd.AnalyzeResCommand(DclCommandInfo.GetCommand());
            }
            else
            {
                DclControllerInfoInfo.SetErrorCode(DclCommandInfo.GetErrorCode());
            }

            m_DclMutex.ReleaseMutex();

            return DclControllerInfoInfo;
        }

        
    }
}
