/*
 * Draws a flat, rounded button with a two-colour gradient, a border, and an optional image beside
 * its text, all coloured from the current theme. Mouse and focus events set two flags, isMouseDown
 * and isMouseOver, and call Invalidate. OnPaint hands the button to DrawingUtils.paintMe, and
 * DoPaintMe holds the actual drawing steps. DoPaintMe draws the background through DrawBackground,
 * then chooses image-and-text, image-only or text-only layout. The Get_ helpers turn the enabled
 * state and the two flags into the colour, font or image for each part.
 */
using System.Drawing;
using System.Windows.Forms;
using ObtaRia;
using Common;

using System.Drawing.Drawing2D;
using System.ComponentModel;
using System;

namespace FenvoVo.CustomControls.CustomButton 
{
	
	
	/// <summary>
	/// Summary description for CustomButton
	/// </summary>
    public class CustomButton : Button, IPainter
    {
        #region Fields (23) 

        ///<summary>
        ///variable to indicate if mouse is down
        ///</summary>
        private bool isMouseDown = false;
        ///<summary>
        ///variable to indicate if mouse is over the button
        ///</summary>
        private bool isMouseOver = false;
        ///<summary>
        ///radius 
        ///</summary>
        private int radius;
        ///<summary>
        ///idle background image
        ///</summary>
        private Image buttonImageIdle;
        ///<summary>
        ///hover background image
        ///</summary>
        private Image buttonImageHover;
        ///<summary>
        ///idle background first color
        ///</summary>
        private Color buttonBackColor1Idle;
        ///<summary>
        ///idle background second color
        ///</summary>
        private Color buttonBackColor2Idle;
        ///<summary>
        ///disabled background first color
        ///</summary>
        private Color buttonBackColor1Disabled;
        ///<summary>
        ///disabled background second color
        ///</summary>
        private Color buttonBackColor2Disabled;
        ///<summary>
        ///idle fore color
        ///</summary>
        private Color buttonForeColorIdle;
        ///<summary>
        ///hover fore color
        ///</summary>
        private Color buttonForeColorHovered;
        ///<summary>
        ///disabled fore color
        ///</summary>
        private Color buttonForeColorDisabled;
        ///<summary>
        ///idle border color
        ///</summary>
        private Color buttonBorderColorIdle;
        ///<summary>
        ///hover border color
        ///</summary>
        private Color buttonBorderColorHovered;
        ///<summary>
        ///disabled border color
        ///</summary>
        private Color buttonBorderColorDisabled;
        ///<summary>
        ///button font property
        ///</summary>
        private FontMapper buttonFont;
        //To use non resizable Font
        private bool useNonResizableFont = false;
        ///<summary>
        ///new button font
        ///</summary>
        public Font CustomFont = null;
        ///<summary>
        ///backup text
        ///</summary>
        private string buttonText;
        #endregion Fields 
        #region FieldsWithout (1)
        //--------------------------------------
        //Designer Variables
        //--------------------------------------
        private readonly Image dumyImage;
        private System.ComponentModel.IContainer components;
        #endregion FieldsWithout
        #region Properties (14) 
        /// <summary>
        /// button raduis
        /// </summary>
        public int Radius
        {
            // Corner radius handed to DrawGradientColoredHover; the constructor sets it to 3.
            get { return radius; }
            set { radius = value; }
        }
        /// <summary>
        /// indication if RightToLeft is true
        /// </summary>
        public bool IsRightToLeft
        {

            // Picks the right-to-left string format and places the image to the right of the text
            // in DrawImageAndText.
            get { return RightToLeft == RightToLeft.Yes; }

        }
        /// <summary>
        /// idle background image
        /// </summary>
        public Image Button_Image_Idle
        {
            get { return buttonImageIdle; }
            set { buttonImageIdle = value; }
        }
        /// <summary>
        /// hover background image 
        /// </summary>
        public Image Button_Image_Hover
        {
            get { return buttonImageHover; }
            set { buttonImageHover = value; }
        }
        /// <summary>
        /// idle background first color
        /// </summary>
        public Color Button_BackColor_1_Idle
        {
            get { return buttonBackColor1Idle; }
            set { buttonBackColor1Idle = value; }
        }
        /// <summary>
        /// idle background second color
        /// </summary>
        public Color Button_BackColor_2_Idle
        {
            get { return buttonBackColor2Idle; }
            set { buttonBackColor2Idle = value; }
        }
        /// <summary>
        /// disabled background first color
        /// </summary>
        public Color Button_BackColor_1_Disabled
        {
            get { return buttonBackColor1Disabled; }
            set { buttonBackColor1Disabled = value; }
        }
        /// <summary>
        /// disabled background second color
        /// </summary>
        public Color Button_BackColor_2_Disabled
        {
            get { return buttonBackColor2Disabled; }
            set { buttonBackColor2Disabled = value; }
        }
        /// <summary>
        /// idle fore color
        /// </summary>
        public Color Button_ForeColor_Idle
        {
            get { return buttonForeColorIdle; }
            set { buttonForeColorIdle = value; }
        }
        /// <summary>
        /// hover fore color
        /// </summary>
        public Color Button_ForeColor_Hovered
        {
            get { return buttonForeColorHovered; }
            set { buttonForeColorHovered = value; }
        }
        /// <summary>
        /// disabled fore color
        /// </summary>
        public Color Button_ForeColor_Disabled
        {
            get { return buttonForeColorDisabled; }
            set { buttonForeColorDisabled = value; }
        }
        /// <summary>
        /// idle border color
        /// </summary>
        public Color Button_BorderColor_Idle
        {
            get { return buttonBorderColorIdle; }
            set { buttonBorderColorIdle = value; }
        }
        /// <summary>
        /// hover border color
        /// </summary>
        public Color Button_BorderColor_Hovered
        {
            get { return buttonBorderColorHovered; }
            set { buttonBorderColorHovered = value; }
        }
        /// <summary>
        /// disabled border color
        /// </summary>
        public Color Button_BorderColor_Disabled
        {
            get { return buttonBorderColorDisabled; }
            set { buttonBorderColorDisabled = value; }
        }
        /// <summary>
        /// Font type to be used
        /// </summary>
        public FontMapper ButtonFont
        {
            get { return buttonFont; }
            set { buttonFont = value; }
        }
        /// <summary>
        /// Non resizable font
        /// </summary>
        public bool NonResizableFont
        {
            set
            {
                // Write-only switch read by GetButtonFont; it has effect only when CustomFont is
                // null.
                this.useNonResizableFont = value;
                
            }
           
        }
        /// <summary>
        /// backup text
        /// </summary>
        public new string Text
        {
            // Hides Button.Text with new, so only code holding a CustomButton reference reaches
            // this field. Setting Text through a Control or Button reference changes the base
            // text, which the custom drawing here does not read.
            get { return buttonText; }
            set { buttonText = value; }

        }
        public Image Image
        {
            // Returns a readonly field that the constructor does not set, so this getter yields
            // null; drawn images come from Button_Image_Idle and Button_Image_Hover instead.
            get { return dumyImage; }
           
        }

