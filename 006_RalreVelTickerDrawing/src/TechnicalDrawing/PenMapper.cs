using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

namespace RalreVel.TickerDrawing.TechnicalDrawing
{
	/// <summary>
	/// The settings of a drawing's pen, kept apart from a GDI+ Pen so that they can be saved with
	/// the drawing and edited in its dialogs. GetPen builds a new Pen from them on each call.
	/// </summary>
	[Serializable]
	public class PenMapper : ColorMapper
	{
		#region Member Variables
		private int width;
		private DashStyle dashStyle;
		private float[] dashPattern;
		private bool hidePen;
		private PenEndCap endCap;
		private DashCap dashCap;
		#endregion

		#region Constructors
		public PenMapper() : this(Color.Black, 1)
		{
		}

		public PenMapper(Color color) : this(color, 1)
		{
		}

		public PenMapper(Color color, int width) : this(color, width, byte.MaxValue)
		{
		}

		public PenMapper(Color color, int width, byte alpha)
		{
			this.color = color;
			this.width = width;
			dashStyle = DashStyle.Solid;
			this.alpha = alpha;
		}
		#endregion

		#region Properties
		[XmlAttribute]
		public int Width
		{
			get { return width; }
			set { width = value; }
		}

		[XmlAttribute]
		public DashStyle DashStyle
		{
			get { return dashStyle; }
			set { dashStyle = value; }
		}

		public float[] DashPattern
		{
			get { return dashPattern; }
			set { dashPattern = value; }
		}

		[XmlAttribute]
		public bool HidePen
		{
			get { return hidePen; }
			set { hidePen = value; }
		}

		/// <summary>
		/// The shape of the ends of the dashes.
		/// </summary>
		[XmlAttribute]
		public DashCap DashCap
		{
			get { return dashCap; }
			set { dashCap = value; }
		}

		/// <summary>
		/// Set for a line that ends in an arrow; null for a plain line.
		/// </summary>
		public PenEndCap EndCap
		{
			get { return endCap; }
			set { endCap = value; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// A new Pen for these settings; the caller owns it. A hidden pen draws fully transparent.
		/// </summary>
		public Pen GetPen()
		{
			Pen pen = new Pen(Color.FromArgb(hidePen ? 0 : alpha * color.A / byte.MaxValue, color), width);
			pen.DashStyle = dashStyle;
			pen.DashCap = dashCap;
			if (dashPattern != null && dashPattern.Length > 0 && dashStyle != DashStyle.Solid)
			{
				pen.DashPattern = dashPattern;
			}
			if (endCap != null)
			{
				pen.EndCap = endCap.Cap;
				if (endCap.Cap == LineCap.Custom)
					pen.CustomEndCap = new AdjustableArrowCap(endCap.Width, endCap.Height, endCap.Filled);
			}
			return pen;
		}

		public PenMapper Clone()
		{
			PenMapper clone = (PenMapper)MemberwiseClone();
			if (dashPattern != null)
			{
				clone.dashPattern = (float[])dashPattern.Clone();
			}
			if (endCap != null)
			{
				clone.endCap = new PenEndCap { Cap = endCap.Cap, Width = endCap.Width, Height = endCap.Height, Filled = endCap.Filled };
			}
			return clone;
		}
		#endregion
	}

	/// <summary>
	/// The end of a line: a line cap (a LineCap converts to it), or with LineCap.Custom an arrow
	/// of Width and Height, filled or not.
	/// </summary>
	public class PenEndCap
	{
		public LineCap Cap { get; set; }
		public float Width { get; set; } = 3;
		public float Height { get; set; } = 3;
		public bool Filled { get; set; } = true;

		public static implicit operator PenEndCap(LineCap cap)
		{
			return new PenEndCap { Cap = cap };
		}
	}
}
