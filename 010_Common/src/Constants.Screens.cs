namespace Common {
    public static partial class Constants {
        /// <summary>Joins a screen's type and its window id in the string its layout is saved under.</summary>
        public const string PersistSeparator = "|";

        /// <summary>The streamer's key of the last done (last trade) price.</summary>
        public const string DataFieldLastDone = FieldsConstants.FIELD_LAST_TRADE;

        /// <summary>Abbreviations of the markets whose delayed annotation names the exchange.</summary>
        public const string TADAWUL_MARKET_NAME = "TADAWUL";
        public const string SAMAHB_FUTURE_MARKET_NAME = "SAMAHBFUTURE";
    }
}
