namespace TickerChartLive.Views.Screens.TickerChartDockContent
{
    /// <summary>
    /// How a screen shown inside the company center takes part in the colour linking: both ways,
    /// or only following the symbol it is sent.
    /// </summary>
    public enum ShowCompanyCenterLinkingMode
    {
        SenderAndReceiver,
        ReceiverOnly
    }
}
