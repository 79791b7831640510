using System;
using System.Collections.Generic;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using ObtaRia;

namespace ChartControl4.Views.Controls.CustomControls.MultiOptionsSettings
{
    public class MultiOptionsSettingsControl : System.Windows.Forms.UserControl
    {
        #region Variables

        private SettingsChangedEventHandler m_SettingsChanged;
        private string m_PropertyName;
        private int m_SelectedIndex;
        private ExtendedComboBoxItem m_SelectedItem;
        private CustomLabel CustomLabel_Title;
        private CustomComboBox ComboBox_Main;
        private System.ComponentModel.IContainer components;

        #endregion Variables

        #region Constructors

        public MultiOptionsSettingsControl()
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
            CustomLabel_Title = new CustomLabel
            {
                AutoSize = true,
                NonResizableFont = true
            };

            CustomLabel_Title.SizeChanged += LblTitle_SizeChanged;

            ComboBox_Main = new CustomComboBox(null)
            {
                Size = new System.Drawing.Size(165, 24)
            };
            ComboBox_Main.Location = new System.Drawing.Point((Width - ComboBox_Main.Width) - 2, (Height / 2) - (ComboBox_Main.Height / 2));

            SelectedIndex = 0;

            Controls.Add(CustomLabel_Title);
            Controls.Add(ComboBox_Main);
        }

        private void SetControlsDirection()
        {
            if (Common.GlobalFlags.IsArabic)
            {
                CustomLabel_Title.Left = Width - CustomLabel_Title.Width;
                ComboBox_Main.Left = Width - ComboBox_Main.Width - ComboBox_Main.Left;
            }
        }
        #endregion

        #region Properties

        public string PropertyName
        {
            get { return m_PropertyName; }
            set { m_PropertyName = value; }
        }

        public int SelectedIndex
        {
            get { return m_SelectedIndex; }
            set { m_SelectedIndex = value; }
        }

        public Common.ExtendedComboBoxItem SelectedItem
        {
            get { return m_SelectedItem; }
            set { m_SelectedItem = value; }
        }

        public string Title
        {
            set
            {
                CustomLabel_Title.Text = value;
            }
        }
        #endregion

        #region Public Method(s)
        public void SetProperties(List<Common.ExtendedComboBoxItem> items, int selectedIndex)
        {
            foreach (ExtendedComboBoxItem kvp in items)
            {
                ComboBox_Main.Items.Add(kvp);
            }

            ComboBox_Main.ComboBox_SelectedIndexChanged += CmboPatternType_SelectedIndexChanged;
            
            ComboBox_Main.SelectedIndex = selectedIndex;
            SelectedItem = (ExtendedComboBoxItem)ComboBox_Main.SelectedItem;

        }
        #endregion
        #region Events Handling

        private void LblTitle_SizeChanged(object sender, EventArgs e)
        {
            CustomLabel_Title.Location = new System.Drawing.Point(0, ((Height / 2) - (CustomLabel_Title.Height / 2)));
            ComboBox_Main.Location = new System.Drawing.Point((Width - ComboBox_Main.Width - 2), ((Height / 2) - (ComboBox_Main.Height / 2)));

            SetControlsDirection();
        }

        private void CmboPatternType_SelectedIndexChanged(object sender, EventArgs e)
        {
            CustomComboBox senderComboBox = (CustomComboBox)sender;
            int selectedIndex = senderComboBox.SelectedIndex;

            if (SelectedIndex != selectedIndex)
            {
                SelectedIndex = selectedIndex;
                SelectedItem = (ExtendedComboBoxItem)senderComboBox.SelectedItem;

                if (m_SettingsChanged != null)
                {
                    m_SettingsChanged(this, PropertyName);
                }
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
            Size = new System.Drawing.Size(270, 37);
        }

        public delegate void SettingsChangedEventHandler(object sender, string propertyName);
    }
}
