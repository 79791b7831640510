/*
 * Builds a fixed-size settings dialog for a trades grid: a list on the left names four settings
 * pages, and the selected page is shown inside a group box on the right. All four page controls
 * are created lazily, share the one properties object passed to the constructor, and are rebuilt
 * or refreshed on each list selection. A combo box picks whether the result applies to the current
 * screen or to all screens, or restores defaults through a second dialog. OK calls GetProperties
 * on every page already created and returns OK, so callers should read Properties and
 * ApplyProperties only after the dialog has closed.
 */
using Common;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.ColumnsSummary;
using TickerChartLive.Views.Controls.CompanyTrades;
using TickerChartLive_Properties;
using TickerChartLive.Services.DisableConfuserRenaming;

namespace TickerChartLive.Views.Dailogs.CompanyTrades
{
    public class CompanyTradesPropertiesDialog : CustomDialogBox
    {
        private Container components = null;
        /// <summary>
        /// Starts at the enum's zero value; the constructor then sets CurrentScreenOnly, and the
        /// combo handler keeps it in step with the selected combo index.
        /// </summary>
        private ApplyPropertiesTo _applyProperties = 0;
        /// <summary>
        /// Shared by reference with every page control, which each receive it when first created;
        /// the restore-defaults path replaces it with a new default instance.
        /// </summary>
        private clsCompanyTradeProperties _properties;
        private CustomListBox lstVisibleSetting;
        private CustomGroupBox groupBox;
        private CustomComboBox cmboApplyPropertiesTo;
        private CustomButton btnOk;
        private CustomButton btnCancel;
        private CompanyTradesGridAdvanceFormatControl _tradesGridAdvanceFormatControl;
        private CompanyTradesColumnColorControl _tradesColumnColorControl;
        private CompanyTradesEditSelectedColumnsControl _tradesEditSelectedColumnsControl;
        private ColumnsSummaryPropertiesControl _columnsSummaryPropertiesControl;

        /// <summary>
        /// Releases the designer container when disposing, then lets the base dialog dispose its
        /// own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CompanyTradesPropertiesDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(710, 620);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1920, 1040);
            this.MinimizeBox = false;
            this.Name = "CompanyTradesPropertiesDialog";
            this.ShowIcon = false;
            this.Text = "تخصيص قائمة الصفقات";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        #region Properties

        public ApplyPropertiesTo ApplyProperties
        {
            get { return _applyProperties; }
            set { _applyProperties = value; }
        }

        /// <summary>
        /// Read-only; after a restore to defaults this returns a new default object, not the one
        /// the constructor received.
        /// </summary>
        public clsCompanyTradeProperties Properties
        {
            get { return _properties; }
        }

        /// <summary>
        /// Selects the list item with the given name; a name not in the list is ignored and the
        /// current selection stays.
        /// </summary>
        public string CurrentTab
        {
            set
            {
                if (lstVisibleSetting.Items.ContainsName(value))
                    lstVisibleSetting.SelectedItem = lstVisibleSetting.Items[value];
            }
        }

        /// <summary>
        /// Goes through the lazy getter, so the summary page is created on demand and can be set
        /// before its tab was ever shown; _properties must already be assigned.
        /// </summary>
        public int ColumnsSummaryCurrentRow
        {
            set
            {
                GetColumnsSummaryPropertiesControl().CurrentRow = value;
            }
        }

        /// <summary>
        /// Same lazy creation as ColumnsSummaryCurrentRow, passing a column name to the summary
        /// page instead of a row.
        /// </summary>
        public string ColumnsSummaryCurrentColumn
        {
            set
            {
                GetColumnsSummaryPropertiesControl().CurrentColumn = value;
            }
        }
        #endregion

