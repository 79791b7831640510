namespace Common.Lang
{
    /// <summary>
    /// Data-service address templates, filled by ParseLanguage.InitLang from the Api table. A
    /// "{0}" in a template takes the base address that the caller formats into it.
    /// </summary>
    public static class LangApi
    {
        public static string Url_VideoUploader_Base = "";
        public static string Url_VideoUploader_LoadAllUserVideos = "";
        public static string Url_SendMessageToSupport = "";
        public static string Url_Quant_RequestHistoricalLiquidity = "";
        public static string Url_OverviewFinancialFieldsData = "";
        public static string Url_MarketsData = "";
        public static string Url_MarketAvailableFinancialReports = "";
        public static string Url_FinancialReportFields = "";
        public static string Url_FinancialReportData = "";
        public static string Url_FinancialRatiosData = "";
        public static string Url_FinancialIndicatorData = "";
        public static string Url_CompanyManagementData = "";
        public static string Url_CompanyHumanResourcePositions = "";
        public static string Url_CompanyFinancialReportsMainFieldsData = "";
        public static string Url_CompanyCorporateActions = "";
        public static string Url_CompanyBoardData = "";
        public static string Url_CYVIVEL_WebSiteUrl = "";
        public static string Url_CYVIVEL_Base = "";
    }
}
