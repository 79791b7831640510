namespace My.Resources
{
    /// <summary>
    /// Captions of the main window's toolbar auto-hide menu (expand, auto hide, collapse), the
    /// texts that TcTextTranslation.ArabizingFormText looks up with their text numbers.
    /// </summary>
    public static class Translations
    {
        public const string mnuExpand_Caption = "Expand";
        public const string mnuAutoHide_Caption = "Auto Hide";
        public const string mnuCollapse_Caption = "Collapse";
        public const string mhd_Tickertape_Caption = "Ticker Tape";
        public const string NewsTape_Caption = "News Ticker Tape - Screens Shortcut";
        public const string mhd_MarketSummary_Caption = "Market Summary";
    }
}
