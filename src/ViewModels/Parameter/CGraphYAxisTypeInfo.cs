/*
 * Pairs each graph Y-axis type enum value with a display label taken from the application
 * resources, for binding to a selector. Create(EGraphYAxisType) builds the label table and returns
 * one labeled item, and the parameterless Create yields one item for each value the enum defines,
 * in enum order.
 */
using System;
using System.Collections.Generic;
using SDManager2.Common.Setting;
using SDManager2.Properties;

namespace SDManager2.ViewModels.Parameter
{
    /// <summary>
    /// LSB監視で使用するビュータイプ情報
    /// </summary>
    public class CGraphYAxisTypeInfo
    {
        /// <summary>
        /// 値から表示文字列への辞書
        /// </summary>
        private static Dictionary<EGraphYAxisType, String> DdicGraphYAxisTypeLabelMap;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="DeInGraphYAxisType">表示する値を示す Enum</param>
        /// <param name="DstrInViewName">表示文字列</param>
        public CGraphYAxisTypeInfo(EGraphYAxisType DeInGraphYAxisType, String DstrInViewName)
        {
            DeGraphYAxisType = DeInGraphYAxisType;
            DstrViewName = DstrInViewName;
        }

        /// <summary>
        /// Factoryメソッド
        /// </summary>
        /// <param name="DeGraphYAxisType">表示する値を示すEnum</param>
        /// <returns>CGraphYAxisTypeInfoオブジェクト</returns>
        public static CGraphYAxisTypeInfo Create(EGraphYAxisType DeGraphYAxisType)
        {
            // The table is rebuilt on each call, so every item reads its label from the resources
            // at the moment it is created.
            DdicGraphYAxisTypeLabelMap = new Dictionary<EGraphYAxisType, string>
            {
                  { EGraphYAxisType.YAXIS_LEVEL,   Resources.GraphYAxisType_Level  }
                , { EGraphYAxisType.YAXIS_PERCENT, Resources.GraphYAxisType_Percent }
            };

            // Looking up an enum value that has no entry in the table throws KeyNotFoundException
            // from the Dictionary indexer.
            return new CGraphYAxisTypeInfo(DeGraphYAxisType, DdicGraphYAxisTypeLabelMap[DeGraphYAxisType]);
        }

        /// <summary>
        /// 対象列挙型ごとのCreateメソッドを作成し、Enumerableを用いて返す
        /// </summary>
        /// <returns>生成したCGraphYAxisTypeInfo型のEnumerable</returns>
        /// <exception cref="ArgumentException">CGraphYAxisTypeInfo.Create(Enum)のエラー</exception>
        public static IEnumerable<CGraphYAxisTypeInfo> Create()
        {
            // Enumeration is deferred through yield, so nothing is created until the caller
            // iterates, and a missing label fails at that point.
            foreach (EGraphYAxisType DeType in Enum.GetValues(typeof(EGraphYAxisType)))
            {
                yield return Create(DeType);
            }
        }

        /// <summary>
        /// データ(EGraphYAxisType型)
        /// </summary>
        public EGraphYAxisType DeGraphYAxisType { get; private set; }

        /// <summary>
        /// 表示文字列
        /// </summary>
        public String DstrViewName { get; private set; }
    }
}
