/*
 * Holds one sensor status snapshot as plain instance state: top-level flags, C1, C2 and C3 copies
 * of many of those flags, measured values kept as text, two parallel sets of CpuA and CpuB switch
 * settings, and an error code of the EErrorCode type that this using directive brings in. The
 * constructor puts every member into a known starting state. After that, a log reader fills the
 * object through the SetXxx methods and consumers read it back through the matching GetXxx
 * methods. Each accessor reads or overwrites exactly one backing member, with no validation, no
 * derived values and no locking. No value is ever computed from another, so each related flag must
 * be set on its own.
 */
using SDManager2.Common.Setting;

namespace SDManager2.Common.Data
{
    /// <summary>
    /// ログファイルから取得するセンサステータスを格納するデータクラス
    /// </summary>
    public class CSensorSttsInfo
    {
        /// <summary>
        /// Top-level OSSD flag, stored apart from DbC1_OSSD, DbC2_OSSD and DbC3_OSSD. Nothing in
        /// this class keeps them in step, so a value set here says nothing about the C1, C2 or C3
        /// copies, and setting those never changes this one.
        /// </summary>
        private bool DbOSSD;
        private bool DbAuxOutput;
        private bool DbInterlock;
        /// <summary>
        /// DbErrorLockout is independent of DeErrorCode. Setting this flag does not change the
        /// error code, and storing an error code does not raise the flag, so a consumer that checks
        /// only one of them will not see the other change.
        /// </summary>
        private bool DbErrorLockout;
        /// <summary>
        /// Only a yes/no flag. The power-on time itself is the text in DstrPowerOnTime, and this
        /// class never compares the two, so the flag and the text can disagree if a caller sets
        /// them inconsistently.
        /// </summary>
        private bool DbPowerOnTimeElapsed;
        /// <summary>
        /// Stands apart from the count text in DstrLoadOpenCloseCnt. The class never checks whether
        /// the stored count actually exceeds anything; the flag is true only if a caller passes
        /// true to SetLoadOpenCloseCntExcess.
        /// </summary>
        private bool DbLoadOpenCloseCntExcess;
        /// <summary>
        /// Overall STABLE flag. It has its own C1, C2 and C3 copies further down, each written
        /// separately and never combined into this value.
        /// </summary>
        private bool DbSTABLE;
        /// <summary>
        /// The bottom and top beam flags are two separate booleans with no rule between them, so
        /// both may be true, both false, or either one alone.
        /// </summary>
        private bool DbBottomBeam;
        private bool DbTopBeam;
        /// <summary>
        /// DbMut, DbOvrd and DbMutOvrd are three independent flags. DbMutOvrd is not derived as any
        /// combination of the first two, so whoever fills the object must set it explicitly.
        /// </summary>
        private bool DbMut;
        private bool DbOvrd;
        private bool DbMutOvrd;
        /// <summary>
        /// Three numbered sequence-error flags, held separately from the single public DbSeqError
        /// declared below. Setting any of these leaves DbSeqError unchanged, and setting DbSeqError
        /// leaves these unchanged.
        /// </summary>
        private bool DbSeqError0;
        private bool DbSeqError1;
        private bool DbSeqError2;
        /// <summary>
        /// Top-level flag that also has C1, C2 and C3 copies. Those copies are stored and set on
        /// their own, never merged into this field.
        /// </summary>
        private bool DbReceiveLightOnInfo;
        /// <summary>
        /// The reset trigger and lockout reset trigger are recorded independently. Setting one
        /// never clears or sets the other.
        /// </summary>
        private bool DbResetTrigger;
        private bool DbLockoutResetTrigger;
        private bool DbMutBeamInterrupted;
        /// <summary>
        /// Unlike most flags around it, DbEmissionStop has no C1, C2 or C3 counterpart, so it
        /// exists only at this level.
        /// </summary>
        private bool DbEmissionStop;
        /// <summary>
        /// Noise and interference flags each have their own C1, C2 and C3 copies further down. Any
        /// aggregation across those copies would have to happen in the caller.
        /// </summary>
        private bool DbNoise;
        private bool DbInterferenceOscillation;
        private bool DbLightIntensityDiagnosis;
        private bool DbWarningZoneInterrupted;
        /// <summary>
        /// DbTeachIn and DbTeachInError are independent. An error can be recorded without the
        /// teach-in flag and the other way round. Both are also separate from DbTeachInInput.
        /// </summary>
        private bool DbTeachIn;
        private bool DbTeachInError;
        /// <summary>
        /// DbPreReset and DbPSDIStts exist only at the top level and have no per-group copies.
        /// </summary>
        private bool DbPreReset;
        private bool DbPSDIStts;
        private bool DbBlankingBeamLightReception;
        private bool DbFltBlankingLockoutDisabled;
        private bool DbInfoTrigger;
        private bool DbSpecifiedBeam;
        /// <summary>
        /// A flag separate from the three colour flags after it. Setting it false does not clear
        /// red, orange or green, and none of the colour setters touches it.
        /// </summary>
        private bool DbEndCapLampOutput;
        /// <summary>
        /// The three colour flags are independent booleans, so any combination can be stored,
        /// including all three true or all false. Nothing here makes them mutually exclusive.
        /// </summary>
        private bool DbEndCapLampRed;
        private bool DbEndCapLampOrange;
        private bool DbEndCapLampGreen;
        /// <summary>
        /// These three flags have accessors whose setters take a parameter named DbValue, but they
        /// behave the same way as the older pairs: a plain read or overwrite.
        /// </summary>
        private bool DbTeachingCheck;
        private bool DbTeachingReflect;
        private bool DbIsRunDynamicMut;
        /// <summary>
        /// Public, unlike the private flags above, so other code can write it directly as a field
        /// or through SetDynamicMutAreaReflect. Both routes change the same storage, and
        /// GetDynamicMutAreaReflect returns whichever write came last.
        /// </summary>
        public bool DbDynamicMutAreaReflect;

        /// <summary>
        /// The interlock sequence flags are public fields and also have Get/Set methods. They are
        /// held apart from DbInterlock and from the CpuA and CpuB interlock settings, and no code
        /// combines them into one value.
        /// </summary>
        public bool DbInterlockSeq0;
        public bool DbInterlockSeq1;
        public bool DbInterlockSeq2;

        /// <summary>
        /// Single public sequence-error flag. It is not computed from DbSeqError0, DbSeqError1 or
        /// DbSeqError2, so a caller who wants both views consistent must set both.
        /// </summary>
        public bool DbSeqError;

        /// <summary>
        /// Public flag kept apart from DbMut and from the mute input flags. Writing one of them
        /// never affects the others.
        /// </summary>
        public bool DbMutTurn;

        /// <summary>
        /// Public flag kept apart from DbOvrd and DbOvrdInput. Each of the three must be set on its
        /// own.
        /// </summary>
        public bool DbOvrdTurn;

        /// <summary>
        /// Input-terminal flags. Each one is separate from the status flag with a similar name: for
        /// example DbOvrdInput from DbOvrd, and DbTeachInInput from DbTeachIn.
        /// </summary>
        private bool DbResetInput;
        private bool DbMuteBInput;
        private bool DbTESTInput;
        private bool DbEDMInput;
        private bool DbMuteAInput;
        private bool DbOvrdInput;
        private bool DbTeachInInput;
        /// <summary>
        /// A single flag. The CpuA and CpuB blocks below hold their blanking settings as int
        /// values, and this class never converts between the two forms.
        /// </summary>
        private bool DbBlankingSetting;
        /// <summary>
        /// First C1 block; its members mirror top-level flags with the same suffix. For example,
        /// after SetC1_STABLE(true) on a fresh object, GetC1_STABLE() returns true while
        /// GetSTABLE(), GetC2_STABLE() and GetC3_STABLE() still return false.
        /// </summary>
        private bool DbC1_OSSD;
        private bool DbC1_ReceiveLightOnInfo;
        private bool DbC1_SpecifiedBeam;
        private bool DbC1_PowerOnTimeElapsed;
        private bool DbC1_LightIntensityDiagnosis;
        private bool DbC1_STABLE;
        private bool DbC1_BottomBeam;
        private bool DbC1_TopBeam;
        /// <summary>
        /// C2 block with the same eight suffixes in the same order as the C1 block above. After
        /// SetC2_OSSD(true) on a fresh object, only GetC2_OSSD() returns true; GetOSSD(),
        /// GetC1_OSSD() and GetC3_OSSD() stay false.
        /// </summary>
        private bool DbC2_OSSD;
        private bool DbC2_ReceiveLightOnInfo;
        private bool DbC2_SpecifiedBeam;
        private bool DbC2_PowerOnTimeElapsed;
        private bool DbC2_LightIntensityDiagnosis;
        private bool DbC2_STABLE;
        private bool DbC2_BottomBeam;
        private bool DbC2_TopBeam;
        /// <summary>
        /// C3 block, again with the same eight suffixes and order. Its values are written only
        /// through the SetC3_ methods and are never merged into the top-level flags.
        /// </summary>
        private bool DbC3_OSSD;
        private bool DbC3_ReceiveLightOnInfo;
        private bool DbC3_SpecifiedBeam;
        private bool DbC3_PowerOnTimeElapsed;
        private bool DbC3_LightIntensityDiagnosis;
        private bool DbC3_STABLE;
        private bool DbC3_BottomBeam;
        private bool DbC3_TopBeam;
        /// <summary>
        /// Second C1 block, declared apart from the first but belonging to the same C1 set. These
        /// eight suffixes plus the eight above make up the sixteen flags that each of C1, C2 and C3
        /// carries.
        /// </summary>
        private bool DbC1_BlankingBeamLightReception;
        private bool DbC1_Noise;
        private bool DbC1_InterferenceOscillation;
        private bool DbC1_EndCapLampRed;
        private bool DbC1_EndCapLampOrange;
        private bool DbC1_EndCapLampGreen;
        private bool DbC1_WarningZoneInterrupted;
        private bool DbC1_MutBeamInterrupted;
        /// <summary>
        /// Second C2 block, matching the second C1 block member for member.
        /// </summary>
        private bool DbC2_BlankingBeamLightReception;
        private bool DbC2_Noise;
        private bool DbC2_InterferenceOscillation;
        private bool DbC2_EndCapLampRed;
        private bool DbC2_EndCapLampOrange;
        private bool DbC2_EndCapLampGreen;
        private bool DbC2_WarningZoneInterrupted;
        private bool DbC2_MutBeamInterrupted;
        /// <summary>
        /// Second C3 block, matching the second C1 and C2 blocks member for member.
        /// </summary>
        private bool DbC3_BlankingBeamLightReception;
        private bool DbC3_Noise;
        private bool DbC3_InterferenceOscillation;
        private bool DbC3_EndCapLampRed;
        private bool DbC3_EndCapLampOrange;
        private bool DbC3_EndCapLampGreen;
        private bool DbC3_WarningZoneInterrupted;
        private bool DbC3_MutBeamInterrupted;

