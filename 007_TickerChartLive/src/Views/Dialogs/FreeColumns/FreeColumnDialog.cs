/*
 * Runs a dialog for listing, creating, importing, editing, deleting and exporting free columns.
 * The list holds one item per column, with the column Id in the item's Tag, and the editor control
 * shows the column whose Id is in SelectedFreeColumnID. Selecting another item, adding, exporting
 * or pressing Ok first goes through Save, which sends pending edits to FreeColumnsService and then
 * runs a LeaveFreeColumnItemCallBack continuation with the outcome. The service answers through
 * callbacks that hide the loading image, close the dialog when the session has expired, and keep
 * list captions and Tags in step with the service. A successful add or update is passed on to open
 * market watch screens, and button enabling follows the list count on each paint.
 */
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Loaders.Base;
using TickerChartLive.Services.FreeColumns;
using TickerChartLive.Services.GenericColumn;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.FreeColumns;
using TickerChartLive.Views.Dialogs.AddingObjectWays;
using TickerChartLive.Views.Screens.MarketWatch;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TickerChartLive.Views.Screens.TickerChartMDI;
using TickerChartDocking.Docking;
using Common.ServerLogger;
using Common;

namespace TickerChartLive.Views.Dialogs.FreeColumns
{
    /// <summary>
    /// Callers may set SelectedFreeColumnID, IsNewColumnsAdded and FreeColumnFileToImport before
    /// showing the dialog. Load and Shown read them to pick the first column shown and to decide
    /// whether to start an import or the adding flow.
    /// </summary>
    public class FreeColumnDialog : CustomDialogBox
    {

        /// <summary>
        /// Id of the column loaded in the editor. Null or empty means no column is loaded, and
        /// UnsavedIDSymbol marks a column added in this dialog that has not been saved yet. Save
        /// picks SaveFreeColumn or UpdateFreeColumn from this value, and GetFreeColumnItemByID
        /// finds list items by it.
        /// </summary>
        private string selectedFreeColumnID;
        public string SelectedFreeColumnID { private get { return selectedFreeColumnID; } set { selectedFreeColumnID = value; } }

        /// <summary>
        /// When true, Shown starts the adding flow, just as it does for an empty list.
        /// </summary>
        private bool isNewColumnsAdded;
        public bool IsNewColumnsAdded { get { return isNewColumnsAdded; } set { isNewColumnsAdded = value; } }

        /// <summary>
        /// Path of a file to import when the dialog is first shown; null or empty skips the import.
        /// </summary>
        private string freeColumnFileToImport;
        public string FreeColumnFileToImport { private get { return freeColumnFileToImport; } set { freeColumnFileToImport = value; } }

        private CustomTextButton BtnAddFreeColumn;
        private CustomTextButton BtnDeleteFreeColumn;
        private CustomListBox LstFreeColumns;
        private NewFreeColumnControl CtrlFreeColumn;
        private CustomButton BtnExportFreeColumn;
        private CustomButton BtnOk;

        /// <summary>
        /// Id of the item the user picked while the current column is still being saved. It is
        /// applied only when the save continuation reports success, and it is cleared in either
        /// case.
        /// </summary>
        private string clickedItemID;

        private IContainer components;

        /// <summary>
        /// Continuation run after Save: true lets the editor leave the current column, false keeps
        /// it there. It passes through the service calls as a plain object and is cast back in the
        /// save and update callbacks.
        /// </summary>
        private delegate void LeaveFreeColumnItemCallBack(bool isSuccess);

        /// <summary>
        /// InitializeComponent runs first so the client size is set before InitDesigner places the
        /// Ok button from the form's right and bottom edges. SetControlsText needs the buttons to
        /// exist already, and UpdateLayout runs last so its mirroring reaches every added control.
        /// </summary>
        public FreeColumnDialog()
        {
            this.clickedItemID = string.Empty;
            this.InitializeComponent();
            this.InitDesigner();
            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.SetControlsText();
            this.UpdateLayout();
            this.Load += this.FrmFreeColumn_Load;
            //Shown event have been added, because a message box needed to be shown
            this.Shown += FrmFreeColumn_Shown;
        }

