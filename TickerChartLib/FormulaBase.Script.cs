using System;

namespace TickerChartLib
{
    /// <summary>
    /// Helpers for the code that the formula builder generates from a user's script: its
    /// variables are objects holding a number or a series.
    /// </summary>
    public partial class FormulaBase
    {
        /// <summary>
        /// A number, a truth value or a series, as a series.
        /// </summary>
        public FormulaData AsData(object o)
        {
            FormulaData f = o as FormulaData;
            if (!ReferenceEquals(f, null))
                return f;
            if (o is bool)
                return (bool)o ? 1 : 0;
            return Convert.ToDouble(o);
        }

        /// <summary>
        /// A number, a truth value, or a series' last value, as a number.
        /// </summary>
        public double AsDouble(object o)
        {
            FormulaData f = o as FormulaData;
            if (!ReferenceEquals(f, null))
                return f.LASTDATA;
            if (o is bool)
                return (bool)o ? 1 : 0;
            return Convert.ToDouble(o);
        }

        /// <summary>
        /// Sets the value of a script variable (a series) at a bar.
        /// </summary>
        public void SetDoubleAt(object Data, double Value, int Index, string Name)
        {
            FormulaData f = (FormulaData)Data;
            f[Index] = Value;
            f.Name = Name;
        }

        /// <summary>
        /// The value a script variable had on the bar before (PREV); on the first bar, the close.
        /// </summary>
        public double GetPerviousValue(object Data, int Index)
        {
            return Index == 0 ? CLOSE[0] : ((FormulaData)Data)[Index - 1];
        }
    }
}