        /// <summary>
        /// Measured values are held as strings, exactly as given to their setters. No parsing, unit
        /// check or range check happens here, so a caller who needs a number must convert the text
        /// and handle the empty-string starting value itself.
        /// </summary>
        private string DstrPowerSupplyVoltage;
        private string DstrPowerOnTime;
        /// <summary>
        /// The count is kept as text and this class does no arithmetic on it, so no numeric
        /// overflow can happen here. Any overflow risk lies with whoever parses the string.
        /// </summary>
        private string DstrLoadOpenCloseCnt;
        /// <summary>
        /// Response time is split into two separate strings. The class never combines the
        /// millisecond and microsecond parts or checks that they agree, so a caller must set and
        /// read both together.
        /// </summary>
        private string DstrResponseTimeMs;
        private string DstrResponseTimeUs;

        /// <summary>
        /// Settings for CpuA. The CpuB block after it has the same six members in the same order.
        /// The two sets are never compared or merged here, so any check that they match belongs to
        /// the caller.
        /// </summary>
        private bool DbCpuADipSwConf;
        private bool DbCpuAPnpNpn;
        /// <summary>
        /// Stored as int rather than bool. SetCpuABlankingSetting accepts any int without a range
        /// check, and the value is 0 until it is set.
        /// </summary>
        private int DiCpuABlankingSetting;
        /// <summary>
        /// Also an int, accepted without a range check and 0 until set. It is unrelated in code to
        /// DbInterlock and to the public interlock sequence flags.
        /// </summary>
        private int DiCpuAInterlockSetting;
        private bool DbCpuAEdmSetting;
        private bool DbCpuAScanCode;

        /// <summary>
        /// CpuB mirror of the CpuA block. Its values are set independently, so the two blocks can
        /// hold different settings at the same time.
        /// </summary>
        private bool DbCpuBDipSwConf;
        private bool DbCpuBPnpNpn;
        private int DiCpuBBlankingSetting;
        private int DiCpuBInterlockSetting;
        private bool DbCpuBEdmSetting;
        private bool DbCpuBScanCode;

        /// <summary>
        /// A private auto-property rather than a field, so GetErrorCode and SetErrorCode are the
        /// only ways to reach it. Because it is an enum, it can hold any value of its underlying
        /// integer type that a caller casts in, not only the named members.
        /// </summary>
        private EErrorCode DeErrorCode { get; set; }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CSensorSttsInfo()
        {
            // Every member gets its starting value explicitly, in declaration order. For the bool
            // and int members these match the C# defaults, so the list mainly makes the starting
            // state visible in one place.
            DbOSSD = false;
            DbAuxOutput = false;
            DbInterlock = false;
            DbErrorLockout = false;
            DbPowerOnTimeElapsed = false;
            DbLoadOpenCloseCntExcess = false;
            DbSTABLE = false;
            DbBottomBeam = false;
            DbTopBeam = false;
            DbMut = false;
            DbOvrd = false;
            DbMutOvrd = false;
            DbSeqError0 = false;
            DbSeqError1 = false;
            DbSeqError2 = false;
            DbReceiveLightOnInfo = false;
            DbResetTrigger = false;
            DbLockoutResetTrigger = false;
            DbMutBeamInterrupted = false;
            DbEmissionStop = false;
            DbNoise = false;
            DbInterferenceOscillation = false;
            DbLightIntensityDiagnosis = false;
            DbWarningZoneInterrupted = false;
            DbTeachIn = false;
            DbTeachInError = false;
            DbPreReset = false;
            DbPSDIStts = false;
            DbBlankingBeamLightReception = false;
            DbFltBlankingLockoutDisabled = false;
            DbInfoTrigger = false;
            DbSpecifiedBeam = false;
            DbEndCapLampOutput = false;
            DbEndCapLampRed = false;
            DbEndCapLampOrange = false;
            DbEndCapLampGreen = false;
            DbTeachingCheck = false;
            DbTeachingReflect = false;
            DbIsRunDynamicMut = false;

            // The public fields are cleared here too, so a fresh object reports false for them
            // whether they are read directly or through their getters.
            DbDynamicMutAreaReflect = false;
            DbInterlockSeq0 = false;
            DbInterlockSeq1 = false;
            DbInterlockSeq2 = false;
            DbSeqError = false;
            DbMutTurn = false;
            DbOvrdTurn = false;

            // All input-terminal flags start false, the same as the status flags with similar
            // names, so on a fresh object no input and no status reads as set.
            DbResetInput = false;
            DbMuteBInput = false;
            DbTESTInput = false;
            DbEDMInput = false;
            DbMuteAInput = false;
            DbOvrdInput = false;
            DbTeachInInput = false;
            DbBlankingSetting = false;
            // All C1, C2 and C3 flags start false. Until a SetC1_, SetC2_ or SetC3_ call is made,
            // each group reports nothing set, whatever the top-level flags say.
            DbC1_OSSD = false;
            DbC1_ReceiveLightOnInfo = false;
            DbC1_SpecifiedBeam = false;
            DbC1_PowerOnTimeElapsed = false;
            DbC1_LightIntensityDiagnosis = false;
            DbC1_STABLE = false;
            DbC1_BottomBeam = false;
            DbC1_TopBeam = false;
            DbC2_OSSD = false;
            DbC2_ReceiveLightOnInfo = false;
            DbC2_SpecifiedBeam = false;
            DbC2_PowerOnTimeElapsed = false;
            DbC2_LightIntensityDiagnosis = false;
            DbC2_STABLE = false;
            DbC2_BottomBeam = false;
            DbC2_TopBeam = false;
            DbC3_OSSD = false;
            DbC3_ReceiveLightOnInfo = false;
            DbC3_SpecifiedBeam = false;
            DbC3_PowerOnTimeElapsed = false;
            DbC3_LightIntensityDiagnosis = false;
            DbC3_STABLE = false;
            DbC3_BottomBeam = false;
            DbC3_TopBeam = false;
            DbC1_BlankingBeamLightReception = false;
            DbC1_Noise = false;
            DbC1_InterferenceOscillation = false;
            DbC1_EndCapLampRed = false;
            DbC1_EndCapLampOrange = false;
            DbC1_EndCapLampGreen = false;
            DbC1_WarningZoneInterrupted = false;
            DbC1_MutBeamInterrupted = false;
            DbC2_BlankingBeamLightReception = false;
            DbC2_Noise = false;
            DbC2_InterferenceOscillation = false;
            DbC2_EndCapLampRed = false;
            DbC2_EndCapLampOrange = false;
            DbC2_EndCapLampGreen = false;
            DbC2_WarningZoneInterrupted = false;
            DbC2_MutBeamInterrupted = false;
            DbC3_BlankingBeamLightReception = false;
            DbC3_Noise = false;
            DbC3_InterferenceOscillation = false;
            DbC3_EndCapLampRed = false;
            DbC3_EndCapLampOrange = false;
            DbC3_EndCapLampGreen = false;
            DbC3_WarningZoneInterrupted = false;
            DbC3_MutBeamInterrupted = false;

            // Strings start as the empty string rather than null, and this is the one place where
            // the constructor differs from the C# default. The getters therefore return "" on a
            // fresh object, although a later setter call with null replaces it with null.
            DstrPowerSupplyVoltage = "";
            DstrPowerOnTime = "";
            DstrLoadOpenCloseCnt = "";
            DstrResponseTimeMs = "";
            DstrResponseTimeUs = "";

            // CpuA settings start at false and 0. Since 0 is also a value a caller may store, a 0
            // read back cannot show whether the setter was ever called.
            DbCpuADipSwConf = false;
            DbCpuAPnpNpn = false;
            DiCpuABlankingSetting = 0;
            DiCpuAInterlockSetting = 0;
            DbCpuAEdmSetting = false;
            DbCpuAScanCode = false;

            // CpuB settings start the same way as CpuA, so on a fresh object the two blocks are
            // identical.
            DbCpuBDipSwConf = false;
            DbCpuBPnpNpn = false;
            DiCpuBBlankingSetting = 0;
            DiCpuBInterlockSetting = 0;
            DbCpuBEdmSetting = false;
            DbCpuBScanCode = false;

            // The error code starts at EErrorCode.NORMAL, so an object whose SetErrorCode is never
            // called reports NORMAL. A caller cannot tell that case apart from one where NORMAL
            // was stored explicitly.
            DeErrorCode = EErrorCode.NORMAL;
        }

        /// <summary>
        /// OSSDデータ取得
        /// </summary>
        /// <returns>OSSD</returns>
        public bool GetOSSD()
        {
            // Returns only the stored top-level value. It is not derived from the C1, C2 or C3
            // OSSD flags, so a caller who needs those must call GetC1_OSSD and the others.
            return DbOSSD;
        }

        /// <summary>
        /// OSSDデータ設定
        /// </summary>
        /// <param name="DbInOSSD">OSSD</param>
        public void SetOSSD(bool DbInOSSD)
        {
            // Overwrites the stored value without any check. If it is called twice, only the last
            // value remains, and no other member is affected.
            DbOSSD = DbInOSSD;
            return;
        }

        /// <summary>
        /// AuxOutputデータ取得
        /// </summary>
        /// <returns>AuxOutput</returns>
        public bool GetAuxOutput()
        {
            // Returns false on a fresh object and afterwards whatever SetAuxOutput last stored.
            // There is no link to OSSD or to any other output flag.
            return DbAuxOutput;
        }

        /// <summary>
        /// AuxOutputデータ設定
        /// </summary>
        /// <param name="DbInAuxOutput">AuxOutput</param>
        public void SetAuxOutput(bool DbInAuxOutput)
        {
            DbAuxOutput = DbInAuxOutput;
            return;
        }

        /// <summary>
        /// Interlockデータ取得
        /// </summary>
        /// <returns>Interlock</returns>
        public bool GetInterlock()
        {
            return DbInterlock;
        }

        /// <summary>
        /// Interlockデータ設定
        /// </summary>
        /// <param name="DbInInterlock">Interlock</param>
        public void SetInterlock(bool DbInInterlock)
        {
            DbInterlock = DbInInterlock;
            return;
        }

        /// <summary>
        /// ErrorLockoutデータ取得
        /// </summary>
        /// <returns>ErrorLockout</returns>
        public bool GetErrorLockout()
        {
            // Returns only the lockout flag. The error code must be read separately through
            // GetErrorCode, which this method never consults.
            return DbErrorLockout;
        }

        /// <summary>
        /// ErrorLockoutデータ設定
        /// </summary>
        /// <param name="DbInErrorLockout">ErrorLockout</param>
        public void SetErrorLockout(bool DbInErrorLockout)
        {
            // Changes only the lockout flag. DeErrorCode keeps its current value, so a caller
            // recording a lockout must also call SetErrorCode if it wants the code updated.
            DbErrorLockout = DbInErrorLockout;
            return;
        }

        /// <summary>
        /// PowerOnTimeElapsedデータ取得
        /// </summary>
        /// <returns>PowerOnTimeElapsed</returns>
        public bool GetPowerOnTimeElapsed()
        {
            // Returns only the flag. The time text is read through GetPowerOnTime, and the two may
            // have been set from different sources.
            return DbPowerOnTimeElapsed;
        }

