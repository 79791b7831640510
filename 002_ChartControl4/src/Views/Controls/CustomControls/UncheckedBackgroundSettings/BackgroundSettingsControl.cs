/*
 * Builds a compact row with a title label on one side and a color preview picker on the other, for
 * editing one background color and its opacity. Color, opacity and the transparency option pass
 * straight through to the embedded preview control. Every change in the picker is raised again as
 * SettingsChanged, tagged with PropertyName. Layout is redone whenever the auto-sized title label
 * changes size, and is mirrored right-to-left when GlobalFlags.IsArabic is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using Common.Lang;
using RalreVel.TickerDrawing.TechnicalDrawing;
using ChartControl4.Views.Controls.CustomControls.CustomPreviewColorSettingsControl;
using TickerChartLib;
using Common;

namespace ChartControl4.Views.Controls.CustomControls.UncheckedBackgroundSettings
{
    public class BackgroundSettingsControl : UserControl
    {
        #region Events
        public delegate void SettingsChangedEventHandler(object sender, string propertyName);
        public event SettingsChangedEventHandler SettingsChanged;
        #endregion

        #region Fields
        /// <summary>
        /// Echoed in SettingsChanged so that one subscriber shared by several of these rows can
        /// tell which drawing property was edited.
        /// </summary>
        private string propertyName;
        CustomLabel lblColorTitle;
        PreviewColorSettingsControl previewColorSettingsControl;
        private IContainer components = null;
 
        #endregion

        #region Properties

        public string PropertyName
        {
            get { return propertyName; }
            set { propertyName = value; }
        }

        /// <summary>
        /// Pass-through to the preview control; this control keeps no color state of its own.
        /// </summary>
        public int ColorAlpha
        {
            get
            {
                return previewColorSettingsControl.ColorOpacity;
            }
            set
            {
                previewColorSettingsControl.ColorOpacity =value;
            }
        }

        public System.Drawing.Color Color
        {
            get
            {
                return previewColorSettingsControl.Color;
            }
            set
            {
                previewColorSettingsControl.Color = value;
            }
        }

        public string Title
        {
            set
            {
                lblColorTitle.Text = value;
            }
        }

        public bool ShowTransparency
        {
            get
            {
                return previewColorSettingsControl.ShowTransparency;
            }
            set
            {
                previewColorSettingsControl.ShowTransparency = value;
            }
        }

        #endregion

        #region Constructors
        public BackgroundSettingsControl()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which sets the 152x39 size that InitDesigner reads
            // to right-align and centre the preview control.
            InitDesigner();
        }

        private void InitDesigner()
        {
            lblColorTitle = new CustomLabel();
            lblColorTitle.AutoSize = true;
            lblColorTitle.NonResizableFont = true;
            lblColorTitle.SizeChanged += new EventHandler(LblColorTitle_SizeChanged);
            lblColorTitle.Update();

            previewColorSettingsControl = new PreviewColorSettingsControl();
            // Right-aligned with a 2-pixel gap and centred vertically; for example, a preview 20
            // pixels high gets a top of 39 / 2 - 20 / 2 = 19 - 10 = 9.
            previewColorSettingsControl.Location = new Point(Width - previewColorSettingsControl.Width - 2, Height / 2 - previewColorSettingsControl.Height / 2);
            previewColorSettingsControl.PreviewColorSettingsChanged += new PreviewColorSettingsControl.PreviewColorSettingsEventHandler(PreviewColorSettingsControl_PreviewColorSettingsChanged);

            Controls.Add( lblColorTitle);
            Controls.Add( previewColorSettingsControl);
        }
         
        private void LblColorTitle_SizeChanged(object sender, EventArgs e)
        {
            // Positions are rebuilt from scratch each time the auto-sized title resizes, for
            // example after Title is set, so the mirroring below always starts from left-to-right
            // positions; the +3 moves the label slightly below exact centre.
            lblColorTitle.Location = new Point(0, Height / 2 - lblColorTitle.Height /2 +3);
            previewColorSettingsControl.Location = new Point(Width - previewColorSettingsControl.Width - 2, Height / 2 - previewColorSettingsControl.Height / 2);
            SetControlsDirection();
        }

        private void SetControlsDirection()
        {
            if (GlobalFlags.IsArabic)
            {
                lblColorTitle.Left = Width - lblColorTitle.Width;
                // Mirrors the right-aligned preview from Left = 152 - w - 2 to 152 - w - (150 - w)
                // = 2, the left edge, while the title is pushed flush right.
                previewColorSettingsControl.Left = Width - previewColorSettingsControl.Width - previewColorSettingsControl.Left;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Loads the brush's color and alpha into the preview control in one call.
        /// </summary>
        public void SetProperties(BrushMapper brush)
        {
            previewColorSettingsControl.SetProperties(brush.Color, brush.Alpha);
        }

        #endregion

        #region Control EventHandler
        private void PreviewColorSettingsControl_PreviewColorSettingsChanged()
        {
            // Relays the picker's change with PropertyName so the owner knows which setting to
            // write back; with no subscriber nothing happens.
            if (SettingsChanged != null)
            {
                SettingsChanged(this, PropertyName);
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
            Size = new Size(152, 39);
        }

    }
}
