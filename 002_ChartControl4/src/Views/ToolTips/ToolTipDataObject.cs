namespace ChartControl4.Views.ToolTips
{
    /// <summary>
    /// Keys of the values a chart tooltip is given.
    /// </summary>
    public static class ToolTipDataObject
    {
        /// <summary>
        /// The corporate action itself, as AddBulkCorporateActions stores it with the annotation.
        /// </summary>
        public const string CorporateActionOriginalObject = "Description";
    }
}
