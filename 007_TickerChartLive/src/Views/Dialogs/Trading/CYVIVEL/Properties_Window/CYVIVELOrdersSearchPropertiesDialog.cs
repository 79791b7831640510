/*
 * Shows a fixed-size dialog for editing orders-search settings, with a left-hand list that picks
 * one of three pages (columns, colors, columns summary) shown inside a group box. Each page is a
 * control built lazily on first need and kept for reuse, and every page is handed the same
 * properties object that the constructor receives. Changing the list selection first calls
 * GetProperties on every page already built, then adds and refreshes all three pages, hides them,
 * and shows only the chosen one. OK makes the same GetProperties calls and sets DialogResult to
 * OK, while Cancel only sets Cancel. A combo box chooses the current window or all windows, and
 * choosing all windows asks for confirmation before closing the dialog the same way OK does.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using TickerChartLive_Properties;
using FenvoVo.CustomControls.ComboBox;
using ObtaRia;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Dialogs;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Views.Controls.Trading.CYVIVEL.Properties_Controls;
using TickerChartLive.Services.Trading.CYVIVEL;

namespace TickerChartLive.Views.Dialogs.Trading.CYVIVEL.Properties_Window
{
    public class CYVIVELOrdersSearchPropertiesDialog : CustomDialogBox
    {
        #region private Fields

        /// <summary>
        /// Set to CurrentWindow in the constructor and changed only by the combo box handler when
        /// index 0 is chosen.
        /// </summary>
        private ApplyPropertiesTo applyProperties;
        /// <summary>
        /// Shared by all three pages: each Get...Control method passes it to the page it builds,
        /// and the Properties getter returns this same object.
        /// </summary>
        private clsCYVIVELOrdersSearchProperties properties;

        #endregion

        #region Designer Fields
        internal CustomComboBox cmboApplyPropertiesTo;
        internal CustomButton btnOK;
        internal CustomButton btnCancel;
        internal CustomGroupBox grpSetting;
        internal CustomListBox lstSettings;


        /// <summary>
        /// The three page fields stay null until their Get...Control method first runs, so code
        /// that reads them directly has to check for null.
        /// </summary>
        private CYVIVELOrdersSearchColumnsColorControl columnsColorControl;
        private CYVIVELOrdersSearchEditSelectedColumnsControl editSelectedColumnsControl;
        private TickerChartLive.Views.Controls.ColumnsSummary.ColumnsSummaryPropertiesControl columnsSummaryControl;

        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private IContainer components;

        #endregion

        #region Public Properties

        /// <summary>
        /// Apply to selected
        /// </summary>
        public ApplyPropertiesTo ApplyProperties
        {
            get { return applyProperties; }
            set { applyProperties = value; }
        }

        /// <summary>
        /// Selected Setting
        /// </summary>
        public string CurrentTab
        {
            set
            {
                // A name that matches no list item is ignored, so the current selection stays as
                // it is; valid names are the keys added in SetControlsProperties, such as
                // "lst_colors".
                if (lstSettings.Items.ContainsName(value))
                    lstSettings.SelectedItem = lstSettings.Items[value];
            }
        }

        public int ColumnsSummaryCurrentRow
        {
            // Goes through GetColumnsSummaryControl, so setting the row builds the summary page if
            // it does not exist yet, even before that page has been shown.
            set { GetColumnsSummaryControl().CurrentRow = value; }
        }


        public string ColumnsSummaryCurrentColumn
        {
            set { GetColumnsSummaryControl().CurrentColumn = value; }
        }

        /// <summary>
        /// Orders Search Properties
        /// </summary>
        public clsCYVIVELOrdersSearchProperties Properties
        {
            get { return properties; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The order matters: InitDesigner must run before SetControlsProperties and UpdateLayout
        /// because it creates the list, combo box and buttons they use, and properties must be
        /// assigned before any Get...Control call because those methods read it.
        /// </summary>
        public CYVIVELOrdersSearchPropertiesDialog(clsCYVIVELOrdersSearchProperties properties)
            : base()
        {
            base.AutoScaleMode = AutoScaleMode.None;
            this.StartPosition = FormStartPosition.CenterParent;
            this.InitializeComponent();
            this.InitDesigner();
            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;

            this.properties = properties;
            this.ApplyProperties = ApplyPropertiesTo.CurrentWindow;

            this.SetControlsDirection();
            this.SetControlsText();
            this.SetControlsProperties();
            this.UpdateLayout();
        }

        #endregion

        #region Designer Methods
        /// <summary>
        /// Builds the controls and wires their handlers, using fixed pixel positions: the list
        /// spans x 10 to 185 and the group box starts at x 191 (10 + 175 + 6), while Cancel at 627
        /// + 75 ends at 702, the group box's right edge (191 + 511).
        /// </summary>
        private void InitDesigner()
        {
            this.cmboApplyPropertiesTo = new CustomComboBox(null);
            this.btnOK = new CustomButton();
            this.btnOK.Click += new EventHandler(this.BtnOK_Click);
            this.btnCancel = new CustomButton();
            this.btnCancel.Click += new EventHandler(this.BtnCancel_Click);
            this.grpSetting = new CustomGroupBox();
            this.lstSettings = new CustomListBox();
            this.lstSettings.ItemSelected += new CustomListBox.ItemActionEventHandler(this.LstSettings_CurCellChanged);
            this.SuspendLayout();
            // 
            // cmboApplyPropertiesTo
            // 
            this.cmboApplyPropertiesTo.BackColor = Color.Transparent;
            this.cmboApplyPropertiesTo.Location = new Point(7, 586);
            this.cmboApplyPropertiesTo.Name = "cmboApplyPropertiesTo";
            // The combo box starts with no selection because its two items are only added later,
            // in SetControlsProperties.
            this.cmboApplyPropertiesTo.SelectedIndex = -1;
            this.cmboApplyPropertiesTo.SelectedItem = null;
            this.cmboApplyPropertiesTo.Size = new Size(288, 23);
            this.cmboApplyPropertiesTo.TabIndex = 15;
            this.cmboApplyPropertiesTo.NonResizableFont = true;
            this.cmboApplyPropertiesTo.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(546, 585);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 22);
            this.btnOK.TabIndex = 13;
            this.btnOK.NonResizableFont = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(627, 585);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 22);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.NonResizableFont = true;
            // 
            // grpSetting
            // 
            this.grpSetting.BackColor = Color.Transparent;
            this.grpSetting.FlatStyle = FlatStyle.Flat;
            this.grpSetting.Location = new Point(191, 39);
            this.grpSetting.Margin = new Padding(0);
            this.grpSetting.Name = "grpSetting";
            this.grpSetting.Padding = new Padding(0);
            this.grpSetting.Size = new Size(511, 530);
            this.grpSetting.TabIndex = 11;
            this.grpSetting.TabStop = false;
            this.grpSetting.Text = "Setting";
            // 
            // lstSettings
            // 
            this.lstSettings.BackColor = Main.CurrentTheme.ListBox_BackColor;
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
            this.lstSettings.TabIndex = 10;
            this.lstSettings.TickDisplayMode = TickDisplayMode.SelectedOnly;
            this.lstSettings.TickImage = null;
            this.lstSettings.NonResizableFont = true;
            this.Controls.Add(this.cmboApplyPropertiesTo);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpSetting);
            this.Controls.Add(this.lstSettings);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private void SetControlsDirection()
        {
            // Right-to-left layout is applied only when the Arabic flag is set, and otherwise the
            // form's default direction is left alone.
            if (!GlobalFlags.IsArabic) return;

            RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            // Each label is passed through ArabizingFormText together with the English text and a
            // number, and the returned string is what gets displayed.
            this.TitleText = TcTextTranslation.ArabizingFormText("Orders Search Properties", 9);

            this.btnOK.Text = TcTextTranslation.ArabizingFormText("OK", 29);
            this.btnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel", 30);
        }

        private void SetControlsProperties()
        {
            this.lstSettings.Width = this.lstSettings.Width;

            // These keys must match the case labels in LstSettings_CurCellChanged, and the order
            // of these calls sets the list order, so Columns is index 0.
            this.AddNewWatchListToAvailableWatchlist("lst_edit_selected_columns", TcTextTranslation.ArabizingFormText("Columns", 37), Main.CurrentTheme.MarketWatch_Properties_Image_EditColumns);
            this.AddNewWatchListToAvailableWatchlist("lst_colors", TcTextTranslation.ArabizingFormText("Colors", 36), Main.CurrentTheme.MarketWatch_Properties_Image_ColumnsColor);
            this.AddNewWatchListToAvailableWatchlist("lst_columns_summary", TcTextTranslation.ArabizingFormText("Columns Summary", 0), Main.CurrentTheme.Columns_Summary_Icon);


            // Selects the first entry, the Columns page, as the initial selection.
            this.lstSettings.SelectedIndex = 0;

            // The handler treats index 0 as CurrentWindow and any other index as all windows, so
            // these two items must keep this order.
            this.cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.CurrentWindow), TcTextTranslation.ArabizingFormText("Current Window", 87)));
            this.cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(((int)ApplyPropertiesTo.AllWindows).ToString(), TcTextTranslation.ArabizingFormText("All Windows", 88)));
            this.cmboApplyPropertiesTo.SelectedIndex = 0;
        }

        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic) return;
            // Runs only in Arabic mode and flips the positions of these five controls.
            ControlMirroringUtils.MirrorControls(new Control[] { this.lstSettings, this.grpSetting, this.cmboApplyPropertiesTo, this.btnOK, this.btnCancel }, false, false);
        }

        private void AddNewWatchListToAvailableWatchlist(string settingKey, string settingName, Image img)
        {
            // The item's Name is the key that CurrentTab looks up and that the selection switch
            // matches, while Text and Image are only what the list displays.
            CustomListBoxItem w = new CustomListBoxItem();
            w.Name = settingKey;
            w.Text = settingName;
            w.Image = img;

            this.lstSettings.Items.Add(w);
        }

        #region Events

        private void LstSettings_CurCellChanged(object sender, CustomListBox.ItemActionEventArgs e)
        {
            string key = e.Item.Name;

            this.grpSetting.Padding = new Padding(0);
            this.grpSetting.Margin = new Padding(0);

            // get property in the control
            if (this.editSelectedColumnsControl != null)
                this.editSelectedColumnsControl.GetProperties();

            if (this.columnsColorControl != null)
                this.columnsColorControl.GetProperties();

            if (this.columnsSummaryControl != null)
                this.columnsSummaryControl.GetProperties();

            // All three pages are added and refreshed on every selection change and then hidden,
            // so at most the one chosen by the switch below is left visible.
            this.grpSetting.Controls.Add(this.GetColumnsColorControl());
            this.GetColumnsColorControl().SetProperties();
            this.GetColumnsColorControl().Visible = false;
            this.grpSetting.Controls.Add(this.GetEditSelectedColumnsControl());
            this.GetEditSelectedColumnsControl().ReloadProperties();
            this.GetEditSelectedColumnsControl().Visible = false;
            this.grpSetting.Controls.Add(this.GetColumnsSummaryControl());
            // The summary page is given column info built from the current VisibleColumns, so the
            // columns it lists follow the selection made on the Columns page.
            this.columnsSummaryControl.SetProperties(CYVIVELAvailableColumns.Instance.GetColumnsInfo(this.properties.VisibleColumns));
            this.columnsSummaryControl.Visible = false;


            // A key that matches no case leaves all three pages hidden.
            switch (key)
            {
                case "lst_colors":
                    this.GetColumnsColorControl().Visible = true;
                    this.GetColumnsColorControl().SetProperties();
                    break;

                case "lst_edit_selected_columns":
                    this.GetEditSelectedColumnsControl().Visible = true;
                    this.GetEditSelectedColumnsControl().ReloadProperties();
                    break;

                case "lst_columns_summary":
                    this.columnsSummaryControl.Visible = true;
                    this.columnsSummaryControl.SetProperties(CYVIVELAvailableColumns.Instance.GetColumnsInfo(this.properties.VisibleColumns));
                    break;
            }
        }

        private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 switches back to the current window without asking anything.
            if (this.cmboApplyPropertiesTo.SelectedIndex == 0)
            {
                this.ApplyProperties = ApplyPropertiesTo.CurrentWindow;
                return;
            }

            if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Apply To", 0), string.Empty, TcTextTranslation.ArabizingFormText("Apply To All Windows", 85)), this, false) != DialogResult.Yes)
            {
                // Resets the combo box without raising its event, so this handler does not run
                // again; ApplyProperties keeps its earlier value.
                this.cmboApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
                this.cmboApplyPropertiesTo.Refresh();

                return;
            }

            // Saves the edits from every page already created, as OK does, and closes with OK.
            this.BtnOK_Click(this, EventArgs.Empty);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Builds the colors page only once, filling the group box from its origin, and returns
        /// that same instance on every later call.
        /// </summary>
        private CYVIVELOrdersSearchColumnsColorControl GetColumnsColorControl()
        {
            if (columnsColorControl == null)
            {
                columnsColorControl = new CYVIVELOrdersSearchColumnsColorControl(this.properties);
                columnsColorControl.Padding = new Padding(0);
                columnsColorControl.Margin = new Padding(0);
                columnsColorControl.Location = new Point(0, 0);
                columnsColorControl.Size = this.grpSetting.Size;
                columnsColorControl.BackColor = Color.Transparent;
            }

            return columnsColorControl;
        }

        /// <summary>
        /// Same lazy pattern as GetColumnsColorControl, here for the page that edits the selected
        /// columns.
        /// </summary>
        private CYVIVELOrdersSearchEditSelectedColumnsControl GetEditSelectedColumnsControl()
        {
            if (editSelectedColumnsControl == null)
            {
                editSelectedColumnsControl = new CYVIVELOrdersSearchEditSelectedColumnsControl(this.properties);
                editSelectedColumnsControl.Padding = new Padding(0);
                editSelectedColumnsControl.Margin = new Padding(0);
                editSelectedColumnsControl.Location = new Point(0, 0);
                editSelectedColumnsControl.Size = this.grpSetting.Size;
                editSelectedColumnsControl.BackColor = Color.Transparent;
            }

            return editSelectedColumnsControl;
        }

        private TickerChartLive.Views.Controls.ColumnsSummary.ColumnsSummaryPropertiesControl GetColumnsSummaryControl()
        {
            if (this.columnsSummaryControl == null)
            {
                // The summary page is built from the ColumnsSummaryProperties part of the shared
                // properties, plus column info for whichever columns are visible when it is
                // created.
                this.columnsSummaryControl = new TickerChartLive.Views.Controls.ColumnsSummary.ColumnsSummaryPropertiesControl(this.properties.ColumnsSummaryProperties, CYVIVELAvailableColumns.Instance.GetColumnsInfo(this.properties.VisibleColumns));
                this.columnsSummaryControl.Padding = new Padding(0);
                this.columnsSummaryControl.Margin = new Padding(0);
                this.columnsSummaryControl.Location = new Point(0, 0);
                this.columnsSummaryControl.Size = this.grpSetting.Size;
                this.columnsSummaryControl.BackColor = Color.Transparent;
            }

            return this.columnsSummaryControl;
        }

        /// <summary>
        /// Only pages that have been built are read back, so a page the user never opened is never
        /// asked for its values; setting DialogResult to OK closes the form when it is shown
        /// modally.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            if (this.editSelectedColumnsControl != null)
                this.editSelectedColumnsControl.GetProperties();

            if (this.columnsColorControl != null)
                this.columnsColorControl.GetProperties();

            if (this.columnsSummaryControl != null)
                this.columnsSummaryControl.GetProperties();

            DialogResult = DialogResult.OK;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // No page is read back here, so GetProperties is called only by page switches, OK, or
            // the all-windows confirmation.
            DialogResult = DialogResult.Cancel;
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; everything else is left to
            // base.Dispose.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the 710 by 620 client area that the fixed positions in InitDesigner are laid out
        /// for, and runs before InitDesigner in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.ClientSize = new Size(710, 620);
            this.MaximumSize = new Size(1920, 1040);
            this.ResumeLayout(false);
            this.PerformLayout();
            this.Text = "CYVIVELOrdersSearchPropertiesDialog";
        }
    }
}
