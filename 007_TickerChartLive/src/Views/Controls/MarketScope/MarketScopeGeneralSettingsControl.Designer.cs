using Microsoft.VisualBasic;
using Common;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using TickerChartLive;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
namespace TickerChartLive.Views.Controls.MarketScope
{
	public class MarketScopeGeneralSettingsControl : UserControl
	{
		private clsMarketScopeProperties m_MarketScopeProperties;
		private CustomCheckBox CheckChecked;
		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		private readonly ProfilerControl mobjProfilerControl = new ProfilerControl();
		public MarketScopeGeneralSettingsControl(clsMarketScopeProperties Properties)
		{
			mobjProfilerControl.PrintCurrentStackTrace();
			//This call is required by the Windows Form Designer.
			InitializeComponent();
			//Add any initialization after the InitializeComponent() call
			InitDesigner();
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			m_MarketScopeProperties = Properties;
			SetControlsDirection();
			SetControlsText();
			SetControlsProperties();
			UpdateLayout();
		}

		private void InitDesigner()
		{
			CheckChecked = new CustomCheckBox();
			CheckChecked.Text = "";
			CheckChecked.AutoSize = true;
			CheckChecked.BackColor = System.Drawing.Color.Transparent;
			CheckChecked.Location = new Point(17, 25);
			CheckChecked.Name = "cbShowTooltip";
			CheckChecked.TabIndex = 66;
			CheckChecked.NonResizableFont = true;
			this.Controls.Add(CheckChecked);
		}

		private void SetControlsDirection()
		{
			if (!GlobalFlags.IsArabic)
			{
				return;
			}
			this.CheckChecked.RightToLeft = RightToLeft.Yes;
		}
		private void SetControlsText()
		{
			this.CheckChecked.Text = TcTextTranslation.ArabizingFormText("ColorWholeLine", 43);
		}
		private void SetControlsProperties()
		{
		}
		public void UpdateLayout()
		{
			if (!GlobalFlags.IsArabic)
			{
				return;
			}
			this.CheckChecked.Location = new Point(this.Width - this.CheckChecked.Size.Width - this.CheckChecked.Location.X, this.CheckChecked.Location.Y);
		}
		public void ReloadProperties()
		{
			this.CheckChecked.Checked = this.m_MarketScopeProperties.ColorWholeLine;
		}
		public void GetProperties()
		{
			this.m_MarketScopeProperties.ColorWholeLine = this.CheckChecked.Checked;
		}
		//UserControl overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Name = "MarketScopeGeneralSettingsControl";
			this.Size = new Size(506, 532);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
