/*
 * Edits the smart order tied to one alert. The alert's symbol, type and equation are shown
 * read-only, while the user picks buy or sell, limit or market, price, quantity and portfolio. On
 * OK the dialog adds or updates the SmartOrdersService record keyed by the alert's ID. The
 * constructor builds the controls, mirrors them for Arabic, lays them out, seeds the price from
 * the last quote and then overlays any saved order. BuildUI runs on Load and on every side or
 * order-type change to sync visibility, colors and captions, and quantity help comes from tooltips
 * fed by background service calls marshalled back with Invoke.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.Market;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.CustomControls.CustomFlatButton;
using FenvoVo.CustomControls.ValueChangedEventArg;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.ToolTips;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Market;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.SmartOrder;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.Nordevio;
using TickerChartLive.Views.Controls.Trading.Nordevio;
using TickerChartLive.Views.ToolTips.Trading;
using TickerChartLive.Views.ToolTips.Trading.Common;
using TickerChartLive_Properties;
using ObtaRia;
using static TickerChartLive.Services.SmartOrder.SmartOrdersService;

namespace TickerChartLive.Views.Dialogs.Trading.Nordevio
{
    public class NordevioSmartOrderDialog : Form
    {
        /// <summary>
        /// True only between a left-button press and the release on the header panel or title
        /// label; while true, mouse moves reposition the borderless-looking form.
        /// </summary>
        private bool _drag;

        /// <summary>
        /// Offset from the form's left edge to the cursor at press time, kept so the form moves
        /// with the cursor instead of jumping its corner to it.
        /// </summary>
        private int _mouseX;
        private int _mouseY;

        /// <summary>
        /// Alert whose smart order is edited; its ID is the lookup key and Symbols[0] is the only
        /// symbol the dialog uses for quotes, tick sizes and company lookups.
        /// </summary>
        private clsAlertInfo _alertInfo;

        private Panel _pnlInvestorCompanyInfo;
        internal CustomLabel _lblTitle;
        internal InnerButton _btnClose;

        private NordevioBuyAndSellPriceVolumeControl _pnlBuySell;
        private NordevioSmartOrderDetailsControl _pnlOrderDetails;

        internal CustomLabel _lblCompanyInfo;

        internal CustomAutoCompleteTextBoxControl _txtCompanyName;

        internal CustomHorizentalSeparator _Separator;

        internal CustomLabel _lblOrderTitle;
        internal CustomLabel _lblOrderType;
        internal CustomLabel _lblOrderTypeValue;
        internal CustomLabel _lblAlertDetails;
        internal CustomLabel _lblAlertDetailsValue;

        internal CustomFlatButton _btnOK;

        /// <summary>
        /// Price the selector held after the last ValueChanged, starting at 0;
        /// CtrlPriceSelector_OnValueChanged compares against it to detect a one-tick step down
        /// across a tick-size boundary.
        /// </summary>
        private decimal _previousPrice;
        /// <summary>
        /// False while an add or update request is pending; besides mirroring the OK button state
        /// it makes the close button ignore clicks so the callback still finds the dialog open.
        /// </summary>
        private bool _isOKBtnEnabled;

        /// <summary>
        /// For example, with the form's Left at 200 and the cursor at 230, the stored offset is 30;
        /// moving the cursor to 260 then sets Left to 230.
        /// </summary>
        private void lblTitle_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            _drag = true;
            _mouseX = Cursor.Position.X - Left;
            _mouseY = Cursor.Position.Y - Top;
        }

        private void lblTitle_MouseUp(object sender, MouseEventArgs e)
        {
            _drag = false;
        }

        private void lblTitle_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_drag) return;

            Top = Cursor.Position.Y - _mouseY;
            Left = Cursor.Position.X - _mouseX;
        }

        /// <summary>
        /// Pass-through to the details control, so the chosen portfolio is read at save time and
        /// when querying purchase power or buyable quantity.
        /// </summary>
        public string SelectedPortfolio
        {
            get => _pnlOrderDetails.SelectedPortfolio;
            set => _pnlOrderDetails.SelectedPortfolio = value;
        }

        /// <summary>
        /// The order of calls matters. InitializeComponent sets the 355-wide size that InitDesign
        /// sizes controls from, and FillPriceSelector runs before SetAlertInfo so a saved limit
        /// price replaces the last-quote price rather than the reverse. BuildUI is deferred to
        /// Load.
        /// </summary>
        public NordevioSmartOrderDialog(clsAlertInfo alertInfo)
        {
            _isOKBtnEnabled = true;
            _alertInfo = alertInfo;

            InitializeComponent();
            InitDesign();

            ControlBox = false;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            SetControlsDirection();
            SetControlsText();
            UpdateLayout();

            FillPriceSelector();

            SetAlertInfo();
            Load += OnLoad;
        }

        /// <summary>
        /// Creates every child control, wires its events and sets sizes derived from the form
        /// Width; positions are left to UpdateLayout. The details control receives the buy/sell
        /// control so it can react to the side itself.
        /// </summary>
        private void InitDesign()
        {
            _pnlInvestorCompanyInfo = new Panel();
            _lblTitle = new CustomLabel();
            _btnClose = new InnerButton();
            _pnlInvestorCompanyInfo.MouseDown += lblTitle_MouseDown;
            _pnlInvestorCompanyInfo.MouseUp += lblTitle_MouseUp;
            _pnlInvestorCompanyInfo.MouseMove += lblTitle_MouseMove;
            _lblTitle.MouseDown += lblTitle_MouseDown;
            _lblTitle.MouseUp += lblTitle_MouseUp;
            _lblTitle.MouseMove += lblTitle_MouseMove;

            _pnlBuySell = new NordevioBuyAndSellPriceVolumeControl();
            _pnlBuySell.OrderTypeChanged += pnlBuySell_OrderTypeChanged;

            // The price selector's ValueChanged handler is attached here, before FillPriceSelector
            // and SetAlertInfo assign prices in the constructor.
            _pnlOrderDetails = new NordevioSmartOrderDetailsControl(_pnlBuySell);
            _pnlOrderDetails.ctrlPriceSelector.ValueChanged +=
                CtrlPriceSelector_OnValueChanged;
            _pnlOrderDetails.ctrlPriceSelector.PriceToolTipRequested += CtrlPriceSelector_PriceToolTipRequested;
            _pnlOrderDetails.ctrlOrderQuantity.CalculatorClicked += CtrlOrderQuantity_CalculatorClicked;

            _pnlOrderDetails.orderTypeSelector.OrderTypeChanged +=
                PnlOrderTypeOrderTypeChanged;

            _lblCompanyInfo = new CustomLabel();

            // Symbol box starts disabled; SetSymbol enables it only when the alert's symbol has no
            // company info.
            _txtCompanyName = new CustomAutoCompleteTextBoxControl(ExcludedCompanies.NDX);

            _Separator = new CustomHorizentalSeparator();

            _lblOrderTitle = new CustomLabel();

            _lblOrderType = new CustomLabel();
            _lblOrderTypeValue = new CustomLabel();

            _lblAlertDetails = new CustomLabel();
            _lblAlertDetailsValue = new CustomLabel();

            _btnOK = new CustomFlatButton();
            _btnOK.Click += BtnOkOnClick;

            // Header height 65 matches the title label; the close button at x = Width - 50 sits
            // inside this strip.
            _pnlInvestorCompanyInfo.Size = new Size(Width, 65);

            _pnlInvestorCompanyInfo.BackColor = Main.CurrentTheme.PaperTrading_BuyAndSell_Form_BackColor;

            _lblTitle.Location = new Point(0, 0);
            _lblTitle.Size = new Size(Width - 50, 65);
            _lblTitle.BackColor = Main.CurrentTheme.PaperTrading_BuyAndSell_Form_BackColor;
            _lblTitle.LabelForeColor = Main.CurrentTheme.TalsaTro_BuyAndSell_CompanyInfo_FontColor;
            _lblTitle.SetFont(Main.CurrentTheme
                .Header2BoldFont.NonResizableFont);
            _lblTitle.TextAlign = ContentAlignment.MiddleCenter;

            _btnClose.Size = new Size(40, 40);
            _btnClose.Click += btnCloseWindow_Click;
            _btnClose.InactiveImage =
                DrawingUtils.CreateAlphaImage(
                    Main.CurrentTheme.TalsaTro_Close, 0.5f);
            _btnClose.ActiveImage = Main.CurrentTheme.TalsaTro_Close;
            _btnClose.HighlightedImage =
                Main.CurrentTheme.TalsaTro_Close;
            _btnClose.BackColor = Main.CurrentTheme.PaperTrading_BuyAndSell_Form_BackColor;

            _lblCompanyInfo.BackColor = Color.Transparent;
            _lblCompanyInfo.Size = new Size(70, 18);
            _lblCompanyInfo.NonResizableFont = true;
            _lblCompanyInfo.TabStop = false;

            _txtCompanyName.Size = new Size(Width - 115, 28);
            _txtCompanyName.TabIndex = 0;
            _txtCompanyName.Enabled = false;

            _pnlBuySell.BackColor = Color.Transparent;
            _pnlBuySell.Width = Width - 12;
            _pnlBuySell.Height = 40;
            _pnlBuySell.TabStop = false;
            _pnlBuySell.CompactView = true;

            _pnlOrderDetails.BackColor = Color.Transparent;
            _pnlOrderDetails.Width = _pnlBuySell.Width;
            _pnlOrderDetails.TabIndex = 3;

            _Separator.Size = new Size(Width - 20, 1);

            _lblOrderTitle.BackColor = Color.Transparent;
            _lblOrderTitle.Size = new Size(Width - 20, _lblCompanyInfo.Height + 3);
            _lblOrderTitle.TextAlign = ContentAlignment.BottomCenter;
            _lblOrderTitle.NonResizableFont = true;
            _lblOrderTitle.TabStop = false;

            _lblOrderType.BackColor = Color.Transparent;
            _lblOrderType.Size = _lblCompanyInfo.Size;
            _lblOrderType.NonResizableFont = true;
            _lblOrderType.TabStop = false;

            _lblOrderTypeValue.BackColor = Color.Transparent;
            _lblOrderTypeValue.Size = new Size(_txtCompanyName.Width - 1, _txtCompanyName.Height);
            _lblOrderTypeValue.NonResizableFont = true;
            _lblOrderTypeValue.TabStop = false;
            _lblOrderTypeValue.BorderStyle = BorderStyle.FixedSingle;
            _lblOrderTypeValue.TextAlign = ContentAlignment.MiddleLeft;

            _lblAlertDetails.BackColor = Color.Transparent;
            _lblAlertDetails.Size = _lblCompanyInfo.Size;
            _lblAlertDetails.NonResizableFont = true;
            _lblAlertDetails.TabStop = false;

            _lblAlertDetailsValue.BackColor = Color.Transparent;
            _lblAlertDetailsValue.Size = new Size(_txtCompanyName.Width - 1, 44);
            _lblAlertDetailsValue.NonResizableFont = true;
            _lblAlertDetailsValue.TabStop = false;
            _lblAlertDetailsValue.BorderStyle = BorderStyle.FixedSingle;
            _lblAlertDetailsValue.TextAlign = ContentAlignment.MiddleLeft;

            _btnOK.Size = new Size(_pnlBuySell.Width, 40);
            _btnOK.TabIndex = 4;
            _btnOK.ButtonFont = Main.CurrentTheme.NormalBoldFont;
            _btnOK.NonResizableFont = true;

            _btnOK.Button_ForeColor_Idle =
                Main.CurrentTheme.TalsaTroBuyAndSell_SendButton_ForeColor;
            _btnOK.Button_ForeColor_Hover =
                Main.CurrentTheme.TalsaTroBuyAndSell_SendButton_ForeColor;

            // Provisional height while the OK button is still at the origin (bottom 40);
            // UpdateLayout recomputes it once the button is positioned.
            Height = _btnOK.Bottom + 6;
            BackColor = Main.CurrentTheme.ChildForm_BackColor;

            _pnlInvestorCompanyInfo.Controls.Add(_lblTitle);
            _pnlInvestorCompanyInfo.Controls.Add(_btnClose);

            Controls.Add(_pnlInvestorCompanyInfo);
            Controls.Add(_pnlBuySell);
            Controls.Add(_lblCompanyInfo);
            Controls.Add(_txtCompanyName);
            Controls.Add(_pnlOrderDetails);
            Controls.Add(_Separator);
            Controls.Add(_lblOrderTitle);
            Controls.Add(_lblOrderType);
            Controls.Add(_lblOrderTypeValue);
            Controls.Add(_lblAlertDetails);
            Controls.Add(_lblAlertDetailsValue);
            Controls.Add(_btnOK);
        }

        /// <summary>
        /// Captions go through ArabizingFormText with a numeric key; the title shown here is later
        /// left as is, while the order title and OK text are rebuilt in BuildUI.
        /// </summary>
        private void SetControlsText()
        {
            _lblTitle.Text =
                "عنوان".ArabizingFormText(0);
            _lblCompanyInfo.Text = "الرمز".ArabizingFormText(1);
            _lblOrderType.Text =
                "نوع العملية".ArabizingFormText(2);
            _lblAlertDetails.Text =
                "معادلة التنبيه".ArabizingFormText(3);
        }

        /// <summary>
        /// Returns early for non-Arabic; otherwise right-to-left reading order is set on the form
        /// and the symbol box, while UpdateLayout separately mirrors coordinates.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic) return;
            RightToLeft = RightToLeft.Yes;
            _txtCompanyName.RightToLeft = RightToLeft.Yes;
        }

        /// <summary>
        /// Stacks controls top to bottom, each placed relative to the bottom of the one above, with
        /// gaps of 5 to 20 pixels. Value controls align with the symbol box at x 105 and captions
        /// with the company label at x 10.
        /// </summary>
        private void UpdateLayout()
        {
            _lblTitle.Location = new Point(0, 0);

            _btnClose.Location = new Point(Width - 50, 10);

            _lblCompanyInfo.Location = new Point(10, _lblTitle.Bottom + 10);
            _txtCompanyName.Location = new Point(105, _lblCompanyInfo.Top - 5);

            _pnlBuySell.Location = new Point(5, _lblCompanyInfo.Bottom + 10);

            // The details control is asked to lay itself out before its Bottom is used to place
            // the separator and the controls below it.
            _pnlOrderDetails.UpdateUI();

            _pnlOrderDetails.Location = new Point(5, _pnlBuySell.Bottom + 5);

            _Separator.Location =
                new Point(10, _pnlOrderDetails.Bottom + 20);

            _lblOrderTitle.Location = new Point(10, _Separator.Bottom + 20);

            _lblOrderType.Location = new Point(_lblCompanyInfo.Left, _lblOrderTitle.Bottom + 20);
            _lblOrderTypeValue.Location = new Point(_txtCompanyName.Left, _lblOrderType.Top - 5);

            _lblAlertDetails.Location = new Point(_lblCompanyInfo.Left, _lblOrderType.Bottom + 20);
            _lblAlertDetailsValue.Location =
                new Point(_txtCompanyName.Left, _lblAlertDetails.Top - 5);

            _btnOK.Location = new Point(5, _lblAlertDetailsValue.Bottom + 20);

            // Mirrors x positions for Arabic as Width - width - x; for example, the 70-wide
            // company label at x 10 moves to 355 - 70 - 10 = 275, and the close button at 305
            // moves to 10. The full-width panels, separator and OK button are left unmirrored.
            if (GlobalFlags.IsArabic)
            {
                _lblTitle.Left = Width - _lblTitle.Size.Width - _lblTitle.Location.X;
                _btnClose.Left = Width - _btnClose.Size.Width - _btnClose.Location.X;
                _lblCompanyInfo.Left = Width - _lblCompanyInfo.Size.Width - _lblCompanyInfo.Location.X;
                _txtCompanyName.Left = Width - _txtCompanyName.Size.Width - _txtCompanyName.Location.X;
                _lblOrderTitle.Left =
                    Width - _lblOrderTitle.Size.Width - _lblOrderTitle.Location.X;
                _lblOrderType.Left =
                    Width - _lblOrderType.Size.Width - _lblOrderType.Location.X;
                _lblOrderTypeValue.Left = Width - _lblOrderTypeValue.Size.Width - _lblOrderTypeValue.Location.X;
                _lblAlertDetails.Left =
                    Width - _lblAlertDetails.Size.Width - _lblAlertDetails.Location.X;
                _lblAlertDetailsValue.Left = Width - _lblAlertDetailsValue.Size.Width -
                                             _lblAlertDetailsValue.Location.X;
            }

            // Form height follows the OK button so the dialog ends 6 pixels below it.
            Height = _btnOK.Bottom + 6;
        }

        /// <summary>
        /// Reapplies everything that depends on the two selections. Limit shows the editable price
        /// selector, and market shows the market-price control instead. The OK button takes the buy
        /// or sell theme colors, and the order title and button caption embed the translated side.
        /// </summary>
        private void BuildUI()
        {
            switch (_pnlOrderDetails.orderTypeSelector.OrderType)
            {
                case SmartOrderType.LIMIT:
                    _pnlOrderDetails.ctrlPriceSelector.Visible = true;
                    _pnlOrderDetails.ctrlPriceMarket.Visible = false;
                    break;
                case SmartOrderType.MARKET:
                    _pnlOrderDetails.ctrlPriceSelector.Visible = false;
                    _pnlOrderDetails.ctrlPriceMarket.Visible = true;
                    break;
            }

            switch (_pnlBuySell.OrderType)
            {
                case NordevioOrderType.Buy:
                    _btnOK.Button_BackColor_Idle =
                        Main.CurrentTheme.NordevioBuyAndSell_SendButton_Buy_BackColor;
                    _btnOK.Button_BackColor_Hover =
                        Main.CurrentTheme.NordevioBuyAndSell_SendButton_Buy_HoverBackColor;
                    _btnOK.Button_BorderColor_Idle =
                        Main.CurrentTheme.NordevioBuyAndSell_SendButton_Buy_BorderColor;
                    _btnOK.Button_BorderColor_Hover =
                        Main.CurrentTheme.NordevioBuyAndSell_SendButton_Buy_HoverBorderColor;
                    _btnOK.Button_Pressed_BackColor =
                        Main.CurrentTheme.NordevioBuyAndSell_SendButton_Buy_HoverBackColor;
                    break;
                case NordevioOrderType.Sell:
                    _btnOK.Button_BackColor_Idle =
                        Main.CurrentTheme.NordevioBuyAndSell_SendButton_Sell_BackColor;
                    _btnOK.Button_BackColor_Hover =
                        Main.CurrentTheme.NordevioBuyAndSell_SendButton_Sell_HoverBackColor;
                    _btnOK.Button_BorderColor_Idle =
                        Main.CurrentTheme.NordevioBuyAndSell_SendButton_Sell_BorderColor;
                    _btnOK.Button_BorderColor_Hover =
                        Main.CurrentTheme.NordevioBuyAndSell_SendButton_Sell_HoverBorderColor;
                    _btnOK.Button_Pressed_BackColor =
                        Main.CurrentTheme.NordevioBuyAndSell_SendButton_Sell_HoverBackColor;
                    break;
            }

            string tradeTypeCaption =
                NordevioService.TranslateNordevioOrderType(_pnlBuySell.OrderType);
            _lblOrderTitle.Text = string.Format("إدخال أمر تداول {0}".ArabizingFormText(16), tradeTypeCaption);
            _btnOK.Text = string.Format("ارسال أمر {0}".ArabizingFormText(11), tradeTypeCaption);
            // Side changes are pushed into the details control before its UpdateUI, so its layout
            // reflects the new side.
            _pnlOrderDetails.SetOrderSideChanges(_pnlBuySell.OrderType);
            _pnlOrderDetails.UpdateUI();
            // Forces a repaint so the new idle and hover colors take effect immediately.
            _btnOK.Invalidate();
        }

        /// <summary>
        /// Matching is case-insensitive through ToLower; any unrecognised type, including an empty
        /// one, falls back to the same caption as "price".
        /// </summary>
        private string GetAlertTypeCaption(string alertType)
        {
            switch (alertType.ToLower())
            {
                case "price":
                    return TcTextTranslation.ArabizingFormText("تنبيه السعر", 184);
                case "buy":
                    return TcTextTranslation.ArabizingFormText("شروط الشراء", 103);
                case "sell":
                    return TcTextTranslation.ArabizingFormText("شروط البيع", 104);
                case "chancelevel":
                    return TcTextTranslation.ArabizingFormText("تنبيه مستوى الفرصة", 139);
                default:
                    return TcTextTranslation.ArabizingFormText("تنبيه السعر", 184);
            }
        }

        /// <summary>
        /// Locks the symbol box to the alert's company when MarketsInfoService knows the symbol.
        /// Otherwise the box is enabled and left empty so the user can pick one.
        /// </summary>
        private void SetSymbol(string symbol)
        {
            CompanyRowInfo companyRowInfo =
                MarketsInfoService.Instance.GetCompanyInfo(symbol);

            if (companyRowInfo == null)
            {
                _txtCompanyName.Enabled = true;
                return;
            }

            _txtCompanyName.Enabled = false;
            _txtCompanyName.SetSelectedItem(companyRowInfo.Symbol);
        }

        /// <summary>
        /// Does nothing when no alert was given. Otherwise it fills the read-only alert rows and,
        /// when a smart order already exists for this alert ID, restores its quantity, side, order
        /// type and, for limit orders only, its price.
        /// </summary>
        private void SetAlertInfo()
        {
            if (_alertInfo == null) return;

            SetSymbol(_alertInfo.Symbols[0]);

            _lblOrderTypeValue.Text =
                GetAlertTypeCaption(_alertInfo.AlertType.ToString());
            _lblAlertDetailsValue.Text =
                AlertsService.GetAlertEquation(_alertInfo);

            clsSmartOrderInfo smartOrderInfo =
                SmartOrdersService.Instance.GetSmartOrderByAlertId(_alertInfo.ID);

            if (smartOrderInfo != null)
            {
                _pnlOrderDetails.ctrlOrderQuantity.NumValue = smartOrderInfo.Quantity;
                // Any saved side other than BUY maps to the sell side.
                _pnlBuySell.OrderType = smartOrderInfo.OrderSide == SmartOrderSide.BUY
                    ? NordevioOrderType.Buy
                    : NordevioOrderType.Sell;
                _pnlOrderDetails.orderTypeSelector.OrderType = smartOrderInfo.OrderType;
                if (_pnlOrderDetails.orderTypeSelector.OrderType == SmartOrderType.LIMIT)
                    _pnlOrderDetails.ctrlPriceSelector.NumValue = (decimal)smartOrderInfo.OrderPrice;
            }
        }

        private void OnLoad(object sender, EventArgs eventArgs)
        {
            BuildUI();
        }

        private void pnlBuySell_OrderTypeChanged(object sender, EventArgs eventArgs)
        {
            BuildUI();
        }

        /// <summary>
        /// Seeds the price from the symbol's quote snapshot, whose keys are the numeric LAST topic
        /// code as a string; with no snapshot or no LAST entry the price is set to 0.
        /// </summary>
        private void FillPriceSelector()
        {
            ConcurrentDictionary<string, FieldInfo> concurrentDictionary =
                QuotesTopicService.Instance.GetCompanySnapshot(_alertInfo.Symbols[0]);

            double pLast = 0;
            if (concurrentDictionary != null &&
                concurrentDictionary.ContainsKey(((ushort)Topic.LAST).ToString()))
                pLast = concurrentDictionary[((ushort)Topic.LAST).ToString()].DoubleValue;

            _pnlOrderDetails.ctrlPriceSelector.NumValue = (decimal)pLast;
        }

        /// <summary>
        /// Focus moves to the price selector after BuildUI makes it visible for limit orders; for
        /// market orders it is hidden, so Focus has no effect.
        /// </summary>
        private void PnlOrderTypeOrderTypeChanged(object sender, EventArgs eventArgs)
        {
            BuildUI();
            _pnlOrderDetails.ctrlPriceSelector.Focus();
        }

        /// <summary>
        /// Refreshes the selector's range and step for the symbol's market first, so Step below
        /// reflects that update. Typed text is left as entered and only its value is recorded;
        /// other changes are snapped.
        /// </summary>
        private void CtrlPriceSelector_OnValueChanged(object sender, ValueChangedEventArgs e)
        {
            var marketAbrv = StringSearchUtil.GetMarketAbrvFromSymbol(_alertInfo.Symbols[0]);

            _pnlOrderDetails.UpdateOrderPriceRangeAndStep(marketAbrv);

            if (!e.OnTextChange)
            {
                decimal newValue = _pnlOrderDetails.ctrlPriceSelector.NumValue;
                decimal step = _pnlOrderDetails.ctrlPriceSelector.Step;
                // Subtracting the remainder rounds toward zero onto the step grid, e.g. 10.37 with
                // step 0.05 gives 0.02 and becomes 10.35. A nonzero Step is required for the %
                // operator.
                decimal modul = newValue % step;
                if (modul != 0) newValue = newValue - modul;

                // Tick size is looked up at the previous price, so a one-step move can be measured
                // in the old tick while Step already reflects the new price band.
                decimal tickSizeFromCurrValue =
                    (decimal)MarketTickSize.Instance.GetTickSize(marketAbrv,
                        (double)_previousPrice);
                if (tickSizeFromCurrValue != step)
                {
                    // For example, with previous 10.00, a tick of 0.05 there and a current Step of
                    // 0.01, stepping down to 9.95 matches exactly one old tick below the previous
                    // price. newValue then becomes 10.00 - 0.01 = 9.99, so the price drops by the
                    // new band's step instead.
                    bool refreshPrice =
                        Math.Abs(_previousPrice - _pnlOrderDetails.ctrlPriceSelector.NumValue) ==
                        tickSizeFromCurrValue && _pnlOrderDetails.ctrlPriceSelector.NumValue < _previousPrice;

                    if (refreshPrice) newValue = _previousPrice - step;
                }

                // Writes the snapped value without re-entering this handler.
                ManualUpdateNumPrice(newValue);
            }

            // Read back from the control after any manual update, so it holds the adjusted price
            // for the next comparison.
            _previousPrice = _pnlOrderDetails.ctrlPriceSelector.NumValue;
        }

        /// <summary>
        /// Opens the suggested-price tooltip at the selector's area, with bounds converted to
        /// screen coordinates. The tick size comes from the trader's authorized market at the
        /// current price, not from the alert symbol's market.
        /// </summary>
        private void CtrlPriceSelector_PriceToolTipRequested(Rectangle bounds)
        {
            var tickSize = MarketTickSize.Instance.GetTickSize(
                BrokersController.TraderAuthorizedMarketAbrv,
                (double)_pnlOrderDetails.ctrlPriceSelector.NumValue);

            OrderSuggestedPriceToolTip.Instance.PriceValue =
                _pnlOrderDetails.ctrlPriceSelector.NumValue;
            OrderSuggestedPriceToolTip.Instance.Step = (decimal)tickSize;
            OrderSuggestedPriceToolTip.Instance.CompanySymbol = _alertInfo.Symbols[0];
            // Subscribed on every tooltip request; the previous subscription is removed first so
            // the singleton holds the handler once.
            OrderSuggestedPriceToolTip.Instance.PriceChanged -= PriceToolTip_PriceChanged;
            OrderSuggestedPriceToolTip.Instance.PriceChanged += PriceToolTip_PriceChanged;
            ToolTipService.Instance.Show(OrderSuggestedPriceToolTip.Instance,
                _pnlOrderDetails.ctrlPriceSelector,
                _pnlOrderDetails.ctrlPriceSelector.RectangleToScreen(bounds));
        }

        /// <summary>
        /// Copies the price the user chose in the tooltip into the selector; this assignment goes
        /// through the normal ValueChanged snapping.
        /// </summary>
        private void PriceToolTip_PriceChanged(object sender, EventArgs e)
        {
            _pnlOrderDetails.ctrlPriceSelector.NumValue =
                OrderSuggestedPriceToolTip.Instance.PriceValue;
            _pnlOrderDetails.ctrlPriceSelector.ApplyAnimation();
        }

        /// <summary>
        /// Returns quietly when the symbol has no company info. Otherwise it builds the order
        /// description and runs the purchase-power lookup on a thread-pool thread via delegate
        /// BeginInvoke, keeping the service call off the UI thread.
        /// </summary>
        private void CtrlOrderQuantity_CalculatorClicked(Rectangle bounds)
        {
            CompanyRowInfo companyInfo =
                MarketsInfoService.Instance.GetCompanyInfo(_alertInfo.Symbols[0]);
            if (companyInfo == null) return;

            cls_NordevioOrderInfo orderRequestParam = new cls_NordevioOrderInfo
            {
                Symbol = companyInfo.SymbolWithoutAbrv,
                ExecutionType = _pnlOrderDetails.orderTypeSelector.OrderType == SmartOrderType.LIMIT
                    ? NordevioOrderExecutionType.Limit
                    : NordevioOrderExecutionType.Market,
                Price = (double)_pnlOrderDetails.ctrlPriceSelector.NumValue,
                Type = _pnlBuySell.OrderType,
                PortfolioNumber = SelectedPortfolio,
                ExchangeCode =
                    NordevioService.Instance.GetExchangeCode(companyInfo.SymbolWithoutAbrv)
            };

            new Action<cls_NordevioOrderInfo, Rectangle>(GetOrderExchangeCode)
                .BeginInvoke(orderRequestParam, bounds, null, null);
        }

        /// <summary>
        /// Runs on the background thread and calls GetPurchasePower with the selected portfolio and
        /// the order's exchange code and symbol. All response handling and control access happen
        /// inside Invoke on the UI thread.
        /// </summary>
        private void GetOrderExchangeCode(cls_NordevioOrderInfo nordevioOrderInfo, Rectangle bounds)
        {
            NordevioServiceResponse response =
                NordevioService.Instance.GetPurchasePower(SelectedPortfolio,
                    nordevioOrderInfo.ExchangeCode, nordevioOrderInfo.Symbol);

            Invoke(new MethodInvoker(() =>
            {
                // An invalid response ends here and no tooltip is shown; on sell orders nothing is
                // shown either, since only the buy branch opens a tooltip.
                if (!NordevioService.Instance.ValidateResponse(response, true)) return;

                cls_NordevioPurchasePowerInfo
                    purchasePowerInfo = (cls_NordevioPurchasePowerInfo)response.Result;

                if (_pnlBuySell.OrderType == NordevioOrderType.Buy)
                {
                    // A power of -1 is shown as 0 so the tooltip never gets a negative maximum.
                    if (purchasePowerInfo.PowerValue == -1) purchasePowerInfo.PowerValue = 0;

                    BuyQuantityToolTip toolTip = BuyQuantityToolTip.Instance;
                    toolTip.MaxValue = purchasePowerInfo.PowerValue;
                    toolTip.AccountID = _pnlOrderDetails.SelectedPortfolio;
                    toolTip.Price = _pnlOrderDetails.ctrlPriceSelector.NumValue;
                    toolTip.Quantity = (int)_pnlOrderDetails.ctrlOrderQuantity.NumValue;
                    // Handlers are added to the shared tooltip singleton each time it is shown;
                    // earlier subscriptions are removed first and the rest on close.
                    toolTip.QuantityChanged -= BuyQuantityToolTip_QuantityChanged;
                    toolTip.CalculateQuantityRequested -= BuyQuantityToolTip_CalculateQuantityByAmount;
                    toolTip.QuantityChanged += BuyQuantityToolTip_QuantityChanged;
                    toolTip.CalculateQuantityRequested += BuyQuantityToolTip_CalculateQuantityByAmount;
                    ToolTipService.Instance.Show(toolTip,
                        _pnlOrderDetails.ctrlOrderQuantity,
                        _pnlOrderDetails.ctrlOrderQuantity.RectangleToScreen(bounds));
                }
            }));
        }

        /// <summary>
        /// Called by the buy tooltip when the user enters an amount; the quantity lookup is pushed
        /// to a thread-pool thread, and the callback later receives the result on the UI thread.
        /// </summary>
        private void BuyQuantityToolTip_CalculateQuantityByAmount(decimal amount,
            DelegateQuantityCallBack qtyCallBack)
        {
            new Action<decimal, DelegateQuantityCallBack>(CalculateQuantityByAmountOnNewThread)
                .BeginInvoke(amount, qtyCallBack, null, null);
        }

        /// <summary>
        /// Asks the service how many shares the amount buys at the current side, execution type and
        /// price. If the company lookup or response validation fails, the callback is never
        /// invoked.
        /// </summary>
        public void CalculateQuantityByAmountOnNewThread(decimal amount,
            DelegateQuantityCallBack qtyCallBack)
        {
            CompanyRowInfo companyInfo =
                MarketsInfoService.Instance.GetCompanyInfo(_alertInfo.Symbols[0]);
            if (companyInfo == null) return;

            cls_NordevioOrderInfo orderRequestParam = new cls_NordevioOrderInfo
            {
                Symbol = companyInfo.SymbolWithoutAbrv,
                ExecutionType = _pnlOrderDetails.orderTypeSelector.OrderType == SmartOrderType.LIMIT
                    ? NordevioOrderExecutionType.Limit
                    : NordevioOrderExecutionType.Market,
                Price = (double)_pnlOrderDetails.ctrlPriceSelector.NumValue,
                Type = _pnlBuySell.OrderType,
                PortfolioNumber = SelectedPortfolio,
                ExchangeCode =
                    NordevioService.Instance.GetExchangeCode(
                        companyInfo.SymbolWithoutAbrv)
            };

            NordevioServiceResponse response =
                NordevioService.Instance.GetQuantityCanBuy(orderRequestParam, amount);

            if (!NordevioService.Instance.ValidateResponse(response, true)) return;

            cls_NordevioQuantityCanPurchaseInfo
                purchasePowerInfo = (cls_NordevioQuantityCanPurchaseInfo)response.Result;

            // Skips marshalling when the dialog has already been closed, since Invoke needs a live
            // window handle.
            if (!IsHandleCreated || IsDisposed) return;

            // The estimated quantity is cast to int, dropping any fractional part.
            Invoke(new MethodInvoker(delegate { qtyCallBack((int)purchasePowerInfo.EstimatedOrderQty); }));
        }

        /// <summary>
        /// Applies a quantity chosen in the buy tooltip and animates the field to show the change.
        /// </summary>
        private void BuyQuantityToolTip_QuantityChanged(object sender, int quantity)
        {
            _pnlOrderDetails.ctrlOrderQuantity.NumValue = quantity;
            _pnlOrderDetails.ctrlOrderQuantity.ApplyAnimation();
        }

        /// <summary>
        /// The handler is detached around the assignment so setting the snapped value does not
        /// trigger another snapping pass and overwrite the pending _previousPrice logic.
        /// </summary>
        private void ManualUpdateNumPrice(decimal newValue)
        {
            _pnlOrderDetails.ctrlPriceSelector.ValueChanged -= CtrlPriceSelector_OnValueChanged;

            _pnlOrderDetails.ctrlPriceSelector.NumValue = newValue;

            _pnlOrderDetails.ctrlPriceSelector.ValueChanged += CtrlPriceSelector_OnValueChanged;
        }

        /// <summary>
        /// Ignored while a save is pending; otherwise it closes with Cancel.
        /// </summary>
        private void btnCloseWindow_Click(object sender, EventArgs e)
        {
            if (!_isOKBtnEnabled) return;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Validates and then saves. Quantity must be at least 1 for every order type, and limit
        /// orders also need a positive price that is a multiple of the selector's Step. An existing
        /// order for the alert is updated in place, otherwise a new one is created, and the dialog
        /// closes only from the service callback.
        /// </summary>
        private void BtnOkOnClick(object sender, EventArgs eventArgs)
        {
            // A fractional quantity such as 0.5 fails here; one such as 2.7 passes and is saved as
            // 2 by the int cast below.
            if (_pnlOrderDetails.ctrlOrderQuantity.NumValue < 1)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                        "خطأ".ArabizingFormText(11),
                        "",
                        "كمية الأمر غير مفعلة".ArabizingFormText(14)),
                    this, false);
                return;
            }

            if (_pnlOrderDetails.orderTypeSelector.OrderType == SmartOrderType.LIMIT)
            {
                if (_pnlOrderDetails.ctrlPriceSelector.NumValue <= 0)
                {
                    ShowMessageBox("سعر الأمر غير مفعل".ArabizingFormText(46));
                    _pnlOrderDetails.ctrlPriceSelector.Focus();
                    return;
                }

                // For example, 10.37 with step 0.05 leaves a remainder of 0.02 and is rejected,
                // while 10.35 passes.
                if (!IsValidPriceAccordingToTick(_pnlOrderDetails.ctrlPriceSelector.NumValue))
                {
                    ShowMessageBox(
                        "السعر يجب أن يكون مضاعف هذا الرقم ويختلف باختلاف الأسعار".ArabizingFormText(92));
                    _pnlOrderDetails.ctrlPriceSelector.Focus();
                    return;
                }
            }

            clsSmartOrderInfo smartOrderInfo =
                SmartOrdersService.Instance.GetSmartOrderByAlertId(_alertInfo.ID);

            if (smartOrderInfo == null)
            {
                // Market orders store a price of 0; only limit orders keep the selector price.
                smartOrderInfo = new clsSmartOrderInfo
                {
                    AccountId = SelectedPortfolio,
                    TraderType = SmartOrderTraderType.NORDEVIO_ACCOUNT,
                    OrderSide = _pnlBuySell.OrderType == NordevioOrderType.Buy
                        ? SmartOrderSide.BUY
                        : SmartOrderSide.SELL,
                    OrderType = _pnlOrderDetails.orderTypeSelector.OrderType,
                    Quantity = (int)_pnlOrderDetails.ctrlOrderQuantity.NumValue,
                    OrderPrice = _pnlOrderDetails.orderTypeSelector.OrderType != SmartOrderType.LIMIT
                        ? 0
                        : (double)_pnlOrderDetails.ctrlPriceSelector.NumValue,
                    AlertId = _alertInfo.ID
                };

                // Controls are locked before the request so a second click cannot send a
                // duplicate; HandleAddUpdateSmartOrder unlocks them only on failure.
                EnterLoadingState();
                SmartOrdersService.Instance.AddSmartOrder(smartOrderInfo, HandleAddUpdateSmartOrder);
            }
            else
            {
                smartOrderInfo.AccountId = SelectedPortfolio;
                smartOrderInfo.TraderType = SmartOrderTraderType.NORDEVIO_ACCOUNT;
                smartOrderInfo.OrderSide = _pnlBuySell.OrderType == NordevioOrderType.Buy
                    ? SmartOrderSide.BUY
                    : SmartOrderSide.SELL;
                smartOrderInfo.OrderType = _pnlOrderDetails.orderTypeSelector.OrderType;
                smartOrderInfo.Quantity = (int)_pnlOrderDetails.ctrlOrderQuantity.NumValue;
                smartOrderInfo.OrderPrice = _pnlOrderDetails.orderTypeSelector.OrderType != SmartOrderType.LIMIT
                    ? 0
                    : (double)_pnlOrderDetails.ctrlPriceSelector.NumValue;
                EnterLoadingState();
                SmartOrdersService.Instance.UpdateSmartOrder(smartOrderInfo,
                    HandleAddUpdateSmartOrder);
            }
        }

        /// <summary>
        /// Returns true only when the price divides evenly by the selector's current Step.
        /// </summary>
        private bool IsValidPriceAccordingToTick(decimal newValue)
        {
            decimal step = _pnlOrderDetails.ctrlPriceSelector.Step;
            decimal modul = newValue % step;
            return modul == 0;
        }

        private void ShowMessageBox(string message)
        {
            MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(
                TcTextTranslation.ArabizingFormText("خطأ", 0), "", message), this, false);
        }

        /// <summary>
        /// Ends early if the dialog is gone. An expired session closes with Cancel and success
        /// closes with OK; any other outcome shows an error and re-enables the controls so the user
        /// can retry.
        /// </summary>
        private void HandleAddUpdateSmartOrder(LoaderResponse<bool> response)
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
                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                    "خطأ".ArabizingFormText(0),
                    "",
                    TcTextTranslation.ArabizingFormText("حدث خطأ اثناء ارسال الأمر", 13)),
                this, false);
            ExitLoadingState();
        }

        /// <summary>
        /// Also blocks the close button through _isOKBtnEnabled, so the dialog stays open until the
        /// pending callback arrives.
        /// </summary>
        private void EnterLoadingState()
        {
            _isOKBtnEnabled = false;
            _btnOK.Enabled = false;
            _pnlOrderDetails.ctrlOrderQuantity.Enabled = false;
        }

        private void ExitLoadingState()
        {
            _isOKBtnEnabled = true;
            _btnOK.Enabled = true;
            _pnlOrderDetails.ctrlOrderQuantity.Enabled = true;
        }

        #region Dispose

        /// <summary>
        /// Detaches this dialog's handlers from the tooltip singletons, which outlive the form;
        /// otherwise they would keep referencing the closed dialog and could fire into it.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            OrderSuggestedPriceToolTip.Instance.PriceChanged -= PriceToolTip_PriceChanged;
            BuyQuantityToolTip.Instance.QuantityChanged -= BuyQuantityToolTip_QuantityChanged;
            BuyQuantityToolTip.Instance.CalculateQuantityRequested -=
                BuyQuantityToolTip_CalculateQuantityByAmount;
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            Size = new Size(355, 600);
            ShowInTaskbar = false;
        }

        #endregion
    }
}
