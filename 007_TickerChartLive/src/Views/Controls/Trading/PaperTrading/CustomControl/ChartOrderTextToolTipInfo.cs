/*
 * Pairs a tooltip's text with a rectangle; ChartSubOrderControl returns one from its hit test and
 * always passes its MainRect.
 */
using System.Drawing;
using Common;

namespace TickerChartLive.Views.Controls.Trading.PaperTrading.CustomControl
{
    public class ChartOrderTextToolTipInfo
    {
        public string Text {get;set;}
        public RectangleF Rectangle { get; set; }

        public ChartOrderTextToolTipInfo(string text, RectangleF rect)
        {
            GlobalCode.EnsureStaticCLassInit();
            Text = text;
            Rectangle = rect;
        }
    }
}
