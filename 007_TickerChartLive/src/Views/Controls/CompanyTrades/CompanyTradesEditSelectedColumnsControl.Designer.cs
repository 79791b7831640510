using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Views.Controls.PropertiesControls;

namespace TickerChartLive.Views.Controls.CompanyTrades
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public class CompanyTradesEditSelectedColumnsControl : UserControl
	{

		//UserControl overrides dispose to clean up the component list.
		[DebuggerNonUserCode()]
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

		//Required by the Windows Form Designer
		private System.ComponentModel.Container components = null;
		private TickerChartLive_Properties.clsCompanyTradeProperties companyTradeProperties;
		internal EditColumnsControl editColumnsControl;
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// CompanyTradesEditSelectedColumnsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "CompanyTradesEditSelectedColumnsControl";
			this.Size = new System.Drawing.Size(506, 532);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#region Constructors

		public CompanyTradesEditSelectedColumnsControl(TickerChartLive_Properties.clsCompanyTradeProperties properties)
		{
			this.companyTradeProperties = properties;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			InitializeComponent();
			InitDesigner();
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.UserPaint, true);
		}

		#endregion

    #region Private Methods

    private void InitDesigner()
		{
			this.editColumnsControl = new EditColumnsControl(false);
			this.SuspendLayout();
			//
			// CompanyTradesEditSelectedColumns
			//
			this.Controls.Add(editColumnsControl);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

    #endregion

    #region Public Methods

    public void ReloadProperties()
    {
      var AvailableColumnInfos = AvailableColumnsService.Instance.GetAllColumnsInfo(ColumnOwner.CompanyTrades, AvailableColumnCategory.None);
      AvailableColumnInfos = AvailableColumnsCaptionService.Instance.GetAvailableColumnsWithNewCaptions("CompanyTradesSummary", AvailableColumnInfos);
      this.editColumnsControl.ReloadProperties(this.companyTradeProperties.VisibleColumns, AvailableColumnInfos);
    }

    public void GetProperties()
    {
      this.companyTradeProperties.VisibleColumns = this.editColumnsControl.GetVisibleColumns();
    }

    #endregion
  }
}
