/*
 * Shows a modal settings dialog for an orders table, with three pages: show or hide columns,
 * column colors, and a columns summary. The list on the left picks which page appears inside the
 * group box. The combo box below picks whether settings apply to this stock only or to future
 * orders tables. Each page control is built on first use from the properties object given to the
 * constructor, and all pages share that object. On each page switch and on OK, every page built so
 * far has GetProperties called. Callers read Properties and ApplyProperties after the dialog
 * closes.
 */
using Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls;
using ObtaRia;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive;
using TickerChartLive_Properties;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.TalsaTro;
using TickerChartLive.Views.Controls;
using TickerChartLive.Views.Controls.ColumnsSummary;
using TickerChartLive.Views.Controls.Trading.TalsaTro.Properties_Controls;
using FenvoVo.Forms;

namespace TickerChartLive.Views.Dialogs.Trading.TalsaTro.Properties_Window
{
    public class TalsaTroMyOrdersPropertiesDialog : CustomDialogBox
    {
        /// <summary>
        /// Scope the caller reads after closing; defaults to AllIntraDayChartsForThisStock and
        /// changes only through the combo box handler.
        /// </summary>
        private ApplyPropertiesTo _applyProperties;
        /// <summary>
        /// Shared properties object that every page control is constructed with; the combo box
        /// handler can replace it with a new instance.
        /// </summary>
        private clsTalsaTroMyOrdersProperties _properties;

        internal CustomComboBox CmboApplyPropertiesTo;

        internal CustomButton BtnOK;

        internal CustomButton BtnCancel;

        internal CustomGroupBox GrpSettings;

        internal CustomListBox LstSettings;
        /// <summary>
        /// The three page fields below stay null until their Control* property is first read, and
        /// the null checks in the handlers rely on that to skip pages that were never built.
        /// </summary>
        private TalsaTroMyOrdersColumnsColorControl _ColumnsColorControl;
        private TalsaTroMyOrdersEditSelectedColumnsControl _EditSelectedColumnsControl;
        private ColumnsSummaryPropertiesControl _ColumnsSummaryProperties;
        private IContainer components;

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

        /// <summary>
        /// Write-only: selects the list item whose Name matches ("EditColumns", "ColumnsColor" or
        /// "ControlColumnsSummary"); an unknown name is ignored and the current selection stays.
        /// </summary>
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

        /// <summary>
        /// Reading ControlColumnsSummary builds the summary page if it does not exist yet, so
        /// setting this before showing the dialog creates that page early.
        /// </summary>
        public int ColumnsSummaryCurrentRow
        {
            set
            {
                ControlColumnsSummary.CurrentRow = value;
            }
        }

        public string ColumnsSummaryCurrentColumn
        {
            set
            {
                ControlColumnsSummary.CurrentColumn = value;
            }
        }

        public clsTalsaTroMyOrdersProperties Properties
        {
            get
            {
                return _properties;
            }
        }

        /// <summary>
        /// The order matters: InitDesigner creates the controls that the later Set* calls and
        /// UpdateLayout touch, and _properties is assigned before any page control can be built
        /// from it.
        /// </summary>
        public TalsaTroMyOrdersPropertiesDialog(clsTalsaTroMyOrdersProperties properties)
        {
            AutoScaleMode = AutoScaleMode.None;
            StartPosition = FormStartPosition.CenterParent;
            InitializeComponent();
            InitDesigner();
            base.IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            _properties = properties;
            // Matches combo index 0, which SetControlsProperties selects.
            ApplyProperties = ApplyPropertiesTo.AllIntraDayChartsForThisStock;
            SetControlsDirection();
            SetControlsText();
            SetControlsProperties();
            UpdateLayout();
        }

