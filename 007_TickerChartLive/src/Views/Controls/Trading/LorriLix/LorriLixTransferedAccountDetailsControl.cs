/*
 * Shows an account balance and three further amounts (T0, T1, T2) as title-and-value label pairs
 * in a fixed-size WinForms user control. The constructor runs four steps in order: it sets up the
 * container and a 400x150 client area, creates and places the eight labels, assigns translated
 * titles, and then mirrors the layout when the app runs in Arabic. Mirroring reads the control
 * width and each label's position, so it has to come after the first two steps. The value labels
 * stay empty until SetAccountsDetails fills them.
 */
using System.Windows.Forms;
using FenvoVo.CustomControls;
using TickerChartLive.Services.Trading.LorriLix;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Controls.Trading.LorriLix
{
    public class LorriLixTransferedAccountDetailsControl : UserControl
    {
        private CustomLabel lblAccountBalanceTitle;
        private CustomLabel lblAccountBalance;
        private CustomLabel lblT0Title;
        private CustomLabel lblT0Value;
        private CustomLabel lblT1Title;
        private CustomLabel lblT1value;
        private CustomLabel lblT2Title;
        private CustomLabel lblT2Value;

        private System.ComponentModel.IContainer components;

        #region Properties

        /// <summary>
        /// Write-only switch. True hides the three T pairs and leaves only the balance pair
        /// showing. False shows all four pairs again.
        /// </summary>
        public bool ShowAvailableCashOnly
        {
            set
            {
                // The chained assignment gives all six labels the same visibility, the opposite of
                // the value passed in.
                lblT0Title.Visible = lblT0Value.Visible = lblT1Title.Visible = lblT1value.Visible = lblT2Title.Visible = lblT2Value.Visible = !value;
            }
        }

        #endregion

        #region Constructors

        public LorriLixTransferedAccountDetailsControl()
        {
            // Must run first, because it sets the client size that UpdateLayout later mirrors
            // against. The label positions below are hard-coded pixels that assume this size.
            InitializeComponent();
            InitDesinger();
            SetControlsText();
            UpdateLayout();
        }

        #endregion // Constructors

        #region Methods

        private void InitDesinger()
        {
            this.lblAccountBalanceTitle = new CustomLabel();
            this.lblAccountBalance = new CustomLabel();
            this.lblT0Title = new CustomLabel();
            this.lblT0Value = new CustomLabel();
            this.lblT1Title = new CustomLabel();
            this.lblT1value = new CustomLabel();
            this.lblT2Title = new CustomLabel();
            this.lblT2Value = new CustomLabel();
            // Layout is suspended while the eight labels are configured and added, then resumed
            // and performed once at the end.
            this.SuspendLayout();

            // lblAccountBalanceTitle
            this.lblAccountBalanceTitle.BackColor = System.Drawing.Color.Transparent;
            // Title labels use SmallFont and the theme's toolbar fore colour. Value labels use
            // SmallNumberFont and keep their default colour.
            this.lblAccountBalanceTitle.SetFont(ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont);
            this.lblAccountBalanceTitle.Location = new System.Drawing.Point(0, 10);
            this.lblAccountBalanceTitle.Size = new System.Drawing.Size(150, 21);
            this.lblAccountBalanceTitle.LabelForeColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_ForeColor;
            this.lblAccountBalanceTitle.NonResizableFont = true;
            // lblAccountBalance
            this.lblAccountBalance.BackColor = System.Drawing.Color.Transparent;
            this.lblAccountBalance.SetFont(ObtaRia.Main.CurrentTheme.SmallNumberFont.NonResizableFont);
            // Each value label sits directly under its title. The title is at (0,10) with height
            // 21, so this label goes to (0,31).
            this.lblAccountBalance.Location = new System.Drawing.Point(this.lblAccountBalanceTitle.Left, this.lblAccountBalanceTitle.Bottom);
            this.lblAccountBalance.Size = new System.Drawing.Size(150, 21);
            this.lblAccountBalance.NonResizableFont = true;
            // lblT0Title
            this.lblT0Title.BackColor = System.Drawing.Color.Transparent;
            this.lblT0Title.SetFont(ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont);
            // Reading Right depends on the balance title's size being set above. 150 + 50 puts
            // this title at (200,10), which forms the second column.
            this.lblT0Title.Location = new System.Drawing.Point(this.lblAccountBalanceTitle.Right + 50, this.lblAccountBalanceTitle.Top);
            this.lblT0Title.LabelForeColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_ForeColor;
            this.lblT0Title.Size = new System.Drawing.Size(150, 21);
            this.lblT0Title.NonResizableFont = true;
            // lblT0Value
            this.lblT0Value.BackColor = System.Drawing.Color.Transparent;
            this.lblT0Value.SetFont(ObtaRia.Main.CurrentTheme.SmallNumberFont.NonResizableFont);
            this.lblT0Value.Location = new System.Drawing.Point(this.lblT0Title.Left, this.lblT0Title.Bottom);
            this.lblT0Value.Size = new System.Drawing.Size(150, 21);
            this.lblT0Value.NonResizableFont = true;
            // lblT1Title
            this.lblT1Title.BackColor = System.Drawing.Color.Transparent;
            this.lblT1Title.SetFont(ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont);
            // Second row: 31 + 21 + 20 gives y = 72. Its value label then lands at (0,93), and the
            // T2 pair sits at (200,72) and (200,93).
            this.lblT1Title.Location = new System.Drawing.Point(this.lblAccountBalanceTitle.Left, this.lblAccountBalance.Bottom + 20);
            this.lblT1Title.Size = new System.Drawing.Size(150, 21);
            this.lblT1Title.LabelForeColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_ForeColor;
            this.lblT1Title.NonResizableFont = true;
            // lblT1value
            this.lblT1value.BackColor = System.Drawing.Color.Transparent;
            this.lblT1value.SetFont(ObtaRia.Main.CurrentTheme.SmallNumberFont.NonResizableFont);
            this.lblT1value.Location = new System.Drawing.Point(this.lblT1Title.Left, this.lblT1Title.Bottom);
            this.lblT1value.Size = new System.Drawing.Size(150, 21);
            this.lblT1value.NonResizableFont = true;
            // lblT2Title
            this.lblT2Title.BackColor = System.Drawing.Color.Transparent;
            this.lblT2Title.SetFont(ObtaRia.Main.CurrentTheme.SmallFont.NonResizableFont);
            this.lblT2Title.Location = new System.Drawing.Point(this.lblT1Title.Right + 50, this.lblT1Title.Top);
            this.lblT2Title.Size = new System.Drawing.Size(150, 21);
            this.lblT2Title.LabelForeColor = ObtaRia.Main.CurrentTheme.MainMenu_Toolbar_Statusbar_ForeColor;
            this.lblT2Title.NonResizableFont = true;
            // lblT2Value
            this.lblT2Value.BackColor = System.Drawing.Color.Transparent;
            this.lblT2Value.SetFont(ObtaRia.Main.CurrentTheme.SmallNumberFont.NonResizableFont);
            this.lblT2Value.Location = new System.Drawing.Point(this.lblT2Title.Left, this.lblT2Title.Bottom);
            this.lblT2Value.Size = new System.Drawing.Size(150, 21);
            this.lblT2Value.NonResizableFont = true;

            // LorriLixTransferedAccountDetailsControl
            this.Controls.Add(this.lblAccountBalanceTitle);
            this.Controls.Add(this.lblAccountBalance);
            this.Controls.Add(this.lblT0Title);
            this.Controls.Add(this.lblT0Value);
            this.Controls.Add(this.lblT1Title);
            this.Controls.Add(this.lblT1value);
            this.Controls.Add(this.lblT2Title);
            this.Controls.Add(this.lblT2Value);
            this.ResumeLayout();
            this.PerformLayout();
        }

        private void SetControlsText()
        {
            // Titles come from TcTextTranslation, which is given the English text and a number.
            // Value labels get no text here.
            lblAccountBalanceTitle.Text = TcTextTranslation.ArabizingFormText("Account Balance:", 2);
            lblT0Title.Text = TcTextTranslation.ArabizingFormText("Total Available Funds:", 6);
            lblT1Title.Text = TcTextTranslation.ArabizingFormText("T1:", 11);
            lblT2Title.Text = TcTextTranslation.ArabizingFormText("T2:", 12);
        }

        private void UpdateLayout()
        {
            // Outside Arabic mode the left-to-right layout is kept as built.
            if (!global::Common.GlobalFlags.IsArabic) return;
            RightToLeft = RightToLeft.Yes;
            // Mirrors each label horizontally and keeps its y. For example, with width 400, the T0
            // title at Left 200 and width 150 moves to 50, and the balance title at Left 0 moves
            // to 250. This runs only once, in the constructor, so later resizing does not
            // re-mirror.
            foreach (Control control in Controls) control.Location = new System.Drawing.Point(Width - control.Width - control.Left, control.Top);
        }

        /// <summary>
        /// Converts all four amounts with ConversionUtils.ToString. It writes the T values even
        /// while ShowAvailableCashOnly has hidden their labels, so showing them again displays the
        /// latest figures.
        /// </summary>
        public void SetAccountsDetails(LorriLixAccountInfo accountInfo)
        {
            lblAccountBalance.Text = global::Common.ConversionUtils.ToString(accountInfo.Balance);
            lblT0Value.Text = global::Common.ConversionUtils.ToString(accountInfo.T0);
            lblT1value.Text = global::Common.ConversionUtils.ToString(accountInfo.T1);
            lblT2Value.Text = global::Common.ConversionUtils.ToString(accountInfo.T2);
        }

        #endregion // Methods
        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes only the components container. The labels are disposed by the base Control
            // as children in Controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AutoScaleMode None keeps the hard-coded pixel positions from being rescaled at other DPI
        /// or font settings.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(400, 150);
        }
        #endregion
    }
}
