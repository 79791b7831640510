/*
 * Provides the shared shell of an import progress dialog: a message label, a 0–100 progress bar
 * and one centred button. Subclasses supply InitialMessage and SuccessMessage and read the
 * FileContent and FileExtension the caller sets. They advance the bar through ProgressValue and
 * finish by calling HandleFinishingImporting with an ImportFileDialogResult. That call fills the
 * bar, switches the button to a close caption and shows the matching message. The button closes
 * the form with DIALOGRESULT, which stays Cancel unless the result was Success.
 */
using System;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using TickerChartLive.Services.ImportExport;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.ImportExport
{
    public abstract class ImportFileDialog : FenvoVo.CustomControls.Forms.FlatDialog
    {
        #region Private Fields
        private int _progressValue;
        private FileExtension fileExtension;
        private string _fileContent;
        private CustomLabel lblMessage;
        private CustomProgressBar progressBarImporting;
        private FenvoVo.CustomControls.CustomFlatButton.CustomFlatButton btnClose;
        /// <summary>
        /// Result the button applies when clicked. It starts as Cancel and becomes OK only in the
        /// Success case of HandleFinishingImporting.
        /// </summary>
        private DialogResult DIALOGRESULT = DialogResult.Cancel;
        #endregion

        #region Protected Properties
        /// <summary>
        /// Write-only: the value is stored and pushed straight to the progress bar, whose range is
        /// 0 to 100.
        /// </summary>
        protected int ProgressValue
        {
            set
            {
                _progressValue = value;
                progressBarImporting.ProgressBarValue = _progressValue;
            }
        }

        /// <summary>
        /// InitialMessage is read by this constructor through SetControlsText, so overrides execute
        /// before the subclass constructor body has run.
        /// </summary>
        protected abstract string InitialMessage { get; }

        protected abstract string SuccessMessage { get; }
        #endregion

        #region Public Properties
        public FileExtension FileExtension
        {
            get { return fileExtension; }
            set { fileExtension = value; }
        }

        public string FileContent
        {
            get { return _fileContent; }
            set { _fileContent = value; }
        }
        #endregion

        #region Constructors
        public ImportFileDialog()
        {
            StartPosition = FormStartPosition.CenterScreen;
            // Hides the title-bar close button, leaving btnClose as the dialog's own way to
            // dismiss it.
            ShowCloseButton = false;
            // InitializeComponent sets ClientSize to 605 x 173 first. InitDesigner sizes the label
            // and centres the button from that Width, and SetControlsText needs the controls
            // InitDesigner creates.
            InitializeComponent();
            InitDesigner();
            SetControlsText();
            UpdateLayout();
        }
        #endregion

        #region Design Methods
        void InitDesigner()
        {
            lblMessage = new CustomLabel();
            lblMessage.BackColor = System.Drawing.Color.Transparent;
            lblMessage.Location = new System.Drawing.Point(20, TitleHeight + 15);
            // Width minus twice the 20-pixel left offset leaves equal margins on both sides. The
            // progress bar reuses this left edge and width so the two line up.
            lblMessage.Size = new System.Drawing.Size(this.Width - 2 * lblMessage.Left, 18);
            lblMessage.NonResizableFont = true;

            progressBarImporting = new CustomProgressBar
            {
                BackColor = System.Drawing.Color.Transparent,
                Location = new System.Drawing.Point(lblMessage.Left, lblMessage.Bottom + 5),
                MaximumValue = 100,
                MinimumValue = 0,
                ProgressBarValue = 0,
                Size = new System.Drawing.Size(lblMessage.Width, 25)
            };

            btnClose = new FenvoVo.CustomControls.CustomFlatButton.CustomFlatButton();
            btnClose.Size = new System.Drawing.Size(98, 24);
            // Centred horizontally: half the form width minus half of the 98-pixel button width.
            btnClose.Location = new System.Drawing.Point(Width / 2 - btnClose.Width / 2, Bottom - btnClose.Height - 20);
            btnClose.NonResizableFont = true;
            btnClose.TabStop = false;
            btnClose.Click += BtnClose_Click;

            this.Controls.Add(lblMessage);
            this.Controls.Add(progressBarImporting);
            this.Controls.Add(btnClose);
        }

        void SetControlsText()
        {
            this.Text = TcTextTranslation.ArabizingFormText("import_file_dialog_title", 0);
            btnClose.Text = TcTextTranslation.ArabizingFormText("ok_button", 8);

            lblMessage.Text = InitialMessage;
        }

        void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }
            this.RightToLeft = RightToLeft.Yes;
            // Mirrors the label and the button for right-to-left display. The progress bar is not
            // in the list.
            ControlMirroringUtils.MirrorControls(new Control[] { lblMessage, btnClose }, false, false);
        }
        #endregion

        #region Methods
        protected void HandleFinishingImporting(ImportFileDialogResult importResult)
        {
            // Runs for every result: the button caption changes and the bar jumps to its maximum
            // even for failures, so a full bar marks completion rather than success.
            btnClose.Text = TcTextTranslation.ArabizingFormText("close_button", 4);
            progressBarImporting.ProgressBarValue = progressBarImporting.MaximumValue;

            // Only Success changes DIALOGRESULT, and every other result keeps Cancel. A value not
            // listed here leaves the current message in place.
            switch (importResult)
            {
                case ImportFileDialogResult.Success:
                    lblMessage.Text = SuccessMessage;
                    DIALOGRESULT = DialogResult.OK;
                    break;
                case ImportFileDialogResult.EmptyFile:
                    lblMessage.Text = TcTextTranslation.ArabizingFormText("empty_import_file", 5);
                    break;
                case ImportFileDialogResult.InvalidFile:
                    lblMessage.Text = TcTextTranslation.ArabizingFormText("invalid_import_file", 22);
                    break;
                case ImportFileDialogResult.ServerIssue:
                    lblMessage.Text = TcTextTranslation.ArabizingFormText("server_is_not_authenticated", 23);
                    break;
                case ImportFileDialogResult.HasEmptyFreeColumn:
                    lblMessage.Text = TcTextTranslation.ArabizingFormText("has_empty_free_column_message", 24);
                    break;
            }
            // Repaints the form so the new message and the full bar show immediately.
            Invalidate();
        }

        void BtnClose_Click(object sender, EventArgs e)
        {
            // Closes with OK only after a successful import. Otherwise, including a close before
            // any result, it closes with Cancel.
            this.DialogResult = DIALOGRESULT;
            this.Close();
        }
        #endregion

        #region Protected Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        System.ComponentModel.IContainer components;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(605, 173);
            this.Text = "ExportDialog";
        }
        #endregion
    }
}
