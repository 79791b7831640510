/*
 * Carries one trade for the time and sale view: a set of FieldInfo values taken from a streamer
 * message, plus the company the trade belongs to. The message constructor copies each field across
 * by plain assignment.
 */
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.TimeAndSale;

using Common.Market;

namespace TickerChartLive.Services.CompanyTrades
{
    /// <summary>
    /// Represents a single trade that will be displayed in time and sale section of the app.
    /// </summary>
    public class CompanyTradeRecordInfo
    {
        public CompanyRowInfo Company { get; set; }

        /// <summary>
        /// Topic that this message is corresponded to.
        /// </summary>
        public TopicInfo Topic { get; set; }

        /// <summary>
        /// Each FieldInfo is taken as it comes from the message; this class does no parsing or
        /// checking of its own.
        /// </summary>
        public FieldInfo Id { get; set; }
        public FieldInfo Time { get; set; }
        public FieldInfo Last { get; set; }
        public FieldInfo LastVolume { get; set; }
        public FieldInfo TradeState { get; set; }
        public FieldInfo Direction { get; set; }
        public FieldInfo Split { get; set; }
        public FieldInfo LastValue { get; set; }
        public FieldInfo SpecialTrade { get; set; }

        public CompanyTradeRecordInfo() { }
        /// <summary>
        /// Topic is not assigned here, so it keeps its default value unless a caller sets it
        /// afterwards.
        /// </summary>
        public CompanyTradeRecordInfo(TimeAndSaleStreamerMessageInfo updateInfo)
        {
            this.Company = updateInfo.Company;
            this.Id = updateInfo.Id;
            this.Time = updateInfo.Time;
            this.TradeState = updateInfo.TradeState;
            this.Direction = updateInfo.Direction;
            this.Last = updateInfo.Last;
            this.LastVolume = updateInfo.LastVolume;
            this.LastValue = updateInfo.LastValue;
            this.Split = updateInfo.Split;
            this.SpecialTrade = updateInfo.SpecialTrade;
        }
    }
}
