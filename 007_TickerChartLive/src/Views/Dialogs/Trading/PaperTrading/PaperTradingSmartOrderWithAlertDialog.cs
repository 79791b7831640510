/*
 * Shows a draggable, fixed-size dialog that pairs a price alert on one symbol with a smart-order
 * action, for creating a new pair or editing one. Callers may set AlertInfo, Symbol and Price
 * before the form loads, and OnLoad uses them to choose between edit mode, a preset symbol, or a
 * blank form where a symbol must be picked first. The price box, the action subdialog and symbol
 * selection each call RefreshButtonOkText, which enables saving only when a symbol, a non-zero
 * price and an action are all present. Saving first runs authorization and connectivity checks,
 * then saves or updates the alert, then adds or updates the smart order in a chained callback. The
 * dialog closes with OK only when that last step succeeds.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using static FenvoVo.ComboDropDown;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.CustomFlatButton;
using FenvoVo.Forms;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Market;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.SmartOrder;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading;
using TickerChartLive.Views.Controls.Trading.Common;
using TickerChartLive_Properties;
using ObtaRia;
using Common;
using Common.Market;
using NumberFormatter = Common.FormattingValuesUtilsForLive;

namespace TickerChartLive.Views.Dialogs.Trading.PaperTrading
{
    /// <summary>
    /// Keeps the chosen symbol, target price and smart order in fields, and writes them into a
    /// clsAlertInfo only when the user saves.
    /// </summary>
    public class PaperTradingSmartOrderWithAlertDialog : Form
    {
        /// <summary>
        /// Drag state for the custom title bar: whether the left button is held, and the cursor's
        /// offset from the form's top-left corner when it was pressed.
        /// </summary>
        private bool _mouseDown;
        private int _xMouseDown;
        private int _yMouseDown;

        internal Panel titlePanel;
        internal CustomLabel titleLabel;
        internal InnerButton closeButton;

        internal CustomLabel symbolLabel;
        internal CustomAutoCompleteTextBoxControl symbolTextBox;

        internal CustomLabel companyLabel;
        internal CustomHorizentalSeparator firstSeparator;

        internal CustomLabel tradeLabel;
        internal CustomLabel priceLabel;

        internal CustomPriceSelectorControl priceSelector;
        internal CustomLabel smartOrderLabel;
        internal CustomHorizentalSeparator secondSeparator;

        internal CustomLabel smartOrderValueLabel;

        internal CustomButton editSmartOrderButton;
        internal CustomLinkLabel addSmartOrderLink;
        internal CustomFlatButton okButton;
        
        /// <summary>
        /// The price box value after the last change was handled, not a tick size; it is compared
        /// with the new value to detect a step that crosses into a different tick-size band.
        /// </summary>
        private decimal _lastTickSelected;
        /// <summary>
        /// Set by the caller to open in edit mode; on save, the same object is changed in place and
        /// sent as an update.
        /// </summary>
        private clsAlertInfo _alertInfo;
        /// <summary>
        /// The action built in the add/edit subdialog; null means no action yet, which keeps the
        /// save button disabled.
        /// </summary>
        private TickerChartLive_Properties.clsSmartOrderInfo _smartOrderInfo;
        /// <summary>
        /// Cleared while a save is in flight so the close button cannot dismiss the form before the
        /// callbacks return.
        /// </summary>
        private bool _readyToReceiveData;
        private string _symbol;
        /// <summary>
        /// NaN means no price was given, and OnLoad then falls back to the company's last trade
        /// price.
        /// </summary>
        private double _price;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Must be set before the form loads, because OnLoad reads it only once.
        /// </summary>
        public clsAlertInfo AlertInfo
        {
            get { return _alertInfo; }
            set { _alertInfo = value; }
        }

        /// <summary>
        /// Set by txtSymbol_ItemSelected when the user picks a company, or by the caller beforehand
        /// to skip symbol selection.
        /// </summary>
        public string Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        /// <summary>
        /// Updated from the price box after each rounded change, and read when the alert equation
        /// is built.
        /// </summary>
        public double Price
        {
            get { return _price; }
            set { _price = value; }
        }

        /// <summary>
        /// InitializeComponent has to run before InitDesign, because every size in InitDesign is
        /// derived from the form Width it sets.
        /// </summary>
        public PaperTradingSmartOrderWithAlertDialog()
        {
            // NaN is the marker for no caller price; zero cannot serve, since RefreshButtonOkText
            // already treats a zero price as invalid.
            _price = double.NaN;
            _readyToReceiveData = true;

            InitializeComponent();
            InitDesign();

            // With no control box, the only ways to close are the custom close button and the
            // result of a save.
            ControlBox = false;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedSingle;

            // Direction, text and mirroring depend on controls that InitDesign has already created
            // and placed, so these calls come after it.
            SetControlsDirection();
            SetControlsText();
            UpdateLayout();

            // Loading is deferred to the Load event so the caller can assign AlertInfo, Symbol and
            // Price after construction.
            Load += OnLoad;
        }

        #region Init Design
        /// <summary>
        /// Builds every control by hand and lays them out top to bottom, each placed relative to
        /// the Bottom of the one above, so moving or resizing one control shifts everything below
        /// it. The form Height is set from the last control.
        /// </summary>
        private void InitDesign()
        {
            titlePanel = new Panel();
            titleLabel = new CustomLabel();
            closeButton = new InnerButton();

            // The title panel and its label share the drag handlers, so the window can be dragged
            // from either one.
            titlePanel.MouseMove += pnlTitle_MouseMove;
            titlePanel.MouseDown += pnlTitle_MouseDown;
            titlePanel.MouseUp += pnlTitle_MouseUp;
            titleLabel.MouseMove += pnlTitle_MouseMove;
            titleLabel.MouseDown += pnlTitle_MouseDown;
            titleLabel.MouseUp += pnlTitle_MouseUp;

            symbolLabel = new CustomLabel();
            // Starts disabled; OnLoad enables it only when neither AlertInfo nor Symbol was
            // provided.
            symbolTextBox = new CustomAutoCompleteTextBoxControl(ExcludedCompanies.PortFolioAccounts);
            symbolTextBox.ItemSelected += txtSymbol_ItemSelected;

            companyLabel = new CustomLabel();
            firstSeparator = new CustomHorizentalSeparator();
            tradeLabel = new CustomLabel();
            priceLabel = new CustomLabel();

            // Price changes pass through NumPriceSelectorOnValueChanged, which snaps them to the
            // market's tick size.
            priceSelector = new CustomPriceSelectorControl(null);
            priceSelector.numPriceSelector.ValueChanged += NumPriceSelectorOnValueChanged;

            smartOrderLabel = new CustomLabel();
            secondSeparator = new CustomHorizentalSeparator();

            smartOrderValueLabel = new CustomLabel();
            editSmartOrderButton = new CustomButton();
            editSmartOrderButton.Click += btnEditSmartOrder_Clicked;
            addSmartOrderLink = new CustomLinkLabel();
            addSmartOrderLink.LinkClicked += lblAddSmartOrder_LinkClicked;

            okButton = new CustomFlatButton();
            okButton.Click += BtnOkOnClick;

            //titlePanel
            titlePanel.Location = new Point(0, 0);
            titlePanel.Size = new Size(Width, 65);
            titlePanel.BackColor = Main.CurrentTheme.PaperTrading_BuyAndSell_Form_BackColor;

            //titleLabel
            titleLabel.Location = new Point(0, 0);
            // Leaves the rightmost 50 pixels of the title bar for the close button, which sits at
            // Width - 50.
            titleLabel.Size = new Size(Width - 50, 65);
            titleLabel.BackColor = Main.CurrentTheme.PaperTrading_BuyAndSell_Form_BackColor;
            titleLabel.LabelForeColor = Main.CurrentTheme.PaperTrading_BuyAndSell_CompanyInfo_FontColor;
            titleLabel.SetFont(Main.CurrentTheme.Header2BoldFont.NonResizableFont);
            titleLabel.TextAlign = ContentAlignment.MiddleCenter;

            //closeButton
            closeButton.Location = new Point(Width - 50, 10);
            closeButton.Size = new Size(40, 40);
            closeButton.Click += btnCloseWindow_Click;
            closeButton.InactiveImage = DrawingUtils.CreateAlphaImage(Main.CurrentTheme.PaperTrading_Close, 0.5f);
            closeButton.ActiveImage = Main.CurrentTheme.PaperTrading_Close;
            closeButton.HighlightedImage = Main.CurrentTheme.PaperTrading_Close;
            closeButton.BackColor = Main.CurrentTheme.PaperTrading_BuyAndSell_Form_BackColor;

            //symbolLabel
            symbolLabel.BackColor = Color.Transparent;
            symbolLabel.Location = new Point(18, 85);
            symbolLabel.Size = new Size(50, 18);
            symbolLabel.NonResizableFont = true;
            symbolLabel.TabStop = false;

            //symbolTextBox
            symbolTextBox.Location = new Point(symbolLabel.Right + 10, symbolLabel.Top - 5);
            // The text box fills the row from just past the label to 10 pixels short of the right
            // edge.
            symbolTextBox.Size = new Size(Width - symbolTextBox.Left - 10, 28);
            symbolTextBox.TabIndex = 0;
            symbolTextBox.Enabled = false;
            symbolTextBox.DefaultText = AlertsService.SelectCompanyAccountText;

            //companyLabel
            companyLabel.BackColor = Color.Transparent;
            companyLabel.Location = new Point(18, symbolLabel.Bottom + 30);
            companyLabel.Size = new Size(Width - 28, 24);
            companyLabel.NonResizableFont = true;
            companyLabel.TabStop = false;
            companyLabel.SetFont(Main.CurrentTheme.NormalBoldFont.NonResizableFont);
            //firstSeparator
            firstSeparator.Location = new Point(18, companyLabel.Bottom + 3);
            firstSeparator.Size = new Size(Width - 28, 1);

            //tradeLabel
            tradeLabel.BackColor = Color.Transparent;
            tradeLabel.Location = new Point(28, firstSeparator.Bottom + 20);
            tradeLabel.NonResizableFont = true;
            tradeLabel.SetFont(Main.CurrentTheme.NormalFont.NonResizableFont);
            tradeLabel.TextAlign = ContentAlignment.MiddleLeft;
            tradeLabel.Size = new Size(Width - 38, 18);

            //priceLabel
            priceLabel.BackColor = Color.Transparent;
            priceLabel.Location = new Point(tradeLabel.Left, tradeLabel.Bottom + 20);
            priceLabel.NonResizableFont = true;
            priceLabel.SetFont(Main.CurrentTheme.NormalFont.NonResizableFont);
            priceLabel.TextAlign = ContentAlignment.MiddleLeft;
            priceLabel.Size = new Size(40, 18);

            //priceSelector
            priceSelector.BackColor = Color.Transparent;
            priceSelector.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            priceSelector.Location = new Point(priceLabel.Right + 10, priceLabel.Top - 6);
            priceSelector.Size = new Size(Width - priceSelector.Left - 11, 30);
            // These range and step values are only a starting point; the value-changed handler
            // replaces the step with the tick size for the current price.
            priceSelector.numPriceSelector.MaxValue = decimal.MaxValue;
            priceSelector.numPriceSelector.MinValue = 0;
            priceSelector.numPriceSelector.Step = 0.01m;
            priceSelector.Font = Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            priceSelector.numPriceSelector.DecimalPlaces = 2;  
          
            //smartOrderLabel
            smartOrderLabel.BackColor = Color.Transparent;
            smartOrderLabel.Location = new Point(18, priceSelector.Bottom + 40);
            smartOrderLabel.Size = new Size(Width - 28, 24);
            smartOrderLabel.NonResizableFont = true;
            smartOrderLabel.TabStop = false;
            smartOrderLabel.SetFont(Main.CurrentTheme.NormalBoldFont.NonResizableFont);
            //secondSeparator
            secondSeparator.Location = new Point(18, smartOrderLabel.Bottom + 3);
            secondSeparator.Size = new Size(Width - 28, 1);

            //addSmartOrderLink
            addSmartOrderLink.BackColor = Color.Transparent;
            addSmartOrderLink.LinkBehavior = LinkBehavior.NeverUnderline;
            addSmartOrderLink.Size = new Size(Width, 24);
            addSmartOrderLink.Location = new Point(0, secondSeparator.Bottom + 20);
            addSmartOrderLink.TabStop = true;
            addSmartOrderLink.TextAlign = ContentAlignment.MiddleCenter;
            addSmartOrderLink.FontMapper = Main.CurrentTheme.NormalBoldFont;
            addSmartOrderLink.NonResizableFont = true;

            //editSmartOrderButton
            editSmartOrderButton.Size = new Size(60, 23);
            // The edit button and the add link share one row below the second separator, and
            // visibility toggles which one is shown. The button is placed first because the value
            // label's width depends on its Left.
            editSmartOrderButton.Location = new Point(Width - editSmartOrderButton.Width - 11,
                secondSeparator.Bottom + 15);
            editSmartOrderButton.NonResizableFont = true;
            editSmartOrderButton.Visible = false;

            //smartOrderValueLabel
            smartOrderValueLabel.BackColor = Color.Transparent;
            smartOrderValueLabel.Location = new Point(priceLabel.Left, editSmartOrderButton.Top + 2);
            smartOrderValueLabel.NonResizableFont = true;
            smartOrderValueLabel.SetFont(Main.CurrentTheme.NormalFont.NonResizableFont);
            smartOrderValueLabel.TextAlign = ContentAlignment.MiddleLeft;
            // The value label stretches from the price column to 5 pixels before the edit button,
            // so long equation text stops short of the button.
            smartOrderValueLabel.Size = new Size(editSmartOrderButton.Left - smartOrderValueLabel.Left - 5, 18);
            smartOrderValueLabel.Visible = false;

            //okButton
            okButton.Location = new Point(6, smartOrderValueLabel.Bottom + 40);
            // The form is sized to end 6 pixels below the save button, so the height follows
            // whatever the chain of Bottom offsets produces.
            okButton.Size = new Size(Width - 10, 40);
            okButton.TabIndex = 4;
            okButton.ButtonFont = Main.CurrentTheme.NormalBoldFont;
            okButton.NonResizableFont = true;
            okButton.Button_ForeColor_Idle =
                Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_ForeColor;
            okButton.Button_ForeColor_Hover =
                Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_ForeColor;

            Height = okButton.Bottom + 6;
            BackColor = Main.CurrentTheme.ChildForm_BackColor;

            titlePanel.Controls.Add(closeButton);
            titlePanel.Controls.Add(titleLabel);
            Controls.Add(titlePanel);
            Controls.Add(symbolLabel);
            Controls.Add(symbolTextBox);
            Controls.Add(companyLabel);
            Controls.Add(firstSeparator);

            Controls.Add(tradeLabel);
            Controls.Add(priceLabel);
            Controls.Add(priceSelector);

            Controls.Add(smartOrderLabel);
            Controls.Add(secondSeparator);
            Controls.Add(addSmartOrderLink);
            Controls.Add(editSmartOrderButton);
            Controls.Add(smartOrderValueLabel);

            Controls.Add(okButton);
        }

        /// <summary>
        /// Only the form and the symbol text box switch to right-to-left; the other controls are
        /// moved by UpdateLayout instead.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            RightToLeft = RightToLeft.Yes;
            symbolTextBox.RightToLeft = RightToLeft.Yes;
        }

        /// <summary>
        /// Each caption is passed through ArabizingFormText with its own numeric index.
        /// </summary>
        private void SetControlsText()
        {
            titleLabel.Text = "Smart Orders".ArabizingFormText(0);
            symbolLabel.Text = "Sybmol".ArabizingFormText(1);
            companyLabel.Text = "Criteria".ArabizingFormText(2);
            tradeLabel.Text = "Criteria".ArabizingFormText(7);
            priceLabel.Text = "Price".ArabizingFormText(4);
            smartOrderLabel.Text = "Action".ArabizingFormText(3);
            addSmartOrderLink.Text = "Add Action".ArabizingFormText(8);
            editSmartOrderButton.Text = "Edit".ArabizingFormText(5);
        }

        /// <summary>
        /// Mirrors each control horizontally for Arabic with x' = Width - width - x. For a 50-wide
        /// label at x 18 in a 355-wide form, x' = 355 - 50 - 18 = 287, which keeps the same
        /// 18-pixel margin from the right edge. It reads the positions set by InitDesign, so it
        /// must run after InitDesign and only once.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            // The close button lives inside titlePanel, so it is mirrored against the form Width;
            // the panel starts at x 0, so this matches the panel's own coordinates.
            closeButton.Location = new Point(Width - closeButton.Size.Width - closeButton.Location.X,
                closeButton.Location.Y);
            titleLabel.Location = new Point(Width - titleLabel.Width, titleLabel.Top);

            symbolLabel.Location = new Point(Width - symbolLabel.Size.Width - symbolLabel.Location.X,
                symbolLabel.Location.Y);

            symbolTextBox.Location = new Point(Width - symbolTextBox.Size.Width - symbolTextBox.Location.X,
                symbolTextBox.Location.Y);

            companyLabel.Location = new Point(Width - companyLabel.Size.Width - companyLabel.Location.X,
                companyLabel.Location.Y);

            firstSeparator.Location = new Point(Width - firstSeparator.Size.Width - firstSeparator.Location.X,
                firstSeparator.Location.Y);
            tradeLabel.Location = new Point(Width - tradeLabel.Size.Width - tradeLabel.Location.X,
                tradeLabel.Location.Y);
            priceLabel.Location = new Point(Width - priceLabel.Size.Width - priceLabel.Location.X,
                priceLabel.Location.Y);

            priceSelector.Location = new Point(Width - priceSelector.Size.Width - priceSelector.Location.X,
                priceSelector.Location.Y);

            smartOrderLabel.Location = new Point(Width - smartOrderLabel.Size.Width - smartOrderLabel.Location.X,
                smartOrderLabel.Location.Y);
            secondSeparator.Location = new Point(Width - secondSeparator.Size.Width - secondSeparator.Location.X,
                secondSeparator.Location.Y);
            editSmartOrderButton.Location = new Point(Width - editSmartOrderButton.Size.Width - editSmartOrderButton.Location.X,
                editSmartOrderButton.Location.Y);

            smartOrderValueLabel.Location = new Point(Width - smartOrderValueLabel.Size.Width - smartOrderValueLabel.Location.X,
                smartOrderValueLabel.Location.Y);

            okButton.Location = new Point(Width - okButton.Size.Width - okButton.Location.X,
                okButton.Location.Y);
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Resets the action row to its add state, then fills the form in one of three modes chosen
        /// by AlertInfo and Symbol, and finally refreshes the save button.
        /// </summary>
        private void OnLoad(object sender, EventArgs eventArgs)
        {
            addSmartOrderLink.Visible = true;
            editSmartOrderButton.Visible = false;
            smartOrderValueLabel.Visible = false;

            // Edit mode takes the symbol from the first alert symbol and the price from the second
            // equation operand, which is where BtnOkOnClick writes the price after the LastPrice
            // operand.
            if (AlertInfo != null)
            {
                //Edit Mode
                Symbol = AlertInfo.Symbols[0];
                Price = AlertInfo.EquationDescriptionInfo.Operands[1].ToDouble();
                // Looks up the action stored with this alert; if none is found, _smartOrderInfo
                // stays null and saving stays disabled until one is added.
                _smartOrderInfo = SmartOrdersService.Instance.GetSmartOrderByAlertId(AlertInfo.ID);

                symbolTextBox.SetSelectedItem(Symbol);
                FillPriceSelector();
                // A NaN price from the alert falls back to the current last trade price, which is
                // 0 when no snapshot is available.
                if (!double.IsNaN(Price))
                {
                    priceSelector.numPriceSelector.NumValue = (decimal)Price;
                }
                else
                {
                    priceSelector.numPriceSelector.NumValue = (decimal)GetCompanyLastTradePrice();
                }
                addSmartOrderLink.Visible = false;
                editSmartOrderButton.Visible = true;
                smartOrderValueLabel.Visible = true;

                RefreshSmartOrderValueText();
            }
            else if (!string.IsNullOrEmpty(Symbol))
            {
                // A preset symbol skips symbol picking: the price list and value are filled at
                // once, and the action row stays in add mode.
                symbolTextBox.SetSelectedItem(Symbol);
                FillPriceSelector();
                if (!double.IsNaN(Price))
                {
                    priceSelector.numPriceSelector.NumValue = (decimal)Price;
                }
                else
                {
                    priceSelector.numPriceSelector.NumValue = (decimal)GetCompanyLastTradePrice();
                }
            }

            else
            {
                // With no symbol, only the symbol text box is usable; everything below is disabled
                // until txtSymbol_ItemSelected enables it.
                symbolTextBox.Enabled = true;
                companyLabel.MarkAsDisabled = true;
                firstSeparator.Enabled = false;
                tradeLabel.MarkAsDisabled = true;
                priceLabel.MarkAsDisabled = true;
                priceSelector.Enabled = false;
                smartOrderLabel.MarkAsDisabled = true;
               

                secondSeparator.Enabled = false;
                addSmartOrderLink.Enabled = false;
                editSmartOrderButton.Enabled = false;
                smartOrderValueLabel.MarkAsDisabled = true;
            }

            // Needed in every mode, so that saving is disabled or enabled to match whatever state
            // was just loaded.
            RefreshButtonOkText();
        }


        /// <summary>
        /// Clears the price choices first, so an unknown symbol leaves the list empty rather than
        /// keeping the previous company's prices.
        /// </summary>
        private void FillPriceSelector()
        {
            priceSelector.Items.Clear();
            string symbol = Symbol;
            var companyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
            if (companyInfo == null)
            {
                return;
            }

            // Both NaN arguments are passed as they stand; any non-empty result replaces the list.
            List<ExtendedComboBoxItem> availablePrices = PriceSelectorService.GetAvailablePrices(companyInfo.Symbol,
                double.NaN, double.NaN);
            if (availablePrices.Count > 0)
            {
                priceSelector.Items.AddRange(availablePrices.ToArray());
            }
        }

        /// <summary>
        /// Ignored while a save is in progress, so the dialog cannot close before the callbacks
        /// finish.
        /// </summary>
        private void btnCloseWindow_Click(object sender, EventArgs e)
        {
            if (!_readyToReceiveData)
            {
                return;
            }

            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Runs when the user picks a company: it switches the symbol, enables the form, reloads
        /// prices and resets the price to the last trade.
        /// </summary>
        private void txtSymbol_ItemSelected(CompanyRowInfo company)
        {
            // An action was built for the previous symbol, so changing the symbol discards it and
            // puts the row back into add mode. Picking the same symbol again keeps it.
            if (Symbol != company.Symbol)
            {
                _smartOrderInfo = null;
                addSmartOrderLink.Visible = true;
                editSmartOrderButton.Visible = false;
                smartOrderValueLabel.Visible = false;
            }

            // Symbol is assigned before FillPriceSelector and GetCompanyLastTradePrice, since both
            // read it.
            Symbol = company.Symbol;

            companyLabel.MarkAsDisabled = false;
            firstSeparator.Enabled = true;
            tradeLabel.MarkAsDisabled = false;
            priceLabel.MarkAsDisabled = false;
            priceSelector.Enabled = true;
            smartOrderLabel.MarkAsDisabled = false;
            secondSeparator.Enabled = true;
            addSmartOrderLink.Enabled = true;
            editSmartOrderButton.Enabled = true;
            smartOrderValueLabel.MarkAsDisabled = false;

            FillPriceSelector();
            // Setting the value goes through the value-changed handler, which rounds it to the
            // tick size and updates Price.
            priceSelector.numPriceSelector.NumValue = (decimal)GetCompanyLastTradePrice();
            RefreshButtonOkText();
        }

        /// <summary>
        /// Snaps each new price to the market's tick size for that price and adjusts the step to
        /// match. It then stores the result in _lastTickSelected and Price. Nothing happens before
        /// a symbol is chosen or when the company is unknown.
        /// </summary>
        private void NumPriceSelectorOnValueChanged(object sender, EventArgs eventArgs)
        {
            if (string.IsNullOrEmpty(Symbol))
            {
                return;
            }

            CompanyRowInfo companyRowInfo = MarketsInfoService.Instance.GetCompanyInfo(Symbol);
            if (companyRowInfo == null)
            {
                return;
            }

            // The tick size depends on the price itself, so it is looked up for the new value, and
            // the up/down step follows it.
            double tickSize = MarketTickSize.Instance.GetTickSize(companyRowInfo.Market.Abrv,
                (double)priceSelector.numPriceSelector.NumValue);
            priceSelector.numPriceSelector.Step = (decimal)tickSize;

            //Rounding 
            decimal numValue = (decimal)NumberFormatter.Instance.RoundAccordingToTickSize(tickSize,
                (double)priceSelector.numPriceSelector.NumValue);
            // Holds the tick size for the new price, read back from the step assigned two lines
            // above.
            decimal newTickSelected = priceSelector.numPriceSelector.Step;
            // Tick size for the previous value; on the first change _lastTickSelected is 0, so it
            // is the tick size at zero.
            decimal oldTickSize = (decimal)MarketTickSize.Instance.GetTickSize(companyRowInfo.Market.Abrv,
                (double)_lastTickSelected);

            // Handles a step down that crosses a band. If the previous value 10.00 has a tick of
            // 0.05 and stepping down lands on 9.95, where the tick is 0.01, then the difference
            // 0.05 equals the old tick and the value went down. The result becomes 10.00 - 0.01 =
            // 9.99, one new tick below, instead of skipping the finer prices.
            if (oldTickSize != newTickSelected)
            {
                //Tick changed happened, we need to check if we need to re-evalute the last number and see if we fall in the new tick category.
                if (Math.Abs(_lastTickSelected - priceSelector.numPriceSelector.NumValue) == oldTickSize &&
                    priceSelector.numPriceSelector.NumValue < _lastTickSelected)
                {
                    numValue = _lastTickSelected - newTickSelected;
                }
            }

            // Writes the rounded value without re-entering this handler, then records it as the
            // reference for the next change.
            ManualUpdateNumPrice(numValue);
            _lastTickSelected = priceSelector.numPriceSelector.NumValue;
            Price = (double)priceSelector.numPriceSelector.NumValue;
            RefreshButtonOkText();
        }

        /// <summary>
        /// Detaches the handler around the assignment, so the value can be corrected from inside
        /// NumPriceSelectorOnValueChanged without recursing into it.
        /// </summary>
        private void ManualUpdateNumPrice(decimal newValue)
        {
            priceSelector.numPriceSelector.ValueChanged -= NumPriceSelectorOnValueChanged;
            priceSelector.numPriceSelector.NumValue = newValue;
            priceSelector.numPriceSelector.ValueChanged += NumPriceSelectorOnValueChanged;
        }

        /// <summary>
        /// Opens the action editor on the current action. Only an OK result replaces
        /// _smartOrderInfo; a cancel leaves the existing action and labels as they were.
        /// </summary>
        private void btnEditSmartOrder_Clicked(object sender, EventArgs e)
        {
            PaperTradingSmartOrderWithAlertAddEditSmartOrderDialog dialog =
                new PaperTradingSmartOrderWithAlertAddEditSmartOrderDialog(Symbol);
            dialog.SmartOrderInfo = _smartOrderInfo;

            if (dialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            _smartOrderInfo = dialog.SmartOrderInfo;
            RefreshSmartOrderValueText();

            RefreshButtonOkText();
        }

        /// <summary>
        /// Same subdialog with no action passed in, so a new action is built. On OK, the row
        /// switches from the add link to the value label and edit button.
        /// </summary>
        private void lblAddSmartOrder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            PaperTradingSmartOrderWithAlertAddEditSmartOrderDialog dialog =
                new PaperTradingSmartOrderWithAlertAddEditSmartOrderDialog(Symbol);
            if (dialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }


            _smartOrderInfo = dialog.SmartOrderInfo;

            addSmartOrderLink.Visible = false;
            editSmartOrderButton.Visible = true;
            smartOrderValueLabel.Visible = true;
            RefreshSmartOrderValueText();

            RefreshButtonOkText();
        }

        /// <summary>
        /// Renders the current action as equation text through SmartOrdersService.
        /// </summary>
        private void RefreshSmartOrderValueText()
        {
            smartOrderValueLabel.Text = SmartOrdersService.GetSmartOrderEquation(_smartOrderInfo);
        }

        /// <summary>
        /// Resets the save button to neutral colors each time, then enables it only when a symbol,
        /// a price that is neither NaN nor zero, and an action are all present. The caption and
        /// colors then follow the action's side.
        /// </summary>
        private void RefreshButtonOkText()
        {
            okButton.Button_ForeColor_Idle = Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_ForeColor;
            okButton.Button_ForeColor_Hover = Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_ForeColor;
            okButton.Button_BackColor_Idle = Main.CurrentTheme.Button_BackColor1;
            okButton.Button_BackColor_Hover = Color.Empty;
            okButton.Button_BorderColor_Idle = Main.CurrentTheme.Button_BorderColor;
            okButton.Button_BorderColor_Hover = Main.CurrentTheme.Button_BorderColor_MouseHover;
            okButton.Button_Pressed_BackColor = Color.Empty;

            // A zero price also blocks saving, which covers the case where no last-trade snapshot
            // was found.
            if (string.IsNullOrEmpty(Symbol) ||
                double.IsNaN(Price) || Price == 0 ||
                _smartOrderInfo == null)
            {
                okButton.Text = "Save".ArabizingFormText(12);
                okButton.Enabled = false;
            }
            else
            {
                // The caption names the translated order side. A buy side gets the buy color set,
                // and every other side gets the sell colors.
                okButton.Text = string.Format("Save To Smart Orders ({0})".ArabizingFormText(11),
                    SmartOrdersService.TranslateSmartOrderSide(_smartOrderInfo.OrderSide));
                okButton.Enabled = true;
                if (_smartOrderInfo.OrderSide == SmartOrderSide.SoSideBuy)
                {
                    okButton.Button_BackColor_Idle = Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_Buy_BackColor;
                    okButton.Button_BackColor_Hover =
                        Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_Buy_HoverBackColor;
                    okButton.Button_BorderColor_Idle =
                        Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_Buy_BorderColor;
                    okButton.Button_BorderColor_Hover =
                        Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_Buy_HoverBorderColor;
                    okButton.Button_Pressed_BackColor =
                        Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_Buy_HoverBackColor;
                }
                else
                {
                    okButton.Button_BackColor_Idle =
                        Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_Sell_BackColor;
                    okButton.Button_BackColor_Hover =
                        Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_Sell_HoverBackColor;
                    okButton.Button_BorderColor_Idle =
                        Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_Sell_BorderColor;
                    okButton.Button_BorderColor_Hover =
                        Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_Sell_HoverBorderColor;
                    okButton.Button_Pressed_BackColor =
                        Main.CurrentTheme.PaperTradingBuyAndSell_SendButton_Sell_HoverBackColor;
                }
            }

            // Forces a repaint, because only style properties changed.
            okButton.Refresh();
        }

        /// <summary>
        /// Checks permissions, then connectivity, then builds or updates the alert and sends it.
        /// The smart order is sent later, from the save callbacks, so that a new alert's ID can be
        /// attached to it first.
        /// </summary>
        private void BtnOkOnClick(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason unAuthorizedFeatureReason = default(UnAuthorizedFeatureReason);

            // Editing requires the EditAlerts and SmartOrdersFeature permissions. Creating
            // requires AddNewAlert and NewSmartOrder, checked against the trader's authorized
            // market. The first check that fails shows its message and stops.
            bool updateMode = AlertInfo != null;
            if (updateMode)
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.EditAlerts,
                    out unAuthorizedFeatureReason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.EditAlerts, this,
                        unAuthorizedFeatureReason);
                    return;
                }

                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.SmartOrdersFeature, out unAuthorizedFeatureReason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.SmartOrdersFeature, this, unAuthorizedFeatureReason);
                    return;
                }
            }
            else
            {
                if (!AuthorizationService.Instance.IsAuthorized(
                    FeatureType.AddNewAlert,
                    BrokersController.TraderAuthorizedMarketAbrv, out unAuthorizedFeatureReason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AddNewAlert, this,
                        unAuthorizedFeatureReason, BrokersController.TraderAuthorizedMarketAbrv);
                    return;
                }

                if (
                    !AuthorizationService.Instance.IsAuthorized(FeatureType.NewSmartOrder,
                        BrokersController.TraderAuthorizedMarketAbrv,
                        out unAuthorizedFeatureReason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.NewSmartOrder, this,
                        unAuthorizedFeatureReason,
                        BrokersController.TraderAuthorizedMarketAbrv);
                    return;
                }
            }

            // Stops before any request is sent, so the form stays editable.
            if (!
                ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams("Add action".ArabizingFormText(0),
                    "", "No Internet connection".ArabizingFormText(52)), this, false);

                return;
            }
            clsAlertInfo alert;
            if (!updateMode)
            {
                // A new alert gets fixed defaults: ORDER type, creation at the server date, the
                // single chosen symbol and the company's market, plus the in-application alert
                // method.
                alert = new clsAlertInfo();
                alert.ID = "NZ";
                alert.AlertType = AlertType.ORDER;
                alert.CreatedAt = AuthorizationSessionService.Instance.CurrentServerDate.Date;
                alert.Symbols = new string[] { Symbol };
                // If the company cannot be resolved, the save stops silently, before the loading
                // state, so the form stays usable.
                CompanyRowInfo companyRowInfo = MarketsInfoService.Instance.GetCompanyInfo(alert.Symbols[0]);
                if (companyRowInfo == null)
                {
                    return;
                }

                alert.Market = companyRowInfo.Market.Abrv;
                alert.ReactivateOption = "1";
                alert.Interval = "60";

                alert.AlertMethods = new clsAlertMethods();
                alert.AlertMethods.Application_Method = new clsAlertMethodParam_APP();
            }
            else
            {
                // Edit mode reuses the caller's object, so the caller's AlertInfo reflects the new
                // equation and expiry even if the update later fails.
                alert = AlertInfo;
            }

            // Both modes expire 30 days after the current server date, counted from midnight.
            alert.ExpiryTime = AuthorizationSessionService.Instance.CurrentServerDate.Date.AddDays(30);
            // The equation is always rebuilt from scratch: operand 0 is LastPrice and operand 1 is
            // the target price, which OnLoad reads back as Operands[1].
            alert.EquationDescriptionInfo = new clsEquationDescriptionInfo();
            alert.EquationDescriptionInfo.Operands.Clear();
            alert.EquationDescriptionInfo.Operands.Add("LastPrice");
            // Picks the comparison from where the market is now. With a last trade of 10.5 and a
            // target of 10.0, the alert waits for LastPrice LOWER. With a last trade of 9.8, or
            // with no snapshot (0), it uses EQUAL.
            alert.EquationDescriptionInfo.Operation = GetCompanyLastTradePrice() > Price ? "LOWER" : "EQUAL";
            alert.EquationDescriptionInfo.Operands.Add(ConversionUtils.ToString(Price));

            // Blocks closing and further edits until a callback calls ExitLoadingState or closes
            // the form.
            EnterLoadingState();

            // New alerts go through SaveAlert, whose callback receives the new alert ID as a
            // string; updates report only success or failure.
            if (!updateMode)
            {
                AlertsService.Instance.SaveAlert(alert, AfterSaveAlert);
            }
            else
            {
                AlertsService.Instance.UpdateAlertWithoutRefreshingSmartOrders(alert, AfterUpdateAlert);
            }
        }

        /// <summary>
        /// Update path: on success, the existing action is updated through the same final handler
        /// used after adding.
        /// </summary>
        private void AfterUpdateAlert(LoaderResponse<bool> response)
        {
            // Only DialogResult is set here, with no explicit Close, and the loading state stays
            // in place.
            if (response.IsSessionExpired)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }

            if (!response.IsSuccess)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams("Edit action".ArabizingFormText(0),
                        "",
                        "Ooops! The action could not be edited. Please try again.".ArabizingFormText(15)),
                    this, false);
                ExitLoadingState();
                return;
            }

            // _smartOrderInfo is non-null here, because the save button is enabled only when an
            // action exists.
            SmartOrdersService.Instance.UpdateSmartOrder(_smartOrderInfo, HandleAddUpdateSmartOrder);
        }

        /// <summary>
        /// Save path: links the action to the newly created alert ID, then adds it or updates it.
        /// </summary>
        private void AfterSaveAlert(LoaderResponse<string> response)
        {
            if (response.IsSessionExpired)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }

            if (!response.IsSuccess)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams("Add action".ArabizingFormText(0),
                        "",
                        "Ooops! The action could not be added. Please try again.".ArabizingFormText(15)),
                    this, false);
                ExitLoadingState();
                return;
            }

            // The returned alert ID becomes the action's AlertId, which is how
            // GetSmartOrderByAlertId finds it later in edit mode.
            _smartOrderInfo.AlertId = response.Data;
            // Adds the action when no order is stored under that alert ID yet, and otherwise
            // updates the stored one.
            if (SmartOrdersService.Instance.GetSmartOrderByAlertId(_smartOrderInfo.AlertId) == null)
            {
                SmartOrdersService.Instance.AddSmartOrder(_smartOrderInfo, HandleAddUpdateSmartOrder);
            }
            else
            {
                SmartOrdersService.Instance.UpdateSmartOrder(_smartOrderInfo, HandleAddUpdateSmartOrder);
            }
        }

        /// <summary>
        /// Final step for both paths: success closes with OK, an expired session closes with
        /// Cancel, and any other failure shows an error and unlocks the form for another try.
        /// </summary>
        private void HandleAddUpdateSmartOrder(LoaderResponse<bool> response)
        {
            // The callback may arrive after the form was closed or disposed, so it does nothing in
            // that case.
            if (!IsHandleCreated || IsDisposed)
            {
                return;
            }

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

            MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams("Add action".ArabizingFormText(0),
                    "",
                    "Ooops! The action could not be added. Please try again.".ArabizingFormText(16)),
                this, false);
            ExitLoadingState();
        }

        /// <summary>
        /// Disabling these controls and clearing _readyToReceiveData keeps the price, the action
        /// and the close button fixed while requests are pending.
        /// </summary>
        private void EnterLoadingState()
        {
            _readyToReceiveData = false;
            editSmartOrderButton.Enabled = false;
            okButton.Enabled = false;
            priceSelector.Enabled = false;
        }

        /// <summary>
        /// Re-enables saving without rechecking its conditions; they held when save was pressed,
        /// and the loading state blocked any changes since.
        /// </summary>
        private void ExitLoadingState()
        {
            _readyToReceiveData = true;
            okButton.Enabled = true;
            editSmartOrderButton.Enabled = true;
            priceSelector.Enabled = true;
        }
        #endregion

        #region Helper Functions

        /// <summary>
        /// Reads LASTPRICE from the company's quote snapshot for the current Symbol, returning 0
        /// when there is no snapshot or no such field.
        /// </summary>
        private double GetCompanyLastTradePrice()
        {
            ConcurrentDictionary<string, FieldInfo> snapshotData = QuotesTopicService.Instance.GetCompanySnapshot(Symbol);
            double todayPrice = 0;

            if (snapshotData != null && snapshotData.ContainsKey("LASTPRICE"))
            {
                todayPrice = snapshotData["LASTPRICE"].DoubleValue;
            }
            return todayPrice;
        }

        #endregion



        #region Form Dragging
        /// <summary>
        /// Stores the cursor's offset from the form corner. With the form at Left 100 and the
        /// cursor at 130, the offset is 30.
        /// </summary>
        private void pnlTitle_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                _mouseDown = true;

                _xMouseDown = Cursor.Position.X - Left;
                _yMouseDown = Cursor.Position.Y - Top;
            }
        }

        private void pnlTitle_MouseUp(object sender, MouseEventArgs e)
        {
            _mouseDown = false;
        }

        /// <summary>
        /// Keeps that offset while the left button is held: a cursor at 180 moves the form to Left
        /// 150.
        /// </summary>
        private void pnlTitle_MouseMove(object sender, MouseEventArgs e)
        {
            if (_mouseDown)
            {
                Top = Cursor.Position.Y - _yMouseDown;
                Left = Cursor.Position.X - _xMouseDown;
            }
        }
        #endregion

        /// <summary>
        /// Disposes the container created in InitializeComponent along with the form.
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
        /// Sets the 355 by 600 size that InitDesign reads through Width; the height is later
        /// replaced by the one computed from the save button.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
            Size = new Size(355, 600);
            ShowInTaskbar = false;
        }
    }
}
