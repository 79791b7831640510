/*
 * Edits a clsBigTradesProperties object through four pages picked from a list on the left: edit
 * columns, columns color, grid format and columns summary. Each page control is built on first use
 * by a private getter, bound to the same properties object, sized to fill the options group box
 * and then reused. On each list selection, every page that already exists writes its edits back
 * with GetProperties, then all four pages are added to the group box, reloaded from the properties
 * and hidden, and only the chosen one is shown. OK flushes the pages again and returns
 * DialogResult.OK. Choosing "all grids" in the apply-to combo asks for confirmation, then saves
 * and closes at once.
 */
#region Using directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Common;
using FenvoVo;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.Forms.MessageBox.Service;

using TickerChartLive;
using TickerChartLive_Properties;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.BigTrades;
using TickerChartLive.Views.Controls.MarketWatch;
using TickerChartLive.Views.Controls.ColumnsSummary;
using TickerChartLive.Services.AvailableColumns;
#endregion

namespace TickerChartLive.Views.Dailogs.BigTrades
{
    /// <summary>
    /// BigTradesPropertiesDialog.
    /// </summary>
    public class BigTradesPropertiesDialog : CustomDialogBox
    {
        #region Private Members
        private Container components = null;

        private clsBigTradesProperties _Properties;
        private FenvoVo.CustomControls.CustomListBox _LstSettings;
        private FenvoVo.CustomControls.CustomGroupBox _GrpOptions;

        /// <summary>
        /// Starts at the enum's zero value; the constructor then sets it to ActiveTab.
        /// </summary>
        private ApplyPropertiesTo _ApplyProperties = 0;
        private FenvoVo.CustomControls.ComboBox.CustomComboBox _CmbApplyPropertiesTo;

        private CustomButton _BtnOK;
        private CustomButton _BtnCancel;
        private Controls.BigTrades.BigTradesGrid_AdvanceFormatControl _AdvanceFormatControl;
        private BigTradesColumnsColorControl _BigTradesColumnsColorControl;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the apply properties to.
        /// </summary>
        /// <value>The apply properties.</value>
        public ApplyPropertiesTo ApplyProperties
        {
            get
            {
                return _ApplyProperties;
            }
            set
            {
                // Only the combo handler and the constructor assign this in the code here, and
                // both assign ActiveTab.
                _ApplyProperties = value;
            }
        }
        /// <summary>
        /// Gets the properties.
        /// </summary>
        /// <value>The properties.</value>
        public clsBigTradesProperties Properties
        {
            get
            {
                // Returns the same instance passed to the constructor, which every page control
                // also receives.
                return _Properties;
            }
        }
        /// <summary>
        /// Sets the current tab.
        /// </summary>
        /// <value>The current tab.</value>
        public string CurrentTab
        {
            set
            {
                // Unknown names are ignored. Valid names are the item keys added in
                // SetControlsProperties: "His1", "HisColor", "His2" and "SummaryRow".
                if (_LstSettings.Items.ContainsName(value))
                {
                    _LstSettings.SelectedItem = _LstSettings.Items[value];
                }
            }
        }
        /// <summary>
        /// Sets the columns summary current row.
        /// </summary>
        /// <value>The columns summary current row.</value>
        public int ColumnsSummaryCurrentRow
        {
            set
            {
                // Goes through the ColumnsSummaryControl getter, so the summary page is created
                // here if it does not exist yet, even before it is shown.
                ColumnsSummaryControl.CurrentRow = value;
            }
        }
        /// <summary>
        /// Sets the columns summary current column.
        /// </summary>
        /// <value>The columns summary current column.</value>
        public string ColumnsSummaryCurrentColumn
        {
            set
            {
                ColumnsSummaryControl.CurrentColumn = value;
            }
        }
        #endregion

        #region Construction Finalization

