/*
 * Shows the signed-in user's cloud workspace profile in a fixed-size dialog, lets them edit it,
 * and sends it back through WorkSpaceOnCloudService. Construction builds the controls in code,
 * applies Arabic right-to-left mirroring and fills the mobile field from the stored login
 * settings. The Load event then shows the loading panel and asks the service for the profile, and
 * its callback fills the fields. Save checks the name, email and mobile, stores a non-blank mobile
 * in the login settings, packs the fields and the current picture into a profile object and posts
 * it with a fresh cancellation token. Both callbacks close the dialog with Cancel when the session
 * has expired.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Loaders.CloudWorkSpace;
using TickerChartLive.Services.ApplicationProperties;
using TickerChartLive.Services.CloudWorkSpaces;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.CountryCodeAndMobileNumber;

namespace TickerChartLive.Views.Dialogs.CloudWorkSpaces
{
    public class CloudWorkSpacesProfileDialog : CustomDialogBox
    {
        #region ControlsFields
        internal CustomLabel lblName;
        internal CustomTextBox txtName;
        internal CustomLabel lblNickName;
        internal CustomTextBox txtNickName;
        internal CustomLabel lblBiography;
        internal CustomTextBox txtBiography;
        internal CustomLabel lblConnect;
        internal CustomHorizentalSeparator Seperator1;
        internal CustomLabel lblEmail;
        internal CustomTextBox txtEmail;
        internal CustomLabel lblMobile;
        internal CountryCodeAndMobileNumberControl MobileNumberControl;
        internal CustomLabel lblWebsite;
        internal CustomTextBox txtWebsite;
        internal CustomLabel lblTwitter;
        internal CustomTextBox txtTwitter;
        internal CustomLabel lblFacebook;
        internal CustomTextBox txtFacebook;
        internal CustomLabel lblYoutube;
        internal CustomTextBox txtYoutube;
        internal CustomLabel lblSnapchat;
        internal CustomTextBox txtSnapchat;
        internal CustomLinkLabel linkEditImage;
        internal CustomLabel imageSizeDescription;
        internal PictureBox pictureProfileImage;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnSave;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnCancel;
        internal CustomLoadingPanel loadingPanel;
        #endregion

        #region Private Fields

        /// <summary>
        /// Created only by Save, for the profile upload, and replaced on every Save. It stays null
        /// until the first Save, so Cancel checks it before cancelling.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;
        /// <summary>
        /// Container created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private IContainer components;

        #endregion
        #region Construction

        public CloudWorkSpacesProfileDialog()
        {
            // Must run before InitDesigner, because the separator's width is taken from the form
            // Width that this sets.
            InitializeComponent();
            InitializeComponent();
            // The controls have to exist before the captions, the mirroring and the mobile
            // defaults below touch them.
            InitDesigner();
            BackColor = Color.Transparent;
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            SetControlsDirection();
            SetControlsText();
            // Mirrors only the controls already in Controls, so it has to follow InitDesigner.
            UpdateLayout();
            pictureProfileImage.Image = ObtaRia.Main.CurrentTheme.Chart_Signature_Avatar;
            // Defaults from the stored login settings. They stay on screen if the server returns
            // no profile, and are replaced when the returned profile has a mobile.
            MobileNumberControl.SetMobile(ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserNumber);
            MobileNumberControl.SetSelectedCountry(ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.FullCountryCode);

            // The profile request starts when the form loads, not during construction.
            Load += frm_CloudWorkSpaces_Profile_Load;
        }

        /// <summary>
        /// Creates, positions and adds every control, and hooks up the Save, Cancel and
        /// change-avatar handlers. Rows below the separator are chained: each label starts 10
        /// pixels under the previous label's Bottom, and its text box sits 2 pixels higher. Moving
        /// one row therefore shifts every row after it. For example, the separator at Y 255 with
        /// height 2 puts lblEmail at 267 and txtEmail at 265.
        /// </summary>
        private void InitDesigner( )
        {

lblNickName = new CustomLabel();
txtNickName = new CustomTextBox();
lblName = new CustomLabel();
txtName = new CustomTextBox();
lblBiography = new CustomLabel();
txtBiography = new CustomTextBox();
lblConnect = new CustomLabel();
Seperator1 = new CustomHorizentalSeparator();
lblEmail = new CustomLabel();
txtEmail = new CustomTextBox();
lblMobile = new CustomLabel();
MobileNumberControl = new CountryCodeAndMobileNumberControl(false);
lblWebsite = new CustomLabel();
txtWebsite = new CustomTextBox();
lblTwitter = new CustomLabel();
txtTwitter = new CustomTextBox();
lblFacebook = new CustomLabel();
txtFacebook = new CustomTextBox();
lblYoutube = new CustomLabel();
txtYoutube = new CustomTextBox();
lblSnapchat = new CustomLabel();
txtSnapchat = new CustomTextBox();
imageSizeDescription = new CustomLabel();
linkEditImage = new CustomLinkLabel();
linkEditImage.LinkClicked+= linkEditImage_LinkClicked;
pictureProfileImage = new PictureBox();
btnSave = new FenvoVo.CustomControls.CustomButton.CustomButton();
btnSave.Click+=btnSave_Click;
btnCancel = new FenvoVo.CustomControls.CustomButton.CustomButton();
btnCancel.Click+=btnCancel_Click;
loadingPanel = new CustomLoadingPanel();
SuspendLayout();
//
// loadingPanel
//
loadingPanel.Location = new Point(0, 30);
// Its height is recomputed near the end, once the position of the last row is known.
loadingPanel.Size = new Size(565, 360);
loadingPanel.TabStop = false;
//
// lblName
//
lblName.AutoSize = true;
lblName.BackColor = Color.Transparent;
lblName.Location = new Point(20, 50);
lblName.Size = new Size(60, 20);
lblName.NonResizableFont = true;
//
// txtName
//
txtName.HideSelection = true;
txtName.Location = new Point(135, 48);
txtName.Size = new Size(265, 24);
txtName.NonResizableFont = true;
txtName.TabIndex = 0;
//
// lblNickName
//
lblNickName.AutoSize = true;
lblNickName.BackColor = Color.Transparent;
lblNickName.Location = new Point(20, 92);
lblNickName.Size = new Size(60, 20);
lblNickName.NonResizableFont = true;
//
// txtNickName
//
txtNickName.HideSelection = true;
txtNickName.Location = new Point(135, 90);
txtNickName.Size = new Size(265, 24);
txtNickName.NonResizableFont = true;
txtNickName.TabIndex = 1;
//
// lblBiography
//
lblBiography.AutoSize = true;
lblBiography.BackColor = Color.Transparent;
lblBiography.Location = new Point(20, 132);
lblBiography.Size = new Size(60, 20);
lblBiography.NonResizableFont = true;
//
// txtBiography
//
txtBiography.HideSelection = true;
txtBiography.Location = new Point(135, 130);
txtBiography.Size = new Size(265, 70);
// The biography box is 70 pixels tall instead of 24, with a multi-line inner box.
txtBiography.InnerTextBox.Multiline = true;
txtBiography.NonResizableFont = true;
txtBiography.TabIndex = 2;
//
// lblConnect
//
lblConnect.AutoSize = true;
lblConnect.BackColor = Color.Transparent;
lblConnect.Location = new Point(20, 231);
lblConnect.Size = new Size(60, 20);
lblConnect.NonResizableFont = true;
lblConnect.TabStop = false;
//
// Seperator1
//
Seperator1.Location = new Point(20, 255);
// Spans the form width minus 20 pixels on each side, so it depends on the Width already set by
// InitializeComponent.
Seperator1.Size = new Size(Width - 40, 2);
Seperator1.TabStop = false;
//
// lblEmail
//
lblEmail.AutoSize = true;
lblEmail.BackColor = Color.Transparent;
lblEmail.Location = new Point(20, Seperator1.Bottom + 10);
lblEmail.Size = new Size(60, 20);
lblEmail.NonResizableFont = true;
lblEmail.TabStop = false;
//
// txtEmail
//
txtEmail.HideSelection = true;
txtEmail.Location = new Point(135, lblEmail.Top - 2);
txtEmail.Size = new Size(265, 24);
txtEmail.NonResizableFont = true;
txtEmail.TabIndex = 4;


lblMobile.AutoSize = true;
lblMobile.BackColor = Color.Transparent;
lblMobile.Location = new Point(20, lblEmail.Bottom + 10);
lblMobile.Size = new Size(60, 20);
lblMobile.NonResizableFont = true;
lblMobile.TabStop = false;

MobileNumberControl.Location = new Point(134, lblMobile.Top - 2);
MobileNumberControl.Size = new Size(266, 24);
MobileNumberControl.TabIndex = 5;

          

lblWebsite.AutoSize = true;
lblWebsite.BackColor = Color.Transparent;
lblWebsite.Location = new Point(20, lblMobile.Bottom + 10);
lblWebsite.Size = new Size(60, 20);
lblWebsite.NonResizableFont = true;
lblWebsite.TabStop = false;

txtWebsite.HideSelection = true;
txtWebsite.Location = new Point(135, lblWebsite.Top - 2);
txtWebsite.Size = new Size(265, 24);
txtWebsite.NonResizableFont = true;
txtWebsite.TabIndex = 6;
 
lblTwitter.AutoSize = true;
lblTwitter.BackColor = Color.Transparent;
lblTwitter.Location = new Point(20, lblWebsite.Bottom + 10);
lblTwitter.Size = new Size(60, 20);
lblTwitter.NonResizableFont = true;
lblTwitter.TabStop = false;

txtTwitter.HideSelection = true;
txtTwitter.Location = new Point(135, lblTwitter.Top - 2);
txtTwitter.Size = new Size(265, 24);
txtTwitter.NonResizableFont = true;
txtTwitter.TabIndex = 7;

lblFacebook.AutoSize = true;
lblFacebook.BackColor = Color.Transparent;
lblFacebook.Location = new Point(20, lblTwitter.Bottom + 10);
lblFacebook.Size = new Size(60, 20);
lblFacebook.NonResizableFont = true;
lblFacebook.TabStop = false;

txtFacebook.HideSelection = true;
txtFacebook.Location = new Point(135, lblFacebook.Top - 2);
txtFacebook.Size = new Size(265, 24);
txtFacebook.NonResizableFont = true;
txtFacebook.TabIndex = 8;
// 
// lblYoutube
// 
lblYoutube.AutoSize = true;
lblYoutube.BackColor = Color.Transparent;
lblYoutube.Location = new Point(20, lblFacebook.Bottom + 10);
lblYoutube.Size = new Size(60, 20);
lblYoutube.NonResizableFont = true;
lblYoutube.TabStop = false;

txtYoutube.HideSelection = true;
txtYoutube.Location = new Point(135, lblYoutube.Top - 2);
txtYoutube.Size = new Size(265, 24);
txtYoutube.NonResizableFont = true;
txtYoutube.TabIndex = 9;
// 
// lblSnapchat
// 
lblSnapchat.AutoSize = true;
lblSnapchat.BackColor = Color.Transparent;
lblSnapchat.Location = new Point(20, lblYoutube.Bottom + 10);
lblSnapchat.Size = new Size(60, 20);
lblSnapchat.NonResizableFont = true;
lblSnapchat.TabStop = false;

txtSnapchat.HideSelection = true;
txtSnapchat.Location = new Point(135, lblSnapchat.Top - 2);
txtSnapchat.Size = new Size(265, 24);
txtSnapchat.NonResizableFont = true;
txtSnapchat.TabIndex = 10;
 
imageSizeDescription.AutoSize = true;
imageSizeDescription.BackColor = Color.Transparent;
imageSizeDescription.Location = new Point(135, lblSnapchat.Bottom + 15);
imageSizeDescription.Size = new Size(60, 20);
imageSizeDescription.NonResizableFont = true;
// Hidden, but still the anchor for the buttons' Y position and for the loading panel's bottom
// edge.
imageSizeDescription.Visible = false;
imageSizeDescription.TabStop = false;
// 
// pictureProfileImage
// 
pictureProfileImage.BackColor = Color.Transparent;
pictureProfileImage.CausesValidation = false;
pictureProfileImage.SizeMode = PictureBoxSizeMode.CenterImage;
pictureProfileImage.ForeColor = SystemColors.ActiveCaptionText;
pictureProfileImage.Location = new Point(420, 50);
pictureProfileImage.BorderStyle = BorderStyle.FixedSingle;
pictureProfileImage.Size = new Size(120, 120);
pictureProfileImage.TabStop = false;
pictureProfileImage.Image = ObtaRia.Main.CurrentTheme.Chart_Signature_Avatar;

linkEditImage.TextAlign = ContentAlignment.MiddleCenter;
linkEditImage.BackColor = Color.Transparent;
linkEditImage.LinkBehavior = LinkBehavior.NeverUnderline;
linkEditImage.Location = new Point(420, 180);
linkEditImage.Size = new Size(120, 19);
linkEditImage.TabStop = true;
linkEditImage.NonResizableFont = true;
// Tab index 3 puts the avatar link between the biography (2) and the email (4) in tab order, even
// though it sits in the right-hand column.
linkEditImage.TabIndex = 3;
// 
// btnSave
// 
btnSave.Location = new Point(219, imageSizeDescription.Bottom + 10);
btnSave.Size = new Size(74, 22);
btnSave.NonResizableFont = true;
btnSave.TabIndex = 11;

btnCancel.Location = new Point(303, btnSave.Top);
btnCancel.Size = new Size(74, 22);
btnCancel.NonResizableFont = true;
btnCancel.TabIndex = 12;

// Covers the area from Y 30 down to the description's bottom, which leaves the buttons below it
// uncovered.
loadingPanel.Height = imageSizeDescription.Bottom - loadingPanel.Top;
// The form height follows the last row, ending 12 pixels below the Cancel button. This replaces
// the height that came from the ClientSize set in InitializeComponent.
Height = btnCancel.Bottom + 12;
Controls.Add(lblNickName);
Controls.Add(txtNickName);
Controls.Add(lblName);
Controls.Add(txtName);
Controls.Add(lblBiography);
Controls.Add(txtBiography);
Controls.Add(lblConnect);
Controls.Add(Seperator1);
Controls.Add(lblEmail);
Controls.Add(txtEmail);
Controls.Add(lblMobile);
Controls.Add(MobileNumberControl);
Controls.Add(lblWebsite);
Controls.Add(txtWebsite);
Controls.Add(lblTwitter);
Controls.Add(txtTwitter);
Controls.Add(lblFacebook);
Controls.Add(txtFacebook);
Controls.Add(lblYoutube);
Controls.Add(txtYoutube);
Controls.Add(lblSnapchat);
Controls.Add(txtSnapchat);
Controls.Add(pictureProfileImage);
Controls.Add(linkEditImage);
Controls.Add(imageSizeDescription);
Controls.Add(btnSave);
Controls.Add(btnCancel);
Controls.Add(loadingPanel);
ResumeLayout();

PerformLayout();
        }
        #endregion
        #region SetStyle & LayOut & Controls Initialization

        /// <summary>
        /// Only the Arabic setting switches the form to right-to-left. Otherwise the default
        /// direction is kept.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;
            RightToLeft = RightToLeft.Yes;
        }

        /// <summary>
        /// Resolves each caption through ArabizingFormText, passing an English text and an index.
        /// </summary>
        private void SetControlsText()
        {
            TitleText = TcTextTranslation.ArabizingFormText(@"My Profile", 0);
            lblNickName.Text = TcTextTranslation.ArabizingFormText(@"Name", 2);
            lblName.Text = TcTextTranslation.ArabizingFormText(@"Biography", 1);
            lblBiography.Text = TcTextTranslation.ArabizingFormText(@"Avatar", 4);
            lblConnect.Text = TcTextTranslation.ArabizingFormText(@"Connect", 21);
            lblEmail.Text = TcTextTranslation.ArabizingFormText(@"Email", 15);
            lblMobile.Text = TcTextTranslation.ArabizingFormText(@"Mobile", 6);
            lblWebsite.Text = TcTextTranslation.ArabizingFormText(@"Website", 3);
            lblTwitter.Text = TcTextTranslation.ArabizingFormText(@"Twitter", 16);
            lblFacebook.Text = TcTextTranslation.ArabizingFormText(@"Facebook", 13);
            lblYoutube.Text = TcTextTranslation.ArabizingFormText(@"Youtube", 14);
            lblSnapchat.Text = TcTextTranslation.ArabizingFormText(@"SnapChat", 17);
            imageSizeDescription.Text = TcTextTranslation.ArabizingFormText(@"Image Size 120 X 120", 12);
            linkEditImage.Text = TcTextTranslation.ArabizingFormText(@"Change Avatar", 5);
            btnSave.Text = TcTextTranslation.ArabizingFormText(@"Save", 7);
            btnCancel.Text = TcTextTranslation.ArabizingFormText(@"Cancel", 8);
        }

        /// <summary>
        /// For Arabic, mirrors every top-level control horizontally by measuring its right edge
        /// from the form's right edge. With a width of 565, txtName at X 135 and 265 wide moves to
        /// 565 - 135 - 265 = 165. Y positions are kept.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;
            foreach (Control control in Controls)
                control.Location = new Point(Width - control.Location.X - control.Width, control.Location.Y);
        }

        /// <summary>
        /// Disables Save while a request is in flight, so a second submit cannot start. Cancel
        /// stays enabled.
        /// </summary>
        private void ShowLoadingImage()
        {
            loadingPanel.ShowLoadingImage();
            btnSave.Enabled = false;
        }

        /// <summary>
        /// Undoes ShowLoadingImage. It is called on every path that leaves the dialog open.
        /// </summary>
        private void HideLoadingImage()
        {
            loadingPanel.HideLoadingImage();

            btnSave.Enabled = true;
        }
        #endregion
        #region EventHandler 

        /// <summary>
        /// Blocks input and requests the profile. GetMyPortfolioInfo_CallBack handles the reply.
        /// </summary>
        private void frm_CloudWorkSpaces_Profile_Load(object sender, EventArgs e)
        {
            ShowLoadingImage();
            WorkSpaceOnCloudService.Instance.GetMyProfileInfo(GetMyPortfolioInfo_CallBack);
        }

        /// <summary>
        /// Fills the form from the fetched profile. Session expiry, failure and exceptions all
        /// close the dialog with Cancel, so the user never edits a form that failed to load.
        /// </summary>
        private void GetMyPortfolioInfo_CallBack(CloudWorkSpacesResponse<CloudWorkSpaceAuthorProfileInfo> response)
        {
            try
            {

                // With no window handle, for example when the dialog was closed before the reply
                // came, the reply is dropped and no control is touched.
                if (!IsHandleCreated)
                    return;
                if (response.IsSessionExpired)
                {
                    DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }
                // Unlike a failed save, a failed fetch shows the service's error message and then
                // closes the dialog.
                if (!response.IsSuccess)
                {
                    WorkSpaceOnCloudService.Instance.ShowErrorMessage(this, response.CloudWorkSpacesErrorCode);
                    DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }
                CloudWorkSpaceAuthorProfileInfo myProfile = response.Data;
                // With no profile data the loading panel is just removed, leaving the defaults set
                // in the constructor for the user to fill in.
                if (myProfile == null)
                {
                    HideLoadingImage();
                    return;
                }
                if (!string.IsNullOrEmpty(myProfile.AvatarUrl))
                    pictureProfileImage.Load(myProfile.AvatarUrl);
                txtName.Text = myProfile.Name;
                txtNickName.Text = myProfile.NickName;
                txtBiography.Text = myProfile.Biography;
                txtEmail.Text = myProfile.Email;

                if (!string.IsNullOrEmpty(myProfile.Mobile))
                {
                    // The stored mobile has the form "code-number". For example, "20-12345" sets
                    // the number to "12345" and the country to "20". A value without a dash makes
                    // index 1 throw, which goes to the catch.
                    MobileNumberControl.SetMobile(myProfile.Mobile.Split('-')[1]);
                    var countryCode = myProfile.Mobile.Split('-')[0];
                  MobileNumberControl.SetSelectedCountry(countryCode);
                }
               
                txtWebsite.Text = myProfile.Website;
                txtTwitter.Text = myProfile.Twitter;
                txtFacebook.Text = myProfile.Facebook;
                txtYoutube.Text = myProfile.Youtube;
                txtSnapchat.Text = myProfile.Snapchat;

                HideLoadingImage();
            }
            catch (Exception ex)
            {
                // Any error while filling the form is logged, reported with the response's error
                // code, and closes the dialog.
                ServerLogger.Instance.LogError(ex);
                WorkSpaceOnCloudService.Instance.ShowErrorMessage(this, response.CloudWorkSpacesErrorCode);
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Cancels a pending profile upload, if one was started, and closes the dialog with Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            // The source is null until the first Save, for example while the initial fetch is
            // still running.
            if ((cancellationTokenSource != null))
            {
                cancellationTokenSource.Cancel();  
            }
           
            Close();
        }

       

        /// <summary>
        /// Lets the user pick a local image and shows it scaled down to fit the 120 by 120 picture
        /// box. That displayed image is what Save uploads.
        /// </summary>
        private void linkEditImage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string filePath = null;

            try
            {
               

                // When the dialog is dismissed without a file, nothing changes.
                if (FileUtils.TryOpenFileUsingOpenFileDialog(this, @"Personal Image", out filePath))
                {

                    Image uploadedImage = Image.FromFile(filePath);

                    // The longer side decides the scale. A 480 by 240 image gives a factor of 120
                    // / 480 = 0.25 and a 120 by 60 bitmap. Images of 120 or less on both sides
                    // keep a factor of 1.
                    float actualSize = Math.Max(uploadedImage.Width, uploadedImage.Height);
               
                    float resizeFactor = 1;

                    if (actualSize > 120)
                
                        { resizeFactor = 120 / actualSize; }


                    // The new sizes are truncated by the int casts. For example, 500 by 333 gives
                    // 0.24 and 120 by 79.92, which becomes 120 by 79.
                    pictureProfileImage.Image = new Bitmap(uploadedImage, (int)(resizeFactor * uploadedImage.Width),

        (int)(resizeFactor * uploadedImage.Height));
                }
            }
            catch (Exception ex)
            {
                
                // An unreadable file is only logged, and the current picture stays.
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Checks the input in order and stops at the first problem, focusing the field concerned:
        /// the name is required, the email is optional but must be valid if given, and the mobile
        /// must pass the control's own check. Only then is the profile built and sent.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtName.Text))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(@"Add/Edit Profile", 0),
     "", TcTextTranslation.ArabizingFormText(@"Name requried .", 9)), this);
                txtName.Focus();
                return;
            }

            // An empty email is allowed. Only a non-empty one is checked.
            if (!string.IsNullOrEmpty(txtEmail.Text) && !ValidatorUtils.IsValidEmail(txtEmail.Text))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(@"Edit Profile", 0), "",
     TcTextTranslation.ArabizingFormText(@"Please Enter Valid Email.", 20)), this);
                txtEmail.Focus();
                return;
            }
            // What counts as a valid number is decided by the control itself.
            if (!MobileNumberControl.IsValidMobileNumber())
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText(@"Add/Edit Profile", 0), "",
                                     TcTextTranslation.ArabizingFormText(@"Please make sure to write correct Mobile Number.", 54)), this);
                MobileNumberControl.FoucsMobile = true;
                return;
            }
            // The mobile is written to the login settings before the server call, so it is kept
            // even if the save later fails. A blank number leaves the stored values unchanged.
            if (!string.IsNullOrEmpty(MobileNumberControl.MobileNumber.Trim()))
            {
                ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserNumber =
     MobileNumberControl.MobileNumber;

                ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.FullCountryCode =
                MobileNumberControl.CountryCode;
            }
            CloudWorkSpaceAuthorProfileInfo workSpaceAuthorProfileInfo = new CloudWorkSpaceAuthorProfileInfo();
            workSpaceAuthorProfileInfo.Name = txtName.Text;
            workSpaceAuthorProfileInfo.NickName = txtNickName.Text;
            workSpaceAuthorProfileInfo.Biography = txtBiography.Text;
            workSpaceAuthorProfileInfo.Email = txtEmail.Text;
            // Builds the "code-number" form that the load callback splits. With an empty number,
            // the value is the country code followed by a dash.
            workSpaceAuthorProfileInfo.Mobile = MobileNumberControl.CountryCode + "-" + MobileNumberControl.MobileNumber;
            workSpaceAuthorProfileInfo.Website = txtWebsite.Text;
            workSpaceAuthorProfileInfo.Twitter = txtTwitter.Text;
            workSpaceAuthorProfileInfo.Facebook = txtFacebook.Text;
            workSpaceAuthorProfileInfo.Youtube = txtYoutube.Text;
            workSpaceAuthorProfileInfo.Snapchat = txtSnapchat.Text;
            // Sends whatever picture is displayed: the loaded or picked avatar, or the theme's
            // default image if neither happened.
            workSpaceAuthorProfileInfo.AvatarImage = pictureProfileImage.Image;
            ShowLoadingImage();
            // A fresh source for each upload, so Cancel can abort this request.
            cancellationTokenSource = new CancellationTokenSource();
            WorkSpaceOnCloudService.Instance.AddEditProfile(workSpaceAuthorProfileInfo, cancellationTokenSource, AddEditProfile_CallBack);
        }
        /// <summary>
        /// Handles the save reply. Errors keep the dialog open for another try, and success closes
        /// it with OK.
        /// </summary>
        private void AddEditProfile_CallBack(CloudWorkSpacesResponse<CloudWorkSpaceAuthorProfileInfo> response)
        {

            try
            {
                if (!IsHandleCreated)
                    return;
                // Re-enables Save first, so that after an error the user can correct the input and
                // save again.
                HideLoadingImage();
                if (response.IsSessionExpired)
                {
                    DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }
                // After a failed save the dialog stays open with the user's edits intact.
                if (!response.IsSuccess)
                {
                    WorkSpaceOnCloudService.Instance.ShowErrorMessage(this, response.CloudWorkSpacesErrorCode);
                    return;
                }

                MessageBoxService.ShowMessageBox(new SuccessMessageBoxParams(TcTextTranslation.ArabizingFormText(@"Add/Edit Profile", 0), "",
                    TcTextTranslation.ArabizingFormText(@"Profile Updated successfully.", 10)), this);
                // OK tells the caller that the profile was saved.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // Exceptions here are only logged, and the dialog stays open.
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

          /// <summary>
          /// Disposes the designer container before the base class cleanup.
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
        /// Sets the form's base properties, including a 565 by 478 client size. InitDesigner later
        /// changes the height to fit the controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.components = new System.ComponentModel.Container();
            //
            // CloudWorkSpacesProfileDialog
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "CloudWorkSpacesProfileDialog";
this.components = new System.ComponentModel.Container();
this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
this.ClientSize = new System.Drawing.Size(565, 478);
this.MaximizeBox = false;
this.MinimizeBox = false;
this.ShowIcon = false;
this.ResumeLayout(false);
this.PerformLayout();
        }
    }
}
