namespace TickerChartLib.Services.VolumeProfileTypes
{
    /// <summary>
    /// The side of the chart a volume profile is drawn from.
    /// </summary>
    public enum VolumeProfilePlacement
    {
        Left,
        Right,
    }

    /// <summary>
    /// How the rows of a volume profile are set: a number of rows, or rows of equal price size.
    /// </summary>
    public enum VolumeProfilRowsLayout
    {
        NumberOfRows,
        EqualRows,
    }
}

namespace TickerChartLib.Services.VolumeProfileTypes
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Which bars a volume profile is built over.
    /// </summary>
    public enum VolumeProfilerType
    {
        FixedRange,
        VisibleRange,
        Session,
        IntradaySession = Session,
    }

    /// <summary>
    /// A request for a volume profile: its kind, the dates, the value area share (percent) and
    /// the rows.
    /// </summary>
    public class clsVolumeProfileRequestInfo
    {
        public VolumeProfilerType Type { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public int ValueAreaVolume { get; set; }
        public VolumeProfilRowsLayout RowsLayout { get; set; }
        public int RowSize { get; set; }

        /// <summary>
        /// The request as text; equal requests give equal text, so it serves as a cache key.
        /// </summary>
        public override string ToString()
        {
            return string.Join("|", Type, FromDate.ToOADate(), ToDate.ToOADate(), ValueAreaVolume, RowsLayout, RowSize);
        }
    }

    /// <summary>
    /// One bar (candle) a volume profile is built from; Date is an OLE automation date.
    /// </summary>
    public class CandleData
    {
        public double Date { get; set; }
        public double Open { get; set; }
        public double High { get; set; }
        public double Low { get; set; }
        public double Close { get; set; }
        public double Volume { get; set; }

        public CandleData(double date, double open, double high, double low, double close, double volume)
        {
            Date = date;
            Open = open;
            High = high;
            Low = low;
            Close = close;
            Volume = volume;
        }
    }

    /// <summary>
    /// One price row of a volume profile: its price span and the volume traded in it on rising
    /// (green) and falling (red) bars.
    /// </summary>
    public class VolumeProfilerDataBar
    {
        public double FromPrice { get; set; }
        public double ToPrice { get; set; }
        public double GreenVolume { get; set; }
        public double RedVolume { get; set; }
        public double TotalVolume { get; set; }
        public bool ValueArea { get; set; }
    }

    /// <summary>
    /// The volume profile of one stretch of bars (dates as OLE automation dates).
    /// </summary>
    public class VolumeProfilerData
    {
        public List<VolumeProfilerDataBar> Bars { get; set; }
        public VolumeProfilerDataBar PointOfControlBar { get; set; }
        public double PointOfControl { get; set; }
        public double FromDate { get; set; }
        public double ToDate { get; set; }
    }

    /// <summary>A rectangle a volume profile was drawn in: one bar of one session's profile, or its profile line.</summary>
    public class VolumeProfilerRectangle
    {
        public System.Drawing.RectangleF Rectangle { get; set; }
        public int SessionIndex { get; set; }
        public int BarInSessionIndex { get; set; }
        public bool IsProfileLine { get; set; }
    }
}
