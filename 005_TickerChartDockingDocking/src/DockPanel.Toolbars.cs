namespace TickerChartDocking.Docking
{
	/// <summary>
	/// Keeps the screens' toolbars expanded or collapsed as the active content changes.
	/// </summary>
	public partial class DockPanel
	{
		private AutoHideToolBarManager m_autoHideToolBarManager;

		partial void CreateToolbarManager()
		{
			m_autoHideToolBarManager = new AutoHideToolBarManager(this);
		}

		partial void OnToolbarsActiveContentChanged()
		{
			m_autoHideToolBarManager.DockContent_Activated();
		}
	}
}
