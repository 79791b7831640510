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
    }
}
