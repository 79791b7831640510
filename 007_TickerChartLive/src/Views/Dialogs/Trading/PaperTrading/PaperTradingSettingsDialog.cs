/*
 * Shows a paper trading settings dialog: a list on the left picks which of three pages (create
 * account, alert methods, general settings) is visible in a group box on the right. The
 * constructor stores the caller's account list and the current smart-order flag from application
 * properties, builds and lays out the controls, applies Arabic mirroring and translated text, then
 * adds the three list entries. Selecting an entry creates the pages on first use and refuses to
 * leave while a page holds invalid input. OK copies page values into Accounts[0] and
 * ShowAddSmartOrderDialogAfterAddingAlert. A confirmed reset instead sets
 * AccountIdThatNeedsAReset. Both paths close with DialogResult.OK, so a caller tells them apart by
 * whether AccountIdThatNeedsAReset is set.
 */
namespace TickerChartLive.Views.Dialogs.Trading.PaperTrading
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using bc;

    using Common;
    using Common.ServerLogger;

    using FenvoVo.CustomControls;
    using FenvoVo.CustomControls.CustomButton;
    using FenvoVo.Forms.MessageBox.Service;

    using TickerChartLive.Services.ApplicationProperties;
    using TickerChartLive.Views.Controls.Alerts;
    using TickerChartLive.Views.Controls.Trading.PaperTrading;

    using TickerChartLive_Properties;

    using ObtaRia;
