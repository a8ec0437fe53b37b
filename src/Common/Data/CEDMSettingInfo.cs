/*
 * Pairs a CEDMSetting with an error code that starts as NORMAL. The setting stays null until
 * SetEDMSetting is called, so GetEDMSetting returns null on a fresh instance.
 */
using SDManager2.Common.Setting;
namespace SDManager2.Common.Data
{
    class CEDMSettingInfo 
    {
        CEDMSetting DclEDMSetting;
        EErrorCode DeErrorCode;
        public CEDMSettingInfo()
        {
            this.DeErrorCode = EErrorCode.NORMAL;
        }

        public CEDMSetting GetEDMSetting()
        {
            return DclEDMSetting;
        }

        public void SetEDMSetting(CEDMSetting DclInEDMSetting)
        {
            this.DclEDMSetting = DclInEDMSetting;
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
