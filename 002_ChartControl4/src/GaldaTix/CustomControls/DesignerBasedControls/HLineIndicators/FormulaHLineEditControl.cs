/*
 * Edits one horizontal level line of an indicator. The row has a numeric value box, a fill check
 * box, an above/below region list, a colour swatch and a remove button, which the Line property
 * bundles into a cls_IndicatorsHorizantelLines. A typed value is committed only when the text box
 * loses focus or Enter is pressed. Committing updates _Value and raises ValueChanged with the old
 * and new numbers. Fill, region and colour changes raise LinePropertiesChanged, and the button
 * raises RemoveLineRequisted. The _IsSetting flag blocks value commits while the constructor or
 * the Line setter loads data.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomFlatButton;
using FenvoVo.CustomControls;
using ObtaRia;
using ChartControl4.Indicators;
using Common;
using TickerChartLib;

namespace ChartControl4.GaldaTix.CustomControls.DesignerBasedControls.HLineIndicators
{
    public class FormulaHLineEditControl : UserControl
    {
        #region Properties

        public event EventHandler RemoveLineRequisted;
        public event EventHandler AddLineRequisted;

        /// <summary>
        /// Carries the previously committed line value and the newly committed one.
        /// </summary>
        public delegate void Del_ValueChanged(object sender, double oldvalue, double newvalue);

        private Font customFont;

        public event Del_ValueChanged ValueChanged;
        public event EventHandler LinePropertiesChanged;

        private IContainer components;

        internal ChooseColorControl chooseColor;
        internal CustomTextBox txtLineValue;
        internal CustomComboBox cmbRegion;
        internal CustomFlatButton cmdRemove;
        internal CustomCheckBox chkFilled;

        public Color LineColor
        {
            get { return chooseColor.Color; }
            set { chooseColor.Color = value; }
        }

        public bool EnableAll
        {
            get { return _EnableAll; }
            set
            {
                chkFilled.Enabled = value;
                chooseColor.Enabled = value;
                cmbRegion.Enabled = value;
                cmdRemove.Enabled = value;
                _EnableAll = value;
            }
        }

        /// <summary>
        /// Sets both the committed value and its formatted text without raising ValueChanged.
        /// </summary>
        public double LineValue
        {
            get { return _Value; }
            set
            {
                _Value = value;
                txtLineValue.Text = ConversionUtils.ToString(value);
            }
        }

        public bool FilledChecked
        {
            get { return chkFilled.Checked; }
            set { chkFilled.Checked = value; }
        }

        public ConstFormulaFillRegion LineRegion
        {
            // Relies on the item order added in SetControlsText matching the enum's numeric
            // values, with index 0 being the "ABOVE" item.
            get { return (ConstFormulaFillRegion) cmbRegion.SelectedIndex; }
            set { cmbRegion.SelectedIndex = (int) value; }
        }

        public cls_IndicatorsHorizantelLines Line
        {
            // Built fresh on every read from the committed _Value, so text that is typed but not
            // yet committed by focus loss or Enter is not included.
            get { return new cls_IndicatorsHorizantelLines(_Value, chkFilled.Checked, LineRegion, LineColor); }
            set
            {
                // The flag stops LineValueChanged and the Enter handler from treating the loaded
                // text as a user edit. The fill, region and colour handlers do not check it.
                _IsSetting = true;
                _Value = value.Value;
                txtLineValue.Text = ConversionUtils.ToString(_Value);
                chkFilled.Checked = value.Filled;
                cmbRegion.SelectedIndex = (int) value.Region;
                chooseColor.Color = value.Color;
                _IsSetting = false;
            }
        }

        #endregion

        // Constructors

        public FormulaHLineEditControl(Font _CustomFont = null)
            : this(null, _CustomFont)
        {
        }

        public FormulaHLineEditControl(cls_IndicatorsHorizantelLines line, Font _CustomFont = null)
        {
            _IsSetting = true;
            _IsSetting = true;
            customFont = _CustomFont;
            // InitializeComponent does nothing here. InitDesign creates every child,
            // SetControlsDirection needs those children, and SetControlsText fills the region list
            // before an index is chosen below.
            InitializeComponent();
            InitDesign();
            SetControlsDirection();
            SetControlsText();

            // Selecting index 0 only works because SetControlsText has already added the two
            // items.
            cmbRegion.SelectedIndex = 0;
            cmdRemove.Button_Image_Idle = Main.CurrentTheme.Chart_DrawingProperties_Remove_Level_Image;

            // Losing focus on the inner TextBox commits the typed value through LineValueChanged.
            txtBox = txtLineValue.InnerTextBox;
            txtBox.LostFocus += LineValueChanged;
            // With no line given, the defaults stay: value 0, region index 0, fill unchecked and
            // the swatch colour set in InitDesign.
            if (line != null)
                Line = line;
            // Cleared only after all loading, so text set during setup commits nothing.
            _IsSetting = false;
        }

        /// <summary>
        /// UserControl overrides dispose to clean up the component list.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {

        }

        /// <summary>
        /// Children are laid out left to right with 10-pixel gaps inside the 369-pixel width. The
        /// value box spans 1–67, fill 77–153, region 163–258, colour 268–288 and remove 298–368.
        /// </summary>
        private void InitDesign()
        {
            cmdRemove = new CustomFlatButton();
            cmbRegion = new CustomComboBox(customFont);
            chkFilled = new CustomCheckBox();
            chooseColor = new ChooseColorControl();
            txtLineValue = new CustomTextBox();
            SuspendLayout();
            // 
            // txtLineValue
            // 
            txtLineValue.BackColor = Color.FromArgb(239, 243, 246);
            txtLineValue.HideSelection = true;
            txtLineValue.Location = new Point(1, 2);
            txtLineValue.Name = "txtLineValue";
            txtLineValue.SelectedText = "";
            txtLineValue.SelectionLength = 0;
            txtLineValue.SelectionStart = 0;
            txtLineValue.Size = new Size(66, 22);
            txtLineValue.TabIndex = 0;
            txtLineValue.NonResizableFont = true;
            // Pressing Enter commits the value through txtLineValue_KeyUp.
            txtLineValue.KeyUp += txtLineValue_KeyUp;
            // 
            // chkFilled
            // 
            chkFilled.AutoSize = false;
            chkFilled.BackColor = Color.Transparent;
            chkFilled.Font = Main.CurrentTheme.NormalFont.NonResizableFont;
            chkFilled.Location = new Point(txtLineValue.Right + 10, 3);
            chkFilled.Name = "chkFilled";
            chkFilled.Size = new Size(76, 22);
            chkFilled.TabIndex = 15;
            chkFilled.Text = "Fill";
            chkFilled.UseVisualStyleBackColor = true;
            chkFilled.NonResizableFont = true;
            chkFilled.CustomFont = customFont;
            chkFilled.CheckedChanged += chkFilled_CheckedChanged;
            // 
            // cmbRegion
            // 
            cmbRegion.BackColor = Color.Transparent;
            cmbRegion.Location = new Point(chkFilled.Right + 10, 1);
            cmbRegion.Name = "cmbRegion";
            cmbRegion.SelectedIndex = -1;
            cmbRegion.SelectedItem = null;
            cmbRegion.Size = new Size(95, 24);
            cmbRegion.TabIndex = 22;
            cmbRegion.NonResizableFont = true;
            cmbRegion.ComboBox_SelectedIndexChanged += cmbRegion_SelectedIndexChanged;
            // 
            // chooseColor
            // 
            chooseColor.Color = Color.FromArgb(100, 20, 203);
            chooseColor.Location = new Point(cmbRegion.Right + 10, 2);
            chooseColor.Name = "chooseColor";
            chooseColor.Size = new Size(20, 20);
            chooseColor.TabIndex = 20;
            chooseColor.ColorChanged += chooseColor_ColorChanged;
            // 
            // cmdRemove
            // 
            cmdRemove.Text = "Remove";
            cmdRemove.Location = new Point(chooseColor.Right + 10, 1);
            cmdRemove.Size = new Size(70, 23);
            cmdRemove.TabIndex = 24;
            cmdRemove.NonResizableFont = true;
            cmdRemove.CustomFont = customFont;
            cmdRemove.Button_BorderColor_Idle = Color.Transparent;
            cmdRemove.Button_BorderColor_Hover = Color.Transparent;
            cmdRemove.Button_BackColor_Hover = Color.Transparent;
            cmdRemove.Button_Pressed_BackColor = Color.Transparent;
            cmdRemove.Click += RemoveSplitButton_Click;
            // 
            // FormulaHLineEditControl
            // 
            AutoScaleMode = AutoScaleMode.None;
            Name = "HLineEditControl";
            // The control width is set here, and SetControlsDirection reads it to mirror the
            // children.
            Size = new Size(369, 26);
            Controls.Add(cmdRemove);
            Controls.Add(cmbRegion);
            Controls.Add(chkFilled);
            Controls.Add(chooseColor);
            Controls.Add(txtLineValue);
            ResumeLayout(false);
        }

        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;
            // Mirroring uses newX = Width - childWidth - oldX; for the colour swatch that is 369 -
            // 20 - 268 = 81.
            chooseColor.Location = new Point(Width - chooseColor.Size.Width - chooseColor.Location.X,
                chooseColor.Location.Y);
            txtLineValue.Location = new Point(Width - txtLineValue.Size.Width - txtLineValue.Location.X,
                txtLineValue.Location.Y);
            cmbRegion.Location = new Point(Width - cmbRegion.Size.Width - cmbRegion.Location.X, cmbRegion.Location.Y);
            cmdRemove.Location = new Point(Width - cmdRemove.Size.Width - cmdRemove.Location.X, cmdRemove.Location.Y);
            chkFilled.Location = new Point(Width - chkFilled.Size.Width - chkFilled.Location.X, chkFilled.Location.Y);
        }

        private void SetControlsText()
        {
            // The order of the two items fixes the index mapping that LineRegion casts to and
            // from.
            cmbRegion.Items.Add(
                FormTextLocalizer.ArabizingFormText(
                    "ABOVE", 77));
            cmbRegion.Items.Add(
                FormTextLocalizer.ArabizingFormText(
                    "BELOW", 76));
            chkFilled.Text = FormTextLocalizer.ArabizingFormText(
                "FILL", 66);
            cmdRemove.Text = FormTextLocalizer.ArabizingFormText("REMOVE", 67);
        }

        public void Clear()
        {
            // The LineValue assignment below overwrites this empty text with the formatted 0.
            // ValueChanged is not raised, and the colour is left unchanged.
            txtLineValue.Text = "";
            LineValue = 0d;
            cmbRegion.SelectedIndex = 0;
            chkFilled.Checked = false;
        }

        #region Events

        private bool _IsSetting;

        private double _Value;
        private bool _EnableAll;
        private TextBox txtBox;

        public void SetAsAddLine()
        {
            cmdRemove.Visible = false;
        }

        public void LineValueChanged(object sender, EventArgs e)
        {
            // Loads from the constructor or the Line setter are not user edits and are not
            // committed.
            if (_IsSetting)
                return;
            try
            {
                // Empty or non-numeric text is ignored, and _Value keeps its last committed
                // number.
                if (string.IsNullOrEmpty(txtLineValue.InnerTextBox.Text) ||
                    !ConversionUtils.IsNumeric(txtLineValue.InnerTextBox.Text))
                    return;
                var value = ConversionUtils.ToDouble(txtLineValue.Text);
                // Equal values raise nothing; changing 30 to 70 raises ValueChanged(this, 30, 70).
                if (value != _Value)
                {
                    var oldValue = _Value;
                    _Value = value;
                    if (ValueChanged != null)
                        ValueChanged(this, oldValue, value);
                }
            }
            catch (Exception ex)
            {
                // Revert Back
                txtLineValue.Text = string.Empty;
                // After a parse failure the box has been emptied and the caret is placed at its
                // end, while _Value keeps the last committed number.
                txtLineValue.SelectionStart = txtLineValue.Text.Length;
            }
        }

        public void RemoveSplitButton_Click(object sender, EventArgs e)
        {
            if (RemoveLineRequisted != null)
                RemoveLineRequisted(this, e);
        }

        public void txtLineValue_KeyUp(object sender, KeyEventArgs e)
        {
            // Only Enter commits here; other keys leave the text pending until focus is lost.
            if ((_IsSetting) || (e.KeyCode != Keys.Enter))
                return;
            try
            {
                var lineVal = ConversionUtils.ToDouble(txtLineValue.Text);
                if (lineVal != _Value)
                {
                    var oldValue = _Value;
                    _Value = lineVal;
                    if (ValueChanged != null)
                        ValueChanged(this, oldValue, lineVal);
                }
            }
            catch (Exception ex)
            {
                // After a parse failure the text is restored from the last committed _Value, and
                // the caret goes to the end.
                txtLineValue.Text = ConversionUtils.ToString(_Value);
                txtLineValue.SelectionStart = txtLineValue.Text.Length;
            }
        }

        /// <summary>
        /// The three property handlers send no details, so listeners read Line or the individual
        /// properties to get the new state.
        /// </summary>
        private void chkFilled_CheckedChanged(object s, EventArgs e)
        {
            if (LinePropertiesChanged != null)
                LinePropertiesChanged(this, e);
        }

        private void cmbRegion_SelectedIndexChanged(object s, EventArgs e)
        {
            if (LinePropertiesChanged != null)
                LinePropertiesChanged(this, e);
        }

        private void chooseColor_ColorChanged(object s, EventArgs e)
        {
            if (LinePropertiesChanged != null)
                LinePropertiesChanged(this, e);
        }

        #endregion

    }
}
