/*
 * Records one manual paper-trading operation against a single account: buying or selling a company
 * at a chosen price, quantity and date, or paying out or depositing an amount of capital. The
 * constructor sizes the form, builds every control in code, sets translated texts, mirrors the
 * layout for Arabic, fills the operation list and formats the account capital shown at the top.
 * OK, or Return, runs IsValid and then either builds an order or a capital update. The service
 * call runs on a delegate's BeginInvoke, and its response is marshalled back to the UI thread into
 * HandleResponse, which re-enables OK, recomputes the capital text and clears the inputs.
 * capitalValue and capitalCurrencyShortName are written by the constructor and HandleResponse and
 * read by the capital label's paint handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.Market;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.DatePicker;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.PaperTrading;
using TickerChartLive.Views.Controls.PopupMessage;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Views.Dialogs.Trading.PaperTrading
{
	/// <summary>
	/// Borderless, non-resizable dialog bound to one account. Its layout is computed in code with a
	/// running vertical cursor, not by a designer file.
	/// </summary>
	public class PaperTradingManualPortfolioControlDialog : CustomDialogBox
	{
		#region Delegates
		/// <summary>
		/// Signature of AddManualStockRequest so it can be started with BeginInvoke, off the UI
		/// thread.
		/// </summary>
		private delegate void AddManualStockDelegate(string accountID, cls_PaperTradingOrderInfo orderInfo);
		/// <summary>
		/// Signature of UpdateCapitalRequest, started the same way as the stock request.
		/// </summary>
		private delegate void UpdateCapitalDelegate(string accountID, string action, double amount,DateTime date);
		/// <summary>
		/// Used by both request methods to post their response back to the UI thread through
		/// Control.BeginInvoke.
		/// </summary>
		private delegate void UpdateCapitalResponseDelegate(PaperTradingResponse response);
		#endregion

		#region Instance variables
		/// <summary>
		/// The value returned by InValidateAccountID for the constructor argument; every service
		/// call below uses this field, not the method parameters.
		/// </summary>
		private string accountId;
		/// <summary>
		/// Formatted capital figure drawn by lblCapitalValue_Paint; it is only set when the account
		/// reports a currency.
		/// </summary>
		private string capitalValue;
		/// <summary>
		/// Currency short name drawn after the capital figure.
		/// </summary>
		private string capitalCurrencyShortName;

		/// <summary>
		/// Holds every input row; its height is recomputed whenever the visible rows change.
		/// </summary>
		internal CustomPanel _ManuallyPotfolioControlPanel;
		internal CustomLabel _LblCapital;
		internal CustomHorizentalSeparator _CustomHorizentalSeparator;
		internal CustomLabel _LblOperation;
		internal CustomComboBox _CmboOperation;
		internal CustomLabel _LblAmount;
		internal CustomNumericUpDown _NumAmount;
		internal CustomLabel _LblCompany;
		internal CustomAutoCompleteTextBoxControl _TxtCompany;
		internal CustomLabel _LblQuantity;
		internal CustomNumericUpDown _NumQuantity;
		internal CustomLabel _LblPrice;
		internal CustomNumericUpDown _NumPrice;
		internal CustomLabel _LblDate;
		internal CustomDatePicker _DtpDate;
		internal CustomButton _BtnOk;
		internal CustomButton _BtnCancel;
		/// <summary>
		/// Docked over the whole input panel and shown while a request is running.
		/// </summary>
		internal CustomLoadingPanel _LoadingPanel;
	    /// <summary>
	    /// Pop-up used to report a successful operation on this form.
	    /// </summary>
	    internal PopupMessageContainerControl _MsgContainerControl;
		private IContainer components;
		#endregion

		#region Constructors

		/// <summary>
		/// Step order matters: InitializeComponent sets the 352x230 size that InitDesginer reads,
		/// the controls must exist before texts, mirroring and combo items are applied, and the
		/// capital text is computed last.
		/// </summary>
		public PaperTradingManualPortfolioControlDialog(string accountID)
		{
            // Runs before InitializeComponent, so the loader call comes before any control is
            // constructed.
            DLLLoader.LoadFenvoVoDLL();
		    InitializeComponent();
            // The result of this call becomes the account ID for the rest of the dialog's life.
            this.accountId = PaperTradingService.Instance.InValidateAccountID(accountID);
				base.ShowInTaskbar = true;
				base.FormBorderStyle = FormBorderStyle.None;
				base.StartPosition = FormStartPosition.CenterScreen;
				base.WindowState = FormWindowState.Normal;
				base.IsResizable = false;
				base.ControlBox = false;
				base.ShowMinButton = false;
				base.ShowMaxButton = false;
				base.MaximizeBox = false;
				base.MinimizeBox = false;
				base.ShowInTaskbar = false;
				base.ShowIcon = false;			
				// With KeyPreview on, the form's KeyDown sees Return before the focused control,
				// which lets Return submit the dialog.
				base.KeyPreview = true;

				InitDesginer();

				SetCtrlText();
           
            UpdateLayout();

            FillOperations();

            //Capital format
            string capitalCurrencyType = PaperTradingService.Instance.GetAccountCurrency(this.accountId);
            // When no currency comes back, capitalValue and capitalCurrencyShortName stay unset.
            if (!String.IsNullOrEmpty(capitalCurrencyType))
            {
                // The currency string must match a PaperTradingCurrencyType name; otherwise
                // Enum.Parse throws an ArgumentException here, in the constructor.
                cls_CurrencyInfo capitalCurrencyInfo = PaperTradingService.Instance.GetCurrentCurrency((PaperTradingCurrencyType)Enum.Parse(typeof(PaperTradingCurrencyType), capitalCurrencyType));

                capitalCurrencyShortName = capitalCurrencyInfo.ShortName;

                double capital = PaperTradingService.Instance.Accounts.GetCapital(this.accountId);
                // The general index symbol of the currency's market is passed to the formatter so
                // the capital is formatted according to that market.
                string symbol = MarketsInfoService.Instance.GetMarketGeneralIndexSymbol(capitalCurrencyInfo.MarketAbrv);
                capitalValue = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(symbol, capital, "#,###,###,##0");
            }
		}

		#endregion

		#region Methods

		#region Code added to reduce the execution time
		/// <summary>
		/// Lays the rows out top to bottom with the local cursor 'top'. Each label sits at top, and
		/// its input sits at top - 6 so the 26-pixel input lines up with the 18-pixel label. The
		/// cursor then advances by label height + 20. Traced: capital 15, separator 43, operation
		/// 64, amount/company 102, price 140, quantity 178, date 216.
		/// </summary>
		private void InitDesginer()
		{
				// 
				// _ManuallyPotfolioControlPanel
				// 
				this._ManuallyPotfolioControlPanel = new CustomPanel();
				// With the 352x230 size from InitializeComponent, this gives a width of 344. The
				// height is replaced below, once the last row is known.
				this._ManuallyPotfolioControlPanel.Size = new Size(base.Width - 8, base.Height - 45);
				this._ManuallyPotfolioControlPanel.Location = new Point(4, 31);
				this._ManuallyPotfolioControlPanel.BackColor = Color.Transparent;

				this._LoadingPanel = new CustomLoadingPanel();
				this._LoadingPanel.Location = new Point(0, 0);
				this._LoadingPanel.Dock = DockStyle.Fill;
         
				// 
				// _MsgContainerControl
				// 
        _MsgContainerControl = new PopupMessageContainerControl();
				_MsgContainerControl.Height = 30;
				// 
				// _LblCapital
				// 
				this._LblCapital = new CustomLabel();
				// Running y position inside the panel; each block below places its control at this
				// value and then advances it.
				int top = 15;
				this._LblCapital.BackColor = Color.Transparent;
				this._LblCapital.Location = new Point(0, top);
				this._LblCapital.Size = new Size(_ManuallyPotfolioControlPanel.Width, 18);
				this._LblCapital.NonResizableFont = true;
				this._LblCapital.TextAlign = ContentAlignment.MiddleLeft;
				this._LblCapital.LabelForeColor = Main.CurrentTheme.PaperTrading_OrderDetails_LabelForeColor;
				this._LblCapital.SetFont(Main.CurrentTheme.LargeFont.NonResizableFont);
				// The label's content is drawn in this paint handler, not through its Text
				// property, so three pieces can use different fonts and colours.
				this._LblCapital.Paint += new PaintEventHandler(lblCapitalValue_Paint);

				// 15 + 18 + 10 = 43, the separator's y.
				top += this._LblCapital.Height + 10;

				// 
				// _CustomHorizentalSeparator
				// 
				this._CustomHorizentalSeparator = new FenvoVo.CustomControls.CustomHorizentalSeparator();
				this._CustomHorizentalSeparator.Location = new Point(25, top);
				this._CustomHorizentalSeparator.Size = new Size(309, 1);

				top += this._CustomHorizentalSeparator.Height + 20;

				// 
				// _LblOperation
				// 
				this._LblOperation = new CustomLabel();
				this._LblOperation.AutoSize = false;
				this._LblOperation.BackColor = Color.Transparent;
				this._LblOperation.Location = new Point(25, top);
				this._LblOperation.Name = "_LblOperation";
				this._LblOperation.Size = new Size(74, 18);
				this._LblOperation.TabIndex = 0;
				this._LblOperation.NonResizableFont = true;

				// 
				// _CmboOperation
				// 
			this._CmboOperation = new CustomComboBox(null);
          this._CmboOperation.ComboBox_SelectedIndexChanged += new FenvoVo.CustomControls.ComboBox.CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(cmboOperation_SelectedIndexChanged);
				this._CmboOperation.BackColor = Color.Transparent;
				this._CmboOperation.Location = new Point(113, top - 6);
				// Left empty here; FillOperations supplies the items and the initial selection.
				this._CmboOperation.SelectedIndex = -1;
				this._CmboOperation.SelectedItem = null;
				this._CmboOperation.Size = new Size(221, 26);
				this._CmboOperation.NonResizableFont = true;

				// 64 + 18 + 20 = 102. The amount row and the company row both use this y, and only
				// one of them is visible at a time.
				top += this._LblOperation.Height + 20;
				// 
				// _LblAmount
				// 
				this._LblAmount = new CustomLabel();
				this._LblAmount.AutoSize = false;
				this._LblAmount.BackColor = Color.Transparent;
				this._LblAmount.Location = new Point(25, top);
				this._LblAmount.Name = "_LblAmount";
				this._LblAmount.Size = new Size(74, 18);
				this._LblAmount.TabIndex = 0;
				this._LblAmount.NonResizableFont = true;
				// The amount row is hidden at first and only shown for Pay Bank and Deposit.
				this._LblAmount.Visible = false;
				// 
				// _NumAmount
				// 
				this._NumAmount = new CustomNumericUpDown();
				this._NumAmount.BackColor = Color.Transparent;
				this._NumAmount.Location = new Point(114, top - 6);
				// Bounded below by 0, so a negative amount cannot be entered; IsValid still
				// rejects 0.
				this._NumAmount.MaxValue = decimal.MaxValue;
				this._NumAmount.MinValue = 0;
				this._NumAmount.Name = "_NumAmount";
				this._NumAmount.NumValue = 0;
				this._NumAmount.DecimalPlaces = 2;
				this._NumAmount.Size = new Size(219, 26);
				this._NumAmount.TabIndex = 2;
				this._NumAmount.SelectAllText();
				this._NumAmount.Visible = false;
				// 
				// _LblCompany
				// 
				this._LblCompany = new CustomLabel();
				this._LblCompany.AutoSize = false;
				this._LblCompany.BackColor = Color.Transparent;
				this._LblCompany.Location = new Point(25, top);
				this._LblCompany.Name = "_LblCompany";
				this._LblCompany.Size = new Size(74, 18);
				this._LblCompany.TabIndex = 0;
				this._LblCompany.NonResizableFont = true;

				// 
				// _TxtCompany
				// 
			this._TxtCompany = new CustomAutoCompleteTextBoxControl(ExcludedCompanies.ExcludeIndexes);
				this._TxtCompany.Location = new Point(114, top - 6);
				this._TxtCompany.Size = new Size(220, 27);
				this._TxtCompany.TabIndex = 1;
				this._TxtCompany.SelectAll();
				// Placeholder text shown while the company box is empty.
				this._TxtCompany.DefaultText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Search for this company ...", 46);

				if (GlobalFlags.IsArabic)
					_TxtCompany.RightToLeft = RightToLeft.Yes;
				// 102 + 18 + 20 = 140, the price row.
				top += this._LblCompany.Height + 20;
				// 
				// _LblPrice
				// 
				this._LblPrice = new CustomLabel();
				this._LblPrice.AutoSize = false;
				this._LblPrice.BackColor = Color.Transparent;
				this._LblPrice.Location = new Point(25, top);
				this._LblPrice.Name = "_LblPrice";
				this._LblPrice.Size = new Size(74, 18);
				this._LblPrice.TabIndex = 0;
				this._LblPrice.NonResizableFont = true;
				// 
				// _NumPrice
				// 
				this._NumPrice = new CustomNumericUpDown();
				this._NumPrice.BackColor = Color.Transparent;
				this._NumPrice.Location = new Point(114, top - 6);
				// Price is capped at 10000 with two decimals; IsValid requires it to be above 0.
				this._NumPrice.MaxValue = 10000;
				this._NumPrice.MinValue = 0;
				this._NumPrice.Name = "_NumPrice";
				this._NumPrice.NumValue = 0;
				this._NumPrice.DecimalPlaces = 2;
				this._NumPrice.Size = new Size(219, 26);
				this._NumPrice.TabIndex = 2;
				this._NumPrice.SelectAllText();
				top += this._LblPrice.Height + 20;
				// 
				// _LblQuantity
				// 
				this._LblQuantity = new CustomLabel();
				this._LblQuantity.AutoSize = false;
				this._LblQuantity.BackColor = Color.Transparent;
				this._LblQuantity.Location = new Point(25, top);
				this._LblQuantity.Name = "_LblQuantity";
				this._LblQuantity.Size = new Size(74, 18);
				this._LblQuantity.TabIndex = 0;
				this._LblQuantity.NonResizableFont = true;
				// 
				// _NumQuantity
				// 
				this._NumQuantity = new CustomNumericUpDown();
				this._NumQuantity.BackColor = Color.Transparent;
				this._NumQuantity.Location = new Point(114, top - 6);
				// With no decimal places set, quantity stays whole. The 100000 cap keeps the later
				// (int) cast in range.
				this._NumQuantity.MaxValue = 100000;
				this._NumQuantity.MinValue = 0;
				this._NumQuantity.Name = "_NumQuantity";
				this._NumQuantity.NumValue = 0;
				this._NumQuantity.Size = new Size(219, 26);
				this._NumQuantity.TabIndex = 2;
				this._NumQuantity.SelectAllText();
				top += this._LblQuantity.Height + 20;
				// 
				// _LblDate
				// 
				this._LblDate = new CustomLabel();
				this._LblDate.AutoSize = false;
				this._LblDate.BackColor = Color.Transparent;
				this._LblDate.Location = new Point(25, top);
				this._LblDate.Name = "_LblDate";
				this._LblDate.Size = new Size(74, 18);
				this._LblDate.TabIndex = 0;
				this._LblDate.NonResizableFont = true;
				// 
				// _DtpDate
				// 
				this._DtpDate = new CustomDatePicker();
				this._DtpDate.Location = new Point(113, top - 6);
				this._DtpDate.Size = new Size(221, 25);
				this._DtpDate.Name = "_DtpDate";
				// Starts at today, date only; HandleResponse resets it to today after each
				// success.
				this._DtpDate.Value = DateTime.Now;
				this._DtpDate.DateOnly = true;
				this._DtpDate.Font = Main.CurrentTheme.XSmallFont.NonResizableFont;
				this._DtpDate.NonResizeableFont = true;
				// 
				// _ManuallyPotfolioControlPanel
				// 
				this._ManuallyPotfolioControlPanel.Height = (this._LblDate.Bottom + 20);
				// The buttons go 10 pixels under the panel, at 295.
				top = this._ManuallyPotfolioControlPanel.Bottom + 10;
				// 
				// _BtnSave
				// 
				this._BtnOk = new CustomButton();
				this._BtnOk.Location = new Point(188, top);
				this._BtnOk.Name = "_BtnSave";
				this._BtnOk.Size = new Size(70, 26);
				this._BtnOk.TabIndex = 4;
				this._BtnOk.NonResizableFont = true;
				this._BtnOk.Click += new EventHandler(btnAddToPortfolioOnClick);
				// 
				// _BtnCancel
				// 
				this._BtnCancel = new CustomButton();
				this._BtnCancel.Location = new Point(263, top);
				this._BtnCancel.Name = "_BtnCancel";
				this._BtnCancel.Size = new Size(70, 26);
				this._BtnCancel.TabIndex = 5;
				this._BtnCancel.NonResizableFont = true;
				this._BtnCancel.Click += new EventHandler(btnCloseOnClick);

				top += this._BtnCancel.Height + 10;

				this._ManuallyPotfolioControlPanel.Controls.Add(this._LblCapital);
				this._ManuallyPotfolioControlPanel.Controls.Add(this._CustomHorizentalSeparator);
				this._ManuallyPotfolioControlPanel.Controls.Add(this._LblOperation);
				this._ManuallyPotfolioControlPanel.Controls.Add(this._CmboOperation);
				this._ManuallyPotfolioControlPanel.Controls.Add(this._LblAmount);
				this._ManuallyPotfolioControlPanel.Controls.Add(this._NumAmount);
				this._ManuallyPotfolioControlPanel.Controls.Add(this._LblCompany);
				this._ManuallyPotfolioControlPanel.Controls.Add(this._TxtCompany);
				this._ManuallyPotfolioControlPanel.Controls.Add(this._LblPrice);
				this._ManuallyPotfolioControlPanel.Controls.Add(this._NumPrice);
				this._ManuallyPotfolioControlPanel.Controls.Add(this._LblQuantity);
				this._ManuallyPotfolioControlPanel.Controls.Add(this._NumQuantity);
				this._ManuallyPotfolioControlPanel.Controls.Add(this._LblDate);
				this._ManuallyPotfolioControlPanel.Controls.Add(this._DtpDate);
				// Added to the panel last and docked to fill it, so the loading image covers the
				// input area.
				this._ManuallyPotfolioControlPanel.Controls.Add(this._LoadingPanel);
				// The buttons belong to the form, not the panel, so they can follow the panel's
				// bottom when its height changes.
				base.Controls.Add(this._BtnOk);
				base.Controls.Add(this._BtnCancel);
				base.Controls.Add(this._ManuallyPotfolioControlPanel);
				
				// The form ends 10 pixels below the buttons: 295 + 26 + 10 = 331.
				base.Height = top;
           
				this.KeyDown += new KeyEventHandler(frm_PaperTradingAddStock_KeyDown);
		}

		/// <summary>
		/// Each text goes through ArabizingFormText together with a numeric argument, which is
		/// passed as it stands.
		/// </summary>
		private void SetCtrlText()
		{
			this.TitleText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Add New Stock", 10);
				this._LblOperation.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Operation:", 40);

				this._LblDate.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Date:", 41);
				this._LblAmount.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Amount:", 42);
				this._LblCompany.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Company:", 11);
				this._LblQuantity.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Quantity:", 13);
				this._LblPrice.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Price:", 14);
				this._BtnOk.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("OK", 15);
				this._BtnCancel.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Cancel", 49);

		}

		/// <summary>
		/// Runs only in Arabic mode; it sets the form to right-to-left and mirrors the listed
		/// controls horizontally inside their parents.
		/// </summary>
		public void UpdateLayout()
		{
			if (!GlobalFlags.IsArabic)
				return;

			this.RightToLeft = RightToLeft.Yes;

			Control[]  objControls = new Control[] {this._LblCapital,
       this._CustomHorizentalSeparator,this._LblOperation,this._CmboOperation,this._LblAmount,this._NumAmount,this._LblCompany,this._LblQuantity,
       this._LblPrice,this._TxtCompany, this._NumQuantity,
       this._NumPrice,this._LblDate,this._DtpDate,
       this._BtnOk,this._BtnCancel};

			ControlMirroringUtils.MirrorControls(objControls, false, false);

		}
		#endregion

		/// <summary>
		/// Each item's ItemValue is the OperationType name, which lets the handlers turn the
		/// selection back into the enum with Enum.Parse. Layout is suspended while the items are
		/// replaced and resumed in finally, even if adding an item throws.
		/// </summary>
		private void FillOperations()
		{
               _CmboOperation.SuspendLayout();

			this._CmboOperation.Items.Clear();
			try
			{
					this._CmboOperation.Items.Add(new ExtendedComboBoxItem(OperationType.Buy.ToString(), TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Buy", 43)));
					this._CmboOperation.Items.Add(new ExtendedComboBoxItem(OperationType.Sell.ToString(), TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Sell", 44)));
					this._CmboOperation.Items.Add(new ExtendedComboBoxItem(OperationType.Paybank.ToString(), TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Pay Bank", 45)));
					this._CmboOperation.Items.Add(new ExtendedComboBoxItem(OperationType.Deposit.ToString(), TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Deposit", 46)));

					// Buy is the default operation.
					this._CmboOperation.SelectedIndex = 0;
			}
			finally
			{
                _CmboOperation.ResumeLayout();
			}
		}

		/// <summary>
		/// Checks run in a fixed order and stop at the first failure, which shows a message,
		/// focuses the offending input and returns false. Buy and Sell need a selected company that
		/// is allowed to trade, the LiveTradingIntegration authorization for the trader's market, a
		/// price above 0 and a quantity above 0. Pay Bank and Deposit only need an amount above 0.
		/// </summary>
		private bool IsValid()
		{
			UnAuthorizedFeatureReason reason = default(UnAuthorizedFeatureReason);

			// Reads the selected item's ItemValue back into OperationType; this relies on
			// FillOperations having left an item selected.
			OperationType operationType = (OperationType)Enum.Parse(typeof(OperationType), ((ExtendedComboBoxItem)_CmboOperation.SelectedItem).ItemValue);
			CompanyRowInfo company = _TxtCompany.SelectedCompany;

			if (operationType == OperationType.Buy || operationType == OperationType.Sell)
			{
				if (company == null)
				{
					MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Error!", 0), "", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Please, select a company.", 0)), this, false);
					_TxtCompany.Focus();
					_TxtCompany.SelectAll();
					return false;
				}

				if (!PaperTradingService.Instance.IsCompanyIsAllowedToTrade(company.Symbol))
				{
					MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Error!", 0), "", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Sorry, you are not allowed to buy/sell this company.", 0)), this, false);
					_TxtCompany.Focus();
					_TxtCompany.SelectAll();
					return false;
				}

				// The authorization is checked against
				// BrokersController.TraderAuthorizedMarketAbrv, not against the selected company's
				// market; reason is filled for the message.
				if (!AuthorizationService.Instance.IsAuthorized(FeatureType.LiveTradingIntegration, BrokersController.TraderAuthorizedMarketAbrv, out reason))
				{
					FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.LiveTradingIntegration, this, reason, BrokersController.TraderAuthorizedMarketAbrv);
					_TxtCompany.Focus();
					_TxtCompany.SelectAll();
					return false;
				}

				if (this._NumPrice.NumValue <= 0)
				{
					MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Error!", 0), "", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Please, specify a valid price.", 2)), this, false);
					_NumPrice.Focus();
					this._NumPrice.SelectAllText();
					return false;
				}

				if (this._NumQuantity.NumValue <= 0)
				{
					MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Error!", 0), "", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Please, specify a valid quantity.", 1)), this, false);
					_NumQuantity.Focus();
					this._NumQuantity.SelectAllText();
					return false;
				}

				// Selling is limited to the account's free quantity of that symbol. With 50 free,
				// 60 is rejected and 50 passes.
				if (operationType == OperationType.Sell)
				{
					decimal companyQuantity = (decimal) PaperTradingService.Instance.Accounts.GetFreeQuantity(accountId, company.Symbol);
					if (this._NumQuantity.NumValue > companyQuantity)
					{
						MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Error!", 0), "", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Can't sell more than the actual in you account.", 3)), this, false);
						_NumQuantity.Focus();
						this._NumQuantity.SelectAllText();
						return false;
					}
				}
			}
			else
			{
				if (this._NumAmount.NumValue <= 0)
				{
					MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Error!", 0), "", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Please, specify a valid amount.", 4)), this, false);
					_NumAmount.Focus();
					this._NumAmount.SelectAllText();
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Switches between the stock rows (company, price, quantity) and the amount row, then
		/// moves the date row under the last visible row. Buy/Sell puts the date at 178 + 18 + 20 =
		/// 216. Pay Bank/Deposit puts it at 102 + 18 + 20 = 140, which makes the panel 178 tall and
		/// the form 31 + 178 + 10 + 26 + 10 = 255.
		/// </summary>
		private void cmboOperation_SelectedIndexChanged(object sender, EventArgs e)
		{
			OperationType operationType = (OperationType)Enum.Parse(typeof(OperationType), ((ExtendedComboBoxItem)_CmboOperation.SelectedItem).ItemValue);

			switch (operationType)
			{
				case OperationType.Buy:
				case OperationType.Sell:
					_LblAmount.Visible = false;
					_NumAmount.Visible = false;
					_LblCompany.Visible = true;
					_TxtCompany.Visible = true;
					this._LblQuantity.Visible = true;
					this._NumQuantity.Visible = true;
					this._LblPrice.Visible = true;
					this._NumPrice.Visible = true;

					// The date input keeps its 6-pixel offset above its label.
					this._LblDate.Top = this._LblQuantity.Bottom + 20;
					this._DtpDate.Top = this._LblDate.Top - 6;

					break;
				case OperationType.Paybank:
				case OperationType.Deposit:
					_LblAmount.Visible = true;
					_NumAmount.Visible = true;
					_LblCompany.Visible = false;
					_TxtCompany.Visible = false;
					this._LblQuantity.Visible = false;
					this._NumQuantity.Visible = false;
					this._LblPrice.Visible = false;
					this._NumPrice.Visible = false;

					this._LblDate.Top = this._LblAmount.Bottom + 20;
					this._DtpDate.Top = this._LblDate.Top - 6;
					break;
			}

			// The panel, the buttons and the form are all resized from the date row, so the form
			// follows whichever rows are visible.
			this._ManuallyPotfolioControlPanel.Height = (this._LblDate.Bottom + 20);
			this._BtnOk.Top = this._ManuallyPotfolioControlPanel.Bottom + 10;
			this._BtnCancel.Top = this._ManuallyPotfolioControlPanel.Bottom + 10;

			base.Height = _BtnOk.Bottom + 10;
		}

		/// <summary>
		/// Draws three pieces in one line: the translated caption, the capital figure in the large
		/// number font and capital colour, and the currency short name, with 5-pixel gaps. The line
		/// is centred using the form's width. Example: widths 120 + 5 + 80 + 5 + 30 = 240 on a
		/// 352-wide form give xPos 56.
		/// </summary>
		private void lblCapitalValue_Paint(object sender, PaintEventArgs e)
		{
			try
			{
				string capitalText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Capital Amount : ", 47);
				SizeF capitalTextSize = Common.TextUtils.MeasureString(e.Graphics, capitalText, _LblCapital.Font);

				SizeF valueAmountMoneySize = Common.TextUtils.MeasureString(e.Graphics, capitalValue, Main.CurrentTheme.LargeNumberFont.NonResizableFont);
				SizeF valueAmountCurrencyTextSize = Common.TextUtils.MeasureString(e.Graphics, capitalCurrencyShortName, _LblCapital.Font);

				float totalWidth = capitalTextSize.Width + 5/*space*/ + valueAmountMoneySize.Width + 5/*space*/ + valueAmountCurrencyTextSize.Width;
				// Math.Max keeps the start at 0 or later when the text is wider than the form.
				float xPos = Math.Max(0, (this.Width - totalWidth)/2);


				RectangleF capitalTextRect = new RectangleF(xPos, 0, capitalTextSize.Width, _LblCapital.Height);
				RectangleF valueAmountMoneyRect = new RectangleF(capitalTextRect.Right + 5, 0, valueAmountMoneySize.Width, _LblCapital.Height);
				RectangleF valueAmountCurrencyTextRect = new RectangleF(valueAmountMoneyRect.Right + 5, 0, valueAmountCurrencyTextSize.Width, _LblCapital.Height);

				// In Arabic the pieces run right to left from the label's right edge, inset by
				// xPos. With a 344-wide label and the widths above: caption at 168, value at 83,
				// currency at 48.
				if (GlobalFlags.IsArabic)
				{
					capitalTextRect = new RectangleF(_LblCapital.Width - (xPos) - capitalTextSize.Width, 0, capitalTextSize.Width,_LblCapital.Height);
					valueAmountMoneyRect = new RectangleF(capitalTextRect.X - valueAmountMoneySize.Width -5, 0, valueAmountMoneySize.Width, _LblCapital.Height);
					valueAmountCurrencyTextRect = new RectangleF(valueAmountMoneyRect.X - valueAmountCurrencyTextSize.Width - 5, 0, valueAmountCurrencyTextSize.Width, _LblCapital.Height);
				}

				StringFormat sf = Common.StringFormatUtil.GetStringFormat(Common.StringFormatUtil.StringFormatType.GenericTypographic,StringAlignment.Center,StringAlignment.Center,
																	Common.GlobalFlags.IsArabic? StringFormatFlags.NoWrap | StringFormatFlags.DirectionRightToLeft : StringFormatFlags.NoWrap);

				using (SolidBrush br = new SolidBrush(_LblCapital.LabelForeColor))
					TextUtils.DrawString(e.Graphics, capitalText, _LblCapital.Font, br, capitalTextRect, sf, false);

				using (SolidBrush br = new SolidBrush(Main.CurrentTheme.PaperTrading_ManuallyPortfolioControl_CapitalColor))
					TextUtils.DrawString(e.Graphics, capitalValue, Main.CurrentTheme.LargeNumberFont.NonResizableFont, br, valueAmountMoneyRect, sf, false);

				using (SolidBrush br = new SolidBrush(_LblCapital.LabelForeColor))
					TextUtils.DrawString(e.Graphics, capitalCurrencyShortName, _LblCapital.Font, br, valueAmountCurrencyTextRect, sf, false);
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex);  
			}

		}

		/// <summary>
		/// Return submits like OK, except while the company box has focus (so Return there stays
		/// with that box) or while OK is disabled during a running request.
		/// </summary>
		private void frm_PaperTradingAddStock_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				if (this._TxtCompany.ContainsFocus || !this._BtnOk.Enabled)
					return;

				btnAddToPortfolioOnClick(sender, e);
			}
		}
		#region Event handlers

		/// <summary>
		/// Validates, turns the selection into OperationType again, and then sends either an order
		/// or a capital update.
		/// </summary>
		private void btnAddToPortfolioOnClick(object sender, EventArgs e)
		{
			if (!IsValid())
				return;

			OperationType operationType =(OperationType)Enum.Parse(typeof(OperationType), ((ExtendedComboBoxItem)_CmboOperation.SelectedItem).ItemValue);

			if (operationType == OperationType.Buy || operationType == OperationType.Sell)
			{
				CompanyRowInfo company = this._TxtCompany.SelectedCompany;
				if (company == null)
					return;

				// A manual stock entry is sent as a market order on the company's market. It uses
				// the symbol without its market suffix, the entered price and whole quantity, and
				// the picker's date as the execution date.
				cls_PaperTradingOrderInfo orderInfo = new cls_PaperTradingOrderInfo();
				orderInfo.AccountID = accountId;
				orderInfo.MarketAbrv = company.Market.Abrv;
				orderInfo.Symbol = company.SymbolWithoutAbrv;
				orderInfo.Type = PaperTradingOrderType.MARKET;
				orderInfo.Side = (operationType == OperationType.Sell ? PaperTradingOrderSide.SELL : PaperTradingOrderSide.BUY);
				orderInfo.Price = (double)this._NumPrice.NumValue;
				orderInfo.Quantity = (int)this._NumQuantity.NumValue;
				orderInfo.ExecutionDate = this._DtpDate.Value;

				AddManualStock(orderInfo);
			}
			else
			{
				// The service receives the action as one of these two literal strings.
				string action = operationType == OperationType.Paybank ? "PayBank" : "Deposit";
				UpdateCapital(action,(double)this._NumAmount.NumValue, _DtpDate.Value);
			}
		}

		/// <summary>
		/// Disables OK and shows the loading image before starting the request; both are undone
		/// only in HandleResponse. Nothing waits on the delegate, and its result arrives through
		/// HandleResponse.
		/// </summary>
		private void AddManualStock(cls_PaperTradingOrderInfo orderInfo)
		{
			_BtnOk.Enabled = false;
			_LoadingPanel.ShowLoadingImage();
			new AddManualStockDelegate(AddManualStockRequest).BeginInvoke(this.accountId, orderInfo, null, null);
		}

		/// <summary>
		/// Runs off the UI thread. After a successful add, the account data is refreshed, and the
		/// refresh response replaces the add response, so a failed refresh is what gets reported.
		/// </summary>
		private void AddManualStockRequest(string accountID, cls_PaperTradingOrderInfo orderInfo)
		{
			PaperTradingResponse response = PaperTradingService.Instance.AddOrder(this.accountId, orderInfo);
			if (response.IsSuccess)
			{
				response = PaperTradingService.Instance.RefreshAccounts(true);
			}

			// Control.BeginInvoke needs a live handle, so when the dialog has already been closed
			// the response is dropped.
			if (!IsHandleCreated || IsDisposed)
				return;

			var delg = new UpdateCapitalResponseDelegate(HandleResponse);
			// Posts the response to the UI thread, where HandleResponse may touch controls.
			BeginInvoke(delg, new object[] { response });
		}

        /// <summary>
        /// Capital counterpart of AddManualStock, with the same disable-and-show-loading sequence
        /// before the request starts.
        /// </summary>
        private void UpdateCapital(string action, double amount, DateTime date)
        {
            _BtnOk.Enabled = false;
            _LoadingPanel.ShowLoadingImage();
            new UpdateCapitalDelegate(UpdateCapitalRequest).BeginInvoke(this.accountId, action, amount, date, null, null);
        }

        /// <summary>
        /// Same pattern as AddManualStockRequest: update the capital, refresh the accounts on
        /// success, and post the last response to the UI thread unless the form is gone.
        /// </summary>
        private void UpdateCapitalRequest(string accountID, string action, double amount, DateTime date)
        {
            PaperTradingResponse response = PaperTradingService.Instance.UpdateAccountCapital(this.accountId, action, amount, date);
            if (response.IsSuccess)
            {
                response = PaperTradingService.Instance.RefreshAccounts(true);
            }

            if (!IsHandleCreated || IsDisposed)
                return;

            var delg = new UpdateCapitalResponseDelegate(HandleResponse);
            BeginInvoke(delg, new object[] { response });
        }

		/// <summary>
		/// Runs on the UI thread. It restores the controls first, so they are usable again on
		/// failure as well as on success.
		/// </summary>
		private void HandleResponse(PaperTradingResponse response)
		{
			_BtnOk.Enabled = true;
			_LoadingPanel.HideLoadingImage();

			// On success the capital text is recomputed from the refreshed account, a pop-up is
			// shown, and every input is reset (no company, zeros, today) for the next entry.
			if (response.IsSuccess)
			{
                //Capital format
                string capitalCurrencyType = PaperTradingService.Instance.GetAccountCurrency(this.accountId);
                // Unlike the constructor, this assumes the account has a currency string that
                // parses as PaperTradingCurrencyType.
                cls_CurrencyInfo capitalCurrencyInfo = PaperTradingService.Instance.GetCurrentCurrency((PaperTradingCurrencyType)Enum.Parse(typeof(PaperTradingCurrencyType), capitalCurrencyType));

			    double capital = PaperTradingService.Instance.Accounts.GetCapital(this.accountId);
                string symbol = MarketsInfoService.Instance.GetMarketGeneralIndexSymbol(capitalCurrencyInfo.MarketAbrv);
                capitalValue = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(symbol, capital, "#,###,##0"); 

				_MsgContainerControl.Message = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Stock added successfully", 48);
				_MsgContainerControl.ShowOnForm(this);

				this._TxtCompany.SetSelectedItem(null);
				this._NumPrice.NumValue = 0;
				this._NumQuantity.NumValue = 0;
				this._NumAmount.NumValue = 0;
				this._DtpDate.Value = DateTime.Now;
			}
			else
			{
                // Failures are reported by the service's own error display, and the inputs are
                // left as entered so they can be corrected.
                PaperTradingService.Instance.ShowErrorMessage(this, response);
			}
		}
		#region Close functionality
		/// <summary>
		/// Closes the dialog with DialogResult.Cancel; completed operations are not undone.
		/// </summary>
		private void btnCloseOnClick(object sender, EventArgs eventArgs)
		{ 
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		#endregion
		#endregion

		/// <summary>
		/// Disposes the container created in InitializeComponent, then the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets the 352x230 starting size that InitDesginer uses for the panel width, before the
		/// final height is computed.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Size = new Size(352, 230);
		}
		#endregion
	}
}
