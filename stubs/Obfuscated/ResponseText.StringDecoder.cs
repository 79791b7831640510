// Stand-in for an obfuscated part of the program that is not in the first commit:
// ResponseText.StringDecoder.tE1kD1vbB, which hides strings. It decodes nothing: it gives back the
// number it was handed, as text.
using System.Globalization;

namespace ResponseText
{
    public static class StringDecoder
    {
        public static string tE1kD1vbB(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }
}
