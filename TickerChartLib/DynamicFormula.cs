using System.Collections.Generic;
using System.Reflection;
using TickerChartInd.FormulaCreator;

namespace TickerChartLib
{
    /// <summary>
    /// A formula the user wrote in ZenraNix: the formulas are compiled into one assembly, whose
    /// classes are listed by name here, and the chart treats them as one kind of formula (the one
    /// the chart formula authorization covers).
    /// </summary>
    public class DynamicFormula : FormulaBase
    {
        /// <summary>
        /// The user's formulas and the generated class of each, as last compiled.
        /// </summary>
        public static List<DynamicFormulaInfoData> ZenraNixIndicators = new List<DynamicFormulaInfoData>();

        /// <summary>
        /// The assembly the user's formulas were last compiled into.
        /// </summary>
        public static Assembly FormulasAssembly;
    }
}
