/*
 * Builds the set of streaming subscription topic strings for a quotes grid from its symbols, its
 * column map and an optional filter. ExtractAllTopics runs five nested extractors in turn: symbol
 * and static-column topics, technical-strategy indicator topics, financial-indicator topics,
 * free-column topics and market-scope technical-signal topics. It unions their results into one
 * set. Every extractor except the market-scope one collects column names from three sources: the
 * grid column keys, the variables of custom columns, and the variables of the filter's condition
 * formula. Each extractor then turns those names into topics using market, authorization and
 * column lookups on shared singleton services.
 */
using Common;
using Common.Market;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using TickerChartLib;
using TickerChartLive.Services.CustomIndicatorStrategy;
using TickerChartLive.Services.DataStreaming;
using TickerChartLive.Services.FinancialColumn;
using TickerChartLive.Services.FinancialStatements;
using TickerChartLive.Services.Filter;
using TickerChartLive.Services.FreeColumns;
using TickerChartLive.Services.Markets;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.Watchlist;


namespace TickerChartLive.Services.Quotes
{
    /// <summary>
    /// Extract all topics to subscribe for Quotes. Quotes service is for: static columns + Ticks
    /// </summary>
    public class QuotesSubscriberTopicsExtractor
    {
        /// <summary>
        /// The five extractors are created once in the constructor and reused on every
        /// ExtractAllTopics call; none of the nested classes declares fields, so reuse carries no
        /// state between calls.
        /// </summary>
        private QuotesTopicExtractor quotesTopicExtractor;
        private TechnicalTopicExtractor technicalTopicExtractor;
        private FinancialTopicExtractor financialTopicExtractor;
        private FreeColumnTopicExtractor freeColumnTopicExtractor;
        private MarketColumnTopicExtractor marketColumnTopicExtractor;

        /// <summary>
        /// Each extractor is built here, so ExtractAllTopics can be called right after construction
        /// with no further setup.
        /// </summary>
        public QuotesSubscriberTopicsExtractor()
        {
            quotesTopicExtractor = new QuotesTopicExtractor();
            technicalTopicExtractor = new TechnicalTopicExtractor();
            financialTopicExtractor = new FinancialTopicExtractor();
            freeColumnTopicExtractor = new FreeColumnTopicExtractor();
            marketColumnTopicExtractor = new MarketColumnTopicExtractor();
        }

        /// <summary>
        /// Get all topics to subscribe (Symbols + columns)
        /// Symbols = symbols used in grid
        /// Columns  = static columns    like "BroadcastInterval", "BidMM1", ...
        ///            custom columns    like "PriceRangeBoundUsingBroadcastInterval",  " PSARFormula(..."
        ///            indicator columns like "CMO(14,5)", "RSI(50,5)", ...
        /// </summary>
        /// <param name="symbols"></param>
        /// <param name="columns"></param>
        /// <returns></returns>
        public HashSet<string> ExtractAllTopics(HashSet<string> symbols, ConcurrentDictionary<string, ColumnInfo> columns, string filterId)
        {     
            #region Extract Symbols and Static Columns Topics
            // Produces one FULL topic per non-empty symbol plus the static-column topics; the
            // filter's formula variables count as well as the grid's own columns.
            HashSet<string> quotesTopics = quotesTopicExtractor.GetQuoteTopics(symbols, columns, filterId);
            #endregion

            #region Prepare field topics
            //------------------------------------------
            // Prepare field topics
            //------------------------------------------
            HashSet<string> technicalIndicatorsTopics = technicalTopicExtractor.GetTechnicalIndicatorsTopics(columns, filterId);
            // Like the technical call above, this reads the filter formula again and re-scans the
            // custom columns itself, because each extractor gathers its own column names
            // independently of the others.
            HashSet<string> financialIndicatorsTopics = financialTopicExtractor.GetFinancialIndicatorsTopics(columns, filterId);
            HashSet<string> freeColumnsTopics = freeColumnTopicExtractor.GetFreeColumnsTopics(columns, filterId);
            // Takes no filter id; only grid columns typed MarketScopeTechnicalSignals can switch
            // these per-symbol topics on.
            HashSet<string> marketScopeTechnicalSignalsTopics = marketColumnTopicExtractor.GetMarketTechncialSignalsTopics(symbols, columns);
            #endregion

            //------------------------------------------
            // Prepare all topics
            //------------------------------------------
            HashSet<string> allTopics = new HashSet<string>();
            // Merging into a HashSet removes topics produced by more than one extractor, so the
            // result's order carries no meaning and each topic appears once.
            allTopics.UnionWith(quotesTopics);
            allTopics.UnionWith(technicalIndicatorsTopics);
            allTopics.UnionWith(financialIndicatorsTopics);
            allTopics.UnionWith(freeColumnsTopics);
            allTopics.UnionWith(marketScopeTechnicalSignalsTopics);

            return allTopics;
        }