        /// <summary>
        /// Creates the controls, wires their events and sets a fixed pixel layout. The list is 175
        /// wide at x=10, and the group box starts at x=191 with width 511, so its right edge is at
        /// 702. That is the same as the Cancel button's right edge (627 + 75).
        /// </summary>
        private void InitDesigner()
        {
            CmboApplyPropertiesTo = new CustomComboBox(null);
            BtnOK = new CustomButton();

            BtnOK.Click += BtnOK_Click;
            BtnCancel = new CustomButton();

            BtnCancel.Click += BtnCancel_Click;
            GrpSettings = new CustomGroupBox();
            LstSettings = new CustomListBox();

            LstSettings.ItemSelected += LstSettings_CurCellChanged;
            SuspendLayout();
            CmboApplyPropertiesTo.BackColor = System.Drawing.Color.Transparent;
            CmboApplyPropertiesTo.Location = new System.Drawing.Point(7, 586);
            CmboApplyPropertiesTo.Name = "CmboApplyPropertiesTo";
            CmboApplyPropertiesTo.SelectedIndex = -1;
            CmboApplyPropertiesTo.SelectedItem = null;
            CmboApplyPropertiesTo.Size = new System.Drawing.Size(288, 23);
            CmboApplyPropertiesTo.TabIndex = 15;
            CmboApplyPropertiesTo.NonResizableFont = true;
            CmboApplyPropertiesTo.ComboBox_SelectedIndexChanged += CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged;
            BtnOK.Location = new System.Drawing.Point(546, 585);
            BtnOK.Name = "BtnOK";
            BtnOK.Size = new System.Drawing.Size(75, 22);
            BtnOK.TabIndex = 13;
            BtnOK.NonResizableFont = true;
            BtnCancel.Location = new System.Drawing.Point(627, 585);
            BtnCancel.Name = "BtnCancel";
            BtnCancel.Size = new System.Drawing.Size(75, 22);
            BtnCancel.TabIndex = 12;
            BtnCancel.NonResizableFont = true;
            GrpSettings.BackColor = System.Drawing.Color.Transparent;
            GrpSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            GrpSettings.Location = new System.Drawing.Point(191, 39);
            GrpSettings.Margin = new System.Windows.Forms.Padding(0);
            GrpSettings.Name = "GrpSettings";
            GrpSettings.Padding = new System.Windows.Forms.Padding(0);
            GrpSettings.Size = new System.Drawing.Size(511, 530);
            GrpSettings.TabIndex = 11;
            GrpSettings.TabStop = false;
            GrpSettings.Text = "";
            LstSettings.BackColor = Main.CurrentTheme.ListBox_BackColor;
            LstSettings.BorderStyle = System.Windows.Forms.BorderStyle.None;
            LstSettings.ItemWidth = 0;
            LstSettings.Location = new System.Drawing.Point(10, 39);
            LstSettings.MultiSelect = false;
            LstSettings.Name = "LstSettings";
            LstSettings.Padding = new System.Windows.Forms.Padding(4);
            LstSettings.SelectedIndex = -1;
            LstSettings.SelectedItem = null;
            LstSettings.ShowTick = false;
            LstSettings.ShowVerticalScroll = true;
            LstSettings.Size = new System.Drawing.Size(175, 530);
            LstSettings.TabIndex = 10;
            LstSettings.TickDisplayMode = FenvoVo.CustomControls.TickDisplayMode.SelectedOnly;
            LstSettings.TickImage = null;
            LstSettings.NonResizableFont = true;
            Controls.Add(CmboApplyPropertiesTo);
            Controls.Add(BtnOK);
            Controls.Add(BtnCancel);
            Controls.Add(GrpSettings);
            Controls.Add(LstSettings);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Right-to-left is switched on only when GlobalFlags.IsArabic is set; otherwise the form
        /// keeps its default direction.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }
            RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            TitleText = "TXT_ORDERS_SETTINGS".ArabizingFormText(31);
            BtnOK.Text = "TXT_BTN_OK".ArabizingFormText(29);
            BtnCancel.Text = "TXT_BTN_CANCEL".ArabizingFormText(30);
        }

