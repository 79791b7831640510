/*
 * Shows a small dialog that asks for a chart interval as a repeat count plus a time unit (minutes,
 * hours, days, weeks or months). The constructor builds the controls, fills in the translated
 * captions and combo items, and mirrors the layout for Arabic. Pressing Add checks the count
 * against a limit for the chosen unit. If it passes, Add stores the unit and count in
 * CustomInterval and CustomIntervalRepeat and sets DialogResult to OK. If it fails, an error box
 * is shown and the dialog stays open. Escape closes the dialog without setting the result.
 */
using System;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.ChartIntervals
{
    public class ChartCustomIntervalDialog : CustomForm
    {
        #region Variables

        /// <summary>
        /// Releases anything registered here when the form is disposed.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Unit chosen by the user, written only when Add passes validation.
        /// </summary>
        private ChartCustomIntervals _customInterval;
        /// <summary>
        /// Repeat count paired with _customInterval, written at the same moment.
        /// </summary>
        private int _customIntervalRepeat;

        internal CustomLabel _lblRepeat;
        internal CustomNumericUpDown _numUd;
        internal CustomLabel _lblInterval;
        internal CustomComboBox _cmbInterval;
        internal CustomHelpButton _helpButton;
        internal CustomButton _btnAdd;

        #endregion


        #region Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(285, 151);
            this.MaximumSize = new System.Drawing.Size(1920, 1040);
            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;

        }

        #endregion


        #region Properties

        /// <summary>
        /// Read by the caller after the dialog returns OK. Until then it holds whatever was last
        /// assigned.
        /// </summary>
        public ChartCustomIntervals CustomInterval
        {
            get { return _customInterval; }
            set { _customInterval = value; }
        }

        /// <summary>
        /// Repeat count for CustomInterval. After a successful Add it lies between 1 and the limit
        /// for the chosen unit.
        /// </summary>
        public int CustomIntervalRepeat
        {
            get { return _customIntervalRepeat; }
            set { _customIntervalRepeat = value; }
        }

        #endregion


        #region Constructors / Destructors

        public ChartCustomIntervalDialog()
        {
            // The form size must be set before InitDesigner runs, because the Add button is
            // centred from the current Width.
            InitializeComponent();
            InitDesigner();

            // Enter triggers BtnAdd_Click, so keyboard users go through the same validation.
            AcceptButton = _btnAdd;
            SetControlsProperties();
            // Runs last because it mirrors the positions of controls already in Controls. The
            // auto-sized labels must already have their text, since their widths feed the
            // mirroring.
            UpdateLayout();

            // KeyPreview lets Form_KeyDown see Escape even while a child control has focus.
            KeyPreview = true;
            KeyDown += Form_KeyDown;
        }

        #endregion


        #region Intialize UI

        private void InitDesigner()
        {
            this._lblRepeat = new CustomLabel();
            this._numUd = new CustomNumericUpDown();
            this._lblInterval = new CustomLabel();
            this._cmbInterval = new CustomComboBox(null);
            // Links the help button to the chart custom interval tutorial.
            this._helpButton = new CustomHelpButton(VideoTutorialID.Chart_Custom_Interval);
            this._btnAdd = new CustomButton();
            SuspendLayout();
            //
            // _lblRepeat
            // 
            this._lblRepeat.AutoSize = true;
            this._lblRepeat.BackColor = System.Drawing.Color.Transparent;
            this._lblRepeat.Location = new System.Drawing.Point(17, 48);
            this._lblRepeat.Size = new System.Drawing.Size(56, 18);
            // 
            // _numUd
            // 
            this._numUd.BackColor = System.Drawing.Color.Transparent;
            this._numUd.Location = new System.Drawing.Point(77, 44);
            this._numUd.Size = new System.Drawing.Size(161, 23);
            // MinValue stops zero or negative input at the control. The per-unit maximum is only
            // enforced later in BtnAdd_Click.
            this._numUd.MaxValue = int.MaxValue;
            this._numUd.MinValue = 1;
            // 
            // _lblInterval
            // 
            this._lblInterval.AutoSize = true;
            this._lblInterval.BackColor = System.Drawing.Color.Transparent;
            this._lblInterval.Location = new System.Drawing.Point(17, 81);
            this._lblInterval.Size = new System.Drawing.Size(54, 18);
            this._lblInterval.TabIndex = 4;
            // 
            // _cmbInterval
            // 
            this._cmbInterval.BackColor = System.Drawing.Color.Transparent;
            this._cmbInterval.Location = new System.Drawing.Point(77, 76);
            this._cmbInterval.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this._cmbInterval.Size = new System.Drawing.Size(161, 26);
            //
            // _helpButton
            //
            this._helpButton.BackColor = System.Drawing.Color.Transparent;
            this._helpButton.AutoSize = true;
            this._helpButton.Location = new System.Drawing.Point(249, 80);
            //
            // _btnAdd
            //
            this._btnAdd.Size = new System.Drawing.Size(75, 22);
            // Centres the button horizontally, for example a 75-wide button on a form of width W
            // starts at W/2 - 37 (integer division).
            this._btnAdd.Location = new System.Drawing.Point(Width / 2 - this._btnAdd.Width / 2, 115);
            this._btnAdd.Click += BtnAdd_Click;
            //
            // Form
            //
            Controls.Add(this._lblRepeat);
            Controls.Add(this._btnAdd);
            Controls.Add(this._numUd);
            Controls.Add(this._cmbInterval);
            Controls.Add(this._lblInterval);
            Controls.Add(this._helpButton);
            ResumeLayout(false);
            PerformLayout();
        }
        
        /// <summary>
        /// Text comes before items, and both come before UpdateLayout measures widths.
        /// </summary>
        private void SetControlsProperties()
        {
            SetControlsText();
            FillIntervals();
        }

        private void SetControlsText()
        {
            TitleText = TcTextTranslation.ArabizingFormText(Captions.DLG_Chart_Custom_Interval, 0);
            _lblInterval.Text = TcTextTranslation.ArabizingFormText(Captions.DLG_Chart_Custom_Interval_Interval, 1);
            _lblRepeat.Text = TcTextTranslation.ArabizingFormText(Captions.DLG_Chart_Custom_Interval_Repeat, 2);
            _btnAdd.Text = TcTextTranslation.ArabizingFormText(Captions.DLG_Button_Add, 3);
        }

        private void FillIntervals()
        {
            // Items are added in the order Minutes, Hours, Days, Weeks, Months. Elsewhere the
            // selected index is cast directly to ChartCustomIntervals, so this order must match
            // the enum values.
            _cmbInterval.Items.Add(new ExtendedComboBoxItem(ChartCustomIntervals.Minutes.ToString(), TcTextTranslation.ArabizingFormText(Captions.DLG_Chart_Custom_Interval_Minutes, 4)));
            _cmbInterval.Items.Add(new ExtendedComboBoxItem(ChartCustomIntervals.Hours.ToString(), TcTextTranslation.ArabizingFormText(Captions.DLG_Chart_Custom_Interval_Hours, 5)));
            _cmbInterval.Items.Add(new ExtendedComboBoxItem(ChartCustomIntervals.Days.ToString(), TcTextTranslation.ArabizingFormText(Captions.DLG_Chart_Custom_Interval_Days, 6)));
            _cmbInterval.Items.Add(new ExtendedComboBoxItem(ChartCustomIntervals.Weeks.ToString(), TcTextTranslation.ArabizingFormText(Captions.DLG_Chart_Custom_Interval_Weeks, 7)));
            _cmbInterval.Items.Add(new ExtendedComboBoxItem(ChartCustomIntervals.Months.ToString(), TcTextTranslation.ArabizingFormText(Captions.DLG_Chart_Custom_Interval_Months, 8)));
            // Preselects the first item so SelectedIndex is valid when Add is pressed.
            _cmbInterval.SelectedIndex = 0;
        }

        private void UpdateLayout()
        {
            // Left-to-right layouts keep the designer positions unchanged.
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            foreach (System.Windows.Forms.Control ctrl in Controls)
            {
                // Mirrors each control horizontally as X' = Width - controlWidth - X. For example,
                // _lblRepeat at X=17 with width 56 moves to Width - 73, so its right edge sits 17
                // from the right.
                ctrl.Location = new System.Drawing.Point(Width - ctrl.Size.Width - ctrl.Location.X, ctrl.Location.Y);
            }
        }

        #endregion


        #region Event handlers

        private void BtnAdd_Click(object sender, EventArgs e)
        {
            // The selected index is read as the unit enum, for example index 1 becomes Hours with
            // a limit of 23.
            int maxRepeat = GetCustomIntervalMaxRepeatLimit((ChartCustomIntervals)_cmbInterval.SelectedIndex);
            // A count of 24 with Hours fails here and shows the Hours error text. A count of 23
            // passes.
            if (_numUd.NumValue > maxRepeat || _numUd.NumValue < 0)
            {
                // The message is picked by the same unit as the limit, so the text matches the
                // rule that failed.
                string message = GetCustomIntervalInvalidRepeatMessage((ChartCustomIntervals)_cmbInterval.SelectedIndex);
                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(
                        TcTextTranslation.ArabizingFormText(Captions.DLG_Chart_Custom_Interval, 0),
                        "",
                        message),
                    this,
                    false);
            }
            else
            {
                // Both properties are set before DialogResult, so the caller reads consistent
                // values once the modal dialog closes.
                CustomInterval = (ChartCustomIntervals)_cmbInterval.SelectedIndex;
                CustomIntervalRepeat =(int) _numUd.NumValue;
                // Setting DialogResult on a modal form closes it and returns OK to ShowDialog.
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        #endregion


        #region Supporting Methods

        /// <summary>
        /// Returns the largest allowed repeat count for each unit. The default case returns 0,
        /// which makes every count from 1 upward fail validation for an unknown unit.
        /// </summary>
        private int GetCustomIntervalMaxRepeatLimit(ChartCustomIntervals interval)
        {
            switch(interval)
            {
                case ChartCustomIntervals.Minutes:
                    return 1439;
                case ChartCustomIntervals.Hours:
                    return 23;
                case ChartCustomIntervals.Days:
                    return 364;
                case ChartCustomIntervals.Weeks:
                    return 51;
                case ChartCustomIntervals.Months:
                    return 11;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Returns the translated error text for a unit whose count was too large. It returns null
        /// for any unit not listed, matching the 0 limit in the method above.
        /// </summary>
        private string GetCustomIntervalInvalidRepeatMessage(ChartCustomIntervals interval)
        {
            switch (interval)
            {
                case ChartCustomIntervals.Minutes:
                    return TcTextTranslation.ArabizingFormText(Captions.DLG_Chart_Custom_Interval_MinutesInvalid, 9);
                case ChartCustomIntervals.Hours:
                    return TcTextTranslation.ArabizingFormText(Captions.DLG_Chart_Custom_Interval_HoursInvalid, 10);
                case ChartCustomIntervals.Days:
                    return TcTextTranslation.ArabizingFormText(Captions.DLG_Chart_Custom_Interval_DaysInvalid, 11);
                case ChartCustomIntervals.Weeks:
                    return TcTextTranslation.ArabizingFormText(Captions.DLG_Chart_Custom_Interval_WeeksInvalid, 12);
                case ChartCustomIntervals.Months:
                    return TcTextTranslation.ArabizingFormText(Captions.DLG_Chart_Custom_Interval_MonthsInvalid, 13);
                default:
                    return null;
            }
        }

        private void Form_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                // Closes without setting DialogResult, so the stored interval properties keep
                // their previous values.
                Close();
            }
        }

        #endregion
    }
}
