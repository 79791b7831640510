/*
 * Holds the data returned for a markets lookup: an outer response with a list of categories and a
 * list of companies, plus the two record types those lists contain. Categories and companies both
 * carry an ID, a market abbreviation and names in Arabic and English. A company also carries a
 * ticker ID, an index flag, a category ID, tags and a parent. Their values are set once through
 * their constructors because the setters are private, while the outer response's lists can be
 * replaced by any caller.
 */
using System.Collections.Generic;

namespace TickerChartLive.Loaders.CurrentSubscriptions.Responses
{
    /// <summary>
    /// Both lists are null until assigned, because nothing here creates them.
    /// </summary>
    public class MarketsCategoriesAndCompaniesResponse
    {
        private List<CategoryResponseInfo> _categories;
        private List<CompanyInfoResponse> _companıes;

        public List<CategoryResponseInfo> Categories { get { return _categories; } set { _categories = value; } }
        public List<CompanyInfoResponse> Companies { get { return _companıes; } set { _companıes = value; } }
    }

    /// <summary>
    /// One market category, which cannot change after construction because every setter is private.
    /// </summary>
    public class CategoryResponseInfo
    {
        private string _id;
        private string _marketAbrv;
        private string _arabicName;
        private string _englishName;

        public string ID { get { return _id; } private set { _id = value; } }
        public string MarketAbrv { get { return _marketAbrv; } private set { _marketAbrv = value; } }
        public string ArabicName { get { return _arabicName; } private set { _arabicName = value; } }
        public string EnglishName { get { return _englishName; } private set { _englishName = value; } }

        public CategoryResponseInfo(string id, string marketAbrv, string arabicName, string englishName)
        {
            ID = id;
            MarketAbrv = marketAbrv;
            ArabicName = arabicName;
            EnglishName = englishName;
        }
    }

    /// <summary>
    /// Every field is kept as a string, including IsIndex, so a caller testing it must compare
    /// against the exact text the server sends rather than a bool.
    /// </summary>
    public class CompanyInfoResponse
    {
        private string _tickerID;
        private string _id;
        private string _marketAbrv;
        private string _isIndex;
        private string _categoryID;
        private string _arabicName;
        private string _englishName;
        private string _tags;
        private string _parent;

        public string TickerID { get { return _tickerID; } private set { _tickerID = value; } }
        public string ID { get { return _id; } private set { _id = value; } }
        public string MarketAbrv { get { return _marketAbrv; } private set { _marketAbrv = value; } }
        public string IsIndex { get { return _isIndex; } private set { _isIndex = value; } }
        public string CategoryID { get { return _categoryID; } private set { _categoryID = value; } }
        public string ArabicName { get { return _arabicName; } private set { _arabicName = value; } }
        public string EnglishName { get { return _englishName; } private set { _englishName = value; } }
        public string Tags { get { return _tags; } private set { _tags = value; } }
        public string Parent { get { return _parent; } private set { _parent = value; } }

        /// <summary>
        /// All nine arguments are positional strings, so callers must keep the order tickerID, id,
        /// marketAbrv, isIndex, categoryID, arabicName, englishName, tags, parent; swapping two
        /// still compiles and silently stores values in the wrong properties.
        /// </summary>
        public CompanyInfoResponse(string tickerID, string id, string marketAbrv, string isIndex, string categoryID, string arabicName, string englishName, string tags, string parent)
        {
            TickerID = tickerID;
            ID = id;
            MarketAbrv = marketAbrv;
            IsIndex = isIndex;
            CategoryID = categoryID;
            ArabicName = arabicName;
            EnglishName = englishName;
            Tags = tags;
            Parent = parent;
        }
    }
}
