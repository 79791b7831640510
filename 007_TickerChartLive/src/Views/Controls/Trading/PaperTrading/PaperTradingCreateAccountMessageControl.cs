/*
 * Shows a success screen after a paper trading account is created: a theme success image painted
 * centered near the top, two centered message lines and a link. The constructor captures the
 * image, then builds the labels and link with widths taken from the control's current width. It
 * sets translated text and, for Arabic, mirrors their x positions. Each Paint redraws the image,
 * and clicking the link raises LinkedLabelClicked for the host to handle.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Common;
using ObtaRia;

using TickerChartLive.Services.Trading.PaperTrading;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.Trading.PaperTrading
{
    public class PaperTradingCreateAccountMessageControl : UserControl
    {
        #region -- Members -------------------------------
        /// <summary>
        /// Read once from the current theme in the constructor; DrawImage uses this same reference
        /// on every paint.
        /// </summary>
        private Image _successImage;

        /// <summary>
        /// Raised with this control as sender when the link is clicked, and only if something has
        /// subscribed.
        /// </summary>
        public event EventHandler LinkedLabelClicked;
        #endregion
        #region -- Constructor ---------------------------
        public PaperTradingCreateAccountMessageControl()
        {
            _successImage = ObtaRia.Main.CurrentTheme.ScreenShot_SuccessSaving;
            InitializeComponent();
            // No Size is set here, so InitDesigner's width calculations use the UserControl
            // default width of 150 pixels.
            this.MinimumSize = new Size(50, 50);
            InitDesigner();
            SetCtrlText();
            UpdateLayout();
        }
        #endregion

        #region -- Private Methods -----------------------
        private void InitDesigner()
        {
            lblMessage1 = new FenvoVo.CustomControls.CustomLabel();
            lblMessage2 = new FenvoVo.CustomControls.CustomLabel();
            lnkAddStocksToAccount = new FenvoVo.CustomControls.CustomLinkLabel();

            //lblMessage1
            lblMessage1.AutoSize = false;
            lblMessage1.BackColor = System.Drawing.Color.Transparent;
            lblMessage1.Location = new System.Drawing.Point(10, 70);
            lblMessage1.Name = "lblMessage1";
            // Width - 20 leaves a 10-pixel margin on each side; with the default width of 150 the
            // label is 130 wide. Anchoring left and right then stretches it as the control is
            // resized.
            lblMessage1.Size = new System.Drawing.Size(this.Width - 20, 30);
            lblMessage1.TabIndex = 0;
            lblMessage1.NonResizableFont = true;
            lblMessage1.Anchor = AnchorStyles.Right | AnchorStyles.Left;
            lblMessage1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblMessage1.SetFont(ObtaRia.Main.CurrentTheme.Header2BoldFont.NonResizableFont);

            //lblMessage2
            lblMessage2.AutoSize = false;
            lblMessage2.BackColor = System.Drawing.Color.Transparent;
            lblMessage2.Location = new System.Drawing.Point(10, 130);
            lblMessage2.Name = "lblMessage2";
            lblMessage2.Size = new System.Drawing.Size(this.Width - 20, 20);
            lblMessage2.TabIndex = 0;
            lblMessage2.NonResizableFont = true;
            lblMessage2.Anchor = AnchorStyles.Right | AnchorStyles.Left;
            lblMessage2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            //lnkAddStocksToAccount
            lnkAddStocksToAccount.AutoSize = false;
            lnkAddStocksToAccount.BackColor = System.Drawing.Color.Transparent;
            lnkAddStocksToAccount.ForeColor = System.Drawing.Color.Transparent;
            lnkAddStocksToAccount.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            lnkAddStocksToAccount.Location = new System.Drawing.Point(10, 150);
            lnkAddStocksToAccount.Name = "lnkAddStocksToAccount";
            lnkAddStocksToAccount.Size = new System.Drawing.Size(this.Width - 20, 20);
            lnkAddStocksToAccount.TabIndex = 8;
            lnkAddStocksToAccount.TabStop = true;
            lnkAddStocksToAccount.NonResizableFont = true;
            lnkAddStocksToAccount.Anchor = AnchorStyles.Right | AnchorStyles.Left;

            lnkAddStocksToAccount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lnkAddStocksToAccount.LinkClicked += lnkAddStocksToAccountOnLinkClicked;

            //Me
            this.Controls.Add(lblMessage1);
            this.Controls.Add(lblMessage2);
            this.Controls.Add(lnkAddStocksToAccount);
            // The success image is drawn rather than held in a child control, so this handler must
            // draw it on every repaint.
            this.Paint += ctrl_PaperTradingCreateAccountMessage_Paint;

        }


        private void SetCtrlText()
        {
            lblMessage1.Text = TcTextTranslation.ArabizingFormText("You have succefully;لقد استطعت بنجاح", 8);
            lblMessage2.Text = TcTextTranslation.ArabizingFormText("created an account;إنشاء حساب", 9);
            lnkAddStocksToAccount.Text = TcTextTranslation.ArabizingFormText("To&gt;&gt; Ad&ls Stocks&lt;&lt;;مضافة الأسهم ل<<<", 50);
        }

        /// <summary>
        /// Mirrors each x as Width - width - x. With width 150, a 130-wide label at x 10 stays at x
        /// 10, so only controls with uneven margins actually move.
        /// </summary>
        public void UpdateLayout()
        {
            if (GlobalFlags.IsArabic)
            {
                lblMessage1.Location = new Point(this.Width - lblMessage1.Size.Width - lblMessage1.Location.X, lblMessage1.Location.Y);
                lblMessage2.Location = new Point(this.Width - lblMessage2.Size.Width - lblMessage2.Location.X, lblMessage2.Location.Y);
                lnkAddStocksToAccount.Location = new Point(this.Width - lnkAddStocksToAccount.Size.Width - lnkAddStocksToAccount.Location.X, lnkAddStocksToAccount.Location.Y);
            }
        }

        #endregion

        #region -- Events Handlers -----------------------
        private void lnkAddStocksToAccountOnLinkClicked(object sender, LinkLabelLinkClickedEventArgs linkLabelLinkClickedEventArgs)
        {
            if (LinkedLabelClicked != null)
            {
                LinkedLabelClicked(this, new EventArgs());
            }
        }

        private void ctrl_PaperTradingCreateAccountMessage_Paint(object sender, PaintEventArgs e)
        {
            DrawImage(e.Graphics);
        }
        #endregion

        #region -- Specific Methods ----------------------
        private void DrawImage(Graphics g)
        {
            // Centers horizontally at a fixed top of 20. For example, width 400 and a 64-pixel
            // image give x = 200 - 32 = 168, with integer division rounding odd halves down.
            // DrawImageUnscaledAndClipped draws at natural size, cut to the rectangle.
            int x = this.Width / 2 - _successImage.Width / 2;
            int y = 20;
            g.DrawImageUnscaledAndClipped(_successImage, new Rectangle(x, y, _successImage.Width, _successImage.Height));
        }

        #endregion

        #region -- Design --------------------------------
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        internal FenvoVo.CustomControls.CustomLabel lblMessage1;
        internal FenvoVo.CustomControls.CustomLabel lblMessage2;
        internal FenvoVo.CustomControls.CustomLinkLabel lnkAddStocksToAccount;

        /// <summary>
        /// Dispose used resources.
        /// </summary>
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

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
