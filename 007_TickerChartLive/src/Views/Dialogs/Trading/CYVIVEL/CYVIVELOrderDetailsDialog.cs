/*
 * Displays the details of one trading order in three grids: the order's own parameters, a summary
 * of its executions, and one row per execution. The constructor builds every control on a fixed
 * 900 by 575 client area, fills the caption cells and hooks Shown. Loading starts only when the
 * dialog is shown: OnShown raises the loading panel and runs the fetch on a thread-pool thread
 * through delegate BeginInvoke. The result comes back to the UI thread through the main form's
 * BeginInvoke and is validated. FillData then writes it into the grids, grows the trade grid to
 * its row count and splits the width of the two fixed grids evenly among their columns. The order
 * handed to the constructor, kept in _orderInfo, is what OnShown passes to the loader.
 */
namespace TickerChartLive.Views.Dialogs.Trading.CYVIVEL
{
    using Common;
    using Common.ServerLogger;
    using FenvoVo.CustomControls;
    using FenvoVo.CustomControls.ChartDrawingProperty;
    using FenvoVo.CustomControls.CustomButton;
    using FenvoVo.CustomControls.CustomGridControl;
    using TickerChartLive.Loaders.Trading.CYVIVEL;
    using TickerChartLive_Properties;
    using TickerChartLive.Services;
    using TickerChartLive.Services.ApplicationProperties;
    using TickerChartLive.Services.ApplicationsSharedMethods;
    using TickerChartLive.Services.Markets;
    using TickerChartLive.Services.Trading.CYVIVEL;
    using ObtaRia;
    using EvteRio.Windows.iGridLib;
    using EvteRio.Windows.iGridLib.Collections;
    using EvteRio.Windows.iGridLib.ControlPaint;
    using EvteRio.Windows.iGridLib.ScrollBar;
    using System;
    using System.Drawing;
    using System.Collections.Generic;
    using System.Windows.Forms;
using TickerChartLive.Services.TextTranslation;

    /// <summary>
    /// Builds all of its child controls in InitDesigner. InitializeComponent only creates the
    /// component container and fixes the client size that InitDesigner's measurements start from.
    /// </summary>
    public class CYVIVELOrderDetailsDialog : CustomDialogBox
    {
        /// <summary>
        /// Order passed to the constructor. Its GBSOrderNumber goes into the first heading, and
        /// OnShown hands it to the background loader, which reads its PortfolioId.
        /// </summary>
        private CYVIVELOrderInfo _orderInfo;

        /// <summary>
        /// The child controls are created in InitDesigner, not in their declarations, so they stay
        /// null until the constructor has run InitDesigner; every later init and fill step depends
        /// on that.
        /// </summary>
        internal CustomPanel panelMain;
        internal CustomLabel lblGrid1;
        /// <summary>
        /// Five rows by six columns of caption/value pairs. Captions sit in Col1, Col3 and Col5,
        /// and FillData writes the values into Col2, Col4 and Col6.
        /// </summary>
        internal CustomGrid gridOrderDetails;
        internal CustomLabel lblGrid2;
        /// <summary>
        /// Three rows with the same caption/value layout as the order grid.
        /// </summary>
        internal CustomGrid gridExecutedOrdersSummary;
        internal CustomLabel lblGrid3;
        /// <summary>
        /// One row per execution under a visible header; after loading, it is the only grid whose
        /// height changes.
        /// </summary>
        internal CustomGrid gridTradeDetails;
        internal CustomButton btnOK;
        /// <summary>
        /// Fills panelMain while the details load; OnShown shows it and FillData's finally block
        /// hides it.
        /// </summary>
        internal CustomLoadingPanel customLoadingPanel1;

        /// <summary>
        /// Underlined copy of the trade grid's font. It is made once in InitGridTradeDetails and
        /// reused by every formatting call for PendingCancel cells, so no font is built per cell.
        /// </summary>
        private Font _rejectedTransactionsFont;

        #region Lifecycle

