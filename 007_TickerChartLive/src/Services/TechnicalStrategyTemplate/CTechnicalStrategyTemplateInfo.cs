using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Drawing;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using Common.ServerLogger;

namespace TickerChartLive.Services.TechnicalStrategyTemplate
{
    public class cls_TechnicalStrategyTemplateInfo
    {
        private string msID;
        private string msName;
        private string msEquation;
        private List<cls_TechnicalStrategyTemplatesVariablesInfo> mlstParameters;
        private string msDescription;
        private Bitmap mbmpSampleImage;
        private string msCategory;
        private Regex mreRegEx;

        public string ID
        {
            set { msID = value; }
            get { return msID; }
        }

        public string Name
        {
            set { msName = value; }
            get { return msName; }
        }

        public string Equation
        {
            set
            {
                msEquation = value;
                List<cls_TechnicalStrategyTemplatesVariablesInfo> lstVariables = ExctractEquationVariables(msEquation);
                // This reads Name as it is now, so Name must be assigned before Equation for name
                // placeholders to be picked up. A null Name throws inside
                // ExtractTemplateNameVariables, and that throw is caught there.
                List<cls_TechnicalStrategyTemplatesVariablesInfo> lstTemplateNameVariables = this.ExtractTemplateNameVariables(this.Name);
                if (lstVariables == null)
                {
                    Parameters = null;
                    return;
                }

                Parameters = new List<cls_TechnicalStrategyTemplatesVariablesInfo>();
                // Equation variables are added first, so on a duplicate name the entry taken from
                // the formula wins over the one taken from the template name.
                AddVariablesToTemplateInfo(lstVariables);
                // When name extraction fails it returns null. The foreach then throws,
                // AddVariablesToTemplateInfo logs the error, and the equation variables stay in
                // place.
                this.AddVariablesToTemplateInfo(lstTemplateNameVariables);
            }
            get { return msEquation; }
        }

        public List<cls_TechnicalStrategyTemplatesVariablesInfo> Parameters
        {
            set { mlstParameters = value; }
            get { return mlstParameters; }
        }

        public string Description
        {
            set { msDescription = value; }
            get { return msDescription; }
        }

        public Bitmap SampleImage
        {
            set { mbmpSampleImage = value; }
            get { return mbmpSampleImage; }

        }

        public string Category
        {
            set { msCategory = value; }
            get { return msCategory; }
        }

        public cls_TechnicalStrategyTemplateInfo()
        {
            // The regex matches a brace pair holding only word characters and spaces. It may be
            // empty, so "{}" matches and yields an empty name.
            mreRegEx = new Regex(@"\{([\w ]*)\}");
            Parameters = new List<cls_TechnicalStrategyTemplatesVariablesInfo>();
        }

        public cls_TechnicalStrategyTemplateInfo(string id, string name, string equation,
            List<cls_TechnicalStrategyTemplatesVariablesInfo> parameters,
            string description, Bitmap sampleImage, string category)
        {
            mreRegEx = new Regex(@"\{([\w ]*)\}");
            this.ID = id;
            this.Name = name;
            // The backing field is set directly, so no extraction runs here. The supplied
            // parameters are kept exactly as given.
            this.msEquation = equation;
            this.Parameters = parameters;
            this.Description = description;
            this.SampleImage = sampleImage;
            this.Category = category;
        }

