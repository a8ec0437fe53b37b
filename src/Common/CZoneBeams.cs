/*
 * Models which beams of a light curtain belong to a zone as one ON or OFF byte per beam, with
 * index 0 being beam 1. Each constructor builds the list in its own way: all off, a 1-based
 * bottom-to-top range, a count at the upper or lower end, or a list of strings. The other methods
 * read the list back as bottom and top beam numbers or a count, combine two zones, and check
 * coverage, overlap, the two ends and whether the OFF beams form one run.
 */
using System;
using System.Collections.Generic;

namespace SDManager2.Common
{

    /// <summary>
    /// BeamArea class
    /// </summary>
    internal class CZoneBeams
    {
        private const byte OFF = 0;
        private const byte ON = 1;

        /// <summary>
        /// Public and set apart from the list. The methods index up to DiTotalNumOfBeams, so the
        /// list must hold at least that many entries.
        /// </summary>
        public int DiTotalNumOfBeams;
        protected List<byte> DlstBemas = new List<byte>();
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="inDiTotalNumOfBeams">Total number</param>
        public CZoneBeams(int inDiTotalNumOfBeams)
        {
            DiTotalNumOfBeams = inDiTotalNumOfBeams;
            for (var i = 0; i < DiTotalNumOfBeams; i++)
            {
                byte iBeam = OFF;
                DlstBemas.Add(iBeam);
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="inDiBottomBeam">Lower light axis</param>
        /// <param name="inDiTopBeam">Upper light axis</param>
        /// <param name="inDiTotalNumOfBeams">Total number of light axis</param>
        public CZoneBeams(int inDiBottomBeam, int inDiTopBeam, int inDiTotalNumOfBeams)
        {
            DiTotalNumOfBeams = inDiTotalNumOfBeams;
            for (var i = 0; i < DiTotalNumOfBeams; i++)
            {
                byte iBeam = OFF;
                // Bottom and top are 1-based and inclusive: (3, 5, 8) turns on indices 2 to 4,
                // giving 0,0,1,1,1,0,0,0. A bottom above the top leaves every beam OFF.
                if ((inDiBottomBeam - 1 <= i) && (i <= inDiTopBeam - 1))
                {
                    iBeam = ON;
                }
                else
                {
                    iBeam = OFF;
                }
                DlstBemas.Add(iBeam);
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="inEType"></param>
        /// <param name="inDiNumOfBeams"></param>
        /// <param name="inDiTotalNumOfBeams"></param>
        public CZoneBeams(Setting.EWarningZoneType inEType, int inDiNumOfBeams, int inDiTotalNumOfBeams)
        {
            DiTotalNumOfBeams = inDiTotalNumOfBeams;
            for (var i = 0; i < DiTotalNumOfBeams; i++)
            {
                byte iBeam = OFF;
                // Any type other than the two cases below leaves every beam OFF.
                switch(inEType){
                    case Setting.EWarningZoneType.ENABLED_UPPER:
                        // ENABLED_UPPER turns on the last inDiNumOfBeams beams: with 2 of 8, that
                        // is indices 6 and 7, which are beams 7 and 8.
                        if (i >= (inDiTotalNumOfBeams - inDiNumOfBeams))
                        {
                            iBeam = ON;
                        }
                        else
                        {
                            iBeam = OFF;
                        }
                        break;
                    case Setting.EWarningZoneType.ENABLED_LOWER:
                        // ENABLED_LOWER turns on the first ones: 2 of 8 gives beams 1 and 2.
                        if (i < inDiNumOfBeams)
                        {
                            iBeam = ON;
                        }
                        else
                        {
                            iBeam = OFF;
                        }
                        break;
                }

                DlstBemas.Add(iBeam);
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="inDlstBeams"></param>
        /// <param name="inDiTotalNumOfBeams"></param>
        public CZoneBeams(List<string> inDlstBeams, int inDiTotalNumOfBeams)
        {
            DiTotalNumOfBeams = inDiTotalNumOfBeams;
            var i = 0;
            foreach (var DtmpBeam in inDlstBeams)
            {
                // Strings past the total are ignored. A shorter input leaves the list short, and
                // the index-based methods then throw.
                if (i >= DiTotalNumOfBeams)
                {
                    break;
                }

                byte iBeam = OFF;
                // Only exactly "0" is OFF; any other text, such as "1" or "x", counts as ON.
                if (DtmpBeam.Equals("0"))
                {
                    iBeam = OFF;
                }
                else
                {
                    iBeam = ON;
                }

                DlstBemas.Add(iBeam);
                i++;
            }
        }

        /// <summary>
        /// Gets the selected area Low light axis
        /// </summary>
        /// <returns>It is a position between 1 and 48, and returns 0 if there is no light axis selected.</returns>
        protected int GetBottomBeam()
        {
            // Scans upward and returns the 1-based number of the first ON beam: 0,0,1,1,1,0
            // returns 3, and an all-OFF zone returns 0.
            var iRet = 0;
            for (var i = 0; i < DiTotalNumOfBeams; i++)
            {
                if (DlstBemas[i] == ON)
                {
                    iRet = i + 1;
                    break;
                }
            }
            return iRet;           
        }
        /// <summary>
        /// Gets the region's selected upper light axis
        /// </summary>
        /// <returns>Position of 1 to 48 is returned, and when light selection axis does not exist, 0 is returned.</returns>
        protected int GetTopBeam()
        {
            // Scans downward for the last ON beam: 0,0,1,1,1,0 gives 5, and all OFF gives 0.
            var iRet = 0;
            for (var i = DiTotalNumOfBeams - 1; i >= 0; i--)
            {
                if (DlstBemas[i] == 1)
                {
                    iRet = i +1;
                    break;
                }
            }
            return iRet;
        }
        /// <summary>
        /// Gets the specified number of light axes in the area.
        /// </summary>
        /// <returns></returns>
        protected int GetSettingBeams()
        {
            // Counts ON entries over the whole list, gaps included: 1,0,1 gives 2.
            var iRet = 0;
            foreach (var DtmpBeam in DlstBemas)
            {
                var tmpBeam = DtmpBeam;
                if (tmpBeam == 1)
                {
                    iRet += 1;
                }
            }
            return iRet;
        }
        /// <summary>
        /// Add light axis from another area to this area.
        /// </summary>
        /// <param name="inDclMerge">Another area to add to this area</param>
        public void Merge(CZoneBeams inDclMerge)
        {
            // Bitwise OR per beam, so a beam that is ON in either zone becomes ON here. The other
            // zone is left unchanged and must hold at least DiTotalNumOfBeams entries.
            for (var i = 0; i < DiTotalNumOfBeams; i++)
            {
                DlstBemas[i] = (byte) (DlstBemas[i] | inDclMerge.DlstBemas[i]);
            }
        }
        /// <summary>
        /// Captures all light axes
        /// </summary>
        /// <returns></returns>
        public bool IsAllBeamsArea()
        {
            // True only when no beam is OFF; an empty list returns true.
            var bRet = true;
            foreach (var DtmpBeam in DlstBemas)
            {
                if (DtmpBeam == 0)
                {
                    bRet = false;
                }
            }
            return bRet;
        }
        /// <summary>
        /// Judge as not selecting all light axes
        /// </summary>
        /// <returns></returns>
        public bool IsNonBeamsArea()
        {
            // True when no beam is ON. An empty list also returns true, so an empty zone counts as
            // both all and none.
            var bRet = true;
            foreach (var DtmpBeam in DlstBemas)
            {
                if (DtmpBeam == 1)
                {
                    bRet = false;
                }
            }
            return bRet;
        }
        /// <summary>
        /// Whether there is no error and the off - area has light axes connected to each other.
        /// </summary>
        /// <param name="TopBeam">Upper light axis</param>
        /// <param name="BottomBeam">Lower light axis</param>
        /// <returns>true: No error, false: Error</returns>
        public bool IsOffBeamsSequential(ref int TopBeam, ref int BottomBeam)
        {
            // Walks the beams once. The first OFF beam sets BottomBeam, the first ON beam after it
            // sets TopBeam to the beam below it, and any OFF beam after that makes the result
            // false. For 1,0,0,1,1 this gives Bottom 2, Top 3 and true; for 1,0,0,1,0 it gives
            // Bottom 2, Top 3 and false.
            var Sequential = true;
            var OffIs = false;
            var OffIe = false;

            TopBeam = 0;
            BottomBeam = 0;

            int DiBeamNo = 0;
            foreach (var Dtmpbeam in DlstBemas)
            {
                DiBeamNo++;

                if ((Dtmpbeam == OFF) && !OffIs)
                {
                    OffIs = true;
                    BottomBeam = DiBeamNo;
                }
                if (OffIs && (Dtmpbeam == ON) && !OffIe)
                {
                    OffIe = true;
                    TopBeam = DiBeamNo - 1;
                }
                if (OffIe && (Dtmpbeam == OFF))
                {
                    Sequential = false;                    
                }
            }
            // The OFF run reaches the last beam: 1,1,0,0 gives Top 4 and Bottom 3.
            if (!OffIe)
            {
                TopBeam = DiBeamNo;
            }
            // No OFF beam at all: both outputs stay 0 and the result is true.
            if (!OffIs)
            {
                TopBeam = 0;
            }
            return Sequential;
        }
        /// <summary>
        /// Determines if there are light axes in both that are set up.
        /// </summary>
        /// <param name="inDclOver">Another area</param>
        /// <returns>True: light axes are set in both, the specified areas overlap.
        /// False: Means that the edge specification area is not duplicated.</returns>
        public bool IsOverlapping(CZoneBeams inDclOver)
        {
            var bRet = false;
            // True if any index is ON in both zones: 1,1,0 against 0,1,1 overlaps at beam 2.
            for (var i=0; i<DiTotalNumOfBeams; i++)
            {
                if ((DlstBemas[i] == ON) && (inDclOver.DlstBemas[i] == ON))
                {
                    bRet = true;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Both ends of area are set
        /// </summary>
        /// <returns></returns>
        public bool IsSettingAtBothEnds()
        {
            var bRet = false;
            // Checks only the first and last entries, so 1,0,0,1 returns true even though the
            // middle is OFF. With a single beam, both refer to the same entry.
            if ((DlstBemas[0] == ON) && (DlstBemas[DiTotalNumOfBeams - 1] == ON))
            {
                bRet = true;
            }
            return bRet;
        }

    }
}
