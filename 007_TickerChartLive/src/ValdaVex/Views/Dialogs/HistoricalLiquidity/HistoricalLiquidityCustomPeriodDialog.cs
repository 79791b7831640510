/*
 * Shows a small modal dialog for picking a single "from" date and accepts it only if it is close
 * enough to the server's current date, using a limit that depends on the interval passed to the
 * constructor. The constructor builds the controls in InitDesigner, then sets text direction,
 * translated captions and, for Arabic, mirrored positions. Callers read or preset the date through
 * FromDate. On OK, btnOk_Click runs ValidateCustomPeriod and closes with DialogResult.OK only when
 * the date passes. Otherwise an error box is shown and the dialog stays open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.DatePicker;
using TickerChartLive_Properties;

using ObtaRia;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.TextTranslation;
using Common;
using Common.ServerLogger;

using FenvoVo.Forms.MessageBox.Service;



namespace TickerChartLive.Views.Dialogs.HistoricalLiquidity
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class HistoricalLiquidityCustomPeriodDialog : CustomForm
    {
        #region Fields

        private System.ComponentModel.Container components;
        /// <summary>
        /// Set once in the constructor and read only by ValidateCustomPeriod, where it picks
        /// between the roughly three-year limit and the roughly three-month limit.
        /// </summary>
        private HistoricalLiquidity_Interval currentInterval;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnCancel;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnOk;
        internal CustomLabel lblFromDate;
        internal CustomDatePicker dtpFromDate;

        #endregion

        /// <summary>
        /// The finally block makes base.Dispose run even if disposing components throws.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && this.components != null)
                {
                    this.components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Sets only form-level scaling and size. The controls are created afterwards in
        /// InitDesigner, so they exist only once both calls have run.
        /// </summary>
        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(310, 160);
            this.MaximumSize = new System.Drawing.Size(1920, 1040);
            this.Name = "";
            this.Text = "";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Properties

        /// <summary>
        /// Reads and writes dtpFromDate directly, so it works only after the constructor has
        /// created the picker. A value assigned here replaces the initial value set in
        /// InitDesigner.
        /// </summary>
        public DateTime FromDate
        {
            get
            {
                return this.dtpFromDate.Value;
            }
            set
            {
                this.dtpFromDate.Value = value;
            }
        }

        #endregion

        #region Ctor

        /// <summary>
        /// The order matters: the controls must exist before captions are set, and UpdateLayout
        /// must run after InitDesigner has added every control so the Arabic mirroring covers all
        /// of them. Any exception is logged rather than rethrown, so the caller still gets a form,
        /// possibly partly set up.
        /// </summary>
        public HistoricalLiquidityCustomPeriodDialog(HistoricalLiquidity_Interval currentInterval)
        {
            try
            {
                InitializeComponent();
                InitDesigner();

                this.currentInterval = currentInterval;

                this.IsResizable = false;
                this.ShowMaxButton = false;
                this.ShowMinButton = false;

                // Pressing Enter clicks btnOk, so validation still runs. Escape goes through
                // btnCancel.
                this.AcceptButton = btnOk;
                this.CancelButton = btnCancel;

                this.SetControlsDirection();

                // Replaces the fixed "From:" text set in InitDesigner with the translated caption.
                this.SetControlsText();
                this.UpdateLayout();

                dtpFromDate.DateOnly = true;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Private Methods

        private void InitDesigner()
        {
            try
            {
                this.btnCancel = new FenvoVo.CustomControls.CustomButton.CustomButton();
                this.btnCancel.Click += this.btnCancel_Click;

                this.btnOk = new FenvoVo.CustomControls.CustomButton.CustomButton();
                this.btnOk.Click += this.btnOk_Click;

                this.lblFromDate = new CustomLabel();
                this.dtpFromDate = new CustomDatePicker();

                // Layout is suspended while positions and sizes are assigned and resumed once all
                // four controls are added.
                this.SuspendLayout();

                // btnCancel
                this.btnCancel.Location = new System.Drawing.Point(193, 110);
                this.btnCancel.Name = "btnCancel";
                this.btnCancel.Size = new System.Drawing.Size(75, 22);
                this.btnCancel.TabIndex = 11;

                // btnOk
                this.btnOk.Location = new System.Drawing.Point(93, 110);
                this.btnOk.Name = "btnOk";
                this.btnOk.Size = new System.Drawing.Size(75, 22);
                this.btnOk.TabIndex = 10;

                // lblFromDate
                this.lblFromDate.AutoSize = true;
                this.lblFromDate.BackColor = System.Drawing.Color.Transparent;
                this.lblFromDate.Location = new System.Drawing.Point(20, 63);
                this.lblFromDate.Name = "lblFromDate";
                this.lblFromDate.Size = new System.Drawing.Size(39, 18);
                this.lblFromDate.TabIndex = 9;
                this.lblFromDate.Text = "From:";

                // dtpFromDate
                this.dtpFromDate.Location = new Point(93, 59);
                this.dtpFromDate.Name = "dtpFromDate";
                this.dtpFromDate.Size = new Size(176, 25);
                this.dtpFromDate.TabIndex = 13;
                // Callers who want a different starting date assign FromDate after construction.
                this.dtpFromDate.Value = new DateTime(2015, 3, 25, 14, 57, 44, 174);

                this.Controls.Add(this.dtpFromDate);
                this.Controls.Add(this.btnCancel);
                this.Controls.Add(this.btnOk);
                this.Controls.Add(this.lblFromDate);

                this.ResumeLayout(false);
                this.PerformLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void SetControlsDirection()
        {
            try
            {
                // The form is switched to right-to-left only for Arabic. Otherwise its RightToLeft
                // value is left as it was.
                if (Common.GlobalFlags.IsArabic)
                {
                    this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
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
                this.TitleText = TcTextTranslation.ArabizingFormText("Select From Date", 19);
                this.lblFromDate.Text = TcTextTranslation.ArabizingFormText("From:", 20);
                this.btnOk.Text = TcTextTranslation.ArabizingFormText("OK", 6);
                this.btnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel", 7);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Mirrors each control horizontally across the form's Width. For example, with a Width of
        /// 310, btnOk at x 93 and width 75 moves to 310 - 75 - 93 = 142. It is applied once, so
        /// calling it again would flip the controls back.
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                if (Common.GlobalFlags.IsArabic)
                {
                    foreach (Control c in Controls)
                    {
                        c.Location = new Point(Width - c.Size.Width - c.Location.X, c.Location.Y);
                    }
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #region Events

        #region Button Events

        /// <summary>
        /// DialogResult is set only after validation passes. Setting it closes a modal form, so a
        /// failed check leaves the dialog open for another try.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if (ValidateCustomPeriod())
                {
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Measures the age of the picked date in whole days against the server date. The listed
        /// intervals allow under three years and every other interval allows under three months.
        /// Dates in the future give negative days and always pass.
        /// </summary>
        private bool ValidateCustomPeriod()
        {
            DateTime fromDate = dtpFromDate.Value;
            // Taking .Date drops the server time of day, so the difference depends only on
            // calendar days and the picker's own time part.
            DateTime currentDate = AuthorizationSessionService.Instance.CurrentServerDate.Date;

            // This switch has no default branch, so any interval not listed falls through to the
            // month check below.
            switch (currentInterval)
            {
                case HistoricalLiquidity_Interval.OneDay:
                case HistoricalLiquidity_Interval.FourHours:
                case HistoricalLiquidity_Interval.OneHour:
                case HistoricalLiquidity_Interval.ThirtyMinutes:
                case HistoricalLiquidity_Interval.FifteenMinutes:
                case HistoricalLiquidity_Interval.FiveMinutes:
                case HistoricalLiquidity_Interval.OneMinute:
                    {
                        // The result is truncated. For example, 1095 days gives 2.998, which
                        // becomes 2 and is accepted. 1096 days gives 3.0007, which becomes 3 and
                        // is rejected.
                        int year = (int)(currentDate.Subtract(fromDate).Days / 365.25);

                        if (year < 3)
                            return true;

                        // The error box is shown with this form as owner, and returning false
                        // keeps the dialog open.
                        MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("From date is wrong!", 0), string.Empty,
                                                         TcTextTranslation.ArabizingFormText("You can't select from date earlier than 2 years before the current date", 35)), this, false);
                        return false;
                    }
            }

            // customised periods
            int month = (int)(currentDate.Subtract(fromDate).Days / 30.4375);

            // 30.4375 days is used as one month, and the result is truncated. For example, 91 days
            // gives 2.99, which becomes 2 and is accepted. 92 days gives 3.02 and is rejected.
            if (month < 3)
                return true;

            MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("From date is wrong!", 0), string.Empty,
                                             TcTextTranslation.ArabizingFormText("You can't select from date earlier than 2 month before the current date", 36)), this, false);
            return false;
        }

        /// <summary>
        /// Setting Cancel closes the modal dialog. FromDate still holds whatever the picker shows.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion

        #endregion
    }


}
