/*
 * Runs a dockable buy/sell order-entry screen that edits the order in mProperties.OrderInfo,
 * follows live quotes and sends the order through the trading service. Construction reads theme
 * colours, builds the toolbar and panels, and registers with the trading and quote services; Load
 * then fetches the symbol's quote snapshot and copies the stored order into the fields. Quote
 * pushes update the shared mRealTimeData under mDataSyncRoot and keep a suggested price current.
 * Continue validates the fields and copies them into OrderInfo, then either shows a confirmation
 * view or sends immediately; server calls run on worker threads and return through BeginInvoke.
 */
using Common;
using Common.Market;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.Menu;
using FenvoVo.Menu.ContextMenu;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Market;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.Quotes;
using TickerChartLive.Services.Screens;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.SeldaBex;
using TickerChartLive.Views.Controls.Trading.SeldaBex;
using TickerChartLive.Views.Dialogs.Trading.SeldaBex;
using TickerChartLive.Views.Dialogs.Trading.SeldaBex.Properties_Window;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Views.Screens.TickerChartMDI;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.CustomFlatButton;
using TickerChartDocking.Docking;
using TickerChartLive.Views.Screens.ChartCenter;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Screens.Trading.SeldaBex
{
    /// <summary>
    /// SeldaBex BuyAndSell screen.
    /// </summary>
    public partial class SeldaBexBuyAndSellScreen : TCDockContent, IScreen, IBuyAndSellScreen, IQuotesSubscriber
    {
        // IQuotesSubscriber data members.
        object mDataSyncRoot = new object();

        /// <summary>
        /// Most recent order price.
        /// </summary>
        private decimal mLastOrderPriceValue = 0M;

        /// <summary>
        /// Indicates if the current price is the suggested one.
        /// </summary>
        private bool mIsSuggestedPrice;
        /// <summary>
        /// Set by the first KeyDown and cleared by KeyUp. While a key is held, its auto-repeat
        /// KeyDown events are ignored, so Enter submits at most once per press.
        /// </summary>
        private bool mKeyStop;
        private Common.AsyncWorker.clsRequestInfo mUpdateDataRequest;
        /// <summary>
        /// Latest quote snapshot for the screen symbol. It is replaced whenever the symbol changes
        /// and is then filled field by field from quote pushes. While it is null,
        /// GetOrderDefaultPrice yields 0 and UpdatePriceRangeAndStep does nothing.
        /// </summary>
        private TradingRealTimeData mRealTimeData;

        /// <summary>
        /// True from the moment the window starts closing; a cancelled close clears it.
        /// </summary>
        protected bool IsClosing { get; private set; }

        /// <summary>
        /// IsClosing is raised before the base handlers run, so dock-state changes fired during the
        /// close skip the rebuild in OnDockStateChanged. If any handler cancels the close, the flag
        /// is cleared and the screen behaves as open again.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            IsClosing = true;
            base.OnFormClosing(e);
            if (e.Cancel)
            {
                IsClosing = false;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SeldaBexBuyAndSellScreen" /> class.
        /// </summary>
        public SeldaBexBuyAndSellScreen()
            : this(null)
        {
            // Do nothing.
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SeldaBexBuyAndSellScreen" /> class.
        /// </summary>
        /// <param name="defaultPortfilioId">The default portfolio id.</param>
        public SeldaBexBuyAndSellScreen(string defaultPortfilioId)
            : this(defaultPortfilioId, false)
        {
            // Do nothing.
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SeldaBexBuyAndSellScreen" /> class.
        /// </summary>
        /// <param name="portfilioId">The portfolio id.</param>
        /// <param name="editMode">if set to <c>true</c> [edit mode].</param>
        public SeldaBexBuyAndSellScreen(string portfilioId, bool editMode)
            : base()
        {
            #region Read Defaults

            #region Generic
            // Colours are copied from the current theme once, here. BuildUI picks button colours
            // from these cached fields by order side, so a theme change after construction does
            // not reach them.
            _FontColor = ObtaRia.Main.CurrentTheme.SeldaBex_BuyAndSell_Label_ForeColor;
            _Form_BackColor = ObtaRia.Main.CurrentTheme.SeldaBex_BuyAndSell_Form_BackColor;
            _Buttons_ForeColor = ObtaRia.Main.CurrentTheme.SeldaBex_BuyAndSell_Buy_Buttons_ForeColor;
            #endregion

            #region BUY

            // Buy-side colours, which BuildUI applies when OrderInfo.Type is Buy.
            _Buy_OrderInfo_BackColor = ObtaRia.Main.CurrentTheme.SeldaBex_BuyAndSell_Buy_OrderInfo_BackColor;
            _Buy_PurchasePowerColor = ObtaRia.Main.CurrentTheme.SeldaBex_BuyAndSell_Buy_PurchasePowerColor;
            _Buy_TextBox_BorderColor = ObtaRia.Main.CurrentTheme.SeldaBex_BuyAndSell_Buy_TextBox_BorderColor;

            _Buy_ButtonContinue_BackColor = ObtaRia.Main.CurrentTheme.SeldaBex_BuyAndSell_Buy_ButtonContinue_BackColor;
            _Buy_ButtonContinue_HoverBackColor = ObtaRia.Main.CurrentTheme.SeldaBex_BuyAndSell_Buy_ButtonContinue_HoverBackColor;

            _Buy_ButtonCancel_BackColor = ObtaRia.Main.CurrentTheme.SeldaBex_BuyAndSell_Buy_ButtonCancel_BackColor;
            _Buy_ButtonCancel_HoverBackColor = ObtaRia.Main.CurrentTheme.SeldaBex_BuyAndSell_Buy_ButtonCancel_HoverBackColor;

            _Buy_ButtonEdit_BackColor = ObtaRia.Main.CurrentTheme.SeldaBex_BuyAndSell_Buy_ButtonEdit_BackColor;
            _Buy_ButtonEdit_HoverBackColor = ObtaRia.Main.CurrentTheme.SeldaBex_BuyAndSell_Buy_ButtonEdit_HoverBackColor;

            _Buy_ReadOnlyText_Color = ObtaRia.Main.CurrentTheme.SeldaBex_BuyAndSell_Buy_ReadOnlyText_BackColor;
            #endregion

            #region SELL

            // Sell-side colours, which BuildUI applies for any order type other than Buy.
            _Sell_OrderInfo_BackColor = ObtaRia.Main.CurrentTheme.SeldaBex_BuyAndSell_Sell_OrderInfo_BackColor;
            _Sell_FreeQuantityColor = ObtaRia.Main.CurrentTheme.SeldaBex_BuyAndSell_Sell_FreeQuantityColor;
            _Sell_TextBox_BorderColor = ObtaRia.Main.CurrentTheme.SeldaBex_BuyAndSell_Sell_TextBox_BorderColor;

            _Sell_ButtonContinue_BackColor = ObtaRia.Main.CurrentTheme.SeldaBex_BuyAndSell_Sell_ButtonContinue_BackColor;
            _Sell_ButtonContinue_HoverBackColor = ObtaRia.Main.CurrentTheme.SeldaBex_BuyAndSell_Sell_ButtonContinue_HoverBackColor;
            _Sell_ButtonsContinueAndEdit_ForeColor = ObtaRia.Main.CurrentTheme.SeldaBex_BuyAndSell_Sell_ButtonsContinueAndEdit_ForeColor;

            _Sell_ButtonCancel_BackColor = ObtaRia.Main.CurrentTheme.SeldaBex_BuyAndSell_Sell_ButtonCancel_BackColor;
            _Sell_ButtonCancel_HoverBackColor = ObtaRia.Main.CurrentTheme.SeldaBex_BuyAndSell_Sell_ButtonCancel_HoverBackColor;

            _Sell_ButtonEdit_BackColor = ObtaRia.Main.CurrentTheme.SeldaBex_BuyAndSell_Sell_ButtonEdit_BackColor;
            _Sell_ButtonEdit_HoverBackColor = ObtaRia.Main.CurrentTheme.SeldaBex_BuyAndSell_Sell_ButtonEdit_HoverBackColor;

            _Sell_ReadOnlyText_Color = ObtaRia.Main.CurrentTheme.SeldaBex_BuyAndSell_Sell_ReadOnlyText_BackColor;
            #endregion

            #endregion
            // Created before Constructor registers the screen with the quote service, because
            // HandleQuoteMessage locks on this object for every pushed update.
            mDataSyncRoot = new object();
            // Must be set before Constructor runs. InitDesigner and BuildUI use this flag to
            // choose between the edit-mode layout (company header and close button, no toolbar)
            // and the normal layout.
            InEditMode = editMode;

            Constructor(portfilioId);
        }

        /// <summary>
        /// Initializes the BuyAndSell screen.
        /// </summary>
        /// <param name="portfilioId">The portfolio id.</param>
        private void Constructor(string portfilioId)
        {
            // Any exception during setup is only logged. A failure part-way through can therefore
            // leave a screen with some controls or handlers missing, instead of a thrown
            // constructor.
            try
            {
                // Stays true until the Shown handler clears it. Until then, pnlButtons_Resize does
                // not lay out the buttons and OnDockStateChanged does not rebuild while controls
                // are still being created.
                mDesignerIsInitializing = true;
                // The Disposed handler undoes this registration together with the quote
                // subscription made further down.
                SeldaBexService.Instance.RegisterBuyAndSellScreen(this);
                // Starts from the saved default properties and then sets the requested portfolio.
                // A null id is replaced later by the first listed portfolio in FillPortfolios.
                mProperties = (clsSeldaBexBuySellProperties)clsPropertiesReadWrite.ReadDefaultProperties(typeof(clsSeldaBexBuySellProperties));
                mProperties.PortfolioId = portfilioId;

                // The order of these calls matters. InitFlatToolbar creates mFlatToolbar and
                // mTBI_CompanySearch, which InitDesigner then adds to the form. The Fill methods
                // called from InitDesigner rely on the mProperties read above.
                InitializeComponent();
                InitFlatToolbar();
                InitDesigner();
                SetControlsDirection();

                // Hands the toolbar to the base dock content.
                Toolbar = mFlatToolbar;

                // Only pushes for ScreenSymbol are acted on. UpdateRealTimeData later calls
                // SubscribedTopicsUpdated, so the service re-reads QuoteSymbols after each symbol
                // change.
                QuotesTopicService.Instance.RegisterSubscriber(this);

                // Load fills the order from the stored properties, Shown ends initialisation and
                // focuses the price, and Disposed unregisters from both services.
                Load += new System.EventHandler(this.frm_SeldaBex_BuyAndSell_Load);
                Shown += new System.EventHandler(this.frm_SeldaBex_BuyAndSell_Shown);
                Resize += new System.EventHandler(this.frm_SeldaBex_BuyAndSell_Resize);
                DockStateChanged += OnDockStateChanged;
                Disposed += new System.EventHandler(this.frm_SeldaBex_BuyAndSell_Disposed);

                // KeyPreview lets the form see Enter before the focused child control does, so
                // Enter acts as Continue or Send from most fields.
                KeyPreview = true;
                KeyDown += new KeyEventHandler(frm_SeldaBex_BuyAndSell_KeyDown);
                KeyUp += new KeyEventHandler(frm_SeldaBex_BuyAndSell_KeyUp);
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Initializes designer.
        /// </summary>
        private void InitDesigner()
        {
            // Builds the panels and buttons by hand. The order details, the pre-confirmation
            // button strip and a grid placeholder are stacked inside pnlOrderInfo. The Resize
            // handler and BuildUI correct the sizes and positions set here.
            BackColor = ObtaRia.Main.CurrentTheme.ChildForm_BackColor;

            #region btnCloseShow

            this.btnCloseWindow = new InnerButton();

            #endregion

            #region Panel OrderInfo

            this.pnlOrderInfo = new CustomPanel();

            #region Header Panel

            this.pnlCompanyInfo = new SeldaBexBuyAndSellCompanyInfoControl();
            #endregion

            #region PriceVolume Panel

            this.pnlPriceVolume = new SeldaBexBuyAndSellPriceVolumeControl();
            #endregion

            #region OrderDetails_Panel

            // The details control is given this screen. Its combo and numeric edits are routed
            // back to the handlers here, which keep totals and OrderInfo in step.
            this.pnlOrderDetails = new CybenixOrderDetailsControl(this);
            this.pnlOrderDetails.btnShowAdvancedOptions.Click += new System.EventHandler(this.btnShowAdvancedOptions_Click);
            this.pnlOrderDetails.btnHideAdvancedOptions.Click += new System.EventHandler(this.btnHideAdvancedOptions_Click);
            this.pnlOrderDetails.comboExecutionTypes.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.comboExecutionTypes_SelectedIndexChanged);
            this.pnlOrderDetails.comboPortfolio.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.comboPortfolio_SelectedIndexChanged);
            this.pnlOrderDetails.numPrice.ValueChanged += new System.EventHandler(this.numPrice_ValueChanged);
            this.pnlOrderDetails.numOverallQuantity.ValueChanged += new System.EventHandler(this.numOverallQuantity_ValueChanged);
            this.pnlOrderDetails.numOverallQuantity.TextChanged += new System.EventHandler(this.numOverallQuantity_TextChanged);
            this.pnlOrderDetails.comboExpirationTypes.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.comboExpirationTypes_SelectedIndexChanged);
            this.pnlOrderDetails.imgQytCalc.Click += new System.EventHandler(this.imgQytCalc_Click);

            #endregion

            #region PreConfirmation Buttons Panel

            this.pnlPreConfirmationButtons = new CustomPanel();

            this.btnCancel = new CustomFlatButton();
            this.btnContinue = new CustomFlatButton();
            this.btnEdit = new CustomFlatButton();
            this.btnSend = new CustomFlatButton();


            // Popup shown after a successful send to display the returned order id.
            this.ctrl_PopupMessage = new TickerChartLive.Views.Controls.PopupMessage.PopupMessageContainerControl();
            this.ctrl_PopupMessage.Height = 30;
            #endregion
            #endregion

            #region Buttons Splitter

            // 
            // btnCloseShow
            // 

            this.btnCloseWindow.Location = new Point(this.Width - 50, 10);
            this.btnCloseWindow.Size = new Size(40, 40);
            this.btnCloseWindow.Click += new EventHandler(btnCloseWindow_Click);
            // The idle close image is the theme icon at half opacity; the hover and pressed states
            // use the icon at full strength.
            this.btnCloseWindow.InactiveImage = DrawingUtils.CreateAlphaImage(ObtaRia.Main.CurrentTheme.Nordevio_Close, 0.5f);
            this.btnCloseWindow.ActiveImage = ObtaRia.Main.CurrentTheme.Nordevio_Close;
            this.btnCloseWindow.HighlightedImage = ObtaRia.Main.CurrentTheme.Nordevio_Close;
            this.btnCloseWindow.BackColor = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_Form_BackColor;
            // 
            // pnlHeader
            // 
            this.pnlCompanyInfo.BackColor = System.Drawing.Color.Transparent;
            this.pnlCompanyInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlCompanyInfo.Height = 65;
            this.pnlCompanyInfo.Dock = DockStyle.Top;
            this.pnlCompanyInfo.BackColor = ObtaRia.Main.CurrentTheme.Nordevio_BuyAndSell_Form_BackColor;

            // 
            // pnlOrderInfo
            // 
            this.pnlOrderInfo.BackColor = System.Drawing.Color.Transparent;
            this.pnlOrderInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlOrderInfo.TabIndex = 1;

            // 
            // pnlPriceVolume
            // 
            this.pnlPriceVolume.Location = new System.Drawing.Point(0, 0);
            // pnlOrderInfo has not been sized yet, so widths derived from it are provisional; the
            // Resize handler recomputes them.
            this.pnlPriceVolume.Width = this.pnlOrderInfo.Width;
            this.pnlPriceVolume.Height = 35;
            this.pnlPriceVolume.OrderTypeChanged += new System.EventHandler(this.pnlBuySell_OrderTypeChanged);
            this.pnlPriceVolume.TabStop = false;

            // 
            // pnlOrderDetails
            // 
            this.pnlOrderDetails.BackColor = System.Drawing.Color.Transparent;
            this.pnlOrderDetails.Location = new System.Drawing.Point(5, this.pnlPriceVolume.Bottom + 5);
            this.pnlOrderDetails.Width = this.pnlOrderInfo.Width - 10;
            this.pnlOrderDetails.TabIndex = 2;
            // When the vertical scrollbar appears or disappears, the Resize handler runs again so
            // the panels shrink or grow by the bar's width.
            this.pnlOrderInfo.VerticalScroll.VisibleChanged += new System.EventHandler(this.frm_SeldaBex_BuyAndSell_Resize);

            // The combos are filled only after pnlOrderDetails exists. FillPortfolios may also
            // write mProperties.PortfolioId when the saved portfolio is not in the list.
            this.FillPortfolios();
            this.FillExecutionTypes();
            this.FillExpirationTypes();
            this.FillNumberOfDays();

            // 
            // pnlPreConfirmationButtons
            // 
            this.pnlPreConfirmationButtons.BackColor = System.Drawing.Color.Transparent;
            // Placed 5 pixels below the details here; BuildUI moves it to 10 pixels below once the
            // details height is known.
            this.pnlPreConfirmationButtons.Location = new System.Drawing.Point(0, pnlOrderDetails.Bottom + 5);
            this.pnlPreConfirmationButtons.Size = new System.Drawing.Size(this.Width, 29);
            this.pnlPreConfirmationButtons.Height = 29;
            this.pnlPreConfirmationButtons.ContentContainer.AutoScroll = false;
            // Each resize of the button strip lays out the buttons again through
            // UpdateButtonsSizeAndLocations, except while mDesignerIsInitializing is true.
            this.pnlPreConfirmationButtons.Resize += new System.EventHandler(this.pnlButtons_Resize);
            this.pnlPreConfirmationButtons.TabIndex = 3;

            // 
            // btnCancel
            // 
            this.btnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel", 19);
            this.btnCancel.Size = new System.Drawing.Size(65, 29);
            this.btnCancel.Location = new System.Drawing.Point(105, pnlOrderDetails.Bottom + 5);
            this.btnCancel.NonResizableFont = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.TabIndex = 3;
            // 
            // btnContinue
            // 
            this.btnContinue.Text = TcTextTranslation.ArabizingFormText("Continue", 3);
            this.btnContinue.Size = new System.Drawing.Size(65, 29);
            this.btnContinue.Location = new System.Drawing.Point(105, pnlOrderDetails.Bottom + 5);
            this.btnContinue.TabIndex = 0;
            this.btnContinue.NonResizableFont = true;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Text = TcTextTranslation.ArabizingFormText("Edit", 20);
            this.btnEdit.Location = new System.Drawing.Point(30, pnlOrderDetails.Bottom + 5);
            this.btnEdit.Size = new System.Drawing.Size(65, 29);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.NonResizableFont = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnSend
            // 
            this.btnSend.Text = TcTextTranslation.ArabizingFormText("Send", 21);
            this.btnSend.Location = new System.Drawing.Point(105, pnlOrderDetails.Bottom + 5);
            this.btnSend.Size = new System.Drawing.Size(65, 29);
            this.btnSend.NonResizableFont = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            this.btnSend.TabIndex = 2;

            // All four buttons live in one strip. BuildUI shows Continue and Cancel before
            // confirmation and Edit and Send during it, and UpdateButtonsSizeAndLocations places
            // the visible pair.
            this.pnlPreConfirmationButtons.Controls.Add(this.btnCancel);
            this.pnlPreConfirmationButtons.Controls.Add(this.btnContinue);
            this.pnlPreConfirmationButtons.Controls.Add(this.btnEdit);
            this.pnlPreConfirmationButtons.Controls.Add(this.btnSend);

            this.pnlOrderInfo.Controls.Add(this.pnlOrderDetails);
            this.pnlOrderInfo.Controls.Add(this.pnlPreConfirmationButtons);

            // Fixed-height area placed 5 pixels below the button strip and sized to the details
            // width.
            this.btbGridPlaceHolder = new CustomPanel();
            this.btbGridPlaceHolder.Location = new System.Drawing.Point(5, this.pnlPreConfirmationButtons.Bottom + 5);
            this.btbGridPlaceHolder.Size = new System.Drawing.Size(this.pnlOrderInfo.Width - 10, 100);
            this.pnlOrderInfo.Controls.Add(this.btbGridPlaceHolder);
            this.Controls.Add(this.pnlOrderInfo);

            // Edit mode shows the company header and its own close button instead of the toolbar
            // and the buy/sell price strip. BuildUI then places the details under the header.
            if (InEditMode)
            {
                this.pnlOrderInfo.Controls.Add(this.btnCloseWindow);
                this.pnlOrderInfo.Controls.Add(this.pnlCompanyInfo);
            }
            else
            {
                this.Controls.Add(this.mFlatToolbar);
                this.pnlOrderInfo.Controls.Add(this.pnlPriceVolume);
            }

            #endregion
        }

        /// <summary>
        /// Handles Resize event of frm_SeldaBex_BuyAndSell.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void frm_SeldaBex_BuyAndSell_Resize(object sender, EventArgs e)
        {
            // The 17 and 27 pixel reductions leave room for the vertical scrollbar of
            // pnlOrderInfo. Without a scrollbar, the price strip takes the full width and the
            // details keep a 5 pixel margin on each side (width - 10).
            pnlPriceVolume.Left = 0;
            pnlPreConfirmationButtons.Left = 0;

            if (this.pnlOrderInfo.VerticalScroll.Visible)
                pnlPriceVolume.Width = this.pnlOrderInfo.Width - 17;
            else
                pnlPriceVolume.Width = this.pnlOrderInfo.Width;

            if (this.pnlOrderInfo.VerticalScroll.Visible)
                this.pnlOrderDetails.Width = this.pnlOrderInfo.Width - 27;
            else
                this.pnlOrderDetails.Width = this.pnlOrderInfo.Width - 10;

            // The button strip follows the price strip width. Resizing it fires pnlButtons_Resize,
            // which lays out the buttons again.
            pnlPreConfirmationButtons.Width = pnlPriceVolume.Width;
        }

        /// <summary>
        /// Handles the flip to right to left :).
        /// </summary>
        private void SetControlsDirection()
        {
            // With the Arabic UI the whole form is flipped. UpdateButtonsSizeAndLocations and
            // GetControlKey mirror their own X coordinates to match.
            if (GlobalFlags.IsArabic)
            {
                RightToLeft = RightToLeft.Yes;
            }
        }

        /// <summary>
        /// Builds the screen UI.
        /// </summary>
        /// <param name="updateScreenHeight">if set to <c>true</c> [update screen height].</param>
        public void BuildUI(bool updateScreenHeight)
        {
            // Rebuilds visibility, captions, colours and vertical positions from mProperties. Pass
            // true when the content height may have changed, for example after toggling advanced
            // options or a change in portfolio count, so the hosting window is resized too. Layout
            // of pnlOrderInfo stays suspended for the whole rebuild and is resumed in finally,
            // even when an exception is logged.
            try
            {
                this.pnlOrderInfo.SuspendLayout();

                UpdateWindowTitle();

                // The confirmation view gets the solid form colour; the editing view is
                // transparent over the screen background.
                if (mProperties.InConfirmationState)
                {
                    this.pnlOrderInfo.BackColor = _Form_BackColor;
                }
                else
                {
                    this.pnlOrderInfo.BackColor = Color.Transparent;
                }


                // Advanced options use the taller, non-compact price strip (50 instead of 35
                // pixels).
                this.pnlPriceVolume.Height = mProperties.ShowAdvancedOptions ? 50 : 35;
                this.pnlPriceVolume.IsCompactView = !mProperties.ShowAdvancedOptions;
                this.pnlPriceVolume.OrderType = mProperties.OrderInfo.Type;

                // The details sit under whichever top control InitDesigner added: the company
                // header in edit mode, the price strip otherwise.
                if (InEditMode)
                {
                    pnlOrderDetails.Top = pnlCompanyInfo.Bottom + 5;
                }
                else
                {
                    pnlOrderDetails.Top = pnlPriceVolume.Bottom + 5;
                }

                pnlOrderDetails.UpdateUI(mProperties);

                // Floating or not-yet-docked screens show Cancel and docked ones show Close.
                // btnCancel_Click decides separately whether a click closes the screen or resets
                // its values.
                if (IsFloat || DockState == DockState.Unknown)
                {
                    btnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel", 19);
                }
                else
                {
                    btnCancel.Text = TcTextTranslation.ArabizingFormText("Close", 92);
                }

                // In the editing state, the Continue caption tells whether a click sends
                // immediately. With WithNoConfirmationOrder set, it shows the no-confirmation buy
                // or sell text for the current side.
                if (!mProperties.InConfirmationState)
                {
                    if (mProperties.OrderInfo.Type == SeldaBexOrderType.Buy)
                    {
                        btnContinue.Text = !mProperties.WithNoConfirmationOrder ? TcTextTranslation.ArabizingFormText("Continue", 3) : TcTextTranslation.ArabizingFormText("Buy (No Confirmation)", 89);
                    }
                    else
                    {
                        btnContinue.Text = !mProperties.WithNoConfirmationOrder ? TcTextTranslation.ArabizingFormText("Continue", 2) : TcTextTranslation.ArabizingFormText("Sell (No Confirmation)", 88);
                    }

                    btnCancel.Visible = true;
                    btnContinue.Visible = true;

                    btnEdit.Visible = false;
                    btnSend.Visible = false;

                    pnlPreConfirmationButtons.Top = pnlOrderDetails.Bottom + 10;
                }
                else
                {
                    // Confirmation view: only Edit and Send are visible.
                    btnCancel.Visible = false;
                    btnContinue.Visible = false;

                    btnEdit.Visible = true;
                    btnSend.Visible = true;

                    pnlPreConfirmationButtons.Top = pnlOrderDetails.Bottom + 10;
                }

                // Button colours follow the order side. On the Buy side, only the light blue theme
                // also paints all four buttons' borders in their fill colours.
                if (mProperties.OrderInfo.Type == SeldaBexOrderType.Buy)
                {
                    this.btnContinue.Button_BackColor_Idle = _Buy_ButtonContinue_BackColor;
                    this.btnContinue.Button_ForeColor_Idle = this._Buttons_ForeColor;
                    this.btnContinue.Button_ForeColor_Hover = this._Buttons_ForeColor;
                    this.btnContinue.Button_BackColor_Hover = _Buy_ButtonContinue_HoverBackColor;
                    this.btnContinue.Button_Pressed_BackColor = _Buy_ButtonContinue_HoverBackColor;

                    this.btnSend.Button_BackColor_Idle = _Buy_ButtonContinue_BackColor;
                    this.btnSend.Button_ForeColor_Idle = this._Buttons_ForeColor;
                    this.btnSend.Button_ForeColor_Hover = this._Buttons_ForeColor;
                    this.btnSend.Button_BackColor_Hover = _Buy_ButtonContinue_HoverBackColor;
                    this.btnSend.Button_Pressed_BackColor = _Buy_ButtonContinue_HoverBackColor;

                    this.btnCancel.Button_BackColor_Idle = _Buy_ButtonCancel_BackColor;
                    this.btnCancel.Button_ForeColor_Idle = this._Buttons_ForeColor;
                    this.btnCancel.Button_ForeColor_Hover = this._Buttons_ForeColor;
                    this.btnCancel.Button_BackColor_Hover = _Buy_ButtonCancel_HoverBackColor;
                    this.btnCancel.Button_Pressed_BackColor = _Buy_ButtonCancel_HoverBackColor;

                    this.btnEdit.Button_BackColor_Idle = _Buy_ButtonEdit_BackColor;
                    this.btnEdit.Button_ForeColor_Idle = this._Buttons_ForeColor;
                    this.btnEdit.Button_ForeColor_Hover = this._Buttons_ForeColor;
                    this.btnEdit.Button_BackColor_Hover = _Buy_ButtonEdit_HoverBackColor;
                    this.btnEdit.Button_Pressed_BackColor = _Buy_ButtonEdit_HoverBackColor;

                    // On the Buy side, Send takes the theme's standard border colours, which the
                    // light blue branch below then overrides.
                    this.btnSend.Button_BorderColor_Idle = ObtaRia.Main.CurrentTheme.Button_BorderColor;
                    this.btnSend.Button_BorderColor_Hover = ObtaRia.Main.CurrentTheme.Button_BorderColor_MouseHover;

                    if (ObtaRia.Main.CurrentThemeName == ObtaRia.ApplicationTheme.LightBlueTheme)
                    {
                        btnContinue.Button_BorderColor_Idle = _Buy_ButtonContinue_BackColor;
                        btnContinue.Button_BorderColor_Hover = _Buy_ButtonContinue_HoverBackColor;

                        btnSend.Button_BorderColor_Idle = _Buy_ButtonContinue_BackColor;
                        btnSend.Button_BorderColor_Hover = _Buy_ButtonContinue_HoverBackColor;

                        btnCancel.Button_BorderColor_Idle = _Buy_ButtonCancel_BackColor;
                        btnCancel.Button_BorderColor_Hover = _Buy_ButtonCancel_HoverBackColor;


                        btnEdit.Button_BorderColor_Idle = _Buy_ButtonEdit_BackColor;
                        btnEdit.Button_BorderColor_Hover = _Buy_ButtonEdit_HoverBackColor;
                    }
                }
                else
                {
                    this.btnContinue.Button_BackColor_Idle = _Sell_ButtonContinue_BackColor;
                    this.btnContinue.Button_ForeColor_Idle = this._Sell_ButtonsContinueAndEdit_ForeColor;
                    this.btnContinue.Button_ForeColor_Hover = this._Sell_ButtonsContinueAndEdit_ForeColor;
                    this.btnContinue.Button_BackColor_Hover = _Sell_ButtonContinue_HoverBackColor;
                    this.btnContinue.Button_Pressed_BackColor = _Sell_ButtonContinue_BackColor;

                    this.btnSend.Button_BackColor_Idle = _Sell_ButtonContinue_BackColor;
                    this.btnSend.Button_ForeColor_Idle = this._Sell_ButtonsContinueAndEdit_ForeColor;
                    this.btnSend.Button_ForeColor_Hover = this._Sell_ButtonsContinueAndEdit_ForeColor;
                    this.btnSend.Button_BackColor_Hover = _Sell_ButtonContinue_HoverBackColor;
                    this.btnSend.Button_Pressed_BackColor = _Sell_ButtonContinue_HoverBackColor;

                    this.btnCancel.Button_BackColor_Idle = _Sell_ButtonCancel_BackColor;
                    this.btnCancel.Button_ForeColor_Idle = this._Buttons_ForeColor;
                    this.btnCancel.Button_ForeColor_Hover = this._Buttons_ForeColor;
                    this.btnCancel.Button_BackColor_Hover = _Sell_ButtonCancel_HoverBackColor;
                    this.btnCancel.Button_Pressed_BackColor = _Sell_ButtonCancel_HoverBackColor;

                    this.btnEdit.Button_BackColor_Idle = _Sell_ButtonEdit_BackColor;
                    this.btnEdit.Button_ForeColor_Idle = this._Buttons_ForeColor;
                    this.btnEdit.Button_ForeColor_Hover = this._Buttons_ForeColor;
                    this.btnEdit.Button_BackColor_Hover = _Sell_ButtonEdit_HoverBackColor;
                    this.btnEdit.Button_Pressed_BackColor = _Sell_ButtonEdit_HoverBackColor;

                    // On the Sell side, Continue and Send get borders in their fill colours in
                    // every theme; Cancel and Edit get them only in the light blue theme.
                    if (ObtaRia.Main.CurrentThemeName == ObtaRia.ApplicationTheme.LightBlueTheme)
                    {
                        btnContinue.Button_BorderColor_Idle = _Sell_ButtonContinue_BackColor;
                        btnContinue.Button_BorderColor_Hover = _Sell_ButtonContinue_HoverBackColor;

                        btnSend.Button_BorderColor_Idle = _Sell_ButtonContinue_BackColor;
                        btnSend.Button_BorderColor_Hover = _Sell_ButtonContinue_HoverBackColor;

                        btnCancel.Button_BorderColor_Idle = _Sell_ButtonCancel_BackColor;
                        btnCancel.Button_BorderColor_Hover = _Sell_ButtonCancel_HoverBackColor;

                        btnEdit.Button_BorderColor_Idle = _Sell_ButtonEdit_BackColor;
                        btnEdit.Button_BorderColor_Hover = _Sell_ButtonEdit_HoverBackColor;
                    }
                    else
                    {
                        btnContinue.Button_BorderColor_Idle = _Sell_ButtonContinue_BackColor;
                        btnContinue.Button_BorderColor_Hover = _Sell_ButtonContinue_HoverBackColor;

                        btnSend.Button_BorderColor_Idle = _Sell_ButtonContinue_BackColor;
                        btnSend.Button_BorderColor_Hover = _Sell_ButtonContinue_HoverBackColor;
                    }
                }

                // In edit mode the screen sizes itself and reports the new height through
                // HeightChanged so the host can fit it. Otherwise the window size depends on the
                // dock state.
                if (updateScreenHeight)
                {
                    if (InEditMode)
                    {
                        int newHeight = 0;
                        // The height is the bottom of the button strip plus 15 pixels of margin.
                        newHeight = pnlPreConfirmationButtons.Bottom + 15;

                        Height = newHeight;

                        if (HeightChanged != null)
                        {
                            HeightChanged(newHeight);
                        }
                    }
                    else
                    {
                        switch (DockState)
                        {
                            case DockState.Unknown:
                                {
                                    // Not yet docked: sets the default float window size to 260
                                    // wide by the button strip bottom plus 70. It is set on the
                                    // main dock panel and, when one exists, on the chart center
                                    // dock panel, so the window opens at that size.
                                    TcAppSharedMethods.MainForm_DockPanel.DefaultFloatWindowSize = new Size(260, pnlPreConfirmationButtons.Bottom + 70);
                                    if (ChartCenterScreen.Instance != null && ChartCenterScreen.Instance.mChartCenterDockPanel != null)
                                        ChartCenterScreen.Instance.mChartCenterDockPanel.DefaultFloatWindowSize = new Size(260, pnlPreConfirmationButtons.Bottom + 70);
                                    break;
                                }
                            case DockState.Float:
                                {
                                    // Already floating: the float window is the grandparent
                                    // control, so its height is set directly to the same bottom
                                    // plus 70. Other dock states leave the size alone.
                                    Parent.Parent.Height = pnlPreConfirmationButtons.Bottom + 70;
                                    break;
                                }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                // ResumeLayout(false) re-enables layout without forcing an immediate layout pass.
                pnlOrderInfo.ResumeLayout(false);
            }
        }

        /// <summary>
        /// Lays out the visible pair of buttons across the strip. Example with Width 260, not
        /// confirming: n = 171 and smallWidth = (171 - 15) / 2 = 78, so Continue sits at 89 with
        /// width 78, ending at 167, and Cancel sits at 172 with width 260 - 172 - 10 = 78.
        /// Confirming: n = 259 and smallWidth = 122, so Edit sits at 6 and Send at 133.
        /// </summary>
        private void UpdateButtonsSizeAndLocations()
        {
            try
            {
                int m = 6;
                int n = Width - 1;

                // Before confirmation, the pair starts 89 pixels in and shares the remaining
                // width; in confirmation, it starts at x = 6 and uses almost the full width.
                if(!mProperties.InConfirmationState)
                {
                    n = this.Width - 89;
                    m = 89;
                }

                int smallWidth = (n - 15) / 2;

                if (mProperties.InConfirmationState)
                {
                    this.btnEdit.Location = new System.Drawing.Point(m, 0);
                    this.btnEdit.Width = smallWidth;
                    m = this.btnEdit.Right + 5;

                    btnSend.Location = new System.Drawing.Point(m, 0);
                    btnSend.Width = smallWidth;
                    m = btnSend.Right + 5;
                }
                else
                {
                    btnContinue.Location = new System.Drawing.Point(m, 0);
                    btnContinue.Width = smallWidth;
                    m = btnContinue.Right + 5;

                    btnCancel.Location = new System.Drawing.Point(m, 0);
                    this.btnCancel.Width = Width - m - 5 - (mProperties.InConfirmationState ? 0 : 5);
                    m = btnCancel.Right + 5;
                }

                // Arabic mirrors each button horizontally: x becomes Width - width - x. For
                // example, Cancel at 172 with width 78 in a 260-wide screen moves to 10.
                if (Common.GlobalFlags.IsArabic)
                {
                    btnCancel.Location = new System.Drawing.Point(this.Width - btnCancel.Size.Width - btnCancel.Location.X, btnCancel.Location.Y);
                    btnContinue.Location = new System.Drawing.Point(this.Width - btnContinue.Size.Width - btnContinue.Location.X, btnContinue.Location.Y);
                    btnEdit.Location = new System.Drawing.Point(this.Width - btnEdit.Size.Width - btnEdit.Location.X, btnEdit.Location.Y);
                    btnSend.Location = new System.Drawing.Point(this.Width - btnSend.Size.Width - btnSend.Location.X, btnSend.Location.Y);
                }
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Disables every input and button while a server request runs, so the order cannot be
        /// edited or sent twice. ExitLoadingState is the exact inverse and has to follow on both
        /// the success and failure paths.
        /// </summary>
        private void StartLoadingState()
        {
            this.btnCancel.Enabled = false;
            this.btnContinue.Enabled = false;
            this.btnEdit.Enabled = false;
            this.btnSend.Enabled = false;
            this.pnlOrderDetails.Enabled = false;
            this.pnlPriceVolume.Enabled = false;
            this.mFlatToolbar.Enabled = false;
            this.pnlOrderDetails.ShowLoadingImage();
        }

        /// <summary>
        /// Re-enables all four buttons, whichever pair BuildUI made visible; visibility alone
        /// decides which pair the user sees.
        /// </summary>
        private void ExitLoadingState()
        {
            this.btnCancel.Enabled = true;
            this.btnContinue.Enabled = true;
            this.btnEdit.Enabled = true;
            this.btnSend.Enabled = true;
            this.pnlOrderDetails.Enabled = true;
            this.pnlPriceVolume.Enabled = true;
            this.mFlatToolbar.Enabled = true;
            this.pnlOrderDetails.HideLoadingImage();
        }
        #region Flat toolbar

        /// <summary>
        /// Initializes the toolbars.
        /// </summary>
        private void InitFlatToolbar()
        {
            #region ToolBar

            // Auto-hide toolbar holding the Settings drop-down and the symbol search. It is added
            // to the form only outside edit mode.
            this.mFlatToolbar = new CustomAutoHideToolbar();

            // 
            // mToolbar
            // 
            this.mFlatToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.mFlatToolbar.Location = new System.Drawing.Point(0, 0);
            this.mFlatToolbar.Padding = new System.Windows.Forms.Padding(5);
            this.mFlatToolbar.Size = new System.Drawing.Size(544, 30);
            this.mFlatToolbar.TabIndex = 0;
            this.mFlatToolbar.TabStop = true;
            if (GlobalFlags.IsArabic)
            {
                mFlatToolbar.RightToLeft = RightToLeft.Yes;
            }

            #endregion

            #region Settings ToolbarItem

            // The Settings menu entries show their checked state as images.
            // _AutoHideToolBar_Settings_BeforeShow refreshes their enabled state and images from
            // mProperties each time the menu opens.
            this.mMenu_Settings = new FlatAutoHideToolbarItem();
            this.mMenu_Settings.ItemText = TcTextTranslation.ArabizingFormText("Settings", 6);
            this.mMenu_Settings.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this.mMenu_Settings.ItemFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this.mMenu_Settings.ItemImage = ObtaRia.Main.CurrentTheme.Chart_Toolbar_Live_AutoHide_AdvanceOptions;

            this.mMenu_Settings.TabStop = false;
            mMenu_Settings.RightToLeft = GlobalFlags.IsArabic ? RightToLeft.Yes : RightToLeft.No;
            this.mMenu_Settings.ItemBeforePopUpShow = new System.EventHandler(this._AutoHideToolBar_Settings_BeforeShow);

            this.mFlatToolbar.Controls.Add(this.mMenu_Settings);
            #endregion

            #region Without Confirmation Option of Settings

            // Toggles WithNoConfirmationOrder. When it is on, Continue sends the order immediately
            // instead of showing the confirmation view.
            this.mMenuItem_WithoutConfirmation = new FlatContextMenuSubItem();
            mMenuItem_WithoutConfirmation.RightToLeft = mMenu_Settings.RightToLeft;
            this.mMenuItem_WithoutConfirmation.ItemText = TcTextTranslation.ArabizingFormText("Send Instantly (No Confirmation)", 1);
            this.mMenuItem_WithoutConfirmation.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this.mMenuItem_WithoutConfirmation.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this.mMenuItem_WithoutConfirmation.ItemImage = null;
            this.mMenuItem_WithoutConfirmation.ItemHoverImage = null;
            this.mMenuItem_WithoutConfirmation.Click += new System.EventHandler(this._AutHideItem_WithoutConfirmation_Click);

            this.mMenu_Settings.MenuItems.Add(this.mMenuItem_WithoutConfirmation);

            //add empty separator
            this.mMenu_Settings.AddSeparator();


            #endregion

            #region Screen Opened Option

            // Parent entry that groups the two after-send options; it has no click handler of its
            // own.
            this.mMenuItem_OpenedScreen = new FlatContextMenuSubItem();
            mMenuItem_OpenedScreen.RightToLeft = mMenu_Settings.RightToLeft;
            this.mMenuItem_OpenedScreen.ItemText = TcTextTranslation.ArabizingFormText("Opened Screen", 2);
            this.mMenuItem_OpenedScreen.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this.mMenuItem_OpenedScreen.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this.mMenuItem_OpenedScreen.ItemImage = null;
            this.mMenuItem_OpenedScreen.ItemHoverImage = null;
            this.mMenu_Settings.MenuItems.Add(this.mMenuItem_OpenedScreen);

            // Enabled only for floating windows. A floating screen without this option closes
            // after a successful send.
            this.mMenuItem_KeepWindowOpened = new FlatContextMenuSubItem();
            mMenuItem_KeepWindowOpened.RightToLeft = mMenu_Settings.RightToLeft;
            this.mMenuItem_KeepWindowOpened.ItemText = TcTextTranslation.ArabizingFormText("Keep window opened", 3);
            this.mMenuItem_KeepWindowOpened.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this.mMenuItem_KeepWindowOpened.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this.mMenuItem_KeepWindowOpened.ItemImage = null;
            this.mMenuItem_KeepWindowOpened.ItemHoverImage = null;
            this.mMenuItem_KeepWindowOpened.Click += new System.EventHandler(this._AutHideItem_KeepWindowOpened_Click);
            this.mMenuItem_OpenedScreen.MenuItems.Add(this.mMenuItem_KeepWindowOpened);
            // When this option is off, each successful send resets the price to the suggested
            // quote and the quantities to zero.
            this.mMenuItem_KeepPriceAndQuantity = new FlatContextMenuSubItem();
            mMenuItem_KeepPriceAndQuantity.RightToLeft = mMenu_Settings.RightToLeft;
            this.mMenuItem_KeepPriceAndQuantity.ItemText = TcTextTranslation.ArabizingFormText("Keep current price and quantity values", 4);
            this.mMenuItem_KeepPriceAndQuantity.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this.mMenuItem_KeepPriceAndQuantity.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this.mMenuItem_KeepPriceAndQuantity.ItemImage = null;
            this.mMenuItem_KeepPriceAndQuantity.ItemHoverImage = null;
            this.mMenuItem_KeepPriceAndQuantity.Click += new System.EventHandler(this._AutHideItem_KeepPriceAndQuantity_Click);
            this.mMenuItem_OpenedScreen.MenuItems.Add(this.mMenuItem_KeepPriceAndQuantity);

            this.mMenu_Settings.AddSeparator();


            #endregion

            #region Show Advanced Option of Settings
            // Same toggle as the details panel's show and hide buttons: each flips
            // ShowAdvancedOptions and rebuilds with a height update.
            this.mMenuItem_ShowAdvancedOptions = new FlatContextMenuSubItem();
            mMenuItem_ShowAdvancedOptions.RightToLeft = mMenu_Settings.RightToLeft;
            this.mMenuItem_ShowAdvancedOptions.ItemText = TcTextTranslation.ArabizingFormText("Show Advanced Options", 5);
            this.mMenuItem_ShowAdvancedOptions.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this.mMenuItem_ShowAdvancedOptions.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this.mMenuItem_ShowAdvancedOptions.ItemImage = null;
            this.mMenuItem_ShowAdvancedOptions.ItemHoverImage = null;
            this.mMenuItem_ShowAdvancedOptions.Click += new System.EventHandler(this._AutHideItem_ShowAdvancedOptions_Click);

            this.mMenu_Settings.MenuItems.Add(this.mMenuItem_ShowAdvancedOptions);

            //add empty separator
            this.mMenu_Settings.AddSeparator();
            #endregion

            #region Properties Option of Settings
            // Opens the properties dialog on a copy of mProperties; see
            // _AutHideItem_Properties_Click.
            this.mMenuItem_Properties = new FlatContextMenuSubItem();
            mMenuItem_Properties.RightToLeft = mMenu_Settings.RightToLeft;
            this.mMenuItem_Properties.ItemText = TcTextTranslation.ArabizingFormText("Properties", 7);
            this.mMenuItem_Properties.TextColor = ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuSubItem_ForeColor;
            this.mMenuItem_Properties.TextFont = ObtaRia.Main.CurrentTheme.NormalFont;
            this.mMenuItem_Properties.ItemImage = ObtaRia.Main.CurrentTheme.Chart_ContextMenu_Properties;
            this.mMenuItem_Properties.Click += new System.EventHandler(this._AutHideItem_Properties_Click);

            this.mMenu_Settings.MenuItems.Add(this.mMenuItem_Properties);
            #endregion
            #region First normal separator
            this.mToolbarNormalSeparator_1 = new FlatAutoHideToolbarSeprator();
            this.mToolbarNormalSeparator_1.TabStop = false;

            this.mFlatToolbar.Controls.Add(mToolbarNormalSeparator_1);
            #endregion

            #region CompanySearchTextBox Item

            // Symbol search. Choosing an item goes through TBI_Item_selected into
            // UpdateAutoLinkScreen, the same path that linked screens use.
            this.mTBI_CompanySearch = new CustomAutoCompleteTextBoxControl(ExcludedCompanies.UNSUPPORTED_NON_LIVE);
            this.mTBI_CompanySearch.IsStreched = true;
            if (GlobalFlags.IsArabic)
            {
                this.mTBI_CompanySearch.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            }
            this.mTBI_CompanySearch.Width = 220;
            this.mTBI_CompanySearch.DefaultText = TcTextTranslation.ArabizingFormText("Search Symbol / Company", 46);
            this.mTBI_CompanySearch.ItemSelected += new CustomAutoCompleteTextBoxControl.ItemSelectedEventHandler(this.TBI_Item_selected);
            this.mTBI_CompanySearch.TabIndex = 0;
            this.mFlatToolbar.Controls.Add(this.mTBI_CompanySearch);

            #endregion
        }

        #endregion
        #region public functions
        /// <summary>
        /// Implements print screen.
        /// </summary>
        public void PrintScreen()
        {

        }

        /// <summary>
        /// Implments print preview screen.
        /// </summary>
        public void PrintPreviewScreen()
        {
            //do nothing        
        }

        /// <summary>
        /// Updates the associated symbol.
        /// </summary>
        /// <param name="symbol"></param>
        public void UpdateAutoLinkScreen(string symbol)
        {
            // Switches the screen to a new symbol. An empty symbol, or one the trading service
            // does not allow, is ignored and the current symbol stays. A pending confirmation is
            // dropped back to the editing view first, so that view is not left showing the old
            // symbol's order.
            try
            {
                if (string.IsNullOrEmpty(symbol))
                {
                    return;
                }

                //check if this symbol is allowed for trading?
                if (!SeldaBexService.Instance.IsCompanyIsAllowedToTrade(symbol))
                {
                    return;
                }

                if (mProperties.InConfirmationState)
                {
                    mProperties.InConfirmationState = false;
                    BuildUI(false);
                }
                UpdateRealTimeData(symbol);
                // The search box is updated last, after OrderInfo already holds the new symbol.
                mTBI_CompanySearch.SetSelectedItem(symbol);
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

        }

        public void Reset()
        {
            // Reloads the current symbol, which refreshes the quote subscription and, when online,
            // the balances.
            UpdateRealTimeData(ScreenSymbol);
        }

        public void OnMarketOpenReset(string marketAbrv)
        {
            //do not implement
        }
        public void NotesUpdated(string symbol)
        {
            //do not implement
        }

        public string GetActiveSymbol()
        {
            return ScreenSymbol;
        }

        /// <summary>
        /// Refreshes the purchase power and portfolio.
        /// </summary>
        public void RefreshPurchasePowerAndPortfolio(string portfolioId)
        {
            // Called from outside when portfolio data changes. The list refresh rebuilds the UI
            // only if the count changed, and the power refresh acts only when portfolioId is the
            // selected portfolio.
            try
            {
                RefreshPortfolios();
                RefreshPurchasePower(portfolioId);
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Recomputes free quantity and purchasing power for the selected portfolio. A call for
        /// another portfolio id, or with no portfolio selected, returns without touching the panel.
        /// </summary>
        private void RefreshPurchasePower(string portfolioId)
        {
            if (string.IsNullOrEmpty(mProperties.PortfolioId))
            {
                return;
            }

            if (mProperties.PortfolioId != portfolioId)
            {
                return;
            }

            // Free quantity stays 0 when the portfolio holds no position in the order symbol. A
            // null positions list returns before the panel is updated, so the old values remain.
            decimal freeQuantity = 0;
            cls_SeldaBexAccountBalance accountBalance = SeldaBexService.Instance.Portfolios.GetAccountBalance(mProperties.PortfolioId);
            List<cls_SeldaBexPositionInfo> positions = SeldaBexService.Instance.Portfolios.GetPositions(mProperties.PortfolioId);

            if (positions == null)
                return;

            foreach (cls_SeldaBexPositionInfo position in positions)
            {
                if (position.Symbol == mProperties.OrderInfo.Symbol)
                {
                    freeQuantity = position.AvailableQuantity;
                    // In edit mode, the order being edited already holds its remaining quantity,
                    // so that quantity is added back. Example: 100 available with 40 remaining
                    // shows 140 free.
                    if (InEditMode)
                    {
                        freeQuantity += mProperties.OrderInfo.RemainingQuantity;
                    }

                    break;
                }
            }

            this.pnlOrderDetails.FreeQuantity = freeQuantity;
            this.pnlOrderDetails.PowerValue = Services.Trading.SeldaBex.SeldaBexService.Instance.Portfolios.GetTotalPurchasePowerInDirham(accountBalance);

            // Likewise, when editing a limit order, the order's total value as currently entered
            // is added back to purchasing power. It is computed by GetTotalValue from the side,
            // the price from GetPrice and the quantity field.
            if (InEditMode && mProperties.OrderInfo.ExecutionType == SeldaBexOrderExecutionType.Limit)
            {
                decimal lNumOverallQuantiy = this.pnlOrderDetails.numOverallQuantity.NumValue;
                decimal lPrice = this.GetPrice();
                decimal totalValue = SeldaBexService.GetTotalValue(mProperties.OrderInfo.Type, lPrice, lNumOverallQuantiy);
                this.pnlOrderDetails.PowerValue += totalValue;
            }

            // The currency label comes from the translation table, and the panel is repainted once
            // all three values are set.
            this.pnlOrderDetails.PowerCurrency = TcTextTranslation.ArabizingFormText("SAR", 33);
            this.pnlOrderDetails.Refresh();
        }

        /// <summary>
        /// Refreshes the portfolios.
        /// </summary>
        public void RefreshPortfolios()
        {
            // Rebuilds the portfolio combo, and reruns BuildUI with a height update only when the
            // number of portfolios changed. A list of the same size keeps the current layout.
            int oldCount = this.pnlOrderDetails.comboPortfolio.Items.Count;
            FillPortfolios();

            int newCount = this.pnlOrderDetails.comboPortfolio.Items.Count;

            if (oldCount != newCount)
            {
                BuildUI(true);
            }
        }
        /// <summary>
        /// Closes the screen.
        /// </summary>
        public void CloseScreen()
        {
            // Returns without doing anything before the handle exists or after disposal; the
            // balance refresh's error path also posts this method through BeginInvoke. In edit
            // mode the host is asked to close through CloseRequested. A floating screen closes its
            // FloatWindow, which is the grandparent control, and a docked screen closes through
            // DockHandler.
            if (!IsHandleCreated || IsDisposed)
            {
                return;
            }

            if (InEditMode)
            {
                if (CloseRequested != null)
                {
                    CloseRequested(this, null);
                }
            }
            else
            {
                if (IsFloat)
                {
                    ((TickerChartDocking.Docking.FloatWindow)Parent.Parent).Close();
                }
                else
                {
                    DockHandler.Close();
                }
            }
        }
        public override bool ShowCloneScreenOption()
        {
            // Enables the clone entry for this screen.
            return true;
        }

        public override void CloneScreen()
        {
            // Cloning requires authorisation for the MarketDepthByPrice feature and permission
            // from the dockable-screens service to open another screen of this type. Either
            // refusal stops before anything is created.
            UnAuthorizedFeatureReason authorizationMessage = default(UnAuthorizedFeatureReason);
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.MarketDepthByPrice, out authorizationMessage))
            {
                Services.AuthorizedFeatures.FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.MarketDepthByPrice, this, authorizationMessage);
                return;
            }

            if (!DockableScreensService.Instance.IsAllowToOpenScreen(Type))
            {
                return;
            }

            // The new screen gets the result of CloneProperties, not this screen's Properties
            // object.
            clsSeldaBexBuySellProperties lSeldaBexBuySell_Properties = (clsSeldaBexBuySellProperties)clsPropertiesReadWrite.CloneProperties(Properties);
            SeldaBexBuyAndSellScreen lSeldaBexBuySell_Screen = new SeldaBexBuyAndSellScreen();
            DockPanel panel = SeldaBexService.Instance.GetActiveDockPanel(ParentForm);

            // When the last parent is the chart center screen, the clone is limited to floating.
            if (SeldaBexService.Instance.LastParent(ParentForm) is ChartCenterScreen)
            {
                lSeldaBexBuySell_Screen.DockAreas = DockAreas.Float;
            }

            lSeldaBexBuySell_Screen.Properties = lSeldaBexBuySell_Properties;
            // BuildUI(true) runs before Show, so the clone opens floating with its height already
            // computed. Its Load then pulls real-time data for the cloned symbol.
            lSeldaBexBuySell_Screen.BuildUI(true);
            lSeldaBexBuySell_Screen.Show(panel, DockState.Float);
        }

        #endregion

        #region Order fields

        /// <summary>
        /// Refills the portfolio combo from the service list and reselects mProperties.PortfolioId.
        /// If that id is not in the list, the first portfolio is selected and its id is written
        /// back to mProperties. With no portfolios, the combo stays empty.
        /// </summary>
        private void FillPortfolios()
        {
            this.pnlOrderDetails.comboPortfolio.Items.Clear();
            ExtendedComboBoxItem selectedItem = null;

            foreach (cls_SeldaBexPortfolioInfo portfolio in SeldaBexService.Instance.Portfolios.ListPortfolios)
            {
                ExtendedComboBoxItem item = new ExtendedComboBoxItem(portfolio.PortfolioID, SeldaBexService.Instance.GetPortfolioName(portfolio.PortfolioID));
                this.pnlOrderDetails.comboPortfolio.Items.Add(item);
                if (mProperties.PortfolioId == portfolio.PortfolioID)
                {
                    selectedItem = item;
                }
            }

            if (selectedItem != null)
            {
                this.pnlOrderDetails.comboPortfolio.SelectedItem = selectedItem;
                return;
            }

            if (this.pnlOrderDetails.comboPortfolio.Items.Count > 0)
            {
                this.pnlOrderDetails.comboPortfolio.SelectedIndex = 0;
                ExtendedComboBoxItem firstItem = (ExtendedComboBoxItem)this.pnlOrderDetails.comboPortfolio.Items[0];
                mProperties.PortfolioId = firstItem.ItemValue;
            }
        }

        /// <summary>
        /// Item values are the enum member names, which GetExecutionTypeFromString parses back; the
        /// captions come from the translation table.
        /// </summary>
        private void FillExecutionTypes()
        {
            this.pnlOrderDetails.comboExecutionTypes.Items.Add(new ExtendedComboBoxItem(SeldaBexOrderExecutionType.Limit.ToString(), TcTextTranslation.ArabizingFormText("", 23)));
            this.pnlOrderDetails.comboExecutionTypes.Items.Add(new ExtendedComboBoxItem(SeldaBexOrderExecutionType.Market.ToString(), TcTextTranslation.ArabizingFormText("", 24)));
        }

        /// <summary>
        /// Offers 2 to 90 days (89 items) for the Date expiration. Index 0 is 2 days, the same
        /// fallback UpdateOrderInfoFromFields stores when nothing is selected.
        /// </summary>
        private void FillNumberOfDays()
        {
            try
            {
                string selectedValue = GetComboBoxSelectedItem(this.pnlOrderDetails.comboNumberOfDays);
                int selectedIndex = this.pnlOrderDetails.comboNumberOfDays.SelectedIndex;
                this.pnlOrderDetails.comboNumberOfDays.Items.Clear();

                for (int day = 2; day < 91; day++)
                {
                    this.pnlOrderDetails.comboNumberOfDays.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(day), ConversionUtils.ToString(day)));
                }

                if (selectedValue != null && GetExpirationTypeFromString(selectedValue) == SeldaBexOrderExpirationType.Date)
                {
                    this.pnlOrderDetails.comboNumberOfDays.SelectedIndex = 0;
                }
                else
                {
                    this.pnlOrderDetails.comboNumberOfDays.SelectedIndex = selectedIndex;
                }
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Refills the six expiration types in a fixed order with translated captions. If Date was
        /// selected, the selection returns to index 0 (Day); otherwise the previous index is
        /// restored.
        /// </summary>
        private void FillExpirationTypes()
        {
            try
            {
                string selectedValue = GetComboBoxSelectedItem(this.pnlOrderDetails.comboExpirationTypes);
                int selectedIndex = this.pnlOrderDetails.comboExpirationTypes.SelectedIndex;
                this.pnlOrderDetails.comboExpirationTypes.Items.Clear();

                SeldaBexOrderExpirationType[] expirationTypes =
                {
                    SeldaBexOrderExpirationType.Day,
                    SeldaBexOrderExpirationType.GoodTillCancel,
                    SeldaBexOrderExpirationType.AtTheOpening,
                    SeldaBexOrderExpirationType.ImmediateOrCancel,
                    SeldaBexOrderExpirationType.FillOrKill,
                    SeldaBexOrderExpirationType.Date
                };

                foreach (SeldaBexOrderExpirationType expirationType in expirationTypes)
                {
                    this.pnlOrderDetails.comboExpirationTypes.Items.Add(new ExtendedComboBoxItem(expirationType.ToString(), SeldaBexService.TranslateSeldaBexOrderExpirationType(expirationType)));
                }

                if (selectedValue != null && GetExpirationTypeFromString(selectedValue) == SeldaBexOrderExpirationType.Date)
                {
                    this.pnlOrderDetails.comboExpirationTypes.SelectedIndex = 0;
                }
                else
                {
                    this.pnlOrderDetails.comboExpirationTypes.SelectedIndex = selectedIndex;
                }
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Returns the value string of the selected item, or null when nothing is selected. Callers
        /// that parse the result need a selection first.
        /// </summary>
        private string GetComboBoxSelectedItem(CustomComboBox combo)
        {
            if (combo.SelectedItem != null)
            {
                return ((ExtendedComboBoxItem)combo.SelectedItem).ItemValue;
            }

            return null;
        }

        /// <summary>
        /// Enum.Parse throws when value is null or not a member name, so pass only a selected
        /// item's value.
        /// </summary>
        private SeldaBexOrderExpirationType GetExpirationTypeFromString(string value)
        {
            return (SeldaBexOrderExpirationType)Enum.Parse(typeof(SeldaBexOrderExpirationType), value);
        }

        private SeldaBexOrderExecutionType GetExecutionTypeFromString(string value)
        {
            return (SeldaBexOrderExecutionType)Enum.Parse(typeof(SeldaBexOrderExecutionType), value);
        }

        /// <summary>
        /// Recomputes value, commission, VAT and total from the current quantity and price, and
        /// writes them formatted for the symbol's market. Nothing changes while no execution type
        /// is selected, because GetPrice then returns -1.
        /// </summary>
        private void UpdateTotalValue()
        {
            try
            {
                decimal quantity = this.pnlOrderDetails.numOverallQuantity.NumValue;
                decimal price = GetPrice();
                if (price == decimal.MinusOne)
                {
                    return;
                }

                decimal value = SeldaBexService.GetValue(price, quantity);
                decimal commission = SeldaBexService.GetCommission(price, quantity);
                decimal vat = SeldaBexService.GetVAT(price, quantity);
                // The service combines value, commission and VAT into the total according to the
                // order side.
                decimal totalValue = SeldaBexService.GetTotalValue(mProperties.OrderInfo.Type, value, commission, vat);

                this.pnlOrderDetails.txtValue.Text = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(mProperties.OrderInfo.FullSymbol, (double)value, "");
                this.pnlOrderDetails.txtCommission.Text = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(mProperties.OrderInfo.FullSymbol, (double)commission, "");
                this.pnlOrderDetails.txtVAT.Text = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(mProperties.OrderInfo.FullSymbol, (double)vat, "");
                this.pnlOrderDetails.txtTotalValue.Text = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(mProperties.OrderInfo.FullSymbol, (double)totalValue, "");
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Market orders are valued at the suggested quote price (the ask for buys, the bid for
        /// sells); limit orders use the typed price. -1 signals that no execution type is selected
        /// yet.
        /// </summary>
        private decimal GetPrice()
        {
            decimal price = (decimal)GetOrderDefaultPrice();
            string executionType = GetComboBoxSelectedItem(this.pnlOrderDetails.comboExecutionTypes);
            if (executionType == null)
            {
                return decimal.MinusOne;
            }

            if (GetExecutionTypeFromString(executionType) == SeldaBexOrderExecutionType.Limit)
            {
                price = this.pnlOrderDetails.numPrice.NumValue;
            }

            return price;
        }

        private decimal GetValue()
        {
            decimal quantity = this.pnlOrderDetails.numOverallQuantity.NumValue;
            decimal price = GetPrice();
            return SeldaBexService.GetTotalValue(mProperties.OrderInfo.Type, price, quantity);
        }

        /// <summary>
        /// Suggested price from the quote snapshot: the ask for a buy, the bid for a sell, falling
        /// back to the last trade when that side is non-numeric or zero. Example: a buy with a
        /// non-numeric ask and a last trade of 12.5 suggests 12.5. Returns 0 when there is no order
        /// or no snapshot.
        /// </summary>
        private double GetOrderDefaultPrice()
        {
            if (mProperties.OrderInfo == null || mRealTimeData == null)
            {
                return 0d;
            }

            string price = "";
            if (mProperties.OrderInfo.Type == SeldaBexOrderType.Buy)
            {
                price = mRealTimeData.AskPrice;
            }
            else if (mProperties.OrderInfo.Type == SeldaBexOrderType.Sell)
            {
                price = mRealTimeData.BidPrice;
            }

            if (!ConversionUtils.IsNumeric(price) || ConversionUtils.ToDouble(price) == 0d)
            {
                price = mRealTimeData.LastTradePrice;
            }

            return ConversionUtils.ToDouble_WithHandlingSpecificValues(price);
        }

        /// <summary>
        /// Disables the screen and runs the portfolio refresh on a thread-pool thread through the
        /// delegate's BeginInvoke; UpdatePurchaseAndFreeQuantityPowerFromServer re-enables the
        /// screen.
        /// </summary>
        private void UpdatePurchaseAndFreeQuantityPower()
        {
            try
            {
                StartLoadingState();
                new Action<object>(UpdatePurchaseAndFreeQuantityPowerFromServer).BeginInvoke(null, null, null);
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Sets the price spinner step to the tick size for the current price in the order's
        /// market. The display uses 3 decimals when the tick has a third digit: a 0.05 tick gives 5
        /// versus 5, so 2 places; a 0.005 tick gives 0.5 versus 0, so 3 places.
        /// </summary>
        private void UpdatePriceRangeAndStep()
        {
            if (mRealTimeData == null)
            {
                return;
            }

            double tickSize = MarketTickSize.Instance.GetTickSize(mProperties.OrderInfo.MarketAbrv, (double)this.pnlOrderDetails.numPrice.NumValue);
            this.pnlOrderDetails.numPrice.Step = (decimal)tickSize;

            int decimalPlaces = 2;
            if (tickSize * 100d > (int)(tickSize * 100d))
            {
                decimalPlaces = 3;
            }

            if (this.pnlOrderDetails.numPrice.DecimalPlaces != decimalPlaces)
            {
                this.pnlOrderDetails.numPrice.DecimalPlaces = decimalPlaces;
            }
        }

        /// <summary>
        /// Sets the price without rerunning numPrice_ValueChanged: the handler is detached, the
        /// value set, and the handler reattached. Reattaching sits outside the try, so it also
        /// happens when setting the value throws.
        /// </summary>
        private void ManualUpdateNumPrice(decimal newValue)
        {
            try
            {
                this.pnlOrderDetails.numPrice.ValueChanged -= new System.EventHandler(this.numPrice_ValueChanged);
                this.pnlOrderDetails.numPrice.NumValue = newValue;
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            this.pnlOrderDetails.numPrice.ValueChanged += new System.EventHandler(this.numPrice_ValueChanged);
        }

        /// <summary>
        /// Runs on a worker thread, and every UI step is posted with BeginInvoke guarded by
        /// IsHandleCreated. After a valid response the balances are refreshed, and an exception
        /// closes the screen. ExitLoadingState is posted last in finally, so it runs on the UI
        /// thread after either of them.
        /// </summary>
        private void UpdatePurchaseAndFreeQuantityPowerFromServer(object obj)
        {
            try
            {
                SeldaBexResponse response = SeldaBexService.Instance.Portfolios.UpdatePortfolios(false);
                if (IsHandleCreated)
                {
                    BeginInvoke(new MethodInvoker(delegate
                    {
                        // The response is validated on the UI thread, so any message the service
                        // shows there has a UI context.
                        if (SeldaBexService.Instance.ValidateResponse(response, true))
                        {
                            RefreshPurchasePower(mProperties.PortfolioId);
                        }
                    }));
                }
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
                if (IsHandleCreated)
                {
                    BeginInvoke(new MethodInvoker(CloseScreen));
                }
            }
            finally
            {
                if (IsHandleCreated)
                {
                    BeginInvoke(new MethodInvoker(ExitLoadingState));
                }
            }
        }

        /// <summary>
        /// Overwrites the price only when it is still a suggestion or zero, so a price the user
        /// typed survives quote updates. A nonzero mOrderDefaultPriceValue is used once and then
        /// cleared; otherwise the live quote suggestion is used.
        /// </summary>
        private void UpdateCurrentPrice()
        {
            if (mIsSuggestedPrice || this.pnlOrderDetails.numPrice.NumValue == decimal.Zero)
            {
                if (mOrderDefaultPriceValue == 0d)
                {
                    this.pnlOrderDetails.numPrice.NumValue = (decimal)GetOrderDefaultPrice();
                }
                else
                {
                    this.pnlOrderDetails.numPrice.NumValue = (decimal)mOrderDefaultPriceValue;
                    mOrderDefaultPriceValue = 0d;
                }

                UpdateTotalValue();
            }

            // The flag always ends false, so after the first quote following a symbol or side
            // change, only a zero price is replaced.
            mIsSuggestedPrice = false;
        }

        /// <summary>
        /// Copies the stored order into the fields on Load. It selects the matching portfolio,
        /// execution type and expiration type (plus the day count for Date), then sets the
        /// quantities and price and refreshes the totals. A combo with no matching item keeps its
        /// current selection.
        /// </summary>
        private void SetOrderInfo()
        {
            foreach (ExtendedComboBoxItem item in this.pnlOrderDetails.comboPortfolio.Items)
            {
                if (item.ItemValue == mProperties.PortfolioId)
                {
                    this.pnlOrderDetails.comboPortfolio.SelectedItem = item;
                    break;
                }
            }

            foreach (ExtendedComboBoxItem item in this.pnlOrderDetails.comboExecutionTypes.Items)
            {
                if (GetExecutionTypeFromString(item.ItemValue) == mProperties.OrderInfo.ExecutionType)
                {
                    this.pnlOrderDetails.comboExecutionTypes.SelectedItem = item;
                    break;
                }
            }

            foreach (ExtendedComboBoxItem item in this.pnlOrderDetails.comboExpirationTypes.Items)
            {
                if (GetExpirationTypeFromString(item.ItemValue) == mProperties.OrderInfo.ExpirationType)
                {
                    this.pnlOrderDetails.comboExpirationTypes.SelectedItem = item;
                    if (mProperties.OrderInfo.ExpirationType == SeldaBexOrderExpirationType.Date)
                    {
                        SetExpirationNumberOfDays(mProperties.OrderInfo.ExpirationDays);
                    }
                    break;
                }
            }

            this.pnlOrderDetails.numOverallQuantity.NumValue = mProperties.OrderInfo.OverallQuantity;
            // Setting the price raises numPrice_ValueChanged, which snaps the value to the tick
            // step.
            this.pnlOrderDetails.numPrice.NumValue = (decimal)mProperties.OrderInfo.Price;
            this.pnlOrderDetails.numVisibleQuantity.NumValue = mProperties.OrderInfo.VisibleQuantity;
            this.pnlOrderDetails.numMinQuantity.NumValue = mProperties.OrderInfo.MinQuantity;
            UpdateTotalValue();
        }

        private void SetExpirationNumberOfDays(int days)
        {
            string daysValue = ConversionUtils.ToString(days);
            foreach (ExtendedComboBoxItem item in this.pnlOrderDetails.comboNumberOfDays.Items)
            {
                if (daysValue == item.ItemValue)
                {
                    this.pnlOrderDetails.comboNumberOfDays.SelectedItem = item;
                    break;
                }
            }
        }

        /// <summary>
        /// Copies the fields into OrderInfo before sending or calculating. Market orders store
        /// price 0, decimal quantities are truncated to int, and with no day selected the day count
        /// defaults to 2, the first combo entry.
        /// </summary>
        private void UpdateOrderInfoFromFields()
        {
            mProperties.OrderInfo.ExecutionType = GetExecutionTypeFromString(GetComboBoxSelectedItem(this.pnlOrderDetails.comboExecutionTypes));
            mProperties.OrderInfo.Price = mProperties.OrderInfo.ExecutionType != SeldaBexOrderExecutionType.Market ? (double)this.pnlOrderDetails.numPrice.NumValue : 0d;
            mProperties.OrderInfo.OverallQuantity = (int)this.pnlOrderDetails.numOverallQuantity.NumValue;
            mProperties.OrderInfo.VisibleQuantity = (int)this.pnlOrderDetails.numVisibleQuantity.NumValue;
            mProperties.OrderInfo.MinQuantity = (int)this.pnlOrderDetails.numMinQuantity.NumValue;
            mProperties.OrderInfo.ExpirationType = GetExpirationTypeFromString(GetComboBoxSelectedItem(this.pnlOrderDetails.comboExpirationTypes));

            string numberOfDays = GetComboBoxSelectedItem(this.pnlOrderDetails.comboNumberOfDays);
            mProperties.OrderInfo.ExpirationDays = !string.IsNullOrEmpty(numberOfDays) ? ConversionUtils.ToInt(numberOfDays) : 2;
        }

        /// <summary>
        /// Validates the fields before Continue. A missing portfolio fails silently. A zero or
        /// negative quantity, a non-positive limit price, or a Date expiration without a day count
        /// each shows a warning and focuses the offending field. Any exception counts as invalid.
        /// </summary>
        private bool IsValidOrderInfo()
        {
            try
            {
                if (string.IsNullOrEmpty(mProperties.PortfolioId))
                {
                    return false;
                }

                if ((int)this.pnlOrderDetails.numOverallQuantity.NumValue <= 0)
                {
                    ShowMessageBox(TcTextTranslation.ArabizingFormText("", 48));
                    this.pnlOrderDetails.numOverallQuantity.Focus();
                    return false;
                }

                string executionType = GetComboBoxSelectedItem(this.pnlOrderDetails.comboExecutionTypes);
                if (GetExecutionTypeFromString(executionType) == SeldaBexOrderExecutionType.Limit && this.pnlOrderDetails.numPrice.NumValue <= decimal.Zero)
                {
                    ShowMessageBox(TcTextTranslation.ArabizingFormText("", 46));
                    this.pnlOrderDetails.numPrice.Focus();
                    return false;
                }

                bool missingNumberOfDays = false;
                if (GetExpirationTypeFromString(GetComboBoxSelectedItem(this.pnlOrderDetails.comboExpirationTypes)) == SeldaBexOrderExpirationType.Date)
                {
                    missingNumberOfDays = GetComboBoxSelectedItem(this.pnlOrderDetails.comboNumberOfDays) == null;
                }

                if (missingNumberOfDays)
                {
                    ShowMessageBox(TcTextTranslation.ArabizingFormText("", 45));
                    this.pnlOrderDetails.comboNumberOfDays.Focus();
                    return false;
                }

                return true;
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            return false;
        }

        private void ShowMessageBox(string message)
        {
            try
            {
                // Warning box owned by this screen; a failure to show it is only logged.
                MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(TcTextTranslation.ArabizingFormText("", 0), "", message), this, false);
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Fills the read-only confirmation labels from OrderInfo, which UpdateOrderInfoFromFields
        /// has just set. The money totals are copied from the editing labels that UpdateTotalValue
        /// last filled, so both views show the same figures.
        /// </summary>
        private void SetConfirmedOrderInfo()
        {
            this.pnlOrderDetails.txtConfirmedPortfolio.Text = SeldaBexService.Instance.Portfolios.GetProtfiolioName(mProperties.PortfolioId);
            this.pnlOrderDetails.txtConfirmedExecutionType.Text = SeldaBexService.TranslateSeldaBexOrderExecutionType(mProperties.OrderInfo.ExecutionType);
            this.pnlOrderDetails.txtConfirmedExpirationType.Text = SeldaBexService.TranslateSeldaBexOrderExpirationType(mProperties.OrderInfo.ExpirationType);
            if (mProperties.OrderInfo.ExpirationType == SeldaBexOrderExpirationType.Date)
            {
                this.pnlOrderDetails.txtConfirmedExpirationType.Text += "" + string.Format(TcTextTranslation.ArabizingFormText("", 78), mProperties.OrderInfo.ExpirationDays);
            }

            bool isMarketOrder = mProperties.OrderInfo.ExecutionType == SeldaBexOrderExecutionType.Market;
            // A market order shows a translated caption instead of a number, and uses the large
            // text font instead of the large number font.
            this.pnlOrderDetails.txtConfirmedPrice.Text = !isMarketOrder
                ? FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(mProperties.OrderInfo.FullSymbol, mProperties.OrderInfo.Price, "")
                : TcTextTranslation.ArabizingFormText("", 24);
            this.pnlOrderDetails.txtConfirmedPrice.Font = !isMarketOrder
                ? ObtaRia.Main.CurrentTheme.LargeNumberFont.NonResizableFont
                : ObtaRia.Main.CurrentTheme.LargeFont.NonResizableFont;

            this.pnlOrderDetails.txtConfirmedOverallQuantity.Text = ConversionUtils.ToString(mProperties.OrderInfo.OverallQuantity, "");
            this.pnlOrderDetails.txtConfirmedVisibleQuantity.Text = ConversionUtils.ToString(mProperties.OrderInfo.VisibleQuantity, "");
            this.pnlOrderDetails.txtConfirmedMinQuantity.Text = ConversionUtils.ToString(mProperties.OrderInfo.MinQuantity, "");
            this.pnlOrderDetails.txtConfirmedTotalValue.Text = this.pnlOrderDetails.txtTotalValue.Text;
            this.pnlOrderDetails.txtConfirmedValue.Text = this.pnlOrderDetails.txtValue.Text;
            this.pnlOrderDetails.txtConfirmedCommission.Text = this.pnlOrderDetails.txtCommission.Text;
            this.pnlOrderDetails.txtConfirmedVAT.Text = this.pnlOrderDetails.txtVAT.Text;
        }

        /// <summary>
        /// Switches to the confirmation view. BuildUI shows Edit and Send, hover states are cleared
        /// because different buttons are now under the pointer, and then the labels are filled and
        /// the new pair is laid out.
        /// </summary>
        private void PreConfirmOrder()
        {
            mProperties.InConfirmationState = true;
            BuildUI(false);

            this.btnEdit.ResetIsMouseOver();
            this.btnSend.ResetIsMouseOver();
            this.btnContinue.ResetIsMouseOver();
            this.btnCancel.ResetIsMouseOver();

            SetConfirmedOrderInfo();
            UpdateButtonsSizeAndLocations();
        }

        /// <summary>
        /// Locks the screen and posts the add or update to a worker thread, passing the portfolio
        /// id and order object read at this moment. OnConfirmOrder then ends in ExitLoadingState on
        /// both its failure and success paths.
        /// </summary>
        private void ConfirmOrder()
        {
            try
            {
                StartLoadingState();
                new ConfirmOrderDelegate(OnConfirmOrder).BeginInvoke(mProperties.PortfolioId, mProperties.OrderInfo, null, null);
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Orders the service treats as new are added; all others are updated. After the request,
        /// nothing more happens if the handle is gone; otherwise the rest runs on the UI thread.
        /// </summary>
        private void OnConfirmOrder(string portfolioId, cls_SeldaBexOrderInfo order)
        {
            try
            {
                SeldaBexResponse response;
                if (!SeldaBexService.IsNewOrder(order))
                {
                    response = SeldaBexService.Instance.UpdateOrder(portfolioId, order);
                }
                else
                {
                    response = SeldaBexService.Instance.AddOrder(portfolioId, order);
                }

                if (!IsHandleCreated)
                {
                    return;
                }

                BeginInvoke(new MethodInvoker(delegate
                {
                    // An invalid response re-enables the screen and leaves the confirmation view
                    // in place, so the user can edit or send again.
                    if (!SeldaBexService.Instance.ValidateResponse(response, true))
                    {
                        ExitLoadingState();
                        return;
                    }

                    // A successful send starts a portfolio refresh on another thread before the
                    // screen decides whether to close.
                    SeldaBexService.Instance.RefreshSeldaBexPortfoliosOnNewThread(true, null);
                    ExitLoadingState();

                    // Edit mode raises CloseRequested and stops there; the editing view is not
                    // restored.
                    if (InEditMode)
                    {
                        if (CloseRequested != null)
                        {
                            CloseRequested(this, null);
                        }
                        return;
                    }

                    // A floating window closes after sending unless Keep window opened is set;
                    // docked screens stay open.
                    if (IsFloat && !mProperties.KeepWindowOpened)
                    {
                        CloseScreen();
                        return;
                    }

                    mProperties.InConfirmationState = false;
                    BuildUI(false);

                    // The id returned in response.Result is shown in a popup over the screen.
                    string orderId = ConversionUtils.ToString(response.Result);
                    ctrl_PopupMessage.Message = string.Format(TcTextTranslation.ArabizingFormText("", 90), orderId);
                    ctrl_PopupMessage.ShowOnForm(this);

                    // Resets the price to the suggested quote and zeroes all quantities after each
                    // sent order, unless current price and quantity values are kept.
                    if (!mProperties.KeepCurrentPriceAndQuantityValues)
                    {
                        ResetValues();
                    }
                }));
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
                if (IsHandleCreated)
                {
                    BeginInvoke(new MethodInvoker(ExitLoadingState));
                }
            }
        }

        /// <summary>
        /// Forces a fresh suggested price and zeroes the three quantity fields. It runs after a
        /// send and when Cancel is clicked on a docked screen.
        /// </summary>
        private void ResetValues()
        {
            mIsSuggestedPrice = true;
            UpdateCurrentPrice();
            this.pnlOrderDetails.numOverallQuantity.NumValue = decimal.Zero;
            this.pnlOrderDetails.numVisibleQuantity.NumValue = decimal.Zero;
            this.pnlOrderDetails.numMinQuantity.NumValue = decimal.Zero;
        }

        #endregion

        #region RealTimeData

        /// <summary>
        /// Points OrderInfo at a new symbol and replaces the quote snapshot; unknown symbols are
        /// ignored. The new snapshot starts empty until quote pushes arrive, so outside edit mode
        /// the price is marked as suggested and the next quote fills it. Balances are refreshed
        /// only when connected to the internet.
        /// </summary>
        private void UpdateRealTimeData(string newSymbol)
        {
            try
            {
                if (string.IsNullOrEmpty(newSymbol))
                {
                    return;
                }

                CompanyRowInfo lInfo = MarketsInfoService.Instance.GetCompanyInfo(newSymbol);

                if (lInfo == null)
                {
                    return;
                }

                mProperties.OrderInfo.Symbol = lInfo.SymbolWithoutAbrv;
                mProperties.OrderInfo.MarketAbrv = lInfo.Market.Abrv;
                mProperties.OrderInfo.FullSymbol = newSymbol;

                mRealTimeData = new TradingRealTimeData(newSymbol);

                // Tells the quote service to read QuoteSymbols again, which now returns the new
                // symbol.
                QuotesTopicService.Instance.SubscribedTopicsUpdated(this);

                UpdateWindowTitle();

                this.pnlOrderDetails.lblCompanyNameValue.Text = MarketsInfoService.Instance.GetCompanyName(newSymbol);
                // In edit mode the stored order price must not be replaced by quotes, so it is not
                // marked as suggested.
                this.mIsSuggestedPrice = !InEditMode;
                if (ApplicationStateService.Instance.IsConnectedToInternet)
                {
                    UpdatePurchaseAndFreeQuantityPower();
                }
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Copies each changed field present in the update into mRealTimeData while holding
        /// mDataSyncRoot, so overlapping pushes do not interleave. The header and price strip are
        /// redrawn only if a field changed, while UpdateCurrentPrice runs for every message.
        /// </summary>
        private void HandleQuoteMessage(QuoteMessage update)
        {
            lock (mDataSyncRoot)
            {
                try
                {
                    bool updatedQuotesWidgetsValue = false;

                    if (update.ChangedData.ContainsKey(""))
                    {
                        this.mRealTimeData.LastTradePrice = update.ChangedData[""].FormattedValue;
                        updatedQuotesWidgetsValue = true;
                    }

                    if (update.ChangedData.ContainsKey(""))
                    {
                        this.mRealTimeData.ChangeValue = update.ChangedData[""].FormattedValue;
                        updatedQuotesWidgetsValue = true;
                    }

                    if (update.ChangedData.ContainsKey(""))
                    {
                        this.mRealTimeData.ChangePercentValue = update.ChangedData[""].FormattedValue;
                        updatedQuotesWidgetsValue = true;
                    }

                    if (update.ChangedData.ContainsKey(""))
                    {
                        this.mRealTimeData.AskPrice = update.ChangedData[""].FormattedValue;
                        updatedQuotesWidgetsValue = true;
                    }

                    if (update.ChangedData.ContainsKey(""))
                    {
                        this.mRealTimeData.AskVolume = update.ChangedData[""].FormattedValue;
                        updatedQuotesWidgetsValue = true;
                    }

                    if (update.ChangedData.ContainsKey(""))
                    {
                        this.mRealTimeData.BidPrice = update.ChangedData[""].FormattedValue;
                        updatedQuotesWidgetsValue = true;
                    }

                    if (update.ChangedData.ContainsKey(""))
                    {
                        this.mRealTimeData.BidVolume = update.ChangedData[""].FormattedValue;
                        updatedQuotesWidgetsValue = true;
                    }

                    if (update.ChangedData.ContainsKey(""))
                    {
                        // Price limits keep the numeric value as a decimal alongside the formatted
                        // text.
                        this.mRealTimeData.MaxPrice = (decimal)update.ChangedData[""].DoubleValue;
                        this.mRealTimeData.FormattedMaxPrice = update.ChangedData[""].FormattedValue;
                        updatedQuotesWidgetsValue = true;
                    }

                    if (update.ChangedData.ContainsKey(""))
                    {
                        this.mRealTimeData.MinPrice = (decimal)update.ChangedData[""].DoubleValue;
                        this.mRealTimeData.FormattedMinPrice = update.ChangedData[""].FormattedValue;
                        updatedQuotesWidgetsValue = true;
                    }

                    if (updatedQuotesWidgetsValue)
                    {
                        pnlCompanyInfo.UpdateData(this.mRealTimeData);
                        pnlPriceVolume.UpdateData(this.mRealTimeData);
                    }

                    this.UpdateCurrentPrice();
                }
                catch (System.Exception ex)
                {
                    Common.ServerLogger.ServerLogger.Instance.LogError(ex);
                }
            }
        }

        /// <summary>
        /// Subscribes only when the symbol carries a market abbreviation; otherwise the empty set
        /// requests no quotes.
        /// </summary>
        public HashSet<string> QuoteSymbols()
        {
            if (!string.IsNullOrEmpty(StringSearchUtil.GetMarketAbrvFromSymbol(ScreenSymbol)))
            {
                HashSet<string> symbols = new HashSet<string>();
                symbols.Add(ScreenSymbol);
                return symbols;
            }
            else
            {
                return new HashSet<string>();
            }
        }

        public HashSet<string> QuoteRealTimeColumns()
        {
            // Fields requested from the quote service; HandleQuoteMessage reads the same keys from
            // ChangedData.
            HashSet<string> quoteColumns = new HashSet<string>();
            quoteColumns.Add("");
            quoteColumns.Add("");
            quoteColumns.Add("");

            quoteColumns.Add("");
            quoteColumns.Add("");
            quoteColumns.Add("");

            quoteColumns.Add("");
            quoteColumns.Add("");
            quoteColumns.Add("");

            return quoteColumns;
        }

        public string QuoteFilterID()
        {
            return "";
        }

        /// <summary>
        /// Called by the quote service with a batch of updates. The batch is ignored once the
        /// screen is disposed or before its handle exists, and messages for other symbols are
        /// skipped.
        /// </summary>
        public void PushQuoteUpdates(List<QuoteMessage> updates)
        {
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }

            foreach (QuoteMessage update in updates)
            {
                if (update.CompanyInfo != null && update.CompanyInfo.Symbol == ScreenSymbol)
                {
                    HandleQuoteMessage(update);
                }
            }
        }

        #endregion
        #region implmentation event handler

        /// <summary>
        /// Both advanced-option buttons set the flag and rebuild with a height update, because the
        /// details and the price strip change height.
        /// </summary>
        private void btnShowAdvancedOptions_Click(object sender, EventArgs e)
        {
            this.mProperties.ShowAdvancedOptions = true;
            this.BuildUI(true);
        }

        private void btnHideAdvancedOptions_Click(object sender, EventArgs e)
        {
            this.mProperties.ShowAdvancedOptions = false;
            this.BuildUI(true);
        }

        /// <summary>
        /// Selecting another portfolio stores its id and refreshes the free quantity and purchasing
        /// power for it.
        /// </summary>
        private void comboPortfolio_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.mProperties.PortfolioId = GetComboBoxSelectedItem(this.pnlOrderDetails.comboPortfolio);
            this.RefreshPurchasePower(this.mProperties.PortfolioId);
        }

        private void comboExecutionTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string selectedExecutionType = GetComboBoxSelectedItem(this.pnlOrderDetails.comboExecutionTypes);
                mProperties.OrderInfo.ExecutionType = GetExecutionTypeFromString(selectedExecutionType);
                // Limit orders show the editable price spinner, and market orders show a read-only
                // price text box instead. Totals are recomputed because GetPrice now takes the
                // price from a different source.
                if (mProperties.OrderInfo.ExecutionType == SeldaBexOrderExecutionType.Limit)
                {
                    this.pnlOrderDetails.txtPrice.Visible = false;
                    this.pnlOrderDetails.numPrice.Visible = true;
                }
                else
                {
                    this.pnlOrderDetails.txtPrice.Visible = true;
                    this.pnlOrderDetails.numPrice.Visible = false;
                }

                this.UpdateTotalValue();
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Keeps the price on the tick grid. The step is updated for the new price first, then any
        /// remainder is dropped: with a step of 0.05, a typed 10.07 becomes 10.05.
        /// </summary>
        private void numPrice_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                UpdatePriceRangeAndStep();

                decimal newValue = pnlOrderDetails.numPrice.NumValue;

                decimal step = pnlOrderDetails.numPrice.Step;

                decimal remainder = newValue % step;
                if (remainder != decimal.Zero)
                {
                    // Make sure the new value is corrected to the next step.
                    newValue = newValue - remainder;
                }

                // We want to check for significant changes related to Price range
                decimal tickSize = (decimal)MarketTickSize.Instance.GetTickSize(mProperties.OrderInfo.MarketAbrv, (double)mLastOrderPriceValue);
                // Handles stepping across a tick-size boundary. Suppose the tick is 0.05 at 10.00
                // and 0.01 at 9.95. From 10.00 the spinner steps down by the old 0.05 to 9.95, and
                // the new step is 0.01. The move equals the old tick and goes down, so the price
                // becomes 10.00 - 0.01 = 9.99.
                if (tickSize != step && Math.Abs(mLastOrderPriceValue - pnlOrderDetails.numPrice.NumValue) == tickSize)
                {
                    if(pnlOrderDetails.numPrice.NumValue < mLastOrderPriceValue)
                    {
                        newValue = mLastOrderPriceValue - step;
                    }
                }


                // Written back with the handler detached; otherwise setting the value would
                // re-enter this method.
                ManualUpdateNumPrice(newValue);

                this.UpdateTotalValue();

                // Remembered so the next change can tell which tick band it started from.
                mLastOrderPriceValue = pnlOrderDetails.numPrice.NumValue;
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }
        private void numOverallQuantity_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Quantity changes only affect the totals.
                UpdateTotalValue();
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void numOverallQuantity_TextChanged(object sender, EventArgs e)
        {
            // Also recomputes the totals on each text edit, not only on value changes.
            numOverallQuantity_ValueChanged(sender, e);
        }

        /// <summary>
        /// Keeps OrderInfo's expiration type in step with the combo. The day-count combo is shown
        /// only for Date and is reset to its first entry (2 days).
        /// </summary>
        private void comboExpirationTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                mProperties.OrderInfo.ExpirationType = GetExpirationTypeFromString(GetComboBoxSelectedItem(this.pnlOrderDetails.comboExpirationTypes));
                this.pnlOrderDetails.comboNumberOfDays.Visible = mProperties.OrderInfo.ExpirationType == SeldaBexOrderExpirationType.Date;

                // Default selected value.
                this.pnlOrderDetails.comboNumberOfDays.SelectedIndex = 0;
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Copies the fields into OrderInfo, then opens the quantity calculator with the order, the
        /// current purchasing power and the price. On OK, the chosen quantity replaces the field,
        /// which recomputes the totals.
        /// </summary>
        private void imgQytCalc_Click(object sender, EventArgs e)
        {
            try
            {
                this.UpdateOrderInfoFromFields();

                decimal price = GetPrice();

                SeldaBexQuantityCalcDialog lQuantityCalcDialog = new SeldaBexQuantityCalcDialog(this.mProperties.OrderInfo, pnlOrderDetails.PowerValue, price);
                if (lQuantityCalcDialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.pnlOrderDetails.numOverallQuantity.NumValue = lQuantityCalcDialog.SelectedQuantity;
                }
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void pnlBuySell_OrderTypeChanged(object sender, System.EventArgs eventArgs)
        {
            // The price strip switched between buy and sell.
            ChangeOrderType(((SeldaBexBuyAndSellPriceVolumeControl)sender).OrderType);
        }

        /// <summary>
        /// Public entry that presets side and quantity. The quantity is set first, so it is already
        /// in the field when the side change rebuilds and re-prices.
        /// </summary>
        public void ChangeOrderType(SeldaBexOrderType orderType, int quantity)
        {
            pnlOrderDetails.numOverallQuantity.NumValue = quantity;
            ChangeOrderType(orderType);
        }

        /// <summary>
        /// Does nothing when the side is unchanged. Otherwise it leaves any confirmation view and
        /// rebuilds with the new side's colours and captions. The price is marked as suggested, so
        /// the new side's ask or bid replaces it, and focus moves to the price with its text
        /// selected.
        /// </summary>
        private void ChangeOrderType(SeldaBexOrderType orderType)
        {
            try
            {
                if (this.mProperties.OrderInfo.Type == orderType)
                {
                    return;
                }

                this.mProperties.OrderInfo.Type = orderType;

                mProperties.InConfirmationState = false;
                BuildUI(false);

                this.mIsSuggestedPrice = true;
                this.UpdateCurrentPrice();
                this.pnlOrderDetails.numPrice.Focus();
                this.pnlOrderDetails.numPrice.SelectAllText();
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Floating and embedded screens close; a docked screen stays open and only clears its
        /// values.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (IsFloat || InEditMode)
            {
                CloseScreen();
            }
            else
            {
                ResetValues();
            }
        }

        /// <summary>
        /// Continue validates, copies the fields into OrderInfo, and then either sends immediately
        /// or shows the confirmation view, depending on WithNoConfirmationOrder.
        /// </summary>
        private void btnContinue_Click(object sender, EventArgs e)
        {
            try
            {
                //validate for needed fields.
                if (!IsValidOrderInfo())
                    return;

                UpdateOrderInfoFromFields();

                if (mProperties.WithNoConfirmationOrder)
                {
                    ConfirmOrder();
                }
               else
                {
                    PreConfirmOrder();

                    this.btnEdit.ResetIsMouseOver();
                    this.btnSend.ResetIsMouseOver();
                    this.btnContinue.ResetIsMouseOver();
                    this.btnCancel.ResetIsMouseOver();

                    //fix bug on first tab press, it focused back on close button
                    this.btnEdit.Focus();                   
                
                }
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Edit returns from confirmation to the editing view with the values untouched. The
        /// buttons are laid out again because the visible pair changed, and focus goes to the
        /// price.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                this.mProperties.InConfirmationState = false;
                BuildUI(false);
                UpdateButtonsSizeAndLocations();


                this.btnEdit.ResetIsMouseOver();
                this.btnSend.ResetIsMouseOver();
                this.btnContinue.ResetIsMouseOver();
                this.btnCancel.ResetIsMouseOver();

                this.pnlOrderDetails.numPrice.Focus();
                this.pnlOrderDetails.numPrice.SelectAllText();
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            // Sends the order already stored in OrderInfo; the fields are not read again.
            ConfirmOrder();
        }

        private void pnlButtons_Resize(object sender, EventArgs e)
        {
            // Skipped during initialisation, because the Shown handler runs the first layout.
            if (this.mDesignerIsInitializing)
            {
                return;
            }

            UpdateButtonsSizeAndLocations();
        }

        private void TBI_Item_selected(CompanyRowInfo company)
        {
            // A symbol picked in the search box follows the same path as an auto-linked symbol.
            UpdateAutoLinkScreen(company.Symbol);
        }

        /// <summary>
        /// Refreshes the Settings menu each time it opens. Keep window opened is enabled only for
        /// floating screens, and appears checked when it is set or when the screen is docked. The
        /// price-and-quantity option is enabled only when the window stays open (kept open or
        /// docked), and appears unchecked otherwise.
        /// </summary>
        private void _AutoHideToolBar_Settings_BeforeShow(object sender, System.EventArgs e)
        {
            try
            {
                this.mMenuItem_KeepWindowOpened.Enabled = IsFloat;
                this.mMenuItem_KeepPriceAndQuantity.Enabled = mProperties.KeepWindowOpened || !IsFloat;

                this.mMenuItem_WithoutConfirmation.ItemImage = mProperties.WithNoConfirmationOrder ? ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars : null;
                this.mMenuItem_WithoutConfirmation.ItemHoverImage = this.mMenuItem_WithoutConfirmation.ItemImage;

                this.mMenuItem_KeepWindowOpened.ItemImage = mProperties.KeepWindowOpened || !IsFloat ? ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars : null;
                this.mMenuItem_KeepWindowOpened.ItemHoverImage = this.mMenuItem_KeepWindowOpened.ItemImage;

                this.mMenuItem_KeepPriceAndQuantity.ItemImage = (!mProperties.KeepWindowOpened && IsFloat) || !mProperties.KeepCurrentPriceAndQuantityValues ? null : ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars;
                this.mMenuItem_KeepPriceAndQuantity.ItemHoverImage = this.mMenuItem_KeepPriceAndQuantity.ItemImage;

                this.mMenuItem_ShowAdvancedOptions.ItemImage = mProperties.ShowAdvancedOptions ? ObtaRia.Main.CurrentTheme.MainMenu_FlatMenuItem_Image_Settings_Toolbars : null;
                this.mMenuItem_ShowAdvancedOptions.ItemHoverImage = this.mMenuItem_ShowAdvancedOptions.ItemImage;
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void _AutHideItem_WithoutConfirmation_Click(object sender, EventArgs e)
        {
            mProperties.WithNoConfirmationOrder = !mProperties.WithNoConfirmationOrder;
            BuildUI(true);
        }

        /// <summary>
        /// Toggles whether a floating window stays open after sending. The price-and-quantity
        /// option stays on only if the window is now kept open and the option was already on or the
        /// screen is docked. Example: floating with both options on, turning keep-open off clears
        /// both.
        /// </summary>
        private void _AutHideItem_KeepWindowOpened_Click(object sender, EventArgs e)
        {
            mProperties.KeepWindowOpened = !mProperties.KeepWindowOpened;
            mProperties.KeepCurrentPriceAndQuantityValues = (mProperties.KeepCurrentPriceAndQuantityValues || !IsFloat) && mProperties.KeepWindowOpened;
        }

        private void _AutHideItem_KeepPriceAndQuantity_Click(object sender, EventArgs e)
        {
            mProperties.KeepCurrentPriceAndQuantityValues = !mProperties.KeepCurrentPriceAndQuantityValues;
        }

        private void _AutHideItem_ShowAdvancedOptions_Click(object sender, EventArgs e)
        {
            mProperties.ShowAdvancedOptions = !mProperties.ShowAdvancedOptions;
            BuildUI(true);
        }

        /// <summary>
        /// The dialog edits a copy, so cancelling leaves mProperties untouched. On OK, the dialog's
        /// properties replace mProperties. Applying to this symbol only rebuilds this screen;
        /// otherwise the properties are saved as defaults and passed to LoadDefault on every screen
        /// of this type in the main dock panel.
        /// </summary>
        private void _AutHideItem_Properties_Click(object sender, EventArgs e)
        {
            try
            {
                clsSeldaBexBuySellProperties lCloneProperties = (clsSeldaBexBuySellProperties)clsPropertiesReadWrite.CloneProperties(mProperties);
                SeldaBexBuySellPropertiesDialog lDisplayPropForm = new SeldaBexBuySellPropertiesDialog(lCloneProperties, IsFloat);
                lDisplayPropForm.StartPosition = FormStartPosition.CenterParent;
                if (lDisplayPropForm.ShowDialog(this) == DialogResult.OK)
                {
                    mProperties = lDisplayPropForm.Properties;
                    if (lDisplayPropForm.ApplyProperties == ApplyPropertiesTo.ThisSymbolOnly)
                    {
                        BuildUI(true);
                    }
                    else
                    {
                        //save the properties as default
                        clsProperties lCloneProperties1 = clsPropertiesReadWrite.CloneProperties(mProperties);
                        clsPropertiesReadWrite.WriteDefaultProperties(ref lCloneProperties1);
                        //update all opened screens for this screen.                        
                        foreach (TCDockContent lDock in MDI.Instance.dockPanel.Contents)
                        {
                            if (lDock is SeldaBexBuyAndSellScreen)
                            {
                                ((SeldaBexBuyAndSellScreen)(lDock)).LoadDefault((clsSeldaBexBuySellProperties)lCloneProperties1);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// UpdateRealTimeData sets the symbol and snapshot first, then SetOrderInfo fills the
        /// fields; its price assignment runs the tick snapping.
        /// </summary>
        private void frm_SeldaBex_BuyAndSell_Load(object sender, System.EventArgs e)
        {
            try
            {
                UpdateRealTimeData(mProperties.OrderInfo.FullSymbol);
                SetOrderInfo();
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void frm_SeldaBex_BuyAndSell_Shown(object sender, EventArgs e)
        {
            try
            {
                // Initialisation ends here, so the button strip is laid out once now; later
                // resizes and dock changes handle it from then on.
                mDesignerIsInitializing = false;

                UpdateButtonsSizeAndLocations();

                this.pnlOrderDetails.numPrice.Focus();
                this.pnlOrderDetails.numPrice.SelectAllText();
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Enter runs Continue or Send, depending on the view. It is ignored while the search box
        /// has focus and while btnSend is disabled, which StartLoadingState sets during a pending
        /// request.
        /// </summary>
        private void frm_SeldaBex_BuyAndSell_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if(mKeyStop)
            {
                return;
            }

            // Set before the checks, so even an ignored Enter blocks repeats until KeyUp.
            mKeyStop = true;
            try
            {


                if (e.KeyCode == Keys.Enter)
                {
                    if (mTBI_CompanySearch.ContainsFocus || !btnSend.Enabled)
                    {
                        return;
                    }

                    if (!mProperties.InConfirmationState)
                    {
                        btnContinue_Click(null, null);
                    }
                    else
                    {
                        btnSend_Click(null, null);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        private void frm_SeldaBex_BuyAndSell_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            mKeyStop = false;
        }

        #region keybord handling

        /// <summary>
        /// Replaces the standard tab order. Tab and Shift+Tab move through the visible inputs and
        /// buttons in on-screen position order, starting from the quantity field when none of the
        /// tracked controls has focus. Returning true stops the default tab handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
        {
            if (keyData == (Keys.Shift | Keys.Tab))
            {
                Control lControl = GetFocusedControl();
                if (lControl == null)
                {
                    lControl = this.pnlOrderDetails.numOverallQuantity;
                }
                SetFocusToControl(lControl, true);
                return true;
            }
            else if (keyData == Keys.Tab)
            {
                Control lControl = GetFocusedControl();
                if (lControl == null)
                {
                    lControl = this.pnlOrderDetails.numOverallQuantity;
                }
                SetFocusToControl(lControl, false);
                return true;
            }
            else
            {
                return base.ProcessCmdKey(ref msg, keyData);
            } 
        }

        /// <summary>
        /// Finds the focused control among the details panel's direct children, the search box
        /// (whose focus may sit in a child control) and the four buttons. Returns null when none of
        /// them has focus.
        /// </summary>
        private Control GetFocusedControl()
        {
            foreach (Control lControl in pnlOrderDetails.Controls)
            {
                if (lControl.Focused)
                {
                    return lControl;
                }
            }

            if (mTBI_CompanySearch.ContainsFocus)
            {
                return mTBI_CompanySearch;
            }

            if (this.btnCancel.Focused)
            {
                return this.btnCancel;
            }

            if (this.btnContinue.Focused)
            {
                return this.btnContinue;
            }

            if (this.btnEdit.Focused)
            {
                return this.btnEdit;
            }

            if (this.btnSend.Focused)
            {
                return this.btnSend;
            }

            return null;

        }

        /// <summary>
        /// Builds the focus stops sorted by GetControlKey (row, then column): the visible spinners
        /// and combos of the details panel, the search box and the visible buttons. Focus then
        /// moves one stop forward or back with wrap-around. If the current control is not in the
        /// list, IndexOfKey gives -1, so Tab lands on the first stop and Shift+Tab on the last.
        /// </summary>
        private void SetFocusToControl(Control curFocusedControl, bool lookBacwWard)
        {
            System.Collections.Generic.SortedList<int, Control> lSortedControls = new System.Collections.Generic.SortedList<int, Control>();

            foreach (Control lControl in pnlOrderDetails.Controls)
            {
                if (lControl.Visible)
                {
                    if (lControl is CustomNumericUpDown || lControl is CustomComboBox)
                    {
                        // SortedList.Add throws ArgumentException when two stops produce the same
                        // key, that is, the same screen point.
                        lSortedControls.Add(GetControlKey(lControl), lControl);
                    }
                }
            }

            lSortedControls.Add(GetControlKey(mTBI_CompanySearch), mTBI_CompanySearch);

            if (this.btnCancel.Visible)
            {
                lSortedControls.Add(GetControlKey(btnCancel), btnCancel);
            }

            if (this.btnContinue.Visible)
            {
                lSortedControls.Add(GetControlKey(btnContinue), btnContinue);
            }

            if (this.btnSend.Visible)
            {
                lSortedControls.Add(GetControlKey(btnSend), btnSend);
            }

            if (this.btnEdit.Visible)
            {
                lSortedControls.Add(GetControlKey(btnEdit), btnEdit);
            }

            int lCurrentIndex = lSortedControls.IndexOfKey(GetControlKey(curFocusedControl));

            if (lookBacwWard)
            {
                lCurrentIndex = lCurrentIndex - 1;
            }
            else
            {
                lCurrentIndex = lCurrentIndex + 1;
            }

            if (lCurrentIndex < 0)
            {
                lCurrentIndex = lSortedControls.Count - 1;
            }

            if (lCurrentIndex >= lSortedControls.Count)
            {
                lCurrentIndex = 0;
            }

            Control lControlToFocus = lSortedControls.Values[lCurrentIndex];
            lControlToFocus.Focus();
            if (lControlToFocus is CustomNumericUpDown)
            {
                ((CustomNumericUpDown)lControlToFocus).SelectAllText();
            }

        }

        /// <summary>
        /// Sort key from the control's top-left corner on screen: Y * 100000 + X. Rows sort first
        /// and columns left to right within a row, as long as X stays below 100000. Example: a
        /// control at (30, 200) gets 20000030. With the Arabic UI, X is first mirrored within the
        /// parent, so tabbing runs right to left.
        /// </summary>
        private int GetControlKey(Control ctr)
        {
            Point lPoint = ctr.Location;

            if(GlobalFlags.IsArabic)
            {
                lPoint.X = ctr.Parent.Width - ctr.Width - lPoint.X;
            }
            lPoint = ctr.Parent.PointToScreen(lPoint);

            return (lPoint.Y * 100000) + (lPoint.X);
        }
        #endregion
        #endregion

        #region events
        /// <summary>
        /// Undoes both registrations made in Constructor, so the services no longer hold this
        /// screen once it is disposed.
        /// </summary>
        private void frm_SeldaBex_BuyAndSell_Disposed(object sender, EventArgs e)
        {
            try
            {
                SeldaBexService.Instance.UnRegisterBuyAndSellScreen(this);
                QuotesTopicService.Instance.UnRegisterSubscriber(this);
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Rebuilds after a dock move so the Cancel/Close caption and the window height match the
        /// new state. Skipped during initialisation and while closing.
        /// </summary>
        private void OnDockStateChanged(object sender, EventArgs eventArgs)
        {
            try
            {
                if (mDesignerIsInitializing || IsClosing)
                {
                    return;
                }

                BuildUI(false);
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Handles the Click event of BtnCloseWindow.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        void btnCloseWindow_Click(object sender, EventArgs e)
        {
            // Close button shown only in edit mode; it asks the host through CloseRequested
            // instead of closing the screen itself.
            try
            {
                if (CloseRequested != null)
                {
                    CloseRequested(this, null);
                }
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion
    }
}
