using System.Windows.Forms;
using Common;

namespace TickerChartLive.Views.Controls.Trading.Nordevio
{
    /// <summary>
    /// The Nordevio controls' texts from their string resources, whose .resx is not in the first
    /// commit: each in its plain English form, translated by the callers.
    /// </summary>
    internal static class Strings
    {
        internal static string ConfirmOrderOnDoubleClick
        {
            get { return "Confirm order on double click"; }
        }

        internal static string RememberMe
        {
            get { return "Remember me"; }
        }

        internal static string Buy
        {
            get { return "Buy"; }
        }

        internal static string Sell
        {
            get { return "Sell"; }
        }
    }

    /// <summary>
    /// Lays a Nordevio control out for the program's language: right to left in Arabic.
    /// </summary>
    internal static class arabize
    {
        internal static void ArabizeControl(Control control)
        {
            if (GlobalFlags.IsArabic)
                control.RightToLeft = RightToLeft.Yes;
        }
    }
}
