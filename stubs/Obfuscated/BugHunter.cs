// Stand-in for a protection call of the program that is not in the first commit:
// BugHunter.Check(), which some of the chart control's (002) settings controls make first in
// their constructors, and whose result nothing reads. It does nothing.
public static class BugHunter
{
    public static void Check()
    {
    }
}
