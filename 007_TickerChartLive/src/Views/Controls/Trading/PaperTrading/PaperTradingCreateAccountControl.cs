/*
 * Builds and runs a paper-trading account form that works in two modes: creating an account, or
 * editing one already saved. The constructor builds the child controls, translates their captions,
 * mirrors them for Arabic and fills the market list from PaperTradingService. Selecting the first
 * market raises the selection handler, which sets the currency label and a default capital. In
 * edit mode, callers call SetProperties to load an account, then IsValid and GetProperties to
 * check the name and copy the entered values back. The reset button only raises ResetClicked, so
 * the owner decides what a reset does.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Common;
using ObtaRia;

using TickerChartLive.Services.Trading.PaperTrading;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.Trading.PaperTrading
{
    public class PaperTradingCreateAccountControl : UserControl
    {
        #region -- Members -------------------------------
        /// <summary>
        /// Raised from the reset button's click handler with a null sender and null arguments, so
        /// handlers must not rely on either.
        /// </summary>
        public event EventHandler ResetClicked;
        /// <summary>
        /// Fixed for the life of the control. It decides whether the capital and markets-heading
        /// rows are shown and which vertical positions the commission and currency rows take, so it
        /// must be set before InitDesigner runs.
        /// </summary>
        private bool _inCreateMode;
        #endregion

        #region -- Constructor ---------------------------
        /// <summary>
        /// The order matters. InitDesigner must create the controls before SetCtrlText and
        /// UpdateLayout touch them. FillAccountCurrency runs last, so the selection it makes can
        /// fill the currency label and the default capital on controls that already exist.
        /// </summary>
        public PaperTradingCreateAccountControl(bool inCreateMode = true)
        {
            _inCreateMode = inCreateMode;
            InitializeComponent();
            // Replaces the 400 by 400 size that InitializeComponent sets.
            this.Size = new Size(400, 349);
            InitDesigner();
            SetCtrlText();
            UpdateLayout();
            FillAccountCurrency();

            // Focus is given on Load rather than here, because the text box can only take focus
            // once the control is loaded.
            this.Load += ctrl_PaperTradingCreateAccount_Load;
        }
        #endregion

        #region -- Private Methods -----------------------
        private void InitDesigner()
        {
            lblAccountName = new FenvoVo.CustomControls.CustomLabel();
            txtAccountName = new FenvoVo.CustomControls.CustomTextBox();
            lblAccountUnits = new FenvoVo.CustomControls.CustomLabel();
            numAccountUnits = new FenvoVo.CustomControls.CustomNumericUpDown();
            lblAccountUnitsSymbole = new FenvoVo.CustomControls.CustomLabel();
            lblAccountCommission = new FenvoVo.CustomControls.CustomLabel();
            numAccountCommission = new FenvoVo.CustomControls.CustomNumericUpDown();
            lblTradingMarkets = new FenvoVo.CustomControls.CustomLabel();
            lblTradingMarketsData = new FenvoVo.CustomControls.CustomLabel();
            // Unlike the other controls, the combo box takes the theme's font in its constructor.
            comboTradingMarkets = new FenvoVo.CustomControls.ComboBox.CustomComboBox(ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont);
            btnResetAccount = new FenvoVo.CustomControls.CustomButton.CustomButton();
            lblHeader = new FenvoVo.CustomControls.CustomLabel();

            //lblAccountName
            lblAccountName.AutoSize = false;
            lblAccountName.BackColor = System.Drawing.Color.Transparent;
            lblAccountName.Location = new System.Drawing.Point(10, 10);
            lblAccountName.Name = "lblAccountName";
            lblAccountName.Size = new System.Drawing.Size(120, 18);
            lblAccountName.TabIndex = 0;
            lblAccountName.Text = "Account ID:";
            lblAccountName.NonResizableFont = true;

            //txtAccountName
            txtAccountName.HideSelection = true;
            txtAccountName.Location = new System.Drawing.Point(140, 8);
            txtAccountName.Size = new System.Drawing.Size(160, 26);
            txtAccountName.MyTabIndex = 1;
            txtAccountName.MyTabStop = true;
            txtAccountName.Name = "txtAccountName";
            txtAccountName.SelectedText = "";
            txtAccountName.SelectionLength = 0;
            txtAccountName.SelectionStart = 0;
            txtAccountName.TabIndex = 1;
            txtAccountName.Focus();
            txtAccountName.SelectAll();
            txtAccountName.NonResizableFont = true;
            txtAccountName.InnerTextBox.KeyPress += txtPaperTradingAccountNameOnKeyPress;

            //lblAccountUnits
            lblAccountUnits.AutoSize = false;
            lblAccountUnits.BackColor = System.Drawing.Color.Transparent;
            lblAccountUnits.Location = new System.Drawing.Point(10, 42);
            lblAccountUnits.Name = "lblAccountUnits";
            lblAccountUnits.Size = new System.Drawing.Size(120, 18);
            lblAccountUnits.TabIndex = 0;
            lblAccountUnits.Text = "Initial Capital";
            lblAccountUnits.NonResizableFont = true;
            // The capital row is shown only when creating an account. In edit mode the field is
            // hidden, but SetProperties still fills it and GetProperties still reads it.
            lblAccountUnits.Visible = _inCreateMode;

            //numAccountUnits
            numAccountUnits.BackColor = System.Drawing.Color.Transparent;
            numAccountUnits.Location = new System.Drawing.Point(140, 40);
            numAccountUnits.MaxValue = decimal.MaxValue;
            numAccountUnits.MinValue = decimal.MinValue;
            numAccountUnits.Name = "numAccountUnits";
            // Default capital before any market is chosen. The market selection handler then
            // overwrites it.
            numAccountUnits.NumValue = 100000M;
            numAccountUnits.ThousandsSeparator = true;
            numAccountUnits.Size = new System.Drawing.Size(160, 26);
            numAccountUnits.TabIndex = 9;
            numAccountUnits.SelectAllText();
            numAccountUnits.Visible = _inCreateMode;

            //lblAccountUnitsSymbole
            lblAccountUnitsSymbole.AutoSize = false;
            lblAccountUnitsSymbole.BackColor = System.Drawing.Color.Transparent;
            lblAccountUnitsSymbole.Location = new System.Drawing.Point(310, 46);
            lblAccountUnitsSymbole.Name = "lblAccountUnitsSymbole";
            lblAccountUnitsSymbole.Size = new System.Drawing.Size(120, 18);
            lblAccountUnitsSymbole.TabIndex = 0;
            lblAccountUnitsSymbole.NonResizableFont = true;

            //lblAccountCommission
            lblAccountCommission.AutoSize = false;
            lblAccountCommission.BackColor = System.Drawing.Color.Transparent;
            // With the capital row hidden, the commission row moves up from y = 74 to y = 42, the
            // slot the capital row would use.
            lblAccountCommission.Location = new System.Drawing.Point(10, _inCreateMode ? 74 : 42);
            lblAccountCommission.Name = "lblAccountCommission";
            lblAccountCommission.Size = new System.Drawing.Size(120, 18);
            lblAccountCommission.TabIndex = 0;
            lblAccountCommission.Text = "Commission %";
            lblAccountCommission.NonResizableFont = true;

            //numAccountCommission
            numAccountCommission.BackColor = System.Drawing.Color.Transparent;
            // Sits 2 pixels above its label, the same offset the name and capital fields use
            // (label at 10, field at 8).
            numAccountCommission.Location = new System.Drawing.Point(140, _inCreateMode ? 72 : 40);
            numAccountCommission.MaxValue = decimal.MaxValue;
            numAccountCommission.DecimalPlaces = 5;
            // The int array holds decimal bits, and the scale is in bits 16 to 23 of the fourth
            // element. Since 327680 is 5 shifted left by 16, this is 1 at scale 5, which gives a
            // step and minimum of 0.00001.
            numAccountCommission.Step = new decimal(new int[] { 1, 0, 0, 327680 });
            numAccountCommission.MinValue = new decimal(new int[] { 1, 0, 0, 327680 });
            numAccountCommission.Name = "numAccountCommission";
            // Same encoding: 155 at scale 5 is 0.00155, which matches the text set below and the
            // five decimal places.
            numAccountCommission.NumValue = new decimal(new int[] { 155, 0, 0, 327680 });
            numAccountCommission.Size = new System.Drawing.Size(160, 26);
            numAccountCommission.TabIndex = 9;
            numAccountCommission.Text = "0.00155";
            numAccountCommission.SelectAllText();

            //lblTradingMarkets
            lblTradingMarkets.AutoSize = true;
            lblTradingMarkets.BackColor = System.Drawing.Color.Transparent;
            lblTradingMarkets.Location = new System.Drawing.Point(10, 115);
            lblTradingMarkets.Name = "lblTradingMarkets";
            lblTradingMarkets.Text = "Trading markets";
            lblTradingMarkets.Size = new System.Drawing.Size(120, 18);
            lblTradingMarkets.TabIndex = 0;
            lblTradingMarkets.NonResizableFont = true;
            lblTradingMarkets.Visible = _inCreateMode;

            //lblTradingMarketsData
            lblTradingMarketsData.AutoSize = false;
            lblTradingMarketsData.BackColor = System.Drawing.Color.Transparent;
            // In create mode, the currency row is indented under the visible markets heading, ten
            // pixels below it. In edit mode it takes y = 74, the slot the commission row leaves
            // empty.
            if (lblTradingMarkets.Visible)
            {
                lblTradingMarketsData.Location = new System.Drawing.Point(40, lblTradingMarkets.Bottom + 10);
            }
            else
            {
                lblTradingMarketsData.Location = new System.Drawing.Point(10, 74);
            }
            lblTradingMarketsData.Name = "lblTradingMarketsData";
            lblTradingMarketsData.Size = new System.Drawing.Size(100, 18);
            lblTradingMarketsData.TabIndex = 0;
            lblTradingMarketsData.Text = "Currency";
            lblTradingMarketsData.NonResizableFont = true;

            //comboTradingMarkets
            comboTradingMarkets.BackColor = System.Drawing.Color.Transparent;
            // Placed from the label's final Y, so the combo box follows whichever branch above was
            // taken.
            comboTradingMarkets.Location = new System.Drawing.Point(140, lblTradingMarketsData.Location.Y - 2);
            comboTradingMarkets.SelectedIndex = -1;
            comboTradingMarkets.SelectedItem = null;
            comboTradingMarkets.Size = new System.Drawing.Size(160, 26);
            comboTradingMarkets.NonResizableFont = true;
            // Subscribed before FillAccountCurrency selects an item, so that first selection
            // already updates the currency label and the capital.
            comboTradingMarkets.ComboBox_SelectedIndexChanged += comboTradingMarkets_ComboBox_SelectedIndexChanged;

            //btnResetAccount
            btnResetAccount.Location = new System.Drawing.Point(240, 250);
            btnResetAccount.Name = "btnResetAccount";
            btnResetAccount.Size = new System.Drawing.Size(150, 22);
            btnResetAccount.TabIndex = 7;
            btnResetAccount.NonResizableFont = true;
            btnResetAccount.Click += btnResetAccountOnClick;

            //lblHeader
            lblHeader.BackColor = System.Drawing.Color.Transparent;
            lblHeader.Location = new System.Drawing.Point(10, 220);
            lblHeader.Name = "lblHeader";
            lblHeader.Size = new System.Drawing.Size(380, 18);
            lblHeader.NonResizableFont = true;

            //Me
            this.Controls.Add(lblHeader);
            this.Controls.Add(lblAccountName);
            this.Controls.Add(txtAccountName);
            this.Controls.Add(lblAccountUnits);
            this.Controls.Add(numAccountUnits);
            this.Controls.Add(lblAccountUnitsSymbole);
            this.Controls.Add(lblAccountCommission);
            this.Controls.Add(numAccountCommission);
            this.Controls.Add(lblTradingMarkets);
            this.Controls.Add(lblTradingMarketsData);
            this.Controls.Add(comboTradingMarkets);
            this.Controls.Add(btnResetAccount);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public void UpdateLayout()
        {
            // Runs only when GlobalFlags.IsArabic is set, so in other languages the layout stays
            // as InitDesigner placed it.
            if (GlobalFlags.IsArabic)
            {
                this.RightToLeft = RightToLeft.Yes;
                // Mirrors every positioned control except lblHeader, which is not in the array and
                // keeps its position.
                ControlMirroringUtils.MirrorControls(new Control[] { lblAccountName, lblAccountUnits, lblAccountUnitsSymbole, lblAccountCommission, lblTradingMarkets, lblTradingMarketsData, txtAccountName, numAccountUnits, numAccountCommission, comboTradingMarkets, btnResetAccount }, false, false);
            }
        }

        private void SetCtrlText()
        {
            // Each string holds two parts split by a semicolon, and a number is passed with it.
            // The text set in InitDesigner is overwritten here.
            lblAccountName.Text = TcTextTranslation.ArabizingFormText("Account Name;اسم الحساب", 1);
            lblAccountUnits.Text = TcTextTranslation.ArabizingFormText("Initial Capital;رأس المال المبدئي", 5);
            lblAccountCommission.Text = TcTextTranslation.ArabizingFormText("Commission_;بلاش", 6);
            lblTradingMarkets.Text = TcTextTranslation.ArabizingFormText("Trading Markets;أسواق التداول", 39);
            lblTradingMarketsData.Text = TcTextTranslation.ArabizingFormText("Currency;العملة", 23);
            btnResetAccount.Text = TcTextTranslation.ArabizingFormText("Reset;بلاش", 6);
        }

        private void FillAccountCurrency()
        {
            // Each market becomes one combo item made from its Abrv and Name. The item's ItemValue
            // is what the handlers and GetProperties use later.
            var tradingMarkets = PaperTradingService.Instance.GetTradingMarkets();
            foreach (cls_TradingMarket tradingMarker in tradingMarkets)
            {
                comboTradingMarkets.Items.Add(new ExtendedComboBoxItem(tradingMarker.Abrv, tradingMarker.Name));
            }
            // With only one market there is nothing to choose, so the list is locked. The single
            // item is still selected below.
            if (tradingMarkets.Count == 1)
            {
                comboTradingMarkets.Enabled = false;
            }


            // Changing the index raises comboTradingMarkets_ComboBox_SelectedIndexChanged, which
            // sets the currency symbol and the default capital.
            comboTradingMarkets.SelectedIndex = 0;
        }
        #endregion

        #region -- Events Handlers -----------------------
        private void ctrl_PaperTradingCreateAccount_Load(object sender, EventArgs eventArgs)
        {
            txtAccountName.Select();
        }

        /// <summary>
        /// Filters typed characters only. Letters, digits, underscore, space and control characters
        /// such as Backspace pass. Anything else, for example '-' or '.', is swallowed by setting
        /// Handled.
        /// </summary>
        private void txtPaperTradingAccountNameOnKeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar)
                    && !char.IsDigit(e.KeyChar)
                    && !char.IsLetter(e.KeyChar)
                    && e.KeyChar != '_'
                    && e.KeyChar != ' ')
            {
                e.Handled = true;
            }
        }

        private void comboTradingMarkets_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Casts the selected item, so it expects a selection to exist whenever the index
            // changes.
            string currency = ((ExtendedComboBoxItem)comboTradingMarkets.SelectedItem).ItemValue;
            lblAccountUnitsSymbole.Text = PaperTradingService.Instance.GetCurrenyShortName(currency);
            // Picks a default capital by market value. "ILS" gives 100,000,000 and any other value
            // gives 100,000. This overwrites whatever capital was entered, which is why
            // SetProperties sets the capital again afterwards.
            if (currency == "ILS")
            {
                numAccountUnits.NumValue = new decimal(100000000);
            }
            else
            {
                numAccountUnits.NumValue = new decimal(100000);
            }
        }

        private void btnResetAccountOnClick(object sender, EventArgs eventArgs)
        {
            ResetClicked(null, null);
        }
        #endregion

        #region -- Public Methods ------------------------
        /// <summary>
        /// Checks only the name length. Validation is in IsValid and input filtering is in the key
        /// handler, so changing one does not change the other.
        /// </summary>
        public bool IsValid()
        {
            // Counts every character, spaces included. "abc" fails with an error box and the text
            // reselected; "abcd" passes.
            if (txtAccountName.Text.Length < 4)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Please enter an account name with more then three signs;الرجاء إدخال اسم حساب بأكثر من ثلاثة أحرف", 0), "", TcTextTranslation.ArabizingFormText("Name is too short;الاسم قصير للغاية", 32)), ParentForm, false);
                txtAccountName.Focus();
                txtAccountName.InnerTextBox.SelectAll();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Init the modify page with the current account's properties
        /// </summary>
        public void SetProperties(TickerChartLive_Properties.cls_PaperTradingAccountInfo accountProparties)
        {
            // Meant for edit mode, where the constructor was passed false. Capital and commission
            // are converted to strings and then parsed back to decimal through ConversionUtils.
            txtAccountName.Text = accountProparties.Name;
            // Set before the market is selected below. That selection fires the currency handler,
            // which resets the capital field to the market default, so the loaded capital is set
            // again after the selection.
            numAccountUnits.NumValue = ConversionUtils.ToDecimal(accountProparties.Capital.ToString());
            numAccountCommission.NumValue = (ConversionUtils.ToDecimal(accountProparties.Commission.ToString()));
            // The market comes from the service, looked up by the account ID, not from the info
            // object passed in.
            string market = PaperTradingService.Instance.Accounts.GetAccountMarket(accountProparties.ID);

            // Compares each item's ItemValue with that market. If none matches, the selection made
            // by FillAccountCurrency stays in place.
            foreach (ExtendedComboBoxItem item in comboTradingMarkets.Items)
            {
                if (item.ItemValue == market)
                {
                    comboTradingMarkets.SelectedItem = item;
                    break;
                }
            }
            numAccountUnits.NumValue = ConversionUtils.ToDecimal(accountProparties.Capital.ToString());
            // Locks the market in edit mode, so the currency saved by GetProperties stays the
            // account's existing one.
            comboTradingMarkets.Enabled = false;


        }

        /// <summary>
        /// Get the information from this panel
        /// </summary>
        public void GetProperties(TickerChartLive_Properties.cls_PaperTradingAccountInfo accountProparties)
        {
            // Copies the fields back into the caller's object. The capital is copied even when its
            // row is hidden.
            accountProparties.Name = txtAccountName.Text;
            accountProparties.Capital = ConversionUtils.ToDouble(numAccountUnits.NumValue);
            accountProparties.Commission = ConversionUtils.ToDouble(numAccountCommission.NumValue);
            // Reads the market key from the selected item and stores the currency abbreviation the
            // service returns for it, not the key itself.
            string market = ((ExtendedComboBoxItem)(comboTradingMarkets.SelectedItem)).ItemValue;
            accountProparties.Currency = PaperTradingService.Instance.GetCurrenyAbrv(market);

        }
        #endregion

        #region -- Design --------------------------------
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        internal FenvoVo.CustomControls.CustomLabel lblAccountName;
        internal FenvoVo.CustomControls.CustomTextBox txtAccountName;
        internal FenvoVo.CustomControls.CustomLabel lblAccountUnits;
        internal FenvoVo.CustomControls.CustomNumericUpDown numAccountUnits;
        internal FenvoVo.CustomControls.CustomLabel lblAccountUnitsSymbole;
        internal FenvoVo.CustomControls.CustomLabel lblAccountCommission;
        internal FenvoVo.CustomControls.CustomNumericUpDown numAccountCommission;
        internal FenvoVo.CustomControls.CustomLabel lblTradingMarkets;
        internal FenvoVo.CustomControls.CustomLabel lblTradingMarketsData;
        internal FenvoVo.CustomControls.ComboBox.CustomComboBox comboTradingMarkets;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnResetAccount;
        internal FenvoVo.CustomControls.CustomLabel lblHeader;

        /// <summary>
        /// Dispose used resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The child controls added to Controls
            // are disposed by base.Dispose.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.Size = new System.Drawing.Size(400, 400);
        }
        #endregion

    }
}
