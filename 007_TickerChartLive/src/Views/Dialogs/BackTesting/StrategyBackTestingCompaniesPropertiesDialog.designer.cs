using System;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive_Properties;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Views.Controls.BackTesting;

namespace TickerChartLive.Views.Dialogs.BackTesting
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class StrategyBackTestingCompaniesPropertiesDialog : CustomDialogBox
    {
        private clsBackTesting_Screen_Companies_Properties currentProperties;

        internal CustomListBox lstSettings;

        internal CustomGroupBox gbPanel;

        internal CustomButton btnResetDefault;

        internal CustomButton btnOK;

        internal CustomLabel lblApplyPropetiesTo;

        internal CustomComboBox cmbApplyOptions;
        private clsBackTesting_Screen_Companies_Properties defaultProperties;
        private StrategyBackTesting_EditSelectedColumns editSelectedColumnsControl;
        private StrategyBackTestingEditColumnsColorsControl columnsColorsControl;
        private StrategyBackTestingCompaniesGridAdvanceFormatControl advanceFormatControl;

        private global::System.ComponentModel.Container components;

        public ApplyPropertiesTo ApplyProperties
        {
            get { return (ApplyPropertiesTo)Enum.Parse(typeof(ApplyPropertiesTo), ((Common.ExtendedComboBoxItem)cmbApplyOptions.SelectedItem).ItemValue); }
        }

        public string CurrentColumn
        {
            set { GetColumnsColorsControl().CurrentColumn = value; }
        }

        public clsBackTesting_Screen_Companies_Properties Properties
        {
            get { return currentProperties; }
        }

        // The name of the columns page in the settings list, for CurrentTab.
        public const string tab_MarketPerformance_Global = "1";

        public string CurrentTab
        {
            set
            {
                if (lstSettings.Items.ContainsName(value))
                {
                    lstSettings.SelectedItem = lstSettings.Items[value];
                }
            }
        }

        public StrategyBackTestingCompaniesPropertiesDialog(
            clsBackTesting_Screen_Companies_Properties properties)
        {
            AutoScaleMode = AutoScaleMode.None;

            InitializeComponent();
            
            InitDesigner();

            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;

            defaultProperties = new clsBackTesting_Screen_Companies_Properties();

            currentProperties = properties;

            SetControlsDirection();
            SetControlsText();
            setControlsProperties();

            UpdateLayout();
        }

        private void InitDesigner()
        {
            lstSettings = new CustomListBox();
            lstSettings.ItemSelected += lstSettings_CurCellChanged;
            gbPanel = new CustomGroupBox();
            btnResetDefault = new CustomButton();
            btnResetDefault.Click += btnCancel_Click;

            btnOK = new CustomButton();
            btnOK.Click += btnOK_Click;
            lblApplyPropetiesTo = new CustomLabel();
            cmbApplyOptions = new CustomComboBox(null);
            
            this.SuspendLayout();
            // 
            // lstSettings
            // 
            this.lstSettings.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
            this.lstSettings.BorderStyle = BorderStyle.None;
            this.lstSettings.ItemWidth = 0;
            this.lstSettings.Location = new System.Drawing.Point(10, 39);
            this.lstSettings.MultiSelect = false;
            this.lstSettings.Name = "lstSettings";
            this.lstSettings.Padding = new System.Windows.Forms.Padding(4);
            this.lstSettings.SelectedIndex = -1;
            this.lstSettings.SelectedItem = null;
            this.lstSettings.ShowTick = false;
            this.lstSettings.ShowVerticalScroll = true;
            this.lstSettings.Size = new System.Drawing.Size(175, 530);
            this.lstSettings.TabIndex = 4;
            this.lstSettings.TickDisplayMode = FenvoVo.CustomControls.TickDisplayMode.SelectedOnly;
            this.lstSettings.TickImage = null;
            this.lstSettings.NonResizableFont = true;
            // 
            // gbPanel
            // 
            this.gbPanel.BackColor = System.Drawing.Color.Transparent;
            this.gbPanel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.gbPanel.Location = new System.Drawing.Point(191, 39);
            this.gbPanel.Margin = new System.Windows.Forms.Padding(0);
            this.gbPanel.Name = "gbPanel";
            this.gbPanel.Padding = new System.Windows.Forms.Padding(0);
            this.gbPanel.Size = new System.Drawing.Size(511, 530);
            this.gbPanel.TabIndex = 5;
            this.gbPanel.TabStop = false;
            this.gbPanel.Text = "CustomGroupBox1";
            // 
            // btnResetDefault
            // 
            this.btnResetDefault.Location = new System.Drawing.Point(627, 585);
            this.btnResetDefault.Name = "btnResetDefault";
            this.btnResetDefault.Size = new System.Drawing.Size(75, 22);
            this.btnResetDefault.TabIndex = 6;
            this.btnResetDefault.NonResizableFont = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(546, 585);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 22);
            this.btnOK.TabIndex = 7;
            this.btnOK.NonResizableFont = true;
            // 
            // lblApplyPropetiesTo
            // 
            this.lblApplyPropetiesTo.AutoSize = true;
            this.lblApplyPropetiesTo.BackColor = System.Drawing.Color.Transparent;
            this.lblApplyPropetiesTo.Location = new System.Drawing.Point(7, 588);
            this.lblApplyPropetiesTo.Name = "lblApplyPropetiesTo";
            this.lblApplyPropetiesTo.Size = new System.Drawing.Size(128, 18);
            this.lblApplyPropetiesTo.TabIndex = 8;
            this.lblApplyPropetiesTo.Text = "CustomLabel1";
            this.lblApplyPropetiesTo.NonResizableFont = true;
            // 
            // Me.cmbApplyOptions
            // 
            this.cmbApplyOptions.BackColor = System.Drawing.Color.Transparent;
            this.cmbApplyOptions.Location = new System.Drawing.Point(141, 584);
            this.cmbApplyOptions.Name = "cmbApplyOptions";
            this.cmbApplyOptions.SelectedIndex = -1;
            this.cmbApplyOptions.SelectedItem = null;
            this.cmbApplyOptions.Size = new System.Drawing.Size(288, 24);
            this.cmbApplyOptions.TabIndex = 9;
            this.cmbApplyOptions.NonResizableFont = true;
            this.Controls.Add(this.cmbApplyOptions);
            this.Controls.Add(this.lblApplyPropetiesTo);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnResetDefault);
            this.Controls.Add(this.gbPanel);
            this.Controls.Add(this.lstSettings);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void SetControlsDirection()
        {
            if (!Common.GlobalFlags.IsArabic)
            {
                return;
            }

            this.RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            this.TitleText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(this.Name, 0);
            this.lblApplyPropetiesTo.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(this.lblApplyPropetiesTo.Name, 38);
            this.btnOK.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(this.btnOK.Name, 29);
            this.btnResetDefault.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(this.btnResetDefault.Name, 30);
        }

        private void setControlsProperties()
        {
            lstSettings.Width = lstSettings.Width;
            AddNewWatchListToAvailableWatchlist("1", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Edit_selected_Columns", 37), ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_EditColumns);
            AddNewWatchListToAvailableWatchlist("2", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Columns_Colors", 66), ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_ColumnsColor);
            AddNewWatchListToAvailableWatchlist("3", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Advanced_Setting_Dialog", 35), ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_Advanced_Setting);
            lstSettings.SelectedIndex = 0;

            this.cmbApplyOptions.Items.Add(new Common.ExtendedComboBoxItem(ApplyPropertiesTo.ThisWindow.ToString(), TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(cmbApplyOptions.Name, 39)));
            this.cmbApplyOptions.Items.Add(new Common.ExtendedComboBoxItem(ApplyPropertiesTo.AllWindows.ToString(), TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText(cmbApplyOptions.Name, 40)));
            this.cmbApplyOptions.SelectedIndex = 0;
        }

        private void UpdateLayout()
        {
            if (!Common.GlobalFlags.IsArabic)
            {
                return;
            }

            this.lstSettings.Location = new Point(this.Width - this.lstSettings.Size.Width - this.lstSettings.Location.X, this.lstSettings.Location.Y);
            this.gbPanel.Location = new Point(this.Width - this.gbPanel.Size.Width - this.gbPanel.Location.X, this.gbPanel.Location.Y);
            this.lblApplyPropetiesTo.Location = new Point(this.Width - this.lblApplyPropetiesTo.Size.Width - this.lblApplyPropetiesTo.Location.X, this.lblApplyPropetiesTo.Location.Y);
            cmbApplyOptions.Location = new Point(this.Width - this.cmbApplyOptions.Size.Width - this.cmbApplyOptions.Location.X, this.cmbApplyOptions.Location.Y);
            btnOK.Location = new Point(this.Width - btnOK.Size.Width - this.btnOK.Location.X, this.btnOK.Location.Y);
            btnResetDefault.Location = new Point(this.Width - btnResetDefault.Size.Width - this.btnResetDefault.Location.X, this.btnResetDefault.Location.Y);
        }

        private void AddNewWatchListToAvailableWatchlist(string settingKey, string settingName, System.Drawing.Image img)
        {
            CustomListBoxItem wrapperItem = new CustomListBoxItem();
            wrapperItem.Name = settingKey;
            wrapperItem.Text = settingName;
            wrapperItem.Image = img;
            lstSettings.Items.Add(wrapperItem);
        }

        private void lstSettings_CurCellChanged(object sender, CustomListBox.ItemActionEventArgs e)
        {
            string key = e.Item.Name;

            gbPanel.Padding = new Padding(0);
            gbPanel.Margin = new Padding(0);

            if (this.editSelectedColumnsControl != null)
            {
                this.currentProperties.VisibleColumns = this.editSelectedColumnsControl.GetProperties();
            }
            if (this.columnsColorsControl != null)
            {
                this.columnsColorsControl.GetProperties();
                this.currentProperties.ColumnsColors = this.columnsColorsControl._columnsColors;
            }
            if (this.advanceFormatControl != null)
            {
                this.advanceFormatControl.GetProperties();
            }
            this.editSelectedColumnsControl = this.GetEditSelectedColumnsControl();
            this.gbPanel.Controls.Add(this.editSelectedColumnsControl);
            this.editSelectedColumnsControl.ReloadProperties();

            this.columnsColorsControl = this.GetColumnsColorsControl();
            this.gbPanel.Controls.Add(this.columnsColorsControl);
            this.columnsColorsControl.SetProperties(this.currentProperties.VisibleColumns);

            this.advanceFormatControl = this.GetAdvanceFormatControl();
            this.gbPanel.Controls.Add(this.advanceFormatControl);
            this.advanceFormatControl.SetProperties();

            this.editSelectedColumnsControl.Visible = false;
            this.columnsColorsControl.Visible = false;
            this.advanceFormatControl.Visible = false;

            switch (key)
            {
                case "1":
                    this.editSelectedColumnsControl.Visible = true;
                    this.editSelectedColumnsControl.ReloadProperties();
                    break;
                case "2":
                    this.columnsColorsControl.Visible = true;
                    this.columnsColorsControl.SetProperties(this.currentProperties.VisibleColumns);
                    break;
                case "3":
                    this.advanceFormatControl.Visible = true;
                    this.advanceFormatControl.SetProperties();
                    break;
            }
        }

        private StrategyBackTesting_EditSelectedColumns GetEditSelectedColumnsControl()
        {
            if (editSelectedColumnsControl != null)
            {
                return editSelectedColumnsControl;
            }

            var availableColumns = TickerChartLive.Services.AvailableColumns.AvailableColumnsService.Instance.
                GetAllColumnsInfo(TickerChartLive.Services.AvailableColumns.ColumnOwner.StrategyBackTestingCompanies,
                                  TickerChartLive.Services.AvailableColumns.AvailableColumnCategory.None);
            this.editSelectedColumnsControl = new StrategyBackTesting_EditSelectedColumns(availableColumns, this.defaultProperties.VisibleColumns, this.currentProperties.VisibleColumns);
            this.editSelectedColumnsControl.Padding = new Padding(0);
            this.editSelectedColumnsControl.Margin = new Padding(0);
            this.editSelectedColumnsControl.Location = new System.Drawing.Point(0, 0);
            this.editSelectedColumnsControl.Size = this.gbPanel.Size;
            this.editSelectedColumnsControl.BackColor = System.Drawing.Color.Transparent;
            return this.editSelectedColumnsControl;
        }

        private StrategyBackTestingEditColumnsColorsControl GetColumnsColorsControl()
        {
            if (this.columnsColorsControl != null)
            {
                return this.columnsColorsControl;
            }

            this.columnsColorsControl = new StrategyBackTestingEditColumnsColorsControl(this.currentProperties.VisibleColumns, this.currentProperties.ColumnsColors, this.defaultProperties.ColumnsColors);
            this.columnsColorsControl.Padding = new Padding(0);
            this.columnsColorsControl.Margin = new Padding(0);
            this.columnsColorsControl.Location = new System.Drawing.Point(0, 0);
            this.columnsColorsControl.Size = this.gbPanel.Size;
            this.columnsColorsControl.BackColor = System.Drawing.Color.Transparent;
            return this.columnsColorsControl;
        }

        private StrategyBackTestingCompaniesGridAdvanceFormatControl GetAdvanceFormatControl()
        {
            if (this.advanceFormatControl != null)
            {
                return this.advanceFormatControl;
            }

            this.advanceFormatControl = new StrategyBackTestingCompaniesGridAdvanceFormatControl(this.currentProperties);
            this.advanceFormatControl.Padding = new Padding(0);
            this.advanceFormatControl.Margin = new Padding(0);
            this.advanceFormatControl.Location = new System.Drawing.Point(0, 0);
            this.advanceFormatControl.Size = this.gbPanel.Size;
            this.advanceFormatControl.BackColor = System.Drawing.Color.Transparent;
            return this.advanceFormatControl;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (this.editSelectedColumnsControl != null)
            {
                this.currentProperties.VisibleColumns = this.editSelectedColumnsControl.GetProperties();
            }
            if (this.columnsColorsControl != null)
            {
                this.columnsColorsControl.GetProperties();
                this.currentProperties.ColumnsColors = this.columnsColorsControl._columnsColors;
            }
            if (this.advanceFormatControl != null)
            {
                this.advanceFormatControl.GetProperties();
            }

            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CommonPropertiesDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(710, 620);
            this.MaximumSize = new System.Drawing.Size(1920, 1040);
            this.Name = "CommonPropertiesDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