        /// <summary>
        /// Creates the new instance of <see cref="CYVIVELOrderDetailsDialog"/>
        /// </summary>
        /// <param name="orderInfo">Order whose details are to be shown</param>
        public CYVIVELOrderDetailsDialog(CYVIVELOrderInfo orderInfo)
        {
            // Any exception in the build steps is logged and swallowed, so the constructor still
            // returns and the dialog keeps whatever controls were created before the failure.
            try
            {
                _orderInfo = orderInfo;

                ////This property is auto updated according to the language of the desktop when the application start. This cause problem for the conversion and I had to set it to None;
                this.AutoScaleMode = AutoScaleMode.None;

                // Must run before InitDesigner: it sets the 900 by 575 client size, and
                // InitDesigner sizes the labels, grids and panel from this.Width and this.Height.
                this.InitializeComponent();

                // Creates every child control. SetControlsText, UpdateLayout and the three grid
                // init methods all dereference controls made here, so this call has to come first.
                this.InitDesigner();

                this.IsResizable = false;
                this.ShowMaxButton = false;
                this.ShowMinButton = false;

                // The direction is set before any grid is filled, so in Arabic the form is
                // right-to-left from the start.
                this.SetControlsDirection();
                this.SetControlsText();

                // Mirrors the OK button for Arabic using the position InitDesigner computed, so it
                // runs after InitDesigner and is called only once here.
                this.UpdateLayout();

                // These calls configure only the columns and caption cells; the value cells stay
                // empty strings until FillData writes them after loading.
                this.InitGridOrderDetails();
                this.InitGriExecutedOrderSummary();
                this.InitGridTradeDetails();

                // Replaces the heading InitDesigner set with the same translated text followed by
                // the order number, so the first heading names this order.
                lblGrid1.Text = TcTextTranslation.ArabizingFormText(nameof(TranslationEnum._Order_details), 37) + orderInfo.GBSOrderNumber;

                // Loading is deferred to Shown so that the dialog and its loading panel are on
                // screen before the background request starts.
                this.Shown += OnShown;
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Creates the labels, grids, panel and OK button and stacks them top to bottom, each
        /// placed from the Bottom of the control above it, so reordering these blocks changes the
        /// stacking. Every width derives from this.Width minus 45.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                this.panelMain = new CustomPanel();
                this.lblGrid1 = new CustomLabel();
                this.gridOrderDetails = new CustomGrid();
                // Both caption/value grids share one formatter that stripes by column; the trade
                // grid gets its own row-striping formatter and a tooltip handler below.
                this.gridOrderDetails.CellDynamicFormatting += Grids_CellDynamicFormatting;
                this.lblGrid2 = new CustomLabel();
                this.gridExecutedOrdersSummary = new CustomGrid();
                this.gridExecutedOrdersSummary.CellDynamicFormatting += Grids_CellDynamicFormatting;
                this.lblGrid3 = new CustomLabel();
                this.gridTradeDetails = new CustomGrid();
                this.gridTradeDetails.CellDynamicFormatting += this.gridTradeDetails_CellDynamicFormatting;
                this.gridTradeDetails.RequestCellToolTipText += this.gridTradeDetails_RequestCellToolTipText;
                this.btnOK = new CustomButton();

                // The loading panel is docked to fill panelMain, so while data loads it covers
                // every grid and label inside it.
                this.customLoadingPanel1 = new CustomLoadingPanel();
                this.customLoadingPanel1.Location = new Point(0, 0);
                this.customLoadingPanel1.Dock = DockStyle.Fill;

                // Layout is suspended while the controls are configured and resumed once all of
                // them are added, with PerformLayout forcing one pass at the end.
                this.SuspendLayout();

                // lblGrid1
                this.lblGrid1.AutoSize = false;
                // The vertical positions chain from here: this label spans y 14 to 49, and the
                // grid below starts 2 pixels under it at 51.
                this.lblGrid1.Location = new Point(14, 14);
                this.lblGrid1.Name = "lblGrid1";
                this.lblGrid1.Size = new Size((this.Width - 45), 35);
                this.lblGrid1.TabIndex = 26;
                this.lblGrid1.Text = TcTextTranslation.ArabizingFormText(nameof(TranslationEnum._Order_details), 37);
                this.lblGrid1.NonResizableFont = true;
                this.lblGrid1.TextAlign = ContentAlignment.MiddleCenter;
                this.lblGrid1.TextAlign = ContentAlignment.MiddleCenter;
                // Section headings take their color and bold header font from the current theme.
                this.lblGrid1.LabelForeColor = Main.CurrentTheme.CYVIVEL_OrderDetails_Label_ForeColor;
                this.lblGrid1.FontMapper = Main.CurrentTheme.Header2BoldFont;

                // gridOrderDetails
                this.gridOrderDetails.Location = new Point(15, this.lblGrid1.Bottom + 2);
                this.gridOrderDetails.Name = "gridOrderDetails";
                // 105 + 72 = 177 fits the five 35-pixel rows set in InitGridOrderDetails (175)
                // plus 2 pixels, so both scroll bars can stay hidden.
                this.gridOrderDetails.Size = new Size((this.Width - 45), 105 + 72);
                this.gridOrderDetails.TabIndex = 1;
                this.gridOrderDetails.VScrollBar.Visibility = iGScrollBarVisibility.Hide;
                this.gridOrderDetails.HScrollBar.Visibility = iGScrollBarVisibility.Hide;
                this.gridOrderDetails.BorderColor = gridOrderDetails.HorizontalGridlinesColor;
                this.gridOrderDetails.NonResizableFont = true;

                // lblGrid2
                this.lblGrid2.AutoSize = false;
                // Each section heading starts 20 pixels below the bottom of the grid above it.
                this.lblGrid2.Location = new Point(14, this.gridOrderDetails.Bottom + 20);
                this.lblGrid2.Name = "lblGrid2";
                this.lblGrid2.Size = new Size((this.Width - 45), 35);
                this.lblGrid2.TabIndex = 26;
                this.lblGrid2.Text = TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Executed_order_summary), 38);
                this.lblGrid2.NonResizableFont = true;
                this.lblGrid2.TextAlign = ContentAlignment.MiddleCenter;

                this.lblGrid2.LabelForeColor = Main.CurrentTheme.CYVIVEL_OrderDetails_Label_ForeColor;
                this.lblGrid2.FontMapper = Main.CurrentTheme.Header2BoldFont;

                // gridExecutedOrdersSummary
                this.gridExecutedOrdersSummary.Location = new Point(15, this.lblGrid2.Bottom + 2);
                this.gridExecutedOrdersSummary.Name = "gridExecutedOrdersSummary";
                // 107 is three 35-pixel rows plus 2 pixels, matching the three rows
                // InitGriExecutedOrderSummary creates.
                this.gridExecutedOrdersSummary.Size = new Size((this.Width - 45), 107);
                this.gridExecutedOrdersSummary.TabIndex = 1;
                this.gridExecutedOrdersSummary.VScrollBar.Visibility = iGScrollBarVisibility.Hide;
                this.gridExecutedOrdersSummary.HScrollBar.Visibility = iGScrollBarVisibility.Hide;
                this.gridExecutedOrdersSummary.BorderColor = gridExecutedOrdersSummary.HorizontalGridlinesColor;
                this.gridExecutedOrdersSummary.NonResizableFont = true;

