/*
 * Asks the user for a number of financial-report periods from 1 to 25, with a unit label reading
 * year or quarter depending on the constructor flag. The constructor sizes the form, builds and
 * places the controls in code, mirrors them for Arabic, and then sets the translated text. The
 * mirroring step needs the controls already added and the form width already set. Clicking OK
 * copies the spinner value into SelectedPeriod and closes the dialog with DialogResult.OK.
 */
namespace TickerChartLive.Views.Dialogs.FinancialStatements.FinancialData
{
    using TickerChartLive.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using TickerChartLive.Services;
    using TickerChartLive.Services.TextTranslation;
    using FenvoVo.CustomControls;
    
    using TickerChartLive.Views.Dialogs;

    using Common;

    public class FinancialReportCustomPeriodDialog : CustomForm
    {
        #region Private Variables

        /// <summary>
        /// Stays 0 until the setter runs or OK is clicked, so without a preset a cancelled dialog
        /// still reports 0.
        /// </summary>
        private int selectedPeriod = 0;
        private bool isYearly;
        private CustomLabel cp_lbl_period;
        private CustomNumericUpDown cp_uc_numupdown_period;
        private CustomLabel cp_lbl_number;
        private FenvoVo.CustomControls.CustomButton.CustomButton cp_btn_ok;
        private IContainer components;

        #endregion Private Variables

        #region Public Variables

        public int SelectedPeriod
        {
            get { return this.selectedPeriod; }
            set
            {
                this.selectedPeriod = value;
                // Pushing the value into the spinner makes a preset show when the dialog opens;
                // the int goes through a string to reach the decimal NumValue.
                this.cp_uc_numupdown_period.NumValue = ConversionUtils.ToDecimal(ConversionUtils.ToString(value));
            }
        }

        #endregion Public Variables

        #region Constructors

        public FinancialReportCustomPeriodDialog(bool isYearlyRange)
        {
            AppMetricsLogger.LogPageAccessed();
            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.isYearly = isYearlyRange;
            this.InitializeComponent();
            this.InitDesinger();
            // Must run after InitDesinger because it walks this.Controls, which is empty until the
            // controls are added.
            this.UpdateLayout();
            this.SetControlsText();
        }

        #endregion Constructors

        #region Private Funcations

        private void InitDesinger()
        {
            this.cp_lbl_period = new CustomLabel();
            this.cp_uc_numupdown_period = new CustomNumericUpDown();
            this.cp_lbl_number = new CustomLabel();
            this.cp_btn_ok = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.SuspendLayout();
            //
            // lbl_period
            //
            this.cp_lbl_period.BackColor = Color.Transparent;
            this.cp_lbl_period.Location = new Point(17, 58);
            this.cp_lbl_period.Size = new Size(56, 18);
            //
            // numupdown_period
            //
            this.cp_uc_numupdown_period.BackColor = Color.Transparent;
            // Positions chain off the previous control: the spinner starts at 17 + 56 + 10 = 83
            // and the unit label at 83 + 140 + 5 = 228.
            this.cp_uc_numupdown_period.Location = new Point(this.cp_lbl_period.Right + 10, 54);
            this.cp_uc_numupdown_period.Size = new Size(140, 23);
            // Limits the period count to 1 through 25 whether the unit is years or quarters.
            this.cp_uc_numupdown_period.MaxValue = 25;
            this.cp_uc_numupdown_period.MinValue = 1;
            //
            // lbl_number
            //
            this.cp_lbl_number.BackColor = Color.Transparent;
            this.cp_lbl_number.Location = new Point(this.cp_uc_numupdown_period.Right + 5, 58);
            this.cp_lbl_number.Size = new Size(56, 18);
            //
            // btn_ok
            //
            this.cp_btn_ok.Size = new Size(75, 22);
            // Centres the button with integer division, so a 285-pixel width gives 142 - 37 = 105;
            // this needs InitializeComponent to have set the size first.
            this.cp_btn_ok.Location = new Point(this.Width / 2 - this.cp_btn_ok.Width / 2, 100);
            this.cp_btn_ok.Click += this.BtnOk_Click;
            //
            // Add Controls
            //
            this.Controls.Add(this.cp_lbl_period);
            this.Controls.Add(this.cp_uc_numupdown_period);
            this.Controls.Add(this.cp_lbl_number);
            this.Controls.Add(this.cp_btn_ok);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void SetControlsText()
        {
            this.TitleText = TcTextTranslation.ArabizingFormText(SharedDataResources.Period, (int)FormText.Period);
            this.cp_lbl_period.Text = TcTextTranslation.ArabizingFormText(SharedDataResources.Periods, (int)FormText.Periods);
            // isYearly changes only this unit label; the spinner range and the result are the same
            // in both cases.
            this.cp_lbl_number.Text = this.isYearly ? TcTextTranslation.ArabizingFormText(SharedDataResources.Year, (int)FormText.Year) : TcTextTranslation.ArabizingFormText(SharedDataResources.Quarter, (int)FormText.Quarter);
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
                // Mirrors each control across the form with new x = Width - control width - old x,
                // so the 56-pixel label at 17 on a 285-pixel form moves to 212; running it twice
                // would undo the mirroring.
                ctrl.Location = new Point(this.Width - ctrl.Width - ctrl.Location.X, ctrl.Location.Y);
            }
        }

        #endregion Private Funcations

        #region Events Funcations

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // Reads the spinner rather than the field, and the setter then writes the same value
            // back to the spinner.
            this.SelectedPeriod = ConversionUtils.ToInt(ConversionUtils.ToString(this.cp_uc_numupdown_period.NumValue));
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
            this.ClientSize = new Size(285, 151);
        }

        #endregion Designer
    }
}
