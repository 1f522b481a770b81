/*
 * Covers the tray radio player and the XInput controller setup of the main form. The radio channel
 * combo box drives everything: index 0 means the radio is off, and higher indices are channels.
 * Changing the selection creates, restarts or drops the shared player object, which the menu, tray
 * icon and timer handlers then use. Controller discovery fills the controller combo box and the
 * model label. Turning auto-configuration on or off starts or cancels the background scanner and
 * locks or unlocks the mapping group boxes.
 */
using CommonClassesUI;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Media;

namespace VelsaLin
{    
    public partial class MainForm : Form
    {   

        #region Methods

        /// <summary>
        /// Asks for the number of connected XInput controllers and builds one wrapper per index,
        /// collecting their cleaned names. With no controllers it sets the array to null and
        /// returns early, leaving the combo box and labels untouched. For devices "A" and "B" it
        /// gives fileName "A - B", label "0.A   1.B" and combo items "0. A" and "1. B".
        /// </summary>
        private void grabJoysticks_XInput()
        {
            int num = EmbJoystick_XInput.getControllers();

            if (num == 0)
            {
                jst_XInput = null;
                return;
            }

            // The shared polling interval is the smaller of the button and axis worker intervals,
            // so neither worker polls faster than the data refreshes.
            EmbJoystick_XInput.UpdateInterval(Math.Min(buttonsWorkerInterval, axesWorkerInterval));

            jst_comboBox.Items.Clear();

            fileName = "";
            jstStr = "";
            string visualName = "";

            // create Joystick Objects
            jst_XInput = new EmbJoystick_XInput[num];

            for (int i = 0; i < num; i++)
            {

                jst_XInput[i] = new EmbJoystick_XInput(i);
                string n = jst_XInput[i].getDeviceName();
                // A separator is added only once jstStr already holds a name, so the first device
                // gets no leading separator.
                if (jstStr.Length > 0)
                {
                    jstStr += " - ";
                    visualName += "   ";
                };
                jstStr += UtilsUI.fixFileName(n);
                visualName = visualName + i.ToString() + "." + UtilsUI.fixFileName(n);
                jst_comboBox.Items.Add(i + ". " + UtilsUI.fixFileName(n));
            }
            fileName = jstStr;

            if (jst_comboBox.Items.Count > 0)
            {
                jst_comboBox.SelectedIndex = 0;
                stop_toolStripMenuItem.Enabled = true;
            }
            // The label is only updated outside the designer and when at least one name was
            // collected.
            if (fileName.Length > 0 && !this.DesignMode) { model_label.Text = visualName; }

        }

        /// <summary>
        /// Stops the static polling and drops the array only when controllers were grabbed, so
        /// calling it twice is harmless.
        /// </summary>
        private void releaseXInputDevices()
        {
            if (jst_XInput != null)
            {
                EmbJoystick_XInput.StopPolling();
                jst_XInput = null;
            }
        }

        /// <summary>
        /// Each axis type adds one full-axis entry and two half-axis entries, one for each
        /// direction.
        /// </summary>
        private void addXInputAxis(string type)
        {
            comboBox2.Items.Add("Joystick " + type);
            comboBox4.Items.Add(type + " [-]");
            comboBox4.Items.Add(type + " [+]");
        }

        #endregion Methods



        #region Events

        /// <summary>
        /// Refreshes the now-playing text only while a player exists and a real channel is
        /// selected, not the off entry.
        /// </summary>
        private void updateText_timer_Tick(object sender, EventArgs e)
        {

            if (player != null)
            {
                if (radioChannels_ComboBox.SelectedIndex > 0)
                {
                    player.OnUpdateTextTimedEvent(nowPlaying);
                }
            }
        }

        /// <summary>
        /// Wraps from the last channel back to index 1, so cycling never lands on the off entry at
        /// index 0.
        /// </summary>
        private void nextChannel_toolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (radioChannels_ComboBox.SelectedIndex < (radioChannels_ComboBox.Items.Count - 1))
            {
                radioChannels_ComboBox.SelectedIndex = radioChannels_ComboBox.SelectedIndex + 1;
            }
            else
            {
                radioChannels_ComboBox.SelectedIndex = 1;
            }
        }

