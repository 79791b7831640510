/*
 * Shows a mobile number with its optional country code, takes a one-time verification code, and
 * lets the user resend the code after a countdown, ask to edit the number, or cancel. The owner
 * value given to the constructor chooses the account service's create-account or forgot-password
 * calls, for both sending and verifying. Each button click runs its service call as an
 * asynchronous delegate and passes the result back to the UI thread through the main form's
 * BeginInvoke. The result either updates the countdown or raises one of three parameterless events
 * the host subscribes to. A one-second timer counts elapsedSeconds up to ResendOTPTimeout, and the
 * isLoading flag together with the resend label text decides when Resend is enabled; in Arabic,
 * positions are mirrored horizontally.
 */
using Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomFlatButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Loaders.TickerChartAccount.Response;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.TickerChartAccount;
using ObtaRia;

namespace TickerChartLive.Views.Controls.TickerChartAccount
{
	public class VerifyMobilControl : UserControl
	{
		private VerifyMobilControl.CancelEventHandler cancelRequested;

		private VerifyMobilControl.VerifiedMobileEventHandler mobileVerifiedRequested;

		private VerifyMobilControl.EditMobileEventHandler editMobileRequested;

		/// <summary>
		/// Raw number as set by the host; BtnResend_Click combines it with countryCode to build the
		/// value sent to the server.
		/// </summary>
		private string mobileNumber;

		/// <summary>
		/// Kept as given, possibly with a leading '+'; only the displayed copy is stripped of it.
		/// </summary>
		private string countryCode;

		/// <summary>
		/// Countdown length in seconds; 0 makes Timer_Tick do nothing, so Resend stays disabled
		/// until a positive value is set.
		/// </summary>
		private int resendOTPTimeout;

		/// <summary>
		/// Chosen once in the constructor and read by both click handlers to pick the
		/// create-account or forgot-password service calls.
		/// </summary>
		private VerfiyMobileOwner owner;

		private CustomLoadingPanel loadingPanel;

		private LabelWithLineHeightControl lblNote;

		private CustomLabel lblMobileNumberTitle;

		private CustomLabel lblPlusSign;

		private CustomLabel lblCountryCode;

		private CustomLabel lblMobileSeperator;

		private CustomLabel lblMobileNumber;

		private CustomFlatButton btnEditMobileNumber;

		private CustomLabel lblVerificationCode;

		private CustomTextBox txtVerificationCode;

		private CustomLabel lblResendStatus;

		private CustomFlatButton btnResend;

		private CustomFlatButton btnVerifyMobile;

		private CustomFlatButton btnCancel;

		/// <summary>
		/// Seconds counted by Timer_Tick since the countdown started; reset to 0 when the countdown
		/// ends and when Resend is clicked.
		/// </summary>
		private int elapsedSeconds;

		private Timer resendTimer;

		/// <summary>
		/// True while a verify request is outstanding, so a countdown that ends in the meantime
		/// leaves Resend disabled.
		/// </summary>
		private bool isLoading;

		private IContainer components;

		/// <summary>
		/// Exposes the verify button, typed as Button, so the host can wire it up as the button
		/// Enter should trigger.
		/// </summary>
		public Button AcceptButton
		{
			get
			{
				return this.btnVerifyMobile;
			}
		}

		public string MobileNumber
		{
			get
			{
				return this.mobileNumber;
			}
			set
			{
				this.mobileNumber = value;
				// The label is AutoSize, but no layout pass runs here; Arabic right alignment of
				// the number is recomputed only when CountryCode is set.
				this.lblMobileNumber.Text = this.mobileNumber;
			}
		}

