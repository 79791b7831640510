// Stand-in for an obfuscated part of the program that is not in the first commit: the call
// m.bv.aal() that some drawings of 006 make first in their constructors. It does nothing.
namespace m
{
    public static class bv
    {
        public static void aal()
        {
        }
    }
}
