// Stand-in for an obfuscated part of the program that is not in the first commit: the integrity
// call bw.ajz.adtl() that many constructors make first. It does nothing.
namespace bw
{
    public static class ajz
    {
        public static void adtl()
        {
        }
    }
}