        /// <summary>
        /// The order matters: InitDesigner must create the controls before SetControlsText and
        /// SetControlsProperties touch them, and _properties is assigned before
        /// SetControlsProperties selects the first list item, because the page getters read
        /// _properties when they build a page. UpdateLayout runs last so mirroring sees the final
        /// positions.
        /// </summary>
        public CompanyTradesPropertiesDialog(clsCompanyTradeProperties properties)
        {
            AutoScaleMode = AutoScaleMode.None;
            _applyProperties = ApplyPropertiesTo.CurrentScreenOnly;
            InitializeComponent();
            InitDesigner();
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            _properties = properties;
            SetControlsDirection();
            SetControlsText();
            SetControlsProperties();
            UpdateLayout();
        }
        /// <summary>
        /// Creates and wires the child controls by hand. Layout with a 710-wide client: the list
        /// spans x 10 to 185, the group box x 191 to 702, leaving an 8-pixel right margin. Both
        /// span y 39 to 569, and the combo and buttons sit below at y 584/585. The buttons end at
        /// 621 and 702 with a 6-pixel gap, so Cancel's right edge lines up with the group box.
        /// </summary>
        private void InitDesigner()
        {
            lstVisibleSetting = new CustomListBox();
            // Every selection change in this list rebuilds the pages through
            // LstSettings_CurCellChanged.
            lstVisibleSetting.ItemSelected += LstSettings_CurCellChanged;
            groupBox = new CustomGroupBox();
            cmboApplyPropertiesTo = new CustomComboBox(null);
            btnOk = new CustomButton();
            btnOk.Click += this.btnOK_Click;
            btnCancel = new CustomButton();
            btnCancel.Click += this.btnCancel_Click;
            this.SuspendLayout();
            lstVisibleSetting.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
            lstVisibleSetting.BorderStyle = BorderStyle.None;
            lstVisibleSetting.ItemWidth = 0;
            lstVisibleSetting.Location = new Point(10, 39);
            lstVisibleSetting.MultiSelect = false;
            lstVisibleSetting.Name = "lstSettings";
            lstVisibleSetting.Padding = new Padding(4);
            lstVisibleSetting.SelectedIndex = -1;
            lstVisibleSetting.SelectedItem = null;
            lstVisibleSetting.ShowTick = false;
            lstVisibleSetting.ShowVerticalScroll = true;
            lstVisibleSetting.Size = new Size(175, 530);
            lstVisibleSetting.TickDisplayMode = TickDisplayMode.SelectedOnly;
            lstVisibleSetting.TickImage = null;
            lstVisibleSetting.NonResizableFont = true;
            groupBox.BackColor = Color.Transparent;
            groupBox.FlatStyle = FlatStyle.Flat;
            groupBox.Location = new Point(191, 39);
            groupBox.Margin = new Padding(0);
            groupBox.Name = "grpContainer";
            groupBox.Padding = new Padding(0);
            groupBox.Size = new Size(511, 530);
            groupBox.TabStop = false;
            // Placeholder text on the group box; the page controls are sized to fill the whole
            // box.
            groupBox.Text = "عشكشقك";
            cmboApplyPropertiesTo.BackColor = Color.Transparent;
            cmboApplyPropertiesTo.Location = new Point(10, 584);
            cmboApplyPropertiesTo.Name = "cmboApplyPropertiesTo";
            cmboApplyPropertiesTo.SelectedIndex = -1;
            cmboApplyPropertiesTo.SelectedItem = null;
            cmboApplyPropertiesTo.Size = new Size(288, 24);
            cmboApplyPropertiesTo.NonResizableFont = true;
            // The handler maps combo index to scope, so the item order added in
            // SetControlsProperties must stay 0 = current screen, 1 = all screens, 2 = restore
            // defaults.
            cmboApplyPropertiesTo.ComboBox_SelectedIndexChanged+= this.CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged;
            btnOk.Location = new Point(546, 585);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 22);
            btnOk.NonResizableFont = true;
            btnCancel.Location = new Point(627, 585);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 22);
            btnCancel.NonResizableFont = true;
            Controls.Add(lstVisibleSetting);
            Controls.Add(groupBox);
            Controls.Add(cmboApplyPropertiesTo);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void SetControlsDirection()
        {
            // Only the Arabic UI switches to right-to-left; otherwise the form keeps its default
            // direction.
            if (!GlobalFlags.IsArabic) return;
            RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            // Each caption passes through TcTextTranslation.ArabizingFormText with a numeric
            // argument next to the Arabic text.
            TitleText = TcTextTranslation.ArabizingFormText("تعديل الاعمدة", 13);
            btnOk.Text = TcTextTranslation.ArabizingFormText("موافق", 29);
            btnCancel.Text = TcTextTranslation.ArabizingFormText("الغاء", 30);
        }
        private void SetControlsProperties()
        {
            lstVisibleSetting.Width = lstVisibleSetting.Width;
            // The item keys given here ("EditSelectedColumns", "ColumnsColor",
            // "GridAdvanceFormat", "ColumnsSummary") are the exact strings
            // LstSettings_CurCellChanged switches on. Renaming one here without changing the
            // switch leaves that page hidden.
            AddNewWatchListToAvailableWatchlist("EditSelectedColumns", TcTextTranslation.ArabizingFormText("الأعمدة المعروضة", 37), ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_EditColumns);
            AddNewWatchListToAvailableWatchlist("ColumnsColor", TcTextTranslation.ArabizingFormText("لون الأعمدة", 36), ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_ColumnsColor);
            AddNewWatchListToAvailableWatchlist("GridAdvanceFormat", TcTextTranslation.ArabizingFormText("الإظهار والعرض", 35), ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_GridFormat);
            AddNewWatchListToAvailableWatchlist("ColumnsSummary", TcTextTranslation.ArabizingFormText("ملخص الأعمدة", 0), ObtaRia.Main.CurrentTheme.Columns_Summary_Icon);
            // Selects the first page by default.
            lstVisibleSetting.SelectedIndex = 0;
            // The first two item values come from the ApplyPropertiesTo enum via ConversionUtils,
            // while the third is a plain string. The handler uses only the index, never these
            // values.
            cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.CurrentScreenOnly), TcTextTranslation.ArabizingFormText("تطبيق على هذه السجلات فقط", 39)));
            cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.AllScreens), TcTextTranslation.ArabizingFormText("تطبيق على جميع السجلات المفتوحة", 40)));
            cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem("RestorePropertiesToDefault", TcTextTranslation.ArabizingFormText("استعادة الأوضاع الافتراضية", 88)));
            cmboApplyPropertiesTo.SelectedIndex = 0;
        }

        /// <summary>
        /// For Arabic, mirrors the positions of the five top-level controls so the list ends up on
        /// the right and the buttons on the left.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic) return;
            ControlMirroringUtils.MirrorControls(new Control[] { this.lstVisibleSetting, this.groupBox, this.cmboApplyPropertiesTo, this.btnOk, this.btnCancel }, false, false);
        }
        /// <summary>
        /// Adds one settings page entry: the key goes to Name, which CurrentTab and the selection
        /// handler match against, and the caption and icon are for display.
        /// </summary>
        private void AddNewWatchListToAvailableWatchlist(string settingKey, string settingName, Image img)
        {
            var lvwSetting = new CustomListBoxItem();
            lvwSetting.Name = settingKey;
            lvwSetting.Text = settingName;
            lvwSetting.Image = img;
            lstVisibleSetting.Items.Add(lvwSetting);
        }

        #region controls events
        /// <summary>
        /// Calls GetProperties on every page control already created, the same calls btnOK_Click
        /// makes, before any page is refreshed. It then fetches each page through its cached
        /// getter, puts it in the group box, refreshes it and hides it. Last, it shows and
        /// refreshes again only the page whose key matches. A key matching no case leaves every
        /// page hidden.
        /// </summary>
        private void LstSettings_CurCellChanged(object sender, CustomListBox.ItemActionEventArgs e)
        {
            string settingName = e.Item.Name;
            groupBox.Padding = new Padding(0);
            groupBox.Margin = new Padding(0);
            if (_tradesEditSelectedColumnsControl != null) _tradesEditSelectedColumnsControl.GetProperties();
            if (_tradesColumnColorControl != null) _tradesColumnColorControl.GetProperties();
            if (_tradesGridAdvanceFormatControl != null) _tradesGridAdvanceFormatControl.GetProperties();
            if (_columnsSummaryPropertiesControl != null) _columnsSummaryPropertiesControl.GetProperties();
            // On the first selection the getters create the controls; on later selections they
            // return the same instances, so each page keeps its state across tab switches.
            _tradesGridAdvanceFormatControl = GetCompanyTradesGridAdvanceFormatControl();
            groupBox.Controls.Add(_tradesGridAdvanceFormatControl);
            _tradesGridAdvanceFormatControl.SetProperties();
            _tradesGridAdvanceFormatControl.Visible = false;
            _tradesColumnColorControl = GetCompanyTradesColumnColorControl();
            groupBox.Controls.Add(_tradesColumnColorControl);
            _tradesColumnColorControl.SetProperties();
            _tradesColumnColorControl.Visible = false;
            _tradesEditSelectedColumnsControl = GetCompanyTradesEditSelectedColumnsControl();
            groupBox.Controls.Add(_tradesEditSelectedColumnsControl);
            _tradesEditSelectedColumnsControl.ReloadProperties();
            _tradesEditSelectedColumnsControl.Visible = false;
            _columnsSummaryPropertiesControl = GetColumnsSummaryPropertiesControl();
            groupBox.Controls.Add(_columnsSummaryPropertiesControl);
            var availableColumnsService = AvailableColumnsService.Instance;
            var availableColumnsCaptionService = AvailableColumnsCaptionService.Instance;
            // Summary column info is rebuilt from _properties.VisibleColumns with captions
            // applied. The summary page therefore follows whatever visible-column list the shared
            // properties hold after the GetProperties calls above.
            var columnsSummaryInfo =
                availableColumnsCaptionService.GetAvailableColumnsWithNewCaptions(PropertyNameList.CompanyTradesGridColumns,
                    availableColumnsService.GetColumnsInfo(_properties.VisibleColumns));
            _columnsSummaryPropertiesControl.SetProperties(columnsSummaryInfo);
            _columnsSummaryPropertiesControl.Visible = false;

            switch (settingName)
            {
                case "GridAdvanceFormat":
                    _tradesGridAdvanceFormatControl.Visible = true;
                    _tradesGridAdvanceFormatControl.SetProperties();
                    break;
                case "ColumnsColor":
                    _tradesColumnColorControl.Visible = true;
                    _tradesColumnColorControl.SetProperties();
                    break;
                case "EditSelectedColumns":
                    _tradesEditSelectedColumnsControl.Visible = true;
                    _tradesEditSelectedColumnsControl.ReloadProperties();
                    break;
                case "ColumnsSummary":
                    _columnsSummaryPropertiesControl.Visible = true;
                    _columnsSummaryPropertiesControl.SetProperties(
                        AvailableColumnsCaptionService.Instance.GetAvailableColumnsWithNewCaptions(PropertyNameList.CompanyTradesGridColumns,
                            AvailableColumnsService.Instance.GetColumnsInfo(_properties.VisibleColumns)));
                    break;
            }
        }

        /// <summary>
        /// Index 0 and 1 just set the scope. Any other index opens the restore dialog.
        /// </summary>
        private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmboApplyPropertiesTo.SelectedIndex == 0)
            {
                ApplyProperties = ApplyPropertiesTo.CurrentScreenOnly;
                return;
            }
            else if (cmboApplyPropertiesTo.SelectedIndex == 1)
            {
                ApplyProperties = ApplyPropertiesTo.AllScreens;
            }
            else
            {
                var frmRestorePropertiestoDefaultDialog = new TickerChartLive.Views.Dialogs.RestoreScreenPropertiesToDefault.RestorePropertiestoDefaultDialog();
                if (frmRestorePropertiestoDefaultDialog.ShowDialog() == DialogResult.OK)
                {
                    // Restoring swaps in a fresh default properties object and closes with OK
                    // without calling GetProperties on the pages, so edits made in the pages are
                    // not carried into the returned object. The apply scope comes from the restore
                    // dialog rather than from this combo.
                    _properties = new clsCompanyTradeProperties();
                    ApplyProperties = frmRestorePropertiestoDefaultDialog.ApplyProperties;
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    // When the restore dialog is cancelled, the scope and the combo both return to
                    // index 0 ("current screen"). SelectedIndexWithoutEvetns sets the index
                    // without re-entering this handler.
                    ApplyProperties = ApplyPropertiesTo.CurrentScreenOnly;
                    cmboApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
                    cmboApplyPropertiesTo.Refresh();
                }
            }           
        }
        #endregion
        #region Getters

        /// <summary>
        /// Lazy getter: it builds the page once with the shared _properties, placed at the group
        /// box origin and sized to the group box as it is at creation time. Later calls return the
        /// cached instance unchanged. The next two getters follow the same pattern.
        /// </summary>
        private CompanyTradesGridAdvanceFormatControl GetCompanyTradesGridAdvanceFormatControl()
        {
            if (_tradesGridAdvanceFormatControl != null) return _tradesGridAdvanceFormatControl;
            _tradesGridAdvanceFormatControl = new CompanyTradesGridAdvanceFormatControl(_properties);
            _tradesGridAdvanceFormatControl.Padding = new Padding(0);
            _tradesGridAdvanceFormatControl.Margin = new Padding(0);
            _tradesGridAdvanceFormatControl.Location = new Point(0, 0);
            _tradesGridAdvanceFormatControl.Size = groupBox.Size;
            _tradesGridAdvanceFormatControl.BackColor = Color.Transparent;
            return _tradesGridAdvanceFormatControl;
        }

        private CompanyTradesColumnColorControl GetCompanyTradesColumnColorControl()
        {
            if (_tradesColumnColorControl != null) return _tradesColumnColorControl;
            _tradesColumnColorControl = new CompanyTradesColumnColorControl(_properties);
            _tradesColumnColorControl.Padding = new Padding(0);
            _tradesColumnColorControl.Margin = new Padding(0);
            _tradesColumnColorControl.Location = new Point(0, 0);
            _tradesColumnColorControl.Size = groupBox.Size;
            _tradesColumnColorControl.BackColor = Color.Transparent;
            return _tradesColumnColorControl;
        }

        private CompanyTradesEditSelectedColumnsControl GetCompanyTradesEditSelectedColumnsControl()
        {
            if (_tradesEditSelectedColumnsControl != null) return _tradesEditSelectedColumnsControl;
            _tradesEditSelectedColumnsControl = new CompanyTradesEditSelectedColumnsControl(_properties);
            _tradesEditSelectedColumnsControl.Padding = new Padding(0);
            _tradesEditSelectedColumnsControl.Margin = new Padding(0);
            _tradesEditSelectedColumnsControl.Location = new Point(0, 0);
            _tradesEditSelectedColumnsControl.Size = groupBox.Size;
            _tradesEditSelectedColumnsControl.BackColor = Color.Transparent;
            return _tradesEditSelectedColumnsControl;
        }

        /// <summary>
        /// Unlike the other getters, this one passes the control ColumnsSummaryProperties plus
        /// column info from VisibleColumns without the caption step. Captioned info is supplied
        /// later through SetProperties in LstSettings_CurCellChanged.
        /// </summary>
        private ColumnsSummaryPropertiesControl GetColumnsSummaryPropertiesControl()
        {
            if (_columnsSummaryPropertiesControl != null) return _columnsSummaryPropertiesControl;
            var columnsSummaryProperties = _properties.ColumnsSummaryProperties;
            var availableColumnsService = AvailableColumnsService.Instance;
            var columnsSummaryInfo = availableColumnsService.GetColumnsInfo(_properties.VisibleColumns);
            _columnsSummaryPropertiesControl = new ColumnsSummaryPropertiesControl(columnsSummaryProperties, columnsSummaryInfo);
            _columnsSummaryPropertiesControl.Padding = new Padding(0);
            _columnsSummaryPropertiesControl.Margin = new Padding(0);
            _columnsSummaryPropertiesControl.Location = new Point(0, 0);
            _columnsSummaryPropertiesControl.Size = groupBox.Size;
            _columnsSummaryPropertiesControl.BackColor = Color.Transparent;
            return _columnsSummaryPropertiesControl;
        }
        #endregion
        #region Buttons click
        /// <summary>
        /// Only pages that were ever created are read; a page never opened leaves its part of
        /// _properties as it was. DialogResult OK is what callers check before reading Properties
        /// and ApplyProperties.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (_tradesEditSelectedColumnsControl != null) _tradesEditSelectedColumnsControl.GetProperties();
            if (_tradesColumnColorControl != null) _tradesColumnColorControl.GetProperties();
            if (_tradesGridAdvanceFormatControl != null) _tradesGridAdvanceFormatControl.GetProperties();
            if (_columnsSummaryPropertiesControl != null) _columnsSummaryPropertiesControl.GetProperties();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Calls GetProperties on no page, although earlier tab switches have already called it on
        /// existing pages against the shared _properties object.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        #endregion
    }
}
