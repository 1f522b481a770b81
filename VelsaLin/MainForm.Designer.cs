namespace VelsaLin
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.logo_pictureBox = new System.Windows.Forms.PictureBox();
            this.main_label = new System.Windows.Forms.Label();
            this.model_label = new System.Windows.Forms.Label();
            this.cup_pictureBox = new System.Windows.Forms.PictureBox();
            this.gamepad_pictureBox = new System.Windows.Forms.PictureBox();
            this.minimize_pictureBox = new System.Windows.Forms.PictureBox();
            this.close_pictureBox = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.interface_comboBox = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.jst_comboBox = new System.Windows.Forms.ComboBox();
            this.refresh_pictureBox = new System.Windows.Forms.PictureBox();
            this.mode_groupBox = new VelsaLin.MainForm.MyGroupBox();
            this.setting_radioButton = new System.Windows.Forms.RadioButton();
            this.game_radioButton = new System.Windows.Forms.RadioButton();
            this.sound_checkBox = new System.Windows.Forms.CheckBox();
            this.autoConfig_checkBox = new System.Windows.Forms.CheckBox();
            this.autoConfig_label = new System.Windows.Forms.Label();
            this.groupBox7 = new VelsaLin.MainForm.MyGroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.buttonsPollingRate_numericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.axesPollingRate_numericUpDown = new System.Windows.Forms.NumericUpDown();
            this.groupBox5 = new VelsaLin.MainForm.MyGroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.axisThresholdFrom = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.axisThresholdTo = new System.Windows.Forms.NumericUpDown();
            this.groupBox6 = new VelsaLin.MainForm.MyGroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.sensitivity1AxisX = new System.Windows.Forms.NumericUpDown();
            this.label15 = new System.Windows.Forms.Label();
            this.sensitivity1AxisY = new System.Windows.Forms.NumericUpDown();
            this.groupBox8 = new VelsaLin.MainForm.MyGroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.sensitivity2AxisX = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.sensitivity2AxisY = new System.Windows.Forms.NumericUpDown();
            this.groupBox4 = new VelsaLin.MainForm.MyGroupBox();
            this.axis1_label = new System.Windows.Forms.Label();
            this.axis2_label = new System.Windows.Forms.Label();
            this.axis3_label = new System.Windows.Forms.Label();
            this.axis4_label = new System.Windows.Forms.Label();
            this.axis5_label = new System.Windows.Forms.Label();
            this.axis6_label = new System.Windows.Forms.Label();
            this.axis7_label = new System.Windows.Forms.Label();
            this.axis8_label = new System.Windows.Forms.Label();
            this.groupBox1 = new VelsaLin.MainForm.MyGroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.button1 = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.keyboardMouse_Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.joystick_Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.action_Column = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.new_pictureBox = new System.Windows.Forms.PictureBox();
            this.load_pictureBox = new System.Windows.Forms.PictureBox();
            this.save_pictureBox = new System.Windows.Forms.PictureBox();
            this.remove_pictureBox = new System.Windows.Forms.PictureBox();
            this.help_button = new System.Windows.Forms.Button();
            this.groupBox3 = new VelsaLin.MainForm.MyGroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.button3 = new System.Windows.Forms.Button();
            this.path_label = new System.Windows.Forms.Label();
            this.radioText_label = new System.Windows.Forms.Label();
            this.defaultSettings_textBox = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.show_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stop_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.radio_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.radioChannels_ComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.playRadio_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pauseRadio_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopRadio_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nextChannel_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previousChannel_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.muteRadio_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.volume_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vol15_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vol30_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vol45_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vol60_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vol80_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vol100_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editChannels_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.russianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.help_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.webSite_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.about_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startWithWindows_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoconnect_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exit_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settings_timer = new System.Windows.Forms.Timer(this.components);
            this.autoConnect_timer = new System.Windows.Forms.Timer(this.components);
            this.updateText_timer = new System.Windows.Forms.Timer(this.components);
            this.trial_timer = new System.Windows.Forms.Timer(this.components);
            this.keyboardWorker = new System.ComponentModel.BackgroundWorker();
            this.mouseWorker = new System.ComponentModel.BackgroundWorker();
            this.appScannerWorker = new System.ComponentModel.BackgroundWorker();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.mode_groupBox.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonsPollingRate_numericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axesPollingRate_numericUpDown)).BeginInit();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axisThresholdFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axisThresholdTo)).BeginInit();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sensitivity1AxisX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sensitivity1AxisY)).BeginInit();
            this.groupBox8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sensitivity2AxisX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sensitivity2AxisY)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // logo_pictureBox
            // 
            this.logo_pictureBox.BackColor = System.Drawing.Color.Transparent;
            this.logo_pictureBox.Image = global::VelsaLin.Properties.Resources.logo;
            this.logo_pictureBox.Location = new System.Drawing.Point(12, 10);
            this.logo_pictureBox.Name = "logo_pictureBox";
            this.logo_pictureBox.Size = new System.Drawing.Size(32, 32);
            // 
            // main_label
            // 
            this.main_label.AutoSize = true;
            this.main_label.BackColor = System.Drawing.Color.Transparent;
            this.main_label.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold);
            this.main_label.Location = new System.Drawing.Point(50, 8);
            this.main_label.Name = "main_label";
            this.main_label.Text = "WORLD of JOYSTICKS";
            // 
            // model_label
            // 
            this.model_label.BackColor = System.Drawing.Color.Transparent;
            this.model_label.Location = new System.Drawing.Point(360, 19);
            this.model_label.Name = "model_label";
            this.model_label.Size = new System.Drawing.Size(360, 15);
            this.model_label.Text = "Joysticks are not connected!";
            // 
            // cup_pictureBox
            // 
            this.cup_pictureBox.BackColor = System.Drawing.Color.Transparent;
            this.cup_pictureBox.Image = global::VelsaLin.Properties.Resources.cup;
            this.cup_pictureBox.Location = new System.Drawing.Point(730, 10);
            this.cup_pictureBox.Name = "cup_pictureBox";
            this.cup_pictureBox.Size = new System.Drawing.Size(32, 32);
            // 
            // gamepad_pictureBox
            // 
            this.gamepad_pictureBox.BackColor = System.Drawing.Color.Transparent;
            this.gamepad_pictureBox.Image = global::VelsaLin.Properties.Resources.gamepad;
            this.gamepad_pictureBox.Location = new System.Drawing.Point(768, 10);
            this.gamepad_pictureBox.Name = "gamepad_pictureBox";
            this.gamepad_pictureBox.Size = new System.Drawing.Size(32, 32);
            // 
            // minimize_pictureBox
            // 
            this.minimize_pictureBox.BackColor = System.Drawing.Color.Transparent;
            this.minimize_pictureBox.BackgroundImage = global::VelsaLin.Properties.Resources.minimize;
            this.minimize_pictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.minimize_pictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.minimize_pictureBox.Location = new System.Drawing.Point(818, 10);
            this.minimize_pictureBox.Name = "minimize_pictureBox";
            this.minimize_pictureBox.Size = new System.Drawing.Size(32, 32);
            this.minimize_pictureBox.Click += new System.EventHandler(this.minimize_pictureBox_Click);
            this.minimize_pictureBox.MouseLeave += new System.EventHandler(this.minimize_pictureBox_MouseLeave);
            this.minimize_pictureBox.MouseHover += new System.EventHandler(this.minimize_pictureBox_MouseHover);
            // 
            // close_pictureBox
            // 
            this.close_pictureBox.BackColor = System.Drawing.Color.Transparent;
            this.close_pictureBox.BackgroundImage = global::VelsaLin.Properties.Resources.close;
            this.close_pictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.close_pictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.close_pictureBox.Location = new System.Drawing.Point(856, 10);
            this.close_pictureBox.Name = "close_pictureBox";
            this.close_pictureBox.Size = new System.Drawing.Size(32, 32);
            this.close_pictureBox.Click += new System.EventHandler(this.close_pictureBox_Click);
            this.close_pictureBox.MouseLeave += new System.EventHandler(this.close_pictureBox_MouseLeave);
            this.close_pictureBox.MouseHover += new System.EventHandler(this.close_pictureBox_MouseHover);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(12, 55);
            this.label4.Name = "label4";
            this.label4.Text = "1. Select Interface";
            // 
            // interface_comboBox
            // 
            this.interface_comboBox.BackColor = System.Drawing.Color.DarkGoldenrod;
            this.interface_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.interface_comboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.interface_comboBox.ForeColor = System.Drawing.Color.White;
            this.interface_comboBox.Items.AddRange(new object[] {
            "XInput"});
            this.interface_comboBox.Location = new System.Drawing.Point(12, 72);
            this.interface_comboBox.Name = "interface_comboBox";
            this.interface_comboBox.Size = new System.Drawing.Size(250, 21);
            this.interface_comboBox.SelectionChangeCommitted += new System.EventHandler(this.interface_comboBox_SelectionChangeCommitted);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Location = new System.Drawing.Point(12, 102);
            this.label9.Name = "label9";
            this.label9.Text = "2. Select Device";
            // 
            // jst_comboBox
            // 
            this.jst_comboBox.BackColor = System.Drawing.Color.DarkGoldenrod;
            this.jst_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.jst_comboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.jst_comboBox.ForeColor = System.Drawing.Color.White;
            this.jst_comboBox.Location = new System.Drawing.Point(12, 119);
            this.jst_comboBox.Name = "jst_comboBox";
            this.jst_comboBox.Size = new System.Drawing.Size(210, 21);
            this.jst_comboBox.SelectionChangeCommitted += new System.EventHandler(this.jst_comboBox_SelectionChangeCommitted);
            // 
            // refresh_pictureBox
            // 
            this.refresh_pictureBox.BackColor = System.Drawing.Color.Transparent;
            this.refresh_pictureBox.BackgroundImage = global::VelsaLin.Properties.Resources.refresh;
            this.refresh_pictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.refresh_pictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.refresh_pictureBox.Location = new System.Drawing.Point(230, 113);
            this.refresh_pictureBox.Name = "refresh_pictureBox";
            this.refresh_pictureBox.Size = new System.Drawing.Size(32, 32);
            this.refresh_pictureBox.Click += new System.EventHandler(this.refresh_pictureBox_Click);
            this.refresh_pictureBox.MouseLeave += new System.EventHandler(this.refresh_pictureBox_MouseLeave);
            this.refresh_pictureBox.MouseHover += new System.EventHandler(this.refresh_pictureBox_MouseHover);
            // 
            // mode_groupBox
            // 
            this.mode_groupBox.BackColor = System.Drawing.Color.Transparent;
            this.mode_groupBox.Controls.Add(this.setting_radioButton);
            this.mode_groupBox.Controls.Add(this.game_radioButton);
            this.mode_groupBox.Controls.Add(this.sound_checkBox);
            this.mode_groupBox.Controls.Add(this.autoConfig_checkBox);
            this.mode_groupBox.Controls.Add(this.autoConfig_label);
            this.mode_groupBox.ForeColor = System.Drawing.Color.White;
            this.mode_groupBox.Location = new System.Drawing.Point(12, 153);
            this.mode_groupBox.Name = "mode_groupBox";
            this.mode_groupBox.Size = new System.Drawing.Size(250, 95);
            this.mode_groupBox.TabStop = false;
            this.mode_groupBox.Text = "Mode";
            // 
            // setting_radioButton
            // 
            this.setting_radioButton.AutoSize = true;
            this.setting_radioButton.Checked = true;
            this.setting_radioButton.Location = new System.Drawing.Point(10, 20);
            this.setting_radioButton.Name = "setting_radioButton";
            this.setting_radioButton.TabStop = true;
            this.setting_radioButton.Text = "Setting";
            this.setting_radioButton.CheckedChanged += new System.EventHandler(this.setting_radioButton_CheckedChanged);
            // 
            // game_radioButton
            // 
            this.game_radioButton.AutoSize = true;
            this.game_radioButton.Location = new System.Drawing.Point(130, 20);
            this.game_radioButton.Name = "game_radioButton";
            this.game_radioButton.Text = "Playing";
            this.game_radioButton.CheckedChanged += new System.EventHandler(this.game_radioButton_CheckedChanged);
            // 
            // sound_checkBox
            // 
            this.sound_checkBox.AutoSize = true;
            this.sound_checkBox.Location = new System.Drawing.Point(10, 45);
            this.sound_checkBox.Name = "sound_checkBox";
            this.sound_checkBox.Text = "Sound";
            this.sound_checkBox.CheckedChanged += new System.EventHandler(this.sound_checkBox_CheckedChanged);
            // 
            // autoConfig_checkBox
            // 
            this.autoConfig_checkBox.AutoSize = true;
            this.autoConfig_checkBox.Location = new System.Drawing.Point(130, 45);
            this.autoConfig_checkBox.Name = "autoConfig_checkBox";
            this.autoConfig_checkBox.Text = "Automat";
            this.autoConfig_checkBox.CheckedChanged += new System.EventHandler(this.autoConfig_checkBox_CheckedChanged);
            // 
            // autoConfig_label
            // 
            this.autoConfig_label.Location = new System.Drawing.Point(10, 70);
            this.autoConfig_label.Name = "autoConfig_label";
            this.autoConfig_label.Size = new System.Drawing.Size(230, 15);
            // 
            // groupBox7
            // 
            this.groupBox7.BackColor = System.Drawing.Color.Transparent;
            this.groupBox7.Controls.Add(this.label8);
            this.groupBox7.Controls.Add(this.buttonsPollingRate_numericUpDown);
            this.groupBox7.Controls.Add(this.label10);
            this.groupBox7.Controls.Add(this.axesPollingRate_numericUpDown);
            this.groupBox7.ForeColor = System.Drawing.Color.White;
            this.groupBox7.Location = new System.Drawing.Point(12, 255);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(250, 52);
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Polling rate (ms)";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 24);
            this.label8.Name = "label8";
            this.label8.Text = "Buttons";
            // 
            // buttonsPollingRate_numericUpDown
            // 
            this.buttonsPollingRate_numericUpDown.BackColor = System.Drawing.Color.DarkGoldenrod;
            this.buttonsPollingRate_numericUpDown.ForeColor = System.Drawing.Color.White;
            this.buttonsPollingRate_numericUpDown.Location = new System.Drawing.Point(75, 21);
            this.buttonsPollingRate_numericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.buttonsPollingRate_numericUpDown.Name = "buttonsPollingRate_numericUpDown";
            this.buttonsPollingRate_numericUpDown.Size = new System.Drawing.Size(45, 20);
            this.buttonsPollingRate_numericUpDown.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.buttonsPollingRate_numericUpDown.ValueChanged += new System.EventHandler(this.buttonsPollingRate_numericUpDown_ValueChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(130, 24);
            this.label10.Name = "label10";
            this.label10.Text = "Axes";
            // 
            // axesPollingRate_numericUpDown
            // 
            this.axesPollingRate_numericUpDown.BackColor = System.Drawing.Color.DarkGoldenrod;
            this.axesPollingRate_numericUpDown.ForeColor = System.Drawing.Color.White;
            this.axesPollingRate_numericUpDown.Location = new System.Drawing.Point(195, 21);
            this.axesPollingRate_numericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.axesPollingRate_numericUpDown.Name = "axesPollingRate_numericUpDown";
            this.axesPollingRate_numericUpDown.Size = new System.Drawing.Size(45, 20);
            this.axesPollingRate_numericUpDown.Value = new decimal(new int[] {
            11,
            0,
            0,
            0});
            this.axesPollingRate_numericUpDown.ValueChanged += new System.EventHandler(this.axesPollingRate_numericUpDown_ValueChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.BackColor = System.Drawing.Color.Transparent;
            this.groupBox5.Controls.Add(this.label13);
            this.groupBox5.Controls.Add(this.axisThresholdFrom);
            this.groupBox5.Controls.Add(this.label14);
            this.groupBox5.Controls.Add(this.axisThresholdTo);
            this.groupBox5.ForeColor = System.Drawing.Color.White;
            this.groupBox5.Location = new System.Drawing.Point(12, 313);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(250, 52);
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Axes Deadzone";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(8, 24);
            this.label13.Name = "label13";
            this.label13.Text = "From:";
            // 
            // axisThresholdFrom
            // 
            this.axisThresholdFrom.BackColor = System.Drawing.Color.DarkGoldenrod;
            this.axisThresholdFrom.ForeColor = System.Drawing.Color.White;
            this.axisThresholdFrom.Location = new System.Drawing.Point(55, 21);
            this.axisThresholdFrom.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.axisThresholdFrom.Name = "axisThresholdFrom";
            this.axisThresholdFrom.Size = new System.Drawing.Size(65, 20);
            this.axisThresholdFrom.Value = new decimal(new int[] {
            25000,
            0,
            0,
            0});
            this.axisThresholdFrom.ValueChanged += new System.EventHandler(this.axisThresholdFrom_ValueChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(130, 24);
            this.label14.Name = "label14";
            this.label14.Text = "To:";
            // 
            // axisThresholdTo
            // 
            this.axisThresholdTo.BackColor = System.Drawing.Color.DarkGoldenrod;
            this.axisThresholdTo.ForeColor = System.Drawing.Color.White;
            this.axisThresholdTo.Location = new System.Drawing.Point(175, 21);
            this.axisThresholdTo.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.axisThresholdTo.Minimum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.axisThresholdTo.Name = "axisThresholdTo";
            this.axisThresholdTo.Size = new System.Drawing.Size(65, 20);
            this.axisThresholdTo.Value = new decimal(new int[] {
            40000,
            0,
            0,
            0});
            this.axisThresholdTo.ValueChanged += new System.EventHandler(this.axisThresholdTo_ValueChanged);
            // 
            // groupBox6
            // 
            this.groupBox6.BackColor = System.Drawing.Color.Transparent;
            this.groupBox6.Controls.Add(this.label16);
            this.groupBox6.Controls.Add(this.sensitivity1AxisX);
            this.groupBox6.Controls.Add(this.label15);
            this.groupBox6.Controls.Add(this.sensitivity1AxisY);
            this.groupBox6.ForeColor = System.Drawing.Color.White;
            this.groupBox6.Location = new System.Drawing.Point(12, 371);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(250, 52);
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Sensitivity 1";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(8, 24);
            this.label16.Name = "label16";
            this.label16.Text = "Axis X";
            // 
            // sensitivity1AxisX
            // 
            this.sensitivity1AxisX.BackColor = System.Drawing.Color.DarkGoldenrod;
            this.sensitivity1AxisX.ForeColor = System.Drawing.Color.White;
            this.sensitivity1AxisX.Location = new System.Drawing.Point(75, 21);
            this.sensitivity1AxisX.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.sensitivity1AxisX.Name = "sensitivity1AxisX";
            this.sensitivity1AxisX.Size = new System.Drawing.Size(45, 20);
            this.sensitivity1AxisX.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.sensitivity1AxisX.ValueChanged += new System.EventHandler(this.sensitivity1AxisX_ValueChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(130, 24);
            this.label15.Name = "label15";
            this.label15.Text = "Axis Y";
            // 
            // sensitivity1AxisY
            // 
            this.sensitivity1AxisY.BackColor = System.Drawing.Color.DarkGoldenrod;
            this.sensitivity1AxisY.ForeColor = System.Drawing.Color.White;
            this.sensitivity1AxisY.Location = new System.Drawing.Point(195, 21);
            this.sensitivity1AxisY.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.sensitivity1AxisY.Name = "sensitivity1AxisY";
            this.sensitivity1AxisY.Size = new System.Drawing.Size(45, 20);
            this.sensitivity1AxisY.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.sensitivity1AxisY.ValueChanged += new System.EventHandler(this.sensitivity1AxisY_ValueChanged);
            // 
            // groupBox8
            // 
            this.groupBox8.BackColor = System.Drawing.Color.Transparent;
            this.groupBox8.Controls.Add(this.label6);
            this.groupBox8.Controls.Add(this.sensitivity2AxisX);
            this.groupBox8.Controls.Add(this.label5);
            this.groupBox8.Controls.Add(this.sensitivity2AxisY);
            this.groupBox8.ForeColor = System.Drawing.Color.White;
            this.groupBox8.Location = new System.Drawing.Point(12, 429);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(250, 52);
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Sensitivity 2";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 24);
            this.label6.Name = "label6";
            this.label6.Text = "Axis X";
            // 
            // sensitivity2AxisX
            // 
            this.sensitivity2AxisX.BackColor = System.Drawing.Color.DarkGoldenrod;
            this.sensitivity2AxisX.ForeColor = System.Drawing.Color.White;
            this.sensitivity2AxisX.Location = new System.Drawing.Point(75, 21);
            this.sensitivity2AxisX.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.sensitivity2AxisX.Name = "sensitivity2AxisX";
            this.sensitivity2AxisX.Size = new System.Drawing.Size(45, 20);
            this.sensitivity2AxisX.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.sensitivity2AxisX.ValueChanged += new System.EventHandler(this.sensitivity2AxisX_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(130, 24);
            this.label5.Name = "label5";
            this.label5.Text = "Axis Y";
            // 
            // sensitivity2AxisY
            // 
            this.sensitivity2AxisY.BackColor = System.Drawing.Color.DarkGoldenrod;
            this.sensitivity2AxisY.ForeColor = System.Drawing.Color.White;
            this.sensitivity2AxisY.Location = new System.Drawing.Point(195, 21);
            this.sensitivity2AxisY.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.sensitivity2AxisY.Name = "sensitivity2AxisY";
            this.sensitivity2AxisY.Size = new System.Drawing.Size(45, 20);
            this.sensitivity2AxisY.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.sensitivity2AxisY.ValueChanged += new System.EventHandler(this.sensitivity2AxisY_ValueChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.Color.Transparent;
            this.groupBox4.Controls.Add(this.axis1_label);
            this.groupBox4.Controls.Add(this.axis2_label);
            this.groupBox4.Controls.Add(this.axis3_label);
            this.groupBox4.Controls.Add(this.axis4_label);
            this.groupBox4.Controls.Add(this.axis5_label);
            this.groupBox4.Controls.Add(this.axis6_label);
            this.groupBox4.Controls.Add(this.axis7_label);
            this.groupBox4.Controls.Add(this.axis8_label);
            this.groupBox4.ForeColor = System.Drawing.Color.White;
            this.groupBox4.Location = new System.Drawing.Point(12, 487);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(250, 103);
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Joystick Axis";
            // 
            // axis1_label
            // 
            this.axis1_label.Location = new System.Drawing.Point(6, 20);
            this.axis1_label.Name = "axis1_label";
            this.axis1_label.Size = new System.Drawing.Size(118, 15);
            // 
            // axis2_label
            // 
            this.axis2_label.Location = new System.Drawing.Point(126, 20);
            this.axis2_label.Name = "axis2_label";
            this.axis2_label.Size = new System.Drawing.Size(118, 15);
            // 
            // axis3_label
            // 
            this.axis3_label.Location = new System.Drawing.Point(6, 39);
            this.axis3_label.Name = "axis3_label";
            this.axis3_label.Size = new System.Drawing.Size(118, 15);
            // 
            // axis4_label
            // 
            this.axis4_label.Location = new System.Drawing.Point(126, 39);
            this.axis4_label.Name = "axis4_label";
            this.axis4_label.Size = new System.Drawing.Size(118, 15);
            // 
            // axis5_label
            // 
            this.axis5_label.Location = new System.Drawing.Point(6, 58);
            this.axis5_label.Name = "axis5_label";
            this.axis5_label.Size = new System.Drawing.Size(118, 15);
            // 
            // axis6_label
            // 
            this.axis6_label.Location = new System.Drawing.Point(126, 58);
            this.axis6_label.Name = "axis6_label";
            this.axis6_label.Size = new System.Drawing.Size(118, 15);
            // 
            // axis7_label
            // 
            this.axis7_label.Location = new System.Drawing.Point(6, 77);
            this.axis7_label.Name = "axis7_label";
            this.axis7_label.Size = new System.Drawing.Size(118, 15);
            // 
            // axis8_label
            // 
            this.axis8_label.Location = new System.Drawing.Point(126, 77);
            this.axis8_label.Name = "axis8_label";
            this.axis8_label.Size = new System.Drawing.Size(118, 15);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.textBox1);
            this.groupBox1.Controls.Add(this.comboBox3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBox2);
            this.groupBox1.Controls.Add(this.comboBox4);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.dataGridView1);
            this.groupBox1.Controls.Add(this.new_pictureBox);
            this.groupBox1.Controls.Add(this.load_pictureBox);
            this.groupBox1.Controls.Add(this.save_pictureBox);
            this.groupBox1.Controls.Add(this.remove_pictureBox);
            this.groupBox1.Controls.Add(this.help_button);
            this.groupBox1.ForeColor = System.Drawing.Color.White;
            this.groupBox1.Location = new System.Drawing.Point(275, 50);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(613, 450);
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Buttons Mapping";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 20);
            this.label1.Name = "label1";
            this.label1.Text = "3. Keyboard / Mouse";
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.DarkGoldenrod;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox1.ForeColor = System.Drawing.Color.White;
            this.textBox1.Location = new System.Drawing.Point(10, 37);
            this.textBox1.Name = "textBox1";
            this.textBox1.ShortcutsEnabled = false;
            this.textBox1.Size = new System.Drawing.Size(200, 20);
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            this.textBox1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox1_KeyPress);
            this.textBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBox1_MouseDown);
            // 
            // comboBox3
            // 
            this.comboBox3.BackColor = System.Drawing.Color.DarkGoldenrod;
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBox3.ForeColor = System.Drawing.Color.White;
            this.comboBox3.Items.AddRange(new object[] {
            "Sensitivity 1/2",
            "Mouse Move Up",
            "Mouse Move Down",
            "Mouse Move Left",
            "Mouse Move Right",
            "Help",
            "Next Configuration",
            "MelraRen Keyboard",
            "Kbd Left",
            "Kbd Right",
            "Kbd Row1 Select",
            "Kbd Row2 Select",
            "Kbd Row3 Select",
            "Kbd Row4 Select",
            "Kbd Row5 Select",
            "Radio Play",
            "Radio Stop",
            "Radio Pause",
            "Radio Next",
            "Radio Previous",
            "Radio Mute",
            "Radio Volume Up",
            "Radio Volume Down",
            "Vibration"});
            this.comboBox3.Location = new System.Drawing.Point(10, 64);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(200, 21);
            this.comboBox3.SelectionChangeCommitted += new System.EventHandler(this.comboBox3_SelectionChangeCommitted);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(222, 20);
            this.label2.Name = "label2";
            this.label2.Text = "4. Joystick";
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.Color.DarkGoldenrod;
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox2.ForeColor = System.Drawing.Color.White;
            this.textBox2.Location = new System.Drawing.Point(222, 37);
            this.textBox2.Name = "textBox2";
            this.textBox2.ShortcutsEnabled = false;
            this.textBox2.Size = new System.Drawing.Size(200, 20);
            this.textBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox2_KeyPress);
            // 
            // comboBox4
            // 
            this.comboBox4.BackColor = System.Drawing.Color.DarkGoldenrod;
            this.comboBox4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBox4.ForeColor = System.Drawing.Color.White;
            this.comboBox4.Location = new System.Drawing.Point(222, 64);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(200, 21);
            this.comboBox4.SelectionChangeCommitted += new System.EventHandler(this.comboBox4_SelectionChangeCommitted);
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.Transparent;
            this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkRed;
            this.button1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkGreen;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Location = new System.Drawing.Point(436, 36);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(165, 50);
            this.button1.Text = "5. Assign";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(36)))), ((int)(((byte)(41)))), ((int)(((byte)(53)))));
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(72)))), ((int)(((byte)(92)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(72)))), ((int)(((byte)(92)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.keyboardMouse_Column,
            this.joystick_Column,
            this.action_Column});
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(52)))), ((int)(((byte)(66)))));
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.DarkGoldenrod;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.White;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.GridColor = System.Drawing.Color.DimGray;
            this.dataGridView1.Location = new System.Drawing.Point(10, 98);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(440, 340);
            // 
            // keyboardMouse_Column
            // 
            this.keyboardMouse_Column.HeaderText = "Keyboard / Mouse";
            this.keyboardMouse_Column.Name = "Keyboard_Mouse";
            this.keyboardMouse_Column.ReadOnly = true;
            this.keyboardMouse_Column.Width = 150;
            // 
            // joystick_Column
            // 
            this.joystick_Column.HeaderText = "Joystick";
            this.joystick_Column.Name = "Joystick";
            this.joystick_Column.ReadOnly = true;
            this.joystick_Column.Width = 150;
            // 
            // action_Column
            // 
            this.action_Column.HeaderText = "Action in the game";
            this.action_Column.Name = "Action";
            this.action_Column.Width = 136;
            // 
            // new_pictureBox
            // 
            this.new_pictureBox.BackgroundImage = global::VelsaLin.Properties.Resources.add;
            this.new_pictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.new_pictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.new_pictureBox.Location = new System.Drawing.Point(462, 98);
            this.new_pictureBox.Name = "new_pictureBox";
            this.new_pictureBox.Size = new System.Drawing.Size(32, 32);
            this.new_pictureBox.Click += new System.EventHandler(this.new_pictureBox_Click);
            this.new_pictureBox.MouseLeave += new System.EventHandler(this.new_pictureBox_MouseLeave);
            this.new_pictureBox.MouseHover += new System.EventHandler(this.new_pictureBox_MouseHover);
            // 
            // load_pictureBox
            // 
            this.load_pictureBox.BackgroundImage = global::VelsaLin.Properties.Resources.load;
            this.load_pictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.load_pictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.load_pictureBox.Location = new System.Drawing.Point(497, 98);
            this.load_pictureBox.Name = "load_pictureBox";
            this.load_pictureBox.Size = new System.Drawing.Size(32, 32);
            this.load_pictureBox.Click += new System.EventHandler(this.load_pictureBox_Click);
            this.load_pictureBox.MouseLeave += new System.EventHandler(this.load_pictureBox_MouseLeave);
            this.load_pictureBox.MouseHover += new System.EventHandler(this.load_pictureBox_MouseHover);
            // 
            // save_pictureBox
            // 
            this.save_pictureBox.BackgroundImage = global::VelsaLin.Properties.Resources.save;
            this.save_pictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.save_pictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.save_pictureBox.Location = new System.Drawing.Point(532, 98);
            this.save_pictureBox.Name = "save_pictureBox";
            this.save_pictureBox.Size = new System.Drawing.Size(32, 32);
            this.save_pictureBox.Click += new System.EventHandler(this.save_pictureBox_Click);
            this.save_pictureBox.MouseLeave += new System.EventHandler(this.save_pictureBox_MouseLeave);
            this.save_pictureBox.MouseHover += new System.EventHandler(this.save_pictureBox_MouseHover);
            // 
            // remove_pictureBox
            // 
            this.remove_pictureBox.BackgroundImage = global::VelsaLin.Properties.Resources.remove;
            this.remove_pictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.remove_pictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.remove_pictureBox.Location = new System.Drawing.Point(567, 98);
            this.remove_pictureBox.Name = "remove_pictureBox";
            this.remove_pictureBox.Size = new System.Drawing.Size(32, 32);
            this.remove_pictureBox.Click += new System.EventHandler(this.remove_pictureBox_Click);
            this.remove_pictureBox.MouseLeave += new System.EventHandler(this.remove_pictureBox_MouseLeave);
            this.remove_pictureBox.MouseHover += new System.EventHandler(this.remove_pictureBox_MouseHover);
            // 
            // help_button
            // 
            this.help_button.BackColor = System.Drawing.Color.Transparent;
            this.help_button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.help_button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkRed;
            this.help_button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkGreen;
            this.help_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.help_button.Location = new System.Drawing.Point(462, 408);
            this.help_button.Name = "help_button";
            this.help_button.Size = new System.Drawing.Size(137, 30);
            this.help_button.Text = "Help";
            this.help_button.UseVisualStyleBackColor = false;
            this.help_button.Click += new System.EventHandler(this.help_button_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.Transparent;
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.comboBox1);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.comboBox2);
            this.groupBox3.Controls.Add(this.button3);
            this.groupBox3.ForeColor = System.Drawing.Color.White;
            this.groupBox3.Location = new System.Drawing.Point(275, 507);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(613, 83);
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Axes Mapping";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 22);
            this.label3.Name = "label3";
            this.label3.Text = "3. Mouse Axis";
            // 
            // comboBox1
            // 
            this.comboBox1.BackColor = System.Drawing.Color.DarkGoldenrod;
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBox1.ForeColor = System.Drawing.Color.White;
            this.comboBox1.Items.AddRange(new object[] {
            "Mouse Axis X",
            "Mouse Axis Y",
            "Mouse Axis X Inverted",
            "Mouse Axis Y Inverted"});
            this.comboBox1.Location = new System.Drawing.Point(10, 42);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(200, 21);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(222, 22);
            this.label7.Name = "label7";
            this.label7.Text = "4. Joystick Axis";
            // 
            // comboBox2
            // 
            this.comboBox2.BackColor = System.Drawing.Color.DarkGoldenrod;
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboBox2.ForeColor = System.Drawing.Color.White;
            this.comboBox2.Location = new System.Drawing.Point(222, 42);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(200, 21);
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.Color.Transparent;
            this.button3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.button3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkRed;
            this.button3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkGreen;
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3.Location = new System.Drawing.Point(436, 32);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(165, 36);
            this.button3.Text = "5. Assign";
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // path_label
            // 
            this.path_label.BackColor = System.Drawing.Color.Transparent;
            this.path_label.Location = new System.Drawing.Point(12, 600);
            this.path_label.Name = "path_label";
            this.path_label.Size = new System.Drawing.Size(876, 15);
            // 
            // radioText_label
            // 
            this.radioText_label.BackColor = System.Drawing.Color.Transparent;
            this.radioText_label.Location = new System.Drawing.Point(12, 622);
            this.radioText_label.Name = "radioText_label";
            this.radioText_label.Size = new System.Drawing.Size(876, 15);
            // 
            // defaultSettings_textBox
            // 
            this.defaultSettings_textBox.Location = new System.Drawing.Point(0, 0);
            this.defaultSettings_textBox.Multiline = true;
            this.defaultSettings_textBox.Name = "defaultSettings_textBox";
            this.defaultSettings_textBox.Size = new System.Drawing.Size(10, 10);
            this.defaultSettings_textBox.Text = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<!--Application settings-->\r\n<Settings>\r\n  <MainSettings>\r\n    <Path></Path>\r\n    <Email></Email>\r\n    <Password></Password>\r\n    <Language>0</Language>\r\n    <Mode>Mapping</Mode>\r\n    <StartMinimized>Normal</StartMinimized>\r\n    <Autoconnect>Yes</Autoconnect>\r\n    <Automat>No</Automat>\r\n    <Radio>\r\n      <ChannelIndex>0</ChannelIndex>\r\n      <Mute>0</Mute>\r\n      <Volume>60</Volume>\r\n    </Radio>\r\n    <Keyboard>\r\n      <kbd_X>100</kbd_X>\r\n      <kbd_Y>100</kbd_Y>\r\n      <kbd_W>500</kbd_W>\r\n      <kbd_H>400</kbd_H>\r\n      <kbd_Interval>500</kbd_Interval>\r\n    </Keyboard>\r\n  </MainSettings>\r\n</Settings>";
            this.defaultSettings_textBox.Visible = false;
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = global::VelsaLin.Properties.Resources.gamepadIcon;
            this.notifyIcon1.Text = "MelraRen Emulator";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.BackgroundImage = global::VelsaLin.Properties.Resources.bg;
            this.contextMenuStrip1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.contextMenuStrip1.ForeColor = System.Drawing.Color.White;
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.show_toolStripMenuItem,
            this.stop_toolStripMenuItem,
            this.radio_toolStripMenuItem,
            this.languageToolStripMenuItem,
            this.help_toolStripMenuItem,
            this.startWithWindows_ToolStripMenuItem,
            this.autoconnect_ToolStripMenuItem,
            this.exit_toolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            // 
            // show_toolStripMenuItem
            // 
            this.show_toolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.show_toolStripMenuItem.Name = "show_toolStripMenuItem";
            this.show_toolStripMenuItem.Text = "Show";
            this.show_toolStripMenuItem.Click += new System.EventHandler(this.show_toolStripMenuItem_Click);
            // 
            // stop_toolStripMenuItem
            // 
            this.stop_toolStripMenuItem.Enabled = false;
            this.stop_toolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.stop_toolStripMenuItem.Image = global::VelsaLin.Properties.Resources.stop;
            this.stop_toolStripMenuItem.Name = "stop_toolStripMenuItem";
            this.stop_toolStripMenuItem.Text = "Stop";
            this.stop_toolStripMenuItem.Click += new System.EventHandler(this.stop_StripMenuItem_Click);
            // 
            // radio_toolStripMenuItem
            // 
            this.radio_toolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.radioChannels_ComboBox,
            this.playRadio_toolStripMenuItem,
            this.pauseRadio_toolStripMenuItem,
            this.stopRadio_toolStripMenuItem,
            this.nextChannel_toolStripMenuItem,
            this.previousChannel_toolStripMenuItem,
            this.muteRadio_toolStripMenuItem,
            this.volume_toolStripMenuItem,
            this.editChannels_toolStripMenuItem});
            this.radio_toolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.radio_toolStripMenuItem.Name = "radio_toolStripMenuItem";
            this.radio_toolStripMenuItem.Text = "Radio";
            // 
            // radioChannels_ComboBox
            // 
            this.radioChannels_ComboBox.BackColor = System.Drawing.Color.DarkGoldenrod;
            this.radioChannels_ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.radioChannels_ComboBox.ForeColor = System.Drawing.Color.White;
            this.radioChannels_ComboBox.Name = "radioChannels_ComboBox";
            this.radioChannels_ComboBox.Size = new System.Drawing.Size(180, 23);
            this.radioChannels_ComboBox.SelectedIndexChanged += new System.EventHandler(this.radioChannels_ComboBox_SelectedIndexChanged);
            // 
            // playRadio_toolStripMenuItem
            // 
            this.playRadio_toolStripMenuItem.Enabled = false;
            this.playRadio_toolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.playRadio_toolStripMenuItem.Name = "playRadio_toolStripMenuItem";
            this.playRadio_toolStripMenuItem.Text = "Play";
            this.playRadio_toolStripMenuItem.Click += new System.EventHandler(this.playRadio_toolStripMenuItem_Click);
            // 
            // pauseRadio_toolStripMenuItem
            // 
            this.pauseRadio_toolStripMenuItem.Enabled = false;
            this.pauseRadio_toolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.pauseRadio_toolStripMenuItem.Name = "pauseRadio_toolStripMenuItem";
            this.pauseRadio_toolStripMenuItem.Text = "Pause";
            this.pauseRadio_toolStripMenuItem.Click += new System.EventHandler(this.pauseRadio_toolStripMenuItem_Click);
            // 
            // stopRadio_toolStripMenuItem
            // 
            this.stopRadio_toolStripMenuItem.Enabled = false;
            this.stopRadio_toolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.stopRadio_toolStripMenuItem.Name = "stopRadio_toolStripMenuItem";
            this.stopRadio_toolStripMenuItem.Text = "Stop";
            this.stopRadio_toolStripMenuItem.Click += new System.EventHandler(this.stopRadio_toolStripMenuItem_Click);
            // 
            // nextChannel_toolStripMenuItem
            // 
            this.nextChannel_toolStripMenuItem.Enabled = false;
            this.nextChannel_toolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.nextChannel_toolStripMenuItem.Name = "nextChannel_toolStripMenuItem";
            this.nextChannel_toolStripMenuItem.Text = "Next Channel";
            this.nextChannel_toolStripMenuItem.Click += new System.EventHandler(this.nextChannel_toolStripMenuItem_Click);
            // 
            // previousChannel_toolStripMenuItem
            // 
            this.previousChannel_toolStripMenuItem.Enabled = false;
            this.previousChannel_toolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.previousChannel_toolStripMenuItem.Name = "previousChannel_toolStripMenuItem";
            this.previousChannel_toolStripMenuItem.Text = "Previous Channel";
            this.previousChannel_toolStripMenuItem.Click += new System.EventHandler(this.previousChannel_toolStripMenuItem_Click);
            // 
            // muteRadio_toolStripMenuItem
            // 
            this.muteRadio_toolStripMenuItem.Enabled = false;
            this.muteRadio_toolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.muteRadio_toolStripMenuItem.Image = global::VelsaLin.Properties.Resources.unmute_icon;
            this.muteRadio_toolStripMenuItem.Name = "muteRadio_toolStripMenuItem";
            this.muteRadio_toolStripMenuItem.Text = "Mute";
            this.muteRadio_toolStripMenuItem.Click += new System.EventHandler(this.muteRadio_toolStripMenuItem_Click);
            // 
            // volume_toolStripMenuItem
            // 
            this.volume_toolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vol15_toolStripMenuItem,
            this.vol30_toolStripMenuItem,
            this.vol45_toolStripMenuItem,
            this.vol60_toolStripMenuItem,
            this.vol80_toolStripMenuItem,
            this.vol100_toolStripMenuItem});
            this.volume_toolStripMenuItem.Enabled = false;
            this.volume_toolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.volume_toolStripMenuItem.Name = "volume_toolStripMenuItem";
            this.volume_toolStripMenuItem.Text = "Volume %";
            // 
            // vol15_toolStripMenuItem
            // 
            this.vol15_toolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.vol15_toolStripMenuItem.Name = "vol15_toolStripMenuItem";
            this.vol15_toolStripMenuItem.Text = "15";
            this.vol15_toolStripMenuItem.Click += new System.EventHandler(this.vol15_toolStripMenuItem_Click);
            // 
            // vol30_toolStripMenuItem
            // 
            this.vol30_toolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.vol30_toolStripMenuItem.Name = "vol30_toolStripMenuItem";
            this.vol30_toolStripMenuItem.Text = "30";
            this.vol30_toolStripMenuItem.Click += new System.EventHandler(this.vol30_toolStripMenuItem_Click);
            // 
            // vol45_toolStripMenuItem
            // 
            this.vol45_toolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.vol45_toolStripMenuItem.Name = "vol45_toolStripMenuItem";
            this.vol45_toolStripMenuItem.Text = "45";
            this.vol45_toolStripMenuItem.Click += new System.EventHandler(this.vol45_toolStripMenuItem_Click);
            // 
            // vol60_toolStripMenuItem
            // 
            this.vol60_toolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.vol60_toolStripMenuItem.Name = "vol60_toolStripMenuItem";
            this.vol60_toolStripMenuItem.Text = "60";
            this.vol60_toolStripMenuItem.Click += new System.EventHandler(this.vol60_toolStripMenuItem_Click);
            // 
            // vol80_toolStripMenuItem
            // 
            this.vol80_toolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.vol80_toolStripMenuItem.Name = "vol80_toolStripMenuItem";
            this.vol80_toolStripMenuItem.Text = "80";
            this.vol80_toolStripMenuItem.Click += new System.EventHandler(this.vol80_toolStripMenuItem_Click);
            // 
            // vol100_toolStripMenuItem
            // 
            this.vol100_toolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.vol100_toolStripMenuItem.Name = "vol100_toolStripMenuItem";
            this.vol100_toolStripMenuItem.Text = "100";
            this.vol100_toolStripMenuItem.Click += new System.EventHandler(this.vol100_toolStripMenuItem_Click);
            // 
            // editChannels_toolStripMenuItem
            // 
            this.editChannels_toolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.editChannels_toolStripMenuItem.Name = "editChannels_toolStripMenuItem";
            this.editChannels_toolStripMenuItem.Text = "Edit Channels";
            this.editChannels_toolStripMenuItem.Click += new System.EventHandler(this.editChannels_toolStripMenuItem_Click);
            // 
            // languageToolStripMenuItem
            // 
            this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.englishToolStripMenuItem,
            this.russianToolStripMenuItem});
            this.languageToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            this.languageToolStripMenuItem.Text = "Language";
            // 
            // englishToolStripMenuItem
            // 
            this.englishToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            this.englishToolStripMenuItem.Text = "English";
            this.englishToolStripMenuItem.Click += new System.EventHandler(this.englishToolStripMenuItem_Click);
            // 
            // russianToolStripMenuItem
            // 
            this.russianToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.russianToolStripMenuItem.Name = "russianToolStripMenuItem";
            this.russianToolStripMenuItem.Text = "Russian";
            this.russianToolStripMenuItem.Click += new System.EventHandler(this.russianToolStripMenuItem_Click);
            // 
            // help_toolStripMenuItem
            // 
            this.help_toolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.webSite_ToolStripMenuItem,
            this.about_ToolStripMenuItem});
            this.help_toolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.help_toolStripMenuItem.Name = "help_toolStripMenuItem";
            this.help_toolStripMenuItem.Text = "Help";
            // 
            // webSite_ToolStripMenuItem
            // 
            this.webSite_ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.webSite_ToolStripMenuItem.Name = "webSite_ToolStripMenuItem";
            this.webSite_ToolStripMenuItem.Text = "Web-Site";
            this.webSite_ToolStripMenuItem.Click += new System.EventHandler(this.webSite_ToolStripMenuItem_Click);
            // 
            // about_ToolStripMenuItem
            // 
            this.about_ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.about_ToolStripMenuItem.Name = "about_ToolStripMenuItem";
            this.about_ToolStripMenuItem.Text = "About";
            this.about_ToolStripMenuItem.Click += new System.EventHandler(this.about_ToolStripMenuItem_Click);
            // 
            // startWithWindows_ToolStripMenuItem
            // 
            this.startWithWindows_ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.startWithWindows_ToolStripMenuItem.Name = "startWithWindows_ToolStripMenuItem";
            this.startWithWindows_ToolStripMenuItem.Text = "Autostart";
            this.startWithWindows_ToolStripMenuItem.Click += new System.EventHandler(this.startWithWindows_ToolStripMenuItem_Click);
            // 
            // autoconnect_ToolStripMenuItem
            // 
            this.autoconnect_ToolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.autoconnect_ToolStripMenuItem.Name = "autoconnect_ToolStripMenuItem";
            this.autoconnect_ToolStripMenuItem.Text = "Autoconnect";
            this.autoconnect_ToolStripMenuItem.Click += new System.EventHandler(this.autoconnect_ToolStripMenuItem_Click);
            // 
            // exit_toolStripMenuItem
            // 
            this.exit_toolStripMenuItem.ForeColor = System.Drawing.Color.White;
            this.exit_toolStripMenuItem.Name = "exit_toolStripMenuItem";
            this.exit_toolStripMenuItem.Text = "Exit";
            this.exit_toolStripMenuItem.Click += new System.EventHandler(this.exit_toolStripMenuItem_Click);
            // 
            // settings_timer
            // 
            this.settings_timer.Enabled = true;
            this.settings_timer.Tick += new System.EventHandler(this.settings_timer_Tick);
            // 
            // autoConnect_timer
            // 
            this.autoConnect_timer.Interval = 2000;
            this.autoConnect_timer.Tick += new System.EventHandler(this.autoConnect_timer_Tick);
            // 
            // updateText_timer
            // 
            this.updateText_timer.Interval = 1000;
            this.updateText_timer.Tick += new System.EventHandler(this.updateText_timer_Tick);
            // 
            // trial_timer
            // 
            this.trial_timer.Enabled = true;
            this.trial_timer.Interval = 1800000;
            this.trial_timer.Tick += new System.EventHandler(this.trial_timer_Tick);
            // 
            // keyboardWorker
            // 
            this.keyboardWorker.WorkerSupportsCancellation = true;
            this.keyboardWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.keyboardWorker_DoWork);
            // 
            // mouseWorker
            // 
            this.mouseWorker.WorkerSupportsCancellation = true;
            this.mouseWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.mouseWorker_DoWork);
            // 
            // appScannerWorker
            // 
            this.appScannerWorker.WorkerSupportsCancellation = true;
            this.appScannerWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.appScannerWorker_DoWork);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "xml";
            this.openFileDialog1.Filter = "Configuration files (*.xml)|*.xml";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "xml";
            this.saveFileDialog1.Filter = "Configuration files (*.xml)|*.xml";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::VelsaLin.Properties.Resources.bg;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(900, 650);
            this.Controls.Add(this.logo_pictureBox);
            this.Controls.Add(this.main_label);
            this.Controls.Add(this.model_label);
            this.Controls.Add(this.cup_pictureBox);
            this.Controls.Add(this.gamepad_pictureBox);
            this.Controls.Add(this.minimize_pictureBox);
            this.Controls.Add(this.close_pictureBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.interface_comboBox);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.jst_comboBox);
            this.Controls.Add(this.refresh_pictureBox);
            this.Controls.Add(this.mode_groupBox);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.path_label);
            this.Controls.Add(this.radioText_label);
            this.Controls.Add(this.defaultSettings_textBox);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = global::VelsaLin.Properties.Resources.gamepadIcon;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "World of Joysticks Emulator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.mode_groupBox.ResumeLayout(false);
            this.mode_groupBox.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonsPollingRate_numericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axesPollingRate_numericUpDown)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.axisThresholdFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axisThresholdTo)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sensitivity1AxisX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sensitivity1AxisY)).EndInit();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sensitivity2AxisX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sensitivity2AxisY)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox logo_pictureBox;
        private System.Windows.Forms.Label main_label;
        private System.Windows.Forms.Label model_label;
        private System.Windows.Forms.PictureBox cup_pictureBox;
        private System.Windows.Forms.PictureBox gamepad_pictureBox;
        private System.Windows.Forms.PictureBox minimize_pictureBox;
        private System.Windows.Forms.PictureBox close_pictureBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox interface_comboBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox jst_comboBox;
        private System.Windows.Forms.PictureBox refresh_pictureBox;
        private MyGroupBox mode_groupBox;
        private System.Windows.Forms.RadioButton setting_radioButton;
        private System.Windows.Forms.RadioButton game_radioButton;
        public System.Windows.Forms.CheckBox sound_checkBox;
        public System.Windows.Forms.CheckBox autoConfig_checkBox;
        public System.Windows.Forms.Label autoConfig_label;
        private MyGroupBox groupBox7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown buttonsPollingRate_numericUpDown;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown axesPollingRate_numericUpDown;
        private MyGroupBox groupBox5;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown axisThresholdFrom;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.NumericUpDown axisThresholdTo;
        private MyGroupBox groupBox6;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.NumericUpDown sensitivity1AxisX;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.NumericUpDown sensitivity1AxisY;
        private MyGroupBox groupBox8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown sensitivity2AxisX;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown sensitivity2AxisY;
        private MyGroupBox groupBox4;
        private System.Windows.Forms.Label axis1_label;
        private System.Windows.Forms.Label axis2_label;
        private System.Windows.Forms.Label axis3_label;
        private System.Windows.Forms.Label axis4_label;
        private System.Windows.Forms.Label axis5_label;
        private System.Windows.Forms.Label axis6_label;
        private System.Windows.Forms.Label axis7_label;
        private System.Windows.Forms.Label axis8_label;
        private MyGroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.ComboBox comboBox4;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn keyboardMouse_Column;
        private System.Windows.Forms.DataGridViewTextBoxColumn joystick_Column;
        private System.Windows.Forms.DataGridViewTextBoxColumn action_Column;
        private System.Windows.Forms.PictureBox new_pictureBox;
        private System.Windows.Forms.PictureBox load_pictureBox;
        private System.Windows.Forms.PictureBox save_pictureBox;
        private System.Windows.Forms.PictureBox remove_pictureBox;
        private System.Windows.Forms.Button help_button;
        private MyGroupBox groupBox3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Label path_label;
        public System.Windows.Forms.Label radioText_label;
        private System.Windows.Forms.TextBox defaultSettings_textBox;
        private System.Windows.Forms.ToolTip toolTip1;
        public System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem show_toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stop_toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem radio_toolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox radioChannels_ComboBox;
        public System.Windows.Forms.ToolStripMenuItem playRadio_toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pauseRadio_toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stopRadio_toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nextChannel_toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem previousChannel_toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem muteRadio_toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem volume_toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vol15_toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vol30_toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vol45_toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vol60_toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vol80_toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vol100_toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editChannels_toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem russianToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem help_toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem webSite_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem about_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem startWithWindows_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem autoconnect_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exit_toolStripMenuItem;
        private System.Windows.Forms.Timer settings_timer;
        private System.Windows.Forms.Timer autoConnect_timer;
        private System.Windows.Forms.Timer updateText_timer;
        private System.Windows.Forms.Timer trial_timer;
        private System.ComponentModel.BackgroundWorker keyboardWorker;
        private System.ComponentModel.BackgroundWorker mouseWorker;
        private System.ComponentModel.BackgroundWorker appScannerWorker;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    }
}
