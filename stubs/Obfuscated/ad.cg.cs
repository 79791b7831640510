// Stand-in for an obfuscated part of the program that is not in the first commit: ad.cg.tE1kD1vbB,
// which hides the strings of part 004's Arabic form texts (ArabicForms). It decodes nothing: it
// gives back the number it was handed, as text.
using System.Globalization;

namespace ad
{
    public static class cg
    {
        public static string tE1kD1vbB(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }
}
