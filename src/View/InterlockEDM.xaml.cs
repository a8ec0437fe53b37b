/*
 * Code-behind for the interlock EDM panel: it sets the delay time slider's range and 0.1 step from
 * CEDMSetting constants and normalises the delay time text box. Each text change and each loss of
 * focus stores the value, formatted to one decimal, into the EDM setting.
 */
namespace SDManager2.View
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using SDManager2.Graph;
	using SDManager2.ViewModels;

	/// <summary>
	/// InterlockEDM.xaml の相互作用ロジック
	/// </summary>
	public partial class CInterlockEDM : UserControl
	{
		public CInterlockEDM()
		{
			this.InitializeComponent();
			
			this.DataContext = CMainWindowViewModel.DclVmInterlock;

			// スライダの上限設定
			SldDelayTime.Maximum = double.Parse(SDManager2.Common.Data.CEDMSetting.CstrExMaxDstrAllowDelayTime);

			// スライダの下限設定
			SldDelayTime.Minimum = double.Parse(SDManager2.Common.Data.CEDMSetting.CstrMinDstrAllowDelayTime);

			// スライダの刻みの大きさ設定
			SldDelayTime.TickFrequency = 0.1;

			// スライダの小さい変更を制御する値を取得または設定し、左矢印キーまたは右矢印キーいずれかが押された時スライダがどれだけ進むか取得または設定
			SldDelayTime.SmallChange = 0.1;

			// スライダの大きい変更を制御する値を取得または設定
			SldDelayTime.LargeChange = 0.1;

			// 入力終了時に表示を整形
			TbxDelayTime.LostFocus += (s, args) => AllowableDelayTime_TextChanged(s, null);
		}

		// 許容遅れ時間のテキストが変更された時に発生
		private void AllowableDelayTime_TextChanged(object sender, TextChangedEventArgs e)
		{            
			Double dblAllowDelayTime;

			// While the box has keyboard focus the text is not rewritten, so typing is not
			// reformatted mid-entry; after focus leaves, "2" becomes "2.0" and unparsable text
			// becomes the initial default.
			if( Double.TryParse(TbxDelayTime.Text, out dblAllowDelayTime) )
			{
				if (!TbxDelayTime.IsKeyboardFocusWithin)
				{
					TbxDelayTime.Text = dblAllowDelayTime.ToString("F1");
				}
			}
			else
			{
				if (!TbxDelayTime.IsKeyboardFocusWithin)
				{
					TbxDelayTime.Text = SDManager2.Common.Data.CEDMSetting.CstrInitAllowDelayTime;
				}
				// Unparsable input stores the default value even while the box is still focused.
				Double.TryParse(SDManager2.Common.Data.CEDMSetting.CstrInitAllowDelayTime, out dblAllowDelayTime);
			}

			// With muting enabled the value goes to the muting delay field, otherwise to the
			// normal allowable delay field.
			bool isMut = CMainWindowViewModel.DclSettingParameter.GetMutFunc().DbMutSetting;
			// ミューティングあり
			if (isMut)
			{	
				CMainWindowViewModel.DclSettingParameter.GetEDMSetting().SetMuteAllowDelayTime(dblAllowDelayTime.ToString("F1"));
			}
			else
			{
				CMainWindowViewModel.DclSettingParameter.GetEDMSetting().SetAllowDelayTime(dblAllowDelayTime.ToString("F1"));
			}

		}
	}
}
