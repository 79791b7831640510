using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;

namespace RalreVel.TickerDrawing.TechnicalDrawing
{
	/// <summary>
	/// The settings of a drawing's fill, kept apart from a GDI+ Brush so that they can be saved
	/// with the drawing. GetBrush builds a new Brush from them on each call; the caller owns it.
	/// </summary>
	[Serializable]
	public class BrushMapper : ColorMapper
	{
		#region Member Variables
		private Color color2;
		private BrushMapperStyle brushStyle;
		#endregion

		#region Constructors
		public BrushMapper() : this(Color.Empty)
		{
		}

		public BrushMapper(Color color)
		{
			this.color = color;
			alpha = byte.MaxValue;
			brushStyle = BrushMapperStyle.Solid;
		}
		#endregion

		#region Properties
		/// <summary>
		/// The second colour: where a gradient shades to, or the back of a label.
		/// </summary>
		[XmlIgnore]
		public Color Color2
		{
			get { return color2; }
			set { color2 = value; }
		}

		[XmlAttribute("Color2")]
		public int Color2Argb
		{
			get { return color2.ToArgb(); }
			set { color2 = Color.FromArgb(value); }
		}

		[XmlAttribute]
		public BrushMapperStyle BrushStyle
		{
			get { return brushStyle; }
			set { brushStyle = value; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// A brush of the colour at Alpha.
		/// </summary>
		public Brush GetBrush()
		{
			return new SolidBrush(Color.FromArgb(alpha, color));
		}

		/// <summary>
		/// The plain brush of GetBrush, where a chart part holds a SolidBrush.
		/// </summary>
		public static implicit operator SolidBrush(BrushMapper brushMapper)
		{
			return (SolidBrush)brushMapper.GetBrush();
		}

		/// <summary>
		/// A brush for filling the given bounds: the gradient and circle styles shade across them,
		/// Hatch hatches, any other style is the plain colour at Alpha.
		/// </summary>
		public Brush GetBrush(RectangleF rect)
		{
			Color fill = Color.FromArgb(alpha, color);
			if (rect.Width > 0 && rect.Height > 0)
			{
				switch (brushStyle)
				{
					case BrushMapperStyle.Gradient:
					case BrushMapperStyle.Vertical:
						return new LinearGradientBrush(rect, fill, color2.IsEmpty ? Color.FromArgb(0, color) : Color.FromArgb(alpha, color2), LinearGradientMode.Vertical);
					case BrushMapperStyle.Circle:
						GraphicsPath path = new GraphicsPath();
						path.AddEllipse(rect);
						PathGradientBrush pathBrush = new PathGradientBrush(path);
						pathBrush.CenterColor = fill;
						pathBrush.SurroundColors = new Color[] { Color.FromArgb(0, color) };
						return pathBrush;
					case BrushMapperStyle.Hatch:
						return new HatchBrush(HatchStyle.BackwardDiagonal, fill, Color.Transparent);
				}
			}
			return new SolidBrush(fill);
		}

		public BrushMapper Clone()
		{
			return (BrushMapper)MemberwiseClone();
		}

		/// <summary>
		/// True when the brush is worth saving: it exists and fills with some colour.
		/// </summary>
		public static bool NotDefault(BrushMapper brush)
		{
			return brush != null && brush.color != Color.Empty;
		}
		#endregion
	}
}
