/*
 * Keeps the fixed list of cultures the UI can offer and switches the culture that the generated
 * Resources class uses for lookups. ChangeCulture sets the static Resources.Culture and then
 * refreshes the ObjectDataProvider found under the application resource key "ResourcesInstance",
 * so bindings that go through that provider re-read their strings.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using System.Windows.Data;
using SDManager2.Properties;

namespace SDManager2.Common
{
    /// <summary>
    ///   カルチャ指定
    /// </summary>
    internal class CCultureResources
    {
        /// <summary>
        ///   カルチャリスト
        /// </summary>
        private static readonly List<CultureInfo> DlstCultures;


        /// <summary>
        ///   ObjectDataProvider
        /// </summary>
        private static ObjectDataProvider provider;

        /// <summary>
        ///   スタティックコンストラクタ
        /// </summary>
        static CCultureResources()
        {
            // Built once. The Cultures property hands out this same list, not a copy, in this
            // order.
            DlstCultures = new List<CultureInfo>();
            DlstCultures.Add(CultureInfo.GetCultureInfo("ja-JP"));
            DlstCultures.Add(CultureInfo.GetCultureInfo("en-US"));
            DlstCultures.Add(CultureInfo.GetCultureInfo("de-DE"));
            DlstCultures.Add(CultureInfo.GetCultureInfo("it-IT"));
            DlstCultures.Add(CultureInfo.GetCultureInfo("zh-CHS"));
        }


        /// <summary>
        ///   カルチャリスト取得
        /// </summary>
        public static IList<CultureInfo> Cultures
        {
            get { return DlstCultures; }
        }

        /// <summary>
        ///   ObjectDataProviderを取得
        /// </summary>
        public static ObjectDataProvider ResourceProvider
        {
            get
            {
                // Looked up lazily and cached only once it is found. Before Application.Current
                // exists this returns null, so ChangeCulture needs a running application that
                // defines this resource.
                if (provider == null && System.Windows.Application.Current != null)
                    provider = (ObjectDataProvider) System.Windows.Application.Current.FindResource("ResourcesInstance");
                return provider;
            }
        }

        /// <summary>
        ///   リソースのインスタンスを取得する
        /// </summary>
        /// <returns>リソースのインスタンス</returns>
        public Resources GetResourceInstance()
        {
            // Returns a new Resources object on each call. Lookups still follow the static
            // Resources.Culture, so every instance shares one culture.
            return new Resources();
        }

        /// <summary>
        ///   文化指定の更新
        /// </summary>
        /// <param name="DclCulture">文化情報</param>
        public static void ChangeCulture(CultureInfo DclCulture)
        {
            // Set before Refresh so the requery that Refresh starts already sees the new culture.
            Resources.Culture = DclCulture;
            ResourceProvider.Refresh();
        }
    }
}
