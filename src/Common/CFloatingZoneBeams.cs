/*
 * Adds floating-beam and allowable-beam counts to the zone data kept by CZoneBeams, and answers
 * two yes/no checks that compare them.
 */
using SDManager2.Common;
namespace SDManager2.Common
{
    internal class CFloatingZoneBeams : CZoneBeams
    {
        private int DiFltBeams;
        private int DiAllowableBeams;
        public CFloatingZoneBeams(int inDiBottomBeam, int inDiTopBeam, int inDiFltBeams, int inDiAllowableBeams, int inDiNumOfBeams) : base(inDiBottomBeam, inDiTopBeam, inDiNumOfBeams)
        {
            this.DiFltBeams = inDiFltBeams;
            this.DiAllowableBeams = inDiAllowableBeams;
        }
        public bool IsFltBeamsLargeThanAllowableBeams()
        {
            bool flag_result = false;
            bool flag = this.DiFltBeams > this.DiAllowableBeams;
            if (flag)
            {
                flag_result = true;
            }
            return flag_result;
        }
        public bool IsFltAreaBeamsLargeThanFltBeams()
        {
            bool flag_result = false;
            // The floating area is top beam minus bottom beam, and an equal value counts as
            // enough. For example, top 10, bottom 4 and DiFltBeams 6 give 6 >= 6, so the result is
            // true. The other check uses a strict >, so 6 floating beams against 6 allowable beams
            // gives false.
            int DiFltAreaBeams = base.GetTopBeam() - base.GetBottomBeam();
            bool flag = DiFltAreaBeams >= this.DiFltBeams;
            if (flag)
            {
                flag_result = true;
            }
            return flag_result;
        }
    }
}
