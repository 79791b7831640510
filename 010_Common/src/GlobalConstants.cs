namespace Common
{
    /// <summary>
    /// Texts, formats and keys shared by the loaders and the screens: the markets service's keys
    /// (the token, the data, the mapping keys of the companies' columns), the separator between a
    /// symbol and its exchange, and the grids' plain texts.
    /// </summary>
    public static class GlobalConstants
    {
        public const string EMPTY_STRING = "";
        public const string MinusString = "-";
        public const string EXCHANGE_SEPARATOR = ".";
        public const string FIELD_DECIMAL_FORMAT = "#,##0.##";
        // Marks a grid cell whose value is compared with an epsilon when it is highlighted.
        public const string ComparingEpsilonStringValue = "ComparingEpsilon";

        // The key under which a loader hands the session token to its request; BaseDataRequest checks it
        // under "token" when the request needs a valid token.
        public const string SYDETIA_TOKEN = "token";
        public const string KEY_SYDETIA_IGNORE_SAUDI_MARKET = "ignoreSaudiMarket";
        public const string KEY_DATA = "Data";
        public const string KEY_TICKER = "Ticker";
        public const string KEY_SYDETIA_COMPANIES_MARKET_ABRV = "MarketAbrv";
        public const string KEY_SYDETIA_COMPANIES_IS_INDEX = "IsIndex";
        public const string KEY_SYDETIA_COMPANIES_CATEGORY_ID = "CategoryId";
        public const string KEY_SYDETIA_COMPANIES_NAME = "Name";
        public const string KEY_SYDETIA_COMPANIES_ANAME = "AName";
        public const string KEY_SYDETIA_COMPANIES_TAGS = "Tags";
        public const string KEY_SYDETIA_COMPANIES_PARENT_COMPANY_ID = "ParentCompanyId";
    }
}
