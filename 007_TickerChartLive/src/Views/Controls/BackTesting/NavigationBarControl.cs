/*
 * A themed strip lays out NavigationBarButtonControl children as one row of tabs and keeps the
 * last clicked one checked. The layout is done in the Paint handler, not by a layout engine: each
 * paint measures every visible button's text, sizes and places the buttons left to right, mirrors
 * them when RightToLeft is Yes, and records the row length in BarLength. OnResize invalidates so
 * that resizing re-runs this layout. OnControlAdded hooks MouseUp on every child so that a
 * completed click checks one button.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Common;
using ObtaRia;
namespace TickerChartLive.Views.Controls.BackTesting
{
    public class NavigationBarControl : Panel
    {
        /// <summary>
        /// Theme colors are shared by every instance and read once, when the type is first used, so
        /// they keep the theme that was current at that moment.
        /// </summary>
        public static Color ButtonBackColor1;
        public static Color ButtonBackColor2;
        public static Color ButtonMouseHoverColor;
        public static Color ButtonCheckedBackColor1;
        public static Color ButtonCheckedBackColor2;
        public static Color ButtonTextColor;
        public static Color ButtonCheckedTextColor;
        public static Color BorderColor;
        public static Color BackgroundColor;
        static NavigationBarControl()
        {
            ButtonBackColor1 = ObtaRia.Main.CurrentTheme.NavigationBar_Button_BackColor1;
            ButtonBackColor2 = ObtaRia.Main.CurrentTheme.NavigationBar_Button_BackColor2;
            ButtonMouseHoverColor = ObtaRia.Main.CurrentTheme.NavigationBar_Button_MouseHoverColor;
            ButtonCheckedBackColor1 = ObtaRia.Main.CurrentTheme.NavigationBar_Button_CheckedBackColor1;
            ButtonCheckedBackColor2 = ObtaRia.Main.CurrentTheme.NavigationBar_Button_CheckedBackColor2;
            ButtonTextColor = ObtaRia.Main.CurrentTheme.NavigationBar_Button_TextColor;
            ButtonCheckedTextColor = ObtaRia.Main.CurrentTheme.NavigationBar_Button_CheckedTextColor;
            BorderColor = ObtaRia.Main.CurrentTheme.NavigationBar_BorderColor;
            BackgroundColor = ObtaRia.Main.CurrentTheme.NavigationBar_BackgroundColor;
        }

        #region Instances Variables

        /// <summary>
        /// Holds the end of the laid-out row, written by the Paint handler and exposed through
        /// BarLength.
        /// </summary>
        int _barLength;
        #endregion

        #region Constructors

        public NavigationBarControl()
        {
            // Double buffering with user painting hides flicker while the Paint handler moves and
            // resizes the buttons.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            InitializeComponent();
            BackColor = BackgroundColor;
            Paint += new PaintEventHandler(NavigationBar_Paint);
            base.Font = ObtaRia.Main.CurrentTheme.SmallBoldFont.NonResizableFont;
            // Buttons are given Height - 5, so this makes them 30 pixels tall.
            this.Height = 35;
        }
        #endregion

        #region Properties
        public bool IsRightToLeft
        {
            get { return RightToLeft == RightToLeft.Yes; }
        }

        #endregion

        #region Protected Methods
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // AutoSize is turned off so that the widths set in the Paint handler are kept.
            e.Control.AutoSize = false;
            // Every child is hooked, but NavigationBar_Click ignores senders that are not
            // NavigationBarButtonControl.
            e.Control.MouseUp += new MouseEventHandler(NavigationBar_Click);
        }

        private void NavigationBar_Click(object sender, MouseEventArgs e)
        {
            if (!(sender is NavigationBarButtonControl))
                return;

            System.Drawing.Rectangle rect = ((NavigationBarButtonControl)sender).ClientRectangle;

            // A release outside the button, for example after dragging off it, leaves the
            // selection unchanged.
            if (!rect.Contains(e.Location))
                return;

            for (int i = 0; i < Controls.Count; i++)
            {
                if (Controls[i] is NavigationBarButtonControl)
                {
                    NavigationBarButtonControl temp = Controls[i] as NavigationBarButtonControl;
                    // Buttons are matched by window handle, so only the released-on button ends up
                    // checked.
                    temp.Checked = ((NavigationBarButtonControl)sender).Handle == temp.Handle;
                }
            }
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            // Invalidating forces a repaint, and the repaint recomputes button sizes and
            // positions.
            Invalidate();

        }

        /// <summary>
        /// Gives the row length at the last paint, including the trailing 10-pixel gap, and is 0
        /// until a visible button has been painted.
        /// </summary>
        public int BarLength
        {
            get { return _barLength; }
            set { _barLength = value; }
        }

        private void NavigationBar_Paint(object sender, PaintEventArgs e)
        {


            // l is the running x offset and starts at a 20-pixel margin; x is used as the y
            // coordinate and stays 0.
            int l = 20;
            int x = 0;
            for (int i = 0; i < Controls.Count; i++)
            {
                if (Controls[i] is NavigationBarButtonControl)
                {
                    NavigationBarButtonControl barB = (Controls[i] as NavigationBarButtonControl);
                    if (barB.Visible)
                    {
                        int sw = (int)e.Graphics.MeasureString(barB.Text, Font).Width;
                        if (barB.HasNotifications)
                            sw += (int)e.Graphics.MeasureString(barB.NotificationText, Font).Width;
                        // The width is the measured text, plus notification text if any, with 20
                        // pixels of padding; hidden buttons take no space.
                        barB.Width = sw + 20;
                        barB.Height = Height - 5;
                        Point o = new Point(l, x);
                        // Example: text widths 40 and 60 give buttons 60 and 80 wide, placed at x
                        // 20 and 90, with BarLength ending at 180.
                        l = l + 10 + barB.Width;
                        if (IsRightToLeft)
                            o = new Point(Parent.Width - o.X - barB.Width, x);

                        barB.Location = o;
                        BarLength = l;
                    }

                }
            }

            using (Pen pen = new Pen(BorderColor, 1))
            {
                // Draws a one-pixel border along the top edge.
                e.Graphics.DrawLine(pen, 0, 0, Width, 0);
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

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

    }
}
