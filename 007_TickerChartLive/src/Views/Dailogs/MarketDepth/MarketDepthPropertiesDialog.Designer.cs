using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.ColumnsSummary;
using TickerChartLive.Views.Controls.MarketDepth;
using TickerChartLive.Views.Dialogs.RestoreScreenPropertiesToDefault;
using TickerChartLive_Properties;
using static ObtaRia.Main;

namespace TickerChartLive.Views.Dailogs.MarketDepth
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated]
    public class MarketDepthPropertiesDialog : CustomDialogBox
    {
        public ApplyPropertiesTo ApplyProperties
        {
            get { return applyPropertiesTo; }
            set { applyPropertiesTo = value; }
        }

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

        public int ColumnsSummaryCurrentRow
        {
            set { getColumnSummaryControl().CurrentRow = value; }
        }

        public string ColumnsSummaryCurrentColumn
        {
            set { getColumnSummaryControl().CurrentColumn = value; }
        }

        public clsMarketDepthProperties Properties
        {
            get { return properties; }
        }

        private Container components;

        private clsMarketDepthProperties properties;

        private AvailableColumnInfo[] avaliableColumns;

        private ApplyPropertiesTo applyPropertiesTo;

        private bool isByOrder;

        private CustomListBox lstSettings;

        private CustomGroupBox panelPropertiesDetails;

        internal CustomComboBox cmboApplyPropertiesTo;

        internal CustomButton btnOK;

        internal CustomButton btnCancel;

        private MarketDepthGeneralSettingsControl marketDepthGeneralSettingsControl;

        private ColumnsSummaryPropertiesControl columnsSummaryPropertiesControl;

        public MarketDepthPropertiesDialog(clsMarketDepthProperties properties, bool isByOrder)
        {
            this.isByOrder = isByOrder;
            ApplyProperties = ApplyPropertiesTo.Window;
            InitializeComponent();
            InitDesigner();
            if (this.isByOrder)
            {
                this.avaliableColumns =
                    AvailableColumnsService.Instance.GetAllColumnsInfo(ColumnOwner.MarketDepthByOrder,
                        AvailableColumnCategory.None);
            }
            else
            {
                this.avaliableColumns =
                    AvailableColumnsService.Instance.GetAllColumnsInfo(ColumnOwner.MarketDepthByPrice,
                        AvailableColumnCategory.None);
            }

            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            this.properties = properties;
            SetControlsDirection();
            SetControlsText();
            SetControlsProperties();
            UpdateLayout();
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6.0f, 13.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new Size(710, 620);
            MaximizeBox = false;
            MaximumSize = new Size(1920, 1040);
            MinimizeBox = false;
            Name = "MarketDepthPropertiesDialog";
            ShowIcon = false;
        }


        private void InitDesigner()
        {
            this.lstSettings = new CustomListBox();
            this.lstSettings.ItemSelected += LstSettings_CurCellChanged;
            this.panelPropertiesDetails = new CustomGroupBox();
            this.cmboApplyPropertiesTo = new CustomComboBox((Font)null);
            this.btnOK = new CustomButton();
            this.btnOK.Click += BtnOK_Click;
            this.btnCancel = new CustomButton();
            this.btnCancel.Click += BtnCancel_Click;
            SuspendLayout();
            this.lstSettings.BackColor = CurrentTheme.ListBox_BackColor;
            this.lstSettings.BorderStyle = BorderStyle.None;
            this.lstSettings.ItemWidth = 0;
            this.lstSettings.Location = new Point(10, 39);
            this.lstSettings.MultiSelect = false;
            this.lstSettings.Name = "lstSettings";
            this.lstSettings.Padding = new Padding(4);
            this.lstSettings.SelectedIndex = -1;
            this.lstSettings.SelectedItem = null;
            this.lstSettings.ShowTick = false;
            this.lstSettings.ShowVerticalScroll = true;
            this.lstSettings.Size = new Size(175, 530);
            this.lstSettings.TickDisplayMode = TickDisplayMode.SelectedOnly;
            this.lstSettings.TickImage = null;
            this.lstSettings.NonResizableFont = true;
            this.panelPropertiesDetails.BackColor = Color.Transparent;
            this.panelPropertiesDetails.FlatStyle = FlatStyle.Flat;
            this.panelPropertiesDetails.Location = new Point(191, 39);
            this.panelPropertiesDetails.Margin = new Padding(0);
            this.panelPropertiesDetails.Name = "panelPropertiesDetails";
            this.panelPropertiesDetails.Padding = new Padding(0);
            this.panelPropertiesDetails.Size = new Size(511, 530);
            this.panelPropertiesDetails.TabStop = false;
            this.panelPropertiesDetails.Text = "";
            this.cmboApplyPropertiesTo.BackColor = Color.Transparent;
            this.cmboApplyPropertiesTo.Location = new Point(7, 584);
            this.cmboApplyPropertiesTo.Name = "cmboApplyPropertiesTo";
            this.cmboApplyPropertiesTo.SelectedIndex = -1;
            this.cmboApplyPropertiesTo.SelectedItem = null;
            this.cmboApplyPropertiesTo.Size = new Size(288, 24);
            this.cmboApplyPropertiesTo.TabIndex = 13;
            this.cmboApplyPropertiesTo.NonResizableFont = true;
            this.cmboApplyPropertiesTo.ComboBox_SelectedIndexChanged +=
                CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged;
            this.btnOK.Location = new Point(546, 585);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 22);
            this.btnOK.TabIndex = 11;
            this.btnOK.NonResizableFont = true;
            this.btnCancel.Location = new Point(627, 585);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 22);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.NonResizableFont = true;
            this.Controls.Add(this.panelPropertiesDetails);
            this.Controls.Add(this.lstSettings);
            this.Controls.Add(this.cmboApplyPropertiesTo);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            ResumeLayout(false);
            PerformLayout();
        }

        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }
            this.RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            this.btnOK.Text = TcTextTranslation.ArabizingFormText("OK", 29);
            this.btnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel", 30);
        }

        private void SetControlsProperties()
        {
            lstSettings.Width = lstSettings.Width;
            AddItemToList("cmdBtnGeneralSettings", TcTextTranslation.ArabizingFormText("General Settings", 21),
                CurrentTheme.Application_Settings_Image_GeneralSettings);
            AddItemToList("cmdBtnColumnsSummary", TcTextTranslation.ArabizingFormText("Columns Summary", 0),
                CurrentTheme.Columns_Summary_Icon);
            this.lstSettings.SelectedIndex = 0;
            cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(
                ConversionUtils.ToString(ApplyPropertiesTo.Window),
                TcTextTranslation.ArabizingFormText("Apply To This Window Only", 39)));
            cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(
                ConversionUtils.ToString(ApplyPropertiesTo.AllWindowsViaMarketWatch),
                TcTextTranslation.ArabizingFormText("Apply To All Market Watch Windows", 40)));
            cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(
                ConversionUtils.ToString(
                    ApplyPropertiesTo.RestoreToDefault),
                TcTextTranslation.ArabizingFormText("Restore to Default", 88)));
            cmboApplyPropertiesTo.SelectedIndex = 0;
        }

        private void AddItemToList(string settingKey, string settingName, Image img)
        {
            CustomListBoxItem it = new CustomListBoxItem();
            it.Name = settingKey;
            it.Text = settingName;
            it.Image = img;
            lstSettings.Items.Add(it);
        }

        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }
            ControlMirroringUtils.MirrorControls(new Control[]
            {
                this.lstSettings,
                this.panelPropertiesDetails,
                this.cmboApplyPropertiesTo,
                this.btnOK,
                this.btnCancel
            }, false, false);
        }


        private void LstSettings_CurCellChanged(object sender, CustomListBox.ItemActionEventArgs e)
        {
            string selectedOption = e.Item.Name;
            this.panelPropertiesDetails.Padding = new Padding(0);
            this.panelPropertiesDetails.Margin = new Padding(0);
            if (this.marketDepthGeneralSettingsControl != null)
            {
                this.marketDepthGeneralSettingsControl.GetProperties();
            }

            if (this.columnsSummaryPropertiesControl != null)
            {
                this.columnsSummaryPropertiesControl.GetProperties();
            }

            this.marketDepthGeneralSettingsControl = getGeneralSettingsControl();
            this.panelPropertiesDetails.Controls.Add(this.marketDepthGeneralSettingsControl);
            this.marketDepthGeneralSettingsControl.SetProperties();
            this.marketDepthGeneralSettingsControl.Visible = false;
            this.columnsSummaryPropertiesControl = getColumnSummaryControl();
            this.panelPropertiesDetails.Controls.Add(this.columnsSummaryPropertiesControl);
            this.columnsSummaryPropertiesControl.SetProperties(this.GetUpdatedMarketDepthColumns(avaliableColumns));
            this.columnsSummaryPropertiesControl.Visible = false;
            switch (selectedOption)
            {
                case "cmdBtnGeneralSettings":
                    this.marketDepthGeneralSettingsControl.Visible = true;
                    this.marketDepthGeneralSettingsControl.SetProperties();
                    break;
                case "cmdBtnColumnsSummary":
                    this.columnsSummaryPropertiesControl.Visible = true;
                    this.columnsSummaryPropertiesControl.SetProperties(
                        this.GetUpdatedMarketDepthColumns(avaliableColumns));
                    break;
            }
        }

        private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmboApplyPropertiesTo.SelectedIndex == 0)
            {
                ApplyProperties = ApplyPropertiesTo.Window;
            }
            else if (this.cmboApplyPropertiesTo.SelectedIndex == 1)
            {
                ApplyProperties = ApplyPropertiesTo.AllWindowsViaMarketWatch;
            }
            else
            {
                RestorePropertiestoDefaultDialog restorePropertiestoDefault = new RestorePropertiestoDefaultDialog();
                if (restorePropertiestoDefault.ShowDialog() != DialogResult.OK)
                {
                    ApplyProperties = ApplyPropertiesTo.Window;
                    cmboApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
                    cmboApplyPropertiesTo.Refresh();
                    return;
                }

                if (this.properties.GetType() == typeof(clsMarketDepthByPriceProperties))
                {
                    clsMarketDepthByPriceProperties tempProperties = new clsMarketDepthByPriceProperties();
                    this.properties = tempProperties;
                }
                else if (this.properties.GetType() == typeof(clsMarketDepthByOrderProperties))
                {
                    clsMarketDepthByOrderProperties tempProperties = new clsMarketDepthByOrderProperties();
                    this.properties = tempProperties;
                }

                ApplyProperties = restorePropertiestoDefault.ApplyProperties;
                DialogResult = DialogResult.OK;
                this.Close();
            }
        }


        private MarketDepthGeneralSettingsControl getGeneralSettingsControl()
        {
            if (this.marketDepthGeneralSettingsControl != null)
            {
                return this.marketDepthGeneralSettingsControl;
            }

            this.marketDepthGeneralSettingsControl = new MarketDepthGeneralSettingsControl(this.properties);
            this.marketDepthGeneralSettingsControl.Padding = new Padding(0);
            this.marketDepthGeneralSettingsControl.Margin = new Padding(0);
            this.marketDepthGeneralSettingsControl.Location = new Point(0, 0);
            this.marketDepthGeneralSettingsControl.Size = this.panelPropertiesDetails.Size;
            this.marketDepthGeneralSettingsControl.BackColor = Color.Transparent;
            return this.marketDepthGeneralSettingsControl;
        }

        private ColumnsSummaryPropertiesControl getColumnSummaryControl()
        {
            if (this.columnsSummaryPropertiesControl != null)
            {
                return this.columnsSummaryPropertiesControl;
            }

            this.columnsSummaryPropertiesControl =
                new ColumnsSummaryPropertiesControl(this.properties.ColumnsSummaryProperties, avaliableColumns);
            this.columnsSummaryPropertiesControl.Padding = new Padding(0);
            this.columnsSummaryPropertiesControl.Margin = new Padding(0);
            this.columnsSummaryPropertiesControl.Location = new Point(0, 0);
            this.columnsSummaryPropertiesControl.Size = this.panelPropertiesDetails.Size;
            this.columnsSummaryPropertiesControl.BackColor = Color.Transparent;
            return this.columnsSummaryPropertiesControl;
        }

        private AvailableColumnInfo[] GetUpdatedMarketDepthColumns(AvailableColumnInfo[] avaliableColumns)
        {
            AvailableColumnInfo updatedColumn = null;
            List<AvailableColumnInfo> columns = new List<AvailableColumnInfo>();
            foreach (AvailableColumnInfo columnInfo in avaliableColumns)
            {
                switch (columnInfo.Name)
                {
                    case "bid":
                        if (!this.properties.ShowInVerticalView)
                        {
                            updatedColumn = new AvailableColumnInfo(columnInfo.Category,
                                columnInfo.Name, TcTextTranslation.ArabizingFormText("Buy", 1),
                                columnInfo.ValueType, columnInfo.ValueFormat, columnInfo.Owners,
                                columnInfo.Width, columnInfo.ThemeColor, columnInfo.MarketWatchDoubleClickWindow, columnInfo.ColumnUsedFont);
                            columns.Add(updatedColumn);
                        }

                        break;
                    case "buyQtu":
                        if (!this.properties.ShowInVerticalView)
                        {
                            updatedColumn = new AvailableColumnInfo(columnInfo.Category,
                                columnInfo.Name, TcTextTranslation.ArabizingFormText("Buy Qty", 2),
                                columnInfo.ValueType, columnInfo.ValueFormat, columnInfo.Owners,
                                columnInfo.Width, columnInfo.ThemeColor, columnInfo.MarketWatchDoubleClickWindow, columnInfo.ColumnUsedFont);
                            columns.Add(updatedColumn);
                        }

                        break;
                    case "price":
                        if (this.properties.ShowInVerticalView)
                        {
                            updatedColumn = new AvailableColumnInfo(columnInfo.Category, columnInfo.Name,
                                columnInfo.Caption,
                                columnInfo.ValueType, columnInfo.ValueFormat, columnInfo.Owners, columnInfo.Width,
                                columnInfo.ThemeColor, columnInfo.MarketWatchDoubleClickWindow, columnInfo.ColumnUsedFont);
                            columns.Add(updatedColumn);
                        }

                        break;
                    case "ofer":
                        if (!this.properties.ShowInVerticalView)
                        {
                            updatedColumn = new AvailableColumnInfo(columnInfo.Category,
                                columnInfo.Name, columnInfo.Caption,
                                columnInfo.ValueType, columnInfo.ValueFormat, columnInfo.Owners,
                                columnInfo.Width, columnInfo.ThemeColor, columnInfo.MarketWatchDoubleClickWindow, columnInfo.ColumnUsedFont);
                            columns.Add(updatedColumn);
                        }

                        break;
                    case "sellQtu":
                        if (!this.properties.ShowInVerticalView)
                        {
                            updatedColumn = new AvailableColumnInfo(columnInfo.Category,
                                columnInfo.Name, columnInfo.Caption,
                                columnInfo.ValueType, columnInfo.ValueFormat, columnInfo.Owners,
                                columnInfo.Width, columnInfo.ThemeColor, columnInfo.MarketWatchDoubleClickWindow, columnInfo.ColumnUsedFont);
                            columns.Add(updatedColumn);
                        }

                        break;
                    case "ofVol":
                        if (this.properties.ShowInVerticalView)
                        {
                            updatedColumn = new AvailableColumnInfo(columnInfo.Category,
                                columnInfo.Name, columnInfo.Caption,
                                columnInfo.ValueType, columnInfo.ValueFormat, columnInfo.Owners,
                                columnInfo.Width, columnInfo.ThemeColor, columnInfo.MarketWatchDoubleClickWindow, columnInfo.ColumnUsedFont);
                            columns.Add(updatedColumn);
                        }

                        break;
                }
            }

            if (columns.Count > 0)
            {
                return columns.ToArray();
            }

            return null;
        }

        private void BtnOK_Click(System.Object sender, System.EventArgs e)
        {
            PropertiesLogging();
            if (this.marketDepthGeneralSettingsControl != null)
            {
                this.marketDepthGeneralSettingsControl.GetProperties();
            }

            if (this.columnsSummaryPropertiesControl != null)
            {
                this.columnsSummaryPropertiesControl.GetProperties();
            }

            DialogResult = DialogResult.OK;
        }

        private void PropertiesLogging()
        {
            if (this.isByOrder)
            {
                if (this.properties.ShowVolumeBars)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.
                        ShowDepthByOrderVolumeBars, "", "");
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.
                        HideDepthByOrderVolumeBars, "", "");
                }

                if (this.properties.ShowDepthMeter)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.
                        ShowDepthByOrderMeter, "", "");
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.
                        HideDepthByOrderMeter, "", "");
                }

                if (this.properties.ShowInVerticalView)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.
                        ShowDepthByOrderVerticalView, "", "");
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.
                        ShowDepthByOrderHorizontalView, "", "");
                }

                if (this.properties.ShowGradualBackgroundColors)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.
                        ShowDepthByOrderGradualColors, "", "");
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.
                        HideDepthByOrderGradualColors, "", "");
                }

                if (this.properties.ShowCompanySummaryBar)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.
                        ShowDepthByOrderCompanySummary, "", "");
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.
                        HideDepthByOrderCompanySummary, "", "");
                }
            }
            else
            {
                if (this.properties.ShowVolumeBars)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.
                        ShowDepthByPriceVolumeBars, "", "");
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.
                        HideDepthByPriceVolumeBars, "", "");
                }

                if (this.properties.ShowDepthMeter)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.
                        ShowDepthByPriceMeter, "", "");
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.
                        HideDepthByPriceMeter, "", "");
                }

                if (this.properties.ShowInVerticalView)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.
                        ShowDepthByPriceVerticalView, "", "");
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.
                        ShowDepthByPriceHorizontalView, "", "");
                }

                if (this.properties.ShowGradualBackgroundColors)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.
                        ShowDepthByPriceGradualColors, "", "");
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.
                        HideDepthByPriceGradualColors, "", "");
                }

                if (this.properties.ShowCompanySummaryBar)
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.
                        ShowDepthByPriceCompanySummary, "", "");
                }
                else
                {
                    ServerLogger.Instance.LogAction(ServerLogMessageType.
                        HideDepthByPriceCompanySummary, "", "");
                }
            }
        }

        private void BtnCancel_Click(System.Object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
