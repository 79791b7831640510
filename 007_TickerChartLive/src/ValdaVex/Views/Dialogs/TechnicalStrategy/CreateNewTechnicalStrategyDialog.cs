/*
 * Asks the user whether a new technical strategy should start from ready templates or from
 * scratch. Both buttons close the dialog with DialogResult.OK and record the choice in
 * UseReadyTemplates, which the caller reads afterwards. Because the template button is the
 * AcceptButton and the blank-strategy button is the CancelButton, Enter chooses templates and Esc
 * chooses a blank strategy, still with an OK result. As in the other dialogs, the constructor
 * builds the controls first, then applies direction, translated texts and right-to-left mirroring.
 */
using Common;
using Common.ServerLogger;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.TextTranslation;
namespace TickerChartLive.Views.Dialogs.TechnicalStrategy
{
	public class CreateNewTechnicalStrategyDialog : CustomForm
	{
		/// <summary>
		/// Defaults to false; it is true only after the template button was clicked.
		/// </summary>
		private bool _UseReadyTemplates;

		internal CustomLabel customLabel1;

		internal CustomButton btnStrategyFromTemplate;

		internal CustomButton btnNewStrategy;

		private Container components;

		public bool UseReadyTemplates
		{
			get
			{
				return this._UseReadyTemplates;
			}
			private set
			{
				this._UseReadyTemplates = value;
			}
		}

		public CreateNewTechnicalStrategyDialog()
		{
			AssemblyGuard.Initialize();
			try
			{
				this.InitializeComponent();
				this.InitDesigner();
				base.IsResizable = false;
				base.ShowMaxButton = false;
				base.ShowMinButton = false;
				base.AcceptButton = this.btnStrategyFromTemplate;
				// Esc runs btnNewStrategy_Click, so cancelling by keyboard still returns OK, with
				// UseReadyTemplates set to false.
				base.CancelButton = this.btnNewStrategy;
				this.SetControlsDirection();
				this.SetControlsText();
				this.UpdateLayout();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		private void InitDesigner()
		{
			try
			{
				this.customLabel1 = new CustomLabel();
				this.btnStrategyFromTemplate = new CustomButton();
				this.btnStrategyFromTemplate.Click += new EventHandler(this.btnStrategyFromTemplate_Click);
				this.btnNewStrategy = new CustomButton();
				this.btnNewStrategy.Click += new EventHandler(this.btnNewStrategy_Click);
				base.SuspendLayout();
				this.customLabel1.AutoSize = false;
				this.customLabel1.BackColor = Color.Transparent;
				this.customLabel1.Location = new Point(16, 47);
				this.customLabel1.Name = DataSourceProvider.GetString(unchecked(-(-1574807925)) ^ 1574790085);
				this.customLabel1.Size = new Size(468, 60);
				this.customLabel1.TabIndex = 4;
				// Placeholder text; SetControlsText overwrites it with the translated prompt.
				this.customLabel1.Text = DataSourceProvider.GetString(1866453575 ^ 1866406051);
				this.customLabel1.NonResizableFont = true;
				this.btnStrategyFromTemplate.Location = new Point(40, 104);
				this.btnStrategyFromTemplate.Name = DataSourceProvider.GetString(849007752 ^ 849077142);
				this.btnStrategyFromTemplate.Size = new Size(178, 25);
				this.btnStrategyFromTemplate.TabIndex = 6;
				this.btnStrategyFromTemplate.NonResizableFont = true;
				this.btnNewStrategy.Location = new Point(280, 104);
				this.btnNewStrategy.Name = DataSourceProvider.GetString(unchecked(-(-72006433)) ^ 71999667);
				this.btnNewStrategy.Size = new Size(178, 25);
				this.btnNewStrategy.TabIndex = 7;
				this.btnNewStrategy.NonResizableFont = true;
				base.Controls.Add(this.btnNewStrategy);
				base.Controls.Add(this.btnStrategyFromTemplate);
				base.Controls.Add(this.customLabel1);
				base.ResumeLayout(false);
				base.PerformLayout();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		private void SetControlsDirection()
		{
			try
			{
				if (GlobalFlags.IsArabic)
				{
					this.RightToLeft = RightToLeft.Yes;
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		private void SetControlsText()
		{
			try
			{
				base.TitleText = TcTextTranslation.ArabizingFormText(DataSourceProvider.GetString(2001257685 ^ 2001242923), 30);
				this.customLabel1.Text = TcTextTranslation.ArabizingFormText(DataSourceProvider.GetString(unchecked(546448557 + -294591704) ^ 251873323), 31);
				this.btnStrategyFromTemplate.Text = TcTextTranslation.ArabizingFormText(DataSourceProvider.GetString(2102383723 ^ 2102369173), 32);
				this.btnNewStrategy.Text = TcTextTranslation.ArabizingFormText(DataSourceProvider.GetString(301951573 << 5 ^ 1072498014), 33);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		private void UpdateLayout()
		{
			try
			{
				if (GlobalFlags.IsArabic)
				{
					// Mirrors every child control horizontally. With a width of 500, the label (x
					// 16, width 468) stays at 16. The template button moves from 40 to 282 and the
					// new-strategy button from 280 to 42, so the two buttons swap sides.
					foreach (Control control in base.Controls)
					{
						control.Location = new Point(base.Width - control.Size.Width - control.Location.X, control.Location.Y);
					}
				}
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		private void btnNewStrategy_Click(object sender, EventArgs e)
		{
			try
			{
				// The flag must be set before Close, since the caller reads it once the dialog has
				// closed.
				this.UseReadyTemplates = false;
				base.DialogResult = DialogResult.OK;
				base.Close();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		private void btnStrategyFromTemplate_Click(object sender, EventArgs e)
		{
			try
			{
				this.UseReadyTemplates = true;
				base.DialogResult = DialogResult.OK;
				base.Close();
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			base.AutoScaleMode = AutoScaleMode.Font;
			this.Text = DataSourceProvider.GetString(~1263060976 ^ -1263136929);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(500, 149);
			this.MaximumSize = new Size(1920, 1040);
			base.Name = DataSourceProvider.GetString(unchecked(-137019360 + -1898327523) ^ -2035407507);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