        /// <summary>
        /// Builds the controls by hand. The export button sits 5 pixels under the list, at Y 68 +
        /// 461 + 5 = 534.
        /// </summary>
        private void InitDesigner()
        {
            this.SuspendLayout();
            //BTN Add Free Column
            this.BtnAddFreeColumn = new CustomTextButton
            {
                BackColor = Color.Transparent,
                Location = new Point(12, 42),
                Size = new Size(70, 21),
                NonResizableFont = true,
                Anchor = AnchorStyles.Top | AnchorStyles.Right,
                ButtonImage = ObtaRia.Main.CurrentTheme.Watchlist_Image_Add,
                ButtonImageHover = ObtaRia.Main.CurrentTheme.Watchlist_Image_AddHighlighted,
            };
            this.BtnAddFreeColumn.Click += this.BtnAddFreeColumn_Click;
            //BTN Delete Free Column
            this.BtnDeleteFreeColumn = new CustomTextButton
             {
                 BackColor = Color.Transparent,
                 Location = new Point(87, 42),
                 Size = new Size(78, 21),
                 NonResizableFont = true,
                 Anchor = AnchorStyles.Top | AnchorStyles.Right,
                 ButtonImage = ObtaRia.Main.CurrentTheme.Watchlist_Image_Delete,
                 ButtonImageHover = ObtaRia.Main.CurrentTheme.Watchlist_Image_DeleteHighlighted,
             };
            this.BtnDeleteFreeColumn.Click += this.BtnDeleteFreeColumn_Click;
            //CTRL FreeColumn
            this.CtrlFreeColumn = new NewFreeColumnControl();
            this.CtrlFreeColumn.Location = new Point(224, 40);
            this.CtrlFreeColumn.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            //LST + Add/Delete Free columns
            this.LstFreeColumns = new CustomListBox
            {
                BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor,
                BorderStyle = BorderStyle.None,
                Location = new Point(12, 68),
                Padding = new Padding(4),
                ShowVerticalScroll = true,
                Size = new Size(206, 461),
                TickDisplayMode = FenvoVo.CustomControls.TickDisplayMode.SelectedOnly,
                NonResizableFont = true,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right
            };
            this.LstFreeColumns.ItemSelected += this.LstFreeColumns_ItemSelected;
            //BTN Export Free Column
            this.BtnExportFreeColumn = new CustomButton
            {
                Location = new Point(15, this.LstFreeColumns.Bottom + 5),
                Size = new Size(200, 24),
                NonResizableFont = true,
                Button_Image_Idle = ObtaRia.Main.CurrentTheme.Watchlist_Export_Button
            };
            this.BtnExportFreeColumn.Click += this.BtnExportFreeColumnClick;
            //Buttons Panel 
            //BTN Ok
            this.BtnOk = new CustomButton
            {
                Size=new Size(75,22),                
                NonResizableFont = true,
                Anchor=AnchorStyles.Bottom|AnchorStyles.Left
            };
            // Places Ok 10 pixels in from the right edge and 13 up from the bottom, taken from the
            // form's bounds as InitializeComponent left them.
            this.BtnOk.Location = new Point(this.Right - this.BtnOk.Width - 10, this.Bottom - this.BtnOk.Height - 13);
            this.BtnOk.Click += this.BtnOk_Click;
            // Controls are added only here, so the mirroring in UpdateLayout, which walks
            // this.Controls, covers all six.
            this.Controls.Add(this.BtnAddFreeColumn);
            this.Controls.Add(this.BtnDeleteFreeColumn);
            this.Controls.Add(this.LstFreeColumns);
            this.Controls.Add(this.CtrlFreeColumn);
            this.Controls.Add(this.BtnExportFreeColumn);
            this.Controls.Add(this.BtnOk);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Export and Ok take Text while add and delete take ButtonText, matching the two button
        /// types created in InitDesigner.
        /// </summary>
        private void SetControlsText()
        {
            this.TitleText = TcTextTranslation.ArabizingFormText(TextKeys.Form_FreeColumns_TitleText, 0);
            //BtnAddFreeColumn
            this.BtnAddFreeColumn.ButtonText = TcTextTranslation.ArabizingFormText(TextKeys.BTN_AddFreeColumn_Text, 1);
            //BtnDeleteFreeColumn
            this.BtnDeleteFreeColumn.ButtonText = TcTextTranslation.ArabizingFormText(TextKeys.BTN_DeleteFreeColumn_Text, 2);
            this.BtnExportFreeColumn.Text = TcTextTranslation.ArabizingFormText(TextKeys.BTN_ExportCustomColumn_Text, 13);
            this.BtnOk.Text = TcTextTranslation.ArabizingFormText(TextKeys.BTN_FormChartLibrary_Ok, 6);
        }

        private void UpdateLayout()
        {
            // Only the Arabic layout is mirrored; otherwise the designer positions stay as they
            // are.
            if (!GlobalFlags.IsArabic)
                return;

            this.RightToLeft = RightToLeft.Yes;
            foreach (Control c in this.Controls)
            {
                // Mirrors each control horizontally as form width minus old X minus control width,
                // keeping Y. For a form 1005 wide, the add button at X 12 and 70 wide moves to
                // 1005 - 12 - 70 = 923.
                c.Location = new Point((this.Width - c.Location.X) - c.Width, c.Location.Y);
            }
        }

        /// <summary>
        /// Rebuilds the list from the service, requesting all four included types combined. Each
        /// item gets the caption as text and the column Id as Tag, and that Tag is what every
        /// lookup in this dialog compares against.
        /// </summary>
        private void LoadAvailableFreeColumns()
        {
            this.LstFreeColumns.SuspendLayout();
            this.LstFreeColumns.Items.Clear();
            foreach (FreeColumnInfo freeColumnInfo in FreeColumnsService.Instance.GetAllFreeColumnsInfo(FreeColumnsIncludedType.SecuredFreeColumns | FreeColumnsIncludedType.NonSecuredFreeColumns | FreeColumnsIncludedType.NumericFreeColumns | FreeColumnsIncludedType.NonNumericFreeColumns))
            {
                var newItem = new CustomListBoxItem(freeColumnInfo.Caption, freeColumnInfo.Id);
                this.LstFreeColumns.Items.Add(newItem);
            }
            // Selects the first item without raising ItemSelected, so rebuilding the list never
            // triggers Save or reloads the editor.
            this.LstFreeColumns.SelectedIndexWithoutEvetns = 0;
            this.LstFreeColumns.ResumeLayout();
        }

        /// <summary>
        /// Asks the editor to build a FreeColumnInfo for the current Id; if that fails, the
        /// continuation gets false. An unchanged column continues at once with true. A new or
        /// changed column has its list caption refreshed and the loading image shown, then goes to
        /// the service. The service calls back SaveFreeColumnCallBack or UpdateFreeColumnCallBack
        /// with callBack as its state, and the continuation runs from there.
        /// </summary>
        private void Save(LeaveFreeColumnItemCallBack callBack)
        {
            FreeColumnInfo freeColumnInfo;
            // isSaved is true when TrySaveFreeColumn returned false, which is the case that keeps
            // the user on the current column.
            bool isSaved = !this.CtrlFreeColumn.TrySaveFreeColumn(this.SelectedFreeColumnID, out freeColumnInfo);
            if (isSaved)
            {
                callBack(false);
                return;
            }

            //check if item needs to save
            if (!FreeColumnsService.Instance.IsNewOrUpdatedFreeColumn(freeColumnInfo))
            {
                callBack(true);
                return;
            }
            else
            {
                // Shows the edited caption in the list straight away, before the service answers.
                GetFreeColumnItemByID(this.SelectedFreeColumnID).Text = freeColumnInfo.Caption;
                this.LstFreeColumns.Invalidate();
                this.CtrlFreeColumn.ShowLoadingImage();
                // The unsaved Id marks a column that needs creating; any other Id is updated in
                // place.
                if (this.SelectedFreeColumnID == FreeColumnsService.Instance.UnsavedIDSymbol)
                {
                    //save free column
                    FreeColumnsService.Instance.SaveFreeColumn(freeColumnInfo, this.SaveFreeColumnCallBack, callBack);
                }
                else
                {
                    //update free column
                    FreeColumnsService.Instance.UpdateFreeColumn(freeColumnInfo, this.UpdateFreeColumnCallBack, callBack);
                }                
            }
        }

        #region SaveFreeColumnCallBack

        /// <summary>
        /// On an expired session the dialog closes with Cancel and the continuation is never run.
        /// On success, response.Data is the column's new Id. On failure a warning is shown and the
        /// continuation gets false, so the editor keeps the column.
        /// </summary>
        public void SaveFreeColumnCallBack(object afterSavingCompleted, LoaderResponse<string> response)
        {
            this.CtrlFreeColumn.HideLoadingImage();
            if (response.IsSessionExpired)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }
            LeaveFreeColumnItemCallBack callback = (LeaveFreeColumnItemCallBack)afterSavingCompleted;
            if (response.IsSuccess)
            {
                FreeColumnInfo freeColumnInfo = FreeColumnsService.Instance.GetFreeColumnInfo(response.Data);
                // Both lookups search by SelectedFreeColumnID, which still holds the unsaved Id.
                // The Tag therefore has to be rewritten before SelectedFreeColumnID changes;
                // assigning the Id first would make the second lookup return null.
                this.GetFreeColumnItemByID(this.SelectedFreeColumnID).Text = freeColumnInfo.Caption;
                this.GetFreeColumnItemByID(this.SelectedFreeColumnID).Tag = freeColumnInfo.Id;

                this.SelectedFreeColumnID = freeColumnInfo.Id;
                // The offer to add the column to market watch comes before the continuation, so
                // that question appears before anything the continuation opens, such as the next
                // adding dialog.
                ApplyFreeColumnIntoMarketWatch("Add",freeColumnInfo.Id);
                callback(true);
                return;
            }
            MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(
                TcTextTranslation.ArabizingFormText(TextKeys.FORM_ChangePassword_WarningTitle, 0), "",
                TcTextTranslation.ArabizingFormText(TextKeys.SYS_MSG_CantSaveItem, 32)), this);
            callback(false);
        }
        #endregion

