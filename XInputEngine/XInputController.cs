using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace XInputEngine
{
    public struct XINPUT_GAMEPAD
    {
        public ushort wButtons;
        public byte bLeftTrigger;
        public byte bRightTrigger;
        public short sThumbLX;
        public short sThumbLY;
        public short sThumbRX;
        public short sThumbRY;
    }

    public struct XINPUT_STATE
    {
        public uint dwPacketNumber;
        public XINPUT_GAMEPAD Gamepad;
    }

    public struct XINPUT_VIBRATION
    {
        public ushort wLeftMotorSpeed;
        public ushort wRightMotorSpeed;
    }

    public struct XINPUT_CAPABILITIES
    {
        public byte Type;
        public byte SubType;
        public ushort Flags;
        public XINPUT_GAMEPAD Gamepad;
        public XINPUT_VIBRATION Vibration;
    }

    /// <summary>
    /// XINPUT_DEVSUBTYPE values; the names make up the device name.
    /// </summary>
    public enum XInputSubType : byte
    {
        Unknown, Gamepad, Wheel, ArcadeStick, FlightStick, DancePad, Guitar, GuitarAlternate, DrumKit,
        GuitarBass = 11, ArcadePad = 19
    }

    /// <summary>
    /// One controller (user index 0..3). Update() keeps the last read state; the vibration
    /// methods drive its motors.
    /// </summary>
    public class XInputController
    {
        [DllImport("xinput1_4.dll")]
        private static extern int XInputGetState(int dwUserIndex, out XINPUT_STATE pState);
        [DllImport("xinput1_4.dll")]
        private static extern int XInputSetState(int dwUserIndex, ref XINPUT_VIBRATION pVibration);
        [DllImport("xinput1_4.dll")]
        private static extern int XInputGetCapabilities(int dwUserIndex, int dwFlags, out XINPUT_CAPABILITIES pCapabilities);

        private readonly int userIndex;
        private readonly object sync = new object();
        private XINPUT_GAMEPAD gamepad;
        private volatile bool connected;
        private Timer stopTimer;

        public XInputController(int index)
        {
            userIndex = index;
        }

        public bool IsConnected
        {
            get { return connected; }
        }

        /// <summary>
        /// Last state read; kept as it was when the controller goes away.
        /// </summary>
        public XINPUT_GAMEPAD Gamepad
        {
            get { lock (sync) return gamepad; }
        }

        /// <summary>
        /// Reads the state (0 is ERROR_SUCCESS); false when the controller is not connected.
        /// </summary>
        public bool Update()
        {
            XINPUT_STATE state;
            bool ok = XInputGetState(userIndex, out state) == 0;
            lock (sync)
            {
                if (ok) gamepad = state.Gamepad;
                connected = ok;
            }
            return ok;
        }

        /// <summary>
        /// Raw capabilities as XInputGetCapabilities reports them for a gamepad (all zero when not
        /// connected).
        /// </summary>
        public XINPUT_CAPABILITIES getCapabilities()
        {
            XINPUT_CAPABILITIES caps;
            if (XInputGetCapabilities(userIndex, 1, out caps) != 0) //XINPUT_FLAG_GAMEPAD
                caps = new XINPUT_CAPABILITIES();
            return caps;
        }

        /// <summary>
        /// Runs the motors at left/right (0..1) and stops them after length.
        /// </summary>
        public void Vibrate(double left, double right, TimeSpan length)
        {
            lock (sync)
            {
                setMotors((ushort)(left * ushort.MaxValue), (ushort)(right * ushort.MaxValue));
                if (stopTimer != null) stopTimer.Dispose();
                // A stop already due from an older timer must not end this vibration.
                Timer timer = null;
                timer = new Timer(o => { lock (sync) if (stopTimer == timer) stopVibration(); }, null, length, Timeout.InfiniteTimeSpan);
                stopTimer = timer;
            }
        }

        public void stopVibration()
        {
            lock (sync)
            {
                if (stopTimer != null)
                {
                    stopTimer.Dispose();
                    stopTimer = null;
                }
                setMotors(0, 0);
            }
        }

        private void setMotors(ushort left, ushort right)
        {
            XINPUT_VIBRATION vibration = new XINPUT_VIBRATION();
            vibration.wLeftMotorSpeed = left;
            vibration.wRightMotorSpeed = right;
            XInputSetState(userIndex, ref vibration);
        }
    }
}
