/*
 * Draws a rounded, theme-colored bar whose filled part shows where ProgressBarValue lies between
 * MinimumValue and MaximumValue. Each property setter stores the number and invalidates the
 * control. OnPaint hands off to DrawingUtils.paintMe, and DoPaintMe calls roundButton_Paint, which
 * fills the rounded background and then the progress region.
 */
using Common;

using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace FenvoVo.CustomControls
{
    public class CustomProgressBar : UserControl, IPainter
    {
        private System.ComponentModel.Container components = null;

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }


        #region Properties
        /// <summary>
        /// No check ties the minimum, maximum and value together; the paint code handles an empty
        /// range by drawing no fill.
        /// </summary>
        public int MinimumValue
        {
            get
            {
                return _min;
            }
            set
            {
                _min = value;
                this.Invalidate();
            }
        }

        public int MaximumValue
        {
            get
            {
                return _max;
            }
            set
            {
                _max = value;
                this.Invalidate();
            }
        }

        public int ProgressBarValue
        {
            get
            {
                return _progress;
            }
            set
            {
                _progress = value;
                this.Invalidate();
            }
        }

        #endregion

        #region Field

        private Color _backColor = ObtaRia.Main.CurrentTheme.ProgressBar_BackColor;

        private Color _foreColor = ObtaRia.Main.CurrentTheme.ProgressBar_ForeColor;

        /// <summary>
        /// These defaults show 20 on a 0..100 scale until a caller sets the properties.
        /// </summary>
        private int _max = 100;
        private int _progress = 20;
        private int _min = 0;
        #endregion

        #region Constructor
        public CustomProgressBar()
            : base()
        {
            
            _backColor = ObtaRia.Main.CurrentTheme.ProgressBar_BackColor;
            _foreColor = ObtaRia.Main.CurrentTheme.ProgressBar_ForeColor;

            InitializeComponent();
            // ResizeRedraw repaints on every resize because the fill width depends on the client
            // width; transparent back color lets the area outside the rounded outline show the
            // parent.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            BackColor = Color.Transparent;


        }


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

        protected override void OnPaint(PaintEventArgs pevent)
        {
            DrawingUtils.paintMe(this, pevent);
        }

        public void DoPaintMe(System.Windows.Forms.PaintEventArgs pevent)
        {
            roundButton_Paint(this, pevent);
        }
        private void roundButton_Paint(object sender, PaintEventArgs e)
        {

            SmoothingMode previousSmoothingMode = e.Graphics.SmoothingMode;
            try
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                using (GraphicsPath borderPath = DrawingUtils.RoundedRectangle(this.ClientRectangle, 12, 0))
                {
                    using (SolidBrush b = new SolidBrush(this._backColor))
                    {
                        e.Graphics.FillPath(b, borderPath);
                    }

                    // Fill width is the value's offset from MinimumValue over the span, for example
                    // width 200, value 20, range 0..100 gives 40 px; equal min and max draw no fill.
                    int span = this.MaximumValue - this.MinimumValue;
                    int progressWidth = span == 0 ? 0 : (int)((double)this.ClientRectangle.Width * (_progress - this.MinimumValue) / span);

                    Rectangle progressRectangle = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, progressWidth, this.ClientRectangle.Height);
                    progressRectangle = DrawingUtils.rtl(this.RightToLeft == RightToLeft.Yes, progressRectangle, ClientRectangle);

                    // The fill is the progress rectangle intersected with the rounded outline, so
                    // its ends follow the corners; in left-to-right layout, a value above
                    // MaximumValue fills no more than the whole bar.
                    Region region = new Region(borderPath);
                    region.Intersect(progressRectangle);
                    using (region)
                    {
                        using (SolidBrush b = new SolidBrush(this._foreColor))
                        {
                            e.Graphics.FillRegion(b, region);
                        }
                    }
                }
            }
            finally
            {
                // Restoring in finally keeps anti-aliasing from carrying over to later drawing on
                // the same Graphics.
                e.Graphics.SmoothingMode = previousSmoothingMode;
            }

        }

    }
}
