/*
 * Shows a company's human-resources records (name, position, age) in a grid, with a loading panel
 * over it and a right-click context menu. The constructor builds the grid, applies the gridline
 * and selection colors from the application properties, adds the columns listed by the
 * available-columns service, and attaches the menu. LoadData keeps the response array, writes one
 * row per record keyed by its ID, then sizes the columns to their content, keeps those widths as
 * minimums and spreads any spare width evenly. Cells in the "metaData" column are painted by hand
 * with the record's name and an icon, and hovering over the icon shows a tooltip. When the header
 * of a column already sorted descending is clicked, the sort handlers move the rows back into the
 * order of the last loaded array.
 */
using Common;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.ToolTips;
using TickerChartDocking.Docking;
using TickerChartLive.Loaders.FinancialStatements.Responses;
using TickerChartLive.Properties;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Views.Controls.ContextMenu;
using TickerChartLive.Views.ToolTips.FinancialStatements.FinancialData;
using static ObtaRia.Main;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;

namespace TickerChartLive.Views.Controls.FinancialStatements.FinancialData
{
    public partial class CompanyHumanResourcesContentControl : UserControl, IContextMenuInfo
    {
        /// <summary>
        /// Drawn at the right edge of each "metaData" cell; its size also sets the text area and
        /// the tooltip hover area.
        /// </summary>
        private Bitmap InstantQuotesIcon;

        /// <summary>
        /// Returned by GetCompanySymbol to the context menu; nothing in this control reads it
        /// otherwise.
        /// </summary>
        private string _CompaySymbol;

        public string CompaySymbol
        {
            get { return _CompaySymbol; }
            set { _CompaySymbol = value; }
        }

        private CustomLoadingPanel loadingPanel;

        private CustomGrid GridCompanyHumanResources;
        /// <summary>
        /// Array from the last LoadData call; its order is the order ResetSorting moves rows back
        /// into.
        /// </summary>
        private CompanyHumanResourcesInfoResponse[] humanResources;

        /// <summary>
        /// True while the record tooltip is shown, so Show and Hide run once per entry into or exit
        /// from the hover area and not on every mouse move.
        /// </summary>
        private bool IsShowHumanResourcesTooltip;
        /// <summary>
        /// Set by CustomIGrid1_ColHdrClick and cleared by the next
        /// CustomIGrid1_BeforeContentsSorted, so it only affects the sort that the click starts.
        /// </summary>
        bool needResortAfterSorting;
        private ContextMenuSymbolControl contextMenuSymbolControl;

        private System.ComponentModel.IContainer components;

        public CompanyHumanResourcesContentControl()
        {
            InstantQuotesIcon = (Bitmap)CurrentTheme.MarketWatch_InstantDetailedQuote;
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            InitializeComponent();
            // InitDesigner creates the grid and loading panel, so it must run before the two calls
            // below, which use the grid.
            InitDesigner();

            InitHumanResourcesGrid();
            BuildContextMenu();
        }

        private void InitHumanResourcesGrid()
        {
            GridCompanyHumanResources.ShowVerticalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowVerticalGridlines;
            GridCompanyHumanResources.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            GridCompanyHumanResources.ShowHorizontalGridlines = ApplicationStateService.Instance.ApplicationProperties.GridColors.ShowHorizontalGridlines;
            GridCompanyHumanResources.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            GridCompanyHumanResources.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            GridCompanyHumanResources.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            GridCompanyHumanResources.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            GridCompanyHumanResources.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;

            GridCompanyHumanResources.Header.BackColor = Color.Transparent;

            // The cell keys used later ("name", "position", "age", "metaData") refer to the
            // columns added here.
            var columnsInfo = AvailableColumnsService.Instance.GetAllColumnsInfo(ColumnOwner.CompanyHumanResourcesContentControl);
            foreach (var columnInfo in columnsInfo)
            {
                var col = GridCompanyHumanResources.AddDefaultColumn(columnInfo.Name, columnInfo.Caption, columnInfo.Width, columnInfo.NeedNumbersFont);

                // Only "metaData" gets a custom-drawn foreground, which is what makes the grid
                // raise CustomDrawCellForeground for its cells.
                if (col.Key == "metaData")
                {
                    col.CellStyle.CustomDrawFlags = iGCustomDrawFlags.Foreground;
                }

                col.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
                col.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;
            }
        }

