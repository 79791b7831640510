/*
 * Runs a modal settings dialog for the TalsaTro orders search grid, built around one shared
 * properties object that is handed in and read back through Properties. The left list picks one of
 * three pages: column visibility, column colours or columns summary. Each page is a control
 * created on first use and hosted in the group box. When the page changes, and when OK is pressed,
 * every page control created so far writes its edits back into the shared object. Picking the
 * all-markets option in the bottom combo asks a yes/no question, then swaps in a new properties
 * object and closes with OK.
 */
using System;
using System.Windows.Forms;
using TickerChartLive_Properties;
using FenvoVo;
using FenvoVo.CustomControls;
using static FenvoVo.CustomControls.CustomTextBox;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.ComboBox;
using static FenvoVo.CustomControls.CustomLabel;
using FenvoVo.Forms.MessageBox.Service;
using Common;
using System.Drawing;
using ObtaRia;
using TickerChartLive.Views.Controls.Trading.TalsaTro.Properties_Controls;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading;
using TickerChartLive.Services.Trading.TalsaTro;
using TickerChartLive.Views.Controls.ColumnsSummary;

namespace TickerChartLive.Views.Dialogs.Trading.TalsaTro.Properties_Window
{

    #region TalsaTroOrdersSearchPropertiesDialog

    /// <summary>
    /// Hosts the three property pages and the apply-to choice, and reports the outcome through
    /// DialogResult, ApplyProperties and Properties.
    /// </summary>
    public class TalsaTroOrdersSearchPropertiesDialog : CustomDialogBox
    {
        #region Members

        /// <summary>
        /// Starts as OnlyCurrent. The constructor sets it again and the combo handler stores
        /// OnAllMarkets when the user confirms that choice.
        /// </summary>
        private ApplyPropertiesTo applyPropertiesTo = ApplyPropertiesTo.OnlyCurrent;
        /// <summary>
        /// The object every page control edits; each lazily created control receives this reference
        /// when it is built, and the all-markets path replaces it with a new instance.
        /// </summary>
        private clsTalsaTroOrdersSearchProperties _clsProperties = null;
        //  Designer Members
        private FenvoVo.CustomControls.ComboBox.CustomComboBox cmboApplyPropertiesTo;
        private CustomButton btnOK;
        private CustomButton btnCancel;
        private CustomGroupBox grpSettingsAreaGroupBox;
        private CustomListBox lstSettings;
        /// <summary>
        /// The three page controls stay null until their lazy property is first read; the null
        /// checks in the page and OK handlers mean a page never opened is never asked for its
        /// edits.
        /// </summary>
        private TalsaTroOrdersSearchColumnsColorControl columnsColorCtrl = null;
        private TalsaTroOrdersSearchEditSelectedColumnsControl editColumnVisibilityCtrl = null;
        private ColumnsSummaryPropertiesControl columnsSummaryCtrl = null;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Properties

        public ApplyPropertiesTo ApplyProperties
        {
            get
            {
                return applyPropertiesTo;
            }
            set
            {
                applyPropertiesTo = value;
            }
        }

        /// <summary>
        /// Selects the list entry whose Name equals the given key; an unknown key is ignored and
        /// the current selection stays.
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
        /// Goes through the lazy ColumnsSummaryCtrl property, so setting this creates the summary
        /// control from the current properties if no page has built it yet.
        /// </summary>
        public int ColumnsSummaryCurrentRow
        {
            set
            {
                ColumnsSummaryCtrl.CurrentRow = value;
            }
        }

        public string ColumnsSummaryCurrentColumn
        {
            set
            {
                ColumnsSummaryCtrl.CurrentColumn = value;
            }
        }

        public clsTalsaTroOrdersSearchProperties Properties
        {
            get
            {
                return _clsProperties;
            }
        }
        #endregion

        #region Cosntructor

