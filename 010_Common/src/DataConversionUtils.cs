namespace Common
{
    /// <summary>
    /// Number formats passed to the formatters: Empty leaves the value in its market's default
    /// format; EmptyWithTips groups the thousands and keeps two decimals.
    /// </summary>
    public static class DataConversionUtils
    {
        public const string Empty = "";
        public const string EmptyWithTips = "#,##0.00";
    }
}
