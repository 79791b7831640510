/*
 * Provides a borderless dialog whose title bar is hand-painted on a transparent panel created in
 * Load: title text, a row of TitleButton objects and an optional bottom line. The constructor adds
 * the close button first, so it sits at index 0 of titleButtons and is placed rightmost.
 * Properties that change button layout set Updateason, and the next panel Paint arranges the
 * buttons once and clears the flag. Panel mouse events drive the hover cursor, tooltips, button
 * clicks and moving the form by dragging the title area. Escape and the close button both go
 * through the overridable CloseClicked.
 */
using Common;
using Common.ServerLogger;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.ToolTips;
using ObtaRia;
using TickerChartLive.Services.TextTranslation;

namespace FenvoVo.CustomControls.Forms
{
    public class FlatDialog : Form
    {
        #region Members
        private bool showTiltleBorder;
        private bool showCloseButton;
        private int spacingBetweenTitleButtons;
        private int titleLeftRightPadding;
        private int titleHeight;
        private bool allowDragging;
        private Color borderBackColor;
        private Color titleBackColor;
        private Color titleBorderColor;
        private Color titleForeColor;
        private Font titleFont;
        /// <summary>
        /// Created in the constructor before anything can reach ButtonCloseIdle or
        /// ButtonCloseHover, which forward to it.
        /// </summary>
        private TitleButton TitleCloseButton;
        private bool Updateason; //as an optimization when the layout make not change anything and no Paint is required
        /// <summary>
        /// List order is layout order: buttons are placed from the right edge leftward, and
        /// ArrangeTitleButtons treats index 0 as the close button.
        /// </summary>
        List<TitleButton> titleButtons;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Created in Load rather than in InitializeComponent, so it is null until Load runs.
        /// </summary>
        private Panel pnlTitle;
        /// <summary>
        /// True when the current press began on a title button; that press then does not move the
        /// form.
        /// </summary>
        private bool isDragging;
        /// <summary>
        /// Press point in panel coordinates, used as the origin of the drag offset.
        /// </summary>
        private Point mouseDownLocation;
        #endregion

        #region Properties
        /// <summary>
        /// Read only when the title panel paints; setting it does not repaint.
        /// </summary>
        public bool ShowTiltleBorder
        {
            get { return showTiltleBorder; }
            set
            {
                showTiltleBorder = value;
            }
        }
        /// <summary>
        /// Besides hiding the button, turning this off also disables closing with Escape.
        /// </summary>
        public bool ShowCloseButton
        {
            get { return showCloseButton; }
            set
            {
                showCloseButton = value;
                Updateason = true;
            }
        }
        public int SpacingBetweenTitleButtons
        {
            get { return spacingBetweenTitleButtons; }
            set
            {
                spacingBetweenTitleButtons = value;
                Updateason = true;
            }
        }
        public int TitleLeftRightPadding
        {
            get { return titleLeftRightPadding; }
            set
            {
                titleLeftRightPadding = value;
                Updateason = true;
            }
        }
        public int TitleHeight
        {
            get { return titleHeight; }
            set
            {
                titleHeight = value;
                Updateason = true;
            }
        }
        public bool AllowDragging
        {
            get { return allowDragging; }
            set
            {
                allowDragging = value;
            }
        }
        /// <summary>
        /// The color and font properties are read only while painting; setting them does not
        /// invalidate.
        /// </summary>
        public Color BorderBackColor
        {
            get { return borderBackColor; }
            set
            {
                borderBackColor = value;
            }
        }
        public Color TitleBackColor
        {
            get { return titleBackColor; }
            set
            {
                titleBackColor = value;
            }
        }
        public Color TitleBorderColor
        {
            get { return titleBorderColor; }
            set
            {
                titleBorderColor = value;
            }
        }
        public Color TitleForeColor
        {
            get { return titleForeColor; }
            set
            {
                titleForeColor = value;
            }
        }
        public Font TitleFont
        {
            get { return titleFont; }
            set
            {
                titleFont = value;
            }
        }
        public Image ButtonCloseIdle
        {
            get { return TitleCloseButton.ButtonIdleImage; }
            set
            {
                TitleCloseButton.ButtonIdleImage = value;
                Updateason = true;
            }
        }
        public Image ButtonCloseHover
        {
            get { return TitleCloseButton.ButtonHoverImage; }
            set
            {
                TitleCloseButton.ButtonHoverImage = value;
                Updateason = true;
            }
        }
        #endregion

