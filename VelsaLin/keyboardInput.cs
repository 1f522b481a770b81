/*
 * Turns mapping items into synthetic keystrokes through the Win32 SendInput call, and converts
 * between key-event names, typed characters and the target codes stored on a mappingItem.
 * encodeKey gives a key string from a key event, decodeKey turns that string into a target code,
 * code type and extended flag, and SendKeyDown and SendKeyUp build a one-element INPUT array from
 * those fields. The two send methods share static state (last item sent, its timestamp and a
 * repeat flag) that throttles auto-repeated key-downs: a held key is sent once, then again after
 * 0.6 s, then on every call. All state is static, so every caller shares one repeat tracker.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VelsaLin
{
    public class keyboardInput
    {
        /*handling repeated keydowns*/
        private static long prevKeyDownTime = 0;
        /// <summary>
        /// Item of the last key-down that was actually sent. SendKeyUp clears it, so pressing the
        /// same item again after a key-up counts as a fresh key.
        /// </summary>
        private static mappingItem prevItem = null;
        /// <summary>
        /// Set once a held key has passed the 0.6 s delay. Any keyup with a valid target, or the
        /// first keydown of another key, clears it.
        /// </summary>
        private static bool isRepeat = false;
        public static bool extEnter = false;

        #region send_keydown_keyup_input_methods

        /// <summary>
        /// Send keydown input for each mapping item (keyboardInput)
        /// </summary>
        /// <param name="item"></param>
        public static void SendKeyDown(mappingItem item)
        {
            // Repeat is false only after another key was sent while this one was still pressed.
            // The key then stays silent until SendKeyUp sets Repeat back to true.
            if (!item.Repeat) return; //prevent multiple keydowns

            //empty item case
            if (item.Target == null) return;
            // Target is boxed; null or a negative code means the mapping has no key to send.
            int vk = (int)item.Target;
            if (vk < 0) return;

            // DateTime ticks are 100 ns each, so the 6,000,000 below is 0.6 s.
            long ticks = System.DateTime.UtcNow.Ticks;

            //repeated keydowns handling
            if (item == prevItem) //handling repeated keydown of the same key
            {
                // Example: the first key-down is sent at t=0; a repeat at 0.3 s is dropped; at 0.7
                // s the gap is over 0.6 s, so isRepeat is set, the key is sent and the timestamp
                // becomes 0.7; at 0.75 s the gap is short, but isRepeat lets it through.
                if ((ticks - prevKeyDownTime) < 6000000) //0.6 sec
                {
                        // Inside the delay, a held key is dropped until it has entered repeat
                        // mode. After that, every call gets through and refreshes the timestamp,
                        // so repeats go out at the caller's rate.
                        if (!isRepeat) return;
                }
                else
                {
                    // Past the delay, only Scan and Vk_Repeat items start repeating. A Vk_NoRepeat
                    // item is never resent while held: its timestamp is never refreshed, so every
                    // later call lands here and returns.
                    if (item.CodeType == mappingItem.CodeTypes.Scan || item.CodeType == mappingItem.CodeTypes.Vk_Repeat)
                        isRepeat = true;
                    else return;
                }
            }
            else //workaround for wow bug
            {
                // A new key starts with the delay, even when the previous key was repeating.
                isRepeat = false;
                if (prevItem != null)
                { //key to key bug workaround: repeat mode off for the previous key
                    // Clearing Repeat on the still-pressed previous item makes its further
                    // key-down calls return at the first check, so only the newest held key
                    // auto-repeats.
                    if (prevItem.Pressed) prevItem.Repeat = false;
                }
            }

            //send keydown
            INPUT input = new INPUT();

            // Type 1 selects the keyboard member of the INPUT union.
            input.Type = 1;
            input.Data.Keyboard = new KEYBDINPUT();
            if (item.CodeType == mappingItem.CodeTypes.Scan)
            {
                // For scan-code input, Vk stays 0 and flag 0x0008 (KEYEVENTF_SCANCODE) makes Scan
                // the key that is used; 0x0001 (KEYEVENTF_EXTENDEDKEY) marks extended keys.
                input.Data.Keyboard.Vk = 0;
                input.Data.Keyboard.Scan = (ushort)vk;

                if (item.ExtKey)
                    input.Data.Keyboard.Flags = 0x0008 | 0x0001;
                else input.Data.Keyboard.Flags = 0x0008;
            }
            else //vk, vk repeat
            {
                // Both Vk code types send the virtual-key code with no scan code; only the
                // extended flag may be set.
                input.Data.Keyboard.Vk = (ushort)vk;
                input.Data.Keyboard.Scan = 0;

                if (item.ExtKey)
                    input.Data.Keyboard.Flags = 0x0001;
                else input.Data.Keyboard.Flags = 0x0000;
            }
            input.Data.Keyboard.Time = 0;
            input.Data.Keyboard.ExtraInfo = IntPtr.Zero;

            INPUT[] inputs = new INPUT[] { input };

            // SendInput returns how many events it inserted. On 0 a bare Exception is thrown
            // before prevItem and the timestamp are saved, so a failed key-down does not count as
            // sent.
            if (SendInput(1, inputs, Marshal.SizeOf(typeof(INPUT))) == 0)
                throw new Exception();

            //save item, timestamp
            prevKeyDownTime = ticks;
            prevItem = item;
        }

        /// <summary>
        /// Send keyup input for each mapping item (keyboardInput)
        /// </summary>
        /// <param name="item"></param>
        public static void SendKeyUp(mappingItem item)
        {
            // These resets run before the target checks, so even an item with no valid target ends
            // repeat tracking and gets Repeat back.
            prevItem = null;
            item.Repeat = true;

            if (item.Target == null) return;
            int vk = (int)item.Target;
            if (vk < 0) return;

            // isRepeat is only cleared here for items with a valid target.
            isRepeat = false;

            INPUT input = new INPUT();

            input.Type = 1;
            input.Data.Keyboard = new KEYBDINPUT();
            // Same code choice as in SendKeyDown, with KEYEVENTF_KEYUP (0x0002) added; 0x000A is
            // scan code plus key-up. The key-down timestamp is left alone.
            if (item.CodeType == mappingItem.CodeTypes.Scan)
            {
                input.Data.Keyboard.Vk = 0;
                input.Data.Keyboard.Scan = (ushort)vk;

                if (item.ExtKey)
                    input.Data.Keyboard.Flags = 0x000A | 0x0001;
                else input.Data.Keyboard.Flags = 0x000A;
            }
            else //vk, vk repeat
            {
                input.Data.Keyboard.Vk = (ushort)vk;
                input.Data.Keyboard.Scan = 0;

                if (item.ExtKey)
                    input.Data.Keyboard.Flags = 0x0002 | 0x0001;
                else input.Data.Keyboard.Flags = 0x0002;
            }
            input.Data.Keyboard.Time = 0;
            input.Data.Keyboard.ExtraInfo = IntPtr.Zero;

            INPUT[] inputs = new INPUT[] { input };

            if (SendInput(1, inputs, Marshal.SizeOf(typeof(INPUT))) == 0)
                throw new Exception();
        }
        #endregion

        #region keyboardInput_encoding_decoding
        /// <summary>
        /// Ecode key from keyboard event args
        /// </summary>
        /// <param name="e">keyboard input event args</param>
        /// <returns>key STR with special case handling (LEFT and RIGHT modifiers)</returns>
        public static string encodeKey(KeyEventArgs e)
        {
            // The generic modifier codes don't say which side was pressed. GetAsyncKeyState of the
            // left key decides: its high bit (the key is down now) counts as left, otherwise right
            // is assumed.
            if (e.KeyCode == Keys.ShiftKey)
            {
                // Example: with left Shift held, GetAsyncKeyState(LShiftKey) has bit 0x8000 set
                // and the result is "ShiftKey Left"; if only right Shift is down, the bit is clear
                // and "ShiftKey Right" is returned.
                bool left = (GetAsyncKeyState(Keys.LShiftKey) & 0x8000) != 0;
                if (left) return "ShiftKey Left";
                else return "ShiftKey Right";
            }
            if (e.KeyCode == Keys.ControlKey)
            {
                bool left = (GetAsyncKeyState(Keys.LControlKey) & 0x8000) != 0;
                if (left) return "ControlKey Left";
                else return "ControlKey Right";
            }
            if (e.KeyCode == Keys.Menu)
            {
                bool left = (GetAsyncKeyState(Keys.LMenu) & 0x8000) != 0;
                if (left) return "Menu Left";
                else return "Menu Right";
            }

            // Other keys use their Keys enum name, e.g. Keys.A gives "A"; decodeKey parses these
            // names back.
            return e.KeyCode.ToString();
        }

        /// <summary>
        /// Decode key to mappingItem keyboardInput type  
        /// </summary>
        /// <param name="keyStr">keyStr</param>
        /// <param name="item">mappingItem keyboardInput type</param>
        public static void decodeKey(string keyStr, ref mappingItem item)
        {
            // Stripping the side suffix leaves a Keys name for Enum.Parse, e.g. "ControlKey Right"
            // becomes "ControlKey". Plain "Left" or "Right" are untouched, since only the
            // space-prefixed suffix is removed. A string that isn't a Keys name makes Enum.Parse
            // throw.
            string str = keyStr.Replace(" Left", "");
            str = str.Replace(" Right", "");
            Keys k_enum = (Keys)Enum.Parse(typeof(Keys), str);

            //SCAN
            item.CodeType = mappingItem.CodeTypes.Scan;

            //LEFT RIGHT MODIFIERS
            if (keyStr == "ShiftKey Right")
            {
                // Every branch that doesn't set CodeType keeps the Scan default set above.
                item.ExtKey = false;
                item.Target = 0x0036; //shift right scan
            }
            else if (keyStr == "ShiftKey Left")
            {
                item.ExtKey = false;
                // MapVirtualKey with map type 0 turns the virtual-key code into a scan code. Here
                // the left and right Control and Menu variants get the same mapped code and differ
                // only in ExtKey.
                item.Target = MapVirtualKey((int)k_enum, 0);
            }
            else if (keyStr == "ControlKey Right")
            {
                item.ExtKey = true;
                item.Target = MapVirtualKey((int)k_enum, 0);
            }
            else if (keyStr == "ControlKey Left")
            {
                item.ExtKey = false;
                item.Target = MapVirtualKey((int)k_enum, 0);
            }
            else if (keyStr == "Menu Right")
            {
                item.ExtKey = true;
                item.Target = MapVirtualKey((int)k_enum, 0);
            }
            else if (keyStr == "Menu Left")
            {
                item.ExtKey = false;
                item.Target = MapVirtualKey((int)k_enum, 0);
            }

            //EXT SCAN CODES
            else if (keyStr == "LWin" ||
                    keyStr == "RWin" ||
                    keyStr == "Apps" ||
                    keyStr == "Up" ||
                    keyStr == "Down" ||
                    keyStr == "Left" ||
                    keyStr == "Right" ||
                    keyStr == "Insert" ||
                    keyStr == "Delete" ||
                    keyStr == "Home" ||
                    keyStr == "End" ||
                    keyStr == "PageUp" ||
                    keyStr == "Next" ||
                    keyStr == "NumLock" ||
                    keyStr == "Divide")
            {
                // These keys go out as scan codes with the extended flag set.
                item.ExtKey = true;
                item.Target = MapVirtualKey((int)k_enum, 0);
            }
            else if (keyStr == "Return")
            {
                // The extended flag for Return follows the public static extEnter field at the
                // moment of decoding, so the same string can decode differently if extEnter
                // changes.
                item.ExtKey = extEnter;
                item.Target = MapVirtualKey((int)k_enum, 0);
            }
            //VK NOREPEAT
            else if (keyStr == "BrowserBack" ||
                    keyStr == "BrowserForward" ||
                    keyStr == "BrowserRefresh" ||
                    keyStr == "BrowserStop" ||
                    keyStr == "BrowserSearch" ||
                    keyStr == "BrowserFavorites" ||
                    keyStr == "BrowserHome" ||
                    keyStr == "VolumeMute" ||
                    keyStr == "MediaNextTrack" ||
                    keyStr == "MediaPreviousTrack" ||
                    keyStr == "MediaStop" ||
                    keyStr == "MediaPlayPause" ||
                    keyStr == "LaunchMail" ||
                    keyStr == "SelectMedia" ||
                    keyStr == "LaunchApplication1" ||
                    keyStr == "LaunchApplication2")
            {
                // Media and browser keys go out as virtual-key codes, not scan codes, so Target
                // holds the Keys value as an int.
                item.CodeType = mappingItem.CodeTypes.Vk_NoRepeat;
                item.ExtKey = true;
                item.Target = (int)k_enum;
            }
            //VK REPEAT
            else if (keyStr == "VolumeDown" ||
                    keyStr == "VolumeUp")
            {
                // Volume keys are virtual-key codes too, but as Vk_Repeat they are resent by
                // SendKeyDown while held.
                item.CodeType = mappingItem.CodeTypes.Vk_Repeat;
                item.ExtKey = true;
                item.Target = (int)k_enum;
            }
            //NOT EXT
            else
            {
                // Any other key becomes a plain, non-extended scan code.
                item.ExtKey = false;
                item.Target = MapVirtualKey((int)k_enum, 0);
            }
        }

        /// <summary>
        /// Convert VK to keyboardInput(mappingItem)
        /// layout and symbol dependent(especially  "ё-Ё", "?-7", "№-3", "\"-@")
        /// </summary>
        /// <param name="item">keyboardInput(mappingItem)</param>
        /// <param name="keyStr">VK</param>
        /// <param name="lang">System input layout</param>
        public static void convertKeyToItem(mappingItem item, string keyStr, string lang)
        {
            // Only Target is set; CodeType and ExtKey keep their values, and an unmatched string
            // leaves Target unchanged. Comparisons are exact and case-sensitive, so each case is
            // listed. Target gets a boxed Keys value, not a scan code. Each Latin letter is paired
            // with one Cyrillic letter, e.g. "Ц" gives Keys.W.
            if (keyStr == "~" || keyStr == "`" || keyStr == "Ё" || keyStr == "ё")
                item.Target = Keys.Oemtilde;
            else if (keyStr == "!" || keyStr == "1")
                item.Target = Keys.D1;
            else if (keyStr == "@" || keyStr == "2" || (keyStr == "\""  && lang == "RU") )
                item.Target = Keys.D2;
            else if (keyStr == "#" || keyStr == "3" || (keyStr == "№" && lang == "RU") )
                item.Target = Keys.D3;
            else if (keyStr == "$" || keyStr == "4" || (keyStr == ";" && lang == "RU"))
                item.Target = Keys.D4;
            else if (keyStr == "%" || keyStr == "5")
                item.Target = Keys.D5;
            else if (keyStr == "^" || keyStr == "6" || (keyStr == ":" && lang == "RU"))
                item.Target = Keys.D6;
            else if (keyStr == "&" || keyStr == "7" || (keyStr == "?" && lang == "RU"))
                item.Target = Keys.D7;
            else if (keyStr == "*" || keyStr == "8")
                item.Target = Keys.D8;
            else if (keyStr == "(" || keyStr == "9")
                item.Target = Keys.D9;
            else if (keyStr == ")" || keyStr == "0")
                item.Target = Keys.D0;
            else if (keyStr == "_" || keyStr == "-")
                item.Target = Keys.OemMinus;
            else if (keyStr == "+" || keyStr == "=")
                item.Target = Keys.Oemplus;
            else if (keyStr == "Back")
                item.Target = Keys.Back;
            else if (keyStr == "Q" || keyStr == "q" || keyStr == "Й" || keyStr == "й")
                item.Target = Keys.Q;
            else if (keyStr == "W" || keyStr == "w" || keyStr == "Ц" || keyStr == "ц")
                item.Target = Keys.W;
            else if (keyStr == "E" || keyStr == "e" || keyStr == "У" || keyStr == "у")
                item.Target = Keys.E;
            else if (keyStr == "R" || keyStr == "r" || keyStr == "К" || keyStr == "к")
                item.Target = Keys.R;
            else if (keyStr == "T" || keyStr == "t" || keyStr == "Е" || keyStr == "е")
                item.Target = Keys.T;
            else if (keyStr == "Y" || keyStr == "y" || keyStr == "Н" || keyStr == "н")
                item.Target = Keys.Y;
            else if (keyStr == "U" || keyStr == "u" || keyStr == "Г" || keyStr == "г")
                item.Target = Keys.U;
            else if (keyStr == "I" || keyStr == "i" || keyStr == "Ш" || keyStr == "ш")
                item.Target = Keys.I;
            else if (keyStr == "O" || keyStr == "o" || keyStr == "Щ" || keyStr == "щ")
                item.Target = Keys.O;
            else if (keyStr == "P" || keyStr == "p" || keyStr == "З" || keyStr == "з")
                item.Target = Keys.P;
            else if (keyStr == "A" || keyStr == "a" || keyStr == "Ф" || keyStr == "ф")
                item.Target = Keys.A;
            else if (keyStr == "S" || keyStr == "s" || keyStr == "Ы" || keyStr == "ы")
                item.Target = Keys.S;
            else if (keyStr == "D" || keyStr == "d" || keyStr == "В" || keyStr == "в")
                item.Target = Keys.D;
            else if (keyStr == "F" || keyStr == "f" || keyStr == "А" || keyStr == "а")
                item.Target = Keys.F;
            else if (keyStr == "G" || keyStr == "g" || keyStr == "П" || keyStr == "п")
                item.Target = Keys.G;
            else if (keyStr == "H" || keyStr == "h" || keyStr == "Р" || keyStr == "р")
                item.Target = Keys.H;
            else if (keyStr == "J" || keyStr == "j" || keyStr == "О" || keyStr == "о")
                item.Target = Keys.J;
            else if (keyStr == "K" || keyStr == "k" || keyStr == "Л" || keyStr == "л")
                item.Target = Keys.K;
            else if (keyStr == "L" || keyStr == "l" || keyStr == "Д" || keyStr == "д")
                item.Target = Keys.L;
            else if (keyStr == "Z" || keyStr == "z" || keyStr == "Я" || keyStr == "я")
                item.Target = Keys.Z;
            else if (keyStr == "X" || keyStr == "x" || keyStr == "Ч" || keyStr == "ч")
                item.Target = Keys.X;
            else if (keyStr == "C" || keyStr == "c" || keyStr == "С" || keyStr == "с")
                item.Target = Keys.C;
            else if (keyStr == "V" || keyStr == "v" || keyStr == "М" || keyStr == "м")
                item.Target = Keys.V;
            else if (keyStr == "B" || keyStr == "b" || keyStr == "И" || keyStr == "и")
                item.Target = Keys.B;
            else if (keyStr == "N" || keyStr == "n" || keyStr == "Т" || keyStr == "т")
                item.Target = Keys.N;
            else if (keyStr == "M" || keyStr == "m" || keyStr == "Ь" || keyStr == "ь")
                item.Target = Keys.M;
            else if (keyStr == "{" || keyStr == "[" || keyStr == "Х" || keyStr == "х")
                item.Target = Keys.OemOpenBrackets;
            else if (keyStr == "}" || keyStr == "]" || keyStr == "Ъ" || keyStr == "ъ")
                item.Target = Keys.OemCloseBrackets;
        }
        #endregion

        #region keyboardInput_sendInput_structure
        /// <summary>
        /// Managed mirror of the Win32 INPUT structure; Type decides which member of Data SendInput
        /// reads.
        /// </summary>
        internal struct INPUT
        {
            public uint Type;
            public MOUSEKEYBDHARDWAREINPUT Data;
        }

        /// <summary>
        /// All three members start at offset 0, so they overlap like a C union and the struct is as
        /// large as its largest member. Marshal.SizeOf(INPUT), passed to SendInput, therefore
        /// includes the mouse layout even for keyboard input.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        internal struct MOUSEKEYBDHARDWAREINPUT
        {
            [FieldOffset(0)]
            public HARDWAREINPUT Hardware;
            [FieldOffset(0)]
            public KEYBDINPUT Keyboard;
            [FieldOffset(0)]
            public MOUSEINPUT Mouse;
        }

        internal struct HARDWAREINPUT
        {
            public uint Msg;
            public ushort ParamL;
            public ushort ParamH;
        }

        /// <summary>
        /// Field order follows the Win32 KEYBDINPUT. Time 0 lets the system supply its own
        /// timestamp.
        /// </summary>
        internal struct KEYBDINPUT
        {
            public ushort Vk;
            public ushort Scan;
            public uint Flags;
            public uint Time;
            public IntPtr ExtraInfo;
        }

        internal struct MOUSEINPUT
        {
            public int X;
            public int Y;
            public uint MouseData;
            public uint Flags;
            public uint Time;
            public IntPtr ExtraInfo;
        }
        #endregion

        #region dll_functions
        /// <summary>
        /// SetLastError lets Marshal.GetLastWin32Error report why SendInput returned 0.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        internal static extern uint SendInput(uint numberOfInputs, INPUT[] inputs, int sizeOfInputStructure);
        /// <summary>
        /// The high bit (0x8000) of the result is set when the key is down at the time of the call.
        /// </summary>
        [DllImport("user32.dll")]
        static extern short GetAsyncKeyState(Keys vKey);
        /// <summary>
        /// With map type 0 this returns the scan code for a virtual-key code, or 0 if there is
        /// none.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern int MapVirtualKey(int uCode, int uMapType);
        #endregion
    }
}
