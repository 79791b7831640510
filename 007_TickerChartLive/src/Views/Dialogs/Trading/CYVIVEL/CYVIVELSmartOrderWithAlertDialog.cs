/*
 * Creates or edits a price alert that is linked to a smart order. The user picks a company, a
 * target price and a smart order, and OK saves the alert and then adds or updates the smart order
 * tied to it. The constructor builds and places every control in code and mirrors them for Arabic.
 * OnLoad then picks one of three starting modes from AlertInfo and Symbol. Symbol, Price and
 * _smartInfo are the shared state: RefreshButtonOkText reads them after each change and enables OK
 * only when all three are set. Saving runs as a chain of asynchronous callbacks, AfterSaveAlert or
 * AfterUpdateAlert followed by HandleAddUpdateSmartOrder, and the form stays in a loading state
 * until it closes or an error restores it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Common;
using Common.Market;
using static FenvoVo.ComboDropDown;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.CustomFlatButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.Market;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.SmartOrder;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading;
using TickerChartLive.Views.Controls.Trading.Common;
using TickerChartLive_Properties;
using ObtaRia;
using DialogResult = System.Windows.Forms.DialogResult;

namespace TickerChartLive.Views.Dialogs.Trading.CYVIVEL
{
    public class CYVIVELSmartOrderWithAlertDialog : Form
    {
        /// <summary>
        /// Set while the left button is held on the title label; with the two offsets below it lets
        /// the title label move the form.
        /// </summary>
        private bool _drag;
        /// <summary>
        /// Cursor position minus form position at mouse down, in screen coordinates; MouseMove
        /// subtracts it again so the form keeps the same offset from the cursor while dragged.
        /// </summary>
        private int _mouseX;
        private int _mouseY;
        /// <summary>
        /// When non-null the dialog edits this existing alert: OnLoad reads its symbol and price
        /// from it, and BtnOkOnClick updates it instead of building a new one.
        /// </summary>
        private clsAlertInfo _alertInfo;
        /// <summary>
        /// The smart order the alert is linked to. It is null until one is looked up for an edited
        /// alert or chosen in the add dialog, and it is reset when the symbol changes; OK stays
        /// disabled while it is null.
        /// </summary>
        private clsSmartOrderInfo _smartInfo;
        private string _symbol;
        /// <summary>
        /// NaN means no price chosen yet; OnLoad then falls back to the company's last trade price.
        /// </summary>
        private double _price;
        internal CustomLabel lblTitle;
        internal InnerButton btnCloseWindow;
        internal CustomLabel lblSymbol;
        internal CustomAutoCompleteTextBoxControl txtSymbol;
        internal CustomLabel lblTradingOptions;
        internal CustomHorizentalSeparator sep1;
        internal CustomLabel lblSelectBidAsk;
        internal CustomLabel lblPrice;
        internal CustomPriceSelectorControl newOrder_NumPriceSelector;
        internal CustomLabel lblNotificationOptions;
        internal CustomHorizentalSeparator sep2;
        internal CustomLabel lblSmartOrderValue;
        internal CustomButton btnEditSmartOrder;
        internal CustomLinkLabel lblAddSmartOrder;
        internal CustomFlatButton btnOK;
        /// <summary>
        /// Selector value accepted by the last ValueChanged pass. It starts at 0 and its tick size
        /// is compared with the current step to detect a step that crossed into a band with a
        /// different tick.
        /// </summary>
        private decimal _lastValidNewOrderNumPrice;
        /// <summary>
        /// False while a save is in flight; the close button does nothing then, so the callbacks
        /// still find the form open.
        /// </summary>
        private bool _isFormStable = true;
        private IContainer components;

        /// <summary>
        /// The control box is hidden, so these three handlers let the title label drag the form by
        /// hand.
        /// </summary>
        private void lblTitle_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                _drag = true;
                _mouseX = Cursor.Position.X - this.Left;
                _mouseY = Cursor.Position.Y - this.Top;
            }
        }

        private void lblTitle_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            _drag = false;
        }

        private void lblTitle_MouseMove(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (_drag)
            {
                // Example: pressed at screen (500,300) with the form at (400,250) gives offsets
                // (100,50); moving the cursor to (520,310) puts the form at (420,260).
                this.Top = Cursor.Position.Y - _mouseY;
                this.Left = Cursor.Position.X - _mouseX;
            }
        }

        /// <summary>
        /// Set by the caller before showing the dialog; read in OnLoad and BtnOkOnClick.
        /// </summary>
        public clsAlertInfo AlertInfo
        {
            get { return _alertInfo; }
            set { _alertInfo = value; }
        }

        /// <summary>
        /// Set by the caller to preselect a company, and replaced whenever the user picks one in
        /// txtSymbol.
        /// </summary>
        public string Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        /// <summary>
        /// Follows the selector only inside NumPriceSelectorOnValueChanged, and is written into the
        /// alert equation on OK.
        /// </summary>
        public double Price
        {
            get { return _price; }
            set { _price = value; }
        }

        public CYVIVELSmartOrderWithAlertDialog()
        {
            _price = double.NaN;
            _isFormStable = true;

            // This call is required by the designer.
            InitializeComponent();

            // InitDesign must follow InitializeComponent because every control is sized and placed
            // from this.Width, which InitializeComponent sets to 355.
            InitDesign();

            this.ControlBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;

            // UpdateLayout mirrors the positions InitDesign produced and must run exactly once,
            // since mirroring a second time would move every control back to its left-to-right
            // place.
            SetControlsDirection();
            SetControlsText();

            UpdateLayout();

            // Filling the controls from AlertInfo and Symbol waits for Load, so callers can set
            // those properties after construction and before showing the form.
            Load +=OnLoad;
        }

        /// <summary>
        /// Creates each control, wires its events and lays the form out top to bottom in
        /// left-to-right coordinates, placing each control relative to the bottom edge of the one
        /// above; the final form height comes from the OK button's bottom edge.
        /// </summary>
        private void InitDesign()
        {
            this.lblTitle = new CustomLabel();
            this.btnCloseWindow = new InnerButton();
            this.lblTitle.MouseDown += lblTitle_MouseDown;
            this.lblTitle.MouseUp += lblTitle_MouseUp;
            this.lblTitle.MouseMove += lblTitle_MouseMove;
            this.lblSymbol = new CustomLabel();
            // Inactive companies are left out of the suggestions. The box starts disabled, and
            // OnLoad enables it only when no symbol was supplied, so a preset or edited symbol
            // can't be changed here.
            this.txtSymbol = new CustomAutoCompleteTextBoxControl(ExcludedCompanies.ExcludeInactiveCompanies);
            this.txtSymbol.ItemSelected += txtSymbol_ItemSelected;
            this.lblTradingOptions = new CustomLabel();
            this.sep1 = new CustomHorizentalSeparator();
            this.lblSelectBidAsk = new CustomLabel();
            this.lblPrice = new CustomLabel();
            this.newOrder_NumPriceSelector = new CustomPriceSelectorControl(null);
            // Every value change goes through the handler that snaps the price to the market tick
            // size.
            this.newOrder_NumPriceSelector.numPriceSelector.ValueChanged += NumPriceSelectorOnValueChanged;
            this.lblNotificationOptions = new CustomLabel();
            this.sep2 = new CustomHorizentalSeparator();
            this.lblSmartOrderValue = new CustomLabel();
            this.btnEditSmartOrder = new CustomButton();
            this.btnEditSmartOrder.Click += btnEditSmartOrder_Clicked;
            this.lblAddSmartOrder = new CustomLinkLabel();
            this.lblAddSmartOrder.LinkClicked += lblAddSmartOrder_LinkClicked;
            this.btnOK = new CustomFlatButton();
            this.btnOK.Click += BtnOkOnClick;

            // Title Label
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Size = new Size(this.Width, 65);
            this.lblTitle.BackColor = Main.CurrentTheme.CYVIVEL_BuyAndSell_Form_BackColor;
            lblTitle.LabelForeColor = Main.CurrentTheme.CYVIVEL_BuyAndSell_CompanyInfo_FontColor;
            lblTitle.SetFont(Main.CurrentTheme.Header2BoldFont.NonResizableFont);
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;

            // Close Button
            this.btnCloseWindow.Location = new Point(this.Width - 50, 10);
            this.btnCloseWindow.Size = new Size(40, 40);
            this.btnCloseWindow.Click += btnCloseWindow_Click;
            // The idle close icon is a half-transparent copy; hover and active states use the full
            // icon.
            this.btnCloseWindow.InactiveImage = DrawingUtils.CreateAlphaImage(Main.CurrentTheme.CYVIVEL_Close, (float) 0.5);
            this.btnCloseWindow.ActiveImage = Main.CurrentTheme.CYVIVEL_Close;
            this.btnCloseWindow.HighlightedImage = Main.CurrentTheme.CYVIVEL_Close;
            this.btnCloseWindow.BackColor = Main.CurrentTheme.CYVIVEL_BuyAndSell_Form_BackColor;

            // Symbol Label
            this.lblSymbol.BackColor = Color.Transparent;
            this.lblSymbol.Location = new Point(18, 85);
            this.lblSymbol.Size = new Size(62, 18);
            lblSymbol.NonResizableFont = true;
            lblSymbol.TabStop = false;

            // Example: lblSymbol spans x 18 to 80, so the text box starts at 85 and, on the
            // 355-pixel form, gets width 355 - 85 - 10 = 260.
            this.txtSymbol.Location = new Point(lblSymbol.Right + 5, lblSymbol.Top - 5);
            this.txtSymbol.Size = new System.Drawing.Size(this.Width - this.txtSymbol.Left - 10, 28);
            this.txtSymbol.TabIndex = 0;
            this.txtSymbol.Enabled = false;

            this.txtSymbol.DefaultText = TcTextTranslation.ArabizingFormText("DefaultSymbol", 46);

            // Trading Options Label
            this.lblTradingOptions.BackColor = Color.Transparent;
            this.lblTradingOptions.Location = new Point(18, lblSymbol.Bottom + 30);
            this.lblTradingOptions.Size = new Size(this.Width - 28, 24);
            lblTradingOptions.NonResizableFont = true;
            lblTradingOptions.TabStop = false;
            lblTradingOptions.SetFont(Main.CurrentTheme.NormalBoldFont.NonResizableFont);

            // Primary separator 1
            this.sep1.Location = new Point(18, lblTradingOptions.Bottom + 3);
            this.sep1.Size = new Size(this.Width - 28, 1);

            this.lblSelectBidAsk.BackColor = Color.Transparent;
            this.lblSelectBidAsk.Location = new Point(28, sep1.Bottom + 20);
            lblSelectBidAsk.NonResizableFont = true;
            lblSelectBidAsk.SetFont(Main.CurrentTheme.NormalFont.NonResizableFont);
            lblSelectBidAsk.TextAlign = ContentAlignment.MiddleLeft;
            this.lblSelectBidAsk.Size = new Size(this.Width-38, 18);

            // Price Label
            this.lblPrice.BackColor = Color.Transparent;
            this.lblPrice.Location = new Point(this.lblSelectBidAsk.Left, this.lblSelectBidAsk.Bottom + 20);
            lblPrice.NonResizableFont = true;
            lblPrice.SetFont(Main.CurrentTheme.NormalFont.NonResizableFont);
            lblPrice.TextAlign = ContentAlignment.MiddleLeft;
            this.lblPrice.Size = new Size(40, 18);

            this.newOrder_NumPriceSelector.BackColor = Color.Transparent;
            this.newOrder_NumPriceSelector.RightToLeft = Common.GlobalFlags.IsArabic
                ? RightToLeft.Yes
                : RightToLeft.No;
            this.newOrder_NumPriceSelector.Location = new Point(this.lblPrice.Right + 10, this.lblPrice.Top - 6);
            this.newOrder_NumPriceSelector.Size = new Size(this.Width - newOrder_NumPriceSelector.Left - 11, 30);
            // Starting bounds: no upper limit, nothing below 0, two decimals and a step of 0.01.
            // The step is replaced by the market tick size on the first value change once a
            // company is known.
            this.newOrder_NumPriceSelector.numPriceSelector.MaxValue =
                Decimal.MaxValue;

            this.newOrder_NumPriceSelector.numPriceSelector.MinValue = 0;
            this.newOrder_NumPriceSelector.numPriceSelector.Step = (decimal) 0.01;
            newOrder_NumPriceSelector.Font = Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            this.newOrder_NumPriceSelector.numPriceSelector.DecimalPlaces = 2;

            // Notification Options Label
            this.lblNotificationOptions.BackColor = Color.Transparent;
            this.lblNotificationOptions.Location = new Point(18, (newOrder_NumPriceSelector.Bottom) + 40);
            this.lblNotificationOptions.Size = new Size(this.Width - 28, 24);
            lblNotificationOptions.NonResizableFont = true;
            lblNotificationOptions.TabStop = false;
            lblNotificationOptions.SetFont(Main.CurrentTheme.NormalBoldFont.NonResizableFont);

            // Secondary separator 1
            this.sep2.Location = new Point(18, lblNotificationOptions.Bottom + 3);
            this.sep2.Size = new Size(this.Width - 28, 1);


            // The add link shares the row below sep2 with the edit button and its value label; the
            // load and smart order handlers show either the link or that pair.
            this.lblAddSmartOrder.BackColor = Color.Transparent;
            this.lblAddSmartOrder.LinkBehavior = LinkBehavior.NeverUnderline;
            this.lblAddSmartOrder.Size = new Size(this.Width, 24);
            this.lblAddSmartOrder.Location = new Point(0, this.sep2.Bottom + 20);
            this.lblAddSmartOrder.TabStop = true;
            this.lblAddSmartOrder.TextAlign = ContentAlignment.MiddleCenter;
            this.lblAddSmartOrder.FontMapper = Main.CurrentTheme.NormalBoldFont;
            this.lblAddSmartOrder.NonResizableFont = true;

            this.btnEditSmartOrder.Size = new Size(60, 23);
            this.btnEditSmartOrder.Location = new Point(this.Width - this.btnEditSmartOrder.Width - 11,
                this.sep2.Bottom + 15);
            btnEditSmartOrder.NonResizableFont = true;
            // Hidden until a smart order exists; OnLoad and the add link handler switch it on.
            this.btnEditSmartOrder.Visible = false;

            this.lblSmartOrderValue.BackColor = Color.Transparent;
            this.lblSmartOrderValue.Location = new Point(this.lblPrice.Left, this.btnEditSmartOrder.Top + 2);
            lblSmartOrderValue.NonResizableFont = true;
            lblSmartOrderValue.SetFont(Main.CurrentTheme.NormalFont.NonResizableFont);
            lblSmartOrderValue.TextAlign = ContentAlignment.MiddleLeft;
            this.lblSmartOrderValue.Size = new Size(this.btnEditSmartOrder.Left - this.lblSmartOrderValue.Left - 5,
                18);
            this.lblSmartOrderValue.Visible = false;

            
            this.btnOK.Location = new Point(6, lblSmartOrderValue.Bottom + 40);
            this.btnOK.Size = new Size(this.Width - 10, 40);
            this.btnOK.TabIndex = 4;
            this.btnOK.ButtonFont = Main.CurrentTheme.NormalBoldFont;
            this.btnOK.NonResizableFont = true;
            this.btnOK.Button_ForeColor_Idle = Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_ForeColor;
            this.btnOK.Button_ForeColor_Hover = Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_ForeColor;

            // Fits the form to the last control plus a 6-pixel margin, replacing the 600 set in
            // InitializeComponent.
            this.Height = btnOK.Bottom + 6;
            this.BackColor = Main.CurrentTheme.ChildForm_BackColor;

            // Add controls to the form
            this.Controls.Add(this.btnCloseWindow);
            this.Controls.Add(this.lblTitle);

            this.Controls.Add(this.lblSymbol);
            this.Controls.Add(this.txtSymbol);

            this.Controls.Add(this.lblTradingOptions);
            this.Controls.Add(this.sep1);
            this.Controls.Add(this.lblSelectBidAsk);
            this.Controls.Add(this.lblPrice);
            this.Controls.Add(this.newOrder_NumPriceSelector);

            this.Controls.Add(this.lblNotificationOptions);
            this.Controls.Add(this.sep2);
            this.Controls.Add(this.lblAddSmartOrder);
            this.Controls.Add(this.btnEditSmartOrder);
            this.Controls.Add(this.lblSmartOrderValue);

            this.Controls.Add(this.btnOK);
        }

        private void SetControlsDirection()
        {
            // Only Arabic mode changes direction; otherwise the default left-to-right stays.
            if (!GlobalFlags.IsArabic) return;
            this.RightToLeft = RightToLeft.Yes;
            txtSymbol.RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            lblTitle.Text = TcTextTranslation.ArabizingFormText("Sub_Application_Header", 0);
            lblSymbol.Text = TcTextTranslation.ArabizingFormText("CompanyNameHeader", 1);
            lblTradingOptions.Text = TcTextTranslation.ArabizingFormText("TradingOptionsHeader", 2);
            lblPrice.Text = TcTextTranslation.ArabizingFormText("PriceHeader", 4);
            lblSelectBidAsk.Text = TcTextTranslation.ArabizingFormText("SelectBidAskHeader", 7);
            lblNotificationOptions.Text = TcTextTranslation.ArabizingFormText("SmartOrderHeader", 3);
            lblAddSmartOrder.Text = TcTextTranslation.ArabizingFormText("AddSmartOrder", 8);
            btnEditSmartOrder.Text = TcTextTranslation.ArabizingFormText("EditOrder", 5);
        }

        /// <summary>
        /// Mirrors each control horizontally for Arabic with newX = Width - control width - oldX,
        /// which keeps the same margin from the opposite edge. Example: lblSymbol at x 18 with
        /// width 62 moves to 355 - 62 - 18 = 275, and the close button at 305 with width 40 moves
        /// to 10. lblTitle and lblAddSmartOrder already span the full width and stay put.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic) return;
            btnCloseWindow.Location = new Point(this.Width - btnCloseWindow.Size.Width - btnCloseWindow.Location.X,
                btnCloseWindow.Location.Y);
            lblSymbol.Location = new Point(this.Width - lblSymbol.Size.Width - lblSymbol.Location.X,
                lblSymbol.Location.Y);

            txtSymbol.Location = new Point(this.Width - txtSymbol.Size.Width - txtSymbol.Location.X,
                txtSymbol.Location.Y);

            lblTradingOptions.Location = new Point(
                this.Width - lblTradingOptions.Size.Width - lblTradingOptions.Location.X,
                lblTradingOptions.Location.Y);
            sep1.Location = new Point(this.Width - sep1.Size.Width - sep1.Location.X,
                sep1.Location.Y);

            lblSelectBidAsk.Location = new Point(this.Width - lblSelectBidAsk.Size.Width - lblSelectBidAsk.Location.X,
                lblSelectBidAsk.Location.Y);
            lblPrice.Location = new Point(this.Width - lblPrice.Size.Width - lblPrice.Location.X,
                lblPrice.Location.Y);
            newOrder_NumPriceSelector.Location = new Point(this.Width - newOrder_NumPriceSelector.Size.Width - newOrder_NumPriceSelector.Location.X,
                newOrder_NumPriceSelector.Location.Y);

            lblNotificationOptions.Location = new Point(
                this.Width - lblNotificationOptions.Size.Width - lblNotificationOptions.Location.X,
                lblNotificationOptions.Location.Y);
            sep2.Location = new Point(this.Width - sep2.Size.Width - sep2.Location.X,
                sep2.Location.Y);

            btnEditSmartOrder.Location = new Point(this.Width - btnEditSmartOrder.Size.Width - btnEditSmartOrder.Location.X,
                btnEditSmartOrder.Location.Y);
            lblSmartOrderValue.Location = new Point(this.Width - lblSmartOrderValue.Size.Width - lblSmartOrderValue.Location.X,
                lblSmartOrderValue.Location.Y);
            
            btnOK.Location = new Point(this.Width - btnOK.Size.Width - btnOK.Location.X,
                btnOK.Location.Y);

        }

        private void OnLoad(object sender, EventArgs eventArgs)
        {
            // Starts in the no-smart-order state; only the edit branch switches to showing an
            // existing order.
            this.lblAddSmartOrder.Visible = true;
            this.btnEditSmartOrder.Visible = false;
            this.lblSmartOrderValue.Visible = false;

            if (AlertInfo != null)
            {
                // Editing Existing Alert
                
                this.Symbol = AlertInfo.Symbols[0];
                this.Price = ConversionUtils.ToDouble(AlertInfo.EquationDescriptionInfo.Operands[1]);
                // The linked smart order is found by alert ID, so OK can update it rather than add
                // a new one.
                this._smartInfo = SmartOrdersService.Instance.GetSmartOrderByAlertId(this.AlertInfo.ID);

                this.txtSymbol.SetSelectedItem(Symbol);
                FillPriceSelector();

                // A NaN price can't be cast to decimal, so the last trade price is used instead.
                if (!double.IsNaN(Price))
                {
                    this.newOrder_NumPriceSelector.numPriceSelector.NumValue = (decimal)Price;
                }
                else
                {
                    // GetCompanyLastTradePrice returns 0 when there is no quote, so the selector
                    // can start at 0.
                    this.newOrder_NumPriceSelector.numPriceSelector.NumValue = (decimal)GetCompanyLastTradePrice();
                }


                this.lblAddSmartOrder.Visible = false;
                this.btnEditSmartOrder.Visible = true;
                this.lblSmartOrderValue.Visible = true;

                RefreshSmartOrderValueText();
            }
            else if (!string.IsNullOrEmpty(Symbol))
            {
                this.txtSymbol.SetSelectedItem(Symbol);
                FillPriceSelector();

                if (!double.IsNaN(Price))
                {
                    this.newOrder_NumPriceSelector.numPriceSelector.NumValue = (decimal)Price;
                }
                else
                {
                    this.newOrder_NumPriceSelector.numPriceSelector.NumValue = (decimal)GetCompanyLastTradePrice();
                }
                
            }
            else
            {
                // No company yet: the symbol box is the only active input, and everything below
                // stays disabled until txtSymbol_ItemSelected enables it.
                txtSymbol.Enabled = true;
                lblTradingOptions.MarkAsDisabled = true;
                sep1.Enabled = false;
                lblPrice.MarkAsDisabled = true;
                lblSelectBidAsk.MarkAsDisabled = true;
                newOrder_NumPriceSelector.Enabled = false;
                lblNotificationOptions.MarkAsDisabled = true;
                sep2.Enabled = false;
                lblAddSmartOrder.Enabled = false;
                btnEditSmartOrder.Enabled = false;
                lblSmartOrderValue.MarkAsDisabled = true;
            }

            // The OK state is computed from whatever Symbol, Price and _smartInfo the chosen
            // branch left.
            RefreshButtonOkText();
        }

        /// <summary>
        /// Replaces the selector's suggested prices for the current Symbol. Clearing first keeps
        /// repeated calls from stacking entries, an unknown company leaves the list empty, and both
        /// price arguments are passed as NaN.
        /// </summary>
        private void FillPriceSelector()
        {
            this.newOrder_NumPriceSelector.Items.Clear();

            string symbol = Symbol;

            CompanyRowInfo companyRowInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);

            if (companyRowInfo == null)
            {
                return;
            }

            List<ExtendedComboBoxItem> prices =
                PriceSelectorService.GetAvailablePrices(companyRowInfo.Symbol, double.NaN, double.NaN);

            if (prices.Count > 0)
            {
                this.newOrder_NumPriceSelector.Items.AddRange(prices.ToArray());
            }
        }

        private void btnCloseWindow_Click(object sender, EventArgs e)
        {
            if (!_isFormStable)
            {
                return;
            }
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void txtSymbol_ItemSelected(CompanyRowInfo company)
        {
            // Picking a different company drops the chosen smart order, which was made for the
            // previous symbol, and brings back the add link; picking the same company keeps it.
            if (Symbol != company.Symbol)
            {
                _smartInfo = null;
                lblAddSmartOrder.Visible = true;
                btnEditSmartOrder.Visible = false;
                lblSmartOrderValue.Visible = false;
            }

            Symbol = company.Symbol;

            lblTradingOptions.MarkAsDisabled = false;
            sep1.Enabled = true;
            lblPrice.MarkAsDisabled = false;
            lblSelectBidAsk.MarkAsDisabled = false;
            newOrder_NumPriceSelector.Enabled = true;
            lblNotificationOptions.MarkAsDisabled = false;
            sep2.Enabled = true;
            lblAddSmartOrder.Enabled = true;
            btnEditSmartOrder.Enabled = true;
            lblSmartOrderValue.MarkAsDisabled = false;

            FillPriceSelector();

            // Each selection resets the price to the new company's last trade price.
            newOrder_NumPriceSelector.numPriceSelector.NumValue = (decimal)GetCompanyLastTradePrice();
            RefreshButtonOkText();
        }

        /// <summary>
        /// Snaps the typed or stepped price to the market tick. The tick size at the new value
        /// becomes the selector step, and the value is rounded to that tick. If the tick at the
        /// previously accepted value differs from the new step, and the value just fell by exactly
        /// that old tick, the result is one new tick below the previous value instead. Example with
        /// assumed ticks of 0.05 at 10.00 and 0.01 at 9.95: stepping down from 10.00 gives 9.95,
        /// the step becomes 0.01, the old tick 0.05 differs and equals the drop, so the value
        /// becomes 10.00 - 0.01 = 9.99.
        /// </summary>
        private void NumPriceSelectorOnValueChanged(object sender, EventArgs eventArgs)
        {
            // Without a known company there is no tick size, so the value is left as it is and
            // Price is not updated.
            if (string.IsNullOrEmpty(Symbol)) return;
            CompanyRowInfo companyRowInfo = MarketsInfoService.Instance.GetCompanyInfo(Symbol);
            
            if (companyRowInfo == null) return;


            double tickSize = MarketTickSize.Instance.GetTickSize(
                companyRowInfo.Market.Abrv, (double) this.newOrder_NumPriceSelector.numPriceSelector.NumValue);
            
            this.newOrder_NumPriceSelector.numPriceSelector.Step = (decimal) tickSize;
            
            decimal newValue = (decimal) MarketRoundingManagementService.Instance.RoundAccordingToTickSize(
                tickSize,
                (double) this.newOrder_NumPriceSelector.numPriceSelector.NumValue
            );
            
            // Equals tickSize, since the step was just set to it.
            decimal currentTickSize = this.newOrder_NumPriceSelector.numPriceSelector.Step;
            decimal marketTickSize = (decimal) MarketTickSize.Instance.GetTickSize(
                companyRowInfo.Market.Abrv, (double) this._lastValidNewOrderNumPrice);

            // Handling getting stuck at regions where the change magnitude is bigger than market tick and current selector tick
            if (marketTickSize != currentTickSize)
            {
                if (Math.Abs(this._lastValidNewOrderNumPrice - this.newOrder_NumPriceSelector.numPriceSelector.NumValue) ==
                    marketTickSize && this.newOrder_NumPriceSelector.numPriceSelector.NumValue <
                    this._lastValidNewOrderNumPrice)
                {
                    newValue = this._lastValidNewOrderNumPrice - currentTickSize;
                }
            }


            // Writes the corrected value back without re-entering this handler.
            ManualUpdateNumPrice(newValue);


            // This is the only place Price follows the selector.
            this._lastValidNewOrderNumPrice = this.newOrder_NumPriceSelector.numPriceSelector.NumValue;
            Price = (double) this.newOrder_NumPriceSelector.numPriceSelector.NumValue;

            RefreshButtonOkText();
        }
        /// <summary>
        /// Detaching the handler around the assignment keeps the write from raising ValueChanged
        /// into NumPriceSelectorOnValueChanged again, which would recurse.
        /// </summary>
        private void ManualUpdateNumPrice(decimal newValue)
        {
            this.newOrder_NumPriceSelector.numPriceSelector.ValueChanged -= NumPriceSelectorOnValueChanged;
            this.newOrder_NumPriceSelector.numPriceSelector.NumValue = newValue;
            this.newOrder_NumPriceSelector.numPriceSelector.ValueChanged += NumPriceSelectorOnValueChanged;
        }

        /// <summary>
        /// Opens the smart order dialog prefilled with the current order; cancelling leaves
        /// _smartInfo unchanged.
        /// </summary>
        private void btnEditSmartOrder_Clicked(object sender, EventArgs e)
        {
            CYVIVELSmartOrderWithAlertAddEditSmartOrderDialog dialog = new CYVIVELSmartOrderWithAlertAddEditSmartOrderDialog(Symbol)
            {
                SmartOrderInfo = _smartInfo
            };
            if (dialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            this._smartInfo = dialog.SmartOrderInfo;
            
            RefreshSmartOrderValueText();
            RefreshButtonOkText();
        }

        /// <summary>
        /// First choice of a smart order; on OK the row switches from the link to the value label
        /// and edit button.
        /// </summary>
        private void lblAddSmartOrder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var dialog = new CYVIVELSmartOrderWithAlertAddEditSmartOrderDialog(Symbol);
            if (dialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            this._smartInfo = dialog.SmartOrderInfo;

            this.lblAddSmartOrder.Visible = false;
            this.btnEditSmartOrder.Visible = true;
            this.lblSmartOrderValue.Visible = true;

            RefreshSmartOrderValueText();
            RefreshButtonOkText();
        }

        private void RefreshSmartOrderValueText()
        {
            this.lblSmartOrderValue.Text = SmartOrdersService.GetSmartOrderEquation(this._smartInfo);
        }

        /// <summary>
        /// Resets the OK colors to the neutral theme first, so the buy or sell colors never remain
        /// after the state changes. OK is disabled with a plain label when the symbol is missing,
        /// the price is NaN or zero, or no smart order is set. Otherwise it names the order side
        /// and uses buy colors for Bid and sell colors for every other side.
        /// </summary>
        private void RefreshButtonOkText()
        {
            btnOK.Button_ForeColor_Idle = Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_ForeColor;
            btnOK.Button_ForeColor_Hover = Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_ForeColor;
            btnOK.Button_BackColor_Idle = Main.CurrentTheme.Button_BackColor1;
            btnOK.Button_BackColor_Hover = Color.Empty;
            btnOK.Button_BorderColor_Idle = Main.CurrentTheme.Button_BorderColor;
            btnOK.Button_BorderColor_Hover = Main.CurrentTheme.Button_BorderColor_MouseHover;

            if (String.IsNullOrEmpty(Symbol) || double.IsNaN(Price) || Price == 0 || _smartInfo == null)
            {
                btnOK.Text = TcTextTranslation.ArabizingFormText("Ok", 12);
                btnOK.Enabled = false;
            }
            else
            {
                btnOK.Text = string.Format(TcTextTranslation.ArabizingFormText("SendSmartOrderText", 11),
                    SmartOrdersService.TranslateSmartOrderSide(_smartInfo.OrderSide));
                btnOK.Enabled = true;
                
                if (_smartInfo.OrderSide == SmartOrderSide.Bid)
                {
                    btnOK.Button_BackColor_Idle = Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_Buy_BackColor;
                    btnOK.Button_BackColor_Hover = Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_Buy_HoverBackColor;
                    btnOK.Button_BorderColor_Idle = Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_Buy_BorderColor;
                    btnOK.Button_BorderColor_Hover = Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_Buy_HoverBorderColor;
                }
                else
                {
                    btnOK.Button_BackColor_Idle = Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_Sell_BackColor;
                    btnOK.Button_BackColor_Hover = Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_Sell_HoverBackColor;
                    btnOK.Button_BorderColor_Idle = Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_Sell_BorderColor;
                    btnOK.Button_BorderColor_Hover = Main.CurrentTheme.CYVIVELBuyAndSell_SendButton_Sell_HoverBorderColor;
                }
            }

            // Repaints at once so the new colors and text show without waiting for another paint.
            this.btnOK.Refresh();
        }

        /// <summary>
        /// Checks permissions and connectivity, builds a new alert or reuses the edited one, then
        /// starts the asynchronous save. The smart order is written only after the alert save
        /// succeeds, in the callbacks.
        /// </summary>
        private void BtnOkOnClick(object sender, EventArgs e)
        {
            // If this alert has been already saved
            bool isUpdateAlert = AlertInfo != null;

            UnAuthorizedFeatureReason unAuthorizedFeatureReason = default(UnAuthorizedFeatureReason);
            // Edited alerts are checked against the general features, new ones against the
            // trader's authorized market. Any failure shows the reason and stops before anything
            // is changed.
            if (isUpdateAlert)
            {
                if (!AuthorizationService.Instance.IsAuthorized(
                    FeatureType.ManageOwnPriceAlerts,
                    out unAuthorizedFeatureReason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(
                        FeatureType.ManageOwnPriceAlerts,
                        this,
                        unAuthorizedFeatureReason);
                    return;
                }

                if (!AuthorizationService.Instance.IsAuthorized(
                    FeatureType.Trade,
                    out unAuthorizedFeatureReason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(
                        FeatureType.Trade,
                        this,
                        unAuthorizedFeatureReason);
                    return;
                }
            }
            else
            {
                if (!AuthorizationService.Instance.IsAuthorized(
                    FeatureType.ManageOwnPriceAlerts,
                    BrokersController.TraderAuthorizedMarketAbrv,
                    out unAuthorizedFeatureReason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(
                        FeatureType.ManageOwnPriceAlerts,
                        this,
                        unAuthorizedFeatureReason,
                        BrokersController.TraderAuthorizedMarketAbrv);
                    return;
                }

                if (!AuthorizationService.Instance.IsAuthorized(
                    FeatureType.MarketTrade,
                    BrokersController.TraderAuthorizedMarketAbrv,
                    out unAuthorizedFeatureReason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(
                        FeatureType.MarketTrade,
                        this,
                        unAuthorizedFeatureReason,
                        BrokersController.TraderAuthorizedMarketAbrv);
                    return;
                }
            }


            // Offline saves are refused with a message, before any loading state is entered.
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("NetworkErrorMessage", 0), "",
                        TcTextTranslation.ArabizingFormText("AddingNewAlertInternetDisconnectedErrorMessage", 52)),
                    this, false);
                return;
            }

            clsAlertInfo alertInfo;
            if (!isUpdateAlert)
            {
                alertInfo = new clsAlertInfo();

                // New alerts carry "-1" as their ID; the ID returned in response.Data later
                // becomes the smart order's AlertId.
                alertInfo.ID = "-1";

                alertInfo.AlertType = AlertType.ORDER;
                alertInfo.CreatedAt = AuthorizationSessionService.Instance.CurrentServerDate.Date;
                alertInfo.Symbols = new string[] {Symbol};

                CompanyRowInfo companyRowInfo =
                    MarketsInfoService.Instance.GetCompanyInfo(alertInfo.Symbols[0]);

                // An unknown company ends the click silently, before the loading state.
                if (companyRowInfo == null)
                {
                    return;
                }

                alertInfo.Market = companyRowInfo.Market.Abrv;
                alertInfo.ReactivateOption = "1";
                alertInfo.Interval = "1";
                alertInfo.AlertMethods = new clsAlertMethods();
                alertInfo.AlertMethods.Application_Method = new clsAlertMethodParam_APP();
            }
            else
            {
                alertInfo = AlertInfo;
            }

            // New and edited alerts alike get their expiry reset to 30 days after the start of the
            // current server date.
            alertInfo.ExpiryTime = AuthorizationSessionService.Instance.CurrentServerDate.Date.AddDays(30);


            // The equation is rebuilt as operands "LP" and the price, with the operator chosen by
            // the side the last trade is on. Example: last 10.50 and target 10.00 give "lte"; last
            // 9.80 gives "gte". With no quote the last price is 0, which gives "gte".
            alertInfo.EquationDescriptionInfo = new clsEquationDescriptionInfo();
            alertInfo.EquationDescriptionInfo.Operands.Clear();
            alertInfo.EquationDescriptionInfo.Operands.Add("LP");
            alertInfo.EquationDescriptionInfo.Operation = GetCompanyLastTradePrice() > Price ? "lte" : "gte";
            alertInfo.EquationDescriptionInfo.Operands.Add(ConversionUtils.ToString(Price));

            // Entered before the request starts, so the user can't resubmit, close or change the
            // price while it runs.
            EnterLoadingState();

            if (!isUpdateAlert)
            {
                AlertsService.Instance.SaveAlert(alertInfo,
                    new DelegateSaveAlertCallBack(AfterSaveAlert));
            }
            else
            {
                AlertsService.Instance.UpdateAlertWithoutRefreshingSmartOrders(alertInfo,
                    new DelegateCallBack(AfterUpdateAlert));
            }
        }

        /// <summary>
        /// Second step for an edited alert: a successful update leads to the smart order update. An
        /// expired session cancels the dialog, and any other failure shows an error and restores
        /// editing.
        /// </summary>
        private void AfterUpdateAlert(LoaderResponse<bool> response)
        {
            if (response.IsSessionExpired)
            {
                // Setting DialogResult on a modal form closes it.
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            if (!response.IsSuccess)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("GeneralError", 0), "",
                        TcTextTranslation.ArabizingFormText("UpdatingAlertDescription", 15)),
                    this, false);
                ExitLoadingState();
                return;
            }

            SmartOrdersService.Instance.UpdateSmartOrder(this._smartInfo, HandleAddUpdateSmartOrder);
        }

        /// <summary>
        /// Second step for a new alert: the ID in response.Data links the smart order to the saved
        /// alert.
        /// </summary>
        private void AfterSaveAlert(LoaderResponse<string> response)
        {
            if (response.IsSessionExpired)
            {
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            if (!response.IsSuccess)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("GeneralError", 0), "",
                        TcTextTranslation.ArabizingFormText("FailedToSaveAlert", 15)),
                    this, false);
                ExitLoadingState();
                return;
            }

            this._smartInfo.AlertId = response.Data;

            // Adds the smart order unless one is already registered for this alert ID, in which
            // case it is updated.
            if (SmartOrdersService.Instance.GetSmartOrderByAlertId(this._smartInfo.AlertId) == null)
            {
                SmartOrdersService.Instance.AddSmartOrder(this._smartInfo, HandleAddUpdateSmartOrder);
            }
            else
            {
                SmartOrdersService.Instance.UpdateSmartOrder(this._smartInfo, HandleAddUpdateSmartOrder);
            }
        }

        /// <summary>
        /// Last step of both save chains. The form may already be closed or disposed when the
        /// callback arrives, so it returns at once then. Success closes with OK, an expired session
        /// closes with Cancel, and other failures show an error and restore editing so the user can
        /// retry.
        /// </summary>
        private void HandleAddUpdateSmartOrder(LoaderResponse<bool> response)
        {
            if (!this.IsHandleCreated || this.IsDisposed)
            {
                return;
            }

            if (response.IsSessionExpired)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }
            
            if (response.IsSuccess)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }

            MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                    TcTextTranslation.ArabizingFormText("GeneralError", 0), "",
                    TcTextTranslation.ArabizingFormText("GeneralError", 16)),
                this, false);
            
            ExitLoadingState();
        }
        
        /// <summary>
        /// Blocks closing, OK, the edit button and the price selector; the symbol box and add link
        /// are left as they are.
        /// </summary>
        private void EnterLoadingState()
        {
            _isFormStable = false;
            
            btnEditSmartOrder.Enabled = false;
            btnOK.Enabled = false;
            
            this.newOrder_NumPriceSelector.Enabled = false;
        }
        
        /// <summary>
        /// Restores the same three controls and allows closing again.
        /// </summary>
        private void ExitLoadingState()
        {
            _isFormStable = true;
            
            btnOK.Enabled = true;
            btnEditSmartOrder.Enabled = true;
            
            this.newOrder_NumPriceSelector.Enabled = true;
        }


        /// <summary>
        /// Reads the "LP" field of the company's quote snapshot, returning 0 when there is no
        /// snapshot or no such field; a price of 0 disables OK in RefreshButtonOkText.
        /// </summary>
        private double GetCompanyLastTradePrice()
        {
            var quotesSnapshot = QuotesTopicService.Instance.GetCompanySnapshot(Symbol);
            double lastTradePrice = 0;
            if (quotesSnapshot != null && quotesSnapshot.ContainsKey("LP"))
            {
                lastTradePrice = quotesSnapshot["LP"].DoubleValue;
            }

            return lastTradePrice;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the 355 by 600 size that InitDesign reads for its layout; the height is later
        /// replaced to fit the controls.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Size = new Size(355, 600);
            this.ShowInTaskbar = false;
        }
    }
}
