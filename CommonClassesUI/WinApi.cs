/*
 * Win32 user32 imports for window lookup, window rectangles, window-chain walking and the cursor
 * position, plus the RECT struct and GetWindow command codes they use.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace CommonClassesUI
{
    //api class
    public class WinApi
    {
        [DllImport("user32.dll")]
        public static extern bool GetWindowRect(IntPtr hWnd, ref RECT rect);
        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string sClassName, string sAppName);
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr GetWindow(IntPtr hWnd, uint uCmd);

        [DllImport("user32.dll")]
        public static extern bool GetCursorPos(out Point pt);

        /// <summary>
        /// Left, Top, Right, Bottom are declared in that order so the sequential layout matches the
        /// rectangle GetWindowRect fills through the ref parameter.
        /// </summary>
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// Values to pass, cast to uint, as the uCmd argument of GetWindow.
        /// </summary>
        public enum GetWindow_Cmd
        {
            GW_HWNDFIRST = 0,
            GW_HWNDLAST = 1,
            GW_HWNDNEXT = 2,
            GW_HWNDPREV = 3,
            GW_OWNER = 4,
            GW_CHILD = 5,
            GW_ENABLEDPOPUP = 6
        }
    }
}
