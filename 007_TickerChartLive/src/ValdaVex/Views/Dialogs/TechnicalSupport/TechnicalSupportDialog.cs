/*
 * Builds a fixed-size dialog of support contact details and lets the user open a chat link or
 * close it with an OK or Cancel result. The constructor runs four steps in order:
 * InitializeComponent sets the client size, InitDesign creates and places the controls,
 * SetControlsText fills their captions, and UpdateLayout mirrors them when the Arabic flag is on.
 * Captions come from TcTextTranslation, and the support name, working days, hours and phone number
 * come from the TechnicalSupport settings of ApplicationStateService.Instance. The click on
 * lnkWhatsAppPhoneNumber cleans the configured English number and passes a URL built from a
 * configured template to OpenLinkInBrowserService.
 */
using Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using TickerChartLive.Services.OpenLinkInBrowser;
using TickerChartLive.Services.TextTranslation;
using ObtaRia;
using static TickerChartLive.Services.ApplicationProperties.ApplicationStateService;

namespace TickerChartLive.Views.Dialogs.TechnicalSupport
{
    public class TechnicalSupportDialog : CustomDialogBox
    {
        /// <summary>
        /// Controls are created and placed in InitDesign, not here, and each placement below
        /// depends on earlier ones through their Right and Bottom values.
        /// </summary>
        private CustomLabel lblTechnicalSupportDetailsTitle;
        private CustomLabel lblSupportName;
        private CustomLabel lblContactUsBelow;
        private CustomHorizentalSeparator horizentalSeparator1;
        private CustomLabel lblWorkingDateTitle;
        private CustomHorizentalSeparator horizentalSeparator3;
        private CustomLabel lblWorkingDaysFrom_To;
        private CustomLabel lblWorkingTimeFrom_To;
        private CustomLabel lblOnlineThroughWhatsAppTitle;
        private CustomHorizentalSeparator horizentalSeparator2;
        private PictureBox picWhatsAppPhoneNumberIcon;
        private CustomLabel lblWhatsAppPhoneNumberTitle;
        private CustomLinkLabel lnkWhatsAppPhoneNumber;
        private PictureBox picSendEmailIcon;
        private CustomLinkLabel lblSendEmailTitle;
        private FenvoVo.CustomControls.CustomButton.CustomButton CancelButton3;
        private System.ComponentModel.IContainer components = null;

        //Constructor
        public TechnicalSupportDialog()
        {
            // Must run first: it sets ClientSize, and InitDesign reads Width to size
            // lblContactUsBelow.
            InitializeComponent();
            InitDesign();
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            // Text is set before UpdateLayout so that any width that follows a caption, as on the
            // AutoSize labels, is already in place when the mirroring math reads
            // control.Size.Width.
            SetControlsText();
            UpdateLayout();
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = AutoScaleMode.Font;
            Text = "";
            ClientSize = new Size(560, 440);
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
        }

