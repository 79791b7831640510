/*
 * Shows a modal confirmation for a TradeStation buy or sell order before it is sent, filled from
 * an estimate response and the order properties passed to the constructor. The constructor builds
 * the controls, adds grid columns, applies right-to-left mirroring, sets title-bar values and only
 * then fills the data, so the warning label's size change can reflow everything below it. The form
 * paints its own title bar, moves when dragged by its top strip, and closes with DialogResult.OK
 * from the send button or DialogResult.Cancel from the cancel or close button. Callers read
 * DialogResult and DontShowConfimrationAgain after it closes.
 */
#region Import

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvteRio.Windows.iGridLib;
using EvteRio.Windows.iGridLib.Collections;
using EvteRio.Windows.iGridLib.ScrollBar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomFlatButton;
using FenvoVo.CustomControls.CustomGridControl;
using TickerChartLive.Services.Trading.TradeStation;
using TickerChartLive.Services.ApplicationProperties;
using ObtaRia;
using TickerChartLive_Properties;
using Common;
using Common.ServerLogger;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TextTranslation;

#endregion

namespace TickerChartLive.Views.Dialogs.Trading.TradeStation
{
    /// <summary>
    /// Borderless-looking form with a painted title bar; its layout is computed from the 410-pixel
    /// width set in InitializeComponent, so changing that size shifts every control position
    /// derived from this.Width.
    /// </summary>
    public class TradeStationBuyAndSellConfirmDialog : Form
    {
        #region Designing 

        /// <summary>
        /// Send-button colours are read from the current theme when the form is constructed,
        /// because field initializers run before the constructor body; a theme change after that
        /// does not update an open dialog.
        /// </summary>
        private Color btnSend_ForeColor = ObtaRia.Main.CurrentTheme.TradeStationBuyAndSell_SendButton_ForeColor;
        private Color btnSend_BuyState_BackColor = Main.CurrentTheme.TradeStationBuyAndSell_SendButton_Buy_BackColor;
        private Color btnSend_BuyState_HoverBackColor = Main.CurrentTheme.TradeStationBuyAndSell_SendButton_Buy_HoverBackColor;
        private Color btnSend_BuyState_BorderColor = Main.CurrentTheme.TradeStationBuyAndSell_SendButton_Buy_BorderColor;
        private Color btnSend_BuyState_HoverBorderColor = Main.CurrentTheme.TradeStationBuyAndSell_SendButton_Buy_HoverBorderColor;
        private Color btnSend_SellState_BackColor = Main.CurrentTheme.TradeStationBuyAndSell_SendButton_Sell_BackColor;
        private Color btnSend_SellState_HoverBackColor = Main.CurrentTheme.TradeStationBuyAndSell_SendButton_Sell_HoverBackColor;
        private Color btnSend_SellState_BorderColor = Main.CurrentTheme.TradeStationBuyAndSell_SendButton_Sell_BorderColor;
        private Color btnSend_SellState_HoverBorderColor = Main.CurrentTheme.TradeStationBuyAndSell_SendButton_Sell_HoverBorderColor;

        #endregion

        #region Properties

        /// <summary>
        /// True only between a left-button press inside the top 30 pixels and the next mouse-up;
        /// while set, MouseMove drags the form.
        /// </summary>
        private bool _isSendOrderButtonClicked;
        /// <summary>
        /// Horizontal offset from the form's left edge to the cursor at the moment dragging
        /// started, in screen coordinates, so the form keeps the same grip point while moving.
        /// </summary>
        private int _lastX;
        private int _lastY;
        private TradeStationBuySellProperties _tradeStationBuySellProperties;
        /// <summary>
        /// Mirrors the checkbox state on every change; callers read it after the dialog closes to
        /// decide whether to show this confirmation next time.
        /// </summary>
        public bool DontShowConfimrationAgain { get; private set; }

        #endregion

        #region Private Fields

        /// <summary>
        /// Supplies the estimated price, commission and total shown in the grids; it is only read,
        /// in FillConfirmationData.
        /// </summary>
        private TradeStationConfirmOrderResultInfo _confirmOrderResponse;

        #endregion

        #region Controls

        internal InnerButton btnCloseForm;
        internal CustomLabel lblOrderDetailsTitle;
        internal CustomGrid grdOrderDetails;
        internal CustomLabel lblValueDetailsTitle;
        internal CustomGrid grdValueDetails;
        internal CustomLabel lblWarningMessage;
        internal CustomCheckBox chkDontShowWarningAgain;
        internal CustomFlatButton btnSend;
        internal CustomFlatButton btnCancel;

