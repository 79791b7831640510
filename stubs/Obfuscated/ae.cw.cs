// Stand-in for an obfuscated part of the program that is not in the first commit: the call
// ae.cw.cyw() that some of part 004's controls make first in their constructors. It does nothing.
namespace ae
{
    public static class cw
    {
        public static void cyw()
        {
        }
    }
}