        public FlatDialog()
        {
            // Runs before TitleCloseButton exists; the setter only stores the field and sets the
            // flag.
            ShowCloseButton = true;

            Updateason = true;

            mouseDownLocation = Point.Empty;
            SpacingBetweenTitleButtons = 10;
            TitleHeight = 40;
            TitleLeftRightPadding = 10;
            BackColor = Main.CurrentTheme.CustomDialogBox_BodyBackColor;
            BorderBackColor = Main.CurrentTheme.BorderColor;
            TitleBackColor = Main.CurrentTheme.FlatDialog_HeaderBackColor;
            TitleBorderColor = Main.CurrentTheme.BorderColor;
            TitleForeColor = Main.CurrentTheme.LabelForeColor;
            TitleFont = Main.CurrentTheme.NormalFont.NonResizableFont;

            titleButtons = new List<TitleButton>();
            // CloseClicked is passed in as the button's handler, so a click takes the same
            // overridable path as Escape.
            TitleCloseButton = new TitleButton(Main.CurrentTheme.Close_IdleImage, Main.CurrentTheme.Close_HoverImage, TcTextTranslation.ArabizingFormText("Close", 3), CloseClicked);
            // First button added, so it is index 0.
            AddTitleButton(TitleCloseButton);
            // Sets ClientSize and Text after the defaults above.
            InitializeComponent();

            ShowTiltleBorder = false;
            ShowCloseButton = true;
            AllowDragging = true;
            ShowIcon = false;
            ShowInTaskbar = false;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterParent;
            RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            // Lets the form see Escape even when a child control has focus.
            KeyPreview = true;
            KeyDown += new KeyEventHandler(Form_KeyDown);

            Paint += new PaintEventHandler(FlatDialog_Paint);
            Load += new EventHandler(FlatDialog_Load);
        }

        /// <summary>
        /// Appended buttons go further left. This does not set Updateason, so a button added after
        /// the title has painted is not placed until a layout property changes or HandleUpdateWidth
        /// runs.
        /// </summary>
        public void AddTitleButton(TitleButton titleButton)
        {
            titleButtons.Add(titleButton);
        }

        #region Internal Event Handlers
        private void FlatDialog_Load(object sender, EventArgs e)
        {
            // The panel keeps the default location (0,0), so its coordinates equal form client
            // coordinates, which the tooltip placement relies on.
            pnlTitle = new Panel();
            SuspendLayout();
            // Sized to the form width at load; later width changes reach it only through
            // HandleUpdateWidth.
            pnlTitle.Size = new Size(Width, TitleHeight);
            pnlTitle.BackColor = Color.Transparent;
            pnlTitle.Paint += new PaintEventHandler(PnlTitle_Paint);
            pnlTitle.MouseClick += new MouseEventHandler(PnlTitle_MouseClick);
            pnlTitle.MouseMove += new MouseEventHandler(PnlTitle_MouseMove);
            pnlTitle.MouseDown += new MouseEventHandler(PnlTitle_MouseDown);
            pnlTitle.MouseUp += new MouseEventHandler(PnlTitle_MouseUp);
            pnlTitle.MouseLeave += new EventHandler(PnlTitle_MouseLeave);

            pnlTitle.Width = Width;
            Controls.Add(pnlTitle);
            ResumeLayout(false);
        }
        private void FlatDialog_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                //draw client
                using (SolidBrush brsh = new SolidBrush(BackColor))
                {
                    // Body fill over the clip area, then a band TitleHeight tall for the title,
                    // then the outer border from DrawingUtils.DrawBorder.
                    e.Graphics.FillRectangle(brsh, e.ClipRectangle);
                }

