using System.Diagnostics;

namespace TimingTester
{
    /// <summary>
    /// Times the program's steps: Record writes the calling method and the time elapsed since the
    /// first record to the debug output.
    /// </summary>
    public static class TimingTester
    {
        private static readonly Stopwatch Elapsed = Stopwatch.StartNew();

        public static void Record()
        {
            StackFrame caller = new StackFrame(1, false);
            string name = caller.GetMethod() != null ? caller.GetMethod().DeclaringType + "." + caller.GetMethod().Name : "";
            Debug.WriteLine(Elapsed.ElapsedMilliseconds + " ms: " + name);
        }
    }
}
