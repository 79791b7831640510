/*
 * Shows one trading order in a dialog with three grids: the order's own fields, an execution
 * summary, and one row per execution. The constructor builds the controls and fills the label
 * cells of the first two grids, but loads no data. When the dialog is shown, a loading panel
 * appears and a delegate fetches the order details on a background thread. The result is
 * marshalled back to the UI thread, where PublishOrderDetails either closes the dialog with Cancel
 * or stores the executions. FillData then writes values, adds trade rows, resizes the grids and
 * hides the loading panel. currentOrderInfo is set once in the constructor; orderExecutions stays
 * null until a valid response arrives.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using EvteRio.Windows.iGridLib.ControlPaint;
using EvteRio.Windows.iGridLib.ScrollBar;
using Common;
using Common.Market;
using Common.ServerLogger;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.CustomGridControl;
using TickerChartLive;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Trading.LorriLix;
using TickerChartLive.Loaders.Trading.LorriLix;
using TickerChartLive.Services.Markets;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Views.Dialogs.Trading.LorriLix
{
    /// <summary>
    /// Dialog that lays out its own controls in code and reads its colours from Main.CurrentTheme
    /// and from ApplicationStateService grid colours.
    /// </summary>
    public class LorriLixOrderDetailsDialog : CustomDialogBox
    {
        #region Members
        /// <summary>
        /// The order passed to the constructor. SetControlsText, FillData and the Shown handler
        /// read it, so it must not be null.
        /// </summary>
        private LorriLixOrderInfo currentOrderInfo;
        /// <summary>
        /// Null until PublishOrderDetails casts the service result into it. FillData and
        /// UpdateScreenAccordingToActions enumerate and count it, so they run only after that
        /// assignment.
        /// </summary>
        private List<LorriLixOrderExecutionInfo> orderExecutions;
        /// <summary>
        /// Label text that GridOrderDetails_CustomDrawCellForeground paints in the left sixth of
        /// row 4 of the order grid.
        /// </summary>
        private string rowTextLabel;
        // data grid fon and back color for index column
        private Font cellFont = Main.CurrentTheme.NormalFont.NonResizableFont;
        /// <summary>
        /// These theme values are read once, when the dialog is constructed. A theme change made
        /// while the dialog is open does not reach the custom-drawn row.
        /// </summary>
        private Color cellBackColor = Main.CurrentTheme.Grid_DefaultColumnBackColor1;
        private Color cellForeColor = Main.CurrentTheme.Grid_DefaultColumnFontColor;
        /// <summary>
        /// Pen colour for the separator line drawn between the label part and the text part of the
        /// custom-drawn row.
        /// </summary>
        private Color verticalLineColor = Main.CurrentTheme.Grid_Gridlines_Vertical_Color;
        #endregion Members

        #region Contrustor
        /// <summary>
        /// Setup order matters here. The order info is stored before SetControlsText reads its
        /// OrderClordId. InitializeComponent sets the client size before InitDesigner derives every
        /// size from Width and Height. UpdateLayout runs after the OK button has been placed. The
        /// grids are built after their controls exist. Data loading is deferred to the Shown event.
        /// </summary>
        public LorriLixOrderDetailsDialog(LorriLixOrderInfo orderInfo)
            : base()
        {
            // The label is prepared before the grids are built, so the custom-draw handler always
            // has text to paint.
            rowTextLabel = TextUtils.ArabizingFormText("ŘŻŘ«Ř± Ř§ŮŮŘ·", 17);
            currentOrderInfo = orderInfo;
            // InitializeComponent must run before InitDesigner. It fixes the 905 by 610 client
            // size, and InitDesigner computes control widths such as Width - 45 from that.
            InitializeComponent();
            InitDesigner();
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;

            // Needs currentOrderInfo, assigned two lines earlier, and the controls created by
            // InitDesigner.
            SetControlsText();
            // Mirrors the OK button position for Arabic, so it must follow InitDesigner's
            // placement of the button.
            UpdateLayout();

            InitGridOrderDetails();
            InitGriExecutedOrderSummary();
            InitGridTradeDetails();

            // The fetch starts only once the dialog is visible, so the loading image can be seen
            // while the background call runs.
            this.Shown += LorriLixOrderDetailsDialog_Shown;
        }
        #endregion Constructor

        #region Designer Methods
        private CustomPanel pnlContainer;
        private CustomLabel lblOrderDetails;
        private CustomGrid gridOrderDetails;
        private CustomLabel lblExecutionSummary;
        private CustomGrid gridExecutionSummary;
        private CustomLabel lblTradeDetails;
        private CustomGrid gridTradeDetails;
        private CustomButton btnOK;
        private CustomLoadingPanel loadingPanel;
        /// <summary>
        /// Creates and stacks the controls vertically. Each label is 35 pixels high, each grid
        /// starts 2 pixels below its label, and each next label starts 20 pixels below the previous
        /// grid. Traced through: the order label spans 14 to 49 and its grid 51 to 228. The summary
        /// label spans 248 to 283 and its grid 285 to 357. The trade label spans 377 to 412 and its
        /// grid 414 to 521.
        /// </summary>
        private void InitDesigner()
        {
            pnlContainer = new CustomPanel();
            lblOrderDetails = new CustomLabel();
            gridOrderDetails = new CustomGrid();
            // The order and summary grids stripe their colours by column, while the trade grid
            // uses a separate handler that stripes by row.
            gridOrderDetails.CellDynamicFormatting += Grids_CellDynamicFormatting;
            lblExecutionSummary = new CustomLabel();
            gridExecutionSummary = new CustomGrid();
            gridExecutionSummary.CellDynamicFormatting += Grids_CellDynamicFormatting;
            lblTradeDetails = new CustomLabel();
            gridTradeDetails = new CustomGrid();
            gridTradeDetails.CellDynamicFormatting += GridTradeDetails_CellDynamicFormatting;
            btnOK = new CustomButton();
            loadingPanel = new CustomLoadingPanel();

            // Paired with ResumeLayout(false) and PerformLayout at the end, so the many position
            // and size changes lay out once.
            this.SuspendLayout();

            #region Loading panel
            // Fills the whole container panel. It is added to the panel first, which puts it on
            // top of the labels and grids in the z-order.
            loadingPanel.Dock = DockStyle.Fill;
            #endregion Loading panel

            #region Order details
            lblOrderDetails.AutoSize = false;
            lblOrderDetails.Location = new Point(14, 14);
            // Every label and grid gets the same Width - 45 width, so columns and headings line up
            // until UpdateScreenAccordingToActions narrows them.
            lblOrderDetails.Size = new Size(Width - 45, 35);
            lblOrderDetails.TabIndex = 26;
            lblOrderDetails.NonResizableFont = true;
            lblOrderDetails.TextAlign = ContentAlignment.MiddleCenter;
            lblOrderDetails.LabelForeColor = Main.CurrentTheme.LorriLix_OrderDetails_Label_ForeColor;
            lblOrderDetails.FontMapper = Main.CurrentTheme.Header2BoldFont;

            gridOrderDetails.Location = new Point(15, lblOrderDetails.Bottom + 2);
            gridOrderDetails.Size = new Size(Width - 45, 177);
            // Scrollbars are hidden and heights are fixed, so every row must fit the grid.
            // UpdateScreenAccordingToActions grows the trade grid when there are more executions.
            gridOrderDetails.VScrollBar.Visibility = iGScrollBarVisibility.Hide;
            gridOrderDetails.HScrollBar.Visibility = iGScrollBarVisibility.Hide;
            // Copies the gridline colour as it is at this point. The later Init methods assign
            // HorizontalGridlinesColor from application properties, and that assignment does not
            // update this border colour.
            gridOrderDetails.BorderColor = gridOrderDetails.HorizontalGridlinesColor;
            gridOrderDetails.NonResizableFont = true;
            // Used only for cells whose style asks for foreground custom drawing, which
            // InitGridOrderDetails sets on row 4's text cell.
            gridOrderDetails.CustomDrawCellForeground += GridOrderDetails_CustomDrawCellForeground;
            #endregion Order details

            #region Execution Summary
            lblExecutionSummary.AutoSize = false;
            // Positioned from gridOrderDetails.Bottom, so changing the order grid's height moves
            // everything below it.
            lblExecutionSummary.Location = new Point(14, gridOrderDetails.Bottom + 20);
            lblExecutionSummary.Size = new Size(Width - 45, 35);
            lblExecutionSummary.NonResizableFont = true;
            lblExecutionSummary.TextAlign = ContentAlignment.MiddleCenter;
            lblExecutionSummary.LabelForeColor = Main.CurrentTheme.LorriLix_OrderDetails_Label_ForeColor;
            lblExecutionSummary.FontMapper = Main.CurrentTheme.Header2BoldFont;

            gridExecutionSummary.Location = new Point(15, lblExecutionSummary.Bottom + 2);
            gridExecutionSummary.Size = new Size(Width - 45, 72);
            gridExecutionSummary.VScrollBar.Visibility = iGScrollBarVisibility.Hide;
            gridExecutionSummary.HScrollBar.Visibility = iGScrollBarVisibility.Hide;
            gridExecutionSummary.BorderColor = gridExecutionSummary.HorizontalGridlinesColor;
            gridExecutionSummary.NonResizableFont = true;
            #endregion Execution Summary

            #region Trade Details
            lblTradeDetails.AutoSize = false;
            lblTradeDetails.Location = new Point(14, gridExecutionSummary.Bottom + 20);
            lblTradeDetails.Size = new Size(Width - 45, 35);
            lblTradeDetails.NonResizableFont = true;
            lblTradeDetails.TextAlign = ContentAlignment.MiddleCenter;
            lblTradeDetails.LabelForeColor = Main.CurrentTheme.LorriLix_OrderDetails_Label_ForeColor;
            lblTradeDetails.FontMapper = Main.CurrentTheme.Header2BoldFont;

            gridTradeDetails.Location = new Point(15, lblTradeDetails.Bottom + 2);
            // A height of 107 fits the 35-pixel header plus two 35-pixel rows, with 2 pixels to
            // spare. More than two executions trigger the growth in
            // UpdateScreenAccordingToActions.
            gridTradeDetails.Size = new Size(Width - 45, 107);
            gridTradeDetails.VScrollBar.Visibility = iGScrollBarVisibility.Hide;
            gridTradeDetails.HScrollBar.Visibility = iGScrollBarVisibility.Hide;
            gridTradeDetails.BorderStyle = iGBorderStyle.FixedSingle;
            gridTradeDetails.BorderColor = gridTradeDetails.HorizontalGridlinesColor;
            gridTradeDetails.NonResizableFont = true;
            #endregion Trade Details

            #region other vars/controls
            // Starts 31 pixels down and is 78 pixels shorter than the form, leaving room below it
            // for the OK button.
            pnlContainer.Location = new Point(1, 31);
            pnlContainer.BackColor = Color.Transparent;
            pnlContainer.Size = new Size(Width - 2, Height - 78);
            pnlContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            // The X position uses btnOK.Width as it is before the 75 by 22 size on the next line
            // is assigned. Moving these two lines changes where the button ends up.
            btnOK.Location = new Point(Width - btnOK.Width - 15, pnlContainer.Bottom + 15);
            btnOK.Size = new Size(75, 22);
            btnOK.NonResizableFont = true;
            btnOK.Click += BtnOK_Click;
            #endregion other vars/controls

            #region Add Controls
            pnlContainer.Controls.Add(loadingPanel);
            pnlContainer.Controls.Add(lblOrderDetails);
            pnlContainer.Controls.Add(gridOrderDetails);
            pnlContainer.Controls.Add(lblExecutionSummary);
            pnlContainer.Controls.Add(gridExecutionSummary);
            pnlContainer.Controls.Add(lblTradeDetails);
            pnlContainer.Controls.Add(gridTradeDetails);

            // The OK button is added to the form rather than the panel, so it sits outside the
            // panel and is positioned relative to the panel's bottom.
            Controls.Add(pnlContainer);
            Controls.Add(btnOK);
            #endregion Add Controls
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Designer Methods

        #region Methods
        /// <summary>
        /// Sets the dialog title, the button text and the three section headings. The order-details
        /// heading appends currentOrderInfo.OrderClordId after the translated prefix.
        /// </summary>
        private void SetControlsText()
        {
            TitleText = TextUtils.ArabizingFormText("ŘȘÙŘ§ŘŠŮ Ř§ŮŘ·ŮŘš", 0);
            btnOK.Text = TextUtils.ArabizingFormText("Ř§ŘșÙŘ§Ů", 1);
            lblOrderDetails.Text = TextUtils.ArabizingFormText("Ř±ŮŮ Ř§ŮŘ·ŮŘš : ", 2) + currentOrderInfo.OrderClordId;
            lblExecutionSummary.Text = TextUtils.ArabizingFormText("Ů„ŘźŘ” Ř§ŮŘȘŮŮŘ°", 3);
            lblTradeDetails.Text = TextUtils.ArabizingFormText("ŘȘŮŘ§ŘŠŮ Ř§ŮŘȘŮŘ§ŘŠŮ", 4);
        }

        /// <summary>
        /// Does nothing for non-Arabic. For Arabic it switches the form to right-to-left and
        /// mirrors the button's X as Width - buttonWidth - oldX. For example, a 75-pixel button at
        /// X 815 in a 905-pixel form moves to X 15, keeping the same margin on the opposite side.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            this.RightToLeft = RightToLeft.Yes;
            btnOK.Location = new Point(Width - btnOK.Size.Width - btnOK.Location.X, btnOK.Location.Y);
        }

        /// <summary>
        /// Builds a headerless six-column grid of label and value pairs. The Portfolio, OrderSide
        /// and Quantity columns hold labels. The OrderDate, OrderType and Text columns to their
        /// right hold values that FillData writes later. Rows 0 to 3 hold these pairs; row 4 is a
        /// full-width group row for the order text.
        /// </summary>
        private void InitGridOrderDetails()
        {
            // Grid display properties
            gridOrderDetails.Header.Visible = false;
            gridOrderDetails.RowHeader.Visible = false;
            gridOrderDetails.BorderStyle = iGBorderStyle.FixedSingle;
            gridOrderDetails.FollowGlobalSettings = false;

            // Add columns
            AddColumnToGrid(gridOrderDetails, "Portfolio", "",         120, false, false);
            // The 120-pixel widths are provisional. OrderDetailsResize replaces them after the
            // data arrives.
            AddColumnToGrid(gridOrderDetails, "OrderDate", "",         120, false, false);
            AddColumnToGrid(gridOrderDetails, "OrderSide", "",         120, false, false);
            AddColumnToGrid(gridOrderDetails, "OrderType", "",         120, false, false);
            AddColumnToGrid(gridOrderDetails, "Quantity",  "",         120, false, false);
            AddColumnToGrid(gridOrderDetails, "Text",      "",         120, false, false);

            // Init grid styles
            gridOrderDetails.DefaultRow.Height = 35;
            gridOrderDetails.GridLines.Vertical.Width = 1;
            gridOrderDetails.GridLines.Horizontal.Width = 1;
            gridOrderDetails.GridLines.HorizontalLastRow.Width = 1;
            gridOrderDetails.GridLines.VerticalLastCol.Width = 1;
            gridOrderDetails.ScrollBarSettings.Appearance = iGControlPaintAppearance.Color;
            gridOrderDetails.ScrollBarSettings.BackColor = Main.CurrentTheme.Grid_Scrollbar_BackColor;
            gridOrderDetails.ScrollBarSettings.ForeColor = Main.CurrentTheme.Grid_scrollbar_ForeColor;
            gridOrderDetails.ScrollBarSettings.UseXPStyles = false;
            gridOrderDetails.SelectionMode = iGSelectionMode.None;
            gridOrderDetails.FocusRect = false;

            // Fill data
            gridOrderDetails.Rows.Count = 5;
            // Only label cells get text here, and value cells start as empty strings. Row 3 has
            // just one pair, so its Quantity and Text cells stay blank.
            gridOrderDetails.Rows[0].Cells["Portfolio"].Value = TextUtils.ArabizingFormText("Ř±ŮŮ Ř§ŮŘ­Ř§ŮŘšŘ©", 5); gridOrderDetails.Rows[0].Cells["OrderDate"].Value = "";
            gridOrderDetails.Rows[0].Cells["OrderSide"].Value = TextUtils.ArabizingFormText("ŘȘŘ§ŘąŮŘź Ř§ŮŘŁŮŘ±", 6); gridOrderDetails.Rows[0].Cells["OrderType"].Value = "";
            gridOrderDetails.Rows[0].Cells["Quantity"].Value = TextUtils.ArabizingFormText("Ř§ŮŘźŘ§Ů", 7); gridOrderDetails.Rows[0].Cells["Text"].Value = "";
            gridOrderDetails.Rows[1].Cells["Portfolio"].Value = TextUtils.ArabizingFormText("ŮŮŘčŘ§ŮŘ©", 8); gridOrderDetails.Rows[1].Cells["OrderDate"].Value = "";
            gridOrderDetails.Rows[1].Cells["OrderSide"].Value = TextUtils.ArabizingFormText("Ř§ŮŘŁŘł", 9); gridOrderDetails.Rows[1].Cells["OrderType"].Value = "";
            gridOrderDetails.Rows[1].Cells["Quantity"].Value = TextUtils.ArabizingFormText("Ř§ŮŮŮŘč", 11); gridOrderDetails.Rows[1].Cells["Text"].Value = "";
            gridOrderDetails.Rows[2].Cells["Portfolio"].Value = TextUtils.ArabizingFormText("Ř§ŮŘ±ŮŘ˛", 12); gridOrderDetails.Rows[2].Cells["OrderDate"].Value = "";
            gridOrderDetails.Rows[2].Cells["OrderSide"].Value = TextUtils.ArabizingFormText("Ř§ŮŘłŘčŘ±:", 13); gridOrderDetails.Rows[2].Cells["OrderType"].Value = "";
            gridOrderDetails.Rows[2].Cells["Quantity"].Value = TextUtils.ArabizingFormText("ŘąŮŘ§", 14); gridOrderDetails.Rows[2].Cells["Text"].Value = "";
            gridOrderDetails.Rows[3].Cells["Portfolio"].Value = TextUtils.ArabizingFormText("Ř§ŮŮŘŽŘ§ŮŘš Ř§ŮŘ­ŘŻŮŘŻŮŘ©", 15); gridOrderDetails.Rows[3].Cells["OrderDate"].Value = "";
            gridOrderDetails.Rows[3].Cells["OrderSide"].Value = TextUtils.ArabizingFormText("Ř§ŮŘŹŘ§ŘŻŘ©", 16); gridOrderDetails.Rows[3].Cells["OrderType"].Value = "";
            gridOrderDetails.Rows[3].Cells["Quantity"].Value = "";
            gridOrderDetails.Rows[3].Cells["Text"].Value = "";

            // Layout
            gridOrderDetails.Rows[4].Type = iGRowType.ManualGroupRow;
            // Row 4 is a manual group row, so its single RowTextCell spans the whole grid width.
            gridOrderDetails.Rows[4].Selectable = false;
            // A fresh style object is created so the custom-draw flag and centring apply only to
            // this row's text cell. The foreground flag sends its painting to
            // GridOrderDetails_CustomDrawCellForeground.
            gridOrderDetails.Rows[4].RowTextCell.Style = new iGCellStyle();
            gridOrderDetails.Rows[4].RowTextCell.Style.CustomDrawFlags = iGCustomDrawFlags.Foreground;
            gridOrderDetails.Rows[4].RowTextCell.Style.TextAlign = iGContentAlignment.MiddleCenter;

            gridOrderDetails.ShowVerticalGridlines = true;
            // Inner vertical lines are drawn, but not the line after the last column, where the
            // grid border already sits.
            gridOrderDetails.ShowVLastColLine = false;

            //Grid Colores
            gridOrderDetails.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            gridOrderDetails.ShowHorizontalGridlines = true;
            gridOrderDetails.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            gridOrderDetails.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            gridOrderDetails.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            gridOrderDetails.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            gridOrderDetails.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
        }

        /// <summary>
        /// Same label and value layout as the order grid, with two rows. The OrderState,
        /// ExecutedQuantity and DisclosedQuantity columns hold labels. TradedQuantity,
        /// RemainingQuantity and AverageExecutionPrice hold the values FillData writes.
        /// </summary>
        private void InitGriExecutedOrderSummary()
        {
            // Grid display properties
            gridExecutionSummary.Header.Visible = false;
            gridExecutionSummary.RowHeader.Visible = false;
            gridExecutionSummary.BorderStyle = iGBorderStyle.FixedSingle;
            gridExecutionSummary.FollowGlobalSettings = false;

            // Add columns
            AddColumnToGrid(gridExecutionSummary, "OrderState", "",           120, false, false);
            AddColumnToGrid(gridExecutionSummary, "TradedQuantity", "",       120, false, false);
            AddColumnToGrid(gridExecutionSummary, "ExecutedQuantity", "",     120, false, false);
            AddColumnToGrid(gridExecutionSummary, "RemainingQuantity", "",    120, false, false);
            AddColumnToGrid(gridExecutionSummary, "DisclosedQuantity", "",    120, false, false);
            AddColumnToGrid(gridExecutionSummary, "AverageExecutionPrice", "",120, false, false);

            // Init grid styles
            gridExecutionSummary.DefaultRow.Height = 35;
            gridExecutionSummary.GridLines.Vertical.Width = 1;
            gridExecutionSummary.GridLines.Horizontal.Width = 1;
            gridExecutionSummary.GridLines.HorizontalLastRow.Width = 1;
            gridExecutionSummary.GridLines.VerticalLastCol.Width = 1;
            gridExecutionSummary.ScrollBarSettings.Appearance = iGControlPaintAppearance.Color;
            gridExecutionSummary.ScrollBarSettings.BackColor = Main.CurrentTheme.Grid_Scrollbar_BackColor;
            gridExecutionSummary.ScrollBarSettings.ForeColor = Main.CurrentTheme.Grid_scrollbar_ForeColor;
            gridExecutionSummary.ScrollBarSettings.UseXPStyles = false;
            gridExecutionSummary.SelectionMode = iGSelectionMode.None;
            gridExecutionSummary.FocusRect = false;

            // Fill data
            gridExecutionSummary.Rows.Count = 2;
            // Row 0 has three label and value pairs. Row 1 has only one label; its other cells are
            // blanked.
            gridExecutionSummary.Rows[0].Cells["OrderState"].Value = TextUtils.ArabizingFormText("ŘŁŘ­ŘŻ Ř§ŮŘŁŮŘ§Ř± Ř§ŮŮŘ§ŘŻŘŠ", 18); gridExecutionSummary.Rows[0].Cells["TradedQuantity"].Value = "";
            gridExecutionSummary.Rows[0].Cells["ExecutedQuantity"].Value = TextUtils.ArabizingFormText("Ř§ŮŘŁŘł Ř§ŮŮŮŮŘ°", 19); gridExecutionSummary.Rows[0].Cells["RemainingQuantity"].Value = "";
            gridExecutionSummary.Rows[0].Cells["DisclosedQuantity"].Value = TextUtils.ArabizingFormText("Ř§ŮŘ­ŘŹŮ Ř§ŮŮŮŮŘ°", 20); gridExecutionSummary.Rows[0].Cells["AverageExecutionPrice"].Value = "";
            gridExecutionSummary.Rows[1].Cells["OrderState"].Value = TextUtils.ArabizingFormText("Ř§ŮŘ­ŘŹŮ Ř§ŮŮŘȘŘšŘȘ", 22); gridExecutionSummary.Rows[1].Cells["TradedQuantity"].Value = "";
            gridExecutionSummary.Rows[1].Cells["ExecutedQuantity"].Value = "";
            gridExecutionSummary.Rows[1].Cells["RemainingQuantity"].Value = "";
            gridExecutionSummary.Rows[1].Cells["DisclosedQuantity"].Value = "";
            gridExecutionSummary.Rows[1].Cells["AverageExecutionPrice"].Value = "";

            gridExecutionSummary.ShowVerticalGridlines = true;
            gridExecutionSummary.ShowVLastColLine = false;

            //Grid Colors
            gridExecutionSummary.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            gridExecutionSummary.ShowHorizontalGridlines = true;
            gridExecutionSummary.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            gridExecutionSummary.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            gridExecutionSummary.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            gridExecutionSummary.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            gridExecutionSummary.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
        }

        /// <summary>
        /// Unlike the other two grids, this one shows its header, which carries the column
        /// captions, and it starts with no rows; FillData adds one per execution.
        /// </summary>
        private void InitGridTradeDetails()
        {
            // Grid display properties
            gridTradeDetails.RowHeader.Visible = false;
            gridTradeDetails.FollowGlobalSettings = false;
            gridTradeDetails.SelectionMode = iGSelectionMode.None;
            gridTradeDetails.FocusRect = false;
            gridTradeDetails.Header.AllowPress = false;

            // Width is split into fifteenths. Six normal columns take two each (12 units), and
            // Symbol takes whatever remains. For a grid 860 wide: small = 858 / 15 = 57, normal =
            // 114, big = 858 - 684 = 174, and 174 + 6 × 114 = 858.
            int samllCellWidth = (gridTradeDetails.Width - 2) / 15;
            int normalCellWidth = samllCellWidth * 2;
            int bigCellWidth = gridTradeDetails.Width - 2 - samllCellWidth * 12;

            AddColumnToGrid(gridTradeDetails, "Symbol", TextUtils.ArabizingFormText("Ř±ŮŘČ", 23), bigCellWidth, false, false);
            AddColumnToGrid(gridTradeDetails, "TradeDate", TextUtils.ArabizingFormText("ŘȘŘ§ŘąŮŘź", 24), normalCellWidth, false, false);
            AddColumnToGrid(gridTradeDetails, "QtyTrd", TextUtils.ArabizingFormText("Ř§ŮŮŮŘ©", 25), normalCellWidth, false, false);
            AddColumnToGrid(gridTradeDetails, "ExecPrice", TextUtils.ArabizingFormText("Ř§ŮŘłŘčŘ±", 26), normalCellWidth, false, false);
            AddColumnToGrid(gridTradeDetails, "LastTrdQty", TextUtils.ArabizingFormText("ŘąŘŻŘŻ", 27), normalCellWidth, false, false);
            AddColumnToGrid(gridTradeDetails, "Capacity", TextUtils.ArabizingFormText("ŘłŘšŘ±Ř§ŮŘȘŮŮŮ", 28), normalCellWidth, false, false);
            AddColumnToGrid(gridTradeDetails, "MarkecType", TextUtils.ArabizingFormText("ŮŮŘč Ř§ŮŘȘŘšŘ§Ů", 29), normalCellWidth, false, false);

            // Centres headers and cells, overriding the MiddleLeft alignment that AddColumnToGrid
            // gives every column.
            foreach (iGCol column in gridTradeDetails.Cols)
            {
                column.ColHdrStyle.TextAlign = iGContentAlignment.MiddleCenter;
                column.CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
            }
            // Layout
            gridTradeDetails.ShowVerticalGridlines = true;
            gridTradeDetails.ShowVLastColLine = false;

            //Grid colores
            gridTradeDetails.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            gridTradeDetails.ShowHorizontalGridlines = true;
            gridTradeDetails.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            gridTradeDetails.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            gridTradeDetails.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            gridTradeDetails.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            gridTradeDetails.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;

            // The header row height matches the 35-pixel data rows, which the growth formula in
            // UpdateScreenAccordingToActions assumes.
            gridTradeDetails.Header.Rows[0].Height = 35;
            gridTradeDetails.Header_ForeColor = Main.CurrentTheme.LorriLix_OrderDetails_Label_ForeColor;
            gridTradeDetails.DefaultRow.Height = 35;
        }

        /// <summary>
        /// Runs on the UI thread after PublishOrderDetails has set orderExecutions. It fills the
        /// value cells, appends the trade rows and resizes the layout. Exceptions are not caught
        /// here and rise to PublishOrderDetails, which logs them. The finally block still hides the
        /// loading image.
        /// </summary>
        private void FillData()
        {
            try
            {
                // Order Details
                gridOrderDetails.Rows[0].Cells["OrderDate"].Value = LorriLixService.Instance.GetPortfolioName(currentOrderInfo.PortfolioNumber);
                // Row 0 shows the portfolio name, looked up by number, in the OrderDate column.
                // The order date goes into the OrderType column in MM/dd/yyyy form and into the
                // Text column in yyyy-MM-dd form.
                gridOrderDetails.Rows[0].Cells["OrderType"].Value = ConversionUtils.ToString(currentOrderInfo.OrderDate, "MM/dd/yyyy");
                gridOrderDetails.Rows[0].Cells["Text"].Value = ConversionUtils.ToString(currentOrderInfo.OrderDate, "yyyy-MM-dd");

                // The company info is looked up once and reused below for the symbol text and for
                // market-specific price formatting of every execution row.
                CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(currentOrderInfo.Symbol);
                gridOrderDetails.Rows[1].Cells["OrderDate"].Value = TextUtils.ArabizingFormText("ŘȘŮŘ§ŘŠŮ", 30);
                gridOrderDetails.Rows[1].Cells["OrderType"].Value = companyInfo.SymbolWithoutAbrv;
                // The order side and price type are joined by a separator string that depends on
                // GlobalFlags.IsArabic.
                gridOrderDetails.Rows[1].Cells["Text"].Value = LorriLixService.TranslateOrderSide(currentOrderInfo.Side) +
                     (GlobalFlags.IsArabic ? " Ú©" : " ") + LorriLixService.TranslateOrderPriceType(currentOrderInfo.PriceType);

                gridOrderDetails.Rows[2].Cells["OrderDate"].Value = LorriLixService.TranslateTimeParameterType(currentOrderInfo.TimeParameterType);
                string ExpirtyDate = "";
                // DateTime.MinValue is treated as having no expiry date, so the cell stays empty.
                if (currentOrderInfo.ExpiredDate != DateTime.MinValue)
                    ExpirtyDate = ConversionUtils.ToString(currentOrderInfo.ExpiredDate, "dddd ŰID/MM/yyyy");
                gridOrderDetails.Rows[2].Cells["OrderType"].Value = ExpirtyDate;

                // Market orders show a fixed text instead of a number. Other orders show Price
                // formatted by the market rules for the company's symbol.
                gridOrderDetails.Rows[2].Cells["Text"].Value = currentOrderInfo.PriceType == LorriLixOrderPriceType.MARKET ? TextUtils.ArabizingFormText("Ř§ŮŮŮŘČ", 16) : FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(companyInfo.Symbol, currentOrderInfo.Price, "LastTradPrice");
                gridOrderDetails.Rows[3].Cells["OrderDate"].Value = ConversionUtils.ToString(currentOrderInfo.Quantity, ConversionUtils.SeparatorType.ThousandOnly);
                // Shows the literal "undefined" unless MaxFloor is positive. Zero or a negative
                // value keeps that text.
                gridOrderDetails.Rows[3].Cells["OrderType"].Value = "undefined";
                if (currentOrderInfo.MaxFloor > 0)
                {
                    gridOrderDetails.Rows[3].Cells["OrderType"].Value = ConversionUtils.ToString(currentOrderInfo.MaxFloor, ConversionUtils.SeparatorType.ThousandOnly);
                }
                // Stores the order text in row 4's spanning cell, where the custom-draw handler
                // reads it back through RowTextCell.Value.
                gridOrderDetails.Rows[4].RowTextCell.Value = TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic, currentOrderInfo.Text);

                // Execution summery
                gridExecutionSummary.Rows[0].Cells["TradedQuantity"].Value = LorriLixService.TranslateOrderStatus(currentOrderInfo.Status);
                // Row 0 shows the order status, the total quantity, and FillQuantity, which goes
                // in the AverageExecutionPrice column.
                gridExecutionSummary.Rows[0].Cells["RemainingQuantity"].Value = ConversionUtils.ToString(currentOrderInfo.Quantity, ConversionUtils.SeparatorType.ThousandOnly);
                gridExecutionSummary.Rows[0].Cells["AverageExecutionPrice"].Value = ConversionUtils.ToString(currentOrderInfo.FillQuantity, ConversionUtils.SeparatorType.ThousandOnly);
                // Row 1 shows the unfilled quantity: for example, Quantity 1000 and FillQuantity
                // 250 give 750.
                gridExecutionSummary.Rows[1].Cells["TradedQuantity"].Value = ConversionUtils.ToString((currentOrderInfo.Quantity - currentOrderInfo.FillQuantity), ConversionUtils.SeparatorType.ThousandOnly);
                gridExecutionSummary.Rows[1].Cells["RemainingQuantity"].Value = "";
                gridExecutionSummary.Rows[1].Cells["AverageExecutionPrice"].Value = "";

                // Trade Details
                foreach (LorriLixOrderExecutionInfo orderExecutionInfo in orderExecutions)
                {
                    // Rows are appended without clearing the grid first, so FillData is meant to
                    // run once per dialog. A second call would duplicate the trade rows.
                    iGRow row = gridTradeDetails.Rows.Add();
                    // The column keys do not name their contents. Symbol holds the execution date,
                    // TradeDate the quantity, QtyTrd the price, ExecPrice the last quantity,
                    // LastTrdQty the last price, Capacity the remaining quantity and MarkecType
                    // the max floor.
                    row.Cells["Symbol"].Value = ConversionUtils.ToString(orderExecutionInfo.Date, "yyyy-MM-dd");
                    row.Cells["TradeDate"].Value = ConversionUtils.ToString(orderExecutionInfo.Quantity, ConversionUtils.SeparatorType.ThousandOnly);
                    // As in the order grid, market orders show the fixed text instead of the
                    // execution price.
                    row.Cells["QtyTrd"].Value = currentOrderInfo.PriceType == LorriLixOrderPriceType.MARKET ? TextUtils.ArabizingFormText("Ř§ŮŮŮŘČ", 16) : FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(companyInfo.Symbol, orderExecutionInfo.Price, "LastTradPrice");
                    row.Cells["ExecPrice"].Value = ConversionUtils.ToString(orderExecutionInfo.LastQuantity, ConversionUtils.SeparatorType.ThousandOnly);
                    row.Cells["LastTrdQty"].Value = "";
                    // A last price of zero or below leaves the cell blank.
                    if (orderExecutionInfo.LastPrice > 0)
                    {
                        row.Cells["LastTrdQty"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(companyInfo.Symbol, orderExecutionInfo.LastPrice, "LastTradPrice");
                    }
                    row.Cells["Capacity"].Value = ConversionUtils.ToString(orderExecutionInfo.RemainingQuantity, ConversionUtils.SeparatorType.ThousandOnly);
                    row.Cells["MarkecType"].Value = "";
                    // MaxFloor of zero or below leaves this cell blank.
                    if (orderExecutionInfo.MaxFloor > 0)
                    {
                        row.Cells["MarkecType"].Value = ConversionUtils.ToString(orderExecutionInfo.MaxFloor, ConversionUtils.SeparatorType.ThousandOnly);
                    }
                }

                // Called only after all execution rows exist, because the layout depends on
                // orderExecutions.Count.
                this.UpdateScreenAccordingToActions();
            }
            finally
            {
                // Hides the loading panel even if filling or resizing threw, so the grids beneath
                // are not left covered.
                loadingPanel.HideLoadingImage();
            }
        }

        /// <summary>
        /// Adjusts the layout to the number of executions, inside beginUpdate/endUpdate so the
        /// intermediate resizes are not painted. With more than two executions, the trade grid
        /// grows and all three grids narrow by the container's scrollbar width. The headings then
        /// match the trade grid width, the OK button shifts, and column widths are recomputed.
        /// </summary>
        private void UpdateScreenAccordingToActions()
        {
            try
            {
                DrawingUtils.beginUpdate(this);

                // Height grows by 35 for each execution beyond the first. For example, four
                // executions give 107 + 35 × 3 = 212. With two or fewer, the sizes from
                // InitDesigner stay.
                if (orderExecutions.Count > 2)
                {
                    gridTradeDetails.Size = new Size(gridTradeDetails.Width - pnlContainer.VerticalScroll.Width,
                                        gridTradeDetails.Height + (35 * (orderExecutions.Count - 1)));
                    gridOrderDetails.Size = new Size(gridOrderDetails.Width - pnlContainer.VerticalScroll.Width, gridOrderDetails.Height);
                    gridExecutionSummary.Size = new Size(gridExecutionSummary.Width - pnlContainer.VerticalScroll.Width, gridExecutionSummary.Height);
                }

                // All three headings take the trade grid's width, which is already narrowed if
                // needed, so each heading lines up with its grid.
                lblOrderDetails.Size = new Size(gridTradeDetails.Width, lblOrderDetails.Height);
                lblTradeDetails.Size = new Size(gridTradeDetails.Width, lblTradeDetails.Height);
                lblExecutionSummary.Size = new Size(gridTradeDetails.Width, lblExecutionSummary.Height);

                // Moves the button by the scrollbar width only when the scrollbar is visible: to
                // the right when the layout is Arabic, to the left otherwise. The Y position is
                // reset below the panel.
                if (GlobalFlags.IsArabic && pnlContainer.VerticalScroll.Visible)
                    btnOK.Location = new Point(btnOK.Location.X + pnlContainer.VerticalScroll.Width, pnlContainer.Bottom + 15);
                else if (pnlContainer.VerticalScroll.Visible)
                    btnOK.Location = new Point(btnOK.Location.X - pnlContainer.VerticalScroll.Width, pnlContainer.Bottom + 15);

                // Column widths are recomputed last, because they are derived from grid widths
                // that may have just changed.
                OrderDetailsResize();
                ExecutedOrderSummaryResize();
                TradeDetailsResize();
            }
            finally
            {
                DrawingUtils.endUpdate(this);
            }
        }

        /// <summary>
        /// Five columns get (W - 2) / 6 and the Text column takes the remainder, so rounding loss
        /// lands in one column. For W = 843: small = 841 / 6 = 140, and Text = 841 - 700 = 141.
        /// </summary>
        private void OrderDetailsResize()
        {

            int samllCellWidth = (gridOrderDetails.Width - 2) / 6;
            int bigCellWidth = gridOrderDetails.Width - 2 - samllCellWidth * 5;

            ChangeColumnSize(gridOrderDetails.Cols["Portfolio"], samllCellWidth);
            ChangeColumnSize(gridOrderDetails.Cols["OrderDate"], samllCellWidth);
            ChangeColumnSize(gridOrderDetails.Cols["OrderSide"], samllCellWidth);
            ChangeColumnSize(gridOrderDetails.Cols["OrderType"], samllCellWidth);
            ChangeColumnSize(gridOrderDetails.Cols["Quantity"], samllCellWidth);
            ChangeColumnSize(gridOrderDetails.Cols["Text"], bigCellWidth);
        }

        /// <summary>
        /// Same one-sixth split as the order grid, with AverageExecutionPrice taking the remainder.
        /// </summary>
        private void ExecutedOrderSummaryResize()
        {
            int samllCellWidth = (gridExecutionSummary.Width - 2) / 6;
            int bigCellWidth = gridExecutionSummary.Width - 2 - samllCellWidth * 5;

            ChangeColumnSize(gridExecutionSummary.Cols["OrderState"], samllCellWidth);
            ChangeColumnSize(gridExecutionSummary.Cols["TradedQuantity"], samllCellWidth);
            ChangeColumnSize(gridExecutionSummary.Cols["ExecutedQuantity"], samllCellWidth);
            ChangeColumnSize(gridExecutionSummary.Cols["RemainingQuantity"], samllCellWidth);
            ChangeColumnSize(gridExecutionSummary.Cols["DisclosedQuantity"], samllCellWidth);
            ChangeColumnSize(gridExecutionSummary.Cols["AverageExecutionPrice"], bigCellWidth);
        }

        /// <summary>
        /// Repeats the fifteenths split from InitGridTradeDetails against the grid's current width.
        /// </summary>
        private void TradeDetailsResize()
        {
            int samllCellWidth = (gridTradeDetails.Width - 2) / 15;
            int normalCellWidth = samllCellWidth * 2;
            int bigCellWidth = gridTradeDetails.Width - 2 - samllCellWidth * 12;

            ChangeColumnSize(gridTradeDetails.Cols["Symbol"], bigCellWidth);
            ChangeColumnSize(gridTradeDetails.Cols["TradeDate"], normalCellWidth);
            ChangeColumnSize(gridTradeDetails.Cols["QtyTrd"], normalCellWidth);
            ChangeColumnSize(gridTradeDetails.Cols["ExecPrice"], normalCellWidth);
            ChangeColumnSize(gridTradeDetails.Cols["LastTrdQty"], normalCellWidth);
            ChangeColumnSize(gridTradeDetails.Cols["Capacity"], normalCellWidth);
            ChangeColumnSize(gridTradeDetails.Cols["MarkecType"], normalCellWidth);
        }

        /// <summary>
        /// Sizing is enabled only for the width assignment and then disabled again, leaving the
        /// column fixed as AddColumnToGrid configured it.
        /// </summary>
        private void ChangeColumnSize(iGCol column, int width)
        {
            column.AllowSizing = true;
            column.Width = width;
            column.AllowSizing = false;
        }

        /// <summary>
        /// Wraps CustomGrid.AddDefaultColumn and then forces a common cell style: default cell
        /// type, no sorting, non-selectable cells, left alignment, no trimming, and columns that
        /// cannot be resized or moved. Every caller in this dialog passes false for both flags.
        /// </summary>
        private iGCol AddColumnToGrid(CustomGrid grid, string colKey, string colText, int colWidth, bool isNuermic, bool isSortable = true)
        {
            iGCol column = grid.AddDefaultColumn(colKey, colText, colWidth, isNuermic, isSortable, false);
            column.CellStyle.Type = iGCellType.Default;
            column.SortType = iGSortType.None;
            column.CellStyle.ReadOnly = iGBool.False;
            column.CellStyle.Selectable = iGBool.False;
            column.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            column.CellStyle.TextTrimming = iGStringTrimming.None;
            column.CellStyle.Enabled = iGBool.True;
            column.AllowSizing = false;
            column.AllowMoving = false;
            column.SortType = iGSortType.None;

            return column;
        }
        #endregion Methods

        #region Event handlers
        /// <summary>
        /// Paints row 4's spanning cell. The left sixth of the cell shows rowTextLabel, a vertical
        /// line separates it, and the rest is filled with cellBackColor and shows the row text.
        /// Both rectangles go through DrawingUtils.rtl with the IsArabic flag. Any exception is
        /// logged rather than thrown from the paint path.
        /// </summary>
        private void GridOrderDetails_CustomDrawCellForeground(object sender, iGCustomDrawCellEventArgs e)
        {
            try
            {
                // Get cell info
                Rectangle cellBounds = e.Bounds;
                // The label takes one sixth of the cell width. For example, a cell 858 wide gives
                // a 143-pixel label area and 715 pixels for the text.
                Rectangle labelRect = new Rectangle(cellBounds.X, cellBounds.Y, cellBounds.Width / 6, cellBounds.Height);
                labelRect = DrawingUtils.rtl(GlobalFlags.IsArabic, labelRect, cellBounds);
                StringFormat labelStringFormat = null;
                if (GlobalFlags.IsArabic)
                {
                    // The Arabic branch adds DirectionRightToLeft. This same format is reused for
                    // the order text drawn below.
                    labelStringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.TrimmingNone,
                                                                          StringAlignment.Near, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
                }
                else
                {
                    labelStringFormat = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.TrimmingNone,
                                                                          StringAlignment.Near, StringAlignment.Center);
                }

                // Draw cell text
                using (SolidBrush labelBrush = new SolidBrush(cellForeColor))
                {
                    e.Graphics.DrawString(rowTextLabel, cellFont, labelBrush, labelRect, labelStringFormat);
                }

                // Draw cell verticle right line
                Point startPoint = (GlobalFlags.IsArabic ? new Point(labelRect.Left, labelRect.Top) : new Point(labelRect.Right - 1, labelRect.Top));
                // The line goes at the label's left edge for Arabic and one pixel inside its right
                // edge otherwise, so it falls between the label and the text.
                Point endPoint = (GlobalFlags.IsArabic ? new Point(labelRect.Left, labelRect.Bottom) : new Point(labelRect.Right - 1, labelRect.Bottom));
                using (Pen linePen = new Pen(verticalLineColor))
                {
                    e.Graphics.DrawLine(linePen, startPoint, endPoint);
                }

                // Fill cell background
                Rectangle backgorundRect = new Rectangle(labelRect.Right, cellBounds.Y, cellBounds.Width - labelRect.Width, cellBounds.Height);
                // The text area starts at the label's right edge with the remaining width, and is
                // then passed to DrawingUtils.rtl relative to the label rectangle.
                backgorundRect = DrawingUtils.rtl(GlobalFlags.IsArabic, backgorundRect, labelRect);
                using (SolidBrush backgroundBrush = new SolidBrush(cellBackColor))
                {
                    e.Graphics.FillRectangle(backgroundBrush, backgorundRect);
                }

                // Draw text
                iGCell cell = ((CustomGrid)sender).Cells[e.RowIndex, e.ColIndex];
                using (SolidBrush textBrush = new SolidBrush(cellForeColor))
                {
                    // The text is read from the row's RowTextCell, which FillData set, not from
                    // the cell at the event's column index.
                    e.Graphics.DrawString(ConversionUtils.ToString(cell.Row.RowTextCell.Value), cellFont, textBrush, backgorundRect, labelStringFormat);
                }
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
        }

        /// <summary>
        /// Stripes the order and summary grids by column. Odd column indices get Even_BackColor and
        /// even indices get Odd_BackColor, so columns 0, 2 and 4 (labels) share one background and
        /// 1, 3 and 5 (values) the other. The colour object is rebuilt from current application
        /// properties on every call.
        /// </summary>
        private void Grids_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                clsMarketWatchColumnColor columnsColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1,
                                                              ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
                                                               ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2,
                                                               ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                e.BackColor = (e.ColIndex % 2 == 1 ? columnsColor.Even_BackColor : columnsColor.Odd_BackColor);
                e.ForeColor = (e.ColIndex % 2 == 1 ? columnsColor.Odd_ForeColor : columnsColor.Even_ForeColor);
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
        }

        /// <summary>
        /// Same colouring as Grids_CellDynamicFormatting, but alternating by row index, so each
        /// trade row differs from its neighbour.
        /// </summary>
        private void GridTradeDetails_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                clsMarketWatchColumnColor columnsColor = new clsMarketWatchColumnColor(ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1,
                                                              ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
                                                               ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2,
                                                               ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                e.BackColor = (e.RowIndex % 2 == 1 ? columnsColor.Even_BackColor : columnsColor.Odd_BackColor);
                e.ForeColor = (e.RowIndex % 2 == 1 ? columnsColor.Odd_ForeColor : columnsColor.Even_ForeColor);
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
        }
        #endregion Event handlers

        #region Threads
        /// <summary>
        /// Runs on a background thread started from the Shown handler. The detail request is made
        /// only if the order's portfolio is found; otherwise serviceResponse stays null and is
        /// still published. The result is handed to the UI thread through the main form's
        /// BeginInvoke, because controls may only be touched there.
        /// </summary>
        void GerOrderDetailsOnThisThread(LorriLixOrderInfo orderInfo)
        {
            // Check the prerequisites of the required information
            LorriLixPortfolioInfo orderPortfolioInfo = LorriLixService.Instance.GetPortfolio(orderInfo.PortfolioNumber);
            LorriLixResponse serviceResponse = null;
            if (orderPortfolioInfo != null)
                serviceResponse = LorriLixService.Instance.GetOrderDetailsOnThisThread(orderInfo);

            // Queued on the main form, not on this dialog, so it can run after the dialog has
            // closed. PublishOrderDetails guards against that.
            TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate
            {
                PublishOrderDetails(serviceResponse);
            });
        }
        /// <summary>
        /// Runs on the UI thread. If the dialog's handle is gone or it is disposed, the response is
        /// dropped. A response that ValidateResponse rejects closes the dialog with Cancel; a valid
        /// one supplies the executions and triggers FillData. Errors, including any raised by
        /// FillData, are logged.
        /// </summary>
        private void PublishOrderDetails(LorriLixResponse serviceResponse)
        {
            try
            {
                if (IsHandleCreated && !IsDisposed)
                {
                    if (LorriLixService.Instance.ValidateResponse(serviceResponse, this, true) == false)
                    {
                        this.DialogResult = DialogResult.Cancel;
                        this.Close();
                    }
                    else
                    {
                        // The cast assumes Result holds a List<LorriLixOrderExecutionInfo>. It
                        // must be assigned before FillData, which enumerates it.
                        orderExecutions = (List<LorriLixOrderExecutionInfo>)serviceResponse.Result;
                        FillData();
                    }
                }
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
        }
        #endregion Threads

        #region Click events
        /// <summary>
        /// Closes the dialog with an OK result; the dialog changes no data.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion Click events
        private void LorriLixOrderDetailsDialog_Shown(object sender, EventArgs eventArgs)
        {
            try
            {
                // The loading image is shown before the fetch starts. FillData's finally block
                // hides it again, but only when a valid response reaches FillData.
                loadingPanel.ShowLoadingImage();
                Action<LorriLixOrderInfo> getOrderDetailsAction = GerOrderDetailsOnThisThread;
                // Delegate BeginInvoke runs GerOrderDetailsOnThisThread asynchronously with no
                // callback or state, so the UI thread stays responsive during the service call.
                getOrderDetailsAction.BeginInvoke(currentOrderInfo, null, null);
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
        }


        #region Event Handlers
        /// <summary>
        /// Disposes the component container created in InitializeComponent, then lets the base
        /// dialog dispose its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Fixes the client size at 905 by 610 with AutoScaleMode None, so the pixel positions and
        /// widths computed in InitDesigner are used without scaling.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(905, 610);
            this.Text = "LorriLixOrderDetailsDialog";
        }
        #endregion Event Handlers
    }
}
