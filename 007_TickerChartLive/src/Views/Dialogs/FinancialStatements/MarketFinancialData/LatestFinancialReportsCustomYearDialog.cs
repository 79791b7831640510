/*
 * Asks the user for a single year in a spinner whose range runs from 25 years before to one year
 * after the current server date's year. The constructor sizes the form, builds the controls in
 * code, mirrors them for Arabic and then sets the translated text. It keeps this order because the
 * mirroring walks the added controls and uses the form width. Clicking OK copies the spinner value
 * into SelectedYear and closes with DialogResult.OK. Presetting SelectedYear before showing puts
 * that year in the spinner.
 */
namespace TickerChartLive.Views.Dialogs.FinancialStatements.MarketFinancialData
{
    using TickerChartLive.Properties;
    using Common;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    
    using FenvoVo.CustomControls;
    using TickerChartLive.Services.TextTranslation;
    using TickerChartLive.Services.AuthorizationSession;

    public class LatestFinancialReportsCustomYearDialog : CustomForm
    {
        #region Private Variables

        /// <summary>
        /// Remains 0 until the setter runs or OK is clicked.
        /// </summary>
        private int selectedYear = 0;
        private CustomLabel cp_lbl_year;
        private CustomNumericUpDown cp_uc_numupdown_year;
        private FenvoVo.CustomControls.CustomButton.CustomButton cp_btn_ok;
        private IContainer components;

        #endregion Private Variables

        #region Public Variables

        public int SelectedYear
        {
            get
            {
                return this.selectedYear;
            }

            set
            {
                this.selectedYear = value;
                // Converts through a string to the decimal NumValue so the spinner shows a preset
                // year when the dialog opens.
                this.cp_uc_numupdown_year.NumValue = ConversionUtils.ToDecimal(ConversionUtils.ToString(value));
            }
        }

        #endregion Public Variables

        #region Constructors

        public LatestFinancialReportsCustomYearDialog()
        {
            AppMetricsLogger.LogPageAccessed();
            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.InitializeComponent();
            this.InitDesginer();
            this.UpdateLayout();
            this.SetControlsText();
        }

        #endregion Constructors

        #region Private Funcations

        private void InitDesginer()
        {
            this.cp_lbl_year = new CustomLabel();
            this.cp_uc_numupdown_year = new CustomNumericUpDown();
            this.cp_btn_ok = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.SuspendLayout();
            //
            // lbl_year
            //
            this.cp_lbl_year.BackColor = Color.Transparent;
            this.cp_lbl_year.Location = new Point(17, 58);
            this.cp_lbl_year.Size = new Size(56, 18);
            //
            // uc_numupdown_year
            //
            this.cp_uc_numupdown_year.BackColor = Color.Transparent;
            // Starts at 17 + 56 + 10 = 83, just right of the label.
            this.cp_uc_numupdown_year.Location = new Point(this.cp_lbl_year.Right + 10, 54);
            this.cp_uc_numupdown_year.Size = new Size(160, 23);
            // Both bounds come from the server date read once when the dialog is built, not from
            // the local clock: for server year Y the user may pick Y - 25 through Y + 1.
            this.cp_uc_numupdown_year.MinValue = AuthorizationSessionService.Instance.CurrentServerDate.Date.AddYears(-25).Year;
            this.cp_uc_numupdown_year.MaxValue = AuthorizationSessionService.Instance.CurrentServerDate.Date.AddYears(+1).Year;
            //
            // btn_ok
            //
            this.cp_btn_ok.Size = new Size(75, 22);
            // Centred on the form width set in InitializeComponent, so a width of 260 gives 130 -
            // 37 = 93.
            this.cp_btn_ok.Location = new Point(this.Width / 2 - this.cp_btn_ok.Width / 2, 100);
            this.cp_btn_ok.Click += this.BtnOk_Click;
            //
            // Add Controls
            //
            this.Controls.Add(this.cp_lbl_year);
            this.Controls.Add(this.cp_uc_numupdown_year);
            this.Controls.Add(this.cp_btn_ok);
            this.ResumeLayout(false);
        }

        private void SetControlsText()
        {
            // Title and label use the same resource string but different FormText ids.
            this.TitleText = TcTextTranslation.ArabizingFormText(SharedDataResources.Year, (int)FormText.YearTitle);
            this.cp_lbl_year.Text = TcTextTranslation.ArabizingFormText(SharedDataResources.Year, (int)FormText.Year);
            this.cp_btn_ok.Text = TcTextTranslation.ArabizingFormText(SharedDataResources.Ok, (int)FormText.Ok);
        }

        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            this.RightToLeft = RightToLeft.Yes;
            foreach (Control ctrl in this.Controls)
            {
                // Flips each x position across the form with new x = Width - control width - old
                // x, so the label at 17 moves to 260 - 56 - 17 = 187 on a 260-pixel form.
                ctrl.Location = new Point(this.Width - ctrl.Width - ctrl.Location.X, ctrl.Location.Y);
            }
        }

        #endregion Private Funcations

        #region Events Funcations

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // Round-trips the decimal spinner value through a string to an int before storing it,
            // and the setter then writes that value back to the spinner.
            this.SelectedYear = ConversionUtils.ToInt(ConversionUtils.ToString(this.cp_uc_numupdown_year.NumValue));
            this.DialogResult = DialogResult.OK;
        }

        #endregion Events Funcations

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(260, 141);
        }

        #endregion Designer
    }
}
