/*
 * The main window of a controller-to-keyboard-and-mouse emulator, which also plays a radio stream.
 * Two BackgroundWorker loops poll the jst_XInput devices and pass them to Simulator, one for
 * buttons every 20 ms and one for mouse movement every 11 ms; both skip work while isSuspended is
 * set. In settings mode a timer shows live axis values and captures pressed buttons, and button
 * handlers turn captured keyboard or mouse input plus a controller button or axis into rows of
 * dataGridView1, setting notSaved. The window is dragged by its labels, picture boxes and group
 * boxes. Closing only hides it, except on application exit or shutdown, which save, stop the
 * workers and release the devices.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using System.Media;
using CommonClassesUI;
using XInputEngine;

namespace VelsaLin
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Base name, without extension, of the last saved configuration; the save dialog proposes
        /// it with ".xml" appended.
        /// </summary>
        private string fileName = "";
        private string jstStr = "";
        /// <summary>
        /// Full path of the last saved configuration, shown in path_label.
        /// </summary>
        public string filePath = "";
        private string deviceInfoFromFile = "";
        /// <summary>
        /// Pause in milliseconds between passes of keyboardWorker, so about 50 button passes per
        /// second.
        /// </summary>
        private int buttonsWorkerInterval = 20;
        /// <summary>
        /// Pause in milliseconds between passes of mouseWorker, so about 90 movement passes per
        /// second, which is more often than buttons are polled.
        /// </summary>
        private int axesWorkerInterval = 11;

        public double heightDiv = 1.58;

        //UI
        public bool isVisible = true;

        /// <summary>
        /// Radio volume, kept on the steps 15, 30, 45, 60, 80 and 100 by volumeUpDown; setVolumeUI
        /// shows any other value as 100.
        /// </summary>
        private int radioVolume = 60;
        bool firstRadioPlaying = true;
        string nowPlaying = "";

        //license
        private string entered_email = "";
        private string entered_password = "";

        /// <summary>
        /// An empty value means no licence has been accepted: it turns on the trial timer in
        /// MainForm_Load and picks the trial text in the about box.
        /// </summary>
        private string prem_email = "";
        private string prem_password = "";
        
        public MainForm()
        {
            // Must run first, because every control used below is created here.
            InitializeComponent();
            
            // Lets scrolling over the capture box record a wheel direction as the input (see
            // textBox1_MouseWheel).
            textBox1.MouseWheel += new MouseEventHandler(textBox1_MouseWheel);

            // Makes the form's group boxes, labels and picture boxes able to drag the whole
            // window.
            assignMovement(this);

            //colorize menu
            languageToolStripMenuItem.DropDown.BackgroundImage = VelsaLin.Properties.Resources.bg;
            // Each dropdown gets the same stretched background image.
            languageToolStripMenuItem.DropDown.BackgroundImageLayout = ImageLayout.Stretch;
            help_toolStripMenuItem.DropDown.BackgroundImage = VelsaLin.Properties.Resources.bg;
            help_toolStripMenuItem.DropDown.BackgroundImageLayout = ImageLayout.Stretch;
            radio_toolStripMenuItem.DropDown.BackgroundImage = VelsaLin.Properties.Resources.bg;
            radio_toolStripMenuItem.DropDown.BackgroundImageLayout = ImageLayout.Stretch;
            volume_toolStripMenuItem.DropDown.BackgroundImage = VelsaLin.Properties.Resources.bg;
            volume_toolStripMenuItem.DropDown.BackgroundImageLayout = ImageLayout.Stretch;

            // Reflects whether the app is already registered to start with the system.
            startWithWindows_ToolStripMenuItem.Checked = myRegistry.isRegisteredInStartup();

            setCheckedToOpposite(!startWithWindows_ToolStripMenuItem.Checked, startWithWindows_ToolStripMenuItem);

            // The context menu opened by right-clicking the window is drawn with the custom
            // renderer.
            contextMenuStrip1.Renderer = new CustomToolStripRenderer();
        }

        private void setVolumeUI()
        {
            // Clears every volume item first, so that only the one marked below stays checked.
            volumeUncheckAll();

            if (radioVolume == 15)
            {
                vol15_toolStripMenuItem.Checked = true;
                vol15_toolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            }
            else if (radioVolume == 30)
            {
                vol30_toolStripMenuItem.Checked = true;
                vol30_toolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            }
            else if (radioVolume == 45)
            {
                vol45_toolStripMenuItem.Checked = true;
                vol45_toolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            }
            else if (radioVolume == 60)
            {
                vol60_toolStripMenuItem.Checked = true;
                vol60_toolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            }
            else if (radioVolume == 80)
            {
                vol80_toolStripMenuItem.Checked = true;
                vol80_toolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            }
            else
            {
                // Reached for 100 and for any value outside the known steps.
                vol100_toolStripMenuItem.Checked = true;
                vol100_toolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            }
        }

        /// <summary>
        /// Moves radioVolume one step along the ladder 15, 30, 45, 60, 80, 100; any direction other
        /// than "up" counts as down. At either end it returns before touching the menu or the
        /// player. For example 60 goes up to 80, and 80 goes down to 60. A value off the ladder
        /// stays the same, but the menu and the player are still set to it.
        /// </summary>
        private void volumeUpDown(string direction)
        {
            if (direction == "up")
            {
                if (radioVolume == 100)
                    return;
                else if (radioVolume == 15)
                    radioVolume = 30;
                else if (radioVolume == 30)
                    radioVolume = 45;
                else if (radioVolume == 45)
                    radioVolume = 60;
                else if (radioVolume == 60)
                    radioVolume = 80;
                else if (radioVolume == 80)
                    radioVolume = 100;

                // The menu is updated before the player is told the new volume.
                setVolumeUI();

                this.player.setVolume(radioVolume);
            }
            else
            {
                if (radioVolume == 15)
                    return;
                else if (radioVolume == 30)
                    radioVolume = 15;
                else if (radioVolume == 45)
                    radioVolume = 30;
                else if (radioVolume == 60)
                    radioVolume = 45;
                else if (radioVolume == 80)
                    radioVolume = 60;
                else if (radioVolume == 100)
                    radioVolume = 80;

                setVolumeUI();

                this.player.setVolume(radioVolume);
            }
        }

        /// <summary>
        /// Maps controller commands to radio actions. Index 0 counts as "no channel". With no
        /// channel chosen, only Play, Next and Previous act, and they do so by selecting a channel
        /// when the list holds one.
        /// Unknown commands are ignored.
        /// </summary>
        public void controlRadioFromJoystick(string cmd)
        {
            // Index 0 is treated as "no channel", so the full command set only applies once a real
            // channel is selected.
            if (radioChannels_ComboBox.SelectedIndex > 0)
            {
                if (cmd == "Play")
                {
                    playRadio_toolStripMenuItem_Click(null, null);                    
                }
                else if (cmd == "Stop")
                {
                    this.player.stop();                    
                }
                else if (cmd == "Pause")
                {
                    this.player.pause();                    
                }
                else if (cmd == "Next")
                {
                    nextChannel_toolStripMenuItem_Click(null, null);                    
                }
                else if (cmd == "Previous")
                {
                    previousChannel_toolStripMenuItem_Click(null, null);                    
                }
                else if (cmd == "Mute")
                {
                    muteRadio_toolStripMenuItem_Click(null, null);                    
                }
                else if (cmd == "Volume Up")
                {
                    volumeUpDown("up");                    
                }
                else if (cmd == "Volume Down")
                {
                    volumeUpDown("down");
                }
            }
            else if (radioChannels_ComboBox.Items.Count > 1)
            {
                // Selects the first real channel, which is index 1 because index 0 means none.
                if (cmd == "Play" || cmd == "Next")
                {
                    radioChannels_ComboBox.SelectedIndex = 1;
                }
                else if (cmd == "Previous")
                {
                    // Previous wraps to the last entry; with 5 items it selects index 4.
                    radioChannels_ComboBox.SelectedIndex = radioChannels_ComboBox.Items.Count - 1;
                }
            }
        }

        /// <summary>
        /// Runs until cancelled, checking for cancellation once per pass, so a CancelAsync takes
        /// effect within about one 20 ms pause. Setting isSuspended pauses input simulation without
        /// ending the thread.
        /// </summary>
        private void keyboardWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            while (true)
            {
                if (worker.CancellationPending == true)
                {
                    e.Cancel = true;
                    break;
                }
                else
                {
                    if (!this.isSuspended)
                    {
                        // The whole device array is passed in one call, unlike the mouse loop,
                        // which goes one device at a time.
                        Simulator.simInput(this.jst_XInput);
                    }

                    Thread.Sleep(this.buttonsWorkerInterval);
                }
            }
        }

        private void mouseWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            while (true)
            {
                if (worker.CancellationPending == true)
                {
                    e.Cancel = true;
                    break;
                }
                else
                {
                    if (!this.isSuspended)
                    {
                        // Each connected device moves the mouse in turn, so with two controllers
                        // both sticks add to the movement on every pass.
                        for (int i = 0; i < this.jst_XInput.Length; i++)
                        {
                            Simulator.moveMouse(this.jst_XInput[i]);
                        }
                    }
                    Thread.Sleep(this.axesWorkerInterval);
                }
            }
        }

        /// <summary>
        /// Startup order matters. Simulator settings are copied before calcSensitivityXY derives from them,
        /// and devices connect before the app scanner starts, because the scanner is only started
        /// when jst_XInput is set.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // In the designer only double buffering is set; devices, settings and workers are left
            // untouched.
            if (this.DesignMode)
            {
                this.DoubleBuffered = true;
            }
            else
            {
                try
                {
                    // Reads the auto-config folder before anything that may start the app scanner.
                    existingAutoConfigApps = scanAutoConfigDir();

                    // Gives Simulator its reference to this form before any of its values are set
                    // below.
                    Simulator.init(this);
                    checkVScrollbarVisible();

                    // loadAppSettings reports whether to start hidden; MainForm_Shown acts on the
                    // flag.
                    this.minimizeOnStart = loadAppSettings();
                    // The trial runs while no licence is accepted.
                    this.trial_timer.Enabled = prem_email.Length == 0;

                    this.interface_comboBox.SelectedIndex = 0;

                    if (!UtilsUI.IsUserAdministrator())
                    {
                        MessageBox.Show(this.Parent, translations.getTextById(184, "This application needs Administrator privileges to run properly!"), "World of Joysticks Emulator", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    // The alert sound is expected in the executable's own folder.
                    string path = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\sound.wav";
                    this.simpleSound = new SoundPlayer(path);                      

                    // Cleared after settings are loaded, because change handlers such as
                    // sound_checkBox_CheckedChanged set notSaved while controls are being filled.
                    this.notSaved = false;

                    // Copies the threshold and sensitivity controls into Simulator, which
                    // calcSensitivityXY below reads.
                    Simulator.axisThresholdFromValue = Convert.ToInt32(this.axisThresholdFrom.Value);
                    Simulator.axisThresholdToValue = Convert.ToInt32(this.axisThresholdTo.Value);
                    Simulator.sensitivity1AxisYValue = Convert.ToInt32(this.sensitivity1AxisY.Value);
                    Simulator.sensitivity1AxisXValue = Convert.ToInt32(this.sensitivity1AxisX.Value);
                    Simulator.sensitivity2AxisYValue = Convert.ToInt32(this.sensitivity2AxisY.Value);
                    Simulator.sensitivity2AxisXValue = Convert.ToInt32(this.sensitivity2AxisX.Value);

                    Simulator.calcSensitivityXY();

                    // Connects the controllers; jst_XInput stays null when none are found, and the
                    // scanner check below relies on that.
                    connectAll();

                    initRadio(this.radioSelectedChannel);

                    myProc = Process.GetCurrentProcess();

                    // The app scanner starts only with devices connected, the scanner idle, and
                    // auto-config checked.
                    if (this.jst_XInput != null)
                    {
                        if (!appScannerWorker.IsBusy) {
                            if (autoConfig_checkBox.Checked) {
                                appScannerWorker.RunWorkerAsync();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure is logged and shown, and the remaining startup steps are
                    // skipped.
                    UtilsUI.error_log(ex);

                    MessageBox.Show(this.Parent, ex.Message, "World of Joysticks Emulator", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // Set on both the designer path and the runtime path.
            this.DoubleBuffered = true;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // On the focused mode radio buttons, arrow keys would move the selection and switch
            // between game and settings mode, so they are swallowed here.
            if (keyData == Keys.Right || keyData == Keys.Left || keyData == Keys.Up || keyData == Keys.Down)
            {
                //do not switch tabs with these buttons
                if (this.game_radioButton.Focused || this.setting_radioButton.Focused)
                    return true;
            }
            // Tab normally moves focus and never reaches textBox1_KeyDown, so it is captured here
            // as a mapping key and not passed on.
            if (textBox1.Focused)
            {
                if (keyData == Keys.Tab)
                {
                    textBox1.Text = "Keyboard " + keyboardInput.encodeKey(new KeyEventArgs(keyData));
                    // Clearing comboBox3 makes the captured key replace any selection made there.
                    this.comboBox3.SelectedIndex = -1;
                    return true;
                }
            }            
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Wires drag and context-menu handlers into controls whose runtime type name is exactly
        /// MyGroupBox, Label or PictureBox, and recurses only into those. A control of any other
        /// type, and everything inside it, is skipped, so a label inside a plain Panel gets no
        /// handlers.
        /// </summary>
        private void assignMovement(Control ctrl)
        {
            foreach (Control subCtrl in ctrl.Controls)
            {
                Type t = subCtrl.GetType();

                if (t.Name == "MyGroupBox" || t.Name == "Label" || t.Name == "PictureBox")
                {
                    subCtrl.MouseDown += new MouseEventHandler(onMouseDown);
                    subCtrl.MouseMove += new MouseEventHandler(onMouseMove);
                    subCtrl.MouseUp += new MouseEventHandler(onMouseUp);

                    assignMovement(subCtrl);
                }
            }
        }

        /// <summary>
        /// Adds up the Location of the clicked control and of each parent up to the form, giving
        /// the click point relative to the form. It stores that point negated, so onMouseMove can
        /// add it to the screen cursor. Example: a click at (5,5) in a label at (100,40) stores
        /// (-105,-45); with the cursor at (600,300) the window then moves to (495,255).
        /// </summary>
        private void onMouseDown(object sender, MouseEventArgs e)
        {
            int _x = 0;
            int _y = 0;

            while (sender != this)
            {
                _x += ((Control)sender).Location.X;
                _y += ((Control)sender).Location.Y;

                sender = ((Control)sender).Parent;
            }
            this.mouseLocation = new Point(-e.X - _x, -e.Y - _y);
            // Marks that a drag began on a wired control; onMouseMove checks this flag.
            this.pressed = true;
            
        }

        private void onMouseUp(object sender, MouseEventArgs e)
        {
            // Any button release ends a drag.
            this.pressed = false;

            // A right click opens the context menu at the clicked point in screen coordinates.
            if (e.Button == MouseButtons.Right)
            {
                //only for logo, cup, gamepad - to exclude other pb and labels
                if (sender.GetType().Name == "PictureBox")
                {
                    // Only these three picture boxes open the menu; other picture boxes ignore
                    // right clicks, while labels and group boxes always open it.
                    if (((Control)sender).Name != "logo_pictureBox" && ((Control)sender).Name != "cup_pictureBox" && ((Control)sender).Name != "gamepad_pictureBox")
                    {
                        return;
                    }
                }

                // Starts from the form's screen position and adds the click offset and each
                // control's position up to the form.
                Point l = new Point(this.Left, this.Top);
                Control cur = (Control)sender;
                l.X += e.Location.X;
                l.Y += e.Location.Y;

                //go up to form
                while (cur != this)
                {
                    l.X += cur.Left;
                    l.Y += cur.Top;

                    cur = cur.Parent;
                }
                this.contextMenuStrip1.Show(l);
            }
        }

        private void onMouseMove(object sender, MouseEventArgs e)
        {
            // Moves the window only while the left button is held and the press started on a wired
            // control.
            if (e.Button == MouseButtons.Left && this.pressed)
            {
                //only for logo, cup, gamepad - to exclude other pb and labels
                if (sender.GetType().Name == "PictureBox")
                {
                    // As with the context menu, only these three picture boxes drag the window.
                    if (((Control)sender).Name != "logo_pictureBox" && ((Control)sender).Name != "cup_pictureBox" && ((Control)sender).Name != "gamepad_pictureBox")
                    {
                        return;
                    }
                }

                // Applies the negated grab offset from onMouseDown to the cursor's screen
                // position, so the grabbed point stays under the cursor.
                Point l = Control.MousePosition;
                l.Offset(this.mouseLocation.X, this.mouseLocation.Y);
                this.Location = l;
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.notSaved)
            {
                e.Cancel = true;
            }

            // A user close, or any reason other than an application exit or a shutdown, only hides
            // the window, so the workers keep running.
            if (e.CloseReason != CloseReason.ApplicationExitCall && e.CloseReason != CloseReason.WindowsShutDown)
            {
                e.Cancel = true;
                this.Hide();
            }
            else
            {
                // saveOnExit returning true cancels the exit, and then nothing below runs.
                e.Cancel = this.saveOnExit();

                if (!e.Cancel)
                {
                    // CancelAsync only asks the workers to stop; each loop ends at its next
                    // cancellation check.
                    if (this.keyboardWorker.IsBusy)
                    {
                        this.keyboardWorker.CancelAsync();
                    }

                    if (this.mouseWorker.IsBusy)
                    {
                        this.mouseWorker.CancelAsync();
                    }

                    if (this.appScannerWorker.IsBusy)
                    {
                        this.appScannerWorker.CancelAsync();
                    }

                    this.saveAppSettings();

                    this.releaseXInputDevices();

                    // The tray icon goes while the display is still there; Mono's finalizer would
                    // remove it after the display is gone, and fail.
                    this.notifyIcon1.Dispose();
                }
            }
        }

        /// <summary>
        /// Restores the window from hidden or minimized and saves the visible state.
        /// </summary>
        private void show_toolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Show();
            this.WindowState = FormWindowState.Normal;
            this.isVisible = true;

            this.saveAppSettings();
        }

        private void exit_toolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The keyboard form's timer is closed and remoteClosing is set before that form is
            // closed; the static reference is then cleared so a later exit finds no keyboard form.
            if (VelsaLin.Simulator.keyboardForm != null)
            {
                melrarenKeyboard_Form.checkStatesTimer.Close();
                melrarenKeyboard_Form.remoteClosing = true;
                VelsaLin.Simulator.keyboardForm.Close();
                VelsaLin.Simulator.keyboardForm = null;
            }
            // This close reason takes the saving branch of MainForm_FormClosing.
            Application.Exit();
        }

        private void stop_StripMenuItem_Click(object sender, EventArgs e)
        {
            // Ignored in settings mode. StopStart returns true when processing now runs, so the
            // item then offers Stop; otherwise it offers Start.
            if (!this.isMapping())
            {
                if (this.StopStart())
                {
                    this.stop_toolStripMenuItem.Text = "Stop";
                    this.stop_toolStripMenuItem.Image = VelsaLin.Properties.Resources.stop;

                    // The translated texts replace the literal ones set just above.
                    this.stop_toolStripMenuItem.Text = translations.getTextById(178, "Stop");
                    this.stop_toolStripMenuItem.ToolTipText = translations.getTextById(179, "Stops joystick polling");
                }
                else
                {
                    this.stop_toolStripMenuItem.Text = "Start";
                    this.stop_toolStripMenuItem.Image = VelsaLin.Properties.Resources.start;

                    this.stop_toolStripMenuItem.Text = translations.getTextById(174, "Start");
                    this.stop_toolStripMenuItem.ToolTipText = translations.getTextById(175, "Starts joystick polling");
                }
            }
        }

        private void webSite_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.openWebSite();
        }

        private void about_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Which about text is shown depends only on whether a licence email is stored.
            if (prem_email == "")
                MessageBox.Show(this, "Trial Version 1.811\nCopyright © 2014-2017 by Alex Sample.\nAll rights reserved.\nE-mail: author@mail.example", "World of Joysticks Emulator Premium Edition", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show(this, "Version 1.811\nCopyright © 2014-2017 by Alex Sample.\nAll rights reserved.\nE-mail: author@mail.example\nLicensed to: " + prem_email, "World of Joysticks Emulator Premium Edition", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Index 0 selects English and index 1 Russian; each choice is applied and then saved.
            translations.curLangIndex = 0;
            this.setLanguage();

            this.saveAppSettings();
        }

        private void russianToolStripMenuItem_Click(object sender, EventArgs e)
        {
            translations.curLangIndex = 1;
            this.setLanguage();

            this.saveAppSettings();
        }

        private void startWithWindows_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Toggles the check mark, then registers or unregisters startup to match the new
            // state.
            setCheckedToOpposite(startWithWindows_ToolStripMenuItem.Checked, startWithWindows_ToolStripMenuItem);
            
            myRegistry.registerInStartup(startWithWindows_ToolStripMenuItem.Checked);
        }

        private void refresh_pictureBox_Click(object sender, EventArgs e)
        {
            // The cast assumes the click came from the mouse; only the left button reconnects.
            if (((MouseEventArgs)e).Button != MouseButtons.Left)
            {
                return;
            }

            this.reconnectAll();
        }

        private void setting_radioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (this.setting_radioButton.Checked)
            {
                this.switchToSettingsMode();
            }
        }

        private void game_radioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (this.game_radioButton.Checked)
            {
                this.switchToGameMode();
            }
        }

        private void close_pictureBox_Click(object sender, EventArgs e)
        {
            if (((MouseEventArgs)e).Button != MouseButtons.Left)
            {
                return;
            }

            // Closing the window closes the keyboard form, hides the window, and records it as not
            // visible.
            this.closeKeyboard();

            this.WindowState = FormWindowState.Minimized;
            this.Hide();
            this.isVisible = false;
            this.saveAppSettings();
        }

        public void remoteClose()
        {
            // Does nothing while already hidden, so repeated calls do not save the settings again.
            if (this.isVisible)
            {
                this.WindowState = FormWindowState.Minimized;
                this.Hide();
                this.isVisible = false;
                this.saveAppSettings();
            }            
        }

        private void minimize_pictureBox_Click(object sender, EventArgs e)
        {
            if (((MouseEventArgs)e).Button != MouseButtons.Left)
            {
                return;
            }

            this.WindowState = FormWindowState.Minimized;
        }

        private void sound_checkBox_CheckedChanged(object sender, EventArgs e)
        {
            // The looping sound is started or stopped only while Simulator.sensitivity2 is set; in
            // every case the change marks the configuration unsaved.
            if (Simulator.sensitivity2)
            {
                if (!this.sound_checkBox.Checked)
                {
                    if (this.simpleSound != null)
                    {
                        this.simpleSound.Stop();
                    }                    
                }
                else
                {
                    if (this.simpleSound != null)
                    {
                        this.simpleSound.PlayLooping();
                    }
                }
            }
            this.notSaved = true;
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {           
            // Acts on the flag returned by loadAppSettings in MainForm_Load.
            if (this.minimizeOnStart)
            {
                this.WindowState = FormWindowState.Minimized;
                this.Hide();
                this.isVisible = false;
            }           
        }

        private void interface_comboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.on_interface_comboBox_SelectionChangeCommitted();
        }

        private void jst_comboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.on_jst_comboBox_SelectionChangeCommitted();
        }

        private void comboBox3_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.on_comboBox3_SelectionChangeCommitted();
        }

        private void comboBox4_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Picking an axis or trigger clears any captured button, so only one target is set.
            textBox2.Text = "";
        }

        private void autoconnect_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setCheckedToOpposite(autoconnect_ToolStripMenuItem.Checked, autoconnect_ToolStripMenuItem);

            // While checked, the timer keeps retrying the connection whenever no devices are
            // connected.
            this.autoConnect_timer.Enabled = autoconnect_ToolStripMenuItem.Checked;            
        }

        public bool isMapping()
        {
            // Settings mode is the mapping mode; Start/Stop is ignored while it is on.
            return this.setting_radioButton.Checked;
        }

        private void textBox1_MouseWheel(object sender, MouseEventArgs e)
        {
            // A zero delta leaves the text as it is.
            if (e.Delta > 0)
            {
                textBox1.Text = "Mouse Wheel Up";
            }
            else if (e.Delta < 0)
            {
                textBox1.Text = "Mouse Wheel Down";
            }
        }

        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key pressed in the capture box becomes the source input, replacing any comboBox3
            // choice.
            textBox1.Text = "Keyboard " + keyboardInput.encodeKey(e);
            this.comboBox3.SelectedIndex = -1;
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Stops typed characters from appearing, so the box only ever holds the encoded input.
            e.Handled = true;
        }

        private void textBox1_MouseDown(object sender, MouseEventArgs e)
        {
            // A mouse click in the box records the button name, for example "Mouse Left".
            textBox1.Text = "Mouse " + e.Button.ToString();
            this.comboBox3.SelectedIndex = -1;
        }

        private void textBox2_KeyPress(object sender, KeyPressEventArgs e)
        {
            // textBox2 is filled only by settings_timer_Tick, never by typing.
            e.Handled = true;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // A row needs a source input and a target, which is either a captured button or an
            // axis or trigger picked in comboBox4.
            if (textBox1.Text.Length == 0 || (textBox2.Text.Length == 0 && this.comboBox4.SelectedIndex == -1))
            {
                return;
            }

            // Target text is "Joystick" plus the selected device index, a space, and the control.
            // For example, device 0 and button "A" give "Joystick0 A". A comboBox4 selection wins
            // over textBox2.
            if (this.comboBox4.SelectedIndex == -1)
            {
                this.dataGridView1.Rows.Add(new object[] { textBox1.Text, "Joystick" + this.jst_comboBox.SelectedIndex + " " + textBox2.Text, "" });
                checkVScrollbarVisible();
            }
            else
            {
                this.dataGridView1.Rows.Add(new object[] { textBox1.Text, "Joystick" + this.jst_comboBox.SelectedIndex + " " + this.comboBox4.SelectedItem.ToString(), "" });
                checkVScrollbarVisible();
            }

            // Inputs are cleared after each add so the next mapping starts empty.
            textBox1.Text = "";
            textBox2.Text = "";
            this.comboBox4.SelectedIndex = -1;

            this.notSaved = true;
        }

        private void button3_Click(object sender, EventArgs e)
        {
            if (this.comboBox1.SelectedIndex < 0 || this.comboBox2.SelectedIndex < 0)
            {
                return;
            }
            // Every "Joystick" in the chosen item text gets the device index appended; with device
            // 1, "Joystick Stick Left X" becomes "Joystick1 Stick Left X".
            this.dataGridView1.Rows.Add(new object[] { this.comboBox1.SelectedItem.ToString(), this.comboBox2.SelectedItem.ToString().Replace("Joystick", "Joystick" + this.jst_comboBox.SelectedIndex), "" });
            checkVScrollbarVisible();

            this.comboBox1.SelectedIndex = -1;
            this.comboBox2.SelectedIndex = -1;

            this.notSaved = true;
        }

        /// <summary>
        /// Toggles processing. It returns true only when processing has just resumed; it returns
        /// false when it has just paused, or when no devices are connected.
        /// </summary>
        public bool StopStart()
        {
            if (jst_XInput != null)
            {
                if (!isSuspended)
                {
                    suspendProcessing();
                    return false;
                }
                else
                {
                    isSuspended = false;
                    // On resume the app scanner is started again if auto-config is on and it is
                    // not already running.
                    if (autoConfig_checkBox.Checked && !appScannerWorker.IsBusy) { appScannerWorker.RunWorkerAsync(); }
                    return true;
                }
            }
            return false;
        }

        private void settings_timer_Tick(object sender, EventArgs e)
        {
            // Nothing happens until a device is selected.
            if (this.jst_comboBox.SelectedIndex < 0)
            {
                return;
            }

            int jstIndex = this.jst_comboBox.SelectedIndex;

            // Any disconnected device hands control to onJoystickMissing and ends the tick before
            // labels are updated.
            for (int i = 0; i < this.jst_XInput.Length; i++)
            {
                if (!this.jst_XInput[i].isConnected())
                {
                    this.onJoystickMissing(i);
                    return;
                }
            }

            // Button capture happens only while textBox2 has focus; an empty result means no
            // button is pressed, and the old text is kept.
            if (textBox2.Focused)
            {
                string buttonPressed = this.jst_XInput[jstIndex].getPressedButton();
                if (buttonPressed.Length > 0)
                {
                    this.textBox2.Text = buttonPressed;
                    this.comboBox4.SelectedIndex = -1;
                }
            }
            
            //XINPUT
            if (this.jst_XInput[jstIndex].caps.Gamepad.bLeftTrigger == 1)
            {
                axis1_label.Text = "Trigger Left: " + this.jst_XInput[jstIndex].TriggerLeft;
            }

            if (this.jst_XInput[jstIndex].caps.Gamepad.bRightTrigger == 1)
            {
                axis2_label.Text = "Trigger Right: " + this.jst_XInput[jstIndex].TriggerRight;
            }

            if (this.jst_XInput[jstIndex].caps.Gamepad.sThumbLX == 1)
            {
                axis3_label.Text = "Stick Left X: " + this.jst_XInput[jstIndex].StickLeftX;
            }

            if (this.jst_XInput[jstIndex].caps.Gamepad.sThumbLY == 1)
            {
                axis4_label.Text = "Stick Left Y: " + this.jst_XInput[jstIndex].StickLeftY;
            }

            if (this.jst_XInput[jstIndex].caps.Gamepad.sThumbRX == 1)
            {
                axis5_label.Text = "Stick Right X: " + this.jst_XInput[jstIndex].StickRightX;
            }

            if (this.jst_XInput[jstIndex].caps.Gamepad.sThumbRY == 1)
            {
                axis6_label.Text = "Stick Right Y: " + this.jst_XInput[jstIndex].StickRightY;
            }

            axis7_label.Text = "";
            axis8_label.Text = "";

            //initial population            
            if (this.comboBox2.Items.Count == 0)
            {
                if (this.jst_XInput[jstIndex].caps.Gamepad.sThumbLX == 1)
                {
                    addXInputAxis("Stick Left X");
                }
                if (this.jst_XInput[jstIndex].caps.Gamepad.sThumbLY == 1)
                {
                    addXInputAxis("Stick Left Y");
                }
                if (this.jst_XInput[jstIndex].caps.Gamepad.sThumbRX == 1)
                {
                    addXInputAxis("Stick Right X");
                }
                if (this.jst_XInput[jstIndex].caps.Gamepad.sThumbRY == 1)
                {
                    addXInputAxis("Stick Right Y");
                }

                if (this.jst_XInput[jstIndex].caps.Gamepad.bLeftTrigger == 1)
                {
                    this.comboBox4.Items.Add("Trigger Left");
                }
                if (this.jst_XInput[jstIndex].caps.Gamepad.bRightTrigger == 1)
                {
                    this.comboBox4.Items.Add("Trigger Right");
                }
            }
        }

        private void autoConnect_timer_Tick(object sender, EventArgs e)
        {
            // Reconnects only while no devices are connected; once jst_XInput is set the tick does
            // nothing.
            if (this.jst_XInput == null)
            {
                reconnectAll();
            }
        }

        /// <summary>
        /// Each hover handler below swaps the button image for its hover version, and each leave
        /// handler puts the normal image back.
        /// </summary>
        private void new_pictureBox_MouseHover(object sender, EventArgs e)
        {
            ((PictureBox)sender).BackgroundImage = VelsaLin.Properties.Resources.add_hover;
        }

        private void new_pictureBox_MouseLeave(object sender, EventArgs e)
        {
            ((PictureBox)sender).BackgroundImage = VelsaLin.Properties.Resources.add;
        }

        private void load_pictureBox_MouseHover(object sender, EventArgs e)
        {
            ((PictureBox)sender).BackgroundImage = VelsaLin.Properties.Resources.load_hover;
        }

        private void load_pictureBox_MouseLeave(object sender, EventArgs e)
        {
            ((PictureBox)sender).BackgroundImage = VelsaLin.Properties.Resources.load;
        }

        private void minimize_pictureBox_MouseHover(object sender, EventArgs e)
        {
            ((PictureBox)sender).BackgroundImage = VelsaLin.Properties.Resources.minimize_hover;
        }

        private void minimize_pictureBox_MouseLeave(object sender, EventArgs e)
        {
            ((PictureBox)sender).BackgroundImage = VelsaLin.Properties.Resources.minimize;
        }

        private void close_pictureBox_MouseHover(object sender, EventArgs e)
        {
            ((PictureBox)sender).BackgroundImage = VelsaLin.Properties.Resources.close_hover;
        }

        private void close_pictureBox_MouseLeave(object sender, EventArgs e)
        {
            ((PictureBox)sender).BackgroundImage = VelsaLin.Properties.Resources.close;
        }

        private void remove_pictureBox_MouseHover(object sender, EventArgs e)
        {
            ((PictureBox)sender).BackgroundImage = VelsaLin.Properties.Resources.remove_hover;
        }

        private void remove_pictureBox_MouseLeave(object sender, EventArgs e)
        {
            ((PictureBox)sender).BackgroundImage = VelsaLin.Properties.Resources.remove;
        }

        private void refresh_pictureBox_MouseHover(object sender, EventArgs e)
        {
            ((PictureBox)sender).BackgroundImage = VelsaLin.Properties.Resources.refresh_hover;
        }

        private void refresh_pictureBox_MouseLeave(object sender, EventArgs e)
        {
            ((PictureBox)sender).BackgroundImage = VelsaLin.Properties.Resources.refresh;
        }

        private void save_pictureBox_MouseHover(object sender, EventArgs e)
        {
            ((PictureBox)sender).BackgroundImage = VelsaLin.Properties.Resources.save_hover;
        }

        private void save_pictureBox_MouseLeave(object sender, EventArgs e)
        {
            ((PictureBox)sender).BackgroundImage = VelsaLin.Properties.Resources.save;
        }

        private void save_pictureBox_Click(object sender, EventArgs e)
        {
            // A null e lets code call this directly; a mouse click must be from the left button.
            if (e != null && ((MouseEventArgs)e).Button != MouseButtons.Left)
            {
                return;
            }

            // Saving is refused while no devices are connected.
            if (this.jst_XInput == null)
            {
                MessageBox.Show(this.Parent, translations.getTextById(30, "Cannot save configuration, no devices connected!"), "World of Joysticks Emulator", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            saveFileDialog1.FileName = this.fileName + ".xml";
            // The first save defaults to a Config folder under the user's local application data.
            if (saveFileDialog1.InitialDirectory == "")
            {
                saveFileDialog1.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\MelraRenPremium\\Config\\";
            }

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Both dialogs share the folder last used, so load and save open in the same
                    // place.
                    saveFileDialog1.InitialDirectory = System.IO.Path.GetDirectoryName(saveFileDialog1.FileName);
                    openFileDialog1.InitialDirectory = saveFileDialog1.InitialDirectory;

                    this.saveAsXml(saveFileDialog1.FileName);

                    // Name and path are recorded only after saveAsXml returns without an
                    // exception.
                    this.fileName = System.IO.Path.GetFileNameWithoutExtension(saveFileDialog1.FileName);
                    this.filePath = saveFileDialog1.FileName;
                    path_label.Text = this.filePath;

                    this.saveAppSettings();

                    // The config cache is cleared and the file reloaded, so the running mapping
                    // comes from the file just written.
                    ConfigsCache.clear();
                    this.loadConfig(saveFileDialog1.FileName);
                }
                catch (Exception ex)
                {
                    UtilsUI.error_log(ex);

                    MessageBox.Show(this.Parent, ex.Message, "World of Joysticks Emulator", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void load_pictureBox_Click(object sender, EventArgs e)
        {
            if (((MouseEventArgs)e).Button != MouseButtons.Left)
            {
                return;
            }

            // saveOnExit returning true means the user cancelled, so nothing is loaded.
            if (this.saveOnExit())
            {
                return;
            }

            if (openFileDialog1.InitialDirectory == "")
            {
                openFileDialog1.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\MelraRenPremium\\Config\\";
            }

            // Cleared so the dialog does not propose a previous file name.
            openFileDialog1.FileName = "";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    openFileDialog1.InitialDirectory = System.IO.Path.GetDirectoryName(openFileDialog1.FileName);
                    saveFileDialog1.InitialDirectory = openFileDialog1.InitialDirectory;

                    this.loadConfig(openFileDialog1.FileName);

                    // currentConfig is replaced only after loadConfig succeeds; a failure keeps
                    // the previous one and shows the error.
                    this.currentConfig = new AutoConfigApp();
                    this.currentConfig.name = System.IO.Path.GetFileNameWithoutExtension(openFileDialog1.FileName);
                    this.currentConfig.fullPath = openFileDialog1.FileName;
                }
                catch (Exception ex)
                {
                    UtilsUI.error_log(ex);

                    MessageBox.Show(this.Parent, ex.Message, "World of Joysticks Emulator", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