        /// <summary>
        /// From index 1, or from the off entry, this wraps to the last channel.
        /// </summary>
        private void previousChannel_toolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (radioChannels_ComboBox.SelectedIndex > 1)
            {
                radioChannels_ComboBox.SelectedIndex = radioChannels_ComboBox.SelectedIndex - 1;
            }
            else
            {
                radioChannels_ComboBox.SelectedIndex = radioChannels_ComboBox.Items.Count - 1;
            }
        }

        /// <summary>
        /// The player's mute call toggles the state, and a return of 1 is read as muted. The icon
        /// and radioMute follow that result.
        /// </summary>
        private void muteRadio_toolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (player.mute() == 1)
            {
                muteRadio_toolStripMenuItem.Image = Properties.Resources.mute_icon;
                radioMute = 1;
            }
            else
            {
                muteRadio_toolStripMenuItem.Image = Properties.Resources.unmute_icon;
                radioMute = 0;
            }
        }

        /// <summary>
        /// Each volume preset stores the level in radioVolume, refreshes the menu, then applies it
        /// to the player. The stored value is also applied when a player is first created.
        /// </summary>
        private void vol15_toolStripMenuItem_Click(object sender, EventArgs e)
        {
            radioVolume = 15;
            setVolumeUI();
            player.setVolume(radioVolume);
        }

        private void vol30_toolStripMenuItem_Click(object sender, EventArgs e)
        {
            radioVolume = 30;
            setVolumeUI();
            player.setVolume(radioVolume);
        }

        private void vol45_toolStripMenuItem_Click(object sender, EventArgs e)
        {
            radioVolume = 45;
            setVolumeUI();
            player.setVolume(radioVolume);
        }

        private void vol60_toolStripMenuItem_Click(object sender, EventArgs e)
        {
            radioVolume = 60;
            setVolumeUI();
            player.setVolume(radioVolume);
        }

        private void vol80_toolStripMenuItem_Click(object sender, EventArgs e)
        {
            radioVolume = 80;
            setVolumeUI();
            player.setVolume(radioVolume);
        }

        private void vol100_toolStripMenuItem_Click(object sender, EventArgs e)
        {
            radioVolume = 100;
            setVolumeUI();
            player.setVolume(radioVolume);
        }

        private void editChannels_toolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With the radio Off there is no player to stop.
            if (player != null) { player.stop(); }

            // The dialog takes a zero-based channel index, so the off entry becomes -1. A chosen
            // channel is shifted back by one before reinitialising the radio.
            RadioSettings radioSettingsForm = new RadioSettings(radioChannels_ComboBox.SelectedIndex - 1);
            radioSettingsForm.ShowDialog(this);

            if (radioSettingsForm.IsDone && radioSettingsForm.SelectedChannelIndex > -1) 
            {
                this.initRadio(radioSettingsForm.SelectedChannelIndex + 1); 
            }
            radioSettingsForm.Dispose();
        }

        /// <summary>
        /// Selecting a channel records its title and index and enables the radio menu. A running
        /// player is stopped and restarted on the new channel. With no player, one is created and
        /// started, except on the first creation, where it stays silent and only gets the saved
        /// mute state and volume. Selecting the off entry clears the state, stops the text timer
        /// and discards the player.
        /// </summary>
        private void radioChannels_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (radioChannels_ComboBox.SelectedIndex > 0)
            {
                nowPlaying = ((radioChannel)(radioChannels_ComboBox.SelectedItem)).menuTitle;
                radioSelectedChannel = radioChannels_ComboBox.SelectedIndex;

                setAllRadioMenuItems(true);

                if (player != null)
                {
                    player.stop();
                    playRadio_toolStripMenuItem_Click(null, null);
                }
                else
                {
                    player = new radioPlayer(this);
                    if (!firstRadioPlaying) { playRadio_toolStripMenuItem_Click(null, null); }
                    else
                    {
                        firstRadioPlaying = false;
                        // The saved mute is applied by calling the toggle once, since a new player
                        // is assumed to start unmuted.
                        if (radioMute == 1) { player.mute(); }
                        player.setVolume(radioVolume);
                    }
                }
            }
            else
            {
                nowPlaying = "";
                radioSelectedChannel = 0;
                updateText_timer.Enabled = false;
                firstRadioPlaying = false;

                if (player != null)
                {
                    player.stop();
                    player = null;
                    setAllRadioMenuItems(false);
                    notifyIcon1.Text = "MelraRen Emulator";
                }
            }
        }

        private void playRadio_toolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The as-cast gives null for anything that is not a channel, so nothing is played in
            // that case. Channel editing stays disabled while playing.
            radioChannel channel = radioChannels_ComboBox.SelectedItem as radioChannel;
            if (channel != null) 
            {
                editChannels_toolStripMenuItem.Enabled = false;
                player.url = channel.url;
                player.play(); 
            }             
        }

        private void pauseRadio_toolStripMenuItem_Click(object sender, EventArgs e)
        {
            player.pause();
        }

        private void stopRadio_toolStripMenuItem_Click(object sender, EventArgs e)
        {
            player.stop();
        }        

        /// <summary>
        /// A left double-click restores and shows the window when the radio is off, saving
        /// settings, and otherwise skips to the next channel. A single left click with a channel
        /// selected restarts playback.
        /// </summary>
        private void notifyIcon1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (e.Clicks == 2)
                {
                    if (radioChannels_ComboBox.SelectedIndex <= 0)
                    {
                        this.Show();
                        WindowState = FormWindowState.Normal;
                        isVisible = true;
                        saveAppSettings();
                    }
                    else
                    {
                        nextChannel_toolStripMenuItem_Click(null, null);
                    }
                }
                else
                {
                    if (e.Clicks == 1) 
                    {
                        if (radioChannels_ComboBox.SelectedIndex > 0)
                        {
                            playRadio_toolStripMenuItem_Click(null, null);
                        }
                    }
                }
            }
        } 

        private void autoConfig_checkBox_CheckedChanged(object sender, EventArgs e)
        {
            if (autoConfig_checkBox.Checked)
            {

                // The scanner starts only if controllers exist, the worker is idle and the app is
                // not suspended. RunWorkerAsync throws if the worker is already busy.
                if ((jst_XInput != null) && (!appScannerWorker.IsBusy) && (!isSuspended)) { appScannerWorker.RunWorkerAsync(); }

                // The mapping group boxes stay editable while the setting radio button is checked.
                if (!setting_radioButton.Checked)
                {
                    groupBox7.Enabled = false;
                    groupBox6.Enabled = false;
                    groupBox8.Enabled = false;
                    groupBox5.Enabled = false;
                }
            }
            else
            {
                // CancelAsync only requests cancellation, and the worker has to notice it and
                // finish on its own.
                if (appScannerWorker.IsBusy) { appScannerWorker.CancelAsync(); }
                groupBox7.Enabled = true;
                groupBox6.Enabled = true;
                groupBox8.Enabled = true;
                groupBox5.Enabled = true;
                autoConfig_label.Text = "";
            }

        }

        private void trial_timer_Tick(object sender, EventArgs e)
        {
            // The timer is disabled before the modal message box, so it cannot fire again while
            // the box is open. The app then exits through the normal exit handler.
            trial_timer.Enabled = false;
            MessageBox.Show(this, "Trial period expired. \n You can donate: \n http://www.joystick-emulator.example/download.html", "Controller Mapper Emulator", MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.exit_toolStripMenuItem_Click(null, null);
        }

        private void help_button_Click(object sender, EventArgs e)
        {
            // The grid mapping is copied into settings before help opens, so the help reflects the
            // current edits.
            Simulator.readMappingInSettings(dataGridView1);
            Simulator.openHelp();
        }

        #endregion Events

        /// <summary>
        /// Disposes designer components only during explicit disposal, then defers to the base
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }

}
