/*
 * Pairs each graph view type enum value with a display label taken from the application resources,
 * for binding to a selector. Create(EGraphViewType) builds the label table and returns one labeled
 * item, and the parameterless Create yields one item for each value the enum defines, in enum
 * order.
 */
using System;
using System.Collections.Generic;
using SDManager2.Common.Setting;
using SDManager2.Properties;

namespace SDManager2.ViewModels.Parameter
{
    /// <summary>
    /// ビーム+高さ＋ワーク位置で使用するビュータイプ情報
    /// </summary>
    public class CGraphViewTypeInfo
    {
        /// <summary>
        /// 値から表示文字列への辞書
        /// </summary>
        private static Dictionary<EGraphViewType, String> DdicGraphViewTypeLabelMap;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="DeInGraphViewType">表示する値を示す Enum</param>
        /// <param name="DstrInViewName">表示文字列</param>
        public CGraphViewTypeInfo(EGraphViewType DeInGraphViewType, String DstrInViewName)
        {
            DeGraphViewType = DeInGraphViewType;
            DstrViewName = DstrInViewName;
        }

        /// <summary>
        /// Factoryメソッド
        /// </summary>
        /// <param name="DeGraphViewType">表示する値を示すEnum</param>
        /// <returns>CGraphViewTypeInfoオブジェクト</returns>
        public static CGraphViewTypeInfo Create(EGraphViewType DeGraphViewType)
        {
            // The label table is rebuilt on every call, so labels are read from the resources each
            // time an item is created.
            DdicGraphViewTypeLabelMap = new Dictionary<EGraphViewType, string>
            {
                  { EGraphViewType.WIDTH_BEAM,   Resources.GraphViewType_Beams  }
                , { EGraphViewType.WIDTH_LENGTH, Resources.GraphViewType_Length }
            };

            // The Dictionary indexer throws KeyNotFoundException for any enum value missing from
            // the table above, so each enum value needs an entry there.
            return new CGraphViewTypeInfo(DeGraphViewType, DdicGraphViewTypeLabelMap[DeGraphViewType]);
        }

        /// <summary>
        /// 対象列挙型ごとのCreateメソッドを作成し、Enumerableを用いて返す
        /// </summary>
        /// <returns>生成したCGraphViewTypeInfo型のEnumerable</returns>
        /// <exception cref="ArgumentException">CGraphViewTypeInfo.Create(Enum)のエラー</exception>
        public static IEnumerable<CGraphViewTypeInfo> Create()
        {
            // The iterator is lazy: items, and the label table, are only built as the caller
            // enumerates, so an error from a missing label shows up during enumeration.
            foreach (EGraphViewType DeType in Enum.GetValues(typeof(EGraphViewType)))
            {
                yield return Create(DeType);
            }
        }

        /// <summary>
        /// データ(EGraphViewType型)
        /// </summary>
        public EGraphViewType DeGraphViewType { get; private set; }

        /// <summary>
        /// 表示文字列
        /// </summary>
        public String DstrViewName { get; private set; }
    }
}