                // lblGrid3
                this.lblGrid3.AutoSize = false;
                this.lblGrid3.Location = new Point(14, this.gridExecutedOrdersSummary.Bottom + 20);
                this.lblGrid3.Name = "lblGrid3";
                this.lblGrid3.Size = new Size((this.Width - 45), 35);
                this.lblGrid3.TabIndex = 26;
                this.lblGrid3.Text =  TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Trade_details), 39);
                this.lblGrid3.NonResizableFont = true;
                this.lblGrid3.TextAlign = ContentAlignment.MiddleCenter;

                this.lblGrid3.LabelForeColor = Main.CurrentTheme.CYVIVEL_OrderDetails_Label_ForeColor;
                this.lblGrid3.FontMapper = Main.CurrentTheme.Header2BoldFont;

                // gridTradeDetails
                this.gridTradeDetails.Location = new Point(15, this.lblGrid3.Bottom + 2);
                this.gridTradeDetails.Name = "gridTradeDetails";
                // 72 is the 35-pixel header plus one 35-pixel row plus 2.
                // UpdateScreenAccordingToActions adds 35 for each execution after the first.
                this.gridTradeDetails.Size = new Size((this.Width - 45), 72);
                this.gridTradeDetails.TabIndex = 1;
                this.gridTradeDetails.VScrollBar.Visibility = iGScrollBarVisibility.Hide;
                this.gridTradeDetails.HScrollBar.Visibility = iGScrollBarVisibility.Hide;
                this.gridTradeDetails.BorderStyle = iGBorderStyle.Standard;
                this.gridTradeDetails.BorderColor = gridTradeDetails.HorizontalGridlinesColor;
                
                this.gridTradeDetails.NonResizableFont = true;

                // panelMain
                this.panelMain.Location = new Point(1, 31);
                this.panelMain.BackColor = System.Drawing.Color.Transparent;
                this.panelMain.Size = new Size(this.Width - 2, this.Height - 78);
                this.panelMain.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom)| AnchorStyles.Left)|AnchorStyles.Right;
                // All labels and grids sit inside panelMain, and the vertical scroll bar checks in
                // UpdateScreenAccordingToActions look at this panel.
                this.panelMain.Controls.Add(this.lblGrid1);
                this.panelMain.Controls.Add(this.gridOrderDetails);
                this.panelMain.Controls.Add(this.lblGrid2);
                this.panelMain.Controls.Add(this.gridExecutedOrdersSummary);
                this.panelMain.Controls.Add(this.lblGrid3);
                this.panelMain.Controls.Add(this.gridTradeDetails);
                this.panelMain.Controls.Add(this.customLoadingPanel1);

                // btnOK
                this.btnOK.Location = new Point(this.Width - this.btnOK.Width - 15, this.panelMain.Bottom + 15);
                this.btnOK.Name = "btnOK";
                this.btnOK.Size = new Size(75, 22);
                this.btnOK.TabIndex = 25;
                this.btnOK.NonResizableFont = true;
                this.btnOK.Click += this.btnOK_Click;

                this.Controls.Add(this.btnOK);

                this.Controls.Add(this.panelMain);
                this.ResumeLayout(false);
                this.PerformLayout();
            }
            catch (Exception exception)
            {
                // A failure here is logged and the method returns, so any control not yet created
                // stays null for the steps that follow.
                ServerLogger.Instance.LogError(exception);
            }
        }

        #endregion

        #region Designer

        /// <summary>
        /// Sets the controls directions
        /// </summary>
        private void SetControlsDirection()
        {
            try
            {
                // Only Arabic switches the form to right-to-left; otherwise the inherited
                // direction is left as it is.
                if (GlobalFlags.IsArabic)
                {
                    this.RightToLeft = RightToLeft.Yes;
                }
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Sets the controls text
        /// </summary>
        private void SetControlsText()
        {
            try
            {
                this.TitleText = TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Order_details), 0);
                this.btnOK.Text = TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.OK), 1);
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Updates the layout of dialog
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    // Mirrors the button so its right-edge offset becomes its left-edge offset:
                    // new X = Width - button width - old X. With a width of 900, a button of 75
                    // and X 810, the new X is 15.
                    this.btnOK.Location = new Point(this.Width - this.btnOK.Size.Width - this.btnOK.Location.X, this.btnOK.Location.Y);
                }
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Initializes the order details grid
        /// </summary>
        private void InitGridOrderDetails()
        {
            // The header and row header are hidden because every caption in this grid is a cell
            // value.
            this.gridOrderDetails.Header.Visible = false;
            this.gridOrderDetails.RowHeader.Visible = false;
            this.gridOrderDetails.BorderStyle = iGBorderStyle.Standard;
            this.gridOrderDetails.FollowGlobalSettings = false;

            // A width of 120 is only a starting value; after loading, DoResize_gridOrderDetails
            // re-splits the grid width across the six columns.
            this.AddColumnToGrid(this.gridOrderDetails, "Col1", "", 120, false, false);
            this.AddColumnToGrid(this.gridOrderDetails, "Col2", "", 120, false, false);
            this.AddColumnToGrid(this.gridOrderDetails, "Col3", "", 120, false, false);
            this.AddColumnToGrid(this.gridOrderDetails, "Col4", "", 120, false, false);
            this.AddColumnToGrid(this.gridOrderDetails, "Col5", "", 120, false, false);
            this.AddColumnToGrid(this.gridOrderDetails, "Col6", "", 120, false, false);

            // The 35-pixel rows match the 177-pixel grid height set in InitDesigner, so changing
            // one means changing the other.
            this.gridOrderDetails.DefaultRow.Height = (35);
            this.gridOrderDetails.GridLines.Vertical.Width = 1;
            this.gridOrderDetails.GridLines.Horizontal.Width = 1;
            this.gridOrderDetails.GridLines.HorizontalLastRow.Width = 1;

            this.gridOrderDetails.GridLines.VerticalLastCol.Width = 1;
            this.gridOrderDetails.ScrollBarSettings.Appearance = iGControlPaintAppearance.Classic;
            this.gridOrderDetails.ScrollBarSettings.BackColor = Main.CurrentTheme.Grid_Scrollbar_BackColor;
            this.gridOrderDetails.ScrollBarSettings.ForeColor = Main.CurrentTheme.Grid_scrollbar_ForeColor;
            this.gridOrderDetails.ScrollBarSettings.UseXPStyles = false;
            this.gridOrderDetails.SelectionMode = iGSelectionMode.None;
            this.gridOrderDetails.FocusRect = false;

            // Five rows, each holding three caption/value pairs. The empty strings in Col2, Col4
            // and Col6 are placeholders that FillData overwrites by these same column keys.
            this.gridOrderDetails.Rows.Count = 5;

            // Row 0
            this.gridOrderDetails.Rows[0].Cells["Col1"].Value = TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Portfolio), 3);
            this.gridOrderDetails.Rows[0].Cells["Col2"].Value = "";
            this.gridOrderDetails.Rows[0].Cells["Col3"].Value = TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Insertion_date), 2);
            this.gridOrderDetails.Rows[0].Cells["Col4"].Value = "";
            this.gridOrderDetails.Rows[0].Cells["Col5"].Value = TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Commissions__SAR_), 61);
            this.gridOrderDetails.Rows[0].Cells["Col6"].Value = "";
            // Row 1
            this.gridOrderDetails.Rows[1].Cells["Col1"].Value = TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Market), 6);
            this.gridOrderDetails.Rows[1].Cells["Col2"].Value = "";
            this.gridOrderDetails.Rows[1].Cells["Col3"].Value = TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Share), 7);
            this.gridOrderDetails.Rows[1].Cells["Col4"].Value = "";
            this.gridOrderDetails.Rows[1].Cells["Col5"].Value = TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Vat), 8);
            this.gridOrderDetails.Rows[1].Cells["Col6"].Value = "";
            // Row 2
            this.gridOrderDetails.Rows[2].Cells["Col1"].Value = TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Order_Type), 60);
            this.gridOrderDetails.Rows[2].Cells["Col2"].Value = "";
            this.gridOrderDetails.Rows[2].Cells["Col3"].Value = TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Period), 9);
            this.gridOrderDetails.Rows[2].Cells["Col4"].Value = "";
            this.gridOrderDetails.Rows[2].Cells["Col5"].Value = TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Amount_SAR_), 10);
            this.gridOrderDetails.Rows[2].Cells["Col6"].Value = "";
            // Row 3
            this.gridOrderDetails.Rows[3].Cells["Col1"].Value = TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Expiry_date), 12);
            this.gridOrderDetails.Rows[3].Cells["Col2"].Value = "";
            this.gridOrderDetails.Rows[3].Cells["Col3"].Value = TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Minimum_quantity), 13);
            this.gridOrderDetails.Rows[3].Cells["Col4"].Value = "";
            this.gridOrderDetails.Rows[3].Cells["Col5"].Value = TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Undisclosed_quantity_Iceberg_), 14);
            this.gridOrderDetails.Rows[3].Cells["Col6"].Value = "";
            // Row 4
            this.gridOrderDetails.Rows[4].Cells["Col1"].Value = TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Order_price), 15);
            this.gridOrderDetails.Rows[4].Cells["Col2"].Value = "";
            this.gridOrderDetails.Rows[4].Cells["Col3"].Value = TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.BrokerageFee), 58);
            this.gridOrderDetails.Rows[4].Cells["Col4"].Value = "";
            this.gridOrderDetails.Rows[4].Cells["Col5"].Value = TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Total), 16);
            this.gridOrderDetails.Rows[4].Cells["Col6"].Value = "";

            // Gridline and selection colors come from the application-wide grid color settings,
            // read once when the grid is built.
            this.gridOrderDetails.ShowVerticalGridlines = true;
            this.gridOrderDetails.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;

            this.gridOrderDetails.ShowHorizontalGridlines = true;
            this.gridOrderDetails.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;

            this.gridOrderDetails.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            this.gridOrderDetails.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            this.gridOrderDetails.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            this.gridOrderDetails.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
        }

        /// <summary>
        /// Initializes the executed orders summary grid
        /// </summary>
        private void InitGriExecutedOrderSummary()
        {
            // Configured like the order grid: hidden headers, no selection, six equal starting
            // columns, later re-split by DoResize_gridExecutedOrderSummary.
            this.gridExecutedOrdersSummary.Header.Visible = false;
            this.gridExecutedOrdersSummary.RowHeader.Visible = false;
            this.gridExecutedOrdersSummary.BorderStyle = iGBorderStyle.Standard;
            this.gridExecutedOrdersSummary.FollowGlobalSettings = false;

            this.AddColumnToGrid(this.gridExecutedOrdersSummary, "Col1", "", 120, false, false);
            this.AddColumnToGrid(this.gridExecutedOrdersSummary, "Col2", "", 120, false, false);
            this.AddColumnToGrid(this.gridExecutedOrdersSummary, "Col3", "", 120, false, false);
            this.AddColumnToGrid(this.gridExecutedOrdersSummary, "Col4", "", 120, false, false);
            this.AddColumnToGrid(this.gridExecutedOrdersSummary, "Col5", "", 120, false, false);
            this.AddColumnToGrid(this.gridExecutedOrdersSummary, "Col6", "", 120, false, false);

            this.gridExecutedOrdersSummary.DefaultRow.Height = (35);
            this.gridExecutedOrdersSummary.GridLines.Vertical.Width = 1;
            this.gridExecutedOrdersSummary.GridLines.Horizontal.Width = 1;
            this.gridExecutedOrdersSummary.GridLines.HorizontalLastRow.Width = 1;

            this.gridExecutedOrdersSummary.GridLines.VerticalLastCol.Width = 1;
            this.gridExecutedOrdersSummary.ScrollBarSettings.Appearance = iGControlPaintAppearance.Classic;
            this.gridExecutedOrdersSummary.ScrollBarSettings.BackColor = Main.CurrentTheme.Grid_Scrollbar_BackColor;
            this.gridExecutedOrdersSummary.ScrollBarSettings.ForeColor = Main.CurrentTheme.Grid_scrollbar_ForeColor;
            this.gridExecutedOrdersSummary.ScrollBarSettings.UseXPStyles = false;
            this.gridExecutedOrdersSummary.SelectionMode = iGSelectionMode.None;
            this.gridExecutedOrdersSummary.FocusRect = false;

            // Three rows. In the third row, the last pair (Col5, Col6) has no caption and stays
            // blank because FillData writes only Col2 and Col4 there.
            this.gridExecutedOrdersSummary.Rows.Count = 3;

            // Row 0
            this.gridExecutedOrdersSummary.Rows[0].Cells["Col1"].Value = TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Order_Status), 18);
            this.gridExecutedOrdersSummary.Rows[0].Cells["Col2"].Value = "";
            this.gridExecutedOrdersSummary.Rows[0].Cells["Col3"].Value = TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Executed_Quantity), 19);
            this.gridExecutedOrdersSummary.Rows[0].Cells["Col4"].Value = "";
            this.gridExecutedOrdersSummary.Rows[0].Cells["Col5"].Value = TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Remaining_Quantity), 20);
            this.gridExecutedOrdersSummary.Rows[0].Cells["Col6"].Value = "";
            // Row 1
            this.gridExecutedOrdersSummary.Rows[1].Cells["Col1"].Value = TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Total_Amount_Executed), 21);
            this.gridExecutedOrdersSummary.Rows[1].Cells["Col2"].Value = "";
            this.gridExecutedOrdersSummary.Rows[1].Cells["Col3"].Value = TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Average_Execution_Price), 22);
            this.gridExecutedOrdersSummary.Rows[1].Cells["Col4"].Value = "";
            this.gridExecutedOrdersSummary.Rows[1].Cells["Col5"].Value = TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.VAT_Amount_Charged___SAR_), 23);
            this.gridExecutedOrdersSummary.Rows[1].Cells["Col6"].Value = "";
            // Row 2
            this.gridExecutedOrdersSummary.Rows[2].Cells["Col1"].Value = TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Commission_Charged___SAR_), 58);
            this.gridExecutedOrdersSummary.Rows[2].Cells["Col2"].Value = "";
            this.gridExecutedOrdersSummary.Rows[2].Cells["Col3"].Value = TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Total_Amount_Of_Executions___SAR_), 24);
            this.gridExecutedOrdersSummary.Rows[2].Cells["Col4"].Value = "";
            this.gridExecutedOrdersSummary.Rows[2].Cells["Col5"].Value = "";
            this.gridExecutedOrdersSummary.Rows[2].Cells["Col6"].Value = "";
            
            this.gridExecutedOrdersSummary.ShowVerticalGridlines = true;
            this.gridExecutedOrdersSummary.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;

            this.gridExecutedOrdersSummary.ShowHorizontalGridlines = true;
            this.gridExecutedOrdersSummary.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            this.gridExecutedOrdersSummary.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            this.gridExecutedOrdersSummary.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            this.gridExecutedOrdersSummary.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            this.gridExecutedOrdersSummary.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
        }

        /// <summary>
        /// Initializes the trade details grid
        /// </summary>
        private void InitGridTradeDetails()
        {
            // Unlike the other two grids, this one keeps its column header visible, since its
            // captions are the column titles added below.
            this.gridTradeDetails.RowHeader.Visible = false;
            this.gridTradeDetails.FollowGlobalSettings = false;

            this.gridTradeDetails.SelectionMode = iGSelectionMode.None;
            this.gridTradeDetails.FocusRect = false;

            // Header presses are disabled, and AddColumnToGrid also sets SortType None, so the
            // rows stay in the order FillData adds them.
            this.gridTradeDetails.Header.AllowPress = false;
            // FillData and the formatting handlers index cells by these keys ("No.", "Qty",
            // "TransDate" and so on). The starting widths add up to 853 pixels.
            this.AddColumnToGrid(this.gridTradeDetails, "No.", "No.", 25, false, false);
            this.AddColumnToGrid(this.gridTradeDetails, "Qty", TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Quantity), 29), 80, false, false);
            this.AddColumnToGrid(this.gridTradeDetails, "Price", TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Price__SAR_), 30), 85, false, false);
            this.AddColumnToGrid(this.gridTradeDetails, "Comm", TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Commission), 31), 85, false, false);
            this.AddColumnToGrid(this.gridTradeDetails, "Vat", TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Vat), 58), 85, false, false);
            this.AddColumnToGrid(this.gridTradeDetails, "Amount", TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Amount), 32), 90, false, false);
            this.AddColumnToGrid(this.gridTradeDetails, "Status", TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Status), 33), 90, false, false);
            // AddColumnToGrid returns the column, so the minimum width of 100 is applied in the
            // same statement.
            this.AddColumnToGrid(this.gridTradeDetails, "TransDate", TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Date), 34), 143, false, false).MinWidth = 100;
            this.AddColumnToGrid(this.gridTradeDetails, "Reason", TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Status_Reason), 28), 170, false, false);

            this.gridTradeDetails.ShowVerticalGridlines = true;
            this.gridTradeDetails.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;

            this.gridTradeDetails.ShowHorizontalGridlines = true;
            this.gridTradeDetails.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            this.gridTradeDetails.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            this.gridTradeDetails.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            this.gridTradeDetails.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            this.gridTradeDetails.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
            
            // The header row and the data rows are both 35 pixels; the 72-pixel starting height
            // and the 35-per-row growth in UpdateScreenAccordingToActions are built on that
            // figure.
            gridTradeDetails.Header.Rows[0].Height = (35);
            gridTradeDetails.Header_ForeColor = Main.CurrentTheme.CYVIVEL_OrderDetails_Label_ForeColor;
            this.gridTradeDetails.DefaultRow.Height = (35);

            // Created after the grid's font is final, so the underlined variant matches the font
            // the cells are drawn with.
            this._rejectedTransactionsFont = new Font(this.gridTradeDetails.Font, FontStyle.Underline);
        }

        /// <summary>
        /// Loads the order details
        /// </summary>
        /// <param name="orderDetailsInfo">Order whose details are to be loaded</param>
        private void FillData(CYVIVELOrderDetailsInfo orderDetailsInfo)
        {
            // Writes the loaded order into the three grids in a fixed order: order cells, then
            // summary cells, then one trade row per execution, then the resize. Exceptions are
            // logged, and the finally block hides the loading panel whatever happens.
            try
            {
                // A null details object leaves every value cell as the empty string set during
                // init.
                if (orderDetailsInfo != null)
                {
                    CYVIVELPortfolioInfo portfolioInfo = CYVIVELService.Instance.GetPortfolio(orderDetailsInfo.Order.PortfolioId);
                    // The portfolio name and insertion date are written before the symbol lookup,
                    // so they appear even when the company lookup below returns null.
                    this.gridOrderDetails.Rows[0].Cells["Col2"].Value = CYVIVELService.Instance.GetPortfolioName(orderDetailsInfo.Order.PortfolioId);
                    // The insertion date is split across the row: the date part with dd/MM/yyyy
                    // goes into Col4 and the time part with HH:mm:ss into Col6.
                    this.gridOrderDetails.Rows[0].Cells["Col4"].Value = ConversionUtils.ToString(orderDetailsInfo.Order.InsertionDate, "dd/MM/yyyy");
                    this.gridOrderDetails.Rows[0].Cells["Col6"].Value = ConversionUtils.ToString(orderDetailsInfo.Order.InsertionDate, "HH:mm:ss");
                    var companyRowInfo = MarketsInfoService.Instance.GetCompanyInfo(orderDetailsInfo.Order.Symbol);////Get company and display "Nomu" : "Main" into Market
                    // Everything from here on needs the company record for market-aware
                    // formatting. If the symbol is not found, only the first row's values are
                    // shown, no trade rows are added and no resize happens.
                    if (companyRowInfo != null)
                    {
                        bool IsNomuInParallelMarket = MarketsInfoService.Instance.IsCompanyInNomuParallelMarket(companyRowInfo.Symbol);
                        // The market cell reads Nomu when the service reports the symbol in the
                        // Nomu parallel market, and Main otherwise.
                        this.gridOrderDetails.Rows[1].Cells["Col2"].Value = (IsNomuInParallelMarket) ? TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Nomu), 56) : TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Main), 41);
                        this.gridOrderDetails.Rows[1].Cells["Col4"].Value = companyRowInfo.SymbolWithoutAbrv;
                        // The order sign type and price type are translated separately and joined
                        // with a slash into one cell.
                        this.gridOrderDetails.Rows[1].Cells["Col6"].Value = CYVIVELService.TranslateOrderSignType(orderDetailsInfo.Order.OrderSignType) + (GlobalFlags.IsArabic ? "/" : "/")  + CYVIVELService.TranslateOrderPriceType(orderDetailsInfo.Order.PriceType);
                        this.gridOrderDetails.Rows[2].Cells["Col2"].Value = CYVIVELService.TranslateTimeParameterType(orderDetailsInfo.Order.TimeParameter);
                        // Nullable fields such as the expiry date, minimum quantity and disclosed
                        // quantity are shown as "-" when they have no value, rather than left
                        // blank.
                        this.gridOrderDetails.Rows[2].Cells["Col4"].Value = orderDetailsInfo.Order.ExpiryDate != null ? ConversionUtils.ToString(orderDetailsInfo.Order.ExpiryDate.Value, "dd/MM/yyyy") : "-";
                        // For any price type other than MARKET, LimitPrice is read with .Value, so
                        // it must be set. If it is null the read throws, the catch logs it and
                        // every cell after this one stays empty. Market orders show the translated
                        // market-price text instead.
                        this.gridOrderDetails.Rows[2].Cells["Col6"].Value = (orderDetailsInfo.Order.PriceType != CYVIVELOrderPriceType.MARKET) ? FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(companyRowInfo.Symbol, orderDetailsInfo.Order.LimitPrice.Value, 2) : TcTextTranslation.ArabizingFormText(nameof(TranslationEnum.Market_Price), 16);
                        // Quantities are passed with the "N0" pattern, so they show as whole
                        // numbers.
                        this.gridOrderDetails.Rows[3].Cells["Col2"].Value = ConversionUtils.ToString(orderDetailsInfo.Order.Quantity, "N0");
                        this.gridOrderDetails.Rows[3].Cells["Col4"].Value = orderDetailsInfo.Order.MinimumQuantity != null ? ConversionUtils.ToString(orderDetailsInfo.Order.MinimumQuantity.Value, "N0") : "-";
                        this.gridOrderDetails.Rows[3].Cells["Col6"].Value = orderDetailsInfo.Order.DisclosedQuantity != null ? ConversionUtils.ToString(orderDetailsInfo.Order.DisclosedQuantity.Value, "N0") : "-";
                        // This row reads EstimatedCommissions, VATamt and Amount from the details
                        // object; the summary grid below reads ChargedCommissions, VATamtCharged,
                        // ExecutedAmount and TotalAmountOfExecutions.
                        this.gridOrderDetails.Rows[4].Cells["Col2"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(companyRowInfo.Symbol, orderDetailsInfo.EstimatedCommissions.Total, 4);
                        this.gridOrderDetails.Rows[4].Cells["Col4"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(companyRowInfo.Symbol, orderDetailsInfo.VATamt, 2);
                        this.gridOrderDetails.Rows[4].Cells["Col6"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(companyRowInfo.Symbol, orderDetailsInfo.Amount, 2);

                        this.gridExecutedOrdersSummary.Rows[0].Cells["Col2"].Value = CYVIVELService.TranslateOrderStatus(orderDetailsInfo.Order.OrderStatus);
                        this.gridExecutedOrdersSummary.Rows[0].Cells["Col4"].Value = ConversionUtils.ToString(orderDetailsInfo.Order.ExecutedQuantity, "N0");
                        this.gridExecutedOrdersSummary.Rows[0].Cells["Col6"].Value = ConversionUtils.ToString(orderDetailsInfo.Order.RemainingQuantity, "N0");
                        // The average execution price is a plain mean of each execution's Price,
                        // with every execution counted once whatever its quantity: prices 10.00
                        // and 12.00 give 11.00.
                        int totalExecutionQuintoity = 0;
                        double totalPriceOfExeExution = 0;
                        foreach (var item in orderDetailsInfo.Executions)
                        {
                            totalPriceOfExeExution += item.Price;
                            totalExecutionQuintoity++;
                        }

                        double averagePriceOfExecution = 0;
                        // The count guard avoids dividing by zero when there are no executions, in
                        // which case the average stays 0.
                        if (totalExecutionQuintoity > 0)
                        {
                            averagePriceOfExecution = totalPriceOfExeExution / totalExecutionQuintoity;
                        }

                        // An average of 0, whether from no executions or from all-zero prices, is
                        // shown as "-".
                        this.gridExecutedOrdersSummary.Rows[1].Cells["Col4"].Value = (averagePriceOfExecution != 0) ? FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(companyRowInfo.Symbol, averagePriceOfExecution) : "-";
                        // As in the order grid, a null executed amount or a null charged VAT is
                        // shown as "-".
                        this.gridExecutedOrdersSummary.Rows[1].Cells["Col2"].Value = orderDetailsInfo.ExecutedAmount != null ? FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(companyRowInfo.Symbol, orderDetailsInfo.ExecutedAmount.Value, 2) : "-";
                        this.gridExecutedOrdersSummary.Rows[1].Cells["Col6"].Value = orderDetailsInfo.VATamtCharged != null ? FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(companyRowInfo.Symbol, orderDetailsInfo.VATamtCharged.Value, 4) : "-";
                        this.gridExecutedOrdersSummary.Rows[2].Cells["Col2"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(companyRowInfo.Symbol, orderDetailsInfo.ChargedCommissions.Commission);
                        this.gridExecutedOrdersSummary.Rows[2].Cells["Col4"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(companyRowInfo.Symbol, orderDetailsInfo.TotalAmountOfExecutions);

                        ////Create a row for each tarnsaction in the grid
                        foreach (var execution in orderDetailsInfo.Executions)
                        {
                            // Rows are appended and never cleared. The grid holds exactly these
                            // executions because FillData is reached once, from the single load
                            // OnShown starts.
                            var tradesRow = this.gridTradeDetails.Rows.Add();
                            // The first column shows the execution's TransactionKey, not a running
                            // row number.
                            tradesRow.Cells["No."].Value = execution.TransactionKey;
                            // A missing reason shows as an empty cell, while the other nullable
                            // fields in this row (VatAmount, ExecutionDate) show "-".
                            tradesRow.Cells["Reason"].Value = (execution.Reason != null) ? execution.Reason.Plain : "";
                            tradesRow.Cells["Qty"].Value = ConversionUtils.ToString(execution.ExecutionQuantity, "N0");
                            tradesRow.Cells["Price"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(companyRowInfo.Symbol, execution.Price);
                            tradesRow.Cells["Comm"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(companyRowInfo.Symbol, execution.FeesCashAccountCurrency);
                            tradesRow.Cells["Vat"].Value = execution.VatAmount != null ? FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(companyRowInfo.Symbol, execution.VatAmount.Value) : "-";
                            tradesRow.Cells["Amount"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(companyRowInfo.Symbol, execution.TotalAmount);
                            tradesRow.Cells["Status"].Value = CYVIVELService.TranslateExecutionStatusType(execution.Status);
                            tradesRow.Cells["TransDate"].Value = execution.ExecutionDate != null ? ConversionUtils.ToString(execution.ExecutionDate.Value, "dd/MM/yyyy HH:mm:ss") : "-";
                        }

                        // The resize runs after the rows exist, because the trade grid's new
                        // height depends on how many executions there are.
                        this.UpdateScreenAccordingToActions(orderDetailsInfo.Executions);
                    }
                }
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
            finally
            {
                // Runs on every path (success, null details, unknown symbol or exception), so the
                // loading panel never stays over the grids once FillData has been reached.
                this.customLoadingPanel1.HideLoadingImage();
            }
        }

        /// <summary>
        /// Adjusts sizes once the trade rows are in. It grows the trade grid to fit every
        /// execution, narrows the grids for the panel's vertical scroll bar and aligns the headings
        /// to the trade grid's width. It then shifts the OK button and re-splits the fixed grids'
        /// columns. There is no catch here, so an exception, including one from a null list,
        /// propagates to FillData's handler.
        /// </summary>
        private void UpdateScreenAccordingToActions(List<CYVIVELSingleOrderExecutionInfo> actions)
        {
            try
            {
                // Updates are bracketed by beginUpdate and endUpdate, with endUpdate in finally so
                // it runs even when a step throws.
                DrawingUtils.beginUpdate(this);

                // With zero or one execution the starting 72-pixel height already fits, so nothing
                // grows. For 4 executions, the trade grid grows by 35 * 3 = 105 to 177 pixels, and
                // all three grids lose the scroll bar's width.
                if (actions.Count > 1)
                {
                    this.gridTradeDetails.Size =new Size (this.gridTradeDetails.Width - panelMain.VerticalScroll.Width, this.gridTradeDetails.Height + (35 * (actions.Count - 1))) ;
                    this.gridOrderDetails.Size = new Size(this.gridOrderDetails.Width - panelMain.VerticalScroll.Width, this.gridOrderDetails.Height);
                    this.gridExecutedOrdersSummary.Size = new Size(this.gridExecutedOrdersSummary.Width - panelMain.VerticalScroll.Width, this.gridExecutedOrdersSummary.Height);
                }

                // The headings take the trade grid's width, so after any narrowing above they stay
                // as wide as the grids below them.
                this.lblGrid1.Size = new Size(this.gridTradeDetails.Width, this.lblGrid1.Size.Height);
                this.lblGrid3.Size = new Size(this.gridTradeDetails.Width, this.lblGrid3.Size.Height);
                this.lblGrid2.Size = new Size(this.gridTradeDetails.Width, this.lblGrid2.Size.Height);

                // When the panel shows a vertical scroll bar, the OK button moves by its width
                // (rightwards in Arabic, leftwards otherwise) and is placed again 15 pixels below
                // panelMain.
                if (GlobalFlags.IsArabic)
                {
                    if (this.panelMain.VerticalScroll.Visible)
                    {
                        this.btnOK.Location = new Point(this.btnOK.Location.X + this.panelMain.VerticalScroll.Width, this.panelMain.Bottom + 15);
                    }
                }
                else
                {
                    if (this.panelMain.VerticalScroll.Visible)
                    {
                        this.btnOK.Location = new Point(this.btnOK.Location.X - this.panelMain.VerticalScroll.Width, this.panelMain.Bottom + 15);
                    }
                }

                // Column widths are recomputed last, after every grid width has its final value.
                this.DoResize_gridOrderDetails();
                this.DoResize_gridExecutedOrderSummary();
                this.DoResize_gridTradeDetails();
            }
            finally
            {
                DrawingUtils.endUpdate(this);
            }
        }

        private void DoResize_gridTradeDetails()
        {
        }

        /// <summary>
        /// Splits the grid width minus 2 pixels evenly over its columns, truncating each share, and
        /// gives the leftover pixels to the last column. For an 805-pixel grid: 803 / 6 = 133.83,
        /// each column gets 133, the six use 798, and the last column ends at 138. It needs at
        /// least one column; this grid always has six.
        /// </summary>
        private void DoResize_gridOrderDetails()
        {
            int totalWidth = this.gridOrderDetails.Width - 2;
            double averageColumnWidth = (double)totalWidth / this.gridOrderDetails.Cols.Count;
            int remainedWidth = totalWidth;

            // Size each column
            for (int i = 0; i < this.gridOrderDetails.Cols.Count; i++)
            {
                this.gridOrderDetails.Cols[i].Width = (int)averageColumnWidth;
                remainedWidth -= this.gridOrderDetails.Cols[i].Width;
            }

            var column = this.gridOrderDetails.Cols[this.gridOrderDetails.Cols.Count - 1];
            column.Width += remainedWidth;
        }

        /// <summary>
        /// Applies the same even split as DoResize_gridOrderDetails to the summary grid's six
        /// columns; for a 805-pixel grid the first five columns get 133 and the last 138.
        /// </summary>
        private void DoResize_gridExecutedOrderSummary()
        {
            int totalWidth = this.gridExecutedOrdersSummary.Width - 2;
            double averageColumnWidth = (double)totalWidth / this.gridExecutedOrdersSummary.Cols.Count;
            int remainedWidth = totalWidth;

            // Size each column
            for (int i = 0; i < this.gridExecutedOrdersSummary.Cols.Count; i++)
            {
                this.gridExecutedOrdersSummary.Cols[i].Width = (int)averageColumnWidth;
                remainedWidth -= this.gridExecutedOrdersSummary.Cols[i].Width;
            }

            var column = this.gridExecutedOrdersSummary.Cols[this.gridExecutedOrdersSummary.Cols.Count - 1];
            column.Width += remainedWidth;
        }

        /// <summary>
        /// Adds a column to a given grid
        /// </summary>
        /// <param name="grid">The grid</param>
        /// <param name="colKey">Column key</param>
        /// <param name="colText">Column header text</param>
        /// <param name="colWidth">Column width</param>
        /// <param name="isNuermic">True if numeric column, otherwise false</param>
        /// <param name="isSortable">True if sortable, otherwise false</param>
        /// <returns>The added column</returns>
        private iGCol AddColumnToGrid(CustomGrid grid, string colKey, string colText, int colWidth, bool isNuermic, bool isSortable = true)
        {
            // The column comes from the grid's AddDefaultColumn, and every setting below overrides
            // it for fixed display: text cells, centered, untrimmed, not selectable, not resizable
            // and not movable. SortType ends as None whatever isSortable says, so none of these
            // columns sort.
            var col = grid.AddDefaultColumn(colKey, colText, colWidth, isNuermic, isSortable, false);
            
            col.CellStyle.Type = iGCellType.Text;
            col.SortType = iGSortType.None;

            col.CellStyle.ReadOnly = iGBool.False;
            col.CellStyle.Selectable = iGBool.False;
            col.CellStyle.TextAlign = iGContentAlignment.MiddleCenter;

            col.CellStyle.TextTrimming = iGStringTrimming.None;

            col.CellStyle.Enabled = iGBool.True;
            col.AllowSizing = false;
            col.AllowMoving = false;
            col.SortType = iGSortType.None;

            return col;
        }

        /// <summary>
        /// Changes the forground and background of each column in grid according to the applicaiton setting
        /// </summary>
        /// <param name="sender">The grid</param>
        /// <param name="e">Event args</param>
        private void Grids_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            // Stripes by column. Indexes 0, 2 and 4 (the caption columns) take the Odd back color
            // and the Even fore color; indexes 1, 3 and 5 (the value columns) take the reverse, so
            // captions and values are told apart by color. The color object is rebuilt from the
            // current grid color settings on every call.
            try
            {
                // This object contains the default colors, and the changeble colors.
                clsMarketWatchColumnColor defaultColumnsColor = new clsMarketWatchColumnColor(
                ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1,
                ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
                ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2,                
                ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);

                e.BackColor = e.ColIndex % 2 != 1 ? defaultColumnsColor.Odd_BackColor : defaultColumnsColor.Even_BackColor;
                e.ForeColor = e.ColIndex % 2 != 1 ? defaultColumnsColor.Even_ForeColor : defaultColumnsColor.Odd_ForeColor;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Uses the same colors as Grids_CellDynamicFormatting but stripes by row, so rows 0, 2 and
        /// 4 share one back color and rows 1, 3 and 5 the other.
        /// </summary>
        private void gridTradeDetails_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                // This object contains the default colors, and the changeble colors.
                clsMarketWatchColumnColor defaultColumnsColor = new clsMarketWatchColumnColor(
                ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1,
                ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
                ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2,                
                ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);

                e.BackColor = e.RowIndex % 2 != 1 ? defaultColumnsColor.Odd_BackColor : defaultColumnsColor.Even_BackColor;
                e.ForeColor = e.RowIndex % 2 != 1 ? defaultColumnsColor.Even_ForeColor : defaultColumnsColor.Odd_ForeColor;

                // Pending cancel transactions are shown underlined in the rejected color
                var cell = ((CustomGrid)sender).Cells[e.RowIndex, e.ColIndex];
                // The cell's AuxValue2 is converted to text and compared with "PendingCancel".
                // Only an exact match swaps in the underlined font and the theme's rejected color,
                // overriding the stripe fore color set just above.
                if (!string.IsNullOrEmpty(ConversionUtils.ToString(cell.AuxValue2)) && ConversionUtils.ToString(cell.AuxValue2) == "PendingCancel")
                {
                    e.Font = this._rejectedTransactionsFont;
                    e.ForeColor = Main.CurrentTheme.CYVIVEL_OrderDetails_Rejected_ForeColor;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Shows a cell's AuxValue as its tooltip when that value converts to non-empty text;
        /// otherwise e.Text is left as the grid supplied it.
        /// </summary>
        private void gridTradeDetails_RequestCellToolTipText(object sender, iGRequestCellToolTipTextEventArgs e)
        {
            var cell = ((CustomGrid)sender).Cells[e.RowIndex, e.ColIndex];
            if (!string.IsNullOrEmpty(ConversionUtils.ToString(cell.AuxValue)))
            {
                e.Text = ConversionUtils.ToString(cell.AuxValue);
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Gets called on click of OK button
        /// </summary>
        /// <param name="sender">The object that generated this event</param>
        /// <param name="e">Event Args</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // DialogResult is set before Close, so whoever opened the dialog sees OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Gets called on showing the dialog
        /// </summary>
        /// <param name="sender">The object that generated this event</param>
        /// <param name="eventArgs">Event Args</param>
        private void OnShown(object sender, EventArgs eventArgs)
        {
            try
            {
                // The loading image covers the grids until FillData's finally block hides it.
                this.customLoadingPanel1.ShowLoadingImage();

                // The delegate's BeginInvoke runs the fetch on a thread-pool thread, so the UI
                // stays responsive during the service call. No callback is passed because the
                // result comes back through the main form instead.
                Action<CYVIVELOrderInfo> getOrderDetailsAction = this.GerOrderDetailsOnThisThread;
                getOrderDetailsAction.BeginInvoke(this._orderInfo, null, null);
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Loads the order details in the background and publishes them through the main form
        /// </summary>
        /// <param name="orderInfo">Order whose details are to be loaded</param>
        private void GerOrderDetailsOnThisThread(CYVIVELOrderInfo orderInfo)
        {
            // Runs off the UI thread and touches no controls itself. If the portfolio lookup
            // returns null, the response stays null and is still handed on, so ValidateResponse
            // decides how a missing result is reported.
            var portfolio = CYVIVELService.Instance.GetPortfolio(orderInfo.PortfolioId);
            CYVIVELResponse response = null;
            if (portfolio != null)
            {
                response = CYVIVELService.Instance.GetOrderDetailsOnThisThread(portfolio, orderInfo);
            }
            // The main form's BeginInvoke queues PublishOrderDetails onto that form's thread,
            // where this dialog's controls are updated.
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(() => this.PublishOrderDetails(response)));
        }

        /// <summary>
        /// Publishes the order details that has been loaded from service
        /// </summary>
        /// <param name="serviceResponse">Service response</param>
        private void PublishOrderDetails(CYVIVELResponse serviceResponse)
        {
            try
            {
                // The dialog may have been closed while the request ran; without a live handle it
                // is not touched and the result is dropped.
                if (this.IsHandleCreated && !this.IsDisposed)
                {
                    // A response that ValidateResponse rejects closes the dialog with
                    // DialogResult.Cancel, so the caller can tell a failed load from an OK close.
                    if (!CYVIVELService.Instance.ValidateResponse(serviceResponse, this, true))
                    {
                        this.DialogResult = DialogResult.Cancel;
                        this.Close();
                        return;
                    }

                    // Result is cast without a check; any other type throws InvalidCastException,
                    // which the catch below logs.
                    var response = (CYVIVELOrderDetailsInfo)serviceResponse.Result;

                    this.FillData(response);
                }
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        #endregion

        /// <summary>
        /// Sets only the component container, font auto-scaling and the 900 by 575 client size. The
        /// constructor calls it before InitDesigner, which sizes every control from the resulting
        /// Width and Height.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 575);
            this.Text = "CYVIVELOrderDetailsDialog";
        }

        /// <summary>
        /// When called with disposing true, this disposes the component container created in
        /// InitializeComponent, then lets the base class release the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Created in InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
    }
}
