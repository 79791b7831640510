namespace Common {
    public static partial class Constants {

        /// <summary>
        /// The date and time of a smart order's creation, update and achievement, as the order
        /// details dialogs show them.
        /// </summary>
        public const string CompletDateAndTimeFormat = "yyyy/MM/dd  hh:mm tt";
    }
}
