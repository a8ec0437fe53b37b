/*
 * A command that runs the action a view model hands it; it can always execute.
 */
using System;
using System.Windows.Input;

namespace SDManager2.Common
{
    /// <summary>
    /// 処理を委譲するコマンド
    /// </summary>
    public class RelayCommand : ICommand
    {
        /// <summary>
        /// 実行する処理
        /// </summary>
        private readonly Action DclExecute;

        /// <summary>
        /// 実行可否の変更イベント (常に実行可能なので発生しない)
        /// </summary>
        public event EventHandler CanExecuteChanged { add { } remove { } }

        /// <summary>
        /// コマンドを初期化する
        /// </summary>
        /// <param name="DclInExecute">実行する処理</param>
        public RelayCommand(Action DclInExecute)
        {
            DclExecute = DclInExecute;
        }

        /// <summary>
        /// 実行可否
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// 処理を実行する
        /// </summary>
        public void Execute(object parameter)
        {
            DclExecute();
        }
    }
}
