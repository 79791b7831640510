/*
 * Builds one card that previews a single cloud workspace: a header with title and date, a
 * thumbnail, author and download count, a one-line description, and Open, Share, Edit and Delete
 * buttons. The constructor runs InitializeComponent to set the base size, then InitDesign creates
 * and positions every child from that size, then fills in the texts and colours from the
 * CloudWorkSpaceInfo, and finally mirrors all positions for Arabic. Every child reports mouse
 * enter and leave to one shared hover flag, which switches the rounded border colour. The
 * description and author labels also show tooltips through the shared ToolTipService. Button
 * clicks are logged and then passed upward as events carrying the same workspace info.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo;
using FenvoVo.CustomControls;
using TickerChartLive.Services.CloudWorkSpaces;
using ObtaRia;
using Common.ServerLogger;
using FenvoVo.ToolTips;
using TickerChartLive.Views.ToolTips.CloudWorkSpace;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.CloudWorkSpaces
{
    /// <summary>
    /// Each instance shows exactly one workspace, fixed at construction; nothing here replaces
    /// mWorkSpaceInfo later, so showing another workspace means building a new control.
    /// </summary>
    public class PreviewWorkSpaceControl : UserControl
    {
        #region Events

        /// <summary>
        /// Each of the four events is raised only from its own button's click handler. It passes
        /// the stored workspace info, so subscribers never need to reach back into the control.
        /// </summary>
        public event DelegateActionClicked OpenWorkSpaceClicked;
        public event DelegateActionClicked ShareWorkSpaceClicked;
        public event DelegateActionClicked EditWorkSpaceClicked;
        public event DelegateActionClicked DeleteWorkSpaceClicked;

        /// <summary>
        /// Shared signature for all four action events; the argument is the workspace this card was
        /// built with.
        /// </summary>
        public delegate void DelegateActionClicked(CloudWorkSpaceInfo workSpaceInfo);

        #endregion

        #region Fields

        /// <summary>
        /// Shows if mouse is over the control or not.
        /// </summary>
        private bool mIsMouseHover;

        /// <summary>
        /// true if description is diaplyed with ttrimming(...)
        /// false otherwise.
        /// </summary>
        private bool mbIsDescriptionTrimmed;

        /// <summary>
        /// Full description text, without trimming.
        /// </summary>
        private string mDescription;

        /// <summary>
        /// WorkSpaceInfo have saved before.
        /// </summary>
        private CloudWorkSpaceInfo mWorkSpaceInfo;

        /// <summary>
        /// Child controls are created in code in InitDesign rather than by the designer. They are
        /// null until the constructor has called it.
        /// </summary>
        internal CustomGroupBox grpAll;
        internal Panel pnlDetails;
        internal CustomLabel lblName;
        internal CustomLabel lblDate;
        internal CustomHorizentalSeparator srpFirst;
        internal PictureBox pcbPano;
        internal CustomHorizentalSeparator srpSecond;
        internal CustomLinkLabel lnkAuthor;
        internal CustomLabel lblDownloadCount;
        internal CustomLabel lblDescription;
        internal CustomTextButton btnOpen;
        internal CustomTextButton btnShare;
        internal CustomTextButton btnEdit;
        internal CustomTextButton btnDelete;

        /// <summary>
        /// Holds designer components only; the child controls are owned through the Controls
        /// collections instead.
        /// </summary>
        private IContainer components;

        #endregion

        #region Constructor and Initialization

        /// <summary>
        /// The order below matters: size first, then children, then texts, then mirroring.
        /// UpdateLayout uses current widths, and lnkAuthor sizes itself to its text.
        /// </summary>
        public PreviewWorkSpaceControl(CloudWorkSpaceInfo workSpaceInfo)
        {
            // Sets ClientSize to 338x310. InitDesign derives every width from this, so grpAll
            // becomes 337 wide and children spanning it 317 wide.
            InitializeComponent();
            // Must be stored before InitDesign, which reads IsSharedToMe to decide which buttons
            // and the author link are visible.
            this.mWorkSpaceInfo = workSpaceInfo;
            InitDesign();
            // Sets RightToLeft before any text is assigned, so labels render Arabic text in the
            // right direction from the start.
            SetControlsDirection();
            this.lblName.Text = mWorkSpaceInfo.Title;
            this.lblDate.Text = ConversionUtils.ToString(mWorkSpaceInfo.LastUpdatedDate, TextTranslationConstants.CloudWorkSpaces_Language_LocalDateFormat);
            // Loads the thumbnail in the background; until it arrives, or when no URL is given,
            // the theme's default thumbnail set in InitDesign stays visible.
            if (!string.IsNullOrEmpty(mWorkSpaceInfo.ThumbnailURL))
                this.pcbPano.LoadAsync(mWorkSpaceInfo.ThumbnailURL);

            // The author stays empty for workspaces that are not shared with the user; the link is
            // hidden for them anyway. With a nickname the result reads like "Owner (Nick)",
            // otherwise just the owner name.
            string author = "";
            if (mWorkSpaceInfo.IsSharedToMe)
            {
                author = mWorkSpaceInfo.OwnerName;

                if (!string.IsNullOrEmpty(mWorkSpaceInfo.OwnerNickName))
                    author += " (" + mWorkSpaceInfo.OwnerNickName + ")";
            }
            // The translated format text receives the author string as its only argument; the
            // result is then forced to right-to-left when Arabic is active.
            this.lnkAuthor.Text = TextUtils.InforceRightToLeftDirectionForArarbicString(GlobalFlags.IsArabic, string.Format(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(TextTranslationConstants.CloudWorkSpaces_WorkSpace_Author, 15), author));
            // Download count is formatted with the long-number format before being inserted into
            // the translated text.
            this.lblDownloadCount.Text = string.Format(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(TextTranslationConstants.CloudWorkSpaces_WorkSpace_DownloadCount, 16), ConversionUtils.ToString(mWorkSpaceInfo.DownloadCount, TextTranslationConstants.CloudWorkSpaces_LongNumber_Language_Format));

            // Set the Description.
            if (!string.IsNullOrEmpty(mWorkSpaceInfo.Description))
                mDescription = mWorkSpaceInfo.Description;
            else
                mDescription = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(TextTranslationConstants.CloudWorkSpaces_WorkSpace_NoDescription, 22);

            // Trims the description to fit the label's size with a single line, measured with the
            // label's own font and graphics, so the card height never grows with long
            // descriptions.
            if (!this.lblDescription.IsDisposed)
            {
                using (Graphics graphics = this.lblDescription.CreateGraphics())
                {
                    this.lblDescription.Text = TextUtils.TrimTextToASpecificSize(graphics, mDescription, this.lblDescription.Font, this.lblDescription.Size, 1, TextUtils.ElipsisType.None);
                }
            }
            // Trimming is detected by comparing the shown text with the full text; only when they
            // differ do the description mouse handlers show the full text as a tooltip.
            this.mbIsDescriptionTrimmed = lblDescription.Text != mDescription;

            // Three-way background choice: shared with the user wins first, then workspaces the
            // user has shared, and every other case gets the private colour.
            this.grpAll.BodyBackColor = (this.mWorkSpaceInfo.IsSharedToMe ? ObtaRia.Main.CurrentTheme.ctrl_CloudWorkSpace_PreviewWorkSpace_GrpAll_SharedWithMe_BackColor : this.mWorkSpaceInfo.AccessType == WorkSpace_AccessType.Shared ? ObtaRia.Main.CurrentTheme.ctrl_CloudWorkSpace_PreviewWorkSpace_GrpAll_MyShare_BackColor : ObtaRia.Main.CurrentTheme.ctrl_CloudWorkSpace_PreviewWorkSpace_GrpAll_Private_BackColor);

            // Mirroring runs last because it uses each child's final width; lnkAuthor is AutoSize
            // and its width only settles once its text is set.
            UpdateLayout();
        }

        /// <summary>
        /// Lays out the children top to bottom, each one placed relative to the one above it. The
        /// final heights are computed at the end from the lowest button, so moving any row shifts
        /// all rows beneath it.
        /// </summary>
        private void InitDesign()
        {
            // Layout is suspended while dozens of properties change, then resumed once at the end.
            this.SuspendLayout();

            #region grpAll

            this.grpAll = new CustomGroupBox();
            // grpAll fills the control with a one-pixel margin, 337x309 at the initial size; its
            // height is replaced near the end once the content height is known.
            this.Controls.Add(this.grpAll);
            this.grpAll.Location = new Point(0, 0);
            this.grpAll.Size = new Size(this.Width - 1, this.Height - 1);
            this.grpAll.ShowBorder = true;
            this.grpAll.RoundedUpSharpBottomRectangle = true;
            this.grpAll.BorderRoundingRadius = 10;

            // Every child wires the same enter and leave handlers, so the border stays highlighted
            // while the pointer is over any part of the card, not only its background.
            this.grpAll.MouseEnter += _MouseEnter;
            this.grpAll.MouseLeave += _MouseLeave;

            #endregion

            #region pnlDetails

            this.pnlDetails = new Panel();
            // The details panel starts 40 pixels down, leaving the header band for lblName and
            // lblDate, which sit directly on grpAll.
            this.pnlDetails.Location = new Point(1, 40);
            this.pnlDetails.Size = new Size(this.grpAll.Width - 2, this.grpAll.Height - 40);
            this.pnlDetails.BackColor = ObtaRia.Main.CurrentTheme.ctrl_CloudWorkSpace_PreviewWorkSpace_PnlDetails_BackColor;
            this.pnlDetails.BorderStyle = BorderStyle.None;

            this.pnlDetails.MouseEnter += _MouseEnter;
            this.pnlDetails.MouseLeave += _MouseLeave;

            #endregion

            #region lblName

            this.lblName = new CustomLabel();
            this.lblName.BackColor = Color.Transparent;
            // Title occupies the left 240 pixels of the header, 37 high, at the same top as the
            // date.
            this.lblName.Location = new Point(10, 2);
            this.lblName.Size = new Size(240, 37);
            this.lblName.TabStop = false;
            this.lblName.LabelForeColor = ObtaRia.Main.CurrentTheme.LabelsForeColor;
            this.lblName.FontMapper = ObtaRia.Main.CurrentTheme.LargeBoldFont;
            this.lblName.NonResizableFont = true;
            this.lblName.TextAlign = ContentAlignment.MiddleLeft;
            this.lblName.BorderStyle = BorderStyle.None;

            this.lblName.MouseEnter += _MouseEnter;
            this.lblName.MouseLeave += _MouseLeave;

            #endregion

            #region lblDate

            this.lblDate = new CustomLabel();
            this.lblDate.BackColor = Color.Transparent;
            // The date takes the width left over beside the title: 338 - 240 - 5 = 93 pixels. It
            // is then right-aligned at x = 337 - 93 - 5 = 239.
            this.lblDate.Size = new Size(this.Width - this.lblName.Width - 5, 37);
            this.lblDate.Location = new Point(this.grpAll.Width - this.lblDate.Width - 5, this.lblName.Top);
            this.lblDate.TabStop = false;
            this.lblDate.TextAlign = ContentAlignment.MiddleRight;
            this.lblDate.LabelForeColor = ObtaRia.Main.CurrentTheme.LabelsForeColor;
            this.lblDate.FontMapper = ObtaRia.Main.CurrentTheme.SmallFont;
            this.lblDate.NonResizableFont = true;
            this.lblDate.BorderStyle = BorderStyle.None;

            this.lblDate.MouseEnter += _MouseEnter;
            this.lblDate.MouseLeave += _MouseLeave;

            #endregion

            #region srpFirst

            this.srpFirst = new CustomHorizentalSeparator();
            // Coordinates from here on are relative to pnlDetails, so this separator sits on the
            // panel's top edge, just under the header.
            this.srpFirst.Location = new Point(0, 0);
            this.srpFirst.Size = new Size(this.grpAll.Width, 1);
            this.srpFirst.TabStop = false;
            this.srpFirst.BackColor = this.grpAll.BorderColor;

            this.srpFirst.MouseEnter += _MouseEnter;
            this.srpFirst.MouseLeave += _MouseLeave;

            #endregion

            #region pcbPano

            this.pcbPano = new PictureBox();
            // Thumbnail begins 10 pixels below the first separator (y = 11) and is 160 high, so
            // its bottom is at 171.
            this.pcbPano.Location = new Point(10, (this.srpFirst.Bottom + 10));
            this.pcbPano.Size = new Size(this.grpAll.Width - 20, 160);
            this.pcbPano.BackColor = Color.Transparent;
            this.pcbPano.CausesValidation = false;
            this.pcbPano.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pcbPano.ForeColor = SystemColors.ActiveCaptionText;
            this.pcbPano.BorderStyle = BorderStyle.None;
            this.pcbPano.TabStop = false;

            this.pcbPano.MouseEnter += _MouseEnter;
            // Default image shown until LoadAsync finishes or when there is no thumbnail URL.
            this.pcbPano.Image = ObtaRia.Main.CurrentTheme.CloudWorkSpaces_DefaultThumbnail;
            this.pcbPano.MouseLeave += _MouseLeave;
            #endregion

            #region srpSecond

            this.srpSecond = new CustomHorizentalSeparator();
            // Second separator at y = 171 + 10 = 181, closing the thumbnail area.
            this.srpSecond.Location = new Point(0, this.pcbPano.Bottom + 10);
            this.srpSecond.Size = new Size(this.grpAll.Width, 1);
            this.srpSecond.TabStop = false;
            this.srpSecond.BackColor = this.grpAll.BorderColor;

            this.srpSecond.MouseEnter += _MouseEnter;
            this.srpSecond.MouseLeave += _MouseLeave;

            #endregion

            #region lnkAuthor

            this.lnkAuthor = new CustomLinkLabel();
            this.lnkAuthor.BackColor = Color.Transparent;
            // Author link starts 4 pixels under the second separator, at y = 186.
            this.lnkAuthor.Location = new Point(10, this.srpSecond.Bottom + 4);

            // AutoSize lets the link shrink to its text, while MaximumSize caps it at 225x30 so a
            // long name cannot run into the download count.
            this.lnkAuthor.AutoSize = true;
            this.lnkAuthor.MaximumSize = new Size(225, 30);
            this.lnkAuthor.NonResizableFont = true;
            this.lnkAuthor.FontMapper = ObtaRia.Main.CurrentTheme.LargeBoldFont;
            // Shown only for workspaces shared with the user; the owner's own cards hide it.
            this.lnkAuthor.Visible = this.mWorkSpaceInfo.IsSharedToMe;
            this.lnkAuthor.TabStop = false;
            this.lnkAuthor.TextAlign = ContentAlignment.MiddleLeft;
            this.lnkAuthor.VisitedLinkColor = ObtaRia.Main.CurrentTheme.LabelsForeColor;
            this.lnkAuthor.LinkColor = ObtaRia.Main.CurrentTheme.LabelsForeColor;
            this.lnkAuthor.ActiveLinkColor = ObtaRia.Main.CurrentTheme.LabelForeColor;
            this.lnkAuthor.BorderStyle = BorderStyle.None;

            // These handlers also raise the hover flag, and additionally show the author tooltip.
            this.lnkAuthor.MouseEnter += LnkAuthorMouseEnter;
            this.lnkAuthor.MouseLeave += LnkAuthorMouseLeave;

            #endregion

            #region lblDownloadCount

            this.lblDownloadCount = new CustomLabel();
            this.lblDownloadCount.BackColor = Color.Transparent;
            this.lblDownloadCount.Size = new Size(100, 30);
            // Right-aligned on the same row as the author: x = 337 - 100 - 10 = 227, y = 186, so
            // its bottom at 216 drives the rows below.
            this.lblDownloadCount.Location = new Point(this.grpAll.Width - this.lblDownloadCount.Width - 10, this.lnkAuthor.Top);
            this.lblDownloadCount.TabStop = false;
            this.lblDownloadCount.TextAlign = ContentAlignment.MiddleRight;
            this.lblDownloadCount.FontMapper = ObtaRia.Main.CurrentTheme.SmallFont;
            this.lblDownloadCount.NonResizableFont = true;
            this.lblDownloadCount.LabelForeColor = ObtaRia.Main.CurrentTheme.LabelsForeColor;
            this.lblDownloadCount.BorderStyle = BorderStyle.None;

            this.lblDownloadCount.MouseEnter += _MouseEnter;
            this.lblDownloadCount.MouseLeave += _MouseLeave;
            #endregion

            #region lblDescription

            this.lblDescription = new CustomLabel();
            this.lblDescription.Size = new Size(this.grpAll.Width - 20, 40);
            // Description sits 5 pixels under the download count (y = 221), 317x40; the
            // constructor trims the text to this size.
            this.lblDescription.Location = new Point(10, this.lblDownloadCount.Bottom + 5);
            this.lblDescription.BackColor = Color.Transparent;
            this.lblDescription.NonResizableFont = true;
            this.lblDescription.TabStop = false;
            this.lblDescription.LabelForeColor = ObtaRia.Main.CurrentTheme.LabelsForeColor;
            this.lblDescription.BorderStyle = BorderStyle.None;

            // The description uses its own handlers, which toggle the full-text tooltip when the
            // text was trimmed.
            this.lblDescription.MouseEnter += lblDescription_MouseEnter;
            this.lblDescription.MouseLeave += lblDescription_MouseLeave;
            #endregion

            #region btnOpen

            this.btnOpen = new CustomTextButton();
            this.btnOpen.BackColor = Color.Transparent;
            // First button row starts 10 pixels under the description, at (10, 271), 75x22.
            this.btnOpen.Location = new Point(this.lblDescription.Location.X, this.lblDescription.Bottom + 10);
            this.btnOpen.Size = new Size(75, 22);
            this.btnOpen.ShowInCenter = true;
            this.btnOpen.NonResizableFont = true;
            this.btnOpen.ButtonFont = ObtaRia.Main.CurrentTheme.NormalBoldFont;
            this.btnOpen.TabStop = true;
            this.btnOpen.TabIndex = 0;
            this.btnOpen.ButtonForeColorHover = ObtaRia.Main.CurrentTheme.LabelForeColor;
            this.btnOpen.ButtonForeColor = ObtaRia.Main.CurrentTheme.LabelsForeColor;
            this.btnOpen.ButtonImage = ObtaRia.Main.CurrentTheme.CloudWorkSpaces_Open;
            this.btnOpen.ButtonImageHover = ObtaRia.Main.CurrentTheme.CloudWorkSpaces_Open;
            this.btnOpen.ButtonText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(TextTranslationConstants.CloudWorkSpaces_WorkSpace_Open, 11);
            this.btnOpen.ButtonClicked += this.btnOpen_ButtonClick;

            this.btnOpen.MouseEnter += _MouseEnter;
            this.btnOpen.MouseLeave += _MouseLeave;
            this.btnOpen.BorderStyle = BorderStyle.None;
            #endregion

            #region btnShare

            this.btnShare = new CustomTextButton();
            this.btnShare.BackColor = Color.Transparent;
            // Each following button is placed from the right edge of the previous one, with a
            // 6-pixel gap, at the same top as Open. The positions stay the same even when these
            // buttons are hidden.
            this.btnShare.Location = new Point(this.btnOpen.Right + 6, this.btnOpen.Top);
            this.btnShare.NonResizableFont = true;
            this.btnShare.Size = this.btnOpen.Size;
            this.btnShare.ShowInCenter = true;
            this.btnShare.ButtonFont = ObtaRia.Main.CurrentTheme.NormalBoldFont;
            this.btnShare.TabStop = true;
            // AutoSize may change the width after the size copied from btnOpen, which moves the
            // Right edge that btnEdit is placed from.
            this.btnShare.AutoSize = true;
            this.btnShare.TabIndex = 1;
            // Share, Edit and Delete appear only for the user's own workspaces; shared-with-me
            // cards show Open alone.
            this.btnShare.Visible = !this.mWorkSpaceInfo.IsSharedToMe;
            this.btnShare.ButtonForeColorHover = ObtaRia.Main.CurrentTheme.LabelForeColor;
            this.btnShare.ButtonForeColor = ObtaRia.Main.CurrentTheme.LabelsForeColor;
            this.btnShare.ButtonText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(TextTranslationConstants.CloudWorkSpaces_WorkSpace_Share, 12);
            this.btnShare.ButtonImage = ObtaRia.Main.CurrentTheme.CloudWorkSpaces_Share;
            this.btnShare.ButtonImageHover = ObtaRia.Main.CurrentTheme.CloudWorkSpaces_Share;
            this.btnShare.ButtonClicked += this.btnShare_ButtonClick;

            this.btnShare.MouseEnter += _MouseEnter;
            this.btnShare.MouseLeave += _MouseLeave;
            this.btnShare.BorderStyle = BorderStyle.None;
            #endregion

            #region btnEdit

            this.btnEdit = new CustomTextButton();
            this.btnEdit.BackColor = Color.Transparent;
            // Placed from btnShare's Right, so the position depends on Share's size even when
            // Share is hidden.
            this.btnEdit.Location = new Point(this.btnShare.Right + 6, this.btnOpen.Top);
            this.btnEdit.NonResizableFont = true;
            this.btnEdit.ButtonFont = ObtaRia.Main.CurrentTheme.NormalBoldFont;
            this.btnEdit.TabStop = true;
            this.btnEdit.ShowInCenter = true;
            this.btnEdit.Size = this.btnOpen.Size;
            this.btnEdit.AutoSize = true;
            this.btnEdit.TabIndex = 2;
            this.btnEdit.Visible = !this.mWorkSpaceInfo.IsSharedToMe;
            this.btnEdit.ButtonForeColorHover = ObtaRia.Main.CurrentTheme.LabelForeColor;
            this.btnEdit.ButtonForeColor = ObtaRia.Main.CurrentTheme.LabelsForeColor;
            this.btnEdit.ButtonText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(TextTranslationConstants.CloudWorkSpaces_WorkSpace_Edit, 13);
            this.btnEdit.ButtonImage = ObtaRia.Main.CurrentTheme.EditImage;
            this.btnEdit.ButtonImageHover = ObtaRia.Main.CurrentTheme.EditImage;
            this.btnEdit.ButtonClicked += this.btnEdit_ButtonClick;

            this.btnEdit.MouseEnter += _MouseEnter;
            this.btnEdit.MouseLeave += _MouseLeave;
            this.btnEdit.BorderStyle = BorderStyle.None;
            #endregion

            #region btnDelete

            this.btnDelete = new CustomTextButton();
            this.btnDelete.BackColor = Color.Transparent;
            // Uses a 5-pixel gap instead of 6; this depends on btnEdit's final Right edge.
            this.btnDelete.Location = new Point(this.btnEdit.Right + 5, this.btnOpen.Top);
            this.btnDelete.NonResizableFont = true;
            this.btnDelete.ButtonFont = ObtaRia.Main.CurrentTheme.NormalBoldFont;
            this.btnDelete.Size = this.btnOpen.Size;
            this.btnDelete.TabStop = true;
            this.btnDelete.ShowInCenter = true;
            this.btnDelete.AutoSize = true;
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Visible = !this.mWorkSpaceInfo.IsSharedToMe;
            this.btnDelete.ButtonForeColorHover = ObtaRia.Main.CurrentTheme.LabelForeColor;
            this.btnDelete.ButtonForeColor = ObtaRia.Main.CurrentTheme.LabelsForeColor;
            this.btnDelete.ButtonText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(TextTranslationConstants.CloudWorkSpaces_WorkSpace_Delete, 14);
            this.btnDelete.ButtonImage = ObtaRia.Main.CurrentTheme.DeleteImage;
            this.btnDelete.ButtonImageHover = ObtaRia.Main.CurrentTheme.DeleteImage;
            this.btnDelete.ButtonClicked += this.BtnDelete_ButtonClick;

            this.btnDelete.MouseEnter += _MouseEnter;
            this.btnDelete.MouseLeave += _MouseLeave;
            this.btnDelete.BorderStyle = BorderStyle.None;
            #endregion

            // Heights follow the lowest button: panel = 293 + 15 = 308, group box = 308 + 41 =
            // 349, control = 349 + 5 = 354 at the initial size.
            this.pnlDetails.Height = this.btnOpen.Bottom + 15;
            this.grpAll.Height = this.pnlDetails.Height + 41;
            this.Height = this.grpAll.Bottom + 5;

            // Children are added only after all positions are set, so each one appears at its
            // final place under the suspended layout.
            this.pnlDetails.Controls.Add(this.srpFirst);
            this.pnlDetails.Controls.Add(this.pcbPano);
            this.pnlDetails.Controls.Add(this.srpSecond);
            this.pnlDetails.Controls.Add(this.lnkAuthor);
            this.pnlDetails.Controls.Add(this.lblDownloadCount);
            this.pnlDetails.Controls.Add(this.lblDescription);
            this.pnlDetails.Controls.Add(this.btnOpen);
            this.pnlDetails.Controls.Add(this.btnShare);
            this.pnlDetails.Controls.Add(this.btnEdit);
            this.pnlDetails.Controls.Add(this.btnDelete);

            // The header labels belong to grpAll directly, beside the panel rather than inside it.
            this.grpAll.Controls.Add(this.lblName);
            this.grpAll.Controls.Add(this.lblDate);
            this.grpAll.Controls.Add(this.pnlDetails);

            // Resumes layout and forces one layout pass so every added child is placed at once.
            this.ResumeLayout();
            this.PerformLayout();
        }

        /// <summary>
        /// Shows the tooltip of author.
        /// </summary>
        private void LnkAuthorMouseEnter(object sender, EventArgs eventArgs)
        {
            // Keeps the border highlight on while the pointer is over the author link.
            _MouseEnter(sender, eventArgs);

            // The shared tooltip instance must get the owner identifier before Show, otherwise it
            // would show the previous card's author.
            CloudWorkSpaceAuthorToolTip.Instance.AuthorIdentifier = this.mWorkSpaceInfo.OwnerIdentifier;
            // The tooltip is anchored to the link's bounds, converted from panel coordinates to
            // screen coordinates.
            ToolTipService.Instance.Show(CloudWorkSpaceAuthorToolTip.Instance, this.pnlDetails, this.pnlDetails.RectangleToScreen(this.lnkAuthor.Bounds));
        }

        /// <summary>
        /// Hides the tooltip of author.
        /// </summary>
        private void LnkAuthorMouseLeave(object sender, EventArgs eventArgs)
        {
            // Hides by tooltip type rather than by instance, which closes whatever author tooltip
            // is showing.
            _MouseLeave(sender, eventArgs);
            ToolTipService.Instance.Hide(ToolTipType.CloudWorkSpaceAuthor);
        }

        /// <summary>
        /// Sets the right abnd condition for the control.
        /// </summary>
        private void SetControlsDirection()
        {
            // Non-Arabic sessions keep the default left-to-right direction and return at once.
            if (!GlobalFlags.IsArabic)
                return;

            this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        }

        /// <summary>
        /// Updates the layout of control in case arabic.
        /// </summary>
        private void UpdateLayout()
        {
            // Only Arabic sessions are mirrored; otherwise the positions from InitDesign stay as
            // they are.
            if (!GlobalFlags.IsArabic)
                return;

            // Mirrors horizontally with newX = parentWidth - x - width, keeping Y. For grpAll this
            // gives 338 - 0 - 337 = 1.
            this.grpAll.Location = new Point(this.Width - this.grpAll.Location.X - this.grpAll.Width, this.grpAll.Location.Y);
            // All inner controls are mirrored against grpAll's width, including the children of
            // pnlDetails. For example, lblName moves from x 10 to 337 - 10 - 240 = 87.
            this.pnlDetails.Location = new Point(this.grpAll.Width - this.pnlDetails.Location.X - this.pnlDetails.Width, this.pnlDetails.Location.Y);
            this.lblName.Location = new Point(this.grpAll.Width - this.lblName.Location.X - this.lblName.Width, this.lblName.Location.Y);
            this.lblDate.Location = new Point(this.grpAll.Width - this.lblDate.Location.X - this.lblDate.Width, this.lblDate.Location.Y);
            this.srpFirst.Location = new Point(this.grpAll.Width - this.srpFirst.Location.X - this.srpFirst.Width, this.srpFirst.Location.Y);
            this.pcbPano.Location = new Point(this.grpAll.Width - this.pcbPano.Location.X - this.pcbPano.Width, this.pcbPano.Location.Y);
            this.srpSecond.Location = new Point(this.grpAll.Width - this.srpSecond.Location.X - this.srpSecond.Width, this.srpSecond.Location.Y);
            this.lnkAuthor.Location = new Point(this.grpAll.Width - this.lnkAuthor.Location.X - this.lnkAuthor.Width, this.lnkAuthor.Location.Y);
            this.lblDownloadCount.Location = new Point(this.grpAll.Width - this.lblDownloadCount.Location.X - this.lblDownloadCount.Width, this.lblDownloadCount.Location.Y);
            this.lblDescription.Location = new Point(this.grpAll.Width - this.lblDescription.Location.X - this.lblDescription.Width, this.lblDescription.Location.Y);
            this.btnOpen.Location = new Point(this.grpAll.Width - this.btnOpen.Location.X - this.btnOpen.Width, this.btnOpen.Location.Y);
            this.btnShare.Location = new Point(this.grpAll.Width - this.btnShare.Location.X - this.btnShare.Width, this.btnShare.Location.Y);
            this.btnEdit.Location = new Point(this.grpAll.Width - this.btnEdit.Location.X - this.btnEdit.Width, this.btnEdit.Location.Y);
            this.btnDelete.Location = new Point(this.grpAll.Width - this.btnDelete.Location.X - this.btnDelete.Width, this.btnDelete.Location.Y);
        }

        #region Open Button

        /// <summary>
        /// Logs the click first, so the action is recorded even when no subscriber is attached.
        /// </summary>
        private void btnOpen_ButtonClick(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.CloudWorkSpaces_ClickOnPreviewPage_Open);

            // The null check prevents a NullReferenceException when nobody subscribed; the Share,
            // Edit and Delete handlers below follow the same pattern.
            if (OpenWorkSpaceClicked != null) // Fire WorkSpace to upper layer.
                OpenWorkSpaceClicked(this.mWorkSpaceInfo);
        }

        #endregion

        #region Share Button

        private void btnShare_ButtonClick(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.CloudWorkSpaces_ClickOnPreviewPage_Share);

            if (ShareWorkSpaceClicked != null) // Fire WorkSpace to upper layer.
                ShareWorkSpaceClicked(this.mWorkSpaceInfo);
        }

        #endregion

        #region Edit Button

        private void btnEdit_ButtonClick(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.CloudWorkSpaces_ClickOnPreviewPage_Edit);

            if (EditWorkSpaceClicked != null) // Fire WorkSpace to upper layer.
                EditWorkSpaceClicked(this.mWorkSpaceInfo);
        }

        #endregion

        #region Delete Button

        private void BtnDelete_ButtonClick(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.CloudWorkSpaces_ClickOnPreviewPage_Delete);

            if (DeleteWorkSpaceClicked != null) // Fire WorkSpace to upper layer.
                DeleteWorkSpaceClicked(this.mWorkSpaceInfo);
        }

        #endregion

        #endregion

        /// <summary>
        /// Shared by almost every child; it only sets the hover flag, and the setter does the
        /// repainting.
        /// </summary>
        private void _MouseEnter(object sender, EventArgs e)
        {
            // Moving between two children fires leave then enter, so the border briefly switches
            // off and back on.
            this.IsMouseHover = true;
        }

        private void _MouseLeave(object sender, EventArgs e)
        {
            this.IsMouseHover = false;
        }

        #region Properties

        /// <summary>
        /// Sets the MouseHover.
        /// </summary>
        public bool IsMouseHover
        {
            set
            {
                // Repaints the border only when the flag actually changes, which avoids extra
                // invalidations from repeated enter events.
                if (this.mIsMouseHover != value)
                {
                    this.mIsMouseHover = value;
                    UpdateBorderColor();
                }
            }
        }

        #endregion

        /// <summary>
        /// Update the color of the border.
        /// </summary>
        private void UpdateBorderColor()
        {
            // change border color if mouse in in or out
            if (this.mIsMouseHover == true)
                this.grpAll.BorderColor = ObtaRia.Main.CurrentTheme.ListBox_SelectedItem_BorderColor;
            else
                this.grpAll.BorderColor = ObtaRia.Main.CurrentTheme.GroupBox_BorderColor;

            // refresh control visibility to paint border color accordingly
            this.grpAll.Invalidate();
        }

        #region LblDescription MouseLeave

        /// <summary>
        /// Restores the trimmed view once the pointer leaves the description.
        /// </summary>
        private void lblDescription_MouseLeave(object sender, EventArgs e)
        {
            _MouseLeave(sender, e);

            // Untrimmed descriptions never open a tooltip, so there is nothing to hide.
            if (this.mbIsDescriptionTrimmed == true)
            {
                // Hides by the CustomText type, which closes the shared text tooltip whichever
                // control opened it.
                ToolTipService.Instance.Hide(ToolTipType.CustomText);

                // refresh control visibility so the description (label) revert back to normal text (with text trimmer '...' inserted in it)
                this.Invalidate();
            }
        }

        #endregion

        #region LblDescription MouseEnter

        private void lblDescription_MouseEnter(object sender, EventArgs e)
        {
            _MouseEnter(sender, e);

            // The tooltip is needed only when the label shows a cut-down version of the text.
            if (this.mbIsDescriptionTrimmed == true)
            {
                // The full stored text goes into the shared tooltip instance, not the trimmed
                // label text.
                CustomTextToolTip.Instance.ToolTipText = this.mDescription;
                ToolTipService.Instance.Show(CustomTextToolTip.Instance, pnlDetails, GetToolTipLocation());

                // refresh control visibility so the description (label) displays as full text without trimmer '...'
                this.Invalidate();
            }
        }
        #endregion

        private Point GetToolTipLocation()
        {
            Rectangle descBounds = this.lblDescription.Bounds;
            // Places the tooltip just above the description: Y = label top - 5 - tooltip height.
            // For example, 221 - 5 - 50 = 166 for a 50-pixel-high tooltip.
            Point location = new Point(0, descBounds.Y - 5 - CustomTextToolTip.Instance.Height);

            // In Arabic the tooltip's right edge lines up with the label's width, so it grows
            // leftward from the right side.
            if (GlobalFlags.IsArabic)
                location = new Point(descBounds.Width - CustomTextToolTip.Instance.Width, location.Y);

            // The point is in pnlDetails coordinates, the parent of lblDescription, so it is
            // converted through the panel to screen coordinates.
            return this.pnlDetails.PointToScreen(location);
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the child controls are released by the
            // base Control disposal through the Controls collection.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs before InitDesign; the 338x310 client size set here is the base every child size
        /// and position is computed from.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(338, 310);
        }
    }
}
