/*
 * A Panel with double-buffered user painting and transparent back color support, which also keeps
 * its scroll position when a child control is activated.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FenvoVo.CustomControls
{
    public class DoubleBufferPanel : Panel
    {
        // Fields
        private Container components;

        // Methods
        public DoubleBufferPanel()
        {
            this.InitializeComponent();
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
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

        private void InitializeComponent()
        {
            this.components = new Container();
        }

        /// <summary>
        /// WinForms calls this when a child is activated, to choose the scroll position. Returning
        /// the current DisplayRectangle location keeps the auto-scroll offset in place instead of
        /// jumping to that child.
        /// </summary>
        protected override Point ScrollToControl(Control activeControl)
        {
            return this.DisplayRectangle.Location;
        }
    }
}
