using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.Trading.TradeStation
{
    /// <summary>
    /// Captions of the TradeStation order details controls, read through the translation service
    /// when shown.
    /// </summary>
    public static class Labels
    {
        public static string Quantity { get { return TcTextTranslation.ArabizingFormText("Quantity"); } }

        public static string Price { get { return TcTextTranslation.ArabizingFormText("Price"); } }

        public static string Amount { get { return TcTextTranslation.ArabizingFormText("Amount"); } }

        public static string Percent { get { return TcTextTranslation.ArabizingFormText("Percent"); } }

        public static string OrderType { get { return TcTextTranslation.ArabizingFormText("Order Type"); } }

        public static string Market { get { return TcTextTranslation.ArabizingFormText("Market"); } }

        public static string Limit { get { return TcTextTranslation.ArabizingFormText("Limit"); } }
    }

    /// <summary>
    /// Tooltips of the TradeStation order details controls.
    /// </summary>
    public static class Messages
    {
        public static string OpenQuantityCalculator { get { return TcTextTranslation.ArabizingFormText("Open the quantity calculator"); } }
    }
}
