/*
 * A clickable label-style control that paints its own image and text in colors taken from the
 * current theme. Mouse enter and leave toggle a hover flag and the hand cursor and then repaint.
 * DoPaintMe reads that flag together with Enabled to choose the text color and image. Clicks and
 * mouse-downs are passed on through two delegate-backed events, with this control as sender.
 * Layout is worked out at paint time from the measured text width, the image size, XPadding,
 * ShowInCenter and RightToLeft.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;

namespace FenvoVo.CustomControls
{
    /// <summary>
    /// Image followed by text, drawn by hand and mirrored for right-to-left layouts. A button
    /// without a ButtonImage (the watchlist editors' text buttons) draws its text alone.
    /// </summary>
    public class CustomTextButton : UserControl, IPainter
    {
        // Fields
        private Container components;
        /// <summary>
        /// Backing delegate for ButtonClicked; the custom add/remove accessors combine into it, and
        /// OnClick invokes it.
        /// </summary>
        private ButtonClickedEventHandler _buttonClickedEventHandler;
        private ButtonMouseDownEventHandler _buttonMouseDownEventHandler;
        private Color _buttonBorderColor;
        private Color _buttonForeColor;
        private Color _buttonForeColorHover;
        private Color _buttonColor_Disabled;
        private Color _buttonForeColor_Disabled;
        private Image _buttonImage;
        private Image _buttonHoverImage;
        private FontMapper _normalFont;
        private bool _nonResizableFont;
        private bool _showInCenter;
        private string _buttonText;
        /// <summary>
        /// Hover flag. Set in OnMouseEnter and cleared in OnMouseLeave, it selects the hover text
        /// color and hover image while the control is enabled.
        /// </summary>
        private bool _mouse_Entered;
        /// <summary>
        /// Left offset of the image rectangle before any centering or mirroring; the constructor
        /// sets it to 1.
        /// </summary>
        public int XPadding;

        // Methods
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
            base.AutoScaleMode = AutoScaleMode.Font;
        }

        // Events
        public event ButtonClickedEventHandler ButtonClicked
        {
            add
            {
                this._buttonClickedEventHandler += value;
            }
            remove
            {
                this._buttonClickedEventHandler -= value;
            }
        }

        /// <summary>
        /// Subscribers receive the MouseEventArgs from OnMouseDown typed as EventArgs, so they must
        /// cast to read the button or position.
        /// </summary>
        public event ButtonMouseDownEventHandler ButtonMouseDown
        {
            add
            {
                this._buttonMouseDownEventHandler += value;
            }
            remove
            {
                this._buttonMouseDownEventHandler -= value;
            }
        }

        // Properties
        public Color ButtonBorderColor
        {
            get
            {
                return this._buttonBorderColor;
            }
            set
            {
                this._buttonBorderColor = value;
            }
        }

        public Color ButtonForeColor
        {
            get
            {
                return this._buttonForeColor;
            }
            set
            {
                this._buttonForeColor = value;
            }
        }

        public Color ButtonForeColorHover
        {
            get
            {
                return this._buttonForeColorHover;
            }
            set
            {
                this._buttonForeColorHover = value;
            }
        }

        public Color ButtonBorderColor_Disabled
        {
            get
            {
                return this._buttonColor_Disabled;
            }
            set
            {
                this._buttonColor_Disabled = value;
            }
        }

        public Color ButtonForeColor_Disabled
        {
            get
            {
                return this._buttonForeColor_Disabled;
            }
            set
            {
                this._buttonForeColor_Disabled = value;
            }
        }

        public Image ButtonImage
        {
            get
            {
                return this._buttonImage;
            }
            set
            {
                this._buttonImage = value;
            }
        }

        public Image ButtonImageHover
        {
            get
            {
                return this._buttonHoverImage;
            }
            set
            {
                this._buttonHoverImage = value;
            }
        }

        public FontMapper ButtonFont
        {
            get
            {
                return this._normalFont;
            }
            set
            {
                this._normalFont = value;
            }
        }

        public bool NonResizableFont
        {
            // The getter is private because only GetButtonFont reads it.
            private get
            {
                return this._nonResizableFont;
            }
            set
            {
                this._nonResizableFont = value;
            }
        }

        public bool IsRightToLeft
        {
            get
            {
                return (this.RightToLeft == RightToLeft.Yes);
            }
        }

        public bool ShowInCenter
        {
            get
            {
                return this._showInCenter;
            }
            set
            {
                this._showInCenter = value;
            }
        }

        public string ButtonText
        {
            get
            {
                return this._buttonText;
            }
            set
            {
                this._buttonText = value;
            }
        }

        /// <summary>
        /// Theme colors and font are assigned before InitializeComponent. ResizeRedraw makes a size
        /// change repaint the centered layout, and SupportsTransparentBackColor allows a
        /// transparent BackColor. The initial size is 60 by 19 pixels.
        /// </summary>
        public CustomTextButton()
        {
            this.XPadding = 1;
            this.NonResizableFont = false;
            this.ButtonBorderColor = ObtaRia.Main.CurrentTheme.TextButton_ButtonBorderColor;
            this.ButtonForeColor = ObtaRia.Main.CurrentTheme.TextButton_ButtonForeColor;
            this.ButtonForeColorHover = ObtaRia.Main.CurrentTheme.TextButton_ButtonForeColorHover;
            this.ButtonFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this.ButtonBorderColor_Disabled = ObtaRia.Main.CurrentTheme.ButtonBorderColor_Disabled;
            this.ButtonForeColor_Disabled = ObtaRia.Main.CurrentTheme.ButtonForeColor_Disabled;
            this.InitializeComponent();
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.Size = new Size(60, 0x13);
        }

        /// <summary>
        /// Invalidate makes the next paint pick up the hover text color and hover image.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            this.Cursor = Cursors.Hand;
            this._mouse_Entered = true;
            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.Cursor = Cursors.Default;
            this._mouse_Entered = false;
            this.Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (this._buttonMouseDownEventHandler != null)
            {
                this._buttonMouseDownEventHandler(this, e);
            }
        }

        /// <summary>
        /// base.OnClick runs first, so ordinary Click handlers fire before ButtonClicked ones.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (this._buttonClickedEventHandler != null)
            {
                this._buttonClickedEventHandler(this, e);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawingUtils.paintMe(this, e);
        }

        /// <summary>
        /// Layout is worked out fresh on each paint. With XPadding 1, a 16x16 image, height 19 and
        /// text 40 pixels wide, the image is at (1,1), the text starts at 1+16+4 = 21, and the
        /// combined width is 60. With ShowInCenter on a 100-pixel-wide button, both shift by 50-30
        /// = 20, so the image lands at 21 because XPadding is still added. With no image the text
        /// starts at XPadding+4.
        /// </summary>
        public void DoPaintMe(PaintEventArgs e)
        {
            SmoothingMode smoothingMode = e.Graphics.SmoothingMode;
            try
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                // Rounded up so the text rectangle is never narrower than the measured string;
                // drawing uses the same GetButtonFont result so the two widths agree.
                int textWidth = (int)Math.Ceiling((double)e.Graphics.MeasureString(this.ButtonText, this.GetButtonFont()).Width);
                Size imageSize = this.ButtonImage == null ? Size.Empty : this.ButtonImage.Size;
                Rectangle rect = new Rectangle(this.XPadding, (this.ClientRectangle.Height / 2) - (imageSize.Height / 2), imageSize.Width, imageSize.Height);
                Rectangle textRect = new Rectangle(rect.Right + 4, 1, textWidth, this.ClientRectangle.Height);
                Rectangle contentRect = Rectangle.Union(rect, textRect);
                if (this.ShowInCenter)
                {
                    int offset = (this.Width / 2) - (contentRect.Width / 2);
                    rect.Offset(offset, 0);
                    textRect.Offset(offset, 0);
                }
                // Mirroring happens after centering, so a centered layout is mirrored as a whole
                // within the client area.
                rect = DrawingUtils.rtl(this.IsRightToLeft, rect, this.ClientRectangle);
                textRect = DrawingUtils.rtl(this.IsRightToLeft, textRect, this.ClientRectangle);
                // Disabled wins over hover, so a disabled button ignores the mouse for its text
                // color.
                Color foreColor = this.Enabled ? (this._mouse_Entered ? this.ButtonForeColorHover : this.ButtonForeColor) : this.ButtonForeColor_Disabled;
                this.DrawImageBox(e.Graphics, rect);
                StringFormat format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.TRIMMING_ELLIPSIS_CHAR, StringAlignment.Near, StringAlignment.Center);
                using (SolidBrush brush = new SolidBrush(foreColor))
                {
                    TextUtils.DrawString(e.Graphics, this.ButtonText, this.GetButtonFont(), brush, textRect, format, false);
                }
            }
            finally
            {
                e.Graphics.SmoothingMode = smoothingMode;
            }
        }

        /// <summary>
        /// Chooses between the two fonts of the FontMapper according to NonResizableFont; it is
        /// read on every call, so a change shows on the next paint.
        /// </summary>
        private Font GetButtonFont()
        {
            if (this.NonResizableFont)
            {
                return this.ButtonFont.NonResizableFont;
            }
            return this.ButtonFont.Font;
        }

        private void DrawImageBox(Graphics g, Rectangle rect)
        {
            Image image = this.ButtonImage;
            // With no hover image set, the normal image stays in place while the mouse is over
            // the button.
            if (this._mouse_Entered && (this.ButtonImageHover != null))
            {
                image = this.ButtonImageHover;
            }
            if (image != null)
            {
                // A disabled button draws its image at half opacity through
                // DrawingUtils.drawAlphaImage; an enabled one draws it at its natural size,
                // clipped to rect.
                if (!this.Enabled)
                {
                    DrawingUtils.drawAlphaImage(g, image, new Rectangle(rect.X, rect.Y, rect.Width, rect.Height), 0.5f);
                }
                else
                {
                    g.DrawImageUnscaledAndClipped(image, rect);
                }
            }
        }

        // Nested Types
        public delegate void ButtonClickedEventHandler(object sender, EventArgs e);

        public delegate void ButtonMouseDownEventHandler(object sender, EventArgs e);
    }
}
