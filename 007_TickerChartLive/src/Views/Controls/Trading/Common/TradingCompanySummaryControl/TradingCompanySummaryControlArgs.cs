/*
 * Event argument types carrying a selected price, or a market depth level's price and volume, to
 * listeners of the summary control's price and level selection events.
 */
using TickerChartLive.Services.Trading;

namespace TickerChartLive.Views.Controls.Trading.Common.TradingCompanySummaryControl
{
    using System;

    public class OrderSelectedPriceChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The summary control forwards PriceValueSelected only when this is nonzero.
        /// </summary>
        public decimal Price { get; set; }

        public OrderSelectedPriceChangedEventArgs(decimal price)
        {
            this.Price = price;
        }
    }

    public class MarketDepthSelectedLevelChangedEventArgs : EventArgs
    {
        public int Volume { get; set; }

        public decimal Price { get; set; }

        public MarketDepthSelectedLevelChangedEventArgs(decimal price, int volume)
        {
            this.Price = price;
            this.Volume = volume;
        }
    }
}
