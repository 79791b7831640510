/*
 * Turns a named statement whose value holds a param(...) call into an IndicatorParameter. The
 * constructor finds the first call that starts with param, reads its bounds and default, and names
 * the parameter after the statement's variable. ParamterFormula then gives the statement's value
 * with that call replaced by the parameter name.
 */
using Common;

using TickerChartLive.Services.TechnicalStrategy_CustomColumn;

using System;
using System.Collections.Generic;

namespace TickerChartLive.Services.CustomIndicatorStrategy
{
	public class ZenraNixParsedParameter
    {
        private ZenraNixParsedLine _statement;
        private IndicatorParameter  _parameter;
        public IndicatorParameter Parameter
        {
            get { return _parameter; }
        }

        public string ParamterFormula
        {
            get
            {
                string originalLine         = GetInputFormula();
                // For X : PARAM(1,1,30,10) the call is the whole value, so this returns X; for
                // PARAM(1,1,30,10)*2 it returns X*2.
                return _statement.VariableValue.Replace(originalLine, _parameter.Name);
            }
        }
        
        public ZenraNixParsedParameter(ZenraNixParsedLine zenraNixParsedLine)
        {
            _statement      = zenraNixParsedLine;
            BuildParameter();
        }
        private void      BuildParameter()
        {
            // param(1, 1, 30, 10)
            string originalCode         = GetInputFormula();
            // The arguments are the text between the call's first opening bracket and its last
            // closing bracket.
            int orginalBegin_index      = originalCode.IndexOf("(", System.StringComparison.InvariantCulture) + 1;
            int orginalLast_index       = originalCode.LastIndexOf(")", System.StringComparison.InvariantCulture);
            // Splits on commas; param(1, 1, 30, 10) yields four items.
            string[] functionParams  = StringSearchUtil.SplitParams(originalCode.Substring(orginalBegin_index, orginalLast_index - orginalBegin_index), ',',true);

            // Ignore the first param in position 0.

            string variableName      = _statement.VariableName.Trim();
            // Items 1 to 3 are min, max and default (1, 30 and 10 in the example); fewer than four
            // items throws an index error.
            string min               = functionParams[1].Trim();
            string max               = functionParams[2].Trim();
            string defaultVlue       = functionParams[3].Trim();

            _parameter = new IndicatorParameter();
            _parameter.Name            = variableName;
            // Every parameter is typed Decimal, and its bounds stay as the text found in the call.
            _parameter.DataType        = IndicatorParameter.ParameterType.Decimal;
            _parameter.MinValue        = min;
            _parameter.MaxValue        = max;
            _parameter.Value           = defaultVlue;
        }

        private string GetInputFormula()
        {
            string strExp = _statement.VariableValue;
            // Each start position is tried in turn, and the first function found that begins with
            // param, in any case, is returned; null means there is none.
            for (int i = 0; i < strExp.Length; i++)
            {
                KeyValuePair<int, int> nextFunctionIndex    = StringSearchUtil.GetNextFunctionIndex(strExp, i);
                string func             = StringSearchUtil.SubString(strExp, nextFunctionIndex.Key, nextFunctionIndex.Value);
                if (func.StartsWith("param", StringComparison.InvariantCultureIgnoreCase))
                {
                    return func;
                }
            }

            return null;
        }
    }
}
