/*
 * Loads a catalog of financial indicators from embedded JSON, indexes it by ID and by category,
 * and returns catalog entries through ObjectUtils.CloneObject. For chart formulas it fetches
 * per-company indicator data on a background delegate with retries. It caches each result under a
 * field, company and range key, then rebinds the charts that were waiting for it on the main
 * form's thread. It also converts indicator definitions between a server text form
 * ("ftncindicator:ID_range_point") and a client form ("Description(range_point)"), and rewrites
 * function calls inside formula text into the server form. Init must run before any catalog lookup
 * finds anything, and ResetCompanyFinancialIndicatorsData empties the data caches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TickerChartLive_Properties;
using System.Windows.Forms;
using System.Threading;
using Common;
using Common.Market;
using ChartControl4;
using TickerChartInd;
using TickerChartLib;
using TickerChartLive.Views.Screens.Chart;
using TickerChartLive.Services.FinancialColumn;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.ApplicationsSharedMethods;
using Newtonsoft.Json;
using TickerChartLive.Loaders.FinancialStatements.Responses;

namespace TickerChartLive.Services.FinancialStatements
{
    public class FinancialIndicatorsService
    {

        #region Singleton

        /// <summary>
        /// Lazily creates the single instance on first access; every later access returns that same
        /// object.
        /// </summary>
        public static FinancialIndicatorsService Instance
        {
            get
            {
                if (m_FinancialIndicatorsService == null)
                {
                    m_FinancialIndicatorsService = new FinancialIndicatorsService();
                }
                return m_FinancialIndicatorsService;
            }
        }
        static FinancialIndicatorsService m_FinancialIndicatorsService;
        /// <summary>
        /// All four dictionaries start empty, so lookups made before Init return null or empty
        /// lists instead of throwing.
        /// </summary>
        private FinancialIndicatorsService()
        {
            this.m_FinancialIndicatorData = new Dictionary<string, FinancialIndicatorDataInfo>();
            this.m_FinancialCharts = new Dictionary<string, List<ChartScreen>>();
            this.m_AllAvailableFinancialIndicators = new Dictionary<string, FinancialIndicatorInfo>();
            this.m_AllFinancialIndicatorsByCategory = new Dictionary<FinancialStatementReportType, List<FinancialIndicatorInfo>>();
        }
        #endregion

        #region Initialization

        /// <summary>
        /// Rebuilds both catalog dictionaries from the static JSON rather than merging into them,
        /// so calling it again replaces the previous catalog. Default financial columns are
        /// initialized only after the catalog is filled.
        /// </summary>
        public void Init()
        {
            m_AllAvailableFinancialIndicators = new Dictionary<string, FinancialIndicatorInfo>();
            m_AllFinancialIndicatorsByCategory = new Dictionary<FinancialStatementReportType, List<FinancialIndicatorInfo>>();
            var temp = JsonConvert.DeserializeObject<FinancialIndicatorsResponse[]>(FinancialIndicatorsStaticData.FinancialIndicatorsStaticDataJson);
            List<FinancialIndicatorInfo> serverIndicators = ParseFinancialIndicatorsResponse(temp);
            foreach (FinancialIndicatorInfo indicatorInfo in serverIndicators)
            {

                // Dictionary.Add throws on a duplicate ID, which would stop Init partway with the
                // catalog only half filled.
                m_AllAvailableFinancialIndicators.Add(indicatorInfo.ID, indicatorInfo);
                // Hidden indicators stay reachable by ID and by description but are never put in a
                // category list.
                if (indicatorInfo.HideFromUser)
                {
                    continue;
                }
                if (!m_AllFinancialIndicatorsByCategory.ContainsKey(indicatorInfo.Category))
                {
                    m_AllFinancialIndicatorsByCategory.Add(indicatorInfo.Category, new List<FinancialIndicatorInfo>());
                }
                m_AllFinancialIndicatorsByCategory[indicatorInfo.Category].Add(indicatorInfo);
            }

            FinancialColumnService.Instance.InitDefaultFinancialColumns();
        }

        /// <summary>
        /// Copies the response fields one by one into FinancialIndicatorInfo objects, keeping the
        /// response order; a null array makes the foreach throw.
        /// </summary>
        private List<FinancialIndicatorInfo> ParseFinancialIndicatorsResponse(FinancialIndicatorsResponse[] response)
        {
            var retVal = new List<FinancialIndicatorInfo>();
            foreach (var resp in response)
            {
                FinancialIndicatorInfo info = new FinancialIndicatorInfo();
                info.ArabicDescription = resp.ArabicDescription;
                info.EnglishDescription = resp.EnglishDescription;
                info.ID = resp.ID;
                info.Category = resp.Category;
                info.AvailableRanges = resp.AvailableRanges;
                info.HideFromUser = resp.HideFromUser;
                info.Order = resp.Order;
                retVal.Add(info);
            }
            return retVal;
        }
        #endregion

        #region Financial Indicator Data

        /// <summary>
        /// Maps a "field_company_range" key to fetched data; a key whose value is null means a
        /// fetch for it is still running.
        /// </summary>
        Dictionary<string, FinancialIndicatorDataInfo> m_FinancialIndicatorData;
        /// <summary>
        /// Charts waiting for a pending key, so that all of them are rebound once its data arrives.
        /// </summary>
        Dictionary<string, List<ChartScreen>> m_FinancialCharts;

        /// <summary>
        /// Empties both caches. A fetch still in flight when this runs will store its result again
        /// through the indexer when it completes.
        /// </summary>
        public void ResetCompanyFinancialIndicatorsData()
        {
            if (m_FinancialIndicatorData != null)
            {
                m_FinancialIndicatorData.Clear();
            }
            if (m_FinancialCharts != null)
            {
                m_FinancialCharts.Clear();
            }
        }

        /// <summary>
        /// Builds the chart series for a company-indicator formula. Unsupported companies get an
        /// empty series; cached data is mapped onto the chart's dates; a pending key registers the
        /// chart and returns empty; an unseen key starts a background fetch and returns empty until
        /// the chart is rebound.
        /// </summary>
        public FormulaData GetCompanyFinancialIndicatorData(ChartScreen ownerChart, FormulaBase formula)
        {
            var companyFinancialIndiactorFormula = (FML.CompanyFinancialIndicator)formula;
            // Uses the chart's own company symbol only when SymbolCategory parses,
            // case-insensitively, to Current; otherwise it uses FieldOtherSymbol. Enum.Parse
            // throws on text that matches no enum member.
            string companyID = (FinancialFieldSymbolType)Enum.Parse(typeof(TickerChartInd.FinancialFieldSymbolType), companyFinancialIndiactorFormula.SymbolCategory, true) != FinancialFieldSymbolType.Current ? companyFinancialIndiactorFormula.FieldOtherSymbol : ownerChart.CompanySymbol;

            CompanyRowInfo indinfo = Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(companyID);

            // The result is sized to the chart's data count before the checks, so every early
            // return still gives a series as long as the chart.
            FormulaData retVal = new FormulaData(ownerChart.ChartControl.ChartWinControl1.DataProvider.Count);
            if (indinfo == null)
            {
                return retVal;
            }
            if (indinfo.Market.Abrv == "CRUDE")
            {
                return retVal;
            }
            if (indinfo.IsIndex == "1")
            {
                return retVal;
            }
            string fieldID = companyFinancialIndiactorFormula.FieldID;
            CompanyFinancialStatementRange range = (CompanyFinancialStatementRange)Enum.Parse(typeof(CompanyFinancialStatementRange), companyFinancialIndiactorFormula.FieldRange, true);
            // For example, field "Net Margin", company "1010" and range Interm give the key "Net
            // Margin_1010_Interm".
            string dataKey = string.Format("{0}_{1}_{2}", fieldID, companyID, range);
            if (m_FinancialIndicatorData.ContainsKey(dataKey))
            {
                FinancialIndicatorDataInfo data = m_FinancialIndicatorData[dataKey];
                // A null entry means a fetch is already running. The chart joins the waiting list
                // and will be rebound when the data comes.
                if (data == null)
                {
                    if (m_FinancialCharts.ContainsKey(dataKey))
                    {
                        m_FinancialCharts[dataKey].Add(ownerChart);
                    }
                    return retVal;
                }

                // Of the mapped arrays, index 1 holds the value per bar, index 2 the report date
                // used per bar and index 3 the flags for bars where that report date changes.
                var temp = GetCompanyFinancialIndicatorMappedData(ownerChart.ChartControl, data.Data);
                retVal.Data = temp[1];

                // The formula's own recalculation runs on the mapped values, and its data replaces
                // them before the maps are attached.
                FormulaData beforeRecalculate = companyFinancialIndiactorFormula.RecalculateData(retVal);
                retVal.Data = beforeRecalculate.Data;
                retVal.FinancialIndicatorChartDateMap = temp[2];
                retVal.FinancialIndicatorRealPointsMap = temp[3];
                retVal.FinancialIndicatorData = data.Data;
                return retVal;
            }
            // The null placeholder is stored before the fetch starts, so later calls for the same
            // key wait instead of starting a second fetch.
            m_FinancialIndicatorData.Add(dataKey, null);
            if (m_FinancialCharts.ContainsKey(dataKey))
            {
                m_FinancialCharts[dataKey].Add(ownerChart);
            }
            else
            {
                m_FinancialCharts.Add(dataKey, new List<ChartScreen>() { ownerChart });
            }

            // The fetch, including its retry sleeps, runs off the calling thread. Only the
            // completion step, which touches the caches and rebinds charts, is marshalled to the
            // main form through BeginInvoke.
            MethodInvoker thread = delegate
          {
              var data = GetCompanyFinanicalDataWithHandlingTheFailing(indinfo.CompanyID, fieldID, range);
              TcAppSharedMethods.MainForm.BeginInvoke((MethodInvoker)delegate
              {
                  // On failure both entries are removed, so the next call for this key starts a
                  // fresh fetch.
                  if (data == null)
                  {
                      m_FinancialCharts.Remove(dataKey);
                      m_FinancialIndicatorData.Remove(dataKey);
                      return;
                  }
                  m_FinancialIndicatorData[dataKey] = data;
                  if (!m_FinancialCharts.ContainsKey(dataKey))
                  {
                      return;
                  }
                  // Iterates a copy so that changes to the waiting list made while charts rebind
                  // cannot break the enumeration.
                  var customersClone = new List<ChartScreen>(m_FinancialCharts[dataKey]);
                  foreach (var currentChart in customersClone)
                  {
                      currentChart.ChartControl.ChartWinControl1.BindData();
                  }
                  // The list is dropped after rebinding; later calls find the data in the cache
                  // and map it at once.
                  m_FinancialCharts.Remove(dataKey);

              });
          };
            // Delegate.BeginInvoke runs the fetch asynchronously on a thread-pool thread.
            thread.BeginInvoke(null, null);

            // The caller gets the empty series for now; the data shows once BindData runs for this
            // chart.
            return retVal;
        }

        /// <summary>
        ///     This function is used to map the real values to the date of the chart
        /// </summary>
        /// <param name="chartControl"></param>
        /// <param name="fieldData"></param>
        /// <returns></returns>
        static double[][] GetCompanyFinancialIndicatorMappedData(TickerChartChartControl chartControl, Dictionary<double, double> fieldData)
        {
            // Re-order values descendingly
            var realDates = new List<double>(fieldData.Keys);
            // Walks report dates newest first. With reports {100:5, 200:7} and chart dates
            // [50,150,250], bar 250 gets 7 (report 200), bar 150 gets 5 (report 100), and bar 50
            // stays 0 because no report is dated at or before it.
            realDates.Sort(delegate (double x, double y)
           {
               return y.CompareTo(x);
           });

            // The walk assumes chart dates ascend, since it fills bars from the last index
            // backwards and stops at the first date older than the current report.
            double[] chartDates = chartControl.ChartWinControl1.Chart.DataProvider["Date"];

            var ret = new double[chartDates.Length];
            var realPoints = new double[chartDates.Length];
            var mapDates = new double[chartDates.Length];
            var mapRealPoints = new double[chartDates.Length];

            double currentLatestDate;
            double latestRealData;
            // Shared by every report in the loop, so each bar is assigned once, by the newest
            // report dated at or before it.
            int currentDateIndex = chartDates.Length - 1;

            for (var i = 0; i < realDates.Count; i++)
            {
                currentLatestDate = realDates[i];
                latestRealData = fieldData[currentLatestDate];
                // A NaN report value is skipped, so its bars take the value of the next older
                // report.
                if (double.IsNaN(latestRealData))
                {
                    continue;
                }
                while (currentDateIndex >= 0 && chartDates[currentDateIndex] >= currentLatestDate)
                {
                    ret[currentDateIndex] = chartDates[currentDateIndex];
                    realPoints[currentDateIndex] = double.IsNaN(chartDates[currentDateIndex]) ? double.NaN : latestRealData;
                    mapDates[currentDateIndex] = currentLatestDate;
                    currentDateIndex--;
                }
            }

            // Flags a bar when its report date differs from the previous bar's. In the example
            // above, mapDates [0,100,200] set flags at indexes 1 and 2; index 0 is never flagged.
            for (int i = 0; i < mapDates.Length - 1; i++)
            {
                double cur = mapDates[i];
                double next = mapDates[i + 1];
                if (cur != next)
                {
                    mapRealPoints[i + 1] = 1.0;
                }
            }
            return new[] { ret, realPoints, mapDates, mapRealPoints };
        }

        /// <summary>
        /// Fixed description used as the first default indicator.
        /// </summary>
        public string GetFirstDefaultFinancialIndicator()
        {
            return "Book Value Per Share";
        }

        /// <summary>
        /// Fixed description used as the second default indicator.
        /// </summary>
        public string GetSecondDefaultFinancialIndicator()
        {
            return "Cash Per Share";
        }

        /// <summary>
        /// Lists visible indicators' English descriptions with spaces turned into underscores, the
        /// same caption form that IsValidFinancialIndicatorClientCaption turns back; order follows
        /// dictionary enumeration.
        /// </summary>
        public List<string> GetAllFinancialIndicatorsFriendlyCaptions()
        {
            var retVal = new List<string>();
            foreach (var info in m_AllAvailableFinancialIndicators.Values)
            {
                if (info.HideFromUser)
                {
                    continue;
                }
                retVal.Add(info.EnglishDescription.Replace(" ", "_"));
            }
            return retVal;
        }



        public delegate void DelegatePopulateFinancialData(FinancialIndicatorDataInfo info, string curKe);

        /// <summary>
        /// Tries at most five failed fetches. A failure is an unsuccessful response or a null
        /// result, and it sleeps (i+1) seconds after each one: 2, 3, 4, 5 and 6 seconds, 20 in all,
        /// including after the last. It returns null when all five fail.
        /// </summary>
        private FinancialIndicatorDataInfo GetCompanyFinanicalDataWithHandlingTheFailing(string companyId, string fieldID, CompanyFinancialStatementRange range)
        {
            FinancialIndicatorDataInfo retVal = null;
            for (int i = 0; i < 5;)
            {
                TickerChartLive.Loaders.FinancialStatements.Responses.FinancialDataResponse financialDataResponse = FinancialDataService.Instance.GetFinancialIndicatorDataOnCurrentThread(fieldID, companyId, range);
                Dictionary<string, string> result = null;
                if (financialDataResponse.IsSuccess)
                {
                    result = (Dictionary<string, string>)financialDataResponse.Result;
                }
                if (result == null)
                {
                    i++;
                    Thread.Sleep((i + 1) * 1000);
                    continue;
                }
                retVal = new FinancialIndicatorDataInfo(result);
                break;
            }
            return retVal;
        }

        #endregion

        #region FinancialIndicator Methodss

        /// <summary>
        /// Every parsed indicator by ID, hidden ones included.
        /// </summary>
        Dictionary<string, FinancialIndicatorInfo> m_AllAvailableFinancialIndicators;
        /// <summary>
        /// Visible indicators only, grouped by category in catalog order.
        /// </summary>
        Dictionary<FinancialStatementReportType, List<FinancialIndicatorInfo>> m_AllFinancialIndicatorsByCategory;

        /// <summary>
        /// Returns null for an unknown ID. Callers such as the parsers below overwrite
        /// SelectedParameters on the object they get.
        /// </summary>
        public FinancialIndicatorInfo GetFinancialIndicatorByID(string indicatorId)
        {
            if (!m_AllAvailableFinancialIndicators.ContainsKey(indicatorId))
            {
                return null;
            }
            return (FinancialIndicatorInfo)ObjectUtils.CloneObject(m_AllAvailableFinancialIndicators[indicatorId]);
        }

        /// <summary>
        /// Linear search for the first indicator whose English description matches under
        /// current-culture case-insensitive comparison; hidden indicators can match too.
        /// </summary>
        public FinancialIndicatorInfo GetFinancialIndicatorByDescription(string description)
        {
            foreach (var info in m_AllAvailableFinancialIndicators.Values)
            {
                if (string.Equals(info.EnglishDescription, description, StringComparison.CurrentCultureIgnoreCase))
                {
                    return (FinancialIndicatorInfo)ObjectUtils.CloneObject(info);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns a new list sorted by Order ascending, or an empty list for a category with no
        /// visible indicators. List.Sort is not stable, so indicators with equal Order may come in
        /// any order.
        /// </summary>
        public List<FinancialIndicatorInfo> GetAllFinancialIndicatorsByCategory(FinancialStatementReportType category)
        {
            List<FinancialIndicatorInfo> retVal = new List<FinancialIndicatorInfo>();
            if (!m_AllFinancialIndicatorsByCategory.ContainsKey(category))
            {
                return retVal;
            }
            var indicatorsByCategory = new List<FinancialIndicatorInfo>(m_AllFinancialIndicatorsByCategory[category]);
            indicatorsByCategory.Sort(delegate (FinancialIndicatorInfo x, FinancialIndicatorInfo y)
            {
                int orderX = x.Order;
                return orderX.CompareTo(y.Order);
            });
            return indicatorsByCategory;
        }

        #endregion

        #region Helper Methods

        public string TranslateCompanyFinancialStatementRange(CompanyFinancialStatementRange range)
        {
            return FinancialDataService.Instance.TranslateCompanyFinancialStatementRange(range, false);
        }

        /// <summary>
        /// Any report type not listed here falls through to the "OTHERS" text.
        /// </summary>
        public string TranslateFinancialIndicatorCategory(FinancialStatementReportType reportType)
        {
            switch (reportType)
            {
                case FinancialStatementReportType.IncomeStatement:
                    return TcTextTranslation.ArabizingFormText("INCOME_STATEMENT", 18);
                case FinancialStatementReportType.BalanceSheet:
                    return TcTextTranslation.ArabizingFormText("BALANCE_SHEET", 20);
                case FinancialStatementReportType.CashFlowStatement:
                    return TcTextTranslation.ArabizingFormText("CASH_FLOW", 19);
                case FinancialStatementReportType.Ratios:
                    return TcTextTranslation.ArabizingFormText("RATIOS", 21);
                default:
                    return TcTextTranslation.ArabizingFormText("OTHERS", 24);
            }
        }

        /// <summary>
        /// Builds the server form: "ftncindicator:" plus the ID with underscores for spaces, then
        /// "_" and the range text, then "_last", "_h&lt;delay&gt;" or
        /// "_p&lt;year&gt;_p&lt;quarter&gt;". Non-interim specific points always end in "_p3", so
        /// the parser still sees two point parts. The quarter is written as stored, while the
        /// client form writes it plus one.
        /// </summary>
        public string GetFinancialIndicatorServerFormatText(FinancialIndicatorInfo financialIndicator)
        {
            StringBuilder sbt = new StringBuilder();
            sbt.Append("ftncindicator:");
            sbt.Append(financialIndicator.ID.Replace(" ", "_"));

            sbt.Append("_" + ConversionUtils.ToEnumString(financialIndicator.SelectedParameters.Range));

            switch (financialIndicator.SelectedParameters.Point.Type)
            {
                case SelectedFinancialIndicatorPointParameterType.Last:
                    sbt.Append("_last");
                    break;
                case SelectedFinancialIndicatorPointParameterType.Historical:
                    SelectedFinancialIndicatorHistoricalPointParameter historicalPoint = (SelectedFinancialIndicatorHistoricalPointParameter)financialIndicator.SelectedParameters.Point;
                    sbt.Append("_h").Append(historicalPoint.CandleDelay);
                    break;
                case SelectedFinancialIndicatorPointParameterType.Specific:
                    SelectedFinancialIndicatorSpecificPointParameter specificPoint = (SelectedFinancialIndicatorSpecificPointParameter)financialIndicator.SelectedParameters.Point;
                    sbt.Append("_p").Append(specificPoint.Year);
                    if (financialIndicator.SelectedParameters.Range == CompanyFinancialStatementRange.Interm)
                    {
                        sbt.Append("_p").Append(specificPoint.Quarter);
                    }
                    else
                    {
                        sbt.Append("_p").Append("3");
                    }
                    break;
                default:
                    break;
            }

            return sbt.ToString();

        }

        /// <summary>
        /// Builds the client form: description with underscores, then "(" and the range, then
        /// "_h&lt;delay&gt;" or "_p&lt;year&gt;", plus "_p&lt;quarter+1&gt;" for interim ranges,
        /// then ")". A Last point adds nothing after the range.
        /// </summary>
        public string GetFinancialIndicatorClientFormatText(FinancialIndicatorInfo financialIndicator)
        {
            StringBuilder sbt = new StringBuilder();
            sbt.Append(financialIndicator.EnglishDescription.Replace(" ", "_"));

            sbt.Append("(" + ConversionUtils.ToEnumString(financialIndicator.SelectedParameters.Range));

            switch (financialIndicator.SelectedParameters.Point.Type)
            {
                case SelectedFinancialIndicatorPointParameterType.Historical:
                    SelectedFinancialIndicatorHistoricalPointParameter historicalPoint = (SelectedFinancialIndicatorHistoricalPointParameter)financialIndicator.SelectedParameters.Point;
                    sbt.Append("_").Append("h").Append(historicalPoint.CandleDelay);
                    break;
                case SelectedFinancialIndicatorPointParameterType.Specific:
                    SelectedFinancialIndicatorSpecificPointParameter specificPoint = (SelectedFinancialIndicatorSpecificPointParameter)financialIndicator.SelectedParameters.Point;
                    sbt.Append("_").Append("p").Append(specificPoint.Year);
                    if (financialIndicator.SelectedParameters.Range == CompanyFinancialStatementRange.Interm)
                    {
                        sbt.Append("_").Append("p").Append(specificPoint.Quarter + 1);
                    }
                    break;
                default:
                    break;
            }

            sbt.Append(")");
            return sbt.ToString();
        }


        #endregion

        #region FinancialIndicator CreertFromFormat

        /// <summary>
        /// Parses the server form back into a catalog indicator with its selected range and point.
        /// It returns null for empty text, too few parts, an unknown ID or a range the indicator
        /// does not offer, and logs any exception before returning null.
        /// </summary>
        public FinancialIndicatorInfo CreateFinancialIndicatorFromServerFormatText(string indicatorFormula)
        {
            try
            {
                if (String.IsNullOrEmpty(indicatorFormula))
                {
                    return null;
                }

                // Strips the prefix wherever it appears, leaving "ID_range_point".
                indicatorFormula = indicatorFormula.Replace("ftncindicator:", "");

                string[] parameters = indicatorFormula.Split('_');

                // Fewer than three parts cannot hold an ID, a range and a point.
                if (parameters.Length < 3)
                {
                    return null;
                }

                // A trailing "p" part means a specific point with two parts. For example, [Net,
                // Margin, interm, p<year>, p1] gives pointCount 2 and rangeIndex 2, and the ID is
                // "Net Margin"; [Net, Margin, interm, h3] gives pointCount 1 and rangeIndex 2.
                int pointCount = parameters[parameters.Length - 1].StartsWith("p", StringComparison.OrdinalIgnoreCase) ? 2 : 1;
                int rangeIndex = parameters.Length - 1 - pointCount;
                string id = string.Join("_", parameters, 0, rangeIndex);
                id = id.Replace("_", " ");

                FinancialIndicatorInfo indicator = GetFinancialIndicatorByID(id);

                if (indicator == null)
                {
                    return null;
                }

                indicator.SelectedParameters = new SelectedFinancialIndicatorParameters();
                string range = parameters[rangeIndex].ToLower();

                indicator.SelectedParameters.Range = ConversionUtils.ToEnum<CompanyFinancialStatementRange>(range);

                // A range the indicator does not list in AvailableRanges rejects the whole text.
                if (!indicator.AvailableRanges.Contains(indicator.SelectedParameters.Range))
                {
                    return null;
                }

                indicator.SelectedParameters.Point = new SelectedFinancialIndicatorLastPointParameter();

                // One point part is read as a historical candle delay, and a delay of 0 or less
                // stays a Last point. Two point parts are read as a specific year and quarter. Any
                // other count keeps the Last point.
                switch (pointCount)
                {
                    case 1:
                        int candleDelay = ConversionUtils.ToInt(parameters[rangeIndex + 1].ToLower().Replace("h", ""));
                        if (candleDelay > 0)
                        {
                            SelectedFinancialIndicatorHistoricalPointParameter historicalParameter = new SelectedFinancialIndicatorHistoricalPointParameter();
                            historicalParameter.CandleDelay = candleDelay;
                            indicator.SelectedParameters.Point = historicalParameter;
                        }
                        break;
                    case 2:
                        SelectedFinancialIndicatorSpecificPointParameter specificPointParameter = new SelectedFinancialIndicatorSpecificPointParameter();
                        specificPointParameter.Year = ConversionUtils.ToInt(parameters[rangeIndex + 1].ToLower().Replace("p", ""));
                        if (indicator.SelectedParameters.Range == CompanyFinancialStatementRange.Interm)
                        {
                            specificPointParameter.Quarter = ConversionUtils.ToInt(parameters[rangeIndex + 2].ToLower().Replace("p", ""));
                        }
                        indicator.SelectedParameters.Point = specificPointParameter;
                        break;
                }
                return indicator;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            return null;
        }

        /// <summary>
        /// Parses the client form. The text before the first "(" is the description, and the
        /// bracket contents are the range and an optional point. It returns null for empty text, no
        /// "(", an unknown description, empty contents or a range the indicator does not offer, and
        /// logs exceptions before returning null.
        /// </summary>
        public FinancialIndicatorInfo CreateFinancialIndicatorFromClientFormatText(string indicatorFormula)
        {
            try
            {
                if (string.IsNullOrEmpty(indicatorFormula))
                {
                    return null;
                }
                int pivot = indicatorFormula.IndexOf("(");
                if (pivot == -1)
                {
                    return null;
                }
                string id = indicatorFormula.Substring(0, pivot);
                id = id.Replace("_", " ");
                FinancialIndicatorInfo indicator = GetFinancialIndicatorByDescription(id);
                if (indicator == null)
                {
                    return null;
                }
                // Drops the final character, assumed to be ")", along with everything up to and
                // including the "(".
                string valuesString = indicatorFormula.Substring(pivot + 1, indicatorFormula.Length - pivot - 2);
                if (string.IsNullOrEmpty(valuesString))
                {
                    return null;
                }
                string[] parameters = valuesString.Split('_');

                if (parameters.Length < 1)
                {
                    return null;
                }

                indicator.SelectedParameters = new SelectedFinancialIndicatorParameters();
                string range = parameters[0].ToLower();

                indicator.SelectedParameters.Range = ConversionUtils.ToEnum<CompanyFinancialStatementRange>(range);

                if (!indicator.AvailableRanges.Contains(indicator.SelectedParameters.Range))
                {
                    return null;
                }
                indicator.SelectedParameters.Point = new SelectedFinancialIndicatorLastPointParameter();
                // Only a range given, so the point stays Last.
                if (parameters.Length < 2)
                {
                    return indicator;
                }
                // An "h" part is read as a candle delay; any other second part is read as a
                // specific year.
                if (parameters[1].ToLower().StartsWith("h"))
                {
                    string candleDelayStr = parameters[1].ToLower();
                    SelectedFinancialIndicatorHistoricalPointParameter historicalparameter = new SelectedFinancialIndicatorHistoricalPointParameter();
                    historicalparameter.CandleDelay = ConversionUtils.ToInt(candleDelayStr.Replace("h", ""));
                    indicator.SelectedParameters.Point = historicalparameter;
                }
                else
                {
                    string yearStr = parameters[1].ToLower();
                    SelectedFinancialIndicatorSpecificPointParameter specificPntparameter = new SelectedFinancialIndicatorSpecificPointParameter();
                    specificPntparameter.Year = ConversionUtils.ToInt(yearStr.Replace("p", ""));
                    if (parameters.Length > 2)
                    {
                        string quarterStr = parameters[2].ToLower();
                        if (indicator.SelectedParameters.Range == CompanyFinancialStatementRange.Interm)
                        {
                            // The client form counts quarters from 1, and the stored value counts
                            // from 0: "p2" stores Quarter 1. A quarter part is ignored unless the
                            // range is Interm.
                            specificPntparameter.Quarter = ConversionUtils.ToInt(quarterStr.Replace("p", "")) - 1;
                        }
                    }
                    indicator.SelectedParameters.Point = specificPntparameter;
                }

                return indicator;
            }
            catch (Exception ex)
            {
                Common.ServerLogger.ServerLogger.Instance.LogError(ex);
            }
            return null;
        }

        #endregion

        #region Indicators Validation Methulds


        /// <summary>
        /// Turns underscores back into spaces and checks the description against the catalog; a
        /// null caption throws.
        /// </summary>
        public bool IsValidFinancialIndicatorClientCaption(string caption)
        {
            caption = caption.Replace("_", " ");
            return GetFinancialIndicatorByDescription(caption) != null;
        }

        /// <summary>
        /// Returns an empty string when the client text does not parse, which leaves callers' text
        /// unchanged.
        /// </summary>
        public string ConvertClientFormatToServerFormat(string indicatorFormula)
        {
            FinancialIndicatorInfo parameters = CreateFinancialIndicatorFromClientFormatText(indicatorFormula);
            if (parameters == null)
            {
                return string.Empty;
            }
            return GetFinancialIndicatorServerFormatText(parameters);
        }

        public bool IsValidFinancialndicatorStrategyClientFormat(string indicatorFormula)
        {
            return CreateFinancialIndicatorFromClientFormatText(indicatorFormula) != null;
        }

        /// <summary>
        /// Scans the text for function calls located by StringSearchUtil and replaces each call
        /// that names a financial indicator with its server form. Calls are left as they are when
        /// the caption is unknown, is a known technical function, is BBU or BBD, or is "Elder Ray
        /// Bear Power".
        /// </summary>
        public string ConvertFinancialIndicatorsToServerFormat(string text)
        {
            KeyValuePair<int, int> pair = StringSearchUtil.GetNextFunctionIndex(text, 0);
            while (pair.Key != -1)
            {
                string functionStr = StringSearchUtil.SubString(text, pair.Key, pair.Value);

                bool isSkipped = false;
                int indexPivot = functionStr.IndexOf('(');
                if (indexPivot != -1)
                {
                    // The caption is the text before "(", trimmed.
                    string fieldCaption = StringSearchUtil.SubString(functionStr, 0, indexPivot - 1).Trim();
                    if (IsValidFinancialIndicatorClientCaption(fieldCaption)
                        && Services.TechnicalStrategy_CustomColumn.AvailableTechnicalFunctions.Instance.GetAvailableFunctionByName(functionStr) == null
                        && (!string.Equals(fieldCaption, "BBU", StringComparison.OrdinalIgnoreCase))
                        && (!string.Equals(fieldCaption, "BBD", StringComparison.OrdinalIgnoreCase))
                        )
                    {
                        // This caption passes the checks above but is still left unconverted.
                        isSkipped = string.Equals(fieldCaption, "Elder Ray Bear Power", StringComparison.OrdinalIgnoreCase);
                    }
                    else
                    {
                        isSkipped = true;
                    }
                }


                // The resume point is found in the text as it is before any replacement of this
                // call.
                int nextIndex = text.IndexOf('(', pair.Key);

                if (!isSkipped)
                {
                    string convertedValue = ConvertClientFormatToServerFormat(functionStr);
                    if (!string.IsNullOrEmpty(convertedValue))
                    {
                        // The call's bounds are inclusive, so pair.Value - pair.Key + 1 characters
                        // are removed before the server form is inserted at the same start.
                        text = text.Remove(pair.Key, pair.Value - pair.Key + 1);
                        text = text.Insert(pair.Key, convertedValue);
                    }
                }

                pair = StringSearchUtil.GetNextFunctionIndex(text, nextIndex + 1);
            }

            return text;
        }

        /// <summary>
        /// Maps an indicator ID to its chart display name and appends the range enum name in
        /// brackets: "EPS Basic" with Interm gives "EPS (Interm)". An ID with no case gives an
        /// empty name, such as " (Interm)".
        /// </summary>
        public string GetFinancialIndicatorNameWithParamsForChart(FinancialIndicatorInfo financialIndicatorInfo, CompanyFinancialStatementRange range)
        {
            string x = "";
            switch (financialIndicatorInfo.ID)
            {
                case "Current Ratio":
                    x = "Current Ratio";
                    break;
                case "EV to EBITDA":
                    x = "EV To EBITDA";
                    break;
                case "EPS Basic":
                    x = "EPS";
                    break;
                case "EPS Diluted":
                    x = "EPS_Diluted";
                    break;
                case "Gross Margin":
                    x = "Gross Margin";
                    break;
                case "Inventory Turnover":
                    x = "Inventory Turnover";
                    break;
                case "Long Term Debt To Equity":
                    x = "LT Debt To Equity";
                    break;
                case "Net Margin":
                    x = "Net Margin";
                    break;
                case "Price to Book":
                    x = "Price To Book";
                    break;
                case "Return On Average Assets":
                    x = "Return On Average Assets";
                    break;
                case "Return On Average Equity":
                    x = "Return On Average Equity";
                    break;
                case R.FinancialIndicatorCallID.ACCOUNT_RECIEVABLE_ID:
                    x = TickerChartScreen.AccountReceivable;
                    break;
                case R.FinancialIndicatorCallID.NET_PP_ID:
                    x = TickerChartScreen.NetPP;
                    break;
                case R.FinancialIndicatorCallID.INVENTORY:
                    x = TickerChartScreen.Inventory;
                    break;
                case R.FinancialIndicatorCallID.LONG_TERM_DEBT:
                    x = TickerChartScreen.LongTermDebt;
                    break;
                case R.FinancialIndicatorCallID.TOTAL_REVENUE:
                    x = TickerChartScreen.Sales;
                    break;
                case R.FinancialIndicatorCallID.NET_INCOME:
                    x = TickerChartScreen.NetIncome;
                    break;
                case R.FinancialIndicatorCallID.INTEREST:
                    x = TickerChartScreen.Interest;
                    break;
                case R.FinancialIndicatorCallID.DILUTED_EPS:
                    x = TickerChartScreen.EPSXomDil;
                    break;
                case R.FinancialIndicatorCallID.NET_CHANGE_INVENTORIES:
                    x = TickerChartScreen.NetChangeInventories;
                    break;
                case R.FinancialIndicatorCallID.NET_CHANGE_PROP:
                    x = TickerChartScreen.NetChangeProp;
                    break;
                case R.FinancialIndicatorCallID.COST_OF_REVENUE:
                    x = TickerChartScreen.CostOfRevenue;
                    break;
                case R.FinancialIndicatorCallID.CASH_EQUIVALENT:
                    x = TickerChartScreen.CashEquivalent;
                    break;
                case R.FinancialIndicatorCallID.INCOME_TAX:
                    x = TickerChartScreen.IncomeTax;
                    break;
                case R.FinancialIndicatorCallID.STOCK_HOLDERS_EQUITY:
                    x = TickerChartScreen.StockholderEquity;
                    break;
                case R.FinancialIndicatorCallID.BASIC_EPS:
                    x = TickerChartScreen.EPSXomBasic;
                    break;
                case R.FinancialIndicatorCallID.TOTAL_ASSETS:
                    x = TickerChartScreen.TotalAssets;
                    break;
            }
            return string.Format("{0} ({1})", x, range);
        }
        #endregion

    }
}
