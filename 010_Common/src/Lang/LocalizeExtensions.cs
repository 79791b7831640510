namespace Common.Lang
{
    /// <summary>
    /// A text shown in the user's language, written as <c>"text".Localize(key, number)</c>: the
    /// text stored under its number where the language has one, otherwise the English text, as
    /// ArabicSupport gives the dialogs' texts.
    /// </summary>
    public static class LocalizeExtensions
    {
        public static string Localize(this string englishText, string key, int textID)
        {
            return ArabicSupport.ArabizingFormText(englishText, textID);
        }

        /// <summary>
        /// A text passed without its number is shown as it stands.
        /// </summary>
        public static string Localize(this string englishText)
        {
            return englishText;
        }
    }
}
