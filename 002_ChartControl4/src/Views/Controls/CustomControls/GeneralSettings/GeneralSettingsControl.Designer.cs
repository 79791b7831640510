using System;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ChartDrawingProperty;
using ObtaRia;

namespace ChartControl4.Views.Controls.CustomControls.GeneralSettings
{
    public class GeneralSettingsControl : UserControl
    {
        #region Variables

        private string m_Title;

        private CustomLabel CustomLabel_Title;
        private CustomPanel CustomPanel_GeneralSettings;
        private System.ComponentModel.IContainer components;

        #endregion Variables

        #region Constructors

        public GeneralSettingsControl(string title)
        {
            m_Title = title;

            InitializeComponent();
            InitDesigner();
            SetControlsDirection();

            CustomLabel_Title.Text = m_Title;
        }

        private void InitDesigner()
        {
            CustomLabel_Title = new CustomLabel()
            {
                AutoSize = true,
                FontMapper = Main.CurrentTheme.NormalFont,
                NonResizableFont = true,
                LabelForeColor = Main.CurrentTheme.GeneralSettingsControl_Label_ForeColor
            };

            CustomLabel_Title.SizeChanged += LblGeneralSettings_SizeChanged;

            CustomPanel_GeneralSettings = new CustomPanel()
            {
                BackColor = Color.Transparent,
                Location = new Point(20, CustomLabel_Title.Bottom),
                Width = 270
            };

            Controls.Add(CustomLabel_Title);
            Controls.Add(CustomPanel_GeneralSettings);
        }

        private void LblGeneralSettings_SizeChanged(object sender, EventArgs e)
        {
            CustomLabel_Title.Location = new Point(0, 0);
            CustomPanel_GeneralSettings.Location = new Point(20, CustomLabel_Title.Bottom);

            SetControlsDirection();
        }

        private void SetControlsDirection()
        {
            if (Common.GlobalFlags.IsArabic)
            {
                CustomLabel_Title.Left = Width - CustomLabel_Title.Width;
                CustomPanel_GeneralSettings.Left = Width - CustomPanel_GeneralSettings.Width - CustomPanel_GeneralSettings.Left;
            }
        }

        public void AddControl(Control ctrl)
        {
            int top = 0;
            if (CustomPanel_GeneralSettings.Controls.Count > 0)
            {
                top = CustomPanel_GeneralSettings.Controls[CustomPanel_GeneralSettings.Controls.Count - 1].Bottom + 5;
            }

            ctrl.Location = new Point(0, top);

            CustomPanel_GeneralSettings.Controls.Add(ctrl);

            if (Common.GlobalFlags.IsArabic)
            {
                ctrl.Left = CustomPanel_GeneralSettings.Width - ctrl.Width - ctrl.Left;
            }

            CustomPanel_GeneralSettings.Height = ctrl.Bottom;
            Height = CustomPanel_GeneralSettings.Bottom + 5;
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
            AutoScaleMode = AutoScaleMode.None;
            Size = new Size(338, 10);
        }
    }
}
