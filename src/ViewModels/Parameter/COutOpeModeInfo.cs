/*
 * Pairs each output operation mode with a display label from Resources, for a mode choice list.
 * The single-value Create builds a lookup from mode values to label properties and returns one
 * item. The parameterless Create walks every EOutOpeMode value in declaration order and makes each
 * item through the single-value Create, yielding the items one at a time.
 */
using System.Collections.Generic;
using SDManager2.Properties;
using System;
using SDManager2.Common.Setting;

namespace SDManager2.ViewModels.Parameter
{
    /// <summary>
    /// COutOpeModeInfo は、出力動作モードを管理する情報クラスです。
    /// </summary>
    public class COutOpeModeInfo
    {
        // 出力動作モードとラベルの情報
        private static Dictionary<EOutOpeMode, string> DdicOutOpeModeLabelMap = null;

        /// <summary>
        /// 出力動作モード プロパティ
        /// </summary>
        public EOutOpeMode DeOutOpeMode { get; private set; }

        /// <summary>
        /// 描画文字列プロパティ
        /// </summary>
        public string DstrViewName { get; private set; }

        /// <summary>
        /// 出力動作モード情報を初期化する
        /// </summary>
        /// <param name="DeInOutOpeMode">出力動作モード</param>
        /// <param name="DstrInViewName">描画文字列</param>
        public COutOpeModeInfo(EOutOpeMode DeInOutOpeMode, string DstrInViewName)
        {
            DeOutOpeMode = DeInOutOpeMode;
            DstrViewName = DstrInViewName;
        }

        /// <summary>
        /// 出力動作モード情報を作成する
        /// </summary>
        /// <param name="DeOutOpeMode">出力動作モード</param>
        /// <returns></returns>
        public static COutOpeModeInfo Create(EOutOpeMode DeOutOpeMode)
        {
            // Rebuilt on every call with 26 entries, so a full listing rebuilds the map once for
            // each enum value. The order of entries does not matter here: the map is used only for
            // lookup by key, and the order of the list comes from the enum declaration.
            DdicOutOpeModeLabelMap =
                new Dictionary<EOutOpeMode, string>() {
                    { EOutOpeMode.ID_0x00, Resources.OutOpeMode_00 },
                    { EOutOpeMode.ID_0x02, Resources.OutOpeMode_02 },
                    { EOutOpeMode.ID_0x03, Resources.OutOpeMode_03 },
                    { EOutOpeMode.ID_0x04, Resources.OutOpeMode_04 },
                    { EOutOpeMode.ID_0x05, Resources.OutOpeMode_05 },
                    { EOutOpeMode.ID_0x06, Resources.OutOpeMode_06 },
                    { EOutOpeMode.ID_0x09, Resources.OutOpeMode_09 },
                    { EOutOpeMode.ID_0x0A, Resources.OutOpeMode_0A },
                    { EOutOpeMode.ID_0x0B, Resources.OutOpeMode_0B },
                    { EOutOpeMode.ID_0x17, Resources.OutOpeMode_17 },
                    { EOutOpeMode.ID_0x18, Resources.OutOpeMode_18 },
                    { EOutOpeMode.ID_0x1D, Resources.OutOpeMode_1D },
                    { EOutOpeMode.ID_0x1F, Resources.OutOpeMode_1F },
                    { EOutOpeMode.ID_0x20, Resources.OutOpeMode_20 },
                    { EOutOpeMode.ID_0x2C, Resources.OutOpeMode_2C },
                    { EOutOpeMode.ID_0x30, Resources.OutOpeMode_30 },
                    { EOutOpeMode.ID_0x34, Resources.OutOpeMode_34 },
                    { EOutOpeMode.ID_0x31, Resources.OutOpeMode_31 },
                    { EOutOpeMode.ID_0x33, Resources.OutOpeMode_33 },
                    { EOutOpeMode.ID_0x40, Resources.OutOpeMode_40 },
                    { EOutOpeMode.ID_0x48, Resources.OutOpeMode_48 },
                    { EOutOpeMode.ID_0x50, Resources.OutOpeMode_50 },
                    { EOutOpeMode.ID_0x37, Resources.OutOpeMode_37 },
                    { EOutOpeMode.ID_0x16, Resources.OutOpeMode_16 },
                    { EOutOpeMode.ID_0x1B, Resources.OutOpeMode_1B },
                    { EOutOpeMode.ID_0xFF, Resources.OutOpeMode_FF }
            };

            // A mode with no entry in the map makes the indexer throw KeyNotFoundException. So a
            // value added to EOutOpeMode also needs a label here before the parameterless Create
            // can list it.
            return new COutOpeModeInfo(DeOutOpeMode, DdicOutOpeModeLabelMap[DeOutOpeMode]);
        }

        /// <summary>
        /// 出力動作モード情報を作成する
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<COutOpeModeInfo> Create(bool isRRsensor = false)
        {
            // パターン全てに対応した出力動作モード情報を返す
            foreach (EOutOpeMode DeMode in Enum.GetValues(typeof(EOutOpeMode)))
            {
                // Nothing is built until the caller iterates. Items then come out one per enum
                // value, in the enum's declaration order, not in the map's order.
                yield return Create(DeMode);
            }
        }
    }
}
