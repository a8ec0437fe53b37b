/*
 * Runs the given action on a background worker while this window shows the title, then closes the
 * window when the work ends. isComplete records whether the action finished without throwing, and
 * OnClosing refuses to close while unfinished work is still running.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace SDManager2.View
{
    /// <summary>
    /// DlgWaiting.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class CDlgWaiting : Window
    {
        private Action action;
        public bool isComplete { get; private set; }

        BackgroundWorker m_DclWorker = new BackgroundWorker();

        public CDlgWaiting(string title, Action action)
        {
            InitializeComponent();

            label.Content = title;
            this.action = action;
            isComplete = false;

            m_DclWorker.DoWork += progressDoWork;
            m_DclWorker.RunWorkerCompleted += progressOnCompleted;
            // Work starts during construction, before the window is shown.
            m_DclWorker.RunWorkerAsync();
        }

        private void progressDoWork(object sender, DoWorkEventArgs e)
        {
            if (action != null)
            {
                action();
            }
        }

        private void progressOnCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (m_DclWorker.IsBusy)
            {
                m_DclWorker.Dispose();
            }

            // An exception thrown by the action arrives here as e.Error instead of propagating, so
            // it only leaves isComplete false.
            isComplete = e.Error == null;
            Close();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // While the worker is busy and not complete, a user's close request is cancelled.
            if (!isComplete && m_DclWorker.IsBusy)
            {
                e.Cancel = true;
            }
        }
    }
}
