namespace TickerChartLive.Views.Dialogs.Watchlist
{
    /// <summary>
    /// The forms whose texts are looked up by the form's name.
    /// </summary>
    public enum EnumForms
    {
        UserWatchlistsDialog
    }
}
