/*
 * Parses a formula script through a SyntaxManager and generates C# source for a class deriving
 * from ZenraNixFormulaBase from the parse result, the formula's parameters and per-equation
 * styling. ReadMetaCode must run before ToCode, Parameters, AllZenraNixEquations or Functions give
 * current data, because all four read the SyntaxManager's latest result. Styling lives in a
 * dictionary keyed by equation ID that the indexer fills lazily. CacheCurrentStyling takes a deep
 * snapshot that ResetStylingToCache can restore or RemoveCache can drop. The copy constructors and
 * Clone deep-clone the styling, snapshot it and reparse the script.
 */
using TickerChartLib;
using Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TickerChartInd.FormulaCreator
{
    /// <summary>
    /// Holds one user formula: its source text, the parse result kept by the syntax manager, and
    /// per-equation styling keyed by equation ID. ToCode turns all of this into the source of a
    /// class deriving from ZenraNixFormulaBase.
    /// </summary>
    public class ZenraNixFormula : ICloneable
    {
        /// <summary>
        /// Each instance owns its own SyntaxManager; copies get a fresh one and reparse MetaCode
        /// rather than sharing the source's parse result.
        /// </summary>
        private SyntaxManager _SyntaxManager = new SyntaxManager();
        /// <summary>
        /// Styling per equation, keyed by ZenraNixEquation.ID; an entry appears when EquationInfo
        /// first sees an ID, so the keys grow as equations are read, styled or emitted.
        /// </summary>
        private Dictionary<string, EquationPropertiesHolder> _ZenraNixEquationsProperties = new Dictionary<string, EquationPropertiesHolder>();
        /// <summary>
        /// Deep-copied snapshot of the styling dictionary, or null when no snapshot is held.
        /// </summary>
        private Dictionary<string, EquationPropertiesHolder> _CachedZenraNixEquationsProperties = null;

        public MetaParamsCollection Parameters { get { return _SyntaxManager.Parameters; } }
        public ZenraNixEquationCollection AllZenraNixEquations { get { return _SyntaxManager.Result.Equations; } }
        public string[] Functions
        {
            get
            {
                // Function names come from walking the parse tree of the last ReadMetaCode call.
                return SyntaxTreeAnalyzier.GetFunctions(_SyntaxManager.Result.TreeRoot);
            }
        }
        public string Name
        {
            get;
            set;
        }
        public string Description
        {
            get;
            set;
        }
        public string ClassName
        {
            get;
            set;
        }
        public string MetaCode
        {
            get;
            set;
        }
        public string LegendName
        {
            get;
            set;
        }
        public bool IsOnMainArea
        {
            get;
            set;
        }
        public bool HasErrors
        {
            get;
            set;
        }
        public string ServerId
        {
            get;
            set;
        }
        public bool GUIAdded
        {
            get;
            set;
        }
        public bool ReadOnly
        {
            get;
            set;
        }
        public bool IsSecure
        {
            get;
            set;
        }
        public ZenraNixFormula(string name, string description, string classname)
        {
            Name = name;
            Description = description;
            ClassName = classname;
            HasErrors = false;
        }
        /// <summary>
        /// Copies the descriptive fields and deep-clones each styling holder, so edits to the copy
        /// leave the source untouched. It then snapshots that styling and reparses MetaCode to
        /// rebuild the parse result and HasErrors.
        /// </summary>
        public ZenraNixFormula(ZenraNixFormula formula)
        {
            Name = formula.Name;
            Description = formula.Description;
            ClassName = formula.ClassName;
            MetaCode = formula.MetaCode;
            GUIAdded = formula.GUIAdded;
            IsSecure = formula.IsSecure;
            LegendName = formula.LegendName;
            IsOnMainArea = formula.IsOnMainArea;
            ServerId = formula.ServerId;

            foreach (string equationId in formula._ZenraNixEquationsProperties.Keys)
                _ZenraNixEquationsProperties.Add(equationId, (EquationPropertiesHolder)formula._ZenraNixEquationsProperties[equationId].Clone());
            // The snapshot is taken before reparsing, so ResetStylingToCache on the copy returns
            // to exactly the styling cloned from the source.
            CacheCurrentStyling();
            ReadMetaCode(MetaCode);
        }
        /// <summary>
        /// Runs the same deep copy as the single-argument constructor; Name and ClassName are
        /// replaced only after it has already parsed MetaCode.
        /// </summary>
        public ZenraNixFormula(ZenraNixFormula formula, string name, string className)
            : this(formula)
        {
            Name = name;
            ClassName = className;
        }
        /// <summary>
        /// Parses the script, mirrors the result's error flag into HasErrors and stores the text;
        /// the text is stored even when parsing reports errors.
        /// </summary>
        public ParserResult ReadMetaCode(string metaCode)
        {
            _SyntaxManager.ParseZenraNixCode(metaCode);
            HasErrors = _SyntaxManager.Result.HasErrors;
            MetaCode = metaCode;
            return _SyntaxManager.Result;
        }
        /// <summary>
        /// Returns a C# expression that recreates the color in generated code. A named color
        /// becomes, for example, Color.Red; otherwise Color.Name, which for an unnamed color holds
        /// its ARGB value in hex, is prefixed with # and passed to ColorTranslator.FromHtml.
        /// </summary>
        private string GenerateColorAssignement(Color clr)
        {
            if (clr.IsNamedColor)
                return string.Format("Color.{0}", clr.Name);
            return string.Format("ColorTranslator.FromHtml(\"#{0}\")", clr.Name);

        }
        /// <summary>
        /// Builds the class source in three parts: a public field per parsed parameter, a
        /// constructor that registers the parameters and sets the legend and main-area flag, and a
        /// Run override that evaluates each equation in order and collects the printed ones into a
        /// FormulaPackage. AddParam calls are buffered in paramsInitializationCode while the fields
        /// are written, because the constructor must follow the fields in the output.
        /// </summary>
        public string ToCode()
        {
            StringBuilder finalCode = new StringBuilder();
            StringBuilder paramsInitializationCode = new StringBuilder();
            finalCode.Append(string.Format("public class {0} : ZenraNixFormulaBase /* {1} */ {2}", ClassName, Name, Environment.NewLine));
            finalCode.Append(string.Format("{{ {0}", Environment.NewLine));
            foreach (FormulaParam paramInfo in _SyntaxManager.Result.Parameters)
            {
                // Any parameter type other than the three cases below keeps the double type.
                string type = "double";
                switch (paramInfo.ParamType)
                {
                    case FormulaParamType.String:
                        type = "string";
                        break;
                    case FormulaParamType.Numeric:
                        type = "double";
                        break;
                    case FormulaParamType.FormulaData:
                        type = "FormulaData";
                        break;
                }
                // The field uses the upper-cased name while AddParam gets the name as written, and
                // the default value is inserted verbatim as the field initializer, so it must
                // already be valid C# for the chosen type.
                finalCode.Append(string.Format("public {1} {0} = {2};{3}", paramInfo.Name.ToUpper(), type, paramInfo.DefaultValue, Environment.NewLine));
                // The description's surrounding quotes are trimmed because the value is placed
                // inside a quoted string literal; default, min and max are likewise emitted as
                // strings here.
                paramsInitializationCode.Append(string.Format("AddParam(\"{0}\",\"{1}\",\"{2}\",\"{3}\",\"{4}\",FormulaParamType.{5});{6}",
                        paramInfo.Name,
                        paramInfo.DefaultValue,
                        paramInfo.MinValue,
                        paramInfo.MaxValue,
                        paramInfo.Description.Trim('"'),
                        paramInfo.ParamType.ToString(),
                        Environment.NewLine));
            }
            finalCode.Append(string.Format("public {0}() : base(){1}", ClassName, Environment.NewLine));
            finalCode.Append(string.Format("{{ {0}", Environment.NewLine));
            finalCode.Append(paramsInitializationCode);
            finalCode.Append(string.Format("this.LegendName = \"{0}\";{1}", LegendName, Environment.NewLine));
            // Lower-cased so a bool text such as True becomes the C# keyword true in the generated
            // code.
            finalCode.Append(string.Format("this.CreateOnMainArea = {0};{1}", ConversionUtils.ToString(IsOnMainArea).ToLower(), Environment.NewLine));
            finalCode.Append(string.Format("}} {0}", Environment.NewLine));
            finalCode.Append(string.Format("public override FormulaPackage Run(IDataProvider DP){1}", ClassName, Environment.NewLine));
            finalCode.Append(string.Format("{{ {0}", Environment.NewLine));
            finalCode.Append(string.Format("this.DataProvider = DP;{0}", Environment.NewLine));
            // These locals open every generated Run body; _____helperVar carries each printed
            // output into the package and is reset to null after each add.
            finalCode.Append(string.Format("int __iterations__ = CLOSE.Length;{0}", Environment.NewLine));
            finalCode.Append(string.Format("FormulaData _____helperVar = null;{0}", Environment.NewLine));
            finalCode.Append(string.Format("FormulaPackage ___PACK___ = new FormulaPackage();{0}", Environment.NewLine));
            // Tracks declared variable names ignoring case, so of rsi and RSI the second reuses
            // the first variable through GetListVersionValue instead of declaring another.
            CaseInsensitiveList createdFormulasList = new CaseInsensitiveList();
            // Counts printed outputs per lower-cased name so repeated outputs get distinct default
            // names.
            Dictionary<string, int> addedNamesCount = new Dictionary<string, int>();
            // Set once any equation is printed; without one, a constant zero output is added after
            // the loop so the package is never empty.
            bool foundOutput = false;
            foreach (ZenraNixEquation zenraNixEquation in _SyntaxManager.Result.Equations)
            {
                // Repeat assignment: the variable already exists, so only an assignment is
                // emitted. A loop-wrapped equation first gets a fresh FormulaData of CLOSE.Length,
                // then its C# code is appended as is.
                if (createdFormulasList.Contains(zenraNixEquation.VarName, StringComparison.OrdinalIgnoreCase))
                {
                    if (zenraNixEquation.WrappedWithLoop)
                    {
                        finalCode.Append(string.Format("{0} = new FormulaData(CLOSE.Length);{1}", createdFormulasList.GetListVersionValue(zenraNixEquation.VarName), Environment.NewLine));
                        finalCode.Append(zenraNixEquation.CSharpCode);
                    }
                    else
                        finalCode.Append(string.Format("{0} = {1};{2}", createdFormulasList.GetListVersionValue(zenraNixEquation.VarName), zenraNixEquation.CSharpCode, Environment.NewLine));
                }
                else
                {
                    // First use of a name. Arithmetic equations are declared directly and void
                    // equations emit only their statement. All others first record their name in
                    // CurrentFormulaLine and then declare the variable, pre-sized with
                    // CLOSE.Length when the code is loop-wrapped.
                    createdFormulasList.Add(zenraNixEquation.VarName);
                    finalCode.Append(Environment.NewLine);
                    if (zenraNixEquation.IsArithamticFormula)
                        finalCode.Append(string.Format("object {0} = {1};{2}", zenraNixEquation.VarName, zenraNixEquation.CSharpCode, Environment.NewLine));
                    else if (zenraNixEquation.IsVoidFormula)
                        finalCode.Append(string.Format("{0};{1}", zenraNixEquation.CSharpCode, Environment.NewLine));
                    else
                    {
                        finalCode.Append(string.Format("CurrentFormulaLine = \"{0}\";{1}", zenraNixEquation.VarName, Environment.NewLine));
                        if (zenraNixEquation.WrappedWithLoop)
                        {
                            finalCode.Append(string.Format("object {0} = new FormulaData(CLOSE.Length);{1}", zenraNixEquation.VarName, Environment.NewLine));
                            finalCode.Append(zenraNixEquation.CSharpCode);
                        }
                        else
                            finalCode.Append(string.Format("object {0} = {1};{2}", zenraNixEquation.VarName, zenraNixEquation.CSharpCode, Environment.NewLine));
                    }
                }
                // A printed equation is converted to FormulaData, styled, named and added to the
                // package, with its styling statements inside their own braces in the generated
                // code.
                if (zenraNixEquation.IsPrinted)
                {
                    foundOutput = true;
                    finalCode.Append(Environment.NewLine);
                    int count = 0;
                    string lowerVarName = zenraNixEquation.VarName.ToLower();
                    // Example: the first printed rsi keeps count 0 and the name rsi, a second
                    // printed Rsi gets count 1 and rsi[1], a third gets rsi[2].
                    if (addedNamesCount.ContainsKey(lowerVarName))
                    {
                        count = addedNamesCount[lowerVarName] + 1;
                        addedNamesCount[lowerVarName] = count;
                    }
                    else
                        addedNamesCount.Add(lowerVarName, count);
                    finalCode.Append(string.Format("{{ {0}", Environment.NewLine));
                    // The variable itself is replaced by AsData's result, a FormulaData as the
                    // assignment to _____helperVar below requires, so the "as FormulaData" casts
                    // in the styling code see that object.
                    finalCode.Append(string.Format("{0} = AsData({0});{1}", createdFormulasList.GetListVersionValue(zenraNixEquation.VarName), Environment.NewLine));
                    AddFormulaSettings(zenraNixEquation, string.Format("({0} as FormulaData)", createdFormulasList.GetListVersionValue(zenraNixEquation.VarName)), zenraNixEquation.VarName, ref finalCode);
                    finalCode.Append(string.Format("_____helperVar = AsData({0});{1}", createdFormulasList.GetListVersionValue(zenraNixEquation.VarName), Environment.NewLine));
                    if (count > 0)
                        lowerVarName = lowerVarName + "[" + count + "]";
                    // The counted name is applied only when the output still has no name at this
                    // point.
                    finalCode.Append(string.Format("if(string.IsNullOrEmpty(_____helperVar.Name)) _____helperVar.Name = \"{0}\";{1}", lowerVarName, Environment.NewLine));
                    finalCode.Append(string.Format("}} {0}", Environment.NewLine));
                    finalCode.Append(string.Format("___PACK___.Add(_____helperVar);{0}", Environment.NewLine));
                    finalCode.Append(string.Format("_____helperVar = null;{0}", Environment.NewLine));
                    finalCode.Append(Environment.NewLine);
                }
            }
            if (!foundOutput)
                finalCode.Append(string.Format("___PACK___.Add(AsData(0));{0}", Environment.NewLine));
            finalCode.Append(Environment.NewLine);
            finalCode.Append(string.Format("UpdateTracker(___PACK___);{0}", Environment.NewLine));
            finalCode.Append(string.Format("return ___PACK___;{0}", Environment.NewLine));
            finalCode.Append(string.Format("}} {0}", Environment.NewLine));
            finalCode.Append(string.Format("}} {0}", Environment.NewLine));
            return finalCode.ToString();
        }
        /// <summary>
        /// Emits the styling statements for one printed equation; varNameAsData is the cast
        /// expression they apply to and varName becomes the output's Name. Styling is read through
        /// the indexer, which supplies a default holder for an unseen ID, so every printed equation
        /// gets settings even if it was never styled.
        /// </summary>
        private void AddFormulaSettings(ZenraNixEquation formula, string varNameAsData, string varName, ref StringBuilder code)
        {
            code.Append(string.Format("{0}.FormulaDownColor = {1};{2}", varNameAsData, GenerateColorAssignement(this[formula].FormulaDownColor), Environment.NewLine));            
            code.Append(string.Format("{0}.FormulaUpColor = {1};{2}", varNameAsData, GenerateColorAssignement(this[formula].FormulaUpColor), Environment.NewLine));                        
            code.Append(string.Format("{0}.LineWidth = {1};{2}", varNameAsData, this[formula].LineWidth, Environment.NewLine));            
            code.Append(string.Format("{0}.DashStyle = DashStyle.{1};{2}", varNameAsData, this[formula].DashStyle.ToString(), Environment.NewLine));            
            code.Append(string.Format("{0}.Name = \"{1}\";{2}", varNameAsData, varName, Environment.NewLine));

            List<CustomIndicatorFormatInfo> conditions = this[formula].ConditionFormats;
            // Each condition format becomes one AddCustomIndicatorConditionFormat call: enum
            // values are emitted as integers, the two condition values and the text are quoted,
            // and colors become expressions from GenerateColorAssignement.
            for (int i = 0; i < conditions.Count; i++)
            {
                CustomIndicatorFormatInfo cdn = conditions[i];
                code.Append(string.Format("AddCustomIndicatorConditionFormat({0},{1},\"{2}\",\"{3}\",{4},{5},{6},\"{7}\",{8},{9});{10}",
                                           varNameAsData,
                                           (int)cdn.ConditionType,
                                           cdn.ConditionValue1,
                                           cdn.ConditionValue2,
                                           (int)cdn.FormatApplyWay,
                                           GenerateColorAssignement(cdn.FormatBackColor),
                                           GenerateColorAssignement(cdn.FormatForeColor),
                                           cdn.FormatText,
                                           cdn.FormatImageIndex,
                                           (int)cdn.FormatResultPosition,
                                           Environment.NewLine));
            }

            code.Append(string.Format("{0}.RenderType = FormulaRenderType.{1};{2}", varNameAsData, this[formula].RenderType.ToString(), Environment.NewLine));
            code.Append(string.Format("{0}.Dot = FormulaDot.{1};{2}", varNameAsData, this[formula].Dot.ToString(), Environment.NewLine));
            // A one-element result is marked constant. Any other length has its gaps filled
            // through FILLNAN against CLOSE and is marked as an array.
            code.Append(string.Format("if({0}.Length == 1) {0}.FormulaType = FormulaType.Const;{1}", varNameAsData, Environment.NewLine));
            code.Append(string.Format("else {{ {0}", Environment.NewLine));
            code.Append(string.Format("FILLNAN({0}, this.CLOSE);{1}", varNameAsData, Environment.NewLine));
            code.Append(string.Format("{0}.FormulaType = FormulaType.Array;{1}", varNameAsData, Environment.NewLine));
            code.Append(string.Format("}} {0}", Environment.NewLine));
        }
        /// <summary>
        /// Two formulas are equal when Name, MetaCode and ClassName match ordinally, and styling is
        /// left to AreStyleEquals. A string is compared with ClassName, so formula.Equals("X") is
        /// true when ClassName is X.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ZenraNixFormula)
            {
                ZenraNixFormula msf = obj as ZenraNixFormula;
                return string.Equals(msf.Name, Name) && string.Equals(msf.MetaCode, MetaCode) && string.Equals(msf.ClassName, ClassName);
            }

            if (obj is string)
                return object.Equals(obj, ClassName);
            return base.Equals(obj);
        }
        /// <summary>
        /// Combines the same three strings that Equals compares, with seed 17 and factor 31.
        /// EqualityComparer's default gives 0 for a null string, and overflow wraps in the default
        /// unchecked context.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 17;
            hash = hash * 31 + EqualityComparer<string>.Default.GetHashCode(Name);
            hash = hash * 31 + EqualityComparer<string>.Default.GetHashCode(MetaCode);
            hash = hash * 31 + EqualityComparer<string>.Default.GetHashCode(ClassName);
            return hash;
        }
        /// <summary>
        /// Builds the copy through the basic constructor, then repeats the copy constructor's
        /// steps: deep-clone the styling, snapshot it and reparse MetaCode, which also sets
        /// HasErrors.
        /// </summary>
        public object Clone()
        {
            ZenraNixFormula clone = new ZenraNixFormula(Name, Description, ClassName);
            clone.MetaCode = MetaCode;
            clone.GUIAdded = GUIAdded;
            clone.IsSecure = IsSecure;
            clone.LegendName = LegendName;
            clone.IsOnMainArea = IsOnMainArea;
            clone.ServerId = ServerId;
            foreach (string equationId in _ZenraNixEquationsProperties.Keys)
                clone._ZenraNixEquationsProperties.Add(equationId, (EquationPropertiesHolder)_ZenraNixEquationsProperties[equationId].Clone());
            clone.CacheCurrentStyling();
            clone.MetaCode = MetaCode;
            clone.ReadMetaCode(MetaCode);
            return clone;
        }
        /// <summary>
        /// Returns the styling for an equation, creating and storing a default holder on the first
        /// request for its ID. An equation with a null or empty ID gets a new, unstored holder each
        /// time, so changes made to it are lost.
        /// </summary>
        public EquationPropertiesHolder EquationInfo(ZenraNixEquation curZenraNixEquation)
        {
            if (string.IsNullOrEmpty(curZenraNixEquation.ID))
                return new EquationPropertiesHolder();
            if (!_ZenraNixEquationsProperties.ContainsKey(curZenraNixEquation.ID))
                _ZenraNixEquationsProperties.Add(curZenraNixEquation.ID, new EquationPropertiesHolder());
            return _ZenraNixEquationsProperties[curZenraNixEquation.ID];
        }
        /// <summary>
        /// Copies the given values field by field into the stored holder, keeping the instance the
        /// dictionary already holds. It does nothing for an empty ID or an ID with no stored entry.
        /// ConditionFormats is assigned by reference, so that list is then shared with the given
        /// properties object.
        /// </summary>
        public void SetEquationProperties(ZenraNixEquation curZenraNixEquation, EquationPropertiesHolder properties)
        {
            if (string.IsNullOrEmpty(curZenraNixEquation.ID))
                return;
            if (!_ZenraNixEquationsProperties.ContainsKey(curZenraNixEquation.ID))
                return;
            EquationPropertiesHolder equation = this[curZenraNixEquation];
            equation.FormulaUpColor = properties.FormulaUpColor;
            equation.FormulaDownColor = properties.FormulaDownColor;
            equation.DashStyle = properties.DashStyle;
            equation.FormulaType = properties.FormulaType;
            equation.RenderType = properties.RenderType;
            equation.LineWidth = properties.LineWidth;
            equation.Dot = properties.Dot;
            equation.ConditionFormats = properties.ConditionFormats;
        }
        /// <summary>
        /// The setter goes through SetEquationProperties, so it only updates an ID that an earlier
        /// read has already registered.
        /// </summary>
        public EquationPropertiesHolder this[ZenraNixEquation zenraNixEquation]
        {
            get { return EquationInfo(zenraNixEquation); }
            set { SetEquationProperties(zenraNixEquation, value); }
        }

        /// <summary>
        /// Indexes the equations of the latest parse, in the order ToCode emits them.
        /// </summary>
        public ZenraNixEquation this[int index]
        {
            get { return AllZenraNixEquations[index]; }
        }
        /// <summary>
        /// Replaces any earlier snapshot with a deep copy of every current holder.
        /// </summary>
        public void CacheCurrentStyling()
        {
            _CachedZenraNixEquationsProperties = new Dictionary<string, EquationPropertiesHolder>();
            foreach (KeyValuePair<string, EquationPropertiesHolder> pair in _ZenraNixEquationsProperties)
                _CachedZenraNixEquationsProperties.Add(pair.Key, pair.Value.Clone() as EquationPropertiesHolder);
        }
        /// <summary>
        /// Swaps the snapshot in as the live styling and clears it, so a second call does nothing
        /// until CacheCurrentStyling runs again; without a snapshot the current styling stays.
        /// </summary>
        public void ResetStylingToCache()
        {
            if (_CachedZenraNixEquationsProperties == null)
                return;
            _ZenraNixEquationsProperties = _CachedZenraNixEquationsProperties;
            _CachedZenraNixEquationsProperties = null;
        }
        /// <summary>
        /// Keeps the current styling and discards the snapshot, so a later ResetStylingToCache does
        /// nothing.
        /// </summary>
        public void RemoveCache()
        {
            _CachedZenraNixEquationsProperties = null;
        }
        /// <summary>
        /// Because the counts match and every key here must exist in the other formula, the key
        /// sets are equal; each pair of holders is then compared with
        /// EquationPropertiesHolder.Equals.
        /// </summary>
        public bool AreStyleEquals(ZenraNixFormula formula)
        {
            if (_ZenraNixEquationsProperties.Count != formula._ZenraNixEquationsProperties.Count)
                return false;
            foreach (KeyValuePair<string, EquationPropertiesHolder> pair in _ZenraNixEquationsProperties)
            {
                if (!formula._ZenraNixEquationsProperties.ContainsKey(pair.Key))
                    return false;
                EquationPropertiesHolder otherEquation = formula._ZenraNixEquationsProperties[pair.Key];
                if (!pair.Value.Equals(otherEquation))
                    return false;
            }
            return true;
        }
    }
}
