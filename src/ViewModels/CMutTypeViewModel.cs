/*
 * Pairs an EMutType value with a display label taken from resources. The static Create overloads
 * build one view model per enum value, looking up the label in a static map that is rebuilt on
 * every call.
 */
using System;
using System.Collections.Generic;
using SDManager2.Common;
using SDManager2.Common.Setting;
using SDManager2.Properties;

namespace SDManager2.ViewModels
{
    /// <summary>
    /// \ro[Nr[
    /// </summary>
    /// <remarks>
    /// TG[Rědr[ohgA
    /// Ŏ@̏\w胉xɊg肷ȂΈAύXB
    /// </remarks>
    public class CMutTypeViewModel : CViewModelBase
    {
        /// <summary>
        /// TG[Règwi
        /// </summary>
        private static Dictionary<EMutType, string> DdicMutLabelMap;

        /// <summary>
        /// Ŏ@\
        /// </summary>
        public EMutType DeMutType { get; private set; }

        /// <summary>
        /// RobN
        /// </summary>
        public string DstrViewName { get; private set; }

        /// <summary>
        /// RXgN^
        /// </summary>
        public CMutTypeViewModel(EMutType DeInMutType, string DstrInLabel)
        {
            DeMutType = DeInMutType;
            DstrViewName = DstrInLabel;
        }

        /// <summary>
        /// TG[Règwi
        /// </summary>
        public static CMutTypeViewModel Create(EMutType DeMutType)
        {
            //  Ŏ@\UXgA
            DdicMutLabelMap = new Dictionary<EMutType, string>()
            {
                { EMutType.STANDARD_1_CLOSS, Resources.MutType_Std1 },
                { EMutType.STANDARD_2_PARALLEL, Resources.MutType_Std2 },
                { EMutType.EXIT_ONLY, Resources.MutType_ExitOnly },
                { EMutType.POSITION_DETECTION, Resources.MutType_Position },
            };

            // The indexer throws KeyNotFoundException for any EMutType value that is not one of
            // the four keys above, so each enum member needs an entry in the map.
            return new CMutTypeViewModel(DeMutType, DdicMutLabelMap[DeMutType]);
        }

        /// <summary>
        /// Enumerates lazily: each EMutType value, in Enum.GetValues order (ascending by underlying
        /// value), becomes a view model only as the caller iterates, and each one rebuilds the
        /// label map.
        /// </summary>
        public static IEnumerable<CMutTypeViewModel> Create()
        {
            foreach (EMutType DeType in Enum.GetValues(typeof(EMutType)))
            {
                yield return Create(DeType);
            }
        }
    }
}
