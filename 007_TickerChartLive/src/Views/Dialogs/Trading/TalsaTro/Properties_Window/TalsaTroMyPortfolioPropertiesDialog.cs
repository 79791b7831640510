/*
 * Shows a settings dialog for a clsTalsaTroMyPortfolioProperties object, with a list of three
 * pages on the left and a group box on the right that hosts whichever page is picked. The
 * constructor builds the controls, fills the list and the apply-to combo, and mirrors the layout
 * when GlobalFlags.IsArabic is set. The three page controls are created on first use through
 * private getters, and all of them share the properties object passed in. Whenever a page is
 * picked, and again on OK, every page created so far writes its edits back into that object
 * through GetProperties, so the caller reads Properties after an OK result.
 */
using System;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using ObtaRia;
using TickerChartLive.Services.Trading.TalsaTro;
using TickerChartLive.Views.Controls;
using Common;
using TickerChartLive.Views.Controls.Trading.TalsaTro.Properties_Controls;
using TickerChartLive.Views.Controls.ColumnsSummary;

namespace TickerChartLive.Views.Dialogs.Trading.TalsaTro.Properties_Window
{
    public class TalsaTroMyPortfolioPropertiesDialog : CustomDialogBox
    {
        /// <summary>
        /// Backs ApplyProperties; the constructor sets it to CurrentTab, and it becomes AllTabs
        /// only after the user confirms the combo's second entry.
        /// </summary>
        private ApplyPropertiesTo _ApplyTo;
        public ApplyPropertiesTo ApplyProperties
        {
            get { return _ApplyTo; }
            set { _ApplyTo = value; }
        }
        /// <summary>
        /// Write-only: selects the list entry whose Name equals the given key, one of the Constants
        /// keys added in SetControlsProperties; an unknown key leaves the selection unchanged.
        /// </summary>
        public string CurrentTab
        {
            set
            {
                if (lstSettings.Items.ContainsName(value))
                    lstSettings.SelectedItem = lstSettings.Items[value];
            }
        }

        /// <summary>
        /// Forwards to the summary page through PropertiesSummaryControl, so setting this before
        /// that page is shown creates the page early, bound to whatever object the properties field
        /// holds at that moment.
        /// </summary>
        public int ColumnsSummaryCurrentRow
        {
            set { PropertiesSummaryControl.CurrentRow = value; }
        }
        
        public string ColumnsSummaryCurrentColumn
        {
            set { PropertiesSummaryControl.CurrentColumn = value; }
        }

        /// <summary>
        /// The object every page edits in place; it is replaced by a new default instance when the
        /// user confirms applying to all tabs.
        /// </summary>
        private clsTalsaTroMyPortfolioProperties _clsTalsaTroMyPortfolioProperties;
        public clsTalsaTroMyPortfolioProperties Properties
        {
            get { return _clsTalsaTroMyPortfolioProperties; }
        }

        internal CustomComboBox cmboApplyPropertiesTo;
        internal CustomButton btnOK;
        internal CustomButton btnCancel;
        internal CustomGroupBox cstGrpSettings;
        internal CustomListBox lstSettings;
        
        /// <summary>
        /// These three are filled in by the matching private getters below; null means the page has
        /// never been created, which every GetProperties call site checks for.
        /// </summary>
        private TalsaTroMyPortfolioColumnsColorControl uscTalsaTroMyPortfolioColumnsColorControl;
        private TalsaTroMyPortfolioEditSelectedColumnsControl uscTalsaTroMyPortfolioEditSelectedColumnsControl;
        private ColumnsSummaryPropertiesControl ColumnsSummaryControl;

        /// <summary>
        /// InitializeComponent runs first because it creates the components container and sets the
        /// client size that InitDesigner's fixed positions fit inside; the properties object is
        /// stored before any page can exist, since pages are built only later, on selection or
        /// through the setters above.
        /// </summary>
        public TalsaTroMyPortfolioPropertiesDialog(clsTalsaTroMyPortfolioProperties properties)
        {
            this.AutoScaleMode = AutoScaleMode.None;
            this.StartPosition = FormStartPosition.CenterParent;
            this.InitializeComponent();
            this.InitDesigner();

            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;

            this._clsTalsaTroMyPortfolioProperties = properties;

            // Default target; the combo's first entry stands for this value.
            ApplyProperties = ApplyPropertiesTo.CurrentTab;
            SetControlsDirection();
            SetControlsText();
            SetControlsProperties();
            // Mirroring runs last, after the texts and list items are in place.
            UpdateLayout();
        }

