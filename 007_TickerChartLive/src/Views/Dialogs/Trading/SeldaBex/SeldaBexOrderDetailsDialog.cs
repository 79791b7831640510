/*
 * Shows one trading order's full details in a fixed-size modal dialog with three grids: a
 * key/value summary, the fills with a total row, and the order's trail of events. The constructor
 * builds and lays out every control and fills in the translated labels, with values left blank.
 * When the dialog is first shown, OnShown starts GetOrderDetails on a background thread, which
 * asks SeldaBexService for the details. GetOrderDetails then marshals the response back to the UI
 * thread through the main form's BeginInvoke. There PublishOrderDetails either closes the dialog
 * as Cancel or calls FillData, which fills the grids, grows them to fit the rows, and hides the
 * loading panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using EvteRio.Windows.iGridLib.ControlPaint;
using EvteRio.Windows.iGridLib.ScrollBar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.CustomGridControl;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Trading.SeldaBex;
using TickerChartLive_Properties;
using ObtaRia;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.Trading.SeldaBex
{
    public partial class SeldaBexOrderDetailsDialog : CustomDialogBox
    {
        #region "Private members"
        /// <summary>
        /// Translation group key passed to every ArabizingFormText call in this dialog, and also
        /// the form's initial Text in InitializeComponent.
        /// </summary>
        private const string ORDER_DETAILS_LBL = "SeldaBexOrderDetailsDialog";
        private const string DETAILS_LBL = "lblDetails";
        /// <summary>
        /// Both delegate types exist so methods can run asynchronously with BeginInvoke: the loader
        /// runs off the UI thread and the publisher is queued back onto it.
        /// </summary>
        private delegate void LoadOrderDetailsInvoker(string portfolioId, cls_SeldaBexOrderInfo orderInfo);
        private delegate void PublishOrderDetailsInvoker(SeldaBexResponse response);
        /// <summary>
        /// Kept from the constructor so OnShown can pass them to the background request once the
        /// window is visible.
        /// </summary>
        private cls_SeldaBexOrderInfo m_orderInfo = null;
        private string m_portfolioId = "";
        internal CustomPanel m_pnlMain;
        internal CustomLabel lblTitle;
        internal CustomGrid gridOrderInformation;
        internal CustomLabel lblFillDetails;
        internal CustomGrid gridFillDetails;
        internal CustomLabel lblOrderTrail;
        internal CustomGrid gridOrderTrail;
        internal CustomButton btnOK;
        /// <summary>
        /// Docks to fill m_pnlMain and shows a busy image from OnShown until FillData's finally
        /// block hides it.
        /// </summary>
        internal CustomLoadingPanel m_loadingPanel;
        /// <summary>
        /// Created in InitGridOrderTrail from the trail grid's font; both CellDynamicFormatting
        /// handlers use it for cells marked "Rejected".
        /// </summary>
        private Font _underLineFont;
        private IContainer components;
        #endregion

        #region "Ctor"
        /// <summary>
        /// The order of steps matters. InitializeComponent sets ClientSize first, and InitDesigner
        /// sizes every control from Width and Height. The controls must exist before
        /// SetControlsText and UpdateLayout touch btnOK. Any exception is logged and the rest of
        /// the constructor is skipped.
        /// </summary>
        public SeldaBexOrderDetailsDialog(string portfolioId, cls_SeldaBexOrderInfo orderInfo)
        {
            try
            {
                m_portfolioId = portfolioId;
                m_orderInfo = orderInfo;
                // InitializeComponent sets this to AutoScaleMode.Font a few lines later.
                AutoScaleMode = AutoScaleMode.None;
                //
                // Required for Windows Form Designer support
                InitializeComponent();
                // Creates and places all child controls by hand, chaining each label and grid
                // below the previous one's Bottom.
                InitDesigner();
                //
                IsResizable = false;
                ShowMaxButton = false;
                ShowMinButton = false;
                //
                SetControlsDirection();
                SetControlsText();
                // Mirrors the OK button for Arabic. It must run after InitDesigner has positioned
                // the button.
                UpdateLayout();
                InitGridOrderInformation();
                InitGridFillDetails();
                InitGridOrderTrail();
                // Replaces the generic title set in InitDesigner with the translated text plus the
                // order ID. A null orderInfo throws here, is logged, and Shown is never
                // subscribed, so no details load.
                lblTitle.Text = TcTextTranslation.ArabizingFormText(ORDER_DETAILS_LBL, 37) + orderInfo.OrderID;
                // Loading is deferred to Shown so the dialog appears, with its loading image,
                // before the service call.
                Shown += OnShown;
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }
        #endregion

        #region ControlsInitializing

        /// <summary>
        /// Layout is a vertical stack inside m_pnlMain: title, info grid, fill label, fill grid,
        /// trail label, trail grid. Each top is the previous Bottom plus 2 below a label or 20
        /// below a grid. The widths are Width - 45 so they fit inside the panel.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                m_pnlMain = new CustomPanel();
                lblTitle = new CustomLabel();
                gridOrderInformation = new CustomGrid();
                // The info and fill grids share one formatting handler; the trail grid gets its
                // own, plus a tooltip handler.
                gridOrderInformation.CellDynamicFormatting += Grids_CellDynamicFormatting;

                lblFillDetails = new CustomLabel();
                gridFillDetails = new CustomGrid();
                gridFillDetails.CellDynamicFormatting += Grids_CellDynamicFormatting;

                lblOrderTrail = new CustomLabel();
                gridOrderTrail = new CustomGrid();
                gridOrderTrail.CellDynamicFormatting += GridOrderTrailCellDynamicFormatting;
                gridOrderTrail.RequestCellToolTipText += GridOrderTrailRequestCellToolTipText;

                m_loadingPanel = new CustomLoadingPanel();
                btnOK = new CustomButton();
                // Layout is suspended while the controls are configured and added, then resumed
                // and performed once at the end.
                SuspendLayout();
                #region m_loadingPanel
                m_loadingPanel.Location = new Point(0, 0);
                m_loadingPanel.Dock = DockStyle.Fill;
                #endregion


                #region lblTitle
                lblTitle.AutoSize = false;
                lblTitle.Location = new Point(14, 14);
                lblTitle.Name = DETAILS_LBL;
                // Initial width only. UpdateScreenAccordingToActions later matches all three
                // labels to the trail grid's final width.
                lblTitle.Size = new Size(Width - 45, 35);
                lblTitle.TabIndex = 26;
                lblTitle.Text = TcTextTranslation.ArabizingFormText(ORDER_DETAILS_LBL, 37);
                lblTitle.NonResizableFont = true;
                lblTitle.TextAlign = ContentAlignment.MiddleCenter;
                lblTitle.TextAlign = ContentAlignment.MiddleCenter;
                lblTitle.LabelForeColor = Main.CurrentTheme.SeldaBex_OrderDetails_Label_ForeColor;
                lblTitle.FontMapper = Main.CurrentTheme.Header2BoldFont;
                #endregion

                #region gridOrderInformation
                gridOrderInformation.Location = new Point(15, lblTitle.Bottom + 2);
                gridOrderInformation.Name = "gridOrderInformation";
                // Height 247 holds the seven 35-pixel rows set in InitGridOrderInformation (7 × 35
                // = 245) with 2 pixels for borders, since both scrollbars are hidden.
                gridOrderInformation.Size = new System.Drawing.Size(Width - 45, 247);
                gridOrderInformation.TabIndex = 1;
                gridOrderInformation.VScrollBar.Visibility = iGScrollBarVisibility.Never;
                gridOrderInformation.HScrollBar.Visibility = iGScrollBarVisibility.Never;
                gridOrderInformation.BorderColor = gridOrderInformation.HorizontalGridlinesColor;
                gridOrderInformation.NonResizableFont = true;
                #endregion

                #region lblFillDetails
                lblFillDetails.AutoSize = false;
                lblFillDetails.Location = new Point(14, gridOrderInformation.Bottom + 20);
                lblFillDetails.Name = DETAILS_LBL;
                lblFillDetails.Size = new Size(Width - 45, 35);
                lblFillDetails.TabIndex = 26;
                lblFillDetails.Text = TcTextTranslation.ArabizingFormText(ORDER_DETAILS_LBL, 38);
                lblFillDetails.NonResizableFont = true;
                lblFillDetails.TextAlign = ContentAlignment.MiddleCenter;
                lblFillDetails.LabelForeColor = Main.CurrentTheme.SeldaBex_OrderDetails_Label_ForeColor;
                lblFillDetails.FontMapper = Main.CurrentTheme.Header2BoldFont;
                #endregion

                #region gridFillDetails
                gridFillDetails.Location = new Point(15, lblFillDetails.Bottom + 2);
                gridFillDetails.Name = "gridFillDetails";
                // Starting height 72 covers the 35-pixel header and one 35-pixel row, plus
                // borders. UpdateScreenAccordingToActions adds 35 for every fill item, which
                // leaves the base row for the total line.
                gridFillDetails.Size = new System.Drawing.Size(Width - 45, 72);
                gridFillDetails.TabIndex = 1;
                gridFillDetails.VScrollBar.Visibility = iGScrollBarVisibility.Never;
                gridFillDetails.HScrollBar.Visibility = iGScrollBarVisibility.Never;
                gridFillDetails.BorderStyle = iGBorderStyle.Flat;
                gridFillDetails.BorderColor = gridOrderTrail.HorizontalGridlinesColor;
                gridFillDetails.NonResizableFont = true;
                #endregion

                #region lblOrderTrail
                lblOrderTrail.AutoSize = false;
                lblOrderTrail.Location = new Point(14, gridFillDetails.Bottom + 20);
                lblOrderTrail.Name = DETAILS_LBL;
                lblOrderTrail.Size = new Size(Width - 45, 35);
                lblOrderTrail.TabIndex = 26;
                lblOrderTrail.Text = TcTextTranslation.ArabizingFormText(ORDER_DETAILS_LBL, 39);
                lblOrderTrail.NonResizableFont = true;
                lblOrderTrail.TextAlign = ContentAlignment.MiddleCenter;
                lblOrderTrail.LabelForeColor = Main.CurrentTheme.SeldaBex_OrderDetails_Label_ForeColor;
                lblOrderTrail.FontMapper = Main.CurrentTheme.Header2BoldFont;
                #endregion

                #region gridOrderTrail
                gridOrderTrail.Location = new Point(15, lblOrderTrail.Bottom + 2);
                gridOrderTrail.Name = "gridOrderTrail";
                // Same 72-pixel start as the fill grid. UpdateScreenAccordingToActions adds 65 per
                // trail entry, matching the 65-pixel DefaultRow height.
                gridOrderTrail.Size = new System.Drawing.Size(Width - 45, 72);
                gridOrderTrail.TabIndex = 1;
                gridOrderTrail.VScrollBar.Visibility = iGScrollBarVisibility.Never;
                gridOrderTrail.HScrollBar.Visibility = iGScrollBarVisibility.Never;
                gridOrderTrail.BorderStyle = iGBorderStyle.Flat;
                gridOrderTrail.BorderColor = gridOrderTrail.HorizontalGridlinesColor;
                gridOrderTrail.NonResizableFont = true;
                #endregion

                #region m_pnlMain
                // Starts 31 pixels down and spans Width - 2 by Height - 78, leaving room for the
                // OK button below. It is anchored on all sides, and its VerticalScroll width is
                // used later to trim the grids.
                m_pnlMain.Location = new Point(1, 31);
                m_pnlMain.BackColor = System.Drawing.Color.Transparent;
                m_pnlMain.Size = new System.Drawing.Size(Width - 2, Height - 78);
                m_pnlMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                #region Add controls
                m_pnlMain.Controls.Add(lblTitle);
                m_pnlMain.Controls.Add(gridOrderInformation);
                m_pnlMain.Controls.Add(lblFillDetails);
                m_pnlMain.Controls.Add(gridFillDetails);
                m_pnlMain.Controls.Add(lblOrderTrail);
                m_pnlMain.Controls.Add(gridOrderTrail);
                // Added last and docked Fill, so it covers the whole panel while it is visible.
                m_pnlMain.Controls.Add(m_loadingPanel);
                #endregion
                #endregion

                #region btnOK
                // Placed 15 pixels from the right edge and 15 below the panel. The X offset uses
                // btnOK.Width as it is before the size below is applied.
                btnOK.Location = new Point(Width - btnOK.Width - 15, m_pnlMain.Bottom + 15);
                btnOK.Name = "btnOK";
                btnOK.Size = new Size(75, 22);
                btnOK.TabIndex = 25;
                btnOK.NonResizableFont = true;
                btnOK.Click += btnOK_Click;
                #endregion

                #region UserControl
                Controls.Add(btnOK);
                Controls.Add(m_pnlMain);

                // Resumes layout without an immediate pass, then forces one pass now that every
                // control is added.
                ResumeLayout(false);
                PerformLayout();
                #endregion

            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        /// <summary>
        /// Tooltip shows the cell's full value as text. Trail descriptions wrap inside 65-pixel
        /// rows, so long text can be cut off on screen.
        /// </summary>
        private void GridOrderTrailRequestCellToolTipText(object sender, iGRequestCellToolTipTextEventArgs e)
        {
            iGCell c = ((CustomGrid)sender).Cells[e.RowIndex, e.ColIndex];
            e.Text = ConversionUtils.ToString(c.Value);
        }

        /// <summary>
        /// Only switches to right-to-left when the Arabic flag is set; otherwise the inherited
        /// setting is left alone.
        /// </summary>
        private void SetControlsDirection()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    RightToLeft = RightToLeft.Yes;
                }
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        /// <summary>
        /// Sets the dialog title bar and the OK button caption from the translation group.
        /// </summary>
        private void SetControlsText()
        {
            try
            {
                TitleText = TcTextTranslation.ArabizingFormText(ORDER_DETAILS_LBL, 0);
                btnOK.Text = TcTextTranslation.ArabizingFormText(ORDER_DETAILS_LBL, 1);
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        private void UpdateLayout()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    // Mirrors X about the form width so the button keeps the same gap from the
                    // left edge that it had from the right. For a 900-wide form, a 75-wide button
                    // at X 810 moves to 15.
                    btnOK.Location = new Point(this.Width - btnOK.Size.Width - btnOK.Location.X, btnOK.Location.Y);
                }
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        /// <summary>
        /// Four columns make two key/value pairs per row (140 + 300 + 140 + 256 = 836 wide), with
        /// the header hidden and exactly seven rows. The labels are filled here and the values are
        /// blank. FillData writes values by the same row index and column key, so the two methods
        /// must stay in step.
        /// </summary>
        private void InitGridOrderInformation()
        {
            gridOrderInformation.Header.Visible = false;
            gridOrderInformation.RowHeader.Visible = false;
            gridOrderInformation.BorderStyle = iGBorderStyle.Flat;
            gridOrderInformation.FollowGlobalSettings = false;

            // Sorting is off for every column in this dialog, because isSortable is always passed
            // as false.
            AddColumnToGrid(gridOrderInformation, "Key", "", 140, false, false);
            AddColumnToGrid(gridOrderInformation, "Value", "", 300, false, false);
            AddColumnToGrid(gridOrderInformation, "OtherKey", "", 140, false, false);
            AddColumnToGrid(gridOrderInformation, "OtherValue", "", 256, false, false);
            // The 35-pixel rows match the 247-pixel grid height set in InitDesigner, so all seven
            // rows show without scrolling.
            gridOrderInformation.DefaultRow.Height = 35;
            gridOrderInformation.GridLines.Vertical.Width = 1;
            gridOrderInformation.GridLines.Horizontal.Width = 1;
            gridOrderInformation.GridLines.HorizontalLastRow.Width = 1;
            gridOrderInformation.GridLines.VerticalLastCol.Width = 1;

            gridOrderInformation.ScrollBarSettings.Appearance = iGControlPaintAppearance.Office2007;
            gridOrderInformation.ScrollBarSettings.BackColor = Main.CurrentTheme.Grid_Scrollbar_BackColor;
            gridOrderInformation.ScrollBarSettings.ForeColor = Main.CurrentTheme.Grid_scrollbar_ForeColor;
            gridOrderInformation.ScrollBarSettings.UseXPStyles = false;
            gridOrderInformation.SelectionMode = iGSelectionMode.None;
            gridOrderInformation.FocusRect = false;
            gridOrderInformation.Rows.Count = 7;
            gridOrderInformation.Rows[0].Cells["Key"].Value = TcTextTranslation.ArabizingFormText(ORDER_DETAILS_LBL, 60);
            gridOrderInformation.Rows[0].Cells["Value"].Value = "";
            gridOrderInformation.Rows[0].Cells["OtherKey"].Value = TcTextTranslation.ArabizingFormText(ORDER_DETAILS_LBL, 62);
            gridOrderInformation.Rows[0].Cells["OtherValue"].Value = "";
            gridOrderInformation.Rows[1].Cells["Key"].Value = TcTextTranslation.ArabizingFormText(ORDER_DETAILS_LBL, 6);
            gridOrderInformation.Rows[1].Cells["Value"].Value = "";
            gridOrderInformation.Rows[1].Cells["OtherKey"].Value = TcTextTranslation.ArabizingFormText(ORDER_DETAILS_LBL, 65);
            gridOrderInformation.Rows[1].Cells["OtherValue"].Value = "";
            gridOrderInformation.Rows[2].Cells["Key"].Value = TcTextTranslation.ArabizingFormText(ORDER_DETAILS_LBL, 7);
            gridOrderInformation.Rows[2].Cells["Value"].Value = "";
            gridOrderInformation.Rows[2].Cells["OtherKey"].Value = TcTextTranslation.ArabizingFormText(ORDER_DETAILS_LBL, 68);
            gridOrderInformation.Rows[2].Cells["OtherValue"].Value = "";
            gridOrderInformation.Rows[3].Cells["Key"].Value = TcTextTranslation.ArabizingFormText(ORDER_DETAILS_LBL, 66);
            gridOrderInformation.Rows[3].Cells["Value"].Value = "";
            gridOrderInformation.Rows[3].Cells["OtherKey"].Value = TcTextTranslation.ArabizingFormText(ORDER_DETAILS_LBL, 61);
            gridOrderInformation.Rows[3].Cells["OtherValue"].Value = "";
            gridOrderInformation.Rows[4].Cells["Key"].Value = TcTextTranslation.ArabizingFormText(ORDER_DETAILS_LBL, 64);
            gridOrderInformation.Rows[4].Cells["Value"].Value = "";
            gridOrderInformation.Rows[4].Cells["OtherKey"].Value = TcTextTranslation.ArabizingFormText(ORDER_DETAILS_LBL, 63);
            gridOrderInformation.Rows[4].Cells["OtherValue"].Value = "";
            gridOrderInformation.Rows[5].Cells["Key"].Value = TcTextTranslation.ArabizingFormText(ORDER_DETAILS_LBL, 67);
            gridOrderInformation.Rows[5].Cells["Value"].Value = "";
            gridOrderInformation.Rows[5].Cells["OtherKey"].Value = TcTextTranslation.ArabizingFormText(ORDER_DETAILS_LBL, 69);
            gridOrderInformation.Rows[5].Cells["OtherValue"].Value = "";
            gridOrderInformation.Rows[6].Cells["Key"].Value = TcTextTranslation.ArabizingFormText(ORDER_DETAILS_LBL, 70);
            gridOrderInformation.Rows[6].Cells["Value"].Value = "";
            // Row 6 has only one pair; its OtherKey and OtherValue stay blank, and FillData keeps
            // OtherValue blank as well.
            gridOrderInformation.Rows[6].Cells["OtherKey"].Value = "";
            gridOrderInformation.Rows[6].Cells["OtherValue"].Value = "";

            gridOrderInformation.ShowVerticalGridlines = true;
            gridOrderInformation.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            gridOrderInformation.ShowHorizontalGridlines = true;
            gridOrderInformation.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            gridOrderInformation.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            gridOrderInformation.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            gridOrderInformation.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            gridOrderInformation.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
        }

        /// <summary>
        /// Header columns: extension, ticket ID, quantity and price. The widths given here are
        /// placeholders, because DoResize_gridFillDetails overwrites all four from the grid width.
        /// </summary>
        private void InitGridFillDetails()
        {
            gridFillDetails.RowHeader.Visible = false;
            gridFillDetails.FollowGlobalSettings = false;
            gridFillDetails.SelectionMode = iGSelectionMode.None;
            gridFillDetails.FocusRect = false;
            gridFillDetails.Header.AllowPress = false;

            AddColumnToGrid(gridFillDetails, "OrderExtension", TcTextTranslation.ArabizingFormText(ORDER_DETAILS_LBL, 71), 25, false, false);
            AddColumnToGrid(gridFillDetails, "MarketTicketID", TcTextTranslation.ArabizingFormText(ORDER_DETAILS_LBL, 72), 80, false, false);
            AddColumnToGrid(gridFillDetails, "Quantity", TcTextTranslation.ArabizingFormText(ORDER_DETAILS_LBL, 73), 80, false, false);
            AddColumnToGrid(gridFillDetails, "Price", TcTextTranslation.ArabizingFormText(ORDER_DETAILS_LBL, 74), 85, false, false);

            gridFillDetails.ShowVerticalGridlines = true;
            gridFillDetails.ShowHLastRowLine = true;
            gridFillDetails.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            gridFillDetails.ShowHorizontalGridlines = true;
            gridFillDetails.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            gridFillDetails.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            gridFillDetails.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            gridFillDetails.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            gridFillDetails.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
            // Header and data rows are 35 pixels each, which the 72-pixel starting height and the
            // 35-per-item growth in UpdateScreenAccordingToActions rely on.
            gridFillDetails.Header.Rows[0].Height = 35;
            gridFillDetails.Header_ForeColor = Main.CurrentTheme.SeldaBex_OrderDetails_Label_ForeColor;
            gridFillDetails.DefaultRow.Height = 35;
        }

        /// <summary>
        /// Two columns, date and description. The description wraps and rows are 65 pixels tall, so
        /// several lines of trail text fit in each row.
        /// </summary>
        private void InitGridOrderTrail()
        {
            gridOrderTrail.RowHeader.Visible = false;
            gridOrderTrail.FollowGlobalSettings = false;
            gridOrderTrail.SelectionMode = iGSelectionMode.None;
            gridOrderTrail.FocusRect = false;
            gridOrderTrail.Header.AllowPress = false;

            // AddColumnToGrid returns the column so its style can be adjusted: the date is
            // centred, overriding the default MiddleLeft.
            var col = AddColumnToGrid(gridOrderTrail, "Date", TcTextTranslation.ArabizingFormText(ORDER_DETAILS_LBL, 75), 25, false, false);
            col.CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
            col = AddColumnToGrid(gridOrderTrail, "Description", TcTextTranslation.ArabizingFormText(ORDER_DETAILS_LBL, 76), 80, false, false);
            col.CellStyle.TextFormatFlags = iGStringFormatFlags.WordWrap;
            gridOrderTrail.ShowVerticalGridlines = true;
            gridOrderTrail.ShowVerticalGridlines = true;
            gridOrderTrail.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;
            gridOrderTrail.ShowHorizontalGridlines = true;
            gridOrderTrail.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            gridOrderTrail.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;
            gridOrderTrail.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            gridOrderTrail.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            gridOrderTrail.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;
            gridOrderTrail.Header.Rows[0].Height = 35;
            gridOrderTrail.Header_ForeColor = Main.CurrentTheme.SeldaBex_OrderDetails_Label_ForeColor;
            gridOrderTrail.DefaultRow.Height = 65;
            // Built after the grid's font settings so the underline variant matches the trail
            // grid's base font. Both formatting handlers reuse this one instance.
            _underLineFont = new Font(gridOrderTrail.Font, FontStyle.Underline);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Runs on the UI thread from PublishOrderDetails. A null argument fills nothing. An
        /// exception, for example from a null OrderExpiry or FillDetails, is logged and leaves the
        /// grids partly filled. In every case the finally block hides the loading image.
        /// </summary>
        private void FillData(cls_SeldaBexOrderDetailsInfo orderDetailsInfo)
        {
            try
            {
                if (orderDetailsInfo != null)
                {
                    // Each assignment targets the row and column whose label was set in
                    // InitGridOrderInformation. The order type goes through the service's
                    // translation rather than being shown raw.
                    gridOrderInformation.Rows[0].Cells["Value"].Value = orderDetailsInfo.UserName;
                    gridOrderInformation.Rows[0].Cells["OtherValue"].Value = SeldaBexService.TranslateSeldaBexOrderType(orderDetailsInfo.OrderType);
                    gridOrderInformation.Rows[1].Cells["Value"].Value = orderDetailsInfo.Market;
                    gridOrderInformation.Rows[1].Cells["OtherValue"].Value = orderDetailsInfo.OrderStatus;
                    gridOrderInformation.Rows[2].Cells["Value"].Value = orderDetailsInfo.Symbol;
                    gridOrderInformation.Rows[2].Cells["OtherValue"].Value = orderDetailsInfo.OrderExpiry.Description;
                    gridOrderInformation.Rows[3].Cells["Value"].Value = orderDetailsInfo.MarketOrderID;
                    gridOrderInformation.Rows[3].Cells["OtherValue"].Value = orderDetailsInfo.OriginalQuantity;
                    gridOrderInformation.Rows[4].Cells["Value"].Value = orderDetailsInfo.PlacedDate;
                    gridOrderInformation.Rows[4].Cells["OtherValue"].Value = orderDetailsInfo.TotalCommission;
                    gridOrderInformation.Rows[5].Cells["Value"].Value = orderDetailsInfo.SubmitDate;
                    gridOrderInformation.Rows[5].Cells["OtherValue"].Value = orderDetailsInfo.SpecialInstruction;
                    gridOrderInformation.Rows[6].Cells["Value"].Value = orderDetailsInfo.PlacedOrLastModifiedLimit;
                    gridOrderInformation.Rows[6].Cells["OtherValue"].Value = "";
                    //
                    foreach (var item in orderDetailsInfo.FillDetails.Items)
                    {
                        iGRow newRow = gridFillDetails.Rows.Add();
                        newRow.Cells["OrderExtension"].Value = item.OrderExtension;
                        newRow.Cells["MarketTicketID"].Value = item.MarketTicketID;
                        newRow.Cells["Quantity"].Value = item.Quantity;
                        newRow.Cells["Price"].Value = item.Price;
                    }
                    // Extra summary row after the fills, with only Quantity and Price set (total
                    // quantity and average price). Extension and ticket ID stay empty. This row is
                    // the one the grid's base height already covers.
                    iGRow newRowTotal = gridFillDetails.Rows.Add();
                    newRowTotal.Cells["Quantity"].Value = orderDetailsInfo.FillDetails.TotalQuantity;
                    newRowTotal.Cells["Price"].Value = orderDetailsInfo.FillDetails.AveragePrice;
                    //
                    foreach (var item in orderDetailsInfo.OrderTrail)
                    {
                        iGRow newRow = gridOrderTrail.Rows.Add();
                        newRow.Cells["Date"].Value = item.Date;
                        // HTML tags are stripped from trail descriptions before display.
                        newRow.Cells["Description"].Value = TextUtils.StripHtmlTags(item.Description);
                    }
                    // Resizing happens after the rows are added, because the new heights depend on
                    // the item and trail counts.
                    UpdateScreenAccordingToActions(orderDetailsInfo);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                m_loadingPanel.HideLoadingImage();
            }
        }

        /// <summary>
        /// Suspends drawing and resets sizes for the loaded data. Each grid loses the panel's
        /// vertical scrollbar width, whether or not the bar is visible. The fill and trail grids
        /// grow to fit their rows, and the trail label and grid are pushed down under the taller
        /// fill grid. Exceptions are not caught here; they reach FillData's handler after endUpdate
        /// runs.
        /// </summary>
        private void UpdateScreenAccordingToActions(cls_SeldaBexOrderDetailsInfo orderDetailsInfo)
        {
            try
            {
                DrawingUtils.beginUpdate(this);
                #region gridOrderInformation
                gridOrderInformation.Size = new Size(gridOrderInformation.Width - m_pnlMain.VerticalScroll.Width,gridOrderInformation.Height);
                #endregion

                #region gridFillDetails
                // Grows by 35 per fill item. For example, three items take the height from 72 to
                // 72 + 105 = 177.
                gridFillDetails.Size = new Size(gridFillDetails.Width - m_pnlMain.VerticalScroll.Width,gridFillDetails.Height + (35 * orderDetailsInfo.FillDetails.Items.Count));
                #endregion
                #region lblOrderTrail
                // Restacks the trail section 20 pixels under the fill grid's new bottom, as in
                // InitDesigner.
                lblOrderTrail.Top = gridFillDetails.Bottom + 20;
                #endregion

                #region gridOrderTrail
                gridOrderTrail.Top = lblOrderTrail.Bottom + 2;
                // Grows by 65 per trail entry. Two entries take the height from 72 to 202.
                gridOrderTrail.Size = new Size(gridOrderTrail.Width - m_pnlMain.VerticalScroll.Width,gridOrderTrail.Height + (65 * orderDetailsInfo.OrderTrail.Count));
                #endregion
                #region lblTitle
                // All three labels take the trail grid's trimmed width so the headings stay
                // aligned with the grids.
                lblTitle.Size = new Size(gridOrderTrail.Width,lblTitle.Height);
                #endregion

                #region lblOrderTrail
                lblOrderTrail.Size = new Size(gridOrderTrail.Width,lblOrderTrail.Height);
                #endregion

                #region lblFillDetails
                lblFillDetails.Size = new Size(gridOrderTrail.Width,lblFillDetails.Height);
                #endregion

                #region updatebtnapply
                // If the panel now scrolls, the OK button shifts by the scrollbar width: right
                // when Arabic, left otherwise. Y is reset to 15 below the panel in both cases.
                if (GlobalFlags.IsArabic)
                {
                    if (m_pnlMain.VerticalScroll.Visible)
                    {
                        btnOK.Location = new Point(btnOK.Location.X + m_pnlMain.VerticalScroll.Width, m_pnlMain.Bottom + 15);
                    }
                }
                else
                {
                    if (m_pnlMain.VerticalScroll.Visible)
                    {
                        btnOK.Location = new Point(btnOK.Location.X - m_pnlMain.VerticalScroll.Width, m_pnlMain.Bottom + 15);
                    }
                }
                #endregion
                // Column widths are recomputed last, from the grid widths just trimmed above.
                DoResize_gridOrderInformation();
                DoResize_gridFillDetails();
                DoResize_gridOrderTrail();
            }
            finally
            {
                // In finally so drawing resumes even if a resize step throws.
                DrawingUtils.endUpdate(this);
            }
        }

        private void DoResize_gridOrderInformation()
        {
        }
        /// <summary>
        /// Splits the width in sixths as 2 : 2 : 1, and the last column takes the rest so no pixels
        /// are lost to integer division. For a grid 800 wide: nWidth 798, sixth 133, columns 266,
        /// 266, 133 and 798 − 665 = 133.
        /// </summary>
        private void DoResize_gridFillDetails()
        {
            int nWidth = gridFillDetails.Width - 2;
            var w1 = nWidth / 6;
            gridFillDetails.Cols[0].Width = w1 * 2;
            gridFillDetails.Cols[1].Width = w1 * 2;
            gridFillDetails.Cols[2].Width = w1 * 1;
            // Indexes the last column through Cols.Count, which is the fourth of the four columns
            // added in InitGridFillDetails.
            gridFillDetails.Cols[gridFillDetails.Cols.Count - 1].Width = nWidth - (w1 * 5);
        }

        /// <summary>
        /// The date column gets 20% of the width, truncated, and the description gets the rest. For
        /// nWidth 798: 159 and 639.
        /// </summary>
        private void DoResize_gridOrderTrail()
        {
            int nWidth = gridOrderTrail.Width - 2;
            gridOrderTrail.Cols[0].Width = (int)(nWidth * 0.20);
            gridOrderTrail.Cols[1].Width = (nWidth - gridOrderTrail.Cols[0].Width);
        }
        #endregion

        #region Grids

        /// <summary>
        /// Wraps the grid's AddDefaultColumn and fixes each column as unsorted, not selectable, not
        /// sizable and not movable, left-aligned with no trimming. It returns the column so callers
        /// can override the style.
        /// </summary>
        private iGCol AddColumnToGrid(CustomGrid grid, string colKey, string colText, int colWidth, bool isNuermic, bool isSortable = true)
        {
            var col = grid.AddDefaultColumn(colKey, colText, colWidth, isNuermic, isSortable, false);
            col.CellStyle.Type = iGCellType.Default;
            col.SortType = iGSortType.None;
            col.CellStyle.ReadOnly = iGBool.False;
            col.CellStyle.Selectable = iGBool.False;
            col.CellStyle.TextAlign = iGContentAlignment.MiddleLeft;
            col.CellStyle.TextTrimming = iGStringTrimming.None;
            col.CellStyle.Enabled = iGBool.True;
            col.AllowSizing = false;
            col.AllowMoving = false;
            col.SortType = iGSortType.None;
            return col;
        }
        /// <summary>
        /// Rows alternate colours from the current grid colour settings, read again for every
        /// formatted cell. Even row indexes (0, 2, …) get Odd_BackColor with Even_ForeColor, and
        /// odd indexes get the reverse pair. A cell whose AuxValue2 reads "Rejected" switches to
        /// the underlined font and the theme's rejected colour.
        /// </summary>
        private void Grids_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                clsMarketWatchColumnColor _colors = new clsMarketWatchColumnColor(
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1,
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2,
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                e.BackColor = e.RowIndex % 2 != 1 ? _colors.Odd_BackColor : _colors.Even_BackColor;
                e.ForeColor = e.RowIndex % 2 != 1 ? _colors.Even_ForeColor : _colors.Odd_ForeColor;
                iGCell c = ((CustomGrid)sender).Cells[e.RowIndex, e.ColIndex];
                // AuxValue2 is compared as text, so only the exact string "Rejected" triggers the
                // style; null or empty values keep the alternating colours.
                if (!string.IsNullOrEmpty(ConversionUtils.ToString(c.AuxValue2)) && ConversionUtils.ToString(c.AuxValue2) == "Rejected")
                {
                    e.Font = _underLineFont;
                    e.ForeColor = Main.CurrentTheme.SeldaBex_OrderDetails_Rejected_ForeColor;
                }
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        /// <summary>
        /// Applies the same alternating colour and "Rejected" rule to the trail grid, with the
        /// shared underlined font.
        /// </summary>
        private void GridOrderTrailCellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                clsMarketWatchColumnColor _colors = new clsMarketWatchColumnColor(
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1,
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2,
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                e.BackColor = e.RowIndex % 2 != 1 ? _colors.Odd_BackColor : _colors.Even_BackColor;
                e.ForeColor = e.RowIndex % 2 != 1 ? _colors.Even_ForeColor : _colors.Odd_ForeColor;
                iGCell c = ((CustomGrid)sender).Cells[e.RowIndex, e.ColIndex];
                if (!string.IsNullOrEmpty(ConversionUtils.ToString(c.AuxValue2)) && ConversionUtils.ToString(c.AuxValue2) == "Rejected")
                {
                    e.Font = _underLineFont;
                    e.ForeColor = Main.CurrentTheme.SeldaBex_OrderDetails_Rejected_ForeColor;
                }
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }
        #endregion
        #region Events

        /// <summary>
        /// Closes with OK. This is the only path to an OK result; a failed load closes with Cancel
        /// in PublishOrderDetails.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Runs when the dialog is first shown. It shows the loading image, then starts
        /// GetOrderDetails through the delegate's BeginInvoke, so the service call runs off the UI
        /// thread. No callback or EndInvoke is used; the result comes back through
        /// PublishOrderDetails.
        /// </summary>
        private void OnShown(object sender, EventArgs eventArgs)
        {
            try
            {
                m_loadingPanel.ShowLoadingImage();
                LoadOrderDetailsInvoker loadMessages = GetOrderDetails;
                loadMessages.BeginInvoke(m_portfolioId, m_orderInfo, null, null);
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }

        /// <summary>
        /// Runs on the background thread and must not touch controls. It fetches the response, then
        /// queues PublishOrderDetails on the main form's UI thread. This method has no try/catch.
        /// </summary>
        private void GetOrderDetails(string portfolioId, cls_SeldaBexOrderInfo orderInfo)
        {
            SeldaBexResponse response = SeldaBexService.Instance.GetOrderDetails(portfolioId, orderInfo);
            PublishOrderDetailsInvoker publishMessages = PublishOrderDetails;
            TcAppSharedMethods.MainForm.BeginInvoke(publishMessages, new object[] { response });
        }

        /// <summary>
        /// Runs on the UI thread. A response that fails the service's validation closes the dialog
        /// with Cancel and skips FillData. Otherwise Result is cast to the details type and passed
        /// on. A null Result gives null, so FillData fills nothing and only hides the loading
        /// image. A Result of another type throws here and is logged.
        /// </summary>
        private void PublishOrderDetails(SeldaBexResponse response)
        {
            try
            {
                if (!SeldaBexService.Instance.ValidateResponse(response, true))
                {
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
                else
                {
                    var orderDetailsInfo = (cls_SeldaBexOrderDetailsInfo)response.Result;
                    FillData(orderDetailsInfo);
                }
            }
            catch (Exception exc)
            {
                ServerLogger.Instance.LogError(exc);
            }
        }
        #endregion

        #region Designer
        /// <summary>
        /// Disposes the components container if it was created. The base call then disposes the
        /// form and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the 900 × 575 client size that InitDesigner's Width- and Height-based sizes are
        /// computed from, so it must run before InitDesigner.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            Text = ORDER_DETAILS_LBL;
            ClientSize = new Size(900, 575);
        }
        #endregion
    }
}
