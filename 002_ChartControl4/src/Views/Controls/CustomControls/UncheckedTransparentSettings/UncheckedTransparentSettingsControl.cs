/*
 * Builds a row with a title label and a transparency slider that edits one opacity value of a
 * drawing. Alpha reads and writes the slider's opacity percentage directly, and every slider
 * change is raised again as UncheckedTransparentSettingsChanged, tagged with PropertyName. The
 * title comes from the constructor, and the layout is redone whenever the auto-sized label
 * resizes. For right-to-left layouts the positions are mirrored.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using Common.Lang;
using FenvoVo.CustomControls.CustomLineTransparentControl;
using Common;

namespace ChartControl4.Views.Controls.CustomControls.UncheckedTransparentSettings
{
    public class UncheckedTransparentSettingsControl : UserControl
    {
        #region Events
        public delegate void UncheckedTransparentSettingsEventHandler(object sender, string propertyName);
        public event UncheckedTransparentSettingsEventHandler UncheckedTransparentSettingsChanged;
        #endregion

        #region Fields
        /// <summary>
        /// Echoed in the change event so a shared handler can tell which drawing property the
        /// slider belongs to.
        /// </summary>
        private string propertyName;
        CustomLabel lblTransparentTitle;
        TransparencyControl transparencyControl;
        private IContainer components = null;
        #endregion

        #region Properties

        public string PropertyName
        {
            get { return propertyName; }
            set { propertyName = value; }
        }

        /// <summary>
        /// Exposed in the slider's own percentage unit; no conversion happens here.
        /// </summary>
        public int Alpha
        {
            get
            {
                return transparencyControl.OpacityPercentage;
            }
            set
            {
                transparencyControl.OpacityPercentage = value;
            }
        }

        #endregion

        #region Constructors
        public UncheckedTransparentSettingsControl(string title)
        {
            InitializeComponent();
            InitDesigner();
            // Runs before the title is set; assigning the text last lets the label's resize re-run
            // the layout through LblTransparentTitle_SizeChanged, using the label's final width.
            SetControlsDirection();
            lblTransparentTitle.Text = title;
        }

        private void InitDesigner()
        {
            lblTransparentTitle = new CustomLabel();
            lblTransparentTitle.AutoSize = true;
            lblTransparentTitle.NonResizableFont = true;
            lblTransparentTitle.SizeChanged += new EventHandler(LblTransparentTitle_SizeChanged);

            transparencyControl = new TransparencyControl();
            // With the 270x38 size set in InitializeComponent, this gives Left = 270 - 170 + 1 =
            // 101 and Top = 19 - 13 = 6, so the slider extends one pixel past the right edge.
            transparencyControl.Size = new Size(170, 27);
            transparencyControl.Location = new Point(Width - transparencyControl.Width + 1, Height / 2 - transparencyControl.Height / 2);
            transparencyControl.TransparencyChanged += new TransparencyControl.LineTransparentChangedEventHandler(TransparencyControl_TransparencyChanged);

            Controls.Add( lblTransparentTitle);
            Controls.Add( transparencyControl);		
        }
        #endregion

        #region Control EventHandler

        private void SetControlsDirection()
        {
            if (GlobalFlags.IsArabic)
            {
                lblTransparentTitle.Left = Width - lblTransparentTitle.Width;
                // Mirrors from the current position: 270 - 170 - 101 = -1, which moves the
                // one-pixel overhang to the left edge.
                transparencyControl.Left = Width - transparencyControl.Width - transparencyControl.Left;
            }
        }

        private void LblTransparentTitle_SizeChanged(object sender, EventArgs e)
        {
            // Left-to-right positions are recomputed before SetControlsDirection so that repeated
            // resizes do not flip the layout back and forth.
            lblTransparentTitle.Location = new Point(0, Height / 2 - lblTransparentTitle.Height / 2);
            transparencyControl.Location = new Point(Width - transparencyControl.Width + 1, Height / 2 - transparencyControl.Height / 2);
            SetControlsDirection();
        }

        private void TransparencyControl_TransparencyChanged()
        {
            // The event carries PropertyName, so the owner can apply the new Alpha to the matching
            // property.
            if (UncheckedTransparentSettingsChanged != null)
            {
                UncheckedTransparentSettingsChanged(this, PropertyName);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.None;
            Size = new Size(270, 38);
        }
    }
}
