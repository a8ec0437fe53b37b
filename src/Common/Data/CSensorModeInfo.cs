/*
 * Pairs the current sensor mode with an error code; both start at NORMAL and change only through
 * their setters.
 */
using SDManager2.Common.Setting;

namespace SDManager2.Common.Data
{
    public class CSensorModeInfo
    {
        private ESensorMode DeSensorMode;
        /// <summary>
        /// The error code is stored beside the mode, and nothing in this class derives one from the
        /// other.
        /// </summary>
        private EErrorCode DeErrorCode;

        public CSensorModeInfo()
        {
            DeSensorMode = ESensorMode.NORMAL;
            DeErrorCode = EErrorCode.NORMAL;
        }

        public ESensorMode GetSensorMode()
        {
            return DeSensorMode;
        }
        public void SetSensorMode(ESensorMode DeInSensorMode)
        {
            DeSensorMode = DeInSensorMode;
        }

        public EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }
        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            DeErrorCode = DeInErrorCode;
        }
    }
}
