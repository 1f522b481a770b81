using System;
using System.Drawing;
using System.Windows.Forms;

namespace  VelsaLin
{
    public class radioChannel
    {
        private string _menuTitle = "";
        public string menuTitle
        {
            get { return _menuTitle; }
            set { _menuTitle = value; }
        }

        private string _url = "";
        public string url
        {
            get { return _url; }
            set { _url = value; }
        }

    }


    public class RadioSettings : Form
    {
        private System.ComponentModel.IContainer components;   

        private System.Windows.Forms.GroupBox channelsEditor_groupBox;      
        public System.Windows.Forms.Button new_button;
        public System.Windows.Forms.Label title_label;
        private System.Windows.Forms.RichTextBox title_richTextBox;
        public System.Windows.Forms.Label wmp_url_label;
        private System.Windows.Forms.RichTextBox url_richTextBox;
       
        public Button done_button;
        private System.Data.DataSet ds_radioChannels;
        private ListBox channels_listBox;
        public System.Windows.Forms.Button add_button;
        public System.Windows.Forms.Button remove_button;
        public System.Windows.Forms.Button modify_button;
        private ToolTip toolTip1;
        private bool isDone = false;
        public bool IsDone
        {
            get { return isDone; }
        }

        private int selectedChannelIndex = 0;
        public int SelectedChannelIndex
        {
            get { return selectedChannelIndex; }
        }
        public RadioSettings(int index)
        {
            InitializeComponent();
            // Apply rounded corners
            IntPtr hRgn = UtilsUI.CreateRoundRectRgn(0, 0, this.Width, this.Height, 11, 11);
            this.Region = Region.FromHrgn(hRgn);
            UtilsUI.DeleteObject(hRgn);

            translateAll();
            initRadioChannels(index);
        }

        private void translateAll()
        {
            channelsEditor_groupBox.Text = translations.getTextById(227, "Radio Channels Editor");
            title_label.Text = translations.getTextById(228, "Title");
            wmp_url_label.Text = translations.getTextById(225, "URL for Windows Media Player");
            new_button.Text = translations.getTextById(121, "New");
            add_button.Text = translations.getTextById(226, "Add");
            remove_button.Text = translations.getTextById(150, "Remove");
            modify_button.Text = translations.getTextById(115, "Modify");
            done_button.Text = translations.getTextById(54, "Done");
            toolTip1.SetToolTip(done_button, translations.getTextById(239, "Close Editor and Play selected channel"));

        }

        #region Button handlers

        private void done_button_Click(object sender, EventArgs e)
        {
            try
            {
                string path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\MelraRenPremium\radioChannels.xml";
                ds_radioChannels.WriteXml(path);
                isDone = true;
            }
            catch (Exception ex) { UtilsUI.error_log(ex); }
            Close();
        }

        private void new_button_Click(object sender, EventArgs e)
        {           
            channels_listBox.SelectedIndex = -1;
            title_richTextBox.Text = "";
            url_richTextBox.Text = "http://";
            add_button.Enabled = true;
            remove_button.Enabled = false;
            modify_button.Enabled = false;
        }

        #endregion Button handlers

        /// <summary>
        /// The channel table of radioChannels.xml. A new list, or a file saved with every channel
        /// removed, has none yet, so an empty one is added.
        /// </summary>
        internal static System.Data.DataTable channelsTable(System.Data.DataSet channels)
        {
            if (channels.Tables.Count > 0) { return channels.Tables[0]; }
            System.Data.DataTable table = channels.Tables.Add("Channel");
            table.Columns.Add("MenuTitle");
            table.Columns.Add("Url");
            return table;
        }

        private void initRadioChannels(int index)
        {            
            string path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\MelraRenPremium\radioChannels.xml";
            ds_radioChannels = new System.Data.DataSet("RadioChannels");
            if (System.IO.File.Exists(path)) { ds_radioChannels.ReadXml(path); }
            channelsTable(ds_radioChannels);
          
            for (int row = 0; row < ds_radioChannels.Tables[0].Rows.Count; row++)
            {
                radioChannel ch = new radioChannel();
                ch.menuTitle = ds_radioChannels.Tables[0].Rows[row]["MenuTitle"].ToString();
                ch.url = ds_radioChannels.Tables[0].Rows[row]["Url"].ToString();
                // Add a new item in the list box.
                channels_listBox.Items.Add(ch);
            }
            
            selectedChannelIndex = index < channels_listBox.Items.Count ? index : -1;
            channels_listBox.SelectedIndex = selectedChannelIndex;
            channels_listBox.DisplayMember = "menuTitle";
        }        

