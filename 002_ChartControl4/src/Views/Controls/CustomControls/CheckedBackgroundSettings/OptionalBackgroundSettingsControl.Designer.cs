using System;
using System.Drawing;
using ChartControl4.Views.Controls.CustomControls.CustomPreviewColorSettingsControl;
using FenvoVo.CustomControls;
using TickerChartLib;
using ObtaRia;
using RalreVel.TickerDrawing.TechnicalDrawing;

namespace ChartControl4.Views.Controls.CustomControls.CheckedBackgroundSettings
{
    public class OptionalBackgroundSettingsControl : System.Windows.Forms.UserControl
    {
        #region Variables

        private SettingsChangedEventHandler m_SettingsChanged;
        private string m_PropertyName;

        private CustomCheckBox CustomCheckBox_IsNotTransparent;
        private PreviewColorSettingsControl PreviewColorSettingsControl_Selector;
        private System.ComponentModel.IContainer components;

        #endregion Variables

        #region Constructors

        public OptionalBackgroundSettingsControl(string title)
        {
            InitializeComponent();
            InitDesigner();
            SetControlsDirection();

            CustomCheckBox_IsNotTransparent.Text = title;
        }

        public event SettingsChangedEventHandler SettingsChanged
        {
            add { m_SettingsChanged = (SettingsChangedEventHandler) Delegate.Combine(m_SettingsChanged, value); }
            remove { m_SettingsChanged = (SettingsChangedEventHandler) Delegate.Remove(m_SettingsChanged, value); }
        }

        private void InitDesigner()
        {
            CustomCheckBox_IsNotTransparent = new CustomCheckBox()
            {
                AutoSize = true,
                BackColor = Color.Transparent,
                Font = Main.CurrentTheme.NormalFont.NonResizableFont,
                ForeColor = Main.CurrentTheme.FillBackgroundSettingsControl_CheckBox_ForeColor
            };
            CustomCheckBox_IsNotTransparent.Location = new Point(0, Height / 2 - CustomCheckBox_IsNotTransparent.Height / 2);

            CustomCheckBox_IsNotTransparent.CheckedChanged += ChkFill_CheckedChanged;
            CustomCheckBox_IsNotTransparent.SizeChanged += ChkFill_SizeChanged;

            PreviewColorSettingsControl_Selector = new PreviewColorSettingsControl();
            PreviewColorSettingsControl_Selector.Location = new Point((Width - PreviewColorSettingsControl_Selector.Width) - 2, (Height / 2) - (PreviewColorSettingsControl_Selector.Height / 2));

            PreviewColorSettingsControl_Selector.PreviewColorSettingsChanged += PreviewColorSettingsControl_PreviewColorSettingsChanged;

            Controls.Add(CustomCheckBox_IsNotTransparent);
            Controls.Add(PreviewColorSettingsControl_Selector);
        }

        private void SetControlsDirection()
        {
            if (Common.GlobalFlags.IsArabic)
            {
                CustomCheckBox_IsNotTransparent.Left = Width - CustomCheckBox_IsNotTransparent.Width - CustomCheckBox_IsNotTransparent.Left;
                PreviewColorSettingsControl_Selector.Left = Width - PreviewColorSettingsControl_Selector.Width - PreviewColorSettingsControl_Selector.Left;
            }
        }
        #endregion

        #region Properties

        public string PropertyName
        {
            get { return m_PropertyName; }
            set { m_PropertyName = value; }
        }

        public int BackgroundAlpha
        {
            get { return PreviewColorSettingsControl_Selector.ColorOpacity; }
            set { PreviewColorSettingsControl_Selector.ColorOpacity = value; }
        }

        public Color BackgroundColor
        {
            get { return PreviewColorSettingsControl_Selector.Color; }
            set { PreviewColorSettingsControl_Selector.Color = value; }
        }

        public bool IsBackgroundFilled
        {
            get { return CustomCheckBox_IsNotTransparent.Checked; }
            set
            {
                CustomCheckBox_IsNotTransparent.Checked = value;
                PreviewColorSettingsControl_Selector.Enabled = value;
            }
        }
        #endregion

        #region Public Method(s)

        private void SetColorProperties(Color color, int alpha)
        {
            PreviewColorSettingsControl_Selector.SetProperties(color, alpha);
        }

        public void SetProperties(BrushMapper brush)
        {
            IsBackgroundFilled = brush.BrushStyle == BrushMapperStyle.Fill;
            SetColorProperties(brush.Color, brush.Alpha);
        }

        public void SetProperties(PenMapper pen)
        {
            IsBackgroundFilled = !pen.HidePen;
            SetColorProperties(pen.Color, pen.Alpha);
        }
        #endregion
        #region Events Handling

        private void ChkFill_SizeChanged(object sender, EventArgs e)
        {
            CustomCheckBox_IsNotTransparent.Location = new Point(0, Height / 2 - CustomCheckBox_IsNotTransparent.Height / 2 + 1);
            PreviewColorSettingsControl_Selector.Location = new Point(Width - PreviewColorSettingsControl_Selector.Width - 2, Height / 2 - PreviewColorSettingsControl_Selector.Height / 2);

            SetControlsDirection();
        }

        private void ChkFill_CheckedChanged(object sender, EventArgs e)
        {
            PreviewColorSettingsControl_Selector.Enabled = CustomCheckBox_IsNotTransparent.Checked;

            if (m_SettingsChanged != null)
                m_SettingsChanged(this, PropertyName);
        }

        private void PreviewColorSettingsControl_PreviewColorSettingsChanged()
        {
            if (m_SettingsChanged != null)
            {
                m_SettingsChanged(this, PropertyName);
            }
        }
        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Size = new Size(152, 38);
        }

        public delegate void SettingsChangedEventHandler(object sender, string propertyName);
    }
}
