/*
 * Loads, saves and resets the mapping configuration and the per-user application settings, and
 * pushes control values into the shared Simulator state. A configuration file is read as XML text,
 * or taken from ConfigsCache, into the numeric controls, the mapping grid and a ConfigData; that
 * ConfigData is cached only after a full parse, and saveAsXml writes the same element names back.
 * App settings live in settings.xml under the user's local application data folder, which is
 * created from default text on first use. Those settings name the last configuration path, and
 * loadAppSettings reopens it through loadXml. Change handlers raise notSaved, and each load, reset
 * and save clears it as its last step. translateAll refreshes the form's texts from the current
 * language.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.Text;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Timers;

using XInputEngine;
using XInputVibrationUI;
using Radio;

namespace VelsaLin
{
    public partial class MainForm: Form
    {
        /// <summary>
        /// Restores the default control values and empties the mapping grid. Setting these values
        /// fires the ValueChanged handlers below, which push each value into Simulator and raise
        /// notSaved. For that reason notSaved is cleared only at the very end.
        /// </summary>
        void resetConfig() {
            buttonsPollingRate_numericUpDown.Value = 11;
            axesPollingRate_numericUpDown.Value = 20;
            axisThresholdFrom.Value = 25000;
            axisThresholdTo.Value = 40000;
            sensitivity1AxisX.Value = 15;
            sensitivity1AxisY.Value = 15;
            sensitivity2AxisX.Value = 1;
            sensitivity2AxisY.Value = 1;            
            sound_checkBox.Checked = false;
            // Only the grid is emptied here. Callers such as newConfig must call
            // Simulator.readMapping afterwards so the running mapping matches the empty grid.
            dataGridView1.Rows.Clear();
            // path config
            filePath = "";
            // With no file loaded, the default file name is the connected device description held
            // in jstStr.
            fileName = jstStr;
            deviceInfoFromFile = "";            
            path_label.Text = filePath;
            // save app settings
            saveAppSettings();
            notSaved = false;
        }

        /// <summary>
        /// Starts a blank configuration and applies it to the simulator. When a file is loaded
        /// (filePath is not empty), the user must confirm first, and the reset happens only when
        /// saveOnExit returns false. When nothing is loaded, it resets without asking.
        /// </summary>
        void newConfig() {
            if (filePath.Length > 0) {
                if (MessageBox.Show(this.Parent, translations.getTextById(29, "Cancel current configuration?"), "World of Joysticks Emulator", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                    if (saveOnExit() == false) {
                        resetConfig();
                        // Re-reads the now empty grid into the simulator so the old assignments
                        // stop taking effect.
                        Simulator.readMapping(dataGridView1, jst_XInput);
                    }

                }
            } else {
                resetConfig();
                Simulator.readMapping(dataGridView1, jst_XInput);
            }
        }

        private void new_pictureBox_Click(object sender, EventArgs e) {
            // Reacts only to the left mouse button; right or middle clicks are ignored.
            if (((MouseEventArgs)e).Button != MouseButtons.Left) {
                return;
            }
            newConfig();
        }
        /// <summary>
        /// Deletes the selected mapping rows, marks the configuration unsaved and refreshes the
        /// scrollbar check. The simulator is reloaded only in playing mode.
        /// </summary>
        private void remove_pictureBox_Click(object sender, EventArgs e) {
            if (((MouseEventArgs)e).Button != MouseButtons.Left) {
                return;
            }
            // Walks SelectedRows from the end, because removing a row shrinks that collection.
            // Counting upward would skip rows or index past the end. notSaved is raised only when
            // at least one row was selected.
            for (int i = dataGridView1.SelectedRows.Count - 1; i >= 0; i--) {
                dataGridView1.Rows.Remove(dataGridView1.SelectedRows[i]);
                notSaved = true;
            }
            checkVScrollbarVisible();
            // make effect if working
            if (game_radioButton.Checked !=false) {
                Simulator.readMapping(dataGridView1, jst_XInput);
            }
        }

        /// <summary>
        /// The embedded poller runs a single interval, so it uses the smaller of the two rates. For
        /// example, buttons 11 ms and axes 20 ms give an update interval of 11 ms.
        /// </summary>
        private void buttonsPollingRate_numericUpDown_ValueChanged(object sender, EventArgs e) {
            buttonsWorkerInterval = (int)buttonsPollingRate_numericUpDown.Value;
            EmbJoystick_XInput.UpdateInterval(Math.Min(buttonsWorkerInterval, axesWorkerInterval));
            notSaved = true;
        }
        /// <summary>
        /// Mirrors the buttons handler: the shared poll interval is again the minimum of both
        /// rates.
        /// </summary>
        private void axesPollingRate_numericUpDown_ValueChanged(object sender, EventArgs e) {
            axesWorkerInterval = (int)axesPollingRate_numericUpDown.Value;
            EmbJoystick_XInput.UpdateInterval(Math.Min(buttonsWorkerInterval, axesWorkerInterval));
            notSaved = true;
        }

        private void sensitivity1AxisX_ValueChanged(object sender, EventArgs e) {
            notSaved = true;
            Simulator.sensitivity1AxisXValue = Convert.ToInt32(sensitivity1AxisX.Value);
            // The active sensitivity depends on all four sensitivity values, so each change recomputes it.
            Simulator.calcSensitivityXY();
        }

        private void sensitivity1AxisY_ValueChanged(object sender, EventArgs e) {
            notSaved = true;
            Simulator.sensitivity1AxisYValue = Convert.ToInt32(sensitivity1AxisY.Value);
            Simulator.calcSensitivityXY();
        }

        private void sensitivity2AxisX_ValueChanged(object sender, EventArgs e) {
            notSaved = true;
            Simulator.sensitivity2AxisXValue = Convert.ToInt32(sensitivity2AxisX.Value);
            Simulator.calcSensitivityXY();
        }

        private void sensitivity2AxisY_ValueChanged(object sender, EventArgs e) {
            notSaved = true;
            Simulator.sensitivity2AxisYValue = Convert.ToInt32(sensitivity2AxisY.Value);
            Simulator.calcSensitivityXY();
        }

        /// <summary>
        /// Deadzone limits are copied straight into Simulator. Unlike the sensitivity values, they
        /// need no recalculation step.
        /// </summary>
        private void axisThresholdFrom_ValueChanged(object sender, EventArgs e) {
            notSaved = true;
            Simulator.axisThresholdFromValue = Convert.ToInt32(axisThresholdFrom.Value);
        }
        private void axisThresholdTo_ValueChanged(object sender, EventArgs e) {
            notSaved = true;
            Simulator.axisThresholdToValue = Convert.ToInt32(axisThresholdTo.Value);
        }

        /// <summary>
        /// Fills the form from a configuration file and returns true when a usable mapping was
        /// loaded. It returns false when the devices do not match jstStr, when the mapping is
        /// empty, or when an exception occurs; exceptions are logged and shown. The grid is not
        /// cleared here, so callers that replace a configuration must empty it first.
        /// </summary>
        private bool loadXml(string path) {
            try {
                ConfigData cD;
                // Cache hit: the values parsed earlier are applied without reading the file again.
                // The order of steps is the same as in the parse path below.
                if (ConfigsCache.getConfig(path, out cD) == true)
                {
                    interface_comboBox.SelectedIndex = cD.interface_comboBox_SelectedIndex;
                    // The interface change handler runs before the device check, so the device
                    // list matches the selected interface.
                    on_interface_comboBox_SelectionChangeCommitted();
                    
                    deviceInfoFromFile = cD.deviceInfoFromFile;
                    
                    if (!UtilsUI.compareDevices(jstStr, deviceInfoFromFile)) {
                        incompatibleFile();
                        return false;
                    }
                    
                    buttonsPollingRate_numericUpDown.Value = cD.buttonsPollingRate_numericUpDown_Value;
                    axesPollingRate_numericUpDown.Value = cD.axesPollingRate_numericUpDown_Value;
                    axisThresholdFrom.Value = cD.axisThresholdFrom_Value;
                    axisThresholdTo.Value = cD.axisThresholdTo_Value;
                    sensitivity1AxisX.Value = cD.sensitivity1AxisX_Value;
                    sensitivity1AxisY.Value = cD.sensitivity1AxisY_Value;
                    sensitivity2AxisX.Value = cD.sensitivity2AxisX_Value;
                    sensitivity2AxisY.Value = cD.sensitivity2AxisY_Value;
                    sound_checkBox.Checked = cD.sound_checkBox_Checked;
                    keyboardInput.extEnter = cD.keyboardInput_extEnter;

                    // Cleared after all control assignments, because their ValueChanged handlers
                    // set notSaved to true.
                    notSaved = false;
                    
                    if (cD.gridItems.Count == 0) {
                        return false;
                    }
                    
                    // Cached rows are appended in stored order. Each row holds the keyboard/mouse
                    // text, the joystick text and the action text, which is the order the parse
                    // path uses too.
                    foreach (dataGridView1_Item item in cD.gridItems)
                    {
                        dataGridView1.Rows.Add(item.keyboardMouse, item.joystick, item.action);
                        checkVScrollbarVisible();
                    }    
                    return true;
                }
				
				// Cache miss: this fresh ConfigData collects each value as it is applied. It is
				// stored in ConfigsCache only if every step succeeds. Empty files, incompatible
				// devices and files without mappings return early and are read again next time.
				cD = new ConfigData();
				
				string o = "";
                using (System.IO.TextReader sr = new System.IO.StreamReader(path, Encoding.UTF8)) {
                    o = sr.ReadToEnd();
                }
                // An empty file counts as a successful load that changes nothing and adds nothing
                // to the cache.
                if (o.Length == 0) {
					return true;
				}
                
                string str = XMLmanager.GetElementByName(o, "Interface");
                // Only the text XInput selects index 0. Any other value leaves the current
                // interface selection, and the cached index, as they are.
                if (str == "XInput")
                {
                    interface_comboBox.SelectedIndex = 0;
                    cD.interface_comboBox_SelectedIndex = 0;
                }
                on_interface_comboBox_SelectionChangeCommitted();

                str = XMLmanager.GetElementByName(o, "NumOfDevices");
                // Convert.ToInt32 throws on non-numeric text. That exception, like every other one
                // in this method, ends in the catch block and returns false.
                int numOfDev = Convert.ToInt32(str);

                deviceInfoFromFile = "";
                // Joins Device0 to DeviceN-1 with " - " to match the format compareDevices
                // expects. For example, NumOfDevices 2 with Device0 "A" and Device1 "B" gives "A -
                // B". With 0 devices the string stays empty.
                for (int i = 0; i < numOfDev; i++) {
                    if (deviceInfoFromFile.Length > 0) {
                        deviceInfoFromFile += " - ";
                    }
                    deviceInfoFromFile += XMLmanager.GetElementByName(o, "Device" + i);
                }
                cD.deviceInfoFromFile = deviceInfoFromFile;

                if (!UtilsUI.compareDevices(jstStr, deviceInfoFromFile))
                {
                    incompatibleFile();
                    return false;
                }

                str = XMLmanager.GetElementByName(o, "ButtonsPollingRate");
                // NumericUpDown.Value throws ArgumentOutOfRangeException when the number falls
                // outside the control's Minimum to Maximum. An out-of-range file therefore fails
                // the whole load.
                buttonsPollingRate_numericUpDown.Value = Convert.ToInt32(str);
                // Each cached value is read back from the control after it has been assigned, so
                // the cache holds exactly what the control accepted.
                cD.buttonsPollingRate_numericUpDown_Value = buttonsPollingRate_numericUpDown.Value;

                str = XMLmanager.GetElementByName(o, "AxesPollingRate");
                axesPollingRate_numericUpDown.Value = Convert.ToInt32(str);
                cD.axesPollingRate_numericUpDown_Value = axesPollingRate_numericUpDown.Value;

                str = XMLmanager.GetElementByName(o, "AxisThresholdFrom");
                axisThresholdFrom.Value = Convert.ToInt32(str);
                cD.axisThresholdFrom_Value = axisThresholdFrom.Value;

                str = XMLmanager.GetElementByName(o, "AxisThresholdTo");
                axisThresholdTo.Value = Convert.ToInt32(str);
                cD.axisThresholdTo_Value = axisThresholdTo.Value;

                str = XMLmanager.GetElementByName(o, "Sensitivity1AxisX");
                sensitivity1AxisX.Value = Convert.ToInt32(str);
                cD.sensitivity1AxisX_Value = sensitivity1AxisX.Value;

                str = XMLmanager.GetElementByName(o, "Sensitivity1AxisY");
                sensitivity1AxisY.Value = Convert.ToInt32(str);
                cD.sensitivity1AxisY_Value = sensitivity1AxisY.Value;

                str = XMLmanager.GetElementByName(o, "Sensitivity2AxisX");
                sensitivity2AxisX.Value = Convert.ToInt32(str);
                cD.sensitivity2AxisX_Value = sensitivity2AxisX.Value;

                str = XMLmanager.GetElementByName(o, "Sensitivity2AxisY");
                sensitivity2AxisY.Value = Convert.ToInt32(str);
                cD.sensitivity2AxisY_Value = sensitivity2AxisY.Value;

                str = XMLmanager.GetElementByName(o, "Sound");
                // Stored as 0 or 1. Any non-zero integer converts to true; for example "1" becomes
                // 1, which becomes true.
                sound_checkBox.Checked = Convert.ToBoolean(Convert.ToInt32(str));
                cD.sound_checkBox_Checked = sound_checkBox.Checked;

                str = XMLmanager.GetElementByName(o, "ExtEnter");
                // When ExtEnter is empty, keyboardInput.extEnter keeps its current value and the
                // cached field keeps its default.
                if (str.Length > 0) {
                    keyboardInput.extEnter = Convert.ToBoolean(Convert.ToInt32(str));
                    cD.keyboardInput_extEnter = keyboardInput.extEnter;
                }


                // Elements are gathered by name from the whole document, so the order of the Item
                // elements in Mapping sets the row order. Dest, Src and Action are matched by
                // their position index.
                XmlNodeList Dest_nodes = XMLmanager.GetElementsByName(o, "Dest");
                XmlNodeList Src_nodes = XMLmanager.GetElementsByName(o, "Src");
                XmlNodeList Action_nodes = XMLmanager.GetElementsByName(o, "Action");

                // Cleared before the mapping check, so a file with settings but no mapping still
                // leaves the form marked as saved.
                notSaved = false;
                if (Dest_nodes == null || Dest_nodes.Count == 0 || Src_nodes == null || Src_nodes.Count == 0) {
                    return false;
                }

                cD.gridItems = new List<dataGridView1_Item>();
                
                // Dest drives the loop, so Src (and Action, when any exist) need at least as many
                // entries. A shorter list makes Item(i) return null, and reading InnerText then
                // throws into the catch block.
                for (int i = 0; i < Dest_nodes.Count; i++) {
                    if (Action_nodes != null && Action_nodes.Count > 0) {
                        dataGridView1.Rows.Add(Dest_nodes.Item(i).InnerText, Src_nodes.Item(i).InnerText, Action_nodes.Item(i).InnerText);
                        cD.gridItems.Add(new dataGridView1_Item(Dest_nodes.Item(i).InnerText, Src_nodes.Item(i).InnerText, Action_nodes.Item(i).InnerText));
                    } else {
                        dataGridView1.Rows.Add(Dest_nodes.Item(i).InnerText, Src_nodes.Item(i).InnerText);
                        cD.gridItems.Add(new dataGridView1_Item(Dest_nodes.Item(i).InnerText, Src_nodes.Item(i).InnerText, ""));
                    }
                
                    checkVScrollbarVisible();
                }

                ConfigsCache.addConfig(cD, path);
            }
            catch (Exception exc) {
                UtilsUI.error_log(exc);
                MessageBox.Show(this.Parent, exc.Message, "World of Joysticks Emulator", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Writes the current settings and the grid as XML: a Settings block, then a Mapping block
        /// with one Item per row. loadXml reads both back by element name. notSaved is cleared only
        /// when the whole write succeeds; failures are logged and shown.
        /// </summary>
        private void saveAsXml(string path) {
            try {
                XMLmanager writer = new XMLmanager();
                
                writer.StartFileDoc(path, "Joystick settings and mapping", "Configuration");
                
                writer.WriteStartElement("", "Settings", "");
                
                // Stores the count first, then Device0 to DeviceN-1. loadXml joins these names
                // back into the string it compares against jstStr.
                writer.WriteElement("NumOfDevices", jst_XInput.Length.ToString());
                for (int i = 0; i < jst_XInput.Length; i++) {
                    writer.WriteElement("Device" + i, UtilsUI.CleanInvalidXmlChars(jst_XInput[i].DeviceInfoStr));
                }
                
                writer.WriteElement("ButtonsPollingRate", buttonsPollingRate_numericUpDown.Value.ToString());
                writer.WriteElement("AxesPollingRate", axesPollingRate_numericUpDown.Value.ToString());

                writer.WriteElement("AxisThresholdFrom", axisThresholdFrom.Value.ToString());
                writer.WriteElement("AxisThresholdTo", axisThresholdTo.Value.ToString());

                writer.WriteElement("Sensitivity1AxisX", sensitivity1AxisX.Value.ToString());
                writer.WriteElement("Sensitivity1AxisY", sensitivity1AxisY.Value.ToString());

                writer.WriteElement("Sensitivity2AxisX", sensitivity2AxisX.Value.ToString());
                writer.WriteElement("Sensitivity2AxisY", sensitivity2AxisY.Value.ToString());

                // Booleans are written as 0 or 1, which loadXml turns back into bools through
                // Convert.ToInt32.
                writer.WriteElement("Sound", Convert.ToInt32(sound_checkBox.Checked).ToString());

                writer.WriteElement("ExtEnter", Convert.ToInt32(keyboardInput.extEnter).ToString());
                
                writer.WriteEndElement();

                writer.WriteStartElement("", "Mapping", "");
                for (int i = 0; i < dataGridView1.Rows.Count; i++) {
                    // Item0, Item1 and so on get distinct names. loadXml ignores the Item names
                    // and pairs Src, Dest and Action by their order in the document.
                    writer.WriteStartElement("", "Item" + i.ToString(), "");
                    // Value.ToString() needs a non-null cell, so Joystick and Keyboard_Mouse must
                    // always be filled. Action goes through Convert.ToString, which turns null
                    // into an empty string.
                    writer.WriteElement("Src", dataGridView1.Rows[i].Cells["Joystick"].Value.ToString());
                    writer.WriteElement("Dest", dataGridView1.Rows[i].Cells["Keyboard_Mouse"].Value.ToString());
                    writer.WriteElement("Action", UtilsUI.CleanInvalidXmlChars(Convert.ToString(dataGridView1.Rows[i].Cells["Action"].Value)));
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                
                writer.EndFileDoc();

                notSaved = false;
            }
            catch (Exception e) {
                UtilsUI.error_log(e);
                MessageBox.Show(this.Parent, e.Message, "World of Joysticks", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads settings.xml, creating it from defaults first, and applies each stored value to
        /// the form and its helpers in a fixed order. Returns true only when StartMinimized is
        /// "Minimized". An exception stops the remaining steps but keeps any result already set;
        /// for example, a bad Volume after "Minimized" still returns true.
        /// </summary>
        private bool loadAppSettings() {
            bool res = false;
            try {                
                createSettingsFileIfNotExists();                
                string configPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\MelraRenPremium\\settings.xml"; // Path to file
                if (!File.Exists(configPath)) {
                    return res;
                }
                
                string o = "";
                using (System.IO.TextReader sr = new System.IO.StreamReader(configPath, Encoding.UTF8)) {
                    o = sr.ReadToEnd();
                }
                if (o.Length == 0) {
                    return res;
                }
                
                // A stored path sets both dialogs' start folder and the current file name. It also
                // sets currentConfig, then loads the file. The result of loadXml is not checked
                // here, because loadXml reports its own errors.
                string path = XMLmanager.GetElementByName(o, "Path");
                if (path.Length > 0) {
                    openFileDialog1.InitialDirectory = Path.GetDirectoryName(path);
                    saveFileDialog1.InitialDirectory = openFileDialog1.InitialDirectory;
                    fileName = Path.GetFileNameWithoutExtension(path);
                    
                    filePath = path;
                    path_label.Text = filePath;
                    
                    currentConfig = new AutoConfigApp();
                    currentConfig.name = Path.GetFileNameWithoutExtension(path);
                    currentConfig.fullPath = filePath;
                    
                    loadXml(path);
                }
                
                // The premium fields are filled only when checkPrem accepts the stored pair. The
                // entered values are kept either way, so saveAppSettings writes them back
                // unchanged.
                prem_email = "";
                prem_password = "";
                entered_email = "";
                entered_password = "";
                entered_email = XMLmanager.GetElementByName(o, "Email");
                if (entered_email != null && entered_email.Length > 0) {                    
                    entered_password = XMLmanager.GetElementByName(o, "Password");
                    if (entered_password != null && entered_password.Length > 0 && UtilsUI.checkPrem(entered_email, entered_password)) {
                        prem_email = entered_email;
                        prem_password = entered_password;
                    }                    
                }

                path = XMLmanager.GetElementByName(o, "ChannelIndex");
                radioSelectedChannel = Convert.ToInt32(path);

                // The language index is set before setLanguage runs, so the translated texts use
                // the stored language.
                path = XMLmanager.GetElementByName(o, "Language");
                translations.curLangIndex = Convert.ToInt32(path);
                setLanguage();
                
                path = XMLmanager.GetElementByName(o, "StartMinimized");
                if (path == "Minimized") {
                    res = true;
                }
                
                path = XMLmanager.GetElementByName(o, "Mode");
                // Any value other than Mapping, including an empty one, starts in game mode.
                if (path == "Mapping") {
                    setting_radioButton.Checked = true;
                } else {
                    switchToGameMode();
                }
                
                path = XMLmanager.GetElementByName(o, "Autoconnect");
                if (path == "Yes") {
                    setCheckedToOpposite(false, autoconnect_ToolStripMenuItem);
                } else {
                    setCheckedToOpposite(true, autoconnect_ToolStripMenuItem);
                }
                // The autoconnect timer follows the menu item's checked state after setCheckedToOpposite has set
                // it.
                autoConnect_timer.Enabled = autoconnect_ToolStripMenuItem.Checked;
                
                path = XMLmanager.GetElementByName(o, "Automat");
                if (path == "Yes") {
                    autoConfig_checkBox.Checked = true;
                }
                else {
                    autoConfig_checkBox.Checked = false;
                }
                                
                // Mute is 1 for muted. Any other number shows the unmute icon.
                path = XMLmanager.GetElementByName(o, "Mute");
                radioMute = Convert.ToInt32(path);
                if (radioMute == 1) {
                    muteRadio_toolStripMenuItem.Image = global::VelsaLin.Properties.Resources.mute_icon;
                }
                else {
                    muteRadio_toolStripMenuItem.Image = global::VelsaLin.Properties.Resources.unmute_icon;
                }
                
                path = XMLmanager.GetElementByName(o, "Volume");
                radioVolume = Convert.ToInt32(path);
                // Runs after radioVolume is assigned, so the UI shows the loaded volume.
                setVolumeUI();
                
                // These keyboard window values are written by saveAppSettings either from the form
                // or as fixed defaults. They therefore always exist in a file this form has saved.
                path = XMLmanager.GetElementByName(o, "kbd_X");
                melrarenKeyboard_Form.kbd_X = Convert.ToInt32(path);

                path = XMLmanager.GetElementByName(o, "kbd_Y");
                melrarenKeyboard_Form.kbd_Y = Convert.ToInt32(path);

                path = XMLmanager.GetElementByName(o, "kbd_W");
                melrarenKeyboard_Form.kbd_W = Convert.ToInt32(path);

                path = XMLmanager.GetElementByName(o, "kbd_H");
                melrarenKeyboard_Form.kbd_H = Convert.ToInt32(path);

                path = XMLmanager.GetElementByName(o, "kbd_Interval");
                melrarenKeyboard_Form.kbd_Interval = Convert.ToInt32(path);
            }
            catch (Exception e) {
                UtilsUI.error_log(e);
                MessageBox.Show(this.Parent, e.Message, "World of Joysticks Emulator", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return res;
        }
        
        /// <summary>
        /// Rewrites the whole settings file from the current state. Elements are grouped into
        /// MainSettings, Radio and Keyboard, but loadAppSettings finds each one by name alone, so
        /// the grouping does not affect loading. Errors are logged and shown, not thrown.
        /// </summary>
        public void saveAppSettings() {
            try {
                createSettingsFileIfNotExists();                
                string configPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\MelraRenPremium\\settings.xml"; // Path to file
                
                XMLmanager writer = new XMLmanager();
                
                writer.StartFileDoc(configPath, "Application settings", "Settings");

                writer.WriteStartElement("", "MainSettings", "");
                
                // An empty filePath, as written after resetConfig, tells the next loadAppSettings
                // to open no configuration.
                writer.WriteElement("Path", filePath);

                writer.WriteElement("Email", entered_email);
                writer.WriteElement("Password", entered_password);

                writer.WriteElement("Language", translations.curLangIndex.ToString());

                if (setting_radioButton.Checked == true) {
                    writer.WriteElement("Mode", "Mapping");
                } else {
                    writer.WriteElement("Mode", "Work");
                }

                // A hidden window is saved as Minimized. This makes loadAppSettings return true on
                // the next start.
                if (this.isVisible == true) {
                    writer.WriteElement("StartMinimized", "Normal");
                }
                else {
                    writer.WriteElement("StartMinimized", "Minimized");
                }
                if (autoconnect_ToolStripMenuItem.Checked == true) {
                    writer.WriteElement("Autoconnect", "Yes");
                }
                else {
                    writer.WriteElement("Autoconnect", "No");
                }
                
                if (autoConfig_checkBox.Checked == true) {
                    writer.WriteElement("Automat", "Yes");
                }
                else {
                    writer.WriteElement("Automat", "No");
                }

                writer.WriteStartElement("", "Radio", "");
                writer.WriteElement("ChannelIndex", radioSelectedChannel.ToString());
                writer.WriteElement("Mute", radioMute.ToString());
                writer.WriteElement("Volume", radioVolume.ToString());
                writer.WriteEndElement();

                writer.WriteStartElement("", "Keyboard", "");
                // A stored size of 0 or less in either dimension is replaced by a 500 x 400 window
                // at 100,100 with interval 500. This keeps the next load from restoring an
                // unusable keyboard window.
                if (melrarenKeyboard_Form.kbd_W > 0 && melrarenKeyboard_Form.kbd_H > 0) {
                    writer.WriteElement("kbd_X", melrarenKeyboard_Form.kbd_X.ToString());
                    writer.WriteElement("kbd_Y", melrarenKeyboard_Form.kbd_Y.ToString());
                    writer.WriteElement("kbd_W", melrarenKeyboard_Form.kbd_W.ToString());
                    writer.WriteElement("kbd_H", melrarenKeyboard_Form.kbd_H.ToString());
                    writer.WriteElement("kbd_Interval", melrarenKeyboard_Form.kbd_Interval.ToString());
                }
                else {
                    writer.WriteElement("kbd_X", "100");
                    writer.WriteElement("kbd_Y", "100");
                    writer.WriteElement("kbd_W", "500");
                    writer.WriteElement("kbd_H", "400");
                    writer.WriteElement("kbd_Interval", "500");
                }
                writer.WriteEndElement();
                
                writer.EndFileDoc();
            }
            catch (Exception e) {
                UtilsUI.error_log(e);
                MessageBox.Show(this.Parent, e.Message, "World of Joysticks", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// Ensures the settings file exists before it is read or written, seeding a new file with
        /// the text of defaultSettings_textBox. An existing file is left untouched. Failures are
        /// logged and shown, not thrown.
        /// </summary>
        private void createSettingsFileIfNotExists() {
            try {
                string configPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\MelraRenPremium\\settings.xml"; // Path to file
                if (!File.Exists(configPath)) {
                    FileInfo fi = new FileInfo(configPath);
                    // Inside this branch the file is already known not to exist, so the folder
                    // creation always runs. Directory.CreateDirectory does nothing when the folder
                    // is already there.
                    if (!fi.Exists) { //создаем директорию
                        System.IO.Directory.CreateDirectory(fi.Directory.FullName);
                    }

                    using (StreamWriter writer = File.CreateText(configPath)) {
                        writer.Write(defaultSettings_textBox.Text);
                    }
                }
            }
            catch (Exception e) {
                UtilsUI.error_log(e);
                MessageBox.Show(this.Parent, e.Message, "World of Joysticks Emulator", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Sets the form's texts, menus and tooltips from translations.getTextById, with the given
        /// English text as fallback. Some labels copy texts set a few lines earlier, so those
        /// assignments must stay in order.
        /// </summary>
        public void translateAll() {
            // Channel 0 is the entry shown as Off, so the tray text adds the click hints only
            // while a radio channel is selected.
            if (radioSelectedChannel == 0) {
                notifyIcon1.Text = "MelraRen Emulator";
            }
            else {
                notifyIcon1.Text = "MelraRen Emulator " + translations.getTextById(235, "(Click: Play/Stop, DblClick: Next Channel)");
            }

            groupBox1.Text = translations.getTextById(28, "Buttons Mapping");
            dataGridView1.Columns["Keyboard_Mouse"].HeaderText = translations.getTextById(99, "Keyboard / Mouse");
            // The numbered step label copies the column header, so the header must be translated
            // first.
            label1.Text = "3. " + dataGridView1.Columns["Keyboard_Mouse"].HeaderText;
            dataGridView1.Columns["Joystick"].HeaderText = translations.getTextById(96, "Joystick");
            label2.Text = "4. " + dataGridView1.Columns["Joystick"].HeaderText;
            button1.Text = "5. " + translations.getTextById(12, "Assign");
            // button3 copies button1's text, which is why button1 is set first.
            button3.Text = button1.Text;
            groupBox4.Text = translations.getTextById(97, "Joystick Axis");
            groupBox3.Text = translations.getTextById(19, "Axes Mapping");
            label3.Text = "3. " + translations.getTextById(116, "Mouse Axis");
            label7.Text = "4. " + groupBox4.Text;
            groupBox5.Text = translations.getTextById(18, "Axes Deadzone");
            label13.Text = translations.getTextById(82, "From:");
            label14.Text = translations.getTextById(186, "To:");
            groupBox6.Text = translations.getTextById(167, "Sensitivity 1");
            groupBox8.Text = translations.getTextById(168, "Sensitivity 2");
            label16.Text = translations.getTextById(20, "Axis X");
            label15.Text = translations.getTextById(21, "Axis Y");
            // label6 and label5 reuse the texts just set on label16 and label15, so both axis
            // groups read the same.
            label6.Text = label16.Text;
            label5.Text = label15.Text;
            label9.Text = "2. " + translations.getTextById(163, "Select Device");
            label4.Text = "1. " + translations.getTextById(164, "Select Interface");
            groupBox7.Text = translations.getTextById(130, "Polling rate (ms)");

            mode_groupBox.Text = translations.getTextById(112, "Mode");
            setting_radioButton.Text = translations.getTextById(169, "Setting");
            game_radioButton.Text = translations.getTextById(128, "Playing");

            sound_checkBox.Text = translations.getTextById(173, "Sound");

            main_label.Text = translations.getTextById(211, "WORLD of JOYSTICKS"); 
                    
            dataGridView1.Columns["Action"].HeaderText = translations.getTextById(5, "Action in the game");
            // The "not connected" text is set only when no joystick array exists. Otherwise
            // model_label keeps its current text.
            if (jst_XInput == null) {
                model_label.Text = translations.getTextById(98, "Joysticks are not connected!");
            }
            show_toolStripMenuItem.Text = translations.getTextById(171, "Show");
            stop_toolStripMenuItem.Text = translations.getTextById(178, "Stop");
            help_toolStripMenuItem.Text = translations.getTextById(89, "Help");
            webSite_ToolStripMenuItem.Text = translations.getTextById(206, "Web-Site");
            about_ToolStripMenuItem.Text = translations.getTextById(4, "About");
            exit_toolStripMenuItem.Text = translations.getTextById(78, "Exit");
            languageToolStripMenuItem.Text = translations.getTextById(101, "Language");

            startWithWindows_ToolStripMenuItem.Text = translations.getTextById(17, "Autostart");
            autoconnect_ToolStripMenuItem.Text = translations.getTextById(15, "Autoconnect");
            help_button.Text = translations.getTextById(89, "Help");
            // Index 0 marks English as checked and shows its image; any other index marks Russian
            // instead.
            if (translations.curLangIndex == 0) {
                russianToolStripMenuItem.Checked = false;
                russianToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
                englishToolStripMenuItem.Checked = true;
                englishToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            }
            else {
                englishToolStripMenuItem.Checked = false;
                englishToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
                russianToolStripMenuItem.Checked = true;
                russianToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            }
            
            radio_toolStripMenuItem.Text = translations.getTextById(215, "Radio");
            playRadio_toolStripMenuItem.Text = translations.getTextById(217, "Play");
            pauseRadio_toolStripMenuItem.Text = translations.getTextById(218, "Pause");
            stopRadio_toolStripMenuItem.Text = translations.getTextById(219, "Stop");
            nextChannel_toolStripMenuItem.Text = translations.getTextById(221, "Next Channel");
            previousChannel_toolStripMenuItem.Text = translations.getTextById(222, "Previous Channel");
            editChannels_toolStripMenuItem.Text = translations.getTextById(223, "Edit Channels");
            volume_toolStripMenuItem.Text = translations.getTextById(224, "Volume") + " %";
            muteRadio_toolStripMenuItem.Text = translations.getTextById(220, "Mute");

            // Only item 0 is translated, and only when the list has items; the channel names that
            // follow are left as they are.
            if (radioChannels_ComboBox.Items.Count > 0) {
                radioChannels_ComboBox.Items[0] = translations.getTextById(216, "Off");
            }

            label8.Text = translations.getTextById(243, "Buttons");
            label10.Text = translations.getTextById(244, "Axes");
            autoConfig_checkBox.Text = translations.getTextById(245, "Automat"); 

            // tooltips
            autoconnect_ToolStripMenuItem.ToolTipText = translations.getTextById(16, "Automatically connects first gaming controller to\nemulator when you connect it to USB-port");
            startWithWindows_ToolStripMenuItem.ToolTipText = translations.getTextById(102, "Launch World of Joysticks Emulator\nautomatically on system startup");
            stop_toolStripMenuItem.ToolTipText = translations.getTextById(179, "Stops joystick polling");
            show_toolStripMenuItem.ToolTipText = translations.getTextById(153, "Restores main window");
            toolTip1.SetToolTip(textBox1, translations.getTextById(134, "Press a keyboard key or mouse button here."));
            toolTip1.SetToolTip(textBox2, translations.getTextById(133, "Press a jostick key here."));
            toolTip1.SetToolTip(button1, translations.getTextById(138, "Press to assign Button."));
            toolTip1.SetToolTip(comboBox3, translations.getTextById(139, "Press to choose virtual switch-button of\nSensitivity (1/2) , Mouse Moving Direction or Vibration."));
            toolTip1.SetToolTip(groupBox4, translations.getTextById(118, "Move the joystick axes to identify them."));
            toolTip1.SetToolTip(comboBox1, translations.getTextById(161, "Select a mouse Axis."));
            toolTip1.SetToolTip(comboBox2, translations.getTextById(160, "Select a joystick Axis."));
            toolTip1.SetToolTip(button3, translations.getTextById(137, "Press to assign Axis."));
            toolTip1.SetToolTip(load_pictureBox, translations.getTextById(107, "Load configuration file."));
            toolTip1.SetToolTip(save_pictureBox, translations.getTextById(157, "Save as configuration file."));
            toolTip1.SetToolTip(axisThresholdFrom, translations.getTextById(103, "Left limit of Axes Deadzone. (0-32767)"));
            toolTip1.SetToolTip(axisThresholdTo, translations.getTextById(154, "Right limit of Axes Deadzone. (32767-65535)"));
            toolTip1.SetToolTip(sensitivity1AxisX, translations.getTextById(8, "Adjust sensitivity of X mouse axis here. (1-100)"));
            toolTip1.SetToolTip(sensitivity1AxisY, translations.getTextById(9, "Adjust sensitivity of Y mouse axis here. (1-100)"));
            toolTip1.SetToolTip(sensitivity2AxisX, translations.getTextById(8, "Adjust sensitivity of X mouse axis here. (1-100)"));
            toolTip1.SetToolTip(sensitivity2AxisY, translations.getTextById(9, "Adjust sensitivity of Y mouse axis here. (1-100)"));
            toolTip1.SetToolTip(buttonsPollingRate_numericUpDown, translations.getTextById(131, "Polling Rate of buttons in milliseconds. (1-100)"));
            toolTip1.SetToolTip(axesPollingRate_numericUpDown, translations.getTextById(242, "Polling Rate of Axes in milliseconds. (1-100)"));
            toolTip1.SetToolTip(refresh_pictureBox, translations.getTextById(49, "Connect joystick"));
            toolTip1.SetToolTip(comboBox4, translations.getTextById(162, "Select an Axis with direction [+,-]\nto use it as button."));
            toolTip1.SetToolTip(new_pictureBox, translations.getTextById(52, "Create new configuration file."));
            toolTip1.SetToolTip(minimize_pictureBox, translations.getTextById(110, "Minimize window"));
            toolTip1.SetToolTip(close_pictureBox, translations.getTextById(90, "Hide to Tray"));
            toolTip1.SetToolTip(remove_pictureBox, translations.getTextById(151, "Remove Selected Assignments"));
            toolTip1.SetToolTip(sound_checkBox, translations.getTextById(127, "Play sounds when Sensitivity 2 is selected."));
            toolTip1.SetToolTip(interface_comboBox, translations.getTextById(197, "Use XInput mode only for standard XBox 360 devices.\nUse DirectInput for any other devices or\nfor XBox 360 but without Vibration."));
            toolTip1.SetToolTip(jst_comboBox, translations.getTextById(32, "Choose a device. Change the Interface\nif devices are not available."));
        }

        
    }
}