        #endregion Properties 
        #region Constructors (1) 
        public CustomButton()
		{
            ae.cw.cyw();
            // Idle and hovered fore colours both start from the same theme value, so by default
            // hovering changes only the border colour.
            Button_ForeColor_Idle = ObtaRia.Main.CurrentTheme.Button_ForeColor;
            Button_ForeColor_Hovered = ObtaRia.Main.CurrentTheme.Button_ForeColor;
            Button_ForeColor_Disabled = ObtaRia.Main.CurrentTheme.ButtonForeColor_Disabled;
            Button_BorderColor_Idle = ObtaRia.Main.CurrentTheme.Button_BorderColor;
            Button_BorderColor_Hovered = ObtaRia.Main.CurrentTheme.Button_BorderColor_MouseHover;
            Button_BorderColor_Disabled = ObtaRia.Main.CurrentTheme.ButtonBorderColor_Disabled;
            Button_BackColor_1_Idle = ObtaRia.Main.CurrentTheme.Button_BackColor1;
            Button_BackColor_2_Idle = ObtaRia.Main.CurrentTheme.Button_BackColor2;
            Button_BackColor_1_Disabled = ObtaRia.Main.CurrentTheme.ButtonBackColor_Disabled1;
            Button_BackColor_2_Disabled = ObtaRia.Main.CurrentTheme.ButtonBackColor_Disabled2;
            ButtonFont = ObtaRia.Main.CurrentTheme.NormalFont;
			InitializeComponent();

            // With UserPaint and AllPaintingInWmPaint, all drawing happens in the paint pass
            // without a separate background erase, and OptimizedDoubleBuffer avoids flicker on the
            // frequent Invalidate calls.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // A fully transparent border and transparent hover and pressed colours keep the base
            // flat-style painting from adding its own visuals under the custom gradient.
            FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
            FlatAppearance.BorderSize = 0;
            FlatAppearance.MouseDownBackColor = Color.Transparent;
            FlatAppearance.MouseOverBackColor = Color.Transparent;
            BackColor = Color.Transparent;
            Padding = new Padding(1);         
            // Default height and corner radius, applied last so callers can change them after
            // construction.
            Height = 22;
            Radius = 3;
            
		}
        #endregion Constructors 
        //-------------------------
        // Events
        //-------------------------
        #region Events And Overrides (9) 

