/*
 * Holds a fixed set of time-and-sale filter criteria for four measures: price, volume, trade value
 * and split. Each measure has a CompanyTradesFilterOperation condition and a From/To pair of
 * bounds. The properties have private setters, so the only way to supply values is the
 * constructor, and they cannot change afterward. The class only carries the criteria; it does not
 * apply them to any trade.
 */
using TickerChartLive_Properties;

namespace TickerChartLive.Services.TimeAndSale
{
    public class TimeAndSaleFilterInfo
    {
        /// <summary>
        /// Each condition is paired with the From/To bounds listed right after it.
        /// </summary>
        public TickerChartLive_Properties.CompanyTradesFilterOperation PriceCondition { get; private set; }
        public double FromPrice { get; private set; }
        public double ToPrice { get; private set; }
        public TickerChartLive_Properties.CompanyTradesFilterOperation VolumeCondition { get; private set; }
        public double FromVolume { get; private set; }
        public double ToVolume { get; private set; }
        public TickerChartLive_Properties.CompanyTradesFilterOperation ValueCondition { get; private set; }
        public double FromValue { get; private set; }
        public double ToValue { get; private set; }
        public TickerChartLive_Properties.CompanyTradesFilterOperation SplitCondition { get; private set; }
        public double FromSplit { get; private set; }
        public double ToSplit { get; private set; }

        /// <summary>
        /// The twelve arguments come as a condition, a lower bound and an upper bound, in that
        /// order, for price, volume, value and then split. Swapping two doubles compiles silently,
        /// so keep the argument order.
        /// </summary>
        public TimeAndSaleFilterInfo(CompanyTradesFilterOperation priceCondition, double fromPrice, double toPrice, CompanyTradesFilterOperation volumeCondition, double fromVolume, double toVolume, CompanyTradesFilterOperation valueCondition, double fromValue, double toValue, CompanyTradesFilterOperation splitCondition, double fromSplit, double toSplit)
        {
            this.PriceCondition = priceCondition;
            this.FromPrice = fromPrice;
            this.ToPrice = toPrice;
            this.VolumeCondition = volumeCondition;
            this.FromVolume = fromVolume;
            this.ToVolume = toVolume;
            this.ValueCondition = valueCondition;
            this.FromValue = fromValue;
            this.ToValue = toValue;
            this.SplitCondition = splitCondition;
            this.FromSplit = fromSplit;
            this.ToSplit = toSplit;
        }
    }
}
