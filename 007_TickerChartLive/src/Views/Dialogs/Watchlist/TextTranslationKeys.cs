/*
 * Holds keys for the watchlist chooser's texts. Each value is its member name with every
 * underscore turned into a space, including spellings such as ATLEAST, so a key can be derived
 * from its name.
 */
namespace TickerChartLive.Views.Dialogs.Watchlist
{
    /// <summary>
    /// The English texts of the dialog, by name.
    /// </summary>
    public static class TextTranslationKeys
    {
        public const string CHOOSE_YOUR_WATCHLISTS = "CHOOSE YOUR WATCHLISTS";
        public const string DONE = "DONE";
        public const string NOT_CONNECTED_INTERNET = "NOT CONNECTED INTERNET";
        public const string OK = "OK";
        public const string PREDEFIEND_WATCHLISTS = "PREDEFIEND WATCHLISTS";
        public const string PREDEFINED_WATCHLISTS = "PREDEFINED WATCHLISTS";
        public const string PROBLEM_WITH_INTERNET = "PROBLEM WITH INTERNET";
        public const string PROBLEM_WITH_SAVING_WATCHLISTS = "PROBLEM WITH SAVING WATCHLISTS";
        public const string YOUR_WATCHLISTS_SAVED_SUCCESSFULLY = "YOUR WATCHLISTS SAVED SUCCESSFULLY";
        /// <summary>
        /// The previous key's whole value is the start of this one, so a prefix or contains match
        /// on the shorter key would also match this key.
        /// </summary>
        public const string YOUR_WATCHLISTS_SAVED_SUCCESSFULLY_DO_YOU_WANT_TO_OPEN = "YOUR WATCHLISTS SAVED SUCCESSFULLY DO YOU WANT TO OPEN";
        public const string YOU_NEED_TO_CHOOSE_ATLEAST_ONE_WATCHLIST = "YOU NEED TO CHOOSE ATLEAST ONE WATCHLIST";
    }
}
