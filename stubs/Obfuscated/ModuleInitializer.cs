// Stand-in for a protection call of the program that is not in the first commit:
// ModuleInitializer.Initialize() (and ModuleInitializer.Run()), which some controls and screens of
// parts 002 and 007 make first in their constructors, and whose result nothing reads. It does
// nothing.
public static class ModuleInitializer
{
    public static void Initialize()
    {
    }

    public static void Run()
    {
    }
}
