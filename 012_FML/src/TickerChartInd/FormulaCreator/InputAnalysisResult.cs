/*
 * Pairs a flag telling whether the analysed input is part of an equation with the parameters found
 * for it.
 */
using TickerChartLib;

namespace TickerChartInd.FormulaCreator
{
    public class InputAnalysisResult
    {
        public bool IsPartOfEquation { get; set; }
        public ParamCollection Parameters { get; set; } 

        public InputAnalysisResult(bool isPartOfEquation, ParamCollection parameters)
        {
            IsPartOfEquation = isPartOfEquation;
            Parameters = parameters;
        }
    }
}
