/*
 * Holds a user watchlist's identity and symbol list, plus LINQ extension filters and projections
 * over company lists and predefined-watchlist lists. Each company filter returns a new list and
 * leaves its input unchanged, so the filters can be chained. Several of them ask
 * MarketsInfoService.Instance to classify each symbol. ToMarketsInfo walks predefined watchlists
 * to collect the distinct markets of their general-index companies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Market;
using TickerChartLive.Services.Markets;

namespace TickerChartLive.Services.Watchlist
{
    /// <summary>
    /// Symbols stays free of duplicates as long as it is changed only through AddSymbol and
    /// RemoveSymbol; assigning the Symbols property replaces the list wholesale with no such check.
    /// </summary>
    public class UserWatchlistInfo
    {
        #region Properties

        string mWatchlistId;
        public string ID
        {
            get { return mWatchlistId; }
            set { mWatchlistId = value; }
        }

        string mWatchlistName;
        public string Name
        {
            get { return mWatchlistName; }
            set { mWatchlistName = value; }
        }

        List<string> mSymbolsIds;
        public List<string> Symbols
        {
            get { return mSymbolsIds; }
            set { mSymbolsIds = value; }
        }
        #endregion

        public UserWatchlistInfo()
        {
            // Created here so the symbol methods can use the list without a null check.
            Symbols = new List<string>();
        }

        public void AddSymbol(string symbol)
        {
            // A duplicate add is ignored and the first position is kept, so the list keeps symbols
            // in the order they were first added.
            if (!Symbols.Contains(symbol))
            {
                Symbols.Add(symbol);
            }
        }

        public void RemoveSymbol(string symbol)
        {
            if (Symbols.Contains(symbol))
            {
                Symbols.Remove(symbol);
            }
        }

        public void ClearAllSymbols()
        {
            Symbols.Clear();
        }
    }

    public static class WatchlistsCompaniesExtensions
    {
        public static List<CompanyRowInfo> IgnoreIndexes(this List<CompanyRowInfo> companies)
        {
            // IsIndex is a string flag, and the comparison is exact and case-sensitive: only
            // "T" (as the markets' data give it) counts as an index, while "t" or null are kept.
            return companies.Where(curCompany => curCompany.IsIndex != "T").ToList();
        }

        /// <summary>
        /// Market abbreviations are matched by exact string equality, and calling with no arguments
        /// keeps every company.
        /// </summary>
        public static List<CompanyRowInfo> IgnoreMarkets(this List<CompanyRowInfo> companies, params string[] ignoredMarket)
        {
            return companies.Where(curCompany => !ignoredMarket.Contains(curCompany.Market.Abrv)).ToList();
        }

        public static List<CompanyRowInfo> IgnoredSectors(this List<CompanyRowInfo> companies, params string[] ignoredSectors)
        {
            return companies.Where(curCompany => !ignoredSectors.Contains(curCompany.Category.ID)).ToList();
        }

        public static List<CompanyRowInfo> IgnoreUSAUnSupportedCompanies(this List<CompanyRowInfo> companies)
        {
            // This filter and the ones after it call the service once per company, so their cost
            // grows with the size of the list.
            return companies.Where(curCompany => !MarketsInfoService.Instance.IsCompanySupportQuotesOnly(curCompany.Symbol)).ToList();
        }

        public static List<CompanyRowInfo> IgnoreSukukAndBoundsCompanies(this List<CompanyRowInfo> companies)
        {
            return companies.Where(curCompany => !MarketsInfoService.Instance.IsCompanyInSukukMarket(curCompany.Symbol)).ToList();
        }

        public static List<CompanyRowInfo> IgnoreDerivativesCompanies(this List<CompanyRowInfo> companies)
        {
            return companies.Where(curCompany => !MarketsInfoService.Instance.IsCompanyInDerivativesMarket(curCompany.Symbol)).ToList();
        }

        public static List<CompanyRowInfo> IgnoreETFCompanies(this List<CompanyRowInfo> companies)
        {
            return companies.Where(curCompany => !MarketsInfoService.Instance.IsETFCompany(curCompany.Symbol)).ToList();
        }

        public static List<CompanyRowInfo> IgnoreRightsCompanies(this List<CompanyRowInfo> companies)
        {
            return companies.Where(curCompany => !MarketsInfoService.Instance.IsCompanyInRightsCategory(curCompany.Symbol)).ToList();
        }

        public static List<CompanyRowInfo> IgnoreCategoriesGeneralIndex(this List<CompanyRowInfo> companies)
        {
            // This compares the category ID with a shared constant; it works on the company's
            // category, unlike IgnoreIndexes, which checks the company's own index flag.
            return companies.Where(curCompany => curCompany.Category.ID != Common.Constants.GENERAL_INDEX_CATEGORY_ID).ToList();
        }

        public static List<CompanyRowInfo> GetSector(this List<CompanyRowInfo> companies, string sectorID)
        {
            // "-1" and "?" mean all sectors and return the same list instance unfiltered, even
            // when that list is null.
            if (sectorID == "-1" || sectorID == "?")
            {
                return companies;
            }

            if (companies == null || companies.Count == 0)
            {
                return new List<CompanyRowInfo>();
            }

            // The result is the service's list for the first company's market and the given
            // sector, not a filtered copy of the input. The other entries only count toward the
            // list being non-empty, and the result can hold companies that were not in the input.
            return MarketsInfoService.Instance.GetCategoryCompaniesList(companies[0].Market.Abrv, sectorID);
        }

        public static List<string> ToSymbols(this List<CompanyRowInfo> companies)
        {
            return companies.Select(curCompany => curCompany.Symbol).ToList();
        }

        public static List<string> ToMarketAbbreviations(this List<CompanyRowInfo> companies)
        {
            // Distinct keeps each abbreviation at the position where it first appears.
            return companies.Select(curCompany => curCompany.Market.Abrv).Distinct().ToList();
        }
    }

    public static class PredefinedWatchlistsExtension
    {
        public static List<PredefinedWatchlistInfo> IgnoreUnFollowed(this List<PredefinedWatchlistInfo> predefinedWatchlists)
        {
            return predefinedWatchlists.Where(curWatchlistInfo => curWatchlistInfo.IsFollowed).ToList();
        }

        public static List<MarketRowInfo> ToMarketsInfo(this List<PredefinedWatchlistInfo> predefinedWatchlists)
        {
            // Keyed by market abbreviation so each market appears once, and the first company seen
            // for a market supplies its MarketRowInfo.
            Dictionary<string, MarketRowInfo> resultDictionary = new Dictionary<string, MarketRowInfo>();

            foreach (var curWatchlistInfo in predefinedWatchlists)
            {
                foreach (var curCompanyID in curWatchlistInfo.CompaniesIDs)
                {
                    // Only company IDs that the service reports as general indexes are used and
                    // all others are skipped, so a watchlist without one adds no market.
                    if (!MarketsInfoService.Instance.IsGeneralIndexByCompanyID(curCompanyID))
                    {
                        continue;
                    }

                    CompanyRowInfo companyInfo = MarketsInfoService.Instance.GetCompanyInfoById(curCompanyID);

                    // An ID for which the lookup returns null is passed over.
                    if (companyInfo != null && !resultDictionary.ContainsKey(companyInfo.Market.Abrv))
                    {
                        resultDictionary.Add(companyInfo.Market.Abrv, companyInfo.Market);
                    }
                }
            }

            return new List<MarketRowInfo>(resultDictionary.Values);
        }
    }
}