        #region Inner Classes
        /// <summary>
        /// Base class of the extractors, holding the shared lookups that pick column names out of
        /// the grid column keys, the filter formula, or the variables of custom columns.
        /// </summary>
        class ColumnInfoExtractor
        {
            #region Protected Methods
            /// <summary>
            /// Keeps only the grid column keys that CustomColumnService recognises as custom
            /// columns; an empty dictionary gives an empty set.
            /// </summary>
            protected HashSet<string> GetCustomColumns(ConcurrentDictionary<string, ColumnInfo> columns)
            {
                HashSet<string> customColumns = new HashSet<string>();
                IEnumerator<string> allColumns = columns.Keys.Where(column => CustomColumnService.Instance.IsCustomColumn(column)).GetEnumerator();
                while (allColumns.MoveNext())
                {
                    string column = allColumns.Current;
                    customColumns.Add(column);
                }
                return customColumns;
            }
            /// <summary>
            /// Same test as GetCustomColumns, applied to the variable names of the filter formula
            /// instead of the grid keys.
            /// </summary>
            protected HashSet<string> GetFilterCustomColumns(string filterID)
            {
                HashSet<string> colls = GetFilterColumns(filterID);
                var customColumns = new HashSet<string>();
                IEnumerator<string> allColumns = colls.Where(column => CustomColumnService.Instance.IsCustomColumn(column)).GetEnumerator();
                while (allColumns.MoveNext())
                {
                    string column = allColumns.Current;
                    customColumns.Add(column);
                }
                return customColumns;
            }

            /// <summary>
            /// Returns the distinct variable names found in the filter's condition formula, so
            /// "filter columns" elsewhere means names the filter formula refers to.
            /// </summary>
            protected HashSet<string> GetFilterColumns(string filterID)
            {
                // Get the filter formula tokens if a formula exists. Otherwise, return empty list
                string formula = MarketWatchFilterService.Instance.ConditionMathFormula(filterID);
                // A null or empty formula, for example when the filter id has no condition, yields
                // an empty set, and every filter-based lookup then contributes nothing.
                if (!string.IsNullOrEmpty(formula))
                {
                    // Wrapping in a HashSet drops variables that appear more than once in the
                    // formula.
                    return new HashSet<string>(new ConditionalFunctionEvaluator(formula).CheckFormulaVariables());
                }
                else
                {
                    return new HashSet<string>();
                }
            }
            /// <summary>
            /// Grid column keys that are themselves technical strategy columns.
            /// </summary>
            protected HashSet<string> GetTechnicalStrategiesFromColumns(ConcurrentDictionary<string, ColumnInfo> columns)
            {
                HashSet<string> technicalStrategies = new HashSet<string>();
                technicalStrategies.UnionWith(columns.Keys.Where(columnKey => TechnicalStrategyService.Instance.IsTechnicalStrategyColumn(columnKey)));
                return technicalStrategies;
            }
            /// <summary>
            /// Looks inside each custom column's variable list for technical strategy names, so a
            /// strategy used only inside a custom column formula is still subscribed.
            /// </summary>
            protected HashSet<string> GetTechnicalStrategiesFromCustomColumns(HashSet<string> customColumns)
            {
                HashSet<string> technicalStrategies = new HashSet<string>();
                foreach (string column in customColumns)
                {
                    // Get Variable
                    string tmpCustomColumn = column.Trim();
                    string customColumn = tmpCustomColumn;
                    // Names are trimmed before the lookup, and a name with no custom column info
                    // is skipped silently rather than failing.
                    CustomColumnInfo customColumnInfo = CustomColumnService.Instance.GetCustomColumnInfo(customColumn);
                    if (customColumnInfo != null)
                    {
                        var variables = customColumnInfo.Variables;
                        technicalStrategies.UnionWith(variables.Where(variable => TechnicalStrategyService.Instance.IsTechnicalStrategyColumn(variable)));
                    }
                }
                return technicalStrategies;
            }
            /// <summary>
            /// Technical strategy columns named directly in the filter formula.
            /// </summary>
            protected HashSet<string> GetFilterTechnicalStrategies(string filterID)
            {
                HashSet<string> colls = GetFilterColumns(filterID);
                HashSet<string> technicalStrategies = new HashSet<string>();
                technicalStrategies.UnionWith(colls.Where(column => TechnicalStrategyService.Instance.IsTechnicalStrategyColumn(column)));
                return technicalStrategies;
            }
            #endregion
        }

