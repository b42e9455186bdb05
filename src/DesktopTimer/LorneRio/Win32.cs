using System;
using System.Runtime.InteropServices;

namespace LorneRio
{
    /// <summary>
    /// The user32 declarations that Desktop Timer calls.
    /// </summary>
    public class Win32
    {
        public const int MF_BYPOSITION = 0x400;
        public const int MF_DISABLED = 0x2;

        /// <summary>
        /// Sequential layout matches the native struct. cbSize must be set to its marshalled size
        /// before GetLastInputInfo is called, and dwTime then holds the tick count of the last
        /// input.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct LASTINPUTINFO
        {
            public int cbSize;
            public int dwTime;
        }

        [DllImport("user32.dll")]
        public static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

        [DllImport("user32.dll")]
        public static extern IntPtr GetSystemMenu(IntPtr hWnd, int bRevert);

        [DllImport("user32.dll")]
        public static extern int GetMenuItemCount(IntPtr hMenu);

        [DllImport("user32.dll")]
        public static extern bool RemoveMenu(IntPtr hMenu, int uPosition, int uFlags);

        [DllImport("user32.dll")]
        public static extern bool DrawMenuBar(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

        /// <summary>
        /// nCmdShow 1 is SW_SHOWNORMAL.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
    }
}