        /// <summary>
        /// PowerOnTimeElapsedデータ設定
        /// </summary>
        /// <param name="DbInPowerOnTimeElapsed">PowerOnTimeElapsed</param>
        public void SetPowerOnTimeElapsed(bool DbInPowerOnTimeElapsed)
        {
            DbPowerOnTimeElapsed = DbInPowerOnTimeElapsed;
            return;
        }

        /// <summary>
        /// LoadOpenCloseCntExcessデータ取得
        /// </summary>
        /// <returns>LoadOpenCloseCntExcess</returns>
        public bool GetLoadOpenCloseCntExcess()
        {
            // Returns the stored flag as is. No threshold comparison against the count text
            // happens here.
            return DbLoadOpenCloseCntExcess;
        }

        /// <summary>
        /// LoadOpenCloseCntExcessデータ設定
        /// </summary>
        /// <param name="DbInLoadOpenCloseCntExcess">LoadOpenCloseCntExcess</param>
        public void SetLoadOpenCloseCntExcess(bool DbInLoadOpenCloseCntExcess)
        {
            DbLoadOpenCloseCntExcess = DbInLoadOpenCloseCntExcess;
            return;
        }

        /// <summary>
        /// STABLEデータ取得
        /// </summary>
        /// <returns>STABLE</returns>
        public bool GetSTABLE()
        {
            // Returns the top-level STABLE value only. The C1, C2 and C3 copies are read through
            // their own getters.
            return DbSTABLE;
        }

        /// <summary>
        /// STABLEデータ設定
        /// </summary>
        /// <param name="DbInSTABLE">STABLE</param>
        public void SetSTABLE(bool DbInSTABLE)
        {
            DbSTABLE = DbInSTABLE;
            return;
        }

        /// <summary>
        /// BottomBeamデータ取得
        /// </summary>
        /// <returns>BottomBeam</returns>
        public bool GetBottomBeam()
        {
            return DbBottomBeam;
        }

        /// <summary>
        /// BottomBeamデータ設定
        /// </summary>
        /// <param name="DbInBottomBeam">BottomBeam</param>
        public void SetBottomBeam(bool DbInBottomBeam)
        {
            DbBottomBeam = DbInBottomBeam;
            return;
        }

        /// <summary>
        /// TopBeamデータ取得
        /// </summary>
        /// <returns>TopBeam</returns>
        public bool GetTopBeam()
        {
            return DbTopBeam;
        }

        /// <summary>
        /// TopBeamデータ設定
        /// </summary>
        /// <param name="DbInTopBeam">TopBeam</param>
        public void SetTopBeam(bool DbInTopBeam)
        {
            DbTopBeam = DbInTopBeam;
            return;
        }

        /// <summary>
        /// Mutデータ取得
        /// </summary>
        /// <returns>Mut</returns>
        public bool GetMut()
        {
            // Returns DbMut only. It is separate from GetMutTurn, GetMutOvrd, GetMuteAInput and
            // GetMuteBInput, each of which reads its own member.
            return DbMut;
        }

        /// <summary>
        /// Mutデータ設定
        /// </summary>
        /// <param name="DbInMut">Mut</param>
        public void SetMut(bool DbInMut)
        {
            DbMut = DbInMut;
            return;
        }

        /// <summary>
        /// Ovrdデータ取得
        /// </summary>
        /// <returns>Ovrd</returns>
        public bool GetOvrd()
        {
            return DbOvrd;
        }

        /// <summary>
        /// Ovrdデータ設定
        /// </summary>
        /// <param name="DbInOvrd">Ovrd</param>
        public void SetOvrd(bool DbInOvrd)
        {
            DbOvrd = DbInOvrd;
            return;
        }

        /// <summary>
        /// MutOvrdデータ取得
        /// </summary>
        /// <returns>MutOvrd</returns>
        public bool GetMutOvrd()
        {
            // Returns the stored combined flag. It is not computed from GetMut() and GetOvrd(), so
            // it can disagree with them.
            return DbMutOvrd;
        }

        /// <summary>
        /// MutOvrdデータ設定
        /// </summary>
        /// <param name="DbInMutOvrd">MutOvrd</param>
        public void SetMutOvrd(bool DbInMutOvrd)
        {
            DbMutOvrd = DbInMutOvrd;
            return;
        }

        /// <summary>
        /// SeqError0データ取得
        /// </summary>
        /// <returns>SeqError0</returns>
        public bool GetSeqError0()
        {
            // Reads the first of the three numbered sequence-error flags. GetSeqError reads a
            // different field and is not affected by this one.
            return DbSeqError0;
        }

        /// <summary>
        /// SeqError0データ設定
        /// </summary>
        /// <param name="DbInSeqError0">SeqError0</param>
        public void SetSeqError0(bool DbInSeqError0)
        {
            // Sets only DbSeqError0. DbSeqError stays as it was, so a caller keeping both views
            // must also call SetSeqError.
            DbSeqError0 = DbInSeqError0;
            return;
        }

        /// <summary>
        /// SeqError1 データ取得
        /// </summary>
        /// <returns>SeqError1</returns>
        public bool GetSeqError1()
        {
            return DbSeqError1;
        }

        /// <summary>
        /// SeqError1データ設定
        /// </summary>
        /// <param name="DbInSeqError1">SeqError1</param>
        public void SetSeqError1(bool DbInSeqError1)
        {
            DbSeqError1 = DbInSeqError1;
            return;
        }

        /// <summary>
        /// SeqError2 データ取得
        /// </summary>
        /// <returns>SeqError2</returns>
        public bool GetSeqError2()
        {
            return DbSeqError2;
        }

        /// <summary>
        /// SeqError2データ設定
        /// </summary>
        /// <param name="DbInSeqError2">SeqError2</param>
        public void SetSeqError2(bool DbInSeqError2)
        {
            DbSeqError2 = DbInSeqError2;
            return;
        }

        /// <summary>
        /// ReceiveLightOnInfo データ取得
        /// </summary>
        /// <returns>ReceiveLightOnInfo</returns>
        public bool GetReceiveLightOnInfo()
        {
            return DbReceiveLightOnInfo;
        }

        /// <summary>
        /// ReceiveLightOnInfoデータ設定
        /// </summary>
        /// <param name="DbInReceiveLightOnInfo">ReceiveLightOnInfo</param>
        public void SetReceiveLightOnInfo(bool DbInReceiveLightOnInfo)
        {
            DbReceiveLightOnInfo = DbInReceiveLightOnInfo;
            return;
        }

        /// <summary>
        /// ResetTrigger データ取得
        /// </summary>
        /// <returns>ResetTrigger</returns>
        public bool GetResetTrigger()
        {
            // Returns the reset trigger only. The lockout reset trigger is read through
            // GetLockoutResetTrigger.
            return DbResetTrigger;
        }

        /// <summary>
        /// ResetTriggerデータ設定
        /// </summary>
        /// <param name="DbInResetTrigger">ResetTrigger</param>
        public void SetResetTrigger(bool DbInResetTrigger)
        {
            DbResetTrigger = DbInResetTrigger;
            return;
        }

        /// <summary>
        /// LockoutResetTrigger データ取得
        /// </summary>
        /// <returns>LockoutResetTrigger</returns>
        public bool GetLockoutResetTrigger()
        {
            return DbLockoutResetTrigger;
        }

        /// <summary>
        /// LockoutResetTriggerデータ設定
        /// </summary>
        /// <param name="DbInLockoutResetTrigger">LockoutResetTrigger</param>
        public void SetLockoutResetTrigger(bool DbInLockoutResetTrigger)
        {
            DbLockoutResetTrigger = DbInLockoutResetTrigger;
            return;
        }

        /// <summary>
        /// MutBeamInterrupted データ取得
        /// </summary>
        /// <returns>MutBeamInterrupted</returns>
        public bool GetMutBeamInterrupted()
        {
            return DbMutBeamInterrupted;
        }

        /// <summary>
        /// MutBeamInterruptedデータ設定
        /// </summary>
        /// <param name="DbInMutBeamInterrupted">MutBeamInterrupted</param>
        public void SetMutBeamInterrupted(bool DbInMutBeamInterrupted)
        {
            DbMutBeamInterrupted = DbInMutBeamInterrupted;
            return;
        }

        /// <summary>
        /// EmissionStop データ取得
        /// </summary>
        /// <returns>EmissionStop</returns>
        public bool GetEmissionStop()
        {
            // Returns the only emission-stop value the class holds, because there are no per-group
            // copies for it.
            return DbEmissionStop;
        }

        /// <summary>
        /// EmissionStopデータ設定
        /// </summary>
        /// <param name="DbInEmissionStop">EmissionStop</param>
        public void SetEmissionStop(bool DbInEmissionStop)
        {
            DbEmissionStop = DbInEmissionStop;
            return;
        }

        /// <summary>
        /// Noise データ取得
        /// </summary>
        /// <returns>Noise</returns>
        public bool GetNoise()
        {
            return DbNoise;
        }

        /// <summary>
        /// Noiseデータ設定
        /// </summary>
        /// <param name="DbInNoise">Noise</param>
        public void SetNoise(bool DbInNoise)
        {
            DbNoise = DbInNoise;
            return;
        }

        /// <summary>
        /// InterferenceOscillation データ取得
        /// </summary>
        /// <returns>InterferenceOscillation</returns>
        public bool GetInterferenceOscillation()
        {
            return DbInterferenceOscillation;
        }

        /// <summary>
        /// InterferenceOscillationデータ設定
        /// </summary>
        /// <param name="DbInInterferenceOscillation">InterferenceOscillation</param>
        public void SetInterferenceOscillation(bool DbInInterferenceOscillation)
        {
            DbInterferenceOscillation = DbInInterferenceOscillation;
            return;
        }

        /// <summary>
        /// LightIntensityDiagnosis データ取得
        /// </summary>
        /// <returns>LightIntensityDiagnosis</returns>
        public bool GetLightIntensityDiagnosis()
        {
            return DbLightIntensityDiagnosis;
        }

        /// <summary>
        /// LightIntensityDiagnosisデータ設定
        /// </summary>
        /// <param name="DbInLightIntensityDiagnosis">LightIntensityDiagnosis</param>
        public void SetLightIntensityDiagnosis(bool DbInLightIntensityDiagnosis)
        {
            DbLightIntensityDiagnosis = DbInLightIntensityDiagnosis;
            return;
        }

        /// <summary>
        /// WarningZoneInterrupted データ取得
        /// </summary>
        /// <returns>WarningZoneInterrupted</returns>
        public bool GetWarningZoneInterrupted()
        {
            return DbWarningZoneInterrupted;
        }

        /// <summary>
        /// WarningZoneInterruptedデータ設定
        /// </summary>
        /// <param name="DbInWarningZoneInterrupted">WarningZoneInterrupted</param>
        public void SetWarningZoneInterrupted(bool DbInWarningZoneInterrupted)
        {
            DbWarningZoneInterrupted = DbInWarningZoneInterrupted;
            return;
        }

