/*
 * Holds one mapping between an input source and an output target as plain get/set properties over
 * private fields. keyboardInput reads Target, CodeType, ExtKey, Pressed and Repeat from it to
 * build key events, and writes Repeat to silence a held key once another key starts.
 */
namespace VelsaLin
{
    public class mappingItem
    {
        private Directions direction;
        private Types destType;
        private Types srcType;
        /// <summary>
        /// decodeKey stores an int scan code or virtual-key code here, while convertKeyToItem
        /// stores a Keys value. keyboardInput casts it to int and treats null or a negative value
        /// as no key.
        /// </summary>
        private object target;
        private object source;
        private bool pressed;
        //added in v1.3
        private int jstIndex;
        //added in v1.4
        private bool extkey; //scan on extended byte
        //added in v1.6
        private CodeTypes codeType;
        //added in v1.6
        private bool repeat = true;

        /// <summary>
        /// Scan sends Target as a hardware scan code; both Vk kinds send it as a virtual-key code,
        /// and only Vk_Repeat is resent while held.
        /// </summary>
        public enum CodeTypes { Vk_NoRepeat, Vk_Repeat, Scan };

        public enum Directions { Minus, Plus }

        //updated in md3.0
        public enum Types { Keyboard, MouseButton, MouseWheelUp, MouseWheelDown, Mouse2,

            Button, AxisToButton, MouseMoveUp, MouseMoveDown, MouseMoveLeft,
            MouseMoveRight, Vibration, TriggerToButton,

            Radio, NextConfig, Help, MelraRenKeyboard, KbdLeft, KbdRight,
            kbdRow1Select, kbdRow2Select, kbdRow3Select, kbdRow4Select, kbdRow5Select};

        //added in md1.3, updated in 3.0
        private int scrollCount;

        public mappingItem()
        {
            this.scrollCount = 0;
        }

        public Directions Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        public Types DestType
        {
            get { return destType; }
            set { destType = value; }
        }

        public Types SrcType
        {
            get { return srcType; }
            set { srcType = value; }
        }

        public object Target
        {
            get { return target;}
            set { target = value; }
        }

        public object Source
        {
            get { return source; }
            set { source = value; }
        }

        public bool Pressed
        {
            get { return pressed; }
            set { pressed = value;}
        }

        /// <summary>
        /// Starts true. keyboardInput sets it false on an item still pressed when another item's
        /// key-down is sent, which blocks that item's key-downs, and SendKeyUp sets it back to
        /// true.
        /// </summary>
        public bool Repeat
        {
            get { return repeat; }
            set { repeat = value; }
        }

        public int JstIndex
        {
            get { return jstIndex;}
            set { jstIndex = value;}
        }

        /// <summary>
        /// Adds the extended-key flag to both the key-down and key-up events built from this item.
        /// </summary>
        public bool ExtKey
        {
            get { return extkey; }
            set { extkey = value; }
        }

        public CodeTypes CodeType
        {
            get { return codeType; }
            set { codeType = value; }
        }

        public int ScrollCount
        {
            get { return scrollCount; }
            set { scrollCount = value; }
        }
    }
}
