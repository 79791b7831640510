// Stand-in for an obfuscated part of the program that is not in the first commit: the integrity
// call AssemblyGuard.Initialize() that the technical strategy dialogs of 007 make first in their
// constructors (as others make bw.ajz.adtl()). It does nothing.
public static class AssemblyGuard
{
    public static void Initialize()
    {
    }
}
