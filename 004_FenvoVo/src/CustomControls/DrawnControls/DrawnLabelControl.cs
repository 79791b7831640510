/*
 * Measures, positions and paints a text label with an optional solid or gradient background,
 * rounded corners and hover colors onto a caller-supplied Graphics. A Prepare overload or
 * PrepareWithFixedWidth sets Rect from the text size plus Padding, and the Rect setter derives
 * TextRect, the area the text is drawn in. Draw then fills the background and writes the text
 * trimmed to TextRect. IsMouseHover, set from outside, switches between idle and hover fore, back
 * and border colors. When GlobalFlags.IsArabic is set, string formats use right-to-left direction
 * and the Prepare overloads pass Rect through DrawingUtils.rtl with the parent rectangle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using System.Drawing.Drawing2D;

namespace FenvoVo.CustomControls.DrawnControls
{
	public class DrawnLabelControl
	{
		public StringAlignment Alignment { get; set; }
		public StringAlignment LineAlignment { get; set; }

		public Color HoverForeColor { get; set; }
		public Color IdleForeColor { get; set; }
		/// <summary>
		/// Foreground follows IsMouseHover only; unlike the back colors, a transparent
		/// HoverForeColor is used as is.
		/// </summary>
		public Color ForeColor
		{
			get
			{
				if (IsMouseHover)
					return this.HoverForeColor;
				else
					return this.IdleForeColor;
			}
		}
		public bool IsMouseHover { get; set; }
		public bool IsMultiLineLabel { get; set; }
		public int MinimumDrawingSize { get; set; }
		public Font Font { get; set; }
		public string Text { get; set; }
		public object Tag { get; set; }

		private Rectangle rect;

		/// <summary>
		/// Assigning Rect recomputes TextRect by insetting only the left and right padding; top and
		/// bottom padding are applied only when Padding itself is assigned.
		/// </summary>
		public Rectangle Rect
		{
			get { return rect; }
			set
			{
				rect = value;
				TextRect
				  = new Rectangle(
                      rect.X + _Padding.Left, 
                      rect.Y,
					  rect.Width - _Padding.Left - _Padding.Right, 
                      rect.Height);
			}
		}

		public Padding _Padding;

		public Rectangle TextRect { get; private set; }

		public Color IdleBackColor1 { get; set; }
		public Color IdleBackColor2 { get; set; }
		public Color HoverBackColor1 { get; set; }
		public Color HoverBackColor2 { get; set; }
		/// <summary>
		/// A transparent hover color falls back to the idle color, so a label with only idle back
		/// colors keeps its background on hover.
		/// </summary>
		private Color BackColor1
		{
			get
			{
				if (IsMouseHover == false) return this.IdleBackColor1;
				if (this.HoverBackColor1 == Color.Transparent) return this.IdleBackColor1;
                return this.HoverBackColor1;
			}
		}
        public Color BackColor2
        {
            get
            {
                if (IsMouseHover == false) return this.IdleBackColor2;
                if (this.HoverBackColor2 == Color.Transparent) return this.IdleBackColor2;
                return this.HoverBackColor2;
            }
        }


		public Color BorderColor { get; set; }
		public Color BorderHoverColor { get; set; }

		public bool RoundedRect { get; set; }
		public int BorderRoundingRadius { get; set; }
		/// <summary>
		/// Assigning Padding recomputes TextRect from the current rect with all four sides inset,
		/// e.g. rect 100x30 with padding 5 on every side gives TextRect 90x20 at (X+5, Y+5).
		/// </summary>
		public Padding Padding 
		{ 
			get { return this._Padding; }
			set 
			{
				this._Padding = value;
				TextRect
						  = new Rectangle(
							  rect.X + _Padding.Left,
							  rect.Y + _Padding.Top,
							  rect.Width - _Padding.Left - _Padding.Right,
							  rect.Height - this.Padding.Top - _Padding.Bottom);
			} 
		}

		#region constructors

		public DrawnLabelControl() : base() 
		{
			// Transparent defaults mean Draw paints no background until a back color is set, and
			// MinimumDrawingSize 1 makes Draw skip zero-width labels.
			this._Padding = new Padding(0);
			this.MinimumDrawingSize = 1;
			this.IdleBackColor1 = Color.Transparent;
			this.IdleBackColor2 = Color.Transparent;
			this.HoverBackColor1 = Color.Transparent;
			this.HoverBackColor2 = Color.Transparent;

			this.BorderColor = Color.Transparent;
			this.BorderHoverColor = Color.Transparent;

			this.Padding = new Padding(0);

			this.Alignment = StringAlignment.Near;
			this.LineAlignment = StringAlignment.Center;

			this.BorderRoundingRadius = 9;
		}
		#endregion

		public void Prepare(Graphics g, Rectangle parentRect, 
            Point location, int maxWidth)
		{
			// Single-line labels keep this unconstrained measure; multi-line labels replace it
			// with a measure wrapped at maxWidth in the same alignment and direction Draw uses.
			SizeF size = g.MeasureString(this.Text, this.Font);

			if (this.IsMultiLineLabel)
			{
				StringFormat format = null;
				if (Common.GlobalFlags.IsArabic)
				{
					format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Generic,
						 this.Alignment, this.LineAlignment, StringFormatFlags.DirectionRightToLeft);
				}
				else
				{
					format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.Generic,
						 this.Alignment, this.LineAlignment);
				}
				size = g.MeasureString(this.Text, this.Font, maxWidth, format);
			}
			// An empty label gets no padding, so its Rect collapses to the measured size of its
			// text.
			if (string.IsNullOrEmpty(this.Text))
			{
				this.Padding = new Padding(0);
			}
			// Worked example: measured width 57.3 with left and right padding 4 gives 58 + 8 = 66;
			// with maxWidth 60 the Rect is 60 wide and TextRect 52 wide, so Draw trims the text
			// with an ellipsis.
			int width = (int)Math.Ceiling(size.Width) + this.Padding.Left + this.Padding.Right;
			int height = (int)Math.Ceiling(size.Height) + this.Padding.Top + this.Padding.Bottom;
			maxWidth = Math.Min(maxWidth, width);
			this.Rect = new Rectangle(location.X, location.Y, maxWidth, height);
   
			 this.Rect = Common.DrawingUtils.rtl(Common.GlobalFlags.IsArabic,this.Rect, parentRect);
		}
		/// <summary>
		/// Takes a size already measured by the caller instead of a Graphics, and otherwise
		/// computes Rect as the overload above does.
		/// </summary>
		public void Prepare(Rectangle parentRect, 
            Point location, int maxWidth, SizeF size)
		{
			if (string.IsNullOrEmpty(this.Text))
			{
				this.Padding = new Padding(0);
			}
			int width = (int)Math.Ceiling(size.Width) + this.Padding.Left + this.Padding.Right;
			int height = (int)Math.Ceiling(size.Height) + this.Padding.Top + this.Padding.Bottom;
			maxWidth = Math.Min(maxWidth, width);
			this.Rect = new Rectangle(location.X, location.Y, maxWidth, height);
   
			 this.Rect = Common.DrawingUtils.rtl(Common.GlobalFlags.IsArabic,this.Rect, parentRect);
		}
		/// <summary>
		/// Measures with TextRenderer and enlarges both dimensions by 8 percent, e.g. 100x20
		/// becomes 108x21.6 and is rounded up to 108x22 before padding; the result is neither
		/// capped by a width nor passed through DrawingUtils.rtl.
		/// </summary>
		public void PrepareWithFixedWidth(Point location)
		{
			SizeF size = TextRenderer.MeasureText(this.Text, this.Font);
			size.Width = size.Width * 1.08F;
			size.Height = size.Height * 1.08F;

			if (string.IsNullOrEmpty(this.Text))
			{
				this.Padding = new Padding(0);
			}
			int width = (int)Math.Ceiling(size.Width) + this.Padding.Left + this.Padding.Right;
			int height = (int)Math.Ceiling(size.Height) + this.Padding.Top + this.Padding.Bottom;
			this.Rect = new Rectangle(location.X, location.Y, width, height);
		}

		public void Draw(Graphics g)
		{
			// Labels narrower than MinimumDrawingSize draw nothing, neither background nor text.
			if (this.MinimumDrawingSize > this.Rect.Width) return;

            // The background is drawn only when the current first back color is not transparent;
            // IdleBackColor2 then chooses between a gradient with a border and a plain fill.
            if (this.BackColor1 != Color.Transparent)
			{
                if(this.RoundedRect)
                {
                    // The previous smoothing mode is restored in finally so anti-aliasing does not
                    // carry over into later drawing on the shared Graphics.
                    SmoothingMode prevSmoothingMode = g.SmoothingMode;
                    try
                    {
                        g.SmoothingMode = SmoothingMode.AntiAlias;
                        using (GraphicsPath path 
                            = Common.DrawingUtils.RoundedRectangle(
                                this.Rect, this.BorderRoundingRadius, 0))
                        {
                            // The gradient takes IdleBackColor2 as its second color even while
                            // hovering; only the first color and the border color follow
                            // IsMouseHover.
                            if (this.IdleBackColor2 != Color.Transparent)
                            {
                                Color borderColor = this.IsMouseHover ?
                                    this.BorderHoverColor : this.BorderColor;
                                Common.DrawingUtils.DrawGradientColoredHover(
                                    g, this.Rect, 
                                    this.BackColor1, 
                                    this.IdleBackColor2,
                                    borderColor,
                                    this.BorderRoundingRadius, 0, 0, 0, 0);
                            }
                            else
                            {
                                using (SolidBrush brush
                                    = new SolidBrush(this.BackColor1))
                                {
                                    g.FillPath(brush, path);
                                }
                            }
                        }
                    }
                    finally
                    {
                        g.SmoothingMode = prevSmoothingMode;
                    }
                }
                else
                {
                    if (this.IdleBackColor2 != Color.Transparent)
                    {
                        Color borderColor = this.IsMouseHover ? 
                            this.BorderHoverColor : this.BorderColor;
                        Common.DrawingUtils.DrawGradientColoredHover(
                            g, this.Rect, 
                            this.BackColor1, this.IdleBackColor2,
                            borderColor,
                            0, 0, 0, 0, 0);
                    }
                    else
                    {
                        using (SolidBrush brush
                            = new SolidBrush(this.BackColor1))
                        {
                            g.FillRectangle(brush, this.Rect);
                        }
                    }
                }
			}

			
			
			// Text is cut with three dots to fit TextRect, so the trimmed string, not Text, is
			// what gets drawn.
			string text = TextUtils.TrimTextToASpecificSize(g,
				this.Text, this.Font, this.TextRect.Size, 1, TextUtils.ElipsisType.ThreeDots);

			StringFormat format = null;
			if (Common.GlobalFlags.IsArabic)
			{
				// Single-line labels add NoWrap so the trimmed text stays on one line; multi-line
				// labels let it wrap inside TextRect.
				format = StringFormatUtil.GetStringFormat(
                    StringFormatUtil.StringFormatType.Generic, 
                    this.Alignment, this.LineAlignment,
					this.IsMultiLineLabel ? StringFormatFlags.DirectionRightToLeft : StringFormatFlags.DirectionRightToLeft | StringFormatFlags.NoWrap);
			}
			else
			{
				if (this.IsMultiLineLabel == false)
				{
					format = StringFormatUtil.GetStringFormat(
                        StringFormatUtil.StringFormatType.Generic, 
                        this.Alignment, this.LineAlignment, 
                        StringFormatFlags.NoWrap);
				}
				else
				{
					format = StringFormatUtil.GetStringFormat(
                        StringFormatUtil.StringFormatType.Generic,
						this.Alignment, this.LineAlignment);
				}
			}
			using (SolidBrush brush = new SolidBrush(this.ForeColor))
			{
                g.DrawString(text, this.Font, brush, 
                    this.TextRect, format);
			}
		}
	}
}
