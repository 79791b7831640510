/*
 * A modal dialog that edits one option: whether the add smart order dialog is shown after an alert
 * is added. The constructor copies the stored flag from the application properties into
 * ShowAddSmartOrderDialogAfterAddingAlert, then builds the controls in code, mirrors them for
 * Arabic, sets their texts and adds a single "General" list item. Selecting an item creates the
 * general settings control inside the group box on first use and passes the flag to it. OK reads
 * the edited value back into the property and closes with DialogResult.OK. Cancel closes and
 * leaves the property at the value it was loaded with.
 */
namespace TickerChartLive.Views.Dialogs.Trading.CYVIVEL
{
    #region Using Directives

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Common;

    using FenvoVo.CustomControls;
    using FenvoVo.CustomControls.CustomButton;

    using TickerChartLive.Services.ApplicationProperties;
    using TickerChartLive.Views.Controls.Trading.CYVIVEL;

    using ObtaRia;

    #endregion

    public class CYVIVELSettingsDialog : CustomDialogBox
    {
        #region Private members

        /// <summary>
        /// Flag that determines wether the show add smart order dialog after adding alert
        /// </summary>
        private bool showAddSmartOrderDialogAfterAddingAlert;

        private CustomListBox lstSettings;

        private CustomGroupBox grbSettings;

        private CustomButton btnOk;

        private CustomButton btnCancel;

        private CYVIVELGeneralSettingsControl tabControl;

        /// <summary>
        /// Index of the selected list item, or -1 before any item has been selected;
        /// LstSettings_ItemSelected updates it.
        /// </summary>
        private int currentTab;