        private List<cls_TechnicalStrategyTemplatesVariablesInfo> ExctractEquationVariables(string equation)
        {
            try
            {
                if (string.IsNullOrEmpty(equation))
                    return new List<cls_TechnicalStrategyTemplatesVariablesInfo>();
                else if (equation.Contains("()") || equation.Contains("[]"))
                {
                    // Returning null makes the Equation setter set Parameters to null rather than
                    // to an empty list. An empty "()" or "[]" anywhere in the formula therefore
                    // clears every parameter.
                    return null;
                }
                string strEquation = equation;
                strEquation = strEquation.Replace("\"", "“");
                // A single quote grows to three characters here, so match positions in strEquation
                // drift from the same positions in equation whenever the formula has a quote, so the
                // matches below are read from strEquation, not from equation.
                strEquation = strEquation.Replace("'", "‘" + "'" + "’"); ;
                // Each bracketed or parenthesised group becomes the single character "1". This
                // keeps their contents out of the variable scan and stops a name or a brace inside
                // them from reading as a placeholder.
                strEquation = Regex.Replace(strEquation, @"\[([\w ]*?)\]", "1", RegexOptions.IgnoreCase);
                strEquation = Regex.Replace(strEquation, @"\(([\w ]*?)\)", "1", RegexOptions.IgnoreCase);
                List<string> lstVars = FormulaUtilities.ExtractVariables(strEquation);
                List<cls_TechnicalStrategyTemplatesVariablesInfo> lstVariables = new List<cls_TechnicalStrategyTemplatesVariablesInfo>();
                foreach (string strCurrentMatch in lstVars)
                {
                    // A match made only of underscores makes the whole extraction fail with null,
                    // not just skip that match.
                    if (string.IsNullOrEmpty(strCurrentMatch.Replace("_", string.Empty)))
                        return null;
                    foreach (System.Text.RegularExpressions.Match match in Regex.Matches(strEquation, strCurrentMatch))
                    {
                        // The substring is taken from the matched text in strEquation itself, so
                        // the replacements above cannot shift it.
                        string strSubStr = match.Value;
                        string[] strArr = strSubStr.Split(new char[] { '_' });
                        IndicatorSeries objIndicatorSeries = AvailableTechnicalIndicators.Instance.GetSeriesInfo(strArr[0]);
                        // A series whose parent indicator is named "TickerChart" takes the
                        // plain-placeholder branch below instead of the parameter mapping.
                        if (objIndicatorSeries != null && 
                            !string.Equals(objIndicatorSeries.ParentIndicator.Name, "TickerChart", StringComparison.InvariantCultureIgnoreCase))
                        {
                            int j = 0;
                            for (int i = 0; i < objIndicatorSeries.ParentIndicator.Parameters.Count; i++)
                            {
                                if (!string.Equals(objIndicatorSeries.ParentIndicator.Parameters[i].Name, "Source", StringComparison.OrdinalIgnoreCase))
                                {
                                    // Source parameters take no position in the
                                    // underscore-separated name, so j only advances for the other
                                    // parameters. For example, with parameters Source, Period,
                                    // Shift, "MA_{P}_2" maps {P} to Period and 2 to Shift. Too few
                                    // segments throw here, and the catch below turns that into a
                                    // null result.
                                    if (!Common.ConversionUtils.IsNumeric(strArr[j + 1]) && mreRegEx.IsMatch(strArr[j + 1]))
                                    {
                                        cls_TechnicalStrategyTemplatesVariablesInfo objVariableInfo = new cls_TechnicalStrategyTemplatesVariablesInfo();
                                        // The braces are stripped off, so "{P}" is stored as "P".
                                        // This assumes the segment is exactly one placeholder. A
                                        // segment with other text around the braces would lose
                                        // characters from that text instead.
                                        objVariableInfo.Name = strArr[j + 1].Substring(1, strArr[j + 1].Length - 2);
                                        objVariableInfo.IsBoundedToIndicatorValidValues = false;
                                        objVariableInfo.SourceIndicator_ParameterName = string.Join(";", objIndicatorSeries.ParentIndicator.Name,
                                            objIndicatorSeries.Name,
                                            objIndicatorSeries.ParentIndicator.Parameters[i].Name);
                                        lstVariables.Add(objVariableInfo);
                                    }
                                    j++;
                                }
                            }
                        }
                        else if (mreRegEx.IsMatch(strSubStr))
                        {
                            cls_TechnicalStrategyTemplatesVariablesInfo objVariableInfo = new cls_TechnicalStrategyTemplatesVariablesInfo();
                            if (strSubStr.StartsWith("{Symbol_", StringComparison.CurrentCultureIgnoreCase))
                            {
                                string[] strArray = strSubStr.Split(new char[] { '_' });
                                // "{Symbol_x}" splits into "{Symbol" and "x}". Trimming the
                                // opening brace from the first part gives the name "Symbol".
                                objVariableInfo.Name = strArray[0].Substring(1, strArray[0].Length - 1);
                                objVariableInfo.IsBoundedToIndicatorValidValues = true;
                                objVariableInfo.SourceIndicator_ParameterName = string.Join(";", "TickerChart", "Symbol", "Field_Symbol", "Exchange_Symbol");
                            }
                            else
                            {
                                string strVariableName = strSubStr.Substring(1, strSubStr.Length - 2);
                                // Purely numeric placeholders such as "{14}" are treated as
                                // literal values, not variables.
                                if (Common.ConversionUtils.IsNumeric(strVariableName))
                                    continue;
                                objVariableInfo.Name = strVariableName;
                                objVariableInfo.IsBoundedToIndicatorValidValues = false;
                            }
                            lstVariables.Add(objVariableInfo);
                        }
                    }
                }

                return lstVariables;

            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
            return null;
        }

        private List<cls_TechnicalStrategyTemplatesVariablesInfo> ExtractTemplateNameVariables(string templateName)
        {
            try
            {
                List<cls_TechnicalStrategyTemplatesVariablesInfo> lstVariables = new List<cls_TechnicalStrategyTemplatesVariablesInfo>();
                // A name without both brace characters cannot hold a placeholder, so the regex
                // pass is skipped.
                if (!templateName.Contains('{') || !templateName.Contains('}'))
                    return lstVariables;
                foreach (System.Text.RegularExpressions.Match match in mreRegEx.Matches(templateName))
                {
                    string strCurrentMatch = match.Groups[0].Value;
                    strCurrentMatch = strCurrentMatch.Substring(1, strCurrentMatch.Length - 2);
                    if (!Common.ConversionUtils.IsNumeric(strCurrentMatch))
                    {
                        cls_TechnicalStrategyTemplatesVariablesInfo objVariableInfo = new cls_TechnicalStrategyTemplatesVariablesInfo();
                        objVariableInfo.Name = strCurrentMatch;
                        objVariableInfo.IsBoundedToIndicatorValidValues = false;
                        lstVariables.Add(objVariableInfo);
                    }
                }

                return lstVariables;
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
            return null;
        }

        /// <summary>
        /// Appends only variables whose name is not already in Parameters, which gives first-wins
        /// de-duplication. Parameters must not be null when this is called.
        /// </summary>
        private void AddVariablesToTemplateInfo(List<cls_TechnicalStrategyTemplatesVariablesInfo> lstToAddFrom)
        {
            try
            {
                foreach (cls_TechnicalStrategyTemplatesVariablesInfo objVariable in lstToAddFrom)
                {
                    // A result of -1 from GetVariableIndexByName is treated as "name not present".
                    if (TechnicalStrategyTemplateService.Manager.GetVariableIndexByName(objVariable.Name, this.Parameters) == -1)
                    {
                        this.Parameters.Add(objVariable);
                    }
                }
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
        }

        /// <summary>
        /// Fields within a parameter are joined with ';' and parameters with ':'. For example, two
        /// parameters give "A;d;False;src;1:B;;True;;". The fields are not escaped, so a ';' or ':'
        /// inside a value makes the text ambiguous. If Parameters is null, the result is an empty
        /// string.
        /// </summary>
        public override string ToString()
        {
            try
            {
                List<string> lstTemplateParameters = new List<string>();
                foreach (cls_TechnicalStrategyTemplatesVariablesInfo currentParameter in this.Parameters)
                {
                    lstTemplateParameters.Add(
                        currentParameter.Name +
                        ";" + currentParameter.Description +
                        ";" + currentParameter.IsBoundedToIndicatorValidValues.ToString() +
                        ";" + currentParameter.SourceIndicator_ParameterName +
                        ";" + currentParameter.DefaultValue);
                }
                // An empty Parameters list produces an empty string, the same as the failure path.
                return string.Join(":", lstTemplateParameters.ToArray());
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
            return string.Empty;
        }

        /// <summary>
        /// Parameters are deep-copied one by one. The Bitmap is shared with the original object,
        /// not copied.
        /// </summary>
        public cls_TechnicalStrategyTemplateInfo Clone()
        {
            List<cls_TechnicalStrategyTemplatesVariablesInfo> parameters = null;
            if (this.Parameters != null)
            {
                parameters = new List<cls_TechnicalStrategyTemplatesVariablesInfo>();
                foreach (cls_TechnicalStrategyTemplatesVariablesInfo parameter in this.Parameters)
                {
                    parameters.Add(parameter.Clone());
                }
            }
            // The Equation getter only returns the field, and the constructor bypasses the setter,
            // so the cloned parameters are not recomputed.
            return new cls_TechnicalStrategyTemplateInfo(this.ID, this.Name, this.Equation, parameters, this.Description, this.SampleImage, this.Category);
        }
    }

    /// <summary>
    /// A single placeholder variable. SourceIndicator_ParameterName holds ';'-joined parts naming
    /// the indicator, series and parameter it is linked to.
    /// </summary>
    public class cls_TechnicalStrategyTemplatesVariablesInfo
    {
        private string msName;
        private string msDescription;
        private bool mblnIsBoundedToIndicatorValidValues;
        private string msSourceIndicator_ParameterName;
        private string msDefaultValue;

        public string Name
        {
            set { msName = value; }
            get { return msName; }
        }
        public string Description
        {
            set { msDescription = value; }
            get { return msDescription; }
        }

        public bool IsBoundedToIndicatorValidValues
        {
            set { mblnIsBoundedToIndicatorValidValues = value; }
            get { return mblnIsBoundedToIndicatorValidValues; }
        }

        public string SourceIndicator_ParameterName
        {
            set { msSourceIndicator_ParameterName = value; }
            get { return msSourceIndicator_ParameterName; }
        }

        public string DefaultValue
        {
            set { msDefaultValue = value; }
            get { return msDefaultValue; }
        }

        public cls_TechnicalStrategyTemplatesVariablesInfo() { }
        public cls_TechnicalStrategyTemplatesVariablesInfo(string name, string description, bool isBoundedToIndicatorValidValues,
            string sourceIndicator_ParameterName, string defaultValue)
        {
            Name = name;
            Description = description;
            IsBoundedToIndicatorValidValues = isBoundedToIndicatorValidValues;
            SourceIndicator_ParameterName = sourceIndicator_ParameterName;
            DefaultValue = defaultValue;
        }

        public cls_TechnicalStrategyTemplatesVariablesInfo Clone()
        {
            return new cls_TechnicalStrategyTemplatesVariablesInfo(this.Name, this.Description, this.IsBoundedToIndicatorValidValues, this.SourceIndicator_ParameterName, this.DefaultValue);
        }
    }
}
