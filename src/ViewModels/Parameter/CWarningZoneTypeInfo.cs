/*
 * Pairs a warning-zone setting value with its label from Resources, for a selection list. The
 * single-value Create looks up the label in a map with three keys: ENABLED_UPPER, ENABLED_LOWER
 * and DISABLED. The parameterless Create walks every EWarningZoneType value in declaration order
 * and yields one item per value through the single-value Create.
 */
using System.Collections.Generic;
using SDManager2.Common.Setting;
using SDManager2.Properties;
using System;

namespace SDManager2.ViewModels.Parameter
{
    /// <summary>
    /// CWarningZoneTypeInfo は、警告ゾーン設定値 を管理する情報クラスです。
    /// </summary>
    public class CWarningZoneTypeInfo
    {
        // 警告ゾーン設定値とラベルの情報
        private static Dictionary<EWarningZoneType, string> DdicWarningZoneTypeLabelMap = null;

        /// <summary>
        /// 警告ゾーン設定値 プロパティ
        /// </summary>
        public EWarningZoneType DeWarningZoneType { get; private set; }

        /// <summary>
        /// 描画文字列プロパティ
        /// </summary>
        public string DstrViewName { get; private set; }

        /// <summary>
        /// 警告ゾーン設定値 を初期化する
        /// </summary>
        /// <param name="DeInWarningZoneType">警告ゾーン設定値</param>
        /// <param name="DstrInViewName">描画文字列</param>
        public CWarningZoneTypeInfo(EWarningZoneType DeInWarningZoneType, string DstrInViewName)
        {
            DeWarningZoneType = DeInWarningZoneType;
            DstrViewName = DstrInViewName;
        }

        /// <summary>
        /// 警告ゾーン設定値 情報を作成する
        /// </summary>
        /// <param name="DeWarningZoneType">警告ゾーン設定値</param>
        /// <returns></returns>
        public static CWarningZoneTypeInfo Create(EWarningZoneType DeWarningZoneType)
        {
            // Rebuilt on every call, so labels are read from Resources each time an item is made.
            DdicWarningZoneTypeLabelMap =
                new Dictionary<EWarningZoneType, string>() {
                    { EWarningZoneType.ENABLED_UPPER, Resources.WarZone_Fucn_EnableUp },
                    { EWarningZoneType.ENABLED_LOWER, Resources.WarZone_Func_EnableLow },
                    { EWarningZoneType.DISABLED, Resources.WarZone_Fucn_Disable }
            };

            // A value that is not one of the three keys makes the indexer throw
            // KeyNotFoundException.
            return new CWarningZoneTypeInfo(DeWarningZoneType, DdicWarningZoneTypeLabelMap[DeWarningZoneType]);
        }

        /// <summary>
        /// 警告ゾーン設定値 情報を作成する
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<CWarningZoneTypeInfo> Create()
        {
            foreach (EWarningZoneType DeType in Enum.GetValues(typeof(EWarningZoneType)))
            {
                // Items are yielded lazily, one per enum value. Any enum value without a label
                // stops the listing with an exception when iteration reaches it.
                yield return Create(DeType);
            }
        }
    }
}
