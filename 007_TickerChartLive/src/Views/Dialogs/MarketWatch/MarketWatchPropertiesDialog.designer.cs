using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;
using FenvoVo.CustomControls;
using EvteRio.Windows.iGridLib;
using Common;
using Microsoft.VisualBasic.CompilerServices;

using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using Common.ServerLogger;
using ObtaRia;
using TickerChartLive_Properties;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs.RestoreScreenPropertiesToDefault;
using TickerChartLive.Views.Controls.MarketWatch;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Views.Controls.ColumnsSummary;

namespace TickerChartLive.Views.Dialogs.MarketWatch
{
    public partial class MarketWatchPropertiesDialog : CustomDialogBox
    {
        private System.ComponentModel.Container components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            ClientSize = new System.Drawing.Size(710, 620);
            MaximumSize = new Size(1920, 1040);
            Name = "MarketWatchPropertiesDialog";
            Text = "";
            ResumeLayout(false);
            PerformLayout();
        }

        public ApplyPropertiesTo ApplyProperties
        {
            get
            {
                return _applyProperties;
            }

            set
            {
                _applyProperties = value;
            }
        }

        public clsMarketWatchProperties Properties
        {
            get
            {
                return _properties;
            }
        }

        public string CurrentTab
        {
            set
            {
                if (LstSettings.Items.ContainsName(value))
                {
                    LstSettings.SelectedItem = LstSettings.Items[value];
                }
            }
        }

        public string CurrentColumn
        {
            set
            {
                GetColumnsColorSettingPanel().CurrentColumn = value;
            }
        }

        public int ColumnsSummaryCurrentRow
        {
            set
            {
                GetColumnsSummaryPropertiesControl().CurrentRow = value;
            }
        }

        public string ColumnsSummaryCurrentColumn
        {
            set
            {
                GetColumnsSummaryPropertiesControl().CurrentColumn = value;
            }
        }

        public MarketWatchPropertiesDialog(clsMarketWatchProperties properties)
        {
            // 'This call is required by the Designer.
            base.AutoScaleMode = AutoScaleMode.None;
            StartPosition = FormStartPosition.CenterParent;
            InitializeComponent();
            InitDesigner();

            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;


            _properties = properties;

            ApplyProperties = ApplyPropertiesTo.CurrentMarketWatch;

            SetControlsDirection();
            SetControlsText();
            SetControlsProperties();
            UpdateLayout();
        }

