/*
 * Holds shared financial-statement logic behind one lazily created instance. Each data request
 * goes synchronously to a single FinancialStatementsLoader, and its FinancialDataResponse comes
 * back unchanged. A static field catalogue is deserialized once from predefined JSON and filtered
 * by report type. Raw values, unit factors, dates and enum choices are turned into display text.
 * The catalogue, the loader and the Random used for chart colors are built together in the private
 * constructor and live as long as the instance. Sorting helpers, date-distance checks and period
 * limits depend only on their arguments plus the current server date or authorization state, so
 * they need no call order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.ServerLogger;
using Newtonsoft.Json;
using TickerChartLive.Loaders.FinancialStatements;
using TickerChartLive.Loaders.FinancialStatements.Responses;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.FinancialStatements.FinancialData;
using TickerChartLive_Properties;
using static TickerChartLive.Services.FinancialStatements.TcValueConvertorService;
using ObtaRia;

namespace TickerChartLive.Services.FinancialStatements
{
    public class FinancialDataService
    {
        /// <summary>
        /// Field ids compared with catalogue or response field ids. The "_mpl"-suffixed strings are
        /// distinct keys from their bare numeric counterparts, so AssestsID and
        /// NetShareholdersEquityID never match each other. In this class only EPSBasicID and
        /// BookValuePerShareID are read, to pull one ratio row into the income and balance field
        /// lists.
        /// </summary>
        public static string RevenuID = "18749";
        public static string NetIncomeID = "18801";
        public static string NetShareholdersEquityID = "18874_mpl";
        public static string LiabilitiesID = "18875_mpl";
        public static string AssestsID = "18874";
        public static string NetOperatingID = "18807";
        public static string NetInvestingID = "18808";
        public static string NetFinancingID = "18809";
        public static string NetChangeInCashID = "18810";
        public static string DividendPerShareID = "18771";
        public static string PayoutRatioID = "19078";
        public static string DividendsYieldID = "19081";
        public const string PriceToEarningsID = "18887";
        // The ids of the other price ratios are not held by any file: plain distinct stand-ins,
        // matched only against the ratio rows' field ids.
        public const string PriceToSalesID = "PriceToSales";
        public const string PriceToBookValueID = "PriceToBookValue";
        public const string PriceToTangibleBookValueID = "PriceToTangibleBookValue";
        public const string PriceToCashFlowID = "PriceToCashFlow";
        public const string PriceToFreeCashFlowID = "PriceToFreeCashFlow";
        public static string SalesPerShareID = "18882";
        public static string EPSID = "18888";
        public static string BookValuePerShareID = "18892_mpl";
        public static string TangibleBookValuePerShareID = "18893_mpl";
        public static string CashFlowPerShareID = "18896_mpl";
        public static string FreeCashFlowPerShareID = "18899_mpl";
        public static string EPSBasicID = "18886";

        private FinancialStatementsLoader financialStatementsLoader;
        /// <summary>
        /// Created on the first read of Instance and then reused, so the constructor's JSON parse
        /// and loader creation happen once per process.
        /// </summary>
        private static FinancialDataService instance = null;
        public static FinancialDataService Instance
        {
            get
            {
                if(instance == null)
                {
                    instance = new FinancialDataService();
                }

                return instance;
            }
        }

        /// <summary>
        /// One shared generator for GetRandomColor, so successive colors come from a single
        /// sequence instead of a new one per call.
        /// </summary>
        private Random random;

        /// <summary>
        /// Full static field catalogue. Every static-field query below filters this list, and none
        /// of them changes it.
        /// </summary>
        private List<FinancialReportStaticFieldInfo> staticFields;
        private FinancialDataService()
        {
            financialStatementsLoader = new FinancialStatementsLoader();
            // Parses the embedded predefined-fields JSON up front. A malformed payload would make
            // this constructor, and therefore the first Instance read, throw.
            staticFields = JsonConvert.DeserializeObject<List<FinancialReportStaticFieldInfo>>(FinancialReportPredefinedStaticFields.FinancialReportStaticFieldsDataJson);
            random = new Random();
        }

        /// <summary>
        /// Keeps only catalogue entries flagged as default whose Category equals the requested
        /// report type; the result is a new list each call.
        /// </summary>
        public List<FinancialReportStaticFieldInfo> GetOverviewReportStaticFinancialFields(FinancialStatementReportType reportType)
        {
            return staticFields.Where(curField => curField.IsDefualt && curField.Category == reportType).ToList();
        }

        /// <summary>
        /// Returns every catalogue entry of the requested category, and for two categories also
        /// borrows one row from the Ratios category. Union keeps the category rows first and drops
        /// a borrowed row already present as an equal item.
        /// </summary>
        public List<FinancialReportStaticFieldInfo> GetCompanyFinnacialReportStaticFinancialFields(FinancialStatementReportType reportType)
        {
            if(reportType == FinancialStatementReportType.Income)
            {
                // Income lists also get the basic EPS ratio row, so it can sit with the income
                // fields.
                return staticFields.Where(curField => curField.Category == reportType).ToList()
                          .Union(staticFields.Where(curField => curField.ID == EPSBasicID && curField.Category == FinancialStatementReportType.Ratios).ToList()).ToList();
            }
            else if(reportType == FinancialStatementReportType.Balance)
            {
                // Balance lists also get the book-value-per-share ratio row.
                return staticFields.Where(curField => curField.Category == reportType).ToList()
                        .Union(staticFields.Where(curField => curField.ID == BookValuePerShareID && curField.Category == FinancialStatementReportType.Ratios).ToList()).ToList();
            }

            return staticFields.Where(curField => curField.Category == reportType).ToList();
        }

        /// <summary>
        /// This and the following OnCurrentThread methods call the loader directly and block the
        /// caller until it returns. They hand back its response without checking IsSuccess.
        /// </summary>
        public FinancialDataResponse GetCompanyFinancialFieldsOnCurrentThread(string companyID)
        {
            return financialStatementsLoader.GetCompanyFinancialReportFields(companyID);
        }

        public FinancialDataResponse GetCompanyFinancialReportsDataOnCurrentThread(string companyID, FinancialStatementReportType reportType, CompanyFinancialStatementRange reportRange, int reportPeriod, bool growthState)
        {
            return financialStatementsLoader.GetCompanyFinancialReportData(companyID, reportType, reportRange, reportPeriod, growthState);
        }

        public FinancialDataResponse GetComapnyFinancialReportsMainFieldsAnnualDataOnCurrentThread(string companyID, int year)
        {
            return financialStatementsLoader.GetComapnyFinnacialReportMainFieldsAnnualData(companyID, year);
        }

        public FinancialDataResponse GetComapnyFinancialReportsMainFieldsQuarterDataOnCurrentThread(string companyID, int year, int quarter)
        {
            return financialStatementsLoader.GetComapnyFinnacialReportMainFieldsQuarterData(companyID, year, quarter);
        }

        public FinancialDataResponse GetCompanyOverviewFinancialDataOnCurrentThread(string companyID, OverviewFinancialVisualReport reportType, CompanyFinancialStatementRange reportRange, int reportPeriod)
        {
            return financialStatementsLoader.GetCompanyOverviewFinancialData(companyID, reportType, reportRange, reportPeriod);
        }

        public FinancialDataResponse GetFinancialIndicatorDataOnCurrentThread(string financialIndicatorId, string companyID, CompanyFinancialStatementRange reportRange)
        {
            return financialStatementsLoader.GetFinancialIndicatorData(financialIndicatorId, companyID, reportRange);
        }

        public FinancialDataResponse GetCompanyFinancialRatiosDataOnCurrentThread(string companyID, CompanyFinancialStatementRange reportRange, int reportPeriod)
        {
            return financialStatementsLoader.GetRatiosData(companyID, reportRange, reportPeriod);
        }

        public FinancialDataResponse GetCompanyHumanResourcesData(string companyID, CompanyHumanResourcesType type)
        {
            return financialStatementsLoader.GetCompanyHumanResourcesData(companyID, type);
        }

        public FinancialDataResponse GetHumanResourcePositionsOnCurrentThread(string identifier)
        {
            return financialStatementsLoader.GetHumanResourcePositions(identifier);
        }

        public FinancialDataResponse GetCompanyCorporateActionsOnCurrentThread(string companyID)
        {
            return financialStatementsLoader.GetCompanyCorporateActions(companyID);
        }

        /// <summary>
        /// Queries each market one after another for the given year and keeps only successful
        /// answers, so the dictionary can have fewer keys than the input list. A market listed
        /// twice throws from Dictionary.Add if both calls succeed.
        /// </summary>
        public Dictionary<string, MarketFinancialReportsInfo> GetMarketAvailableFinancialReportsOnCurrentThread(List<string> markets, int year)
        {
            var response = new Dictionary<string, MarketFinancialReportsInfo>();
            foreach(var curMarket in markets)
            {
                var marketAvailableFinancialReports = financialStatementsLoader.GetMarketAvailableFinancialReports(curMarket, year);
                if(marketAvailableFinancialReports.IsSuccess)
                {
                    // Result is cast straight to MarketFinancialReportsInfo; a result of another
                    // type throws InvalidCastException here.
                    response.Add(curMarket, (MarketFinancialReportsInfo) marketAvailableFinancialReports.Result);
                }
            }

            return response;
        }

        public string GetFinancailFieldFormattedValue(string fieldValue, bool isGrowthField)
        {
            // A missing value shows as blank in a growth column but as "-" in a value column. The
            // single & evaluates both sides, which has no side effect here.
            if(string.IsNullOrEmpty(fieldValue) & isGrowthField)
            {
                return String.Empty;
            }
            else if(string.IsNullOrEmpty(fieldValue))
            {
                return "-";
            }

            var doubleValue = fieldValue.ToDouble();
            // Growth values use the percentage axis format and plain values the integer format.
            // The market argument is passed as an empty string.
            var formatType = isGrowthField ? AxisType.PRCT : AxisType.INT;
            var formattedFieldValue = TcValueConvertorService.Instance.ToStringFormattedAccordingToMarket("", doubleValue, formatType);

            if(isGrowthField)
            {
                // The percent sign is appended after formatting. For example, a growth value of
                // 12.5 becomes the PRCT-formatted number followed by "%".
                return String.Format("{0}%", formattedFieldValue);
            }

            return formattedFieldValue;
        }

        /// <summary>
        /// Maps only the exact factors 1,000, 1,000,000 and 1,000,000,000 to K, M and B. Any other
        /// factor, including 1 or 0, gets no suffix.
        /// </summary>
        public string GetFieldUnitAnnotation(int fieldUnitFactor)
        {
            switch(fieldUnitFactor)
            {
                case 1000:
                    return "K";
                case 1000000:
                    return "M";
                case 1000000000:
                    return "B";
                default:
                    return string.Empty;
            }
        }

        public string GetChartYAxisLabelApproriateFormat(string fieldValueAnnotation)
        {
            // K, M and B labels share a three-section custom format. The first section rounds to
            // whole digits without grouping; the empty second section makes negatives reuse the
            // first with a minus sign; the empty quoted third section leaves a zero label blank.
            // Unscaled axes use N0, grouped with no decimals.
            switch(fieldValueAnnotation)
            {
                case "K":
                    return "0.;;\"\"";
                case "M":
                    return "0.;;\"\"";
                case "B":
                    return "0.;;\"\"";
                default:
                    return "N0";
            }
        }

        public string FormatFinancialFieldDate(DateTime? curDateTime)
        {
            // A null date shows as "-", matching the placeholder used for empty non-growth values.
            if(!curDateTime.HasValue)
            {
                return "-";
            }

            return ConversionUtils.ToString(curDateTime.Value, "dd/MM/yyyy");
        }

        public string TranslateCompanyFinancialStatementType(CompanyFinancialStatementType type)
        {
            // Each statement type maps to a translated caption. An enum value without a case
            // returns null, so callers must handle a missing caption.
            switch(type)
            {
                case CompanyFinancialStatementType.AllReport:
                    return TcTextTranslation.ArabizingFormText("FinancialOverviewView_AllReports", 1);
                case CompanyFinancialStatementType.SummaryReport:
                    return TcTextTranslation.ArabizingFormText("FinancialOverviewView_SummaryReports", 2);
                case CompanyFinancialStatementType.IncomeStatement:
                    return TcTextTranslation.ArabizingFormText("FinancialOverviewView_IncomeStatement", 3);
                case CompanyFinancialStatementType.BalanceSheet:
                    return TcTextTranslation.ArabizingFormText("FinancialOverviewView_BalanceSheet", 4);
                case CompanyFinancialStatementType.Cashflow:
                    return TcTextTranslation.ArabizingFormText("FinancialOverviewView_CashFlow", 5);
                case CompanyFinancialStatementType.Dividends:
                    return TcTextTranslation.ArabizingFormText("FinancialOverviewView_Dividends", 38);
                case CompanyFinancialStatementType.Ratios:
                    return TcTextTranslation.ArabizingFormText("FinancialOverviewView_Ratios", 54);
                default:
                    return null;
            }
        }

        public string TranslateCompanyFinancialStatementRange(CompanyFinancialStatementRange range, bool isLTMRangeCaptionShouldContainsQuarter = false)
        {
            switch(range)
            {
                case CompanyFinancialStatementRange.AnnualRange:
                    return TcTextTranslation.ArabizingFormText("FinancialOverviewView_AnnualRange", 6);
                case CompanyFinancialStatementRange.QuarterlyRange:
                    return TcTextTranslation.ArabizingFormText("FinancialOverviewView_QuarterlyRange", 7);
                case CompanyFinancialStatementRange.LastTwelveMonths:
                    // Last-twelve-months has two captions; the flag picks the one that also
                    // mentions four quarters.
                    if(!isLTMRangeCaptionShouldContainsQuarter)
                    {
                        return TcTextTranslation.ArabizingFormText("FinancialOverviewView_LastTwelveMonths", 10);
                    }
                    else
                    {
                        return TcTextTranslation.ArabizingFormText("FinancialOverviewView_LastTwelveMonthsOr4Quarter", 114);
                    }
                default:
                    return null;
            }
        }

        public string TranslateCompanyFinancialStatementReportType(FinancialStatementReportType reportType)
        {
            // Any report type without a case, including values added later to the enum, yields
            // null.
            switch(reportType)
            {
                case FinancialStatementReportType.Income:
                    return TcTextTranslation.ArabizingFormText("FinancialOverviewView_IncomeStatement", 2);
                case FinancialStatementReportType.Balance:
                    return TcTextTranslation.ArabizingFormText("FinancialOverviewView_BalanceSheet", 3);
                case FinancialStatementReportType.CashFlow:
                    return TcTextTranslation.ArabizingFormText("FinancialOverviewView_CashFlow", 4);
                case FinancialStatementReportType.Ratios:
                    return TcTextTranslation.ArabizingFormText("FinancialOverviewView_Ratios", 5);
                default:
                    return null;
            }
        }

        public string TranslateCompanyOverviewFinancialVisualReportType(OverviewFinancialVisualReport reportType)
        {
            // Each visual report type maps to a translated caption; a value without a case returns
            // null.
            switch(reportType)
            {
                case OverviewFinancialVisualReport.IncomeStatement:
                    return TcTextTranslation.ArabizingFormText("FinancialOverviewView_IncomeStatement", 2);
                case OverviewFinancialVisualReport.BalanceSheet:
                    return TcTextTranslation.ArabizingFormText("FinancialOverviewView_BalanceSheet", 3);
                case OverviewFinancialVisualReport.CashFlow:
                    return TcTextTranslation.ArabizingFormText("FinancialOverviewView_CashFlow", 4);
                case OverviewFinancialVisualReport.Dividends:
                    return TcTextTranslation.ArabizingFormText("FinancialOverviewView_Dividends", 53);
                default:
                    return null;
            }
        }

        public string TranslateCompanyFinancialStatementPeriod(CompanyFinancialStatementPeriod period, bool isYearlyRange)
        {
            // AllRange and LastTwelveMonths have fixed captions. Every other period's integer
            // value is treated as a count and formatted into a "last N years" or "last N quarters"
            // caption.
            if(period == CompanyFinancialStatementPeriod.AllRange)
            {
                return TcTextTranslation.ArabizingFormText("FinancialOverviewView_AllRange", 36);
            }
            else if(period == CompanyFinancialStatementPeriod.LastTwelveMonths)
            {
                return TcTextTranslation.ArabizingFormText("FinancialOverviewView_LastTwelveMonths", 104);
            }

            // For example, a period whose value is 5 with isYearlyRange true gets the plural years
            // caption with 5 inserted.
            var periodValue = (int) period;
            var isSingularCaption = IsSingularPeriodCaption(periodValue);
            if(isYearlyRange)
            {
                if(isSingularCaption)
                {
                    return string.Format(TcTextTranslation.ArabizingFormText("FinancialOverviewView_LastNYear", 106), periodValue);
                }
                else
                {
                    return string.Format(TcTextTranslation.ArabizingFormText("FinancialOverviewView_LastNYears", 107), periodValue);
                }
            }
            else if(isSingularCaption)
            {
                return string.Format(TcTextTranslation.ArabizingFormText("FinancialOverviewView_LastNQuarter", 108), periodValue);
            }
            else
            {
                return string.Format(TcTextTranslation.ArabizingFormText("FinancialOverviewView_LastNQuarters", 109), periodValue);
            }
        }

        public string TranslateFinancialReportCategory(FinancialReportCategory category)
        {
            // Only annual and quarterly report categories have captions; anything else returns
            // null.
            switch(category)
            {
                case FinancialReportCategory.Annual:
                    return TcTextTranslation.ArabizingFormText("FinancialDataListsItem_Annual", 1);
                case FinancialReportCategory.Quarterly:
                    return TcTextTranslation.ArabizingFormText("FinancialDataListsItem_Quarterly", 2);
                default:
                    return null;
            }
        }

        public string TranslateFinancialIndicatorsGroupedByCategory(FinancialIndicatorsGroupedCategory category)
        {
            // Each indicator group maps to its translated caption; an unlisted group returns null.
            switch(category)
            {
                case FinancialIndicatorsGroupedCategory.Profitability:
                    return TcTextTranslation.ArabizingFormText("IndicatorData_ProfitabilityCategory", 10);
                case FinancialIndicatorsGroupedCategory.Valuation:
                    return TcTextTranslation.ArabizingFormText("IndicatorData_ValuationCategory", 14);
                case FinancialIndicatorsGroupedCategory.Efficiency:
                    return TcTextTranslation.ArabizingFormText("IndicatorData_EfficiencyCategory", 22);
                case FinancialIndicatorsGroupedCategory.Solvency:
                    return TcTextTranslation.ArabizingFormText("IndicatorData_SolvencyCategory", 23);
                case FinancialIndicatorsGroupedCategory.EarningsPerShare:
                    return TcTextTranslation.ArabizingFormText("IndicatorData_EarningsPerShareCategory", 12);
                case FinancialIndicatorsGroupedCategory.Liquidity:
                    return TcTextTranslation.ArabizingFormText("IndicatorData_LiquidityCategory", 13);
                case FinancialIndicatorsGroupedCategory.Dividends:
                    return TcTextTranslation.ArabizingFormText("IndicatorData_DividendsCategory", 19);
                case FinancialIndicatorsGroupedCategory.Zakat:
                    return TcTextTranslation.ArabizingFormText("IndicatorData_ZakatCategory", 17);
                case FinancialIndicatorsGroupedCategory.FinancialHealth:
                    return TcTextTranslation.ArabizingFormText("IndicatorData_FinancialHealthCategory", 16);
                default:
                    return null;
            }
        }

        public string TranslateFinancialYear(int year)
        {
            // Uses the server date, not the local clock, so captions match what the server
            // considers the current year.
            var currentDate = AuthorizationSessionService.Instance.CurrentServerDate.Date;
            var minYearDifference = currentDate.AddYears(-5);

            // With server year Y, years Y-5 and later get the plain year caption and anything
            // earlier gets the older-year caption. For example, Y-6 is older while Y-5 is not.
            if(year < minYearDifference.Year)
            {
                return string.Format(TcTextTranslation.ArabizingFormText("FinancialOverviewView_OlderYear", 6), year);
            }
            else
            {
                return string.Format(TcTextTranslation.ArabizingFormText("FinancialOverviewView_Year", 5), year);
            }
        }

        /// <summary>
        /// Counts 3 through 10 take the plural caption. Every other count, including 1, 2 and 11 or
        /// more, takes the singular one.
        /// </summary>
        private bool IsSingularPeriodCaption(int customPeriod)
        {
            if(customPeriod >= 3 && customPeriod <= 10)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Builds a random chart color that is lighter on the dark theme. Any failure, such as in
        /// the theme lookup, is logged and answered with red.
        /// </summary>
        public System.Drawing.Color GetRandomColor()
        {
            try
            {
                var isDarkTheme = ObtaRia.Main.CurrentTheme.GetType() == typeof(cls_Theme_Dark);
                // Next's upper bound is exclusive, so each value lies in 0..126. The dark-theme
                // shift below moves it to 127..253.
                var a = random.Next(0,127);
                var r = random.Next(0, 127);
                var g = random.Next(0, 127);

                if(isDarkTheme)
                {
                    a += 127;
                    r += 127;
                    g += 127;
                }

                // The three-argument overload reads its arguments as red, green and blue, giving a
                // fully opaque color. Here a sets red, g sets green and r sets blue.
                var colorResult = System.Drawing.Color.FromArgb(a, g, r);
                return colorResult;
            }
            catch(Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }

            return System.Drawing.Color.Red;
        }

        /// <summary>
        /// Comparison for sorting. Positive values come first in ascending order, then zero and
        /// negatives from highest to lowest, then NaN last. For example, {3, -2, NaN, 0, 1} sorts
        /// to 1, 3, 0, -2, NaN.
        /// </summary>
        public int AscendingIgnoringZeroAndLessValuesComparerResult(double x, double y)
        {
            // Two NaN values compare equal, so their relative order is left to the sort.
            if(double.IsNaN(y) && double.IsNaN(x))
            {
                return 0;
            }
            else if(Equals(x, y))
            {
                return 0;
            }
            else if(double.IsNaN(y))
            {
                return -1;
            }
            else if(double.IsNaN(x))
            {
                return 1;
            }
            else if(y <= 0 && x <= 0)
            {
                // Both non-positive: the arguments are reversed, so 0 precedes -1, which precedes
                // -5.
                return y.CompareTo(x);
            }
            else if(y > 0 && x > 0)
            {
                return x.CompareTo(y);
            }
            else if(y <= 0)
            {
                return -1;
            }
            else if(x <= 0)
            {
                return 1;
            }
            else
            {
                return x.CompareTo(y);
            }
        }

        /// <summary>
        /// Reversed CompareTo gives a descending order. Since CompareTo ranks NaN below every
        /// number, NaN values end up last.
        /// </summary>
        public int DescendingComparerResult(double x, double y)
        {
            return y.CompareTo(x);
        }

        public bool YearsDifferenceMoreThan3Years(int year, int quarter)
        {
            // The quarter is pinned to the first day of its last month, so quarter 1 means March
            // 1. A quarter outside 1..4 makes the DateTime constructor throw
            // ArgumentOutOfRangeException.
            var date = new DateTime(year, quarter * 3, 1);
            var diff = AuthorizationSessionService.Instance.CurrentServerDate.Date - date;

            // Uses a 365-day year and a strict comparison. For example, a gap of 1,188 days gives
            // about 3.25 and returns true, while exactly 1,095 days gives 3 and returns false.
            return diff.TotalDays / 365 > 3;
        }

        public bool YearsDifferenceMoreThan3Years(int year)
        {
            // Annual check measured from January 1 of the year against the server date, with the
            // same 365-day rule as the quarterly overload.
            var date = new DateTime(year, 1, 1);
            var diff = AuthorizationSessionService.Instance.CurrentServerDate.Date - date;

            return diff.TotalDays / 365 > 3;
        }
        /// <summary>
        /// In this method, i compare the period if it is above 3 (Annual)
        /// Or if it above 12 (Quarterly)
        /// </summary>
        public bool IsPeriodOverThreeYears(CompanyFinancialStatementRange reportRange, int reportPeriod)
        {
            
            // The comparisons are strict, so exactly three years is not over. An annual period of
            // 3 or a quarterly period of 12 returns false, while 4 years or 13 quarters returns
            // true. Any other range value falls through to the quarterly limit.
            switch(reportRange)
            {
                case CompanyFinancialStatementRange.AnnualRange:
                   
                    return reportPeriod > 3;
                case CompanyFinancialStatementRange.QuarterlyRange:
                case CompanyFinancialStatementRange.LastTwelveMonths:
                    return reportPeriod > 12;
            }

            return reportPeriod > 12;
        }

        public int GetCompanyOverviewFinancialDataReportPeriod(CompanyFinancialStatementRange range)
        {
            // Without the unlimited-data feature, annual overview data is capped at 3 periods.
            // Quarterly and last-twelve-months requests get 5 either way.
            if(!AuthorizationService.Instance.IsAuthorized(FeatureType.StatoriReportUnlimitedData) && range == CompanyFinancialStatementRange.AnnualRange)
            {
                return 3;
            }

            return 5;
        }

        public int GetFinancialIndicatorDataPeriod(CompanyFinancialStatementRange range)
        {
            // Annual requests ask for 3 periods and all others for 12. These sit exactly at
            // IsPeriodOverThreeYears' limits, so these defaults never count as over three years.
            if(range == CompanyFinancialStatementRange.AnnualRange)
            {
                return 3;
            }

            return 12;
        }
    }
}
