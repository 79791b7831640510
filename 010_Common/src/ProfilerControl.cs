using System.Diagnostics;

namespace Common
{
    /// <summary>
    /// Traces where a control is being built from: PrintCurrentStackTrace writes the caller's
    /// stack to the debug output.
    /// </summary>
    public class ProfilerControl
    {
        public void PrintCurrentStackTrace()
        {
            Debug.WriteLine(new StackTrace(1, false).ToString());
        }
    }
}
