/*
 * Shows a company's dividends chart in the top half of a split container and a grid of corporate
 * actions in the bottom half, with a loading panel that the caller shows or hides. The constructor
 * builds the child controls in code, mirrors top-level positions for Arabic, adds grid columns
 * from the available-columns service and attaches a symbol context menu. LoadData passes the chart
 * data on and fills one grid row per corporate action, keeping the list so a reset sort can
 * rebuild rows in load order. Size handlers keep the splitter at the chart's height and let the
 * Description column take the leftover grid width.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Common;

namespace TickerChartLive.Views.Controls.FinancialStatements.FinancialData
{
    public partial class CompanyCorporateActionsContentControl : UserControl, ContextMenu.IContextMenuInfo
    {
        #region Private Fields

        /// <summary>
        /// Only stored and handed back through GetCompanySymbol for the context menu; nothing here
        /// reads it otherwise.
        /// </summary>
        private string companySymbol;
        private FenvoVo.CustomControls.CustomLoadingPanel pnlLoadingContent;
        private SplitContainer dataContentSplitContainer;
        private CompanyDividendsControl dividendsControl;
        private Panel pnlGridContent;
        private FenvoVo.CustomControls.CustomLabel lblCorporateActions;
        private FenvoVo.CustomControls.CustomGridControl.CustomGrid gridCorporateActions;
        /// <summary>
        /// One-shot flag set by a header click on the column already sorted descending, and cleared
        /// by the next BeforeContentsSorted.
        /// </summary>
        private bool resetSorting;
        /// <summary>
        /// Last list given to LoadCorporateActions, kept so ResetSorting can refill the grid in its
        /// original order.
        /// </summary>
        private List<Loaders.FinancialStatements.Responses.CompanyCorporateActionInfoResponse> corporateActions;
        private ContextMenu.ContextMenuSymbolControl corporateActionsContextMenu;
        private IContainer components;
        #endregion


        #region Properties

        public string CompanySymbol
        {
            get { return companySymbol; }
            set { companySymbol = value; }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// The order matters: InitDesigner must create the controls before UpdateLayout moves them
        /// and before columns and the context menu are attached to the grid.
        /// </summary>
        public CompanyCorporateActionsContentControl()
        {
            InitializeComponent();

            InitDesigner();

            UpdateLayout();

            InitCorporateActionsGridColumns();

            BuildCorporateActionsContextMenu();
            this.SizeChanged += CompanyCorporateActionsContentControl_SizeChanged;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Mirrors only the direct children horizontally, keeping each child's right-hand gap equal
        /// to its old left gap: with Width 611, a 200-wide child at X 10 moves to 611 - 200 - 10 =
        /// 401.
        /// </summary>
        private void UpdateLayout()
        {
            if (!Common.GlobalFlags.IsArabic)
                return;

            foreach (Control control in this.Controls)
                control.Location = new Point(this.Width - control.Width - control.Location.X, control.Location.Y);
        }

        /// <summary>
        /// The splitter is fixed, so it is reset to the chart's height on every resize; the grid
        /// height is the panel height less the label's bottom edge and a 2 px margin.
        /// </summary>
        private void CompanyCorporateActionsContentControl_SizeChanged(object sender, EventArgs e)
        {
            dataContentSplitContainer.SplitterDistance = dividendsControl.Height;
            pnlGridContent.Width = this.Width;
            gridCorporateActions.Height = pnlGridContent.Height - lblCorporateActions.Bottom-2;
        }

        /// <summary>
        /// The label stays 10 px from the left, or in Arabic the same gap from the right: panel
        /// width 611 and label width 200 give Left = 611 - 200 - 10 = 401.
        /// </summary>
        private void PnlGridContent_SizeChanged(object sender, EventArgs e)
        {
            int width = pnlGridContent.Width;

            gridCorporateActions.Width = width;
            lblCorporateActions.Left = 10;
            if (Common.GlobalFlags.IsArabic)
            {
                lblCorporateActions.Left = width - lblCorporateActions.Width - lblCorporateActions.Left;
            }
        }

        #region Event Handling Methods
        /// <summary>
        /// Rows alternate background: odd indexes get the second theme color and even ones the
        /// first. Only the Type column's text is recolored, by the row Tag's Type; types other than
        /// Dividends and Splits keep the default fore color.
        /// </summary>
        private void CorporateActionsGrid_CellDynamicFormatting(object sender, EvteRio.Windows.iGridLib.iGCellDynamicFormattingEventArgs e)
        {
            e.BackColor = e.RowIndex % 2 != 0 ? ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor2 : ObtaRia.Main.CurrentTheme.Grid_DefaultColumnBackColor1;

            EvteRio.Windows.iGridLib.Collections.iGCell cell = gridCorporateActions.Cells[e.RowIndex, e.ColIndex];

            if (cell == null)
                return;

            if (cell.ColKey == "Type")
            {
                // Relies on LoadCorporateActions having stored the response object in each row's
                // Tag.
                TickerChartLive_Properties.CorporateActionType type = ((Loaders.FinancialStatements.Responses.CompanyCorporateActionInfoResponse)cell.Row.Tag).Type;
                switch (type)
                {
                    case TickerChartLive_Properties.CorporateActionType.Dividends:
                        e.ForeColor = ObtaRia.Main.CurrentTheme.CorporateActions_DividendColor;
                        break;
                    case TickerChartLive_Properties.CorporateActionType.Splits:
                        e.ForeColor = ObtaRia.Main.CurrentTheme.CorporateActions_SplitColor;
                        break;
                }

            }
        }

        /// <summary>
        /// Any grid resize, including one that shows or hides the vertical scrollbar, recomputes
        /// the Description column width.
        /// </summary>
        private void CorporateActionsGrid_Resize(object sender, EventArgs e)
        {
            CorporateActionsGridResize();
        }

        /// <summary>
        /// Header clicks are handled before the grid sorts; when the first sort key is this column
        /// and already descending, the flag asks the coming sort to drop all keys and reload the
        /// rows in load order.
        /// </summary>
        private void CorporateActionsGrid_ColHdrClick(object sender, EvteRio.Windows.iGridLib.iGColHdrClickEventArgs e)
        {
            if (gridCorporateActions.SortObject.Count > 0 && gridCorporateActions.SortObject[0].ColIndex == e.ColIndex && gridCorporateActions.SortObject[0].SortOrder == EvteRio.Windows.iGridLib.iGSortOrder.Descending)
                resetSorting = true;
        }

        /// <summary>
        /// Toggling clears the flag so only one sort is affected; the sort keys are cleared before
        /// the rows are rebuilt from the stored list.
        /// </summary>
        private void CorporateActionsGrid_BeforeContentsSorted(object sender, EventArgs e)
        {
            if (resetSorting)
            {
                resetSorting = !resetSorting;
                gridCorporateActions.SortObject.Clear();
                ResetSorting();
            }
        }

        /// <summary>
        /// After any sort the view scrolls back to the first row; an empty grid has nothing to
        /// show.
        /// </summary>
        private void CorporateActionsGrid_AfterContentsSorted(object sender, EventArgs e)
        {
            if (gridCorporateActions.Rows.Count < 1)
                return;

            gridCorporateActions.Rows[0].EnsureVisible();
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Hiding the chart collapses the top panel; in that case the label is put back at Y 5 and
        /// the grid 5 px under it with the height recomputed. Showing it again only restores the
        /// splitter distance.
        /// </summary>
        public void BarCharVisibilityChanged(bool visibilityState)
        {
            dataContentSplitContainer.Panel1Collapsed = !visibilityState;
            dataContentSplitContainer.SplitterDistance = dividendsControl.Height;
            if (dataContentSplitContainer.Panel1Collapsed)
            {
                lblCorporateActions.Top = 5;
                gridCorporateActions.Top=lblCorporateActions.Bottom+5;
                gridCorporateActions.Height = pnlGridContent.Height - lblCorporateActions.Bottom - 2;
            }
        }

        public void ShowLoading()
        {
            pnlLoadingContent.ShowLoadingImage();
        }
        public void HideLoading()
        {
            pnlLoadingContent.HideLoadingImage();
        }

        /// <summary>
        /// Columns come from the service's list for this control's owner, in that order. The keys
        /// must include those written in LoadCorporateActions and "Description", which
        /// CorporateActionsGridResize widens. Only "Amount" is left-aligned, in both header and
        /// cells.
        /// </summary>
        private void InitCorporateActionsGridColumns()
        {
            Services.AvailableColumns.AvailableColumnInfo[] availableColumns = Services.AvailableColumns.AvailableColumnsService.Instance.GetAllColumnsInfo(TickerChartLive.Services.AvailableColumns.ColumnOwner.CompanyCorporateActionsContentControl, Services.AvailableColumns.AvailableColumnCategory.None);
            for (int i = 0; i < availableColumns.Length; i++)
            {
                Services.AvailableColumns.AvailableColumnInfo columnInfo = availableColumns[i];
                EvteRio.Windows.iGridLib.Collections.iGCol column = gridCorporateActions.AddDefaultColumn(columnInfo.Name, columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont, true, false);
                if (column.Key == "Amount")
                {
                    column.ColHdrStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;
                    column.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleLeft;
                }
            }
        }

        /// <summary>
        /// The chart is filled first and then the grid; the two lists are independent.
        /// </summary>
        public void LoadData(List<Loaders.FinancialStatements.Responses.CompanyCorporateActionInfoResponse> corporateActions, List<Loaders.FinancialStatements.Responses.CompanyFinancialOveriewVisualReportResponse> dividendsData)
        {

            dividendsControl.LoadData(dividendsData);
            LoadCorporateActions(corporateActions);
        }

        /// <summary>
        /// Existing rows are cleared, so every call replaces the grid content. Dates and the amount
        /// are formatted by the financial data service, and the Type cell shows the translated
        /// category text while its color comes from the Type enum.
        /// </summary>
        private void LoadCorporateActions(List<Loaders.FinancialStatements.Responses.CompanyCorporateActionInfoResponse> corporateActions)
        {
            try
            {

                // The list is stored before the loop, so ResetSorting later reuses the same list
                // object.
                this.corporateActions = corporateActions;
                gridCorporateActions.Rows.Clear();
                for (int i = 0; i < corporateActions.Count; i++)
                {
                    EvteRio.Windows.iGridLib.iGRow row = gridCorporateActions.Rows.Add();
                    Loaders.FinancialStatements.Responses.CompanyCorporateActionInfoResponse dividend = corporateActions[i];
                    row.Tag = dividend;

                    row.Cells["DividendDate"].Value = TickerChartLive.Services.FinancialStatements.FinancialDataService.Instance.FormatFinancialFieldDate(dividend.Date);
                    row.Cells["Type"].Value = dividend.CategoryTranslation;
                    row.Cells["Amount"].Value = TickerChartLive.Services.FinancialStatements.FinancialDataService.Instance.GetFinancailFieldFormattedValue(dividend.Amount, false);
                    row.Cells["Description"].Value = dividend.Description;
                    row.Cells["AnnouncementDate"].Value = TickerChartLive.Services.FinancialStatements.FinancialDataService.Instance.FormatFinancialFieldDate(dividend.AnnouncementDate);
                    row.Cells["RecordDate"].Value = TickerChartLive.Services.FinancialStatements.FinancialDataService.Instance.FormatFinancialFieldDate(dividend.RecordDate);
                    row.Cells["PayDate"].Value = TickerChartLive.Services.FinancialStatements.FinancialDataService.Instance.FormatFinancialFieldDate(dividend.PayDate);
                }
            }
            finally
            {
                // Runs even if filling fails midway, so the grid height and the Description width
                // still match the current panel.
                gridCorporateActions.Height = pnlGridContent.Height - lblCorporateActions.Bottom - 2;
                CorporateActionsGridResize();
            }
        }


        /// <summary>
        /// Export writes each cell's value as a string. For the Description column, only when the
        /// row Tag is a CompanyFinancialFieldInfoResponse, the value is swapped for that object's
        /// English or Arabic description by the language flag; otherwise the cell text is kept.
        /// </summary>
        private void GridCorporateActions_ExportedCellInfoRequested(EvteRio.Windows.iGridLib.iGExportCellDataEventArgs e)
        {
            EvteRio.Windows.iGridLib.Collections.iGCell cell = gridCorporateActions.Cells[e.RowIndex, e.ColIndex];
            if (cell == null)
                return;

            e.ExportedCellInfo.Value = ConversionUtils.ToString(cell.Value);

            if (cell.ColKey == "Description" && cell.Row.Tag != null)
            {
                Loaders.FinancialStatements.Responses.CompanyFinancialFieldInfoResponse financialField = cell.Row.Tag as Loaders.FinancialStatements.Responses.CompanyFinancialFieldInfoResponse;
                if (financialField != null)
                {
                    e.ExportedCellInfo.Value = !Common.GlobalFlags.IsArabic ? financialField.EnglishDescription : financialField.ArabicDescription;
                }
            }
        }

        /// <summary>
        /// Resets the order by rebuilding all rows from the stored list, which also resets the
        /// column widths.
        /// </summary>
        private void ResetSorting()
        {
            LoadCorporateActions(corporateActions);
        }
        /// <summary>
        /// Description gets whatever width the other columns leave: a 611-wide grid with a visible
        /// 17 px scrollbar has 611 - 19 = 592, and if the other columns sum to 400 Description
        /// becomes 192. Without columns there is nothing to size; a "Description" column must
        /// exist.
        /// </summary>
        private void CorporateActionsGridResize()
        {
            if (gridCorporateActions.Cols.Count == 0)
                return;

            int width = gridCorporateActions.Width;

            if (gridCorporateActions.VScrollBar.Visible)
                width = width - (gridCorporateActions.VScrollBar.Width + 2);

            foreach (EvteRio.Windows.iGridLib.Collections.iGCol col in gridCorporateActions.Cols)
            {
                if (col.Key != "Description")
                    width = width - col.Width;
            }

            gridCorporateActions.Cols["Description"].Width = width;
        }

        private void BuildCorporateActionsContextMenu()
        {
            // The control passes itself as the info source, so menu items read the symbol and grid
            // through the IContextMenuInfo methods below; the menu offers open-in-screen and
            // export.
            corporateActionsContextMenu = new ContextMenu.ContextMenuSymbolControl(175, this);
            this.gridCorporateActions.ContextMenuStrip = corporateActionsContextMenu;
            corporateActionsContextMenu.AddItem_OpenInScreenItem();
            corporateActionsContextMenu.AddItem_ExportTo(false, true);
        }
        #endregion
        #endregion

        #region IContextMenuInfo

        /// <summary>
        /// This grid takes part in no auto-linking with other windows.
        /// </summary>
        public TickerChartDocking.Docking.AutoLinkColor GetAutoLinkColor()
        {
            return TickerChartDocking.Docking.AutoLinkColor.NoLink;
        }

        public string GetCompanySymbol()
        {
            return CompanySymbol;
        }

        /// <summary>
        /// No price or watchlist is tied to this control, so both return null.
        /// </summary>
        public string GetCompanyPrice()
        {
            return null;
        }

        public string GetWatchListID()
        {
            return null;
        }

        public FenvoVo.CustomControls.CustomGridControl.CustomGrid GetGrid() { return gridCorporateActions; }

        public void SelectWatchlist(string watchlistID)
        {
        }

        /// <summary>
        /// Any caller asking for selected symbols gets a NotSupportedException.
        /// </summary>
        public List<string> GetSelectedSymbols()
        {
            throw new NotSupportedException();
        }

        #endregion

        #region Dispose
        /// <summary>
        /// Only the components container is disposed here; the child controls are disposed by the
        /// base class as members of Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region Designer
        /// <summary>
        /// Only the components container and scaling mode are set here; InitDesigner creates the
        /// visible controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        /// <summary>
        /// The dividends chart above, and below it the "Corporate Actions" title over the grid,
        /// with the loading panel over both.
        /// </summary>
        private void InitDesigner()
        {
            pnlLoadingContent = new FenvoVo.CustomControls.CustomLoadingPanel();
            dataContentSplitContainer = new SplitContainer();
            dividendsControl = new CompanyDividendsControl();
            pnlGridContent = new Panel();
            lblCorporateActions = new FenvoVo.CustomControls.CustomLabel();
            gridCorporateActions = new FenvoVo.CustomControls.CustomGridControl.CustomGrid();
            // Layout is suspended and the grid kept in initialization until all properties and
            // handlers are set, then resumed at the end in the reverse order.
            dataContentSplitContainer.Panel1.SuspendLayout();
            dataContentSplitContainer.Panel2.SuspendLayout();
            ((ISupportInitialize)gridCorporateActions).BeginInit();
            SuspendLayout();

            pnlLoadingContent.Dock = DockStyle.Fill;

            dataContentSplitContainer.Dock = DockStyle.Fill;
            dataContentSplitContainer.Location = new Point(0, 0);
            dataContentSplitContainer.Orientation = Orientation.Horizontal;
            dataContentSplitContainer.Panel1.BackColor = ObtaRia.Main.CurrentTheme.CompanyTradeSummary_BarChart_BackColor;
            dataContentSplitContainer.Panel2.BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
            dataContentSplitContainer.Size = new Size(611, 515);
            // The user cannot drag the splitter; its position always follows the chart's height.
            dataContentSplitContainer.IsSplitterFixed = true;

            // Docking to the top keeps the chart's own height, which sets the splitter distance.
            dividendsControl.Dock = DockStyle.Top;

            pnlGridContent.Dock = DockStyle.Fill;
            pnlGridContent.SizeChanged += PnlGridContent_SizeChanged;

            lblCorporateActions.BackColor = Color.Transparent;
            lblCorporateActions.TextAlign = ContentAlignment.MiddleLeft;
            lblCorporateActions.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Corporate Actions");
            lblCorporateActions.NonResizableFont = true;
            lblCorporateActions.SetFont(ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont);
            lblCorporateActions.Location = new Point(10, 5);
            lblCorporateActions.Size = new Size(200, 25);

            // The grid starts 5 px under the label: the label at Y 5 with height 25 ends at 30, so
            // the grid starts at Y 35.
            gridCorporateActions.Location = new Point(0, lblCorporateActions.Bottom + 5);
            gridCorporateActions.Size = new Size(611, 200);
            gridCorporateActions.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.One;
            gridCorporateActions.RowHeader.Visible = false;
            gridCorporateActions.FollowGlobalSettings = false;
            gridCorporateActions.NonResizableFont = true;
            gridCorporateActions.Header.BackColor = Color.Transparent;
            gridCorporateActions.CellDynamicFormatting += CorporateActionsGrid_CellDynamicFormatting;
            gridCorporateActions.Resize += CorporateActionsGrid_Resize;
            gridCorporateActions.ColHdrClick += CorporateActionsGrid_ColHdrClick;
            gridCorporateActions.BeforeContentsSorted += CorporateActionsGrid_BeforeContentsSorted;
            gridCorporateActions.AfterContentsSorted += CorporateActionsGrid_AfterContentsSorted;
            gridCorporateActions.ExportedCellInfoRequested += GridCorporateActions_ExportedCellInfoRequested;

            pnlGridContent.Controls.Add(lblCorporateActions);
            pnlGridContent.Controls.Add(gridCorporateActions);
            dataContentSplitContainer.Panel1.Controls.Add(dividendsControl);
            dataContentSplitContainer.Panel2.Controls.Add(pnlGridContent);
            dataContentSplitContainer.SplitterDistance = dividendsControl.Height;

            // Added first, the loading panel takes index 0 of Controls and so sits in front of the
            // split container, which fills the same area.
            Controls.Add(pnlLoadingContent);
            Controls.Add(dataContentSplitContainer);
            dataContentSplitContainer.Panel1.ResumeLayout(false);
            dataContentSplitContainer.Panel2.ResumeLayout(false);
            dataContentSplitContainer.ResumeLayout(false);
            ((ISupportInitialize)gridCorporateActions).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