        private void InitDesigner()
        {
            this.LstSettings = new FenvoVo.CustomControls.CustomListBox();
            this.grpSettings = new FenvoVo.CustomControls.CustomGroupBox();
            this.BtnCancel = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.BtnOK = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.CmboApplyPropertiesTo = new FenvoVo.CustomControls.ComboBox.CustomComboBox();
            this.SuspendLayout();
            //
            // LstSettings
            //
            this.LstSettings.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
            this.LstSettings.BorderStyle = BorderStyle.None;
            this.LstSettings.ItemWidth = 0;
            this.LstSettings.Location = new System.Drawing.Point(10, 39);
            this.LstSettings.MultiSelect = false;
            this.LstSettings.Name = "LstSettings";
            this.LstSettings.Padding = new Padding(4);
            this.LstSettings.SelectedIndex = -1;
            this.LstSettings.SelectedItem = ((FenvoVo.CustomControls.CustomListBoxItem)(null));
            this.LstSettings.ShowTick = false;
            this.LstSettings.ShowVerticalScroll = true;
            this.LstSettings.Size = new System.Drawing.Size(175, 530);
            this.LstSettings.TabIndex = 4;
            this.LstSettings.TickDisplayMode = FenvoVo.CustomControls.TickDisplayMode.SelectedOnly;
            this.LstSettings.TickImage = ((System.Drawing.Image)(null));
            this.LstSettings.NonResizableFont = true;
            //
            // grpSettings
            //
            this.grpSettings.BackColor = Color.Transparent;
            this.grpSettings.FlatStyle = FlatStyle.Flat;
            this.grpSettings.Location = new System.Drawing.Point(191, 39);
            this.grpSettings.Margin = new Padding(0);
            this.grpSettings.Name = "grpSettings";
            this.grpSettings.Padding = new Padding(0);
            this.grpSettings.Size = new System.Drawing.Size(511, 530);
            this.grpSettings.TabIndex = 5;
            this.grpSettings.TabStop = false;
            this.grpSettings.Text = "";
            //
            // CmboApplyPropertiesTo
            //
            this.CmboApplyPropertiesTo.BackColor = Color.Transparent;
            this.CmboApplyPropertiesTo.Location = new System.Drawing.Point(10, (this.Bottom - 36));
            this.CmboApplyPropertiesTo.Name = "CmboApplyPropertiesTo";
            this.CmboApplyPropertiesTo.SelectedIndex = -1;
            this.CmboApplyPropertiesTo.SelectedItem = null;
            this.CmboApplyPropertiesTo.Size = new System.Drawing.Size(288, 24);
            this.CmboApplyPropertiesTo.TabIndex = 9;
            this.CmboApplyPropertiesTo.NonResizableFont = true;
            this.CmboApplyPropertiesTo.ComboBox_SelectedIndexChanged += new FenvoVo.CustomControls.ComboBox.CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged);
            //
            // BtnCancel
            //
            this.BtnCancel.Location = new System.Drawing.Point(627, CmboApplyPropertiesTo.Top);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(75, 22);
            this.BtnCancel.TabIndex = 6;
            this.BtnCancel.NonResizableFont = true;
            //
            // BtnOK
            //
            this.BtnOK.Location = new System.Drawing.Point(546, CmboApplyPropertiesTo.Top);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(75, 22);
            this.BtnOK.TabIndex = 7;
            this.BtnOK.NonResizableFont = true;
            //
            // MarketWatchPropertiesDialog
            //
            this.Controls.Add(CmboApplyPropertiesTo);
            this.Controls.Add(BtnOK);
            this.Controls.Add(BtnCancel);
            this.Controls.Add(grpSettings);
            this.Controls.Add(LstSettings);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void SetControlsDirection()
        {
            if (GlobalFlags.IsArabic == false)
                return;
            RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            TitleText = TcTextTranslation.ArabizingFormText("MarketWatch", 0);
            BtnOK.Text = TcTextTranslation.ArabizingFormText("OK", 29);
            BtnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel", 30);
        }

        private void SetControlsProperties()
        {
            LstSettings.Width = LstSettings.Width;

            // ' Add the sections list;
            AddNewWatchListToAvailableWatchlist("AdvancedSetting", TcTextTranslation.ArabizingFormText("Edit Columns", 37), ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_EditColumns);
            AddNewWatchListToAvailableWatchlist("ColumnsColorSetting", TcTextTranslation.ArabizingFormText("Columns Color", 66), ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_ColumnsColor);
            AddNewWatchListToAvailableWatchlist("EditSelectedColumns", TcTextTranslation.ArabizingFormText("Formatting", 35), ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_Advanced_Setting);
            AddNewWatchListToAvailableWatchlist("MarketWatchFilterLog", TcTextTranslation.ArabizingFormText("Filter Log", 99), ObtaRia.Main.CurrentTheme.MarketWatch_Filter_Log_Image);
            AddNewWatchListToAvailableWatchlist("ColumnsSummaryGroup", TcTextTranslation.ArabizingFormText("Summary Columns", 0), ObtaRia.Main.CurrentTheme.Columns_Summary_Icon);
            LstSettings.SelectedIndex = 0;
            // ' Add the apply properties options;
            CmboApplyPropertiesTo.Items.Add(new Common.ExtendedComboBoxItem(Common.ConversionUtils.ToString(ApplyPropertiesTo.CurrentMarketWatch), TcTextTranslation.ArabizingFormText("Current Market Watch", 39)));
            CmboApplyPropertiesTo.Items.Add(new Common.ExtendedComboBoxItem(Common.ConversionUtils.ToString(ApplyPropertiesTo.AllMarketWatches), TcTextTranslation.ArabizingFormText("All Market Watches", 40)));
            CmboApplyPropertiesTo.Items.Add(new Common.ExtendedComboBoxItem("new", TcTextTranslation.ArabizingFormText("as Default for New Watch", 88)));

            CmboApplyPropertiesTo.SelectedIndex = 0;
        }

        private void UpdateLayout()
        {
            if (GlobalFlags.IsArabic == false)
                return;

            ControlMirroringUtils.MirrorControls(new Control[] { LstSettings, grpSettings, CmboApplyPropertiesTo, BtnOK, BtnCancel }, false, false);
        }

