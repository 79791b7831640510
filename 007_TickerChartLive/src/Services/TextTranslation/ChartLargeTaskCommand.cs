using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace TickerChartLive.Services.TextTranslation
{
    /// <summary>
    /// Gives the form key that TcTextTranslation.ArabizingFormText looks a form's texts up by: the
    /// name of the class whose code asks, as other forms write it with
    /// new StackFrame().GetMethod().DeclaringType.Name.
    /// </summary>
    public static class ChartLargeTaskCommand
    {
        /// <summary>
        /// The name of the class of the method that called this one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string TopToDown()
        {
            return new StackFrame(1).GetMethod().DeclaringType.Name;
        }
    }
}
