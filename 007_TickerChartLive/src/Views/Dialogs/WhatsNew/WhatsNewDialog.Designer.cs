namespace TickerChartLive.Views.Dialogs.WhatsNew
{
    using global::Common;
    using global::Common.ServerLogger;
    using global::Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using FenvoVo.CustomControls;
    using FenvoVo.CustomControls.CustomButton;
    using TickerChartLive.Loaders.Http;
    using TickerChartLive.Services.ApplicationProperties;
    using TickerChartLive.Services.TextTranslation;

    [DesignerGenerated]
    public class WhatsNewDialog : CustomDialogBox
    {
        // Fields
        private Container components;
        private int fheight;
        private int fwidth;
        internal HtmlContentViewerControl htmlContentViewerControl;
        internal CustomButton btnDontShow;
        internal CustomButton btnShowAgain;

        // Methods
        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (this.components != null))
                {
                    this.components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            base.AutoScaleDimensions = new SizeF(6.0f, 13.0f);
            this.Load += new EventHandler(this.WhatsNewForm_Load);
            base.SuspendLayout();
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(500, 700);
            this.BackColor = SystemColors.Control;
            base.MaximizeBox = false;
            this.MaximumSize = new Size(0x780, 0x410);
            base.MinimizeBox = false;
            base.Name = "frmWhatsNew";
            base.ShowIcon = false;
            this.Text = "What's New";
            base.ResumeLayout(false);
        }

        [CompilerGenerated]
        private int accessor_fheight()
        {
            return this.fheight;
        }

        [CompilerGenerated]
        private void accessor_fheight(int value)
        {
            this.fheight = value;
        }

        [CompilerGenerated]
        private int accessor_fwidth()
        {
            return this.fwidth;
        }

        [CompilerGenerated]
        private void accessor_fwidth(int value)
        {
            this.fwidth = value;
        }

        public WhatsNewDialog(int width, int height)
        {
            try
            {
                this.InitImagesSize(width, height);
                this.InitializeComponent();
                this.InitDesigner();
                base.IsResizable = false;
                base.ShowMaxButton = false;
                base.ShowMinButton = false;
                this.SetDirection();
                this.SetTextTranslation();
                this.UpdateFormSize();
                this.UpdateLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void InitDesigner()
        {
            try
            {
                this.btnDontShow = new CustomButton();
                this.btnDontShow.Click += new EventHandler(this.btnDontShow_Click);
                this.btnShowAgain = new CustomButton();
                this.btnShowAgain.Click += new EventHandler(this.btnShowAgain_Click);
                base.SuspendLayout();
                this.htmlContentViewerControl = new HtmlContentViewerControl();
                this.htmlContentViewerControl.Location = new Point(8, 0x24);
                this.htmlContentViewerControl.MinimumSize = new Size(20, 20);
                this.htmlContentViewerControl.Size = new Size(this.fwidth, this.fheight);
                this.htmlContentViewerControl.TabIndex = 0;
                base.Controls.Add(this.htmlContentViewerControl);
                this.btnDontShow.Location = new Point(0x16e, 0x229);
                this.btnDontShow.Name = "btnDontShow";
                this.btnDontShow.Size = new Size(0x8f, 0x19);
                this.btnDontShow.TabIndex = 4;
                this.btnShowAgain.Location = new Point(0xd3, 0x229);
                this.btnShowAgain.Name = "btnShowAgain";
                this.btnShowAgain.Size = new Size(0x8f, 0x19);
                this.btnShowAgain.TabIndex = 5;
                base.Controls.Add(this.btnShowAgain);
                base.Controls.Add(this.btnDontShow);
                base.ResumeLayout(false);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void InitImagesSize(int width, int height)
        {
            try
            {
                int defaultHeight = 0x1f2;
                int defaultWidth = 700;
                this.accessor_fheight((height == 0) ? defaultHeight : height);
                this.accessor_fwidth((width == 0) ? defaultWidth : width);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void UpdateFormSize()
        {
            try
            {
                base.Size = new Size(this.fwidth + 0x10, this.fheight + 0x55);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void SetDirection()
        {
            try
            {
                if (GlobalFlags.IsArabic)
                {
                    this.RightToLeft = RightToLeft.Yes;
                    this.btnShowAgain.Location = new Point((base.Width - this.btnShowAgain.Size.Width) - this.btnShowAgain.Location.X, this.btnShowAgain.Location.Y);
                    this.btnDontShow.Location = new Point((base.Width - this.btnDontShow.Size.Width) - this.btnDontShow.Location.X, this.btnDontShow.Location.Y);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void SetTextTranslation()
        {
            try
            {
                base.TitleText = TcTextTranslation.ArabizingFormText("What\x2019s new in version", 0);
                this.btnShowAgain.Text = TcTextTranslation.ArabizingFormText("Show again", 1);
                this.btnDontShow.Text = TcTextTranslation.ArabizingFormText("Don\x2019t show this again", 2);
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
                int buttonGap = 5;
                int buttonsTop = fheight + 0x30;
                int x = (buttonsTop <= base.MaximumSize.Height) ? (fheight + 0x30) : ((base.MaximumSize.Height - this.btnShowAgain.Height) - 9);
                this.btnDontShow.Location = new Point(((fwidth / 2) - buttonGap) - this.btnDontShow.Width, x);
                this.btnShowAgain.Location = new Point((fwidth / 2) + buttonGap, x);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        public void WhatsNewForm_Load(object sender, EventArgs e)
        {
            try
            {
                string strAppName = "tc2000.com";
                if (GlobalFlags.IsTrendPlus)
                {
                    strAppName = "tct3websok";
                }
                else if (GlobalFlags.IsQuant)
                {
                    strAppName = "quant";
                }
                string userName = "";
                if (GlobalFlags.LoginType != AppLoginType.OpenAccess)
                {
                    userName = ApplicationStateService.Instance.ApplicationProperties.LoginInfoSettings.UserName;
                }
                string strReleaseNotesURL = AppConfiguration.GetInstance.Links.ReleaseNotesURL;
                object[] args = new object[] { GlobalFlags.ApplicationLanguageString.Substring(0, 2).ToLower(), strAppName, ApplicationStateService.Instance.ApplicationVersion };
                strReleaseNotesURL = string.Format(strReleaseNotesURL, args) + "&user=" + userName + "&uniqId=" + ConversionUtils.ToString(BaseHttp.RandomNumber());
                this.htmlContentViewerControl.SetHtmlURL(strReleaseNotesURL);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void btnShowAgain_Click(object sender, EventArgs e)
        {
            try
            {
                base.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void btnDontShow_Click(object sender, EventArgs e)
        {
            try
            {
                ApplicationStateService.Instance.ApplicationProperties.MainFormSettings.DontShowWhatsNewForThisVersion = ApplicationStateService.Instance.ApplicationVersion;
                base.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
    }
}
