/*
 * Pairs a CInterlockSetting with an error code that starts as NORMAL. The setting itself is null
 * until SetInterlockSetting is called, so a fresh instance returns null from GetInterlockSetting
 * while still reporting NORMAL.
 */
using SDManager2.Common.Setting;
using System.Windows;
namespace SDManager2.Common.Data
{
    class CInterlockSettingInfo
    {
        CInterlockSetting DclInterlockSetting;
        EErrorCode DeErrorCode;
        public CInterlockSettingInfo()
        {
            this.DeErrorCode = EErrorCode.NORMAL;
        }

        public CInterlockSetting GetInterlockSetting()
        {
            return DclInterlockSetting;
        }

        public void SetInterlockSetting(CInterlockSetting DclInInterlockSetting)
        {
            this.DclInterlockSetting = DclInInterlockSetting;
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
