namespace FenvoVo.ToolTips
{
    /// <summary>
    /// Members are numbered implicitly from 0 (AnnouncementDetails) to 35 (SmartOrdersTextToolTip).
    /// Inserting or reordering members shifts every later value, which matters wherever these
    /// numbers are stored or compared.
    /// </summary>
    public enum ToolTipType
    {
        AnnouncementDetails,
        CloudWorkSpaceAuthor,
        CloudWorkSpaceName,
        ColumnsSummary,
        PublishedIdeaAuthor,
        CompanySupportQuotesOnly,
        MarketWatchInstantDetailedQuote,
        MarketPreOpenOpeningAndClosingAnalysis,
        StrategyActions,
        ChartSplitsToolTip,
        ChartAnnouncementsToolTip,
        ChartBaseObjectToolTip,
        ChartDataToolTip,
        CustomTextToolTip,
        AllAnouncements,
        TradeStationPurchasePowerDertailsToolTip,
        AnalysisToolTip,
        BuyOrderQuantityCalculatorToolTip,
        OrderSuggestedPriceToolTip,
        ChartCorporateActionsToolTip,
        CompanyAccumulatedLossToolTip,
        MarketWatchCompanyFinancialToolTip,
        CompanyHumanResourceDetails,
        FinancialFieldFullMertic,
        CompanyFinancialReportDetails,
        OrderTotalSelectedQuantityByAskBidVolume,
        ChartMarketDepth,
        StyleSettingsToolTip,
        DelayedCompanyToolTip,
        DelayedMarketToolTip,
        ChartDelayedCompanyToolTip,
        SearchByCompanyInfo,
        SearchByCompanyAvailableCategoriesToolTip,
        UnauthorizedFeatureForDelayedCompanyToolTip,
        PositionsAndOrdersTextToolTip,
        SmartOrdersTextToolTip
    }
}
