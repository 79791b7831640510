/*
 * A user control for choosing how an alert is delivered: an in-app popup with a chosen sound,
 * e-mail, SMS (offered only when the constructor's flag allows it) and the mobile app. The
 * constructor builds the child controls, translates and, for Arabic, mirrors them, fills the sound
 * list and preloads the choices from ApplicationStateService's LoginInfoSettings. Callers can load
 * saved settings with SetAlertInfo, check input with IsValidEmail, IsValidMobileNumber and
 * IsValidAlertMehthods, and read the result with GetAlertMethods. GetAlertMethods also writes the
 * current choices back to LoginInfoSettings as the next defaults. The Listen button plays the
 * selected sound on a worker thread and posts the button reset back to the UI thread.
 */
using Common;
using global::My.Resources;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Media;
using FenvoVo;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.CountryCodeAndMobileNumber;
using TickerChartLive_Properties;
using ObtaRia;


namespace TickerChartLive.Views.Controls.Alerts
{
	public class CommonAlertMethodsControl : UserControl
	{
		#region Members

		/// <summary>
		/// Non-null while a preview is loaded or playing. btnListen_Click treats it as its
		/// play/stop toggle, and PlaySound and cmboAudioFile_SelectedIndexChanged set it back to
		/// null.
		/// </summary>
		private SoundPlayer soundPlayer;
		/// <summary>
		/// Fixed at construction. When false, the SMS box and number control are hidden, and SMS is
		/// left out of validation, GetAlertMethods and the saved preferences.
		/// </summary>
		private readonly bool showSmsOption;
		/// <summary>
		/// Worker thread that runs PlaySound so the blocking PlaySync call stays off the UI thread;
		/// btnListen_Click aborts it to stop a preview.
		/// </summary>
		private Thread soundPlayerThread;
		private IContainer components;
		internal FenvoVo.CustomControls.CustomCheckBox chkApplicationPopUp;
		internal FenvoVo.CustomControls.ComboBox.CustomComboBox cmboAudioFile;
		internal FenvoVo.CustomControls.CustomButton.CustomButton btnListen;
		internal CustomCheckBox chkSendEmail;
		internal CustomTextBox txtEmail;
		internal CustomCheckBox chkSendSms;
		internal CountryCodeAndMobileNumberControl CountryCodeAndMobileNumberControl;
		internal FenvoVo.CustomControls.CustomCheckBox chkAllAlertsToMytradeMobileApplication;
		internal FenvoVo.CustomControls.ComboBox.CustomComboBox CmbRepeat;
		internal FenvoVo.CustomControls.CustomCheckBox ChkPlaySound;
		internal FenvoVo.CustomControls.CustomCheckBox GroupBoxAlertMethods;

		#endregion

		/// <summary>
		/// The order of steps matters. showSmsOption must be stored before InitDesigner, which
		/// reads it for visibility and layout. The controls must exist before they are translated,
		/// mirrored and filled. The sound list must be filled before SetDefaults selects a saved
		/// index in it.
		/// </summary>
		public CommonAlertMethodsControl(bool showSmsOption)
		{
		    this.showSmsOption = showSmsOption;

			InitializeComponent();
			// Replaces the 400x400 size set by InitializeComponent.
			Size = new Size(436, 201);

			InitDesigner();

			SetControlsDirection();
			SetControlsText();

			// SetDefaults selects UserPreferdAlertAudio as an index into this list, so the list
			// has to be filled first.
			FillAvailableAudioFiles();
			SetDefaults();
		}

		#region Events Handlers

		/// <summary>
		/// The e-mail box is editable only while e-mail is checked. SetAlertInfo also calls this
		/// directly, passing null for the event arguments.
		/// </summary>
		public void chkSendEmail_CheckedChanged(object sender, EventArgs e)
		{
			txtEmail.Enabled = chkSendEmail.Checked;
		}

		public void chkSendSms_CheckedChanged(object sender, EventArgs e)
		{
			// Same rule for SMS: the number control is usable only while the SMS box is checked.
			CountryCodeAndMobileNumberControl.Enabled = chkSendSms.Checked;
		}

