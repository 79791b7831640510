namespace TickerChartLive.Views.Controls.Trading.LorriLix
{
	public partial class LorriLixBuyAndSellPriceVolumeControl
	{
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Free any used resources.
		/// </summary>
		/// <param name="disposing">If true, it frees both native and managed resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}
	}
}
