/*
 * Provides the base for a dockable strategy back-testing watchlist screen. It builds a single grid
 * in code, applies theme and user grid colours, and handles row striping, sorting and row-change
 * events, while subclasses supply the columns, sort reset, resizing, row-change handling and
 * context menu. The constructor fixes the order: container, theme colours, grid creation, grid
 * settings, then the abstract hooks, the reading direction and a first resize. Sorting depends on
 * the shared sortState counter, which HeaderClicked raises and BeforeSort clears when it reaches 3
 * while a sort starts. Row-change notifications come only from Up/Down key releases and left
 * clicks that land on a cell.
 */
using Common;
using TickerChartLive.Services;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using ObtaRia;
using TickerChartLive.Services.ApplicationProperties;
using FenvoVo.CustomControls.CustomGridControl;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using TickerChartLive.Services.Markets;
using MiveDex;
namespace TickerChartLive.Views.Dialogs.BackTesting
{
    /// <summary>
    /// Subclasses must implement InitGrid, ResetSort, DoResize, ChangedRow and
    /// BuildContextMenuSymbol. The first three of these that the constructor reaches run before the
    /// subclass constructor body, so they cannot rely on fields that body sets.
    /// </summary>
    public abstract class BackTestingWatchlistBaseDialog : TCDockContent
    {
        #region Fields

        /// <summary>
        /// The theme colours are read once in the constructor, so later theme changes do not reach
        /// this screen unless it is rebuilt.
        /// </summary>
        private Color m_TableHeaderBackColor1;
        private Color m_TableHeaderBackColor2;
        private Color m_TableHeaderFontColor;
        private Color m_TableBackColor;
        private FontMapper m_NormalFont;

        /// <summary>
        /// Created in InitDesigner, so it is null until that call runs; every handler below uses
        /// this instance.
        /// </summary>
        internal CustomGrid gridWatchlist;

        /// <summary>
        /// Counts column-header clicks since the last reset. While it is 0, SortRequested leaves
        /// the comparison result untouched; any other value forces a text comparison.
        /// </summary>
        int sortState;

        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion
        #region Override Methods

        public override TickerChartLive.Services.Screens.ScreenType Type
        {
            get { return TickerChartLive.Services.Screens.ScreenType.StrategyBackTestingWatchlist; }
        }
        public override System.Drawing.Size DefaultSize
        {
            get { return new System.Drawing.Size(250, 150); }
        }

        /// <summary>
        /// The screen's own features are allowed only if back-testing is licensed and opening
        /// another screen of this Type would not go beyond the dock service's limit.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.StrategyBackTesting))
                {
                    return false;
                }

                if (TickerChartLive.Services.Screens.DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(Type))
                {
                    return false;
                }

