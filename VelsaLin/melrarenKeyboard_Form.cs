using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Timers;
using System.Globalization;

namespace VelsaLin
{
    public partial class melrarenKeyboard_Form : Form
    {
        #region Declarations
        #region ImportedDLLFunctions
        [DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        private static extern IntPtr CreateRoundRectRgn
        (
            int nLeftRect,     // Left
            int nTopRect,      // Top
            int nRightRect,    // Right
            int nBottomRect,   // Bottom
            int nWidthEllipse, // Ellipse Width
            int nHeightEllipse // Ellipse Height
        );
        [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        private static extern Boolean DeleteObject(IntPtr hObject);
        [DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
        private static extern IntPtr GetForegroundWindow();
        [DllImport("user32.dll", EntryPoint = "GetWindowThreadProcessId")]
        private static extern uint GetWindowThreadProcessId(IntPtr Hwnd, IntPtr processId);
        [DllImport("user32.dll", EntryPoint = "GetKeyboardLayout")]
        private static extern IntPtr GetKeyboardLayout(uint thread);
        public event EventHandler kbdClosing;
        #endregion ImportedDLLFunctions
        public static bool isRunning = false;
        public static bool remoteClosing = false;
        private static volatile string Lang = "EN";
        private volatile string Prev_Lang = "EN";
        private System.Drawing.Rectangle JOY_RECT = new System.Drawing.Rectangle(580, 100, 250, 250);
        private System.Drawing.Rectangle BUMPER_RECT = new System.Drawing.Rectangle(655, 40, 100, 40);
        private int buffer_width = 850, buffer_height = 370;
        private enum LastDirection { LEFT, RIGHT };
        private System.Drawing.Color[] selectionColors = { Color.Gray, Color.Blue, Color.DarkOrange, Color.Red, Color.DarkGreen };
        private int[] selections = { 6, 5, 5, 5, 5 };
        private int[] amounts = { 12, 11, 10, 9, 11 };
        private string[] selectionTexts = new string[5];
        private Keys[] selectionKeys = new Keys[5];
        private string[] EN_Bar1_Upper = { "~", "!", "@", "#", "$", "%", "Del", "^", "&&", "*", "(", ")" };
        private string[] EN_Bar1_Lower = { "`", "1", "2", "3", "4", "5", "Del", "6", "7", "8", "9", "0" };
        private string[] RU_Bar1_Upper = { "Ё", "!", Convert.ToString('"'), "№", ";", "%", "Del", ":", "?", "*", "(", ")" };
        private string[] RU_Bar1_Lower = { "ё", "1", "2", "3", "4", "5", "Del", "6", "7", "8", "9", "0" };
        private string[] RU_Bar1_Caps = { "Ё", "1", "2", "3", "4", "5", "Del", "6", "7", "8", "9", "0" };
        private string[] RU_Bar1_CapsShift = { "ё", "!", Convert.ToString('"'), "№", ";", "%", "Del", ":", "?", "*", "(", ")" };

        private Keys[] Bar1_Keys = { Keys.Oemtilde, Keys.D1, Keys.D2, Keys.D3, Keys.D4, Keys.D5, Keys.Delete, Keys.D6, Keys.D7, Keys.D8, Keys.D9, Keys.D0 };

        private string[] EN_Bar2_Upper = { "Q", "W", "E", "R", "T", "Enter", "Y", "U", "I", "O", "P" };
        private string[] EN_Bar2_Lower = { "q", "w", "e", "r", "t", "Enter", "y", "u", "i", "o", "p" };
        private string[] RU_Bar2_Upper = { "Й", "Ц", "У", "К", "Е", "Enter", "Н", "Г", "Ш", "Щ", "З" };
        private string[] RU_Bar2_Lower = { "й", "ц", "у", "к", "е", "Enter", "н", "г", "ш", "щ", "з" };
        private Keys[] Bar2_Keys = { Keys.Q, Keys.W, Keys.E, Keys.R, Keys.T, Keys.Return, Keys.Y, Keys.U, Keys.I, Keys.O, Keys.P };

        private string[] EN_Bar3_Upper = { "A", "S", "D", "F", "G", "Space", "H", "J", "K", "L" };
        private string[] EN_Bar3_Lower = { "a", "s", "d", "f", "g", "Space", "h", "j", "k", "l" };
        private string[] RU_Bar3_Upper = { "Ф", "Ы", "В", "А", "П", "Space", "Р", "О", "Л", "Д" };
        private string[] RU_Bar3_Lower = { "ф", "ы", "в", "а", "п", "Space", "р", "о", "л", "д" };
        private Keys[] Bar3_Keys = { Keys.A, Keys.S, Keys.D, Keys.F, Keys.G, Keys.Space, Keys.H, Keys.J, Keys.K, Keys.L };

        private string[] EN_Bar4_Upper = { "Z", "X", "C", "V", "B", "End", "N", "M", "Tab" };
        private string[] EN_Bar4_Lower = { "z", "x", "c", "v", "b", "End", "n", "m", "Tab" };
        private string[] RU_Bar4_Upper = { "Я", "Ч", "С", "М", "И", "End", "Т", "Ь", "Tab" };
        private string[] RU_Bar4_Lower = { "я", "ч", "с", "м", "и", "End", "т", "ь", "Tab" };
        private Keys[] Bar4_Keys = { Keys.Z, Keys.X, Keys.C, Keys.V, Keys.B, Keys.End, Keys.N, Keys.M, Keys.Tab };

        private string[] EN_Bar5_Upper = { "_", "+", "{", "}", "|", "Back", ":", Convert.ToString('"'), "<", ">", "?" };
        private string[] EN_Bar5_Lower = { "-", "=", "[", "]", "\\", "Back", ";", "'", ",", ".", "/" };
        private string[] RU_Bar5_Upper = { "_", "+", "Х", "Ъ", "/", "Back", "Ж", "Э", "Б", "Ю", "," };
        private string[] RU_Bar5_Lower = { "-", "=", "х", "ъ", "\\", "Back", "ж", "э", "б", "ю", "." };
        private string[] RU_Bar5_Caps = { "-", "=", "Х", "Ъ", "\\", "Back", "Ж", "Э", "Б", "Ю", "." };
        private string[] RU_Bar5_CapsShift = { "_", "+", "х", "ъ", "/", "Back", "ж", "э", "б", "ю", "," };
        private Keys[] Bar5_Keys = { Keys.OemMinus, Keys.Oemplus, Keys.OemOpenBrackets, Keys.OemCloseBrackets, Keys.OemPipe, Keys.Back, Keys.OemSemicolon, Keys.OemQuotes, Keys.Oemcomma, Keys.OemPeriod, Keys.OemQuestion };

        public static int kbd_X, kbd_Y, kbd_W, kbd_H, kbd_Interval;

        public static System.Timers.Timer checkStatesTimer;
        private volatile bool IsShift;
        private volatile bool IsCapsLock;
        private volatile bool Prev_IsShift;
        private volatile bool Prev_IsCapsLock;
        private bool isPressed = false;

        private const int LEFT_POS = 20;
        private const int SYS_KEYS_TOP = 20;

        private const int SP_W = 3;
        private const int SP_H = 13;
        private const int BALL_DIAM = 100;
        private LastDirection lastDirection;
        #endregion Declarations
        #region Support_Functions
        private CultureInfo GetCurrentKeyboardLayout()
        {
            try
            {
                IntPtr foreWindow = GetForegroundWindow();
                uint foreThread = GetWindowThreadProcessId(foreWindow, IntPtr.Zero);
                uint layout = (uint)GetKeyboardLayout(foreThread).ToInt32() & 0xFFFF;
                return new CultureInfo((int)layout);
            }
            catch
            {
                return new CultureInfo(0x0409);
            }
        }

        private void TimerAction()
        {
            Lang = GetCurrentKeyboardLayout().TwoLetterISOLanguageName.ToUpper();
            IsCapsLock = Control.IsKeyLocked(Keys.Capital);
            IsShift = Control.ModifierKeys.HasFlag(Keys.Shift);
            if((Prev_Lang != Lang)||(Prev_IsCapsLock!=IsCapsLock)||(Prev_IsShift!=IsShift))
            {
                Invalidate();
                Prev_Lang = Lang;
                Prev_IsCapsLock = IsCapsLock;
                Prev_IsShift = IsShift;
            }
        }

        private void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            try
            {
                Invoke(new MethodInvoker(TimerAction));
            }
            catch { }
        }

        private System.Drawing.Rectangle drawLabel(System.Drawing.Graphics imageGraphics, System.Drawing.Color textColor, string drawString, System.Drawing.Font drawFont, System.Drawing.SolidBrush bgBrush, int x,int y, System.Drawing.StringFormat drawFormat)
        {
            Size box = TextRenderer.MeasureText(drawString, drawFont);
            Rectangle rectangle = new Rectangle(x,y, box.Width, box.Height);
            imageGraphics.FillRectangle(bgBrush, rectangle);
            TextRenderer.DrawText(imageGraphics, drawString, drawFont, rectangle, textColor);
            return rectangle;
        }

        private void drawLabelOnCircle(System.Drawing.Graphics imageGraphics, System.Drawing.Color textColor, string drawString, System.Drawing.Font drawFont, int x, int y, System.Drawing.StringFormat drawFormat)
        {
            Rectangle rectangle = new Rectangle(x, y, BALL_DIAM, BALL_DIAM);
            TextRenderer.DrawText(imageGraphics, drawString, drawFont, rectangle, textColor);
        }

        private void drawLine(System.Drawing.Graphics imageGraphics, System.Drawing.Color penColor, int x1, int y1, int x2, int y2)
        {
            Pen pen = new Pen(penColor, 4);
            imageGraphics.DrawLine(pen,x1,y1,x2,y2);
        }

        private void melrarenKeyboard_Form_Paint(object sender, PaintEventArgs e)
        {
            Graphics graphics = CreateGraphics();
            Bitmap bitmapBuffer = new Bitmap(buffer_width, buffer_height);
            Graphics imageGraphics = Graphics.FromImage(bitmapBuffer);

            imageGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            imageGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            Font drawFont = new Font("Segoe UI", 20, FontStyle.Bold);
            Font drawFont_v = new Font("Segoe UI", 14, FontStyle.Regular);
            SolidBrush textBrush = new SolidBrush(Color.White);
            SolidBrush bgBrush =  new SolidBrush(Color.BurlyWood);
            SolidBrush grayBrush = new SolidBrush(Color.Gray);
            StringFormat drawFormat = new StringFormat();
            drawFormat.Alignment = StringAlignment.Center;
            drawFormat.LineAlignment = StringAlignment.Center;

            Rectangle rect = drawRoundedLabel(imageGraphics, Color.Black, Lang, drawFont, bgBrush, LEFT_POS, SYS_KEYS_TOP, drawFormat, 6, 6);
            if (IsCapsLock)
            {
                rect = drawRoundedLabel(imageGraphics, Color.Black, "Caps", drawFont, textBrush, rect.Right + 20, SYS_KEYS_TOP, drawFormat, 6, 6);
            }
            else
            {
                rect = drawRoundedLabel(imageGraphics, Color.Black, "Caps", drawFont, bgBrush, rect.Right + 20, SYS_KEYS_TOP, drawFormat, 6, 6);
            }
            if (IsShift)
            {
                rect = drawRoundedLabel(imageGraphics, Color.Black, "Shift", drawFont, textBrush, rect.Right + SP_W, SYS_KEYS_TOP, drawFormat, 6, 6);
            }
            else
            {
                rect = drawRoundedLabel(imageGraphics, Color.Black, "Shift", drawFont, bgBrush, rect.Right + SP_W, SYS_KEYS_TOP, drawFormat, 6, 6);
            }
            if (Lang == "EN")
            {
                if (IsShift)
                {
                    rect = drawBar(1, EN_Bar1_Upper, Bar1_Keys, imageGraphics, Color.Black, drawFont, bgBrush, LEFT_POS, rect.Bottom + 50, drawFormat);
                }
                else
                {
                    rect = drawBar(1, EN_Bar1_Lower, Bar1_Keys, imageGraphics, Color.Black, drawFont, bgBrush, LEFT_POS, rect.Bottom + 50, drawFormat);
                }
                if ((IsShift && !IsCapsLock)||(!IsShift && IsCapsLock))
                {
                    rect = drawBar(2, EN_Bar2_Upper, Bar2_Keys, imageGraphics, Color.Black, drawFont, bgBrush, LEFT_POS, rect.Bottom + SP_H, drawFormat);
                    rect = drawBar(3, EN_Bar3_Upper, Bar3_Keys, imageGraphics, Color.Black, drawFont, bgBrush, LEFT_POS, rect.Bottom + SP_H, drawFormat);
                    rect = drawBar(4, EN_Bar4_Upper, Bar4_Keys, imageGraphics, Color.Black, drawFont, bgBrush, LEFT_POS, rect.Bottom + SP_H, drawFormat);
                }
                else
                {
                    rect = drawBar(2, EN_Bar2_Lower, Bar2_Keys, imageGraphics, Color.Black, drawFont, bgBrush, LEFT_POS, rect.Bottom + SP_H, drawFormat);
                    rect = drawBar(3, EN_Bar3_Lower, Bar3_Keys, imageGraphics, Color.Black, drawFont, bgBrush, LEFT_POS, rect.Bottom + SP_H, drawFormat);
                    rect = drawBar(4, EN_Bar4_Lower, Bar4_Keys, imageGraphics, Color.Black, drawFont, bgBrush, LEFT_POS, rect.Bottom + SP_H, drawFormat);
                }
                if (IsShift)
                {
                    rect = drawBar(5, EN_Bar5_Upper, Bar5_Keys, imageGraphics, Color.Black, drawFont, bgBrush, LEFT_POS, rect.Bottom + SP_H, drawFormat);
                }
                else
                {
                    rect = drawBar(5, EN_Bar5_Lower, Bar5_Keys, imageGraphics, Color.Black, drawFont, bgBrush, LEFT_POS, rect.Bottom + SP_H, drawFormat);
                }
            }
            else if (Lang == "RU")
            {
                if (IsShift)
                {
                    if (!IsCapsLock)
                    {
                        rect = drawBar(1, RU_Bar1_Upper, Bar1_Keys, imageGraphics, Color.Black, drawFont, bgBrush, LEFT_POS, rect.Bottom + 50, drawFormat);
                    }
                    else
                    {
                        rect = drawBar(1, RU_Bar1_CapsShift, Bar1_Keys, imageGraphics, Color.Black, drawFont, bgBrush, LEFT_POS, rect.Bottom + 50, drawFormat);
                    }
                }
                else
                {
                    if(!IsCapsLock)
                    { 
                        rect = drawBar(1, RU_Bar1_Lower, Bar1_Keys, imageGraphics, Color.Black, drawFont, bgBrush, LEFT_POS, rect.Bottom + 50, drawFormat);
                    }
                    else
                    {
                        rect = drawBar(1, RU_Bar1_Caps, Bar1_Keys, imageGraphics, Color.Black, drawFont, bgBrush, LEFT_POS, rect.Bottom + 50, drawFormat);
                    }
                }
                if ((IsShift && !IsCapsLock) || (!IsShift && IsCapsLock))
                {
                    rect = drawBar(2, RU_Bar2_Upper, Bar2_Keys, imageGraphics, Color.Black, drawFont, bgBrush, LEFT_POS, rect.Bottom + SP_H, drawFormat);
                    rect = drawBar(3, RU_Bar3_Upper, Bar3_Keys, imageGraphics, Color.Black, drawFont, bgBrush, LEFT_POS, rect.Bottom + SP_H, drawFormat);
                    rect = drawBar(4, RU_Bar4_Upper, Bar4_Keys, imageGraphics, Color.Black, drawFont, bgBrush, LEFT_POS, rect.Bottom + SP_H, drawFormat);
                }
                else
                {
                    rect = drawBar(2, RU_Bar2_Lower, Bar2_Keys, imageGraphics, Color.Black, drawFont, bgBrush, LEFT_POS, rect.Bottom + SP_H, drawFormat);
                    rect = drawBar(3, RU_Bar3_Lower, Bar3_Keys, imageGraphics, Color.Black, drawFont, bgBrush, LEFT_POS, rect.Bottom + SP_H, drawFormat);
                    rect = drawBar(4, RU_Bar4_Lower, Bar4_Keys, imageGraphics, Color.Black, drawFont, bgBrush, LEFT_POS, rect.Bottom + SP_H, drawFormat);
                }
                if (IsShift)
                {
                    if (!IsCapsLock)
                    {
                        rect = drawBar(5, RU_Bar5_Upper, Bar5_Keys, imageGraphics, Color.Black, drawFont, bgBrush, LEFT_POS, rect.Bottom + SP_H, drawFormat);
                    }
                    else
                    {
                        rect = drawBar(5, RU_Bar5_CapsShift, Bar5_Keys, imageGraphics, Color.Black, drawFont, bgBrush, LEFT_POS, rect.Bottom + SP_H, drawFormat);
                    }
                }
                else
                {
                    if(!IsCapsLock)
                    { 
                        rect = drawBar(5, RU_Bar5_Lower, Bar5_Keys, imageGraphics, Color.Black, drawFont, bgBrush, LEFT_POS, rect.Bottom + SP_H, drawFormat);
                    }
                    else
                    {
                        rect = drawBar(5, RU_Bar5_Caps, Bar5_Keys, imageGraphics, Color.Black, drawFont, bgBrush, LEFT_POS, rect.Bottom + SP_H, drawFormat);
                    }
                }
            }
            else
            {
                TextRenderer.DrawText(imageGraphics, "Unsupported Language", drawFont, new Point(100,150), Color.White);
            }

            //Draw Joystick
            rect = drawEllipse(imageGraphics, Color.Blue, JOY_RECT.Left, JOY_RECT.Top + JOY_RECT.Height / 2 - 50, BALL_DIAM, BALL_DIAM);
            drawLabelOnCircle(imageGraphics, Color.White, selectionTexts[1], drawFont, JOY_RECT.Left, JOY_RECT.Top + JOY_RECT.Height / 2 - 50 - 3, drawFormat);
            rect = drawEllipse(imageGraphics, Color.DarkOrange, JOY_RECT.Left + JOY_RECT.Width / 2 - 50, JOY_RECT.Top, BALL_DIAM, BALL_DIAM);
            drawLabelOnCircle(imageGraphics, Color.White, selectionTexts[2], drawFont, JOY_RECT.Left + JOY_RECT.Width / 2 - 50, JOY_RECT.Top - 3, drawFormat);
            rect = drawEllipse(imageGraphics, Color.Red, JOY_RECT.Right - BALL_DIAM, JOY_RECT.Top + JOY_RECT.Height / 2 - 50, BALL_DIAM, BALL_DIAM);
            drawLabelOnCircle(imageGraphics, Color.White, selectionTexts[3], drawFont, JOY_RECT.Right - BALL_DIAM, JOY_RECT.Top + JOY_RECT.Height / 2 - 50 - 3, drawFormat);
            rect = drawEllipse(imageGraphics, Color.DarkGreen, JOY_RECT.Left + JOY_RECT.Width / 2 - 50, JOY_RECT.Bottom - BALL_DIAM, BALL_DIAM, BALL_DIAM);
            drawLabelOnCircle(imageGraphics, Color.White, selectionTexts[4], drawFont, JOY_RECT.Left + JOY_RECT.Width / 2 - 50, JOY_RECT.Bottom - BALL_DIAM - 3, drawFormat);
            drawBumper(imageGraphics, Color.White, selectionTexts[0], drawFont, grayBrush, BUMPER_RECT, drawFormat, 20, 20);
            e.Graphics.DrawImage(bitmapBuffer, 0, 0, ClientSize.Width, ClientSize.Height);

            drawFont.Dispose();
            drawFont_v.Dispose();
            textBrush.Dispose();
            bgBrush.Dispose();
            grayBrush.Dispose();
            drawFormat.Dispose();
            imageGraphics.Dispose();
            bitmapBuffer.Dispose();
            graphics.Dispose();
            if (Opacity == 0)
            {
                Opacity = 100;
            }
        }

        private Rectangle drawBar(int barIndex, string[] labels, Keys[] keys, System.Drawing.Graphics imageGraphics, System.Drawing.Color textColor, System.Drawing.Font drawFont, System.Drawing.SolidBrush bgBrush, int x, int y, System.Drawing.StringFormat drawFormat)
        {
            int start_x = x, start_y = y;
            Rectangle rect = new Rectangle();
            for (int i = 0; i < labels.Length; i++)
            {
                if ((Lang == "EN")|| (Lang == "RU"))
                {
                    if (selections[barIndex-1] == i)
                    {
                        SolidBrush sb = new SolidBrush(selectionColors[barIndex - 1]);
                        rect = drawRoundedLabel(imageGraphics, Color.White, labels[i], drawFont, sb, x, y, drawFormat, 6, 6);
                        sb.Dispose();
                        selectionTexts[barIndex - 1] = labels[i];
                        selectionKeys[barIndex - 1] = keys[i];
                    }
                    else
                    {
                        rect = drawRoundedLabel(imageGraphics, textColor, labels[i], drawFont, bgBrush, x, y, drawFormat, 6, 6);
                    }
                }
                else
                {
                    rect = drawRoundedLabel(imageGraphics, textColor, labels[i], drawFont, bgBrush, x, y, drawFormat, 6, 6);
                }
                x = x + rect.Width + SP_W;
            }
            return new Rectangle(start_x,start_y,rect.Right - start_x,rect.Height); //Return optimized collecive rectangle
        }

        private void melrarenKeyboard_Form_ResizeEnd(object sender, EventArgs e)
        {
            makeAspectRatio();
            Invalidate();
            kbd_X = Left;
            kbd_Y = Top;
            kbd_W = Width;
            kbd_H = Height;
        }

        private void makeAspectRatio()
        {
            int dy = Height - ClientSize.Height;
            int new_height = ClientSize.Width * buffer_height / buffer_width;
            Height = dy + new_height;
        }

        private System.Drawing.Rectangle drawEllipse(System.Drawing.Graphics imageGraphics, System.Drawing.Color color, int x, int y, int width, int height)
        {
            Rectangle rect = new Rectangle(x, y, width, height);
            SolidBrush sb = new SolidBrush(color);
            imageGraphics.FillEllipse(sb,rect);
            sb.Dispose();
            return rect;
        }

        private void melrarenKeyboard_Form_Resize(object sender, EventArgs e)
        {
            Invalidate();
        }

        private void goNext()
        {
            for (int i = 0; i < selections.Count(); i++)
            {
                if (selections[i] < amounts[i] - 1)
                {
                    selections[i]++;
                }
                else
                {
                    selections[i] = 0;
                }
                Invalidate();
            }
        }

        private void goPrev()
        {
            for (int i = 0; i < selections.Count(); i++)
            {
                if (selections[i] > 0)
                {
                    selections[i]--;
                }
                else
                {
                    selections[i] = amounts[i] - 1;
                }
                Invalidate();
            }
        }

        private Rectangle drawRoundedLabel(Graphics imageGraphics, Color textColor, string drawString, Font drawFont, SolidBrush bgBrush, int x, int y, StringFormat drawFormat, int nWidthEllipse, int nHeightEllipse)
        {
            Size box = TextRenderer.MeasureText(drawString, drawFont);
            Rectangle rectangle = new Rectangle(x, y - 3, box.Width, box.Height);
            IntPtr hTempRgn = CreateRoundRectRgn(x, y, x + box.Width, y + box.Height, nWidthEllipse, nHeightEllipse);
            Region tempRegion = Region.FromHrgn(hTempRgn);
            imageGraphics.FillRegion(bgBrush, tempRegion);
            tempRegion.Dispose();
            DeleteObject(hTempRgn);
            TextRenderer.DrawText(imageGraphics, drawString, drawFont, rectangle, textColor);
            return rectangle;
        }

        private void drawBumper(System.Drawing.Graphics imageGraphics, Color textColor, string drawString, Font drawFont, SolidBrush bgBrush, Rectangle rect, StringFormat drawFormat, int nWidthEllipse, int nHeightEllipse)
        {
            Size box = TextRenderer.MeasureText(drawString, drawFont);

            IntPtr hTempRgn = CreateRoundRectRgn(rect.Left, rect.Top, rect.Right, rect.Bottom, nWidthEllipse, nHeightEllipse);
            Region tempRegion = Region.FromHrgn(hTempRgn);
            imageGraphics.FillRegion(bgBrush, tempRegion);
            tempRegion.Dispose();
            DeleteObject(hTempRgn);

            Rectangle rectangle = new Rectangle(rect.Left, rect.Top - 3, rect.Width, rect.Height);
            TextRenderer.DrawText(imageGraphics, drawString, drawFont, rectangle, textColor);
        }

        private void kbd_Interval_Timer_Tick(object sender, EventArgs e)
        {
            if (lastDirection == LastDirection.RIGHT)
            {
                goNext();
            }
            if (lastDirection == LastDirection.LEFT)
            {
                goPrev();
            }
        }
        #endregion Support_Functions
        #region Public_Functions
        public melrarenKeyboard_Form()
        {
            InitializeComponent();
            DoubleBuffered = true;
            kbd_Interval_Timer.Interval = kbd_Interval;
            makeAspectRatio();
            TimerAction();
            checkStatesTimer = new System.Timers.Timer(300);
            checkStatesTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            checkStatesTimer.Start();
            isRunning = true;
        }

        public void onStickRight()
        {
            if(isPressed == true)
            {
                return;
            }
            goNext();
            isPressed = true;
            kbd_Interval_Timer.Enabled = true;
            lastDirection = LastDirection.RIGHT;
        }

        public void onStickLeft()
        {
            if (isPressed == true)
            {
                return;
            }
            goPrev();
            isPressed = true;
            kbd_Interval_Timer.Enabled = true;
            lastDirection = LastDirection.LEFT;
        }

        public void onStickReleased()
        {
            kbd_Interval_Timer.Enabled = false;
            isPressed = false;
        }

        public Keys onButtonPressed(int index)
        {
            Keys result = selectionKeys[index];
            selections = new int[5] { 6, 5, 5, 5, 5 };
            Invalidate();
            return result;
        }

        public static string getCurrentLang()
        {
            #if DEBUG 
                Console.WriteLine("Current keyboard layout = " + Lang);
            #endif
            return Lang;
        }
        #endregion Public_Functions
        #region FormEvents
        private void melrarenKeyboard_Form_Load(object sender, EventArgs e)
        {
            Left = kbd_X;
            Top = kbd_Y;
            Width = kbd_W;
            Height = kbd_H;
        }

        private void melrarenKeyboard_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((remoteClosing == false)&& (isRunning == true))
            {
                isRunning = false;
                kbdClosing(this, e);
                e.Cancel = true;
            }
            Application.DoEvents();
        }

        private void melrarenKeyboard_Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            isRunning = false;
            remoteClosing = false;
        }
        #endregion FormEvents
    }
}
