/*
 * A clickable panel that paints itself, showing an image with a header line of text above it and a
 * bold line below it, in theme colors. The constructor stores the image and both texts, builds
 * three drawn helper objects in PrepareItems, then hooks paint and mouse events. The helpers are
 * never added to Controls; the Paint handler positions and draws them on every repaint. The mouse
 * handlers only set two flags and invalidate, and the paint path reads those flags to choose the
 * border and fill colors, so the visual state changes only through a repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls.DrawnControls;

namespace TickerChartLive.Views.Controls.Login
{
    /// <summary>
    /// Panel whose whole surface, including the child image and labels, is drawn in its own Paint
    /// handler.
    /// </summary>
    public class LoginOptionsControl : Panel
    {
        #region Fields
        private Image mLoginOptionImage;
        private string mLoginOptionHeaderText;
        private string mLoginOptionButtomText;
        private DrawnImageControl mLoginOptionImageControl;
        private DrawnLabelControl mLoginOptionHeaderLabel;
        private DrawnLabelControl mLoginOptionButtomLabel;
        /// <summary>
        /// Set between MouseEnter and MouseLeave; with mMouseDown it decides the border color.
        /// </summary>
        private bool mMouseOver;
        /// <summary>
        /// Set between MouseDown and MouseUp; it selects the pressed fill and also forces the hover
        /// border.
        /// </summary>
        private bool mMouseDown;


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructor
        public LoginOptionsControl(Image loginOptionImage, string loginOptionHeaderText, string loginOptionButtomText)
        {
            // Double buffering with all painting in WM_PAINT keeps the full custom repaint from
            // flickering on every hover or press change.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            // Lets BackColor be transparent without the Panel raising an error.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // The same theme color is the idle fill in DrawControlBackColorAndBorder, so the panel
            // looks the same before and after its first custom paint.
            this.BackColor = ObtaRia.Main.CurrentTheme.CustomDialogBox_BodyBackColor;
            mLoginOptionImage = loginOptionImage;
            mLoginOptionHeaderText = loginOptionHeaderText;
            mLoginOptionButtomText = loginOptionButtomText;
            // Sets the default 292x151 size that the paint layout centers against.
            InitializeComponent();

            // Must come after the fields are set, because it copies the image and texts into the
            // helpers, and before Paint is hooked, because the Paint handler dereferences them.
            PrepareItems();
            this.Paint += LoginOptionsControl_Paint;
            this.MouseEnter += LoginOptionsControl_MouseEnter;
            this.MouseLeave += LoginOptionsControl_MouseLeave;
            this.MouseDown += LoginOptionsControl_MouseDown;
            this.MouseUp += LoginOptionsControl_MouseUp;
        }
        #endregion

        #region Overrides
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Private
        private void PrepareItems()
        {
            this.mLoginOptionImageControl = new DrawnImageControl();
            this.mLoginOptionImageControl.BorderType = DrawnImageBorderType.None;
            this.mLoginOptionImageControl.Image = this.mLoginOptionImage;
            this.mLoginOptionImageControl.SizeMode = DrawnImageSizeMode.CenterImage;
            // 
            // mLoginOptionHeaderLabel
            // 
            this.mLoginOptionHeaderLabel = new DrawnLabelControl();
            this.mLoginOptionHeaderLabel.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            this.mLoginOptionHeaderLabel.Text = this.mLoginOptionHeaderText;
            this.mLoginOptionHeaderLabel.HoverForeColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            this.mLoginOptionHeaderLabel.IdleForeColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            this.mLoginOptionHeaderLabel.Alignment = StringAlignment.Center;
            // 
            // mLoginOptionButtomLabel
            // 
            this.mLoginOptionButtomLabel = new DrawnLabelControl();
            this.mLoginOptionButtomLabel.Font = ObtaRia.Main.CurrentTheme.LargeBoldFont.NonResizableFont;
            this.mLoginOptionButtomLabel.HoverForeColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            this.mLoginOptionButtomLabel.IdleForeColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            this.mLoginOptionButtomLabel.BorderColor = Color.Transparent;
            this.mLoginOptionButtomLabel.BorderHoverColor = Color.Transparent;
            this.mLoginOptionButtomLabel.IdleBackColor1 = Color.Transparent;
            this.mLoginOptionButtomLabel.IdleBackColor2 = Color.Transparent;
            this.mLoginOptionButtomLabel.Text = this.mLoginOptionButtomText;
            this.mLoginOptionButtomLabel.Alignment = StringAlignment.Center;
            this.mLoginOptionButtomLabel.LineAlignment = StringAlignment.Center;
        }

        private void LoginOptionsControl_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                DrawControlBackColorAndBorder(e.Graphics);

                int width = this.Width;
                Size imageSize = new Size(20, 20);
                Point imagePoint = new Point(30, this.Height / 2 - imageSize.Height / 2);
                // The image is 20x20 at x=30 and centered vertically: with the default height of
                // 151, its top is 151/2 - 10 = 65.
                mLoginOptionImageControl.Prepare(this.ClientRectangle, imagePoint, imageSize);

                SizeF headerLabelSize = new SizeF(width, 29);
                // Places the header 40 pixels above the image's Rect, which the Prepare call just
                // above has computed, so these Prepare calls must stay in this order. With the 151
                // height that is 65 - 40 = 25.
                Point headerLabelPoint = new Point(20, mLoginOptionImageControl.Rect.Top - 40);
                mLoginOptionHeaderLabel.Prepare(this.ClientRectangle, headerLabelPoint, width, headerLabelSize);

                SizeF bottomLabelSize = new SizeF(width, 29);
                // Anchored 30 pixels below the header's prepared Rect, chaining the layout image →
                // header → bottom label.
                Point bottomLabelPoint = new Point(10, mLoginOptionHeaderLabel.Rect.Bottom + 30);
                mLoginOptionButtomLabel.Prepare(this.ClientRectangle, bottomLabelPoint, width, bottomLabelSize);

                this.mLoginOptionImageControl.Draw(e.Graphics);
                this.mLoginOptionHeaderLabel.Draw(e.Graphics);
                this.mLoginOptionButtomLabel.Draw(e.Graphics);
            }
            catch (Exception ex)
            {
                // A failure in layout or drawing is logged and swallowed, so it does not escape
                // the Paint event.
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void LoginOptionsControl_MouseEnter(object sender, EventArgs e)
        {
            mMouseOver = true;
            // Compares first so the cursor is assigned only when it actually differs.
            if (this.Cursor != Cursors.Hand)
            {
                this.Cursor = Cursors.Hand;
            }
            // The hover flag takes effect only in the next paint, so a repaint is requested.
            this.Invalidate();
        }

        private void LoginOptionsControl_MouseLeave(object sender, EventArgs e)
        {
            mMouseOver = false;
            if (this.Cursor != Cursors.Default)
            {
                this.Cursor = Cursors.Default;
            }
            this.Invalidate();
        }


        /// <summary>
        /// Releasing the button restores the idle fill on the next repaint; the border stays in
        /// hover color while the pointer remains over the panel.
        /// </summary>
        private void LoginOptionsControl_MouseUp(object sender, MouseEventArgs e)
        {
            mMouseDown = false;
            this.Invalidate();
        }
        private void LoginOptionsControl_MouseDown(object sender, MouseEventArgs e)
        {
            mMouseDown = true;
            this.Invalidate();
        }

        private void DrawControlBackColorAndBorder(Graphics g)
        {
            Color bordercolor;
            // The idle group-box border is used only when the panel is neither hovered nor
            // pressed; either flag alone switches it to the hover border.
            if (mMouseOver == false && mMouseDown == false)
            {
                bordercolor = ObtaRia.Main.CurrentTheme.GroupBox_BorderColor;
            }
            else
            {
                bordercolor = ObtaRia.Main.CurrentTheme.Button_BorderColor_MouseHover;
            }

            Color backcolor;
            // Only the pressed state changes the fill; hovering alone keeps the dialog body color.
            if (mMouseDown == false)
            {
                backcolor = ObtaRia.Main.CurrentTheme.CustomDialogBox_BodyBackColor;
            }
            else
            {
                backcolor = ObtaRia.Main.CurrentTheme.FlatButton_Pressed_BackColor;
            }

            // Fills a path from DrawingUtils.RoundSpecificRectCorners over the whole control with
            // radius 5, the first two corner flags on and the last two off; the path and brush are
            // disposed after use.
            using (System.Drawing.Drawing2D.GraphicsPath roundGp = DrawingUtils.RoundSpecificRectCorners(new Rectangle(0, 0, this.Width, this.Height), 5, true, true, false, false))
            using (SolidBrush solidBrush = new SolidBrush(backcolor))
            {
                g.FillPath(solidBrush, roundGp);
            }

            // Drawn after the fill so the border stays on top of it.
            DrawingUtils.DrawBorderSemiRoundCorners(g, this.ClientRectangle, bordercolor);
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Size = new System.Drawing.Size(292, 151);
        }
        #endregion
    }
}