                return true;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent must run first so that components exists. The theme colours must be
        /// set before SetControlsProperties, which copies them onto the grid.
        /// </summary>
        protected BackTestingWatchlistBaseDialog()
        {
            InitializeComponent();

            // Set Colors
            m_TableHeaderBackColor1 = ObtaRia.Main.CurrentTheme.ChartCenter_WatchList_Header_BackColor1;
            m_TableHeaderBackColor2 = ObtaRia.Main.CurrentTheme.ChartCenter_WatchList_Header_BackColor2;
            m_TableHeaderFontColor = ObtaRia.Main.CurrentTheme.ChartCenter_WatchList_Header_ForeColor;
            m_TableBackColor = ObtaRia.Main.CurrentTheme.ChartCenter_WatchList_BackColor;
            m_NormalFont = Main.CurrentTheme.NormalFont;

            // Any exception is logged and swallowed, so a failure partway through leaves a screen
            // that may lack its grid settings, columns or menu.
            try
            {
                #region Init Designer
                InitDesigner();
                #endregion

                OptionsButtonVisible = false;
                CloseButtonVisible = false;
                AutoLinkButtonVisible = false;
                SetControlsProperties();
                InitGrid();
                BuildContextMenuSymbol();
                // The reading direction follows the global Arabic flag rather than the system
                // culture.
                if(GlobalFlags.IsArabic)
                {
                    this.RightToLeft = RightToLeft.Yes;
                }
                else
                {
                    this.RightToLeft = RightToLeft.No;
                }

                // Lays the screen out once after the subclass has built its columns. Later layouts
                // come from the grid's Resize event.
                DoResize();
            }
            catch (Exception ex)
            {
                global::Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region Init Designer
        /// <summary>
        /// Designer-style setup that creates the grid, wires its formatting, key, mouse and resize
        /// events, and adds it to the form. Errors are logged rather than thrown.
        /// </summary>
        private void InitDesigner()
        {
            try
            {

                gridWatchlist = new CustomGrid();
                ((System.ComponentModel.ISupportInitialize)(this.gridWatchlist)).BeginInit();
                // BeginInit/SuspendLayout are paired with EndInit/ResumeLayout below so the many
                // property changes are applied as one batch.
                this.SuspendLayout();
                // 
                // gridWatchlist
                // 
                this.gridWatchlist.BorderStyle = EvteRio.Windows.iGridLib.iGBorderStyle.Flat;
                this.gridWatchlist.CellDynamicFormatting += new EvteRio.Windows.iGridLib.iGCellDynamicFormattingEventHandler(this.IGrid1_CellDynamicFormatting);
                // Dock Fill makes the grid fill the form, which supersedes the Location and Size
                // set below.
                this.gridWatchlist.Dock = System.Windows.Forms.DockStyle.Fill;
                this.gridWatchlist.GridLines.ExtendMode = EvteRio.Windows.iGridLib.iGGridLinesMode.Both;
                this.gridWatchlist.Header.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.Flat;
                this.gridWatchlist.Header.DrawSystem = false;
                this.gridWatchlist.Header.Height = 15;
                this.gridWatchlist.Header.HotTrackForeColor = System.Drawing.Color.Empty;
                this.gridWatchlist.HotTracking = false;
                this.gridWatchlist.KeyUp += new System.Windows.Forms.KeyEventHandler(this.IGrid1_KeyUp);
                this.gridWatchlist.LayoutObject.Flags = EvteRio.Windows.iGridLib.iGLayoutFlags.ColGroupMove | EvteRio.Windows.iGridLib.iGLayoutFlags.ColMove | EvteRio.Windows.iGridLib.iGLayoutFlags.EmptyArea | EvteRio.Windows.iGridLib.iGLayoutFlags.Header;
                this.gridWatchlist.Location = new System.Drawing.Point(0, 26);
                this.gridWatchlist.Name = "gridWatchlist";
                this.gridWatchlist.PageCapacity = 300;
                this.gridWatchlist.RowHeader.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.Flat;
                this.gridWatchlist.RowHeader.DrawSystem = false;
                // SetControlsProperties later hides the row header and switches SelectionMode to
                // One, so those later values are the ones in effect.
                this.gridWatchlist.RowHeader.Visible = true;
                this.gridWatchlist.RowHeader.Width = 37;
                this.gridWatchlist.ScrollBarSettings.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.Flat;
                this.gridWatchlist.ScrollBarSettings.UseXPStyles = false;
                this.gridWatchlist.SelCellsForeColor = System.Drawing.Color.Empty;
                this.gridWatchlist.SelCellsForeColorNoFocus = System.Drawing.Color.Empty;
                this.gridWatchlist.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.MultiExtended;
                this.gridWatchlist.ShowHorizontalGridlines = true;
                this.gridWatchlist.ShowVerticalGridlines = true;
                this.gridWatchlist.SingleClickEdit = true;
                this.gridWatchlist.Size = new System.Drawing.Size(320, 640);
                this.gridWatchlist.TabIndex = 2;
                this.gridWatchlist.TreeCol = null;
                this.gridWatchlist.TreeLines.Color = System.Drawing.SystemColors.WindowText;
                this.gridWatchlist.VerticalGridlinesColor = System.Drawing.SystemColors.ControlDark;
                this.gridWatchlist.SortByLevels = true;
                this.gridWatchlist.Resize += new System.EventHandler(this.gridWatchlist_Resize);
                this.gridWatchlist.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IGrid1_MouseDown);
                this.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;

                this.Controls.Add(this.gridWatchlist);
                ((System.ComponentModel.ISupportInitialize)(this.gridWatchlist)).EndInit();
                this.ResumeLayout(false);

            }
            catch (Exception ex)
            {
                global::Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

        }

        #endregion

        #region Set Controls Properties

        /// <summary>
        /// Applies theme colours and the user's saved grid colours, then hooks up the sort and
        /// header-click events that maintain sortState.
        /// </summary>
        private void SetControlsProperties()
        {
            gridWatchlist.BackColor = this.m_TableBackColor;
            gridWatchlist.RowHeader.Visible = false;
            gridWatchlist.Header_BackColor1 = this.m_TableHeaderBackColor1;
            gridWatchlist.Header_BackColor2 = this.m_TableHeaderBackColor2;
            gridWatchlist.Header_ForeColor = this.m_TableHeaderFontColor;

            gridWatchlist.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.One;
            gridWatchlist.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
            gridWatchlist.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            gridWatchlist.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
            gridWatchlist.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            gridWatchlist.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            gridWatchlist.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            gridWatchlist.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            gridWatchlist.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;

            gridWatchlist.CustomSort += new EvteRio.Windows.iGridLib.iGCustomSortEventHandler(this.SortRequested);
            gridWatchlist.AfterContentsSorted += new System.EventHandler(this.AfterSort);
            gridWatchlist.BeforeContentsSorted += new System.EventHandler(this.BeforeSort);
            gridWatchlist.ColHdrClick += new EvteRio.Windows.iGridLib.iGColHdrClickEventHandler(HeaderClicked);
        }

        #endregion

        #region Down navigation issue

        /// <summary>
        /// Converts a grid row index into its position among shown rows by subtracting every row at
        /// or before it that is hidden, or that is on level 1 and not visible under grouping. For
        /// example, with row 1 hidden, index 3 gives 2. A hidden row 0 at index 0 gives -1, which
        /// is clamped to 0. The scan is linear, and it runs for each formatted cell.
        /// </summary>
        private int VisibleRowIndex(int curRowIndex)
        {
            int result = curRowIndex;

            for (int i = 0; i <= curRowIndex; i++)
            {
                if (!gridWatchlist.Rows[i].Visible || (gridWatchlist.Rows[i].Level == 1 && !gridWatchlist.Rows[i].VisibleUnderGrouping))
                {
                    result--;
                }
            }

            if (result < 0)
            {
                result = 0;
            }
            return result;
        }

        #endregion

        #region Sort long while issue

        /// <summary>
        /// After any sort, scrolls back to the top so the first row is in view.
        /// </summary>
        void AfterSort(object sender, EventArgs e)
        {
            if (gridWatchlist.Rows.Count > 0)
                gridWatchlist.Rows[0].EnsureVisible();
        }

        /// <summary>
        /// When a sort starts with sortState at 3, the counter returns to 0 and the subclass
        /// restores its default order. SortRequested then stops overriding comparisons.
        /// </summary>
        void BeforeSort(object sender, EventArgs e)
        {
            try
            {
                if (sortState == 3)
                {
                    sortState = 0;
                    ResetSort();
                }
            }
            catch (Exception ex)
            {
                global::Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Both values are compared as text with an invariant, case-insensitive comparison, so
        /// "abc" sorts before "ABD" and numbers order as text, for example "10" before "9".
        /// </summary>
        void SortRequested(object sender, EvteRio.Windows.iGridLib.iGCustomSortEventArgs e)
        {
            if (sortState != 0)
                e.Result = String.Compare(ConversionUtils.ToString(e.Value1), ConversionUtils.ToString(e.Value2), StringComparison.InvariantCultureIgnoreCase);
        }

        protected abstract void InitGrid();
        protected abstract void ResetSort();

        /// <summary>
        /// The counter only increases here; BeforeSort is the only place that sets it back to 0.
        /// </summary>
        void HeaderClicked(object sender, EvteRio.Windows.iGridLib.iGColHdrClickEventArgs e)
        {
            sortState = sortState + 1;
        }
        #endregion

        #region GridWatchlist

        /// <summary>
        /// Index symbols, identified by the cell's RowKey, get the sector background and keep their
        /// default font colour. Every other row is striped by its visible position, so hidden or
        /// grouped-away rows do not break the alternation.
        /// </summary>
        private void IGrid1_CellDynamicFormatting(object sender, EvteRio.Windows.iGridLib.iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                int visibleRowIndex = VisibleRowIndex(e.RowIndex);

                var cell = gridWatchlist.Cells[e.RowIndex, e.ColIndex];

                if (MarketsInfoService.Instance.IsIndex(cell.RowKey))
                {
                    e.BackColor = Main.CurrentTheme.ChartCenter_Watchlist_Grid_Sector_BackColor;
                }
                else
                {
                    e.BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1;
                    e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;

                    // Odd visible positions use DefaultColumnColor2 and even ones use
                    // DefaultColumnColor1. For example, visible index 3 gets Color2 and 4 gets
                    // Color1.
                    e.BackColor = (visibleRowIndex % 2 != 0 ? ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2 :
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1);
                    e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor;
                }


            }
            catch (Exception ex)
            {
                global::Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

        }

        /// <summary>
        /// Every grid resize lets the subclass re-lay out its columns.
        /// </summary>
        private void gridWatchlist_Resize(object sender, EventArgs e)
        {
            DoResize();
        }

        /// <summary>
        /// Reacts on key release, after the grid has moved the current row. Keys other than Up and
        /// Down do not signal a row change.
        /// </summary>
        private void IGrid1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
                ChangedRow();
        }

        /// <summary>
        /// Left clicks signal a row change only when FromPoint returns a cell, so clicks that find
        /// no cell are ignored.
        /// </summary>
        private void IGrid1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && gridWatchlist.Cells.FromPoint(e.X, e.Y) != null)
                ChangedRow();
        }
        #endregion

        protected abstract void DoResize();
        protected abstract void ChangedRow();
        protected abstract void BuildContextMenuSymbol();

        /// <summary>
        /// Releases the components container before the base class cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the components container and sets font-based scaling and the default title
        /// "Watchlist".
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "Watchlist";
        }
    }
}
