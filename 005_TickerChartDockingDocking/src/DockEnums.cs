using System;
using System.Xml.Serialization;

namespace TickerChartDocking.Docking
{
	/// <summary>
	/// Where a content or a pane is shown: floating, auto-hidden on a side, as a document, docked
	/// to a side, or hidden. The names after Hidden are the ones other versions of the program use
	/// for floating.
	/// </summary>
	public enum DockState
	{
		Unknown = 0,
		Float = 1,
		DockTopAutoHide = 2,
		DockLeftAutoHide = 3,
		DockBottomAutoHide = 4,
		DockRightAutoHide = 5,
		Document = 6,
		DockTop = 7,
		DockLeft = 8,
		DockBottom = 9,
		DockRight = 10,
		Hidden = 11,
		[XmlIgnore] FLOAT = Float,
		[XmlIgnore] DockBar = Float
	}

	/// <summary>
	/// The dock states a content accepts. The names after Document are the ones other versions of
	/// the program use for the documents' area.
	/// </summary>
	[Flags]
	public enum DockAreas
	{
		Float = 1,
		DockLeft = 2,
		DockRight = 4,
		DockTop = 8,
		DockBottom = 16,
		Document = 32,
		[XmlIgnore] Tabbed = Document,
		[XmlIgnore] ChartCenterDocumentBlock = Document
	}

	/// <summary>
	/// How the documents of a panel are shown; the panel shows them in tabbed panes.
	/// </summary>
	public enum DocumentStyle
	{
		DockingMdi,
		DockingWindow,
		DockingSdi,
		SystemMdi
	}

	/// <summary>
	/// The side of a pane on which a new pane is docked.
	/// </summary>
	public enum DockAlignment
	{
		Left,
		Right,
		Top,
		Bottom
	}

	/// <summary>
	/// What a panel is made for: the chart center's panel, a panel whose screens dock, or one whose
	/// screens stay put.
	/// </summary>
	public enum DockPanelType
	{
		ChartCenter,
		DockingWindow,
		NoDockingWindow
	}

	/// <summary>
	/// Why a content is being closed.
	/// </summary>
	public enum IDockContentClosingReason
	{
		NullReason,
		UserClosingReason,
		BtnCloseClicked
	}

	/// <summary>
	/// Whether the toolbar of a docked window is shown or folded away.
	/// </summary>
	public enum AutoHideToolbarExpansionState
	{
		Expand,
		Collapse,
		SmallDimensions = Collapse,
		Last = Expand
	}

	/// <summary>
	/// How the panel shows the toolbars of its windows: all expanded, all collapsed, or expanded
	/// only in the active area. The other names are the ones other versions of the program use for
	/// the same three modes.
	/// </summary>
	public enum ToolbarVisibleState
	{
		Expanded = 0,
		Collapsed = 1,
		AutoHidden = 2,
		[XmlIgnore] ShowAll = Expanded,
		[XmlIgnore] AlwaysShown = Expanded,
		[XmlIgnore] HideAll = Collapsed,
		[XmlIgnore] AlwaysHidden = Collapsed,
		[XmlIgnore] AlwaysHide = Collapsed,
		[XmlIgnore] AutoHide = AutoHidden,
		[XmlIgnore] VisibleWithMouseOver = AutoHidden
	}

	/// <summary>
	/// The colour group that links windows: windows of one colour follow the same symbol. The
	/// names after the six colours of the auto-link menu are the ones other versions of the program
	/// use for the unlinked default.
	/// </summary>
	public enum AutoLinkColor
	{
		NoLink = 0,
		Green = 1,
		Red = 2,
		Blue = 3,
		Brown = 4,
		Yellow = 5,
		[XmlIgnore] NoLinking = NoLink,
		[XmlIgnore] None = NoLink,
		[XmlIgnore] NoColor = NoLink,
		[XmlIgnore] NO_COLOR = NoLink,
		[XmlIgnore] No_Link = NoLink,
		[XmlIgnore] No = NoLink,
		[XmlIgnore] Non = NoLink,
		[XmlIgnore] Noting = NoLink,
		[XmlIgnore] NotLinked = NoLink,
		[XmlIgnore] NoAutoLink = NoLink,
		[XmlIgnore] AutoLinkNone = NoLink,
		[XmlIgnore] LinkingDisabled = NoLink,
		[XmlIgnore] Disabled = NoLink,
		[XmlIgnore] Default = NoLink,
		[XmlIgnore] Automatic = NoLink,
		[XmlIgnore] DataProvided = NoLink,
		[XmlIgnore] Transparent = NoLink,
		[XmlIgnore] White = NoLink,
		[XmlIgnore] Black = NoLink,
		[XmlIgnore] AutoLinkColor_Black = NoLink,
		[XmlIgnore] Gray = NoLink,
		[XmlIgnore] Grey = NoLink,
		[XmlIgnore] GrayLink = NoLink,
		[XmlIgnore] Purple = NoLink,
		[XmlIgnore] Orange = NoLink,
		[XmlIgnore] TurquoiseBlue = NoLink,
		[XmlIgnore] GroupA = NoLink,
		[XmlIgnore] GroupB = NoLink,
		[XmlIgnore] One = NoLink,
		[XmlIgnore] Link = NoLink,
		[XmlIgnore] Color = NoLink,
		[XmlIgnore] Other = NoLink,
		[XmlIgnore] OtherColors = NoLink,
		[XmlIgnore] AutoLinkGreen = Green,
		[XmlIgnore] AutoLinkRed = Red,
		[XmlIgnore] AutoLinkBlue = Blue,
		[XmlIgnore] AutoLinkBrown = Brown,
		[XmlIgnore] AutoLinkYellow = Yellow,
		[XmlIgnore] Link1 = Green,
		[XmlIgnore] Color1 = Green
	}

	/// <summary>
	/// Gives the content saved under a persist string when a layout is loaded, or null to skip it.
	/// </summary>
	public delegate IDockContent DeserializeDockContent(string persistString);
}
