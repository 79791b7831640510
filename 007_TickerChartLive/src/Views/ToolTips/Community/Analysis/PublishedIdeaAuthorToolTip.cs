/*
 * Shows a pop-up card for a community author, holding an avatar, name, experience text, a follow
 * button, three statistics and a profile link, and reuses one shared instance across shows. The
 * constructor builds and sizes the controls, then mirrors them for Arabic. Each time the card is
 * shown, the loading panel covers it while the author's profile is fetched by the identifier in
 * AuthorIdentifier. The callback fills the controls, lays out the statistics row and resizes the
 * card. The follow button and the link then act on the identifier and on the profile that the
 * callback stored.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.ToolTips;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Services.Community.PublishChart;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.Community.PublishChart;
using ObtaRia;

#endregion

namespace TickerChartLive.Views.ToolTips.Community.Analysis
{
    public class PublishedIdeaAuthorToolTip : CustomToolTipBase
    {
        /// <summary>
        /// The author to show. It must be set before the card is shown, because the fetch, the
        /// check against the returned nickname, the profile link and the follow calls all read it.
        /// </summary>
        private string authorIdentifier;
        /// <summary>
        /// Backing field for Instance. The profile callback also checks this field, not just this
        /// object, before it touches any control.
        /// </summary>
        private static PublishedIdeaAuthorToolTip PublishedIdeaAuthorToolTipInstance;
        private string followBtnText;
        private Panel pnl_Main;
        private PictureBox pb_ToolTipAuthorImage;
        private CustomLabel lbl_AuthorName;
        private CustomTextButton btnFollowingAuthor;
        private CustomLabel lbl_ExperienceStatus;
        private PictureBox pb_lbl_FollowersNumber;
        private CustomLabel lbl_FollowersNumber;
        private PictureBox pb_lbl_IdeaNumber;
        private CustomLabel lbl_IdeaNumber;
        private PictureBox pb_lbl_Reputation;
        private CustomLabel lbl_Reputation;
        private CustomLinkLabel lnkOpenUserProfile;
        private CustomLoadingPanel pnlLoading;
        /// <summary>
        /// Profile from the latest callback. It is stored even when the callback then bails out.
        /// The follow click reads and flips its Following flag.
        /// </summary>
        private PublisherProfile _publisherProfile;

        public override ToolTipType ToolTipType => ToolTipType.PublishedIdeaAuthor;

        public string AuthorIdentifier { get => authorIdentifier; set => authorIdentifier = value; }

        /// <summary>
        /// Lazily creates the shared card, and creates it again once the old one has been disposed.
        /// Callers that keep a reference across a dispose still hold the dead object.
        /// </summary>
        public static PublishedIdeaAuthorToolTip Instance
        {
            get
            {
                if (PublishedIdeaAuthorToolTipInstance == null || PublishedIdeaAuthorToolTipInstance.IsDisposed)
                {
                    PublishedIdeaAuthorToolTipInstance = new PublishedIdeaAuthorToolTip();
                }

                return PublishedIdeaAuthorToolTipInstance;
            }
        }

        /// <summary>
        /// InitDesigner must run before UpdateLayout, because UpdateLayout mirrors the positions
        /// that InitDesigner sets. The 550 by 300 size is only a start: InitDesigner later sets the
        /// height to fit the profile link.
        /// </summary>
        public PublishedIdeaAuthorToolTip()
        {
            DoubleBuffered = true;
            IsSupportMouseTracker = true;
            Alignment = ToolTipAlignment.BottomCenter;

            var toolTipSize = new Size(550, 300);
            Size = toolTipSize;
            ClientSize = toolTipSize;

            // A dark theme gets the active float-window color and every other theme gets the
            // inactive one.
            BackColor = ObtaRia.Main.CurrentTheme is cls_Theme_Dark ? ObtaRia.Main.CurrentTheme.DockPanel_FloatWindow_ActiveBackColor : ObtaRia.Main.CurrentTheme.DockPanel_FloatWindow_InactiveBackColor;
            InitDesigner();
            UpdateLayout();
        }

        /// <summary>
        /// Builds every control in code with fixed offsets. The statistics icons and labels start
        /// hidden and have no position until the profile callback places them.
        /// </summary>
        private void InitDesigner()
        {
            pnl_Main = new Panel();
            pb_ToolTipAuthorImage = new PictureBox();
            lbl_AuthorName = new CustomLabel();
            btnFollowingAuthor = new CustomTextButton();
            lbl_ExperienceStatus = new CustomLabel();
            pb_lbl_FollowersNumber = new PictureBox();
            lbl_FollowersNumber = new CustomLabel();
            pb_lbl_IdeaNumber = new PictureBox();
            lbl_IdeaNumber = new CustomLabel();
            pb_lbl_Reputation = new PictureBox();
            lbl_Reputation = new CustomLabel();
            lnkOpenUserProfile = new CustomLinkLabel();
            pnlLoading = new CustomLoadingPanel();
            SuspendLayout();

            pnl_Main.Location = new Point(0, 0);
            // This is provisional. Once all controls are added, the panel is set again to the full
            // width and to a height that ends 10 pixels below the link.
            pnl_Main.Size = new Size(this.Width - 1, this.Height - 1);
            pnl_Main.BorderStyle = BorderStyle.FixedSingle;
            pb_ToolTipAuthorImage.BackColor = Color.Transparent;
            pb_ToolTipAuthorImage.CausesValidation = false;
            pb_ToolTipAuthorImage.SizeMode = PictureBoxSizeMode.StretchImage;
            pb_ToolTipAuthorImage.ForeColor = SystemColors.ActiveCaptionText;
            pb_ToolTipAuthorImage.Location = new Point(10, 10);
            pb_ToolTipAuthorImage.BorderStyle = BorderStyle.None;
            pb_ToolTipAuthorImage.Size = new Size(120, 120);
            pb_ToolTipAuthorImage.TabStop = false;
            pb_ToolTipAuthorImage.Image = ObtaRia.Main.CurrentTheme.Chart_Signature_Avatar;
            lbl_AuthorName.BackColor = Color.Transparent;
            lbl_AuthorName.LabelForeColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            lbl_AuthorName.Location = new Point(pb_ToolTipAuthorImage.Right + 10, 10);
            // The width runs from the label's left edge to 5 pixels short of the panel edge. With
            // a 549-pixel panel and a left edge of 140 (image right edge 130 plus 10), that gives
            // 404.
            lbl_AuthorName.Size = new Size(pnl_Main.Width - (lbl_AuthorName.Left + 5), 37);
            lbl_AuthorName.TextAlign = ContentAlignment.MiddleLeft;
            lbl_AuthorName.SetFont(ObtaRia.Main.CurrentTheme.Header2BoldFont.Font);
            lbl_AuthorName.NonResizableFont = true;
            lbl_AuthorName.LabelForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            // AutoSize is turned on after Size is set; the experience label below uses the same
            // width rule. From here on the text sets the size and fires SizeChanged.
            lbl_AuthorName.AutoSize = true;
            lbl_AuthorName.SizeChanged += LblName_SizeChanged;
            btnFollowingAuthor.BackColor = Color.Transparent;
            btnFollowingAuthor.ButtonImage = ObtaRia.Main.CurrentTheme.Community_IdleAuthorFollowed;
            btnFollowingAuthor.ButtonImageHover = ObtaRia.Main.CurrentTheme.Community_HoverAuthorFollowed;
            btnFollowingAuthor.BorderStyle = BorderStyle.FixedSingle;
            // The follow button is narrower in Arabic, at 75 rather than 100 pixels.
            // LblName_SizeChanged uses this width to place the button left of the name.
            btnFollowingAuthor.Size = new Size(GlobalFlags.IsArabic ? 75 : 100, 30);
            btnFollowingAuthor.ShowInCenter = true;
            btnFollowingAuthor.ButtonForeColorHover = ObtaRia.Main.CurrentTheme.Community_AuthorFollowState_TextHovered;
            // Clicking the button toggles the follow state through BtnFollowingAuthor_MouseClick.
            btnFollowingAuthor.MouseClick += BtnFollowingAuthor_MouseClick; lbl_ExperienceStatus.BackColor = Color.Transparent;
            lbl_ExperienceStatus.LabelForeColor = ObtaRia.Main.CurrentTheme.Community_ClickableLabel_ForeColor;
            lbl_ExperienceStatus.Location = new Point(lbl_AuthorName.Left, lbl_AuthorName.Bottom + 5);
            // The height stretches down to the avatar's bottom edge at 130, so the experience text
            // shares the avatar's vertical band.
            lbl_ExperienceStatus.Size = new Size(pnl_Main.Width - (lbl_ExperienceStatus.Left + 5), pb_ToolTipAuthorImage.Bottom - lbl_ExperienceStatus.Top);
            lbl_ExperienceStatus.TextAlign = ContentAlignment.TopLeft;
            lbl_ExperienceStatus.NonResizableFont = true;
            pb_lbl_FollowersNumber.BackColor = Color.Transparent;
            pb_lbl_FollowersNumber.CausesValidation = false;
            pb_lbl_FollowersNumber.SizeMode = PictureBoxSizeMode.CenterImage;
            pb_lbl_FollowersNumber.ForeColor = SystemColors.ActiveCaptionText;
            pb_lbl_FollowersNumber.Size = new Size(18, 18);
            pb_lbl_FollowersNumber.Image = ObtaRia.Main.CurrentTheme.Community_Followers;
            pb_lbl_FollowersNumber.TabStop = false;
            pb_lbl_FollowersNumber.Visible = false;
            lbl_FollowersNumber.BackColor = Color.Transparent;
            lbl_FollowersNumber.Size = new Size(20, 22);
            lbl_FollowersNumber.NonResizableFont = true;
            lbl_FollowersNumber.AutoSize = true;
            lbl_FollowersNumber.Visible = false;
            pb_lbl_IdeaNumber.BackColor = Color.Transparent;
            pb_lbl_IdeaNumber.CausesValidation = false;
            pb_lbl_IdeaNumber.SizeMode = PictureBoxSizeMode.CenterImage;
            pb_lbl_IdeaNumber.ForeColor = SystemColors.ActiveCaptionText;
            pb_lbl_IdeaNumber.Size = new Size(18, 18);
            pb_lbl_IdeaNumber.Image = ObtaRia.Main.CurrentTheme.Community_Idea;
            pb_lbl_IdeaNumber.TabStop = false;
            pb_lbl_IdeaNumber.Visible = false;
            lbl_IdeaNumber.BackColor = Color.Transparent;
            lbl_IdeaNumber.Size = new Size(20, 22);
            lbl_IdeaNumber.NonResizableFont = true;
            lbl_IdeaNumber.AutoSize = true;
            lbl_IdeaNumber.Visible = false;
            pb_lbl_Reputation.BackColor = Color.Transparent;
            pb_lbl_Reputation.CausesValidation = false;
            pb_lbl_Reputation.SizeMode = PictureBoxSizeMode.CenterImage;
            pb_lbl_Reputation.ForeColor = SystemColors.ActiveCaptionText;
            pb_lbl_Reputation.Size = new Size(18, 18);
            pb_lbl_Reputation.Image = ObtaRia.Main.CurrentTheme.Community_ReputationPoints;
            pb_lbl_Reputation.TabStop = false;
            pb_lbl_Reputation.Visible = false;
            lbl_Reputation.BackColor = Color.Transparent;
            lbl_Reputation.Size = new Size(20, 22);
            lbl_Reputation.NonResizableFont = true;
            lbl_Reputation.AutoSize = true;
            lbl_Reputation.Visible = false;
            lnkOpenUserProfile.AutoSize = true;
            lnkOpenUserProfile.BackColor = Color.Transparent;
            lnkOpenUserProfile.LinkBehavior = LinkBehavior.NeverUnderline;
            // This location is overwritten further down, after the text and AutoSize have set the
            // link's real width.
            lnkOpenUserProfile.Location = new Point(381, 53);
            lnkOpenUserProfile.Name = "lnkOpenUserProfile";
            lnkOpenUserProfile.Size = new Size(125, 19);
            lnkOpenUserProfile.TabIndex = 8;
            lnkOpenUserProfile.TabStop = true;
            lnkOpenUserProfile.NonResizableFont = true;
            // The link text comes from the translation lookup, so its width, and with it the
            // centering below, depends on the language.
            lnkOpenUserProfile.Text = TcTextTranslation.ArabizingFormText("A", 6);
            lnkOpenUserProfile.LinkClicked += LnkOpenUserProfileOnLinkClicked;
            // Centers the link under the card by half of its own width, 10 pixels below the
            // avatar. For a 125-pixel link on a 550-pixel card that gives x = 275 - 62 = 213 and y
            // = 140.
            lnkOpenUserProfile.Location = new Point((this.Width / 2) - (lnkOpenUserProfile.Width / 2), pb_ToolTipAuthorImage.Bottom + 10);
            Controls.Add(pnl_Main);
            pnl_Main.Controls.Add(pb_ToolTipAuthorImage);
            pnl_Main.Controls.Add(lbl_AuthorName);
            pnl_Main.Controls.Add(btnFollowingAuthor);
            pnl_Main.Controls.Add(lbl_ExperienceStatus);
            pnl_Main.Controls.Add(pb_lbl_FollowersNumber);
            pnl_Main.Controls.Add(lbl_FollowersNumber);
            pnl_Main.Controls.Add(pb_lbl_IdeaNumber);
            pnl_Main.Controls.Add(lbl_IdeaNumber);
            pnl_Main.Controls.Add(pb_lbl_Reputation);
            pnl_Main.Controls.Add(lbl_Reputation);
            pnl_Main.Controls.Add(lnkOpenUserProfile);
            // The panel is resized so that its bottom sits 10 pixels under the link, and the card
            // takes the same size.
            pnl_Main.Size = new Size(this.Width, lnkOpenUserProfile.Bottom + 10);
            Size = pnl_Main.Size;
            // The loading panel is added after the main panel and sized to match it, so it can
            // cover the whole content while the profile loads.
            pnlLoading.Size = new Size(pnl_Main.Width, pnl_Main.Height);
            Controls.Add(pnlLoading);
            ResumeLayout(false);
        }

        /// <summary>
        /// Runs only in Arabic. It mirrors each horizontal position as new left = container width -
        /// old left - width. For the avatar at left 10, width 120, inside a 550-pixel panel, that
        /// gives 550 - 10 - 120 = 420. The follow button and statistics are placed later, by
        /// LblName_SizeChanged and the callback.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            RightToLeft = RightToLeft.Yes;
            pnl_Main.Location = new Point(Width - pnl_Main.Left - pnl_Main.Width, pnl_Main.Top);
            pb_ToolTipAuthorImage.Location = new Point(pnl_Main.Width - pb_ToolTipAuthorImage.Left - pb_ToolTipAuthorImage.Width, pb_ToolTipAuthorImage.Top);
            lbl_AuthorName.Location = new Point(pnl_Main.Width - lbl_AuthorName.Left - lbl_AuthorName.Width, lbl_AuthorName.Top);
            lbl_ExperienceStatus.Location = new Point(pnl_Main.Width - lbl_ExperienceStatus.Left - lbl_ExperienceStatus.Width, lbl_ExperienceStatus.Top);
        }

        /// <summary>
        /// The loading overlay stays until the callback succeeds and hides it. On a failed or
        /// mismatched response the card is hidden instead.
        /// </summary>
        public override void HandleToolTipOnShown()
        {
            pnlLoading.ShowLoadingImage();
            AnalysisService.Instance.GetPublisherProfileByIdOnNewThread(AuthorIdentifier, GetProfileByIdentifier_CallBack);
        }

        public override void HandleToolTipBeforeShown()
        {
        }

        /// <summary>
        /// Guards come first: the shared instance, the name label and this card must still exist
        /// and have window handles. A failed call, a null profile, or a nickname that differs from
        /// AuthorIdentifier hides the card. That last case covers a response for an author the card
        /// no longer shows. Only after these checks are the controls filled.
        /// </summary>
        private void GetProfileByIdentifier_CallBack(bool success, PublisherProfile publisherProfile)
        {
            _publisherProfile = publisherProfile;

            if (PublishedIdeaAuthorToolTipInstance == null || PublishedIdeaAuthorToolTipInstance.IsDisposed || !PublishedIdeaAuthorToolTipInstance.IsHandleCreated)
            {
                return;
            }

            if (lbl_AuthorName.IsDisposed || !lbl_AuthorName.IsHandleCreated)
            {
                return;
            }

            if (!success || publisherProfile == null || publisherProfile.NickName != AuthorIdentifier)
            {
                ToolTipService.Instance.Hide(ToolTipType);
                return;
            }

            // Hides the follow button when the profile's nickname equals the current user's own
            // publisher nickname, so users cannot follow themselves.
            btnFollowingAuthor.Visible = !PublishChartService.PublisherProfileNickName.Equals(publisherProfile.NickName);

            // The followed state uses the hovered image for both idle and hover, plus the hovered
            // text color. BtnFollowingAuthor_MouseClick repeats both branches, so a change to
            // these visuals must be made in both places.
            if (_publisherProfile.Following)
            {
                btnFollowingAuthor.ButtonImage = ObtaRia.Main.CurrentTheme.Community_HoverAuthorFollowed;
                btnFollowingAuthor.ButtonImageHover = ObtaRia.Main.CurrentTheme.Community_HoverAuthorFollowed;
                btnFollowingAuthor.ButtonText = TcTextTranslation.ArabizingFormText("B", 13);
                btnFollowingAuthor.ButtonForeColor = ObtaRia.Main.CurrentTheme.Community_AuthorFollowState_TextHovered;
            }
            else
            {
                btnFollowingAuthor.ButtonImage = ObtaRia.Main.CurrentTheme.Community_IdleFollowAuthor;
                btnFollowingAuthor.ButtonImageHover = ObtaRia.Main.CurrentTheme.Community_HoverFollowAuthor;
                btnFollowingAuthor.ButtonText = TcTextTranslation.ArabizingFormText("B", 14);
                btnFollowingAuthor.ButtonForeColor = ObtaRia.Main.CurrentTheme.TextButton_ButtonForeColor;
            }

            if (!string.IsNullOrEmpty(publisherProfile.ProfilePictureUrl))
            {
                // Removing the handler before adding it keeps exactly one subscription, however
                // many times the card is shown.
                pb_ToolTipAuthorImage.LoadAsync(publisherProfile.ProfilePictureUrl);
                pb_ToolTipAuthorImage.LoadCompleted -= ToolTipAuthorImage_LoadCompleted;
                pb_ToolTipAuthorImage.LoadCompleted += ToolTipAuthorImage_LoadCompleted;
            }
            else
            {
                pb_ToolTipAuthorImage.LoadCompleted -= ToolTipAuthorImage_LoadCompleted;
                // Cancels any pending download from an earlier author before falling back to the
                // theme's default avatar, and unhooks the handler so a late completion cannot
                // replace it.
                pb_ToolTipAuthorImage.CancelAsync();
                pb_ToolTipAuthorImage.SizeMode = PictureBoxSizeMode.StretchImage;
                pb_ToolTipAuthorImage.Image = ObtaRia.Main.CurrentTheme.Chart_Signature_Avatar;
            }

            string authorName = publisherProfile.Name;
            using (Graphics graphics = CreateGraphics())
            {
                // Trims the name and the experience text with an end ellipsis to fit the labels'
                // current sizes, then applies right-to-left handling when the language is Arabic.
                string trimmedName = TextUtils.TrimTextToASpecificSize(graphics, authorName, lbl_AuthorName.Font, lbl_AuthorName.Size, 1, TextUtils.ElipsisType.End);
                lbl_AuthorName.Text = TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic, trimmedName);
                string trimmedExperiences = TextUtils.TrimTextToASpecificSize(graphics, publisherProfile.Experiences, lbl_ExperienceStatus.Font, lbl_ExperienceStatus.Size, 1, TextUtils.ElipsisType.End);
                lbl_ExperienceStatus.Text = TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic, trimmedExperiences);
            }

            // Counts are formatted with the standard N0 pattern, meaning digit grouping and no
            // decimals. Setting the text resizes these AutoSize labels, and the layout step below
            // needs those widths.
            lbl_FollowersNumber.Text = ConversionUtils.ToString(publisherProfile.NumberOfFollowers, "N0");
            lbl_IdeaNumber.Text = ConversionUtils.ToString(publisherProfile.NumberOfIdeas, "N0");
            lbl_Reputation.Text = ConversionUtils.ToString(publisherProfile.ReputationPoints, "N0");

            followBtnText = _publisherProfile.Following ? TcTextTranslation.ArabizingFormText("B", 14) : TcTextTranslation.ArabizingFormText("B", 13);

            // The card may have been disposed while the controls above were being filled, so this
            // is checked again before the layout and resize.
            if (IsDisposed || !IsHandleCreated)
            {
                return;
            }

            UpdateControlsLocationsAndVisibility();
            pnlLoading.HideLoadingImage();
        }

        /// <summary>
        /// Centers the statistics row under the experience text. Each icon sits 2 pixels before its
        /// label, and 10 pixels separate the pairs. With three 18-pixel icons and labels of widths
        /// a, b and c, the row is 80 + a + b + c wide. For labels of 30 each, the row is 170 wide
        /// and starts at 275 - 85 = 190.
        /// </summary>
        private void UpdateControlsLocationsAndVisibility()
        {
            int top = lbl_ExperienceStatus.Bottom + 5;
            int statisticsWidth = pb_lbl_FollowersNumber.Width + 2 + lbl_FollowersNumber.Width + 10 + pb_lbl_IdeaNumber.Width + 2 + lbl_IdeaNumber.Width + 10 + pb_lbl_Reputation.Width + 2 + lbl_Reputation.Width;
            int left = Width / 2 - statisticsWidth / 2;

            pb_lbl_FollowersNumber.Location = new Point(left, top);
            left += pb_lbl_FollowersNumber.Width + 2;
            lbl_FollowersNumber.Location = new Point(left, top);
            left += lbl_FollowersNumber.Width + 10;
            pb_lbl_IdeaNumber.Location = new Point(left, top);
            left += pb_lbl_IdeaNumber.Width + 2;
            lbl_IdeaNumber.Location = new Point(left, top);
            left += lbl_IdeaNumber.Width + 10;
            pb_lbl_Reputation.Location = new Point(left, top);
            left += pb_lbl_Reputation.Width + 2;
            lbl_Reputation.Location = new Point(left, top);
            // The profile link row sits 30 pixels below the top of the statistics row.
            top += 30;

            pb_lbl_FollowersNumber.Visible = true;
            lbl_FollowersNumber.Visible = true;
            pb_lbl_IdeaNumber.Visible = true;
            lbl_IdeaNumber.Visible = true;
            pb_lbl_Reputation.Visible = true;
            lbl_Reputation.Visible = true;

            lnkOpenUserProfile.Location = new Point(Width / 2 - lnkOpenUserProfile.Width / 2, top);
            // Grows or shrinks the panel, the card and the loading overlay to end 10 pixels under
            // the link. It then sets the base class's UpdateLocation flag after the size change.
            pnl_Main.Size = new Size(Width, lnkOpenUserProfile.Bottom + 10);
            Size = pnl_Main.Size;
            pnlLoading.Size = new Size(pnl_Main.Width, pnl_Main.Height);
            UpdateLocation = true;
        }

        /// <summary>
        /// Builds the profile address from the configured format, with "C" as the first argument
        /// and AuthorIdentifier as the second. Any exception is logged and swallowed, so a click
        /// never throws out of the handler.
        /// </summary>
        private void LnkOpenUserProfileOnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                ServerLogger.Instance.LogAction(ServerLogMessageType.Community_OpenPublisherProfile, "", "");
                // The format must contain placeholders in the order these two arguments are given.
                string link = string.Format(AppConfiguration.GetInstance.Links.Link_Community_Portal_PublisherProfile, "C", AuthorIdentifier);
                AnalysisService.Instance.PrepareLinkToOpenCommunityPortalOnNewThread(link);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// A user without a publisher profile first gets the modal profile dialog. The click goes
        /// on only if a profile exists once the dialog closes.
        /// </summary>
        private void BtnFollowingAuthor_MouseClick(object sender, MouseEventArgs e)
        {
            if (!PublishChartService.IsUserHavePublisherProfile)
            {
                new PublishChartPublisherProfileDialog().ShowDialog(this);
                if (!PublishChartService.IsUserHavePublisherProfile)
                {
                    return;
                }
            }

            if (!_publisherProfile.Following)
            {
                // The local flag and the button visuals change as soon as the service call
                // returns, without waiting for a confirmed server state. The next profile fetch
                // sets them from the server again.
                AnalysisService.Instance.FollowAuthor(AuthorIdentifier);
                _publisherProfile.Following = true;
                btnFollowingAuthor.ButtonImage = ObtaRia.Main.CurrentTheme.Community_HoverAuthorFollowed;
                btnFollowingAuthor.ButtonImageHover = ObtaRia.Main.CurrentTheme.Community_HoverAuthorFollowed;
                btnFollowingAuthor.ButtonText = TcTextTranslation.ArabizingFormText("B", 13);
                btnFollowingAuthor.ButtonForeColor = ObtaRia.Main.CurrentTheme.Community_AuthorFollowState_TextHovered;
                // Refresh forces an immediate repaint so the new image and text appear before the
                // handler returns.
                btnFollowingAuthor.Refresh();
                return;
            }

            AnalysisService.Instance.UnFollowAnalyst(AuthorIdentifier);
            _publisherProfile.Following = false;
            btnFollowingAuthor.ButtonImage = ObtaRia.Main.CurrentTheme.Community_IdleFollowAuthor;
            btnFollowingAuthor.ButtonImageHover = ObtaRia.Main.CurrentTheme.Community_HoverFollowAuthor;
            btnFollowingAuthor.ButtonForeColor = ObtaRia.Main.CurrentTheme.TextButton_ButtonForeColor;
            btnFollowingAuthor.ButtonText = TcTextTranslation.ArabizingFormText("B", 14);
            btnFollowingAuthor.Refresh();
        }

        /// <summary>
        /// Runs whenever the AutoSize name label changes size after new text. It keeps the follow
        /// button 10 pixels right of the name, and the experience text 10 pixels below the button.
        /// </summary>
        private void LblName_SizeChanged(object sender, EventArgs e)
        {
            lbl_ExperienceStatus.Top = lbl_AuthorName.Bottom + 5;
            btnFollowingAuthor.Location = new Point(lbl_AuthorName.Right + 10, lbl_AuthorName.Top + 5);

            if (GlobalFlags.IsArabic)
            {
                // In Arabic, the name is moved so its right edge sits 10 pixels left of the
                // mirrored avatar. With the avatar at 420 and a 200-pixel name, the left edge is
                // 210. The button then goes to 210 - 10 - 75 = 125.
                lbl_AuthorName.Location = new Point(pb_ToolTipAuthorImage.Left - 10 - lbl_AuthorName.Width, lbl_AuthorName.Top);
            }

            if (GlobalFlags.IsArabic)
            {
                btnFollowingAuthor.Location = new Point(lbl_AuthorName.Left - 10 - btnFollowingAuthor.Width, btnFollowingAuthor.Top);
            }

            // This overrides the first Top assignment, so it is the button's bottom, not the
            // name's, that decides where the experience text starts.
            lbl_ExperienceStatus.Top = btnFollowingAuthor.Bottom + 10;
        }

        /// <summary>
        /// Switches to CenterImage and replaces the downloaded picture with a copy scaled to the
        /// 120 by 120 box, filling with the card's BackColor, so the image is not stretched.
        /// </summary>
        private void ToolTipAuthorImage_LoadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            pb_ToolTipAuthorImage.SizeMode = PictureBoxSizeMode.CenterImage;
            pb_ToolTipAuthorImage.Image = DrawingUtils.ScaleImage(pb_ToolTipAuthorImage.Image, pb_ToolTipAuthorImage.Size, BackColor);
        }
    }
}
