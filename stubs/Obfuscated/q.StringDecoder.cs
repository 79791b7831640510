// Stand-in for an obfuscated part of the program that is not in the first commit:
// q.StringDecoder.tE1kD1vbB and q.StringDecoder.Decode, which hide strings. It decodes nothing:
// it gives back the number it was handed, as text.
using System.Globalization;

namespace q
{
    public static class StringDecoder
    {
        public static string tE1kD1vbB(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }

        public static string Decode(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }
}