                //draw title
                using (SolidBrush brsh = new SolidBrush(TitleBackColor))
                {
                    e.Graphics.FillRectangle(brsh, new RectangleF(0, 0, e.ClipRectangle.Width, TitleHeight));
                }

                //draw outer border of the form
                DrawingUtils.DrawBorder(e.Graphics, ClientRectangle, BorderBackColor, 0, 0, 0, 0, 0);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void PnlTitle_MouseLeave(object sender, EventArgs e)
        {
            // Clears hover on every button and resets the cursor so nothing stays highlighted
            // after the pointer leaves.
            Cursor = Cursors.Default;
            for (int i = 0; i < titleButtons.Count; i++)
            {
                titleButtons[i].IsMouseHover = false;
            }
        }

        private void PnlTitle_MouseMove(object sender, MouseEventArgs e)
        {
            bool mouseHoverAnyButton;
            TitleButtons_HandleMouseMove(e.Location, out mouseHoverAnyButton);
            if (mouseHoverAnyButton && Cursor != Cursors.Hand)
            {
                Cursor = Cursors.Hand;
            }
            else if (!mouseHoverAnyButton && Cursor != Cursors.Default)
            {
                Cursor = Cursors.Default;
            }
            // A press that began on a title button never moves the form.
            if (isDragging)
            {
                return;
            }
            if (e.Button == MouseButtons.Left && AllowDragging)
            {
                // Panel coordinates move with the form, so the offset is measured from the press
                // point each time. Example: a press at (100,20) and a move to (130,25) shift the
                // form by (30,5), and the pointer is then back at (100,20) in panel coordinates.
                Location = new Point(this.Location.X + (e.X - mouseDownLocation.X), this.Location.Y + (e.Y - mouseDownLocation.Y));
            }
        }

        private void PnlTitle_MouseDown(object sender, MouseEventArgs e)
        {
            bool mouseHoverAnyButton;
            TitleButtons_HandleMouseMove(e.Location, out mouseHoverAnyButton);
            // Checks hover at the press point, so the drag decision holds until MouseUp.
            isDragging = mouseHoverAnyButton;
            mouseDownLocation = e.Location;
        }

        /// <summary>
        /// Lets every button update its hover state from the pointer, reports through
        /// mouseHoverAnyButton whether any is hovered, and shows the tooltip of each hovered button
        /// with text.
        /// </summary>
        private void TitleButtons_HandleMouseMove(Point mouseLocation, out bool mouseHoverAnyButton)
        {
            mouseHoverAnyButton = false;
            for (int i = 0; i < titleButtons.Count; i++)
            {
                TitleButton titleButton = titleButtons[i];
                bool mouseOverButton;
                titleButton.HandleMouseMove(mouseLocation, out mouseOverButton);
                //handle invalidation of the button
                if (mouseOverButton)
                {
                    //hide all tooltip
                    ToolTipService.Instance.Hide(ToolTipType.CustomTextToolTip);
                    // When a button reports mouseOverButton, the shared tooltip is hidden and only
                    // that button's rectangle is repainted.
                    pnlTitle.Invalidate(titleButton.Rect);
                }
                mouseHoverAnyButton = mouseHoverAnyButton || titleButton.IsMouseHover;
                //handle tooltip for title button
                if (titleButton.IsMouseHover && !String.IsNullOrEmpty(titleButton.ToolTipText))
                {
                    CustomTextToolTip.Instance.ToolTipText = titleButton.ToolTipText;
                    CustomTextToolTip.Instance.Alignment = GlobalFlags.IsArabic ? ToolTipAlignment.ParentBottom_EndsWithParentLeft : ToolTipAlignment.ParentBottom_EndsWithParentRight;
                    Rectangle adjustedRect = titleButton.Rect;
                    // Raised 2 px and converted with the form's RectangleToScreen, which is
                    // correct because the panel sits at the form's origin.
                    adjustedRect.Y -= 2;
                    ToolTipService.Instance.Show(CustomTextToolTip.Instance, this, RectangleToScreen(adjustedRect));
                }
            }
        }
        private void PnlTitle_MouseUp(object sender, MouseEventArgs e)
        {
            isDragging = false;
            mouseDownLocation = Point.Empty;
        }
        private void PnlTitle_MouseClick(object sender, MouseEventArgs e)
        {
            for (int i = 0; i < titleButtons.Count; i++)
            {
                TitleButton titleButton = titleButtons[i];
                bool handledMouseClick = titleButton.HandleMouseClick(e.Location);
                // The first button that handles the click stops the loop, so earlier buttons in
                // the list win where rectangles overlap.
                if (handledMouseClick) { break; }
            }
        }
        private void PnlTitle_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                // Layout is done once per change, inside paint, where pnlTitle exists.
                if (Updateason)
                {
                    ArrangeTitleButtons();
                    Updateason = false;
                }

