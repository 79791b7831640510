/*
 * Draws a headline: one line of text at the leading edge, vertically centered, followed by a
 * horizontal rule across the remaining width at mid-height. The font and both colors come from the
 * current theme at construction. Both rectangles pass through DrawingUtils.rtl with the direction
 * flag, and painting goes through DrawingUtils.paintMe with the control as its IPainter.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using ObtaRia;

namespace FenvoVo.CustomControls
{
	public class CustomHeadline : UserControl, IPainter
	{
		#region Parameters
		private Container components = null;
		#endregion

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					if (components != null)
					{
						components.Dispose();
					}
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		#endregion

		#region Designer generated code
		private void InitializeComponent()
		{		
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = AutoScaleMode.Font;
        }
		#endregion

		#region Properties
		public FontMapper HeadlineFont
        {
            get
            {
                return _HeadlineFont;
            }
            set
            {
                _HeadlineFont = value;
            }
        }
        private FontMapper _HeadlineFont;

        /// <summary>
        /// Color of the rule, not of the text; the text uses HeadlineTextForeColor.
        /// </summary>
        public Color HeadlineForeColor
        {
            get
            {
                return _HeadlineForeColor;
            }
            set
            {
                _HeadlineForeColor = value;
            }
        }
        private Color _HeadlineForeColor;

        public Color HeadlineTextForeColor
        {
            get
            {
                return _HeadlineTextForeColor;
            }
            set
            {
                _HeadlineTextForeColor = value;
            }
        }
        private Color _HeadlineTextForeColor;

		/// <summary>
		/// Write-only switch: when true, GetHeadlineFont returns the FontMapper's NonResizableFont
		/// instead of its Font, for both measuring and drawing.
		/// </summary>
		public bool NonResizableFont
        {
			set
            {
				_NonResizableFont = value;
			}
		}

		private bool _NonResizableFont = false;

		public bool IsRightToLeft
		{
			get
            {
				return this.RightToLeft == RightToLeft.Yes;
			}
		}

		/// <summary>
		/// The setter does not invalidate, so new text shows on the next repaint.
		/// </summary>
		public string HeadlineText
        {
            get
            {
                return _HeadlineText;
            }
            set
            {
                _HeadlineText = value;
            }
        }
        private string _HeadlineText = "";
		#endregion

		#region Ctor
		public CustomHeadline()
		{
			this._HeadlineFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this.HeadlineForeColor = ObtaRia.Main.CurrentTheme.Headline_ForeColor;
            this.HeadlineTextForeColor = ObtaRia.Main.CurrentTheme.Headline_TextForeColor;
           
            InitializeComponent();
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // The rule's length depends on the width, so every resize repaints the control.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			this.Size = new Size(200, 19);
			this.BackColor = Color.Transparent;
		}
		#endregion

		protected override void OnPaint(PaintEventArgs e)
		{
			DrawingUtils.paintMe(this, e);
		}

		/// <summary>
		/// The text is measured first because the rule starts 5 pixels after the text's right edge.
		/// For a 200x19 control and text measuring 60x13, the text goes at y = 9 - 6.5 = 2.5 (the
		/// height halving is integer division), and the rule runs from x 65 for 135 pixels at y
		/// 9.5.
		/// </summary>
		public void DoPaintMe(PaintEventArgs e)
		{
			Graphics g = e.Graphics;

			g.SmoothingMode = SmoothingMode.AntiAlias;

			SizeF lstringsize = TextUtils.MeasureString(g, this._HeadlineText, GetHeadlineFont());
			RectangleF lstringRect = new RectangleF(
				this.ClientRectangle.X,
				this.ClientRectangle.Y + this.ClientRectangle.Height / 2 - lstringsize.Height / 2,
				lstringsize.Width,
				lstringsize.Height);
			RectangleF lineRectangle = new RectangleF(
				lstringRect.Right + 5,
				this.ClientRectangle.Y,
				this.ClientRectangle.Width - lstringRect.Width - 5,
				this.ClientRectangle.Height);


			// The layout is worked out once for left-to-right and then handed to DrawingUtils.rtl
			// together with the direction flag.
			lstringRect = DrawingUtils.rtl(IsRightToLeft, lstringRect, this.ClientRectangle);
			lineRectangle = DrawingUtils.rtl(IsRightToLeft, lineRectangle, this.ClientRectangle);

			StringFormat format = null;
			if (IsRightToLeft)
			{
				format = StringFormatUtil.GetStringFormat(
					StringFormatUtil.StringFormatType.GenericTypographic,
					StringAlignment.Near,
					StringAlignment.Near,
					StringFormatFlags.DirectionRightToLeft);
			}
			else
			{
				format = StringFormatUtil.GetStringFormat(
					StringFormatUtil.StringFormatType.GenericTypographic,
					StringAlignment.Near,
					StringAlignment.Near);
			}

			using (SolidBrush brush = new SolidBrush(this.HeadlineTextForeColor))
			{
				TextUtils.DrawString(
					e.Graphics, 
					_HeadlineText, 
					this.GetHeadlineFont(), 
					brush, 
					lstringRect, 
					format,false);
			}

			using (Pen pen = new Pen(this.HeadlineForeColor))
			{
				g.DrawLine(pen,new PointF(lineRectangle.X,lineRectangle.Y+lineRectangle.Height /2),
					new PointF(lineRectangle.Right,lineRectangle.Y+lineRectangle.Height /2));
			}
		}
        /// <summary>
        /// Measuring and drawing both call this, so the measured size matches the font that is
        /// drawn.
        /// </summary>
        private Font GetHeadlineFont()
        {
			if (!_NonResizableFont)
			{
				return _HeadlineFont.Font;
            }
            else
            {
				return _HeadlineFont.NonResizableFont;
            }
        }
	}
}
