/*
 * A modal dialog for editing the index analysis screen's settings. It has a category list on the
 * left, with only a "Columns" entry, and an options panel on the right. Choosing the category
 * creates, on first use, a columns page bound to the ColumnsSummaryProperties of the properties
 * object passed in. Changes on that page are written back through GetProperties when the category
 * changes or OK is pressed. A combo box at the bottom switches ApplyProperties, and choosing all
 * tabs after confirmation swaps in a new default properties object and closes with OK. The caller
 * then reads Properties and ApplyProperties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Microsoft.VisualBasic.CompilerServices;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.ColumnsSummary;
using TickerChartLive.Views.Screens.IndexAnalysis;
using ObtaRia;
using TickerChartLive_Properties;
using IContainer = System.ComponentModel.IContainer;
using ServerLogger = Common.ServerLogger;

namespace TickerChartLive.Views.Dailogs.IndexAnalysis
{
    // *************************************************************************
    public class IndexAnalysisPropertiesDialog : CustomDialogBox
    {
        /// <summary>
        /// Backing field for ApplyProperties. The constructor starts it at OnlyCurrentTab, and only
        /// the apply-to combo handler changes it afterwards.
        /// </summary>
        private ApplyPropertiesTo m_ApplyProperties;

        public ApplyPropertiesTo ApplyProperties
        {
            get { return this.m_ApplyProperties; }
            set { this.m_ApplyProperties = value; }
        }

        /// <summary>
        /// Set-only. A name that is not an item key in the category list is ignored, so the current
        /// selection stays. The only key added is "Columns".
        /// </summary>
        public string CurrentTab
        {
            set
            {
                // Item names are the setting keys given to AddItemToList, not the translated
                // captions shown to the user.
                if (this.lstCategories.Items.ContainsName(value))
                {
                    this.lstCategories.SelectedItem = this.lstCategories.Items[value];
                }
            }
        }

        /// <summary>
        /// Goes through the ColumnsSummaryControl getter, so setting this before any category is
        /// chosen creates the columns page early. It uses m_Properties as it is at that moment.
        /// </summary>
        public int ColumnsSummaryCurrentRow
        {
            set { this.ColumnsSummaryControl.CurrentRow = value; }
        }

        public string ColumnsSummaryCurrentColumn
        {
            set { this.ColumnsSummaryControl.CurrentColumn = value; }
        }
        /// <summary>
        /// After the all-tabs choice is confirmed, this returns the new default object rather than
        /// the one passed to the constructor.
        /// </summary>
        public clsIndexAnalysisProperties Properties
        {
            get { return this.m_Properties; }
        }

        // Fields --------------------------------------------------------------
        private clsIndexAnalysisProperties m_Properties;
        private IndexAnalysisScreen m_Parent;
        /// <summary>
        /// Filled once in the constructor. The same array goes to the columns page constructor and
        /// to every SetProperties call, so all of them show the same column set.
        /// </summary>
        private AvailableColumnInfo[] m_IndexAnalysisAvailableColumns;
        internal CustomListBox lstCategories ;
        internal CustomGroupBox grpCategoryOptions ;
        internal CustomComboBox cmboApplyPropertiesTo;
        internal CustomButton btnOK ;
        internal CustomButton btnCancel ;
        private ColumnsSummaryPropertiesControl columnsSummaryControl;
        private IContainer components;

        // Constructors --------------------------------------------------------
        public IndexAnalysisPropertiesDialog(clsIndexAnalysisProperties properties, IndexAnalysisScreen parent)
        {
            // InitializeComponent sets the 710x620 client size and the components container before
            // InitDesigner creates and places the child controls inside that area.
            InitializeComponent();
            InitDesigner();
            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;

            // Properties Objects
            // --------------------
            this.m_Properties = properties;
            // m_Properties and the column list are assigned before the Set* calls below. The
            // ColumnsSummaryControl getter reads both, so they must be in place before anything
            // creates the columns page.
            this.m_Parent = parent;
            this.ApplyProperties = ApplyPropertiesTo.OnlyCurrentTab;
            // Takes every IndexAnalysis column with no category filter, then gives them the
            // captions kept under the "IndexAnalysis" key.
            this.m_IndexAnalysisAvailableColumns = AvailableColumnsCaptionService.Instance.GetAvailableColumnsWithNewCaptions("IndexAnalysis", AvailableColumnsService.Instance.GetAllColumnsInfo(ColumnOwner.IndexAnalysis, AvailableColumnCategory.None));

            // UpdateLayout runs last, so mirroring in Arabic acts on the final positions that
            // InitDesigner set.
            SetControlsDirection();
            SetControlsText();
            SetControlsProperties();
            UpdateLayout();
        }

        // Private Methods -----------------------------------------------------
        private void InitDesigner()
        {
            // Any exception while building the controls is logged and not rethrown, so
            // construction of the dialog carries on after it.
            try
            {
                this.lstCategories = new CustomListBox();
                {
                    var withBlock = this.lstCategories;
                    // ItemSelected drives the page switching in LstSettings_CurCellChanged. It is
                    // wired before the list is filled so the first selection is handled.
                    withBlock.ItemSelected += this.LstSettings_CurCellChanged;
                }

                this.grpCategoryOptions = new CustomGroupBox();
                this.cmboApplyPropertiesTo = new CustomComboBox();
                this.btnOK = new CustomButton();
                {
                    var withBlock = this.btnOK;
                    withBlock.Click += this.BtnOK_Click;
                }

                this.btnCancel = new CustomButton();
                {
                    var withBlock = this.btnCancel;
                    withBlock.Click += this.BtnCancel_Click;
                }

                // Layout is suspended while the five controls are configured and added, then
                // resumed once with a single PerformLayout.
                this.SuspendLayout();
                // 
                // lstCategories
                // 
                this.lstCategories.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
                this.lstCategories.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.lstCategories.ItemWidth = 0;
                // The list spans x 10 to 185 and the options group starts at 191 and is 511 wide,
                // so the group ends at 702, leaving an 8 pixel right margin inside the 710 client
                // width.
                this.lstCategories.Location = new System.Drawing.Point( 10 , 39);
                this.lstCategories.MultiSelect = false;
                this.lstCategories.Name = "lstCategories";
                this.lstCategories.Padding = ( new Padding(4) ) ;
                this.lstCategories.SelectedIndex = -1;
                this.lstCategories.SelectedItem = null;
                this.lstCategories.ShowTick = false;
                this.lstCategories.ShowVerticalScroll = true;
                this.lstCategories.Size = new System.Drawing.Size(175, 530);
                this.lstCategories.TickDisplayMode = FenvoVo.CustomControls.TickDisplayMode.SelectedOnly;
                this.lstCategories.TickImage = null;
                this.lstCategories.NonResizableFont = true;
                // 
                // grpCategoryOptions
                // 
                this.grpCategoryOptions.BackColor = System.Drawing.Color.Transparent;
                this.grpCategoryOptions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                this.grpCategoryOptions.Location = new System.Drawing.Point(191, 39);
                this.grpCategoryOptions.Margin = ( new Padding(0) ) ;
                this.grpCategoryOptions.Name = "grpCategoryOptions";
                this.grpCategoryOptions.Padding = ( new Padding(0) ) ; 
                this.grpCategoryOptions.Size = new System.Drawing.Size(511, 530);
                this.grpCategoryOptions.TabStop = false;
                this.grpCategoryOptions.Text = "   ";
                // 
                // cmboApplyPropertiesTo
                // 
                this.cmboApplyPropertiesTo.BackColor = System.Drawing.Color.Transparent;
                // Bottom row at y 584 to 585, below the 530-high list and group that end at y 569.
                // OK at 546 and Cancel at 627, each 75 wide, so Cancel's right edge lines up with
                // the group at 702.
                this.cmboApplyPropertiesTo.Location = new System.Drawing.Point(7, 584);
                this.cmboApplyPropertiesTo.Name = "cmboApplyPropertiesTo";
                this.cmboApplyPropertiesTo.SelectedIndex = -1;
                this.cmboApplyPropertiesTo.SelectedItem = null;
                this.cmboApplyPropertiesTo.Size = new System.Drawing.Size(288, 24);
                this.cmboApplyPropertiesTo.NonResizableFont = true;
                // Raised through the custom combo's own ComboBox_SelectedIndexChanged event, which
                // SelectedIndexWithoutEvetns is used to skip when reverting.
                this.cmboApplyPropertiesTo.ComboBox_SelectedIndexChanged += this.CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged;
                // 
                // btnOK
                // 
                this.btnOK.Location = new System.Drawing.Point(546, 585);
                this.btnOK.Name = "btnOK";
                this.btnOK.Size = new System.Drawing.Size(75, 22);
                this.btnOK.NonResizableFont = true;
                // 
                // btnCancel
                // 
                this.btnCancel.Location = new System.Drawing.Point(627, 585);
                this.btnCancel.Name = "btnCancel";
                this.btnCancel.Size = new System.Drawing.Size(75, 22);
                this.btnCancel.NonResizableFont = true;
                this.Controls.Add(this.grpCategoryOptions);
                this.Controls.Add(this.lstCategories);
                this.Controls.Add(this.cmboApplyPropertiesTo);
                this.Controls.Add(this.btnOK);
                this.Controls.Add(this.btnCancel);
                this.ResumeLayout(false);
                this.PerformLayout();
            }
            catch (System.Exception Err)
            {
                // Logged through the shared server logger instance. The dialog still opens with
                // whatever controls were created before the failure.
                ServerLogger.ServerLogger.Instance.LogError(Err);
            }
        }

        private void SetControlsDirection()
        {
            // Check Arabic
            // --------------
            if (GlobalFlags.IsArabic)
            {
                // Only the text direction flips here. Control positions are mirrored separately in
                // UpdateLayout.
                this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            }
        }

        private void SetControlsText()
        {
            // Set text and captions
            // -----------------------
            this.TitleText = TcTextTranslation.ArabizingFormText("IndexAnalysisPropertiesDialog", 13);
            this.btnOK.Text = TcTextTranslation.ArabizingFormText("Button_OK", 29);
            this.btnCancel.Text = TcTextTranslation.ArabizingFormText("Button_Cancel", 30);
        }

        private void SetControlsProperties()
        {
            // Adjust lstCategories width to skins
            // -------------------------------------
            this.lstCategories.Width = this.lstCategories.Width;

            // Add Categories
            // ----------------
            this.AddItemToList("Columns", TcTextTranslation.ArabizingFormText("Columns_Opt", 0), ObtaRia.Main.CurrentTheme.Columns_Summary_Icon);

            // Selecting the single category is what puts the columns page into the options group
            // when the dialog opens, via the ItemSelected handler.
            this.lstCategories.SelectedIndex = 0;

            {
                var withBlock = this.cmboApplyPropertiesTo;
                // The handler decides by SelectedIndex, not by item value. Index 0 must therefore
                // stay OnlyCurrentTab and index 1 AllTabs.
                withBlock.Items.Add(new Common.ExtendedComboBoxItem( ConversionUtils.ToString(ApplyPropertiesTo.OnlyCurrentTab) , TcTextTranslation.ArabizingFormText("TradeGridPropertiesDialog", 87)));
                withBlock.Items.Add(new Common.ExtendedComboBoxItem( ((int)ApplyPropertiesTo.AllTabs).ToString() , TcTextTranslation.ArabizingFormText("TradeGridPropertiesDialog", 88)));
                // Index 0 matches the OnlyCurrentTab default. If this raises the change event, the
                // handler just reassigns that same value.
                withBlock.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// For Arabic, swaps the horizontal positions of all five child controls, so the list moves
        /// to the right and the buttons to the left.
        /// </summary>
        private void UpdateLayout()
        {
            // Updates the controls' layout
            // ------------------------------
            if (GlobalFlags.IsArabic)
            {
                // Change Locations
                // ------------------
                ControlMirroringUtils.MirrorControls(new Control[] {this.lstCategories, this.grpCategoryOptions, this.cmboApplyPropertiesTo, this.btnOK, this.btnCancel});
            }
        }

        /// <summary>
        /// Adds a category item to the settings
        /// </summary>
        /// <param name="settingKey">The setting key.</param>
        /// <param name="settingName">The setting name</param>
        private void AddItemToList(string settingKey, string settingName, System.Drawing.Image img)
        {
            // The item's Name is the key matched by CurrentTab and by the "Columns" check in
            // LstSettings_CurCellChanged. Text is only the caption shown.
            CustomListBoxItem Item = new CustomListBoxItem();
            {
                Item.Name = settingKey;
                Item.Text = settingName;
                Item.Image = img;
                this.lstCategories.Items.Add(Item);
            }
        }

        /// <summary>
        /// Changing the setting data when list item is changed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">Cell change event args.</param>
        private void LstSettings_CurCellChanged(object sender, FenvoVo.CustomControls.CustomListBox.ItemActionEventArgs e)
        {
            string settingsKey;

            // The key is compared with the "Columns" name given in SetControlsProperties, not with
            // the translated text.
            settingsKey = e.Item.Name;

            // Adjust padding size to remove space
            // -------------------------------------
            this.grpCategoryOptions.Padding = (new Padding(0));

            // Adjust margin size to remove space
            // -------------------------------------
            this.grpCategoryOptions.Margin = (new Padding(0));

            // Save changes for the columns page
            // -----------------------------------
            if (this.columnsSummaryControl != null)
            {
                // Writes the page's pending edits into the bound properties before the page is
                // reloaded below. Without this, edits would be lost on a category change.
                this.columnsSummaryControl.GetProperties();
            }

            // On the first call the getter creates the page, bound to
            // m_Properties.ColumnsSummaryProperties, and it is then reused on every later
            // selection.
            this.columnsSummaryControl = this.ColumnsSummaryControl;
            this.grpCategoryOptions.Controls.Add(this.columnsSummaryControl);

            this.columnsSummaryControl.SetProperties(this.m_IndexAnalysisAvailableColumns);
            // The page is hidden by default and shown again only for the "Columns" key. Any other
            // key would leave the group empty.
            this.columnsSummaryControl.Visible = false;
            if (settingsKey == "Columns")
            {
                this.columnsSummaryControl.Visible = true;
                this.columnsSummaryControl.SetProperties(this.m_IndexAnalysisAvailableColumns);
            }
        }

        /// <summary>
        /// Index 0 only records OnlyCurrentTab. Any other index asks for confirmation: No puts the
        /// combo back to index 0, Yes resets the properties and closes the dialog with OK at once.
        /// </summary>
        private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // If selection is from one tab, thus no need to reset properties of a new tab
            // ------------------------------------------------------------------------------
            if (this.cmboApplyPropertiesTo.SelectedIndex == 0)
            {
                this.ApplyProperties = ApplyPropertiesTo.OnlyCurrentTab;
                return;
            }
            else
            {
                // If user chooses to apply settings to all tabs, then confirm the apply settings
                // --------------------------------------------------------------------------------
                if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("CustomListSettingsDialog", 0), "", TcTextTranslation.ArabizingFormText("CustomList.Confirm_Reset_Message", 85))  , this ) != System.Windows.Forms.DialogResult.Yes)
                {
                    // Reverting without raising the event keeps this handler from running again
                    // and showing the question a second time.
                    this.cmboApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
                    this.cmboApplyPropertiesTo.Refresh();
                }
                else
                {
                    // A fresh default object replaces the edited one. Changes made on the columns
                    // page are not carried into it, because the page is still bound to the old
                    // object's ColumnsSummaryProperties.
                    this.m_Properties = new clsIndexAnalysisProperties();
                    this.ApplyProperties = ApplyPropertiesTo.AllTabs;
                    // OK is used so the caller takes the reset properties together with
                    // ApplyPropertiesTo.AllTabs, exactly as it would take a normal confirmation.
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Creates the columns page on first access and returns the same instance afterwards.
        /// Whoever first reads it through this getter fixes which ColumnsSummaryProperties object
        /// it edits.
        /// </summary>
        private ColumnsSummaryPropertiesControl ColumnsSummaryControl
        {
            get
            {
                if (this.columnsSummaryControl != null)
                {
                    return this.columnsSummaryControl;
                }

                // Binds to the ColumnsSummaryProperties of m_Properties at creation time, so the
                // page keeps editing that object even if m_Properties is replaced later.
                this.columnsSummaryControl = new ColumnsSummaryPropertiesControl(this.m_Properties.ColumnsSummaryProperties, this.m_IndexAnalysisAvailableColumns);
                {
                    var withBlock = this.columnsSummaryControl;
                    withBlock.Padding = new Padding(0);
                    withBlock.Margin = new Padding(0);
                    withBlock.Location = new System.Drawing.Point(0, 0);
                    // Sized to fill the 511x530 options group, with zero padding and margin so no
                    // gap shows around it.
                    withBlock.Size = this.grpCategoryOptions.Size;
                    withBlock.BackColor = System.Drawing.Color.Transparent;
                }

                return this.columnsSummaryControl;
            }
        }

        /// <summary>
        /// Save the settings and set dialog result to OK
        /// </summary>
        /// <param name="sender">Event sender object</param>
        /// <param name="e">Event data</param>
        private void BtnOK_Click(object sender, System.EventArgs e)
        {
            // Save all settings
            // -------------------
            if (this.columnsSummaryControl != null)
            {
                // Saves the page's edits into m_Properties.ColumnsSummaryProperties before the
                // result is set, so the caller reads the updated values. If the page was never
                // created, there is nothing to save.
                this.columnsSummaryControl.GetProperties();
            }

            // Setting DialogResult on a modally shown form closes it and returns this value from
            // ShowDialog.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Set dialog result to cancel
        /// </summary>
        /// <param name="sender">Event sender object</param>
        /// <param name="e">Event data</param>
        private void BtnCancel_Click(object sender, System.EventArgs e)
        {
            // m_Properties is left as it is. Edits already saved by a category change stay in the
            // object passed to the constructor.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Releases the resources used by the dialog
        /// </summary>
        /// <param name="disposing">Indicates whether managed objects should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose. The base class always
            // gets the call for its own cleanup.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(710, 620);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1920, 1040);
            this.MinimizeBox = false;
            this.Text = "IndexAnalysisPropertiesDialog";
            this.ShowIcon = false;
        }
    }
}
