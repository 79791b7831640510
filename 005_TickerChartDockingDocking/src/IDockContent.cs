using System;

namespace TickerChartDocking.Docking
{
	/// <summary>
	/// A window that a DockPanel can hold. DockHandler is the content that does the docking work.
	/// </summary>
	public interface IDockContent
	{
		DockContent DockHandler { get; }
		void OnActivated(EventArgs e);
		void OnDeactivate(EventArgs e);
	}
}
