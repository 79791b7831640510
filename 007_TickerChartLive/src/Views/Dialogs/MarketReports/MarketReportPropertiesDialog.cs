/*
 * Hosts a fixed-size preferences dialog for one market report's clsMarketReportProperties, with a
 * list of three setting pages on the left and the active page shown inside a group box. The
 * constructor builds the controls, then fills in translated text and items, then mirrors positions
 * in Arabic mode. Pages are created lazily on first use and all share the same properties object.
 * Whenever the list selection changes or OK is pressed, each page already built gets GetProperties
 * called first. The combo box at the bottom sets the ApplyPropertiesTo scope, or, through a
 * separate dialog, replaces the properties object with a newly constructed one and closes with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using FenvoVo.CustomControls;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.CustomControls.CustomButton;

using TickerChartLive.Services.AvailableColumns;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.MarketReports;
using TickerChartLive.Views.Controls.MarketReports;
using TickerChartLive.Views.Controls.ColumnsSummary;
using TickerChartLive.Views.Dialogs.RestoreScreenPropertiesToDefault;

using TickerChartLive_Properties;

namespace TickerChartLive.Views.Dialogs.MarketReports
{
    /// <summary>
    /// Controls are built in code: InitializeComponent sets only form-level values, and
    /// InitDesigner creates, wires and places the child controls.
    /// </summary>
    public class MarketReportPropertiesDialog : CustomDialogBox
    {
        #region Variables Declaration

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Scope the edited properties apply to; it changes only through the ApplyProperties
        /// setter, which the constructor and the combo box handler use.
        /// </summary>
        private ApplyPropertiesTo mAppPropertiesTo = ApplyPropertiesTo.Tab;

        /// <summary>
        /// Properties object shared with every page. The restore-to-default path replaces this
        /// reference, so after that Properties returns a different object than the one passed to
        /// the constructor.
        /// </summary>
        private clsMarketReportProperties mMarketReportPropertiesTemp;

        /// <summary>
        /// Column descriptions for the report type's visible columns; the columns summary page
        /// receives this array both when built and on every refresh.
        /// </summary>
        private AvailableColumnInfo[] mAvailableColumnsInfo;

        /// <summary>
        /// Navigation list whose item names ("ColumnsColor", "GeneralSettings", "ColumnsSummary")
        /// are matched by the selection handler and by CurrentTab.
        /// </summary>
        private CustomListBox lstSettings;

        private CustomGroupBox grpSettings;

        private CustomComboBox cmboApplyPropertiesTo;

        private CustomButton btnOK;

        private CustomButton btnCancel;

        /// <summary>
        /// Each page field stays null until its lazy property first runs, so null means the page
        /// was never built and its GetProperties call is skipped.
        /// </summary>
        private MarketReportsColumnsColorControl mColumnsColorControl;

        private MarketReportsGeneralSettingsControl mGeneralSettingsControl;

        private ColumnsSummaryPropertiesControl mColumnsSummaryPropertiesControl;

        #endregion

        #region Implementation

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing ) {
                if( components != null ) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.AutoScaleDimensions = new SizeF( 6F, 13F );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size( 710, 620 );
            this.MaximizeBox = false;
            this.MaximumSize = new Size( 1920, 1040 );
            this.MinimizeBox = false;
            this.Name = "PreferencesDialog";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Preferences";

            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Index 0 in the combo box maps to Tab and index 1 to Screen; the restore path instead
        /// copies the value chosen in the restore dialog.
        /// </summary>
        public ApplyPropertiesTo ApplyProperties
        {
            get { return mAppPropertiesTo; }
            set { mAppPropertiesTo = value; }
        }

        /// <summary>
        /// Returns the current reference, which is the constructor argument unless the restore
        /// option was confirmed.
        /// </summary>
        public clsMarketReportProperties Properties
        {
            get { return mMarketReportPropertiesTemp; }
        }

        /// <summary>
        /// Sets the tab to be selected.
        /// </summary>
        /// <value>The current tab.</value>
        public string CurrentTab
        {
            set {
                // An unknown name is ignored, leaving the current selection unchanged.
                if( lstSettings.Items.ContainsName( value ) ) {
                    lstSettings.SelectedItem = lstSettings.Items[ value ];
                }
            }
        }

        /// <summary>
        /// Going through the lazy property means setting this builds the columns summary page if it
        /// does not exist yet.
        /// </summary>
        public int ColumnsSummaryCurrentRow
        {
            set {
                ColumnsSummaryPropertiesControl.CurrentRow = value;
            }
        }

        /// <summary>
        /// Like ColumnsSummaryCurrentRow, this builds the columns summary page on demand before
        /// passing the value on.
        /// </summary>
        public string ColumnsSummaryCurrentColumn
        {
            set {
                ColumnsSummaryPropertiesControl.CurrentColumn = value;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public MarketReportPropertiesDialog( clsMarketReportProperties properties )
        {
            // InitDesigner must run before the Set... methods below, since they use the controls
            // it creates.
            InitializeComponent();
            InitDesigner();

            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.StartPosition = FormStartPosition.CenterParent;

            mMarketReportPropertiesTemp = properties;
            // Each dialog opens with the current-tab scope, matching combo box index 0 selected
            // later.
            ApplyProperties = ApplyPropertiesTo.Tab; // always on tab

            // Get columns info
            mAvailableColumnsInfo = AvailableColumnsService.Instance.GetColumnsInfo(
                MarketReports_VisibleColumns.Instance.GetVisibleColumns( mMarketReportPropertiesTemp.ReportType ) );

            // mAvailableColumnsInfo is already assigned at this point; the columns summary page
            // reads it when built, and the list receives its first selection inside
            // SetControlsProperties.
            SetControlsDirection();
            SetControlsText();
            SetControlsProperties();
            UpdateLayout();
        }

        /// <summary>
        /// Creates the five child controls, wires list selection, combo box and button events, and
        /// places them at fixed pixel positions: list at x 10 with width 175, group box at x 191
        /// with width 511, both 530 high, and the combo box and buttons in a row below at y 584 to
        /// 585.
        /// </summary>
        private void InitDesigner()
        {
            lstSettings = new CustomListBox();
            lstSettings.ItemSelected += LstSettings_CurCellChanged;

            grpSettings = new CustomGroupBox();

            cmboApplyPropertiesTo = new CustomComboBox( null );

            btnOK = new CustomButton();
            btnOK.Click += BtnOK_Click;

            btnCancel = new CustomButton();
            btnCancel.Click += BtnCancel_Click;

            // Layout stays suspended while properties are set and controls added, then is resumed
            // once at the end.
            base.SuspendLayout();

            // lstSettings
            lstSettings.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
            lstSettings.BorderStyle = BorderStyle.None;
            lstSettings.ItemWidth = 0;
            lstSettings.Location = new Point( 10, 39 );
            lstSettings.MultiSelect = false;
            lstSettings.Name = "lstSettings";
            lstSettings.Padding = new Padding( 4 );
            lstSettings.SelectedIndex = -1;
            lstSettings.SelectedItem = null;
            lstSettings.ShowTick = false;
            lstSettings.ShowVerticalScroll = true;
            lstSettings.Size = new Size( 175, 530 );
            lstSettings.TickDisplayMode = TickDisplayMode.SelectedOnly;
            lstSettings.TickImage = null;
            lstSettings.NonResizableFont = true;

            // grpSettings
            grpSettings.BackColor = Color.Transparent;
            grpSettings.FlatStyle = FlatStyle.Flat;
            grpSettings.Location = new Point( 191, 39 );
            grpSettings.Margin = new Padding( 0 );
            grpSettings.Name = "grpSettings";
            grpSettings.Padding = new Padding( 0 );
            grpSettings.Size = new Size( 511, 530 );
            grpSettings.TabStop = false;
            grpSettings.Text = "Settings";

            // cmboApplyPropertiesTo
            cmboApplyPropertiesTo.BackColor = Color.Transparent;
            cmboApplyPropertiesTo.Location = new Point( 7, 584 );
            cmboApplyPropertiesTo.Name = "cmboApplyPropertiesTo";
            cmboApplyPropertiesTo.SelectedIndex = -1;
            cmboApplyPropertiesTo.SelectedItem = null;
            cmboApplyPropertiesTo.Size = new Size( 288, 24 );
            cmboApplyPropertiesTo.NonResizableFont = true;
            cmboApplyPropertiesTo.ComboBox_SelectedIndexChanged += CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged;

            // btnOK
            btnOK.Location = new Point( 546, 585 );
            btnOK.Name = "btnOK";
            btnOK.Size = new Size( 75, 22 );
            btnOK.NonResizableFont = true;

            // btnCancel
            btnCancel.Location = new Point( 627, 585 );
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size( 75, 22 );
            btnCancel.NonResizableFont = true;

            // The setting pages are not added here; the selection handler adds them inside
            // grpSettings.
            base.Controls.Add( lstSettings );
            base.Controls.Add( grpSettings );
            base.Controls.Add( cmboApplyPropertiesTo );
            base.Controls.Add( btnOK );
            base.Controls.Add( btnCancel );

            base.ResumeLayout( false );
            base.PerformLayout();
        }

        #endregion

        #region Set Controls Properties & Translation

        /// <summary>
        /// Only Arabic mode changes direction; otherwise the form keeps its inherited RightToLeft.
        /// </summary>
        private void SetControlsDirection()
        {
            if( !Common.GlobalFlags.IsArabic ) {
                return;
            }

            this.RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            base.TitleText = TcTextTranslation.ArabizingFormText( "Preferences", 1 );

            btnOK.Text = TcTextTranslation.ArabizingFormText( "OK", 29 );
            btnCancel.Text = TcTextTranslation.ArabizingFormText( "Cancel", 30 );
        }

        /// <summary>
        /// Adds the three page entries with translated captions and theme icons, then the three
        /// combo box options.
        /// </summary>
        private void SetControlsProperties()
        {
            lstSettings.Width = lstSettings.Width;
            this.AddNewWatchListToAvailableWatchlist( "ColumnsColor", TcTextTranslation.ArabizingFormText( "Add Remove Colours", 36 ), ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_ColumnsColor );
            this.AddNewWatchListToAvailableWatchlist( "GeneralSettings", TcTextTranslation.ArabizingFormText( "General Settings", 3 ), ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_EditColumns );
            this.AddNewWatchListToAvailableWatchlist( "ColumnsSummary", TcTextTranslation.ArabizingFormText( "Columns Summary", 0 ), ObtaRia.Main.CurrentTheme.Columns_Summary_Icon );
            // Index 0 makes "ColumnsColor" the initially selected page.
            lstSettings.SelectedIndex = 0;

            // The first two items use the enum converted to text as their key. The third uses a
            // plain string and is handled by the combo box handler's else branch, which opens the
            // restore dialog instead of setting a scope.
            cmboApplyPropertiesTo.Items.Add( new Common.ExtendedComboBoxItem( Common.ConversionUtils.ToString( ApplyPropertiesTo.Tab ), TcTextTranslation.ArabizingFormText( "Apply to the current tab only", 39 ) ) );
            cmboApplyPropertiesTo.Items.Add( new Common.ExtendedComboBoxItem( Common.ConversionUtils.ToString( ApplyPropertiesTo.Screen ), TcTextTranslation.ArabizingFormText( "Apply to all tabs", 40 ) ) );
            cmboApplyPropertiesTo.Items.Add( new Common.ExtendedComboBoxItem( "Restore Screen Properties to Default", TcTextTranslation.ArabizingFormText( "Restore Screen Properties to Default...", 88 ) ) );
            // Starts on the Tab option, matching the value set in the constructor.
            cmboApplyPropertiesTo.SelectedIndex = 0;
        }

        private void UpdateLayout()
        {
            if( !Common.GlobalFlags.IsArabic ) {
                return;
            }

            // Repositions only the listed controls for right-to-left layout; the pages created
            // later are not in this array.
            Common.ControlMirroringUtils.MirrorControls( new Control[] { lstSettings, grpSettings, cmboApplyPropertiesTo, btnOK, btnCancel }, false, false );
        }

        #endregion

        #region Events

        /// <summary>
        /// Adds one page entry to the settings list; settingKey becomes the item Name that the
        /// selection handler switches on.
        /// </summary>
        private void AddNewWatchListToAvailableWatchlist( String settingKey, string settingName, Image img )
        {
            CustomListBoxItem item = new CustomListBoxItem();
            item.Name = settingKey;
            item.Text = settingName;
            item.Image = img;
            lstSettings.Items.Add( item );
        }

        /// <summary>
        /// Runs on each list selection. Calls GetProperties on every page already built, makes sure
        /// all three pages exist, sit in grpSettings and have been refreshed, and hides them. It
        /// then shows and refreshes only the page matching the selected name. Example: choosing
        /// "GeneralSettings" ends with that page visible and the colors and columns summary pages
        /// hidden.
        /// </summary>
        private void LstSettings_CurCellChanged( object sender, CustomListBox.ItemActionEventArgs e )
        {
            // read selected item
            string curCell = e.Item.Name;

            grpSettings.Padding = new Padding( 0 );
            grpSettings.Margin = new Padding( 0 );

            // These calls come before any page is refreshed below, so each built page's
            // GetProperties runs before its SetProperties or ReloadProperties is called again.
            if( mColumnsColorControl != null ) {
                mColumnsColorControl.GetProperties();
            }

            if( mGeneralSettingsControl != null ) {
                mGeneralSettingsControl.GetProperties();
            }

            if( mColumnsSummaryPropertiesControl != null ) {
                mColumnsSummaryPropertiesControl.GetProperties();
            }

            // Colors Control
            mColumnsColorControl = ColumnsColorControl;
            // The lazy property builds the page on first use; later selections reuse the same
            // instance.
            grpSettings.Controls.Add( mColumnsColorControl );
            mColumnsColorControl.SetProperties();
            mColumnsColorControl.Visible = false;

            // General Settings Control
            mGeneralSettingsControl = GeneralSettingsControl;
            grpSettings.Controls.Add( mGeneralSettingsControl );
            mGeneralSettingsControl.ReloadProperties();
            mGeneralSettingsControl.Visible = false;

            // Columns Summary Settings Control
            mColumnsSummaryPropertiesControl = ColumnsSummaryPropertiesControl;
            grpSettings.Controls.Add( mColumnsSummaryPropertiesControl );
            mColumnsSummaryPropertiesControl.SetProperties( mAvailableColumnsInfo );
            mColumnsSummaryPropertiesControl.Visible = false;

            // Select the right control to show
            switch( curCell ) {
                // A name matching no case leaves all three pages hidden.
                case "ColumnsColor":
                    mColumnsColorControl.Visible = true;
                    mColumnsColorControl.SetProperties();
                    break;

                case "GeneralSettings":
                    mGeneralSettingsControl.Visible = true;
                    mGeneralSettingsControl.ReloadProperties();
                    break;

                case "ColumnsSummary":
                    mColumnsSummaryPropertiesControl.Visible = true;
                    mColumnsSummaryPropertiesControl.SetProperties( mAvailableColumnsInfo );
                    break;
            }
        }

        /// <summary>
        /// Example: picking "Apply to all tabs" (index 1) sets Screen. Picking the third item and
        /// then dismissing the restore dialog without OK returns both the scope and the combo box
        /// to Tab, even if Screen was chosen before.
        /// </summary>
        private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged( object sender, EventArgs e )
        {
            if( cmboApplyPropertiesTo.SelectedIndex == 0 ) {
                ApplyProperties = ApplyPropertiesTo.Tab;
            } else if( cmboApplyPropertiesTo.SelectedIndex == 1 ) {
                ApplyProperties = ApplyPropertiesTo.Screen;
            } else {
                RestorePropertiestoDefaultDialog restorePropertiestoDefaultDialog = new RestorePropertiestoDefaultDialog();
                if( restorePropertiestoDefaultDialog.ShowDialog() != DialogResult.OK ) {
                    ApplyProperties = ApplyPropertiesTo.Tab;
                    cmboApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
                    cmboApplyPropertiesTo.Refresh();
                    return;
                }

                // On a confirmed restore, the edited object is dropped for a newly constructed
                // one, the scope comes from the restore dialog, and the form closes with OK
                // without calling GetProperties on the pages.
                mMarketReportPropertiesTemp = new clsMarketReportProperties();
                ApplyProperties = restorePropertiestoDefaultDialog.ApplyProperties; // copy
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Builds the colors page once, bound to the current properties object, placed at the group
        /// box origin with the group box size so it fills it.
        /// </summary>
        private MarketReportsColumnsColorControl ColumnsColorControl
        {
            get {
                if( mColumnsColorControl != null ) {
                    return mColumnsColorControl;
                }

                mColumnsColorControl = new MarketReportsColumnsColorControl( mMarketReportPropertiesTemp );
                mColumnsColorControl.Padding = new Padding( 0 );
                mColumnsColorControl.Margin = new Padding( 0 );
                mColumnsColorControl.Location = new Point( 0, 0 );
                mColumnsColorControl.Size = grpSettings.Size;
                mColumnsColorControl.BackColor = Color.Transparent;
                return mColumnsColorControl;
            }
        }

        /// <summary>
        /// Same lazy pattern for the general settings page, bound to the current properties object.
        /// </summary>
        private MarketReportsGeneralSettingsControl GeneralSettingsControl
        {
            get {
                if( mGeneralSettingsControl != null ) {
                    return mGeneralSettingsControl;
                }

                mGeneralSettingsControl = new MarketReportsGeneralSettingsControl( mMarketReportPropertiesTemp );
                mGeneralSettingsControl.Padding = new Padding( 0 );
                mGeneralSettingsControl.Margin = new Padding( 0 );
                mGeneralSettingsControl.Location = new Point( 0, 0 );
                mGeneralSettingsControl.Size = grpSettings.Size;
                mGeneralSettingsControl.BackColor = Color.Transparent;
                return mGeneralSettingsControl;
            }
        }

        /// <summary>
        /// Same lazy pattern, but this page takes the ColumnsSummaryProperties part of the
        /// properties object together with mAvailableColumnsInfo, so that array must be set before
        /// first access.
        /// </summary>
        private ColumnsSummaryPropertiesControl ColumnsSummaryPropertiesControl
        {
            get {
                if( mColumnsSummaryPropertiesControl != null ) {
                    return mColumnsSummaryPropertiesControl;
                }
                mColumnsSummaryPropertiesControl = new ColumnsSummaryPropertiesControl(
                    mMarketReportPropertiesTemp.ColumnsSummaryProperties, mAvailableColumnsInfo );
                mColumnsSummaryPropertiesControl.Padding = new Padding( 0 );
                mColumnsSummaryPropertiesControl.Margin = new Padding( 0 );
                mColumnsSummaryPropertiesControl.Location = new Point( 0, 0 );
                mColumnsSummaryPropertiesControl.Size = grpSettings.Size;
                mColumnsSummaryPropertiesControl.BackColor = Color.Transparent;
                return mColumnsSummaryPropertiesControl;
            }
        }

        /// <summary>
        /// Calls GetProperties on each page that exists, in the same order as the selection
        /// handler, before reporting OK; pages that were never opened are skipped.
        /// </summary>
        private void BtnOK_Click( object sender, EventArgs e )
        {
            if( mColumnsColorControl != null ) {
                mColumnsColorControl.GetProperties();
            }

            if( mGeneralSettingsControl != null ) {
                mGeneralSettingsControl.GetProperties();
            }

            if( mColumnsSummaryPropertiesControl != null ) {
                ColumnsSummaryPropertiesControl.GetProperties();
            }

            // Setting DialogResult on a modal form closes it, so callers see OK from ShowDialog.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Reports Cancel without calling GetProperties on any page.
        /// </summary>
        private void BtnCancel_Click( object sender, EventArgs e )
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        #endregion
    }
}
