using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using TickerChartLib.DataProvider;

namespace TickerChartLib
{
    /// <summary>
    /// An indicator. Its parameters are added with AddParam and land in the public field of the
    /// same name in upper case (the "Period" parameter sets PERIOD). Run computes its lines over
    /// a data provider with the functions below (moving averages, REF, HHV, LLV, SUM, CROSS,
    /// IF ...). Formula classes are registered by RegType and made from a name such as
    /// "MA(CLOSE,10)" by GetFormulaByName; FML runs one from inside another.
    /// </summary>
    public partial class FormulaBase
    {
        public const string INDICATOR_NAME_SEPARATOR = "!";

        private static readonly Dictionary<string, Type> formulaTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

        public IDataProvider DataProvider;
        public ParamCollection Params = new ParamCollection();
        public bool CreateOnMainArea;
        public int AxisYIndex;
        public string CurrentFormulaLine = "";
        public bool Testing;
        // Tells this formula from the others of the chart, also among formulas of one name.
        public string UniqueID = Guid.NewGuid().ToString();

        public FormulaBase()
        {
        }

        #region Registry
        /// <summary>
        /// Registers a formula class under its class name.
        /// </summary>
        public static void RegType(Type t)
        {
            if (t.IsSubclassOf(typeof(FormulaBase)) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
                formulaTypes[t.Name] = t;
        }

        /// <summary>
        /// Makes a formula from "NAME", "NAME(p1,p2,...)" or "NS.NAME(...)"; the values in brackets
        /// set the parameters in order. Returns null for an unknown name.
        /// </summary>
        public static FormulaBase GetFormulaByName(string Name)
        {
            string formulaName, lineName, cycle;
            string[] args;
            // The chart toolbar's moving averages (ChartLiveScreen) name the simple (MA) or the
            // exponential (EMA) average of the close and its period: "SimpleMoving10", "ExponetialMoving20".
            Match preset = Regex.Match(Name, "^(Simple|Exponetial)Moving(\\d*)$");
            if (preset.Success)
                Name = (preset.Groups[1].Value == "Simple" ? "MA" : "EMA") + (preset.Groups[2].Length > 0 ? "(CLOSE," + preset.Groups[2].Value + ")" : "");
            ParseFormulaName(Name, out formulaName, out args, out lineName, out cycle);
            Type t;
            if (!formulaTypes.TryGetValue(formulaName, out t))
            {
                int dot = formulaName.LastIndexOf('.');
                if (dot < 0 || !formulaTypes.TryGetValue(formulaName.Substring(dot + 1), out t))
                    return null;
            }
            FormulaBase fb = (FormulaBase)Activator.CreateInstance(t);
            for (int i = 0; i < args.Length && i < fb.Params.Count; i++)
                fb.SetParam(fb.Params[i], args[i]);
            return fb;
        }

        /// <summary>
        /// Whether the named formula is drawn on the price area by default.
        /// </summary>
        public static bool IsMainTheDefaultArea(string Name)
        {
            FormulaBase fb = GetFormulaByName(Name);
            return fb != null && fb.CreateOnMainArea;
        }

        /// <summary>
        /// Splits "NAME[LINE](p1,p2)#CYCLE" (the line may also follow the brackets) into its parts.
        /// Commas inside nested brackets stay within one parameter.
        /// </summary>
        public static void ParseFormulaName(string s, out string Name, out string[] Args, out string LineName, out string Cycle)
        {
            s = s.Trim();
            Cycle = "";
            LineName = "";
            int hash = s.LastIndexOf('#');
            if (hash >= 0 && s.IndexOf(')', hash) < 0)
            {
                Cycle = s.Substring(hash + 1).Trim();
                s = s.Substring(0, hash).Trim();
            }
            List<string> args = new List<string>();
            StringBuilder name = new StringBuilder();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                if (c == '[')
                {
                    int end = s.IndexOf(']', i);
                    LineName = s.Substring(i + 1, end - i - 1).Trim();
                    i = end + 1;
                }
                else if (c == '(')
                {
                    int depth = 0;
                    StringBuilder arg = new StringBuilder();
                    for (i++; i < s.Length; i++)
                    {
                        c = s[i];
                        if (c == '(' || c == '[')
                            depth++;
                        else if ((c == ')' || c == ']') && depth > 0)
                            depth--;
                        else if (c == ')')
                            break;
                        else if (c == ',' && depth == 0)
                        {
                            args.Add(arg.ToString().Trim());
                            arg.Clear();
                            continue;
                        }
                        arg.Append(c);
                    }
                    if (arg.ToString().Trim().Length > 0 || args.Count > 0)
                        args.Add(arg.ToString().Trim());
                    i++;
                }
                else
                {
                    name.Append(c);
                    i++;
                }
            }
            Name = name.ToString().Trim();
            Args = args.ToArray();
        }
        #endregion

        #region Names
        public string TypeName
        {
            get { return GetType().Name; }
        }

        private string name;

        /// <summary>The formula's type name, unless a caller has given it another.</summary>
        public string Name
        {
            get { return name ?? TypeName; }
            set { name = value; }
        }

