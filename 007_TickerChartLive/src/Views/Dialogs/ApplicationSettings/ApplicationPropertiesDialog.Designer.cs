using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.ApplicationSettings;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Views.Dialogs.ApplicationSettings
{
    [DesignerGenerated()]
    public class ApplicationPropertiesDialog : CustomDialogBox
    {

        // Required by the Windows Form Designer
        private IContainer components;

        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private clsApplicationProperties _mProperties;
        private ApplicationSettingsTab _mSelectedTab;
        private CustomGroupBox grpSettings;
        private CustomButton btnCancel;
        private CustomButton btnOK;
        private CustomListBox lstSettings;
        private bool _tabInitialized = false;
        private ApplicationGeneralSettingsControl _generalSettingsTab;
        private ApplicationThemePropertiesControl _themeSettingsTab;
        private ApplicationGridColorsControl _gridSettingsTab;
        private ApplicationInternetSettingsControl _internetSettingsTab;
        private ApplicationFontSettingsControl _fontSettingsTab;
        private ApplicationZenraNixSettingsControl _zenraNixSettingsTab;
        private ApplicationToolBarsSettingsControl _toolbarsSettingsTab;
        private ApplicationPropertiesChartSettingsControl _chartSettingsTab;
        private ApplicationMarketWatchInstantDetailedSettingsControl _instantDetailedTab;
        private ApplicationRecorderSettingsControl _recorderSettingsTab;
        private ApplicationStrategyBackTestingSettingsControl _strategyBacktestingTab;

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(815, 523);
            this.MaximumSize = new System.Drawing.Size(1600, 860);
            this.Name = "ApplicationPropertiesDialog";
            this.Text = "";
            ResumeLayout(false);
        }

        public TickerChartLive_Properties.clsApplicationProperties Properties
        {
            get
            {
                return _mProperties;
            }
        }

        public ApplicationSettingsTab SelectedTab
        {
            get
            {
                return _mSelectedTab;
            }
            set
            {
                _mSelectedTab = value;
                foreach (CustomListBoxItem item in lstSettings.Items)
                {
                    ApplicationSettingsTab tab = _mSelectedTab == ApplicationSettingsTab.ApplicationToolbarsTickerTapeSettings || _mSelectedTab == ApplicationSettingsTab.ApplicationToolbarsMarketSummarySettings ? ApplicationSettingsTab.ApplicationToolbarsSettings : _mSelectedTab;
                    if (item.Name == ConversionUtils.ToString(tab))
                    {
                        lstSettings.SelectedItem = item;
                        break;
                    }
                }
            }
        }

        public ApplicationPropertiesDialog(clsApplicationProperties properties)
        {
            AutoScaleMode = AutoScaleMode.None;
            InitializeComponent();
            InitDesigner();
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;

            _mProperties = properties;
            SetControlsText();
            UpdateLayout();
            SetControlsProperties();
        }

        private void InitDesigner()
        {
            grpSettings = new CustomGroupBox();
            btnCancel = new CustomButton();
            btnCancel.Click += BtnCancel_Click;
            btnOK = new CustomButton();
            btnOK.Click += BtnOK_Click;
            lstSettings = new CustomListBox();
            lstSettings.ItemSelected += LstSettingsItemSelected;
            SuspendLayout();
            //
            //grpSettings
            //
            grpSettings.BackColor = System.Drawing.Color.Transparent;
            grpSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            grpSettings.Location = new System.Drawing.Point(191, 36);
            grpSettings.Name = "grpSettings";
            grpSettings.Size = new System.Drawing.Size(613, 431);
            grpSettings.TabIndex = 5;
            grpSettings.TabStop = false;
            grpSettings.Text = "GroupBox1";
            //
            //btnCancel
            //
            btnCancel.Location = new System.Drawing.Point(729, 490);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 22);
            btnCancel.TabIndex = 6;
            btnCancel.NonResizableFont = true;
            //
            //btnOK
            //
            btnOK.Location = new System.Drawing.Point(639, 490);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 22);
            btnOK.TabIndex = 7;
            btnOK.NonResizableFont = true;
            //
            //lstSettings
            //
            lstSettings.BackColor = Main.CurrentTheme.ListBox_BackColor;
            lstSettings.BorderStyle = System.Windows.Forms.BorderStyle.None;
            lstSettings.ItemWidth = 0;
            lstSettings.Location = new System.Drawing.Point(8, 36);
            lstSettings.MultiSelect = false;
            lstSettings.Name = "lstSettings";
            lstSettings.SelectedIndex = -1;
            lstSettings.SelectedItem = null;
            lstSettings.ShowTick = false;
            lstSettings.ShowVerticalScroll = true;
            lstSettings.Size = new System.Drawing.Size(174, 431);
            lstSettings.TabIndex = 8;
            lstSettings.TickDisplayMode = TickDisplayMode.SelectedOnly;
            lstSettings.TickImage = null;
            lstSettings.NonResizableFont = true;
            this.Controls.Add(lstSettings);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.Controls.Add(grpSettings);
            this.Name = "ApplicationPropertiesDialog";
            ResumeLayout(false);
        }


        private void SetControlsText()
        {
            TitleText = TcTextTranslation.ArabizingFormText("Application Settings", 0);
            this.btnOK.Text = TcTextTranslation.ArabizingFormText("OK", 1);
            this.btnCancel.Text = TcTextTranslation.ArabizingFormText("ApplyBtnText", 2);
        }

        private void SetControlsProperties()
        {
            AddSettingTabItem(ApplicationSettingsTab.GeneralSettings, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("General Settings", 3), Main.CurrentTheme.Application_Settings_Image_GeneralSettings);
            AddSettingTabItem(ApplicationSettingsTab.ThemeSettings, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("GenLbl", 4), Main.CurrentTheme.Application_Settings_Image_GeneralFormat);
            AddSettingTabItem(ApplicationSettingsTab.FontSettings, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Font Settings", 97), Main.CurrentTheme.Application_Settings_Image_FontSettings);
            AddSettingTabItem(ApplicationSettingsTab.GridColorsSettings, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Grid Colors", 5), Main.CurrentTheme.Application_Settings_Image_GridColors);
            AddSettingTabItem(ApplicationSettingsTab.InternetSettings, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Internet Settings", 6), Main.CurrentTheme.Application_Settings_Image_InternetConnection);
            if (!GlobalFlags.IsMac && AuthorizationService.Instance.IsAuthorized(FeatureType.Generic_ZenraNix))
            {
                AddSettingTabItem(ApplicationSettingsTab.ZenraNixSettings, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ZenraNix", 73), Main.CurrentTheme.Application_Settings_Image_ZenraNix);
            }

            AddSettingTabItem(ApplicationSettingsTab.ApplicationToolbarsSettings, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Application Toolbars Settings", 142), Main.CurrentTheme.Chart_Properties_ChartSettings_Icon);
            AddSettingTabItem(ApplicationSettingsTab.ChartSettings, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("General Chart Settings", 1), Main.CurrentTheme.Chart_Properties_ChartSettings_Icon);
            if (!GlobalFlags.IsMac)
            {
                AddSettingTabItem(ApplicationSettingsTab.RecorderSettings, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Recorder Settings", 119), Main.CurrentTheme.RecorderStartSmall);
            }
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.Generic_TickerFilter))
            {
                AddSettingTabItem(ApplicationSettingsTab.InstantDetailedSettings, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Instant Detail Settings", 100), Main.CurrentTheme.Application_Settings_Image_InstantDetailedQuote);
            }
            if (AuthorizationService.Instance.IsAuthorized(FeatureType.Generic_EnableBacktest))
            {
                AddSettingTabItem(ApplicationSettingsTab.StrategyBackTestingSettings, TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Strategy Backtesting", 4), Main.CurrentTheme.Application_Settings_Image_StrategyBackTestingSettings);
            }
        }
        private void UpdateLayout()
        {

            if (GlobalFlags.IsArabic)
            {

                RightToLeft = System.Windows.Forms.RightToLeft.Yes;

                lstSettings.Location = new System.Drawing.Point(this.Width - lstSettings.Size.Width - lstSettings.Location.X, lstSettings.Location.Y);
                grpSettings.Location = new System.Drawing.Point(this.Width - grpSettings.Size.Width - grpSettings.Location.X, grpSettings.Location.Y);
                btnOK.Location = new System.Drawing.Point(this.Width - btnOK.Size.Width - btnOK.Location.X, btnOK.Location.Y);
                btnCancel.Location = new System.Drawing.Point(this.Width - btnCancel.Size.Width - btnCancel.Location.X, btnCancel.Location.Y);
            }
        }


        private void AddSettingTabItem(ApplicationSettingsTab settingKey, string settingName, System.Drawing.Image img)
        {
            CustomListBoxItem item = new CustomListBoxItem();
            item.Name = ConversionUtils.ToString(settingKey);
            item.Text = settingName;
            item.Image = img;
            this.lstSettings.Items.Add(item);
            if (this.lstSettings.SelectedItem == null)
            {
                this.lstSettings.SelectedItem = item;
            }
        }

        private void LstSettingsItemSelected(object sender, CustomListBox.ItemActionEventArgs e)
        {
            ApplicationSettingsTab settingTab = (ApplicationSettingsTab)Enum.Parse(typeof(ApplicationSettingsTab), lstSettings.SelectedItem.Name);
            grpSettings.Padding = new Padding(0);
            grpSettings.Margin = new Padding(0);
            if (!_tabInitialized)
            {
                grpSettings.Controls.Add(ApplicationGeneralSettingsControl);
                grpSettings.Controls.Add(ApplicationThemePropertiesControl);
                grpSettings.Controls.Add(ApplicationFontSettingsControl);
                grpSettings.Controls.Add(ApplicationGridColorsControl);
                grpSettings.Controls.Add(ApplicationInternetSettingsControl);
                grpSettings.Controls.Add(ApplicationToolBarsSettingsControl);
                if (AuthorizationService.Instance.IsAuthorized(FeatureType.Generic_ZenraNix))
                {
                    grpSettings.Controls.Add(ApplicationZenraNixSettingsControl);
                }
                grpSettings.Controls.Add(ApplicationPropertiesChartSettingsControl);
                if (!GlobalFlags.IsMac)
                {
                    grpSettings.Controls.Add(ApplicationRecorderSettingsControl);
                }
                if (AuthorizationService.Instance.IsAuthorized(FeatureType.Generic_TickerFilter))
                {
                    grpSettings.Controls.Add(ApplicationMarketWatchInstantDetailedSettingsControl);
                }
                if (AuthorizationService.Instance.IsAuthorized(FeatureType.Generic_EnableBacktest))
                {
                    grpSettings.Controls.Add(ApplicationStrategyBackTestingSettingsControl);
                }
                _tabInitialized = true;
            }
            _generalSettingsTab.Visible = false;
            _themeSettingsTab.Visible = false;
            _fontSettingsTab.Visible = false;
            _gridSettingsTab.Visible = false;
            _internetSettingsTab.Visible = false;
            _chartSettingsTab.Visible = false;
            if (_instantDetailedTab != null)
            {
                _instantDetailedTab.Visible = false;
            }
            if (_toolbarsSettingsTab != null)
            {
                _toolbarsSettingsTab.Visible = false;
            }
            if (_zenraNixSettingsTab != null)
            {
                _zenraNixSettingsTab.Visible = false;
            }
            if (_strategyBacktestingTab != null)
            {
                _strategyBacktestingTab.Visible = false;
            }
            if (_recorderSettingsTab != null)
            {
                _recorderSettingsTab.Visible = false;
            }
            switch (settingTab)
            {
                case ApplicationSettingsTab.GeneralSettings:
                    {
                        _generalSettingsTab.Visible = true;
                        break;
                    }

                case ApplicationSettingsTab.ThemeSettings:
                    {
                        _themeSettingsTab.Visible = true;
                        break;
                    }

                case ApplicationSettingsTab.GridColorsSettings:
                    {
                        _gridSettingsTab.Visible = true;
                        break;
                    }

                case ApplicationSettingsTab.InternetSettings:
                    {
                        _internetSettingsTab.Visible = true;
                        break;
                    }

                case ApplicationSettingsTab.FontSettings:
                    {
                        _fontSettingsTab.Visible = true;
                        break;
                    }

                case ApplicationSettingsTab.ZenraNixSettings:
                    {
                        _zenraNixSettingsTab.Visible = true;
                        break;
                    }


                case ApplicationSettingsTab.ApplicationToolbarsSettings:
                    {
                        _toolbarsSettingsTab.Visible = true;
                        _toolbarsSettingsTab.SelectedTab = SelectedTab;
                        break;
                    }

                case ApplicationSettingsTab.ApplicationToolbarsTickerTapeSettings:
                case ApplicationSettingsTab.ApplicationToolbarsMarketSummarySettings:
                    {
                        break;
                    }

                case ApplicationSettingsTab.ChartSettings:
                    {
                        _chartSettingsTab.Visible = true;
                        break;
                    }

                case ApplicationSettingsTab.InstantDetailedSettings:
                    {
                        _instantDetailedTab.Visible = true;
                        break;
                    }

                case ApplicationSettingsTab.RecorderSettings:
                    {
                        _recorderSettingsTab.Visible = true;
                        break;
                    }

                case ApplicationSettingsTab.StrategyBackTestingSettings:
                    {
                        _strategyBacktestingTab.Visible = true;
                        break;
                    }
            }
        }

        private ApplicationGeneralSettingsControl ApplicationGeneralSettingsControl
        {
            get
            {
                if (_generalSettingsTab != null)
                {
                    return _generalSettingsTab;
                }
                _generalSettingsTab = new ApplicationGeneralSettingsControl(_mProperties.GeneralSettings);
                _generalSettingsTab.Padding = new Padding(0);
                _generalSettingsTab.Margin = new Padding(0);
                _generalSettingsTab.Location = new System.Drawing.Point(0, 0);
                _generalSettingsTab.Size = grpSettings.Size;
                _generalSettingsTab.BackColor = System.Drawing.Color.Transparent;
                return _generalSettingsTab;
            }
        }

        private ApplicationThemePropertiesControl ApplicationThemePropertiesControl
        {
            get
            {
                if (_themeSettingsTab != null)
                {
                    return _themeSettingsTab;
                }
                _themeSettingsTab = new ApplicationThemePropertiesControl(_mProperties.GeneralFormat);
                _themeSettingsTab.Padding = new Padding(0);
                _themeSettingsTab.Margin = new Padding(0);
                _themeSettingsTab.Location = new System.Drawing.Point(0, 0);
                _themeSettingsTab.Size = grpSettings.Size;
                _themeSettingsTab.BackColor = System.Drawing.Color.Transparent;
                return _themeSettingsTab;
            }
        }

        private ApplicationGridColorsControl ApplicationGridColorsControl
        {
            get
            {
                if (_gridSettingsTab != null)
                {
                    return _gridSettingsTab;
                }
                _gridSettingsTab = new ApplicationGridColorsControl(_mProperties.GridColors);
                _gridSettingsTab.Padding = new Padding(0);
                _gridSettingsTab.Margin = new Padding(0);
                _gridSettingsTab.Location = new System.Drawing.Point(0, 0);
                _gridSettingsTab.Size = grpSettings.Size;
                _gridSettingsTab.BackColor = System.Drawing.Color.Transparent;
                return _gridSettingsTab;
            }
        }

        private ApplicationInternetSettingsControl ApplicationInternetSettingsControl
        {
            get
            {
                if (_internetSettingsTab != null)
                {
                    return _internetSettingsTab;
                }
                _internetSettingsTab = new ApplicationInternetSettingsControl(_mProperties.InternetSettings);
                _internetSettingsTab.Padding = new Padding(0);
                _internetSettingsTab.Margin = new Padding(0);
                _internetSettingsTab.Location = new System.Drawing.Point(0, 0);
                _internetSettingsTab.Size = grpSettings.Size;
                _internetSettingsTab.BackColor = System.Drawing.Color.Transparent;
                return _internetSettingsTab;
            }
        }

        private ApplicationFontSettingsControl ApplicationFontSettingsControl
        {
            get
            {
                if (_fontSettingsTab != null)
                {
                    return _fontSettingsTab;
                }
                _fontSettingsTab = new ApplicationFontSettingsControl(_mProperties.GeneralFormat);
                _fontSettingsTab.Padding = new Padding(0);
                _fontSettingsTab.Margin = new Padding(0);
                _fontSettingsTab.Location = new System.Drawing.Point(0, 0);
                _fontSettingsTab.Size = grpSettings.Size;
                _fontSettingsTab.BackColor = System.Drawing.Color.Transparent;
                return _fontSettingsTab;
            }
        }

        private ApplicationZenraNixSettingsControl ApplicationZenraNixSettingsControl
        {
            get
            {
                if (_zenraNixSettingsTab != null)
                {
                    return _zenraNixSettingsTab;
                }
                _zenraNixSettingsTab = new ApplicationZenraNixSettingsControl(_mProperties.ZenraNixSettings);
                _zenraNixSettingsTab.Padding = new Padding(0);
                _zenraNixSettingsTab.Margin = new Padding(0);
                _zenraNixSettingsTab.Location = new System.Drawing.Point(0, 0);
                _zenraNixSettingsTab.Size = grpSettings.Size;
                _zenraNixSettingsTab.BackColor = System.Drawing.Color.Transparent;
                return _zenraNixSettingsTab;
            }
        }

        private ApplicationToolBarsSettingsControl ApplicationToolBarsSettingsControl
        {
            get
            {
                if (_toolbarsSettingsTab != null)
                {
                    return _toolbarsSettingsTab;
                }
                _toolbarsSettingsTab = new ApplicationToolBarsSettingsControl(_mProperties);
                _toolbarsSettingsTab.Padding = new Padding(0);
                _toolbarsSettingsTab.Margin = new Padding(0);
                _toolbarsSettingsTab.Location = new System.Drawing.Point(0, 0);
                _toolbarsSettingsTab.Size = grpSettings.Size;
                _toolbarsSettingsTab.BackColor = System.Drawing.Color.Transparent;
                return _toolbarsSettingsTab;
            }
        }

        private ApplicationPropertiesChartSettingsControl ApplicationPropertiesChartSettingsControl
        {
            get
            {
                if (_chartSettingsTab != null)
                {
                    return _chartSettingsTab;
                }
                _chartSettingsTab = new ApplicationPropertiesChartSettingsControl(_mProperties.ChartGlobaleProperties);
                _chartSettingsTab.Padding = new Padding(0);
                _chartSettingsTab.Margin = new Padding(0);
                _chartSettingsTab.Location = new System.Drawing.Point(0, 0);
                _chartSettingsTab.Size = grpSettings.Size;
                _chartSettingsTab.BackColor = System.Drawing.Color.Transparent;
                _chartSettingsTab.RightToLeft = this.RightToLeft;
                return _chartSettingsTab;
            }
        }

        private ApplicationMarketWatchInstantDetailedSettingsControl ApplicationMarketWatchInstantDetailedSettingsControl
        {
            get
            {
                if (_instantDetailedTab != null)
                {
                    return _instantDetailedTab;
                }
                _instantDetailedTab = new ApplicationMarketWatchInstantDetailedSettingsControl(_mProperties.MarketWatchInstantDetailedQuote);
                _instantDetailedTab.Padding = new Padding(0);
                _instantDetailedTab.Margin = new Padding(0);
                _instantDetailedTab.Location = new System.Drawing.Point(0, 0);
                _instantDetailedTab.Size = grpSettings.Size;
                _instantDetailedTab.BackColor = System.Drawing.Color.Transparent;
                return _instantDetailedTab;
            }

        }

        private ApplicationRecorderSettingsControl ApplicationRecorderSettingsControl
        {
            get
            {
                if (_recorderSettingsTab != null)
                {
                    return _recorderSettingsTab;
                }
                _recorderSettingsTab = new ApplicationRecorderSettingsControl(_mProperties.RecorderProperties);
                _recorderSettingsTab.Padding = new Padding(0);
                _recorderSettingsTab.Margin = new Padding(0);
                _recorderSettingsTab.Location = new System.Drawing.Point(0, 0);
                _recorderSettingsTab.Size = grpSettings.Size;
                _recorderSettingsTab.BackColor = System.Drawing.Color.Transparent;
                _recorderSettingsTab.RightToLeft = this.RightToLeft;
                return _recorderSettingsTab;
            }
        }

        private ApplicationStrategyBackTestingSettingsControl ApplicationStrategyBackTestingSettingsControl
        {
            get
            {
                if (_strategyBacktestingTab != null)
                {
                    return _strategyBacktestingTab;
                }
                _strategyBacktestingTab = new ApplicationStrategyBackTestingSettingsControl(_mProperties.StrategyBackTesting);
                _strategyBacktestingTab.Padding = new Padding(0);
                _strategyBacktestingTab.Margin = new Padding(0);
                _strategyBacktestingTab.Location = new System.Drawing.Point(0, 0);
                _strategyBacktestingTab.Size = grpSettings.Size;
                _strategyBacktestingTab.BackColor = System.Drawing.Color.Transparent;
                return _strategyBacktestingTab;
            }
        }
        private void BtnOK_Click(object sender, EventArgs e)
        {
            var oldTheme = _mProperties.GeneralFormat.CurrentTheme;
            if (_generalSettingsTab != null)
            {
                _generalSettingsTab.GetProperties();
            }
            if (_instantDetailedTab != null)
            {
                _instantDetailedTab.GetProperties();
            }
            if (_recorderSettingsTab != null)
            {
                _recorderSettingsTab.GetProperties();
            }
            if (_strategyBacktestingTab != null)
            {
                _strategyBacktestingTab.GetProperties();
            }
            if (_themeSettingsTab != null)
            {
                _themeSettingsTab.GetProperties();
            }
            if (_fontSettingsTab != null)
            {
                _fontSettingsTab.GetProperties();
            }
            if (_gridSettingsTab != null)
            {
                _gridSettingsTab.GetProperties();
            }
            if (_internetSettingsTab != null)
            {
                _internetSettingsTab.GetProperties();
            }

            if (_zenraNixSettingsTab != null)
            {
                _zenraNixSettingsTab.GetProperties();
            }

            if (_toolbarsSettingsTab != null)
            {
                _toolbarsSettingsTab.GetProperties();
            }
            if (_chartSettingsTab != null)
            {
                _chartSettingsTab.GetProperties();
            }
            var newTheme = _mProperties.GeneralFormat.CurrentTheme;
            if (oldTheme != newTheme)
            {
                MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(TcTextTranslation.ArabizingFormText("Message note", 0), "", TcTextTranslation.ArabizingFormText("Restart process is required to achieve the new theme.", 81)), this, false);
            }

            this.DialogResult = DialogResult.OK;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
