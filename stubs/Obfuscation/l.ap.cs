// Plain stand-in for the obfuscator's hidden-string call l.ap.tE1kD1vbB(int): it decodes nothing
// and gives an empty string for every number.
namespace l
{
    internal static class ap
    {
        internal static string tE1kD1vbB(int hiddenStringNumber)
        {
            return string.Empty;
        }
    }
}