		public string CountryCode
		{
			get
			{
				return this.countryCode;
			}
			set
			{
				this.countryCode = value;
				// An empty or null code hides the plus sign, the code and the separator, so the
				// number appears alone.
				this.lblPlusSign.Visible = !string.IsNullOrEmpty(this.countryCode);
				this.lblCountryCode.Visible = !string.IsNullOrEmpty(this.countryCode);
				this.lblMobileSeperator.Visible = !string.IsNullOrEmpty(this.countryCode);
				this.lblPlusSign.Text = ((!string.IsNullOrEmpty(this.countryCode)) ? (bv.ajj.tE1kD1vbB(-103055935 >> 1 ^ -51531798)) : (""));
				// TrimStart removes every leading '+', so "+44" and "44" both display as 44; the
				// separate plus label supplies the sign.
				this.lblCountryCode.Text = ((!string.IsNullOrEmpty(this.countryCode)) ? (this.countryCode.TrimStart(new char[]
				{
					'+'
				})) : (""));
				this.lblMobileSeperator.Text = ((!string.IsNullOrEmpty(this.countryCode)) ? (bv.ajj.tE1kD1vbB(1123279486 >> 3 ^ 140406127)) : (""));
				// Setting these texts resizes the AutoSize labels and fires their SizeChanged
				// handlers first; UpdateLayout then overrides those positions in Arabic.
				this.UpdateLayout();
			}
		}

		public int ResendOTPTimeout
		{
			get
			{
				return this.resendOTPTimeout;
			}
			set
			{
				this.resendOTPTimeout = value;
			}
		}

		/// <summary>
		/// The add and remove accessors retry Delegate.Combine or Remove until CompareExchange
		/// confirms that no other thread replaced the handler list between the read and the swap.
		/// </summary>
		public event VerifyMobilControl.CancelEventHandler CancelRequested
		{
			add
			{
				VerifyMobilControl.CancelEventHandler cancelEventHandler = this.cancelRequested;
				VerifyMobilControl.CancelEventHandler cancelEventHandler2;
				do
				{
					cancelEventHandler2 = cancelEventHandler;
					VerifyMobilControl.CancelEventHandler value2 = (VerifyMobilControl.CancelEventHandler)Delegate.Combine(cancelEventHandler2, value);
					cancelEventHandler = System.Threading.Interlocked.CompareExchange<VerifyMobilControl.CancelEventHandler>(ref this.cancelRequested, value2, cancelEventHandler2);
				}
				while (cancelEventHandler != cancelEventHandler2);
			}
			remove
			{
				VerifyMobilControl.CancelEventHandler cancelEventHandler = this.cancelRequested;
				VerifyMobilControl.CancelEventHandler cancelEventHandler2;
				do
				{
					cancelEventHandler2 = cancelEventHandler;
					VerifyMobilControl.CancelEventHandler value2 = (VerifyMobilControl.CancelEventHandler)Delegate.Remove(cancelEventHandler2, value);
					cancelEventHandler = System.Threading.Interlocked.CompareExchange<VerifyMobilControl.CancelEventHandler>(ref this.cancelRequested, value2, cancelEventHandler2);
				}
				while (cancelEventHandler != cancelEventHandler2);
			}
		}

		public event VerifyMobilControl.VerifiedMobileEventHandler MobileVerifiedRequested
		{
			add
			{
				VerifyMobilControl.VerifiedMobileEventHandler verifiedMobileEventHandler = this.mobileVerifiedRequested;
				VerifyMobilControl.VerifiedMobileEventHandler verifiedMobileEventHandler2;
				do
				{
					verifiedMobileEventHandler2 = verifiedMobileEventHandler;
					VerifyMobilControl.VerifiedMobileEventHandler value2 = (VerifyMobilControl.VerifiedMobileEventHandler)Delegate.Combine(verifiedMobileEventHandler2, value);
					verifiedMobileEventHandler = System.Threading.Interlocked.CompareExchange<VerifyMobilControl.VerifiedMobileEventHandler>(ref this.mobileVerifiedRequested, value2, verifiedMobileEventHandler2);
				}
				while (verifiedMobileEventHandler != verifiedMobileEventHandler2);
			}
			remove
			{
				VerifyMobilControl.VerifiedMobileEventHandler verifiedMobileEventHandler = this.mobileVerifiedRequested;
				VerifyMobilControl.VerifiedMobileEventHandler verifiedMobileEventHandler2;
				do
				{
					verifiedMobileEventHandler2 = verifiedMobileEventHandler;
					VerifyMobilControl.VerifiedMobileEventHandler value2 = (VerifyMobilControl.VerifiedMobileEventHandler)Delegate.Remove(verifiedMobileEventHandler2, value);
					verifiedMobileEventHandler = System.Threading.Interlocked.CompareExchange<VerifyMobilControl.VerifiedMobileEventHandler>(ref this.mobileVerifiedRequested, value2, verifiedMobileEventHandler2);
				}
				while (verifiedMobileEventHandler != verifiedMobileEventHandler2);
			}
		}

