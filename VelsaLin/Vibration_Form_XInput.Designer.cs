namespace VelsaLin
{
    partial class Vibration_Form_XInput
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.Button done_button;
        public System.Windows.Forms.ComboBox duration_comboBox;
        public System.Windows.Forms.Label duration_label;
        private System.Windows.Forms.GroupBox preferences_groupBox;
        public System.Windows.Forms.Label leftMotorSpeed_label;
        public System.Windows.Forms.ComboBox leftMotorSpeed_comboBox;
        public System.Windows.Forms.Label rightMotorSpeed_label;
        public System.Windows.Forms.ComboBox rightMotorSpeed_comboBox;
        public System.Windows.Forms.Button shooting_button;
        public System.Windows.Forms.Button driving_button;
        public System.Windows.Forms.Button try_button;
        public System.Windows.Forms.Button stop_button;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Vibration_Form_XInput));
            this.done_button = new System.Windows.Forms.Button();
            this.duration_comboBox = new System.Windows.Forms.ComboBox();
            this.duration_label = new System.Windows.Forms.Label();
            this.preferences_groupBox = new System.Windows.Forms.GroupBox();
            this.stop_button = new System.Windows.Forms.Button();
            this.try_button = new System.Windows.Forms.Button();
            this.driving_button = new System.Windows.Forms.Button();
            this.shooting_button = new System.Windows.Forms.Button();
            this.rightMotorSpeed_label = new System.Windows.Forms.Label();
            this.rightMotorSpeed_comboBox = new System.Windows.Forms.ComboBox();
            this.leftMotorSpeed_label = new System.Windows.Forms.Label();
            this.leftMotorSpeed_comboBox = new System.Windows.Forms.ComboBox();
            this.preferences_groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // done_button
            // 
            this.done_button.BackColor = System.Drawing.Color.Transparent;
            this.done_button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.done_button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkRed;
            this.done_button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkGreen;
            this.done_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.done_button.ForeColor = System.Drawing.Color.White;
            this.done_button.Location = new System.Drawing.Point(178, 248);
            this.done_button.Name = "done_button";
            this.done_button.Size = new System.Drawing.Size(121, 38);
            this.done_button.TabIndex = 10;
            this.done_button.Text = "Done";
            this.done_button.UseVisualStyleBackColor = false;
            this.done_button.Click += new System.EventHandler(this.done_button_Click);
            // 
            // duration_comboBox
            // 
            this.duration_comboBox.BackColor = System.Drawing.Color.DarkGoldenrod;
            this.duration_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.duration_comboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.duration_comboBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.duration_comboBox.ForeColor = System.Drawing.Color.White;
            this.duration_comboBox.FormattingEnabled = true;
            this.duration_comboBox.Items.AddRange(new object[] {
            "50",
            "100",
            "150",
            "250",
            "500",
            "900",
            "2000",
            "5000",
            "10000",
            "100000",
            "1000000"});
            this.duration_comboBox.Location = new System.Drawing.Point(199, 77);
            this.duration_comboBox.Name = "duration_comboBox";
            this.duration_comboBox.Size = new System.Drawing.Size(100, 23);
            this.duration_comboBox.TabIndex = 44;
            // 
            // duration_label
            // 
            this.duration_label.AutoSize = true;
            this.duration_label.BackColor = System.Drawing.Color.Transparent;
            this.duration_label.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.duration_label.ForeColor = System.Drawing.Color.White;
            this.duration_label.Location = new System.Drawing.Point(18, 81);
            this.duration_label.Name = "duration_label";
            this.duration_label.Size = new System.Drawing.Size(76, 13);
            this.duration_label.TabIndex = 45;
            this.duration_label.Text = "Duration (ms)";
            // 
            // preferences_groupBox
            // 
            this.preferences_groupBox.BackColor = System.Drawing.Color.Transparent;
            this.preferences_groupBox.Controls.Add(this.stop_button);
            this.preferences_groupBox.Controls.Add(this.try_button);
            this.preferences_groupBox.Controls.Add(this.driving_button);
            this.preferences_groupBox.Controls.Add(this.shooting_button);
            this.preferences_groupBox.Controls.Add(this.rightMotorSpeed_label);
            this.preferences_groupBox.Controls.Add(this.rightMotorSpeed_comboBox);
            this.preferences_groupBox.Controls.Add(this.leftMotorSpeed_label);
            this.preferences_groupBox.Controls.Add(this.leftMotorSpeed_comboBox);
            this.preferences_groupBox.Controls.Add(this.done_button);
            this.preferences_groupBox.Controls.Add(this.duration_label);
            this.preferences_groupBox.Controls.Add(this.duration_comboBox);
            this.preferences_groupBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.preferences_groupBox.ForeColor = System.Drawing.Color.White;
            this.preferences_groupBox.Location = new System.Drawing.Point(12, 5);
            this.preferences_groupBox.Name = "preferences_groupBox";
            this.preferences_groupBox.Size = new System.Drawing.Size(316, 303);
            this.preferences_groupBox.TabIndex = 46;
            this.preferences_groupBox.TabStop = false;
            this.preferences_groupBox.Text = "Vibration Preferences";
            // 
            // stop_button
            // 
            this.stop_button.BackColor = System.Drawing.Color.Transparent;
            this.stop_button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.stop_button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkRed;
            this.stop_button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkGreen;
            this.stop_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.stop_button.ForeColor = System.Drawing.Color.White;
            this.stop_button.Location = new System.Drawing.Point(18, 263);
            this.stop_button.Name = "stop_button";
            this.stop_button.Size = new System.Drawing.Size(99, 23);
            this.stop_button.TabIndex = 55;
            this.stop_button.Text = "Stop";
            this.stop_button.UseVisualStyleBackColor = false;
            this.stop_button.Click += new System.EventHandler(this.stop_button_Click);
            // 
            // try_button
            // 
            this.try_button.BackColor = System.Drawing.Color.Transparent;
            this.try_button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.try_button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkRed;
            this.try_button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkGreen;
            this.try_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.try_button.ForeColor = System.Drawing.Color.White;
            this.try_button.Location = new System.Drawing.Point(18, 234);
            this.try_button.Name = "try_button";
            this.try_button.Size = new System.Drawing.Size(99, 23);
            this.try_button.TabIndex = 54;
            this.try_button.Text = "Try";
            this.try_button.UseVisualStyleBackColor = false;
            this.try_button.Click += new System.EventHandler(this.try_button_Click);
            // 
            // driving_button
            // 
            this.driving_button.BackColor = System.Drawing.Color.Transparent;
            this.driving_button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.driving_button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkRed;
            this.driving_button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkGreen;
            this.driving_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.driving_button.ForeColor = System.Drawing.Color.White;
            this.driving_button.Location = new System.Drawing.Point(178, 34);
            this.driving_button.Name = "driving_button";
            this.driving_button.Size = new System.Drawing.Size(121, 23);
            this.driving_button.TabIndex = 53;
            this.driving_button.Text = "Driving";
            this.driving_button.UseVisualStyleBackColor = false;
            this.driving_button.Click += new System.EventHandler(this.driving_button_Click);
            // 
            // shooting_button
            // 
            this.shooting_button.BackColor = System.Drawing.Color.Transparent;
            this.shooting_button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.shooting_button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkRed;
            this.shooting_button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkGreen;
            this.shooting_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.shooting_button.ForeColor = System.Drawing.Color.White;
            this.shooting_button.Location = new System.Drawing.Point(18, 34);
            this.shooting_button.Name = "shooting_button";
            this.shooting_button.Size = new System.Drawing.Size(121, 23);
            this.shooting_button.TabIndex = 52;
            this.shooting_button.Text = "Shooting";
            this.shooting_button.UseVisualStyleBackColor = false;
            this.shooting_button.Click += new System.EventHandler(this.shooting_button_Click);
            // 
            // rightMotorSpeed_label
            // 
            this.rightMotorSpeed_label.AutoSize = true;
            this.rightMotorSpeed_label.BackColor = System.Drawing.Color.Transparent;
            this.rightMotorSpeed_label.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rightMotorSpeed_label.ForeColor = System.Drawing.Color.White;
            this.rightMotorSpeed_label.Location = new System.Drawing.Point(18, 159);
            this.rightMotorSpeed_label.Name = "rightMotorSpeed_label";
            this.rightMotorSpeed_label.Size = new System.Drawing.Size(105, 13);
            this.rightMotorSpeed_label.TabIndex = 49;
            this.rightMotorSpeed_label.Text = "Right Motor Speed";
            // 
            // rightMotorSpeed_comboBox
            // 
            this.rightMotorSpeed_comboBox.BackColor = System.Drawing.Color.DarkGoldenrod;
            this.rightMotorSpeed_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.rightMotorSpeed_comboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rightMotorSpeed_comboBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rightMotorSpeed_comboBox.ForeColor = System.Drawing.Color.White;
            this.rightMotorSpeed_comboBox.FormattingEnabled = true;
            this.rightMotorSpeed_comboBox.Items.AddRange(new object[] {
            "10",
            "20",
            "30",
            "40",
            "50",
            "60",
            "70",
            "80",
            "90",
            "100"});
            this.rightMotorSpeed_comboBox.Location = new System.Drawing.Point(199, 155);
            this.rightMotorSpeed_comboBox.Name = "rightMotorSpeed_comboBox";
            this.rightMotorSpeed_comboBox.Size = new System.Drawing.Size(100, 23);
            this.rightMotorSpeed_comboBox.TabIndex = 48;
            // 
            // leftMotorSpeed_label
            // 
            this.leftMotorSpeed_label.AutoSize = true;
            this.leftMotorSpeed_label.BackColor = System.Drawing.Color.Transparent;
            this.leftMotorSpeed_label.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.leftMotorSpeed_label.ForeColor = System.Drawing.Color.White;
            this.leftMotorSpeed_label.Location = new System.Drawing.Point(18, 120);
            this.leftMotorSpeed_label.Name = "leftMotorSpeed_label";
            this.leftMotorSpeed_label.Size = new System.Drawing.Size(96, 13);
            this.leftMotorSpeed_label.TabIndex = 47;
            this.leftMotorSpeed_label.Text = "Left Motor Speed";
            // 
            // leftMotorSpeed_comboBox
            // 
            this.leftMotorSpeed_comboBox.BackColor = System.Drawing.Color.DarkGoldenrod;
            this.leftMotorSpeed_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.leftMotorSpeed_comboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.leftMotorSpeed_comboBox.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.leftMotorSpeed_comboBox.ForeColor = System.Drawing.Color.White;
            this.leftMotorSpeed_comboBox.FormattingEnabled = true;
            this.leftMotorSpeed_comboBox.Items.AddRange(new object[] {
            "10",
            "20",
            "30",
            "40",
            "50",
            "60",
            "70",
            "80",
            "90",
            "100"});
            this.leftMotorSpeed_comboBox.Location = new System.Drawing.Point(199, 116);
            this.leftMotorSpeed_comboBox.Name = "leftMotorSpeed_comboBox";
            this.leftMotorSpeed_comboBox.Size = new System.Drawing.Size(100, 23);
            this.leftMotorSpeed_comboBox.TabIndex = 46;
            // 
            // Vibration_Form_XInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(340, 320);
            this.ControlBox = false;
            this.Controls.Add(this.preferences_groupBox);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Vibration_Form_XInput";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Vibration";
            this.preferences_groupBox.ResumeLayout(false);
            this.preferences_groupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
