/*
 * Each caption is a get-only property that returns a literal rather than a const, so callers in
 * other assemblies read the text at run time and need no rebuild when it changes. Every member
 * name carries the seldaBex prefix, while the texts are plain English captions.
 */
namespace TickerChartLive.Resources
{
    /// <summary>
    /// Shared string resources of the SeldaBex order details (no .resx of theirs is in the first commit):
    /// their captions in English.
    /// </summary>
    public static class Shared
    {
        public static string seldaBexPortfolio { get { return "Portfolio"; } }

        public static string seldaBexCompanyName { get { return "Company Name"; } }

        public static string seldaBexPurchasePower { get { return "Purchase Power"; } }

        public static string seldaBexQuantityPower { get { return "Quantity Power"; } }

        public static string seldaBexExecutionType { get { return "Execution Type"; } }

        public static string seldaBexPrice { get { return "Price"; } }

        public static string seldaBexExecutedAtOptimumPrice { get { return "Executed At Optimum Price"; } }

        public static string seldaBexOverallQuantity { get { return "Overall Quantity"; } }

        public static string seldaBexExpiration { get { return "Expiration"; } }

        public static string seldaBexVisibleQuantity { get { return "Visible Quantity"; } }

        public static string seldaBexMinQuantity { get { return "Min. Quantity"; } }

        public static string seldaBexTotalValue { get { return "Total Value"; } }

        public static string seldaBexValue { get { return "Value"; } }

        /// <summary>
        /// Returns "Commission" under this name, so look for this member when changing the
        /// commission caption.
        /// </summary>
        public static string seldaBexBuyAndSellComInsShack { get { return "Commission"; } }

        public static string seldaBexVAT { get { return "VAT"; } }

        /// <summary>
        /// The show and hide captions are two separate members, so changing one leaves the other as
        /// it is.
        /// </summary>
        public static string seldaBexShowTradingOptions { get { return "Show Trading Options"; } }

        public static string seldaBexHideTradingOptions { get { return "Hide Trading Options"; } }

        public static string seldaBexQuantity { get { return "Quantity"; } }
    }
}
