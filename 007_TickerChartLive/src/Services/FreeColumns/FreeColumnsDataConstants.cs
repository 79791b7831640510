namespace TickerChartLive.Services.FreeColumns
{
    /// <summary>
    /// Names of the elements of a free columns' data file, one group of elements per column, named
    /// as the server names the same fields.
    /// </summary>
    public static class FreeColumnsDataConstants
    {
        public const string XMLELEMENT_ID = "Id";
        public const string XMLELEMENT_CAPTION = "Caption";
        public const string XMLELEMENT_CONDITIONALFORMATID = "ConditionalFormatId";
        public const string XMLELEMENT_ISNUMERIC = "IsNumeric";
    }
}
