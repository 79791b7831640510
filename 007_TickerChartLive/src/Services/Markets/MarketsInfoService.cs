/*
 * Keeps an in-memory catalogue of markets, their categories and their companies, and answers
 * lookups over it. Data arrives either from the markets loader or from JSON files cached on disk,
 * with an older single-file format as a fallback. Both paths go through AddMarket, AddCategory and
 * AddCompany, which build row objects that are shared between the lookup tables. Markets must be
 * loaded before categories and companies, and categories before companies, because each company
 * row is linked to market and category rows that are already stored. One shared instance owns the
 * tables. Reloads clear and refill them, and a failed read of the cached files resets them to
 * empty.
 */
using Common;
using Common.Interfaces;
using Common.Market;
using Common.ServerLogger;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Loaders.CurrentSubscriptions.Responses;
using TickerChartLive.Loaders.Markets;
using TickerChartLive.Loaders.Markets.Responses;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Services.Markets
{
    /// <summary>
    /// Process-wide store of market, category and company rows. Callers reach it through Instance,
    /// and the constructor is private so that only one catalogue exists.
    /// </summary>
    public class MarketsInfoService : IMarketInfoPublisher
    {
        /// <summary>
        /// Backing field for Instance. It stays null until the first access.
        /// </summary>
        private static MarketsInfoService g_Instance;

        #region Variables

        /// <summary>
        /// Path of the older combined file. It is read only when either of the two newer files is
        /// missing.
        /// </summary>
        private string MARKET_INFO_JSON_FILE;

        /// <summary>
        /// Path of the cached markets file. It holds the serialized g_Markets dictionary exactly as
        /// WriteMarketsDataIntoFile writes it.
        /// </summary>
        private string MARKETS_JSON_FILE;

        /// <summary>
        /// Path of the cached categories-and-companies file. It holds the raw loader response
        /// rather than the filtered in-memory tables.
        /// </summary>
        private string CATEGORIES_AND_COMPANIES_JSON_FILE;

        /// <summary>
        /// Markets keyed by abbreviation. The constructor gives it a case-insensitive comparer, so
        /// "sau" and "SAU" find the same row.
        /// </summary>
        private Dictionary<string, MarketRowInfo> g_Markets;
        /// <summary>
        /// Categories grouped first by market abbreviation and then by category ID. The same
        /// category ID can therefore appear under several markets.
        /// </summary>
        private Dictionary<string, Dictionary<string, CategoryRowInfo>> g_Categories;
        /// <summary>
        /// Companies keyed by composite symbol (ticker, dot, market abbreviation). This is the main
        /// index for lookups and for counting.
        /// </summary>
        private Dictionary<string, CompanyRowInfo> g_CompaniesBySymbols;
        /// <summary>
        /// The same company row objects keyed by company ID. Entries are only ever added alongside
        /// g_CompaniesBySymbols, so both tables hold the same set.
        /// </summary>
        private Dictionary<string, CompanyRowInfo> g_CompaniesById;
        /// <summary>
        /// A single annotation instance that HandleCompaniesAnnotations attaches to every company
        /// of a market without real-time data.
        /// </summary>
        private AnnotantionInfo g_DelayedAnnotation;
        private MarketsLoader g_MarketsLoader;

        #endregion Variables

        /// <summary>
        /// Creates the catalogue on first access and returns that same object afterwards. The
        /// tables start empty until a load or file read fills them.
        /// </summary>
        public static MarketsInfoService Instance
        {
            get
            {
                if (g_Instance == null)
                {
                    g_Instance = new MarketsInfoService();
                }
                return g_Instance;
            }
        }


        /// <summary>
        /// Sets up the file paths, the empty tables and the shared delay annotation. The delay
        /// annotation is built from the theme that is current when the instance is first created.
        /// </summary>
        private MarketsInfoService()
        {
            g_MarketsLoader = new MarketsLoader();
            MARKET_INFO_JSON_FILE = FilesPaths.PATH_OLD_MARKET_INFO_JSON_FILE;
            MARKETS_JSON_FILE = FilesPaths.PATH_MARKETS_DATA_JSON_FILE;
            CATEGORIES_AND_COMPANIES_JSON_FILE = FilesPaths.PATH_CATEGORIESANDCOMPANIES_DATA_JSON_FILE;
            // The outer tables use InvariantCultureIgnoreCase, so lookups by abbreviation, symbol
            // or ID ignore letter case.
            g_Markets = new Dictionary<string, MarketRowInfo>(StringComparer.InvariantCultureIgnoreCase);
            g_CompaniesBySymbols = new Dictionary<string, CompanyRowInfo>(StringComparer.InvariantCultureIgnoreCase);
            g_CompaniesById = new Dictionary<string, CompanyRowInfo>(StringComparer.InvariantCultureIgnoreCase);
            g_Categories = new Dictionary<string, Dictionary<string, CategoryRowInfo>>(StringComparer.InvariantCultureIgnoreCase);
            g_DelayedAnnotation = new AnnotantionInfo(AnnotationType.ChartDelay, ObtaRia.Main.CurrentTheme.Delayed_Annotation);
        }

        /// <summary>
        /// Builds one market row with its feed and trading-session details and stores it under the
        /// row's abbreviation. A market ID of "0" is rejected with an exception. Because
        /// Dictionary.Add is used, a second market with an abbreviation already present, in any
        /// letter case, throws ArgumentException.
        /// </summary>
        private void AddMarket(string marketID, string marketAbrv, string marketName, string marketAName, string marketShortName, string marketShortAName, MarketDataFeedResponseInfo marketFeedInfo, DateTime startTime, DateTime endTime)
        {
            if (marketID == "0")
            {
                throw new System.Exception("MarketService - Can't AddMarket - MarketID is 0");
            }

            MarketRowInfo marketRow = new MarketRowInfo(marketID, marketAbrv, marketAName, marketName, marketShortName, marketShortAName, CreateMarketFeedInfo(marketFeedInfo), CreateMarketTradingSessionInfo(marketAbrv, startTime, endTime));

            g_Markets.Add(marketRow.Abrv, marketRow);
        }

        /// <summary>
        /// Only the USA market gets the extra shift start and end times, parsed from
        /// USAShiftTimeConstant. Every other market gets just its regular start and end times.
        /// </summary>
        private TradingSessionInfo CreateMarketTradingSessionInfo(string marketAbrv, DateTime startTime, DateTime endTime)
        {
            if (marketAbrv == MarketNames.USA_MARKET_ABBR)
            {
                DateTime shiftStartTime = ConversionUtils.ParseExactToDateTime(ConversionUtils.ToString(USAShiftTimeConstant.SHIFT_START_TIME),USAShiftTimeConstant.START_END_TIME_FORMAT);
                DateTime shiftEndTime = ConversionUtils.ParseExactToDateTime(ConversionUtils.ToString(USAShiftTimeConstant.SHIFT_END_TIME), USAShiftTimeConstant.START_END_TIME_FORMAT);
                return new TradingSessionInfo(startTime,endTime, IsMarketHasShiftTime(marketAbrv), GetMarketTradingDays(marketAbrv), shiftStartTime, shiftEndTime);
            }

            return new TradingSessionInfo(startTime, endTime, IsMarketHasShiftTime(marketAbrv), GetMarketTradingDays(marketAbrv));
        }

        /// <summary>
        /// Copies only the streamer type and the two market-depth topics from the response into the
        /// stored feed info.
        /// </summary>
        private MarketDataFeedInfo CreateMarketFeedInfo(MarketDataFeedResponseInfo marketFeedInfoResponse)
        {
            return new MarketDataFeedInfo(marketFeedInfoResponse.StreamerType, marketFeedInfoResponse.MarketDepthByOrderTopic,marketFeedInfoResponse.MarketDepthByPriceTopic);
        }

        /// <summary>
        /// Returns a new list on every call, so callers may modify it. USA, Egypt, Kuwait and Oman
        /// trade Monday to Friday. Any other abbreviation, including an unknown one, falls to
        /// Sunday to Thursday.
        /// </summary>
        private List<DayOfWeek> GetMarketTradingDays(string marketAbrv)
        {
            if (marketAbrv == MarketNames.USA_MARKET_ABBR || marketAbrv == MarketNames.EGYPT_MARKET_ABBR || marketAbrv == MarketNames.KUWAIT_MARKET_ABBR || marketAbrv == MarketNames.OMAN_MARKET_ABBR)
            {
                List<DayOfWeek> Monday_To_Friday = new List<DayOfWeek>();
                Monday_To_Friday.Add(DayOfWeek.Monday);
                Monday_To_Friday.Add(DayOfWeek.Tuesday);
                Monday_To_Friday.Add(DayOfWeek.Wednesday);
                Monday_To_Friday.Add(DayOfWeek.Thursday);
                Monday_To_Friday.Add(DayOfWeek.Friday);
                return Monday_To_Friday;
            }
            else
            {
                List<DayOfWeek> Sunday_To_Thursday = new List<DayOfWeek>();
                Sunday_To_Thursday.Add(DayOfWeek.Sunday);
                Sunday_To_Thursday.Add(DayOfWeek.Monday);
                Sunday_To_Thursday.Add(DayOfWeek.Tuesday);
                Sunday_To_Thursday.Add(DayOfWeek.Wednesday);
                Sunday_To_Thursday.Add(DayOfWeek.Thursday);
                return Sunday_To_Thursday;
            }
        }

        /// <summary>
        /// Only the USA abbreviation has a shift session. The result feeds the session info built
        /// in CreateMarketTradingSessionInfo.
        /// </summary>
        private bool IsMarketHasShiftTime(string marketAbrv)
        {
            return marketAbrv == MarketNames.USA_MARKET_ABBR;
        }

        /// <summary>
        /// Stores one category under its market. Saudi category 29 is dropped unless the user is
        /// authorized for Saudi market access. Authorization is checked on every load because the
        /// cached file keeps the unfiltered response. A duplicate ID within the same market keeps
        /// the first row and silently skips later ones.
        /// </summary>
        private void AddCategory(string categoryID, string marketAbrv, string categoryName, string categoryAName)
        {
            CategoryRowInfo CategoryRow = new CategoryRowInfo(categoryID, marketAbrv, categoryName, categoryAName);

            if (CategoryRow.MarketAbrv == "SAU" && CategoryRow.ID == "29" && !AuthorizationService.Instance.IsAuthorized(FeatureType.SaudiMarketAccess))
            {
                return;
            }

            // The inner dictionary for a market is created on demand, so a market appears in
            // g_Categories only once it has at least one stored category.
            if (!g_Categories.ContainsKey(CategoryRow.MarketAbrv))
            {
                g_Categories.Add(CategoryRow.MarketAbrv, new Dictionary<string, CategoryRowInfo>());
            }

            if (!g_Categories[CategoryRow.MarketAbrv].ContainsKey(CategoryRow.ID))
            {
                g_Categories[CategoryRow.MarketAbrv].Add(CategoryRow.ID, CategoryRow);
            }
        }

        /// <summary>
        /// Builds a company row linked to the stored category and market rows, so those must
        /// already be loaded. Company ID "0" throws. Saudi category-29 companies are skipped
        /// without the access right. A repeated symbol keeps the first row. A new symbol whose
        /// company ID is already taken makes the second Add throw ArgumentException.
        /// </summary>
        private void AddCompany(string symbol, string isIndex, string categoryID, string marketAbrv, string name, string aName, string companyID, string tags, string parentCompany)
        {
            if (companyID == "0")
            {
                throw new System.Exception("AddCompany - companyId is 0");
            }

            // GetCategory searches every market for the category ID. With the same ID under two
            // markets, the row linked here is whichever match enumerates first, not necessarily
            // the company's own market.
            CompanyRowInfo CompanyRow = new CompanyRowInfo(symbol, isIndex, GetCategory(categoryID), GetMarketByAbrv(marketAbrv), name, aName, companyID, tags, parentCompany);

            if (CompanyRow.Market.Abrv == "SAU" && CompanyRow.Category.ID == "29" && !AuthorizationService.Instance.IsAuthorized(FeatureType.SaudiMarketAccess))
            {
                return;
            }

            // The ID entry is added only inside this branch, so the two company indexes never
            // disagree about which rows they hold.
            if (!g_CompaniesBySymbols.ContainsKey(symbol))
            {
                g_CompaniesBySymbols.Add(CompanyRow.Symbol, CompanyRow);
                g_CompaniesById.Add(CompanyRow.CompanyID, CompanyRow);
            }
        }

        /// <summary>
        /// Returns a copy of the values, so callers can sort or modify the list without touching
        /// the catalogue.
        /// </summary>
        public List<MarketRowInfo> GetAllMarkets()
        {
            return new List<MarketRowInfo>(g_Markets.Values);
        }

        public int MarketsCount()
        {
            return g_Markets.Count;
        }

        /// <summary>
        /// Counts the markets that hold at least one category, because the outer dictionary is
        /// keyed by market abbreviation rather than by category.
        /// </summary>
        public int CategoriesCount()
        {
            return g_Categories.Count;
        }

        /// <summary>
        /// Counts companies after authorization filtering and duplicate-symbol removal.
        /// </summary>
        public int CompaniesCount()
        {
            return g_CompaniesBySymbols.Count;
        }

        /// <summary>
        /// Linear scan over all markets using an exact, case-sensitive comparison of the ID string.
        /// Returns null when nothing matches.
        /// </summary>
        public MarketRowInfo GetMarketInfoByID(string marketID)
        {
            return g_Markets.Values.Where(marketRowInfo => marketRowInfo.MarketID == marketID).FirstOrDefault();
        }

        /// <summary>
        /// Returns null when the abbreviation is unknown.
        /// </summary>
        public string MarketIDByAbrv(string abrv)
        {
            MarketRowInfo markerRow = GetMarketInfoByAbrv(abrv);
            if (markerRow != null)
            {
                return markerRow.MarketID;
            }
            return null;
        }

        /// <summary>
        /// Reverse of MarketIDByAbrv. It uses the linear ID scan and returns null on no match.
        /// </summary>
        public string MarketAbrvByID(string marketID)
        {
            MarketRowInfo markerRow = GetMarketInfoByID(marketID);
            if (markerRow != null)
            {
                return markerRow.Abrv;
            }
            return null;
        }

        /// <summary>
        /// The label is passed through the translation helper before the market name is appended.
        /// </summary>
        public string AllCompaniesText(String marketAbbrv)
        {
            return MultiMarketText(TcTextTranslation.ArabizingFormText("Companies",69), marketAbbrv);
        }

        /// <summary>
        /// Adds the market name only when more than one market is loaded. For example, with two
        /// markets loaded and a known abbreviation whose row Name is N, the input "Companies"
        /// becomes "Companies - N". With one or zero markets, a blank abbreviation or an unknown
        /// abbreviation, the text comes back unchanged.
        /// </summary>
        public string MultiMarketText(string text, string marketAbbr)
        {
            if (!(g_Markets.Count > 1))
            {
                return text;
            }

            if (marketAbbr.Trim() == "")
            {
                return text;
            }

            MarketRowInfo markerRow = GetMarketInfoByAbrv(marketAbbr);
            if (markerRow == null)
            {
                return text;
            }

            return text + " - " + markerRow.Name;
        }

        public string GetMarketName(string abrv)
        {
            MarketRowInfo markerRow = GetMarketInfoByAbrv(abrv);
            if (markerRow != null)
            {
                return markerRow.Name;
            }
            return null;
        }

        public string GetMarketShortName(string abrv)
        {
            MarketRowInfo markerRow = GetMarketInfoByAbrv(abrv);
            if (markerRow != null)
            {
                return markerRow.ShortName;
            }
            return null;

        }

        public string GetEnglishMarketName(string abrv)
        {
            MarketRowInfo markerRow = GetMarketInfoByAbrv(abrv);
            if (markerRow != null)
            {
                return markerRow.EnglishName;
            }
            return null;
        }

        /// <summary>
        /// Resolves symbol, then company, then category ID, then a category row found by ID alone
        /// across all markets. Returns null for an unknown symbol or category.
        /// </summary>
        public String GetCategoryName(string symbol)
        {
            string categoryID = GetCategoryIdBySymbol(symbol);
            if (string.IsNullOrEmpty(categoryID))
            {
                return null;
            }

            CategoryRowInfo category = GetCategory(categoryID);
            if (category != null)
            {
                return category.Name;
            }

            return null;
        }

        /// <summary>
        /// Returns an empty list for a market with no stored categories. Otherwise it sorts by
        /// numeric ID, so "2" comes before "10", unlike a string sort.
        /// </summary>
        public List<CategoryRowInfo> GetMarketCategories(string marketAbrv)
        {
            if (!g_Categories.ContainsKey(marketAbrv))
            {
                return new List<CategoryRowInfo>();
            }
            List<CategoryRowInfo> listMarketCategories = new List<CategoryRowInfo>(g_Categories[marketAbrv].Values);

            listMarketCategories.Sort(delegate (CategoryRowInfo p1, CategoryRowInfo p2)
            {
                int p1ID = ConversionUtils.ToInt(p1.ID);
                return p1ID.CompareTo(ConversionUtils.ToInt(p2.ID));
            });
            return listMarketCategories;
        }

        #region Get Info

        /// <summary>
        /// Null on an unknown abbreviation. The lookup uses the same comparer as the markets table.
        /// </summary>
        public MarketRowInfo GetMarketByAbrv(string marketAbrv)
        {
            MarketRowInfo marketRowInfo;
            if (g_Markets.TryGetValue(marketAbrv, out marketRowInfo))
            {
                return marketRowInfo;
            }
            return null;
        }

        /// <summary>
        /// Returns the first category with this ID from any market, in dictionary enumeration
        /// order, or null if no market has it.
        /// </summary>
        public CategoryRowInfo GetCategory(string categoryID)
        {
            return g_Categories.Values.Where(marketCategories => marketCategories.ContainsKey(categoryID)).Select(marketCategories => marketCategories[categoryID]).FirstOrDefault();
        }

        public string GetCompanyName(string symbol)
        {
            CompanyRowInfo companyRow = GetCompanyInfo(symbol);
            if (companyRow != null)
            {
                return companyRow.Name;
            }

            return null;
        }


        /// <summary>
        /// Returns a copy of all company rows in the by-symbol table's enumeration order, unsorted.
        /// </summary>
        public List<CompanyRowInfo> GetAllCompaniesList()
        {
            return new List<CompanyRowInfo>(g_CompaniesBySymbols.Values);
        }

        /// <summary>
        /// Maps market ID to abbreviation, then to that market's general-index company. Returns
        /// null if either step finds nothing.
        /// </summary>
        public string GetGeneralMarketSymbol(string marketID)
        {
            string marketAbrv = MarketAbrvByID(marketID);
            if (string.IsNullOrEmpty(marketAbrv))
            {
                return null;
            }

            CompanyRowInfo companyInfo = GetMarketGeneralIndexInfo(marketAbrv);
            if (companyInfo != null)
            {
                return companyInfo.Symbol;
            }
            return null;

        }

        /// <summary>
        /// "Authorized" here means present in the catalogue. Companies withheld by AddCompany's
        /// access check, like unknown symbols, give false.
        /// </summary>
        public bool SymbolIsAuthorized(string symbol)
        {
            return (GetCompanyInfo(symbol) != null);
        }

        /// <summary>
        /// Index rows carry the string flag "T". Any other value, a null or empty symbol, or an
        /// unknown symbol gives false.
        /// </summary>
        public bool IsIndex(string symbol)
        {
            if (string.IsNullOrEmpty(symbol))
            {
                return false;
            }
            CompanyRowInfo companyInfo = GetCompanyInfo(symbol);
            if (companyInfo != null)
            {
                return companyInfo.IsIndex == "T";
            }
            return false;
        }

        /// <summary>
        /// True when at least one USA company carries the IsUSAlgoIndex tag.
        /// </summary>
        public bool IsUSAMarketContainsDowJonesIndexCompanies()
        {
            return g_CompaniesBySymbols.Values.Where(companyRowInfo => companyRowInfo.Market.Abrv.Equals(MarketNames.USA_MARKET_ABBR)).Any(companyRowInfo => companyRowInfo.CompanyTags.Contains(CompanyTagType.IsUSAlgoIndex));
        }

        /// <summary>
        /// True only for a known USA company without the SupportHistory tag. Any other market, an
        /// unknown symbol, or a null or empty symbol gives false.
        /// </summary>
        public bool IsCompanySupportQuotesOnly(string symbol)
        {
            if (string.IsNullOrEmpty(symbol))
            {
                return false;
            }

            CompanyRowInfo companyRowInfo;
            if (g_CompaniesBySymbols.TryGetValue(symbol, out companyRowInfo))
            {
                if (companyRowInfo.Market.Abrv.Equals(MarketNames.USA_MARKET_ABBR) && !companyRowInfo.CompanyTags.Contains(CompanyTagType.SupportHistory))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Negation of IsCompanySupportQuotesOnly, so unknown and empty symbols report true.
        /// </summary>
        public bool HasLocalFlatFiles(string symbol)
        {
            return !IsCompanySupportQuotesOnly(symbol);
        }

        /// <summary>
        /// Returns the category ID of the company row, or null for an unknown symbol.
        /// </summary>
        public string GetCategoryIdBySymbol(string symbol)
        {
            CompanyRowInfo company = GetCompanyInfo(symbol);
            if (company != null)
            {
                return company.Category.ID;
            }
            return null;
        }


        /// <summary>
        /// Category ID 11 is what this service treats as a market's general index;
        /// IsGeneralIndexByCompanyID and GetCategoryCompaniesList use the same value. The first
        /// matching company in enumeration order is returned. The market comparison uses string
        /// Equals and is case-sensitive.
        /// </summary>
        public CompanyRowInfo GetMarketGeneralIndexInfo(string marketAbrv)
        {
            return g_CompaniesBySymbols.Values.FirstOrDefault(companyRowInfo => companyRowInfo.Market.Abrv.Equals(marketAbrv) && companyRowInfo.Category.ID == "11");
        }

        public string GetSectorSymbol(string marketAbrv, string sectorID)
        {
            CompanyRowInfo companyRowInfo = GetSectorInfo(marketAbrv, sectorID);
            if (companyRowInfo == null)
            {
                return null;
            }
            return companyRowInfo.Symbol;
        }

        /// <summary>
        /// Finds the index row of one category within a market. Both comparisons are exact string
        /// matches, and only rows flagged "T" qualify.
        /// </summary>
        public CompanyRowInfo GetSectorInfo(string marketAbrv, string sectorID)
        {
            return
                g_CompaniesBySymbols.Values.FirstOrDefault(
                    companyRowInfo =>
                        companyRowInfo.Market.Abrv.Equals(marketAbrv) &&
                        companyRowInfo.Category.ID.Equals(sectorID) && companyRowInfo.IsIndex == "T");
        }


        /// <summary>
        /// Same path as GetGeneralMarketSymbol, but it returns the index company's ID instead of
        /// its symbol.
        /// </summary>
        public string GetGeneralMarketID(string marketID)
        {
            string marketAbrv = MarketAbrvByID(marketID);
            if (string.IsNullOrEmpty(marketAbrv))
            {
                return null;
            }

            CompanyRowInfo companyRow = GetMarketGeneralIndexInfo(marketAbrv);

            if (companyRow != null)
            {
                return companyRow.CompanyID;
            }

            return null;
        }

        /// <summary>
        /// Looks up by company ID, not by symbol, and returns the owning market's abbreviation or
        /// null.
        /// </summary>
        public string GetMarketAbrv(string companyID)
        {
            CompanyRowInfo company = GetCompanyInfoById(companyID);
            if (company != null)
            {
                return company.Market.Abrv;
            }
            return null;
        }


        /// <summary>
        /// Filters by exact abbreviation and returns the list already ordered by SortCompanies,
        /// with children placed after their parents.
        /// </summary>
        public List<CompanyRowInfo> GetMarketCompaniesList(string marketAbrv)
        {
            List<CompanyRowInfo> lstCompanies = g_CompaniesBySymbols.Values.Where(companyRowInfo => companyRowInfo.Market.Abrv.Equals(marketAbrv)).ToList();
            lstCompanies = SortCompanies(lstCompanies);
            return lstCompanies;
        }

        /// <summary>
        /// Reads the by-ID table and orders numerically by company ID, so "9" comes before "10".
        /// The parent regrouping is not applied.
        /// </summary>
        public List<CompanyRowInfo> GetMarketCompaniesSotrtedByCompanyId(string marketAbrv)
        {
            return g_CompaniesById.Values.Where(companyRowInfo => companyRowInfo.Market.Abrv.Equals(marketAbrv)).OrderBy(company => ConversionUtils.ToInt(company.CompanyID)).ToList();
        }

        /// <summary>
        /// Returns the first symbol in enumeration order, not a sorted order. When ignoreIndexes is
        /// true, rows flagged "T" are skipped. Returns null if the market has no qualifying
        /// company.
        /// </summary>
        public string GetFirstCompanySymbolInMarket(string marketAbrv, bool ignoreIndexes)
        {
            return g_CompaniesBySymbols.Values.Where(companyRowInfo => companyRowInfo.Market.Abrv.Equals(marketAbrv) && !(companyRowInfo.IsIndex == "T" && ignoreIndexes)).Select(companyRowInfo => companyRowInfo.Symbol).FirstOrDefault();
        }

        /// <summary>
        /// An empty ID, "-1" or the general-index category "11" all mean the whole market. Any
        /// other ID keeps only that category. Either result goes through SortCompanies.
        /// </summary>
        public List<CompanyRowInfo> GetCategoryCompaniesList(string marketAbrv, string categoryID)
        {
            List<CompanyRowInfo> lstCompanies = new List<CompanyRowInfo>();
            if (String.IsNullOrEmpty(categoryID) || categoryID == "-1" || categoryID == "11")
            {
                lstCompanies = GetMarketCompaniesList(marketAbrv);
            }
            else
            {
                lstCompanies = g_CompaniesBySymbols.Values.Where(companyRowInfo => companyRowInfo.Market.Abrv.Equals(marketAbrv) && companyRowInfo.Category.ID.Equals(categoryID)).ToList();
            }
            lstCompanies = SortCompanies(lstCompanies);

            return lstCompanies;
        }

        /// <summary>
        /// Returns the market's index companies, one per sector row where present, ordered by their
        /// numeric category ID rather than by name.
        /// </summary>
        public List<CompanyRowInfo> GetMarketCategoriesList(string marketAbrv)
        {
            List<CompanyRowInfo> lstCompanies = g_CompaniesBySymbols.Values.Where(companyRowInfo => companyRowInfo.Market.Abrv.Equals(marketAbrv) && companyRowInfo.IsIndex == "T").ToList();

            lstCompanies.Sort(delegate (CompanyRowInfo p1, CompanyRowInfo p2)
            {
                int p1CategoryID = ConversionUtils.ToInt(p1.Category.ID);
                return p1CategoryID.CompareTo(ConversionUtils.ToInt(p2.Category.ID));
            });

            return lstCompanies;
        }

        /// <summary>
        /// Finds the index row that shares the company's market and category. It relies on the row
        /// objects being shared: AddCompany links every company to the same stored market and
        /// category instances. Returns null for an unknown symbol or a category without an index.
        /// </summary>
        public string GetSectorIndexSymbol(string companySymbol)
        {
            CompanyRowInfo companyInfo = GetCompanyInfo(companySymbol);
            if (companyInfo == null)
            {
                return null;
            }
            MarketRowInfo market = companyInfo.Market;
            CategoryRowInfo category = companyInfo.Category;

            CompanyRowInfo companyRowInfo =
                g_CompaniesBySymbols.Values.FirstOrDefault(
                    companyInfo1 =>
                        Equals(companyInfo1.Market, market) &&
                        Equals(companyInfo1.Category, category) && companyInfo1.IsIndex == "T");
            if (companyRowInfo != null)
            {
                return companyRowInfo.Symbol;
            }

            return null;
        }

        /// <summary>
        /// True only when a known company ID belongs to category 11.
        /// </summary>
        public bool IsGeneralIndexByCompanyID(string companyID)
        {
            CompanyRowInfo companyRow = GetCompanyInfoById(companyID);
            if (companyRow != null)
            {
                return companyRow.Category.ID == "11";
            }
            return false;
        }

        /// <summary>
        /// Same test as IsGeneralIndexByCompanyID, but keyed by symbol.
        /// </summary>
        public bool IsGeneralIndexByCompanySymbol(string symbol)
        {
            CompanyRowInfo companyRow = GetCompanyInfo(symbol);
            if (companyRow != null)
            {
                return companyRow.Category.ID == "11";
            }
            return false;
        }

        /// <summary>
        /// Reverse lookup from company ID to symbol. Returns null for an empty or unknown ID.
        /// </summary>
        public string GetCompanySymbol(string companyID)
        {
            CompanyRowInfo company = GetCompanyInfoById(companyID);
            if (company != null)
            {
                return company.Symbol;
            }
            return null;
        }

        /// <summary>
        /// A null or empty ID returns null before reaching the dictionary, which would throw on a
        /// null key.
        /// </summary>
        public CompanyRowInfo GetCompanyInfoById(string companyID)
        {
            if (string.IsNullOrEmpty(companyID))
            {
                return null;
            }

            CompanyRowInfo companyRowInfo;
            if (g_CompaniesById.TryGetValue(companyID, out companyRowInfo))
            {
                return companyRowInfo;
            }
            return null;
        }

        /// <summary>
        /// Returns the market row linked to the company, or null for an unknown ID.
        /// </summary>
        public MarketRowInfo GetMarketInfo(string companyID)
        {
            CompanyRowInfo company = GetCompanyInfoById(companyID);
            if (company == null)
            {
                return null;
            }
            return company.Market;
        }

        #endregion Get Info


        public string GetMarketGeneralIndexSymbol(string marketAbrv)
        {
            CompanyRowInfo companyRow = GetMarketGeneralIndexInfo(marketAbrv);
            if (companyRow != null)
            {
                return companyRow.Symbol;
            }
            return null;
        }

        /// <summary>
        /// Resolves the company's own market and then that market's category-11 index symbol.
        /// </summary>
        public string GetGeneralIndexSymbol(string companySymbol)
        {
            CompanyRowInfo companyRow = GetCompanyInfo(companySymbol);
            if (companyRow == null)
            {
                return null;
            }
            return GetMarketGeneralIndexSymbol(companyRow.Market.Abrv);
        }


        /// <summary>
        /// Category 28 identifies ETFs in this code. Empty and unknown symbols give false.
        /// </summary>
        public bool IsETFCompany(string symbol)
        {
            if (String.IsNullOrEmpty(symbol))
            {
                return false;
            }

            CompanyRowInfo company = GetCompanyInfo(symbol);
            if (company != null)
            {
                return company.Category.ID == "28";
            }
            return false;
        }

        /// <summary>
        /// Category 23 identifies OTC companies here. A null symbol is screened by GetCompanyInfo
        /// and gives false.
        /// </summary>
        public bool IsOTCCompany(string symbol)
        {
            CompanyRowInfo company = GetCompanyInfo(symbol);
            if (company == null)
            {
                return false;
            }
            return company.Category.ID == "23";
        }

        /// <summary>
        /// Unlike GetCompanyInfo, this passes the symbol straight to TryGetValue, which throws
        /// ArgumentNullException for a null key. An unknown symbol gives false.
        /// </summary>
        public bool IsCompanyInNomuParallelMarket(string symbol)
        {
            CompanyRowInfo company;
            if (g_CompaniesBySymbols.TryGetValue(symbol, out company))
            {
                return company.Category.ID == "24";
            }
            return false;
        }

        /// <summary>
        /// Category 38 check. It has the same direct dictionary access and null-key behaviour as
        /// the Nomu check above.
        /// </summary>
        public bool IsCompanyInSukukMarket(string symbol)
        {
            CompanyRowInfo company;
            if (g_CompaniesBySymbols.TryGetValue(symbol, out company))
            {
                return company.Category.ID == "38";
            }
            return false;
        }

        /// <summary>
        /// Category 5001 check, looked up directly in the by-symbol table.
        /// </summary>
        public bool IsCompanyInDerivativesMarket(string symbol)
        {
            CompanyRowInfo company;
            if (g_CompaniesBySymbols.TryGetValue(symbol, out company))
            {
                return company.Category.ID == "5001";
            }
            return false;
        }

        /// <summary>
        /// Category 44 check, looked up directly in the by-symbol table.
        /// </summary>
        public bool IsCompanyInRightsCategory(string symbol)
        {
            CompanyRowInfo company;
            if (g_CompaniesBySymbols.TryGetValue(symbol, out company))
            {
                return company.Category.ID == "44";
            }
            return false;
        }

        /// <summary>
        /// The general setting chooses between the bare symbol (SymbolWithoutAbrv) and the company
        /// name. Empty input, an unknown symbol in symbol mode, or any exception gives "". In name
        /// mode an unknown symbol yields null from GetCompanyName.
        /// </summary>
        public string GetCompanyNameOrSymbol(string symbol)
        {
            try
            {
                if (String.IsNullOrEmpty(symbol))
                {
                    return "";
                }

                if (ApplicationStateService.Instance.ApplicationProperties.GeneralSettings.UseCompanySymbolInsteadOfName)
                {
                    CompanyRowInfo CompanyRow = GetCompanyInfo(symbol);
                    if (CompanyRow == null)
                    {
                        return "";
                    }
                    return CompanyRow.SymbolWithoutAbrv;
                }
                else
                {
                    return GetCompanyName(symbol);
                }
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
            return "";
        }

        /// <summary>
        /// Sorts the given list in place with CompanyRowInfo.CompareTo and returns the same list.
        /// It then moves each child whose parent is in the list to just after that parent. For
        /// example, [B (parent 3), A, C (ID 3)] becomes [A, C, B]. Children are handled in sorted
        /// order and each is inserted directly after the parent, so two children X then Y end up as
        /// parent, Y, X.
        /// </summary>
        public List<CompanyRowInfo> SortCompanies(List<CompanyRowInfo> lstCompanies)
        {
            lstCompanies.Sort(delegate (CompanyRowInfo p1, CompanyRowInfo p2)
            {
                return p1.CompareTo(p2);
            });

            // FindAll takes a separate snapshot, which allows removing and inserting in
            // lstCompanies inside this loop.
            foreach (CompanyRowInfo company in lstCompanies.FindAll(x => !string.IsNullOrEmpty(x.ParentCompany)))
            {
                if (lstCompanies.Find(x => x.CompanyID == company.ParentCompany) != null)
                {
                    lstCompanies.Remove(company);
                    // The parent's index is looked up again after Remove, because removing the
                    // child may shift the parent one position left.
                    int index = lstCompanies.FindIndex(x => x.CompanyID == company.ParentCompany);
                    lstCompanies.Insert(index + 1, company);
                }
            }
            return lstCompanies;
        }

        #region Load Data

        /// <summary>
        /// Replaces every market with the response's markets, then rewrites the cache file. A
        /// duplicate abbreviation or ID "0" throws partway through, leaving only the markets added
        /// so far.
        /// </summary>
        private void LoadMarketsData(MarketsDataResponse marketsResponse)
        {
            g_Markets.Clear();
            foreach (MarketInfoResponse marketInfo in marketsResponse.Markets)
            {
                AddMarket(marketInfo.MarketId, marketInfo.MarketAbrv, marketInfo.MarketName, marketInfo.MarketArabicName, marketInfo.MarketShortName, marketInfo.MarketShortArabicName, marketInfo.MarketDataFeed, marketInfo.MarketTime.StartTime, marketInfo.MarketTime.EndTime);
            }

            WriteMarketsDataIntoFile();
        }

        /// <summary>
        /// Categories are loaded before companies because AddCompany links each company to a stored
        /// category row. Only loader data rewrites the cache. Replaying the cache passes
        /// LoadWithoutUpdateDataFile so the same file is not rewritten.
        /// </summary>
        private void LoadCategoriesAndCompanies(MarketsCategoriesAndCompaniesResponse categoriesAndCompaniesResponse, LoadDataType loadDataType)
        {
            LoadCategoriesData(categoriesAndCompaniesResponse.Categories);
            LoadCompaniesData(categoriesAndCompaniesResponse.Companies);

            if (loadDataType == LoadDataType.LoadWithUpdateDataFile)
            {
                WriteCategoriesAndCompaniesDataIntoFile(categoriesAndCompaniesResponse);
            }
        }

        /// <summary>
        /// Clears all categories first, so a category missing from this response disappears from
        /// the catalogue.
        /// </summary>
        private void LoadCategoriesData(List<CategoryResponseInfo> categoriesResponse)
        {
            g_Categories.Clear();
            foreach (CategoryResponseInfo marketCategoryInfo in categoriesResponse)
            {
                AddCategory(marketCategoryInfo.ID, marketCategoryInfo.MarketAbrv, marketCategoryInfo.EnglishName, marketCategoryInfo.ArabicName);
            }
        }

        /// <summary>
        /// Both company indexes are cleared together before refilling, which keeps them matched.
        /// Delay annotations are applied afterwards, once every company row exists.
        /// </summary>
        private void LoadCompaniesData(List<CompanyInfoResponse> companiesResponse)
        {
            g_CompaniesBySymbols.Clear();
            g_CompaniesById.Clear();
            foreach (CompanyInfoResponse companyInfo in companiesResponse)
            {
                // Composite symbol is ticker, dot, market abbreviation. For example, ticker "ABC"
                // in market "XYZ" becomes "ABC.XYZ".
                string companySymbol = string.Format(@"{0}.{1}", companyInfo.TickerID, companyInfo.MarketAbrv);
                AddCompany(companySymbol, companyInfo.IsIndex, companyInfo.CategoryID, companyInfo.MarketAbrv, companyInfo.EnglishName, companyInfo.ArabicName, companyInfo.ID, companyInfo.Tags,companyInfo.Parent);
            }

            HandleCompaniesAnnotations(AnnotationType.ChartDelay);
        }

        /// <summary>
        /// Only ChartDelay is handled. Every company of a market whose HasRealTimeData is false
        /// gets the shared delay annotation. Rows are rebuilt on each company load, so a reload
        /// does not stack annotations on the new rows.
        /// </summary>
        private void HandleCompaniesAnnotations(AnnotationType annotationType)
        {
            if (annotationType == AnnotationType.ChartDelay)
            {
                foreach (MarketRowInfo marketRow in GetAllMarkets())
                {
                    if (!marketRow.HasRealTimeData)
                    {
                        foreach (CompanyRowInfo CompanyRowInfoDataFeed in GetMarketCompaniesList(marketRow.Abrv))
                        {
                            CompanyRowInfoDataFeed.CompanyAnnotations.Add(g_DelayedAnnotation);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the URL and size in place for known abbreviations and ignores unknown ones. The
        /// markets file is rewritten even when nothing matched.
        /// </summary>
        public void UpdateMarketFlatFileInfo(List<MarketFlatFileUpdateObject> marketsFlatFileObjects)
        {
            foreach (MarketFlatFileUpdateObject marketFlatFileObject in marketsFlatFileObjects)
            {
                if (g_Markets.ContainsKey(marketFlatFileObject.MarketAbrv))
                {
                    g_Markets[marketFlatFileObject.MarketAbrv].FlatFilesDetails.Url = marketFlatFileObject.Url;
                    g_Markets[marketFlatFileObject.MarketAbrv].FlatFilesDetails.Size = marketFlatFileObject.Size;
                }
            }

            WriteMarketsDataIntoFile();
        }

        /// <summary>
        /// Changes only the in-memory row. The new date reaches disk only with the next
        /// markets-file write.
        /// </summary>
        public void UpdateMarketLastTradingDate(MarketLastTradingDateUpdateObject marketLastTradingDateObject)
        {
            string marketAbrv = marketLastTradingDateObject.MarketAbrv;
            if (g_Markets.ContainsKey(marketAbrv))
            {
                g_Markets[marketAbrv].LastTradingDate = marketLastTradingDateObject.LastTradingDate;
            }
        }

        /// <summary>
        /// Decides by weekday only: any day missing from GetMarketTradingDays counts as a holiday,
        /// and no holiday calendar is consulted. For example, a Friday is a trading day for Kuwait
        /// but a holiday for a market on the Sunday-to-Thursday list.
        /// </summary>
        public bool IsMarketHoliday(string marketAbrv, DateTime curDate, bool isIntraday = false)
        {
            //Exchange has intraday Shift work to other day (Thursday to Saturday)
            if ((marketAbrv == "USA" && isIntraday) && (curDate.DayOfWeek == DayOfWeek.Saturday))
            {
                return true;
            }

            return !GetMarketTradingDays(marketAbrv).Contains(curDate.DayOfWeek);
        }

        public bool IsCategoriesAndCompaniesFileExist()
        {
            return File.Exists(CATEGORIES_AND_COMPANIES_JSON_FILE);
        }

        /// <summary>
        /// False while offline. Otherwise true as soon as any market is on a trading weekday and
        /// DateTime.Now lies strictly between its stored regular start and end. Exceptions are
        /// logged and give false.
        /// </summary>
        public bool IsMarketOpenAndDoStreamingData()
        {
            try
            {
                if (!ApplicationStateService.Instance.IsConnectedToInternet)
                {
                    return false;
                }
                List<MarketRowInfo> AllMarkets = GetAllMarkets();
                foreach (MarketRowInfo marketRow in AllMarkets)
                {
                    if (!this.IsMarketHoliday(marketRow.Abrv, DateTime.Now))
                    {
                        bool isMarketOpen = marketRow.TradingSessions.RegularSessionStartTime < DateTime.Now;
                        bool isMarketNotClosed = marketRow.TradingSessions.RegularSessionEndTime > DateTime.Now;
                        if (isMarketOpen && isMarketNotClosed)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (System.Exception ex)
            {
                ServerLogger.Instance.LogError(ex, null);
            }
            return false;
        }

        #endregion Load Data

        #region Get Info


        /// <summary>
        /// Main symbol lookup used by most queries. A null or empty symbol returns null instead of
        /// reaching the dictionary.
        /// </summary>
        public CompanyRowInfo GetCompanyInfo(string symbol)
        {
            if (string.IsNullOrEmpty(symbol))
            {
                return null;
            }

            CompanyRowInfo companyRowInfo;
            if (g_CompaniesBySymbols.TryGetValue(symbol, out companyRowInfo))
            {
                return companyRowInfo;
            }
            return null;
        }

        /// <summary>
        /// Despite its name, this returns a copy of all company rows, the same as
        /// GetAllCompaniesList.
        /// </summary>
        public List<CompanyRowInfo> GetMarketsInfo()
        {
            return new List<CompanyRowInfo>(g_CompaniesBySymbols.Values);
        }


        /// <summary>
        /// Same lookup as GetMarketByAbrv. Null on an unknown abbreviation.
        /// </summary>
        public MarketRowInfo GetMarketInfoByAbrv(string marketAbrv)
        {
            MarketRowInfo marketRowInfo;
            if (g_Markets.TryGetValue(marketAbrv, out marketRowInfo))
            {
                return marketRowInfo;
            }
            return null;
        }

        #endregion Get Info

        #region Handling Data File

        /// <summary>
        /// Restores the catalogue from the two cached files, or from the older file when either is
        /// missing. An empty or invalid file returns early and leaves the current tables untouched.
        /// Any exception, including those thrown by the older-format reader, is logged and resets
        /// all four tables to new empty dictionaries.
        /// </summary>
        public void ReadMarketsDataFromFile()
        {
            try
            {
                if (!File.Exists(MARKETS_JSON_FILE) || !File.Exists(CATEGORIES_AND_COMPANIES_JSON_FILE))
                {
                    ReadOldMarketsInfoFile();
                    return;
                }

                string marketsJsonFile = File.ReadAllText(MARKETS_JSON_FILE);
                if (string.IsNullOrEmpty(marketsJsonFile) || !ValidatorUtils.IsValidJSON(marketsJsonFile))
                {
                    return;
                }

                string categoriesAndCompaniesJsonFile = File.ReadAllText(CATEGORIES_AND_COMPANIES_JSON_FILE);
                if (string.IsNullOrEmpty(categoriesAndCompaniesJsonFile) || !ValidatorUtils.IsValidJSON(categoriesAndCompaniesJsonFile))
                {
                    return;
                }

                // Markets are replaced before categories and companies are replayed, because
                // AddCompany resolves each company's market from this table.
                g_Markets = JsonConvert.DeserializeObject<Dictionary<string, MarketRowInfo>>(marketsJsonFile);

                MarketsCategoriesAndCompaniesResponse marketsCategoriesAndCompaniesResponse = JsonConvert.DeserializeObject<MarketsCategoriesAndCompaniesResponse>(categoriesAndCompaniesJsonFile);
                // Replays the raw cached response through the normal add path, so the Saudi access
                // filter and the delay annotations are applied again for the current user.
                LoadCategoriesAndCompanies(marketsCategoriesAndCompaniesResponse, LoadDataType.LoadWithoutUpdateDataFile);
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
                g_Markets = new Dictionary<string, MarketRowInfo>();
                g_Categories = new Dictionary<string, Dictionary<string, CategoryRowInfo>>();
                g_CompaniesBySymbols = new Dictionary<string, CompanyRowInfo>();
                g_CompaniesById = new Dictionary<string, CompanyRowInfo>();
            }
        }

        /// <summary>
        /// Reads the older combined format. It has a "markets" object keyed by market ID, a
        /// "categories" array, and a "companies" object made of a column-name list plus rows. It
        /// returns quietly when the file is absent. Parse or shape errors are not caught here and
        /// reach the caller's catch block.
        /// </summary>
        private void ReadOldMarketsInfoFile()
        {
            if (!File.Exists(MARKET_INFO_JSON_FILE))
            {
                return;
            }

            JToken parsedData = JToken.Parse(File.ReadAllText(MARKET_INFO_JSON_FILE));
            IDictionary<string, JToken> marketsDictionary = parsedData["markets"] as JObject;

            g_Markets.Clear();
            foreach (string marketID in marketsDictionary.Keys)
            {
                JObject marketItem = marketsDictionary[marketID] as JObject;

                string marketAbrv = ConversionUtils.ToString(marketItem["abrv"]);
                string marketName = ConversionUtils.ToString(marketItem["name"]);
                string marketAName = ConversionUtils.ToString(marketItem["aname"]);
                string marketShortName = ConversionUtils.ToString(marketItem["sname"]);
                string marketShortAName = ConversionUtils.ToString(marketItem["sanme"]);

                // Markets not matched below keep default DateTime values as their session times.
                DateTime marketStartTime = new DateTime();
                DateTime marketEndTime = new DateTime();
                if (marketAbrv != null)
                {
                    // Switches on length, then first letter, before the full string comparison. A
                    // three-letter abbreviation starting with an unlisted letter, or an unlisted
                    // length, keeps the default times.
                    switch (marketAbrv.Length)
                    {
                        case 3:
                            switch (marketAbrv[0])
                            {
                                case 'K':
                                    if (marketAbrv == MarketNames.KUWAIT_MARKET_ABBR)
                                    {
                                        marketStartTime = ConversionUtils.ParseDateTime("05:15 AM");
                                        marketEndTime = ConversionUtils.ParseDateTime("08:55 AM");
                                    }
                                    break;

                                case 'O':
                                    if (marketAbrv == MarketNames.OMAN_MARKET_ABBR)
                                    {
                                        marketStartTime = ConversionUtils.ParseDateTime("05:20 AM");
                                        marketEndTime = ConversionUtils.ParseDateTime("09:55 AM");
                                    }
                                    break;

                                case 'S':
                                    if (marketAbrv == MarketNames.SAUDI_MARKET_ABBR)
                                    {
                                        marketStartTime = ConversionUtils.ParseDateTime("07:00 AM");
                                        marketEndTime = ConversionUtils.ParseDateTime("01:55 PM");
                                    }
                                        
                                    break;

                                case 'Q':
                                    if (marketAbrv == MarketNames.QATAR_MARKET_ABBR)
                                    {
                                        marketStartTime = ConversionUtils.ParseDateTime("05:10 AM");
                                        marketEndTime = ConversionUtils.ParseDateTime("11:55 AM");
                                    }

                                    break;

                                case 'U':
                                    if (marketAbrv == MarketNames.UAE_MARKET_ABBR)
                                    {
                                        marketStartTime = ConversionUtils.ParseDateTime("05:10 AM");
                                        marketEndTime = ConversionUtils.ParseDateTime("11:55 AM");
                                    }
                                    break;
                            }
                            break;
                        case 4:
                            if (marketAbrv == MarketNames.BAH_MARKET_ABBR)
                            {
                                marketStartTime = ConversionUtils.ParseDateTime("07:00 AM");
                                marketEndTime = ConversionUtils.ParseDateTime("01:55 PM");
                            }
                            break;
                        case 5:
                            if (marketAbrv == MarketNames.EGYPT_MARKET_ABBR)
                            {
                                marketStartTime = ConversionUtils.ParseDateTime("05:30 AM");
                                marketEndTime = ConversionUtils.ParseDateTime("01:55 PM");
                            }
                            break;
                    }
                }

                // The older format carries no feed details, so every market from it is given the
                // DStream streamer type and no depth topics.
                MarketDataFeedResponseInfo marketFeedInfo = new MarketDataFeedResponseInfo
                {
                    StreamerType = MarketStreamerType.DStream
                };

                AddMarket(marketID, marketAbrv, marketName, marketAName, marketShortName, marketShortAName, marketFeedInfo, marketStartTime, marketEndTime);
            }

            JArray categoriesArray = parsedData["categories"] as JArray;

            g_Categories.Clear();
            for (int i = 0; i < categoriesArray.Count; i++)
            {
                JObject categoryItem = categoriesArray[i] as JObject;
                string categoryID = ConversionUtils.ToString(categoryItem["id"]);
                string categoryMarketAbrv = ConversionUtils.ToString(categoryItem["mabrv"]);
                string categoryName = ConversionUtils.ToString(categoryItem["name"]);
                string categoryAName = ConversionUtils.ToString(categoryItem["aname"]);

                AddCategory(categoryID, categoryMarketAbrv, categoryName, categoryAName);
            }

            JObject companiesData = parsedData["companies"] as JObject;


            g_CompaniesBySymbols.Clear();
            g_CompaniesById.Clear();


            // Column names in "fields" are mapped to the LoaderCompaniesInfo method that stores
            // that column, keyed by the column's position. Unrecognized names are skipped.
            LoaderCompaniesInfo companyLoadingInfo = new LoaderCompaniesInfo();
            Dictionary<int, LoaderCompaniesInfo.DelegateMethodName> methodsDictionary = new Dictionary<int, LoaderCompaniesInfo.DelegateMethodName>();
            JArray tempArray = companiesData["fields"] as JArray;
            for (int i = 0; i < tempArray.Count; i++)
            {
                string key = ConversionUtils.ToString(tempArray[i]);
                switch (key)
                {
                    case "T":
                        methodsDictionary.Add(i, companyLoadingInfo.AddTicker);
                        break;
                    case "x":
                        methodsDictionary.Add(i, companyLoadingInfo.AddMarketAbrv);
                        break;
                    case "index":
                        methodsDictionary.Add(i, companyLoadingInfo.AddIsIndex);
                        break;
                    case "catID":
                        methodsDictionary.Add(i, companyLoadingInfo.AddCategoryId);
                        break;
                    case "name":
                        methodsDictionary.Add(i, companyLoadingInfo.AddName);
                        break;
                    case "aname":
                        methodsDictionary.Add(i, companyLoadingInfo.AddAName);
                        break;
                    case "CompanyTags":
                        methodsDictionary.Add(i, companyLoadingInfo.AddCompanyTags);
                        break;
                    case "Parent":
                        methodsDictionary.Add(i, companyLoadingInfo.AddCompaniesParentCompany);
                        break;

                }
            }

            // Rows are keyed by company ID. The key list becomes CompaniesID, so the IDs come from
            // the keys rather than from a column.
            IDictionary<string, JToken> companiesDictionary = companiesData["data"] as JObject;

            List<string> keysList = new List<string>(companiesDictionary.Keys);
            companyLoadingInfo.CompaniesID = keysList;

            for (int i = 0; i < companiesDictionary.Count; i++)
            {
                JArray tempCategoriesArray = companiesDictionary[keysList[i]] as JArray;
                // Column j is passed to the method registered at index j. This requires the
                // recognized fields to fill positions 0 to count-1 of "fields" with no gap;
                // otherwise the lookup throws KeyNotFoundException.
                for (int j = 0; j < methodsDictionary.Count; j++)
                {
                    methodsDictionary[j](ConversionUtils.ToString(tempCategoriesArray[j]));
                }
            }

            // The collected per-column lists are read in parallel by index, so each must hold
            // exactly one entry per company row.
            for (int i = 0; i < companyLoadingInfo.CompaniesTickerList.Count; i++)
            {
                AddCompany(companyLoadingInfo.CompaniesTickerList[i] + "." + companyLoadingInfo.CompaniesMarketAbrvList[i], companyLoadingInfo.CompaniesIsIndexList[i], companyLoadingInfo.CompaniesCategoriesIDList[i], companyLoadingInfo.CompaniesMarketAbrvList[i], companyLoadingInfo.CompaniesNames[i], companyLoadingInfo.CompaniesANames[i], companyLoadingInfo.CompaniesID[i], companyLoadingInfo.CompaniesTags[i], companyLoadingInfo.CompaniesParentCompany[i]);
            }
        }

        /// <summary>
        /// Creates the target folder if needed and writes the whole markets dictionary as JSON, in
        /// the shape ReadMarketsDataFromFile deserializes. Failures are logged and not rethrown.
        /// </summary>
        private void WriteMarketsDataIntoFile()
        {
            try
            {
                FileInfo file = new FileInfo(MARKETS_JSON_FILE);
                if (file.Directory != null && !file.Directory.Exists)
                {
                    if (file.DirectoryName != null)
                    {
                        Directory.CreateDirectory(file.DirectoryName);
                    }
                }

                FileUtils.WriteAllTextAndBlockTillFinished(MARKETS_JSON_FILE, JsonConvert.SerializeObject(g_Markets));

            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
        }

        /// <summary>
        /// Writes the loader response as received, not the filtered tables. Saudi access filtering
        /// therefore happens again whenever the file is read back. Errors are logged and not
        /// rethrown.
        /// </summary>
        private void WriteCategoriesAndCompaniesDataIntoFile(MarketsCategoriesAndCompaniesResponse marketResponse)
        {
            try
            {
                FileInfo file = new FileInfo(CATEGORIES_AND_COMPANIES_JSON_FILE);
                if (file.Directory != null && !file.Directory.Exists)
                {
                    if (file.DirectoryName != null)
                    {
                        Directory.CreateDirectory(file.DirectoryName);
                    }
                }

                FileUtils.WriteAllTextAndBlockTillFinished(CATEGORIES_AND_COMPANIES_JSON_FILE, JsonConvert.SerializeObject(marketResponse));
            }
            catch (Exception exp)
            {
                ServerLogger.Instance.LogError(exp);
            }
        }

        #endregion Handling Data File

        #region Loader

        /// <summary>
        /// Calls the loader synchronously on the caller's thread. Only a non-null, successful
        /// response replaces the markets and rewrites the cache. The response is returned either
        /// way so the caller can inspect a failure.
        /// </summary>
        public LoaderResponse<MarketsDataResponse> GetMarketsDataOnThisThread(bool ignoreSaudiMarket)
        {
            LoaderResponse<MarketsDataResponse> marketsResponse = g_MarketsLoader.GetMarketsData(ignoreSaudiMarket);
            if (marketsResponse != null && marketsResponse.IsSuccess)
            {
                LoadMarketsData(marketsResponse.Data);
            }
            return marketsResponse;
        }

        /// <summary>
        /// Run this after markets are loaded, since companies link to stored market rows. On
        /// success it rebuilds categories and companies and rewrites their cache file. On failure
        /// the existing tables stay as they were.
        /// </summary>
        public LoaderResponse<MarketsCategoriesAndCompaniesResponse> GetMarketsCategoriesAndCompaniesDataOnThisThread()
        {
            LoaderResponse<MarketsCategoriesAndCompaniesResponse> marketsResponse = g_MarketsLoader.GetMarketsCategoriesAndCompaniesData();
            if (marketsResponse != null && marketsResponse.IsSuccess)
            {
                LoadCategoriesAndCompanies(marketsResponse.Data, LoadDataType.LoadWithUpdateDataFile);
            }
            return marketsResponse;
        }

        #endregion Loader
    }
}