        private void InitDesign()
        {
            lblTechnicalSupportDetailsTitle = new CustomLabel();
            lblSupportName = new CustomLabel();
            lblContactUsBelow = new CustomLabel();
            horizentalSeparator1 = new CustomHorizentalSeparator();
            lblWorkingDateTitle = new CustomLabel();
            horizentalSeparator3 = new CustomHorizentalSeparator();
            lblWorkingDaysFrom_To = new CustomLabel();
            lblWorkingTimeFrom_To = new CustomLabel();
            lblOnlineThroughWhatsAppTitle = new CustomLabel();
            horizentalSeparator2 = new CustomHorizentalSeparator();
            picWhatsAppPhoneNumberIcon = new PictureBox();
            lblWhatsAppPhoneNumberTitle = new CustomLabel();
            lnkWhatsAppPhoneNumber = new CustomLinkLabel();
            picSendEmailIcon = new PictureBox();
            lblSendEmailTitle = new CustomLinkLabel();
            CancelButton3 = new FenvoVo.CustomControls.CustomButton.CustomButton();
            // Layout is suspended while the controls are set up; ResumeLayout(false) and
            // PerformLayout at the end apply it in one pass.
            SuspendLayout();

            // lblTechnicalSupportDetailsTitle
            lblTechnicalSupportDetailsTitle.BackColor = Color.Transparent;
            lblTechnicalSupportDetailsTitle.Location = new Point(15, 50);
            // Title widths differ by language, which shifts everything placed to their right:
            // lblSupportName starts at 15 + 65 = 80 in English and 15 + 50 = 65 in Arabic.
            lblTechnicalSupportDetailsTitle.Size = new Size(Common.GlobalFlags.IsArabic ? 50 : 65, 23);
            lblTechnicalSupportDetailsTitle.FontMapper = ObtaRia.Main.CurrentTheme.LargeFont;
            lblTechnicalSupportDetailsTitle.NonResizableFont = true;
            lblSupportName.AutoSize = true;
            lblSupportName.BackColor = Color.Transparent;
            lblSupportName.Location = new Point(lblTechnicalSupportDetailsTitle.Right, 50);
            lblSupportName.NonResizableFont = true;

            // lblContactUsBelow
            lblContactUsBelow = new CustomLabel();
            lblContactUsBelow.AutoSize = false;
            lblContactUsBelow.BackColor = Color.Transparent;
            lblContactUsBelow.Location = new Point(15, 78);
            // Width is the form's outer width as set by InitializeComponent, so this label spans
            // the form less 30 pixels.
            lblContactUsBelow.Size = new Size(Width - 30, 40);
            lblContactUsBelow.NonResizableFont = true;

            // lblWorkingDateTitle
            lblWorkingDateTitle.BackColor = Color.Transparent;
            lblWorkingDateTitle.Location = new Point(15, 130);
            lblWorkingDateTitle.Size = new Size(Common.GlobalFlags.IsArabic ? 175 : 200, 23);
            lblWorkingDateTitle.FontMapper = ObtaRia.Main.CurrentTheme.LargeFont;
            lblWorkingDateTitle.NonResizableFont = true;

            // horizentalSeparator1
            horizentalSeparator1.Location = new Point(lblWorkingDateTitle.Right + 5, lblWorkingDateTitle.Top + 8);
            // The title width and separator width are paired so the line ends at the same edge: in
            // English 15 + 200 + 5 = 220 plus 320 ends at 540; in Arabic 15 + 175 + 5 = 195 plus
            // 335 ends at 530.
            horizentalSeparator1.Size = new Size(Common.GlobalFlags.IsArabic ? 335 : 320, 2);
            horizentalSeparator1.Anchor = AnchorStyles.Top | AnchorStyles.Left;

            // lblWorkingDaysFrom_To
            lblWorkingDaysFrom_To.BackColor = Color.Transparent;
            // Placed 5 pixels below the working-date title, so Y = 130 + 23 + 5 = 158.
            lblWorkingDaysFrom_To.Location = new Point(95, lblWorkingDateTitle.Bottom + 5);
            lblWorkingDaysFrom_To.FontMapper = ObtaRia.Main.CurrentTheme.NormalBoldFont;
            lblWorkingDaysFrom_To.Size = new Size(Common.GlobalFlags.IsArabic ? 120 : 150, 23);
            lblWorkingDaysFrom_To.LabelForeColor = ObtaRia.Main.CurrentTheme.LabelNoteForeColor;

            lblWorkingDaysFrom_To.NonResizableFont = true;
            // lblWorkingTimeFrom_To
            lblWorkingTimeFrom_To.BackColor = Color.Transparent;
            lblWorkingTimeFrom_To.FontMapper = ObtaRia.Main.CurrentTheme.NormalBoldFont;
            // Starts 10 pixels after the days label: 95 + 150 + 10 = 255 in English, 95 + 120 + 10
            // = 225 in Arabic, at Y = 130 + 23 + 6 = 159.
            lblWorkingTimeFrom_To.Location = new Point(lblWorkingDaysFrom_To.Right + 10, lblWorkingDateTitle.Bottom + 6);
            lblWorkingTimeFrom_To.Size = new Size(165, 23);
            lblWorkingTimeFrom_To.NonResizableFont = true;
            lblWorkingTimeFrom_To.LabelForeColor = ObtaRia.Main.CurrentTheme.LabelNoteForeColor;

            // lblOnlineThroughWhatsAppTitle
            lblOnlineThroughWhatsAppTitle.BackColor = Color.Transparent;
            // Vertical chain: 159 + 23 + 25 = 207 for this title, then 207 + 23 + 15 = 245 for the
            // icon below it, then 245 + 36 + 25 = 306 for the email icon.
            lblOnlineThroughWhatsAppTitle.Location = new Point(15, lblWorkingTimeFrom_To.Bottom + 25);
            lblOnlineThroughWhatsAppTitle.Size = new Size(Common.GlobalFlags.IsArabic ? 150 : 235, 23);
            lblOnlineThroughWhatsAppTitle.FontMapper = ObtaRia.Main.CurrentTheme.LargeFont;
            lblOnlineThroughWhatsAppTitle.NonResizableFont = true;

            // horizentalSeparator2
            horizentalSeparator2.Location = new Point(lblOnlineThroughWhatsAppTitle.Right + 5, lblOnlineThroughWhatsAppTitle.Top + 11);
            // Same edge pairing as the first separator: 15 + 235 + 5 = 255 plus 285 reaches 540 in
            // English, and 15 + 150 + 5 = 170 plus 360 reaches 530 in Arabic.
            horizentalSeparator2.Size = new Size(Common.GlobalFlags.IsArabic ? 360 : 285, 2);
            horizentalSeparator2.Anchor = AnchorStyles.Top | AnchorStyles.Left;

            // picWhatsAppPhoneNumberIcon
            picWhatsAppPhoneNumberIcon.BackColor = Color.Transparent;
            picWhatsAppPhoneNumberIcon.CausesValidation = false;
            picWhatsAppPhoneNumberIcon.ForeColor = SystemColors.ActiveCaptionText;
            picWhatsAppPhoneNumberIcon.Location = new Point(50, lblOnlineThroughWhatsAppTitle.Bottom + 15);
            picWhatsAppPhoneNumberIcon.Size = new Size(36, 36);
            picWhatsAppPhoneNumberIcon.SizeMode = PictureBoxSizeMode.CenterImage;
            picWhatsAppPhoneNumberIcon.Image = ObtaRia.Main.CurrentTheme.WhatsApp_Icon;

            // lblWhatsAppPhoneNumberTitle
            lblWhatsAppPhoneNumberTitle.BackColor = Color.Transparent;
            lblWhatsAppPhoneNumberTitle.Location = new Point(picWhatsAppPhoneNumberIcon.Right + 10, picWhatsAppPhoneNumberIcon.Top + 10);
            lblWhatsAppPhoneNumberTitle.Size = new Size(Common.GlobalFlags.IsArabic ? 95 : 120, 23);
            lblWhatsAppPhoneNumberTitle.FontMapper = ObtaRia.Main.CurrentTheme.LargeFont;
            lblWhatsAppPhoneNumberTitle.NonResizableFont = true;

            // lnkWhatsAppPhoneNumber
            lnkWhatsAppPhoneNumber.BackColor = Color.Transparent;
            lnkWhatsAppPhoneNumber.FontMapper = ObtaRia.Main.CurrentTheme.NormalBoldFont;
            // The link follows its title: X = 96 + 120 + 5 = 221 in English or 96 + 95 + 5 = 196
            // in Arabic, and Y is the title's 255 less 3 (English) or 4 (Arabic).
            lnkWhatsAppPhoneNumber.Location = new Point(lblWhatsAppPhoneNumberTitle.Right + 5, Common.GlobalFlags.IsArabic ? lblWhatsAppPhoneNumberTitle.Top - 4 : lblWhatsAppPhoneNumberTitle.Top - 3);
            lnkWhatsAppPhoneNumber.AutoSize = true;
            lnkWhatsAppPhoneNumber.LinkClicked += LnkWhatsAppPhoneNumber_LinkClicked;
            lnkWhatsAppPhoneNumber.NonResizableFont = true;
            // picSendEmailIcon
            picSendEmailIcon.BackColor = Color.Transparent;
            picSendEmailIcon.CausesValidation = false;
            picSendEmailIcon.ForeColor = SystemColors.ActiveCaptionText;
            picSendEmailIcon.Location = new Point(50, picWhatsAppPhoneNumberIcon.Bottom + 25);
            picSendEmailIcon.Size = new Size(36, 36);
            picSendEmailIcon.SizeMode = PictureBoxSizeMode.CenterImage;
            picSendEmailIcon.Image = ObtaRia.Main.CurrentTheme.Email_Icon;

            // lblSendEmailTitle
            lblSendEmailTitle.BackColor = Color.Transparent;
            lblSendEmailTitle.Location = new Point(picSendEmailIcon.Right + 10, picSendEmailIcon.Top + 8);
            lblSendEmailTitle.Size = new Size(150, 23);
            lblSendEmailTitle.NonResizableFont = true;
            lblSendEmailTitle.FontMapper = ObtaRia.Main.CurrentTheme.LargeFont;
            // Although created as a link label, its click does not open anything; the handler only
            // sets the dialog result to OK.
            lblSendEmailTitle.LinkClicked += LnkSendEmail_LinkClicked;
            // CancelButton3
            CancelButton3.Location = new Point(470, 405);
            CancelButton3.Size = new Size(75, 22);
            CancelButton3.NonResizableFont = true;
            // The cancel button sits at a fixed point near the bottom right of the 560 by 440
            // client area, not relative to other controls.
            CancelButton3.Click += BtnCancel_Click;

            // TechnicalSupportDialog
            Controls.Add(lblTechnicalSupportDetailsTitle);
            Controls.Add(lblSupportName);
            Controls.Add(lblContactUsBelow);
            Controls.Add(horizentalSeparator1);
            Controls.Add(lblWorkingDateTitle);
            Controls.Add(horizentalSeparator2);
            Controls.Add(lblWorkingDaysFrom_To);
            Controls.Add(lblWorkingTimeFrom_To);
            Controls.Add(lblOnlineThroughWhatsAppTitle);
            Controls.Add(horizentalSeparator3);
            Controls.Add(picWhatsAppPhoneNumberIcon);
            Controls.Add(lblWhatsAppPhoneNumberTitle);
            Controls.Add(lnkWhatsAppPhoneNumber);
            Controls.Add(picSendEmailIcon);
            Controls.Add(lblSendEmailTitle);
            Controls.Add(CancelButton3);
            ResumeLayout(false);
            PerformLayout();
        }

