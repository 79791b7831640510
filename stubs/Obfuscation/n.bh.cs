// Plain stand-in for the obfuscator's integrity call n.bh.vp(): it checks nothing and returns.
namespace n
{
    internal static class bh
    {
        internal static void vp()
        {
        }
    }
}
