/*
 * Shows a small borderless dialog that runs an automatic login and switches between a loading
 * layout and an error layout. When the dialog is shown it starts a login through LoginService,
 * unless ErrorModeMessage was already set, in which case it opens straight in the error layout.
 * The login reports back through seven callbacks. A cancelled login switches to the error layout,
 * and invalid credentials close the dialog with NeedToShowLoginDialog set. A finished login closes
 * the dialog only while no error layout is visible. From the third failure on, a one-second timer
 * keeps Try Again disabled for a countdown that grows by three seconds per extra failure.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.Login;
using TickerChartLive.Services.OpenLinkInBrowser;
using TickerChartLive.Services.TextTranslation;
using Common;
using Common.ServerLogger;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.Forms;
using TickerChartLive.Loaders.Http;

namespace TickerChartLive.Views.Dialogs.Login
{
	/// <summary>
	/// Auto Login on Application Start
	/// It tries to auto login the user with the login details saved in the user settings
	/// If auto login failed => the dialog shows the error with two options
	///		1- Try again
	///		2- Depending on the login type: visitor mode, offline mode or exit application
	/// </summary>
	public class AutoLoginDialog : FlatDialog
    {
		#region Variables

		/// <summary>
		/// Set only in HandleInvalidCredentials, just before the dialog closes with Cancel.
		/// </summary>
		private bool _needToShowLoginDialog = false;
		/// <summary>
		/// Set only when the cancel option is clicked while LoginType is Broker.
		/// </summary>
		private bool _needToSwitchToVisitorWorkSpace = false;

		/// <summary>
		/// If this is non-empty when the dialog is shown, no login is started and the error layout
		/// appears with this text. HandleLoginCancelled overwrites it on each cancellation.
		/// </summary>
		private string _errorModeMessage = null;

		/// <summary>
		/// These are copied from the theme once in the constructor. The two link colors are the
		/// normal and hover states of both labels, and the disabled color marks Try Again during a
		/// countdown.
		/// </summary>
		private Color _linkLabelForeColor = new Color();
		private Color _linkLabelForeColorFocus = new Color();
		private Color _labelForeDisabledColor = new Color();

		private CustomLoadingPanel loadingPanel;
		private CustomLabel lblMessage;
		private CustomLabel lblTryAgain;
		private CustomLabel lblClose;
		private PictureBox picError;
		/// <summary>
		/// The timer used to count down the pause before enabling try again
		/// </summary>
		private Timer DisabledTimer;
		/// <summary>
		/// This count to increment when login fails
		/// </summary>
		private int errorModeOpenTimesCount;
		/// <summary>
		/// This var count the timer ticks
		/// </summary>
		private int TimerTicksCount;

		private IContainer components = null;

		#endregion

		#region Contructors

		public AutoLoginDialog()
        {
			#region Set Theme Color

			_linkLabelForeColor = ObtaRia.Main.CurrentTheme.LinkLabelForeColor;
			_linkLabelForeColorFocus = ObtaRia.Main.CurrentTheme.LinkLabelForeColorFocus;
			_labelForeDisabledColor = ObtaRia.Main.CurrentTheme.LabelForeDisabledColor;

			#endregion

			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			ShowCloseButton = false;

			TitleHeight = 0;
			Text = "";

			// This must run before InitDesinger, because InitDesinger positions the labels from
			// this.Width, which is set to 420 here.
			InitializeComponent();
			InitDesinger();

			// Mirroring runs once, after every control has been added, because it flips each
			// control's current position.
			UpdateLayout();

			// Login starts on Shown instead of in the constructor, so the handle already exists
			// when the callbacks check IsHandleCreated.
			this.Shown += new EventHandler(ProcessingLoginDialog_Shown);
		}

		private void InitDesinger()
		{
			loadingPanel = new CustomLoadingPanel();
			lblMessage = new CustomLabel();			
			lblTryAgain = new CustomLabel();
			lblClose = new CustomLabel();
			picError = new PictureBox();

			this.SuspendLayout();

			loadingPanel.Location = new Point(10, 5);
			loadingPanel.Size = new Size(70, 80);

			picError.Location = new Point(10, 5);
			picError.Image = ObtaRia.Main.CurrentTheme.MessageBox_ErrorImage;
			picError.Size = new Size(60, 80);
			picError.SizeMode = PictureBoxSizeMode.CenterImage;
			picError.Visible = false;

			// The message starts at the panel's right edge (10 + 70 = 80) and fills the rest of
			// the width, 420 − 80 = 340 pixels.
			lblMessage.Location = new Point(loadingPanel.Right, 5);
			lblMessage.Size = new Size(this.Width - loadingPanel.Right, 52);
			lblMessage.NonResizableFont = true;
			lblMessage.TextAlign = ContentAlignment.BottomLeft;
			lblMessage.Text = TcTextTranslation.ArabizingFormText("جاري التحقق من معلومات حسابك...", 2);
			lblMessage.SetFont(ObtaRia.Main.CurrentTheme.LargeFont.NonResizableFont);

			lblClose.AutoSize = true;
			// Height is pinned to 22 while AutoSize lets the width follow the text. A maximum
			// width of 0 means no width limit.
			lblClose.MaximumSize = new Size(0, 22);
			lblClose.MinimumSize = new Size(0, 22);
			// This position is computed from the width before Text is assigned. Later width
			// changes are handled by LnkClose_SizeChanged.
			lblClose.Location = new Point(this.Width - lblClose.Width - 10, 70);
			lblClose.Text = GetCancleOptionText();
			lblClose.NonResizableFont = true;
			lblClose.TextAlign = ContentAlignment.MiddleLeft;
			lblClose.Visible = false;
			lblClose.LabelForeColor = _linkLabelForeColor;
			lblClose.SizeChanged += new EventHandler(LnkClose_SizeChanged);
			lblClose.Click += new EventHandler(LnkCloseApplication_Click);
			lblClose.MouseEnter += new EventHandler(LblClose_MouseEnter);
			lblClose.MouseLeave += new EventHandler(LblClose_MouseLeave);

			lblTryAgain.AutoSize = true;
			lblTryAgain.MaximumSize = new Size(0, 22);
			lblTryAgain.MinimumSize = new Size(0, 22);
			// Try Again sits on the same row as lblClose (Top 70), 10 pixels to its left.
			lblTryAgain.Location = new Point(lblClose.Left - lblTryAgain.Width - 10, lblClose.Top);
			lblTryAgain.Text = TcTextTranslation.ArabizingFormText("إعادة المحاولة", 1);
			lblTryAgain.NonResizableFont = true;
			lblTryAgain.TextAlign = ContentAlignment.MiddleLeft;
			lblTryAgain.Visible = false;
			lblTryAgain.LabelForeColor = _linkLabelForeColor;
			lblTryAgain.Click += new EventHandler(lblTryAgain_Click);
			lblTryAgain.MouseEnter += new EventHandler(LblTryAgain_MouseEnter);
			lblTryAgain.MouseLeave += new EventHandler(LblTryAgain_MouseLeave);

			this.Controls.Add(loadingPanel);
			this.Controls.Add(picError);
			this.Controls.Add(lblMessage);			
			this.Controls.Add(lblTryAgain);
			this.Controls.Add(lblClose);

			this.ResumeLayout(false);

		}

		#endregion

		#region Public Properities

		public bool NeedToShowLoginDialog
		{
			get { return _needToShowLoginDialog; }
			private set { _needToShowLoginDialog = value; }
		}

		public bool NeedToSwitchToVisitorWorkSpace
		{
			get { return _needToSwitchToVisitorWorkSpace; }
			private set { _needToSwitchToVisitorWorkSpace = value; }
		}

		public string ErrorModeMessage
		{ 
			get { return _errorModeMessage; }
			set { _errorModeMessage = value; }
		}

		#endregion

		#region Private Functions

		#region On Update GUI

		private void UpdateLayout()
		{
			// In Arabic, each control's x position is mirrored as Width − control width − Left.
			// For example, the loading panel at 10 with width 70 moves to 420 − 70 − 10 = 340.
			// Running this twice would move the controls back.
			if (GlobalFlags.IsArabic)
			{
				lblTryAgain.RightToLeft = RightToLeft.Yes;
				lblClose.RightToLeft = RightToLeft.Yes;
				lblMessage.RightToLeft = RightToLeft.Yes;

				foreach (Control controlWithinParent in this.Controls)
					controlWithinParent.Location = new Point(this.Width - controlWithinParent.Width - controlWithinParent.Left, controlWithinParent.Top);
			}
		}

		private void StartErrorMode()
		{
			// The error layout is 15 pixels taller than the 90-pixel login layout.
			this.Height = 105;
			// Left-to-right positions are restored before mirroring, so entering this mode
			// repeatedly does not flip the controls back and forth.
			loadingPanel.Left = 10;
			// The message starts at 80 here, without the extra 10-pixel gap used in the login
			// layout.
			lblMessage.Left = loadingPanel.Right;
			if (GlobalFlags.IsArabic)
			{
				loadingPanel.Location = new Point(this.Width - loadingPanel.Width - loadingPanel.Left, loadingPanel.Top);
				lblMessage.Location = new Point(this.Width - lblMessage.Width - lblMessage.Left, lblMessage.Top);
			}
			lblMessage.Text = this.ErrorModeMessage;

			loadingPanel.HideLoadingImage();
			loadingPanel.Visible = false;

			lblTryAgain.Visible = true;
			// Try Again starts enabled. HandleLoginCancelled may disable it right afterwards
			// through EnterPauseLoginMode.
			lblTryAgain.MarkAsDisabled = false;

			lblClose.Visible = true;

			picError.Visible = true;

			this.Invalidate();
		}

		private void StartAutoLoginMode()
		{
			// This uses the same reset-then-mirror steps as StartErrorMode, but with a 90-pixel
			// height and the message at 90.
			this.Height = 90;
			loadingPanel.Left = 10;
			lblMessage.Left = loadingPanel.Right + 10;
			if (GlobalFlags.IsArabic)
			{
				loadingPanel.Location = new Point(this.Width - loadingPanel.Width - loadingPanel.Left, loadingPanel.Top);
				lblMessage.Location = new Point(this.Width - lblMessage.Width - lblMessage.Left, lblMessage.Top);
			}

			lblTryAgain.Visible = false;

			lblClose.Visible = false;

			picError.Visible = false;

			loadingPanel.ShowLoadingImage();
			loadingPanel.Visible = true;


			lblMessage.Text = TcTextTranslation.ArabizingFormText("جاري التحقق من معلومات حسابك...", 0);
			this.Invalidate();
			// The loading layout is set up before Login is called, so the callbacks arrive with it
			// visible. Each enabled Try Again click comes here and starts a new login.
			TickerChartLive.Services.Login.LoginService.Instance.Login(HandleLoginStarted, HandleLoginStatusChanged, HandleInvalidCredentials, HandleShowMessage, HandleShowMessageWithAction, HandleLoginCancelled, HandleLoginFinished);
		}

		#endregion

		/// <summary>
		/// Return TcTextTranslation.ArabizingFormText("الدخول في وضع التصفح", 4) if login type is broker
		/// Return TcTextTranslation.ArabizingFormText("الدخول في وضع عدم الإتصال", 5) if login type is visitor
		/// Return TcTextTranslation.ArabizingFormText("الخروج من البرنامج", 7) if login type is offline
		/// Return null otherwise
		/// </summary>
		private string GetCancleOptionText()
		{
			// The text is read only once while the controls are built, so lblClose keeps this text
			// even if LoginType changes later. For other login types it gets a null text.
			switch (GlobalFlags.LoginType)
			{
				case AppLoginType.Broker:
					return TcTextTranslation.ArabizingFormText("الدخول في وضع التصفح", 4);
				case AppLoginType.Visitor:
					return TcTextTranslation.ArabizingFormText("الدخول في وضع عدم الإتصال", 5);
				case AppLoginType.Offline:
					return TcTextTranslation.ArabizingFormText("الخروج من البرنامج", 7);
				default:
					return null;
			}
		}

		#region Login Status Public functions

		private void HandleLoginStarted()
		{
			// Callbacks that arrive after the dialog is closed or disposed are ignored.
			if (this.IsHandleCreated == false
				|| this.IsDisposed)
				return;

			ApplicationStateService.Instance.IsConnectedToInternet = true;
			// DoEvents pumps pending window messages so the dialog can repaint while the login
			// continues.
			Application.DoEvents();

			// The logger takes the saved user name, the language and the version so that later log
			// entries carry them.
			ServerLogger.Instance.Application_UserName = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName;
			ServerLogger.Instance.Application_Language = GlobalFlags.ApplicationLanguageString;
			ServerLogger.Instance.Application_Version = ApplicationStateService.Instance.ApplicationVersion;
		}

		private void HandleLoginStatusChanged(string msg)
		{
			// Do Nothing
		}

		private void HandleInvalidCredentials()
		{
			// The saved password is cleared so that a later automatic login does not resend it.
			ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPassword = String.Empty;

			WrongPasswordMessageDialog wrongPasswordMsgDialog = new WrongPasswordMessageDialog(TcTextTranslation.ArabizingFormText("إسم المستخدم أو كلمة المرور غير صحيحة. هل تريد مراجعة معلومات حسابك؟", 25));
			// The prompt is owned by the main form, while the follow-up ForgetPasswordDialog is
			// owned by this dialog. Whatever the user chooses, the dialog then closes with Cancel
			// and NeedToShowLoginDialog set.
			if (wrongPasswordMsgDialog.ShowDialog(TcAppSharedMethods.MainForm) == DialogResult.OK)
			{
				ForgetPasswordDialog forgetPasswordDialog = new ForgetPasswordDialog();
				forgetPasswordDialog.ShowDialog(this);
			}

			this.NeedToShowLoginDialog = true;
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void HandleShowMessage(string msg, MessageBoxType msgType)
		{
			if (this.IsHandleCreated == false
				|| this.IsDisposed)
				return;

			// Every message type uses the same translated title and an empty second argument.
			// Types not listed here show nothing.
			switch (msgType)
			{
				case MessageBoxType.Error:
					MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("حدث خطأ", 11), String.Empty, msg), this, false);
					break;
				case MessageBoxType.Warning:
					MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(TcTextTranslation.ArabizingFormText("حدث خطأ", 11), String.Empty, msg), this, false);
					break;
				case MessageBoxType.Question:
					MessageBoxService.ShowMessageBox(new QuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("حدث خطأ", 11), String.Empty, msg), this, false);
					break;
				case MessageBoxType.YesNoQuestion:
					MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("حدث خطأ", 11), String.Empty, msg), this, false);
					break;
				case MessageBoxType.Success:
					MessageBoxService.ShowMessageBox(new SuccessMessageBoxParams(TcTextTranslation.ArabizingFormText("حدث خطأ", 11), String.Empty, msg), this, false);
					break;
			}
		}

		private void HandleShowMessageWithAction(string message, string btnText, string link)
		{
			// btnText labels the affirmative button and a translated cancel text labels the other.
			DialogResult result =  MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("حدث خطأ", 11) , String.Empty, message, btnText, TcTextTranslation.ArabizingFormText("إلغاء", 9)), this, false);
			string url = BaseHttp.FormatUrl(link);

			// The browser opens only on Yes and only when FormatUrl returns a non-empty URL.
			if (String.IsNullOrEmpty(url) == false
				&& result == DialogResult.Yes)
				OpenLinkInBrowserService.Instance.OpenLinkDirectly(url);
		}

		private void HandleLoginCancelled(bool loginAlreadyInProgress)
		{
			if (this.IsHandleCreated == false
				|| this.IsDisposed)
				return;

			// When another login is already running, the dialog closes at once without showing the
			// error layout or counting a failure.
			if (loginAlreadyInProgress)
			{
				this.DialogResult = DialogResult.Cancel;
				this.Close();
				return;
			}

			// The live connection is stopped and the app is marked offline before the error layout
			// is shown.
			TcAppSharedMethods.StreamHubUpdate.LiveConnectionManager.Stop();
			ApplicationStateService.Instance.IsConnectedToInternet = false;

			// Broker logins get a different message text from the other login types.
			this.ErrorModeMessage = GlobalFlags.LoginType != AppLoginType.Broker ? TcTextTranslation.ArabizingFormText("خطأ في تحميل معلومات حسابك. هل تريد اعادة المحاولة؟", 3) : TcTextTranslation.ArabizingFormText("خطأ في تحميل معلومات حسابك. بإمكانك اعادة المحاولة او الدخول في وضع غير متصل.", 2);
			StartErrorMode();

			// After the second time the Error mode popped up, we add a disabled time before enabling the Try Again option to the user
			this.errorModeOpenTimesCount++;
			// The first two failures leave Try Again enabled. For example, the third failure gives
			// (3 − 2) × 3 = 3 seconds and the fourth gives 6.
			if (this.errorModeOpenTimesCount > 2)
				EnterPauseLoginMode();

			Application.DoEvents();
		}

		private void HandleLoginFinished()
		{
			if (this.IsHandleCreated == false
				|| this.IsDisposed)
				return;
			this.loadingPanel.HideLoadingImage();

			// A hidden Try Again means the error layout is not showing. After a cancellation, the
			// dialog stays open in error mode.
			if (this.lblTryAgain.Visible == false)
				// In case of No error 
				this.Close();
		}

		#endregion

		#endregion

		#region Event Handlers
		
		private void ProcessingLoginDialog_Shown(object sender, EventArgs e)
        {
			// A preset message skips the login and opens the error layout directly.
			if (String.IsNullOrEmpty(this.ErrorModeMessage))
				StartAutoLoginMode();
			else
				StartErrorMode();
		}

		private void LnkClose_SizeChanged(object sender, EventArgs e)
		{
			// Both labels stay right-aligned: Close sits 10 pixels from the edge, and Try Again
			// sits 10 pixels left of Close.
			this.lblClose.Left = this.Right - this.lblClose.Width - 10;
			this.lblTryAgain.Left = this.lblClose.Left - this.lblTryAgain.Width-10;
		}

		private void lblTryAgain_Click(object sender, EventArgs e)
		{
			// The label stays clickable during a countdown, but clicks are ignored while
			// MarkAsDisabled is true.
			if (this.lblTryAgain.MarkAsDisabled == false)
				StartAutoLoginMode();
		}

		/// <summary>
		/// The choice offered matches the text from GetCancleOptionText: Broker asks the caller to
		/// switch workspace, Visitor disconnects and marks the status bar as offline, and Offline
		/// exits the process.
		/// </summary>
		private void LnkCloseApplication_Click(object sender, EventArgs e)
		{
			switch (GlobalFlags.LoginType)
			{
				case AppLoginType.Offline:// Close Application. Exit.
					Environment.Exit(0);
					break;
				case AppLoginType.Broker:
					this.NeedToSwitchToVisitorWorkSpace = true;
					break;
				case AppLoginType.Visitor:
					TickerChartLive.Services.Login.LoginService.Instance.Disconnect(DisconnectReason.OfflineMode);
					TcAppSharedMethods.MainForm_StatusBar.OfflineModeStarted();
					break;
			}

			// Offline never reaches this line, because Environment.Exit ends the process. Broker
			// only sets its flag before the dialog closes.
			this.Close();
			this.DialogResult = DialogResult.Cancel;
		}
		
		/// <summary>
		/// This pauses the Login mode by starting a count down and when it ends it enables the try again option
		/// </summary>
		private void EnterPauseLoginMode()
		{
			// The first text shows the full duration, because TimerTicksCount is 0 at the end of
			// every countdown.
			this.lblTryAgain.Text = String.Format(TcTextTranslation.ArabizingFormText(" إعادة المحاولة ({0})", 8), CalculatePauseDurationInSeconds());
			this.lblTryAgain.MarkAsDisabled = true;
			// In left-to-right layout, Try Again is re-anchored to Close because AutoSize changes
			// its width when the count is added. In Arabic its position is not recomputed.
			if (GlobalFlags.IsArabic == false)
			{
				this.lblTryAgain.Left = this.lblClose.Left - this.lblTryAgain.Width - 10;
				this.lblTryAgain.Invalidate();
			}

			// Now Start Count Down Loop
			this.DisabledTimer = new Timer();
			// Each tick subtracts one second from the remaining duration.
			DisabledTimer.Interval = 1000; //1 sec
			DisabledTimer.Tick += new EventHandler(Timer_Tick);
			DisabledTimer.Enabled = true;
		}

		private void Timer_Tick(object sender, EventArgs e)
		{
			// This is called every second

			this.TimerTicksCount++;

			// The tick count is raised before the duration is computed. With a 6-second pause,
			// ticks 1 to 5 show 5 down to 1, and tick 6 gives 0, which ends the countdown.
			int duration = CalculatePauseDurationInSeconds();
			if (duration < 1)
			{
				this.DisabledTimer.Enabled = false;
				// The handler is detached and the timer is disposed and cleared. TimerTicksCount
				// is reset so the next pause counts from its full length.
				this.DisabledTimer.Tick -= new EventHandler(Timer_Tick);

				this.DisabledTimer.Dispose();
				this.DisabledTimer = null;

				TimerTicksCount = 0;

				this.lblTryAgain.Text = TcTextTranslation.ArabizingFormText("إعادة المحاولة", 1);
				this.lblTryAgain.MarkAsDisabled = false;
				// The hover color is chosen if the label holds focus, and the normal color
				// otherwise.
				this.lblTryAgain.LabelForeColor = this.lblTryAgain.ContainsFocus == false ? _linkLabelForeColor : _linkLabelForeColorFocus;

				if (GlobalFlags.IsArabic == false)
				{
					this.lblTryAgain.Left = this.lblClose.Left - this.lblTryAgain.Width - 10;
					this.lblTryAgain.Invalidate();
				}
			}
			else
			{
				this.lblTryAgain.Text = String.Format(TcTextTranslation.ArabizingFormText(" إعادة المحاولة ({0})", 8), duration);
				this.lblTryAgain.MarkAsDisabled = true;

				if (GlobalFlags.IsArabic == false)
				{
					this.lblTryAgain.Left = this.lblClose.Left - this.lblTryAgain.Width - 10;
					this.lblTryAgain.Invalidate();
				}
			}
		}

		/// <summary>
		/// This is 0 or negative when there have been two failures or fewer. It is only called once
		/// the failure count is above 2.
		/// </summary>
		private int CalculatePauseDurationInSeconds()
		{
			// 3 Seconds for every error after the second error
			return (((this.errorModeOpenTimesCount-2) *3)-this.TimerTicksCount);
		}

		#endregion

		#region On Paint, SelectColor

		private void LblClose_MouseLeave(object sender, EventArgs e)
		{
			// These handlers give lblClose a hand cursor and the hover color while the mouse is
			// over it.
			this.lblClose.LabelForeColor = _linkLabelForeColor;

			if (this.Cursor != Cursors.Default)
				this.Cursor = Cursors.Default;
		}

		private void LblClose_MouseEnter(object sender, EventArgs e)
		{
			this.lblClose.LabelForeColor = _linkLabelForeColorFocus;

			if (this.Cursor != Cursors.Hand)
				this.Cursor = Cursors.Hand;
		}

		private void LblTryAgain_MouseLeave(object sender, EventArgs e)
		{
			// During a countdown the disabled color is kept, even when the mouse leaves.
			this.lblTryAgain.LabelForeColor = this.lblTryAgain.MarkAsDisabled == false ? this._linkLabelForeColor : this._labelForeDisabledColor;

			if (this.Cursor != Cursors.Default)
				this.Cursor = Cursors.Default;
		}

		private void LblTryAgain_MouseEnter(object sender, EventArgs e)
		{
			this.lblTryAgain.LabelForeColor = this.lblTryAgain.MarkAsDisabled == false ? this._linkLabelForeColorFocus : this._labelForeDisabledColor;

			// A disabled Try Again keeps the default cursor, so it does not look clickable.
			if (this.lblTryAgain.MarkAsDisabled == false)
			{
				if (this.Cursor != Cursors.Hand)
					this.Cursor = Cursors.Hand;
			}
			else if (this.Cursor != Cursors.Default)
				this.Cursor = Cursors.Default;
		}

		#endregion

		#region Designer

		protected override void Dispose(bool disposing)
		{
			// Child controls in Controls are disposed by the base Form. Only the components
			// container is handled here.
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.None;
			this.Size = new Size(420, 90);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
