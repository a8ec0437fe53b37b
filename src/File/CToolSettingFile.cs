/*
 * Loads, checks and partly saves the tool's INI settings file, `tool_setting.ini`, which lives
 * beside the executable. LoadData confirms that the file and every required section and key exist,
 * then copies the language, the four communication timings, the troubleshooting code and the URL
 * pattern into instance fields. It then runs the validity checks over those fields. The getters
 * hand the fields to callers as raw strings, except the language, which is mapped to ELangType.
 * SaveFile writes back only the language, through the same two-way language-code maps that
 * LoadData reads with.
 */
using SDManager2.Common.Setting;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace SDManager2.File
{
    /// <summary>
    /// ツール設定ファイルクラス
    /// </summary>
    public class CToolSettingFile
    {
        #region 定数
        /// <summary>
        /// 設定ファイルのパス
        /// </summary>
        private static string CstrIniFilePath = "tool_setting.ini";

        /// <summary>
        /// 設定セクション
        /// </summary>
        private const string SECTION_SETTING = "setting";
        /// <summary>
        /// COMPortキー
        /// </summary>
        private const string KEY_COM_PORT = "COMPort";
        /// <summary>
        /// 言語キー
        /// </summary>
        private const string KEY_LANGUAGE = "Lang";

        /// <summary>
        /// 通信設定セクション
        /// </summary>
        private const string SECTION_COMMUNICATION = "communication";
        /// <summary>
        /// 最小通信間隔キー
        /// </summary>
        private const string KEY_MIN_COMMUNICATION_INTERVAL = "MinCommunicationInterval";
        /// <summary>
        /// 応答タイムアウトキー
        /// </summary>
        private const string KEY_RESPONSE_TIMEOUT = "ResponseTimeout";
        /// <summary>
        /// 応答タイムアウト(データ有効時)キー
        /// </summary>
        private const string KEY_RESPONSE_ENABLE_TIMEOUT = "ResponseEnableTimeout";
        /// <summary>
        /// 通信エラー閲覧時間キー
        /// </summary>
        private const string KEY_COMMUNICATION_TIMEOUT = "CommunicationTimeout";

        /// <summary>
        /// トラブルシューティング設定セクション
        /// </summary>
        private const string SECTION_TROUBLESHOOTING = "troubleshooting";
        /// <summary>
        /// 指示コードキー
        /// </summary>
        private const string KEY_CODE = "Code";
        /// <summary>
        /// URLキー
        /// </summary>
        private const string KEY_URL = "Url";
        /// <summary>
        /// トラブルシューティングURL(出荷時設定)
        /// </summary>
        private const string TROUBLESHOOTING_URL = @"[CODE]/[LANGUAGE]/[ERROR]_[SUBERROR].html";

        /// <summary>
        /// 言語と文字列マップ
        /// </summary>
        private static Dictionary<ELangType, string> CdicTypeToLang = new Dictionary<ELangType, string>()
            {
                { ELangType.JP , "ja"},
                { ELangType.EN , "en-us"},
                { ELangType.GE , "de"},
                { ELangType.ITA , "it"},
                { ELangType.CHA , "zh-cn"},
                { ELangType.NONE , "en-us"}
            };

        /// <summary>
        /// 言語と文字列マップ
        /// </summary>
        private static Dictionary<string, ELangType> CdicLangToType = new Dictionary<string, ELangType>()
            {
                { "ja" , ELangType.JP},
                { "en-us" , ELangType.EN},
                { "de" , ELangType.GE},
                { "it" , ELangType.ITA},
                { "zh-cn" , ELangType.CHA}
            };
        #endregion

        #region メンバ変数
        /// <summary>
        /// COMポート
        /// </summary>
        private string DstrCOMPort;
        /// <summary>
        /// 言語
        /// </summary>
        private ELangType DeLangType;

        /// <summary>
        /// 最小通信間隔
        /// </summary>
        private string DstrMinCommInterval;
        /// <summary>
        /// [DSC]←→[IFU]間通信応答タイムアウト値
        /// </summary>
        private string DstrResTimeout;
        /// <summary>
        /// [DSC]←→[IFU]間データ有効時通信応答タイムアウト値
        /// </summary>
        private string DstrResTimeoutDataEnable;
        /// <summary>
        /// 通信を再接続するまでの待ち時間
        /// </summary>
        private string DstrCommTimeout;

        /// <summary>
        /// レーザスペックツールコード
        /// </summary>
        private string DstrCode;
        /// <summary>
        /// トラブルシューティングURL
        /// </summary>
        private string DstrTroubleshootingUrl;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CToolSettingFile()
        {
            // Path.GetFileName strips any directory before combining with the startup folder. This
            // keeps the shared static path the same no matter how many instances are built.
            CstrIniFilePath = Path.Combine(Application.StartupPath, Path.GetFileName(CstrIniFilePath));
        }

        /// <summary>
        /// セクション・キー存在チェック
        /// </summary>
        /// <returns></returns>
        private bool ExistSectionKey()
        {
            // All three section headers and all eight keys must be found, or loading fails before
            // any value is read. The key strings end in "=" but are not tied to a particular
            // section.
            bool existSectionKey = false;
            CIniFile CCiniFile = new CIniFile(CstrIniFilePath);
            // Each section name is wrapped in brackets and each key gets a trailing "=". These
            // strings go to CIniFile.Exist as search text.
            if (CCiniFile.Exist("[" + SECTION_SETTING + "]")
                && CCiniFile.Exist("[" + SECTION_COMMUNICATION + "]")
                && CCiniFile.Exist("[" + SECTION_TROUBLESHOOTING + "]")
                && CCiniFile.Exist(KEY_COM_PORT + "=")
                && CCiniFile.Exist(KEY_LANGUAGE + "=")
                && CCiniFile.Exist(KEY_MIN_COMMUNICATION_INTERVAL + "=")
                && CCiniFile.Exist(KEY_RESPONSE_TIMEOUT + "=")
                && CCiniFile.Exist(KEY_RESPONSE_ENABLE_TIMEOUT + "=")
                && CCiniFile.Exist(KEY_COMMUNICATION_TIMEOUT + "=")
                && CCiniFile.Exist(KEY_CODE + "=")
                && CCiniFile.Exist(KEY_URL + "="))
            {
                existSectionKey = true;
            }
            return existSectionKey;
        }

        /// <summary>
        /// 有効値チェック
        /// </summary>
        /// <returns></returns>
        private bool IsValid()
        {
            bool isValid = false;
            // Short-circuits, so a failure in an earlier section skips the later checks; any one
            // failure makes LoadData report INI_READ_ERROR.
            if (IsValidSettingSection() && IsValidCommunicationSection() && IsValidTroubleShootingSection())
            {
                isValid = true;
            }
            return isValid;
        }

        /// <summary>
        /// 設定(セクション)有効値判定
        /// </summary>
        /// <returns></returns>
        private bool IsValidSettingSection()
        {
            // Always returns true, so the COM port and language never cause a validity failure.
            return true;
        }

        /// <summary>
        /// 通信設定(セクション)有効値判定
        /// </summary>
        /// <returns></returns>
        private bool IsValidCommunicationSection()
        {
            bool isValid = false;
            uint resNum = 0;
            // `uint.TryParse` rejects null, empty, negative, non-numeric or over-4294967295 text.
            // For example, "100" passes, while "-1" or "" fails the whole section. `resNum` is
            // only a throwaway out target and the parsed numbers are not kept.
            if (uint.TryParse(DstrMinCommInterval, out resNum)
                && uint.TryParse(DstrResTimeout, out resNum)
                && uint.TryParse(DstrResTimeoutDataEnable, out resNum)
                && uint.TryParse(DstrCommTimeout, out resNum))
            {
                isValid = true;
            }
            return isValid;
        }

        /// <summary>
        /// トラブルシューティング設定(セクション)有効値判定
        /// </summary>
        /// <returns></returns>
        private bool IsValidTroubleShootingSection()
        {
            bool isValid = false;
            uint resNum = 0;
            // The code must parse as a `uint`, and the URL must match the built-in pattern
            // character for character. Any edited URL is therefore treated as invalid.
            if (uint.TryParse(DstrCode, out resNum)
                && DstrTroubleshootingUrl == TROUBLESHOOTING_URL)
            {
                isValid = true;
            }
            return isValid;
        }

        /// <summary>
        /// ファイル読み込み
        /// </summary>
        /// <returns></returns>
        public EErrorCode LoadData()
        {
            EErrorCode deRes = EErrorCode.NORMAL;
            try
            {
                // Both the file and every section/key must be present. Otherwise nothing is read
                // and the fields keep their earlier values, which are null on a fresh instance.
                if (System.IO.File.Exists(CstrIniFilePath) && ExistSectionKey())
                {
                    CIniFile CCiniFile = new CIniFile(CstrIniFilePath);

                    // 言語(未対応の値は未設定扱い)
                    string DstrLang = CCiniFile.GetValue(SECTION_SETTING, KEY_LANGUAGE);
                    // The null check matters because `Dictionary.ContainsKey(null)` throws
                    // `ArgumentNullException`. The lookup is case-sensitive: "de" gives GE, while
                    // "DE", "fr" or a missing value give NONE.
                    if (DstrLang != null && CdicLangToType.ContainsKey(DstrLang))
                    {
                        DeLangType = CdicLangToType[DstrLang];
                    }
                    else
                    {
                        // NONE is not an error here, because the setting section is always
                        // considered valid.
                        DeLangType = ELangType.NONE;
                    }

                    // 通信設定
                    DstrMinCommInterval = CCiniFile.GetValue(SECTION_COMMUNICATION, KEY_MIN_COMMUNICATION_INTERVAL);
                    DstrResTimeout = CCiniFile.GetValue(SECTION_COMMUNICATION, KEY_RESPONSE_TIMEOUT);
                    DstrResTimeoutDataEnable = CCiniFile.GetValue(SECTION_COMMUNICATION, KEY_RESPONSE_ENABLE_TIMEOUT);
                    DstrCommTimeout = CCiniFile.GetValue(SECTION_COMMUNICATION, KEY_COMMUNICATION_TIMEOUT);

                    // トラブルシューティング設定
                    DstrCode = CCiniFile.GetValue(SECTION_TROUBLESHOOTING, KEY_CODE);
                    // The stored pattern keeps its [CODE], [LANGUAGE], [ERROR] and [SUBERROR]
                    // placeholders; GetTroubleshootingUrl fills them in later.
                    DstrTroubleshootingUrl = CCiniFile.GetValue(SECTION_TROUBLESHOOTING, KEY_URL);
                }
                else
                {
                    // 設定ファイルが存在しない or 設定ファイル内にセクション・キーが存在しない
                    deRes = EErrorCode.INI_READ_ERROR;
                }
            }
            catch
            {
                // 読み込みに失敗
                deRes = EErrorCode.INI_READ_ERROR;
            }

            // 有効値判定
            if (!IsValid())
            {
                // Runs even after a read failure or exception. Null fields then fail
                // `uint.TryParse`, so the result stays INI_READ_ERROR. A successful read with bad
                // numbers or a changed URL also ends here.
                deRes = EErrorCode.INI_READ_ERROR;
            }

            // NORMAL only when the file was read without exception and every validity check
            // passed.
            return deRes;
        }

        /// <summary>
        /// ファイル保存
        /// </summary>
        /// <returns></returns>
        public EErrorCode SaveFile()
        {
            EErrorCode deErrorCode = EErrorCode.NORMAL;
            try
            {
                CIniFile CCiniFile = new CIniFile(CstrIniFilePath);
                // Only the language is written, and the COM port and communication values are left
                // as they are. NONE maps to "en-us", so saving NONE and loading again gives EN.
                CCiniFile.SetValue(SECTION_SETTING, KEY_LANGUAGE, CdicTypeToLang[DeLangType]);
            }
            catch
            {
                deErrorCode = EErrorCode.INI_WRITE_ERROR;
            }
            return deErrorCode;
        }

        /// <summary>
        /// COMポートを取得
        /// </summary>
        /// <returns>COMポート名</returns>
        public string GetCOMPort()
        {
            // Set only through SetCOMPort; LoadData does not assign this field.
            return DstrCOMPort;
        }

        /// <summary>
        /// COMポートを設定する
        /// </summary>
        /// <param name="DstrInCOMPort">COMポート名</param>
        public void SetCOMPort(string DstrInCOMPort)
        {
            DstrCOMPort = DstrInCOMPort;
        }

        /// <summary>
        /// 言語を取得
        /// </summary>
        /// <returns>言語</returns>
        public ELangType GetLangType()
        {
            return DeLangType;
        }

        /// <summary>
        /// 言語を設定する
        /// </summary>
        /// <param name="DeInLangType">言語</param>
        public void SetLangType(ELangType DeInLangType)
        {
            DeLangType = DeInLangType;
        }

        /// <summary>
        /// 最小通信間隔値を取得
        /// </summary>
        /// <returns>最小通信間隔値</returns>
        public string GetMinCommInterval()
        {
            // Returned as the unparsed INI text. After a successful LoadData it is known to parse
            // as a `uint`.
            return DstrMinCommInterval;
        }

        /// <summary>
        /// 応答タイムアウト値取得
        /// </summary>
        /// <returns>応答タイムアウト値</returns>
        public string GetResTimeout()
        {
            return DstrResTimeout;
        }

        /// <summary>
        /// 応答タイムアウト値(データ有効時)取得
        /// </summary>
        /// <returns>応答タイムアウト値(データ有効時)</returns>
        public string GetResTimeoutDataEnable()
        {
            return DstrResTimeoutDataEnable;
        }

        /// <summary>
        /// 通信を再接続するまでの待ち時間を取得
        /// </summary>
        /// <returns>通信を再接続するまでの待ち時間</returns>
        public string GetCommTimeout()
        {
            return DstrCommTimeout;
        }

        /// <summary>
        /// トラブルシューティングURLを取得
        /// </summary>
        /// <param name="DeLangType">言語</param>
        /// <returns>トラブルシューティングURL(絶対パス)</returns>
        public string GetTroubleshootingUrl(ELangType DeLangType, string DstrErrorCode, string DstrSubErrorCode)
        {
            string deTmp = DstrTroubleshootingUrl;
            string startupFolder = System.AppDomain.CurrentDomain.BaseDirectory;

            // The `DeLangType` parameter hides the field of the same name, so the caller's
            // language, not the loaded one, picks the folder. For example, code "123", JP, error
            // "E1", sub-error "02" turn the pattern into "123/ja/E1_02.html".
            deTmp = deTmp.Replace("[CODE]", DstrCode);
            deTmp = deTmp.Replace("[LANGUAGE]", CdicTypeToLang[DeLangType]);
            deTmp = deTmp.Replace("[ERROR]", DstrErrorCode);
            deTmp = deTmp.Replace("[SUBERROR]", DstrSubErrorCode);

            // Plain string concatenation rather than Path.Combine. This relies on BaseDirectory
            // ending with a separator, which makes the example "<base>\123/ja/E1_02.html".
            return startupFolder + deTmp;
        }
    }
}
