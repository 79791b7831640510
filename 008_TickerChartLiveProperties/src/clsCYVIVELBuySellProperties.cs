/*
 * Holds the saved settings of a buy/sell order window: a window identifier, a link-group colour, a
 * CYVIVELNewOrderRequestInfo order draft, a portfolio id, a market depth mode and several display
 * and confirmation flags. It extends clsTabProperties and is marked serializable, so every field
 * here is persisted with the window state, and each field's type must be serializable too. Only
 * the constructor runs logic; every property stores and returns its field unchanged.
 */
using System;
using TickerChartDocking.Docking;
using Common.MarketDepth;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsCYVIVELBuySellProperties : clsTabProperties
    {
        /// <summary>
        /// Only WindowGUID and OrderInfo get explicit values here. AutoLink and MarketDepthType
        /// keep their enums' zero value, every bool stays false and PortfolioId stays null.
        /// </summary>
        public clsCYVIVELBuySellProperties()
            : base()
        {
            WindowGUID = "";
            // Writes the field directly, so OrderInfo is not null after construction unless a
            // caller later assigns null.
            _OrderInfo = new CYVIVELNewOrderRequestInfo();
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

        private CYVIVELNewOrderRequestInfo _OrderInfo;
        public CYVIVELNewOrderRequestInfo OrderInfo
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
        private string _PortfolioId;
        public string PortfolioId
        {
            get { return _PortfolioId; }
            set { _PortfolioId = value; }
        }

        private MarketDepthType _MarketDepthType;
        public MarketDepthType MarketDepthType
        {
            get { return _MarketDepthType; }
            set { _MarketDepthType = value; }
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