                SizeF textSize = e.Graphics.MeasureString(Text, TitleFont);
                // Vertical centring example: a panel 40 tall and text 17 tall give y = (int)(20 -
                // 8.5) = 11.
                Rectangle titleTextRect = new Rectangle(TitleLeftRightPadding, (int)(pnlTitle.Height / 2 - textSize.Height / 2), (int)Math.Ceiling(textSize.Width), (int)Math.Ceiling(textSize.Height));
                titleTextRect = DrawingUtils.rtl(GlobalFlags.IsArabic, titleTextRect, ClientRectangle);

                StringFormat format = null;
                if (GlobalFlags.IsArabic)
                {
                    // Both languages use the same format type; only the right-to-left flag
                    // differs.
                    format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.ArabicText, StringAlignment.Near, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
                }
                else
                {
                    format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.ArabicText, StringAlignment.Near, StringAlignment.Center);
                }
                using (SolidBrush brush = new SolidBrush(TitleForeColor))
                {
                    e.Graphics.DrawString(Text, TitleFont, brush, titleTextRect, format);
                }
                for (int i = 0; i < titleButtons.Count; i++)
                {
                    TitleButton titleButton = titleButtons[i];
                    titleButton.Draw(e.Graphics);
                }
                if (ShowTiltleBorder)
                {
                    // Draws along the panel's last pixel row.
                    e.Graphics.DrawLine(new Pen(TitleBorderColor), new Point(pnlTitle.Left, pnlTitle.Height - 1), new Point(pnlTitle.Right, pnlTitle.Height - 1));
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void ArrangeTitleButtons()
        {
            // Example: Width 800 and padding 10 place the first button from 790; if its Rect.Left
            // ends at 770, the next is placed from 760 with the default spacing of 10.
            int xPosition = this.Width - TitleLeftRightPadding;
            for (int i = 0; i < titleButtons.Count; i++)
            {
                // A hidden close button gets an empty rectangle and leaves xPosition unchanged, so
                // the next button takes the rightmost slot.
                if (i == 0 && !ShowCloseButton)
                {
                    titleButtons[i].Rect = Rectangle.Empty;
                    continue;
                }
                titleButtons[i].SetLocation(xPosition, TitleHeight);
                xPosition = titleButtons[i].Rect.Left - SpacingBetweenTitleButtons;
            }
            for (int i = 0; i < titleButtons.Count; i++)
            {
                // Runs after every position is set, and gives each button the panel's client area.
                titleButtons[i].UpdateLayout(pnlTitle.ClientRectangle);
            }
        }
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes only when the close button is shown, and goes through CloseClicked so
            // overrides apply.
            if (!ShowCloseButton) { return; }
            if (e.KeyCode != Keys.Escape) { return; }
            CloseClicked(sender, EventArgs.Empty);
        }
        #endregion

        #region Overridable
        protected virtual void CloseClicked(Object sender, EventArgs e)
        {
            // The base version only closes; derived dialogs can override this to change what both
            // Escape and the close button do.
            Close();
        }
        #endregion
        #region Internal Methods
        protected void HandleUpdateWidth()
        {
            // Requires pnlTitle, so it can be called only after Load; the next panel Paint
            // re-arranges the buttons for the new width.
            pnlTitle.Width = Width;
            Updateason = true;
        }
        #endregion

        #region Autogenerated
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Text = "FlatDialog-07530721";
        }
        #endregion
        #endregion
    }
}
