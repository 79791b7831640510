/*
 * Lets the user create a price alert paired with a smart order for one company, or change the
 * price and smart order of an existing alert, inside a borderless dialog drawn entirely in code.
 * The caller assigns AlertInfo (edit mode) or Symbol and optionally Price (prefill) before showing
 * it. OnLoad copies that state into the controls. The symbol box and the price selector keep
 * Symbol, Price and the OK button in step, and the add/edit buttons open a sub-dialog that
 * supplies currentSmartOrderInfo. OK first checks authorization and connectivity, then saves or
 * updates the alert asynchronously; the alert callback adds or updates the smart order, whose
 * callback finally closes the dialog.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.Market;
using static FenvoVo.ComboDropDown;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.CustomFlatButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.Market;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.SmartOrder;
using TickerChartLive.Views.Controls.Trading.Common;
using ObtaRia;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Dialogs.Trading.Nordevio
{
    /// <summary>
    /// The dialog of add smart order with alert or edit alert for Nordevio broker
    /// </summary>
    public class NordevioSmartOrderWithAlertDialog : Form
    {
        /// <summary>
        /// True only between a left-button press and the following release on the title label;
        /// while true, mouse moves on the title drag the form, which has no system title bar.
        /// </summary>
        private bool mouseDown;
        /// <summary>
        /// Distance from the form's left edge to the cursor at the moment of the press, kept so the
        /// grab point stays under the cursor while dragging.
        /// </summary>
        private int mouseOffsetX;
        private int mouseOffsetY;
        /// <summary>
        /// Non-null means edit mode. It decides the OnLoad branch, which authorization checks run,
        /// and whether OK saves a new alert or updates this one.
        /// </summary>
        private clsAlertInfo _alertInfo = null;
        /// <summary>
        /// Smart order that will be sent with the alert. It is filled by the add/edit sub-dialog
        /// or, in edit mode, looked up by alert id. While it is null the OK button stays disabled,
        /// and it is reset when a different symbol is chosen.
        /// </summary>
        private clsSmartOrderInfo currentSmartOrderInfo;
        private string _symbol = null;
        /// <summary>
        /// NaN means no price chosen yet; OnLoad then falls back to the last trade price. NaN or 0
        /// keeps OK disabled.
        /// </summary>
        private double _price = double.NaN;
        /// <summary>
        /// Selector value left by the previous price change, starting at 0. The next change
        /// compares against it to detect a step across a tick-size boundary.
        /// </summary>
        private decimal lastNumPriceSelectorPrice;
        /// <summary>
        /// False while a save request is in flight; the close button ignores clicks until a
        /// callback calls ExitLoadingState.
        /// </summary>
        private bool isNormal = true;

        #region Form Events

        /// <summary>
        /// Only the left button starts a drag. Example: cursor X 500 with form Left 420 stores an
        /// offset of 80, so moving the cursor to 600 sets Left to 520.
        /// </summary>
        private void lblTitle_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                mouseDown = true;
                this.mouseOffsetX = Cursor.Position.X - this.Left;
                this.mouseOffsetY = Cursor.Position.Y - this.Top;
            }
        }

        private void lblTitle_MouseUp(object sender, MouseEventArgs e)
        {
            mouseDown = false;
        }

        /// <summary>
        /// Repositions the form on every move while the button is held, subtracting the stored
        /// offsets so the form follows the cursor rigidly.
        /// </summary>
        private void lblTitle_MouseMove(object sender, MouseEventArgs e)
        {
            if (mouseDown)
            {
                this.Top = Cursor.Position.Y - mouseOffsetY;
                this.Left = Cursor.Position.X - mouseOffsetX;
            }
        }

        #endregion

        /// <summary>
        /// Get or sets the alert info
        /// </summary>
        public clsAlertInfo AlertInfo
        {
            get
            {
                return _alertInfo;
            }
            // Must be assigned before the form loads. OnLoad reads the first symbol and the second
            // equation operand from it, and BtnOkOnClick updates this same object in place.
            set
            {
                _alertInfo = value;
            }
        }

        /// <summary>
        /// Gets or sets the symbol of the current company
        /// </summary>
        public string Symbol
        {
            get
            {
                return _symbol;
            }
            // Also written by txtSymbol_ItemSelected. FillPriceSelector, the price handler and
            // GetCompanyLastTradePrice all read the company from here, so it has to be set before
            // they run.
            set
            {
                _symbol = value;
            }
        }

        /// <summary>
        /// Gets or sets the price filled by the user
        /// </summary>
        public double Price
        {
            get
            {
                return _price;
            }
            // Written by the price selector handler after tick rounding. BtnOkOnClick stores it as
            // the alert's second operand and compares it with the last trade price.
            set
            {
                _price = value;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public NordevioSmartOrderWithAlertDialog()
        {
            // Order matters here. InitializeComponent sets the 355 by 600 size that InitDesign
            // uses to compute every width and position. UpdateLayout then mirrors those computed
            // positions, and the Load handler is attached last so OnLoad runs only when the dialog
            // is shown.
            InitializeComponent();
            InitDesign();
            ControlBox = false;
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            SetControlsDirection();
            SetControlsText();
            UpdateLayout();
            Load += OnLoad;
        }

        #region Form Controls

        /// <summary>
        /// Label that displays the title of the form
        /// </summary>
        internal CustomLabel lblTitle;

        /// <summary>
        /// Button that closes this window
        /// </summary>
        internal InnerButton btnCloseWindow;

        /// <summary>
        /// Label that displays "Company Symbol:"
        /// </summary>
        internal CustomLabel lblCompanyCode;

        /// <summary>
        /// Selects the company symbol
        /// </summary>
        internal CustomAutoCompleteTextBoxControl txtSymbol;

        /// <summary>
        /// Label that displays "Price:"
        /// </summary>
        internal CustomLabel lblPrice;

        /// <summary>
        /// Horizontal Separator
        /// </summary>
        internal CustomHorizentalSeparator horzSeparator;

        /// <summary>
        /// Label that displays "Select a Price Type:"
        /// </summary>
        internal CustomLabel lblSelectPriceType;

        /// <summary>
        /// Label that displays "=" before the price text box
        /// </summary>
        internal CustomLabel lblEqual;

        /// <summary>
        /// Custom numeric price selector
        /// </summary>
        internal CustomPriceSelectorControl cmbTradeLot;

        /// <summary>
        /// Label that displays "Timeframe:"
        /// </summary>
        internal CustomLabel lblTimeframe;

        /// <summary>
        /// Horizontal Separator
        /// </summary>
        internal CustomHorizentalSeparator horzSeparator1;

        /// <summary>
        /// Label that displays the equation of the current smart order
        /// </summary>
        internal CustomLabel lblAlertName;

        /// <summary>
        /// Button that edits the current smart order
        /// </summary>
        internal CustomButton btnEditSmartOrder;

        /// <summary>
        /// Link that adds a new smart order
        /// </summary>
        internal CustomLinkLabel lblAddSmartOrder;

        /// <summary>
        /// Button that saves the alert and the smart order
        /// </summary>
        internal CustomFlatButton cmbOk;

        private IContainer components;

        #endregion

        #region Initialize Components

        /// <summary>
        /// Creates the controls, wires their events, and places each one relative to the control
        /// above it. The form height is then taken from the OK button's bottom, so inserting a
        /// control means shifting everything after it.
        /// </summary>
        private void InitDesign()
        {
            #region Design TitlePanel
            lblTitle = new CustomLabel();
            lblTitle.MouseDown += lblTitle_MouseDown;
            lblTitle.MouseUp += lblTitle_MouseUp;
            lblTitle.MouseMove += lblTitle_MouseMove;
            btnCloseWindow = new InnerButton();
            #endregion

            #region Design Others
            lblCompanyCode = new CustomLabel();
            // Indexes are excluded from the suggestions. The box starts disabled and is enabled
            // only in OnLoad when no symbol or alert was supplied.
            txtSymbol = new CustomAutoCompleteTextBoxControl(ExcludedCompanies.ExcludeIndexes);
            txtSymbol.ItemSelected += txtSymbol_ItemSelected;
            lblPrice = new CustomLabel();
            horzSeparator = new CustomHorizentalSeparator();
            lblSelectPriceType = new CustomLabel();
            lblEqual = new CustomLabel();
            cmbTradeLot = new CustomPriceSelectorControl(null);
            // The inner numeric selector's ValueChanged drives tick rounding, updates Price and
            // refreshes the OK button.
            cmbTradeLot.numPriceSelector.ValueChanged += NumPriceSelectorOnValueChanged;
            lblTimeframe = new CustomLabel();
            horzSeparator1 = new CustomHorizentalSeparator();
            lblAlertName = new CustomLabel();
            btnEditSmartOrder = new CustomButton();
            btnEditSmartOrder.Click += btnEditSmartOrder_Clicked;
            lblAddSmartOrder = new CustomLinkLabel();
            lblAddSmartOrder.LinkClicked += lblAddSmartOrder_LinkClicked;
            cmbOk = new CustomFlatButton();
            cmbOk.Click += BtnOkOnClick;
            #endregion

            #region Init TitlePanel
            lblTitle.Location = new System.Drawing.Point(0, 0);
            // The title spans the full width at a height of 65. Because the form has no control
            // box, this label is the only drag handle.
            lblTitle.Size = new System.Drawing.Size(Width, 65);
            lblTitle.BackColor = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_Form_BackColor;
            lblTitle.LabelForeColor = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_CompanyInfo_FontColor;
            lblTitle.SetFont(ObtaRia.Main.CurrentTheme.Header2BoldFont.NonResizableFont);
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;

            // With the width of 355, X is 305, and a 40-wide button leaves a 10-pixel right
            // margin.
            btnCloseWindow.Location = new System.Drawing.Point(Width - 50, 10);
            btnCloseWindow.Size = new System.Drawing.Size(40, 40);
            btnCloseWindow.Click += btnCloseWindow_Click;
            // The idle image is the close icon at half opacity; hover and active use the full
            // icon.
            btnCloseWindow.InactiveImage = DrawingUtils.CreateAlphaImage(ObtaRia.Main.CurrentTheme.Nordevio_Close, 0.5f);
            btnCloseWindow.ActiveImage = ObtaRia.Main.CurrentTheme.Nordevio_Close;
            btnCloseWindow.HighlightedImage = ObtaRia.Main.CurrentTheme.Nordevio_Close;
            btnCloseWindow.BackColor = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_Form_BackColor;
            #endregion

            #region Init Others
            lblCompanyCode.BackColor = System.Drawing.Color.Transparent;
            lblCompanyCode.Location = new System.Drawing.Point(18, 85);
            lblCompanyCode.Size = new System.Drawing.Size(62, 18);
            lblCompanyCode.NonResizableFont = true;
            lblCompanyCode.TabStop = false;

            // Sits 5 pixels right of the label and 5 pixels higher to line up text baselines,
            // stretching to 10 pixels from the right edge.
            txtSymbol.Location = new System.Drawing.Point(lblCompanyCode.Right + 5, lblCompanyCode.Top - 5);
            txtSymbol.Size = new System.Drawing.Size(this.Width - txtSymbol.Left - 10, 28);
            txtSymbol.TabIndex = 0;
            txtSymbol.Enabled = false;
            txtSymbol.DefaultText = TcTextTranslation.ArabizingFormText("CompanyCode", 46);

            lblPrice.BackColor = System.Drawing.Color.Transparent;
            // Each row below is positioned from the previous control's Bottom, so later rows move
            // automatically if an upper control's height changes.
            lblPrice.Location = new System.Drawing.Point(18, lblCompanyCode.Bottom + 30);
            lblPrice.Size = new System.Drawing.Size(this.Width - 28, 24);
            lblPrice.NonResizableFont = true;
            lblPrice.TabStop = false;
            lblPrice.SetFont(ObtaRia.Main.CurrentTheme.NormalBoldFont.NonResizableFont);

            horzSeparator.Location = new System.Drawing.Point(18, lblPrice.Bottom + 3);
            horzSeparator.Size = new System.Drawing.Size(this.Width - 28, 1);

            lblSelectPriceType.BackColor = System.Drawing.Color.Transparent;
            lblSelectPriceType.Location = new System.Drawing.Point(28, horzSeparator.Bottom + 20);
            lblSelectPriceType.NonResizableFont = true;
            lblSelectPriceType.SetFont(ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont);
            lblSelectPriceType.TextAlign = ContentAlignment.MiddleLeft;
            lblSelectPriceType.Size = new System.Drawing.Size(this.Width - 38, 18);

            lblEqual.BackColor = System.Drawing.Color.Transparent;
            lblEqual.Location = new System.Drawing.Point(lblSelectPriceType.Left, lblSelectPriceType.Bottom + 20);
            lblEqual.NonResizableFont = true;
            lblEqual.SetFont(ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont);
            lblEqual.TextAlign = ContentAlignment.MiddleLeft;
            lblEqual.Size = new System.Drawing.Size(40, 18);

            cmbTradeLot.BackColor = System.Drawing.Color.Transparent;
            cmbTradeLot.RightToLeft = (GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No);
            cmbTradeLot.Location = new System.Drawing.Point(lblEqual.Right + 10, lblEqual.Top - 6);
            cmbTradeLot.Size = new Size(this.Width - cmbTradeLot.Left - 11, 30);
            // Setting every bit of the 96-bit integer part with scale 0 gives the largest decimal
            // value, so the selector has no practical upper bound.
            cmbTradeLot.numPriceSelector.MaxValue = new decimal(-1, -1, -1, false, 0);
            cmbTradeLot.numPriceSelector.MinValue = 0;
            // This 0.01 step is only the initial value; the price handler replaces it with the
            // market tick size on the first change once a symbol is known.
            cmbTradeLot.numPriceSelector.Step = 0.01m;
            cmbTradeLot.Font = ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont;
            cmbTradeLot.numPriceSelector.DecimalPlaces = 2;

            lblTimeframe.BackColor = System.Drawing.Color.Transparent;
            lblTimeframe.Location = new System.Drawing.Point(18, cmbTradeLot.Bottom + 40);
            lblTimeframe.Size = new System.Drawing.Size(this.Width - 28, 24);
            lblTimeframe.NonResizableFont = true;
            lblTimeframe.TabStop = false;
            lblTimeframe.SetFont(ObtaRia.Main.CurrentTheme.NormalBoldFont.NonResizableFont);

            horzSeparator1.Location = new System.Drawing.Point(18, lblTimeframe.Bottom + 3);
            horzSeparator1.Size = new System.Drawing.Size(this.Width - 28, 1);

            lblAddSmartOrder.BackColor = System.Drawing.Color.Transparent;
            lblAddSmartOrder.LinkBehavior = LinkBehavior.NeverUnderline;
            lblAddSmartOrder.Size = new System.Drawing.Size(this.Width, 24);
            lblAddSmartOrder.Location = new System.Drawing.Point(0, horzSeparator1.Bottom + 20);
            lblAddSmartOrder.TabStop = true;
            lblAddSmartOrder.TextAlign = ContentAlignment.MiddleCenter;
            lblAddSmartOrder.FontMapper = ObtaRia.Main.CurrentTheme.NormalBoldFont;
            lblAddSmartOrder.NonResizableFont = true;

            btnEditSmartOrder.Size = new System.Drawing.Size(60, 23);
            // Right-aligned on the row under the timeframe separator. It stays hidden until a
            // smart order exists, sharing the row with the add link that it replaces.
            btnEditSmartOrder.Location = new System.Drawing.Point(this.Width - btnEditSmartOrder.Width - 11, horzSeparator1.Bottom + 15);
            btnEditSmartOrder.NonResizableFont = true;
            btnEditSmartOrder.Visible = false;

            lblAlertName.BackColor = System.Drawing.Color.Transparent;
            lblAlertName.Location = new System.Drawing.Point(lblEqual.Left, btnEditSmartOrder.Top + 2);
            lblAlertName.NonResizableFont = true;
            lblAlertName.SetFont(ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont);
            lblAlertName.TextAlign = ContentAlignment.MiddleLeft;
            // Width ends 5 pixels before the edit button so the equation text never runs under it.
            lblAlertName.Size = new System.Drawing.Size(btnEditSmartOrder.Left - lblAlertName.Left - 5, 18);
            lblAlertName.Visible = false;

            cmbOk.Location = new System.Drawing.Point(6, lblAlertName.Bottom + 40);
            cmbOk.Size = new System.Drawing.Size(this.Width - 10, 40);
            cmbOk.TabIndex = 4;
            cmbOk.NonResizableFont = true;
            cmbOk.ButtonFont = ObtaRia.Main.CurrentTheme.NormalBoldFont;
            cmbOk.NonResizableFont = true;
            cmbOk.Button_ForeColor_Idle = ObtaRia.Main.CurrentTheme.NordevioBuyAndSell_SendButton_ForeColor;
            cmbOk.Button_ForeColor_Hover = ObtaRia.Main.CurrentTheme.NordevioBuyAndSell_SendButton_ForeColor;
            #endregion

            //Init Form
            Height = cmbOk.Bottom + 6;
            BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;
            // In WinForms the earliest added control sits on top of the z-order, so adding the
            // close button before the full-width title keeps it clickable above the label.
            Controls.Add(btnCloseWindow);
            Controls.Add(lblTitle);

            Controls.Add(lblCompanyCode);
            Controls.Add(txtSymbol);
            Controls.Add(lblPrice);
            Controls.Add(horzSeparator);
            Controls.Add(lblSelectPriceType);
            Controls.Add(lblEqual);
            Controls.Add(cmbTradeLot);
            Controls.Add(lblTimeframe);
            Controls.Add(horzSeparator1);
            Controls.Add(lblAddSmartOrder);
            Controls.Add(btnEditSmartOrder);
            Controls.Add(lblAlertName);
            Controls.Add(cmbOk);
        }

        /// <summary>
        /// Sets the RTL if the lang is arabic.
        /// </summary>
        private void SetControlsDirection()
        {
            #region RTL
            if (GlobalFlags.IsArabic)
            {
                // Mirrors the form and the symbol box. The explicit control positions are mirrored
                // separately in UpdateLayout.
                RightToLeft = RightToLeft.Yes;
                //Form Controls
                txtSymbol.RightToLeft = RightToLeft.Yes;
            }
            #endregion
        }

        /// <summary>
        /// Sets the language translations for the controls and inner controls.
        /// </summary>
        private void SetControlsText()
        {
            //Shared Controls
            lblTitle.Text = (TcTextTranslation.ArabizingFormText("AddSmartOrder&Alert", 0));
            lblCompanyCode.Text = (TcTextTranslation.ArabizingFormText("CompanyCode", 1));
            lblPrice.Text = (TcTextTranslation.ArabizingFormText("Price", 2));
            lblSelectPriceType.Text = (TcTextTranslation.ArabizingFormText("SelectPriceType:", 7));
            lblEqual.Text = (TcTextTranslation.ArabizingFormText("Equal", 4));
            lblTimeframe.Text = (TcTextTranslation.ArabizingFormText("Timeframe", 3));
            lblAddSmartOrder.Text = (TcTextTranslation.ArabizingFormText("AddSmartOrder", 8));
            btnEditSmartOrder.Text = (TcTextTranslation.ArabizingFormText("Edit", 5));
        }

        /// <summary>
        /// Updates the layout entirely.
        /// </summary>
        private void UpdateLayout()
        {
            #region RTL
            // Each position is mirrored as Width minus control width minus old X. Example: the
            // close button at X 305 and 40 wide becomes 355 - 40 - 305 = 10. The title and the add
            // link span the full width at X 0, so they need no mirroring.
            if (!GlobalFlags.IsArabic)
                return;

            btnCloseWindow.Location = new System.Drawing.Point(this.Width - btnCloseWindow.Size.Width - btnCloseWindow.Location.X, btnCloseWindow.Location.Y);
            lblCompanyCode.Location = new System.Drawing.Point(this.Width - lblCompanyCode.Size.Width - lblCompanyCode.Location.X, lblCompanyCode.Location.Y);
            txtSymbol.Location = new System.Drawing.Point(this.Width - txtSymbol.Size.Width - txtSymbol.Location.X, txtSymbol.Location.Y);
            lblPrice.Location = new System.Drawing.Point(this.Width - lblPrice.Size.Width - lblPrice.Location.X, lblPrice.Location.Y);
            horzSeparator.Location = new System.Drawing.Point(this.Width - horzSeparator.Size.Width - horzSeparator.Location.X, horzSeparator.Location.Y);
            lblSelectPriceType.Location = new System.Drawing.Point(this.Width - lblSelectPriceType.Size.Width - lblSelectPriceType.Location.X, lblSelectPriceType.Location.Y);
            lblEqual.Location = new System.Drawing.Point(this.Width - lblEqual.Size.Width - lblEqual.Location.X, lblEqual.Location.Y);
            cmbTradeLot.Location = new System.Drawing.Point(this.Width - cmbTradeLot.Size.Width - cmbTradeLot.Location.X, cmbTradeLot.Location.Y);
            lblTimeframe.Location = new System.Drawing.Point(this.Width - lblTimeframe.Size.Width - lblTimeframe.Location.X, lblTimeframe.Location.Y);
            horzSeparator1.Location = new System.Drawing.Point(this.Width - horzSeparator1.Size.Width - horzSeparator1.Location.X, horzSeparator1.Location.Y);
            btnEditSmartOrder.Location = new System.Drawing.Point(this.Width - btnEditSmartOrder.Size.Width - btnEditSmartOrder.Location.X, btnEditSmartOrder.Location.Y);
            lblAlertName.Location = new System.Drawing.Point(this.Width - lblAlertName.Size.Width - lblAlertName.Location.X, lblAlertName.Location.Y);
            cmbOk.Location = new System.Drawing.Point(this.Width - cmbOk.Size.Width - cmbOk.Location.X, cmbOk.Location.Y);
            #endregion
        }

        #endregion

        #region Init

        /// <summary>
        /// Called when the form loaded in.
        /// </summary>
        private void OnLoad(object sender, EventArgs eventArgs)
        {
            // Starts from the add-mode visibility and then branches on edit mode, prefilled
            // symbol, or nothing supplied.
            lblAddSmartOrder.Visible = true;
            btnEditSmartOrder.Visible = false;
            lblAlertName.Visible = false;

            if (AlertInfo != null)
            {
                // Edit mode takes the first symbol, and the price from operand index 1, which is
                // where BtnOkOnClick writes it after the leading "0". The linked smart order is
                // fetched by the alert's ID.
                _symbol = AlertInfo.Symbols[0];
                _price = ConversionUtils.ToDouble(AlertInfo.EquationDescriptionInfo.Operands[1]);
                currentSmartOrderInfo = SmartOrdersService.Instance.GetSmartOrderByAlertId(AlertInfo.ID);

                txtSymbol.SetSelectedItem(_symbol);
                FillPriceSelector();
                // Writing NumValue raises the selector's ValueChanged, so the handler rounds the
                // value, sets Price and lastNumPriceSelectorPrice, and refreshes OK.
                if (!double.IsNaN(_price))
                    cmbTradeLot.numPriceSelector.NumValue = (decimal)_price;
                else
                    cmbTradeLot.numPriceSelector.NumValue = (decimal)GetCompanyLastTradePrice();

                // An existing alert already has a smart order slot, so the equation and edit
                // button replace the add link.
                lblAddSmartOrder.Visible = false;
                btnEditSmartOrder.Visible = true;
                lblAlertName.Visible = true;
                RefreshSmartOrderValueText();
            }
            else if (!string.IsNullOrEmpty(Symbol))
            {
                // Prefill mode has no smart order yet, so the add link stays. The price comes from
                // the caller, or from the last trade when Price was left NaN.
                txtSymbol.SetSelectedItem(_symbol);
                FillPriceSelector();
                if (!double.IsNaN(_price))
                    cmbTradeLot.numPriceSelector.NumValue = (decimal)_price;
                else
                    cmbTradeLot.numPriceSelector.NumValue = (decimal)GetCompanyLastTradePrice();
            }
            else
            {
                // With no symbol, only the symbol box is usable and everything else is greyed out
                // until txtSymbol_ItemSelected re-enables it.
                txtSymbol.Enabled = true;
                lblPrice.MarkAsDisabled = true;
                horzSeparator.Enabled = false;
                lblSelectPriceType.MarkAsDisabled = true;
                lblEqual.MarkAsDisabled = true;
                cmbTradeLot.Enabled = false;
                lblTimeframe.MarkAsDisabled = true;
                horzSeparator1.Enabled = false;
                lblAddSmartOrder.Enabled = false;
                btnEditSmartOrder.Enabled = false;
                lblAlertName.MarkAsDisabled = true;
            }

            // Runs on every branch so the OK text and colours match whatever state was just
            // loaded.
            RefreshButtonOkText();
        }

        /// <summary>
        /// Clears the list first so a symbol change never keeps the previous company's prices. The
        /// list stays empty when the company is unknown or the service returns nothing; NaN is
        /// passed for both numeric bounds.
        /// </summary>
        private void FillPriceSelector()
        {
            cmbTradeLot.Items.Clear();

            string symbol = Symbol;
            CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
            if (companyInfo == null)
                return;

            var priceList = PriceSelectorService.GetAvailablePrices(companyInfo.Symbol, double.NaN, double.NaN);
            if (priceList.Count > 0)
                cmbTradeLot.Items.AddRange(priceList.ToArray());
        }

        #endregion

        #region Close Window

        /// <summary>
        /// Clicks are ignored while a request is pending, so the pending callbacks still find the
        /// form open.
        /// </summary>
        private void btnCloseWindow_Click(object sender, EventArgs e)
        {
            if (!isNormal)
                return;

            DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion

        #region Symbol selection

        /// <summary>
        /// Choosing a different company discards the smart order, since it was built for the
        /// previous symbol, and restores the add link. Re-choosing the same symbol keeps it.
        /// </summary>
        private void txtSymbol_ItemSelected(CompanyRowInfo company)
        {
            if (Symbol != company.Symbol)
            {
                currentSmartOrderInfo = null;
                lblAddSmartOrder.Visible = true;
                btnEditSmartOrder.Visible = false;
                lblAlertName.Visible = false;
            }

            Symbol = company.Symbol;
            lblPrice.MarkAsDisabled = false;
            horzSeparator.Enabled = true;
            lblSelectPriceType.MarkAsDisabled = false;
            lblEqual.MarkAsDisabled = false;
            cmbTradeLot.Enabled = true;
            lblTimeframe.MarkAsDisabled = false;
            horzSeparator1.Enabled = true;
            lblAddSmartOrder.Enabled = true;
            btnEditSmartOrder.Enabled = true;
            lblAlertName.MarkAsDisabled = false;

            // The list is refilled and the price reset to the new company's last trade (0 when no
            // snapshot). That assignment raises ValueChanged, which rounds it and sets Price.
            FillPriceSelector();
            cmbTradeLot.numPriceSelector.NumValue = (decimal)GetCompanyLastTradePrice();
            RefreshButtonOkText();
        }

        #endregion

        #region PriceSelector

        /// <summary>
        /// When the price changes, rounds it according to the tick size of the company's market.
        /// </summary>
        private void NumPriceSelectorOnValueChanged(object sender, EventArgs eventArgs)
        {
            // Without a known company no tick size can be found, so the raw value stays and Price
            // is not updated.
            if (string.IsNullOrEmpty(Symbol))
                return;

            CompanyRowInfo company = MarketsInfoService.Instance.GetCompanyInfo(Symbol);

            if (company == null)
                return;

            // The tick size depends on the market and on the current price level, so the step is
            // recomputed on every change.
            double tickSize = MarketTickSize.Instance.GetTickSize(company.Market.Abrv, (double)cmbTradeLot.numPriceSelector.NumValue);
            cmbTradeLot.numPriceSelector.Step = (decimal)tickSize;

            decimal newValue = (decimal)MarketRoundingManagementService.Instance.RoundAccordingToTickSize(tickSize, (double)cmbTradeLot.numPriceSelector.NumValue);

            decimal priceStep = cmbTradeLot.numPriceSelector.Step; //Equals to the tick size.
            // Compares the tick at the previous value with the tick at the new one; a difference
            // means the step crossed a tick-size boundary.
            decimal lastTickSize = (decimal)MarketTickSize.Instance.GetTickSize(company.Market.Abrv, (double)lastNumPriceSelectorPrice); //We need to get the lastTickSize, to determine whether we are in a border.
            if (lastTickSize != priceStep) //If these tick sizes aren't equal, we may be on a border.
            {
                // Example with a market using 0.05 below 10 and 0.10 from 10 up: stepping down
                // from 10.00 by the old step gives 9.90. The ticks differ (0.10 vs 0.05), the
                // delta equals 0.10, and the value fell, so the result becomes 10.00 - 0.05 = 9.95
                // instead of skipping that price.
                decimal deltaPrice = Math.Abs(lastNumPriceSelectorPrice - cmbTradeLot.numPriceSelector.NumValue);
                //Check whether the last value equal less one step of the last pricestep. And is the next price value is less of the last one? so we know whether this is a break.
                if (deltaPrice == lastTickSize && cmbTradeLot.numPriceSelector.NumValue < lastNumPriceSelectorPrice)
                    newValue = lastNumPriceSelectorPrice - priceStep; //set the priceSelector.NumValue to the desired value.

            }
            // Written with the handler detached so storing the rounded value does not re-enter
            // this method.
            ManualUpdateNumPrice(newValue);

            // Read back from the control rather than from newValue, so the stored values match
            // what the selector actually holds after the write.
            lastNumPriceSelectorPrice = cmbTradeLot.numPriceSelector.NumValue;
            Price = (double)cmbTradeLot.numPriceSelector.NumValue;

            RefreshButtonOkText();
        }

        /// <summary>
        /// The unsubscribe, assign and resubscribe order must stay together; if the assignment is
        /// moved outside it, each write triggers another rounding pass.
        /// </summary>
        private void ManualUpdateNumPrice(decimal newValue)
        {
            cmbTradeLot.numPriceSelector.ValueChanged -= NumPriceSelectorOnValueChanged;
            cmbTradeLot.numPriceSelector.NumValue = newValue;
            cmbTradeLot.numPriceSelector.ValueChanged += NumPriceSelectorOnValueChanged;
        }

        #endregion

        #region Smart Order Methods

        /// <summary>
        /// Opens the sub-dialog on the current smart order. Anything other than OK leaves
        /// currentSmartOrderInfo and the labels unchanged.
        /// </summary>
        private void btnEditSmartOrder_Clicked(object sender, EventArgs e)
        {
            var smartOrderDialog = new NordevioSmartOrderWithAlertAddEditSmartOrderDialog(Symbol);
            smartOrderDialog.SmartOrderInfo = currentSmartOrderInfo;

            if (smartOrderDialog.ShowDialog(this) != DialogResult.OK)
                return;

            currentSmartOrderInfo = smartOrderDialog.SmartOrderInfo;

            RefreshSmartOrderValueText();
            RefreshButtonOkText();
        }

        /// <summary>
        /// Same flow as editing but starts with no smart order. On OK it switches the row to show
        /// the equation and the edit button.
        /// </summary>
        private void lblAddSmartOrder_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var smartOrderDialog = new NordevioSmartOrderWithAlertAddEditSmartOrderDialog(Symbol);
            if (smartOrderDialog.ShowDialog(this) != DialogResult.OK)
                return;

            currentSmartOrderInfo = smartOrderDialog.SmartOrderInfo;
            lblAddSmartOrder.Visible = false;
            btnEditSmartOrder.Visible = true;
            lblAlertName.Visible = true;
            RefreshSmartOrderValueText();
            RefreshButtonOkText();
        }

        private void RefreshSmartOrderValueText()
        {
            // The label text is rebuilt by SmartOrdersService from currentSmartOrderInfo, so it
            // must be called after every change to that field.
            lblAlertName.Text = SmartOrdersService.GetSmartOrderEquation(currentSmartOrderInfo);
        }

        #endregion

        #region ButtonOK

        private void RefreshButtonOkText()
        {
            // Resets to neutral colours first, so a move from a valid state back to an incomplete
            // one does not keep the buy or sell colours.
            cmbOk.Button_ForeColor_Idle = ObtaRia.Main.CurrentTheme.NordevioBuyAndSell_SendButton_ForeColor;
            cmbOk.Button_ForeColor_Hover = ObtaRia.Main.CurrentTheme.NordevioBuyAndSell_SendButton_ForeColor;
            cmbOk.Button_BackColor_Idle = ObtaRia.Main.CurrentTheme.Button_BackColor1;
            cmbOk.Button_BackColor_Hover = Color.Empty;
            cmbOk.Button_BorderColor_Idle = ObtaRia.Main.CurrentTheme.Button_BorderColor;
            cmbOk.Button_BorderColor_Hover = ObtaRia.Main.CurrentTheme.Button_BorderColor_MouseHover;

            // OK is enabled only with a symbol, a non-NaN non-zero price and a smart order. A
            // company without a last trade price therefore starts disabled until the user enters a
            // price.
            if (string.IsNullOrEmpty(Symbol) || double.IsNaN(Price) || Price == 0.0 ||
                currentSmartOrderInfo == null)
            {
                cmbOk.Text = TcTextTranslation.ArabizingFormText("Fillallfields", 12);
                cmbOk.Enabled = false;
            }
            else
            {
                // The caption embeds the translated order side. Buy gets the buy palette, and
                // every other side gets the sell palette.
                cmbOk.Text = string.Format(TcTextTranslation.ArabizingFormText("SendSmartOrdersmarket{0}", 11), SmartOrdersService.TranslateSmartOrderSide(currentSmartOrderInfo.OrderSide));
                cmbOk.Enabled = true;
                if (currentSmartOrderInfo.OrderSide == TickerChartLive_Properties.SmartOrderSide.BUY)
                {
                    cmbOk.Button_BackColor_Idle = ObtaRia.Main.CurrentTheme.NordevioBuyAndSell_SendButton_Buy_BackColor;
                    cmbOk.Button_BackColor_Hover = ObtaRia.Main.CurrentTheme.NordevioBuyAndSell_SendButton_Buy_HoverBackColor;
                    cmbOk.Button_BorderColor_Idle = ObtaRia.Main.CurrentTheme.NordevioBuyAndSell_SendButton_Buy_BorderColor;
                    cmbOk.Button_BorderColor_Hover = ObtaRia.Main.CurrentTheme.NordevioBuyAndSell_SendButton_Buy_HoverBorderColor;
                }
                else
                {
                    cmbOk.Button_BackColor_Idle = ObtaRia.Main.CurrentTheme.NordevioBuyAndSell_SendButton_Sell_BackColor;
                    cmbOk.Button_BackColor_Hover = ObtaRia.Main.CurrentTheme.NordevioBuyAndSell_SendButton_Sell_HoverBackColor;
                    cmbOk.Button_BorderColor_Idle = ObtaRia.Main.CurrentTheme.NordevioBuyAndSell_SendButton_Sell_BorderColor;
                    cmbOk.Button_BorderColor_Hover = ObtaRia.Main.CurrentTheme.NordevioBuyAndSell_SendButton_Sell_HoverBorderColor;
                }
            }
            // Forces a repaint so the new colours appear even when Enabled did not change.
            cmbOk.Refresh();
        }

        /// <summary>
        /// Called when the alert & the smart order are prepared.
        /// </summary>
        private void BtnOkOnClick(object sender, EventArgs e)
        {
            // The same variable receives the reason from whichever check runs, and the first
            // failing check shows its message and stops.
            UnAuthorizedFeatureReason unAuthorizedFeatureReason = default(UnAuthorizedFeatureReason);

            // Editing checks AddAlert and EditSmartOrder with no market. Creating checks AddAlert
            // and AddSmartOrder against the trader's authorized market.
            if (AlertInfo != null)
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AddAlert, out unAuthorizedFeatureReason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AddAlert, this, unAuthorizedFeatureReason);
                    return;
                }

                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.EditSmartOrder, out unAuthorizedFeatureReason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.EditSmartOrder, this, unAuthorizedFeatureReason);
                    return;
                }
            }
            else
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AddAlert, BrokersController.TraderAuthorizedMarketAbrv, out unAuthorizedFeatureReason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AddAlert, this, unAuthorizedFeatureReason, BrokersController.TraderAuthorizedMarketAbrv);
                    return;
                }

                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.AddSmartOrder, BrokersController.TraderAuthorizedMarketAbrv, out unAuthorizedFeatureReason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AddSmartOrder, this, unAuthorizedFeatureReason, BrokersController.TraderAuthorizedMarketAbrv);
                    return;
                }
            }

            // Checked after authorization and before any object is built, so nothing is sent and
            // the dialog stays editable.
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), string.Empty, TcTextTranslation.ArabizingFormText("Youhavenoconnectiontotheinternet", 52)), this, false);
                return;
            }

            // In edit mode the existing object is modified in place, keeping its ID, type, market,
            // interval and methods; only the expiry and equation are replaced below.
            clsAlertInfo myAlert = (AlertInfo == null) ? new clsAlertInfo() : AlertInfo;

            if (AlertInfo == null)
            {
                // A new alert goes out with ID "0", and the ID created for it comes back in
                // AfterSaveAlert's response data.
                myAlert.ID = "0";
                myAlert.AlertType = TickerChartLive_Properties.AlertType.ORDER;
                myAlert.CreatedAt = AuthorizationSessionService.Instance.CurrentServerDate.Date;
                myAlert.Symbols = new string[] { Symbol };
                CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(myAlert.Symbols[0]);
                // Returns before entering the loading state, so the dialog stays usable when
                // company info is missing.
                if (companyInfo == null)
                    return;
                myAlert.Market = companyInfo.Market.Abrv;
                myAlert.ReactivateOption = "None";
                myAlert.Interval = "1435";
                myAlert.AlertMethods = new clsAlertMethods();
                myAlert.AlertMethods.Application_Method = new clsAlertMethodParam_APP();
            }
            // Expiry is set to 30 days after the server's current date on every save, including
            // edits.
            myAlert.ExpiryTime = AuthorizationSessionService.Instance.CurrentServerDate.Date.AddDays(30);
            myAlert.EquationDescriptionInfo = new clsEquationDescriptionInfo();
            // The equation is rebuilt as operand "0" followed by the price. OnLoad relies on the
            // price being at index 1.
            myAlert.EquationDescriptionInfo.Operands.Clear();
            myAlert.EquationDescriptionInfo.Operands.Add("0");
            // A last trade strictly above Price selects the first code; equal, lower, or 0 because
            // no snapshot exists selects the second.
            myAlert.EquationDescriptionInfo.Operation = GetCompanyLastTradePrice() > Price ? "0101" : "1001";
            myAlert.EquationDescriptionInfo.Operands.Add(ConversionUtils.ToString(Price));

            // Disables the inputs and the close button so the user cannot change the smart order
            // or close the form while the callbacks are pending.
            EnterLoadingState();

            // Only an alert update leads to a smart order update; a new alert goes through
            // AfterSaveAlert, which may add the smart order instead.
            if (AlertInfo == null)
                AlertsService.Instance.SaveAlert(myAlert, AfterSaveAlert);
            else
                AlertsService.Instance.UpdateAlertWithoutRefreshingSmartOrders(myAlert, AfterUpdateAlert);
        }

        /// <summary>
        /// On an expired session the dialog is cancelled without a message. On failure the error is
        /// shown and the form unlocked. On success the linked smart order is updated and
        /// HandleAddUpdateSmartOrder decides the outcome.
        /// </summary>
        private void AfterUpdateAlert(LoaderResponse<bool> response)
        {
            if (response.IsSessionExpired)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
            if (!response.IsSuccess)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), string.Empty, TcTextTranslation.ArabizingFormText("Thefollowingerroroccurred:AlarmIdcouldnotbeupdated", 15)), this, false);
                ExitLoadingState();
                return;
            }
            SmartOrdersService.Instance.UpdateSmartOrder(currentSmartOrderInfo, HandleAddUpdateSmartOrder);
        }

        /// <summary>
        /// Same checks as AfterUpdateAlert. The returned ID is attached to the smart order, which
        /// is then added, or updated when the service already holds one for that alert ID.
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
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), string.Empty, TcTextTranslation.ArabizingFormText("Thefollowingerroroccurred:AlarmIdcouldnotbeupdated", 15)), this, false);
                ExitLoadingState();
                return;
            }

            currentSmartOrderInfo.AlertId = response.Data;

            if (SmartOrdersService.Instance.GetSmartOrderByAlertId(currentSmartOrderInfo.AlertId) == null)
                SmartOrdersService.Instance.AddSmartOrder(currentSmartOrderInfo, HandleAddUpdateSmartOrder);
            else
                SmartOrdersService.Instance.UpdateSmartOrder(currentSmartOrderInfo, HandleAddUpdateSmartOrder);
        }

        private void HandleAddUpdateSmartOrder(LoaderResponse<bool> response)
        {
            // The callback can arrive after the form has closed or been disposed, and touching
            // controls then is skipped.
            if (!IsHandleCreated || IsDisposed)
                return;

            // Both the expired-session and success paths set DialogResult before closing, so the
            // caller can tell cancellation from a completed save.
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

            // Any other failure shows a generic invalid-data message and unlocks the form so the
            // user can adjust and retry.
            MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), string.Empty, TcTextTranslation.ArabizingFormText("EnteredData is not valid", 16)), this, false);
            ExitLoadingState();
        }

        #endregion

        #region Enter Exit Loading State

        /// <summary>
        /// Also blocks the close button via isNormal; the symbol box and add link are left as they
        /// are.
        /// </summary>
        private void EnterLoadingState()
        {
            isNormal = false;

            btnEditSmartOrder.Enabled = false;
            cmbOk.Enabled = false;
            cmbTradeLot.Enabled = false;
        }

        /// <summary>
        /// Restores isNormal and re-enables exactly the three controls EnterLoadingState disabled;
        /// it does not recheck the field conditions.
        /// </summary>
        private void ExitLoadingState()
        {
            isNormal = true;

            cmbOk.Enabled = true;
            btnEditSmartOrder.Enabled = true;
            cmbTradeLot.Enabled = true;
        }

        #endregion

        #region Helper Methods for Price

        /// <summary>
        /// Reads field "49" from the company's quote snapshot and returns 0 when the snapshot or
        /// the field is missing. Callers cast the result straight into the selector, and 0 keeps OK
        /// disabled.
        /// </summary>
        private double GetCompanyLastTradePrice()
        {
            ConcurrentDictionary<string, FieldInfo> companySnapshot;
            companySnapshot = QuotesTopicService.Instance.GetCompanySnapshot(Symbol);

            double lastTradePrice = 0;
            if (companySnapshot != null && companySnapshot.ContainsKey("49"))
                lastTradePrice = companySnapshot["49"].DoubleValue;

            return lastTradePrice;
        }

        #endregion

        #region Dispose, InitializeComponent

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer container created in InitializeComponent; the controls
            // built in InitDesign belong to Controls and are disposed with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Size = new System.Drawing.Size(355, 600);

            ShowInTaskbar = false;
        }

        #endregion
    }
}
