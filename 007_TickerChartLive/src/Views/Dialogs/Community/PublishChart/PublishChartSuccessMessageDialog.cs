/*
 * Shows a borderless dialog confirming that a chart was published. The dialog has a success image,
 * a message, a link that opens the published idea in the community portal, and a Close button. The
 * constructor stores the chart name and runs InitializeComponent, which sets the client size. It
 * then runs InitDesigner, which positions every control from the form's Width, and finally applies
 * translated texts and, for Arabic, right-to-left mirroring. The order matters: layout reads
 * Width, and mirroring reads the positions InitDesigner computed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Properties;
using TickerChartLive.Services.Community.Analysis;
using TickerChartLive.Services.TextTranslation;


namespace TickerChartLive.Views.Dialogs.Community.PublishChart
{
    /// <summary>
    ///     The PublishChartSuccessMessageDialog class.
    /// </summary>
    public class PublishChartSuccessMessageDialog : CustomDialogBox
    {
        #region Attributes

        /// <summary>
        /// Kept only for building the portal link when the link is clicked, where it is passed as
        /// the second format argument.
        /// </summary>
        private readonly string PublishedChartName;

        internal PictureBox pbxSuccessSaving;
        internal CustomLabel lblTitle;
        internal CustomLinkLabel lnkViewPublishedIdea;
        internal CustomButton btnClose;

        private System.ComponentModel.IContainer components;

        #endregion


        #region Class methods

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="PublishChartSuccessMessageDialog" /> class.
        /// </summary>
        public PublishChartSuccessMessageDialog(string publishedChartName)
        {
            PublishedChartName = publishedChartName;

            // Must run before InitDesigner, because every control position there is derived from
            // Width, which comes from the ClientSize set here.
            InitializeComponent();

            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            WindowState = FormWindowState.Normal;
            ShowInTaskbar = false;
            ShowMinButton = false;
            ShowMaxButton = false;
            IsResizable = false;

            // Builds and places the controls; it must precede SetControlsText and UpdateLayout,
            // which both use these controls.
            InitDesigner();

            SetControlsText();

            SetControlsDirection();

            UpdateLayout();
        }

        #endregion

        /// <summary>
        ///     Initializes the designer.
        /// </summary>
        private void InitDesigner()
        {
            pbxSuccessSaving = new PictureBox();
            lblTitle = new CustomLabel();
            lnkViewPublishedIdea = new CustomLinkLabel();
            lnkViewPublishedIdea.LinkClicked += LnkViewPublishedIdeaOnLinkClicked;
            btnClose = new CustomButton();
            btnClose.Click += btnCloseOnClick;

            SuspendLayout();

            // 
            // pbxSuccessSaving
            // 
            pbxSuccessSaving.BackColor = Color.Transparent;
            pbxSuccessSaving.CausesValidation = false;
            pbxSuccessSaving.SizeMode = PictureBoxSizeMode.CenterImage;
            pbxSuccessSaving.Location = new Point(30, 50);
            pbxSuccessSaving.BorderStyle = BorderStyle.None;
            pbxSuccessSaving.Size = new Size(66, 66);
            pbxSuccessSaving.Image = ObtaRia.Main.CurrentTheme.ScreenShot_SuccessSaving;
            pbxSuccessSaving.TabStop = false;


            // 
            // lblTitle
            // 
            lblTitle.BackColor = Color.Transparent;
            // Sizes the label to span from 20px right of the image to 20px before the form's right
            // edge; with the image at X=30 and width 66 it starts at X=116.
            lblTitle.Size = new Size(Width - (pbxSuccessSaving.Right + 20) - 20, 90);
            // Centers the label vertically on the image. This works only because the size was set
            // on the previous line; with image top 50, height 66 and label height 90 the Y is 50 +
            // (33 - 45) = 38.
            lblTitle.Location = new Point(pbxSuccessSaving.Right + 20, pbxSuccessSaving.Top + (pbxSuccessSaving.Height / 2 - lblTitle.Height / 2));
            lblTitle.NonResizableFont = true;
            lblTitle.TabStop = false;

            //
            // LNKVIEW PUBLISHED IDEA
            //
            lnkViewPublishedIdea.AutoSize = false;
            lnkViewPublishedIdea.BackColor = Color.Transparent;
            lnkViewPublishedIdea.LinkBehavior = LinkBehavior.NeverUnderline;
            // Each row is placed below the previous one: label bottom 38+90=128, so the link sits
            // at Y=138 and ends at 157.
            lnkViewPublishedIdea.Location = new Point(30, lblTitle.Bottom + 10);
            lnkViewPublishedIdea.Size = new Size(Width - 60, 19);
            lnkViewPublishedIdea.TabIndex = 0;
            lnkViewPublishedIdea.TabStop = true;
            lnkViewPublishedIdea.NonResizableFont = true;
            lnkViewPublishedIdea.TextAlign = ContentAlignment.MiddleCenter;

            // 
            // btnClose
            // 
            btnClose.Size = new Size(74, 22);
            // Centers the button horizontally, 35px below the link; with the link ending at 157 it
            // spans Y 192 to 214.
            btnClose.Location = new Point(Width / 2 - btnClose.Width / 2, lnkViewPublishedIdea.Bottom + 35);
            btnClose.TabIndex = 1;
            btnClose.NonResizableFont = true;


            // Replaces the 220 client height from InitializeComponent with one that fits the
            // stacked controls, giving 214 + 13 = 227 in the traced layout.
            Height = btnClose.Bottom + 13;
            // 
            // PublishChartSuccessMessageDialog
            // 

            Controls.Add(pbxSuccessSaving);
            Controls.Add(lblTitle);
            Controls.Add(lnkViewPublishedIdea);
            Controls.Add(btnClose);

            ResumeLayout();
        }


        /// <summary>
        ///     Sets the controls text.
        /// </summary>
        private void SetControlsText()
        {
            Text = this.TitleText = TcTextTranslation.ArabizingFormText(TextResources.Community.Informations.IDEA_PUBLISH_SUCCESS_MESSAGE_DIALOG_TITLE, 16);
            lblTitle.Text = TcTextTranslation.ArabizingFormText(TextResources.Community.Informations.IDEA_PUBLISH_SUCCESS_MESSAGE_DIALOG_LBLTITLE_TEXT, 15);
            lnkViewPublishedIdea.Text = TcTextTranslation.ArabizingFormText(TextResources.Community.Informations.IDEA_PUBLISH_SUCCESS_MESSAGE_DIALOG_LNKVIEWPUBLISHEDIDEA_TEXT, 17);
            btnClose.Text = TcTextTranslation.ArabizingFormText(TextResources.Community.Informations.IDEA_PUBLISH_SUCCESS_MESSAGE_DIALOG_CLOSE, 18);
        }

        private void SetControlsDirection()
        {
            if (GlobalFlags.IsArabic)
            {
                RightToLeft = RightToLeft.Yes;
            }
        }

        /// <summary>
        /// Mirrors every control horizontally when Arabic is active, keeping Y unchanged.
        /// </summary>
        private void UpdateLayout()
        {
            if (GlobalFlags.IsArabic)
            {
                foreach (Control ctr in Controls)
                {
                    // New X is the distance from the right edge: a control at X=30 with width 66
                    // on a form of width W moves to W - 96.
                    ctr.Location = new Point(Width - ctr.Location.X - ctr.Width, ctr.Location.Y);
                }
            }
        }

        /// <summary>
        ///     Handles the LinkClicked event of the lnkViewPublishedIdea control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="LinkLabelLinkClickedEventArgs" /> instance containing the event data.</param>
        private void LnkViewPublishedIdeaOnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The action is logged before the link is built, so it is recorded even if opening
                // the portal fails.
                ServerLogger.Instance.LogAction(Common.ServerLogger.ServerLogMessageType.OpenedCommunityPortalFromAnalysis, "", "");

                // Fills the configured portal link template with an empty first argument and the
                // published chart name as the second.
                var link = string.Format(AppConfiguration.GetInstance.Links.Link_Community_Portal_Ideas, "", PublishedChartName);
                AnalysisService.Instance.PrepareLinkToOpenCommunityPortalOnNewThread(link);
            }
            catch (Exception ex)
            {
                // Any failure in logging, formatting or opening is only logged; the dialog stays
                // open and nothing is shown to the user.
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        ///     Handles the Click event of the btnClose control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void btnCloseOnClick(object sender, EventArgs e)
        {
            // OK is the only result this dialog sets itself.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(550, 220);
            ControlBox = false;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            Text = string.Empty;
        }

        #endregion
    }
}
