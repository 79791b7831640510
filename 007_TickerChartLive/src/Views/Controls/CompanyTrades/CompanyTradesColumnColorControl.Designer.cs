using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Views.Controls.PropertiesControls;
using TickerChartLive.Services.AvailableColumns;

namespace TickerChartLive.Views.Controls.CompanyTrades
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public class CompanyTradesColumnColorControl : UserControl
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
		internal EditColumnsColorControl editColumnsColorControl;
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// CompanyTradesColumnColorControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "CompanyTradesColumnColorControl";
			this.Size = new System.Drawing.Size(506, 532);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public string CurrentColumn
		{
			set
			{
				editColumnsColorControl.CurrentColumn = value;
			}
		}

		#region Constructors

		public CompanyTradesColumnColorControl(TickerChartLive_Properties.clsCompanyTradeProperties properties)
		{
			this.companyTradeProperties = properties;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			InitializeComponent();
			InitDesigner();
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			UpdateLayout();
		}

		#endregion

		#region Private Methods

		private void InitDesigner()
		{
			AvailableColumnInfo[] availableColumnInfo = AvailableColumnsService.Instance.GetColumnsInfo(this.companyTradeProperties.VisibleColumns);
			this.editColumnsColorControl = new EditColumnsColorControl(availableColumnInfo, this.companyTradeProperties.ColumnsSettings);
			// 
			// CompanyTradesColumnColorControl
			// 
			this.SuspendLayout();
			this.Controls.Add(this.editColumnsColorControl);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void UpdateLayout()
		{
			if (Common.GlobalFlags.IsArabic)
			{
				foreach (Control ctrl in this.Controls)
				{
					ctrl.Location = new Point(this.Width - ctrl.Size.Width - ctrl.Location.X, ctrl.Location.Y);
					ctrl.Anchor = AnchorStyles.Top | AnchorStyles.Right;
				}
			}
		}

		#endregion

		#region Public Methods

		public void SetProperties()
		{
			AvailableColumnInfo[] availableColumnInfo = AvailableColumnsService.Instance.GetColumnsInfo(this.companyTradeProperties.VisibleColumns);
			availableColumnInfo = AvailableColumnsCaptionService.Instance.GetAvailableColumnsWithNewCaptions("CompanyTradesSummary", availableColumnInfo);

			this.editColumnsColorControl.SetProperties(availableColumnInfo);
		}

		public void GetProperties()
		{
			this.companyTradeProperties.ColumnsSettings = this.editColumnsColorControl.marketWatchColumnsColors;
		}

		#endregion
	}
}
