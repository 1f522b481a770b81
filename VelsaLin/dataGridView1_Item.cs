namespace VelsaLin
{
    /// <summary>
    /// One record of dataGridView1 (source, action) used by ConfigData class
    /// </summary>
    public class dataGridView1_Item
    {
        public string keyboardMouse = "";
        public string joystick = "";
        public string action = "";

        /// <summary>
        /// Arguments are stored as given, so a null argument replaces the empty-string default.
        /// </summary>
        public dataGridView1_Item(string _keyboardMouse, string _joystick, string _action)
        {
            this.keyboardMouse = _keyboardMouse;
            this.joystick = _joystick;
            this.action = _action;
        }
    }
}
