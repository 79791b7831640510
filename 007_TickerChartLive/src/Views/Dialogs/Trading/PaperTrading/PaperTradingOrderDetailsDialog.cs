/*
 * Shows the details and action history of one paper-trading order in a fixed-size dialog. The
 * constructor builds two grids. One is an eight-row key/value grid whose labels are filled at once
 * and whose values start empty. The other is an actions grid with date and action columns and no
 * rows. When the dialog is first shown, a worker thread requests the order details from
 * PaperTradingService and hands the response to the main form's UI thread, which either closes the
 * dialog with Cancel or fills both grids and grows the actions grid to fit. Two
 * CellDynamicFormatting handlers colour cells at paint time from grid colour settings and from
 * values kept in each cell's AuxValue and AuxValue2.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using EvteRio.Windows.iGridLib.ControlPaint;
using EvteRio.Windows.iGridLib.ScrollBar;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Trading.PaperTrading;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.CustomGridControl;
using TickerChartLive_Properties;
using ObtaRia;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.TextTranslation;

#endregion

namespace TickerChartLive.Views.Dialogs.Trading.PaperTrading
{
    /// <summary>
    /// The dialog is built in code: InitializeComponent only fixes the client size and creates the
    /// components container, and InitDesigner creates, sizes and places every child control from
    /// that size.
    /// </summary>
    public class PaperTradingOrderDetailsDialog : CustomDialogBox
    {
        /// <summary>
        /// Order passed in by the caller; only its ID is read, both for the header label and for
        /// the details request.
        /// </summary>
        private cls_PaperTradingOrderInfo _PaperTradingOrderInfo;
        /// <summary>
        /// Account the details request is made for, kept until the Shown handler starts the
        /// request.
        /// </summary>
        private string _AccountId;
        internal CustomPanel customPanel_Container;
        internal CustomLabel customLabelOrderDetailsName;
        internal CustomGrid customGrid_GridOrderInformation;
        internal CustomLabel customLabelOrderActions;
        internal CustomGrid customGrid_GridOrderActions;
        internal CustomButton customButton_btnOK;
        /// <summary>
        /// Loading overlay docked to fill the container panel; its image is shown when loading
        /// begins and hidden in FillData's finally block.
        /// </summary>
        internal CustomLoadingPanel customLoadingPanel;
        /// <summary>
        /// Underlined copy of the actions grid font, created in InitGridOrderActions and used by
        /// both formatting handlers for cells marked "rejected", so it must exist before the first
        /// paint.
        /// </summary>
        private Font font_Underline;
        private IContainer components = null;

        /// <summary>
        /// Call order matters: InitializeComponent sets the client size that InitDesigner reads
        /// through Width and Height, SetControlsText and UpdateLayout need the controls
        /// InitDesigner creates, and UpdateLayout mirrors the button position InitDesigner gave it.
        /// No data is fetched here; loading waits for the Shown event.
        /// </summary>
        public PaperTradingOrderDetailsDialog(string accountID, cls_PaperTradingOrderInfo orderInfo)
        {

            _AccountId = accountID;
            _PaperTradingOrderInfo = orderInfo;

            AutoScaleMode = AutoScaleMode.None;
            InitializeComponent();
            InitDesigner();

            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;

            SetControlsDirection();
            SetControlsText();
            UpdateLayout();

            InitGridOrderInformation();
            InitGridOrderActions();

            // Replaces the placeholder text InitDesigner put on the header label with the
            // translated prefix followed by the order ID.
            customLabelOrderDetailsName.Text = TcTextTranslation.ArabizingFormText("QuantumTrader.Dialog.Text.OrderNo", 37) + orderInfo.ID;
            // Starting the fetch from Shown lets the loading image appear on the open dialog while
            // the request runs.
            Shown += OnShown;
        }

        /// <summary>
        /// Creates the child controls and stacks them inside the container panel: header label,
        /// information grid, actions label, actions grid, with the OK button below the panel. Each
        /// control's Y is taken from the Bottom of the control above at this moment, so a size
        /// changed here moves the later controls, but a size changed after this method does not.
        /// </summary>
        private void InitDesigner()
        {
            customPanel_Container = new CustomPanel();
            customLabelOrderDetailsName = new CustomLabel();

            customGrid_GridOrderInformation = new CustomGrid();
            customLabelOrderActions = new CustomLabel();
            customGrid_GridOrderActions = new CustomGrid();
            customButton_btnOK = new CustomButton();

            customLoadingPanel = new CustomLoadingPanel();

            // Layout is suspended while the controls are configured and resumed at the end, so the
            // form does not lay out after each property change.
            SuspendLayout();

            this.customLoadingPanel.Location = new System.Drawing.Point(0, 0);
            this.customLoadingPanel.Dock = System.Windows.Forms.DockStyle.Fill;

            this.customLabelOrderDetailsName.AutoSize = false;
            this.customLabelOrderDetailsName.Location = new Point(14, 14);
            this.customLabelOrderDetailsName.Name = "labelOrderDetailsName";
            // Widths are derived from the form width set by InitializeComponent, so changing
            // ClientSize there changes every control's width.
            this.customLabelOrderDetailsName.Size = new Size(Width - 45, 35);
            this.customLabelOrderDetailsName.TabIndex = 26;
            this.customLabelOrderDetailsName.Text = TcTextTranslation.ArabizingFormText("QuantumTrader.Dialog.Text.OrderNo", 37);
            this.customLabelOrderDetailsName.NonResizableFont = true;
            this.customLabelOrderDetailsName.TextAlign = ContentAlignment.MiddleCenter;
            this.customLabelOrderDetailsName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.customLabelOrderDetailsName.LabelForeColor = ObtaRia.Main.CurrentTheme.PaperTrading_OrderDetails_Label_ForeColor;
            this.customLabelOrderDetailsName.FontMapper = Main.CurrentTheme.Header2BoldFont;

            this.customGrid_GridOrderInformation.Location = new Point(Location.X + 15, this.customLabelOrderDetailsName.Bottom + 2);
            this.customGrid_GridOrderInformation.Name = "gridOrderInformation";
            // Height 282 holds the eight 35-pixel rows set in InitGridOrderInformation (8 × 35 =
            // 280) plus 2 pixels; with both scroll bars hidden, every row must fit in this height.
            this.customGrid_GridOrderInformation.Size = new Size(Width - 35, 282);
            this.customGrid_GridOrderInformation.TabIndex = 1;
            this.customGrid_GridOrderInformation.VScrollBar.Visibility = iGScrollBarVisibility.Hide;
            this.customGrid_GridOrderInformation.HScrollBar.Visibility = iGScrollBarVisibility.Hide;
            this.customGrid_GridOrderInformation.BorderColor = customGrid_GridOrderInformation.VerticalGridlinesColor;
            this.customGrid_GridOrderInformation.NonResizableFont = true;
            // Banded row colours and value colours are applied at paint time by
            // Grids_CellDynamicFormatting rather than stored on the cells.
            this.customGrid_GridOrderInformation.CellDynamicFormatting += Grids_CellDynamicFormatting;

            this.customLabelOrderActions.AutoSize = false;
            // The actions label sits 20 pixels below the information grid.
            this.customLabelOrderActions.Location = new Point(14, this.customGrid_GridOrderInformation.Bottom + 20);
            this.customLabelOrderActions.Name = "labelOrderActions";
            this.customLabelOrderActions.Size = new Size(Width - 45, 32);
            this.customLabelOrderActions.TabIndex = 26;
            this.customLabelOrderActions.Text = TcTextTranslation.ArabizingFormText("QuantumTrader.PaperTrading.Text.Information.OrderActions", 39);
            this.customLabelOrderActions.NonResizableFont = true;
            this.customLabelOrderActions.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.customLabelOrderActions.LabelForeColor = ObtaRia.Main.CurrentTheme.PaperTrading_OrderDetails_Label_ForeColor;
            this.customLabelOrderActions.FontMapper = Main.CurrentTheme.Header2BoldFont;

            this.customGrid_GridOrderActions.Location = new Point(Location.X + 15, this.customLabelOrderActions.Bottom + 2);
            this.customGrid_GridOrderActions.Name = "gridOrderActions";
            // Starting height 37 fits only the 35-pixel header row and border;
            // UpdateScreenAccordingToActions adds 33 pixels per action once data arrives.
            this.customGrid_GridOrderActions.Size = new Size(Width - 35, 37);
            this.customGrid_GridOrderActions.TabIndex = 1;
            this.customGrid_GridOrderActions.VScrollBar.Visibility = iGScrollBarVisibility.Hide;
            this.customGrid_GridOrderActions.HScrollBar.Visibility = iGScrollBarVisibility.Hide;

            this.customGrid_GridOrderActions.BorderStyle = iGBorderStyle.Etched;
            this.customGrid_GridOrderActions.BorderColor = customGrid_GridOrderActions.HorizontalGridlinesColor;
            this.customGrid_GridOrderActions.NonResizableFont = true;
            // The actions grid uses its own handler, which applies only the banded colours and the
            // "rejected" style.
            this.customGrid_GridOrderActions.CellDynamicFormatting += GridOrderActionsCellDynamicFormatting;

            this.customPanel_Container.Location = new Point(5, 35);
            // The panel starts at Y 35 and is 90 pixels shorter than the form, leaving room below
            // it for the OK button placed 20 pixels under the panel's bottom.
            this.customPanel_Container.Size = new Size(Width - 10, Height - 90);
            this.customPanel_Container.BackColor = Color.Transparent;
            this.customPanel_Container.Controls.Add(this.customLabelOrderDetailsName);
            this.customPanel_Container.Controls.Add(this.customGrid_GridOrderInformation);

            this.customPanel_Container.Controls.Add(this.customLabelOrderActions);
            this.customPanel_Container.Controls.Add(this.customGrid_GridOrderActions);
            this.customPanel_Container.Controls.Add(this.customLoadingPanel);

            // Centres the button horizontally and puts it 20 pixels below the panel; UpdateLayout
            // mirrors this X for Arabic.
            this.customButton_btnOK.Location = new Point(Location.X + (Width / 2) - (customButton_btnOK.Width / 2), customPanel_Container.Bottom + 20);
            this.customButton_btnOK.Name = "btnOK";
            this.customButton_btnOK.Size = new Size(75, 22);
            this.customButton_btnOK.TabIndex = 25;
            this.customButton_btnOK.NonResizableFont = true;
            this.customButton_btnOK.Click += btnOK_Click;

            Controls.Add(this.customButton_btnOK);
            Controls.Add(this.customPanel_Container);

            // ResumeLayout(false) leaves the pending layout to the explicit PerformLayout call
            // that follows.
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region "Localization methods"
        /// <summary>
        /// Switches the form to right-to-left only when the Arabic flag is set; otherwise the
        /// default direction stays.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!Common.GlobalFlags.IsArabic)
            {
                return;
            }
            RightToLeft = RightToLeft.Yes;
        }

        /// <summary>
        /// Sets the translated title and OK caption; it must run after InitDesigner, which creates
        /// the button.
        /// </summary>
        private void SetControlsText()
        {
            TitleText = TcTextTranslation.ArabizingFormText("QuantumTrader.PaperTrading.Text.Information.OrderDetails", 0);
            customButton_btnOK.Text = TcTextTranslation.ArabizingFormText("QuantumTrader.PaperTrading.Text.OK", 1);
        }

        /// <summary>
        /// For Arabic, mirrors the OK button across the form: new X = Width − button width − old X.
        /// With Width 580, button width 75 and old X 250, the button moves to X 255, leaving the
        /// same 250-pixel gap from the right edge that it had from the left.
        /// </summary>
        private void UpdateLayout()
        {
            if (!Common.GlobalFlags.IsArabic)
            {
                return;
            }
            customButton_btnOK.Location = new Point(Width - customButton_btnOK.Width - customButton_btnOK.Location.X, customButton_btnOK.Location.Y);
        }
        #endregion

        #region "grid information"

        /// <summary>
        /// Turns the information grid into a fixed key/value table with no header, row header,
        /// selection or focus rectangle. It has eight rows whose key cells get translated labels
        /// now; the value cells stay empty until FillData runs.
        /// </summary>
        private void InitGridOrderInformation()
        {
            customGrid_GridOrderInformation.Header.Visible = false;
            customGrid_GridOrderInformation.RowHeader.Visible = false;
            customGrid_GridOrderInformation.BorderStyle = iGBorderStyle.Etched;
            this.customGrid_GridOrderInformation.FollowGlobalSettings = false;
            // Four fixed columns (key, value, key, value) total 112 + 158 + 104 + 158 = 532
            // pixels; DoResize_gridOrderInformation narrows them to 515 when the container shows a
            // vertical scroll bar.
            this.AddColumnToGrid(this.customGrid_GridOrderInformation, "key1", "", 112, false, false);
            this.AddColumnToGrid(this.customGrid_GridOrderInformation, "value1", "", 158, false, false);
            this.AddColumnToGrid(this.customGrid_GridOrderInformation, "key2", "", 104, false, false);
            this.AddColumnToGrid(this.customGrid_GridOrderInformation, "value2", "", 158, false, false);
            customGrid_GridOrderInformation.DefaultRow.Height = 35;

            customGrid_GridOrderInformation.GridLines.Vertical.Width = 1;
            customGrid_GridOrderInformation.GridLines.Horizontal.Width = 1;
            customGrid_GridOrderInformation.GridLines.HorizontalLastRow.Width = 1;
            // Vertical gridlines are 1 pixel wide except after the last column, which gets none.
            customGrid_GridOrderInformation.GridLines.VerticalLastCol.Width = 0;

            customGrid_GridOrderInformation.ScrollBarSettings.Appearance = iGControlPaintAppearance.Office2007;
            customGrid_GridOrderInformation.ScrollBarSettings.BackColor = ObtaRia.Main.CurrentTheme.Grid_Scrollbar_BackColor;
            customGrid_GridOrderInformation.ScrollBarSettings.ForeColor = ObtaRia.Main.CurrentTheme.Grid_scrollbar_ForeColor;
            customGrid_GridOrderInformation.ScrollBarSettings.UseXPStyles = false;

            customGrid_GridOrderInformation.SelectionMode = iGSelectionMode.None;
            this.customGrid_GridOrderInformation.FocusRect = false;

            // The row count is fixed at 8, and the grid height set in InitDesigner depends on it.
            // FillData and Grids_CellDynamicFormatting address cells by row index, so the row
            // layout below is shared by them; for example, row 1 column value1 holds the order
            // side.
            customGrid_GridOrderInformation.Rows.Count = 8;

            customGrid_GridOrderInformation.Rows[0].Cells["key1"].Value = TcTextTranslation.ArabizingFormText("QuantumTrader.PaperTrading.Text.Information.Symbol", 7);
            customGrid_GridOrderInformation.Rows[0].Cells["value1"].Value = "";
            customGrid_GridOrderInformation.Rows[0].Cells["key2"].Value = TcTextTranslation.ArabizingFormText("QuantumTrader.PaperTrading.Text.Information.MarketSymbol", 6);
            customGrid_GridOrderInformation.Rows[0].Cells["value2"].Value = "";
            customGrid_GridOrderInformation.Rows[1].Cells["key1"].Value = TcTextTranslation.ArabizingFormText("general.Side", 62);
            customGrid_GridOrderInformation.Rows[1].Cells["value1"].Value = "";
            customGrid_GridOrderInformation.Rows[1].Cells["key2"].Value = TcTextTranslation.ArabizingFormText("QuantumTrader.PaperTrading.Text.Information.OrderStatus", 65);
            customGrid_GridOrderInformation.Rows[1].Cells["value2"].Value = "";
            customGrid_GridOrderInformation.Rows[2].Cells["key1"].Value = TcTextTranslation.ArabizingFormText("QuantumTrader.PaperTrading.Text.Information.OrderType", 87);
            customGrid_GridOrderInformation.Rows[2].Cells["value1"].Value = "";
            customGrid_GridOrderInformation.Rows[2].Cells["key2"].Value = TcTextTranslation.ArabizingFormText("QuantumTrader.PaperTrading.Text.Information.Commission", 88);
            customGrid_GridOrderInformation.Rows[2].Cells["value2"].Value = "";
            customGrid_GridOrderInformation.Rows[3].Cells["key1"].Value = TcTextTranslation.ArabizingFormText("quantumtrader.information.text.amount", 73);
            customGrid_GridOrderInformation.Rows[3].Cells["value1"].Value = "";
            customGrid_GridOrderInformation.Rows[3].Cells["key2"].Value = TcTextTranslation.ArabizingFormText("QuantumTrader.PaperTrading.Text.Information.Price", 74);
            customGrid_GridOrderInformation.Rows[3].Cells["value2"].Value = "";
            customGrid_GridOrderInformation.Rows[4].Cells["key1"].Value = TcTextTranslation.ArabizingFormText("QuantumTrader.PaperTrading.Text.Information.TotalCommission", 63);
            customGrid_GridOrderInformation.Rows[4].Cells["value1"].Value = "";
            customGrid_GridOrderInformation.Rows[4].Cells["key2"].Value = TcTextTranslation.ArabizingFormText("QuantumTrader.PaperTrading.Text.Information.TotalValue", 84);
            customGrid_GridOrderInformation.Rows[4].Cells["value2"].Value = "";
            customGrid_GridOrderInformation.Rows[5].Cells["key1"].Value = TcTextTranslation.ArabizingFormText("QuantumTrader.PaperTrading.Text.Information.StopPrice", 83);
            customGrid_GridOrderInformation.Rows[5].Cells["value1"].Value = "";
            customGrid_GridOrderInformation.Rows[5].Cells["key2"].Value = TcTextTranslation.ArabizingFormText("QuantumTrader.PaperTrading.Text.Information.TakeProfit", 86);
            customGrid_GridOrderInformation.Rows[5].Cells["value2"].Value = "";
            customGrid_GridOrderInformation.Rows[6].Cells["key1"].Value = TcTextTranslation.ArabizingFormText("QuantumTrader.PaperTrading.Text.Information.PlacedDate", 64);
            customGrid_GridOrderInformation.Rows[6].Cells["value1"].Value = "";
            customGrid_GridOrderInformation.Rows[6].Cells["key2"].Value = TcTextTranslation.ArabizingFormText("QuantumTrader.PaperTrading.Text.Information.OrderExpiry", 68);
            customGrid_GridOrderInformation.Rows[6].Cells["value2"].Value = "";
            customGrid_GridOrderInformation.Rows[7].Cells["key1"].Value = TcTextTranslation.ArabizingFormText("QuantumTrader.PaperTrading.Text.Information.ExecutionPrice", 82);
            customGrid_GridOrderInformation.Rows[7].Cells["value1"].Value = "";
            customGrid_GridOrderInformation.Rows[7].Cells["key2"].Value = TcTextTranslation.ArabizingFormText("QuantumTrader.PaperTrading.Text.Information.SubmitDate", 67);
            customGrid_GridOrderInformation.Rows[7].Cells["value2"].Value = "";


            // Gridline and selection colours are read here from the application-wide grid colour
            // settings.
            customGrid_GridOrderInformation.ShowVerticalGridlines = true;
            customGrid_GridOrderInformation.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            customGrid_GridOrderInformation.ShowHorizontalGridlines = true;
            customGrid_GridOrderInformation.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            customGrid_GridOrderInformation.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            customGrid_GridOrderInformation.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            customGrid_GridOrderInformation.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            customGrid_GridOrderInformation.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
        }

        /// <summary>
        /// Adds a column through the grid's AddDefaultColumn and then overrides its style: text
        /// cells, right-aligned, no trimming, not selectable, and no resizing, moving or sorting.
        /// isNuermic and isSortable are only forwarded to AddDefaultColumn; SortType is set to None
        /// afterwards whatever isSortable was. The column is returned so callers can change its
        /// alignment.
        /// </summary>
        private iGCol AddColumnToGrid(CustomGrid grid, string colKey, string colText, int colWidth, bool isNuermic, bool isSortable = true)
        {
            var newCol = grid.AddDefaultColumn(colKey, colText, colWidth, isNuermic, isSortable, false);
            newCol.CellStyle.Type = iGCellType.Text;
            newCol.SortType = iGSortType.None;
            newCol.CellStyle.ReadOnly = iGBool.False;
            newCol.CellStyle.Selectable = iGBool.False;
            newCol.CellStyle.TextAlign = iGContentAlignment.MiddleRight;
            newCol.CellStyle.TextTrimming = iGStringTrimming.None;
            newCol.CellStyle.Enabled = iGBool.True;
            newCol.AllowSizing = false;
            newCol.AllowMoving = false;
            newCol.SortType = iGSortType.None;

            return newCol;
        }

        #endregion

        #region "grid actions"

        /// <summary>
        /// Sets up the actions grid as a two-column table with a visible header, no row header and
        /// no selection. It starts with no rows; FillData inserts one row per order action.
        /// </summary>
        private void InitGridOrderActions()
        {
            customGrid_GridOrderActions.RowHeader.Visible = false;
            this.customGrid_GridOrderActions.FollowGlobalSettings = false;
            this.customGrid_GridOrderActions.FocusRect = false;
            this.customGrid_GridOrderActions.Header.AllowPress = false;

            customGrid_GridOrderActions.GridLines.Vertical.Width = 1;
            customGrid_GridOrderActions.GridLines.Horizontal.Width = 1;
            customGrid_GridOrderActions.GridLines.HorizontalLastRow.Width = 1;
            customGrid_GridOrderActions.GridLines.VerticalLastCol.Width = 0;

            customGrid_GridOrderActions.ScrollBarSettings.Appearance = iGControlPaintAppearance.Office2007;
            customGrid_GridOrderActions.ScrollBarSettings.BackColor = ObtaRia.Main.CurrentTheme.Grid_Scrollbar_BackColor;
            customGrid_GridOrderActions.ScrollBarSettings.ForeColor = ObtaRia.Main.CurrentTheme.Grid_scrollbar_ForeColor;
            customGrid_GridOrderActions.ScrollBarSettings.UseXPStyles = false;

            customGrid_GridOrderActions.SelectionMode = iGSelectionMode.None;
            // The date column is 160 pixels wide and left-aligned in both header and cells,
            // overriding the right alignment AddColumnToGrid applies.
            iGCol newCol = this.AddColumnToGrid(customGrid_GridOrderActions, "date", TcTextTranslation.ArabizingFormText("quantumtrader.information.text.date", 75), 160, false, false);
            newCol.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            newCol.ColHdrStyle.TextAlign = iGContentAlignment.MiddleLeft;

            // The action column is 373 pixels wide, making 533 in total; DoResize_gridOrderActions
            // cuts it to 355 when a vertical scroll bar appears.
            iGCol newCol2 = this.AddColumnToGrid(customGrid_GridOrderActions, "action", TcTextTranslation.ArabizingFormText("QuantumTrader.Dialog.Text.MarketTrans.Action", 76), 373, false, false);
            newCol2.ColHdrStyle.TextAlign = iGContentAlignment.MiddleRight;

            // The 35-pixel header plus border matches the 37-pixel starting grid height set in
            // InitDesigner.
            customGrid_GridOrderActions.Header.Rows[0].Height = 35;
            customGrid_GridOrderActions.Header_ForeColor = ObtaRia.Main.CurrentTheme.PaperTrading_OrderDetails_Label_ForeColor;

            // Row height 33 is the same per-row amount UpdateScreenAccordingToActions adds to the
            // grid height, so the two must change together.
            customGrid_GridOrderActions.DefaultRow.Height = 33;
            // Built from the grid's font at this point, so the underlined variant keeps that
            // font's family and size.
            this.font_Underline = new Font(this.customGrid_GridOrderActions.Font, FontStyle.Underline);

            customGrid_GridOrderActions.ShowVerticalGridlines = true;
            customGrid_GridOrderActions.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            customGrid_GridOrderActions.ShowHorizontalGridlines = true;
            customGrid_GridOrderActions.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            customGrid_GridOrderActions.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            customGrid_GridOrderActions.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            customGrid_GridOrderActions.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            customGrid_GridOrderActions.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
        }
        #endregion

        /// <summary>
        /// Paint-time formatter for the information grid. Every cell first gets banded colours; a
        /// cell whose AuxValue2 is "rejected" then gets the underlined font and rejected colour and
        /// nothing more. Otherwise, a value1 cell can be recoloured from its AuxValue.
        /// </summary>
        private void Grids_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            // A new colour object is built on each paint call, so the current grid colour settings
            // are read every time a cell is drawn.
            var gColors = new clsMarketWatchColumnColor(
                ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1,
                ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
                ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2,
                ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor
            );
            // Even row indexes take Odd_BackColor with Even_ForeColor, odd ones the reverse. Row 3
            // gives 3 % 2 = 1 and takes Even_BackColor; row 2 gives 0 and takes Odd_BackColor.
            e.BackColor = e.RowIndex % 2 != 1 ? gColors.Odd_BackColor : gColors.Even_BackColor;
            e.ForeColor = e.RowIndex % 2 != 1 ? gColors.Even_ForeColor : gColors.Odd_ForeColor;

            iGCell cell = ((iGrid)sender).Cells[e.RowIndex, e.ColIndex];
            // A "rejected" marker in AuxValue2 overrides all other colouring for the cell, because
            // the handler returns before reaching the AuxValue checks.
            if (!string.IsNullOrEmpty(ConversionUtils.ToString(cell.AuxValue2)))
            {
                if (ConversionUtils.ToString(cell.AuxValue2) == "rejected")
                {
                    e.Font = this.font_Underline;
                    e.ForeColor = Main.CurrentTheme.PaperTrading_OrderDetails_Rejected_ForeColor;
                    return;
                }
            }

            if (cell.ColKey == "value1")
            {
                if (cell.AuxValue != null)
                {
                    if (e.RowIndex == 4)
                    {
                        e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
                    }
                }
                if (cell.AuxValue != null)
                {
                    if (e.RowIndex == 6)
                    {
                        e.ForeColor = Main.CurrentTheme.Blue_Color;
                    }
                }
                // In FillData only row 1's value1 cell receives a PaperTradingOrderSide. BUY
                // paints in the price-up colour and any other side in the price-down colour. The
                // exact type check keeps an AuxValue of any other type from being cast.
                if (cell.AuxValue != null && cell.AuxValue.GetType() == typeof(PaperTradingOrderSide))
                {
                    var orderSide = (PaperTradingOrderSide)cell.AuxValue;
                    if (orderSide == PaperTradingOrderSide.BUY)
                    {
                        e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
                        return;
                    }
                    e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceDownColor;
                    return;
                }
            }
            else if (cell.ColKey == "value2" && cell.AuxValue != null && e.RowIndex == 4)
            {
                e.ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.PriceUpColor;
            }
        }
        /// <summary>
        /// Paint-time formatter for the actions grid. It applies the same banded colours as the
        /// information grid, plus the underlined rejected style when a cell's AuxValue2 is
        /// "rejected"; it does no value-based colouring.
        /// </summary>
        private void GridOrderActionsCellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            var gColors = new clsMarketWatchColumnColor(
                ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1,
                ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
                ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2,
                ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor
            );
            e.BackColor = e.RowIndex % 2 != 1 ? gColors.Odd_BackColor : gColors.Even_BackColor;
            e.ForeColor = e.RowIndex % 2 != 1 ? gColors.Even_ForeColor : gColors.Odd_ForeColor;

            iGCell cell = ((iGrid)sender).Cells[e.RowIndex, e.ColIndex];
            if (!string.IsNullOrEmpty(ConversionUtils.ToString(cell.AuxValue2)))
            {
                if (ConversionUtils.ToString(cell.AuxValue2) == "rejected")
                {
                    e.Font = this.font_Underline;
                    e.ForeColor = Main.CurrentTheme.PaperTrading_OrderDetails_Rejected_ForeColor;
                }
            }
        }

        /// <summary>
        /// Shows the loading image on the UI thread, then starts GetOrderDetails through the
        /// delegate's BeginInvoke, so the dialog stays responsive while the service call runs.
        /// </summary>
        private void OnShown(object sender, EventArgs eventArgs)
        {
            customLoadingPanel.ShowLoadingImage();
            var getOrderDetailsDelegate = new GetOrderDetailsDelegate(GetOrderDetails);
            // The call runs on a thread-pool thread with no completion callback; its result
            // returns only through PublishOrderDetails.
            getOrderDetailsDelegate.BeginInvoke(_AccountId, _PaperTradingOrderInfo, null, null);
        }

        /// <summary>
        /// Delegate type used only to run GetOrderDetails asynchronously.
        /// </summary>
        private delegate void GetOrderDetailsDelegate(string accountId, cls_PaperTradingOrderInfo orderInfo);
        /// <summary>
        /// Runs off the UI thread and makes the blocking service request. It must not touch
        /// controls, so it passes the response to PublishOrderDetails through the main form's
        /// BeginInvoke, which queues the call on that form's UI thread.
        /// </summary>
        private void GetOrderDetails(string accountId, cls_PaperTradingOrderInfo orderInfo)
        {
            var response = PaperTradingService.Instance.GetOrderDetails(accountId, orderInfo.ID);

            var publishOrderDetailsDelegate = new PublishOrderDetailsDelegate(PublishOrderDetails);
            TickerChartLive.Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm.BeginInvoke(publishOrderDetailsDelegate, response);
        }


        private delegate void PublishOrderDetailsDelegate(PaperTradingResponse response);
        /// <summary>
        /// Runs on the main form's thread. A failed response closes the dialog with
        /// DialogResult.Cancel without filling anything; a successful one is passed on to FillData.
        /// </summary>
        private void PublishOrderDetails(PaperTradingResponse response)
        {
            if (!response.IsSuccess)
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }

            // The cast assumes Result holds order details whenever IsSuccess is true; a null
            // Result passes the cast, and FillData then fills nothing but still hides the loading
            // image.
            var orderDetailsInfo = (cls_PaperTradingOrderDetailsInfo)response.Result;

            FillData(orderDetailsInfo);
        }

        /// <summary>
        /// Writes the details into the value cells by fixed row and column, inserts one action row
        /// per entry, then resizes the actions grid. Missing nullable values (stop price, take
        /// profit, expiry, execution price, submit date) show as "-". The finally block hides the
        /// loading image even when the details are null or filling throws.
        /// </summary>
        private void FillData(cls_PaperTradingOrderDetailsInfo orderDetailsInfo)
        {
            try
            {

                if (orderDetailsInfo != null)
                {
                    // Both formats use day/month/year with a 12-hour time and AM/PM marker;
                    // English puts the date first, Arabic puts the time first.
                    string outFormat = "dd/MM/yyyy h:mm:ss tt";
                    if (Common.GlobalFlags.IsArabic)
                    {
                        outFormat = "h:mm:ss tt dd/MM/yyyy";
                    }

                    customGrid_GridOrderInformation.Rows[0].Cells["value1"].Value = MarketsInfoService.Instance.GetCompanyName(orderDetailsInfo.FullSymbol);
                    customGrid_GridOrderInformation.Rows[0].Cells["value2"].Value = MarketsInfoService.Instance.GetMarketShortName(orderDetailsInfo.MarketAbrv);
                    customGrid_GridOrderInformation.Rows[1].Cells["value1"].Value = PaperTradingService.TranslatePaperTradingOrderSide(orderDetailsInfo.OrderSide);
                    // The raw side is kept in AuxValue so Grids_CellDynamicFormatting can colour
                    // this cell by side; the visible Value is the translated text.
                    customGrid_GridOrderInformation.Rows[1].Cells["value1"].AuxValue = orderDetailsInfo.OrderSide;
                    customGrid_GridOrderInformation.Rows[1].Cells["value2"].Value = PaperTradingService.TranslatePaperTradingOrderStatus(orderDetailsInfo.OrderStatus);
                    customGrid_GridOrderInformation.Rows[2].Cells["value1"].Value = PaperTradingService.TranslatePaperTradingOrderType(orderDetailsInfo.OrderType);
                    // The raw order type is kept in AuxValue the same way.
                    customGrid_GridOrderInformation.Rows[2].Cells["value1"].AuxValue = orderDetailsInfo.OrderType;
                    customGrid_GridOrderInformation.Rows[2].Cells["value2"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(orderDetailsInfo.FullSymbol, orderDetailsInfo.Commission, "0");
                    // Quantity uses a grouping pattern; the price and money values below go
                    // through the market-aware formatter with the symbol and pattern given.
                    customGrid_GridOrderInformation.Rows[3].Cells["value1"].Value = Common.ConversionUtils.ToString(orderDetailsInfo.OriginalQuantity, "0,0");
                    customGrid_GridOrderInformation.Rows[3].Cells["value2"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(orderDetailsInfo.FullSymbol, (double)orderDetailsInfo.Price, "0.00");
                    customGrid_GridOrderInformation.Rows[4].Cells["value1"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(orderDetailsInfo.FullSymbol, (double)orderDetailsInfo.TotalCommission, "#.###");
                    customGrid_GridOrderInformation.Rows[4].Cells["value2"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(orderDetailsInfo.FullSymbol, (double)orderDetailsInfo.TotalValue, "#.###");
                    customGrid_GridOrderInformation.Rows[5].Cells["value1"].Value = orderDetailsInfo.StopPrice.HasValue ? FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(orderDetailsInfo.FullSymbol, orderDetailsInfo.StopPrice.Value, "0.00") : "-";
                    // Nullable prices are also kept in AuxValue; a missing value is stored as
                    // null.
                    customGrid_GridOrderInformation.Rows[5].Cells["value1"].AuxValue = orderDetailsInfo.StopPrice;
                    customGrid_GridOrderInformation.Rows[5].Cells["value2"].Value = orderDetailsInfo.TakeProfit.HasValue ? FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(orderDetailsInfo.FullSymbol, orderDetailsInfo.TakeProfit.Value, "0.00") : "-";
                    customGrid_GridOrderInformation.Rows[5].Cells["value2"].AuxValue = orderDetailsInfo.TakeProfit;
                    customGrid_GridOrderInformation.Rows[6].Cells["value1"].Value = Common.ConversionUtils.ToString(orderDetailsInfo.PlacedDate, outFormat);
                    // Expiry shows only the date part. For the English format "dd/MM/yyyy h:mm:ss
                    // tt", index 0 is "dd/MM/yyyy". For the Arabic format "h:mm:ss tt dd/MM/yyyy",
                    // index 2 is "dd/MM/yyyy".
                    string[] dateArr = outFormat.Split(' ');
                    if (Common.GlobalFlags.IsArabic == false)
                        customGrid_GridOrderInformation.Rows[6].Cells["value2"].Value = orderDetailsInfo.OrderExpiry.HasValue ? Common.ConversionUtils.ToString(orderDetailsInfo.OrderExpiry.Value, dateArr[0]) : "-";
                    else
                        customGrid_GridOrderInformation.Rows[6].Cells["value2"].Value = orderDetailsInfo.OrderExpiry.HasValue ? Common.ConversionUtils.ToString(orderDetailsInfo.OrderExpiry.Value, dateArr[2]) : "-";
                    customGrid_GridOrderInformation.Rows[7].Cells["value1"].Value = orderDetailsInfo.ExecutionPrice.HasValue ? FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(orderDetailsInfo.FullSymbol, orderDetailsInfo.ExecutionPrice.Value, "0.00") : "-";
                    customGrid_GridOrderInformation.Rows[7].Cells["value1"].AuxValue = orderDetailsInfo.ExecutionPrice;
                    customGrid_GridOrderInformation.Rows[7].Cells["value2"].Value = orderDetailsInfo.SubmitDate.HasValue ? Common.ConversionUtils.ToString(orderDetailsInfo.SubmitDate.Value, outFormat) : "-";
                    // Each action is inserted at index 0, so the grid lists actions in reverse
                    // enumeration order: values enumerated as A, B, C appear top to bottom as C,
                    // B, A.
                    foreach (cls_PaperTradingOrderActionInfo orderAction in orderDetailsInfo.OrderActions.Values)
                    {
                        iGRow newRow = customGrid_GridOrderActions.Rows.Insert(0);

                        newRow.Cells["date"].Value = Common.ConversionUtils.ToString(orderAction.Date, outFormat);
                        newRow.Cells["action"].Value = PaperTradingService.TranslatePaperTradingActionTypeDescription(orderAction.ActionType);
                    }
                    // Resizing runs after the rows exist and only inside the null check, so null
                    // details cause no resize.
                    UpdateScreenAccordingToActions(orderDetailsInfo);
                }
            }
            finally
            {
                customLoadingPanel.HideLoadingImage();
            }
        }

        /// <summary>
        /// Grows the actions grid so every action row shows without grid scrolling. If the
        /// container panel then shows a vertical scroll bar, both grids are narrowed by its width
        /// and their columns set to fixed narrower widths. Drawing is suspended for the duration
        /// and resumed in finally, even on error.
        /// </summary>
        private void UpdateScreenAccordingToActions(cls_PaperTradingOrderDetailsInfo orderDetailsInfo)
        {
            try
            {
                Common.DrawingUtils.beginUpdate(this);
                // Adds 33 pixels per action to the current height; with 3 actions the height goes
                // from 37 to 37 + 3 × 33 = 136.
                customGrid_GridOrderActions.Size = new Size(customGrid_GridOrderActions.Width, customGrid_GridOrderActions.Height + 33 * orderDetailsInfo.OrderActions.Count);

                // Checked after the height change, since the taller actions grid can push the
                // panel's content past its visible height.
                if (this.customPanel_Container.VerticalScroll.Visible)
                {
                    // Both grids lose the scroll bar's width so they fit beside it, and the column
                    // widths are then reset to total 515 in each grid.
                    customGrid_GridOrderInformation.Size = new Size(customGrid_GridOrderInformation.Width - this.customPanel_Container.VerticalScroll.Width, customGrid_GridOrderInformation.Height);
                    customGrid_GridOrderActions.Size = new Size(customGrid_GridOrderActions.Width - this.customPanel_Container.VerticalScroll.Width, customGrid_GridOrderActions.Height);

                    DoResize_gridOrderInformation();
                    DoResize_gridOrderActions();
                }
            }
            finally
            {
                Common.DrawingUtils.endUpdate(this);
            }
        }

        /// <summary>
        /// Column widths 112 + 150 + 103 + 150 = 515 pixels, 17 fewer than the 532 set at creation.
        /// </summary>
        private void DoResize_gridOrderInformation()
        {
            this.customGrid_GridOrderInformation.Cols[0].Width = 112;
            this.customGrid_GridOrderInformation.Cols[1].Width = 150;
            this.customGrid_GridOrderInformation.Cols[2].Width = 103;
            this.customGrid_GridOrderInformation.Cols[3].Width = 150;
        }

        /// <summary>
        /// Column widths 160 + 355 = 515 pixels; the action column gives up 18 of its 373.
        /// </summary>
        private void DoResize_gridOrderActions()
        {
            this.customGrid_GridOrderActions.Cols[0].Width = 160;
            this.customGrid_GridOrderActions.Cols[1].Width = 355;
        }

        /// <summary>
        /// Closes with DialogResult.OK; a failed load closes with Cancel instead, so callers can
        /// tell the two apart.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Disposes the designer components container, then lets the base form dispose its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "PaperTradingOrderDetailsDialog";
            this.ClientSize = new System.Drawing.Size(570, 551);
        }

        #endregion
    }
}
