/*
 * Modal dialog whose OK and Cancel buttons, also bound to Enter and Escape, only set DialogResult,
 * which closes it and reports the choice.
 */
using System.Windows;


namespace SDManager2.View {
	/// <summary>
	/// NewFile.xaml の相互作用ロジック
	/// </summary>
	public partial class CNewFile : Window {
		public CNewFile() {
			this.InitializeComponent();
			btnOK.IsDefault = true;
			btnCancel.IsCancel = true;
		}

		public void OK_Click(object sender, RoutedEventArgs e) {
			this.DialogResult = true;
		}

		public void Cancel_Click(object sender, RoutedEventArgs e) {
			this.DialogResult = false;
		}

	}
}
