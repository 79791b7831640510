/*
 * A WinForms user control where an alert's options are picked and read back: its scope ("Apply
 * For", with a market list or a symbol picker), its reactivation interval and its expiry. The
 * constructor derives two visibility flags from the alert type and keeps only markets authorized
 * for backtesting. It then builds and places the child controls, fills every combo box and loads
 * any existing settings through SetAlertOptions. The caller later runs IsValidAlertOption and
 * GetAlertOptions to copy the choices into a clsAlertInfo. The _symbols list is shared state:
 * SetAlertOptions, SetWatchlistSymbols and the symbol dialog write it, and validation and
 * GetAlertOptions read it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common;
using Common.Market;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Views.Dialogs.BackTesting;
using TickerChartLive_Properties;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using ServerLogger = Common.ServerLogger;

namespace TickerChartLive.Views.Controls.Alerts
{
    public class AlertOptionsControl : UserControl
    {
        #region Fields

        /// <summary>
        /// True only for Filtering and TECHNICAL alerts; controls whether the Apply For row exists
        /// at all and, through it, every scope-related branch below.
        /// </summary>
        private bool _technicalDataGroupBoxVisible;
        /// <summary>
        /// False for Market and Filtering alerts, which hides the Reactivate row, though its combo
        /// is still filled and still read back by GetAlertOptions.
        /// </summary>
        private bool _tickBasedGroupBoxVisible;
        /// <summary>
        /// Symbols the alert applies to; replaced wholesale rather than edited in place by most
        /// writers, so the instance can change between calls.
        /// </summary>
        private List<string> _symbols;
        private readonly AlertParams m_alertParams;
        /// <summary>
        /// Markets the session may use for backtesting, in WatchlistsService order; _cmbMarket
        /// items are added in the same order, so a combo index maps to an entry here.
        /// </summary>
        private readonly List<MarketRowInfo> m_allAvailableMarkets;

        #endregion

        #region Controls

        #region Labels

        private CustomHeadline _headline;

        private CustomLabel _applyForLabel;

        private CustomLabel _expiryDateLabel;

        private CustomLabel _reactivateLabel;

        #endregion

        #region Combo Boxes

        private CustomComboBox _cmbApplyFor;

        private CustomComboBox _cmbExpiryDate;

        private CustomComboBox _cmbReactivate;

        private CustomComboBox _cmbMarket;

        #endregion

        #region Buttons

        private CustomButton _btnSelectSymbols;

        #endregion

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructor

        /// <summary>
        /// The order matters: the market list must exist before FillAvailableMarkets, controls must
        /// exist before text and mirroring, and lists must be filled before SetAlertOptions selects
        /// entries by index.
        /// </summary>
        public AlertOptionsControl(AlertParams alertParams)
        {
            this.m_alertParams = alertParams;
            _technicalDataGroupBoxVisible = alertParams.AlertInfo.AlertType == AlertType.Filtering || alertParams.AlertInfo.AlertType == AlertType.TECHNICAL;
            _tickBasedGroupBoxVisible = alertParams.AlertInfo.AlertType != AlertType.Market && alertParams.AlertInfo.AlertType != AlertType.Filtering;
            _symbols = new List<string>();

            m_allAvailableMarkets = new List<MarketRowInfo>();
            foreach (MarketRowInfo m in WatchlistsService.Instance.GetAllMarkets())
            {
                // Markets failing the Backtesting check are dropped here, so they never appear in
                // _cmbMarket.
                if (AuthorizationService.Instance.IsAuthorized(FeatureType.Backtesting, m.Abrv))
                    m_allAvailableMarkets.Add(m);
            }
            // Sets the 426-pixel width that UpdateLayout mirrors against; InitDesigner later
            // overrides the height.
            InitializeComponent();
            InitDesigner();

            SetControlsText();
            UpdateLayout();

            // The Apply For change handler is already attached by InitDesigner when these fills
            // set their first selection.
            FillAvailableMarkets();
            FillApplyForOption(alertParams.AlertInfo);
            FillAvailableExpiryDates();
            FillAvailableReactivateMinutes(alertParams.AlertInfo);
            // The constructor passes the same object it stored in m_alertParams, so both
            // references agree on this first call.
            SetAlertOptions(alertParams);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds the child controls by hand and stacks them vertically, skipping rows hidden by
        /// the two flags so no gap is left.
        /// </summary>
        private void InitDesigner()
        {
            _headline = new CustomHeadline();
            _applyForLabel = new CustomLabel();
            _cmbApplyFor = new CustomComboBox();
            _btnSelectSymbols = new CustomButton();
            _cmbMarket = new CustomComboBox();
            _expiryDateLabel = new CustomLabel();
            _cmbExpiryDate = new CustomComboBox();
            _reactivateLabel = new CustomLabel();
            _cmbReactivate = new CustomComboBox();
            // Layout is suspended while positions are set and resumed once all controls are added.
            this.SuspendLayout();
            // 
            // Headline
            // 
            this._headline.BackColor = System.Drawing.Color.Transparent;
            this._headline.Location = new System.Drawing.Point(18, 3);
            this._headline.Size = new System.Drawing.Size(386, 19);
            this._headline.NonResizableFont = true;
            this._headline.TabStop = false;
            // 
            // Combobox ApplyFor
            // 
            this._cmbApplyFor.BackColor = System.Drawing.Color.Transparent;
            // With the headline at Y 3 and height 19, its bottom is 22, so this row starts at Y
            // 28.
            this._cmbApplyFor.Location = new System.Drawing.Point(189, this._headline.Bottom + 6);
            _cmbApplyFor.SelectedIndex = -1;
            _cmbApplyFor.SelectedItem = null;
            this._cmbApplyFor.Size = new System.Drawing.Size(100, 23);
            this._cmbApplyFor.TabIndex = 1;
            this._cmbApplyFor.NonResizableFont = true;
            this._cmbApplyFor.Visible = _technicalDataGroupBoxVisible;
            this._cmbApplyFor.ComboBox_SelectedIndexChanged += CmboApplyFor_SelectedIndexChanged;
            // 
            // Applyfor Label
            // 
            this._applyForLabel.AutoSize = false;
            this._applyForLabel.BackColor = System.Drawing.Color.Transparent;
            this._applyForLabel.Location = new System.Drawing.Point(64, this._cmbApplyFor.Location.Y + 3);
            this._applyForLabel.Size = new System.Drawing.Size(120, 18);
            this._applyForLabel.NonResizableFont = true;
            this._applyForLabel.TabStop = false;
            this._applyForLabel.Visible = _technicalDataGroupBoxVisible;
            // 
            // btnSelectSymbols
            // 
            this._btnSelectSymbols.Location = new System.Drawing.Point(this._cmbApplyFor.Right + 5, this._cmbApplyFor.Location.Y + 1);
            this._btnSelectSymbols.Size = new System.Drawing.Size(100, 21);
            this._btnSelectSymbols.TabIndex = 4;
            this._btnSelectSymbols.NonResizableFont = true;
            this._btnSelectSymbols.Visible = false;
            this._btnSelectSymbols.Click += BtnSelectSymbolsOnClick;
            // 
            // Combobox Market
            // 
            this._cmbMarket.BackColor = System.Drawing.Color.Transparent;
            // Same X as the symbol button, so whichever of the two is visible appears in the same
            // place.
            this._cmbMarket.Location = new System.Drawing.Point(this._btnSelectSymbols.Left, this._cmbApplyFor.Top);
            _cmbMarket.SelectedIndex = -1;
            _cmbMarket.SelectedItem = null;
            this._cmbMarket.Size = new System.Drawing.Size(100, 23);
            this._cmbMarket.TabIndex = 2;
            this._cmbMarket.NonResizableFont = true;
            this._cmbMarket.Visible = false;
            // 
            // Combobox ReactivateAlert
            // 
            this._cmbReactivate.BackColor = System.Drawing.Color.Transparent;
            // For a TECHNICAL alert this row goes below Apply For (28 + 23 + 8 = 59); when Apply
            // For is hidden it moves up to Y 28.
            this._cmbReactivate.Location = new System.Drawing.Point(189, !_technicalDataGroupBoxVisible ? (_headline.Bottom + 6) : (_cmbApplyFor.Bottom + 8));
            this._cmbReactivate.Size = new System.Drawing.Size(205, 23);
            this._cmbReactivate.TabIndex = 1;
            this._cmbReactivate.NonResizableFont = true;
            this._cmbReactivate.Visible = _tickBasedGroupBoxVisible;
            // 
            // Reactivate Label
            // 
            this._reactivateLabel.AutoSize = false;
            this._reactivateLabel.BackColor = System.Drawing.Color.Transparent;
            this._reactivateLabel.Location = new System.Drawing.Point(64, this._cmbReactivate.Location.Y + 3);
            this._reactivateLabel.Size = new System.Drawing.Size(120, 18);
            this._reactivateLabel.NonResizableFont = true;
            this._reactivateLabel.TabStop = false;
            this._reactivateLabel.Visible = _tickBasedGroupBoxVisible;
            // 
            // Combobox ExpiryDate
            // 
            this._cmbExpiryDate.BackColor = System.Drawing.Color.Transparent;
            // Stacks below the lowest visible row. TECHNICAL: 59 + 23 + 8 = 90. Market type, with
            // both flags false: directly under the headline at 28.
            this._cmbExpiryDate.Location = new System.Drawing.Point(189, !_tickBasedGroupBoxVisible ? (!_technicalDataGroupBoxVisible ? (this._headline.Bottom + 6) : (this._cmbApplyFor.Bottom + 8)) : (this._cmbReactivate.Bottom + 8));
            this._cmbExpiryDate.Size = new System.Drawing.Size(205, 23);
            this._cmbExpiryDate.NonResizableFont = true;
            // 
            // ExpiryDate Label
            // 
            this._expiryDateLabel.AutoSize = false;
            this._expiryDateLabel.BackColor = System.Drawing.Color.Transparent;
            this._expiryDateLabel.Location = new System.Drawing.Point(64, this._cmbExpiryDate.Location.Y + 3);
            this._expiryDateLabel.Size = new System.Drawing.Size(120, 18);
            this._expiryDateLabel.NonResizableFont = true;
            this._expiryDateLabel.TabStop = false;
            // 
            // Set control height
            // 
            this.Height = this._cmbExpiryDate.Bottom + 5;
            this.Controls.Add(this._headline);
            this.Controls.Add(this._cmbExpiryDate);
            this.Controls.Add(this._expiryDateLabel);
            this.Controls.Add(this._reactivateLabel);
            this.Controls.Add(this._cmbReactivate);
            this.Controls.Add(this._btnSelectSymbols);
            this.Controls.Add(this._applyForLabel);
            this.Controls.Add(this._cmbApplyFor);
            this.Controls.Add(this._cmbMarket);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Each caption goes through TcTextTranslation with a numeric key, so the displayed text
        /// depends on the active language.
        /// </summary>
        private void SetControlsText()
        {
            _headline.HeadlineText = TcTextTranslation.ArabizingFormText("Alert Options", 118);
            _applyForLabel.Text = TcTextTranslation.ArabizingFormText("Apply For", 10);
            _expiryDateLabel.Text = TcTextTranslation.ArabizingFormText("Expiry Date", 10);
            _reactivateLabel.Text = TcTextTranslation.ArabizingFormText("Reactivate", 92);
            _btnSelectSymbols.Text = TcTextTranslation.ArabizingFormText("Select Symbols", 170);
        }

        /// <summary>
        /// Runs only in Arabic mode and mirrors every child horizontally. New Left = Width −
        /// control width − old Left, so _cmbApplyFor at 189 with width 100 moves to 426 − 100 − 189
        /// = 137.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic) return;
            this.RightToLeft = RightToLeft.Yes;

            // Must run after InitDesigner has added the controls, because only controls already in
            // Controls are moved.
            foreach (Control ctrl in Controls)
            {
                ctrl.Location = new System.Drawing.Point(this.Width - ctrl.Width - ctrl.Left, ctrl.Top);
            }
        }

        /// <summary>
        /// Selects the item whose value equals the stored option by ordinal string comparison; if
        /// nothing matches, the first item chosen by FillAvailableReactivateMinutes stays selected.
        /// </summary>
        private void SetReactivateMinutes(clsAlertInfo alertInfo)
        {
            foreach (ExtendedComboBoxItem item in _cmbReactivate.Items)
            {
                if (item.ItemValue == alertInfo.ReactivateOption)
                {
                    // Uses the event-free setter, so loading a saved value raises no change
                    // handlers.
                    _cmbReactivate.SelectedItemWithoutEvents = item;
                    break;
                }
            }
        }

        /// <summary>
        /// Maps the saved lifetime onto the nearest expiry entry at or above it. Example: 6.2 days
        /// rounds up to 7, which selects index 3 ("7"). Zero or negative spans select index 0.
        /// </summary>
        private void SetExpiryDate(clsAlertInfo alertInfo)
        {
            try
            {
                // Measured from UpdatedAt rather than from now, so the choice reflects the
                // lifetime set when the alert was saved.
                var days = (alertInfo.ExpiryTime - alertInfo.UpdatedAt).TotalDays;
                var totalDays = (int)Math.Ceiling(days);

                if (totalDays <= 1)
                {
                    _cmbExpiryDate.SelectedIndex = 0;
                    return;
                }
                if (totalDays <= 2)
                {
                    _cmbExpiryDate.SelectedIndex = 1;
                    return;
                }
                if (totalDays <= 3)
                {
                    _cmbExpiryDate.SelectedIndex = 2;
                    return;
                }
                if (totalDays <= 7)
                {
                    _cmbExpiryDate.SelectedIndex = 3;
                    return;
                }
                if (totalDays <= 14)
                {
                    _cmbExpiryDate.SelectedIndex = 4;
                    return;
                }
                if (totalDays <= 30)
                {
                    _cmbExpiryDate.SelectedIndex = 5;
                    return;
                }

                // A span above 30 days falls back to index 2 ("3"), and the raised exception is
                // caught below and only logged.
                _cmbExpiryDate.SelectedIndex = 2;
                throw new Exception("Unexpected expiry date.");
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Item order depends on type: TECHNICAL gets Company(0), Watchlist(1), Market(2);
        /// Filtering gets Watchlist(0), Market(1). Every index-based selection in this class relies
        /// on that order.
        /// </summary>
        private void FillApplyForOption(clsAlertInfo alertInfo)
        {
            try
            {
                // Without the Apply For row the combo stays empty; the finally block still resumes
                // layout.
                if (!_technicalDataGroupBoxVisible) return;
                _cmbApplyFor.SuspendLayout();
                _cmbApplyFor.Items.Clear();

                if (alertInfo.AlertType == AlertType.TECHNICAL)
                    _cmbApplyFor.Items.Add(new ExtendedComboBoxItem("Company", TcTextTranslation.ArabizingFormText("Company", 162)));

                _cmbApplyFor.Items.Add(new ExtendedComboBoxItem("Watchlist", TcTextTranslation.ArabizingFormText("Watchlist", 163)));
                _cmbApplyFor.Items.Add(new ExtendedComboBoxItem("Market", TcTextTranslation.ArabizingFormText("Market", 164)));

                _cmbApplyFor.SelectedIndex = 0;
            }
            finally
            {
                _cmbApplyFor.ResumeLayout();
            }
        }

        /// <summary>
        /// Each item carries the market abbreviation as its value and the short name as its text;
        /// CmboMarketSetSelectedIndex matches on the abbreviation.
        /// </summary>
        private void FillAvailableMarkets()
        {
            try
            {
                _cmbMarket.SuspendLayout();
                _cmbMarket.Items.Clear();

                foreach (MarketRowInfo market in m_allAvailableMarkets)
                {
                    _cmbMarket.Items.Add(new ExtendedComboBoxItem(market.Abrv, market.ShortName));
                }
                _cmbMarket.SelectedIndex = 0;
            }
            finally
            {
                _cmbMarket.ResumeLayout();
            }
        }

        /// <summary>
        /// Item values are day counts as strings; GetAlertOptions turns the selected one into the
        /// expiry date, and SetExpiryDate maps back by index, so the six entries must keep this
        /// order.
        /// </summary>
        private void FillAvailableExpiryDates()
        {
            try
            {
                _cmbExpiryDate.SuspendLayout();
                _cmbExpiryDate.Items.Clear();
                _cmbExpiryDate.Items.Add(new ExtendedComboBoxItem("1", TcTextTranslation.ArabizingFormText("1 Day", 24)));
                _cmbExpiryDate.Items.Add(new ExtendedComboBoxItem("2", TcTextTranslation.ArabizingFormText("2 Days", 25)));
                _cmbExpiryDate.Items.Add(new ExtendedComboBoxItem("3", TcTextTranslation.ArabizingFormText("3 Days", 26)));
                _cmbExpiryDate.Items.Add(new ExtendedComboBoxItem("7", TcTextTranslation.ArabizingFormText("Week", 27)));
                _cmbExpiryDate.Items.Add(new ExtendedComboBoxItem("14", TcTextTranslation.ArabizingFormText("2 Weeks", 86)));
                _cmbExpiryDate.Items.Add(new ExtendedComboBoxItem("30", TcTextTranslation.ArabizingFormText("Month", 87)));

                // Index 2 makes three days the default for new alerts.
                _cmbExpiryDate.SelectedIndex = 2;
            }
            finally
            {
                _cmbExpiryDate.ResumeLayout();
            }
        }

        /// <summary>
        /// Values are minute counts as strings and are written unchanged to ReactivateOption; the
        /// available set differs per alert type, so an option saved under one type is not listed
        /// under another.
        /// </summary>
        private void FillAvailableReactivateMinutes(clsAlertInfo alertInfo)
        {
            try
            {
                _cmbReactivate.SuspendLayout();
                _cmbReactivate.Items.Clear();
                switch (alertInfo.AlertType)
                {
                    case AlertType.TECHNICAL:
                        _cmbReactivate.Items.Add(new ExtendedComboBoxItem("2", TcTextTranslation.ArabizingFormText("Immediately", 94)));
                        _cmbReactivate.Items.Add(new ExtendedComboBoxItem("4", TcTextTranslation.ArabizingFormText("4 Minutes", 95)));
                        _cmbReactivate.Items.Add(new ExtendedComboBoxItem("6", TcTextTranslation.ArabizingFormText("6 Minutes", 96)));
                        _cmbReactivate.Items.Add(new ExtendedComboBoxItem("8", TcTextTranslation.ArabizingFormText("8 Minutes", 97)));
                        break;
                    case AlertType.Filtering:
                        _cmbReactivate.Items.Add(new ExtendedComboBoxItem("16", TcTextTranslation.ArabizingFormText("16 Minutes", 100)));
                        break;
                    case AlertType.Watchlist:
                        _cmbReactivate.Items.Add(new ExtendedComboBoxItem("5", TcTextTranslation.ArabizingFormText("5 Minutes", 98)));
                        _cmbReactivate.Items.Add(new ExtendedComboBoxItem("10", TcTextTranslation.ArabizingFormText("10 Minutes", 99)));
                        break;
                    case AlertType.Market:
                        _cmbReactivate.Items.Add(new ExtendedComboBoxItem("1", TcTextTranslation.ArabizingFormText("Every minute", 94)));
                        break;
                    default:
                        break;
                }

                _cmbReactivate.SelectedIndex = 0;
            }
            finally
            {
                _cmbReactivate.ResumeLayout();
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// New alerts, those with no EquationDescriptionInfo, only seed the symbol list and keep
        /// the fill defaults. Existing alerts restore scope, reactivation and expiry, then lock the
        /// scope controls.
        /// </summary>
        public void SetAlertOptions(AlertParams alertParams)
        {
            if (alertParams.AlertInfo.EquationDescriptionInfo == null)
            {
                // Reads the type from m_alertParams but the Filtering branch below reads the
                // parameter; they match when called from the constructor.
                if (m_alertParams.AlertInfo.AlertType == AlertType.TECHNICAL)
                {
                    // A TECHNICAL alert always includes its own symbol, added once.
                    string symbol = ((TechnicalAlertParams)m_alertParams).Symbol;
                    if (!_symbols.Contains(symbol))
                        _symbols.Add(symbol);
                }
                else if (alertParams.AlertInfo.AlertType == AlertType.Filtering)
                {
                    FilterAlertParams tempAlert = (FilterAlertParams)alertParams;
                    if (string.IsNullOrEmpty(tempAlert.WatchlistID) == false)
                        SetWatchlistSymbols(tempAlert.WatchlistID, tempAlert.SectorID);
                }
                // The early return skips SetReactivateMinutes and SetExpiryDate, so a new alert
                // keeps the first reactivate item and the three-day expiry.
                return;
            }
            if (_technicalDataGroupBoxVisible)
            {
                _symbols = new List<string>(m_alertParams.AlertInfo.Symbols);

                if (_symbols == null || _symbols.Count == 0)
                {
                    // With no saved symbols, the scope is a market: select the Watchlist item and
                    // the saved market.
                    CmboMarketSetSelectedIndex(m_alertParams.AlertInfo.Market);
                }
                else
                {
                    // Picks the item value by type: a single-symbol TECHNICAL alert → Company;
                    // Filtering → index 1 (Market); any other TECHNICAL → index 2 (Market).
                    if (_symbols.Count == 1 && alertParams.AlertInfo.AlertType == AlertType.TECHNICAL)
                        _cmbApplyFor.SelectedIndex = 0;
                    else if (alertParams.AlertInfo.AlertType == AlertType.Filtering)
                        _cmbApplyFor.SelectedIndex = 1;
                    else
                        _cmbApplyFor.SelectedIndex = 2;
                }
                // Scope is fixed once an alert exists, so all three scope controls are disabled in
                // edit mode.
                _cmbApplyFor.Enabled = false;
                _btnSelectSymbols.Enabled = false;
                _cmbMarket.Enabled = false;
            }
            SetReactivateMinutes(alertParams.AlertInfo);
            SetExpiryDate(alertParams.AlertInfo);
        }

        /// <summary>
        /// In edit mode, or when Apply For is hidden, only expiry and reactivation are written; the
        /// alert's scope fields are left as they are.
        /// </summary>
        public void GetAlertOptions(clsAlertInfo alertInfo, bool inEditMode)
        {
            if (!inEditMode && _technicalDataGroupBoxVisible)
            {
                // The selected item's value decides the scope; "Company" leaves Symbols and Market
                // untouched.
                var alertType = ((ExtendedComboBoxItem)_cmbApplyFor.SelectedItem).ItemValue;
                if (alertType == "Market")
                {
                    // The market is taken from the first symbol's company; if that company is
                    // unknown, the alert info is left unchanged.
                    var companyInfo = MarketsInfoService.Instance.GetCompanyInfo(_symbols[0]);
                    if (companyInfo != null)
                    {
                        alertInfo.Symbols = _symbols.ToArray();
                        alertInfo.Market = companyInfo.Market.Abrv;
                    }
                }
                else if (alertType == "Watchlist")
                {
                    alertInfo.Market = m_allAvailableMarkets.Count > 0 ? m_allAvailableMarkets[_cmbMarket.SelectedIndex].Abrv : m_allAvailableMarkets[0].Abrv;
                    alertInfo.Symbols = new string[0];
                }
            }

            // Expiry is midnight of the current server date plus the chosen day count; choosing
            // "7" gives that date + 7 days at 00:00.
            alertInfo.ExpiryTime = AuthorizationSessionService.Instance.CurrentServerDate.Date.AddDays(((ExtendedComboBoxItem)_cmbExpiryDate.SelectedItem).ItemValue.ToInt());
            // Copied as the item's string value, the same form SetReactivateMinutes compares
            // against when loading.
            alertInfo.ReactivateOption = ((ExtendedComboBoxItem)_cmbReactivate.SelectedItem).ItemValue;
        }

        /// <summary>
        /// Fails only when the "Market" item is chosen with no symbols, which is also the case
        /// where GetAlertOptions reads _symbols[0]. Running this check first keeps that read on a
        /// non-empty list.
        /// </summary>
        public bool IsValidAlertOption()
        {
            if (_technicalDataGroupBoxVisible && ((ExtendedComboBoxItem)_cmbApplyFor.SelectedItem).ItemValue == "Market")
            {
                if (_symbols == null || _symbols.Count == 0)
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Alert", 0), "", TcTextTranslation.ArabizingFormText("Please select a watchlist first", 165)), TcAppSharedMethods.MainForm);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Opens the symbol dialog with the current list. On OK the list is replaced, and on cancel
        /// it is kept; exceptions are logged, not rethrown.
        /// </summary>
        private void BtnSelectSymbolsOnClick(object sender, EventArgs eventArgs)
        {
            try
            {
                // Disabled companies are always excluded; index companies are excluded too for
                // every type except TECHNICAL.
                ExcludedCompanies excludedCompanies = ExcludedCompanies.DisabledCompanies;
                if (m_alertParams.AlertInfo.AlertType != AlertType.TECHNICAL)
                    excludedCompanies |= ExcludedCompanies.IndexCompanies;

                EditSelectedSymbolsDialog symbolsDialog = new EditSelectedSymbolsDialog(FeatureType.Backtesting, _symbols, excludedCompanies);
                if (symbolsDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Copied into a new list so later edits do not touch the dialog's own
                    // collection.
                    _symbols = new List<string>(symbolsDialog.SelectedSymbols);
                    // make sure the alert's own symbol stays in the list
                    if (m_alertParams.AlertInfo.AlertType == AlertType.TECHNICAL)
                    {
                        string symbol = ((TechnicalAlertParams)m_alertParams).Symbol;
                        if (!_symbols.Contains(symbol))
                            _symbols.Add(symbol);
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Watchlists

        /// <summary>
        /// An ID that resolves to a market abbreviation means "whole market": the symbol list is
        /// emptied and that market is selected. Otherwise the watchlist's supported symbols are
        /// loaded and the Market item is chosen.
        /// </summary>
        private void SetWatchlistSymbols(string watchlistId, string sectorId)
        {
            if (MarketsInfoService.Instance.GetMarketInfoByAbrv(watchlistId) != null)
                _symbols = new List<string>();
            else
                _symbols = WatchlistsService.Instance.GetWatchlist(watchlistId).IgnoreUSAUnSupportedCompanies().ToSymbols();
            if (_symbols == null || _symbols.Count == 0)
            {
                CmboMarketSetSelectedIndex(watchlistId);
                return;
            }
            // Index 1 is the Market item for Filtering alerts and index 2 for the others,
            // following the order built in FillApplyForOption.
            _cmbApplyFor.SelectedIndex = m_alertParams.AlertInfo.AlertType == AlertType.Filtering ? 1 : 2;
        }

        /// <summary>
        /// Selects the Watchlist item (index 0 for Filtering, 1 otherwise) and the market whose
        /// abbreviation matches case-insensitively; an unknown or unauthorized market falls back to
        /// the first entry.
        /// </summary>
        private void CmboMarketSetSelectedIndex(string market)
        {
            _cmbApplyFor.SelectedIndex = m_alertParams.AlertInfo.AlertType == AlertType.Filtering ? 0 : 1;
            var index = -1;
            var i = 0;
            foreach (ExtendedComboBoxItem item in _cmbMarket.Items)
            {
                if (string.Equals(item.ItemValue, market, StringComparison.InvariantCultureIgnoreCase))
                {
                    index = i; break;
                }
                i++;
            }
            _cmbMarket.SelectedIndex = (index != -1) ? index : 0;
        }

        /// <summary>
        /// Shows the control matching the chosen item: Watchlist shows the market combo, Market
        /// shows the symbol button, and Company shows neither. Indices differ by type because
        /// Filtering has no Company item.
        /// </summary>
        private void CmboApplyFor_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (_cmbApplyFor.SelectedIndex)
            {
                case 0:
                    if (m_alertParams.AlertInfo.AlertType == AlertType.Filtering)
                    {
                        _btnSelectSymbols.Visible = false;
                        _cmbMarket.Visible = true;
                    }
                    else
                    {
                        _btnSelectSymbols.Visible = false;
                        _cmbMarket.Visible = false;
                    }
                    break;
                case 1:
                    if (m_alertParams.AlertInfo.AlertType == AlertType.Filtering)
                    {
                        _btnSelectSymbols.Visible = true;
                        _cmbMarket.Visible = false;
                    }
                    else
                    {
                        _btnSelectSymbols.Visible = false;
                        _cmbMarket.Visible = true;
                    }
                    break;
                case 2:
                    _btnSelectSymbols.Visible = true;
                    _cmbMarket.Visible = false;
                    break;
            }
        }

        #endregion

        #region Designer

        /// <summary>
        /// Disposes the components container only when disposing explicitly and when it was
        /// created; the base class then disposes the child controls.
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
        /// Sets font-based autoscaling and the 426 by 200 starting size; the width is what
        /// UpdateLayout mirrors positions against.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = nameof(AlertOptionsControl);
            this.Size = new System.Drawing.Size(426, 200);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