        /// <summary>
        /// The order matters: controls must exist before text, items and mirroring are applied, and
        /// _clsProperties must be set before SetControlsProperties selects the first page, because
        /// the page handler and the lazy controls read it.
        /// </summary>
        public TalsaTroOrdersSearchPropertiesDialog(clsTalsaTroOrdersSearchProperties properties)
        {
            this.AutoScaleMode = AutoScaleMode.None;
            this.StartPosition = FormStartPosition.CenterParent;
            InitializeComponent();
            InitDesigner();

            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;

            this._clsProperties = properties;
            // Matches the combo, which SetControlsProperties later sets to index 0, the
            // OnlyCurrent entry.
            this.ApplyProperties = ApplyPropertiesTo.OnlyCurrent;

            SetControlsDirection();
            SetControlsText();
            SetControlsProperties();
            UpdateLayout();
        }

        /// <summary>
        /// Creates the controls and wires their events before any item or selection is set, then
        /// lays them out at fixed pixel positions inside the 710 by 620 client area.
        /// </summary>
        private void InitDesigner()
        {
            this.cmboApplyPropertiesTo = new FenvoVo.CustomControls.ComboBox.CustomComboBox(null);
            this.btnOK = new CustomButton();
            this.btnOK.Click += new System.EventHandler(this.BtnOK_Click);
            this.btnCancel = new CustomButton();
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            this.grpSettingsAreaGroupBox = new CustomGroupBox();
            this.lstSettings = new CustomListBox();
            this.lstSettings.ItemSelected += new CustomListBox.ItemActionEventHandler(this.LstSettings_CurCellChanged);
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
            // Wired before SetControlsProperties fills the combo, so selecting index 0 there can
            // reach the handler; its OnlyCurrent branch only stores the value and returns.
            this.cmboApplyPropertiesTo.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged);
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
            // grpSettingsAreaGroupBox
            // 
            this.grpSettingsAreaGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.grpSettingsAreaGroupBox.FlatStyle = FlatStyle.Flat;
            this.grpSettingsAreaGroupBox.Location = new System.Drawing.Point(191, 39);
            this.grpSettingsAreaGroupBox.Margin = new Padding(0);
            this.grpSettingsAreaGroupBox.Name = "grpSettingsAreaGroupBox";
            this.grpSettingsAreaGroupBox.Padding = new Padding(0);
            this.grpSettingsAreaGroupBox.Size = new System.Drawing.Size(511, 530);
            this.grpSettingsAreaGroupBox.TabIndex = 11;
            this.grpSettingsAreaGroupBox.TabStop = false;
            this.grpSettingsAreaGroupBox.Text = "grpSettingsAreaGroupBox";
            // 
            // lstSettings
            // 
            this.lstSettings.BackColor = Main.CurrentTheme.ListBox_BackColor;
            this.lstSettings.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstSettings.ItemWidth = 0;
            this.lstSettings.Location = new System.Drawing.Point(10, 39);
            this.lstSettings.MultiSelect = false;
            this.lstSettings.Name = "lstSettings";
            this.lstSettings.Padding = new Padding(4);
            this.lstSettings.SelectedIndex = -1;
            this.lstSettings.SelectedItem = null;
            this.lstSettings.ShowTick = false;
            this.lstSettings.ShowVerticalScroll = true;
            this.lstSettings.Size = new System.Drawing.Size(175, 530);
            this.lstSettings.TabIndex = 10;
            this.lstSettings.TickDisplayMode = TickDisplayMode.Always;
            this.lstSettings.TickImage = null;
            this.lstSettings.NonResizableFont = true;
            // 
            // TalsaTroOrdersSearchPropertiesDialog
            // 
            this.Controls.Add(this.cmboApplyPropertiesTo);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpSettingsAreaGroupBox);
            this.Controls.Add(this.lstSettings);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Only the Arabic setting changes direction; otherwise the form keeps its inherited
        /// RightToLeft value.
        /// </summary>
        void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;

