namespace Common {
    public static partial class Constants {

        /// <summary>
        /// The date and time of a smart order's creation, update and achievement, as the order
        /// details dialogs show them.
        /// </summary>
        public const string CompletDateAndTimeFormat = "yyyy/MM/dd  hh:mm tt";

        /// <summary>
        /// The decimal places of a value shown for a symbol whose market sets none.
        /// </summary>
        public const int SYMBOL_DEFAULT_DECIMAL_POINTS = 2;

        /// <summary>
        /// A price with thousands separated by commas and two decimals after the dot.
        /// </summary>
        public const string DotAndCommaSeparatorBlockFormat = "#,##0.00";

        // The key of the "all tabs" choice of a properties dialog (ApplyPropertiesTo.AllTabs as
        // text) and the title of a confirmation question.
        public const string APPLY_TO_ALL_TABS = "AllTabs";
        public const string CONFIRMATION = "Confirmation";
    }
}
