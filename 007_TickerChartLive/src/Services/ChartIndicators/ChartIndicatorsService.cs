/*
 * Holds the catalogue of chart indicators a user can pick from: technical formulas grouped by
 * category, financial-statement ratios grouped by report type, custom scripts, comparison series,
 * and a set of favourite names. A single lazily created instance is reached through Instance, and
 * Init must run before any other member because it creates every collection and fills them in a
 * fixed order. Each technical entry is also filed under the All category and each financial entry
 * under FullReport, so searches and favourite lookups consult only those aggregate lists.
 * Favourites are kept as bare names, loaded from saved XML, an older delimited string or a
 * built-in default list, and written back as XML. IsAuthorizedIndicator maps a formula's runtime
 * type to the feature permission it needs.
 */
using Common;
using Common.ServerLogger;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using TickerChartInd.FormulaCreator;
using TickerChartLib;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.FinancialStatements;
using TickerChartLive.Services.IndicatorBuilder;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;


namespace TickerChartLive.Services.ChartIndicators
{
    /// <summary>
    /// The chart Indicators Service Class. Responsible for providing all indicators provided in Sydatro and is singleton
    /// </summary>
    public class ChartIndicatorsService
    {
        /// <summary>
        /// Dictionary holding list of sorted financial indicators with key FinancialStatementReportType
        /// </summary>
        private Dictionary<FinancialStatementReportType, SortedList<string, ChartIndicatorInfo>>
            _financialIndicators;

        /// <summary>
        /// Dictionary holding list of sorted technical indicators with key ChartTechnicalIndicatorCategory
        /// </summary>
        private Dictionary<ChartTechnicalIndicatorCategory, SortedList<string, ChartIndicatorInfo>>
            _technicalIndicators;

        /// <summary>
        /// List holding user (scripted) created indicators
        /// </summary>
        private SortedList<string, ChartIndicatorInfo> _customIndicators;

        /// <summary>
        /// List holding comparison (compare with) indicators
        /// </summary>
        private SortedList<string, ChartIndicatorInfo> _comparisonIndicators;

        /// <summary>
        /// List holding user favorite indicators
        /// </summary>
        private SortedSet<string> _favoriteIndicators;

        /// <summary>
        /// Gathering instance. Can only be instantiated once and use ChartIndicatorsService.Instance to retrieve it
        /// </summary>
        public static ChartIndicatorsService Instance
        {
            // The first read creates the instance and later reads return that same object. Every
            // collection is still null at this point, so Init has to be called before any other
            // member touches the service.
            get { return m_Instance ?? (m_Instance = new ChartIndicatorsService()); }
        }

        /// <summary>
        /// Backing field for Instance; it stays null until Instance is first read.
        /// </summary>
        private static ChartIndicatorsService m_Instance;

        /// <summary>
        /// Private, so Instance is the only way to obtain the service.
        /// </summary>
        private ChartIndicatorsService()
        {
        }

        /// <summary>
        /// Called whenever the service will be first used to initialize the needed indicators
        /// </summary>
        public void Init()
        {
            // Every collection is replaced with a new empty one first, so calling Init again
            // discards all earlier entries and favourites instead of adding to them. If a loader
            // throws, the loaders after it are skipped and the service keeps whatever was filled
            // up to that point.
            try
            {
                _financialIndicators = new Dictionary<FinancialStatementReportType, SortedList<string, ChartIndicatorInfo>>();
                _technicalIndicators = new Dictionary<ChartTechnicalIndicatorCategory, SortedList<string, ChartIndicatorInfo>>();
                _customIndicators = new SortedList<string, ChartIndicatorInfo>();
                _comparisonIndicators = new SortedList<string, ChartIndicatorInfo>();
                _favoriteIndicators = new SortedSet<string>();

                // Technical, financial, comparison and custom lists are filled before favourites.
                // Favourites are stored only as names, so this order does not change what gets
                // loaded, but every list is already populated by the time GetFavoriteIndicators
                // resolves those names.
                LoadOtherStaticIndicators();
                LoadFinancialIndicators();
                LoadComparisonIndicators();
                LoadCustomIndicators();

                LoadFavoriteIndicators();
            }
            catch (Exception exception)
            {
                // Init reports failures only through the log; its caller sees no exception from
                // the loaders.
                ServerLogger.Instance.LogError(exception);
            }
        }

        private void LoadFavoriteIndicators()
        {
            // Exactly one source is used, in priority order: the saved XML if it is non-empty,
            // otherwise the older usage string, otherwise the built-in defaults. Defaults apply
            // only when both saved values are null or empty, so a saved value that parses to
            // nothing leaves the favourites empty.
            if (!string.IsNullOrEmpty(ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.ChartFavouriteIndicatorsXML))
            {
                LoadNewFormatFavoriteIndicator(ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.ChartFavouriteIndicatorsXML);
            }
            else if (!string.IsNullOrEmpty(ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.IndicatorsUsageString))
            {
                LoadOldFormatFavoriteIndicator(ApplicationStateService.Instance.ApplicationProperties.ChartGlobaleProperties.IndicatorsUsageString);
            }
            else
            {
                LoadDefaultFavoriteIndicators();
            }
        }

        /// <summary>
        /// Seeds ten formula strings as favourites. They are stored as plain names, and
        /// GetFavoriteIndicators shows one only when some collection holds an entry whose key
        /// equals that exact string; the numeric arguments are kept verbatim as part of the text.
        /// </summary>
        private void LoadDefaultFavoriteIndicators()
        {
            AddIndicatorToFavorite("Bb[High](45823, 0, 20)");

            AddIndicatorToFavorite("pivotPoint[close](218600, 0)");
            AddIndicatorToFavorite("longParabolicSar[high, low](218600, 2.5e-2, 2.5e-2, 1.5e-1)");
            AddIndicatorToFavorite("priceTrendReversal[close, open](218600, 2e+0)");
            AddIndicatorToFavorite("macd[close](11325100, 26, 12, 9)");
            AddIndicatorToFavorite("pm[close, open](206450, 14)");
            AddIndicatorToFavorite("traderElderBullPower[high, close](9630800, 13)");
            AddIndicatorToFavorite("typicalPrice[close, high, low]");
            AddIndicatorToFavorite("tema[close](17068700, 26)");
            AddIndicatorToFavorite("rsi[close](45701, 14)");

        }

