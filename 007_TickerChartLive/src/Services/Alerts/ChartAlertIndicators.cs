/*
 * Converts a chart's indicator and series descriptions into server-format indicator names,
 * grouping series under one server indicator each, and collects a message for every entry it
 * cannot convert. All the work happens in the constructor. Each chart indicator's name is split
 * into a base name and arguments, and its source arguments are rewritten. Each series is renamed
 * through a two-stage lookup and checked against AvailableTechnicalIndicators, then given
 * parameters taken from the server defaults and overridden by the chart's arguments. Callers then
 * read results through the indexer or GetAllIndicatorsFullName, and can log the failures through
 * ChartContainsInvalidIndicator.
 */
using Common;
using Common.ServerLogger;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TickerChartLib;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive_Properties;

namespace TickerChartLive.Services.Alerts
{
    public class ChartAlertIndicators
    {
        /// <summary>
        /// Keyed by server indicator full name, which is the server base name followed by the
        /// comma-joined parameter values in parentheses; each value gathers that indicator's
        /// distinct series.
        /// </summary>
        private Dictionary<string, ChartIndicatorInfo> indicatorCollection;
        /// <summary>
        /// Human-readable failure messages gathered while mapping; read only by
        /// ChartContainsInvalidIndicator.
        /// </summary>
        private List<string> invalidIndicators;
        /// <summary>
        /// Starts as the chart's default indicator name and is overwritten during mapping with the
        /// server full name that the default chart indicator produced.
        /// </summary>
        private string defaultIndicatorName;
        private string defaultChartIndicatorName;
        /// <summary>
        /// Key snapshot built on first request and never refreshed; the collection is only filled
        /// in the constructor, so the snapshot stays current.
        /// </summary>
        private List<string> allIndicatorsFullName;

        public string DefaultIndicatorName
        {
            get
            {
                return defaultIndicatorName;
            }
            private set
            {
                defaultIndicatorName = value;
            }
        }


        /// <summary>
        /// The default chart name must be stored before mapping, because the mapping compares every
        /// chart key against it. The invalid list must exist first because it is passed in to be
        /// filled.
        /// </summary>
        public ChartAlertIndicators(string defaultChartIndicatorName, Dictionary<string, List<string>> dicChartIndicators)
        {
            this.defaultChartIndicatorName = defaultChartIndicatorName;
            this.DefaultIndicatorName = this.defaultChartIndicatorName;
            this.invalidIndicators = new List<string>();
            this.indicatorCollection = MapChartIndicatorToServerIndicators(dicChartIndicators, this.invalidIndicators);
            // The name left after mapping may not be a key: the default chart indicator may be
            // absent, or its last series may have failed the format check. In either case the
            // fallback name is used.
            if (!this.indicatorCollection.ContainsKey(DefaultIndicatorName))
                DefaultIndicatorName = "VEnter0";
        }


        /// <summary>
        /// Logs every collected message as one framed block and returns true, or returns false
        /// without logging when the list is empty. Each call logs again.
        /// </summary>
        public bool ChartContainsInvalidIndicator()
        {
            if (invalidIndicators.Count > 0)
            {
                var strBuilder = new StringBuilder();
                strBuilder.AppendLine("--------------------------------------------\n");
                strBuilder.AppendLine("Failed to create Invalid Indicator:");
                for (int i = 0; i < invalidIndicators.Count; i++)
                {
                    strBuilder.AppendLine(">>> " + invalidIndicators[i]);
                }
                strBuilder.AppendLine("\n--------------------------------------------");
                ServerLogger.Instance.LogInfoLocally(strBuilder.ToString());
                return true;
            }
            return false;
        }


        /// <summary>
        /// Returns a fresh copy on every call, so callers can change the list without touching the
        /// cached keys. The order is the dictionary's enumeration order.
        /// </summary>
        public List<string> GetAllIndicatorsFullName()
        {
            if (this.indicatorCollection == null)
                return new List<string>();

            if (this.allIndicatorsFullName == null)
                this.allIndicatorsFullName = new List<string>(indicatorCollection.Keys);

            return new List<string>(allIndicatorsFullName);
        }


