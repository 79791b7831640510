/*
 * Stores the serializable settings of a buy/sell order tab. These are the order details, whether
 * advanced options show, whether the window stays open after sending, whether to skip
 * confirmation, and the account name.
 */
using System;
using TickerChartDocking.Docking;

namespace TickerChartLive_Properties
{
    [Serializable]
    public class TradeStationBuySellProperties : clsTabProperties
    {
        string windowGuid;
        public override string WindowGUID
        {
            get { return windowGuid; }
            set { windowGuid = value; }
        }
        AutoLinkColor autoLink;
        public AutoLinkColor AutoLink
        {
            get { return autoLink; }
            set { autoLink = value; }
        }
        public TradeStationOrderInfo OrderInfo { get; set; }
        public bool ShowAdvancedOptions { get; set; }
        public bool KeepWindowOpenedAfterSendingOrder { get; set; }
        public bool WithNoConfirmationOrder { get; set; }
        public string AccountName { get; set; }
        /// <summary>
        /// Only WindowGUID and OrderInfo are assigned. The three switches start false and
        /// AccountName starts null.
        /// </summary>
        public TradeStationBuySellProperties()
        {
            WindowGUID = "";
            OrderInfo = new TradeStationOrderInfo();
        }
    }
}
