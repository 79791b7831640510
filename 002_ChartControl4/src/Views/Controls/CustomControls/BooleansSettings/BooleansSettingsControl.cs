/*
 * Wraps one CustomCheckBox as a titled on/off setting and reports each check change through
 * SettingsChanged, together with the configured PropertyName. The constructor builds the check
 * box, applies the Arabic layout and then sets the title. The size handler keeps the box
 * vertically centered and reapplies the Arabic layout whenever the box resizes.
 */
using ObtaRia;
using System;
using System.Windows.Forms;
using System.Drawing;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomLineTransparentControl;
using Common;

namespace ChartControl4.Views.Controls.CustomControls.BooleansSettings
{
    public partial class BooleansSettingsControl : UserControl
    {
        #region Variables

        /// <summary>
        /// Handlers receive the sending control and its PropertyName, so one handler can serve
        /// several setting rows and tell them apart.
        /// </summary>
        public delegate void SettingsChangedEventHandler(object sender, string propertyName);
        public event SettingsChangedEventHandler SettingsChanged;

        private string _PropertyName;
        private FenvoVo.CustomControls.CustomCheckBox _CheckBox;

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
        public bool IsChecked
        {
            get
            {
                return _CheckBox.Checked;
            }
            set
            {
                _CheckBox.Checked = value;
            }
        }
        #endregion Properties

        #region Constructors

        public BooleansSettingsControl(string title)
        {
            BugHunter.Check();
            // InitializeComponent must run first, because it sets the 170x33 size that the layout
            // code measures against.
            InitializeComponent();
            InitDesigner();
            SetControlsDirection();
            // Setting the text of the auto-sized box can change its size, which runs
            // ChkBoolean_SizeChanged and lays the box out again.
            _CheckBox.Text = title;
        }

        #endregion Constructors

        #region Methods

        private void InitDesigner()
        {
            _CheckBox = new CustomCheckBox();
            _CheckBox.AutoSize = true;
            _CheckBox.BackColor = Color.Transparent;
            _CheckBox.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
            _CheckBox.ForeColor = ObtaRia.Main.CurrentTheme.BooleansSettingsControl_CheckBox_ForeColor;
            _CheckBox.NonResizableFont=true;
            _CheckBox.CheckedChanged += ChkBoolean_CheckedChanged;
            _CheckBox.SizeChanged += ChkBoolean_SizeChanged;
            this.Controls.Add(_CheckBox);
        }
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic) return;
            // Pushes the box against the right edge; for example, a 60-pixel-wide box in the
            // 170-pixel control lands at Left 110.
            _CheckBox.Left = this.Width - _CheckBox.Width;
        }

        #endregion Methods

        #region Events Handlers
    
        private void ChkBoolean_SizeChanged(object sender, EventArgs e)
        {
            // Centers the box vertically: with Height 33 and a 17-pixel box, Y is 16 - 8 = 8. Left
            // is reset to 0 here, so the Arabic adjustment has to be applied again afterwards.
            _CheckBox.Location = new Point(0, this.Height / 2 - _CheckBox.Height / 2);
            SetControlsDirection();
        }
        private void ChkBoolean_CheckedChanged(object sender, EventArgs e)
        {
                // PropertyName is passed as it is, including null if it was never set.
                if (SettingsChanged != null)
                    SettingsChanged(this, PropertyName);
        }
            
        #endregion Events Handlers
    }
}
