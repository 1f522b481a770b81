/*
 * Manages the controller connection, the switch between game mode and settings mode, configuration
 * loading with rollback, the radio menu and a background scanner that picks configurations
 * automatically. Held controllers live in jst_XInput: connectAll grabs them only when none are
 * held, while releaseXInputDevices and onJoystickMissing drop them. The volatile isSuspended flag
 * is shared with the worker threads, and reconnectAll sets it around the release and regrab. The
 * scanner thread picks a configuration from the name of the foreground process and hands the
 * loading to the UI thread through Invoke. loadConfig then replaces the grid rows and, in game
 * mode, has Simulator read the mapping again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Media;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace VelsaLin
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Win32 imports that foregroundApp uses to find the foreground window and the id of the
        /// process that owns it.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();
        [DllImport("user32.dll")]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint processId);

        /// <summary>
        /// Null means no controllers are held; connectAll, switchToGameMode, reconnectAll and
        /// onJoystickMissing all branch on this.
        /// </summary>
        private EmbJoystick_XInput[] jst_XInput = null;
        // Read by the worker threads.
        private volatile bool isSuspended = false;
        /// <summary>
        /// Read by saveOnExit; if it is still set after the save handler runs, the caller is told
        /// to stop.
        /// </summary>
        private bool notSaved = false;
        private bool minimizeOnStart = false;
        public SoundPlayer simpleSound = null;
        // Set before anything can start the scanner, which compares with it.
        private Process myProc = Process.GetCurrentProcess();
        private Point mouseLocation;
        private bool pressed = false;
        private radioPlayer player = null;
        private int radioMute = 0;
        /// <summary>
        /// Zero stands for the "Off" entry that initRadio puts first in the channel list;
        /// onRadio_Stopped picks the tray text from it.
        /// </summary>
        private int radioSelectedChannel = 0;
        /// <summary>
        /// The scanner compares its fullPath with the chosen file, so the configuration already
        /// loaded is not loaded again.
        /// </summary>
        public AutoConfigApp currentConfig = new AutoConfigApp();
        /// <summary>
        /// Rebuilt on the scanner thread each time the foreground program changes.
        /// </summary>
        private List<AutoConfigApp> existingAutoConfigApps;

        private static string dataFolder
        {
            // Ends with a separator, so callers append folder and file names to it directly.
            get { return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\MelraRenPremium\\"; }
        }

        /// <summary>
        /// The configurations in the Config folder, each named after the program it is for.
        /// </summary>
        private List<AutoConfigApp> scanAutoConfigDir()
        {
            List<AutoConfigApp> apps = new List<AutoConfigApp>();
            // CreateDirectory returns the folder whether or not it already existed, so a first run
            // gives an empty list instead of an exception.
            DirectoryInfo dir = Directory.CreateDirectory(dataFolder + "Config");
            foreach (FileInfo file in dir.GetFiles("*.xml"))
            {
                AutoConfigApp app = new AutoConfigApp();
                // The scanner matches the name returned here against process names, and among
                // equal names it takes the lowest index.
                app.index = UtilsUI.getConfigIndex(Path.GetFileNameWithoutExtension(file.Name), out app.name);
                app.fullPath = file.FullName;
                apps.Add(app);
            }
            return apps;
        }

        /// <summary>
        /// Gives the Action column the width left by the other columns and the vertical scrollbar.
        /// </summary>
        private void checkVScrollbarVisible()
        {
            // The grid keeps its scrollbar among its child controls; if none is found, no width is
            // taken off for it.
            VScrollBar bar = dataGridView1.Controls.OfType<VScrollBar>().FirstOrDefault();
            // Example: client width 600 with two columns of 150 gives 298, or 281 when a 17-pixel
            // scrollbar is visible; a larger MinimumWidth on the Action column wins over this.
            int width = dataGridView1.ClientSize.Width - 2 - dataGridView1.Columns["Keyboard_Mouse"].Width - dataGridView1.Columns["Joystick"].Width;
            if (bar != null && bar.Visible)
            {
                width -= bar.Width;
            }
            dataGridView1.Columns["Action"].Width = Math.Max(width, dataGridView1.Columns["Action"].MinimumWidth);
        }

        private void connectAll()
        {
            // When controllers are already held, nothing is grabbed again, so choosing the
            // interface a second time has no effect.
            if (jst_XInput != null)
            {
                return;
            }
            grabJoysticks_XInput();
            // Still null after the grab means no device was found, so the device list is cleared
            // and Stop is disabled.
            if (jst_XInput == null)
            {
                jst_comboBox.Items.Clear();
                model_label.Text = translations.getTextById(98, "Joysticks are not connected!");
                stop_toolStripMenuItem.Enabled = false;
                return;
            }
            // If game mode was already chosen, the mapping is read again and the workers are
            // started with the new devices.
            if (game_radioButton.Checked)
            {
                switchToGameMode();
            }
        }

        private void reconnectAll()
        {
            // Suspending the workers while devices are released keeps them from working with
            // devices that are gone; the earlier state is restored afterwards, so a stopped
            // session stays stopped.
            bool wasSuspended = isSuspended;
            isSuspended = true;
            releaseXInputDevices();
            comboBox2.Items.Clear();
            comboBox4.Items.Clear();
            connectAll();
            isSuspended = wasSuspended;
            // The scanner restarts only when devices are held, autoconfig is on, the scanner is
            // not already running and processing is not suspended.
            if (jst_XInput != null && autoConfig_checkBox.Checked && !appScannerWorker.IsBusy && !isSuspended)
            {
                appScannerWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Reports a controller that is gone and releases all of them; autoconnect or the refresh
        /// button grabs them again. Called from the worker thread too.
        /// </summary>
        public void onJoystickMissing(int index)
        {
            if (InvokeRequired)
            {
                // BeginInvoke does not wait for the UI thread, so a worker that reports a loss
                // goes on at once; the call then runs again on the UI thread.
                BeginInvoke(new MethodInvoker(delegate { onJoystickMissing(index); }));
                return;
            }
            // After the first report the devices are already released, so further reports show no
            // second balloon.
            if (jst_XInput == null)
            {
                return;
            }
            releaseXInputDevices();
            jst_comboBox.Items.Clear();
            comboBox2.Items.Clear();
            comboBox4.Items.Clear();
            stop_toolStripMenuItem.Enabled = false;
            model_label.Text = index + ". " + translations.getTextById(303, "Joystick is disconnected!");
            notifyIcon1.ShowBalloonTip(3000, "World of Joysticks Emulator", model_label.Text, ToolTipIcon.Warning);
        }

        /// <summary>
        /// The workers, the scanner too, keep running and skip their work until Start.
        /// </summary>
        private void suspendProcessing()
        {
            isSuspended = true;
        }

        private void switchToGameMode()
        {
            // Checking the radio button comes back here through its CheckedChanged handler.
            if (!game_radioButton.Checked)
            {
                // Setting Checked raises the handler, which calls this method again with the
                // button checked, so this call ends here.
                game_radioButton.Checked = true;
                return;
            }
            // With autoconfig on, the setting groups are locked during game mode;
            // switchToSettingsMode unlocks all four in every case.
            if (autoConfig_checkBox.Checked)
            {
                groupBox7.Enabled = false;
                groupBox6.Enabled = false;
                groupBox8.Enabled = false;
                groupBox5.Enabled = false;
            }
            // The mapping is read before the null check, so it is read even when no devices are
            // held.
            Simulator.readMapping(dataGridView1, jst_XInput);
            if (jst_XInput == null)
            {
                return;
            }
            // The IsBusy checks are needed because RunWorkerAsync throws InvalidOperationException
            // on a worker that is already running.
            if (!keyboardWorker.IsBusy)
            {
                keyboardWorker.RunWorkerAsync();
            }
            if (!mouseWorker.IsBusy)
            {
                mouseWorker.RunWorkerAsync();
            }
        }

        private void switchToSettingsMode()
        {
            // CancelAsync only sets CancellationPending; each loop ends only once it checks that
            // flag.
            keyboardWorker.CancelAsync();
            mouseWorker.CancelAsync();
            // Waits for both loops to end, so a quick switch back starts them again.
            while (keyboardWorker.IsBusy || mouseWorker.IsBusy)
            {
                // DoEvents keeps the message loop running during the wait, so anything posted to
                // the UI thread is still handled; other UI events can also run inside this method.
                Application.DoEvents();
                Thread.Sleep(5);
            }
            groupBox7.Enabled = true;
            groupBox6.Enabled = true;
            groupBox8.Enabled = true;
            groupBox5.Enabled = true;
        }

        /// <summary>
        /// XInput is the only interface: choosing it connects its devices when none are held.
        /// </summary>
        private void on_interface_comboBox_SelectionChangeCommitted()
        {
            connectAll();
        }

        /// <summary>
        /// Another device: settings_timer fills the axis lists again from its capabilities.
        /// </summary>
        private void on_jst_comboBox_SelectionChangeCommitted()
        {
            comboBox2.Items.Clear();
            comboBox4.Items.Clear();
            textBox2.Text = "";
        }

        private void on_comboBox3_SelectionChangeCommitted()
        {
            if (comboBox3.SelectedIndex < 0)
            {
                return;
            }
            string target = comboBox3.SelectedItem.ToString();
            // "Vibration" is not written as it stands: a dialog for the selected device builds the
            // text instead.
            if (target == "Vibration")
            {
                target = "";
                if (jst_XInput != null)
                {
                    Vibration_Form_XInput vibrationForm = new Vibration_Form_XInput(jst_XInput[jst_comboBox.SelectedIndex]);
                    vibrationForm.ShowDialog(this);
                    target = vibrationForm.Data;
                    vibrationForm.Dispose();
                }
                // An empty result, either from the dialog or because no devices are held, clears
                // the selection and leaves textBox1 empty.
                if (target.Length == 0)
                {
                    comboBox3.SelectedIndex = -1;
                }
            }
            textBox1.Text = target;
        }

        public void loadConfig(string path)
        {
            // A refused or failed load puts the rows back as they were.
            List<object[]> rows = dataGridView1.Rows.Cast<DataGridViewRow>().Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray()).ToList();
            dataGridView1.Rows.Clear();
            if (loadXml(path))
            {
                filePath = path;
                fileName = Path.GetFileNameWithoutExtension(path);
                path_label.Text = filePath;
            }
            else
            {
                // The grid is cleared again because a failed load may already have added some
                // rows.
                dataGridView1.Rows.Clear();
                rows.ForEach(r => dataGridView1.Rows.Add(r));
            }
            // The row count may have changed, and with it whether the scrollbar is shown.
            checkVScrollbarVisible();
            if (game_radioButton.Checked)
            {
                // In game mode the mapping is read again, so the simulator uses the new rows
                // straight away.
                Simulator.readMapping(dataGridView1, jst_XInput);
            }
        }

        public void incompatibleFile()
        {
            MessageBox.Show(this.Parent, translations.getTextById(301, "This configuration file was made for other devices!"), "World of Joysticks Emulator", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Asks to save unsaved changes; true means the caller must not go on.
        /// </summary>
        private bool saveOnExit()
        {
            if (!notSaved)
            {
                return false;
            }
            // Cancel stops the caller, Yes saves first, and No goes on and drops the changes.
            DialogResult answer = MessageBox.Show(this.Parent, translations.getTextById(302, "Save changes to the current configuration?"), "World of Joysticks Emulator", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (answer == DialogResult.Cancel)
            {
                return true;
            }
            if (answer == DialogResult.Yes)
            {
                // The save handler is called directly; if it was cancelled or failed and left
                // notSaved set, true is returned and the caller stops.
                save_pictureBox_Click(null, null);
                return notSaved;
            }
            return false;
        }

        /// <summary>
        /// Sets the item to the opposite of the value passed.
        /// </summary>
        private void setCheckedToOpposite(bool value, ToolStripMenuItem item)
        {
            // Example: passing true leaves the item unchecked and shows it as text only, without
            // its image.
            item.Checked = !value;
            item.DisplayStyle = item.Checked ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Text;
        }

        private void setLanguage()
        {
            translateAll();
        }

        private void openWebSite()
        {
            try
            {
                // Process.Start with a web address opens it in the default browser; a failure is
                // only logged.
                Process.Start("http://www.joystick-emulator.example/");
            }
            catch (Exception ex)
            {
                UtilsUI.error_log(ex);
            }
        }

        private void closeKeyboard()
        {
            if (Simulator.keyboardForm != null)
            {
                // The timer is closed and remoteClosing is set before Close, so the keyboard
                // form's closing code already sees both.
                melrarenKeyboard_Form.checkStatesTimer.Close();
                melrarenKeyboard_Form.remoteClosing = true;
                Simulator.keyboardForm.Close();
                // Cleared so that a later call sees no open keyboard form and does nothing.
                Simulator.keyboardForm = null;
            }
        }

        private void volumeUncheckAll()
        {
            // Every volume item is cleared, so the caller can then check exactly one.
            foreach (ToolStripMenuItem item in new ToolStripMenuItem[] { vol15_toolStripMenuItem, vol30_toolStripMenuItem, vol45_toolStripMenuItem, vol60_toolStripMenuItem, vol80_toolStripMenuItem, vol100_toolStripMenuItem })
            {
                item.Checked = false;
                item.DisplayStyle = ToolStripItemDisplayStyle.Text;
            }
        }

        /// <summary>
        /// Fills the channel list from radioChannels.xml after the "Off" entry and selects index.
        /// </summary>
        private void initRadio(int index)
        {
            string path = dataFolder + "radioChannels.xml";
            DataSet channels = new DataSet("RadioChannels");
            // A first run writes a file with two example channels, and later runs read that file,
            // so edits to it are kept.
            if (!File.Exists(path))
            {
                DataTable table = RadioSettings.channelsTable(channels);
                table.Rows.Add("Example Radio One", "http://radio.example/one");
                table.Rows.Add("Example Radio Two", "http://radio.example/two");
                channels.WriteXml(path);
            }
            else
            {
                channels.ReadXml(path);
            }
            radioChannels_ComboBox.Items.Clear();
            // "Off" takes index 0, so the channel read from the first row sits at index 1.
            radioChannels_ComboBox.Items.Add(translations.getTextById(216, "Off"));
            foreach (DataRow row in RadioSettings.channelsTable(channels).Rows)
            {
                radioChannel channel = new radioChannel();
                channel.menuTitle = row["MenuTitle"].ToString();
                channel.url = row["Url"].ToString();
                radioChannels_ComboBox.Items.Add(channel);
            }
            // DisplayMember makes the list show each channel's menuTitle instead of its ToString.
            radioChannels_ComboBox.ComboBox.DisplayMember = "menuTitle";
            // An index past the end falls back to "Off"; for example, 5 with three items selects
            // 0.
            radioChannels_ComboBox.SelectedIndex = index < radioChannels_ComboBox.Items.Count ? index : 0;
        }

        private void setAllRadioMenuItems(bool value)
        {
            playRadio_toolStripMenuItem.Enabled = value;
            pauseRadio_toolStripMenuItem.Enabled = value;
            stopRadio_toolStripMenuItem.Enabled = value;
            nextChannel_toolStripMenuItem.Enabled = value;
            previousChannel_toolStripMenuItem.Enabled = value;
            muteRadio_toolStripMenuItem.Enabled = value;
            volume_toolStripMenuItem.Enabled = value;
        }

        public void onRadio_Playing()
        {
            playRadio_toolStripMenuItem.Enabled = true;
            editChannels_toolStripMenuItem.Enabled = false;
            // The tray shows the radio icon while playing; onRadio_Stopped puts the gamepad icon
            // back.
            notifyIcon1.Icon = Properties.Resources.trayRadioIcon;
            // The timer runs only while playing; pausing and stopping both turn it off.
            updateText_timer.Enabled = true;
        }

        public void onRadio_Paused()
        {
            updateText_timer.Enabled = false;
            playRadio_toolStripMenuItem.Enabled = true;
            radioText_label.Text = nowPlaying + " - " + translations.getTextById(218, "Pause");
        }

        public void onRadio_Stopped()
        {
            updateText_timer.Enabled = false;
            playRadio_toolStripMenuItem.Enabled = true;
            editChannels_toolStripMenuItem.Enabled = true;
            radioText_label.Text = "";
            notifyIcon1.Icon = Properties.Resources.gamepadIcon;
            notifyIcon1.Text = radioSelectedChannel == 0 ? "MelraRen Emulator" : "MelraRen Emulator " + translations.getTextById(235, "(Click: Play/Stop, DblClick: Next Channel)");
        }

        public void onRadio_Error()
        {
            // An error reuses the stopped state, and only the label then shows the error text.
            onRadio_Stopped();
            radioText_label.Text = translations.getTextById(304, "This radio channel cannot be played!");
        }

        /// <summary>
        /// Watches the program in the foreground and loads its configuration, else the "default"
        /// one, on the UI thread.
        /// </summary>
        private void appScannerWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            // Starting from an empty name makes the first foreground program trigger a lookup.
            string lastApp = "";
            while (!worker.CancellationPending)
            {
                string app = foregroundApp();
                // lastApp is not updated while suspended, so after Start the program that is in
                // front gets looked up again; a null result, such as when this program is in
                // front, is ignored, so going back to the same program does not reload it.
                if (!isSuspended && app != null && app != lastApp)
                {
                    lastApp = app;
                    try
                    {
                        // The folder is read again on every change, so newly saved files are found
                        // without a restart.
                        existingAutoConfigApps = scanAutoConfigDir();
                        // An exact name match comes first, otherwise "default"; among matches, the
                        // lowest index wins, so with indexes 1 and 2 the file with 1 is loaded.
                        AutoConfigApp config = existingAutoConfigApps.Where(a => a.name == app).OrderBy(a => a.index).FirstOrDefault()
                            ?? existingAutoConfigApps.Where(a => a.name == "default").OrderBy(a => a.index).FirstOrDefault();
                        if (config != null && config.fullPath != currentConfig.fullPath)
                        {
                            // Invoke blocks the scanner until loading ends, and currentConfig is
                            // written only on the UI thread.
                            Invoke(new MethodInvoker(delegate
                            {
                                currentConfig = config;
                                loadConfig(config.fullPath);
                                autoConfig_label.Text = config.name + " " + config.index;
                            }));
                        }
                    }
                    catch (Exception ex)
                    {
                        UtilsUI.error_log(ex);
                    }
                }
                // The foreground window is polled about twice a second.
                Thread.Sleep(500);
            }
            // Marks the run as cancelled for RunWorkerCompleted, since the loop only ends on a
            // cancel request.
            e.Cancel = true;
        }

        /// <summary>
        /// Process name of the program in the foreground; null for none, for this program, or
        /// for one that has ended since.
        /// </summary>
        private string foregroundApp()
        {
            uint pid;
            // With no foreground window, the handle is zero and pid stays 0, which the check below
            // treats as no program.
            GetWindowThreadProcessId(GetForegroundWindow(), out pid);
            if (pid == 0 || pid == myProc.Id)
            {
                return null;
            }
            try
            {
                // A process that has ended since makes this call throw, and the exception is
                // turned into null.
                return Process.GetProcessById((int)pid).ProcessName;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
