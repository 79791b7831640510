using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ChartControl4;
using Common.ServerLogger;
using FenvoVo;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using ObtaRia;
using static ObtaRia.Main;

namespace TickerChartLive.Views.Controls.ApplicationSettings
{
    public class ApplicationThemePropertiesControl : UserControl
    {
        //UserControl overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.Container components;

        private clsApplicationProperties_GeneralFormat _properties;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
        {
            SuspendLayout();
            //
            //ApplicationThemePropertiesControl
            //
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Name = bv.ajj.tE1kD1vbB(unchecked(470801473 + 1990329690) ^ -1833939867);
            Size = new Size(580, 430);
            ResumeLayout(false);
            PerformLayout();
        }


        public ApplicationThemePropertiesControl(clsApplicationProperties_GeneralFormat Properties)
        {
            KeyValuesManagementModel.AddKeysToCashDictionary();
            AutoScaleMode = AutoScaleMode.None;
            InitializeComponent();

            InitDesigner();

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);

            _properties = Properties;
            SetControlsText();
            setControlsProperties();
            SetProperties();
        }

        //**********************************************
        private void InitDesigner()
        {
            try
            {
                Panle = new cntrl_PanleEx();
                LblThemes = new CustomLabel();

                CmboTheme = new CustomComboBox(null);
                PicThemeImage = new PictureBox();

                //
                //CustomHelpButton1
                //
                CustomHelpButton1 = new CustomHelpButton(Common.VideoTutorialID.ApplicationSettings_Themes);

                Panle.SuspendLayout();
                Panle.Controls.Add(LblThemes);
                Panle.Controls.Add(CmboTheme);
                Panle.Controls.Add(PicThemeImage);
                Panle.Controls.Add(CustomHelpButton1);
                // 
                // Panle
                // 
                Panle.Dock = DockStyle.Fill;
                Panle.Location = new Point(0, 0);
                Panle.Mirrored = false;
                Panle.Name = bv.ajj.tE1kD1vbB(-1522168350 ^ -1522260112);
                Panle.Size = new Size(580, 430);
                Panle.TabIndex = 0;
                // 
                // LblThemes
                // 
                LblThemes.AutoSize = true;
                LblThemes.BackColor = Color.Transparent;
                LblThemes.Location = new Point(30, 20);
                LblThemes.Name = bv.ajj.tE1kD1vbB(unchecked(1099869542 + 1906971231) ^ -1288057865);
                LblThemes.Size = new Size(104, 18);
                LblThemes.TabIndex = 0;
                LblThemes.Text = bv.ajj.tE1kD1vbB(-1549677808 ^ -1549769378);
                LblThemes.NonResizableFont = true;
                // 
                // CmboTheme
                // 
                CmboTheme.BackColor = Color.Transparent;
                CmboTheme.Location = new Point(176, 16);
                CmboTheme.Name = bv.ajj.tE1kD1vbB(-1982731255 ^ -1982840217);
                CmboTheme.SelectedIndex = -1;
                CmboTheme.SelectedItem = null;
                CmboTheme.Size = new Size(161, 26);
                CmboTheme.TabIndex = 2;
                CmboTheme.NonResizableFont = true;
                CmboTheme.ComboBox_SelectedIndexChanged += CmboThemeOnComboBoxSelectedIndexChanged;
                // 
                // PicThemeImage
                // 
                PicThemeImage.AutoSize = true;
                PicThemeImage.BackColor = Color.Transparent;
                PicThemeImage.Location = new Point(30, 70);
                PicThemeImage.Name = bv.ajj.tE1kD1vbB(-390272926 ^ -390248730);
                PicThemeImage.TabIndex = 5;
                // 
                // CustomHelpButton1
                // 
                CustomHelpButton1.BackColor = Color.Transparent;
                CustomHelpButton1.AutoSize = true;
                CustomHelpButton1.TabIndex = 6;
                CustomHelpButton1.Location = new Point(350, 20 + 1);
                CustomHelpButton1.Name = bv.ajj.tE1kD1vbB(-407308164 ^ -407366064);
                // 
                // ApplicationThemePropertiesControl
                // 
                Controls.Add(Panle);
                Panle.ResumeLayout(false);
                Panle.PerformLayout();
                ResumeLayout(false);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }
        internal cntrl_PanleEx Panle;

        internal CustomLabel LblThemes;

        internal CustomComboBox CmboTheme;

        internal PictureBox PicThemeImage;

        internal CustomHelpButton CustomHelpButton1;

        //***********************************************
        //Event Handlers
        private void CmboThemeOnComboBoxSelectedIndexChanged(object sender, EventArgs eventArgs)
        {
            int CmboThemeSelectedIndex = CmboTheme.SelectedIndex;
            switch (CmboThemeSelectedIndex)
            {
                case 0:
                    {
                        PicThemeImage.Image = DarkTheme.Application_Settings_Image_ThemeSettings_CurrentTheme;
                        break;
                    }
                case 1:
                    {
                        PicThemeImage.Image = LightTheme.Application_Settings_Image_ThemeSettings_CurrentTheme;
                        break;
                    }
                case 2:
                    {
                        PicThemeImage.Image = LightBlueTheme.Application_Settings_Image_ThemeSettings_CurrentTheme;
                        break;
                    }
                case 3:
                    {
                        PicThemeImage.Image = LightTheme.Application_Settings_Image_ThemeSettings_CurrentTheme;
                        break;
                    }
            }
        }

        protected override void OnRightToLeftChanged(EventArgs e)
        {
            base.OnRightToLeftChanged(e);
            Panle.Mirrored = true;
        }

        //***********************************************
        private void SetControlsText()
        {
            try
            {
                LblThemes.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(~-688718323 ^ 688764488), 10);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void setControlsProperties()
        {
            try
            {
                CmboTheme.Items.Add(new Common.ExtendedComboBoxItem(ApplicationTheme.DarkTheme.ToString(), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1367462090 ^ 1367435120), 12)));
                CmboTheme.Items.Add(new Common.ExtendedComboBoxItem(ApplicationTheme.LightTheme.ToString(), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-(596274364)) ^ -596302594), 13)));
                CmboTheme.Items.Add(new Common.ExtendedComboBoxItem(ApplicationTheme.LightBlueTheme.ToString(), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(1736209910 + 1990835607) ^ -567901129), 95)));
                CmboTheme.Items.Add(new Common.ExtendedComboBoxItem(ApplicationTheme.WhiteTheme.ToString(), TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(1799940252 - 291367419) ^ 1508526363), 96)));
                CmboTheme.SelectedIndex = 0; // show dark theme as initial selection
                PicThemeImage.Image = DarkTheme.Application_Settings_Image_ThemeSettings_CurrentTheme; // Initialize with DarkTheme
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        public void SetProperties()
        {
            try
            {
                CmboTheme.SelectedIndex = (int)_properties.CurrentTheme;
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        public void GetProperties()
        {
            try
            {
                TrackSelection();
                _properties.CurrentTheme = (ApplicationTheme)Enum.Parse(typeof(ApplicationTheme), ((Common.ExtendedComboBoxItem)CmboTheme.SelectedItem).ItemValue);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        private void TrackSelection()
        {
            if (((Common.ExtendedComboBoxItem)CmboTheme.SelectedItem).ItemValue != _properties.CurrentTheme.ToString())
            {
                int selectedIndex = CmboTheme.SelectedIndex;
                switch (selectedIndex)
                {
                    case 0:
                        {
                            ServerLogger.Instance.LogAction(ServerLogMessageType.THEME_DARK, "", "");
                            break;
                        }
                    case 1:
                        {
                            ServerLogger.Instance.LogAction(ServerLogMessageType.THEME_LIGHT, "", "");
                            break;
                        }
                    case 2:
                        {
                            ServerLogger.Instance.LogAction(ServerLogMessageType.THEME_BLUE, "", "");
                            break;
                        }
                    case 3:
                        {
                            ServerLogger.Instance.LogAction(ServerLogMessageType.THEME_WHITE, "", "");
                            break;
                        }
                }
            }
        }
    }
}