		public event VerifyMobilControl.EditMobileEventHandler EditMobileRequested
		{
			add
			{
				VerifyMobilControl.EditMobileEventHandler editMobileEventHandler = this.editMobileRequested;
				VerifyMobilControl.EditMobileEventHandler editMobileEventHandler2;
				do
				{
					editMobileEventHandler2 = editMobileEventHandler;
					VerifyMobilControl.EditMobileEventHandler value2 = (VerifyMobilControl.EditMobileEventHandler)Delegate.Combine(editMobileEventHandler2, value);
					editMobileEventHandler = System.Threading.Interlocked.CompareExchange<VerifyMobilControl.EditMobileEventHandler>(ref this.editMobileRequested, value2, editMobileEventHandler2);
				}
				while (editMobileEventHandler != editMobileEventHandler2);
			}
			remove
			{
				VerifyMobilControl.EditMobileEventHandler editMobileEventHandler = this.editMobileRequested;
				VerifyMobilControl.EditMobileEventHandler editMobileEventHandler2;
				do
				{
					editMobileEventHandler2 = editMobileEventHandler;
					VerifyMobilControl.EditMobileEventHandler value2 = (VerifyMobilControl.EditMobileEventHandler)Delegate.Remove(editMobileEventHandler2, value);
					editMobileEventHandler = System.Threading.Interlocked.CompareExchange<VerifyMobilControl.EditMobileEventHandler>(ref this.editMobileRequested, value2, editMobileEventHandler2);
				}
				while (editMobileEventHandler != editMobileEventHandler2);
			}
		}

		/// <summary>
		/// InitializeComponent must run first because InitDesginer sizes and places children from
		/// the 500 by 260 size it sets. The timer starts at once, but ticks do nothing until
		/// ResendOTPTimeout is non-zero. Select gives the code box initial focus.
		/// </summary>
		public VerifyMobilControl(VerfiyMobileOwner owner)
		{
			this.owner = owner;
			this.InitializeComponent();
			this.InitDesginer();
			this.SetControlsText();
			this.UpdateLayout();
			this.InitResendActivationCodeTimer();
			this.txtVerificationCode.Select();
		}

