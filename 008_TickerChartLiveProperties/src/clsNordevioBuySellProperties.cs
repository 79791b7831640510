using System;
using TickerChartDocking.Docking;
using Common.MarketDepth;

namespace TickerChartLive_Properties
{
    /// <summary>
    /// Settings of the order window: the order being edited, its portfolio, and what the window
    /// shows.
    /// </summary>
    [Serializable]
    public class clsNordevioBuySellProperties : clsTabProperties
    {
        public clsNordevioBuySellProperties()
            : base()
        {
            WindowGUID = "";
            PortfolioNumber = "";
            OrderInfo = new cls_NordevioOrderInfo();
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

        private cls_NordevioOrderInfo _OrderInfo;
        public cls_NordevioOrderInfo OrderInfo
        {
            get { return _OrderInfo; }
            set { _OrderInfo = value; }
        }

        private string _PortfolioNumber;
        public string PortfolioNumber
        {
            get { return _PortfolioNumber; }
            set { _PortfolioNumber = value; }
        }

        private bool _ShowAdvancedOptions;
        public bool ShowAdvancedOptions
        {
            get { return _ShowAdvancedOptions; }
            set { _ShowAdvancedOptions = value; }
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

        /// <summary>
        /// Sends the order without the confirmation dialog.
        /// </summary>
        private bool _FastOrderWithNoConfirmation;
        public bool FastOrderWithNoConfirmation
        {
            get { return _FastOrderWithNoConfirmation; }
            set { _FastOrderWithNoConfirmation = value; }
        }
    }
}
