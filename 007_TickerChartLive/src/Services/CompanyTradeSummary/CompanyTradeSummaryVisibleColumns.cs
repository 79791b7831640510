/*
 * Supplies the column keys of the trade summary grid and their translated captions. GetAllColumns
 * lists every known key, and GetVisibleColumns picks a subset for each report type.
 * GetColumnCaption turns a key into header text through TcTextTranslation.ArabizingFormText. Each
 * call builds a new array, so a caller can change its result without affecting other callers.
 */
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.CompanyTradeSummary
{
    public class CompanyTradeSummaryVisibleColumns
    {
        #region Get Columns
        public static string[] GetAllColumns()
        {
            // Lists the ten keys in display order; GetColumnCaption has a caption for each of
            // them.
            string[] colsNames = new string[10]{
                "Key"
            ,  "InVolume"
            ,  "InValue"
            ,  "InTrades"
            ,  "OutVolume"
            ,  "OutValue"
            ,  "OutTrades"
            ,  "BuyPercentage"
            ,  "CloseTime"
            ,  "Last"         
            };
            return colsNames;
        }

        public static string[] GetVisibleColumns(CompanyTradeSummary_Type reportType)
        {

            // Each known report type shows Key first and Last last, with the matching In and Out
            // columns between them. For example, Value gives Key, InValue, OutValue, Last.
            switch (reportType)
            {
                case CompanyTradeSummary_Type.Volume:
                    return new string[4] {
                        "Key"
                    ,  "InVolume"
                    ,  "OutVolume"
                    ,  "Last"
                    };
                case CompanyTradeSummary_Type.Value:
                    return new string[4] {
                        "Key"
                    ,  "InValue"
                    ,  "OutValue"
                    ,  "Last"};
                case CompanyTradeSummary_Type.Trades:
                    return new string[4] {
                        "Key"
                    ,  "InTrades"
                    ,  "OutTrades"
                    ,  "Last"};
                default:
                    // Any other report type gets an empty array rather than null, so callers can
                    // loop over the result without checking for null.
                    return new string[0];
            }
        }
        #endregion Get Columns

        #region Get Columns Caption

        public static string GetColumnCaption(string colKey)
        {
            // Matching is exact and case-sensitive. Note that the Key column is captioned as the
            // trade and the Last column as the price.
            switch (colKey)
            {
                case "BuyPercentage":
                    {
                        return TcTextTranslation.ArabizingFormText("In ratio");
                    }
                case "OutTrades":
                    {
                        return TcTextTranslation.ArabizingFormText("Out trades");
                    }
                case "OutValue":
                    {
                        return TcTextTranslation.ArabizingFormText("Out value");
                    }
                case "OutVolume":
                    {
                        return TcTextTranslation.ArabizingFormText("Out volume");
                    }
                case "InTrades":
                    {
                        return TcTextTranslation.ArabizingFormText("In trades");
                    }
                case "InValue":
                    {
                        return TcTextTranslation.ArabizingFormText("In value");
                    }
                case "InVolume":
                    {
                        return TcTextTranslation.ArabizingFormText("In volume");
                    }
                case "Last":
                    {
                        return TcTextTranslation.ArabizingFormText("Price");
                    }
                case "Key":
                    {
                        return TcTextTranslation.ArabizingFormText("Trade");
                    }
                case "CloseTime":
                    {
                        return TcTextTranslation.ArabizingFormText("Last trade");
                    }
            }

            // Unknown keys, including null, fall through to an empty caption instead of raising an
            // error.
            return "";
        }
        #endregion Get Columns Caption
    }
}