        /// <summary>
        /// TeachIn データ取得
        /// </summary>
        /// <returns>TeachIn</returns>
        public bool GetTeachIn()
        {
            // Returns the teach-in flag only. Whether an error was recorded is read through
            // GetTeachInError, and the input state through GetTeachInInput.
            return DbTeachIn;
        }

        /// <summary>
        /// TeachInデータ設定
        /// </summary>
        /// <param name="DbInTeachIn">TeachIn</param>
        public void SetTeachIn(bool DbInTeachIn)
        {
            DbTeachIn = DbInTeachIn;
            return;
        }

        /// <summary>
        /// TeachInError データ取得
        /// </summary>
        /// <returns>TeachInError</returns>
        public bool GetTeachInError()
        {
            return DbTeachInError;
        }

        /// <summary>
        /// TeachInError データ設定
        /// </summary>
        /// <param name="DbInTeachInError">TeachInError</param>
        public void SetTeachInError(bool DbInTeachInError)
        {
            DbTeachInError = DbInTeachInError;
            return;
        }

        /// <summary>
        /// PreReset データ取得
        /// </summary>
        /// <returns>PreReset</returns>
        public bool GetPreReset()
        {
            return DbPreReset;
        }

        /// <summary>
        /// PreReset データ設定
        /// </summary>
        /// <param name="DbInPreReset">PreReset</param>
        public void SetPreReset(bool DbInPreReset)
        {
            DbPreReset = DbInPreReset;
            return;
        }

        /// <summary>
        /// PSDIStts データ取得
        /// </summary>
        /// <returns>PSDIStts</returns>
        public bool GetPSDIStts()
        {
            // Returns the stored PSDIStts flag, false until SetPSDIStts is called.
            return DbPSDIStts;
        }

        /// <summary>
        /// PSDIStts データ設定
        /// </summary>
        /// <param name="DbInPSDIStts">PSDIStts</param>
        public void SetPSDIStts(bool DbInPSDIStts)
        {
            DbPSDIStts = DbInPSDIStts;
            return;
        }

        /// <summary>
        /// BlankingBeamLightReception データ取得
        /// </summary>
        /// <returns>BlankingBeamLightReception</returns>
        public bool GetBlankingBeamLightReception()
        {
            return DbBlankingBeamLightReception;
        }

        /// <summary>
        /// BlankingBeamLightReception データ設定
        /// </summary>
        /// <param name="DbInBlankingBeamLightReception">BlankingBeamLightReception</param>
        public void SetBlankingBeamLightReception(bool DbInBlankingBeamLightReception)
        {
            DbBlankingBeamLightReception = DbInBlankingBeamLightReception;
            return;
        }

        /// <summary>
        /// FltBlankingLockoutDisabled データ取得
        /// </summary>
        /// <returns>FltBlankingLockoutDisabled</returns>
        public bool GetFltBlankingLockoutDisabled()
        {
            return DbFltBlankingLockoutDisabled;
        }

        /// <summary>
        /// FltBlankingLockoutDisabled データ設定
        /// </summary>
        /// <param name="DbInFltBlankingLockoutDisabled">FltBlankingLockoutDisabled</param>
        public void SetFltBlankingLockoutDisabled(bool DbInFltBlankingLockoutDisabled)
        {
            DbFltBlankingLockoutDisabled = DbInFltBlankingLockoutDisabled;
            return;
        }

        /// <summary>
        /// InfoTrigger データ取得
        /// </summary>
        /// <returns>InfoTrigger</returns>
        public bool GetInfoTrigger()
        {
            return DbInfoTrigger;
        }

        /// <summary>
        /// InfoTriggerデータ設定
        /// </summary>
        /// <param name="DbInInfoTrigger">InfoTrigger</param>
        public void SetInfoTrigger(bool DbInInfoTrigger)
        {
            DbInfoTrigger = DbInInfoTrigger;
            return;
        }

        /// <summary>
        /// SpecifiedBeam データ取得
        /// </summary>
        /// <returns>SpecifiedBeam</returns>
        public bool GetSpecifiedBeam()
        {
            return DbSpecifiedBeam;
        }

        /// <summary>
        /// SpecifiedBeamデータ設定
        /// </summary>
        /// <param name="DbInSpecifiedBeam">SpecifiedBeam</param>
        public void SetSpecifiedBeam(bool DbInSpecifiedBeam)
        {
            DbSpecifiedBeam = DbInSpecifiedBeam;
            return;
        }

        /// <summary>
        /// EndCapLampOutputデータ取得
        /// </summary>
        /// <returns>EndCapLampOutput</returns>
        public bool GetEndCapLampOutput()
        {
            // Returns the lamp-output flag, which is independent of the three colour flags.
            return DbEndCapLampOutput;
        }

        /// <summary>
        /// EndCapLampOutputデータ設定
        /// </summary>
        /// <param name="DbInEndCapLampOutput">EndCapLampOutput</param>
        public void SetEndCapLampOutput(bool DbInEndCapLampOutput)
        {
            DbEndCapLampOutput = DbInEndCapLampOutput;
            return;
        }

        /// <summary>
        /// EndCapLampRedデータ取得
        /// </summary>
        /// <returns>EndCapLampRed</returns>
        public bool GetEndCapLampRed()
        {
            // Returns only the red flag. Because the colour flags are not exclusive, a caller
            // deciding on a single colour must look at all three and choose its own rule when
            // several are true.
            return DbEndCapLampRed;
        }

        /// <summary>
        /// EndCapLampRedデータ設定
        /// </summary>
        /// <param name="DbInEndCapLampRed">EndCapLampRed</param>
        public void SetEndCapLampRed(bool DbInEndCapLampRed)
        {
            // Setting red does not clear orange or green, so a caller switching colour must clear
            // the previous colour itself.
            DbEndCapLampRed = DbInEndCapLampRed;
            return;
        }

        /// <summary>
        /// EndCapLampOrangeデータ取得
        /// </summary>
        /// <returns>EndCapLampOrange</returns>
        public bool GetEndCapLampOrange()
        {
            return DbEndCapLampOrange;
        }

        /// <summary>
        /// EndCapLampOrangeデータ設定
        /// </summary>
        /// <param name="DbInEndCapLampOrange">EndCapLampOrange</param>
        public void SetEndCapLampOrange(bool DbInEndCapLampOrange)
        {
            DbEndCapLampOrange = DbInEndCapLampOrange;
            return;
        }

        /// <summary>
        /// EndCapLampGreenデータ取得
        /// </summary>
        /// <returns>EndCapLampGreen</returns>
        public bool GetEndCapLampGreen()
        {
            return DbEndCapLampGreen;
        }

        /// <summary>
        /// EndCapLampGreenデータ設定
        /// </summary>
        /// <param name="DbInEndCapLampGreen">EndCapLampGreen</param>
        public void SetEndCapLampGreen(bool DbInEndCapLampGreen)
        {
            DbEndCapLampGreen = DbInEndCapLampGreen;
            return;
        }

        /// <summary>
        /// DbTeachingCheckデータ取得
        /// </summary>
        public bool GetTeachingCheck()
        {
            // Plain read of DbTeachingCheck, false until SetTeachingCheck is called.
            return DbTeachingCheck;
        }

        /// <summary>
        /// DbTeachingCheckデータ設定
        /// </summary>
        public void SetTeachingCheck(bool DbValue)
        {
            DbTeachingCheck = DbValue;
        }

        /// <summary>
        /// DbTeachingReflectデータ取得
        /// </summary>
        public bool GetTeachingReflect()
        {
            // Plain read of DbTeachingReflect. It is separate from DbTeachIn and DbTeachingCheck.
            return DbTeachingReflect;
        }

        /// <summary>
        /// DbTeachingReflectデータ設定
        /// </summary>
        public void SetTeachingReflect(bool DbValue)
        {
            DbTeachingReflect = DbValue;
        }

        /// <summary>
        /// DbIsRunDynamicMutデータ取得
        /// </summary>
        public bool GetIsRunDynamicMut()
        {
            // Plain read of DbIsRunDynamicMut. It is separate from the public
            // DbDynamicMutAreaReflect.
            return DbIsRunDynamicMut;
        }

        /// <summary>
        /// DbIsRunDynamicMutデータ設定
        /// </summary>
        public void SetIsRunDynamicMut(bool DbValue)
        {
            DbIsRunDynamicMut = DbValue;
        }

        /// <summary>
        /// DbDynamicMutAreaReflectデータ取得
        /// </summary>
        public bool GetDynamicMutAreaReflect()
        {
            // Returns the public field DbDynamicMutAreaReflect. It therefore reflects direct field
            // writes made by other code as well as calls to SetDynamicMutAreaReflect.
            return DbDynamicMutAreaReflect;
        }

        /// <summary>
        /// DbDynamicMutAreaReflectデータ設定
        /// </summary>
        public void SetDynamicMutAreaReflect(bool DbValue)
        {
            // Writes the same public field that other code can also assign directly, so the last
            // write by either route wins.
            DbDynamicMutAreaReflect = DbValue;
        }

        /// <summary>
        /// DbInterlockSeq0データ取得
        /// </summary>
        public bool GetInterlockSeq0()
        {
            // Returns the public field DbInterlockSeq0, including any direct field write.
            // DbInterlock is not consulted.
            return DbInterlockSeq0;
        }

        /// <summary>
        /// DbInterlockSeq0データ設定
        /// </summary>
        public void SetInterlockSeq0(bool DbValue)
        {
            DbInterlockSeq0 = DbValue;
        }

        /// <summary>
        /// DbInterlockSeq1データ取得
        /// </summary>
        public bool GetInterlockSeq1()
        {
            return DbInterlockSeq1;
        }

        /// <summary>
        /// DbInterlockSeq1データ設定
        /// </summary>
        public void SetInterlockSeq1(bool DbValue)
        {
            DbInterlockSeq1 = DbValue;
        }

        /// <summary>
        /// DbInterlockSeq2データ取得
        /// </summary>
        public bool GetInterlockSeq2()
        {
            return DbInterlockSeq2;
        }

        /// <summary>
        /// DbInterlockSeq2データ設定
        /// </summary>
        public void SetInterlockSeq2(bool DbValue)
        {
            DbInterlockSeq2 = DbValue;
        }

        /// <summary>
        /// DbSeqErrorデータ取得
        /// </summary>
        public bool GetSeqError()
        {
            // Returns the public DbSeqError field. Its value is never derived from the three
            // numbered sequence-error flags.
            return DbSeqError;
        }

        /// <summary>
        /// DbSeqErrorデータ設定
        /// </summary>
        public void SetSeqError(bool DbValue)
        {
            DbSeqError = DbValue;
        }

        /// <summary>
        /// DbMutTurnデータ取得
        /// </summary>
        public bool GetMutTurn()
        {
            // Returns the public DbMutTurn field. GetMut reads a different field.
            return DbMutTurn;
        }

        /// <summary>
        /// DbMutTurnデータ設定
        /// </summary>
        public void SetMutTurn(bool DbValue)
        {
            DbMutTurn = DbValue;
        }

