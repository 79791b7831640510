// Stand-in for an obfuscated part of the program that is not in the first commit: the integrity
// call ModuleBootstrap.AppBootstrap.adtl() (the same call as bw.ajz.adtl() under another name). It
// does nothing.
namespace ModuleBootstrap
{
    public static class AppBootstrap
    {
        public static void adtl()
        {
        }
    }
}