        /// <summary>
        /// Reads favourites from XML text: the text of every libDescription element becomes one
        /// favourite name, wherever that element sits below the root.
        /// </summary>
        private void LoadNewFormatFavoriteIndicator(string format)
        {
            try
            {
                if (!string.IsNullOrEmpty(format))
                {
                    // Drops everything before the root tag, such as an XML declaration, so parsing
                    // starts at XMLRoot. If the tag is missing, IndexOf returns -1 and Substring
                    // throws; the catch below logs it, no favourites are added, and there is no
                    // fallback to the defaults.
                    format = format.Substring(format.IndexOf("<XMLRoot>"));

                    using (var reader = new XmlTextReader(new StringReader(format)))
                    {
                        // DTDs are skipped and no resolver is set, so the reader fetches no
                        // external entities or documents while parsing the saved text.
                        reader.DtdProcessing = DtdProcessing.Ignore;
                        reader.XmlResolver = null;

                        while (reader.Read())
                        {
                            // ReadString returns the element's text with XML escapes such as &amp;
                            // turned back into characters, which matches how
                            // GetFavoriteIndicatorsXml escapes names on write.
                            if (reader.IsStartElement() && reader.Name == "libDescription")
                            {
                                AddIndicatorToFavorite(reader.ReadString());
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // A malformed document stops reading at the bad spot; names read before the error
                // stay in the favourites set.
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Parses the older favourites string: entries are separated by the literal text xx, and
        /// within an entry only the part before the first semicolon is used as the name.
        /// </summary>
        private void LoadOldFormatFavoriteIndicator(string format)
        {
            try
            {
                if (!string.IsNullOrEmpty(format))
                {
                    // Example: "<rsi>;4xx<macd>;1xx" splits into "<rsi>;4", "<macd>;1" and a
                    // trailing empty piece; the empty piece is skipped by the check inside the
                    // loop.
                    string[] indicators = format.Split(new[] { "xx" }, StringSplitOptions.None);
                    foreach (string i in indicators)
                    {
                        if (!(string.IsNullOrEmpty(i)))
                        {
                            // DecodeName turns _xHHHH_ escape sequences back into the characters
                            // they encode, so names stored in XML-name form return to their plain
                            // text.
                            string indicatorName = XmlConvert.DecodeName(i.Split(';')[0]);
                            // Trimming '>' first and then '<' strips the angle brackets from both
                            // ends: "<rsi>" becomes "<rsi" and then "rsi".
                            indicatorName = indicatorName.Trim('>').Trim('<');
                            AddIndicatorToFavorite(indicatorName);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // An error in any entry ends the loop; entries added before it are kept.
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Serialises the favourite names, in the set's sorted order, into the
        /// root-and-libDescription layout that LoadNewFormatFavoriteIndicator reads back. Every
        /// stored name is written, including names that no longer resolve to an indicator. Returns
        /// null if writing fails, so callers must handle null.
        /// </summary>
        public string GetFavoriteIndicatorsXml()
        {
            StringBuilder strBuilder;
            XmlWriter wrtr;

            try
            {
                strBuilder = new StringBuilder();
                // Writing into a StringBuilder puts an XML declaration before the root; the loader
                // skips ahead to the root tag, so the declaration has no effect on reload.
                using (wrtr = XmlWriter.Create(strBuilder))
                {
                    wrtr.WriteStartDocument();
                    wrtr.WriteStartElement("XMLRoot");

                    foreach (var indicatorName in _favoriteIndicators)
                    {
                        // WriteElementString escapes characters such as < and & in the name, so
                        // formula text with brackets or quotes survives a round trip.
                        wrtr.WriteElementString("libDescription", indicatorName);
                    }

                    wrtr.WriteEndElement();
                    // Flushing before the using block ends makes sure all written content is in
                    // the builder when ToString runs afterwards.
                    wrtr.Flush();
                }

                return strBuilder.ToString();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                // Null marks failure; an empty favourites set still produces a document with an
                // empty root element.
                return null;
            }
        }

        /// <summary>
        /// Compares the indicator's Name against the stored favourite strings; passing null for
        /// indicatorInfo throws.
        /// </summary>
        public bool IsFavoriteIndicator(ChartIndicatorInfo indicatorInfo)
        {
            return _favoriteIndicators.Contains(indicatorInfo.Name);
        }

        /// <summary>
        /// Duplicates are ignored, so adding the same name twice leaves one entry. There is no
        /// check that the name matches a known indicator; unresolved names are kept and are only
        /// filtered out when GetFavoriteIndicators looks them up.
        /// </summary>
        public void AddIndicatorToFavorite(string indicatorName)
        {
            if (!_favoriteIndicators.Contains(indicatorName))
            {
                _favoriteIndicators.Add(indicatorName);
            }
        }

        /// <summary>
        /// Removing a name that is not a favourite does nothing.
        /// </summary>
        public void RemoveIndicatorFromFavorite(ChartIndicatorInfo indicatorInfo)
        {
            if (_favoriteIndicators.Contains(indicatorInfo.Name))
            {
                _favoriteIndicators.Remove(indicatorInfo.Name);
            }
        }

        /// <summary>
        /// Resolves each favourite name to an indicator object, looking in the technical All list,
        /// then custom scripts, then comparisons, then the financial FullReport list; the first hit
        /// wins. Names found nowhere are left out of the result but stay in the set. The result
        /// follows the set's sorted order and is a new list on each call.
        /// </summary>
        public List<ChartIndicatorInfo> GetFavoriteIndicators()
        {
            var indList = new List<ChartIndicatorInfo>();

            foreach (var indName in _favoriteIndicators)
            {
                // The category is checked first because the dictionary holds a category only after
                // at least one indicator was added to it, and indexing a missing key would throw.
                if (_technicalIndicators.ContainsKey(ChartTechnicalIndicatorCategory.All) && _technicalIndicators[ChartTechnicalIndicatorCategory.All].ContainsKey(indName))
                {
                    indList.Add(_technicalIndicators[ChartTechnicalIndicatorCategory.All][indName]);
                }
                else if (_customIndicators.ContainsKey(indName))
                {
                    indList.Add(_customIndicators[indName]);
                }
                else if (_comparisonIndicators.ContainsKey(indName))
                {
                    indList.Add(_comparisonIndicators[indName]);
                }
                else if (_financialIndicators.ContainsKey(FinancialStatementReportType.FullReport) && _financialIndicators[FinancialStatementReportType.FullReport].ContainsKey(indName))
                {
                    indList.Add(_financialIndicators[FinancialStatementReportType.FullReport][indName]);
                }
            }

            return indList;
        }


        /// <summary>
        /// Registers the built-in technical formulas. Each call with a category other than All also
        /// files the same object under All, so the All block further down only adds formulas whose
        /// Name is not already there; for a repeated Name the first object registered is kept. The
        /// numeric arguments inside each formula string are passed through unchanged.
        /// </summary>
        private void LoadOtherStaticIndicators()
        {
            //HISTO LIQ
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.HistoricalLiquidity, "Liquidity Value", "liquidityValue(0.9)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.HistoricalLiquidity, "Liquidity Net Value", "liquidityNetValue(0.9)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.HistoricalLiquidity, "Liquidity Volume", "liquidityVolume(0.9)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.HistoricalLiquidity, "Liquidity Net Volume", "liquidityNetVolume(0.9)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.HistoricalLiquidity, "Accumulated Net Value", "AccumulatedNetValue(20,0.9)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.HistoricalLiquidity, "Accumulated Net Volume", "AccumulatedNetVolume(20,0.9)");

            //TECHNICALS BAND
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.Bands, "BB MA", "Bb[Close](45823, 0, 20)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.Bands, "BB Top", "Bb[High](45823, 0, 20)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.Bands, "BB Bottom", "Bb[Low](45823, 0, 20)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.Bands, "Keltner Channels Top", "Kch[High](45806, 1.5, 10)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.Bands, "Keltner Channels Bottom", "Kch[Low](45806, 1.5, 10)");

            //VOLUME PROFILE
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.VolumeProfile, "Fixed region profile", "FixedRegionProfile(10, 30)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.VolumeProfile, "Total Volume", "totalVolume()");

            //TECHNICAL
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.MovingAverages, "Exponential Moving Average Sydatro", "ema[Close](123550, 20)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.MovingAverages, "Exponential Moving Average Stockcharts", "emaStockCharts[Close](123550, 20)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.MovingAverages, "Hull Moving Average", "hma[Open](42907, 20)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.MovingAverages, "Hull Moving Average 3 Arguments", "hma[Open, High, Low](218600, 20)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.MovingAverages, "Triple Exponential Moving Average", "tema[Close](17068700, 26)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.MovingAverages, "Weighted Moving Average", "wma[Close](45852, 10)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.MovingAverages, "Simple Moving Average", "sma[Close](45840, 10)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.MovingAverages, "Adx", "adx[Close](11325100, 14)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.MovingAverages, "Parabolic Sar", "psar[Close](218600, 2.5e-2, 2.5e-2, 1.5e-1)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.MovingAverages, "Long Parabolic Sar", "longParabolicSar[High, Low](218600, 2.5e-2, 2.5e-2, 1.5e-1)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.MovingAverages, "PM", "pm[Close, Open](206450, 14)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.MovingAverages, "Price Trend Reversal", "priceTrendReversal[Close, Open](218600, 2.25)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.MovingAverages, "Trader Elder Bull Power", "traderElderBullPower[Close, High](9630800, 13)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.MovingAverages, "Pivot Point Low", "pivotPoint[Low](218600, 0)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.MovingAverages, "Pivot Point Close", "pivotPoint[Close](218600, 0)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.MovingAverages, "Pivot Point High", "pivotPoint[High](218600, 0)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.MovingAverages, "Macd", "macd[Close](11325100, 26, 12, 9)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.MovingAverages, "Macd Signal", "macdSignal[Close](11325100, 26, 12, 9)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.MovingAverages, "Macd Hist", "macdHistogram[Close](11325100, 26, 12, 9)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.MovingAverages, "Rsi", "rsi[Close](45701, 14)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.MovingAverages, "Stochastics Low", "stochasticsLow(9630800, 17)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.MovingAverages, "Stochastics High", "stochasticsHigh(9630800, 17)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.MovingAverages, "Stellar Close", "stellarClose(9630800, 17)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.MovingAverages, "Stellar Low", "stellarLow(9630800, 17)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.MovingAverages, "Stellar High", "stellarHigh(9630800, 17)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.MovingAverages, "Typical Price", "typicalPrice[Close, High, Low]");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.MovingAverages, "Weighted Close", "weightedClose[Close, High, Low]");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.MovingAverages, "Median Price", "medianPrice[High, Low]");

            // From here entries go straight to All. Entries already filed under All by the
            // category calls above are skipped when their Name matches, while entries that appear
            // only here, such as Adl, Chaikin Money Flow and the two A/D lines, are listed under
            // All and no other category.
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Exponential Moving Average Sydatro", "ema[Close](123550, 20)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Exponential Moving Average Stockcharts", "emaStockCharts[Close](123550, 20)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Hull Moving Average", "hma[Open](42907, 20)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Hull Moving Average 3 Arguments", "hma[Open, High, Low](218600, 20)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Triple Exponential Moving Average", "tema[Close](17068700, 26)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Weighted Moving Average", "wma[Close](45852, 10)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Simple Moving Average", "sma[Close](45840, 10)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Adx", "adx[Close](11325100, 14)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Parabolic Sar", "psar[Close](218600, 2.5e-2, 2.5e-2, 1.5e-1)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Long Parabolic Sar", "longParabolicSar[High, Low](218600, 2.5e-2, 2.5e-2, 1.5e-1)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "PM", "pm[Close, Open](206450, 14)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Price Trend Reversal", "priceTrendReversal[Close, Open](218600, 2.25)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Trader Elder Bull Power", "traderElderBullPower[Close, High](9630800, 13)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Adl", "adl[Close, High,Low, Volume](9630800)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Chaikin Money Flow", "chaikinMoneyFlow[Close, High, Low, Volume](9630800, 13)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "BB MA", "Bb[Close](45823, 0, 20)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "BB Top", "Bb[High](45823, 0, 20)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "BB Bottom", "Bb[Low](45823, 0, 20)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Keltner Channels Top", "Kch[High](45806, 1.5, 10)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Keltner Channels Bottom", "Kch[Low](45806, 1.5, 10)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Liquidity Value", "LiquidityValue(0.9)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Liquidity Net Value", "LiquidityNetValue(0.9)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Liquidity Volume", "LiquidityVolume(0.9)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Liquidity Net Volume", "LiquidityNetVolume(0.9)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Accumulated Net Value", "AccumulatedNetValue(20,0.9)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Accumulated Net Volume", "AccumulatedNetVolume(20,0.9)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Fixed region profile", "FixedRegionProfile(10, 30)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Total Volume", "totalVolume()");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Pivot Point Low", "pivotPoint[Low](218600, 0)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Pivot Point Close", "pivotPoint[Close](218600, 0)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Pivot Point High", "pivotPoint[High](218600, 0)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Macd", "macd[Close](11325100, 26, 12, 9)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Macd Signal", "macdSignal[Close](11325100, 26, 12, 9)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Macd Hist", "macdHistogram[Close](11325100, 26, 12, 9)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Rsi", "rsi[Close](45701, 14)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Stochastics Low", "stochasticsLow(9630800, 17)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Stochastics High", "stochasticsHigh(9630800, 17)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Stellar Close", "stellarClose(9630800, 17)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Stellar Low", "stellarLow(9630800, 17)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Stellar High", "stellarHigh(9630800, 17)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Typical Price", "typicalPrice[Close, High, Low]");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Weighted Close", "weightedClose[Close, High, Low]");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "Median Price", "medianPrice[High, Low]");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "A/D line General", "ADLineGeneral(2, 1, 14)");
            AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, "A/D line Sectoral", "ADLineSector(2, 1, 14)");
        }

        /// <summary>
        /// Registers the financial-statement formulas. The integer in each call is the index for
        /// the translated display text, and the trailing ranges become selectable tags, with the
        /// first range forming the default name. Each entry is also filed under FullReport, so two
        /// calls that yield the same Name keep only the first one there, even when they use
        /// different report types.
        /// </summary>
        private void LoadFinancialIndicators()
        {
            //M.S.
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 0, "BOOK_VALUE_PER_SHARE", TickerChartLive_Properties.CompanyFinancialStatementRange.Semi);

            //D.R
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 1, "REAL_DEBT_TO_MARKET", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi);
            //FR
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 3, "CASH_FROM_OPERATING_ACTIVITIES/(TOTAL_CURRENT_LIABILITIES - SHORT_TERM_DEBT - CURRENT_PORTION_LONG_TERM_DEBT)", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi);
            //D/E
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 4, "TOTAL_LIABILITIES / TOTAL_EQUITY", TickerChartLive_Properties.CompanyFinancialStatementRange.Annual);

            //RI
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 5, "PROFIT_MARGIN_Q", TickerChartLive_Properties.CompanyFinancialStatementRange.Semi);

            //ROA
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 6, "RETURN_ON_ASSETS_Q", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim);
            //BETA RATIO
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 7, "QUOTE_BETA", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi);
            //cash Ratio
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 8, "CASH_RATIO", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi);
            //ROE
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 9, "RETURN_ON_EQUITY_PER_SHARE", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi);
            //Im coverage
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 10, "EBIT / NET_INTEREST_EXPENSE", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi, TickerChartLive_Properties.CompanyFinancialStatementRange.Annual);
            //Rac ratio
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 12, "DAYS_RECEIVABLES_OUTSTANDING", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi);
            //NAC
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 11, "DAYS_PAYABLES_OUTSTANDING", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi, TickerChartLive_Properties.CompanyFinancialStatementRange.Annual);
            //NIR
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 13, "DAYS_INVENTORY_OUTSTANDING", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi);
            //Liq current
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 14, "TOTAL_CURRENT_ASSETS / TOTAL_CURRENT_LIABILITIES", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi, TickerChartLive_Properties.CompanyFinancialStatementRange.Annual);
            //Liq. Qui
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 15, "(TOTAL_CURRENT_ASSETS - INVENTORY) / TOTAL_CURRENT_LIABILITIES", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi, TickerChartLive_Properties.CompanyFinancialStatementRange.Annual);
            //ROT
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 16, "EBITDA / SALES_Q", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi, TickerChartLive_Properties.CompanyFinancialStatementRange.Annual);
            //AR
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 17, "SALES_GROWTH_ANNUAL", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi, TickerChartLive_Properties.CompanyFinancialStatementRange.Annual);
            //CFQ
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 18, "EBITDA / INTEREST_EXPENSE_ON_DEBT + SHORT_TERM_DEBT + CURRENT_PORTION_LONG_TERM_DEBT", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi, TickerChartLive_Properties.CompanyFinancialStatementRange.Annual);
            //EPS
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 19, "EPS_DILUTED_Q", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi, TickerChartLive_Properties.CompanyFinancialStatementRange.Annual);
            //PER
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 20, "PE_RATIO", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi, TickerChartLive_Properties.CompanyFinancialStatementRange.Annual);
            //DY
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 21, "100*DVD_PAY_RATIO_Q", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi, TickerChartLive_Properties.CompanyFinancialStatementRange.Annual);

            // Several calls from here on reuse formulas registered above, some with a different
            // report type or range list; each one adds a new entry only if its Name is not already
            // present in the target list.
            AddFinancialIndicator(FinancialStatementReportType.MarketRatio, 22, "BOOK_VALUE_PER_SHARE", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi, TickerChartLive_Properties.CompanyFinancialStatementRange.Annual);
            AddFinancialIndicator(FinancialStatementReportType.MarketRatio, 23, "DAYS_RECEIVABLES_OUTSTANDING", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi, TickerChartLive_Properties.CompanyFinancialStatementRange.Annual);
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 25, "CASH_FROM_OPERATING_ACTIVITIES/(TOTAL_CURRENT_LIABILITIES - SHORT_TERM_DEBT - CURRENT_PORTION_LONG_TERM_DEBT)", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi);
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 26, "REAL_DEBT_TO_MARKET", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi);
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 27, "TOTAL_LIABILITIES / TOTAL_EQUITY", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi);
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 28, "TOTAL_CURRENT_ASSETS / TOTAL_CURRENT_LIABILITIES", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi);
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 29, "(TOTAL_CURRENT_ASSETS - INVENTORY) / TOTAL_CURRENT_LIABILITIES", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi);
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 30, "TOTAL_CURRENT_LIABILITIES", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi);
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 31, "(TOTAL_ASSETS - INTANGIBLE_ASSETS) - (TOTAL_LIABILITIES - (TOTAL_DEBT - TBILL_ST_INVESTMENTS))", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi, TickerChartLive_Properties.CompanyFinancialStatementRange.Annual);

            AddFinancialIndicator(FinancialStatementReportType.CashFlow, 32, "DAYS_PAYABLES_OUTSTANDING", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi);
            AddFinancialIndicator(FinancialStatementReportType.CashFlow, 33, "NET_INVESTMENT", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi);
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 34, "DAYS_INVENTORY_OUTSTANDING", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim);
            AddFinancialIndicator(FinancialStatementReportType.Ratios, 35, "PROFIT_MARGIN_Q", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi, TickerChartLive_Properties.CompanyFinancialStatementRange.Annual);
            AddFinancialIndicator(FinancialStatementReportType.Ratios, 36, "RETURN_ON_ASSETS_Q", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi, TickerChartLive_Properties.CompanyFinancialStatementRange.Annual);
            AddFinancialIndicator(FinancialStatementReportType.Ratios, 37, "RETURN_ON_EQUITY_PER_SHARE", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi, TickerChartLive_Properties.CompanyFinancialStatementRange.Annual);
            AddFinancialIndicator(FinancialStatementReportType.Ratios, 38, "EBIT / INTEREST_EXPENSE_ON_DEBT + SHORT_TERM_DEBT + CURRENT_PORTION_LONG_TERM_DEBT", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi, TickerChartLive_Properties.CompanyFinancialStatementRange.Annual);
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 40, "EBITDA / INTEREST_EXPENSE_ON_DEBT + SHORT_TERM_DEBT + CURRENT_PORTION_LONG_TERM_DEBT", TickerChartLive_Properties.CompanyFinancialStatementRange.Annual);
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 41, "EBITDA / NET_INTEREST_EXPENSE", TickerChartLive_Properties.CompanyFinancialStatementRange.Annual);
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 42, "EBITDA / SALES_Q", TickerChartLive_Properties.CompanyFinancialStatementRange.Annual);
            AddFinancialIndicator(FinancialStatementReportType.CashFlow, 46, "TOTAL_DEBT / TOTAL_EQUITY", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi);
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 47, "CASH_RATIO", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi, TickerChartLive_Properties.CompanyFinancialStatementRange.Annual);
            AddFinancialIndicator(FinancialStatementReportType.BalanceSheet, 48, "QUOTE_BETA", TickerChartLive_Properties.CompanyFinancialStatementRange.Interim, TickerChartLive_Properties.CompanyFinancialStatementRange.Semi);
        }

        /// <summary>
        /// Registers the three compare-with series. The display names come from the translation
        /// table by index, and the formula text is kept as given, including its trailing semicolon.
        /// </summary>
        private void LoadComparisonIndicators()
        {
            AddComparisonIndicator(TcTextTranslation.ArabizingFormText("Company", 0), "company();");
            AddComparisonIndicator(TcTextTranslation.ArabizingFormText("Comparison to General Market Price", 1), "generalMarketPrice();");
            AddComparisonIndicator(TcTextTranslation.ArabizingFormText("Comparison to Sector Market Price", 2), "sectorMarketPrice();");
        }

        /// <summary>
        /// Generic method responsible for loading financial indicators into the chart
        /// </summary>
        /// <param name="category"></param>
        /// <param name="descriptionNumber"></param>
        /// <param name="name"></param>
        /// <param name="lstRange"></param>
        private void AddFinancialIndicator(FinancialStatementReportType category, int descriptionNumber, string name, params TickerChartLive_Properties.CompanyFinancialStatementRange[] lstRange)
        {
            // Builds one tag per range, in the order given. Example: name "PE_RATIO" with Interim,
            // Semi and Annual gives tags PE_RATIO(Interim), PE_RATIO(Semi) and PE_RATIO(Annual),
            // because formatting an enum value writes its member name.
            var listIndicatorTags = new List<ChartIndicatorTagInfo>();

            foreach (var range in lstRange)
            {
                var chartIndicatorTag = new ChartIndicatorTagInfo();
                // Tag text comes from FinancialIndicatorsService through
                // TranslateCompanyFinancialStatementRange, so it follows that service's
                // translation of the range.
                chartIndicatorTag.Text = this.TranslateCompanyFinancialStatementRange(range);
                chartIndicatorTag.NameWithParam = string.Format("{0}({1})", name, range);
                listIndicatorTags.Add(chartIndicatorTag);
            }

            //main indicator first tag
            var indicatorName = string.Format("{0}({1})", name, lstRange[0]);
            // The first range sets the indicator's own formula name, which is PE_RATIO(Interim) in
            // the example above. At least one range must be passed: with none, lstRange[0] throws
            // IndexOutOfRangeException. The display text is the translated Financial-Statement
            // entry at descriptionNumber.
            var financialIndicator = new ChartIndicatorInfo(TcTextTranslation.ArabizingFormText("Financial-Statement", descriptionNumber), indicatorName, listIndicatorTags);

            // Hands off to the overload that files the entry under its report type and under
            // FullReport.
            AddFinancialIndicator(financialIndicator, category);
        }

        /// <summary>
        /// Search the indicators windows
        /// </summary>
        /// <param name="searchKeyWord">key word to search for in the indicator names</param>
        /// <returns>the matching indicators</returns>
        public List<ChartIndicatorInfo> SearchForIndicatorByName(string searchKeyWord)
        {
            // First we search in the All technical indicators
            var indicators = SearchForTechnicalIndicatorsByName(searchKeyWord);
            // Second we search in the company financial indicators
            var financialIndicators = SearchForFinancialIndicatorsByName(searchKeyWord);
            // Third we search in the my scripts 
            var customIndicators = SearchForCustomIndicatorsByName(searchKeyWord);
            // Fourth we search in the comparison indicators
            var comparisonIndicators = SearchForComparisonIndicatorsByName(searchKeyWord);

            // Results are concatenated in a fixed order: technical, financial, custom, comparison,
            // and each group keeps its own sorted order. Matching is a case-insensitive substring
            // test on Name, so an empty keyword returns every indicator, and a null keyword throws
            // as soon as any collection has an entry to test.
            return indicators.Concat(financialIndicators).Concat(customIndicators).Concat(comparisonIndicators).ToList();
        }

        /// <summary>
        /// Search the indicators windows
        /// </summary>
        /// <param name="searchKeyWord">key word to search for in the indicator names</param>
        /// <returns>the matching technical indicators</returns>
        private List<ChartIndicatorInfo> SearchForTechnicalIndicatorsByName(string searchKeyWord)
        {
            // Only the All list is searched because every technical entry is filed there. All
            // exists only after some technical indicator has been added; before that an empty list
            // is returned.
            if (!_technicalIndicators.ContainsKey(ChartTechnicalIndicatorCategory.All))
            {
                return new List<ChartIndicatorInfo>();
            }

            // Both sides are lowercased, so a keyword MACD matches a name containing macd; copying
            // Values into a new list lets FindAll return a list independent of the stored
            // collection.
            return new List<ChartIndicatorInfo>(_technicalIndicators[ChartTechnicalIndicatorCategory.All].Values).FindAll(
                    cus => cus.Name.ToLower().Contains(searchKeyWord.ToLower()));
        }

        /// <summary>
        /// Search the indicators windows
        /// </summary>
        /// <param name="searchKeyWord">key word to search for in the indicator names</param>
        /// <returns>the matching financial indicators</returns>
        private List<ChartIndicatorInfo> SearchForFinancialIndicatorsByName(string searchKeyWord)
        {
            // FullReport holds every financial entry, so it alone is searched; it is absent only
            // if no financial indicator was ever added.
            if (!_financialIndicators.ContainsKey(FinancialStatementReportType.FullReport))
            {
                return new List<ChartIndicatorInfo>();
            }

            return new List<ChartIndicatorInfo>(_financialIndicators[FinancialStatementReportType.FullReport].Values).FindAll(
                    cus => cus.Name.ToLower().Contains(searchKeyWord.ToLower()));
        }

        /// <summary>
        /// Search the indicators windows
        /// </summary>
        /// <param name="searchKeyWord">key word to search for in the indicator names</param>
        /// <returns>the matching custom indicators</returns>
        private List<ChartIndicatorInfo> SearchForCustomIndicatorsByName(string searchKeyWord)
        {
            // Same case-insensitive substring match over the custom script entries.
            return new List<ChartIndicatorInfo>(_customIndicators.Values).FindAll(
                    cus => cus.Name.ToLower().Contains(searchKeyWord.ToLower()));
        }

        /// <summary>
        /// Search the indicators windows
        /// </summary>
        /// <param name="searchKeyWord">key word to search for in the indicator names</param>
        /// <returns>the matching comparison indicators</returns>
        private List<ChartIndicatorInfo> SearchForComparisonIndicatorsByName(string searchKeyWord)
        {
            // Same case-insensitive substring match over the comparison entries.
            return new List<ChartIndicatorInfo>(_comparisonIndicators.Values).FindAll(
                    cus => cus.Name.ToLower().Contains(searchKeyWord.ToLower()));
        }

        /// <summary>
        /// Files one new indicator object under the given category and, unless that category is
        /// All, under All as well; both lists then share the same object.
        /// </summary>
        private void AddTechnicalIndicator(ChartTechnicalIndicatorCategory category, string name, string nameValue)
        {
            var indicator = new ChartIndicatorInfo(name, nameValue);

            AddTechnicalIndicator(category, indicator);

            //add to All category
            if (category != ChartTechnicalIndicatorCategory.All)
            {
                AddTechnicalIndicator(ChartTechnicalIndicatorCategory.All, indicator);
            }

        }
        /// <summary>
        /// Creates the category's list on first use. A Name already in the list is left alone, so
        /// the first object registered under a Name stays and later ones are dropped without error
        /// instead of throwing as SortedList.Add does for a duplicate key.
        /// </summary>
        private void AddTechnicalIndicator(ChartTechnicalIndicatorCategory category, ChartIndicatorInfo indicatorInfo)
        {
            if (!_technicalIndicators.ContainsKey(category))
            {
                _technicalIndicators.Add(category, new SortedList<string, ChartIndicatorInfo>());
            }

            if (!_technicalIndicators[category].ContainsKey(indicatorInfo.Name))
            {
                _technicalIndicators[category].Add(indicatorInfo.Name, indicatorInfo);
            }

        }

        /// <summary>
        /// Returns a new list of the category's entries in key order, so callers can change the
        /// list without affecting the service, though the indicator objects themselves are shared.
        /// A category with no entries gives an empty list, never null.
        /// </summary>
        public List<ChartIndicatorInfo> GetTechnicalIndicators(ChartTechnicalIndicatorCategory category)
        {
            if (!_technicalIndicators.ContainsKey(category))
            {
                return new List<ChartIndicatorInfo>();
            }

            return new List<ChartIndicatorInfo>(_technicalIndicators[category].Values);
        }
        /// <summary>
        /// Rebuilds only the custom script list from the current formulas. Favourites are not
        /// touched, so a favourite naming a removed script stays stored but no longer resolves in
        /// GetFavoriteIndicators.
        /// </summary>
        public void RefreshCustomIndicators()
        {
            _customIndicators.Clear();
            LoadCustomIndicators();
        }

        /// <summary>
        /// Wraps each formula's ClassName in a call text: a formula with ClassName Foo becomes
        /// CustomScripts("Foo"), or SecuredCustomScripts("Foo") when it comes from SecuredFormulas.
        /// Ordinary formulas are added before secured ones, so when both give the same Name the
        /// ordinary one is kept.
        /// </summary>
        private void LoadCustomIndicators()
        {           
            //add ZenraNix my scripts
            foreach (ZenraNixFormula formula in ZenraNixFormulasOperation.Instance.Formulas)
            {
                AddCustomIndicator(formula.Name, "CustomScripts(\"" + formula.ClassName + "\")");
            }

            foreach (ZenraNixFormula formula in ZenraNixFormulasOperation.Instance.SecuredFormulas)
            {
                AddCustomIndicator(formula.Name, "SecuredCustomScripts(\"" + formula.ClassName + "\")");
            }
        }

        /// <summary>
        /// New list of the custom entries in key order; empty when there are no scripts.
        /// </summary>
        public List<ChartIndicatorInfo> GetCustomIndicators()
        {
            return new List<ChartIndicatorInfo>(_customIndicators.Values);
        }

        /// <summary>
        /// A Name already present is skipped instead of throwing, keeping the first entry added.
        /// </summary>
        private void AddCustomIndicator(string indicatorName, string indicatorNameWithParams)
        {
            var indicator = new ChartIndicatorInfo(indicatorName, indicatorNameWithParams);

            if (!_customIndicators.ContainsKey(indicator.Name))
            {
                _customIndicators.Add(indicator.Name, indicator);
            }
        }

        /// <summary>
        /// Adds a financial indicator
        /// </summary>
        /// <param name="chartIndicator"></param>
        /// <param name="category"></param>
        private void AddFinancialIndicator(ChartIndicatorInfo chartIndicator, FinancialStatementReportType category)
        {
            // Files the entry under its report type, creating that list on first use and skipping
            // a Name already present there.
            if (!_financialIndicators.ContainsKey(category))
            {
                _financialIndicators.Add(category, new SortedList<string, ChartIndicatorInfo>());
            }

            if (!_financialIndicators[category].ContainsKey(chartIndicator.Name))
            {
                _financialIndicators[category].Add(chartIndicator.Name, chartIndicator);
            }

            //add to FullReport category
            if (category != FinancialStatementReportType.FullReport)
            {
                // The recursive call adds the same object to FullReport; the call made for
                // FullReport itself does not recurse again, so each entry is filed at most twice.
                // The FullReport add is attempted even when the category add was skipped as a
                // duplicate.
                AddFinancialIndicator(chartIndicator, FinancialStatementReportType.FullReport);
            }
        }

        /// <summary>
        /// New list of the entries for one report type, in key order; a type with no entries gives
        /// an empty list, and FullReport gives every financial entry whose Name did not clash with
        /// an earlier one.
        /// </summary>
        public List<ChartIndicatorInfo> GetFinancialIndicators(FinancialStatementReportType category)
        {
            if (!_financialIndicators.ContainsKey(category))
            {
                return new List<ChartIndicatorInfo>();
            }

            return new List<ChartIndicatorInfo>(_financialIndicators[category].Values);
        }

        /// <summary>
        /// Generic method responsible for loading comparison indicators into the chart
        /// </summary>
        /// <param name="name"></param>
        /// <param name="nameValue"></param>
        private void AddComparisonIndicator(string name, string nameValue)
        {
            // A Name already present is skipped, keeping the first entry added.
            var indicator = new ChartIndicatorInfo(name, nameValue);

            if (!_comparisonIndicators.ContainsKey(indicator.Name))
            {
                _comparisonIndicators.Add(indicator.Name, indicator);
            }
        }

        /// <summary>
        /// New list of the comparison entries in key order.
        /// </summary>
        public List<ChartIndicatorInfo> GetComparisonIndicators()
        {
            return new List<ChartIndicatorInfo>(_comparisonIndicators.Values);
        }

        /// <summary>
        /// Translates the time range of a financial indicator into a string
        /// </summary>
        /// <param name="range"></param>
        /// <returns></returns>
        public string TranslateCompanyFinancialStatementRange(TickerChartLive_Properties.CompanyFinancialStatementRange range)
        {
            // Delegates to FinancialIndicatorsService, so the range wording is defined there and
            // shared with the financial tag texts built above.
            return FinancialIndicatorsService.Instance.TranslateCompanyFinancialStatementRange(range);
        }

        /// <summary>
        /// Translates the category of an indicator into a string
        /// </summary>
        /// <param name="category"></param>
        /// <returns></returns>
        public string GetCategoryTranslatedText(ChartIndicatorCategory category)
        {
            // Each case passes a text and an index to TcTextTranslation.ArabizingFormText; any
            // category not listed returns null, which callers must handle.
            switch (category)
            {
                case ChartIndicatorCategory.Favourite:
                    return TcTextTranslation.ArabizingFormText("Favourite", 9);
                case ChartIndicatorCategory.MyScripts:
                    return TcTextTranslation.ArabizingFormText("My Scripts", 2);
                case ChartIndicatorCategory.Technicals:
                    return TcTextTranslation.ArabizingFormText("Technical", 3);
                case ChartIndicatorCategory.Financials:
                    return TcTextTranslation.ArabizingFormText("Company", 4);
                case ChartIndicatorCategory.Comparisons:
                    return TcTextTranslation.ArabizingFormText("Compare with", 28);
                default:
                    return null;
            }
        }

        public bool IsHistoricalLiquidityIndicator(string indicatorName)
        {
            // Checks by exact key in the HistoricalLiquidity list, which holds the six entries
            // registered under that category; returns false if that category was never filled.
            if (_technicalIndicators.ContainsKey(ChartTechnicalIndicatorCategory.HistoricalLiquidity))
            {
                return _technicalIndicators[ChartTechnicalIndicatorCategory.HistoricalLiquidity].ContainsKey(indicatorName);
            }

            return false;
        }

        public Tuple<bool, FeatureType> IsAuthorizedIndicator(string indicatorNameWithParams)
        {
            // Resolves the formula text to a formula object so the overload below can decide from
            // its runtime type rather than from the text.
            var formula = FormulaBase.GetFormulaByName(indicatorNameWithParams);

            return IsAuthorizedIndicator(formula);
        }

        public Tuple<bool, FeatureType> IsAuthorizedIndicator(FormulaBase formulaBase)
        {
            // Checks run in a fixed order and the first failing one decides the result, returning
            // false with the missing feature. Types are compared exactly, so a subclass of a
            // listed type does not match. Example: an ADLineSector formula for a user who has the
            // general A/D permission but not the sector one passes the first two checks and
            // returns (false, TechnicalDataADLineSector) at the third.
            var formulaType = formulaBase.GetType();


            // Those should not happen since if a subscriper don't have access on 1 of these indicators he don't have access on all the 5 autorization items 
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.PortfolioHistoricalLiquidityAuthorization))
            {
                // The six liquidity formula types share one permission; any of them returns that
                // feature when the permission is missing.
                if (formulaType == typeof(FML.AccumulatedNetValue) ||
                    formulaType == typeof(FML.AccumulatedNetVolume) ||
                    formulaType == typeof(FML.LiquidityNetValue) ||
                    formulaType == typeof(FML.LiquidityNetVolume) ||
                    formulaType == typeof(FML.LiquidityValue) ||
                    formulaType == typeof(FML.LiquidityVolume))
                {
                    return new Tuple<bool, FeatureType>(false, FeatureType.PortfolioHistoricalLiquidityAuthorization);
                }
            }

            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TechnicalDataADLineGeneral))
            {
                if (formulaType == typeof(FML.ADLineGeneral))
                {
                    return new Tuple<bool, FeatureType>(false, FeatureType.TechnicalDataADLineGeneral);
                }
            }

            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.TechnicalDataADLineSector))
            {
                if (formulaType == typeof(FML.ADLineSector))
                {
                    return new Tuple<bool, FeatureType>(false, FeatureType.TechnicalDataADLineSector);
                }
            }

            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.ChartFormulaAuthorization))
            {
                // DynamicFormula is the only type gated by the chart formula permission.
                if (formulaType == typeof(DynamicFormula))
                {
                    return new Tuple<bool, FeatureType>(false, FeatureType.ChartFormulaAuthorization);
                }
            }

            // The three compare-with types each have their own permission, checked one after
            // another in this order.
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.CompareWithCompanyAuthorization))
            {
                if (formulaType == typeof(FML.CompareWithCompany))
                {
                    return new Tuple<bool, FeatureType>(false, FeatureType.CompareWithCompanyAuthorization);
                }
            }

            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.CompareWithGeneralAuthorization))
            {
                if (formulaType == typeof(FML.CompareWithGeneral))
                {
                    return new Tuple<bool, FeatureType>(false, FeatureType.CompareWithGeneralAuthorization);
                }
            }

            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.CompareWithSectorAuthorization))
            {
                if (formulaType == typeof(FML.CompareWithSector))
                {
                    return new Tuple<bool, FeatureType>(false, FeatureType.CompareWithSectorAuthorization);
                }
            }


            // Reached when no check failed, either because the user holds each relevant permission
            // or because the formula's type is not gated; FeatureType.None marks that no feature
            // is missing.
            return new Tuple<bool, FeatureType>(true, FeatureType.None);
        }
    }
}
