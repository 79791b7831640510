/*
 * Holds the string tags that name the items of a docked window's options menu, one constant per
 * item, from collapsing and expanding the screen through detaching, retitling, recolouring,
 * printing and closing.
 */
namespace TickerChartDocking.Docking
{
	/// <summary>
	/// Tags of the items of a docked window's options menu.
	/// </summary>
	public static class DockContentsHelper
	{
		public const string COLLAPSE_SCREEN = "CollapseScreen";
		public const string Expand = "ExpandScreen";
		public const string DETACH = "Detach";
		public const string CHANGE_TITLE = "ChangeTitle";
		public const string CHANGE_TAB_COLOR = "ChangeTabColor";
		public const string ChartCenterScreen = "ChartCenterScreen";
		public const string CloneScreen = "CloneScreen";
		public const string PRINT = "Print";
		public const string PRINT_PREVIEW = "PrintPreview";
		public const string CLOSE_SCREEN = "CloseScreen";
	}
}
