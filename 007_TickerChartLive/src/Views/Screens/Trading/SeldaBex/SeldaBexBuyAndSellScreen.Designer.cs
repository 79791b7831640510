using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.CustomFlatButton;
using FenvoVo.Menu;
using FenvoVo.Menu.ContextMenu;
using TickerChartLive.Views.Controls.Trading.SeldaBex;
using TickerChartLive.Views.Screens.TickerChartDockContent;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Screens.Trading.SeldaBex
{
    partial class SeldaBexBuyAndSellScreen
    {
        #region Fields

        #region Generic

        public Color _FontColor;
        public Color _Form_BackColor;
        public Color _Buttons_ForeColor;

        #endregion

        #region BUY

        public Color _Buy_OrderInfo_BackColor;
        public Color _Buy_PurchasePowerColor;
        public Color _Buy_TextBox_BorderColor;

        public Color _Buy_ButtonContinue_BackColor;
        public Color _Buy_ButtonContinue_HoverBackColor;

        public Color _Buy_ButtonCancel_BackColor;
        public Color _Buy_ButtonCancel_HoverBackColor;

        public Color _Buy_ButtonEdit_BackColor;
        public Color _Buy_ButtonEdit_HoverBackColor;

        public Color _Buy_ReadOnlyText_Color;
        #endregion

        #region SELL

        public Color _Sell_OrderInfo_BackColor;
        public Color _Sell_FreeQuantityColor;
        public Color _Sell_TextBox_BorderColor;

        public Color _Sell_ButtonContinue_BackColor;
        public Color _Sell_ButtonContinue_HoverBackColor;
        public Color _Sell_ButtonsContinueAndEdit_ForeColor;

        public Color _Sell_ButtonCancel_BackColor;
        public Color _Sell_ButtonCancel_HoverBackColor;

        public Color _Sell_ButtonEdit_BackColor;
        public Color _Sell_ButtonEdit_HoverBackColor;

        public Color _Sell_ReadOnlyText_Color;

        #endregion

        #endregion

        #region Integers

        /// <summary>
        /// Suggested order price.
        /// </summary>
        private double mOrderDefaultPriceValue;
        #endregion

        #region Objects

        /// <summary>
        /// Screen properties.
        /// </summary>
        private TickerChartLive_Properties.clsSeldaBexBuySellProperties mProperties;

        /// <summary>
        /// Designer components container.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region Booleans.

        private bool mDesignerIsInitializing;

        #endregion


        #region Form Designer Initialization

        #region FlatToolbar

        /// <summary>
        /// The Flat Auto Hide ToolBar.
        /// </summary>
        internal FenvoVo.AutoHideToolbar.CustomAutoHideToolbar mFlatToolbar;
        #endregion

        #region Controls
        /// <summary>
        /// Close window button.
        /// </summary>
        internal InnerButton btnCloseWindow;

        /// <summary>
        /// Order Information Panel.
        /// </summary>
        public CustomPanel pnlOrderInfo;

        /// <summary>
        /// Price and Volume User Control.
        /// </summary>
        private SeldaBexBuyAndSellPriceVolumeControl pnlPriceVolume;

        /// <summary>
        /// Company Information User Control. Buy and Sell descreen.
        /// </summary>
        internal SeldaBexBuyAndSellCompanyInfoControl pnlCompanyInfo;

        /// <summary>
        /// Order Details User Control. Buy and Sell descreen.
        /// </summary>
        public CybenixOrderDetailsControl pnlOrderDetails;

        /// <summary>
        /// Pre-confirmation buttons Panel (Edit, Send).
        /// </summary>
        private CustomPanel pnlPreConfirmationButtons;

        /// <summary>
        /// Place held below the buttons for the grid.
        /// </summary>
        internal CustomPanel btbGridPlaceHolder;

        /// <summary>
        /// Cancel button.
        /// </summary>
        private CustomFlatButton btnCancel;

        /// <summary>
        /// Continue button.
        /// </summary>
        private CustomFlatButton btnContinue;

        /// <summary>
        /// Edit button.
        /// </summary>
        private CustomFlatButton btnEdit;

        /// <summary>
        /// Send button.
        /// </summary>
        private CustomFlatButton btnSend;

        public TickerChartLive.Views.Controls.PopupMessage.PopupMessageContainerControl ctrl_PopupMessage;

        #endregion

        #region Menus

        /// <summary>
        /// Settings Menu ToolBarItem.
        /// </summary>
        private FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem mMenu_Settings;

        /// <summary>
        /// Without Confirmation option.
        /// </summary>
        private FlatContextMenuSubItem mMenuItem_WithoutConfirmation;

        /// <summary>
        /// Opened screen options sub menu item.
        /// </summary>
        private FlatContextMenuSubItem mMenuItem_OpenedScreen;

        /// <summary>
        /// Keep window opened after confirming option.
        /// </summary>
        private FlatContextMenuSubItem mMenuItem_KeepWindowOpened;

        /// <summary>
        /// Keep current Price and Quantity values after confirming option.
        /// </summary>
        private FlatContextMenuSubItem mMenuItem_KeepPriceAndQuantity;

        /// <summary>
        /// Show advanced options option.
        /// </summary>
        private FlatContextMenuSubItem mMenuItem_ShowAdvancedOptions;

        /// <summary>
        /// Properties option.
        /// </summary>
        private FlatContextMenuSubItem mMenuItem_Properties;

        #endregion

        #region Separators

        /// <summary>
        /// First toolbar normal separator.
        /// </summary>
        private FenvoVo.AutoHideToolbar.FlatAutoHideToolbarSeprator mToolbarNormalSeparator_1;

        #endregion

        #region Auto Complete Search

        /// <summary>
        /// Auto complete search to switch between companies.
        /// </summary>
        private CustomAutoCompleteTextBoxControl mTBI_CompanySearch;

        #endregion

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Text = "";
        }

        #endregion

        #region Properties

        /// <summary>
        /// Screen Financial Type.
        /// </summary>
        public override TickerChartLive.Services.Screens.ScreenType Type
        {
            get
            {
                return Services.Screens.ScreenType.SeldaBexBuyAndSell;
            }
        }

        /// <summary>
        /// Default dock state is defined by SeldaBexDockScreen class.
        /// </summary>
        /// <remarks>Mandatory to be implemented</remarks>
        public override System.Drawing.Size DefaultSize
        {
            get
            {
                return new Size(250, 150);
            }
        }

        public override string GetWatchlistID()
        {
            return null;
        }

        /// <summary>
        /// Gets a value indicating whether the screen specific features are authorized.
        /// </summary>
        protected override bool IsScreenSpecificFeaturesAreAuthorized
        {
            get
            {
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.MarketDepthByPrice))
                {
                    return false;
                }

                if (Services.Screens.DockableScreensService.Instance.IsOpenedScreensExceedsMaximumLimit(Type))
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Gets the full symbol of the screen.
        /// </summary>
        /// <value>a <see cref="string"/> value.</value>
        private string ScreenSymbol
        {
            get
            {
                return mProperties.OrderInfo.FullSymbol;
            }
        }

        /// <summary>
        /// Sets the value of OrderInfo property.
        /// </summary>
        /// <value>a <see cref="TickerChartLive_Properties.cls_SeldaBexOrderInfo"/> value.</value>
        public TickerChartLive_Properties.cls_SeldaBexOrderInfo OrderInfo
        {
            set
            {
                mProperties.OrderInfo = value;
                BuildUI(true);
            }
        }

        /// <summary>
        /// Gets or sets the value of SuggestedPrice property.
        /// </summary>
        /// <value>a <see cref="string"/> value.</value>
        public string SuggestedPrice
        {
            set
            {
                if (!string.IsNullOrEmpty(value) && ConversionUtils.IsNumeric(value))
                {
                    mOrderDefaultPriceValue = ConversionUtils.ToDouble(value);
                }
            }
        }

        /// <summary>
        /// form persist string.
        /// </summary>
        protected override string GetPersistString()
        {
            return GetType() + ("," + WindowGUID);
        }

        /// <summary>
        /// Gets the value of WindowTitle property.
        /// </summary>
        /// <value>a <see cref="string"/> value.</value>
        private string GetWindowTitle()
        {
            if (mProperties == null || mProperties.OrderInfo == null || string.IsNullOrEmpty(mProperties.OrderInfo.Symbol))
            {
                return string.Format("{0} - {1}", Services.TextTranslation.TcTextTranslation.ArabizingFormText("Ticker Chart", 1), TcTextTranslation.ArabizingFormText("Buy & Sell", 93));
            }

            string orderType;
            if (mProperties.OrderInfo.Type == TickerChartLive_Properties.SeldaBexOrderType.Buy)
            {
                orderType = TcTextTranslation.ArabizingFormText("Buy", 3);
            }
            else
            {
                orderType = TcTextTranslation.ArabizingFormText("Sell", 2);
            }

            return string.Format("{0} {1}", Services.TextTranslation.TcTextTranslation.ArabizingFormText("Ticker Chart", 1), orderType);
        }

        public override TickerChartDocking.Docking.IWindowTitleInfo GetWindowTitleInfo()
        {
            CompanyWindowTitleInfo result = new CompanyWindowTitleInfo();
            result.Title = new TickerChartDocking.Docking.WindowTitleTextItem(CustomTitle);
            if (string.IsNullOrEmpty(result.Title.Text))
            {
                result.CompanyInfo = Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(mProperties.OrderInfo.Symbol);
                result.TitleEndExtraParams.Add(new TickerChartDocking.Docking.WindowTitleTextItem(GetWindowTitle()));
            }
            return result;
        }

        /// <summary>
        /// Gets or sets the value of Properties property.
        /// </summary>
        /// <value>a <see cref="TickerChartLive_Properties.clsProperties"/> value.</value>
        public TickerChartLive_Properties.clsProperties Properties
        {
            get
            {
                return GetProperties();
            }
            set
            {
                SetProperties((TickerChartLive_Properties.clsSeldaBexBuySellProperties)value);
            }
        }

        /// <summary>
        /// Gets the value of properties of screen.
        /// </summary>
        /// <returns>a <see cref="TickerChartLive_Properties.clsSeldaBexBuySellProperties"/> representing the properties.</returns>
        private TickerChartLive_Properties.clsSeldaBexBuySellProperties GetProperties()
        {
            try
            {
                mProperties.WindowGUID = WindowGUID;

                UpdateOrderInfoFromFields();

                GetTabProperties(mProperties);
                mProperties.AutoLink = AutoLink;
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }

            return mProperties;
        }

        /// <summary>
        /// Sets the value of properties of screen.
        /// </summary>
        /// <param name="lProperties">The properties.</param>
        private void SetProperties(TickerChartLive_Properties.clsSeldaBexBuySellProperties lProperties)
        {
            try
            {
                mProperties = lProperties;

                mProperties.PortfolioId = Services.Trading.SeldaBex.SeldaBexService.Instance.InValidatePortfolioId(mProperties.PortfolioId);

                UpdateRealTimeData(mProperties.OrderInfo.FullSymbol);
                SetOrderInfo();

                AutoLink = mProperties.AutoLink;
                SetTabProperties(mProperties);

                BuildUI(false);
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Sets default properties.
        /// </summary>
        /// <param name="lProperties">The default properties.</param>
        public void LoadDefault(TickerChartLive_Properties.clsSeldaBexBuySellProperties lProperties)
        {
            try
            {
                mProperties.ShowAdvancedOptions = lProperties.ShowAdvancedOptions;
                mProperties.WithNoConfirmationOrder = lProperties.WithNoConfirmationOrder;
                mProperties.KeepWindowOpened = lProperties.KeepWindowOpened;
                mProperties.KeepCurrentPriceAndQuantityValues = lProperties.KeepCurrentPriceAndQuantityValues;
                BuildUI(true);
            }
            catch (System.Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the form is in edit mode.
        /// </summary>
        /// <value><c>true</c> if form is in edit mode; <c>false</c> otherwise.</value>
        public bool InEditMode { get; private set; }
        #endregion

        #region Delegates

        public delegate void DelegateHeightChanged(int height);

        private delegate void ConfirmOrderDelegate(string portfolioId, TickerChartLive_Properties.cls_SeldaBexOrderInfo order);

        #endregion

        #region Events

        public event DelegateHeightChanged HeightChanged;
        public event System.EventHandler CloseRequested;

        #endregion
    }
}
