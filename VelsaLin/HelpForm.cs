/*
 * Builds a full-screen help picture of a game controller. On every Paint it copies the background
 * resource bitmap and draws one filled text label per control from the HelpTable strings, at fixed
 * bitmap coordinates. It then draws a line from each control to its label and the app name near
 * the bottom, and stretches the finished image over the primary screen. drawLabel writes a shared
 * flag that the next drawLine reads, so the line colour matches whether that label said "Not
 * Assigned". The form starts borderless, maximized, topmost and fully transparent, becomes visible
 * after its first paint, and hands any click to Simulator.openHelp.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace VelsaLin
{
    /// <summary>
    /// Full-screen overlay that paints the controller picture with one label per control, read from
    /// the HelpTable it is given.
    /// </summary>
    public class HelpForm : Form
    {
        /// <summary>
        /// Set only in the constructor and read on every paint.
        /// </summary>
        private HelpTable m_HelpTable;

        /// <summary>
        /// Owns timer1 and is disposed in Dispose(bool).
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// These labels are created hidden. The labels the user sees are painted by drawLabel, not
        /// shown by these controls.
        /// </summary>
        private System.Windows.Forms.Label Trigger_Left;
        private System.Windows.Forms.Label Back;
        private System.Windows.Forms.Label Start;
        private System.Windows.Forms.Label Bumper_left;
        private System.Windows.Forms.Label Bumper_Right;
        private System.Windows.Forms.Label Stick_Left;
        private System.Windows.Forms.Label Y;
        private System.Windows.Forms.Label B;
        private System.Windows.Forms.Label X;
        private System.Windows.Forms.Label A;
        private System.Windows.Forms.Label Stick_Right;
        private System.Windows.Forms.Label Stick_Right_Btn;
        private System.Windows.Forms.Label D_Pad;
        private System.Windows.Forms.Label StickLeft_Btn;
        /// <summary>
        /// Each panel is hidden, and its location is the control point where the matching drawLine
        /// call starts.
        /// </summary>
        private System.Windows.Forms.Panel Trigger_Left_Point;
        private System.Windows.Forms.Panel Back_Point;
        private System.Windows.Forms.Panel Start_point;
        private System.Windows.Forms.Panel X_Point;
        private System.Windows.Forms.Panel Y_Point;
        private System.Windows.Forms.Panel B_Point;
        private System.Windows.Forms.Panel A_Point;
        private System.Windows.Forms.Panel StickRightBtn_Point;
        private System.Windows.Forms.Panel StickRight_Point;
        private System.Windows.Forms.Panel Dpad_Point;
        private System.Windows.Forms.Panel StickLeftBitton_Point;
        private System.Windows.Forms.Panel StickLeft_Point;
        private System.Windows.Forms.Panel BumperLeft_Point;
        private System.Windows.Forms.Panel BumperRight_Point;
        private System.Windows.Forms.Panel TriggherRight_Point;
        private System.Windows.Forms.Label Triggert_Right;

        public HelpForm(HelpTable helpTable)
        {
            // Must run first because it sets Opacity to 0 and attaches the Paint and Click
            // handlers.
            InitializeComponent();
            // Only the reference is kept, so every paint shows the table's current strings.
            m_HelpTable = helpTable;
        }

        /// <summary>
        /// Everything is drawn onto a copy of the background bitmap, which is then drawn to the
        /// window in one call.
        /// </summary>
        private void HelpForm_Paint(object sender, PaintEventArgs e)
        {
            // Uses a separate Graphics for the form rather than e.Graphics, and disposes it with
            // the other drawing objects at the end.
            Graphics g = CreateGraphics();

            // This is a new bitmap, so drawing on it leaves the shared resource image untouched.
            Bitmap helpBitmap = new Bitmap(global::VelsaLin.Properties.Resources.help_bg);
            // Every label and line below is drawn into the bitmap copy, so all coordinates are
            // bitmap pixels, not screen pixels.
            Graphics mapGraphics = Graphics.FromImage(helpBitmap);
            // Smooths the 4-pixel lines, which run at many angles.
            mapGraphics.SmoothingMode = SmoothingMode.AntiAlias;

            // The same font as the form's Font, and the one drawLabel uses both to measure and to
            // draw text.
            Font drawFont = new Font("Segoe UI", 18, FontStyle.Bold);
            // Fills assigned labels and matches the orange pen in drawLine.
            SolidBrush drawBrush = new SolidBrush(Color.Orange);
            // Fills "Not Assigned" labels and matches the LightSeaGreen pen in drawLine.
            SolidBrush drawBrushUnAssigned = new SolidBrush(Color.LightSeaGreen);
            StringFormat drawFormat = new StringFormat();

            // Each drawLabel call sets this for the drawLine call that follows it, so that pair
            // must stay in order.
            bool isAssigned = false; 

            // LeftTrigger
            Rectangle rect = drawLabel(ref isAssigned, mapGraphics, m_HelpTable.TriggerLeft_Str, drawFont, drawBrush, drawBrushUnAssigned, 180, 208, drawFormat);
            // The first point is the control on the picture, at the same spot as the hidden
            // Trigger_Left_Point panel. The second is the label corner nearest it. For example, a
            // 200x32 label at (180,208) gives rect 180..380 by 208..242, so the line ends at
            // (378,240).
            drawLine(isAssigned, mapGraphics, 510, 243, rect.Right - 2, rect.Bottom - 2);

            // RightTrigger
            rect = drawLabel(ref isAssigned, mapGraphics, m_HelpTable.TriggerRight_Str, drawFont, drawBrush, drawBrushUnAssigned, 1217, 48, drawFormat);
            // The label is to the right of and above its control, so the line meets its
            // bottom-left corner. With a measured height of 32, rect spans 48..82, and the line
            // runs from (1191,106) to (1219,80).
            drawLine(isAssigned, mapGraphics, 1191, 106, rect.Left + 2, rect.Bottom - 2);

            // RightBumper
            rect = drawLabel(ref isAssigned, mapGraphics, m_HelpTable.BumperRight_Str, drawFont, drawBrush, drawBrushUnAssigned, 1413, 164, drawFormat);
            drawLine(isAssigned, mapGraphics, 1346, 194, rect.Left + 2, rect.Bottom - 2);

            // Back
            rect = drawLabel(ref isAssigned, mapGraphics, m_HelpTable.ButtonBack_Str, drawFont, drawBrush, drawBrushUnAssigned, 531, 119, drawFormat);
            // The Back label sits up and to the left of its control at (835,532), so the line
            // reaches its bottom-right corner.
            drawLine(isAssigned, mapGraphics, 835, 532, rect.Right - 2, rect.Bottom - 2);

            // Start
            rect = drawLabel(ref isAssigned, mapGraphics, m_HelpTable.ButtonStart_Str, drawFont, drawBrush, drawBrushUnAssigned, 905, 7, drawFormat);
            // The Start label is at the top edge, so the line runs a long way up from (1083,472)
            // to its bottom-left corner.
            drawLine(isAssigned, mapGraphics, 1083, 472, rect.Left + 2, rect.Bottom - 2);

            // Y
            rect = drawLabel(ref isAssigned, mapGraphics, m_HelpTable.ButtonY_Str, drawFont, drawBrush, drawBrushUnAssigned, 1500, 280, drawFormat);
            drawLine(isAssigned, mapGraphics, 1331, 318, rect.Left + 2, rect.Bottom - 2);

            // B
            rect = drawLabel(ref isAssigned, mapGraphics, m_HelpTable.ButtonB_Str, drawFont, drawBrush, drawBrushUnAssigned, 1578, 396, drawFormat);
            // Labels that sit below or level with their control join at the top corner instead of
            // the bottom one.
            drawLine(isAssigned, mapGraphics, 1419, 396, rect.Left + 2, rect.Top + 2);

            // X
            rect = drawLabel(ref isAssigned, mapGraphics, m_HelpTable.ButtonX_Str, drawFont, drawBrush, drawBrushUnAssigned, 1545, 512, drawFormat);
            // The X label lies below and to the right of its control, so the line meets its
            // top-left corner.
            drawLine(isAssigned, mapGraphics, 1249, 434, rect.Left + 2, rect.Top + 2);

            // A
            rect = drawLabel(ref isAssigned, mapGraphics, m_HelpTable.ButtonA_Str, drawFont, drawBrush, drawBrushUnAssigned, 1530, 628, drawFormat);
            drawLine(isAssigned, mapGraphics, 1322, 512, rect.Left + 2, rect.Top + 2);

            // Stick Right
            rect = drawLabel(ref isAssigned, mapGraphics, m_HelpTable.StickRight_Str, drawFont, drawBrush, drawBrushUnAssigned, 1461, 744, drawFormat);
            drawLine(isAssigned, mapGraphics, 1226, 683, rect.Left + 2, rect.Top + 2);

            // Stick Right Button
            rect = drawLabel(ref isAssigned, mapGraphics, m_HelpTable.StickRightButton_Str, drawFont, drawBrush, drawBrushUnAssigned, 1168, 804, drawFormat);
            // The control point is only 4 pixels left of the label's x of 1168, so this line runs
            // almost straight down.
            drawLine(isAssigned, mapGraphics, 1164, 683, rect.Left + 2, rect.Top + 2);

            // Left Bumper
            rect = drawLabel(ref isAssigned, mapGraphics, m_HelpTable.BumperLeft_Str, drawFont, drawBrush, drawBrushUnAssigned, 117, 335, drawFormat);
            drawLine(isAssigned, mapGraphics, 464, 396, rect.Right - 2, rect.Bottom - 2);

            //Stick left button
            rect = drawLabel(ref isAssigned, mapGraphics, m_HelpTable.StickLeftButton_Str, drawFont, drawBrush, drawBrushUnAssigned, 58, 443, drawFormat);
            drawLine(isAssigned, mapGraphics, 626, 648, rect.Right - 2, rect.Bottom - 2);

            //Stick left
            rect = drawLabel(ref isAssigned, mapGraphics, m_HelpTable.StickLeft_Str, drawFont, drawBrush, drawBrushUnAssigned, 33, 551, drawFormat);
            // The line runs from the control at (549,662) back to the bottom-right corner of the
            // label at (33,551).
            drawLine(isAssigned, mapGraphics, 549, 662, rect.Right - 2, rect.Bottom - 2);

            //DPAD
            rect = drawLabel(ref isAssigned, mapGraphics, m_HelpTable.DPad_Str, drawFont, drawBrush, drawBrushUnAssigned, 42, 794, drawFormat);
            // The D-pad label is left of and below its control, so the line meets its top-right
            // corner.
            drawLine(isAssigned, mapGraphics, 818, 744, rect.Right - 2, rect.Top + 2);

            // App Name 
            rect = drawLabel(ref isAssigned, mapGraphics, m_HelpTable.AppName, drawFont, null, null, 800, 1000, drawFormat);

            // Coordinates are in bitmap pixels. Stretching the finished image to the primary
            // screen keeps labels and lines lined up at any resolution.
            g.DrawImage(helpBitmap, 0, 0, Screen.PrimaryScreen.Bounds.Size.Width, Screen.PrimaryScreen.Bounds.Size.Height);

            // Runs only after DrawImage, because helpBitmap must outlive that call. Each object
            // created at the top of the method is released here.
            drawFont.Dispose();
            drawBrush.Dispose();
            drawBrushUnAssigned.Dispose();
            drawFormat.Dispose();
            mapGraphics.Dispose();
            helpBitmap.Dispose();
            g.Dispose();

            // The form starts with zero opacity and becomes visible only once the first picture is
            // painted.
            if (Opacity == 0)
            {
                Opacity = 100;
            }
        }

        /// <summary>
        /// Returns the filled rectangle. isAssigned becomes false for "Not Assigned" and true for a
        /// normal label. With a null assignedBrush (the app name) the fill is Firebrick and isAssigned
        /// is left as it was.
        /// </summary>
        private Rectangle drawLabel(ref bool isAssigned, Graphics imageGraphics, string drawString, 
                                    Font drawFont, SolidBrush assignedBrush, SolidBrush unassignedBrush, 
                                    int x, int y, StringFormat drawFormat)
        {
            // Measuring with the same font as DrawText makes rect fit the text. The +2 on the next
            // line adds a strip of fill below it, for example a 32-pixel-high text gives a
            // 34-pixel rect.
            var size = TextRenderer.MeasureText(drawString, drawFont);
            Rectangle rect = new Rectangle(x, y, size.Width, size.Height + 2);

            // Exact, case-sensitive match with the default string in HelpTable.
            if (drawString == "Not Assigned")
            {
                // unassignedBrush is used only for the exact "Not Assigned" string, whatever brush
                // the caller passed as assigned.
                imageGraphics.FillRectangle(unassignedBrush, rect);
                isAssigned = false;
            }
            else
            {
                // In the shown calls only the app name passes null. isAssigned keeps whatever
                // value the previous label left in it.
                if (assignedBrush == null)
                {
                    // A local brush is made and disposed on the spot, so the caller owns no extra
                    // brush.
                    SolidBrush newBrush = new SolidBrush(Color.Firebrick);
                    imageGraphics.FillRectangle(newBrush, rect);
                    newBrush.Dispose();
                }
                else
                {
                    imageGraphics.FillRectangle(assignedBrush, rect);
                    // Set only on this path, so a later drawLine uses orange.
                    isAssigned = true;
                }
            }

            // The text box is the measured size, so the extra 2 pixels of rect show only the fill
            // colour.
            TextRenderer.DrawText(imageGraphics, drawString, drawFont, new Rectangle(new Point(x, y), size), Color.Black);    
            
            // Callers use this rect's corners, offset 2 pixels inward, as the end point of the
            // following line.
            return rect;
        }


        /// <summary>
        /// The 4-pixel line takes the same colour as its label's fill: orange when assigned,
        /// LightSeaGreen when not.
        /// </summary>
        private void drawLine(bool isAssigned, Graphics imageGraphics, int x1, int y1, int x2, int y2)
        {
            // The flag comes from the drawLabel call just before. Calling drawLine out of that
            // order would use the previous label's state.
            if (isAssigned)
            {
                // A pen is created and disposed on each call, so nothing is kept between lines.
                Pen newPen = new Pen(Color.Orange, 4);
                imageGraphics.DrawLine(newPen, x1, y1, x2, y2 );
                newPen.Dispose();
            }
            else
            {
                Pen newPen = new Pen(Color.LightSeaGreen, 4);
                imageGraphics.DrawLine(newPen, x1, y1, x2, y2 );
                newPen.Dispose();
            }           
        }

        /// <summary>
        /// The form is borderless and hidden from the taskbar, so in the code shown a click is its
        /// only input.
        /// </summary>
        private void HelpForm_Click(object sender, EventArgs e)
        {
            // Any click on the overlay goes to Simulator.openHelp.
            Simulator.openHelp();
        }

        protected override void Dispose(bool disposing)
        {
            // When disposing is false, managed objects such as components are not touched.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Form disposes the child labels and panels that were added to Controls.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The labels and panels are hidden. Their locations repeat the coordinates used in
        /// HelpForm_Paint.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.Trigger_Left = new System.Windows.Forms.Label();
            this.Back = new System.Windows.Forms.Label();
            this.Start = new System.Windows.Forms.Label();
            this.Bumper_left = new System.Windows.Forms.Label();
            this.Bumper_Right = new System.Windows.Forms.Label();
            this.Stick_Left = new System.Windows.Forms.Label();
            this.Y = new System.Windows.Forms.Label();
            this.B = new System.Windows.Forms.Label();
            this.X = new System.Windows.Forms.Label();
            this.A = new System.Windows.Forms.Label();
            this.Stick_Right = new System.Windows.Forms.Label();
            this.Stick_Right_Btn = new System.Windows.Forms.Label();
            this.D_Pad = new System.Windows.Forms.Label();
            this.StickLeft_Btn = new System.Windows.Forms.Label();
            this.Trigger_Left_Point = new System.Windows.Forms.Panel();
            this.Back_Point = new System.Windows.Forms.Panel();
            this.Start_point = new System.Windows.Forms.Panel();
            this.X_Point = new System.Windows.Forms.Panel();
            this.Y_Point = new System.Windows.Forms.Panel();
            this.B_Point = new System.Windows.Forms.Panel();
            this.A_Point = new System.Windows.Forms.Panel();
            this.StickRightBtn_Point = new System.Windows.Forms.Panel();
            this.StickRight_Point = new System.Windows.Forms.Panel();
            this.Dpad_Point = new System.Windows.Forms.Panel();
            this.StickLeftBitton_Point = new System.Windows.Forms.Panel();
            this.StickLeft_Point = new System.Windows.Forms.Panel();
            this.BumperLeft_Point = new System.Windows.Forms.Panel();
            this.BumperRight_Point = new System.Windows.Forms.Panel();
            this.TriggherRight_Point = new System.Windows.Forms.Panel();
            this.Triggert_Right = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Trigger_Left
            // 
            this.Trigger_Left.BackColor = System.Drawing.Color.Orange;
            this.Trigger_Left.Location = new System.Drawing.Point(180, 208);
            this.Trigger_Left.Name = "Trigger_Left";
            this.Trigger_Left.Size = new System.Drawing.Size(206, 35);
            this.Trigger_Left.TabIndex = 0;
            this.Trigger_Left.Text = "Trigger_Left";
            this.Trigger_Left.Visible = false;
            // 
            // Back
            // 
            this.Back.BackColor = System.Drawing.Color.Orange;
            this.Back.Location = new System.Drawing.Point(531, 119);
            this.Back.Name = "Back";
            this.Back.Size = new System.Drawing.Size(206, 35);
            this.Back.TabIndex = 1;
            this.Back.Text = "Back";
            this.Back.Visible = false;
            // 
            // Start
            // 
            this.Start.BackColor = System.Drawing.Color.Orange;
            this.Start.Location = new System.Drawing.Point(905, 7);
            this.Start.Name = "Start";
            this.Start.Size = new System.Drawing.Size(206, 35);
            this.Start.TabIndex = 2;
            this.Start.Text = "Start";
            this.Start.Visible = false;
            // 
            // Bumper_left
            // 
            this.Bumper_left.BackColor = System.Drawing.Color.Orange;
            this.Bumper_left.Location = new System.Drawing.Point(117, 335);
            this.Bumper_left.Name = "Bumper_left";
            this.Bumper_left.Size = new System.Drawing.Size(206, 35);
            this.Bumper_left.TabIndex = 4;
            this.Bumper_left.Text = "Bumper_left";
            this.Bumper_left.Visible = false;
            // 
            // Bumper_Right
            // 
            this.Bumper_Right.BackColor = System.Drawing.Color.Orange;
            this.Bumper_Right.Location = new System.Drawing.Point(1413, 164);
            this.Bumper_Right.Name = "Bumper_Right";
            this.Bumper_Right.Size = new System.Drawing.Size(206, 35);
            this.Bumper_Right.TabIndex = 5;
            this.Bumper_Right.Text = "Bumper_Right";
            this.Bumper_Right.Visible = false;
            // 
            // Stick_Left
            // 
            this.Stick_Left.BackColor = System.Drawing.Color.Orange;
            this.Stick_Left.Location = new System.Drawing.Point(33, 551);
            this.Stick_Left.Name = "Stick_Left";
            this.Stick_Left.Size = new System.Drawing.Size(206, 35);
            this.Stick_Left.TabIndex = 6;
            this.Stick_Left.Text = "Stick_Left";
            this.Stick_Left.Visible = false;
            // 
            // Y
            // 
            this.Y.BackColor = System.Drawing.Color.Orange;
            this.Y.Location = new System.Drawing.Point(1500, 280);
            this.Y.Name = "Y";
            this.Y.Size = new System.Drawing.Size(206, 35);
            this.Y.TabIndex = 7;
            this.Y.Text = "Y";
            this.Y.Visible = false;
            // 
            // B
            // 
            this.B.BackColor = System.Drawing.Color.Orange;
            this.B.Location = new System.Drawing.Point(1578, 396);
            this.B.Name = "B";
            this.B.Size = new System.Drawing.Size(206, 35);
            this.B.TabIndex = 8;
            this.B.Text = "B";
            this.B.Visible = false;
            // 
            // X
            // 
            this.X.BackColor = System.Drawing.Color.Orange;
            this.X.Location = new System.Drawing.Point(1545, 512);
            this.X.Name = "X";
            this.X.Size = new System.Drawing.Size(206, 35);
            this.X.TabIndex = 9;
            this.X.Text = "X";
            this.X.Visible = false;
            // 
            // A
            // 
            this.A.BackColor = System.Drawing.Color.Orange;
            this.A.Location = new System.Drawing.Point(1530, 628);
            this.A.Name = "A";
            this.A.Size = new System.Drawing.Size(206, 35);
            this.A.TabIndex = 10;
            this.A.Text = "A";
            this.A.Visible = false;
            // 
            // Stick_Right
            // 
            this.Stick_Right.BackColor = System.Drawing.Color.Orange;
            this.Stick_Right.Location = new System.Drawing.Point(1461, 744);
            this.Stick_Right.Name = "Stick_Right";
            this.Stick_Right.Size = new System.Drawing.Size(206, 35);
            this.Stick_Right.TabIndex = 11;
            this.Stick_Right.Text = "Stick_Right";
            this.Stick_Right.Visible = false;
            // 
            // Stick_Right_Btn
            // 
            this.Stick_Right_Btn.BackColor = System.Drawing.Color.Orange;
            this.Stick_Right_Btn.Location = new System.Drawing.Point(1168, 804);
            this.Stick_Right_Btn.Name = "Stick_Right_Btn";
            this.Stick_Right_Btn.Size = new System.Drawing.Size(206, 35);
            this.Stick_Right_Btn.TabIndex = 12;
            this.Stick_Right_Btn.Text = "Stick_Right_Btn";
            this.Stick_Right_Btn.Visible = false;
            // 
            // D_Pad
            // 
            this.D_Pad.BackColor = System.Drawing.Color.Orange;
            this.D_Pad.Location = new System.Drawing.Point(42, 794);
            this.D_Pad.Name = "D_Pad";
            this.D_Pad.Size = new System.Drawing.Size(206, 35);
            this.D_Pad.TabIndex = 13;
            this.D_Pad.Text = "D_Pad";
            this.D_Pad.Visible = false;
            // 
            // StickLeft_Btn
            // 
            this.StickLeft_Btn.BackColor = System.Drawing.Color.Orange;
            this.StickLeft_Btn.Location = new System.Drawing.Point(58, 443);
            this.StickLeft_Btn.Name = "StickLeft_Btn";
            this.StickLeft_Btn.Size = new System.Drawing.Size(206, 35);
            this.StickLeft_Btn.TabIndex = 14;
            this.StickLeft_Btn.Text = "StickLeft_Btn";
            this.StickLeft_Btn.Visible = false;
            // 
            // Trigger_Left_Point
            // 
            this.Trigger_Left_Point.BackColor = System.Drawing.Color.DarkRed;
            this.Trigger_Left_Point.Location = new System.Drawing.Point(510, 243);
            this.Trigger_Left_Point.Name = "Trigger_Left_Point";
            this.Trigger_Left_Point.Size = new System.Drawing.Size(14, 15);
            this.Trigger_Left_Point.TabIndex = 15;
            this.Trigger_Left_Point.Visible = false;
            // 
            // Back_Point
            // 
            this.Back_Point.BackColor = System.Drawing.Color.DarkRed;
            this.Back_Point.Location = new System.Drawing.Point(835, 532);
            this.Back_Point.Name = "Back_Point";
            this.Back_Point.Size = new System.Drawing.Size(14, 15);
            this.Back_Point.TabIndex = 16;
            this.Back_Point.Visible = false;
            // 
            // Start_point
            // 
            this.Start_point.BackColor = System.Drawing.Color.DarkRed;
            this.Start_point.Location = new System.Drawing.Point(1083, 472);
            this.Start_point.Name = "Start_point";
            this.Start_point.Size = new System.Drawing.Size(14, 15);
            this.Start_point.TabIndex = 17;
            this.Start_point.Visible = false;
            // 
            // X_Point
            // 
            this.X_Point.BackColor = System.Drawing.Color.DarkRed;
            this.X_Point.Location = new System.Drawing.Point(1249, 434);
            this.X_Point.Name = "X_Point";
            this.X_Point.Size = new System.Drawing.Size(14, 15);
            this.X_Point.TabIndex = 18;
            this.X_Point.Visible = false;
            // 
            // Y_Point
            // 
            this.Y_Point.BackColor = System.Drawing.Color.DarkRed;
            this.Y_Point.Location = new System.Drawing.Point(1331, 318);
            this.Y_Point.Name = "Y_Point";
            this.Y_Point.Size = new System.Drawing.Size(14, 15);
            this.Y_Point.TabIndex = 19;
            this.Y_Point.Visible = false;
            // 
            // B_Point
            // 
            this.B_Point.BackColor = System.Drawing.Color.DarkRed;
            this.B_Point.Location = new System.Drawing.Point(1419, 396);
            this.B_Point.Name = "B_Point";
            this.B_Point.Size = new System.Drawing.Size(14, 15);
            this.B_Point.TabIndex = 20;
            this.B_Point.Visible = false;
            // 
            // A_Point
            // 
            this.A_Point.BackColor = System.Drawing.Color.DarkRed;
            this.A_Point.Location = new System.Drawing.Point(1322, 512);
            this.A_Point.Name = "A_Point";
            this.A_Point.Size = new System.Drawing.Size(14, 15);
            this.A_Point.TabIndex = 21;
            this.A_Point.Visible = false;
            // 
            // StickRightBtn_Point
            // 
            this.StickRightBtn_Point.BackColor = System.Drawing.Color.DarkRed;
            this.StickRightBtn_Point.Location = new System.Drawing.Point(1164, 683);
            this.StickRightBtn_Point.Name = "StickRightBtn_Point";
            this.StickRightBtn_Point.Size = new System.Drawing.Size(14, 15);
            this.StickRightBtn_Point.TabIndex = 22;
            this.StickRightBtn_Point.Visible = false;
            // 
            // StickRight_Point
            // 
            this.StickRight_Point.BackColor = System.Drawing.Color.DarkRed;
            this.StickRight_Point.Location = new System.Drawing.Point(1226, 683);
            this.StickRight_Point.Name = "StickRight_Point";
            this.StickRight_Point.Size = new System.Drawing.Size(14, 15);
            this.StickRight_Point.TabIndex = 23;
            this.StickRight_Point.Visible = false;
            // 
            // Dpad_Point
            // 
            this.Dpad_Point.BackColor = System.Drawing.Color.DarkRed;
            this.Dpad_Point.Location = new System.Drawing.Point(818, 744);
            this.Dpad_Point.Name = "Dpad_Point";
            this.Dpad_Point.Size = new System.Drawing.Size(14, 15);
            this.Dpad_Point.TabIndex = 24;
            this.Dpad_Point.Visible = false;
            // 
            // StickLeftBitton_Point
            // 
            this.StickLeftBitton_Point.BackColor = System.Drawing.Color.DarkRed;
            this.StickLeftBitton_Point.Location = new System.Drawing.Point(626, 648);
            this.StickLeftBitton_Point.Name = "StickLeftBitton_Point";
            this.StickLeftBitton_Point.Size = new System.Drawing.Size(14, 15);
            this.StickLeftBitton_Point.TabIndex = 25;
            this.StickLeftBitton_Point.Visible = false;
            // 
            // StickLeft_Point
            // 
            this.StickLeft_Point.BackColor = System.Drawing.Color.DarkRed;
            this.StickLeft_Point.Location = new System.Drawing.Point(549, 662);
            this.StickLeft_Point.Name = "StickLeft_Point";
            this.StickLeft_Point.Size = new System.Drawing.Size(14, 15);
            this.StickLeft_Point.TabIndex = 26;
            this.StickLeft_Point.Visible = false;
            // 
            // BumperLeft_Point
            // 
            this.BumperLeft_Point.BackColor = System.Drawing.Color.DarkRed;
            this.BumperLeft_Point.Location = new System.Drawing.Point(464, 396);
            this.BumperLeft_Point.Name = "BumperLeft_Point";
            this.BumperLeft_Point.Size = new System.Drawing.Size(14, 15);
            this.BumperLeft_Point.TabIndex = 27;
            this.BumperLeft_Point.Visible = false;
            // 
            // BumperRight_Point
            // 
            this.BumperRight_Point.BackColor = System.Drawing.Color.DarkRed;
            this.BumperRight_Point.Location = new System.Drawing.Point(1346, 194);
            this.BumperRight_Point.Name = "BumperRight_Point";
            this.BumperRight_Point.Size = new System.Drawing.Size(14, 15);
            this.BumperRight_Point.TabIndex = 28;
            this.BumperRight_Point.Visible = false;
            // 
            // TriggherRight_Point
            // 
            this.TriggherRight_Point.BackColor = System.Drawing.Color.DarkRed;
            this.TriggherRight_Point.Location = new System.Drawing.Point(1191, 106);
            this.TriggherRight_Point.Name = "TriggherRight_Point";
            this.TriggherRight_Point.Size = new System.Drawing.Size(14, 15);
            this.TriggherRight_Point.TabIndex = 29;
            this.TriggherRight_Point.Visible = false;
            // 
            // Triggert_Right
            // 
            this.Triggert_Right.BackColor = System.Drawing.Color.Orange;
            this.Triggert_Right.Location = new System.Drawing.Point(1195, 48);
            this.Triggert_Right.Name = "Triggert_Right";
            this.Triggert_Right.Size = new System.Drawing.Size(206, 35);
            this.Triggert_Right.TabIndex = 3;
            this.Triggert_Right.Text = "Triggert_Right";
            this.Triggert_Right.Visible = false;
            // 
            // HelpForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(1916, 1053);
            this.Controls.Add(this.TriggherRight_Point);
            this.Controls.Add(this.BumperRight_Point);
            this.Controls.Add(this.BumperLeft_Point);
            this.Controls.Add(this.StickLeft_Point);
            this.Controls.Add(this.StickLeftBitton_Point);
            this.Controls.Add(this.Dpad_Point);
            this.Controls.Add(this.StickRight_Point);
            this.Controls.Add(this.StickRightBtn_Point);
            this.Controls.Add(this.A_Point);
            this.Controls.Add(this.B_Point);
            this.Controls.Add(this.Y_Point);
            this.Controls.Add(this.X_Point);
            this.Controls.Add(this.Start_point);
            this.Controls.Add(this.Back_Point);
            this.Controls.Add(this.Trigger_Left_Point);
            this.Controls.Add(this.StickLeft_Btn);
            this.Controls.Add(this.D_Pad);
            this.Controls.Add(this.Stick_Right_Btn);
            this.Controls.Add(this.Stick_Right);
            this.Controls.Add(this.A);
            this.Controls.Add(this.X);
            this.Controls.Add(this.B);
            this.Controls.Add(this.Y);
            this.Controls.Add(this.Stick_Left);
            this.Controls.Add(this.Bumper_Right);
            this.Controls.Add(this.Bumper_left);
            this.Controls.Add(this.Triggert_Right);
            this.Controls.Add(this.Start);
            this.Controls.Add(this.Back);
            this.Controls.Add(this.Trigger_Left);
            this.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "HelpForm";
            this.Opacity = 0D;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Help";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Click += new System.EventHandler(this.HelpForm_Click);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.HelpForm_Paint);
            this.ResumeLayout(false);

        }
    }
}
