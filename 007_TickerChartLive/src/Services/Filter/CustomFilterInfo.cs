/*
 * Holds one user-defined market-watch filter and decides, on each symbol update, whether the
 * symbol meets it. Assigning ConditionFormula rewrites its '|'-separated tokens into a math form
 * and builds a ConditionalFunctionEvaluator. That evaluator parses the math form with NCalc and
 * collects the identifiers it reads as column keys. CalculateFilter evaluates only when an update
 * touches one of those keys: it copies the symbol's current column values into the evaluator and
 * maps the result to Positive or Negative, or else returns Unchanged. One special formula key
 * skips evaluation and instead checks the symbol against the loser-companies flag table.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Linq;
using TickerChartLive.Services.DataStreaming;

namespace TickerChartLive.Services.Filter
{
    public class CustomFilterInfo
    {
        private string id;
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        private string englishName;
        public string EnglishName
        {
            get { return englishName; }
            set { englishName = value; }
        }

        private string arabicName;
        public string ArabicName
        {
            get { return arabicName; }
            set { arabicName = value; }
        }

        [Newtonsoft.Json.JsonIgnore]
        public string FilterName
        {
            get
            {
                // GlobalFlags.IsArabic is read on every call, so a language switch changes the
                // name at once without rebuilding the filter.
                return GlobalFlags.IsArabic ?
                    ArabicName : EnglishName;
            }
        }

        /// <summary>
        /// Null until ConditionFormula is first assigned; each assignment replaces it, so numbers
        /// stored for the previous formula are discarded.
        /// </summary>
        private ConditionalFunctionEvaluator indicatorConditionEvaluator;

        private string conditionFormula;
        public string ConditionFormula
        {
            get { return conditionFormula; }
            set 
            { 
                // The field must be set first because GetMathConditionFormula reads
                // conditionFormula rather than taking a parameter; the evaluator is then built
                // from the converted text, not the user text.
                conditionFormula = value;
                mathConditionFormula = GetMathConditionFormula();
                indicatorConditionEvaluator = new ConditionalFunctionEvaluator(
                    mathConditionFormula);
            }
        }

        private string mathConditionFormula;
        /// <summary>
        /// Derived state is not serialized; deserializing ConditionFormula goes through its setter,
        /// which rebuilds this value and the evaluator.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string MathConditionFormula
        {
            get { return mathConditionFormula; }
        }

        private bool isSecured;
        [Newtonsoft.Json.JsonIgnore]
        public bool IsSecured
        {
            get { return isSecured; }
            set { isSecured = value; }
        }

        private bool isDefault;
        [Newtonsoft.Json.JsonIgnore]
        public bool IsDefault
        {
            get { return isDefault; }
            set { isDefault = value; }
        }

        private bool excludeIndexes = false;
        public bool ExcludeIndexes
        {
            get { return excludeIndexes; }
            set { excludeIndexes = value; }
        }

        private bool excludeETF = false;
        public bool ExcludeETF
        {
            get { return excludeETF; }
            set { excludeETF = value; }
        }

        private bool excludeParallelMarket = false;
        public bool ExcludeParallelMarket
        {
            get { return excludeParallelMarket; }
            set { excludeParallelMarket = value; }
        }

        public CustomFilterInfo()
        {
            // Empty strings keep Split in GetMathConditionFormula and Trim in CalculateFilter from
            // seeing null; no evaluator exists until ConditionFormula is assigned.
            conditionFormula = "";
            mathConditionFormula = "";
        }

        /// <summary>
        /// Replace the user-format tokens of the condition formula
        /// with their mathematical equivalents.
        /// </summary>
        private string GetMathConditionFormula()
        {
            // The user format uses '|' only as a token separator, so each segment is either a
            // keyword to translate or literal formula text.
            string[] logicalConditions = conditionFormula.Split('|');

            for (int i = 0; i < logicalConditions.Length; i++)
            {
                // A segment is replaced only on an exact whole-segment match; after the first
                // match, continue skips the remaining checks, and any unmatched segment is kept
                // unchanged.
                if (logicalConditions[i] == Constants.FILTER_IF_JANUARY)
                {
                    logicalConditions[i] = Constants.FILTER_IF;
                    continue;
                }
                if (logicalConditions[i] == Constants.FILTER_ELSE_JANUARY)
                {
                    logicalConditions[i] = Constants.FILTER_ELSE;
                    continue;
                }
                if (logicalConditions[i] == Constants.FILTER_IFF_JANUARY)
                {
                    logicalConditions[i] = Constants.FILTER_IIF;
                    continue;
                }
                if (logicalConditions[i] == Constants.FILTER_LOWER_THAN_JANUARY)
                {
                    logicalConditions[i] = Constants.FILTER_LOWER_THAN;
                    continue;
                }
                if (logicalConditions[i] == Constants.FILTER_BIGGER_THAN_JANUARY)
                {
                    logicalConditions[i] = Constants.FILTER_BIGGER_THAN;
                    continue;
                }
            }
            // Joining with an empty separator drops every '|': "A|B|C" becomes "A", then B or its
            // translation, then "C", run together.
            return string.Join("", logicalConditions);
        }

        /// <summary>
        /// Calculate the filter condition for a symbol when any of the
        /// formula variables has been updated, using the symbol's full data.
        /// </summary>
        /// <param name="symbol"></param>
        /// <param name="updateInfo"></param>
        /// <param name="fullData"></param>
        /// <returns></returns>
        public MarketWatchFilterCalculatedValue CalculateFilter(
            string symbol,
            Dictionary<string, FieldInfo> updateInfo,
            System.Collections.Concurrent.ConcurrentDictionary<string, FieldInfo> fullData)
        {
            // Stays Unchanged unless the formula is actually evaluated.
            MarketWatchFilterCalculatedValue condition = MarketWatchFilterCalculatedValue.Unchanged;

            // This key bypasses the evaluator: the symbol is Positive when it appears in the
            // loser-companies flag table, and Unchanged otherwise, never Negative.
            if (MathConditionFormula.Trim() == Constants.EMPTY_COLUMNS_FILTER_KEY_IN_CODE)
            {
                if (ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties
                    .LoserCompaniesFlag.CompanyFlag.ContainsKey(symbol))
                {
                    condition = MarketWatchFilterCalculatedValue.Positive;
                }

                return condition;
            }

            // Evaluation runs only when the update carries at least one formula variable; a
            // formula with no variables, or one that failed to parse, therefore always yields
            // Unchanged.
            if (indicatorConditionEvaluator.CheckFormulaVariables().Any(key => updateInfo.ContainsKey(key)))
            {
                // Every variable is refreshed from fullData, not just the updated ones, so the
                // formula sees the symbol's current values.
                foreach (var curVariable in indicatorConditionEvaluator.CheckFormulaVariables())
                {
                    // check value
                    string tmpValue;
                    if (fullData.ContainsKey(curVariable))
                    {
                        tmpValue = fullData[curVariable].OriginalValue;
                    }
                    else
                    {
                        tmpValue = null;
                    }
                    // A missing or empty value leaves the evaluator holding whatever number it
                    // received for that variable on an earlier call.
                    if (!string.IsNullOrEmpty(tmpValue))
                    {
                        // The evaluator receives the FieldInfo's DoubleValue; OriginalValue is
                        // used only to test for emptiness.
                        indicatorConditionEvaluator.UpdateValue(curVariable, fullData[curVariable]);
                    }
                }
                // Evaluate formula only if all variables have valid values
                if (indicatorConditionEvaluator.CheckVariablesValidity())
                {
                    // calc
                    condition = indicatorConditionEvaluator.CalculateFormula()
                        ? MarketWatchFilterCalculatedValue.Positive
                        : MarketWatchFilterCalculatedValue.Negative;
                }
            }
            return condition;
        }

        /// <summary>
        /// Unchanged is 0 so that it differs from both decided outcomes.
        /// </summary>
        public enum MarketWatchFilterCalculatedValue
        {
            Unchanged = 0,
            Positive = 1,
            Negative = -1
        }
    }
}

namespace TickerChartLive.Services.Filter
{
    /// <summary>
    /// Evaluates a filter's math condition formula (an NCalc expression such as
    /// "if(Last > 10, true, false)") for one symbol: the formula's variables are column keys, each
    /// given the symbol's latest value of that column. A formula that does not parse has no
    /// variables and is never evaluated.
    /// </summary>
    public class ConditionalFunctionEvaluator
    {
        /// <summary>
        /// Null when the formula failed to parse; CheckVariablesValidity then returns false.
        /// </summary>
        private readonly NCalc.Expression expression;
        private readonly HashSet<string> variables = new HashSet<string>();
        /// <summary>
        /// Persists across calls, so a variable keeps its last number until UpdateValue overwrites
        /// it.
        /// </summary>
        private readonly Dictionary<string, double> values = new Dictionary<string, double>();

        public ConditionalFunctionEvaluator(string formula)
        {
            try
            {
                NCalc.Domain.LogicalExpression parsedFormula = NCalc.Expression.Compile(formula ?? string.Empty, true);
                parsedFormula.Accept(new VariablesCollector(variables));
                expression = new NCalc.Expression(parsedFormula);
            }
            catch (Exception)
            {
                // The collector may have added names before the failure, so the set is emptied to
                // keep "no variables" true for a formula that does not parse.
                variables.Clear();
                expression = null;
            }
        }

        /// <summary>
        /// The column keys the formula reads.
        /// </summary>
        public HashSet<string> CheckFormulaVariables()
        {
            return variables;
        }

        public void UpdateValue(string variable, FieldInfo value)
        {
            // A NaN is stored as given and only rejected later, by CheckVariablesValidity.
            values[variable] = value.DoubleValue;
        }

        /// <summary>
        /// True when the formula parsed and every variable has a number.
        /// </summary>
        public bool CheckVariablesValidity()
        {
            // For variables {Last, Volume} with values {Last: 12}, this returns false because
            // Volume is missing; adding Volume = NaN still gives false.
            return expression != null && variables.All(variable => values.ContainsKey(variable) && !double.IsNaN(values[variable]));
        }

        /// <summary>
        /// The formula's result for the values given. The filter dialog joins its conditions with
        /// '&amp;' and '|', which NCalc evaluates bitwise to 1 or 0: a number counts as met when it is
        /// not 0; any other result (or an evaluation error) counts as false.
        /// </summary>
        public bool CalculateFormula()
        {
            try
            {
                foreach (string variable in variables)
                {
                    // CalculateFilter calls this only after CheckVariablesValidity, so every key
                    // is present; if one were absent, the lookup throws and the catch returns
                    // false.
                    expression.Parameters[variable] = values[variable];
                }
                object result = expression.Evaluate();
                // A bool is returned as is; 1 or 1.0 gives true, 0 gives false, and a result that
                // cannot convert to double throws and ends as false.
                return result is bool ? (bool)result : Convert.ToDouble(result) != 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Collects the names of the identifiers of a parsed formula.
        /// </summary>
        private class VariablesCollector : NCalc.Domain.LogicalExpressionVisitor
        {
            /// <summary>
            /// This is the evaluator's own set, passed in, so collected names land directly in its
            /// variables.
            /// </summary>
            private readonly HashSet<string> names;

            public VariablesCollector(HashSet<string> names)
            {
                this.names = names;
            }

            /// <summary>
            /// The general overload has nothing to collect; each concrete node type dispatches to
            /// its own overload below.
            /// </summary>
            public override void Visit(NCalc.Domain.LogicalExpression expression)
            {
            }

            public override void Visit(NCalc.Domain.TernaryExpression expression)
            {
                expression.LeftExpression.Accept(this);
                expression.MiddleExpression.Accept(this);
                expression.RightExpression.Accept(this);
            }

            public override void Visit(NCalc.Domain.BinaryExpression expression)
            {
                expression.LeftExpression.Accept(this);
                expression.RightExpression.Accept(this);
            }

            public override void Visit(NCalc.Domain.UnaryExpression expression)
            {
                expression.Expression.Accept(this);
            }

            public override void Visit(NCalc.Domain.ValueExpression expression)
            {
            }

            /// <summary>
            /// Only the arguments are walked and the function's own name is not collected, so
            /// if(Last &gt; 10, true, false) yields just Last.
            /// </summary>
            public override void Visit(NCalc.Domain.Function function)
            {
                foreach (NCalc.Domain.LogicalExpression argument in function.Expressions)
                {
                    argument.Accept(this);
                }
            }

            public override void Visit(NCalc.Domain.Identifier identifier)
            {
                // The HashSet removes duplicates, so "Last > 10 & Last < 20" records Last once.
                names.Add(identifier.Name);
            }
        }
    }
}
