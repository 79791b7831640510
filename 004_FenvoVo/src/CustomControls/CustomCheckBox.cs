/*
 * A theme-coloured check box that paints itself: a 14 by 14 box, an optional image and the text,
 * laid out left to right or mirrored for right-to-left. The constructor copies every colour, the
 * tick image and the font map from the current theme once, so later theme changes reach an
 * existing instance only through its public colour properties. Mouse enter and leave set a hover
 * flag, and those events plus focus changes and Checked writes call Invalidate so the border and
 * tick are redrawn. DoPaintMe does the layout and text, and calls DrawCheckBox for the box itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ObtaRia;
using Common;
using Common.ServerLogger;

namespace FenvoVo.CustomControls
{
    /// <summary>
    /// The private fields below back plain get and set properties; painting reads them on each
    /// draw, so a change shows at the next repaint.
    /// </summary>
    public class CustomCheckBox : CheckBox, IPainter
    {
        private Container components = null;

        #region Colors

        private Color _backColor;
        private Color _foreColor;

        private Color _CheckBox_OuterBorderColor_Idle;
        private Color _CheckBox_OuterBorderColor_Hover;
        private Color _CheckBox_OuterBorderColor_Disabled;

        private Color _CheckBox_InnerBorderColor_Idle;
        private Color _CheckBox_InnerBorderColor_Hover;
        private Color _CheckBox_InnerBorderColor_Disabled;

        private Color _CheckBox_ForeColor_Idle;
        private Color _CheckBox_ForeColor_Disabled;

        private Color _CheckBox_BackColor_1;
        private Color _CheckBox_BackColor_2;
        private Color _CheckBox_BackColor_Disabled;

        private Image _CheckBoxTick;

        public Color CheckBoxBackColor { get { return _backColor; } set { _backColor = value; } }
        public Color CheckBoxForeColor { get { return _foreColor; } set { _foreColor = value; } }

        public Color CheckBox_OuterBorderColor_Idle { get { return _CheckBox_OuterBorderColor_Idle; } set { _CheckBox_OuterBorderColor_Idle = value; } }
        public Color CheckBox_OuterBorderColor_Hover { get { return _CheckBox_OuterBorderColor_Hover; } set { _CheckBox_OuterBorderColor_Hover = value; } }
        public Color CheckBox_OuterBorderColor_Disabled { get { return _CheckBox_OuterBorderColor_Disabled; } set { _CheckBox_OuterBorderColor_Disabled = value; } }

        public Color CheckBox_InnerBorderColor_Idle { get { return _CheckBox_InnerBorderColor_Idle; } set { _CheckBox_InnerBorderColor_Idle = value; } }
        public Color CheckBox_InnerBorderColor_Hover { get { return _CheckBox_InnerBorderColor_Hover; } set { _CheckBox_InnerBorderColor_Hover = value; } }
        public Color CheckBox_InnerBorderColor_Disabled { get { return _CheckBox_InnerBorderColor_Disabled; } set { _CheckBox_InnerBorderColor_Disabled = value; } }

        public Color CheckBox_ForeColor_Idle { get { return _CheckBox_ForeColor_Idle; } set { _CheckBox_ForeColor_Idle = value; } }
        public Color CheckBox_ForeColor_Disabled { get { return _CheckBox_ForeColor_Disabled; } set { _CheckBox_ForeColor_Disabled = value; } }

        public Color CheckBox_BackColor_1 { get { return _CheckBox_BackColor_1; } set { _CheckBox_BackColor_1 = value; } }
        public Color CheckBox_BackColor_2 { get { return _CheckBox_BackColor_2; } set { _CheckBox_BackColor_2 = value; } }
        public Color CheckBox_BackColor_Disabled { get { return _CheckBox_BackColor_Disabled; } set { _CheckBox_BackColor_Disabled = value; } }

        public Image CheckBoxTick { get { return _CheckBoxTick; } set { _CheckBoxTick = value; } }

        #endregion

        #region Fonts

        private bool _NonResizableFont;
        public bool NonResizableFont
        {
            get { return _NonResizableFont; }
            set { _NonResizableFont = value; }
        }

        /// <summary>
        /// Taken from the theme's normal font in the constructor; the Font getter reads it whenever
        /// CustomFont is null.
        /// </summary>
        private FontMapper FontMap;

        public Font CustomFont = null;
        /// <summary>
        /// The getter picks, in order, CustomFont when set, then FontMap.NonResizableFont if
        /// NonResizableFont is true, else FontMap.Font. The setter writes base.Font, which this
        /// getter does not return.
        /// </summary>
        public override Font Font
        {
            get
            {
                var font = CustomFont;
                if (font == null)
                {
                    if (NonResizableFont)
                        font = FontMap.NonResizableFont;
                    else
                        font = FontMap.Font;
                }
                return font;
            }
            set
            {
                base.Font = value;
            }
        }

        #endregion

        /// <summary>
        /// Used for the layout offsets in DoPaintMe; the string format choice there tests
        /// RightToLeft directly, which is the same condition.
        /// </summary>
        public bool IsRightToLeft { get { return RightToLeft == RightToLeft.Yes; } }

        /// <summary>
        /// When true and the box is unchecked, the text and image use the disabled colours while
        /// the control stays enabled; DrawCheckBox ignores this flag and tests only Enabled.
        /// </summary>
        private bool _DrawAsDisabled;
        public bool DrawAsDisabled
        {
            get { return _DrawAsDisabled; }
            set { _DrawAsDisabled = value; }
        }

        /// <summary>
        /// Set by OnMouseEnter and cleared by OnMouseLeave; DrawCheckBox uses it, along with
        /// Focused, to pick the hover border colours.
        /// </summary>
        private bool isMouseOnIt = false;

        /// <summary>
        /// Hides the base property so a write also repaints. Because it is declared new, code that
        /// holds this control as a plain CheckBox sets base.Checked and skips this Invalidate.
        /// </summary>
        public new bool Checked
        {
            get
            {
                return base.Checked;
            }
            set
            {
                base.Checked = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The theme values are read before InitializeComponent and before the styles are set, so
        /// every colour field is filled before the first paint.
        /// </summary>
        public CustomCheckBox()
            : base()
        {
            this.CheckBoxBackColor = ObtaRia.Main.CurrentTheme.CheckBoxBackColor;
            this.CheckBoxForeColor = ObtaRia.Main.CurrentTheme.CheckBoxForeColor;
            this.CheckBox_OuterBorderColor_Idle = ObtaRia.Main.CurrentTheme.CheckBoxBorderColorOuter;
            this.CheckBox_InnerBorderColor_Idle = ObtaRia.Main.CurrentTheme.CheckBoxBorderColorInner;
            this.CheckBox_OuterBorderColor_Hover = ObtaRia.Main.CurrentTheme.CheckBoxBorderColorOuterFocus;
            this.CheckBox_InnerBorderColor_Hover = ObtaRia.Main.CurrentTheme.CheckBoxBorderColorInnerFocus;
            this.CheckBox_BackColor_1 = ObtaRia.Main.CurrentTheme.CheckBoxFillColor1;
            this.CheckBox_BackColor_2 = ObtaRia.Main.CurrentTheme.CheckBoxFillColor2;
            this.CheckBoxTick = ObtaRia.Main.CurrentTheme.CheckBoxtick;
            this.CheckBox_OuterBorderColor_Disabled = ObtaRia.Main.CurrentTheme.CheckBoxDisabledBorderColorOuter;
            this.CheckBox_InnerBorderColor_Disabled = ObtaRia.Main.CurrentTheme.CheckBoxDisabledBorderColorInner;
            this.CheckBox_BackColor_Disabled = ObtaRia.Main.CurrentTheme.CheckBoxDisabledFillColor;

            this.CheckBox_ForeColor_Idle = ObtaRia.Main.CurrentTheme.CheckBoxEnabledTextColor;
            this.CheckBox_ForeColor_Disabled = ObtaRia.Main.CurrentTheme.CheckBoxDisabledTextColor;
            this.FontMap = ObtaRia.Main.CurrentTheme.NormalFont;

            InitializeComponent();

            // UserPaint and AllPaintingInWmPaint route all drawing through the Paint handler,
            // double buffering avoids flicker, and ResizeRedraw repaints after a size change so
            // the vertical centring is recalculated.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // The default size is 120 by 13, one pixel shorter than the 14-pixel box, so in that
            // case the box starts at y = -1 in DoPaintMe.
            this.Size = new Size(120, 13);
            this.ForeColor = this.CheckBoxForeColor;
            this.BackColor = this.CheckBoxBackColor;
            this.Paint += new PaintEventHandler(CustomCheckBox_Paint);
        }

        /// <summary>
        /// Hands the paint event to DrawingUtils.paintMe together with this control.
        /// </summary>
        private void CustomCheckBox_Paint(object sender, PaintEventArgs e)
        {
            DrawingUtils.paintMe(this, e);
        }

        /// <summary>
        /// The box is centred vertically: CB_Y = (Height - 14) / 2 - 1, cast to int. At Height 20
        /// that gives 2; at Height 13 it gives -1.5, which truncates to -1. The text starts 18
        /// pixels in, plus the image width and 10 when an image is set, so a 16-pixel image puts
        /// the text at x = 44.
        /// </summary>
        public void DoPaintMe(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            int CB_Y = (int)(((double)this.ClientRectangle.Height - 14) / 2 - 1);
            int Custom_Image_Width = (this.Image == null) ? 0 : this.Image.Width + 10;
            float TextDrawXPosition = 18 + Custom_Image_Width;
            var TextDrawSize = e.Graphics.MeasureString(this.Text, Font);

            Rectangle cb = new Rectangle();
            // Mirrored layout: the box sits 15 pixels from the right edge (x = 105 at width 120)
            // and the text ends 2 pixels left of it, less any image width.
            if (IsRightToLeft)
            {
                cb = new Rectangle(this.ClientRectangle.Width - 15, CB_Y, 14, 14);
                TextDrawXPosition = cb.X - TextDrawSize.Width - 2 - Custom_Image_Width;
            }
            else
            {
                cb = new Rectangle(0, CB_Y, 14, 14);
            }
            DrawCheckBox(e.Graphics, cb);

            StringFormat format = null;
            if (this.RightToLeft == RightToLeft.Yes)
            {
                format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.ReadyForRichTextBox,
                    StringAlignment.Center, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
            }
            else
            {
                format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.ReadyForRichTextBox,
                    StringAlignment.Center, StringAlignment.Center);
            }

            // The disabled look is used when the control is disabled, or when DrawAsDisabled is
            // set and the box is unchecked; a checked box with DrawAsDisabled still draws in the
            // normal colours.
            if (!this.Enabled || (DrawAsDisabled && !Checked))
            {
                if (this.Image != null)
                {
                    // The image is offset from the box by its own width plus 7, to the right or
                    // mirrored to the left; with a 16-pixel image and the box at x = 0 it lands at
                    // x = 23. It is centred vertically on the control height.
                    Rectangle DestunationRect = new Rectangle(cb.Location.X + (IsRightToLeft ? -Image.Width - 7 : Image.Width + 7), this.Height / 2 - Image.Height / 2, Image.Width, Image.Height);
                    DrawingUtils.drawAlphaImage(e.Graphics, Image, DestunationRect, 0.6F);
                }
                using (Brush brush = new SolidBrush(this.CheckBox_ForeColor_Disabled))
                {
                    // The text rectangle is exactly the measured text width and the full control
                    // height, so the centred format centres the text vertically.
                    e.Graphics.DrawString(this.Text, Font, brush, new RectangleF(TextDrawXPosition, 0, TextDrawSize.Width, this.Height), format);
                }
            }
            else
            {
                if (this.Image != null)
                {
                    Rectangle DestunationRect = new Rectangle(cb.Location.X + (IsRightToLeft ? -Image.Width - 7 : Image.Width + 7), this.Height / 2 - Image.Height / 2, Image.Width, Image.Height);
                    DrawingUtils.drawAlphaImage(e.Graphics, Image, DestunationRect, 0F);
                }
                using (Brush brush = new SolidBrush(this.CheckBox_ForeColor_Idle))
                {
                    e.Graphics.DrawString(this.Text, Font, brush, new RectangleF(TextDrawXPosition, 0, TextDrawSize.Width, this.Height), format);
                }
            }
        }

        /// <summary>
        /// Fills the box and draws two borders, then the tick when checked. The outer border is one
        /// pixel shorter than the box and the inner one is inset by one pixel, so for a 14 by 14
        /// box they are 14 by 13 and 12 by 11. Disabled state uses a flat fill and the disabled
        /// colours; otherwise a diagonal gradient runs from the top-left to the bottom-right
        /// corner.
        /// </summary>
        private void DrawCheckBox(Graphics g, Rectangle rect)
        {
            if (!this.Enabled)
            {
                using (Brush br = new SolidBrush(this.CheckBox_BackColor_Disabled))
                {
                    g.FillRectangle(br, rect);
                }
                using (Pen pen = new Pen(CheckBox_OuterBorderColor_Disabled))
                {
                    g.DrawRectangle(pen, new Rectangle(rect.X, rect.Y, rect.Width, rect.Height - 1));
                }
                using (Pen pen = new Pen(CheckBox_InnerBorderColor_Disabled))
                {
                    g.DrawRectangle(pen, new Rectangle(rect.X + 1, rect.Y + 1, rect.Width - 2, rect.Height - 3));
                }
            }
            else
            {
                using (LinearGradientBrush brush = new LinearGradientBrush(new Point(rect.X, rect.Y),
                    new Point(rect.X + (rect.Width - 1), rect.Y + (rect.Height - 1)),
                    this.CheckBox_BackColor_1, this.CheckBox_BackColor_2))
                {
                    g.FillRectangle(brush, rect);
                }

                // Focus or hover selects the highlight border colours, so the box looks the same
                // whether the mouse is over it or it has the keyboard focus.
                if (this.Focused || isMouseOnIt)
                {
                    using (Pen pen = new Pen(CheckBox_OuterBorderColor_Hover))
                    {
                        g.DrawRectangle(pen, new Rectangle(rect.X, rect.Y, rect.Width, rect.Height - 1));
                    }
                    using (Pen pen = new Pen(CheckBox_InnerBorderColor_Hover))
                    {
                        g.DrawRectangle(pen, new Rectangle(rect.X + 1, rect.Y + 1, rect.Width - 2, rect.Height - 3));
                    }
                }
                else
                {
                    using (Pen pen = new Pen(CheckBox_OuterBorderColor_Idle))
                    {
                        g.DrawRectangle(pen, new Rectangle(rect.X, rect.Y, rect.Width, rect.Height - 1));
                    }
                    using (Pen pen = new Pen(CheckBox_InnerBorderColor_Idle))
                    {
                        g.DrawRectangle(pen, new Rectangle(rect.X + 1, rect.Y + 1, rect.Width - 2, rect.Height - 3));
                    }
                }
            }
            // The rectangle is shrunk by 2 on each side, and the tick rectangle then subtracts 2
            // again, so the tick's top-left corner equals the box's. The tick is drawn at its own
            // size and clipped, not scaled to the box.
            rect = new Rectangle(rect.X + 2, rect.Y + 2, rect.Width - 4, rect.Height - 5);
            if (Checked)
            {
                Rectangle r = new Rectangle(rect.X - 2, rect.Y - 2, this.CheckBoxTick.Width, this.CheckBoxTick.Height);
                if (this.Enabled)
                {
                    g.DrawImageUnscaledAndClipped(this.CheckBoxTick, r);
                }
                else
                {
                    // On a disabled control the tick goes through drawAlphaImage with 0.5 instead
                    // of being drawn directly.
                    DrawingUtils.drawAlphaImage(g, this.CheckBoxTick, r, 0.5F);
                }
            }
        }

        /// <summary>
        /// Each of these four overrides calls the base method first, so the usual events still
        /// fire, and then calls Invalidate so the border colour follows hover and focus.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            isMouseOnIt = true;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            isMouseOnIt = false;
            Invalidate();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        #region Component Designer generated code

        /// <summary>
        /// The try/finally makes sure base.Dispose runs even if disposing the components container
        /// throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
