using Newtonsoft.Json;
using NCalc;
using System.Collections.Generic;
using TickerChartLive.Services.GenericColumn;
using TickerChartLive_Properties.Properties;

namespace TickerChartLive.Services.TechnicalStrategy_CustomColumn
{
    public class CustomColumnInfo : GenericColumnInfo
    {
        // The actual formula to evaluate custom column
        private string customColumnFormula;

        public string CustomColumnOriginalFormula;

        private List<string> variables;
        private Expression mathFormulaEval;

        public string CustomColumnFormula
        {
            get => customColumnFormula;
            set
            {
                // Setting the formula immediately re-extracts variables and rebuilds the
                // evaluator, keeping both consistent with the text.
                customColumnFormula = value;
                UpdateDictionaryKeys();
            }
        }

        [JsonIgnore]
        public List<string> Variables => variables;

        [JsonIgnore]
        public Expression MathFormulaEval
        {
            get => mathFormulaEval;
            private set => mathFormulaEval = value;
        }

        private void UpdateDictionaryKeys()
        {
            // get the variables that will be used as keys in a dictionary
            this.variables = FormulaUtilities.ExtractVariables(customColumnFormula);

            // we now know the variables (dictionary keys), let's determine the math equation evaluation object
            this.MathFormulaEval = new Expression(customColumnFormula, EvaluateOptions.IgnoreCase);
        }

        public CustomColumnInfo()
        {
            // Until a formula is assigned, the variable list is empty and MathFormulaEval stays
            // null.
            this.variables = new List<string>();
        }
    }
}
