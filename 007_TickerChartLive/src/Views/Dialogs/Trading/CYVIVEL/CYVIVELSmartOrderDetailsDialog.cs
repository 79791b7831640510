/*
 * Builds a read-only, fixed-size dialog that describes one smart order in two grids. The first
 * grid shows its stock, market, monitored alert condition, order condition, dates and order side
 * and type. The second shows its status, an optional timeout message, the achieved date and price,
 * and the order ID. The constructor looks up the order's portfolio, its alert and the company of
 * the alert's first symbol, and stops early with a Cancel result if any lookup returns null. Only
 * when all three are found does it build the controls, set the text and fill both grids. Cell
 * colors are not stored in the cells but supplied by the CellDynamicFormatting handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.CustomGridControl;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using EvteRio.Windows.iGridLib.ControlPaint;
using EvteRio.Windows.iGridLib.ScrollBar;
using TickerChartLive_Properties;
using TickerChartLive.Services.Trading.CYVIVEL;
using TickerChartLive.Services;
using TickerChartLive.Services.Alerts;
using Common;
using Common.Market;
using TickerChartLive.Services.Markets;
using FenvoVo.CustomControls.ChartDrawingProperty;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.SmartOrder;
using Common.ServerLogger;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.Trading.CYVIVEL
{
    public class CYVIVELSmartOrderDetailsDialog : CustomDialogBox
    {
        /// <summary>
        /// The smart order being shown; it is set from the constructor argument, and every later
        /// step reads from it.
        /// </summary>
        private clsSmartOrderInfo _SmartOrderInfo;
        /// <summary>
        /// Portfolio resolved from the order's AccountId; it supplies the portfolio name in the
        /// "Condition" row.
        /// </summary>
        private CYVIVELPortfolioInfo _Portfolio;
        /// <summary>
        /// Alert resolved from the order's AlertId; it supplies the monitored equation, and its
        /// first symbol identifies the company.
        /// </summary>
        private clsAlertInfo _AlertInfo;
        /// <summary>
        /// Company of the alert's first symbol; it supplies the stock name, the market and the
        /// symbol used for price formatting.
        /// </summary>
        private CompanyRowInfo _CompanyInfo;
        /// <summary>
        /// Container that holds both header labels and both grids, so its height is recomputed once
        /// the alert grid's final height is known.
        /// </summary>
        internal CustomPanel panelAlertDetails;
        internal CustomLabel lblOrderDetailsHeader;
        internal CustomGrid gridOrderDetails;
        internal CustomLabel lblAlertDetailsHeader;
        internal CustomGrid gridAlertDetails;
        internal CustomButton btnOK;

        /// <summary>
        /// Resolves the lookups before building any control. On an early return InitDesigner never
        /// runs, so the grids and btnOK stay null and the form is left with DialogResult Cancel.
        /// </summary>
        public CYVIVELSmartOrderDetailsDialog(clsSmartOrderInfo smartOrderInfo)
        {
            // Runs first so that ClientSize is set, and this.Width already has its final value
            // when InitDesigner derives the control sizes from it.
            InitializeComponent();
            _SmartOrderInfo = smartOrderInfo;
            // All three lookups below must succeed in order: the alert is needed to find the
            // company, and each result is dereferenced later without further null checks.
            _Portfolio = CYVIVELService.Instance.GetPortfolio(_SmartOrderInfo.AccountId);

            if (_Portfolio == null)
            {
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            _AlertInfo = AlertsService.Instance.Alerts.GetAlertInfoById(_SmartOrderInfo.AlertId);

            if (_AlertInfo == null)
            {
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            // Only the first symbol of the alert is used; an alert with an empty Symbols list
            // would throw here rather than cancel.
            _CompanyInfo = MarketsInfoService.Instance.GetCompanyInfo(_AlertInfo.Symbols[0]);
            if (_CompanyInfo == null)
            {
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            // Replaces the Font scaling set in InitializeComponent, so the hard-coded pixel sizes
            // below are used as they are.
            this.AutoScaleMode = AutoScaleMode.None;
            InitDesigner();
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            // Direction and text are set before UpdateLayout, which mirrors the OK button only
            // when the Arabic flag is set.
            SetControlsDirection();
            SetControlsText();
            UpdateLayout();

            // Filling the grids changes gridAlertDetails.Height, so the three size lines below
            // have to run after this call.
            InitGridOrderDetails();
            InitGridAlertDetails();

            // Chains the vertical layout from the alert grid down. For example, a 4-row alert grid
            // is 142 px tall, and the panel, the button and the form each grow from its bottom by
            // 25, 15 and 12 px respectively.
            panelAlertDetails.Height = gridAlertDetails.Bottom + 25;
            btnOK.Top = panelAlertDetails.Bottom + 15;
            this.Height = btnOK.Bottom + 12;
        }

        /// <summary>
        /// Creates and positions the controls by hand. Each control's Top is taken from the Bottom
        /// of the one above it, so the order of these blocks sets the vertical stacking.
        /// </summary>
        private void InitDesigner()
        {
            this.panelAlertDetails = new CustomPanel();
            this.lblOrderDetailsHeader = new CustomLabel();
            this.gridOrderDetails = new CustomGrid();
            // The formatting handlers are attached as soon as each grid exists, so every cell
            // drawn later gets its colors from them.
            this.gridOrderDetails.CellDynamicFormatting += new iGCellDynamicFormattingEventHandler(gridOrderDetails_CellDynamicFormatting);
            this.lblAlertDetailsHeader = new CustomLabel();
            this.gridAlertDetails = new CustomGrid();
            this.gridAlertDetails.CellDynamicFormatting += new iGCellDynamicFormattingEventHandler(gridAlertDetails_CellDynamicFormatting);
            this.btnOK = new CustomButton();
            // Layout is suspended while the controls are configured and resumed at the end, so the
            // control tree is laid out once.
            this.SuspendLayout();

            // 
            // lblOrderDetailsHeader
            // 
            this.lblOrderDetailsHeader.AutoSize = false;
            this.lblOrderDetailsHeader.Location = new System.Drawing.Point(14, 14);
            this.lblOrderDetailsHeader.Name = "lblOrderDetailsHeader";
            this.lblOrderDetailsHeader.Size = new System.Drawing.Size(this.Width - 45, 35);
            this.lblOrderDetailsHeader.TabIndex = 26;
            this.lblOrderDetailsHeader.NonResizableFont = true;
            this.lblOrderDetailsHeader.TextAlign = ContentAlignment.MiddleCenter;
            this.lblOrderDetailsHeader.TextAlign = ContentAlignment.MiddleCenter;
            this.lblOrderDetailsHeader.LabelForeColor = ObtaRia.Main.CurrentTheme.CYVIVEL_OrderDetails_Label_ForeColor;
            this.lblOrderDetailsHeader.FontMapper = ObtaRia.Main.CurrentTheme.Header2BoldFont;
            // 
            // gridOrderDetails
            // 
            this.gridOrderDetails.Location = new System.Drawing.Point(15, this.lblOrderDetailsHeader.Bottom + 2);
            this.gridOrderDetails.Name = "gridOrderDetails";
            // The 247 px height equals the 7 fixed rows at 35 px each plus 2 px (7*35+2), so all
            // rows fit with scroll bars disabled.
            this.gridOrderDetails.Size = new System.Drawing.Size(this.Width - 45, 247);
            this.gridOrderDetails.TabIndex = 1;
            this.gridOrderDetails.VScrollBar.Visibility = iGScrollBarVisibility.Never;
            this.gridOrderDetails.HScrollBar.Visibility = iGScrollBarVisibility.Never;
            gridOrderDetails.BorderColor = gridOrderDetails.HorizontalGridlinesColor;
            this.gridOrderDetails.NonResizableFont = true;
            // 
            // lblAlertDetailsHeader
            // 
            this.lblAlertDetailsHeader.AutoSize = false;
            this.lblAlertDetailsHeader.Location = new System.Drawing.Point(14, this.gridOrderDetails.Bottom + 20);
            this.lblAlertDetailsHeader.Name = "lblAlertDetailsHeader";
            this.lblAlertDetailsHeader.Size = new System.Drawing.Size(this.Width - 45, 35);
            this.lblAlertDetailsHeader.TabIndex = 26;
            this.lblAlertDetailsHeader.NonResizableFont = true;
            this.lblAlertDetailsHeader.TextAlign = ContentAlignment.MiddleCenter;
            this.lblAlertDetailsHeader.TextAlign = ContentAlignment.MiddleCenter;
            this.lblAlertDetailsHeader.LabelForeColor = ObtaRia.Main.CurrentTheme.CYVIVEL_OrderDetails_Label_ForeColor;
            this.lblAlertDetailsHeader.FontMapper = ObtaRia.Main.CurrentTheme.Header2BoldFont;
            // 
            // gridAlertDetails
            // 
            this.gridAlertDetails.Location = new System.Drawing.Point(15, this.lblAlertDetailsHeader.Bottom + 2);
            this.gridAlertDetails.Name = "gridAlertDetails";
            // The 177 px height matches the 5-row case (5*35+2). InitGridAlertDetails later sets
            // the real height from the row count.
            this.gridAlertDetails.Size = new System.Drawing.Size(this.Width - 45, 177);
            this.gridAlertDetails.TabIndex = 1;
            this.gridAlertDetails.VScrollBar.Visibility = iGScrollBarVisibility.Never;
            this.gridAlertDetails.HScrollBar.Visibility = iGScrollBarVisibility.Never;
            gridAlertDetails.BorderColor = gridAlertDetails.HorizontalGridlinesColor;
            this.gridAlertDetails.NonResizableFont = true;
            // 
            // panelAlertDetails
            // 
            this.panelAlertDetails.Location = new System.Drawing.Point(1, 31);
            this.panelAlertDetails.BackColor = Color.Transparent;
            // This height is provisional; the constructor replaces it once the alert grid has its
            // final height.
            this.panelAlertDetails.Size = new System.Drawing.Size(this.Width - 2, gridAlertDetails.Bottom + 27);
            this.panelAlertDetails.Controls.Add(lblOrderDetailsHeader);
            this.panelAlertDetails.Controls.Add(gridOrderDetails);
            this.panelAlertDetails.Controls.Add(lblAlertDetailsHeader);
            this.panelAlertDetails.Controls.Add(gridAlertDetails);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(this.Width - this.btnOK.Width - 15, this.panelAlertDetails.Bottom + 15);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 22);
            this.btnOK.TabIndex = 25;
            this.btnOK.NonResizableFont = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // CYVIVELSmartOrderDetailsDialog
            // 
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.panelAlertDetails);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Only the Arabic setting changes anything; otherwise the form keeps its default
        /// direction.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;

            this.RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            this.TitleText = TcTextTranslation.ArabizingFormText("J", 0);
            btnOK.Text = TcTextTranslation.ArabizingFormText("U", 1);

            // The order header shows the translated caption followed directly by the smart order's
            // ID.
            this.lblOrderDetailsHeader.Text = TcTextTranslation.ArabizingFormText("1X", 2) + this._SmartOrderInfo.ID;
            this.lblAlertDetailsHeader.Text = TcTextTranslation.ArabizingFormText("2X", 4);
        }

        /// <summary>
        /// In Arabic, mirrors the OK button horizontally: the new X is Width minus the button width
        /// minus the old X, so the gap the button had on the right becomes the same gap on the
        /// left.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            this.btnOK.Location = new System.Drawing.Point(this.Width - this.btnOK.Width - this.btnOK.Location.X, this.btnOK.Location.Y);
        }

        /// <summary>
        /// Fills a fixed 7-row grid. Column "Heading" holds the translated caption and column
        /// "Description" holds the value, and the row indices must stay within the count set below.
        /// </summary>
        private void InitGridOrderDetails()
        {
            InitGridSettings(this.gridOrderDetails);

            this.gridOrderDetails.Rows.Count = 7;

            this.gridOrderDetails.Rows[0].Cells["Heading"].Value = TcTextTranslation.ArabizingFormText("Stock", 5);
            this.gridOrderDetails.Rows[0].Cells["Description"].Value = _CompanyInfo.Name;

            this.gridOrderDetails.Rows[1].Cells["Heading"].Value = TcTextTranslation.ArabizingFormText("Market", 6);
            // The market name is looked up from the company's market abbreviation, not read from
            // the company row itself.
            this.gridOrderDetails.Rows[1].Cells["Description"].Value = MarketsInfoService.Instance.GetMarketName(_CompanyInfo.Market.Abrv);

            this.gridOrderDetails.Rows[2].Cells["Heading"].Value = TcTextTranslation.ArabizingFormText("Monitored Condition", 20);
            this.gridOrderDetails.Rows[2].Cells["Description"].Value = AlertsService.GetAlertEquation(_AlertInfo);

            this.gridOrderDetails.Rows[3].Cells["Heading"].Value = TcTextTranslation.ArabizingFormText("Condition", 16);
            // Joins the smart order's own equation with the name of the target portfolio in a
            // single translated format string.
            this.gridOrderDetails.Rows[3].Cells["Description"].Value = string.Format(TcTextTranslation.ArabizingFormText("{0}:    PF → {1}", 7), SmartOrdersService.GetSmartOrderEquation(_SmartOrderInfo), CYVIVELService.Instance.GetPortfolioName(_Portfolio.PortfolioId));

            this.gridOrderDetails.Rows[4].Cells["Heading"].Value = TcTextTranslation.ArabizingFormText("Creation Date", 13);
            // A missing creation date is shown as an empty cell rather than a default date.
            this.gridOrderDetails.Rows[4].Cells["Description"].Value = _SmartOrderInfo.CreateDate.HasValue ? ConversionUtils.ToString(_SmartOrderInfo.CreateDate.Value, Constants.CompletDateAndTimeFormat) : "";

            this.gridOrderDetails.Rows[5].Cells["Heading"].Value = TcTextTranslation.ArabizingFormText("Update Date", 14);
            this.gridOrderDetails.Rows[5].Cells["Description"].Value = _SmartOrderInfo.UpdateDate.HasValue ? ConversionUtils.ToString(_SmartOrderInfo.UpdateDate.Value, Constants.CompletDateAndTimeFormat) : "";

            this.gridOrderDetails.Rows[6].Cells["Heading"].Value = TcTextTranslation.ArabizingFormText("Send Order", 21);
            // Combines the translated order side and order type into one value, for example a side
            // followed by a type.
            this.gridOrderDetails.Rows[6].Cells["Description"].Value = string.Format(TcTextTranslation.ArabizingFormText("{0} {1}", 3), SmartOrdersService.TranslateSmartOrderSide(_SmartOrderInfo.OrderSide), SmartOrdersService.TranslateSmartOrderType(_SmartOrderInfo.OrderType));
        }
        /// <summary>
        /// Builds the alert grid with a running rowIndex, so the optional timeout message shifts
        /// every later row down by one.
        /// </summary>
        private void InitGridAlertDetails()
        {
            InitGridSettings(this.gridAlertDetails);

            // The extra Message row exists only for a FAILED order whose failure reason is
            // Timeout. The alert grid's formatting handler repeats this same test.
            bool isFailedDueToTimeout = _SmartOrderInfo.OrderStatus == SmartOrderStatus.FAILED && _SmartOrderInfo.FailedReasonType == SmartOrderFailedReasonType.Timeout;
            // Gives 4 rows normally and 5 rows with the timeout message.
            this.gridAlertDetails.Rows.Count = !isFailedDueToTimeout ? 4 : 5;

            var rowIndex = 0;
            this.gridAlertDetails.Rows[rowIndex].Cells["Heading"].Value = TcTextTranslation.ArabizingFormText("Status", 18);
            // Row 0 is always Status, and the formatting handler colors this cell according to the
            // order status.
            this.gridAlertDetails.Rows[rowIndex].Cells["Description"].Value = SmartOrdersService.GetSmartOrderStatusWithDetails(_SmartOrderInfo);
            rowIndex++;

            if (isFailedDueToTimeout)
            {
                this.gridAlertDetails.Rows[rowIndex].Cells["Heading"].Value = TcTextTranslation.ArabizingFormText("Message", 8);
                this.gridAlertDetails.Rows[rowIndex].Cells["Description"].Value = _SmartOrderInfo.FailedReasonCustomMessage;
                rowIndex++;
            }

            this.gridAlertDetails.Rows[rowIndex].Cells["Heading"].Value = TcTextTranslation.ArabizingFormText("Achieved Date", 15);
            this.gridAlertDetails.Rows[rowIndex].Cells["Description"].Value = _SmartOrderInfo.AchievedDate.HasValue ? ConversionUtils.ToString(_SmartOrderInfo.AchievedDate.Value, Constants.CompletDateAndTimeFormat) : "";
            rowIndex++;

            // The price stays blank when the stored string is empty or when its converted value is
            // zero or negative.
            string achievedPrice = "";
            if (!string.IsNullOrEmpty(_SmartOrderInfo.AchievedPrice))
            {
                double price = ConversionUtils.ToDouble(_SmartOrderInfo.AchievedPrice);
                if (price > 0)
                {
                    // A positive price is formatted according to the company symbol's market,
                    // using the dot-and-comma block format.
                    achievedPrice = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(_CompanyInfo.Symbol, price, Constants.DotAndCommaSeparatorBlockFormat);
                }
            }
            this.gridAlertDetails.Rows[rowIndex].Cells["Heading"].Value = TcTextTranslation.ArabizingFormText("Achieved Price", 19);
            this.gridAlertDetails.Rows[rowIndex].Cells["Description"].Value = achievedPrice;
            rowIndex++;

            this.gridAlertDetails.Rows[rowIndex].Cells["Heading"].Value = TcTextTranslation.ArabizingFormText("Order ID", 17);
            // An empty or null order ID is shown as "NA" instead of a blank cell.
            this.gridAlertDetails.Rows[rowIndex].Cells["Description"].Value = !string.IsNullOrEmpty(_SmartOrderInfo.OrderID) ? _SmartOrderInfo.OrderID : "NA";

            //alert details height
            this.gridAlertDetails.Height = this.gridAlertDetails.Rows.Count * this.gridAlertDetails.DefaultRow.Height + 2;
        }
        /// <summary>
        /// Applies the same look to both grids: no column or row headers, two fixed columns, 35 px
        /// rows, and gridline and selection colors taken from the application grid colors.
        /// </summary>
        private void InitGridSettings(CustomGrid grid)
        {
            grid.Header.Visible = false;
            grid.RowHeader.Visible = false;
            grid.BorderStyle = iGBorderStyle.Flat;

            // Turned off so that the explicit settings below are not replaced by the global grid
            // settings.
            grid.FollowGlobalSettings = false;

            // The two column keys, "Heading" and "Description", are the keys the fill methods use
            // to address cells.
            AddColumnToGrid(grid, "Heading", "", 138, false, false);
            AddColumnToGrid(grid, "Description", "", 419, false, false);

            grid.DefaultRow.Height = 35;
            grid.GridLines.Vertical.Width = 1;
            grid.GridLines.Horizontal.Width = 1;
            grid.GridLines.HorizontalLastRow.Width = 1;
            grid.GridLines.VerticalLastCol.Width = 1;
            grid.ScrollBarSettings.Appearance = iGControlPaintAppearance.Office2007;
            grid.ScrollBarSettings.BackColor = ObtaRia.Main.CurrentTheme.Grid_Scrollbar_BackColor;
            grid.ScrollBarSettings.ForeColor = ObtaRia.Main.CurrentTheme.Grid_scrollbar_ForeColor;
            grid.ScrollBarSettings.UseXPStyles = false;

            // With selection off and no focus rectangle, the grids act as static text tables.
            grid.SelectionMode = iGSelectionMode.None;
            grid.FocusRect = false;
            grid.ShowVerticalGridlines = true;
            grid.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            grid.ShowHorizontalGridlines = true;
            grid.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            grid.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            grid.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            grid.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            grid.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
        }

        /// <summary>
        /// Adds one text column that cannot be resized, moved or sorted. SortType is set to None no
        /// matter which isSortable value is passed.
        /// </summary>
        private void AddColumnToGrid(CustomGrid grid, string colKey, string colText, int colWidth, bool isNumeric, bool isSortable = true)
        {
            iGCol col = grid.AddDefaultColumn(colKey, colText, colWidth, isNumeric, isSortable, false);

            col.CellStyle.Type = iGCellType.Text;
            col.SortType = iGSortType.None;
            col.CellStyle.ReadOnly = iGBool.NotSet;
            col.CellStyle.Selectable = iGBool.NotSet;
            col.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            col.CellStyle.TextTrimming = iGStringTrimming.None;
            col.CellStyle.Enabled = iGBool.True;
            col.AllowSizing = false;
            col.AllowMoving = false;
            col.SortType = iGSortType.None;
        }

        /// <summary>
        /// Colors cells by column: column 0 (index % 2 == 0) gets the Odd back color and the Even
        /// fore color, and column 1 gets the reverse pair. Any exception is logged instead of being
        /// rethrown while the grid draws.
        /// </summary>
        private void gridOrderDetails_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                // The color pair is rebuilt from the current application grid colors on every
                // call, so later color changes in those properties take effect.
                clsMarketWatchColumnColor defaultColumnColor = new clsMarketWatchColumnColor(
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1,
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2,
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);

                e.BackColor = e.ColIndex % 2 != 1 ? defaultColumnColor.Odd_BackColor : defaultColumnColor.Even_BackColor;
                e.ForeColor = e.ColIndex % 2 != 1 ? defaultColumnColor.Even_ForeColor : defaultColumnColor.Odd_ForeColor;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        /// <summary>
        /// Uses the same column coloring as the order grid, then overrides the fore color of the
        /// value cell in the status row and, when present, in the message row.
        /// </summary>
        private void gridAlertDetails_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                clsMarketWatchColumnColor defaultColumnColor = new clsMarketWatchColumnColor(
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1,
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2,
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);

                e.BackColor = e.ColIndex % 2 != 1 ? defaultColumnColor.Odd_BackColor : defaultColumnColor.Even_BackColor;
                e.ForeColor = e.ColIndex % 2 != 1 ? defaultColumnColor.Even_ForeColor : defaultColumnColor.Odd_ForeColor;

                //row status
                if (e.RowIndex == 0 && e.ColIndex == 1)
                {
                    // Achieved uses the price-up color, FAILED the price-down color and Monitoring
                    // the theme's pending color. Any other status keeps the column fore color.
                    if (_SmartOrderInfo.OrderStatus == SmartOrderStatus.Achieved)
                    {
                        e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
                    }
                    else if (_SmartOrderInfo.OrderStatus == SmartOrderStatus.FAILED)
                    {
                        e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
                    }
                    else if (_SmartOrderInfo.OrderStatus == SmartOrderStatus.Monitoring)
                    {
                        e.ForeColor = ObtaRia.Main.CurrentTheme.SmartOrder_PendingStatus_ForeColor;
                    }
                }

                //row message
                else if (e.RowIndex == 1 && e.ColIndex == 1)
                {
                    // Row 1 is the Message row only in the timeout case; otherwise it is Achieved
                    // Date, so the test is repeated to avoid coloring that row.
                    bool isFailedDueToTimeout = _SmartOrderInfo.OrderStatus == SmartOrderStatus.FAILED && _SmartOrderInfo.FailedReasonType == SmartOrderFailedReasonType.Timeout;
                    if (isFailedDueToTimeout)
                    {
                        e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// The OK button is the only path in the shown code that sets an OK result before closing.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #region IDisposable Support

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container created in InitializeComponent. The child controls are left
            // to the base class disposal.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Sets the fixed 604x637 client size. The constructor reads that width before InitDesigner
        /// runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(604, 637);
        }

        #endregion
    }
}
