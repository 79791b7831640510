/*
 * Combines a background check box with a TransparencyControl slider to edit one fill setting:
 * whether a background is filled, and at what opacity percentage. The slider is enabled only while
 * the box is checked, both through IsBackgroundFilled and through the check handler. Both a check
 * change and a slider change raise SettingsChanged with PropertyName. SetProperties loads a single
 * alpha value into both parts, and the size handler lays out the two children and mirrors them for
 * Arabic.
 */
using ObtaRia;
using System;
using System.Windows.Forms;
using System.Drawing;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomLineTransparentControl;
using Common;

namespace ChartControl4.Views.Controls.CustomControls.CheckedTransparentSettings
{
    public partial class CheckedTransparentSettingsControl : UserControl
    {
        #region Variables

        public delegate void SettingsChangedEventHandler(object sender, string propertyName);
        public event SettingsChangedEventHandler SettingsChanged;

        private string _PropertyName;
        private FenvoVo.CustomControls.CustomCheckBox _Background_CheckBox;
        private FenvoVo.CustomControls.CustomLineTransparentControl.TransparencyControl _Transparency;

        #endregion

        #region Properties
        public string PropertyName
        {
            get
            {
                return _PropertyName;
            }
            set
            {
                _PropertyName = value;
            }
        }
        public int Alpha
        {
            get
            {
                return _Transparency.OpacityPercentage;
            }
            set
            {
                _Transparency.OpacityPercentage = value;
            }
        }
        public bool IsBackgroundFilled
        {
            get
            {
                return _Background_CheckBox.Checked;
            }
            set
            {
                _Background_CheckBox.Checked = value;
                // Keeps the slider's enabled state in step with the check box when the value is
                // set from code.
                _Transparency.Enabled = value;
            }
        }
        #endregion Properties

        #region Constructors

        public CheckedTransparentSettingsControl(string title)
        {
            BugHunter.Check();
            InitializeComponent();
            InitDesigner();
            SetControlsDirection();
            _Background_CheckBox.Text = title;
        }

        #endregion Constructors

        #region Methods

        private void InitDesigner()
        {
            _Background_CheckBox = new CustomCheckBox();
            _Background_CheckBox.AutoSize = true;
            _Background_CheckBox.BackColor = Color.Transparent;
            _Background_CheckBox.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            _Background_CheckBox.ForeColor = ObtaRia.Main.CurrentTheme.TransparentSettingsControl_CheckBox_ForeColor;
            _Background_CheckBox.CheckedChanged += ChkBackground_CheckedChanged;
            _Background_CheckBox.SizeChanged += chkBackground_SizeChanged;
       
            _Transparency = new TransparencyControl();
            _Transparency.Size = new Size(150, 27);
            // Initial placement in the 276x38 control: right-aligned at X 126 and vertically
            // centered at Y 19 - 13 = 6.
            _Transparency.Location = new Point(this.Width - _Transparency.Width, this.Height / 2 - _Transparency.Height / 2);
            _Transparency.TransparencyChanged += TransparencyControl_TransparencyChanged;
            this.Controls.Add(_Background_CheckBox);
            this.Controls.Add(_Transparency);
        }
        private void SetControlsDirection()
        {

            if (!GlobalFlags.IsArabic) return;
            // Each child is mirrored by its current distance from the left edge, so this must run
            // once per layout pass; a second call would move the children back. For the slider at
            // Left 124 with width 150, the result is 276 - 150 - 124 = 2.
            _Background_CheckBox.Left = this.Width - _Background_CheckBox.Width - _Background_CheckBox.Left;
            _Transparency.Left = this.Width -  _Transparency.Width - _Transparency.Left;
        }
        public void SetProperties(int alpha)
        {
            // Zero alpha means no fill: alpha 0 unchecks the box and disables the slider, and any
            // other value checks it.
            this.IsBackgroundFilled = alpha != 0;
            this.Alpha = alpha;
            // For alpha 0 the slider is then set to 51 instead of staying at 0, so it holds a
            // nonzero value while disabled.
            if (!this.IsBackgroundFilled && this.Alpha == 0) this.Alpha = 51;
        }
        #endregion Methods

        #region Events Handlers
        private void TransparencyControl_TransparencyChanged()
        {
            if (this.SettingsChanged != null)
            {
                this.SettingsChanged(this, this.PropertyName);
            }
        }
        private void chkBackground_SizeChanged(object sender, EventArgs e)
        {
            _Background_CheckBox.Location = new Point(0, this.Height / 2 - _Background_CheckBox.Height / 2);
            // The slider sits 2 pixels from the right edge; the mirroring call below then moves
            // both children for Arabic.
            _Transparency.Location = new Point(this.Width - _Transparency.Width - 2, this.Height / 2 - _Transparency.Height / 2);
            SetControlsDirection();

        }
        private void ChkBackground_CheckedChanged(object sender, EventArgs e)
        {
            // The enabled state follows the box before the event fires, so handlers see the box
            // and slider already in agreement.
            _Transparency.Enabled = _Background_CheckBox.Checked;

            if (this.SettingsChanged != null)
            {
                SettingsChanged(this, this.PropertyName);
            }
        }
        #endregion Events Handlers
    }
}
