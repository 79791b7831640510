/*
 * Edits one ObjectIntervalInfo: a check box toggles Enabled, and the minimum and maximum each
 * appear twice, in a numeric box and in the shared MinMaxBarSettingsControl placed between the two
 * boxes. Assigning EditInterval loads the interval into all four controls and sets their ranges
 * from its IntervalType. From then on, each change handler writes the new value into the interval
 * and copies it to the partner control. It also tightens the opposite box so the minimum cannot
 * pass the maximum, then raises IntervalsSettingsChanged with this control as sender. EditInterval
 * has to be assigned before the user can touch the controls, because every handler dereferences
 * it.
 */
using System;
using System.Windows.Forms;
using ChartControl4.Views.Controls.CustomControls.MinMaxBarSettings;
using Common;
using FenvoVo.CustomControls;
using RalreVel.TickerDrawing.TechnicalDrawing.Bases;
using ObtaRia;

namespace ChartControl4.Views.Controls.TechnicalDrawings
{
    public class IntervalsEditorControl : UserControl
    {
        public delegate void IntervalsSettingsChangedEventHandler(object sender);

        /// <summary>
        /// Raised after any of the four controls changes the interval; listeners can read the new
        /// state through EditInterval.
        /// </summary>
        public event IntervalsSettingsChangedEventHandler IntervalsSettingsChanged;

        #region General Interval Attributes

        /// <summary>
        /// Shared target of every handler; holds whatever EditInterval was last given.
        /// </summary>
        private ObjectIntervalInfo _editInterval;

        #endregion //General Interval Attributes

        #region Controls

        private CustomCheckBox _chkInterval;

        private CustomNumericUpDown _numMinValueSelector;

        private MinMaxBarSettingsControl _minMaxBarSettingsControl;

        private CustomNumericUpDown _numMaxValueSelector;

        private System.ComponentModel.IContainer components;

        #endregion //Controls

        #region General Interval Properties

        /// <summary>
        /// Write-only: it relabels the check box and is not stored by this control.
        /// </summary>
        public string Text
        {
            set { _chkInterval.Text = value; }
        }

        public ObjectIntervalInfo EditInterval
        {
            get { return _editInterval; }
            set
            {
                // The field is set first because SetProperties reads every value from it.
                _editInterval = value;
                SetProperties();
            }
        }

        private void SetProperties()
        {
            _chkInterval.Checked = _editInterval.Enabled;
            // Sets the upper bound for each unit; for example, Hours gives both boxes and the bar
            // the range 1 to 23. An IntervalType not listed here keeps whatever maximum the boxes
            // already had, which is decimal.MaxValue on the first load.
            switch (_editInterval.Type)
            {
                case IntervalType.Minutes:
                    _numMinValueSelector.MaxValue = _numMaxValueSelector.MaxValue = 1439;
                    break;

                case IntervalType.Hours:
                    _numMinValueSelector.MaxValue = _numMaxValueSelector.MaxValue = 23;
                    break;

                case IntervalType.Days:
                    _numMinValueSelector.MaxValue = _numMaxValueSelector.MaxValue = 364;
                    break;

                case IntervalType.Weeks:
                    _numMinValueSelector.MaxValue = _numMaxValueSelector.MaxValue = 51;
                    break;

                case IntervalType.Months:
                    _numMinValueSelector.MaxValue = _numMaxValueSelector.MaxValue = 11;
                    break;
            }
            _numMinValueSelector.MinValue = _numMaxValueSelector.MinValue = 1;

            _numMinValueSelector.NumValue = _editInterval.Min;
            _numMaxValueSelector.NumValue = _editInterval.Max;

            _minMaxBarSettingsControl.Minimum = 1;
            // The bar's maximum is copied from the min box cap chosen above, so the bar and the
            // boxes share one range.
            _minMaxBarSettingsControl.Maximum = (double)_numMinValueSelector.MaxValue;
            _minMaxBarSettingsControl.MinValue = _editInterval.Min;
            _minMaxBarSettingsControl.MaxValue = _editInterval.Max;
        }
        #endregion //General Interval Properties

        public IntervalsEditorControl()
        {
            // InitializeComponent runs first because InitDesign centres the children on the 33
            // pixel height it sets, and SetControlsDirection mirrors them using its 314 pixel
            // width.
            InitializeComponent();
            InitDesign();
            SetControlsDirection();
        }

        #region Private Methods

