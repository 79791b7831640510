// Stand-ins for obfuscated parts of the program that are not in the first commit:
// bv.ajj.tE1kD1vbB(int) and bv.ajz.hNl6cQS06(string, int), which hide strings. They decode
// nothing: each gives back the number it was handed, as text.
using System.Globalization;

namespace bv
{
    public static class ajj
    {
        public static string tE1kD1vbB(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }

    public static class ajz
    {
        public static string hNl6cQS06(string hidden, int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }
}
