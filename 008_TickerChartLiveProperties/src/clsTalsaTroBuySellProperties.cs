/*
 * Holds the persisted settings of a buy/sell order window: an identifier, a link-group colour, a
 * TalsaTroOrderRequestInfo order draft, a portfolio id, a market depth mode and several display
 * and confirmation flags. Serialization stores every field with the window state. Only the
 * constructor runs logic; each property stores and returns its field unchanged.
 */
using System;
using TickerChartDocking.Docking;
using Common.MarketDepth;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsTalsaTroBuySellProperties : clsTabProperties
    {
        /// <summary>
        /// Company summary and market depth start hidden, with depth set to ByPrice. AutoLink keeps
        /// its enum's zero value, PortfolioId stays null and the remaining flags stay false.
        /// </summary>
        public clsTalsaTroBuySellProperties()
            : base()
        {
            WindowGUID = "";
            ShowDetailedCompanySummary = false;
            ShowMarketDepth = false;
            MarketDepthType = MarketDepthType.ByPrice;
            // Assigns the field directly, so OrderInfo starts non-null.
            _OrderInfo = new TalsaTroOrderRequestInfo();
        }
        private string _WindowGUID;
        public override string WindowGUID
        {
            get { return _WindowGUID; }
            set { _WindowGUID = value; }
        }

        private AutoLinkColor _AutoLink;
        public AutoLinkColor AutoLink
        {
            get { return _AutoLink; }
            set { _AutoLink = value; }
        }

        private TalsaTroOrderRequestInfo _OrderInfo;
        public TalsaTroOrderRequestInfo OrderInfo
        {
            get { return _OrderInfo; }
            set { _OrderInfo = value; }
        }

        private bool _ShowAdvancedOptions;
        public bool ShowAdvancedOptions
        {
            get { return _ShowAdvancedOptions; }
            set { _ShowAdvancedOptions = value; }
        }
        /// <summary>
        /// Has no default here, so it is null until assigned, unlike the "-1" set by the orders
        /// windows' constructors.
        /// </summary>
        private string _PortfolioId;
        public string PortfolioId
        {
            get { return _PortfolioId; }
            set { _PortfolioId = value; }
        }

        private bool _ShowDetailedCompanySummary;
        public bool ShowDetailedCompanySummary
        {
            get { return _ShowDetailedCompanySummary; }
            set { _ShowDetailedCompanySummary = value; }
        }
        private bool _ShowMarketDepth;
        public bool ShowMarketDepth
        {
            get { return _ShowMarketDepth; }
            set { _ShowMarketDepth = value; }
        }
        private MarketDepthType _MarketDepthType;
        public MarketDepthType MarketDepthType
        {
            get { return _MarketDepthType; }
            set { _MarketDepthType = value; }
        }
        private bool _KeepWindowOpenedAfterSendingOrder;
        public bool KeepWindowOpenedAfterSendingOrder
        {
            get { return _KeepWindowOpenedAfterSendingOrder; }
            set { _KeepWindowOpenedAfterSendingOrder = value; }
        }
        private bool _FastOrderWithNoConfirmation;
        public bool FastOrderWithNoConfirmation
        {
            get { return _FastOrderWithNoConfirmation; }
            set { _FastOrderWithNoConfirmation = value; }
        }
    }
}
