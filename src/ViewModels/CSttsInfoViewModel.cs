/*
 * Builds the data for a sensor status screen. It reads the sensor's reported state from
 * CMainWindowViewModel.DclSensorSttsInfo and the tool-side settings from DclSettingParameter,
 * turns them into display strings from Resources and on/off line images, and stores them in
 * properties that call RaisePropertyChanged. The constructor loads four shared images and then
 * calls InitData. InitData fills the supply voltage text and colour, then runs SetDipSwInputInfo,
 * SetSensorStatusInfo and SetIOMonitor in that order. Where CPU A and CPU B each report a setting,
 * the two values are compared first, and a mismatch shows the InputDiff text instead of either
 * value.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SDManager2.Common;
using SDManager2.Properties;

namespace SDManager2.ViewModels
{
    /// <summary>
    /// Keeps no state of its own beyond what it displays: every value is read through
    /// CMainWindowViewModel, which must already hold the sensor status and setting data before the
    /// constructor or InitData runs.
    /// </summary>
    public class CSttsInfoViewModel : CViewModelBase
    {
        /// <summary>
        /// Four images created once and never replaced; the image properties are assigned these
        /// same instances rather than new images, and the constructor must finish loading them
        /// before InitData hands them out.
        /// </summary>
        private readonly BitmapImage DclImgDipSWOff = new BitmapImage();
        private readonly BitmapImage DclImgDipSWOn = new BitmapImage();
        private readonly BitmapImage DclImgLineOff = new BitmapImage();
        private readonly BitmapImage DclImgLineOn = new BitmapImage();
        /// <summary>
        /// Layout offsets for the output monitor rows, held as comma-separated number strings and
        /// set once in the constructor.
        /// </summary>
        private string blankingSignalMargin;
        private string blankingTextMargin;
        /// <summary>
        /// Backing fields for the DswImg properties, in pairs numbered 1 and 2, with the interlock
        /// and blanking pairs also split into CPU A and CPU B.
        /// </summary>
        private BitmapImage dswImgBlankingCpuA_1;
        private BitmapImage dswImgBlankingCpuA_2;
        private BitmapImage dswImgBlankingCpuB_1;
        private BitmapImage dswImgBlankingCpuB_2;
        private BitmapImage dswImgDswConfigTool1;
        private BitmapImage dswImgDswConfigTool2;
        private BitmapImage dswImgEDM1;
        private BitmapImage dswImgEDM2;
        private BitmapImage dswImgInterlockCpuA_1;
        private BitmapImage dswImgInterlockCpuA_2;
        private BitmapImage dswImgInterlockCpuB_1;
        private BitmapImage dswImgInterlockCpuB_2;
        private BitmapImage dswImgPnpNpn1;
        private BitmapImage dswImgPnpNpn2;
        private BitmapImage dswImgScanCode1;
        private BitmapImage dswImgScanCode2;
        /// <summary>
        /// Backing fields for the input/output monitor images; each is null until InitData reaches
        /// the step that sets it, and afterwards holds DclImgLineOn or DclImgLineOff.
        /// </summary>
        private BitmapImage iImgAux;
        private BitmapImage iImgMuteA;
        private BitmapImage iImgMuteB;
        private BitmapImage iImgOssd1;
        private BitmapImage iImgOssd2;
        private BitmapImage iImgReset;
        /// <summary>
        /// Colours for the supply voltage text; the foreground is picked by InitData from the
        /// voltage range.
        /// </summary>
        private Brush backgroundPowerSupply;
        private Brush foregroundPowerSupply;
        private string ossdSignalMargin;
        private string ossdTextMargin;
        /// <summary>
        /// Backing fields for the sensor status images, each filled by SetSensorStatusInfo with one
        /// of the two shared line images.
        /// </summary>
        private BitmapImage sImgBlankingBeamLightIncidence;
        private BitmapImage sImgMutingInfo;
        private BitmapImage sImgMutSeqErrorInfo;
        private BitmapImage sImgOssdOutput;
        private BitmapImage sImgOverrideInfo;
        private BitmapImage sImgPushSwInfo;
        /// <summary>
        /// Display texts, each taken from Resources by one of the Get methods; only txtPwrSupply is
        /// built by formatting a number.
        /// </summary>
        private string txtDipTool;
        private string txtEdm;
        private string txtFixedFloating;
        private string txtInterlockPrereset;
        private string txtPnpNpn;
        private string txtPwrSupply;
        private string txtScancode;
        /// <summary>
        /// After construction exactly one of these two is Visible, chosen by
        /// CMainWindowViewModel.IsRRSensor(0).
        /// </summary>
        private Visibility visibilityF3SGRA;
        private Visibility visibilityF3SGRR;

        /// <summary>
        ///     コンストラクタ
        /// </summary>
        public CSttsInfoViewModel()
        {
            // Image設定
            DclImgDipSWOn.BeginInit();
            // A BitmapImage accepts its UriSource only between BeginInit and EndInit, so each
            // image is set up as a begin, source, end triple.
            DclImgDipSWOn.UriSource = new Uri(@"../Images/DipSW_ON.png", UriKind.Relative);
            DclImgDipSWOn.EndInit();
            DclImgDipSWOff.BeginInit();
            DclImgDipSWOff.UriSource = new Uri(@"../Images/DipSW_OFF.png", UriKind.Relative);
            DclImgDipSWOff.EndInit();

            // The Line images are the ones InitData assigns to the status and monitor properties,
            // so they must be initialized before the InitData call below; otherwise the bindings
            // would receive images that have no source set.
            DclImgLineOff.BeginInit();
            DclImgLineOff.UriSource = new Uri(@"../Images/Line_OFF.png", UriKind.Relative);
            DclImgLineOff.EndInit();
            DclImgLineOn.BeginInit();
            DclImgLineOn.UriSource = new Uri(@"../Images/Line_ON.png", UriKind.Relative);
            DclImgLineOn.EndInit();

            // DSW入力/センサステータス情報/入力・出力状態モニタ
            InitData();

            // 出力状態モニタ Margin初期化
            OssdTextMargin = "0,120,0,0";
            // Each text sits at left 0 and its signal at left 260 with the same top offset, so
            // label and signal line up in one row; the blanking row is 30 below the OSSD row (150
            // against 120).
            OssdSignalMargin = "260,120,0,0";
            BlankingTextMargin = "0,150,0,0";
            BlankingSignalMargin = "260,150,0,0";

            // When IsRRSensor(0) is true, the F3SGRR elements are hidden and F3SGRA is shown; when
            // false it is the other way round. This is evaluated only here and not in InitData, so
            // a refresh through InitData does not change which pair is visible.
            if (CMainWindowViewModel.IsRRSensor(0))
            {
                VisibilityF3SGRR = Visibility.Hidden;
                VisibilityF3SGRA = Visibility.Visible;
            }
            else
            {
                VisibilityF3SGRR = Visibility.Visible;
                VisibilityF3SGRA = Visibility.Hidden;
            }
        }

        /// <summary>
        ///     データ初期化
        /// </summary>
        public void InitData()
        {
            // Every step runs inside one try block. If any step throws, the later steps are
            // skipped and their properties keep what they held before, with no message shown. For
            // example, a non-numeric voltage string throws FormatException at the conversion, so
            // the DSW, status and monitor fields are not filled on that call.
            try
            {
                // The voltage arrives as a string in thousandths of a volt, as the division by
                // 1000 below shows.
                var pStrPwrSupply = CMainWindowViewModel.DclSensorSttsInfo.GetPowerSupplyVoltage();
                // Decimal division keeps the value exact: "24000" gives 24.0 and "19250" gives
                // 19.25. A null string converts to 0, which shows "0.0 V" in yellow, and a number
                // beyond the int range throws OverflowException, which the catch absorbs.
                var pVoltage = Convert.ToInt32(pStrPwrSupply)/((decimal) 1000.0);

                // 電源電圧
                TxtPwrSupply = pVoltage.ToString("F1") + " V";
                // Both bounds are inclusive: exactly 19.2 V or 28.8 V already counts as out of
                // range and turns yellow. White needs a value strictly between them, such as 19.3
                // V or 28.7 V.
                if ((pVoltage <= (decimal) 19.2) || (pVoltage >= (decimal) 28.8))
                {
                    ForegroundPowerSupply = Brushes.Yellow;
                }
                else
                {
                    ForegroundPowerSupply = Brushes.White;
                }

                // DSW入力
                SetDipSwInputInfo();

                // センサステータス情報
                SetSensorStatusInfo();

                // 入出力状態モニタ
                SetIOMonitor();
            }
            catch (Exception)
            {
                // 何もしない
            }
        }

        /// <summary>
        ///     スキャンコード設定状態取得
        /// </summary>
        private string GetScancode()
        {
            string pStrScancode;
            // A code is named only when both CPUs agree. Both true gives CodeB and both false
            // gives CodeA. Any mismatch gives InputDiff, whichever side is true.
            if (CMainWindowViewModel.DclSensorSttsInfo.GetCpuAScanCode() == CMainWindowViewModel.DclSensorSttsInfo.GetCpuBScanCode())
            {
                if (CMainWindowViewModel.DclSensorSttsInfo.GetCpuAScanCode())
                {
                    pStrScancode = Resources.SttsInfo_CodeB;
                }
                else
                {
                    pStrScancode = Resources.SttsInfo_CodeA;
                }
            }
            else
            {
                pStrScancode = Resources.SttsInfo_InputDiff;
            }
            return pStrScancode;
        }

        /// <summary>
        ///     PNP/NPN設定状態取得
        /// </summary>
        private string GetPnpNpn()
        {
            string pStrPnpNpn;
            // Same agreement rule as the scan code: both true shows NPN enabled, both false shows
            // PNP enabled, and a mismatch shows InputDiff.
            if (CMainWindowViewModel.DclSensorSttsInfo.GetCpuAPnpNpn() == CMainWindowViewModel.DclSensorSttsInfo.GetCpuBPnpNpn())
            {
                if (CMainWindowViewModel.DclSensorSttsInfo.GetCpuAPnpNpn())
                {
                    pStrPnpNpn = Resources.SttsInfo_NPNEnabled;
                }
                else
                {
                    pStrPnpNpn = Resources.SttsInfo_PNPEnabled;
                }
            }
            else
            {
                pStrPnpNpn = Resources.SttsInfo_InputDiff;
            }
            return pStrPnpNpn;
        }

        /// <summary>
        ///     DIPSW or ツール設定状態取得
        /// </summary>
        private string GetDiporTool()
        {
            string pStrDipTool;
            // Both true means tool configuration and both false means DIP switch configuration.
            // SetDipSwInputInfo repeats this same comparison to decide where the EDM, interlock
            // and blanking texts come from, so the two conditions must stay in step.
            if (CMainWindowViewModel.DclSensorSttsInfo.GetCpuADipSwConf() == CMainWindowViewModel.DclSensorSttsInfo.GetCpuBDipSwConf())
            {
                if (CMainWindowViewModel.DclSensorSttsInfo.GetCpuADipSwConf())
                {
                    pStrDipTool = Resources.SttsInfo_ToolConfEnabled;
                }
                else
                {
                    pStrDipTool = Resources.SttsInfo_DipConfEnabled;
                }
            }
            else
            {
                pStrDipTool = Resources.SttsInfo_InputDiff;
            }
            return pStrDipTool;
        }

        /// <summary>
        ///     ブランキング状態取得
        /// </summary>
        private string GetToolBlanking()
        {
            string pStrBlanking;
            // DiConnection sets how many entries are scanned. With zero, the loop does not run,
            // both flags stay false and the result is BlankingDisabled. DbFltFunc must hold at
            // least DiConnection entries, or the index throws, which ends InitData's remaining
            // steps through its catch.
            var pConnectionCount = CMainWindowViewModel.DclAppInfo.DiConnection;
            var pFixBlanking = false;
            var pFltBlanking = false;

            for (var i = 0; i < pConnectionCount; i++)
            {
                // Any one of the three fixed blanking settings on any connection turns the fixed
                // flag on, and floating is ORed across connections in the same way. Example:
                // connection 0 with only its second fixed setting on and connection 1 with
                // floating on gives ToolFixFloatingEnabled.
                pFixBlanking |= CMainWindowViewModel.DclSettingParameter.GetFixBlanking_0(i).GetFuncSetting();
                pFixBlanking |= CMainWindowViewModel.DclSettingParameter.GetFixBlanking_1(i).GetFuncSetting();
                pFixBlanking |= CMainWindowViewModel.DclSettingParameter.GetFixBlanking_2(i).GetFuncSetting();
                pFltBlanking |= CMainWindowViewModel.DbFltFunc[i];
            }

            // The two flags choose one of four texts: fixed and floating, fixed only, floating
            // only, or disabled when neither is set.
            if (pFixBlanking)
            {
                if (pFltBlanking)
                {
                    pStrBlanking = Resources.SttsInfo_ToolFixFloatingEnabled;
                }
                else
                {
                    pStrBlanking = Resources.SttsInfo_FixBlankingEnabled;
                }
            }
            else
            {
                if (pFltBlanking)
                {
                    pStrBlanking = Resources.SttsInfo_FloatingBlankingEnabled;
                }
                else
                {
                    pStrBlanking = Resources.SttsInfo_BlankingDisabled;
                }
            }
            return pStrBlanking;
        }

        /// <summary>
        ///     EDM機能(ミューティングなし)取得
        /// </summary>
        private string GetToolEdmFuncWithoutMute()
        {
            string pStrEdm;
            // Reads the plain EDM flag, whereas GetToolEdmFuncWithMute reads GetMuteEDM;
            // SetDipSwInputInfo chooses between the two by the muting setting.
            if (CMainWindowViewModel.DclSettingParameter.GetEDMSetting().GetEDM())
            {
                pStrEdm = Resources.SttsInfo_EdmEnabled;
            }
            else
            {
                pStrEdm = Resources.SttsInfo_EdmDisabled;
            }
            return pStrEdm;
        }

        /// <summary>
        ///     EDM機能(ミューティングあり)取得
        /// </summary>
        private string GetToolEdmFuncWithMute()
        {
            string pStrEdm;
            // Reads the muting EDM flag from the same EDM setting object that
            // GetToolEdmFuncWithoutMute uses.
            if (CMainWindowViewModel.DclSettingParameter.GetEDMSetting().GetMuteEDM())
            {
                pStrEdm = Resources.SttsInfo_EdmEnabled;
            }
            else
            {
                pStrEdm = Resources.SttsInfo_EdmDisabled;
            }
            return pStrEdm;
        }

        /// <summary>
        ///     EDM機能(DIP設定)取得
        /// </summary>
        private string GetDipConfigEdm()
        {
            string pStrEdm;
            // On the DIP path, the CPU A and CPU B EDM flags must match: both true is enabled,
            // both false is disabled, and otherwise the text is InputDiff.
            if (CMainWindowViewModel.DclSensorSttsInfo.GetCpuAEdmSetting() ==
                CMainWindowViewModel.DclSensorSttsInfo.GetCpuBEdmSetting())
            {
                if (CMainWindowViewModel.DclSensorSttsInfo.GetCpuAEdmSetting())
                {
                    pStrEdm = Resources.SttsInfo_EdmEnabled;
                }
                else
                {
                    pStrEdm = Resources.SttsInfo_EdmDisabled;
                }
            }
            else
            {
                pStrEdm = Resources.SttsInfo_InputDiff;
            }
            return pStrEdm;
        }

        /// <summary>
        ///     ブランキング機能(DIP設定)取得
        /// </summary>
        private string GetDipConfigBlanking()
        {
            string pStrBlanking;
            // Here blanking is a numeric code rather than a flag; equality is checked first, so a
            // code is shown only when both CPUs report the same value.
            if (CMainWindowViewModel.DclSensorSttsInfo.GetCpuABlankingSetting() ==
                CMainWindowViewModel.DclSensorSttsInfo.GetCpuBBlankingSetting())
            {
                // Code 0 shows disabled, 1 shows fixed, 2 shows floating, and any other value also
                // shows disabled. Example: A and B both 2 gives FloatingBlankingEnabled, while A
                // at 2 and B at 1 gives InputDiff without reaching this switch.
                switch (CMainWindowViewModel.DclSensorSttsInfo.GetCpuABlankingSetting())
                {
                    case 0x00:
                        pStrBlanking = Resources.SttsInfo_BlankingDisabled;
                        break;
                    case 0x01:
                        pStrBlanking = Resources.SttsInfo_FixBlankingEnabled;
                        break;
                    case 0x02:
                        pStrBlanking = Resources.SttsInfo_FloatingBlankingEnabled;
                        break;
                    default:
                        pStrBlanking = Resources.SttsInfo_BlankingDisabled;
                        break;
                }
            }
            else
            {
                pStrBlanking = Resources.SttsInfo_InputDiff;
            }
            return pStrBlanking;
        }

        /// <summary>
        ///     インターロック機能/事前リセット(ミュ－ティングあり)取得
        /// </summary>
        private string GetToolInterlockWithMute()
        {
            string pStrInterlock;
            // The order of checks sets priority. Pre-reset wins over every interlock flag. Next,
            // start and restart interlock together mean manual reset, start alone gives the
            // start-interlock text, restart alone gives the restart-interlock text, and neither
            // means auto reset. Example: pre-reset off, start on and restart off gives
            // ToolStartInterlockEnabled.
            if (CMainWindowViewModel.DclSettingParameter.GetPreReset().GetPreResetFunc())
            {
                pStrInterlock = Resources.SttsInfo_PreresetEnabled;
            }
            else if (CMainWindowViewModel.DclSettingParameter.GetInterlockSetting().GetStartMuteInterlock())
            {
                if (CMainWindowViewModel.DclSettingParameter.GetInterlockSetting().GetRestartMuteInterlock())
                {
                    pStrInterlock = Resources.SttsInfo_InterlockManualreset;
                }
                else
                {
                    pStrInterlock = Resources.SttsInfo_ToolStartInterlockEnabled;
                }
            }
            else if (CMainWindowViewModel.DclSettingParameter.GetInterlockSetting().GetRestartMuteInterlock())
            {
                pStrInterlock = Resources.SttsInfo_ToolRestartInterlockEnabled;
            }
            else
            {
                pStrInterlock = Resources.SttsInfo_InterlockAutoreset;
            }
            return pStrInterlock;
        }

        /// <summary>
        ///     インターロック機能/事前リセット(ミューティングなし)取得
        /// </summary>
        private string GetToolInterlockWithoutMute()
        {
            string pStrInterlock;
            // Same priority as the muting version, but it reads GetStartInterlock and
            // GetRestartInterlock instead of the muting start and restart flags; pre-reset comes
            // from the same setting in both.
            if (CMainWindowViewModel.DclSettingParameter.GetPreReset().GetPreResetFunc())
            {
                pStrInterlock = Resources.SttsInfo_PreresetEnabled;
            }
            else if (CMainWindowViewModel.DclSettingParameter.GetInterlockSetting().GetStartInterlock())
            {
                if (CMainWindowViewModel.DclSettingParameter.GetInterlockSetting().GetRestartInterlock())
                {
                    pStrInterlock = Resources.SttsInfo_InterlockManualreset;
                }
                else
                {
                    pStrInterlock = Resources.SttsInfo_ToolStartInterlockEnabled;
                }
            }
            else if (CMainWindowViewModel.DclSettingParameter.GetInterlockSetting().GetRestartInterlock())
            {
                pStrInterlock = Resources.SttsInfo_ToolRestartInterlockEnabled;
            }
            else
            {
                pStrInterlock = Resources.SttsInfo_InterlockAutoreset;
            }
            return pStrInterlock;
        }

        /// <summary>
        ///     インターロック機能(DIP設定)取得
        /// </summary>
        private string GetDipconfigInterlock()
        {
            // Starts as InputDiff, which is what remains both when the CPUs mismatch and when they
            // agree on a code the switch does not list.
            var pStrInterlock = Resources.SttsInfo_InputDiff;
            if (CMainWindowViewModel.DclSensorSttsInfo.GetCpuAInterlockSetting() ==
                CMainWindowViewModel.DclSensorSttsInfo.GetCpuBInterlockSetting())
            {
                // Codes 0 and 3 both show auto reset, 1 shows manual reset and 2 shows pre-reset.
                // Example: both CPUs reporting 1 gives InterlockManualreset, while both reporting
                // 4 keeps InputDiff.
                switch (CMainWindowViewModel.DclSensorSttsInfo.GetCpuAInterlockSetting())
                {
                    case 0x00:
                        pStrInterlock = Resources.SttsInfo_InterlockAutoreset;
                        break;
                    case 0x01:
                        pStrInterlock = Resources.SttsInfo_InterlockManualreset;
                        break;
                    case 0x02:
                        pStrInterlock = Resources.SttsInfo_PreresetEnabled;
                        break;
                    case 0x03:
                        pStrInterlock = Resources.SttsInfo_InterlockAutoreset;
                        break;
                    default:
                        break;
                }
            }
            else
            {
                pStrInterlock = Resources.SttsInfo_InputDiff;
            }
            return pStrInterlock;
        }

        /// <summary>
        ///     DSW入力情報設定
        /// </summary>
        private void SetDipSwInputInfo()
        {
            // スキャンコード
            TxtScancode = GetScancode();

            // PNP/NPN
            TxtPnpNpn = GetPnpNpn();

            // DIPSW or ツール
            TxtDipTool = GetDiporTool();

            // EDM/インターロック/ブランキング
            if (CMainWindowViewModel.DclSensorSttsInfo.GetCpuADipSwConf() == CMainWindowViewModel.DclSensorSttsInfo.GetCpuBDipSwConf())
            {
                // The CPUs agree on the source here: true takes the tool settings from
                // DclSettingParameter, and false takes the values each CPU reads from its DIP
                // switches. Within the tool path, DbMutSetting decides whether the muting or the
                // non-muting EDM and interlock flags are read; blanking uses GetToolBlanking
                // either way.
                if (CMainWindowViewModel.DclSensorSttsInfo.GetCpuADipSwConf())
                {
                    // PC設定
                    if (CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting)
                    {
                        // ミューティングあり
                        // EDM
                        TxtEdm = GetToolEdmFuncWithMute();
                        // インターロック/事前リセット
                        TxtInterlockPrereset = GetToolInterlockWithMute();
                        // ブランキング
                        TxtFixedFloating = GetToolBlanking();
                    }
                    else
                    {
                        // ミューティングなし
                        // EDM
                        TxtEdm = GetToolEdmFuncWithoutMute();
                        // インターロック/事前リセット
                        TxtInterlockPrereset = GetToolInterlockWithoutMute();
                        // ブランキング
                        TxtFixedFloating = GetToolBlanking();
                    }
                }
                else
                {
                    // DIP設定
                    // EDM
                    TxtEdm = GetDipConfigEdm();
                    // インターロック/事前リセット
                    TxtInterlockPrereset = GetDipconfigInterlock();
                    // ブランキング
                    TxtFixedFloating = GetDipConfigBlanking();
                }
            }
            else
            {
                // When the CPUs disagree about the configuration source, the three settings cannot
                // be tied to one source, so all three show ToolCheckDipSW. The scan code, PNP/NPN
                // and source texts set above still show their own results.
                TxtEdm = Resources.SttsInfo_ToolCheckDipSW;
                TxtInterlockPrereset = Resources.SttsInfo_ToolCheckDipSW;
                TxtFixedFloating = Resources.SttsInfo_ToolCheckDipSW;
            }
        }

        /// <summary>
        ///     センサステータス情報設定
        /// </summary>
        private void SetSensorStatusInfo()
        {
            // ミューティング状態
            if (CMainWindowViewModel.DclSensorSttsInfo.GetMut())
            {
                // Every status image is one of the two shared instances, so the view shows on or
                // off according to which object it receives.
                SImgMutingInfo = DclImgLineOn;
            }
            else
            {
                SImgMutingInfo = DclImgLineOff;
            }

            // オーバーライド状態
            if (CMainWindowViewModel.DclSensorSttsInfo.GetOvrd())
            {
                SImgOverrideInfo = DclImgLineOn;
            }
            else
            {
                SImgOverrideInfo = DclImgLineOff;
            }

            // ミューティングシーケンスエラー
            if (CMainWindowViewModel.DclSensorSttsInfo.GetSeqError0() ||
                CMainWindowViewModel.DclSensorSttsInfo.GetSeqError1() ||
                CMainWindowViewModel.DclSensorSttsInfo.GetSeqError2())
            {
                // Any one of the three sequence error flags turns this line on; it shows off only
                // when all three are false.
                SImgMutSeqErrorInfo = DclImgLineOn;
            }
            else
            {
                SImgMutSeqErrorInfo = DclImgLineOff;
            }

            // ブランキング光軸入光
            if (CMainWindowViewModel.DclSensorSttsInfo.GetBlankingBeamLightReception())
            {
                // Follows the blanking beam reception flag directly: true gives the on image,
                // false the off image.
                SImgBlankingBeamLightIncidence = DclImgLineOn;
            }
            else
            {
                SImgBlankingBeamLightIncidence = DclImgLineOff;
            }

            // Push-SW
            if (CMainWindowViewModel.DclSensorSttsInfo.GetTeachInInput())
            {
                // The Push-SW line is driven by the teach-in input flag.
                SImgPushSwInfo = DclImgLineOn;
            }
            else
            {
                SImgPushSwInfo = DclImgLineOff;
            }

            // OSSD出力
            if (CMainWindowViewModel.DclSensorSttsInfo.GetOSSD())
            {
                // The single OSSD flag drives three images at once: the two monitor outputs
                // IImgOssd1 and IImgOssd2 and the status line SImgOssdOutput. For that reason,
                // SetIOMonitor leaves the OSSD images alone.
                IImgOssd1 = DclImgLineOn;
                IImgOssd2 = DclImgLineOn;
                SImgOssdOutput = DclImgLineOn;
            }
            else
            {
                IImgOssd1 = DclImgLineOff;
                IImgOssd2 = DclImgLineOff;
                SImgOssdOutput = DclImgLineOff;
            }
        }

        /// <summary>
        ///     入出力状態モニタ設定
        /// </summary>
        private void SetIOMonitor()
        {
            // Mut-A
            if (CMainWindowViewModel.DclSensorSttsInfo.GetMuteAInput())
            {
                // Each monitor line maps one flag to the shared on or off image.
                IImgMuteA = DclImgLineOn;
            }
            else
            {
                IImgMuteA = DclImgLineOff;
            }

            // Mut-B
            if (CMainWindowViewModel.DclSensorSttsInfo.GetMuteBInput())
            {
                IImgMuteB = DclImgLineOn;
            }
            else
            {
                IImgMuteB = DclImgLineOff;
            }

            // Aux
            if (CMainWindowViewModel.DclSensorSttsInfo.GetAuxOutput())
            {
                // Aux is the only monitor line here taken from an output flag; Mut-A, Mut-B and
                // Reset come from input flags.
                IImgAux = DclImgLineOn;
            }
            else
            {
                IImgAux = DclImgLineOff;
            }

            // Reset
            if (CMainWindowViewModel.DclSensorSttsInfo.GetResetInput())
            {
                // Reset is the last line this method sets; it runs after SetSensorStatusInfo, but
                // the two methods touch disjoint properties, so their order does not change the
                // result.
                IImgReset = DclImgLineOn;
            }
            else
            {
                IImgReset = DclImgLineOff;
            }
        }

        #region プロパティ

        /// <summary>
        ///     TextBox_PwrSupply のプロパティ
        /// </summary>
        public string TxtPwrSupply
        {
            // Holds the formatted voltage with its unit, such as "24.0 V"; it is set by InitData.
            get { return txtPwrSupply; }
            set
            {
                txtPwrSupply = value;
                RaisePropertyChanged("TxtPwrSupply");
            }
        }

        /// <summary>
        ///     TextBox_PwrSupply の前景色プロパティ
        /// </summary>
        public Brush ForegroundPowerSupply
        {
            // Yellow or White, chosen by InitData from whether the voltage lies strictly between
            // 19.2 V and 28.8 V.
            get { return foregroundPowerSupply; }
            set
            {
                foregroundPowerSupply = value;
                RaisePropertyChanged("ForegroundPowerSupply");
            }
        }

        /// <summary>
        ///     TextBox_PwrSupply の背景色プロパティ
        /// </summary>
        public Brush BackgroundPowerSupply
        {
            get { return backgroundPowerSupply; }
            set
            {
                backgroundPowerSupply = value;
                RaisePropertyChanged("BackgroundPowerSupply");
            }
        }

        // DSW入力
        // DSW1/2 スキャンコード
        public BitmapImage DswImgScanCode1
        {
            // Each setter raises the change notification on every assignment, even when the value
            // is unchanged. The name passed is a string literal, so renaming a property also needs
            // the literal changed, or the view stops updating for it.
            get { return dswImgScanCode1; }
            set
            {
                dswImgScanCode1 = value;
                RaisePropertyChanged("DswImgScanCode1");
            }
        }

        public BitmapImage DswImgScanCode2
        {
            get { return dswImgScanCode2; }
            set
            {
                dswImgScanCode2 = value;
                RaisePropertyChanged("DswImgScanCode2");
            }
        }

        // DSW1/2 EDM
        public BitmapImage DswImgEDM1
        {
            get { return dswImgEDM1; }
            set
            {
                dswImgEDM1 = value;
                RaisePropertyChanged("DswImgEDM1");
            }
        }

        public BitmapImage DswImgEDM2
        {
            get { return dswImgEDM2; }
            set
            {
                dswImgEDM2 = value;
                RaisePropertyChanged("DswImgEDM2");
            }
        }

        // DSW1/2 インターロック CPU-A
        public BitmapImage DswImgInterlockCpuA_1
        {
            get { return dswImgInterlockCpuA_1; }
            set
            {
                dswImgInterlockCpuA_1 = value;
                RaisePropertyChanged("DswImgInterlockCpuA_1");
            }
        }

        public BitmapImage DswImgInterlockCpuA_2
        {
            get { return dswImgInterlockCpuA_2; }
            set
            {
                dswImgInterlockCpuA_2 = value;
                RaisePropertyChanged("DswImgInterlockCpuA_2");
            }
        }

        // DSW1/2 インターロック CPU-B
        public BitmapImage DswImgInterlockCpuB_1
        {
            get { return dswImgInterlockCpuB_1; }
            set
            {
                dswImgInterlockCpuB_1 = value;
                RaisePropertyChanged("DswImgInterlockCpuB_1");
            }
        }

        public BitmapImage DswImgInterlockCpuB_2
        {
            get { return dswImgInterlockCpuB_2; }
            set
            {
                dswImgInterlockCpuB_2 = value;
                RaisePropertyChanged("DswImgInterlockCpuB_2");
            }
        }

        // DSW1/2 ブランキング CPU-A
        public BitmapImage DswImgBlankingCpuA_1
        {
            get { return dswImgBlankingCpuA_1; }
            set
            {
                dswImgBlankingCpuA_1 = value;
                RaisePropertyChanged("DswImgBlankingCpuA_1");
            }
        }

        public BitmapImage DswImgBlankingCpuA_2
        {
            get { return dswImgBlankingCpuA_2; }
            set
            {
                dswImgBlankingCpuA_2 = value;
                RaisePropertyChanged("DswImgBlankingCpuA_2");
            }
        }

        // DSW1/2 ブランキング CPU-B
        public BitmapImage DswImgBlankingCpuB_1
        {
            get { return dswImgBlankingCpuB_1; }
            set
            {
                dswImgBlankingCpuB_1 = value;
                RaisePropertyChanged("DswImgBlankingCpuB_1");
            }
        }

        public BitmapImage DswImgBlankingCpuB_2
        {
            get { return dswImgBlankingCpuB_2; }
            set
            {
                dswImgBlankingCpuB_2 = value;
                RaisePropertyChanged("DswImgBlankingCpuB_2");
            }
        }

        // DSW1/2 PNP/NPN
        public BitmapImage DswImgPnpNpn1
        {
            get { return dswImgPnpNpn1; }
            set
            {
                dswImgPnpNpn1 = value;
                RaisePropertyChanged("DswImgPnpNpn1");
            }
        }

        public BitmapImage DswImgPnpNpn2
        {
            get { return dswImgPnpNpn2; }
            set
            {
                dswImgPnpNpn2 = value;
                RaisePropertyChanged("DswImgPnpNpn2");
            }
        }

        // DSW1/2 ツール設定
        public BitmapImage DswImgDswConfigTool1
        {
            get { return dswImgDswConfigTool1; }
            set
            {
                dswImgDswConfigTool1 = value;
                RaisePropertyChanged("DswImgDswConfigTool1");
            }
        }

        public BitmapImage DswImgDswConfigTool2
        {
            get { return dswImgDswConfigTool2; }
            set
            {
                dswImgDswConfigTool2 = value;
                RaisePropertyChanged("DswImgDswConfigTool2");
            }
        }

        // センサ設定情報
        // ミューティング状態
        public BitmapImage SImgMutingInfo
        {
            // Set by SetSensorStatusInfo to DclImgLineOn when GetMut reports true, and to
            // DclImgLineOff otherwise.
            get { return sImgMutingInfo; }
            set
            {
                sImgMutingInfo = value;
                RaisePropertyChanged("SImgMutingInfo");
            }
        }

        // オーバーライド状態
        public BitmapImage SImgOverrideInfo
        {
            get { return sImgOverrideInfo; }
            set
            {
                sImgOverrideInfo = value;
                RaisePropertyChanged("SImgOverrideInfo");
            }
        }

        // ミューティングシーケンスエラー
        public BitmapImage SImgMutSeqErrorInfo
        {
            get { return sImgMutSeqErrorInfo; }
            set
            {
                sImgMutSeqErrorInfo = value;
                RaisePropertyChanged("SImgMutSeqErrorInfo");
            }
        }

        // OSSD出力
        public BitmapImage SImgOssdOutput
        {
            // Changes together with IImgOssd1 and IImgOssd2, since one OSSD flag sets all three.
            get { return sImgOssdOutput; }
            set
            {
                sImgOssdOutput = value;
                RaisePropertyChanged("SImgOssdOutput");
            }
        }

        // ブランキング光軸入光
        public BitmapImage SImgBlankingBeamLightIncidence
        {
            get { return sImgBlankingBeamLightIncidence; }
            set
            {
                sImgBlankingBeamLightIncidence = value;
                RaisePropertyChanged("SImgBlankingBeamLightIncidence");
            }
        }

        // Push-SW
        public BitmapImage SImgPushSwInfo
        {
            get { return sImgPushSwInfo; }
            set
            {
                sImgPushSwInfo = value;
                RaisePropertyChanged("SImgPushSwInfo");
            }
        }

        // 入出力状態モニタ
        public BitmapImage IImgMuteB
        {
            get { return iImgMuteB; }
            set
            {
                iImgMuteB = value;
                RaisePropertyChanged("IImgMuteB");
            }
        }

        public BitmapImage IImgMuteA
        {
            get { return iImgMuteA; }
            set
            {
                iImgMuteA = value;
                RaisePropertyChanged("IImgMuteA");
            }
        }

        public BitmapImage IImgAux
        {
            get { return iImgAux; }
            set
            {
                iImgAux = value;
                RaisePropertyChanged("IImgAux");
            }
        }

        public BitmapImage IImgReset
        {
            get { return iImgReset; }
            set
            {
                iImgReset = value;
                RaisePropertyChanged("IImgReset");
            }
        }

        public BitmapImage IImgOssd2
        {
            get { return iImgOssd2; }
            set
            {
                iImgOssd2 = value;
                RaisePropertyChanged("IImgOssd2");
            }
        }

        /// <summary>
        /// Set in SetSensorStatusInfo rather than in SetIOMonitor, from the same OSSD flag as
        /// IImgOssd2.
        /// </summary>
        public BitmapImage IImgOssd1
        {
            get { return iImgOssd1; }
            set
            {
                iImgOssd1 = value;
                RaisePropertyChanged("IImgOssd1");
            }
        }

        /// <summary>
        /// Holds CodeA, CodeB or InputDiff, as returned by GetScancode.
        /// </summary>
        public string TxtScancode
        {
            get { return txtScancode; }
            set
            {
                txtScancode = value;
                RaisePropertyChanged("TxtScancode");
            }
        }

        /// <summary>
        /// Holds EDM enabled or disabled, InputDiff from the DIP path, or ToolCheckDipSW when the
        /// CPUs disagree on the configuration source.
        /// </summary>
        public string TxtEdm
        {
            get { return txtEdm; }
            set
            {
                txtEdm = value;
                RaisePropertyChanged("TxtEdm");
            }
        }

        /// <summary>
        /// Filled from the same branches as TxtEdm, but with the interlock and pre-reset texts.
        /// </summary>
        public string TxtInterlockPrereset
        {
            get { return txtInterlockPrereset; }
            set
            {
                txtInterlockPrereset = value;
                RaisePropertyChanged("TxtInterlockPrereset");
            }
        }

        /// <summary>
        /// Holds the blanking text from GetToolBlanking or GetDipConfigBlanking, or ToolCheckDipSW
        /// when the source is in dispute.
        /// </summary>
        public string TxtFixedFloating
        {
            get { return txtFixedFloating; }
            set
            {
                txtFixedFloating = value;
                RaisePropertyChanged("TxtFixedFloating");
            }
        }

        /// <summary>
        /// Holds NPN enabled, PNP enabled or InputDiff from GetPnpNpn.
        /// </summary>
        public string TxtPnpNpn
        {
            get { return txtPnpNpn; }
            set
            {
                txtPnpNpn = value;
                RaisePropertyChanged("TxtPnpNpn");
            }
        }

        /// <summary>
        /// Holds the configuration source text; when it shows InputDiff, the three texts above show
        /// ToolCheckDipSW.
        /// </summary>
        public string TxtDipTool
        {
            get { return txtDipTool; }
            set
            {
                txtDipTool = value;
                RaisePropertyChanged("TxtDipTool");
            }
        }

        /// <summary>
        /// Set once in the constructor together with VisibilityF3SGRA. Hidden is used rather than
        /// Collapsed, so the hidden elements still take up their layout space.
        /// </summary>
        public Visibility VisibilityF3SGRR
        {
            get { return visibilityF3SGRR; }
            set
            {
                visibilityF3SGRR = value;
                RaisePropertyChanged("VisibilityF3SGRR");
            }
        }

        public Visibility VisibilityF3SGRA
        {
            get { return visibilityF3SGRA; }
            set
            {
                visibilityF3SGRA = value;
                RaisePropertyChanged("VisibilityF3SGRA");
            }
        }

        /// <summary>
        /// Set in the constructor to left 260 and top 120; the OSSD text uses the same top offset
        /// at left 0.
        /// </summary>
        public string OssdSignalMargin
        {
            get { return ossdSignalMargin; }
            set
            {
                ossdSignalMargin = value;
                RaisePropertyChanged("OssdSignalMargin");
            }
        }

        public string OssdTextMargin
        {
            get { return ossdTextMargin; }
            set
            {
                ossdTextMargin = value;
                RaisePropertyChanged("OssdTextMargin");
            }
        }

        /// <summary>
        /// Top offset 150 places the blanking row below the OSSD row, with its signal at left 260
        /// like the OSSD signal.
        /// </summary>
        public string BlankingTextMargin
        {
            get { return blankingTextMargin; }
            set
            {
                blankingTextMargin = value;
                RaisePropertyChanged("BlankingTextMargin");
            }
        }

        public string BlankingSignalMargin
        {
            get { return blankingSignalMargin; }
            set
            {
                blankingSignalMargin = value;
                RaisePropertyChanged("BlankingSignalMargin");
            }
        }

        #endregion
    }
}
