using System;
using System.Drawing;
using System.Xml.Serialization;

namespace RalreVel.TickerDrawing.TechnicalDrawing
{
	/// <summary>
	/// The colour and opacity that a drawing's BrushMapper and PenMapper both keep and save.
	/// </summary>
	[Serializable]
	public abstract class ColorMapper
	{
		#region Member Variables
		protected Color color;
		protected byte alpha;
		#endregion

		#region Properties
		[XmlIgnore]
		public Color Color
		{
			get { return color; }
			set { color = value; }
		}

		/// <summary>
		/// The colour as saved: its ARGB value.
		/// </summary>
		[XmlAttribute("Color")]
		public int ColorArgb
		{
			get { return color.ToArgb(); }
			set { color = Color.FromArgb(value); }
		}

		/// <summary>
		/// The opacity drawn with, over the colour's own.
		/// </summary>
		[XmlAttribute]
		public byte Alpha
		{
			get { return alpha; }
			set { alpha = value; }
		}
		#endregion
	}
}