		private void ChkApplicationPopupOnCheckedChanged(object sender, EventArgs eventArgs)
		{
			cmboAudioFile.Enabled = chkApplicationPopUp.Checked;
			// Index 0 is the no-sound entry that FillAvailableAudioFiles adds first, so Listen
			// stays disabled for it even when the popup is checked.
			btnListen.Enabled = chkApplicationPopUp.Checked && cmboAudioFile.SelectedIndex > 0;
		}

		/// <summary>
		/// A new sound choice drops any loaded preview. Listen is enabled only for a real sound,
		/// meaning index 1 or higher.
		/// </summary>
		private void cmboAudioFile_SelectedIndexChanged(object sender, EventArgs e)
		{
			btnListen.Enabled = cmboAudioFile.SelectedIndex > 0;

			if (soundPlayer != null)
			{
				soundPlayer.Stop();
				soundPlayer = null;
				// Clearing the image removes the speaker icon that shows a preview is active.
				btnListen.Button_Image_Idle = null;
			}
		}

		/// <summary>
		/// Works as a toggle. A click while soundPlayer is set stops the preview; otherwise the
		/// selected sound starts.
		/// </summary>
		private void btnListen_Click(object sender, EventArgs e)
		{
			if (soundPlayer != null)
			{
				// Stops the preview thread, rewinds the stream to its start, halts playback and
				// restores the idle look, then returns without starting a new sound.
				soundPlayerThread.Abort();
				soundPlayer.Stream.Seek(0, SeekOrigin.Begin);
				soundPlayer.Stop();
				soundPlayer = null;
				btnListen.Button_Image_Idle = null;
				return;
			}

			// Stays disabled until RefreshListenBtn re-enables it after playback ends.
			btnListen.Enabled = false;
			// SelectedItem is one of the clsAudioInfo entries from FillAvailableAudioFiles. The
			// null file at index 0 is never reached here, because Listen is only enabled for index
			// 1 or higher.
			soundPlayer = new SoundPlayer(((clsAudioInfo) cmboAudioFile.SelectedItem).AudioFile);
			// Playback starts from the beginning of the stream.
			soundPlayer.Stream.Seek(0, SeekOrigin.Begin);
			// PlaySync blocks until the sound ends, so it runs on its own thread to keep the form
			// responsive.
			soundPlayerThread = new Thread(PlaySound);
			soundPlayerThread.Start();
			// The speaker image marks the button as playing.
			btnListen.Button_Image_Idle = Main.CurrentTheme.AlertsCenter_Speakers;
		}

		/// <summary>
		/// Runs on soundPlayerThread. When PlaySync returns, the button reset has to happen on the
		/// UI thread, so it is posted with BeginInvoke. The post happens only while a window handle
		/// exists and the control is not disposed, because BeginInvoke needs a handle.
		/// </summary>
		private void PlaySound()
		{
			soundPlayer.PlaySync();
			if (IsHandleCreated && !IsDisposed)
				BeginInvoke(new MethodInvoker(RefreshListenBtn));

			// Clearing the player makes the next Listen click start a new preview instead of
			// taking the stop branch.
			soundPlayer = null;
		}

