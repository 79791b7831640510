/*
 * Bundles a company with its follow state and two search keys, made by passing the symbol without
 * abbreviation and the display name through ArabicLettersConverter.FixArabicLetters. The keys are
 * computed once in the constructor. The name key therefore reflects the language
 * GlobalFlags.IsArabic selected at that moment and is not refreshed if the language changes later.
 */
namespace Common.Market
{
	public class SearchableCompanyInfo
	{
		private CompanyRowInfo _details;

		private bool _isFollowed;

		private string _companySymbolWithoutAbrvSearchIdentifier;

		private string _companyNameSearchIdentifier;

		public CompanyRowInfo Details
		{
			get
			{
				return _details;
			}
			private set
			{
				_details = value;
			}
		}

		public bool IsFollowed
		{
			get
			{
				return _isFollowed;
			}
			private set
			{
				_isFollowed = value;
			}
		}

		public string CompanySymbolWithoutAbrvSearchIdentifier
		{
			get
			{
				return _companySymbolWithoutAbrvSearchIdentifier;
			}
			private set
			{
				_companySymbolWithoutAbrvSearchIdentifier = value;
			}
		}

		public string CompanyNameSearchIdentifier
		{
			get
			{
				return _companyNameSearchIdentifier;
			}
			private set
			{
				_companyNameSearchIdentifier = value;
			}
		}

		public SearchableCompanyInfo(CompanyRowInfo companyDetails, bool isFollowed)
		{
			Details = companyDetails;
			CompanySymbolWithoutAbrvSearchIdentifier = ArabicLettersConverter.FixArabicLetters(companyDetails.SymbolWithoutAbrv);
			CompanyNameSearchIdentifier = ArabicLettersConverter.FixArabicLetters(companyDetails.Name);
			IsFollowed = isFollowed;
		}
	}
}
