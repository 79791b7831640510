/*
 * Shows a read-only modal summary of one SeldaBex portfolio's cash balance, purchase power,
 * portfolio value and equity value. The constructor builds the form in a fixed order: the base
 * size, then the labels, then the reading direction, the captions and, for Arabic, mirrored
 * positions. The figures are fetched only in the Load handler, so they reflect the account when
 * the dialog is shown rather than when it is constructed. The portfolio id passed to the
 * constructor is the only state shared between construction and loading, and the OK button simply
 * closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive_Properties;
using TickerChartLive.Services.Trading.SeldaBex;
using ObtaRia;
using Common.ServerLogger;
using Common;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.Trading.SeldaBex
{
    /// <summary>
    /// Dialog with four sections laid out in three columns: a title at X 15, a currency caption at
    /// X 180 and a value at X 235. Headlines at Y 100, 190 and 250 separate the sections. Cash
    /// balance and purchase power each take two rows, at Y 40/70 and Y 130/160.
    /// </summary>
    public class SeldaBexAccountBalanceDialog : CustomDialogBox
    {
        /// <summary>
        /// Portfolio id given to the constructor. SetControlsText reads it to build the title, and
        /// the Load handler reads it to fetch the balance, so it must be assigned before either
        /// runs.
        /// </summary>
        private string selectedPortfolioId;
        private CustomLabel lblTitle_CashBalance;
        private CustomLabel lblCurrency_CashBalanceDirham;
        private CustomLabel lblCashBalanceDirham;
        private CustomLabel lblCurrency_CashBalanceDollar;
        private CustomLabel lblCashBalanceDollar;
        private CustomHeadline hdlCashBalance;
        private CustomLabel lblTitle_PurchasePower;
        private CustomLabel lblCurrency_PurchasePowerDirham;
        private CustomLabel lblPurchasePowerDirham;
        private CustomLabel lblCurrency_PurchasePowerDollar;
        private CustomLabel lblPurchasePowerDollar;
        private CustomHeadline hdlPurchasePower;
        private CustomLabel lblTitle_PortfolioValue;
        private CustomLabel lblCurrency_PortfolioValue;
        private CustomLabel lblPortfolioValue;
        private CustomHeadline hdlPortfolioValue;
        private CustomLabel lblTitle_EquityValue;
        private CustomLabel lblEquityValue;
        private CustomLabel lblCurrency_EquityValue;
        private CustomButton btnOK;
        /// <summary>
        /// Container created in InitializeComponent and released in Dispose; no control in this
        /// class is added to it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The calls run in a required order. InitializeComponent sets the 450 by 380 size that
        /// UpdateLayout measures against. InitDesigner creates the labels that SetControlsText and
        /// UpdateLayout dereference. Running those two earlier would throw a NullReferenceException
        /// on the unassigned fields.
        /// </summary>
        public SeldaBexAccountBalanceDialog(string portfolioId)
        {
            // Assigned first because SetControlsText, called a few lines below, already needs it
            // for the multi-portfolio title.
            selectedPortfolioId = portfolioId;
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // Add any initialization after the InitializeComponent() call.
            InitDesigner();
            // Fixes the size and hides the maximize and minimize buttons, so Width stays at the
            // value UpdateLayout mirrored against.
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            // Direction is set before the captions and before the positions are mirrored; only
            // Arabic sessions are affected.
            SetControlsDirection();
            SetControlsText();
            // Must follow InitDesigner and InitializeComponent, since it reads each control's
            // designer X position and the form Width.
            UpdateLayout();
            // Values are filled on Load instead of in the constructor, so the account data is read
            // when the dialog is about to be displayed.
            Load += new EventHandler(frm_SeldaBex_AccountBalance_Load);
        }

        /// <summary>
        /// Creates every label, headline and the OK button in left-to-right coordinates with empty
        /// text. SetControlsText and the Load handler fill in the text later. Title and currency
        /// captions use the large theme font, and value labels use the large number font with the
        /// theme's purchase-power colour.
        /// </summary>
        private void InitDesigner()
        {
            lblTitle_CashBalance = new CustomLabel();
            lblCurrency_CashBalanceDirham = new CustomLabel();
            lblCashBalanceDirham = new CustomLabel();
            lblCurrency_CashBalanceDollar = new CustomLabel();
            lblCashBalanceDollar = new CustomLabel();
            hdlCashBalance = new CustomHeadline();
            lblTitle_PurchasePower = new CustomLabel();
            lblCurrency_PurchasePowerDirham = new CustomLabel();
            lblPurchasePowerDirham = new CustomLabel();
            lblCurrency_PurchasePowerDollar = new CustomLabel();
            lblPurchasePowerDollar = new CustomLabel();
            hdlPurchasePower = new CustomHeadline();
            lblTitle_PortfolioValue = new CustomLabel();
            lblCurrency_PortfolioValue = new CustomLabel();
            lblPortfolioValue = new CustomLabel();
            hdlPortfolioValue = new CustomHeadline();
            lblTitle_EquityValue = new CustomLabel();
            lblEquityValue = new CustomLabel();
            lblCurrency_EquityValue = new CustomLabel();
            btnOK = new CustomButton();
            // lblTitle_CashBalance
            lblTitle_CashBalance.BackColor = Color.Transparent;
            // Rows are 30 pixels high, so the second cash row sits at Y 70 directly below this one
            // at Y 40.
            lblTitle_CashBalance.Location = new Point(15, 40);
            lblTitle_CashBalance.Text = string.Empty;
            lblTitle_CashBalance.Size = new Size(160, 30);
            lblTitle_CashBalance.TabStop = false;
            // NonResizableFont is set on every control here, together with the explicit
            // NonResizableFont font, which keeps the fixed 30-pixel rows and 160-pixel columns
            // large enough for their text.
            lblTitle_CashBalance.NonResizableFont = true;
            lblTitle_CashBalance.TextAlign = ContentAlignment.MiddleLeft;
            lblTitle_CashBalance.SetFont(Main.CurrentTheme.LargeFont.NonResizableFont);
            // lblCurrency_CashBalanceDirham
            lblCurrency_CashBalanceDirham.BackColor = Color.Transparent;
            lblCurrency_CashBalanceDirham.Location = new Point(180, 40);
            lblCurrency_CashBalanceDirham.Text = string.Empty;
            lblCurrency_CashBalanceDirham.Size = new Size(50, 30);
            lblCurrency_CashBalanceDirham.TabStop = false;
            lblCurrency_CashBalanceDirham.NonResizableFont = true;
            lblCurrency_CashBalanceDirham.TextAlign = ContentAlignment.MiddleLeft;
            lblCurrency_CashBalanceDirham.SetFont(Main.CurrentTheme.LargeFont.NonResizableFont);
            // lblCashBalanceDirham
            lblCashBalanceDirham.BackColor = Color.Transparent;
            lblCashBalanceDirham.Location = new Point(235, 40);
            lblCashBalanceDirham.Text = string.Empty;
            lblCashBalanceDirham.Size = new Size(160, 30);
            lblCashBalanceDirham.TabStop = false;
            lblCashBalanceDirham.NonResizableFont = true;
            lblCashBalanceDirham.TextAlign = ContentAlignment.MiddleLeft;
            lblCashBalanceDirham.SetFont(Main.CurrentTheme.LargeNumberFont.NonResizableFont);
            // Each value label gets this theme colour. The title and currency captions keep their
            // default colour.
            lblCashBalanceDirham.LabelForeColor = Main.CurrentTheme.SeldaBex_BuyAndSell_Buy_PurchasePowerColor;
            // lblCurrency_CashBalanceDollar
            lblCurrency_CashBalanceDollar.BackColor = Color.Transparent;
            lblCurrency_CashBalanceDollar.Location = new Point(180, 70);
            lblCurrency_CashBalanceDollar.Text = string.Empty;
            lblCurrency_CashBalanceDollar.Size = new Size(50, 30);
            lblCurrency_CashBalanceDollar.TabStop = false;
            lblCurrency_CashBalanceDollar.NonResizableFont = true;
            lblCurrency_CashBalanceDollar.TextAlign = ContentAlignment.MiddleLeft;
            lblCurrency_CashBalanceDollar.SetFont(Main.CurrentTheme.LargeFont.NonResizableFont);
            // lblCashBalanceDollar
            lblCashBalanceDollar.BackColor = Color.Transparent;
            lblCashBalanceDollar.Location = new Point(235, 70);
            lblCashBalanceDollar.Text = string.Empty;
            lblCashBalanceDollar.Size = new Size(160, 30);
            lblCashBalanceDollar.TabStop = false;
            lblCashBalanceDollar.NonResizableFont = true;
            lblCashBalanceDollar.TextAlign = ContentAlignment.MiddleLeft;
            lblCashBalanceDollar.SetFont(Main.CurrentTheme.LargeNumberFont.NonResizableFont);
            lblCashBalanceDollar.LabelForeColor = Main.CurrentTheme.SeldaBex_BuyAndSell_Buy_PurchasePowerColor;
            // hdlCashBalance
            hdlCashBalance.BackColor = Color.Transparent;
            // Headlines start empty and no code in this class gives them text, so they act as
            // separators at Y 100, 190 and 250.
            hdlCashBalance.HeadlineText = string.Empty;
            hdlCashBalance.Location = new Point(25, 100);
            // The control Name strings differ from the field names. Any lookup by Name must use
            // these strings, not the field names.
            hdlCashBalance.Name = "lblTitle_TotalDirham";
            hdlCashBalance.Size = new Size(400, 19);
            hdlCashBalance.NonResizableFont = true;
            hdlCashBalance.TabStop = false;
            // lblTitle_PurchasePower
            lblTitle_PurchasePower.BackColor = Color.Transparent;
            lblTitle_PurchasePower.Location = new Point(15, 130);
            lblTitle_PurchasePower.Text = string.Empty;
            lblTitle_PurchasePower.Size = new Size(160, 30);
            lblTitle_PurchasePower.TabStop = false;
            lblTitle_PurchasePower.NonResizableFont = true;
            lblTitle_PurchasePower.TextAlign = ContentAlignment.MiddleLeft;
            lblTitle_PurchasePower.SetFont(Main.CurrentTheme.LargeFont.NonResizableFont);
            // lblCurrency_PurchasePowerDirham
            lblCurrency_PurchasePowerDirham.BackColor = Color.Transparent;
            lblCurrency_PurchasePowerDirham.Location = new Point(180, 130);
            lblCurrency_PurchasePowerDirham.Text = string.Empty;
            lblCurrency_PurchasePowerDirham.Size = new Size(50, 30);
            lblCurrency_PurchasePowerDirham.TabStop = false;
            lblCurrency_PurchasePowerDirham.NonResizableFont = true;
            lblCurrency_PurchasePowerDirham.TextAlign = ContentAlignment.MiddleLeft;
            lblCurrency_PurchasePowerDirham.SetFont(Main.CurrentTheme.LargeFont.NonResizableFont);
            // lblPurchasePowerDirham
            lblPurchasePowerDirham.BackColor = Color.Transparent;
            lblPurchasePowerDirham.Location = new Point(235, 130);
            lblPurchasePowerDirham.Text = string.Empty;
            lblPurchasePowerDirham.Size = new Size(160, 30);
            lblPurchasePowerDirham.TabStop = false;
            lblPurchasePowerDirham.NonResizableFont = true;
            lblPurchasePowerDirham.TextAlign = ContentAlignment.MiddleLeft;
            lblPurchasePowerDirham.SetFont(Main.CurrentTheme.LargeNumberFont.NonResizableFont);
            lblPurchasePowerDirham.LabelForeColor = Main.CurrentTheme.SeldaBex_BuyAndSell_Buy_PurchasePowerColor;
            // lblCurrency_PurchasePowerDollar
            lblCurrency_PurchasePowerDollar.BackColor = Color.Transparent;
            lblCurrency_PurchasePowerDollar.Location = new Point(180, 160);
            lblCurrency_PurchasePowerDollar.Text = string.Empty;
            lblCurrency_PurchasePowerDollar.Size = new Size(50, 30);
            lblCurrency_PurchasePowerDollar.TabStop = false;
            lblCurrency_PurchasePowerDollar.NonResizableFont = true;
            lblCurrency_PurchasePowerDollar.TextAlign = ContentAlignment.MiddleLeft;
            lblCurrency_PurchasePowerDollar.SetFont(Main.CurrentTheme.LargeFont.NonResizableFont);
            // lblPurchasePowerDollar
            lblPurchasePowerDollar.BackColor = Color.Transparent;
            lblPurchasePowerDollar.Location = new Point(235, 160);
            lblPurchasePowerDollar.Text = string.Empty;
            lblPurchasePowerDollar.Size = new Size(160, 30);
            lblPurchasePowerDollar.TabStop = false;
            lblPurchasePowerDollar.NonResizableFont = true;
            lblPurchasePowerDollar.TextAlign = ContentAlignment.MiddleLeft;
            lblPurchasePowerDollar.SetFont(Main.CurrentTheme.LargeNumberFont.NonResizableFont);
            lblPurchasePowerDollar.LabelForeColor = Main.CurrentTheme.SeldaBex_BuyAndSell_Buy_PurchasePowerColor;
            // hdlPurchasePower
            hdlPurchasePower.BackColor = Color.Transparent;
            hdlPurchasePower.HeadlineText = string.Empty;
            hdlPurchasePower.Location = new Point(25, 190);
            hdlPurchasePower.Name = "lblTitle_PurchasePowerDirham";
            hdlPurchasePower.Size = new Size(400, 19);
            hdlPurchasePower.NonResizableFont = true;
            hdlPurchasePower.TabStop = false;
            // lblTitle_PortfolioValue
            lblTitle_PortfolioValue.BackColor = Color.Transparent;
            lblTitle_PortfolioValue.Location = new Point(15, 220);
            lblTitle_PortfolioValue.Text = string.Empty;
            lblTitle_PortfolioValue.Size = new Size(160, 30);
            lblTitle_PortfolioValue.TabStop = false;
            lblTitle_PortfolioValue.NonResizableFont = true;
            lblTitle_PortfolioValue.TextAlign = ContentAlignment.MiddleLeft;
            lblTitle_PortfolioValue.SetFont(Main.CurrentTheme.LargeFont.NonResizableFont);
            // lblCurrency_PortfolioValue
            lblCurrency_PortfolioValue.BackColor = Color.Transparent;
            lblCurrency_PortfolioValue.Location = new Point(180, 220);
            lblCurrency_PortfolioValue.Text = string.Empty;
            lblCurrency_PortfolioValue.Size = new Size(50, 30);
            lblCurrency_PortfolioValue.TabStop = false;
            lblCurrency_PortfolioValue.NonResizableFont = true;
            lblCurrency_PortfolioValue.TextAlign = ContentAlignment.MiddleLeft;
            lblCurrency_PortfolioValue.SetFont(Main.CurrentTheme.LargeFont.NonResizableFont);
            // lblPortfolioValue
            lblPortfolioValue.BackColor = Color.Transparent;
            lblPortfolioValue.Location = new Point(235, 220);
            lblPortfolioValue.Text = string.Empty;
            lblPortfolioValue.Size = new Size(160, 30);
            lblPortfolioValue.TabStop = false;
            lblPortfolioValue.NonResizableFont = true;
            lblPortfolioValue.TextAlign = ContentAlignment.MiddleLeft;
            lblPortfolioValue.SetFont(Main.CurrentTheme.LargeNumberFont.NonResizableFont);
            lblPortfolioValue.LabelForeColor = Main.CurrentTheme.SeldaBex_BuyAndSell_Buy_PurchasePowerColor;
            // hdlPortfolioValue
            hdlPortfolioValue.BackColor = Color.Transparent;
            hdlPortfolioValue.HeadlineText = string.Empty;
            hdlPortfolioValue.Location = new Point(25, 250);
            hdlPortfolioValue.Name = "lblTitle_ValueofSecurities";
            hdlPortfolioValue.Size = new Size(400, 19);
            hdlPortfolioValue.NonResizableFont = true;
            hdlPortfolioValue.TabStop = false;
            // lblTitle_EquityValue
            lblTitle_EquityValue.BackColor = Color.Transparent;
            lblTitle_EquityValue.Location = new Point(15, 280);
            lblTitle_EquityValue.Text = string.Empty;
            lblTitle_EquityValue.Size = new Size(160, 30);
            lblTitle_EquityValue.TabStop = false;
            lblTitle_EquityValue.NonResizableFont = true;
            lblTitle_EquityValue.TextAlign = ContentAlignment.MiddleLeft;
            lblTitle_EquityValue.SetFont(Main.CurrentTheme.LargeFont.NonResizableFont);
            // lblCurrency_EquityValue
            lblCurrency_EquityValue.BackColor = Color.Transparent;
            lblCurrency_EquityValue.Location = new Point(180, 280);
            lblCurrency_EquityValue.Text = string.Empty;
            lblCurrency_EquityValue.Size = new Size(50, 30);
            lblCurrency_EquityValue.TabStop = false;
            lblCurrency_EquityValue.NonResizableFont = true;
            lblCurrency_EquityValue.TextAlign = ContentAlignment.MiddleLeft;
            lblCurrency_EquityValue.SetFont(Main.CurrentTheme.LargeFont.NonResizableFont);
            // lblEquityValue
            lblEquityValue.BackColor = Color.Transparent;
            lblEquityValue.Location = new Point(235, 280);
            lblEquityValue.Text = string.Empty;
            lblEquityValue.Size = new Size(160, 30);
            lblEquityValue.TabStop = false;
            lblEquityValue.NonResizableFont = true;
            lblEquityValue.TextAlign = ContentAlignment.MiddleLeft;
            lblEquityValue.SetFont(Main.CurrentTheme.LargeNumberFont.NonResizableFont);
            lblEquityValue.LabelForeColor = Main.CurrentTheme.SeldaBex_BuyAndSell_Buy_PurchasePowerColor;
            // btnOK
            btnOK.Location = new Point(187, 346);
            // The button is the only control added here with a tab stop; every label and headline
            // sets TabStop to false.
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 22);
            btnOK.TabIndex = 13;
            btnOK.NonResizableFont = true;
            // Clicking OK only closes the form; no result value is set.
            btnOK.Click += new EventHandler(btnOK_Click);
            // Adding to Controls gives the form ownership, so the base Dispose also releases these
            // children even though they are not in the components container.
            Controls.Add(lblTitle_CashBalance);
            Controls.Add(lblCurrency_CashBalanceDirham);
            Controls.Add(lblCashBalanceDirham);
            Controls.Add(lblCurrency_CashBalanceDollar);
            Controls.Add(lblCashBalanceDollar);
            Controls.Add(hdlCashBalance);
            Controls.Add(lblTitle_PurchasePower);
            Controls.Add(lblCurrency_PurchasePowerDirham);
            Controls.Add(lblPurchasePowerDirham);
            Controls.Add(lblCurrency_PurchasePowerDollar);
            Controls.Add(lblPurchasePowerDollar);
            Controls.Add(hdlPurchasePower);
            Controls.Add(lblTitle_PortfolioValue);
            Controls.Add(lblCurrency_PortfolioValue);
            Controls.Add(lblPortfolioValue);
            Controls.Add(hdlPortfolioValue);
            Controls.Add(lblTitle_EquityValue);
            Controls.Add(lblEquityValue);
            Controls.Add(lblCurrency_EquityValue);
            Controls.Add(btnOK);
        }

        /// <summary>
        /// Switches the form to right-to-left only for Arabic. The mirrored X positions of the
        /// controls are handled separately by UpdateLayout.
        /// </summary>
        private void SetControlsDirection()
        {
            if (GlobalFlags.IsArabic)
            {
                this.RightToLeft = RightToLeft.Yes;
            }
        }

        /// <summary>
        /// Fills the window title, the section captions, the currency captions and the button text
        /// through TcTextTranslation.ArabizingFormText. Each call pairs a literal with a numeric
        /// second argument, and the same argument is reused wherever the same literal recurs. Value
        /// labels are left empty for the Load handler.
        /// </summary>
        private void SetControlsText()
        {
            // With exactly one portfolio, the title uses a fixed text. With zero or several, the
            // branch below asks the service for the name of the selected portfolio.
            if (SeldaBexService.Instance.Portfolios.ListPortfolios.Count == 1)
            {
                TitleText = TcTextTranslation.ArabizingFormText("حساب المرابحة", 8);
            }
            else
            {
                // GetPortfolioName receives selectedPortfolioId and its result is passed to
                // string.Format together with the translated text.
                TitleText = string.Format(TcTextTranslation.ArabizingFormText("إحصائيات حساب المرابحة (0)", 0), SeldaBexService.Instance.GetPortfolioName(selectedPortfolioId));
            }
            // Captions are assigned by field, so changing which text goes on which row means
            // editing these lines, not the layout in InitDesigner.
            lblTitle_PurchasePower.Text = TcTextTranslation.ArabizingFormText("رصيد النقد بـ:", 1);
            lblCurrency_PurchasePowerDirham.Text = TcTextTranslation.ArabizingFormText("الدولار", 6);
            lblCurrency_PurchasePowerDollar.Text = TcTextTranslation.ArabizingFormText("الدرهم", 7);
            lblTitle_CashBalance.Text = TcTextTranslation.ArabizingFormText("قدرة الشراء:", 2);
            lblCurrency_CashBalanceDirham.Text = TcTextTranslation.ArabizingFormText("الدولار", 6);
            lblCurrency_CashBalanceDollar.Text = TcTextTranslation.ArabizingFormText("الدرهم", 7);
            lblTitle_PortfolioValue.Text = TcTextTranslation.ArabizingFormText("قيمة المحفظة  ", 3);
            lblCurrency_PortfolioValue.Text = TcTextTranslation.ArabizingFormText("الدولار", 6);
            lblTitle_EquityValue.Text = TcTextTranslation.ArabizingFormText("قيمة الأوراق المالية", 4);
            lblCurrency_EquityValue.Text = TcTextTranslation.ArabizingFormText("الدولار", 6);
            btnOK.Text = TcTextTranslation.ArabizingFormText("موافق", 5);
        }

        /// <summary>
        /// Mirrors every control horizontally for Arabic using newX = Width - controlWidth - oldX,
        /// keeping Y unchanged. With Width 450, the cash title at X 15 and width 160 moves to 450 -
        /// 160 - 15 = 275. A value label at X 235 and width 160 moves to 55. A headline at X 25 and
        /// width 400 stays at 25.
        /// </summary>
        private void UpdateLayout()
        {
            // In left-to-right sessions the designer coordinates from InitDesigner are already
            // final.
            if (GlobalFlags.IsArabic == false) return;
            // The formula reads the current Location, so running this method twice would mirror a
            // control back to its original place. The constructor calls it exactly once.
            lblTitle_CashBalance.Location = new Point(Width - lblTitle_CashBalance.Size.Width - lblTitle_CashBalance.Location.X, lblTitle_CashBalance.Location.Y);
            lblCurrency_CashBalanceDirham.Location = new Point(Width - lblCurrency_CashBalanceDirham.Size.Width - lblCurrency_CashBalanceDirham.Location.X, lblCurrency_CashBalanceDirham.Location.Y);
            lblCashBalanceDirham.Location = new Point(Width - lblCashBalanceDirham.Size.Width - lblCashBalanceDirham.Location.X, lblCashBalanceDirham.Location.Y);
            lblCurrency_CashBalanceDollar.Location = new Point(Width - lblCurrency_CashBalanceDollar.Size.Width - lblCurrency_CashBalanceDollar.Location.X, lblCurrency_CashBalanceDollar.Location.Y);
            lblCashBalanceDollar.Location = new Point(Width - lblCashBalanceDollar.Size.Width - lblCashBalanceDollar.Location.X, lblCashBalanceDollar.Location.Y);
            hdlCashBalance.Location = new Point(Width - hdlCashBalance.Size.Width - hdlCashBalance.Location.X, hdlCashBalance.Location.Y);
            lblTitle_PurchasePower.Location = new Point(Width - lblTitle_PurchasePower.Size.Width - lblTitle_PurchasePower.Location.X, lblTitle_PurchasePower.Location.Y);
            lblCurrency_PurchasePowerDirham.Location = new Point(Width - lblCurrency_PurchasePowerDirham.Size.Width - lblCurrency_PurchasePowerDirham.Location.X, lblCurrency_PurchasePowerDirham.Location.Y);
            lblPurchasePowerDirham.Location = new Point(Width - lblPurchasePowerDirham.Size.Width - lblPurchasePowerDirham.Location.X, lblPurchasePowerDirham.Location.Y);
            lblCurrency_PurchasePowerDollar.Location = new Point(Width - lblCurrency_PurchasePowerDollar.Size.Width - lblCurrency_PurchasePowerDollar.Location.X, lblCurrency_PurchasePowerDollar.Location.Y);
            lblPurchasePowerDollar.Location = new Point(Width - lblPurchasePowerDollar.Size.Width - lblPurchasePowerDollar.Location.X, lblPurchasePowerDollar.Location.Y);
            hdlPurchasePower.Location = new Point(Width - hdlPurchasePower.Size.Width - hdlPurchasePower.Location.X, hdlPurchasePower.Location.Y);
            lblTitle_PortfolioValue.Location = new Point(Width - lblTitle_PortfolioValue.Size.Width - lblTitle_PortfolioValue.Location.X, lblTitle_PortfolioValue.Location.Y);
            lblCurrency_PortfolioValue.Location = new Point(Width - lblCurrency_PortfolioValue.Size.Width - lblCurrency_PortfolioValue.Location.X, lblCurrency_PortfolioValue.Location.Y);
            lblPortfolioValue.Location = new Point(Width - lblPortfolioValue.Size.Width - lblPortfolioValue.Location.X, lblPortfolioValue.Location.Y);
            hdlPortfolioValue.Location = new Point(Width - hdlPortfolioValue.Size.Width - hdlPortfolioValue.Location.X, hdlPortfolioValue.Location.Y);
            lblTitle_EquityValue.Location = new Point(Width - lblTitle_EquityValue.Size.Width - lblTitle_EquityValue.Location.X, lblTitle_EquityValue.Location.Y);
            lblEquityValue.Location = new Point(Width - lblEquityValue.Size.Width - lblEquityValue.Location.X, lblEquityValue.Location.Y);
            lblCurrency_EquityValue.Location = new Point(Width - lblCurrency_EquityValue.Size.Width - lblCurrency_EquityValue.Location.X, lblCurrency_EquityValue.Location.Y);
            // The OK button at X 187 and width 75 moves to 450 - 75 - 187 = 188, so it stays near
            // the horizontal centre.
            btnOK.Location = new Point(Width - btnOK.Size.Width - btnOK.Location.X, btnOK.Location.Y);
        }

        /// <summary>
        /// Reads a cloned, refreshed balance for the selected portfolio and the service's default
        /// symbol. It then formats each figure with FormattingValuesUtilsForLive, passing the
        /// symbol, the figure cast to double and a per-field string argument. Any exception is
        /// logged and swallowed, so the dialog stays open. Labels set before the failure keep their
        /// text, and the rest stay empty.
        /// </summary>
        private void frm_SeldaBex_AccountBalance_Load(object sender, EventArgs e)
        {
            try
            {
                // A clone is requested, so the figures shown are a snapshot; later updates to the
                // service's copy do not change this dialog.
                cls_SeldaBexAccountBalance objSeldaBexAccountBalance = SeldaBexService.Instance.Portfolios.GetCloneOfUpdatedAccountBalance(selectedPortfolioId);
                // The same default symbol is passed for every figure below, so all of them are
                // formatted for that one symbol's market.
                string defaultSymbol = SeldaBexService.Instance.GetDefaultSymbol();
                // Dirham
                lblPurchasePowerDirham.Text = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(defaultSymbol, (double)objSeldaBexAccountBalance.DirhamBalances.PurchasePower, "defaultSymbol");
                // When DollarBalances is null, the dollar purchase-power label is set to an empty
                // string instead of throwing.
                lblPurchasePowerDollar.Text = objSeldaBexAccountBalance.DollarBalances != null ? FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(defaultSymbol, (double)objSeldaBexAccountBalance.DollarBalances.PurchasePower, "USD/AED") : string.Empty;
                // DirhamBalances is dereferenced without a null check, here and for the dirham
                // purchase power above. If it is null, the NullReferenceException goes to the
                // catch block and every label set after that point stays empty.
                lblCashBalanceDirham.Text = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(defaultSymbol, (double)objSeldaBexAccountBalance.DirhamBalances.CashBalance, "AED");
                lblCashBalanceDollar.Text = objSeldaBexAccountBalance.DollarBalances != null ? FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(defaultSymbol, (double)objSeldaBexAccountBalance.DollarBalances.CashBalance, "INDUS.DollarInd") : string.Empty;
                // PortfolioValue and EquityValue are read straight from the balance object and
                // cast to double before formatting.
                lblPortfolioValue.Text = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(defaultSymbol, (double)objSeldaBexAccountBalance.PortfolioValue, "USD");
                lblEquityValue.Text = FormattingValuesUtilsForLive.Instance.ToStringFormattedAccordingToMarket(defaultSymbol, (double)objSeldaBexAccountBalance.EquityValue, "PR&SHPR8");
            }
            catch (Exception ex)
            {
                // Errors are only logged to the server logger. The user sees no message, only
                // blank value labels.
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Handler wired in InitDesigner. It closes the dialog; it does not set DialogResult.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Disposes the designer container when disposing is true and then defers to the base
        /// class. The base Dispose also releases the child controls added to Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is null if InitializeComponent never ran, so the check avoids a
            // NullReferenceException during disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs first in the constructor. It creates the components container, sets font-based auto
        /// scaling and fixes the form at 450 by 380 pixels. UpdateLayout's mirroring formula
        /// depends on that width.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            // Automatic Sizing
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // SeldaBexAccountBalanceDialog
            this.Text = "SeldaBexAccountBalanceDialog";
            this.Size = new System.Drawing.Size(450, 380);
        }
    }
}
