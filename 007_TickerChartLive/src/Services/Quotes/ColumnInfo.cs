/*
 * Describes one quote column by a key and a type that are fixed when it is built, plus settable
 * formula slots for custom, technical-strategy and financial columns.
 */
using System;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.FinancialColumn;

namespace TickerChartLive.Services.Quotes
{
    public class ColumnInfo
    {
        public string Key { get; private set; }
        public ColumnType Type { get; private set; }
        public CustomColumnInfo CustomColumnFormula { get; set; }
        public TechnicalStrategyInfo TechnicalStrategyFormula { get; set; }
        public FinancialColumnInfo FinancialColumnFormula { get; set; }

        public ColumnInfo(string columnKey, ColumnType columnType)
        {
            Key = columnKey;
            Type = columnType;
        }
    }
}
