/*
 * The communication setting dialog's view model: the serial ports of this PC, the chosen port
 * (first the one in the tool settings) and the button that closed the dialog.
 */
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Windows.Input;
using SDManager2.Common;

namespace SDManager2.ViewModels
{
    /// <summary>
    /// 通信設定画面の ViewModel
    /// </summary>
    public class CCommunicationSettingViewModel : CViewModelBase
    {
        /// <summary>
        /// COMポート一覧
        /// </summary>
        public List<string> Items { get; private set; }

        private string selectedItem;
        /// <summary>
        /// 選択している COMポート
        /// </summary>
        public string SelectedItem
        {
            get { return this.selectedItem; }
            set { this.selectedItem = value; RaisePropertyChanged("SelectedItem"); }
        }

        /// <summary>
        /// 押されたボタン
        /// </summary>
        public ESelectedButton SelectedButton { get; private set; } = ESelectedButton.Cancel;

        /// <summary>
        /// OK ボタン
        /// </summary>
        public ICommand OKCommand { get; private set; }

        /// <summary>
        /// Offline ボタン
        /// </summary>
        public ICommand OfflineCommand { get; private set; }

        /// <summary>
        /// Cancel ボタン
        /// </summary>
        public ICommand CancelCommand { get; private set; }

        /// <summary>
        /// ポート一覧を作成し, ツール設定のポートを選択する
        /// </summary>
        public CCommunicationSettingViewModel()
        {
            this.Items = SerialPort.GetPortNames().OrderBy(DstrPort => DstrPort).ToList();
            string DstrIniPort = (CMainWindowViewModel.DclToolSetting != null) ? CMainWindowViewModel.DclToolSetting.GetCOMPort() : "";
            this.SelectedItem = this.Items.Contains(DstrIniPort) ? DstrIniPort : this.Items.FirstOrDefault();

            this.OKCommand = new RelayCommand(() => this.SelectedButton = ESelectedButton.OK);
            this.OfflineCommand = new RelayCommand(() => this.SelectedButton = ESelectedButton.Offline);
            this.CancelCommand = new RelayCommand(() => this.SelectedButton = ESelectedButton.Cancel);
        }
    }
}
