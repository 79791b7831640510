using System.Collections.Generic;

namespace TickerChartLive.Services.TechnicalStrategy_CustomColumn
{
    /// <summary>
    /// The names of the functions that NCalc's evaluation visitor knows by itself, in lower case.
    /// The served NCalc package does not list them, so FormulaUtilities reads them from here.
    /// </summary>
    public static class EvaluationVisitor
    {
        public static readonly HashSet<string> PredefinedFunctions = new HashSet<string>
        {
            "abs", "acos", "asin", "atan", "ceiling", "cos", "exp", "floor", "ieeeremainder",
            "log", "log10", "pow", "round", "sign", "sin", "sqrt", "tan", "truncate",
            "max", "min", "if", "in"
        };
    }
}
