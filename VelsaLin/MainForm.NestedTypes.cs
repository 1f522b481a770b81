/*
 * Declares MainForm's nested helpers: connection modes, a shared registry helper, a Win32 callback
 * delegate, a double-buffered group box and a white-arrow menu renderer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using XInputEngine;

namespace VelsaLin
{
    public partial class MainForm : Form
    {
        public enum Modes { Disconnected, DirectInput, XInput };
        /// <summary>
        /// Static, so every MainForm shares this one instance.
        /// </summary>
        static ModifyRegistry myRegistry = new ModifyRegistry("Emulator");

        public delegate bool Win32Callback(IntPtr hwnd, IntPtr lParam);

        public class MyGroupBox : GroupBox
        {
            public MyGroupBox()
            {
                // Painting off-screen first reduces flicker when the box redraws.
                DoubleBuffered = true;
            }
        }

        public class CustomToolStripRenderer : ToolStripSystemRenderer
        {
            protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
            {
                // Only menu item arrows turn white; base still draws every arrow.
                if (e.Item is ToolStripMenuItem)
                {
                    e.ArrowColor = Color.White;
                }
                base.OnRenderArrow(e);
            }
        }
    }
}