        private void SetControlsProperties()
        {
            LstSettings.Width = LstSettings.Width;
            // Each item's Name is the key tested in LstSettings_CurCellChanged and CurrentTab; the
            // add order sets the list order, so index 0 is EditColumns.
            this.AddNewWatchListToAvailableWatchlist("EditColumns", "ORDERS_PROPERTIES_SHOW_HIDE_COLUMNS".ArabizingFormText(37), Main.CurrentTheme.MarketWatch_Properties_Image_EditColumns);
            this.AddNewWatchListToAvailableWatchlist("ColumnsColor", "ORDERS_PROPERTIES_COLUMNS_COLOR".ArabizingFormText(36), Main.CurrentTheme.MarketWatch_Properties_Image_ColumnsColor);
            this.AddNewWatchListToAvailableWatchlist("ControlColumnsSummary", "COLUMNS_SUMMARY".ArabizingFormText(0), Main.CurrentTheme.Columns_Summary_Icon);
            LstSettings.SelectedIndex = 0;
            // The combo index is what the selection handler tests: index 0 maps to
            // AllIntraDayChartsForThisStock and index 1 to TheseOrdersStockOnlyAndFutureOnes.
            // Reordering these adds changes which choice triggers the warning.
            CmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(Common.ConversionUtils.ToString(ApplyPropertiesTo.AllIntraDayChartsForThisStock), "APPLY_TO_THIS_STOCK_ONLY".ArabizingFormText(87)));
            CmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(Common.ConversionUtils.ToString(ApplyPropertiesTo.TheseOrdersStockOnlyAndFutureOnes), "APPLY_TO_FUTURE_ORDERS_TABLES_ONLY".ArabizingFormText(88)));
            // If this raises the selection handler, index 0 takes its branch with no prompt, so
            // opening the dialog never shows the warning.
            CmboApplyPropertiesTo.SelectedIndex = 0;
        }

        /// <summary>
        /// In Arabic mode, mirrors the five top-level controls so the list and buttons sit on the
        /// opposite side; other modes keep the layout from InitDesigner.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }
            ControlMirroringUtils.MirrorControls(new Control[]
            {
                this.LstSettings,
                this.GrpSettings,
                this.CmboApplyPropertiesTo,
                this.BtnOK,
                this.BtnCancel
            }, false, false);
        }

        /// <summary>
        /// Adds one page entry: settingKey becomes the item Name used for matching, settingName is
        /// the shown label, img its icon.
        /// </summary>
        private void AddNewWatchListToAvailableWatchlist(string settingKey, string settingName, Image img)
        {
            CustomListBoxItem watchListItem = new CustomListBoxItem();
            watchListItem.Name = settingKey;
            watchListItem.Text = settingName;
            watchListItem.Image = img;
            LstSettings.Items.Add(watchListItem);
        }

        /// <summary>
        /// First calls GetProperties on each page built so far. Then it adds all three pages to the
        /// group box, refreshes each from _properties and hides it, and finally shows and refreshes
        /// only the chosen page. Example: moving from EditColumns to the summary page runs the edit
        /// page's GetProperties before the summary is rebuilt. The summary is then rebuilt from
        /// whatever _properties.VisibleColumns holds at that point.
        /// </summary>
        private void LstSettings_CurCellChanged(object sender, CustomListBox.ItemActionEventArgs e)
        {
            string key = e.Item.Name;
            GrpSettings.Padding = new System.Windows.Forms.Padding(0);
            GrpSettings.Margin = new System.Windows.Forms.Padding(0);
            if (_EditSelectedColumnsControl != null)
            {
                _EditSelectedColumnsControl.GetProperties();
            }
            if (_ColumnsColorControl != null)
            {
                _ColumnsColorControl.GetProperties();
            }
            if (_ColumnsSummaryProperties != null)
            {
                _ColumnsSummaryProperties.GetProperties();
            }
            // Reading ControlColumnsColor, ControlEditColumns and ControlColumnsSummary here
            // creates any missing page, so after the first selection event all three exist.
            GrpSettings.Controls.Add(this.ControlColumnsColor);
            ControlColumnsColor.SetProperties();
            ControlColumnsColor.Visible = false;
            GrpSettings.Controls.Add(this.ControlEditColumns);
            ControlEditColumns.ReloadProperties();
            ControlEditColumns.Visible = false;
            GrpSettings.Controls.Add(this.ControlColumnsSummary);
            ControlColumnsSummary.SetProperties(TalsaTroAvailableColumns.Instance.GetColumnsInfo(_properties.VisibleColumns));
            ControlColumnsSummary.Visible = false;
            // A key other than the three known ones leaves every page hidden.
            if (!(key == "ColumnsColor"))
            {
                if (key == "EditColumns")
                {
                    ControlEditColumns.Visible = true;
                    ControlEditColumns.ReloadProperties();
                }
                else if (key == "ControlColumnsSummary")
                {
                    ControlColumnsSummary.Visible = true;
                    ControlColumnsSummary.SetProperties(TalsaTroAvailableColumns.Instance.GetColumnsInfo(_properties.VisibleColumns));
                }
            }
            else
            {
                ControlColumnsColor.Visible = true;
                ControlColumnsColor.SetProperties();
            }
        }

        /// <summary>
        /// Index 0 just sets the scope. Any other index asks a Yes/No question first. Any answer
        /// other than Yes puts the combo back to 0 with SelectedIndexWithoutEvetns, so this handler
        /// is not run again for the revert.
        /// </summary>
        private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CmboApplyPropertiesTo.SelectedIndex == 0)
            {
                ApplyProperties = ApplyPropertiesTo.AllIntraDayChartsForThisStock;
                return;
            }
            if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams("TXT_IMPORTANT_INFO".ArabizingFormText(0), "", "TXT_APPLY_ON_ALL_ORDERS_TABLES_WARNING".ArabizingFormText(85)), this, false) != DialogResult.Yes)
            {
                CmboApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
                CmboApplyPropertiesTo.Refresh();
                return;
            }
            // On Yes, _properties becomes a newly constructed instance rather than the edited one.
            // The page controls still hold the object they were built with, and the dialog closes
            // at once with OK, skipping the GetProperties calls of BtnOK_Click.
            clsTalsaTroMyOrdersProperties properties = new clsTalsaTroMyOrdersProperties();
            _properties = properties;
            ApplyProperties = ApplyPropertiesTo.TheseOrdersStockOnlyAndFutureOnes;
            base.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Lazily builds the column colors page on the shared _properties, placed at the group box
        /// origin and sized to fill it; later reads return the same instance.
        /// </summary>
        private TalsaTroMyOrdersColumnsColorControl ControlColumnsColor
        {
            get
            {
                if (_ColumnsColorControl != null)
                {
                    return _ColumnsColorControl;
                }
                _ColumnsColorControl = new TalsaTroMyOrdersColumnsColorControl(_properties);
                _ColumnsColorControl.Padding = new System.Windows.Forms.Padding(0);
                _ColumnsColorControl.Margin = new System.Windows.Forms.Padding(0);
                _ColumnsColorControl.Location = new System.Drawing.Point(0, 0);
                _ColumnsColorControl.Size = GrpSettings.Size;
                _ColumnsColorControl.BackColor = System.Drawing.Color.Transparent;
                return _ColumnsColorControl;
            }
        }

        /// <summary>
        /// Same lazy pattern for the show/hide columns page.
        /// </summary>
        private TalsaTroMyOrdersEditSelectedColumnsControl ControlEditColumns
        {
            get
            {
                if (_EditSelectedColumnsControl != null)
                {
                    return _EditSelectedColumnsControl;
                }
                _EditSelectedColumnsControl = new TalsaTroMyOrdersEditSelectedColumnsControl(_properties);
                _EditSelectedColumnsControl.Padding = new System.Windows.Forms.Padding(0);
                _EditSelectedColumnsControl.Margin = new System.Windows.Forms.Padding(0);
                _EditSelectedColumnsControl.Location = new System.Drawing.Point(0, 0);
                _EditSelectedColumnsControl.Size = GrpSettings.Size;
                _EditSelectedColumnsControl.BackColor = System.Drawing.Color.Transparent;
                return _EditSelectedColumnsControl;
            }
        }

        /// <summary>
        /// Same lazy pattern, but the summary page also receives ColumnsSummaryProperties and
        /// column info for the visible columns as they are at creation; later refreshes go through
        /// SetProperties.
        /// </summary>
        private ColumnsSummaryPropertiesControl ControlColumnsSummary
        {
            get
            {
                if (_ColumnsSummaryProperties != null)
                {
                    return _ColumnsSummaryProperties;
                }
                _ColumnsSummaryProperties = new ColumnsSummaryPropertiesControl(_properties.ColumnsSummaryProperties, TalsaTroAvailableColumns.Instance.GetColumnsInfo(_properties.VisibleColumns));
                _ColumnsSummaryProperties.Padding = new System.Windows.Forms.Padding(0);
                _ColumnsSummaryProperties.Margin = new System.Windows.Forms.Padding(0);
                _ColumnsSummaryProperties.Location = new System.Drawing.Point(0, 0);
                _ColumnsSummaryProperties.Size = GrpSettings.Size;
                _ColumnsSummaryProperties.BackColor = System.Drawing.Color.Transparent;
                return _ColumnsSummaryProperties;
            }
        }

        /// <summary>
        /// Calls GetProperties only on pages that were built, so pages never opened are skipped.
        /// Setting DialogResult to OK on a modally shown form closes it.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            if (_EditSelectedColumnsControl != null)
            {
                _EditSelectedColumnsControl.GetProperties();
            }
            if (_ColumnsColorControl != null)
            {
                _ColumnsColorControl.GetProperties();
            }
            if (_ColumnsSummaryProperties != null)
            {
                _ColumnsSummaryProperties.GetProperties();
            }
            base.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Calls no GetProperties here, but the calls made at earlier page switches have already
        /// run on the shared properties object.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Disposes the designer container only when called from Dispose(), not from a finalizer;
        /// child controls are then handled by the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the 710 by 620 client area that holds the layout from InitDesigner, with the bottom
        /// row of controls at y=585 to 586. The title shown comes from TitleText in
        /// SetControlsText.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            ClientSize = new System.Drawing.Size(710, 620);
            MaximumSize = new System.Drawing.Size(1920, 1040);
            ResumeLayout(false);
            PerformLayout();
            Text = "PropertiesDialog";
        }
    }
}
