using System;

namespace TickerChartLib
{
    /// <summary>
    /// Raised by the chart panel's "more options" context menu: the panel it was shown for.
    /// </summary>
    public class MoreOptionsContextMenuItemArgs : EventArgs
    {
        public FormulaArea Area { get; private set; }

        public MoreOptionsContextMenuItemArgs(FormulaArea area)
        {
            Area = area;
        }
    }

    public delegate void MoreOptionsContextMenuItemClickedEventHandler(object sender, MoreOptionsContextMenuItemArgs e);
}
