/*
 * Holds the operator texts that the equation editor's buttons insert into the equation, as string
 * constants with no logic or state.
 */
namespace TickerChartLive.Views.Controls.WrappedControls
{
    /// <summary>
    /// The operators that the equation editor's buttons write into the equation.
    /// </summary>
    internal static class Symbol
    {
        internal const string PlusOper = "+";
        internal const string MinOper = "-";
        internal const string MulOper = "*";
        internal const string DivOper = "/";
        /// <summary>
        /// The logic operators are upper-case words, while the arithmetic and comparison operators
        /// are signs one or two characters long.
        /// </summary>
        internal const string AndOper = "AND";
        internal const string OrOper = "OR";
        internal const string OpenBrace = "(";
        internal const string CloseBrace = ")";
        internal const string G = ">";
        internal const string GE = ">=";
        internal const string L = "<";
        internal const string LE = "<=";
        internal const string E = "=";
        /// <summary>
        /// Not-equal is written as &lt;&gt;, and equality is a single = rather than ==.
        /// </summary>
        internal const string NE = "<>";
    }
}
