namespace TickerChartLive.Views.Controls.FinancialStatements.MarketFinancialData
{
	public partial class MarketFinancialDataAllFinancialIndicatorsControl : System.Windows.Forms.UserControl, TickerChartLive.Services.Quotes.IQuotesSubscriber, TickerChartLive.Views.Controls.ContextMenu.IContextMenuInfo
	{
		private System.ComponentModel.IContainer components;

		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Size = new System.Drawing.Size(500, 900);
		}
	}
}
