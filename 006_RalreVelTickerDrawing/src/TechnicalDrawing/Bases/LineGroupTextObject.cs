using System;
using System.Drawing;
using TickerChartLib;

namespace RalreVel.TickerDrawing.TechnicalDrawing.Bases
{
	/// <summary>
	/// A group of lines with a text beside one of them: GetStr gives the text, GetTextRect where
	/// it goes.
	/// </summary>
	public class LineGroupTextObject : LineGroupObject
	{
		#region Member Variables
		private FontMapper objectFont;
		private string textFormat;
		#endregion

		#region Constructors
		public LineGroupTextObject()
		{
			objectFont = new FontMapper(ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont);
			objectFont.TextBrush = new BrushMapper(LinePen.Color);
			textFormat = "{0}";
		}
		#endregion

		#region Properties
		public FontMapper ObjectFont
		{
			get { return objectFont; }
			set { objectFont = value; }
		}

		/// <summary>
		/// The composite format the text's values are put in.
		/// </summary>
		public string TextFormat
		{
			get { return textFormat; }
			set { textFormat = value; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// The text shown; none by default.
		/// </summary>
		public virtual string GetStr()
		{
			return string.Empty;
		}

		/// <summary>
		/// Where the text goes; by default beside the first line.
		/// </summary>
		public virtual RectangleF GetTextRect()
		{
			return GetTextRect(0, false);
		}

		/// <summary>
		/// The rectangle of the text beside the line of the given index: centred above the line's
		/// middle, or just past its end point.
		/// </summary>
		protected RectangleF GetTextRect(int lineIndex, bool center)
		{
			if (lineIndex >= pfStart.Length || CurrentGraphics == null)
			{
				return RectangleF.Empty;
			}
			SizeF size = objectFont.Measure(CurrentGraphics, GetStr());
			PointF start = pfStart[lineIndex];
			PointF end = pfEnd[lineIndex];
			if (center)
			{
				return new RectangleF((start.X + end.X - size.Width) / 2, Math.Min(start.Y, end.Y) - size.Height, size.Width, size.Height);
			}
			return new RectangleF(end.X + 2, end.Y - size.Height / 2, size.Width, size.Height);
		}

		public override void Draw(Graphics g)
		{
			base.Draw(g);
			RectangleF textRect = GetTextRect();
			if (!textRect.IsEmpty)
			{
				objectFont.DrawString(GetStr(), g, textRect);
			}
		}
		#endregion
	}
}
