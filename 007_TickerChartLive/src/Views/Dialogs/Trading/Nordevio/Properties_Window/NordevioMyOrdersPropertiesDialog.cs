/*
 * Holds the settings dialog for a clsNordevioMyOrdersProperties object. A list on the left picks
 * one of three pages (edit columns, columns and color, columns summary), and the chosen page fills
 * the group box on the right. Each page control is built on first use around the properties object
 * held by the dialog. It is refreshed from that object with SetProperties or ReloadProperties, and
 * it writes edits back with GetProperties; the write-back runs on every page switch and again on
 * OK. The combo box at the bottom keeps the current-theme scope or, after a Yes answer, swaps in a
 * new default properties object and closes with OK.
 */
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services;
using TickerChartLive.Services.Trading.Nordevio;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.ColumnsSummary;
using TickerChartLive.Views.Controls.Trading.Nordevio.Properties_Controls;
using System;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Dialogs.Trading.Nordevio.Properties_Window
{
    public class NordevioMyOrdersPropertiesDialog : CustomDialogBox
    {
        /// <summary>
        /// Scope chosen in the combo box; it stays OnlyCurrentTheme unless the caller sets
        /// ApplyProperties, because the all-themes branch of the combo handler does not change it.
        /// </summary>
        ApplyPropertiesTo applyProperties = ApplyPropertiesTo.OnlyCurrentTheme;

        /// <summary>
        /// Shared object that every page control edits in place; the all-themes branch replaces it
        /// with a new default instance.
        /// </summary>
        clsNordevioMyOrdersProperties properties;

        internal CustomComboBox cmboApplyPropertiesTo;
        internal CustomButton btnOK;
        internal CustomButton btnCancel;
        internal CustomGroupBox pnlProperties;
        internal CustomListBox lstSettings;

        /// <summary>
        /// The three page controls stay null until their lazy getters below first run, and the null
        /// checks before each GetProperties call rely on that.
        /// </summary>
        private NordevioMyOrdersColumnsColorControl columnsColorControl;
        private NordevioMyOrdersEditSelectedColumnsControl editSelectedColumnsControl;
        private ColumnsSummaryPropertiesControl columnsSummaryControl;

        private System.ComponentModel.IContainer components;

        public ApplyPropertiesTo ApplyProperties
        {
            get
            {
                return applyProperties;
            }
            set
            {
                applyProperties = value;
            }
        }

        /// <summary>
        /// Takes a settings key such as "Edit_Columns", "Columns_Color" or "Columns_Summary"; a
        /// name not in the list is ignored and leaves the current selection as it is.
        /// </summary>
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

        /// <summary>
        /// Goes through the lazy getter, so setting this creates the summary page from properties
        /// if it does not exist yet.
        /// </summary>
        public int ColumnsSummaryCurrentRow
        {
            set
            {
                this.ColumnsSummaryControl.CurrentRow = value;
            }
        }

        public string ColumnsSummaryCurrentColumn
        {
            set
            {
                this.ColumnsSummaryControl.CurrentColumn = value;
            }
        }

        /// <summary>
        /// Read this after the dialog closes rather than keeping the object passed to the
        /// constructor, since the all-themes branch may have replaced it with a new instance.
        /// </summary>
        public clsNordevioMyOrdersProperties Properties
        {
            get { return properties; }
        }

        #region --[ Constructor ]--------------------------------------------------------------------------------------------
        public NordevioMyOrdersPropertiesDialog(clsNordevioMyOrdersProperties properties)
        {
            // With scaling off, the fixed pixel positions set in InitDesigner stay as written.
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            // InitializeComponent runs first so that components and the 710x620 client size exist
            // before InitDesigner adds the controls.
            InitializeComponent();
            InitDesigner();

            #region Set Custom Dialog Properties
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            #endregion
            // Assigned before SetControlsProperties selects the first page, because the lazy page
            // getters build their controls from this field.
            this.properties = properties;
            this.ApplyProperties = ApplyPropertiesTo.OnlyCurrentTheme;
            SetControlsDirection();
            SetControlsText();
            SetControlsProperties();
            UpdateLayout();
        }
        #endregion

        #region --[ Init Designer ]------------------------------------------------------------------------------------------
        /// <summary>
        /// Creates the dialog's controls and wires their events, using fixed coordinates inside the
        /// 710x620 client area.
        /// </summary>
        private void InitDesigner()
        {
            this.cmboApplyPropertiesTo = new CustomComboBox(null);
            this.btnOK = new CustomButton();
            this.btnOK.Click += btnOK_Click;
            this.btnCancel = new CustomButton();
            this.btnCancel.Click += btnCancel_Click;
            this.pnlProperties = new CustomGroupBox();
            this.lstSettings = new CustomListBox();
            // Every selection in the settings list goes through lstSettings_CurCellChanged, which
            // swaps the visible page.
            this.lstSettings.ItemSelected += lstSettings_CurCellChanged;

            base.SuspendLayout();
            //
            // cmboApplyPropertiesTo
            // 
            this.cmboApplyPropertiesTo.BackColor = Color.Transparent;
            this.cmboApplyPropertiesTo.Location = new System.Drawing.Point(7, 586);
            this.cmboApplyPropertiesTo.Name = "cmboApplyPropertiesTo";
            this.cmboApplyPropertiesTo.SelectedIndex = -1;
            this.cmboApplyPropertiesTo.SelectedItem = null;
            this.cmboApplyPropertiesTo.Size = new System.Drawing.Size(288, 23);
            this.cmboApplyPropertiesTo.TabIndex = 15;
            this.cmboApplyPropertiesTo.NonResizableFont = true;
            // Any index change goes to the scope handler; resetting to index 0 from inside that
            // handler uses SelectedIndexWithoutEvetns so the handler is not raised again.
            this.cmboApplyPropertiesTo.ComboBox_SelectedIndexChanged += CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged;
            // 
            // btn_Ok
            // 
            this.btnOK.Location = new System.Drawing.Point(546, 585);
            this.btnOK.Name = "btn_Ok";
            this.btnOK.Size = new System.Drawing.Size(75, 22);
            this.btnOK.TabIndex = 13;
            this.btnOK.NonResizableFont = true;
            // 
            // btn_Cancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(627, 585);
            this.btnCancel.Name = "btn_Cancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 22);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.NonResizableFont = true;
            // 
            // pnlProperties
            // 
            this.pnlProperties.BackColor = Color.Transparent;
            this.pnlProperties.FlatStyle = FlatStyle.Flat;
            // Starts at x 191, six pixels right of lstSettings, which runs from 10 to 185 (10 +
            // 175).
            this.pnlProperties.Location = new System.Drawing.Point(191, 39);
            this.pnlProperties.Margin = new System.Windows.Forms.Padding(0);
            this.pnlProperties.Name = "pnlProperties";
            this.pnlProperties.Padding = new Padding(0);
            this.pnlProperties.Size = new System.Drawing.Size(511, 530);
            this.pnlProperties.TabIndex = 11;
            this.pnlProperties.TabStop = false;
            this.pnlProperties.Text = "groupBox1";
            // 
            // lstSettings
            // 
            this.lstSettings.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
            this.lstSettings.BorderStyle = BorderStyle.None;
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
            this.lstSettings.TickDisplayMode = TickDisplayMode.SelectedOnly;
            this.lstSettings.TickImage = null;
            this.lstSettings.NonResizableFont = true;

            // 
            base.Controls.Add(this.cmboApplyPropertiesTo);
            base.Controls.Add(this.btnOK);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.pnlProperties);
            base.Controls.Add(this.lstSettings);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
        #endregion

        #region --[ Initialization ]-----------------------------------------------------------------------------------------    
        private void SetControlsDirection()
        {
            // Only Arabic turns on right-to-left; other languages keep the default direction.
            if (!GlobalFlags.IsArabic) return;

            RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            // The keys are looked up through TcTextTranslation; the numeric second arguments are
            // passed through as they stand.
            base.TitleText = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Nordevio_My_Orders_Properties_Title", 47);

            btnOK.Text = TcTextTranslation.ArabizingFormText("Common_Ok", 29);
            btnCancel.Text = TcTextTranslation.ArabizingFormText("Common_Cancel", 30);
        }

        private void SetControlsProperties()
        {
            this.lstSettings.Width = this.lstSettings.Width;

            // The first argument becomes the item's Name, which is the key that
            // lstSettings_CurCellChanged and the CurrentTab setter match on.
            this.AddNewWatchListToAvailableWatchlist("Edit_Columns", TcTextTranslation.ArabizingFormText("Nordevio_Common_Edit_Columns", 37), ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_EditColumns);
            this.AddNewWatchListToAvailableWatchlist("Columns_Color", TcTextTranslation.ArabizingFormText("Nordevio_Common_Columns_And_Color", 36), ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_ColumnsColor);
            this.AddNewWatchListToAvailableWatchlist("Columns_Summary", TcTextTranslation.ArabizingFormText("50Lots_Market_Viewer_Properties_Dialog_Summary_Page_Title", 0), ObtaRia.Main.CurrentTheme.Columns_Summary_Icon);
            
            // Selecting index 0 opens the Edit_Columns page first.
            this.lstSettings.SelectedIndex = 0;

            // Item order matters: the combo handler treats index 0 as OnlyCurrentTheme and any
            // other index as AllThemes.
            this.cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ApplyPropertiesTo.OnlyCurrentTheme.ToString(), TcTextTranslation.ArabizingFormText("Properties_Dialog_ApplyPropertiesTo_OnlyCurrentTheme", 87)));
            this.cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ApplyPropertiesTo.AllThemes.ToString(), TcTextTranslation.ArabizingFormText("Properties_Dialog_ApplyPropertiesTo_AllThemes", 88)));
            // If setting the index raises the scope handler, index 0 only sets OnlyCurrentTheme,
            // so no prompt appears during construction.
            this.cmboApplyPropertiesTo.SelectedIndex = 0;
        }

        #region Add Watchlist
        /// <summary>
        ///  add a settings page item to the settings list.
        /// </summary>
        private void AddNewWatchListToAvailableWatchlist(string settingKey, string settingName, Image img)
        {
            CustomListBoxItem item = new CustomListBoxItem();
            item.Name = settingKey;
            item.Text = settingName;
            item.Image = img;

            this.lstSettings.Items.Add(item);
        }
        #endregion
        #endregion

        #region --[ Layout ]-------------------------------------------------------------------------------------------------
        /// <summary>
        /// Updates the layout of the dialog if the language is Arabic
        /// </summary>
        private void UpdateLayout()
        {
            // Non-Arabic layouts keep the coordinates from InitDesigner unchanged.
            if (!GlobalFlags.IsArabic) return;
            ControlMirroringUtils.MirrorControls(new Control[] { lstSettings,
                                                                  pnlProperties,
                                                                  cmboApplyPropertiesTo,
                                                                  btnOK,
                                                                  btnCancel }, false, false);
        }
        #endregion

        #region --[ Event Handlers ]-----------------------------------------------------------------------------------------
        /// <summary>
        /// The new page is taken from the selected item's Name, matched against the three keys
        /// added in SetControlsProperties.
        /// </summary>
        private void lstSettings_CurCellChanged(System.Object sender, FenvoVo.CustomControls.CustomListBox.ItemActionEventArgs e)
        {
            string settingKey = e.Item.Name;

            this.pnlProperties.Padding = new Padding(0);
            this.pnlProperties.Margin = new Padding(0);

            // Edits on pages that already exist are written into properties before any page is
            // reloaded below; without this step the reload would overwrite changes not yet saved.
            if (this.editSelectedColumnsControl != null)
            {
                this.editSelectedColumnsControl.GetProperties();
            }
            if (this.columnsColorControl != null)
            {
                this.columnsColorControl.GetProperties();
            }
            if (this.columnsSummaryControl != null)
            {
                this.columnsSummaryControl.GetProperties();
            }

            // The getters create any missing page here, so the first selection builds all three
            // pages. Each page is then refreshed from properties and hidden before the chosen one
            // is shown.
            this.pnlProperties.Controls.Add(this.ColumnsColorControl);
            this.ColumnsColorControl.SetProperties();
            this.ColumnsColorControl.Visible = false;

            this.pnlProperties.Controls.Add(this.EditSelectedColumnsControl);
            this.EditSelectedColumnsControl.ReloadProperties();
            this.EditSelectedColumnsControl.Visible = false;

            this.pnlProperties.Controls.Add(this.ColumnsSummaryControl);
            // Uses the field directly, which is safe because the getter on the line above has just
            // set it. The column list comes from properties.VisibleColumns as it stands after the
            // write-back above.
            this.columnsSummaryControl.SetProperties(NordevioAvailableCoumns.Instance.GetColumnsInfo(this.properties.VisibleColumns));
            this.columnsSummaryControl.Visible = false;

            // A key that matches no case leaves all three pages hidden.
            switch (settingKey)
            {
                case "Columns_Color":
                    {
                        this.ColumnsColorControl.Visible = true;
                        this.ColumnsColorControl.SetProperties();
                        break;
                    }

                case "Edit_Columns":
                    {
                        this.EditSelectedColumnsControl.Visible = true;
                        this.EditSelectedColumnsControl.ReloadProperties();
                        break;
                    }

                case "Columns_Summary":
                    {
                        this.columnsSummaryControl.Visible = true;
                        this.columnsSummaryControl.SetProperties(NordevioAvailableCoumns.Instance.GetColumnsInfo(this.properties.VisibleColumns));
                        break;
                    }
            }
        }

        /// <summary>
        /// Choosing "all themes" replaces properties with a new default
        /// clsNordevioMyOrdersProperties and closes the dialog with OK. None of the page edits made
        /// so far are collected. Declining the prompt puts the selection back to index 0 without
        /// raising this handler again.
        /// </summary>
        private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 needs no prompt and only records the scope.
            if (this.cmboApplyPropertiesTo.SelectedIndex == 0)
            {
                this.ApplyProperties = ApplyPropertiesTo.OnlyCurrentTheme;
            }
            else
            {
                // The question box is owned by this dialog, and only an answer of Yes continues
                // with the reset.
                var result = MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("50Lots_Market_Viewer_Properties_Dialog_Common_Warning_MsgBox_Text", 0), "", TcTextTranslation.ArabizingFormText("Properties_Dialog_ApplyPropertiesTo_MsgBox_Caption", 85)), this, false);
                if (result != System.Windows.Forms.DialogResult.Yes)
                {
                    // Moves the selection back to the first item without raising this handler
                    // again, so the question is not asked twice.
                    this.cmboApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
                    this.cmboApplyPropertiesTo.Refresh();
                }
                else
                {
                    // A new default object replaces properties, so edits made through the page
                    // controls do not reach the object returned by the Properties getter.
                    var defaultProperties = new clsNordevioMyOrdersProperties();
                    this.properties = defaultProperties;
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
            }
        }
        #endregion

        /// <summary>
        /// Built once and reused, sized to fill pnlProperties from its top-left corner; it keeps
        /// the properties reference it was given when it was created.
        /// </summary>
        private NordevioMyOrdersColumnsColorControl ColumnsColorControl
        {
            get
            {
                if (this.columnsColorControl != null)
                {
                    return this.columnsColorControl;
                }
                this.columnsColorControl = new NordevioMyOrdersColumnsColorControl(properties);
                this.columnsColorControl.Padding = new Padding(0);
                this.columnsColorControl.Margin = new Padding(0);
                this.columnsColorControl.Location = new System.Drawing.Point(0, 0);
                this.columnsColorControl.Size = this.pnlProperties.Size;
                this.columnsColorControl.BackColor = Color.Transparent;

                return this.columnsColorControl;
            }
        }

        /// <summary>
        /// Built once with the same sizing as the other pages, around the current properties
        /// object.
        /// </summary>
        private NordevioMyOrdersEditSelectedColumnsControl EditSelectedColumnsControl
        {
            get
            {
                if (this.editSelectedColumnsControl != null)
                {
                    return this.editSelectedColumnsControl;
                }
                this.editSelectedColumnsControl = new NordevioMyOrdersEditSelectedColumnsControl(properties);
                this.editSelectedColumnsControl.Padding = new Padding(0);
                this.editSelectedColumnsControl.Margin = new Padding(0);
                this.editSelectedColumnsControl.Location = new System.Drawing.Point(0, 0);
                this.editSelectedColumnsControl.Size = this.pnlProperties.Size;
                this.editSelectedColumnsControl.BackColor = Color.Transparent;

                return this.editSelectedColumnsControl;
            }
        }
        
        private ColumnsSummaryPropertiesControl ColumnsSummaryControl
        {
            get
            {
                if (this.columnsSummaryControl != null)
                {
                    return this.columnsSummaryControl;
                }
                // The summary page takes the summary settings and the column info for the
                // currently visible columns; later column changes reach it through SetProperties
                // in the page-switch handler.
                this.columnsSummaryControl = new ColumnsSummaryPropertiesControl(properties.ColumnsSummaryProperties, NordevioAvailableCoumns.Instance.GetColumnsInfo(properties.VisibleColumns));
                this.columnsSummaryControl.Padding = new Padding(0);
                this.columnsSummaryControl.Margin = new Padding(0);
                this.columnsSummaryControl.Location = new System.Drawing.Point(0, 0);
                this.columnsSummaryControl.Size = this.pnlProperties.Size;
                this.columnsSummaryControl.BackColor = Color.Transparent;

                return this.columnsSummaryControl;
            }
        }

        #region --[ Buttons Event Handlers ]----------------------------------------------------------------------------------
        /// <summary>
        /// Writes back only from pages that were created; a page that was never opened leaves its
        /// part of properties as it was.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            if (this.editSelectedColumnsControl != null)
            {
                this.editSelectedColumnsControl.GetProperties();
            }
            if (this.columnsColorControl != null)
            {
                this.columnsColorControl.GetProperties();
            }
            if (this.columnsSummaryControl != null)
            {
                this.columnsSummaryControl.GetProperties();
            }

            // All Properties objects are passed by referenece, So when we change properties, We don't need to return any values.
            // Call 'GetProperties' to save the value that the user changed it in the control.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Sets only the result: values already written into properties by earlier page switches
        /// stay there.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        #endregion

        /// <summary>
        /// Disposes the designer container before the base form releases its own resources.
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
        /// Sets the form's base size of 710x620, which the fixed coordinates in InitDesigner are
        /// laid out against.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            base.SuspendLayout();
            this.Text = "NordevioMyOrdersPropertiesDialog";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            base.ClientSize = new System.Drawing.Size(710, 620);
            this.MaximumSize = new System.Drawing.Size(1920, 1040);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

    }
}