		/// <summary>
		/// Runs on the UI thread through BeginInvoke. Invalidate repaints the button so the cleared
		/// image shows at once.
		/// </summary>
		private void RefreshListenBtn()
		{
			btnListen.Button_Image_Idle = null;
			btnListen.Enabled = cmboAudioFile.SelectedIndex > 0;
			btnListen.Invalidate();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Validates the email.
		/// </summary>
		/// <returns>Is valid email.</returns>
		public bool IsValidEmail()
		{
			// Only checked when e-mail is chosen; with the box unchecked, any text passes. On
			// failure an error box is shown over the main form and focus goes to the e-mail box.
			if (chkSendEmail.Checked && (!ValidatorUtils.IsValidEmail(txtEmail.Text)))
			{					
				MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("##EmailAdressAlert_1", 0), string.Empty, TcTextTranslation.ArabizingFormText("##EmailAdressAlert_2", 53)), TcAppSharedMethods.MainForm, false);
				txtEmail.Focus();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Validates the mobile number.
		/// </summary>
		/// <returns>Is valid mobile number</returns>
		public bool IsValidMobileNumber()
		{
			// Nothing to check when SMS is hidden or unchecked. SetDefaults can tick the hidden
			// box, so the showSmsOption test is needed.
			if (!showSmsOption || !chkSendSms.Checked)
				return true;

			if (!CountryCodeAndMobileNumberControl.IsValidMobileNumber())
			{
				MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("##MobileNumberAlert_1", 0), string.Empty, TcTextTranslation.ArabizingFormText("##MobileNumberAlert_2", 54)), TcAppSharedMethods.MainForm, false);

				CountryCodeAndMobileNumberControl.FoucsMobile = true;
				return false;
			}
			return true;
		}

        /// <summary>
        /// Returns false only when SMS is shown and checked while both e-mail and the mobile app are
        /// unchecked. The popup choice does not affect the result.
        /// </summary>
        public bool IsValidAlertMehthods()
        {
            // Examples: SMS alone gives false, and SMS with e-mail or with the mobile app gives
            // true. When SMS is hidden, the result is always true.
            if (showSmsOption && this.chkSendSms.Checked && !this.chkSendEmail.Checked && !this.chkAllAlertsToMytradeMobileApplication.Checked)
            {
                return false;
            }
            return true;
        }
		/// <summary>
		/// Loads saved alert settings into the controls. With no Application_Method it returns at
		/// once and leaves the current state untouched. Otherwise the popup, e-mail, SMS and mobile
		/// app boxes are cleared first, so only the methods present in alertMethod end up checked.
		/// </summary>
		public void SetAlertInfo(clsAlertMethods alertMethod)
		{
			if (alertMethod.Application_Method == null)
				return;

			chkApplicationPopUp.Checked = false;
			chkSendEmail.Checked = false;
			chkSendSms.Checked = false;
			chkAllAlertsToMytradeMobileApplication.Checked = false;

			if (alertMethod.Application_Method.ShowPopUp)
			{
				chkApplicationPopUp.Checked = true;
				// Alert is used directly as a combo index, matching GetAlertMethods, which stores
				// SelectedIndex. For example, 3 selects the third sound, and 0 means no sound.
				cmboAudioFile.SelectedIndex = alertMethod.Application_Method.Alert;
			}

			if (alertMethod.SendToEmail())
			{
				chkSendEmail.Checked = true;
				txtEmail.Text = alertMethod.Email_Method.Email;
			}

            if (alertMethod.SendToMobile())
            {
                chkAllAlertsToMytradeMobileApplication.Checked = true;
            }

			if (alertMethod.SendToSMS())
			{
				chkSendSms.Checked = true;
				CountryCodeAndMobileNumberControl.SetSelectedCountry(alertMethod.SMS_Method.CountryCode);
				CountryCodeAndMobileNumberControl.SetMobile(alertMethod.SMS_Method.MobileNumber);
			}

			// Both handlers are called directly so that the enabled state of the e-mail box and of
			// the number control follows the boxes just set.
			chkSendEmail_CheckedChanged(chkSendEmail, null);
			chkSendSms_CheckedChanged(chkSendSms, null);
		}