            this.RightToLeft = RightToLeft.Yes;
        }

        void SetControlsText()
        {
            this.TitleText = TcTextTranslation.ArabizingFormText(TcTextTranslation.instance.CurrentLanguage.TalsaTro_OrdersSearch_PropertiesWindow_Title, 9);
            btnOK.Text = TcTextTranslation.ArabizingFormText(TcTextTranslation.instance.CurrentLanguage.Button_Ok, 29);
            btnCancel.Text = TcTextTranslation.ArabizingFormText(TcTextTranslation.instance.CurrentLanguage.Button_Cancel, 30);
        }

        /// <summary>
        /// Adds the list entries in the order visibility, colours, summary, so index 0 opens the
        /// column visibility page. The combo items are then added with OnlyCurrent first, because
        /// the handler compares SelectedIndex with the integer value of OnlyCurrent.
        /// </summary>
        void SetControlsProperties()
        {
            this.lstSettings.Width = this.lstSettings.Width;

            AddNewWatchListToAvailableWatchlist(clsTalsaTroOrdersSearchProperties.EDIT_COLUMN_VISIBILITY_KEY,
                TcTextTranslation.ArabizingFormText(TcTextTranslation.instance.CurrentLanguage.TalsaTro_OrdersSearch_PropertiesWindow_EditColumnVisibilityTab, 37),
                Main.CurrentTheme.MarketWatch_Properties_Image_EditColumns);

            AddNewWatchListToAvailableWatchlist(clsTalsaTroOrdersSearchProperties.COLUMNS_COLORS_KEY,
                TcTextTranslation.ArabizingFormText(TcTextTranslation.instance.CurrentLanguage.TalsaTro_OrdersSearch_PropertiesWindow_ColumnsColorTab, 36),
                Main.CurrentTheme.MarketWatch_Properties_Image_ColumnsColor);

            AddNewWatchListToAvailableWatchlist(clsTalsaTroOrdersSearchProperties.COLUMNS_SUMMARY_KEY,
                TcTextTranslation.ArabizingFormText(TcTextTranslation.instance.CurrentLanguage.COLUMNS_SUMMARY_TAB, 0),
                ObtaRia.Main.CurrentTheme.Columns_Summary_Icon
                );

            // Opens the first page, column visibility, as the initial view.
            lstSettings.SelectedIndex = 0;
            cmboApplyPropertiesTo.Items.Add(new Common.ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.OnlyCurrent), TcTextTranslation.ArabizingFormText(TcTextTranslation.instance.CurrentLanguage.Menu_Item_ApplyPropertiesTo_OnlyCurrent, 87)));
            cmboApplyPropertiesTo.Items.Add(new Common.ExtendedComboBoxItem(ApplyPropertiesTo.OnAllMarkets.ToString(), TcTextTranslation.ArabizingFormText(TcTextTranslation.instance.CurrentLanguage.Menu_Item_ApplyPropertiesTo_OnAllMarkets, 88)));
            cmboApplyPropertiesTo.SelectedIndex = 0;
        }

        /// <summary>
        /// Runs last so that every listed control already has its final position before being
        /// mirrored for Arabic.
        /// </summary>
        void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            ControlMirroringUtils.MirrorControls(new Control[] { lstSettings, grpSettingsAreaGroupBox, cmboApplyPropertiesTo, btnOK, btnCancel }, false, false);
        }

        /// <summary>
        /// The item Name carries the settings key that CurrentTab and the page switch match on;
        /// Text and Image are only what the user sees.
        /// </summary>
        void AddNewWatchListToAvailableWatchlist(string settingKey, string settingName, Image img)
        {
            CustomListBoxItem newListItem = new CustomListBoxItem();
            newListItem.Name = settingKey;
            newListItem.Text = settingName;
            newListItem.Image = img;
            this.lstSettings.Items.Add(newListItem);
        }

        #endregion

        #region Events
        /// <summary>
        /// First, each page control that already exists writes its edits into the shared
        /// properties. Then all three controls are added to the group box, which creates any
        /// missing ones, refreshed from the properties and hidden. Finally the selected page is
        /// shown and refreshed again. An item name that matches no case leaves every page hidden.
        /// </summary>
        private void LstSettings_CurCellChanged(object sender, CustomListBox.ItemActionEventArgs e)
        {
            string selectedItemName = e.Item.Name;
            grpSettingsAreaGroupBox.Padding = new Padding(0);
            grpSettingsAreaGroupBox.Margin = new Padding(0);

            // Pulls edits before any page reloads, so a change made on the page being left is not
            // overwritten by the SetProperties and ReloadProperties calls below.
            if (editColumnVisibilityCtrl != null)
                editColumnVisibilityCtrl.GetProperties();

            if (columnsColorCtrl != null)
                columnsColorCtrl.GetProperties();

            if (columnsSummaryCtrl != null)
                columnsSummaryCtrl.GetProperties();

            grpSettingsAreaGroupBox.Controls.Add(ColumnsColorCtrl);
            ColumnsColorCtrl.SetProperties();
            ColumnsColorCtrl.Visible = false;

            grpSettingsAreaGroupBox.Controls.Add(this.EditColumnVisibilityCtrl);
            this.EditColumnVisibilityCtrl.ReloadProperties();
            this.EditColumnVisibilityCtrl.Visible = false;

            grpSettingsAreaGroupBox.Controls.Add(ColumnsSummaryCtrl);
            // The summary columns are rebuilt from VisibleColumns as it stands after the
            // GetProperties calls above, so the summary page follows whatever the visibility page
            // has just written.
            this.columnsSummaryCtrl.SetProperties(TalsaTroAvailableColumns.Instance.GetColumnsInfo(this._clsProperties.VisibleColumns));
            columnsSummaryCtrl.Visible = false;

            switch (selectedItemName)
            {
                case clsTalsaTroOrdersSearchProperties.COLUMNS_COLORS_KEY:
                    {
                        ColumnsColorCtrl.Visible = true;
                        ColumnsColorCtrl.SetProperties();
                        break;
                    }
                case clsTalsaTroOrdersSearchProperties.EDIT_COLUMN_VISIBILITY_KEY:
                    {
                        EditColumnVisibilityCtrl.Visible = true;
                        EditColumnVisibilityCtrl.ReloadProperties();
                        break;
                    }
                case clsTalsaTroOrdersSearchProperties.COLUMNS_SUMMARY_KEY:
                    {
                        columnsSummaryCtrl.Visible = true;
                        this.columnsSummaryCtrl.SetProperties(TalsaTroAvailableColumns.Instance.GetColumnsInfo(this._clsProperties.VisibleColumns));
                        break;
                    }
            }

        }

        /// <summary>
        /// Index 0 stores OnlyCurrent and stops. Any other index asks a yes/no question; any answer
        /// but Yes puts the combo back to OnlyCurrent. Yes creates a new properties object, stores
        /// OnAllMarkets and closes the dialog with OK.
        /// </summary>
        private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmboApplyPropertiesTo.SelectedIndex == (int)ApplyPropertiesTo.OnlyCurrent)
            {
                ApplyProperties = ApplyPropertiesTo.OnlyCurrent;
                return;
            }

            if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText(TcTextTranslation.instance.CurrentLanguage.Msg_Title_SaveAllMarketsMsgBox, 0),
                  "", TcTextTranslation.ArabizingFormText(TcTextTranslation.instance.CurrentLanguage.Msg_SaveAllMarketsMsgBox_Question, 85)), this, false) != System.Windows.Forms.DialogResult.Yes)
            {
                // Puts the combo back through SelectedIndexWithoutEvetns rather than
                // SelectedIndex, then repaints it so the OnlyCurrent text shows again.
                cmboApplyPropertiesTo.SelectedIndexWithoutEvetns = (int)ApplyPropertiesTo.OnlyCurrent;
                cmboApplyPropertiesTo.Refresh();
                return;
            }
            // No GetProperties call runs on this path, and the page controls keep the reference
            // they were built with; the caller gets this new object through Properties.
            _clsProperties = new clsTalsaTroOrdersSearchProperties();
            ApplyProperties = ApplyPropertiesTo.OnAllMarkets;
            this.DialogResult = DialogResult.OK;
            this.Close();

        }

        #endregion

        #region Gets & Sets
        /// <summary>
        /// Creates the colours page once, at the group box origin and at the group box size, bound
        /// to _clsProperties as it is at that moment; a later replacement of _clsProperties is not
        /// seen by an existing control.
        /// </summary>
        TalsaTroOrdersSearchColumnsColorControl ColumnsColorCtrl
        {
            get
            {
                if (this.columnsColorCtrl != null)
                    return this.columnsColorCtrl;

                this.columnsColorCtrl = new TalsaTroOrdersSearchColumnsColorControl(this._clsProperties);
                columnsColorCtrl.Padding = new Padding(0);
                columnsColorCtrl.Margin = new Padding(0);
                columnsColorCtrl.Location = new Point(0, 0);
                columnsColorCtrl.Size = grpSettingsAreaGroupBox.Size;
                columnsColorCtrl.BackColor = Color.Transparent;
                return columnsColorCtrl;
            }
        }

        /// <summary>
        /// Same lazy pattern for the visibility page: built once from the current properties
        /// reference and sized to fill the group box.
        /// </summary>
        TalsaTroOrdersSearchEditSelectedColumnsControl EditColumnVisibilityCtrl
        {
            get
            {
                if (this.editColumnVisibilityCtrl != null)
                    return this.editColumnVisibilityCtrl;

                this.editColumnVisibilityCtrl = new TalsaTroOrdersSearchEditSelectedColumnsControl(this._clsProperties);
                editColumnVisibilityCtrl.Padding = new Padding(0);
                editColumnVisibilityCtrl.Margin = new Padding(0);
                editColumnVisibilityCtrl.Location = new Point(0, 0);

                editColumnVisibilityCtrl.Size = grpSettingsAreaGroupBox.Size;
                editColumnVisibilityCtrl.BackColor = Color.Transparent;
                return editColumnVisibilityCtrl;
            }
        }

        /// <summary>
        /// Builds the summary page from the summary settings and from column info for the currently
        /// visible columns; the page handler passes fresh column info again each time the page is
        /// switched.
        /// </summary>
        private ColumnsSummaryPropertiesControl ColumnsSummaryCtrl
        {
            get
            {
                if (this.columnsSummaryCtrl != null)
                    return this.columnsSummaryCtrl;

                this.columnsSummaryCtrl = new ColumnsSummaryPropertiesControl(this._clsProperties.ColumnsSummaryProperties, TalsaTroAvailableColumns.Instance.GetColumnsInfo(this._clsProperties.VisibleColumns));
                columnsSummaryCtrl.Padding = new Padding(0);
                columnsSummaryCtrl.Margin = new Padding(0);
                columnsSummaryCtrl.Location = new Point(0, 0);
                columnsSummaryCtrl.Size = grpSettingsAreaGroupBox.Size;
                columnsSummaryCtrl.BackColor = Color.Transparent;
                return columnsSummaryCtrl;
            }
        }
        #endregion

        #region BtnButtons
        /// <summary>
        /// Writes back only the pages created so far, in the order visibility, colours, summary;
        /// setting DialogResult on a modal form then closes it. Pages never opened leave the
        /// properties as they were.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            if (this.editColumnVisibilityCtrl != null)
                this.editColumnVisibilityCtrl.GetProperties();

            if (this.columnsColorCtrl != null)
                this.columnsColorCtrl.GetProperties();

            if (this.columnsSummaryCtrl != null)
                this.columnsSummaryCtrl.GetProperties();

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Edits already written into the shared properties object by earlier page switches are not
        /// undone here; only changes made on the open page since the last switch are left unread.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
        #endregion

        #region mandatory functions
        /// <summary>
        /// Disposes the designer container when called from Dispose; the page controls are released
        /// with the form's control tree rather than here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Sets the client size that the fixed positions in InitDesigner depend on; for example,
        /// the buttons at y 585 with a height of 22 end at 607, inside the 620 client height.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(710, 620);
            this.MaximumSize = new System.Drawing.Size(1920, 1040);
            this.ResumeLayout(false);
            this.PerformLayout();
            this.Text = "TalsaTroOrdersSearchPropertiesDialog";
        }
        #endregion
    }
    #endregion

}
