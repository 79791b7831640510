/*
 * Shows a tooltip card for one cloud workspace author: an avatar, the name with an optional
 * nickname, a biography and up to seven contact entries, each with an icon. The shared Instance is
 * reused until it is disposed. Callers set AuthorIdentifier, and before each show
 * HandleToolTipBeforeShown logs the action and requests the profile asynchronously. The callback
 * hides the tooltip on failed or stale replies; otherwise it fills and trims the labels, and
 * UpdateControlsLocationsAndVisibility arranges the non-empty contacts in a two-column grid and
 * resizes the panel, the tooltip and the loading panel to fit. In Arabic mode each placed control
 * is mirrored horizontally inside the panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.ToolTips;
using TickerChartLive.Loaders.CloudWorkSpace;
using TickerChartLive.Services.CloudWorkSpaces;
using TickerChartLive.Services.TextTranslation;
using ObtaRia;

namespace TickerChartLive.Views.ToolTips.CloudWorkSpace
{
    public class CloudWorkSpaceAuthorToolTip : CustomToolTipBase
    {
        /// <summary>
        /// Identifier of the author being requested. The callback compares the returned profile's
        /// Identifier with the value held when the reply arrives, so a reply for an earlier
        /// identifier hides the tooltip instead of filling it.
        /// </summary>
        private string _authorIdentifier;

        public override ToolTipType ToolTipType
        {
            get { return ToolTipType.CloudWorkSpaceAuthor; }
        }

        public string AuthorIdentifier
        {
            get { return _authorIdentifier; }
            set { _authorIdentifier = value; }
        }

        private static CloudWorkSpaceAuthorToolTip _instance;
        /// <summary>
        /// Created on first use, and recreated when the previous instance has been disposed, so
        /// callers should read Instance each time rather than keep a reference.
        /// </summary>
        public static CloudWorkSpaceAuthorToolTip Instance
        {
            get
            {
                if (_instance == null || _instance.IsDisposed)
                {
                    _instance = new CloudWorkSpaceAuthorToolTip();
                }
                return _instance;
            }
        }

        #region " Locals "

        /// <summary>
        /// Set in the constructor to the theme opposite the current one (light when the current
        /// theme is dark, otherwise dark). It supplies the label colours and contact icons, while
        /// the border colour and the default avatar come from the current theme.
        /// </summary>
        private cls_Theme _theme;

        private Panel pnlMain;
        private PictureBox picAvatar;
        private CustomLabel lblName;
        private CustomLabel lblBio;
        private CustomHeadline cHeadLine;
        private CustomVerticalSeparator cVerticalSeparator;
        private CustomLabel lblContactUs;
        private PictureBox picEmail;
        private CustomLabel lblEmail;
        private PictureBox picWebsite;
        private CustomLabel lblWebsite;
        private PictureBox picTwitter;
        private CustomLabel lblTwitter;
        private PictureBox picFacebook;
        private CustomLabel lblFacebook;
        private PictureBox picYoutube;
        private CustomLabel lblYoutube;
        private PictureBox _picSnapchat;
        private CustomLabel _lblSnapchat;
        private PictureBox picMobileNumber;
        private CustomLabel lblMobileNumber;

        private CustomLoadingPanel cLoadingPanel;

        /// <summary>
        /// Despite its name, this holds the X of the left contact column (20). It is also the value
        /// UpdateContactLocationsAndVisibility compares against to tell which column a slot is in.
        /// </summary>
        private int _startY;
        /// <summary>
        /// X of the right contact column: 549 / 2 + 20 = 294 with the initial panel width.
        /// </summary>
        private int _startX;
        /// <summary>
        /// Y of the first contact row: headline bottom 160 + 10 = 170.
        /// </summary>
        private int _currentY;
        #endregion


        #region " Constructor[s] "
        public CloudWorkSpaceAuthorToolTip()
        {
            // The tooltip's background uses the current theme, while _theme is deliberately the
            // opposite theme.
            _theme = ObtaRia.Main.CurrentTheme is cls_Theme_Dark ? ObtaRia.Main.LightTheme : ObtaRia.Main.DarkTheme;

            DoubleBuffered = true;
            // 550x300 is only the starting size. InitDesigner derives the panel and column widths
            // from it and then shrinks the tooltip to 550x196, and each profile reply resizes it
            // again.
            Size size = new System.Drawing.Size(550, 300);
            Size = size;
            ClientSize = size;
            BackColor = ObtaRia.Main.CurrentTheme.MainMenu_ToolTip_BorderColor;
            Alignment = ToolTipAlignment.Right_Center_Screen;
            // InitDesigner must run before UpdateLayout, because UpdateLayout mirrors the
            // positions that InitDesigner assigns.
            InitDesigner();
            UpdateLayout();
            IsSupportMouseTracker = true;

        }
        #endregion


        #region " Init Desginer "
        /// <summary>
        /// Creates every child control, places the header block (avatar, name, bio, headline) at
        /// fixed coordinates and prepares the contact icons and labels hidden and unpositioned. It
        /// then sizes the panel to end just below the contact-us label.
        /// </summary>
        private void InitDesigner()
        {
            pnlMain = new Panel();
            picAvatar = new PictureBox();
            lblName = new CustomLabel();
            lblBio = new CustomLabel();
            lblMobileNumber = new CustomLabel();
            cHeadLine = new CustomHeadline();
            cVerticalSeparator = new CustomVerticalSeparator();
            lblContactUs = new CustomLabel();
            picEmail = new PictureBox();
            lblEmail = new CustomLabel();
            picWebsite = new PictureBox();
            lblWebsite = new CustomLabel();
            picTwitter = new PictureBox();
            lblTwitter = new CustomLabel();
            picFacebook = new PictureBox();
            lblFacebook = new CustomLabel();
            picYoutube = new PictureBox();
            lblYoutube = new CustomLabel();
            _picSnapchat = new PictureBox();
            _lblSnapchat = new CustomLabel();
            picMobileNumber = new PictureBox();
            cLoadingPanel = new CustomLoadingPanel();


            SuspendLayout();
            //
            //  pnlMain
            //
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            // The panel starts at 549x299. This width feeds lblName, cHeadLine, lblContactUs and
            // _startX below, before the panel is resized near the end of this method.
            this.pnlMain.Size = new System.Drawing.Size(this.Width - 1, this.Height - 1);
            this.pnlMain.BorderStyle = BorderStyle.FixedSingle;
            //
            //  picAvatar
            //
            this.picAvatar.BackColor = System.Drawing.Color.Transparent;
            this.picAvatar.CausesValidation = false;
            this.picAvatar.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picAvatar.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.picAvatar.Location = new System.Drawing.Point(10, 10);
            this.picAvatar.BorderStyle = BorderStyle.FixedSingle;
            this.picAvatar.Size = new System.Drawing.Size(120, 120);
            this.picAvatar.TabStop = false;
            this.picAvatar.Image = ObtaRia.Main.CurrentTheme.Chart_Signature_Avatar;

            //
            //  lblName
            //
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            lblName.LabelForeColor = _theme.LabelForeColor;
            // The avatar spans 10..130 on both axes, so the name starts at X=140 and its width is
            // 549 - (140 + 5) = 404.
            this.lblName.Location = new System.Drawing.Point(this.picAvatar.Right + 10, 15);
            this.lblName.Size = new System.Drawing.Size(this.pnlMain.Width - (this.lblName.Left + 5), 37);
            this.lblName.TextAlign = ContentAlignment.MiddleLeft;
            lblName.SetFont(ObtaRia.Main.CurrentTheme.Header2BoldFont.Font);
            lblName.NonResizableFont = true;
            lblName.LabelForeColor = _theme.LabelsForeColor;
            //
            //  lblBio
            //
            this.lblBio.BackColor = System.Drawing.Color.Transparent;
            lblBio.LabelForeColor = _theme.LabelsForeColor;
            this.lblBio.Location = new System.Drawing.Point(this.lblName.Left, this.lblName.Bottom + 8);
            // This reads lblBio.Top, so it must follow the Location assignment above. The bio runs
            // from Y=60 (name bottom 52 + 8) to the avatar bottom at 130, giving a height of 70.
            this.lblBio.Size = new System.Drawing.Size(this.lblName.Width, this.picAvatar.Bottom - this.lblBio.Top);
            this.lblBio.TextAlign = ContentAlignment.TopLeft;
            this.lblBio.NonResizableFont = true;
            //
            //  cHeadLine
            //
            this.cHeadLine.BackColor = System.Drawing.Color.Transparent;
            // The headline sits at (10, 140) with width 549 - 20 = 529, so its bottom is at 160.
            this.cHeadLine.Location = new System.Drawing.Point(picAvatar.Left, this.picAvatar.Bottom + 10);
            this.cHeadLine.Size = new System.Drawing.Size(this.pnlMain.Width - (this.picAvatar.Left * 2), 20);
            this.cHeadLine.TabStop = false;
            this.cHeadLine.NonResizableFont = true;
            this.cHeadLine.HeadlineForeColor = _theme.Headline_ForeColor;
            this.cHeadLine.HeadlineTextForeColor = _theme.Headline_TextForeColor;
            cHeadLine.HeadlineText = TcTextTranslation.ArabizingFormText(TickerChartLive.Properties.Resources.Cloud_WorkSpace_Contact_Us, 23);
            //
            //  cVerticalSeparator
            //
            this.cVerticalSeparator.Location = new System.Drawing.Point(this.cHeadLine.Left + this.cHeadLine.Width / 2, this.cHeadLine.Bottom);
            this.cVerticalSeparator.BackColor = _theme.Headline_ForeColor;
            cVerticalSeparator.Visible = false;

            _startY = 20;
            _startX = pnlMain.Width / 2 + 20;
            _currentY = this.cHeadLine.Bottom + 10;
            Size iconSize = new Size(27, 25);
            // Each contact label is 274 - 27 - 15 = 232 wide. The callback trims contact text to
            // this size.
            Size contactSize = new Size(this.cVerticalSeparator.Left - iconSize.Width - 15, 21);

            this.lblContactUs.BackColor = System.Drawing.Color.Transparent;
            // Placed at (20, 166), just under the headline, with bottom 186. This bottom sets the
            // initial panel height below.
            this.lblContactUs.Location = new System.Drawing.Point(picAvatar.Left + 10, this.cHeadLine.Bottom + 6);
            this.lblContactUs.Size = new System.Drawing.Size(this.pnlMain.Width - (this.lblContactUs.Left * 2), 20);
            this.lblContactUs.NonResizableFont = true;
            this.lblContactUs.LabelForeColor = _theme.Headline_TextForeColor;
            this.lblContactUs.TextAlign = ContentAlignment.MiddleLeft;
            this.lblContactUs.Visible = false;
            lblContactUs.Text = TcTextTranslation.ArabizingFormText(TickerChartLive.Properties.Resources.CloudWorkSpace_SendEmail, 21);

            //
            //  picEmail
            //
            this.picEmail.BackColor = System.Drawing.Color.Transparent;
            this.picEmail.CausesValidation = false;
            this.picEmail.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picEmail.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.picEmail.Size = iconSize;
            this.picEmail.Image = _theme.AuthorToolTip_Email_Icon;
            this.picEmail.TabStop = false;
            // Every contact icon and label starts hidden and has no position yet.
            // UpdateContactLocationsAndVisibility places and reveals only the pairs whose label
            // text is non-empty.
            this.picEmail.Visible = false;
            //
            //  lblEmail
            //
            this.lblEmail.BackColor = System.Drawing.Color.Transparent;
            lblEmail.Size = contactSize;
            this.lblEmail.NonResizableFont = true;
            this.lblEmail.LabelForeColor = _theme.Headline_TextForeColor;
            this.lblEmail.TextAlign = ContentAlignment.MiddleLeft;
            this.lblEmail.Visible = false;
            //
            //  picWebsite
            //
            this.picWebsite.BackColor = System.Drawing.Color.Transparent;
            this.picWebsite.CausesValidation = false;
            this.picWebsite.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picWebsite.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.picWebsite.Size = iconSize;
            this.picWebsite.Image = _theme.AuthorToolTip_Website_Icon;
            this.picWebsite.TabStop = false;
            this.picWebsite.Visible = false;
            //
            //  lblWebsite
            //
            this.lblWebsite.BackColor = System.Drawing.Color.Transparent;
            this.lblWebsite.Location = new System.Drawing.Point(picWebsite.Right, picWebsite.Top);
            lblWebsite.Size = contactSize;
            this.lblWebsite.NonResizableFont = true;
            this.lblWebsite.LabelForeColor = _theme.Headline_TextForeColor;
            this.lblWebsite.TextAlign = ContentAlignment.MiddleLeft;
            this.lblWebsite.Visible = false;

            //
            //  picTwiiter
            //
            this.picTwitter.BackColor = System.Drawing.Color.Transparent;
            this.picTwitter.CausesValidation = false;
            this.picTwitter.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picTwitter.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.picTwitter.Size = iconSize;
            this.picTwitter.Image = _theme.AuthorToolTip_Twitter_Icon;
            this.picTwitter.TabStop = false;
            this.picTwitter.Visible = false;
            //
            //  lblTwitter
            //
            this.lblTwitter.BackColor = System.Drawing.Color.Transparent;
            lblTwitter.Size = contactSize;
            this.lblTwitter.NonResizableFont = true;
            this.lblTwitter.LabelForeColor = _theme.Headline_TextForeColor;
            this.lblTwitter.TextAlign = ContentAlignment.MiddleLeft;
            this.lblTwitter.Visible = false;

            //
            //  picFacebook
            //
            this.picFacebook.BackColor = System.Drawing.Color.Transparent;
            this.picFacebook.CausesValidation = false;
            this.picFacebook.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picFacebook.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.picFacebook.Size = iconSize;
            this.picFacebook.Image = _theme.AuthorToolTip_Facebook_Icon;
            this.picFacebook.TabStop = false;
            this.picFacebook.Visible = false;
            //
            //  lblFacebook
            //
            this.lblFacebook.BackColor = System.Drawing.Color.Transparent;
            lblFacebook.Size = contactSize;
            this.lblFacebook.NonResizableFont = true;
            this.lblFacebook.LabelForeColor = _theme.Headline_TextForeColor;
            this.lblFacebook.TextAlign = ContentAlignment.MiddleLeft;
            this.lblFacebook.Visible = false;

            //
            //  picYouTube
            //
            this.picYoutube.BackColor = System.Drawing.Color.Transparent;
            this.picYoutube.CausesValidation = false;
            this.picYoutube.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picYoutube.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.picYoutube.Size = iconSize;
            this.picYoutube.Image = _theme.AuthorToolTip_Youtube_Icon;
            this.picYoutube.TabStop = false;
            this.picYoutube.Visible = false;
            //
            //  lblYoutube
            //
            this.lblYoutube.BackColor = System.Drawing.Color.Transparent;
            this.lblYoutube.Size = (contactSize);
            this.lblYoutube.NonResizableFont = true;
            this.lblYoutube.LabelForeColor = _theme.Headline_TextForeColor;
            this.lblYoutube.TextAlign = ContentAlignment.MiddleLeft;
            this.lblYoutube.Visible = false;

            //
            //  picSnapchat
            //
            _picSnapchat.BackColor = System.Drawing.Color.Transparent;
            _picSnapchat.CausesValidation = false;
            _picSnapchat.SizeMode = PictureBoxSizeMode.CenterImage;
            _picSnapchat.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            _picSnapchat.Size = iconSize;
            _picSnapchat.Image = _theme.AuthorToolTip_Snapchat_Icon;
            _picSnapchat.TabStop = false;
            _picSnapchat.Visible = false;
            //
            //  lblSnapchat
            //
            _lblSnapchat.BackColor = System.Drawing.Color.Transparent;
            _lblSnapchat.Size = (contactSize);
            _lblSnapchat.NonResizableFont = true;
            _lblSnapchat.LabelForeColor = _theme.Headline_TextForeColor;
            _lblSnapchat.TextAlign = ContentAlignment.MiddleLeft;
            _lblSnapchat.Visible = false;

            //
            //  picMobile
            //
            this.picMobileNumber.BackColor = System.Drawing.Color.Transparent;
            this.picMobileNumber.CausesValidation = false;
            this.picMobileNumber.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picMobileNumber.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.picMobileNumber.Size = iconSize;
            this.picMobileNumber.Image = _theme.AuthorToolTip_Mobile_Icon;
            this.picMobileNumber.TabStop = false;
            this.picMobileNumber.Visible = false;
            //
            //  lblMobileNumber
            //
            this.lblMobileNumber.BackColor = System.Drawing.Color.Transparent;
            this.lblMobileNumber.Size = contactSize;
            this.lblMobileNumber.NonResizableFont = true;
            this.lblMobileNumber.LabelForeColor = _theme.Headline_TextForeColor;
            this.lblMobileNumber.TextAlign = ContentAlignment.MiddleLeft;
            this.lblMobileNumber.Visible = false;


            Controls.Add(this.pnlMain);
            pnlMain.Controls.Add(this.picAvatar);
            pnlMain.Controls.Add(this.lblName);
            pnlMain.Controls.Add(this.lblBio);
            pnlMain.Controls.Add(this.cHeadLine);
            pnlMain.Controls.Add(this.cVerticalSeparator);
            pnlMain.Controls.Add(this.picEmail);
            pnlMain.Controls.Add(this.lblEmail);
            // The order controls are added here does not set the order contacts appear in. That
            // order comes from the call sequence in UpdateControlsLocationsAndVisibility.
            pnlMain.Controls.Add(this.picMobileNumber);
            pnlMain.Controls.Add(this.lblMobileNumber);
            pnlMain.Controls.Add(this.picWebsite);
            pnlMain.Controls.Add(this.lblWebsite);
            pnlMain.Controls.Add(this.picTwitter);
            pnlMain.Controls.Add(this.lblTwitter);
            pnlMain.Controls.Add(this.picFacebook);
            pnlMain.Controls.Add(this.lblFacebook);
            pnlMain.Controls.Add(this.picYoutube);
            pnlMain.Controls.Add(this.lblYoutube);

            pnlMain.Controls.Add(this._picSnapchat);
            pnlMain.Controls.Add(this._lblSnapchat);


            pnlMain.Controls.Add(this.lblContactUs);
            // The panel now takes the full tooltip width (550) and a height of 186 + 10 = 196, and
            // the tooltip adopts that size.
            pnlMain.Size = new Size(this.Width, this.lblContactUs.Bottom + 10);
            this.Size = pnlMain.Size;
            // The initial separator height is 196 - 160 = 36. It is recalculated once the contacts
            // are laid out.
            this.cVerticalSeparator.Size = new Size(1, this.pnlMain.Height - this.cVerticalSeparator.Top);
            this.cLoadingPanel.Size = new Size(pnlMain.Width, pnlMain.Height);
            // The loading panel covers the whole panel area. It is added to the tooltip's own
            // controls, not to pnlMain.
            Controls.Add(this.cLoadingPanel);

            // Passing false resumes layout without running the pending layout immediately.
            ResumeLayout(false);
        }
        #endregion


        #region " Update Layout "
        /// <summary>
        /// Runs only in Arabic mode. It switches to right-to-left and mirrors the header controls
        /// with x' = containerWidth - x - width. For example, the avatar at X=10 with width 120
        /// inside the 550-wide panel moves to 550 - 10 - 120 = 420.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic) return;
            this.RightToLeft = RightToLeft.Yes;

            // pnlMain is mirrored against the tooltip rather than the panel. Both are 550 wide at
            // this point, so it stays at X=0.
            this.pnlMain.Location = new Point((this.Width - this.pnlMain.Location.X) - this.pnlMain.Width, this.pnlMain.Location.Y);
            this.picAvatar.Location = new Point((this.pnlMain.Width - this.picAvatar.Location.X) - this.picAvatar.Width, this.picAvatar.Location.Y);
            this.lblName.Location = new Point((this.pnlMain.Width - this.lblName.Location.X) - this.lblName.Width, this.lblName.Location.Y);
            this.lblBio.Location = new Point((this.pnlMain.Width - this.lblBio.Location.X) - this.lblBio.Width, this.lblBio.Location.Y);
            this.cHeadLine.Location = new Point((this.pnlMain.Width - this.cHeadLine.Location.X) - this.cHeadLine.Width, this.cHeadLine.Location.Y);
            this.cVerticalSeparator.Location = new Point((this.pnlMain.Width - this.cVerticalSeparator.Location.X) - this.cVerticalSeparator.Width, this.cVerticalSeparator.Location.Y);
        }
        #endregion


        #region " Properties "
        #endregion

        #region " Operation[s] "

        #region " Show/Hide CloudWorkSpaceAuthor ToolTip "
        /// <summary>
        /// No work is needed after the tooltip is displayed. Loading starts in
        /// HandleToolTipBeforeShown.
        /// </summary>
        public override void HandleToolTipOnShown()
        {

        }

        /// <summary>
        /// Logs the action and starts an asynchronous profile request for the current
        /// _authorIdentifier. The tooltip's content is updated only when
        /// GetProfileByIdentifier_CallBack runs.
        /// </summary>
        public override void HandleToolTipBeforeShown()
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.LiveCloundWorkSpace_AuthorContactUs_ToolTip, "", "");

            cLoadingPanel.HideLoadingImage();
            // The reply may arrive after the tooltip has been disposed or after the identifier has
            // changed, which is why the callback checks both before touching any control.
            WorkSpaceOnCloudService.Instance.GetProfileByIdentifier(_authorIdentifier,
                    GetProfileByIdentifier_CallBack);
        }

        /// <summary>
        /// Handles the profile reply: it validates it, fills the avatar, name, bio and contact
        /// labels, trims the texts to their label sizes, then lays out the contacts and resizes the
        /// tooltip.
        /// </summary>
        private void GetProfileByIdentifier_CallBack(CloudWorkSpacesResponse<CloudWorkSpaceAuthorProfileInfo> response)
        {
            // Does nothing if the tooltip is gone or has no window handle yet. The code below
            // calls CreateGraphics and changes control sizes.
            if (_instance == null || IsDisposed || !IsHandleCreated) return;

            // A failed request, empty data or a profile for a different identifier each hide the
            // tooltip rather than show partial content.
            if (!response.IsSuccess)
            {
                ToolTipService.Instance.Hide(ToolTipType);
                return;
            }

            CloudWorkSpaceAuthorProfileInfo profile = response.Data;
            if (profile == null)
            {
                ToolTipService.Instance.Hide(ToolTipType);
                return;
            }

            // Catches a late reply for an author requested earlier when AuthorIdentifier has
            // changed since.
            if (profile.Identifier != _authorIdentifier)
            {
                ToolTipService.Instance.Hide(ToolTipType);
                return;
            }

            // The instance is reused across authors, so the default image must be restored when
            // there is no URL. Otherwise the previous author's avatar would remain. LoadAsync
            // loads the image in the background.
            if (!string.IsNullOrEmpty(profile.AvatarUrl))
            {
                picAvatar.LoadAsync(profile.AvatarUrl);
            }
            else
            {
                picAvatar.Image = ObtaRia.Main.CurrentTheme.Chart_Signature_Avatar;
            }


            // With a nickname the text becomes, for example, "Name (Nick)"; without one it is the
            // name alone.
            String name = profile.Name;
            if (!String.IsNullOrEmpty(profile.NickName))
            {
                name += " (" + profile.NickName + ")";
            }
            // The biography is assigned as is, with no trimming, unlike the name and the contact
            // texts.
            lblBio.Text = profile.Biography;
            // The mobile label is shown as entered outside Arabic. In Arabic the dash-separated parts swap
            // order and any leading "+" moves to the end, so the number reads correctly
            // right-to-left. For example, "+965-1234" shows as "1234 - 965+", with "+" appended
            // only when the text contains "+". With more than one dash, only the first part is
            // shown.
            if (GlobalFlags.IsArabic)
            {
                if (!String.IsNullOrEmpty(profile.Mobile))
                {
                    bool isMobileNumberMatchPhoneFormat = profile.Mobile.Contains("+");
                    String[] splittedNumbers = profile.Mobile.Replace("+", "").Split('-');
                    // A number with no dash yields one element, so firstNumber is then the whole
                    // number without any "+".
                    String firstNumber = splittedNumbers[0];
                    if (splittedNumbers.Length == 2)
                    {
                        String secondNumbers = splittedNumbers[1];
                        lblMobileNumber.Text = secondNumbers + " - " + firstNumber + (isMobileNumberMatchPhoneFormat ? "+" : "");
                    }
                    else
                    {
                        lblMobileNumber.Text = firstNumber + (isMobileNumberMatchPhoneFormat ? "+" : "");
                    }
                }
                else
                {
                    // A null or empty mobile number passes through unchanged, so its label stays
                    // empty and the mobile entry is hidden during layout.
                    lblMobileNumber.Text = profile.Mobile;
                }
            }
            else
            {
                // The mobile number is not trimmed to the label width, unlike the other contact
                // texts below.
                lblMobileNumber.Text = profile.Mobile;
            }

            // This Graphics is used only to measure text for trimming. The finally block disposes
            // it even if a trim call throws.
            Graphics g = null;

            try
            {
                g = this.CreateGraphics();

                // Each text is cut to fit its label on one line, with the ellipsis in the middle.
                // The result is then passed through the right-to-left helper, which receives the
                // Arabic flag.
                string nameResult1 = TextUtils.TrimTextToASpecificSize(g, name, this.lblName.Font,
                    this.lblName.Size, 1, TextUtils.ElipsisType.ElipsisInMiddle);

                this.lblName.Text = TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic,
                                                                                 nameResult1);

                string nameResult2 = TextUtils.TrimTextToASpecificSize(g, profile.Email, this.lblEmail.Font,
                    this.lblEmail.Size, 1, TextUtils.ElipsisType.ElipsisInMiddle);

                this.lblEmail.Text = TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic,
                                                                         nameResult2);



                string nameResult3 = TextUtils.TrimTextToASpecificSize(g, profile.Website, this.lblWebsite.Font,
                    this.lblWebsite.Size, 1, TextUtils.ElipsisType.ElipsisInMiddle);

                this.lblWebsite.Text = TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic,
                                                                         nameResult3);

                string nameResult4 = TextUtils.TrimTextToASpecificSize(g, profile.Twitter, this.lblTwitter.Font,
                    this.lblTwitter.Size, 1, TextUtils.ElipsisType.ElipsisInMiddle);

                this.lblTwitter.Text = TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic,
                                                                         nameResult4);



                string nameResult5 = TextUtils.TrimTextToASpecificSize(g, profile.Facebook, this.lblFacebook.Font,
                    this.lblFacebook.Size, 1, TextUtils.ElipsisType.ElipsisInMiddle);

                this.lblFacebook.Text = TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic,
                                                                         nameResult5);


                string nameResult6 = TextUtils.TrimTextToASpecificSize(g, profile.Youtube, this.lblYoutube.Font,
                    this.lblYoutube.Size, 1, TextUtils.ElipsisType.ElipsisInMiddle);

                this.lblYoutube.Text = TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic,
                                                                         nameResult6);


                string nameResult7 = TextUtils.TrimTextToASpecificSize(g, profile.Snapchat, this._lblSnapchat.Font,
                    this._lblSnapchat.Size, 1, TextUtils.ElipsisType.ElipsisInMiddle);

                this._lblSnapchat.Text = TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic,
                                                                         nameResult7);

            }
            finally
            {
                if (g != null) g.Dispose();
            }
            // Must run after all texts are set, because a contact's visibility and slot depend on
            // whether its label text is empty.
            UpdateControlsLocationsAndVisibility();
            cLoadingPanel.HideLoadingImage();
        }

        /// <summary>
        /// Lays out the contacts in a fixed order (mobile, email, website, Twitter, Facebook,
        /// YouTube, Snapchat) in a two-column grid that fills left then right and then moves down a
        /// row. It then chooses the contact-us label or the separator and sets the final heights of
        /// the panel, the tooltip, the separator and the loading panel.
        /// </summary>
        private void UpdateControlsLocationsAndVisibility()
        {
            // Both points start at (20, 170). fixedRightLocation never changes and serves as the
            // reference for detecting that no contact was placed.
            Point fixedRightLocation = new Point(_startY, _currentY);
            Point fixedLeftLocation = new Point(_startY, _currentY);

            //  Mobile
            fixedLeftLocation = UpdateContactLocationsAndVisibility(fixedLeftLocation, this.lblMobileNumber, this.picMobileNumber);
            // Email
            fixedLeftLocation = UpdateContactLocationsAndVisibility(fixedLeftLocation, this.lblEmail, this.picEmail);
            // Website
            fixedLeftLocation = UpdateContactLocationsAndVisibility(fixedLeftLocation, this.lblWebsite, this.picWebsite);

            // Twitter
            fixedLeftLocation = UpdateContactLocationsAndVisibility(fixedLeftLocation, this.lblTwitter, this.picTwitter);

            // Facebook
            fixedLeftLocation = UpdateContactLocationsAndVisibility(fixedLeftLocation, this.lblFacebook, this.picFacebook);

            // Youtube
            fixedLeftLocation = UpdateContactLocationsAndVisibility(fixedLeftLocation, this.lblYoutube, this.picYoutube);

            // Snapchat
            fixedLeftLocation = UpdateContactLocationsAndVisibility(fixedLeftLocation, this._lblSnapchat, this._picSnapchat);

            // No contacts were placed. The contact-us label is shown instead, and the location is
            // moved to the right column so that the height below uses the half-row branch: 170 +
            // 21 + 10 = 201.
            if (fixedLeftLocation == fixedRightLocation)
            {
                this.lblContactUs.Visible = true;
                this.cVerticalSeparator.Visible = false;
                fixedLeftLocation = new Point(_startX, _currentY);
            }
            else
            {
                this.lblContactUs.Visible = false;
                // The separator appears only once a second row has begun. With one contact the
                // location is (294, 170), so it stays hidden. With two it is (20, 205), so it
                // shows.
                this.cVerticalSeparator.Visible = fixedLeftLocation.Y != _currentY;

            }
            // When the location is back at the left column, the last row is complete and its Y is
            // already past that row. Otherwise a half-filled row, or the contact-us label, still
            // needs a label's height. Examples: two contacts end at (20, 205), giving 215; three
            // end at (294, 205), giving 205 + 21 + 10 = 236.
            int mainHeight = fixedLeftLocation.X != _startX ? fixedLeftLocation.Y + 10 : fixedLeftLocation.Y + this.lblMobileNumber.Height + 10;

            this.pnlMain.Size = new Size(this.Width, mainHeight);
            this.Size = this.pnlMain.Size;
            // The separator runs from Y=160 to 10 px above the panel bottom. With two contacts
            // that is 215 - 160 - 10 = 45.
            this.cVerticalSeparator.Size = new Size(1, this.pnlMain.Height - this.cVerticalSeparator.Top - 10);
            this.cLoadingPanel.Size = new Size(pnlMain.Width, pnlMain.Height);

            UpdateLocation = true;
        }

        /// <summary>
        /// Places one icon and label pair at currentLocation if the label has text and returns the
        /// next free slot. Otherwise it leaves the pair hidden and returns the slot unchanged, so
        /// the next contact takes it.
        /// </summary>
        private Point UpdateContactLocationsAndVisibility(Point currentLocation, CustomLabel lblContact,
                                                                    PictureBox picIcon)
        {

            // Hiding first matters because the instance is reused. A contact shown for a previous
            // author must disappear when the new profile leaves it empty.
            lblContact.Visible = false;
            picIcon.Visible = false;

            if (!String.IsNullOrEmpty(lblContact.Text))
            {
                // Left
                picIcon.Location = currentLocation;
                // The label sits 5 px right of its icon and 1 px lower (2 px in Arabic).
                lblContact.Location = new Point(picIcon.Right + 5,
                        picIcon.Top + (GlobalFlags.IsArabic ? 2 : 1));

                if (GlobalFlags.IsArabic)
                {
                    // Mirroring happens after placement, and currentLocation itself is not
                    // mirrored, so the column and row stepping below always works in left-to-right
                    // coordinates. For example, an icon at X=20 moves to 550 - 20 - 27 = 503.
                    picIcon.Location = new Point((this.pnlMain.Width - picIcon.Location.X) - picIcon.Width, picIcon.Location.Y);
                    lblContact.Location = new Point((this.pnlMain.Width - lblContact.Location.X) - lblContact.Width, lblContact.Location.Y);
                }
                lblContact.Visible = true;
                picIcon.Visible = true;
                // From the left column the next slot is the right column on the same row. From the
                // right column it is the left column of the next row, 10 px below the icon: 170 +
                // 25 + 10 = 205 for the second row.
                if (currentLocation.X == _startY)
                {
                    currentLocation = new Point(_startX, currentLocation.Y);
                }
                else
                {
                    currentLocation = new Point(_startY, picIcon.Bottom + 10);
                }
            }

            return currentLocation;
        }
        #endregion

        #endregion

    }
}
