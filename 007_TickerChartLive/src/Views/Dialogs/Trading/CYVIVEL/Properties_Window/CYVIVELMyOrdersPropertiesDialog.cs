/*
 * Builds a fixed-size properties dialog for the CYVIVEL "My Orders" view, with a settings list on
 * the left and a group box on the right that hosts one settings panel at a time. The constructor
 * builds the controls and then fills the list with three pages: Edit Selected Columns, Columns
 * Color and Columns Summary. Choosing a page first reads back every panel built so far, then
 * refreshes all panels and shows only the chosen one. Each panel is created the first time it is
 * needed, around the same properties object the caller passed in. OK reads every built panel back
 * and sets an OK result; a combo box also lets the user confirm applying the settings to all
 * modules, which closes the dialog.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.Trading.CYVIVEL;
using TickerChartLive_Properties;
using ObtaRia;
using TickerChartLive.Services.TextTranslation;
using Common;
using TickerChartLive.Views.Controls.ColumnsSummary;
using TickerChartLive.Views.Controls.Trading.CYVIVEL.Properties_Controls;

namespace TickerChartLive.Views.Dialogs.Trading.CYVIVEL.Properties_Window
{
    public class CYVIVELMyOrdersPropertiesDialog : FenvoVo.CustomControls.CustomDialogBox
    {

        #region Members

        /// <summary>
        /// Read by callers after the dialog closes. It only becomes AllModules after the user
        /// confirms in the combo box handler, and that same handler then closes the dialog.
        /// </summary>
        private ApplyPropertiesTo applyProperties = ApplyPropertiesTo.CurrentModule;
        /// <summary>
        /// This is the object every panel edits. It must be set before any panel getter runs,
        /// because each getter passes it to the new panel's constructor.
        /// </summary>
        private clsCYVIVELMyOrdersProperties properties = null;

        internal CustomComboBox cmboApplyPropertiesTo;
        internal CustomButton btnOK;
        internal CustomButton btnCancel;
        internal CustomGroupBox grpSettings;
        internal CustomListBox lstSettings;
        /// <summary>
        /// Each of these three panel fields stays null until its getter first runs. BtnOK_Click and
        /// the list handler use that null to skip panels that were never built.
        /// </summary>
        private CYVIVELMyOrdersColumnsColorControl ucColumnsColor;
        private CYVIVELMyOrdersEditSelectedColumnsControl ucSelectedColumns;
        private ColumnsSummaryPropertiesControl ucColumnsSummary;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Properties

        public ApplyPropertiesTo ApplyProperties
        {
            get { return applyProperties; }
            set { applyProperties = value; }
        }

        /// <summary>
        /// Only the item keys added in SetControlsProperties match here: "EditColumns",
        /// "ColumnsColor" and "ColumnsSummary". Any other value is ignored, so the current
        /// selection stays as it was.
        /// </summary>
        public string CurrentTab
        {
            set
            {
                if (lstSettings.Items.ContainsName(value))
                    lstSettings.SelectedItem = lstSettings.Items[value];
            }
        }

        /// <summary>
        /// Goes through the lazy getter, so setting this builds the summary panel if it does not
        /// exist yet. It does not add that panel to grpSettings; the list handler does that.
        /// </summary>
        public int ColumnsSummaryCurrentRow
        {
            set
            {
                this.UcColumnsSummary.CurrentRow = value;
            }
        }

        public string ColumnsSummaryCurrentColumn
        {
            set
            {
                this.UcColumnsSummary.CurrentColumn = value;
            }
        }

        /// <summary>
        /// This is the instance passed to the constructor, holding the edits made in this dialog.
        /// </summary>
        public clsCYVIVELMyOrdersProperties Properties
        {
            get
            {
                return properties;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The call order matters. InitDesigner must run before the Set* methods, because they use
        /// the controls it creates. The properties object is stored before SetControlsProperties,
        /// which selects the first list item, so any panel built from that selection gets the
        /// passed-in object.
        /// </summary>
        public CYVIVELMyOrdersPropertiesDialog(TickerChartLive_Properties.clsCYVIVELMyOrdersProperties properties)
        {

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.StartPosition = FormStartPosition.CenterParent;

            InitializeComponent();

            InitDesigner();

            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.properties = properties;
            this.ApplyProperties = ApplyPropertiesTo.CurrentModule;

            SetControlsDirection();
            SetControlsText();
            SetControlsProperties();
            UpdateLayout();
        }

        #endregion

        #region Init Designer

        /// <summary>
        /// All positions assume the 710 by 620 client size set in InitializeComponent. The list
        /// spans x 10 to 185 and the group box x 191 to 702, both from y 39 for 530 pixels. That
        /// leaves the row from y 585 for the combo box and the two buttons.
        /// </summary>
        private void InitDesigner()
        {

            this.cmboApplyPropertiesTo = new CustomComboBox(null);
            this.btnOK = new CustomButton();
            this.btnOK.Click += new System.EventHandler(this.BtnOK_Click);
            this.btnCancel = new CustomButton();
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            this.grpSettings = new CustomGroupBox();
            this.lstSettings = new CustomListBox();
            // Every page switch goes through this one handler, whether the user clicks an item or
            // code sets SelectedIndex or SelectedItem.
            this.lstSettings.ItemSelected += new CustomListBox.ItemActionEventHandler(this.LstSettings_CurCellChanged);
            this.SuspendLayout();
            // 
            // cmboApplyPropertiesTo
            // 
            this.cmboApplyPropertiesTo.BackColor = System.Drawing.Color.Transparent;
            this.cmboApplyPropertiesTo.Location = new System.Drawing.Point(7, 586);
            this.cmboApplyPropertiesTo.Name = "cmboApplyPropertiesTo";
            this.cmboApplyPropertiesTo.SelectedIndex = -1;
            this.cmboApplyPropertiesTo.SelectedItem = null;
            this.cmboApplyPropertiesTo.Size = new System.Drawing.Size(288, 23);
            this.cmboApplyPropertiesTo.TabIndex = 15;
            this.cmboApplyPropertiesTo.NonResizableFont = true;
            // This handler is the only place applyProperties changes after construction.
            this.cmboApplyPropertiesTo.ComboBox_SelectedIndexChanged += new FenvoVo.CustomControls.ComboBox.CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(546, 585);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 22);
            this.btnOK.TabIndex = 13;
            this.btnOK.NonResizableFont = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(627, 585);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 22);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.NonResizableFont = true;
            // 
            // grpSettings
            // 
            this.grpSettings.BackColor = System.Drawing.Color.Transparent;
            this.grpSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.grpSettings.Location = new System.Drawing.Point(191, 39);
            this.grpSettings.Margin = new Padding(0);
            this.grpSettings.Name = "grpSettings";
            this.grpSettings.Padding = new Padding(0);
            this.grpSettings.Size = new System.Drawing.Size(511, 530);
            this.grpSettings.TabIndex = 11;
            this.grpSettings.TabStop = false;
            this.grpSettings.Text = "";
            // 
            // lstSettings
            // 
            this.lstSettings.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
            this.lstSettings.BorderStyle = System.Windows.Forms.BorderStyle.None;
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
            // CYVIVELMyOrdersPropertiesDialog
            // 
            this.Controls.Add(this.cmboApplyPropertiesTo);

            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpSettings);
            this.Controls.Add(this.lstSettings);

            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Private Methods

        // Set Controls Direction for RTL languages
        private void SetControlsDirection()
        {
            // RightToLeft is set only for Arabic. Otherwise the form keeps whatever it inherited.
            if (!GlobalFlags.IsArabic)
                return;
            this.RightToLeft = RightToLeft.Yes;
        }

        // Set controls text
        private void SetControlsText()
        {
            // Each call passes the English text together with a number to the translation service.
            // The text stays readable here even where the translation is not.
            this.TitleText = TcTextTranslation.ArabizingFormText("Properties", 31);
            this.btnOK.Text = TcTextTranslation.ArabizingFormText("OK", 29);
            this.btnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel", 30);
        }

        // Set controls properties
        private void SetControlsProperties()
        {
            this.lstSettings.Width = this.lstSettings.Width;

            // The first argument becomes the item's Name. LstSettings_CurCellChanged and
            // CurrentTab compare against exactly these strings, so a key renamed here must also be
            // renamed there.
            this.AddNewWatchListToAvailableWatchlist("EditColumns", TcTextTranslation.ArabizingFormText("Edit Selected Columns", 37), ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_EditColumns);
            this.AddNewWatchListToAvailableWatchlist("ColumnsColor", TcTextTranslation.ArabizingFormText("Columns Color", 36), ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_ColumnsColor);
            this.AddNewWatchListToAvailableWatchlist("ColumnsSummary", TcTextTranslation.ArabizingFormText("Columns Summary", 0), ObtaRia.Main.CurrentTheme.Columns_Summary_Icon);

            // Runs after the items are added, so index 0 always points to Edit Selected Columns.
            this.lstSettings.SelectedIndex = 0;

            // The order of the items is a rule: the combo handler treats index 0 as CurrentModule
            // and any other index as AllModules. Inserting an item before these two would break
            // that mapping.
            this.cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.CurrentModule), TcTextTranslation.ArabizingFormText("Current Module", 87)));

            this.cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.AllModules), TcTextTranslation.ArabizingFormText("All Modules", 88)));

            this.cmboApplyPropertiesTo.SelectedIndex = 0;
        }

        // Update the layout to be compatible with right to left languages
        private void UpdateLayout()
        {
            // Runs after SetControlsDirection, and only in Arabic mode. It mirrors the listed
            // controls within the form, so the settings list moves to the right and the buttons
            // move to the left.
            if (!GlobalFlags.IsArabic)
                return;

            Common.ControlMirroringUtils.MirrorControls(new Control[] { this.lstSettings, this.grpSettings, this.cmboApplyPropertiesTo, this.btnOK, this.btnCancel }, false, false);
        }

        /// <summary>
        /// Despite its name, this adds one page entry to the settings list. It stores the key, the
        /// display text and the icon on a new list item.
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

        #region Events

        // Current cell changed event in setting list
        private void LstSettings_CurCellChanged(object sender, CustomListBox.ItemActionEventArgs e)
        {
            // The key is the item Name set in AddNewWatchListToAvailableWatchlist.
            string key = e.Item.Name;

            this.grpSettings.Padding = new Padding(0);
            this.grpSettings.Margin = new Padding(0);

            // Every panel already built is read back before any panel is reloaded below. Running
            // the reload first would replace the panels' pending state before it was read. Panels
            // that are still null are skipped, so nothing gets built just to be read.
            if (this.ucSelectedColumns != null)
            {
                this.ucSelectedColumns.GetProperties();
            }

            if (this.ucColumnsColor != null)
            {
                this.ucColumnsColor.GetProperties();
            }

            if (this.ucColumnsSummary != null)
            {
                this.ucColumnsSummary.GetProperties();
            }

            // Every panel is added, refreshed and hidden on every switch, and the first switch is
            // when they are built. The summary panel gets its columns from the current
            // VisibleColumns each time. After this block all three panels exist, so BtnOK_Click
            // reads all of them.
            this.grpSettings.Controls.Add(this.UcColumnsColor);
            this.UcColumnsColor.SetProperties();
            this.UcColumnsColor.Visible = false;

            this.grpSettings.Controls.Add(this.UcSelectedColumns);
            this.UcSelectedColumns.ReloadProperties();
            this.UcSelectedColumns.Visible = false;

            this.grpSettings.Controls.Add(this.UcColumnsSummary);
            this.ucColumnsSummary.SetProperties(CYVIVELAvailableColumns.Instance.GetColumnsInfo(this.properties.VisibleColumns));
            this.UcColumnsSummary.Visible = false;

            // Only the chosen panel becomes visible and is refreshed a second time. An unknown key
            // leaves all three hidden, so the group box shows nothing.
            if (key == "EditColumns")
            {
                this.UcSelectedColumns.Visible = true;
                this.UcSelectedColumns.ReloadProperties();
            }
            else if (key == "ColumnsColor")
            {
                this.UcColumnsColor.Visible = true;
                this.UcColumnsColor.SetProperties();

            }
            else if (key == "ColumnsSummary")
            {
                this.UcColumnsSummary.Visible = true;
                this.ucColumnsSummary.SetProperties(CYVIVELAvailableColumns.Instance.GetColumnsInfo(this.properties.VisibleColumns));
                
            }
            
        }

        // Apply Properties To combo box selected index changed event
        private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 0 is Current Module and needs no confirmation, so only the choice is recorded.
            if (this.cmboApplyPropertiesTo.SelectedIndex == 0)
            {
                this.applyProperties = ApplyPropertiesTo.CurrentModule;
            }
            else
            {
                // Any answer other than Yes, including closing the message box, cancels the switch
                // to All Modules.
                if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Action Confirmation", 0), "", TcTextTranslation.ArabizingFormText("Are you sure that you want to apply on all modules", 85)), this) != DialogResult.Yes)
                {
                    // Sets the index back without raising the event, so this handler does not run
                    // again for the reset. applyProperties keeps its value from before the change.
                    this.cmboApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
                    this.cmboApplyPropertiesTo.Refresh();
                    return;
                }

                // Picking All Modules saves the edits made in this dialog, as BtnOK_Click does,
                // and closes the dialog with OK, so callers reading Properties get those edits.
                this.applyProperties = ApplyPropertiesTo.AllModules;
                this.BtnOK_Click(this, EventArgs.Empty);
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
        }



        #endregion

        #region Controls

        // Columns Color User Control  Property
        CYVIVELMyOrdersColumnsColorControl UcColumnsColor
        {
            // The panel is built once and reused after that. It sits at the group box origin at
            // the group box size, which covers the whole settings area. The other two getters
            // follow the same pattern.
            get
            {
                if (this.ucColumnsColor != null)
                {
                    return this.ucColumnsColor;
                }
                this.ucColumnsColor = new CYVIVELMyOrdersColumnsColorControl(this.properties);
                this.ucColumnsColor.Padding = new Padding(0);
                this.ucColumnsColor.Margin = new Padding(0);
                this.ucColumnsColor.Location = new Point(0, 0);
                this.ucColumnsColor.Size = this.grpSettings.Size;
                this.ucColumnsColor.BackColor = System.Drawing.Color.Transparent;
                return this.ucColumnsColor;
            }
        }

        // Selected Columns User Control  Property
        CYVIVELMyOrdersEditSelectedColumnsControl UcSelectedColumns
        {
            get
            {
                if (this.ucSelectedColumns != null)
                {
                    return this.ucSelectedColumns;
                }
                this.ucSelectedColumns = new CYVIVELMyOrdersEditSelectedColumnsControl(this.properties);
                this.ucSelectedColumns.Padding = new Padding(0);
                this.ucSelectedColumns.Margin = new Padding(0);
                this.ucSelectedColumns.Location = new Point(0, 0);
                this.ucSelectedColumns.Size = this.grpSettings.Size;
                this.ucSelectedColumns.BackColor = System.Drawing.Color.Transparent;
                return this.ucSelectedColumns;
            }
        }

        // Columns Summary User Control  Property
        ColumnsSummaryPropertiesControl UcColumnsSummary
        {
            get
            {
                if (this.ucColumnsSummary != null)
                {
                    return this.ucColumnsSummary;
                }
                // Unlike the other two panels, this one also gets a column list at construction.
                // That list is taken from VisibleColumns at the moment the panel is first built.
                this.ucColumnsSummary = new ColumnsSummaryPropertiesControl(this.properties.ColumnsSummaryProperties, CYVIVELAvailableColumns.Instance.GetColumnsInfo(this.properties.VisibleColumns));
                this.ucColumnsSummary.Padding = new Padding(0);
                this.ucColumnsSummary.Margin = new Padding(0);
                this.ucColumnsSummary.Location = new Point(0, 0);
                this.ucColumnsSummary.Size = this.grpSettings.Size;
                this.ucColumnsSummary.BackColor = System.Drawing.Color.Transparent;
                return this.ucColumnsSummary;
            }
        }

        // Button OK Click event
        private void BtnOK_Click(object sender, EventArgs e)
        {
            // Only panels that exist are read. A page the user never opened has no panel, so its
            // settings are not touched.
            if (this.ucSelectedColumns != null)
            {
                this.ucSelectedColumns.GetProperties();
            }
            if (this.ucColumnsColor != null)
            {
                this.ucColumnsColor.GetProperties();
            }
            if (this.ucColumnsSummary != null)
            {
                this.ucColumnsSummary.GetProperties();
            }
            // With a dialog shown modally, setting DialogResult closes it. OK has no separate
            // Close call.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        // Button Cancel Click event
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // No panel is read here. This does not undo the GetProperties calls that already ran
            // when the user switched pages.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        #endregion

        #region Designer

        /// <summary>
        /// Only the components container is disposed here. The child controls, including the lazily
        /// built panels added to grpSettings, are left to the base form's disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets only the form size limits and the container. All child controls come from
        /// InitDesigner, which the constructor calls right after this.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(710, 620);
            this.MaximumSize = new System.Drawing.Size(1920, 1040);
            this.ResumeLayout(false);
            this.PerformLayout();
            this.Text = "CYVIVELMyOrdersPropertiesDialog";
        }

        #endregion

    }
}
