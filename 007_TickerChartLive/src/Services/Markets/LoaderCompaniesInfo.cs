/*
 * Collects company attributes as separate string lists, one list per attribute, which a loader
 * fills through the Add methods and then reads through the public fields. The constructor creates
 * every list, so an Add call on a new instance never meets a null list. Each Add method appends to
 * exactly one list, and nothing here keeps entries lined up across lists by position.
 */
using System.Collections.Generic;

namespace TickerChartLive.Services.Markets
{
    public class LoaderCompaniesInfo
    {
        public delegate void DelegateMethodName(string newValue);
        public List<string> CompaniesTickerList;
        public List<string> CompaniesMarketAbrvList;
        public List<string> CompaniesIsIndexList;
        public List<string> CompaniesCategoriesIDList;
        public List<string> CompaniesNames;
        public List<string> CompaniesANames;
        /// <summary>
        /// CompaniesID has no Add method, so it is filled only through this public field.
        /// </summary>
        public List<string> CompaniesID;
        public List<string> CompaniesTags;
        public List<string> CompaniesParentCompany;


        public void AddTicker(string newData)
        {
            CompaniesTickerList.Add(newData);
        }
        public void AddMarketAbrv(string newData)
        {
            CompaniesMarketAbrvList.Add(newData);
        }
        public void AddIsIndex(string newData)
        {
            CompaniesIsIndexList.Add(newData);
        }
        public void AddCategoryId(string newData)
        {
            CompaniesCategoriesIDList.Add(newData);
        }
        public void AddName(string newData)
        {
            CompaniesNames.Add(newData);
        }

        public void AddAName(string newData)
        {
            CompaniesANames.Add(newData);
        }
        public void AddCompanyTags(string tags)
        {
            CompaniesTags.Add(tags);
        }

        public void AddCompaniesParentCompany(string parentCompany) {
            CompaniesParentCompany.Add(parentCompany);
        }

        /// <summary>
        /// Every list starts empty here; replacing a public field later with null would make its
        /// Add method throw.
        /// </summary>
        public LoaderCompaniesInfo()
        {
            CompaniesTickerList = new List<string>();
            CompaniesMarketAbrvList = new List<string>();
            CompaniesIsIndexList = new List<string>();
            CompaniesCategoriesIDList = new List<string>();
            CompaniesNames = new List<string>();
            CompaniesANames = new List<string>();
            CompaniesID = new List<string>();
            CompaniesTags = new List<string>();
            CompaniesParentCompany = new List<string>();
        }
    }
}