        public virtual string FormulaName
        {
            get { return Name; }
        }

        public string FullName
        {
            get { return GetType().Namespace + "/" + Name; }
        }

        public string ClassName
        {
            get { return GetType().FullName; }
        }

        public virtual string Description
        {
            get { return ""; }
        }

        public virtual string DisplayName
        {
            get { return Name; }
        }

        /// <summary>
        /// Whether CreateName lists parameters that still have their default values.
        /// </summary>
        public virtual bool IncludeParamsWithDefaults
        {
            get { return true; }
        }

        /// <summary>
        /// The parameter values joined by commas, as written in brackets after the name.
        /// </summary>
        public virtual string GetFormattedParameters()
        {
            StringBuilder sb = new StringBuilder();
            foreach (FormulaParam fp in Params)
            {
                if (sb.Length > 0)
                    sb.Append(',');
                sb.Append(fp.Value);
            }
            return sb.ToString();
        }

        /// <summary>
        /// The name that makes this formula again with its present parameters, e.g. "MA(CLOSE,10)".
        /// </summary>
        public string CreateName
        {
            get
            {
                bool allDefault = true;
                foreach (FormulaParam fp in Params)
                    allDefault &= fp.Value == fp.DefaultValue;
                if (Params.Count == 0 || (allDefault && !IncludeParamsWithDefaults))
                    return FormulaName;
                return FormulaName + "(" + GetFormattedParameters() + ")";
            }
        }

        /// <summary>
        /// The parameter values in brackets, "(CLOSE,10)", as written after the name ("" with no
        /// parameters).
        /// </summary>
        public string GetParamString()
        {
            return Params.Count == 0 ? "" : "(" + GetFormattedParameters() + ")";
        }

        public string DisplayNameWithParams
        {
            get { return Params.Count == 0 ? DisplayName : DisplayName + "(" + GetFormattedParameters() + ")"; }
        }

        private string legendName;

        /// <summary>
        /// The name shown in the chart's legend; CreateName unless one is set.
        /// </summary>
        public string LegendName
        {
            get { return string.IsNullOrEmpty(legendName) ? CreateName : legendName; }
            set { legendName = value; }
        }

        public override string ToString()
        {
            return CreateName;
        }
        #endregion

        #region Parameters
        public void AddParam(string ParamName, string DefaultValue, string MinValue, string MaxValue, string Description, FormulaParamType ParamType)
        {
            FormulaParam fp = new FormulaParam(ParamName, DefaultValue, MinValue, MaxValue, Description, ParamType);
            Params.Add(fp);
            SetParam(fp, DefaultValue);
        }

        public void AddParam(string ParamName, string DefaultValue, string MinValue, string MaxValue, string Description)
        {
            AddParam(ParamName, DefaultValue, MinValue, MaxValue, Description, FormulaParamType.Double);
        }

        public void AddParam(string ParamName, string DefaultValue, string MinValue, string MaxValue)
        {
            AddParam(ParamName, DefaultValue, MinValue, MaxValue, "", FormulaParamType.Double);
        }

        /// <summary>
        /// Sets a parameter's value and the field named after it (upper case): numbers for double
        /// and int fields, the text for string fields.
        /// </summary>
        public void SetParam(FormulaParam fp, string Value)
        {
            fp.Value = Value;
            FieldInfo fi = GetType().GetField(fp.Name.ToUpper(), BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (fi == null)
                return;
            if (fi.FieldType == typeof(string))
                fi.SetValue(this, Value);
            else if (fi.FieldType == typeof(double))
                fi.SetValue(this, ToDouble(Value));
            else if (fi.FieldType == typeof(int))
                fi.SetValue(this, (int)ToDouble(Value));
            else if (fi.FieldType == typeof(bool))
                fi.SetValue(this, Value == "1" || string.Equals(Value, "true", StringComparison.OrdinalIgnoreCase));
        }

        public void SetParam(string ParamName, string Value)
        {
            FormulaParam fp = FindParam(ParamName);
            if (fp != null)
                SetParam(fp, Value);
        }

        public string GetParam(string ParamName)
        {
            FormulaParam fp = FindParam(ParamName);
            return fp == null ? "" : fp.Value;
        }

        private FormulaParam FindParam(string ParamName)
        {
            foreach (FormulaParam fp in Params)
                if (string.Equals(fp.Name, ParamName, StringComparison.OrdinalIgnoreCase))
                    return fp;
            return null;
        }

        protected static double ToDouble(string s)
        {
            double d;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                return d;
            return double.NaN;
        }
        #endregion

        #region Run
        public virtual FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            return new FormulaPackage();
        }

        /// <summary>
        /// How many bars the lines are drawn shifted to the right (0: none).
        /// </summary>
        public virtual int GetHorizontalShift()
        {
            return 0;
        }

        public virtual bool IsHorizontalShiftParamChanged(string changedParamName)
        {
            return false;
        }

        public virtual void SetFormulaDataAttributes(FormulaData fd)
        {
        }
        #endregion
    }
}
