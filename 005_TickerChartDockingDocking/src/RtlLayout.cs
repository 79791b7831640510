using System.Drawing;
using System.Windows.Forms;

namespace TickerChartDocking.Docking
{
	/// <summary>
	/// Mirrors rectangles laid out left to right for a right-to-left control.
	/// </summary>
	internal static class RtlLayout
	{
		public static Rectangle RtlTransform(Control control, Rectangle rectangle)
		{
			return new Rectangle(control.ClientRectangle.Right - rectangle.Right + control.ClientRectangle.Left, rectangle.Y, rectangle.Width, rectangle.Height);
		}
	}
}
