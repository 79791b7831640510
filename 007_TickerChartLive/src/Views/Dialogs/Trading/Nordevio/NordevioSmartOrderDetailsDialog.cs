/*
 * Shows one smart order's details in two read-only key/value grids, one for the order and one for
 * its alert outcome. The constructor looks up the order's portfolio, its alert and the alert's
 * first company. If any lookup returns null it sets DialogResult to Cancel and returns before
 * building any control. Otherwise it builds the controls in code, applies right-to-left direction,
 * text and layout, fills both grids, and then sizes the panel, button and form from the final grid
 * bottom. The two cell-formatting handlers shade the Key and Value columns differently and color
 * the status cells by the order's status.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.ChartDrawingProperty;
using ObtaRia;
using TickerChartLive.Services.Trading.Nordevio;
using TickerChartLive_Properties;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.Markets;
using Common.Market;
using TickerChartLive.Services.SmartOrder;
using Common;
using Common.ServerLogger;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.Trading.Nordevio
{
    /// <summary>
    /// Responsible for showing read-only alert smart order information to user.
    /// </summary>
    public class NordevioSmartOrderDetailsDialog : CustomDialogBox
    {
        #region Private Instance Variables

        /// <summary>
        /// The order being shown; every grid row and both formatting handlers read from it.
        /// </summary>
        clsSmartOrderInfo _smartOrderInfo;
        /// <summary>
        /// Portfolio matched to the order's AccountId; only its PortfolioName is shown, in the
        /// equation row.
        /// </summary>
        cls_NordevioPortfolioInfo _porfolioInfo;
        /// <summary>
        /// Alert linked to the order's AlertId; supplies the alert equation and the symbol used to
        /// find the company.
        /// </summary>
        clsAlertInfo _alertInfo;
        /// <summary>
        /// Company of the alert's first symbol; gives the name, the market and the symbol used to
        /// format the achieved price.
        /// </summary>
        CompanyRowInfo _companyInfo;

        /// <summary>
        /// Container for both header labels and both grids, so child positions below are relative
        /// to this panel.
        /// </summary>
        internal CustomPanel pnlMainFrame;
        internal CustomLabel lblOrderInfoHeaderText;
        internal CustomGrid grdOrderDetails;
        internal CustomLabel lblAlertHeaderText;
        internal CustomGrid grdAlertDetails;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnOK;
        /// <summary>
        /// Created by InitializeComponent; stays null when the constructor returns early, which
        /// Dispose allows for.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructor
        /// <summary>
        /// Creates the dialog for the given smart order.
        /// </summary>
        public NordevioSmartOrderDetailsDialog(clsSmartOrderInfo smartOrderInfo)
        {
            _smartOrderInfo = smartOrderInfo;

            // Each of the three lookups ends the constructor on failure, leaving DialogResult as
            // Cancel and no child controls built.
            _porfolioInfo = NordevioService.Instance.Portfolios.GetPortfolioInfo(_smartOrderInfo.AccountId);
            if (_porfolioInfo == null)
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                return;
            }

            _alertInfo = AlertsService.Instance.Alerts.GetAlertInfoById(_smartOrderInfo.AlertId);
            if (_alertInfo == null)
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                return;
            }

            // Only the first symbol of the alert is used to find the company.
            _companyInfo = MarketsInfoService.Instance.GetCompanyInfo(_alertInfo.Symbols[0]);
            if (_companyInfo == null)
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                return;
            }

            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            // InitializeComponent sets ClientSize to 604x637, and InitDesigner sizes labels and
            // grids from Width, so it must run first.
            InitializeComponent();
            InitDesigner();
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            // Direction, text and layout come after InitDesigner because they use btnOK and the
            // labels it creates.
            SetControlsDirection();
            SetControlsText();
            UpdateLayout();

            // Filling the grids comes before the final sizing because InitGridAlertDetails changes
            // the alert grid's height.
            InitGridOrderDetails();
            InitGridAlertDetails();

            // The panel shrinks or grows to the alert grid's final height. For example, with 4
            // alert rows the grid is 142 high and starts at 355, so the panel is 355 + 142 + 25 =
            // 522 high. The button and the form height then follow the panel.
            pnlMainFrame.Height = grdAlertDetails.Bottom + 25;
            btnOK.Top = pnlMainFrame.Bottom + 15;
            Height = btnOK.Bottom + 12;
        }
        #endregion

        #region Set Var Property Methods
        /// <summary>
        /// Only the Arabic flag switches the form to right-to-left; otherwise the inherited
        /// direction is kept.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;

            RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            // Each label goes through ArabizingFormText with its own number, so the same helper
            // serves both languages.
            TitleText = TcTextTranslation.ArabizingFormText("Order Details", 0);

            btnOK.Text = TcTextTranslation.ArabizingFormText("Ok", 1);

            // The order ID is appended after the translated prefix, so it is never translated.
            lblOrderInfoHeaderText.Text = TcTextTranslation.ArabizingFormText("Order Information ID: ", 2) + _smartOrderInfo.ID;
            lblAlertHeaderText.Text = TcTextTranslation.ArabizingFormText("Alert Information", 4);
        }

        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            // Mirrors the button across the form in Arabic. The new X is Width - button width -
            // old X, so with Width 620, width 75 and old X 500, the new X is 45, keeping the same
            // gap on the other side.
            btnOK.Location = new System.Drawing.Point(Width - btnOK.Size.Width - btnOK.Location.X, btnOK.Location.Y);
        }
        #endregion

        #region Initiation Methods

        /// <summary>
        /// Builds the controls as a vertical stack, each placed from the Bottom of the one above.
        /// The order label spans 14 to 49, the order grid 51 to 298, the alert label 318 to 353 and
        /// the alert grid 355 to 532.
        /// </summary>
        private void InitDesigner()
        {
            pnlMainFrame = new CustomPanel();
            lblOrderInfoHeaderText = new CustomLabel();
            grdOrderDetails = new CustomGrid();
            // Formatting handlers are attached before any rows exist, so every painted cell goes
            // through them.
            grdOrderDetails.CellDynamicFormatting += new iGCellDynamicFormattingEventHandler(gridOrderDetails_CellDynamicFormatting);
            lblAlertHeaderText = new CustomLabel();
            grdAlertDetails = new CustomGrid();
            grdAlertDetails.CellDynamicFormatting += new iGCellDynamicFormattingEventHandler(gridAlertDetails_CellDynamicFormatting);
            btnOK = new FenvoVo.CustomControls.CustomButton.CustomButton();
            // SuspendLayout and ResumeLayout bracket the property changes so layout is computed
            // once at the end.
            SuspendLayout();

            lblOrderInfoHeaderText.AutoSize = false;
            lblOrderInfoHeaderText.Location = new System.Drawing.Point(14, 14);
            lblOrderInfoHeaderText.Name = "lblOrderInfoHeaderText";
            lblOrderInfoHeaderText.Size = new System.Drawing.Size(Width - 45, 35);
            lblOrderInfoHeaderText.TabIndex = 26;
            lblOrderInfoHeaderText.NonResizableFont = true;
            lblOrderInfoHeaderText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblOrderInfoHeaderText.LabelForeColor = Main.CurrentTheme.Nordevio_OrderDetails_Label_ForeColor;
            lblOrderInfoHeaderText.FontMapper = Main.CurrentTheme.Header2BoldFont;

            grdOrderDetails.Location = new System.Drawing.Point(15, lblOrderInfoHeaderText.Bottom + 2);
            grdOrderDetails.Name = "grdOrderDetails";
            // A height of 247 equals 7 rows of 35 plus 2, the fixed row count that
            // InitGridOrderDetails sets.
            grdOrderDetails.Size = new System.Drawing.Size(Width - 45, 247);
            grdOrderDetails.TabIndex = 1;
            grdOrderDetails.VScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Hide;
            grdOrderDetails.HScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Hide;
            grdOrderDetails.BorderColor = grdOrderDetails.HorizontalGridlinesColor;
            grdOrderDetails.NonResizableFont = true;

            lblAlertHeaderText.AutoSize = false;
            lblAlertHeaderText.Location = new System.Drawing.Point(14, grdOrderDetails.Bottom + 20);
            lblAlertHeaderText.Name = "lblAlertHeaderText";
            lblAlertHeaderText.Size = new System.Drawing.Size(Width - 45, 35);
            lblAlertHeaderText.TabIndex = 26;
            lblAlertHeaderText.NonResizableFont = true;
            lblAlertHeaderText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblAlertHeaderText.LabelForeColor = Main.CurrentTheme.Nordevio_OrderDetails_Label_ForeColor;
            lblAlertHeaderText.FontMapper = Main.CurrentTheme.Header2BoldFont;

            grdAlertDetails.Location = new System.Drawing.Point(15, lblAlertHeaderText.Bottom + 2);
            grdAlertDetails.Name = "grdAlertDetails";
            // A height of 177 fits the 5-row case; InitGridAlertDetails resets it to the actual
            // row count.
            grdAlertDetails.Size = new System.Drawing.Size(Width - 45, 177);
            grdAlertDetails.TabIndex = 1;
            grdAlertDetails.VScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Hide;
            grdAlertDetails.HScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Hide;
            grdAlertDetails.BorderColor = grdAlertDetails.HorizontalGridlinesColor;
            grdAlertDetails.NonResizableFont = true;

            pnlMainFrame.Location = new System.Drawing.Point(1, 31);
            pnlMainFrame.BackColor = System.Drawing.Color.Transparent;
            // The height is provisional; the constructor recomputes it with +25 after the alert
            // grid is resized.
            pnlMainFrame.Size = new System.Drawing.Size(Width - 2, grdAlertDetails.Bottom + 27);
            pnlMainFrame.Controls.Add(lblOrderInfoHeaderText);
            pnlMainFrame.Controls.Add(grdOrderDetails);
            pnlMainFrame.Controls.Add(lblAlertHeaderText);
            pnlMainFrame.Controls.Add(grdAlertDetails);

            // The Y position is provisional and is reset under the final panel bottom in the
            // constructor.
            btnOK.Location = new System.Drawing.Point(Width - btnOK.Width - 15, pnlMainFrame.Bottom + 15);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 22);
            btnOK.TabIndex = 25;
            btnOK.NonResizableFont = true;
            btnOK.Click += new System.EventHandler(btnOK_Click);

            // Only the button and the panel sit directly on the form; everything else is inside
            // the panel.
            Controls.Add(btnOK);
            Controls.Add(pnlMainFrame);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Fills a fixed table of seven rows, and the rows do not depend on the order's status.
        /// </summary>
        private void InitGridOrderDetails()
        {
            InitGridSettings(grdOrderDetails);
            grdOrderDetails.Rows.Count = 7;

            grdOrderDetails.Rows[0].Cells["Key"].Value = TcTextTranslation.ArabizingFormText("Company Name", 5);
            grdOrderDetails.Rows[0].Cells["Value"].Value = _companyInfo.Name;

            grdOrderDetails.Rows[1].Cells["Key"].Value = TcTextTranslation.ArabizingFormText("Market Name", 6);
            grdOrderDetails.Rows[1].Cells["Value"].Value = MarketsInfoService.Instance.GetMarketName(_companyInfo.Market.Abrv);

            grdOrderDetails.Rows[2].Cells["Key"].Value = TcTextTranslation.ArabizingFormText("Alert Equation", 20);
            grdOrderDetails.Rows[2].Cells["Value"].Value = AlertsService.GetAlertEquation(_alertInfo);

            grdOrderDetails.Rows[3].Cells["Key"].Value = TcTextTranslation.ArabizingFormText("Smart Order Equation", 16);
            // Combines the smart order equation with the portfolio name through a translated "{0}
            // ({1})" pattern.
            grdOrderDetails.Rows[3].Cells["Value"].Value = string.Format(TcTextTranslation.ArabizingFormText("{0} ({1})", 7), SmartOrdersService.GetSmartOrderEquation(_smartOrderInfo), _porfolioInfo.PortfolioName);

            grdOrderDetails.Rows[4].Cells["Key"].Value = TcTextTranslation.ArabizingFormText("Created Date", 13);
            // A missing date shows as an empty cell. The format uses a 12-hour clock with an AM/PM
            // marker, for example 2024/03/05  02:30 PM.
            grdOrderDetails.Rows[4].Cells["Value"].Value = (_smartOrderInfo.CreateDate != null ? ConversionUtils.ToString(_smartOrderInfo.CreateDate.Value, "yyyy/MM/dd  hh:mm tt") : "");

            grdOrderDetails.Rows[5].Cells["Key"].Value = TcTextTranslation.ArabizingFormText("Updated Date", 14);
            grdOrderDetails.Rows[5].Cells["Value"].Value = (_smartOrderInfo.UpdateDate != null ? ConversionUtils.ToString(_smartOrderInfo.UpdateDate.Value, "yyyy/MM/dd  hh:mm tt") : "");

            grdOrderDetails.Rows[6].Cells["Key"].Value = TcTextTranslation.ArabizingFormText("Order Instructions", 21);
            // Side and type are translated separately and then joined through a translated "{0}  -
            // {1}" pattern.
            grdOrderDetails.Rows[6].Cells["Value"].Value = string.Format(TcTextTranslation.ArabizingFormText("{0}  -  {1}", 3), SmartOrdersService.TranslateSmartOrderSide(_smartOrderInfo.OrderSide), SmartOrdersService.TranslateSmartOrderType(_smartOrderInfo.OrderType));
        }

        /// <summary>
        /// Lays out 4 rows, or 5 when the order failed with a custom reason. The running index lets
        /// the optional message row push the later rows down by one.
        /// </summary>
        private void InitGridAlertDetails()
        {
            InitGridSettings(grdAlertDetails);
            // This condition must match the one guarding the message row below and the row 1 check
            // in gridAlertDetails_CellDynamicFormatting. Otherwise the row count, the row writes
            // and the red coloring fall out of step.
            grdAlertDetails.Rows.Count = _smartOrderInfo.OrderStatus == SmartOrderStatus.FAILED && _smartOrderInfo.FailedReasonType == SmartOrderFailedReasonType.Custom ? 5 : 4;

            int index = 0;
            grdAlertDetails.Rows[index].Cells["Key"].Value = TcTextTranslation.ArabizingFormText("Status", 18);
            grdAlertDetails.Rows[index].Cells["Value"].Value = SmartOrdersService.GetSmartOrderStatusWithDetails(_smartOrderInfo);
            index++;

            if (_smartOrderInfo.OrderStatus == SmartOrderStatus.FAILED && _smartOrderInfo.FailedReasonType == SmartOrderFailedReasonType.Custom)
            {
                grdAlertDetails.Rows[index].Cells["Key"].Value = TcTextTranslation.ArabizingFormText("Failed message", 8);
                grdAlertDetails.Rows[index].Cells["Value"].Value = _smartOrderInfo.FailedReasonCustomMessage;
                index++;
            }

            grdAlertDetails.Rows[index].Cells["Key"].Value = TcTextTranslation.ArabizingFormText("Acheived Date", 15);
            grdAlertDetails.Rows[index].Cells["Value"].Value = (_smartOrderInfo.AchievedDate != null ? ConversionUtils.ToString(_smartOrderInfo.AchievedDate.Value, "yyyy/MM/dd  hh:mm tt") : "");
            index++;

            string achievedPrice = "";
            // The achieved price arrives as a string. It is shown only when it is non-empty and
            // parses to a value above zero, formatted for the company's market; otherwise the cell
            // stays blank.
            if (!string.IsNullOrEmpty(_smartOrderInfo.AchievedPrice))
            {
                double price = ConversionUtils.ToDouble(_smartOrderInfo.AchievedPrice);
                if (price > 0)
                    achievedPrice = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(_companyInfo.Symbol, price, Constants.DotAndCommaSeparatorBlockFormat);
            }

            grdAlertDetails.Rows[index].Cells["Key"].Value = TcTextTranslation.ArabizingFormText("Achieved Price", 19);
            grdAlertDetails.Rows[index].Cells["Value"].Value = achievedPrice;
            index++;

            grdAlertDetails.Rows[index].Cells["Key"].Value = TcTextTranslation.ArabizingFormText("Reference Number", 17);
            // A null or empty OrderID becomes an empty string, so the cell never holds null.
            grdAlertDetails.Rows[index].Cells["Value"].Value = (!string.IsNullOrEmpty(_smartOrderInfo.OrderID) ? _smartOrderInfo.OrderID : "");

            // The height fits the rows exactly, so no scrolling is needed: 4 rows give 4 x 35 + 2
            // = 142, and 5 rows give 177.
            grdAlertDetails.Height = (grdAlertDetails.Rows.Count * grdAlertDetails.DefaultRow.Height) + 2;
        }

        /// <summary>
        /// Shared setup for both grids, which makes them identical except for rows and formatting
        /// handlers.
        /// </summary>
        private void InitGridSettings(CustomGrid grid)
        {
            // With both headers hidden, each grid shows only its Key and Value cells.
            grid.Header.Visible = false;
            grid.RowHeader.Visible = false;
            grid.BorderStyle = EvteRio.Windows.iGridLib.iGBorderStyle.Flat;
            // FollowGlobalSettings is turned off so the explicit settings below are used for this
            // grid.
            grid.FollowGlobalSettings = false;

            // The Key column is 138 wide and the Value column 419, a total of 557 pixels.
            AddColumnToGrid(grid, "Key", "", 138, false, false);

            AddColumnToGrid(grid, "Value", "", 419, false, false);

            grid.DefaultRow.Height = 35;
            grid.GridLines.Vertical.Width = 1;
            grid.GridLines.Horizontal.Width = 1;
            grid.GridLines.HorizontalLastRow.Width = 1;
            grid.GridLines.VerticalLastCol.Width = 1;
            grid.ScrollBarSettings.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.Standard;
            grid.ScrollBarSettings.BackColor = Main.CurrentTheme.Grid_Scrollbar_BackColor;
            grid.ScrollBarSettings.ForeColor = Main.CurrentTheme.Grid_scrollbar_ForeColor;
            grid.ScrollBarSettings.UseXPStyles = false;
            // Selection and the focus rectangle are off, so the grids act as plain read-only
            // displays.
            grid.SelectionMode = EvteRio.Windows.iGridLib.iGSelectionMode.None;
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
        /// Both callers pass isNumeric and isSortable as false, and sorting is also set to None on
        /// the returned column.
        /// </summary>
        private void AddColumnToGrid(CustomGrid grid, string colKey, string colText, int colWidth, bool isNumeric, bool isSortable = true)
        {
            iGCol column = grid.AddDefaultColumn(colKey, colText, colWidth, isNumeric, isSortable, false);
            column.CellStyle.Type = iGCellType.Text;
            column.SortType = iGSortType.None;
            column.CellStyle.ReadOnly = EvteRio.Windows.iGridLib.iGBool.False;
            column.CellStyle.Selectable = EvteRio.Windows.iGridLib.iGBool.False;
            column.CellStyle.TextAlign = EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter;
            column.CellStyle.TextTrimming = EvteRio.Windows.iGridLib.iGStringTrimming.None;
            column.CellStyle.Enabled = EvteRio.Windows.iGridLib.iGBool.True;
            // Column width and order are locked so the key/value layout cannot be rearranged by
            // the user.
            column.AllowSizing = false;
            column.AllowMoving = false;
            column.SortType = iGSortType.None;
        }
        #endregion

        #region Events
        /// <summary>
        /// Shades cells by column parity. Column 1 (Value) gets the Even back color and Odd fore
        /// color, and column 0 (Key) gets the opposite pair. Both fore colors come from
        /// DefaultColumnFontColor, so in practice only the background differs.
        /// </summary>
        private void gridOrderDetails_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                // The color pair is rebuilt on every call, so it always reflects the current
                // application grid colors.
                clsMarketWatchColumnColor colColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                e.BackColor = (e.ColIndex % 2 ==1) ? colColor.Even_BackColor : colColor.Odd_BackColor;
                e.ForeColor = (e.ColIndex % 2 ==1) ? colColor.Odd_ForeColor : colColor.Even_ForeColor;
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a formatting failure leaves the cell with
                // default colors.
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Uses the same column shading as the order grid, then overrides the fore color of
        /// selected Value cells.
        /// </summary>
        private void gridAlertDetails_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                clsMarketWatchColumnColor colColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2, ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                e.BackColor = (e.ColIndex % 2 ==1) ? colColor.Even_BackColor : colColor.Odd_BackColor;
                e.ForeColor = (e.ColIndex % 2 ==1) ? colColor.Odd_ForeColor : colColor.Even_ForeColor;

                // Row 0 is always Status. Achieved shows in the price-up color, FAILED in the
                // price-down color and PENDING in the theme's pending color; any other status
                // keeps the default.
                if(e.RowIndex == 0 && e.ColIndex == 1)
                {
                    if (_smartOrderInfo.OrderStatus == SmartOrderStatus.Achieved)
                        e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
                    else if (_smartOrderInfo.OrderStatus == SmartOrderStatus.FAILED)
                        e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
                    else if (_smartOrderInfo.OrderStatus == SmartOrderStatus.PENDING)
                        e.ForeColor = Main.CurrentTheme.SmartOrder_PendingStatus_ForeColor;
                }
                else if(e.RowIndex == 1 && e.ColIndex == 1)
                {
                    // Row 1 is the failure message only under this condition; otherwise it is
                    // Achieved Date and keeps its default color.
                    if (_smartOrderInfo.OrderStatus == SmartOrderStatus.FAILED && _smartOrderInfo.FailedReasonType == SmartOrderFailedReasonType.Custom)
                        e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
                }
                
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The dialog reports OK before closing so the caller can tell a confirmed close from
            // the lookup-failure Cancel.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components is null when the constructor returned before InitializeComponent, so
				// it is checked before disposing.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "Order Details";
			this.ClientSize = new System.Drawing.Size(604, 637);
		}
        #endregion

        
        #endregion
    }
}
