/*
 * Keeps the texts as const fields, whose values are copied into the assemblies that read them at
 * build time. ShowMarketDepth repeats a text also held by the TalsaTro order window's constants,
 * but each is a separate field, so changing one leaves the other.
 */
namespace TickerChartLive_Properties
{
    /// <summary>
    /// The English texts of the trading settings dialogs, by name.
    /// </summary>
    public static class ResourcesTextTranslation
    {
        /// <summary>
        /// The trailing underscore in this name and in two others belongs to the name only; the
        /// texts end without it.
        /// </summary>
        public const string AllProfiles_ = "All Profiles";
        public const string BuySellWindowFastOrder = "Buy Sell Window Fast Order";
        public const string Cancel = "Cancel";
        public const string CurrentProfile_ = "Current Profile";
        public const string KeepBuySellOpenedAfterSendingOrder = "Keep Buy Sell Opened After Sending Order";
        public const string NordevioBuySellShowAdvancedOptions = "Nordevio Buy Sell Show Advanced Options";
        public const string OK = "OK";
        public const string RestoreProfileSettingsToDefault_ = "Restore Profile Settings To Default";
        public const string RestoreTradingWindowsSettingsToDefault = "Restore Trading Windows Settings To Default";
        public const string ShowDetailedCompanySummary = "Show Detailed Company Summary";
        public const string ShowMarketDepth = "Show Market Depth";
        public const string TradingSettings = "Trading Settings";
    }
}
