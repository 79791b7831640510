/*
 * Shows a modal dialog for choosing which subscribers belong to a cloud workspace, using two
 * lists: available and assigned. The constructor builds and lays out the controls, and the Load
 * event then starts an asynchronous fetch of subscribers across workspaces; the loading panel
 * keeps Save and Cancel disabled until the callback returns. The callback fills the assigned list
 * from the workspace's own subscribers and the available list from the fetched dictionary. Every
 * list item uses the subscriber's Mobile value as its Name, and that Name is the key for all later
 * lookups in m_CurrentSubscribersDictionary. Save sends the assigned set built by
 * GetSelectedSubscribers and closes with OK once the service reports success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Common;
using FenvoVo.AutoHideToolbar;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Loaders.CloudWorkSpace;
using TickerChartLive.Services.AuthorizationSession;
using TickerChartLive.Services.CloudWorkSpaces;
using TickerChartLive.Services.TextTranslation;
using static ObtaRia.Main;
namespace TickerChartLive.Views.Dialogs.CloudWorkSpaces
{
    public class AddEditWorkSpaceSubscribersFromSubscribersListDialog : CustomDialogBox
    {
        /// <summary>
        /// Supplies the subscribers that seed the assigned list, and GetSelectedSubscribers reuses
        /// its entries when saving.
        /// </summary>
        private CloudWorkSpaceInfo m_WorkSpaceInfo;
        private CustomLabel m_SubscribersListAvailableLabel;
        private CustomListBox m_SubscribersListAvailableListBox;
        private FlatAutoHideToolbarItem m_AddSubscriberButton;
        private FlatAutoHideToolbarItem m_RemoveSubscriberButton;
        private CustomLabel m_SubscribersListAssignedLabel;
        private CustomListBox m_SubscribersListAssignedListBox;

        private CustomLoadingPanel m_LoadingPanel;
        private CustomButton m_SaveButton;
        private CustomButton m_CancelButton;

        /// <summary>
        /// Starts empty so it is never null, and is replaced by the fetched data in the load
        /// callback. Moving or saving an item indexes it by the item's Name, so that Name must be a
        /// key here or the indexer throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, WorkSpaceSubscriberInfo> m_CurrentSubscribersDictionary;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The order matters: InitDesign reads Width and Height set by InitializeComponent, and
        /// UpdateLayout mirrors positions that InitDesign has already set. A second UpdateLayout
        /// call would flip the controls back to where they started.
        /// </summary>
        public AddEditWorkSpaceSubscribersFromSubscribersListDialog(CloudWorkSpaceInfo cloudWorkSpaceInfo)
            : base()
        {
            m_CurrentSubscribersDictionary = new Dictionary<string, WorkSpaceSubscriberInfo>();

            m_WorkSpaceInfo = cloudWorkSpaceInfo;
            InitializeComponent();
            InitDesign();

            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;

            SetControlsDirection();
            SetControlsText();
            SetControlsProperties();

            UpdateLayout();

            Load += OnLoad;
        }

        /// <summary>
        /// Builds the controls and positions each one relative to the one before it. With the
        /// 490-pixel width set in InitializeComponent, the available list spans X 25 to 210, the
        /// arrows sit at X 228, and the assigned label and list start at X 280.
        /// </summary>
        private void InitDesign()
        {
            m_SubscribersListAvailableLabel = new CustomLabel();
            m_SubscribersListAvailableListBox = new CustomListBox();
            m_SubscribersListAvailableListBox.ItemDoubleClicked += lstAvailableSubscribers_CellDoubleClick;

            m_AddSubscriberButton = new FlatAutoHideToolbarItem();
            m_AddSubscriberButton.Click += btnAddSubscriber_Click;

            m_RemoveSubscriberButton = new FlatAutoHideToolbarItem();
            m_RemoveSubscriberButton.Click += btnRemoveSubscriber_Click;

            m_SubscribersListAssignedLabel = new CustomLabel();
            m_SubscribersListAssignedListBox = new CustomListBox();
            m_SubscribersListAssignedListBox.ItemDoubleClicked += lstSelectedSubscribers_CellDoubleClick;

            m_LoadingPanel = new CustomLoadingPanel();

            m_SaveButton = new CustomButton();
            m_SaveButton.Click += btnSave_Click;

            m_CancelButton = new CustomButton();
            m_CancelButton.Click += btnCancel_Click;

            SuspendLayout();
            //
            // m_SubscribersListAvailableLabel
            //
            m_SubscribersListAvailableLabel.AutoSize = true;
            m_SubscribersListAvailableLabel.BackColor = System.Drawing.Color.Transparent;
            m_SubscribersListAvailableLabel.Location = new Point(25, 60);
            m_SubscribersListAvailableLabel.Size = new Size(100, 20);
            m_SubscribersListAvailableLabel.NonResizableFont = true;

            //
            // m_SubscribersListAvailableListBox
            //
            m_SubscribersListAvailableListBox.BackColor = CurrentTheme.ListBox_BackColor;
            m_SubscribersListAvailableListBox.BorderStyle = BorderStyle.None;
            // Sits 10 pixels below its label, and the assigned list reuses the same offset so the
            // two lists line up.
            m_SubscribersListAvailableListBox.Location = new Point(m_SubscribersListAvailableLabel.Left, m_SubscribersListAvailableLabel.Bottom + 10);
            m_SubscribersListAvailableListBox.PreventDeSelection = false;
            m_SubscribersListAvailableListBox.Size = new Size(185, 256);
            m_SubscribersListAvailableListBox.NonResizableFont = true;
            m_SubscribersListAvailableListBox.TabIndex = 0;

            //
            // m_AddSubscriberButton
            //
            m_AddSubscriberButton.Location = new Point(m_SubscribersListAvailableListBox.Right + 18, m_SubscribersListAvailableListBox.Top + 83);
            m_AddSubscriberButton.Size = new Size(34, 33);
            m_AddSubscriberButton.TextColor = System.Drawing.Color.Empty;
            m_AddSubscriberButton.NonResizableFont = true;
            m_AddSubscriberButton.TabIndex = 1;

            //
            // m_RemoveSubscriberButton
            //
            m_RemoveSubscriberButton.Location = new Point(m_AddSubscriberButton.Left, m_AddSubscriberButton.Bottom + 15);
            m_RemoveSubscriberButton.Size = new Size(34, 33);
            m_RemoveSubscriberButton.TextColor = System.Drawing.Color.Empty;
            m_RemoveSubscriberButton.NonResizableFont = true;
            m_RemoveSubscriberButton.TabIndex = 2;

            //
            // m_SubscribersListAssignedLabel
            //
            m_SubscribersListAssignedLabel.AutoSize = true;
            m_SubscribersListAssignedLabel.BackColor = System.Drawing.Color.Transparent;
            m_SubscribersListAssignedLabel.Location = new Point(m_RemoveSubscriberButton.Right + 18, m_SubscribersListAvailableLabel.Top);
            m_SubscribersListAssignedLabel.Size = new Size(100, 20);
            m_SubscribersListAssignedLabel.NonResizableFont = true;

            //
            // m_SubscribersListAssignedListBox
            //
            m_SubscribersListAssignedListBox.BackColor = CurrentTheme.ListBox_BackColor;
            m_SubscribersListAssignedListBox.BorderStyle = BorderStyle.None;
            m_SubscribersListAssignedListBox.Location = new Point(m_SubscribersListAssignedLabel.Left, m_SubscribersListAssignedLabel.Bottom + 10);
            m_SubscribersListAssignedListBox.PreventDeSelection = false;
            m_SubscribersListAssignedListBox.Size = m_SubscribersListAvailableListBox.Size;
            m_SubscribersListAssignedListBox.NonResizableFont = true;
            m_SubscribersListAssignedListBox.TabIndex = 3;

            //
            // m_LoadingPanel
            //
            m_LoadingPanel.Location = new Point(0, 0);
            // Covers the whole dialog except the bottom 31 pixels.
            m_LoadingPanel.Size = new Size(Width, Height - 31);

            //
            // m_SaveButton
            //
            m_SaveButton.Size = new Size(75, 22);
            // Centres the button pair: with Width 490, Save starts at 245 - 95 = 150, and Cancel
            // at 150 + 75 + 40 = 265.
            m_SaveButton.Location = new Point(Width / 2 - (m_SaveButton.Width + 20), Height - (m_SaveButton.Height + 12));
            m_SaveButton.NonResizableFont = true;
            m_SaveButton.TabIndex = 4;

            //
            // m_CancelButton
            //
            m_CancelButton.Size = m_SaveButton.Size;
            m_CancelButton.Location = new Point(m_SaveButton.Right + 40, m_SaveButton.Top);
            m_CancelButton.NonResizableFont = true;
            m_CancelButton.TabIndex = 5;

            //
            // AddEditWorkSpaceSubscribersFromSubscribersListDialog
            //
            Controls.Add(m_SubscribersListAvailableLabel);
            Controls.Add(m_SubscribersListAvailableListBox);

            Controls.Add(m_AddSubscriberButton);
            Controls.Add(m_RemoveSubscriberButton);

            Controls.Add(m_SubscribersListAssignedLabel);
            Controls.Add(m_SubscribersListAssignedListBox);

            Controls.Add(m_LoadingPanel);
            Controls.Add(m_SaveButton);
            Controls.Add(m_CancelButton);

            ResumeLayout(true);
        }

        private void SetControlsDirection()
        {
            // Only the Arabic UI switches to right-to-left, and UpdateLayout mirrors the positions
            // separately.
            if (!GlobalFlags.IsArabic)
                return;

            RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            TitleText = TcTextTranslation.ArabizingFormText("MANAGE_SUBSCRIBERS_FORM_TITLE", 0);

            m_SubscribersListAvailableLabel.Text = TcTextTranslation.ArabizingFormText("ASSIGNED_TO_USER_LABEL", 1);
            m_SubscribersListAssignedLabel.Text = TcTextTranslation.ArabizingFormText("SELECTED_SUBSCRIBERS_LABEL", 2);

            m_SaveButton.Text = TcTextTranslation.ArabizingFormText("SAVE_BUTTON", 3);
            m_CancelButton.Text = TcTextTranslation.ArabizingFormText("CANCEL_BUTTON", 4);
        }

        private void SetControlsProperties()
        {
            m_AddSubscriberButton.BackColor = System.Drawing.Color.Transparent;
            m_RemoveSubscriberButton.BackColor = System.Drawing.Color.Transparent;
            // Under Arabic, UpdateLayout swaps which side each list sits on, so the two arrow
            // images are swapped too and each button still points toward the list it moves items
            // into.
            if (GlobalFlags.IsArabic)
            {
                m_AddSubscriberButton.ItemImage = CurrentTheme.Watchlist_Image_Left;
                m_RemoveSubscriberButton.ItemImage = CurrentTheme.Watchlist_Image_Right;
            }
            else
            {
                m_AddSubscriberButton.ItemImage = CurrentTheme.Watchlist_Image_Right;
                m_RemoveSubscriberButton.ItemImage = CurrentTheme.Watchlist_Image_Left;
            }

            m_SubscribersListAssignedListBox.TickImage = CurrentTheme.Watchlist_Image_Tick;
            // Both lists allow multiple selection, because the add and remove buttons move every
            // visible selected item at once.
            m_SubscribersListAvailableListBox.MultiSelect = true;
            m_SubscribersListAssignedListBox.MultiSelect = true;
            m_SubscribersListAssignedListBox.ShowTick = true;
        }

        /// <summary>
        /// Mirrors each control horizontally, as X' = Width - X - control width. With Width 490,
        /// the available list at X 25 and width 185 moves to 280, and the assigned list at 280
        /// moves to 25, so the two lists trade sides.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;

            foreach (Control control in Controls)
                control.Location = (new Point(Width - control.Location.X - control.Width, control.Location.Y));

        }

        /// <summary>
        /// Disables Save and Cancel while a service request is pending, so neither button can act
        /// until HideLoadingImage runs.
        /// </summary>
        public void ShowLoadingImage()
        {
            m_LoadingPanel.ShowLoadingImage();

            m_CancelButton.Enabled = false;
            m_SaveButton.Enabled = false;
        }

        public void HideLoadingImage()
        {
            m_LoadingPanel.HideLoadingImage();

            m_CancelButton.Enabled = true;
            m_SaveButton.Enabled = true;
        }

        /// <summary>
        /// The fetch is asynchronous, and the loading state stays on until the callback finishes
        /// filling the lists or closes the dialog.
        /// </summary>
        private void OnLoad(object sender, EventArgs eventArgs)
        {
            ShowLoadingImage();

            WorkSpaceOnCloudService.Instance.GetSubscribersAcrossWorkSpaces(GetSubscribersAcrossWorkSpaces_CallBack);
        }

        private void GetSubscribersAcrossWorkSpaces_CallBack(CloudWorkSpacesResponse<Dictionary<string, WorkSpaceSubscriberInfo>> response)
        {
            // An expired session closes the dialog as Cancel without a message, while other
            // failures show the service's error first.
            if (response.IsSessionExpired)
            {
                DialogResult = DialogResult.Cancel;
                Close();

                return;
            }

            if (!response.IsSuccess)
            {
                WorkSpaceOnCloudService.Instance.ShowErrorMessage(this, response.CloudWorkSpacesErrorCode);

                DialogResult = DialogResult.Cancel;
                Close();

                return;
            }

            m_CurrentSubscribersDictionary = response.Data;

            // With no subscribers available for this client, there is nothing to assign, so the
            // dialog shows the message and cancels.
            if (m_CurrentSubscribersDictionary.Count == 0)
            {
                string bodyMessage = TcTextTranslation.ArabizingFormText("NO_MOBILE_SUBSCRIBERS_FOR_CLIENT_MESSAGE", 5);

                MessageBoxService.ShowMessageBox(
                    new ErrorMessageBoxParams(TcTextTranslation.ArabizingFormText("ERROR_MESSAGE_BOX_TITLE", 0), "", bodyMessage), this, false);

                DialogResult = DialogResult.Cancel;
                Close();

                return;
            }

            // The assigned list is filled first, so the next loop can leave out of the available
            // list anyone already assigned. ContainsName also drops repeated Mobile values.
            foreach (WorkSpaceSubscriberInfo workSpaceSubscriberInfo in m_WorkSpaceInfo.Subscribers)
            {
                if (m_SubscribersListAssignedListBox.Items.ContainsName(workSpaceSubscriberInfo.Mobile))
                    continue;

                CustomListBoxItem lstToAddToAssigneeUsers = new CustomListBoxItem();
                lstToAddToAssigneeUsers.Name = workSpaceSubscriberInfo.Mobile;
                lstToAddToAssigneeUsers.Text = workSpaceSubscriberInfo.Name;
                m_SubscribersListAssignedListBox.Items.Add(lstToAddToAssigneeUsers);
            }

            // Each fetched subscriber appears in at most one list: it is skipped if already
            // assigned or already listed as available.
            foreach (WorkSpaceSubscriberInfo workSpaceSubscriberInfo in m_CurrentSubscribersDictionary.Values)
            {
                if (m_SubscribersListAssignedListBox.Items.ContainsName(workSpaceSubscriberInfo.Mobile))
                    continue;

                if (m_SubscribersListAvailableListBox.Items.ContainsName(workSpaceSubscriberInfo.Mobile))
                    continue;

                CustomListBoxItem lstToAddToAssignedUsers = new CustomListBoxItem();
                lstToAddToAssignedUsers.Name = workSpaceSubscriberInfo.Mobile;
                lstToAddToAssignedUsers.Text = workSpaceSubscriberInfo.Name;
                m_SubscribersListAvailableListBox.Items.Add(lstToAddToAssignedUsers);
            }

            HideLoadingImage();
        }

        /// <summary>
        /// Moves the visible selected items from the available list to the assigned list, then
        /// selects the first remaining available item.
        /// </summary>
        private void btnAddSubscriber_Click(object sender, EventArgs e)
        {
            m_SubscribersListAvailableListBox.SuspendLayout();
            m_SubscribersListAssignedListBox.SuspendLayout();
            List<string> clientNamesToAdd = new List<string>();

            // The names are gathered into a separate list before anything moves, so the loop over
            // SelectedItems finishes before Items is changed. Hidden selected items are not moved.
            foreach (CustomListBoxItem customListBoxItem in m_SubscribersListAvailableListBox.SelectedItems)
            {
                if (!customListBoxItem.Visible)
                    continue;

                string name = customListBoxItem.Name;
                if (name != null)
                    clientNamesToAdd.Add(name);
            }

            foreach (string clientName in clientNamesToAdd)
            {
                // When a name is already assigned, the handler ends here, so any later names in
                // the list are not moved.
                if (m_SubscribersListAssignedListBox.Items.ContainsName(clientName))
                    return;

                CustomListBoxItem listBoxItemAssigned = new CustomListBoxItem();
                listBoxItemAssigned.Name = clientName;
                // The display text comes from the dictionary by Mobile key, not from the source
                // item's text.
                listBoxItemAssigned.Text = m_CurrentSubscribersDictionary[clientName].Name;
                m_SubscribersListAssignedListBox.Items.Add(listBoxItemAssigned);
                m_SubscribersListAvailableListBox.Items.Remove(m_SubscribersListAvailableListBox.Items[clientName]);
            }

            // Clears the old selection, then gives it to item 0 so a row stays selected. For
            // example, if 2 of 5 items were moved, the first of the 3 left becomes selected.
            m_SubscribersListAvailableListBox.SelectedItem = null;
            m_SubscribersListAvailableListBox.SelectedItems.Clear();
            if (m_SubscribersListAvailableListBox.Items.Count > 0)
            {
                m_SubscribersListAvailableListBox.Items[0].Selected = true;
                m_SubscribersListAvailableListBox.SelectedItems.Add(m_SubscribersListAvailableListBox.Items[0]);
                m_SubscribersListAvailableListBox.SelectedItem = m_SubscribersListAvailableListBox.Items[0];
            }
            m_SubscribersListAssignedListBox.ResumeLayout();
            m_SubscribersListAvailableListBox.ResumeLayout();
        }

        /// <summary>
        /// Does the reverse of the add handler. It removes duplicate names before moving, and the
        /// last item moved back ends up selected in the available list.
        /// </summary>
        private void btnRemoveSubscriber_Click(object sender, EventArgs e)
        {
            m_SubscribersListAvailableListBox.SuspendLayout();
            m_SubscribersListAssignedListBox.SuspendLayout();
            List<string> clientNamesToRemove = new List<string>();

            foreach (CustomListBoxItem customListBoxItem in m_SubscribersListAssignedListBox.SelectedItems)
            {
                if (!customListBoxItem.Visible)
                    continue;

                string name = customListBoxItem.Name;
                if (name != null && !clientNamesToRemove.Contains(name))
                    clientNamesToRemove.Add(name);
            }

            foreach (string clientToRemove in clientNamesToRemove)
            {
                // The items[name] lookup finds the assigned item by its Mobile name.
                m_SubscribersListAssignedListBox.Items.Remove(m_SubscribersListAssignedListBox.Items[clientToRemove]);
                CustomListBoxItem listBoxItemAvailable = new CustomListBoxItem();
                // The item is added first and named afterwards, and the available list's
                // SelectedItem is set on each pass, so after the loop it holds the last item
                // moved.
                m_SubscribersListAvailableListBox.Items.Add(listBoxItemAvailable);
                listBoxItemAvailable.Name = clientToRemove;
                listBoxItemAvailable.Text = m_CurrentSubscribersDictionary[clientToRemove].Name;

                m_SubscribersListAvailableListBox.SelectedItem = listBoxItemAvailable;
            }

            m_SubscribersListAssignedListBox.SelectedItem = null;
            m_SubscribersListAssignedListBox.SelectedItems.Clear();
            if (m_SubscribersListAssignedListBox.Items.Count > 0)
            {
                m_SubscribersListAssignedListBox.Items[0].Selected = true;
                m_SubscribersListAssignedListBox.SelectedItems.Add(m_SubscribersListAssignedListBox.Items[0]);
                m_SubscribersListAssignedListBox.SelectedItem = m_SubscribersListAssignedListBox.Items[0];
            }
            m_SubscribersListAssignedListBox.ResumeLayout();
            m_SubscribersListAvailableListBox.ResumeLayout();
        }

        /// <summary>
        /// Moves a single item on double-click. An empty Name, or a name already assigned, leaves
        /// both lists unchanged.
        /// </summary>
        private void lstAvailableSubscribers_CellDoubleClick(object sender, CustomListBox.ItemActionEventArgs e)
        {
            string itemVar = e.Item.Name;

            if (string.IsNullOrEmpty(itemVar))
                return;

            if (m_SubscribersListAssignedListBox.Items.ContainsName(itemVar))
                return;

            CustomListBoxItem listBoxItemAssigned = new CustomListBoxItem();
            listBoxItemAssigned.Name = itemVar;
            listBoxItemAssigned.Text = m_CurrentSubscribersDictionary[itemVar].Name;
            m_SubscribersListAssignedListBox.Items.Add(listBoxItemAssigned);
            m_SubscribersListAssignedListBox.SelectedItem = listBoxItemAssigned;
            m_SubscribersListAvailableListBox.Items.Remove(m_SubscribersListAvailableListBox.Items[itemVar]);
        }

        private void lstSelectedSubscribers_CellDoubleClick(object sender, CustomListBox.ItemActionEventArgs e)
        {
            string itemVar = e.Item.Name;

            if (string.IsNullOrEmpty(itemVar))
                return;

            // Removes by the clicked item's position rather than by name, then recreates the item
            // in the available list.
            m_SubscribersListAssignedListBox.Items.RemoveAt(e.Item.Index);

            CustomListBoxItem listBoxItemAvailable = new CustomListBoxItem();
            m_SubscribersListAvailableListBox.Items.Add(listBoxItemAvailable);
            listBoxItemAvailable.Name = itemVar;
            listBoxItemAvailable.Text = m_CurrentSubscribersDictionary[itemVar].Name;
            m_SubscribersListAvailableListBox.SelectedItem = listBoxItemAvailable;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Sets Cancel before closing, so the caller of ShowDialog sees Cancel.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Save stays disabled from here until the callback hides the loading state or closes
            // the dialog, so only one update request is in flight at a time.
            ShowLoadingImage();
            List<WorkSpaceSubscriberInfo> currentSelectedSubscribers = GetSelectedSubscribers();
            WorkSpaceOnCloudService.Instance.UpdateWorkSpaceSubscribers(m_WorkSpaceInfo, currentSelectedSubscribers, UpdateWorkSpaceSubscribers_CallBack);
        }

        private void UpdateWorkSpaceSubscribers_CallBack(CloudWorkSpacesResponse<bool> response)
        {
            // The response can arrive after the dialog has closed, so it is ignored when the form
            // has no handle or has been disposed.
            if (!IsHandleCreated || IsDisposed)
                return;

            if (response.IsSessionExpired)
            {
                DialogResult = DialogResult.Cancel;
                Close();

                return;
            }

            if (response.IsSuccess)
            {
                string bodyMessage = TcTextTranslation.ArabizingFormText("SUBSCRIBERS_EDIT_SUCCESSFULLY", 7);

                MessageBoxService.ShowMessageBox(
                    new SuccessMessageBoxParams(TcTextTranslation.ArabizingFormText("SUCCESS_MESSAGE_BOX_TITLE", 0), "", bodyMessage), this, false);

                DialogResult = DialogResult.OK;
                Close();

                return;
            }

            // On failure the dialog stays open and the buttons are enabled again, so the user can
            // retry or cancel.
            WorkSpaceOnCloudService.Instance.ShowErrorMessage(this, response.CloudWorkSpacesErrorCode);

            HideLoadingImage();
        }

        /// <summary>
        /// Builds the list to save in assigned-list order. A subscriber already in the workspace
        /// keeps its existing workspace entry, including its expiry date; a newly added one gets an
        /// expiry set to midnight at the start of the day after the current server date.
        /// </summary>
        public List<WorkSpaceSubscriberInfo> GetSelectedSubscribers()
        {
            List<WorkSpaceSubscriberInfo> selectedSubscribers = new List<WorkSpaceSubscriberInfo>();

            DateTime fixedExpiryDate =
                AuthorizationSessionService.Instance.CurrentServerDate.Date.AddDays(1);

            for (int iterator = 0; iterator < m_SubscribersListAssignedListBox.Items.Count; iterator++)
            {
                // Looks up the fetched entry for the item's Mobile name, then searches the
                // workspace's subscribers for it with List.IndexOf, which uses the type's default
                // equality. A result of -1 means the subscriber is new to this workspace.
                int indexOfEmailInCurrentSubscribersList = m_WorkSpaceInfo.Subscribers.IndexOf(m_CurrentSubscribersDictionary[m_SubscribersListAssignedListBox.Items[iterator].Name]);

                if (indexOfEmailInCurrentSubscribersList != -1)
                {
                    selectedSubscribers.Add(m_WorkSpaceInfo.Subscribers[indexOfEmailInCurrentSubscribersList]);
                    continue;
                }

                WorkSpaceSubscriberInfo workSpaceSubscriberInfo = m_CurrentSubscribersDictionary[m_SubscribersListAssignedListBox.Items[iterator].Name];
                // Sets the expiry on the dictionary's own object, so the entry in
                // m_CurrentSubscribersDictionary is changed as well.
                workSpaceSubscriberInfo.ExpiryDate = fixedExpiryDate.Date;
                selectedSubscribers.Add(workSpaceSubscriberInfo);
            }

            return selectedSubscribers;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "AddEditWorkSpaceSubscribersFromSubscribersListDialog";
            this.Size = new System.Drawing.Size(490, 430);
        }

        #endregion
    }
}
