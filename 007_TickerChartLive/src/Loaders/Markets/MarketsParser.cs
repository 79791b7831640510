/*
 * Parses a markets JSON payload into category and company records, reading both from the object
 * under KEY_DATA. ParesCategoriesAndCompaniesData runs ParseCategories and then ParseCompanies on
 * the same token and packs the two lists into one response. Categories arrive as an array of
 * objects and map one-to-one onto CategoryResponseInfo. Companies arrive column-oriented:
 * MappingKeys names the columns by position and DataFormatted maps each company ID to a row of
 * values. ParseCompanies turns recognised column positions into LoaderCompaniesInfo add delegates,
 * feeds every row through them, then combines the resulting parallel lists by index into
 * CompanyInfoResponse objects.
 */
using Common;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using TickerChartLive.Loaders.CurrentSubscriptions.Responses;
using TickerChartLive.Services.Markets;

namespace TickerChartLive.Loaders.Markets
{
    /// <summary>
    ///     Define the operations of the class that responsible to parse the markets <br />
    ///     data.
    /// </summary>
    public class MarketsParser
    {
        #region Public Methods and Operators

        /// <summary>
        ///     Parse the categories and companies request.
        /// </summary>
        /// <param name="jsonMarketsData">
        ///     The data needed for parsing the request.
        /// </param>
        /// <returns>
        ///     <see cref="MarketsCategoriesAndCompaniesResponse" />
        /// </returns>
        public MarketsCategoriesAndCompaniesResponse ParesCategoriesAndCompaniesData(JToken jsonMarketsData)
        {
            var response = new MarketsCategoriesAndCompaniesResponse();
            response.Categories = this.ParseCategories(jsonMarketsData);
            response.Companies = this.ParseCompanies(jsonMarketsData);
            return response;
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Parse the categories response into list of category response <br />
        ///     info.
        /// </summary>
        /// <param name="jsonMarketsData">
        ///     The data needed for parsing the request.
        /// </param>
        /// <returns>
        ///     List{CategoryResponseInfo}
        /// </returns>
        private List<CategoryResponseInfo> ParseCategories(JToken jsonMarketsData)
        {
            // Categories must be a JSON array; if it is missing or another type, the cast yields
            // null and the Count read below throws.
            var categories = jsonMarketsData[GlobalConstants.KEY_DATA]["Categories"] as JArray;

            var list = new List<CategoryResponseInfo>();
            for (int i = 0; i < categories.Count; i++)
            {
                var category = categories[i] as JObject;

                var id = ConversionUtils.ToString(category["ID"]);
                var abrv = ConversionUtils.ToString(category["Abrv"]);
                var tAbrv = ConversionUtils.ToString(category["tAbrv"]);
                var aName = ConversionUtils.ToString(category["AName"]);

                // The constructor takes aName before tAbrv, which is not the order the fields are
                // read above.
                var response = new CategoryResponseInfo(id, abrv, aName, tAbrv);
                list.Add(response);
            }

            return list;
        }

        /// <summary>
        ///     Parse the companies response into list of company response <br />
        ///     info.
        /// </summary>
        /// <param name="jsonMarketsData">
        ///     The data needed for parsing the request.
        /// </param>
        /// <returns>
        ///     List{CompanyInfoResponse}
        /// </returns>
        private List<CompanyInfoResponse> ParseCompanies(JToken jsonMarketsData)
        {
            List<CompanyInfoResponse> companiesInfo = new List<CompanyInfoResponse>();

            var companies = jsonMarketsData[GlobalConstants.KEY_DATA]["CompaniesMetaData"] as JObject;

            // This single accumulator collects the values of every company, so all delegates
            // registered below write into the same instance.
            LoaderCompaniesInfo loaderCompaniesInfoList = new LoaderCompaniesInfo();

            // Keys are column positions in each company row, and values are the accumulator
            // methods that receive that column's value.
            Dictionary<int, LoaderCompaniesInfo.DelegateMethodName> list =
                   new Dictionary<int, LoaderCompaniesInfo.DelegateMethodName>();

            var metaKeys = companies["MappingKeys"] as JArray;
            // Example: MappingKeys [KEY_TICKER, "Other", KEY_SYDETIA_COMPANIES_NAME] yields {0:
            // AddTicker, 2: AddName}; position 1 has no case and is never read. A column name that
            // appears twice is registered under both positions.
            for (int i = 0; i < metaKeys.Count; i++)
            {
                var key = ConversionUtils.ToString(metaKeys[i]);

                switch (key)
                {
                    case GlobalConstants.KEY_TICKER:
                        {
                            list.Add(i, loaderCompaniesInfoList.AddTicker);
                            break;
                        }

                    case GlobalConstants.KEY_SYDETIA_COMPANIES_MARKET_ABRV:
                        {
                            list.Add(i, loaderCompaniesInfoList.AddMarketAbrv);
                            break;
                        }

                    case GlobalConstants.KEY_SYDETIA_COMPANIES_IS_INDEX:
                        {
                            list.Add(i, loaderCompaniesInfoList.AddIsIndex);
                            break;
                        }

                    case GlobalConstants.KEY_SYDETIA_COMPANIES_CATEGORY_ID:
                        {
                            list.Add(i, loaderCompaniesInfoList.AddCategoryId);
                            break;
                        }

                    case GlobalConstants.KEY_SYDETIA_COMPANIES_NAME:
                        {
                            list.Add(i, loaderCompaniesInfoList.AddName);
                            break;
                        }

                    case GlobalConstants.KEY_SYDETIA_COMPANIES_ANAME:
                        {
                            list.Add(i, loaderCompaniesInfoList.AddAName);
                            break;
                        }

                    case GlobalConstants.KEY_SYDETIA_COMPANIES_TAGS:
                        {
                            list.Add(i, loaderCompaniesInfoList.AddCompanyTags);
                            break;
                        }

                    case GlobalConstants.KEY_SYDETIA_COMPANIES_PARENT_COMPANY_ID:
                        {
                            list.Add(i, loaderCompaniesInfoList.AddCompaniesParentCompany);
                            break;
                        }
                }
            }

            var CompaniesMetaDataFormatted = companies["DataFormatted"] as JObject;

            // The property names of DataFormatted, in JObject order, become the company IDs, and
            // the rows are read in that same order so that ID i and row i describe the same
            // company.
            var companiesId = new List<string>(((IDictionary<string, JToken>)CompaniesMetaDataFormatted).Keys);
            loaderCompaniesInfoList.CompaniesID = companiesId;
            for (int i = 0; i < CompaniesMetaDataFormatted.Count; i++)
            {
                var companyInfo = CompaniesMetaDataFormatted[companiesId[i]] as JArray;

                // The loop reads each recognised column at its own index, so unknown columns
                // are skipped.
                foreach (var entry in list)
                {
                    // Each row must have at least as many entries as the highest registered
                    // position plus one, or the indexer fails for that row.
                    entry.Value.Invoke(ConversionUtils.ToString(companyInfo[entry.Key]));
                }
            }

            // The ticker list sets the count, and every other list is read at the same index. This
            // assumes each of the eight columns was present in MappingKeys, so every list holds
            // exactly one entry per company in row order.
            for (int i = 0; i < loaderCompaniesInfoList.CompaniesTickerList.Count; i++)
            {
                var infoResponse = new CompanyInfoResponse(
                    loaderCompaniesInfoList.CompaniesTickerList[i],
                    loaderCompaniesInfoList.CompaniesID[i],
                    loaderCompaniesInfoList.CompaniesMarketAbrvList[i],
                    loaderCompaniesInfoList.CompaniesIsIndexList[i],
                    loaderCompaniesInfoList.CompaniesCategoriesIDList[i],
                    loaderCompaniesInfoList.CompaniesANames[i],
                    loaderCompaniesInfoList.CompaniesNames[i],
                    loaderCompaniesInfoList.CompaniesTags[i],
                    loaderCompaniesInfoList.CompaniesParentCompany[i]);
                companiesInfo.Add(infoResponse);
            }

            return companiesInfo;
        }

        #endregion
    }
}
