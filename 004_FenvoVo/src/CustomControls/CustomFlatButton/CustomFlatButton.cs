using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;


using ObtaRia;

using Common;
namespace FenvoVo.CustomControls.CustomFlatButton
{
    /// <summary>
    /// Flat button that paints everything itself: a rounded background and border, then an optional
    /// image and text centred together. Colours follow state, and disabled always wins.
    /// </summary>
    public class CustomFlatButton : System.Windows.Forms.Button, IPainter
    {
        #region - Fields -

        private bool isMouseDown;
        private bool isMouseHover;
        private int cornerRadius;

        Image button_Image_Idle;
        Image button_Image_Hover;
        Color button_ForeColor_Idle;
        Color button_ForeColor_Hover;

        private Color button_ForeColor_Disable;
        private Color button_BackColor_Idle;
        private Color button_BackColor_Hover;
        private Color button_BackColor_Disable;
        private Color button_BorderColor_Idle;
        private Color button_BorderColor_Hover;
        private Color button_BorderColor_Disable;
        private Color button_Pressed_BackColor;
        private bool isClicked;
        private FontMapper buttonFont;
        public Font CustomFont;
        private bool nonResizableFont;
        private string text;
        private readonly Image image;
        private bool useNoWrap;

        private IContainer components;

        #endregion

        #region - Event Handlers -

        /// <summary>
        /// Pressed state only changes the back colour; fore and border colours keep following
        /// hover.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            isMouseDown = true;
            this.Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            isMouseDown = false;
            this.Invalidate();
        }

