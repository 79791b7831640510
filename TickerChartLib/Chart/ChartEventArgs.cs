using System;
using System.Drawing;

namespace TickerChartLib
{
    /// <summary>Lets a handler of FormulaChart.GetHitInfoEvent change the answer, e.g. to its own hit type.</summary>
    public class GetHitInfoArgs : EventArgs
    {
        public FormulaHitInfo HitInfo;
    }

    public delegate void GetHitInfoHandler(object sender, GetHitInfoArgs e);

    /// <summary>The visible range (StartBar..EndBar) after a scroll or zoom, and the bars there are (FirstBar..LastBar), as the chart control's scroll bar reads them.</summary>
    public class ViewChangedArgs : EventArgs
    {
        public int StartBar;
        public int EndBar;
        public int FirstBar;
        public int LastBar;

        public ViewChangedArgs(int startBar, int endBar, int firstBar, int lastBar)
        {
            StartBar = startBar;
            EndBar = endBar;
            FirstBar = firstBar;
            LastBar = lastBar;
        }
    }

    public delegate void ViewChangedHandler(object sender, ViewChangedArgs e);

    /// <summary>A click on the "+" sign of the value axis, at a price.</summary>
    public class PlusSignArgs : EventArgs
    {
        public object Instance;
        public double Price;
        public Point Location;
        public FormulaArea Area;
    }

    public delegate void PlusSignHandler(object sender, PlusSignArgs e);

    /// <summary>What a paint handler of the chart window draws on: the window's graphics and, for
    /// NativePaint, the bitmap the chart was drawn into.</summary>
    public class NativePaintArgs : EventArgs
    {
        public Graphics Graphics;
        public Bitmap NewBitmap;
        public Rectangle Rect;

        public NativePaintArgs(Graphics graphics, Bitmap newBitmap, Rectangle rect)
        {
            Graphics = graphics;
            NewBitmap = newBitmap;
            Rect = rect;
        }

        /// <summary>The bitmap the chart was drawn into, as handed to the handler.</summary>
        public Bitmap NativeBitmap
        {
            get { return NewBitmap; }
        }
    }

    public delegate void NativePaintHandler(object sender, NativePaintArgs e);

    /// <summary>
    /// Asked of the listeners when the last value is drawn on the value axis: the value of the
    /// extended (pre-open or after-close) session to show in its own label with its caption, or
    /// ShowPrePostLabel left false for none.
    /// </summary>
    public class LastValueInExtendedMinutesUpdatesEventsArgs : EventArgs
    {
        public bool ShowPrePostLabel;
        public string Caption = string.Empty;
        public double LastValue = double.NaN;
    }
}
