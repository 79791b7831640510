/*
 * Runs a fixed-size modal dialog that edits the paper-trading portfolio view settings held in one
 * clsPaperTradingMyPortfolioProperties object. A list on the left picks one of three pages: edit
 * columns, columns color and columns summary. Each page is a control created on first use, placed
 * inside grpOptions and given the same mProperties object. Changing page first calls GetProperties
 * on every page created so far, then refreshes all pages from mProperties and shows only the
 * chosen one. OK collects the pages the same way, while picking "all themes" asks for
 * confirmation, swaps in a new properties object and closes; the caller then reads Properties and
 * ApplyProperties.
 */
#define TRACE
using System;
using System.Drawing;
using System.Windows.Forms;

using ObtaRia;
using TickerChartLive_Properties;
using TickerChartLive.Views.Controls.ColumnsSummary;
using TickerChartLive.Views.Controls.Trading.PaperTrading.Properties_Controls;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading.PaperTrading;

namespace TickerChartLive.Views.Dialogs.Trading.PaperTrading.Properties_Window
{
    public class PaperTradingMyPortfolioPropertiesDialog : CustomDialogBox
	{
		// Member Variables
		#region Private Member Variables

        private ApplyPropertiesTo mApplyProperties;
        /// <summary>
        /// The object handed to every page control when that page is created, and the object
        /// returned by Properties.
        /// </summary>
        private clsPaperTradingMyPortfolioProperties mProperties;

        internal CustomComboBox cmboApplyPropertiesTo;
        internal CustomButton btnOK;
        internal CustomButton btnCancel;
        internal CustomGroupBox grpOptions;
        internal CustomListBox lstSettings;

        private System.ComponentModel.IContainer components;

		#endregion Private Member Variables

        #region Public Properties

        public ApplyPropertiesTo ApplyProperties
        {
            get
            {
                return mApplyProperties;
            }
            set
            {
                mApplyProperties = value;
            }
        }

        /// <summary>
        /// Matches by item Name, meaning the keys "EditColumns", "ColumnsColor" or
        /// "ColumnsSummary", not by the translated text. A value matching no item is ignored.
        /// </summary>
        public string CurrentTab
        {
            set
            {
                if (lstSettings.Items.ContainsName(value))
                {
                    lstSettings.SelectedItem = lstSettings.Items[value];
                }
            }
        }

        /// <summary>
        /// Reading ColumnsSummaryPropertiesControl creates the summary page if it does not exist
        /// yet, so calling this setter builds that page from the current mProperties.
        /// </summary>
        public int ColumnsSummaryCurrentRow
        {
            set
            {
                this.ColumnsSummaryPropertiesControl.CurrentRow = value;
            }
        }

        /// <summary>
        /// Like ColumnsSummaryCurrentRow, this creates the summary page on first use.
        /// </summary>
        public string ColumnsSummaryCurrentColumn
        {
            set
            {
                this.ColumnsSummaryPropertiesControl.CurrentColumn = value;
            }
        }

        /// <summary>
        /// After the all-themes path this returns the new instance made in the combo handler, not
        /// the object passed to the constructor.
        /// </summary>
        public clsPaperTradingMyPortfolioProperties Properties
        {
            get
            {
                return mProperties;
            }
        }

        #endregion Public Proeprties

		#region Constructor, Dispose

