namespace TickerChartLive.Views.Screens.StrategyBackTesting
{
    /// <summary>
    /// The names under which the strategy-watch screen's texts are looked up for translation
    /// (with each text's number). Each name is the name of its member.
    /// </summary>
    public static class ApplicationControlIDs
    {
        public const string FORM_StrategyWatchlist_Title = "FORM_StrategyWatchlist_Title";
        public const string GRID_Columns_Action = "GRID_Columns_Action";
        public const string MSG_Choose_Strategies_Cancel = "MSG_Choose_Strategies_Cancel";
        public const string MSG_Choose_Strategies_OK = "MSG_Choose_Strategies_OK";
        public const string MSG_StrategyWatch_NoStategies_Selected_Message_0 = "MSG_StrategyWatch_NoStategies_Selected_Message_0";
        public const string NOTE_StrategyWatch_NoteFilter0 = "NOTE_StrategyWatch_NoteFilter0";
        public const string NOTE_StrategyWatch_NoteFilter1 = "NOTE_StrategyWatch_NoteFilter1";
    }
}
