namespace VelsaLin
{
    partial class melrarenKeyboard_Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.kbd_Interval_Timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // kbd_Interval_Timer
            // 
            this.kbd_Interval_Timer.Interval = 1000;
            this.kbd_Interval_Timer.Tick += new System.EventHandler(this.kbd_Interval_Timer_Tick);
            // 
            // melrarenKeyboard_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::VelsaLin.Properties.Resources.bg;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(484, 361);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "melrarenKeyboard_Form";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MelraRen Keyboard";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.melrarenKeyboard_Form_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.melrarenKeyboard_Form_FormClosed);
            this.Load += new System.EventHandler(this.melrarenKeyboard_Form_Load);
            this.ResizeEnd += new System.EventHandler(this.melrarenKeyboard_Form_ResizeEnd);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.melrarenKeyboard_Form_Paint);
            this.Resize += new System.EventHandler(this.melrarenKeyboard_Form_Resize);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer kbd_Interval_Timer;
    }
}
