namespace Common
{
    /// <summary>Number format codes given to ConversionUtils.ToString.</summary>
    public static class FormatCode
    {
        /// <summary>A whole number with its thousands grouped, as 12,500.</summary>
        public const string NC = "#,##0";
    }
}
