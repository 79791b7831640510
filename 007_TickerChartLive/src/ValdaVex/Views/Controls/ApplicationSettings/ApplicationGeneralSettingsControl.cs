/*
 * Builds a page of check boxes and a numeric spinner for general application options, and moves
 * values between it and a clsApplicationProperties_GeneralSettings object. The constructor creates
 * and lays out the controls, translates their captions, resets them to defaults and then loads the
 * stored values with SetProperties. GetProperties first logs which of three options the user
 * toggled, by comparing the boxes with the still-unchanged settings, and then writes every
 * control's value back. Most steps catch their exceptions and hand them to ServerLogger rather
 * than throwing.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using FenvoVo.CustomControls;
using ChartControl4;
using Common.ServerLogger;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive_Properties;
using ObtaRia;
using Common;

namespace TickerChartLive.Views.Controls.ApplicationSettings
{
	public class ApplicationGeneralSettingsControl : UserControl
	{
		private Container components = null;

		/// <summary>
		/// SetProperties reads from this object and GetProperties writes into it. If it is null,
		/// both throw inside their try blocks, the error is logged, and the controls keep the
		/// defaults from setControlsProperties.
		/// </summary>
		private clsApplicationProperties_GeneralSettings generalSettings;

		internal cntrl_PanleEx MainLayoutPanel;
		internal CustomCheckBox UseCompanySymbolInsteadOfName;
		internal CustomCheckBox ShowAlwaysScreenIcon;
		internal CustomCheckBox ShowAnalysisOnMarketWatch;
		internal CustomNumericUpDown NumberOfRecentPages;
		internal CustomLabel lblNumberOfRecentPages;
		internal CustomLabel lblNumberOfRecentPages_LBL;
		internal CustomCheckBox ActivateSuperUser;

		#region Constuctor/Destructuor
		/// <summary>
		/// base.Dispose runs in finally, so child controls are still released even if disposing
		/// components throws.
		/// </summary>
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

		private void InitializeComponent()
		{
			this.SuspendLayout();

			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

			this.Name = "ApplicationGeneralSettingsControl";
			this.Size = new System.Drawing.Size(580, 430);

			this.ResumeLayout(false);
		}

		public ApplicationGeneralSettingsControl(clsApplicationProperties_GeneralSettings Properties)
		{
			try
			{
				this.AutoScaleMode = AutoScaleMode.None;
				// InitializeComponent sets the 580x430 size and InitDesigner creates the child
				// controls. Both must run before SetControlsText, setControlsProperties and
				// SetProperties, because those dereference the controls.
				InitializeComponent();

				InitDesigner();

				// These three styles together turn on WinForms double buffering, which paints into
				// an off-screen buffer to reduce flicker.
				SetStyle(ControlStyles.AllPaintingInWmPaint, true);
				SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
				SetStyle(ControlStyles.UserPaint, true);

				// This must be assigned before SetProperties reads it. setControlsProperties first
				// resets every control and SetProperties then overwrites them, so a default
				// survives only for a value SetProperties fails to load.
				generalSettings = Properties;
				this.SetControlsText();
				this.setControlsProperties();
				SetProperties();
			}
			catch (Exception e)
			{
				ServerLogger.Instance.LogError(e);
			}
		}
		#endregion 

		#region Designer

		private void InitDesigner()
		{
			try
			{
				MainLayoutPanel = new cntrl_PanleEx();

				ShowAlwaysScreenIcon = new CustomCheckBox();
				ShowAnalysisOnMarketWatch = new CustomCheckBox();
				NumberOfRecentPages = new CustomNumericUpDown();
				lblNumberOfRecentPages = new CustomLabel();
				lblNumberOfRecentPages_LBL = new CustomLabel();
				UseCompanySymbolInsteadOfName = new CustomCheckBox();
				ActivateSuperUser = new CustomCheckBox();

				this.SuspendLayout();

				// Only these two boxes are always placed on the panel. The other five controls are
				// still created, filled and read back by GetProperties when GlobalFlags.IsLive is
				// false and they are not shown.
				MainLayoutPanel.Controls.Add(UseCompanySymbolInsteadOfName);
				MainLayoutPanel.Controls.Add(ActivateSuperUser);

				if (GlobalFlags.IsLive)
				{
					MainLayoutPanel.Controls.Add(ShowAlwaysScreenIcon);
					MainLayoutPanel.Controls.Add(ShowAnalysisOnMarketWatch);
					MainLayoutPanel.Controls.Add(lblNumberOfRecentPages);
					MainLayoutPanel.Controls.Add(lblNumberOfRecentPages_LBL);
					MainLayoutPanel.Controls.Add(NumberOfRecentPages);
				}

				MainLayoutPanel.Dock = DockStyle.Fill;
				MainLayoutPanel.Location = new System.Drawing.Point(0, 0);
				MainLayoutPanel.Mirrored = false;
				MainLayoutPanel.Name = "MainLayoutPanel";
				MainLayoutPanel.Size = new System.Drawing.Size(580, 430);
				MainLayoutPanel.TabIndex = 0;

				UseCompanySymbolInsteadOfName.Text = "Use company symbol instead of company name";
				UseCompanySymbolInsteadOfName.Checked = false;
				UseCompanySymbolInsteadOfName.Location = new System.Drawing.Point(30, 20);
				UseCompanySymbolInsteadOfName.Name = "UseCompanySymbolInsteadOfName";
				UseCompanySymbolInsteadOfName.Size = new System.Drawing.Size(423, 21);
				UseCompanySymbolInsteadOfName.TabIndex = 0;
				UseCompanySymbolInsteadOfName.NonResizableFont = true;

				ShowAlwaysScreenIcon.Text = "Show always screen icon in the taskbar";
				ShowAlwaysScreenIcon.Checked = true;
				ShowAlwaysScreenIcon.Location = new System.Drawing.Point(30, 58);
				ShowAlwaysScreenIcon.Name = "ShowAlwaysScreenIcon";
				ShowAlwaysScreenIcon.Size = new System.Drawing.Size(423, 21);
				ShowAlwaysScreenIcon.TabIndex = 0;
				ShowAlwaysScreenIcon.NonResizableFont = true;

				ShowAnalysisOnMarketWatch.Checked = true;
				ShowAnalysisOnMarketWatch.Location = new System.Drawing.Point(30, 96);
				ShowAnalysisOnMarketWatch.Name = "ShowAnalysisOnMarketWatch";
				ShowAnalysisOnMarketWatch.Size = new System.Drawing.Size(423, 21);
				ShowAnalysisOnMarketWatch.TabIndex = 0;
				ShowAnalysisOnMarketWatch.NonResizableFont = true;

				lblNumberOfRecentPages_LBL.AutoSize = false;
				lblNumberOfRecentPages_LBL.BackColor = System.Drawing.Color.Transparent;
				lblNumberOfRecentPages_LBL.Name = "lblNumberOfRecentPages_LBL";
				lblNumberOfRecentPages_LBL.TabIndex = 1;
				lblNumberOfRecentPages_LBL.Text = "NumberOfRecentPages:";
				lblNumberOfRecentPages_LBL.NonResizableFont = true;

				// NumberOfRecentPages
				NumberOfRecentPages.BackColor = System.Drawing.Color.Transparent;
				// The int array holds decimal's lo, mid, hi and flags parts. With flags 0 the
				// value is positive with no decimal places, so the range is 0 to 100 and the
				// starting value is 10.
				NumberOfRecentPages.MaxValue = new decimal(new int[] {
																		100,
																		0,
																		0,
																		0});
				NumberOfRecentPages.MinValue = new decimal(new int[] {
																		0,
																		0,
																		0,
																		0});
				NumberOfRecentPages.Name = "NumberOfRecentPages";
				NumberOfRecentPages.NumValue = new decimal(new int[] {
																		10,
																		0,
																		0,
																		0});
				NumberOfRecentPages.TabIndex = 9;
				NumberOfRecentPages.Text = "CustomNumericUpDown1";

				lblNumberOfRecentPages.AutoSize = false;
				lblNumberOfRecentPages.BackColor = System.Drawing.Color.Transparent;
				lblNumberOfRecentPages.Name = "lblNumberOfRecentPages";
				lblNumberOfRecentPages.TabIndex = 1;
				lblNumberOfRecentPages.Text = "Max number of recent pages";
				lblNumberOfRecentPages.NonResizableFont = true;

				// The two layouts differ only in the first label's width, and the spinner and
				// second label shift with it. Arabic: the label ends at 25+71=96, the spinner runs
				// 100 to 160, and the second label starts at 165. Otherwise: 25+85=110, the
				// spinner runs 110 to 170, and the label starts at 175.
				if (GlobalFlags.IsArabic)
				{
					lblNumberOfRecentPages_LBL.Location = new System.Drawing.Point(25, 136);
					lblNumberOfRecentPages_LBL.Size = new System.Drawing.Size(71, 23);
					NumberOfRecentPages.Location = new System.Drawing.Point(100, 133);
					NumberOfRecentPages.Size = new System.Drawing.Size(60, 23);
					lblNumberOfRecentPages.Location = new System.Drawing.Point(165, 136);
					lblNumberOfRecentPages.Size = new System.Drawing.Size(120, 23);
				}
				else
				{
					lblNumberOfRecentPages_LBL.Location = new System.Drawing.Point(25, 136);
					lblNumberOfRecentPages_LBL.Size = new System.Drawing.Size(85, 23);
					NumberOfRecentPages.Location = new System.Drawing.Point(110, 133);
					NumberOfRecentPages.Size = new System.Drawing.Size(60, 23);
					lblNumberOfRecentPages.Location = new System.Drawing.Point(175, 136);
					lblNumberOfRecentPages.Size = new System.Drawing.Size(120, 23);
				}

				ActivateSuperUser.Checked = false;
				ActivateSuperUser.Location = new System.Drawing.Point(30, 176);
				ActivateSuperUser.Size = new System.Drawing.Size(423, 21);
				ActivateSuperUser.NonResizableFont = true;
				// The box is shown only to super users, but it is created, loaded and saved for
				// everyone.
				ActivateSuperUser.Visible = TcAppSharedMethods.IsSuperUser;

				this.Controls.Add(MainLayoutPanel);

				this.MainLayoutPanel.ResumeLayout(false);
				this.MainLayoutPanel.PerformLayout();
				this.Name = "ApplicationGeneralSettingsControl";
				this.ResumeLayout(false);
			}
			catch (Exception e)
			{
				ServerLogger.Instance.LogError(e);
			}
		}
		#endregion

		/// <summary>
		/// The base call lets RightToLeftChanged handlers run, and then the panel's Mirrored flag
		/// is set.
		/// </summary>
		protected override void OnRightToLeftChanged(EventArgs e)
		{
			base.OnRightToLeftChanged(e);
			MainLayoutPanel.Mirrored = true;
		}

		/// <summary>
		/// Replaces the English captions from InitDesigner with the output of ArabizingFormText,
		/// passing each English text together with its numeric text id.
		/// </summary>
		private void SetControlsText()
		{
			try
			{
				UseCompanySymbolInsteadOfName.Text = TcTextTranslation.ArabizingFormText("Use company symbol instead of company name", 79);
				ShowAlwaysScreenIcon.Text = TcTextTranslation.ArabizingFormText("Show always screen icon in the taskbar", 90);
				ShowAnalysisOnMarketWatch.Text = TcTextTranslation.ArabizingFormText("Show analysis on market watch", 127);
				ActivateSuperUser.Text = TcTextTranslation.ArabizingFormText("Activate Super User", 130);
				lblNumberOfRecentPages.Text = TcTextTranslation.ArabizingFormText("Maximum number of recent pages", 92);
				lblNumberOfRecentPages_LBL.Text = TcTextTranslation.ArabizingFormText("Number of recent pages", 91);
			}
			catch (Exception e)
			{
				ServerLogger.Instance.LogError(e);
			}
		}

		private void setControlsProperties()
		{
			try
			{
				UseCompanySymbolInsteadOfName.Checked = false;
				ShowAlwaysScreenIcon.Checked = false;
				ShowAnalysisOnMarketWatch.Checked = false;
				ActivateSuperUser.Checked = false;
				NumberOfRecentPages.NumValue = 10;
			}
			catch (Exception e)
			{
				ServerLogger.Instance.LogError(e);
			}
		}

		/// <summary>
		/// Copies each stored setting onto its control. It is public, so it can reload the controls
		/// from the settings object after construction. If an exception occurs part way, earlier
		/// controls are updated and later ones keep their previous values.
		/// </summary>
		public void SetProperties()
		{
			try
			{
				UseCompanySymbolInsteadOfName.Checked = generalSettings.UseCompanySymbolInsteadOfName;
				ShowAlwaysScreenIcon.Checked = generalSettings.ShowAlwaysScreenIcon;
				ShowAnalysisOnMarketWatch.Checked = generalSettings.ShowAnalysisOnMarketWatch;
				ActivateSuperUser.Checked = generalSettings.ActivateSuperUser;
				NumberOfRecentPages.NumValue = generalSettings.NumberOFRecentPages;
			}
			catch (Exception e)
			{
				ServerLogger.Instance.LogError(e);
			}
		}

		public void GetProperties()
		{
			try
			{
				// TrackSelection must run before the assignments below. It compares the controls
				// with the values still held in generalSettings; after the write-back they would
				// always match and nothing would be logged. If it throws, the whole write-back is
				// skipped.
				TrackSelection();

				generalSettings.UseCompanySymbolInsteadOfName = UseCompanySymbolInsteadOfName.Checked;
				generalSettings.ShowAlwaysScreenIcon = ShowAlwaysScreenIcon.Checked;
				generalSettings.ShowAnalysisOnMarketWatch = ShowAnalysisOnMarketWatch.Checked;
				generalSettings.ActivateSuperUser = ActivateSuperUser.Checked;
				// The cast drops any fractional part of the decimal. With MinValue 0 and MaxValue
				// 100, the value fits in an int.
				generalSettings.NumberOFRecentPages = (int)NumberOfRecentPages.NumValue;
			}
			catch (Exception e)
			{
				ServerLogger.Instance.LogError(e);
			}
		}

		/// <summary>
		/// Logs an enable or disable action for each of the three options whose box differs from
		/// the stored value; for example, a stored false with the box now checked logs
		/// EnableCompanySymbol. Changes to ActivateSuperUser and to the page count are not logged.
		/// It has no try block, so its exceptions reach GetProperties.
		/// </summary>
		private void TrackSelection()
		{
			if (UseCompanySymbolInsteadOfName.Checked != generalSettings.UseCompanySymbolInsteadOfName)
			{
				if (UseCompanySymbolInsteadOfName.Checked)
					ServerLogger.Instance.LogAction(ServerLogMessageType.EnableCompanySymbol, "", "");
				else
					ServerLogger.Instance.LogAction(ServerLogMessageType.DisableCompanySymbol, "", "");
			}
			if (ShowAlwaysScreenIcon.Checked != generalSettings.ShowAlwaysScreenIcon)
			{
				if (ShowAlwaysScreenIcon.Checked)
					ServerLogger.Instance.LogAction(ServerLogMessageType.EnableShowIconInTaskBar, "", "");
				else
					ServerLogger.Instance.LogAction(ServerLogMessageType.DisableShowIconInTaskBar, "", "");
			}
			if (ShowAnalysisOnMarketWatch.Checked != generalSettings.ShowAnalysisOnMarketWatch)
			{
				if (ShowAnalysisOnMarketWatch.Checked)
					ServerLogger.Instance.LogAction(ServerLogMessageType.EnableShowAnalysisOnMarketWatch, "", "");
				else
					ServerLogger.Instance.LogAction(ServerLogMessageType.DisableShowAnalysisOnMarketWatch, "", "");
			}
		}
	}
}
