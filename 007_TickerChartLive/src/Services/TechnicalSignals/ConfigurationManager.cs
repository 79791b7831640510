namespace TickerChartLive.Services.TechnicalSignals
{
    /// <summary>
    /// The technical signals screen's configured texts; Main is the configuration in use.
    /// </summary>
    public class ConfigurationManager
    {
        private static readonly ConfigurationManager main = new ConfigurationManager();

        public static ConfigurationManager Main
        {
            get { return main; }
        }

        /// <summary>The window title: {0} the watchlists caption, {1} the selected watchlists, {2} the interval.</summary>
        public string WindowTitle_SelectedWatchlists_PatternText
        {
            get { return "{0}: {1} - {2}"; }
        }

        /// <summary>The watchlists caption of the window title, translated by its reader.</summary>
        public string WindowTitle_Watchlists_PatternText
        {
            get { return "Watchlists"; }
        }
    }
}