        /// <summary>
        /// Initializes a new instance of the <see cref="BigTradesPropertiesDialog"/> class.
        /// </summary>
        /// <param name="properties">Big trades properties.</param>
        public BigTradesPropertiesDialog(clsBigTradesProperties properties)
        {
            // InitializeComponent runs next and sets AutoScaleMode to Font, so Font is the value
            // that remains.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;

            // Both setup methods must run before any other step, because the later steps use the
            // controls they create.
            InitializeComponent();

            InitDesigner();
            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            // Must be assigned before SetControlsProperties, which selects the first list item; if
            // that selection raises ItemSelected, the handler builds pages from _Properties.
            _Properties = properties;
            ApplyProperties = ApplyPropertiesTo.ActiveTab;


            this.SetControlsDirection();
            this.SetControlsText();
            SetControlsProperties();
            UpdateLayout();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is not assigned in this class. Child controls, including pages
                // already added to the group box, are released by the base Dispose.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the form itself.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(710, 620);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1920, 1040);
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Init Designer Methods
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitDesigner()
        {
            // 
            // LstSettings
            // 
            _LstSettings = new FenvoVo.CustomControls.CustomListBox();
            // Selecting a list item is what drives page switching and saving; see
            // LstSettings_CurCellChanged.
            _LstSettings.ItemSelected += new FenvoVo.CustomControls.CustomListBox.ItemActionEventHandler(this.LstSettings_CurCellChanged);
            // 
            // GrpOptions
            // 
            _GrpOptions = new FenvoVo.CustomControls.CustomGroupBox();
            // 
            // CmbApplyPropertiesTo
            // 
            _CmbApplyPropertiesTo = new FenvoVo.CustomControls.ComboBox.CustomComboBox(null);
            // 
            // BtnOK
            // 
            _BtnOK = new FenvoVo.CustomControls.CustomButton.CustomButton();
            _BtnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // BtnCancel
            // 
            _BtnCancel = new FenvoVo.CustomControls.CustomButton.CustomButton();
            _BtnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // Layout stays suspended while sizes and positions are set, and resumes at the end of
            // this method.
            this.SuspendLayout();
            // 
            // LstSettings
            // 
            _LstSettings.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
            _LstSettings.BorderStyle = System.Windows.Forms.BorderStyle.None;
            _LstSettings.ItemWidth = 0;
            _LstSettings.Location = new System.Drawing.Point(10, 39);
            _LstSettings.MultiSelect = false;
            _LstSettings.Name = "LstSettings";
            _LstSettings.Padding = new System.Windows.Forms.Padding(4);
            // Nothing is selected at first; SetControlsProperties later selects index 0.
            _LstSettings.SelectedIndex = -1;
            _LstSettings.SelectedItem = null;
            _LstSettings.ShowTick = false;
            _LstSettings.ShowVerticalScroll = true;
            _LstSettings.Size = new System.Drawing.Size(175, 530);
            _LstSettings.TickDisplayMode = FenvoVo.CustomControls.TickDisplayMode.SelectedOnly;
            _LstSettings.TickImage = null;
            _LstSettings.NonResizableFont = true;
            // 
            // GrpOptions
            // 
            _GrpOptions.BackColor = System.Drawing.Color.Transparent;
            _GrpOptions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            // The x of 191 is the list's x of 10 plus its width of 175, plus a 6 pixel gap. Width
            // 511 ends the box at 702, the same right edge as the Cancel button (627 + 75).
            _GrpOptions.Location = new System.Drawing.Point(191, 39);
            _GrpOptions.Margin = new System.Windows.Forms.Padding(0);
            _GrpOptions.Name = "GrpOptions";
            _GrpOptions.Padding = new System.Windows.Forms.Padding(0);
            // Pages copy this size when their getter creates them, so changing it later does not
            // resize pages that already exist.
            _GrpOptions.Size = new System.Drawing.Size(511, 530);
            _GrpOptions.TabStop = false;
            _GrpOptions.Text = "Optionss";
            // 
            // CmbApplyPropertiesTo
            // 
            _CmbApplyPropertiesTo.BackColor = System.Drawing.Color.Transparent;
            // Placed below the list and the group box, which both end at y = 39 + 530 = 569.
            _CmbApplyPropertiesTo.Location = new System.Drawing.Point(10, 584);
            _CmbApplyPropertiesTo.Name = "CmbApplyPropertiesTo";
            _CmbApplyPropertiesTo.SelectedIndex = -1;
            _CmbApplyPropertiesTo.SelectedItem = null;
            _CmbApplyPropertiesTo.Size = new System.Drawing.Size(288, 24);
            _CmbApplyPropertiesTo.NonResizableFont = true;
            _CmbApplyPropertiesTo.ComboBox_SelectedIndexChanged += new FenvoVo.CustomControls.ComboBox.CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged);
            // 
            // BtnOK
            // 
            _BtnOK.Location = new System.Drawing.Point(546, 585);
            _BtnOK.Name = "BtnOK";
            _BtnOK.Size = new System.Drawing.Size(75, 22);
            _BtnOK.NonResizableFont = true;
            // 
            // BtnCancel
            // 
            _BtnCancel.Location = new System.Drawing.Point(627, 585);
            _BtnCancel.Name = "BtnCancel";
            _BtnCancel.Size = new System.Drawing.Size(75, 22);
            _BtnCancel.NonResizableFont = true;
            // 
            // BigTradesPropertiesDialog
            // 
            this.Controls.Add(this._LstSettings);
            this.Controls.Add(this._GrpOptions);
            this.Controls.Add(this._CmbApplyPropertiesTo);
            this.Controls.Add(this._BtnOK);
            this.Controls.Add(this._BtnCancel);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void SetControlsDirection()
        {
            // Only Arabic mode flips the form to right-to-left; otherwise the default direction
            // stays.
            if (GlobalFlags.IsArabic)
            {
                this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            }
        }

        private void SetControlsText()
        {
            // Each text goes through the translation service together with a numeric id.
            this.TitleText = TcTextTranslation.ArabizingFormText("Big Trades Properties", 0);
            _BtnOK.Text = TcTextTranslation.ArabizingFormText("&Ok", 29);
            _BtnCancel.Text = TcTextTranslation.ArabizingFormText("&Cancel", 30);
        }

        private void SetControlsProperties()
        {
            _LstSettings.Width = _LstSettings.Width;
            // These keys must match the switch cases in LstSettings_CurCellChanged and any value
            // given to CurrentTab. Insertion order sets list indexes, so index 0 is "His1", the
            // edit-columns page.
            AddNewWatchListToAvailableWatchlist("His1", TcTextTranslation.ArabizingFormText("Edit Columns", 37), ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_EditColumns);
            AddNewWatchListToAvailableWatchlist("HisColor", TcTextTranslation.ArabizingFormText("Columns Color", 36), ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_ColumnsColor);
            AddNewWatchListToAvailableWatchlist("His2", TcTextTranslation.ArabizingFormText("Grid Format", 35), ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_GridFormat);
            AddNewWatchListToAvailableWatchlist("SummaryRow", TcTextTranslation.ArabizingFormText("Columns Summary", 0), ObtaRia.Main.CurrentTheme.Columns_Summary_Icon);

			// Selecting index 0 opens the edit-columns page when the dialog appears.
			_LstSettings.SelectedIndex = 0;
            // Index 0 must stay the active-grid item, because the combo handler treats index 0 as
            // ActiveTab and any other index as the all-grids request.
            _CmbApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.ActiveTab), TcTextTranslation.ArabizingFormText("Apply To Active Grid Only", 87)));
            _CmbApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem("All Grids", TcTextTranslation.ArabizingFormText("Apply To All Grids", 88)));
            _CmbApplyPropertiesTo.SelectedIndex = 0;
        }

        private void UpdateLayout()
        {
            if (GlobalFlags.IsArabic)
            {
                // Runs after the form is set to right-to-left, and mirrors the placement of these
                // five controls for Arabic mode.
                Common.ControlMirroringUtils.MirrorControls(new Control[]{this._LstSettings, this._GrpOptions, this._CmbApplyPropertiesTo, this._BtnOK, this._BtnCancel}, false, false);
            }
        }

        private void AddNewWatchListToAvailableWatchlist(string settingKey, string settingName, Image img)
        {
            CustomListBoxItem item1 = new CustomListBoxItem();
            // Name is the key used by the CurrentTab lookup and by the page switch; Text is only
            // the caption that is shown.
            item1.Name = settingKey;
            item1.Text = settingName;

            item1.Image = img;
            _LstSettings.Items.Add(item1);

        }
        #endregion

        #endregion

        #region Events

        private void LstSettings_CurCellChanged(object sender, FenvoVo.CustomControls.CustomListBox.ItemActionEventArgs e)
        {
            // The item's Name key, not its caption, chooses which page is shown.
            string settings = e.Item.Name;
            _GrpOptions.Padding = new System.Windows.Forms.Padding(0);
            _GrpOptions.Margin = new System.Windows.Forms.Padding(0);

			// Existing pages write their edits into _Properties first, so the reloads below do not
			// discard what was changed on the page being left. A null field means that page was
			// never built and has nothing to save.
			if (_AdvanceFormatControl != null) _AdvanceFormatControl.GetProperties();
			if (_editSelectedColumnsControl != null) _editSelectedColumnsControl.GetProperties();
			if (_BigTradesColumnsColorControl != null) _BigTradesColumnsColorControl.GetProperties();
			if (colSummaryControl != null) colSummaryControl.GetProperties();

			// The getter returns the existing page or creates it, so after the first switch all
			// four pages exist.
			_BigTradesColumnsColorControl = ColumnsColorControl;
			_GrpOptions.Controls.Add(_BigTradesColumnsColorControl);
			_BigTradesColumnsColorControl.SetProperties();
			_BigTradesColumnsColorControl.Visible = false;

			_AdvanceFormatControl = AdvanceFormatControl;
			_GrpOptions.Controls.Add(AdvanceFormatControl);
			_AdvanceFormatControl.SetProperties();
			_AdvanceFormatControl.Visible = false;

			_editSelectedColumnsControl = EditColumnsControl;
			_GrpOptions.Controls.Add(EditColumnsControl);
			_editSelectedColumnsControl.ReloadProperties();
			_editSelectedColumnsControl.Visible = false;

			colSummaryControl = ColumnsSummaryControl;
			_GrpOptions.Controls.Add(colSummaryControl);
			// The summary page gets column info from the current VisibleColumns. For example,
			// columns changed on the edit-columns page were flushed above, so switching to
			// "SummaryRow" offers the updated column set.
			colSummaryControl.SetProperties(AvailableColumnsCaptionService.Instance.GetAvailableColumnsWithNewCaptions(TColumns.Basic, AvailableColumnsService.Instance.GetColumnsInfo(_Properties.VisibleColumns)));
			colSummaryControl.Visible = false;

			// The chosen page is shown and reloaded again. A key with no matching case leaves all
			// four pages hidden.
			switch (settings)
            {
                case "His1":
                    _editSelectedColumnsControl.Visible = true;
                    _editSelectedColumnsControl.ReloadProperties();
                    break;
				case "HisColor":
					_BigTradesColumnsColorControl.Visible = true;
					_BigTradesColumnsColorControl.SetProperties();
					break;
				case "His2":
                    _AdvanceFormatControl.Visible = true;
                    _AdvanceFormatControl.SetProperties();
                    break;
                case "SummaryRow":
                    colSummaryControl.Visible = true;
                    colSummaryControl.SetProperties(AvailableColumnsCaptionService.Instance.GetAvailableColumnsWithNewCaptions(TColumns.Basic, AvailableColumnsService.Instance.GetColumnsInfo(_Properties.VisibleColumns)));
                    break;
            }
        }

        private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the active-grid item, so it needs no confirmation.
            if (_CmbApplyPropertiesTo.SelectedIndex == 0)
            {
                ApplyProperties = ApplyPropertiesTo.ActiveTab;
                return;
            }
            // Any answer other than Yes counts as a refusal.
            if(MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("", 0), "",TcTextTranslation.ArabizingFormText("Are you sure to apply all of these properties for all of your active grids?", 85)), this, false) != DialogResult.Yes)
            {
                // Resets the combo to the active-grid item without raising the change event, so
                // this handler does not run again. Refresh then repaints the combo.
                _CmbApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
                _CmbApplyPropertiesTo.Refresh();
                return;
            }

            // After confirmation the pages' edits are saved as OK saves them, and the dialog
            // closes right away with OK.
            btnOK_Click(this, EventArgs.Empty);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion
        /// <summary>
        /// Built once per dialog, bound to _Properties, placed at 0,0 and sized to the group box so
        /// it fills the options area; the transparent back color lets the group box show through.
        /// The other three page getters follow the same pattern.
        /// </summary>
        private BigTradesGrid_AdvanceFormatControl AdvanceFormatControl
        {

            get
            {
                if (_AdvanceFormatControl != null)
                    return _AdvanceFormatControl;
                _AdvanceFormatControl = new BigTradesGrid_AdvanceFormatControl(_Properties);
                _AdvanceFormatControl.Padding = new System.Windows.Forms.Padding(0);
                _AdvanceFormatControl.Margin = new System.Windows.Forms.Padding(0);
                _AdvanceFormatControl.Location = new System.Drawing.Point(0, 0);
                _AdvanceFormatControl.Size = _GrpOptions.Size;
                _AdvanceFormatControl.BackColor = System.Drawing.Color.Transparent;
                return _AdvanceFormatControl;
            }
        }
        private BigTradesColumnsColorControl ColumnsColorControl
        {

            get
            {
                if (_BigTradesColumnsColorControl != null)
                    return _BigTradesColumnsColorControl;
                _BigTradesColumnsColorControl = new BigTradesColumnsColorControl(_Properties);
                _BigTradesColumnsColorControl.Padding = new System.Windows.Forms.Padding(0);
                _BigTradesColumnsColorControl.Margin = new System.Windows.Forms.Padding(0);
                _BigTradesColumnsColorControl.Location = new System.Drawing.Point(0, 0);
                _BigTradesColumnsColorControl.Size = _GrpOptions.Size;
                _BigTradesColumnsColorControl.BackColor = System.Drawing.Color.Transparent;
                return _BigTradesColumnsColorControl;
            }
        }
        /// <summary>
        /// Stays null until the EditColumnsControl getter first runs; the null checks treat null as
        /// a page that was never opened.
        /// </summary>
        private BigTradesEditSelectedColumnsControl _editSelectedColumnsControl;
        private BigTradesEditSelectedColumnsControl EditColumnsControl
        {

            get
            {
                if (_editSelectedColumnsControl != null)
                    return _editSelectedColumnsControl;
                _editSelectedColumnsControl = new BigTradesEditSelectedColumnsControl(_Properties);
                _editSelectedColumnsControl.Padding = new System.Windows.Forms.Padding(0);
                _editSelectedColumnsControl.Margin = new System.Windows.Forms.Padding(0);
                _editSelectedColumnsControl.Location = new System.Drawing.Point(0, 0);
                _editSelectedColumnsControl.Size = _GrpOptions.Size;
                _editSelectedColumnsControl.BackColor = System.Drawing.Color.Transparent;
                return _editSelectedColumnsControl;
            }
        }
        /// <summary>
        /// Stays null until the ColumnsSummaryControl getter first runs, which may happen through
        /// the ColumnsSummaryCurrentRow or ColumnsSummaryCurrentColumn setters.
        /// </summary>
        private ColumnsSummaryPropertiesControl colSummaryControl;
        private ColumnsSummaryPropertiesControl ColumnsSummaryControl
        {

            get
            {
                if (colSummaryControl != null)
                    return colSummaryControl;
                // Unlike the other pages, this one receives only the summary sub-object of the
                // properties, plus column info taken from VisibleColumns at the moment of
                // creation.
                colSummaryControl = new ColumnsSummaryPropertiesControl(_Properties.ColumnsSummaryProperties, AvailableColumnsService.Instance.GetColumnsInfo(_Properties.VisibleColumns));
                colSummaryControl.Padding = new System.Windows.Forms.Padding(0);
                colSummaryControl.Margin = new System.Windows.Forms.Padding(0);
                colSummaryControl.Location = new System.Drawing.Point(0, 0);
                colSummaryControl.Size = _GrpOptions.Size;
                colSummaryControl.BackColor = System.Drawing.Color.Transparent;
                return colSummaryControl;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only pages that were built write their edits into _Properties; pages never opened
            // leave their part of the properties as it was.
            if (_editSelectedColumnsControl != null) _editSelectedColumnsControl.GetProperties();
			if (_BigTradesColumnsColorControl != null) _BigTradesColumnsColorControl.GetProperties();
            if (_AdvanceFormatControl != null) _AdvanceFormatControl.GetProperties();
            if (colSummaryControl != null) colSummaryControl.GetProperties();

            // On a modal form, setting DialogResult closes it with this result.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel writes nothing more, but edits already flushed by page switches remain in the
            // properties object the caller passed in.
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
