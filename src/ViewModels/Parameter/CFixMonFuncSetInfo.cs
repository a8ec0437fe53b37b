/*
 * Pairs each EFixMonFuncSetting value with its localized display label from the project resources,
 * exposed through DstrViewName for the view.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using SDManager2.Common.Setting;

namespace SDManager2.ViewModels.Parameter
{
    public class CFixMonFuncSetInfo
    {
        /// <summary>
        /// 常時モニタリング機能拡張
        /// </summary>
        public EFixMonFuncSetting DeFixMonFunc { get; private set; }

        /// <summary>
        /// ビュー上に表示した文字列
        /// </summary>
        public string DstrViewName { get; private set; }

        public CFixMonFuncSetInfo(EFixMonFuncSetting DeInFixMonFunc, string DstrInViewName)
        {
            this.DeFixMonFunc = DeInFixMonFunc;
            this.DstrViewName = DstrInViewName;
        }

        private static Dictionary<EFixMonFuncSetting, string> DdicFixMonFuncLabelMap;

        public static CFixMonFuncSetInfo Create(EFixMonFuncSetting DeFixMonFunc)
        {
            // Rebuilt on every call; the three mapped values are the only ones Create accepts
            // without a KeyNotFoundException.
            CFixMonFuncSetInfo.DdicFixMonFuncLabelMap = new Dictionary<EFixMonFuncSetting, string>()
            {
                {EFixMonFuncSetting.DISABLED, Properties.Resources.Fix_FuncMonSet_Disabled},
                {EFixMonFuncSetting.LOCKOUT, Properties.Resources.Fix_FuncMonSet_Lockout},
                {EFixMonFuncSetting.BLANKING_FUNC_DISABLED, Properties.Resources.Fix_FuncMonSet_BlkZoneCancel},
            };

            return new CFixMonFuncSetInfo(DeFixMonFunc, CFixMonFuncSetInfo.DdicFixMonFuncLabelMap[DeFixMonFunc]);
        }

        public static IEnumerable<CFixMonFuncSetInfo> Create()
        {
            // Yields one item per enum member in Enum.GetValues order; an unmapped member makes
            // the enumeration throw when it is reached.
            foreach (var DeType in Enum.GetValues(typeof(EFixMonFuncSetting)))
            {
                yield return CFixMonFuncSetInfo.Create((EFixMonFuncSetting)DeType);
            }
        }
    }
}
