namespace TickerChartLive.Services.DataStreaming
{
    /// <summary>
    /// Quote fields named by column, each with its key in a company's snapshot.
    /// </summary>
    public enum QuoteColumns
    {
        LastPrice
    }

    public static class QuoteColumnsExtensions
    {
        /// <summary>
        /// The column's key in a company's snapshot.
        /// </summary>
        public static string GetX(this QuoteColumns column)
        {
            switch (column)
            {
                case QuoteColumns.LastPrice:
                    return "LASTPRICE";
            }
            return column.ToString();
        }
    }

    /// <summary>
    /// Quote fields by their numeric topic; a snapshot keys them by the number as text.
    /// </summary>
    public enum Topic : ushort
    {
        LAST = 31
    }
}

namespace TickerChartLive.Services.DataStreaming.StreamFields
{
    /// <summary>
    /// The snapshot keys of the fields streamed for the application's own quotes.
    /// </summary>
    public static class Tickerchart
    {
        public const string Last = "LASTPRICE";
    }
}
