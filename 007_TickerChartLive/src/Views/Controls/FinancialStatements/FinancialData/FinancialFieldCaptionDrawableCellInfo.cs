using System.Drawing;

namespace TickerChartLive.Views.Controls.FinancialStatements.FinancialData
{
    /// <summary>
    /// This classs holds all the details of a cell that can be drawn.
    /// </summary>
    public class FinancialFieldCaptionDrawableCellInfo
    {

        /// <summary>
        /// Mouse hover indicator for the parent toggle button.
        /// </summary>
        public RectangleF ToggleButtonRect { get; set; }

        /// <summary>
        /// Mouse hover indicator for the parent toggle button.
        /// </summary>
        public bool IsMouseHoverOnToggleButton { get; set; }

        /// <summary>
        /// Expanded / Collapsed state for the parent toggle button.
        /// </summary>
        public FinancialReportCellToggleButtonState ToggleButtonPressedState { get; set; }

        /// <summary>
        /// The graph bar color that fits the parent row to paint on the end of the row parent cell.
        /// </summary>
        public Color RowChartBarColor { get; set; }

        /// <summary>
        /// Pressed indicator for the parent toggle button.
        /// </summary>
        public bool IsToggleButtonPressed { get; set; }

        /// <summary>
        /// This value indicates whenever the current cell is a parent that is expanded to show his child rows.
        /// </summary>
        public bool IsParentSelected { get; set; }

        /// <summary>
        /// Default contructor.
        /// </summary>
        public FinancialFieldCaptionDrawableCellInfo()
            : base()
        {
            // Starts in the Toggle state, not pressed and not hovered; the toggle rectangle stays
            // empty until a draw pass measures it, so a hit test against it fails before the first
            // paint.
            ToggleButtonPressedState = FinancialReportCellToggleButtonState.Toggle;
            // An empty rectangle contains no point, so hover and press checks against it stay
            // false until it is assigned.
            ToggleButtonRect = RectangleF.Empty;
            IsMouseHoverOnToggleButton = false;
            IsToggleButtonPressed = false;
            IsParentSelected = false;
        }

    }

}