		/// <summary>
		/// Builds every child control in code. With the control at 0,0 and 500 by 260, for example,
		/// Verify sits at 340,227 and Cancel at 420,227.
		/// </summary>
		private void InitDesginer()
		{
			this.loadingPanel = new CustomLoadingPanel();
			this.lblNote = new LabelWithLineHeightControl();
			this.lblMobileNumberTitle = new CustomLabel();
			this.lblPlusSign = new CustomLabel();
			this.lblCountryCode = new CustomLabel();
			this.lblMobileSeperator = new CustomLabel();
			this.lblMobileNumber = new CustomLabel();
			this.btnEditMobileNumber = new CustomFlatButton();
			this.lblVerificationCode = new CustomLabel();
			this.txtVerificationCode = new CustomTextBox();
			this.lblResendStatus = new CustomLabel();
			this.btnResend = new CustomFlatButton();
			this.btnVerifyMobile = new CustomFlatButton();
			this.btnCancel = new CustomFlatButton();
			base.SuspendLayout();
			this.loadingPanel.Location = new Point(0, 0);
			// The loading panel covers the whole control and is added first, so it is the first
			// child in the Controls collection.
			this.loadingPanel.Size = new Size(base.Width, base.Height);
			this.lblNote.BackColor = ObtaRia.Main.CurrentTheme.TechnicalSupport_NoteBackColor;
			this.lblNote.TextFont = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
			this.lblNote.TextColor = ObtaRia.Main.CurrentTheme.TechnicalSupport_NoteForeColor;
			this.lblNote.Location = new Point(15, 10);
			this.lblNote.LineHeight = 23;
			// 15 px margins on both sides give a width of 470 for a 500-wide control.
			this.lblNote.Size = new Size(base.Width - 30, GlobalFlags.IsArabic ? 52 : 55);
			this.lblNote.Padding = new Padding(2);
			this.lblMobileNumberTitle.BackColor = Color.Transparent;
			this.lblMobileNumberTitle.Location = new Point(this.lblNote.Left, this.lblNote.Bottom + 30);
			this.lblMobileNumberTitle.Size = new Size(100, 21);
			this.lblMobileNumberTitle.NonResizableFont = true;
			this.lblPlusSign.BackColor = Color.Transparent;
			this.lblPlusSign.Location = new Point(150, this.lblMobileNumberTitle.Top);
			this.lblPlusSign.AutoSize = true;
			this.lblPlusSign.SetFont(ObtaRia.Main.CurrentTheme.NormalNumberFont.NonResizableFont);
			this.lblPlusSign.NonResizableFont = true;
			this.lblPlusSign.TextAlign = ContentAlignment.MiddleLeft;
			this.lblPlusSign.Visible = !string.IsNullOrEmpty(this.countryCode);
			// The plus sign, country code, separator and number form a left-to-right chain; each
			// label's SizeChanged handler moves the next one to its right edge as its text changes
			// width.
			this.lblPlusSign.SizeChanged += new EventHandler(this.LblPlusSign_SizeChanged);
			this.lblCountryCode.BackColor = Color.Transparent;
			this.lblCountryCode.Location = new Point(this.lblPlusSign.Right, this.lblMobileNumberTitle.Top);
			this.lblCountryCode.AutoSize = true;
			this.lblCountryCode.SetFont(ObtaRia.Main.CurrentTheme.NormalNumberFont.NonResizableFont);
			this.lblCountryCode.NonResizableFont = true;
			this.lblCountryCode.TextAlign = ContentAlignment.MiddleLeft;
			this.lblCountryCode.Visible = !string.IsNullOrEmpty(this.countryCode);
			this.lblCountryCode.SizeChanged += new EventHandler(this.LblCountryCode_SizeChanged);
			this.lblMobileSeperator.BackColor = Color.Transparent;
			this.lblMobileSeperator.Location = new Point(this.lblCountryCode.Right, this.lblMobileNumberTitle.Top);
			this.lblMobileSeperator.AutoSize = true;
			this.lblMobileSeperator.SetFont(ObtaRia.Main.CurrentTheme.NormalNumberFont.NonResizableFont);
			this.lblMobileSeperator.NonResizableFont = true;
			this.lblMobileSeperator.TextAlign = ContentAlignment.MiddleLeft;
			this.lblMobileSeperator.Visible = !string.IsNullOrEmpty(this.countryCode);
			this.lblMobileSeperator.SizeChanged += new EventHandler(this.LblMobileSeperator_SizeChanged);
			this.lblMobileNumber.BackColor = Color.Transparent;
			this.lblMobileNumber.Location = new Point(this.lblMobileSeperator.Right, this.lblMobileNumberTitle.Top);
			this.lblMobileNumber.AutoSize = true;
			this.lblMobileNumber.TextAlign = ContentAlignment.MiddleLeft;
			this.lblMobileNumber.SetFont(ObtaRia.Main.CurrentTheme.NormalNumberFont.NonResizableFont);
			this.lblMobileNumber.NonResizableFont = true;
			this.btnEditMobileNumber.Size = new Size(GlobalFlags.IsArabic ? 115 : 140, 21);
			// base.Right includes the control's own Left, so this is 500 - 140 - 47 = 313 only
			// while the control sits at x 0.
			this.btnEditMobileNumber.Location = new Point(base.Right - this.btnEditMobileNumber.Width - 47, this.lblMobileNumber.Top);
			this.btnEditMobileNumber.Button_BackColor_Idle = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_LoginButton_IdleBackColor;
			this.btnEditMobileNumber.Button_BackColor_Hover = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_LoginButton_IdleBackColor;
			this.btnEditMobileNumber.Button_ForeColor_Idle = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_LoginButton_ForeColor;
			this.btnEditMobileNumber.Button_ForeColor_Hover = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_LoginButton_ForeColor;
			this.btnEditMobileNumber.Button_BorderColor_Idle = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_LoginButton_IdleBackColor;
			this.btnEditMobileNumber.Button_BorderColor_Hover = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_LoginButton_IdleBackColor;
			this.btnEditMobileNumber.NonResizableFont = true;
			this.btnEditMobileNumber.Click += new EventHandler(this.BtnEditMobileNumber_Click);
			this.lblVerificationCode.BackColor = Color.Transparent;
			this.lblVerificationCode.Location = new Point(this.lblNote.Left, this.lblMobileNumberTitle.Bottom + 25);
			this.lblVerificationCode.Size = new Size(GlobalFlags.IsArabic ? 85 : 110, 21);
			this.lblVerificationCode.NonResizableFont = true;
			this.txtVerificationCode.BackColor = Color.Transparent;
			this.txtVerificationCode.Size = new Size(305, 23);
			this.txtVerificationCode.Location = new Point(150, this.lblVerificationCode.Top - 2);
			this.txtVerificationCode.NonResizableFont = true;
			this.lblResendStatus.AutoSize = true;
			this.lblResendStatus.BackColor = Color.Transparent;
			this.lblResendStatus.Location = new Point(this.txtVerificationCode.Left, this.txtVerificationCode.Bottom + 20);
			this.lblResendStatus.Size = new Size(20, 20);
			this.lblResendStatus.NonResizableFont = true;
			// The status label's text changes every second during the countdown, and this handler
			// keeps the Resend button beside its changing width.
			this.lblResendStatus.SizeChanged += new EventHandler(this.LblResendStatus_SizeChanged);
			this.btnResend.Location = new Point(this.lblResendStatus.Right + 10, this.lblResendStatus.Top - 4);
			this.btnResend.Size = new Size(70, 23);
			this.btnResend.NonResizableFont = true;
			// Resend starts disabled and is first enabled by Timer_Tick when the countdown runs
			// out.
			this.btnResend.Enabled = false;
			this.btnResend.Click += new EventHandler(this.BtnResend_Click);
			this.btnVerifyMobile.Size = new Size(70, 23);
			this.btnVerifyMobile.Location = new Point(base.Right - this.btnVerifyMobile.Width - this.btnVerifyMobile.Width - 20, base.Bottom - this.btnVerifyMobile.Height - 10);
			this.btnVerifyMobile.NonResizableFont = true;
			this.btnVerifyMobile.Click += new EventHandler(this.BtnVerifyMobile_Click);
			this.btnCancel.Size = new Size(70, 23);
			this.btnCancel.Location = new Point(this.btnVerifyMobile.Right + 10, this.btnVerifyMobile.Top);
			this.btnCancel.NonResizableFont = true;
			this.btnCancel.Click += new EventHandler(this.BtnCancel_Click);
			base.Controls.Add(this.loadingPanel);
			base.Controls.Add(this.lblNote);
			base.Controls.Add(this.lblMobileNumberTitle);
			base.Controls.Add(this.lblPlusSign);
			base.Controls.Add(this.lblCountryCode);
			base.Controls.Add(this.lblMobileSeperator);
			base.Controls.Add(this.lblMobileNumber);
			base.Controls.Add(this.btnEditMobileNumber);
			base.Controls.Add(this.lblVerificationCode);
			base.Controls.Add(this.txtVerificationCode);
			base.Controls.Add(this.lblResendStatus);
			base.Controls.Add(this.btnResend);
			base.Controls.Add(this.btnVerifyMobile);
			base.Controls.Add(this.btnCancel);
			base.ResumeLayout(false);
		}

