using System;

namespace TickerChartLib.DataProvider
{
    /// <summary>
    /// One real-time bar of a symbol: date, prices and volume.
    /// </summary>
    public class DataPacket
    {
        public string Symbol;
        public DateTime Date;
        public double Open;
        public double High;
        public double Low;
        public double Close;
        public double Volume;
        public double Amount;
        public double AdjClose;

        public DataPacket(string Symbol, DateTime Date, double Open, double High, double Low, double Close, double Volume, double Amount, double AdjClose)
        {
            this.Symbol = Symbol;
            this.Date = Date;
            this.Open = Open;
            this.High = High;
            this.Low = Low;
            this.Close = Close;
            this.Volume = Volume;
            this.Amount = Amount;
            this.AdjClose = AdjClose;
        }

        /// <summary>
        /// A bar dated by its OLE Automation date, as the streamers give it; with no adjustment
        /// known, its adjusted close is its close.
        /// </summary>
        public DataPacket(string Symbol, double Date, double Open, double High, double Low, double Close, double Volume, double Amount)
            : this(Symbol, DateTime.FromOADate(Date), Open, High, Low, Close, Volume, Amount, Close)
        {
        }

        /// <summary>
        /// A bar with no adjustment known: its adjusted close is its close.
        /// </summary>
        public DataPacket(string Symbol, DateTime Date, double Open, double High, double Low, double Close, double Volume, double Amount)
            : this(Symbol, Date, Open, High, Low, Close, Volume, Amount, Close)
        {
        }

        public double DoubleDate
        {
            get { return Date.ToOADate(); }
        }
    }
}
