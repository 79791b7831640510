/*
 * Edits one control point of a chart object. A text box holds the price (Y), and a date picker
 * holds the time (X), stored as an OLE Automation date. Editing either one replaces EditPoint with
 * a new ObjectPoint and raises ControlPointsChanged. When focus enters the price or the date,
 * FocusedIndex becomes the 1-based point number; when focus leaves, it becomes -1, and each change
 * raises ControlPointsFocusedIndexChanged. For Arabic layouts the children are mirrored
 * horizontally after they are built.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using TickerChartLib;
using FenvoVo.CustomControls.DatePicker;
using FenvoVo.CustomControls;

namespace ChartControl4.GaldaTix.CustomControls.DesignerBasedControls
{
    public class ControlPointsEditorControl : UserControl
    {
        public delegate void ControlPointsChangedEventHandler(object sender);
        public event ControlPointsChangedEventHandler ControlPointsChanged;
        public event ControlPointsChangedEventHandler ControlPointsFocusedIndexChanged;
        /// <summary>
        /// Zero-based position of the edited point, -1 until a caller assigns it.
        /// </summary>
        private int _ControlPointIndex = -1;
        private ObjectPoint m_EditPoint;
        /// <summary>
        /// Holds ControlPointIndex + 1 while the price box or date picker has focus, and -1 once
        /// either loses it.
        /// </summary>
        private int _FocusedIndex = -1;
        private CustomLabel lblControlCounter;
        private CustomTextBox txtPrice;
        private CustomDatePicker picker;
        private IContainer components;

        public string Price { get { return txtPrice.Text; } set { txtPrice.Text = value; } }

        public int ControlPointIndex
        {
            get { return _ControlPointIndex; }
            set
            {
                _ControlPointIndex = value;
                // EditPoint must be assigned before this setter runs, because it reads EditPoint.X
                // to refresh the picker.
                picker.Value = ConversionUtils.ParseOADate(EditPoint.X);
                // The label shows the 1-based number, so index 0 reads "Point:1".
                if (!GlobalFlags.IsArabic)
                    lblControlCounter.Text = @"Point:" + (_ControlPointIndex + 1);
                else
                    lblControlCounter.Text = (_ControlPointIndex + 1) + @"ﺔﻄﻘﻨﻟﺍ:";
            }
        }

        public ObjectPoint EditPoint
        {
            get { return m_EditPoint; }
            set { m_EditPoint = value; }
        }

        public int FocusedIndex
        {
            get { return _FocusedIndex; }
            set { _FocusedIndex = value; }
        }

        public ControlPointsEditorControl()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // InitializeComponent must run first: InitDesign centres the children using its Height
            // of 33, and SetControlsDirection mirrors them using its Width of 337.
            InitializeComponent();
            InitDesign();
            SetControlsText();
            SetControlsDirection();
            picker.Value = ConversionUtils.ParseOADate(EditPoint.X);
        }

        private void InitDesign()
        {
            lblControlCounter = new CustomLabel();
            lblControlCounter.Size = new Size(27, 20);
            // Vertical centring: with Height 33 and a label height of 20, y = 16 - 10 + 2 = 8.
            lblControlCounter.Location = new Point(0, Height / 2 - lblControlCounter.Height / 2 + 2);
            lblControlCounter.NonResizableFont = true;
            txtPrice = new CustomTextBox();
            txtPrice.BackColor = Color.Red;
            txtPrice.Size = new Size(85, 24);
            txtPrice.Location = new Point(lblControlCounter.Right + 5, Height / 2 - txtPrice.Height / 2 + 1);
            txtPrice.TextBox_TextChanged += TxtPrice_TextValueChanged;
            txtPrice.TextBox_TextGotFocus += HandlePriceDateGotFocus;
            txtPrice.TextBox_TextLostFocus += TxtPrice_LostFoucs;
            txtPrice.NonResizableFont = true;
            picker = new CustomDatePicker();
            picker.Size = new Size(170, 25);
            picker.Location = new Point(txtPrice.Right + 5, Height / 2 - picker.Height / 2);
            picker.ValueChanged += HandlePriceDateValueChanged;
            picker.GotFocus += HandlePriceDateGotFocus;
            picker.LostFocus += HandlePriceDateLostFocus;
            Controls.Add(lblControlCounter);
            Controls.Add(txtPrice);
            Controls.Add(picker);
        }

        private void SetControlsText()
        {
            lblControlCounter.Text = @":ﺔﻄﻘﻨﻟﺍ";
        }

        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;
            // The label is widened before mirroring so the formula uses its new width: left 0 and
            // width 29 give 337 - 29 - 0 = 308.
            lblControlCounter.Width += 2;
            lblControlCounter.Left = this.Width - lblControlCounter.Width - lblControlCounter.Left;
            txtPrice.Left = this.Width - txtPrice.Width - txtPrice.Left;
            picker.Left = this.Width - picker.Width - picker.Left;
        }

        private void TxtPrice_LostFoucs(object sender, EventArgs e)
        {
            _FocusedIndex = -1;
            if (ControlPointsFocusedIndexChanged != null)
                ControlPointsFocusedIndexChanged(this);
        }

        /// <summary>
        /// Shared by the price box and the date picker; for example, point index 2 gives
        /// FocusedIndex 3.
        /// </summary>
        private void HandlePriceDateGotFocus(object sender, EventArgs e)
        {
            _FocusedIndex = _ControlPointIndex + 1;
            if (ControlPointsFocusedIndexChanged != null)
                ControlPointsFocusedIndexChanged(this);
        }

        private void HandlePriceDateLostFocus(object sender, EventArgs e)
        {
            _FocusedIndex = -1;
            if (ControlPointsFocusedIndexChanged != null)
                ControlPointsFocusedIndexChanged(this);
        }

        /// <summary>
        /// If the text does not parse, the handler returns early, so EditPoint stays as it was and
        /// no event is raised.
        /// </summary>
        private void TxtPrice_TextValueChanged(object sender, EventArgs e)
        {
            var newVal = 0d;
            try
            {
                newVal = ConversionUtils.ToDouble(txtPrice.InnerTextBox.Text);
            }
            catch (Exception ex)
            {
                return;
            }
            // A new ObjectPoint replaces the old one, keeping X and taking the parsed price as Y.
            EditPoint = new ObjectPoint(EditPoint.X, newVal);
            if (ControlPointsChanged != null)
                ControlPointsChanged(this);
        }

        private void HandlePriceDateValueChanged(object sender, EventArgs e)
        {
            var datepicker = (CustomDatePicker)sender;
            // Keeps Y and stores the picked date as X in OLE Automation form, the same form
            // ParseOADate reads back in ControlPointIndex.
            EditPoint = new ObjectPoint(datepicker.Value.ToOADate(), EditPoint.Y);
            if (ControlPointsChanged != null)
                ControlPointsChanged(this);
        }

        public void ManuallyUpdatePriceValue(string price)
        {
            // The handler is detached while the text is set, so a programmatic update neither
            // rewrites EditPoint nor raises ControlPointsChanged; it is reattached right after.
            txtPrice.TextBox_TextChanged -= TxtPrice_TextValueChanged;
            txtPrice.Text = price;
            txtPrice.TextBox_TextChanged += TxtPrice_TextValueChanged;
        }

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
            AutoScaleMode = AutoScaleMode.None;
            Size = new Size(337, 33);
        }
    }
}
