/*
 * Holds the chart control data for a provider and reports a localized title for the basic price
 * styles; derived providers override the title for their own styles.
 */
using UIItemLocalization = ChartControl4.FormTextLocalizer;
namespace ChartControl4.DataProvider
{
	#region ChartDataProvider: TickerChartLib.DataProvider.CommonDataProvider
	public partial class ChartDataProvider : TickerChartLib.DataProvider.CommonDataProvider
	{
		#region Private Vars
		/// <summary>
		/// May be null for providers built without a control; the hooks in the other part of this
		/// class check it before every use.
		/// </summary>
		private TickerChartChartControl_Data chartControlData;

		/// <summary>
		/// Dates of the bars without a close (bars still to come), which the derived providers set
		/// aside instead of turning them into bricks, lines or boxes.
		/// </summary>
		protected System.Collections.Generic.List<double> FutureDates = new System.Collections.Generic.List<double>();
		#endregion

		#region Properties
		#region PriceTypeCharacteristics
		/// <summary>
		/// The title follows the control's current price style setting, not the type of this
		/// provider; with no control or an unlisted style it is an empty string.
		/// </summary>
		public override string PriceTypeCharacteristics
		{
			get 
			{
				if (this.chartControlData == null)
				{
					return "";
				}
				else switch (this.chartControlData.TickerChartChartControl.ChartControlProperties.Chart_PriceStyle_Type)
				{
					case TickerChartLib.StockRenderType.Bar:
						return UIItemLocalization.ArabizingFormText("Bar Chart Properties", 79);
					case TickerChartLib.StockRenderType.Candlestick:
						return UIItemLocalization.ArabizingFormText("Candlestick Chart Properties", 80);
					case TickerChartLib.StockRenderType.Line:
						return UIItemLocalization.ArabizingFormText("Line Chart Properties", 81);
					case TickerChartLib.StockRenderType.Area:
						return UIItemLocalization.ArabizingFormText("Area Chart Properties", 82);
					case TickerChartLib.StockRenderType.TraditionalStock:
						return UIItemLocalization.ArabizingFormText("Stock Chart Properties", 83);
					default:
						return "";

				}
			}
		}
		#endregion
		#endregion

		#region Constractors
		/// <summary>
		/// Protected, so instances come from CreateDataProvider or a subclass constructor.
		/// </summary>
		protected ChartDataProvider(TickerChartChartControl_Data chartControlData)
			: base()
		{
			this.chartControlData = chartControlData;
		}
		#endregion
	}
	#endregion
}
