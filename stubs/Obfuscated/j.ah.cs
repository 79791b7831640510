// Stand-in for an obfuscated part of the program that is not in the first commit: j.ah, the
// drawing library's (006) lookup of translated option texts, ArabizingFormText(form, textID).
// It decodes nothing: it gives back the text number it was handed, as text.
using System.Globalization;

namespace j
{
    public static class ah
    {
        public static string ArabizingFormText(string form, int textID)
        {
            return textID.ToString(CultureInfo.InvariantCulture);
        }
    }
}