        /// <summary>
        /// Controls must exist (InitDesigner) before text, items and mirroring are applied to them.
        /// mProperties is assigned before SetControlsProperties, which selects the first list item,
        /// so any page built from that selection already has the properties object.
        /// </summary>
        public PaperTradingMyPortfolioPropertiesDialog(clsPaperTradingMyPortfolioProperties properties)
		{
            using (FenvoVo.Objects.PerformanceLogger.TcPerformanceLogger.TraceAvtivity(System.Reflection.MethodInfo.GetCurrentMethod()))
            {
                // Switching off auto-scaling keeps the fixed pixel positions set in InitDesigner
                // exactly as written.
                this.AutoScaleMode = AutoScaleMode.None;

                this.StartPosition = FormStartPosition.CenterParent;
                InitializeComponent();
                InitDesigner();

                this.IsResizable = false;
                this.ShowMaxButton = false;
                this.ShowMinButton = false;

                mProperties = properties;

                // Matches combo index 0, which SetControlsProperties selects later.
                this.ApplyProperties = ApplyPropertiesTo.CurrentTheme;

                SetControlsDirection();
                SetControlsText();
                SetControlsProperties();

                UpdateLayout();
            }
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the 710 x 620 client area that the absolute positions in InitDesigner are laid out
        /// against.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(710, 620);
            this.MaximumSize = new System.Drawing.Size(1920, 1040);
            this.Text = "PaperTradingMyPortfolioPropertiesDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Event handlers are wired before items exist, so selecting the first list and combo items
        /// in SetControlsProperties can already reach them.
        /// </summary>
        private void InitDesigner()
        {
            this.cmboApplyPropertiesTo = new CustomComboBox();
            this.btnOK = new CustomButton();
            this.btnOK.Click += new EventHandler(BtnOK_Click);
            this.btnCancel = new CustomButton();
            this.btnCancel.Click += new EventHandler(BtnCancel_Click);
            this.grpOptions = new CustomGroupBox();
            this.lstSettings = new CustomListBox();
            this.lstSettings.ItemSelected += new CustomListBox.ItemActionEventHandler(LstSettings_CurCellChanged);

            SuspendLayout();
            
            // cmboApplyPropertiesTo
            this.cmboApplyPropertiesTo.BackColor = System.Drawing.Color.Transparent;
            // Placed on the bottom row with the buttons, at y 585 to 586 inside the 620-pixel-high
            // client area.
            this.cmboApplyPropertiesTo.Location = new System.Drawing.Point(7, 586);
            this.cmboApplyPropertiesTo.Name = "cmboApplyPropertiesTo";
            // Starts with no selection; SetControlsProperties selects index 0 once both items are
            // added.
            this.cmboApplyPropertiesTo.SelectedIndex = -1;
            this.cmboApplyPropertiesTo.SelectedItem = null;
            this.cmboApplyPropertiesTo.Size = new System.Drawing.Size(288, 23);
            this.cmboApplyPropertiesTo.TabIndex = 15;
            this.cmboApplyPropertiesTo.NonResizableFont = true;
            // Index 0 only sets CurrentTheme and shows no prompt, so selecting it during
            // construction does not open the confirmation.
            this.cmboApplyPropertiesTo.ComboBox_SelectedIndexChanged += new CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged);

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
            // grpOptions
            // 
            this.grpOptions.BackColor = System.Drawing.Color.Transparent;
            this.grpOptions.FlatStyle = FlatStyle.Flat;
            // The group box starts at x 191, just right of the list (x 10 plus width 175 gives
            // 185). Its width of 511 ends it at 702, 8 pixels from the right edge.
            this.grpOptions.Location = new System.Drawing.Point(191, 39);
            this.grpOptions.Margin = new System.Windows.Forms.Padding(0);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Padding = new System.Windows.Forms.Padding(0);
            // Every page control copies this size when it is created, so the pages fill the group
            // box.
            this.grpOptions.Size = new System.Drawing.Size(511, 530);
            this.grpOptions.TabIndex = 11;
            this.grpOptions.TabStop = false;
            this.grpOptions.Text = "";
            // 
            // lstSettings
            // 
            this.lstSettings.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
            this.lstSettings.BorderStyle = BorderStyle.None;
            this.lstSettings.ItemWidth = 0;
            this.lstSettings.Location = new System.Drawing.Point(10, 39);
            this.lstSettings.MultiSelect = false;
            this.lstSettings.Name = "lstSettings";
            this.lstSettings.Padding = new System.Windows.Forms.Padding(4);
            this.lstSettings.SelectedIndex = -1;
            this.lstSettings.SelectedItem = null;
            this.lstSettings.ShowTick = false;
            this.lstSettings.ShowVerticalScroll = true;
            this.lstSettings.Size = new System.Drawing.Size(175, 530);
            this.lstSettings.TabIndex = 10;
            this.lstSettings.TickDisplayMode = TickDisplayMode.SelectedOnly;
            this.lstSettings.TickImage = null;
            this.lstSettings.NonResizableFont = true;

            this.Controls.Add(this.cmboApplyPropertiesTo);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpOptions);
            this.Controls.Add(this.lstSettings);
            ResumeLayout(false);
            PerformLayout();
        }

