using System.Collections.Generic;
using SDManager2.Common.Setting;
using SDManager2.Properties;
using System;

namespace SDManager2.ViewModels.Parameter
{
    /// <summary>
    /// CMutTypeStandardInfo は、通常モード 投光器・受光器の運転方法 を管理する情報クラスです。
    /// </summary>
    public class CMutTypeStandardInfo
    {
        // 運転方法とラベルの情報
        private static Dictionary<EMutTypeStandard, string> DdicMutLabelMap = null;

        /// <summary>
        /// 運転方法モード プロパティ
        /// </summary>
        public EMutTypeStandard DeMutType { get; private set; }

        /// <summary>
        /// 描画文字列プロパティ
        /// </summary>
        public string DstrViewName { get; private set; }

        /// <summary>
        /// 通常モード 投光器・受光器の運転方法 情報を初期化する
        /// </summary>
        /// <param name="DeInMutType">運転方法</param>
        /// <param name="DstrInLabel">描画文字列</param>
        public CMutTypeStandardInfo(EMutTypeStandard DeInMutType, string DstrInLabel)
        {
            DeMutType = DeInMutType;
            DstrViewName = DstrInLabel;
        }

        /// <summary>
        /// 通常モード 投光器・受光器の運転方法 情報を作成する
        /// </summary>
        /// <param name="DeMutType">運転方法</param>
        /// <returns></returns>
        public static CMutTypeStandardInfo Create(EMutTypeStandard DeMutType)
        {
            DdicMutLabelMap =
                new Dictionary<EMutTypeStandard, string>() {
                    { EMutTypeStandard.PARALLEL, Resources.OneData_Parallel },
                    { EMutTypeStandard.CLOSS, Resources.OneData_Cross }
            };

            return new CMutTypeStandardInfo(DeMutType, DdicMutLabelMap[DeMutType]);
        }

        /// <summary>
        /// 通常モード 投光器・受光器の運転方法 情報を作成する
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<CMutTypeStandardInfo> Create()
        {
            // パターン全てに対応した 通常モード 投光器・受光器の運転方法 情報を返す
            foreach (EMutTypeStandard DeType in Enum.GetValues(typeof(EMutTypeStandard)))
            {
                yield return Create(DeType);
            }
        }
    }
}