        /// <summary>
        /// Private componenets fields
        /// </summary>
        private IContainer components = null;

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the show add smart order dialog after adding alert
        /// </summary>
        public bool ShowAddSmartOrderDialogAfterAddingAlert
        {
            get
            {
                return this.showAddSmartOrderDialogAfterAddingAlert;
            }

            // Private, so only the dialog changes the value: once in the constructor and again
            // when OK is clicked.
            private set
            {
                showAddSmartOrderDialogAfterAddingAlert = value;
            }
        }

        
        /// <summary>
        /// Current selected tab
        /// </summary>
        public string CurrentTab
        {
            // Write-only; selects the first list item whose Name equals the value, such as
            // "General". If no item matches, the current selection stays as it is.
            set
            {
                foreach (var item in lstSettings.Items)
                {
                    if (item.Name == value)
                    {
                        lstSettings.SelectedItem = item;
                        break;
                    }
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CYVIVELSettingsDialog"/> class.
        /// </summary>
        public CYVIVELSettingsDialog()
        {
            // -1 marks that no tab has been selected yet.
            currentTab = -1;

            // Loaded before any controls exist, so the value is ready whenever a tab selection
            // passes it to the tab control.
            this.ShowAddSmartOrderDialogAfterAddingAlert = ApplicationStateService.Instance.ApplicationProperties.CYVIVELInfo.ShowAddSmartOrderDialogAfterAddingAlert;

            // The designer sets a 655x410 client size here; InitDesigner later replaces it with
            // 655x430.
            InitializeComponent();

            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.WindowState = FormWindowState.Normal;
            this.IsResizable = false;
            this.ShowIcon = false;
            this.ShowMinButton = false;
            this.ShowMaxButton = false;

            // InitDesigner must run first because the three calls after it use the controls it
            // creates.
            InitDesigner();
            SetControlsDirection();
            SetControlsText();
            AddSettingTabs();
        }

        #endregion

        #region Initializations

        /// <summary>
        /// Initialize designers properties
        /// </summary>
        private void InitDesigner()
        {
            //// GroupBox
            this.grbSettings = new CustomGroupBox();

            
            //// Cancel
            this.btnCancel = new CustomButton();
            //btnCancel
            this.btnCancel.Location = new System.Drawing.Point(563, 394);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 22);
            this.btnCancel.NonResizableFont = true;

            this.btnCancel.Click += new EventHandler(this.BtnCancel_Click);

            //// Ok
            this.btnOk = new CustomButton();
            //btnOk
            this.btnOk.Location = new System.Drawing.Point(482, 394);
            this.btnOk.Size = new System.Drawing.Size(75, 22);
            this.btnOk.NonResizableFont = true;

            this.btnOk.Click += new EventHandler(this.BtnOk_Click);
            //grbSettings
            this.grbSettings.BackColor = System.Drawing.Color.Transparent;
            this.grbSettings.FlatStyle = FlatStyle.Flat;
            // x = 195 places the group box to the right of the list box, which spans 8 to 190,
            // leaving a 5 pixel gap.
            this.grbSettings.Location = new System.Drawing.Point(195, 36);
            this.grbSettings.Size = new System.Drawing.Size(450, 344);
            this.grbSettings.TabStop = false;


            //// ListBox
            this.lstSettings = new CustomListBox();

            //listBox
            this.lstSettings.BackColor = Main.CurrentTheme.ListBox_BackColor;
            this.lstSettings.BorderStyle = BorderStyle.None;
            this.lstSettings.ItemWidth = 0;
            this.lstSettings.Location = new System.Drawing.Point(8, 36);
            this.lstSettings.MultiSelect = false;
            // Starting with no selection lets AddSettingTabs find SelectedItem null and select the
            // General item.
            this.lstSettings.SelectedIndex = -1;
            this.lstSettings.SelectedItem = null;
            this.lstSettings.ShowTick = false;
            this.lstSettings.ShowVerticalScroll = true;
            this.lstSettings.Size = new System.Drawing.Size(182, 344);
            this.lstSettings.TabIndex = 13;
            this.lstSettings.TickDisplayMode = FenvoVo.CustomControls.TickDisplayMode.SelectedOnly;
            this.lstSettings.TickImage = null;
            lstSettings.NonResizableFont = true;

            // Every tab change flows through this handler, which shows the matching settings
            // control.
            this.lstSettings.ItemSelected += new CustomListBox.ItemActionEventHandler(LstSettings_ItemSelected);

            // The buttons sit at y = 394 and are 22 high, ending at 416, so the client area is
            // raised to 430 to fit them.
            this.ClientSize = new System.Drawing.Size(655, 430);

            this.Controls.Add(lstSettings);
            this.Controls.Add(grbSettings);
            
            this.Controls.Add(btnOk);
            this.Controls.Add(btnCancel);

            //// TextDlg
            this.Text = "TextDlg";
        }

        private void SetControlsDirection()
        {
            // Layout is mirrored only in Arabic mode; otherwise the default left-to-right layout
            // is kept.
            if (!GlobalFlags.IsArabic) 
                return;

            this.RightToLeft = RightToLeft.Yes;

            // The tab control is not created yet, so GetTabControl mirrors it separately when it
            // is built.
            ControlMirroringUtils.MirrorControls(new Control[] { lstSettings, grbSettings, btnOk, btnCancel }, false, false);
        }

        /// <summary>
        /// Initialize controls texts
        /// </summary>
        private void SetControlsText()
        {
            this.TitleText = "Assisting Alert Settings".ArabizingFormText(0);

            this.btnOk.Text = "Ok".ArabizingFormText(1);
            this.btnCancel.Text = "Cancel".ArabizingFormText(2);
            
        }

        /// <summary>
        /// Add setting tabs to the list box
        /// </summary>
        private void AddSettingTabs()
        {
            //// General Settings 
            var itemGeneral = new CustomListBoxItem();
            itemGeneral.Name = "General";
            itemGeneral.Text = "General Settings".ArabizingFormText(4); 
            itemGeneral.Image = Main.CurrentTheme.MarketWatch_Properties_Image_Advanced_Setting; 

            this.lstSettings.Items.Add(itemGeneral);

            // Since the list box starts with no selection, this check selects General whenever the
            // dialog is constructed.
            if (lstSettings.SelectedItem == null)
            {
                lstSettings.SelectedItem = itemGeneral;
            }
        }

        /// <summary>
        /// Gets the general settings tab control, creating it on first use
        /// </summary>
        /// <returns>The general settings tab control</returns>
        private CYVIVELGeneralSettingsControl GetTabControl()
        {
            // One instance is created lazily and reused for every later selection.
            if (this.tabControl != null)
                return this.tabControl;

            this.tabControl = new CYVIVELGeneralSettingsControl();
            this.tabControl.BackColor = System.Drawing.Color.Transparent;
            this.tabControl.Dock = DockStyle.None;
            this.tabControl.Location = new System.Drawing.Point(0, 10);
            // Derived from the group box size: 450 - 37 = 413 wide and 344 - 8 = 336 high, with a
            // 10 pixel top offset.
            this.tabControl.Size = new System.Drawing.Size(this.grbSettings.Width - 37, this.grbSettings.Height - 8);
            // Setting Parent places the control inside the group box.
            this.tabControl.Parent = this.grbSettings;

            // The mirroring in SetControlsDirection ran before this control existed, so it is
            // mirrored here on its own.
            if (GlobalFlags.IsArabic)
                ControlMirroringUtils.MirrorControls(new Control[] { this.tabControl }, false, false);

            return this.tabControl;
        }
        #endregion

        #region Events handlers

        /// <summary>
        /// Item selected event handler
        /// </summary>
        /// <param name="sender">Event sender object</param>
        /// <param name="itemActionEventArgs">Event arguments</param>
        private void LstSettings_ItemSelected(
            object sender, 
            CustomListBox.ItemActionEventArgs itemActionEventArgs)
        {
            // Zero padding and margin let the tab control's fixed location and size decide where
            // it sits in the group box.
            this.grbSettings.Padding = new Padding(0);
            this.grbSettings.Margin = new Padding(0);

            // Reads the selected item's Name, which decides below whether the general control is
            // shown.
            var tab = this.lstSettings.SelectedItem.Name;

            this.currentTab = this.lstSettings.SelectedIndex;

            // Creates the control on the first selection; later calls return the cached instance.
            this.tabControl = this.GetTabControl();

            this.grbSettings.Controls.Add(this.GetTabControl());

            // Passes the property's current value to the control on every selection, so the
            // control always starts from the value last loaded or accepted.
            this.tabControl.SetProperties(this.ShowAddSmartOrderDialogAfterAddingAlert);

            // The control is hidden first and shown again only for "General"; any other tab name
            // leaves it hidden.
            this.tabControl.Visible = false;

            if (tab == "General")
                this.tabControl.Visible = true;

        }

        /// <summary>
        /// This event will be raised when the OK button is clicked
        /// </summary>
        /// <param name="sender">Event sender object</param>
        /// <param name="eventArgs">Event arguments</param>
        private void BtnOk_Click(object sender, EventArgs eventArgs)
        {
            // Takes the edited value from the tab control, which exists only after a list item has
            // been selected.
            this.ShowAddSmartOrderDialogAfterAddingAlert = this.tabControl.GetShowAddSmartOrderDialogAfterAddingAlertValue();

            // Setting DialogResult on a modal form closes it, and the caller can then read
            // ShowAddSmartOrderDialogAfterAddingAlert.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// This event will be raised when the Cancel button is clicked
        /// </summary>
        /// <param name="sender">Event sender object</param>
        /// <param name="eventArgs">Event arguments</param>
        private void BtnCancel_Click(object sender, EventArgs eventArgs)
        {
            // The property keeps the value it was loaded with, so the caller sees no change.
            DialogResult = DialogResult.Cancel;
        }

        #endregion

        #region Destructors

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on an explicit Dispose call; the base class
            // handles the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(655, 410);
            this.Text = "CYVIVELSettingsDialog";
        }
        #endregion
    }
}