        /// <summary>
        /// Lets a caller clear the hover look when no MouseLeave will arrive, for example after a
        /// popup takes the mouse.
        /// </summary>
        public void ResetIsMouseOver()
        {
            isMouseHover = false;
            this.Invalidate();
        }
                  
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter (e);
            isMouseHover = true;
            this.Cursor = Cursors.Hand;
            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave (e);
            isMouseHover = false;
            this.Cursor = Cursors.Default;
            this.Invalidate();
        }

        /// <summary>
        /// Keyboard focus counts as hover, so tabbing onto the button lights it like the mouse
        /// does, and tabbing away clears it.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave (e);
            isMouseHover = false;
            this.Invalidate();
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter (e);
            isMouseHover = true;
            this.Invalidate();
        }
        #endregion

        #region - Properties -

        public int CornerRadius
        {
            get { return cornerRadius; }
            set { cornerRadius = value; }
        }
        
        public bool IsRightToLeft
        {
            get { return RightToLeft == RightToLeft.Yes; }
        }

        public Image Button_Image_Idle
        {
            get { return button_Image_Idle; }
            set { button_Image_Idle = value; }
        }

        public Image Button_Image_Hover
        {
            get { return button_Image_Hover; }
            set { button_Image_Hover = value; }
        }
               
        /// <summary>
        /// Falls back to the idle image when no hover image is set, so setting only the idle image
        /// shows it in every state.
        /// </summary>
        private Image Button_Image
        {
            get 
            {
                if (isMouseHover && Button_Image_Hover != null)
                {
                    return Button_Image_Hover;
                }
                return Button_Image_Idle;
            }
        }

        public Color Button_ForeColor_Idle
        {
            get { return button_ForeColor_Idle; }
            set { button_ForeColor_Idle = value; }
        }

        public Color Button_ForeColor_Hover
        {
            get { return button_ForeColor_Hover; }
            set { button_ForeColor_Hover = value; }
        }
       
        public Color Button_ForeColor_Disable
        {
            get { return button_ForeColor_Disable; }
            set { button_ForeColor_Disable = value; }
        }

        private Color Button_ForeColor
        {
            get
            {
                if (!Enabled)
                {
                    return Button_ForeColor_Disable;
                }
                if (isMouseHover)
                {
                    return Button_ForeColor_Hover;
                }
                return Button_ForeColor_Idle;
            }
        }

        public Color Button_BackColor_Idle
        {
            get { return button_BackColor_Idle; }
            set { button_BackColor_Idle = value; }
        }

        public Color Button_BackColor_Hover
        {
            get { return button_BackColor_Hover; }
            set { button_BackColor_Hover = value; }
        }

        public Color Button_BackColor_Disable
        {
            get { return button_BackColor_Disable; }
            set { button_BackColor_Disable = value; }
        }

        /// <summary>
        /// Order matters: disabled beats pressed, and pressed beats hover. A button held down while
        /// hovered shows the pressed colour.
        /// </summary>
        private Color Button_BackColor
        {
            get
            {
                if (!Enabled)
                {
                    return Button_BackColor_Disable;
                }
                if (isMouseDown)
                {
                    return Button_Pressed_BackColor;
                }
                if (isMouseHover)
                {
                    return Button_BackColor_Hover;
                }
                return Button_BackColor_Idle;
            }
        }

        public Color Button_BorderColor_Idle
        {
            get { return button_BorderColor_Idle; }
            set { button_BorderColor_Idle = value; }
        }

        public Color Button_BorderColor_Hover
        {
            get { return button_BorderColor_Hover; }
            set { button_BorderColor_Hover = value; }
        }

        public Color Button_BorderColor_Disable
        {
            get { return button_BorderColor_Disable; }
            set { button_BorderColor_Disable = value; }
        }

        private Color Button_BorderColor
        {
            get
            {
                if (!Enabled)
                {
                    return Button_BorderColor_Disable;
                }
                if (isMouseHover)
                {
                    return Button_BorderColor_Hover;
                }
                return Button_BorderColor_Idle;
            }
        }

        public Color Button_Pressed_BackColor
        {
            get { return button_Pressed_BackColor; }
            set { button_Pressed_BackColor = value; }
        }

        public bool IsClicked
        {
            get { return isClicked; }
            set { isClicked = value; }
        }

        public FontMapper ButtonFont
        {
            get { return buttonFont; }
            set { buttonFont = value; }
        }

        /// <summary>
        /// Hides Control.Text with its own field, so text set through a Control or Button reference
        /// is not the text this class paints or measures. Setting it repaints the button.
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; this.Invalidate(); }
        }
        /// <summary>
        /// Read-only, and the field is never assigned here, so it stays null; painting uses
        /// Button_Image instead.
        /// </summary>
        public Image Image
        {
            get { return image; }
        }
        public bool NonResizableFont
        {
            set { nonResizableFont = value; }
        }
        public bool UseNoWrap
        {
            get { return useNoWrap; }
            set { useNoWrap = value; }
        }

        /// <summary>
        /// CustomFont takes priority over the theme font. With no CustomFont, ButtonFont must be
        /// non-null or painting throws.
        /// </summary>
        private Font GetButtonFont()
        {
            if(CustomFont!=null)
            {
                return CustomFont;
            }
            if (!nonResizableFont)
            {
                return ButtonFont.Font;
            }
            return ButtonFont.NonResizableFont;
        }
        /// <summary>
        /// No focus rectangle is drawn; focus shows through the hover colours set in OnEnter.
        /// </summary>
        protected override bool ShowFocusCues
        {
            get { return false; }
        }
        
        #endregion

        #region - Constructor -

        /// <summary>
        /// Colours and font are read from the current theme once, here. A later theme change does
        /// not reach buttons that already exist.
        /// </summary>
        public CustomFlatButton()
        {
            // Colors

            Button_ForeColor_Idle = ObtaRia.Main.CurrentTheme.Button_ForeColor;
            Button_ForeColor_Hover = ObtaRia.Main.CurrentTheme.Button_ForeColor;
            Button_ForeColor_Disable = ObtaRia.Main.CurrentTheme.ButtonForeColor_Disabled;
            Button_BackColor_Idle = Color.Transparent;
            Button_BackColor_Hover = Color.Transparent;
            Button_BackColor_Disable = Color.Transparent;
            Button_BorderColor_Idle = ObtaRia.Main.CurrentTheme.BorderColor;
            Button_BorderColor_Hover = ObtaRia.Main.CurrentTheme.Button_BorderColor_MouseHover;
            Button_BorderColor_Disable = ObtaRia.Main.CurrentTheme.DisabledBorderColor; 
            Button_Pressed_BackColor = ObtaRia.Main.CurrentTheme.FlatButton_Pressed_BackColor;
            ButtonFont = ObtaRia.Main.CurrentTheme.NormalFont;
            // Colours are assigned before InitializeComponent and the style flags, so they are
            // already set for the first paint.
            InitializeComponent();
            this.SetStyle (ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle (ControlStyles.OptimizedDoubleBuffer, true);
            // UserPaint with double buffering lets OnPaint draw every pixel without flicker. The
            // flat settings below hide whatever base rendering still happens.
            this.SetStyle (ControlStyles.UserPaint, true);
            // Drawings 
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderColor = Color.FromArgb(0,255,255,255);
            FlatAppearance.BorderSize = 0;
            FlatAppearance.MouseDownBackColor = Color.Transparent;
            FlatAppearance.MouseOverBackColor = Color.Transparent;
            BackColor = Color.Transparent;

            // A padding of 1 on each side adds 2 to the auto-size width, for example text 60 wide
            // gives 60 + 2 + 10 = 72.
            Padding = new Padding(1);
            Height = 22;
            CornerRadius = 2;
        }

        #endregion
              
        #region - Paint Methods -

        /// <summary>
        /// Painting goes through DrawingUtils, which calls back into DoPaintMe.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            DrawingUtils.paintMe(this, pevent);
        }

        /// <summary>
        /// Restores the caller's smoothing mode even if drawing throws, because the Graphics may be
        /// shared by other painting.
        /// </summary>
        public void DoPaintMe(PaintEventArgs e)
        {
            SmoothingMode smbefore = e.Graphics.SmoothingMode;

            try
            {
                base.OnPaint(e);
                //draw autosized
                if (this.AutoSize)
                {
                    // Width is measured with this.Font, not GetButtonFont, so the drawn text can
                    // be wider than the space allowed for it. Setting Width inside paint causes
                    // another resize and repaint, but only when the value changes.
                    int width= TextRenderer.MeasureText(Text, this.Font).Width;
                    width += this.Padding.Left + this.Padding.Right + 10;                        
                    if (width != this.Width)
                    {
                        this.Width = width;
                    }                 
                }

                Rectangle outerRect = ClientRectangle;
                DrawBackground(e.Graphics, outerRect);
                // Anti-aliasing is switched on after the background is filled, so the rounded fill
                // is drawn with the caller's mode and only the image and text are smoothed.
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias; 
                bool hasImage = Button_Image != null;
                bool hasText = !string.IsNullOrEmpty(Text);
                bool hasImageAndText = hasImage && hasText;

                // Text is always centred both ways. Right-to-left adds the direction flag, and
                // NoWrap is added when UseNoWrap is set.
                StringFormat textFormat = null;
                if (IsRightToLeft)
                {
                    textFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NoClip_NoPrefix,
                        StringAlignment.Center, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft | (UseNoWrap ? StringFormatFlags.NoWrap : 0));
                }
                else if(UseNoWrap)
                {
                    textFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NoClip_NoPrefix, StringAlignment.Center, StringAlignment.Center, StringFormatFlags.NoWrap);
                }
                else
                {
                    textFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.NoClip_NoPrefix, StringAlignment.Center, StringAlignment.Center);
                }

                if (hasImageAndText)
                {
                    DrawImageAndText(e.Graphics, outerRect, textFormat);
                }
                else if (hasImage)
                {
                    // The image is centred and drawn unscaled. An image larger than the button
                    // gets a negative offset and is clipped.
                    Rectangle imageRect = new Rectangle(
                    outerRect.X + outerRect.Width / 2 - Button_Image.Width / 2,
                    outerRect.Y + outerRect.Height / 2 - Button_Image.Height / 2,
                    Button_Image.Width, Button_Image.Height
                    );
                    DrawImageWithoutText(e.Graphics, imageRect);
                }
                else if (hasText)
                {
                    DrawTextWithoutImage(e.Graphics, outerRect, textFormat);
                }
            }
            finally
            {
                e.Graphics.SmoothingMode = smbefore;
            }
        }

        private void DrawBackground(System.Drawing.Graphics g, System.Drawing.Rectangle outerRect)
        {
            Rectangle rect1 = outerRect;

            using (GraphicsPath roundedRectPath = DrawingUtils.RoundedRectangle(rect1, CornerRadius, 0))
            {
                using (SolidBrush backBrush = new SolidBrush(Button_BackColor))
                {
                    g.FillPath(backBrush, roundedRectPath);
                }
            }

            // The border rectangle is one pixel smaller because a 1-pixel pen on Width by Height
            // would draw its right and bottom edges outside the client area.
            Rectangle rect2 = new Rectangle(rect1.X, rect1.Y, rect1.Width - 1, rect1.Height - 1);

            using (GraphicsPath roundedRectPath = DrawingUtils.RoundedRectangle(rect2, CornerRadius, 0))   
            {
                using (Pen borderPen = new Pen(Button_BorderColor, 1))
                {
                    g.DrawPath(borderPen, roundedRectPath);
                }
            }
        }

        /// <summary>
        /// Image and text are centred as one block, with a 4-pixel allowance between them. For
        /// example, a 16-pixel image, 50-pixel text and an 80-pixel button give totalWidth 70, so
        /// startX is 40 - 35 = 5.
        /// </summary>
        private void DrawImageAndText(System.Drawing.Graphics g, System.Drawing.Rectangle outerRect, StringFormat textFormat )
        {           
            Rectangle imageRect;

            Rectangle rect = outerRect;
            int textWidth = (int)TextUtils.MeasureString(g, Text, GetButtonFont(), outerRect.Size, textFormat).Width;
            int totalWidth = Button_Image.Width + textWidth + 4;
            int startX = rect.X + (rect.Width / 2) - (totalWidth / 2);
            int centerY = rect.Y + (rect.Height / 2) - (Button_Image.Height / 2);

            // Right-to-left places the text first and the image right after it, mirroring the
            // left-to-right order.
            if (IsRightToLeft)
            {
                outerRect = new Rectangle(startX, rect.Y, textWidth + 2, rect.Height);
                imageRect = new Rectangle(outerRect.Right, centerY, Button_Image.Width, Button_Image.Height);
            }
            else
            {
                imageRect = new Rectangle(startX, centerY, Button_Image.Width, Button_Image.Height);
                // The text box starts 2 pixels after the image and is 2 pixels wider than the
                // measured text, so the text is not clipped by rounding.
                outerRect = new Rectangle(imageRect.Right + 2, rect.Y, textWidth + 2, rect.Height);
            }

            DrawImageWithoutText(g, imageRect);
            DrawTextWithoutImage(g, outerRect, textFormat);
        }

        private void DrawImageWithoutText(System.Drawing.Graphics g, Rectangle imageRect)
        {
            // A disabled button draws its image at half opacity instead of swapping to another
            // image.
            if (Enabled)
                g.DrawImageUnscaledAndClipped(Button_Image, imageRect);
            else
                DrawingUtils.drawAlphaImage(g, Button_Image, imageRect, 0.5F);
        }

        private void DrawTextWithoutImage(System.Drawing.Graphics g, Rectangle outerRect, StringFormat textFormat)
        {
            using (SolidBrush textBrush = new SolidBrush(Button_ForeColor))
            {
                TextUtils.DrawString(g, Text, GetButtonFont(), textBrush, outerRect, textFormat, false);
            }
        }

        #endregion

        #region - Component -

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }

        #endregion
    }
  }
