using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// Texts of the dialogs that pass their English text with its number: in Arabic the text
    /// stored under that number, otherwise (or where none is stored) the English text itself.
    /// </summary>
    public static class ArabicSupport
    {
        /// <summary>
        /// Arabic texts by number, filled when the language is loaded.
        /// </summary>
        public static Dictionary<int, string> ArabicTexts = new Dictionary<int, string>();

        public static string ArabizingFormText(string englishText, int textID)
        {
            string arabicText;
            if (GlobalFlags.IsArabic && ArabicTexts.TryGetValue(textID, out arabicText))
                return arabicText;
            return englishText;
        }
    }
}
