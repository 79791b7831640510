// Stand-in for an obfuscated part of the program that is not in the first commit, called by the
// formula editor's styles and the horizontal-lines editor of 002: ConvUtils.SpiderMonkey.bp.bca(),
// an integrity call that does nothing here, and ConvUtils.EJohnR0d3.ay.tE1kD1vbB, which hides a
// string; it decodes nothing: it gives back the number it was handed, as text.
using System.Globalization;

namespace ConvUtils.SpiderMonkey
{
    public static class bp
    {
        public static void bca()
        {
        }
    }
}

namespace ConvUtils.EJohnR0d3
{
    public static class ay
    {
        public static string tE1kD1vbB(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }
    }
}