        public void LoadData(CompanyHumanResourcesInfoResponse[] humanResorcesResponse)
        {
            // Returns without doing anything if the grid has already been disposed.
            if (GridCompanyHumanResources.IsDisposed)
                return;

            // The finally block resizes columns even when filling the rows throws, for example
            // when the array is null and .Length fails; the exception still propagates afterwards.
            try
            {
                humanResources = humanResorcesResponse;

                GridCompanyHumanResources.Rows.Clear();
                GridCompanyHumanResources.Rows.Count = humanResources.Length;

                for (int i = 0; i < GridCompanyHumanResources.Rows.Count; i++)
                {
                    var item = humanResources[i];

                    GridCompanyHumanResources.Rows[i].Tag = item;
                    // The row key is the record ID, which ResetSorting uses to find each row again
                    // after sorting.
                    GridCompanyHumanResources.Rows[i].Key = item.ID;
                    GridCompanyHumanResources.Rows[i].Cells["name"].Value = item.Name;
                    GridCompanyHumanResources.Rows[i].Cells["position"].Value = item.Position;
                    // A non-empty age goes through ConversionUtils int conversion and back to
                    // text; a null or empty age shows as blank.
                    GridCompanyHumanResources.Rows[i].Cells["age"].Value = string.IsNullOrEmpty(item.Age) ? "" : ConversionUtils.ToString(ConversionUtils.ToInt(item.Age));
                }
            }
            finally
            {
                // Auto-fit first, then keep the fitted widths as minimums, then DoResize adds
                // equal spare width to each column, so no column is made narrower than its
                // content.
                GridCompanyHumanResources.Cols.AutoWidth();

                UpdateColumnsMinimumWidth();

                DoResize();
            }
        }

        private void UpdateColumnsMinimumWidth()
        {
            foreach (iGCol col in GridCompanyHumanResources.Cols)
            {
                col.MinWidth = col.Width;
            }
        }

        /// <summary>
        /// Total of the column minimums; DoResize subtracts it from the available width to find the
        /// spare width.
        /// </summary>
        private int GetGridMinimumWidth()
        {
            int minWidth = 0;
            foreach (iGCol col in GridCompanyHumanResources.Cols)
            {
                minWidth += col.MinWidth;
            }

            return minWidth;
        }

        private void CustomIGrid1_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            // Alternating row colors: odd row indexes get color 2 and even ones get color 1.
            e.BackColor = (e.RowIndex % 2 != 0) ? CurrentTheme.Grid_DefaultColumnBackColor2 : CurrentTheme.Grid_DefaultColumnBackColor1;
        }

