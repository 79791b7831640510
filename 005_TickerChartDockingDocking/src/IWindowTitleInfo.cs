using System.Drawing;
using System.Windows.Forms;

namespace TickerChartDocking.Docking
{
	/// <summary>
	/// The title of a docked window: measured and drawn on its tab and caption, with an optional
	/// tool tip for parts of it.
	/// </summary>
	public interface IWindowTitleInfo
	{
		string FullTitleText { get; }
		Size GetTotalSize(Graphics g, Font curFont);
		Size GetTotalSize(Graphics g, Font curFont, Size maxSize, StringFormat stingFormat);
		void Draw(Graphics g, Rectangle fullBounds, Color forColor, Font font, StringFormat format);
		void ShowAnnotationToolTipIfNeeded(Control baseControl, MouseEventArgs e);
		void HideAnnotationToolTip();
		void ShowAnnotationToolTipIfNeededRelativeToASpecificRect(Control baseControl, Rectangle parentRect, MouseEventArgs e);
		bool IsEqual(IWindowTitleInfo windowsTitle);
	}
}