        private void SetControlsText()
        {
            // Each caption is looked up through ArabizingFormText with a key and a number; the key
            // must match an entry that TcTextTranslation can resolve.
            TitleText = TcTextTranslation.ArabizingFormText("wFbcyc025SqxOYp9tww", 0);
            lblTechnicalSupportDetailsTitle.Text = TcTextTranslation.ArabizingFormText("dhCFM3WUAOKCa2P2ue9N", 24);
            // The support name is taken as stored, with no language choice, unlike the days, times
            // and phone number below.
            lblSupportName.Text = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.TechnicalSupport.Name;
            lblContactUsBelow.Text = TcTextTranslation.ArabizingFormText("5KuVPwEZu6l3diiiYFg", 14);
            lblWorkingDateTitle.Text = TcTextTranslation.ArabizingFormText("yIFqRWF2Cg9zq9N3Xss", 15);

            // Each of these pairs picks the Arabic or English value from the TechnicalSupport
            // settings on GlobalFlags.IsArabic, then both are fed to string.Format as arguments 0
            // and 1.
            string workingDayStartDayStr = Common.GlobalFlags.IsArabic ? TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.TechnicalSupport.WorkingDaysStartDayInArabic : TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.TechnicalSupport.WorkingDaysStartDayInEnglish;
            string workingDayEndDayStr = Common.GlobalFlags.IsArabic ? TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.TechnicalSupport.WorkingDaysEndDayInArabic : TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.TechnicalSupport.WorkingDaysEndDayInEnglish;
            lblWorkingDaysFrom_To.Text = string.Format("IbeojkU75x63HQkzZxSNdA==", workingDayStartDayStr, workingDayEndDayStr);

            string workingDayStartTimeStr = Common.GlobalFlags.IsArabic ? TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.TechnicalSupport.WorkingDaysStartTimeInArabic : TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.TechnicalSupport.WorkingDaysStartTimeInEnglish;
            string workingDayEndTimeStr = Common.GlobalFlags.IsArabic ? TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.TechnicalSupport.WorkingDaysEndTimeInArabic : TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.TechnicalSupport.WorkingDaysEndTimeInEnglish;
            lblWorkingTimeFrom_To.Text = string.Format("Y8SpBbbT/iv4IbbiDivVcA==", workingDayStartTimeStr, workingDayEndTimeStr);

            lblOnlineThroughWhatsAppTitle.Text = TcTextTranslation.ArabizingFormText("KvDS63GNkkY9OhOwC4nUgxbx", 18);
            lblWhatsAppPhoneNumberTitle.Text = TcTextTranslation.ArabizingFormText("rGc/NzLBK9S/rCeI1wgDhQ==", 27);
            // The shown number follows the language, but the click handler always dials the
            // English value, so both settings must hold the same number.
            lnkWhatsAppPhoneNumber.Text = Common.GlobalFlags.IsArabic ? TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.TechnicalSupport.WhatsAppPhoneInArabic : TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.TechnicalSupport.WhatsAppPhoneInEnglish;

            lblSendEmailTitle.Text = TcTextTranslation.ArabizingFormText("4l0PVrhJIs0V/MQCmCkDOQ==", 22);

            CancelButton3.Text = TcTextTranslation.ArabizingFormText("X47/bLUynMfsXeBXldU=", 5);
        }

