namespace TickerChartLive.Views.Screens.StrategyBackTesting
{
    /// <summary>
    /// The names under which the strategy screens' message box texts are looked up for
    /// translation. Each name is the name of its member.
    /// </summary>
    public static class MessageBoxesText
    {
        public const string MessageBoxMessage_NoConnection = "MessageBoxMessage_NoConnection";
    }
}
