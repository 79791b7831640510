/*
 * Evaluates a boolean NCalc formula against variable values that arrive one field at a time. The
 * constructor splits the formula on single spaces. Every token that is not in
 * MarketWatchFilterService.LogicalOperators and is not numeric becomes a named Variable.
 * UpdateValue stores a converted field value into a known variable, and CalculateFormula copies
 * every variable into the expression's parameters before evaluating. HasInitialized reports
 * whether every variable has been assigned at least once, and once that is true it keeps reporting
 * true.
 */
using System;
using System.Collections.Generic;
using Common;
using NCalc;
using TickerChartLive.Services.DataStreaming;

namespace  TickerChartLive.Services.Filter
{
    class ByFormula
    {
        class Variable
        {
            /// <summary>
            /// Becomes true only through the CurrentValue setter, so the empty string the
            /// constructor puts in place does not count as initialised.
            /// </summary>
            private bool _intialized;
            public bool Intialized
            {
                get { return _intialized; }
                set { _intialized = value; }
            }


            private object _currentValue;

            public object CurrentValue
            {
                get { return _currentValue; }
                set 
                { 
                    _currentValue = value; 
                    _intialized = true;
                }
            }

            public Variable()
            {
                // An unassigned variable therefore holds "", which is not "N/A", so
                // CalculateFormula passes it to the expression rather than rejecting it.
                _currentValue = "";
            }
        }
       
        private Dictionary<string, Variable> _variables;

        private HashSet<string> _variablesNames;

        public HashSet<string> VariablesNames
        {
            get { return _variablesNames; }
            private set { _variablesNames = value; }
        }

        private Expression e;

        private bool _hasInitialized;

        public ByFormula(string formula)
        {
            _variables = new Dictionary<string, Variable>();
            VariablesNames = new HashSet<string>();
 
            // Tokens must be separated by single spaces, and punctuation stays attached. For
            // example, "(Price > 5)" yields the tokens "(Price", ">" and "5)", so "(Price" and
            // "5)" both become variables unless LogicalOperators lists them.
            string[] fomralComponnets = formula.Split(' ');
            for (int i = 0; i < fomralComponnets.Length; i++)
            {
                string fomralComponnet = fomralComponnets[i];

                // The ContainsKey check keeps a name that appears twice in the formula from being
                // added a second time.
                if ((Array.IndexOf(MarketWatchFilterService.LogicalOperators, fomralComponnet) == -1)
                    && (!fomralComponnet.IsNumeric()) && !_variables.ContainsKey(fomralComponnet))
                {
                    _variables.Add(fomralComponnet, new Variable());
                    VariablesNames.Add(fomralComponnet);
                }
            }

            // With IgnoreCase, the expression matches function names without regard to letter
            // case.
            e = new Expression(formula, EvaluateOptions.IgnoreCase);
            _hasInitialized = false;
        }

        public void UpdateValue(string variableName, FieldInfo field)
        {
            bool newFieldValue ;

            if (_variables.ContainsKey(variableName))
            {
                // Conversion order: a numeric Double field is stored as a double. Otherwise text
                // that parses as a boolean is stored as a bool, and anything else stays the raw
                // string. Names that are not formula variables are ignored.
                if (field.OriginalValue.IsNumeric()  && field.Type == FieldType.Double)
                {
                    _variables[variableName].CurrentValue = field.DoubleValue;                    
                }
                else if (ConversionUtils.TryParseBoolean(field.OriginalValue, out newFieldValue))
                {
                    _variables[variableName].CurrentValue = newFieldValue;
                }
                else
                {
                    _variables[variableName].CurrentValue = field.OriginalValue;
                }
            }
        }

        public bool CalculateFormula()
        {
            // A variable holding exactly "N/A" or "n/a" makes the whole formula false without
            // evaluating; other casings are passed through.
            foreach (string key in _variables.Keys)
            {
                if (object.Equals(_variables[key].CurrentValue, "N/A"))
                {
                    return false;
                }
                if (object.Equals(_variables[key].CurrentValue, "n/a"))
                {
                    return false;
                }

                e.Parameters[key] = _variables[key].CurrentValue;
            }
            bool result = false;
            try
            {
                // A failed evaluation, or a result that cannot be cast to bool, is swallowed, and
                // the method then returns false.
                result = (bool)e.Evaluate();
            }
            catch { }
            return result;
        }

        public bool HasInitialized
        {
            get
            {
                // A true result is cached in _hasInitialized and never reset, so later checks skip
                // the loop over the variables.
                bool hasInitialized = false;
                if (_hasInitialized)
                {
                    hasInitialized = true;
                }
                else
                {
                    hasInitialized = HasInitializedOnce();
                    _hasInitialized = hasInitialized;
                }

                return hasInitialized;
            }
        }

        private bool HasInitializedOnce()
        {
            bool result = true;

            foreach (string key in _variables.Keys)
            {
                if (!_variables[key].Intialized)
                {
                    result = false;
                    break;
                }
            }

            return result;
        }
    }
}
