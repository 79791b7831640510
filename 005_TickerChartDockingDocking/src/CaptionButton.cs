using System.Drawing;

namespace TickerChartDocking.Docking
{
	/// <summary>
	/// A button drawn on a pane's caption: its place, and the image for its state (highlighted
	/// under the mouse, selected while the pane is active, normal otherwise).
	/// </summary>
	internal class CaptionButton
	{
		private bool m_isActivated;

		public Image ImageNormalState { get; set; }

		public Image ImageSelectedState { get; set; }

		public Image ImageActiveState { get; set; }

		public bool IsHighLighted { get; set; }

		public Point LeftTopCorner { get; set; }

		public Size Size
		{
			get { return ImageNormalState == null ? new Size(16, 16) : ImageNormalState.Size; }
		}

		public Rectangle RectangleCoordinates
		{
			get { return new Rectangle(LeftTopCorner, Size); }
		}

		/// <summary>
		/// Follows the activation of the pane the caption belongs to.
		/// </summary>
		public void ColorChanged(bool isActivated)
		{
			m_isActivated = isActivated;
		}

		public Image GetImage()
		{
			if (IsHighLighted)
				return ImageActiveState;
			return m_isActivated ? ImageSelectedState : ImageNormalState;
		}
	}
}