        /// <summary>
        /// Builds the quote-level topics: a FULL topic per symbol plus topics for static columns,
        /// resolved per market.
        /// </summary>
        class QuotesTopicExtractor : ColumnInfoExtractor
        {
            /// <summary>
            /// Static columns come from three sources, the filter formula, variables of custom
            /// columns used by the grid or filter, and the grid keys, and all are checked with
            /// IsStaticColumnOnClient.
            /// </summary>
            public HashSet<string> GetQuoteTopics(HashSet<string> symbols, ConcurrentDictionary<string, ColumnInfo> columns, string filterId)
            {
                #region Prepare Symbols topics
                // Get Symbol and static coumn to check

                HashSet<string> qouteTopics = GetSymbolsTopics(symbols);

                // Custom columns from the filter and the grid are merged first because
                // GetStaticColumnsFromCustomColumns needs their combined list.
                List<string> customColumns = GetFilterCustomColumns(filterId).Union(GetCustomColumns(columns)).ToList();
                // The LINQ Union calls remove duplicates, so a static column named in several
                // places is resolved only once below.
                List<string> staticColumns = GetFilterStaticColumns(filterId).Union(GetStaticColumnsFromCustomColumns(customColumns)).Union(GetStaticColumns(columns)).ToList();
                // The grid symbols are passed along because USA static columns produce
                // symbol-specific topics, while other markets give one topic per market.
                HashSet<string> staticColumnTopics = GetStaticColumnsTopics(staticColumns, symbols);
                qouteTopics.UnionWith(staticColumnTopics);

                #endregion

                return qouteTopics;
            }

            #region Private Methods
            /// <summary>
            /// For a symbol ABC this yields root.QUOTES.ABC.FULL.
            /// </summary>
            private HashSet<string> GetSymbolsTopics(HashSet<string> symbols)
            {
                HashSet<string> symbolTopics = new HashSet<string>();
                foreach (string item in symbols)
                {
                    // Null or empty entries in the symbol set are skipped; a null set itself would
                    // make the foreach throw.
                    if (!string.IsNullOrEmpty(item))
                    {
                        symbolTopics.Add($"root.QUOTES.{item}.FULL");
                    }
                }
                return symbolTopics;
            }

            /// <summary>
            /// Grid column keys accepted by IsStaticColumnOnClient; custom, technical, financial
            /// and free columns are handled by other extractors or through their variables.
            /// </summary>
            private HashSet<string> GetStaticColumns(ConcurrentDictionary<string, ColumnInfo> columns)
            {
                HashSet<string> staticColumns = new HashSet<string>();
                IEnumerator<string> allColumns = columns.Keys.GetEnumerator();
                while (allColumns.MoveNext())
                {
                    string column = allColumns.Current;
                    if (StaticColumnsService.Instance.IsStaticColumnOnClient(column))
                    {
                        staticColumns.Add(column);
                    }
                }
                return staticColumns;
            }

