/*
 * Pairs a sensor-creation variant with its label from Resources, for a selection list. The
 * parameterless Create walks every ESensorCreateSpecial value and builds each item through the
 * single-value Create. That method's map has two keys, STANDARD and RR_STANDARD. Items are
 * produced lazily, in enum declaration order.
 */
using System.Collections.Generic;
using SDManager2.Common;
using SDManager2.Common.Setting;
using SDManager2.Properties;
using System;

namespace SDManager2.ViewModels.Parameter
{
    /// <summary>
    /// CSensorSpecialsInfo は、 センサ作成時の特殊機能 を管理する情報クラスです。
    /// </summary>
    public class CSensorSpecialsInfo : CViewModelBase
    {
        // 特殊機能とラベルの情報
        private static Dictionary<ESensorCreateSpecial, string> DdicSpecialLabelMap = null;

        /// <summary>
        /// 特殊機能 プロパティ
        /// </summary>
        public ESensorCreateSpecial DeSensorType { get; private set; }

        /// <summary>
        /// 描画文字列プロパティ
        /// </summary>
        public string DstrViewName { get; private set; }

        /// <summary>
        /// 特殊機能 を初期化する
        /// </summary>
        /// <param name="DeInSpecialFuncType">特殊機能</param>
        /// <param name="DstrInViewName">描画文字列</param>
        public CSensorSpecialsInfo(ESensorCreateSpecial DeInSpecialFuncType, string DstrInViewName)
        {
            DeSensorType = DeInSpecialFuncType;
            DstrViewName = DstrInViewName;
        }

        /// <summary>
        /// 特殊機能 情報を作成する
        /// </summary>
        /// <param name="DeInSpecialFuncType">特殊機能</param>
        /// <returns></returns>
        public static CSensorSpecialsInfo Create(ESensorCreateSpecial DeInSpecialFuncType)
        {
            // Rebuilt on each call, so every item reads its label from Resources when it is
            // created.
            DdicSpecialLabelMap =
                new Dictionary<ESensorCreateSpecial, string>() {
                    { ESensorCreateSpecial.STANDARD, Resources.New_F3SGRA },
                    { ESensorCreateSpecial.RR_STANDARD, Resources.New_F3SGRR }
            };

            // A value that is not in the map throws KeyNotFoundException. The full listing
            // therefore completes only while every enum value has a key here.
            return new CSensorSpecialsInfo(DeInSpecialFuncType, DdicSpecialLabelMap[DeInSpecialFuncType]);
        }

        /// <summary>
        /// 特殊機能 情報を作成する
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<CSensorSpecialsInfo> Create()
        {
            // パターン全てに対応した 特殊機能 情報を返す
            foreach (ESensorCreateSpecial DeType in Enum.GetValues(typeof(ESensorCreateSpecial)))
            {
                // Each step of the caller's iteration rebuilds the map once and creates one new
                // item.
                yield return Create(DeType);
            }
        }
    }
}
