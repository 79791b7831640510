/*
 * Stores the settings of two windows, a buy/sell window and a my-orders window, so they can be
 * saved and restored. Both classes derive from clsTabProperties, keep their window GUID in their
 * own private field behind an overridden WindowGUID, and are marked for binary and XML
 * serialization. The buy/sell class holds an order object plus option flags and a portfolio ID.
 * The my-orders class holds grid layout, column, filter and summary settings, and reapplies theme
 * colors through SetThemeColors, which its constructor calls once the objects that method touches
 * exist.
 */
using System;
using Common;
using TickerChartDocking.Docking;
using System.Xml.Serialization;
using ObtaRia;

namespace TickerChartLive_Properties
{	
    #region clsSeldaBexBuySellProperties
    [Serializable()]	
    public class clsSeldaBexBuySellProperties : clsTabProperties
    {
        /// <summary>
        /// Backs the overridden WindowGUID. The constructor sets it to an empty string, so the
        /// property never starts out null.
        /// </summary>
        private string guid;
        public override string WindowGUID
        {
            get { return guid; }
            set { guid = value; }
        }

        private AutoLinkColor autoLinkColor;
        public AutoLinkColor AutoLink
        {
            get { return autoLinkColor; }
            set { autoLinkColor = value; }
        }
        
        
        private cls_SeldaBexOrderInfo orderInfo;
        public cls_SeldaBexOrderInfo OrderInfo 
        {
            get { return orderInfo; }
            set { orderInfo = value; }
        }

        private bool showAdvancedOptions;
        public bool ShowAdvancedOptions
        {
            get { return showAdvancedOptions; }
            set { showAdvancedOptions = value; }
        }

        /// <summary>
        /// Excluded from binary serialization by [NonSerialized] and from XML by [XmlIgnore], so
        /// after any load this flag is false whatever it was when the object was saved.
        /// </summary>
        [NonSerialized()]
        private bool inConfirmationState;
        [XmlIgnore()]
        public bool InConfirmationState 
        {
            get { return inConfirmationState; }
            set { inConfirmationState = value; }
        }


        private bool withNoConfirmationOrder;
        public bool WithNoConfirmationOrder
        {
            get { return withNoConfirmationOrder; }
            set { withNoConfirmationOrder = value; }
        }

        private bool keepWindowOpened;
        public bool KeepWindowOpened 
        {
            get { return keepWindowOpened; }
            set { keepWindowOpened = value; }
        }

        private bool keepCurrentPriceAndQuantityValues;
        public bool KeepCurrentPriceAndQuantityValues
        {
            get { return keepCurrentPriceAndQuantityValues; }
            set { keepCurrentPriceAndQuantityValues = value; }
        }


		/// <summary>
		/// Starts as null because the constructor leaves it alone. By contrast, the constructor of
		/// clsSeldaBexMyOrdersProperties sets its PortfolioID to an empty string.
		/// </summary>
		private string portfolioId;
		public string PortfolioId
		{
			get { return portfolioId; }
            set { portfolioId = value; }
		}


        /// <summary>
        /// Sets only the GUID and a new order object. AutoLink takes the enum's zero value, and
        /// every flag starts as false.
        /// </summary>
        public clsSeldaBexBuySellProperties()
        {            
            guid = "";
            orderInfo = new cls_SeldaBexOrderInfo();
        }
    }
	#endregion


    #region clsSeldaBexMyOrdersProperties
    [Serializable()]	
    public class clsSeldaBexMyOrdersProperties : clsTabProperties, IThemeProperties
    {
        private string guid;
        public override string WindowGUID
        {
            get { return guid; }
            set { guid = value; }
        }

        private AutoLinkColor autoLinkColor;
        public AutoLinkColor AutoLink
        {
            get { return autoLinkColor; }
            set { autoLinkColor = value; }
        }

        private string title;
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        private clsMarketWatchColumnsColors columnsSettings;
        public clsMarketWatchColumnsColors ColumnsSettings
        {
            get { return columnsSettings; }
            set { columnsSettings = value; }
        }

