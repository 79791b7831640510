/*
 * Wraps a three-level lookup, category key to column key to field key to string value, and reads
 * key lists and single values from it. Missing keys give an empty list or null instead of an
 * exception.
 */
using System.Collections.Generic;

namespace TickerChartLive.Services.FinancialStatements
{
    public class CompanyStatisticsDataHolder
    {
        #region Fields (1) 

        private Dictionary<string, Dictionary<string, Dictionary<string, string>>> _data;

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// A null argument leaves an empty dictionary; otherwise the caller's dictionary is kept by
        /// reference, so later changes to it show through here.
        /// </summary>
        public CompanyStatisticsDataHolder(Dictionary<string, Dictionary<string, Dictionary<string, string>>> curStatisticsData)
        {
            _data = new Dictionary<string, Dictionary<string, Dictionary<string, string>>>();
            if (curStatisticsData != null)
            {
                _data = curStatisticsData;
            }
        }

        #endregion Constructors 

        #region Methods (3) 


        public List<string> GetCategories()
        {
            return new List<string>(_data.Keys);
        }


        public List<string> GetCategoryColumns(string categoryKey)
        {
            if (_data.ContainsKey(categoryKey))
            {
                return new List<string>(_data[categoryKey].Keys);
            }
            return new List<string>();
        }


        /// <summary>
        /// Yields null when the category, column or field is absent or an inner dictionary is null,
        /// so a stored null looks the same as a miss.
        /// </summary>
        public string GetFieldValue(string categoryKey, string columnKey, string fieldKey)
        {
            if (_data.ContainsKey(categoryKey))
            {
                var categoryValue = _data[categoryKey];
                if (categoryValue != null && categoryValue.ContainsKey(columnKey))
                {
                    var currCategoryData = categoryValue[columnKey];
                    if (currCategoryData != null && currCategoryData.ContainsKey(fieldKey))
                    {
                        return currCategoryData[fieldKey];
                    }
                }
            }
            return null;
        }


        #endregion Methods 
    }
}
