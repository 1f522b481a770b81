/*
 * Checks each job of the main form end to end, calling its private handlers and reading its
 * private fields through App's reflection helpers. Every test goes through Run, which starts the
 * program from a clean data folder, keeps the open form in the shared field, and closes whichever
 * form is current when the test ends. Input comes from rewriting the controller state file, one
 * line per controller. Results are read back from the event log, the data folder, the registry or
 * the form's controls. Most checks poll with WaitFor, because timers and background workers act
 * some time after the input changes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace VelsaLin.Tests
{
    /// <summary>
    /// One test a job, through the main form as the program runs it.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Seven fields, all zero, for a controller with nothing pressed. Every state line the
        /// tests write has this shape; a state with two lines means two controllers and a state
        /// with no lines means none.
        /// </summary>
        private const string Rest = "0 0 0 0 0 0 0";
        /// <summary>
        /// Shared by the helpers below. Tests that restart the program store the new form here, so
        /// Run's finally closes that one instead of the first.
        /// </summary>
        private MainForm form;

        /// <summary>
        /// App.Run closes the form it opened, and this finally closes the current one. Both may be
        /// the same form, or the first may already be closed; App.Close returns at once for a
        /// disposed form, so closing twice does no harm.
        /// </summary>
        private void Run(Action job)
        {
            App.Run(opened =>
            {
                form = opened;
                try
                {
                    job();
                }
                finally
                {
                    // The form the job left open, when it started the program again.
                    App.Close(form);
                }
            });
        }

        /// <summary>
        /// Adds the row straight to the grid, without the assignment buttons, so the text must
        /// already be in the final form, such as the "Joystick0 " prefix. The cells are, in order,
        /// keyboard or mouse, joystick, and action.
        /// </summary>
        private void Row(string keyboardMouse, string joystick, string action = "")
        {
            App.Get<DataGridView>(form, "dataGridView1").Rows.Add(keyboardMouse, joystick, action);
        }

        /// <summary>
        /// Setting this radio button is what lets the mapping act on input. Without it, the playing
        /// tests below would see no events.
        /// </summary>
        private void Play()
        {
            App.Get<RadioButton>(form, "game_radioButton").Checked = true;
        }

        /// <summary>
        /// Each state is kept for 150 ms while the message loop is pumped, so the form's polling
        /// can read it. The controller is then put back at rest, so a later press counts as new.
        /// </summary>
        private void Tap(string held)
        {
            App.Controllers(held);
            App.Pump(150);
            App.Controllers(Rest);
            App.Pump(150);
        }

        /// <summary>
        /// Compares whole lines, so the text must match exactly. WaitFor's default of 3000 ms
        /// applies; on timeout this returns false, and the caller's Assert.True fails instead of
        /// hanging.
        /// </summary>
        private bool Sent(string line)
        {
            return App.WaitFor(() => App.Events().Contains(line));
        }

        /// <summary>
        /// Builds a fresh object on each read: one left click at 0,0. The click handlers called
        /// below receive it as their event arguments.
        /// </summary>
        private static MouseEventArgs LeftClick
        {
            get { return new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0); }
        }

        /// <summary>
        /// Reset deleted the data folder, so opening the form is a first start. That start must
        /// write settings.xml with Language 0 and create radioChannels.xml.
        /// </summary>
        [Fact]
        public void StartWritesDefaultsAndShowsTheController()
        {
            Run(() =>
            {
                Assert.Equal("0", XMLmanager.GetElementByName(File.ReadAllText(App.Data + "settings.xml"), "Language"));
                Assert.True(File.Exists(App.Data + "radioChannels.xml"));
                Assert.Equal("0. XInput Gamepad", App.Get<ComboBox>(form, "jst_comboBox").Text);
                // The fourth field is left stick X. The expected label shows that the lowest
                // value, -32768, is displayed as 0.
                App.Controllers("0 0 0 -32768 0 0 0");
                Assert.True(App.WaitFor(() => App.Get<Label>(form, "axis3_label").Text == "Stick Left X: 0"));
            });
        }

        /// <summary>
        /// Covers controllers appearing and going away, both through the refresh button and through
        /// the timers.
        /// </summary>
        [Fact]
        public void ConnectFindsControllersAndReleasesAMissingOne()
        {
            Run(() =>
            {
                // Two state lines give two controllers, so the refresh must list two entries.
                App.Controllers(Rest, Rest);
                App.Call(form, "refresh_pictureBox_Click", null, LeftClick);
                Assert.Equal(2, App.Get<ComboBox>(form, "jst_comboBox").Items.Count);

                // An empty file means no controller. The form must release its device array,
                // setting it to null, and report controller 0 as disconnected.
                App.Controllers();
                Assert.True(App.WaitFor(() => App.Get<EmbJoystick_XInput[]>(form, "jst_XInput") == null));
                Assert.Equal("0. Joystick is disconnected!", App.Get<Label>(form, "model_label").Text);

                // The autoconnect timer grabs it again once it is back.
                App.Controllers(Rest);
                Assert.True(App.WaitFor(() => App.Get<EmbJoystick_XInput[]>(form, "jst_XInput") != null, 5000));

                // Refresh right after unplugging, before the settings timer notices, finds none.
                App.Controllers();
                // The refresh reads the state file directly, so it finds nothing even before any
                // timer has run. After 200 ms of pumping, the model label gives the message for no
                // controllers at all.
                App.Call(form, "refresh_pictureBox_Click", null, LeftClick);
                Assert.Empty(App.Get<ComboBox>(form, "jst_comboBox").Items);
                App.Pump(200);
                Assert.Equal("Joysticks are not connected!", App.Get<Label>(form, "model_label").Text);
                App.Controllers(Rest);
                App.Call(form, "refresh_pictureBox_Click", null, LeftClick);
                Assert.Equal("0. XInput Gamepad", App.Get<ComboBox>(form, "jst_comboBox").Text);
            });
        }

        /// <summary>
        /// Builds one button row and one axis row through the editing controls, then removes one of
        /// them.
        /// </summary>
        [Fact]
        public void MappingRowsAreAssignedAndRemoved()
        {
            Run(() =>
            {
                TextBox keyBox = App.Get<TextBox>(form, "textBox1");
                TextBox buttonBox = App.Get<TextBox>(form, "textBox2");
                // A key press in the key box fills it with the key's name. The button box takes
                // the name of the pressed controller button only while it has focus, so focus is
                // set before the button is pressed.
                App.Call(form, "textBox1_KeyDown", keyBox, new KeyEventArgs(Keys.A));
                buttonBox.Focus();
                // 0x1000 in the first field is the button the box then names "Button A". This
                // value is reused below wherever Button A is pressed.
                App.Controllers("0x1000 0 0 0 0 0 0");
                Assert.True(App.WaitFor(() => buttonBox.Text == "Button A"));
                App.Call(form, "button1_Click", null, EventArgs.Empty);

                ComboBox mouseAxes = App.Get<ComboBox>(form, "comboBox1");
                ComboBox joystickAxes = App.Get<ComboBox>(form, "comboBox2");
                // The joystick axis list fills only after the controller has been read, so the
                // test waits for its four entries before choosing one.
                Assert.True(App.WaitFor(() => joystickAxes.Items.Count == 4));
                mouseAxes.SelectedItem = "Mouse Axis X";
                joystickAxes.SelectedItem = "Joystick Stick Left X";
                App.Call(form, "button3_Click", null, EventArgs.Empty);

                DataGridView grid = App.Get<DataGridView>(form, "dataGridView1");
                // The grid adds the controller index to the joystick cell, for example "Joystick0
                // Button A", and keeps the keyboard cell as "Keyboard A".
                Assert.Equal(new[] { "Keyboard A", "Joystick0 Button A", "Mouse Axis X", "Joystick0 Stick Left X" },
                    grid.Rows.Cast<DataGridViewRow>().SelectMany(r => new[] { r.Cells[0].Value, r.Cells[1].Value }));

                grid.ClearSelection();
                grid.Rows[0].Selected = true;
                // Only the selected row goes. The remaining axis row and the unsaved flag show
                // that removal counts as a change.
                App.Call(form, "remove_pictureBox_Click", null, LeftClick);
                Assert.Equal("Mouse Axis X", grid.Rows.Cast<DataGridViewRow>().Single().Cells[0].Value);
                Assert.True(App.Get<bool>(form, "notSaved"));
            });
        }

        /// <summary>
        /// A row and a sensitivity of 40 go through save, new, and load. Then two files must be
        /// refused while the loaded configuration stays in place.
        /// </summary>
        [Fact]
        public void ConfigurationIsSavedRenewedAndLoadedButNotForOtherDevices()
        {
            Run(() =>
            {
                string path = App.Data + "Config/game.xml";
                DataGridView grid = App.Get<DataGridView>(form, "dataGridView1");
                Row("Keyboard A", "Joystick0 Button A", "Jump");
                App.Get<NumericUpDown>(form, "sensitivity1AxisX").Value = 40;
                App.Call(form, "saveAsXml", path);

                // A new configuration clears every row and sets the sensitivity back to 15, so the
                // values read after loading can only come from the file.
                App.Call(form, "newConfig");
                Assert.Equal(0, grid.Rows.Count);
                Assert.Equal(15, App.Get<NumericUpDown>(form, "sensitivity1AxisX").Value);

                form.loadConfig(path);
                Assert.Equal("Jump", grid.Rows[0].Cells["Action"].Value);
                Assert.Equal(40, App.Get<NumericUpDown>(form, "sensitivity1AxisX").Value);
                Assert.Equal(path, form.filePath);

                // A refused or failed load keeps the rows and the path.
                File.WriteAllText(App.Data + "Config/other.xml", File.ReadAllText(path).Replace("XInput Gamepad", "Other Pad"));
                File.WriteAllText(App.Data + "Config/broken.xml", "not xml");
                using (Dialogs dialogs = new Dialogs())
                {
                    form.loadConfig(App.Data + "Config/other.xml");
                    Assert.Equal(new[] { "This configuration file was made for other devices!" }, dialogs.Texts);
                    form.loadConfig(App.Data + "Config/broken.xml");
                    Assert.Equal(2, dialogs.Texts.Count);
                }
                Assert.Equal(path, form.filePath);
                Assert.Equal("Jump", grid.Rows.Cast<DataGridViewRow>().Single().Cells["Action"].Value);

                // A file's extended Enter is kept when it is saved again.
                string ext = App.Data + "Config/ext.xml";
                // Loading this file sets the static keyboardInput.extEnter flag, and saving writes
                // it out again. The finally clears the flag, because it is static and would
                // otherwise carry over into the tests that follow.
                File.WriteAllText(ext, File.ReadAllText(path).Replace("<ExtEnter>0<", "<ExtEnter>1<"));
                try
                {
                    form.loadConfig(ext);
                    App.Call(form, "saveAsXml", ext);
                }
                finally
                {
                    keyboardInput.extEnter = false;
                }
                Assert.Contains("<ExtEnter>1</ExtEnter>", File.ReadAllText(ext));
            });
        }

        /// <summary>
        /// Scan code 0x1e is sent while Button A is held and released when it is let go. The stop
        /// menu item toggles: the first call stops playing and the second starts it again.
        /// </summary>
        [Fact]
        public void PlayingTurnsAHeldButtonIntoAKeyUntilStopped()
        {
            Run(() =>
            {
                Row("Keyboard A", "Joystick0 Button A");
                Play();
                App.Controllers("0x1000 0 0 0 0 0 0");
                Assert.True(Sent("key down scan=0x1e"));
                App.Controllers(Rest);
                Assert.True(Sent("key up scan=0x1e"));

                App.Call(form, "stop_StripMenuItem_Click", null, EventArgs.Empty);
                // The log is cleared after stopping, so any line that appears during the tap must
                // come from the stopped program. The test asserts that none does.
                App.ClearEvents();
                Tap("0x1000 0 0 0 0 0 0");
                Assert.Empty(App.Events());
                App.Call(form, "stop_StripMenuItem_Click", null, EventArgs.Empty);
                App.Controllers("0x1000 0 0 0 0 0 0");
                Assert.True(Sent("key down scan=0x1e"));
            });
        }

        /// <summary>
        /// 32767 is the highest value for left stick X, which makes the pointer move to the right.
        /// </summary>
        [Fact]
        public void StickMovesThePointer()
        {
            Run(() =>
            {
                Row("Mouse Axis X", "Joystick0 Stick Left X");
                Play();
                App.Controllers("0 0 0 32767 0 0 0");
                // 1e-9 * sensitivity 15 * (65535 - 40000)^2 rounds to 10 pixels a pass.
                Assert.True(Sent("mouse move dx=10 dy=0"));
            });
        }

        /// <summary>
        /// The button is left held. The test waits first for the motor line with the values from
        /// the row's code, and then for a later line with both motors at zero.
        /// </summary>
        [Fact]
        public void VibrationCodeDrivesTheMotors()
        {
            Run(() =>
            {
                Row("Vib_2_0_9", "Joystick0 Button A");
                Play();
                App.Controllers("0x1000 0 0 0 0 0 0");
                Assert.True(Sent("vibration 0 left=6553 right=65535"));
                Assert.True(Sent("vibration 0 left=0 right=0"));
            });
        }

        /// <summary>
        /// An action text is shown in place of the key when the row has one ("Jump", "K"). A row
        /// without an action shows the direction and the key, such as "Up: Keyboard B". A button
        /// that no row uses reads "Not Assigned".
        /// </summary>
        [Fact]
        public void HelpShowsTheMappingAndClosesOnClick()
        {
            Run(() =>
            {
                Row("Keyboard A", "Joystick0 Button A", "Jump");
                Row("Keyboard B", "Joystick0 D-pad Up");
                Row("Keyboard K", "Joystick0 Button X", "K");
                App.Call(form, "help_button_Click", null, EventArgs.Empty);
                // The help form is kept in a static field of Simulator, so it is read from the
                // type, not from the main form.
                HelpForm help = App.Get<HelpForm>(typeof(Simulator), "helpForm");
                HelpTable table = App.Get<HelpTable>(help, "m_HelpTable");
                Assert.Equal("Jump", table.ButtonA_Str);
                Assert.Equal("Up: Keyboard B", table.DPad_Str);
                Assert.Equal("K", table.ButtonX_Str);
                Assert.Equal("Not Assigned", table.ButtonB_Str);
                App.Call(help, "HelpForm_Click", help, EventArgs.Empty);
                Assert.True(help.IsDisposed);
            });
        }

        /// <summary>
        /// The three rows make Back open the on-screen keyboard, D-pad Right move right, and Button
        /// A select in row 2. The pressed key arrives as virtual key 0x59, both down and up.
        /// </summary>
        [Fact]
        public void OnScreenKeyboardTypesTheSelectedKeyOfARow()
        {
            Run(() =>
            {
                Row("MelraRen Keyboard", "Joystick0 Button Back");
                Row("Kbd Right", "Joystick0 D-pad Right");
                Row("Kbd Row2 Select", "Joystick0 Button A");
                App.Get<CheckBox>(form, "autoConfig_checkBox").Checked = true;
                Play();
                try
                {
                    // 0x20 is the state that opens the keyboard through the Back row; 0x8 then
                    // moves right through the D-pad Right row.
                    Tap("0x20 0 0 0 0 0 0");
                    Assert.True(App.WaitFor(() => Simulator.keyboardForm != null && Simulator.keyboardForm.Visible));
                    Tap("0x8 0 0 0 0 0 0");
                    Tap("0x1000 0 0 0 0 0 0");
                    // Row 2 starts at Enter; one step right selects Y.
                    Assert.True(Sent("key down vk=0x59"));
                    Assert.True(Sent("key up vk=0x59"));
                }
                finally
                {
                    // The keyboard form is static and would outlive this test, so it is closed
                    // even when an assertion fails.
                    App.Call(form, "closeKeyboard");
                }
            });
        }

        /// <summary>
        /// game.xml holds only the "Next Configuration" row, and game_2.xml adds a second row.
        /// Button Y (0x8000) must step from the first file to the second, giving index 2 and two
        /// rows. Pressing it again must go back to game.xml.
        /// </summary>
        [Fact]
        public void NextConfigurationStepsThroughTheApplicationsFiles()
        {
            Run(() =>
            {
                Row("Next Configuration", "Joystick0 Button Y");
                App.Call(form, "saveAsXml", App.Data + "Config/game.xml");
                Row("Keyboard A", "Joystick0 Button A");
                App.Call(form, "saveAsXml", App.Data + "Config/game_2.xml");
                form.loadConfig(App.Data + "Config/game.xml");
                Play();

                Tap("0x8000 0 0 0 0 0 0");
                Assert.True(App.WaitFor(() => form.filePath == App.Data + "Config/game_2.xml"));
                Assert.Equal(2, form.currentConfig.index);
                Assert.Equal(2, App.Get<DataGridView>(form, "dataGridView1").Rows.Count);
                Tap("0x8000 0 0 0 0 0 0");
                Assert.True(App.WaitFor(() => form.filePath == App.Data + "Config/game.xml"));
            });
        }

        /// <summary>
        /// The data folder's environment variable names a file whose content sets the process
        /// treated as the foreground program. sleep.xml matches the sleep process by name. tail has
        /// no file of its own, so default.xml is used for it.
        /// </summary>
        [Fact]
        public void AutomatLoadsTheConfigurationOfTheForegroundProgram()
        {
            Run(() =>
            {
                Row("Keyboard A", "Joystick0 Button A");
                App.Call(form, "saveAsXml", App.Data + "Config/sleep.xml");
                App.Call(form, "saveAsXml", App.Data + "Config/default.xml");
                Process sleep = Process.Start("sleep", "30");
                Process tail = Process.Start("tail", "-f /dev/null");
                string foreground = Environment.GetEnvironmentVariable("FOREGROUND_PID");
                try
                {
                    File.WriteAllText(foreground, sleep.Id.ToString());
                    App.Get<CheckBox>(form, "autoConfig_checkBox").Checked = true;
                    Assert.True(App.WaitFor(() => form.filePath == App.Data + "Config/sleep.xml"));
                    // The label joins the process name with a number, as in "sleep 1".
                    Assert.Equal("sleep 1", form.autoConfig_label.Text);
                    // It follows the program in front again after Stop and Start, and after a restart.
                    Play();
                    // Two toggles stop playing and start it again. Switching to tail afterwards
                    // checks that following the foreground program survives that cycle.
                    App.Call(form, "stop_StripMenuItem_Click", null, EventArgs.Empty);
                    App.Call(form, "stop_StripMenuItem_Click", null, EventArgs.Empty);
                    File.WriteAllText(foreground, tail.Id.ToString());
                    Assert.True(App.WaitFor(() => form.filePath == App.Data + "Config/default.xml"));
                    // The settings are saved before closing, so that the reopened program starts
                    // with the automat ticked.
                    form.saveAppSettings();
                    App.Close(form);
                    File.WriteAllText(foreground, sleep.Id.ToString());
                    form = App.Open();
                    Assert.True(App.WaitFor(() => form.filePath == App.Data + "Config/sleep.xml"));
                    // Ticked while stopped, it follows the program in front after Start.
                    CheckBox automat = App.Get<CheckBox>(form, "autoConfig_checkBox");
                    automat.Checked = false;
                    // The scanner worker must have stopped before Play. Ticking the box again
                    // while playing is stopped then checks that Start alone brings back the
                    // following of the foreground program.
                    Assert.True(App.WaitFor(() => !App.Get<System.ComponentModel.BackgroundWorker>(form, "appScannerWorker").IsBusy));
                    Play();
                    App.Call(form, "stop_StripMenuItem_Click", null, EventArgs.Empty);
                    automat.Checked = true;
                    App.Call(form, "stop_StripMenuItem_Click", null, EventArgs.Empty);
                    File.WriteAllText(foreground, tail.Id.ToString());
                    Assert.True(App.WaitFor(() => form.filePath == App.Data + "Config/default.xml"));
                }
                finally
                {
                    // Deleting the file and killing both processes happens even on failure, so no
                    // child process outlives the test.
                    File.Delete(foreground);
                    sleep.Kill();
                    tail.Kill();
                }
            });
        }

        /// <summary>
        /// First start writes two example channels, and the menu lists them after "Off". The label
        /// reads "title - track - time". Next moves on to channel two, Mute sets the mute value to
        /// 1, and Stop empties the label.
        /// </summary>
        [Fact]
        public void RadioPlaysTheChosenChannelAndFollowsCommands()
        {
            Run(() =>
            {
                ToolStripComboBox channels = App.Get<ToolStripComboBox>(form, "radioChannels_ComboBox");
                Assert.Equal(new[] { "Off", "Example Radio One", "Example Radio Two" },
                    ChannelTitles());
                channels.SelectedIndex = 1;
                Assert.True(App.WaitFor(() => form.radioText_label.Text.StartsWith("Example Radio One - one - 00:0")));
                form.controlRadioFromJoystick("Pause");
                Assert.True(App.WaitFor(() => form.radioText_label.Text == "Example Radio One - Pause"));
                form.controlRadioFromJoystick("Next");
                Assert.True(App.WaitFor(() => form.radioText_label.Text.StartsWith("Example Radio Two - two")));
                form.controlRadioFromJoystick("Mute");
                Assert.Equal(1, App.Get<int>(form, "radioMute"));
                form.controlRadioFromJoystick("Stop");
                Assert.True(App.WaitFor(() => form.radioText_label.Text == ""));

                // A channel that cannot be played says so, and the message stays.
                ((radioChannel)channels.Items[1]).url = "not a url";
                channels.SelectedIndex = 1;
                Assert.True(App.WaitFor(() => form.radioText_label.Text == "This radio channel cannot be played!"));
                App.Pump(200);
                Assert.Equal("This radio channel cannot be played!", form.radioText_label.Text);
            });
        }

        /// <summary>
        /// The radio menu's entries as shown: "Off", then each channel's title.
        /// </summary>
        private IEnumerable<string> ChannelTitles()
        {
            // The menu holds a plain "Off" entry plus radioChannel objects; only the channels have
            // a menu title, so each kind is read its own way.
            return App.Get<ToolStripComboBox>(form, "radioChannels_ComboBox").Items.Cast<object>()
                .Select(c => c is radioChannel ? ((radioChannel)c).menuTitle : c.ToString());
        }

        /// <summary>
        /// Opens the channel editor from the menu, edits, then clicks Done. The editor is modal, so
        /// a timer drives it; it is closed here if Done leaves it open, and false is returned.
        /// </summary>
        private bool EditChannels(Action<RadioSettings, ListBox, RichTextBox, RichTextBox> edit)
        {
            // This stays true unless the timer has to close the editor itself.
            bool closedByDone = true;
            // The editor last seen. It makes sure the edit runs only once for each editor
            // instance.
            RadioSettings seen = null;
            // Counts ticks in which the same editor stayed open after Done. The tenth, about half
            // a second at 50 ms, ends the wait.
            int waited = 0;
            using (Timer driver = new Timer { Interval = 50 })
            {
                // Opening the editor from the menu blocks in a modal loop. This timer keeps
                // ticking inside that loop, so it runs the edit and presses Done from within it.
                driver.Tick += delegate
                {
                    RadioSettings editor = Application.OpenForms.OfType<RadioSettings>().FirstOrDefault();
                    if (editor == null) return;
                    if (editor == seen)
                    {
                        // If Done leaves the editor open, the timer closes it so the menu call can
                        // return, and the result becomes false.
                        if (++waited == 10) { closedByDone = false; editor.Close(); }
                        return;
                    }
                    seen = editor;
                    edit(editor, App.Get<ListBox>(editor, "channels_listBox"), App.Get<RichTextBox>(editor, "title_richTextBox"), App.Get<RichTextBox>(editor, "url_richTextBox"));
                    App.Call(editor, "done_button_Click", null, EventArgs.Empty);
                };
                driver.Start();
                // This call returns only after the editor has closed. Leaving the using block then
                // disposes the timer.
                App.Call(form, "editChannels_toolStripMenuItem_Click", null, EventArgs.Empty);
            }
            return closedByDone;
        }

        /// <summary>
        /// The first edit adds a third channel, renames it, and removes the first channel with Yes
        /// answered. The count is read right after adding, and it must be 3.
        /// </summary>
        [Fact]
        public void ChannelEditorAddsModifiesRemovesAndSaves()
        {
            Run(() =>
            {
                // Opened from the menu with the radio Off.
                int added = 0;
                Assert.True(EditChannels((editor, list, title, url) =>
                {
                    App.Call(editor, "new_button_Click", null, EventArgs.Empty);
                    title.Text = "Third";
                    url.Text = "http://radio.example/three";
                    App.Call(editor, "add_button_Click", null, EventArgs.Empty);
                    added = list.Items.Count;
                    title.Text = "Third Renamed";
                    App.Call(editor, "modify_button_Click", null, EventArgs.Empty);
                    list.SelectedIndex = 0;
                    using (new Dialogs(DialogResult.Yes))
                    {
                        App.Call(editor, "remove_button_Click", null, EventArgs.Empty);
                    }
                }));
                Assert.Equal(3, added);
                string saved = File.ReadAllText(App.Data + "radioChannels.xml");
                Assert.Contains("Third Renamed", saved);
                // The saved file must hold the new name and no longer hold the removed channel.
                Assert.DoesNotContain("Example Radio One", saved);
                Assert.Equal(new[] { "Off", "Example Radio Two", "Third Renamed" },
                    ChannelTitles());

                // With every channel removed the program starts without an error and the editor
                // opens again; with the file gone it still adds, saves and closes.
                Assert.True(EditChannels((editor, list, title, url) =>
                {
                    // Both remaining channels are removed, which leaves the list empty. Each
                    // removal asks for confirmation, and the dialog answers Yes.
                    using (new Dialogs(DialogResult.Yes))
                    {
                        App.Call(editor, "remove_button_Click", null, EventArgs.Empty);
                        App.Call(editor, "remove_button_Click", null, EventArgs.Empty);
                    }
                }));
                App.Close(form);
                using (Dialogs dialogs = new Dialogs())
                {
                    // A start with an empty channel list must raise no message box.
                    form = App.Open();
                    Assert.Empty(dialogs.Texts);
                }
                foreach (string channel in new[] { "Fourth", "Fifth" })
                {
                    Assert.True(EditChannels((editor, list, title, url) =>
                    {
                        title.Text = channel;
                        url.Text = "http://radio.example/" + channel;
                        App.Call(editor, "add_button_Click", null, EventArgs.Empty);
                    }));
                    Assert.Equal(new[] { "Off", channel },
                        ChannelTitles());
                    // The file is deleted after each pass. Each pass expects only its own new
                    // channel, so the next editor starts with no channel file.
                    File.Delete(App.Data + "radioChannels.xml");
                }
            });
        }

        [Fact]
        public void LanguageSwitchTranslatesAndIsSaved()
        {
            Run(() =>
            {
                // The Russian menu item must show text 28 from the translation table and save
                // Language 1. The English item brings back the English text.
                App.Call(form, "russianToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(translations.getTextById(28, "Buttons Mapping"), App.Get<GroupBox>(form, "groupBox1").Text);
                Assert.NotEqual("Buttons Mapping", App.Get<GroupBox>(form, "groupBox1").Text);
                Assert.Equal("1", XMLmanager.GetElementByName(File.ReadAllText(App.Data + "settings.xml"), "Language"));
                App.Call(form, "englishToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal("Buttons Mapping", App.Get<GroupBox>(form, "groupBox1").Text);
            });
        }

        [Fact]
        public void AutostartWritesAndRemovesTheRunValue()
        {
            Run(() =>
            {
                // The same menu item writes the autostart value under the user's Run key, pointing
                // to the starter batch file. Clicking it again removes the value.
                RegistryKey run = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
                App.Call(form, "startWithWindows_ToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.EndsWith("VelsaLinPremiumStarter.bat", (string)run.GetValue("MelraRen Emulator"));
                App.Call(form, "startWithWindows_ToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Null(Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run").GetValue("MelraRen Emulator"));
            });
        }

        [Fact]
        public void SettingsSurviveARestart()
        {
            Run(() =>
            {
                // Autoconnect starts ticked, so one click turns it off; after the restart it must
                // read unticked. Radio channel 2, volume 30 and game mode must come back too.
                App.Call(form, "autoconnect_ToolStripMenuItem_Click", null, EventArgs.Empty);
                App.Get<ToolStripComboBox>(form, "radioChannels_ComboBox").SelectedIndex = 2;
                App.Call(form, "vol30_toolStripMenuItem_Click", null, EventArgs.Empty);
                Play();
                // What Exit saves.
                form.saveAppSettings();
                // Saving before Close is what carries these choices into the second start, because
                // Close itself does not save them.
                App.Close(form);
                MainForm again = App.Open();
                try
                {
                    Assert.False(App.Get<ToolStripMenuItem>(again, "autoconnect_ToolStripMenuItem").Checked);
                    Assert.True(App.Get<ToolStripMenuItem>(again, "vol30_toolStripMenuItem").Checked);
                    Assert.True(App.Get<RadioButton>(again, "game_radioButton").Checked);
                Assert.Equal(2, App.Get<ToolStripComboBox>(again, "radioChannels_ComboBox").SelectedIndex);
                }
                finally
                {
                    App.Close(again);
                }
            });
        }

        [Fact]
        public void AboutSaysTrialWhileTheLicenceServerRefuses()
        {
            Run(() =>
            {
                // Log-in details are written into settings.xml while the form is closed, so the
                // next start reads them. With the licence server refusing them, About reports a
                // trial and the trial timer runs.
                App.Close(form);
                File.WriteAllText(App.Data + "settings.xml", File.ReadAllText(App.Data + "settings.xml")
                    .Replace("<Email />", "<Email>user@mail.example</Email>").Replace("<Password />", "<Password>secret</Password>"));
                MainForm again = App.Open();
                try
                {
                    using (Dialogs dialogs = new Dialogs())
                    {
                        App.Call(again, "about_ToolStripMenuItem_Click", null, EventArgs.Empty);
                        Assert.StartsWith("Trial Version", dialogs.Texts.Single());
                    }
                    Assert.True(App.Get<Timer>(again, "trial_timer").Enabled);
                }
                finally
                {
                    App.Close(again);
                }
            });
        }

        [Fact]
        public void TrialTimerEndsTheProgram()
        {
            Run(() =>
            {
                // It runs even when the start fails (a file where the Config folder goes).
                App.Close(form);
                // An empty file where the Config folder belongs makes the start fail with one
                // message box. The trial timer must still be enabled after that.
                Directory.Delete(App.Data + "Config");
                File.WriteAllText(App.Data + "Config", "");
                using (Dialogs dialogs = new Dialogs())
                {
                    form = App.Open();
                    Assert.Single(dialogs.Texts);
                }
                Assert.True(App.Get<Timer>(form, "trial_timer").Enabled);
                bool trayIconGone = false;
                // The flag records whether the tray icon was disposed while Exit ran.
                App.Get<NotifyIcon>(form, "notifyIcon1").Disposed += delegate { trayIconGone = true; };
                using (Dialogs dialogs = new Dialogs())
                {
                    // Calling the tick at once stands in for waiting out the trial. It must show
                    // the expiry message, hide the form, and dispose the tray icon.
                    App.Call(form, "trial_timer_Tick", null, EventArgs.Empty);
                    Assert.StartsWith("Trial period expired.", dialogs.Texts.Single());
                }
                Assert.False(form.Visible);
                // Exit takes the tray icon away itself, not Mono's finalizer after the display is gone.
                Assert.True(trayIconGone);
            });
        }
    }
}
