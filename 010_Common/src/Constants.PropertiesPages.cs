namespace Common {
    public static partial class Constants {

        /// <summary>
        /// The keys of the settings pages that the portfolio properties dialogs list and switch on.
        /// </summary>
        public const string EDIT_COLUMNS = "EDIT_COLUMNS";
        public const string COLUMNS_COLOR = "COLUMNS_COLOR";
        public const string COLUMNS_SUMMARY = "COLUMNS_SUMMARY";
    }
}
