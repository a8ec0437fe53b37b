/*
 * Pairs an output pattern value with a display label from Resources, for a list of pattern
 * choices. The single-value Create looks up the label and builds one item. The parameterless
 * Create yields exactly two items, SOLID_ON and then FLASH_1, in that order.
 */
using System.Collections.Generic;
using SDManager2.Common.Setting;
using SDManager2.Properties;

namespace SDManager2.ViewModels.Parameter
{
    /// <summary>
    /// CAuxOutPatternInfo は、出力パターンを管理する情報クラスです。
    /// </summary>
    public class CAuxOutPatternInfo
    {
        // パターンとラベルの情報
        private static Dictionary<EOutputPattern, string> DdicOutputPatternLabelMap = null;

        /// <summary>
        /// 出力パターン プロパティ
        /// </summary>
        public EOutputPattern DeOutputPattern { get; private set; }

        /// <summary>
        /// 描画文字列プロパティ
        /// </summary>
        public string DstrViewName { get; private set; }

        /// <summary>
        /// AUX出力パターン情報を初期化する
        /// </summary>
        /// <param name="DeInOutputPattern">出力パターン</param>
        /// <param name="DstrInViewName">描画文字列</param>
        public CAuxOutPatternInfo(EOutputPattern DeInOutputPattern, string DstrInViewName)
        {
            DeOutputPattern = DeInOutputPattern;
            DstrViewName = DstrInViewName;
        }

        /// <summary>
        /// AUX出力パターン情報を作成する
        /// </summary>
        /// <param name="DeOutOpeMode">出力パターン</param>
        /// <returns></returns>
        public static CAuxOutPatternInfo Create(EOutputPattern DeOutOpeMode)
        {
            // The static map is rebuilt on every call, so each item reads its label from Resources
            // at creation. SOLID_ON and FLASH_1 are its only keys.
            DdicOutputPatternLabelMap =
                new Dictionary<EOutputPattern, string>() {
                    { EOutputPattern.SOLID_ON, Resources.OutPattern_On },
                    { EOutputPattern.FLASH_1, Resources.OutPattern_Flash1 }
            };

            // A pattern that is not in the map makes the indexer throw KeyNotFoundException, and
            // no item is returned.
            return new CAuxOutPatternInfo(DeOutOpeMode, DdicOutputPatternLabelMap[DeOutOpeMode]);
        }

        /// <summary>
        /// AUX出力パターン情報を作成する
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<CAuxOutPatternInfo> Create()
        {
            // パターン全てに対応したAUX出力パターン情報を返す
            yield return Create(EOutputPattern.SOLID_ON);
            // Items are produced lazily, so each item, along with its map rebuild, is created only
            // when the caller's iteration reaches it.
            yield return Create(EOutputPattern.FLASH_1);
        }
    }
}
