/*
 * Keeps the app's indicator formulas in three collections and turns them into compiled code. The
 * predefined set comes from a shared resource, the custom set comes from a plain workspace file,
 * and the secured set comes from an encrypted workspace file. Load fills the custom and secured
 * sets; RefreshAssemblies then generates C# from both, compiles it in memory and publishes the
 * result on TickerChartLib.DynamicFormula. Save persists only the custom set. The class also
 * answers name-uniqueness queries for NameValidatorService, looks formulas up by name, class name
 * or server id, imports and exports single formulas, and tells registered subscribers about
 * indicator-builder events.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Text;
using System.IO;
using System.Windows.Forms;
using Common;
using TickerChartInd.FormulaCreator;
using TickerChartLib;
using Microsoft.CSharp;
using System.Reflection;
using Common.ServerLogger;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.IndicatorBuilder;
using System.Text.RegularExpressions;
using TickerChartLive.Services.CustomIndicatorStrategy;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Services.WorkSpace;
using TickerChartLive.Services.NameValidator;

namespace TickerChartLive.Services.IndicatorBuilder
{
    /// <summary>
    /// Registers itself with NameValidatorService on creation; InsureUniqueName later asks that
    /// service about names, passing this instance.
    /// </summary>
    public class ZenraNixFormulasOperation : INameValidator
    {
        #region Public Properties
        /// <summary>
        /// Set to 9 in the constructor and passed to every FromXml call in this class (predefined,
        /// custom, secured and imported), so all parsing uses the same limit.
        /// </summary>
        public int MaxAllowedConditionFormatsCountPerSeries { get; private set; }

        /// <summary>
        /// Created on first read of Instance; the private constructor therefore runs once, and that
        /// is when registration and predefined parsing happen.
        /// </summary>
        private static ZenraNixFormulasOperation _instance;
        public static ZenraNixFormulasOperation Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ZenraNixFormulasOperation();
                }
                return _instance;
            }
        }
        /// <summary>
        /// Reset to false at the start of Load; only LoadSecured sets it back to true, after it
        /// parses a non-empty secured payload.
        /// </summary>
        public bool IsSecured { get; set; }
        /// <summary>
        /// Parsed once from a shared resource in the constructor; unlike the other two sets, it is
        /// not compiled, searched or saved by this class.
        /// </summary>
        public ZenraNixFormulaCollection PredefinedFormulas { get; private set; }
        /// <summary>
        /// The user's own formulas: read by Load, written by Save, and changed in memory by
        /// AddUpdateFormula.
        /// </summary>
        public ZenraNixFormulaCollection Formulas { get; private set; }
        /// <summary>
        /// Filled only from the encrypted workspace file; it is compiled and searched alongside
        /// Formulas but never written back here.
        /// </summary>
        public ZenraNixFormulaCollection SecuredFormulas { get; private set; }
        #endregion
 
        #region Constructor
        private ZenraNixFormulasOperation()
        {
            //register teh zenranix indicator formouls service to be with Unique Name Globally
            NameValidatorService.Instance.RegisterServiceWithUniqueNameGlobally(this);
            //set teh default number of condition formats per series
            MaxAllowedConditionFormatsCountPerSeries = 9;
            //initialize the firs
            Formulas = new ZenraNixFormulaCollection();
            SecuredFormulas = new ZenraNixFormulaCollection();
            PredefinedFormulas = new ZenraNixFormulaCollection();
            // Needs MaxAllowedConditionFormatsCountPerSeries, which must already be assigned
            // above.
            PredefinedFormulas.FromXml(SharedResources.GlobaleResources.PredefinedFormulas, MaxAllowedConditionFormatsCountPerSeries);
        }
        #endregion


        #region Load
        /// <summary>
        /// Rebuilds both user collections from the current workspace folder. Any exception is
        /// logged and swallowed. If the custom load throws, LoadSecured is skipped, SecuredFormulas
        /// keeps its earlier contents and IsSecured stays false.
        /// </summary>
        public void Load()
        {
            try
            {
                // Cleared first, so a missing, empty or rejected secured file leaves it false.
                IsSecured = false;
                var wsFld = WorkSpaceUtils.GetCurrentWorkSpaceFolderPath();
                string strCustomIndicatorsPath = wsFld + Path.DirectorySeparatorChar + FilesPaths.PATH_DEFAULT_CUSTOMINDICATORS;
                string strSecuredIndicatorsPath = wsFld + Path.DirectorySeparatorChar + FilesPaths.PATH_DEFAULT_SECUREDINDICATORS;
                Load(strCustomIndicatorsPath);
                LoadSecured(strSecuredIndicatorsPath);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Clears before the existence check, so with no file the collection ends empty rather than
        /// keeping the previous workspace's formulas.
        /// </summary>
        private void Load(string filePath)
        {
            //initialize teh collection of formulas
            Formulas.Clear();
            //ensure that the file exists
            if (File.Exists(filePath))
            {
                //retrieve the string xml formulas from the file
                string strXml = File.ReadAllText(filePath);
                //convert teh xmli into custom inducator formulas
                Formulas.FromXml(strXml, MaxAllowedConditionFormatsCountPerSeries);
            }
        }

        /// <summary>
        /// After decryption, the expected layout is a key-code line, then a settings-MD5 line, then
        /// XML starting at the first '&lt;'. Any early return leaves SecuredFormulas empty and
        /// IsSecured false.
        /// </summary>
        private void LoadSecured(string filePath)
        {
            SecuredFormulas.Clear();
            if (File.Exists(filePath))
            {
                string strXml = File.ReadAllText(filePath);
                // An empty file counts as having no secured formulas.
                if (string.IsNullOrEmpty(strXml)) return;
                strXml = CryptographyUtils.Decrypt(strXml);
                // Splits only on Environment.NewLine, so both header values must sit on their own
                // lines with that exact line ending.
                var arr = strXml.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                // Fewer than two parts means the header is missing, so nothing is loaded.
                if (arr.Length < 2) return;
                // The header is checked only when this flag is on; otherwise the Substring below
                // just drops the header lines.
                if (GlobalFlags.SecureMW())
                {
                    // The line is lowercased before the lowercased prefix is removed, so the
                    // prefix match ignores case and the key code passed on is lowercase; e.g.
                    // "LocalFileKeyCode:AbC" becomes "abc".
                    string localFileKeyCode = arr[0].Trim().ToLower().Replace("LocalFileKeyCode:".ToLower(), "");
                    // A second Trim removes a space left after the colon, e.g.
                    // "LocalFileSettingsMd5: F00" becomes "f00".
                    string localFileSettingsMd5 = arr[1].Trim().ToLower().Replace("LocalFileSettingsMd5:".ToLower(), "").Trim().ToLower();
                    if (!WorkSpaceService.Manager.IsValidFileAuthentication(localFileKeyCode, localFileSettingsMd5))
                    {
                        return;
                    }
                }

                // Cuts at the first '<', which skips the header lines; this relies on neither
                // header value containing '<'.
                strXml = strXml.Substring(strXml.IndexOf("<"));
                if (!string.IsNullOrEmpty(strXml))
                {
                    SecuredFormulas.FromXml(strXml, MaxAllowedConditionFormatsCountPerSeries);
                    IsSecured = true;
                }
            }
        }

        /// <summary>
        /// Compiles one formula on its own in a fresh helper, without the secured formulas, and
        /// leaves DynamicFormula untouched. errorMessage is null on success, since ErrorMessage is
        /// only assigned on failure.
        /// </summary>
        public static bool TestFormula(ZenraNixFormula formula, out string errorMessage)
        {
            var indOp = new AssembliesHelperClass();
            indOp.Formulas.Add(formula);
            bool ok = indOp.CreateAssemblies();
            errorMessage = indOp.ErrorMessage;
            return ok;
        }

        /// <summary>
        /// Builds a single C# source from the formulas, compiles it in memory, and maps compiler
        /// error lines back to the formula that produced them.
        /// </summary>
        private class AssembliesHelperClass
        {
            /// <summary>
            /// RefreshAssemblies replaces both collections with the live instances; TestFormula
            /// adds to the empty one made by the constructor.
            /// </summary>
            public ZenraNixFormulaCollection Formulas { get; set; }
            public ZenraNixFormulaCollection SecuredFormulas { get; set; }
            public bool CreateOk { get; set; }
            public Assembly AssemblyResults { get; set; }
            public string ErrorMessage { get; set; }

            public AssembliesHelperClass()
            {
                Formulas = new ZenraNixFormulaCollection();
                SecuredFormulas = new ZenraNixFormulaCollection();
            }

            /// <summary>
            /// Returns CreateOk. On success AssemblyResults holds the compiled assembly; on failure
            /// ErrorMessage holds the per-formula report.
            /// </summary>
            public bool CreateAssemblies()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(string.Format("using System;{0}", Environment.NewLine));
                sb.Append(string.Format("using System.Text;{0}", Environment.NewLine));
                sb.Append(string.Format("using System.CodeDom.Compiler;{0}", Environment.NewLine));
                sb.Append(string.Format("using System.Windows.Forms;{0}", Environment.NewLine));
                sb.Append(string.Format("using System.Collections;{0}", Environment.NewLine));
                sb.Append(string.Format("using System.Drawing;{0}", Environment.NewLine));
                sb.Append(string.Format("using System.Drawing.Drawing2D;{0}", Environment.NewLine));
                sb.Append(string.Format("using System.Collections.Generic;{0}", Environment.NewLine));
                sb.Append(string.Format("using TickerChartLib;{0}", Environment.NewLine));
                sb.Append(string.Format("using TickerChartLib.DataProvider;{0}", Environment.NewLine));
                sb.Append(string.Format("using TickerChartInd;{0}", Environment.NewLine));

                // Keys are int arrays compared by reference, so the dictionary is only enumerated,
                // never looked up with a new array.
                Dictionary<int[], ZenraNixFormula> FormulaLinesStartingAndEndingPoints = new Dictionary<int[], ZenraNixFormula>();

                //=-=-=-=-=-=-=
                foreach (ZenraNixFormula formula in Formulas)
                {
                    int StartingLine = Regex.Matches(sb.ToString(), Environment.NewLine).Count;
                    sb.Append(formula.ToCode());
                    sb.Append(Environment.NewLine);
                    int EndingLine = Regex.Matches(sb.ToString(), Environment.NewLine).Count;
                    // Ranges are recorded only for Formulas; secured code gets no range, so an
                    // error on its lines matches nothing below and adds no text.
                    FormulaLinesStartingAndEndingPoints.Add(new int[] { StartingLine, EndingLine }, formula);
                }
                //=-=-=-=-=-=-=
                foreach (ZenraNixFormula formula in SecuredFormulas)
                {
                    sb.Append(formula.ToCode());
                    sb.Append(Environment.NewLine);
                }
                //=-=-=-=-=-=-=
                sb.Append(string.Format("{0}{0}", Environment.NewLine));
                //=-=-=-=-=-=-=
                string strCode = sb.ToString();
                // Empty destination means the assembly is generated in memory.
                var results = Compile(strCode, string.Empty, string.Empty);
                //if there is an compilations errors
                if (results.Errors.Count > 0)
                {
                    // Used as a set of formula names, so each formula reports only its first
                    // error; the values are always null.
                    Dictionary<string, string> ErrorsCollector = new Dictionary<string, string>();
                    //=-=-=-=-=-
                    StringBuilder sbErrors = new StringBuilder();
                    foreach (CompilerError error in results.Errors)
                    {
                        foreach (int[] Locator in FormulaLinesStartingAndEndingPoints.Keys)
                        {
                            int StartingLine = Locator[0];
                            int EndingLine = Locator[1];

                            // Matches lines StartingLine+1 through EndingLine; the break stops at
                            // the first formula whose range holds the error.
                            if (error.Line <= EndingLine && error.Line > StartingLine && !ErrorsCollector.ContainsKey(FormulaLinesStartingAndEndingPoints[Locator].Name))
                            {
                                sbErrors.AppendLine("-------------");
                                sbErrors.AppendLine("Formula: " + FormulaLinesStartingAndEndingPoints[Locator].Name);
                                sbErrors.AppendLine();
                                sbErrors.AppendLine("Line Msg: " + error.ErrorText);
                                sbErrors.AppendLine("Line Number: " + error.ErrorNumber);
                                sbErrors.AppendLine("Line: " + error.Line);
                                sbErrors.AppendLine();
                                sbErrors.AppendLine("The Formula Code:");
                                // Each formula's block embeds the whole generated source, not just
                                // that formula's lines.
                                sbErrors.AppendLine(strCode);
                                sbErrors.AppendLine("-------------");
                                ErrorsCollector.Add(FormulaLinesStartingAndEndingPoints[Locator].Name, null);
                                break;
                            }

                        }
                    }
                    ErrorMessage = sbErrors.ToString();
                    CreateOk = false;
                }
                else
                {
                    // Reading CompiledAssembly yields the assembly built in memory.
                    AssemblyResults = results.CompiledAssembly;
                    CreateOk = true;
                }

                return CreateOk;
            }

            /// <summary>
            /// Builds a library, not an executable, with no debug information and warning level 0.
            /// The output goes to DestFileName when one is given, and otherwise stays in memory.
            /// </summary>
            private static CompilerResults Compile(string Code, string DestFileName, string ReferenceRoot, bool writeCode = true)
            {
                Dictionary<string, string> advOptions = new Dictionary<string, string>();
                // Provider option selecting the compiler version to use.
                advOptions.Add("CompilerVersion", "v4.0");
                CSharpCodeProvider codeProvider = new CSharpCodeProvider(advOptions);
                CompilerParameters parameters = new CompilerParameters();

                //we want a Dll (or "Class Library" as it is called in .Net)
                parameters.GenerateExecutable = false;
                parameters.IncludeDebugInformation = false;
                parameters.WarningLevel = 0;

                //Setup the output assembly
                if (!string.IsNullOrEmpty(DestFileName))
                    parameters.OutputAssembly = DestFileName;
                else
                    parameters.GenerateInMemory = true;

                // The indicators (TickerChartInd) and the formula engine are built into the program itself.
                parameters.ReferencedAssemblies.Add(typeof(TickerChartInd.ZenraNixFormulaBase).Assembly.Location);
                // Framework assemblies needed by the System, Forms and Drawing using lines emitted
                // in CreateAssemblies.
                parameters.ReferencedAssemblies.Add("System.dll");
                parameters.ReferencedAssemblies.Add("System.Windows.Forms.dll");
                parameters.ReferencedAssemblies.Add("System.Drawing.dll");


                CompilerResults results = codeProvider.CompileAssemblyFromSource(parameters, Code);

                //if in IDE we need to pass the debugging
                if (GlobalFlags.inVisualStudio() && writeCode)
                {
                    StringBuilder sb = new StringBuilder();

                    sb.Append(Code);
                    sb.Append("/////////////////////////////////////");
                    sb.Append(Environment.NewLine);

                    foreach (CompilerError error in results.Errors)
                        sb.Append(string.Format("E> Line {0}: {1} {2}", error.Line, error.ErrorText, Environment.NewLine));

                    sb.Append(Environment.NewLine);
                    sb.Append(Environment.NewLine);
                    File.WriteAllText(FilesPaths.UserDeskTopPath + Path.DirectorySeparatorChar + "TheFormulaCodeGeneratedDebug.txt", sb.ToString());
                }


                return results;
            }
        }
        #endregion


        #region Compile
        /// <summary>
        /// Publishes the formula info list first (custom then secured), then compiles. On failure
        /// it logs locally and returns, so ZenraNixIndicators already holds the new list while
        /// FormulasAssembly keeps its previous value.
        /// </summary>
        public void RefreshAssemblies()
        {
            //refresh the formulaIncator ZenraNix Formulas
            TickerChartLib.DynamicFormula.ZenraNixIndicators = this.Formulas.ToInfoList();
            // Appends to the list just produced from Formulas.ToInfoList(), so the custom entries
            // come before the secured ones.
            TickerChartLib.DynamicFormula.ZenraNixIndicators.AddRange(this.SecuredFormulas.ToInfoList());

            //initialeit an assembly helper class to get the new refreshed assemblies
            var assmblyExecuter = new AssembliesHelperClass();
            // Hands over the live collections themselves, so the helper compiles the current
            // in-memory state.
            assmblyExecuter.Formulas = this.Formulas;
            assmblyExecuter.SecuredFormulas = this.SecuredFormulas;
            if (!assmblyExecuter.CreateAssemblies())
            {
                ServerLogger.Instance.LogInfoLocally(assmblyExecuter.ErrorMessage);
                return;
            }

            //Assign the newly created assembly
            TickerChartLib.DynamicFormula.FormulasAssembly = assmblyExecuter.AssemblyResults;

        }

        /// <summary>
        /// A non-null className skips formulas with that class name, so a formula being renamed is
        /// not counted against itself. Names are compared ignoring case; e.g. "rsi2" counts as used
        /// when "RSI2" exists in either collection.
        /// </summary>
        public bool IsNameIsUsed(string className, string name)
        {
            // A null className means every formula is compared.
            bool ignoreClassName = className != null;

            foreach (ZenraNixFormula item in Formulas)
            {
                if ((ignoreClassName && item.ClassName == className))
                    continue;

                if (String.Equals(item.Name, name, StringComparison.OrdinalIgnoreCase))
                    return true;


            }

            foreach (ZenraNixFormula item in SecuredFormulas)
            {
                if ((ignoreClassName && item.ClassName.Equals(className)))
                    continue;

                if (String.Equals(item.Name, name, StringComparison.OrdinalIgnoreCase))
                    return true;


            }
            return false;
        }

        /// <summary>
        /// The flag chooses between the two translated texts.
        /// </summary>
        public string GetNameIsUsedErrorMessage(bool includeWhereItIsUsedIn)
        {
            if (includeWhereItIsUsedIn)
                return TcTextTranslation.ArabizingFormText("Indicator Names already Used in \\b/n: ", 78);
            else
                return TcTextTranslation.ArabizingFormText("Indicator Names already Used: ", 4);
        }
        #endregion


        #region Miscellaneous
        /// <summary>
        /// Searches only the secured set, ignoring case.
        /// </summary>
        public bool IsSecuredFormula(string formulaName)
        {
            foreach (ZenraNixFormula item in SecuredFormulas)
            {
                if (String.Equals(item.Name, formulaName, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Exact, case-sensitive match on the custom set only; -1 when absent.
        /// </summary>
        private int GetFormulaIndex(string className)
        {
            for (int i = 0; i < Formulas.Count; i++)
            {
                if (Formulas[i].ClassName == className)
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// Same rules as GetFormulaIndex: custom set only, case-sensitive, first match, otherwise
        /// null.
        /// </summary>
        public ZenraNixFormula GetFormula(string className)
        {
            foreach (ZenraNixFormula item in Formulas)
            {
                if (item.ClassName == className)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Replaces a formula with the same class name in place, keeping its position, or appends a
        /// new one. The change is only in memory until Save and RefreshAssemblies run.
        /// </summary>
        public void AddUpdateFormula(ZenraNixFormula newFormula)
        {
            var formulaIndex = GetFormulaIndex(newFormula.ClassName);
            if (formulaIndex > -1)
            {
                Formulas[formulaIndex] = newFormula;
            }
            else
            {
                Formulas.Add(newFormula);
            }


        }

        /// <summary>
        /// Writes only the custom set, to the same workspace path that Load reads.
        /// </summary>
        public void Save()
        {
            var wsFld = WorkSpaceUtils.GetCurrentWorkSpaceFolderPath();
            string strCustomIndicatorsPath = wsFld + Path.DirectorySeparatorChar + FilesPaths.PATH_DEFAULT_CUSTOMINDICATORS;
            string strXmlString = Formulas.ToXml(false);
            Save(strCustomIndicatorsPath, strXmlString);
        }

        /// <summary>
        /// Creates the folder if needed, then overwrites the file.
        /// </summary>
        public void Save(string filePath, string xmlString)
        {
            FileInfo file = new FileInfo(filePath);
            if (!Directory.Exists(file.DirectoryName))
                Directory.CreateDirectory(file.DirectoryName);

            File.WriteAllText(filePath, xmlString);
        }

        /// <summary>
        /// Gathers every formula on every area of every active chart whose control chain is fully
        /// set.
        /// </summary>
        public bool IsFormulaInUse(string formulaName)
        {
            List<FormulaBase> formulas = new List<FormulaBase>();
            //establish a reference to the chart screen active container object (with chart reference)
            foreach (ChartScreen frm in ChartScreen.ActiveInstances)
            {
                //establish a reference to the template active container object (with chart reference)
                if (frm != null && frm.tickerChartControl != null && frm.tickerChartControl.ChartWinControl1 != null && frm.tickerChartControl.ChartWinControl1.Chart != null && frm.tickerChartControl.ChartWinControl1.Chart.Areas != null)
                {
                    //itrate in to every area
                    foreach (FormulaArea area in frm.tickerChartControl.ChartWinControl1.Chart.Areas)
                    {
                        foreach (FormulaBase form in area.Formulas)
                        {
                            formulas.Add(form);
                        }
                    }
                }
            }

            foreach (FormulaBase item in formulas)
            {
                // Only the "Fd_ZenraNix: " prefix is matched here, ignoring case; the names that
                // PrepareTemplateName strips with other prefixes do not count as in use.
                if (string.Equals(item.CreateName, "Fd_ZenraNix: " + formulaName, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;

        }

        /// <summary>
        /// Same as RefreshAssemblies.
        /// </summary>
        public void RefreshTypes()
        {
            RefreshAssemblies();
        }



        /// <summary>
        /// Returns captions for formulas that have a ServerId but for which the strategy service
        /// returns no server info; custom formulas come first. Two formulas with the same caption
        /// both appear.
        /// </summary>
        public List<string> GetAllFormulasThatHaveOnlyLocalServerIdFriendlyCaptions()
        {
            List<string> result = new List<string>();
            foreach (ZenraNixFormula item in Formulas)
            {
                if (!string.IsNullOrEmpty(item.ServerId))
                {
                    var info = CustomIndicatorAsStrategyService.Instance.GetServerCustomIndicatorStrategyInfoByServerId(item.ServerId);
                    if (info == null)
                    {
                        result.Add(CustomIndicatorAsStrategyService.Instance.GetCustomIndicatorFriendlyCaption(item.Name));
                    }
                }
            }

            foreach (ZenraNixFormula item in SecuredFormulas)
            {
                if (!string.IsNullOrEmpty(item.ServerId))
                {
                    var info = CustomIndicatorAsStrategyService.Instance.GetServerCustomIndicatorStrategyInfoByServerId(item.ServerId);
                    if (info == null)
                    {
                        result.Add(CustomIndicatorAsStrategyService.Instance.GetCustomIndicatorFriendlyCaption(item.Name));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Applies the same ServerId and no-server-info filter, then matches the caption ignoring
        /// case. The first hit wins, with custom searched before secured.
        /// </summary>
        public ZenraNixFormula GetZenraNixFormulaUploadedByAnotherUserByCaption(string friendlyCaption)
        {
            foreach (ZenraNixFormula item in Formulas)
            {
                if (!string.IsNullOrEmpty(item.ServerId))
                {
                    var info = CustomIndicatorAsStrategyService.Instance.GetServerCustomIndicatorStrategyInfoByServerId(item.ServerId);
                    if (info == null)
                    {
                        if (CustomIndicatorAsStrategyService.Instance.GetCustomIndicatorFriendlyCaption(item.Name).Equals(friendlyCaption, StringComparison.InvariantCultureIgnoreCase))
                        {
                            return item;
                        }
                    }
                }
            }

            foreach (ZenraNixFormula item in SecuredFormulas)
            {
                if (!string.IsNullOrEmpty(item.ServerId))
                {
                    var info = CustomIndicatorAsStrategyService.Instance.GetServerCustomIndicatorStrategyInfoByServerId(item.ServerId);
                    if (info == null)
                    {
                        if (CustomIndicatorAsStrategyService.Instance.GetCustomIndicatorFriendlyCaption(item.Name).Equals(friendlyCaption, StringComparison.InvariantCultureIgnoreCase))
                        {
                            return item;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same filter as the caption lookup, but matches the ServerId itself, ignoring case.
        /// </summary>
        public ZenraNixFormula GetZenraNixFormulaUploadedByAnotherUserByServerId(string serverId)
        {
            foreach (ZenraNixFormula item in Formulas)
            {
                if (!string.IsNullOrEmpty(item.ServerId))
                {
                    var info = CustomIndicatorAsStrategyService.Instance.GetServerCustomIndicatorStrategyInfoByServerId(item.ServerId);
                    if (info == null)
                    {
                        if (item.ServerId.Equals(serverId, StringComparison.InvariantCultureIgnoreCase))
                        {
                            return item;
                        }
                    }
                }
            }

            foreach (ZenraNixFormula item in SecuredFormulas)
            {
                if (!string.IsNullOrEmpty(item.ServerId))
                {
                    var info = CustomIndicatorAsStrategyService.Instance.GetServerCustomIndicatorStrategyInfoByServerId(item.ServerId);
                    if (info == null)
                    {
                        if (item.ServerId.Equals(serverId, StringComparison.InvariantCultureIgnoreCase))
                        {
                            return item;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Unlike the method above, this does not ask the service for server info; it returns any
        /// formula with a matching ServerId.
        /// </summary>
        public ZenraNixFormula GetZenraNixFormulaByServerId(string serverId)
        {
            foreach (ZenraNixFormula item in Formulas)
            {
                if (!string.IsNullOrEmpty(item.ServerId))
                {
                    if (item.ServerId.Equals(serverId, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return item;
                    }
                }
            }

            foreach (ZenraNixFormula item in SecuredFormulas)
            {
                if (!string.IsNullOrEmpty(item.ServerId))
                {
                    if (item.ServerId.Equals(serverId, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Ignores case and searches the secured set too, unlike GetFormula and GetFormulaIndex.
        /// </summary>
        public ZenraNixFormula GetZenraNixFormulaByClassName(string className)
        {
            foreach (ZenraNixFormula item in Formulas)
            {
                if (!string.IsNullOrEmpty(item.ClassName))
                {
                    if (item.ClassName.Equals(className, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return item;
                    }
                }
            }

            foreach (ZenraNixFormula item in SecuredFormulas)
            {
                if (!string.IsNullOrEmpty(item.ClassName))
                {
                    if (item.ClassName.Equals(className, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Removes each known prefix wherever it appears; e.g. "Fd_ZenraNix_Plot: MyInd" becomes
        /// "MyInd". The plain prefix does not match the longer ones, because they continue with '_'
        /// rather than ':'.
        /// </summary>
        public string PrepareTemplateName(string templateSelectedName)
        {
            templateSelectedName = templateSelectedName.Replace("Fd_ZenraNix: ", "");
            templateSelectedName = templateSelectedName.Replace("Fd_ZenraNix_Plot: ", "");
            templateSelectedName = templateSelectedName.Replace("Fd_ZenraNix_Condition: ", "");
            templateSelectedName = templateSelectedName.Replace("Fd_ZenraNix_MouseEvent: ", "");
            templateSelectedName = templateSelectedName.Replace("Fd_ZenraNix_CustomPlot: ", "");
            return templateSelectedName;
        }
        #endregion


        #region Indicator Builder
        /// <summary>
        /// ShowDialog blocks, so subscribers hear "after" only once the dialog has closed.
        /// </summary>
        public void OpenIndicatorBuilder(IWin32Window owner, IndicatorBuilderDetails curBuilderDetails)
        {
            NotifySubscribers_BeforeIndicatorBuilderOpened();
            new IndicatorBuilderDialog(curBuilderDetails).ShowDialog(owner);
            NotifySubscribers_AfterIndicatorBuilderClosed();
        }

        /// <summary>
        /// Static, so it is shared by all callers; the Contains check keeps each subscriber in the
        /// list once.
        /// </summary>
        static List<ICustomIndicators> subscribers = new List<ICustomIndicators>();
        public void RegisterSubscriber(ICustomIndicators subscriber)
        {
            if (!subscribers.Contains(subscriber))
            {
                subscribers.Add(subscriber);
            }
        }

        public void RemoverSubscriber(ICustomIndicators subscriber)
        {
            if (subscribers.Contains(subscriber))
            {
                subscribers.Remove(subscriber);
            }
        }

        public void NotifySubscribers_BeforeIndicatorBuilderOpened()
        {
            // Subscribers are called in the order they registered; the other notify methods below
            // follow the same pattern.
            foreach (var item in subscribers)
            {
                item.BeforeIndicatorBuilderOpened();
            }
        }

        public void NotifySubscribers_AfterIndicatorBuilderClosed()
        {
            foreach (var item in subscribers)
            {
                item.AfterIndicatorBuilderClosed();
            }
        }

        public void NotifySubscribers_BeforeSavingCustomIndicatorChanges()
        {
            foreach (var item in subscribers)
            {
                item.BeforeSavingCustomIndicatorChanges();
            }
        }

        public void NotifySubscribers_AfterSavingCustomIndicatorChanges()
        {
            foreach (var item in subscribers)
            {
                item.AfterSavingCustomIndicatorChanges();
            }
        }

        public void NotifySubscribers_ResetCustomIndicatorSettings(string indicatorName)
        {
            foreach (var item in subscribers)
            {
                item.ResetCustomIndicatorSettings(indicatorName);
            }
        }


        /// <summary>
        /// Looks the formula up in both collections by class name, ignoring case. Cancelling the
        /// dialog returns without writing. The file holds a one-item collection serialized with
        /// ToXml(true), and any exception is logged.
        /// </summary>
        public void ExportCustomIndicator(IWin32Window parent, string formulaClassName)
        {
            string filePath = null;
            try
            {
                var zenraNix = GetZenraNixFormulaByClassName(formulaClassName);
                if (zenraNix == null) return;
                string initialDir = FilesPaths.UserDeskTopPath;
                string filter = string.Format("{0} File(s) (*.{0})|*.{0}", FilesPaths.LIVE_SINGLE_CUSTOM_INDICATOR_EXTENSION);
                if (!FileUtils.TrySaveFileUsingSaveFileDialog(parent, zenraNix.Name, initialDir, filter, out filePath))
                    return;

                ZenraNixFormulaCollection formulas = new ZenraNixFormulaCollection();
                formulas.Add(zenraNix);

                Save(filePath, formulas.ToXml(true));
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Returns null when the dialog is cancelled or the file yields no formula. The result is
        /// not added to Formulas and its name is not checked.
        /// </summary>
        public ZenraNixFormula ImportCustomIndicatorFromFile(IWin32Window parent)
        {
            string filePath = null;
            var title = TcTextTranslation.ArabizingFormText("Open Custom Indicator File", 113);
            string initialDir = FilesPaths.UserDeskTopPath;
            string filter = string.Format("{0} File(s) (*.{0})|*.{0}", FilesPaths.LIVE_SINGLE_CUSTOM_INDICATOR_EXTENSION);
            if (!FileUtils.TryOpenFileUsingOpenFileDialog(parent, title, initialDir, filter, out filePath)) return null;

            ZenraNixFormula zenraNix;
            if (!ImportCustomIndicator(filePath, out zenraNix))
                return null;

            return zenraNix;
        }

        /// <summary>
        /// Parses with the same condition-format limit as Load and returns only the first formula,
        /// so any further formulas in the file are ignored.
        /// </summary>
        public bool ImportCustomIndicator(string filePath, out ZenraNixFormula zenraNix)
        {
            zenraNix = null;
            if (!File.Exists(filePath)) return false;

            var xmlString = File.ReadAllText(filePath);
            ZenraNixFormulaCollection formulas = new ZenraNixFormulaCollection();
            formulas.FromXml(xmlString, MaxAllowedConditionFormatsCountPerSeries);

            if (formulas.Count < 1) return false;
            zenraNix = formulas[0];
            return true;
        }

        /// <summary>
        /// Appends " (n)", counting from 1, until the name validator reports the name as free; each
        /// try starts from originalName, so suffixes never nest. E.g. with "MyInd" and "MyInd (1)"
        /// taken, it returns "MyInd (2)".
        /// </summary>
        public string InsureUniqueName(string originalName, string zenraNixFormulaClassName = "-1")
        {
            int currentCount = 0;
            string newName = originalName;
            string errorMessageForNameIsAlreadyInUse;
            while (NameValidatorService.Instance.IsNameUsed(this, zenraNixFormulaClassName, newName, out errorMessageForNameIsAlreadyInUse))
            {
                newName = string.Format("{0} ({1})", originalName, ++currentCount);
            }

            return newName;
        }
        #endregion


    }
}
