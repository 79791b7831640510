/*
 * Builds and runs a modal dialog for editing market pre-open properties: a list on the left picks
 * one of two pages (visible columns, or columns summary), which are hosted inside a group box on
 * the right. Both page controls are created lazily over the properties object from the
 * constructor. Every time a list item is selected, pages that already exist have GetProperties
 * called on them, then both pages are re-added, refreshed and hidden, and only the chosen one is
 * shown. OK calls GetProperties on the existing pages before closing. The apply-to combo sets the
 * ApplyProperties scope; choosing the second option asks for confirmation, then commits and closes
 * the dialog at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using ObtaRia;
using FenvoVo.Forms.MessageBox.Service;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using TickerChartLive.Views.Controls;
using TickerChartLive.Views.Controls.ColumnsSummary;
using TickerChartLive.Views.Controls.PreOpen;

namespace TickerChartLive.Views.Dialogs.PreOpen
{
    /// <summary>
    /// The caller reads ApplyProperties and Properties after the dialog closes to decide what to
    /// apply and where.
    /// </summary>
    public class MarketPreOpenPropertiesDialog : CustomDialogBox
    {
        private ApplyPropertiesTo _applyProperties;
        /// <summary>
        /// The constructor sets this to ONLY_THIS_PAGE; it becomes TO_ALL_PAGES only after the user
        /// answers Yes in the combo handler.
        /// </summary>
        public ApplyPropertiesTo ApplyProperties
        {
            get { return _applyProperties; }
            set { _applyProperties = value; }
        }
        private clsMarketPreOpenProperties _properties;
        /// <summary>
        /// Returns the same object that was passed to the constructor; both page controls are built
        /// over it.
        /// </summary>
        public clsMarketPreOpenProperties Properties { get { return _properties; } }

        /// <summary>
        /// Set-only. It selects the list item whose Name equals the value, e.g.
        /// nameof(TcLngKeys.ColumnsSummary). A name that is not in the list is silently ignored.
        /// </summary>
        public string CurrentTab
        {
            set
            {
                if (_lstSettings.Items.ContainsName(value))
                {
                    _lstSettings.SelectedItem = _lstSettings.Items[value];
                }
            }
        }

        /// <summary>
        /// Goes through the lazy getter, so the summary control is created here if it does not
        /// exist yet; this means it can be set before that page has ever been opened.
        /// </summary>
        public int ColumnsSummaryCurrentRow
        {
            set { ColumnsSummaryControl.CurrentRow = value; }
        }

        public string ColumnsSummaryCurrentColumn
        {
            set { ColumnsSummaryControl.CurrentColumn = value; }
        }

        /// <summary>
        /// The order matters: controls must exist before text, items and mirroring are applied.
        /// _properties is assigned before SetControlsProperties because selecting the first list
        /// item there can route into the page-building handler, which reads _properties.
        /// </summary>
        public MarketPreOpenPropertiesDialog(clsMarketPreOpenProperties properties)
        {
            InitializeComponent();
            InitDesigner();

            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;

            StartPosition = FormStartPosition.CenterParent;

            _properties = properties;
            // Index 0 of the combo, selected later in SetControlsProperties, stands for this same
            // default.
            ApplyProperties = ApplyPropertiesTo.ONLY_THIS_PAGE;

            SetControlsDirection();
            SetControlsText();
            SetControlsProperties();
            UpdateLayout();
        }

        #region Private Functions

        private CustomListBox _lstSettings;
        private CustomGroupBox _grpSettings;
        private CustomComboBox _cmboApplyPropertiesTo;
        private CustomButton _btnOK;
        private CustomButton _btnCancel;

        /// <summary>
        /// Positions every control by hand for a 710-wide client area: the list sits at x=10 with
        /// width 175, and the group box at x=191 with width 511, so it ends at 702. That is the
        /// same right edge as Cancel (627+75).
        /// </summary>
        private void InitDesigner()
        {
            _lstSettings = new CustomListBox();
            // Subscribed before any items exist so that the programmatic selection of index 0 in
            // SetControlsProperties can go through the same handler.
            _lstSettings.ItemSelected += LstSettings_CurCellChanged;

            _grpSettings = new CustomGroupBox();

            _cmboApplyPropertiesTo = new CustomComboBox(null);
            _btnOK = new CustomButton();
            _btnOK.Click += BtnOK_Click;

            _btnCancel = new CustomButton();
            _btnCancel.Click += BtnCancel_Click;

            // Layout is suspended while properties are set and controls are added, then resumed
            // and performed once at the end.
            SuspendLayout();

            // 
            // _lstSettings
            // 
            _lstSettings.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
            _lstSettings.BorderStyle = BorderStyle.None;
            _lstSettings.ItemWidth = 0;
            _lstSettings.Location = new Point(10, 39);
            _lstSettings.MultiSelect = false;
            _lstSettings.Name = "_lstSettings";
            _lstSettings.Padding = new Padding(4);
            _lstSettings.SelectedIndex = -1;
            _lstSettings.SelectedItem = null;
            _lstSettings.ShowTick = false;
            _lstSettings.ShowVerticalScroll = true;
            // Height 530 at y=39 matches the group box, so the list and the page area line up top
            // and bottom.
            _lstSettings.Size = new Size(175, 530);
            _lstSettings.TickDisplayMode = TickDisplayMode.SelectedOnly;
            _lstSettings.TickImage = null;
            _lstSettings.NonResizableFont = true;


            //
            // _grpSettings
            //
            _grpSettings.BackColor = Color.Transparent;
            _grpSettings.FlatStyle = FlatStyle.Flat;
            _grpSettings.Location = new Point(191, 39);
            _grpSettings.Margin = new Padding(0);
            _grpSettings.Name = "_grpSettings";
            _grpSettings.Padding = new Padding(0);
            _grpSettings.Size = new Size(511, 530);
            _grpSettings.TabStop = false;
            _grpSettings.Text = " ";

            //
            // _cmboApplyPropertiesTo
            //
            _cmboApplyPropertiesTo.BackColor = Color.Transparent;
            _cmboApplyPropertiesTo.Location = new Point(7, 584);
            _cmboApplyPropertiesTo.Name = "_cmboApplyPropertiesTo";
            _cmboApplyPropertiesTo.SelectedIndex = -1;
            _cmboApplyPropertiesTo.SelectedItem = null;
            _cmboApplyPropertiesTo.Size = new Size(288, 24);
            _cmboApplyPropertiesTo.NonResizableFont = true;
            // Attached before the items are added. The SelectedIndex = 0 in SetControlsProperties
            // therefore lands in the handler's early-return branch, which only sets
            // ONLY_THIS_PAGE.
            _cmboApplyPropertiesTo.ComboBox_SelectedIndexChanged += CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged;

            // 
            // _btnOK
            // 
            _btnOK.Location = new Point(546, 585);
            _btnOK.Name = "_btnOK";
            _btnOK.Size = new Size(75, 22);
            _btnOK.NonResizableFont = true;

            // 
            // _btnCancel
            // 
            _btnCancel.Location = new Point(627, 585);
            _btnCancel.Name = "_btnCancel";
            _btnCancel.Size = new Size(75, 22);
            _btnCancel.NonResizableFont = true;

            Controls.Add(_grpSettings);
            Controls.Add(_lstSettings);
            Controls.Add(_cmboApplyPropertiesTo);
            Controls.Add(_btnOK);
            Controls.Add(_btnCancel);

            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        /// <summary>
        /// Sets only the form's reading direction; moving the controls to mirrored positions is
        /// done separately in UpdateLayout.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;

            RightToLeft = RightToLeft.Yes;
        }

        #region Private Functions

        private void SetControlsText()
        {
            TitleText = TcTextTranslation.ArabizingFormText(nameof(TcLngKeys.Market_Pre_Open_Properties), 10);
            _btnOK.Text = TcTextTranslation.ArabizingFormText(nameof(TcLngKeys.Common_Keys_OK), 29);
            _btnCancel.Text = TcTextTranslation.ArabizingFormText(nameof(TcLngKeys.Common_Keys_Cancel), 30);
        }

        private void SetControlsProperties()
        {
            _lstSettings.Width = _lstSettings.Width;
            AddItemToList(nameof(TcLngKeys.PreOpenColumns), TcTextTranslation.ArabizingFormText(nameof(TcLngKeys.Columns), 37), Main.CurrentTheme.MarketWatch_Properties_Image_EditColumns);
            AddItemToList(nameof(TcLngKeys.ColumnsSummary), TcTextTranslation.ArabizingFormText(nameof(TcLngKeys.Columns_Summary), 0), Main.CurrentTheme.Columns_Summary_Icon);
            // Pre-selects the columns page so the group box is not empty when the dialog opens.
            _lstSettings.SelectedIndex = 0;

            // The handler depends on this order by index alone: 0 is ONLY_THIS_PAGE and 1 is
            // TO_ALL_PAGES, and the item values are the enum names as strings.
            _cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.ONLY_THIS_PAGE),
                                                                      TcTextTranslation.ArabizingFormText(nameof(TcLngKeys.MarketWatchTablePropertiesDialog_OnlyThisPage), 87)));
            _cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.TO_ALL_PAGES),
                                                                      TcTextTranslation.ArabizingFormText(nameof(TcLngKeys.MarketWatchTablePropertiesDialog_ToAllPages), 88)));
            _cmboApplyPropertiesTo.SelectedIndex = 0;

        }

        /// <summary>
        /// Runs only in Arabic mode and mirrors the positions of all five top-level controls; the
        /// page controls inside the group box are not in this list.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            ControlMirroringUtils.MirrorControls(new Control[]
                                                 {
                                                     _lstSettings,
                                                     _grpSettings,
                                                     _cmboApplyPropertiesTo,
                                                     _btnOK,
                                                     _btnCancel
                                                 }, false, false);
        }

        #endregion

        #region Events
        #region lstSettings Events
        /// <summary>
        /// Name holds the untranslated key that LstSettings_CurCellChanged switches on, while Text
        /// holds the translated caption the user sees.
        /// </summary>
        private void AddItemToList(string settingKey, string settingName, Image img)
        {
            CustomListBoxItem listBoxItem = new CustomListBoxItem();
            listBoxItem.Name = settingKey;
            listBoxItem.Text = settingName;
            listBoxItem.Image = img;
            _lstSettings.Items.Add(listBoxItem);
        }
        /// <summary>
        /// The page is chosen by the selected item's Name key, not by its index or its translated
        /// text.
        /// </summary>
        private void LstSettings_CurCellChanged(object sender, CustomListBox.ItemActionEventArgs e)
        {
            string newSetting = e.Item.Name;

            // otherwise group box controls get messed up.
            _grpSettings.Padding = new Padding(0);
            _grpSettings.Margin = new Padding(0);

            // Checks the backing fields rather than the lazy properties, so a page that was never
            // opened is not created just to have GetProperties called on it.
            if (_wcolumnsTabSettingControl != null)
                _wcolumnsTabSettingControl.GetProperties();
            if (_columnsSummaryControl != null)
                _columnsSummaryControl.GetProperties();

            // The getter creates the page on first use. Both pages are added and hidden each time,
            // and the switch below makes exactly one visible.
            _grpSettings.Controls.Add(WColumnsTabSettingControl);
            _wcolumnsTabSettingControl.ReloadProperties();
            _wcolumnsTabSettingControl.Visible = false;

            _grpSettings.Controls.Add(ColumnsSummaryControl);
            // The summary page is given a fresh column list built from _properties.VisibleColumns,
            // after the GetProperties calls above. Column choices made on the columns page can
            // therefore show up in the summary.
            _columnsSummaryControl.SetProperties(AvailableColumnsCaptionService.Instance.GetAvailableColumnsWithNewCaptions(AvailableColumnContainers.MARKET_PRE_OPEN,
                                                                                                                           AvailableColumnsService.Instance.GetColumnsInfo(_properties.VisibleColumns)));
            _columnsSummaryControl.Visible = false;

            // A key that matches neither case leaves both pages hidden.
            switch (newSetting)
            {
                case nameof(TcLngKeys.PreOpenColumns):
                    _wcolumnsTabSettingControl.Visible = true;
                    _wcolumnsTabSettingControl.ReloadProperties();
                    break;

                case nameof(TcLngKeys.ColumnsSummary):
                    _columnsSummaryControl.Visible = true;
                    _columnsSummaryControl.SetProperties(AvailableColumnsCaptionService.Instance.GetAvailableColumnsWithNewCaptions(AvailableColumnContainers.MARKET_PRE_OPEN,
                                                                                                                                   AvailableColumnsService.Instance.GetColumnsInfo(_properties.VisibleColumns)));
                    break;
            }
        }
        #endregion
        /// <summary>
        /// Index 0 only records the default scope. Any other index shows a yes/no warning. Any
        /// answer but Yes puts the combo back to 0 and keeps ONLY_THIS_PAGE; Yes commits the page
        /// edits, sets OK and closes the dialog immediately, without waiting for the OK button.
        /// </summary>
        private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_cmboApplyPropertiesTo.SelectedIndex == 0)
            {
                ApplyProperties = ApplyPropertiesTo.ONLY_THIS_PAGE;

                return;
            }

            var message = TcTextTranslation.ArabizingFormText(nameof(TcLngKeys.Common_Keys_Warning), 0);
            var description = TcTextTranslation.ArabizingFormText(nameof(TcLngKeys.Write_On_All_Tabs_Message), 85);
            if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(message, "", description), this, false) != DialogResult.Yes)
            {
                // The index is changed without raising events, so this handler is not re-entered
                // by its own revert.
                _cmboApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
                _cmboApplyPropertiesTo.Refresh();

                return;
            }

            ApplyProperties = ApplyPropertiesTo.TO_ALL_PAGES;
            // Reuses the OK handler so that page edits are collected before the dialog closes with
            // the all-pages scope.
            BtnOK_Click(this, EventArgs.Empty);
            DialogResult = DialogResult.OK;
            Close();
        }

        #region Columns Tab
        /// <summary>
        /// Null until the columns page is first needed; it is created only by the
        /// WColumnsTabSettingControl getter.
        /// </summary>
        private TickerChartLive.Views.Controls.PreOpen.PreOpenEditSelectedColumnsControl _wcolumnsTabSettingControl;
        private PreOpenEditSelectedColumnsControl WColumnsTabSettingControl
        {
            get
            {
                if (_wcolumnsTabSettingControl != null)
                    return _wcolumnsTabSettingControl;

                // Built once over _properties and sized to the group box, so it fills the page
                // area at its origin.
                _wcolumnsTabSettingControl = new PreOpenEditSelectedColumnsControl(_properties)
                {
                    Padding = new Padding(0),
                    Margin = new Padding(0),
                    Location = new Point(0, 0),
                    Size = _grpSettings.Size,
                    BackColor = Color.Transparent
                };

                return _wcolumnsTabSettingControl;

            }
        }
        #endregion

        #region Columns Summary
        private TickerChartLive.Views.Controls.ColumnsSummary.ColumnsSummaryPropertiesControl _columnsSummaryControl;
        private ColumnsSummaryPropertiesControl ColumnsSummaryControl
        {
            get
            {
                if (_columnsSummaryControl != null)
                    return _columnsSummaryControl;

                // At creation it receives the summary settings and column info taken from the
                // visible columns at that moment; later selections refresh it through
                // SetProperties.
                _columnsSummaryControl = new ColumnsSummaryPropertiesControl(_properties.ColumnsSummaryProperties, AvailableColumnsService.Instance.GetColumnsInfo(_properties.VisibleColumns))
                {
                    Padding = new Padding(0),
                    Margin = new Padding(0),
                    Location = new Point(0, 0),
                    Size = _grpSettings.Size,
                    BackColor = Color.Transparent
                };

                return _columnsSummaryControl;
            }
        }
        #endregion

        #region OK & Cancel Buttons Treatmet

        /// <summary>
        /// Only pages that were actually created have GetProperties called; if neither was ever
        /// opened, nothing is read from them. Setting DialogResult ends the modal loop.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            if (_wcolumnsTabSettingControl != null)
                _wcolumnsTabSettingControl.GetProperties();

            if (_columnsSummaryControl != null)
                _columnsSummaryControl.GetProperties();

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Does not call GetProperties here, but any page GetProperties calls already made during
        /// earlier tab switches are not undone.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region Dispose

        #region Declarations

        /// <summary>
        /// Disposes the designer components container only when called from Dispose(), then defers
        /// to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region InitializeComponent

        /// <summary>
        /// Creates the components container and fixes the 710×620 client size that the hand-placed
        /// controls assume; the buttons end at y=607.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Text = "MarketPreOpenPropertiesDialog";
            ClientSize = new System.Drawing.Size(710, 620);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1920, 1040);
            this.MinimizeBox = false;
            this.ShowIcon = false;
        }

        #endregion

        #endregion

        #endregion
    }
}