        /// <summary>
        /// DbOvrdTurnデータ取得
        /// </summary>
        public bool GetOvrdTurn()
        {
            // Returns the public DbOvrdTurn field. GetOvrd and GetOvrdInput read different fields.
            return DbOvrdTurn;
        }

        /// <summary>
        /// DbOvrdTurnデータ設定
        /// </summary>
        public void SetOvrdTurn(bool DbValue)
        {
            DbOvrdTurn = DbValue;
        }

        /// <summary>
        /// ResetInput データ取得
        /// </summary>
        /// <returns>ResetInput</returns>
        public bool GetResetInput()
        {
            // Returns the reset input flag. It is independent of GetResetTrigger and
            // GetLockoutResetTrigger.
            return DbResetInput;
        }

        /// <summary>
        /// ResetInputデータ設定
        /// </summary>
        /// <param name="DbInResetInput">ResetInput</param>
        public void SetResetInput(bool DbInResetInput)
        {
            DbResetInput = DbInResetInput;
            return;
        }

        /// <summary>
        /// MuteBInput データ取得
        /// </summary>
        /// <returns>MuteBInput</returns>
        public bool GetMuteBInput()
        {
            return DbMuteBInput;
        }

        /// <summary>
        /// MuteBInputデータ設定
        /// </summary>
        /// <param name="DbInMuteBInput">MuteBInput</param>
        public void SetMuteBInput(bool DbInMuteBInput)
        {
            DbMuteBInput = DbInMuteBInput;
            return;
        }

        /// <summary>
        /// TESTInput データ取得
        /// </summary>
        /// <returns>TESTInput</returns>
        public bool GetTESTInput()
        {
            return DbTESTInput;
        }

        /// <summary>
        /// TESTInputデータ設定
        /// </summary>
        /// <param name="DbInTESTInput">TESTInput</param>
        public void SetTESTInput(bool DbInTESTInput)
        {
            DbTESTInput = DbInTESTInput;
            return;
        }

        /// <summary>
        /// EDMInput データ取得
        /// </summary>
        /// <returns>EDMInput</returns>
        public bool GetEDMInput()
        {
            return DbEDMInput;
        }

        /// <summary>
        /// EDMInputデータ設定
        /// </summary>
        /// <param name="DbInEDMInput">EDMInput</param>
        public void SetEDMInput(bool DbInEDMInput)
        {
            DbEDMInput = DbInEDMInput;
            return;
        }

        /// <summary>
        /// MuteAInput データ取得
        /// </summary>
        /// <returns>MuteAInput</returns>
        public bool GetMuteAInput()
        {
            return DbMuteAInput;
        }

        /// <summary>
        /// MuteAInputデータ設定
        /// </summary>
        /// <param name="DbInMuteAInput">MuteAInput</param>
        public void SetMuteAInput(bool DbInMuteAInput)
        {
            DbMuteAInput = DbInMuteAInput;
            return;
        }

        /// <summary>
        /// OvrdInput データ取得
        /// </summary>
        /// <returns>OvrdInput</returns>
        public bool GetOvrdInput()
        {
            // Returns the override input flag. It is separate from the override status read by
            // GetOvrd.
            return DbOvrdInput;
        }

        /// <summary>
        /// OvrdInputデータ設定
        /// </summary>
        /// <param name="DbInOvrdInput">OvrdInput</param>
        public void SetOvrdInput(bool DbInOvrdInput)
        {
            DbOvrdInput = DbInOvrdInput;
            return;
        }

        /// <summary>
        /// TeachInInput データ取得
        /// </summary>
        /// <returns>TeachInInput</returns>
        public bool GetTeachInInput()
        {
            return DbTeachInInput;
        }

        /// <summary>
        /// TeachInInputデータ設定
        /// </summary>
        /// <param name="DbInTeachInInput">TeachInInput</param>
        public void SetTeachInInput(bool DbInTeachInInput)
        {
            DbTeachInInput = DbInTeachInInput;
            return;
        }

        /// <summary>
        /// BlankingSetting データ取得
        /// </summary>
        ///  <returns>BlankingSetting</returns>
        public bool GetBlankingSetting()
        {
            // Returns the single blanking flag. The int blanking settings are read through
            // GetCpuABlankingSetting and GetCpuBBlankingSetting.
            return DbBlankingSetting;
        }

        /// <summary>
        /// BlankingSettingデータ設定
        /// </summary>
        /// <param name="DbValue">BlankingSetting</param>
        public void SetBlankingSetting(bool DbValue)
        {
            DbBlankingSetting = DbValue;
        }

        /// <summary>
        /// C1_OSSD データ取得
        /// </summary>
        /// <returns>C1_OSSD</returns>
        public bool GetC1_OSSD()
        {
            // Returns the C1 copy only. For example, if only SetOSSD(true) has been called, this
            // still returns false.
            return DbC1_OSSD;
        }

        /// <summary>
        /// C1_OSSD データ設定
        /// </summary>
        /// <param name="DbInC1_OSSD">C1_OSSD</param>
        public void SetC1_OSSD(bool DbInC1_OSSD)
        {
            // Stores the C1 value only. The top-level DbOSSD and the C2 and C3 copies keep their
            // current values.
            DbC1_OSSD = DbInC1_OSSD;
            return;
        }

        /// <summary>
        /// C1_ReceiveLightOnInfo データ取得
        /// </summary>
        /// <returns>C1_ReceiveLightOnInfo</returns>
        public bool GetC1_ReceiveLightOnInfo()
        {
            return DbC1_ReceiveLightOnInfo;
        }

        /// <summary>
        /// C1_ReceiveLightOnInfo データ設定
        /// </summary>
        /// <param name="DbInC1_ReceiveLightOnInfo">C1_ReceiveLightOnInfo</param>
        public void SetC1_ReceiveLightOnInfo(bool DbInC1_ReceiveLightOnInfo)
        {
            DbC1_ReceiveLightOnInfo = DbInC1_ReceiveLightOnInfo;
            return;
        }

        /// <summary>
        /// C1_SpecifiedBeam データ取得
        /// </summary>
        /// <returns>C1_SpecifiedBeam</returns>
        public bool GetC1_SpecifiedBeam()
        {
            return DbC1_SpecifiedBeam;
        }

        /// <summary>
        /// C1_SpecifiedBeam データ設定
        /// </summary>
        /// <param name="DbInC1_SpecifiedBeam">C1_SpecifiedBeam</param>
        public void SetC1_SpecifiedBeam(bool DbInC1_SpecifiedBeam)
        {
            DbC1_SpecifiedBeam = DbInC1_SpecifiedBeam;
            return;
        }

        /// <summary>
        /// C1_PowerOnTimeElapsed データ取得
        /// </summary>
        /// <returns>C1_PowerOnTimeElapsed</returns>
        public bool GetC1_PowerOnTimeElapsed()
        {
            return DbC1_PowerOnTimeElapsed;
        }

        /// <summary>
        /// C1_PowerOnTimeElapsed データ設定
        /// </summary>
        /// <param name="DbInC1_PowerOnTimeElapsed">C1_PowerOnTimeElapsed</param>
        public void SetC1_PowerOnTimeElapsed(bool DbInC1_PowerOnTimeElapsed)
        {
            DbC1_PowerOnTimeElapsed = DbInC1_PowerOnTimeElapsed;
            return;
        }

        /// <summary>
        /// C1_LightIntensityDiagnosis データ取得
        /// </summary>
        /// <returns>C1_LightIntensityDiagnosis</returns>
        public bool GetC1_LightIntensityDiagnosis()
        {
            return DbC1_LightIntensityDiagnosis;
        }

        /// <summary>
        /// C1_LightIntensityDiagnosis データ設定
        /// </summary>
        /// <param name="DbInC1_LightIntensityDiagnosis">C1_LightIntensityDiagnosis</param>
        public void SetC1_LightIntensityDiagnosis(bool DbInC1_LightIntensityDiagnosis)
        {
            DbC1_LightIntensityDiagnosis = DbInC1_LightIntensityDiagnosis;
            return;
        }

        /// <summary>
        /// C1_STABLE データ取得
        /// </summary>
        /// <returns>C1_STABLE</returns>
        public bool GetC1_STABLE()
        {
            return DbC1_STABLE;
        }

        /// <summary>
        /// C1_STABLE データ設定
        /// </summary>
        /// <param name="DbInC1_STABLE">C1_STABLE</param>
        public void SetC1_STABLE(bool DbInC1_STABLE)
        {
            DbC1_STABLE = DbInC1_STABLE;
            return;
        }

        /// <summary>
        /// C1_BottomBeam データ取得
        /// </summary>
        /// <returns>C1_BottomBeam</returns>
        public bool GetC1_BottomBeam()
        {
            return DbC1_BottomBeam;
        }

        /// <summary>
        /// C1_BottomBeam データ設定
        /// </summary>
        /// <param name="DbInC1_BottomBeam">C1_BottomBeam</param>
        public void SetC1_BottomBeam(bool DbInC1_BottomBeam)
        {
            DbC1_BottomBeam = DbInC1_BottomBeam;
            return;
        }

        /// <summary>
        /// C1_TopBeam データ取得
        /// </summary>
        /// <returns>C1_TopBeam</returns>
        public bool GetC1_TopBeam()
        {
            return DbC1_TopBeam;
        }

        /// <summary>
        /// C1_TopBeam データ設定
        /// </summary>
        /// <param name="DbInC1_TopBeam">C1_TopBeam</param>
        public void SetC1_TopBeam(bool DbInC1_TopBeam)
        {
            DbC1_TopBeam = DbInC1_TopBeam;
            return;
        }

        /// <summary>
        /// C2_OSSD データ取得
        /// </summary>
        /// <returns>C2_OSSD</returns>
        public bool GetC2_OSSD()
        {
            // Returns the C2 copy only, independent of the C1 and C3 OSSD values.
            return DbC2_OSSD;
        }

        /// <summary>
        /// C2_OSSD データ設定
        /// </summary>
        /// <param name="DbInC2_OSSD">C2_OSSD</param>
        public void SetC2_OSSD(bool DbInC2_OSSD)
        {
            DbC2_OSSD = DbInC2_OSSD;
            return;
        }

        /// <summary>
        /// C2_ReceiveLightOnInfo データ取得
        /// </summary>
        /// <returns>C2_ReceiveLightOnInfo</returns>
        public bool GetC2_ReceiveLightOnInfo()
        {
            return DbC2_ReceiveLightOnInfo;
        }

        /// <summary>
        /// C2_ReceiveLightOnInfo データ設定
        /// </summary>
        /// <param name="DbInC2_ReceiveLightOnInfo">C2_ReceiveLightOnInfo</param>
        public void SetC2_ReceiveLightOnInfo(bool DbInC2_ReceiveLightOnInfo)
        {
            DbC2_ReceiveLightOnInfo = DbInC2_ReceiveLightOnInfo;
            return;
        }