        private void GridCompanyHumanResources_CustomDrawCellForeground(object sender, iGCustomDrawCellEventArgs e)
        {
            var cell = GridCompanyHumanResources.Cells[e.RowIndex, e.ColIndex];

            if (cell.ColKey == "metaData")
            {
                var bounds = e.Bounds;

                // A cell narrower than the icon is left blank, with neither text nor icon drawn.
                if (bounds.Width < InstantQuotesIcon.Width)
                    return;

                var margin = 5;
                StringFormat type = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.SingleLine, StringAlignment.Near, StringAlignment.Center, GlobalFlags.IsArabic ? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);
                // The text drawn comes from the row's Tag record, not from the cell's value.
                string metadata = ((CompanyHumanResourcesInfoResponse)cell.Row.Tag).Name;

                // Right-aligned with a 5 px margin and centred vertically; for bounds X=100, Y=40,
                // W=200, H=24 and a 16x16 icon, x = 100+200-16-5 = 279 and y = 40+12-8 = 44.
                var iconRectangle = new Rectangle(e.Bounds.X + e.Bounds.Width - InstantQuotesIcon.Width - margin, e.Bounds.Y + e.Bounds.Height / 2 - InstantQuotesIcon.Height / 2, InstantQuotesIcon.Width, InstantQuotesIcon.Height);
                // The rectangle is passed to DrawingUtils.rtl with the Arabic flag and the cell
                // bounds, and the text rectangle below is treated the same way.
                iconRectangle = DrawingUtils.rtl(GlobalFlags.IsArabic, iconRectangle, e.Bounds);
                e.Graphics.DrawImage(InstantQuotesIcon, iconRectangle);

                // The text area is the cell width less the icon and margin, as tall as the icon,
                // and starts 3 px below the cell top in Arabic or 2 px otherwise.
                var contentRectangle = new Rectangle(e.Bounds.X, e.Bounds.Y + (GlobalFlags.IsArabic ? 3 : 2), e.Bounds.Width - margin - InstantQuotesIcon.Width, InstantQuotesIcon.Height);
                contentRectangle = DrawingUtils.rtl(GlobalFlags.IsArabic, contentRectangle, e.Bounds);

                // A new brush is created for each painted cell and disposed once the text is
                // drawn.
                using (var foreBrush = new SolidBrush(GridCompanyHumanResources.ForeColor))
                {
                    e.Graphics.DrawString(metadata, GridCompanyHumanResources.Font, foreBrush, contentRectangle, type);
                }
            }
        }

        private void GridCompanyHumanResources_CellMouseMove(object sender, iGCellMouseMoveEventArgs e)
        {
            var cell = GridCompanyHumanResources.Cells[e.RowIndex, e.ColIndex];

            if (cell.ColKey == "metaData")
            {
                // The hover area is the icon plus its 5 px margin over the full cell height; with
                // X=100, W=200 and a 16 px icon it covers x 279–300.
                Rectangle toolTipPosition = new Rectangle(e.Bounds.X + e.Bounds.Width - (InstantQuotesIcon.Width + 5), e.Bounds.Y, InstantQuotesIcon.Width + 5, e.Bounds.Height);
                toolTipPosition = DrawingUtils.rtl(GlobalFlags.IsArabic, toolTipPosition, e.Bounds);

                // The pointer moved out of the hover area but stayed in this column, so the
                // tooltip is hidden.
                if (IsShowHumanResourcesTooltip)
                {
                    if (!toolTipPosition.Contains(e.MousePos))
                    {
                        IsShowHumanResourcesTooltip = false;
                        ToolTipService.Instance.Hide(ToolTipType.CompanyHumanResourcesInfo);
                    }
                }

                // Show only on the change from hidden to over the hover area, after handing the
                // row's record to the tooltip; the rectangle is converted to screen coordinates
                // for the tooltip service.
                if (!IsShowHumanResourcesTooltip && toolTipPosition.Contains(e.MousePos))
                {
                    IsShowHumanResourcesTooltip = true;

                    HumanResourceInfoToolTip.Instance.HumanResourcesInfo = (CompanyHumanResourcesInfoResponse)cell.Row.Tag;

                    ToolTipService.Instance.Show(HumanResourceInfoToolTip.Instance, GridCompanyHumanResources,
                        GridCompanyHumanResources.RectangleToScreen(Rectangle.Round(toolTipPosition)));
                }
            }
            else
            {
                // Moving into any other column hides both the record tooltip and the CustomCaption
                // tooltip.
                if (IsShowHumanResourcesTooltip)
                {
                    IsShowHumanResourcesTooltip = false;
                    ToolTipService.Instance.Hide(ToolTipType.CompanyHumanResourcesInfo);
                    ToolTipService.Instance.Hide(ToolTipType.CustomCaption);
                }
            }
        }

        /// <summary>
        /// Leaving a cell always hides the record tooltip; CellMouseMove shows it again if the
        /// pointer enters another icon.
        /// </summary>
        private void GridCompanyHumanResources_CellMouseLeave(object sender, iGCellMouseEnterLeaveEventArgs e)
        {
            if (IsShowHumanResourcesTooltip)
            {
                IsShowHumanResourcesTooltip = false;
                ToolTipService.Instance.Hide(ToolTipType.CompanyHumanResourcesInfo);
            }
        }

        private void GridCompanyHumanResources_CustomDrawCellGetWidth(object sender, iGCustomDrawCellGetWidthEventArgs e)
        {
            var cell = GridCompanyHumanResources.Cells[e.RowIndex, e.ColIndex];

            // Only "metaData" cells report a width of their own.
            if (cell.ColKey != "metaData") return;

            var text = cell.Text;
            var size = e.G.MeasureString(text, GridCompanyHumanResources.GetColumnFont(e.RowIndex, e.ColIndex, false));
            // The measured text plus 40 px, rounded up; for example, 113.2 px of text gives 153.2,
            // reported as 154.
            var width = size.Width + 40;
            e.Width = (int)System.Math.Ceiling(width);
        }

        private void GridCompanyHumanResources_Resize(object sender, System.EventArgs e)
        {
            DoResize();
        }

        private void DoResize()
        {
            // Usable width is the grid width minus 2 px, and minus the vertical scrollbar's width
            // when it is visible.
            int width = GridCompanyHumanResources.Width - 2;
            if (GridCompanyHumanResources.VScrollBar.Visible)
                width -= GridCompanyHumanResources.VScrollBar.Width;

            // Integer division splits the spare width evenly and drops the remainder: 600 px
            // usable with 450 px of minimums over 3 columns adds 50 to each. If the grid is
            // narrower than the minimums, the result is negative and the columns are set below
            // their minimums.
            var valueToAdd = (width - GetGridMinimumWidth()) / GridCompanyHumanResources.Cols.Count;
            foreach (iGCol col in GridCompanyHumanResources.Cols)
            {
                col.Width = col.MinWidth + valueToAdd;
            }
        }

        private void CustomIGrid1_ColHdrClick(object sender, iGColHdrClickEventArgs e)
        {
            CustomGrid grid = (CustomGrid)sender;
            // Only a click on the first sort column while it is sorted descending marks the coming
            // sort to be replaced by the load order.
            if (grid.SortObject.Count > 0 && grid.SortObject[0].ColIndex == e.ColIndex && grid.SortObject[0].SortOrder == iGSortOrder.Descending)
            {
                needResortAfterSorting = true;
            }
        }

        private void CustomIGrid1_BeforeContentsSorted(object sender, System.EventArgs e)
        {
            CustomGrid grid = (CustomGrid)sender;
            if (needResortAfterSorting)
            {
                // Clears the flag so later sorts work as normal.
                needResortAfterSorting = !needResortAfterSorting;

                // Clears the sort criteria, then moves the rows back into load order.
                grid.SortObject.Clear();

                ResetSorting();
            }
        }

        private void CustomIGrid1_AfterContentsSorted(object sender, System.EventArgs e)
        {
            CustomGrid grid = (CustomGrid)sender;

            if (grid.Rows.Count < 1)
                return;

            // After any sort the first row is scrolled into view; an empty grid is skipped.
            grid.Rows[0].EnsureVisible();
        }

        private void ResetSorting()
        {
            // Moves each row, looked up by record ID, to its index in the loaded array; an ID with
            // no matching row is skipped.
            for (int i = 0; i < humanResources.Length; i++)
            {
                var key = humanResources[i].ID;

                if (GridCompanyHumanResources.Rows.KeyExists(key))
                {
                    GridCompanyHumanResources.Rows[key].Move(i);
                }
            }
        }

        /// <summary>
        /// The loading panel fills the control in front of the grid.
        /// </summary>
        public void ShowLoading()
        {
            loadingPanel.ShowLoadingImage();
        }

        public void HideLoading()
        {
            loadingPanel.HideLoadingImage();
        }

        private void BuildContextMenu()
        {
            // Passes this control as the IContextMenuInfo source, so the menu reads the symbol,
            // grid and other answers from the methods below.
            contextMenuSymbolControl = new ContextMenuSymbolControl(ContextMenuIndex.HumanResources, this);

            this.GridCompanyHumanResources.ContextMenuStrip = contextMenuSymbolControl;

            contextMenuSymbolControl.AddItem_OpenInScreenItem();

            contextMenuSymbolControl.AddItem_ExportTo(false, true);
        }

        /// <summary>
        /// The menu info methods report no auto-link color, no price, no watchlist and no selected
        /// symbols, while the grid and the company symbol are real.
        /// </summary>
        public AutoLinkColor GetAutoLinkColor()
        {
            return AutoLinkColor.None;
        }

        public string GetCompanySymbol()
        {
            return CompaySymbol;
        }

        public string GetCompanyPrice()
        {
            return null;
        }

        public string GetWatchListID()
        {
            return null;
        }

        public CustomGrid GetGrid()
        {
            return this.GridCompanyHumanResources;
        }

        /// <summary>
        /// Left empty on purpose, since there is no watchlist to select here.
        /// </summary>
        public void SelectWatchlist(string watchlistID)
        {

        }

        public System.Collections.Generic.List<string> GetSelectedSymbols()
        {
            return new System.Collections.Generic.List<string>();
        }

        /// <summary>
        /// Disposes the components container and then calls the base Dispose, which also disposes
        /// child controls such as the grid and loading panel.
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
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        /// <summary>
        /// The human resources grid filling the control, with the loading panel over it.
        /// </summary>
        private void InitDesigner()
        {
            loadingPanel = new CustomLoadingPanel();
            GridCompanyHumanResources = new CustomGrid();
            ((System.ComponentModel.ISupportInitialize)GridCompanyHumanResources).BeginInit();
            // BeginInit and SuspendLayout put off grid initialization and layout until all
            // properties, handlers and child controls are set.
            SuspendLayout();

            loadingPanel.Dock = DockStyle.Fill;

            GridCompanyHumanResources.Dock = DockStyle.Fill;
            GridCompanyHumanResources.Location = new Point(0, 0);
            GridCompanyHumanResources.Size = new Size(611, 300);
            GridCompanyHumanResources.SelectionMode = iGSelectionMode.One;
            GridCompanyHumanResources.RowHeader.Visible = false;
            // Every grid event handler in this control is attached here, so the formatting,
            // drawing, tooltip, resize and sorting logic only runs once this method has run.
            GridCompanyHumanResources.CellDynamicFormatting += CustomIGrid1_CellDynamicFormatting;
            GridCompanyHumanResources.CustomDrawCellForeground += GridCompanyHumanResources_CustomDrawCellForeground;
            GridCompanyHumanResources.CustomDrawCellGetWidth += GridCompanyHumanResources_CustomDrawCellGetWidth;
            GridCompanyHumanResources.CellMouseMove += GridCompanyHumanResources_CellMouseMove;
            GridCompanyHumanResources.CellMouseLeave += GridCompanyHumanResources_CellMouseLeave;
            GridCompanyHumanResources.Resize += GridCompanyHumanResources_Resize;
            GridCompanyHumanResources.ColHdrClick += CustomIGrid1_ColHdrClick;
            GridCompanyHumanResources.BeforeContentsSorted += CustomIGrid1_BeforeContentsSorted;
            GridCompanyHumanResources.AfterContentsSorted += CustomIGrid1_AfterContentsSorted;

            // Adding the loading panel first places it in front of the grid, since both fill the
            // control.
            Controls.Add(loadingPanel);
            Controls.Add(GridCompanyHumanResources);
            ((System.ComponentModel.ISupportInitialize)GridCompanyHumanResources).EndInit();
            ResumeLayout(false);
        }
    }
}
