/*
 * Supplies the column keys and header captions for the instant liquidity report grids.
 * GetVisibleColumns maps a report type to an ordered array of column keys, and GetColumnCaption
 * turns a single key into a translated header text. Every key in the first three lists has a
 * caption in the switch. The in/out keys, such as Date or InVolume, have none there and get an
 * empty string.
 */
using System.Linq;

namespace TickerChartLive.Services.InstantLiquidity
{
    public class InstantLiquidityVisibleColumns
    {
        /// <summary>
        /// Created on the first read of Instance and reused after that; the class has no other
        /// fields, so the instance carries no state.
        /// </summary>
        private static InstantLiquidityVisibleColumns _instance;
        public static InstantLiquidityVisibleColumns Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new InstantLiquidityVisibleColumns();
                }
                return _instance;
            }
        }



        /// <summary>
        /// Each call builds a new array, so a caller can edit or reorder the result without
        /// affecting other callers; the array order is the column order.
        /// </summary>
        public string[] GetVisibleColumns(TickerChartLive_Properties.InstantLiquidity_Type reportType)
        {
            switch (reportType)
            {
                case TickerChartLive_Properties.InstantLiquidity_Type.Instant_Liquidity:
                    // This is the only list with ValueInMillions next to ValueTraded, and it has
                    // no NumberOfTrades.
                    return new string[]
                    {
                        "CompanyName",
                        "Symbol",
                        "Rank",
                        "ValueTraded",
                        "ValueInMillions",
                        "VolumeTraded",
                        "Price",
                        "Change_Open",
                        "Change_High_Low",
                    };
                case TickerChartLive_Properties.InstantLiquidity_Type.OverView:
                    // Same as the Instant_Liquidity list, except that ValueInMillions is dropped
                    // and NumberOfTrades is added at the end.
                    return new string[]
                    {
                        "CompanyName",
                        "Symbol",
                        "Rank",
                        "ValueTraded",
                        "VolumeTraded",
                        "Price",
                        "Change_Open",
                        "Change_High_Low",
                        "NumberOfTrades",
                    };
                case TickerChartLive_Properties.InstantLiquidity_Type.Market:
                    // Same as the OverView list, with Trading_Date inserted after Rank.
                    return new string[]
                    {
                        "CompanyName",
                        "Symbol",
                        "Rank",
                        "Trading_Date",
                        "ValueTraded",
                        "VolumeTraded",
                        "Price",
                        "Change_Open",
                        "Change_High_Low",
                        "NumberOfTrades",
                    };
                // Both types share one list and differ only in the first key:
                // InstantLiquidity_InTrades gives Date and InstantLiquidity_OutTrades gives Key.
                case TickerChartLive_Properties.InstantLiquidity_Type.InstantLiquidity_InTrades:
                case TickerChartLive_Properties.InstantLiquidity_Type.InstantLiquidity_OutTrades:
                    // The instant liquidity by time (its rows keyed by time under "Date") or by price
                    // (under "Key"): the in and out volume, value and trades, their difference and the
                    // liquidity bar, which its rows fill by these keys.
                    return new string[]
                    {
                        reportType == TickerChartLive_Properties.InstantLiquidity_Type.InstantLiquidity_InTrades ? "Date" : "Key",
                        "InVolume",
                        "InValue",
                        "InTrades",
                        "OutVolume",
                        "OutValue",
                        "OutTrades",
                        "Diff",
                        "LiquidityBar",
                    };
                // The keys are read from AvailableColumns.AvailableColumnsKeys instead of
                // literals, so their string values are defined there.
                case TickerChartLive_Properties.InstantLiquidity_Type.HistoricalLiquidity:
                    // The historical liquidity grid: the time, then the totals, inflow, outflow and
                    // net pairs and the liquidity percent, which its rows fill by these keys.
                    return new string[]
                    {
                        AvailableColumns.AvailableColumnsKeys.Time,
                        AvailableColumns.AvailableColumnsKeys.Total_Volume,
                        AvailableColumns.AvailableColumnsKeys.Total_Value,
                        AvailableColumns.AvailableColumnsKeys.Inflow_Volume,
                        AvailableColumns.AvailableColumnsKeys.Inflow_Value,
                        AvailableColumns.AvailableColumnsKeys.Outflow_Volume,
                        AvailableColumns.AvailableColumnsKeys.Outflow_Value,
                        AvailableColumns.AvailableColumnsKeys.Net_Volume,
                        AvailableColumns.AvailableColumnsKeys.Net_Value,
                        AvailableColumns.AvailableColumnsKeys.Liquidity_percent,
                    };
                default:
                    break;
            }
            // Any other report type reaches here and gets an empty array rather than null, so
            // callers can loop over the result without a null check.
            return new string[0];
        }

        /// <summary>
        /// The string switch is ordinal and case-sensitive, so "symbol" does not match "Symbol"; a
        /// null or unknown key falls through to the empty string.
        /// </summary>
        public string GetColumnCaption(string colKey)
        {
            switch (colKey)
            {
                case "CompanyName":
                    // Each caption passes its English text and a number straight to
                    // ArabizingFormText; the numbers are not in key order, for example
                    // Change_High_Low passes 17.
                    return TextTranslation.TcTextTranslation.ArabizingFormText("Stock Name", 7);
                case "Symbol":
                    return TextTranslation.TcTextTranslation.ArabizingFormText("Symbol", 0);
                case "Rank":
                    return TextTranslation.TcTextTranslation.ArabizingFormText("Rank", 1);
                case "Trading_Date":
                    return TextTranslation.TcTextTranslation.ArabizingFormText("Trading Date", 2);
                case "BuyRatio":
                    return TextTranslation.TcTextTranslation.ArabizingFormText("Buy Ratio %", 3);
                case "ValueInMillions":
                    // ValueInMillions and ValueTraded both pass the English text "Value" and
                    // differ only in the number passed.
                    return TextTranslation.TcTextTranslation.ArabizingFormText("Value", 4);
                case "ValueTraded":
                    return TextTranslation.TcTextTranslation.ArabizingFormText("Value", 5);
                case "VolumeTraded":
                    return TextTranslation.TcTextTranslation.ArabizingFormText("Volume", 6);
                case "Price":
                    return TextTranslation.TcTextTranslation.ArabizingFormText("Close Price", 7);
                case "Change_Open":
                    return TextTranslation.TcTextTranslation.ArabizingFormText("Change from Open", 8);
                case "Change_High_Low":
                    return TextTranslation.TcTextTranslation.ArabizingFormText("High - Low", 17);
                case "NumberOfTrades":
                    return TextTranslation.TcTextTranslation.ArabizingFormText("No. of Trades", 9);
                default:
                    break;
            }
            // An empty string marks a key with no caption here, so a caller cannot tell an unknown
            // key from one whose translation is empty.
            return "";
        }
    }
}
