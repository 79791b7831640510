/*
 * Lets the user attach a buy or sell order to an alert, then adds or updates the smart order saved
 * under that alert's ID. The constructor builds every child control in code and sizes each one
 * from the form width. It then sets texts, lays the controls out top to bottom, takes a default
 * limit price from the quote snapshot and restores any order already saved for the alert. BuildUI
 * runs on Load and again whenever the side or order type changes, recolouring and relabelling the
 * send button. Price edits snap to the selector's step, and the buy-quantity calculator fetches a
 * maximum quantity on a worker thread and returns it to the UI thread. The OK click validates the
 * input, then disables the controls until HandleAddUpdateSmartOrder either closes the dialog or
 * re-enables them.
 */
namespace TickerChartLive.Views.Dialogs.Trading.CYVIVEL
{
    #region references

    using System;
    using System.Collections.Concurrent;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using global::FenvoVo.CustomControls;
    using global::FenvoVo.CustomControls.AutoCompleteTextBox;
    using global::FenvoVo.CustomControls.CustomFlatButton;
    using global::FenvoVo.CustomControls.ValueChangedEventArg;
    using global::FenvoVo.Forms.MessageBox.Service;
    using global::TickerChartLive_Properties;
    using global::TickerChartLive.Services.TextTranslation;
    using global::ObtaRia;
    using static global::ObtaRia.Main;
    using global::FenvoVo.CustomControls.RightLeftSelector;
    using global::Common;
    using global::TickerChartLive.Loaders.Base;
    using global::TickerChartLive.Loaders.Trading.CYVIVEL;
    using global::TickerChartLive.Services.Alerts;
    using global::TickerChartLive.Services.DataStreaming;
    using global::TickerChartLive.Services.Market;
    using global::TickerChartLive.Services.Markets;
    using global::TickerChartLive.Services.Quotes;
    using global::TickerChartLive.Services.SmartOrder;
    using global::TickerChartLive.Services.Trading;
    using global::TickerChartLive.Services.Trading.CYVIVEL;
    using global::TickerChartLive.Views.Controls.Trading.Common;
    using global::TickerChartLive.Views.Controls.Trading.CYVIVEL;
    using global::TickerChartLive.Views.ToolTips.Trading;
    using global::TickerChartLive.Views.ToolTips.Trading.Common;
    using global::FenvoVo.ToolTips;

    #endregion

    public class CYVIVELSmartOrderDialog : Form
    {
        #region Painting code

        /// <summary>
        /// Set by a left-button press on the title panel or title label and cleared on any button
        /// release; only while it is set do mouse moves reposition the form.
        /// </summary>
        private bool _drag;
        /// <summary>
        /// Offset from the form's top-left to the cursor, taken at mouse-down, so the grab point
        /// stays under the cursor. Example: Left 100 and cursor X 130 give 30; a cursor move to X
        /// 200 then sets Left to 170.
        /// </summary>
        private int _mouseX;
        private int _mouseY;

        /// <summary>
        /// Wired to both _pnlTitle and _lblTitle in InitDesign, so a drag can start on either;
        /// right and middle presses are ignored.
        /// </summary>
        private void lblTitle_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            _drag = true;
            _mouseX = Cursor.Position.X - Left;
            _mouseY = Cursor.Position.Y - Top;
        }

        /// <summary>
        /// Any button release ends the drag, even one that did not start it.
        /// </summary>
        private void lblTitle_MouseUp(object sender, MouseEventArgs e)
        {
            _drag = false;
        }

