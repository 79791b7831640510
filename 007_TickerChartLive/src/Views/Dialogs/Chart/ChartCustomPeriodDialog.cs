/*
 * Lets the user pick a custom chart period with two date-only pickers and returns the chosen range
 * through the public PeriodInfo field. The constructor stores the incoming range. The Load handler
 * copies that range into the pickers. Each picker's ValueChanged handler then clamps it so the
 * start never passes the end. The add button, or Enter, rebuilds PeriodInfo from the pickers and
 * sets DialogResult to OK. Escape only closes the form, so PeriodInfo still holds the
 * constructor's range.
 */
namespace TickerChartLive.Views.Dialogs.Chart
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Common;
    using Services.TextTranslation;
    using Services.ChartPeriods;
    using FenvoVo.CustomControls;
    using FenvoVo.CustomControls.CustomButton;
    using FenvoVo.CustomControls.DatePicker;
    using TickerChartLive_Properties;

    public class ChartCustomPeriodDialog : CustomForm
	{
        #region Fields (7)

        /// <summary>
        /// Public so the caller can read the result after the dialog closes; only BtnAdd_Click
        /// replaces the constructor's value.
        /// </summary>
        public PeriodInfo PeriodInfo;
        private CustomLabel lblStart;
	    private CustomDatePicker dtpStart;
	    private CustomLabel lblEnd;
        private CustomDatePicker dtpEnd;
        private CustomButton btnAdd;
        private IContainer components;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// InitializeComponent runs first because it sets the 285x151 client size that InitDesigner
        /// reads through Width to center the button. UpdateLayout comes after both because it
        /// mirrors controls already added.
        /// </summary>
        public ChartCustomPeriodDialog(DateTime startDate, DateTime endDate)
		{
			InitializeComponent();
			InitDesigner();
			// Makes Enter run BtnAdd_Click.
			AcceptButton = btnAdd;
			SetControlsText();
			UpdateLayout();
            PeriodInfo = new PeriodInfo(EnumPeriods.CustomPeriod, startDate, endDate);
		    Load += ChartCustomPeriodDialog_Load;
            // KeyPreview lets the form see Escape even while a picker has focus.
            KeyPreview = true;
            KeyDown += Form_KeyDown;
		}

        #endregion Constructors

        private void InitDesigner()
        {
            this.lblStart = new CustomLabel();
            this.dtpStart = new CustomDatePicker();
            this.lblEnd  = new CustomLabel();
            this.dtpEnd = new CustomDatePicker();
            this.btnAdd = new CustomButton();
            this.SuspendLayout();

            this.lblStart.BackColor = System.Drawing.Color.Transparent;
            this.lblStart.Location = new System.Drawing.Point(12, 48);
            this.lblStart.Size = new System.Drawing.Size(75, 18);

            this.dtpStart.BackColor = System.Drawing.Color.Transparent;
            // Placed 5 px right of its label and 2 px higher; the label spans X 12..87, so the
            // picker starts at X 92, Y 46.
            this.dtpStart.Location = new System.Drawing.Point(this.lblStart.Right + 5, this.lblStart.Top - 2);
            this.dtpStart.Size = new System.Drawing.Size(180, 23);
            this.dtpStart.DateOnly = true;
            this.dtpStart.ValueChanged += dtpStart_ValueChanged;

            this.lblEnd.BackColor = System.Drawing.Color.Transparent;
            this.lblEnd.Location = new System.Drawing.Point(12, 81);
            this.lblEnd.Size = new System.Drawing.Size(75, 18);

            this.dtpEnd.BackColor = System.Drawing.Color.Transparent;
            this.dtpEnd.Location = new System.Drawing.Point(this.lblEnd.Right + 5, this.lblEnd.Top - 2);
            this.dtpEnd.Size = new System.Drawing.Size(180, 26);
            this.dtpEnd.DateOnly = true;
            this.dtpEnd.ValueChanged += dtpEnd_ValueChanged;

            this.btnAdd.Size = new System.Drawing.Size(75, 22);
            this.btnAdd.Location = new System.Drawing.Point(this.Width / 2 - this.btnAdd.Width / 2, 115);
            this.btnAdd.Click += this.BtnAdd_Click;

            Controls.Add(this.lblStart);
            Controls.Add(this.dtpStart);
            Controls.Add(this.lblEnd);
            Controls.Add(this.dtpEnd);
            Controls.Add(this.btnAdd);
            ResumeLayout(false);
            PerformLayout();
        }

		#region Service

        private void SetControlsText()
        {
            TitleText = TcTextTranslation.ArabizingFormText("PnlTitleDatePicker", 321);
            lblStart.Text = TcTextTranslation.ArabizingFormText("LblStart", 322);
            lblEnd.Text = TcTextTranslation.ArabizingFormText("LblEnd", 323);
            btnAdd.Text = TcTextTranslation.ArabizingFormText("BtnAdd", 55);
		}

        /// <summary>
        /// In Arabic mode every control is mirrored as new X = Width - control width - old X; with
        /// a hypothetical Width of 300, the label at X 12 with width 75 moves to X 213.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic) return;
            RightToLeft = RightToLeft.Yes;
            foreach (var control in Controls)
            {
                var item = (Control) control;
                item.Location = new System.Drawing.Point(Width - item.Size.Width - item.Location.X, item.Location.Y);
            }
        }

		#endregion Service

		#region Event Handlers

        /// <summary>
        /// Each assignment can fire the clamping handlers below, which compare against the other
        /// picker's value at that moment.
        /// </summary>
        private void ChartCustomPeriodDialog_Load(object sender, EventArgs e)
        {
            dtpStart.Value = PeriodInfo.StartDate;
            dtpEnd.Value = PeriodInfo.EndDate;
        }

        /// <summary>
        /// Pulls the start back to the end date. If that raises ValueChanged again, the condition
        /// is false and nothing more happens.
        /// </summary>
        private void dtpStart_ValueChanged(object sender, EventArgs e)
        {
            if (dtpStart.Value > dtpEnd.Value)
                dtpStart.Value = dtpEnd.Value;
        }

        /// <summary>
        /// Mirror of the start handler: an end earlier than the start is raised to the start date.
        /// </summary>
        private void dtpEnd_ValueChanged(object sender, EventArgs e)
        {
            if (dtpEnd.Value < dtpStart.Value)
                dtpEnd.Value = dtpStart.Value;
        }

        /// <summary>
        /// Setting DialogResult is what ends a dialog that was shown modally.
        /// </summary>
        private void BtnAdd_Click(object sender, EventArgs e)
        {
            PeriodInfo = new PeriodInfo(EnumPeriods.CustomPeriod, dtpStart.Value, dtpEnd.Value);
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

	    private void Form_KeyDown(object sender, KeyEventArgs e)
	    {
	        if (e.KeyCode == Keys.Escape)
	        {
	            Close();
	        }
	    }
	
		#endregion Event Handlers

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// ClientSize is assigned twice; the later 285x151 is in effect when InitDesigner lays out
        /// the controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Text = "ChartCustomPeriodDialog";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(285, 151);
            this.MaximumSize = new System.Drawing.Size(1920, 1040);
            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;

        }

        #endregion Designer
    }
}