            /// <summary>
            /// Crosses every static column with every market from WatchlistsService, choosing per
            /// pair between the USA path and the generic per-market path.
            /// </summary>
            private HashSet<string> GetStaticColumnsTopics(List<string> staticColumns, HashSet<string> gridSymbols)
            {
                HashSet<string> staticColumnTopics = new HashSet<string>();

                // The market list is read once and reused for every column in the loop below.
                List<MarketRowInfo> markets = WatchlistsService.Instance.GetAllMarkets();
                foreach (var column in staticColumns)
                {
                    foreach (var market in markets)
                    {
                        // This check depends on both the market and the column, so the same column
                        // can take the USA path for one market and the authorization path for
                        // another.
                        if (StaticColumnsService.Instance.IsUSAStaticColumn(market.Abrv, column))
                        {
                            // USA topics use the grid symbols and not the market, so several
                            // matching markets produce the same topics; the HashSet keeps one
                            // copy.
                            var columnTopics = StaticColumnsService.Instance.GetUSAStaticColumnTopics(QuotesTopicService.Instance, column, gridSymbols);
                            foreach (var topicInfo in columnTopics)
                            {
                                staticColumnTopics.Add(string.Format(topicInfo.Topic));
                            }
                        }
                        else
                        {
                            // Outside the USA path a static column topic is added only when the
                            // market is authorized for the LiveIndicators_Fundamental feature;
                            // unauthorized markets add nothing.
                            if (AuthorizationService.Instance.IsAuthorized(FeatureType.LiveIndicators_Fundamental, market.Abrv))
                            {
                                // One topic per column and market, resolved by the service from
                                // the column name and market abbreviation.
                                StreamerSymbolInfo topicInfo = StaticColumnsService.Instance.GetStaticColumnTopic(QuotesTopicService.Instance, column, market.Abrv);
                                staticColumnTopics.Add(string.Format(topicInfo.Topic));
                            }
                        }
                    }
                }
                return staticColumnTopics;
            }
            #region ColumnInfo Formulas

            /// <summary>
            /// Static columns named directly in the filter formula.
            /// </summary>
            private HashSet<string> GetFilterStaticColumns(string filterID)
            {
                HashSet<string> colls = GetFilterColumns(filterID);
                var staticColumns = new HashSet<string>();
                IEnumerator<string> allColumns = colls.Where(column => StaticColumnsService.Instance.IsStaticColumnOnClient(column)).GetEnumerator();
                while (allColumns.MoveNext())
                {
                    string column = allColumns.Current;
                    staticColumns.Add(column);
                }
                return staticColumns;
            }


            #endregion

            /// <summary>
            /// Collects static columns used as variables inside custom columns; a custom column's
            /// formula can depend on static fields the grid does not show itself.
            /// </summary>
            private HashSet<string> GetStaticColumnsFromCustomColumns(List<string> customColumns)
            {
                HashSet<string> staticColumns = new HashSet<string>();

                foreach (string column in customColumns)
                {
                    // Get Variable
                    string tmpCustomColumn = column.Trim();
                    string customColumn = tmpCustomColumn;
                    // Names are trimmed before lookup, and custom columns with no info are
                    // ignored.
                    CustomColumnInfo customColumnInfo = CustomColumnService.Instance.GetCustomColumnInfo(customColumn);
                    if (customColumnInfo != null)
                    {
                        var variables = customColumnInfo.Variables;
                        IEnumerator<string> tmpVariables = variables.Where(variable => StaticColumnsService.Instance.IsStaticColumnOnClient(variable)).GetEnumerator();
                        while (tmpVariables.MoveNext())
                        {
                            string tmpField = tmpVariables.Current;
                            staticColumns.Add(tmpField);
                        }
                    }
                }
                return staticColumns;
            }
            #endregion
        }

        /// <summary>
        /// Turns technical strategy columns into indicator topics per authorized market.
        /// </summary>
        class TechnicalTopicExtractor : ColumnInfoExtractor
        {
            /// <summary>
            /// Strategies come from the filter formula, from variables of custom columns in the
            /// grid or filter, and from grid keys; the unions remove duplicates.
            /// </summary>
            public HashSet<string> GetTechnicalIndicatorsTopics(ConcurrentDictionary<string, ColumnInfo> columns, string filterId)
            {
                HashSet<string> customColumns = new HashSet<string>();
                customColumns.UnionWith(GetFilterCustomColumns(filterId));
                customColumns.UnionWith(GetCustomColumns(columns));

                // The empty list created here is replaced by the union result on the next
                // statement.
                List<string> technicalStrategies = new List<string>();
                technicalStrategies = GetFilterTechnicalStrategies(filterId)
                    .Union(GetTechnicalStrategiesFromCustomColumns(customColumns))
                    .Union(GetTechnicalStrategiesFromColumns(columns)).ToList();

                return GetTechnicalStrategiesTopics(technicalStrategies);
            }

