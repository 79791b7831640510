/*
 * Shows a single paper-trading real-time notification and can play one of eleven sound resources.
 * The caller passes the data through AddNotification before the form loads. The Load handler then
 * builds the notification control from it, places the OK button below the control, fits the form
 * height and plays the chosen sound. Pressing OK sets DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Media;
using System.Windows.Forms;
using Common;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.Trading.PaperTrading;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Dialogs.Trading.PaperTrading
{
    public class PaperTradingViewRealTimeNotificationDialog : CustomDialogBox
    {
        #region Constructors

        internal CustomButton btnOk;
        private clsPaperTradingRealTimeNotificationInfo _realTimeNotification = null;
        /// <summary>
        /// One-based sound number, where 0 means no sound. Values 1 to 11 select snd_1 to snd_11,
        /// and any other value plays nothing.
        /// </summary>
        private int _playFile = 0;
        private System.ComponentModel.IContainer components = null;

        public PaperTradingViewRealTimeNotificationDialog()
        {
            InitializeComponent();
            InitDesigner();

            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;

            SetControlsDirection();
            SetControlsText();
            SetControlsProperties();
        }

        #endregion Constructors

        #region Init UI Design

        private void InitDesigner()
        {
            btnOk = new CustomButton();
            btnOk.Click += new System.EventHandler(this.btnOk_Click);

            this.SuspendLayout();

            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 22);
            this.btnOk.TabIndex = 5;
            this.btnOk.NonResizableFont = true;

            this.Controls.Add(this.btnOk);
            this.ResumeLayout(false);
        }

        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;

            this.RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            this.TitleText = "Alerts and Notifications".ArabizingFormText(5);
            btnOk.Text = "Ok".ArabizingFormText(6);
        }

        private void SetControlsProperties()
        {
        }

        #endregion Init UI Design

        #region Events handling

        /// <summary>
        /// The notification control is built here rather than in the constructor, because the data
        /// only arrives through AddNotification after construction.
        /// </summary>
        private void frm_PaperTrading_ViewRealTimeNotification_Load(object sender, EventArgs e)
        {
            PaperTradingRealTimeNotificationControl pnlNotif = new PaperTradingRealTimeNotificationControl(_realTimeNotification);
            pnlNotif.Location = new Point(30, 60);
            pnlNotif.Size = new Size(this.Width - 60, pnlNotif.Height);
            pnlNotif.BackColor = ObtaRia.Main.CurrentTheme.AlertCenter_ViewAlert_Even_Row;
            pnlNotif.TabIndex = 0;
            this.Controls.Add(pnlNotif);

            // The button sits at a fixed x of 199, 35 px below the notification, and the form ends
            // 13 px below the button.
            btnOk.Location = new Point(199, pnlNotif.Bottom + 35);
            this.Size = new Size(this.Width, btnOk.Bottom + 13);

            System.IO.Stream sndStream = null;

            // Shifts the number to zero-based: a value of 3 hits case 2 and plays snd_3, while 0
            // becomes -1 and matches no case.
            switch (_playFile - 1)
            {
                case 0: sndStream = global::My.Resources.SoundResources.snd_1; break;
                case 1: sndStream = global::My.Resources.SoundResources.snd_2; break;
                case 2: sndStream = global::My.Resources.SoundResources.snd_3; break;
                case 3: sndStream = global::My.Resources.SoundResources.snd_4; break;
                case 4: sndStream = global::My.Resources.SoundResources.snd_5; break;
                case 5: sndStream = global::My.Resources.SoundResources.snd_6; break;
                case 6: sndStream = global::My.Resources.SoundResources.snd_7; break;
                case 7: sndStream = global::My.Resources.SoundResources.snd_8; break;
                case 8: sndStream = global::My.Resources.SoundResources.snd_9; break;
                case 9: sndStream = global::My.Resources.SoundResources.snd_10; break;
                case 10: sndStream = global::My.Resources.SoundResources.snd_11; break;
            }

            if (sndStream != null)
            {
                // SoundPlayer.Play plays asynchronously, so loading is not held up by the sound.
                SoundPlayer player = new SoundPlayer(sndStream);
                player.Play();
            }
        }

        #endregion Events handling

        private void btnOk_Click(object sender, EventArgs e)
        {
            // When the form is shown modally, setting DialogResult closes it.
            DialogResult = DialogResult.OK;
        }

        #region Other functions

        /// <summary>
        /// Must be called before the form loads. A playFile of 0 leaves any earlier nonzero choice
        /// unchanged rather than clearing it.
        /// </summary>
        public void AddNotification(clsPaperTradingRealTimeNotificationInfo realTimeNotification, int playFile)
        {
            _realTimeNotification = realTimeNotification;
            if (playFile != 0)
            {
                _playFile = playFile;
            }
        }

        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the Load handler and sets a 472 x 295 client size; the width is later used to size
        /// the notification control (Width - 60).
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Load += new System.EventHandler(this.frm_PaperTrading_ViewRealTimeNotification_Load);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 295);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1920, 1040);
            this.MinimizeBox = false;
            this.Name = "PaperTradingViewRealTimeNotificationDialog";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
