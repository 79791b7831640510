/*
 * Asks the user to confirm deleting a cloud workspace and then shows the outcome inside the same
 * dialog. For a shared workspace an extra notice label is shown above the question and the form
 * grows to fit it. Yes sends the delete request and shows a waiting text. The callback swaps Yes
 * and No for a single Close button and shows a success or error icon and message. The result is No
 * when the user declines, Cancel on session expiry and OK after any finished request, whether it
 * succeeded or failed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Loaders.CloudWorkSpace;
using TickerChartLive.Services.CloudWorkSpaces;
using TickerChartLive.Services.TextTranslation;
using ObtaRia;

namespace TickerChartLive.Views.Dialogs.CloudWorkSpaces
{
    public class DeleteCloudWorkSpaceDialog : CustomDialogBox
    {
        #region Fields

        private const string FormTextKey = "DeleteCloudWorkSpaceDialog";

        private CloudWorkSpaceInfo cloudWorkSpaceInfo;

        internal PictureBox pct_QuestionOrErrorOrChecked;
        internal CustomLabel lblQuestion;
        internal CustomLabel lblQuestionQuote;
        internal CustomButton btnYes;
        internal CustomButton btnNo;
        internal CustomButton btnClose;
        private IContainer components;

        #endregion

        #region Constructor
        
        /// <summary>
        /// The window is kept on top and shown in the taskbar.
        /// </summary>
        public DeleteCloudWorkSpaceDialog(CloudWorkSpaceInfo workSpaceInfo)
        {
            AllowLayoutMirroringForRTLLanguage();

            // Must be set before InitDesign, which reads AccessType, and before SetControlsText,
            // which reads Title.
            this.cloudWorkSpaceInfo = workSpaceInfo;

            InitializeComponent();

            InitDesign();

            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            ShowInTaskbar = true;
            TopMost = true;

            SetControlsDirection();

            SetControlsText();

            UpdateLayout();
        }

        #endregion

        #region Design        

        /// <summary>
        /// Builds the controls; whether the workspace is shared decides the notice label's
        /// visibility, the icon's height and the form height.
        /// </summary>
        private void InitDesign()
        {
            pct_QuestionOrErrorOrChecked = new PictureBox();
            lblQuestion       = new CustomLabel();
            lblQuestionQuote  = new CustomLabel();
            btnYes            = new CustomButton();
            btnYes.Click += new EventHandler(this.btnYes_Click);
            btnNo             = new CustomButton();
            btnNo.Click += new EventHandler(this.btnNo_Click);
            btnClose          = new CustomButton();
            btnClose.Click += new EventHandler(this.btnClose_Click);

            SuspendLayout();

            bool isShared = cloudWorkSpaceInfo.AccessType == WorkSpace_AccessType.Shared;

            //
            // lblQuestion
            //
            this.lblQuestion.Location                       = new Point(56, 48);
            // The label spans from X 56 to 30 pixels short of the right edge, so its width is
            // Width - 56 - 30.
            this.lblQuestion.Size                           = new Size(Width - this.lblQuestion.Left - 30, 56);
            this.lblQuestion.NonResizableFont               = true;
            this.lblQuestion.Visible                        = isShared;
            this.lblQuestion.Padding                        = new Padding(10);
            this.lblQuestion.BackColor                      = ObtaRia.Main.CurrentTheme.Applicatio_Properties_InternetSettings_BackColor;

            //
            // pct_QuestionOrErrorOrChecked
            //
            this.pct_QuestionOrErrorOrChecked.BackColor         = Color.Transparent;
            this.pct_QuestionOrErrorOrChecked.CausesValidation  = false;
            this.pct_QuestionOrErrorOrChecked.SizeMode          = PictureBoxSizeMode.CenterImage;
            this.pct_QuestionOrErrorOrChecked.ForeColor         = SystemColors.ActiveCaptionText;
            // A shared workspace puts the icon 20 pixels below the notice (48 + 56 + 20 = 124);
            // otherwise it sits at 43.
            this.pct_QuestionOrErrorOrChecked.Location          = new Point(20, isShared ? lblQuestion.Bottom + 20 : 43);
            this.pct_QuestionOrErrorOrChecked.BorderStyle       = System.Windows.Forms.BorderStyle.None;
            this.pct_QuestionOrErrorOrChecked.Size              = new System.Drawing.Size(26, 26);
            this.pct_QuestionOrErrorOrChecked.TabStop           = false;
            this.pct_QuestionOrErrorOrChecked.Image             = ObtaRia.Main.CurrentTheme.MessageBox_QuestionImage;

            //
            // lblQuestionQuote
            //
            this.lblQuestionQuote.BackColor                 = System.Drawing.Color.Transparent;
            // The question text starts 10 pixels right of the icon and 5 pixels lower, so both
            // move together with isShared.
            this.lblQuestionQuote.Location                  = new Point(this.pct_QuestionOrErrorOrChecked.Right + 10, this.pct_QuestionOrErrorOrChecked.Top + 5);
            this.lblQuestionQuote.Size                      = new Size(Width - this.lblQuestionQuote.Left - 30, 44);
            this.lblQuestionQuote.NonResizableFont          = true;

            //
            // adjust height
            //
            if (isShared)
            {
                // Grows the form by 56 + 20 = 76 for the notice, and this must happen before the
                // buttons are placed because their Y is measured from Height.
                Height += this.lblQuestion.Height + 20;
            }

            //
            // btnYes
            //
            this.btnYes.Size                    = new Size(75, 22);
            // Yes sits at X 200, 12 pixels above the bottom; No follows 25 pixels after Yes' right
            // edge, at 275 + 25 = 300.
            this.btnYes.Location                = new Point(200, Height - this.btnYes.Height - 12);
            this.btnYes.NonResizableFont        = true;

            //
            // btnNo
            //            
            this.btnNo.Size                         = new Size(75, 22);
            this.btnNo.Location                     = new Point(this.btnYes.Right + 25, this.btnYes.Top);
            this.btnNo.NonResizableFont             = true;

            //
            // btnClose
            //            
            this.btnClose.Size                      = new Size(75, 22);
            // Close shares the Yes row at X 250 but stays hidden until the delete callback swaps
            // the buttons.
            this.btnClose.Location                  = new Point(250, this.btnYes.Top);
            this.btnClose.NonResizableFont          = true;
            this.btnClose.Visible                   = false;

            //
            // DeleteCloudWorkSpaceDialog
            //
            this.Controls.Add(this.pct_QuestionOrErrorOrChecked);
            this.Controls.Add(this.lblQuestion);
            this.Controls.Add(this.lblQuestionQuote);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnClose);

            ResumeLayout(performLayout: true);
        }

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
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "DeleteCloudWorkSpaceDialog";
            this.ClientSize = new Size(576, 136);
        }

        #endregion        

        #region Events        

        private void SetControlsDirection()
        {
            // Arabic turns on the form icon and right-to-left; other languages change nothing
            // here.
            if (!GlobalFlags.IsArabic) return;

            ShowIcon = true;
            RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            string title = TcTextTranslation.ArabizingFormText(FormTextKey, 0);
            // The window caption and the custom title bar get the same translated title.
            Text = TitleText = title;

            this.btnYes.Text                  = TcTextTranslation.ArabizingFormText(FormTextKey, 4);
            this.btnNo.Text                   = TcTextTranslation.ArabizingFormText(FormTextKey, 5);
            this.btnClose.Text                  = TcTextTranslation.ArabizingFormText(FormTextKey, 7);
            this.lblQuestion.Text             = TcTextTranslation.ArabizingFormText(FormTextKey, 8);
            // Translated text 1 is a format template into which the workspace title is inserted.
            this.lblQuestionQuote.Text        = string.Format(TcTextTranslation.ArabizingFormText(FormTextKey, 1), cloudWorkSpaceInfo.Title);        
        }

        /// <summary>
        /// Mirrors each control with X' = Width - controlWidth - X, using the final Width after any
        /// height change; the hidden Close button and notice are mirrored too.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic) return;

            foreach (Control item in Controls)
            {
                item.Location = new System.Drawing.Point(Width - item.Size.Width - item.Location.X, item.Location.Y);
            }
        }

        /// <summary>
        /// Removes the question icon, shows the waiting text 2 and disables Yes and No so the
        /// delete is requested only once while the callback is pending.
        /// </summary>
        private void btnYes_Click(object sender, EventArgs eventArgs)
        {
            this.pct_QuestionOrErrorOrChecked.Image = null;
            this.lblQuestionQuote.Text = TcTextTranslation.ArabizingFormText(FormTextKey, 2);
            this.btnYes.Enabled = false;
            this.btnNo.Enabled = false;
            this.btnClose.Visible = false;

            WorkSpaceOnCloudService.Instance.DeleteCloudWorkSpace(cloudWorkSpaceInfo, DeleteCloudWorkSpace_CallBack);
        }

        /// <summary>
        /// Handles the delete result; an expired session closes the dialog with Cancel before any
        /// button changes.
        /// </summary>
        private void DeleteCloudWorkSpace_CallBack(CloudWorkSpacesResponse<CloudWorkSpaceInfo> response)
        {
            if (response.IsSessionExpired)
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }

            // Leaves only Close, so the user must acknowledge the outcome, which Close then
            // returns as OK.
            this.btnYes.Visible = false;
            this.btnNo.Visible = false;
            this.btnClose.Visible = true;

            if (response.IsSuccess)
            {
                this.pct_QuestionOrErrorOrChecked.Image = ObtaRia.Main.CurrentTheme.MessageBox_SuccessImage;
                this.lblQuestionQuote.Text = TcTextTranslation.ArabizingFormText(FormTextKey, 3);
            }
            else
            {
                // On failure the text comes from the service's mapping of the error code, shown
                // next to the error icon.
                this.pct_QuestionOrErrorOrChecked.Image = ObtaRia.Main.CurrentTheme.MessageBox_ErrorImage;
                this.lblQuestionQuote.Text = WorkSpaceOnCloudService.GetErrorMessageAccordingToErrorCode(response.CloudWorkSpacesErrorCode);
            }
        }

        private void btnNo_Click(object sender, EventArgs eventArgs)
        {
            // Declining returns No, which keeps it apart from Cancel (session expiry) and OK
            // (request finished).
            DialogResult = DialogResult.No;
            Close();
        }

        private void btnClose_Click(object sender, EventArgs eventArgs)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion        
    }
}
