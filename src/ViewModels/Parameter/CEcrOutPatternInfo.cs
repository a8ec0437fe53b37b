/*
 * Pairs an output pattern value with a display label from Resources, for the ECR pattern choice
 * list. The parameterless Create walks every value of EOutputPattern in declaration order. It
 * builds one item per value through the single-value Create. Because of this, each enum value
 * needs an entry in the label map, or listing stops with an exception at that value.
 */
using System.Collections.Generic;
using SDManager2.Common.Setting;
using SDManager2.Properties;
using System;

namespace SDManager2.ViewModels.Parameter
{
    /// <summary>
    /// CEcrOutPatternInfo は、出力パターンを管理する情報クラスです。
    /// </summary>
    public class CEcrOutPatternInfo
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
        /// ECR出力パターン情報を初期化する
        /// </summary>
        /// <param name="DeInOutputPattern">出力パターン</param>
        /// <param name="DstrInViewName">描画文字列</param>
        public CEcrOutPatternInfo(EOutputPattern DeInOutputPattern, string DstrInViewName)
        {
            DeOutputPattern = DeInOutputPattern;
            DstrViewName = DstrInViewName;
        }

        /// <summary>
        /// ECR出力パターン情報を作成する
        /// </summary>
        /// <param name="DeOutOpeMode">出力パターン</param>
        /// <returns></returns>
        public static CEcrOutPatternInfo Create(EOutputPattern DeOutOpeMode)
        {
            // Rebuilt on every call with four entries, SOLID_ON and FLASH_1 to FLASH_3, so labels
            // are read from Resources each time.
            DdicOutputPatternLabelMap =
                new Dictionary<EOutputPattern, string>() {
                    { EOutputPattern.SOLID_ON, Resources.OutPattern_On },
                    { EOutputPattern.FLASH_1, Resources.OutPattern_Flash1 },
                    { EOutputPattern.FLASH_2, Resources.OutPattern_Flash2 },
                    { EOutputPattern.FLASH_3, Resources.OutPattern_Flash3 }
            };

            // A key that is not in the map makes the indexer throw KeyNotFoundException.
            return new CEcrOutPatternInfo(DeOutOpeMode, DdicOutputPatternLabelMap[DeOutOpeMode]);
        }

        /// <summary>
        /// ECR出力パターン情報を作成する
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<CEcrOutPatternInfo> Create()
        {
            // パターン全てに対応したECR出力パターン情報を返す
            foreach (EOutputPattern DeMode in Enum.GetValues(typeof(EOutputPattern)))
            {
                // Items are yielded lazily, so a missing label only throws when iteration reaches
                // that value. Items already yielded stay with the caller.
                yield return Create(DeMode);
            }
        }
    }
}
