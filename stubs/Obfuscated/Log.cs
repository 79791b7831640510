// Stand-in for a call of the program that is not in the first commit: Log.SetContextFunctionName(),
// which the detailed quote properties dialog (007 DetailedQuotePropertiesDialog) makes first in its
// constructor, like the integrity call bw.ajz.adtl(), and whose result nothing reads. It does
// nothing.
public static class Log
{
    public static void SetContextFunctionName()
    {
    }
}
