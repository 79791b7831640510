/*
 * Holds fixed captions for the new-watchlist dialog's title, placeholder and two buttons. Each
 * value is its member name with the words split by spaces.
 */
namespace TickerChartLive.Views.Dialogs.Watchlist
{
    /// <summary>
    /// The English texts of the dialog, by name.
    /// </summary>
    public static class Caption
    {
        public const string CAPTION_Buttons_Add = "CAPTION Buttons Add";
        public const string CAPTION_Buttons_Cancel = "CAPTION Buttons Cancel";
        public const string CAPTION_Label_Placeholder_NewWatchlist = "CAPTION Label Placeholder New Watchlist";
        public const string CAPTION_Label_Title_NewWatchlistDialog = "CAPTION Label Title New Watchlist Dialog";
    }
}
