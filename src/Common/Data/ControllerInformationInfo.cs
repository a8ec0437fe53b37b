/*
 * Holds two values for a controller: an integer interface-unit version and an error code from
 * Setting.EErrorCode. A new instance starts at version 0 and NORMAL. Each getter and setter pair
 * reads or overwrites one field with no checks, so the error code stays as last set until it is
 * set again.
 */
namespace SDManager2.Common.Data
{
    /// <summary>
    /// Controller information (example: controller ID, version information, etc.) management class.
    /// </summary>
    public class ControllerInformationInfo
    {
        /// <summary>
        /// I/F unit version representation
        /// </summary>
        private int nInterfaceUnitVersion;

        /// <summary>
        /// error code
        /// </summary>
        private Setting.EErrorCode DeErrorCode;

        /// <summary>
        /// Constructor
        /// </summary>
        public ControllerInformationInfo()
        {
            nInterfaceUnitVersion = 0;
            DeErrorCode = Setting.EErrorCode.NORMAL;
        }

        /// <summary>
        /// Refer to I/F unit version
        /// </summary>
        /// <returns>I/F Unit Version</returns>
        public int GetInterfaceUnitVersion()
        {
            return nInterfaceUnitVersion;
        }

        /// <summary>
        /// Set I/F unit version
        /// </summary>
        /// <param name="nVer">I/F unit version</param>
        public void SetInterfeceUnitVersion(int nVer)
        {
            // Stored as given, with no range check, so zero or negative values are accepted; zero
            // is also the value before any set.
            nInterfaceUnitVersion = nVer;
        }

        /// <summary>
        /// Gets the internal error code.
        /// </summary>
        /// <returns></returns>
        /// <remarks>Gets the error code in cases of an error in DB access.</remarks>
        public Setting.EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }

        /// <summary>
        /// Set internal error code.
        /// </summary>
        /// <param name="DeInErrorCode">Internal error code to set.</param>
        /// <remarks>Call when an error occurs in DB access. (normal end is not required)</remarks>
        public void SetErrorCode(Setting.EErrorCode DeInErrorCode)
        {
            DeErrorCode = DeInErrorCode;
        }
    }
}