		private void SetControlsText()
		{
			// Each text comes from a lookup passed through ArabizingFormText with a fixed index.
			this.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(301951573 << 5 ^ 1072449536), 24);
			this.lblNote.LabelText = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(368756450 >> 3 ^ 46029436), 23);
			this.lblMobileNumberTitle.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-(-72006433)) ^ 72071553), 25);
			this.btnEditMobileNumber.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1955417723), 26);
			this.lblVerificationCode.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1817246752), 27);
			this.lblResendStatus.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1078490029 << 6 ^ 303950304), 41);
			this.btnResend.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1484074736 ^ 1484008528), 42);
			this.btnVerifyMobile.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1753100291 ^ -1753166499), 30);
			this.btnCancel.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-2119370360 ^ -2119304408), 10);
		}

		/// <summary>
		/// Runs only for Arabic. It first resets each Left to its left-to-right value and then
		/// mirrors it with Width - width - Left, so repeated calls from the CountryCode setter give
		/// the same result instead of flipping back. Example: the code box, 305 wide at Left 150,
		/// moves to 500 - 305 - 150 = 45.
		/// </summary>
		private void UpdateLayout()
		{
			if (!GlobalFlags.IsArabic)
			{
				return;
			}
			this.lblNote.Left = 15;
			this.lblMobileNumberTitle.Left = this.lblNote.Left;
			this.btnEditMobileNumber.Left = base.Right - this.btnEditMobileNumber.Width - 47;
			this.lblVerificationCode.Left = this.lblNote.Left;
			this.txtVerificationCode.Left = 150;
			this.btnVerifyMobile.Left = base.Right - this.btnVerifyMobile.Width - this.btnVerifyMobile.Width - 20;
			this.btnCancel.Left = this.btnVerifyMobile.Right + 10;
			this.lblNote.Location = new Point(base.Width - this.lblNote.Width - this.lblNote.Left, this.lblNote.Top);
			this.lblMobileNumberTitle.Location = new Point(base.Width - this.lblMobileNumberTitle.Width - this.lblMobileNumberTitle.Left, this.lblMobileNumberTitle.Top);
			this.btnEditMobileNumber.Location = new Point(base.Width - this.btnEditMobileNumber.Width - this.btnEditMobileNumber.Left, this.btnEditMobileNumber.Top);
			this.lblVerificationCode.Location = new Point(base.Width - this.lblVerificationCode.Width - this.lblVerificationCode.Left, this.lblVerificationCode.Top);
			this.txtVerificationCode.Location = new Point(base.Width - this.txtVerificationCode.Width - this.txtVerificationCode.Left, this.txtVerificationCode.Top);
			this.btnVerifyMobile.Location = new Point(base.Width - this.btnVerifyMobile.Width - this.btnVerifyMobile.Left, this.btnVerifyMobile.Top);
			this.btnCancel.Location = new Point(base.Width - this.btnCancel.Width - this.btnCancel.Left, this.btnCancel.Top);
			// The number chain is rebuilt right to left: the number ends at the code box's right
			// edge, the separator starts 3 px left of the number, the country code sits left of
			// the separator, and the plus sign is 10 px left of the code.
			this.lblMobileNumber.Left = this.txtVerificationCode.Right - this.lblMobileNumber.PreferredSize.Width;
			this.lblMobileSeperator.Left = this.lblMobileNumber.Left - 3;
			this.lblCountryCode.Left = this.lblMobileSeperator.Left - this.lblCountryCode.PreferredSize.Width;
			this.lblPlusSign.Left = this.lblCountryCode.Left - 10;
		}

		/// <summary>
		/// Runs on the UI thread once a second. Example: with a timeout of 30, after 10 ticks the
		/// label shows its prefix text followed by 20. On the tick that reaches 30, the counter
		/// resets, the timer stops and Resend is enabled unless a verify request is outstanding.
		/// </summary>
		private void Timer_Tick(object sender, EventArgs e)
		{
			if (this.ResendOTPTimeout == 0)
			{
				return;
			}
			this.elapsedSeconds++;
			if (this.elapsedSeconds >= this.ResendOTPTimeout)
			{
				this.elapsedSeconds = 0;
				this.btnResend.Enabled = !this.isLoading;
				this.lblResendStatus.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1395676576 >> 1 ^ -697903216), 43);
				this.resendTimer.Stop();
				return;
			}
			this.lblResendStatus.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(1694578987 + 645036538) ^ -1955417723), 41) + (this.ResendOTPTimeout - this.elapsedSeconds);
		}

		private void LblPlusSign_SizeChanged(object sender, EventArgs e)
		{
			// Each chain handler overlaps the next label slightly, with different pixel offsets
			// for Arabic and for other languages.
			this.lblCountryCode.Left = this.lblPlusSign.Right - (GlobalFlags.IsArabic ? 4 : 2);
		}

		private void LblCountryCode_SizeChanged(object sender, EventArgs e)
		{
			this.lblMobileSeperator.Left = this.lblCountryCode.Right - (GlobalFlags.IsArabic ? 2 : 3);
		}

		private void LblMobileSeperator_SizeChanged(object sender, EventArgs e)
		{
			this.lblMobileNumber.Left = this.lblMobileSeperator.Right - (GlobalFlags.IsArabic ? 5 : 2);
		}

		/// <summary>
		/// Left is reset to 150 before mirroring because the mirror formula reads Left. Example,
		/// Arabic with a 120-wide status: the left-to-right Resend Left is 270, which becomes 500 -
		/// 70 - 270 = 160, and the status Left becomes 500 - 120 - 150 = 230.
		/// </summary>
		private void LblResendStatus_SizeChanged(object sender, EventArgs e)
		{
			this.lblResendStatus.Left = 150;
			this.btnResend.Left = this.lblResendStatus.Right;
			if (GlobalFlags.IsArabic)
			{
				this.lblResendStatus.Left = base.Width - this.lblResendStatus.Width - this.lblResendStatus.Left;
				this.btnResend.Left = base.Width - this.btnResend.Width - this.btnResend.Left;
			}
		}

		private void BtnEditMobileNumber_Click(object sender, EventArgs e)
		{
			if (this.editMobileRequested != null)
			{
				this.editMobileRequested();
			}
		}

		/// <summary>
		/// Stops the countdown and disables Resend before the request. The formatted mobile, its
		/// MD5 hash and the timestamp are computed on the UI thread and captured by the background
		/// delegate.
		/// </summary>
		private void BtnResend_Click(object sender, EventArgs e)
		{
			this.elapsedSeconds = 0;
			this.btnResend.Enabled = false;
			this.resendTimer.Stop();
			string serverFormattedMobile = TickerChartAccountService.Instance.GetServerFormattedMobile(this.countryCode, this.mobileNumber);
			string md = CryptographyUtils.ComputeMD5(serverFormattedMobile);
			string timeStampInSeconds = TickerChartAccountService.Instance.TimeStampInSeconds;
			// BeginInvoke on the delegate runs the blocking service call on a thread-pool thread,
			// so the UI stays responsive.
			new MethodInvoker(delegate
			{
				TickerChartAccountRespone respone = null;
				switch (this.owner)
				{
				case VerfiyMobileOwner.CreateAccount:
					respone = TickerChartAccountService.Instance.CreateAccoundSendOTPOnCurrentThread(true, serverFormattedMobile, md, timeStampInSeconds);
					break;
				case VerfiyMobileOwner.ForgetPassword:
					respone = TickerChartAccountService.Instance.ForgetPasswordSendOTPOnCurrentThread(true, serverFormattedMobile, md, timeStampInSeconds);
					break;
				}
				// The response is handled on the main form's UI thread because it touches controls
				// and raises events.
				TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate
				{
					if (!TickerChartAccountService.Instance.ValidateResponse(respone, this, true))
					{
						// After a failure Resend is re-enabled immediately and the timer stays
						// stopped; an expired session also raises CancelRequested.
						this.btnResend.Enabled = true;
						if (respone.IsSessionExpired && this.cancelRequested != null)
						{
							this.cancelRequested();
						}
						return;
					}
					SendOTPResponse sendOTPResponse = (SendOTPResponse)respone.Data;
					this.ResendOTPTimeout = sendOTPResponse.ResendTimeout;
					this.lblResendStatus.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(886195031 ^ 886260215), 41) + this.ResendOTPTimeout;
					// -1 lets the first tick raise the counter to 0, so that tick still shows the
					// full timeout. Example: with 60, Resend is enabled on the 61st tick.
					this.elapsedSeconds = -1;
					this.resendTimer.Start();
					this.EndLoadingState();
				}));
			}).BeginInvoke(null, null);
		}

		/// <summary>
		/// The code is trimmed, and an empty result shows an error box without sending anything.
		/// Otherwise Verify stays disabled until a failed response ends the loading state; on
		/// success MobileVerifiedRequested is raised and the loading state is not ended here.
		/// </summary>
		private void BtnVerifyMobile_Click(object sender, EventArgs e)
		{
			string verificationCode = this.txtVerificationCode.Text.Trim();
			if (string.IsNullOrEmpty(verificationCode))
			{
				MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1515596595 ^ 129796115 ^ 1575664660), 0), "", TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-235736382 ^ -235671454), 40)), this, false);
				return;
			}
			this.StartLoadingState();
			new MethodInvoker(delegate
			{
				TickerChartAccountRespone respone = null;
				switch (this.owner)
				{
				case VerfiyMobileOwner.CreateAccount:
					respone = TickerChartAccountService.Instance.CreateAccoundVerifyOTPOnCurrentThread(verificationCode);
					break;
				case VerfiyMobileOwner.ForgetPassword:
					respone = TickerChartAccountService.Instance.ForgetPasswordVerifyOTPOnCurrentThread(verificationCode);
					break;
				}
				TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate
				{
					if (!TickerChartAccountService.Instance.ValidateResponse(respone, this, true))
					{
						this.EndLoadingState();
						// A session-expired failure cancels the whole flow through CancelRequested
						// after the error is validated and shown.
						if (respone.IsSessionExpired && this.cancelRequested != null)
						{
							this.cancelRequested();
						}
						return;
					}
					if (this.mobileVerifiedRequested != null)
					{
						this.mobileVerifiedRequested();
					}
				}));
			}).BeginInvoke(null, null);
		}

		private void BtnCancel_Click(object sender, EventArgs e)
		{
			if (this.cancelRequested != null)
			{
				this.cancelRequested();
			}
		}

		/// <summary>
		/// A Windows Forms timer ticks on the UI thread, so Timer_Tick can update controls
		/// directly. It runs from construction onward.
		/// </summary>
		private void InitResendActivationCodeTimer()
		{
			this.resendTimer = new Timer();
			this.resendTimer.Tick += new EventHandler(this.Timer_Tick);
			this.resendTimer.Interval = 1000;
			this.resendTimer.Start();
		}

		/// <summary>
		/// Only Verify is disabled; Resend keeps its state, and Timer_Tick reads isLoading to avoid
		/// enabling it mid-request.
		/// </summary>
		private void StartLoadingState()
		{
			this.isLoading = true;
			this.btnVerifyMobile.Enabled = false;
		}

		private void EndLoadingState()
		{
			this.isLoading = false;
			// Verify is enabled again; an empty code is rejected when it is clicked.
			this.btnVerifyMobile.Enabled = true;
			// Resend is enabled only if the status label currently holds the text produced with
			// index 43, the index Timer_Tick uses when the countdown ends; during a running
			// countdown it stays disabled.
			this.btnResend.Enabled = (this.lblResendStatus.Text == TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(1217789448 - -864873158) ^ 2082728558), 43));
		}

		protected override void Dispose(bool disposing)
		{
			// Only the components container is disposed here; the resend timer and the child
			// controls were not added to it.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets the 500 by 260 size that InitDesginer and the mirroring formulas rely on.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Size = new Size(500, 260);
		}

		/// <summary>
		/// The three event delegates take no arguments; subscribers learn only that the action
		/// happened.
		/// </summary>
		public delegate void CancelEventHandler();

		public delegate void VerifiedMobileEventHandler();

		public delegate void EditMobileEventHandler();
	}
}
