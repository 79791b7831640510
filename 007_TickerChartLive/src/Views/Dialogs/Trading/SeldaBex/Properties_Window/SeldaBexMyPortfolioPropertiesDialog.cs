/*
 * Shows a fixed-size properties dialog for the SeldaBex portfolio list, with a list of three
 * settings pages on the left and a group box on the right that hosts whichever page is selected.
 * The constructor builds the controls, stores the properties object, localizes the text, adds the
 * page entries and selects the first one, then mirrors the layout for Arabic. Each page control is
 * created lazily by a private property, bound to the same properties object, and reloaded from it
 * on every selection change, after the existing pages have had GetProperties called. OK calls
 * GetProperties on every created page once more and sets DialogResult, after which callers read
 * Properties and ApplyProperties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;
using static FenvoVo.ComboDropDown;
using TickerChartLive.Properties;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading.SeldaBex;
using TickerChartLive.Views.Controls.Trading.SeldaBex.Properties_Controls;
using ObtaRia;
using TickerChartLive_Properties;
using TickerChartLive.Views.Controls.ColumnsSummary;


namespace TickerChartLive.Views.Dialogs.Trading.SeldaBex.Properties_Window
{

    public class SeldaBexMyPortfolioPropertiesDialog : CustomDialogBox
    {

        #region fields

        /// <summary>
        /// Properties object passed to the constructor. It is handed to every page control and read
        /// by the selection handler, so it must be set before any page is selected.
        /// </summary>
        private clsSeldaBexMyPortfolioProperties m_properties;
        /// <summary>
        /// Holds two items whose ItemValue is an ApplyPropertiesTo member name, and ApplyProperties
        /// parses that name back.
        /// </summary>
        internal CustomComboBox cmbApplyPropertiesTo;

        #endregion fields

        #region properties

        /// <summary>
        /// Turns the selected combo item back into the enum by parsing its ItemValue, which
        /// SetControlsProperties filled with ApplyPropertiesTo.ToString(). For example, choosing
        /// the second item gives AllMarketWatches. A selected item is needed, and the constructor
        /// selects index 0.
        /// </summary>
        public ApplyPropertiesTo ApplyProperties
        {
            get
            {
                return (ApplyPropertiesTo)Enum.Parse(typeof(ApplyPropertiesTo), ((ExtendedComboBoxItem)this.cmbApplyPropertiesTo.SelectedItem).ItemValue);
            }
        }


        /// <summary>
        /// Selects a page by its item Name, which is the SeldaBexMyPortfolioPropertiesTabs key
        /// given in AddNewWatchListToAvailableWatchlist. A name with no matching item is ignored
        /// and the current page stays.
        /// </summary>
        public string CurrentTab
        {
            set
            {
                if (this.lstSettings.Items.ContainsName(value))
                {
                    this.lstSettings.SelectedItem = this.lstSettings.Items[value];
                }
            }
        }

        /// <summary>
        /// Goes through the lazy ColumnsSummaryPropertiesControl getter, so setting this creates
        /// the summary page if it does not exist yet.
        /// </summary>
        public int ColumnsSummaryCurrentRow
        {
            set
            {
                this.ColumnsSummaryPropertiesControl.CurrentRow = value;
            }
        }

        /// <summary>
        /// Like ColumnsSummaryCurrentRow, this goes through the lazy getter and can create the
        /// summary page.
        /// </summary>
        public string ColumnsSummaryCurrentColumn
        {
            set
            {
                this.ColumnsSummaryPropertiesControl.CurrentColumn = value;
            }
        }
        /// <summary>
        /// Returns the same instance that was passed in, not a copy, so it reflects whatever the
        /// pages' GetProperties calls wrote into it.
        /// </summary>
        public clsSeldaBexMyPortfolioProperties Properties
        {
            get
            {
                return m_properties;
            }
        }
        #endregion properties
        #region ctor
        /// <summary>
        /// The order matters. Controls must exist before their text and items are set. m_properties
        /// is assigned before SetControlsProperties selects the first page, because the selection
        /// handler builds pages from it. UpdateLayout mirrors only after everything is placed.
        /// </summary>
        public SeldaBexMyPortfolioPropertiesDialog(clsSeldaBexMyPortfolioProperties properties)
            : base()
        {
            TickerChartLive.Properties.Settings.Default.CheckLicense();
            this.AutoScaleMode = AutoScaleMode.None;
            this.StartPosition = FormStartPosition.CenterParent;
            // InitializeComponent sets the 710x620 client size, and InitDesigner then places the
            // controls inside it.
            InitializeComponent();
            InitDesigner();
            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.m_properties = properties;
            SetControlsDirection();
            SetControlsText();
            SetControlsProperties();
            this.UpdateLayout();
        }
        #endregion ctor

        #region Init
        internal CustomLabel lblApplyPropertiesTo;
        internal CustomButton btnOK;
        internal CustomButton btnCancel;
        internal CustomGroupBox pnlMarketWatchSettings;
        internal CustomListBox lstSettings;

        //Required by the Windows Form Designer
        private SeldaBexMyPortfolioColumnsColorControl pnlColumnsColorControl;
        private SeldaBexMyPortfolioEditSelectedColumnsControl pnlEditSelectedColumnsControl;
        private ColumnsSummaryPropertiesControl pnlColumnsSummaryControl;

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Creates the controls and wires their handlers in code. The literal texts set here are
        /// overwritten by SetControlsText during construction.
        /// </summary>
        private void InitDesigner()
        {
            this.cmbApplyPropertiesTo = new CustomComboBox(null);
            lblApplyPropertiesTo = new CustomLabel();
            btnOK = new CustomButton();
            // Handlers are attached before any selection is made, so setting SelectedIndex later
            // in SetControlsProperties reaches LstSettings_CurCellChanged.
            btnOK.Click += BtnOK_Click;
            this.btnCancel = new CustomButton();
            btnCancel.Click += BtnCancel_Click;
            this.pnlMarketWatchSettings = new CustomGroupBox();
            this.lstSettings = new CustomListBox();
            this.lstSettings.ItemSelected += LstSettings_CurCellChanged;

            // Layout is suspended while the six controls are configured and added, then resumed
            // once at the end.
            this.SuspendLayout();

            this.cmbApplyPropertiesTo.BackColor = Color.Transparent;
            this.cmbApplyPropertiesTo.Location = new Point(141, 584);
            this.cmbApplyPropertiesTo.Name = "cmbApplyPropertiesTo";
            // The combo starts empty with nothing selected; SetControlsProperties adds its two
            // items and selects the first.
            this.cmbApplyPropertiesTo.SelectedIndex = -1;
            this.cmbApplyPropertiesTo.SelectedItem = null;
            this.cmbApplyPropertiesTo.Size = new Size(288, 24);
            this.cmbApplyPropertiesTo.TabIndex = 15;
            this.cmbApplyPropertiesTo.NonResizableFont = true;

            this.lblApplyPropertiesTo.AutoSize = true;
            this.lblApplyPropertiesTo.BackColor = Color.Transparent;
            this.lblApplyPropertiesTo.Location = new Point(7, 588);
            this.lblApplyPropertiesTo.Name = "lblApplyPropertiesTo";
            this.lblApplyPropertiesTo.Size = new Size(128, 18);
            this.lblApplyPropertiesTo.TabIndex = 14;
            this.lblApplyPropertiesTo.Text = "طبق خصائص على:";
            this.lblApplyPropertiesTo.NonResizableFont = true;

            this.btnOK.Text = "موافق";
            this.btnOK.Location = new Point(546, 585);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 22);
            this.btnOK.TabIndex = 13;
            this.btnOK.NonResizableFont = true;

            this.btnCancel.Text = "إلغاء";
            this.btnCancel.Location = new Point(627, 585);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 22);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.NonResizableFont = true;

            this.pnlMarketWatchSettings.BackColor = Color.Transparent;
            this.pnlMarketWatchSettings.FlatStyle = FlatStyle.Flat;
            // The group box spans x 191 to 702 and the list spans 10 to 185, leaving a 6-pixel
            // gap. Cancel at 627 + 75 also ends at 702, so the right edges line up within the
            // 710-wide client area.
            this.pnlMarketWatchSettings.Location = new Point(191, 39);
            this.pnlMarketWatchSettings.Margin = new Padding(0);
            this.pnlMarketWatchSettings.Name = "pnlMarketWatchSettings";
            this.pnlMarketWatchSettings.Padding = new Padding(0);
            this.pnlMarketWatchSettings.Size = new Size(511, 530);
            this.pnlMarketWatchSettings.TabIndex = 11;
            this.pnlMarketWatchSettings.TabStop = false;
            this.pnlMarketWatchSettings.Text = "...";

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


            this.Controls.Add(this.cmbApplyPropertiesTo);
            this.Controls.Add(this.lblApplyPropertiesTo);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.pnlMarketWatchSettings);
            this.Controls.Add(this.lstSettings);

            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Init

        #region Controls logic
        /// <summary>
        /// Only switches the form to right-to-left for Arabic; control positions are mirrored
        /// separately in UpdateLayout.
        /// </summary>
        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
                return;
            this.RightToLeft = RightToLeft.Yes;
        }

        /// <summary>
        /// Replaces the designer texts with translated ones through ArabizingFormText, passing each
        /// string together with its numeric argument.
        /// </summary>
        private void SetControlsText()
        {
            base.TitleText = TcTextTranslation.ArabizingFormText("خصائص قائمه المحفظه", 0);
            this.lblApplyPropertiesTo.Text = TcTextTranslation.ArabizingFormText("طبق خصائص على:", 38);
            this.btnOK.Text = TcTextTranslation.ArabizingFormText("موافق", 29);
            this.btnCancel.Text = TcTextTranslation.ArabizingFormText("الغاء", 30);
        }

        /// <summary>
        /// Fills the page list and the apply-to combo. The page items must be added before index 0
        /// is selected, and the first one added, EditSelectedColumns, becomes the default page.
        /// </summary>
        private void SetControlsProperties()
        {
            this.lstSettings.Width = this.lstSettings.Width;

            this.AddNewWatchListToAvailableWatchlist(SeldaBexMyPortfolioPropertiesTabs.EditSelectedColumns, TcTextTranslation.ArabizingFormText("تعديل الاعمدة المحددة", 37), Main.CurrentTheme.MarketWatch_Properties_Image_EditColumns);
            this.AddNewWatchListToAvailableWatchlist(SeldaBexMyPortfolioPropertiesTabs.ColumnsColor, TcTextTranslation.ArabizingFormText("لون الاعمدة", 36), Main.CurrentTheme.MarketWatch_Properties_Image_ColumnsColor);
            this.AddNewWatchListToAvailableWatchlist(SeldaBexMyPortfolioPropertiesTabs.ColumnsSummary, TcTextTranslation.ArabizingFormText("ملخص الأعمدة", 0), Main.CurrentTheme.Columns_Summary_Icon);

            //Select first page by default
            this.lstSettings.SelectedIndex = 0;

            // ItemValue is the enum member name, so ApplyProperties can Enum.Parse it. Renaming an
            // ApplyPropertiesTo member keeps the two in step.
            this.cmbApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ApplyPropertiesTo.ActiveMarketWatch.ToString(), TcTextTranslation.ArabizingFormText("طبق على القائمه الحاليه", 39)));
            this.cmbApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ApplyPropertiesTo.AllMarketWatches.ToString(), TcTextTranslation.ArabizingFormText("طبق على جميع القوائم", 40)));
            this.cmbApplyPropertiesTo.SelectedIndex = 0;
        }


        /// <summary>
        /// Runs last in the constructor, so the mirrored positions are based on the final
        /// InitDesigner layout. It does nothing when the UI is not Arabic.
        /// </summary>
        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
                return;
            ControlMirroringUtils.MirrorControls(new Control[] { this.lstSettings, this.pnlMarketWatchSettings, this.lblApplyPropertiesTo, this.cmbApplyPropertiesTo, this.btnOK, this.btnCancel }, false, false);
        }

        /// <summary>
        /// Adds one page entry to the settings list. The Name is the key that CurrentTab and
        /// LstSettings_CurCellChanged compare against, and the Text is only what the user sees.
        /// </summary>
        private void AddNewWatchListToAvailableWatchlist(string settingKey, string settingName, Image img)
        {
            CustomListBoxItem newWatchList = new CustomListBoxItem();
            newWatchList.Name = settingKey;
            newWatchList.Text = settingName;
            newWatchList.Image = img;
            this.lstSettings.Items.Add(newWatchList);
        }
        #endregion Controls logic

        #region events logic
        /// <summary>
        /// Handles each page switch in three phases. It calls GetProperties on the pages that
        /// already exist, makes sure all three pages exist and are hidden with fresh data, then
        /// shows and reloads only the selected one. An item name that matches no tab key leaves
        /// every page hidden.
        /// </summary>
        private void LstSettings_CurCellChanged(object sender, CustomListBox.ItemActionEventArgs e)
        {
            CustomListBoxItem item = e.Item;
            string itemName = item.Name;

            this.pnlMarketWatchSettings.Padding = new Padding(0);
            this.pnlMarketWatchSettings.Margin = new Padding(0);

            // Null checks are needed because the pages are created lazily. On the very first
            // selection none exist yet, so nothing is gathered.
            if (this.pnlEditSelectedColumnsControl != null)
            {
                this.pnlEditSelectedColumnsControl.GetProperties();
            }
            if (this.pnlColumnsColorControl != null)
            {
                this.pnlColumnsColorControl.GetProperties();
            }
            if (this.pnlColumnsSummaryControl != null)
            {
                this.pnlColumnsSummaryControl.GetProperties();
            }

            // The lazy getters create each page on first use. Adding them here means all three are
            // children of the group box after any selection, and each is refreshed and hidden
            // before the chosen one is shown.
            this.pnlMarketWatchSettings.Controls.Add(this.ColumnsColorPropertiesControl);
            this.pnlColumnsColorControl.SetProperties();
            this.pnlColumnsColorControl.Visible = false;

            this.pnlMarketWatchSettings.Controls.Add(this.EditSelectedColumnsControl);
            this.pnlEditSelectedColumnsControl.ReloadProperties();
            this.pnlEditSelectedColumnsControl.Visible = false;

            this.pnlMarketWatchSettings.Controls.Add(this.ColumnsSummaryPropertiesControl);
            // Column info is rebuilt from m_properties.VisibleColumns after the edit-columns
            // page's GetProperties above, so the summary page's column list follows the visible
            // columns as they stand at that point.
            this.pnlColumnsSummaryControl.SetProperties(SeldaBexAvailableColumns.Instance.GetColumnsInfo(m_properties.VisibleColumns));
            this.pnlColumnsSummaryControl.Visible = false;

            // Example: choosing the ColumnsColor item makes the colour page visible and reloads
            // it, while the edit and summary pages stay hidden.
            if (itemName.Equals(SeldaBexMyPortfolioPropertiesTabs.ColumnsColor))
            {

                this.pnlColumnsColorControl.Visible = true;
                this.pnlColumnsColorControl.SetProperties();
            }
            else if (itemName.Equals(SeldaBexMyPortfolioPropertiesTabs.EditSelectedColumns))
            {

                this.pnlEditSelectedColumnsControl.Visible = true;
                this.pnlEditSelectedColumnsControl.ReloadProperties();
            }
            else if (itemName.Equals(SeldaBexMyPortfolioPropertiesTabs.ColumnsSummary))
            {

                this.pnlColumnsSummaryControl.Visible = true;
                this.pnlColumnsSummaryControl.SetProperties(SeldaBexAvailableColumns.Instance.GetColumnsInfo(m_properties.VisibleColumns));
            }
        }

        /// <summary>
        /// Creates the colour page once, bound to m_properties and filling the group box from its
        /// top-left corner, then returns the same instance on later calls.
        /// </summary>
        private SeldaBexMyPortfolioColumnsColorControl ColumnsColorPropertiesControl
        {
            get
            {
                if (pnlColumnsColorControl != null)
                    return pnlColumnsColorControl;

                pnlColumnsColorControl = new SeldaBexMyPortfolioColumnsColorControl(m_properties);
                pnlColumnsColorControl.Padding = new Padding(0);
                pnlColumnsColorControl.Margin = new Padding(0);
                pnlColumnsColorControl.Location = new Point(0, 0);
                // Uses the group box size at creation time, so a later change to
                // pnlMarketWatchSettings.Size does not resize a page that already exists.
                pnlColumnsColorControl.Size = this.pnlMarketWatchSettings.Size;
                pnlColumnsColorControl.BackColor = Color.Transparent;
                return pnlColumnsColorControl;


            }
        }

        /// <summary>
        /// Same create-once pattern as the colour page, for the page that edits the selected
        /// columns.
        /// </summary>
        private SeldaBexMyPortfolioEditSelectedColumnsControl EditSelectedColumnsControl
        {
            get
            {
                if (pnlEditSelectedColumnsControl != null)
                    return pnlEditSelectedColumnsControl;

                pnlEditSelectedColumnsControl = new SeldaBexMyPortfolioEditSelectedColumnsControl(m_properties);
                pnlEditSelectedColumnsControl.Padding = new Padding(0);
                pnlEditSelectedColumnsControl.Margin = new Padding(0);
                pnlEditSelectedColumnsControl.Location = new Point(0, 0);
                pnlEditSelectedColumnsControl.Size = this.pnlMarketWatchSettings.Size;
                pnlEditSelectedColumnsControl.BackColor = Color.Transparent;
                return pnlEditSelectedColumnsControl;

            }
        }

        /// <summary>
        /// Same create-once pattern. The summary page also gets the summary settings and the column
        /// info for the currently visible columns when it is constructed.
        /// </summary>
        private ColumnsSummaryPropertiesControl ColumnsSummaryPropertiesControl
        {
            get
            {
                if (pnlColumnsSummaryControl != null)
                {
                    return pnlColumnsSummaryControl;
                }

                // The column info is read once here; LstSettings_CurCellChanged later passes
                // updated info through SetProperties.
                pnlColumnsSummaryControl = new ColumnsSummaryPropertiesControl(m_properties.ColumnsSummaryProperties, SeldaBexAvailableColumns.Instance.GetColumnsInfo(m_properties.VisibleColumns));
                pnlColumnsSummaryControl.Padding = new Padding(0);
                pnlColumnsSummaryControl.Margin = new Padding(0);
                pnlColumnsSummaryControl.Location = new Point(0, 0);
                pnlColumnsSummaryControl.Size = pnlMarketWatchSettings.Size;
                pnlColumnsSummaryControl.BackColor = Color.Transparent;
                return pnlColumnsSummaryControl;
            }
        }


        /// <summary>
        /// Commits the edit-columns, colour and summary pages into m_properties.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            // Null checks cover the case where no page was ever selected and so none were created.
            // Normally the constructor's default selection has already created all three.
            if (this.pnlEditSelectedColumnsControl != null)
            {
                this.pnlEditSelectedColumnsControl.GetProperties();
            }
            if (this.pnlColumnsColorControl != null)
            {
                this.pnlColumnsColorControl.GetProperties();
            }
            if (this.pnlColumnsSummaryControl != null)
            {
                this.pnlColumnsSummaryControl.GetProperties();
            }

            // Setting DialogResult closes a dialog shown with ShowDialog, and the caller then
            // reads Properties and ApplyProperties.
            DialogResult = DialogResult.OK;
        }


        /// <summary>
        /// Skips the GetProperties calls that OK makes. State already gathered by GetProperties on
        /// earlier page switches is not undone here.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #endregion events logic

        #region disposing

        /// <summary>
        /// Frees the designer component container, if one exists, only on explicit disposal, then
        /// lets the base form dispose its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion disposing
        #region Windows Form Designer generated code
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // TDCSettings
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(710, 620);
            this.MaximumSize = new Size(1920, 1040);
            this.Name = "TDCSettings";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion Windows Form Designer generated code
    }
}
