/*
 * Provides one lazily created instance that the search controls share. It caches a
 * symbol-to-company dictionary taken from an ISearchBox owner and passes market queries, tooltip
 * market selections and delayed company tooltips on to that owner. Init must run before any method
 * that uses the owner; until then lookups see an empty dictionary. Reset hides the search tooltip
 * and reloads the dictionary from the owner.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Common.Interfaces;
using Common.Market;
using FenvoVo.ToolTips;

namespace FenvoVo.CustomControls.AutoCompleteTextBox
{
    public class SearchCompanyService
    {
        #region Singleton Design

        private static SearchCompanyService _instance;

        /// <summary>
        /// The instance is created on first access without any locking.
        /// </summary>
        public static SearchCompanyService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SearchCompanyService();
                }

                return _instance;
            }
        }

        #endregion Singleton Design


        private Dictionary<String, SearchableCompanyInfo> _companies;
        private ISearchBox _searchBoxOwner;

        private SearchCompanyService()
        {
            _companies = new Dictionary<string, SearchableCompanyInfo>();
        }

        public void Init(ISearchBox owner)
        {
            _searchBoxOwner = owner;
            // From here on, lookups use the dictionary the owner returns, replacing the empty one
            // made in the constructor.
            _companies = owner.GetAllSearchableCompanies();
        }

        public SearchByCompanyInfoToolTip CreateSearchByCmpanyInfoToolTip(ExcludedCompanies excludedCompanies)
        {
            return SearchByCompanyInfoToolTip.Instance(excludedCompanies);
        }

        /// <summary>
        /// A new list is built on each call, so callers can change it without touching the cached
        /// dictionary.
        /// </summary>
        public List<SearchableCompanyInfo> GetAllSearchableCompanies()
        {
            return new List<SearchableCompanyInfo>(_companies.Values);
        }

        public List<MarketRowInfo> GetAllMarkets()
        {
            return _searchBoxOwner.GetAllMarkets();
        }

        public List<String> GetSearchByComapnyInfoToolTipSelectedMarkets()
        {
            return _searchBoxOwner.GetSearchBoxToolTipSelectedMarkets();
        }

        public void UpdateSearchByComapnyInfoToolTipSelectedMarkets(List<String> selectedMarkets)
        {
            _searchBoxOwner.UpdateSearchBoxToolTipSelectedMarkets(selectedMarkets);
        }

        public void ShowDelaydCompanyToolTip(String companySymbol,
            Control parentControl, Rectangle relativeBounds)
        {
            _searchBoxOwner.ShowDelaydCompanyToolTip(companySymbol,
                parentControl, relativeBounds);
        }

        /// <summary>
        /// Returns null for a null or empty symbol and for any symbol not in the dictionary.
        /// </summary>
        public SearchableCompanyInfo GetSearchableCompany(String symbol)
        {
            if (String.IsNullOrEmpty(symbol))
            {
                return null;
            }
            if (_companies.ContainsKey(symbol))
            {
                return _companies[symbol];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Hides any open search tooltip before reloading, then refreshes the companies from the
        /// owner given to Init.
        /// </summary>
        public void Reset()
        {
            ToolTipService.Instance.Hide(ToolTipType.SearchByCompanyInfo);
            _companies = _searchBoxOwner.GetAllSearchableCompanies();
        }
    }
}
