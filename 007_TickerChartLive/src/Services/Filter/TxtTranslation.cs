namespace TickerChartLive.Services.Filter
{
    /// <summary>
    /// Texts of the market watch filters: the file-dialog filters of the filter files (formatted
    /// with their extensions, which begin with a dot), the name-clash messages, and the words of
    /// a condition's text that FixFilterFormat turns back into operators.
    /// </summary>
    public static class TxtTranslation
    {
        public const string BuiltInFilterExtention = "Filter Files (*{0}, *{1})|*{0};*{1}";
        public const string BuiltInFilterExtentionPlainName = "Filter Files (*{0})|*{0}";
        public const string FilterSameName = "A filter with the same name already exists.";
        public const string FilterSameNameWithWhereItIsUsedIn = "A filter with the same name already exists or the name is already used.";
        public const string And = " AND ";
        public const string Or = " OR ";
        public const string Minus_or_Not = "NOT ";
    }
}
