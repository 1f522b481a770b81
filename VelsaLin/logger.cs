/*
 * Sends a text line tagged with a number to a window titled "Quick Log" as a WM_COPYDATA message,
 * and does nothing when no such window is found.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace VelsaLin
{
    class logger
    {
        public const int WM_COPYDATA = 0x004A;

        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            /// <summary>
            /// Marshals the string as a null-terminated ANSI buffer, so cbData must count bytes in
            /// that encoding, not characters.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }

        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(
            int hWnd,           // handle to destination window 
            int Msg,            // message 
            int wParam,         // first message parameter 
            ref COPYDATASTRUCT lParam // second message parameter 
        );

        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        public static extern int FindWindow(String lpClassName, String lpWindowName);

        public static void QuickLog(int value, string msg)
        {
            int hwnd = FindWindow(null, "Quick Log");
            if (hwnd > 0)
            {
                // Adds one for the terminating null. For example, "abc" gives 3 bytes, so cbData
                // is 4.
                int lstrLen = Encoding.Default.GetBytes(msg).Length;
                COPYDATASTRUCT cds;
                cds.dwData = (IntPtr)value; // message ID
                cds.lpData = msg; // string data
                cds.cbData = lstrLen + 1;
                // SendMessage waits until the target window handles the message, and its return
                // value is ignored.
                SendMessage(hwnd, WM_COPYDATA, 0, ref cds);
            }
        }
    }
}
