using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using XInputEngine;

namespace VelsaLin
{
    /// <summary>
    /// One stick axis that moves the mouse: property is the EmbJoystick_XInput property read.
    /// </summary>
    public class AxisInfo
    {
        public PropertyInfo property;
        public bool isInverted;
    }

    /// <summary>
    /// An XInput controller as the mapping sees it. One shared timer refreshes the state of all
    /// instances; axes are reported on one 0..65535 scale.
    /// </summary>
    public class EmbJoystick_XInput
    {
        private static readonly List<EmbJoystick_XInput> polled = new List<EmbJoystick_XInput>();
        private static Timer pollTimer;

        /// <summary>
        /// Control names by wButtons bit (bits 10 and 11 are not reported).
        /// </summary>
        private static readonly string[] buttonNames = {
            "D-pad Up", "D-pad Down", "D-pad Left", "D-pad Right", "Button Start", "Button Back",
            "StickBtn Left", "StickBtn Right", "Bumper Left", "Bumper Right", "", "",
            "Button A", "Button B", "Button X", "Button Y" };

        public XInputController _selectedController;
        /// <summary>
        /// Capabilities with the trigger and thumb fields set to 1 when present, 0 otherwise.
        /// </summary>
        public XINPUT_CAPABILITIES caps;
        public List<AxisInfo> AxisInfoList_X = new List<AxisInfo>();
        public List<AxisInfo> AxisInfoList_Y = new List<AxisInfo>();
        public int wheel_value;
        private readonly string deviceName;

        public EmbJoystick_XInput(int index)
        {
            _selectedController = new XInputController(index);
            _selectedController.Update();
            caps = _selectedController.getCapabilities();
            deviceName = "XInput " + (XInputSubType)caps.SubType;
            caps.Gamepad.bLeftTrigger = (byte)(caps.Gamepad.bLeftTrigger != 0 ? 1 : 0);
            caps.Gamepad.bRightTrigger = (byte)(caps.Gamepad.bRightTrigger != 0 ? 1 : 0);
            caps.Gamepad.sThumbLX = (short)(caps.Gamepad.sThumbLX != 0 ? 1 : 0);
            caps.Gamepad.sThumbLY = (short)(caps.Gamepad.sThumbLY != 0 ? 1 : 0);
            caps.Gamepad.sThumbRX = (short)(caps.Gamepad.sThumbRX != 0 ? 1 : 0);
            caps.Gamepad.sThumbRY = (short)(caps.Gamepad.sThumbRY != 0 ? 1 : 0);
            lock (polled) polled.Add(this);
        }

        /// <summary>
        /// Number of connected controllers among user indices 0..3.
        /// </summary>
        public static int getControllers()
        {
            int count = 0;
            for (int i = 0; i < 4; i++)
            {
                if (new XInputController(i).Update()) count++;
            }
            return count;
        }

        /// <summary>
        /// Starts or re-times the shared polling timer.
        /// </summary>
        public static void UpdateInterval(int ms)
        {
            lock (polled)
            {
                if (pollTimer == null)
                    pollTimer = new Timer(poll, null, ms, ms);
                else
                    pollTimer.Change(ms, ms);
            }
        }

        /// <summary>
        /// Stops polling and forgets all instances.
        /// </summary>
        public static void StopPolling()
        {
            lock (polled)
            {
                pollTimer.Dispose();
                pollTimer = null;
                polled.Clear();
            }
        }

        private static void poll(object state)
        {
            EmbJoystick_XInput[] all;
            lock (polled) all = polled.ToArray();
            foreach (EmbJoystick_XInput jst in all)
            {
                jst._selectedController.Update();
            }
        }

        public string getDeviceName()
        {
            return deviceName;
        }

        public string DeviceInfoStr
        {
            get { return deviceName; }
        }

        public bool isConnected()
        {
            return _selectedController.IsConnected;
        }

        /// <summary>
        /// False when the shared poll found the controller gone (the last state is kept); the
        /// poll has already read the state, so it is not read again on each pass.
        /// </summary>
        public bool UpdateStatus()
        {
            return isConnected();
        }

        /// <summary>
        /// Name of the first held button, "" when none is held.
        /// </summary>
        public string getPressedButton()
        {
            int buttons = _selectedController.Gamepad.wButtons;
            for (int i = 0; i < buttonNames.Length; i++)
            {
                if (buttonNames[i].Length > 0 && (buttons >> i & 1) != 0) return buttonNames[i];
            }
            return "";
        }

        /// <summary>
        /// 1 while the control is held, else 0. Button names may come without their "Button "
        /// prefix ("A", "Start").
        /// </summary>
        public int getBtnState(object source)
        {
            string name = source.ToString();
            int i = Array.IndexOf(buttonNames, name);
            if (i < 0) i = Array.IndexOf(buttonNames, "Button " + name);
            return i < 0 ? 0 : _selectedController.Gamepad.wButtons >> i & 1;
        }

        // 0 at rest, 65535 fully pressed.
        public int TriggerLeft
        {
            get { return _selectedController.Gamepad.bLeftTrigger * 257; }
        }

        public int TriggerRight
        {
            get { return _selectedController.Gamepad.bRightTrigger * 257; }
        }

        // Centre 32768 (X) / 32767 (Y); Y is flipped so up is below the centre, like screen Y.
        public int StickLeftX
        {
            get { return _selectedController.Gamepad.sThumbLX + 32768; }
        }

        public int StickLeftY
        {
            get { return 32767 - _selectedController.Gamepad.sThumbLY; }
        }

        public int StickRightX
        {
            get { return _selectedController.Gamepad.sThumbRX + 32768; }
        }

        public int StickRightY
        {
            get { return 32767 - _selectedController.Gamepad.sThumbRY; }
        }

        /// <summary>
        /// force is "duration_left%_right%", e.g. "150_10_100".
        /// </summary>
        public void sendForce(string force)
        {
            string[] pieces = force.Split('_');
            _selectedController.Vibrate(Convert.ToDouble(pieces[1]) / 100, Convert.ToDouble(pieces[2]) / 100,
                TimeSpan.FromMilliseconds(Convert.ToDouble(pieces[0])));
        }

        public void stopForce(string force)
        {
            _selectedController.stopVibration();
        }
    }
}
