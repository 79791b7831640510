/*
 * Shows the first step of the chart screenshot flow, where the user chooses between saving the
 * captured chart image locally and uploading it to a website. The constructor stores the chart
 * control, bitmap and company strings, then builds the child controls. It then sets their
 * translated texts and mirrors the layout for Arabic, in that order. Each button handler does its
 * work with the stored bitmap and then raises the matching public handler so the host can move to
 * its next step. The header image is painted in OnPaint rather than held by a child control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.ScreenShot;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.ScreenShot;

namespace TickerChartLive.Views.Controls.ScreenShot
{
    public class ScreenShotQuestionControl : UserControl
    {
        #region Fields
        #region Private Fields

        /// <summary>
        /// Taken from the current theme when the control is built and drawn at the top corner on
        /// every paint; it is not a child control, so the mirroring loop in UpdateLayout never
        /// moves it.
        /// </summary>
        private readonly Image _headerImage;
        /// <summary>
        /// The same captured bitmap feeds both paths: the website upload and the local save through
        /// the chart control's drawing helper.
        /// </summary>
        private readonly Bitmap _chartImage;
        private readonly ChartControl4.TickerChartChartControl _chartControl;
        /// <summary>
        /// The symbol goes with the upload request, while the name is passed to the local save.
        /// </summary>
        private string _companySymbol;
        private string _companyName;
        private CustomButton btn_SaveScreenShotOnDevice;
        private CustomButton btn_SaveScreenShotOnWebsite;
        private CustomLabel lbl_TellUsWhatHappend;
        private CustomLabel lbl_WaitUntill;
        private System.ComponentModel.IContainer components;
        #endregion
        #endregion

        #region Events
        #region Public Events
        /// <summary>
        /// Public delegate fields rather than events, invoked only after the matching button has
        /// done its work, so a subscriber sees the save or upload already started.
        /// </summary>
        public EventHandler SaveScreenShotOnDeviceClick;
        public EventHandler SaveScreenShotOnWebsiteClick;
        #endregion
        #endregion

        public ScreenShotQuestionControl(
            ChartControl4.TickerChartChartControl tickerChartChartControl, Bitmap chartImage, string companySymbol,
            string companyName)
        {
            _companySymbol = "";
            _companyName = "";

            BackColor = Color.Transparent;
            _chartControl = tickerChartChartControl;
            _chartImage = chartImage;
            _companySymbol = companySymbol;
            _companyName = companyName;

            // Read before InitializeComponent so the image is already available by the time the
            // first paint can call DrawImage.
            _headerImage = ObtaRia.Main.CurrentTheme.ScreenShot_InstagramImage;

            // InitDesigner must run before SetControlsText and UpdateLayout because both use the
            // child controls it creates. The size is fixed first because UpdateLayout mirrors
            // positions against Width, and SetControlsText runs before UpdateLayout so any width
            // change from the final text is already in place when positions are mirrored.
            InitializeComponent();
            Size = new Size(600, 180);
            InitDesigner();
            SetControlsText();
            UpdateLayout();
        }

        #region DesignMethods
        private void InitDesigner()
        {
            try
            {
                // Click handlers are attached as each button is created, before any layout work,
                // so the buttons respond as soon as they are shown.
                btn_SaveScreenShotOnDevice = new CustomButton();
                btn_SaveScreenShotOnDevice.Click += btn_SaveScreenShotOnDevice_OnClick;

                btn_SaveScreenShotOnWebsite = new CustomButton();
                btn_SaveScreenShotOnWebsite.Click += btn_SaveScreenShotOnWebsite_OnClick;

                lbl_TellUsWhatHappend = new CustomLabel();
                lbl_WaitUntill = new CustomLabel();

                // Layout is suspended while the children are configured and added, then resumed
                // once at the end, so there is a single layout pass.
                SuspendLayout();

                // Placeholder text only; SetControlsText overwrites every child's Text right after
                // this method returns.
                btn_SaveScreenShotOnDevice.Text = "حفظ";
                // Coordinates are written for left-to-right reading; UpdateLayout reflects them
                // across the control's width when the interface is Arabic.
                btn_SaveScreenShotOnDevice.Location = new Point(90, 143);
                btn_SaveScreenShotOnDevice.Name = "btn_SaveScreenShotOnDevice";
                btn_SaveScreenShotOnDevice.Size = new Size(200, 25);
                btn_SaveScreenShotOnDevice.TabIndex = 6;
                btn_SaveScreenShotOnDevice.NonResizableFont = true;

                btn_SaveScreenShotOnWebsite.Text = "Save To Website";
                btn_SaveScreenShotOnWebsite.Location = new Point(320, 143);
                btn_SaveScreenShotOnWebsite.Name = "btn_SaveScreenShotOnWebsite";
                btn_SaveScreenShotOnWebsite.Size = new Size(200, 25);
                btn_SaveScreenShotOnWebsite.TabIndex = 6;
                btn_SaveScreenShotOnWebsite.NonResizableFont = true;

                lbl_TellUsWhatHappend.BackColor = Color.Transparent;
                lbl_TellUsWhatHappend.Location = new Point(95, 30);
                lbl_TellUsWhatHappend.Name = "lbl_TellUsWhatHappend";
                lbl_TellUsWhatHappend.Size = new Size(71, 18);
                lbl_TellUsWhatHappend.TabIndex = 2;
                lbl_TellUsWhatHappend.Text = "هل تود حفظ لقطة الشاشة على";
                lbl_TellUsWhatHappend.FontMapper = ObtaRia.Main.CurrentTheme.Header2Font;
                lbl_TellUsWhatHappend.NonResizableFont = true;
                lbl_TellUsWhatHappend.AutoSize = true;

                lbl_WaitUntill.BackColor = Color.Transparent;
                lbl_WaitUntill.Location = new Point(25, 95);
                lbl_WaitUntill.Name = "lbl_WaitUntill";
                lbl_WaitUntill.Size = new Size(71, 18);
                lbl_WaitUntill.TabIndex = 2;
                lbl_WaitUntill.Text = "أو على الإنترنت؟";
                lbl_WaitUntill.NonResizableFont = true;
                lbl_WaitUntill.AutoSize = true;

                Controls.Add(lbl_WaitUntill);
                Controls.Add(lbl_TellUsWhatHappend);
                Controls.Add(btn_SaveScreenShotOnDevice);
                Controls.Add(btn_SaveScreenShotOnWebsite);
                ResumeLayout(false);
                PerformLayout();
            }
            catch (Exception ex)
            {
                // A failure while building the children is logged and swallowed, so the
                // constructor still finishes and the remaining setup steps run.
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void UpdateLayout()
        {
            try
            {
                // Setting RightToLeft alone does not move absolutely positioned children, so each
                // child's X is reflected by hand.
                if (GlobalFlags.IsArabic)
                {
                    RightToLeft = RightToLeft.Yes;
                    foreach (Control c in Controls)
                    {
                        // The new X is the gap to the right edge under the old layout. For
                        // example, with Width 600 the device button (X 90, width 200) moves to 600
                        // - 200 - 90 = 310, and the website button at X 320 moves to 80, so the
                        // two swap sides.
                        c.Location = new Point((Width - c.Width) - c.Location.X, c.Location.Y);
                    }
                }
                else
                {
                    RightToLeft = RightToLeft.No;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void SetControlsText()
        {
            try
            {
                // Each text goes through the translation service with its own numeric argument and
                // replaces the placeholder set in InitDesigner.
                lbl_TellUsWhatHappend.Text = TcTextTranslation.ArabizingFormText("هل تود حفظ تحليلك على", 1);
                lbl_WaitUntill.Text = TcTextTranslation.ArabizingFormText("أو على موقع إنستجرام ؟", 2);
                btn_SaveScreenShotOnDevice.Text = TcTextTranslation.ArabizingFormText("حفظ", 3);
                btn_SaveScreenShotOnWebsite.Text = TcTextTranslation.ArabizingFormText("موقعنا TickerChart", 4);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region EventHandlers
        #region FromChildrens
        /// <summary>
        /// Runs the authorization check first and only starts the upload when the shared-snapshot
        /// feature is allowed.
        /// </summary>
        private void btn_SaveScreenShotOnWebsite_OnClick(object sender, EventArgs eventArgs)
        {
            UnAuthorizedFeatureReason unAuthorizedFeatureReason = default(UnAuthorizedFeatureReason);

            try
            {
                // When the check fails, the reason it returns is passed to the shared message
                // helper and the handler returns early, so neither the upload nor
                // SaveScreenShotOnWebsiteClick happens.
                if (!AuthorizationService.Instance.IsAuthorized(FeatureType.ShareSnapShot, out unAuthorizedFeatureReason))
                {
                    Services.AuthorizedFeatures.FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.ShareSnapShot,
                        Services.ApplicationsSharedMethods.TcAppSharedMethods.MainForm, unAuthorizedFeatureReason);
                    return;
                }

                // The action is logged before the upload call, so it is recorded even if the
                // upload then throws.
                ServerLogger.Instance.LogAction(ServerLogMessageType.UploadScreenShotOnWebsite, "", "");
                // The completion callback comes from the parent, which is cast to
                // ScreenShotQuestionDialog, so this control must be hosted directly inside that
                // dialog for the upload to start.
                ScreenShotService.Instance.UploadSnapShot(_chartImage, _companySymbol,
                    ((ScreenShotQuestionDialog)Parent).UploadImageCallBack);

                // Raised once UploadSnapShot returns, separately from the completion callback
                // handed to the upload service.
                if (SaveScreenShotOnWebsiteClick != null) SaveScreenShotOnWebsiteClick(sender, eventArgs);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void btn_SaveScreenShotOnDevice_OnClick(object sender, EventArgs eventArgs)
        {
            // Saves through the chart control's drawing helper, passing the stored company name
            // and null for the last argument, and then notifies the host.
            _chartControl.TickerChartControl_Drawings.SaveAsImage(_chartImage, _companyName, null);

            if (SaveScreenShotOnDeviceClick != null) SaveScreenShotOnDeviceClick(sender, eventArgs);
        }

        /// <summary>
        /// Draws the header image
        /// </summary>
        /// <param name="g"> Graphics to draw image</param>
        private void DrawImage(Graphics g)
        {
            try
            {
                // Left-to-right places the header 20 pixels from the left edge. For Arabic, x =
                // Width - imageWidth - 20, so a 100-pixel-wide image on the 600-wide control
                // starts at 480, which is also 20 pixels from the right edge.
                var x = 20;
                int y = 15;
                if (GlobalFlags.IsArabic)
                {
                    x = (Width - _headerImage.Width) - 20;
                    // Unscaled and clipped: the image keeps its natural size and anything beyond
                    // the rectangle is cut off rather than shrunk.
                    g.DrawImageUnscaledAndClipped(_headerImage, new Rectangle(x, y, _headerImage.Width, _headerImage.Height));
                }
                else
                {
                    g.DrawImageUnscaledAndClipped(_headerImage, new Rectangle(x, y, _headerImage.Width, _headerImage.Height));
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region WinformsEvents
        /// <summary>
        /// Raises the System.Windows.Forms.Control.Paint event.
        /// </summary>
        /// <param name="e">A System.Windows.Forms.PaintEventArgs that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The base paint runs first so the header image is drawn over the background.
            base.OnPaint(e);
            DrawImage(e.Graphics);
        }
        #endregion
        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the child controls in Controls are
            // disposed by the base UserControl.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion
    }
}
