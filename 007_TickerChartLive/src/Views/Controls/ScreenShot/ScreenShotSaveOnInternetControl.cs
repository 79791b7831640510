/*
 * Shows the result of a successful upload: a success image, a disabled text box holding the
 * returned link, and buttons to copy the link, open it, or close. The host passes the link through
 * the write-only ResponseUrl property after construction, and that property updates the text box
 * directly. Copying puts the link on the clipboard and starts a colour-flash animation. The
 * control acts as its own IAnimatedControl target, and the animation's value reads and writes are
 * redirected to the inner text box's background colour. The host is expected to call OnClosing so
 * the last animation is disposed, and to subscribe to Close to react to the close button.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;
using ChartControl4;
using Common;
using Common.Animation;
using Common.ServerLogger;
using Newtonsoft.Json;
using FenvoVo;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.OpenLinkInBrowser;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.ScreenShot
{
    public class ScreenShotSaveOnInternetControl : UserControl, IAnimatedControl
    {
        #region Fields
        #region Private Fields
        /// <summary>
        /// Null until the host sets ResponseUrl. The copy and preview buttons use whatever value is
        /// stored here when they are clicked.
        /// </summary>
        private string _responseUrl;
        private readonly Image _successImage;
        private CustomLabel lbl_LinkSaved;
        private CustomTextBox txb_ShareLinkTextBox;
        private CustomLabel lbl_ShareLink;
        private CustomButton btn_CopyLink;
        private CustomButton btn_ShowScreenShot;
        private CustomButton btn_CloseForm;
        /// <summary>
        /// Holds only the animation started by the most recent copy click; OnClosing disposes
        /// whatever this field refers to at that time.
        /// </summary>
        private FlashingColorAnimationObject _copyAnimation;
        private System.ComponentModel.IContainer components;
        #endregion
        #endregion

        #region Events
        #region Public Events
        /// <summary>
        /// Public delegate field invoked by the close button. The control does not close or hide
        /// itself; the subscriber decides what happens.
        /// </summary>
        public EventHandler Close;
        #endregion
        #endregion

        /// <summary>
        /// Write-only. It stores the link and shows it at once, so the host must assign it after
        /// construction because InitDesigner has to have created the text box first.
        /// </summary>
        public string ResponseUrl{set{
                _responseUrl = value;
                txb_ShareLinkTextBox.Text = _responseUrl;
        }}

        public ScreenShotSaveOnInternetControl()
        {
            // Read from the theme before the children are built so DrawImage has an image from the
            // first paint.
            _successImage = ObtaRia.Main.CurrentTheme.ScreenShot_SuccessSaving;
            InitializeComponent();
            // The size is set before InitDesigner and UpdateLayout because the mirroring and the
            // centring of the close button are both computed from Width.
            Size = new Size(600, 180);
            BackColor = Color.Transparent;
            InitDesigner();
            SetControlsText();
            UpdateLayout();
        }

        #region DesignMethods
        private void InitDesigner()
        {
            try
            {
                // Three buttons are created with their handlers attached before layout begins:
                // copy, close, and show-in-browser.
                btn_CopyLink = new CustomButton();
                btn_CopyLink.Click += btn_CopyLink_OnClick;

                btn_CloseForm = new CustomButton();
                btn_CloseForm.Click += CloseForm_OnClick;

                btn_ShowScreenShot = new CustomButton();
                btn_ShowScreenShot.Click += btn_ShowScreenShot_OnClick;

                lbl_LinkSaved = new CustomLabel();
                txb_ShareLinkTextBox = new CustomTextBox();
                lbl_ShareLink = new CustomLabel();

                SuspendLayout();

                // Placeholder texts; SetControlsText replaces them with translated strings right
                // after this method returns.
                btn_CopyLink.Text = "نسخ";
                btn_CopyLink.Location = new Point(390, 69);
                btn_CopyLink.Name = "btn_CopyLink";
                btn_CopyLink.Size = new Size(85, 25);
                btn_CopyLink.TabIndex = 6;
                btn_CopyLink.NonResizableFont = true;

                btn_ShowScreenShot.Text = "معاينة";
                btn_ShowScreenShot.Location = new Point(490, 69);
                btn_ShowScreenShot.Name = "btn_ShowScreenShot";
                btn_ShowScreenShot.Size = new Size(85, 25);
                btn_ShowScreenShot.TabIndex = 6;
                btn_ShowScreenShot.NonResizableFont = true;

                btn_CloseForm.Text = "إغلاق";
                btn_CloseForm.Location = new Point(20, 148);
                btn_CloseForm.Name = "btn_CloseForm";
                btn_CloseForm.Size = new Size(85, 25);
                btn_CloseForm.TabIndex = 6;
                btn_CloseForm.NonResizableFont = true;

                lbl_LinkSaved.BackColor = Color.Transparent;
                lbl_LinkSaved.Location = new Point(100, 20);
                lbl_LinkSaved.Name = "lbl_LinkSaved";
                lbl_LinkSaved.Size = new Size(71, 18);
                lbl_LinkSaved.TabIndex = 2;
                lbl_LinkSaved.Text = "تم حفظ لقطة الشاشة بنجاح";
                lbl_LinkSaved.FontMapper = ObtaRia.Main.CurrentTheme.Header2Font;
                lbl_LinkSaved.NonResizableFont = true;
                lbl_LinkSaved.AutoSize = true;

                txb_ShareLinkTextBox.BackColor = Color.Transparent;
                txb_ShareLinkTextBox.Location = new Point(98, 70);
                txb_ShareLinkTextBox.Name = "txb_ShareLinkTextBox";
                txb_ShareLinkTextBox.Size = new Size(280, 22);
                txb_ShareLinkTextBox.TabIndex = 2;
                txb_ShareLinkTextBox.Text = "";
                txb_ShareLinkTextBox.NonResizableFont = true;
                // Disabled, so the user cannot edit the link; the copy button is how it reaches
                // the clipboard.
                txb_ShareLinkTextBox.Enabled = false;

                lbl_ShareLink.BackColor = Color.Transparent;
                lbl_ShareLink.Location = new Point(98, 105);
                lbl_ShareLink.Name = "lbl_ShareLink";
                lbl_ShareLink.Size = new Size(71, 18);
                lbl_ShareLink.TabIndex = 2;
                lbl_ShareLink.Text = "رابط مشاركة اللقطة :";
                lbl_ShareLink.NonResizableFont = true;
                lbl_ShareLink.AutoSize = true;

                Controls.Add(btn_CopyLink);
                Controls.Add(btn_CloseForm);
                Controls.Add(txb_ShareLinkTextBox);
                Controls.Add(lbl_ShareLink);
                Controls.Add(lbl_LinkSaved);
                Controls.Add(btn_ShowScreenShot);
                // Layout is resumed without an immediate pass and then performed once, after all
                // six children are added.
                ResumeLayout(false);
                PerformLayout();
            }
            catch (Exception ex)
            {
                // Errors while building are logged and swallowed, so the constructor still runs
                // SetControlsText and UpdateLayout.
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void SetControlsText()
        {
            try
            {
                btn_CopyLink.Text = TcTextTranslation.ArabizingFormText("نسخ", 0);
                btn_CloseForm.Text = TcTextTranslation.ArabizingFormText("إغلاق", 1);
                btn_ShowScreenShot.Text = TcTextTranslation.ArabizingFormText("موقعنا", 4);
                // At construction _responseUrl has not been set yet, so the text box only gets the
                // real link later through ResponseUrl.
                txb_ShareLinkTextBox.Text = _responseUrl;
                lbl_ShareLink.Text = TcTextTranslation.ArabizingFormText("المشاركة مع الأصدقاء :", 2);
                lbl_LinkSaved.Text = TcTextTranslation.ArabizingFormText("تم حفظ لقطة الشاشة بنجاح", 3);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void UpdateLayout()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    RightToLeft = RightToLeft.Yes;
                    foreach (Control c in Controls)
                    {
                        // Reflects each child's X across the width for Arabic. For example, the
                        // copy button (X 390, width 85) moves to 600 - 85 - 390 = 125.
                        c.Location = new Point((Width - c.Width) - c.Location.X, c.Location.Y);
                    }
                }
                else
                {
                    RightToLeft = RightToLeft.No;
                }

                // Runs after the mirroring loop so the close button ends up centred in both
                // directions. With Width 600 and width 85, integer division gives 300 - 42 = 258.
                btn_CloseForm.Location = new Point((Width/2) - (btn_CloseForm.Width/2), btn_CloseForm.Location.Y);
                // The link is kept left-to-right even in the Arabic layout, so the URL keeps its
                // character order.
                txb_ShareLinkTextBox.RightToLeft = RightToLeft.No;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        #endregion

        #region EventHandlers
        #region FromChildrens
        private void btn_CopyLink_OnClick(object sender, EventArgs eventArgs)
        {
            // The flash colour is derived from the theme's recording background colour by
            // DrawingUtils.AdjustColor with a factor of 2.
            var finalColor =
                DrawingUtils.AdjustColor(
                    ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_StatusbarItem_RecordingBackColor, 2);
            // A new animation object is created on each click and named for the "BackColor"
            // property of this control. Through the IAnimatedControl methods below, those values
            // actually land on the inner text box.
            _copyAnimation = new FlashingColorAnimationObject(this, "BackColor", 500, finalColor.ToArgb(), null);

            // The clipboard is cleared before the link is written. Clipboard.SetText rejects null
            // or empty text, so ResponseUrl has to be set before this button is used.
            Clipboard.Clear();
            Clipboard.SetText(_responseUrl);

            // The animation starts after the clipboard write, so the flash follows the copy.
            AnimationService.Instance.StartAnimation(_copyAnimation);
        }
        /// <summary>
        /// Public so the host can wire it to its own closing, because the animation object outlives
        /// the click that created it.
        /// </summary>
        public void OnClosing(object sender, EventArgs eventArgs)
        {
            if(_copyAnimation != null)
                _copyAnimation.Dispose();
        }

        private void btn_ShowScreenShot_OnClick(object sender, EventArgs eventArgs)
        {
            // Opens the stored link in the browser through the shared service.
            OpenLinkInBrowserService.Instance.OpenLinkDirectly(_responseUrl);
        }

        private void CloseForm_OnClick(object sender, EventArgs eventArgs)
        {
            if (Close != null) Close(sender, eventArgs);
        }

        /// <summary>
        /// Draws the success image
        /// </summary>
        /// <param name="g"> Graphics to draw image</param>
        private void DrawImage(Graphics g)
        {
            try
            {
                // Both directions draw at y = 50, level with the link row. Left-to-right uses x =
                // 20; Arabic uses Width - imageWidth - 20, so a 40-pixel image on the 600-wide
                // control starts at 540.
                var x = 0;
                int y = 50;
                if (GlobalFlags.IsArabic)
                {
                    x = (Width - _successImage.Width) - 20;
                    g.DrawImageUnscaledAndClipped(_successImage, new Rectangle(x, y, _successImage.Width, _successImage.Height));
                }
                else
                {
                    x = 20;
                    g.DrawImageUnscaledAndClipped(_successImage, new Rectangle(x, y, _successImage.Width, _successImage.Height));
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
            // The base paint runs first so the success image is drawn on top of the background.
            base.OnPaint(e);
            DrawImage(e.Graphics);
        }
        #endregion

        #region Animations Implementation
        /// <summary>
        /// The animation service asks about the inner text box, since that is the control whose
        /// colour is actually animated.
        /// </summary>
        public bool IsControlSupportsTransparentBackColor()
        {
            return DrawingUtils.DoseControlSupportsTransparentBackColor(txb_ShareLinkTextBox.InnerTextBox);
        }
        /// <summary>
        /// The property name is ignored, so every animated property is treated as the text box
        /// background. The int is an ARGB value, and the box is invalidated so each step repaints.
        /// </summary>
        public void SetAnimatedPropertyValue(string propertyName, int value)
        {
            txb_ShareLinkTextBox.InnerTextBox.BackColor = Color.FromArgb(value);
            txb_ShareLinkTextBox.InnerTextBox.Invalidate();
        }
        /// <summary>
        /// Returns the text box's current colour as ARGB, which is the same form
        /// SetAnimatedPropertyValue expects.
        /// </summary>
        public int GetAnimatedPropertyValue(string propertyName)
        {
            return txb_ShareLinkTextBox.InnerTextBox.BackColor.ToArgb();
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
            // Only the designer container is disposed here; child controls go through the base
            // UserControl.Dispose.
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
