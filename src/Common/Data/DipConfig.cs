/*
 * CDipConfig records whether the DIP switch or the configuration setting is active, and converts
 * that choice to and from a fixed text field. CDipConfigInfo pairs a CDipConfig with an error code
 * starting at NORMAL.
 */
using SDManager2.Common.Setting;
namespace SDManager2.Common.Data
{
    public class CDipConfig : CDataAddrress
    {
        /// <summary>
        /// New instances start with CONFIG active.
        /// </summary>
        static private EDipConfigSetting CeInitActiveParam = EDipConfigSetting.CONFIG;
        private EDipConfigSetting DeActiveParam;
        public CDipConfig()
        {
            DeActiveParam = CeInitActiveParam;
        }

        public EDipConfigSetting GetActiveParam()
        {
            return DeActiveParam;
        }

        public void SetActiveParam(EDipConfigSetting DeInActiveParam)
        {
            DeActiveParam = DeInActiveParam;
        }

        /// <summary>
        /// Builds an eight-character text: "00" for DIP, "01" for anything else, then six zeros, so
        /// CONFIG yields "01000000".
        /// </summary>
        public string GetDataText()
        {
            string DstrDataText;

            if (DeActiveParam == EDipConfigSetting.DIP)
            {
                DstrDataText = "00";
            }
            else
            {
                DstrDataText = "01";
            }

            DstrDataText += "000000";

            return DstrDataText;
        }

        public void RefreshData(string DstrDataText)
        {
            int _DiPos = 0;
            // Reads CiDipConfigActiveParam characters from the start of the text; that length
            // comes from CDataAddrress. Only an exact "00" selects DIP, and any other value falls
            // back to CONFIG. Substring throws if the text is shorter than that length.
            string _DstrActiveParam = DstrDataText.Substring(_DiPos, CiDipConfigActiveParam);

            //DIPスイッチ設定
            if (_DstrActiveParam == "00")
            {
                DeActiveParam = EDipConfigSetting.DIP;
            }
            //コンフィグ設定
            else
            {
                DeActiveParam = EDipConfigSetting.CONFIG;
            }
        }
    }
    public class CDipConfigInfo
    {
        /// <summary>
        /// Null until SetDipConfig is called.
        /// </summary>
        CDipConfig DclDipConfig;
        EErrorCode DeErrorCode;
        public CDipConfigInfo()
        {
            this.DeErrorCode = EErrorCode.NORMAL;
        }

        public CDipConfig GetDipConfig()
        {
            return DclDipConfig;
        }

        public void SetDipConfig(CDipConfig DclInDipConfig)
        {
            this.DclDipConfig = DclInDipConfig;
        }

        public EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }

        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            this.DeErrorCode = DeInErrorCode;
        }
    }
}
