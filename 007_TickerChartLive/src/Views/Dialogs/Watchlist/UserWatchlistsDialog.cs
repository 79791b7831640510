/*
 * Shows the user's watchlists in a tree and edits the selected one in a details panel, with
 * adding, importing, deleting, exporting and uploading to the cloud. WatchlistID names the
 * watchlist loaded in the panel, and almost every action that leaves it first calls Save with an
 * after-save callback. Save writes changes through WatchlistsService and, for cloud watchlists,
 * finishes later in an upload callback before running that continuation. StartLoading locks the UI
 * while that work runs and the callbacks call StopLoading to unlock it. Adding, importing or
 * deleting sets _TriggerRestart, which restarts the opened screens when the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Common;
using Common.ServerLogger;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.TreeView;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services;
using TickerChartLive.Services.ApplicationsSharedMethods;
using TickerChartLive.Services.AuthorizedFeatures;
using TickerChartLive.Services.Watchlist;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.Watchlist;
using TickerChartLive.Views.Dailogs.NameValidator;
using TickerChartLive.Views.Dialogs.AddingObjectWays;
using TickerChartLive.Views.Dialogs.BackTesting;
using TickerChartLive.Views.Dialogs.Watchlist;
using TickerChartLive.Views.Screens.ChartCenter;
using ObtaRia;

namespace TickerChartLive.Views.Dialogs.Watchlist
{
    public class UserWatchlistsDialog : CustomDialogBox
    {
        #region Members

        /// <summary>
        /// Set after an add, an import or a delete, and cleared only when the user declines an
        /// import on Shown; WatchlistDialog_Closing restarts all opened screens when it is true.
        /// </summary>
        private bool _TriggerRestart;
        /// <summary>
        /// Read once, in the Shown handler; when it is set and the import succeeds, the dialog
        /// opens on the imported watchlist instead of the normal selection.
        /// </summary>
        private string _WatchlistFileToImport;
        /// <summary>
        /// ID of the node the user clicked, held while the current watchlist is saved;
        /// TreeWatchlistNodeClicked_AfterSaveCallBack promotes it to WatchlistID on success or
        /// drops it on failure.
        /// </summary>
        private string _NeededNewWatchlistID;
        /// <summary>
        /// ID of the watchlist loaded in the details panel; when it is null or empty, the handlers
        /// skip Save and call their after-save callback directly with true.
        /// </summary>
        private string _WatchlistID;
        private CustomTextButton _btnAddWatchlist;
        private CustomTextButton _btnDeleteWatchlist;
        private CustomTreeView _treeAvailableWatchlists;
        private WatchlistContainerControl _watchlistsDetails;
        private CustomButton _btnExport;
        private CustomButton _btnCancel;
        private Container components;

        /// <summary>
        /// Continuation that Save always calls exactly once on every path that completes, with
        /// false if validation or the upload failed; it may run synchronously or later from a cloud
        /// callback.
        /// </summary>
        private delegate void SaveWatchListChangesHandler(bool isSuccess);

        #endregion

        #region Properties

        /// <summary>
        /// Callers set this before showing the dialog; only the dialog itself can read it.
        /// </summary>
        public string WatchlistFileToImport
        {
            private get { return _WatchlistFileToImport; }
            set { _WatchlistFileToImport = value; }
        }

        /// <summary>
        /// A caller can preselect a watchlist; the Shown handler falls back to the first node when
        /// this ID matches no node.
        /// </summary>
        public string WatchlistID
        {
            private get { return _WatchlistID; }
            set { _WatchlistID = value; }
        }

        #endregion

        #region Methods

        public UserWatchlistsDialog()
        {
            // InitializeComponent must run first because InitDesigner places the close button from
            // Width and Bottom, which depend on the client size set there.
            InitializeComponent();
            InitDesigner();

            IsResizable = false;

            ShowMaxButton = false;
            ShowMinButton = false;

            SetControlsText();
            // UpdateLayout mirrors the positions of the controls already added, so it must follow
            // InitDesigner and run only once.
            UpdateLayout();

            // The tree is filled before Shown because the Shown handler decides between import,
            // selection and auto-add by node count.
            LoadAvailableWatchlists();

            // Initial selection, the import prompt or the automatic add run only once the dialog
            // is displayed.
            Shown += this.WatchlistDialog_Shown;
            Closing += this.WatchlistDialog_Closing;
        }

        private void InitializeComponent()
        {
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(820, 617);
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void InitDesigner()
        {
            _btnAddWatchlist = new CustomTextButton();
            _btnAddWatchlist.Click += this.BtnAddWatchlist_Click;

            _btnDeleteWatchlist = new CustomTextButton();
            _btnDeleteWatchlist.Click += this.BtnDeleteWatchlist_Click;

            _treeAvailableWatchlists = new CustomTreeView();

            _btnExport = new CustomButton();
            _watchlistsDetails = new WatchlistContainerControl();

            _btnCancel = new CustomButton();
            // The close button is wired to BtnOk_Click, so closing saves pending edits first and
            // stays open if they fail validation.
            _btnCancel.Click += this.BtnOk_Click;

            this.SuspendLayout();

            // btnAddWatchlist
            this._btnAddWatchlist.BackColor = System.Drawing.Color.Transparent;
            this._btnAddWatchlist.Location = new System.Drawing.Point(16, 39);
            this._btnAddWatchlist.Size = new System.Drawing.Size(70, 21);
            this._btnAddWatchlist.ButtonImage = Main.CurrentTheme.Watchlist_Image_Add;
            this._btnAddWatchlist.ButtonImageHover = Main.CurrentTheme.Watchlist_Image_AddHighlighted;
            this._btnAddWatchlist.NonResizableFont = true;

            // btnDelete
            this._btnDeleteWatchlist.BackColor = System.Drawing.Color.Transparent;
            this._btnDeleteWatchlist.Location = new System.Drawing.Point(101, 39);
            this._btnDeleteWatchlist.Size = new System.Drawing.Size(78, 21);
            this._btnDeleteWatchlist.ButtonImage = Main.CurrentTheme.Watchlist_Image_Delete;
            this._btnDeleteWatchlist.ButtonImageHover = Main.CurrentTheme.Watchlist_Image_DeleteHighlighted;
            this._btnDeleteWatchlist.NonResizableFont = true;

            // treeAvailableWatchlists
            this._treeAvailableWatchlists.BackColor = Main.CurrentTheme.ListBox_BackColor;
            this._treeAvailableWatchlists.BorderStyle = BorderStyle.FixedSingle;
            // With the add button at Y 39 and height 21, the tree starts at Y 62 and, at height
            // 461, ends at 523.
            this._treeAvailableWatchlists.Location = new System.Drawing.Point(16, this._btnAddWatchlist.Bottom + 2);
            this._treeAvailableWatchlists.Size = new Size(220, 461);

            // btnExport
            this._btnExport.Size = new Size(220, 28);
            // 7 pixels below the tree bottom, so Y 530 with the sizes above.
            this._btnExport.Location = new Point(16, _treeAvailableWatchlists.Bottom + 7);
            this._btnExport.Button_Image_Idle = Main.CurrentTheme.Watchlist_Export_Button;
            this._btnExport.Click += this.BtnExport_Click;

            // watchlistsDetails
            this._watchlistsDetails.Location = new System.Drawing.Point(this._treeAvailableWatchlists.Right + 5, this._btnAddWatchlist.Top);
            this._watchlistsDetails.BackColor = Color.Transparent;

            // btnCancel
            _btnCancel.Size = new Size(75, 22);
            // Anchored from the dialog's current Width and Bottom: Width minus 85 across and
            // Bottom minus 35 down.
            _btnCancel.Location =
                new Point(
                    Width -
                    _btnCancel.Width - 10,
                          Bottom - _btnCancel.Height - 13);
            _btnCancel.NonResizableFont = true;

            Controls.Add(this._btnAddWatchlist);
            Controls.Add(this._btnDeleteWatchlist);
            Controls.Add(this._treeAvailableWatchlists);
            Controls.Add(_btnExport);
            Controls.Add(this._watchlistsDetails);
            Controls.Add(this._btnCancel);

            // Layout is not forced here; the positions were set explicitly above.
            this.ResumeLayout(false);
        }

        private void SetControlsText()
        {
            // Each text is looked up by this form's name and a numeric index in the translation
            // table.
            TitleText = TcTextTranslation.ArabizingFormText(nameof(EnumForms.UserWatchlistsDialog), 6);

            this._btnAddWatchlist.ButtonText = TcTextTranslation.ArabizingFormText(nameof(EnumForms.UserWatchlistsDialog), 7);
            this._btnDeleteWatchlist.ButtonText = TcTextTranslation.ArabizingFormText(nameof(EnumForms.UserWatchlistsDialog), 8);
            this._btnExport.Text = TcTextTranslation.ArabizingFormText(EnumForms.UserWatchlistsDialog.ToString(), 44);
            _btnCancel.Text = TcTextTranslation.ArabizingFormText(EnumForms.UserWatchlistsDialog.ToString(), 15);
        }

        private void UpdateLayout()
        {
            // Only Arabic mode changes anything; otherwise the left-to-right positions from
            // InitDesigner stay.
            if (!GlobalFlags.IsArabic) return;

            RightToLeft = RightToLeft.Yes;
            foreach (Control control in Controls)
            {
                // Mirrors X around the dialog width: the add button at X 16, width 70, in an
                // 820-wide dialog moves to 820 - 16 - 70 = 734; a second call would mirror it
                // back.
                control.Location = new Point(Width - control.Location.X - control.Width, control.Location.Y);
            }
        }

        /// <summary>
        /// Rebuilds the tree from scratch, so calling it after a save or a delete drops the
        /// selection state, which callers then restore with SetSelectedNode or a node click.
        /// </summary>
        private void LoadAvailableWatchlists()
        {
            this._treeAvailableWatchlists.SuspendLayout();

            // Clearing first keeps repeated loads from duplicating nodes.
            this._treeAvailableWatchlists.Nodes.Clear();

            try
            {
                //load available custom watchlists
                var userWatchlists = WatchlistsService.Instance.GetUserWatchlists(false);

                foreach (UserWatchlistInfo tmpWatchlistInfo in userWatchlists)
                    _treeAvailableWatchlists.Nodes.Add(this.CreateNewNode(tmpWatchlistInfo));
            }
            catch (Exception ex)
            {
                ServerLogger.Instance.LogError(ex);
            }
            finally
            {
                // Runs in finally so the tree always leaves the suspended state, even after an
                // exception.
                this._treeAvailableWatchlists.ResumeLayout(true);
            }
        }

        /// <summary>
        /// The node Tag holds the watchlist ID, which every lookup in this dialog compares against
        /// as a string.
        /// </summary>
        private CustomTreeNode CreateNewNode(UserWatchlistInfo tmpWatchlistInfo, bool newWatchlist = false)
        {
            var tmpNode = new CustomTreeNode();
            tmpNode.Text = tmpWatchlistInfo.Name;
            tmpNode.Tag = tmpWatchlistInfo.ID;
            tmpNode.Font = Main.CurrentTheme.NormalFont.NonResizableFont;
            tmpNode.Click += this.TreeWatchlist_NodeClicked;

            var tmpUploadBtn = new CustomTreeNodeControl();
            tmpUploadBtn.Click += this.SaveOnCloud_Clicked;
            tmpUploadBtn.Image = Main.CurrentTheme.Watchlist_Upload_Button;
            // The upload control carries the same ID so SaveOnCloud_Clicked can find the watchlist
            // without going through the node.
            tmpUploadBtn.Tag = tmpWatchlistInfo.ID;
            tmpUploadBtn.Enabled = true;
            // Hidden for watchlists not yet saved and for those the service already reports as
            // cloud watchlists; otherwise shown.
            tmpUploadBtn.Visible = !newWatchlist && !WatchlistsService.Instance.IsCloudWatchlist(tmpWatchlistInfo.ID);
            tmpUploadBtn.ToolTipText = TcTextTranslation.ArabizingFormText(nameof(EnumForms.UserWatchlistsDialog), 38);
            tmpNode.Controls.Add(tmpUploadBtn);

            return tmpNode;
        }

        /// <summary>
        /// Exactly the node whose Tag equals the ID is selected; a null or unknown ID leaves every
        /// node unselected.
        /// </summary>
        private void SetSelectedNode(string watchlistId)
        {
            for (int i = 0; i < _treeAvailableWatchlists.Nodes.Count; i++)
            {
                _treeAvailableWatchlists.Nodes[i].Selected = ((string)_treeAvailableWatchlists.Nodes[i].Tag == watchlistId);
            }

            _treeAvailableWatchlists.Refresh();
        }

        /// <summary>
        /// Steps run in order: the details panel validates and builds the updated info; unchanged
        /// data ends with true; changed data is written locally and the node renamed; only cloud
        /// watchlists then go on to an asynchronous upload.
        /// </summary>
        private void Save(SaveWatchListChangesHandler delegateAfterSavingCompleted)
        {
            UserWatchlistInfo tmpUpdatedWatchlistInfo;
            // Validation failure ends with false, and nothing is written.
            if (!this._watchlistsDetails.TrySave(WatchlistID, out tmpUpdatedWatchlistInfo))
            {
                delegateAfterSavingCompleted(false);
                return;
            }

            bool isCloudWatchlist;
            // A watchlist the service does not know yet, such as one just added in this dialog,
            // counts as a cloud watchlist, so its first save is uploaded.
            if (WatchlistsService.Instance.GetUserWatchlistInfo(WatchlistID) == null)
                isCloudWatchlist = true;
            else
                isCloudWatchlist = WatchlistsService.Instance.IsCloudWatchlist(WatchlistID);

            // Nothing has changed, so nothing is written and no upload is sent.
            if (!WatchlistsService.Instance.IsNewOrUpdatedWatchlist(tmpUpdatedWatchlistInfo, isCloudWatchlist))
            {
                delegateAfterSavingCompleted(true);
                return;
            }

            WatchlistsService.Instance.UpdateWatchlist(tmpUpdatedWatchlistInfo);

            //update name if changed
            var tmpNode = GetWatchlistNodeById(WatchlistID);
            tmpNode.Text = tmpUpdatedWatchlistInfo.Name;
            _treeAvailableWatchlists.Refresh();

            //send command to the cloud if needed
            if (!isCloudWatchlist)
            {
                delegateAfterSavingCompleted(true);
                return;
            }

            // Locks the UI until the upload callback runs the continuation, whose handler calls
            // StopLoading.
            StartLoading();

            //update on cloud
            WatchlistsService.Instance.UploadWatchlistToCloud(tmpUpdatedWatchlistInfo, this.AddEditWatchlistOnCloud_CallBack, new List<object>() { delegateAfterSavingCompleted, tmpUpdatedWatchlistInfo });
        }

        /// <summary>
        /// Handles the upload started by Save and resumes the continuation stored at index 0 of the
        /// callback arguments.
        /// </summary>
        private void AddEditWatchlistOnCloud_CallBack(List<object> callBackArgs, Loaders.WatchList.WatchlistResponse<bool> response)
        {
            // An expired session closes the dialog with Cancel without running the continuation.
            if (response.IsSessionExpired)
            {
                this.DialogResult = DialogResult.Cancel;
                Close();
                return;
            }

            var delegateAfterSaveCompleted = (SaveWatchListChangesHandler)callBackArgs[0];

            if (response.IsSuccess)
            {
                // Reloading refreshes each node's upload-button visibility now that this watchlist
                // is on the cloud.
                this.LoadAvailableWatchlists();
                delegateAfterSaveCompleted(true);
            }
            else
            {
                WatchlistsService.Instance.ShowErrorMessage(this, response.ErrorCode);
                delegateAfterSaveCompleted(false);
            }
        }

        /// <summary>
        /// Linear search over the top-level nodes; returns null when no Tag matches.
        /// </summary>
        private CustomTreeNode GetWatchlistNodeById(string watchlistId)
        {
            foreach (CustomTreeNode node in this._treeAvailableWatchlists.Nodes)
            {
                if ((string)node.Tag == watchlistId)
                    return node;
            }

            return null;
        }

        #region after save callbacks

        /// <summary>
        /// Called when import from file dialog is called on Dialog.Load event
        /// </summary>
        /// <param name="isSuccess"></param>
        private void ImportWatchlistFromFileOnLoad_AfterSaveCallBack(bool isSuccess)
        {
            // Only clears the loading state whatever the outcome, so a failed save leaves the
            // imported watchlist loaded for correction.
            this.StopLoading();
            return;
        }

        private void Export_AfterSaveCallBack(bool isSuccess)
        {
            this.StopLoading();

            // Exporting only after a successful save makes the exported file include the current
            // edits.
            if (!isSuccess)
                return;

            WatchlistsService.Instance.ExportWatchlist(this, WatchlistID);
        }

        /// <summary>
        /// called After changes saved (by method Save(...)), when the add btn (plus) is clicked
        /// </summary>
        /// <param name="isSuccess"></param>
        private void AddWatchlist_AfterSaveCallBack(bool isSuccess)
        {
            // Restores the current node's selection, which a save can clear by reloading the tree.
            if (_treeAvailableWatchlists.Nodes.Count > 0)
                GetWatchlistNodeById(WatchlistID).Selected = true;

            this.StopLoading();

            if (!isSuccess)
                return;

            ChooseAddingWayDialog chooseAddingWayDialog = new ChooseAddingWayDialog(
                TcTextTranslation.ArabizingFormText(nameof(EnumForms.UserWatchlistsDialog), 40),
                TcTextTranslation.ArabizingFormText(nameof(EnumForms.UserWatchlistsDialog), 41),
                TcTextTranslation.ArabizingFormText(nameof(EnumForms.UserWatchlistsDialog), 40),
                TcTextTranslation.ArabizingFormText(nameof(EnumForms.UserWatchlistsDialog), 39));

            // Cancelling the choice dialog leaves the current watchlist loaded and nothing added.
            if (chooseAddingWayDialog.ShowDialog() == DialogResult.Cancel)
                return;

            UserWatchlistInfo tmpNewWatchlistInfo;
            CustomTreeNode tmpNewNode;

            if (chooseAddingWayDialog.SelectedAddingWay == AddingObjectWay.File)
            {
                ImportWatchlistFromFileDialog importFromFileDlg = new ImportWatchlistFromFileDialog();
                if (importFromFileDlg.ShowDialog(this) != DialogResult.OK)
                    return;

                // The file path takes the watchlist info, including its ID, straight from the
                // import dialog.
                tmpNewWatchlistInfo = importFromFileDlg.WatchlistInfo;
            }
            else
            {
                CreateNewNameDialog tmpDlg = new CreateNewNameDialog(WatchlistsService.Instance);
                if (tmpDlg.ShowDialog(this) == DialogResult.Cancel)
                    return;

                // The manual path gets a fresh ID from the service and the name from the name
                // dialog.
                tmpNewWatchlistInfo = new UserWatchlistInfo()
                {
                    ID = WatchlistsService.Instance.GetNewID(),
                    Name = tmpDlg.NewName,
                };
            }

            // Created with newWatchlist true, so its upload button stays hidden; no call here
            // stores the watchlist in the service, so the next Save writes it and treats it as a
            // cloud watchlist.
            tmpNewNode = this.CreateNewNode(tmpNewWatchlistInfo, true);
            _treeAvailableWatchlists.Nodes.Add(tmpNewNode);

            // Clears any pending click target so a stale node click is not applied later.
            _NeededNewWatchlistID = null;
            WatchlistID = tmpNewWatchlistInfo.ID;
            SetSelectedNode(WatchlistID);

            this._watchlistsDetails.LoadWatchlistDetails(tmpNewWatchlistInfo);
            // The companies editor is requested only for a watchlist created from scratch, not for
            // an imported one.
            this._watchlistsDetails.ShowEditWatchlistCompaniesDialog = chooseAddingWayDialog.SelectedAddingWay == AddingObjectWay.New;
            this._watchlistsDetails.Enabled = true;

            _TriggerRestart = true;
        }

        /// <summary>
        /// Also used for local deletion, where BtnDeleteWatchlist_Click passes a locally built
        /// response instead of a server reply.
        /// </summary>
        private void DeleteCloudWatchlist_CallBack(Loaders.WatchList.WatchlistResponse<bool> response)
        {
            if (response.IsSessionExpired)
            {
                this.DialogResult = DialogResult.Cancel;
                Close();
                return;
            }

            if (!response.IsSuccess)
            {
                // On failure the watchlist stays in place and only the loading state is cleared.
                this.StopLoading();
                WatchlistsService.Instance.ShowErrorMessage(this, response.ErrorCode);
                return;
            }

            //delete locally
            WatchlistsService.Instance.DeleteWatchlist(WatchlistID);

            //remove node
            var tmpNode = GetWatchlistNodeById(WatchlistID);
            // The index is taken before the reload; since the service no longer lists the deleted
            // watchlist, index minus one points at its neighbour above.
            var tmpIndex = _treeAvailableWatchlists.Nodes.IndexOf(tmpNode);
            _treeAvailableWatchlists.Nodes.Remove(tmpNode);
            // Clearing the ID before the node click below makes TreeWatchlist_NodeClicked skip
            // Save and load the chosen node directly.
            WatchlistID = null;

            LoadAvailableWatchlists();

            // Deleting the node at index 2 selects the one now at index 1; deleting index 0
            // selects the new first node, if any remain.
            if (tmpIndex > 0)
            {
                tmpIndex--;
                this.TreeWatchlist_NodeClicked(_treeAvailableWatchlists.Nodes[tmpIndex], EventArgs.Empty);
            }
            else if (_treeAvailableWatchlists.Nodes.Count > 0)
            {
                this.TreeWatchlist_NodeClicked(_treeAvailableWatchlists.Nodes[0], EventArgs.Empty);
            }

            _treeAvailableWatchlists.Refresh();

            _TriggerRestart = true;

            // Other screens that list markets are refilled so they stop showing the deleted
            // watchlist.
            if (ChartCenterScreen.IsInitialized)
                ChartCenterScreen.Instance.ReFillMarkets();
            if (GlobalFlags.IsQuant)
                StrategyBackTestingDialog.Instance.ReFillMarkets();

            this.StopLoading();
        }

        /// <summary>
        /// Finishes a node switch: on success loads the clicked watchlist, and on failure keeps the
        /// current one selected and drops the pending target.
        /// </summary>
        private void TreeWatchlistNodeClicked_AfterSaveCallBack(bool isSuccess)
        {
            try
            {
                if (!isSuccess)
                {
                    SetSelectedNode(WatchlistID);
                    _NeededNewWatchlistID = null;
                    return;
                }

                SetSelectedNode(_NeededNewWatchlistID);
                WatchlistID = _NeededNewWatchlistID;
                _NeededNewWatchlistID = null;

                var tmpWatchlist = WatchlistsService.Instance.GetUserWatchlistInfo(WatchlistID);

                this._watchlistsDetails.LoadWatchlistDetails(tmpWatchlist);
            }
            finally
            {
                // StopLoading runs in finally, so the UI unlocks on both outcomes and if loading
                // the details throws.
                this.StopLoading();
            }
        }

        /// <summary>
        /// Closes only when the save succeeded; otherwise the dialog stays open with the current
        /// watchlist selected for correction.
        /// </summary>
        private void SaveWatchlistClick_AfterSaveCallBack(bool isSuccess)
        {
            try
            {
                if (!isSuccess)
                {
                    SetSelectedNode(WatchlistID);
                    return;
                }

                Close();
            }
            finally
            {
                this.StopLoading();
            }
        }

        /// <summary>
        /// Handles a manual upload; callBackArgs[0] holds the info that was sent.
        /// </summary>
        private void SaveOnCloud_CallBack(List<object> callBackArgs, Loaders.WatchList.WatchlistResponse<bool> response)
        {
            if (response.IsSessionExpired)
            {
                this.DialogResult = DialogResult.Cancel;
                Close();
                return;
            }

            this.StopLoading();
            // The reload hides the upload button of the watchlist that is now on the cloud, and
            // the next line restores the selection.
            LoadAvailableWatchlists();
            SetSelectedNode(WatchlistID);

            if (!response.IsSuccess)
            {
                WatchlistsService.Instance.ShowErrorMessage(this, response.ErrorCode);
                return;
            }

            MessageBoxService.ShowMessageBox(new SuccessMessageBoxParams(
                TcTextTranslation.ArabizingFormText(nameof(EnumForms.UserWatchlistsDialog), 0),
                string.Empty,
                TcTextTranslation.ArabizingFormText(nameof(EnumForms.UserWatchlistsDialog), 3)), this, false);

            var watchlistInfo = (UserWatchlistInfo)callBackArgs[0];
            // The local copy is updated only after the server confirms the upload.
            WatchlistsService.Instance.UpdateWatchlist(watchlistInfo);

            Refresh();
        }

        #endregion

        #region Loading and state handling methods

        /// <summary>
        /// Disables the buttons and tree clicks while server work runs; every path started with it
        /// ends in StopLoading except a session expiry, which closes the dialog.
        /// </summary>
        private void StartLoading()
        {
            _btnCancel.Enabled = false;
            _btnAddWatchlist.Enabled = false;
            _btnDeleteWatchlist.Enabled = false;
            this._treeAvailableWatchlists.Clickable = false;
            this._watchlistsDetails.ShowLoadingImage();
        }

        private void StopLoading()
        {
            _btnCancel.Enabled = true;
            _btnAddWatchlist.Enabled = true;
            _btnDeleteWatchlist.Enabled = true;
            this._treeAvailableWatchlists.Clickable = true;
            // The details panel is re-enabled only when the tree has at least one node.
            this._watchlistsDetails.Enabled = (this._treeAvailableWatchlists.Nodes.Count != 0);
            this._watchlistsDetails.HideLoadingImage();
        }

        #endregion

        #region UI events

        /// <summary>
        /// Picks one of three starts: a pending file import, selecting an existing watchlist, or
        /// the add flow when the tree is empty.
        /// </summary>
        private void WatchlistDialog_Shown(object sender, EventArgs e)
        {
            UserWatchlistInfo tmpNewWatchlistInfo;
            // A failed import falls through to the normal selection branches below.
            if (!string.IsNullOrEmpty(WatchlistFileToImport) && WatchlistsService.Instance.ImportWatchlist(WatchlistFileToImport, out tmpNewWatchlistInfo))
            {
                //add new node
                var tmpNewNode = this.CreateNewNode(tmpNewWatchlistInfo, true);
                _treeAvailableWatchlists.Nodes.Add(tmpNewNode);

                _NeededNewWatchlistID = null;
                WatchlistID = tmpNewWatchlistInfo.ID;
                SetSelectedNode(WatchlistID);

                //load watchlist details
                this._watchlistsDetails.LoadWatchlistDetails(tmpNewWatchlistInfo);
                // Marked before the question so that declining can clear it again below.
                _TriggerRestart = true;

                if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(
                    TcTextTranslation.ArabizingFormText(nameof(EnumForms.UserWatchlistsDialog), 0),
                    string.Empty,
                    string.Format(TcTextTranslation.ArabizingFormText(nameof(EnumForms.UserWatchlistsDialog), 45), tmpNewWatchlistInfo.Name)), this, false) != DialogResult.Yes)
                {
                    // Declining the imported watchlist cancels without restarting screens; the
                    // import has already been run through the service, but no save follows.
                    _TriggerRestart = false;
                    DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }

                //save data
                this.Save(this.ImportWatchlistFromFileOnLoad_AfterSaveCallBack);
            }
            else if (_treeAvailableWatchlists.Nodes.Count >= 1)
            {
                if (string.IsNullOrEmpty(WatchlistID) || GetWatchlistNodeById(WatchlistID) == null)
                {
                    // The ID is cleared before the simulated click, so the click does not return
                    // early for the same ID and skips Save, loading the details directly.
                    WatchlistID = null;
                    _treeAvailableWatchlists.Nodes[0].Selected = true;
                    this.TreeWatchlist_NodeClicked(_treeAvailableWatchlists.Nodes[0], EventArgs.Empty);
                }
                else
                {
                    foreach (CustomTreeNode node in _treeAvailableWatchlists.Nodes)
                    {
                        if ((string)node.Tag == WatchlistID)
                        {
                            // Same reason as above: clearing the preset ID lets the click load
                            // this node instead of returning early.
                            WatchlistID = null;
                            node.Selected = true;
                            this.TreeWatchlist_NodeClicked(node, EventArgs.Empty);
                            break;
                        }
                    }
                }
            }
            else
            {
                //create a new node automatically
                BtnAddWatchlist_Click(null, null);
            }
        }

        private void BtnExport_Click(object sender, EventArgs eventArgs)
        {
            UnAuthorizedFeatureReason unAuthReason;
            // The authorization check comes first, so an unauthorized user gets the message even
            // with no watchlist loaded.
            if (!AuthorizationService.Instance.IsAuthorized(FeatureType.ExportWatchlist, out unAuthReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.ExportWatchlist, this, unAuthReason);
                return;
            }

            if (string.IsNullOrEmpty(WatchlistID))
                return;

            // The export itself runs in Export_AfterSaveCallBack, and only if the save succeeds.
            this.Save(this.Export_AfterSaveCallBack);
        }

        private void BtnAddWatchlist_Click(object sender, EventArgs e)
        {
            UnAuthorizedFeatureReason unAuthReason;

            // The limit blocks only unauthorized users: with a maximum of 5 and 5 watchlists, an
            // authorized user may still add one.
            if (WatchlistsService.Instance.UserWatchlistsCount() >= WatchlistsService.Instance.MaxAllowedUserWatchlists && !AuthorizationService.Instance.IsAuthorized(FeatureType.AddWatchlist, out unAuthReason))
            {
                FeatureReleatedMessages.ShowUnAuthorizedMessage(FeatureType.AddWatchlist, this, unAuthReason);
                return;
            }

            if (string.IsNullOrEmpty(WatchlistID))
                AddWatchlist_AfterSaveCallBack(true);
            else
                this.Save(this.AddWatchlist_AfterSaveCallBack);
        }

        private void BtnDeleteWatchlist_Click(object sender, EventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.DialogClick, "{\"Button\":\"UserWatchlistDialog_BtnDeleteWatchlist\"}", "");
            
            // Covers both no loaded watchlist and an ID no longer in the tree.
            if (GetWatchlistNodeById(WatchlistID) == null)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                    TcTextTranslation.ArabizingFormText(nameof(EnumForms.UserWatchlistsDialog), 0),
                    string.Empty,
                    TcTextTranslation.ArabizingFormText(nameof(EnumForms.UserWatchlistsDialog), 16)), this, false);

                return;
            }

            // A watchlist open in the chart center cannot be deleted in that mode.
            if (GlobalFlags.IsTrendPlus && ChartCenterScreen.IsInitialized && ChartCenterScreen.Instance.WatchlistID == WatchlistID)
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                    TcTextTranslation.ArabizingFormText(nameof(EnumForms.UserWatchlistsDialog), 0),
                    string.Empty,
                    TcTextTranslation.ArabizingFormText(nameof(EnumForms.UserWatchlistsDialog), 23)), this, false);

                return;
            }

            // A watchlist used by the selected back-testing strategy cannot be deleted.
            if (GlobalFlags.IsQuant && StrategyBackTestingDialog.Instance.IsStrategyWatchListIsSelected(WatchlistID))
            {
                MessageBoxService.ShowMessageBox(new ErrorMessageBoxParams(
                    TcTextTranslation.ArabizingFormText(nameof(EnumForms.UserWatchlistsDialog), 0),
                    string.Empty,
                    TcTextTranslation.ArabizingFormText(nameof(EnumForms.UserWatchlistsDialog), 29)), this, false);

                return;

            }
            if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(
                TcTextTranslation.ArabizingFormText(nameof(EnumForms.UserWatchlistsDialog), 0),
                string.Empty,
                TcTextTranslation.ArabizingFormText(nameof(EnumForms.UserWatchlistsDialog), 17)), this, false) != DialogResult.Yes)
                return;

            // Cloud watchlists are deleted on the server first; local deletion happens in the
            // callback only on success.
            if (WatchlistsService.Instance.IsCloudWatchlist(WatchlistID))
            {
                this.StartLoading();
                WatchlistsService.Instance.DeleteCloudWatchlist(WatchlistID, this.DeleteCloudWatchlist_CallBack);
            }
            else
            {
                // A locally built response sends non-cloud watchlists through the same callback,
                // which deletes them locally.
                this.DeleteCloudWatchlist_CallBack(new Loaders.WatchList.WatchlistResponse<bool>(true, false, true, WatchlistsErrorCode.NONE));
            }
        }

        private void TreeWatchlist_NodeClicked(object sender, EventArgs e)
        {
            // The sender is a tree node whose Tag is the watchlist ID.
            string tmpWatchlistID = (string)((CustomTreeNode)sender).Tag;

            // Clicking the watchlist already loaded does nothing and triggers no save.
            if (WatchlistID == tmpWatchlistID)
                return;

            // The target is parked until the current watchlist is saved, so a failed save can
            // leave the user on the current one.
            _NeededNewWatchlistID = tmpWatchlistID;

            if (string.IsNullOrEmpty(WatchlistID))
                this.TreeWatchlistNodeClicked_AfterSaveCallBack(true);
            else
                this.Save(this.TreeWatchlistNodeClicked_AfterSaveCallBack);
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // With nothing loaded there is nothing to save, so the dialog closes straight away.
            if (string.IsNullOrEmpty(WatchlistID))
                this.SaveWatchlistClick_AfterSaveCallBack(true);
            else
                this.Save(this.SaveWatchlistClick_AfterSaveCallBack);
        }

        private void SaveOnCloud_Clicked(object sender, MouseEventArgs e)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.ButtonClick, "{\"Button\":\"UserWatchlistDialog_SaveOnCloud\"}", "");

            // Focus is reset before the confirmation prompt opens.
            _treeAvailableWatchlists.TreeView.ResetFocus();

            // Only upload controls built by CreateNewNode carry a watchlist ID in their Tag.
            if (sender.GetType() != typeof(CustomTreeNodeControl))
                return;

            var tmpNodeControl = (CustomTreeNodeControl)sender;
            if (tmpNodeControl.Tag == null)
                return;

            //ask if he is sure fro uploading his list?
            if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(
                TcTextTranslation.ArabizingFormText(nameof(EnumForms.UserWatchlistsDialog), 12),
                string.Empty,
                TcTextTranslation.ArabizingFormText(nameof(EnumForms.UserWatchlistsDialog), 36)),
                this, false) != DialogResult.Yes)
                return;

            string tmpWatchlistID = (string)tmpNodeControl.Tag;
            _treeAvailableWatchlists.Refresh();
            StartLoading();

            //send the watchlist to cloud
            var tmpWatchlistInfo = WatchlistsService.Instance.GetUserWatchlistInfo(tmpWatchlistID);
            WatchlistsService.Instance.UploadWatchlistToCloud(tmpWatchlistInfo, this.SaveOnCloud_CallBack, new List<object>() { tmpWatchlistInfo });
            this.Refresh();
        }

        private void WatchlistDialog_Closing(object sender, CancelEventArgs e)
        {
            // Runs on every close, including a session-expiry cancel, whenever an add, import or
            // delete happened.
            if (_TriggerRestart)
                TcAppSharedMethods.RestartAllOpenedScreens(false);
        }

        #endregion

        #endregion
    }
}
