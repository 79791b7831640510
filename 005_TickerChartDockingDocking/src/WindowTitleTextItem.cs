using System.Drawing;

namespace TickerChartDocking.Docking
{
	/// <summary>
	/// One piece of a window title: its text and the bounds it is drawn in.
	/// </summary>
	public class WindowTitleTextItem
	{
		public WindowTitleTextItem(string text)
		{
			Text = text;
		}

		public string Text { get; set; }

		public Rectangle Bounds { get; set; }

		public virtual void Draw(Graphics g, Color foreColor, Font font, StringFormat format)
		{
			if (string.IsNullOrEmpty(Text))
				return;

			using (Brush brush = new SolidBrush(foreColor))
			{
				g.DrawString(Text, font, brush, Bounds, format);
			}
		}
	}
}
