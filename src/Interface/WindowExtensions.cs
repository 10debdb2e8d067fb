/*
 * Win32 helpers that give a WPF window a dialog-style frame. PrepareDialogWindow clears the
 * minimize and maximize button styles. It then adds the modal-frame extended style, refreshes the
 * frame and clears both the small and big icons. Each helper reads the native handle through
 * WindowInteropHelper, so it must run after that handle exists, as the dialogs here do from
 * Loaded.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace SelroLia.Gears.Plugin.Interface
{
    internal static class WindowExtensions
    {
        private const int
            GWL_EXSTYLE = -20,
            WS_EX_DLGMODALFRAME = 0x0001,
            SWP_NOSIZE = 0x0001,
            SWP_NOMOVE = 0x0002,
            SWP_NOZORDER = 0x0004,
            SWP_FRAMECHANGED = 0x0020;

        private const uint WM_SETICON = 0x0080;

        [DllImport("user32.dll")]
        internal extern static int SetWindowLong(IntPtr hwnd, int index, int value);

        [DllImport("user32.dll")]
        internal extern static int GetWindowLong(IntPtr hwnd, int index);

        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(IntPtr hwnd, IntPtr hwndInsertAfter, int x, int y, int width, int height, uint flags);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hwnd, uint msg, IntPtr wParam, IntPtr lParam);

        internal static void PrepareDialogWindow(this Window window)
        {
            window.HideMinimizeAndMaximizeButtons();
            RemoveIcon(window);
        }

        public static void RemoveIcon(Window window)
        {
            var hwnd = new WindowInteropHelper(window).Handle;

            // Change the extended window style to not show a window icon
            int extendedStyle = GetWindowLong(hwnd, GWL_EXSTYLE);
            // Adding WS_EX_DLGMODALFRAME keeps the existing extended bits and removes the icon
            // area from the frame.
            SetWindowLong(hwnd, GWL_EXSTYLE, extendedStyle | WS_EX_DLGMODALFRAME);

            // Update the window's non-client area to reflect the changes
            SetWindowPos(hwnd, IntPtr.Zero, 0, 0, 0, 0,
                SWP_NOSIZE | SWP_NOMOVE | SWP_NOZORDER | SWP_FRAMECHANGED);

            // WM_SETICON with a wParam of 1 targets the big icon and 0 the small one; a zero icon
            // handle clears each.
            SendMessage(hwnd, WM_SETICON, new IntPtr(1), IntPtr.Zero);
            SendMessage(hwnd, WM_SETICON, IntPtr.Zero, IntPtr.Zero);
        }

        private static void HideMinimizeAndMaximizeButtons(this Window window)
        {
            var hwnd = new WindowInteropHelper(window).Handle;
            // Index -16 is GWL_STYLE. Masking out 0x00020000 and 0x00010000 clears the
            // minimize-box and maximize-box bits while keeping the other style bits.
            var value = GetWindowLong(hwnd, -16);
            SetWindowLong(hwnd, -16, (int)(value & ~0x00020000 & ~0x00010000));
        }
    }
}
