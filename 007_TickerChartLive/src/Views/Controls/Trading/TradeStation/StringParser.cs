using System.Text.RegularExpressions;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.Trading.TradeStation
{
    /// <summary>
    /// Fills the caption templates of the order type choices.
    /// </summary>
    public static class StringParser
    {
        private static readonly Regex LocalizedText = new Regex("\\{LocG\\.Text\\(\"([^\"]*)\"\\)\\}");

        /// <summary>
        /// Replaces every {LocG.Text("caption")} with the caption in the interface language; the
        /// rest of the template is kept as it stands.
        /// </summary>
        public static string Parse2(string template)
        {
            return LocalizedText.Replace(template, match => TcTextTranslation.ArabizingFormText(match.Groups[1].Value));
        }
    }
}
