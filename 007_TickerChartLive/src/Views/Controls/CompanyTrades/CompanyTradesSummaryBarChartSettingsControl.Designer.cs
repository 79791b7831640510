using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.CompanyTrades
{

	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public class CompanyTradesSummaryBarChartSettingsControl : UserControl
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
		private TickerChartLive_Properties.clsCompanyTradeSummaryProperties summaryProperties;
		internal CustomColorPicker buyBarsColorPicker;
		internal CustomLabel lblBuyBarsColor;
		internal CustomCheckBox chkShowBuyBars;
		internal CustomColorPicker totalBarsColorPicker;
		internal CustomLabel lblTotalBarsColor;
		internal CustomCheckBox chkShowTotalBars;
		internal CustomColorPicker sellBarsColorPicker;
		internal CustomLabel lblSellBarsColor;
		internal CustomCheckBox chkShowSellBars;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// CompanyTradesSummaryBarChartSettingsControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "CompanyTradesSummaryBarChartSettingsControl";
			this.Size = new System.Drawing.Size(506, 532);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#region Constructors

		public CompanyTradesSummaryBarChartSettingsControl(TickerChartLive_Properties.clsCompanyTradeSummaryProperties Properties)
		{
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			InitializeComponent();
			InitDesigner();
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.summaryProperties = Properties;
			SetControlsDirection();
			SetControlsText();
			UpdateLayout();
			SetProperties(this.summaryProperties);
		}

		#endregion

		#region Private Methods

		private void InitDesigner()
		{
			try
			{
				this.buyBarsColorPicker = new CustomColorPicker();
				this.lblBuyBarsColor = new CustomLabel();
				this.chkShowBuyBars = new CustomCheckBox();
				this.chkShowBuyBars.CheckedChanged += new EventHandler(chkShowBuyBars_CheckedChanged);
				this.totalBarsColorPicker = new CustomColorPicker();
				this.lblTotalBarsColor = new CustomLabel();
				this.chkShowTotalBars = new CustomCheckBox();
				this.chkShowTotalBars.CheckedChanged += new EventHandler(chkShowTotalBars_CheckedChanged);
				this.sellBarsColorPicker = new CustomColorPicker();
				this.lblSellBarsColor = new CustomLabel();
				this.chkShowSellBars = new CustomCheckBox();
				this.chkShowSellBars.CheckedChanged += new EventHandler(chkShowSellBars_CheckedChanged);
				this.SuspendLayout();
				// 
				// buyBarsColorPicker
				// 
				this.buyBarsColorPicker.Color = Color.White;
				this.buyBarsColorPicker.Image = null;
				this.buyBarsColorPicker.Location = new Point(215, 115);
				this.buyBarsColorPicker.MouseOverImage = null;
				this.buyBarsColorPicker.Name = "buyBarsColorPicker";
				this.buyBarsColorPicker.Size = new Size(80, 22);
				this.buyBarsColorPicker.TabIndex = 13;
				// 
				// lblBuyBarsColor
				// 
				this.lblBuyBarsColor.AutoSize = true;
				this.lblBuyBarsColor.BackColor = Color.Transparent;
				this.lblBuyBarsColor.Location = new Point(37, 118);
				this.lblBuyBarsColor.Name = "lblBuyBarsColor";
				this.lblBuyBarsColor.Size = new Size(94, 18);
				this.lblBuyBarsColor.TabIndex = 12;
				this.lblBuyBarsColor.Text = "";
				this.lblBuyBarsColor.NonResizableFont = true;
				// 
				// chkShowBuyBars
				// 
				this.chkShowBuyBars.BackColor = Color.Transparent;
				this.chkShowBuyBars.Location = new Point(17, 92);
				this.chkShowBuyBars.Name = "chkShowBuyBars";
				this.chkShowBuyBars.Size = new Size(236, 23);
				this.chkShowBuyBars.TabIndex = 11;
				this.chkShowBuyBars.Text = "";
				this.chkShowBuyBars.UseVisualStyleBackColor = false;
				this.chkShowBuyBars.NonResizableFont = true;
				// 
				// totalBarsColorPicker
				// 
				this.totalBarsColorPicker.Color = Color.White;
				this.totalBarsColorPicker.Image = null;
				this.totalBarsColorPicker.Location = new Point(215, 48);
				this.totalBarsColorPicker.MouseOverImage = null;
				this.totalBarsColorPicker.Name = "totalBarsColorPicker";
				this.totalBarsColorPicker.Size = new Size(80, 22);
				this.totalBarsColorPicker.TabIndex = 10;
				// 
				// lblTotalBarsColor
				// 
				this.lblTotalBarsColor.AutoSize = true;
				this.lblTotalBarsColor.BackColor = Color.Transparent;
				this.lblTotalBarsColor.Location = new Point(37, 51);
				this.lblTotalBarsColor.Name = "lblTotalBarsColor";
				this.lblTotalBarsColor.Size = new Size(94, 18);
				this.lblTotalBarsColor.TabIndex = 9;
				this.lblTotalBarsColor.Text = "";
				this.lblTotalBarsColor.NonResizableFont = true;
				// 
				// chkShowTotalBars
				// 
				this.chkShowTotalBars.BackColor = Color.Transparent;
				this.chkShowTotalBars.Location = new Point(17, 25);
				this.chkShowTotalBars.Name = "chkShowTotalBars";
				this.chkShowTotalBars.Size = new Size(236, 23);
				this.chkShowTotalBars.TabIndex = 8;
				this.chkShowTotalBars.Text = "";
				this.chkShowTotalBars.UseVisualStyleBackColor = false;
				this.chkShowTotalBars.NonResizableFont = true;
				// 
				// sellBarsColorPicker
				// 
				this.sellBarsColorPicker.Color = Color.White;
				this.sellBarsColorPicker.Image = null;
				this.sellBarsColorPicker.Location = new Point(215, 182);
				this.sellBarsColorPicker.MouseOverImage = null;
				this.sellBarsColorPicker.Name = "sellBarsColorPicker";
				this.sellBarsColorPicker.Size = new Size(80, 22);
				this.sellBarsColorPicker.TabIndex = 17;
				// 
				// lblSellBarsColor
				// 
				this.lblSellBarsColor.AutoSize = true;
				this.lblSellBarsColor.BackColor = Color.Transparent;
				this.lblSellBarsColor.Location = new Point(37, 185);
				this.lblSellBarsColor.Name = "lblSellBarsColor";
				this.lblSellBarsColor.Size = new Size(94, 18);
				this.lblSellBarsColor.TabIndex = 16;
				this.lblSellBarsColor.Text = "";
				this.lblSellBarsColor.NonResizableFont = true;
				// 
				// chkShowSellBars
				// 
				this.chkShowSellBars.BackColor = Color.Transparent;
				this.chkShowSellBars.Location = new Point(17, 159);
				this.chkShowSellBars.Name = "chkShowSellBars";
				this.chkShowSellBars.Size = new Size(236, 23);
				this.chkShowSellBars.TabIndex = 15;
				this.chkShowSellBars.Text = "";
				this.chkShowSellBars.UseVisualStyleBackColor = false;
				this.chkShowSellBars.NonResizableFont = true;
				// 
				// CompanyTradesSummaryBarChartSettingsControl
				// 
				this.Controls.Add(this.sellBarsColorPicker);
				this.Controls.Add(this.lblSellBarsColor);
				this.Controls.Add(this.chkShowSellBars);
				this.Controls.Add(this.buyBarsColorPicker);
				this.Controls.Add(this.lblBuyBarsColor);
				this.Controls.Add(this.chkShowBuyBars);
				this.Controls.Add(this.totalBarsColorPicker);
				this.Controls.Add(this.lblTotalBarsColor);
				this.Controls.Add(this.chkShowTotalBars);
				this.ResumeLayout(false);
				this.PerformLayout();
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		private void SetControlsDirection()
		{
			try
			{
				if (Common.GlobalFlags.IsArabic)
				{
					this.chkShowTotalBars.RightToLeft = RightToLeft.Yes;
					this.lblTotalBarsColor.RightToLeft = RightToLeft.Yes;
					this.totalBarsColorPicker.RightToLeft = RightToLeft.Yes;
					this.chkShowBuyBars.RightToLeft = RightToLeft.Yes;
					this.lblBuyBarsColor.RightToLeft = RightToLeft.Yes;
					this.buyBarsColorPicker.RightToLeft = RightToLeft.Yes;
					this.chkShowSellBars.RightToLeft = RightToLeft.Yes;
					this.lblSellBarsColor.RightToLeft = RightToLeft.Yes;
					this.sellBarsColorPicker.RightToLeft = RightToLeft.Yes;
				}
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		private void SetControlsText()
		{
			try
			{
				this.chkShowTotalBars.Text = TcTextTranslation.ArabizingFormText("", 11);
				this.lblTotalBarsColor.Text = TcTextTranslation.ArabizingFormText("", 12);
				this.chkShowBuyBars.Text = TcTextTranslation.ArabizingFormText("", 13);
				this.lblBuyBarsColor.Text = TcTextTranslation.ArabizingFormText("", 14);
				this.chkShowSellBars.Text = TcTextTranslation.ArabizingFormText("", 15);
				this.lblSellBarsColor.Text = TcTextTranslation.ArabizingFormText("", 16);
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		private void UpdateLayout()
		{
			try
			{
				if (Common.GlobalFlags.IsArabic)
				{
					Control[] mirroredControls = new Control[]
					{
						this.chkShowTotalBars,
						this.lblTotalBarsColor,
						this.totalBarsColorPicker,
						this.chkShowBuyBars,
						this.lblBuyBarsColor,
						this.buyBarsColorPicker,
						this.chkShowSellBars,
						this.lblSellBarsColor,
						this.sellBarsColorPicker
					};
					foreach (Control ctrl in mirroredControls)
					{
						ctrl.Location = new Point(this.Width - ctrl.Size.Width - ctrl.Location.X, ctrl.Location.Y);
					}
				}
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		private void chkShowTotalBars_CheckedChanged(object sender, EventArgs e)
		{
			this.lblTotalBarsColor.MarkAsDisabled = !this.chkShowTotalBars.Checked;
			this.totalBarsColorPicker.Enabled = this.chkShowTotalBars.Checked;
		}

		private void chkShowBuyBars_CheckedChanged(object sender, EventArgs e)
		{
			this.lblBuyBarsColor.MarkAsDisabled = !this.chkShowBuyBars.Checked;
			this.buyBarsColorPicker.Enabled = this.chkShowBuyBars.Checked;
		}

		private void chkShowSellBars_CheckedChanged(object sender, EventArgs e)
		{
			this.lblSellBarsColor.MarkAsDisabled = !this.chkShowSellBars.Checked;
			this.sellBarsColorPicker.Enabled = this.chkShowSellBars.Checked;
		}

		#endregion

		#region Public Methods

		public void SetProperties(TickerChartLive_Properties.clsCompanyTradeSummaryProperties Properties)
		{
			try
			{
				this.chkShowTotalBars.Checked = Properties.ShowTotalBars;
				this.totalBarsColorPicker.Color = Properties.TotalBarsColor;
				this.chkShowBuyBars.Checked = Properties.ShowBuyBars;
				this.buyBarsColorPicker.Color = Properties.BuyBarsColor;
				this.chkShowSellBars.Checked = Properties.ShowSellBars;
				this.sellBarsColorPicker.Color = Properties.SellBarsColor;
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		public void GetProperties()
		{
			try
			{
				this.summaryProperties.ShowTotalBars = this.chkShowTotalBars.Checked;
				this.summaryProperties.TotalBarsColor = this.totalBarsColorPicker.Color;
				this.summaryProperties.ShowBuyBars = this.chkShowBuyBars.Checked;
				this.summaryProperties.BuyBarsColor = this.buyBarsColorPicker.Color;
				this.summaryProperties.ShowSellBars = this.chkShowSellBars.Checked;
				this.summaryProperties.SellBarsColor = this.sellBarsColorPicker.Color;
			}
			catch (Exception ex)
			{
				Common.ServerLogger.ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		#endregion
	}
}