using TickerChartLive.Services.TextTranslation;

    public class PaperTradingSettingsDialog : CustomDialogBox
    {
        #region Member Variables

        /// <summary>
        /// Only Accounts[0] is ever read or written, by the page setup, the OK handler and the
        /// reset handler.
        /// </summary>
        private List<cls_PaperTradingAccountInfo> accounts;
        private bool showAddSmartOrderDialogAfterAddingAlert;
        /// <summary>
        /// Stays null unless the user confirms a reset, which is the only place it is assigned.
        /// </summary>
        private string accountIdThatNeedsAReset;
        internal CustomListBox SettingsListBox;
        internal CustomGroupBox ContentGroupBox;
        internal CustomButton OkButton;
        /// <summary>
        /// The new modifier hides Form.CancelButton, so assigning this field does not set the
        /// form's own cancel button.
        /// </summary>
        internal new CustomButton CancelButton;
        /// <summary>
        /// Stays -1 until the first selection passes through the handler. While it is -1 the page
        /// validation is skipped, and afterwards it is the index restored when validation fails.
        /// </summary>
        private int previousIndex = -1;
        private PaperTradingCreateAccountControl paperTradingCreateAccountControl;
        private CommonAlertMethodsControl alertMethodsControl;
        private PaperTradingGeneralSettingsControl paperTradingGeneralSettingsControl;
        private IContainer components;

        #endregion

        #region Public Members

        public List<cls_PaperTradingAccountInfo> Accounts
        {
            get
            {
                return this.accounts;
            }

            private set
            {
                this.accounts = value;
            }
        }

        public bool ShowAddSmartOrderDialogAfterAddingAlert
        {
            get
            {
                return this.showAddSmartOrderDialogAfterAddingAlert;
            }

            private set
            {
                this.showAddSmartOrderDialogAfterAddingAlert = value;
            }
        }

        public string AccountIdThatNeedsAReset
        {
            get
            {
                return this.accountIdThatNeedsAReset;
            }

            private set
            {
                this.accountIdThatNeedsAReset = value;
            }
        }

        /// <summary>
        /// Matches value against the item names given in setControlsProperties ("createAccount",
        /// "alertMethods", "generalSettings"). A name with no match leaves the current selection as
        /// it was.
        /// </summary>
        public string CurrentTab
        {
            set
            {
                foreach (CustomListBoxItem item in this.SettingsListBox.Items)
                {
                    if (item.Name == value)
                    {
                        this.SettingsListBox.SelectedItem = item;
                        break;
                    }
                }
            }
        }

        #endregion
        #region Constructors

        /// <summary>
        /// The order matters: InitDesigner must create the controls before SetControlsDirection,
        /// SetControlsText and setControlsProperties touch them.
        /// </summary>
        public PaperTradingSettingsDialog(List<cls_PaperTradingAccountInfo> accounts)
        {
            this.Accounts = accounts;
            // Captured before any page exists, so the general settings page later starts from this
            // saved value, not from a default.
            this.ShowAddSmartOrderDialogAfterAddingAlert = ApplicationStateService.Instance.ApplicationProperties.PaperTradingInfo.ShowAddSmartOrderDialogAfterAddingAlert;

            this.InitializeComponent();

            // The dialog draws its own frame and has a fixed size, with no minimize, maximize or
            // resize.
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.WindowState = FormWindowState.Normal;
            this.IsResizable = false;
            this.ShowIcon = false;
            this.ShowMinButton = false;
            this.ShowMaxButton = false;

            this.InitDesigner();
            this.SetControlsDirection();
            this.SetControlsText();
            this.setControlsProperties();
        }

        /// <summary>
        /// Lays the dialog out by hand. The list spans x 8 to 190 and the group box x 195 to 645,
        /// both from y 36 to 360. The buttons sit below at y 374: OK at 482 to 557 and Cancel at
        /// 563 to 638, all inside the 655 by 410 client area set in InitializeComponent.
        /// </summary>
        private void InitDesigner()
        {
            this.ContentGroupBox = new CustomGroupBox();
            this.CancelButton = new CustomButton();
            this.OkButton = new CustomButton();
            this.SettingsListBox = new CustomListBox();
            // Layout is suspended while the four controls are configured and added, then resumed
            // once at the end.
            this.SuspendLayout();


            this.ContentGroupBox.BackColor = Color.Transparent;
            this.ContentGroupBox.FlatStyle = FlatStyle.Flat;
            this.ContentGroupBox.Location = new Point(195, 36);
            this.ContentGroupBox.Name = "grpControls";
            this.ContentGroupBox.Size = new Size(450, 324);
            this.ContentGroupBox.TabIndex = 5;
            this.ContentGroupBox.TabStop = false;
            this.ContentGroupBox.Text = "groupBox1";

            this.SettingsListBox.BackColor = Main.CurrentTheme.ListBox_BackColor;
            this.SettingsListBox.BorderStyle = BorderStyle.None;
            this.SettingsListBox.ItemWidth = 0;
            this.SettingsListBox.Location = new Point(8, 36);
            this.SettingsListBox.MultiSelect = false;
            this.SettingsListBox.Name = "lstWatchlists";
            this.SettingsListBox.SelectedIndex = -1;
            this.SettingsListBox.SelectedItem = null;
            this.SettingsListBox.ShowTick = false;
            this.SettingsListBox.ShowVerticalScroll = true;
            this.SettingsListBox.Size = new Size(182, 324);
            this.SettingsListBox.TabIndex = 8;
            this.SettingsListBox.TickDisplayMode = TickDisplayMode.SelectedOnly;
            this.SettingsListBox.TickImage = null;
            this.SettingsListBox.NonResizableFont = true;
            // All page switching and input validation between pages hang off this one event.
            this.SettingsListBox.ItemSelected += this.lstSettings_ItemSelected;


            this.OkButton.Location = new Point(482, 374);
            this.OkButton.Name = "btnOk";
            this.OkButton.Size = new Size(75, 22);
            this.OkButton.TabIndex = 7;
            this.OkButton.NonResizableFont = true;
            this.OkButton.Click += this.btnOkOnClick;


            this.CancelButton.Location = new Point(563, 374);
            this.CancelButton.Name = "btnCancel";
            this.CancelButton.Size = new Size(75, 22);
            this.CancelButton.TabIndex = 6;
            this.CancelButton.NonResizableFont = true;
            this.CancelButton.Click += this.btnCancelOnClick;


            this.Controls.Add(this.SettingsListBox);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.ContentGroupBox);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Only the four controls that exist at this point are mirrored. Each page is mirrored in
        /// its own getter when it is first created.
        /// </summary>
        private void SetControlsDirection()
        {
            if (GlobalFlags.IsArabic == false)
            {
                return;
            }

            this.RightToLeft = RightToLeft.Yes;
            ControlMirroringUtils.MirrorControls(new Control[] { this.SettingsListBox, this.ContentGroupBox, this.OkButton, this.CancelButton }, false, false);
        }

        private void SetControlsText()
        {
            this.TitleText = TcTextTranslation.ArabizingFormText("PaperTrading", 0);
            this.OkButton.Text = TcTextTranslation.ArabizingFormText("OK", 1);
            this.CancelButton.Text = TcTextTranslation.ArabizingFormText("Cancel", 2);
        }

        private void setControlsProperties()
        {
            // The order of these calls is the order in the list, and the first entry added becomes
            // the selected one. The names are the keys used by the switch in
            // lstSettings_ItemSelected and by CurrentTab, so they must stay in step.
            this.AddNewWatchListToAvailableWatchlist("createAccount", TcTextTranslation.ArabizingFormText("Create Account", 7), Main.CurrentTheme.Chart_Toolbar_Live_AutoHide_AdvanceOptions);
            this.AddNewWatchListToAvailableWatchlist("alertMethods", TcTextTranslation.ArabizingFormText("Alert Methods", 3), Main.CurrentTheme.Chart_InChart_Toolbar_AddEditAlertIcon);
            this.AddNewWatchListToAvailableWatchlist("generalSettings", TcTextTranslation.ArabizingFormText("General Settings", 9), Main.CurrentTheme.Application_Settings_Image_GeneralSettings);
        }

        /// <summary>
        /// Adds one list entry. It selects the new item only when nothing is selected yet, so only
        /// the first entry added gets the initial selection.
        /// </summary>
        private void AddNewWatchListToAvailableWatchlist(string settingName, string caption, Image img)
        {
            CustomListBoxItem newCustomListBoxItem = new CustomListBoxItem();
            newCustomListBoxItem.Name = settingName;
            newCustomListBoxItem.Text = caption;
            newCustomListBoxItem.Image = img;
            this.SettingsListBox.Items.Add(newCustomListBoxItem);

            if (this.SettingsListBox.SelectedItem == null)
            {
                this.SettingsListBox.SelectedItem = newCustomListBoxItem;
            }
        }

        #endregion
        #region Events Handling

        /// <summary>
        /// Runs on every list selection. It first checks that every page already built holds valid
        /// input, then builds any missing pages and shows only the page whose name matches the
        /// selected item.
        /// </summary>
        private void lstSettings_ItemSelected(object sender, CustomListBox.ItemActionEventArgs itemActionEventArgs)
        {
            this.ContentGroupBox.Padding = new Padding(0);
            this.ContentGroupBox.Margin = new Padding(0);

            // Read before validation, so it names the entry the user is trying to move to.
            string selectedTab = this.SettingsListBox.SelectedItem.Name;

            // Checks the create-account page no matter which page is showing. Example: with
            // invalid input on create account at index 0, clicking alert methods puts the list
            // back to 0 and returns before any visibility changes, so the same page stays in view.
            if (this.paperTradingCreateAccountControl != null && this.previousIndex != -1 && this.paperTradingCreateAccountControl.IsValid() == false)
            {
                this.SettingsListBox.SelectedIndexWithoutEvetns = this.previousIndex;
                return;
            }

            // The email and mobile checks likewise apply whenever the alert page exists, even when
            // the user is leaving a different page.
            if (this.alertMethodsControl != null && this.previousIndex != -1)
            {
                if (this.alertMethodsControl.IsValidEmail() == false || this.alertMethodsControl.IsValidMobileNumber() == false)
                {
                    this.SettingsListBox.SelectedIndexWithoutEvetns = this.previousIndex;
                    return;
                }
            }

            // Updated only after validation passes, so a refused move keeps the last good index to
            // return to.
            this.previousIndex = this.SettingsListBox.SelectedIndex;

            // On every selection all three pages are created if needed (lazy getters) and added to
            // the group box. They are filled from Accounts[0] and
            // ShowAddSmartOrderDialogAfterAddingAlert only when first created. Then only the page for the selected item is
            // shown. Accounts must hold at least one item, or Accounts[0] throws.
            bool fillPages = this.paperTradingCreateAccountControl == null;
            this.paperTradingCreateAccountControl = this.PaperTradingCreateAccountControl;
            this.ContentGroupBox.Controls.Add(this.PaperTradingCreateAccountControl);
            if (fillPages)
            {
                this.paperTradingCreateAccountControl.SetProperties(this.Accounts[0]);
            }
            this.paperTradingCreateAccountControl.Visible = false;

            this.alertMethodsControl = this.AlertMethodsControl;
            this.ContentGroupBox.Controls.Add(this.AlertMethodsControl);
            if (fillPages)
            {
                this.alertMethodsControl.SetAlertInfo(this.Accounts[0].AlertMethods);
            }
            this.alertMethodsControl.Visible = false;

            this.paperTradingGeneralSettingsControl = this.PaperTradingGeneralSettingsControl;
            this.ContentGroupBox.Controls.Add(this.PaperTradingGeneralSettingsControl);
            if (fillPages)
            {
                this.paperTradingGeneralSettingsControl.SetProperties(this.ShowAddSmartOrderDialogAfterAddingAlert);
            }
            this.paperTradingGeneralSettingsControl.Visible = false;

            // A name that matches no case leaves all three pages hidden.
            switch (selectedTab)
            {
                case "createAccount":
                    this.paperTradingCreateAccountControl.Visible = true;
                    break;
                case "generalSettings":
                    this.paperTradingGeneralSettingsControl.Visible = true;
                    break;
                case "alertMethods":
                    this.alertMethodsControl.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Builds the create-account page once and reuses it afterwards. It sits at (0,10) and is
        /// 413 by 316, that is 37 and 8 pixels smaller than the 450 by 324 group box.
        /// </summary>
        private PaperTradingCreateAccountControl PaperTradingCreateAccountControl
        {
            get
            {
                if (this.paperTradingCreateAccountControl != null)
                {
                    return this.paperTradingCreateAccountControl;
                }

                this.paperTradingCreateAccountControl = new PaperTradingCreateAccountControl(false);

                this.paperTradingCreateAccountControl.BackColor = Color.Transparent;
                this.paperTradingCreateAccountControl.Dock = DockStyle.None;
                this.paperTradingCreateAccountControl.Location = new Point(0, 10);
                // The reset button is shown here, and ResetClicked is wired only on this first
                // creation, so the handler is attached once.
                this.paperTradingCreateAccountControl.btnResetAccount.Visible = true;
                this.paperTradingCreateAccountControl.Size = new Size(this.ContentGroupBox.Width - 37, this.ContentGroupBox.Height - 8);
                this.paperTradingCreateAccountControl.Parent = this.ContentGroupBox;
                this.paperTradingCreateAccountControl.ResetClicked += new EventHandler(this.paperTradingCreateAccountResetClicked);

                if (GlobalFlags.IsArabic)
                {
                    ControlMirroringUtils.MirrorControls(new Control[] { this.paperTradingCreateAccountControl }, false, false);
                }

                return this.paperTradingCreateAccountControl;
            }
        }

        /// <summary>
        /// Builds the alert methods page once. Unlike the other two it sits at (8,8) and is 442 by
        /// 316, only 8 pixels narrower than the group box.
        /// </summary>
        private CommonAlertMethodsControl AlertMethodsControl
        {
            get
            {
                if (this.alertMethodsControl != null)
                {
                    return this.alertMethodsControl;
                }

                this.alertMethodsControl = new CommonAlertMethodsControl(false);

                this.alertMethodsControl.Dock = DockStyle.None;
                this.alertMethodsControl.Location = new Point(8, 8);
                this.alertMethodsControl.Size = new Size(this.ContentGroupBox.Width - 8, this.ContentGroupBox.Height - 8);
                this.alertMethodsControl.BackColor = Color.Transparent;
                this.alertMethodsControl.Parent = this.ContentGroupBox;
                if (GlobalFlags.IsArabic)
                {
                    ControlMirroringUtils.MirrorControls(new Control[] { this.alertMethodsControl }, false, false);
                }

                return this.alertMethodsControl;
            }
        }

        /// <summary>
        /// Builds the general settings page once, with the same position and size as the
        /// create-account page.
        /// </summary>
        private PaperTradingGeneralSettingsControl PaperTradingGeneralSettingsControl
        {
            get
            {
                if (this.paperTradingGeneralSettingsControl != null)
                {
                    return this.paperTradingGeneralSettingsControl;
                }

                this.paperTradingGeneralSettingsControl = new PaperTradingGeneralSettingsControl();

                this.paperTradingGeneralSettingsControl.BackColor = Color.Transparent;
                this.paperTradingGeneralSettingsControl.Dock = DockStyle.None;
                this.paperTradingGeneralSettingsControl.Location = new Point(0, 10);
                this.paperTradingGeneralSettingsControl.Size = new Size(this.ContentGroupBox.Width - 37,
                                                                        this.ContentGroupBox.Height - 8);
                this.paperTradingGeneralSettingsControl.Parent = this.ContentGroupBox;

                if (GlobalFlags.IsArabic)
                {
                    ControlMirroringUtils.MirrorControls(new Control[] { this.paperTradingGeneralSettingsControl }, false, false);
                }

                return this.paperTradingGeneralSettingsControl;
            }
        }

        /// <summary>
        /// Logs the action before asking, so it is recorded whether the user confirms or not.
        /// </summary>
        private void paperTradingCreateAccountResetClicked(object sender, EventArgs eventArgs)
        {
            ServerLogger.Instance.LogAction(ServerLogMessageType.UserResetToLiveAccount, "", "");

            DialogResult dialogResult = MessageBoxService.ShowMessageBox(
                new YesNoQuestionMessageBoxParams(
                    TcTextTranslation.ArabizingFormText("MetaTrader", 0),
                    "",
                    TcTextTranslation.ArabizingFormText("ConfirmReset", 5)),
                this,
                false);

            // On Yes the dialog closes with OK without copying any page values. Edits on the pages
            // are then not written to Accounts[0] or the smart-order flag, and only the account ID
            // to reset is returned.
            if (dialogResult == DialogResult.Yes)
            {
                this.AccountIdThatNeedsAReset = this.Accounts[0].ID;
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Relies on a selection having already run lstSettings_ItemSelected, because the three
        /// page fields are used here without null checks.
        /// </summary>
        private void btnOkOnClick(object sender, EventArgs eventArgs)
        {
            // Logged before validation, so a press that fails validation is still recorded.
            ServerLogger.Instance.LogAction(ServerLogMessageType.UserPressedOK, "", "");

            // A failed check returns and leaves the dialog open with nothing copied back.
            if (this.paperTradingCreateAccountControl.IsValid() == false)
            {
                return;
            }

            if (this.alertMethodsControl.IsValidEmail() == false || this.alertMethodsControl.IsValidMobileNumber() == false)
            {
                return;
            }

            // Page values are written back only on this path, in this order: account fields, then
            // alert methods, then the general flag.
            this.paperTradingCreateAccountControl.GetProperties(this.Accounts[0]);
            this.Accounts[0].AlertMethods = this.alertMethodsControl.GetAlertMethods();
            this.ShowAddSmartOrderDialogAfterAddingAlert = this.paperTradingGeneralSettingsControl.GetProperties();
            
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Nothing is copied back, so Accounts[0] and the flag keep the values they had when the
        /// dialog opened.
        /// </summary>
        private void btnCancelOnClick(object sender, EventArgs eventArgs)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion
        #region Protected Members

        /// <summary>
        /// components holds the Container created in InitializeComponent. The pages and buttons are
        /// child controls, so Form disposal through base.Dispose releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
        #region Private Members

        /// <summary>
        /// Sets the client size that the hand-made layout in InitDesigner is sized to fit: the
        /// group box ends at 645 by 360 and the buttons at 396 in height.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ClientSize = new System.Drawing.Size(655, 410);
            this.Text = "PaperTradingSettings_Dialog";
        }

        #endregion

    }
}
