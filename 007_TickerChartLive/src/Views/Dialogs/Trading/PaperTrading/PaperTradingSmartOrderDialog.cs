/*
 * Shows a modal dialog that creates or edits the paper-trading smart order tied to one alert. The
 * constructor builds every control in code, lays them out top to bottom, seeds the price from the
 * symbol's quote snapshot, and then loads the alert and any smart order already stored under the
 * alert's ID. Changes to order side and order type go through BuildUI, which recolours and
 * relabels the submit button. Price changes go through a handler that snaps the value to the tick
 * step and remembers the previous price in lastPriceValue. OK validates the input, sends an add or
 * update request, and locks the dialog until the callback closes it or unlocks it.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.Market;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.CustomControls.CustomFlatButton;
using FenvoVo.CustomControls.RightLeftSelector;
using FenvoVo.CustomControls.ValueChangedEventArg;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.ToolTips;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Market;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.SmartOrder;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading.PaperTrading;
using TickerChartLive.Views.Controls.Trading.Common;
using TickerChartLive.Views.Controls.Trading.PaperTrading;
using TickerChartLive.Views.ToolTips.Trading;
using TickerChartLive.Views.ToolTips.Trading.Common;
using ObtaRia;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Dialogs.Trading.PaperTrading
{

    /// <summary>
    /// The alert passed in must not be null and must have at least one symbol: the constructor
    /// reads Symbols[0] before SetAlertInfo's null check, and the price and tooltip handlers read
    /// Symbols[0], ID and Market directly.
    /// </summary>
    public class PaperTradingSmartOrderDialog : Form
    {
        #region ======[ Private Variables ]======

        /// <summary>
        /// isMove marks an active drag from the title area; x and y hold the cursor's offset from
        /// the form's top-left corner while dragging.
        /// </summary>
        private bool isMove = false;
        private int x = 0, y = 0;

        /// <summary>
        /// Read by nearly every handler for the symbol, the market, the alert ID used to find or
        /// link the smart order, and the alert caption and equation.
        /// </summary>
        private readonly clsAlertInfo alertInfo = null;
        private Panel pnlTitle;
        private CustomLabel lblTitle;
        private InnerButton btnCloseWindow;
        private CustomLabel lblCompanyNameTitle;
        private CustomAutoCompleteTextBoxControl pnlCompanyName;
        private PaperTradingBuyAndSellPriceVolumeControl pnlBuyAndSellControl;
        private PaperTradingSmartOrderDetailsControl pnlOrderControl;
        private CustomHorizentalSeparator pnlHorizentalLine;
        private CustomLabel lblAlertInformation;
        private CustomLabel lblAlertTypeTitle;
        private CustomLabel lblAlertType;
        private CustomLabel lblAlertDetailsTitle;
        private CustomLabel lblAlertDetails;
        private CustomFlatButton btnOk;
        /// <summary>
        /// Price left in the selector when the previous ValueChanged handling finished. It starts
        /// at zero, so the first tick-size lookup in the value handler is made for a price of zero.
        /// </summary>
        private decimal lastPriceValue = decimal.Zero;
        /// <summary>
        /// False while an add or update request is pending, which stops the close button from
        /// closing the dialog before the callback arrives.
        /// </summary>
        private bool isEnabled = true;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region ======[ Implement Move Form from title ]======

        /// <summary>
        /// Only the left button starts a drag. For example, with the cursor at X 500 and Left at
        /// 300, x becomes 200, so moving the cursor to 520 puts Left at 320.
        /// </summary>
        private void pnlTitle_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isMove = true;
                x = Cursor.Position.X - Left;
                y = Cursor.Position.Y - Top;
            }
        }

        /// <summary>
        /// Any button release ends the drag, so the form stops following the cursor even if the
        /// drag started elsewhere.
        /// </summary>
        private void pnlTitle_MouseUp(object sender, MouseEventArgs e)
        {
            isMove = false;
        }

        private void pnlTitle_MouseMove(object sender, MouseEventArgs e)
        {
            // Without an active drag, mouse movement over the title is ignored.
            if (isMove == false) return;
            Top = Cursor.Position.Y - y;
            Left = Cursor.Position.X - x;
        }

        #endregion

        /// <summary>
        /// The order matters. InitializeComponent sets the 355-pixel width that InitDesign uses to
        /// size its controls. UpdateLayout needs those controls to exist. The last price is put
        /// into the selector before SetAlertInfo, so a stored fixed price can replace it. The price
        /// handler subscribed in InitDesign is already attached when NumValue is first assigned
        /// here.
        /// </summary>
        public PaperTradingSmartOrderDialog(clsAlertInfo alertInfo)
        {
            this.alertInfo = alertInfo;
            InitializeComponent();
            InitDesign();
            ControlBox = false;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedSingle;

            SetControlsDirection();
            SetControlsText();
            UpdateLayout();

            // If the snapshot is missing or has no LastPrice field, the price stays at 0. OK then
            // rejects a FixedPrice order until the user enters a positive price.
            var companyMessage = QuotesTopicService.Instance.GetCompanySnapshot(this.alertInfo.Symbols[0]);
            double lastPrice = 0;
            if (companyMessage != null && companyMessage.ContainsKey(FieldInfo.LastPrice))
            {
                lastPrice = companyMessage[FieldInfo.LastPrice].DoubleValue;
            }
            pnlOrderControl.ctrlPriceSelector.NumValue = (decimal)lastPrice;

            SetAlertInfo();
            // BuildUI waits until Load, so the button colours and text are applied at least once
            // for the side that SetAlertInfo leaves selected, even if the side never changes
            // afterwards.
            Load += OnLoad;
        }

        #region ======[Init & SetControls & UpdateLayout Functions]=======

        /// <summary>
        /// Creates, styles and wires every control. Most widths derive from the form Width of 355
        /// set in InitializeComponent. For example, the company box is 355 - 115 = 240 wide, and
        /// the alert value labels are one pixel narrower at 239. Positions are set later by
        /// UpdateLayout.
        /// </summary>
        private void InitDesign()
        {
            #region ----Setting----
            //----Title Panel----
            pnlTitle = new Panel();
            // The title panel and its label both feed the same three drag handlers, because the
            // label covers most of the panel and would otherwise swallow the mouse events.
            pnlTitle.MouseDown += pnlTitle_MouseDown;
            pnlTitle.MouseUp += pnlTitle_MouseUp;
            pnlTitle.MouseMove += pnlTitle_MouseMove;
            pnlTitle.Size = new Size(Width, 65);
            pnlTitle.BackColor = Main.CurrentTheme.PaperTrading_BuyAndSell_Form_BackColor;

            lblTitle = new CustomLabel();
            lblTitle.MouseDown += pnlTitle_MouseDown;
            lblTitle.MouseUp += pnlTitle_MouseUp;
            lblTitle.MouseMove += pnlTitle_MouseMove;
            // The label ends at Width - 50, which leaves the strip where UpdateLayout places the
            // 40-pixel close button at X = Width - 50.
            lblTitle.Size = new Size(Width - 50, 65);
            lblTitle.BackColor = Main.CurrentTheme.PaperTrading_BuyAndSell_Form_BackColor;
            lblTitle.LabelForeColor = Main.CurrentTheme.PaperTrading_BuyAndSell_CompanyInfo_FontColor;
            lblTitle.SetFont(Main.CurrentTheme.Header2BoldFont.NonResizableFont);
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;

            btnCloseWindow = new InnerButton();
            btnCloseWindow.Size = new Size(40, 40);
            btnCloseWindow.Click += btnCloseWindow_Click;
            // The close button uses a half-transparent copy of the close image when inactive and
            // the full image when active or highlighted.
            btnCloseWindow.InactiveImage = DrawingUtils.CreateAlphaImage(Main.CurrentTheme.PaperTrading_Close, 0.5f);
            btnCloseWindow.ActiveImage = Main.CurrentTheme.PaperTrading_Close;
            btnCloseWindow.HighlightedImage = Main.CurrentTheme.PaperTrading_Close;
            btnCloseWindow.BackColor = Main.CurrentTheme.PaperTrading_BuyAndSell_Form_BackColor;

            //----Company Name----

            lblCompanyNameTitle = new CustomLabel();
            lblCompanyNameTitle.BackColor = Color.Transparent;
            lblCompanyNameTitle.Size = new Size(70, 18);
            lblCompanyNameTitle.NonResizableFont = true;
            lblCompanyNameTitle.TabStop = false;

            // The box starts disabled; SetSymbol enables it only when the alert's symbol cannot be
            // found in the market data.
            pnlCompanyName = new CustomAutoCompleteTextBoxControl(ExcludedCompanies.MutualFund);
            pnlCompanyName.Size = new Size(Width - 115, 28);
            pnlCompanyName.TabIndex = 0;
            pnlCompanyName.Enabled = false;

            //----Buy/Sell Panel---

            pnlBuyAndSellControl = new PaperTradingBuyAndSellPriceVolumeControl();
            pnlBuyAndSellControl.BackColor = Color.Transparent;
            pnlBuyAndSellControl.Width = Width - 12;
            pnlBuyAndSellControl.Height = 40;
            pnlBuyAndSellControl.TabStop = false;
            pnlBuyAndSellControl.CompactView = true;
            pnlBuyAndSellControl.OrderSideChanged += PnlBuySellOnOrderSideChanged;

            //----Order Panel----

            pnlOrderControl = new PaperTradingSmartOrderDetailsControl(pnlBuyAndSellControl);

            pnlOrderControl.BackColor = Color.Transparent;
            pnlOrderControl.Width = pnlBuyAndSellControl.Width;
            pnlOrderControl.TabIndex = 3;

            // Wires price edits to step snapping, the price arrow to the suggested-price tooltip,
            // the calculator to the buy-quantity tooltip, and order-type changes to BuildUI.
            pnlOrderControl.ctrlPriceSelector.ValueChanged += CtrlPriceSelector_OnValueChanged;
            pnlOrderControl.ctrlPriceSelector.PriceToolTipRequested += CtrlPriceSelector_ArrowDownClicked;
            pnlOrderControl.ctrlOrderQuantity.CalculatorClicked += imgQytCalc_Click;
            pnlOrderControl.ctrlOrderType.OrderTypeChanged += PnlOrderTypeOrderTypeChanged;

            //----Horizontal Line---
            pnlHorizentalLine = new CustomHorizentalSeparator();
            pnlHorizentalLine.Size = new Size(Width - 20, 1);
            //----Alert Info----

            lblAlertInformation = new CustomLabel();
            lblAlertInformation.BackColor = Color.Transparent;
            // The label is 3 pixels taller than the 18-pixel field titles, which together with
            // bottom alignment leaves a small gap above its text.
            lblAlertInformation.Size = new Size(Width - 20, lblCompanyNameTitle.Height + 3);
            lblAlertInformation.TextAlign = ContentAlignment.BottomLeft;
            lblAlertInformation.NonResizableFont = true;
            lblAlertInformation.TabStop = false;

            lblAlertTypeTitle = new CustomLabel();
            lblAlertTypeTitle.BackColor = Color.Transparent;
            lblAlertTypeTitle.Size = new Size(lblCompanyNameTitle.Width, lblCompanyNameTitle.Height);
            lblAlertTypeTitle.NonResizableFont = true;
            lblAlertTypeTitle.TabStop = false;

            lblAlertType = new CustomLabel();
            lblAlertType.BackColor = Color.Transparent;
            lblAlertType.Size = new Size(pnlCompanyName.Width - 1, pnlCompanyName.Height);
            lblAlertType.NonResizableFont = true;
            lblAlertType.TabStop = false;
            lblAlertType.BorderStyle = BorderStyle.FixedSingle;
            lblAlertType.TextAlign = ContentAlignment.MiddleLeft;

            lblAlertDetailsTitle = new CustomLabel();
            lblAlertDetailsTitle.BackColor = Color.Transparent;
            lblAlertDetailsTitle.Size = new Size(lblCompanyNameTitle.Width, lblCompanyNameTitle.Height);
            lblAlertDetailsTitle.NonResizableFont = true;
            lblAlertDetailsTitle.TabStop = false;

            lblAlertDetails = new CustomLabel();
            lblAlertDetails.BackColor = Color.Transparent;
            lblAlertDetails.Size = new Size(pnlCompanyName.Width - 1, 44);
            lblAlertDetails.NonResizableFont = true;
            lblAlertDetails.TabStop = false;
            lblAlertDetails.BorderStyle = BorderStyle.FixedSingle;
            lblAlertDetails.TextAlign = ContentAlignment.MiddleLeft;

            //----OK Button----
            btnOk = new CustomFlatButton();
            btnOk.Size = new Size(pnlBuyAndSellControl.Width, 40);
            btnOk.TabIndex = 4;
            btnOk.Click += BtnOkOnClick;
            btnOk.ButtonFont = Main.CurrentTheme.NormalBoldFont;
            btnOk.NonResizableFont = true;
            btnOk.Button_ForeColor_Idle = Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_ForeColor;
            btnOk.Button_ForeColor_Hover = Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_ForeColor;
            #endregion

            // The title label and close button are children of pnlTitle, so their coordinates are
            // relative to the panel; all other controls sit directly on the form.
            BackColor = Main.CurrentTheme.ChildForm_BackColor;
            Controls.Add(pnlTitle);
            pnlTitle.Controls.Add(lblTitle);
            pnlTitle.Controls.Add(btnCloseWindow);

            Controls.Add(lblCompanyNameTitle);
            Controls.Add(pnlCompanyName);
            Controls.Add(pnlBuyAndSellControl);
            Controls.Add(pnlOrderControl);
            Controls.Add(pnlHorizentalLine);
            Controls.Add(lblAlertInformation);
            Controls.Add(lblAlertTypeTitle);
            Controls.Add(lblAlertType);
            Controls.Add(lblAlertDetailsTitle);
            Controls.Add(lblAlertDetails);
            Controls.Add(btnOk);

        }

        private void SetControlsText()
        {
            // Every caption comes from ArabizingFormText applied to a resource key, so the text
            // follows the current language.
            lblTitle.Text = "SMART_ORDER_DIALOG_UPDATE_PAPERTRADING".ArabizingFormText();
            lblCompanyNameTitle.Text = "CRITERIA_LBL_COMPANY".ArabizingFormText();
            lblAlertTypeTitle.Text = "SMART_ORDER_DIALOG_ALERT_TYPE".ArabizingFormText();
            lblAlertDetailsTitle.Text = "CRITERIA_LBL_ALLSTRATEGIES".ArabizingFormText();
            btnOk.Text = "TRADING_DIALOG_UPDATE_BUTTON".ArabizingFormText();
        }

        /// <summary>
        /// Only in Arabic mode is the form, and separately the company box, switched to
        /// right-to-left; otherwise the default direction is kept.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic) return;
            RightToLeft = RightToLeft.Yes;
            pnlCompanyName.RightToLeft = RightToLeft.Yes;
        }

        /// <summary>
        /// Stacks the controls vertically, each placed from the Bottom of the one above. Changing a
        /// height moves everything below it, and the form Height is fitted to the OK button last.
        /// Every Location is assigned again before mirroring, so calling this twice does not mirror
        /// twice.
        /// </summary>
        private void UpdateLayout()
        {
            //====Updating Values====
            pnlTitle.Location = new Point(0, 0);
            lblTitle.Location = new Point(0, 0);
            btnCloseWindow.Location = new Point(Width - 50, 10);

            // With the 65-pixel title, the company title lands at Y 75, the company box at Y 70 (5
            // pixels higher, so the taller box lines up with the label), and the buy/sell control
            // at 75 + 18 + 10 = 103.
            lblCompanyNameTitle.Location = new Point(10, lblTitle.Bottom + 10);
            pnlCompanyName.Location = new Point(105, lblCompanyNameTitle.Top - 5);
            pnlBuyAndSellControl.Location = new Point(5, lblCompanyNameTitle.Bottom + 10);

            // UpdateUI runs before the order control's Bottom is used, so the separator and
            // everything below follow its current height.
            pnlOrderControl.UpdateUI();
            pnlOrderControl.Location = new Point(5, pnlBuyAndSellControl.Bottom + 5);

            pnlHorizentalLine.Location = new Point(10, pnlOrderControl.Bottom + 20);

            lblAlertInformation.Location = new Point(10, pnlHorizentalLine.Bottom + 20);

            lblAlertTypeTitle.Location = new Point(10, lblAlertInformation.Bottom + 20);
            // Value labels share the company box's left edge and sit 5 pixels above their titles,
            // matching the company row.
            lblAlertType.Location = new Point(pnlCompanyName.Left, lblAlertTypeTitle.Top - 5);

            lblAlertDetailsTitle.Location = new Point(10, lblAlertTypeTitle.Bottom + 20);
            lblAlertDetails.Location = new Point(pnlCompanyName.Left, lblAlertDetailsTitle.Top - 5);


            btnOk.Location = new Point(5, lblAlertDetails.Bottom + 20);

            //----Arabizing----
            if (GlobalFlags.IsArabic)
            {
                // Mirrors horizontally with Left = Width - control width - old Left. For example,
                // the company title (70 wide at Left 10) moves to 355 - 70 - 10 = 275. The wide
                // buy/sell, order, separator and OK controls keep their left positions.
                lblTitle.Left = Width - lblTitle.Size.Width - lblTitle.Location.X;
                btnCloseWindow.Left = Width - btnCloseWindow.Size.Width - btnCloseWindow.Location.X;
                lblCompanyNameTitle.Left = Width - lblCompanyNameTitle.Size.Width - lblCompanyNameTitle.Location.X;
                pnlCompanyName.Left = Width - pnlCompanyName.Size.Width - pnlCompanyName.Location.X;
                lblAlertInformation.Left = Width - lblAlertInformation.Size.Width - lblAlertInformation.Location.X;
                lblAlertTypeTitle.Left = Width - lblAlertTypeTitle.Size.Width - lblAlertTypeTitle.Location.X;
                lblAlertType.Left = Width - lblAlertType.Size.Width - lblAlertType.Location.X;
                lblAlertDetailsTitle.Left = Width - lblAlertDetailsTitle.Size.Width - lblAlertDetailsTitle.Location.X;
                lblAlertDetails.Left = Width - lblAlertDetails.Size.Width - lblAlertDetails.Location.X;
            }

            // Leaves a 6-pixel margin below the OK button.
            Height = btnOk.Bottom + 6;
        }

        /// <summary>
        /// Applies the selected side to the OK button's idle, hover, border and pressed colours. A
        /// side value other than BUY or SELL leaves the colours as they were. The alert text and
        /// button caption treat every non-BUY side as sell. The order control then refreshes, and
        /// Invalidate repaints the button with the new colours.
        /// </summary>
        private void BuildUI()
        {
            switch (pnlBuyAndSellControl.OrderSide)
            {
                case PaperTradingOrderSide.BUY:
                    {
                        btnOk.Button_BackColor_Idle = Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_Buy_BackColor;
                        btnOk.Button_BackColor_Hover = Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_Buy_HoverBackColor;
                        btnOk.Button_BorderColor_Idle = Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_Buy_BorderColor;
                        btnOk.Button_BorderColor_Hover = Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_Buy_HoverBorderColor;
                        btnOk.Button_Pressed_BackColor = Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_Buy_HoverBackColor;
                        break;
                    }
                case PaperTradingOrderSide.SELL:
                    {
                        btnOk.Button_BackColor_Idle = Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_Sell_BackColor;
                        btnOk.Button_BackColor_Hover = Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_Sell_HoverBackColor;
                        btnOk.Button_BorderColor_Idle = Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_Sell_BorderColor;
                        btnOk.Button_BorderColor_Hover = Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_Sell_HoverBorderColor;
                        btnOk.Button_Pressed_BackColor = Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_Sell_HoverBackColor;
                        break;
                    }
            }

            lblAlertInformation.Text = string.Format("SMART_ORDER_DIALOG_ALERT_TYPE".ArabizingFormText(), (pnlBuyAndSellControl.OrderSide != PaperTradingOrderSide.BUY) ? "TRADING_PAPER_SELL".ArabizingFormText() : "TRADING_PAPER_BUY".ArabizingFormText());
            btnOk.Text = (pnlBuyAndSellControl.OrderSide != PaperTradingOrderSide.BUY) ? "TRADING_PAPER_SELL_BUTTON".ArabizingFormText() : "TRADING_PAPER_BUY_BUTTON".ArabizingFormText();
            pnlOrderControl.UpdateUI();
            btnOk.Invalidate();
        }

        /// <summary>
        /// Matching ignores case because the input is lowered first. For example, "Trigger" and
        /// "TRIGGER" both get the trigger caption, and any unlisted type gets the undefined
        /// caption.
        /// </summary>
        private string GetAlertTypeCaption(string alertType)
        {
            switch (alertType.ToLower())
            {
                case "condition":
                    {
                        return "TradingAlertType_Condition".ArabizingFormText();
                    }
                case "trigger":
                    {
                        return "TradingAlertType_Trigger".ArabizingFormText();
                    }
                case "mobilealert":
                    {
                        return "TradingAlertType_MobileAlert".ArabizingFormText();
                    }
                case "telegram":
                    {
                        return "TradingAlertType_Telegram".ArabizingFormText();
                    }
                default:
                    {
                        return "TRADING_PAPER_UNDEFINED".ArabizingFormText();
                    }
            }
        }

        /// <summary>
        /// A symbol the market data does not know leaves the company box enabled for the user to
        /// choose; a known symbol is selected and the box stays locked.
        /// </summary>
        private void SetSymbol(string symbol)
        {
            CompanyRowInfo companyRowInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
            if (companyRowInfo == null)
            {
                pnlCompanyName.Enabled = true;
                return;
            }
            pnlCompanyName.Enabled = false;

            pnlCompanyName.SetSelectedItem(companyRowInfo.Symbol);
        }

        /// <summary>
        /// Fills the alert type and equation. If a smart order already exists for this alert, it
        /// also restores the quantity, side and order type. The stored price replaces the seeded
        /// last price only for FixedPrice orders.
        /// </summary>
        private void SetAlertInfo()
        {
            if (alertInfo == null) return;
            SetSymbol(alertInfo.Symbols[0]);
            lblAlertType.Text = GetAlertTypeCaption(alertInfo.AlertType.ToString());
            lblAlertDetails.Text = AlertsService.GetAlertEquation(alertInfo);

            clsSmartOrderInfo smartOrderInfo = SmartOrdersService.Instance.GetSmartOrderByAlertId(alertInfo.ID);
            if (smartOrderInfo != null)
            {
                pnlOrderControl.ctrlOrderQuantity.NumValue = smartOrderInfo.Quantity;
                // Every smart-order side other than BUY is shown as SELL.
                pnlBuyAndSellControl.OrderSide = (smartOrderInfo.OrderSide == SmartOrderSide.BUY) ? PaperTradingOrderSide.BUY : PaperTradingOrderSide.SELL;
                pnlOrderControl.ctrlOrderType.OrderType = smartOrderInfo.OrderType;
                if (pnlOrderControl.ctrlOrderType.OrderType == SmartOrderType.FixedPrice)
                {
                    pnlOrderControl.ctrlPriceSelector.NumValue = (decimal)smartOrderInfo.OrderPrice;
                }
            }
        }

        #endregion

        #region ======[Events Functions]======

        /// <summary>
        /// BuildUI runs here because of the deferred first styling set up in the constructor.
        /// </summary>
        private void OnLoad(object sender, EventArgs eventArgs)
        {
            BuildUI();
        }
        #endregion

        #region ======[Other Functions]======

        /// <summary>
        /// The order control is told about the new side before BuildUI calls its UpdateUI, so the
        /// refresh sees the new side.
        /// </summary>
        private void PnlBuySellOnOrderSideChanged(object sender, EventArgs eventArgs)
        {
            pnlOrderControl.SetOrderSideChanges(pnlBuyAndSellControl.OrderSide);
            BuildUI();
        }

        /// <summary>
        /// After the type changes, focus moves to the price, which is the field a FixedPrice order
        /// needs.
        /// </summary>
        private void PnlOrderTypeOrderTypeChanged(object sender, EventArgs eventArgs)
        {
            BuildUI();
            pnlOrderControl.ctrlPriceSelector.Focus();
        }

        /// <summary>
        /// Opens the quantity calculator only for buy orders; with sell selected the click does
        /// nothing. The tooltip gets the purchasing power of the last used account, the current
        /// price and the current quantity. Handlers are removed before being added because the
        /// tooltip is a shared instance, so repeated clicks never stack duplicate subscriptions.
        /// </summary>
        private void imgQytCalc_Click(Rectangle bounds)
        {
            string selectedAccountId = PaperTradingService.Instance.LastUsedAccountID;
            decimal priceAmount = pnlOrderControl.ctrlPriceSelector.NumValue;
            decimal purchasePower = (decimal)PaperTradingService.Instance.Accounts.GetPurchasePower(selectedAccountId);
            if (pnlBuyAndSellControl.OrderSide == PaperTradingOrderSide.BUY)
            {
                var toolTip = BuyQuantityToolTip.Instance;
                toolTip.MaxValue = purchasePower;
                toolTip.AccountID = selectedAccountId;
                toolTip.Price = priceAmount;
                toolTip.Quantity = (int)pnlOrderControl.ctrlOrderQuantity.NumValue;
                toolTip.CalculateQuantityRequested -= BuyQuantityToolTip_CalculateQuantityRequested;
                toolTip.QuantityChanged -= BuyQuantityToolTip_QuantityChanged;
                toolTip.CalculateQuantityRequested += BuyQuantityToolTip_CalculateQuantityRequested;
                toolTip.QuantityChanged += BuyQuantityToolTip_QuantityChanged;
                ToolTipService.Instance.Show(toolTip, pnlOrderControl.ctrlOrderQuantity, pnlOrderControl.ctrlOrderQuantity.RectangleToScreen(bounds));
            }
        }

        /// <summary>
        /// Finds the largest whole quantity whose order value plus commission fits within amount.
        /// It starts at the truncated amount / price and counts down until the total fits. For
        /// example, with amount 1000 and price 10 it tries 100 first; if 1000 plus commission
        /// exceeds 1000, it tries 99 next. A zero price answers 0 before dividing, and 0 is also
        /// returned when no quantity of 1 or more fits.
        /// </summary>
        private void BuyQuantityToolTip_CalculateQuantityRequested(decimal amount, DelegateQuantityCallBack delegateQtyCallBack)
        {
            decimal priceAmount = pnlOrderControl.ctrlPriceSelector.NumValue;
            if (priceAmount == decimal.Zero)
            {
                delegateQtyCallBack(0);
                return;
            }
            decimal commission = PaperTradingService.Instance.CalculateCommissionPct(PaperTradingService.Instance.LastUsedAccountID);
            int qty = (int)(amount / priceAmount);
            for (; qty > 0; qty--)
            {
                decimal orderValue = PaperTradingService.Instance.GetOrderValue(priceAmount, qty);
                decimal commissionValue = PaperTradingService.Instance.GetOrderCommissionValue(orderValue, commission);
                decimal orderValueWithCommission = orderValue + commissionValue;
                if (amount >= orderValueWithCommission)
                {
                    //got the qty
                    delegateQtyCallBack(qty);
                    return;
                }
            }

            //invalid input
            delegateQtyCallBack(0);
        }

        /// <summary>
        /// Writes the quantity chosen in the tooltip into the quantity field and plays its
        /// highlight animation.
        /// </summary>
        private void BuyQuantityToolTip_QuantityChanged(object sender, int quantity)
        {
            pnlOrderControl.ctrlOrderQuantity.NumValue = quantity;
            pnlOrderControl.ctrlOrderQuantity.ApplyAnimation();
        }

        /// <summary>
        /// Refreshes the price range and step for the market taken from the symbol. When the value
        /// did not come from typing, it corrects the price in two steps. First it rounds down to a
        /// step multiple: 10.07 with step 0.05 becomes 10.05. Second, it handles a move across a
        /// tick boundary. Suppose the tick is 0.05 at 10.00 and 0.01 below it. An arrow step from
        /// 10.00 to 9.95 equals the old tick, differs from the new step, and goes down, so the
        /// price becomes 10.00 - 0.01 = 9.99. Typed values are left alone and are checked against
        /// the step when OK is pressed.
        /// </summary>
        private void CtrlPriceSelector_OnValueChanged(object sender, ValueChangedEventArgs e)
        {
            string abrv = StringSearchUtil.GetMarketAbrvFromSymbol(alertInfo.Symbols[0]);
            pnlOrderControl.UpdateOrderPriceRangeAndStep(abrv);
            //The Price NumTextBox does not allow to set a non valid step price. This condition will be applied any time the current price does not match to the current step
            //only when, NumerixTextBox price is not manually modified by user
            if (e.OnTextChange == false)
            {
                decimal currentPrice = pnlOrderControl.ctrlPriceSelector.NumValue;
                decimal currentStep = pnlOrderControl.ctrlPriceSelector.Step;
                decimal modulo = currentPrice % currentStep;
                if (modulo != 0)
                {
                    //then currentPrice can never be a correct multiple of currentStep. So we make it so. Otherwise some improper stop and limits order will result
                    currentPrice = currentPrice - modulo;
                }

                decimal theoreticalStep = (decimal)MarketTickSize.Instance.GetTickSize(abrv, (double)lastPriceValue);
                if ((theoreticalStep != currentStep) && (Math.Abs(lastPriceValue - pnlOrderControl.ctrlPriceSelector.NumValue) == theoreticalStep))
                {

                    if (pnlOrderControl.ctrlPriceSelector.NumValue < lastPriceValue)
                    {
                        currentPrice = lastPriceValue - currentStep;
                    }
                }
                // Goes through ManualUpdateNumPrice so that writing the corrected price does not
                // re-enter this handler.
                ManualUpdateNumPrice(currentPrice);
            }

            // Reads the selector after any correction, so the next call compares against the price
            // actually shown.
            lastPriceValue = pnlOrderControl.ctrlPriceSelector.NumValue;
        }

        /// <summary>
        /// Shows the suggested-price tooltip with the current price, the tick size for the alert's
        /// Market at that price, and the symbol. The handler is removed and added again so the
        /// shared tooltip holds only one subscription from this dialog.
        /// </summary>
        private void CtrlPriceSelector_ArrowDownClicked(Rectangle bounds)
        {
            string accountId = PaperTradingService.Instance.LastUsedAccountID;
            decimal privatePriceAmount = pnlOrderControl.ctrlPriceSelector.NumValue;
            double currentStep = MarketTickSize.Instance.GetTickSize(alertInfo.Market, (double)pnlOrderControl.ctrlPriceSelector.NumValue);
            var toolTip = OrderSuggestedPriceToolTip.Instance;
            toolTip.PriceValue = privatePriceAmount;
            toolTip.Step = (decimal)currentStep;
            toolTip.CompanySymbol = alertInfo.Symbols[0];
            toolTip.PriceChanged -= PriceToolTip_PriceChanged;
            toolTip.PriceChanged += PriceToolTip_PriceChanged;
            ToolTipService.Instance.Show(toolTip, pnlOrderControl.ctrlPriceSelector, pnlOrderControl.ctrlPriceSelector.RectangleToScreen(bounds));
        }

        /// <summary>
        /// The chosen price is assigned through NumValue while the value handler is attached, so
        /// the step snapping in CtrlPriceSelector_OnValueChanged applies to it.
        /// </summary>
        private void PriceToolTip_PriceChanged(object sender, EventArgs e)
        {
            pnlOrderControl.ctrlPriceSelector.NumValue = OrderSuggestedPriceToolTip.Instance.PriceValue;
            pnlOrderControl.ctrlPriceSelector.ApplyAnimation();
        }

        /// <summary>
        /// Detaches the value handler around the assignment and reattaches it right after, which
        /// prevents the handler from recursing into itself.
        /// </summary>
        private void ManualUpdateNumPrice(decimal newValue)
        {
            //in order to avoid raising the Event (EguiValueChanged) while updating price manually we change the eventHandler to the Event
            pnlOrderControl.ctrlPriceSelector.ValueChanged -= CtrlPriceSelector_OnValueChanged;
            pnlOrderControl.ctrlPriceSelector.NumValue = newValue;
            pnlOrderControl.ctrlPriceSelector.ValueChanged += CtrlPriceSelector_OnValueChanged;
        }

        /// <summary>
        /// Ignored while a request is pending; otherwise the dialog closes with Cancel.
        /// </summary>
        private void btnCloseWindow_Click(Object sender, EventArgs e)
        {
            if (!isEnabled) return;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Checks in order: quantity of at least 1, then for FixedPrice a positive price that is a
        /// step multiple. Each failure shows a message and returns, and the price failures also
        /// focus the price field. The smart order for the alert is then looked up again: if none
        /// exists, a new one is built with the account and alert ID and added; otherwise the
        /// existing one is updated and keeps its account. Non-fixed orders send price 0, and the
        /// quantity is truncated to an int.
        /// </summary>
        private void BtnOkOnClick(object sender, EventArgs eventArgs)
        {
            if (pnlOrderControl.ctrlOrderQuantity.NumValue < 1)
            {
                //The quantity can not be lower than 1
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams("SMART_ORDER_DIALOG_UPDATE_ERROR".ArabizingFormText(), "", "ERROR_SMART_ORDER_DIALOG_QUANTITY_INPUT".ArabizingFormText()), this);
                return;
            }
            if (pnlOrderControl.ctrlOrderType.OrderType == SmartOrderType.FixedPrice)
            {
                if (pnlOrderControl.ctrlPriceSelector.NumValue <= decimal.Zero)
                {
                    ShowMessageBox("SMART_ORDER_DIALOG_UPDATE_INVALID_PRICE".ArabizingFormText());
                    pnlOrderControl.ctrlPriceSelector.Focus();
                    return;
                }

                if (!IsValidPriceAccordingToTick(pnlOrderControl.ctrlPriceSelector.NumValue))
                {
                    ShowMessageBox("SMART_ORDER_DIALOG_UPDATE_INVALID_PRICE_STEP".ArabizingFormText());
                    pnlOrderControl.ctrlPriceSelector.Focus();
                    return;
                }
            }
            // Fetched again rather than reused from SetAlertInfo, so an order that now exists for
            // this alert is updated instead of added twice.
            clsSmartOrderInfo smartOrderInfo = SmartOrdersService.Instance.GetSmartOrderByAlertId(alertInfo.ID);
            if (smartOrderInfo == null)
            {
                smartOrderInfo = new clsSmartOrderInfo();
                smartOrderInfo.AccountId = PaperTradingService.Instance.LastUsedAccountID;
                smartOrderInfo.TraderType = SmartOrderTraderType.TradingRobot;
                smartOrderInfo.OrderSide = (pnlBuyAndSellControl.OrderSide == PaperTradingOrderSide.BUY) ? SmartOrderSide.BUY : SmartOrderSide.SELL;
                smartOrderInfo.OrderType = pnlOrderControl.ctrlOrderType.OrderType;
                smartOrderInfo.Quantity = (int)pnlOrderControl.ctrlOrderQuantity.NumValue;
                smartOrderInfo.OrderPrice = (pnlOrderControl.ctrlOrderType.OrderType == SmartOrderType.FixedPrice) ? (double)pnlOrderControl.ctrlPriceSelector.NumValue : 0;
                smartOrderInfo.AlertId = alertInfo.ID;
                // Locking happens before the request is sent, so further OK clicks and the close
                // button have no effect until HandleAddUpdateSmartOrder runs.
                EnterLoadingState();
                SmartOrdersService.Instance.AddSmartOrder(smartOrderInfo, HandleAddUpdateSmartOrder);
            }
            else
            {
                //Set new cahnges
                smartOrderInfo.TraderType = SmartOrderTraderType.TradingRobot;
                smartOrderInfo.OrderSide = (pnlBuyAndSellControl.OrderSide == PaperTradingOrderSide.BUY) ? SmartOrderSide.BUY : SmartOrderSide.SELL;
                smartOrderInfo.OrderType = pnlOrderControl.ctrlOrderType.OrderType;
                smartOrderInfo.Quantity = (int)pnlOrderControl.ctrlOrderQuantity.NumValue;
                smartOrderInfo.OrderPrice = (pnlOrderControl.ctrlOrderType.OrderType == SmartOrderType.FixedPrice) ? (double)pnlOrderControl.ctrlPriceSelector.NumValue : 0;
                //Send Order To Server
                EnterLoadingState();
                SmartOrdersService.Instance.UpdateSmartOrder(smartOrderInfo, HandleAddUpdateSmartOrder);
            }
        }

        /// <summary>
        /// A price is valid only when it divides evenly by the selector's current step. For
        /// example, 10.05 with step 0.05 passes and 10.07 fails.
        /// </summary>
        private bool IsValidPriceAccordingToTick(decimal newValue)
        {
            decimal step = pnlOrderControl.ctrlPriceSelector.Step;
            return ((newValue % step) == decimal.Zero);
        }

        /// <summary>
        /// Warning box with the shared invalid-data title and the given message, owned by this
        /// dialog.
        /// </summary>
        private void ShowMessageBox(string message)
        {
            MessageBoxService.ShowMessageBox(new WarningMessageBoxParams("TRADING_ORDER_ERROR_INVALID_DATA".ArabizingFormText(), "", message), this);
        }

        /// <summary>
        /// Callback for both add and update. It returns at once if the form has no handle or is
        /// disposed, so a late reply does not touch a closed dialog. An expired session closes with
        /// Cancel, and success closes with OK. Any other result shows an error and unlocks the
        /// dialog so the user can retry.
        /// </summary>
        private void HandleAddUpdateSmartOrder(Loaders.Base.LoaderResponse<bool> response)
        {
            if (!IsHandleCreated || IsDisposed) return;
            if (response.IsSessionExpired)
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }
            if (response.IsSuccess)
            {
                //Close Dialog
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams("SMART_ORDER_DIALOG_UPDATE_ERROR".ArabizingFormText(), "", "SMART_ORDER_DIALOG_UNKNOWN_ERROR".ArabizingFormText()), this);
                ExitLoadingState();
            }
        }

        /// <summary>
        /// Only the OK button, the quantity field and the close guard are locked; the other inputs
        /// stay editable while the request is pending.
        /// </summary>
        private void EnterLoadingState()
        {
            isEnabled = false;
            btnOk.Enabled = false;
            pnlOrderControl.ctrlOrderQuantity.Enabled = false;
        }

        /// <summary>
        /// Undoes exactly the three changes made by EnterLoadingState.
        /// </summary>
        private void ExitLoadingState()
        {
            isEnabled = true;
            btnOk.Enabled = true;
            pnlOrderControl.ctrlOrderQuantity.Enabled = true;
        }
        #endregion

        /// <summary>
        /// Unsubscribes from the shared tooltip instances, so that later use of those tooltips does
        /// not call back into this closed dialog.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            BuyQuantityToolTip.Instance.CalculateQuantityRequested -= BuyQuantityToolTip_CalculateQuantityRequested;
            BuyQuantityToolTip.Instance.QuantityChanged -= BuyQuantityToolTip_QuantityChanged;
            OrderSuggestedPriceToolTip.Instance.PriceChanged -= PriceToolTip_PriceChanged;
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Disposes the designer container only when disposing from code, then lets the base form
        /// release the child controls.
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
        /// Sets the 355-pixel width that InitDesign sizes its controls from; the 250 height is
        /// replaced when UpdateLayout fits the form to the OK button.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
            Size = new Size(355, 250);
            ShowInTaskbar = false;
        }
    }
}