        private IContainer components;

        #endregion

        #region Constructor

        /// <summary>
        /// The call order matters: InitDesign reads this.Width set by InitializeComponent, the grid
        /// setup needs the grids InitDesign creates, UpdateLayout mirrors positions only after
        /// every control is added, and FillConfirmationData must come last because it writes cells
        /// by the column keys added earlier and sets the warning text that triggers the vertical
        /// reflow.
        /// </summary>
        public TradeStationBuyAndSellConfirmDialog(TradeStationConfirmOrderResultInfo confirmOrderResponse, TradeStationBuySellProperties properties)
        {
            _confirmOrderResponse = confirmOrderResponse;
            _tradeStationBuySellProperties = properties;
            InitializeComponent();
            InitDesign();
            InitGridOrderDetails();
            InitGridValueDetails();
            SetControlsDirection();
            UpdateLayout();
            UpdateTitleProperties();
            FillConfirmationData();
            // FixedSingle is applied only after all layout is done, so the width used for
            // positioning is still the 410 set in InitializeComponent.
            BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        #endregion

        #region Desing Methodes

        /// <summary>
        /// Creates every control, wires its events and stacks them vertically from y = 40 under the
        /// painted title bar, each Top derived from the Bottom of the control above it. With the
        /// form 410 wide, the full-width controls are 410 - 10 - 10 = 390 wide with a 10-pixel
        /// margin on each side.
        /// </summary>
        private void InitDesign()
        {
            this.btnCloseForm = new InnerButton();
            this.lblOrderDetailsTitle = new CustomLabel();
            this.grdOrderDetails = new CustomGrid();
            this.grdOrderDetails.CellDynamicFormatting += Grids_CellDynamicFormatting;
            this.lblValueDetailsTitle = new CustomLabel();
            this.grdValueDetails = new CustomGrid();
            this.grdValueDetails.CellDynamicFormatting += Grids_CellDynamicFormatting;
            this.lblWarningMessage = new CustomLabel();
            this.chkDontShowWarningAgain = new CustomCheckBox();
            this.chkDontShowWarningAgain.CheckedChanged += ChkWithNoConfirmation_CheckedChanged;
            this.btnSend = new CustomFlatButton();
            this.btnCancel = new CustomFlatButton();

            this.btnCloseForm.InactiveImage = Main.CurrentTheme.MessageBox_CloseImageInactive;
            this.btnCloseForm.ActiveImage = Main.CurrentTheme.MessageBox_CloseImageInactive;
            this.btnCloseForm.HighlightedImage = Main.CurrentTheme.MessageBox_CloseImageActive;
            this.btnCloseForm.Click += btnCloseWindow_Click;
            this.btnCloseForm.TabStop = false;

            this.lblWarningMessage.BackColor = Main.CurrentTheme.TechnicalSupport_NoteBackColor;
            this.lblWarningMessage.Location = new Point(10, 40);
            this.lblWarningMessage.AutoSize = true;
            // Equal minimum and maximum widths with a maximum height of 0 let AutoSize grow the
            // label only downward as its text wraps, which raises SizeChanged and moves everything
            // below it.
            this.lblWarningMessage.MaximumSize = new Size(this.Width - 10 - 10, 0);
            this.lblWarningMessage.MinimumSize = new Size(this.Width - 10 - 10, 0);
            this.lblWarningMessage.Padding = new Padding(10);
            this.lblWarningMessage.NonResizableFont = true;
            this.lblWarningMessage.SizeChanged += LblWarningMessage_SizeChanged;

            this.lblOrderDetailsTitle.AutoSize = false;
            this.lblOrderDetailsTitle.BackColor = Color.Transparent;
            this.lblOrderDetailsTitle.Location = new Point(10, lblWarningMessage.Bottom + 10);
            this.lblOrderDetailsTitle.Size = new Size(this.Width - 10 - 10, 20);
            this.lblOrderDetailsTitle.NonResizableFont = true;
            this.lblOrderDetailsTitle.FontMapper = Main.CurrentTheme.NormalBoldFont;
            this.lblOrderDetailsTitle.TextAlign = ContentAlignment.MiddleCenter;

            // The grids are 52 pixels tall, enough for the 25-pixel header row plus one 25-pixel
            // data row and the flat border.
            this.grdOrderDetails.Location = new Point(10, lblOrderDetailsTitle.Bottom + 10 - 5);
            this.grdOrderDetails.Name = "grdOrderDetails";
            this.grdOrderDetails.Size = new Size(lblOrderDetailsTitle.Width, 52);
            this.grdOrderDetails.TabStop = false;
            this.grdOrderDetails.VScrollBar.Visibility = iGScrollBarVisibility.Hide;
            this.grdOrderDetails.HScrollBar.Visibility = iGScrollBarVisibility.Hide;
            this.grdOrderDetails.BorderStyle = iGBorderStyle.Flat;
            this.grdOrderDetails.BorderColor = this.grdOrderDetails.HorizontalGridlinesColor;
            this.grdOrderDetails.NonResizableFont = true;

            this.lblValueDetailsTitle.BackColor = Color.Transparent;
            this.lblValueDetailsTitle.Location = new Point(10, grdOrderDetails.Bottom + 25);
            this.lblValueDetailsTitle.Size = new Size(lblOrderDetailsTitle.Width, 21);
            this.lblValueDetailsTitle.NonResizableFont = true;
            this.lblValueDetailsTitle.FontMapper = Main.CurrentTheme.NormalBoldFont;
            this.lblValueDetailsTitle.TextAlign = ContentAlignment.MiddleCenter;

            this.grdValueDetails.Location = new Point(10, lblValueDetailsTitle.Bottom + 10 - 5);
            this.grdValueDetails.Name = "grdValueDetails";
            this.grdValueDetails.Size = new Size(lblOrderDetailsTitle.Width, 52);
            this.grdValueDetails.TabStop = false;
            this.grdValueDetails.VScrollBar.Visibility = iGScrollBarVisibility.Hide;
            this.grdValueDetails.HScrollBar.Visibility = iGScrollBarVisibility.Hide;
            this.grdValueDetails.BorderStyle = iGBorderStyle.Flat;
            this.grdValueDetails.BorderColor = this.grdValueDetails.HorizontalGridlinesColor;
            this.grdValueDetails.NonResizableFont = true;

            this.chkDontShowWarningAgain.BackColor = Color.Transparent;
            this.chkDontShowWarningAgain.Location = new Point(10, grdValueDetails.Bottom + 20);
            this.chkDontShowWarningAgain.Size = new Size(350, 22);
            this.chkDontShowWarningAgain.Size = new Size(390, 22);
            this.chkDontShowWarningAgain.TabIndex = 2;
            this.chkDontShowWarningAgain.UseVisualStyleBackColor = false;
            this.chkDontShowWarningAgain.NonResizableFont = true;
            // The number passed with each Arabic text is forwarded to
            // TcTextTranslation.ArabizingFormText together with the text; its meaning is defined
            // there.
            this.chkDontShowWarningAgain.Text = TcTextTranslation.ArabizingFormText("الرجاء عدم إظهار هذه الرسالة مرة أخرى", 11);

            this.btnSend.Size = new Size(100, 22);
            // Centres the button pair on the form: send starts at 410 / 2 - 100 - 10 = 95 and ends
            // at 195, and cancel starts at 195 + 20 = 215, leaving the 20-pixel gap centred on x =
            // 205.
            this.btnSend.Location = new Point(this.Width / 2 - this.btnSend.Width - 10, chkDontShowWarningAgain.Bottom + 20);
            this.btnSend.NonResizableFont = true;
            this.btnSend.TabIndex = 0;
            this.btnSend.Text = TcTextTranslation.ArabizingFormText("إرسال", 1);
            this.btnSend.Click += btnSend_Click;

            this.btnCancel.Size = new Size(100, 22);
            this.btnCancel.Location = new Point(this.btnSend.Right + 20, chkDontShowWarningAgain.Bottom + 20);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.NonResizableFont = true;
            this.btnCancel.Text += TcTextTranslation.ArabizingFormText("إلغاء", 2);
            // Cancel shares the close button's handler, so both return DialogResult.Cancel.
            this.btnCancel.Click += btnCloseWindow_Click;

            // Initial height before any warning text exists; LblWarningMessage_SizeChanged
            // recomputes it once the label has grown.
            this.Height = btnCancel.Bottom + 5;
            // The drag handlers are attached to the form itself, so only presses on the form's own
            // surface, not on child controls, can start a move.
            this.MouseDown += pnlOrderInfo_MouseDown;
            this.MouseUp += pnlOrderInfo_MouseUp;
            this.MouseMove += pnlOrderInfo_MouseMove;

            // The title bar is drawn in the Paint handler instead of being a control, which is
            // also where the close button gets its final position.
            this.Paint += OnPaint;

            this.Controls.Add(this.btnCloseForm);
            this.Controls.Add(this.lblWarningMessage);
            this.Controls.Add(this.lblOrderDetailsTitle);
            this.Controls.Add(this.grdOrderDetails);
            this.Controls.Add(this.lblValueDetailsTitle);
            this.Controls.Add(this.grdValueDetails);
            this.Controls.Add(this.chkDontShowWarningAgain);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.btnCancel);
        }
        /// <summary>
        /// Re-stacks every control below the warning label with the same spacing InitDesign used,
        /// then sizes the form to the cancel button's bottom plus 10. It returns early while the
        /// text is empty, so the resize done in InitDesign before any text is set leaves the layout
        /// alone. Only Top values change, so the horizontal mirroring done by UpdateLayout survives
        /// the reflow.
        /// </summary>
        private void LblWarningMessage_SizeChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(lblWarningMessage.Text)) return;

