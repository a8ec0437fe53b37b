/*
 * Pairs an EFuncMode value with its localized display label for the view; the list form exposes
 * only SEQ_BEAM.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using SDManager2.Common;
using SDManager2.Common.Setting;

namespace SDManager2.ViewModels.Parameter
{
    public class CFltBlankingModeInfo : CViewModelBase
    {
        /// <summary>
        /// ブランキング機能拡張許容ビーム数
        /// </summary>
        public EFuncMode DeFuncMode { get; private set; }

        /// <summary>
        /// ビュー上に表示した文字列
        /// </summary>
        public string DstrViewName { get; private set; }
    
        public CFltBlankingModeInfo(EFuncMode DeInFuncMode, string DstrInViewName)
        {
            this.DeFuncMode = DeInFuncMode;
            this.DstrViewName = DstrInViewName;
        }

        private static Dictionary<EFuncMode, string> DdicFuncModeLabelMap;

        /// <summary>
        /// Only SEQ_BEAM has a label, so any other value throws KeyNotFoundException.
        /// </summary>
        public static CFltBlankingModeInfo Create(EFuncMode DeInFuncMode)
        {
            CFltBlankingModeInfo.DdicFuncModeLabelMap = new Dictionary<EFuncMode, string>()
            {
                {EFuncMode.SEQ_BEAM, Properties.Resources.Flt_FuncMode_SeqBeam},
            };

            return new CFltBlankingModeInfo(DeInFuncMode, CFltBlankingModeInfo.DdicFuncModeLabelMap[DeInFuncMode]);
        }

        public static IEnumerable<CFltBlankingModeInfo> Create()
        {
            // The filter limits the enumeration to SEQ_BEAM, the one mapped value, so the lookup
            // in the single-item Create cannot fail.
            foreach (var DeType in Enum.GetValues(typeof(EFuncMode)))
            {
                // ビーム単体は、とりあえず無しということで。
                if ((EFuncMode)DeType == EFuncMode.SEQ_BEAM)
                {
                    yield return CFltBlankingModeInfo.Create((EFuncMode)DeType);
                }
            }
        }
    }
}
