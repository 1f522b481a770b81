/*
 * Holds one help label per controller input, each starting as "Not Assigned", plus an app name;
 * Clone makes a copy of the whole table.
 */
using System;

namespace VelsaLin
{
    public class HelpTable : ICloneable
    {
        public string TriggerLeft_Str = "Not Assigned";

        public string TriggerRight_Str = "Not Assigned";

        public string BumperLeft_Str = "Not Assigned";

        public string BumperRight_Str = "Not Assigned";

        public string ButtonBack_Str = "Not Assigned";
        public string ButtonStart_Str = "Not Assigned";
        public string StickLeftButton_Str = "Not Assigned";
        public string StickRightButton_Str = "Not Assigned";

        public string ButtonY_Str = "Not Assigned";
        public string ButtonB_Str = "Not Assigned";
        public string ButtonX_Str = "Not Assigned";
        public string ButtonA_Str = "Not Assigned";

        public string StickRight_Str = "Not Assigned";
        public string StickLeft_Str = "Not Assigned";

        public string DPad_Str = "Not Assigned";

        /// <summary>
        /// AppName starts empty, unlike the input labels.
        /// </summary>
        public string AppName = "";

        /// <summary>
        /// MemberwiseClone copies each string reference, and strings are immutable, so reassigning
        /// a field on the copy leaves the source unchanged.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
