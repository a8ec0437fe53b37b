/*
 * Pairs a power-on time log with the error code of the source it came from. A new instance holds a
 * log whose two detail records are null, together with EErrorCode.NORMAL.
 */
namespace SDManager2.Common.Data
{
    using SDManager2.Common.Setting;

    public class CPowerOnTimeLogInfo
    {
        private CPowerOnTimeLog DclPowerOnTimeLog;
        private EErrorCode DeErrorCode;

        public CPowerOnTimeLogInfo()
        {
            this.DclPowerOnTimeLog = new CPowerOnTimeLog();
            this.DeErrorCode = EErrorCode.NORMAL;
        }

        public CPowerOnTimeLog GetPowerOnTimeLog()
        {
            return this.DclPowerOnTimeLog;
        }

        public void SetPowerOnTimeLog(CPowerOnTimeLog DclInPowerOnTimeLog)
        {
            this.DclPowerOnTimeLog = DclInPowerOnTimeLog;
        }

        public EErrorCode GetErrorCode()
        {
            return this.DeErrorCode;
        }

        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            this.DeErrorCode = DeInErrorCode;
        }
    }
}
