/*
 * Groups technical functions under an English and an Arabic name. The constructor creates an empty
 * function list, so Functions is non-null unless a caller assigns null.
 */
namespace TickerChartLive.Services.TechnicalStrategy_CustomColumn
{
	public class FunctionCategory
	{
		// The English name of the category of the technical analysis functions.
		public const string TechnicalCategory = "Analysis Tools";

		private string m_ArName;

		private string m_EnName;

		private FunctionsList m_Functions;

		public string ArName
		{
			get
			{
				return this.m_ArName;
			}
			set
			{
				this.m_ArName = value;
			}
		}

		public string EnName
		{
			get
			{
				return this.m_EnName;
			}
			set
			{
				this.m_EnName = value;
			}
		}

		public FunctionsList Functions
		{
			get
			{
				return this.m_Functions;
			}
			set
			{
				this.m_Functions = value;
			}
		}

		public FunctionCategory()
		{
			this.Functions = new FunctionsList();
		}
	}
}
