/*
 * Shows a fixed-size dialog where the user fills in a publisher profile (nick name, name,
 * experiences, contact and social fields, an optional picture) and saves it through
 * PublishChartService. The constructor builds the controls in code, translates their text and, for
 * Arabic, mirrors them horizontally. On Load it asks the service for an existing profile when
 * PublishChartService.IsUserHavePublisherProfile is set, and its callback fills the form. Save
 * runs the GetPublisherProfile validation, shows the loading panel and hands the profile to the
 * service, whose callback closes the dialog with OK or reports the error. _hasPublisherProfile is
 * set only by a successful load and decides the flag passed to the save call; both callbacks close
 * with Cancel when the session has expired.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;

using Common;
using Common.ServerLogger;
using FenvoVo.Forms.MessageBox;


using TickerChartLive.Services;
using TickerChartLive.Services.TextTranslation;

using TickerChartLive.Services.Community.PublishChart;
using System.Text.RegularExpressions;
using TickerChartLive.Loaders.Base;
namespace TickerChartLive.Views.Dialogs.Community.PublishChart
{
    public class PublishChartPublisherProfileDialog : FenvoVo.CustomControls.CustomDialogBox
    {
        public PublishChartPublisherProfileDialog()
        {
            // InitializeComponent must run first: it sets ClientSize to 585x530, and InitDesigner
            // sizes the description strip, both headlines and the loading panel from this.Width.
            this.InitializeComponent();
            // Creates every control and wires the link and button handlers; the direction, text
            // and layout steps that follow assume these controls already exist in this.Controls.
            InitDesigner();

            this.BackColor = Color.Transparent;
            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            // Only the RightToLeft property is set here for Arabic; because the controls use
            // absolute coordinates, their x positions are mirrored separately by UpdateLayout.
            this.SetControlsDirection();
            this.SetControlsText();
            // Runs after InitDesigner so the loop in UpdateLayout sees every control already added
            // to this.Controls.
            this.UpdateLayout();
            // Replaces the placeholder image set in InitDesigner with the theme's signature
            // avatar; GetPublisherProfile compares the picture box against this same theme image
            // to decide whether a picture was chosen, so changing one without the other changes
            // what gets uploaded.
            this.pbSignatureAvatar.Image = ObtaRia.Main.CurrentTheme.Chart_Signature_Avatar;
            // Attached last, so the remote fetch in OnLoad starts only when the dialog loads,
            // after every construction step above has finished.
            this.Load += OnLoad;
        }

        /// <summary>
        /// True only after LoadPublisherProfile_CallBack filled the form from a returned profile;
        /// btnSave_Click passes its negation to the service, so a dialog that loaded nothing saves
        /// with that argument true.
        /// </summary>
        private bool _hasPublisherProfile = false;
        #region -- Initialize Designer --

        internal CustomLabel lblDescription;
        internal CustomHeadline hlProfileSection;
        internal PictureBox pbSignatureAvatar;
        internal CustomLinkLabel lnkEditImage;
        internal CustomLabel lblNickName;
        internal CustomTextBox txtNickName;
        internal CustomLabel lblName;
        internal CustomTextBox txtName;
        internal CustomLabel lblExperiences;
        internal CustomTextBox txtExperiences;
        internal CustomHeadline hlConnectSection;
        internal CustomLabel lblWebsite;
        internal CustomTextBox txtWebsite;
        internal CustomLabel lblEmail;
        internal CustomTextBox txtEmail;
        internal CustomLabel lblMobile;
        internal CustomTextBox txtMobile;
        internal CustomLabel lblTwitter;
        internal CustomTextBox txtTwitter;
        internal CustomLabel lblFacebook;
        internal CustomTextBox txtFacebook;
        internal CustomLabel lblYoutube;
        internal CustomTextBox txtYoutube;
        internal CustomLabel lblSnapChat;
        internal CustomTextBox txtSnapChat;
        internal CustomButton btnSave;
        internal CustomButton btnCancel;
        /// <summary>
        /// Covers the form area above the buttons; ShowLoadingImage and HideLoadingImage toggle it
        /// together with the enabled state of both buttons.
        /// </summary>
        internal CustomLoadingPanel pnlLoadingPanel;
        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose; none of the controls built in
        /// InitDesigner are added to it, they go into Controls instead.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Builds the form in code with absolute pixel positions. Rows are chained: each label sits
        /// 15 px below the bottom of the row before, and each text box is placed 3 px above its
        /// label's top so the two line up, so a control used as a reference must be configured
        /// before the ones positioned from it. Labels and headlines take TabStop false, leaving the
        /// tab order to run through the text boxes, the image link and the buttons by TabIndex.
        /// </summary>
        private void InitDesigner()
        {
            this.lblDescription = new CustomLabel();
            this.hlProfileSection = new CustomHeadline();
            this.pbSignatureAvatar = new PictureBox();
            this.lnkEditImage = new CustomLinkLabel();
            this.lnkEditImage.LinkClicked += lnkEditImage_LinkClicked;
            this.lblNickName = new CustomLabel();
            this.txtNickName = new CustomTextBox();
            this.lblName = new CustomLabel();
            this.txtName = new CustomTextBox();
            this.hlConnectSection = new CustomHeadline();
            this.lblExperiences = new CustomLabel();
            this.txtExperiences = new CustomTextBox();
            this.lblWebsite = new CustomLabel();
            this.txtWebsite = new CustomTextBox();
            this.lblEmail = new CustomLabel();
            this.txtEmail = new CustomTextBox();
            this.lblMobile = new CustomLabel();
            this.txtMobile = new CustomTextBox();
            this.lblTwitter = new CustomLabel();
            this.txtTwitter = new CustomTextBox();
            this.lblFacebook = new CustomLabel();
            this.txtFacebook = new CustomTextBox();
            this.lblYoutube = new CustomLabel();
            this.txtYoutube = new CustomTextBox();
            this.lblSnapChat = new CustomLabel();
            this.txtSnapChat = new CustomTextBox();
            this.btnSave = new CustomButton();
            this.btnSave.Click += btnSave_Click;
            this.btnCancel = new CustomButton();
            this.btnCancel.Click += btnCancel_Click;
            this.pnlLoadingPanel = new CustomLoadingPanel();
            // Layout is suspended while the positions and sizes are set and resumed only after all
            // controls are added below.
            SuspendLayout();
            //
            // lblDescription
            //
            this.lblDescription.BackColor = Color.Transparent;
            // The description strip starts at y=50; every later row is placed relative to it, so
            // moving it shifts the whole form down or up.
            this.lblDescription.Location = new Point(20, 50);
            // Width here is the form's width after InitializeComponent, so the strip leaves 20 px
            // on each side.
            this.lblDescription.Size = new Size(this.Width - 40, 40);
            this.lblDescription.NonResizableFont = true;
            this.lblDescription.TabStop = false;
            this.lblDescription.Padding = new System.Windows.Forms.Padding(10);
            this.lblDescription.NonResizableFont = true;
            this.lblDescription.BackColor = ObtaRia.Main.CurrentTheme.Applicatio_Properties_InternetSettings_BackColor;
            this.lblDescription.TextAlign = ContentAlignment.MiddleCenter;

            //
            // hlProfileSection
            //
            this.hlProfileSection.BackColor = Color.Transparent;
            this.hlProfileSection.Location = new Point(20, this.lblDescription.Bottom + 15);
            this.hlProfileSection.Size = new Size(this.Width - 40, 19);
            this.hlProfileSection.NonResizableFont = true;
            this.hlProfileSection.TabStop = false;

            //
            // pbSignatureAvatar
            //
            this.pbSignatureAvatar.BackColor = Color.Transparent;
            this.pbSignatureAvatar.CausesValidation = false;
            this.pbSignatureAvatar.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pbSignatureAvatar.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            // The avatar sits in a right-hand column at x=440, 13 px below the profile headline,
            // beside the nick name, name and experiences rows that start at x=40.
            this.pbSignatureAvatar.Location = new Point(440, this.hlProfileSection.Bottom + 13);
            this.pbSignatureAvatar.BorderStyle = BorderStyle.FixedSingle;
            this.pbSignatureAvatar.Size = new Size(120, 120);
            // Placeholder only; the constructor replaces it with the theme's signature avatar
            // right after InitDesigner returns.
            this.pbSignatureAvatar.Image = ObtaRia.Main.CurrentTheme.Application_Settings_Image_GeneralFormat;
            this.pbSignatureAvatar.TabStop = false;

            //
            // lnkEditImage
            //
            this.lnkEditImage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lnkEditImage.BackColor = Color.Transparent;
            this.lnkEditImage.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            // The link has the avatar's left edge and 120 px width, so its centred text lines up
            // under the picture.
            this.lnkEditImage.Location = new Point(440, this.pbSignatureAvatar.Bottom + 8);
            this.lnkEditImage.Size = new Size(120, 19);
            // TabIndex 9 places the image link after the text boxes (0 to 8) and before Save (10)
            // and Cancel (11).
            this.lnkEditImage.TabIndex = 9;
            this.lnkEditImage.TabStop = true;
            this.lnkEditImage.NonResizableFont = true;

            //
            // lblNickName
            //
            this.lblNickName.BackColor = Color.Transparent;
            this.lblNickName.Location = new Point(40, this.hlProfileSection.Bottom + 15);
            this.lblNickName.Size = new Size(100, 20);
            this.lblNickName.NonResizableFont = true;
            this.lblNickName.TabStop = false;

            //
            // txtNickName
            //
            this.txtNickName.HideSelection = true;
            // Every text box in the profile section uses this left edge, lblNickName.Right + 15,
            // which is 40 + 100 + 15 = 155.
            this.txtNickName.Location = new Point(this.lblNickName.Right + 15, this.lblNickName.Top - 3);
            this.txtNickName.SelectedText = "";
            this.txtNickName.SelectionLength = 0;
            this.txtNickName.SelectionStart = 0;
            this.txtNickName.Size = new Size(265, 24);
            this.txtNickName.TabIndex = 0;
            this.txtNickName.NonResizableFont = true;

            //
            // lblName
            //
            this.lblName.BackColor = Color.Transparent;
            this.lblName.Location = new Point(this.lblNickName.Left, this.lblNickName.Bottom + 15);
            this.lblName.Size = new Size(100, 20);
            this.lblName.NonResizableFont = true;
            this.lblName.TabStop = false;

            //
            // txtName
            //
            this.txtName.HideSelection = true;
            this.txtName.Location = new Point(this.txtNickName.Left, this.lblName.Top - 3);
            this.txtName.SelectedText = "";
            this.txtName.SelectionLength = 0;
            this.txtName.SelectionStart = 0;
            this.txtName.Size = new Size(265, 24);
            this.txtName.TabIndex = 1;
            this.txtName.NonResizableFont = true;

            //
            // lblExperiences
            //
            this.lblExperiences.BackColor = Color.Transparent;
            this.lblExperiences.Location = new Point(this.lblNickName.Left, this.lblName.Bottom + 15);
            this.lblExperiences.Size = new Size(100, 20);
            this.lblExperiences.NonResizableFont = true;
            this.lblExperiences.TabStop = false;

            //
            // txtExperiences
            //
            this.txtExperiences.HideSelection = true;
            this.txtExperiences.Location = new Point(this.txtNickName.Left, this.lblExperiences.Top - 3);
            this.txtExperiences.SelectedText = "";
            this.txtExperiences.SelectionLength = 0;
            this.txtExperiences.SelectionStart = 0;
            this.txtExperiences.Size = new Size(265, 70);
            this.txtExperiences.TabIndex = 2;
            // Only Experiences is multi-line, which is why its box is 70 px tall instead of 24.
            this.txtExperiences.InnerTextBox.Multiline = true;
            this.txtExperiences.NonResizableFont = true;

            //
            // hlConnectSection
            //
            this.hlConnectSection.BackColor = Color.Transparent;
            // The connect section is placed from txtExperiences.Bottom, so resizing the
            // experiences box moves all contact rows, the buttons, the loading panel height and
            // the form height with it.
            this.hlConnectSection.Location = new Point(20, this.txtExperiences.Bottom + 20);
            this.hlConnectSection.Size = new Size(this.Width - 40, 19);
            this.hlConnectSection.NonResizableFont = true;
            this.hlConnectSection.TabStop = false;

            //
            // lblWebsite
            //
            this.lblWebsite.BackColor = Color.Transparent;
            this.lblWebsite.Location = new Point(this.lblNickName.Left, this.hlConnectSection.Bottom + 15);
            this.lblWebsite.Size = new Size(105, 20);
            this.lblWebsite.NonResizableFont = true;
            this.lblWebsite.TabStop = false;

            //
            // txtWebsite
            //
            this.txtWebsite.HideSelection = true;
            // The connect section uses a 105 px label column and a 10 px gap, so its boxes start
            // at 40 + 105 + 10 = 155, the same left edge as the profile boxes.
            this.txtWebsite.Location = new Point(this.lblWebsite.Right + 10, this.lblWebsite.Top - 3);
            this.txtWebsite.SelectedText = "";
            this.txtWebsite.SelectionLength = 0;
            this.txtWebsite.SelectionStart = 0;
            this.txtWebsite.Size = new Size(265, 24);
            this.txtWebsite.TabIndex = 3;
            this.txtWebsite.NonResizableFont = true;

            //
            // lblEmail
            //
            this.lblEmail.BackColor = Color.Transparent;
            this.lblEmail.Location = new Point(this.lblWebsite.Left, this.lblWebsite.Bottom + 15);
            this.lblEmail.Size = new Size(this.lblWebsite.Width, 20);
            this.lblEmail.NonResizableFont = true;
            this.lblEmail.TabStop = false;

            //
            // txtEmail
            //
            this.txtEmail.HideSelection = true;
            this.txtEmail.Location = new Point(this.txtWebsite.Left, this.lblEmail.Top - 3);
            this.txtEmail.SelectedText = "";
            this.txtEmail.SelectionLength = 0;
            this.txtEmail.SelectionStart = 0;
            this.txtEmail.Size = new Size(265, 24);
            // Tab order visits Mobile (4) before Email (5), although Email is placed above Mobile.
            this.txtEmail.TabIndex = 5;
            this.txtEmail.NonResizableFont = true;

            //
            // lblMobile
            //
            this.lblMobile.BackColor = Color.Transparent;
            this.lblMobile.Location = new Point(this.lblWebsite.Left, this.lblEmail.Bottom + 15);
            this.lblMobile.Size = new Size(this.lblWebsite.Width, 20);
            this.lblMobile.NonResizableFont = true;
            this.lblMobile.TabStop = false;

            //
            // txtMobile
            //
            this.txtMobile.HideSelection = true;
            this.txtMobile.Location = new Point(this.txtWebsite.Left, this.lblMobile.Top - 3);
            this.txtMobile.SelectedText = "";
            this.txtMobile.SelectionLength = 0;
            this.txtMobile.SelectionStart = 0;
            this.txtMobile.Size = new Size(265, 24);
            this.txtMobile.TabIndex = 4;
            this.txtMobile.NonResizableFont = true;

            //
            // lblTwitter
            //
            this.lblTwitter.BackColor = Color.Transparent;
            this.lblTwitter.Location = new Point(this.lblWebsite.Left, this.lblMobile.Bottom + 15);
            this.lblTwitter.Size = new Size(this.lblWebsite.Width, 20);
            this.lblTwitter.NonResizableFont = true;
            this.lblTwitter.TabStop = false;

            //
            // txtTwitter
            //
            this.txtTwitter.HideSelection = true;
            this.txtTwitter.Location = new Point(this.txtWebsite.Left, this.lblTwitter.Top - 3);
            this.txtTwitter.SelectedText = "";
            this.txtTwitter.SelectionLength = 0;
            this.txtTwitter.SelectionStart = 0;
            this.txtTwitter.Size = new Size(265, 24);
            this.txtTwitter.TabIndex = 6;
            this.txtTwitter.NonResizableFont = true;

            //
            // lblFacebook
            //
            this.lblFacebook.BackColor = Color.Transparent;
            this.lblFacebook.Location = new Point(this.lblWebsite.Left, this.lblTwitter.Bottom + 15);
            this.lblFacebook.Size = new Size(this.lblWebsite.Width, 20);
            this.lblFacebook.NonResizableFont = true;
            this.lblFacebook.TabStop = false;

            //
            // txtFacebook
            //
            this.txtFacebook.HideSelection = true;
            this.txtFacebook.Location = new Point(this.txtWebsite.Left, this.lblFacebook.Top - 3);
            this.txtFacebook.SelectedText = "";
            this.txtFacebook.SelectionLength = 0;
            this.txtFacebook.SelectionStart = 0;
            this.txtFacebook.Size = new Size(265, 24);
            this.txtFacebook.TabIndex = 6;
            this.txtFacebook.NonResizableFont = true;

            //
            // lblYoutube
            //
            this.lblYoutube.BackColor = Color.Transparent;
            this.lblYoutube.Location = new Point(this.lblWebsite.Left, this.lblFacebook.Bottom + 15);
            this.lblYoutube.Size = new Size(this.lblWebsite.Width, 20);
            this.lblYoutube.NonResizableFont = true;
            this.lblYoutube.TabStop = false;

            //
            // txtYoutube
            //
            this.txtYoutube.HideSelection = true;
            this.txtYoutube.Location = new Point(this.txtWebsite.Left, this.lblYoutube.Top - 3);
            this.txtYoutube.SelectedText = "";
            this.txtYoutube.SelectionLength = 0;
            this.txtYoutube.SelectionStart = 0;
            this.txtYoutube.Size = new Size(265, 24);
            this.txtYoutube.TabIndex = 7;
            this.txtYoutube.NonResizableFont = true;

            //
            // lblSnapChat
            //
            this.lblSnapChat.BackColor = Color.Transparent;
            this.lblSnapChat.Location = new Point(this.lblWebsite.Left, this.lblYoutube.Bottom + 15);
            this.lblSnapChat.Size = new Size(this.lblWebsite.Width, 20);
            this.lblSnapChat.NonResizableFont = true;
            this.lblSnapChat.TabStop = false;

            //
            // txtSnapChat
            //
            this.txtSnapChat.HideSelection = true;
            this.txtSnapChat.Location = new Point(this.txtWebsite.Left, this.lblSnapChat.Top - 3);
            this.txtSnapChat.SelectedText = "";
            this.txtSnapChat.SelectionLength = 0;
            this.txtSnapChat.SelectionStart = 0;
            this.txtSnapChat.Size = new Size(265, 24);
            this.txtSnapChat.TabIndex = 8;
            this.txtSnapChat.NonResizableFont = true;

            //
            // btnSave
            //
            this.btnSave.Location = new Point(200, this.txtSnapChat.Bottom + 30);
            this.btnSave.Size = new Size(74, 22);
            this.btnSave.TabIndex = 10;
            this.btnSave.NonResizableFont = true;

            //
            // btnCancel
            //
            this.btnCancel.Location = new Point(313, this.btnSave.Top);
            this.btnCancel.Size = new Size(74, 22);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.NonResizableFont = true;

            //
            // pnlLoadingPanel
            //
            this.pnlLoadingPanel.Location = new Point(0, 30);
            // With its top at 30 and height txtSnapChat.Bottom - 20, the panel's bottom edge is
            // txtSnapChat.Bottom + 10, above the buttons at txtSnapChat.Bottom + 30; the buttons
            // stay outside it and are disabled separately.
            this.pnlLoadingPanel.Size = new Size(this.Width, this.txtSnapChat.Bottom - 20);
            this.pnlLoadingPanel.TabStop = false;

            //
            // Base
            //
            this.Height = this.btnCancel.Bottom + 12;
            // UpdateLayout later mirrors every entry of this collection, the loading panel
            // included.
            base.Controls.Add(this.lblDescription);
            base.Controls.Add(this.hlProfileSection);
            base.Controls.Add(this.pbSignatureAvatar);
            base.Controls.Add(this.lnkEditImage);
            base.Controls.Add(this.lblNickName);
            base.Controls.Add(this.txtNickName);
            base.Controls.Add(this.lblName);
            base.Controls.Add(this.txtName);
            base.Controls.Add(this.hlConnectSection);
            base.Controls.Add(this.lblWebsite);
            base.Controls.Add(this.txtWebsite);
            base.Controls.Add(this.lblMobile);
            base.Controls.Add(this.txtMobile);
            base.Controls.Add(this.lblEmail);
            base.Controls.Add(this.txtEmail);
            base.Controls.Add(this.lblTwitter);
            base.Controls.Add(this.txtTwitter);
            base.Controls.Add(this.lblFacebook);
            base.Controls.Add(this.txtFacebook);
            base.Controls.Add(this.lblYoutube);
            base.Controls.Add(this.txtYoutube);
            base.Controls.Add(this.lblSnapChat);
            base.Controls.Add(this.txtSnapChat);
            base.Controls.Add(this.lblExperiences);
            base.Controls.Add(this.txtExperiences);
            base.Controls.Add(this.btnSave);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.pnlLoadingPanel);

            ResumeLayout();
            PerformLayout();

        }
        #endregion

        #region -- Set Controls Direction --

        /// <summary>
        /// Non-Arabic sessions keep the left-to-right default and return at once.
        /// </summary>
        private void SetControlsDirection()
        {
            // check if the arabic 
            if (!GlobalFlags.IsArabic)
                return;

            this.RightToLeft = RightToLeft.Yes;
        }
        #endregion

        #region -- Set Text --

        /// <summary>
        /// Each visible string is passed to TcTextTranslation.ArabizingFormText together with a
        /// number; the callbacks reuse the same pairs for their messages, for example 11 for the
        /// save error and 26 for the load error.
        /// </summary>
        private void SetControlsText()
        {
            // set the dialog box text
            this.TitleText = TcTextTranslation.ArabizingFormText("Publisher Profile", 0);

            // Text Section
            this.lblDescription.Text = TcTextTranslation.ArabizingFormText("Before sharing your signals, you must fill out the publisher profile in order to build up your credibility while promoting through the service", 31);
            this.hlProfileSection.HeadlineText = TcTextTranslation.ArabizingFormText("Profile", 32);
            this.lnkEditImage.Text = TcTextTranslation.ArabizingFormText("Upload Picture", 5);
            this.lblNickName.Text = TcTextTranslation.ArabizingFormText("Nick Name", 2);
            this.lblName.Text = TcTextTranslation.ArabizingFormText("Name", 1);
            this.lblExperiences.Text = TcTextTranslation.ArabizingFormText("Experiences", 4);
            // Experiences gets an example DefaultText; no other box is given one.
            this.txtExperiences.DefaultText = TcTextTranslation.ArabizingFormText("(Bond Trader of X Capital, Blahblah Broker of X Bank)", 33);

            this.hlConnectSection.HeadlineText = TcTextTranslation.ArabizingFormText("Connect with me", 21);
            this.lblWebsite.Text = TcTextTranslation.ArabizingFormText("Website", 3);
            this.lblEmail.Text = TcTextTranslation.ArabizingFormText("Email", 15);
            this.lblMobile.Text = TcTextTranslation.ArabizingFormText("Mobile", 22);
            this.lblFacebook.Text = TcTextTranslation.ArabizingFormText("Facebook", 30);
            this.lblTwitter.Text = TcTextTranslation.ArabizingFormText("Twitter", 16);
            this.lblYoutube.Text = TcTextTranslation.ArabizingFormText("YouTube", 23);
            this.lblSnapChat.Text = TcTextTranslation.ArabizingFormText("Snap Chat", 24);
            this.btnSave.Text = TcTextTranslation.ArabizingFormText("Save", 7);
            this.btnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel", 8);

        }
        #endregion

        #region -- Update Layout --

        /// <summary>
        /// Mirrors each control across the form's vertical centre: new X = Width - X - control
        /// width, with Y unchanged. For a form 600 px wide, a control at X=40 that is 100 px wide
        /// moves to 600 - 40 - 100 = 460. Only the constructor calls it, once; running it a second
        /// time would flip every control back.
        /// </summary>
        private void UpdateLayout()
        {

            // check if the arabic
            if (!GlobalFlags.IsArabic)
                return;

            // call update layout for all the controls    
            foreach (Control c in this.Controls)
                c.Location = new Point(this.Width - c.Location.X - c.Size.Width, c.Location.Y);
        }
        #endregion

        #region -- Save publisher profile --

        /// <summary>
        /// Completion handler for SavePublisherProfileOnNewThread. An expired session closes with
        /// Cancel and no message; a failed response hides the loading panel and shows one of two
        /// errors; success records the nick name in PublishChartService.PublisherProfileNickName,
        /// closes with OK and shows a success message. Any exception is logged and reported as a
        /// save error with the buttons re-enabled.
        /// </summary>
        private void SavePublisherProfile_CallBack(LoaderResponse<bool> response)
        {
            try
            {
                // Without a window handle, for example after the dialog was closed, no control or
                // message box is touched.
                if (!this.IsHandleCreated)
                    return;

                // check if success
                if (response.IsSessionExpired)
                {
                    // Session expiry closes the dialog without any message, unlike the other
                    // failure paths.
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    return;
                }
                else if (response.IsSuccess == false)
                {
                    // hide the image
                    HideLoadingImage();

                    String message = TcTextTranslation.ArabizingFormText("Error saving publisher profile, please try again.", 11);
                    // On a failed response, Data true selects the message saying the profile was
                    // saved but the picture upload failed, in place of the generic save error.
                    if (response.Data)
                        message = TcTextTranslation.ArabizingFormText("Publisher profile has been saved, but there is a an error uploading your profile picture, please try again later.", 27);

                    // show an error
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0),
                                                                                "",
                                                                                message),
                                                     this, false);
                }
                else
                {
                    // publisher profile nick name...
                    PublishChartService.PublisherProfileNickName = this.txtNickName.Text;

                    // close form
                    this.DialogResult = DialogResult.OK;
                    this.Close();

                    // show success
                    MessageBoxService.ShowMessageBox(new SuccessMessageBoxParams(TcTextTranslation.ArabizingFormText("Success", 0),
                                                                                 "",
                                                                                 TcTextTranslation.ArabizingFormText("Publisher Profile has been successfully saved", 10)),
                                                     this, false);
                }
            }
            catch (Exception exp)
            {
                // log error
                ServerLogger.Instance.LogError(exp);

                // hide the image
                HideLoadingImage();

                // show an error
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0),
                                                                           "", TcTextTranslation.ArabizingFormText("Error saving publisher profile, please try again.", 11)),
                                                 this, false);
            }
        }

        /// <summary>
        /// Validates the form and builds the PublisherProfile to send, or returns null after
        /// showing a message for the first failing rule. Rules run in this order: nick name
        /// present, nick name at least 4 characters after trimming, nick name matching the
        /// character pattern, name present, experiences present, and email valid only when one is
        /// entered. Website, mobile and the social fields are copied as typed. ProfilePicture is
        /// null while the picture box still holds the theme avatar. An exception is logged and also
        /// yields null.
        /// </summary>
        private TickerChartLive.Services.Community.PublishChart.PublisherProfile GetPublisherProfile()
        {
            // validate args
            try
            {

                // validate nick need
                if (String.IsNullOrEmpty(this.txtNickName.Text))
                {
                    // Each failed rule shows one error and returns null at once, so a single click
                    // reports only the first problem found.
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0),
                                                                               "",
                                                                               TcTextTranslation.ArabizingFormText("Nick Name value is required", 25)), this, false);
                    return null;
                }

                // validate nick name min length
                if (this.txtNickName.Text.Trim().Length < 4)
                {
                    // Length is measured after Trim, so "  ab  " passes the empty check but fails
                    // here with a trimmed length of 2.
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0),
                                                                               "", TcTextTranslation.ArabizingFormText("Nick Name must be more than or equal 4 characters", 29)), this, false);
                    return null;
                }

                // Allows only ASCII letters, digits, underscore, dot and hyphen across the whole
                // untrimmed text, so "abcd " passes the length check yet fails here on the
                // trailing space; an empty string would match, which the earlier checks rule out
                // first.
                Regex arregex = new Regex(@"^[a-zA-Z0-9_.-]*$");
                if (!arregex.IsMatch(this.txtNickName.Text))
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0),
                                                                               "", TcTextTranslation.ArabizingFormText("->Nick Name should contain letters, numbers or a (-) or a (.) or an (_)", 28)), this, false);
                    return null;
                }


                // validate name need
                if (String.IsNullOrEmpty(this.txtName.Text))
                {
                    // Name, like experiences below, is checked only for null or empty, so text
                    // made of spaces alone is accepted.
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0),
                                                                               "",
                                                                               TcTextTranslation.ArabizingFormText("Name value is required", 9)), this, false);
                    return null;
                }

                // validate experiences need
                if (String.IsNullOrEmpty(this.txtExperiences.Text))
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0),
                                                                               "",
                                                                               TcTextTranslation.ArabizingFormText("Experiences value is required", 19)), this, false);
                    return null;
                }

                // validate email address
                if (!String.IsNullOrEmpty(this.txtEmail.Text) && !ValidatorUtils.IsValidEmail(this.txtEmail.Text))
                {
                    // Email is optional: an empty box skips ValidatorUtils.IsValidEmail, and only
                    // a non-empty value that fails it stops the save.
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0),
                                                                               "",
                                                                               TcTextTranslation.ArabizingFormText("Email value is invalid", 20)), this, false);
                    return null;
                }

                // return publisher profile
                return new TickerChartLive.Services.Community.PublishChart.PublisherProfile
                {
                    NickName = this.txtNickName.Text,
                    Name = this.txtName.Text,
                    Experiences = this.txtExperiences.Text,
                    Website = this.txtWebsite.Text,
                    Email = this.txtEmail.Text,
                    Mobile = this.txtMobile.Text,
                    Twitter = this.txtTwitter.Text,
                    Facebook = this.txtFacebook.Text,
                    Youtube = this.txtYoutube.Text,
                    SnapChat = this.txtSnapChat.Text,
                    ProfilePicture = this.pbSignatureAvatar.Image != ObtaRia.Main.CurrentTheme.Chart_Signature_Avatar ? this.pbSignatureAvatar.Image : null
                };

            }
            catch (Exception exp)
            {
                // log error
                ServerLogger.Instance.LogError(exp);
            }

            // return null
            return null;
        }

        /// <summary>
        /// Disables both buttons while the panel is shown, so neither Save nor Cancel can start
        /// while a service call is running; HideLoadingImage reverses both changes.
        /// </summary>
        private void ShowLoadingImage()
        {
            // show loading image
            this.pnlLoadingPanel.ShowLoadingImage();
            this.btnSave.Enabled = false;
            this.btnCancel.Enabled = false;
        }

        private void HideLoadingImage()
        {
            // hide loading image
            this.pnlLoadingPanel.HideLoadingImage();
            this.btnSave.Enabled = true;
            this.btnCancel.Enabled = true;
            // Focus goes to txtNickName when it is read-only, which happens once a stored profile
            // was loaded, and to txtName otherwise.
            if (this.txtNickName.Readonly)
                this.txtNickName.Focus();
            else
                this.txtName.Focus();
        }
        #endregion

        #region -- On Load --

        /// <summary>
        /// Fetches the existing profile only when PublishChartService.IsUserHavePublisherProfile is
        /// true; otherwise the form opens empty and _hasPublisherProfile stays false. The loading
        /// panel stays up until LoadPublisherProfile_CallBack hides it or closes the dialog.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            // check if we need to load it from remote
            try
            {
                if (PublishChartService.IsUserHavePublisherProfile)
                {
                    ShowLoadingImage();
                    // The panel is shown before the request starts, so both buttons are already
                    // disabled when the callback arrives.
                    PublishChartService.Instance.GetPublisherProfilerOnNewThread(LoadPublisherProfile_CallBack);
                }
            }
            catch (Exception exp)
            {
                // log exp
                ServerLogger.Instance.LogError(exp);

                // stop showing waiting icon
                this.HideLoadingImage();

                // close window
                this.DialogResult = DialogResult.Cancel;
                // A failure to start the fetch is logged and ends the dialog with Cancel, the same
                // result the caller gets from the Cancel button.
                this.Close();
            }
        }

        /// <summary>
        /// Completion handler for GetPublisherProfilerOnNewThread. An expired session closes with
        /// Cancel; a failed response shows a load error and closes with Cancel. Success with null
        /// Data hides the loading panel and leaves the empty form open. Otherwise the fields are
        /// filled, the nick name is locked and _hasPublisherProfile is set, so btnSave_Click later
        /// passes false as the service's second argument. Exceptions are logged and, while the
        /// handle exists, reported before closing with Cancel.
        /// </summary>
        private void LoadPublisherProfile_CallBack(LoaderResponse<PublisherProfile> publisherProfileResponse)
        {
            try
            {

                // check if the form is closed...
                if (!this.IsHandleCreated)
                    return;

                // check on success flag
                if (publisherProfileResponse.IsSessionExpired)
                {
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    return;
                }
                else if (!publisherProfileResponse.IsSuccess)
                {
                    // show and error
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0),
                                                                               "", TcTextTranslation.ArabizingFormText("Error loading publisher profile, please try again.", 26)),
                                                     this, false);

                    // close form
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    return;
                }
                else if (publisherProfileResponse.Data == null)
                {
                    HideLoadingImage();
                    return;
                }

                // flag that he has a publisher form
                this._hasPublisherProfile = true;

                // populate data
                this.txtNickName.Readonly = true;
                // txtNickName was made read-only just above, so a stored nick name cannot be
                // changed here, though it still goes through GetPublisherProfile validation on
                // every save.
                this.txtNickName.Text = publisherProfileResponse.Data.NickName;
                this.txtName.Text = publisherProfileResponse.Data.Name;
                this.txtExperiences.Text = publisherProfileResponse.Data.Experiences;
                this.txtWebsite.Text = publisherProfileResponse.Data.Website;
                this.txtEmail.Text = publisherProfileResponse.Data.Email;
                this.txtMobile.Text = publisherProfileResponse.Data.Mobile;
                this.txtTwitter.Text = publisherProfileResponse.Data.Twitter;
                this.txtFacebook.Text = publisherProfileResponse.Data.Facebook;
                this.txtYoutube.Text = publisherProfileResponse.Data.Youtube;
                this.txtSnapChat.Text = publisherProfileResponse.Data.SnapChat;

                // check if profile picture is downloaded or not...
                if (!String.IsNullOrEmpty(publisherProfileResponse.Data.ProfilePictureUrl))
                    this.pbSignatureAvatar.Load(publisherProfileResponse.Data.ProfilePictureUrl);

                // hide the loading panel...
                HideLoadingImage();
            }
            catch (Exception exp)
            {
                // log exp
                ServerLogger.Instance.LogError(exp);

                // check if the form is still alive...
                if (this.IsHandleCreated)
                {
                    // show dialog
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0),
                                                                              "",
                                                                              TcTextTranslation.ArabizingFormText("Error loading publisher profile, please try again.", 26)),
                                                                      this, false);

                    // close form
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                }
            }
        }
        #endregion

        #region -- Browser Images --
        /// <summary>
        /// Lets the user pick an image file and shows a copy scaled so its longer side is at most
        /// 120 px. A 480x240 file gives w = 480, r = 120 / 480 = 0.25 and a 120x60 bitmap; a 100x80
        /// file keeps r = 1 and its own size. The int casts truncate fractional pixels. Any error,
        /// such as a file that is not an image, is logged and the picture box keeps its previous
        /// image.
        /// </summary>
        private void lnkEditImage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // open dialog box
                string filePath;
                if (FileUtils.TryOpenFileUsingOpenFileDialog(this,
                                                            TcTextTranslation.ArabizingFormText("Image Files|*.bmp;*.jpg;*.jpeg;*.gif;*.png;*.tif", 34),
                                                             out filePath))
                {


                    System.Drawing.Image img = System.Drawing.Image.FromFile(filePath);

                    float w = Math.Max(img.Width, img.Height);
                    float r = 1f;
                    if (w > 120)
                    {
                        r = 120 / w;

                    }


                    // The Bitmap(Image, int, int) constructor draws a resized copy, so the picture
                    // box holds that new bitmap rather than img itself.
                    this.pbSignatureAvatar.Image = new Bitmap(img, (int)(r * img.Width), (int)(r * img.Height));
                }
            }
            catch (Exception exp)
            {
                // log exp
                ServerLogger.Instance.LogError(exp);
            }
        }
        #endregion

        #region -- Save/Cancel chart --

        /// <summary>
        /// A null profile means a rule failed with its message already shown, or an error was
        /// logged, and nothing is sent. Otherwise the loading panel is shown and the save starts
        /// with !_hasPublisherProfile as its second argument, which is true unless a stored profile
        /// was loaded. The result arrives in SavePublisherProfile_CallBack, which closes the dialog
        /// or hides the panel again.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // get chart from controls...
                PublisherProfile newProfile = this.GetPublisherProfile();
                if (newProfile == null)
                    return;

                this.ShowLoadingImage();
                this.btnSave.Enabled = false;

                // save now...
                PublishChartService.Instance.SavePublisherProfileOnNewThread(newProfile, !this._hasPublisherProfile, SavePublisherProfile_CallBack);
            }
            catch (Exception exp)
            {
                // log error
                ServerLogger.Instance.LogError(exp);

                // hide and enable...
                this.btnSave.Enabled = true;

                // show error...
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0),
                                                            "",
                                                            TcTextTranslation.ArabizingFormText("Error saving publisher profile, please try again.", 11)),
                                                         this, false);
            }
        }


        /// <summary>
        /// Closes with Cancel without saving; the button is disabled while the loading panel is
        /// shown.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }


        #endregion


        #region -- Dispose --

        /// <summary>
        /// Disposes the container created in InitializeComponent, then lets the base dialog dispose
        /// the form and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region -- Initialize Component --

        /// <summary>
        /// Sets the form's base properties before InitDesigner runs: the 585x530 client size gives
        /// the width InitDesigner lays out against, while the height is later replaced from the
        /// button position. Maximize and minimize are turned off here too, alongside ShowMaxButton
        /// and ShowMinButton in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "";
            this.ClientSize = new Size(585, 530);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