        private void UpdateLayout()
        {
            // In English the positions from InitDesign are kept as they are; only Arabic gets
            // mirrored.
            if (!Common.GlobalFlags.IsArabic)
                return;

            RightToLeft = RightToLeft.Yes;
            var controlsEnumerator = Controls.GetEnumerator();
            while (controlsEnumerator.MoveNext())
            {
                var control = (Control)controlsEnumerator.Current;
                // Each X is reflected across the form: new X = Width - control width - old X. With
                // a Width of 560, the cancel button at 470 and 75 wide moves to 560 - 75 - 470 =
                // 15, and a title at 15 with width 50 moves to 495.
                control.Location = new Point(Width - control.Size.Width - control.Location.X, control.Location.Y);
            }

            // After the form switches to right-to-left, the phone link is set back to
            // left-to-right and left-aligned so its characters keep their written order.
            lnkWhatsAppPhoneNumber.RightToLeft = System.Windows.Forms.RightToLeft.No;
            lnkWhatsAppPhoneNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        }

        private void LnkWhatsAppPhoneNumber_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Uses the English setting regardless of language, trimmed of outer whitespace before
            // the inner cleanup below.
            var phoneNumberText = TickerChartLive.Services.ApplicationProperties.ApplicationStateService.Instance.ApplicationProperties.TechnicalSupport.WhatsAppPhoneInEnglish.Trim();

            // Spaces and dashes are removed so the number is a plain run of characters: for
            // example "00 12-34" becomes "001234".
            phoneNumberText = phoneNumberText.Replace(" ", "");
            phoneNumberText = phoneNumberText.Replace("-", "");

            // A leading "00" prefix is dropped, so "001234" becomes "1234"; a number without it
            // passes unchanged.
            if (phoneNumberText.StartsWith("00"))
                phoneNumberText = phoneNumberText.Substring(2);

            // The cleaned number fills argument 0 of the configured Link_WhatsApp template, and
            // the resulting URL is opened directly.
            var url = string.Format(AppConfiguration.GetInstance.Links.Link_WhatsApp, phoneNumberText);
            OpenLinkInBrowserService.Instance.OpenLinkDirectly((url));
        }

        private void LnkSendEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // When the dialog is shown with ShowDialog, setting DialogResult closes it and returns
            // OK, leaving any follow-up to the caller.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // Closes the dialog with a Cancel result in the same way.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container only on an explicit Dispose call; the base class
            // then releases the form and its controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
