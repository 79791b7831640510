/*
 * ParseLanguage.InitLang matches each key in Ui.lang to a public static string field of the same
 * name by reflection. Renaming a field, or changing its type or access, stops its key from being
 * applied. A field whose key is absent keeps its initial empty string.
 */
namespace Common.Lang
{
    /// <summary>
    /// Web pages and loader addresses in the user's language, filled by ParseLanguage.InitLang
    /// from the Ui table.
    /// </summary>
    public static class LangUi
    {
        /// <summary>
        /// Like every field here, this holds an empty string until InitLang finds its key, so
        /// callers may see "" if the Ui table was never loaded.
        /// </summary>
        public static string WebsiteRenewSubscriptionLink = "";
        public static string Url_TrendPlusDataLoaderLink = "";
        public static string Url_TechnicalFunction_ChartDescriptionImage_GIF = "";
        public static string Url_Subscribe = "";
        public static string Url_StrategyBackTesting_UnFollowStrategyLink = "";
        public static string Url_StrategyBackTesting_FollowStrategyLink = "";
        public static string Url_SignUp = "";
        public static string Url_LiveDataLoaderLink = "";
        public static string Url_ForgetPassword = "";
        public static string Url_BrokerRegisterAPI = "";
        public static string Url_BackTestingLoaderLink = "";
        public static string Url_AuthorizationSession_RenewSessionLink = "";
        public static string Url_AuthorizationSession_RenewBrowserSessionTokenLink = "";
        public static string Url_AuthorizationSession_LoginLink = "";
        public static string GlobalLink_WhatsApp = "";
        public static string GlobalLink_DownloadWebView2Runtime = "";
        public static string GlobalLink_DownloadTeamViewer = "";
    }
}
