/*
 * Answers the questions about dock states that the panel, its panes and their contents share:
 * whether a state is an auto-hide one, whether a content's DockAreas flags accept a state, and
 * which state a side or auto-hide state swaps with. All three are pure functions of their
 * arguments.
 */
namespace TickerChartDocking.Docking
{
	/// <summary>
	/// Rules on dock states shared by the panel, its panes and their captions.
	/// </summary>
	public static class DockHelper
	{
		public static bool IsDockStateAutoHide(DockState dockState)
		{
			// Only the four auto-hide states count here; the plain side states, Document and Float
			// give false.
			return dockState == DockState.DockLeftAutoHide || dockState == DockState.DockRightAutoHide ||
				dockState == DockState.DockTopAutoHide || dockState == DockState.DockBottomAutoHide;
		}

		public static bool IsDockStateValid(DockState dockState, DockAreas dockableAreas)
		{
			// Each side state and its auto-hide form need the same side flag, and Hidden passes
			// whatever the flags are. Example: DockLeftAutoHide with Float|DockLeft gives true;
			// DockTop with the same flags gives false.
			switch (dockState)
			{
				case DockState.Float:
					return (dockableAreas & DockAreas.Float) != 0;
				case DockState.DockLeft:
				case DockState.DockLeftAutoHide:
					return (dockableAreas & DockAreas.DockLeft) != 0;
				case DockState.DockRight:
				case DockState.DockRightAutoHide:
					return (dockableAreas & DockAreas.DockRight) != 0;
				case DockState.DockTop:
				case DockState.DockTopAutoHide:
					return (dockableAreas & DockAreas.DockTop) != 0;
				case DockState.DockBottom:
				case DockState.DockBottomAutoHide:
					return (dockableAreas & DockAreas.DockBottom) != 0;
				case DockState.Document:
					return (dockableAreas & DockAreas.Document) != 0;
				case DockState.Hidden:
					return true;
				default:
					// Unknown falls here, so it is never valid.
					return false;
			}
		}

		/// <summary>
		/// A side state turns into its auto-hide state and back; any other state stays as it is.
		/// </summary>
		public static DockState ToggleAutoHideState(DockState state)
		{
			switch (state)
			{
				case DockState.DockLeft:
					return DockState.DockLeftAutoHide;
				case DockState.DockRight:
					return DockState.DockRightAutoHide;
				case DockState.DockTop:
					return DockState.DockTopAutoHide;
				case DockState.DockBottom:
					return DockState.DockBottomAutoHide;
				case DockState.DockLeftAutoHide:
					return DockState.DockLeft;
				case DockState.DockRightAutoHide:
					return DockState.DockRight;
				case DockState.DockTopAutoHide:
					return DockState.DockTop;
				case DockState.DockBottomAutoHide:
					return DockState.DockBottom;
				default:
					// Float, Document, Hidden and Unknown come back unchanged, and toggling a side
					// state twice returns it to itself.
					return state;
			}
		}
	}
}
