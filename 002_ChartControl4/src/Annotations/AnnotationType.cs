/*
 * Numbers the chart annotation kinds. Several names share one value, and the split subtypes sit in
 * their own range.
 */
namespace ChartControl4.Annotations
{
    public enum AnnotationType {
        News = 1,
        CorporateActionDividend = 6,
        CorporateActionSplit = 7,
        /// <summary>
        /// This, and Dividend below, equal CorporateActionDividend (6), so all three compare equal.
        /// </summary>
        CorporateActionCashDividends = CorporateActionDividend,
        CorporateActionCapitalDistributionDividends = 8,
        CorporateEvent = 9,
        Dividend = CorporateActionCashDividends,

        /// <summary>
        /// Split subtypes start at 1001, apart from the corporate-action numbers.
        /// </summary>
        SplitBonus = 1001,
        SplitRight = 1002,
        SplitStock = 1003,
        SplitCash = 1004,
    }
}
