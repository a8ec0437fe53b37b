/*
 * Groups two power-on time detail records: a regular one and an Intg one. Both start as null and
 * stay null until their setters are called, so callers have to check for null before they use
 * either one.
 */
namespace SDManager2.Common.Data
{
    public class CPowerOnTimeLog
    {
        private CPowerOnTimeLogDtl DclPowerOnTimeLogDtl;
        private CPowerOnTimeLogDtl DclIntgPowerOnTimeLogDtl;

        public CPowerOnTimeLog()
        {
            this.DclPowerOnTimeLogDtl = null;
            this.DclIntgPowerOnTimeLogDtl = null;
        }

        public CPowerOnTimeLogDtl GetPowerOnTimeLogDtl()
        {
            return this.DclPowerOnTimeLogDtl;
        }

        public void SetPowerOnTimeLogDtl(CPowerOnTimeLogDtl DclInPowerOnTimeLogDtl)
        {
            this.DclPowerOnTimeLogDtl = DclInPowerOnTimeLogDtl;
        }

        public CPowerOnTimeLogDtl GetIntgPowerOnTimeLogDtl()
        {
            return this.DclIntgPowerOnTimeLogDtl;
        }

        public void SetIntgPowerOnTimeLogDtl(CPowerOnTimeLogDtl DclInIntgPowerOnTimeLogDtl)
        {
            this.DclIntgPowerOnTimeLogDtl = DclInIntgPowerOnTimeLogDtl;
        }
    }
}