        /// <summary>
        /// Uses screen cursor coordinates rather than e.Location, because e.Location is relative to
        /// the control that moves with the form.
        /// </summary>
        private void lblTitle_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_drag)
                return;

            Top = Cursor.Position.Y - _mouseY;
            Left = Cursor.Position.X - _mouseX;
        }

        #endregion

        #region Fields

        /// <summary>
        /// The alert the order belongs to. Its first symbol, its ID and its Market drive the symbol
        /// lookup, the quote snapshot, the saved-order lookup and the tick-size lookup.
        /// </summary>
        private readonly clsAlertInfo _alertInfo;

        private Panel _pnlTitle;
        internal CustomLabel _lblTitle;
        internal InnerButton _btnClose;
        private CYVIVELBuyAndSellPriceVolumeControl _pnlBuyAndSell;
        private CYVIVELSmartOrderDetailsControl _pnlSmartOrderDetails;
        internal CustomLabel _lblMarketDeepInfo;
        internal CustomAutoCompleteTextBoxControl _textBoxCompleteWatchListControl;
        internal CustomHorizentalSeparator _separator;
        internal CustomLabel _lblBuySell;
        internal CustomLabel _lblAlertTitle;
        internal CustomLabel _lblAlert;
        internal CustomLabel _lblEquation;
        internal CustomLabel _lblEquationTitle;
        internal CustomFlatButton _btnOk;
        /// <summary>
        /// True except between EnterLoadingState and ExitLoadingState; while it is false, the close
        /// button does nothing, so the dialog stays open during a pending save.
        /// </summary>
        private bool _loaded;
        private IContainer components;

        #endregion

        #region Public Methods And Operators

        /// <summary>
        /// Passes through to the details control. It is the account ID written into saved orders
        /// and used for the buying-power and portfolio lookups.
        /// </summary>
        public string SelectedPortfolio
        {
            get { return _pnlSmartOrderDetails.SelectedPortfolio; }
            set { _pnlSmartOrderDetails.SelectedPortfolio = value; }
        }

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// The order matters: InitializeComponent sets the 355 by 600 size that InitDesign reads
        /// Width from. FillPriceSelector runs before SetAlertInfo, so a saved limit price replaces
        /// the quote-based default. BuildUI waits for Load.
        /// </summary>
        public CYVIVELSmartOrderDialog(clsAlertInfo alertInfo)
        {
            _loaded = true;
            _alertInfo = alertInfo;
            // Must precede InitDesign, which derives most child widths from Width.
            InitializeComponent();
            InitDesign();

            ControlBox = false;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedSingle;

            SetControlsDirection();

            SetControlsText();

            UpdateLayout();

            // Gives a default price that SetAlertInfo, on the next line, may overwrite with the
            // saved order's limit price.
            FillPriceSelector();

            SetAlertInfo();
            // BuildUI runs on Load, after SetAlertInfo has restored the side and type that it
            // reads.
            this.Load += OnLoad;
            this.FormClosed += OnFormClosed;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Creates, wires and sizes the children but leaves their positions to UpdateLayout. Widths
        /// follow the form width: for 355, the symbol box is 240 wide and the buy/sell panel 343.
        /// </summary>
        private void InitDesign()
        {
            _pnlTitle = new Panel();
            _lblTitle = new CustomLabel();
            _btnClose = new InnerButton();
            // The panel and the label each get all three handlers, because the label covers most
            // of the panel and would otherwise swallow the drag.
            _pnlTitle.MouseDown += lblTitle_MouseDown;
            _pnlTitle.MouseUp += lblTitle_MouseUp;
            _pnlTitle.MouseMove += lblTitle_MouseMove;
            _lblTitle.MouseDown += lblTitle_MouseDown;
            _lblTitle.MouseUp += lblTitle_MouseUp;
            _lblTitle.MouseMove += lblTitle_MouseMove;

            _pnlBuyAndSell = new CYVIVELBuyAndSellPriceVolumeControl();
            // Side changes on this panel rebuild the UI through BuildUI.
            _pnlBuyAndSell.OrderTypeChanged += pnlBuySell_OrderTypeChanged;
            // The details control gets the buy/sell panel, so both can work from the same side
            // selection.
            _pnlSmartOrderDetails = new CYVIVELSmartOrderDetailsControl(_pnlBuyAndSell);
            // Every selector change goes through CtrlPriceSelector_OnValueChanged, which snaps the
            // value to the step.
            _pnlSmartOrderDetails.ctrlPriceSelector.ValueChanged += CtrlPriceSelector_OnValueChanged;
            _pnlSmartOrderDetails.ctrlPriceSelector.PriceToolTipRequested += CtrlPriceSelector_PriceToolTipRequested;
            _pnlSmartOrderDetails.ctrlOrderQuantity.CalculatorClicked += CtrlOrderQuantity_CalculatorClicked;
            // A change of LIMIT or MARKET type also ends in BuildUI, which toggles the price
            // controls.
            _pnlSmartOrderDetails.ctrlOrderType.OrderTypeChanged += PnlOrderTypeOrderTypeChanged;
            _lblMarketDeepInfo = new CustomLabel();
            // Starts disabled; SetSymbol enables it only when the alert's symbol has no company
            // info.
            _textBoxCompleteWatchListControl = new CustomAutoCompleteTextBoxControl(ExcludedCompanies.None);
            _separator = new CustomHorizentalSeparator();
            _lblBuySell = new CustomLabel();
            _lblAlertTitle = new CustomLabel();
            _lblAlert = new CustomLabel();
            _lblEquation = new CustomLabel();
            _lblEquationTitle = new CustomLabel();
            _btnOk = new CustomFlatButton();
            _btnOk.Click += BtnOkOnClick;

            // Title bar is 65 high; the label leaves 50 pixels on the right, where UpdateLayout
            // places the 40-pixel close button at Width - 50.
            _pnlTitle.Size = new Size(Width, 65);
            _pnlTitle.BackColor = CurrentTheme.PaperTrading_BuyAndSell_Form_BackColor;
            _lblTitle.Location = new Point(0, 0);
            _lblTitle.Size = new Size(Width - 50, 65);
            _lblTitle.BackColor = CurrentTheme.PaperTrading_BuyAndSell_Form_BackColor;
            _lblTitle.LabelForeColor = CurrentTheme.TalsaTro_BuyAndSell_CompanyInfo_FontColor;
            _lblTitle.SetFont(CurrentTheme.Header2BoldFont.NonResizableFont);
            _lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            _btnClose.Size = new Size(40, 40);
            _btnClose.Click += btnCloseWindow_Click;
            // The idle image is a 50 percent alpha copy; the active and highlighted states use the
            // full image.
            _btnClose.InactiveImage = DrawingUtils.CreateAlphaImage(CurrentTheme.TalsaTro_Close, 0.50f);
            _btnClose.ActiveImage = CurrentTheme.TalsaTro_Close;
            _btnClose.HighlightedImage = CurrentTheme.TalsaTro_Close;
            _btnClose.BackColor = CurrentTheme.PaperTrading_BuyAndSell_Form_BackColor;

            _lblMarketDeepInfo.BackColor = Color.Transparent;
            _lblMarketDeepInfo.Size = new Size(70, 18);
            _lblMarketDeepInfo.NonResizableFont = true;
            _lblMarketDeepInfo.TabStop = false;
            // Width - 115 plus its x of 105 in UpdateLayout puts its right edge 10 pixels inside
            // the form: 105 + 240 = 345 on a 355 form.
            _textBoxCompleteWatchListControl.Size = new Size(Width - 115, 28);
            _textBoxCompleteWatchListControl.TabIndex = 0;
            _textBoxCompleteWatchListControl.Enabled = false;
            _pnlBuyAndSell.BackColor = Color.Transparent;
            // Width - 12 placed at x 5 leaves 7 pixels on the right; the details panel and OK
            // button reuse this width.
            _pnlBuyAndSell.Width = Width - 12;
            _pnlBuyAndSell.Height = 40;
            _pnlBuyAndSell.TabStop = false;
            _pnlBuyAndSell.CompactView = true;

            _pnlSmartOrderDetails.BackColor = Color.Transparent;
            _pnlSmartOrderDetails.Width = _pnlBuyAndSell.Width;
            _pnlSmartOrderDetails.TabIndex = 3;
            _separator.Size = new Size(Width - 20, 1);
            _lblBuySell.BackColor = Color.Transparent;
            // Height follows the market-depth caption (18) plus 3, giving 21, so the
            // bottom-aligned side text sits near its lower edge.
            _lblBuySell.Size = new Size(Width - 20, _lblMarketDeepInfo.Height + 3);
            _lblBuySell.TextAlign = ContentAlignment.BottomCenter;
            _lblBuySell.NonResizableFont = true;
            _lblBuySell.TabStop = false;
            _lblAlertTitle.BackColor = Color.Transparent;
            _lblAlertTitle.Size = new Size(_lblMarketDeepInfo.Width, _lblMarketDeepInfo.Height);
            _lblAlertTitle.NonResizableFont = true;
            _lblAlertTitle.TabStop = false;
            _lblAlert.BackColor = Color.Transparent;
            // The alert and equation boxes line up with the symbol box's column and width; the
            // equation box is 44 high so a longer equation can use two lines.
            _lblAlert.Size = new Size(_textBoxCompleteWatchListControl.Width - 1, _textBoxCompleteWatchListControl.Height);
            _lblAlert.NonResizableFont = true;
            _lblAlert.TabStop = false;
            _lblAlert.BorderStyle = BorderStyle.FixedSingle;
            _lblAlert.TextAlign = ContentAlignment.MiddleLeft;
            _lblEquationTitle.BackColor = Color.Transparent;
            _lblEquationTitle.Size = new Size(_lblMarketDeepInfo.Width, _lblMarketDeepInfo.Height);
            _lblEquationTitle.NonResizableFont = true;
            _lblEquationTitle.TabStop = false;
            _lblEquation.BackColor = Color.Transparent;
            _lblEquation.Size = new Size(_textBoxCompleteWatchListControl.Width - 1, 44);
            _lblEquation.NonResizableFont = true;
            _lblEquation.TabStop = false;
            _lblEquation.BorderStyle = BorderStyle.FixedSingle;
            _lblEquation.TextAlign = ContentAlignment.MiddleLeft;
            _btnOk.Size = new Size(_pnlBuyAndSell.Width, 40);
            _btnOk.TabIndex = 4;
            _btnOk.ButtonFont = CurrentTheme.NormalBoldFont;
            _btnOk.NonResizableFont = true;
            _btnOk.Button_ForeColor_Idle = CurrentTheme.TalsaTroBuyAndSell_SendButton_ForeColor;
            _btnOk.Button_ForeColor_Hover = CurrentTheme.TalsaTroBuyAndSell_SendButton_ForeColor;
            // Provisional only; UpdateLayout sets the final height once the button has its real
            // position.
            Height = _btnOk.Bottom + 6;

            BackColor = CurrentTheme.ChildForm_BackColor;
            _pnlTitle.Controls.Add(_lblTitle);
            _pnlTitle.Controls.Add(_btnClose);
            Controls.Add(_pnlTitle);
            Controls.Add(_pnlBuyAndSell);
            Controls.Add(_lblMarketDeepInfo);
            Controls.Add(_textBoxCompleteWatchListControl);
            Controls.Add(_pnlSmartOrderDetails);
            Controls.Add(_separator);
            Controls.Add(_lblBuySell);
            Controls.Add(_lblAlertTitle);
            Controls.Add(_lblAlert);
            Controls.Add(_lblEquationTitle);
            Controls.Add(_lblEquation);
            Controls.Add(_btnOk);
        }

        /// <summary>
        /// Each caption is a translated entry picked by section name and index.
        /// </summary>
        private void SetControlsText()
        {
            _lblTitle.Text = TcTextTranslation.ArabizingFormText("SelectOrderValue", 0);
            _lblMarketDeepInfo.Text = TcTextTranslation.ArabizingFormText("SelectOrderValue", 1);
            _lblAlertTitle.Text = TcTextTranslation.ArabizingFormText("OrderDetails", 2);
            _lblEquationTitle.Text = TcTextTranslation.ArabizingFormText("OrderDetails", 3);
        }

        /// <summary>
        /// Only flips reading order; the pixel positions of the children are mirrored separately at
        /// the end of UpdateLayout.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;

            RightToLeft = RightToLeft.Yes;
            _textBoxCompleteWatchListControl.RightToLeft = RightToLeft.Yes;
        }

        /// <summary>
        /// Stacks the rows top to bottom, each placed from the Bottom of the row above, lays them
        /// out left to right first, and mirrors them afterwards for Arabic.
        /// </summary>
        private void UpdateLayout()
        {
            _lblTitle.Location = new Point(0, 0);

            _btnClose.Location = new Point(Width - 50, 10);

            _lblMarketDeepInfo.Location = new Point(10, _lblTitle.Bottom + 10);
            // The symbol box is 5 pixels higher than its caption, and the alert and equation boxes
            // below copy this offset.
            _textBoxCompleteWatchListControl.Location = new Point(105, _lblMarketDeepInfo.Top - 5);

            _pnlBuyAndSell.Location = new Point(5, _lblMarketDeepInfo.Bottom + 10);

            // UpdateUI must run before Bottom is read on the next line, because the separator and
            // every row below it are placed from that value.
            _pnlSmartOrderDetails.UpdateUI();
            _pnlSmartOrderDetails.Location = new Point(5, _pnlBuyAndSell.Bottom + 5);

            _separator.Location = new Point(10, _pnlSmartOrderDetails.Bottom + 20);

            _lblBuySell.Location = new Point(10, _separator.Bottom + 20);

            _lblAlertTitle.Location = new Point(_lblMarketDeepInfo.Left, _lblBuySell.Bottom + 20);
            _lblAlert.Location = new Point(_textBoxCompleteWatchListControl.Left, _lblAlertTitle.Top - 5);

            _lblEquationTitle.Location = new Point(_lblMarketDeepInfo.Left, _lblAlertTitle.Bottom + 20);
            _lblEquation.Location = new Point(_textBoxCompleteWatchListControl.Left, _lblEquationTitle.Top - 5);

            _btnOk.Location = new Point(5, _lblEquation.Bottom + 20);

            if (GlobalFlags.IsArabic)
            {
                // Mirror formula: new Left = Width - control width - old Left. Example: the
                // 70-wide caption at x 10 on a 355 form moves to 275. The buy/sell panel, details
                // panel, separator and OK button keep their left positions.
                _lblTitle.Left = Width - _lblTitle.Size.Width - _lblTitle.Location.X;
                _btnClose.Left = Width - _btnClose.Size.Width - _btnClose.Location.X;
                _lblMarketDeepInfo.Left = Width - _lblMarketDeepInfo.Size.Width - _lblMarketDeepInfo.Location.X;
                _textBoxCompleteWatchListControl.Left = Width - _textBoxCompleteWatchListControl.Size.Width - _textBoxCompleteWatchListControl.Location.X;
                _lblBuySell.Left = Width - _lblBuySell.Size.Width - _lblBuySell.Location.X;
                _lblAlertTitle.Left = Width - _lblAlertTitle.Size.Width - _lblAlertTitle.Location.X;
                _lblAlert.Left = Width - _lblAlert.Size.Width - _lblAlert.Location.X;
                _lblEquationTitle.Left = Width - _lblEquationTitle.Size.Width - _lblEquationTitle.Location.X;
                _lblEquation.Left = Width - _lblEquation.Size.Width - _lblEquation.Location.X;
            }

            // Final height: 6 pixels below the OK button.
            Height = _btnOk.Bottom + 6;
        }

        /// <summary>
        /// Shows the limit-price selector for LIMIT or the market-price control for MARKET; any
        /// other type leaves visibility unchanged. Colours the send button by side, writes the
        /// translated side into the label and button texts, and pushes the side into the details
        /// control.
        /// </summary>
        private void BuildUI()
        {
            switch (_pnlSmartOrderDetails.ctrlOrderType.OrderType)
            {
                case SmartOrderType.LIMIT:
                    _pnlSmartOrderDetails.ctrlPriceSelector.Visible = true;
                    _pnlSmartOrderDetails.ctrlPriceMarket.Visible = false;
                    break;
                case SmartOrderType.MARKET:
                    _pnlSmartOrderDetails.ctrlPriceSelector.Visible = false;
                    _pnlSmartOrderDetails.ctrlPriceMarket.Visible = true;
                    break;
            }

            switch (_pnlBuyAndSell.OrderSignType)
            {
                case CYVIVELOrderSign.Buy:
                    _btnOk.Button_BackColor_Idle = CurrentTheme.CYVIVELBuyAndSell_SendButton_Buy_BackColor;
                    _btnOk.Button_BackColor_Hover = CurrentTheme.CYVIVELBuyAndSell_SendButton_Buy_HoverBackColor;
                    _btnOk.Button_BorderColor_Idle = CurrentTheme.CYVIVELBuyAndSell_SendButton_Buy_BorderColor;
                    _btnOk.Button_BorderColor_Hover = CurrentTheme.CYVIVELBuyAndSell_SendButton_Buy_HoverBorderColor;
                    break;
                case CYVIVELOrderSign.Sell:
                    _btnOk.Button_BackColor_Idle = CurrentTheme.CYVIVELBuyAndSell_SendButton_Sell_BackColor;
                    _btnOk.Button_BackColor_Hover = CurrentTheme.CYVIVELBuyAndSell_SendButton_Sell_HoverBackColor;
                    _btnOk.Button_BorderColor_Idle = CurrentTheme.CYVIVELBuyAndSell_SendButton_Sell_BorderColor;
                    _btnOk.Button_BorderColor_Hover = CurrentTheme.CYVIVELBuyAndSell_SendButton_Sell_HoverBorderColor;
                    break;
            }

            // The translated side fills the placeholder of both format strings below.
            var orderSide = CYVIVELService.TranslateOrderSignType(_pnlBuyAndSell.OrderSignType);
            _lblBuySell.Text = string.Format(TcTextTranslation.ArabizingFormText("PlaceOrder", 16), orderSide);
            _btnOk.Text = string.Format(TcTextTranslation.ArabizingFormText("PlaceOrder", 11), orderSide);
            _pnlSmartOrderDetails.SetOrderSideChanges(_pnlBuyAndSell.OrderSignType);

            _pnlSmartOrderDetails.UpdateUI();
            // Forces a repaint so the new idle and hover colours show at once.
            _btnOk.Invalidate();
        }

        /// <summary>
        /// Matching ignores case through ToLower. Any type not listed returns the same caption as
        /// candlestickpattern.
        /// </summary>
        private string GetAlertTypeCaption(string alertType)
        {
            switch (alertType.ToLower())
            {
                case "candlestickpattern":
                    return TcTextTranslation.ArabizingFormText("AlertType", 184);
                case "ma":
                    return TcTextTranslation.ArabizingFormText("AlertType", 103);
                case "indicator":
                    return TcTextTranslation.ArabizingFormText("AlertType", 104);
                case "drawingtool":
                    return TcTextTranslation.ArabizingFormText("AlertType", 139);
            }

            return TcTextTranslation.ArabizingFormText("AlertType", 184);
        }

        /// <summary>
        /// Locks the symbol box to the known company. When the lookup returns null, it enables the
        /// box instead so the user can choose a symbol.
        /// </summary>
        private void SetSymbol(string symbol)
        {
            var companyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
            if (companyInfo == null)
            {
                _textBoxCompleteWatchListControl.Enabled = true;
                return;
            }

            _textBoxCompleteWatchListControl.Enabled = false;
            _textBoxCompleteWatchListControl.SetSelectedItem(companyInfo.Symbol);
        }

        /// <summary>
        /// Uses only the first symbol of the alert. When a smart order already exists for the alert
        /// ID, restores its quantity, side, type and, for LIMIT only, its price.
        /// </summary>
        private void SetAlertInfo()
        {
            if (_alertInfo == null)
                return;

            SetSymbol(_alertInfo.Symbols[0]);
            _lblAlert.Text = GetAlertTypeCaption(_alertInfo.AlertType.ToString());
            _lblEquation.Text = AlertsService.GetAlertEquation(_alertInfo);

            var order = SmartOrdersService.Instance.GetSmartOrderByAlertId(_alertInfo.ID);
            if (order != null)
            {
                _pnlSmartOrderDetails.ctrlOrderQuantity.NumValue = order.Quantity;
                // Any side other than BUY maps to Sell.
                _pnlBuyAndSell.OrderSignType = order.OrderSide == SmartOrderSide.BUY ? CYVIVELOrderSign.Buy : CYVIVELOrderSign.Sell;
                _pnlSmartOrderDetails.ctrlOrderType.OrderType = order.OrderType;
                if (_pnlSmartOrderDetails.ctrlOrderType.OrderType == SmartOrderType.LIMIT)
                    _pnlSmartOrderDetails.ctrlPriceSelector.NumValue = (decimal)order.OrderPrice;
            }
        }

        /// <summary>
        /// Builds the side- and type-dependent parts once the form is loading, after the
        /// constructor has restored the saved order.
        /// </summary>
        private void OnLoad(object sender, EventArgs eventArgs)
        {
            BuildUI();
        }

        /// <summary>
        /// The tooltips are shared singletons, so their events would go on calling this closed
        /// dialog unless it unsubscribes here.
        /// </summary>
        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            OrderSuggestedPriceToolTip.Instance.PriceChanged -= PriceToolTip_PriceChanged;
            BuyQuantityToolTip.Instance.QuantityChanged -= BuyQuantityToolTip_QuantityChanged;
            BuyQuantityToolTip.Instance.CalculateQuantityRequested -= BuyQuantityToolTip_CalculateQuantityRequested;
        }

        /// <summary>
        /// Side change on the buy/sell panel.
        /// </summary>
        private void pnlBuySell_OrderTypeChanged(object sender, EventArgs eventArgs)
        {
            BuildUI();
        }

        #endregion

        #region Interface Implementations

        /// <summary>
        /// Default limit price for the alert's first symbol: the snapshot value under key "31", or
        /// 0 when there is no snapshot or that key is missing.
        /// </summary>
        private void FillPriceSelector()
        {
            var symbol = _alertInfo.Symbols[0];
            ConcurrentDictionary<string, FieldInfo> companySnapshot = QuotesTopicService.Instance.GetCompanySnapshot(symbol);
            double lastPrice = 0;
            if (companySnapshot != null && companySnapshot.ContainsKey("31"))
            {
                lastPrice = companySnapshot["31"].DoubleValue;
            }

            _pnlSmartOrderDetails.ctrlPriceSelector.NumValue = (decimal)lastPrice;
        }

        /// <summary>
        /// After a LIMIT/MARKET switch, focus moves to the price selector.
        /// </summary>
        private void PnlOrderTypeOrderTypeChanged(object sender, EventArgs eventArgs)
        {
            BuildUI();
            _pnlSmartOrderDetails.ctrlPriceSelector.Focus();
        }

        /// <summary>
        /// Selector value as it stood after the previous ValueChanged handling; 0 before the first
        /// one. The snapping logic compares it with the new value to detect a downward move across
        /// a band edge.
        /// </summary>
        private decimal _lastPrice;

        /// <summary>
        /// Refreshes range and step for the alert's market on every change, but snaps only on wheel
        /// or apply changes, not on typed text. The snapped value is written back without
        /// re-entering this handler, and the value finally shown becomes the new _lastPrice.
        /// </summary>
        private void CtrlPriceSelector_OnValueChanged(object sender, ValueChangedEventArgs e)
        {
            _pnlSmartOrderDetails.UpdateOrderPriceRangeAndStep(_alertInfo.Market);
            // on value change depend on mouse wheel or Apply after edit text event not the text changed

            if (!e.OnTextChange)
            {
                var requestValue = this._pnlSmartOrderDetails.ctrlPriceSelector.NumValue;
                var priceStep = this._pnlSmartOrderDetails.ctrlPriceSelector.Step;
                // Decimal % truncates toward zero, so a positive price snaps down. Example: step
                // 0.05, value 10.07, mod 0.02, result 10.05. A zero Step throws
                // DivideByZeroException.
                var mod = requestValue % priceStep;
                if (mod != 0)
                    requestValue = requestValue - mod;

                // Looked up at the previous price, not the new one, so it is the tick of the band
                // the move started from.
                var tickSize = (decimal)MarketTickSize.Instance.GetTickSize(_alertInfo.Market, (double)_lastPrice);
                // A move down across a band edge takes one step of the lower band. Example: ticks
                // 0.01 below 10.00 and 0.05 from 10.00 (the edge price is in the upper band). From
                // 10.00 the selector steps down 0.05 to 9.95, whose step is 0.01; this branch
                // gives 9.99 instead. A move up across the edge lands on it (9.99 to 10.00).
                if (tickSize != priceStep && Math.Abs(_lastPrice - this._pnlSmartOrderDetails.ctrlPriceSelector.NumValue) == tickSize
                    && this._pnlSmartOrderDetails.ctrlPriceSelector.NumValue < _lastPrice)
                {
                    // Replaces the snapped value from above with one step below the previous
                    // price.
                    requestValue = _lastPrice - priceStep;
                }

                // Applied even when nothing changed, which keeps _lastPrice below in line with
                // what the selector shows.
                ManualUpdateNumPrice(requestValue);
            }

            // Read back from the control after the write, so it reflects whatever the selector
            // accepted.
            _lastPrice = _pnlSmartOrderDetails.ctrlPriceSelector.NumValue;
        }

        /// <summary>
        /// Fills the shared suggested-price tooltip with the current price, the tick size for the
        /// trader's authorized market at that price, and the alert's first symbol, then shows it
        /// next to the selector.
        /// </summary>
        private void CtrlPriceSelector_PriceToolTipRequested(Rectangle bounds)
        {
            var tickSize = MarketTickSize.Instance.GetTickSize(BrokersController.TraderAuthorizedMarketAbrv, (double)_pnlSmartOrderDetails.ctrlPriceSelector.NumValue);
            OrderSuggestedPriceToolTip.Instance.PriceValue = _pnlSmartOrderDetails.ctrlPriceSelector.NumValue;
            OrderSuggestedPriceToolTip.Instance.Step = (decimal)tickSize;
            OrderSuggestedPriceToolTip.Instance.CompanySymbol = _alertInfo.Symbols[0];

            // Removing before adding keeps one subscription however often the tooltip is opened:
            // three requests still give a single PriceChanged handler.
            OrderSuggestedPriceToolTip.Instance.PriceChanged -= PriceToolTip_PriceChanged;
            OrderSuggestedPriceToolTip.Instance.PriceChanged += PriceToolTip_PriceChanged;
            ToolTipService.Instance.Show(OrderSuggestedPriceToolTip.Instance, _pnlSmartOrderDetails.ctrlPriceSelector,
                                         _pnlSmartOrderDetails.ctrlPriceSelector.RectangleToScreen(bounds));
        }

        /// <summary>
        /// Copies the price chosen in the tooltip into the selector and plays the selector's change
        /// animation.
        /// </summary>
        private void PriceToolTip_PriceChanged(object sender, EventArgs e)
        {
            _pnlSmartOrderDetails.ctrlPriceSelector.NumValue = OrderSuggestedPriceToolTip.Instance.PriceValue;
            _pnlSmartOrderDetails.ctrlPriceSelector.ApplyAnimation();
        }

        /// <summary>
        /// Fetches buying power first, but shows the calculator only on the buy side; on the sell
        /// side a click does nothing. The tooltip is capped at buying power and seeded with the
        /// current price and quantity.
        /// </summary>
        private void CtrlOrderQuantity_CalculatorClicked(Rectangle bounds)
        {
            var buyingPower = CYVIVELService.Instance.GetPurchasePower(SelectedPortfolio);
            if (_pnlBuyAndSell.OrderSignType == CYVIVELOrderSign.Buy)
            {
                BuyQuantityToolTip buyQuantityToolTip = BuyQuantityToolTip.Instance;
                buyQuantityToolTip.MaxValue = (decimal)buyingPower.BuyingPower;
                buyQuantityToolTip.AccountID = SelectedPortfolio;
                buyQuantityToolTip.Price = _pnlSmartOrderDetails.ctrlPriceSelector.NumValue;
                buyQuantityToolTip.Quantity = (int)_pnlSmartOrderDetails.ctrlOrderQuantity.NumValue;
                buyQuantityToolTip.UseMaximumBuyPowerOnly = true;
                // Same remove-then-add pattern as the price tooltip, so repeated clicks never
                // stack handlers.
                buyQuantityToolTip.QuantityChanged -= BuyQuantityToolTip_QuantityChanged;
                buyQuantityToolTip.CalculateQuantityRequested -= BuyQuantityToolTip_CalculateQuantityRequested;
                buyQuantityToolTip.QuantityChanged += BuyQuantityToolTip_QuantityChanged;
                buyQuantityToolTip.CalculateQuantityRequested += BuyQuantityToolTip_CalculateQuantityRequested;
                ToolTipService.Instance.Show(buyQuantityToolTip, _pnlSmartOrderDetails.ctrlOrderQuantity,
                                             _pnlSmartOrderDetails.ctrlOrderQuantity.RectangleToScreen(bounds));
            }
        }

        /// <summary>
        /// Runs the quantity evaluation on a thread-pool thread through delegate BeginInvoke, so
        /// the service call does not block the UI. The callback reaches the tooltip later via
        /// Invoke.
        /// </summary>
        private void BuyQuantityToolTip_CalculateQuantityRequested(decimal amount, DelegateQuantityCallBack qtyCallBack)
        {
            new Action<decimal, DelegateQuantityCallBack>(
                CalculateQuantityByAmountOnNewThread).BeginInvoke(amount, qtyCallBack, null, null);
        }

        /// <summary>
        /// Runs off the UI thread. Builds an order request from the current selections, copies its
        /// fields into a maximum-quantity request and calls the service synchronously. When the
        /// response passes validation, it posts EvaluatedQuantity to the callback on the UI thread.
        /// An unknown company or a failed validation ends the call without a callback.
        /// </summary>
        public void CalculateQuantityByAmountOnNewThread(decimal amount, DelegateQuantityCallBack qtyCallBack)
        {
            var portfolioInfo = CYVIVELService.Instance.GetPortfolio(SelectedPortfolio);
            var company = MarketsInfoService.Instance.GetCompanyInfo(_alertInfo.Symbols[0]);
            if (company == null)
                return;

            // Any type other than LIMIT maps to a Market price type. Expiry is good-till-date 29
            // days from now on the local clock.
            var request = new CYVIVELNewOrderRequestInfo
            {
                GBSCustomerCode = portfolioInfo.GBSCustomerCode,
                PortfolioId = portfolioInfo.PortfolioId,
                SymbolWithoutAbrv = company.SymbolWithoutAbrv,
                Symbol = company.Symbol,
                OrderSign = _pnlBuyAndSell.OrderSignType,
                OrderPriceType = _pnlSmartOrderDetails.ctrlOrderType.OrderType != SmartOrderType.LIMIT ? CYVIVELOrderPriceType.Market : CYVIVELOrderPriceType.Limit,
                LimitPrice = (double)_pnlSmartOrderDetails.ctrlPriceSelector.NumValue,
                Quantity = (int)_pnlSmartOrderDetails.ctrlOrderQuantity.NumValue,
                TimeParameterType = CYVIVELTimeParameterType.GoodTillDate,
                GoodTillDate = DateTime.Now.AddDays(29)
            };
            // Fields not set in the initializer above, such as ExpiryDays and MinimumFillQuantity,
            // pass through with whatever values the request type starts with.
            var requestInfo = new CYVIVELEvaluatingMaximumQuantityRequestInfo();
            requestInfo.PortfolioInfo = portfolioInfo;
            requestInfo.SymbolWithoutAbrv = company.SymbolWithoutAbrv;
            requestInfo.Symbol = company.Symbol;
            requestInfo.LimitPrice = request.LimitPrice;
            requestInfo.OrderSign = request.OrderSign;
            requestInfo.TimeParameterType = request.TimeParameterType;
            requestInfo.GoodTillDateOrderType = request.GoodTillDateOrderType;
            requestInfo.ExpiryDays = request.ExpiryDays;
            requestInfo.GoodTillDate = request.GoodTillDate;
            requestInfo.DiscolsedQuantity = request.DiscolsedQuantity;
            requestInfo.MinimumFillQuantity = request.MinimumFillQuantity;
            requestInfo.OrderLimitPriceType = request.OrderPriceType;
            var response = CYVIVELService.Instance.EvaluatingMaximumQuantityOnThisThread(requestInfo);
            // The dialog is passed as owner. On failure, the method returns without calling
            // qtyCallBack.
            if (!CYVIVELService.Instance.ValidateResponse(response, this, true))
            {
                return;
            }

            var responseData = (CYVIVELEvaluatingMaximumQuantityInfo)response.Result;
            var maximumQuantity = responseData.EvaluatedQuantity;
            // The dialog may have closed while the request ran; Invoke on a form without a handle,
            // or on a disposed form, would throw.
            if (!this.IsHandleCreated || this.IsDisposed)
                return;

            // Invoke blocks this worker until the callback has run on the UI thread.
            this.Invoke(new MethodInvoker(() => qtyCallBack(maximumQuantity)));
        }

        /// <summary>
        /// Quantity chosen in the calculator tooltip, shown with the control's change animation.
        /// </summary>
        private void BuyQuantityToolTip_QuantityChanged(object sender, int quantity)
        {
            _pnlSmartOrderDetails.ctrlOrderQuantity.NumValue = quantity;
            _pnlSmartOrderDetails.ctrlOrderQuantity.ApplyAnimation();
        }

        /// <summary>
        /// Detaches the handler during the write, so setting NumValue from inside
        /// CtrlPriceSelector_OnValueChanged cannot run that handler again.
        /// </summary>
        private void ManualUpdateNumPrice(decimal newValue)
        {
            this._pnlSmartOrderDetails.ctrlPriceSelector.ValueChanged -= CtrlPriceSelector_OnValueChanged;
            this._pnlSmartOrderDetails.ctrlPriceSelector.NumValue = newValue;
            this._pnlSmartOrderDetails.ctrlPriceSelector.ValueChanged += CtrlPriceSelector_OnValueChanged;
        }

        /// <summary>
        /// Ignored while a save is pending; ExitLoadingState re-enables it after a failed save.
        /// </summary>
        private void btnCloseWindow_Click(object sender, EventArgs e)
        {
            if (!_loaded)
                return;

            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Checks in this order: quantity of at least 1, then for LIMIT a positive price that is an
        /// exact multiple of Step. It then creates an order linked to the alert ID, or updates the
        /// existing one, and waits in the loading state for HandleAddUpdateSmartOrder.
        /// </summary>
        private void BtnOkOnClick(object sender, EventArgs eventArgs)
        {
            // Checked on the decimal value, so 0.5 is rejected; the (int) casts below truncate,
            // for example 2.7 becomes 2.
            if (_pnlSmartOrderDetails.ctrlOrderQuantity.NumValue < 1)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("EToroOrderWindow", 11), "", TcTextTranslation.ArabizingFormText("EToroOrderWindow", 14)), this, false);
                return;
            }

            if (_pnlSmartOrderDetails.ctrlOrderType.OrderType == SmartOrderType.LIMIT)
            {
                if (_pnlSmartOrderDetails.ctrlPriceSelector.NumValue <= 0)
                {
                    ShowMessageBox(TcTextTranslation.ArabizingFormText("PendingOrderDialog", 29));
                    _pnlSmartOrderDetails.ctrlPriceSelector.Focus();
                    return;
                }

                // Uses the selector's current Step, which CtrlPriceSelector_OnValueChanged
                // refreshed for the alert's market.
                if (!IsValidPriceAccordingToTick(_pnlSmartOrderDetails.ctrlPriceSelector.NumValue))
                {
                    ShowMessageBox(TcTextTranslation.ArabizingFormText("PendingOrderDialog", 44));
                    _pnlSmartOrderDetails.ctrlPriceSelector.Focus();
                    return;
                }
            }

            var order = SmartOrdersService.Instance.GetSmartOrderByAlertId(_alertInfo.ID);
            if (order == null)
            {
                // Only a new order gets AlertId; an existing order keeps the one it was found by.
                order = new clsSmartOrderInfo();
                order.AccountId = SelectedPortfolio;
                order.TraderType = SmartOrderTraderType.CYVIVEL;
                order.OrderSide = _pnlBuyAndSell.OrderSignType != CYVIVELOrderSign.Buy
                                    ? SmartOrderSide.SELL
                                    : SmartOrderSide.BUY;
                order.OrderType = _pnlSmartOrderDetails.ctrlOrderType.OrderType;
                order.Quantity = (int)_pnlSmartOrderDetails.ctrlOrderQuantity.NumValue;
                // MARKET orders store price 0, whatever the selector shows.
                order.OrderPrice = _pnlSmartOrderDetails.ctrlOrderType.OrderType == SmartOrderType.LIMIT ? (double)_pnlSmartOrderDetails.ctrlPriceSelector.NumValue : 0;
                order.AlertId = _alertInfo.ID;
                // Controls are disabled before the asynchronous call, so a second click cannot
                // send a duplicate.
                EnterLoadingState();
                SmartOrdersService.Instance.AddSmartOrder(order, HandleAddUpdateSmartOrder);
            }
            else
            {
                order.AccountId = SelectedPortfolio;
                order.TraderType = SmartOrderTraderType.CYVIVEL;
                order.OrderSide = _pnlBuyAndSell.OrderSignType != CYVIVELOrderSign.Buy
                                    ? SmartOrderSide.SELL
                                    : SmartOrderSide.BUY;
                order.OrderType = _pnlSmartOrderDetails.ctrlOrderType.OrderType;
                order.Quantity = (int)_pnlSmartOrderDetails.ctrlOrderQuantity.NumValue;
                order.OrderPrice = _pnlSmartOrderDetails.ctrlOrderType.OrderType == SmartOrderType.LIMIT ? (double)_pnlSmartOrderDetails.ctrlPriceSelector.NumValue : 0;
                EnterLoadingState();
                SmartOrdersService.Instance.UpdateSmartOrder(order, HandleAddUpdateSmartOrder);
            }
        }

        /// <summary>
        /// Exact decimal remainder test. With step 0.05, 10.05 passes and 10.07 fails with
        /// remainder 0.02; decimal avoids the binary-rounding remainders a double would leave.
        /// </summary>
        private bool IsValidPriceAccordingToTick(decimal newValue)
        {
            var tick = _pnlSmartOrderDetails.ctrlPriceSelector.Step;
            var mod = newValue % tick;
            return mod == 0;
        }

        /// <summary>
        /// Warning box with a fixed translated title; the message is the body.
        /// </summary>
        private void ShowMessageBox(string message)
        {
            MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(TcTextTranslation.ArabizingFormText("SmartOrderLimitRulesMessage", 0), "", message), this, false);
        }

        /// <summary>
        /// Completion callback for both add and update. Session expiry closes with Cancel and
        /// success closes with OK; any other failure shows an error and re-enables the controls,
        /// leaving the dialog open for another try.
        /// </summary>
        private void HandleAddUpdateSmartOrder(LoaderResponse<bool> response)
        {
            // The dialog may have gone away before the save finished; touching it then would
            // throw.
            if (!this.IsHandleCreated || this.IsDisposed)
                return;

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

            MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("PendingOrderDialog", 0), "", TcTextTranslation.ArabizingFormText("PendingOrderDialog", 13)), this, false);
            ExitLoadingState();
        }

        /// <summary>
        /// Disables only OK and quantity; price and type stay editable, and _loaded set to false
        /// blocks the close button.
        /// </summary>
        private void EnterLoadingState()
        {
            _loaded = false;
            _btnOk.Enabled = false;
            _pnlSmartOrderDetails.ctrlOrderQuantity.Enabled = false;
        }

        /// <summary>
        /// Undoes EnterLoadingState; used only after a failed save, since the other outcomes close
        /// the dialog.
        /// </summary>
        private void ExitLoadingState()
        {
            _loaded = true;
            _btnOk.Enabled = true;
            _pnlSmartOrderDetails.ctrlOrderQuantity.Enabled = true;
        }

        /// <summary>
        /// components comes from InitializeComponent and holds no children here; the child controls
        /// are added to Controls and disposed with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code Factory generated methods

        /// <summary>
        /// Sets the 355 by 600 starting size whose width InitDesign reads. UpdateLayout later
        /// replaces the height.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
            Size = new Size(355, 600);
            ShowInTaskbar = false;
        }

        #endregion

        #endregion
    }
}
