/*
 * Lets the user pick a vibration duration and left and right motor strengths from preset lists,
 * test them on the device's selected controller, and hand the choice back through Data. The
 * constructor builds the controls, translates their text, clips the borderless window to a rounded
 * rectangle and applies the shooting preset. Try turns the chosen list text into fractions and
 * milliseconds, while Done stops any vibration and stores the chosen list indexes before closing.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace VelsaLin
{
    public partial class Vibration_Form_XInput : Form
    {
        /// <summary>
        /// Stays empty until Done builds it.
        /// </summary>
        private String data = "";

        public string Data
        {
            get { return data; }
        }

        private EmbJoystick_XInput joystickDevice = null;

        /// <summary>
        /// dev may be null; Try and Stop then do nothing, and Done only records the choice.
        /// </summary>
        public Vibration_Form_XInput(EmbJoystick_XInput dev)
        {
            InitializeComponent();
            translateAll();

            joystickDevice = dev;

            //Do Visuals
            IntPtr hRgn = UtilsUI.CreateRoundRectRgn(0, 0,
                this.Width, this.Height,
                11, 11);
            this.Region = Region.FromHrgn(hRgn);
            // Region.FromHrgn does not take ownership of the handle, so it is deleted here.
            UtilsUI.DeleteObject(hRgn);

            // Gives every list a selection before Try reads SelectedItem.
            shooting();

        }
        private void translateAll()
        {
            preferences_groupBox.Text = translations.getTextById(204, "Vibration Preferences");
            shooting_button.Text = translations.getTextById(170, "Shooting");
            driving_button.Text = translations.getTextById(56, "Driving");
            duration_label.Text = translations.getTextById(57, "Duration (ms)");
            leftMotorSpeed_label.Text = translations.getTextById(104, "Left Motor Speed (%)");
            rightMotorSpeed_label.Text = translations.getTextById(155, "Right Motor Speed (%)");
            try_button.Text = translations.getTextById(193, "Try");
            stop_button.Text = translations.getTextById(178, "Stop");
            done_button.Text = translations.getTextById(54, "Done");

        }

        private void done_button_Click(object sender, EventArgs e)
        {
            if (joystickDevice != null)
            {
                // Stopped first, so a long test such as the driving preset's 1000000 ms does not
                // keep running after close.
                joystickDevice._selectedController.stopVibration();
            }
            // Stores positions in the lists, not values: the shooting preset gives "Vib_2_9_9".
            data = "Vib_" + duration_comboBox.SelectedIndex + "_" + leftMotorSpeed_comboBox.SelectedIndex + "_" + rightMotorSpeed_comboBox.SelectedIndex;
            this.Close();
        }

        private void shooting_button_Click(object sender, EventArgs e)
        {
            shooting();
        }

        private void shooting()
        {
            // Indexes point into the Items lists built in InitializeComponent, so reordering those
            // lists changes these presets.
            duration_comboBox.SelectedIndex = 2; //150
            leftMotorSpeed_comboBox.SelectedIndex = 9; //100
            rightMotorSpeed_comboBox.SelectedIndex = 9; //100
        }

        private void driving_button_Click(object sender, EventArgs e)
        {
            duration_comboBox.SelectedIndex = 10; //1000000
            leftMotorSpeed_comboBox.SelectedIndex = 1; //20
            rightMotorSpeed_comboBox.SelectedIndex = 1; //20
        }

        private void try_button_Click(object sender, EventArgs e)
        {
            if (joystickDevice == null)
            {
                return;
            }

            // Percent text becomes a fraction, e.g. "20" gives 0.2.
            double left = Convert.ToDouble(leftMotorSpeed_comboBox.SelectedItem.ToString()) / 100;
            double right = Convert.ToDouble(rightMotorSpeed_comboBox.SelectedItem.ToString()) / 100;
            int dur = Convert.ToInt32(duration_comboBox.SelectedItem.ToString());

            joystickDevice._selectedController.Vibrate(left, right, TimeSpan.FromMilliseconds(dur));
        }

        private void stop_button_Click(object sender, EventArgs e)
        {
            if (joystickDevice != null)
            {
                joystickDevice._selectedController.stopVibration();
            }
        }
    }
}
