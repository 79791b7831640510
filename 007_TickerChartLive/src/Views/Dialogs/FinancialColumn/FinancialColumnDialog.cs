/*
 * Runs a fixed-size dialog for managing the user's financial columns: a list of saved columns on
 * one side and an editor control for the selected one on the other. Each action that leaves the
 * current column (picking another item, adding, moving, exporting, closing) first calls Save,
 * which writes the editor's contents through FinancialColumnService and pushes new or changed
 * columns to open market watch and detailed quote screens. The field lastSelectedIndex records
 * which list row the editor shows, and -1 means there is nothing to save. OnPaint enables or
 * disables the buttons and editor from the item count, so code that changes the list calls
 * Invalidate.
 */
namespace TickerChartLive.Views.Dialogs.FinancialColumn
{
    using Common;
    using Common.ServerLogger;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using FenvoVo.CustomControls;
    using FenvoVo.CustomControls.CustomButton;
    using FenvoVo.Forms.MessageBox.Service;
    using TickerChartDocking.Docking;
    using TickerChartLive.Services.ConditionalFormatting;
    using TickerChartLive.Services.FinancialColumn;
    using TickerChartLive.Services.GenericColumn;
    using TickerChartLive.Services.TechnicalStrategy_CustomColumn;
    using TickerChartLive.Services.TextTranslation;
    using TickerChartLive.Views.Controls.FinancialColumn;
    using TickerChartLive.Views.Dailogs.NameValidator;
    using TickerChartLive.Views.Dialogs.AddingObjectWays;
    using TickerChartLive.Views.Screens;
    using TickerChartLive.Views.Screens.DetailedQuote;
    using TickerChartLive.Views.Screens.MarketWatch;
    using static ObtaRia.Main;

    public class FinancialColumnDialog : CustomDialogBox
    {
        /// <summary>
        /// Id of the column shown in the editor; Save, Delete and the market watch update all act
        /// on this id.
        /// </summary>
        private string selectedId;
        private string financialColumnFileToImport;
        private bool addNewColumn;
        /// <summary>
        /// Index of the row loaded into the editor, set by FillCtrlNewColumn. When it is -1, the
        /// selection handler skips Save, so callers reset it before choosing an item that is
        /// already saved or new.
        /// </summary>
        private int lastSelectedIndex;
        internal CustomTextButton btnDelete;
        internal CustomTextButton btnAdd;
        internal CustomListBox lstColumns;
        internal CustomTextButton btnMoveDown;
        internal CustomTextButton btnMoveUp;
        internal CustomButton btnExport;
        internal NewFinancialColumnControl ctrlNewColumn;
        internal CustomButton btnClose;
        private IContainer components;

        /// <summary>
        /// The getter is private, so callers can only set the id. It must be set before the dialog
        /// loads for the load handler to preselect that column.
        /// </summary>
        public string SelectedID
        {
            private get
            {
                return this.selectedId;
            }
            set
            {
                this.selectedId = value;
            }
        }

        /// <summary>
        /// Optional file path, set before the dialog is shown. The Shown handler imports this file
        /// before any other start-up action.
        /// </summary>
        public string FinancialColumnFileToImport
        {
            private get
            {
                return this.financialColumnFileToImport;
            }
            set
            {
                this.financialColumnFileToImport = value;
            }
        }

        /// <summary>
        /// When true, the Shown handler opens the add flow even if columns already exist.
        /// </summary>
        public bool AddNewColumn
        {
            get
            {
                return this.addNewColumn;
            }
            set
            {
                this.addNewColumn = value;
            }
        }

        /// <summary>
        /// InitializeComponent runs before InitDesigner because InitDesigner sizes and places
        /// controls from base.Width. UpdateLayout runs last so that it mirrors every control after
        /// all of them have been added.
        /// </summary>
        public FinancialColumnDialog()
        {
            this.lastSelectedIndex = -1;
            this.InitializeComponent();
            this.InitDesigner();
            base.IsResizable = false;
            base.ShowMaxButton = false;
            base.ShowMinButton = false;
            this.SetControlsText();
            this.SetControlsProperties();
            this.UpdateLayout();
            this.Load += new EventHandler(this.FinancialColumnDialog_Load);
            this.Shown += new EventHandler(this.FinancialColumnDialog_Shown);
        }

