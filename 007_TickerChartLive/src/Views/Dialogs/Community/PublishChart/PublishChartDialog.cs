/*
 * Collects a title, description, related URL, YouTube link, access type, categories and tags, and
 * sends them to the publish service either as a new chart publication or as an update to an
 * existing idea. The constructor used picks the mode: the string constructor edits an idea by
 * name, and the chart constructor publishes the given chart screen. On load the dialog checks for
 * a publisher profile and then runs a chain of background requests, each started from the previous
 * callback: the update-permission check (edit only), then categories, then idea info (edit only).
 * The loading panel stays up until that chain ends. The publish button validates the fields,
 * builds the info object and starts the request. Its callback shows a success dialog, closes with
 * OK and, for new publications, logs a metric. In Arabic mode the layout is mirrored and the
 * publishing panel's children are repositioned whenever they change size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Common.ServerLogger;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Loaders.Community.PublishChart;
using TickerChartLive.Services.Community.PublishChart;
using TickerChartLive.Views.Controls.Community.PublishChart;
using TickerChartLive.Services.TextTranslation;


namespace TickerChartLive.Views.Dialogs.Community.PublishChart
{
    public class PublishChartDialog : FenvoVo.CustomControls.CustomDialogBox
    {
        
        #region Members

        /// <summary>
        /// Name of the idea being edited. Only the string constructor sets it; it is sent to the
        /// permission and info requests and copied into the update object.
        /// </summary>
        private string m_IdeaName;
        /// <summary>
        /// True only when built through the string constructor. OnLoad, both category and idea-info
        /// callbacks, btnPublish_Click and PublishChartCallBack all branch on it.
        /// </summary>
        private readonly bool m_IsEditIdea;
        /// <summary>
        /// Only the chart constructor sets this, so it is null in edit mode. btnPublish_Click reads
        /// it only on the new-publish branch, for the company symbol and intervals.
        /// </summary>
        private readonly Screens.Chart.ChartScreen m_ChartScreen;
        /// <summary>
        /// Read during InitDesigner for the icon and its vertical offset, and during
        /// SetControlsText for the views label text, so it must be assigned before
        /// DefaultConstructor runs. In edit mode it keeps its default of false.
        /// </summary>
        private readonly bool containsUnsupportedStuff;
        /// <summary>
        /// Copied into the new idea and used for the publish metric. It plays no part in edit mode.
        /// </summary>
        private readonly bool containsCustomIndicators;
        /// <summary>
        /// Tags handed in by the caller and applied to ctrlTags once categories arrive. In edit
        /// mode it is null, and GetIdeaInfoCallBack later replaces the tags with the server's.
        /// </summary>
        private List<string> lstPredefinedTags;

        #endregion

        #region Constructor & initialization

        /// <summary>
        /// Edit-mode constructor. The mode fields are set first so that everything
        /// DefaultConstructor wires up sees edit mode.
        /// </summary>
        public PublishChartDialog(string ideaName)
        {
            m_IdeaName = ideaName;
            m_IsEditIdea = true;
            DefaultConstructor();
            // These run after DefaultConstructor so they override the visibility set in
            // InitDesigner. lbl_Uploaded_Comments_Label stays visible.
            // txtYoutubeVideo_TextBox_TextChanged sets the last two back to visible whenever it
            // runs with non-empty text.
            lbl_Uploaded_ByUsername_Label.Visible = false;
            pctureUploadedByIcon.Visible = false;
            lbl_Uploaded_Favorite_Label.Visible = false;
            pcture_Uploaded_Favorite_Icon.Visible = false;
            lbl_Uploaded_Views_Label.Visible = false;
            pctureUploadedDonatesIcon.Visible = false;
            lbl_Uploaded_Donates_Label.Visible = false;
        }

        /// <summary>
        /// New-publish constructor, for the given chart screen.
        /// </summary>
        public PublishChartDialog(Screens.Chart.ChartScreen chartScreen, List<string> lstPredefinedTags, bool containsUnsupportedStuff, bool containsCustomIndicators)
        {
            m_ChartScreen = chartScreen;

            // Assigned before DefaultConstructor because InitDesigner and SetControlsText read
            // containsUnsupportedStuff. If it were assigned afterwards, both would see false and
            // show the interactive-chart icon and text.
            this.containsUnsupportedStuff = containsUnsupportedStuff;
            this.containsCustomIndicators = containsCustomIndicators;
            this.lstPredefinedTags = lstPredefinedTags;
            DefaultConstructor();
        }

        /// <summary>
        /// Shared setup for both constructors. The order matters: InitializeComponent sets
        /// ClientSize, which InitDesigner reads through Width and Height to size the description
        /// box, the publishing panel and the bottom buttons. Texts are assigned after layout, and
        /// mirroring runs last, on the finished positions.
        /// </summary>
        private void DefaultConstructor()
        {
            // Must come first so the form has its 900 by 684 client size before any control is
            // placed relative to Width or Height.
            InitializeComponent();
            InitDesigner();
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            SetControlsDirection();
            SetControlsText();
            UpdateLayout();
            // The server request chain starts only when the form loads, not during construction.
            Load += OnLoad;
            // KeyPreview lets Form_KeyDown see Escape even while a text box or other child has
            // focus.
            KeyPreview = true;
            KeyDown += Form_KeyDown;
        }

        #region Designer

        readonly Regex rx_YoutubeUrlPattern = new Regex(@"^(?:http:\/\/|https:\/\/|)(?:www\.)?(?:youtu\.be\/|youtube\.com\/(?:(?:watch)?\?(?:.*&)?v=|v\/|e\/))(([_A-Za-z0-9-]{11}))");

        /// <summary>
        /// Controls are created in field initializers, so they already exist when the constructor
        /// body runs; InitDesigner only sets their positions, sizes and handlers.
        /// </summary>
        readonly FenvoVo.CustomControls.CustomLabel lbl_IdeaTitle = new FenvoVo.CustomControls.CustomLabel();
        readonly FenvoVo.CustomControls.CustomTextBox txt_IdeaTitle = new FenvoVo.CustomControls.CustomTextBox();

        readonly FenvoVo.CustomControls.CustomLabel lbl_IdeaDescription = new FenvoVo.CustomControls.CustomLabel();
        readonly FenvoVo.CustomControls.CustomTextBox txt_IdeaDescription = new FenvoVo.CustomControls.CustomTextBox();

        readonly FenvoVo.CustomControls.CustomLabel lbl_RelatedIdeaURL = new FenvoVo.CustomControls.CustomLabel();
        readonly FenvoVo.CustomControls.CustomTextBox txt_RelatedIdeaURL = new FenvoVo.CustomControls.CustomTextBox();

        readonly FenvoVo.CustomControls.CustomLabel lbl_YoutubeVideo = new FenvoVo.CustomControls.CustomLabel();
        readonly FenvoVo.CustomControls.CustomTextBox txt_YoutubeVideo = new FenvoVo.CustomControls.CustomTextBox();
        readonly FenvoVo.CustomControls.CustomButton.CustomButton btShowDrawingSelectionDialog = new FenvoVo.CustomControls.CustomButton.CustomButton();
        readonly FenvoVo.CustomControls.CustomButton.CustomButton btDeleteDrawingsFromPc1 = new FenvoVo.CustomControls.CustomButton.CustomButton();

        readonly FenvoVo.CustomControls.CustomGroupBox grpMakeItPublicOrPrivate = new FenvoVo.CustomControls.CustomGroupBox();
        readonly FenvoVo.CustomControls.CustomLabel lbl_NewVersionInfo = new FenvoVo.CustomControls.CustomLabel();
        readonly FenvoVo.CustomControls.CustomRadioButton rdoMakeItPublic = new FenvoVo.CustomControls.CustomRadioButton();
        readonly FenvoVo.CustomControls.CustomRadioButton rdoMakeItPrivate = new FenvoVo.CustomControls.CustomRadioButton();

        /// <summary>
        /// One horizontal row under the access group. Each label or icon is placed from the right
        /// edge of the one before it, and the last icon and label are moved again when the YouTube
        /// text changes.
        /// </summary>
        readonly FenvoVo.CustomControls.CustomLabel lbl_Uploaded_ByUsername_Label = new FenvoVo.CustomControls.CustomLabel();
        readonly PictureBox pctureUploadedByIcon = new PictureBox();
        readonly FenvoVo.CustomControls.CustomLabel lbl_Uploaded_Favorite_Label = new FenvoVo.CustomControls.CustomLabel();
        readonly PictureBox pcture_Uploaded_Favorite_Icon = new PictureBox();
        readonly FenvoVo.CustomControls.CustomLabel lbl_Uploaded_Views_Label = new FenvoVo.CustomControls.CustomLabel();
        readonly PictureBox pctureUploadedDonatesIcon = new PictureBox();
        readonly FenvoVo.CustomControls.CustomLabel lbl_Uploaded_Donates_Label = new FenvoVo.CustomControls.CustomLabel();
        readonly FenvoVo.CustomControls.CustomLabel lbl_Uploaded_Comments_Label = new FenvoVo.CustomControls.CustomLabel();

        /// <summary>
        /// Right-hand panel that holds the publishing texts, categories and tags. Its children are
        /// the only controls re-aligned by pnlCategoriesAndTagsControlsLocations.
        /// </summary>
        readonly FenvoVo.CustomControls.ChartDrawingProperty.CustomPanel pnlPublishingInfo = new FenvoVo.CustomControls.ChartDrawingProperty.CustomPanel();
        FenvoVo.CustomControls.CustomLabel lbl_PublishingInfo = new FenvoVo.CustomControls.CustomLabel();
        FenvoVo.CustomControls.CustomLabel lbl_PublishingInfo_Description = new FenvoVo.CustomControls.CustomLabel();
        PublishChartCategoriesControl ctrlIdeaCategories = new PublishChartCategoriesControl();
        FenvoVo.CustomControls.CustomLabel lbl_IdeaTags = new FenvoVo.CustomControls.CustomLabel();
        /// <summary>
        /// Not created in a field initializer because its constructor takes this dialog;
        /// InitDesigner builds it.
        /// </summary>
        PublishChartTagsControl ctrlTags;

        readonly FenvoVo.CustomControls.CustomButton.CustomButton btnPublish = new FenvoVo.CustomControls.CustomButton.CustomButton();
        readonly FenvoVo.CustomControls.CustomButton.CustomButton btnCancel = new FenvoVo.CustomControls.CustomButton.CustomButton();
        /// <summary>
        /// Docked to fill the dialog and shown while requests are pending.
        /// </summary>
        readonly FenvoVo.CustomControls.CustomLoadingPanel pnlLoadingImage = new FenvoVo.CustomControls.CustomLoadingPanel();
        /// <summary>
        /// Publishing panel height captured once in InitDesigner. In Arabic mode it decides whether
        /// the panel's children have run past it, meaning a vertical scrollbar takes room.
        /// </summary>
        private int m_iPublishIdeaPanelHeight;

        /// <summary>
        /// Lays out the left column top to bottom and the right column beside it. Nearly every
        /// position is computed from the Bottom or Right of a control configured earlier, so moving
        /// a block changes everything placed after it.
        /// </summary>
        private void InitDesigner()
        {
            // Layout is suspended while about two dozen controls are positioned and added, and
            // resumed at the end.
            SuspendLayout();
            pnlLoadingImage.Location = new Point(0, 0);
            pnlLoadingImage.Dock = DockStyle.Fill;
            pnlLoadingImage.TabStop = false;
            //
            //lbl_IdeaTitle
            //
            lbl_IdeaTitle.BackColor = Color.Transparent;
            lbl_IdeaTitle.Location = new Point(20, 40);
            lbl_IdeaTitle.Size = new Size(90, 20);
            lbl_IdeaTitle.NonResizableFont = true;
            lbl_IdeaTitle.TabStop = false;
            //
            //txt_IdeaTitle
            //
            txt_IdeaTitle.HideSelection = true;
            // 5 pixels below the title label: label at y 40 with height 20 gives a bottom of 60,
            // so the box sits at y 65.
            txt_IdeaTitle.Location = new Point(lbl_IdeaTitle.Left, lbl_IdeaTitle.Bottom + 5);
            txt_IdeaTitle.SelectedText = "";
            txt_IdeaTitle.SelectionLength = 0;
            txt_IdeaTitle.SelectionStart = 0;
            txt_IdeaTitle.Size = new Size(530, 24);
            txt_IdeaTitle.TabIndex = 0;
            txt_IdeaTitle.NonResizableFont = true;
            //
            //lbl_IdeaDescription
            //
            lbl_IdeaDescription.BackColor = Color.Transparent;
            // The description label's y is 65 + 24 + 10 = 99, so the description box below it
            // starts at 124.
            lbl_IdeaDescription.Location = new Point(lbl_IdeaTitle.Location.X, txt_IdeaTitle.Bottom + 10);
            lbl_IdeaDescription.Size = new Size(90, 20);
            lbl_IdeaDescription.NonResizableFont = true;
            lbl_IdeaDescription.TabStop = false;
            //
            //txt_IdeaDescription
            //
            txt_IdeaDescription.BackColor = Color.Transparent;
            txt_IdeaDescription.Location = new Point(lbl_IdeaTitle.Left, lbl_IdeaDescription.Bottom + 5);
            // The height is whatever is left of the form's Height after the rows below, which take
            // 275 pixels. With a Height of 684 this gives 684 - 124 - 275 = 285.
            txt_IdeaDescription.Size = new Size(txt_IdeaTitle.Width, Height - txt_IdeaDescription.Top - 275);
            // Multiline is set on the inner text box, not on the wrapper control.
            txt_IdeaDescription.InnerTextBox.Multiline = true;
            txt_IdeaDescription.AutoSize = false;
            txt_IdeaDescription.BorderStyle = BorderStyle.None;
            txt_IdeaDescription.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            txt_IdeaDescription.TabIndex = 1;
            //
            //lbl_YoutubeVideo
            //
            lbl_YoutubeVideo.BackColor = Color.Transparent;
            lbl_YoutubeVideo.Location = new Point(20, txt_IdeaDescription.Bottom + 15);
            lbl_YoutubeVideo.Size = new Size(120, 20);
            lbl_YoutubeVideo.Name = "lbl_YoutubeVideo";
            lbl_YoutubeVideo.NonResizableFont = true;
            //
            //txt_YoutubeVideo
            //
            txt_YoutubeVideo.HideSelection = true;
            // Placed beside its label and 2 pixels higher so the two line up visually.
            txt_YoutubeVideo.Location = new Point(lbl_YoutubeVideo.Right + 5, lbl_YoutubeVideo.Top - 2);
            txt_YoutubeVideo.Name = "txt_YoutubeVideo";
            txt_YoutubeVideo.SelectedText = "";
            txt_YoutubeVideo.SelectionLength = 0;
            txt_YoutubeVideo.SelectionStart = 0;
            // The 163 pixels leave room for two 74-pixel buttons with three 5-pixel gaps. With
            // widths 530 and 120, the box runs from 145 to 392, the buttons from 397 to 471 and
            // 476 to 550, and the row ends at the description box's right edge, 550.
            txt_YoutubeVideo.Size = new Size(txt_IdeaDescription.Width - lbl_YoutubeVideo.Width - 163, 24);
            txt_YoutubeVideo.TabIndex = 5;
            txt_YoutubeVideo.NonResizableFont = true;
            txt_YoutubeVideo.Enabled = true;
            // Enables or disables the remove button and shows or hides the second icon and label
            // as the link appears or disappears.
            txt_YoutubeVideo.TextBox_TextChanged += txtYoutubeVideo_TextBox_TextChanged;
            //
            //btShowDrawingSelectionDialog
            //
            btShowDrawingSelectionDialog.Location = new Point(txt_YoutubeVideo.Right + 5, lbl_YoutubeVideo.Top - 1);
            btShowDrawingSelectionDialog.Name = "btShowDrawingSelectionDialog";
            btShowDrawingSelectionDialog.Size = new Size(74, 22);
            btShowDrawingSelectionDialog.TabIndex = 6;
            btShowDrawingSelectionDialog.NonResizableFont = true;
            // Opens the video library dialog and copies the chosen link into txt_YoutubeVideo.
            btShowDrawingSelectionDialog.Click += btnSelectYoutubeVideo_Click;
            //
            //btDeleteDrawingsFromPc
            //
            btDeleteDrawingsFromPc1.Location = new Point(btShowDrawingSelectionDialog.Right + 5, lbl_YoutubeVideo.Top - 1);
            btDeleteDrawingsFromPc1.Size = new Size(74, 22);
            btDeleteDrawingsFromPc1.NonResizableFont = true;
            // Starts disabled because the YouTube box starts empty; the TextChanged handler
            // enables it.
            btDeleteDrawingsFromPc1.Enabled = false;
            btDeleteDrawingsFromPc1.TabIndex = 7;
            btDeleteDrawingsFromPc1.Click += btnDeleteYoutubeVideo_Click;
            //
            //lbl_RelatedIdeaURL
            //
            lbl_RelatedIdeaURL.BackColor = Color.Transparent;
            lbl_RelatedIdeaURL.Location = new Point(txt_IdeaDescription.Location.X, txt_YoutubeVideo.Bottom + 15);
            lbl_RelatedIdeaURL.Size = new Size(120, 20);
            lbl_RelatedIdeaURL.NonResizableFont = true;
            lbl_RelatedIdeaURL.TabStop = false;
            //
            //txt_RelatedIdeaURL
            //
            txt_RelatedIdeaURL.BackColor = Color.Transparent;
            txt_RelatedIdeaURL.Location = new Point(lbl_RelatedIdeaURL.Right + 5, lbl_RelatedIdeaURL.Top - 2);
            // Width 530 - 120 - 5 = 405, so the box runs from 145 to 550 and ends at the same
            // right edge as the rows above.
            txt_RelatedIdeaURL.Size = new Size(txt_IdeaDescription.Width - lbl_RelatedIdeaURL.Width - 5, 24);
            txt_RelatedIdeaURL.AutoSize = false;
            txt_RelatedIdeaURL.BorderStyle = BorderStyle.None;
            txt_RelatedIdeaURL.Font = ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont;
            txt_RelatedIdeaURL.TabIndex = 2;
            //
            //lbl_NewVersionInfo
            //
            lbl_NewVersionInfo.BackColor = Color.Transparent;
            // Its text comes from SetControlsText, and GetIdeaInfoCallBack replaces it when a
            // public idea is edited.
            lbl_NewVersionInfo.Location = new Point(lbl_IdeaTitle.Left, txt_RelatedIdeaURL.Bottom + 15);
            lbl_NewVersionInfo.Size = new Size(txt_IdeaTitle.Width, 20);
            lbl_NewVersionInfo.NonResizableFont = true;
            lbl_NewVersionInfo.TabStop = false;
            //
            //grpMakeItPublicOrPrivate
            //
            grpMakeItPublicOrPrivate.BackColor = Color.Transparent;
            // The group box is as wide as the title box and sits 5 pixels under the version info
            // label.
            grpMakeItPublicOrPrivate.Location = new Point(txt_IdeaDescription.Left, lbl_NewVersionInfo.Bottom + 5);
            grpMakeItPublicOrPrivate.Size = new Size(txt_IdeaTitle.Width, 70);
            //
            //rdoMakeItPublic
            //
            rdoMakeItPublic.AutoSize = true;
            rdoMakeItPublic.BackColor = Color.Transparent;
            // Radio button positions are relative to the group box.
            rdoMakeItPublic.Location = new Point(8, 10);
            rdoMakeItPublic.Name = "rdoMakeItPublic";
            rdoMakeItPublic.Size = new Size(150, 24);
            rdoMakeItPublic.TabIndex = 5;
            rdoMakeItPublic.TabStop = true;
            rdoMakeItPublic.UseVisualStyleBackColor = false;
            rdoMakeItPublic.NonResizableFont = true;
            // Public is checked before its CheckedChanged handler is attached, so no handler runs
            // here; the initial button text comes from SetControlsText.
            rdoMakeItPublic.Checked = true;
            rdoMakeItPublic.CheckedChanged += RdoMakeItPublic_CheckedChanged;
            //
            //rdoMakeItPrivate
            //
            rdoMakeItPrivate.AutoSize = true;
            rdoMakeItPrivate.BackColor = Color.Transparent;
            rdoMakeItPrivate.Location = new Point(rdoMakeItPublic.Location.X, rdoMakeItPublic.Bottom + 5);
            rdoMakeItPrivate.Name = "rdoMakeItPrivate";
            rdoMakeItPrivate.Size = new Size(100, 24);
            rdoMakeItPrivate.TabIndex = 5;
            rdoMakeItPrivate.TabStop = true;
            rdoMakeItPrivate.UseVisualStyleBackColor = false;
            rdoMakeItPrivate.NonResizableFont = true;
            // Both handlers set the publish button text without checking whether their own button
            // became checked or unchecked. The text left on btnPublish is therefore from whichever
            // handler ran last.
            rdoMakeItPrivate.CheckedChanged += RdoMakeItPrivate_CheckedChanged;
            //
            //lbl_Uploaded_ByUsername_Label
            //
            lbl_Uploaded_ByUsername_Label.BackColor = Color.Transparent;
            lbl_Uploaded_ByUsername_Label.Location = new Point(lbl_IdeaTitle.Location.X, grpMakeItPublicOrPrivate.Bottom + 15);
            // The first label's width depends on the language, 65 pixels in Arabic and 87
            // otherwise, which shifts the rest of the row.
            lbl_Uploaded_ByUsername_Label.Size = new Size((Common.GlobalFlags.IsArabic ? 65 : 87), 20);
            lbl_Uploaded_ByUsername_Label.NonResizableFont = true;
            lbl_Uploaded_ByUsername_Label.TabStop = false;
            //
            //pictureBox1
            //
            pctureUploadedByIcon.Location = new Point(lbl_Uploaded_ByUsername_Label.Right + 5, lbl_Uploaded_ByUsername_Label.Top + 2);
            pctureUploadedByIcon.Size = new Size(17, 17);
            pctureUploadedByIcon.TabStop = false;
            pctureUploadedByIcon.Image = ObtaRia.Main.CurrentTheme.Chart_Publish_Chart_File_Icon;
            //
            //lbl_Uploaded_Favorite_Label
            //
            lbl_Uploaded_Favorite_Label.BackColor = Color.Transparent;
            lbl_Uploaded_Favorite_Label.Location = new Point(pctureUploadedByIcon.Right + 4, lbl_Uploaded_ByUsername_Label.Top);
            lbl_Uploaded_Favorite_Label.Size = new Size((Common.GlobalFlags.IsArabic ? 80 : 40), 20);
            lbl_Uploaded_Favorite_Label.NonResizableFont = true;
            lbl_Uploaded_Favorite_Label.TabStop = false;
            //
            //pictureBox2
            //
            pcture_Uploaded_Favorite_Icon.Location = new Point(lbl_Uploaded_Favorite_Label.Right + 5, lbl_Uploaded_ByUsername_Label.Top + (containsUnsupportedStuff ? 0 : 2));
            pcture_Uploaded_Favorite_Icon.Size = new Size(17, 17);
            pcture_Uploaded_Favorite_Icon.TabStop = false;
            pcture_Uploaded_Favorite_Icon.Image = containsUnsupportedStuff ? ObtaRia.Main.CurrentTheme.Chart_PublishChart_Image : ObtaRia.Main.CurrentTheme.Chart_PublishChart_InteractiveChart;
            //
            //lbl_Uploaded_Views_Label
            //
            lbl_Uploaded_Views_Label.BackColor = Color.Transparent;
            lbl_Uploaded_Views_Label.Location = new Point(pcture_Uploaded_Favorite_Icon.Right + 4, lbl_Uploaded_ByUsername_Label.Top);
            lbl_Uploaded_Views_Label.Size = new Size(150, 20);
            lbl_Uploaded_Views_Label.NonResizableFont = true;
            lbl_Uploaded_Views_Label.TabStop = false;
            // AutoSize makes this label's width follow its text. That text is set in
            // SetControlsText after this layout, so the icon placed from its Right here is placed
            // again in txtYoutubeVideo_TextBox_TextChanged.
            lbl_Uploaded_Views_Label.AutoSize = true;
            //
            //pictureBox3
            //
            pctureUploadedDonatesIcon.Location = new Point(lbl_Uploaded_Views_Label.Right + 5, lbl_Uploaded_ByUsername_Label.Top + 2);
            pctureUploadedDonatesIcon.Size = new Size(17, 17);
            pctureUploadedDonatesIcon.TabStop = false;
            pctureUploadedDonatesIcon.Image = ObtaRia.Main.CurrentTheme.AnalysisPreview_YouTubeVideoImage;
            // Stays hidden until a YouTube link is entered.
            pctureUploadedDonatesIcon.Visible = false;
            //
            //lbl_Uploaded_Donates_Label
            //
            lbl_Uploaded_Donates_Label.BackColor = Color.Transparent;
            lbl_Uploaded_Donates_Label.Location = new Point(pctureUploadedDonatesIcon.Right + 4, lbl_Uploaded_ByUsername_Label.Top);
            lbl_Uploaded_Donates_Label.Size = new Size(150, 20);
            lbl_Uploaded_Donates_Label.NonResizableFont = true;
            lbl_Uploaded_Donates_Label.TabStop = false;
            lbl_Uploaded_Donates_Label.Visible = false;
            lbl_Uploaded_Donates_Label.AutoSize = true;
            //
            //lbl_Uploaded_Comments_Label
            //
            lbl_Uploaded_Comments_Label.BackColor = Color.Transparent;
            // Starts at the same x as the publishing panel, 15 pixels right of the description box
            // (550 + 15 = 565), on the title label's line.
            lbl_Uploaded_Comments_Label.Location = new Point(txt_IdeaDescription.Right + 15, lbl_IdeaTitle.Top);
            lbl_Uploaded_Comments_Label.Size = new Size(300, 20);
            lbl_Uploaded_Comments_Label.AutoSize = false;
            lbl_Uploaded_Comments_Label.NonResizableFont = true;
            lbl_Uploaded_Comments_Label.TabStop = false;
            //
            //pnlPublishingInfo
            //
            pnlPublishingInfo.Location = new Point(txt_IdeaDescription.Right + 15, txt_IdeaTitle.Top);
            // The panel fills from x 565 to 15 pixels before the form edge; with a Width of 900
            // that is 320 pixels. Its height runs from the title box's top to 1 pixel past the
            // info row's bottom.
            pnlPublishingInfo.Size = new Size(Width - pnlPublishingInfo.Left - 15, lbl_Uploaded_ByUsername_Label.Bottom - txt_IdeaTitle.Top + 1);
            // Only this initial height is kept; later checks compare against it, not the panel's
            // current height.
            m_iPublishIdeaPanelHeight = pnlPublishingInfo.Height;
            pnlPublishingInfo.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
            pnlPublishingInfo.BorderStyle = BorderStyle.FixedSingle;
            pnlPublishingInfo.TabIndex = 1;
            //
            //lbl_PublishingInfo
            //
            lbl_PublishingInfo.BackColor = Color.Transparent;
            lbl_PublishingInfo.Location = new Point(5, 10);
            lbl_PublishingInfo.Size = new Size(90, 20);
            lbl_PublishingInfo.NonResizableFont = true;
            lbl_PublishingInfo.TabStop = false;
            //
            //lbl_PublishingInfo_Description
            //
            lbl_PublishingInfo_Description.BackColor = Color.Transparent;
            lbl_PublishingInfo_Description.Location = new Point(lbl_PublishingInfo.Left, lbl_PublishingInfo.Bottom + 2);
            lbl_PublishingInfo_Description.Size = new Size(300, 30);
            lbl_PublishingInfo_Description.NonResizableFont = true;
            lbl_PublishingInfo_Description.SetFont(ObtaRia.Main.CurrentTheme.XSmallFont.NonResizableFont);
            lbl_PublishingInfo_Description.LabelForeColor = ObtaRia.Main.CurrentTheme.DefaultTextForeColor;
            lbl_PublishingInfo_Description.BorderStyle = BorderStyle.None;
            lbl_PublishingInfo_Description.TabStop = false;
            //
            //ctrlIdeaCategories
            //
            ctrlIdeaCategories.Location = new Point(lbl_PublishingInfo_Description.Left, lbl_PublishingInfo_Description.Bottom + 15);
            ctrlIdeaCategories.TabStop = false;
            // A categories resize re-stacks the tags label and tags control below it. Adding or
            // removing category controls only re-runs the Arabic alignment.
            ctrlIdeaCategories.Resize += ctrlIdeaCategories_Resize;
            ctrlIdeaCategories.ControlAdded += ctrlTags_Resize;
            ctrlIdeaCategories.ControlRemoved += ctrlTags_Resize;
            //
            //lbl_IdeaTags
            //
            lbl_IdeaTags.BackColor = Color.Transparent;
            lbl_IdeaTags.Location = new Point(lbl_PublishingInfo_Description.Left, ctrlIdeaCategories.Bottom + 20);
            lbl_IdeaTags.Size = new Size(220, 20);
            lbl_IdeaTags.NonResizableFont = true;
            lbl_IdeaTags.TabStop = false;
            //
            //ctrlTags
            //
            ctrlTags = new PublishChartTagsControl(this);
            ctrlTags.Location = new Point(lbl_PublishingInfo_Description.Left, lbl_IdeaTags.Bottom + 3);
            // Any size change, or any child added or removed in the tags control, re-runs the
            // Arabic alignment of the panel.
            ctrlTags.Resize += ctrlTags_Resize;
            ctrlTags.ControlAdded += ctrlTags_Resize;
            ctrlTags.ControlRemoved += ctrlTags_Resize;
            ctrlTags.TabIndex = 2;
            //
            //btnPublish
            //
            btnPublish.Size = new Size(150, 22);
            // The publish button ends 15 pixels left of the horizontal centre and Cancel starts 15
            // pixels right of it. With a Width of 900, publish spans 285 to 435 and Cancel 465 to
            // 585. Both sit 32 pixels above the form's bottom.
            btnPublish.Location = new Point(Width / 2 - btnPublish.Width - 15, Height - 32);
            btnPublish.Name = "btnPublish";
            btnPublish.TabIndex = 3;
            btnPublish.NonResizableFont = true;
            btnPublish.Click += btnPublish_Click;
            //
            //btnCancel
            //
            btnCancel.Location = new Point(btnPublish.Right + 30, btnPublish.Top);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(120, 22);
            btnCancel.TabIndex = 4;
            btnCancel.NonResizableFont = true;
            btnCancel.Click += btnCancel_Click;
            //
            //pnlPublishingInfo
            //
            pnlPublishingInfo.Controls.Add(lbl_PublishingInfo);
            pnlPublishingInfo.Controls.Add(lbl_PublishingInfo_Description);
            pnlPublishingInfo.Controls.Add(ctrlIdeaCategories);
            pnlPublishingInfo.Controls.Add(lbl_IdeaTags);
            pnlPublishingInfo.Controls.Add(ctrlTags);
            //
            //grpMakeItPublicOrPrivate
            //
            grpMakeItPublicOrPrivate.Controls.Add(rdoMakeItPublic);
            grpMakeItPublicOrPrivate.Controls.Add(rdoMakeItPrivate);
            //
            //PublishChartDialog
            //
            Controls.Add(pnlLoadingImage);
            Controls.Add(lbl_IdeaTitle);
            Controls.Add(txt_IdeaTitle);
            Controls.Add(lbl_IdeaDescription);
            Controls.Add(txt_IdeaDescription);
            Controls.Add(lbl_NewVersionInfo);
            Controls.Add(grpMakeItPublicOrPrivate);
            Controls.Add(lbl_RelatedIdeaURL);
            Controls.Add(txt_RelatedIdeaURL);
            Controls.Add(lbl_YoutubeVideo);
            Controls.Add(txt_YoutubeVideo);
            Controls.Add(btShowDrawingSelectionDialog);
            Controls.Add(btDeleteDrawingsFromPc1);
            Controls.Add(lbl_Uploaded_ByUsername_Label);
            Controls.Add(pctureUploadedByIcon);
            Controls.Add(lbl_Uploaded_Favorite_Label);
            Controls.Add(pcture_Uploaded_Favorite_Icon);
            Controls.Add(lbl_Uploaded_Views_Label);
            Controls.Add(pctureUploadedDonatesIcon);
            Controls.Add(lbl_Uploaded_Donates_Label);
            Controls.Add(lbl_Uploaded_Comments_Label);
            Controls.Add(pnlPublishingInfo);
            Controls.Add(btnPublish);
            Controls.Add(btnCancel);
            // Layout is resumed and forced once, after all controls are added.
            ResumeLayout();
            PerformLayout();
        }

        private void ctrlIdeaCategories_Resize(object sender, EventArgs e)
        {
            // Keeps the tags label 20 pixels below the categories control's current bottom and the
            // tags control 10 pixels below that label, then re-aligns for Arabic.
            lbl_IdeaTags.Location = new Point(lbl_PublishingInfo_Description.Left, ctrlIdeaCategories.Bottom + 20);
            ctrlTags.Location = new Point(lbl_PublishingInfo_Description.Left, lbl_IdeaTags.Bottom + 10);
            pnlCategoriesAndTagsControlsLocations();
        }

        private void ctrlTags_Resize(object sender, EventArgs e)
        {
            pnlCategoriesAndTagsControlsLocations();
        }

        /// <summary>
        /// Only in Arabic mode, mirrors each panel child horizontally. Left is reset to 5 first, so
        /// the new Left is always panel width - 5 - control width, whatever the previous position
        /// was, and repeated calls give the same result. For example, a panel 320 wide and a child
        /// 300 wide give Left = 15, or 15 minus the scrollbar width when a scrollbar is assumed. In
        /// all modes it then repaints the panel.
        /// </summary>
        private void pnlCategoriesAndTagsControlsLocations()
        {
            if (Common.GlobalFlags.IsArabic)
            {
                // A scrollbar is assumed once the tags control's bottom plus 5 reaches the panel's
                // initial height.
                bool HasVerticalScrollbars = m_iPublishIdeaPanelHeight <= ctrlTags.Bottom + 5;
                foreach (Control iTmpCtrl in pnlPublishingInfo.Controls)
                {
                    iTmpCtrl.Left = 5;
                    if (HasVerticalScrollbars)
                        iTmpCtrl.Left = pnlPublishingInfo.Width - pnlPublishingInfo.VerticalScroll.Width - iTmpCtrl.Location.X - iTmpCtrl.Width;
                    else
                        iTmpCtrl.Left = pnlPublishingInfo.Width - iTmpCtrl.Location.X - iTmpCtrl.Width;
                }
            }
            // Invalidate and Refresh repaint the panel at once, so the moved children do not leave
            // stale drawing.
            pnlPublishingInfo.Invalidate();
            pnlPublishingInfo.Refresh();
        }

        #endregion

        /// <summary>
        /// Fills every caption and DefaultText from translation keys. It runs after InitDesigner,
        /// so the AutoSize labels take their final widths only here.
        /// </summary>
        private void SetControlsText()
        {
            TitleText = (TcTextTranslation.ArabizingFormText("Idea_Info", 0));
            lbl_IdeaTitle.Text = (TcTextTranslation.ArabizingFormText("Publish_ChartDialog_Title", 1));
            lbl_IdeaDescription.Text = (TcTextTranslation.ArabizingFormText("Publish_ChartDialog_Description", 2));
            lbl_Uploaded_Comments_Label.Text = (TcTextTranslation.ArabizingFormText("Published_Chart_Dialog_MakeItPublicOrPrivate", 23));
            lbl_PublishingInfo_Description.Text = (TcTextTranslation.ArabizingFormText("Publish_Chart_Tags_Description", 24));
            lbl_PublishingInfo.Text = (TcTextTranslation.ArabizingFormText("PublishIdea_PublishingInfo", 3));
            lbl_IdeaTags.Text = (TcTextTranslation.ArabizingFormText("PublishIdea_WritePublishingTags", 5));
            btnCancel.Text = (TcTextTranslation.ArabizingFormText("PublishIdea_Button_Cancel", 7));
            txt_IdeaTitle.DefaultText = (TcTextTranslation.ArabizingFormText("Publish_ChartDialog_PublishChartTitle_DefaultText", 25));
            txt_IdeaDescription.DefaultText = (TcTextTranslation.ArabizingFormText("Publish_ChartDialog_PublishChartDescription_DefaultText", 26));
            lbl_Uploaded_ByUsername_Label.Text = (TcTextTranslation.ArabizingFormText("PublishIdeaDialog_Information_MixedChart", 32));
            lbl_Uploaded_Favorite_Label.Text = (TcTextTranslation.ArabizingFormText("PublishIdeaDialog_Information_InteractiveChart", 37));
            // The views label shows the image-chart text when the chart contains unsupported
            // content and the interactive-chart text otherwise.
            lbl_Uploaded_Views_Label.Text = ((containsUnsupportedStuff ? TcTextTranslation.ArabizingFormText("PublishIdeaDialog_Information_ImageChart", 39) : TcTextTranslation.ArabizingFormText("LaunchDialog_Description_InteractiveChart", 38)));
            lbl_Uploaded_Donates_Label.Text = (TcTextTranslation.ArabizingFormText("PublishIdea_UploadedByMeSection", 68));
            lbl_NewVersionInfo.Text = (TcTextTranslation.ArabizingFormText("publish_chart_app_version", 63));
            rdoMakeItPublic.Text = (TcTextTranslation.ArabizingFormText("Published_Chart_Dialog_MakeItPublic", 33));
            rdoMakeItPrivate.Text = (TcTextTranslation.ArabizingFormText("Published_Chart_Dialog_MakeItPrivate", 64));
            btnPublish.Text = (TcTextTranslation.ArabizingFormText("PublishIdea_Button_Publish", 6));
            lbl_RelatedIdeaURL.Text = (TcTextTranslation.ArabizingFormText("Publish_ChartDialog_PublishChartRelatedURL_DefaultText", 34));
            txt_RelatedIdeaURL.DefaultText = (TcTextTranslation.ArabizingFormText("Publish_ChartDialog_PublishChartRelatedURL_DefaultText", 35));
            lbl_YoutubeVideo.Text = (TcTextTranslation.ArabizingFormText("Publish_ChartDialog_PublishChartYoutubeVideo", 65));
            btShowDrawingSelectionDialog.Text = (TcTextTranslation.ArabizingFormText("Publish_ChartDialog_PublishChartYoutubeVideo_SelectFromPC", 66));
            btDeleteDrawingsFromPc1.Text = (TcTextTranslation.ArabizingFormText("Publish_ChartDialog_PublishChartYoutubeVideo_DeleteFromPC", 67));
        }

        /// <summary>
        /// Only Arabic mode switches the form to right-to-left; otherwise nothing changes.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!(Common.GlobalFlags.IsArabic))
                return;

            RightToLeft = RightToLeft.Yes;
        }

        /// <summary>
        /// Only in Arabic mode. It runs after InitDesigner and SetControlsText, so it mirrors the
        /// final positions. The two radio buttons then get their own call with false.
        /// </summary>
        private void UpdateLayout()
        {
            if (!(Common.GlobalFlags.IsArabic))
                return;

            Common.ControlMirroringUtils.DeepMirror(this);
            Common.ControlMirroringUtils.MirrorControls(new Control[] { rdoMakeItPublic, rdoMakeItPrivate }, false);
        }

        /// <summary>
        /// Disables both buttons while a request is pending so a second publish cannot start.
        /// Escape still closes the dialog through Form_KeyDown.
        /// </summary>
        private void ShowLoadingImage()
        {
            pnlLoadingImage.ShowLoadingImage();
            btnPublish.Enabled = false;
            btnCancel.Enabled = false;
        }

        /// <summary>
        /// Re-enables both buttons when the loading panel goes away.
        /// </summary>
        private void HideLoadingImage()
        {
            pnlLoadingImage.HideLoadingImage();
            btnPublish.Enabled = true;
            btnCancel.Enabled = true;
        }

        #endregion

        #region Events

        private void OnLoad(object sender, EventArgs e)
        {
            try
            {
                // The loading panel stays up until the request chain started below ends in
                // HideLoadingImage or closes the dialog.
                ShowLoadingImage();
                //=== check if this user created publisher profile yet =====
                if (!(PublishChartService.IsUserHavePublisherProfile))
                {
                    new PublishChartPublisherProfileDialog().ShowDialog(this);
                    if (!(PublishChartService.IsUserHavePublisherProfile))
                    {
                        DialogResult = DialogResult.Cancel;
                        Close();
                        return;
                    }
                }

                // Edit mode first asks whether the idea may be updated, and its callback then
                // loads categories. New publishing goes straight to categories.
                if (m_IsEditIdea)
                {
                    PublishChartService.Instance.CanUpdateIdeaOnNewThread(m_IdeaName, CanUpdateIdeaOnNewThreadCallBack);
                }
                else
                {
                    PublishChartService.Instance.GetCategoriesFromServerOnNewThread(GetCategoriesFromServerCallBack);
                }
            }
            catch (Exception ex)
            {
                // An exception here is only logged. The loading panel stays visible and both
                // buttons stay disabled.
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Handles the update-permission reply. It returns without touching the form once the
        /// handle is gone or the dialog is disposed, since the reply can arrive after the dialog
        /// has closed.
        /// </summary>
        private void CanUpdateIdeaOnNewThreadCallBack(Loaders.Base.LoaderResponse<bool> result)
        {
            if (!IsHandleCreated || IsDisposed)
                return;

            // An expired session cancels and closes the dialog without a message.
            if (result.IsSessionExpired)
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }

            // The dialog is refused only when the call succeeds and Data is true. A failed call,
            // or Data false, goes on to load categories.
            if ((result.IsSuccess ? result.Data : false))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("ERROR", 0), "", TcTextTranslation.ArabizingFormText("DownloadVersionDialog_CanNotBeUpdated", 78)), this);
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }

            // Second step of the edit-mode chain.
            PublishChartService.Instance.GetCategoriesFromServerOnNewThread(GetCategoriesFromServerCallBack);
        }

        /// <summary>
        /// On Get Categories From Server Call Back
        /// </summary>
        private void GetCategoriesFromServerCallBack(Loaders.Base.LoaderResponse<Dictionary<string, List<string>>> response)
        {
            try
            {
                // Same guard as the other callbacks, for a reply that arrives after the dialog has
                // closed.
                if (!IsHandleCreated || IsDisposed)
                    return;

                if (response.IsSessionExpired)
                {
                    DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }

                // Without categories the dialog cannot be filled, so an error is shown and the
                // dialog cancels.
                if (response.IsSuccess == false)
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("ERROR", 0), "", TcTextTranslation.ArabizingFormText("PublishIdea_GetAvailableCategories", 20)), this);
                    DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }

                // Categories are filled before anything is selected, so the later
                // SelectedCategories assignment in GetIdeaInfoCallBack has options to select from.
                // The tags get the caller's predefined list, which is null in edit mode and
                // replaced by the server's tags afterwards.
                ctrlIdeaCategories.FillCategories(response.Data);
                ctrlTags.SelectedTags = lstPredefinedTags;


                // Edit mode goes on to fetch the idea itself, and that callback hides the loading
                // panel. New publishing is ready now.
                if (m_IsEditIdea)
                {
                    // === get idea info from server ===========
                    PublishChartService.Instance.GetIdeaInfoOnNewThread(m_IdeaName, GetIdeaInfoCallBack);
                }
                else
                {
                    HideLoadingImage();
                }
            }
            catch (Exception ex)
            {
                // Any failure while applying the categories logs the error and cancels the dialog.
                ServerLogger.Instance.LogError(ex);
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Get Idea Info Call Back
        /// </summary>
        private void GetIdeaInfoCallBack(Loaders.Base.LoaderResponse<UpdatePublishChartInfo> response)
        {
            try
            {
                // Same guard against a reply arriving after the dialog has closed.
                if (!(IsHandleCreated) || IsDisposed)
                    return;

                if (response.IsSessionExpired)
                {
                    DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }

                // A successful reply with no data is treated like a failure.
                if (response.IsSuccess == false || response.Data == null)
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("ERROR", 0), "", TcTextTranslation.ArabizingFormText("PublishIdea_GetIdeaInfoFromServerEr", 75)), this);
                    DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }

                UpdatePublishChartInfo ideaInfo = response.Data;

                // The server's values overwrite the text boxes, the predefined tags and the
                // category selection.
                txt_IdeaTitle.Text = ideaInfo.Title;
                txt_IdeaDescription.Text = ideaInfo.Description;
                ctrlTags.SelectedTags = ideaInfo.Tags;
                ctrlIdeaCategories.SelectedCategories = ideaInfo.Categories;
                // Only a non-empty URL is copied, so an empty one leaves the box showing its
                // DefaultText.
                if (!string.IsNullOrEmpty(ideaInfo.RelatedIdeaURL))
                {
                    txt_RelatedIdeaURL.Text = ideaInfo.RelatedIdeaURL;
                }

                // Only a non-empty link is copied, leaving the box at its DefaultText otherwise.
                if (!string.IsNullOrEmpty(ideaInfo.YoutubeVideoURL))
                {
                    txt_YoutubeVideo.Text = ideaInfo.YoutubeVideoURL;
                }

                // A public idea locks both radio buttons, and the version info label explains
                // that. A private idea leaves them enabled so it can be made public. Any other
                // value leaves Public checked, as set in InitDesigner.
                switch (ideaInfo.AccessType)
                {
                    case AccessType.Public:
                        {
                            rdoMakeItPrivate.Checked = false;
                            rdoMakeItPublic.Checked = true;
                            lbl_NewVersionInfo.Text = (TcTextTranslation.ArabizingFormText("DownloadVersionDialog_VersionCanNotBeConvertedToPrivate", 77));
                            rdoMakeItPrivate.Enabled = false;
                            rdoMakeItPublic.Enabled = false;
                            break;
                        }

                    case AccessType.Private:
                        {
                            rdoMakeItPrivate.Checked = true;
                            rdoMakeItPublic.Checked = false;
                            break;
                        }
                }

                // Last step of the edit-mode chain; the form becomes usable here.
                HideLoadingImage();
            }
            catch (Exception ex)
            {
                // Any failure while filling the form logs the error and cancels the dialog.
                ServerLogger.Instance.LogError(ex);
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        private void btnPublish_Click(object sender, EventArgs e)
        {
            // Trims the title and collapses every run of whitespace to one space, so "  My
            // idea\n title " becomes "My idea title". Matching DefaultText counts as empty.
            string ideaTitle = Regex.Replace(txt_IdeaTitle.Text.Trim(), @"\s+", " ");
            if (string.IsNullOrEmpty(ideaTitle) || ideaTitle == txt_IdeaTitle.DefaultText)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("ERROR", 0), "", TcTextTranslation.ArabizingFormText("PublishIdea_ErrorMsg_PleaseEnterIdeaTitle", 8)), this);
                return;
            }

            // The minimum lengths apply only when inVisualStudio returns false. The title must
            // then have at least 20 characters after collapsing.
            if (Common.GlobalFlags.inVisualStudio() == false)
            {
                if (ideaTitle.Length < 20)
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("ERROR", 0), "", TcTextTranslation.ArabizingFormText("PublishIdea_ErrorMsg_IdeaTitleCannotBeLessThanCharacters", 45)), this);
                    return;
                }
            }

            // The same collapsing turns a multi-line description into one line, and that collapsed
            // text is what gets sent.
            String ideaDescription = Regex.Replace(txt_IdeaDescription.Text.Trim(), @"\s+", " ");
            if (string.IsNullOrEmpty(ideaDescription) || ideaDescription == txt_IdeaDescription.DefaultText)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("ERROR", 0), "", TcTextTranslation.ArabizingFormText("PublishIdea_ErrorMsg_PleaseEnterIdeaDescription", 9)), this);
                return;
            }

            if (Common.GlobalFlags.inVisualStudio() == false)
            {
                // At least 40 characters after collapsing.
                if (ideaDescription.Length < 40)
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("ERROR", 0), "", TcTextTranslation.ArabizingFormText("PublishIdea_ErrorMsg_IdeaDescriptionCannotBeLessThanCharacters", 44)), this);
                    return;
                }
            }

            // The YouTube check applies only when the box is non-empty. The three checks run in
            // order, YouTube link, then categories, then tags, and only the first failure is
            // reported.
            if (!string.IsNullOrEmpty(txt_YoutubeVideo.Text) && !rx_YoutubeUrlPattern.IsMatch(txt_YoutubeVideo.Text))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("ERROR", 0), "", TcTextTranslation.ArabizingFormText("PublishIdea_ErrorMsg_PleaseEnterYoutubeVideoURL", 69)), this);
                return;
            }
            else if (ctrlIdeaCategories.SelectedCategories.Count == 0)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("ERROR", 0), "", TcTextTranslation.ArabizingFormText("ErrorMessage_MoreThan1TagSelected", 10)), this);
                return;
            }
            else if (ctrlTags.SelectedTags.Count == 0)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("ERROR", 0), "", TcTextTranslation.ArabizingFormText("ErrorMessage_ThereIsNotAnySelectedTags", 11)), this);
                return;
            }

            // Edit mode sends an update object carrying the idea name. The new-publish branch
            // builds a full publish object from the chart screen instead.
            if (m_IsEditIdea)
            {
                UpdatePublishChartInfo updateIdeaInfo = new UpdatePublishChartInfo();
                updateIdeaInfo.Name = m_IdeaName;
                updateIdeaInfo.Title = ideaTitle;
                updateIdeaInfo.Description = ideaDescription;
                updateIdeaInfo.Tags = ctrlTags.SelectedTags;
                updateIdeaInfo.Categories = ctrlIdeaCategories.SelectedCategories;
                // Public when the Public radio button is checked, Private otherwise.
                updateIdeaInfo.AccessType = (rdoMakeItPublic.Checked ? AccessType.Public : AccessType.Private);
                // The URL is copied whenever the text differs from DefaultText, so an empty box is
                // copied as an empty string here. The new-publish branch also requires non-empty
                // text.
                if (txt_RelatedIdeaURL.DefaultText != txt_RelatedIdeaURL.Text)
                {
                    updateIdeaInfo.RelatedIdeaURL = txt_RelatedIdeaURL.Text;
                }
                // The YouTube link is copied whenever the text differs from DefaultText.
                if (txt_YoutubeVideo.DefaultText != txt_YoutubeVideo.Text)
                {
                    updateIdeaInfo.YoutubeVideoURL = txt_YoutubeVideo.Text;
                }

                // The loading panel goes up before the request starts. The catch only covers an
                // exception thrown while starting it; a failure of the request itself arrives in
                // PublishChartCallBack.
                ShowLoadingImage();
                try
                {
                    PublishChartService.Instance.UpdateIdeaOnNewThread(updateIdeaInfo, PublishChartCallBack);
                }
                catch (Exception ex)
                {
                    ServerLogger.Instance.LogError(ex);
                    if (!(IsHandleCreated) || IsDisposed)
                        return;

                    HideLoadingImage();
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("ERROR", 0), "", TcTextTranslation.ArabizingFormText("PublishIdea_UpdateIdeaErrMsg", 76)), this);
                }
            }
            else
            {
                PublishChartInfo idea = new PublishChartInfo();
                idea.Title = ideaTitle;
                // Looks up the company for the chart's symbol. If none is found, the method
                // returns without a message, and since this happens before ShowLoadingImage, the
                // dialog stays usable.
                Common.Market.CompanyRowInfo company = TickerChartLive.Services.Markets.MarketsInfoService.Instance.GetCompanyInfo(m_ChartScreen.CompanySymbol);
                if (company is null)
                    return;
                idea.companyID = company.CompanyID;
                idea.Description = ideaDescription;
                idea.Tags = ctrlTags.SelectedTags;
                idea.Categories = ctrlIdeaCategories.SelectedCategories;
                idea.ContainsUnsupportedStuff = containsUnsupportedStuff;
                idea.ContainsCustomIndicators = containsCustomIndicators;

                idea.AccessType = (rdoMakeItPublic.Checked ? AccessType.Public : AccessType.Private);
                // The chart screen's interval and repeat are sent with the idea.
                idea.Intervals = m_ChartScreen.CompanyInterval;
                idea.IntervalRepeat = m_ChartScreen.CompanyIntervalRepeat;
                // The related URL is sent only when it is non-empty and differs from DefaultText.
                if (!string.IsNullOrEmpty(txt_RelatedIdeaURL.Text) && txt_RelatedIdeaURL.DefaultText != txt_RelatedIdeaURL.Text)
                {
                    idea.RelatedIdeaURL = txt_RelatedIdeaURL.Text;
                }
                // The YouTube link is copied as is, including when it is empty.
                idea.YoutubeVideoURL = txt_YoutubeVideo.Text;
                ShowLoadingImage();
                try
                {
                    PublishChartService.Instance.PublishChartOnNewThread(idea, PublishChartCallBack);
                }
                catch (Exception ex)
                {
                    ServerLogger.Instance.LogError(ex);
                    if (!(IsHandleCreated) || IsDisposed)
                        return;

                    HideLoadingImage();
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("ERROR", 0), "", TcTextTranslation.ArabizingFormText("PublishIdea_PublishIdeaErrMsg", 14)), this);
                }
            }
        }

        /// <summary>
        /// Shared by the publish and update requests. It returns without touching the form once the
        /// handle is gone or the dialog is disposed.
        /// </summary>
        private void PublishChartCallBack(LoaderResponse_PublishChart response)
        {
            try
            {
                if (!(IsHandleCreated) || IsDisposed)
                    return;

                // Hidden before any result check, so the buttons are usable again after a failure
                // and the dialog can be retried.
                HideLoadingImage();
                if (response.IsSessionExpired)
                {
                    DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }

                if (response.IsSuccess == false)
                {
                    // Both modes use the same key, and the number follows the mode: 76 for editing
                    // and 14 for publishing, the same numbers the catch blocks in btnPublish_Click
                    // use.
                    string strErrorMessage = TcTextTranslation.ArabizingFormText("PublishIdea_PublishIdeaErrMsg", (m_IsEditIdea ? 76 : 14));
                    // An invalid related URL replaces the general message with a specific one.
                    if (!(response is null) && response.IsInvalidRelatedIdeaUrl)
                        strErrorMessage = TcTextTranslation.ArabizingFormText("publish_chart_dialog_invalid_related_url", 36);

                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("ERROR", 0), "", strErrorMessage), this);
                    return;
                }

                // Shows the success dialog modally with the response data, then closes this dialog
                // with OK.
                Form dlg = new PublishChartSuccessMessageDialog(response.Data);
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.ShowDialog(this);

                DialogResult = DialogResult.OK;
                Close();

                #region Send metric to measure the publishing feature success rate

                // Runs after Close, for new publications only. Each value is "false" when its flag
                // is false and null otherwise. For example, no unsupported content but custom
                // indicators present sends "false" and null.
                string metric_SvgShapes = null;
                string metric_GerGraphics = null;
                if (m_IsEditIdea == false)
                {
                    if (!containsUnsupportedStuff)
                    {
                        metric_SvgShapes = "false";
                    }

                    if (!containsCustomIndicators)
                    {
                        metric_GerGraphics = "false";
                    }

                    ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.Action_PublishChart, metric_SvgShapes, metric_GerGraphics);
                }

                #endregion
            }
            catch (Exception ex)
            {
                // A failure anywhere in the callback is logged and, if the dialog still exists,
                // reported. The loading panel is then hidden so the user can retry.
                ServerLogger.Instance.LogError(ex);
                if (!(IsHandleCreated) || IsDisposed)
                    return;

                string strErrorMessage = TcTextTranslation.ArabizingFormText("PublishIdea_PublishIdeaErrMsg", (m_IsEditIdea ? 76 : 14));
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("ERROR", 0), "", strErrorMessage), this);
                HideLoadingImage();
            }
        }

        /// <summary>
        /// Cancels and closes the dialog. Requests already started still call back, and the
        /// callbacks return early once the dialog is disposed.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Keeps the remove button and the second icon and label in step with whether a link is
        /// present. The icon and label are then placed again from the views label's current edges,
        /// because that label's width is only final after its text is set.
        /// </summary>
        private void txtYoutubeVideo_TextBox_TextChanged(object sender, EventArgs e)
        {
            btDeleteDrawingsFromPc1.Enabled = !string.IsNullOrEmpty(txt_YoutubeVideo.Text);
            pctureUploadedDonatesIcon.Visible = !string.IsNullOrEmpty(txt_YoutubeVideo.Text);
            lbl_Uploaded_Donates_Label.Visible = !string.IsNullOrEmpty(txt_YoutubeVideo.Text);

            // In Arabic the icon goes 5 pixels to the left of the views label and the label 4
            // pixels to the left of the icon. Otherwise they go to the right, with the same gaps.
            if (Common.GlobalFlags.IsArabic)
            {
                pctureUploadedDonatesIcon.Location = new Point(lbl_Uploaded_Views_Label.Left - pctureUploadedDonatesIcon.Width - 5, pctureUploadedDonatesIcon.Location.Y);
                lbl_Uploaded_Donates_Label.Location = new Point(pctureUploadedDonatesIcon.Left - lbl_Uploaded_Donates_Label.Width - 4, lbl_Uploaded_Donates_Label.Location.Y);
            }
            else
            {
                pctureUploadedDonatesIcon.Location = new Point(lbl_Uploaded_Views_Label.Right + 5, pctureUploadedDonatesIcon.Location.Y);
                lbl_Uploaded_Donates_Label.Location = new Point(pctureUploadedDonatesIcon.Right + 4, lbl_Uploaded_Donates_Label.Location.Y);
            }
        }

        /// <summary>
        /// The link is copied only when the library dialog returns OK; any other result leaves the
        /// box unchanged.
        /// </summary>
        private void btnSelectYoutubeVideo_Click(object sender, EventArgs e)
        {
            SelectVideoFromLibraryDialog dlg = new SelectVideoFromLibraryDialog();
            if (!(dlg.ShowDialog(this) == DialogResult.OK))
                return;

            txt_YoutubeVideo.Text = dlg.SelectedYoutubeLink;
        }


        /// <summary>
        /// Clears the link and hides the icon and label directly, without waiting for the
        /// text-changed handler.
        /// </summary>
        private void btnDeleteYoutubeVideo_Click(object sender, EventArgs e)
        {
            txt_YoutubeVideo.Text = "";
            pctureUploadedDonatesIcon.Visible = false;
            lbl_Uploaded_Donates_Label.Visible = false;
        }

        /// <summary>
        /// Sets the publish button text for public access.
        /// </summary>
        private void RdoMakeItPublic_CheckedChanged(object sender, EventArgs eventArgs)
        {
            btnPublish.Text = (TcTextTranslation.ArabizingFormText("PublishIdea_Button_Publish", 6));
            btnPublish.Invalidate();
        }

        /// <summary>
        /// Sets the publish button text for private access, using a different key.
        /// </summary>
        private void RdoMakeItPrivate_CheckedChanged(object sender, EventArgs eventArgs)
        {
            btnPublish.Text = (TcTextTranslation.ArabizingFormText("Publish_MyAnalyses_Button_Publish", 70));
            btnPublish.Invalidate();
        }

        /// <summary>
        /// Form key down event
        /// </summary>
        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes without setting DialogResult here. When a modal form is closed this
            // way, WinForms reports Cancel.
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
        }


        #endregion

        #region " Windows Form Designer generated code "

        /// <summary>
        /// Disposes the component container when disposing, then the base dialog, which disposes
        /// its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(900, 684);
            MaximizeBox = false;
            MinimizeBox = false;
            BackColor = Color.Transparent;
            Text = "PublishIdeaDialog";
        }

        #endregion
    }
}
