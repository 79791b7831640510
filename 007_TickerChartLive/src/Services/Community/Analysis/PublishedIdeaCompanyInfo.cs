/*
 * Keeps the identifying details of the company tied to a published analysis: an id, a trading
 * symbol, a name and an Arabic name, all strings that stay null until set.
 */
namespace TickerChartLive.Services.Community.Analysis
{
	public class PublishedIdeaCompanyInfo
	{
		private string companyId;
		public string CompanyId
		{
			get { return companyId; }
			set { companyId = value; }
		}
		
		private string symbol;
		public string Symbol
		{
			get { return symbol; }
			set { symbol = value; }
		}
		
		private string name;
		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		
		private string arabicName;
		public string ArabicName
		{
			get { return arabicName; }
			set { arabicName = value; }
		}
	}
}
