namespace TickerChartLib
{
    // MoreOptionsContextMenuItemArgs stands in Chart/ExchangeIntraday.cs.
    public delegate void MoreOptionsContextMenuItemClickedEventHandler(object sender, MoreOptionsContextMenuItemArgs e);
}