        /// <summary>
        /// C2_SpecifiedBeam データ取得
        /// </summary>
        /// <returns>C2_SpecifiedBeam</returns>
        public bool GetC2_SpecifiedBeam()
        {
            return DbC2_SpecifiedBeam;
        }

        /// <summary>
        /// C2_SpecifiedBeam データ設定
        /// </summary>
        /// <param name="DbInC2_SpecifiedBeam">C2_SpecifiedBeam</param>
        public void SetC2_SpecifiedBeam(bool DbInC2_SpecifiedBeam)
        {
            DbC2_SpecifiedBeam = DbInC2_SpecifiedBeam;
            return;
        }

        /// <summary>
        /// C2_PowerOnTimeElapsed データ取得
        /// </summary>
        /// <returns>C2_PowerOnTimeElapsed</returns>
        public bool GetC2_PowerOnTimeElapsed()
        {
            return DbC2_PowerOnTimeElapsed;
        }

        /// <summary>
        /// C2_PowerOnTimeElapsed データ設定
        /// </summary>
        /// <param name="DbInC2_PowerOnTimeElapsed">C2_PowerOnTimeElapsed</param>
        public void SetC2_PowerOnTimeElapsed(bool DbInC2_PowerOnTimeElapsed)
        {
            DbC2_PowerOnTimeElapsed = DbInC2_PowerOnTimeElapsed;
            return;
        }

        /// <summary>
        /// C2_LightIntensityDiagnosis データ取得
        /// </summary>
        /// <returns>C2_LightIntensityDiagnosis</returns>
        public bool GetC2_LightIntensityDiagnosis()
        {
            return DbC2_LightIntensityDiagnosis;
        }

        /// <summary>
        /// C2_LightIntensityDiagnosis データ設定
        /// </summary>
        /// <param name="DbInC2_LightIntensityDiagnosis">C2_LightIntensityDiagnosis</param>
        public void SetC2_LightIntensityDiagnosis(bool DbInC2_LightIntensityDiagnosis)
        {
            DbC2_LightIntensityDiagnosis = DbInC2_LightIntensityDiagnosis;
            return;
        }

        /// <summary>
        /// C2_STABLE データ取得
        /// </summary>
        /// <returns>C2_STABLE</returns>
        public bool GetC2_STABLE()
        {
            return DbC2_STABLE;
        }

        /// <summary>
        /// C2_STABLE データ設定
        /// </summary>
        /// <param name="DbInC2_STABLE">C2_STABLE</param>
        public void SetC2_STABLE(bool DbInC2_STABLE)
        {
            DbC2_STABLE = DbInC2_STABLE;
            return;
        }

        /// <summary>
        /// C2_BottomBeam データ取得
        /// </summary>
        /// <returns>C2_BottomBeam</returns>
        public bool GetC2_BottomBeam()
        {
            return DbC2_BottomBeam;
        }

        /// <summary>
        /// C2_BottomBeam データ設定
        /// </summary>
        /// <param name="DbInC2_BottomBeam">C2_BottomBeam</param>
        public void SetC2_BottomBeam(bool DbInC2_BottomBeam)
        {
            DbC2_BottomBeam = DbInC2_BottomBeam;
            return;
        }

        /// <summary>
        /// C2_TopBeam データ取得
        /// </summary>
        /// <returns>C2_TopBeam</returns>
        public bool GetC2_TopBeam()
        {
            return DbC2_TopBeam;
        }

        /// <summary>
        /// C2_TopBeam データ設定
        /// </summary>
        /// <param name="DbInC2_TopBeam">C2_TopBeam</param>
        public void SetC2_TopBeam(bool DbInC2_TopBeam)
        {
            DbC2_TopBeam = DbInC2_TopBeam;
            return;
        }

        /// <summary>
        /// C3_OSSD データ取得
        /// </summary>
        /// <returns>C3_OSSD</returns>
        public bool GetC3_OSSD()
        {
            // Returns the C3 copy only. If all three copies are wanted together, the caller must
            // call the three getters one after another, and nothing makes those reads atomic.
            return DbC3_OSSD;
        }

        /// <summary>
        /// C3_OSSD データ設定
        /// </summary>
        /// <param name="DbInC3_OSSD">C3_OSSD</param>
        public void SetC3_OSSD(bool DbInC3_OSSD)
        {
            DbC3_OSSD = DbInC3_OSSD;
            return;
        }

        /// <summary>
        /// C3_ReceiveLightOnInfo データ取得
        /// </summary>
        /// <returns>C3_ReceiveLightOnInfo</returns>
        public bool GetC3_ReceiveLightOnInfo()
        {
            return DbC3_ReceiveLightOnInfo;
        }

        /// <summary>
        /// C3_ReceiveLightOnInfo データ設定
        /// </summary>
        /// <param name="DbInC3_ReceiveLightOnInfo">C3_ReceiveLightOnInfo</param>
        public void SetC3_ReceiveLightOnInfo(bool DbInC3_ReceiveLightOnInfo)
        {
            DbC3_ReceiveLightOnInfo = DbInC3_ReceiveLightOnInfo;
            return;
        }

        /// <summary>
        /// C3_SpecifiedBeam データ取得
        /// </summary>
        /// <returns>C3_SpecifiedBeam</returns>
        public bool GetC3_SpecifiedBeam()
        {
            return DbC3_SpecifiedBeam;
        }

        /// <summary>
        /// C3_SpecifiedBeam データ設定
        /// </summary>
        /// <param name="DbInC3_SpecifiedBeam">C3_SpecifiedBeam</param>
        public void SetC3_SpecifiedBeam(bool DbInC3_SpecifiedBeam)
        {
            DbC3_SpecifiedBeam = DbInC3_SpecifiedBeam;
            return;
        }

        /// <summary>
        /// C3_PowerOnTimeElapsed データ取得
        /// </summary>
        /// <returns>C3_PowerOnTimeElapsed</returns>
        public bool GetC3_PowerOnTimeElapsed()
        {
            return DbC3_PowerOnTimeElapsed;
        }

        /// <summary>
        /// C3_PowerOnTimeElapsed データ設定
        /// </summary>
        /// <param name="DbInC3_PowerOnTimeElapsed">C3_PowerOnTimeElapsed</param>
        public void SetC3_PowerOnTimeElapsed(bool DbInC3_PowerOnTimeElapsed)
        {
            DbC3_PowerOnTimeElapsed = DbInC3_PowerOnTimeElapsed;
            return;
        }

        /// <summary>
        /// C3_LightIntensityDiagnosis データ取得
        /// </summary>
        /// <returns>C3_LightIntensityDiagnosis</returns>
        public bool GetC3_LightIntensityDiagnosis()
        {
            return DbC3_LightIntensityDiagnosis;
        }

        /// <summary>
        /// C3_LightIntensityDiagnosis データ設定
        /// </summary>
        /// <param name="DbInC3_LightIntensityDiagnosis">C3_LightIntensityDiagnosis</param>
        public void SetC3_LightIntensityDiagnosis(bool DbInC3_LightIntensityDiagnosis)
        {
            DbC3_LightIntensityDiagnosis = DbInC3_LightIntensityDiagnosis;
            return;
        }

        /// <summary>
        /// C3_STABLE データ取得
        /// </summary>
        /// <returns>C3_STABLE</returns>
        public bool GetC3_STABLE()
        {
            return DbC3_STABLE;
        }

        /// <summary>
        /// C3_STABLE データ設定
        /// </summary>
        /// <param name="DbInC3_STABLE">C3_STABLE</param>
        public void SetC3_STABLE(bool DbInC3_STABLE)
        {
            DbC3_STABLE = DbInC3_STABLE;
            return;
        }

        /// <summary>
        /// C3_BottomBeam データ取得
        /// </summary>
        /// <returns>C3_BottomBeam</returns>
        public bool GetC3_BottomBeam()
        {
            return DbC3_BottomBeam;
        }

        /// <summary>
        /// C3_BottomBeam データ設定
        /// </summary>
        /// <param name="DbInC3_BottomBeam">C3_BottomBeam</param>
        public void SetC3_BottomBeam(bool DbInC3_BottomBeam)
        {
            DbC3_BottomBeam = DbInC3_BottomBeam;
            return;
        }

        /// <summary>
        /// C3_TopBeam データ取得
        /// </summary>
        /// <returns>C3_TopBeam</returns>
        public bool GetC3_TopBeam()
        {
            return DbC3_TopBeam;
        }

        /// <summary>
        /// C3_TopBeam データ設定
        /// </summary>
        /// <param name="DbInC3_TopBeam">C3_TopBeam</param>
        public void SetC3_TopBeam(bool DbInC3_TopBeam)
        {
            DbC3_TopBeam = DbInC3_TopBeam;
            return;
        }

        /// <summary>
        /// C1_BlankingBeamLightReception データ取得
        /// </summary>
        /// <returns>C1_BlankingBeamLightReception</returns>
        public bool GetC1_BlankingBeamLightReception()
        {
            // Returns the C1 copy of the blanking-beam flag. It is not derived from
            // DbBlankingSetting or from the CpuA or CpuB blanking ints.
            return DbC1_BlankingBeamLightReception;
        }

        /// <summary>
        /// C1_BlankingBeamLightReception データ設定
        /// </summary>
        /// <param name="DbInC1_BlankingBeamLightReception">C1_BlankingBeamLightReception</param>
        public void SetC1_BlankingBeamLightReception(bool DbInC1_BlankingBeamLightReception)
        {
            DbC1_BlankingBeamLightReception = DbInC1_BlankingBeamLightReception;
            return;
        }

        /// <summary>
        /// C1_Noise データ取得
        /// </summary>
        /// <returns>C1_Noise</returns>
        public bool GetC1_Noise()
        {
            return DbC1_Noise;
        }

        /// <summary>
        /// C1_Noise データ設定
        /// </summary>
        /// <param name="DbInC1_Noise">C1_Noise</param>
        public void SetC1_Noise(bool DbInC1_Noise)
        {
            DbC1_Noise = DbInC1_Noise;
            return;
        }

        /// <summary>
        /// C1_InterferenceOscillation データ取得
        /// </summary>
        /// <returns>C1_InterferenceOscillation</returns>
        public bool GetC1_InterferenceOscillation()
        {
            return DbC1_InterferenceOscillation;
        }

        /// <summary>
        /// C1_InterferenceOscillation データ設定
        /// </summary>
        /// <param name="DbInC1_InterferenceOscillation">C1_InterferenceOscillation</param>
        public void SetC1_InterferenceOscillation(bool DbInC1_InterferenceOscillation)
        {
            DbC1_InterferenceOscillation = DbInC1_InterferenceOscillation;
            return;
        }

        /// <summary>
        /// C1_EndCapLampRed データ取得
        /// </summary>
        /// <returns>C1_EndCapLampRed</returns>
        public bool GetC1_EndCapLampRed()
        {
            return DbC1_EndCapLampRed;
        }

        /// <summary>
        /// C1_EndCapLampRed データ設定
        /// </summary>
        /// <param name="DbInC1_EndCapLampRed">C1_EndCapLampRed</param>
        public void SetC1_EndCapLampRed(bool DbInC1_EndCapLampRed)
        {
            // Sets only the C1 red flag. The C1 orange and green flags and the top-level red flag
            // stay unchanged.
            DbC1_EndCapLampRed = DbInC1_EndCapLampRed;
            return;
        }