        private void channels_listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                selectedChannelIndex = channels_listBox.SelectedIndex;
                if (channels_listBox.SelectedIndex >= 0)
                {
                    title_richTextBox.Text = (channels_listBox.SelectedItem as radioChannel).menuTitle;
                    url_richTextBox.Text = (channels_listBox.SelectedItem as radioChannel).url;
                    add_button.Enabled = false;
                    remove_button.Enabled = true;
                    modify_button.Enabled = true;
                }
            }
            catch (Exception ex) { UtilsUI.error_log(ex); }

        }       

        private void add_button_Click(object sender, EventArgs e)
        {
            try
            {
                if (checkNames() > 0) { return; }           

                radioChannel ch = new radioChannel();
                ch.menuTitle = title_richTextBox.Text;
                ch.url = url_richTextBox.Text;
                channels_listBox.Items.Add(ch);

                string[] row = { title_richTextBox.Text, url_richTextBox.Text};
                ds_radioChannels.Tables[0].Rows.Add(row);

                channels_listBox.SelectedIndex = channels_listBox.Items.Count - 1;
            }
            catch (Exception ex) { UtilsUI.error_log(ex); }
        }


        private void remove_button_Click(object sender, EventArgs e)
        {
            try
            {
                if (channels_listBox.SelectedIndex < 0) { return; }
                int index = channels_listBox.SelectedIndex;
                DialogResult result = MessageBox.Show(this.Parent, translations.getTextById(232, "Are you sure?"), "World of Joysticks Emulator", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    channels_listBox.Items.RemoveAt(index);
                    ds_radioChannels.Tables[0].Rows.RemoveAt(index);
                    if (channels_listBox.Items.Count > 0) { channels_listBox.SelectedIndex = 0; }
                    else { new_button_Click(null, null); }
                }
            }
            catch (Exception ex) { UtilsUI.error_log(ex); }
            

        }

        private void modify_button_Click(object sender, EventArgs e)
        {
            if (channels_listBox.SelectedIndex >= 0)
            {              

                if (checkNames() > 0) { return; }
                           
                (channels_listBox.Items[channels_listBox.SelectedIndex] as radioChannel).menuTitle = title_richTextBox.Text;
                (channels_listBox.Items[channels_listBox.SelectedIndex] as radioChannel).url = url_richTextBox.Text;

                ds_radioChannels.Tables[0].Rows[channels_listBox.SelectedIndex]["MenuTitle"] = title_richTextBox.Text;
                ds_radioChannels.Tables[0].Rows[channels_listBox.SelectedIndex]["Url"] = url_richTextBox.Text;

                // Please note if the item is the same the listbox not refreshing
                channels_listBox.DisplayMember = null;
                channels_listBox.DisplayMember = "menuTitle";
            }
        }

        // Return value: 0 = OK, 1 = Channel Name, 2 = URL, 3 = Checked failed
        private int checkNames()
        {
            if (title_richTextBox.Text.Length < 2)
            {
                MessageBox.Show(this.Parent, translations.getTextById(230, "Incorrect Title"), "World of Joysticks Emulator", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return 3;
            }

            if (!Uri.IsWellFormedUriString(url_richTextBox.Text, UriKind.Absolute))
            {
                MessageBox.Show(this.Parent, translations.getTextById(231, "Incorrect URL"), "World of Joysticks Emulator", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return 3;
            }

            for (int row = 0; row < ds_radioChannels.Tables[0].Rows.Count; row++)
            {
                if (row != channels_listBox.SelectedIndex)
                {
                    if ((channels_listBox.Items[row] as radioChannel).menuTitle.ToLower() == title_richTextBox.Text.ToLower())
                    {
                        MessageBox.Show(this.Parent, translations.getTextById(233, "Channel with the same Title already exists!"), "World of Joysticks Emulator", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return 1;
                    }
                    if ((channels_listBox.Items[row] as radioChannel).url.ToLower() == url_richTextBox.Text.ToLower())
                    {
                        MessageBox.Show(this.Parent, translations.getTextById(234, "Channel with the same URL already exists!"), "World of Joysticks Emulator", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return 2;
                    }
                }
            }
            return 0;
        }

        #region This section of code is integrating the Visual Studio design tool.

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
            this.components = new System.ComponentModel.Container();
            this.channelsEditor_groupBox = new System.Windows.Forms.GroupBox();
            this.modify_button = new System.Windows.Forms.Button();
            this.remove_button = new System.Windows.Forms.Button();
            this.done_button = new System.Windows.Forms.Button();
            this.add_button = new System.Windows.Forms.Button();
            this.channels_listBox = new System.Windows.Forms.ListBox();
            this.title_label = new System.Windows.Forms.Label();
            this.title_richTextBox = new System.Windows.Forms.RichTextBox();
            this.wmp_url_label = new System.Windows.Forms.Label();
            this.url_richTextBox = new System.Windows.Forms.RichTextBox();
            this.new_button = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.channelsEditor_groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // channelsEditor_groupBox
            // 
            this.channelsEditor_groupBox.BackColor = System.Drawing.Color.Transparent;
            this.channelsEditor_groupBox.Controls.Add(this.modify_button);
            this.channelsEditor_groupBox.Controls.Add(this.remove_button);
            this.channelsEditor_groupBox.Controls.Add(this.done_button);
            this.channelsEditor_groupBox.Controls.Add(this.add_button);
            this.channelsEditor_groupBox.Controls.Add(this.channels_listBox);
            this.channelsEditor_groupBox.Controls.Add(this.title_label);
            this.channelsEditor_groupBox.Controls.Add(this.title_richTextBox);
            this.channelsEditor_groupBox.Controls.Add(this.wmp_url_label);
            this.channelsEditor_groupBox.Controls.Add(this.url_richTextBox);
            this.channelsEditor_groupBox.Controls.Add(this.new_button);
            this.channelsEditor_groupBox.FlatStyle = FlatStyle.Flat;
            this.channelsEditor_groupBox.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.channelsEditor_groupBox.ForeColor = System.Drawing.Color.White;
            this.channelsEditor_groupBox.Location = new System.Drawing.Point(12, 5);
            this.channelsEditor_groupBox.Name = "channelsEditor_groupBox";
            this.channelsEditor_groupBox.Size = new System.Drawing.Size(500, 360);
            this.channelsEditor_groupBox.TabIndex = 0;
            this.channelsEditor_groupBox.TabStop = false;
            this.channelsEditor_groupBox.Text = "Radio Channels Editor";
            // 
            // modify_button
            // 
            this.modify_button.BackColor = System.Drawing.Color.Transparent;
            this.modify_button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.modify_button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkRed;
            this.modify_button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkGreen;
            this.modify_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.modify_button.ForeColor = System.Drawing.Color.White;
            this.modify_button.Location = new System.Drawing.Point(376, 119);
            this.modify_button.Name = "modify_button";
            this.modify_button.Size = new System.Drawing.Size(104, 23);
            this.modify_button.TabIndex = 96;
            this.modify_button.Text = "Modify";
            this.modify_button.UseVisualStyleBackColor = false;
            this.modify_button.Click += new System.EventHandler(this.modify_button_Click);
            // 
            // remove_button
            // 
            this.remove_button.BackColor = System.Drawing.Color.Transparent;
            this.remove_button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.remove_button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkRed;
            this.remove_button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkGreen;
            this.remove_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.remove_button.ForeColor = System.Drawing.Color.White;
            this.remove_button.Location = new System.Drawing.Point(376, 163);
            this.remove_button.Name = "remove_button";
            this.remove_button.Size = new System.Drawing.Size(104, 23);
            this.remove_button.TabIndex = 95;
            this.remove_button.Text = "Remove";
            this.remove_button.UseVisualStyleBackColor = false;
            this.remove_button.Click += new System.EventHandler(this.remove_button_Click);
            // 
            // done_button
            // 
            this.done_button.BackColor = System.Drawing.Color.Transparent;
            this.done_button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.done_button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkRed;
            this.done_button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkGreen;
            this.done_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.done_button.ForeColor = System.Drawing.Color.White;
            this.done_button.Location = new System.Drawing.Point(396, 305);
            this.done_button.Name = "done_button";
            this.done_button.Size = new System.Drawing.Size(84, 35);
            this.done_button.TabIndex = 92;
            this.done_button.Text = "Done";
            this.done_button.UseVisualStyleBackColor = false;
            this.done_button.Click += new System.EventHandler(this.done_button_Click);
            // 
            // add_button
            // 
            this.add_button.BackColor = System.Drawing.Color.Transparent;
            this.add_button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.add_button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkRed;
            this.add_button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkGreen;
            this.add_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.add_button.ForeColor = System.Drawing.Color.White;
            this.add_button.Location = new System.Drawing.Point(376, 81);
            this.add_button.Name = "add_button";
            this.add_button.Size = new System.Drawing.Size(104, 23);
            this.add_button.TabIndex = 94;
            this.add_button.Text = "Add";
            this.add_button.UseVisualStyleBackColor = false;
            this.add_button.Click += new System.EventHandler(this.add_button_Click);
            // 
            // channels_listBox
            // 
            this.channels_listBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.channels_listBox.FormattingEnabled = true;
            this.channels_listBox.Location = new System.Drawing.Point(16, 28);
            this.channels_listBox.Name = "channels_listBox";
            this.channels_listBox.Size = new System.Drawing.Size(343, 171);
            this.channels_listBox.TabIndex = 93;
            this.channels_listBox.SelectedIndexChanged += new System.EventHandler(this.channels_listBox_SelectedIndexChanged);
            // 
            // title_label
            // 
            this.title_label.AutoSize = true;
            this.title_label.BackColor = System.Drawing.Color.Transparent;
            this.title_label.FlatStyle = FlatStyle.Flat;
            this.title_label.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.title_label.ForeColor = System.Drawing.Color.White;
            this.title_label.Location = new System.Drawing.Point(16, 210);
            this.title_label.Name = "title_label";
            this.title_label.Size = new System.Drawing.Size(28, 13);
            this.title_label.TabIndex = 90;
            this.title_label.Text = "Title";
            // 
            // title_richTextBox
            // 
            this.title_richTextBox.BackColor = System.Drawing.Color.DarkGoldenrod;
            this.title_richTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.title_richTextBox.DetectUrls = false;
            this.title_richTextBox.ForeColor = System.Drawing.Color.White;
            this.title_richTextBox.Location = new System.Drawing.Point(16, 226);
            this.title_richTextBox.Multiline = false;
            this.title_richTextBox.Name = "title_richTextBox";
            this.title_richTextBox.Size = new System.Drawing.Size(343, 23);
            this.title_richTextBox.TabIndex = 89;
            this.title_richTextBox.Text = "";
            this.title_richTextBox.WordWrap = false;
            // 
            // wmp_url_label
            // 
            this.wmp_url_label.AutoSize = true;
            this.wmp_url_label.BackColor = System.Drawing.Color.Transparent;
            this.wmp_url_label.FlatStyle = FlatStyle.Flat;
            this.wmp_url_label.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.wmp_url_label.ForeColor = System.Drawing.Color.White;
            this.wmp_url_label.Location = new System.Drawing.Point(16, 261);
            this.wmp_url_label.Name = "wmp_url_label";
            this.wmp_url_label.Size = new System.Drawing.Size(165, 13);
            this.wmp_url_label.TabIndex = 88;
            this.wmp_url_label.Text = "URL for Windows Media Player";
            // 
            // url_richTextBox
            // 
            this.url_richTextBox.BackColor = System.Drawing.Color.DarkGoldenrod;
            this.url_richTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.url_richTextBox.DetectUrls = false;
            this.url_richTextBox.ForeColor = System.Drawing.Color.White;
            this.url_richTextBox.Location = new System.Drawing.Point(16, 277);
            this.url_richTextBox.Multiline = false;
            this.url_richTextBox.Name = "url_richTextBox";
            this.url_richTextBox.Size = new System.Drawing.Size(343, 23);
            this.url_richTextBox.TabIndex = 87;
            this.url_richTextBox.Text = "";
            this.url_richTextBox.WordWrap = false;
            // 
            // new_button
            // 
            this.new_button.BackColor = System.Drawing.Color.Transparent;
            this.new_button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.new_button.FlatAppearance.MouseDownBackColor = System.Drawing.Color.DarkRed;
            this.new_button.FlatAppearance.MouseOverBackColor = System.Drawing.Color.DarkGreen;
            this.new_button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.new_button.ForeColor = System.Drawing.Color.White;
            this.new_button.Location = new System.Drawing.Point(376, 40);
            this.new_button.Name = "new_button";
            this.new_button.Size = new System.Drawing.Size(104, 23);
            this.new_button.TabIndex = 56;
            this.new_button.Text = "New";
            this.new_button.UseVisualStyleBackColor = false;
            this.new_button.Click += new System.EventHandler(this.new_button_Click);
            // 
            // RadioSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = Radio.Properties.Resources.bg;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(524, 379);
            this.ControlBox = false;
            this.Controls.Add(this.channelsEditor_groupBox);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RadioSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RadioSettings";
            this.channelsEditor_groupBox.ResumeLayout(false);
            this.channelsEditor_groupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
