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

        public override string WindowGUID { get; set; }
        public AutoLinkColor AutoLink { get; set; }
        public cls_NordevioOrderInfo OrderInfo { get; set; }
        public string PortfolioNumber { get; set; }
        public bool ShowAdvancedOptions { get; set; }
        public MarketDepthType MarketDepthType { get; set; }
        public bool ShowDetailedCompanySummary { get; set; }
        public bool ShowMarketDepth { get; set; }
        public bool KeepWindowOpenedAfterSendingOrder { get; set; }

        /// <summary>
        /// Sends the order without the confirmation dialog.
        /// </summary>
        public bool FastOrderWithNoConfirmation { get; set; }
    }
}