        private void InitDesign()
        {
            BackColor = System.Drawing.Color.Transparent;

            _chkInterval = new CustomCheckBox { Size = new System.Drawing.Size(74, 20) };
            // Vertical centring uses integer division: the check box lands at 33/2 - 20/2 + 1 = 7,
            // the 22 pixel boxes at 5 and the 27 pixel bar at 3.
            _chkInterval.Location = new System.Drawing.Point(0, Height / 2 - _chkInterval.Height / 2 + 1);
            _chkInterval.Font = Main.CurrentTheme.NormalNumberFont.NonResizableFont;
            _chkInterval.CheckedChanged += ChkInterval_CheckedChanged;

            _numMinValueSelector = new CustomNumericUpDown { Size = new System.Drawing.Size(52, 22) };
            // Children run left to right with gaps of 5, 10 and 10 pixels: check box 0 to 74, min
            // box 79 to 131, bar 141 to 251 and max box 261 to 313, which fits the 314 pixel
            // width.
            _numMinValueSelector.Location = new System.Drawing.Point(_chkInterval.Right + 5, Height / 2 - _numMinValueSelector.Height / 2);
            // The boxes start unbounded; SetProperties narrows them once an interval is assigned.
            _numMinValueSelector.MaxValue = decimal.MaxValue;
            _numMinValueSelector.MinValue = decimal.MinValue;
            _numMinValueSelector.Step = 1;
            _numMinValueSelector.Font = Main.CurrentTheme.NormalNumberFont.NonResizableFont;
            _numMinValueSelector.ValueChanged += NumMinValueSelector_ValueChanged;

            _minMaxBarSettingsControl = new MinMaxBarSettingsControl();
            _minMaxBarSettingsControl.Size = new System.Drawing.Size(110, 27);
            _minMaxBarSettingsControl.Location = new System.Drawing.Point(_numMinValueSelector.Right + 10, Height / 2 - _minMaxBarSettingsControl.Height / 2);
            _minMaxBarSettingsControl.MinValueChanged += MinMaxBarSettingsControl_MinValueChanged;
            _minMaxBarSettingsControl.MaxValueChanged += MinMaxBarSettingsControl_MaxValueChanged;

            _numMaxValueSelector = new CustomNumericUpDown { Size = new System.Drawing.Size(52, 22) };
            _numMaxValueSelector.Location = new System.Drawing.Point(_minMaxBarSettingsControl.Right + 10, Height / 2 - _numMaxValueSelector.Height / 2);
            _numMaxValueSelector.MaxValue = decimal.MaxValue;
            _numMaxValueSelector.MinValue = decimal.MinValue;
            _numMaxValueSelector.Step = 1;
            _numMaxValueSelector.Font = Main.CurrentTheme.NormalNumberFont.NonResizableFont;
            _numMaxValueSelector.ValueChanged += NumMaxValueSelector_ValueChanged;

            Controls.Add(_chkInterval);
            Controls.Add(_numMinValueSelector);
            Controls.Add(_minMaxBarSettingsControl);
            Controls.Add(_numMaxValueSelector);
        }

        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;

            // Flips each Left across the control's width, so the check box moves to 314 - 74 - 0 =
            // 240 and the max box to 314 - 52 - 261 = 1.
            _chkInterval.Left = Width - _chkInterval.Width - _chkInterval.Left;
            _numMinValueSelector.Left = Width - _numMinValueSelector.Width - _numMinValueSelector.Left;
            _minMaxBarSettingsControl.Left = Width - _minMaxBarSettingsControl.Width - _minMaxBarSettingsControl.Left;
            _numMaxValueSelector.Left = Width - _numMaxValueSelector.Width - _numMaxValueSelector.Left;
        }
        #endregion //Private Methods

        #region Event Handlers

        private void ChkInterval_CheckedChanged(object sender, EventArgs e)
        {
            _editInterval.Enabled = _chkInterval.Checked;

            HandleIntervalSettingsChanged();
        }

        private void NumMinValueSelector_ValueChanged(object sender, EventArgs e)
        {
            // The box value is truncated to int before it is compared and stored.
            var min = (int)_numMinValueSelector.NumValue;

            // The equality check ends the echo: setting the partner control can raise that
            // control's own change event, and its handler then finds the value already stored and
            // returns.
            if (_editInterval.Min == min)
                return;

            _minMaxBarSettingsControl.MinValue = _editInterval.Min = min;
            // Keeps the max box from going below the new minimum; with a min of 5, the max box
            // accepts 5 and up.
            _numMaxValueSelector.MinValue = min;
            HandleIntervalSettingsChanged();
        }

        private void MinMaxBarSettingsControl_MinValueChanged(object sender, EventArgs e)
        {
            var min = (int)_minMaxBarSettingsControl.MinValue;

            if (_editInterval.Min == min)
                return;

            _numMinValueSelector.NumValue = _editInterval.Min = min;
            _numMaxValueSelector.MinValue = min;
            HandleIntervalSettingsChanged();
        }

        private void MinMaxBarSettingsControl_MaxValueChanged(object sender, EventArgs e)
        {
            var max = (int)_minMaxBarSettingsControl.MaxValue;

            if (_editInterval.Max == max)
                return;

            _numMaxValueSelector.NumValue = _editInterval.Max = max;
            // Keeps the min box from going above the new maximum; with a max of 10, it accepts up
            // to 10.
            _numMinValueSelector.MaxValue = max;
            HandleIntervalSettingsChanged();
        }

        private void NumMaxValueSelector_ValueChanged(object sender, EventArgs e)
        {
            var max = (int)_numMaxValueSelector.NumValue;

            if (_editInterval.Max == max)
                return;

            _minMaxBarSettingsControl.MaxValue = _editInterval.Max = max;
            _numMinValueSelector.MaxValue = max;
            HandleIntervalSettingsChanged();
        }

        private void HandleIntervalSettingsChanged()
        {
            // Passes this control as sender so listeners can reach EditInterval.
            if (IntervalsSettingsChanged != null)
                IntervalsSettingsChanged(this);
        }
        #endregion //Event Handlers

        #region Component Designer generated code

    	/// <summary> 
    	/// Clean up any resources being used.
    	/// </summary>
    	protected override void Dispose( bool disposing )
    	{
    		// Releases the container if one exists; InitializeComponent here does not create one,
    		// so components stays null.
    		if( disposing && components != null )
    			components.Dispose();
    		base.Dispose( disposing );
    	}
    	
    	void InitializeComponent()
    	{
    		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
    		this.Size = new System.Drawing.Size(314, 33);
    	}
        
        #endregion Windows Form Designer generated code
    }
}