		/// <summary>
		/// Gets the alert methods.
		/// </summary>
		/// <returns>Alert Methods.</returns>
		public clsAlertMethods GetAlertMethods()
		{
			var alertMethods = new clsAlertMethods();

			// Application_Method is always created, even with the popup unchecked, so passing this
			// result to SetAlertInfo never hits its early return.
			alertMethods.Application_Method = new clsAlertMethodParam_APP();
			if (chkApplicationPopUp.Checked)
			{
				alertMethods.Application_Method.ShowPopUp = true;
				alertMethods.Application_Method.Alert = cmboAudioFile.SelectedIndex;
			}

			// The e-mail, mobile and SMS parts are created only when their box is checked and stay
			// null otherwise.
			if (chkSendEmail.Checked)
			{
				alertMethods.Email_Method = new clsAlertMethodParam_EMAIL();
				alertMethods.Email_Method.Email = txtEmail.Text;
			}

            if (chkAllAlertsToMytradeMobileApplication.Checked)
            {
                alertMethods.Mobile_Method = new clsAlertMethodParam_MOBILE();
            }
			
			// showSmsOption is tested as well, because SetDefaults may have ticked the hidden SMS
			// box from saved preferences.
			if (showSmsOption && chkSendSms.Checked)
			{
				alertMethods.SMS_Method = new clsAlertMethodParam_SMS();
				alertMethods.SMS_Method.CountryCode = CountryCodeAndMobileNumberControl.CountryCode;
				alertMethods.SMS_Method.MobileNumber = CountryCodeAndMobileNumberControl.MobileNumber;
			}

			// Side effect: every call saves the current choices into LoginInfoSettings, and the
			// next control built reads them in SetDefaults.
			CollectUserPreferredOptions();
			return alertMethods;
		}
		
		#endregion
		
		#region Private Methods

		/// <summary>
		/// The popup, e-mail and mobile flags are always written. The audio index, e-mail address
		/// and phone details are written only when their box is checked, so unchecking a method
		/// keeps its last saved value. SMS preferences are written only when SMS is shown.
		/// </summary>
		private void CollectUserPreferredOptions()
		{
			ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPrefreToAlertByPopup = chkApplicationPopUp.Checked;
			if (chkApplicationPopUp.Checked)
				ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPreferdAlertAudio = cmboAudioFile.SelectedIndex;

			ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPrefreToAlertByEmail = chkSendEmail.Checked;
			if (chkSendEmail.Checked)
				ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserEmail = txtEmail.Text;

			if (showSmsOption)
			{
				ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPrefreToAlertBySMS = chkSendSms.Checked;
				if (chkSendSms.Checked)
				{
					ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserNumber = CountryCodeAndMobileNumberControl.MobileNumber;
					ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.FullCountryCode = CountryCodeAndMobileNumberControl.CountryCode;
				}
			}

			ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPrefreToAlertByMobileApp = chkAllAlertsToMytradeMobileApplication.Checked;
        }

		#endregion
		
		#region Designer

