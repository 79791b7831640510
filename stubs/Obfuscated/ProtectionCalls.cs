// Stand-ins for protection calls of the program that are not in the first commit, which some of
// the controls of 007 (Views/Controls) make first in their constructors and whose result nothing
// reads: ClassInitializeTracker.Initalize(), KeyValuesManagementModel.AddKeysToCashDictionary(),
// RuntimeProtection.Initialize() and PerformanceMonitor.StartPerformanceHitSequence(). They do
// nothing.
public static class ClassInitializeTracker
{
    public static void Initalize()
    {
    }
}

public static class KeyValuesManagementModel
{
    public static void AddKeysToCashDictionary()
    {
    }
}

public static class RuntimeProtection
{
    public static void Initialize()
    {
    }
}

public static class PerformanceMonitor
{
    public static void StartPerformanceHitSequence()
    {
    }
}
