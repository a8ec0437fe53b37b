/*
 * Pairs each EAllowBeamSetting value with its localized display label from the project resources,
 * exposed through DstrViewName for the view.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using SDManager2.Common.Setting;

namespace SDManager2.ViewModels.Parameter
{
    public class CFixAllowBeamInfo
    {
        /// <summary>
        /// 許容ビーム数
        /// </summary>
        public EAllowBeamSetting DeAllowBeam { get; private set; }

        /// <summary>
        /// ビュー上に表示した文字列
        /// </summary>
        public string DstrViewName { get; private set; }

        public CFixAllowBeamInfo(EAllowBeamSetting DeInAllowBeams, string DstrInViewName)
        {
            this.DeAllowBeam = DeInAllowBeams;
            this.DstrViewName = DstrInViewName;
        }

        private static Dictionary<EAllowBeamSetting, string> DdicAllowBeamsLabelMap;

        public static CFixAllowBeamInfo Create(EAllowBeamSetting DeAllowBeams)
        {
                // The label map is rebuilt from the resources on every call, and any value missing
                // from it throws KeyNotFoundException.
                CFixAllowBeamInfo.DdicAllowBeamsLabelMap = new Dictionary<EAllowBeamSetting, string>()
                {
                    {EAllowBeamSetting.DISABLED, Properties.Resources.FixAllowBeam_Disabled},
                    {EAllowBeamSetting.ALLOW_BEAM_1, Properties.Resources.FixAllowBeam_1Beam},
                    {EAllowBeamSetting.ALLOW_BEAM_2, Properties.Resources.FixAllowBeam_2Beams},
                    {EAllowBeamSetting.ALLOW_BEAM_3, Properties.Resources.FixAllowBeam_3Beams},
                    {EAllowBeamSetting.ALLOW_BEAM_4, Properties.Resources.FixAllowBeam_4Beams},
                    {EAllowBeamSetting.ALLOW_BEAM_5, Properties.Resources.FixAllowBeam_5Beams},
                };

            return new CFixAllowBeamInfo(DeAllowBeams, CFixAllowBeamInfo.DdicAllowBeamsLabelMap[DeAllowBeams]);
        }

        public static IEnumerable<CFixAllowBeamInfo> Create()
        {
            // Yields one item per enum member in Enum.GetValues order, so every member needs a
            // label entry or the enumeration throws when it reaches that member.
            foreach (var DeType in Enum.GetValues(typeof(EAllowBeamSetting)))
            {
                yield return CFixAllowBeamInfo.Create((EAllowBeamSetting)DeType);
            }
        }
    }
}
