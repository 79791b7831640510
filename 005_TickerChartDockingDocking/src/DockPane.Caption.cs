namespace TickerChartDocking.Docking
{
	/// <summary>
	/// The caption of a pane docked to a side, auto-hidden or floating: title, close, pin, options
	/// and auto-link buttons.
	/// </summary>
	public partial class DockPane
	{
		private DockPaneCaptionBase m_caption;

		partial void CreateCaption()
		{
			m_caption = new DockPaneCaptionBase(this);
			m_captionControl = m_caption;
		}

		partial void RefreshCaption()
		{
			if (m_caption != null)
				m_caption.RefreshChanges();
		}
	}
}
