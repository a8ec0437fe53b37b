/*
 * The setting list shown before writing: the settings of every connected channel, marked where
 * they differ from what was read. Write hands over to CSettingListViewModel.WriteDataFunc, and the
 * window closes once the write has succeeded.
 */
using System.Windows;
using SDManager2.ViewModels;

namespace SDManager2.View
{
    /// <summary>
    /// 設定一覧 (センサへの書込み) 画面
    /// </summary>
    public partial class CSettingList : Window
    {
        /// <summary>
        /// 一覧を作成する
        /// </summary>
        public CSettingList()
        {
            InitializeComponent();
            CSettingListViewModel DclVm = new CSettingListViewModel();
            DclVm.CloseWindowCallBack = this.Close;
            this.DataContext = DclVm;
        }

        private void Write_Click(object sender, RoutedEventArgs e)
        {
            CSettingListViewModel DclVm = (CSettingListViewModel)this.DataContext;
            if (DclVm.WriteDataFunc())
            {
                DclVm.CloseSettingList();
            }
        }
    }
}
