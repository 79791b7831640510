/*
 * Builds and runs a modal dialog for creating or editing an alert on a back-testing strategy: the
 * alert covers either all symbols or a chosen list, and it can notify by alert window with an
 * optional sound, by email, or by mobile notification. The string constructor starts a new alert
 * for a strategy id, and the alert-info constructor edits an existing alert; both build the
 * controls in code and then apply Arabic direction, translated text and mirroring. On Load, the
 * sound list and the stored user preferences fill the controls first, and then the strategy title
 * or the existing alert's values overwrite them. OK validates, copies the control state into
 * AlertInfo and the stored preferences, and saves on a background delegate whose result comes back
 * to the UI thread through the main form. Listen plays the chosen sound on a worker thread that
 * shares mSoundPlayer with the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Threading;
using System.Windows.Forms;

using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.AutoCompleteTextBox;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.Alerts;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.BackTesting;
using TickerChartLive.Services.TextTranslation;
using ObtaRia;

namespace TickerChartLive.Views.Dialogs.BackTesting
{
    public class AddEditStrategyBackTestingAlertDialog : CustomDialogBox
    {
        /// <summary>
        /// Run with BeginInvoke in btnOK_Click so that the server save happens off the UI thread.
        /// </summary>
        private delegate void SaveAlert(clsStrategyBackTestingAlertInfo alertInfo);

        /// <summary>
        /// Invoked through the main form's BeginInvoke in SaveAlertOnServer, so that AfterSave runs
        /// on the UI thread with the save result.
        /// </summary>
        private delegate void AfterRegisteringAlertResponse(LoaderResponse<bool> response);

        /// <summary>
        /// Set only by the new-alert constructor and stays null when editing; the Load handler
        /// relies on this to choose between the two modes.
        /// </summary>
        private string m_StrategyId;

        public string StrategyId
        {
            get { return m_StrategyId; }
            private set { m_StrategyId = value; }
        }

        /// <summary>
        /// Symbols for a selected-symbols alert, loaded from an existing alert or replaced by the
        /// symbol selection dialog. The list is kept when the user switches to all market, but
        /// btnOK_Click copies it into the alert only while rdoSelectedSymbols is checked.
        /// </summary>
        private List<string> m_Symbols = new List<string>();


        private clsStrategyBackTestingAlertInfo m_AlertInfo;

        /// <summary>
        /// The alert being edited, or null for a new alert until btnOK_Click creates one. The
        /// caller can read it after the dialog returns OK.
        /// </summary>
        public clsStrategyBackTestingAlertInfo AlertInfo
        {
            get { return m_AlertInfo; }
            private set { m_AlertInfo = value; }
        }

        internal CustomLabel lbl_Study_name;
        internal CustomTextBox tbx_Study_name;
        internal CustomHeadline CustomHeadline4;
        internal CustomRadioButton rdoAllMarket;
        internal CustomRadioButton rdoSelectedSymbols;
        internal CustomButton BtnSelectSymbols;
        internal CustomHeadline CustomHeadline3;
        /// <summary>
        /// CustomCheckBox3 is the alert-window option, which also gates the sound combo and Listen;
        /// CustomCheckBox1 is email, which gates tbx_SendEmail; CustomCheckBox2 is mobile
        /// notification.
        /// </summary>
        internal CustomCheckBox CustomCheckBox3;
        internal CustomComboBox cmboAudioFile;
        internal CustomButton btnListen;
        internal CustomCheckBox CustomCheckBox1;
        internal CustomTextBox tbx_SendEmail;
        internal CustomCheckBox CustomCheckBox2;
        internal CustomButton btnOk;
        internal CustomButton btnCancel;
        /// <summary>
        /// Overlay shown while a save is in progress; it is not in the mirrored control list.
        /// </summary>
        private CustomLoadingPanel mLoadingPanel;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Controls are null until InitDesigner runs, so SetControlsText and UpdateLayout must come
        /// after it, and mirroring must follow the locations that InitDesigner sets.
        /// </summary>
        public AddEditStrategyBackTestingAlertDialog(String strategyId)
        {
            StrategyId = strategyId;

            InitializeComponent();
            InitDesigner();

            //hide resize button
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;

            SetControlsDirection();

            SetControlsText();

            UpdateLayout();
        }

        /// <summary>
        /// Leaves StrategyId null, so the Load handler takes the SetAlertInfo branch and reads the
        /// strategy id from the alert itself.
        /// </summary>
        public AddEditStrategyBackTestingAlertDialog(clsStrategyBackTestingAlertInfo alertInfo)
        {
            AlertInfo = alertInfo;

            InitializeComponent();
            InitDesigner();

            //hide resize button
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;

            SetControlsDirection();

            SetControlsText();

            UpdateLayout();
        }

        /// <summary>
        /// Creates and positions every control in code and wires its handlers. The initial state
        /// has all market selected, and the symbol button, sound combo, Listen button and email box
        /// disabled until their options enable them.
        /// </summary>
        private void InitDesigner()
        {
            lbl_Study_name = new CustomLabel();
            tbx_Study_name = new CustomTextBox();
            CustomHeadline4 = new CustomHeadline();
            rdoAllMarket = new CustomRadioButton();
            rdoSelectedSymbols = new CustomRadioButton();
            BtnSelectSymbols = new CustomButton();
            CustomHeadline3 = new CustomHeadline();
            CustomCheckBox3 = new CustomCheckBox();
            cmboAudioFile = new CustomComboBox(null);
            btnListen = new CustomButton();
            CustomCheckBox1 = new CustomCheckBox();
            tbx_SendEmail = new CustomTextBox();
            CustomCheckBox2 = new CustomCheckBox();
            btnOk = new CustomButton();
            btnCancel = new CustomButton();
            mLoadingPanel = new CustomLoadingPanel();
            // Paired with the ResumeLayout and PerformLayout at the end of this method, so layout
            // runs once after all controls are added.
            SuspendLayout();

            //
            //lbl_Study_name
            //
            lbl_Study_name.AutoSize = true;
            lbl_Study_name.BackColor = Color.Transparent;
            lbl_Study_name.Location = new Point(15, 51);
            lbl_Study_name.Name = "lbl_Study_name";
            lbl_Study_name.Size = new Size(54, 18);
            lbl_Study_name.TabIndex = 25;
            lbl_Study_name.NonResizableFont = true;

            //
            //tbx_Study_name
            //
            tbx_Study_name.HideSelection = true;
            tbx_Study_name.Location = new Point(86, 48);
            tbx_Study_name.MyTabIndex = 26;
            tbx_Study_name.MyTabStop = false;
            tbx_Study_name.Name = "tbx_Study_name";
            tbx_Study_name.SelectedText = "";
            tbx_Study_name.SelectionLength = 0;
            tbx_Study_name.SelectionStart = 0;
            tbx_Study_name.Size = new Size(295, 24);
            tbx_Study_name.NonResizableFont = true;
            tbx_Study_name.Readonly = true;

            //
            //CustomHeadline4
            //
            CustomHeadline4.BackColor = Color.Transparent;
            CustomHeadline4.Location = new Point(15, 94);
            CustomHeadline4.Name = "CustomHeadline4";
            CustomHeadline4.Size = new Size(375, 19);
            CustomHeadline4.TabIndex = 24;
            CustomHeadline4.NonResizableFont = true;

            //
            //rdoAllMarket
            //
            rdoAllMarket.BackColor = Color.Transparent;
            rdoAllMarket.Location = new Point(56, 123);
            rdoAllMarket.Name = "rdoAllMarket";
            rdoAllMarket.Size = new Size(170, 22);
            rdoAllMarket.UseVisualStyleBackColor = true;
            rdoAllMarket.NonResizableFont = true;

            // Both radio Click handlers set the Checked state of both radios and toggle
            // BtnSelectSymbols, so each Click handler must keep all three in step.
            rdoAllMarket.Checked = true;
            rdoAllMarket.Click += rdoAllMarket_Click;

            //
            //rdoSelectedSymbols
            //
            rdoSelectedSymbols.BackColor = Color.Transparent;
            rdoSelectedSymbols.Location = new Point(56, 151);
            rdoSelectedSymbols.Name = "rdoSelectedSymbols";
            rdoSelectedSymbols.Size = new Size(170, 22);
            rdoSelectedSymbols.UseVisualStyleBackColor = true;
            rdoSelectedSymbols.NonResizableFont = true;

            rdoSelectedSymbols.Checked = false;
            rdoSelectedSymbols.Click += rdoSelectedSymbols_Click;
            
            //
            //BtnSelectSymbols
            //
            BtnSelectSymbols.Location = new Point(235, 151);
            BtnSelectSymbols.Name = "BtnSelectSymbols";
            BtnSelectSymbols.Size = new Size(146, 21);
            BtnSelectSymbols.TabIndex = 48;
            BtnSelectSymbols.NonResizableFont = true;

            BtnSelectSymbols.Enabled = false;
            BtnSelectSymbols.Click += BtnSelectSymbolsOnClick;
            //
            //CustomHeadline3
            //
            CustomHeadline3.BackColor = Color.Transparent;
            CustomHeadline3.HeadlineText = "Notification";
            CustomHeadline3.Location = new Point(15, 194);
            CustomHeadline3.Name = "CustomHeadline3";
            CustomHeadline3.Size = new Size(375, 19);
            CustomHeadline3.TabIndex = 35;
            CustomHeadline3.NonResizableFont = true;

            //
            //CustomCheckBox3
            //
            CustomCheckBox3.BackColor = Color.Transparent;
            CustomCheckBox3.Location = new Point(56, 225);
            CustomCheckBox3.Name = "CustomCheckBox3";
            CustomCheckBox3.Size = new Size(90, 22);
            CustomCheckBox3.TabIndex = 0;
            CustomCheckBox3.Text = "Alert Window";
            CustomCheckBox3.UseVisualStyleBackColor = false;
            CustomCheckBox3.NonResizableFont = true;

            CustomCheckBox3.CheckedChanged += ChkApplicationPopup_CheckedChanged;

            //
            //cmboAudioFile
            //
            cmboAudioFile.BackColor = Color.Transparent;

            // Placed relative to the alert-window checkbox: 225 - 2 gives a Y of 223, one pixel
            // above the Listen button at 224.
            cmboAudioFile.Location = new Point(154, CustomCheckBox3.Location.Y - 2);
            cmboAudioFile.Name = "cmboAudioFile";
            cmboAudioFile.SelectedIndex = -1;
            cmboAudioFile.SelectedItem = null;

            cmboAudioFile.Size = new Size(136, 23);
            cmboAudioFile.TabIndex = 1;
            cmboAudioFile.Text = "";
            cmboAudioFile.NonResizableFont = true;

            // Enabled only through ChkApplicationPopup_CheckedChanged when the alert-window option
            // is checked.
            cmboAudioFile.Enabled = false;
            cmboAudioFile.ComboBox_SelectedIndexChanged += cmboAudioFile_SelectedIndexChanged;

            //
            //btnListen
            //
            btnListen.Text = "Listen";
            btnListen.Location = new Point(296, cmboAudioFile.Location.Y + 1);
            btnListen.Name = "btnListen";
            btnListen.Size = new Size(85, 21);
            btnListen.TabIndex = 2;

            btnListen.Enabled = false;
            btnListen.NonResizableFont = true;

            btnListen.Click += btnListen_Click;

            //
            //CustomCheckBox1
            //
            CustomCheckBox1.AutoSize = false;
            CustomCheckBox1.BackColor = Color.Transparent;
            // The rows below chain their positions: Bottom is 225 + 22 = 247, so this row sits at
            // Y 257; the email box shares it, and the mobile checkbox lands at 257 + 21 + 10 =
            // 288.
            CustomCheckBox1.Location = new Point(56, CustomCheckBox3.Bottom + 10);
            CustomCheckBox1.Name = "CustomCheckBox1";
            CustomCheckBox1.Size = new Size(90, 22);
            CustomCheckBox1.TabIndex = 3;
            CustomCheckBox1.Text = "Email";
            CustomCheckBox1.UseVisualStyleBackColor = false;
            CustomCheckBox1.NonResizableFont = true;

            CustomCheckBox1.CheckedChanged += ChkSendEmailOnClick;

            //
            //tbx_SendEmail
            //
            tbx_SendEmail.HideSelection = true;
            tbx_SendEmail.Location = new Point(154, CustomCheckBox1.Location.Y);
            tbx_SendEmail.Name = "tbx_SendEmail";
            tbx_SendEmail.SelectedText = "";
            tbx_SendEmail.SelectionLength = 0;
            tbx_SendEmail.SelectionStart = 0;
            tbx_SendEmail.Size = new Size(227, 21);
            tbx_SendEmail.TabIndex = 4;
            tbx_SendEmail.NonResizableFont = true;

            // Enabled and disabled together with the email checkbox by ChkSendEmailOnClick.
            tbx_SendEmail.Enabled = false;

            //
            //CustomCheckBox2
            //
            CustomCheckBox2.AutoSize = false;
            CustomCheckBox2.BackColor = Color.Transparent;
            CustomCheckBox2.Location = new Point(56, tbx_SendEmail.Bottom + 10);
            CustomCheckBox2.Size = new Size(400, 22);
            CustomCheckBox2.TabIndex = 5;
            CustomCheckBox2.Text = "Send Mobile Notification";
            CustomCheckBox2.UseVisualStyleBackColor = false;
            CustomCheckBox2.NonResizableFont = true;

            //
            //btnOk
            //
            btnOk.Text = "OK";
            btnOk.Location = new Point(85, 346);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(90, 22);
            btnOk.TabIndex = 48;
            btnOk.NonResizableFont = true;

            btnOk.Click += btnOK_Click;

            //
            //btnCancel
            //
            btnCancel.Text = "Cancel";
            btnCancel.Location = new Point(235, 346);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(90, 22);
            btnCancel.TabIndex = 49;
            btnCancel.NonResizableFont = true;

            btnCancel.Click += btnCancel_Click;

            // Uses the form width that InitializeComponent has already set through ClientSize,
            // which is why InitializeComponent runs first.
            mLoadingPanel.Location = new Point(0, 0);
            mLoadingPanel.Size = new Size(Width, 439);

            Controls.Add(lbl_Study_name);
            Controls.Add(tbx_Study_name);
            Controls.Add(CustomHeadline4);
            Controls.Add(rdoAllMarket);
            Controls.Add(rdoSelectedSymbols);
            Controls.Add(BtnSelectSymbols);
            Controls.Add(CustomHeadline3);
            Controls.Add(CustomCheckBox3);
            Controls.Add(cmboAudioFile);
            Controls.Add(btnListen);
            Controls.Add(CustomCheckBox1);
            Controls.Add(tbx_SendEmail);
            Controls.Add(CustomCheckBox2);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            Controls.Add(mLoadingPanel);

            // OK is enabled or disabled from the checkbox state on each repaint rather than in the
            // checkbox handlers.
            Paint += OnPaint;

            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Only the form's RightToLeft changes here; control positions are mirrored separately in
        /// UpdateLayout.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;

            RightToLeft = RightToLeft.Yes;
        }

        /// <summary>
        /// Replaces the default English texts set in InitDesigner with the translated form text for
        /// each index.
        /// </summary>
        private void SetControlsText()
        {
            TitleText = TcTextTranslation.ArabizingFormText("Add/Edit BackTesting Strategy Alert", 0);
            lbl_Study_name.Text = TcTextTranslation.ArabizingFormText("Strategy Name :", 1);

            CustomHeadline4.HeadlineText = TcTextTranslation.ArabizingFormText("Messages", 10);
            rdoAllMarket.Text = TcTextTranslation.ArabizingFormText("All market/All Symbols", 11);
            rdoSelectedSymbols.Text = TcTextTranslation.ArabizingFormText("Selected symbols", 12);
            BtnSelectSymbols.Text = TcTextTranslation.ArabizingFormText("Select Symbols", 13);
            CustomHeadline3.HeadlineText = TcTextTranslation.ArabizingFormText("Notification", 11);
            CustomCheckBox3.Text = TcTextTranslation.ArabizingFormText("Alert Window", 12);
            btnListen.Text = TcTextTranslation.ArabizingFormText("Listen", 72);
            CustomCheckBox1.Text = TcTextTranslation.ArabizingFormText("Email", 13);
            CustomCheckBox2.Text = TcTextTranslation.ArabizingFormText("Send Mobile Notification", 155);
            btnOk.Text = TcTextTranslation.ArabizingFormText("Ok", 8);
            btnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel", 9);
        }

        /// <summary>
        /// Moves the listed controls into mirrored positions for Arabic. It must run after
        /// InitDesigner has set their locations, and it leaves the loading panel where it is.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            ControlMirroringUtils.MirrorControls(new Control[] { lbl_Study_name,
                                                        tbx_Study_name,
                                                        CustomHeadline4,
                                                        rdoAllMarket,
                                                        rdoSelectedSymbols,
                                                        BtnSelectSymbols,
                                                        CustomHeadline3,
                                                        CustomCheckBox3,
                                                        cmboAudioFile,
                                                        btnListen,
                                                        CustomCheckBox1,
                                                        tbx_SendEmail,
                                                        CustomCheckBox2,
                                                        btnOk,
                                                        btnCancel }, false, false);
        }

        /// <summary>
        /// OK is enabled only while at least one of the three notification options is checked; with
        /// all three unchecked there is nothing to save.
        /// </summary>
        private void OnPaint(object sender,
            PaintEventArgs paintEventArgs)
        {
            btnOk.Enabled = CustomCheckBox3.Checked || CustomCheckBox1.Checked || CustomCheckBox2.Checked;
        }


        /// <summary>
        /// The sound list must be filled before LoadDefaultProperties sets the preferred index. The
        /// defaults are applied first and then overwritten by the alert being edited; for a new
        /// alert whose strategy cannot be found, the name box stays empty.
        /// </summary>
        public void frm_Add_Edit_StrategyBackTestingAlert_Load(object sender,
            EventArgs e)
        {
            FillAvailableAudioFiles();

            LoadDefaultProperties();

            if (StrategyId != null)
            {
                cls_BackTesting_Info bkTestingStrategy = cls_StrategyBackTesting_Operation.Instance.GetStrategy(StrategyId);
                if (bkTestingStrategy == null)
                    return;

                // The title is wrapped so that an Arabic string keeps right-to-left direction.
                tbx_Study_name
                    .Text =
                    TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic, cls_StrategyBackTesting_Operation.Instance.GetStrategyTitle(bkTestingStrategy.Identifier));
            }
            else if (AlertInfo != null)
            {
                SetAlertInfo(AlertInfo);
            }
        }

        /// <summary>
        /// Item positions are the values stored in an alert's AudioFile and in the preferred audio
        /// setting. Index 0 is the placeholder with no sound and indices 1 to 11 are the resource
        /// sounds, so reordering or inserting items changes which sound saved alerts play.
        /// </summary>
        private void FillAvailableAudioFiles()
        {
            cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("Select Audio File", 74), null));
            cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("Jingle Bells", 75), My.Resources.SoundResources.snd_1));
            cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("Beep", 76), My.Resources.SoundResources.snd_2));
            cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("Buzz", 77), My.Resources.SoundResources.snd_3));
            cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("Note", 78), My.Resources.SoundResources.snd_4));
            cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("Chime", 79), My.Resources.SoundResources.snd_5));
            cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("Ding", 80), My.Resources.SoundResources.snd_6));
            cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("Tone", 81), My.Resources.SoundResources.snd_7));
            cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("Toot", 82), My.Resources.SoundResources.snd_8));
            cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("WhooHoo", 83), My.Resources.SoundResources.snd_9));
            cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("Yipe", 84), My.Resources.SoundResources.snd_10));
            cmboAudioFile.Items.Add(new clsAudioInfo(TcTextTranslation.ArabizingFormText("what the!!!", 85), My.Resources.SoundResources.snd_11));
            // Starts on the placeholder, so Listen stays disabled until a real sound is chosen.
            cmboAudioFile.SelectedIndex = 0;
        }

        /// <summary>
        /// Fills the controls from the stored login preferences that CollectUserPreferredOptions
        /// writes after each OK. A preferred audio of -1 or below leaves the placeholder selected.
        /// </summary>
        private void LoadDefaultProperties()
        {
            CustomCheckBox3.Checked = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPrefreToAlertByPopup;
            if (ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPreferdAlertAudio > -1)
                cmboAudioFile.SelectedIndex = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPreferdAlertAudio;
            CustomCheckBox1.Checked = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPrefreToAlertByEmail;
            tbx_SendEmail.Text = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserEmail;
            CustomCheckBox2.Checked = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPrefreToAlertByMobileApp;
        }

        /// <summary>
        /// Restores an existing alert into the controls. A null or empty symbol array means all
        /// market, which matches the empty array that btnOK_Click stores for all market.
        /// </summary>
        private void SetAlertInfo(clsStrategyBackTestingAlertInfo alertInfo)
        {
            cls_BackTesting_Info bkTestingStrategy =
                cls_StrategyBackTesting_Operation.Instance.GetStrategy(alertInfo.StrategyId);
            if (bkTestingStrategy != null)
                tbx_Study_name.Text =
                    cls_StrategyBackTesting_Operation.Instance.GetStrategyTitle(bkTestingStrategy.Identifier);


            if (alertInfo.SelectedSymbols != null &&
                alertInfo.SelectedSymbols.Length > 0)
            {
                // The radio handler is called directly with null arguments to set both radios and
                // the symbol button together, as a user click would.
                rdoSelectedSymbols_Click(null, null);
                // The array is copied into a new list, so the selection dialog's edits never touch
                // the alert's array until OK assigns it.
                m_Symbols = new List<String>(alertInfo.SelectedSymbols);
            }
            else
            {
                rdoAllMarket_Click(null, null);
            }

            CustomCheckBox3.Checked = alertInfo.Send_Application;
            // Called explicitly because LoadDefaultProperties may already have set the same
            // Checked value; the combo and Listen states must still match it.
            ChkApplicationPopup_CheckedChanged(CustomCheckBox3, null);
            // The saved sound index is restored only when the alert window is on; otherwise the
            // combo keeps the preferred default.
            if (CustomCheckBox3.Checked)
                cmboAudioFile.SelectedIndex = alertInfo.AudioFile;
            // The email option follows whether an address is stored: for example, a null Email
            // leaves it unchecked and the text box empty.
            CustomCheckBox1.Checked = !String.IsNullOrEmpty(alertInfo.Email);
            tbx_SendEmail.Text = alertInfo.Email;
            CustomCheckBox2.Checked = alertInfo.Send_MobileNotification;
        }

        private void rdoAllMarket_Click(object sender, EventArgs eventArgs)
        {
            BtnSelectSymbols.Enabled = false;
            rdoSelectedSymbols.Checked = false;
            rdoAllMarket.Checked = true;
        }

        private void rdoSelectedSymbols_Click(object sender, EventArgs eventArgs)
        {
            BtnSelectSymbols.Enabled = true;
            rdoAllMarket.Checked = false;
            rdoSelectedSymbols.Checked = true;
        }

        /// <summary>
        /// Opens the symbol selection dialog with the current list. Only an OK result replaces
        /// m_Symbols, so cancelling keeps the earlier choice.
        /// </summary>
        private void BtnSelectSymbolsOnClick(object sender, EventArgs eventArgs)
        {
            EditSelectedSymbolsDialog dialog = new EditSelectedSymbolsDialog(FeatureType.PriceAlert, m_Symbols, ExcludedCompanies.HighlightMovement);
            if( dialog.ShowDialog(this) != DialogResult.OK)
                return;

            m_Symbols = dialog.SelectedSymbols;
        }

        /// <summary>
        /// Listen needs both the alert-window option and a real sound, meaning an index above the
        /// placeholder at 0.
        /// </summary>
        private void ChkApplicationPopup_CheckedChanged(object sender,
            EventArgs e)
        {
            cmboAudioFile.Enabled = CustomCheckBox3.Checked;
            btnListen.Enabled = CustomCheckBox3.Checked && cmboAudioFile.SelectedIndex > 0;
        }
        /// <summary>
        /// Changing the sound stops any preview still playing and clears the speaker image, so
        /// Listen always starts the newly selected sound.
        /// </summary>
        private void cmboAudioFile_SelectedIndexChanged(object sender,
            EventArgs e)
        {
            btnListen.Enabled = cmboAudioFile.SelectedIndex > 0;
            if (mSoundPlayer != null)
            {
                mSoundPlayer.Stop();
                mSoundPlayer = null;
                btnListen.Button_Image_Idle = null;
            }
        }

        /// <summary>
        /// Shared by the UI thread and the PlaySound worker. A non-null value means a preview is
        /// active, and btnListen_Click then takes its stop branch.
        /// </summary>
        private SoundPlayer mSoundPlayer;
        private Thread mSoundPlayingThread;

        /// <summary>
        /// Acts as a toggle. With a preview active, it aborts the worker, rewinds and stops the
        /// player and clears the image; otherwise it starts the selected sound on a new thread and
        /// shows the speaker image. All errors are logged rather than shown.
        /// </summary>
        private void btnListen_Click(object sender,
            EventArgs e)
        {
            try
            {
                if (mSoundPlayer != null)
                {
                    try
                    {
                        mSoundPlayingThread.Abort();
                    }
                    catch (Exception exception)
                    {
                        ServerLogger.Instance.LogError(exception);
                    }
                    // Rewinding before Stop leaves the stream at its start for the next preview of
                    // the same sound.
                    mSoundPlayer.Stream.Seek(0, System.IO.SeekOrigin.Begin);
                    mSoundPlayer.Stop();
                    mSoundPlayer = null;
                    btnListen.Button_Image_Idle = null;
                }
                else
                {
                    // Stays disabled during playback until RefreshListenBtn runs on the UI thread
                    // after the sound ends.
                    btnListen.Enabled = false;
                    // The placeholder at index 0 carries no sound, but Listen is enabled only for
                    // indices above 0, so a real sound is always picked here.
                    mSoundPlayer = new SoundPlayer(((clsAudioInfo)cmboAudioFile.SelectedItem).AudioFile);
                    // A stream left at its end by an earlier play would produce no sound, so it is
                    // rewound first.
                    mSoundPlayer.Stream.Seek(0, System.IO.SeekOrigin.Begin);
                    mSoundPlayingThread = new Thread(PlaySound);
                    mSoundPlayingThread.Start();
                    btnListen.Button_Image_Idle = Main.CurrentTheme.AlertsCenter_Speakers;
                }
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);
            }
        }

        /// <summary>
        /// Runs on the worker thread. PlaySync blocks until the sound ends, then Invoke hands the
        /// button refresh to the UI thread because controls must be changed on their own thread. An
        /// abort from the stop branch ends up in the catch and is logged.
        /// </summary>
        private void PlaySound()
        {
            try
            {
                mSoundPlayer.PlaySync();
                Invoke(new MethodInvoker(RefreshListenBtn));
                mSoundPlayer = null;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Called through Invoke once playback ends. It clears the speaker image, repaints the
        /// button, and re-enables it only if the alert-window option is still checked.
        /// </summary>
        private void RefreshListenBtn()
        {
            btnListen.Button_Image_Idle = null;
            btnListen.Invalidate();
            btnListen.Enabled = CustomCheckBox3.Checked;
        }


        private void ChkSendEmailOnClick(object sender,
            EventArgs e)
        {
            tbx_SendEmail.Enabled = CustomCheckBox1.Checked;
        }

        /// <summary>
        /// Runs in a fixed order: the connection check, the email check (only when email is
        /// chosen), logging, building or updating AlertInfo, storing preferences, and finally the
        /// background save. An edited alert is the same object the caller passed in, so its fields
        /// change even if the save later fails.
        /// </summary>
        private void btnOK_Click(object sender,
            EventArgs e)
        {
            if (!ApplicationStateService.Instance.IsConnectedToInternet)
            {
                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("Add/Edit Strategy Alert", 0), "",
                        TcTextTranslation.ArabizingFormText("No Internet", 52)), this);
                return;
            }

            // The address is validated only when email is chosen, so an invalid leftover address
            // does not block an alert without email.
            if (CustomCheckBox1.Checked && !ValidatorUtils.IsValidEmail(tbx_SendEmail.Text))
            {
                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("Add/Edit Strategy Alert", 0), "",
                        TcTextTranslation.ArabizingFormText("Please enter a valid email", 53)), this);
                tbx_SendEmail.Focus();
                return;
            }

            LogAlertNotificationMethods();

            // A new alert takes its strategy from the constructor argument; an edited alert keeps
            // its own ID and StrategyId.
            if (AlertInfo == null)
            {
                AlertInfo = new clsStrategyBackTestingAlertInfo
                {
                    ID = "",
                    StrategyId = StrategyId
                };
            }

            AlertInfo.Send_Application = CustomCheckBox3.Checked;
            // With the alert window off, AudioFile is stored as 0, the placeholder's index.
            if (CustomCheckBox3.Checked)
                AlertInfo.AudioFile = cmboAudioFile.SelectedIndex;
            else
                AlertInfo.AudioFile = 0;
            // Cleared first so that unchecking email removes any address the alert had before.
            AlertInfo.Email = null;
            if (CustomCheckBox1.Checked)
                AlertInfo.Email = tbx_SendEmail.Text;
            AlertInfo.Send_MobileNotification = CustomCheckBox2.Checked;

            // The all-market choice is stored as an empty array, which SetAlertInfo reads back as
            // all market.
            if (rdoSelectedSymbols.Checked)
                AlertInfo.SelectedSymbols = m_Symbols.ToArray();
            else
                AlertInfo.SelectedSymbols = new string[0];

            // Stores the choices as the defaults that LoadDefaultProperties applies the next time
            // the dialog opens.
            CollectUserPreferredOptions();

            // The delegate runs on a pool thread with no callback; the result returns only through
            // AfterSave.
            new SaveAlert(SaveAlertOnServer).BeginInvoke(AlertInfo, null, null);
            // Disables OK and Cancel while the save is pending; AfterSave calls HideLoadingImage
            // first in every outcome.
            ShowLoadingImage();
        }

        /// <summary>
        /// The audio index and email are written only when their options are checked, so turning an
        /// option off keeps the earlier preferred sound or address.
        /// </summary>
        private void CollectUserPreferredOptions()
        {
            ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPrefreToAlertByPopup = CustomCheckBox3.Checked;
            if (CustomCheckBox3.Checked)
                ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPreferdAlertAudio = cmboAudioFile.SelectedIndex;
            ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPrefreToAlertByEmail = CustomCheckBox1.Checked;
            if (CustomCheckBox1.Checked)
                ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserEmail = tbx_SendEmail.Text;
            ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserPrefreToAlertByMobileApp = CustomCheckBox2.Checked;
        }

        /// <summary>
        /// The alert-window action is logged only when a sound is chosen as well, not for the
        /// window alone.
        /// </summary>
        private void LogAlertNotificationMethods()
        {
            if (CustomCheckBox3.Checked && cmboAudioFile.SelectedIndex > 0)
                ServerLogger.Instance.LogAction(ServerLogMessageType.StratgeyBackTesting_Alert_PopUp, "", "");
            if (CustomCheckBox1.Checked)
                ServerLogger.Instance.LogAction(ServerLogMessageType.StratgeyBackTesting_Alert_Email, "", "");
            if (CustomCheckBox2.Checked)
                ServerLogger.Instance.LogAction(ServerLogMessageType.StratgeyBackTesting_Alert_Mobile, "", "");
        }

        /// <summary>
        /// Runs on the pool thread started by btnOK_Click, sends AlertInfo to the alerts service,
        /// and then posts the response to the main form's UI thread.
        /// </summary>
        private void SaveAlertOnServer(clsStrategyBackTestingAlertInfo alertInfo)
        {
            var response = clsStrategyBackTestingAlertsOperation.Instance.SaveBackTestingStrategyAlert(AlertInfo);

            AfterRegisteringAlertResponse afterSave = new AfterRegisteringAlertResponse(AfterSave);
            TcAppSharedMethods.MainForm.BeginInvoke(afterSave, new object[] { response });
        }

        /// <summary>
        /// Runs on the UI thread. An expired session closes the dialog as Cancel. A success shows a
        /// message and sets OK, which closes the modal dialog. A failure shows an error and leaves
        /// the dialog open so the user can retry.
        /// </summary>
        private void AfterSave(LoaderResponse<bool> response)
        {
            try
            {
                HideLoadingImage();

                if (response.IsSessionExpired)
                {
                    DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    Close();
                }
                else if (response.IsSuccess)
                {
                    MessageBoxService.ShowMessageBox(
                        new SuccessMessageBoxParams(
                            TcTextTranslation.ArabizingFormText("Add/Edit Strategy Alert", 0), "",
                            TcTextTranslation.ArabizingFormText("Alert was saved successfully", 15)), this);
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                }
                else
                {
                    MessageBoxService.ShowMessageBox(
                        new ErrorMessageBoxParams(
                            TcTextTranslation.ArabizingFormText("Add/Edit Strategy Alert", 0), "",
                            TcTextTranslation.ArabizingFormText("Failed to save alert.", 14)), this);
                }
            }
            catch (Exception exception)
            {
                ServerLogger.Instance.LogError(exception);

                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText("Saving Alert", 0), "",
                        TcTextTranslation.ArabizingFormText("Failed to save alert.", 14)), this);
            }
        }


        /// <summary>
        /// Blocks a second OK or a Cancel while the background save is running.
        /// </summary>
        private void ShowLoadingImage()
        {
            btnOk.Enabled = false;
            btnCancel.Enabled = false;
            mLoadingPanel.ShowLoadingImage();
        }

        /// <summary>
        /// Called by AfterSave in every outcome, so the buttons are usable again if the dialog
        /// stays open.
        /// </summary>
        private void HideLoadingImage()
        {
            mLoadingPanel.HideLoadingImage();
            btnOk.Enabled = true;
            btnCancel.Enabled = true;
        }

        /// <summary>
        /// Setting DialogResult closes the modal dialog without saving anything.
        /// </summary>
        private void btnCancel_Click(object sender,
            EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs before InitDesigner so that ClientSize (410 by 380) is in place when the loading
        /// panel takes the form's Width, and it hooks the Load handler that fills the controls.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();

            AutoScaleDimensions = new SizeF(6f, 13f);
            Load += frm_Add_Edit_StrategyBackTestingAlert_Load;
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(410, 380);
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