        #region OnMouseDown (1) 
        /// <summary>
        /// overriden onMouseDown
        /// </summary>
        /// <param name="mevent"></param>
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);
            // While pressed, the Get_ButtonBackColor helpers swap the two idle gradient colours.
            isMouseDown = true;
            Invalidate();
        }
        #endregion OnMouseDown 
        #region OnMouseUp (1) 
        /// <summary>
        /// overriden onMouseUp
        /// </summary>
        /// <param name="mevent"></param>
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            isMouseDown = false;
            Invalidate();
        }
        #endregion OnMouseUp 
        #region ResetIsMouseOver (1) 
        /// <summary>
        /// function call to force mouse over state to be false
        /// </summary>
        public void ResetIsMouseOver()
        {
            // Lets outside code clear a stale hover state when no mouse-leave event will arrive.
            isMouseOver = false;
            Invalidate();
        }
        #endregion ResetIsMouseOver 
        #region OnMouseEnter (1) 
        /// <summary>
        /// overriden onMouseEnter
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            isMouseOver = true;
            // The hand cursor is set on enter and restored to the default on leave.
            Cursor = Cursors.Hand;
            Invalidate();
        }
        #endregion OnMouseEnter 
        #region OnMouseLeave (1) 
        /// <summary>
        /// overriden onMouseLeave
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            isMouseOver = false;
            Cursor = Cursors.Default;
            Invalidate();
        }
        #endregion OnMouseLeave 
        #region OnLeave (1) 
        /// <summary>
        /// overriden onLeave
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            // Focus changes also drive isMouseOver, so keyboard focus shows the hover border, fore
            // colour and hover image.
            isMouseOver = false;
            Invalidate();
        }
        #endregion OnLeave 
        #region OnEnter (1) 
        /// <summary>
        /// overriden onEnter
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            isMouseOver = true;
            Invalidate();
        }
        #endregion OnEnter 
        #region OnPaint (1) 
        /// <summary>
        /// overriden
        /// </summary>
        /// <param name="pevent"></param>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            // Painting goes through DrawingUtils.paintMe with this button; the drawing steps
            // themselves are in DoPaintMe.
            DrawingUtils.paintMe(this, pevent);
        }
        #endregion OnPaint 
        #region paintMe (1) 
        public void DoPaintMe(PaintEventArgs e)
        {
            // The caller's smoothing mode is saved and restored in the finally block, which also
            // covers the early returns below.
            var originalSmootheMode = e.Graphics.SmoothingMode;
            try
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                // Lets Button do its own painting and raise Paint before the custom layers are
                // drawn over it.
                base.OnPaint(e);

                #region Resize
                // Width becomes the measured text width plus horizontal padding plus 10. For
                // example, 60-pixel text with the default padding of 1 on each side gives 72. The
                // measurement uses the control's Font property, and Width is assigned only when it
                // differs, so the resize does not repeat on every paint.
                if (AutoSize)
                {
                    int w = TextRenderer.MeasureText(Text, Font).Width;
                    w += Padding.Left + Padding.Right + 10;
                    if (w != Width)
                    {
                        Width = w;
                    }
                }

                #endregion

                #region Background
                DrawBackground(e.Graphics);
                #endregion

                #region Content

                //_________________________
                // Content
                //_______

                Rectangle contentRect = ClientRectangle;
                // Content is laid out one pixel inside the client area, clear of the border.
                contentRect.Inflate(-1, -1);

                var isImage = Get_ImageToRender() != null;
                var isString = (!string.IsNullOrEmpty(Text));
                var isImageAndText = isImage && isString;

                // The format centres text both ways and adds the right-to-left direction flag only
                // when IsRightToLeft is true.
                StringFormat format = null;
                if (IsRightToLeft)
                    format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.MultiLineCenterCenter, StringAlignment.Center, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
                else
                    format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.MultiLineCenterCenter, StringAlignment.Center, StringAlignment.Center);

                // Image-and-text takes priority, then image only, then text only; with neither,
                // only the background is drawn.
                if (isImageAndText)
                {
                    DrawImageAndText(e.Graphics, contentRect, format);
                    return;
                }
                if (isImage)
                {
                    // The image is centred at its natural size. For example, with content at (1,1)
                    // sized 98x20 and a 16x16 image, it is drawn at (42,3).
                    Rectangle imageRect = new Rectangle(contentRect.X + (contentRect.Width / 2 - Get_ImageToRender().Width / 2), contentRect.Y + (contentRect.Height / 2 - Get_ImageToRender().Height / 2), Get_ImageToRender().Width, Get_ImageToRender().Height);
                    DrawImageWithoutText(e.Graphics, imageRect);
                    return;
                }
                if (isString)
                    DrawTextWithoutImage(e.Graphics, contentRect, format);

                #endregion
            }
            finally
            {
                e.Graphics.SmoothingMode = originalSmootheMode;
            }
        }

        #endregion
        #endregion Events And Overrides 
        #region Methods (4) 

        // Private Methods (4) 
        #region DrawBackground
        private void DrawBackground(Graphics g)
        {
            // Both gradient colours and the border colour depend on the current state, and the
            // radius rounds the corners.
            DrawingUtils.DrawGradientColoredHover(g, ClientRectangle, Get_ButtonBackColor1(), Get_ButtonBackColor2(), Get_ButtonBorderColor(), Radius, 0, 0, 0, 0);

        }
        #endregion
        #region DrawContent
        /// <summary>
        /// Centres the image plus a 4-pixel gap plus the text as one block. For example, with a
        /// rectangle at X=1 and 98 wide, a 16-pixel image and 40-pixel text give a 60-pixel block
        /// starting at X=20. Left-to-right, the image covers 20–36 and the text box starts at 38
        /// with width 42. Right-to-left, the text box starts at 20 and the image follows at its
        /// right edge, 62. The outerRect parameter is reused as the text box.
        /// </summary>
        private void DrawImageAndText(Graphics g, Rectangle outerRect, StringFormat textFormat)
        {
            Rectangle textRect = outerRect;
            int textWidth = (int)TextUtils.MeasureString(g, Text, GetButtonFont(), outerRect.Size, textFormat).Width;
            var tempTotalWidth = Get_ImageToRender().Width + textWidth + 4;
            int tempImageRectX = textRect.X + textRect.Width / 2 - tempTotalWidth / 2;
            int tempImageRectY = textRect.Y + textRect.Height / 2 - Get_ImageToRender().Height / 2;
            Rectangle imageRect;
            // In right-to-left layout the text comes first and the image sits after it on the
            // right.
            if (IsRightToLeft)
            {
                outerRect = new Rectangle(tempImageRectX, textRect.Y, textWidth + 2, textRect.Height);
                imageRect = new Rectangle(outerRect.Right, tempImageRectY, Get_ImageToRender().Width, Get_ImageToRender().Height);
            }
            else
            {
                imageRect = new Rectangle(tempImageRectX, tempImageRectY, Get_ImageToRender().Width, Get_ImageToRender().Height);
                outerRect = new Rectangle(imageRect.Right + 2, textRect.Y, textWidth + 2, textRect.Height);
            }


            DrawImageWithoutText(g, imageRect);

            DrawTextWithoutImage(g, outerRect, textFormat);
        }

        private void DrawImageWithoutText(Graphics g, Rectangle imageRect)
        {
            if (Enabled)
            {
                // Enabled images are drawn at natural size and clipped to the rectangle; disabled
                // ones go through DrawingUtils.drawAlphaImage with 0.5f.
                g.DrawImageUnscaledAndClipped(Get_ImageToRender(), imageRect);
            }
            else
            {
                DrawingUtils.drawAlphaImage(g, Get_ImageToRender(), imageRect, 0.5f);
            }
        }
        private void DrawTextWithoutImage(Graphics g, Rectangle outerRect, StringFormat textFormat)
        {
            // A new brush is made for each paint and disposed by the using block.
            using (var txtBrush = new SolidBrush(Get_ButtonForeColor()))
            {
                TextUtils.DrawString(g, Text, GetButtonFont(), txtBrush, outerRect, textFormat, false);
            }
        }

        #endregion
        #region Get_ButtonStates
        //--------
        private Image Get_ImageToRender()
        {
            // The hover image is used only when one is set, otherwise the idle image; the result
            // may be null, which DoPaintMe treats as no image.
            if (isMouseOver && Button_Image_Hover != null)
            {
                return Button_Image_Hover;
            }
            return Button_Image_Idle;
        }
        //--------
        private Color Get_ButtonBackColor1()
        {
            // Disabled wins over pressed. Pressed returns the second idle colour here and the
            // first in Get_ButtonBackColor2, reversing the gradient; hover does not change the
            // background.
            if (!Enabled)
                return Button_BackColor_1_Disabled;
            else if (isMouseDown)
                return Button_BackColor_2_Idle;
            else
                return Button_BackColor_1_Idle;
        }

        //---
        private Color Get_ButtonBackColor2()
        {
            // Mirror of Get_ButtonBackColor1, so the pair swaps when pressed.
            if (!Enabled)
                return Button_BackColor_2_Disabled;
            else if (isMouseDown)
                return Button_BackColor_1_Idle;
            else
                return Button_BackColor_2_Idle;
        }
        //-------
        private Color Get_ButtonForeColor()
        {
            // Disabled takes precedence over hover, and hover over idle, for both fore and border
            // colours.
            if (!Enabled)
                return Button_ForeColor_Disabled;
            else if (isMouseOver)
                return Button_ForeColor_Hovered;
            else
                return Button_ForeColor_Idle;
        }
        //----
        private Color Get_ButtonBorderColor()
        {
            if (!Enabled)
                return Button_BorderColor_Disabled;
            else if (isMouseOver)
                return Button_BorderColor_Hovered;
            else
                return Button_BorderColor_Idle;
        }
        //----
        private Font GetButtonFont()
        {
            // CustomFont overrides everything; otherwise NonResizableFont chooses between the two
            // fonts of ButtonFont.
            if (CustomFont != null)
                return CustomFont;
            else if (!useNonResizableFont)
                return ButtonFont.Font;
            else
                return ButtonFont.NonResizableFont;
        }


        #endregion
        protected override void Dispose(bool disposing)
		{
			// Releases the designer components container before the base Button is disposed.
			if (disposing && components != null)  
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
        #endregion Methods 

    }
}