            #region Private Methods
            /// <summary>
            /// Each strategy is expanded into its unique indicators and each indicator gets one
            /// topic per market, so topics grow as strategies × markets × indicators after
            /// filtering.
            /// </summary>
            private HashSet<string> GetTechnicalStrategiesTopics(List<string> technicalStrategies)
            {
                HashSet<string> technicalIndicatorsTopics = new HashSet<string>();

                // Read once, so every strategy is checked against the same market list.
                List<MarketRowInfo> markets = WatchlistsService.Instance.GetAllMarkets();
                foreach (var technicalStrategy in technicalStrategies)
                {
                    // For each defined market in data server
                    foreach (var market in markets)
                    {
                        // Markets not authorized for LiveIndicators_Fundamental produce no
                        // technical topics, even for strategies shown in the grid.
                        if (AuthorizationService.Instance.IsAuthorized(FeatureType.LiveIndicators_Fundamental, market.Abrv))
                        {
                            // The strategy is looked up inside the market loop, once per
                            // authorized market; an unknown strategy yields nothing for any
                            // market.
                            TechnicalStrategyInfo technicalStrategyInfo = TechnicalStrategyService.Instance.GetTechnicalStrategy(technicalStrategy);
                            if (technicalStrategyInfo != null)
                            {
                                foreach (var uniqueIndicator in technicalStrategyInfo.StrategyUniqueIndicators)
                                {
                                    // Convert decimal parameters of the indicator to scientific notation
                                    string convertedIndicator = FormulaUtilities.ConvertDecimalParamToScientific(uniqueIndicator);
                                    // An indicator is kept if it parses either as a standard
                                    // indicator or as a custom indicator strategy in server format
                                    // with an interval; anything else is dropped.
                                    if (AvailableTechnicalIndicators.Instance.IsValidIndicatorServerFormatWithInterval(convertedIndicator)
                                        || CustomIndicatorAsStrategyService.Instance.IsValidCustomIndicatorStrategyServerFormatWithInterval(convertedIndicator, false))
                                    {
                                        // NeedIgnore gives a per-market exclusion, so one
                                        // indicator can be subscribed in some markets and not in
                                        // others.
                                        if (!AvailableTechnicalIndicators.Instance.NeedIgnore(convertedIndicator, market.Abrv))
                                        {
                                            // An indicator whose converted text is RSI(50,5) in
                                            // market EUR gives root.QUOTES.RSI(50,5).EUR.
                                            string topic = $"root.QUOTES.{convertedIndicator}.{market.Abrv}";
                                            technicalIndicatorsTopics.Add(topic);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return technicalIndicatorsTopics;
            }
            #endregion
        }

        /// <summary>
        /// Turns financial columns into indicator topics per market, with no authorization check on
        /// the way.
        /// </summary>
        class FinancialTopicExtractor : ColumnInfoExtractor
        {
            /// <summary>
            /// Custom columns from the filter and the grid are merged first so their variables can
            /// be searched for financial columns.
            /// </summary>
            public HashSet<string> GetFinancialIndicatorsTopics(ConcurrentDictionary<string, ColumnInfo> columns, string filterId)
            {
                HashSet<string> customColumns = new HashSet<string>();
                customColumns.UnionWith(GetFilterCustomColumns(filterId));
                customColumns.UnionWith(GetCustomColumns(columns));

                // Financial Indcators columns are spreaded across Normal Column Info, Custom Column Info, and Filter Colummn Info
                List<string> financialColumns = GetFilterFinancialColumns(filterId)
                    .Union(GetFinancialColumnsFromCustomColumns(customColumns))
                    .Union(GetFinancialColumnsFromColumns(columns)).ToList();

                // This calls the private overload taking a List, not itself; overload resolution
                // separates the two by parameter types.
                return GetFinancialIndicatorsTopics(financialColumns);
            }

            #region Protected methods
            /// <summary>
            /// Financial columns named directly in the filter formula.
            /// </summary>
            protected HashSet<string> GetFilterFinancialColumns(string filterID)
            {
                HashSet<string> colls = GetFilterColumns(filterID);
                HashSet<string> finanicalColumns = new HashSet<string>();

                finanicalColumns.UnionWith(colls.Where(column => FinancialColumnService.Instance.IsFinancialColumn(column)));
                return finanicalColumns;
            }

            /// <summary>
            /// Financial columns used as variables inside custom columns, found after trimming the
            /// custom column name; names with no custom column info are skipped.
            /// </summary>
            protected HashSet<string> GetFinancialColumnsFromCustomColumns(HashSet<string> customColumns)
            {
                HashSet<string> financialColumns = new HashSet<string>();
                foreach (string column in customColumns)
                {
                    // Get Variable
                    string tmpCustomColumn = column.Trim();
                    string customColumn = tmpCustomColumn;
                    CustomColumnInfo customColumnInfo = CustomColumnService.Instance.GetCustomColumnInfo(customColumn);
                    if (customColumnInfo != null)
                    {
                        var variables = customColumnInfo.Variables;
                        financialColumns.UnionWith(variables.Where(variable => FinancialColumnService.Instance.IsFinancialColumn(variable)));
                    }
                }
                return financialColumns;
            }

            /// <summary>
            /// Grid column keys that FinancialColumnService recognises as financial columns.
            /// </summary>
            protected HashSet<string> GetFinancialColumnsFromColumns(ConcurrentDictionary<string, ColumnInfo> columns)
            {
                HashSet<string> financialColumns = new HashSet<string>();
                financialColumns.UnionWith(columns.Keys.Where(columnKey => FinancialColumnService.Instance.IsFinancialColumn(columnKey)));
                return financialColumns;
            }
            #endregion

            #region Private Method

            /// <summary>
            /// For each financial column and market, every unique indicator in the column's
            /// equation becomes a topic if it can be built from its server-format text.
            /// </summary>
            private HashSet<string> GetFinancialIndicatorsTopics(List<string> financialColumns)
            {
                HashSet<string> financialIndicatorsTopics = new HashSet<string>();

                List<MarketRowInfo> markets = WatchlistsService.Instance.GetAllMarkets();

                foreach (var column in financialColumns)
                {
                    // For each defined market in data server
                    foreach (var market in markets)
                    {
                        // Markets whose abbreviation is "--" are skipped entirely; every other
                        // market gets the indicator topics without any authorization check.
                        if (market.Abrv != "--")
                        {
                            // An unknown financial column yields no topics for any market.
                            FinancialColumnInfo financialColumnInfo = FinancialColumnService.Instance.GetFinancialColumn(column);
                            if (financialColumnInfo != null)
                            {
                                foreach (var uniqueIndicator in financialColumnInfo.EquationUniqueIndicators)
                                {
                                    // If the financial indicator cannot be created, then skip
                                    if (FinancialIndicatorsService.Instance.CreateFinancialIndicatorFromServerFormatText(uniqueIndicator) != null)
                                    {
                                        // An indicator text X in market EUR gives
                                        // root.QUOTES.X.EUR, the same shape as technical indicator
                                        // topics.
                                        string topic = "root.QUOTES." + uniqueIndicator + "." + market.Abrv;
                                        financialIndicatorsTopics.Add(topic);
                                    }
                                }
                            }
                        }
                    }
                }
                return financialIndicatorsTopics;
            }
            #endregion





        }

        /// <summary>
        /// Resolves free columns to topics built from their ids; these topics carry no symbol or
        /// market.
        /// </summary>
        class FreeColumnTopicExtractor : ColumnInfoExtractor
        {
            /// <summary>
            /// Free columns can be reached four ways: named in the filter, used as indicators by a
            /// technical strategy, used as variables in a custom column, or present as a grid key.
            /// </summary>
            public HashSet<string> GetFreeColumnsTopics(ConcurrentDictionary<string, ColumnInfo> columns, string filterId)
            {
                HashSet<string> customColumns = new HashSet<string>();
                customColumns.UnionWith(GetFilterCustomColumns(filterId));
                customColumns.UnionWith(GetCustomColumns(columns));

                // Strategies are gathered the same way as in TechnicalTopicExtractor, but here
                // only to look for free columns among their indicators.
                HashSet<string> technicalStrategies = new HashSet<string>();
                technicalStrategies.UnionWith(GetFilterTechnicalStrategies(filterId));
                technicalStrategies.UnionWith(GetTechnicalStrategiesFromCustomColumns(customColumns));
                technicalStrategies.UnionWith(GetTechnicalStrategiesFromColumns(columns));

                // The HashSet unions make a free column reached by several routes resolve to a
                // single topic.
                HashSet<string> freeColumns = new HashSet<string>();
                freeColumns.UnionWith(GetFilterFreeColumns(filterId));
                freeColumns.UnionWith(GetFreeColumnsFromTechnicalStrategies(technicalStrategies));
                freeColumns.UnionWith(GetFreeColumnsFromCustomColumns(customColumns));
                freeColumns.UnionWith(GetFreeColumns(columns));

                // This calls the private overload taking the set of free column names.
                return GetFreeColumnsTopics(freeColumns);
            }

            #region Private Methods
            /// <summary>
            /// Grid column keys that FreeColumnsService recognises as free columns.
            /// </summary>
            private HashSet<string> GetFreeColumns(ConcurrentDictionary<string, ColumnInfo> columns)
            {
                HashSet<string> freeColumns = new HashSet<string>();
                IEnumerator<string> allColumns = columns.Keys.Where(field => FreeColumnsService.Instance.IsFreeColumn(field)).GetEnumerator();
                while (allColumns.MoveNext())
                {
                    string field = allColumns.Current;
                    freeColumns.Add(field);
                }
                return freeColumns;
            }

            /// <summary>
            /// Free columns named directly in the filter formula.
            /// </summary>
            private HashSet<string> GetFilterFreeColumns(string filterID)
            {

                HashSet<string> colls = GetFilterColumns(filterID);
                var freeColumns = new HashSet<string>();
                IEnumerator<string> allColumns = colls.Where(column => FreeColumnsService.Instance.IsFreeColumn(column)).GetEnumerator();
                while (allColumns.MoveNext())
                {
                    string column = allColumns.Current;
                    freeColumns.Add(column);
                }

                return freeColumns;
            }

            /// <summary>
            /// A strategy's unique indicators may themselves be free columns; unknown strategies
            /// are skipped.
            /// </summary>
            private HashSet<string> GetFreeColumnsFromTechnicalStrategies(HashSet<string> technicalStrategies)
            {
                HashSet<string> freeColumns = new HashSet<string>();

                foreach (string technicalStrategy in technicalStrategies)
                {
                    TechnicalStrategyInfo technicalStrategyInfo = TechnicalStrategyService.Instance.GetTechnicalStrategy(technicalStrategy);
                    if (technicalStrategyInfo != null)
                    {
                        // Only indicators that IsFreeColumn accepts are kept; ordinary indicators
                        // are handled by TechnicalTopicExtractor.
                        IEnumerator<string> tmpEvalFreeColumns = technicalStrategyInfo.StrategyUniqueIndicators.Where(tmpField => FreeColumnsService.Instance.IsFreeColumn(tmpField)).GetEnumerator();
                        while (tmpEvalFreeColumns.MoveNext())
                        {
                            string tmpField = tmpEvalFreeColumns.Current;
                            freeColumns.Add(tmpField);
                        }
                    }
                }
                return freeColumns;
            }

            /// <summary>
            /// Free columns used as variables in custom columns, looked up after trimming; names
            /// with no custom column info are skipped.
            /// </summary>
            private HashSet<string> GetFreeColumnsFromCustomColumns(HashSet<string> customColumns)
            {
                HashSet<string> freeColumns = new HashSet<string>();

                foreach (string column in customColumns)
                {
                    // Get Variable
                    string tmpCustomColumn = column.Trim();
                    string customColumn = tmpCustomColumn;
                    CustomColumnInfo customColumnInfo = CustomColumnService.Instance.GetCustomColumnInfo(customColumn);
                    if (customColumnInfo != null)
                    {
                        var variables = customColumnInfo.Variables;
                        IEnumerator<string> tmpVariables = variables.Where(variable => FreeColumnsService.Instance.IsFreeColumn(variable)).GetEnumerator();
                        while (tmpVariables.MoveNext())
                        {
                            string tmpField = tmpVariables.Current;
                            freeColumns.Add(tmpField);
                        }
                    }
                }
                return freeColumns;
            }

            /// <summary>
            /// Each name with free column info becomes one topic; names with no info are dropped
            /// without error.
            /// </summary>
            private HashSet<string> GetFreeColumnsTopics(HashSet<string> freeColumns)
            {
                HashSet<string> freeColumnsTopics = new HashSet<string>();

                foreach (var freeColumn in freeColumns)
                {
                    FreeColumnInfo freeColumnInfo = FreeColumnsService.Instance.GetFreeColumnInfo(freeColumn);
                    if (freeColumnInfo != null)
                    {
                        // The topic is the root message id and the column's Id joined by a dot, so
                        // it comes from the Id and not from the column name.
                        string topic = string.Format("{0}.{1}", Constants.ROOT_MSG_ID, freeColumnInfo.Id);
                        freeColumnsTopics.Add(topic);
                    }
                }

                return freeColumnsTopics;
            }
            #endregion
        }

        /// <summary>
        /// Builds per-symbol market-scope technical signal topics, switched on by grid column type
        /// rather than by column name.
        /// </summary>
        class MarketColumnTopicExtractor : ColumnInfoExtractor
        {
            /// <summary>
            /// The filter id is not involved; only grid columns decide whether these topics exist.
            /// </summary>
            public HashSet<string> GetMarketTechncialSignalsTopics(HashSet<string> symbols, ConcurrentDictionary<string, ColumnInfo> columns)
            {
                return GetMarketTechnicalSignalsTopics(GetMarketScopeTechnicalSignalsFields(columns), symbols);
            }

            #region Private Methods
            /// <summary>
            /// Selects columns by their ColumnInfo.Type rather than by a service lookup on the key,
            /// and returns their keys.
            /// </summary>
            private HashSet<string> GetMarketScopeTechnicalSignalsFields(ConcurrentDictionary<string, ColumnInfo> columns)
            {
                HashSet<string> result = new HashSet<string>();
                // Iterates the dictionary values, so the result uses each ColumnInfo's own Key.
                IEnumerator<ColumnInfo> allValues = columns.Values.Where(field => field.Type == ColumnType.MarketScopeTechnicalSignals).GetEnumerator();
                while (allValues.MoveNext())
                {
                    ColumnInfo item = allValues.Current;
                    result.Add(item.Key);
                }
                return result;
            }

            /// <summary>
            /// The field names only gate the work: which signal columns exist does not change the
            /// topics, which depend on the symbols alone.
            /// </summary>
            private HashSet<string> GetMarketTechnicalSignalsTopics(HashSet<string> marketScopeTechnicalSignalsFields, HashSet<string> symbols)
            {
                HashSet<string> colummnTopics = new HashSet<string>();

                // With no such column in the grid, no symbol is examined and an empty set is
                // returned.
                if (marketScopeTechnicalSignalsFields.Count > 0)
                {
                    // Each symbol
                    foreach (string symbol in symbols)
                    {
                        // Symbols flagged by IsCompanySupportQuotesOnly are skipped before any
                        // company lookup.
                        if (!MarketsInfoService.Instance.IsCompanySupportQuotesOnly(symbol))
                        {
                            // A null company info also skips the symbol, so only known companies
                            // produce a topic.
                            CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfo(symbol);
                            // It can can be a symbol (eg. SPX or ^GSPC), only support quotes-only => no additional column info (eg. SPXAll, CompanyInfo...)
                            if (companyInfo != null)
                            {   
                                // Authorization is checked per symbol against that company's
                                // market for the MarketScopeTechncialSignals feature.
                                if (AuthorizationService.Instance.IsAuthorized(FeatureType.MarketScopeTechncialSignals, companyInfo.Market.Abrv))
                                {
                                    string companySymblWithtoutAbrv = companyInfo.SymbolWithoutAbrv;
                                    string companyMarketAbrv = companyInfo.Market.Abrv;
                                    string period = Constants.DEFAULT_DAY_PERIOD;

                                    // Ex. root.QUOTES.<SubGId1>.EUR.MarketScopeTechncialSignals?interval=1d
                                    string topic = string.Format("root.QUOTES.{0}.{2}.MarketScopeTechncialSignals?interval={1}", companySymblWithtoutAbrv, period, companyMarketAbrv);
                                    // For symbol ABC in market EUR the topic is
                                    // root.QUOTES.ABC.EUR.MarketScopeTechncialSignals?interval=
                                    // followed by DEFAULT_DAY_PERIOD; the format places argument
                                    // 2, the market, before argument 1, the period.
                                    colummnTopics.Add(topic);
                                }
                            }
                        }
                    }
                }
                return colummnTopics;
            }
            #endregion
        }
        #endregion

    }
}
