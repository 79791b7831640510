/*
 * Builds a fixed-size dialog telling the user a feature is unavailable: a theme icon, a title, a
 * translated "service unavailable" line, an optional description and note, and a subscribe button
 * that opens the configured subscribe link in a browser. Vertical layout is chained through
 * SizeChanged handlers, so the title's height moves the second line, the description's height
 * moves the note, and the note's height moves the button and sets the dialog height. After each
 * height change the layout is mirrored for Arabic. A 30-second timer started when the dialog is
 * shown closes it with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using TickerChartLive.Services.OpenLinkInBrowser;
using FenvoVo.CustomControls.Forms;
using FenvoVo.CustomControls.CustomFlatButton;
using TickerChartLive.Services.TextTranslation;


namespace TickerChartLive.Views.Controls.Login
{
    public class UnAuthorizedFeatureDialog : FlatDialog
    {
        #region Fileds
        /// <summary>
        /// The three texts are kept in fields because InitDesigner reads them both for label text
        /// and to decide which optional labels are visible.
        /// </summary>
        private string mFeatureTitle;
        private string mFeatureDescription;
        private string mFeatureNote;

        private PictureBox mPictureBox;
        private CustomLabel mLblFeatureTitle;
        private CustomLabel mLblFeatureTical;
        private LabelWithLineHeightControl mLblFeatureDescrption;
        private LabelWithLineHeightControl mLblFeaturesNote;
        private CustomFlatButton mBtnSubscribe;
        private System.Windows.Forms.Timer mVisiblityTimer;


        private IContainer components = null;
        #endregion

        #region Constructor
        public UnAuthorizedFeatureDialog(string featureTitle, string featureDescription, string featureNote)
        {
            // The texts are stored before InitDesigner runs, and InitializeComponent runs first
            // because every width below is computed from this.Width, which starts from the
            // 601-pixel client size it sets.
            this.TitleBackColor = System.Drawing.Color.Transparent;
            this.Text = "";
            this.mFeatureTitle = featureTitle;
            this.mFeatureDescription = featureDescription;
            this.mFeatureNote = featureNote;
            this.ShowTiltleBorder = false;
            InitializeComponent();
            InitDesigner();
            InitTimer();
            this.Shown += UnAuthorizedFeaturesInRegisterdModeDialog_Shown;
            this.Disposed += UnAuthorizedFeaturesInRegisterdModeDialog_Disposed;
        }
        #endregion

        #region Private
        private void InitDesigner()
        {
            this.SuspendLayout();

            // mPictureBox
            this.mPictureBox = new PictureBox()
            {
                BackColor = Color.Transparent,
                Location = new Point(20, 35),
                Image = ObtaRia.Main.CurrentTheme.PremiumFeature_Icon,
            };
            // The picture box takes the image's exact size, so the labels placed at its Right and
            // Bottom line up with the visible icon.
            this.mPictureBox.Size = mPictureBox.Image.Size;

            // mLblFeatureTitle
            this.mLblFeatureTitle = new CustomLabel()
            {
                BackColor = Color.Transparent,
                LabelForeColor = ObtaRia.Main.CurrentTheme.UnAuthorizedFeatureTitle_ForeColor,
                Location = new Point(mPictureBox.Right, 60),
                AutoSize = true,
                MaximumSize = new Size(this.Width - mPictureBox.Width - 20, 50),
                MinimumSize = new Size(this.Width - mPictureBox.Width - 20, 0),
                TextAlign = ContentAlignment.MiddleCenter
            };
            this.mLblFeatureTitle.SetFont(ObtaRia.Main.CurrentTheme.XLargeBoldFont.NonResizableFont);
            this.mLblFeatureTitle.NonResizableFont = true;
            // The handler is attached before Text is set; the second line does not exist yet then,
            // so it is placed under the title when it is created.
            this.mLblFeatureTitle.SizeChanged += LblFeatureTitle_SizeChanged;
            mLblFeatureTitle.Text = mFeatureTitle;

            // mLblFeatureTical
            this.mLblFeatureTical = new CustomLabel()
            {
                BackColor = Color.Transparent,
                Location = new Point(mPictureBox.Right, mLblFeatureTitle.Bottom + 20),
                AutoSize = true,
                MaximumSize = new Size(this.Width - mPictureBox.Width - 20, 40),
                MinimumSize = new Size(this.Width - mPictureBox.Width - 20, 40),
                TextAlign = ContentAlignment.MiddleCenter
            };
            this.mLblFeatureTical.SetFont(ObtaRia.Main.CurrentTheme.XLargeBoldFont.NonResizableFont);
            this.mLblFeatureTical.NonResizableFont = true;
            this.mLblFeatureTical.Text = TcTextTranslation.ArabizingFormText(global::Lang_Resources.Resources.Service_is_currently_unavailabl, 1);

            // mLblFeatureDescrption
            this.mLblFeatureDescrption = new LabelWithLineHeightControl()
            {
                BackColor = Color.Transparent,
                Location = new Point(25, mPictureBox.Bottom + 20),
                HeightAutoResize = true,
                MaximumSize = new Size(this.Width - 45, 80),
                MinimumSize = new Size(this.Width - 45, 0),
                TextFont = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont,
                LineHeight = Common.GlobalFlags.IsArabic ? 32 : 26, // -> this for arabic display just when Arabic is shown
                TextColor = ObtaRia.Main.CurrentTheme.LabelForeColor,
                Visible = !string.IsNullOrEmpty(this.mFeatureDescription),
            };
            this.mLblFeatureDescrption.SizeChanged += LblFeatureDescrption_SizeChanged;
            mLblFeatureDescrption.LabelText = mFeatureDescription;

            // mLblFeaturesNote
            this.mLblFeaturesNote = new LabelWithLineHeightControl()
            {
                BackColor = Color.Transparent,
                Location = new Point(25, string.IsNullOrEmpty(mFeatureDescription)?mPictureBox.Bottom + 20: mLblFeatureDescrption.Bottom + 30),
                HeightAutoResize = true,
                MaximumSize = new Size(this.Width - 45, 80),
                MinimumSize = new Size(this.Width - 45, 50),
                TextFont = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont,
                LineHeight = Common.GlobalFlags.IsArabic ? 32 : 26, // -> this for arabic display just when Arabic is shown
                TextColor = ObtaRia.Main.CurrentTheme.UnAuthorizedFeatureTickerChartNote_ForeColor,
                Visible = !string.IsNullOrEmpty(this.mFeatureNote),
            };
            this.mLblFeaturesNote.SizeChanged += LblFeaturesNote_SizeChanged;
            mLblFeaturesNote.LabelText = mFeatureNote;

            // mBtnSubscribe
            this.mBtnSubscribe = new CustomFlatButton()
            {
                Button_BackColor_Idle = ObtaRia.Main.CurrentTheme.SubscribeButton_IdleBackColor,
                Button_BorderColor_Idle = ObtaRia.Main.CurrentTheme.SubscribeButton_IdleBackColor,
                Button_BackColor_Hover = ObtaRia.Main.CurrentTheme.SubscribeButton_HoverBackColor,
                Button_BorderColor_Hover = ObtaRia.Main.CurrentTheme.SubscribeButton_HoverBackColor,
                Button_ForeColor_Idle = ObtaRia.Main.CurrentTheme.SubscribeButton_ForeColor,
                Button_ForeColor_Hover = ObtaRia.Main.CurrentTheme.SubscribeButton_ForeColor,
                Button_Pressed_BackColor = ObtaRia.Main.CurrentTheme.SubscribeButton_HoverBackColor,
                Size = new Size(110, 26),
                Location = new Point(this.Width / 2 - 110 / 2, mLblFeaturesNote.Bottom + 10),
                NonResizableFont = true,
                TabStop = false,
                Text = TcTextTranslation.ArabizingFormText(global::Lang_Resources.Resources.Subscribe_Now, 3),
            };
            this.mBtnSubscribe.Click += BtnSubscribe_Click;

            // When the note is hidden, its SizeChanged handler does not set the final layout, so
            // the button is placed 35 pixels under the description here. For example, a
            // description bottom of 200 puts the button top at 235, its bottom at 261, and the
            // dialog height at 286.
            if (this.mLblFeaturesNote.Visible == false)
            {
                this.mBtnSubscribe.Top = this.mLblFeatureDescrption.Bottom + 35;
                this.Height = this.mBtnSubscribe.Bottom + 25;
                UpdateLayout();
                this.Invalidate();
            }

            this.Controls.Add(this.mPictureBox);
            this.Controls.Add(this.mLblFeatureTitle);
            this.Controls.Add(this.mLblFeatureTical);
            this.Controls.Add(this.mLblFeatureDescrption);
            this.Controls.Add(this.mLblFeaturesNote);
            this.Controls.Add(this.mBtnSubscribe);
            this.ResumeLayout();
        }

        /// <summary>
        /// Mirrors each control horizontally inside the current width, and only when the UI is
        /// Arabic.
        /// </summary>
        private void UpdateLayout()
        {
            if (Common.GlobalFlags.IsArabic == false)
                return;

            this.RightToLeft = RightToLeft.Yes;
            foreach (Control control in this.Controls)
            {
                // The new Left is the distance from the right edge that the control had from the
                // left edge. For example, with width 601, a control 100 wide at Left 20 moves to
                // 601 - 100 - 20 = 481.
                control.Location = new Point(this.Width - control.Width - control.Left, control.Top);
            }
        }

        private void InitTimer()
        {
            // The interval is 30,000 ms (30 seconds). The timer stays disabled until the Shown
            // handler starts it, so the countdown begins at display and not at construction.
            this.mVisiblityTimer = new Timer();
            this.mVisiblityTimer.Enabled = false;
            this.mVisiblityTimer.Tick += VisiblityTimer_Tick;
            this.mVisiblityTimer.Interval = 30000;
        }

        private void LblFeatureTitle_SizeChanged(object sender, EventArgs e)
        {
            if (this.mLblFeatureTical != null)
                this.mLblFeatureTical.Top = this.mLblFeatureTitle.Bottom;
        }

        private void LblFeatureDescrption_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the note 20 pixels under the description as the description's height changes.
            // This is a smaller gap than the 30 pixels used for its first placement.
            this.mLblFeaturesNote.Top = this.mLblFeatureDescrption.Bottom + 20;
        }

        private void LblFeaturesNote_SizeChanged(object sender, EventArgs e)
        {
            // The note's height drives the rest of the layout: the button goes 35 pixels under the
            // note, and the dialog ends 25 pixels under the button. The controls are then mirrored
            // again for Arabic.
            this.mBtnSubscribe.Top = this.mLblFeaturesNote.Bottom + 35;
            this.Height = this.mBtnSubscribe.Bottom + 25;
            UpdateLayout();
            this.Invalidate();
        }

        

        private void BtnSubscribe_Click(object sender, EventArgs e)
        {
            // The configured subscribe link is passed through FormatUrl first, and the browser is
            // opened only when that result is non-empty.
            string subscribeUrl = TickerChartLive.Loaders.Http.BaseHttp.FormatUrl(Common.AppConfiguration.GetInstance.Links.Link_Subscribe);
            if (!string.IsNullOrEmpty(subscribeUrl))
            {
                OpenLinkInBrowserService.Instance.OpenLinkDirectly(subscribeUrl);
            }
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void VisiblityTimer_Tick(object sender, EventArgs e)
        {
            // Closing on timeout gives OK, which lets the caller tell an automatic close apart
            // from a Cancel.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void UnAuthorizedFeaturesInRegisterdModeDialog_Disposed(object sender, EventArgs e)
        {
            // Disabling the timer stops a Tick from trying to close a dialog that has already been
            // disposed.
            if (this.mVisiblityTimer != null)
                this.mVisiblityTimer.Enabled = false;
        }
        private void UnAuthorizedFeaturesInRegisterdModeDialog_Shown(object sender, EventArgs e)
        {
            // Start runs on Shown, so the timer counts down only while the dialog is on screen.
            this.mVisiblityTimer.Start();
        }
        #endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here. The child controls are released
            // through the Controls collection by the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(601, 370);
            this.Text = "";
        }
    }
}
