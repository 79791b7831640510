/*
 * Splits one statement of a formula script into an optional variable name and its value, then
 * classifies it. The constructor does all the parsing once. The properties then read the stored
 * name and value: a line with no name counts as the plotted output, and a value naming PARAM
 * counts as a parameter.
 */
using System;
using System.Text.RegularExpressions;

namespace TickerChartLive.Services.CustomIndicatorStrategy
{
	public class ZenraNixParsedLine
    {
        private string _orginalLine;
        public enum LineTypes
        {
            PARAMETER,
            EQUATION
        }
        private bool _hasVariableName;
        public bool HasVariableName
        {
            get { return _hasVariableName; }
            set { _hasVariableName = value; }
        }

        private string _variableName;
        public string VariableName
        {
            get { return _variableName; }
            set { _variableName = value; }
        }
        private string _variableValue;
        public string VariableValue
        {
            get { return _variableValue; }
            set { _variableValue = value; }
        }
        
        public LineTypes VariableType
        {
            get
            {
                // Any value containing the whole word "PARAM" is a parameter; longer identifiers
                // that contain that text are not matched.
                if (Regex.IsMatch(VariableValue, @"\bPARAM\b", RegexOptions.IgnoreCase))
                {
                    return LineTypes.PARAMETER;
                }

                return LineTypes.EQUATION;
            }
            
        }

        /// <summary>
        /// Any statement without a name is the formula's output, and outside testing the converter
        /// requires exactly one such line.
        /// </summary>
        public bool IsPlottedSeries
        {
            get
            {
                return !HasVariableName;
            }
        }

        public ZenraNixParsedLine(string originalLine)
        {
            _orginalLine = originalLine;
            // The separator is space-colon, so "A := CLOSE + 1" yields "A" and "= CLOSE + 1",
            // while "A:=CLOSE" has no separator and is treated as an unnamed plotted line.
            string[] splittedCode = _orginalLine.Split(new string[] { " :" }, StringSplitOptions.None);
            if (splittedCode.Length == 1)
            {
                HasVariableName = false;
                VariableValue   = splittedCode[0].Trim();
            }
            else if (splittedCode.Length == 2)
            {
                HasVariableName = true;
                VariableName    = splittedCode[0].Trim() ;
                // Removes the '=' left over from ":=", so the example value becomes "CLOSE + 1".
                VariableValue   = splittedCode[1].Trim().TrimStart('=').Trim();
            }
            else if (splittedCode.Length > 2)
            {
                throw new Exception(string.Format("Line '{0}' can not be handled", _orginalLine));
            }
        }
    }
}
