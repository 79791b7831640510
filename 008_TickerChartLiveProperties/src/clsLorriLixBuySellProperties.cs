/*
 * Holds the saved settings of a LorriLix buy/sell window: window identity and link color, the
 * order request being prepared, portfolio selection, which extra panels show, the market depth
 * view type and two switches for sending orders. The constructor sets only some properties.
 * AutoLink, PortfolioId, ShowAdvancedOptions, KeepWindowOpenedAfterSendingOrder and
 * FastOrderWithNoConfirmation keep the default values of their types: the zero enum value, null
 * and false.
 */
using System;
using System.Drawing.Design;
using System.Xml.Serialization;


using TickerChartDocking.Docking;

using Common;
using Common.MarketDepth;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class clsLorriLixBuySellProperties : clsTabProperties
    {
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

        private LorriLixOrderRequestInfo _OrderInfo;
        public LorriLixOrderRequestInfo OrderInfo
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

        /// <summary>
        /// Left false by the constructor, so only an explicit assignment or a saved value turns it
        /// on.
        /// </summary>
        private bool _FastOrderWithNoConfirmation;
        public bool FastOrderWithNoConfirmation
        {
            get { return _FastOrderWithNoConfirmation; }
            set { _FastOrderWithNoConfirmation = value; }
        }

        public clsLorriLixBuySellProperties()
        {
            WindowGUID = "";
            ShowDetailedCompanySummary = false;
            ShowMarketDepth = false;
            // Market depth starts hidden, but its view type is still preset to ByPrice so it is
            // ready when the panel is switched on.
            MarketDepthType = MarketDepthType.ByPrice;
            // A new OrderInfo is created for each settings object, so two buy/sell windows never
            // share one order request through their defaults.
            OrderInfo = new LorriLixOrderRequestInfo();
        }

    }
}
