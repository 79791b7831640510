using System.Collections.Generic;

namespace RalreVel.TickerDrawing.Properties
{
    /// <summary>
    /// The formats the drawings' labels are written in: one per kind of value, one for totals
    /// (counts, volumes) and one joining a change with its percentage.
    /// </summary>
    public class HdStockManager
    {
        private static readonly HdStockManager defaultInstance = new HdStockManager();

        public static HdStockManager Default
        {
            get { return defaultInstance; }
        }

        public string AggregatedValueAbbrev = "#,##0";

        public string ValueCangeStringFormat = "{0} ({1}%)";

        public Dictionary<string, string> Format = new Dictionary<string, string>
        {
            { ChartDataProperties.DateTime, "dd/MM/yyyy" },
            { ChartDataProperties.Value, "0.####" },
            { ChartDataProperties.Percentage, "0.00" }
        };
    }
}
