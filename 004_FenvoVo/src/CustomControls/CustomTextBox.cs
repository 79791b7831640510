/*
 * A rounded, owner-painted frame around a borderless single-line TextBox that stands in for a text
 * box with a placeholder. The constructor takes its colors and font from ObtaRia.Main.CurrentTheme
 * and wires the inner box's focus, text, key, mouse and font events to private handlers. Those
 * handlers update a focus flag or the inner back color and then invalidate, so DoPaintMe redraws
 * the frame with the matching border and fill. The placeholder is the inner box's real text: it is
 * put in on Leave when the box is empty and taken out on Enter. Text and other outside events are
 * raised again through this control's own events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Common;
using Common.Controls;

namespace FenvoVo.CustomControls
{
    public class CustomTextBox : UserControl, IPainter
    {
        // Fields
        private Container components;
        /// <summary>
        /// Border drawn when the box is neither focused for editing nor disabled.
        /// </summary>
        private Color _borderColor;
        private Color _disabledBorderColor;
        private Color _focusBorderColor;
        /// <summary>
        /// Back color applied to the inner box while the mouse is away; DoPaintMe fills the rounded
        /// area with the inner box's current back color, so changing this shows on screen only
        /// after a hover change.
        /// </summary>
        public Color CustomTextBackColor;
        public Color CustomTextBackColorMouseHover;
        private Color _textForeColor;
        /// <summary>
        /// Fore color used while the inner text equals the placeholder, chosen in
        /// _TextBox_TextChanged.
        /// </summary>
        private Color _defaultTextForeColor;
        private Color _textBoxBackColor;
        /// <summary>
        /// Placeholder text. It is stored as the inner box's actual Text, so Text returns the
        /// placeholder while it is shown.
        /// </summary>
        private string _defaultText;
        /// <summary>
        /// Supplies both the normal and the non-resizable font; NonResizableFont chooses between
        /// them.
        /// </summary>
        private FontMapper _font;
        private bool useNonResizableFont;
        private TextBox innerTextBox;
        /// <summary>
        /// Corner radius passed to DrawingUtils.RoundedRectangle for both the fill and the border;
        /// the constructor sets it to 3.
        /// </summary>
        private int _radius;
        /// <summary>
        /// Set and cleared by the inner box's GotFocus and LostFocus handlers; only DoPaintMe reads
        /// it, to choose the border color.
        /// </summary>
        private bool focused;

        // Methods
        [DllImport("user32.dll")]
        private static extern bool HideCaret(IntPtr hWnd);
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (this.components != null))
                {
                    this.components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            this.components = new Container();
        }

        // Events
        public event EventHandler TextBox_TextChanged;

        public event KeyPressEventHandler TextBox_KeyPress;

        public event KeyEventHandler TextBox_KeyDown;

        public event EventHandler TextBox_TextGotFocus;

        public event EventHandler TextBox_TextLostFocus;

        // Properties
        public Color TextBox_BorderColor
        {
            get
            {
                return this._borderColor;
            }
            set
            {
                this._borderColor = value;
            }
        }

        public Color TextBox_FocusBorderColor
        {
            get
            {
                return this._focusBorderColor;
            }
            set
            {
                this._focusBorderColor = value;
            }
        }

        public Color TextBox_DisabledBorderColor
        {
            get
            {
                return this._disabledBorderColor;
            }
            set
            {
                this._disabledBorderColor = value;
            }
        }

        public Color TextForeColor
        {
            get
            {
                return this._textForeColor;
            }
            set
            {
                this._textForeColor = value;
            }
        }

        public Color TextBoxBackColor
        {
            get
            {
                return this._textBoxBackColor;
            }
            set
            {
                this._textBoxBackColor = value;
            }
        }

        public string DefaultText
        {
            get
            {
                return this._defaultText;
            }
            set
            {
                // Compares against the old placeholder before it is replaced, so a box still
                // showing it is emptied instead of keeping stale text.
                if (this.innerTextBox.Text == this._defaultText)
                {
                    this.innerTextBox.Text = "";
                }
                this._defaultText = value;
                this.Invalidate();
                // Runs the leave logic right away so an empty box shows the new placeholder
                // without waiting for a focus change. A box still holding the old placeholder is
                // emptied first, so it gets the new one.
                this.onLeaving(this, new EventArgs());
            }
        }

        public int MyTabIndex
        {
            get
            {
                return this.TabIndex;
            }
            set
            {
                this.TabIndex = value;
            }
        }

        public Font Font
        {
            get
            {
                return this.innerTextBox.Font;
            }
            set
            {
                this.innerTextBox.Font = value;
            }
        }

        public bool NonResizableFont
        {
            set
            {
                this.useNonResizableFont = value;
                // Assigning the inner Font raises FontChanged, so a single-line box is measured
                // and centered again.
                this.innerTextBox.Font = this.useNonResizableFont ? this._font.NonResizableFont : this._font.Font;
            }
        }

        public bool MyTabStop
        {
            get
            {
                return this.TabStop;
            }
            set
            {
                this.TabStop = value;
            }
        }

        public bool IsRightToLeft
        {
            get
            {
                return (this.RightToLeft == RightToLeft.Yes);
            }
        }

        public char TextPasswordChart
        {
            set
            {
                this.innerTextBox.PasswordChar = value;
            }
        }

        public string Text
        {
            get
            {
                return this.innerTextBox.Text;
            }
            set
            {
                this.innerTextBox.Text = value;
            }
        }

        public TextBox InnerTextBox
        {
            get
            {
                return this.innerTextBox;
            }
        }

        public bool Readonly
        {
            get
            {
                return this.innerTextBox.ReadOnly;
            }
            set
            {
                this.innerTextBox.ReadOnly = value;
            }
        }

        public int Radius
        {
            get
            {
                return this._radius;
            }
            set
            {
                this._radius = value;
            }
        }

        public CustomTextBox()
        {
            this._defaultText = "";
            // All theme values are read once here; a later theme change does not reach an existing
            // box unless its properties are set again.
            this._borderColor = ObtaRia.Main.CurrentTheme.BorderColor;
            this._disabledBorderColor = ObtaRia.Main.CurrentTheme.DisabledBorderColor;
            this._focusBorderColor = ObtaRia.Main.CurrentTheme.FocusBorderColor;
            this._textBoxBackColor = ObtaRia.Main.CurrentTheme.TextBoxBackColor;
            this.CustomTextBackColor = ObtaRia.Main.CurrentTheme.TextBackColor;
            this.CustomTextBackColorMouseHover = ObtaRia.Main.CurrentTheme.TextBackColorMouseHover;
            this.TextForeColor = ObtaRia.Main.CurrentTheme.TextForeColor;
            this._defaultTextForeColor = ObtaRia.Main.CurrentTheme.DefaultTextForeColor;
            this._font = ObtaRia.Main.CurrentTheme.SmallFont;
            this.Radius = 3;
            // Together these flags make the control draw itself in OnPaint, double-buffered and
            // with no separate background erase, which keeps the rounded frame from flickering.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.InitializeComponent();
            // The inner box is created after InitializeComponent and before any handler wiring,
            // because each subscription below needs the instance.
            this.innerTextBox = new ArabicNumTextBox();
            this.innerTextBox.GotFocus += new EventHandler(this._TextBox_GotFocus);
            this.innerTextBox.LostFocus += new EventHandler(this._TextBox_LostFocus);
            this.innerTextBox.TextChanged += new EventHandler(this._TextBox_TextChanged);
            this.innerTextBox.KeyPress += new KeyPressEventHandler(this._TextBox_KeyPress);
            this.innerTextBox.KeyDown += new KeyEventHandler(this._TextBox_KeyDown);
            this.innerTextBox.MouseHover += new EventHandler(this._TextBox_MouseHover);
            this.innerTextBox.MouseLeave += new EventHandler(this._TextBox_MouseLeave);
            this.innerTextBox.Dock = DockStyle.None;
            this.innerTextBox.BorderStyle = BorderStyle.None;
            this.innerTextBox.Multiline = false;
            this.innerTextBox.AutoSize = false;
            // With the inner border removed, the frame painted by DoPaintMe is the only visible
            // edge.
            this.innerTextBox.BackColor = this.CustomTextBackColor;
            this.innerTextBox.ForeColor = this.TextForeColor;
            // useNonResizableFont is still false here, so the normal theme font is chosen.
            this.innerTextBox.Font = this.useNonResizableFont ? this._font.NonResizableFont : this._font.Font;
            // The 2-pixel inset leaves room for the painted border. The four-side anchor keeps
            // that inset as the control resizes, including the change to a height of 24 at the end
            // of the constructor.
            this.innerTextBox.Location = new Point(2, 2);
            this.innerTextBox.Size = new Size(this.Width - 4, this.Height - 4);
            this.innerTextBox.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;
            // FontChanged is subscribed after the first font is assigned, so the initial font does
            // not go through the measure-and-center step; later font changes do.
            this.innerTextBox.FontChanged += new EventHandler(this._TextBox_FontChanged);
            // Enter and Leave are subscribed on this control, not on the inner box, and they swap
            // the placeholder in and out.
            this.Enter += new EventHandler(this.OnEntering);
            this.Leave += new EventHandler(this.onLeaving);
            this.Controls.Add(this.innerTextBox);
            this.Height = 0x18;
        }

        /// <summary>
        /// Multiline boxes keep the height they were given. A single-line box is resized to its
        /// text height and centered vertically: with a control height of 24 and a measured height
        /// of 15, the new top is 24/2 - 15/2 = 12 - 7 = 5.
        /// </summary>
        private void _TextBox_FontChanged(object sender, EventArgs e)
        {
            if (this.innerTextBox.Multiline)
            {
                return;
            }
            this.SetTextActualHeight();
            this.innerTextBox.Location = new Point(this.innerTextBox.Location.X, (this.Height / 2) - (this.innerTextBox.Height / 2));
        }

        /// <summary>
        /// Measures a sample with both an ascender and a descender and rounds up, so the inner box
        /// is just tall enough for one line in its current font.
        /// </summary>
        private void SetTextActualHeight()
        {
            using (Graphics graphics = this.innerTextBox.CreateGraphics())
            {
                SizeF textSize = graphics.MeasureString("Ag", this.innerTextBox.Font);
                this.innerTextBox.Height = (int)Math.Ceiling((double)textSize.Height);
            }
        }

        public int SelectionStart
        {
            get
            {
                return this.innerTextBox.SelectionStart;
            }
            set
            {
                this.innerTextBox.SelectionStart = value;
            }
        }

        public int SelectionLength
        {
            get
            {
                return this.innerTextBox.SelectionLength;
            }
            set
            {
                this.innerTextBox.SelectionLength = value;
            }
        }

        public string SelectedText
        {
            get
            {
                return this.innerTextBox.SelectedText;
            }
            set
            {
                this.innerTextBox.SelectedText = value;
            }
        }

        public bool HideSelection
        {
            get
            {
                return this.innerTextBox.HideSelection;
            }
            set
            {
                this.innerTextBox.HideSelection = value;
            }
        }

        public void SelectAll()
        {
            this.innerTextBox.SelectAll();
        }

        /// <summary>
        /// A read-only box hides its caret when focused, so it does not look editable. The focus
        /// flag and repaint switch the border, and the event is raised again with this control as
        /// sender.
        /// </summary>
        private void _TextBox_GotFocus(object sender, EventArgs e)
        {
            if (this.Readonly)
            {
                try
                {
                    HideCaret(this.InnerTextBox.Handle);
                }
                // Where there is no user32 (Mono), the box keeps its caret.
                catch (EntryPointNotFoundException)
                {
                }
            }
            this.focused = true;
            this.Invalidate();
            if (this.TextBox_TextGotFocus != null)
            {
                this.TextBox_TextGotFocus(this, e);
            }
        }

        /// <summary>
        /// Clears the focus flag so the next paint draws the normal or disabled border.
        /// </summary>
        private void _TextBox_LostFocus(object sender, EventArgs e)
        {
            this.focused = false;
            this.Invalidate();
            if (this.TextBox_TextLostFocus != null)
            {
                this.TextBox_TextLostFocus(this, e);
            }
        }

        /// <summary>
        /// Drawing is not done here; the control and paint args are handed to DrawingUtils.paintMe.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            DrawingUtils.paintMe(this, e);
        }

        /// <summary>
        /// Painting goes in three layers: the whole client area in _textBoxBackColor, then a
        /// rounded area one pixel in from the edge in the inner box's back color, then a 1-pixel
        /// rounded border.
        /// </summary>
        public void DoPaintMe(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics graphics = e.Graphics;
            using (SolidBrush brush = new SolidBrush(this._textBoxBackColor))
            {
                graphics.FillRectangle(brush, this.ClientRectangle);
            }
            // Width and height are reduced by one so the border's right and bottom edges fall
            // inside the client area. On a 100x24 control the border rectangle is (0,0,99,23) and
            // the fill rectangle is (1,1,98,22).
            Rectangle rectangle = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            Rectangle innerRectangle = new Rectangle(rectangle.X + 1, rectangle.Y + 1, rectangle.Width - 1, rectangle.Height - 1);
            using (SolidBrush innerBrush = new SolidBrush(this.innerTextBox.BackColor))
            {
                this.FillRoundedPath(graphics, innerBrush, innerRectangle);
            }
            Color color = this._borderColor;
            // Focus takes priority, but only for an editable box; a focused read-only box gets the
            // normal border, or the disabled one if the box is also disabled.
            if (this.focused && !this.Readonly)
            {
                color = this._focusBorderColor;
            }
            else if (!this.Enabled)
            {
                color = this._disabledBorderColor;
            }
            using (Pen pen = new Pen(color, 1f))
            {
                this.DrawRoundedPath(graphics, pen, rectangle);
            }
        }

        /// <summary>
        /// Anti-aliasing is turned on only for pens wider than 1; DoPaintMe passes a 1-pixel pen,
        /// so the border uses the Graphics' current mode. The previous mode is restored in finally
        /// even if drawing throws.
        /// </summary>
        private void DrawRoundedPath(Graphics g, Pen pen, Rectangle rectangle)
        {
            SmoothingMode smoothingMode = g.SmoothingMode;
            try
            {
                if (pen.Width > 1f)
                {
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                }
                using (GraphicsPath path = DrawingUtils.RoundedRectangle(rectangle, this.Radius, 0))
                {
                    g.DrawPath(pen, path);
                }
            }
            finally
            {
                g.SmoothingMode = smoothingMode;
            }
        }

        private void FillRoundedPath(Graphics g, SolidBrush sldBrush, Rectangle rectangle)
        {
            using (GraphicsPath path = DrawingUtils.RoundedRectangle(rectangle, this.Radius, 0))
            {
                g.FillPath(sldBrush, path);
            }
        }

        /// <summary>
        /// Text equal to the placeholder is drawn in the placeholder color; this includes
        /// user-typed text that happens to match it, and empty text when the placeholder is empty.
        /// </summary>
        private void _TextBox_TextChanged(object sender, EventArgs e)
        {
            this.innerTextBox.ForeColor = (this.innerTextBox.Text == this._defaultText) ? this._defaultTextForeColor : this.TextForeColor;
            if (this.TextBox_TextChanged != null)
            {
                this.TextBox_TextChanged(this, e);
            }
        }

        /// <summary>
        /// KeyPress and KeyDown are forwarded with the inner TextBox as sender, unlike the focus
        /// and text events, which pass this control.
        /// </summary>
        private void _TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this.TextBox_KeyPress != null)
            {
                this.TextBox_KeyPress(sender, e);
            }
        }

        private void _TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.TextBox_KeyDown != null)
            {
                this.TextBox_KeyDown(sender, e);
            }
        }

        /// <summary>
        /// A read-only box keeps its normal back color under the mouse. Invalidate is needed
        /// because the rounded fill painted by this control copies the inner box's back color.
        /// </summary>
        private void _TextBox_MouseHover(object sender, EventArgs e)
        {
            this.innerTextBox.BackColor = this.Readonly ? this.CustomTextBackColor : this.CustomTextBackColorMouseHover;
            this.Invalidate();
        }

        private void _TextBox_MouseLeave(object sender, EventArgs e)
        {
            this.innerTextBox.BackColor = this.CustomTextBackColor;
            this.Invalidate();
        }

        /// <summary>
        /// Runs on this control's Enter and removes the placeholder so the user starts with an
        /// empty box.
        /// </summary>
        public void OnEntering(object sender, EventArgs e)
        {
            if (this.innerTextBox.Text == this._defaultText)
            {
                this.innerTextBox.Text = "";
            }
        }

        /// <summary>
        /// Runs on Leave and is also called by the DefaultText setter; only an empty box gets the
        /// placeholder back, so user text is never overwritten.
        /// </summary>
        public void onLeaving(object sender, EventArgs e)
        {
            if (this.innerTextBox.Text == "")
            {
                this.innerTextBox.Text = this._defaultText;
            }
        }
    }
}
