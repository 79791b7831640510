/*
 * Shows a modal login dialog for the trading account, checks the credentials on a background
 * thread and hands the result back to the UI thread through the main form. ShowLogin builds the
 * dialog and, from its DialogResult and the connectWithTickerChart flag, either switches to a
 * TickerChart start, finishes the trading login or marks the user logged out. On Load, stored
 * settings fill the fields and may start an automatic connect; btnConnect_Click disables input,
 * ConnectToSeldaBex runs the URL lookup and login off the UI thread, and ConnectCallBack either
 * closes the dialog or restores input. The flags canClose, forceClose and isLoginInProgress are
 * shared by the Cancel path, the LoginService callbacks and FormClosing to decide whether the
 * window may close. Controls are built in code with left-to-right positions, and UpdateLayout
 * mirrors them afterwards for right-to-left.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Login;
using TickerChartLive.Services.OpenLinkInBrowser;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading.SeldaBex;
using TickerChartLive.Views.Dialogs.Login;

namespace TickerChartLive.Views.Dialogs.Trading.SeldaBex
{
	/// <summary>
	/// The constructor is private, so the shown code creates instances only through ShowLogin,
	/// which also turns the dialog's result into a service call.
	/// </summary>
	public class SeldaBexLoginDialog : CustomForm
	{
		/// <summary>
		/// Set only by the link handler; ShowLogin reads it after an OK result to log out of the
		/// trading service and start as TickerChart.
		/// </summary>
		private bool connectWithTickerChart;

		internal CustomTextBox txtUserName;

		internal CustomTextBox txtPassword;

		internal CustomCheckBox chkRemmberLoginInfo;

		internal CustomCheckBox chkAutoLogin;

		internal CustomButton btnOk;

		internal CustomButton btnCancel;

		internal CustomLabel lblUserName;

		internal CustomLabel lblPassword;

		internal CustomLabel lblConnectionStatus;

		internal CustomLinkLabel lnkConnectWithTickerChart;

		internal PictureBox picCybenixLogo;

		/// <summary>
		/// True from HandleLoginStarted until the finished or cancelled callbacks; while it is set,
		/// Cancel asks LoginService to cancel instead of closing the dialog.
		/// </summary>
		private bool isLoginInProgress;

		/// <summary>
		/// FormClosing cancels any close while this is false; only btnCancel_Click sets it false,
		/// and only during a login in progress.
		/// </summary>
		private bool canClose;

		/// <summary>
		/// When true, FormClosing ignores canClose; it is set only when a cancel arrives while a
		/// login was already running.
		/// </summary>
		private bool forceClose;

		/// <summary>
		/// Read from the theme in the constructor and used by DrawBody as the two ends of the
		/// vertical background gradient.
		/// </summary>
		private Color bodyBackColor1;

		private Color bodyBackColor2;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Blocks until the dialog closes. OK can come from the link, from ConnectCallBack or from
		/// HandleLoginFinished. Any other result, including one passed on from the verify dialog,
		/// calls SetAsLoggedOut.
		/// </summary>
		public static void ShowLogin()
		{
			SeldaBexLoginDialog seldaBexLoginDialog = new SeldaBexLoginDialog();
			if (seldaBexLoginDialog.ShowDialog(TcAppSharedMethods.MainForm) == DialogResult.OK)
			{
				if (seldaBexLoginDialog.connectWithTickerChart)
				{
					SeldaBexService.Instance.Logout();
					LoginService.Instance.ApplicationStartsAsTickerChart();
				}
				else
				{
					SeldaBexService.Instance.AfterLogin();
				}
			}
			else
			{
				SeldaBexService.Instance.SetAsLoggedOut();
			}
		}

		/// <summary>
		/// Order matters: the theme colors are read before any painting, InitializeComponent wires
		/// Load and FormClosing before InitDesigner adds controls, and UpdateLayout runs after
		/// base.Size is set because it mirrors positions against base.Width.
		/// </summary>
		private SeldaBexLoginDialog()
		{
			canClose = true;
			bodyBackColor1 = ObtaRia.Main.CurrentTheme.MessageBox_BodyBackColor1;
			bodyBackColor2 = ObtaRia.Main.CurrentTheme.MessageBox_BodyBackColor2;
			InitializeComponent();
			InitDesigner();
			if (GlobalFlags.IsArabic)
			{
				base.RightToLeft = RightToLeft.Yes;
			}
			AutoSize = false;
			base.IsResizable = false;
			base.ShowMaxButton = false;
			base.ShowMinButton = false;
			// This fixed size replaces the ClientSize set in InitializeComponent; UpdateLayout
			// below mirrors against the resulting width.
			base.Size = new Size(576, 235);
			base.AcceptButton = this.btnOk;
			base.CancelButton = this.btnCancel;
			InitControls();
			SetCtrlText();
			UpdateLayout();
			// Focus starts on the user name field; Load may later fill it from stored settings.
			txtUserName.Select();
		}

		private void InitDesigner()
		{
			txtUserName = new CustomTextBox();
			txtUserName.TextBox_TextChanged += txtUserName_TextChanged;
			txtPassword = new CustomTextBox();
			txtPassword.TextBox_TextChanged += txtPassword_TextChanged;
			chkRemmberLoginInfo = new CustomCheckBox();
			chkAutoLogin = new CustomCheckBox();
			btnOk = new CustomButton();
			btnOk.Click += btnConnect_Click;
			btnCancel = new CustomButton();
			btnCancel.Click += btnCancel_Click;
			lblUserName = new CustomLabel();
			lblPassword = new CustomLabel();
			lnkConnectWithTickerChart = new CustomLinkLabel();
			lblConnectionStatus = new CustomLabel();
			picCybenixLogo = new PictureBox();
			SuspendLayout();
			picCybenixLogo.BackColor = Color.Transparent;
			picCybenixLogo.CausesValidation = false;
			picCybenixLogo.Size = new Size(150, 88);
			picCybenixLogo.SizeMode = PictureBoxSizeMode.StretchImage;
			picCybenixLogo.ForeColor = SystemColors.ActiveCaptionText;
			checked
			{
				// The logo is placed against the form width as it is at this moment, which is
				// before the constructor sets the final size.
				picCybenixLogo.Location = new Point(base.Width - picCybenixLogo.Width - (Common.GlobalFlags.IsArabic ? 30 : 10), 60);
				picCybenixLogo.Name = "_picCybenixLogo";
				picCybenixLogo.Image = null;
				picCybenixLogo.TabIndex = 0;
				lblUserName.AutoSize = true;
				lblUserName.BackColor = Color.Transparent;
				lblUserName.Location = new Point(36, 49);
				lblUserName.Name = "_lblUserName";
				lblUserName.Size = new Size(74, 18);
				lblUserName.TabIndex = 0;
				lblUserName.Text = "[$User Name] :";
				lblUserName.NonResizableFont = true;
				txtUserName.HideSelection = true;
				txtUserName.Location = new Point(180, 45);
				txtUserName.MyTabIndex = 1;
				txtUserName.MyTabStop = true;
				txtUserName.Name = "_txtUserName";
				txtUserName.SelectedText = "";
				txtUserName.SelectionLength = 0;
				txtUserName.SelectionStart = 0;
				txtUserName.Size = new Size(150, 24);
				txtUserName.TabIndex = 1;
				txtUserName.NonResizableFont = true;
				lblPassword.AutoSize = true;
				lblPassword.BackColor = Color.Transparent;
				lblPassword.Location = new Point(36, 88);
				lblPassword.Name = "_lblPassword";
				lblPassword.Size = new Size(71, 18);
				lblPassword.TabIndex = 2;
				lblPassword.Text = "[$Password] :";
				lblPassword.NonResizableFont = true;
				txtPassword.HideSelection = true;
				txtPassword.Location = new Point(180, 83);
				txtPassword.MyTabIndex = 3;
				txtPassword.MyTabStop = true;
				txtPassword.Name = "_txtPassword";
				txtPassword.SelectedText = "";
				txtPassword.SelectionLength = 0;
				txtPassword.SelectionStart = 0;
				txtPassword.Size = new Size(150, 24);
				txtPassword.TabIndex = 3;
				txtPassword.NonResizableFont = true;
				// Masks each typed password character with '*'.
				txtPassword.TextPasswordChart = '*';
				chkRemmberLoginInfo.BackColor = Color.Transparent;
				chkRemmberLoginInfo.Location = new Point(180, 124);
				chkRemmberLoginInfo.Name = "_chkRemmberLoginInfo";
				chkRemmberLoginInfo.Size = new Size(210, 22);
				chkRemmberLoginInfo.TabIndex = 8;
				chkRemmberLoginInfo.Text = "[$Remmber Connecting Info]";
				chkRemmberLoginInfo.UseVisualStyleBackColor = false;
				chkRemmberLoginInfo.NonResizableFont = true;
				chkRemmberLoginInfo.Click += chkRemmberLoginInfo_Click;
				chkAutoLogin.BackColor = Color.Transparent;
				chkAutoLogin.Location = new Point(180, 158);
				chkAutoLogin.Size = new Size(210, 22);
				chkAutoLogin.TabIndex = 9;
				chkAutoLogin.UseVisualStyleBackColor = false;
				chkAutoLogin.NonResizableFont = true;
				chkAutoLogin.Click += chkAutoLogin_CheckedChanged;
				// top chains the lower rows: the link at 158, both buttons at 158 + 35 = 193, and
				// the status label at 193 + 41 = 234.
				int top = 158;
				lnkConnectWithTickerChart.AutoSize = true;
				lnkConnectWithTickerChart.BackColor = Color.Transparent;
				lnkConnectWithTickerChart.LinkBehavior = LinkBehavior.NeverUnderline;
				lnkConnectWithTickerChart.Location = new Point(180, top);
				lnkConnectWithTickerChart.Name = "_lnkConnectWithTickerChart";
				lnkConnectWithTickerChart.Size = new Size(125, 19);
				lnkConnectWithTickerChart.TabIndex = 4;
				lnkConnectWithTickerChart.NonResizableFont = true;
				lnkConnectWithTickerChart.Click += lnkConnectWithTickerChart_LinkClicked;
				top += 35;
				btnOk.Location = new Point(180, top);
				btnOk.Name = "_btnOk";
				btnOk.Size = new Size(75, 26);
				btnOk.TabIndex = 6;
				btnOk.NonResizableFont = true;
				// Because a click also sets the modal form's DialogResult to Cancel, it is the
				// canClose check in FormClosing that keeps the dialog open while a login is being
				// cancelled.
				btnCancel.DialogResult = DialogResult.Cancel;
				btnCancel.Location = new Point(272, top);
				btnCancel.Name = "_btnCancel";
				btnCancel.Size = new Size(75, 26);
				btnCancel.TabIndex = 7;
				btnCancel.NonResizableFont = true;
				top += 41;
				lblConnectionStatus.AutoSize = false;
				lblConnectionStatus.BackColor = Color.Transparent;
				lblConnectionStatus.Location = new Point(180, top);
				lblConnectionStatus.Name = "_lblConnectionStatus";
				lblConnectionStatus.Size = new Size(210, 30);
				lblConnectionStatus.TabIndex = 4;
				lblConnectionStatus.Text = "";
				lblConnectionStatus.NonResizableFont = true;
				lblConnectionStatus.BorderStyle = BorderStyle.None;
				// With these set, Enter triggers btnOk and Escape triggers btnCancel.
				base.CancelButton = btnCancel;
				base.AcceptButton = btnOk;
				base.Controls.Add(picCybenixLogo);
				base.Controls.Add(txtPassword);
				base.Controls.Add(txtUserName);
				base.Controls.Add(chkRemmberLoginInfo);
				base.Controls.Add(chkAutoLogin);
				base.Controls.Add(lnkConnectWithTickerChart);
				base.Controls.Add(lblPassword);
				base.Controls.Add(lblUserName);
				base.Controls.Add(btnOk);
				base.Controls.Add(btnCancel);
				base.Controls.Add(lblConnectionStatus);
				ResumeLayout(false);
				PerformLayout();
			}
		}

		/// <summary>
		/// OK starts disabled; Load or the TextChanged handlers enable it once both fields have
		/// text.
		/// </summary>
		private void InitControls()
		{
			btnOk.Enabled = false;
			picCybenixLogo.Image = ObtaRia.Main.CurrentTheme.LoginForm_CybenixLogo;
			if (GlobalFlags.IsArabic)
			{
				lblConnectionStatus.FontMapper = ObtaRia.Main.CurrentTheme.SmallFont;
			}
		}

		/// <summary>
		/// Each bracketed key goes through ArabizingFormText for its display text, replacing the
		/// placeholder texts set in InitDesigner.
		/// </summary>
		private void SetCtrlText()
		{
			base.TitleText = TcTextTranslation.ArabizingFormText("[$CybenixLoginDialogTitle]");
			lblUserName.Text = TcTextTranslation.ArabizingFormText("[$User Name]");
			lblPassword.Text = TcTextTranslation.ArabizingFormText("[$Password]");
			lnkConnectWithTickerChart.Text = TcTextTranslation.ArabizingFormText("[$Connect With Ticker Chart Demo Account]");
			btnOk.Text = TcTextTranslation.ArabizingFormText("[$OK]");
			btnCancel.Text = TcTextTranslation.ArabizingFormText("[$Cancel]");
			chkRemmberLoginInfo.Text = TcTextTranslation.ArabizingFormText("[$Remmber Connecting Info]");
			chkAutoLogin.Text = TcTextTranslation.ArabizingFormText("[$Automatic Connect]");
			lblConnectionStatus.Text = "";
		}

		/// <summary>
		/// Mirrors each control horizontally with newX = Width - controlWidth - oldX, so a left
		/// margin becomes a right margin. Example: with Width 576, txtUserName at X 180 and width
		/// 150 moves to 576 - 150 - 180 = 246. A second call would undo the first, and nothing
		/// happens unless the Arabic flag is set.
		/// </summary>
		public void UpdateLayout()
		{
			if (!GlobalFlags.IsArabic)
			{
				return;
			}
			btnOk.Location = new Point(checked(base.Width - btnOk.Size.Width - btnOk.Location.X), btnOk.Location.Y);
			btnCancel.Location = new Point(checked(base.Width - btnCancel.Size.Width - btnCancel.Location.X), btnCancel.Location.Y);
			lnkConnectWithTickerChart.Location = new Point(checked(base.Width - lnkConnectWithTickerChart.Size.Width - lnkConnectWithTickerChart.Location.X), lnkConnectWithTickerChart.Location.Y);
			lblPassword.Location = new Point(checked(base.Width - lblPassword.Size.Width - lblPassword.Location.X), lblPassword.Location.Y);
			lblUserName.Location = new Point(checked(base.Width - lblUserName.Size.Width - lblUserName.Location.X), lblUserName.Location.Y);
			txtPassword.Location = new Point(checked(base.Width - txtPassword.Size.Width - txtPassword.Location.X), txtPassword.Location.Y);
			txtUserName.Location = new Point(checked(base.Width - txtUserName.Size.Width - txtUserName.Location.X), txtUserName.Location.Y);
			chkRemmberLoginInfo.Location = new Point(checked(base.Width - chkRemmberLoginInfo.Size.Width - chkRemmberLoginInfo.Location.X), chkRemmberLoginInfo.Location.Y);
			chkAutoLogin.Location = new Point(checked(base.Width - chkAutoLogin.Size.Width - chkAutoLogin.Location.X), chkAutoLogin.Location.Y);
			lblConnectionStatus.Location = new Point(checked(base.Width - lblConnectionStatus.Size.Width - lblConnectionStatus.Location.X), lblConnectionStatus.Location.Y);
			picCybenixLogo.Location = new Point(checked(base.Width - picCybenixLogo.Size.Width - picCybenixLogo.Location.X), picCybenixLogo.Location.Y);
		}

		private void frm_SeldaBexLogin_Load(object sender, EventArgs e)
		{
			// RemmberConnectInfo is nullable; the first time it is unset it becomes true only when
			// both a user name and a password are stored, and is written back so later loads skip
			// this step.
			bool? remmberConnectInfo = ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.RemmberConnectInfo;
			if (!remmberConnectInfo.HasValue)
			{
				bool value = !string.IsNullOrEmpty(ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.UserName) && !string.IsNullOrEmpty(ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.Password);
				ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.RemmberConnectInfo = value;
			}
			// Remembered credentials fill both fields, and auto-login follows the stored flag.
			if (ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.RemmberConnectInfo == true)
			{
				chkRemmberLoginInfo.Checked = true;
				chkAutoLogin.Checked = ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.AutoLogin;
				// The stored user name is lower-cased before display, so what is sent on login is
				// the lower-cased form.
				txtUserName.Text = ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.UserName.ToLower();
				txtPassword.Text = ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.Password;
			}
			else
			{
				// Without remembering, the fields start empty and auto-login is shown checked but
				// disabled, the same state chkRemmberLoginInfo_Click sets when the box is cleared.
				chkRemmberLoginInfo.Checked = false;
				chkAutoLogin.Checked = true;
				chkAutoLogin.Enabled = false;
				txtUserName.Text = string.Empty;
				txtPassword.Text = string.Empty;
			}
			// Both fields must be non-empty after trimming before OK is enabled here.
			if (txtUserName.Text.Trim() != "" && txtPassword.Text.Trim() != "")
			{
				btnOk.Enabled = true;
			}
			// The automatic connect starts inside Load, before the dialog is first shown;
			// btnConnect_Click returns at once because the network work runs on a background
			// delegate.
			if (chkAutoLogin.Checked && btnOk.Enabled)
			{
				btnConnect_Click(sender, e);
			}
		}

		/// <summary>
		/// Runs on each click and inverts the stored AutoLogin value without reading Checked;
		/// HandleLoginStarted later writes chkAutoLogin.Checked over it. DoEvents processes queued
		/// messages before returning.
		/// </summary>
		private void chkAutoLogin_CheckedChanged(object sender, EventArgs e)
		{
			ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.AutoLogin = !ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.AutoLogin;
			Application.DoEvents();
		}

		/// <summary>
		/// forceClose always lets the close proceed; otherwise the close is cancelled while
		/// canClose is false.
		/// </summary>
		private void frm_SeldaBexLogin_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (!forceClose)
			{
				e.Cancel = !canClose;
			}
		}

		/// <summary>
		/// Saves the remember choice at once. Auto-login can be changed only while remembering is
		/// on, and it is reset to checked whenever remembering is turned off.
		/// </summary>
		private void chkRemmberLoginInfo_Click(object sender, EventArgs e)
		{
			ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.RemmberConnectInfo = chkRemmberLoginInfo.Checked;
			chkAutoLogin.Enabled = chkRemmberLoginInfo.Checked;
			if (!chkAutoLogin.Enabled)
			{
				chkAutoLogin.Checked = true;
			}
		}

		/// <summary>
		/// Closes with OK and the flag set, so ShowLogin takes the TickerChart branch instead of
		/// AfterLogin.
		/// </summary>
		private void lnkConnectWithTickerChart_LinkClicked(object sender, EventArgs e)
		{
			connectWithTickerChart = true;
			canClose = true;
			base.DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Enables OK only when both raw texts are non-empty; no trimming happens here, so a lone
		/// space counts until btnConnect_Click trims it.
		/// </summary>
		private void txtUserName_TextChanged(object sender, EventArgs e)
		{
			btnOk.Enabled = (!string.IsNullOrEmpty(txtUserName.Text) && !string.IsNullOrEmpty(txtPassword.Text));
		}

		private void txtPassword_TextChanged(object sender, EventArgs e)
		{
			btnOk.Enabled = (!string.IsNullOrEmpty(txtUserName.Text) && !string.IsNullOrEmpty(txtPassword.Text));
		}

		/// <summary>
		/// During a login, the first click disables Cancel, blocks closing and asks LoginService to
		/// cancel; the dialog stays open until a login callback resets canClose or forces the
		/// close. Otherwise the dialog closes with Cancel.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			if (isLoginInProgress)
			{
				isLoginInProgress = false;
				canClose = false;
				btnCancel.Enabled = false;
				LoginService.Instance.CancelLogin();
			}
			else
			{
				canClose = true;
				base.DialogResult = DialogResult.Cancel;
				Close();
			}
		}

		/// <summary>
		/// Sends the title-bar close through the Cancel logic so it follows the same in-progress
		/// rules.
		/// </summary>
		protected override void btnClose_Click(object sender, EventArgs e)
		{
			btnCancel_Click(null, null);
		}

		/// <summary>
		/// The texts are read and trimmed on the UI thread before EnterConnectingMode disables the
		/// fields; the delegate's BeginInvoke then runs ConnectToSeldaBex on a thread-pool thread
		/// with no completion callback.
		/// </summary>
		private void btnConnect_Click(object sender, EventArgs e)
		{
			string seldaBexUserName = txtUserName.Text.Trim();
			string seldaBexPassword = txtPassword.Text.Trim();
			EnterConnectingMode();
			new ConnectToSeldaBexHandler(ConnectToSeldaBex).BeginInvoke(seldaBexUserName, seldaBexPassword, null, null);
		}

		/// <summary>
		/// Runs off the UI thread. A false from GetCybenixUrls skips the login and sends a null
		/// response; each outcome goes back through MainForm.BeginInvoke so that ConnectCallBack
		/// touches controls only on the UI thread.
		/// </summary>
		private void ConnectToSeldaBex(string seldaBexUserName, string seldaBexPassword)
		{
			ConnectCallBackHandler callBack = new ConnectCallBackHandler(ConnectCallBack);
			if (!SeldaBexService.Instance.GetCybenixUrls(seldaBexUserName))
			{
				// The array wraps null so that it reaches the callback as its single response
				// argument instead of being taken as an empty argument list.
				TcAppSharedMethods.MainForm.BeginInvoke(callBack, new object[] { null });
				return;
			}
			SeldaBexResponse response = SeldaBexService.Instance.Login(seldaBexPassword, seldaBexUserName);
			TcAppSharedMethods.MainForm.BeginInvoke(callBack, response);
		}

		/// <summary>
		/// The dialog may have closed while the background call ran, so disposed or handle-less
		/// forms are skipped. Null shows a generic error, and a plain failure shows Result as text;
		/// both re-enable input. A session-expired response opens the verify dialog: its OK falls
		/// through to close with OK, and any other result becomes this dialog's result.
		/// </summary>
		private void ConnectCallBack(SeldaBexResponse response)
		{
			if (base.IsDisposed || !IsHandleCreated)
			{
				return;
			}
			if (response == null)
			{
				MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("[$ErrorMessageBoxTitle]"), "", TcTextTranslation.ArabizingFormText("[$Could Not Connect]")), this);
				ExitConnectingMode();
				return;
			}
			if (!response.IsSuccess && !response.IsSessionExpired)
			{
				string message = ConversionUtils.ToString(response.Result);
				MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("[$ErrorMessageBoxTitle]"), "", message), this);
				ExitConnectingMode();
				return;
			}
			if (response.IsSessionExpired)
			{
				DialogResult dialogResult = new VerifySeldaBexLoginDialog().ShowDialog(this);
				if (dialogResult != DialogResult.OK)
				{
					base.DialogResult = dialogResult;
					Close();
					return;
				}
			}
			base.DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Calls the service synchronously, then posts the bool result to the UI thread through
		/// MainForm.
		/// </summary>
		private void GetTickerChartLoginInfoUsingCybenixAccount()
		{
			bool isSuccess = SeldaBexService.Instance.GetTickerChartLoginInfoUsingCybenixAccount();
			LoginInfoCallBackHandler method = new LoginInfoCallBackHandler(GetTickerChartLoginInfoCallBack);
			TcAppSharedMethods.MainForm.BeginInvoke(method, isSuccess);
		}

		private void GetTickerChartLoginInfoCallBack(bool isSuccess)
		{
			if (!isSuccess)
			{
				MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("[$ErrorMessageBoxTitle]"), "", TcTextTranslation.ArabizingFormText("[$Could Not Connect]")), this);
				ExitConnectingMode();
			}
			else
			{
				// Starts LoginService.Login with this dialog's seven Handle methods as callbacks;
				// they drive the status text, the messages, the window height and closing.
				LoginService.Instance.Login(HandleLoginStarted, HandleLoginStatusChanged, HandleInvalidCredentials, HandleShowMessage, HandleShowMessageWithAction, HandleLoginCancelled, HandleLoginFinished);
			}
		}

		/// <summary>
		/// If a login was already running, the dialog closes at once with Cancel through
		/// forceClose, bypassing canClose. Otherwise the flags are cleared and, while the form is
		/// alive, the live connection stops, the app is marked offline, input is restored and the
		/// height loses the 25 pixels that HandleLoginStarted added.
		/// </summary>
		private void HandleLoginCancelled(bool loginAlreadyInProgress)
		{
			if (loginAlreadyInProgress)
			{
				forceClose = true;
				base.DialogResult = DialogResult.Cancel;
				Close();
				return;
			}
			isLoginInProgress = false;
			canClose = true;
			if (!IsHandleCreated || base.IsDisposed)
			{
				return;
			}
			TcAppSharedMethods.StreamHubUpdate.LiveConnectionManager.Stop();
			ApplicationStateService.Instance.IsConnectedToInternet = false;
			ExitConnectingMode();
			checked
			{
				base.Height -= 25;
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Clears the saved LoginInfoSettings password, opens the forgot-password dialog when the
		/// user answers OK, then unwinds like an ordinary cancel, including the height reduction.
		/// </summary>
		private void HandleInvalidCredentials()
		{
			ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPassword = "";
			if (new WrongPasswordMessageDialog(TcTextTranslation.ArabizingFormText("the Password you entered is not correct.")).ShowDialog(TcAppSharedMethods.MainForm) == DialogResult.OK)
			{
				new ForgetPasswordDialog().ShowDialog(this);
			}
			HandleLoginCancelled(loginAlreadyInProgress: false);
		}

		/// <summary>
		/// The flags are reset even when the form is already gone; the OK close happens only while
		/// it is alive.
		/// </summary>
		private void HandleLoginFinished()
		{
			isLoginInProgress = false;
			canClose = true;
			if (IsHandleCreated && !base.IsDisposed)
			{
				base.DialogResult = DialogResult.OK;
				Close();
			}
		}

		/// <summary>
		/// canClose stays true during the login, so only Cancel can block closing. The height grows
		/// by 25 (reversed in HandleLoginCancelled), the properties are written, and ServerLogger
		/// receives the user name, language and version before AutoLogin is taken from the
		/// checkbox.
		/// </summary>
		private void HandleLoginStarted()
		{
			if (!IsHandleCreated || base.IsDisposed)
			{
				return;
			}
			isLoginInProgress = true;
			canClose = true;
			ApplicationStateService.Instance.IsConnectedToInternet = true;
			EnterConnectingMode();
			checked
			{
				base.Height += 25;
				Application.DoEvents();
				TickerChartLive_Properties.clsPropertiesReadWrite.WriteApplicationProperties(ref ApplicationStateService.Instance.ApplicationProperties);
				ServerLogger.Instance.Application_UserName = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName;
				ServerLogger.Instance.Application_Language = GlobalFlags.ApplicationLanguageString;
				ServerLogger.Instance.Application_Version = ApplicationStateService.Instance.ApplicationVersion;
				ApplicationStateService.Instance.ApplicationProperties.SeldaBexInfo.AutoLogin = chkAutoLogin.Checked;
			}
		}

		/// <summary>
		/// DoEvents lets the new status text paint before control returns to the caller.
		/// </summary>
		private void HandleLoginStatusChanged(string msg)
		{
			if (IsHandleCreated && !base.IsDisposed)
			{
				lblConnectionStatus.Text = msg;
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Maps each type to a message box owned by this dialog; Info uses question parameters and
		/// Success uses the warning title. Any other type shows nothing.
		/// </summary>
		private void HandleShowMessage(string msg, MessageBoxType msgType)
		{
			if (!IsHandleCreated || base.IsDisposed)
			{
				return;
			}
			switch (msgType)
			{
			case MessageBoxType.Error:
				MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("[$ErrorMessageBoxTitle]"), "", msg), this);
				break;
			case MessageBoxType.Warning:
				MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(TcTextTranslation.ArabizingFormText("[$WarningMessageBoxTitle]"), "", msg), this);
				break;
			case MessageBoxType.Info:
				MessageBoxService.ShowMessageBox(new QuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("[$QuestionMessageBoxTitle]"), "", msg), this);
				break;
			case MessageBoxType.YesNoQuestion:
				MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("[$QuestionMessageBoxTitle]"), "", msg), this);
				break;
			case MessageBoxType.Success:
				MessageBoxService.ShowMessageBox(new SuccessMessageBoxParams(TcTextTranslation.ArabizingFormText("[$WarningMessageBoxTitle]"), "", msg), this);
				break;
			}
		}

		/// <summary>
		/// Shows a two-button question with the caller's button text. The link is formatted by
		/// BaseHttp.FormatUrl and opened only when the result is non-empty and the user chose Yes.
		/// </summary>
		private void HandleShowMessageWithAction(string message, string btnText, string link)
		{
			if (!IsHandleCreated || base.IsDisposed)
			{
				return;
			}
			DialogResult dialogResult = MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("[$QuestionMessageBoxTitle]"), "", message, btnText, TcTextTranslation.ArabizingFormText("[$Cancel]")), this);
			string text = BaseHttp.FormatUrl(link);
			if (!string.IsNullOrEmpty(text) && dialogResult == DialogResult.Yes)
			{
				OpenLinkInBrowserService.Instance.OpenLinkDirectly(text);
			}
		}

		/// <summary>
		/// Restores input after a failed or cancelled attempt. OK is enabled whatever the fields
		/// contain, and the status text is cleared.
		/// </summary>
		private void ExitConnectingMode()
		{
			btnCancel.Enabled = true;
			lnkConnectWithTickerChart.Links[0].Enabled = true;
			btnOk.Enabled = true;
			txtUserName.Enabled = true;
			txtPassword.Enabled = true;
			lblConnectionStatus.Text = "";
		}

		/// <summary>
		/// Cancel is left enabled so a running attempt can still be cancelled; Links[0] is the link
		/// label's only clickable region.
		/// </summary>
		private void EnterConnectingMode()
		{
			lnkConnectWithTickerChart.Links[0].Enabled = false;
			btnOk.Enabled = false;
			txtUserName.Enabled = false;
			txtPassword.Enabled = false;
			lblConnectionStatus.Text = TcTextTranslation.ArabizingFormText("[$connecting...]");
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			DrawingUtils.paintMe(this, e);
		}

		/// <summary>
		/// Paints the base frame first, then the gradient body.
		/// </summary>
		public override void DoPaintMe(PaintEventArgs e)
		{
			base.DoPaintMe(e);
			DrawBody(e.Graphics);
		}

		/// <summary>
		/// Fills ClientRect from bodyBackColor1 at the top to bodyBackColor2 at the bottom; the
		/// using block disposes the brush.
		/// </summary>
		private void DrawBody(Graphics g)
		{
			Rectangle clientRect = base.ClientRect;
			using (LinearGradientBrush brush = new LinearGradientBrush(new Point(clientRect.X, clientRect.Top), new Point(clientRect.X, clientRect.Bottom), bodyBackColor1, bodyBackColor2))
			{
				g.FillRectangle(brush, clientRect);
			}
		}

		/// <summary>
		/// Disposes the designer container when it exists, then hands off to the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Wires Load and FormClosing and sets a ClientSize that the constructor later replaces
		/// with a fixed Size.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			base.AutoScaleMode = AutoScaleMode.Font;
			Text = "";
			Load += frm_SeldaBexLogin_Load;
			FormClosing += frm_SeldaBexLogin_FormClosing;
			base.ClientSize = new Size(556, 246);
			base.ControlBox = false;
			base.MaximizeBox = false;
			MaximumSize = new Size(1920, 1040);
			base.MinimizeBox = false;
		}

		/// <summary>
		/// Its own BeginInvoke runs the connect off the UI thread; the callback delegates below are
		/// passed to MainForm.BeginInvoke to return to the UI thread.
		/// </summary>
		private delegate void ConnectToSeldaBexHandler(string seldaBexUserName, string seldaBexPassword);

		private delegate void ConnectCallBackHandler(SeldaBexResponse response);

		private delegate void NoArgsHandler();

		private delegate void LoginInfoCallBackHandler(bool isSuccess);
	}
}
