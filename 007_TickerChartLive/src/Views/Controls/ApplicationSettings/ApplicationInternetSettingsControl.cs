/*
 * A WinForms user control that shows and edits proxy settings held in the settings object passed
 * to its constructor. The constructor builds the child controls, fills their translated captions
 * and then copies the stored values into them. GetProperties writes the control values back into
 * that same object, after TrackSelection logs any change to the two check boxes. The proxy check
 * box enables or disables the name, port, user, password and show-password fields. The
 * show-password box switches the password box between masked and plain text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using ObtaRia;
using Common.ServerLogger;

namespace TickerChartLive.Views.Controls.ApplicationSettings
{

	public class ApplicationInternetSettingsControl : UserControl
	{
		/// <summary>
		/// The base Dispose sits in finally so that it still runs if disposing the component
		/// container throws.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && this.components != null)
				{
					this.components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// The order matters: InitDesigner must create the child controls before SetControlsText
		/// and SetProperties touch them, and the settings object must be stored before
		/// SetProperties reads it. The three SetStyle flags make painting double-buffered and done
		/// in WM_PAINT by the control itself.
		/// </summary>
		public ApplicationInternetSettingsControl(clsApplicationProperties_InternetSettings Properties)
		{
			base.AutoScaleMode = AutoScaleMode.None;
			InitializeComponent();
			InitDesigner();
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.UserPaint, true);
			prop_InternetSettings = Properties;
			SetControlsText();
			setControlsProperties();
			SetProperties();
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Name = "ApplicationInternetSettingsControl";
			this.Size = new Size(580, 430);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Creates the panel and its children, hooks the two CheckedChanged handlers and lays
		/// everything out. Any exception is logged and not rethrown, so construction goes on to
		/// SetControlsText.
		/// </summary>
		private void InitDesigner()
		{
			try
			{
				this.cntrl_PanleEx1 = new ChartControl4.cntrl_PanleEx();
				this.CustomLabel1 = new CustomLabel();
				this.chkIUseProxy = new CustomCheckBox();
				this.chkIUseProxy.CheckedChanged += this.chkIUseProxy_CheckedChanged;
				this.CustomLabel2 = new CustomLabel();
				this.txtProxyName = new CustomTextBox();
				this.txtProxyPort = new CustomTextBox();
				this.CustomLabel4 = new CustomLabel();
				this.txtUser = new CustomTextBox();
				this.CustomLabel3 = new CustomLabel();
				this.txtPassword = new CustomTextBox();
				this.CustomLabel5 = new CustomLabel();
				this.chkShowPassword = new CustomCheckBox();
				this.chkShowPassword.CheckedChanged += this.chkShowPassword_CheckedChanged;
				this.SuspendLayout();
				this.cntrl_PanleEx1.Controls.Add(this.CustomLabel1);
				this.cntrl_PanleEx1.Controls.Add(this.chkIUseProxy);
				this.cntrl_PanleEx1.Controls.Add(this.CustomLabel2);
				this.cntrl_PanleEx1.Controls.Add(this.txtProxyName);
				this.cntrl_PanleEx1.Controls.Add(this.txtProxyPort);
				this.cntrl_PanleEx1.Controls.Add(this.CustomLabel4);
				this.cntrl_PanleEx1.Controls.Add(this.txtUser);
				this.cntrl_PanleEx1.Controls.Add(this.CustomLabel3);
				this.cntrl_PanleEx1.Controls.Add(this.txtPassword);
				this.cntrl_PanleEx1.Controls.Add(this.CustomLabel5);
				this.cntrl_PanleEx1.Controls.Add(this.chkShowPassword);
				// The panel fills the whole control, and its size matches the 580 by 430 set in
				// InitializeComponent.
				this.cntrl_PanleEx1.Dock = DockStyle.Fill;
				this.cntrl_PanleEx1.Location = new Point(0, 0);
				this.cntrl_PanleEx1.Mirrored = false;
				this.cntrl_PanleEx1.Name = "cntrl_PanleEx1";
				this.cntrl_PanleEx1.Size = new Size(580, 430);
				this.cntrl_PanleEx1.TabIndex = 0;
				this.CustomLabel1.Location = new Point(28, 16);
				this.CustomLabel1.Name = "CustomLabel1";
				this.CustomLabel1.Size = new Size(540, 57);
				this.CustomLabel1.TabIndex = 0;
				this.CustomLabel1.Text = "";
				// The title label takes its background colour from the current theme, while the
				// other labels are transparent over the panel.
				this.CustomLabel1.BackColor = Main.CurrentTheme.Applicatio_Properties_InternetSettings_BackColor;
				this.CustomLabel1.Padding = new Padding(10);
				this.CustomLabel1.NonResizableFont = true;
				this.chkIUseProxy.Text = "";
				this.chkIUseProxy.Checked = false;
				this.chkIUseProxy.Location = new Point(30, 91);
				this.chkIUseProxy.Name = "chkIUseProxy";
				this.chkIUseProxy.Size = new Size(232, 27);
				this.chkIUseProxy.TabIndex = 1;
				this.chkIUseProxy.NonResizableFont = true;
				this.CustomLabel2.AutoSize = true;
				this.CustomLabel2.BackColor = Color.Transparent;
				this.CustomLabel2.Location = new Point(48, 131);
				this.CustomLabel2.Name = "CustomLabel2";
				this.CustomLabel2.Size = new Size(94, 18);
				this.CustomLabel2.TabIndex = 2;
				this.CustomLabel2.Text = "";
				this.CustomLabel2.NonResizableFont = true;
				this.txtProxyName.Location = new Point(196, 131);
				this.txtProxyName.Name = "txtProxyName";
				this.txtProxyName.Size = new Size(201, 24);
				this.txtProxyName.TabIndex = 3;
				this.txtProxyName.Text = "";
				this.txtProxyName.NonResizableFont = true;
				this.txtProxyPort.Location = new Point(196, 166);
				this.txtProxyPort.Name = "txtProxyPort";
				this.txtProxyPort.Size = new Size(201, 24);
				this.txtProxyPort.TabIndex = 5;
				this.txtProxyPort.Text = "";
				this.txtProxyPort.NonResizableFont = true;
				this.CustomLabel4.AutoSize = true;
				this.CustomLabel4.BackColor = Color.Transparent;
				this.CustomLabel4.Location = new Point(48, 166);
				this.CustomLabel4.Name = "CustomLabel4";
				this.CustomLabel4.Size = new Size(94, 18);
				this.CustomLabel4.TabIndex = 4;
				this.CustomLabel4.Text = "";
				this.CustomLabel4.NonResizableFont = true;
				this.txtUser.Location = new Point(196, 201);
				this.txtUser.Name = "txtUser";
				this.txtUser.Size = new Size(201, 24);
				this.txtUser.TabIndex = 7;
				this.txtUser.Text = "";
				this.txtUser.NonResizableFont = true;
				this.CustomLabel3.AutoSize = true;
				this.CustomLabel3.BackColor = Color.Transparent;
				this.CustomLabel3.Location = new Point(48, 201);
				this.CustomLabel3.Name = "CustomLabel3";
				this.CustomLabel3.Size = new Size(94, 18);
				this.CustomLabel3.TabIndex = 6;
				this.CustomLabel3.Text = "";
				this.CustomLabel3.NonResizableFont = true;
				// The password box starts masked with '*', which matches chkShowPassword starting
				// unchecked.
				this.txtPassword.HideSelection = true;
				this.txtPassword.TextPasswordChart = '*';
				this.txtPassword.Location = new Point(196, 236);
				this.txtPassword.Name = "txtPassword";
				this.txtPassword.Size = new Size(201, 24);
				this.txtPassword.TabIndex = 9;
				this.txtPassword.Text = "";
				this.txtPassword.NonResizableFont = true;
				this.CustomLabel5.AutoSize = true;
				this.CustomLabel5.BackColor = Color.Transparent;
				this.CustomLabel5.Location = new Point(48, 236);
				this.CustomLabel5.Name = "CustomLabel5";
				this.CustomLabel5.Size = new Size(94, 18);
				this.CustomLabel5.TabIndex = 8;
				this.CustomLabel5.Text = "";
				this.CustomLabel5.NonResizableFont = true;
				this.chkShowPassword.Text = "";
				this.chkShowPassword.Checked = false;
				this.chkShowPassword.Location = new Point(196, 270);
				this.chkShowPassword.Name = "chkShowPassword";
				this.chkShowPassword.Size = new Size(210, 27);
				this.chkShowPassword.TabIndex = 1;
				this.chkShowPassword.NonResizableFont = true;
				this.Controls.Add(this.cntrl_PanleEx1);
				this.cntrl_PanleEx1.ResumeLayout(false);
				this.cntrl_PanleEx1.PerformLayout();
				this.ResumeLayout(false);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		/// <summary>
		/// Replaces the empty placeholder captions with translated text. Each call passes a key and
		/// a number to TcTextTranslation.ArabizingFormText. A failure is logged, and labels after
		/// the failing one keep their empty text.
		/// </summary>
		private void SetControlsText()
		{
			try
			{
				this.CustomLabel1.Text = TcTextTranslation.ArabizingFormText("uiInternetSettings_TITLE", 59);
				this.chkIUseProxy.Text = TcTextTranslation.ArabizingFormText("UiInternetSettings_USE_PROXY", 60);
				this.chkShowPassword.Text = TcTextTranslation.ArabizingFormText("uiOptionsInternet_SHOW_PASSWORD", 98);
				this.CustomLabel2.Text = TcTextTranslation.ArabizingFormText("UiApplicationOptions_PROXY_NAME", 61);
				this.CustomLabel4.Text = TcTextTranslation.ArabizingFormText("UiApplicationOptions_PROXY_PORT", 62);
				this.CustomLabel3.Text = TcTextTranslation.ArabizingFormText("UiApplicationOptions_USERNAME", 63);
				this.CustomLabel5.Text = TcTextTranslation.ArabizingFormText("UiApplicationOptions_PASSWORD", 64);
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		/// <summary>
		/// Any RightToLeft change, in either direction, leaves the panel with Mirrored set to true.
		/// </summary>
		protected override void OnRightToLeftChanged(EventArgs e)
		{
			base.OnRightToLeftChanged(e);
			this.cntrl_PanleEx1.Mirrored = true;
		}

		private void setControlsProperties()
		{
		}

		/// <summary>
		/// Loads the stored values into the controls. Setting chkShowPassword here runs its handler
		/// when the value changes, which also moves focus to the password box. The enabled and
		/// disabled state is set explicitly because setting Checked to its current value raises no
		/// CheckedChanged. For example, when IUseProxy is false, the four labels are marked
		/// disabled and the four text boxes and the show-password box are disabled.
		/// </summary>
		public void SetProperties()
		{
			try
			{
				this.chkIUseProxy.Checked = this.prop_InternetSettings.IUseProxy;
				this.txtProxyName.Text = this.prop_InternetSettings.ProxyName;
				this.txtProxyPort.Text = this.prop_InternetSettings.ProxyPort;
				this.txtUser.Text = this.prop_InternetSettings.Username;
				this.txtPassword.Text = this.prop_InternetSettings.Password;
				this.chkShowPassword.Checked = this.prop_InternetSettings.ShowPassword;
				this.CustomLabel5.MarkAsDisabled = !this.chkIUseProxy.Checked;
				this.CustomLabel3.MarkAsDisabled = !this.chkIUseProxy.Checked;
				this.CustomLabel4.MarkAsDisabled = !this.chkIUseProxy.Checked;
				this.CustomLabel2.MarkAsDisabled = !this.chkIUseProxy.Checked;
				this.txtProxyName.Enabled = this.chkIUseProxy.Checked;
				this.txtProxyPort.Enabled = this.chkIUseProxy.Checked;
				this.txtUser.Enabled = this.chkIUseProxy.Checked;
				this.txtPassword.Enabled = this.chkIUseProxy.Checked;
				this.chkShowPassword.Enabled = this.chkIUseProxy.Checked;
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		/// <summary>
		/// TrackSelection must run before the assignments, because it compares the controls with
		/// the values still stored. After the copy the two would be equal, and nothing would be
		/// logged. Texts are copied as typed, with no check, so the port stays a string. If an
		/// exception occurs, fields assigned before it keep their new values.
		/// </summary>
		public void GetProperties()
		{
			try
			{
				this.TrackSelection();
				this.prop_InternetSettings.IUseProxy = this.chkIUseProxy.Checked;
				this.prop_InternetSettings.ProxyName = this.txtProxyName.Text;
				this.prop_InternetSettings.ProxyPort = this.txtProxyPort.Text;
				this.prop_InternetSettings.Username = this.txtUser.Text;
				this.prop_InternetSettings.Password = this.txtPassword.Text;
				this.prop_InternetSettings.ShowPassword = this.chkShowPassword.Checked;
			}
			catch (Exception ex)
			{
				ServerLogger.Instance.LogError(ex, new object[0]);
			}
		}

		/// <summary>
		/// Logs an action only when a check box differs from its stored value. For example, stored
		/// IUseProxy false with the box now checked logs the enable-proxy action. If both are true,
		/// nothing is logged for the proxy.
		/// </summary>
		private void TrackSelection()
		{
			if (this.chkIUseProxy.Checked != this.prop_InternetSettings.IUseProxy)
			{
				bool @checked = this.chkIUseProxy.Checked;
				if (@checked)
				{
					ServerLogger.Instance.LogAction(ServerLogMessageType.LIVE_OPTIONS_INTERNET_ENABLE_PROXY, "", "");
				}
				else
				{
					ServerLogger.Instance.LogAction(ServerLogMessageType.LIVE_OPTIONS_INTERNET_DISABLE_PROXY, "", "");
				}
			}
			// The show-password box follows the same rule: a checked box over a stored false logs
			// show, and an unchecked box over a stored true logs hide.
			if (this.chkShowPassword.Checked != this.prop_InternetSettings.ShowPassword)
			{
				bool checked2 = this.chkShowPassword.Checked;
				if (checked2)
				{
					ServerLogger.Instance.LogAction(ServerLogMessageType.LIVE_OPTIONS_INTERNET_SHOW_PASSWORD, "", "");
				}
				else
				{
					ServerLogger.Instance.LogAction(ServerLogMessageType.LIVE_OPTIONS_INTERNET_HIDE_PASSWORD, "", "");
				}
			}
		}

		/// <summary>
		/// Uses the same mapping as SetProperties, so the dependent fields follow the proxy box as
		/// the user toggles it. Label MarkAsDisabled is the inverse of Checked, and text box
		/// Enabled equals Checked.
		/// </summary>
		private void chkIUseProxy_CheckedChanged(object sender, EventArgs e)
		{
			this.CustomLabel5.MarkAsDisabled = !this.chkIUseProxy.Checked;
			this.CustomLabel3.MarkAsDisabled = !this.chkIUseProxy.Checked;
			this.CustomLabel4.MarkAsDisabled = !this.chkIUseProxy.Checked;
			this.CustomLabel2.MarkAsDisabled = !this.chkIUseProxy.Checked;
			this.txtProxyName.Enabled = this.chkIUseProxy.Checked;
			this.txtProxyPort.Enabled = this.chkIUseProxy.Checked;
			this.txtUser.Enabled = this.chkIUseProxy.Checked;
			this.txtPassword.Enabled = this.chkIUseProxy.Checked;
			this.chkShowPassword.Enabled = this.chkIUseProxy.Checked;
		}

		/// <summary>
		/// Checked sets the null character as the mask, in place of '*', and stops hiding the
		/// selection. Unchecked restores the '*' mask and selection hiding from InitDesigner. Focus
		/// then moves to the password box on every toggle.
		/// </summary>
		private void chkShowPassword_CheckedChanged(object sender, EventArgs e)
		{
			bool @checked = this.chkShowPassword.Checked;
			if (@checked)
			{
				this.txtPassword.HideSelection = false;
				this.txtPassword.TextPasswordChart = '\0';
			}
			else
			{
				this.txtPassword.HideSelection = true;
				this.txtPassword.TextPasswordChart = '*';
			}
			this.txtPassword.Focus();
		}

		/// <summary>
		/// This is only read in Dispose, which disposes it when it is not null.
		/// </summary>
		private Container components;

		/// <summary>
		/// The caller's settings object. SetProperties reads it and GetProperties changes it in
		/// place, so the caller sees the edits without a new object being returned.
		/// </summary>
		private clsApplicationProperties_InternetSettings prop_InternetSettings;

		internal ChartControl4.cntrl_PanleEx cntrl_PanleEx1;

		internal CustomLabel CustomLabel1;

		internal CustomCheckBox chkIUseProxy;

		internal CustomLabel CustomLabel2;

		internal CustomTextBox txtProxyName;

		internal CustomTextBox txtProxyPort;

		internal CustomLabel CustomLabel4;

		internal CustomTextBox txtUser;

		internal CustomLabel CustomLabel3;

		internal CustomTextBox txtPassword;

		internal CustomLabel CustomLabel5;

		internal CustomCheckBox chkShowPassword;
	}
}
