/*
 * Holds one company or index row of market data, with properties set only inside the class, mostly
 * by the constructor. The constructor stores the given values, derives a symbol without its
 * abbreviation and turns a comma-separated tag string into tag values. Name picks the English or
 * Arabic name from a global language flag on each read. CompareTo orders rows by numeric category
 * ID, then by IsIndex in reverse, then by symbol, comparing text without regard to case.
 */
using System;
using System.Collections.Generic;

namespace Common.Market
{
	public class CompanyRowInfo : IComparable
	{
		private string _symbol;

		private string _isIndex;

		private CategoryRowInfo _category;

		private MarketRowInfo _market;

		private string _symbolWithoutAbrv;

		private string _englishName;

		private string _arabicName;

		private string _companyId;

		private string _parentCompany;

		private List<CompanyTagType> _companyTags;

		private List<AnnotantionInfo> _companyAnnotations;

		public string Symbol
		{
			get
			{
				return _symbol;
			}
			private set
			{
				_symbol = value;
			}
		}

		public string IsIndex
		{
			get
			{
				return _isIndex;
			}
			private set
			{
				_isIndex = value;
			}
		}

		public CategoryRowInfo Category
		{
			get
			{
				return _category;
			}
			private set
			{
				_category = value;
			}
		}

		public MarketRowInfo Market
		{
			get
			{
				return _market;
			}
			private set
			{
				_market = value;
			}
		}

		public string SymbolWithoutAbrv
		{
			get
			{
				return _symbolWithoutAbrv;
			}
			private set
			{
				_symbolWithoutAbrv = value;
			}
		}

		public string EnglishName
		{
			get
			{
				return _englishName;
			}
			private set
			{
				_englishName = value;
			}
		}

		public string ArabicName
		{
			get
			{
				return _arabicName;
			}
			private set
			{
				_arabicName = value;
			}
		}

		public string Name
		{
			get
			{
				// The flag is read on every call, so a language switch shows on the next read
				// without rebuilding the row.
				if (!GlobalFlags.IsArabic)
				{
					return EnglishName;
				}
				return ArabicName;
			}
		}

		public string CompanyID
		{
			get
			{
				return _companyId;
			}
			private set
			{
				_companyId = value;
			}
		}

		public string ParentCompany
		{
			get
			{
				return _parentCompany;
			}
			private set
			{
				_parentCompany = value;
			}
		}

		public List<CompanyTagType> CompanyTags
		{
			get
			{
				return _companyTags;
			}
			private set
			{
				_companyTags = value;
			}
		}

		public List<AnnotantionInfo> CompanyAnnotations
		{
			get
			{
				return _companyAnnotations;
			}
			private set
			{
				_companyAnnotations = value;
			}
		}

		/// <summary>The AuxValue of a grid's summary row, telling it from the company rows.</summary>
		public const string IsACompanySummaryRow = "IsACompanySummaryRow";

		/// <summary>The decimal places the company's prices are shown with.</summary>
		public int NumberOfDecimalPlaces { get; set; } = Constants.SYMBOL_DEFAULT_DECIMAL_POINTS;

		public CompanyRowInfo(string symbol, string isIndex, CategoryRowInfo category, MarketRowInfo market, string englishName, string arabicName, string companyId, string tags, string parentCompany)
		{
			Symbol = symbol;
			// Derived only here, which keeps it in step with Symbol because Symbol has a private
			// setter.
			SymbolWithoutAbrv = StringSearchUtil.TrimAbbreviation(symbol);
			IsIndex = isIndex;
			Category = category;
			Market = market;
			EnglishName = englishName;
			ArabicName = arabicName;
			CompanyID = companyId;
			ParentCompany = parentCompany;
			CompanyTags = new List<CompanyTagType>();
			CompanyAnnotations = new List<AnnotantionInfo>();
			// This must come after the lists are created, because parsing adds items to
			// CompanyTags.
			ParseCompanyTags(tags);
		}

		private void ParseCompanyTags(string tags)
		{
			// Tokens are matched exactly, by case and without trimming, so "DOW30, USA_SUPPORTED"
			// gives only Dow30. Unknown tokens are skipped, and a repeated token is added again.
			string[] tokens = tags.Split(',');
			foreach (string token in tokens)
			{
				if (token == "DOW30")
				{
					CompanyTags.Add(CompanyTagType.Dow30);
				}
				else if (token == "USA_SUPPORTED")
				{
					CompanyTags.Add(CompanyTagType.USASupported);
				}
			}
		}

		public int CompareTo(object obj)
		{
			// An argument of another type throws InvalidCastException here, and a null argument
			// fails on the Category access below.
			CompanyRowInfo companyRowInfo = (CompanyRowInfo)obj;
			// Category IDs are compared as converted integers, so an ID of 9 sorts before 10.
			int comparison = ConversionUtils.ToInt(Category.ID).CompareTo(ConversionUtils.ToInt(companyRowInfo.Category.ID));
			if (comparison != 0)
			{
				return comparison;
			}
			// The other row is passed first, so IsIndex sorts in descending order and the row with
			// the greater IsIndex text comes first.
			comparison = string.Compare(companyRowInfo.IsIndex, IsIndex, StringComparison.InvariantCultureIgnoreCase);
			if (comparison != 0)
			{
				return comparison;
			}
			// The last tie-break sorts by symbol in ascending order, ignoring case.
			return string.Compare(Symbol, companyRowInfo.Symbol, StringComparison.InvariantCultureIgnoreCase);
		}
	}
}
