/*
 * A warning-zone beam set that only passes its zone type and beam counts on to CZoneBeams.
 */
using SDManager2.Common.Setting;

namespace SDManager2.Common
{
    class CWarningZoneBeams : CZoneBeams
    {
        public CWarningZoneBeams(EWarningZoneType inEType, int inDiNumOfBeams, int inDiTotalNumOfBeams) : base(inEType, inDiNumOfBeams, inDiTotalNumOfBeams)
        {

        }
    }
}
