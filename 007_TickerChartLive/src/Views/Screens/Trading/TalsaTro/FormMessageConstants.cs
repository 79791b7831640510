/*
 * Holds the fixed English texts of the TalsaTro order window, and the default caption of the buy
 * and sell window, as compile-time constants. Being const, each value is copied into any assembly
 * that reads it when that assembly is built, so a changed text reaches other assemblies only after
 * they are rebuilt.
 */
namespace TickerChartLive.Views.Screens.Trading.TalsaTro
{
    /// <summary>
    /// English texts of the TalsaTro order window's captions, menu items and messages; each is
    /// shown through the translation with its number.
    /// </summary>
    public static class FormMessageConstants
    {
        /// <summary>
        /// The window title comes first, then the settings and menu captions, then from the
        /// quantity message on the validation messages.
        /// </summary>
        public const string OrderWindowTitle = "Order Window";
        public const string Settings = "Settings";
        public const string KeepWindowOpenedAfterSendingOrder = "Keep Window Opened After Sending Order";
        public const string ShowColumnsSummary = "Show Columns Summary";
        public const string ShowMarketDepth = "Show Market Depth";
        public const string ShowAdvancedOptions = "Show Advanced Options";
        public const string Properties = "Properties";
        public const string CompanyInputBoxDefaultText = "Enter company symbol or name";
        /// <summary>
        /// Carries one format item, {0}, so it needs a format call with one argument; shown
        /// unformatted, the braces appear as typed.
        /// </summary>
        public const string NotificationOrderSuccessTitle = "The order {0} was sent successfully";
        public const string Notifications = "Notifications";
        public const string ValueSummary = "Value Summary";
        public const string QuantityMessageValidation = "Please enter a valid quantity.";
        public const string FreeQuantityMessageValidation = "The quantity exceeds the free quantity.";
        public const string DisclosedQuantityMessageValidation = "Please enter a valid disclosed quantity.";
        public const string PriceMessageValidation = "Please enter a valid price.";
        public const string PriceNotValidAccordingToTickMessage = "The price does not match the price tick.";
        public const string OrderExpireDayIncorrect = "The order's expiry date is incorrect.";
        public const string OrderNeedToExpirFast = "The order's expiry date is too far.";
        public const string TC_MessageBoxErrorTitle = "Error";
    }

    /// <summary>
    /// Default captions of the order windows.
    /// </summary>
    public static class ScreenNameConstants
    {
        public const string BuyAndSellScreenDefaultHeader = "Buy and Sell";
    }
}