        private void SetControlsDirection()
        {
            // Mirroring is used only for the Arabic interface; otherwise the default direction
            // stays.
            if (!GlobalFlags.IsArabic) return;
            this.RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            this.TitleText = TcTextTranslation.ArabizingFormText("Properties");
            btnOK.Text = TcTextTranslation.ArabizingFormText("OK");
            btnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel");
        }

        private void SetControlsProperties()
        {
            lstSettings.Width = lstSettings.Width;

            // These keys are what LstSettings_CurCellChanged switches on and what CurrentTab looks
            // up. Renaming one here without renaming the other leaves that page unreachable.
            this.AddNewWatchListToAvailableWatchlist("EditColumns", TcTextTranslation.ArabizingFormText("Edit Columns"), ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_EditColumns);
            this.AddNewWatchListToAvailableWatchlist("ColumnsColor", TcTextTranslation.ArabizingFormText("Columns Color"), ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_ColumnsColor);
            this.AddNewWatchListToAvailableWatchlist("ColumnsSummary", TcTextTranslation.ArabizingFormText("Columns Summary"), ObtaRia.Main.CurrentTheme.Columns_Summary_Icon);
           
            // Opens on the first entry, Edit Columns.
            lstSettings.SelectedIndex = 0;

            // The insertion order fixes the index mapping: 0 is CurrentTheme and 1 is AllThemes.
            // The combo handler depends on this because it checks only SelectedIndex == 0.
            cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.CurrentTheme), TcTextTranslation.ArabizingFormText("Apply to the current Theme")));
            cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.AllThemes), TcTextTranslation.ArabizingFormText("Apply to all Themes")));

            cmboApplyPropertiesTo.SelectedIndex = 0;
        }

        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic) return;
            // Flips the positions of the listed controls for right-to-left layout. It runs after
            // SetControlsProperties, so the controls are already populated.
            ControlMirroringUtils.MirrorControls(new Control[] { lstSettings, grpOptions, cmboApplyPropertiesTo, btnOK, btnCancel }, false, false);
        }
        #endregion Constructor, Dispose

        /// <summary>
        /// Name becomes the lookup key used by CurrentTab and the page switch, Text is the
        /// translated label, and Image is the themed icon.
        /// </summary>
        void AddNewWatchListToAvailableWatchlist(string settingKey, string settingName, Image img)
        {
            CustomListBoxItem item = new CustomListBoxItem();
            item.Name = settingKey;
            item.Text = settingName;
            item.Image = img;
            this.lstSettings.Items.Add(item);
        }

        /// <summary>
        /// Runs each time a list entry is selected. It saves the state of every page created so
        /// far, re-adds all three pages and reloads them from mProperties, hides them all, then
        /// shows and reloads the selected one. Example: after columns are removed on Edit Columns
        /// and Columns Summary is selected, GetProperties runs first. The summary page is then
        /// refreshed with GetColumnsInfo(mProperties.VisibleColumns), so it reflects the new column
        /// set.
        /// </summary>
        private void LstSettings_CurCellChanged(object sender, CustomListBox.ItemActionEventArgs e)
        {
            string itemKey = e.Item.Name;

            grpOptions.Padding = new System.Windows.Forms.Padding(0);
            grpOptions.Margin = new System.Windows.Forms.Padding(0);

            // Reading the pages before any reload keeps SetProperties or ReloadProperties from
            // replacing edits the user has not yet collected. The null checks skip pages never
            // opened.
            if (this.edtiSelectedColumnsControl != null)
                this.edtiSelectedColumnsControl.GetProperties();

			if (this.columnsColorControl != null)
                this.columnsColorControl.GetProperties();

            if (this.columnsSummaryPropertiesControl != null)
                this.columnsSummaryPropertiesControl.GetProperties();

            // Going through the property getter creates the page on first selection, so all three
            // pages exist after the first page change.
            grpOptions.Controls.Add(ColumnsColorControl);
            this.columnsColorControl.SetProperties();
            this.columnsColorControl.Visible = false;

            grpOptions.Controls.Add(EdtiSelectedColumnsControl);
            this.edtiSelectedColumnsControl.ReloadProperties();
            this.edtiSelectedColumnsControl.Visible = false;

            grpOptions.Controls.Add(ColumnsSummaryPropertiesControl);
            // Summary column info is rebuilt from VisibleColumns each time, so the summary page
            // follows the current visible-column list.
            this.columnsSummaryPropertiesControl.SetProperties(PaperTradingAvailableColumns.Instance.GetColumnsInfo(this.mProperties.VisibleColumns));
            this.columnsSummaryPropertiesControl.Visible = false;

            // Only the matching page is made visible and reloaded a second time; a key not listed
            // leaves every page hidden.
            switch (itemKey)
            {
                case "EditColumns":
                    this.edtiSelectedColumnsControl.Visible = true;
                    this.edtiSelectedColumnsControl.ReloadProperties();
                    break;
                case "ColumnsColor":
                    this.columnsColorControl.Visible = true;
                    this.columnsColorControl.SetProperties();
                    break;
                case "ColumnsSummary":
                    this.columnsSummaryPropertiesControl.Visible = true;
                    this.columnsSummaryPropertiesControl.SetProperties(PaperTradingAvailableColumns.Instance.GetColumnsInfo(this.mProperties.VisibleColumns));
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Index 0 takes effect at once. Any other index needs the user to confirm before the
        /// dialog closes with AllThemes.
        /// </summary>
        private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmboApplyPropertiesTo.SelectedIndex == 0)
            {
                ApplyProperties = ApplyPropertiesTo.CurrentTheme;
                return;
            }

            if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Apply to All Themes"), "", TcTextTranslation.ArabizingFormText("Applying properties to all themes will override all properties that were set differently in each theme.<br/>This action is irreversible. Are you sure?")), this, false) != DialogResult.Yes)
            {
                // Resets to index 0 without raising the selection event again, so this handler is
                // not re-entered and ApplyProperties stays unchanged.
                cmboApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
                cmboApplyPropertiesTo.Refresh();
                return;
            }

            // A new default properties object replaces mProperties, and the pages are not read on
            // this path. The caller receives this new instance together with AllThemes.
            this.mProperties = new clsPaperTradingMyPortfolioProperties();
            ApplyProperties = ApplyPropertiesTo.AllThemes;

            // Setting DialogResult and calling Close ends the modal loop with OK, the same result
            // the OK button gives.
            DialogResult = DialogResult.OK;
            this.Close();
        }
        // Implementation
        #region Implementation

        #region Columns' Color

        private PaperTradingMyPortfolioColumnsColorControl columnsColorControl;

        /// <summary>
        /// Created once and then reused; the page is bound to whatever mProperties holds at the
        /// moment of first access. It sits at the group box origin with the group box size, so it
        /// covers the whole options area.
        /// </summary>
        private PaperTradingMyPortfolioColumnsColorControl ColumnsColorControl
        {
            get
            {
                if (this.columnsColorControl != null) return this.columnsColorControl;

                this.columnsColorControl = new PaperTradingMyPortfolioColumnsColorControl(this.mProperties);
                this.columnsColorControl.Padding = new System.Windows.Forms.Padding(0);
                this.columnsColorControl.Margin = new System.Windows.Forms.Padding(0);
                this.columnsColorControl.Location = new Point(0, 0);
                this.columnsColorControl.Size = grpOptions.Size;
                this.columnsColorControl.BackColor = Color.Transparent;
             
             
                return this.columnsColorControl;
            }
        }

        #endregion Columns' Color

        #region Edit Selected Columns

        /// <summary>
        /// Stays null until the Edit Columns page is first needed; the null checks in the page
        /// switch and OK handler rely on this.
        /// </summary>
        private PaperTradingMyPortfolioEditSelectedColumnsControl edtiSelectedColumnsControl;

        /// <summary>
        /// Built the same way as the columns-color page, sharing mProperties and filling
        /// grpOptions.
        /// </summary>
        private PaperTradingMyPortfolioEditSelectedColumnsControl EdtiSelectedColumnsControl
        {
            get
            {
                if (this.edtiSelectedColumnsControl != null) return this.edtiSelectedColumnsControl;

                this.edtiSelectedColumnsControl = new PaperTradingMyPortfolioEditSelectedColumnsControl(this.mProperties);
                this.edtiSelectedColumnsControl.Padding = new System.Windows.Forms.Padding(0);
                this.edtiSelectedColumnsControl.Margin = new System.Windows.Forms.Padding(0);
                this.edtiSelectedColumnsControl.Location = new Point(0, 0);
                this.edtiSelectedColumnsControl.Size = grpOptions.Size;
                this.edtiSelectedColumnsControl.BackColor = Color.Transparent;


                return this.edtiSelectedColumnsControl;
            }
        }

        #endregion Edit Selected Columns

        #region Columns Summary

        /// <summary>
        /// Stays null until first access through ColumnsSummaryPropertiesControl; the null checks
        /// in the page switch and OK handler rely on this.
        /// </summary>
        ColumnsSummaryPropertiesControl columnsSummaryPropertiesControl;

        /// <summary>
        /// Unlike the other two pages, this one is built from the summary sub-properties plus
        /// column info derived from VisibleColumns at creation time. Later changes to the column
        /// list arrive only through SetProperties.
        /// </summary>
        private ColumnsSummaryPropertiesControl ColumnsSummaryPropertiesControl
        {
            get
            {
                if (columnsSummaryPropertiesControl != null) return columnsSummaryPropertiesControl;

                this.columnsSummaryPropertiesControl = new ColumnsSummaryPropertiesControl(this.mProperties.ColumnsSummaryProperties, PaperTradingAvailableColumns.Instance.GetColumnsInfo(this.mProperties.VisibleColumns));
                this.columnsSummaryPropertiesControl.Padding = new System.Windows.Forms.Padding(0);
                this.columnsSummaryPropertiesControl.Margin = new System.Windows.Forms.Padding(0);
                this.columnsSummaryPropertiesControl.Location = new Point(0, 0);
                this.columnsSummaryPropertiesControl.Size = grpOptions.Size;
                this.columnsSummaryPropertiesControl.BackColor = Color.Transparent;

                return this.columnsSummaryPropertiesControl;
            }
        }

        #endregion Columns Summary

        /// <summary>
        /// Calls GetProperties on each page that was created; pages the user never opened are still
        /// null and are skipped. Setting DialogResult ends the modal dialog with OK.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            if (this.edtiSelectedColumnsControl != null)
                this.edtiSelectedColumnsControl.GetProperties();

            if (this.columnsColorControl != null)
                this.columnsColorControl.GetProperties();

            if (this.columnsSummaryPropertiesControl != null)
                this.columnsSummaryPropertiesControl.GetProperties();

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Ends the dialog with Cancel without calling GetProperties on the pages. GetProperties
        /// calls already made during earlier page switches stay as they were.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        #endregion Implementation
	}
}
