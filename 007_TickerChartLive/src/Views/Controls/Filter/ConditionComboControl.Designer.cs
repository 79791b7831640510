namespace TickerChartLive.Views.Controls.Filter
{
	[Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]	
	public partial class ConditionComboControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components;

		internal System.Windows.Forms.Button btnClose;
		// The remove button, as the filter dialog names it.
		internal System.Windows.Forms.Button pnlRemoveCondition
		{
			get { return btnClose; }
		}
		internal System.Windows.Forms.Label lblComparison;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.SuspendLayout();
			//
			//ConditionControl
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.MinimumSize = new System.Drawing.Size(50, 30);
			this.Name = "ConditionControl";
			this.Size = new System.Drawing.Size(50, 30);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
