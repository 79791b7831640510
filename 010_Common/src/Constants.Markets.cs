namespace Common {
    public static partial class Constants {

        /// <summary>
        /// The abbreviation of the CSE index market, which has no general index of its own.
        /// </summary>
        public const string KeyCSEIndex = "CSEIndex";
    }
}
