/*
 * Shows a borderless, fixed-size dialog for editing a recorded video's title, description and
 * public flag, and sends the edits to the server. A caller first passes the video's data to
 * SetInfo, either as a JSON token or as a video object, and SetInfo fills the controls and keeps
 * that object. Save acts only on the JSON form: it writes the edited values back into the same
 * token, logs when a video becomes public, and starts the server update without waiting for it.
 * OnSizeChanged recomputes every control position from the panel width, and mirrors the layout
 * when the application language is Arabic.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Loaders;
using TickerChartLive.Services;
using TickerChartLive.Services.TextTranslation;
using ObtaRia;
using Interface = TickerChartLive.Recorder.Uploader.VideosUploader;
using Common;
using Common.ServerLogger;
using Newtonsoft.Json.Linq;
using TickerChartLive.Services.ApplicationProperties;
namespace TickerChartLive.Views.Dialogs.Recorder
{
    public class LibraryVideoSettingsDialog : CustomForm
    {
        private CustomCheckBox txtChckBox;
        private CustomLabel lblVideoTitle;
        private CustomLabel lblvideoDescription;
        private CustomTextBox txtVideoName;
        private CustomTextArea textvideoDescription;
        private CustomButton btnSave;
        private CustomButton cancel;
        private CustomPanel customPanel1;
        /// <summary>
        /// Holds the object passed to SetInfo; Save acts only when it is a JToken.
        /// </summary>
        private object _settignsObj;
        /// <summary>
        /// The public state at load time, so Save can log only a change from private to public, not
        /// every save of a video that was already public.
        /// </summary>
        private bool wasPublicallyAvaialble;
        private System.Drawing.Point _gPoint;
        public LibraryVideoSettingsDialog()
        {
            _gPoint = Point.Empty;
            this.BackColor = Main.CurrentTheme.ChildForm_BackColor;
            this.FormBorderStyle = FormBorderStyle.None;
            InitDesign();
            // Any close other than Save reports Cancel.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The token is stored by reference, so Save's edits change the caller's token too.
        /// </summary>
        public void SetInfo(JToken jd)
        {
            _settignsObj = jd;
            this.txtVideoName.Text = ConversionUtils.ToString(jd[TickerChartLive.Recorder.Uploader.VideosUploader.TITLE]);
            this.textvideoDescription.Text = ConversionUtils.ToString(jd[TickerChartLive.Recorder.Uploader.VideosUploader.DESCRIPTION]);
            // Only the exact string "1" counts as public; "0", a missing key or any other value
            // leaves the box unchecked.
            this.txtChckBox.Checked = ConversionUtils.ToString(jd[TickerChartLive.Recorder.Uploader.VideosUploader.IS_PUBLIC]).Equals("1");
            // The public box can be changed only when the token has a starred entry; when it is
            // disabled, Save sends "0" whatever the box shows.
            this.txtChckBox.Enabled = !(jd[Interface.STARRED] == null);
            wasPublicallyAvaialble = this.txtChckBox.Checked;

        }
        /// <summary>
        /// A video loaded here can't be made public, and Save ignores it because it is not a
        /// JToken.
        /// </summary>
        public void SetInfo(Services.DisableConfuserRenaming.Video video)
        {
            _settignsObj = video;
            this.txtVideoName.Text = video.Description;
            this.textvideoDescription.Text = video.Description;
            this.txtChckBox.Checked = false;
            this.txtChckBox.Enabled = false;

        }
        private void InitDesign()
        {
            // The right-to-left setting must come before the label texts, because the description
            // label's text reads this.RightToLeft.
            if ((ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.ApplicationLanguage == Common.ApplicationLanguage.Arabic))
            {
                this.RightToLeft = RightToLeft.Yes;
            }
            this.txtChckBox = new FenvoVo.CustomControls.CustomCheckBox();
            this.lblVideoTitle = new FenvoVo.CustomControls.CustomLabel();
            this.lblvideoDescription = new FenvoVo.CustomControls.CustomLabel();


            this.txtVideoName = new FenvoVo.CustomControls.CustomTextBox();
            this.textvideoDescription = new FenvoVo.CustomControls.CustomTextArea();


            this.btnSave = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.cancel = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.customPanel1 = new FenvoVo.CustomControls.ChartDrawingProperty.CustomPanel();
            this.txtVideoName.NonResizableFont = true;

            this.txtChckBox.AutoSize = true;
            this.txtChckBox.NonResizableFont = true;
            this.txtChckBox.Text = TcTextTranslation.ArabizingFormText("TID_CHB_Public", 23);
            this.txtChckBox.Height = 25;

            this.lblVideoTitle.Text = TcTextTranslation.ArabizingFormText("TID_LBL_VIDEO_TITLE", 6);
            this.lblVideoTitle.AutoSize = true;
            this.lblVideoTitle.NonResizableFont = true;

            this.lblvideoDescription.Text = TextUtils.InforceRightToLeftDirectionForArarbicString(this.RightToLeft == RightToLeft.Yes, TcTextTranslation.ArabizingFormText("TID_LBL_DESCRIPTION", 7));
            this.lblvideoDescription.AutoSize = true;
            this.lblvideoDescription.NonResizableFont = true;


            this.btnSave.Text = TcTextTranslation.ArabizingFormText("TID_BTN_SAVE", 22);
            this.btnSave.Click += this.BtnSaveOnClick;
            this.btnSave.NonResizableFont = true;

            this.cancel.Text = TcTextTranslation.ArabizingFormText("TID_BTN_CANCEL", 8);
            this.cancel.Click += this.OnCancelCliecked;
            this.cancel.NonResizableFont = true;


            this.BackColor = Main.CurrentTheme.ChildForm_BackColor;

            this.customPanel1.Controls.Add(this.txtChckBox);
            this.customPanel1.Controls.Add(this.lblVideoTitle);
            this.customPanel1.Controls.Add(this.lblvideoDescription);

            this.customPanel1.Controls.Add(this.txtVideoName);
            this.customPanel1.Controls.Add(this.textvideoDescription);

            this.customPanel1.Controls.Add(this.btnSave);
            this.customPanel1.Controls.Add(this.cancel);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.customPanel1.Location = new System.Drawing.Point(10, 35);
            this.customPanel1.Size = new System.Drawing.Size(430, 330);
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.IsResizable = false;
            this.Controls.Add(this.customPanel1);

            this.TitleText = TcTextTranslation.ArabizingFormText("TID_DIALOG_VIDEO_SETTINGS_DIALOG_TITLE", 34);

            this.Size = new System.Drawing.Size(450, 370);
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// The form has no system border, so a one-pixel theme-colored frame is drawn by hand.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Pen borderPen = new Pen(Main.CurrentTheme.BorderColor);
            try
            {
                // Width - 1 and Height - 1 keep the right and bottom edges inside the drawable
                // area; at 450 by 370 the frame runs from (0,0) to (449,369).
                e.Graphics.DrawRectangle(borderPen, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
            }
            finally
            {
                if (borderPen != null)
                {
                    borderPen.Dispose();
                }
            }
        }

        private void OnCancelCliecked(object sender, EventArgs eventArgs)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
        private void BtnSaveOnClick(object sender, EventArgs eventArgs)
        {
            // If the dialog was loaded with a video object or never loaded, the click does nothing
            // and the dialog stays open.
            if (_settignsObj == null || !(_settignsObj is JToken))
            {
                return;
            }
            JToken jt = _settignsObj as JToken;
            string title = this.txtVideoName.Text;
            string description = this.textvideoDescription.Text;
            // Public is "1" only when the box is both enabled and checked.
            string isPublic = (txtChckBox.Enabled && this.txtChckBox.Checked) ? "1" : "0";
            jt[TickerChartLive.Recorder.Uploader.VideosUploader.TITLE] = title;
            jt[TickerChartLive.Recorder.Uploader.VideosUploader.DESCRIPTION] = description;
            jt[TickerChartLive.Recorder.Uploader.VideosUploader.IS_PUBLIC] = isPublic;
            // Logs the share event only on a change from private to public, using the state saved
            // by SetInfo.
            if (isPublic == "1" && !wasPublicallyAvaialble)
                ServerLogger.Instance.LogAction(ServerLogMessageType.RecordingWasSetAsShared, "", "");
            // BeginInvoke runs the update on a pool thread with no callback, so the dialog closes
            // at once with OK and never sees whether the upload worked; the local token already
            // holds the new values.
            new TickerChartLive.Recorder.Uploader.VideosUploader.DelegateUpdateVideo(TcDataLoader.UpdateVideo).BeginInvoke(ConversionUtils.ToString(jt[TickerChartLive.Recorder.Uploader.VideosUploader.ID]), ConversionUtils.ToString(jt[TickerChartLive.Recorder.Uploader.VideosUploader.MD5]), title, description, isPublic, null, null);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // With padding 10, padding / 2 is 5 in integer math, so each label sits 5 pixels above
            // its field.
            int padding = 10;
            this.lblVideoTitle.Location = new System.Drawing.Point(padding, 5);
            this.txtVideoName.Location = new System.Drawing.Point(this.lblVideoTitle.Location.X, this.lblVideoTitle.Location.Y + this.lblVideoTitle.Height + (padding / 2));
            // With a 430-wide panel, the text box and the description area are 410 wide, leaving
            // 10 on each side.
            this.txtVideoName.Width = this.customPanel1.Width - (2 * padding);
            this.lblvideoDescription.Location = new System.Drawing.Point(this.txtVideoName.Location.X, this.txtVideoName.Location.Y + this.txtVideoName.Height + (padding * 2));
            this.textvideoDescription.Location = new System.Drawing.Point(this.lblvideoDescription.Location.X, this.lblvideoDescription.Location.Y + this.lblvideoDescription.Height + (padding / 2));
            this.textvideoDescription.Width = this.customPanel1.Width - (2 * padding);
            this.textvideoDescription.Height = 140;
            this.txtChckBox.Location = new System.Drawing.Point(this.textvideoDescription.Location.X, this.textvideoDescription.Location.Y + this.textvideoDescription.Height + padding);
            // The buttons sit on either side of the panel's center. With width 430 the center is
            // 215, so Save ends at 205 and Cancel starts at 225, a 20-pixel gap. Both are 20
            // pixels below the checkbox.
            this.btnSave.Location = new System.Drawing.Point((this.customPanel1.Width / 2) - this.btnSave.Width - padding, this.txtChckBox.Location.Y + this.txtChckBox.Height + (padding * 2));
            this.cancel.Location = new System.Drawing.Point((this.customPanel1.Width / 2) + padding, this.txtChckBox.Location.Y + this.txtChckBox.Height + (padding * 2));
            // Positions are recomputed left-to-right on every resize before mirroring, so each
            // resize mirrors a fresh layout and not an already mirrored one.
            if ((ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.ApplicationLanguage == Common.ApplicationLanguage.Arabic))
            {
                Common.ControlMirroringUtils.MirrorChildren(customPanel1.ContentContainer, null);
            }
        }

    }
}
