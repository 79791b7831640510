using Common;
using TickerChartLive.Services.Screens;
using TickerChartLive_Properties;


namespace TickerChartLive.Views.Screens.TechnicalStrategyReports
{
	/// <summary>
	/// Launch parameters for this screen; it opens as a numerical analyzer gated by the numerical
	/// analyzer reports feature.
	/// </summary>
	public class TechnicalStrategyReportsScreenParams : ScreenParamsBase
	{
		private TechnicalReportType reportType;

		/// <summary>
		/// Gets or sets the type of the report.
		/// </summary>
		/// <value> The type of the report.</value>
		public TechnicalReportType ReportType
		{
			get
			{
				return reportType;
			}
			set
			{
				reportType = value;
			}
		}

		public TechnicalStrategyReportsScreenParams()
		{
			{
				ScreenType = ScreenType.NumericalAnalyzer;
				FeatureType = Common.FeatureType.NumericalAnalyzerReports;
				// Default report type when no other type is chosen before the screen opens.
				reportType = TechnicalReportType.Mafter_Rsi35_65;
			}
		}
	}
}
