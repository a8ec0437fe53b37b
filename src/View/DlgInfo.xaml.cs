using System.Windows;
using System.Windows.Controls;

namespace SDManager2.View
{
    /// <summary>
    /// DlgInfo.xaml の相互作用ロジック
    /// </summary>
    public partial class DlgInfo
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="text"></param>
        public DlgInfo(string text)
        {
            InitializeComponent();
            label.Text = text;
        }


        /// <summary>
        /// OKボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void onClickButton(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