        private void AddNewWatchListToAvailableWatchlist(string settingKey, string settingName, Image img)
        {
            FenvoVo.CustomControls.CustomListBoxItem item = new FenvoVo.CustomControls.CustomListBoxItem();
            item.Name = settingKey;
            item.Text = settingName;
            item.Image = img;
            LstSettings.Items.Add(item);
        }

        private void LstSettings_CurCellChanged(object sender, FenvoVo.CustomControls.CustomListBox.ItemActionEventArgs e)
        {

            // ' Hide All Child Panels

            // ' Because we may use Sub-Class Instance of The Controls (Not Property child) 
            // ' It is important to let Sub-Class reload the new or default Settings if we switch 
            // ' Between setting Section; 
            string SelectedItemName = e.Item.Name;
            grpSettings.Padding = new Padding(0);
            grpSettings.Margin = new Padding(0);

            if (_editSelectedColumns != null)
            {
                _editSelectedColumns.GetProperties();
            }

            if (_columnsColorSettingPanel != null)
            {
                _columnsColorSettingPanel.GetProperties();
            }

            if (_advancedSettingPanel != null)
            {
                _advancedSettingPanel.GetProperties();
            }

            if (_filterLogPanel != null)
            {
                _filterLogPanel.GetProperties();
            }

            if (_columnsSummaryPropertiesControl != null)
            {
                _columnsSummaryPropertiesControl.GetProperties();
            }
            _advancedSettingPanel = GetAdvancedSettingPanel();
            grpSettings.Controls.Add(_advancedSettingPanel);
            _advancedSettingPanel.SetProperties();
            _advancedSettingPanel.Visible = false;

            _columnsColorSettingPanel = GetColumnsColorSettingPanel();
            grpSettings.Controls.Add(_columnsColorSettingPanel);
            _columnsColorSettingPanel.SetProperties();
            _columnsColorSettingPanel.Visible = false;

            _editSelectedColumns = GetEditSelectedColumnsPanel();
            grpSettings.Controls.Add(_editSelectedColumns);
            _editSelectedColumns.ReloadProperties();
            _editSelectedColumns.Visible = false;

            _filterLogPanel = GetFilterLogPanel();
            grpSettings.Controls.Add(_filterLogPanel);
            _filterLogPanel.SetProperties();
            _filterLogPanel.Visible = false;

            _columnsSummaryPropertiesControl = GetColumnsSummaryPropertiesControl();
            grpSettings.Controls.Add(_columnsSummaryPropertiesControl);
            _columnsSummaryPropertiesControl.SetProperties(AvailableColumnsService.Instance.GetColumnsInfo(_properties.VisibleColumns));
            _columnsSummaryPropertiesControl.Visible = false;
            var switchExpr = SelectedItemName;
            switch (switchExpr)
            {
                case "AdvancedSetting":
                    {
                        _advancedSettingPanel.Visible = true;
                        _advancedSettingPanel.SetProperties();
                        break;
                    }

                case "ColumnsColorSetting":
                    {
                        _columnsColorSettingPanel.Visible = true;
                        _columnsColorSettingPanel.SetProperties();
                        break;
                    }

                case "EditSelectedColumns":
                    {
                        _editSelectedColumns.Visible = true;
                        _editSelectedColumns.ReloadProperties();
                        break;
                    }

                case "MarketWatchFilterLog":
                    {
                        _filterLogPanel.Visible = true;
                        _filterLogPanel.SetProperties();
                        break;
                    }

                case "ColumnsSummaryGroup":
                    {
                        _columnsSummaryPropertiesControl.Visible = true;
                        _columnsSummaryPropertiesControl.SetProperties(AvailableColumnsService.Instance.GetColumnsInfo(_properties.VisibleColumns));

                        break;
                    }
            }
        }