        #region UpdateFreeColumnCallBack
        /// <summary>
        /// Works like SaveFreeColumnCallBack, but the Id does not change on update, so only the
        /// caption is refreshed from the service's copy.
        /// </summary>
        public void UpdateFreeColumnCallBack(object afterSavingCompletedCallBack, LoaderResponse<bool> response)
        {
            this.CtrlFreeColumn.HideLoadingImage();
            if (response.IsSessionExpired)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }
            LeaveFreeColumnItemCallBack callback = (LeaveFreeColumnItemCallBack)afterSavingCompletedCallBack;
            if (response.IsSuccess)
            {                
                FreeColumnInfo freeColumnInfo = FreeColumnsService.Instance.GetFreeColumnInfo(this.SelectedFreeColumnID);
                this.GetFreeColumnItemByID(this.SelectedFreeColumnID).Text = freeColumnInfo.Caption;
                // The continuation runs before the market watch notice. freeColumnInfo was read
                // beforehand, so the notice still carries this column's Id even if the
                // continuation switches SelectedFreeColumnID to another item.
                callback(true);
                ApplyFreeColumnIntoMarketWatch("Update", freeColumnInfo.Id);
                return;
            }
            MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(
                TcTextTranslation.ArabizingFormText(TextKeys.FORM_ChangePassword_WarningTitle, 0), "",
                TcTextTranslation.ArabizingFormText(TextKeys.SYS_MSG_CantSaveItem, 32)), this);
            callback(false);
        }

        #endregion

        /// <summary>
        /// Walks the list comparing each Tag, as a string, with SelectedFreeColumnID. It returns
        /// null when nothing matches, so callers that set Text or Selected on the result need that
        /// item to be in the list.
        /// </summary>
        private CustomListBoxItem GetFreeColumnItemByID(string freeColumnID)
        {
            foreach (CustomListBoxItem item in this.LstFreeColumns.Items)
            {
                if (ConversionUtils.ToString(item.Tag).Equals(this.SelectedFreeColumnID))
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Selects the matching item without raising ItemSelected. With duplicate Tags the last
        /// match wins, and with no match the selection stays as it was.
        /// </summary>
        private void SetSelectedItem(string freeColumnID)
        {
            // With a single item it is selected whatever Id is passed.
            if (this.LstFreeColumns.Items.Count == 1)
            {
                this.LstFreeColumns.SelectedIndexWithoutEvetns = 0;
                return;
            }
            for (int i = 0; i < this.LstFreeColumns.Items.Count; i++)
            {
                if (ConversionUtils.ToString(this.LstFreeColumns.Items[i].Tag) == freeColumnID)
                    this.LstFreeColumns.SelectedIndexWithoutEvetns = this.LstFreeColumns.Items[i].Index;
            }
            this.LstFreeColumns.Invalidate();
        }

        /// <summary>
        /// Scans the MDI dock panel for any open MarketWatchScreen; with none open nothing is sent.
        /// For "Add" the user must answer Yes before the screens are notified, while any other
        /// action string is sent as an Update without asking.
        /// </summary>
        private void ApplyFreeColumnIntoMarketWatch(string action, string freeColumnID)
        {
            bool isMarketwatchOpened = false;
            IEnumerator<IDockContent> itr;
            itr = MDI.Instance.dockPanel.Contents.GetEnumerator();
            try
            { 
                while (itr.MoveNext())
                { 
                    if (itr.Current is MarketWatchScreen) 
                        isMarketwatchOpened = true; 
                }
            }
            finally
            {
                // The enumerator is disposed in finally, so it is released even if the scan
                // throws.
                if (itr != null) 
                    itr.Dispose(); 
            }

            if (isMarketwatchOpened)
            {                
                if (action == "Add")
                {
                    if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(
                        TcTextTranslation.ArabizingFormText(TextKeys.FORM_ChangePassword_QuestionTitle, 0), "",
                        TcTextTranslation.ArabizingFormText(TextKeys.FORM_SureWant_NewGroupingworkspace, 40)), this) != DialogResult.Yes)
                        return;
                    FreeColumnInfo comFreet = FreeColumnsService.Instance.GetFreeColumnInfo(freeColumnID);
                    GenericColumnHandler.Instance.NotifyScreens_GenericColumnOperationFired(comFreet, GenericColumnOperationType.Add);
                }
                else
                {
                    FreeColumnInfo comFreet = FreeColumnsService.Instance.GetFreeColumnInfo(freeColumnID);
                    GenericColumnHandler.Instance.NotifyScreens_GenericColumnOperationFired(comFreet, GenericColumnOperationType.Update);
                }
            }
        }

        /// <summary>
        /// Reloads the list after an import and loads the last item into the editor. It indexes
        /// Items.Count - 1, so the list must hold at least one column after reloading.
        /// </summary>
        private void FillCtrlFreeColumn()
        {
            LoadAvailableFreeColumns();
            LstFreeColumns.SelectedIndexWithoutEvetns = LstFreeColumns.Items.Count - 1;
            SelectedFreeColumnID = ConversionUtils.ToString(LstFreeColumns.Items[LstFreeColumns.Items.Count - 1].Tag);
            CtrlFreeColumn.LoadFreeColumnInfo(FreeColumnsService.Instance.GetFreeColumnInfo(this.SelectedFreeColumnID));
            Invalidate();
        }

        /// <summary>
        /// The else belongs to the outer if, because the foreach is a single statement. With a
        /// preset Id, the matching item is selected quietly and loaded. With a null Id and a
        /// non-empty list, index 0 is set through SelectedIndex, which may raise selection. A
        /// preset Id that matches nothing leaves only the quiet first-item selection from
        /// LoadAvailableFreeColumns.
        /// </summary>
        private void FrmFreeColumn_Load(object sender, EventArgs e)
        {
            LoadAvailableFreeColumns();
            if (this.SelectedFreeColumnID != null)
                foreach (CustomListBoxItem item in this.LstFreeColumns.Items)
                {
                    if (ConversionUtils.ToString(item.Tag) == this.SelectedFreeColumnID)
                    {
                        FreeColumnInfo freeColumnInfo = FreeColumnsService.Instance.GetFreeColumnInfo(this.SelectedFreeColumnID);
                        this.CtrlFreeColumn.LoadFreeColumnInfo(freeColumnInfo);
                        this.LstFreeColumns.SelectedItemWithoutEvents = item;
                        return;
                    }
                }
            else if (this.LstFreeColumns.Items.Count > 0)
                this.LstFreeColumns.SelectedIndex = 0;
        }

        /// <summary>
        /// A file passed in by the caller is imported once the dialog is visible, with this dialog
        /// as owner; a failed import just leaves the list as loaded.
        /// </summary>
        private void FrmFreeColumn_Shown(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(FreeColumnFileToImport))
            {
                bool isImported;
                FreeColumnsService.Instance.ImportFreeColumns(this, FreeColumnFileToImport, out isImported);
                if (!isImported)
                    return;
                FillCtrlFreeColumn();
                return;
            }

            // Starts the adding flow as if the add button were pressed; the handler never reads
            // its arguments, so null is enough.
            if (this.IsNewColumnsAdded || this.LstFreeColumns.Items.Count < 1)
                this.BtnAddFreeColumn_Click(null, null);
        }

        #region Add Free Column related methods

        /// <summary>
        /// With no column loaded there is nothing to save, so the adding flow starts at once;
        /// otherwise the current column is saved first and the flow continues in the callback.
        /// </summary>
        private void BtnAddFreeColumn_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(this.SelectedFreeColumnID))
                BtnAddFreeColumnClick_CallBack(true);
            else
                this.Save(this.BtnAddFreeColumnClick_CallBack);
        }

        private void BtnAddFreeColumnClick_CallBack(bool isSuccess)
        {
            // Puts the highlight back on the current column whether or not the save succeeded.
            if (this.LstFreeColumns.Items.Count > 0)
                this.GetFreeColumnItemByID(this.SelectedFreeColumnID).Selected = true;

            if (!isSuccess)
                return;

            FreeColumnInfo freeColumnInfo = new FreeColumnInfo();
            string columnName = String.Empty;
            ChooseAddingWayDialog chooseAddingWayDialog = new ChooseAddingWayDialog(
                TcTextTranslation.ArabizingFormText(TextKeys.Form_FreeColumns_AddingWay, 20),
                TcTextTranslation.ArabizingFormText(TextKeys.BTN_FormFreeColumns_CreateNewOne, 23),
                TcTextTranslation.ArabizingFormText(TextKeys.BTN_FormFreeColumns_ImportOne, 21),
                TcTextTranslation.ArabizingFormText(TextKeys.SYS_MSG_FreeColumnsAddingWayDescription, 22));
            // Cancelling any of the chained dialogs leaves the list and editor as they are.
            if (chooseAddingWayDialog.ShowDialog(this) != DialogResult.OK)
                return;

            // "New" (the way the choose dialog sets) creates a column; the file choice imports.
            if (chooseAddingWayDialog.SelectedAddingWay == AddingObjectWay.New)
            {
                CreateNewFreeColumnDialog newColumnDialog = new CreateNewFreeColumnDialog();
                if (newColumnDialog.ShowDialog(this) != DialogResult.OK)
                    return;
                columnName = newColumnDialog.ColumnName;
                freeColumnInfo.IsNumeric = newColumnDialog.IsNumericColumn;
            }
            else
            {
                bool importResult;
                // Imports through the service; on success the list is rebuilt and the last item
                // loaded instead of creating an unsaved entry.
                FreeColumnsService.Instance.ImportFreeColumns(this, out importResult);
                if (!importResult)
                    return;
                FillCtrlFreeColumn();
                return;
            }
            freeColumnInfo.Caption = columnName;
            // The new column and its list item keep the unsaved Id until its first save.
            freeColumnInfo.Id = FreeColumnsService.Instance.UnsavedIDSymbol;
            CustomListBoxItem item = new CustomListBoxItem(columnName, freeColumnInfo.Id);

            // clickedItemID is cleared so that no earlier pending pick outlives the new item.
            this.LstFreeColumns.Items.Add(item);
            this.clickedItemID = String.Empty;
            this.SelectedFreeColumnID = freeColumnInfo.Id;
            this.SetSelectedItem(this.SelectedFreeColumnID);
            this.CtrlFreeColumn.LoadFreeColumnInfo(freeColumnInfo);
            this.Invalidate();
        }

        #endregion

        #region Delete Free Column related methods
        /// <summary>
        /// The usage check reads the list's selected item, while the deletion itself uses
        /// SelectedFreeColumnID. A column still in use is refused with an explanation, and the rest
        /// need a Yes confirmation.
        /// </summary>
        private void BtnDeleteFreeColumn_Click(object sender, EventArgs e)
        {
            bool isUsedInMwProfile, isUsedInAlert, isUsedInFilter, isUsedInChart;
            string freeColumnID = ConversionUtils.ToString(this.LstFreeColumns.SelectedItem.Tag);
            FreeColumnsService.Instance.IsFreeColumnUsed(freeColumnID, out isUsedInMwProfile, out isUsedInAlert, out isUsedInFilter, out isUsedInChart);
            if (isUsedInMwProfile || isUsedInAlert || isUsedInFilter || isUsedInChart)
            {
                string prompt = TcTextTranslation.ArabizingFormText(TextKeys.SYS_MSG_FreeColumnUsed, 26);
                string promotMW = TcTextTranslation.ArabizingFormText(TextKeys.SYS_MSG_FreeColumnUsed_ProfilesMW, 27);
                string promotAL = TcTextTranslation.ArabizingFormText(TextKeys.SYS_MSG_FreeColumnUsed_Alert, 28);
                string and = TcTextTranslation.ArabizingFormText(TextKeys.Form_FreeColumn_and, 44);
                string or = TcTextTranslation.ArabizingFormText(TextKeys.Form_FreeColumn_or, 29);
                string end = TcTextTranslation.ArabizingFormText(TextKeys.SYS_MSG_FreeColumnUsed_End, 30);
                // Joins text pieces by flag. For example, with only isUsedInMwProfile and
                // isUsedInAlert set, the message is prompt + promotMW + " " + end + " " + or. With
                // only isUsedInChart set, it is prompt + " " + and.
                string complePrompt = prompt
                + (isUsedInMwProfile ? promotMW : "")
                + (isUsedInFilter ? (isUsedInMwProfile ? " " + promotAL : promotAL) : "")
                + (isUsedInChart ? (isUsedInFilter || isUsedInMwProfile ? " " + end + " " + and : " " + and) : "")
                + (isUsedInAlert ? (isUsedInFilter || isUsedInMwProfile || isUsedInChart ? " " + end + " " + or : " " + or) : "");
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                   TcTextTranslation.ArabizingFormText(TextKeys.FORM_ChangePassword_ErrorTitle, 0),
                   "", complePrompt), this);
                return;
            }

            if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(
                    TcTextTranslation.ArabizingFormText(TextKeys.Form_NewMarketWatchProfile_YesNoQuestions_RemoveProfile_Caption, 0), "",
                    TcTextTranslation.ArabizingFormText(TextKeys.SYS_MSG_AreYouSureYouWantToDeleteTheFreeColumn, 31)), this) != DialogResult.Yes)
                return;

            // An unsaved column exists only in this list, so a locally built response goes
            // straight to the callback instead of calling DeleteFreeColumn.
            if (this.SelectedFreeColumnID == FreeColumnsService.Instance.UnsavedIDSymbol)
            {
                BtnDeleteFreeColumnClick_CallBack(new LoaderResponse<bool>(true, false, true));
                return;
            }

            this.CtrlFreeColumn.ShowLoadingImage();
            FreeColumnsService.Instance.DeleteFreeColumn(this.SelectedFreeColumnID, this.BtnDeleteFreeColumnClick_CallBack);
        }

        /// <summary>
        /// On success the item is removed, the editor is reset and a neighbour is selected. The
        /// finally block hides the loading image on every path, including the early returns.
        /// </summary>
        private void BtnDeleteFreeColumnClick_CallBack(LoaderResponse<bool> response)
        {
            try
            {
                if (response.IsSessionExpired)
                {
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    return;
                }
                if (!response.IsSuccess)
                {
                    this.CtrlFreeColumn.HideLoadingImage();
                    MessageBoxService.ShowMessageBox(new WarningMessageBoxParams(
                        TcTextTranslation.ArabizingFormText(TextKeys.FORM_ChangePassword_WarningTitle, 0),
                        "", TcTextTranslation.ArabizingFormText(TextKeys.SYS_MSG_CantDeleteItem, 33)), this);
                    return;
                }

                CustomListBoxItem itemToDelete = this.GetFreeColumnItemByID(this.SelectedFreeColumnID);
                int itemIndex = this.LstFreeColumns.Items.IndexOf(itemToDelete);
                this.LstFreeColumns.Items.RemoveAt(itemIndex);
                // Clearing the Id before selecting a neighbour makes LstFreeColumns_ItemSelected
                // skip Save and load the neighbour directly.
                this.SelectedFreeColumnID = string.Empty;
                this.CtrlFreeColumn.ResetControlsProperties();
                // Deleting the item at index 3 selects index 2. Deleting index 0 selects the new
                // first item, or nothing if the list is now empty.
                if (itemIndex > 0)
                {
                    itemIndex = itemIndex - 1;
                    this.LstFreeColumns_ItemSelected(this.LstFreeColumns.Items[itemIndex], null);
                    return;
                }
                if (this.LstFreeColumns.Items.Count <= 0)
                    return;
                this.LstFreeColumns_ItemSelected(this.LstFreeColumns.Items[0], null);
            }
            finally
            {
                this.CtrlFreeColumn.HideLoadingImage();
            }
        }

        #endregion

        #region Export Free Column related methods

        /// <summary>
        /// Exports after the current column has been saved, either just that column or those picked
        /// in ExportMultipleFreeColumnsDialog. Nothing is written when the choice is cancelled, the
        /// list is empty or the save-file dialog is dismissed. A failure while writing the file is
        /// logged and reported to the user, while other failures are only logged.
        /// </summary>
        private void BtnExportFreeColumnsClick_CallBack(bool isSuccess)
        {
            string filePath = null;
            if (!isSuccess)
                return;
            try
            {
                ChooseFreeColumnExportingWayDialog chooseFreeColumnExportingWayDialog = new ChooseFreeColumnExportingWayDialog();
                if (chooseFreeColumnExportingWayDialog.ShowDialog(this) != DialogResult.OK)
                    return;
                List<FreeColumnInfo> exportedFreeColumns = new List<FreeColumnInfo>();
                string initDir = String.Empty;
                if (chooseFreeColumnExportingWayDialog.ExportingWay == FreeColumnExportingWay.CurrentFreeColumn)
                {
                    FreeColumnInfo selectedFreeColumn = FreeColumnsService.Instance.GetFreeColumnInfo(this.SelectedFreeColumnID);
                    exportedFreeColumns.Add(selectedFreeColumn);
                }
                else
                {

                    ExportMultipleFreeColumnsDialog exportMultipleFreeColumnsDialog = new ExportMultipleFreeColumnsDialog();
                    if (exportMultipleFreeColumnsDialog.ShowDialog(this) != DialogResult.OK)
                        return;

                    foreach (string freeColumnID in exportMultipleFreeColumnsDialog.SelectedFreeColumnsIDs)
                    {
                        FreeColumnInfo freeColumnInfo = FreeColumnsService.Instance.GetFreeColumnInfo(freeColumnID);
                        // A column picked more than once is exported only once.
                        if (!exportedFreeColumns.Contains(freeColumnInfo))
                            exportedFreeColumns.Add(freeColumnInfo);
                    }
                }

                if (exportedFreeColumns.Count < 1)
                    return;
                initDir = FilesPaths.UserDeskTopPath;
                string filter = FreeColumnsService.Instance.FreeColumnExportFileExtentionFilter;
                // The suggested file name is the caption when exactly one column is exported, and
                // empty otherwise.
                string freeColumnName = exportedFreeColumns.Count == 1 ? exportedFreeColumns[0].Caption : "";
                if (!FileUtils.TrySaveFileUsingSaveFileDialog(this, freeColumnName, initDir, filter, out filePath))
                    return;

                try
                {
                    FreeColumnsService.Instance.ExportFreeColumns(exportedFreeColumns, filePath);
                }
                catch (Exception ex)
                {
                    ServerLogger.Instance.LogError(ex);
                    MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                   TcTextTranslation.ArabizingFormText(TextKeys.FORM_ChangePassword_ErrorTitle, 0), "",
                   TcTextTranslation.ArabizingFormText(TextKeys.SYS_MSG_CantSaveFiles, 75)), this);
                }
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
                return;
            }

        }

        #endregion

        #region CtrlFreeColumns_ItemSelected
        /// <summary>
        /// Records the clicked Id and saves the current column first unless none is loaded. The
        /// switch itself happens in LstFreeColumnsItemSelected_CallBack.
        /// </summary>
        private void LstFreeColumns_ItemSelected(object sender, CustomListBox.ItemActionEventArgs e)
        {
            try
            {
                // The event passes the list as sender with the item in e, while direct calls pass
                // the item itself as sender with null args.
                CustomListBoxItem lstBoxItem = sender is CustomListBox ? e.Item : (CustomListBoxItem)sender;
                this.clickedItemID = ConversionUtils.ToString(lstBoxItem.Tag);

                if (String.IsNullOrEmpty(this.SelectedFreeColumnID))
                    this.LstFreeColumnsItemSelected_CallBack(true);
                else
                    this.Save(this.LstFreeColumnsItemSelected_CallBack);
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                DrawingUtils.endUpdate(this);
            }
        }

        /// <summary>
        /// On failure the highlight returns to the column still in the editor, so the list never
        /// shows a column the editor did not load. On success the clicked Id becomes the current
        /// one and its info is loaded.
        /// </summary>
        private void LstFreeColumnsItemSelected_CallBack(bool isSuccess)
        {
            try
            {
                if (!isSuccess)
                {
                    this.SetSelectedItem(this.SelectedFreeColumnID);
                    this.clickedItemID = string.Empty;
                    return;
                }
                this.SetSelectedItem(this.clickedItemID);
                this.SelectedFreeColumnID = this.clickedItemID;
                this.clickedItemID = string.Empty;
                FreeColumnInfo freeColumnInfo = FreeColumnsService.Instance.GetFreeColumnInfo(this.SelectedFreeColumnID);
                this.CtrlFreeColumn.LoadFreeColumnInfo(freeColumnInfo);
            }
            finally
            {
                this.CtrlFreeColumn.HideLoadingImage();
            }
        }
        #endregion

        /// <summary>
        /// Unlike add, Ok and selection, export always goes through Save; OnPaint disables this
        /// button when the list is empty.
        /// </summary>
        private void BtnExportFreeColumnClick(object sender, EventArgs e)
        {
            this.Save(this.BtnExportFreeColumnsClick_CallBack);
        }

        /// <summary>
        /// Ok closes only after the current column saves, or at once when no column is loaded.
        /// </summary>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(this.SelectedFreeColumnID))
                this.BtnOkClick_CallBack(true);
            else
                this.Save(this.BtnOkClick_CallBack);
        }

        private void BtnOkClick_CallBack(bool isSuccess)
        {
            try
            {
                // A failed save keeps the dialog open with the current column highlighted again.
                if (!isSuccess)
                    this.SetSelectedItem(this.SelectedFreeColumnID);
                else
                    this.Close();
            }
            finally
            {
                this.CtrlFreeColumn.HideLoadingImage();
            }
        }

        /// <summary>
        /// Enabling is recomputed on every paint, which is why the list-changing paths call
        /// Invalidate: the editor, delete and export are enabled only while the list has items.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            bool enableBtns = this.LstFreeColumns.Items.Count > 0;
            this.CtrlFreeColumn.Enabled = enableBtns;
            this.BtnDeleteFreeColumn.Enabled = enableBtns;
            this.BtnExportFreeColumn.Enabled = enableBtns;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        #region Initialize Designer
        /// <summary>
        /// Sets the fixed client size of 1005 by 615 that InitDesigner's placement relies on, and
        /// creates the container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1005, 615);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;     
        }
        #endregion
    }
}