        /// <summary>
        /// Creates the five top-level controls, wires their events and places them at fixed pixel
        /// positions; the page controls are not created here.
        /// </summary>
        private void InitDesigner()
        {
            this.cmboApplyPropertiesTo = new CustomComboBox(null);
            this.btnOK = new CustomButton();
            this.btnOK.Click += new EventHandler(this.BtnOK_Click);
            this.btnCancel = new CustomButton();
            this.btnCancel.Click += new EventHandler(this.BtnCancel_Click);
            this.cstGrpSettings = new CustomGroupBox();
            this.lstSettings = new CustomListBox();
            // Picking a list entry swaps the page shown in the group box.
            this.lstSettings.ItemSelected += new CustomListBox.ItemActionEventHandler(this.lstSettings_CurCellChanged);
            this.SuspendLayout();
            // 
            // cmboApplyPropertiesTo
            // 
            this.cmboApplyPropertiesTo.BackColor = System.Drawing.Color.Transparent;
            this.cmboApplyPropertiesTo.Location = new System.Drawing.Point(7, 586);
            this.cmboApplyPropertiesTo.Name = "cmboApplyPropertiesTo";
            this.cmboApplyPropertiesTo.SelectedIndex = -1;
            this.cmboApplyPropertiesTo.SelectedItem = null;
            this.cmboApplyPropertiesTo.Size = new System.Drawing.Size(288, 23);
            this.cmboApplyPropertiesTo.TabIndex = 15;
            this.cmboApplyPropertiesTo.NonResizableFont = true;
            // Changing the apply-to choice can ask for confirmation and close the dialog at once.
            this.cmboApplyPropertiesTo.ComboBox_SelectedIndexChanged +=
                new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(546, 585);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 22);
            this.btnOK.TabIndex = 13;
            this.btnOK.NonResizableFont = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(627, 585);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 22);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.NonResizableFont = true;
            // 
            // cstGrpSettings
            // 
            this.cstGrpSettings.BackColor = System.Drawing.Color.Transparent;
            this.cstGrpSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // The group box starts at x 191, just right of the list (10 + 175 = 185), and its 511
            // by 530 size is copied to each page so that a page fills it.
            this.cstGrpSettings.Location = new System.Drawing.Point(191, 39);
            this.cstGrpSettings.Margin = new System.Windows.Forms.Padding(0);
            this.cstGrpSettings.Name = "cstGrpSettings";
            this.cstGrpSettings.Padding = new System.Windows.Forms.Padding(0);
            this.cstGrpSettings.Size = new System.Drawing.Size(511, 530);
            this.cstGrpSettings.TabIndex = 11;
            this.cstGrpSettings.TabStop = false;
            this.cstGrpSettings.Text = "cstGrpSettings";
            // 
            // lstSettings
            // 
            this.lstSettings.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
            this.lstSettings.BorderStyle = System.Windows.Forms.BorderStyle.None;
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
            this.lstSettings.TabIndex = 10;
            this.lstSettings.TickDisplayMode = TickDisplayMode.SelectedOnly;
            this.lstSettings.TickImage = null;
            this.lstSettings.NonResizableFont = true;
            // 
            // TalsaTroMyPortfolioPropertiesDialog
            // 
            this.Controls.Add(this.cmboApplyPropertiesTo);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.cstGrpSettings);
            this.Controls.Add(this.lstSettings);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Only flips RightToLeft for Arabic; control positions are mirrored separately in
        /// UpdateLayout.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;

            this.RightToLeft = RightToLeft.Yes;
        }

        /// <summary>
        /// Each caption is Arabic text passed through ArabizingFormText together with its own
        /// numeric argument.
        /// </summary>
        private void SetControlsText()
        {
            this.TitleText = "إعدادات التسعير".ArabizingFormText(13);
            this.btnOK.Text = "موافق".ArabizingFormText(29);
            this.btnCancel.Text = "الغاء".ArabizingFormText(30);
        }

        /// <summary>
        /// Adds the page entries in the order edit columns, columns color, columns summary; each
        /// entry's Name is the Constants key that lstSettings_CurCellChanged switches on and that
        /// CurrentTab looks up.
        /// </summary>
        private void SetControlsProperties()
        {
            this.lstSettings.Width = this.lstSettings.Width;

            this.AddNewWatchListToAvailableWatchlist(
                Constants.EDIT_COLUMNS,
                "تخصيص الخيارات".ArabizingFormText(37),
                Main.CurrentTheme.MarketWatch_Properties_Image_EditColumns);

            this.AddNewWatchListToAvailableWatchlist(
                Constants.COLUMNS_COLOR,
                "تنسيق الخيارات".ArabizingFormText(36),
                Main.CurrentTheme.MarketWatch_Properties_Image_ColumnsColor);

            this.AddNewWatchListToAvailableWatchlist(
                Constants.COLUMNS_SUMMARY,
                "اجمالي الخيارات".ArabizingFormText(0),
                Main.CurrentTheme.Columns_Summary_Icon);

            // Starts with the first entry, the edit-columns page, selected.
            this.lstSettings.SelectedIndex = 0;

            // Index 0 is the current-tab entry and index 1 the all-tabs entry; the combo's change
            // handler depends on this order because it tests only for index 0.
            this.cmboApplyPropertiesTo.Items.Add(
               new ExtendedComboBoxItem(
                   ConversionUtils.ToString(ApplyPropertiesTo.CurrentTab),
                   "خيار {0} الحالي".ArabizingFormText(87)));
            this.cmboApplyPropertiesTo.Items.Add(
              new ExtendedComboBoxItem(
                  Constants.APPLY_TO_ALL_TABS,
                  "جميع اخيارات {0} جميع".ArabizingFormText(88)));
            this.cmboApplyPropertiesTo.SelectedIndex = 0;
        }

        /// <summary>
        /// Only the five top-level controls are mirrored; the pages inside the group box sit at 0,0
        /// and are not passed here.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            ControlMirroringUtils.MirrorControls(
                new Control[] { 
                    this.lstSettings,
                    this.cstGrpSettings,
                    this.cmboApplyPropertiesTo,
                    this.btnOK,
                    this.btnCancel
                }, false, false);
        }

        /// <summary>
        /// Adds one list entry whose Name holds the lookup key and whose Text and Image are what
        /// the user sees.
        /// </summary>
        private void AddNewWatchListToAvailableWatchlist(string settingKey, string settingName, Image img)
        {

            var ToBeAddedItem = new CustomListBoxItem();
            ToBeAddedItem.Name = settingKey;
            ToBeAddedItem.Text = settingName;
            ToBeAddedItem.Image = img;

            this.lstSettings.Items.Add(ToBeAddedItem);
        }

        /// <summary>
        /// Handles a pick in three steps: save edits from every page created so far, make sure all
        /// three pages are in the group box, reloaded and hidden, then show and reload the page
        /// whose key matches the entry's Name. Saving comes first so that the later SetProperties
        /// and ReloadProperties calls work from an object that already holds what was typed on the
        /// page being left.
        /// </summary>
        private void lstSettings_CurCellChanged(object sender, CustomListBox.ItemActionEventArgs e)
        {
            string key = e.Item.Name;
            this.cstGrpSettings.Padding = new Padding(0);
            this.cstGrpSettings.Margin = new Padding(0);
            if (this.uscTalsaTroMyPortfolioEditSelectedColumnsControl != null)
                this.uscTalsaTroMyPortfolioEditSelectedColumnsControl.GetProperties();
            if (this.uscTalsaTroMyPortfolioColumnsColorControl != null)
                this.uscTalsaTroMyPortfolioColumnsColorControl.GetProperties();
            if (this.ColumnsSummaryControl != null)
                this.ColumnsSummaryControl.GetProperties();

            // Going through the getters creates a page on first use; adding a page that is already
            // in the group box's Controls again does not duplicate it in WinForms.
            this.cstGrpSettings.Controls.Add(this.TalsaTroMyPortfolioColumnsColorControl);
            this.TalsaTroMyPortfolioColumnsColorControl.SetProperties();
            this.TalsaTroMyPortfolioColumnsColorControl.Visible = false;

            this.cstGrpSettings.Controls.Add(this.TalsaTroMyPortfolioEditSelectedColumnsControl);
            this.TalsaTroMyPortfolioEditSelectedColumnsControl.ReloadProperties();
            this.TalsaTroMyPortfolioEditSelectedColumnsControl.Visible = false;

            this.cstGrpSettings.Controls.Add(this.PropertiesSummaryControl);
            // The summary page gets column info for VisibleColumns as it stands after the saves
            // above.
            ColumnsSummaryControl.SetProperties(
                TalsaTroAvailableColumns.Instance.GetColumnsInfo(_clsTalsaTroMyPortfolioProperties.VisibleColumns));
            this.ColumnsSummaryControl.Visible = false;

            // A key that matches none of the three cases leaves all pages hidden.
            switch (key)
            {
                case Constants.EDIT_COLUMNS:
                    this.uscTalsaTroMyPortfolioEditSelectedColumnsControl.Visible = true;
                    uscTalsaTroMyPortfolioEditSelectedColumnsControl.ReloadProperties();
                    break;

                case Constants.COLUMNS_COLOR:
                    this.uscTalsaTroMyPortfolioColumnsColorControl.Visible = true;
                    uscTalsaTroMyPortfolioColumnsColorControl.SetProperties();
                    break;

                case Constants.COLUMNS_SUMMARY:
                    this.ColumnsSummaryControl.Visible = true;
                    this.ColumnsSummaryControl.SetProperties(TalsaTroAvailableColumns.Instance.GetColumnsInfo(_clsTalsaTroMyPortfolioProperties.VisibleColumns));
                    break;
            }
        }

        /// <summary>
        /// Index 0 only records CurrentTab. Any other index asks for confirmation: on No the combo
        /// returns to index 0, and on Yes the dialog ends at once with OK, AllTabs and a freshly
        /// constructed properties object, without running BtnOK_Click or collecting page edits.
        /// </summary>
        private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cmboApplyPropertiesTo.SelectedIndex == 0)
            {
                _ApplyTo = ApplyPropertiesTo.CurrentTab;
                return;
            }

            var messageBoxResult = MessageBoxService.ShowMessageBox(
                new YesNoQuestionMessageBoxParams(
                    Constants.CONFIRMATION.ArabizingFormText(0),
                    "",
                    "هل أنت متأكد من أنك تريد تنفيذ هذه الإجراءات؟".ArabizingFormText(85)), this, false);

            if (messageBoxResult != DialogResult.Yes)
            {
                // Goes back to the first entry through SelectedIndexWithoutEvetns rather than
                // SelectedIndex, then repaints the combo so its shown text matches.
                cmboApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
                cmboApplyPropertiesTo.Refresh();
                return;
            }

            // From here on Properties returns this new instance instead of the one passed to the
            // constructor, while pages already created still hold the earlier object.
            _clsTalsaTroMyPortfolioProperties = new clsTalsaTroMyPortfolioProperties();
            _ApplyTo = ApplyPropertiesTo.AllTabs;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Builds the color page once around the shared properties object, at the group box's
        /// origin and size, and returns the cached page on later calls.
        /// </summary>
        private TalsaTroMyPortfolioColumnsColorControl TalsaTroMyPortfolioColumnsColorControl
        {
            get
            {
                if (this.uscTalsaTroMyPortfolioColumnsColorControl != null)
                    return this.uscTalsaTroMyPortfolioColumnsColorControl;

                uscTalsaTroMyPortfolioColumnsColorControl =
                    new TalsaTroMyPortfolioColumnsColorControl(this._clsTalsaTroMyPortfolioProperties);
                uscTalsaTroMyPortfolioColumnsColorControl.Padding = new Padding(0);
                uscTalsaTroMyPortfolioColumnsColorControl.Margin = new Padding(0);
                uscTalsaTroMyPortfolioColumnsColorControl.Location = new Point(0, 0);
                uscTalsaTroMyPortfolioColumnsColorControl.Size = this.cstGrpSettings.Size;
                uscTalsaTroMyPortfolioColumnsColorControl.BackColor = Color.Transparent;
                return this.uscTalsaTroMyPortfolioColumnsColorControl;
            }
        }

        /// <summary>
        /// Same pattern as the color page, for the edit-columns page.
        /// </summary>
        private TalsaTroMyPortfolioEditSelectedColumnsControl TalsaTroMyPortfolioEditSelectedColumnsControl
        {
            get
            {
                if (this.uscTalsaTroMyPortfolioEditSelectedColumnsControl != null)
                    return this.uscTalsaTroMyPortfolioEditSelectedColumnsControl;

                uscTalsaTroMyPortfolioEditSelectedColumnsControl =
                    new TalsaTroMyPortfolioEditSelectedColumnsControl(this._clsTalsaTroMyPortfolioProperties);
                uscTalsaTroMyPortfolioEditSelectedColumnsControl.Padding = new Padding(0);
                uscTalsaTroMyPortfolioEditSelectedColumnsControl.Margin = new Padding(0);
                uscTalsaTroMyPortfolioEditSelectedColumnsControl.Location = new Point(0, 0);
                uscTalsaTroMyPortfolioEditSelectedColumnsControl.Size = this.cstGrpSettings.Size;
                uscTalsaTroMyPortfolioEditSelectedColumnsControl.BackColor = Color.Transparent;
                return this.uscTalsaTroMyPortfolioEditSelectedColumnsControl;
            }
        }
              
        /// <summary>
        /// Unlike the other two pages, the summary page also takes column info for VisibleColumns
        /// when it is created; ColumnsSummaryCurrentRow and ColumnsSummaryCurrentColumn also reach
        /// it through this getter.
        /// </summary>
        private ColumnsSummaryPropertiesControl PropertiesSummaryControl
        {
            get
            {
                if (this.ColumnsSummaryControl != null)
                    return this.ColumnsSummaryControl;

                ColumnsSummaryControl =
                    new ColumnsSummaryPropertiesControl(
                                        this._clsTalsaTroMyPortfolioProperties.ColumnsSummaryProperties,
                                        TalsaTroAvailableColumns.Instance.GetColumnsInfo(_clsTalsaTroMyPortfolioProperties.VisibleColumns));
                ColumnsSummaryControl.Padding = new Padding(0);
                ColumnsSummaryControl.Margin = new Padding(0);
                ColumnsSummaryControl.Location = new Point(0, 0);
                ColumnsSummaryControl.Size = this.cstGrpSettings.Size;
                ColumnsSummaryControl.BackColor = Color.Transparent;
                return this.ColumnsSummaryControl;
            }
        }

        /// <summary>
        /// Collects edits from each page that was ever created before returning OK; pages never
        /// shown are skipped, so their part of the properties object stays as it came in.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            if (this.uscTalsaTroMyPortfolioEditSelectedColumnsControl != null)
                this.uscTalsaTroMyPortfolioEditSelectedColumnsControl.GetProperties();
            if (this.uscTalsaTroMyPortfolioColumnsColorControl != null)
                this.uscTalsaTroMyPortfolioColumnsColorControl.GetProperties();
            if (this.ColumnsSummaryControl != null)
                this.ColumnsSummaryControl.GetProperties();
            this.DialogResult = DialogResult.OK;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // Page switches have already called GetProperties on the shared object, and Cancel
            // does not reverse those calls.
            this.DialogResult = DialogResult.Cancel;
        }

        #region IDisposable Support

        /// <summary>
        /// Disposes the components container made in InitializeComponent; child controls are left
        /// to the base Form's dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private IContainer components;

        /// <summary>
        /// Sets the 710 by 620 client area; for example the Cancel button ends at 627 + 75 = 702,
        /// inside that width.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            // 
            // TalsaTroMyPortfolioPropertiesDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(710, 620);
            this.MaximumSize = new System.Drawing.Size(1920, 1040);
            this.Text = "TalsaTroMyPortfolioPropertiesDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