		/// <summary>
		/// Builds the child controls by hand. Each position is computed from the Location or Bottom
		/// of a control placed earlier, so the order of these blocks matters.
		/// </summary>
		private void InitDesigner()
		{
			chkApplicationPopUp = new FenvoVo.CustomControls.CustomCheckBox();
			cmboAudioFile = new FenvoVo.CustomControls.ComboBox.CustomComboBox();
			btnListen = new FenvoVo.CustomControls.CustomButton.CustomButton();
			chkSendEmail = new CustomCheckBox();
			txtEmail = new CustomTextBox();
			chkSendSms = new CustomCheckBox();
			CountryCodeAndMobileNumberControl = new CountryCodeAndMobileNumberControl(true);
			chkAllAlertsToMytradeMobileApplication = new FenvoVo.CustomControls.CustomCheckBox();
			CmbRepeat = new FenvoVo.CustomControls.ComboBox.CustomComboBox();
			ChkPlaySound = new FenvoVo.CustomControls.CustomCheckBox();
			GroupBoxAlertMethods = new FenvoVo.CustomControls.CustomCheckBox();
			SuspendLayout();
			//
			//chkApplicationPopUp
			//
			chkApplicationPopUp.BackColor = Color.Transparent;
			chkApplicationPopUp.Location = new Point(10, 10);
			chkApplicationPopUp.Name = "chkApplicationPopUp";
			chkApplicationPopUp.Size = new Size(90, 22);
			chkApplicationPopUp.TabIndex = 0;
			chkApplicationPopUp.Text = "##AlertBy_ApplicationPopup";
			chkApplicationPopUp.UseVisualStyleBackColor = false;
			chkApplicationPopUp.NonResizableFont = true;
			chkApplicationPopUp.CheckedChanged += ChkApplicationPopupOnCheckedChanged;
			//
			//cmboAudioFile
			//
			cmboAudioFile.BackColor = Color.Transparent;
			// Placed 100 px right of the popup box and 2 px higher, so a popup box at (10,10) puts
			// the combo at (110,8).
			cmboAudioFile.Location = new Point(chkApplicationPopUp.Location.X + 100, chkApplicationPopUp.Location.Y - 2);
			cmboAudioFile.Name = "cmboAudioFile";
			cmboAudioFile.SelectedIndex = -1;
			cmboAudioFile.SelectedItem = null;
			cmboAudioFile.Size = new Size(136, 23);
			cmboAudioFile.TabIndex = 1;
			cmboAudioFile.Text = "CustomComboBox1";
			cmboAudioFile.NonResizableFont = true;
			cmboAudioFile.Enabled = false;
			cmboAudioFile.ComboBox_SelectedIndexChanged += cmboAudioFile_SelectedIndexChanged;
			//
			//btnListen
			//
			btnListen.Text = "##ListenButton";
			// Follows the combo with a 6 px gap. For the combo at (110,8) with width 136, this
			// gives (252,9).
			btnListen.Location = new Point(cmboAudioFile.Location.X + cmboAudioFile.Width + 6, cmboAudioFile.Location.Y + 1);
			btnListen.Name = "btnListen";
			btnListen.Size = new Size(85, 21);
			btnListen.TabIndex = 2;
			btnListen.Enabled = false;
			btnListen.NonResizableFont = true;
			btnListen.Click += btnListen_Click;
			//
			//chkSendEmail
			//
			chkSendEmail.AutoSize = false;
			chkSendEmail.BackColor = Color.Transparent;
			// One row below the popup box: its Bottom of 10+22=32, plus 10, gives y 42.
			chkSendEmail.Location = new Point(10, chkApplicationPopUp.Bottom + 10);
			chkSendEmail.Name = "chkSendEmail";
			chkSendEmail.Size = new Size(90, 22);
			chkSendEmail.TabIndex = 3;
			chkSendEmail.Text = "##AlertBy_Email";
			chkSendEmail.UseVisualStyleBackColor = false;
			chkSendEmail.NonResizableFont = true;
			chkSendEmail.CheckedChanged += chkSendEmail_CheckedChanged;
			//
			//txtEmail
			//
			txtEmail.HideSelection = true;
			txtEmail.Location = new Point(chkSendEmail.Location.X + 100, chkSendEmail.Location.Y - 1);
			txtEmail.Name = "txtEmail";
			txtEmail.SelectedText = "";
			txtEmail.SelectionLength = 0;
			txtEmail.SelectionStart = 0;
			txtEmail.Size = new Size(228, 21);
			txtEmail.TabIndex = 4;
			txtEmail.NonResizableFont = true;
			txtEmail.Enabled = false;
			//
			//chkSendSms
			//
			chkSendSms.AutoSize = false;
			chkSendSms.BackColor = Color.Transparent;
			// The e-mail box Bottom of 42+22=64, plus 10, gives y 74.
			chkSendSms.Location = new Point(10, chkSendEmail.Bottom + 10);
			chkSendSms.Name = "chkSendSms";
			chkSendSms.Size = new Size(250, 22);
			chkSendSms.TabIndex = 5;
			chkSendSms.Text = "##AlertBy_SMS";
			chkSendSms.UseVisualStyleBackColor = false;
			chkSendSms.NonResizableFont = true;
			chkSendSms.Visible = showSmsOption;
			chkSendSms.CheckedChanged += chkSendSms_CheckedChanged;
			//
			//CountryCodeAndMobileNumberControl
			//
			CountryCodeAndMobileNumberControl.Location = new Point(txtEmail.Location.X - 1, chkSendSms.Location.Y - 2);
			CountryCodeAndMobileNumberControl.Size = new Size(229, CountryCodeAndMobileNumberControl.Height);
			CountryCodeAndMobileNumberControl.TabIndex = 6;
			CountryCodeAndMobileNumberControl.Visible = showSmsOption;
			CountryCodeAndMobileNumberControl.Enabled = false;
			//
			//chkAllAlertsToMytradeMobileApplication
			//
			chkAllAlertsToMytradeMobileApplication.AutoSize = false;
			chkAllAlertsToMytradeMobileApplication.BackColor = Color.Transparent;
			// With SMS shown, the mobile app box goes one row lower, at 74+22+10=106. With SMS
			// hidden, it takes the SMS row at y 74, so no empty row is left.
			if (showSmsOption)
			{
				chkAllAlertsToMytradeMobileApplication.Location = new Point(10, chkSendSms.Bottom + 10);
			}
			else
			{
				chkAllAlertsToMytradeMobileApplication.Location = new Point(10, chkSendSms.Location.Y);
			}
			chkAllAlertsToMytradeMobileApplication.Size = new Size(400, 22);
			chkAllAlertsToMytradeMobileApplication.TabIndex = 7;
			chkAllAlertsToMytradeMobileApplication.Text = "##AllAlertsToMytradeMobileApp";
			chkAllAlertsToMytradeMobileApplication.UseVisualStyleBackColor = false;
			chkAllAlertsToMytradeMobileApplication.NonResizableFont = true;
			//
			//CmbRepeat
			//
			CmbRepeat.Location = new Point(btnListen.Right + 6, cmboAudioFile.Location.Y);
			CmbRepeat.Name = "CmbRepeat";
			CmbRepeat.Size = new Size(80, 23);
			//
			//ChkPlaySound
			//
			ChkPlaySound.BackColor = Color.Transparent;
			// One row below the mobile app box, which gives y 138 when SMS is shown and y 106 when
			// it is hidden.
			ChkPlaySound.Location = new Point(10, chkAllAlertsToMytradeMobileApplication.Bottom + 10);
			ChkPlaySound.Name = "ChkPlaySound";
			ChkPlaySound.Size = new Size(200, 22);
			ChkPlaySound.NonResizableFont = true;
			//
			//GroupBoxAlertMethods
			//
			GroupBoxAlertMethods.BackColor = Color.Transparent;
			GroupBoxAlertMethods.Location = new Point(220, ChkPlaySound.Location.Y);
			GroupBoxAlertMethods.Name = "GroupBoxAlertMethods";
			GroupBoxAlertMethods.Size = new Size(200, 22);
			GroupBoxAlertMethods.NonResizableFont = true;
			//
			//CommonAlertMethodsControl
			//
			Controls.Add(CmbRepeat);
			Controls.Add(ChkPlaySound);
			Controls.Add(GroupBoxAlertMethods);
			Controls.Add(btnListen);
			Controls.Add(cmboAudioFile);
			Controls.Add(CountryCodeAndMobileNumberControl);
			Controls.Add(txtEmail);
			Controls.Add(chkSendSms);
			Controls.Add(chkAllAlertsToMytradeMobileApplication);
			Controls.Add(chkSendEmail);
			Controls.Add(chkApplicationPopUp);
			// Layout was suspended before any child was set up. It resumes here, once all the
			// children are added.
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion

		#region Translation and RTL

		/// <summary>
		/// Acts only for Arabic: the control becomes right-to-left and the listed controls are
		/// mirrored. CmbRepeat, ChkPlaySound and GroupBoxAlertMethods are not in the list, so they
		/// keep their positions.
		/// </summary>
		private void SetControlsDirection()
		{
			if (!GlobalFlags.IsArabic)
				return;

			RightToLeft = RightToLeft.Yes;
			ControlMirroringUtils.MirrorControls(new Control[]
			                                     {	chkApplicationPopUp, cmboAudioFile, btnListen
			                                     	,chkSendEmail, txtEmail
			                                     	,chkSendSms, CountryCodeAndMobileNumberControl, chkAllAlertsToMytradeMobileApplication
			                                     }, false, false);
		}

		/// <summary>
		/// Replaces the ## keys set in InitDesigner with translated text, and gives the e-mail box
		/// its empty-state hint.
		/// </summary>
		private void SetControlsText()
		{
			chkApplicationPopUp.Text = TcTextTranslation.ArabizingFormText("##AlertBy_ApplicationPopup", 12);
			chkSendEmail.Text = TcTextTranslation.ArabizingFormText("##AlertBy_Email", 13);
			chkSendSms.Text = TcTextTranslation.ArabizingFormText("##AlertBy_SMS", 15);
			chkAllAlertsToMytradeMobileApplication.Text = TcTextTranslation.ArabizingFormText("##AllAlertsToMytradeMobileApp", 155);
			btnListen.Text = TcTextTranslation.ArabizingFormText("##ListenButton", 72);
			txtEmail.DefaultText = TcTextTranslation.ArabizingFormText("##EnterEmail", 14);
		}

		#endregion

		/// <summary>
		/// This order defines the indexes saved as Alert and UserPreferdAlertAudio: 0 is the
		/// no-sound entry with a null file, and 1 to 11 map to snd_1 to snd_11. Reordering or
		/// inserting entries changes what the already saved indexes mean.
		/// </summary>
		private void FillAvailableAudioFiles()
		{
			cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("##NO_SELECTED_SOUND_IN_USER_PREFRENCES", 74), null));
			cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("##SELECTED_SOUND_IN_USER_PREFRENCES_SOUND_1", 75), SoundResources.snd_1));
			cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("##SELECTED_SOUND_IN_USER_PREFRENCES_SOUND_2", 76), SoundResources.snd_2));
			cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("##SELECTED_SOUND_IN_USER_PREFRENCES_SOUND_3", 77), SoundResources.snd_3));
			cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("##SELECTED_SOUND_IN_USER_PREFRENCES_SOUND_4", 78), SoundResources.snd_4));
			cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("##SELECTED_SOUND_IN_USER_PREFRENCES_SOUND_5", 79), SoundResources.snd_5));
			cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("##SELECTED_SOUND_IN_USER_PREFRENCES_SOUND_6", 80), SoundResources.snd_6));
			cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("##SELECTED_SOUND_IN_USER_PREFRENCES_SOUND_7", 81), SoundResources.snd_7));
			cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("##SELECTED_SOUND_IN_USER_PREFRENCES_SOUND_8", 82), SoundResources.snd_8));
			cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("##SELECTED_SOUND_IN_USER_PREFRENCES_SOUND_9", 83), SoundResources.snd_9));
			cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("##SELECTED_SOUND_IN_USER_PREFRENCES_SOUND_10", 84), SoundResources.snd_10));
			cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("##SELECTED_SOUND_IN_USER_PREFRENCES_SOUND_11", 85), SoundResources.snd_11));
			// Starts on no sound until SetDefaults or SetAlertInfo picks another entry.
			cmboAudioFile.SelectedIndex = 0;
		}

		/// <summary>
		/// Loads the user's last saved choices. A UserPreferdAlertAudio of -1 or lower keeps the
		/// no-sound entry selected. The SMS values are loaded even when SMS is hidden.
		/// </summary>
		private void SetDefaults()
		{
			chkApplicationPopUp.Checked = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPrefreToAlertByPopup;
			if (ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPreferdAlertAudio > -1)
				cmboAudioFile.SelectedIndex = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPreferdAlertAudio;

			chkSendEmail.Checked = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPrefreToAlertByEmail;
			txtEmail.Text = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserEmail;

			chkSendSms.Checked = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPrefreToAlertBySMS;
			CountryCodeAndMobileNumberControl.SetMobile(ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserNumber);
			CountryCodeAndMobileNumberControl.SetSelectedCountry(ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.FullCountryCode);

			chkAllAlertsToMytradeMobileApplication.Checked = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPrefreToAlertByMobileApp;
        }

	    /// <summary>
	    /// Disposes the components container. The children added to Controls are disposed by the
	    /// base Control.Dispose.
	    /// </summary>
	    protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the components container. The constructor later replaces this 400x400 size with
		/// 436x201.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			Size = new Size(400, 400);
		}
	}
}
