/*
 * Pairs a fault-detection setting value with its label from Resources, for a selection list. The
 * parameterless Create walks every EFltMonFuncSetting value and skips LOCKOUT_DISABLED. It builds
 * each remaining item through the single-value Create, whose map holds DISABLED, LOCKOUT and
 * FIX_BLANKING_ZONE_DISABLED. The class derives from CViewModelBase, but its two properties are
 * set only in the constructor.
 */
using System.Collections.Generic;
using SDManager2.Common;
using SDManager2.Common.Setting;
using SDManager2.Properties;
using System;

namespace SDManager2.ViewModels.Parameter
{
    /// <summary>
    /// CFltMonFuncInfo は、 故障検出機能 を管理する情報クラスです。
    /// </summary>
    public class CFltMonFuncInfo : CViewModelBase
    {
        // 故障検出機能とラベルの情報
        private static Dictionary<EFltMonFuncSetting, string> DdicMonFuncLabelMap = null;

        /// <summary>
        /// 故障検出機能 プロパティ
        /// </summary>
        public EFltMonFuncSetting DeMonFuncType { get; private set; }

        /// <summary>
        /// 描画文字列プロパティ
        /// </summary>
        public string DstrViewName { get; private set; }

        /// <summary>
        /// 故障検出機能 を初期化する
        /// </summary>
        /// <param name="DeInMonFuncType">故障検出機能</param>
        /// <param name="DstrInViewName">描画文字列</param>
        public CFltMonFuncInfo(EFltMonFuncSetting DeInMonFuncType, string DstrInViewName)
        {
            DeMonFuncType = DeInMonFuncType;
            DstrViewName = DstrInViewName;
        }

        /// <summary>
        /// 故障検出機能 情報を作成する
        /// </summary>
        /// <param name="DeInMonFunc">故障検出機能</param>
        /// <returns></returns>
        public static CFltMonFuncInfo Create(EFltMonFuncSetting DeInMonFunc)
        {
            // Rebuilt on each call with three keys, so labels are read from Resources every time
            // an item is made.
            DdicMonFuncLabelMap =
                new Dictionary<EFltMonFuncSetting, string>() {
                    { EFltMonFuncSetting.DISABLED, Resources.Flt_Mon_Func_Disable },
                    { EFltMonFuncSetting.LOCKOUT, Resources.Flt_Mon_Func_Lockout },
                    { EFltMonFuncSetting.FIX_BLANKING_ZONE_DISABLED, Resources.Flt_Mon_Func_Zone_Disable }
            };

            // Calling this directly with LOCKOUT_DISABLED, or any other value not in the map,
            // throws KeyNotFoundException. The parameterless Create avoids this by filtering
            // LOCKOUT_DISABLED before the call.
            return new CFltMonFuncInfo(DeInMonFunc, DdicMonFuncLabelMap[DeInMonFunc]);
        }

        /// <summary>
        /// 故障検出機能 情報を作成する
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<CFltMonFuncInfo> Create()
        {
            // パターン全てに対応した 故障検出機能 情報を返す
            foreach (EFltMonFuncSetting DeType in Enum.GetValues(typeof(EFltMonFuncSetting)))
            {
                // LOCKOUT出来ない組合せは除く
                if (DeType != EFltMonFuncSetting.LOCKOUT_DISABLED) yield return Create(DeType);
            }
        }
    }
}
