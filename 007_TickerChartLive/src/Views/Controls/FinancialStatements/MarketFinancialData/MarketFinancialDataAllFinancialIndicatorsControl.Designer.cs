namespace TickerChartLive.Views.Controls.FinancialStatements.MarketFinancialData
{
	// Token: 0x02000350 RID: 848
	public partial class MarketFinancialDataAllFinancialIndicatorsControl : System.Windows.Forms.UserControl, TickerChartLive.Services.Quotes.IQuotesSubscriber, TickerChartLive.Views.Controls.ContextMenu.IContextMenuInfo
	{
		private System.ComponentModel.IContainer components;

		// Token: 0x0500194F RID: 6479
		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Size = new System.Drawing.Size(500, 900);
		}
	}
}