            lblOrderDetailsTitle.Top = lblWarningMessage.Bottom + 10;
            grdOrderDetails.Top = lblOrderDetailsTitle.Bottom + 10 - 5;
            lblValueDetailsTitle.Top = grdOrderDetails.Bottom + 25;
            grdValueDetails.Top = lblValueDetailsTitle.Bottom + 10 - 5;
            chkDontShowWarningAgain.Top = grdValueDetails.Bottom + 20;
            btnSend.Top = chkDontShowWarningAgain.Bottom + 20;
            btnCancel.Top = chkDontShowWarningAgain.Bottom + 20;
            this.Height = btnCancel.Bottom + 10;
        }
        /// <summary>
        /// Sets right-to-left on the form only in Arabic mode; control positions are mirrored
        /// separately in UpdateLayout.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic) return;

            this.RightToLeft = RightToLeft.Yes;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Writes the warning text first, which resizes the label and reflows the layout, then puts
        /// one row into each grid using the column keys from InitGridOrderDetails and
        /// InitGridValueDetails; a key with no matching column would fail the cell lookup. Prices
        /// and amounts are formatted by the symbol's market, and the send and cancel colours are
        /// chosen from the order's trade action.
        /// </summary>
        private void FillConfirmationData()
        {
            lblWarningMessage.Text = TcTextTranslation.ArabizingFormText("هام : هذه العملية المنفذة هي عملية وهمية بحتة، هدفها الوحيد هو ان تقرر القرار الصائب فيما اذا كنت سترغب باجراء تلك العملية أم لا.", 0);
            string orderType = TradeStationService.TranslateOrderType(_tradeStationBuySellProperties.OrderInfo.OrderType);
            lblOrderDetailsTitle.Text = string.Format(TcTextTranslation.ArabizingFormText("تفاصيل {0}", 9), orderType);

            string quantity = ConversionUtils.ToString(_tradeStationBuySellProperties.OrderInfo.Quantity, "N0");
            string symbol = _tradeStationBuySellProperties.OrderInfo.FullSymbol;
            // The Symbol column shows the company name looked up from the full symbol, not the
            // symbol itself.
            string companyName = MarketsInfoService.Instance.GetCompanyName(symbol);
            // The price shown is the estimated price from the confirmation response, not a price
            // taken from the order properties.
            string price = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(symbol, _confirmOrderResponse.EstimatedPrice);

            iGRow orderRow = grdOrderDetails.Rows.Add();
            orderRow.Cells["Qnt"].Value = quantity;
            orderRow.Cells["Symbol"].Value = companyName;
            orderRow.Cells["Order Price"].Value = price;

            // The header height is set again to 25 after the row is added, matching the value set
            // during grid setup.
            grdOrderDetails.Header.Rows[0].Height = 25;

            lblValueDetailsTitle.Text = TcTextTranslation.ArabizingFormText("تفاصيل القيمة", 10);

            iGRow valueRow = grdValueDetails.Rows.Add();
            valueRow.Cells["Commission"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(symbol, _confirmOrderResponse.EstimatedCommission);
            valueRow.Cells["Order Value"].Value = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(symbol, _confirmOrderResponse.EstimatedTotal);
            
            grdValueDetails.Header.Rows[0].Height = 25;
            // Only TradeStationOrderAction.Buy gets the buy colours; every other action falls into
            // the sell branch.
            if (_tradeStationBuySellProperties.OrderInfo.TradeAction == TradeStationOrderAction.Buy)
            {
                this.btnSend.Button_ForeColor_Idle = btnSend_ForeColor;
                this.btnSend.Button_ForeColor_Hover = btnSend_ForeColor;
                this.btnSend.Button_BackColor_Idle = btnSend_BuyState_BackColor;
                this.btnSend.Button_BackColor_Hover = btnSend_BuyState_HoverBackColor;
                this.btnSend.Button_BorderColor_Idle = btnSend_BuyState_BorderColor;
                this.btnSend.Button_BorderColor_Hover = btnSend_BuyState_BorderColor;
                this.btnSend.Button_Pressed_BackColor = btnSend_BuyState_HoverBackColor;

                this.btnCancel.Button_ForeColor_Idle = ObtaRia.Main.CurrentTheme.TradeStation_BuyAndSell_Buy_Buttons_ForeColor;
                this.btnCancel.Button_ForeColor_Hover = ObtaRia.Main.CurrentTheme.TradeStation_BuyAndSell_Buy_Buttons_ForeColor;
                this.btnCancel.Button_BackColor_Idle = ObtaRia.Main.CurrentTheme.TradeStation_BuyAndSell_Buy_ButtonCancel_BackColor;
                this.btnCancel.Button_BackColor_Hover = ObtaRia.Main.CurrentTheme.TradeStation_BuyAndSell_Buy_ButtonCancel_HoverBackColor;
                this.btnCancel.Button_Pressed_BackColor = ObtaRia.Main.CurrentTheme.TradeStation_BuyAndSell_Buy_ButtonCancel_HoverBackColor;
                // Cancel-button border colours are set only under the light theme; other themes
                // keep the button's existing border colours.
                if (Main.CurrentThemeName == ApplicationTheme.LightTheme)
                {
                    this.btnCancel.Button_BorderColor_Idle = ObtaRia.Main.CurrentTheme.TradeStation_BuyAndSell_Buy_ButtonCancel_BackColor;
                    this.btnCancel.Button_BorderColor_Hover = ObtaRia.Main.CurrentTheme.TradeStation_BuyAndSell_Buy_ButtonCancel_HoverBackColor;
                }
            }
            else
            {
                this.btnSend.Button_ForeColor_Idle = btnSend_ForeColor;
                this.btnSend.Button_ForeColor_Hover = btnSend_ForeColor;
                this.btnSend.Button_BackColor_Idle = btnSend_SellState_BackColor;
                this.btnSend.Button_BackColor_Hover = btnSend_SellState_HoverBackColor;
                this.btnSend.Button_BorderColor_Idle = btnSend_SellState_BorderColor;
                this.btnSend.Button_BorderColor_Hover = btnSend_SellState_BorderColor;
                this.btnSend.Button_Pressed_BackColor = btnSend_SellState_HoverBackColor;

                this.btnCancel.Button_ForeColor_Idle = ObtaRia.Main.CurrentTheme.TradeStation_BuyAndSell_Buy_Buttons_ForeColor;
                this.btnCancel.Button_ForeColor_Hover = ObtaRia.Main.CurrentTheme.TradeStation_BuyAndSell_Buy_Buttons_ForeColor;
                this.btnCancel.Button_BackColor_Idle = ObtaRia.Main.CurrentTheme.TradeStation_BuyAndSell_Sell_ButtonCancel_BackColor;
                this.btnCancel.Button_BackColor_Hover = ObtaRia.Main.CurrentTheme.TradeStation_BuyAndSell_Sell_ButtonCancel_HoverBackColor;
                this.btnCancel.Button_Pressed_BackColor = ObtaRia.Main.CurrentTheme.TradeStation_BuyAndSell_Sell_ButtonCancel_HoverBackColor;
                if (Main.CurrentThemeName == ApplicationTheme.LightTheme)
                {
                    this.btnCancel.Button_BorderColor_Idle = ObtaRia.Main.CurrentTheme.TradeStation_BuyAndSell_Sell_ButtonCancel_BackColor;
                    this.btnCancel.Button_BorderColor_Hover = ObtaRia.Main.CurrentTheme.TradeStation_BuyAndSell_Sell_ButtonCancel_HoverBackColor;
                }
            }

        }

        /// <summary>
        /// Arabzing is done after initializing the controls that we need to modifiy its location in an easy way
        /// </summary>
        private void UpdateLayout()
        {
            // Mirrors each control horizontally with newX = Width - X - control width. For
            // example, the warning label at x = 10 and 390 wide stays at 410 - 10 - 390 = 10,
            // while send (x = 95) moves to 410 - 95 - 100 = 215 and cancel (x = 215) moves to 95,
            // so the two buttons swap sides. It runs once; later reflows change only Top.
            if (!GlobalFlags.IsArabic) return;

            foreach (Control control in this.Controls)
            {
                control.Location = new Point(this.Width - control.Location.X - control.Width, control.Location.Y);
            }
        }

        /// <summary>
        /// Turns the order grid into a read-only display: no row header, no selection, no focus
        /// rectangle and no header clicks, with its own settings instead of the global grid
        /// settings.
        /// </summary>
        private void InitGridOrderDetails()
        {
            grdOrderDetails.RowHeader.Visible = false;
            grdOrderDetails.FollowGlobalSettings = false;
            grdOrderDetails.SelectionMode = iGSelectionMode.None;
            grdOrderDetails.FocusRect = false;
            grdOrderDetails.Header.AllowPress = false;

            // Splits the usable width (grid width minus 2 for the border) into quarters and gives
            // the remainder to quantity. At 390 wide, colWidth = 388 / 4 = 97, quantity gets 388 -
            // 194 = 194, and symbol and price get 97 each, filling 388 exactly.
            int colWidth = (grdOrderDetails.Width - 2) / 4;
            // Columns are created through AddColumnToGrid, which left-aligns the cells, so the
            // centre alignment here is applied to the returned column afterwards.
            AddColumnToGrid(grdOrderDetails, "Qnt", TcTextTranslation.ArabizingFormText("الكمية", 3), grdOrderDetails.Width - 2 - colWidth * 2, false, false).CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
            AddColumnToGrid(grdOrderDetails, "Symbol", TcTextTranslation.ArabizingFormText("الشركة", 4), colWidth, true, false).CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
            AddColumnToGrid(grdOrderDetails, "Order Price", TcTextTranslation.ArabizingFormText("سعر التنفيذ", 5), colWidth, true, false).CellStyle.TextAlign = iGContentAlignment.MiddleCenter;

            grdOrderDetails.ShowVerticalGridlines = true;
            // Gridline and selection colours come from the application's grid colour settings at
            // construction time.
            grdOrderDetails.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;

            grdOrderDetails.ShowHorizontalGridlines = true;
            grdOrderDetails.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;

            grdOrderDetails.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            grdOrderDetails.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            grdOrderDetails.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            grdOrderDetails.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;

            grdOrderDetails.DefaultRow.Height = 25;
            grdOrderDetails.Header.Rows[0].Height = 25;
            grdOrderDetails.Header_ForeColor = ObtaRia.Main.CurrentTheme.TradeStation_OrderDetails_Label_ForeColor;
        }
        /// <summary>
        /// Builds the value grid the same way as the order grid, with two columns instead of three.
        /// </summary>
        private void InitGridValueDetails()
        {
            grdValueDetails.RowHeader.Visible = false;
            grdValueDetails.FollowGlobalSettings = false;
            grdValueDetails.SelectionMode = iGSelectionMode.None;
            grdValueDetails.FocusRect = false;
            grdValueDetails.Header.AllowPress = false;

            int colWidth = (grdValueDetails.Width - 2) / 4;
            // The commission column takes everything but one quarter. At 390 wide, colWidth = 97
            // and commission gets 388 - 97 = 291, so both columns fill 388. The width is read from
            // grdOrderDetails, which InitDesign gives the same width as this grid.
            AddColumnToGrid(grdValueDetails, "Commission", TcTextTranslation.ArabizingFormText("العمولة", 6), grdOrderDetails.Width - 2 - colWidth, true, false).CellStyle.TextAlign = iGContentAlignment.MiddleCenter;
            AddColumnToGrid(grdValueDetails, "Order Value", TcTextTranslation.ArabizingFormText("قيمة الطلب", 7), colWidth, true, false).CellStyle.TextAlign = iGContentAlignment.MiddleCenter;

            grdValueDetails.ShowVerticalGridlines = true;
            grdValueDetails.VerticalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.VerticalGridlinesColor;

            grdValueDetails.ShowHorizontalGridlines = true;
            grdValueDetails.HorizontalGridlinesColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.HorizontalGridlinesColor;

            grdValueDetails.UseSelectionCustomSettings = ApplicationStateService.Instance.ApplicationProperties.GridColors.UseGridSelectionCutomSettings;
            grdValueDetails.Grid_Selection_BackColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BackColor;
            grdValueDetails.Grid_Selection_ForeColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_FontColor;
            grdValueDetails.Grid_Selection_BorderColor = ApplicationStateService.Instance.ApplicationProperties.GridColors.SelectedRow_BorderColor;

            grdValueDetails.DefaultRow.Height = 25;
            grdValueDetails.Header.Rows[0].Height = 25;
            grdValueDetails.Header_ForeColor = ObtaRia.Main.CurrentTheme.TradeStation_OrderDetails_Label_ForeColor;
        }
        /// <summary>
        /// Creates a column through the grid's AddDefaultColumn and then overrides its style: cells
        /// are not selectable, sorting is off, and the user cannot resize or move the column. Text
        /// is left-aligned here, so callers that want another alignment set it on the returned
        /// column.
        /// </summary>
        private iGCol AddColumnToGrid(CustomGrid grid, string colKey, string colText, int colWidth, bool isNuermic, bool isSortable = true)
        {
            iGCol col = grid.AddDefaultColumn(colKey, colText, colWidth, isNuermic, isSortable);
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

        #endregion

        #region Events

        /// <summary>
        /// Updates the public flag whenever the checkbox changes, so it always matches the
        /// checkbox's last state when the dialog closes.
        /// </summary>
        private void ChkWithNoConfirmation_CheckedChanged(object sender, EventArgs e)
        {
            this.DontShowConfimrationAgain = this.chkDontShowWarningAgain.Checked;
        }
        /// <summary>
        /// Shared by both grids to colour rows by the parity of RowIndex, using a colour item built
        /// from the application's default column colours on each call. FillConfirmationData adds
        /// only row 0, which gets Odd_BackColor and Even_ForeColor. Exceptions are logged and
        /// swallowed so one failed formatting call does not interrupt grid drawing.
        /// </summary>
        private void Grids_CellDynamicFormatting(object sender, iGCellDynamicFormattingEventArgs e)
        {
            try
            {
                var colorItem = new clsMarketWatchColumnColor(
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor1,
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor,
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnColor2,
                    ApplicationStateService.Instance.ApplicationProperties.GridColors.DefaultColumnFontColor);
                e.BackColor = (e.RowIndex % 2 == 1) ? colorItem.Even_BackColor : colorItem.Odd_BackColor;
                e.ForeColor = (e.RowIndex % 2 == 1) ? colorItem.Odd_ForeColor : colorItem.Even_ForeColor;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Data Methods

        /// <summary>
        /// Closing with OK is the only way this dialog reports acceptance; the caller sends the
        /// order based on that result.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #endregion

        #region Title Properties

        /// <summary>
        /// Title-bar drawing values, set once by UpdateTitleProperties and read on each paint.
        /// </summary>
        private int titleBarHeight;
        private string titleBarText;
        private FontMapper titleBarFont;
        private Color titlebarTextColor;
        private Color titlebarBackColor;
        private Color titleBarLineColor;

        /// <summary>
        /// Starts a drag only for the left button within the top 30 pixels, which covers the
        /// 28-pixel painted title bar plus its separator line. The offset is measured in screen
        /// coordinates so that moving the form does not change it.
        /// </summary>
        public void pnlOrderInfo_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Y <= 30 && e.Button == MouseButtons.Left)
            {
                _isSendOrderButtonClicked = true;
                _lastX = Cursor.Position.X - this.Left;
                _lastY = Cursor.Position.Y - this.Top;
            }
        }

        /// <summary>
        /// Any mouse-up on the form ends the drag, whichever button was released.
        /// </summary>
        public void pnlOrderInfo_MouseUp(object sender, MouseEventArgs e)
        {
            _isSendOrderButtonClicked = false;
        }

        /// <summary>
        /// While dragging, places the form so the cursor keeps its original offset from the
        /// top-left corner, e.g. a grip 40 pixels from the left edge keeps Left at cursor X minus
        /// 40.
        /// </summary>
        public void pnlOrderInfo_MouseMove(object sender, MouseEventArgs e)
        {
            if (_isSendOrderButtonClicked)
            {
                this.Top = Cursor.Position.Y - _lastY;
                this.Left = Cursor.Position.X - _lastX;
            }
        }
        /// <summary>
        /// Used by both the title-bar close button and the cancel button.
        /// </summary>
        private void btnCloseWindow_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        /// <summary>
        /// The 28-pixel height must stay below the 30-pixel drag zone in pnlOrderInfo_MouseDown for
        /// the whole title bar to start a drag.
        /// </summary>
        private void UpdateTitleProperties()
        {
            this.titleBarHeight = 28;
            this.titleBarFont = Main.CurrentTheme.NormalFont;
            this.titlebarTextColor = Main.CurrentTheme.MessageBox_BodyForeColor;
            this.titlebarBackColor = Main.CurrentTheme.MessageBox_TitleBackColor;
            this.titleBarLineColor = Main.CurrentTheme.MessageBox_TitleLineSeparator;
            this.titleBarText = TcTextTranslation.ArabizingFormText("تنفيذ عملية", 0);
        }
        /// <summary>
        /// Repaints the title bar on every paint: a filled band starting one pixel down, the title
        /// text with a 15-pixel inset on the reading-start side, and a separator line just below
        /// the band. It also repositions the close button, so that button's position is set here
        /// rather than in InitDesign or UpdateLayout.
        /// </summary>
        private void OnPaint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            Rectangle titleRect = new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y + 1, this.ClientRectangle.Width, titleBarHeight);

            using (SolidBrush backBrush = new SolidBrush(titlebarBackColor))
            {
                g.FillRectangle(backBrush, titleRect);
            }

            StringFormat format = null;
            // In Arabic mode the string format adds right-to-left direction, so Near alignment
            // places the title at the right edge.
            if (GlobalFlags.IsArabic)
                format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.TrimEnd, StringAlignment.Near, StringAlignment.Center, StringFormatFlags.DirectionRightToLeft);
            else
                format = StringFormatUtil.GetStringFormat(StringFormatUtil.StringFormatType.TrimEnd, StringAlignment.Near, StringAlignment.Center);

            using (SolidBrush textBrush = new SolidBrush(titlebarTextColor))
            {
                // The 15-pixel inset is taken from the right in Arabic mode and from the left
                // otherwise; the rectangle width is reduced by 15 in both cases.
                if (GlobalFlags.IsArabic)
                    TextUtils.DrawString(g, titleBarText, titleBarFont.NonResizableFont, textBrush, new Rectangle(titleRect.X, titleRect.Y, titleRect.Width - 15, titleRect.Height), format, false);
                else
                    TextUtils.DrawString(g, titleBarText, titleBarFont.NonResizableFont, textBrush, new Rectangle(titleRect.X + 15, titleRect.Y, titleRect.Width - 15, titleRect.Height), format, false);
            }

            using (Pen linePen = new Pen(titleBarLineColor))
            {
                // With a 28-pixel title height, the line is drawn at y = 29, spanning the width
                // minus one pixel at each end.
                g.DrawLine(linePen, new Point(this.ClientRectangle.X + 1, this.ClientRectangle.Y + titleRect.Height + 1), new Point(this.ClientRectangle.X + this.ClientRectangle.Width - 2, this.ClientRectangle.Y + titleRect.Height + 1));
            }

            // The close button sits 7 pixels from the left edge in Arabic mode and 7 pixels from
            // the right edge otherwise, vertically centred using ActiveImage's height: (28 - image
            // height) / 2 below the band's top.
            if (GlobalFlags.IsArabic)
                btnCloseForm.Location = new Point(titleRect.X + 7, titleRect.Y + ((titleRect.Height - btnCloseForm.ActiveImage.Height) / 2));
            else
                btnCloseForm.Location = new Point(titleRect.X + titleRect.Width - 7 - btnCloseForm.ActiveImage.Width, titleRect.Y + ((titleRect.Height - btnCloseForm.ActiveImage.Height) / 2));
        }
        #endregion

        #region Component Designer

        /// <summary>
        /// Disposes the components container when it exists, then lets the base form dispose its
        /// controls.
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
        /// Sets the 410 x 510 size that InitDesign's width-based layout depends on; ControlBox is
        /// off so the painted close button is the only close control in the title area.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Size = new Size(410, 510);
            this.ShowInTaskbar = false;
            this.ControlBox = false;
        }

        #endregion
    }
}
