/*
 * Draws a small button with three vertical dots, and raises VerticalThreeDotsClicked when it is
 * pressed. It paints with idle or hover colours depending on whether the mouse is over it. When
 * the mouse first enters, it shows a shared custom-text tooltip above the control, and hides it
 * when the mouse leaves. The hover flag's setter repaints, so every state change goes straight to
 * a redraw.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.ToolTips;

namespace FenvoVo.CustomControls {

    public class VerticalThreeDotsControl : UserControl {
        public event EventHandler VerticalThreeDotsClicked;

        bool _MouseHover;
        /// <summary>
        /// Repaints on every assignment, including the one made on each mouse move.
        /// </summary>
        private bool MouseHover {
            get {
                return this._MouseHover;
            }
            set {
                this._MouseHover = value;
                this.Invalidate();
            }
        }

        public Color IdleBackColor { get; set; }
        public Color IdleDotsColor { get; set; }
        public Color HoverBackColor { get; set; }
        public Color HoverDotsColor { get; set; }
        public string VerticalThreeDotsToolTipText { get; set; }

        private IContainer components;

        public VerticalThreeDotsControl() {
            FenvoVo.AssemblyHelper.Load();

            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.IdleBackColor = Color.Transparent;
            // Colour defaults are read from the current theme once, at construction.
            this.IdleDotsColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            this.HoverBackColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_BackColor;
            this.HoverDotsColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_HoverForeColor;
            this.InitializeComponent();

            this.BackColor = Color.Transparent;
            this.Paint += cntrl_ThreeDotsMenu_Paint;
            this.MouseMove += cntrl_ThreeDotsMenu_MouseMove;
            this.MouseLeave += cntrl_ThreeDotsMenu_MouseLeave;
            this.MouseDown += cntrl_ThreeDotsMenu_MouseDown;
        }

        void cntrl_ThreeDotsMenu_Paint(object sender, PaintEventArgs e) {
            Color bgColor = IdleBackColor;
            Color dotsColor = IdleDotsColor;

            if (MouseHover) {
                bgColor = HoverBackColor;
                dotsColor = HoverDotsColor;
            }

            // Dot positions come from the clip rectangle. With a width of 21, x is 10 - 1 = 9, and
            // the 3x3 dots sit at y 4, 9 and 14 with 2-pixel gaps.
            Size dotSize = new Size(3, 3);
            int x = e.ClipRectangle.Width / 2 - dotSize.Width / 2;
            int y = 4;

            Rectangle dot1 = new Rectangle(x, y, dotSize.Width, dotSize.Height);
            Rectangle dot2 = new Rectangle(x, dot1.Bottom + 2, dotSize.Width, dotSize.Height);
            Rectangle dot3 = new Rectangle(x, dot2.Bottom + 2, dotSize.Width, dotSize.Height);

            using (SolidBrush bgBrush = new SolidBrush(bgColor)) {
                // Fills the whole clip area first, so the background colour behind the dots
                // switches with hover.
                e.Graphics.FillRectangle(bgBrush, e.ClipRectangle);
            }

            using (SolidBrush dotsBrush = new SolidBrush(dotsColor)) {
                e.Graphics.FillRectangle(dotsBrush, dot1);
                e.Graphics.FillRectangle(dotsBrush, dot2);
                e.Graphics.FillRectangle(dotsBrush, dot3);
            }
        }

        void cntrl_ThreeDotsMenu_MouseMove(object sender, MouseEventArgs e) {
            // The tooltip is shown only on the first move after the mouse enters, because the
            // hover flag is set to true right after.
            if (!this.MouseHover) {
                CustomTextToolTip.Instance.ToolTipText = VerticalThreeDotsToolTipText;
                ToolTipService.Instance.Show(CustomTextToolTip.Instance, this, this.GetToolTipLocation());
            }

            this.MouseHover = true;
            this.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Fires on mouse down, not on a completed click, and passes the MouseEventArgs through as
        /// the event data.
        /// </summary>
        void cntrl_ThreeDotsMenu_MouseDown(object sender, MouseEventArgs e) {
            if (VerticalThreeDotsClicked != null) {
                VerticalThreeDotsClicked(this, e);
            }
        }

        void cntrl_ThreeDotsMenu_MouseLeave(object sender, EventArgs e) {
            this.MouseHover = false;
            ToolTipService.Instance.Hide(ToolTipType.CustomTextToolTip);
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Places the tooltip 5 pixels above the control, left-aligned. Under the Arabic flag it is
        /// right-aligned with the control's right edge instead. The result is converted to screen
        /// coordinates for the tooltip service.
        /// </summary>
        Point GetToolTipLocation() {
            Rectangle arrowRect = Rectangle.Empty;
            arrowRect = this.ClientRectangle;

            Point location = new Point(arrowRect.X, (arrowRect.Y - 5) - CustomTextToolTip.Instance.Height);

            // adjust the location for Arabic locale
            if (Common.GlobalFlags.IsArabic) {
                location = new Point(location.X + arrowRect.Width - CustomTextToolTip.Instance.Width, location.Y);
            }

            return this.PointToScreen(location);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Default size is 21x21, which fits the three dots drawn in Paint.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(21, 21);
        }

    }

}
