using System.Diagnostics;

namespace FenvoVo
{
    /// <summary>
    /// Writes debugging traces of the controls' life cycle to the debug output.
    /// </summary>
    public static class DebugLogger
    {
        /// <summary>
        /// Traces the construction of the calling constructor's class.
        /// </summary>
        [Conditional("DEBUG")]
        public static void LogConstructor()
        {
            System.Reflection.MethodBase caller = new StackFrame(1).GetMethod();
            Debug.WriteLine("Constructed: " + (caller == null ? "?" : caller.DeclaringType.FullName));
        }
    }
}