        /// <summary>
        /// Unknown names give null rather than an exception. A null name still throws, because
        /// Dictionary.ContainsKey rejects null keys.
        /// </summary>
        public ChartIndicatorInfo this[string indicatorFullName]
        {
            get
            {
                if (this.indicatorCollection == null)
                    return null;

                if (this.indicatorCollection.ContainsKey(indicatorFullName))
                    return this.indicatorCollection[indicatorFullName];

                return null;
            }
        }


        /// <summary>
        /// For each chart indicator and each of its series: map the names, drop source or unusable
        /// series, validate the series, build the parameter text, then merge the result into the
        /// entry for that server full name. Every rejection adds a message to invalidIndicators,
        /// and the loop moves on instead of stopping.
        /// </summary>
        private Dictionary<string, ChartIndicatorInfo> MapChartIndicatorToServerIndicators(Dictionary<string, List<string>> dicChartIndicators, List<string> invalidIndicators)
        {
            Dictionary<string, ChartIndicatorInfo> result = new Dictionary<string, ChartIndicatorInfo>();
            foreach (var kv in dicChartIndicators)
            {
                var chartIndicatorFullName = kv.Key;
                var chartSeriesCollection = kv.Value;

                // Drops any "(INDBOX)" suffix, so boxed and plain forms of an indicator match the
                // same names below.
                string chartIndicatorBaseName = GetIndicatorBaseName(chartIndicatorFullName);
                if (chartIndicatorBaseName == "HWDVT")
                    continue;
                if (chartIndicatorBaseName == "HWVD")
                    continue;
                if (chartIndicatorBaseName == "BasicData")
                    continue;
                // The arguments are parsed once per chart indicator and shared by all of its
                // series.
                string[] chartIndicatorParams = GetIndicatorParams(chartIndicatorFullName);
                chartIndicatorParams = TrimSourceFromIndicatorParams(chartIndicatorParams);
                for (int i = 0; i < chartSeriesCollection.Count; i++)
                {
                    var chartSeriesFullName = chartSeriesCollection[i];
                    string serverIndicatorBaseName, chartSeriesBaseName;
                    // The whole series string is passed, so the renaming matches that exact text.
                    Fix_IndicatorBaseName_SeriesBaseName(chartIndicatorBaseName, chartSeriesFullName, out serverIndicatorBaseName, out chartSeriesBaseName);

                    if (string.Equals(chartSeriesBaseName, "SourceData", StringComparison.InvariantCultureIgnoreCase))
                        continue;

                    // The series name is replaced by an angle series chosen from the chart's
                    // arguments. A null result means the arguments were rejected, and that has
                    // already been recorded.
                    if (string.Equals(serverIndicatorBaseName, "UserDefined", StringComparison.InvariantCultureIgnoreCase))
                    {
                        var serverSeriesBaseName = GetLinearRegressionSeriesName(serverIndicatorBaseName, chartIndicatorParams, invalidIndicators);
                        if (string.IsNullOrEmpty(serverSeriesBaseName))
                            continue;
                        chartSeriesBaseName = serverSeriesBaseName;
                    }

                    // Linear regression is sent to the server as "~Plot", using the angle series
                    // chosen from the arguments.
                    if (string.Equals(serverIndicatorBaseName, "dLinearReg", StringComparison.InvariantCultureIgnoreCase))
                    {
                        var serverSeriesBaseName = GetLinearRegressionSeriesName(serverIndicatorBaseName, chartIndicatorParams, invalidIndicators);
                        if (string.IsNullOrEmpty(serverSeriesBaseName))
                            continue;
                        serverIndicatorBaseName = "~Plot";
                        chartSeriesBaseName = serverSeriesBaseName;
                    }

                    // A series the server does not list for this indicator is recorded and skipped
                    // before any parameters are looked up.
                    if (!AvailableTechnicalIndicators.Instance.IsValidSeriesName(serverIndicatorBaseName, chartSeriesBaseName))
                    {
                        invalidIndicators.Add(string.Format("Series '{1}' is not a valid series of indicator '{0}'.", serverIndicatorBaseName, chartSeriesBaseName));
                        continue;
                    }

                    var serverIndParam = this.GetServerIndicatorParameters(chartIndicatorBaseName, serverIndicatorBaseName, chartSeriesBaseName, chartIndicatorParams, invalidIndicators);
                    // Example: parameter values {"14","9"} give "(14,9)", and series "ConvergUp"
                    // becomes "ConvergUp(14,9)". An empty parameter array adds no parentheses at
                    // all.
                    string serverParamsText = serverIndParam.Length == 0 ? "" : string.Format("({0})", string.Join(",", serverIndParam));
                    string serverSeriesFullName = string.Format("{0}{1}", chartSeriesBaseName, serverParamsText);
                    string serverIndicatorFullName = string.Format("{0}{1}", serverIndicatorBaseName, serverParamsText);
                    // The server-format text is used only for validation; the dictionary key and
                    // stored names stay in client format.
                    string serverIndicatorFormatted = AvailableTechnicalIndicators.Instance.ConvertClientToServerFormat(serverSeriesFullName);

                    if (AvailableTechnicalIndicators.Instance.IsValidServerIndicatorFormat(serverIndicatorFormatted, false))
                    {
                        ChartIndicatorInfo chartIndicatorInfo = null;
                        // Several series of one chart indicator produce the same full name and
                        // merge into one entry. Reassigning the base and full names on each pass
                        // writes identical values.
                        if (result.ContainsKey(serverIndicatorFullName))
                        {
                            chartIndicatorInfo = result[serverIndicatorFullName];
                        }
                        else
                        {
                            chartIndicatorInfo = new ChartIndicatorInfo();
                            result.Add(serverIndicatorFullName, chartIndicatorInfo);
                        }

                        chartIndicatorInfo.IndicatorBaseName = serverIndicatorBaseName;
                        chartIndicatorInfo.IndicatorFullName = serverIndicatorFullName;

                        var chartSeriesInfo = new ChartSeriesInfo();
                        chartSeriesInfo.SeriesBaseName = chartSeriesBaseName;
                        chartSeriesInfo.SeriesFullName = serverSeriesFullName;

                        // A series counts as a duplicate only when both its base name and its full
                        // name match one already stored.
                        bool isAlreadyAdded = false;
                        foreach (var series in chartIndicatorInfo.Series)
                        {
                            if (series.SeriesBaseName == chartSeriesInfo.SeriesBaseName && series.SeriesFullName == chartSeriesInfo.SeriesFullName)
                            {
                                isAlreadyAdded = true;
                                break;
                            }
                        }
                        if (!isAlreadyAdded)
                        {
                            chartIndicatorInfo.Series.Add(chartSeriesInfo);
                        }
                    }
                    else
                    {
                        invalidIndicators.Add(string.Format("Format of '{0}' is invalid.", serverIndicatorFormatted));
                    }
                    // This runs for every series of the default chart indicator that passed the
                    // series check, so the last one wins, even if its format was rejected just
                    // above.
                    if (this.defaultChartIndicatorName == kv.Key)
                    {
                        this.DefaultIndicatorName = serverIndicatorFullName;
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Each argument goes to server format, loses "Open,", has "High,Low" collapsed to
        /// "HlBlend", then returns to client format. Example: "Open,High,Low,Close" becomes
        /// "High,Low,Close" and then "HlBlend,Close". The array length and order are kept.
        /// </summary>
        private string[] TrimSourceFromIndicatorParams(string[] indParams)
        {
            string[] result = new string[indParams.Length];
            for (int i = 0; i < indParams.Length; i++)
            {
                var param = indParams[i];
                param = AvailableTechnicalIndicators.Instance.ConvertClientToServerFormat(param);
                param = param.Replace("Open,", "");
                param = param.Replace("High,Low", "HlBlend");
                param = AvailableTechnicalIndicators.Instance.ConvertServerToClientFormat(param);

                result[i] = param;
            }
            return result;
        }


        /// <summary>
        /// The first switch renames the indicator. The second switch then picks the series name
        /// using the new indicator name, so chart "MACD" with series "MacdFast" yields
        /// "MoAvergConv" and "ConvergUp". Names that match no case pass through unchanged, and all
        /// comparisons are case-sensitive.
        /// </summary>
        private void Fix_IndicatorBaseName_SeriesBaseName(string chartIndicatorBaseName, string chartSeriesBaseName, out string serverIndicatorBaseName, out string serverSeriesBaseName)
        {
            serverIndicatorBaseName = chartIndicatorBaseName;
            serverSeriesBaseName = chartSeriesBaseName;
            switch (chartIndicatorBaseName)
            {
                case "MACD":
                    serverIndicatorBaseName = "MoAvergConv";
                    break;

                case "RLINEAR":
                    serverIndicatorBaseName = "Correl";
                    break;

                case "RVALUE":
                    serverIndicatorBaseName = "Corel(R)";
                    break;

                case "USERDEFINED":
                    serverIndicatorBaseName = "UserDefined";
                    break;

                case "OBV1":
                    serverIndicatorBaseName = "VOL_AC";
                    break;
            }
            // The cases here compare against the already-renamed indicator name, so a case for a
            // chart-only name would never match.
            switch (serverIndicatorBaseName)
            {
                case "MoAverg":
                    if (chartSeriesBaseName == "MA1")
                        serverSeriesBaseName = "sAvg";
                    break;

                case "dLinearReg":
                    if (chartSeriesBaseName == "LINE")
                        serverSeriesBaseName = "Linear";
                    else if (chartSeriesBaseName == "SLOPE")
                        serverSeriesBaseName = "Slope";
                    break;

                case "Gap":
                    if (chartSeriesBaseName == "GapAmnt")
                        serverSeriesBaseName = "UpAmount";
                    else if (chartSeriesBaseName == "GapPerc")
                        serverSeriesBaseName = "GapRetrace%";
                    break;

                case "dStdev":
                    if (chartSeriesBaseName == "line1")
                        serverSeriesBaseName = "sStdev";
                    break;

                case "MoAvergConv":
                    if (chartSeriesBaseName == "MacdFast")
                        serverSeriesBaseName = "ConvergUp";
                    else if (chartSeriesBaseName == "MacdSlow")
                        serverSeriesBaseName = "ConvergDn";
                    break;

                case "HullMA":
                    if (chartSeriesBaseName == "HullMA")
                        serverSeriesBaseName = "HullMAUp";
                    break;

                case "PSAR":
                    if (chartSeriesBaseName == "PSAR")
                        serverSeriesBaseName = "UpLong";
                    else if (chartSeriesBaseName == "line1")
                        serverSeriesBaseName = "Reverse";
                    break;

                case "RSI":
                    if (chartSeriesBaseName == "RSI")
                        serverSeriesBaseName = "sRSI";
                    break;

                case "Slope":
                    if (chartSeriesBaseName == "Slope")
                        serverSeriesBaseName = "Deg";
                    else if (chartSeriesBaseName == "PointSlope")
                        serverSeriesBaseName = "Points";
                    break;

                case "VOL_AC":
                    if (chartSeriesBaseName == "OBV")
                        serverSeriesBaseName = "AccVol";
                    break;

                case "VolMF":
                    if (chartSeriesBaseName == "CMF")
                        serverSeriesBaseName = "% relVol";
                    break;

                case "WP_VM":
                    if (chartSeriesBaseName == "volatMov")
                        serverSeriesBaseName = "VoMtUp";
                    else if (chartSeriesBaseName == "volatFix")
                        serverSeriesBaseName = "VoFxUp";
                    break;

                case "VWAP":
                    if (chartSeriesBaseName == "VWAP")
                        serverSeriesBaseName = "vwap";
                    break;

                case "StochasticFamily" :
                    if (chartSeriesBaseName == "%K")
                        serverSeriesBaseName = "StochK";
                    else if (chartSeriesBaseName == "%D")
                        serverSeriesBaseName = "StochD";
                    break;

                case "Corel(R)":
                    if (chartSeriesBaseName == "R")
                        serverSeriesBaseName = "r";
                    else if (chartSeriesBaseName == "R^2")
                        serverSeriesBaseName = "r^2";
                    break;

                case "A_D":
                    if (chartSeriesBaseName == "AcDs_Chinkin")
                        serverSeriesBaseName = "sAcDs";
                    break;

                case "Correl":
                    if (chartSeriesBaseName == "Correl")
                        serverSeriesBaseName = "r";
                    else if (chartSeriesBaseName == "Correl ^ 2")
                        serverSeriesBaseName = "r^2";
                    break;

                case "UltimateOsc":
                    if (chartSeriesBaseName == "Ult_Osc")
                        serverSeriesBaseName = "UltimOsc";
                    break;

                case "Vol":
                    if (chartSeriesBaseName == "vol")
                        serverSeriesBaseName = "Vol";
                    break;

                case "VolRatio":
                    if (chartSeriesBaseName == "Vol_Ratio")
                        serverSeriesBaseName = "VolRatio";
                    break;

                case "W_PVO":
                    if (chartSeriesBaseName == "Pr_Vol_Osc")
                        serverSeriesBaseName = "PriceLine";

                    else if (chartSeriesBaseName == "PVHist")
                        serverSeriesBaseName = "PriceHist";
                    break;

                case "W_R":
                    if (chartSeriesBaseName == "W_R")
                        serverSeriesBaseName = "WmRatio";
                    break;
            }
        }


        /// <summary>
        /// Starts from the server indicator's default values, keyed by lower-cased name. It
        /// overrides them with chart arguments matched by position to the chart formula's parameter
        /// names, then emits the values in the server's parameter order. Parent parameter names
        /// must be unique ignoring case, or Dictionary.Add throws.
        /// </summary>
        private string[] GetServerIndicatorParameters(string chartIndicatorBaseName, string serverIndicatorBaseName, string serverSeriesBaseName, string[] chartIndicatorParams, List<string> invalidIndicators)
        {
            var seriesInfo = AvailableTechnicalIndicators.Instance.GetSeriesInfo(serverSeriesBaseName);
            var serverIndParameters = new Dictionary<string, string>();
            for (int i = 0; i < seriesInfo.ParentIndicator.Parameters.Count; i++)
            {
                var indParam = seriesInfo.ParentIndicator.Parameters[i];
                serverIndParameters.Add(indParam.Name.ToLower(), indParam.Value);
            }
            // A trailing '!' is trimmed so that marked chart names find the same formula.
            var indicatorFormula = FormulaBase.GetFormulaByName(chartIndicatorBaseName.TrimEnd('!'));
            
            // For UserDefined, the formula loop is skipped: argument 1 supplies the formula text,
            // and argument 0 must be the High, Low, Close source.
            if (string.Equals(serverIndicatorBaseName, "UserDefined"))
            {
                serverIndParameters["userformula"] = chartIndicatorParams[1];
                if (!string.Equals(chartIndicatorParams[0], "High, Low, Close", StringComparison.InvariantCultureIgnoreCase))
                {
                    invalidIndicators.Add(string.Format("Invalid Source Argument({0}) for UserDefined", chartIndicatorParams[0]));
                }
            }
            else
            {
                for (int i = 0; i < indicatorFormula.Params.Count; i++)
                {
                    var paramName = indicatorFormula.Params[i].Name;
                    // A Source argument other than High, Low, Close is recorded and not copied, so
                    // the server default stays in the result.
                    if (string.Equals(paramName, "Source", StringComparison.InvariantCultureIgnoreCase) && !string.Equals(chartIndicatorParams[i], "High, Low, Close", StringComparison.InvariantCultureIgnoreCase))
                    {
                        invalidIndicators.Add(string.Format("Invalid Source Argument({0}) for {1}", chartIndicatorBaseName, chartIndicatorParams[i]));
                    }
                    else
                    {
                        // Chart names are adapted to server spelling before lookup: underscores in
                        // "Mov_" names become spaces, and the WP_VM names are renamed. A name with
                        // no server counterpart is dropped silently.
                        if (paramName.Contains("Mov_"))
                            paramName = paramName.Replace('_', ' ');
                        if (serverIndicatorBaseName == "WP_VM")
                        {
                            if (paramName.ToLower() == "volatmov")
                                paramName = "volatMov";
                            if (paramName.ToLower() == "_increment")
                                paramName = "% Increment";
                            if (paramName.ToLower() == "_pred_len")
                                paramName = "pred_Len";
                        }
                        if (serverIndParameters.ContainsKey(paramName.ToLower()))
                            serverIndParameters[paramName.ToLower()] = chartIndicatorParams[i];
                    }
                }
            }

            // Values are written in the parent's declared parameter order, so the joined text
            // matches the server's positional format.
            var result = new string[serverIndParameters.Count];
            for (int i = 0; i < seriesInfo.ParentIndicator.Parameters.Count; i++)
            {
                var indParam = seriesInfo.ParentIndicator.Parameters[i];
                result[i] = serverIndParameters[indParam.Name.ToLower()];
            }
            return result;
        }


        /// <summary>
        /// Returns the text before the first "(INDBOX)", or the whole name when that marker is
        /// absent. Example: "RSI(INDBOX)" gives "RSI".
        /// </summary>
        private string GetIndicatorBaseName(string indicatorFullName)
        {
            string baseName = indicatorFullName;
            var indBoxIndex = indicatorFullName.IndexOf("(INDBOX)");
            if (indBoxIndex != -1)
            {
                baseName = indicatorFullName.Substring(0, indBoxIndex);
            }
            return baseName;
        }


        /// <summary>
        /// Takes the text between the first '(' and its matching close, found by StringSearchUtil
        /// so that nested parentheses stay inside. It strips the string-format wrapper and splits
        /// the rest into arguments. With no '(' or no matching close, an empty string is split.
        /// </summary>
        private string[] GetIndicatorParams(string indicatorFullName)
        {
            string strParams = string.Empty;
            int openBraceIndex = -1;
            int closeBraceIndex = -1;
            openBraceIndex = indicatorFullName.IndexOf("(");
            if (openBraceIndex != -1)
            {
                closeBraceIndex = StringSearchUtil.GetCloseBraceIndex('(', openBraceIndex, indicatorFullName);
            }
            if (openBraceIndex != -1 && closeBraceIndex != -1)
            {
                strParams = indicatorFullName.Substring(openBraceIndex + 1, closeBraceIndex - openBraceIndex - 1);
            }
            strParams = strParams.Replace(") ~ String Format({0},", "");
            return StringSearchUtil.SplitArguments(strParams);
        }


        /// <summary>
        /// Accepts the arguments when the indicator is "iLinearReg" or argument 2 is "0"; argument
        /// 0 then picks the series, ignoring case. For the names this class passes, argument 2 is
        /// always read, so fewer than three arguments throw IndexOutOfRangeException. A rejection
        /// is recorded and returns null, which the caller treats as a skip.
        /// </summary>
        private string GetLinearRegressionSeriesName(string serverIndicatorBaseName, string[] chartIndicatorParams, List<string> invalidIndicators)
        {
            if (string.Equals(serverIndicatorBaseName, "iLinearReg", StringComparison.InvariantCultureIgnoreCase) || string.Equals(chartIndicatorParams[2], "0", StringComparison.InvariantCultureIgnoreCase))
            {
                if (string.Equals(chartIndicatorParams[0], "bar", StringComparison.InvariantCultureIgnoreCase))
                    return "AngleBar";
                if (string.Equals(chartIndicatorParams[0], "degrees", StringComparison.InvariantCultureIgnoreCase))
                    return "AngleDeg";
                if (string.Equals(chartIndicatorParams[0], "normalized", StringComparison.InvariantCultureIgnoreCase))
                    return "Normalized";
                invalidIndicators.Add(string.Format("Invalid Source Argument({0}) for {1}", serverIndicatorBaseName, chartIndicatorParams[0]));
            }
            else
            {
                invalidIndicators.Add(string.Format("Invalid Source Argument({0}) for {1}", serverIndicatorBaseName, chartIndicatorParams[2]));
            }
            return null;
        }
    }
}
