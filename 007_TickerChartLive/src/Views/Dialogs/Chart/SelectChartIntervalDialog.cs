/*
 * A borderless popup where the user types a chart interval as a number with an optional unit
 * letter, such as "15", "2H" or "5D", checked on every keystroke. The static Instance method keeps
 * one shared dialog, and only the Deactivate handler clears it. The constructor takes the starting
 * interval, turns a quarter into three months, builds the controls in code and applies translated
 * text and right-to-left layout. Each text change parses the input and, if valid, updates Interval
 * and IntervalRepeat and shows their description; otherwise it shows the error text. Enter, Escape
 * or losing focus set DialogResult and close, after which callers read Interval and
 * IntervalRepeat.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls;
using TickerChartLive.Services.ChartIntervals;
using TickerChartLive.Services.TextTranslation;
using ObtaRia;
using Common;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Dialogs.Chart
{
    public class SelectChartIntervalDialog : Form
    {
        #region Fields

        /// <summary>
        /// Shared dialog returned by Instance; set back to null only when the form deactivates, so
        /// the next call builds a fresh one.
        /// </summary>
        private static SelectChartIntervalDialog _instance;
        /// <summary>
        /// Unit of the last accepted input, or of the starting value until valid text is typed.
        /// </summary>
        private EnumIntervals _interval;
        /// <summary>
        /// Count of units for the last accepted input; hour input is stored here as minutes.
        /// </summary>
        private int _intervalRepeat;

        #region Controls

        private CustomLabel customLabelHeader;
        private CustomTextBox customTextBoxInterval;
        private CustomLabel customLabelError;
        private FlatAutoHideToolbarItem itemQuestion;

        #endregion

        #region Custom controls text
        /// <summary>
        /// Translated error message; HandleKeyUp compares the label text against it to tell an
        /// invalid entry from a valid one.
        /// </summary>
        private string _intervalError;
        #endregion

        #region Color

        /// <summary>
        /// Top and bottom colours of the vertical gradient drawn in OnPaint, read from the theme
        /// when the dialog is built.
        /// </summary>
        private Color _backgroundColorStart;
        private Color _backgroundColorEnd;
        #endregion

        private IContainer components;

        #endregion

        #region With Validation
        /// <summary>
        /// Arguments only matter when no dialog exists yet; while one exists, it is returned with
        /// its current values and the arguments are ignored.
        /// </summary>
        public static SelectChartIntervalDialog Instance(EnumIntervals interval, int intervalRepeat)
        {
            if (_instance is null)
            {
                _instance = new SelectChartIntervalDialog(interval, intervalRepeat);
            }
            
            return _instance;
        }

       
        #endregion
        #region Properties
        protected override CreateParams CreateParams
        {
            get
            {
                var createParams = base.CreateParams;
                createParams.ExStyle = createParams.ExStyle;
                return createParams;
            }
        }
        
        public EnumIntervals Interval
        {
            get { return _interval; }
            set
            {
                _interval = value;
              
            }
        }

        public int IntervalRepeat
        {
            get { return _intervalRepeat; }
            set { _intervalRepeat = value; }
        }
        #endregion

        #region Constructor

        private SelectChartIntervalDialog(EnumIntervals interval, int intervalRepeat)
        {
            Interval = interval;
            IntervalRepeat = intervalRepeat;
            // Quarter is shown and edited as three months, so IntervalToSymbols and the parser
            // never see Quarter coming from here.
            if (Interval == EnumIntervals.Quarter)
            {
                Interval = EnumIntervals.Month;
                IntervalRepeat = 3;
            }
            // Colours are read before the controls are built so OnPaint has them from the first
            // paint.
            _backgroundColorStart = ObtaRia.Main.CurrentTheme.MessageBox_BodyBackColor1;
            _backgroundColorEnd = ObtaRia.Main.CurrentTheme.MessageBox_BodyBackColor2;
            InitializeComponent();
            // Must run before SetControlsText and SetControlsDirection, which write to the
            // controls this creates.
            initDesign();
            SetControlsText();
            SetControlsDirection();
            KeyUp += HandleKeyUp;
            // Key-up is wired on both the form and the inner text box so Enter and Escape work
            // while the text box has focus.
            customTextBoxInterval.InnerTextBox.KeyUp += HandleKeyUp;
            Paint += OnPaint;
            // Losing focus counts as cancelling, which makes the popup close when the user clicks
            // elsewhere.
            Deactivate += OnLostFocus;
            Focus();
        }

        private void initDesign()
        {
            //
            // SelectIntervalDialog
            //
            this.Text = string.Empty;
            // Width is set first because the control sizes and centred positions below are
            // computed from it; with 360 wide, the 200-wide text box sits at x = 180 - 100 = 80.
            Size = new Size(360, 300);
            FormBorderStyle = FormBorderStyle.None;
            this.ControlBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            //
            // Header Label
            //
            customLabelHeader = new CustomLabel();
            customLabelHeader.Location = new Point(0, 40);
            customLabelHeader.Size = new Size(this.Width, 23);
            customLabelHeader.BackColor = Color.Transparent;
            customLabelHeader.TabStop = false;
            customLabelHeader.NonResizableFont = true;
            customLabelHeader.TextAlign = ContentAlignment.MiddleCenter;
            customLabelHeader.FontMapper = ObtaRia.Main.CurrentTheme.LargeBoldFont;
            this.Controls.Add(customLabelHeader);

            //
            //text box Interval
            // 
            customTextBoxInterval = new CustomTextBox();
            customTextBoxInterval.HideSelection = true;
            customTextBoxInterval.Size = new Size(200, 80);
            // Each control is placed below the bottom of the previous one, so the layout stacks
            // from the header downwards.
            customTextBoxInterval.Location = new Point((this.Width / 2) - (customTextBoxInterval.Width / 2), customLabelHeader.Bottom + 10);
            customTextBoxInterval.Font = ObtaRia.Main.CurrentTheme.Header1BoldFont.NonResizableFont;
            customTextBoxInterval.SelectedText = "";
            customTextBoxInterval.SelectionLength = 0;
            customTextBoxInterval.SelectionStart = 0;
            customTextBoxInterval.TabIndex = 5;
            customTextBoxInterval.InnerTextBox.TextAlign = HorizontalAlignment.Center;
            // Text is filled before the KeyPress and TextChanged handlers are attached, so this
            // first value doesn't run validation while _intervalError is still unset.
            customTextBoxInterval.Text = IntervalToSymbols();
            customTextBoxInterval.TextBox_KeyPress += txtInterval_KeyPress;
            customTextBoxInterval.TextBox_TextChanged += txtInterval_TextChanged;
            customTextBoxInterval.SelectAll();
            this.Controls.Add(customTextBoxInterval);

            //
            // Interval error label
            //
            customLabelError = new CustomLabel();
            customLabelError.Location = new Point(0, customTextBoxInterval.Bottom + 15);
            customLabelError.Size = new Size(this.Width, 23);
            customLabelError.BackColor = Color.Transparent;
            customLabelError.TabStop = false;
            customLabelError.NonResizableFont = true;
            customLabelError.TextAlign = ContentAlignment.MiddleCenter;
            customLabelError.FontMapper = ObtaRia.Main.CurrentTheme.NormalFont;
            customLabelError.NonResizableFont = true;
            customLabelError.LabelForeColor = ObtaRia.Main.CurrentTheme.DefaultTextForeColor;
            this.Controls.Add(customLabelError);

            //
            // questionImage
            //
            itemQuestion = new FenvoVo.AutoHideToolbar.FlatAutoHideToolbarItem();
            itemQuestion.Size = new Size(30, 30);
            itemQuestion.Location = new Point((this.Width / 2) - (itemQuestion.Width / 2), customLabelError.Bottom + 15);
            itemQuestion.ItemText = "";
            itemQuestion.ItemImage = ObtaRia.Main.CurrentTheme.MessageBox_QuestionImage;
            itemQuestion.BackColor = Color.Transparent;
            itemQuestion.Selectable = false;
            itemQuestion.ToolTipAboveItem = false;
            itemQuestion.ToolTipCenterText = false;
            this.Controls.Add(itemQuestion);

            // Form height follows the last control plus a 15-pixel margin rather than the 300 set
            // above.
            this.Height = itemQuestion.Bottom + 15;
        }

        private void SetControlsText()
        {
            customLabelHeader.Text = TcTextTranslation.ArabizingFormText("Go to time based interval", 0);
            itemQuestion.ItemToolTip = TcTextTranslation.ArabizingFormText("-minute(m) (1 to 1439), -day(D) (1 to 364), -week(W) (1 to 51), -month(M) (1 to 11), -quarter(T) (1)", 1);
            _intervalError = TcTextTranslation.ArabizingFormText("Invalid interval", 2);

            // Starts with the description of the starting interval, so Enter pressed without
            // editing returns OK with the values passed in.
            customLabelError.Text = IntervalPeriodMapper.MapIntervalToText(Interval, IntervalRepeat);
        }

        private void SetControlsDirection()
        {
            // Layout is only mirrored for Arabic; otherwise controls keep their default direction.
            if (!Common.GlobalFlags.IsArabic)
            {
                return;
            }

            this.RightToLeft = RightToLeft.Yes;
            itemQuestion.RightToLeft = RightToLeft.Yes;
            customTextBoxInterval.RightToLeft = RightToLeft.Yes;
            customLabelHeader.RightToLeft = RightToLeft.Yes;
        }
        #endregion

        /// <summary>
        /// Builds the editable text as the repeat count followed by the unit letter for the current
        /// language, e.g. Day with 5 gives "5D". Minute has no case, so 15 minutes shows just "15".
        /// </summary>
        private string IntervalToSymbols()
        {
            var interval = ConversionUtils.ToString(IntervalRepeat);
            switch (Interval)
            {
                case EnumIntervals.Day:
                    interval += Common.GlobalFlags.IsArabic ? "ي" : "D";
                    break;
                case EnumIntervals.Week:
                    interval += Common.GlobalFlags.IsArabic ? "أ" : "W";
                    break;
                case EnumIntervals.Month:
                    interval += Common.GlobalFlags.IsArabic ? "ش" : "M";
                    break;
                case EnumIntervals.Quarter:
                    // Replaces the number with the letter alone rather than appending; the
                    // constructor converts Quarter to Month before this runs.
                    interval = Common.GlobalFlags.IsArabic ? "ش" : "M";
                    break;
                case EnumIntervals.Year:
                    interval += Common.GlobalFlags.IsArabic ? "ن" : "Y";
                    break;
            }
            return interval;
        }

        #region Events

        /// <summary>
        /// Validates the whole text on each change. It must have at most one letter, at least one
        /// digit, and no other characters; spaces inside or punctuation make the length check below
        /// fail, e.g. "5 D" has length 3 but only one letter and one digit.
        /// </summary>
        private void txtInterval_TextChanged(object sender, EventArgs eventArgs)
        {
            var value = customTextBoxInterval.Text.Trim();
            if (string.IsNullOrEmpty(value))
            {
                customLabelError.Text = _intervalError;
                customLabelError.LabelForeColor = ObtaRia.Main.CurrentTheme.Equation_ErrorMessage_ForeColor;
                return;
            }
            // Letters and digits are gathered wherever they appear, so order isn't checked: "1D2"
            // yields unit D and number 12.
            var symbolsPart = new string(value.Where(char.IsLetter).ToArray());
            if (symbolsPart.Length > 1)
            {
                customLabelError.Text = _intervalError;
                customLabelError.LabelForeColor = ObtaRia.Main.CurrentTheme.Equation_ErrorMessage_ForeColor;
                return;
            }
            var numberPart = new string(value.Where(char.IsDigit).ToArray());
            if (numberPart.Length < 1)
            {
                customLabelError.Text = _intervalError;
                customLabelError.LabelForeColor = ObtaRia.Main.CurrentTheme.Equation_ErrorMessage_ForeColor;
                return;
            }
            if (value.Length > symbolsPart.Length + numberPart.Length)
            {
                customLabelError.Text = _intervalError;
                customLabelError.LabelForeColor = ObtaRia.Main.CurrentTheme.Equation_ErrorMessage_ForeColor;
                return;
            }

            // No letter means minutes; time stays 1 unless the hour letter sets it to 60.
            var interval = EnumIntervals.Minute;
            var repeat = 1;
            var time = 1;
            //Looking for the interval type
            if (symbolsPart.Length == 1)
            {
                switch (symbolsPart[0])
                {
                    case 'D':
                    case 'ي':
                        interval = EnumIntervals.Day;
                        break;
                    case 'H':
                    case 'س':
                        // Hours keep the Minute unit and multiply the count by 60, e.g. "2H"
                        // becomes Minute with repeat 120.
                        time = 60;
                        break;
                    case 'أ':
                    case 'ا':
                    case 'W':
                        interval = EnumIntervals.Week;
                        break;
                    case 'M':
                    case 'ش':
                        interval = EnumIntervals.Month;
                        break;
                    case 'ن':
                    case 'Y':
                        interval = EnumIntervals.Year;
                        break;
                    // Any other single letter is rejected and leaves Interval and IntervalRepeat
                    // unchanged.
                    default:
                        customLabelError.Text = _intervalError;
                        customLabelError.LabelForeColor = ObtaRia.Main.CurrentTheme.Equation_ErrorMessage_ForeColor;
                        return;
                }
            }

            repeat = ConversionUtils.ToInt(numberPart);
            // The limit is checked against the typed number before the hour multiplier, so "30H"
            // passes the Minute limit of 1439 and is stored as 1800 minutes.
            var maxLimit = GetCustomIntervalMaxRepeatLimit(interval);
            if (repeat > maxLimit)
            {
                customLabelError.Text = _intervalError;
                customLabelError.LabelForeColor = ObtaRia.Main.CurrentTheme.Equation_ErrorMessage_ForeColor;
                return;
            }
            // Only valid input reaches here, so invalid text keeps the last accepted values.
            Interval = interval;
            IntervalRepeat = (repeat * time);
            customLabelError.Text = IntervalPeriodMapper.MapIntervalToText(Interval, IntervalRepeat);
            customLabelError.LabelForeColor = ObtaRia.Main.CurrentTheme.DefaultTextForeColor;
        }

        private void txtInterval_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Upper-casing each typed key lets lower-case "d", "m", "w", "y" and "h" match the
            // upper-case cases in the parser.
            e.KeyChar = char.ToUpper(e.KeyChar);
        }

        #endregion
        #region utilities
        /// <summary>
        /// Largest repeat accepted for each unit, matching the ranges in the tooltip; Year allows
        /// only 1, and any unit not listed returns 0, so every positive count fails for it.
        /// </summary>
        private int GetCustomIntervalMaxRepeatLimit(EnumIntervals interval)
        {
            switch (interval)
            {
                case EnumIntervals.Minute:
                    return 1439;
                case EnumIntervals.Day:
                    return 364;
                case EnumIntervals.Week:
                    return 51;
                case EnumIntervals.Month:
                    return 11;
                case EnumIntervals.Year:
                    return 1;
            }
            return 0;
        }

        private void HandleKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Close();
            }
            else if (e.KeyCode == Keys.Return)
            {
                // Validity is read from the label: it holds the interval description after a valid
                // parse and _intervalError after a failed one.
                if (string.IsNullOrEmpty(customLabelError.Text) || customLabelError.Text == _intervalError)
                {
                    DialogResult = DialogResult.Cancel;
                }
                else
                {
                    DialogResult = DialogResult.OK;
                }
                Close();
            }
        }

        private void OnLostFocus(object sender, EventArgs eventArgs)
        {
            // Keeps an OK or Cancel already chosen by Enter or Escape; only an unchosen result
            // becomes Cancel.
            if (DialogResult == DialogResult.None)
                DialogResult = DialogResult.Cancel;
            Close();
            _instance = null;
        }

        private void OnPaint(object sender, PaintEventArgs e)
        {
            // The gradient runs from the top to the bottom of the client area, so colours change
            // vertically only.
            using (var bgBrush = new LinearGradientBrush(new Point(ClientRectangle.X, ClientRectangle.Top), new Point(ClientRectangle.X, ClientRectangle.Bottom), _backgroundColorStart, _backgroundColorEnd))
            {
                e.Graphics.FillRectangle(bgBrush, ClientRectangle);
            }
            using (var pen = new Pen(ObtaRia.Main.CurrentTheme.ChildForm_BorderColor))
            {
                // Width and height are reduced by one because DrawRectangle covers one extra
                // pixel, which would push the right and bottom edges outside the client area.
                e.Graphics.DrawRectangle(pen, ClientRectangle.Location.X, ClientRectangle.Location.Y,ClientRectangle.Width - 1, ClientRectangle.Height - 1);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the controls added to Controls are
            // disposed by the base Form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the components container that Dispose releases; the visible controls are built
        /// in initDesign instead.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = string.Empty;
        }
    }
}