        /// <summary>
        /// Names of the columns to show. The constructor fills in ten defaults, and a loaded value
        /// replaces the whole array rather than merging with it.
        /// </summary>
        private string[] visibleColumns;
        public string[] VisibleColumns
        {
            get { return visibleColumns; }
            set { visibleColumns = value; }
        }

        /// <summary>
        /// Defaults to 1 in the constructor. Nothing here checks it against the length of
        /// VisibleColumns.
        /// </summary>
        private int freezeColumnIndex;
        public int FreezeColumnIndex
        {
            get { return freezeColumnIndex; }
            set { freezeColumnIndex = value; }
        }

        private string iGridLayout;
        public string IGridLayout
        {
            get { return iGridLayout; }
            set { iGridLayout = value; }
        }

        private string customGridLayout;
        public string CustomGridLayout
        {
            get { return customGridLayout; }
            set { customGridLayout = value; }
        }

        private string porfolioID;
		public string PortfolioID
        {
            get { return porfolioID; }
            set { porfolioID = value; }
        }

        private SeldaBexOrderStatusType orderStatus;
        public SeldaBexOrderStatusType OrderStatus
        {
            get { return orderStatus; }
            set { orderStatus = value; }
        }

        private SeldaBexOrderFromDate orderFromDate;
        public SeldaBexOrderFromDate OrderFromDate
        {
            get { return orderFromDate; }
            set { orderFromDate = value; }
        }

        private string selectedMarket;
        public string SelectedMarket
        {
            get { return selectedMarket; }
            set { selectedMarket = value; }
        }
        
        private bool columnsAutoFill;
        public bool ColumnsAutoFill
        {
            get { return columnsAutoFill; }
            set { columnsAutoFill = value; }
        }

        private bool showAllPending;
        public bool ShowAllPending
        {
            get { return showAllPending; }
            set { showAllPending = value; }
        }

		private clsColumnsSummaryProperties columnsSummaryProperties;
		public clsColumnsSummaryProperties ColumnsSummaryProperties
		{
			get { return columnsSummaryProperties; }
			set { columnsSummaryProperties = value; }
		}

		private bool showColumnsSummary;
		public bool ShowColumnsSummary
		{
			get { return showColumnsSummary; }
			set { showColumnsSummary = value; }
		}

        public clsSeldaBexMyOrdersProperties()
        {
            VisibleColumns = new String[] { "Order ID", "Order State", "Order No", "Side", "Quantity", "Price", "Value", "Instrument", "Trading Type", "Order DateTime" };

            AutoLink = TickerChartDocking.Docking.AutoLinkColor.Grey;
            WindowGUID = "";
			Title = "";
            FreezeColumnIndex = 1;
            IGridLayout = "";
            CustomGridLayout = "";
			PortfolioID = "";
			OrderStatus = SeldaBexOrderStatusType.All;
			OrderFromDate = SeldaBexOrderFromDate.OneDay;
            SelectedMarket = "All";
			ColumnsAutoFill = true;
			ShowAllPending = true;

            ColumnsAutoFill = true;

            // Has to be created before the SetThemeColors call below, because that method calls
            // ColumnsSummaryProperties.SetThemeColors and would throw NullReferenceException if
            // this field were still null.
            ColumnsSummaryProperties = new clsColumnsSummaryProperties();
			ShowColumnsSummary = false;

            //constructor must call SetThemeColors
            SetThemeColors();
        }

        /// <summary>
        /// Runs the base version first, then swaps in a new ColumnsSettings, which discards any
        /// column colors set earlier. Finally it lets the summary properties reset their own
        /// colors.
        /// </summary>
        public override void SetThemeColors()
        {
            base.SetThemeColors();
            ColumnsSettings = new clsMarketWatchColumnsColors();

            ColumnsSummaryProperties.SetThemeColors();
        }
    }
	#endregion
}