        /// <summary>
        /// C1_EndCapLampOrange データ取得
        /// </summary>
        /// <returns>C1_EndCapLampOrange</returns>
        public bool GetC1_EndCapLampOrange()
        {
            return DbC1_EndCapLampOrange;
        }

        /// <summary>
        /// C1_EndCapLampOrange データ設定
        /// </summary>
        /// <param name="DbInC1_EndCapLampOrange">C1_EndCapLampOrange</param>
        public void SetC1_EndCapLampOrange(bool DbInC1_EndCapLampOrange)
        {
            DbC1_EndCapLampOrange = DbInC1_EndCapLampOrange;
            return;
        }

        /// <summary>
        /// C1_EndCapLampGreen データ取得
        /// </summary>
        /// <returns>C1_EndCapLampGreen</returns>
        public bool GetC1_EndCapLampGreen()
        {
            return DbC1_EndCapLampGreen;
        }

        /// <summary>
        /// C1_EndCapLampGreen データ設定
        /// </summary>
        /// <param name="DbInC1_EndCapLampGreen">C1_EndCapLampGreen</param>
        public void SetC1_EndCapLampGreen(bool DbInC1_EndCapLampGreen)
        {
            DbC1_EndCapLampGreen = DbInC1_EndCapLampGreen;
            return;
        }

        /// <summary>
        /// C1_WarningZoneInterrupted データ取得
        /// </summary>
        /// <returns>C1_WarningZoneInterrupted</returns>
        public bool GetC1_WarningZoneInterrupted()
        {
            return DbC1_WarningZoneInterrupted;
        }

        /// <summary>
        /// C1_WarningZoneInterrupted データ設定
        /// </summary>
        /// <param name="DbInC1_WarningZoneInterrupted">C1_WarningZoneInterrupted</param>
        public void SetC1_WarningZoneInterrupted(bool DbInC1_WarningZoneInterrupted)
        {
            DbC1_WarningZoneInterrupted = DbInC1_WarningZoneInterrupted;
            return;
        }

        /// <summary>
        /// C1_MutBeamInterrupted データ取得
        /// </summary>
        /// <returns>C1_MutBeamInterrupted</returns>
        public bool GetC1_MutBeamInterrupted()
        {
            return DbC1_MutBeamInterrupted;
        }

        /// <summary>
        /// C1_MutBeamInterrupted データ設定
        /// </summary>
        /// <param name="DbInC1_MutBeamInterrupted">C1_MutBeamInterrupted</param>
        public void SetC1_MutBeamInterrupted(bool DbInC1_MutBeamInterrupted)
        {
            // Sets only the C1 copy. DbMutBeamInterrupted and the C2 and C3 copies must be set
            // with their own calls.
            DbC1_MutBeamInterrupted = DbInC1_MutBeamInterrupted;
            return;
        }

        /// <summary>
        /// C2_BlankingBeamLightReception データ取得
        /// </summary>
        /// <returns>C2_BlankingBeamLightReception</returns>
        public bool GetC2_BlankingBeamLightReception()
        {
            return DbC2_BlankingBeamLightReception;
        }

        /// <summary>
        /// C2_BlankingBeamLightReception データ設定
        /// </summary>
        /// <param name="DbInC2_BlankingBeamLightReception">C2_BlankingBeamLightReception</param>
        public void SetC2_BlankingBeamLightReception(bool DbInC2_BlankingBeamLightReception)
        {
            DbC2_BlankingBeamLightReception = DbInC2_BlankingBeamLightReception;
            return;
        }

        /// <summary>
        /// C2_Noise データ取得
        /// </summary>
        /// <returns>C2_Noise</returns>
        public bool GetC2_Noise()
        {
            return DbC2_Noise;
        }

        /// <summary>
        /// C2_Noise データ設定
        /// </summary>
        /// <param name="DbInC2_Noise">C2_Noise</param>
        public void SetC2_Noise(bool DbInC2_Noise)
        {
            DbC2_Noise = DbInC2_Noise;
            return;
        }

        /// <summary>
        /// C2_InterferenceOscillation データ取得
        /// </summary>
        /// <returns>C2_InterferenceOscillation</returns>
        public bool GetC2_InterferenceOscillation()
        {
            return DbC2_InterferenceOscillation;
        }

        /// <summary>
        /// C2_InterferenceOscillation データ設定
        /// </summary>
        /// <param name="DbInC2_InterferenceOscillation">C2_InterferenceOscillation</param>
        public void SetC2_InterferenceOscillation(bool DbInC2_InterferenceOscillation)
        {
            DbC2_InterferenceOscillation = DbInC2_InterferenceOscillation;
            return;
        }

        /// <summary>
        /// C2_EndCapLampRed データ取得
        /// </summary>
        /// <returns>C2_EndCapLampRed</returns>
        public bool GetC2_EndCapLampRed()
        {
            return DbC2_EndCapLampRed;
        }

        /// <summary>
        /// C2_EndCapLampRed データ設定
        /// </summary>
        /// <param name="DbInC2_EndCapLampRed">C2_EndCapLampRed</param>
        public void SetC2_EndCapLampRed(bool DbInC2_EndCapLampRed)
        {
            DbC2_EndCapLampRed = DbInC2_EndCapLampRed;
            return;
        }

        /// <summary>
        /// C2_EndCapLampOrange データ取得
        /// </summary>
        /// <returns>C2_EndCapLampOrange</returns>
        public bool GetC2_EndCapLampOrange()
        {
            return DbC2_EndCapLampOrange;
        }

        /// <summary>
        /// C2_EndCapLampOrange データ設定
        /// </summary>
        /// <param name="DbInC2_EndCapLampOrange">C2_EndCapLampOrange</param>
        public void SetC2_EndCapLampOrange(bool DbInC2_EndCapLampOrange)
        {
            DbC2_EndCapLampOrange = DbInC2_EndCapLampOrange;
            return;
        }

        /// <summary>
        /// C2_EndCapLampGreen データ取得
        /// </summary>
        /// <returns>C2_EndCapLampGreen</returns>
        public bool GetC2_EndCapLampGreen()
        {
            return DbC2_EndCapLampGreen;
        }

        /// <summary>
        /// C2_EndCapLampGreen データ設定
        /// </summary>
        /// <param name="DbInC2_EndCapLampGreen">C2_EndCapLampGreen</param>
        public void SetC2_EndCapLampGreen(bool DbInC2_EndCapLampGreen)
        {
            DbC2_EndCapLampGreen = DbInC2_EndCapLampGreen;
            return;
        }

        /// <summary>
        /// C2_WarningZoneInterrupted データ取得
        /// </summary>
        /// <returns>C2_WarningZoneInterrupted</returns>
        public bool GetC2_WarningZoneInterrupted()
        {
            return DbC2_WarningZoneInterrupted;
        }

        /// <summary>
        /// C2_WarningZoneInterrupted データ設定
        /// </summary>
        /// <param name="DbInC2_WarningZoneInterrupted">C2_WarningZoneInterrupted</param>
        public void SetC2_WarningZoneInterrupted(bool DbInC2_WarningZoneInterrupted)
        {
            DbC2_WarningZoneInterrupted = DbInC2_WarningZoneInterrupted;
            return;
        }

        /// <summary>
        /// C2_MutBeamInterrupted データ取得
        /// </summary>
        /// <returns>C2_MutBeamInterrupted</returns>
        public bool GetC2_MutBeamInterrupted()
        {
            return DbC2_MutBeamInterrupted;
        }

        /// <summary>
        /// C2_MutBeamInterrupted データ設定
        /// </summary>
        /// <param name="DbInC2_MutBeamInterrupted">C2_MutBeamInterrupted</param>
        public void SetC2_MutBeamInterrupted(bool DbInC2_MutBeamInterrupted)
        {
            DbC2_MutBeamInterrupted = DbInC2_MutBeamInterrupted;
            return;
        }

        /// <summary>
        /// C3_BlankingBeamLightReception データ取得
        /// </summary>
        /// <returns>C3_BlankingBeamLightReception</returns>
        public bool GetC3_BlankingBeamLightReception()
        {
            return DbC3_BlankingBeamLightReception;
        }

        /// <summary>
        /// C3_BlankingBeamLightReception データ設定
        /// </summary>
        /// <param name="DbInC3_BlankingBeamLightReception">C3_BlankingBeamLightReception</param>
        public void SetC3_BlankingBeamLightReception(bool DbInC3_BlankingBeamLightReception)
        {
            DbC3_BlankingBeamLightReception = DbInC3_BlankingBeamLightReception;
            return;
        }

        /// <summary>
        /// C3_Noise データ取得
        /// </summary>
        /// <returns>C3_Noise</returns>
        public bool GetC3_Noise()
        {
            return DbC3_Noise;
        }

        /// <summary>
        /// C3_Noise データ設定
        /// </summary>
        /// <param name="DbInC3_Noise">C3_Noise</param>
        public void SetC3_Noise(bool DbInC3_Noise)
        {
            DbC3_Noise = DbInC3_Noise;
            return;
        }

        /// <summary>
        /// C3_InterferenceOscillation データ取得
        /// </summary>
        /// <returns>C3_InterferenceOscillation</returns>
        public bool GetC3_InterferenceOscillation()
        {
            return DbC3_InterferenceOscillation;
        }

        /// <summary>
        /// C3_InterferenceOscillation データ設定
        /// </summary>
        /// <param name="DbInC3_InterferenceOscillation">C3_InterferenceOscillation</param>
        public void SetC3_InterferenceOscillation(bool DbInC3_InterferenceOscillation)
        {
            DbC3_InterferenceOscillation = DbInC3_InterferenceOscillation;
            return;
        }

        /// <summary>
        /// C3_EndCapLampRed データ取得
        /// </summary>
        /// <returns>C3_EndCapLampRed</returns>
        public bool GetC3_EndCapLampRed()
        {
            return DbC3_EndCapLampRed;
        }

        /// <summary>
        /// C3_EndCapLampRed データ設定
        /// </summary>
        /// <param name="DbInC3_EndCapLampRed">C3_EndCapLampRed</param>
        public void SetC3_EndCapLampRed(bool DbInC3_EndCapLampRed)
        {
            DbC3_EndCapLampRed = DbInC3_EndCapLampRed;
            return;
        }

        /// <summary>
        /// C3_EndCapLampOrange データ取得
        /// </summary>
        /// <returns>C3_EndCapLampOrange</returns>
        public bool GetC3_EndCapLampOrange()
        {
            return DbC3_EndCapLampOrange;
        }

        /// <summary>
        /// C3_EndCapLampOrange データ設定
        /// </summary>
        /// <param name="DbInC3_EndCapLampOrange">C3_EndCapLampOrange</param>
        public void SetC3_EndCapLampOrange(bool DbInC3_EndCapLampOrange)
        {
            DbC3_EndCapLampOrange = DbInC3_EndCapLampOrange;
            return;
        }