        /// <summary>
        /// Creates and lays out the controls in code. The move buttons start disabled and OnPaint
        /// turns them on once the list has items. Images are set to null here and supplied later by
        /// SetControlsProperties.
        /// </summary>
        private void InitDesigner()
        {
            this.btnDelete = new CustomTextButton();
            this.btnAdd = new CustomTextButton();
            this.lstColumns = new CustomListBox();
            this.btnMoveDown = new CustomTextButton();
            this.btnMoveUp = new CustomTextButton();
            this.btnExport = new CustomButton();
            this.ctrlNewColumn = new NewFinancialColumnControl();
            this.btnClose = new CustomButton();
            base.SuspendLayout();
            this.btnDelete.BackColor = Color.Transparent;
            this.btnDelete.ButtonImage = null;
            this.btnDelete.ButtonImageHover = null;
            this.btnDelete.Location = new Point(0x57, 0x2a);
            this.btnDelete.Size = new Size(0x4e, 0x15);
            this.btnDelete.NonResizableFont = true;
            this.btnDelete.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.btnAdd.BackColor = Color.Transparent;
            this.btnAdd.ButtonImage = null;
            this.btnAdd.ButtonImageHover = null;
            this.btnAdd.Location = new Point(12, 0x2a);
            this.btnAdd.Size = new Size(70, 0x15);
            this.btnAdd.NonResizableFont = true;
            this.btnAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.lstColumns.BackColor = CurrentTheme.ListBox_BackColor;
            this.lstColumns.BorderStyle = BorderStyle.None;
            this.lstColumns.ItemWidth = 0;
            this.lstColumns.Location = new Point(12, 0x44);
            this.lstColumns.MultiSelect = false;
            this.lstColumns.Padding = new Padding(4);
            this.lstColumns.SelectedIndex = -1;
            this.lstColumns.SelectedItem = null;
            this.lstColumns.ShowTick = false;
            this.lstColumns.ShowVerticalScroll = true;
            this.lstColumns.Size = new Size(0xce, 0x1a5);
            this.lstColumns.TickDisplayMode = TickDisplayMode.SelectedOnly;
            this.lstColumns.TickImage = null;
            this.lstColumns.NonResizableFont = true;
            this.lstColumns.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right);
            this.lstColumns.ItemSelected += new CustomListBox.ItemActionEventHandler(this.lstColumnsItemSelected);
            this.btnMoveUp.ButtonImage = null;
            this.btnMoveUp.ButtonImageHover = null;
            this.btnMoveUp.ButtonText = null;
            this.btnMoveUp.Location = new Point(0x26, 0x1f2);
            this.btnMoveUp.BackColor = Color.Transparent;
            this.btnMoveUp.Size = new Size(60, 0x13);
            this.btnMoveUp.NonResizableFont = true;
            this.btnMoveUp.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.btnMoveUp.Enabled = false;
            // The move buttons react on ButtonMouseDown, not Click, so a reorder happens on press.
            this.btnMoveDown.ButtonMouseDown += new CustomTextButton.ButtonMouseDownEventHandler(this.BtnMoveDown_MouseDown);
            this.btnMoveDown.ButtonImage = null;
            this.btnMoveDown.ButtonImageHover = null;
            this.btnMoveDown.ButtonText = null;
            this.btnMoveDown.Location = new Point(0x85, 0x1f2);
            this.btnMoveDown.Size = new Size(70, 0x13);
            this.btnMoveDown.AutoSize = true;
            this.btnMoveDown.NonResizableFont = true;
            this.btnMoveDown.BackColor = Color.Transparent;
            this.btnMoveDown.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.btnMoveDown.Enabled = false;
            this.btnMoveUp.ButtonMouseDown += new CustomTextButton.ButtonMouseDownEventHandler(this.BtnMoveUp_MouseDown);
            this.btnExport.Location = new Point(12, 530);
            this.btnExport.Size = new Size(0xce, 0x1c);
            this.btnExport.NonResizableFont = true;
            this.btnExport.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.btnExport.Button_Image_Idle = CurrentTheme.Watchlist_Export_Button;
            this.btnExport.Click += new EventHandler(this.BtnExport_Click);
            this.ctrlNewColumn.Location = new Point(0xe0, 40);
            // The editor width is the form width minus the list width and a margin. It depends on
            // the ClientSize that InitializeComponent has already set.
            this.ctrlNewColumn.Size = new Size((base.Width - this.lstColumns.Width) - 0x1b, 0x206);
            this.ctrlNewColumn.TabIndex = 3;
            this.ctrlNewColumn.TabStop = false;
            this.ctrlNewColumn.Anchor = (AnchorStyles.Bottom | AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.btnClose.Size = new Size(0x4b, 0x16);
            // Right-aligns Close 10 pixels from the form edge, again using the width already set.
            this.btnClose.Location = new Point((base.Width - this.btnClose.Width) - 10, 580);
            this.btnClose.NonResizableFont = true;
            this.btnClose.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.btnClose.Click += new EventHandler(this.BtnClose_Click);
            base.Controls.Add(this.btnAdd);
            base.Controls.Add(this.btnDelete);
            base.Controls.Add(this.lstColumns);
            base.Controls.Add(this.btnMoveUp);
            base.Controls.Add(this.btnMoveDown);
            base.Controls.Add(this.btnExport);
            base.Controls.Add(this.ctrlNewColumn);
            base.Controls.Add(this.btnClose);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Every caption goes through TcTextTranslation with its English text and a numeric
        /// argument, so it can show in the active language.
        /// </summary>
        private void SetControlsText()
        {
            base.TitleText = TcTextTranslation.ArabizingFormText("Financial Columns", 0);
            this.btnAdd.ButtonText = TcTextTranslation.ArabizingFormText("New", 1);
            this.btnDelete.ButtonText = TcTextTranslation.ArabizingFormText("Delete", 2);
            this.btnClose.Text = TcTextTranslation.ArabizingFormText("Close", 5);
            this.btnMoveDown.ButtonText = TcTextTranslation.ArabizingFormText("Move Down", 0x24);
            this.btnMoveUp.ButtonText = TcTextTranslation.ArabizingFormText("Move Up", 0x23);
            this.btnExport.Text = TcTextTranslation.ArabizingFormText("Export", 7);
        }

        private void SetControlsProperties()
        {
            this.btnAdd.ButtonImage = CurrentTheme.Watchlist_Image_Add;
            this.btnAdd.ButtonImageHover = CurrentTheme.Watchlist_Image_AddHighlighted;
            this.btnDelete.ButtonImage = CurrentTheme.Watchlist_Image_Delete;
            this.btnDelete.ButtonImageHover = CurrentTheme.Watchlist_Image_DeleteHighlighted;
            this.btnMoveUp.ButtonImage = CurrentTheme.MarketWatch_Properties_Image_Up;
            this.btnMoveUp.ButtonImageHover = CurrentTheme.MarketWatch_Properties_Image_UpHighlighted;
            this.btnMoveDown.ButtonImage = CurrentTheme.MarketWatch_Properties_Image_Down;
            this.btnMoveDown.ButtonImageHover = CurrentTheme.MarketWatch_Properties_Image_DownHighlighted;
        }

        /// <summary>
        /// For Arabic, mirrors each control horizontally with X = Width − X − controlWidth. For
        /// example, on a form 1000 wide, a button at X 12 that is 70 wide moves to 918, keeping the
        /// same distance from the opposite edge.
        /// </summary>
        private void UpdateLayout()
        {
            if (GlobalFlags.IsArabic)
            {
                base.RightToLeft = RightToLeft.Yes;
                foreach (Control control in base.Controls)
                {
                    control.Location = new Point((base.Width - control.Location.X) - control.Width, control.Location.Y);
                }
            }
        }

        /// <summary>
        /// Rebuilds the list from the service, one item per column, with the caption as text and
        /// the id as tag. If the service returns null, the method returns before ResumeLayout,
        /// leaving the list empty.
        /// </summary>
        private void LoadUsersFinancialColumns()
        {
            this.lstColumns.SuspendLayout();
            this.lstColumns.Items.Clear();
            List<TickerChartLive.Services.FinancialColumn.FinancialColumnInfo> list = FinancialColumnService.Instance.GetAllFinancialColumns(TickerChartLive.Services.FinancialColumn.FinancialColumnsIncludedType.FinancialColumnsOnly);
            if (list == null)
            {
                return;
            }
            foreach (TickerChartLive.Services.FinancialColumn.FinancialColumnInfo info in list)
            {
                CustomListBoxItem item = new CustomListBoxItem(info.Caption, info.Id);
                this.lstColumns.Items.Add(item);
            }
            this.lstColumns.ResumeLayout();
        }

        /// <summary>
        /// Returns true straight away when the list is empty, since then there is no column to
        /// save. Otherwise it hands a new info object carrying only the current id, together with
        /// the editor, to the service. A false result stops the caller's action. The service
        /// reports through isNew and isUpdated whether anything changed.
        /// </summary>
        private bool Save()
        {
            if (this.lstColumns.Items.Count == 0)
            {
                return true;
            }
            TickerChartLive.Services.FinancialColumn.FinancialColumnInfo financialColumn = new TickerChartLive.Services.FinancialColumn.FinancialColumnInfo {
                Id = this.SelectedID
            };
            bool isNew = false;
            bool isUpdated = false;
            if (!FinancialColumnService.Instance.SaveFinancialColumn(financialColumn, this.ctrlNewColumn, ref isNew, ref isUpdated))
            {
                return false;
            }
            // Copies the caption, as it stands after the service call, into the list item whose
            // tag matches the id. This way a renamed column shows its new name in the list.
            foreach (CustomListBoxItem item in this.lstColumns.Items)
            {
                if (ConversionUtils.ToString(item.Tag) == financialColumn.Id)
                {
                    item.Text = financialColumn.Caption;
                    break;
                }
            }
            // Screens are notified only when the save created or changed a column.
            if (isNew || isUpdated)
            {
                this.ApplyFinancialColumnToAllMarketWatches(isNew, isUpdated);
            }
            return true;
        }

        /// <summary>
        /// Every open detailed quote screen has its chart data reloaded. Market watch screens are
        /// notified only if at least one is open.
        /// </summary>
        private void ApplyFinancialColumnToAllMarketWatches(bool isNew, bool isUpdated)
        {
            bool marketWatchOpen = false;
            foreach (DockContent content in TickerChartLive.Views.Screens.TickerChartMDI.MDI.Instance.dockPanel.Contents)
            {
                if (content is MarketWatchScreen)
                {
                    marketWatchOpen = true;
                }
                if (content is DetailedQuoteScreen)
                {
                    ((DetailedQuoteScreen) content).UpdateChartData(((DetailedQuoteScreen) content).CompanySymbol);
                }
            }
            if (marketWatchOpen)
            {
                // For a new column, the user is asked before it is added to the open sheets. An
                // update is pushed without asking.
                if (isNew && (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Financial Columns", 0), "", TcTextTranslation.ArabizingFormText("Do you want to add the new created column to all opened market watch sheets?", 9)), this, false) == DialogResult.Yes))
                {
                    TickerChartLive.Services.FinancialColumn.FinancialColumnInfo financialColumn = FinancialColumnService.Instance.GetFinancialColumn(this.SelectedID);
                    GenericColumnHandler.Instance.NotifyScreens_GenericColumnOperationFired(financialColumn, GenericColumnOperationType.Add);
                }
                if (isUpdated)
                {
                    TickerChartLive.Services.FinancialColumn.FinancialColumnInfo financialColumn = FinancialColumnService.Instance.GetFinancialColumn(this.SelectedID);
                    GenericColumnHandler.Instance.NotifyScreens_GenericColumnOperationFired(financialColumn, GenericColumnOperationType.Update);
                }
            }
        }

        /// <summary>
        /// Enables or disables the editor and the delete, move and export buttons on every paint
        /// from whether the list has items. That is why list changes end with Invalidate.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            bool hasColumns = this.lstColumns.Items.Count > 0;
            this.ctrlNewColumn.Enabled = hasColumns;
            this.btnDelete.Enabled = hasColumns;
            this.btnMoveDown.Enabled = hasColumns;
            this.btnMoveUp.Enabled = hasColumns;
            this.btnExport.Enabled = hasColumns;
        }

        /// <summary>
        /// Saves the current column first. If the save fails, no add dialog opens. Any adding way
        /// other than New goes to the import path.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (this.Save())
            {
                ChooseAddingWayDialog dialog = new ChooseAddingWayDialog(TcTextTranslation.ArabizingFormText("Add Financial Column...", 10), TcTextTranslation.ArabizingFormText("Create a new Financial Column:", 12), TcTextTranslation.ArabizingFormText("Share Column with others", 10), TcTextTranslation.ArabizingFormText("Import existing Financial Column File", 11));
                if (dialog.ShowDialog() != DialogResult.Cancel)
                {
                    if (dialog.SelectedAddingWay == AddingObjectWay.New)
                    {
                        this.AddNewFinancialColumn();
                    }
                    else
                    {
                        string title = TcTextTranslation.ArabizingFormText("Select a Financial column File to import...", 0x71);
                        string startingDirectory = FilesPaths.UserDeskTopPath;
                        string fileExtention = FinancialColumnService.Instance.FinancialColumnImportFileExtentionFilter;
                        string filePath = null;
                        // If the user cancels the file dialog, or the import returns null, nothing
                        // changes.
                        if (FileUtils.TryOpenFileUsingOpenFileDialog(this, title, startingDirectory, fileExtention, out filePath))
                        {
                            TickerChartLive.Services.FinancialColumn.FinancialColumnInfo importedFinancialColumn = FinancialColumnService.Instance.ImportFinancialColumn(this, filePath);
                            if (importedFinancialColumn != null)
                            {
                                this.HandleImportedFinancialColumn(importedFinancialColumn);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a list item for the new name with a fresh id from the service. Then it points
        /// SelectedID and the name box at that item before selecting it.
        /// </summary>
        private void AddNewFinancialColumn()
        {
            CreateNewNameDialog dialog = new CreateNewNameDialog(FinancialColumnService.Instance);
            if (dialog.ShowDialog(this) != DialogResult.Cancel)
            {
                CustomListBoxItem item = new CustomListBoxItem(dialog.NewName, FinancialColumnService.Instance.GetNewID());
                this.lstColumns.Items.Add(item);
                this.SelectedID = ConversionUtils.ToString(item.Tag);
                this.ctrlNewColumn.txtFinancialColumnName.Text = item.Text;
                // Reset to -1 so the selection event raised by the next line does not call Save.
                // btnAdd_Click has already saved the previous column.
                this.lastSelectedIndex = -1;
                this.lstColumns.SelectedIndex = this.lstColumns.Items.IndexOf(item);
                base.Invalidate();
            }
        }

        /// <summary>
        /// Selects the imported item without raising the selection event, so no Save of the
        /// previous column runs. The editor is filled directly from the imported info.
        /// </summary>
        private void HandleImportedFinancialColumn(TickerChartLive.Services.FinancialColumn.FinancialColumnInfo importedFinancialColumn)
        {
            CustomListBoxItem item = new CustomListBoxItem(importedFinancialColumn.Caption, importedFinancialColumn.Id);
            this.lstColumns.Items.Add(item);
            this.lstColumns.SelectedItemWithoutEvents = item;
            this.FillCtrlNewColumn(importedFinancialColumn);
            base.Invalidate();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            bool usedInMarketWatch, usedInCustomColumns, usedInFilter;
            // The out arguments come in the order custom column, conditional format, technical
            // strategy. That is why usedInFilter is the conditional format and usedInCustomColumns the technical
            // strategy below.
            FinancialColumnService.Instance.IsFinancialColumnUsed(this.SelectedID, out usedInMarketWatch, out usedInFilter, out usedInCustomColumns);
            // If the column is referenced anywhere, the delete is refused and an error lists each
            // use.
            if (usedInMarketWatch | usedInCustomColumns | usedInFilter)
            {
                string message = TcTextTranslation.ArabizingFormText("Attention, the selected Financial Column is used in:", 0x10);
                string inCustomColumn = TcTextTranslation.ArabizingFormText("a custom column", 0x11);
                string inTechnicalStrategy = TcTextTranslation.ArabizingFormText("a technical strategy", 0x12);
                string inConditionalFormat = TcTextTranslation.ArabizingFormText("a conditional format", 0x13);
                string contentEnding = TcTextTranslation.ArabizingFormText("n", 20);
                // Joins the uses with line breaks. When a conditional format entry follows another
                // entry, contentEnding is put before it. For example, with usedInMarketWatch and
                // usedInFilter true, the text is message, "\r\n", inCustomColumn, ",\r\n",
                // contentEnding, " " and inConditionalFormat.
                message = (message + (usedInMarketWatch ? ("\r\n" + inCustomColumn) : "")) + (usedInCustomColumns ? ((usedInMarketWatch ? ",\r\n" : "\r\n") + inTechnicalStrategy) : "") + (usedInFilter ? ((usedInCustomColumns | usedInMarketWatch) ? (",\r\n" + contentEnding + " " + inConditionalFormat) : ("\r\n" + inConditionalFormat)) : "");
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Error", 0), "", message), this, false);
            }
            else if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Financial Column", 0), "", TcTextTranslation.ArabizingFormText("Are you sure you want to delete this Financial Column?", 0x15)), this, false) == DialogResult.Yes)
            {
                FinancialColumnService.Instance.DeleteFinancialColumn(this.SelectedID);
                // Removes the row by lastSelectedIndex, so that value must match the row of
                // SelectedID.
                this.lstColumns.Items.RemoveAt(this.lastSelectedIndex);
                if (this.lstColumns.Items.Count > 0)
                {
                    // Moves the editor to the first remaining item. lastSelectedIndex is reset so
                    // that selecting it does not try to save the deleted column.
                    this.SelectedID = ConversionUtils.ToString(this.lstColumns.Items[0].Tag);
                    this.ctrlNewColumn.txtFinancialColumnName.Text = this.lstColumns.Items[0].Text;
                    this.lastSelectedIndex = -1;
                    this.lstColumns.SelectedIndex = 0;
                }
                else
                {
                    // With no columns left, the editor is cleared. The Invalidate below then makes
                    // OnPaint disable the editor and the buttons.
                    this.SelectedID = string.Empty;
                    this.ctrlNewColumn.txtFinancialColumnName.Text = "";
                    this.ctrlNewColumn.pnlMain.FormulaText = "";
                    this.lastSelectedIndex = -1;
                }
                base.Invalidate();
            }
        }

        /// <summary>
        /// The dialog stays open if Save fails, so an invalid column cannot be closed away.
        /// </summary>
        private void BtnClose_Click(object sender, EventArgs e)
        {
            if (this.Save())
            {
                base.Close();
            }
        }

        /// <summary>
        /// Loads the conditional formats into the editor before the list is filled. Selecting an
        /// item then lets FillCtrlNewColumn pick that column's format.
        /// </summary>
        public void FinancialColumnDialog_Load(object sender, EventArgs e)
        {
            this.ctrlNewColumn.LoadConditionalFormat();
            this.LoadUsersFinancialColumns();
            // With no preset id, the first column is selected. With a preset id that matches no
            // item, nothing is selected.
            if (this.SelectedID == null)
            {
                if (this.lstColumns.Items.Count > 0)
                {
                    this.lstColumns.SelectedIndex = 0;
                }
            }
            else
            {
                foreach (CustomListBoxItem item in this.lstColumns.Items)
                {
                    if (ConversionUtils.ToString(item.Tag) == this.SelectedID)
                    {
                        this.lstColumns.SelectedItem = item;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// A preset import file takes precedence. If the import succeeds, the add flow is skipped.
        /// </summary>
        public void FinancialColumnDialog_Shown(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.FinancialColumnFileToImport))
            {
                TickerChartLive.Services.FinancialColumn.FinancialColumnInfo importedFinancialColumn = FinancialColumnService.Instance.ImportFinancialColumn(this, this.FinancialColumnFileToImport);
                if (importedFinancialColumn != null)
                {
                    this.HandleImportedFinancialColumn(importedFinancialColumn);
                    return;
                }
            }
            // Opens the add flow when asked to, or when the user has no columns yet. It calls the
            // click handler directly with null sender and arguments.
            if (this.AddNewColumn || (this.lstColumns.Items.Count < 1))
            {
                this.btnAdd_Click(null, null);
            }
        }

        /// <summary>
        /// First saves the column being left. If that save fails, the list goes back to the
        /// previous row without raising the event again, so the unsaved edits stay in the editor.
        /// Otherwise it loads the newly selected column with redraw suspended.
        /// </summary>
        private void lstColumnsItemSelected(object sender, CustomListBox.ItemActionEventArgs e)
        {
            try
            {
                try
                {
                    if ((this.lastSelectedIndex != -1) && !this.Save())
                    {
                        this.lstColumns.SelectedIndexWithoutEvetns = this.lastSelectedIndex;
                    }
                    else
                    {
                        DrawingUtils.beginUpdate(this);
                        TickerChartLive.Services.FinancialColumn.FinancialColumnInfo financialColumn = FinancialColumnService.Instance.GetFinancialColumn(ConversionUtils.ToString(this.lstColumns.SelectedItem.Tag));
                        this.FillCtrlNewColumn(financialColumn);
                    }
                }
                catch (Exception exception)
                {
                    // Errors while saving or loading are logged and not rethrown, so a failure
                    // leaves the dialog open.
                    ServerLogger.Instance.LogError(exception, new object[0]);
                }
            }
            finally
            {
                // endUpdate sits in finally so that drawing resumes even if loading throws.
                DrawingUtils.endUpdate(this);
            }
        }

        /// <summary>
        /// Takes the id and name from the selected list item, not from the info object. This lets a
        /// null info, such as a newly added column with nothing stored yet, still fill the name
        /// while the formula is cleared.
        /// </summary>
        private void FillCtrlNewColumn(TickerChartLive.Services.FinancialColumn.FinancialColumnInfo financialColumn)
        {
            this.SelectedID = ConversionUtils.ToString(this.lstColumns.SelectedItem.Tag);
            this.ctrlNewColumn.txtFinancialColumnName.Text = this.lstColumns.SelectedItem.Text;
            this.ctrlNewColumn.txtFinancialColumnName.Enabled = true;
            this.ctrlNewColumn.chkAddConditionalFormat.Checked = false;
            // Records the row now in the editor, which later Save, Delete and move calls rely on.
            this.lastSelectedIndex = this.lstColumns.SelectedIndex;
            if (financialColumn == null)
            {
                this.ctrlNewColumn.pnlMain.FormulaText = "";
                this.ctrlNewColumn.chkAddConditionalFormat.Checked = false;
            }
            else
            {
                // Prefers the stored original formula text. If it is empty, the formula is rebuilt
                // from the equation in client format.
                string originalFormula = financialColumn.OriginalFormula;
                if (string.IsNullOrEmpty(originalFormula))
                {
                    originalFormula = AvailableTechnicalFunctions.Instance.ConvertFormulaToClientFormat(financialColumn.Equation);
                }
                this.ctrlNewColumn.pnlMain.FormulaText = originalFormula;
                if (!string.IsNullOrEmpty(financialColumn.ConditionalFormatId))
                {
                    if (ConditionalFormattingService.Instance.IsConditionalFormatExist(financialColumn.ConditionalFormatId))
                    {
                        this.ctrlNewColumn.LoadConditionalFormat();
                        this.ctrlNewColumn.SelectConditionalFormat(financialColumn.ConditionalFormatId);
                    }
                    else
                    {
                        // If the linked conditional format no longer exists, the id is cleared on
                        // this info object only. Nothing is saved here.
                        financialColumn.ConditionalFormatId = "";
                    }
                }
            }
        }

        /// <summary>
        /// Saves first, then moves the column up in the service and in the list. lastSelectedIndex
        /// follows the item so that later actions target its new row. The first row cannot move up.
        /// </summary>
        private void BtnMoveUp_MouseDown(object sender, EventArgs e)
        {
            if (this.Save())
            {
                int index = this.lstColumns.SelectedItem.Index;
                if (index != 0)
                {
                    FinancialColumnService.Instance.MoveUp(ConversionUtils.ToString(this.lstColumns.Items[index].Tag));
                    this.lstColumns.SelectedItem.Index = index - 1;
                    this.lastSelectedIndex = index - 1;
                }
            }
        }

        /// <summary>
        /// Same as moving up, in the other direction. The service order and the list order change
        /// together.
        /// </summary>
        private void BtnMoveDown_MouseDown(object sender, EventArgs e)
        {
            if (this.Save())
            {
                int index = this.lstColumns.SelectedItem.Index;
                // lastIndex is the last index. For example, with 5 items it is 4, and that item cannot
                // move down.
                int lastIndex = this.lstColumns.Items.Count - 1;
                if (index != lastIndex)
                {
                    FinancialColumnService.Instance.MoveDown(ConversionUtils.ToString(this.lstColumns.Items[index].Tag));
                    this.lstColumns.SelectedItem.Index = index + 1;
                    this.lastSelectedIndex = index + 1;
                }
            }
        }

        /// <summary>
        /// Saves first so that the exported file contains the current edits. The column caption is
        /// offered as the default file name.
        /// </summary>
        private void BtnExport_Click(object sender, EventArgs e)
        {
            if (this.Save())
            {
                try
                {
                    string filePath = null;
                    int index = this.lstColumns.SelectedItem.Index;
                    string financialColumnID = ConversionUtils.ToString(this.lstColumns.Items[index].Tag);
                    TickerChartLive.Services.FinancialColumn.FinancialColumnInfo financialColumn = FinancialColumnService.Instance.GetFinancialColumn(financialColumnID);
                    string startingDirectory = FilesPaths.UserDeskTopPath;
                    string fileExtention = FinancialColumnService.Instance.FinancialColumnExportFileExtentionFilter;
                    if (FileUtils.TrySaveFileUsingSaveFileDialog(this, financialColumn.Caption, startingDirectory, fileExtention, out filePath))
                    {
                        FinancialColumnService.Instance.ExportFinancialColumn(financialColumn, filePath);
                    }
                }
                catch (Exception exception)
                {
                    // Any failure during export is logged and reported to the user as a failed
                    // export.
                    ServerLogger.Instance.LogError(exception, new object[0]);
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("Financial Column", 0), "", TcTextTranslation.ArabizingFormText("Financial Column was NOT Exported Successfully.", 0x16)), this, false);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets a fixed client size, with a different width in Arabic, and hides the maximize and
        /// minimize boxes. InitDesigner relies on this size.
        /// </summary>
        private void InitializeComponent()
        {
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(GlobalFlags.IsArabic ? 990 : 0x402, 0x26f);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.ShowIcon = false;
        }
    }
}
