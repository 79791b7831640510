using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Xml.Serialization;

namespace RalreVel.TickerDrawing.TechnicalDrawing
{
	/// <summary>
	/// The settings of a drawing's text: its font, colour and alignment, kept so that they can be
	/// saved with the drawing. The font is saved as its family, size and style.
	/// </summary>
	[Serializable]
	public class FontMapper
	{
		#region Member Variables
		private Font textFont;
		private BrushMapper textBrush;
		private StringAlignment alignment;
		private StringAlignment lineAlignment;
		private StringFormatFlags textFormatFlags;
		#endregion

		#region Constructors
		public FontMapper() : this(new Font("Arial", 8))
		{
		}

		public FontMapper(Font font)
		{
			textFont = font;
			textBrush = new BrushMapper(Color.Black);
			alignment = StringAlignment.Near;
			lineAlignment = StringAlignment.Near;
		}

		public FontMapper(string familyName, float size) : this(new Font(familyName, size))
		{
		}

		public FontMapper(FontFamilyName familyName, float size) : this(familyName.ToString(), size)
		{
		}
		#endregion

		#region Properties
		[XmlIgnore]
		public Font TextFont
		{
			get { return textFont; }
			set { textFont = value; }
		}

		[XmlAttribute]
		public string FontFamily
		{
			get { return textFont.FontFamily.Name; }
			set { textFont = new Font(value, textFont.Size, textFont.Style); }
		}

		[XmlAttribute]
		public float FontSize
		{
			get { return textFont.Size; }
			set { textFont = new Font(textFont.FontFamily, value, textFont.Style); }
		}

		[XmlAttribute]
		public FontStyle FontStyle
		{
			get { return textFont.Style; }
			set { textFont = new Font(textFont.FontFamily, textFont.Size, value); }
		}

		public BrushMapper TextBrush
		{
			get { return textBrush; }
			set { textBrush = value; }
		}

		[XmlAttribute]
		public StringAlignment Alignment
		{
			get { return alignment; }
			set { alignment = value; }
		}

		[XmlAttribute]
		public StringAlignment LineAlignment
		{
			get { return lineAlignment; }
			set { lineAlignment = value; }
		}

		/// <summary>
		/// The font as one text (family, size and style), as the drawings' defaults store it.
		/// </summary>
		[XmlIgnore]
		public string XmlTextFont
		{
			get { return TypeDescriptor.GetConverter(typeof(Font)).ConvertToString(null, CultureInfo.InvariantCulture, textFont); }
			set { textFont = (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromString(null, CultureInfo.InvariantCulture, value); }
		}

		/// <summary>
		/// The flags the text is drawn with, such as DirectionRightToLeft.
		/// </summary>
		[XmlAttribute]
		public StringFormatFlags TextFormatFlags
		{
			get { return textFormatFlags; }
			set { textFormatFlags = value; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// The size of the text in this font.
		/// </summary>
		public SizeF Measure(Graphics g, string text)
		{
			return g.MeasureString(text, textFont);
		}

		/// <summary>
		/// Draws the text in this font and colour inside the rectangle, aligned as set.
		/// </summary>
		public void DrawString(string text, Graphics g, RectangleF rect)
		{
			using (StringFormat format = new StringFormat())
			using (Brush brush = textBrush.GetBrush())
			{
				format.FormatFlags = textFormatFlags;
				format.Alignment = alignment;
				format.LineAlignment = lineAlignment;
				g.DrawString(text, textFont, brush, rect, format);
			}
		}

		public FontMapper Clone()
		{
			FontMapper clone = (FontMapper)MemberwiseClone();
			clone.textBrush = textBrush.Clone();
			return clone;
		}
		#endregion
	}
}
