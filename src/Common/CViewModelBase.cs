/*
 * Base of every view model: raises PropertyChanged for the property name a setter passes.
 */
using System.ComponentModel;

namespace SDManager2.Common
{
    /// <summary>
    /// ViewModel の基底クラス
    /// </summary>
    public class CViewModelBase : INotifyPropertyChanged
    {
        /// <summary>
        /// プロパティ変更イベント
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// プロパティ変更を通知する
        /// </summary>
        /// <param name="DstrPropertyName">プロパティ名</param>
        protected void RaisePropertyChanged(string DstrPropertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(DstrPropertyName));
        }
    }
}