        /// <summary>
        /// C3_EndCapLampGreen データ取得
        /// </summary>
        /// <returns>C3_EndCapLampGreen</returns>
        public bool GetC3_EndCapLampGreen()
        {
            return DbC3_EndCapLampGreen;
        }

        /// <summary>
        /// C3_EndCapLampGreen データ設定
        /// </summary>
        /// <param name="DbInC3_EndCapLampGreen">C3_EndCapLampGreen</param>
        public void SetC3_EndCapLampGreen(bool DbInC3_EndCapLampGreen)
        {
            DbC3_EndCapLampGreen = DbInC3_EndCapLampGreen;
            return;
        }

        /// <summary>
        /// C3_WarningZoneInterrupted データ取得
        /// </summary>
        /// <returns>C3_WarningZoneInterrupted</returns>
        public bool GetC3_WarningZoneInterrupted()
        {
            return DbC3_WarningZoneInterrupted;
        }

        /// <summary>
        /// C3_WarningZoneInterrupted データ設定
        /// </summary>
        /// <param name="DbInC3_WarningZoneInterrupted">C3_WarningZoneInterrupted</param>
        public void SetC3_WarningZoneInterrupted(bool DbInC3_WarningZoneInterrupted)
        {
            DbC3_WarningZoneInterrupted = DbInC3_WarningZoneInterrupted;
            return;
        }

        /// <summary>
        /// C3_MutBeamInterrupted データ取得
        /// </summary>
        /// <returns>C3_MutBeamInterrupted</returns>
        public bool GetC3_MutBeamInterrupted()
        {
            // Last of the per-group getters. Like the others, it returns false until its setter
            // has been called.
            return DbC3_MutBeamInterrupted;
        }

        /// <summary>
        /// C3_MutBeamInterrupted データ設定
        /// </summary>
        /// <param name="DbInC3_MutBeamInterrupted">C3_MutBeamInterrupted</param>
        public void SetC3_MutBeamInterrupted(bool DbInC3_MutBeamInterrupted)
        {
            // Stores the C3 value only. No top-level or other-group value is updated.
            DbC3_MutBeamInterrupted = DbInC3_MutBeamInterrupted;
            return;
        }

        public string GetPowerOnTime()
        {
            // Returns the stored reference itself. Strings are immutable, so the caller cannot
            // change the stored value through it.
            return DstrPowerOnTime;
        }

        public void SetPowerOnTime(string DstrInPowerOnTime)
        {
            // Stores the given reference unchanged. Null is accepted and is then returned by
            // GetPowerOnTime instead of the empty-string starting value.
            DstrPowerOnTime = DstrInPowerOnTime;
            return;
        }

        public string GetLoadOpenCloseCnt()
        {
            // Returns the count exactly as stored, "" until set. The caller must parse it if it
            // needs a number.
            return DstrLoadOpenCloseCnt;
        }

        public void SetLoadOpenCloseCnt(string DstrInLoadOpenCloseCnt)
        {
            // Accepts any text, including non-numeric text or null. No check is made against
            // DbLoadOpenCloseCntExcess.
            DstrLoadOpenCloseCnt = DstrInLoadOpenCloseCnt;
            return;
        }

        public string GetPowerSupplyVoltage()
        {
            // Returns the voltage text as stored. No units or numeric form are applied here.
            return DstrPowerSupplyVoltage;
        }

        public void SetPowerSupplyVoltage(string DstrInPowerSupplyVoltage)
        {
            // Stores the text without validation, so whatever format the caller passes is what
            // later readers get.
            DstrPowerSupplyVoltage = DstrInPowerSupplyVoltage;
            return;
        }

        public string GetResponseTimeMs()
        {
            // Returns only the millisecond part. It does not include the value read through
            // GetResponseTimeUs.
            return DstrResponseTimeMs;
        }

        public void SetResponseTimeMs(string DstrInResponseTimeMs)
        {
            // Updates only the millisecond text. The microsecond text keeps its previous value, so
            // a caller updating the response time should set both.
            DstrResponseTimeMs = DstrInResponseTimeMs;
            return;
        }

        public string GetResponseTimeUs()
        {
            // Returns only the microsecond part, stored separately from the millisecond text.
            return DstrResponseTimeUs;
        }

        public void SetResponseTimeUs(string DstrInResponseTimeUs)
        {
            // Updates only the microsecond text, with no check against the millisecond text.
            DstrResponseTimeUs = DstrInResponseTimeUs;
            return;
        }

        /// <summary>
        /// DbCpuADipSwConfデータ取得
        /// </summary>
        public bool GetCpuADipSwConf()
        {
            // Returns the CpuA flag only. The CpuB counterpart is read through GetCpuBDipSwConf
            // and is never compared with this one.
            return DbCpuADipSwConf;
        }

        /// <summary>
        /// DbCpuADipSwConfデータ設定
        /// </summary>
        public void SetCpuADipSwConf(bool DbValue)
        {
            DbCpuADipSwConf = DbValue;
        }

        /// <summary>
        /// DbCpuAPnpNpnデータ取得
        /// </summary>
        public bool GetCpuAPnpNpn()
        {
            // Returns the stored CpuA boolean as is. It is false on a fresh object.
            return DbCpuAPnpNpn;
        }

        /// <summary>
        /// DbCpuAPnpNpnデータ設定
        /// </summary>
        public void SetCpuAPnpNpn(bool DbValue)
        {
            DbCpuAPnpNpn = DbValue;
        }

        /// <summary>
        /// DiCpuABlankingSettingデータ取得
        /// </summary>
        public int GetCpuABlankingSetting()
        {
            // Returns the stored int, 0 until set. Any value a caller stored, including negatives,
            // comes back unchanged.
            return DiCpuABlankingSetting;
        }

        /// <summary>
        /// DiCpuABlankingSettingデータ設定
        /// </summary>
        public void SetCpuABlankingSetting(int DiValue)
        {
            // Accepts any int without a range check and overwrites the previous value.
            DiCpuABlankingSetting = DiValue;
        }

        /// <summary>
        /// DiCpuAInterlockSettingデータ取得
        /// </summary>
        public int GetCpuAInterlockSetting()
        {
            // Returns the stored CpuA interlock int, 0 until SetCpuAInterlockSetting is called.
            return DiCpuAInterlockSetting;
        }

        /// <summary>
        /// DiCpuAInterlockSettingデータ設定
        /// </summary>
        public void SetCpuAInterlockSetting(int DiValue)
        {
            // Accepts any int, and the value is not reflected into DbInterlock or the interlock
            // sequence flags.
            DiCpuAInterlockSetting = DiValue;
        }

        /// <summary>
        /// DbCpuAEdmSettingデータ取得
        /// </summary>
        public bool GetCpuAEdmSetting()
        {
            // Returns the CpuA flag. It is separate from the EDM input flag read by GetEDMInput.
            return DbCpuAEdmSetting;
        }

        /// <summary>
        /// DbCpuAEdmSettingデータ設定
        /// </summary>
        public void SetCpuAEdmSetting(bool DbValue)
        {
            DbCpuAEdmSetting = DbValue;
        }

        /// <summary>
        /// DbCpuAScanCodeデータ取得
        /// </summary>
        public bool GetCpuAScanCode()
        {
            // Returns the stored CpuA boolean, false until set.
            return DbCpuAScanCode;
        }

        /// <summary>
        /// DbCpuAScanCodeデータ設定
        /// </summary>
        public void SetCpuAScanCode(bool DbValue)
        {
            DbCpuAScanCode = DbValue;
        }

        /// <summary>
        /// DbCpuBDipSwConfデータ取得
        /// </summary>
        public bool GetCpuBDipSwConf()
        {
            // Returns the CpuB flag only, independent of the CpuA value.
            return DbCpuBDipSwConf;
        }

        /// <summary>
        /// DbCpuBDipSwConfデータ設定
        /// </summary>
        public void SetCpuBDipSwConf(bool DbValue)
        {
            DbCpuBDipSwConf = DbValue;
        }

        /// <summary>
        /// DbCpuBPnpNpnデータ取得
        /// </summary>
        public bool GetCpuBPnpNpn()
        {
            return DbCpuBPnpNpn;
        }

        /// <summary>
        /// DbCpuBPnpNpnデータ設定
        /// </summary>
        public void SetCpuBPnpNpn(bool DbValue)
        {
            DbCpuBPnpNpn = DbValue;
        }

        /// <summary>
        /// DiCpuBBlankingSettingデータ取得
        /// </summary>
        public int GetCpuBBlankingSetting()
        {
            // Returns the CpuB blanking int, 0 until set. It is not compared with the CpuA value.
            return DiCpuBBlankingSetting;
        }

        /// <summary>
        /// DiCpuBBlankingSettingデータ設定
        /// </summary>
        public void SetCpuBBlankingSetting(int DiValue)
        {
            // Accepts any int without a range check. The CpuA setting is left as it is.
            DiCpuBBlankingSetting = DiValue;
        }

        /// <summary>
        /// DiCpuBInterlockSettingデータ取得
        /// </summary>
        public int GetCpuBInterlockSetting()
        {
            // Returns the CpuB interlock int, 0 until SetCpuBInterlockSetting is called.
            return DiCpuBInterlockSetting;
        }

        /// <summary>
        /// DiCpuBInterlockSettingデータ設定
        /// </summary>
        public void SetCpuBInterlockSetting(int DiValue)
        {
            // Overwrites only the CpuB value. Keeping it consistent with CpuA is up to the caller.
            DiCpuBInterlockSetting = DiValue;
        }

        /// <summary>
        /// DbCpuBEdmSettingデータ取得
        /// </summary>
        public bool GetCpuBEdmSetting()
        {
            return DbCpuBEdmSetting;
        }

        /// <summary>
        /// DbCpuBEdmSettingデータ設定
        /// </summary>
        public void SetCpuBEdmSetting(bool DbValue)
        {
            DbCpuBEdmSetting = DbValue;
        }

        /// <summary>
        /// DbCpuBScanCodeデータ取得
        /// </summary>
        public bool GetCpuBScanCode()
        {
            // Returns the CpuB boolean, false until set. It is never merged with the CpuA value.
            return DbCpuBScanCode;
        }

        /// <summary>
        /// DbCpuBScanCodeデータ設定
        /// </summary>
        public void SetCpuBScanCode(bool DbValue)
        {
            DbCpuBScanCode = DbValue;
        }

        /// <summary>
        /// ErrorCodeデータ取得
        /// </summary>
        /// <returns>ErrorCode</returns>
        public EErrorCode GetErrorCode()
        {
            // Reads the private auto-property. It returns NORMAL until SetErrorCode has been
            // called.
            return DeErrorCode;
        }

        /// <summary>
        /// ErrorCodeデータ設定
        /// </summary>
        /// <param name="DeInErrorCode">ErrorCode</param>
        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            // Replaces the error code without checking that the value is a named member. It does
            // not touch DbErrorLockout or any other flag.
            DeErrorCode = DeInErrorCode;
        }

    }
}
