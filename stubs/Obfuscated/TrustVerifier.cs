// Stand-in for a protection call of the program that is not in the first commit:
// TrustVerifier.Verify(), which the chart order marker (007 ChartOrderControl) makes first in its
// constructor, and whose result nothing reads. It does nothing.
public static class TrustVerifier
{
    public static void Verify()
    {
    }
}
