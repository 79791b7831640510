namespace TickerChartLive.Views.Dailogs.InstantLiquidity
{
    /// <summary>
    /// The numbers under which the instant liquidity properties dialog looks its texts up in the
    /// forms' text table (TcTextTranslation.ArabizingFormText).
    /// </summary>
    internal static class TextFormIndex
    {
        public const int InstantLiquidityProperties = 0;
        public const int OKButton = 1;
        public const int CancelButton = 2;
        public const int InstantLiquidityColumnsColor = 3;
        public const int InstantLiquidityGridFormat = 4;
        public const int Text = 5;
        public const int ApplyForCurrentTabOnly = 6;
        public const int ApplyForAllTabs = 7;
        public const int RestorePropertiestoDefault = 8;
    }
}