        private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (CmboApplyPropertiesTo.SelectedIndex == 0)
            {
                ApplyProperties = ApplyPropertiesTo.CurrentMarketWatch;
            }
            else
            {
                if (CmboApplyPropertiesTo.SelectedIndex == 1)
                {
                    ApplyProperties = ApplyPropertiesTo.AllMarketWatches;
                }
                else
                {
                    RestorePropertiestoDefaultDialog _restorePropertiestoDefault = new RestorePropertiestoDefaultDialog();
                    if (_restorePropertiestoDefault.ShowDialog() != DialogResult.OK)
                    {
                        ApplyProperties = ApplyPropertiesTo.CurrentMarketWatch;
                        CmboApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
                        CmboApplyPropertiesTo.Refresh();
                        return;
                    }
                    else
                    {
                        clsMarketWatchProperties _properties = new clsMarketWatchProperties();
                        this._properties = _properties;
                        ApplyProperties = _restorePropertiestoDefault.ApplyProperties;
                        DialogResult = DialogResult.OK;
                        Close();
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        private MarketWatchGridAdvanceFormatControl GetAdvancedSettingPanel()
        {
            if (_advancedSettingPanel != null)
            {
                return _advancedSettingPanel;
            }

            MarketWatchGridAdvanceFormatControl V = new MarketWatchGridAdvanceFormatControl(_properties);
            V.Padding = new Padding(0);
            V.Margin = new Padding(0);
            V.Location = new System.Drawing.Point(0, 0);
            V.Size = this.grpSettings.Size;
            V.BackColor = Color.Transparent;
            _advancedSettingPanel = V;
            return V;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private MarketWatchColumnsColorControl GetColumnsColorSettingPanel()
        {
            if (_columnsColorSettingPanel != null)
            {
                return _columnsColorSettingPanel;
            }

            MarketWatchColumnsColorControl V = new MarketWatchColumnsColorControl(_properties);
            V.Padding = new Padding(0);
            V.Margin = new Padding(0);
            V.Location = new System.Drawing.Point(0, 0);
            V.Size = this.grpSettings.Size;
            V.BackColor = Color.Transparent;
            _columnsColorSettingPanel = V;
            return V;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private MarketWatchEditSelectedColumnsControl GetEditSelectedColumnsPanel()
        {
            if (_editSelectedColumns != null)
            {
                return _editSelectedColumns;
            }

            MarketWatchEditSelectedColumnsControl V = new MarketWatchEditSelectedColumnsControl(_properties);
            V.Padding = new Padding(0);
            V.Margin = new Padding(0);
            V.Location = new System.Drawing.Point(0, 0);
            V.Size = this.grpSettings.Size;
            V.BackColor = Color.Transparent;
            _editSelectedColumns = V;
            return V;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private MarketWatchFilterLogControl GetFilterLogPanel()
        {
            if (_filterLogPanel != null)
            {
                return _filterLogPanel;
            }

            MarketWatchFilterLogControl V = new MarketWatchFilterLogControl(_properties);
            V.Padding = new Padding(0);
            V.Margin = new Padding(0);
            V.Location = new System.Drawing.Point(0, 0);
            V.Size = this.grpSettings.Size;
            V.BackColor = Color.Transparent;
            _filterLogPanel = V;
            return V;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private ColumnsSummaryPropertiesControl GetColumnsSummaryPropertiesControl()
        {
            if (_columnsSummaryPropertiesControl != null)
            {
                return _columnsSummaryPropertiesControl;
            }

            ColumnsSummaryPropertiesControl V = new ColumnsSummaryPropertiesControl(_properties.ColumnsSummaryProperties, AvailableColumnsService.Instance.GetColumnsInfo(_properties.VisibleColumns));
            V.Padding = new Padding(0);
            V.Margin = new Padding(0);
            V.Location = new System.Drawing.Point(0, 0);
            V.Size = this.grpSettings.Size;
            V.BackColor = Color.Transparent;
            _columnsSummaryPropertiesControl = V;
            return V;
        }

        private void BtnOK_Click(object sender, System.EventArgs e)
        {
            UnAuthorizedFeatureReason reason = default(UnAuthorizedFeatureReason);

            if (_editSelectedColumns != null)
            {
                if (!AvailableColumnsService.Instance.IsColumnsAuthorized(_editSelectedColumns.editColumnsControl1.GetVisibleColumns().ToList())
                    && !AuthorizationService.Instance.IsAuthorized(FeatureType.MarketWatchColumns, out reason))
                {
                    FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.MarketWatchColumns, this, reason);
                    return;
                }

                _editSelectedColumns.GetProperties();
            }


            if (_columnsColorSettingPanel != null)
            {
                _columnsColorSettingPanel.GetProperties();
            }

            if (_advancedSettingPanel != null)
            {
                _advancedSettingPanel.GetProperties();
            }

            if (_filterLogPanel != null)
            {
                _filterLogPanel.GetProperties();
            }

            if (_columnsSummaryPropertiesControl != null)
            {
                _columnsSummaryPropertiesControl.GetProperties();
            }
            DialogResult = DialogResult.OK;
        }

        private void BtnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
