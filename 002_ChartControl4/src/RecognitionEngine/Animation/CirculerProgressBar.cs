/*
 * Draws a circular progress indicator with GDI+: a ring of TotalSplits separated segments, filled
 * clockwise from StartAngle up to Progress, with the floored percentage centered inside. The
 * constructor reads colors and the font from the current theme, so that theme must exist before an
 * instance is created. Each Draw call recomputes OuterRect, InnerRect and SweepAngle, so those
 * values reflect only the latest draw.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Common;
using ObtaRia;

namespace ChartControl4.RecognitionEngine.Animation
{
	public class CirculerProgressBar
	{
		private float m_SweepAngle;

		public Color BackColor
		{
			get;
			set;
		}

		public Color BorderColor
		{
			get;
			set;
		}

		public Color ForeColor
		{
			get;
			set;
		}

		public SmoothingMode Smoothing
		{
			get;
			set;
		}

		public Font Font
		{
			get;
			set;
		}

		public double Alpha
		{
			get;
			set;
		}

		public RectangleF InnerRect
		{
			get;
			private set;
		}

		public RectangleF OuterRect
		{
			get;
			private set;
		}

		public RectangleF ClientRect
		{
			get;
			set;
		}

		/// <summary>
		/// Used as a fraction: the filled angle is 360 * Progress. No range is enforced.
		/// </summary>
		public float Progress
		{
			get;
			set;
		}

		public float StartAngle
		{
			get;
			set;
		}

		public float SweepAngle
		{
			get
			{
				return this.m_SweepAngle;
			}
		}

		public int TotalSplits
		{
			get;
			set;
		}

		public float Thickness
		{
			get;
			set;
		}

		public bool Visible
		{
			get;
			set;
		}

		public CirculerProgressBar()
		{
			this.TotalSplits = 7;
			this.StartAngle = -90f;
			this.Alpha = 200 / 255.0;
            this.BackColor = ObtaRia.Main.CurrentTheme.Pattern_ProgressBar_BackColor;
			this.BorderColor = ObtaRia.Main.CurrentTheme.Pattern_ProgressBar_BorderColor;
			this.ForeColor = ObtaRia.Main.CurrentTheme.Pattern_SearchProgressTextColor;
			this.Font = ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
			
			this.Progress = 0f;
			this.ClientRect = new RectangleF(50f, 50f, 50f, 50f);
			this.Thickness = 25f;
			this.Visible = true;
			this.Smoothing = SmoothingMode.AntiAlias;
			
		}

		public void Draw(Graphics g)
		{
			if (!this.Visible)
			{
				return;
			}
			SmoothingMode smoothingMode = g.SmoothingMode;
			try
			{
				g.SmoothingMode = this.Smoothing;
				StringFormat stringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.DEFAULT, StringAlignment.Center, StringAlignment.Center);
				this.OuterRect = this.ClientRect;
				// The inner ellipse is centered in the outer one and is smaller by Thickness in
				// each dimension. The defaults of 50x50 and 25 give a 25x25 inner rect at (62.5,
				// 62.5).
				float width = this.OuterRect.Width - this.Thickness;
				float height = this.OuterRect.Height - this.Thickness;
				this.InnerRect = new RectangleF(this.OuterRect.X + this.OuterRect.Width / 2f - width / 2f, this.OuterRect.Y + this.OuterRect.Height / 2f - height / 2f, width, height);
				float progressAngle = 360f * this.Progress;
				// This is integer division, so TotalSplits must not be zero. With 7 splits each
				// slot is 51 degrees, and each segment is 51 - 51/7 = 43.71 degrees, with the gap
				// split evenly on both sides.
				float slotAngle = 360 / this.TotalSplits;
				float segmentSweep = slotAngle - slotAngle / this.TotalSplits;
				float segmentStart = 0f;
				for (int i = 0; i < this.TotalSplits; i++)
				{
					segmentStart = segmentStart + (slotAngle - segmentSweep) / 2f;
					bool lastSegment = false;
					float segmentEnd = slotAngle * (i + 1);
					// The segment that crosses the progress angle is cut by the overshoot and ends
					// the loop. For example, Progress 0.5 (180 degrees) draws three full segments
					// and a fourth of 19.71 degrees.
					if (segmentEnd > progressAngle)
					{
						segmentSweep = Math.Max(0f, segmentSweep - (segmentEnd - progressAngle));
						lastSegment = true;
					}
					this.m_SweepAngle = segmentEnd;
					using (GraphicsPath graphicsPath = new GraphicsPath())
					{
						// GDI+ angles run clockwise from the x axis, so -90 starts at the top.
						// Reversing the outer arc lets the inner arc close the ring segment.
						graphicsPath.AddArc(this.OuterRect, this.StartAngle + segmentStart, segmentSweep);
						graphicsPath.Reverse();
						graphicsPath.AddArc(this.InnerRect, this.StartAngle + segmentStart, segmentSweep);
						graphicsPath.CloseAllFigures();
						using (SolidBrush solidBrush = new SolidBrush(Color.FromArgb((byte)(255.0 * this.Alpha), this.BackColor)))
						{
							g.FillPath(solidBrush, graphicsPath);
						}
						using (Pen borderColor = new Pen(this.BorderColor, 3f))
						{
							g.DrawPath(borderColor, graphicsPath);
						}
						using (SolidBrush foreColor = new SolidBrush(this.ForeColor))
						{
                            g.DrawString(Math.Floor((double)(this.Progress * 100f)) + "%", this.Font, foreColor, this.InnerRect, stringFormat);
						}
						segmentStart = segmentStart + ((slotAngle - segmentSweep) / 2f + segmentSweep);
					}
					if (lastSegment)
					{
						return;
					}
				}
			}
			finally
			{
				g.SmoothingMode = smoothingMode;
			}
		}
	}
}
