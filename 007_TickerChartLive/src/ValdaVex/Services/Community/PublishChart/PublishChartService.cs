/*
 * Turns a chart screen into files for publishing and runs the community server calls on background
 * threads, through one lazily created shared instance. At construction it scans the loaded
 * assemblies by reflection for subclasses of IndicatorBase and DrawingBase. Later lookups match a
 * chart formula or drawing type to one of those handlers through public static properties, and
 * small converters map chart styles, colours and enums to web strings and codes. PrePublish must
 * run before PublishChartOnNewThread: it rebuilds the temporary folder and writes the chart state
 * JSON, the persistor XML and a PNG bitmap, whose paths the publish request then carries. Each
 * OnNewThread method starts a private worker with a delegate's BeginInvoke, calls the loader
 * there, and posts the result back to the main form's thread with Control.BeginInvoke.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Common;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using FenvoVo.CustomControls;
using FenvoVo.Forms.MessageBox.Service;

using TickerChartLib;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;

using TickerChartLive.Loaders.Base;
using TickerChartLive.Loaders.Community.PublishChart;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Services.Community.PublishChart.State;
using TickerChartLive.Services.Community.PublishChart.State.Drawings;
using TickerChartLive.Services.Community.PublishChart.State.Indicators;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Screens.Chart;
#endregion
namespace TickerChartLive.Services.Community.PublishChart
{
    /// <summary>
    /// Only one instance exists, reached through Instance; the constructor is private.
    /// </summary>
    public class PublishChartService
    {
        #region Fields

        /// <summary>
        /// Set once in the constructor to every type from a non-dynamic loaded assembly that
        /// derives from IndicatorBase, directly or indirectly; IsSupportedIndicatorType walks it in
        /// that order.
        /// </summary>
        private List<Type> _supportedIndicatorTypes;

        /// <summary>
        /// Set once in the constructor to every type from a non-dynamic loaded assembly that
        /// derives from DrawingBase; IsSupportedDrawingType walks it in that order.
        /// </summary>
        private List<Type> _supportedDrawingTypes;

        /// <summary>
        /// Interval repeats accepted for intraday publishing: 1, 5, 10, 15, 30 and 60, set in the
        /// constructor.
        /// </summary>
        public readonly List<int> LstAllowedIntradayIntervalRepeatForPublishChart;
        /// <summary>
        /// Periods accepted for publishing, set in the constructor.
        /// </summary>
        public readonly List<TickerChartLive_Properties.EnumPeriods> LstAllowedPeriodsForPublishChart;

        /// <summary>
        /// Performs every server request; each worker method calls it on the background thread and
        /// then posts its response to the main form's thread.
        /// </summary>
        private readonly PublishChartLoader _publishChartLoader;

        /// <summary>
        /// Static, so it is shared by the whole process; IsUserHavePublisherProfile treats null or
        /// empty as having no profile.
        /// </summary>
        private static string _publisherProfileNickName;
        /// <summary>
        /// Created on the first read of Instance.
        /// </summary>
        private static PublishChartService _instance;
        #endregion

        #region Delegates

        /// <summary>
        /// The public callback types receive the loader's response on the main form's thread,
        /// because every worker posts them there with Control.BeginInvoke.
        /// </summary>
        public delegate void DelegateCanUpdateIdeaOnNewThreadCallBack(LoaderResponse<bool> response);

        public delegate void DelegateGetCategoriesFromServer(DelegateGetCategoriesFromServerCallBack callBack);

        public delegate void DelegateGetCategoriesFromServerCallBack(LoaderResponse<Dictionary<string, List<string>>> response);

        public delegate void DelegateGetIdeaInfoOnNewThreadCallBack(LoaderResponse<UpdatePublishChartInfo> response);

        public delegate void DelegateLoadPublisherProfile_CallBack(LoaderResponse<PublisherProfile> publisherProfileResponse);

        public delegate void DelegateSavePublisherProfile_CallBack(LoaderResponse<bool> response);

        public delegate void DelegateUpdateIdeaOnNewThreadCallBack(LoaderResponse_PublishChart response);

        public delegate void PublishChartOnNewThreadCallBack(LoaderResponse_PublishChart response);

        /// <summary>
        /// The private delegates wrap the worker methods so that their BeginInvoke runs each worker
        /// on a thread-pool thread while the caller returns at once.
        /// </summary>
        private delegate void DelegatePublishChartOnNewThread(PublishChartInfo publishChartInfo, PublishChartOnNewThreadCallBack callBack);

        private delegate void DelegateSearchForTags(string key, AutoCompleteTextBox_ServerSource.DelegateGetSearchResultCallBack callBack);

        private delegate void DelegateSavePublisherProfile(PublisherProfile publisherProfile, bool isNew, DelegateSavePublisherProfile_CallBack callBack);

        private delegate void DelegateGetPublisherProfile(DelegateLoadPublisherProfile_CallBack delegateLoadPublisherProfileCallBack);

        private delegate void DelegateCanUpdateIdea(string ideaName, DelegateCanUpdateIdeaOnNewThreadCallBack callBack);

        private delegate void DelegateGetIdeaInfo(string ideaName, DelegateGetIdeaInfoOnNewThreadCallBack callBack);

        private delegate void DelegateUpdateIdea(UpdatePublishChartInfo updatePublishChart, DelegateUpdateIdeaOnNewThreadCallBack callBack);

        /// <summary>
        /// Takes no callback; DeleteIdea reports a failure itself with a message box owned by
        /// parent.
        /// </summary>
        private delegate void DelegateDeleteIdea(IWin32Window parent, string ideaName);

        #endregion

        #region Supported indicators

        /// <summary>
        /// IsSubclassOf leaves out IndicatorBase itself but keeps abstract subclasses. Only
        /// assemblies already loaded when the instance is built are scanned, so handlers in
        /// assemblies loaded later are never found.
        /// </summary>
        private void FillSupportedIndicators()
        {
            _supportedIndicatorTypes = new List<Type>();

            // Dynamic assemblies are filtered out, so handler types emitted at runtime never enter
            // the list.
            var allAssemblies = AppDomain.CurrentDomain.GetAssemblies().Where(ass => !ass.IsDynamic).SelectMany(x => x.GetTypes()).ToList();

            foreach (var type in allAssemblies)
            {
                if (!type.IsSubclassOf(typeof(IndicatorBase)))
                {
                    continue;
                }

                _supportedIndicatorTypes.Add(type);
            }
        }

        /// <summary>
        /// Matching is by string: a handler must expose a public static EquivalentFML property,
        /// declared on it or inherited through FlattenHierarchy, and its value converted to string
        /// must equal type.ToString(), the full name of the formula type. Handlers without the
        /// property are skipped, the first match in list order wins, and with no match handlerType
        /// stays null and false is returned. For example, a formula type named A.B.Rsi matches a
        /// handler whose EquivalentFML yields "A.B.Rsi".
        /// </summary>
        public bool IsSupportedIndicatorType(Type type, out Type handlerType)
        {
            handlerType = null;

            foreach (var supportedIndicatorType in _supportedIndicatorTypes)
            {
                var pSupportedIndicatorType = supportedIndicatorType.GetProperty("EquivalentFML", BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);

                if (pSupportedIndicatorType == null)
                {
                    continue;
                }

                // GetValue with a null target reads the static property.
                var supportedIndicatorTypeStr = ConversionUtils.ToString(pSupportedIndicatorType.GetValue(null, null));

                if (type.ToString() != supportedIndicatorTypeStr)
                {
                    continue;
                }

                handlerType = supportedIndicatorType;

                return true;
            }

            return false;
        }

        /// <summary>
        /// type is expected to be the handlerType found by IsSupportedIndicatorType. Activator
        /// looks for a public constructor taking these five arguments in this order and throws
        /// MissingMethodException when none fits.
        /// </summary>
        public IndicatorBase CreateInstanceOfIndicatorBaseForThisIndicatorType(Type type, IndicatorsState indicatorsState, FormulaArea area, FormulaBase formula, FormulaPackage package, int areaIndex)
        {
            return (IndicatorBase)Activator.CreateInstance(type, indicatorsState, area, formula, package, areaIndex);
           
        }

        #endregion

        #region Supported drawings

        /// <summary>
        /// Uses the same scan as FillSupportedIndicators, for DrawingBase; only assemblies loaded
        /// at construction are seen.
        /// </summary>
        private void FillSupportedDrawings()
        {
            _supportedDrawingTypes = new List<Type>();

            var allAssemblies = AppDomain.CurrentDomain.GetAssemblies().Where(ass => !ass.IsDynamic).SelectMany(x => x.GetTypes()).ToList();

            foreach (var type in allAssemblies)
            {
                if (!type.IsSubclassOf(typeof(DrawingBase)))
                {
                    continue;
                }

                _supportedDrawingTypes.Add(type);
            }
        }

        /// <summary>
        /// Works like IsSupportedIndicatorType but needs two public static properties on the
        /// handler: EquivalentDrawing, compared with type.ToString(), and AllowedInitMethods, which
        /// must contain initMethod through a case-sensitive List.Contains. A handler lacking either
        /// property is skipped.
        /// </summary>
        public bool IsSupportedDrawingType(Type type, string initMethod, out Type handlerType)
        {
            handlerType = null;

            foreach (var supportedIndicatorType in _supportedDrawingTypes)
            {
                var pSupportedIndicatorType = supportedIndicatorType.GetProperty("EquivalentDrawing", BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
                var pSupportedInitMethod = supportedIndicatorType.GetProperty("AllowedInitMethods", BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);

                if (pSupportedIndicatorType == null || pSupportedInitMethod == null)
                {
                    continue;
                }

                var supportedIndicatorTypeStr = ConversionUtils.ToString(pSupportedIndicatorType.GetValue(null, null));
                // This cast requires the handler's AllowedInitMethods to be a List<string>; any
                // other value type throws here.
                var lstSupportedInitMethod = (List<string>)pSupportedInitMethod.GetValue(null, null);

                // Both tests must pass, so a handler for the right drawing type but with a
                // different init method is passed over and another handler for the same type later
                // in the list can still match.
                if (type.ToString() != supportedIndicatorTypeStr || !lstSupportedInitMethod.Contains(initMethod))
                {
                    continue;
                }

                handlerType = supportedIndicatorType;

                return true;
            }

            return false;
        }

        /// <summary>
        /// type is expected to be the handlerType found by IsSupportedDrawingType; Activator needs
        /// a public constructor taking a BaseObject and an int, in that order.
        /// </summary>
        public DrawingBase CreateInstanceOfDrawingBaseForThisDrawingType(Type type, BaseObject baseObject, int areaIndex)
        {
            return (DrawingBase)Activator.CreateInstance(type, baseObject, areaIndex);

        }

        #endregion

        /// <summary>
        /// Near and Far swap when GlobalFlags.IsArabic is set, treating the near edge as the right
        /// side. For example, Near gives "right" with IsArabic true and "left" otherwise. Center is
        /// unaffected, and any other value falls back to "left".
        /// </summary>
        public string ConvertHorizontalStringAlignmentToWebFormat(StringAlignment stringAlignment)
        {
            switch (stringAlignment)
            {
                case StringAlignment.Near:
                    return Common.GlobalFlags.IsArabic ? "right" : "left";
                case StringAlignment.Center:
                    return "center";
                case StringAlignment.Far:
                    return Common.GlobalFlags.IsArabic ? "left" : "right";
                default:
                    return "left";
            }
        }

        /// <summary>
        /// The vertical mapping has no right-to-left swap; any value outside the three cases gives
        /// "top".
        /// </summary>
        public string ConvertVerticalStringAlignmentToWebFormat(StringAlignment stringAlignment)
        {
            switch (stringAlignment)
            {
                case StringAlignment.Near:
                    return "top";
                case StringAlignment.Center:
                    return "middle";
                case StringAlignment.Far:
                    return "bottom";
                default:
                    return "top";
            }
        }

        /// <summary>
        /// DashDot and DashDotDot both become "dotteddashed", so the web output cannot tell them
        /// apart; Custom and any other style become "solid".
        /// </summary>
        public string ConvertDashStyleToWebFormat(DashStyle dashStyle)
        {
            switch (dashStyle)
            {
                case DashStyle.Solid:
                    return "solid";
                case DashStyle.Dash:
                    return "dashed";
                case DashStyle.Dot:
                    return "dotted";
                case DashStyle.DashDot:
                case DashStyle.DashDotDot:
                    return "dotteddashed";
                default:
                    return "solid";
            }
        }

        /// <summary>
        /// Applies the same mapping as ConvertDashStyleToWebFormat to the application's own
        /// LineStyle enum, with the same merging of DashDot and DashDotDot.
        /// </summary>
        public string ConvertLineStyleToWebFormat(TickerChartLive_Properties.LineStyle lineStyle)
        {
            switch (lineStyle)
            {
                case TickerChartLive_Properties.LineStyle.Solid:
                    return "solid";
                case TickerChartLive_Properties.LineStyle.Dash:
                    return "dashed";
                case TickerChartLive_Properties.LineStyle.Dot:
                    return "dotted";
                case TickerChartLive_Properties.LineStyle.DashDot:
                case TickerChartLive_Properties.LineStyle.DashDotDot:
                    return "dotteddashed";
                default:
                    return "solid";
            }
        }

        /// <summary>
        /// Alpha is dropped. Each channel is written as two uppercase hex digits and the whole
        /// string is then lowercased; for example, R 255, G 128, B 0 gives "#ff8000".
        /// </summary>
        public string ConvertToHex(Color c)
        {
            string strFormatted = "#{0}{1}{2}";

            string hex = string.Format(strFormatted, c.R.ToString("X2"), c.G.ToString("X2"), c.B.ToString("X2"));

            return hex.ToLower();
        }

        public string ConvertToRGBA(Color c)
        {
            // Alpha is scaled from 0–255 to 0–1. For example, A = 128 gives about 0.502. The
            // number is formatted with the invariant culture, so it always uses a decimal
            // point.
            return string.Format(CultureInfo.InvariantCulture, "rgba({0}, {1}, {2}, {3})", c.R, c.G, c.B, c.A / 255.0f);
        }

        /// <summary>
        /// Methods are paired onto shared codes. EMA, FEMA and every method not listed all give 0;
        /// for example, Hull gives 1 and KaufmanAMA gives 6. The value 5 is never returned.
        /// </summary>
        public int ConvertMovingAverageToWebInt(STD_MA_Method maMethod)
        {
            var r = 0;

            switch (maMethod)
            {
                case STD_MA_Method.AMA:
                case STD_MA_Method.DEMA:
                    r = 2;
                    break;
                case STD_MA_Method.EMA:
                case STD_MA_Method.FEMA:
                    r = 0;
                    break;
                case STD_MA_Method.HMA:
                case STD_MA_Method.Hull:
                    r = 1;
                    break;
                case STD_MA_Method.KAMA:
                case STD_MA_Method.KaufmanAMA:
                    r = 6;
                    break;
                case STD_MA_Method.SMA:
                case STD_MA_Method.SSMA:
                    r = 3;
                    break;
                case STD_MA_Method.TEMA:
                case STD_MA_Method.TSF:
                    r = 4;
                    break;
                default:
                    break;
            }

            return r;
        }

        /// <summary>
        /// The comparison runs after ToUpper, so "h" gives "High". "C", an empty string and any
        /// code not listed give "Close". source must not be null, since ToUpper on null throws a
        /// NullReferenceException.
        /// </summary>
        public string ConvertSourceToWebSource(string source)
        {
            var r = "Close";

            switch (source.ToUpper())
            {
                case "O":
                    r = "Open";
                    break;
                case "H":
                    r = "High";
                    break;
                case "L":
                    r = "Low";
                    break;
                case "HL/2":
                    r = "Median";
                    break;
                case "HLC/3":
                    r = "Typical";
                    break;
                default:
                    break;
            }

            return r;
        }

        /// <summary>
        /// Matching ignores case. "SESSION" and every unknown anchor both give 1, so an
        /// unrecognised anchor cannot be told apart from a session anchor. anchor must not be null.
        /// </summary>
        public int ConvertVWAPAnchorToWebSource(string anchor)
        {
            switch (anchor.ToUpper())
            {
                case "SESSION":
                    return 1;
                case "WEEK":
                    return 2;
                case "MONTH":
                    return 3;
                case "QUARTER":
                    return 4;
                case "YEAR":
                    return 5;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Only Arithmetic gives 1; every other value gives 2.
        /// </summary>
        public int ConvertChooseDiffMethodToWebInt(CHOOSE_Diff_Method diffType)
        {
            return diffType == CHOOSE_Diff_Method.Arithmetic ? 1 : 2;
        }

        /// <summary>
        /// Writes the file that PublishChartOnNewThread later attaches as ChartBitmapFilePath. The
        /// earlier file is deleted first, and the image is rendered through GetChartBitmap with the
        /// arguments false and true.
        /// </summary>
        public void PrepareChartBitmap(ChartScreen chartScreen)
        {
            if (File.Exists(Common.FilesPaths.PATH_TMP_PUBLISH_CHART_ChartBitmapFilePath))
            {
                File.Delete(Common.FilesPaths.PATH_TMP_PUBLISH_CHART_ChartBitmapFilePath);
            }

            var charBitmap = chartScreen.ChartContainer.TickerChartChartControlPrint.GetChartBitmap(false, true);

            // The PNG is encoded into memory first, and its bytes are then written to the file in
            // one call; FileMode.Create truncates any file that appeared since the delete.
            using (var ms = new MemoryStream())
            {
                using (var fs = new FileStream(FilesPaths.PATH_TMP_PUBLISH_CHART_ChartBitmapFilePath, FileMode.Create, FileAccess.ReadWrite))
                {
                    charBitmap.Save(ms, ImageFormat.Png);
                    var bitMapArray = ms.ToArray();
                    fs.Write(bitMapArray, 0, bitMapArray.Length);
                }
            }
        }

        /// <summary>
        /// Keeps the main area and any other area holding at least one formula with a handler, and
        /// gives each kept area its HeightPercent divided by the sum over the kept areas, so the
        /// shares add up to 1. For example, a main area of 60, a supported indicator area of 20 and
        /// an unsupported area of 20 give 0.75 and 0.25, and the third area is left out. With no
        /// kept areas the result is empty.
        /// </summary>
        public Dictionary<FormulaArea, double> GetAreasPercentages(FormulaAreaCollection areas)
        {
            double totalHeightPercent = 0.0;

            Dictionary<FormulaArea, double> areasPercentage = new Dictionary<FormulaArea, double>();

            for (int i = 0; i < areas.Count; ++i)
            {
                FormulaArea area = areas[i];

                if (!area.IsMain)
                {
                    bool hasSupportedIndicator = false;

                    // One supported formula is enough to keep the area, so the search stops at the
                    // first match.
                    foreach (FormulaBase currentFormula in area.Formulas)
                    {
                        Type type = null;

                        if (!IsSupportedIndicatorType(currentFormula.GetType(), out type))
                            continue;

                        hasSupportedIndicator = true;
                        break;
                    }

                    if (!hasSupportedIndicator)
                        continue;
                }

                totalHeightPercent = totalHeightPercent + area.HeightPercent;
                areasPercentage.Add(area, 0);
            }

            // The keys are copied into a new list because assigning through the indexer while
            // enumerating Keys can invalidate the enumerator.
            foreach (FormulaArea area in new List<FormulaArea>(areasPercentage.Keys))
                areasPercentage[area] = area.HeightPercent / totalHeightPercent;

            return areasPercentage;
        }

        #region Constructors and Properties

        /// <summary>
        /// True when the static nickname is neither null nor empty.
        /// </summary>
        public static bool IsUserHavePublisherProfile
        {
            get
            {
                return !string.IsNullOrEmpty(PublisherProfileNickName);
            }
        }

        public static string PublisherProfileNickName
        {
            get
            {
                return _publisherProfileNickName;
            }

            set
            {
                _publisherProfileNickName = value;
            }
        }

        /// <summary>
        /// The first read runs the constructor, including both assembly scans, so that first call
        /// takes the most time.
        /// </summary>
        public static PublishChartService Instance
        {
            get
            {
                return _instance ?? (_instance = new PublishChartService());
            }

        }

        /// <summary>
        /// The lists and the loader are set first and both scans run last; both IsSupported methods
        /// read the lists the scans fill.
        /// </summary>
        private PublishChartService()
        {
            LstAllowedIntradayIntervalRepeatForPublishChart = new List<int> { 1, 5, 10, 15, 30, 60 };
            LstAllowedPeriodsForPublishChart = new List<TickerChartLive_Properties.EnumPeriods> {
                TickerChartLive_Properties.EnumPeriods.Intraday,
                TickerChartLive_Properties.EnumPeriods.Daily,
                TickerChartLive_Properties.EnumPeriods.Weekly,
                TickerChartLive_Properties.EnumPeriods.Monthly,
                TickerChartLive_Properties.EnumPeriods.Quarterly,
                TickerChartLive_Properties.EnumPeriods.Semi,
                TickerChartLive_Properties.EnumPeriods.Annual,

                TickerChartLive_Properties.EnumPeriods.Manual,
                TickerChartLive_Properties.EnumPeriods.DayToDay,
                TickerChartLive_Properties.EnumPeriods._5_Day,
                TickerChartLive_Properties.EnumPeriods._1_Month,
                TickerChartLive_Properties.EnumPeriods._3_Month,
                TickerChartLive_Properties.EnumPeriods.YTD,
                TickerChartLive_Properties.EnumPeriods._6_Month,
                TickerChartLive_Properties.EnumPeriods._9_Month,
                TickerChartLive_Properties.EnumPeriods.AllData,
            };

            _publishChartLoader = new PublishChartLoader();

            FillSupportedIndicators();
            FillSupportedDrawings();
        }

        #endregion

        #region Prepare Publish Chart

        /// <summary>
        /// The order of steps is fixed: the temporary folder is rebuilt, then the chart state JSON
        /// is built and written, then the persistor XML, then the bitmap. The unsupported indicator
        /// and drawing lists and containsCustomIndicators come from the state builders.
        /// lstChartPredefinedTags is always a new, non-null list.
        /// </summary>
        public void PrePublish(ChartScreen chartScreen, out List<string> lstChartPredefinedTags, out List<string> lstUnSupportedIndicators, out List<string> lstUnSupportedDrawings, out bool containsCustomIndicators)
        {
            // The recursive delete removes everything under PATH_TMP, not only the publish files;
            // the check that follows then always finds the folder missing and creates it empty.
            if (Directory.Exists(FilesPaths.PATH_TMP))
            {
                Directory.Delete(FilesPaths.PATH_TMP, true);
            }

            if (!Directory.Exists(FilesPaths.PATH_TMP))
            {
                Directory.CreateDirectory(FilesPaths.PATH_TMP);
            }

            var chart = new ChartState(chartScreen);
            var chartStateJObject = chart.GetState();

            var predefinedTags = new PublishChartPredefinedTags(chartScreen);
            lstChartPredefinedTags = new List<string>();

            // The percentages are computed once and shared by PanelsState and IndicatorsState, so
            // both use the same set of kept areas.
            var areaPercentages = GetAreasPercentages(chartScreen.ChartContainer.ChartWinControl1.Chart.Areas);

            var areas = new PanelsState(chartScreen, areaPercentages);
            // Replaces the Areas entry inside ChartProperties. The state from ChartState.GetState
            // must already hold a ChartProperties object, because indexing a missing key returns
            // null and the second index then throws.
            chartStateJObject[SupportedChartStateKeys.ChartProperties.ToString()][SupportedChartPropertyStateKeys.Areas.ToString()] = areas.GetState();

            var indicatorsStateJArray = new IndicatorsState(chartScreen, areaPercentages).GetState(out lstUnSupportedIndicators, out containsCustomIndicators);

            // The is JArray test is false for null, so a null, non-array or empty result leaves
            // whatever ChartState placed under Indicators unchanged.
            if (indicatorsStateJArray is JArray
                && indicatorsStateJArray.Any())
            {
                chartStateJObject[SupportedChartStateKeys.Indicators.ToString()][SupportedIndicatorsStateKeys.Indicators.ToString()] = indicatorsStateJArray;
            }

            // The same replacement rule applies to drawings: only a non-empty array overwrites the
            // Drawings entry.
            var drawingStateJArray = new DrawingsState(chartScreen).GetState(out lstUnSupportedDrawings);

            if (drawingStateJArray is JArray
                && drawingStateJArray.Any())
            {
                chartStateJObject[SupportedChartStateKeys.Drawings.ToString()][SupportedDrawingsStateKeys.Drawings.ToString()] = drawingStateJArray;
            }

            if (predefinedTags.ChartPredefinedTags.Count > 0)
            {
                lstChartPredefinedTags.AddRange(predefinedTags.ChartPredefinedTags);
            }

            File.WriteAllText(FilesPaths.PATH_TMP_PUBLISH_CHART_ChartJsonFilePath, JsonConvert.SerializeObject(chartStateJObject, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii }));

            //Prepare persistor file
            var persistor = new TickerChartLive_Properties.ICHRFile();
            // The cast throws an InvalidCastException if the screen's Properties is not a
            // clsChartProperties. The symbol, period, custom dates, interval, repeat and extend
            // ratio then go into the persistor.
            var clsChartProperties = (TickerChartLive_Properties.clsChartProperties)chartScreen.Properties;

            persistor.Symbol = clsChartProperties.Symbol;
            persistor.Period = clsChartProperties.Period;
            persistor.CustomPeriodStartDate = clsChartProperties.CustomPeriodStartDate;
            persistor.CustomPeriodEndDate = clsChartProperties.CustomPeriodEndDate;
            persistor.Interval = clsChartProperties.Interval;
            persistor.IntervalRepeat = clsChartProperties.IntervalRepeat;
            persistor.ExtendRatio = clsChartProperties.ExtendRatio;

            persistor.ChartPersistor = new TickerChartLive_Properties.clsChartPersistor();
            persistor.ChartPersistor.ChartControlProperties = clsChartProperties.ChartPersistor.ChartControlProperties;
            persistor.ChartPersistor.Areas = clsChartProperties.ChartPersistor.Areas;
            // Only drawings stored under the current symbol are carried over. Drawings kept for
            // other symbols are left out, and if the symbol has none the dictionary stays empty.
            persistor.ChartPersistor.TechnicalDrawings = new SerializableDictionary<string, TickerChartLive_Properties.clsChartTechnicalDrawing>();

            if (clsChartProperties.ChartPersistor.TechnicalDrawings.ContainsKey(clsChartProperties.Symbol))
            {
                persistor.ChartPersistor.TechnicalDrawings.Add(clsChartProperties.Symbol, clsChartProperties.ChartPersistor.TechnicalDrawings[clsChartProperties.Symbol]);
            }

            // Held in a local of the base type because WriteProperties takes a ref parameter of
            // type clsProperties, and a ref argument must match that type exactly.
            TickerChartLive_Properties.clsProperties clsProperties = persistor;
            TickerChartLive_Properties.clsPropertiesReadWrite.WriteProperties(ref clsProperties, FilesPaths.PATH_TMP_PUBLISH_CHART_ChartPersistorXMLFilePath);

            //Prepare ChartGraph
            PrepareChartBitmap(chartScreen);
        }
        #endregion

        #region Publish Chart

        /// <summary>
        /// Attaches the three file paths that PrePublish wrote, so PrePublish must have run first.
        /// BeginInvoke then runs PublishChart on a thread-pool thread and this method returns at
        /// once.
        /// </summary>
        public void PublishChartOnNewThread(PublishChartInfo publishChartInfo, PublishChartOnNewThreadCallBack callBack)
        {
            publishChartInfo.ChartJsonFilePath = FilesPaths.PATH_TMP_PUBLISH_CHART_ChartJsonFilePath;
            publishChartInfo.ChartBitmapFilePath = FilesPaths.PATH_TMP_PUBLISH_CHART_ChartBitmapFilePath;
            publishChartInfo.ChartPersistorFilePath = FilesPaths.PATH_TMP_PUBLISH_CHART_ChartPersistorXMLFilePath;

            new DelegatePublishChartOnNewThread(PublishChart).BeginInvoke(publishChartInfo, callBack, null, null);
        }

        /// <summary>
        /// The loader call blocks the worker thread. The response is then handled on the main
        /// form's thread: on success both analysis refresh calls are made with 1 before the
        /// callback runs, and the callback gets the response whether or not it succeeded.
        /// </summary>
        private void PublishChart(PublishChartInfo publishChartInfo, PublishChartOnNewThreadCallBack callBack)
        {
            var response = _publishChartLoader.PublishChart(publishChartInfo);

            // Runs on the thread that owns the main form, so the refresh calls and the callback
            // may touch controls.
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate()
            {
                if (response.IsSuccess)
                {
                    AnalysisService.Instance.RefreshAnalysisFeed(1);
                    AnalysisService.Instance.RefreshMyAnalysis(1);
                }

                callBack(response);
            }));
        }

        #endregion

        #region Search for Tags

        public void SearchTagsOnNewThread(string key, AutoCompleteTextBox_ServerSource.DelegateGetSearchResultCallBack callBack)
        {
            new DelegateSearchForTags(SearchTags).BeginInvoke(key, callBack, null, null);
        }

        /// <summary>
        /// On failure the callback gets an empty list rather than null; key is passed to the loader
        /// unchanged.
        /// </summary>
        private void SearchTags(string key, AutoCompleteTextBox_ServerSource.DelegateGetSearchResultCallBack callBack)
        {
            var lstData = new List<string>();

            var response = _publishChartLoader.GetTags(key);

            if (response.IsSuccess)
            {
                lstData = response.Data;
            }

            // The list is wrapped in an object array so that Control.BeginInvoke passes it as the
            // callback's single argument.
            TcAppSharedMethods.MainForm.BeginInvoke(callBack, new object[] { lstData });
        }

        #endregion

        #region Save Publisher Profile

        public void SavePublisherProfileOnNewThread(PublisherProfile publisherProfile, bool isNew, DelegateSavePublisherProfile_CallBack callBack)
        {
            new DelegateSavePublisherProfile(SavePublisherProfile).BeginInvoke(publisherProfile, isNew, callBack, null, null);
        }

        /// <summary>
        /// For a new profile the nickname is checked first. If the check fails or reports the
        /// nickname as taken, that check response goes to the callback and nothing is saved.
        /// Otherwise, and always for an existing profile, the save response goes to the callback,
        /// so the callback may receive either response through the same LoaderResponse&lt;bool&gt;
        /// type.
        /// </summary>
        private void SavePublisherProfile(PublisherProfile publisherProfile, bool isNew, DelegateSavePublisherProfile_CallBack callBack)
        {
            if (isNew)
            {
                var checkIfExists = _publishChartLoader.CheckIfNickNameExists(publisherProfile.NickName);

                if (!checkIfExists.IsSuccess || checkIfExists.Data)
                {
                    TcAppSharedMethods.MainForm.BeginInvoke(callBack, new object[] { checkIfExists });

                    return;
                }
            }

            var savePublisherProfileResponse = _publishChartLoader.SavePublisherProfile(publisherProfile);
            TcAppSharedMethods.MainForm.BeginInvoke(callBack, new object[] { savePublisherProfileResponse });
        }
        #endregion

        #region Load Publisher Profile

        public void GetPublisherProfilerOnNewThread(DelegateLoadPublisherProfile_CallBack delegateLoadPublisherProfileCallBack)
        {
            new DelegateGetPublisherProfile(GetPublisherProfile).BeginInvoke(delegateLoadPublisherProfileCallBack, null, null);
        }

        /// <summary>
        /// Posts the loader's response as it is; PublisherProfileNickName is not set here.
        /// </summary>
        private void GetPublisherProfile(DelegateLoadPublisherProfile_CallBack delegateLoadPublisherProfileCallBack)
        {
            var getPublisherProfileResponse = _publishChartLoader.LoadPublisherProfile();
            TcAppSharedMethods.MainForm.BeginInvoke(delegateLoadPublisherProfileCallBack, new object[] { getPublisherProfileResponse });
        }
        #endregion

        #region Load Categories from Server

        public void GetCategoriesFromServerOnNewThread(DelegateGetCategoriesFromServerCallBack callBack)
        {
            new DelegateGetCategoriesFromServer(GetCategoriesFromServer).BeginInvoke(callBack, null, null);
        }

        /// <summary>
        /// The response is passed to the callback whole, whether it succeeded or failed.
        /// </summary>
        private void GetCategoriesFromServer(DelegateGetCategoriesFromServerCallBack callBack)
        {
            var response = _publishChartLoader.GetPublishChartCategories();

            TcAppSharedMethods.MainForm.BeginInvoke(callBack, new object[] { response });
        }

        #endregion

        #region Update and Delete Ideas

        public void CanUpdateIdeaOnNewThread(string ideaName, DelegateCanUpdateIdeaOnNewThreadCallBack callback)
        {
            new DelegateCanUpdateIdea(CanUpdateIdea).BeginInvoke(ideaName, callback, null, null);
        }

        /// <summary>
        /// The response is passed to the callback whole, whether it succeeded or failed.
        /// </summary>
        private void CanUpdateIdea(string ideaName, DelegateCanUpdateIdeaOnNewThreadCallBack callBack)
        {
            var response = _publishChartLoader.CanUpdateIdea(ideaName);

            TcAppSharedMethods.MainForm.BeginInvoke(callBack, new object[] { response });
        }

        public void GetIdeaInfoOnNewThread(string ideaName, DelegateGetIdeaInfoOnNewThreadCallBack callBack)
        {
            new DelegateGetIdeaInfo(GetIdeaInfo).BeginInvoke(ideaName, callBack, null, null);
        }

        /// <summary>
        /// The response is passed to the callback whole, whether it succeeded or failed.
        /// </summary>
        private void GetIdeaInfo(string ideaName, DelegateGetIdeaInfoOnNewThreadCallBack callBack)
        {
            var response = _publishChartLoader.GetIdeaInfo(ideaName);

            TcAppSharedMethods.MainForm.BeginInvoke(callBack, new object[] { response });
        }

        public void UpdateIdeaOnNewThread(UpdatePublishChartInfo updatePublishChart, DelegateUpdateIdeaOnNewThreadCallBack callBack)
        {
            new DelegateUpdateIdea(UpdateIdea).BeginInvoke(updatePublishChart, callBack, null, null);
        }

        /// <summary>
        /// Follows PublishChart: the loader call blocks the worker, and on the main form's thread a
        /// success triggers both analysis refresh calls before the callback runs.
        /// </summary>
        private void UpdateIdea(UpdatePublishChartInfo updatePublishChart, DelegateUpdateIdeaOnNewThreadCallBack callBack)
        {
            var response = _publishChartLoader.UpdateIdea(updatePublishChart);

            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate()
            {
                if (response.IsSuccess)
                {
                    AnalysisService.Instance.RefreshAnalysisFeed(1);
                    AnalysisService.Instance.RefreshMyAnalysis(1);
                }

                callBack(response);
            }));
        }

        /// <summary>
        /// Returns at once with no callback; the caller learns the outcome only through the refresh
        /// calls or the error box.
        /// </summary>
        public void DeleteIdeaOnNewThread(IWin32Window parent, string ideaName)
        {
            new DelegateDeleteIdea(DeleteIdea).BeginInvoke(parent, ideaName, null, null);
        }

        /// <summary>
        /// On failure an error box owned by parent is shown unless the session has expired, and
        /// nothing is refreshed. On success both analysis refresh calls are made with 1.
        /// </summary>
        private void DeleteIdea(IWin32Window parent, string ideaName)
        {
            var response = _publishChartLoader.DeleteIdea(ideaName);

            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate()
            {
                if (!response.IsSuccess)
                {
                    // A session-expired failure shows nothing here.
                    if (!response.IsSessionExpired)
                    {
                        MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("لم يتم حذف الفكرة", 56), "", TcTextTranslation.ArabizingFormText("خطأ", 24)), parent, false);
                    }

                    return;
                }

                AnalysisService.Instance.RefreshAnalysisFeed(1);
                AnalysisService.Instance.RefreshMyAnalysis(1);

            }));
        }
        #endregion

        /// <summary>
        /// The result comes entirely from the TextUtils check; no length or empty-string test is
        /// made here.
        /// </summary>
        public bool IsValidTag(string tag)
        {
            return TextUtils.CheckIfStringContainsArabicAndEnglishLettersNumbersDashesAndUnderscoresOnly(tag);
        }
    }
}
