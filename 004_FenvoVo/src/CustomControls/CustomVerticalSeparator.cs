/*
 * A thin themed vertical line: a narrow control whose back color comes from
 * ObtaRia.Main.CurrentTheme and whose client area is painted through
 * DrawingUtils.DrawSolidColoredHover.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;

namespace FenvoVo.CustomControls
{
    public class CustomVerticalSeparator : UserControl, IPainter
    {
        // Fields
        private Container components;

        // Methods
        public CustomVerticalSeparator()
        {
            this.BackColor = ObtaRia.Main.CurrentTheme.VerticalSeparator_BackColor;
            this.InitializeComponent();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            // A width of 1 makes a single-pixel line, and the height is a starting value that
            // layout can change.
            this.Size = new Size(1, 100);
        }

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

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawingUtils.paintMe(this, e);
        }

        /// <summary>
        /// Base painting runs first. The same BackColor is then passed for both color arguments
        /// over the whole client rectangle.
        /// </summary>
        public void DoPaintMe(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawingUtils.DrawSolidColoredHover(e.Graphics, this.ClientRectangle, this.BackColor, this.BackColor, 5, 0, 0, 0, 0);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            base.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
