/*
 * Implements a modal waiting form that runs an OAuth2 login and closes when the login finishes.
 * Constructing the form immediately starts the request with the stored endpoints and credentials,
 * so it should be created only when the login is to begin. On completion the response goes to
 * NordevioService on the completing thread. The rest runs on the main form's thread and closes
 * this form with OK on success or Cancel on failure. Cancel marks the request cancelled so a later
 * completion is ignored. The body is painted as a vertical gradient from two theme colors.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Loaders.Trading.Nordevio;
using System.Drawing.Drawing2D;
using Common;
using TickerChartLive.Loaders.Http;
using TickerChartLive.Services.Trading.Nordevio;
using ObtaRia;
using TickerChartLive.Services.ApplicationsSharedMethods;

namespace TickerChartLive.Views.Dialogs.Trading.Nordevio
{
    public class NordevioConnectingDialog : CustomForm
    {

        #region Private Fields
        private string authorizationUrl;
        private string url;
        private string clientId;
        private string clientSecret;
        private string scopes;

        private CustomLabel lblStatus;
        private PictureBox pboxNordevio;
        private CustomButton btnCancel;
        private NordevioOAuth2HttpRequest loginRequest;
        /// <summary>
        /// Both gradient colors are captured once in the constructor, so a theme change while the
        /// form is open does not reach the body paint.
        /// </summary>
        private Color bodyBackColor1;
        private Color bodyBackColor2;
        private IContainer components;
        #endregion


        public NordevioConnectingDialog(string authorizationURL, string tokenUrl, string clientId, string clientSecret, string scope)
            : base()
        {
            this.authorizationUrl = authorizationURL;
            this.url = tokenUrl;
            this.clientId = clientId;
            this.clientSecret = clientSecret;
            this.scopes = scope;

            bodyBackColor1 = Main.CurrentTheme.MessageBox_BodyBackColor1;
            bodyBackColor2 = Main.CurrentTheme.MessageBox_BodyBackColor2;

            InitializeComponent();

            // The size must be set before InitDesigner, because the Cancel button position is
            // computed from base.Width and base.Height. With 500x230 the button lands at x 500/2 -
            // 75/2 = 213 and y 230 - 22 - 15 = 193.
            this.Size = new Size(500, 230);

            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;

            this.InitDesigner();

            // Makes the Escape key trigger btnCancel, which also marks the login request
            // cancelled.
            this.CancelButton = btnCancel;

            this.SetControlsDirection();
            this.SetControlsText();
            this.UpdateLayout();

            // The request starts last, after the controls and texts exist, because its completion
            // closes this form.
            VerifiyLogin();
        }



        #region Designer Methods
        private void InitDesigner()
        {

            this.lblStatus = new CustomLabel();
            this.pboxNordevio = new PictureBox();
            this.btnCancel = new CustomButton();

            // 
            // lblStatus
            //
            this.lblStatus.AutoSize = true;
            this.lblStatus.BackColor = Color.Transparent;
            this.lblStatus.Location = new Point(30, 70);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(200, 18);
            this.lblStatus.FontMapper = Main.CurrentTheme.NormalFont;
            this.lblStatus.NonResizableFont = true;
            // 
            // pboxNordevio
            // 
            this.pboxNordevio.BackColor = Color.Transparent;
            this.pboxNordevio.CausesValidation = false;
            this.pboxNordevio.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pboxNordevio.ForeColor = SystemColors.ActiveCaptionText;
            this.pboxNordevio.Location = new Point(330, 60);
            this.pboxNordevio.Name = "pboxNordevio";
            this.pboxNordevio.AutoSize = true;
            this.pboxNordevio.TabIndex = 0;
            this.pboxNordevio.Image = Main.CurrentTheme.NordevioImage;
            // 
            // btnCancel
            //
            this.btnCancel.Size = new Size(75, 22);
            this.btnCancel.Location = new Point(base.Width / 2 - this.btnCancel.Width / 2, base.Height - this.btnCancel.Height - 15);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 3;
            this.btnCancel.NonResizableFont = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.pboxNordevio);
            this.Controls.Add(this.btnCancel);

        }

        #endregion
        #region Layout

        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic) return;

            this.RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            this.TitleText = TcTextTranslation.ArabizingFormText("Connecting To Nordevio Account", 0);

            this.lblStatus.Text = TcTextTranslation.ArabizingFormText("Waiting For Connection", 1);

            this.btnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel", 2);
        }

        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic) return;

            // Mirrors each control horizontally as Width - controlWidth - x. For example, the
            // Cancel button at x 213 moves to 500 - 75 - 213 = 212.
            this.lblStatus.Location = new Point(this.Width - this.lblStatus.Size.Width - this.lblStatus.Location.X, this.lblStatus.Location.Y);
            this.pboxNordevio.Location = new Point(this.Width - this.pboxNordevio.Size.Width - this.pboxNordevio.Location.X, this.pboxNordevio.Location.Y);
            this.btnCancel.Location = new Point(this.Width - this.btnCancel.Size.Width - this.btnCancel.Location.X, this.btnCancel.Location.Y);
        }
        #endregion

        private void VerifiyLogin()
        {
            loginRequest = new NordevioOAuth2HttpRequest(clientId, clientSecret, scopes, this.authorizationUrl, url);
            loginRequest.Completed += new EventHandler<CompletedEventArgs>(this.LoginInternallyCompleted);
            loginRequest.Start();
        }

        private void LoginInternallyCompleted(object sender, CompletedEventArgs e)
        {
            // After the user cancels, a late completion does nothing: the service is not called
            // and the form, already closed, is not touched.
            if (loginRequest.IsCancelled)
                return;

            // Runs on the thread that raised Completed. Only the UI work below is marshalled to
            // the main form.
            NordevioServiceResponse resp = NordevioService.Instance.LoginInternallyCompleted(sender, e);

            // BeginInvoke queues the work on the main form's UI thread without blocking the
            // completing thread. The main form is activated and brought to the front before this
            // dialog closes.
            TcAppSharedMethods.MainForm.BeginInvoke(new MethodInvoker(delegate
            {
                TcAppSharedMethods.MainForm.Activate();
                TcAppSharedMethods.MainForm.BringToFront();

                // Both branches call AfterLoginOnThisThread with the response; only the
                // DialogResult given to the caller differs.
                if (resp.IsSuccess)
                {
                    NordevioService.Instance.AfterLoginOnThisThread(resp);

                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                else
                {
                    NordevioService.Instance.AfterLoginOnThisThread(resp);
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                }
            }));


        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (loginRequest != null)
                loginRequest.IsCancelled = true;

            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// All painting is routed through DrawingUtils.paintMe rather than the base OnPaint.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            DrawingUtils.paintMe(this, e);
        }

        public override void DoPaintMe(PaintEventArgs e)
        {
            // The base painting runs first, then the gradient fills ClientRect over it.
            base.DoPaintMe(e);

            this.DrawBody(e.Graphics);
        }

        private void DrawBody(Graphics g)
        {
            Rectangle rect = base.ClientRect;

            // draw area
            using (LinearGradientBrush lngBrush = new LinearGradientBrush(new Point(rect.X, rect.Top), new Point(rect.X, rect.Bottom), bodyBackColor1, bodyBackColor2))
            {
                g.FillRectangle(lngBrush, rect);
            }
        }

        /// <summary>
        /// Disposes only the components container. The child controls are released through the
        /// form's Controls collection by base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
