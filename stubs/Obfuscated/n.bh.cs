// Stand-in for an obfuscated part of the program that is not in the first commit: the call
// n.bh.vp() that the font classes of Common make first in their constructors. It does nothing.
namespace n
{
    public static class bh
    {
        public static void vp()
        {
        }
    }
}
