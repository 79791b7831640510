// Stand-in for an obfuscated part of the program that is not in the first commit: l.bd.tE1kD1vbB,
// which hides a string of the drawing library (006). It decodes nothing: it gives back the number
// it was handed, as text.
using System.Globalization;

namespace l
{
    public static class bd
    {
        public static string tE1kD1vbB(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }
}
