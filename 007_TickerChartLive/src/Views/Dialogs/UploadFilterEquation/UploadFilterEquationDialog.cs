/*
 * Presents a borderless, fixed-size dialog in which the user picks one of the custom filters from
 * MarketWatchFilterService, gives it a name, a sorting column and a note, and uploads its formula
 * through UploadFiltersService. The constructor builds the controls in code, fills in their
 * translated text, mirrors their positions for Arabic, and then fills the column list before the
 * filter list. When the user switches filters, the name, column index and note entered so far are
 * stored under the previously selected filter's ID, and any values stored for the new filter are
 * loaded. _lastSelectedIndex records which filter the fields currently belong to. OK validates the
 * input, stores the current entry, starts the upload with a callback that shows a success or
 * failure message, and closes the dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.FinancialColumn;
using TickerChartLive.Services.Filter;
using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
using TickerChartLive.Services.TextTranslation;
using Common;
using Common.ServerLogger;
using TickerChartLive.Services.UploadFilterEquation;

namespace TickerChartLive.Views.Dialogs.UploadFilterEquation
{
    /// <summary>
    /// Represents the upload dialog exposed to user to upload filter equation to server.
    /// </summary>
    public class UploadFilterEquationDialog : CustomDialogBox
    {
        #region Constructors

        public UploadFilterEquationDialog()
        {
            // Starting at -1 means the first selection change, such as the one LoadCustomFilters
            // makes, has no earlier filter whose fields need saving.
            _lastSelectedIndex = -1;

            // Any exception during setup is only logged, so the dialog can still open with only
            // part of its setup done.
            try
            {
                this.InitializeComponent();

                this.FormBorderStyle = FormBorderStyle.None;
                this.StartPosition = FormStartPosition.CenterScreen;
                this.WindowState = FormWindowState.Normal;
                this.ShowInTaskbar = true;

                this.ShowMinButton = false;
                this.ShowMaxButton = false;

                this.IsResizable = false;

                // InitializeComponent runs first to fix the form at 381 by 310, and the controls
                // are then placed at absolute left-to-right positions inside that size.
                this.InitDesigner();
                this.SetControlsText();

                // This must follow InitDesigner, because it mirrors only the controls already
                // added to Controls and needs the final form width.
                this.UpdateLayout();

                // Columns are loaded before filters. When LoadCustomFilters selects index 0 and
                // the selection handler runs, the saved column index can then be checked against a
                // filled column list.
                this.LoadColumns();

                this.LoadCustomFilters();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion Constructors

        /// <summary>
        /// Creates every child control, gives each one a fixed pixel position and size, wires the
        /// OK, Cancel and filter-selection events, and adds the controls to the form. Each "label1"
        /// text is a placeholder that SetControlsText replaces.
        /// </summary>
        private void InitDesigner()
        {
            try
            {
                this.labelSelectFilter = new FenvoVo.CustomControls.CustomLabel();
                this.labelFilterName = new FenvoVo.CustomControls.CustomLabel();
                this.labelColumn = new FenvoVo.CustomControls.CustomLabel();
                this.labelNote = new FenvoVo.CustomControls.CustomLabel();

                this.textBoxFilterName = new FenvoVo.CustomControls.CustomTextBox();

                this.comboBoxSelectFilter = new FenvoVo.CustomControls.ComboBox.CustomComboBox();
                this.comboBoxSelectColumn = new FenvoVo.CustomControls.ComboBox.CustomComboBox();

                this.textBoxNote = new CustomTextBox();

                this.customButtonOk = new FenvoVo.CustomControls.CustomButton.CustomButton();
                this.customButtonOk.Click += new System.EventHandler(this.btnOk_Click);

                this.customButtonCancel = new FenvoVo.CustomControls.CustomButton.CustomButton();
                this.customButtonCancel.Click += new System.EventHandler(this.btnCancel_Click);

                // Layout is suspended while about a dozen properties per control are set, so the
                // form lays out once when ResumeLayout runs.
                this.SuspendLayout();

                // labelSelectFilter
                this.labelSelectFilter.AutoSize = true;
                this.labelSelectFilter.BackColor = System.Drawing.Color.Transparent;
                this.labelSelectFilter.Location = new System.Drawing.Point(25, 52);
                this.labelSelectFilter.Name = "labelSelectFilter";
                this.labelSelectFilter.Size = new System.Drawing.Size(94, 18);
                this.labelSelectFilter.TabStop = false;
                this.labelSelectFilter.Text = "label1";
                this.labelSelectFilter.NonResizableFont = true;

                // comboBoxSelectFilter
                this.comboBoxSelectFilter.BackColor = System.Drawing.Color.Transparent;
                this.comboBoxSelectFilter.Location = new System.Drawing.Point(130, 50);
                this.comboBoxSelectFilter.Name = "comboBoxSelectFilter";
                // The filter combo starts with no selection. The selection handler ignores -1, so
                // nothing is saved until a real filter is chosen.
                this.comboBoxSelectFilter.SelectedIndex = -1;
                this.comboBoxSelectFilter.SelectedItem = null;
                this.comboBoxSelectFilter.Size = new System.Drawing.Size(228, 26);
                this.comboBoxSelectFilter.NonResizableFont = true;
                this.comboBoxSelectFilter.TabIndex = 0;
                // This handler keeps the name, column and note fields tied to the selected filter,
                // so it must be wired before LoadCustomFilters selects the first item.
                this.comboBoxSelectFilter.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.cmboFilters_SelectedIndexChanged);

                // comboBoxSelectColumn
                this.comboBoxSelectColumn.BackColor = System.Drawing.Color.Transparent;
                this.comboBoxSelectColumn.Location = new System.Drawing.Point(130, 127);
                this.comboBoxSelectColumn.Name = "comboBoxSelectColumn";
                this.comboBoxSelectColumn.SelectedIndex = -1;
                this.comboBoxSelectColumn.SelectedItem = null;
                this.comboBoxSelectColumn.Size = new System.Drawing.Size(228, 26);
                this.comboBoxSelectColumn.NonResizableFont = true;
                this.comboBoxSelectColumn.TabIndex = 0;

                // labelFilterName
                this.labelFilterName.AutoSize = true;
                this.labelFilterName.BackColor = System.Drawing.Color.Transparent;
                this.labelFilterName.Location = new System.Drawing.Point(25, 92);
                this.labelFilterName.Name = "labelFilterName";
                this.labelFilterName.Size = new System.Drawing.Size(94, 18);
                this.labelFilterName.TabStop = false;
                this.labelFilterName.Text = "label1";
                this.labelFilterName.NonResizableFont = true;

                // labelColumn
                this.labelColumn.AutoSize = true;
                this.labelColumn.BackColor = System.Drawing.Color.Transparent;
                this.labelColumn.Location = new System.Drawing.Point(25, 130);
                this.labelColumn.Name = "labelColumn";
                this.labelColumn.Size = new System.Drawing.Size(94, 18);
                this.labelColumn.TabStop = false;
                this.labelColumn.Text = "label1";
                this.labelColumn.NonResizableFont = true;

                // textBoxFilterName
                this.textBoxFilterName.HideSelection = true;
                this.textBoxFilterName.Location = new System.Drawing.Point(131, 90);
                this.textBoxFilterName.Name = "textBoxFilterName";
                this.textBoxFilterName.SelectedText = "";
                this.textBoxFilterName.SelectionLength = 0;
                this.textBoxFilterName.SelectionStart = 0;
                this.textBoxFilterName.Size = new System.Drawing.Size(226, 24);
                this.textBoxFilterName.TabIndex = 1;
                this.textBoxFilterName.NonResizableFont = true;

                // labelNote
                this.labelNote.BackColor = System.Drawing.Color.Transparent;
                this.labelNote.Location = new System.Drawing.Point(25, 173);
                this.labelNote.Name = "labelNote";
                this.labelNote.Size = new System.Drawing.Size(55, 18);
                this.labelNote.TabStop = false;
                this.labelNote.Text = "label1";
                this.labelNote.NonResizableFont = true;

                // textBoxNote
                this.textBoxNote.BackColor = Color.Transparent;
                this.textBoxNote.Location = new System.Drawing.Point(130, 168);
                this.textBoxNote.Name = "textBoxNote";
                this.textBoxNote.Size = new System.Drawing.Size(226, 80);
                // Multiline is set on the inner text box, and AutoSize is turned off, so the note
                // box keeps its full 80-pixel height instead of shrinking to one line.
                this.textBoxNote.InnerTextBox.Multiline = true;
                this.textBoxNote.AutoSize = false;
                this.textBoxNote.BorderStyle = System.Windows.Forms.BorderStyle.None;
                // The note box uses the theme's normal non-resizable font directly, matching the
                // NonResizableFont flag set on the other controls.
                this.textBoxNote.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
                this.textBoxNote.TabIndex = 2;

                // customButtonOk
                this.customButtonOk.Location = new System.Drawing.Point(191, 274);
                this.customButtonOk.Name = "customButtonOk";
                this.customButtonOk.Size = new System.Drawing.Size(75, 22);
                this.customButtonOk.TabIndex = 3;
                this.customButtonOk.NonResizableFont = true;

                // customButtonCancel
                this.customButtonCancel.Location = new System.Drawing.Point(281, 274);
                this.customButtonCancel.Name = "customButtonCancel";
                this.customButtonCancel.Size = new System.Drawing.Size(75, 22);
                this.customButtonCancel.TabIndex = 4;
                this.customButtonCancel.NonResizableFont = true;

                // UploadFilterEquationDialog
                this.Controls.Add(this.textBoxFilterName);
                this.Controls.Add(this.comboBoxSelectFilter);
                this.Controls.Add(this.comboBoxSelectColumn);
                this.Controls.Add(this.labelColumn);
                this.Controls.Add(this.labelNote);
                this.Controls.Add(this.textBoxNote);
                this.Controls.Add(this.labelSelectFilter);
                this.Controls.Add(this.labelFilterName);
                this.Controls.Add(this.customButtonOk);
                this.Controls.Add(this.customButtonCancel);
                this.ResumeLayout(true);
                this.PerformLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #region Event Handlers

        /// <summary>
        /// Saves the fields for the filter that was selected before, then restores any values
        /// already stored for the newly selected filter.
        /// </summary>
        private void cmboFilters_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            try
            {
                // An index of -1 means the combo was cleared, so there is no filter to save or
                // load.
                if (comboBoxSelectFilter.SelectedIndex != -1)
                {
                    // The save is keyed by the ItemValue of the previous item, which is the filter
                    // ID. The column is saved as its combo index in text form, not as a column ID.
                    if (_lastSelectedIndex != -1)
                    {
                        //Store my current Item [ Marketwatch ID/ Kuwait ID ]
                        ExtendedComboBoxItem comboBoxItem = ((ExtendedComboBoxItem)comboBoxSelectFilter.Items[_lastSelectedIndex]);
                        UploadFiltersService.Instance.AddUploadedFilter(new UploadedFilterEquationInfo(comboBoxItem.ItemValue, textBoxFilterName.Text, comboBoxSelectColumn.SelectedIndex.ToString(), textBoxNote.Text));
                    }

                    // ItemValue holds the CustomFilterInfo.ID that LoadCustomFilters put on each
                    // item.
                    string selectedID = ((ExtendedComboBoxItem)comboBoxSelectFilter.SelectedItem).ItemValue;

                    //sets _lastSelectedIndex to comboBoxSelectFilter.SelectedIndex here otherwise previous filter information will be saved in current selected filter.
                    _lastSelectedIndex = comboBoxSelectFilter.SelectedIndex;

                    // If nothing is stored for the new filter, the fields keep the values typed
                    // for the previous filter.
                    if (UploadFiltersService.Instance.isUploadedFilterInfoExist(selectedID))
                    {
                        UploadedFilterEquationInfo filterInfo = UploadFiltersService.Instance.GetUploadedFilter(selectedID);

                        textBoxFilterName.Text = filterInfo.FilterName;
                        textBoxNote.Text = filterInfo.FilterNote;

                        // If the saved index is beyond the list, the current selection stays. For
                        // example, with 12 columns a saved "15" keeps the current column, while a
                        // saved "3" selects the fourth column.
                        int savedIndex = ConversionUtils.ToInt(filterInfo.SortingColumn);
                        comboBoxSelectColumn.SelectedIndex = (savedIndex >= comboBoxSelectColumn.Items.Count ? comboBoxSelectColumn.SelectedIndex : savedIndex);
                    }
                }

            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Closes without storing the current fields, so edits made to the selected filter since
        /// the last switch are not kept.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Validates the input, stores the current entry, starts the upload and closes the dialog.
        /// Any exception is logged and leaves the dialog open.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Trimming means a name made only of spaces counts as empty and fails the check
                // below.
                string filterName = textBoxFilterName.Text.Trim();
                string filterNote = textBoxNote.Text.Trim();

                // An empty name shows a translated error and keeps the dialog open so the user can
                // correct it.
                if (string.IsNullOrEmpty(filterName))
                {
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("formTextInValidFilterName", 0), "", TcTextTranslation.ArabizingFormText("rowInValidFilterName", 5)), this);
                    return;
                }

                // Neither empty selection shows a message; OK simply does nothing. This happens
                // when no custom filters or no sorting columns were loaded.
                if (this.comboBoxSelectFilter.SelectedIndex == -1)
                {
                    return;
                }

                if (this.comboBoxSelectColumn.SelectedIndex == -1)
                {
                    return;
                }

                string filterID = ((ExtendedComboBoxItem)comboBoxSelectFilter.SelectedItem).ItemValue;
                // The column is stored as its index in text form, the same format the selection
                // handler saves and later reads back with ConversionUtils.ToInt.
                string sortColumnValue = Convert.ToString(comboBoxSelectColumn.SelectedIndex);
                string filterFormula = MarketWatchFilterService.Instance.GetConditionFormulaInBasicContent(filterID);

                // ItemValue on a column item is the AvailableColumnInfo.Name that LoadColumns set,
                // and it serves as the column ID in the lookups below.
                string sortColumnID = ((ExtendedComboBoxItem)comboBoxSelectColumn.SelectedItem).ItemValue;
                // The caption of the selected column is what gets uploaded as the sort column
                // name.
                string sortColumnName = AvailableColumnsService.Instance.GetColumnInfo(sortColumnID, true).Caption;

                // By default the plain column ID is sent. Custom, technical strategy and financial
                // columns replace it with a formula in basic content, and the checks run in that
                // order, so the first type that matches wins.
                string basicContentColumnName = ((ExtendedComboBoxItem)comboBoxSelectColumn.SelectedItem).ItemValue;
                if (CustomColumnService.Instance.IsCustomColumn(sortColumnID))
                {
                    string customColumnFormula = CustomColumnService.Instance.GetCustomColumnInfo(sortColumnID).CustomColumnFormula;
                    basicContentColumnName = MarketWatchFilterService.Instance.FormulaInBasicContent(customColumnFormula);
                }
                else if (TechnicalStrategyService.Instance.IsTechnicalStrategyColumn(sortColumnID))
                {
                    basicContentColumnName = MarketWatchFilterService.Instance.TechnicalStrategyIndicatorFormulaInBasicContent(sortColumnID);
                }
                else if (FinancialColumnService.Instance.IsFinancialColumn(sortColumnID))
                {
                    basicContentColumnName = MarketWatchFilterService.Instance.FinancialIndicatorFormulaInBasicContent(sortColumnID);
                }

                // The entry is stored before uploading, so reopening the dialog on this filter
                // restores the same name, column and note.
                UploadFiltersService.Instance.AddUploadedFilter(new UploadedFilterEquationInfo(filterID, filterName, sortColumnValue, filterNote));

                // The translated filter formula, the column caption and the basic content column
                // are sent together. UploadFilterEquationCallback reports the outcome.
                UploadFiltersService.Instance.UploadFilterEquation(filterName, filterNote, filterFormula, sortColumnName, basicContentColumnName, UploadFilterEquationCallback);


                // The dialog closes right after the upload call returns, so it does not wait for
                // the callback's result.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion Event Handlers

        #region Methods

        /// <summary>
        /// Sets the title and every label and button text from TcTextTranslation by key, replacing
        /// the "label1" placeholders set in InitDesigner.
        /// </summary>
        private void SetControlsText()
        {
            try
            {
                this.TitleText = TcTextTranslation.ArabizingFormText("formTextUploadFilterEquation", 0);
                this.labelSelectFilter.Text = TcTextTranslation.ArabizingFormText("labelSelectFilter", 1);
                this.labelColumn.Text = TcTextTranslation.ArabizingFormText("labelSelectColumn", 2);
                this.labelNote.Text = TcTextTranslation.ArabizingFormText("labelNote", 3);
                this.customButtonOk.Text = TcTextTranslation.ArabizingFormText("rowOk", 4);
                this.customButtonCancel.Text = TcTextTranslation.ArabizingFormText("rowCancel", 5);
                this.labelFilterName.Text = TcTextTranslation.ArabizingFormText("labelFilterName", 8);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Refills the filter combo from NotSecuredCustomFilters. Each item's value is the filter
        /// ID and its shown text is the filter name. The first filter is selected when any exist.
        /// </summary>
        public void LoadCustomFilters()
        {
            try
            {
                this.comboBoxSelectFilter.SuspendLayout();

                this.comboBoxSelectFilter.Items.Clear();

                foreach (CustomFilterInfo filterInfo in MarketWatchFilterService.Instance.NotSecuredCustomFilters())
                {
                    this.comboBoxSelectFilter.Items.Add(new ExtendedComboBoxItem(filterInfo.ID, filterInfo.FilterName));
                }

                // With an empty list the combo keeps index -1, and OK then returns without doing
                // anything.
                if (this.comboBoxSelectFilter.Items.Count > 0)
                {
                    this.comboBoxSelectFilter.SelectedIndex = 0;
                }

                this.comboBoxSelectFilter.ResumeLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Refills the column combo from the sorting columns. Each item's value is the column Name,
        /// which btnOk_Click uses as the column ID, and its shown text is the caption. The first
        /// column is selected when any exist.
        /// </summary>
        public void LoadColumns()
        {
            try
            {
                this.comboBoxSelectColumn.SuspendLayout();

                this.comboBoxSelectColumn.Items.Clear();

                foreach (AvailableColumnInfo availableColumnInfo in AvailableColumnsService.Instance.GetAllSortingColumnsInfo())
                {
                    this.comboBoxSelectColumn.Items.Add(new ExtendedComboBoxItem(availableColumnInfo.Name, availableColumnInfo.Caption));
                }

                if (this.comboBoxSelectColumn.Items.Count > 0)
                {
                    this.comboBoxSelectColumn.SelectedIndex = 0;
                }

                this.comboBoxSelectColumn.ResumeLayout();
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        /// <summary>
        /// Updates the layout for Arabic GUI.
        /// </summary>
        private void UpdateLayout()
        {
            try
            {
                // For Arabic, the form is set right-to-left and each control is reflected across
                // the form's vertical centre line, so its left offset becomes its right offset.
                if (GlobalFlags.IsArabic)
                {
                    this.RightToLeft = RightToLeft.Yes;

                    // X' = (Width - Width') - X

                    foreach (Control control in this.Controls)
                    {
                        // For example, on a form 381 wide, the OK button at X 191 with width 75
                        // moves to 381 - 75 - 191 = 115. Cancel at X 281 moves to 25, the left
                        // margin the labels use.
                        control.Location = new Point(this.Width - control.Width - control.Location.X, control.Location.Y);
                    }
                }
                else
                {
                    // Non-Arabic layouts keep the positions from InitDesigner unchanged.
                    this.RightToLeft = RightToLeft.No;
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
        }

        #endregion Methods

        #region Callbacks

        /// <summary>
        /// Shows the result of the upload. Because it passes this as the owner, it can run after
        /// the dialog has already closed.
        /// </summary>
        private void UploadFilterEquationCallback(LoaderResponse<bool> response)
        {
            var isSessionExpired = response.IsSessionExpired;
            // When the session has expired, no success or failure message is shown.
            if (isSessionExpired)
            {
                return;
            }

            if (response.IsSuccess)
            {
                MessageBoxService.ShowMessageBox(new SuccessMessageBoxParams(TcTextTranslation.ArabizingFormText("formTextSubmitSuccess", 0), "", TcTextTranslation.ArabizingFormText("rowBtnIntallSuccessMsg", 6)), this);
            }
            else
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("formTextSubmitFailed", 0), "", TcTextTranslation.ArabizingFormText("rowBtnIntallFailedMsg", 7)), this);
            }
        }

        #endregion Callbacks

        #region Declarations

        internal FenvoVo.CustomControls.CustomLabel labelSelectFilter;
        internal FenvoVo.CustomControls.CustomTextBox textBoxFilterName;
        internal FenvoVo.CustomControls.CustomLabel labelFilterName;

        /// <summary>
        /// Each item is an ExtendedComboBoxItem whose ItemValue is a custom filter ID. The
        /// selection handler and OK both cast the selected item to that type.
        /// </summary>
        internal CustomComboBox comboBoxSelectFilter;

        internal CustomLabel labelColumn;
        /// <summary>
        /// Each item's ItemValue is an AvailableColumnInfo.Name. Its index is what gets stored as
        /// the sorting column.
        /// </summary>
        internal CustomComboBox comboBoxSelectColumn;

        internal CustomLabel labelNote;
        internal CustomTextBox textBoxNote;

        internal FenvoVo.CustomControls.CustomButton.CustomButton customButtonOk;
        internal FenvoVo.CustomControls.CustomButton.CustomButton customButtonCancel;

        /// <summary>
        /// Stores and provides last selected index.
        /// </summary>
        private int _lastSelectedIndex;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components = null;

        #endregion Declarations

        #region IDispose Implementation

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                    if (components != null)
                        components.Dispose();
            }
            finally
            {
                // Placing this in finally means the base form is still disposed even if disposing
                // the components throws.
                base.Dispose(disposing);
            }
        }

        #endregion IDispose Implementation

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            SuspendLayout();

            AutoScaleDimensions = new SizeF(6.0f, 13.0f);
            AutoScaleMode = AutoScaleMode.Font;
            BackgroundImageLayout = ImageLayout.Stretch;

            // Form
            ClientSize = new Size(381, 310);
            ControlBox = false;
            MaximizeBox = false;
            MaximumSize = new Size(381, 310);
            MinimumSize = new Size(381, 310);
            MinimizeBox = false;
            Name = "UploadFilterEquationDialog";
            ShowIcon = false;
            Text = "label1";

            ResumeLayout(false);
            PerformLayout();
        }

        #endregion Component Designer generated code
    }
}
