using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.Trading.TradeStation
{
    /// <summary>
    /// The English captions of the order details controls, by name; LC.G gives them in the
    /// interface language.
    /// </summary>
    public static class OrderDetailsLang
    {
        public const string MinLots = "Min. Lots";
        public const string Status = "Status";
        public const string ToolTip_Calculator = "Open the quantity calculator";
        public const string MarketOrder = "Order Type: ";
    }

    /// <summary>
    /// Reads a caption of the order details controls in the interface language.
    /// </summary>
    public static class LC
    {
        public static string G(string text)
        {
            return TcTextTranslation.ArabizingFormText(text);
        }
    }
}
