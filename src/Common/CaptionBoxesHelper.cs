/*
 * Sets which caption buttons a WPF Window shows through the attached ControlBoxes property. A
 * change runs controlBoxesChanged, which calls updateStyleOfWindow at once, or on the Loaded event
 * for a window not yet loaded. updateStyleOfWindow reads the native window style through user32
 * GetWindowLong, lets updateFlags set or clear the minimize, maximize and system menu bits, and
 * writes the style back only if it changed.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Runtime.InteropServices;

namespace SDManager2.Common
{
    public static class CaptionBoxesHelper
    {
        private const uint WS_SYSMENU = 0x00080000;
        private const uint WS_MINIMIZEBOX = 0x00020000;
        private const uint WS_MAXIMIZEBOX = 0x00010000;

        private const int GWL_STYLE = -16;

        // 基本プロパティ設定
        public static readonly DependencyProperty ControlBoxesProperty = DependencyProperty.RegisterAttached(
            "ControlBoxes",
            typeof(ControlBoxes),
            typeof(CaptionBoxesHelper),
            new PropertyMetadata(ControlBoxes.None, controlBoxesChanged));

        #region DLL
        /// <summary>
        /// ウィンドウハンドルから情報を取得するDLL
        /// </summary>
        /// <param name="hWnd">対象ウィンドウのウィンドウハンドル。</param>
        /// <param name="index">取得する情報のオフセット。</param>
        [DllImport("user32", EntryPoint = "GetWindowLong")]
        private static extern uint GetWindowLong(IntPtr hWnd, int index);

        /// <summary>
        /// ウィンドウハンドルから情報を設定するDLL
        /// </summary>
        /// <param name="hWnd">対象ウィンドウのウィンドウハンドル。</param>
        /// <param name="index">設定する情報のオフセット。</param>
        /// <param name="dwLong">設定する値。</param>
        [DllImport("user32", EntryPoint = "SetWindowLong")]
        private static extern uint SetWindowLong(IntPtr hWnd, int index, uint dwLong);
        #endregion

        public static void SetControlBoxes(DependencyObject dp, ControlBoxes value)
        {
            dp.SetValue(ControlBoxesProperty, value);
        }

        public static ControlBoxes GetControlBoxes(DependencyObject dp)
        {
            return (ControlBoxes)dp.GetValue(ControlBoxesProperty);
        }

        // 描画前のWindow設定を記述
        private static void controlBoxesChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
        {
            var window = o as Window;
            if (window == null)
            {
                return;
            }

            var cb = (ControlBoxes)e.NewValue;
            // Before Loaded, the window may have no native handle, so
            // PresentationSource.FromVisual would give no HwndSource. Each change made before
            // loading adds another handler that keeps its own value; they run in order, so the
            // last value set wins.
            if (!window.IsLoaded)
            {
                window.Loaded += (sender, ea) => updateStyleOfWindow(cb, window);
                return;
            }

            updateStyleOfWindow(cb, window);
        }

        private static void updateStyleOfWindow(ControlBoxes cb, Window window)
        {
            // WindowのHandleを取得
            var hwndSource = PresentationSource.FromVisual(window) as HwndSource;
            var handle = hwndSource.Handle;

            // Windowの初期値を取得
            var flags = GetWindowLong(handle, GWL_STYLE);
            var flagsNew = updateFlags(cb, flags);

            // Comparing first means setting a value that matches the current style leaves the
            // window untouched.
            if (flags != flagsNew)
            {
                SetWindowLong(handle, GWL_STYLE, flagsNew);
            }

        }

        private static uint updateFlags(ControlBoxes cb, uint flags)
        {
            //最小化ボタン無効処理
            if (cb.HasFlag(ControlBoxes.Minimize))
            {
                flags |= WS_MINIMIZEBOX;
            }
            else
            {
                // 0xffffffff minus a single-bit mask equals the mask inverted, so this clears just
                // that bit. For example, style bits 0x000B0000 (all three set) with only Minimize
                // chosen give 0x00020000.
                flags &= 0xffffffff - WS_MINIMIZEBOX;
            }

            //最大化ボタン無効処理
            if (cb.HasFlag(ControlBoxes.Maximize))
            {
                flags |= WS_MAXIMIZEBOX;
            }
            else
            {
                flags &= 0xffffffff - WS_MAXIMIZEBOX;
            }

            //システムメニュー無効処理(最小化、最大化内有効ボタン表示)
            if (cb.HasFlag(ControlBoxes.Control))
            {
                // Windows shows no caption buttons without WS_SYSMENU, so Minimize and Maximize
                // appear only when Control is also set.
                flags |= WS_SYSMENU;
            }
            else
            {
                flags &= 0xffffffff - WS_SYSMENU;
            }

            return flags;
        }
    }

}
