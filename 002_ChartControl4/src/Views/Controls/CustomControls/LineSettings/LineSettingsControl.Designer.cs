using System;
using System.Drawing;
using ChartControl4.Views.Controls.CustomControls.CustomPreviewLineSettingsControl;
using FenvoVo.CustomControls;
using TickerChartLib;
using ObtaRia;
using RalreVel.TickerDrawing.TechnicalDrawing;

namespace ChartControl4.Views.Controls.CustomControls.LineSettings
{
    public class LineSettingsControl : System.Windows.Forms.UserControl
    {
        #region Variables

        private SettingsChangedEventHandler m_SettingsChanged;
        private string m_PropertyName;

        private CustomCheckBox CustomCheckBox_IsVisible;
        private PreviewLineSettingsControl PreviewLineSettingsControl_Selector;
        private System.ComponentModel.IContainer components;

        #endregion Variables

        #region Constructors

        public LineSettingsControl()
        {
            InitializeComponent();
            InitDesigner();
        }

        public event SettingsChangedEventHandler SettingsChanged
        {
            add { m_SettingsChanged = (SettingsChangedEventHandler) Delegate.Combine(m_SettingsChanged, value); }
            remove { m_SettingsChanged = (SettingsChangedEventHandler) Delegate.Remove(m_SettingsChanged, value); }
        }

        private void InitDesigner()
        {
            CustomCheckBox_IsVisible = new CustomCheckBox()
            {
                AutoSize = true,
                BackColor = Color.Transparent,
                Font = Main.CurrentTheme.NormalFont.NonResizableFont,
                ForeColor = Main.CurrentTheme.LineSettingsControl_CheckBox_ForeColor
            };

            CustomCheckBox_IsVisible.CheckedChanged += ChkLineVisible_CheckedChanged;
            CustomCheckBox_IsVisible.SizeChanged += ChkLineVisible_SizeChanged;

            PreviewLineSettingsControl_Selector = new PreviewLineSettingsControl
            {
                ShowTransparency = true
            };
            PreviewLineSettingsControl_Selector.Location = new Point((Width - PreviewLineSettingsControl_Selector.Width - 2), ((Height / 2) - (PreviewLineSettingsControl_Selector.Height / 2)));

            PreviewLineSettingsControl_Selector.PreviewLineSettingsChanged += PreviewLineSettingsControl_PreviewLineSettingsChanged;

            Controls.Add(CustomCheckBox_IsVisible);
            Controls.Add(PreviewLineSettingsControl_Selector);
        }

        private void SetControlsDirection()
        {
            if (Common.GlobalFlags.IsArabic)
            {
                CustomCheckBox_IsVisible.Left = Width - CustomCheckBox_IsVisible.Width - CustomCheckBox_IsVisible.Left;
                PreviewLineSettingsControl_Selector.Left = Width - PreviewLineSettingsControl_Selector.Width - PreviewLineSettingsControl_Selector.Left;
            }
        }
        #endregion

        #region Properties

        public string PropertyName
        {
            get { return m_PropertyName; }
            set { m_PropertyName = value; }
        }

        public int LineAlpha
        {
            get { return PreviewLineSettingsControl_Selector.ColorOpacity; }
            set { PreviewLineSettingsControl_Selector.ColorOpacity = value; }
        }

        public Color LineColor
        {
            get { return PreviewLineSettingsControl_Selector.Color; }
            set { PreviewLineSettingsControl_Selector.Color = value; }
        }

        public bool IsLineVisible
        {
            get { return CustomCheckBox_IsVisible.Checked; }
            set
            {
                CustomCheckBox_IsVisible.Checked = value;
                PreviewLineSettingsControl_Selector.Enabled = value;
            }
        }

        public int LineSize
        {
            get { return PreviewLineSettingsControl_Selector.LineSize; }
            set { PreviewLineSettingsControl_Selector.LineSize = value; }
        }

        public int LinePattern
        {
            get { return PreviewLineSettingsControl_Selector.LinePattern; }
            set { PreviewLineSettingsControl_Selector.LinePattern = value; }
        }

        public bool ShowTransparency
        {
            get { return PreviewLineSettingsControl_Selector.ShowTransparency; }
            set { PreviewLineSettingsControl_Selector.ShowTransparency = value; }
        }

        public string Title
        {
            set
            {
                CustomCheckBox_IsVisible.Text = value;
            }
        }

        #endregion

        #region Public Method(s)
        public void SetProperties(PenMapper propertyLinePen)
        {
            int lineType = 0;

            switch (propertyLinePen.DashStyle)
            {
                case System.Drawing.Drawing2D.DashStyle.Solid:
                    lineType = 0;
                    break;
                case System.Drawing.Drawing2D.DashStyle.Dash:
                    lineType = 1;
                    break;
                case System.Drawing.Drawing2D.DashStyle.Dot:
                    lineType = 2;
                    break;
                case System.Drawing.Drawing2D.DashStyle.DashDot:
                    lineType = 3;
                    break;
                case System.Drawing.Drawing2D.DashStyle.DashDotDot:
                    lineType = 4;
                    break;
            }

            PreviewLineSettingsControl_Selector.Color = propertyLinePen.Color;

            if (ShowTransparency)
            {
                PreviewLineSettingsControl_Selector.ColorOpacity = propertyLinePen.Alpha;
            }

            PreviewLineSettingsControl_Selector.LineSize = propertyLinePen.Width;
            PreviewLineSettingsControl_Selector.LinePattern = lineType;
            IsLineVisible = !propertyLinePen.HidePen;
        }
        #endregion

        #region Events Handling

        private void ChkLineVisible_SizeChanged(object sender, EventArgs e)
        {
            CustomCheckBox_IsVisible.Location = new Point(0, Height / 2 - CustomCheckBox_IsVisible.Height / 2 + 1);
            PreviewLineSettingsControl_Selector.Location = new Point(Width - PreviewLineSettingsControl_Selector.Width - 2, Height / 2 - PreviewLineSettingsControl_Selector.Height / 2);
            SetControlsDirection();
        }

        private void ChkLineVisible_CheckedChanged(object sender, EventArgs e)
        {
            PreviewLineSettingsControl_Selector.Enabled = CustomCheckBox_IsVisible.Checked;
            if (m_SettingsChanged != null)
            {
                m_SettingsChanged(this, PropertyName);
            }
        }

        private void PreviewLineSettingsControl_PreviewLineSettingsChanged()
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
            Size = new Size(180, 39);
        }

        public delegate void SettingsChangedEventHandler(object sender, string propertyName);
    }
}
