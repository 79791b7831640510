/*
 * Shows a dialog with the details of one trading order. It has three grids: a six-column key/value
 * grid for the order, a similar grid that sums up its executions, and a trade grid with one row
 * per execution. The constructor builds the controls, the translated captions and the empty value
 * cells. When the dialog is first shown, a loading panel appears and the order details are fetched
 * off the UI thread through TalsaTroService. The response comes back to the UI thread through the
 * main form's BeginInvoke, is validated, and is written into the grids by FillData. FillData then
 * fits the layout to the number of executions and hides the loading panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TickerChartLive.Views.Dialogs.Trading.TalsaTro
{
    using System.Drawing;
    using System.Windows.Forms;

    using Common;
    using Common.Market;
    using Common.ServerLogger;

    using EvteRio.Windows.iGridLib;
    using EvteRio.Windows.iGridLib.Collections;

    using FenvoVo.CustomControls;
    using FenvoVo.CustomControls.ChartDrawingProperty;
    using FenvoVo.CustomControls.CustomButton;
    using FenvoVo.CustomControls.CustomGridControl;

    using TickerChartLive.Loaders.Trading.TalsaTro;
    using TickerChartLive.Services.ApplicationProperties;
    using TickerChartLive.Services.ApplicationsSharedMethods;
    using TickerChartLive.Services.Markets;
    using TickerChartLive.Services.Trading.TalsaTro;

    using TickerChartLive_Properties;

    using ObtaRia;
using TickerChartLive.Services.TextTranslation;

    /// <summary>
    /// Dialog for the single order passed to the constructor. It owns three grids inside one panel
    /// plus an OK button, and fills them once from a single asynchronous request.
    /// </summary>
    public class TalsaTroOrderDetailsDialog : CustomDialogBox
    {
        #region Private Member Variables
        /// <summary>
        /// Order whose details are requested once the dialog is shown. Its OrderRefrenceNumber is
        /// appended to the header, its PortfolioNumber is looked up before the request, and the
        /// object itself is handed to the background fetch.
        /// </summary>
        private TalsaTroOrderInfo tcelsTalsaTroOrderInfo;   //Pass it in the ctor
        /// <summary>
        /// Translated caption painted by GridOrderDetails_CustomDrawCellForeground in the caption
        /// part of the group row that holds the rejection reason.
        /// </summary>
        private string tcelsRejectedString;
        /// <summary>
        /// Theme font used for both the caption and the reason text in the custom-drawn row.
        /// </summary>
        private Font tcelsRejectedCustomFont;
        /// <summary>
        /// Theme colors captured in the constructor before any control exists. The back color
        /// shades the value area of the custom-drawn row, the fore color paints its caption and
        /// text, and the line color draws the divider between them.
        /// </summary>
        private Color tcelsOwnerDrawingLabelBackColor;
        private Color tcelsOwnerDrawingLabelForeColor;
        private Color tcelsOwnerDrawingLabelHorizentalLineColor;

        private CustomPanel tcelsOrderDetailsCustomPanel;
        private CustomLabel tcelsOrderDetailsHeaderCustomLabel;
        private CustomGrid tcelsOrderDetailsGrid;

        private CustomLabel tcelsExecutedOrderSummaryHeaderCustomLabel;
        private CustomGrid tcelsExecutedOrderSummaryGrid;

        private CustomLabel tcelsTradeDetailsHeaderCustomLabel;
        private CustomGrid tcelsTradeDetailsGrid;

        private CustomButton tcelsOkButton;

        private CustomLoadingPanel tcelsCustomLoadingPanel;

        /// <summary>
        /// Underlined copy of the trade grid's font, created in InitGridTradeDetails and applied by
        /// GridTradeDetails_CellDynamicFormatting to cells marked as rejected.
        /// </summary>
        private Font tcelsRejectedFont;
        private System.ComponentModel.IContainer components;
        #endregion
        #region TC_LCI Region
        /// <summary>
        /// The call order matters. Theme values are read first. InitializeComponent sets the client
        /// size that InitDesigner's Width/Height arithmetic depends on. SetControlsText and
        /// UpdateLayout need the controls InitDesigner created. The Init* methods create the
        /// columns and rows that FillData later addresses by key and index. No data is loaded here;
        /// loading starts in the Shown handler.
        /// </summary>
        public TalsaTroOrderDetailsDialog(TalsaTroOrderInfo orderInfo)
            : base()
        {
            this.tcelsRejectedString = TcTextTranslation.ArabizingFormText("Rejected", 67);
            this.tcelsRejectedCustomFont = Main.CurrentTheme.NormalFont.NonResizableFont;
            this.tcelsOwnerDrawingLabelBackColor = Main.CurrentTheme.Grid_DefaultColumnBackColor1;
            this.tcelsOwnerDrawingLabelForeColor = Main.CurrentTheme.Grid_DefaultColumnFontColor;
            this.tcelsOwnerDrawingLabelHorizentalLineColor = Main.CurrentTheme.Grid_Gridlines_Vertical_Color;
            // Kept for the Shown handler, which passes it to the background request.
            this.tcelsTalsaTroOrderInfo = orderInfo;
            this.InitializeComponent();
            this.InitDesigner();
            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;

            this.SetControlsText();
            this.UpdateLayout();
            this.InitGridOrderDetails();
            this.InitGriExecutedOrderSummary();
            this.InitGridTradeDetails();

            // Loading waits until the dialog is visible, so the loading panel can cover the empty
            // grids while the request runs.
            this.Shown += this.TalsaTroOrderDetailsDialog_Shown;
        }
        /// <summary>
        /// Creates every control and stacks them top to bottom. Each header label sits 20 px below
        /// the previous grid and each grid 2 px below its label, all at the X of the first label.
        /// Grid event handlers are wired here, before any row exists. Sizes come from the dialog's
        /// Width and Height, so this must run after InitializeComponent.
        /// </summary>
        private void InitDesigner()
        {
            this.tcelsOrderDetailsCustomPanel = new CustomPanel();
            this.tcelsOrderDetailsHeaderCustomLabel = new CustomLabel();
            this.tcelsOrderDetailsGrid = new CustomGrid();
            // The order details and summary grids share column-striped coloring. The trade grid
            // uses its own row-striped handler, which also styles rejected cells.
            this.tcelsOrderDetailsGrid.CellDynamicFormatting += this.Grids_CellDynamicFormatting;

            this.tcelsExecutedOrderSummaryHeaderCustomLabel = new CustomLabel();
            this.tcelsExecutedOrderSummaryGrid = new CustomGrid();
            this.tcelsExecutedOrderSummaryGrid.CellDynamicFormatting += this.Grids_CellDynamicFormatting;

            this.tcelsTradeDetailsHeaderCustomLabel = new CustomLabel();
            this.tcelsTradeDetailsGrid = new CustomGrid();
            this.tcelsTradeDetailsGrid.CellDynamicFormatting += this.GridTradeDetails_CellDynamicFormatting;
            // Trade cells show their AuxValue as a tooltip.
            this.tcelsTradeDetailsGrid.RequestCellToolTipText += this.GridTradeDetails_RequestCellToolTipText;

            this.tcelsOkButton = new CustomButton();
            this.tcelsCustomLoadingPanel = new CustomLoadingPanel();

            // Layout is suspended while all positions and sizes are set and resumed at the end of
            // the method.
            this.SuspendLayout();

            //tcelsCustomLoadingPanel
            this.tcelsCustomLoadingPanel.Dock = DockStyle.Fill;

            //tcelsOrderDetailsHeaderCustomLabel
            this.tcelsOrderDetailsHeaderCustomLabel.AutoSize = false;
            this.tcelsOrderDetailsHeaderCustomLabel.Location = new Point(14, 14);
            this.tcelsOrderDetailsHeaderCustomLabel.Name = "tcelsOrderDetailsHeaderCustomLabel";
            // Width - 45 is shared by every label and grid in the panel.
            // UpdateScreenAccordingToActions narrows them again by the panel scrollbar's width
            // when more than one execution is shown.
            this.tcelsOrderDetailsHeaderCustomLabel.Size = new Size(this.Width - 45, 35);
            this.tcelsOrderDetailsHeaderCustomLabel.TabIndex = 26;
            this.tcelsOrderDetailsHeaderCustomLabel.Text = TcTextTranslation.ArabizingFormText("Order Details", 37);
            this.tcelsOrderDetailsHeaderCustomLabel.NonResizableFont = true;
            this.tcelsOrderDetailsHeaderCustomLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.tcelsOrderDetailsHeaderCustomLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.tcelsOrderDetailsHeaderCustomLabel.LabelForeColor = Main.CurrentTheme.TalsaTro_OrderDetails_Label_ForeColor;
            this.tcelsOrderDetailsHeaderCustomLabel.FontMapper = Main.CurrentTheme.Header2BoldFont;

            //tcelsOrderDetailsGrid
            this.tcelsOrderDetailsGrid.Location = new Point(
                this.tcelsOrderDetailsHeaderCustomLabel.Location.X,
                this.tcelsOrderDetailsHeaderCustomLabel.Bottom + 2);
            this.tcelsOrderDetailsGrid.Name = "tcelsOrderDetailsGrid";
            // 212 px fits the six 35-pixel rows set in InitGridOrderDetails (210 px) with 2 px to
            // spare.
            this.tcelsOrderDetailsGrid.Size = new Size(this.Width - 45, 212);
            // Scrollbars are hidden because the fixed height already holds every row.
            this.tcelsOrderDetailsGrid.VScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Hide;
            this.tcelsOrderDetailsGrid.HScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Hide;
            this.tcelsOrderDetailsGrid.BorderColor = this.tcelsOrderDetailsGrid.HorizontalGridlinesColor;
            this.tcelsOrderDetailsGrid.NonResizableFont = true;
            this.tcelsOrderDetailsGrid.CustomDrawCellForeground += this.GridOrderDetails_CustomDrawCellForeground;

            //tcelsExecutedOrderSummaryHeaderCustomLabel
            this.tcelsExecutedOrderSummaryHeaderCustomLabel.AutoSize = false;
            // The Y comes from the grid's Bottom, so the grid's Location and Size must already be
            // set above this point.
            this.tcelsExecutedOrderSummaryHeaderCustomLabel.Location = new Point(
                this.tcelsOrderDetailsHeaderCustomLabel.Location.X,
                this.tcelsOrderDetailsGrid.Bottom + 20);
            this.tcelsExecutedOrderSummaryHeaderCustomLabel.Name = "tcelsExecutedOrderSummaryHeaderCustomLabel";
            this.tcelsExecutedOrderSummaryHeaderCustomLabel.Size = new Size(this.Width - 45, 35);
            this.tcelsExecutedOrderSummaryHeaderCustomLabel.Text = TcTextTranslation.ArabizingFormText("Executed Order Summary", 38);
            this.tcelsExecutedOrderSummaryHeaderCustomLabel.NonResizableFont = true;
            this.tcelsExecutedOrderSummaryHeaderCustomLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.tcelsExecutedOrderSummaryHeaderCustomLabel.LabelForeColor = Main.CurrentTheme.TalsaTro_OrderDetails_Label_ForeColor;
            this.tcelsExecutedOrderSummaryHeaderCustomLabel.FontMapper = Main.CurrentTheme.Header2BoldFont;

            //tcelsExecutedOrderSummaryGrid
            this.tcelsExecutedOrderSummaryGrid.Location = new Point(
                this.tcelsOrderDetailsHeaderCustomLabel.Location.X,
                this.tcelsExecutedOrderSummaryHeaderCustomLabel.Bottom + 2);
            this.tcelsExecutedOrderSummaryGrid.Name = "tcelsExecutedOrderSummaryGrid";
            // 107 px fits the three 35-pixel summary rows (105 px) plus 2.
            this.tcelsExecutedOrderSummaryGrid.Size = new Size(this.Width - 45, 107);
            this.tcelsExecutedOrderSummaryGrid.VScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Hide;
            this.tcelsExecutedOrderSummaryGrid.HScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Hide;
            this.tcelsExecutedOrderSummaryGrid.BorderColor = this.tcelsExecutedOrderSummaryGrid.HorizontalGridlinesColor;
            this.tcelsExecutedOrderSummaryGrid.NonResizableFont = true;

            //tcelsTradeDetailsHeaderCustomLabel
            this.tcelsTradeDetailsHeaderCustomLabel.AutoSize = false;
            // Same stacking rule: 20 px below the summary grid.
            this.tcelsTradeDetailsHeaderCustomLabel.Location = new Point(
                this.tcelsExecutedOrderSummaryHeaderCustomLabel.Location.X,
                this.tcelsExecutedOrderSummaryGrid.Bottom + 20);
            this.tcelsTradeDetailsHeaderCustomLabel.Name = "tcelsTradeDetailsHeaderCustomLabel";
            this.tcelsTradeDetailsHeaderCustomLabel.Size = new Size(this.Width - 45, 35);
            this.tcelsTradeDetailsHeaderCustomLabel.Text = TcTextTranslation.ArabizingFormText("Trade Details", 39);
            this.tcelsTradeDetailsHeaderCustomLabel.NonResizableFont = true;
            this.tcelsTradeDetailsHeaderCustomLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.tcelsTradeDetailsHeaderCustomLabel.LabelForeColor = Main.CurrentTheme.TalsaTro_OrderDetails_Label_ForeColor;
            this.tcelsTradeDetailsHeaderCustomLabel.FontMapper = Main.CurrentTheme.Header2BoldFont;

            //tcelsTradeDetailsGrid
            this.tcelsTradeDetailsGrid.Location = new Point(
                this.tcelsOrderDetailsHeaderCustomLabel.Location.X,
                this.tcelsTradeDetailsHeaderCustomLabel.Bottom + 2);
            this.tcelsTradeDetailsGrid.Name = "tcelsTradeDetailsGrid";
            // 72 px fits the 35-pixel header row and one 35-pixel trade row. Each further
            // execution adds 35 px in UpdateScreenAccordingToActions.
            this.tcelsTradeDetailsGrid.Size = new Size(this.Width - 45, 72);
            this.tcelsTradeDetailsGrid.VScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Hide;
            this.tcelsTradeDetailsGrid.HScrollBar.Visibility = EvteRio.Windows.iGridLib.ScrollBar.iGScrollBarVisibility.Hide;
            this.tcelsTradeDetailsGrid.BorderStyle = EvteRio.Windows.iGridLib.iGBorderStyle.Flat;
            this.tcelsTradeDetailsGrid.BorderColor = this.tcelsTradeDetailsGrid.HorizontalGridlinesColor;
            this.tcelsTradeDetailsGrid.NonResizableFont = true;

            //tcelsOrderDetailsCustomPanel
            this.tcelsOrderDetailsCustomPanel.Location = new Point(
                1,
                31);
            this.tcelsOrderDetailsCustomPanel.BackColor = Color.Transparent;
            // The panel starts at (1, 31) and is 78 px shorter than the dialog. The OK button
            // below is placed 15 px under its bottom. Anchoring on all four sides lets the panel
            // follow the dialog's size.
            this.tcelsOrderDetailsCustomPanel.Size = new Size(this.Width - 2, this.Height - 78);
            this.tcelsOrderDetailsCustomPanel.Anchor = AnchorStyles.Bottom | AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            //tcelsOkButton
            this.tcelsOkButton.Location = new Point(
                this.Width - this.tcelsOkButton.Width - 15,
                this.tcelsOrderDetailsCustomPanel.Bottom + 15);
            this.tcelsOkButton.Size = new Size(75, 22);
            this.tcelsOkButton.NonResizableFont = true;
            // OK closes the dialog with DialogResult.OK.
            this.tcelsOkButton.Click += this.BtnOK_Click;

            //Controls
            this.tcelsOrderDetailsCustomPanel.Controls.Add(this.tcelsCustomLoadingPanel);
            // The loading panel, added just before this, comes first in the collection. It is
            // therefore in front of the labels and grids and covers them while it is shown.
            this.tcelsOrderDetailsCustomPanel.Controls.Add(this.tcelsOrderDetailsHeaderCustomLabel);
            this.tcelsOrderDetailsCustomPanel.Controls.Add(this.tcelsOrderDetailsGrid);
            this.tcelsOrderDetailsCustomPanel.Controls.Add(this.tcelsExecutedOrderSummaryHeaderCustomLabel);
            this.tcelsOrderDetailsCustomPanel.Controls.Add(this.tcelsExecutedOrderSummaryGrid);
            this.tcelsOrderDetailsCustomPanel.Controls.Add(this.tcelsTradeDetailsHeaderCustomLabel);
            this.tcelsOrderDetailsCustomPanel.Controls.Add(this.tcelsTradeDetailsGrid);
            // The button sits outside the panel, so it stays visible and clickable while the
            // loading panel covers the content.
            this.Controls.Add(this.tcelsOrderDetailsCustomPanel);
            this.Controls.Add(this.tcelsOkButton);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Sets the title and button captions. It also replaces the header text set in InitDesigner
        /// with the caption followed by the order's reference number.
        /// </summary>
        private void SetControlsText()
        {
            this.TitleText = TcTextTranslation.ArabizingFormText("Order Details", 0);
            this.tcelsOkButton.Text = TcTextTranslation.ArabizingFormText("OK", 1);
            this.tcelsOrderDetailsHeaderCustomLabel.Text = TcTextTranslation.ArabizingFormText("Order Details ", 37) + this.tcelsTalsaTroOrderInfo.OrderRefrenceNumber;
        }
        /// <summary>
        /// For Arabic, the dialog switches to right-to-left and the OK button is mirrored. The new
        /// X is the dialog width minus the button width minus the old X, so the old gap at the
        /// right edge becomes the new gap at the left edge.
        /// </summary>
        private void UpdateLayout()
        {
            if (GlobalFlags.IsArabic)
            {
                this.RightToLeft = RightToLeft.Yes;
                this.tcelsOkButton.Location = new Point(this.Width - this.tcelsOkButton.Size.Width - this.tcelsOkButton.Location.X, this.tcelsOkButton.Location.Y);
            }
        }
        /// <summary>
        /// Sets up the order details grid: six columns as three key/value pairs, no header, and
        /// fixed rows. Captions are written into the key cells here, and the value cells stay empty
        /// until FillData. Row 5 becomes a group row whose text cell is custom drawn.
        /// </summary>
        private void InitGridOrderDetails()
        {
            this.tcelsOrderDetailsGrid.Header.Visible = false;
            this.tcelsOrderDetailsGrid.RowHeader.Visible = false;
            this.tcelsOrderDetailsGrid.BorderStyle = EvteRio.Windows.iGridLib.iGBorderStyle.Flat;
            this.tcelsOrderDetailsGrid.FollowGlobalSettings = false;

            // Columns 0, 2 and 4 hold captions and columns 1, 3 and 5 hold values;
            // Grids_CellDynamicFormatting colors them by this parity. The 120 px widths are
            // replaced by OrderDetailsResize after the data arrives.
            this.AddColumnToGrid(this.tcelsOrderDetailsGrid, "GridOrderDetails_Key1", "", 120, false, false);
            this.AddColumnToGrid(this.tcelsOrderDetailsGrid, "GridOrderDetails_Value1", "", 120, false /*bool isNuermic*/, false /*bool isSortable*/);
            this.AddColumnToGrid(this.tcelsOrderDetailsGrid, "GridOrderDetails_Key2", "", 120, false, false);
            this.AddColumnToGrid(this.tcelsOrderDetailsGrid, "GridOrderDetails_Value2", "", 120, false /*bool isNuermic*/, false /*bool isSortable*/);
            this.AddColumnToGrid(this.tcelsOrderDetailsGrid, "GridOrderDetails_Key3", "", 120, false, false);
            this.AddColumnToGrid(this.tcelsOrderDetailsGrid, "GridOrderDetails_Value3", "", 120, false /*bool isNuermic*/, false /*bool isSortable*/);

            this.tcelsOrderDetailsGrid.DefaultRow.Height = 35;
            this.tcelsOrderDetailsGrid.GridLines.Vertical.Width = 1;
            this.tcelsOrderDetailsGrid.GridLines.Horizontal.Width = 1;
            this.tcelsOrderDetailsGrid.GridLines.HorizontalLastRow.Width = 1;
            this.tcelsOrderDetailsGrid.GridLines.VerticalLastCol.Width = 1;

            this.tcelsOrderDetailsGrid.ScrollBarSettings.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.Custom;
            this.tcelsOrderDetailsGrid.ScrollBarSettings.BackColor = Main.CurrentTheme.Grid_Scrollbar_BackColor;
            this.tcelsOrderDetailsGrid.ScrollBarSettings.ForeColor = Main.CurrentTheme.Grid_scrollbar_ForeColor;
            this.tcelsOrderDetailsGrid.ScrollBarSettings.UseXPStyles = false;
            this.tcelsOrderDetailsGrid.SelectionMode = iGSelectionMode.None;
            this.tcelsOrderDetailsGrid.FocusRect = false;
            // FillData uses row indexes 0–5 directly, so changing this count or the row order
            // means changing FillData's indexes too.
            this.tcelsOrderDetailsGrid.Rows.Count = 6;
            this.tcelsOrderDetailsGrid.Rows[0].Cells["GridOrderDetails_Key1"].Value = TcTextTranslation.ArabizingFormText("Portfolio Name", 3);
            this.tcelsOrderDetailsGrid.Rows[0].Cells["GridOrderDetails_Value1"].Value = "";

            this.tcelsOrderDetailsGrid.Rows[0].Cells["GridOrderDetails_Key2"].Value = TcTextTranslation.ArabizingFormText("Date", 2);
            this.tcelsOrderDetailsGrid.Rows[0].Cells["GridOrderDetails_Value2"].Value = "";

            this.tcelsOrderDetailsGrid.Rows[0].Cells["GridOrderDetails_Key3"].Value = TcTextTranslation.ArabizingFormText("Time", 61);
            this.tcelsOrderDetailsGrid.Rows[0].Cells["GridOrderDetails_Value3"].Value = "";

            this.tcelsOrderDetailsGrid.Rows[1].Cells["GridOrderDetails_Key1"].Value = TcTextTranslation.ArabizingFormText("Symbol", 6);
            this.tcelsOrderDetailsGrid.Rows[1].Cells["GridOrderDetails_Value1"].Value = "";

            // FillData overwrites this caption with "Side" once the data arrives.
            this.tcelsOrderDetailsGrid.Rows[1].Cells["GridOrderDetails_Key2"].Value = TcTextTranslation.ArabizingFormText("Order Details", 7);
            this.tcelsOrderDetailsGrid.Rows[1].Cells["GridOrderDetails_Value2"].Value = "";

            this.tcelsOrderDetailsGrid.Rows[1].Cells["GridOrderDetails_Key3"].Value = TcTextTranslation.ArabizingFormText("Order Status", 8);
            this.tcelsOrderDetailsGrid.Rows[1].Cells["GridOrderDetails_Value3"].Value = "";

            this.tcelsOrderDetailsGrid.Rows[2].Cells["GridOrderDetails_Key1"].Value = TcTextTranslation.ArabizingFormText("Time Parameter", 60);
            this.tcelsOrderDetailsGrid.Rows[2].Cells["GridOrderDetails_Value1"].Value = "";
            this.tcelsOrderDetailsGrid.Rows[2].Cells["GridOrderDetails_Key2"].Value = TcTextTranslation.ArabizingFormText("Expiry date/date to", 9);
            this.tcelsOrderDetailsGrid.Rows[2].Cells["GridOrderDetails_Value2"].Value = "";
            this.tcelsOrderDetailsGrid.Rows[2].Cells["GridOrderDetails_Key3"].Value = TcTextTranslation.ArabizingFormText("Price", 10);
            this.tcelsOrderDetailsGrid.Rows[2].Cells["GridOrderDetails_Value3"].Value = "";

            this.tcelsOrderDetailsGrid.Rows[3].Cells["GridOrderDetails_Key1"].Value = TcTextTranslation.ArabizingFormText("Quantity", 12);
            this.tcelsOrderDetailsGrid.Rows[3].Cells["GridOrderDetails_Value1"].Value = "";
            this.tcelsOrderDetailsGrid.Rows[3].Cells["GridOrderDetails_Key2"].Value = TcTextTranslation.ArabizingFormText("Minimum quantity", 13);
            this.tcelsOrderDetailsGrid.Rows[3].Cells["GridOrderDetails_Value2"].Value = "";
            this.tcelsOrderDetailsGrid.Rows[3].Cells["GridOrderDetails_Key3"].Value = TcTextTranslation.ArabizingFormText("Disclosed quantity", 14);
            this.tcelsOrderDetailsGrid.Rows[3].Cells["GridOrderDetails_Value3"].Value = "";

            this.tcelsOrderDetailsGrid.Rows[4].Cells["GridOrderDetails_Key1"].Value = TcTextTranslation.ArabizingFormText("Commission", 15);
            this.tcelsOrderDetailsGrid.Rows[4].Cells["GridOrderDetails_Value1"].Value = "";
            this.tcelsOrderDetailsGrid.Rows[4].Cells["GridOrderDetails_Key2"].Value = TcTextTranslation.ArabizingFormText("VAT Amount", 64);
            this.tcelsOrderDetailsGrid.Rows[4].Cells["GridOrderDetails_Value2"].Value = "";
            this.tcelsOrderDetailsGrid.Rows[4].Cells["GridOrderDetails_Key3"].Value = TcTextTranslation.ArabizingFormText("Net order value", 16);
            this.tcelsOrderDetailsGrid.Rows[4].Cells["GridOrderDetails_Value3"].Value = "";

            // Row 5 becomes a manual group row that spans all columns. The Foreground flag hands
            // the drawing of its RowTextCell to GridOrderDetails_CustomDrawCellForeground, and
            // FillData puts the rejection reason into that cell.
            this.tcelsOrderDetailsGrid.Rows[5].Type = iGRowType.ManualGroupRow;
            this.tcelsOrderDetailsGrid.Rows[5].Selectable = false;
            this.tcelsOrderDetailsGrid.Rows[5].RowTextCell.Style = new iGCellStyle();
            this.tcelsOrderDetailsGrid.Rows[5].RowTextCell.Style.CustomDrawFlags = iGCustomDrawFlags.Foreground;
            this.tcelsOrderDetailsGrid.Rows[5].RowTextCell.Style.TextAlign = iGContentAlignment.MiddleCenter;
            // Apply Grid Visual Row Color Settings
            this.tcelsOrderDetailsGrid.ShowVerticalGridlines = true;
            this.tcelsOrderDetailsGrid.ShowVLastColLine = false;
            this.tcelsOrderDetailsGrid.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            this.tcelsOrderDetailsGrid.ShowHorizontalGridlines = true;
            this.tcelsOrderDetailsGrid.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            this.tcelsOrderDetailsGrid.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            this.tcelsOrderDetailsGrid.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            this.tcelsOrderDetailsGrid.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            this.tcelsOrderDetailsGrid.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
        }

        /// <summary>
        /// Same structure as the order details grid, with three rows of three key/value pairs. Key3
        /// of the last row is left empty, so that slot shows nothing. FillData fills the values by
        /// row index and column key.
        /// </summary>
        private void InitGriExecutedOrderSummary()
        {
            this.tcelsExecutedOrderSummaryGrid.Header.Visible = false;
            this.tcelsExecutedOrderSummaryGrid.RowHeader.Visible = false;
            this.tcelsExecutedOrderSummaryGrid.BorderStyle = EvteRio.Windows.iGridLib.iGBorderStyle.Flat;
            this.tcelsExecutedOrderSummaryGrid.FollowGlobalSettings = false;

            this.AddColumnToGrid(this.tcelsExecutedOrderSummaryGrid, "GridExecutedOrderSummary_Key1", "", 120, false, false);
            this.AddColumnToGrid(this.tcelsExecutedOrderSummaryGrid, "GridExecutedOrderSummary_Value1", "", 120, false /*bool isNuermic*/, false /*bool isSortable*/);
            this.AddColumnToGrid(this.tcelsExecutedOrderSummaryGrid, "GridExecutedOrderSummary_Key2", "", 120, false, false);
            this.AddColumnToGrid(this.tcelsExecutedOrderSummaryGrid, "GridExecutedOrderSummary_Value2", "", 120, false /*bool isNuermic*/, false /*bool isSortable*/);
            this.AddColumnToGrid(this.tcelsExecutedOrderSummaryGrid, "GridExecutedOrderSummary_Key3", "", 120, false, false);
            this.AddColumnToGrid(this.tcelsExecutedOrderSummaryGrid, "GridExecutedOrderSummary_Value3", "", 120, false /*bool isNuermic*/, false /*bool isSortable*/);

            this.tcelsExecutedOrderSummaryGrid.DefaultRow.Height = 35;
            this.tcelsExecutedOrderSummaryGrid.GridLines.Vertical.Width = 1;
            this.tcelsExecutedOrderSummaryGrid.GridLines.Horizontal.Width = 1;
            this.tcelsExecutedOrderSummaryGrid.GridLines.HorizontalLastRow.Width = 1;
            this.tcelsExecutedOrderSummaryGrid.GridLines.VerticalLastCol.Width = 1;

            this.tcelsExecutedOrderSummaryGrid.ScrollBarSettings.Appearance = EvteRio.Windows.iGridLib.ControlPaint.iGControlPaintAppearance.Custom;
            this.tcelsExecutedOrderSummaryGrid.ScrollBarSettings.BackColor = Main.CurrentTheme.Grid_Scrollbar_BackColor;
            this.tcelsExecutedOrderSummaryGrid.ScrollBarSettings.ForeColor = Main.CurrentTheme.Grid_scrollbar_ForeColor;
            this.tcelsExecutedOrderSummaryGrid.ScrollBarSettings.UseXPStyles = false;
            this.tcelsExecutedOrderSummaryGrid.SelectionMode = iGSelectionMode.None;
            this.tcelsExecutedOrderSummaryGrid.FocusRect = false;
            // Three 35-pixel rows match the 107 px grid height.
            this.tcelsExecutedOrderSummaryGrid.Rows.Count = 3;
            this.tcelsExecutedOrderSummaryGrid.Rows[0].Cells["GridExecutedOrderSummary_Key1"].Value = TcTextTranslation.ArabizingFormText("Disclosed quantity", 18);
            this.tcelsExecutedOrderSummaryGrid.Rows[0].Cells["GridExecutedOrderSummary_Value1"].Value = "";
            this.tcelsExecutedOrderSummaryGrid.Rows[0].Cells["GridExecutedOrderSummary_Key2"].Value = TcTextTranslation.ArabizingFormText("Pending Quantity", 19);
            this.tcelsExecutedOrderSummaryGrid.Rows[0].Cells["GridExecutedOrderSummary_Value2"].Value = "";
            this.tcelsExecutedOrderSummaryGrid.Rows[0].Cells["GridExecutedOrderSummary_Key3"].Value = TcTextTranslation.ArabizingFormText("Filled Quantity", 20);
            this.tcelsExecutedOrderSummaryGrid.Rows[0].Cells["GridExecutedOrderSummary_Value3"].Value = "";

            this.tcelsExecutedOrderSummaryGrid.Rows[1].Cells["GridExecutedOrderSummary_Key1"].Value = TcTextTranslation.ArabizingFormText("Average price ", 21);
            this.tcelsExecutedOrderSummaryGrid.Rows[1].Cells["GridExecutedOrderSummary_Value1"].Value = "";
            this.tcelsExecutedOrderSummaryGrid.Rows[1].Cells["GridExecutedOrderSummary_Key2"].Value = TcTextTranslation.ArabizingFormText("Net Value", 22);
            this.tcelsExecutedOrderSummaryGrid.Rows[1].Cells["GridExecutedOrderSummary_Value2"].Value = "";
            this.tcelsExecutedOrderSummaryGrid.Rows[1].Cells["GridExecutedOrderSummary_Key3"].Value = TcTextTranslation.ArabizingFormText("Commission amount", 23);
            this.tcelsExecutedOrderSummaryGrid.Rows[1].Cells["GridExecutedOrderSummary_Value3"].Value = "";

            this.tcelsExecutedOrderSummaryGrid.Rows[2].Cells["GridExecutedOrderSummary_Key1"].Value = TcTextTranslation.ArabizingFormText("Vat amount", 64);
            this.tcelsExecutedOrderSummaryGrid.Rows[2].Cells["GridExecutedOrderSummary_Value1"].Value = "";
            this.tcelsExecutedOrderSummaryGrid.Rows[2].Cells["GridExecutedOrderSummary_Key2"].Value = TcTextTranslation.ArabizingFormText("Total Value", 24);
            this.tcelsExecutedOrderSummaryGrid.Rows[2].Cells["GridExecutedOrderSummary_Value2"].Value = "";
            this.tcelsExecutedOrderSummaryGrid.Rows[2].Cells["GridExecutedOrderSummary_Key3"].Value = "";
            this.tcelsExecutedOrderSummaryGrid.Rows[2].Cells["GridExecutedOrderSummary_Value3"].Value = "";

            // Apply Grid Visual Row Color Settings
            this.tcelsExecutedOrderSummaryGrid.ShowVerticalGridlines = true;
            this.tcelsExecutedOrderSummaryGrid.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            this.tcelsExecutedOrderSummaryGrid.ShowHorizontalGridlines = true;
            this.tcelsExecutedOrderSummaryGrid.ShowVLastColLine = false;
            this.tcelsExecutedOrderSummaryGrid.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            this.tcelsExecutedOrderSummaryGrid.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            this.tcelsExecutedOrderSummaryGrid.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            this.tcelsExecutedOrderSummaryGrid.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            this.tcelsExecutedOrderSummaryGrid.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
        }

        /// <summary>
        /// Sets up the trade details grid: a visible header with translated captions, one column
        /// per execution field, and no rows until FillData adds one per execution. Headers cannot
        /// be pressed and sorting is off, so rows keep the order in which they were added.
        /// </summary>
        private void InitGridTradeDetails()
        {
            this.tcelsTradeDetailsGrid.RowHeader.Visible = false;
            this.tcelsTradeDetailsGrid.FollowGlobalSettings = false;
            this.tcelsTradeDetailsGrid.SelectionMode = iGSelectionMode.None;
            this.tcelsTradeDetailsGrid.FocusRect = false;
            this.tcelsTradeDetailsGrid.Header.AllowPress = false;

            // These column keys are the strings FillData uses to set cell values, so both places
            // must match exactly.
            this.AddColumnToGrid(this.tcelsTradeDetailsGrid, "ExecutionDateTime", TcTextTranslation.ArabizingFormText("Execution Date/Time", 62), 160, false, false);
            this.AddColumnToGrid(this.tcelsTradeDetailsGrid, "SettelementDate", TcTextTranslation.ArabizingFormText("Settlement Date", 63), 160, false, false);
            this.AddColumnToGrid(this.tcelsTradeDetailsGrid, "ExecutedVolume", TcTextTranslation.ArabizingFormText("Executed Volume", 29), 80, false, false);
            this.AddColumnToGrid(this.tcelsTradeDetailsGrid, "Price", TcTextTranslation.ArabizingFormText("Price", 30), 85, false, false);
            this.AddColumnToGrid(this.tcelsTradeDetailsGrid, "Value", TcTextTranslation.ArabizingFormText("Value", 32), 90, false, false);
            this.AddColumnToGrid(this.tcelsTradeDetailsGrid, "VAT", TcTextTranslation.ArabizingFormText("VAT", 64), 85, false, false);
            this.AddColumnToGrid(this.tcelsTradeDetailsGrid, "Commission", TcTextTranslation.ArabizingFormText("Commission", 31), 85, false, false);
            this.AddColumnToGrid(this.tcelsTradeDetailsGrid, "NetValue", TcTextTranslation.ArabizingFormText("Net Value", 65), 115, false, false);

            // Replaces the left alignment set by AddColumnToGrid with centering, for both headers
            // and cells.
            foreach (iGCol gridCol in this.tcelsTradeDetailsGrid.Cols)
            {
                gridCol.ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
                gridCol.CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
            }

            // Apply Grid Visual Row Color Settings
            this.tcelsTradeDetailsGrid.ShowVerticalGridlines = true;
            this.tcelsTradeDetailsGrid.ShowVLastColLine = false;
            this.tcelsTradeDetailsGrid.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            this.tcelsTradeDetailsGrid.ShowHorizontalGridlines = true;
            this.tcelsTradeDetailsGrid.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            this.tcelsTradeDetailsGrid.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            this.tcelsTradeDetailsGrid.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            this.tcelsTradeDetailsGrid.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            this.tcelsTradeDetailsGrid.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;

            //Grid Header Height
            this.tcelsTradeDetailsGrid.Header.Rows[0].Height = 35;
            this.tcelsTradeDetailsGrid.Header_ForeColor = Main.CurrentTheme.TalsaTro_OrderDetails_Label_ForeColor;

            // 35 px is also the step that UpdateScreenAccordingToActions adds to the grid height
            // for each extra execution.
            this.tcelsTradeDetailsGrid.DefaultRow.Height = 35;
            // Built from the grid's font at this point, so later font changes to the grid do not
            // reach this copy.
            this.tcelsRejectedFont = new Font(this.tcelsTradeDetailsGrid.Font, FontStyle.Underline);
        }
        /// <summary>
        /// Writes one order's details into the three grids on the UI thread. It returns early on
        /// null details, and again if the symbol has no company info; later cells then keep their
        /// empty initial values. In every case the finally block hides the loading panel. All
        /// market-formatted amounts use the company's Symbol. ExecutionDetails is enumerated twice
        /// and must not be null.
        /// </summary>
        private void FillData(TalsaTroOrderDetailsInfo orderDetailsInfo)
        {
            try
            {
                // Null details leave every value cell blank.
                if (orderDetailsInfo == null)
                    return;
                //else
                this.tcelsOrderDetailsGrid.Rows[0].Cells["GridOrderDetails_Value1"].Value = TalsaTroService.Instance.GetPortfolioName(orderDetailsInfo.PortfolioNumber);
                // Date and time both come from OrderDate: "dd/MM/yyyy" for the date and "HH:mm" on
                // a 24-hour clock, so 2:05 pm shows as 14:05.
                this.tcelsOrderDetailsGrid.Rows[0].Cells["GridOrderDetails_Value2"].Value = ConversionUtils.ToString(orderDetailsInfo.OrderDate, "dd/MM/yyyy");

                this.tcelsOrderDetailsGrid.Rows[0].Cells["GridOrderDetails_Value3"].Value = ConversionUtils.ToString(orderDetailsInfo.OrderDate, "HH:mm");

                // Without company info the symbol and the market-specific formatting are
                // unavailable, so nothing past this point is filled.
                CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(orderDetailsInfo.Symbol);
                if (companyInfo == null)
                    return;
                //else
                this.tcelsOrderDetailsGrid.Rows[1].Cells["GridOrderDetails_Key2"].Value = TcTextTranslation.ArabizingFormText("Side", 41);
                // The grid shows the symbol without its abbreviation; formatting below uses
                // companyInfo.Symbol instead.
                this.tcelsOrderDetailsGrid.Rows[1].Cells["GridOrderDetails_Value1"].Value = companyInfo.SymbolWithoutAbrv;

                // Side and price type are joined by a separator that depends on the Arabic flag;
                // in the non-Arabic case it is a single space.
                this.tcelsOrderDetailsGrid.Rows[1].Cells["GridOrderDetails_Value2"].Value = TalsaTroService.TranslateOrderSide(orderDetailsInfo.Side) + (Common.GlobalFlags.IsArabic == false ? " " : " ية") + TalsaTroService.TranslateOrderPriceType(orderDetailsInfo.PriceType);

                this.tcelsOrderDetailsGrid.Rows[2].Cells["GridOrderDetails_Value1"].Value = TalsaTroService.TranslateTimeParameterType(orderDetailsInfo.TimeParameterType);

                string strExpiredDate = "";
                // DateTime.MinValue means no expiry date, so the cell stays empty instead of
                // showing that value.
                if (orderDetailsInfo.ExpiredDate != DateTime.MinValue)
                    strExpiredDate = ConversionUtils.ToString(orderDetailsInfo.ExpiredDate, "dd/MM/yyyy");
                this.tcelsOrderDetailsGrid.Rows[2].Cells["GridOrderDetails_Value2"].Value = strExpiredDate;

                // A MARKET order shows the translated "Market" caption instead of a formatted
                // price.
                this.tcelsOrderDetailsGrid.Rows[2].Cells["GridOrderDetails_Value3"].Value = orderDetailsInfo.PriceType != TalsaTroOrderPriceType.MARKET ? FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(companyInfo.Symbol, orderDetailsInfo.Price) : TcTextTranslation.ArabizingFormText("Market", 16);

                // "0.###" shows at most three decimals and drops trailing zeros: 1500 shows
                // "1500", 12.5 shows "12.5" and 0.1234 shows "0.123".
                this.tcelsOrderDetailsGrid.Rows[3].Cells["GridOrderDetails_Value1"].Value = ConversionUtils.ToString(orderDetailsInfo.Quantity, "0.###");
                this.tcelsOrderDetailsGrid.Rows[3].Cells["GridOrderDetails_Value2"].Value = ConversionUtils.ToString(orderDetailsInfo.MinimumQuantity, "0.###");
                this.tcelsOrderDetailsGrid.Rows[3].Cells["GridOrderDetails_Value3"].Value = ConversionUtils.ToString(orderDetailsInfo.DisclosedQuantity, "0.###");

                this.tcelsOrderDetailsGrid.Rows[4].Cells["GridOrderDetails_Value1"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(companyInfo.Symbol, orderDetailsInfo.Commission);
                this.tcelsOrderDetailsGrid.Rows[4].Cells["GridOrderDetails_Value2"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(companyInfo.Symbol, orderDetailsInfo.VATAmount);
                this.tcelsOrderDetailsGrid.Rows[4].Cells["GridOrderDetails_Value3"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(companyInfo.Symbol, orderDetailsInfo.NetOrderValue);

                // The rejection reason goes into the group row's text cell. The custom draw
                // handler paints it next to the "Rejected" caption.
                this.tcelsOrderDetailsGrid.Rows[5].RowTextCell.Value = orderDetailsInfo.RejectedReason;

                // Slot Value1 of row 0 receives the translated order status.
                this.tcelsExecutedOrderSummaryGrid.Rows[0].Cells["GridExecutedOrderSummary_Value1"].Value = TalsaTroService.TranslateOrderStatus(orderDetailsInfo.Status);
                this.tcelsExecutedOrderSummaryGrid.Rows[0].Cells["GridExecutedOrderSummary_Value2"].Value = ConversionUtils.ToString(orderDetailsInfo.PendingQuantity, "0.###");
                this.tcelsExecutedOrderSummaryGrid.Rows[0].Cells["GridExecutedOrderSummary_Value3"].Value = ConversionUtils.ToString(orderDetailsInfo.FillQuantity, "0.###");
                // The summary's executed value, commission and VAT are totals over all executions,
                // computed here. Average price and total value come straight from the response.
                // With no executions the three totals are 0. For example, two executions valued
                // 1000 and 500 with commissions 2 and 1 give an executed value of 1500 and a
                // commission of 3.
                double sumExecutedValue = 0;
                double sumCommission = 0;
                double sumVAT = 0;
                foreach (TalsaTroOrderExecutionDetails action in orderDetailsInfo.ExecutionDetails)
                {
                    sumExecutedValue += action.Value;
                    sumCommission += action.Commission;
                    sumVAT += action.VATAmount;
                }
                this.tcelsExecutedOrderSummaryGrid.Rows[1].Cells["GridExecutedOrderSummary_Value1"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(companyInfo.Symbol, orderDetailsInfo.AveragePrice);
                this.tcelsExecutedOrderSummaryGrid.Rows[1].Cells["GridExecutedOrderSummary_Value2"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(companyInfo.Symbol, sumExecutedValue);
                this.tcelsExecutedOrderSummaryGrid.Rows[1].Cells["GridExecutedOrderSummary_Value3"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(companyInfo.Symbol, sumCommission);
                this.tcelsExecutedOrderSummaryGrid.Rows[2].Cells["GridExecutedOrderSummary_Value1"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(companyInfo.Symbol, sumVAT);
                this.tcelsExecutedOrderSummaryGrid.Rows[2].Cells["GridExecutedOrderSummary_Value2"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(companyInfo.Symbol, orderDetailsInfo.TotalValue);

                //Trade Details
                foreach (TalsaTroOrderExecutionDetails action in orderDetailsInfo.ExecutionDetails)
                {
                    // Adds one trade row per execution, in list order. The two date columns take
                    // the raw values and every other column a formatted string.
                    iGRow rowV = this.tcelsTradeDetailsGrid.Rows.Add();
                    rowV.Cells["ExecutionDateTime"].Value = action.ExecutionDateTime;
                    rowV.Cells["SettelementDate"].Value = action.SettlementDate;
                    rowV.Cells["ExecutedVolume"].Value = ConversionUtils.ToString(action.ExecutionVolume, "0.###");
                    rowV.Cells["Price"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(companyInfo.Symbol, action.ExectionPrice);
                    rowV.Cells["Value"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(companyInfo.Symbol, action.Value);
                    rowV.Cells["VAT"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(companyInfo.Symbol, action.VATAmount);
                    rowV.Cells["Commission"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(companyInfo.Symbol, action.Commission);
                    // Net value per trade is Value minus Commission for BUY and Value plus
                    // Commission for any other side. For example, value 1000 with commission 2
                    // gives 998 for BUY and 1002 otherwise.
                    double actionNetValue;
                    if (orderDetailsInfo.Side == TalsaTroOrderSide.BUY)
                        actionNetValue = action.Value - action.Commission;
                    else
                        actionNetValue = action.Value + action.Commission;
                    rowV.Cells["NetValue"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(companyInfo.Symbol, actionNetValue);
                }
                // Runs after the rows exist, so the trade grid's height matches the execution
                // count.
                this.UpdateScreenAccordingToActions(orderDetailsInfo.ExecutionDetails);
            }
            finally
            {
                // Runs on every exit, including both early returns and exceptions, so the loading
                // panel is removed whether or not data was shown.
                this.tcelsCustomLoadingPanel.HideLoadingImage();
            }
        }

        /// <summary>
        /// Fits the layout to the number of executions while painting is suspended. With more than
        /// one, the trade grid grows by 35 px per extra row and all three grids lose the panel
        /// scrollbar's width; for example, 3 executions raise the height from 72 px to 142 px. The
        /// header labels then take the trade grid's width. The OK button shifts by the scrollbar
        /// width if the panel's vertical scrollbar is visible. Finally the key/value columns are
        /// re-split to the new widths. With zero or one execution only the labels and the column
        /// split are updated.
        /// </summary>
        private void UpdateScreenAccordingToActions(List<TalsaTroOrderExecutionDetails> actions)
        {
            try
            {
                // beginUpdate is paired with endUpdate in the finally block, so drawing restarts
                // even if a resize throws.
                DrawingUtils.beginUpdate(this);    //Stop drawing
                if (actions.Count > 1)
                {
                    // Each execution past the first adds one 35-pixel row of height; the width
                    // shrinks so the panel's vertical scrollbar does not cover the grid.
                    this.tcelsTradeDetailsGrid.Size = new Size(
                        this.tcelsTradeDetailsGrid.Width - this.tcelsOrderDetailsCustomPanel.VerticalScroll.Width,
                        this.tcelsTradeDetailsGrid.Height + ((actions.Count - 1) * 35));
                    this.tcelsOrderDetailsGrid.Size = new Size(this.tcelsOrderDetailsGrid.Width - this.tcelsOrderDetailsCustomPanel.VerticalScroll.Width, this.tcelsOrderDetailsGrid.Height);
                    this.tcelsExecutedOrderSummaryGrid.Size = new Size(this.tcelsExecutedOrderSummaryGrid.Width - this.tcelsOrderDetailsCustomPanel.VerticalScroll.Width, this.tcelsExecutedOrderSummaryGrid.Height);
                }
                this.tcelsOrderDetailsHeaderCustomLabel.Size = new Size(this.tcelsTradeDetailsGrid.Width, this.tcelsOrderDetailsHeaderCustomLabel.Height);
                this.tcelsTradeDetailsHeaderCustomLabel.Size = new Size(this.tcelsTradeDetailsGrid.Width, this.tcelsTradeDetailsHeaderCustomLabel.Height);
                this.tcelsExecutedOrderSummaryHeaderCustomLabel.Size = new Size(this.tcelsTradeDetailsGrid.Width, this.tcelsExecutedOrderSummaryHeaderCustomLabel.Height);

                // The button moves right by the scrollbar width in Arabic and left otherwise, and
                // in both cases is placed 15 px below the panel.
                if (GlobalFlags.IsArabic)
                {
                    if (this.tcelsOrderDetailsCustomPanel.VerticalScroll.Visible)
                    {
                        this.tcelsOkButton.Location = new Point(this.tcelsOkButton.Location.X + this.tcelsOrderDetailsCustomPanel.VerticalScroll.Width, this.tcelsOrderDetailsCustomPanel.Bottom + 15);
                    }
                }
                else
                {
                    if (this.tcelsOrderDetailsCustomPanel.VerticalScroll.Visible)
                    {
                        this.tcelsOkButton.Location = new Point(this.tcelsOkButton.Location.X - this.tcelsOrderDetailsCustomPanel.VerticalScroll.Width, this.tcelsOrderDetailsCustomPanel.Bottom + 15);
                    }
                }

                OrderDetailsResize();
                ExecutedOrderSummaryResize();
            }
            finally
            {
                DrawingUtils.endUpdate(this);  //re-start drawing
            }
        }

        /// <summary>
        /// Splits the grid width minus 2 across its columns. The division is done in integers
        /// before it is stored in the double, and the remainder goes to the last column, so the
        /// columns exactly fill the width. For example, width 855 gives 853 px, 853 / 6 = 142 px
        /// per column and 6 × 142 = 852, so the last column gets 143 px.
        /// </summary>
        private void OrderDetailsResize()
        {
            int totalGridWidth = this.tcelsOrderDetailsGrid.Width - 2;
            double colWith = totalGridWidth / this.tcelsOrderDetailsGrid.Cols.Count;
            int remainingWidth = totalGridWidth;
            for (int i = 0; i < this.tcelsOrderDetailsGrid.Cols.Count; i++)     // Loop through columns and set them
            {
                this.tcelsOrderDetailsGrid.Cols[i].Width = (int)colWith;
                remainingWidth -= this.tcelsOrderDetailsGrid.Cols[i].Width;
            }
            iGCol leftCol = this.tcelsOrderDetailsGrid.Cols[this.tcelsOrderDetailsGrid.Cols.Count - 1];
            leftCol.Width += remainingWidth;
        }
        /// <summary>
        /// Same even split as OrderDetailsResize, applied to the summary grid's six columns.
        /// </summary>
        private void ExecutedOrderSummaryResize()
        {
            int totalGridWidth = this.tcelsExecutedOrderSummaryGrid.Width - 2;
            double colWith = totalGridWidth / this.tcelsExecutedOrderSummaryGrid.Cols.Count;
            int remainingWidth = totalGridWidth;
            for (int i = 0; i < this.tcelsExecutedOrderSummaryGrid.Cols.Count; i++)     // Loop through columns and set them
            {
                this.tcelsExecutedOrderSummaryGrid.Cols[i].Width = (int)colWith;
                remainingWidth -= this.tcelsExecutedOrderSummaryGrid.Cols[i].Width;
            }
            iGCol leftCol = this.tcelsExecutedOrderSummaryGrid.Cols[this.tcelsExecutedOrderSummaryGrid.Cols.Count - 1];
            leftCol.Width += remainingWidth;
        }

        /// <summary>
        /// Adds a plain text column through AddDefaultColumn and locks it down: no sorting, not
        /// selectable, left aligned, no trimming, and the user can neither resize nor move it.
        /// isNuermic and isSortable are passed on to AddDefaultColumn, but SortType is then set to
        /// None whatever isSortable says. Returns the column so the caller can style it further.
        /// </summary>
        private iGCol AddColumnToGrid(CustomGrid grid, string colKey, string colText, int colWidth, bool isNuermic, bool isSortable = true)
        {
            iGCol column = grid.AddDefaultColumn(colKey, colText, colWidth, isNuermic, isSortable, false);
            column.CellStyle.Type = iGCellType.Text;
            column.SortType = iGSortType.None;
            column.CellStyle.ReadOnly = iGBool.False;
            column.CellStyle.Selectable = iGBool.False;
            column.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            column.CellStyle.TextTrimming = iGStringTrimming.None;
            column.CellStyle.Enabled = iGBool.True;
            column.AllowSizing = false;
            column.AllowMoving = false;

            //To not allow sorting when clicking header
            column.SortType = iGSortType.None;

            return column;
        }
        /// <summary>
        /// Paints the group row (row 5) of the order details grid; it is the only cell in the shown
        /// code given the Foreground custom-draw flag. The first part of the row, as wide as one
        /// column, gets the "Rejected" caption and a divider; the rest is shaded and shows the row
        /// text. For an 858 px row with six columns, the caption area is 143 px and the value area
        /// 715 px. Both rectangles pass through DrawingUtils.rtl with the Arabic flag. Errors are
        /// logged rather than thrown, so the grid keeps painting.
        /// </summary>
        private void GridOrderDetails_CustomDrawCellForeground(object sender, iGCustomDrawCellEventArgs e)
        {
            try
            {
                Rectangle currentCellBounds = e.Bounds;
                Rectangle labelBounds = new Rectangle(
                    currentCellBounds.X,
                    currentCellBounds.Y,
                    currentCellBounds.Width / ((CustomGrid)sender).Cols.Count,    //Label width
                    currentCellBounds.Height);
                labelBounds = DrawingUtils.rtl(GlobalFlags.IsArabic, labelBounds, currentCellBounds);

                // Arabic uses a right-to-left string format; both formats align text near
                // horizontally and centered vertically.
                StringFormat sf = null;
                if (GlobalFlags.IsArabic)
                    sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.GenericTypographic, StringAlignment.Near, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
                else
                    sf = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.GenericTypographic, StringAlignment.Near, StringAlignment.Center);

                using (var labelBrush = new SolidBrush(this.tcelsOwnerDrawingLabelForeColor))
                    e.Graphics.DrawString(this.tcelsRejectedString, this.tcelsRejectedCustomFont, labelBrush, labelBounds, sf);

                // The divider runs top to bottom at one X: the caption's left edge in Arabic, its
                // last pixel on the right otherwise.
                Point horizentalLineStart = GlobalFlags.IsArabic ? new Point(labelBounds.Left, labelBounds.Top) : new Point(labelBounds.Right - 1, labelBounds.Top);
                Point horizentalLineEnd = GlobalFlags.IsArabic ? new Point(labelBounds.Left, labelBounds.Bottom) : new Point(labelBounds.Right - 1, labelBounds.Bottom);
                using (var signPen = new Pen(this.tcelsOwnerDrawingLabelHorizentalLineColor))
                    e.Graphics.DrawLine(signPen, horizentalLineStart, horizentalLineEnd);

                // The value area starts at the caption's right edge and takes the rest of the
                // row's width.
                Rectangle valueBounds = new Rectangle(
                    labelBounds.Right,
                    currentCellBounds.Y,
                    currentCellBounds.Width - labelBounds.Width,    //Value width
                    currentCellBounds.Height);
                valueBounds = DrawingUtils.rtl(GlobalFlags.IsArabic, valueBounds, labelBounds);

                //Draw label color shading
                using (var labelShdBush = new SolidBrush(this.tcelsOwnerDrawingLabelBackColor))
                    e.Graphics.FillRectangle(labelShdBush, valueBounds);

                // The drawn text is the row's RowTextCell value, which holds the rejection reason,
                // not the value of the individual cell.
                iGCell currentCell = ((CustomGrid)sender).Cells[e.RowIndex, e.ColIndex];
                using (var cellValueBrush = new SolidBrush(this.tcelsOwnerDrawingLabelForeColor))
                    e.Graphics.DrawString(
                        ConversionUtils.ToString(currentCell.Row.RowTextCell.Value),
                        this.tcelsRejectedCustomFont,
                        cellValueBrush,
                        valueBounds,
                        sf);
            }
            catch (Exception loadException)
            {
                ServerLogger.Instance.LogError(loadException);
            }
        }

        /// <summary>
        /// Column-striped coloring for the order details and summary grids. Columns 0, 2 and 4
        /// (captions) get Odd_BackColor with Even_ForeColor, and columns 1, 3 and 5 (values) get
        /// the other pair. The color object is rebuilt from the current application grid colors on
        /// every call, so a color change shows on the next repaint. Exceptions are logged.
        /// </summary>
        private void Grids_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                clsMarketWatchColumnColor colColor = new clsMarketWatchColumnColor(
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1,
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2,
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);

                e.BackColor = e.ColIndex % 2 != 1 ? colColor.Odd_BackColor : colColor.Even_BackColor;
                e.ForeColor = e.ColIndex % 2 != 1 ? colColor.Even_ForeColor : colColor.Odd_ForeColor;
            }
            catch (Exception dynamicFormatException)
            {
                ServerLogger.Instance.LogError(dynamicFormatException);
            }
        }

        /// <summary>
        /// Same coloring, but striped by row index, for the trade grid. A cell whose AuxValue2
        /// equals "GridDetails_Rejected" then gets the underlined font and the theme's rejected
        /// color in place of the stripe's fore color.
        /// </summary>
        private void GridTradeDetails_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                clsMarketWatchColumnColor colColor = new clsMarketWatchColumnColor(
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1,
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2,
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);

                e.BackColor = e.RowIndex % 2 != 1 ? colColor.Odd_BackColor : colColor.Even_BackColor;
                e.ForeColor = e.RowIndex % 2 != 1 ? colColor.Even_ForeColor : colColor.Odd_ForeColor;

                iGCell currentcell = ((CustomGrid)sender).Cells[e.RowIndex, e.ColIndex];
                if (!string.IsNullOrEmpty(ConversionUtils.ToString(currentcell.AuxValue2)) && ConversionUtils.ToString(currentcell.AuxValue2) == "GridDetails_Rejected")//Rejected rows
                {
                    e.Font = this.tcelsRejectedFont;
                    e.ForeColor = Main.CurrentTheme.TalsaTro_OrderDetails_Rejected_ForeColor;
                }
            }
            catch (Exception dynamicFormatException)
            {
                ServerLogger.Instance.LogError(dynamicFormatException);
            }
        }

        /// <summary>
        /// Uses the cell's AuxValue as the tooltip text. If AuxValue is empty, e.Text is left
        /// unchanged.
        /// </summary>
        private void GridTradeDetails_RequestCellToolTipText(object sender, iGRequestCellToolTipTextEventArgs e)
        {
            iGCell currentcell = ((CustomGrid)sender).Cells[e.RowIndex, e.ColIndex];
            if (!string.IsNullOrEmpty(ConversionUtils.ToString(currentcell.AuxValue)))
            {
                e.Text = ConversionUtils.ToString(currentcell.AuxValue);
            }
        }
        #endregion

        #region Server Thread

        /// <summary>
        /// Runs on a thread-pool thread started from the Shown handler and blocks on the service
        /// calls. If the portfolio is not found, no request is made and null is passed on. The
        /// result always goes to PublishOrderDetails through MainForm.BeginInvoke, which queues it
        /// on the UI thread, the only thread that may touch the grids.
        /// </summary>
        private void GerOrderDetailsOnThisThread(TalsaTroOrderInfo orderInfo)
        {
            TalsaTroPortfolioInfo portfolioInfo = TalsaTroService.Instance.GetPortfolio(orderInfo.PortfolioNumber);
            TalsaTroResponse serviceResponse = null;
            if (portfolioInfo != null)
            {
                serviceResponse = TalsaTroService.Instance.GetOrderDetailsOnThisThread(orderInfo);
            }
            TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate { this.PublishOrderDetails(serviceResponse); });
        }

        /// <summary>
        /// Runs on the UI thread. It returns at once if the dialog has no handle or was disposed
        /// while the request ran, for example when it was closed early. If ValidateResponse rejects
        /// the response, the dialog closes with Cancel. Otherwise Result is cast to the details
        /// type and rendered by FillData. Any exception, including one from FillData, is logged.
        /// </summary>
        private void PublishOrderDetails(TalsaTroResponse serviceResponse)
        {
            try
            {
                if (this.IsHandleCreated == false || base.IsDisposed)
                    return;
                //else
                if (TalsaTroService.Instance.ValidateResponse(serviceResponse, this, true) == false)
                {
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    return;
                }
                //else
                TalsaTroOrderDetailsInfo orderDetailsInfo = (TalsaTroOrderDetailsInfo)serviceResponse.Result;
                this.FillData(orderDetailsInfo);
            }
            catch (Exception Ex)
            {
                ServerLogger.Instance.LogError(Ex);
            }
        }
        #endregion

        private void BtnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// Shows the loading panel, then starts GerOrderDetailsOnThisThread asynchronously through
        /// the delegate's BeginInvoke, with no callback and no EndInvoke. Shown fires on first
        /// display, so each dialog makes one request.
        /// </summary>
        private void TalsaTroOrderDetailsDialog_Shown(object sender, EventArgs eventArgs)
        {
            try
            {
                this.tcelsCustomLoadingPanel.ShowLoadingImage();
                var getOrderDetailsOnThisThread = new Action<TalsaTroOrderInfo>(this.GerOrderDetailsOnThisThread);
                getOrderDetailsOnThisThread.BeginInvoke(this.tcelsTalsaTroOrderInfo, null, null);
            }
            catch (Exception Ex)
            {
                ServerLogger.Instance.LogError(Ex);
            }
        }
        /// <summary>
        /// Disposes the components container before the base form's own disposal.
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
        /// Sets the fixed 905×575 client size from which InitDesigner computes its Width- and
        /// Height-based sizes. AutoScaleMode None keeps these pixel values unscaled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(905, 575);
            this.Text = "TalsaTroOrderDetailsDialog";
        }
    }
}
