/*
 * Hosts a grid together with a bottom-docked column summary panel and a second, header-only grid
 * whose only job is to supply the horizontal scroll bar and keep its columns in step with the main
 * grid. The main grid's own horizontal bar is hidden, and the two grids copy each other's scroll
 * position through paired handlers that detach themselves while writing. Column adds, removals,
 * order, visibility, widths and the frozen count are mirrored from the main grid into the helper,
 * partly in column events and partly on every main-grid paint. Selecting cells can show a summary
 * tooltip, which mouse clicks, lost focus and vertical scrolling hide again, and toggling the
 * summary panel raises a container event first.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.ToolTips;
using TickerChartLive.Views.Controls.ColumnsSummary;
using TickerChartLive.Views.ToolTips.ColumnsSummary;
using static Common.ServerLogger.ServerLogMessageType;

namespace TickerChartLive.Views.Controls.CustomGridContainer
{
    public class CustomGridContainerControl : UserControl
    {
        public delegate void ColumnsSummaryVisibilityChangedEventHandler();

        /// <summary>
        /// Raised by ChangeColumnsSummaryVisibility before the panel is toggled, so handlers still
        /// see the old Visible value; having any subscriber also enables the summary tooltip.
        /// </summary>
        public event ColumnsSummaryVisibilityChangedEventHandler ColumnsSummaryVisibilityChanged;

        #region variables

        private CustomGrid mainGrid;
        private ColumnsSummaryControl columnsSummary;
        /// <summary>
        /// Header-only grid under the summary panel that supplies horizontal scrolling in place of
        /// the main grid's hidden bar; its columns must stay index-for-index with the main grid's.
        /// </summary>
        private CustomHorizontalScrollBarGridControl horizontalScrollBarGrid;
        private IContainer components;

        #endregion

        #region properties

        public CustomGrid MainGrid
        {
            get
            {
                return mainGrid;
            }
        }

        public ColumnsSummaryControl ColumnsSummary
        {
            get
            {
                return columnsSummary;
            }
        }

        #endregion

        public CustomGridContainerControl() : base()
        {
            InitializeComponent();

            InitDesigner();
        }

        private void InitDesigner()
        {
            // Both companion controls take the main grid in their constructors, so it must exist
            // first.
            mainGrid = new CustomGrid();
            columnsSummary = new ColumnsSummaryControl(mainGrid);
            horizontalScrollBarGrid = new CustomHorizontalScrollBarGridControl(mainGrid);

            #region main grid

            // The main grid never shows its own horizontal bar; the helper grid below it supplies
            // one.
            mainGrid.HScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Never;
            mainGrid.Dock = DockStyle.Fill;
            mainGrid.ColsAdded += MainGridOnColsAdded;
            mainGrid.ColumRemoved += MainGridOnColsRemoved;
            mainGrid.ColOrderChanged += MainGridOnColOrderChanged;
            mainGrid.Paint += MainGridOnPaint;
            mainGrid.VScrollBarVisibleChanged += MainGrid_VScrollBarVisibleChanged;
            mainGrid.SelectionEndChange += MainGridOnSelectionEndChange;
            mainGrid.MouseDown += MainGridOnMouseDown;
            mainGrid.LostFocus += MainGridOnLostFocus;
            mainGrid.VScrollBarValueChanged += MainGridOnVScrollBarValueChanged;
            mainGrid.HScrollBarValueChanged += MainGridOnHScrollBarValueChanged;

            #endregion

            #region columns summary

            columnsSummary.Dock = DockStyle.Bottom;
            columnsSummary.VisibleChanged += ColumnsSummaryOnVisibleChanged;
            columnsSummary.CloseColumnsSummary += CloseColumnsSummaryOnCloseColumnsSummary;
            columnsSummary.IsAuthorized = AuthorizationService.Instance.IsAuthorized(FeatureType.DailyNewOrLowPriceChange);
            // The panel starts hidden and is shown through ChangeColumnsSummaryVisibility or
            // SetColumnSummaryVisibleWithoutEvents.
            columnsSummary.Visible = false;

            #endregion

            #region horizontal scrollBar grid

            horizontalScrollBarGrid.Dock = DockStyle.Bottom;
            horizontalScrollBarGrid.HScrollBarValueChanged += HorizontalScrollBarOnValueChanged;

            #endregion

            // WinForms docks the most recently added control first, so the helper grid takes the
            // very bottom, the summary panel sits above it and the main grid fills what is left.
            Controls.Add(mainGrid);
            Controls.Add(columnsSummary);
            Controls.Add(horizontalScrollBarGrid);
        }

        private void MainGridOnHScrollBarValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Detaching the reverse handler while writing stops the two value-changed events
                // from bouncing back and forth; the finally block reattaches it even if setting
                // Value throws.
                horizontalScrollBarGrid.HScrollBarValueChanged -= HorizontalScrollBarOnValueChanged;
                horizontalScrollBarGrid.HScrollBar.Value = mainGrid.HScrollBar.Value;
            }
            finally
            {
                horizontalScrollBarGrid.HScrollBarValueChanged += HorizontalScrollBarOnValueChanged;
            }
        }

        private void HorizontalScrollBarOnValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Same guard as the opposite direction: unsubscribe, copy the value, always
                // resubscribe.
                mainGrid.HScrollBarValueChanged -= MainGridOnHScrollBarValueChanged;
                mainGrid.HScrollBar.Value = horizontalScrollBarGrid.HScrollBar.Value;
            }
            finally
            {
                mainGrid.HScrollBarValueChanged += MainGridOnHScrollBarValueChanged;
            }
        }

        private void CloseColumnsSummaryOnCloseColumnsSummary()
        {
            ChangeColumnsSummaryVisibility();
        }

        private bool HasColumnsSummaryVisibilityChangedHandlers()
        {
            return ColumnsSummaryVisibilityChanged != null;
        }

        public void Reset()
        {
            // Re-reads authorization, since it is only otherwise read once during construction.
            columnsSummary.IsAuthorized = AuthorizationService.Instance.IsAuthorized(FeatureType.DailyNewOrLowPriceChange);
        }

        public void ChangeColumnsSummaryVisibility()
        {
            if (ColumnsSummaryVisibilityChanged != null)
            {
                ColumnsSummaryVisibilityChanged();                
            }            

            // Example: a hidden panel becomes visible here, and only that case is logged; hiding
            // it logs nothing.
            columnsSummary.Visible = !columnsSummary.Visible;

            if (columnsSummary.Visible)
            {
                ServerLogger.Instance.LogAction(MinimizeWindow, ParentForm.GetType().Name, "");
            }
        }

        /// <summary>
        /// Shows the panel without raising ColumnsSummaryVisibilityChanged or logging; the panel's
        /// own VisibleChanged still fires and repositions it.
        /// </summary>
        public void SetColumnSummaryVisibleWithoutEvents()
        {
            columnsSummary.Visible = true;
        }

        private void HideColumnsSummaryToolTip()
        {
            // Uses the same subscriber and authorization test as the code that shows the tooltip.
            if (HasColumnsSummaryVisibilityChangedHandlers() && columnsSummary.IsAuthorized)
            {
                ToolTipService.Instance.Hide(ToolTipType.ColumnsSummary);
                ToolTipService.Instance.Hide(ToolTipType.ColumnsSummaryToolTip);
            }
        }

        private void MainGrid_VScrollBarVisibleChanged(object sender, EventArgs e)
        {
            // The helper reserves a vertical bar whenever the main grid shows one so both grids
            // have the same width for columns and scroll positions line up.
            horizontalScrollBarGrid.VScrollBar.Visibility = mainGrid.VScrollBar.Visible == false
                ? EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Never
                : EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Always;
        }

        private void MainGridOnColsAdded(object sender, EvteRio.Windows.iGridLib.iGColAddEventArgs e)
        {
            // A rebuild copies every column's key, text and width; otherwise the newest main-grid
            // column is appended to the helper.
            if (CheckNeedFullAdd())
            {
                horizontalScrollBarGrid.Cols.Clear();

                for (int i = 0; i < mainGrid.Cols.Count; i++)
                {
                    horizontalScrollBarGrid.AddDefaultColumn(mainGrid.Cols[i].Key, mainGrid.Cols[i].Text.ToString(), mainGrid.Cols[i].Width, false, false, false);
                }
            }
            else
            {
                int index = MainGrid.Cols.Count - 1;
                horizontalScrollBarGrid.AddDefaultColumn(mainGrid.Cols[index].Key, mainGrid.Cols[index].Text.ToString(), mainGrid.Cols[index].Width, false, false, false);
            }
        }

        /// <summary>
        /// Returns false when the main grid has exactly one more column than the helper and all
        /// existing keys match by position. Example: helper [A,B], main [A,B,C] gives false; main
        /// [A,C,B] gives true at index 1; helper 3 columns and main 2, or main 5 and helper 2, give
        /// true.
        /// </summary>
        private bool CheckNeedFullAdd()
        {
            if (horizontalScrollBarGrid.Cols.Count > mainGrid.Cols.Count)
            {
                return true;
            }

            if (mainGrid.Cols.Count - horizontalScrollBarGrid.Cols.Count > 1)
            {
                return true;
            }

            // Earlier checks ensure the helper has no more columns than the main grid, so
            // mainGrid.Cols[i] is in range here.
            for (int i = 0; i < horizontalScrollBarGrid.Cols.Count; i++)
            {
                if (horizontalScrollBarGrid.Cols[i].Key != mainGrid.Cols[i].Key)
                {
                    return true;
                }
            }

            return false;
        }

        private void MainGridOnColsRemoved(object sender, EvteRio.Windows.iGridLib.iGColRemoveEventArgs e)
        {
            // Assumes the helper has the same column at the same index, which the add logic
            // maintains.
            horizontalScrollBarGrid.Cols.RemoveAt(e.ColIndex);
        }

        private void MainGridOnColOrderChanged(object sender, EvteRio.Windows.iGridLib.iGColOrderChangedEventArgs e)
        {
            // Order is copied index by index, so mismatched counts would pair the wrong columns; a
            // later add or rebuild brings the counts back together.
            if (horizontalScrollBarGrid.Cols.Count != mainGrid.Cols.Count)
            {
                return;
            }

            for (int i = 0; i < mainGrid.Cols.Count; i++)
            {
                if (horizontalScrollBarGrid.Cols[i].Order != mainGrid.Cols[i].Order)
                {
                    horizontalScrollBarGrid.Cols[i].Order = mainGrid.Cols[i].Order;
                }
            }
        }

        /// <summary>
        /// Runs on every paint of the main grid, catching visibility, frozen-column and width
        /// changes that have no dedicated event handled here.
        /// </summary>
        private void MainGridOnPaint(object sender, PaintEventArgs e)
        {
            try
            {
                if (horizontalScrollBarGrid.Cols.Count == mainGrid.Cols.Count)
                {
                    for (int i = 0; i < mainGrid.Cols.Count; i++)
                    {
                        if (horizontalScrollBarGrid.Cols[i].Visible != mainGrid.Cols[i].Visible)
                        {
                            horizontalScrollBarGrid.Cols[i].Visible = mainGrid.Cols[i].Visible;
                        }
                    }

                    if (horizontalScrollBarGrid.FrozenArea.ColCount != mainGrid.FrozenArea.ColCount)
                    {
                        horizontalScrollBarGrid.FrozenArea.ColCount = mainGrid.FrozenArea.ColCount;
                    }

                    for (int i = 0; i < mainGrid.Cols.Count; i++)
                    {
                        if (horizontalScrollBarGrid.Cols[i].Width != mainGrid.Cols[i].Width)
                        {
                            horizontalScrollBarGrid.Cols[i].Width = mainGrid.Cols[i].Width;
                        }
                    }

                    // Forces the helper to repaint now so its scroll range reflects the new widths
                    // before its height is checked.
                    horizontalScrollBarGrid.Update();

                    int MyValue = horizontalScrollBarGrid.Height;
                    // The helper is 17 pixels tall, enough for the scroll bar, when its horizontal
                    // bar is shown, and 0 otherwise so it takes no space.
                    var TempValue = horizontalScrollBarGrid.HScrollBar.Visible == false ? 0 : 17;
                    if (MyValue != TempValue)
                    {
                        horizontalScrollBarGrid.Height = TempValue;
                    }
                }
            }
            catch (Exception exception)
            {
                // Errors are logged and not rethrown so a mirroring failure does not break the
                // main grid's painting.
                ServerLogger.Instance.LogError(exception);
            }
        }

        private void ColumnsSummaryOnVisibleChanged(object sender, EventArgs e)
        {
            if (columnsSummary.Visible)
            {
                // Index 1 puts the panel between the main grid and the helper in docking order, so
                // it always appears above the scroll strip.
                Controls.SetChildIndex(columnsSummary, 1);
            }
        }

        #region Stiag ToolTip

        private void MainGridOnSelectionEndChange(object sender, EvteRio.Windows.iGridLib.iGSelectionStartEndChangeEventArgs e)
        {
            // Only cell selection shows the tooltip; RowMode selection is ignored.
            if (HasColumnsSummaryVisibilityChangedHandlers() && !mainGrid.RowMode && columnsSummary.IsAuthorized)
            {
                // The tooltip is anchored on the bounds of the cell at RowIndex2/ColIndex2,
                // converted to screen coordinates.
                ToolTipService.Instance.Show(ColumnsSummaryToolTip.Instance(mainGrid),
                    mainGrid,
                    mainGrid.RectangleToScreen(mainGrid.Rows[e.RowIndex2].Cells[e.ColIndex2].Bounds));
                ServerLogger.Instance.LogAction(ClickOnHeatBar, ParentForm.GetType().Name, "");
            }
        }

        private void MainGridOnMouseDown(object sender, MouseEventArgs e)
        {
            HideColumnsSummaryToolTip();
        }

        private void MainGridOnLostFocus(object sender, EventArgs eventArgs)
        {
            HideColumnsSummaryToolTip();
        }

        private void MainGridOnVScrollBarValueChanged(object sender, EventArgs e)
        {
            HideColumnsSummaryToolTip();
        }

        #endregion

        #region Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion
    }

    /// <summary>
    /// Header-only grid that follows a source grid: it starts with zero height, never shows a
    /// vertical bar, shows a horizontal bar only when needed, and on each paint copies the source's
    /// row-header visibility and width so its columns start at the same x position.
    /// </summary>
    public class CustomHorizontalScrollBarGridControl : CustomGrid
    {
        private CustomGrid sourceGrid;

        public CustomHorizontalScrollBarGridControl(CustomGrid dataGrid)
        {
            sourceGrid = dataGrid;

            // Starts collapsed; the container sets the real height while painting the main grid.
            Height = 0;

            base.VScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Never;
            base.HScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Auto;

            HotTracking = true;
            // Hidden at first; the paint handler then matches the source grid's row header.
            RowHeader.Visible = false;

            Paint += CustomHorizontalScrollBarGrid_Paint;
        }

        private void CustomHorizontalScrollBarGrid_Paint(object sender, PaintEventArgs e)
        {
            // The constructor always sets the source, so this only guards a null argument.
            if (sourceGrid == null)
            {
                return;
            }

            if (base.RowHeader.Visible != sourceGrid.RowHeader.Visible)
            {
                base.RowHeader.Visible = sourceGrid.RowHeader.Visible;
            }

            if (base.RowHeader.Width != sourceGrid.RowHeader.Width)
            {
                base.RowHeader.Width = sourceGrid.RowHeader.Width;
            }
        }
    }
}
