/*
 * Starts the WPF application as a single instance, registers which window type belongs to each
 * view-model type, loads the tool settings and display culture, and shows the main window only
 * when the app info allows launching. CreateView, ShowView and ShowModalView look up the window
 * for a view model, set the view model as its DataContext and show it centered. Connection opens a
 * serial port, runs an echo test, then reads the controller status, closing the port if any step
 * after opening fails.
 */
using SDManager2.IFU;
using SDManager2.Common.Data;
using SDManager2.File;
using SDManager2.ViewModels;
using SDManager2.View;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Threading;
using System.Globalization;
using SDManager2.Common;
using SDManager2.Common.Setting;

namespace SDManager2
{
    /// <summary>
    /// App.xaml の相互作用ロジック
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Named system-wide mutex, created without ownership, so OnStartup must acquire it to
        /// prove no other instance is running.
        /// </summary>
        Mutex mutex = new Mutex(false, "SDManager2");
            
        /// <summary>
        /// Keys are view-model types and values are window types; CreateView matches the exact
        /// runtime type, so a subclass of a registered view model finds no window.
        /// </summary>
        private Dictionary<Type, Type> ViewModels { get; set;}

        // Application起動時の処理
        protected override void OnStartup(StartupEventArgs e) {
            // A zero timeout returns false at once if another process holds the mutex; the handle
            // is then closed and nulled so OnExit skips ReleaseMutex, which throws for a mutex
            // this process never owned.
            if (!mutex.WaitOne(0, false)) {
                // Appを終了する
                mutex.Close();
                mutex = null;

                this.Shutdown();
                return;
            }

            ///ViewModelsにViewModelとViewの紐づけを追加
            this.ViewModels = new Dictionary<Type, Type>();
            this.ViewModels.Add(typeof(CMainWindowViewModel), typeof(SDManager2.View.CMainWindow));
            this.ViewModels.Add(typeof(CNewFileViewModel), typeof(CNewFile));
            this.ViewModels.Add(typeof(CSafetyDistanceCalculationViewModel), typeof(CSafetyDistanceCalculation));

            /// ツール設定ファイルから設定値を取得
            CMainWindowViewModel.DclToolSetting = new CToolSettingFile();
            EErrorCode DenCode = CMainWindowViewModel.DclToolSetting.LoadData();
            ELangType DenLang = CMainWindowViewModel.DclToolSetting.GetLangType();
            // NONE falls back to EN, so the culture map needs entries only for real language
            // values.
            if(DenLang.Equals(ELangType.NONE)) {
                DenLang = ELangType.EN;
            }
            // The culture is changed before the settings error check, so the missing-file message
            // appears in the chosen language.
            CCultureResources.ChangeCulture(CultureInfo.GetCultureInfo(CMainWindowViewModel.CdicTypeCulturesMap[DenLang]));

            if (!DenCode.Equals(EErrorCode.NORMAL))
            {
                MessageBox.Show(SDManager2.Properties.Resources.Msg_Non_Ini_File);
                this.Shutdown();
                return;
            }

            ///初期画面を表示
            CMainWindow DclMainMenuView = new CMainWindow();
            // The main window is always constructed but shown only when DbIsRaunch is true;
            // otherwise the app shuts down.
            if(CMainWindowViewModel.DclAppInfo.DbIsRaunch) {
                DclMainMenuView.Show();
            }
            else {
                this.Shutdown();
            }
        }

        // Application終了時の処理
        protected override void OnExit(ExitEventArgs e) {
            if(mutex != null) {
                mutex.ReleaseMutex();
                mutex.Close();
            }
            base.OnExit(e);
        }

        public Window CreateView<T>(T viewModel)
        {
            if (this.ViewModels.ContainsKey(viewModel.GetType()))
            {
                Type viewType = this.ViewModels[viewModel.GetType()];
                // The as cast yields null when the registered type is not a Window, and that null
                // is returned to the caller.
                Window view = Activator.CreateInstance(viewType) as Window;
                if (view != null)
                {
                    view.DataContext = viewModel;
                }
                return view;
            }
            return null;
                
        }

        public bool ShowModalView<T>(T viewModel)
        {
            Window view = this.CreateView(viewModel);
            if (view != null)
            {
                view.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                bool? result = view.ShowDialog();
                // A dialog closed without setting DialogResult gives null, which counts as false.
                return result.HasValue ? result.Value : false;
            }
            return false;
        }

        public void ShowView<T>(T viewModel)
        {
            Window view = this.CreateView(viewModel);
            if (view != null)
            {
                view.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                view.Show();
            }
        }

        /**
         * @brief IFU接続
         * @param [in] DclIFU IFU
         * @param [in] DstrComPort COMポート
         * @return 接続に成功した時はコントローラ状態情報を返す。失敗した時はnullを返す
         * @note コントローラと接続を行う。
         */
        public static CControllerSttsInfo Connection(IFU.CIFU DclIFU, string DstrComPort) {           
        
            CControllerSttsInfo DclControllerSttsInfo = null;

            // ポートオープン
            if(DclIFU.OpenPort(DstrComPort).Equals(EErrorCode.NORMAL)) {
                // エコーバックテスト
                CEchoBackTest DclEchoBackTest = DclIFU.ExecEchoBackTest();
                EErrorCode DenEchoCode = DclEchoBackTest.GetErrorCode();
                if(DenEchoCode == EErrorCode.NORMAL) {
                    // コントローラ情報取得
                    DclControllerSttsInfo = DclIFU.GetControllerStts();
                    // The status error code overwrites the echo code so the single check below
                    // covers both steps.
                    DenEchoCode = DclControllerSttsInfo.GetErrorCode();
                }

                // Only a port that opened is closed here; if OpenPort fails, null is returned
                // without calling ClosePort.
                if(DenEchoCode != EErrorCode.NORMAL) { 
                    DclControllerSttsInfo = null;
                    DclIFU.ClosePort(); 
                }
            }

            return DclControllerSttsInfo;
        }
    }
}
