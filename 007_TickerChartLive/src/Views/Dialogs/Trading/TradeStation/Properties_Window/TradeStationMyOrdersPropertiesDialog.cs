/*
 * A properties dialog for the trade station my-orders view. A list on the left picks one of three
 * settings pages, and the group box on the right shows that page; a combo box and OK/Cancel
 * buttons sit along the bottom. The constructor builds the form, then the child controls, text,
 * list items and combo items, and last the Arabic mirroring. Each page control is created once,
 * when first needed, from the properties object passed in, and is then reused. Each page switch
 * reads every existing page back with GetProperties before the pages are refreshed, and OK does
 * the same read before closing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.Trading.TradeStation;
using TickerChartLive.Views.Controls.ColumnsSummary;
using TickerChartLive.Views.Controls.Trading.TradeStation.Properties_Controls;
using TickerChartLive_Properties;
using ObtaRia;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.Trading.TradeStation.Properties_Window
{
    public class TradeStationMyOrdersPropertiesDialog : CustomDialogBox
	{
		#region Fields and properties

        private ApplyPropertiesTo applyProperties;
        /// <summary>
        /// The object given to the constructor, which Properties returns. Each page control is
        /// built from it, and the summary page from its ColumnsSummaryProperties. Choosing the
        /// all-controls option replaces it with a new instance.
        /// </summary>
        private TradeStationMyOrdersProperties properties;

        internal CustomComboBox cmboApplyPropertiesTo;
        internal CustomButton btnOK;
        internal CustomButton btnCancel;
        internal CustomGroupBox grpProperties;
        internal CustomListBox lstSettings;

        /// <summary>
        /// These stay null until the matching Get...Control method first runs. The null checks in
        /// the selection handler and in BtnOK_Click rely on that, so only pages that exist get read
        /// back.
        /// </summary>
        private TradeStationMyOrdersColumnsColorControl columnsColorControl;
        private TradeStationMyOrdersEditSelectedColumnsControl editSelectedColumnsControl;
        private ColumnsSummaryPropertiesControl columnsSummaryControl;

        /// <summary>
        /// Created in InitializeComponent and released in Dispose.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Gets or sets which controls will receive the changes in the properties dialog (Current control/All controls).
        /// </summary>
        public ApplyPropertiesTo ApplyProperties
        {
            get { return this.applyProperties; }
            set { this.applyProperties = value; }
        }

        /// <summary>
        /// Tab to display when launched.
        /// </summary>
        public string CurrentTab
        {
            set
            {
                // Valid names are the setting keys added in SetControlsProperties, such as
                // "MyOrdersColumnsColor". An unknown name is ignored, and the current selection
                // stays as it is.
                if (this.lstSettings.Items.ContainsName(value))
                {
                    this.lstSettings.SelectedItem = this.lstSettings.Items[value];
                }
            }
        }

        public int ColumnsSummaryCurrentRow
        {
            // Goes through GetColumnsSummaryControl, so setting this before that page was ever
            // shown creates the summary control at that point. It is only put into grpProperties
            // on the next list selection.
            set { this.GetColumnsSummaryControl().CurrentRow = value; }
        }

        public string ColumnsSummaryCurrentColumn
        {
            set { this.GetColumnsSummaryControl().CurrentColumn = value; }
        }

        public TradeStationMyOrdersProperties Properties
        {
            get { return this.properties; }
        }

        #endregion

        #region Constructors
        /// <summary>
		/// Initializes a new instance of the <see cref="TradeStationMyOrdersPropertiesDialog" /> class.
		/// </summary>
		/// <param name="properties">Properties.</param>
		public TradeStationMyOrdersPropertiesDialog(TradeStationMyOrdersProperties properties)
		{
            this.AutoScaleMode = AutoScaleMode.None;
            this.StartPosition = FormStartPosition.CenterParent;

            // InitializeComponent must run first because it creates components and sets the
            // 710x620 client size. The fixed positions in InitDesigner are laid out for that size.
            this.InitializeComponent();
            this.InitDesigner();

            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;            

            // Assigned before SetControlsProperties, which selects the first list item. If that
            // selection raises ItemSelected, the handler builds the pages from this field, so it
            // must already be set.
            this.properties = properties;

            // Matches combo index 0, which SetControlsProperties selects afterwards.
            this.ApplyProperties = ApplyPropertiesTo.CurrentControl;            

            this.SetControlsDirection();
            this.SetControlsText();
            this.SetControlsProperties();

            // Runs after every control has its final location, because mirroring works from those
            // positions.
            this.UpdateLayout();            
        }

		#endregion

		#region Methods

		#region Init

		private void InitDesigner()
		{
            this.cmboApplyPropertiesTo = new CustomComboBox(null);
            this.btnOK = new CustomButton();
            this.btnOK.Click += this.BtnOK_Click;
            this.btnCancel = new CustomButton();
            this.btnCancel.Click += this.BtnCancel_Click;
            this.grpProperties = new CustomGroupBox();
            this.lstSettings = new CustomListBox();
            // Every settings page is created and switched only through this ItemSelected handler.
            this.lstSettings.ItemSelected += this.LstSettings_CurCellChanged;

            this.SuspendLayout();

            // ApplyPropertiesToCombobox

            this.cmboApplyPropertiesTo.BackColor = Color.Transparent;
            // Layout for the 710-wide client area. The list spans x 10 to 185 and the group box
            // spans x 191 to 702. OK ends at 546+75=621, Cancel ends at 627+75=702, so the buttons
            // line up with the group box's right edge along the bottom row at y 585–586.
            this.cmboApplyPropertiesTo.Location = new Point(7, 586);
            this.cmboApplyPropertiesTo.Name = "ApplyPropertiesToCombobox";
            this.cmboApplyPropertiesTo.SelectedIndex = -1;
            this.cmboApplyPropertiesTo.SelectedItem = null;
            this.cmboApplyPropertiesTo.Size = new Size(288, 23);
            this.cmboApplyPropertiesTo.TabIndex = 15;
            this.cmboApplyPropertiesTo.NonResizableFont = true;
            // Subscribed after SelectedIndex is set to -1 above, so that initial value does not
            // reach the handler.
            this.cmboApplyPropertiesTo.ComboBox_SelectedIndexChanged += this.CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged;

            // btnOK

            this.btnOK.Location = new Point(546, 585);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 22);
            this.btnOK.TabIndex = 13;
            this.btnOK.NonResizableFont = true;

            // btnCancel

            this.btnCancel.Location = new Point(627, 585);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 22);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.NonResizableFont = true;

            // grpProperties

            this.grpProperties.BackColor = Color.Transparent;
            this.grpProperties.FlatStyle = FlatStyle.Flat;
            this.grpProperties.Location = new Point(191, 39);
            this.grpProperties.Margin = new Padding(0);
            this.grpProperties.Name = "grpProperties";
            this.grpProperties.Padding = new Padding(0);
            this.grpProperties.Size = new Size(511, 530);
            this.grpProperties.TabIndex = 11;
            this.grpProperties.TabStop = false;
            this.grpProperties.Text = "";

            // lstSettings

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

            // Form

            this.Controls.Add(this.cmboApplyPropertiesTo);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpProperties);
            this.Controls.Add(this.lstSettings);            

            this.ResumeLayout(false);
            this.PerformLayout();			
		}

        private void SetControlsDirection()
        {
            // Only the reading direction is set here; control positions are mirrored separately in
            // UpdateLayout.
            if (!GlobalFlags.IsArabic)
                return;

            RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            this.TitleText = TcTextTranslation.ArabizingFormText("Trade-Station-My-Orders-Title", 43);            
            
            this.btnOK.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Common-OK", 29);
            this.btnCancel.Text = TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Common-Cancel", 30);
        }

		private void SetControlsProperties()
		{
            // lstSettings

            this.lstSettings.Width = this.lstSettings.Width;

            // The three pages in list order. Their keys are the names LstSettings_CurCellChanged
            // compares against and CurrentTab looks up, so renaming one here means changing it in
            // both places.
            AddNewWatchListToAvailableWatchlist("MyOrdersEditSelectedColumns",
                TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Trade-Station-My-Orders-Edit-Selected-Columns-Title", 37),
                Main.CurrentTheme.MarketWatch_Properties_Image_EditColumns);

            AddNewWatchListToAvailableWatchlist("MyOrdersColumnsColor",
                TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Trade-Station-My-Orders-Columns-Color-Title", 36),
                Main.CurrentTheme.MarketWatch_Properties_Image_ColumnsColor);

            AddNewWatchListToAvailableWatchlist("MyOrdersColumnsSummary",
                TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("ColumnsSummary-Title", 0),
                Main.CurrentTheme.Columns_Summary_Icon);

            // Makes the edit-selected-columns page the first one shown.
            this.lstSettings.SelectedIndex = 0;

            // Combobox ApplyPropertesToCombobox

            this.cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.CurrentControl), TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Common-Apply-Properties-To-Current-Control-Only", 87)));
            this.cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem("AllControls", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Common-Apply-Properties-To-All-Controls", 88)));
            // If this raises the selection event, the index-0 branch only sets CurrentControl, so
            // no confirmation box appears while the dialog opens.
            this.cmboApplyPropertiesTo.SelectedIndex = 0;
		}

        private void UpdateLayout()
        {
            // for Arabic UI
            if (!GlobalFlags.IsArabic)
                return;

            ControlMirroringUtils.MirrorControls(new Control[] { this.lstSettings, this.grpProperties, this.cmboApplyPropertiesTo, this.btnOK, this.btnCancel }, false, false);
        }

		#endregion

        /// <summary>
        /// Adds one entry to the settings list, using settingKey as the item Name that selection
        /// and CurrentTab match on. Despite its name, nothing here involves a watch list.
        /// </summary>
        private void AddNewWatchListToAvailableWatchlist(string settingKey, string settingName, Image img)
        {
            CustomListBoxItem lstSettingsItem = new CustomListBoxItem();
            lstSettingsItem.Name = settingKey;
            lstSettingsItem.Text = settingName;
            lstSettingsItem.Image = img;
            this.lstSettings.Items.Add(lstSettingsItem);
        }

        private void LstSettings_CurCellChanged(object sender, CustomListBox.ItemActionEventArgs e)
        {
            // The setting key given in AddNewWatchListToAvailableWatchlist.
            string itemName = e.Item.Name;

            this.grpProperties.Padding = new Padding(0);
            this.grpProperties.Margin = new Padding(0);

            // Reads edits back from every page that already exists before any page is refreshed.
            // Without this, switching pages would lose unsaved edits. For example, columns ticked
            // on the edit page reach properties.VisibleColumns before the summary page below
            // rebuilds its column list from them.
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

            // Get...Control returns the same instance after its first call, so each page is
            // created once and only shown or hidden afterwards.
            this.grpProperties.Controls.Add(this.GetColumnsColorControl());
           

            // Every page is refreshed and hidden first; the chosen page is then shown and
            // refreshed again below.
            this.columnsColorControl.SetProperties();
            this.columnsColorControl.Visible = false;


            this.grpProperties.Controls.Add(this.GetEditSelectedColumnsControl());
           

            this.editSelectedColumnsControl.ReloadProperties();
            this.editSelectedColumnsControl.Visible = false;



            this.grpProperties.Controls.Add(this.GetColumnsSummaryControl());
            

            // The column info is recomputed from the current VisibleColumns, so the summary page
            // lists only the columns that are visible right now.
            this.columnsSummaryControl.SetProperties(TradeStationAvailableColumns.Instance.GetColumnsInfo(this.properties.VisibleColumns));
            this.columnsSummaryControl.Visible = false;




            // A name that matches none of the three keys leaves all pages hidden.
            if (itemName == "MyOrdersEditSelectedColumns")
            {
                this.editSelectedColumnsControl.Visible = true;
                this.editSelectedColumnsControl.ReloadProperties();
            }
            else if (itemName == "MyOrdersColumnsColor")
            {
                this.columnsColorControl.Visible = true;
                this.columnsColorControl.SetProperties();
            }
            else if (itemName == "MyOrdersColumnsSummary")
            {
                this.columnsSummaryControl.Visible = true;
                this.columnsSummaryControl.SetProperties(TradeStationAvailableColumns.Instance.GetColumnsInfo(this.properties.VisibleColumns));
            }
        }

		/// <summary>
		/// Handles the SelectedIndexChanged event of the CmboApplyPropertiesTo control, and shows a MessageService if needed.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
		private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The first item applies to the current control only; any other index needs the user's
            // confirmation.
            if (this.cmboApplyPropertiesTo.SelectedIndex == 0)
            {
                this.ApplyProperties = ApplyPropertiesTo.CurrentControl;
            }
            else
            {
                MessageBoxParams messageBoxParams = new YesNoQuestionMessageBoxParams(TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Common-Confirm", 0), "", TickerChartLive.Services.TextTranslation.TcTextTranslation.ArabizingFormText("Common-Apply-Properties-To-All-Controls-Message", 85));

                DialogResult result = MessageBoxService.ShowMessageBox(messageBoxParams, this, false);

                // Any answer other than Yes puts the combo back on its first item and repaints it.
                // ApplyProperties is not changed by this path.
                if (result != DialogResult.Yes)
                {
                    cmboApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
                    this.cmboApplyPropertiesTo.Refresh();
                    return;
                }
                // On Yes, Properties now returns a newly constructed object instead of the edited
                // one. The page controls are not read back, and the dialog closes with OK.
                this.properties = new TradeStationMyOrdersProperties();

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }


        /// <summary>
        /// Gets the columns color control.
        /// </summary>
        TickerChartLive.Views.Controls.Trading.TradeStation.Properties_Controls.TradeStationMyOrdersColumnsColorControl GetColumnsColorControl()
        {
            // Built only on first call. Placing it at 0,0 with the group box's size (511x530)
            // makes it fill the group box.
            if (this.columnsColorControl != null)
            {
                return this.columnsColorControl;
            }

            this.columnsColorControl = new TradeStationMyOrdersColumnsColorControl(this.properties);

            this.columnsColorControl.Padding = new Padding(0);
            this.columnsColorControl.Margin = new Padding(0);
            this.columnsColorControl.Location = new Point(0, 0);
            this.columnsColorControl.Size = this.grpProperties.Size;
            this.columnsColorControl.BackColor = Color.Transparent;

            return this.columnsColorControl;
        }

        /// <summary>
        /// Gets the edit selected columns control.
        /// </summary>
        TickerChartLive.Views.Controls.Trading.TradeStation.Properties_Controls.TradeStationMyOrdersEditSelectedColumnsControl GetEditSelectedColumnsControl()
        {
            if (this.editSelectedColumnsControl != null)
            {
                return this.editSelectedColumnsControl;
            }

            // Given the same properties object as the other page controls.
            this.editSelectedColumnsControl = new TradeStationMyOrdersEditSelectedColumnsControl(this.properties);

            this.editSelectedColumnsControl.Padding = new Padding(0);
            this.editSelectedColumnsControl.Margin = new Padding(0);
            this.editSelectedColumnsControl.Location = new Point(0, 0);
            this.editSelectedColumnsControl.Size = this.grpProperties.Size;
            this.editSelectedColumnsControl.BackColor = Color.Transparent;

            return this.editSelectedColumnsControl;
        }

        /// <summary>
        /// Gets the columns summary control.
        /// </summary>
        TickerChartLive.Views.Controls.ColumnsSummary.ColumnsSummaryPropertiesControl GetColumnsSummaryControl()
        {
            if (this.columnsSummaryControl != null)
            {
                return this.columnsSummaryControl;
            }

            // Receives only the summary sub-object plus the column info for the columns visible
            // when it is created. The selection handler refreshes that column list each time pages
            // are switched.
            this.columnsSummaryControl = new ColumnsSummaryPropertiesControl(this.properties.ColumnsSummaryProperties,
                TradeStationAvailableColumns.Instance.GetColumnsInfo(this.properties.VisibleColumns));

            this.columnsSummaryControl.Padding = new Padding(0);
            this.columnsSummaryControl.Margin = new Padding(0);
            this.columnsSummaryControl.Location = new Point(0, 0);
            this.columnsSummaryControl.Size = this.grpProperties.Size;
            this.columnsSummaryControl.BackColor = Color.Transparent;

            return this.columnsSummaryControl;
        }

        /// <summary>
        /// Handles the Click event of the BtnOK control, and returns the property dilaog result with OK.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            // Only pages that were created are read back; a page that was never built had nothing
            // edited.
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

            // Setting DialogResult on a modally shown form closes it, so the edits must be read
            // back before this line.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Handles the Click event of the BtnCancel control, and returns the property dilaog result with Cancel.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // Nothing is read back from the pages here. Any GetProperties calls already made
            // during page switches are not reversed by this handler.
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion
        #region Dispose methods

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only the container made in InitializeComponent. The child controls are
            // disposed through the Controls collection by base.Dispose.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Sets the form's base size of 710x620 client pixels, with a 1920x1040 maximum.
        /// IsResizable is set to false in the constructor.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            // 
            // TradeStationMyOrdersPropertiesDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(710, 620);
            this.MaximumSize = new System.Drawing.Size(1920, 1040);
            this.Text = "TradeStationMyOrdersPropertiesDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
