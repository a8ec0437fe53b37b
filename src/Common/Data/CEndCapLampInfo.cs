/*
 * Groups the red, orange and green end-cap lamps with an error code. The constructor builds each
 * lamp with that color's defaults and sets the code to NORMAL. The getters return the live lamp
 * objects, so changes made through them show up here, and the setters swap whole lamps. IsEqual
 * checks each lamp's encoded text against CIFUData's reference for its color.
 */
using SDManager2.Common.Setting;

namespace SDManager2.Common.Data
{
    public class CEndCapLampInfo
    {
        CEndCapLamp DclEndCapLampRed;
        CEndCapLamp DclEndCapLampOrange;
        CEndCapLamp DclEndCapLampGreen;

        EErrorCode DeErrorCode;

        public CEndCapLampInfo():base()
        {
            DclEndCapLampRed = new CEndCapLamp(EEndCapLampColorSetting.RED);
            DclEndCapLampOrange = new CEndCapLamp(EEndCapLampColorSetting.ORANGE);
            DclEndCapLampGreen = new CEndCapLamp(EEndCapLampColorSetting.GREEN);
            DeErrorCode = EErrorCode.NORMAL;
        }

        public CEndCapLamp GetEndCapLampRed()
        {
            return DclEndCapLampRed;
        }

        public void SetEndCapLampRed(CEndCapLamp DclInEndCapLampRed)
        {
            DclEndCapLampRed = DclInEndCapLampRed;
        }

        public CEndCapLamp GetEndCapLampOrange()
        {
            return DclEndCapLampOrange;
        }

        public void SetEndCapLampOrange(CEndCapLamp DclInEndCapLampOrange)
        {
            DclEndCapLampOrange = DclInEndCapLampOrange;
        }

        public CEndCapLamp GetEndCapLampGreen()
        {
            return DclEndCapLampGreen;
        }

        public void SetEndCapLampGreen(CEndCapLamp DclInEndCapLampGreen)
        {
            DclEndCapLampGreen = DclInEndCapLampGreen;
        }

        public EErrorCode GetErrorCode()
        {
            return DeErrorCode;
        }

        public void SetErrorCode(EErrorCode DeInErrorCode)
        {
            DeErrorCode = DeInErrorCode;
        }

        /// <summary>
        /// Checks red, then orange, then green, and stops at the first mismatch. Each lamp must be
        /// non-null, because its IsEqual is called directly.
        /// </summary>
        public bool IsEqual()
        {
            bool RtnValue = DclEndCapLampRed.IsEqual(EEndCapLampColorSetting.RED);
            if (RtnValue)
            {
                RtnValue = DclEndCapLampOrange.IsEqual(EEndCapLampColorSetting.ORANGE);
            }
            if (RtnValue)
            {
                RtnValue = DclEndCapLampGreen.IsEqual(EEndCapLampColorSetting.GREEN);
            }

            return RtnValue;
        }
    }
}
