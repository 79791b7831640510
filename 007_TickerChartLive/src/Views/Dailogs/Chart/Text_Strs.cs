namespace TickerChartLive.Views.Dailogs.Chart
{
    /// <summary>
    /// The texts of the chart signature dialog's controls.
    /// </summary>
    public static class Text_Strs
    {
        public const string Signature_CompanyImage = "Company Image";
        public const string StockChart_Trans_TextAligment = "Text Alignment";
    }
}
