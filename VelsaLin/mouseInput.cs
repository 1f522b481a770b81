using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VelsaLin
{
    /// <summary>
    /// Sends mouse input through keyboardInput's SendInput import.
    /// </summary>
    public static class mouseInput
    {
        /// <summary>
        /// Press a button; x, y move the pointer by that much with the press (0, 0: no move).
        /// </summary>
        public static void SimulateMouseDown(MouseButtons button, int x, int y)
        {
            send(x, y, xButtonData(button), buttonDownFlag(button) | moveFlag(x, y));
        }

        public static void SimulateMouseUp(MouseButtons button, int x, int y)
        {
            // Each up flag is the down flag shifted left by one (LEFTUP 0x4 after LEFTDOWN 0x2).
            send(x, y, xButtonData(button), buttonDownFlag(button) << 1 | moveFlag(x, y));
        }

        /// <summary>
        /// Relative move.
        /// </summary>
        public static void SimulateMouseMove(int dx, int dy)
        {
            send(dx, dy, 0, 0x0001); //MOUSEEVENTF_MOVE
        }

        /// <summary>
        /// delta 120 is one notch away from the user.
        /// </summary>
        public static void SimulateMouseWheel(int delta)
        {
            send(0, 0, (uint)delta, 0x0800); //MOUSEEVENTF_WHEEL
        }

        private static uint buttonDownFlag(MouseButtons button)
        {
            switch (button)
            {
                case MouseButtons.Left: return 0x0002;
                case MouseButtons.Right: return 0x0008;
                case MouseButtons.Middle: return 0x0020;
                default: return 0x0080; //XDOWN, for XButton1 and XButton2
            }
        }

        private static uint xButtonData(MouseButtons button)
        {
            if (button == MouseButtons.XButton1) return 1;
            if (button == MouseButtons.XButton2) return 2;
            return 0;
        }

        private static uint moveFlag(int x, int y)
        {
            return (x != 0 || y != 0) ? 0x0001u : 0;
        }

        private static void send(int dx, int dy, uint data, uint flags)
        {
            keyboardInput.INPUT input = new keyboardInput.INPUT();
            // 0 is INPUT_MOUSE.
            input.Type = 0;
            input.Data.Mouse.X = dx;
            input.Data.Mouse.Y = dy;
            input.Data.Mouse.MouseData = data;
            input.Data.Mouse.Flags = flags;
            input.Data.Mouse.Time = 0;
            input.Data.Mouse.ExtraInfo = IntPtr.Zero;

            keyboardInput.INPUT[] inputs = new keyboardInput.INPUT[] { input };

            if (keyboardInput.SendInput(1, inputs, Marshal.SizeOf(typeof(keyboardInput.INPUT))) == 0)
                throw new Exception();
        }
    }
}
