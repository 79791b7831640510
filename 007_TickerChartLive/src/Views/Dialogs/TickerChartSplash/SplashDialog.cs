/*
 * Shows a borderless splash form centered on the screen, with a background image and version label
 * position chosen by product flags. ShowSplashDialog creates a new instance, keeps it in a static
 * field and shows it owned by the main form; CloseSplashDialog closes the instance in that field.
 * When the form loads, the "Version" placeholder in the label is replaced by the application
 * version with its last dot-separated part removed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Services.ApplicationsSharedMethods;
using Common;
using TickerChartLive.Services.ApplicationProperties;

namespace TickerChartLive.Views.Dialogs.TickerChartSplash
{
    public sealed class SplashDialog : Form
    {
        #region  Windows Form Designer generated code 

        //' Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        internal System.Windows.Forms.Label lblVersion;
        private System.ComponentModel.Container components;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            //TickerChartSplashScreen
            //
            this.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(524, 328);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ControlBox = false;
            this.DoubleBuffered = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Name = "TickerChartSplashScreen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Each ShowSplashDialog call overwrites this with a new instance. CloseSplashDialog closes
        /// only the current one and needs ShowSplashDialog to have run first, since the field is
        /// null until then.
        /// </summary>
        public static SplashDialog _TickerChartSplashScreen;

        public static void ShowSplashDialog()
        {
            _TickerChartSplashScreen = new SplashDialog();
            // The handler is attached before Show, because Show raises Load the first time the
            // form is displayed.
            _TickerChartSplashScreen.Load += _TickerChartSplashScreen.ShowSplashDialog_Load;
            _TickerChartSplashScreen.Show(TcAppSharedMethods.MainForm);
            // Update paints the form right away, so the splash is visible even while the caller
            // keeps the UI thread busy.
            _TickerChartSplashScreen.Update();
        }

        public static void CloseSplashDialog()
        {
            _TickerChartSplashScreen.Close();
        }

        /// <summary>
        /// Private, so instances come only from ShowSplashDialog.
        /// </summary>
        private SplashDialog()
        {
            InitializeComponent();
            InitDesigner();
        }
        private void InitDesigner()
        {
            this.lblVersion = new System.Windows.Forms.Label();
            this.SuspendLayout();

            //lblVersion
            this.lblVersion.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.lblVersion.AutoSize = false;
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.Font = ObtaRia.Main.CurrentTheme.NormalNumberFont.NonResizableFont;
            this.lblVersion.ForeColor = System.Drawing.Color.White;

            // IsLive is checked before IsQuant, so the first flag that is set wins. The background
            // image below works the same way with IsTrendPlus before IsQuant, and splash_5 is the
            // fallback.
            if (GlobalFlags.IsLive)
                this.lblVersion.Location = new System.Drawing.Point(0, 179);
            else if (GlobalFlags.IsQuant)
                this.lblVersion.Location = new System.Drawing.Point(470, 10);
            else
                this.lblVersion.Location = new System.Drawing.Point(465, 295);

            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(80, 16);
            this.lblVersion.TabIndex = 16;
            this.lblVersion.Text = "Version";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Controls.Add(this.lblVersion);

            //TickerChartSplashScreen
            if (GlobalFlags.IsTrendPlus)
                this.BackgroundImage = My.Resources.Resources.trend_setup_splash_2;
            else if (GlobalFlags.IsQuant)
                this.BackgroundImage = My.Resources.Resources.splash_backtesting;
            else
                this.BackgroundImage = My.Resources.Resources.splash_5;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public void ShowSplashDialog_Load(System.Object sender, System.EventArgs e)
        {
            string applicationVersion = ApplicationStateService.Instance.ApplicationVersion;
            applicationVersion = applicationVersion.Substring(0, applicationVersion.LastIndexOf("."));

            // Replaces the "Version" placeholder text set in InitDesigner.
            lblVersion.Text = lblVersion.Text.Replace("Version", applicationVersion);
        }
    }
}
