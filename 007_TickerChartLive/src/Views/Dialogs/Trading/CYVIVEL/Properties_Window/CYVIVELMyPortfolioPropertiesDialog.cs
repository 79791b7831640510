/*
 * Shows a portfolio properties dialog: a list on the left offers three settings pages (edit
 * columns, columns color, columns summary), and the matching page control is shown in the group
 * box on the right. The page controls are created lazily on first use, and each is given the same
 * properties object the constructor received. Every list selection first asks each existing page
 * to GetProperties, then reloads all pages and shows only the chosen one. OK does the same
 * collection and returns DialogResult.OK, so the caller can read Properties. Picking the
 * all-widgets entry in the apply-to combo asks for confirmation, then swaps in a fresh default
 * properties object and closes with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.Forms.MessageBox.Service;
using ObtaRia;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Views.Controls.Trading.CYVIVEL.Properties_Controls;
using TickerChartLive.Views.Controls.ColumnsSummary;
using TickerChartLive.Services.Trading.CYVIVEL;
using TickerChartLive_Properties;

namespace TickerChartLive.Views.Dialogs.Trading.CYVIVEL.Properties_Window
{
    /// <summary>
    /// Dialog for CYVIVEL My Portfolio Properties
    /// </summary>

    public class CYVIVELMyPortfolioPropertiesDialog : CustomDialogBox
    {
        #region Private Members

        /// <summary>
        /// Defaults to CurrentWindow in the constructor and is set back to CurrentWindow whenever
        /// combo index 0 is chosen; callers read it through ApplyProperties.
        /// </summary>
        private ApplyPropertiesTo m_ApplyProperties;
        /// <summary>
        /// The properties object the dialog edits; each lazily built page control receives this
        /// instance in its constructor. It is replaced by a new default instance when the user
        /// confirms the all-widgets option.
        /// </summary>
        private clsCYVIVELMyPortfolioProperties m_Properties;

        internal CustomComboBox m_CmboApplyPropertiesTo;
        internal CustomButton m_BtnOK;
        internal CustomButton m_BtnCancel;
        internal CustomGroupBox m_GrpProperties;
        internal CustomListBox lstSettings;

        /// <summary>
        /// Null until first requested through the matching lazy property below; the null checks in
        /// the selection handler and BtnOK_Click use this so pages never built are not asked for
        /// values.
        /// </summary>
        private CYVIVELMyPortfolioColumnsColorControl m_ColumnsColorControl;
        private CYVIVELMyPortfolioEditSelectedColumnsControl m_EditSelectedColumnsControl;
        private ColumnsSummaryPropertiesControl m_SummaryColumnsControl;

        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion // Private Members

        #region Public Properties

        /// <summary>
        /// Whether or not to apply the properties to all opened windows
        /// </summary>

        public ApplyPropertiesTo ApplyProperties
        {
            get { return m_ApplyProperties; }
            set { m_ApplyProperties = value; }
        }

        /// <summary>
        /// Sets the current tab (Edit Columns, Columns Color, Columns Summary)
        /// </summary>

        public string CurrentTab
        {
            set
            {
                // The value must match one of the item keys added in SetControlsProperties, such
                // as "ColumnsColor"; an unknown name is silently ignored and the selection stays
                // as it was.
                if (lstSettings.Items.ContainsName(value))
                {
                    lstSettings.SelectedItem = lstSettings.Items[value];
                }
            }
        }

        /// <summary>
        /// Sets the Current Row in the Columns Summary
        /// </summary>
        public int ColumnsSummaryCurrentRow
        {
            // Goes through the lazy getter, so setting this builds the summary control from the
            // current m_Properties if it does not exist yet.
            set { ColumnsSummaryPropertiesControl.CurrentRow = value; }
        }

        /// <summary>
        /// Sets the Current Column in the Columns Summary
        /// </summary>
        public string ColumnsSummaryCurrentColumn
        {
            set { ColumnsSummaryPropertiesControl.CurrentColumn = value; }
        }

        /// <summary>
        /// return the new properties
        /// </summary>

        public clsCYVIVELMyPortfolioProperties Properties
        {
            // Read by the caller after the dialog returns OK; after a confirmed all-widgets reset
            // this is a new default instance, not the one passed to the constructor.
            get { return m_Properties; }
        }

        #endregion // Public Properties

        #region Constructor

        /// <summary>
        /// Constructor CYVIVEL My Portfolio Properties Dialog
        /// </summary>
        /// <param name="properties">CYVIVEL My Portfolio properties</param>

        public CYVIVELMyPortfolioPropertiesDialog(clsCYVIVELMyPortfolioProperties properties)
        {

            this.AutoScaleMode = AutoScaleMode.None;
            this.StartPosition = FormStartPosition.CenterParent;

            //set properties
            InitializeComponent();
            // InitDesigner creates the child controls that SetControlsText, SetControlsProperties
            // and UpdateLayout use, so it must run before them or those calls would hit null
            // fields.
            InitDesigner();

            this.IsResizable = false;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;

            // Assigned before any page control exists, because the lazy getters pass m_Properties
            // to the page constructors.
            m_Properties = properties;
            this.ApplyProperties = ApplyPropertiesTo.CurrentWindow;

            SetControlsDirection();
            SetControlsText();
            SetControlsProperties();
            UpdateLayout();
        }

        #endregion // Constructor

        #region InitializeComponent

        /// <summary>
        /// Initizlize the designer properties
        /// </summary>

        private void InitDesigner()
        {

            // Each control is created only if its field is still null, and its event handler is
            // hooked only at creation, so a control is never subscribed twice.
            if (m_CmboApplyPropertiesTo == null)
            { m_CmboApplyPropertiesTo = new CustomComboBox(); }

            if (m_BtnOK == null)
            {
                m_BtnOK = new CustomButton();
                m_BtnOK.Click += BtnOK_Click;
            }

            if (m_BtnCancel == null)
            {
                m_BtnCancel = new CustomButton();
                m_BtnCancel.Click += BtnCancel_Click;
            }

            if (m_GrpProperties == null)
            { m_GrpProperties = new CustomGroupBox(); }

            if (lstSettings == null)
            {
                lstSettings = new CustomListBox();
                // ItemSelected drives page switching through lstSettings_CurCellChanged.
                lstSettings.ItemSelected += lstSettings_CurCellChanged;
                ;
            }

            // Layout is suspended while positions and sizes are set, then resumed once at the end.
            this.SuspendLayout();

            // Properties For m_CmboApplyPropertiesTo

            this.m_CmboApplyPropertiesTo.BackColor = System.Drawing.Color.Transparent;
            // Positions assume the 710x620 client size set in InitializeComponent. The combo and
            // buttons sit in a bottom strip near y=585, while the list (x 10 to 185) and the group
            // box (x 191 to 702) share top 39 and height 530.
            this.m_CmboApplyPropertiesTo.Location = new System.Drawing.Point(7, 586);
            this.m_CmboApplyPropertiesTo.Name = "comboBox1";
            this.m_CmboApplyPropertiesTo.SelectedIndex = -1;
            this.m_CmboApplyPropertiesTo.SelectedItem = null;
            this.m_CmboApplyPropertiesTo.Size = new System.Drawing.Size(288, 23);
            this.m_CmboApplyPropertiesTo.TabIndex = 15;
            this.m_CmboApplyPropertiesTo.NonResizableFont = true;
            // Selection changes here can open the reset confirmation; see
            // m_CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged.
            this.m_CmboApplyPropertiesTo.ComboBox_SelectedIndexChanged += m_CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged;

            //
            // Properties For m_BtnOK
            //

            this.m_BtnOK.BackColor = System.Drawing.Color.Transparent;
            this.m_BtnOK.Location = new System.Drawing.Point(546, 585);
            this.m_BtnOK.Name = "m_BtnOK";
            this.m_BtnOK.Size = new System.Drawing.Size(75, 22);
            this.m_BtnOK.TabIndex = 13;
            this.m_BtnOK.NonResizableFont = true;


            //
            // Properties For m_BtnCancel
            //

            this.m_BtnCancel.Location = new System.Drawing.Point(627, 585);
            this.m_BtnCancel.Name = "m_BtnCancel";
            this.m_BtnCancel.Size = new System.Drawing.Size(75, 22);
            this.m_BtnCancel.TabIndex = 12;
            this.m_BtnCancel.NonResizableFont = true;

            //
            // Properties For m_GrpProperties
            //

            this.m_GrpProperties.BackColor = Color.Transparent;
            this.m_GrpProperties.FlatStyle = FlatStyle.Flat;
            this.m_GrpProperties.Location = new System.Drawing.Point(191, 39);
            this.m_GrpProperties.Margin = new Padding(0);
            this.m_GrpProperties.Name = "details_Group";
            this.m_GrpProperties.Padding = new Padding(0);
            // This size is copied to each page control in the lazy getters, so a page fills the
            // whole group box from its top-left corner.
            this.m_GrpProperties.Size = new System.Drawing.Size(511, 530);
            this.m_GrpProperties.TabIndex = 11;
            this.m_GrpProperties.TabStop = false;
            this.m_GrpProperties.Text = "Properties";

            //
            // Properties For lstSettings
            //

            this.lstSettings.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
            this.lstSettings.BorderStyle = BorderStyle.None;
            this.lstSettings.ItemWidth = 0;
            this.lstSettings.Location = new System.Drawing.Point(10, 39);
            this.lstSettings.MultiSelect = false;
            this.lstSettings.Name = "lstPortfolioProps";
            this.lstSettings.Padding = new System.Windows.Forms.Padding(4);
            this.lstSettings.SelectedIndex = -1;
            this.lstSettings.SelectedItem = null;
            this.lstSettings.ShowTick = false;
            this.lstSettings.ShowVerticalScroll = true;
            this.lstSettings.Size = new System.Drawing.Size(175, 530);
            this.lstSettings.TabIndex = 10;
            this.lstSettings.TickDisplayMode = FenvoVo.CustomControls.TickDisplayMode.SelectedOnly;
            this.lstSettings.TickImage = null;
            this.lstSettings.NonResizableFont = true;
            //
            // CYVIVELMyPortfolioPropertiesDialog
            //

            base.Controls.Add(this.m_CmboApplyPropertiesTo);
            base.Controls.Add(this.m_BtnOK);
            base.Controls.Add(this.m_BtnCancel);
            base.Controls.Add(this.m_GrpProperties);
            base.Controls.Add(this.lstSettings);

            // ResumeLayout(false) skips an immediate layout, and PerformLayout then runs one pass
            // for all the settings above.
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion // InitializeComponent

        #region SetProperties

        /// <summary>
        /// Sets the contrtols direction to Left or Right
        /// </summary>

        private void SetControlsDirection()
        {
            //if direction is arabic
            if (!GlobalFlags.IsArabic)
            {
                // Non-Arabic mode keeps the default left-to-right direction; UpdateLayout uses the
                // same flag to decide whether to mirror.
                return;
            }

            //set the form's direction to right
            this.RightToLeft = RightToLeft.Yes;
        }

        /// <summary>
        /// Sets controls text
        /// </summary>

        private void SetControlsText()
        {
            //title
            base.TitleText = TcTextTranslation.ArabizingFormText("Portfolio Properties");
            m_BtnOK.Text = TcTextTranslation.ArabizingFormText("OK");
            m_BtnCancel.Text = TcTextTranslation.ArabizingFormText("Cancel");
        }

        /// <summary>
        /// Sets controls properties and add elements to collections
        /// </summary>

        private void SetControlsProperties()
        {
            lstSettings.Width = lstSettings.Width;

            //add available settings to list box
            AddNewWatchListToAvailableWatchlist(
                "EditColumns",
                TcTextTranslation.ArabizingFormText("Edit Columns"),
                Main.CurrentTheme.MarketWatch_Properties_Image_EditColumns);

            AddNewWatchListToAvailableWatchlist(
               "ColumnsColor",
               TcTextTranslation.ArabizingFormText("Columns Color"),
               Main.CurrentTheme.MarketWatch_Properties_Image_ColumnsColor);

            AddNewWatchListToAvailableWatchlist(
              "ColumnsSummary",
              TcTextTranslation.ArabizingFormText("Columns Summary"),
              Main.CurrentTheme.Columns_Summary_Icon);

            //select item in the list
            lstSettings.SelectedIndex = 0;

            //add items to applyto combo
            m_CmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.CurrentWindow),
                                                                        TcTextTranslation.ArabizingFormText("Only in the current widget")));

            // The handler reads only SelectedIndex, never this key, so the item order (current
            // widget first, all widgets second) is what matters.
            m_CmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem("AllOpenedWindows",
                                                                        TcTextTranslation.ArabizingFormText("in all widgets")));

            // Index 0 matches the CurrentWindow default set in the constructor; the all-widgets
            // choice is never preselected, so the reset prompt appears only after a user action.
            m_CmboApplyPropertiesTo.SelectedIndex = 0;



        }


        /// <summary>
        /// Update the layout form for right to left
        /// </summary>
        private void UpdateLayout()
        {
            // Mirroring is needed only for right-to-left layouts; other layouts keep the designer
            // positions.
            if (!GlobalFlags.IsArabic) return;


            //mirror all comtrols
            Control[] controls = new Control[]{lstSettings, m_GrpProperties, m_CmboApplyPropertiesTo
                                               ,m_BtnOK, m_BtnCancel};
            // Only these five controls are mirrored here; the page controls are created later
            // inside the group box and are not in this list.
            ControlMirroringUtils.MirrorControls(controls, false, false);
        }

        #endregion // SetProperties

        #region HelperFunction

        /// <summary>
        /// Add new Setting To AvailableSettings list
        /// </summary>
        /// <param name="SettingKey"></param>
        /// <param name="SettingName"></param>
        /// <param name="img"></param>

        private void AddNewWatchListToAvailableWatchlist(string settingKey, string settingName, Image img)
        {
            // Name holds the internal key and Text holds the translated label shown to the user.
            CustomListBoxItem item = new CustomListBoxItem();
            item.Name = settingKey;
            item.Text = settingName;
            item.Image = img;

            lstSettings.Items.Add(item);
        }


        /// <summary>
        /// Handle list selection to switch between each control page
        /// </summary>

        private void lstSettings_CurCellChanged(object sender, CustomListBox.ItemActionEventArgs e)
        {
            // The item Name is one of the keys "EditColumns", "ColumnsColor" or "ColumnsSummary"
            // added in SetControlsProperties.
            string pageType = e.Item.Name;

            //change the properties group box to be small
            m_GrpProperties.Padding = new Padding(0);
            m_GrpProperties.Margin = new Padding(0);

            //call Get To Current Top Control (so if we are moving from top to left in the list the top control properties will be set)
            if (m_EditSelectedColumnsControl != null) m_EditSelectedColumnsControl.GetProperties();
            if (m_ColumnsColorControl != null) m_ColumnsColorControl.GetProperties();
            if (m_SummaryColumnsControl != null) m_SummaryColumnsControl.GetProperties();


            //add columns colors properties control here
            m_GrpProperties.Controls.Add(ColumnsColorControl);
            ColumnsColorControl.SetProperties();
            ColumnsColorControl.Visible = false;

            //add edit selected columns here
            m_GrpProperties.Controls.Add(EditSelectedColumnsControl);
            EditSelectedColumnsControl.ReloadProperties();
            EditSelectedColumnsControl.Visible = false;

            //add Summary Columns Control
            m_GrpProperties.Controls.Add(ColumnsSummaryPropertiesControl);
            // The summary page gets column info for the current VisibleColumns, so columns added
            // or removed on the Edit Columns page show up in the summary.
            ColumnsSummaryPropertiesControl.SetProperties(CYVIVELAvailableColumns.Instance.GetColumnsInfo(m_Properties.VisibleColumns));
            ColumnsSummaryPropertiesControl.Visible = false;

            //chcek the selected properties
            switch (pageType)
            {
                case "EditColumns":
                    EditSelectedColumnsControl.Visible = true;
                    EditSelectedColumnsControl.ReloadProperties();
                    break;

                case "ColumnsColor":
                    ColumnsColorControl.Visible = true;
                    ColumnsColorControl.SetProperties();
                    break;

                case "ColumnsSummary":
                    ColumnsSummaryPropertiesControl.Visible = true;
                    ColumnsSummaryPropertiesControl.SetProperties(CYVIVELAvailableColumns.Instance.GetColumnsInfo(m_Properties.VisibleColumns));
                    break;
            }

        }

        /// <summary>
        /// Change the Apply to Combo selection
        /// </summary>

        private void m_CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 means the current widget; any other index is treated as the all-widgets
            // option.
            if (m_CmboApplyPropertiesTo.SelectedIndex == 0)
            {
                this.ApplyProperties = ApplyPropertiesTo.CurrentWindow;
            }
            else
            {
                // On Yes, any edits made in the pages are dropped: the default object replaces
                // m_Properties and the dialog closes with OK without calling GetProperties.
                if (MessageBoxService.ShowMessageBox
                    (new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Set To Default"), "", TcTextTranslation.ArabizingFormText("All selected windows will be reset to the default settings. Do you want to continue?")), this, false) == DialogResult.Yes)
                {
                    // The page controls still hold the previous object, so only this new instance
                    // is returned through Properties.
                    m_Properties = new clsCYVIVELMyPortfolioProperties();
                    // DialogResult is set before Close so the caller sees OK instead of Cancel.
                    DialogResult = DialogResult.OK;

                    Close();
                }
                else
                {
                    // Returns to index 0 without raising the change event again, which would
                    // otherwise re-enter this handler; Refresh then redraws the combo.
                    m_CmboApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
                    m_CmboApplyPropertiesTo.Refresh();
                }
            }

        }

        #endregion

        #region Controls

        /// <summary>
        /// Gets a control that contains columns colors  properties 
        /// </summary>

        CYVIVELMyPortfolioColumnsColorControl ColumnsColorControl
        {
            get
            {
                // Built once and reused, so the page keeps its state across list selections.
                if (m_ColumnsColorControl != null)
                { return m_ColumnsColorControl; }

                m_ColumnsColorControl = new CYVIVELMyPortfolioColumnsColorControl(m_Properties);
                m_ColumnsColorControl.Padding = new Padding(0);
                m_ColumnsColorControl.Margin = new Padding(0);
                m_ColumnsColorControl.Location = new System.Drawing.Point(0, 0);
                // The page starts at the group box origin and takes the group box size.
                m_ColumnsColorControl.Size = m_GrpProperties.Size;
                m_ColumnsColorControl.BackColor = Color.Transparent;
                return m_ColumnsColorControl;
            }
        }

        /// <summary>
        /// Gets a control that contains Edit Selected Columns  properties 
        /// </summary>

        CYVIVELMyPortfolioEditSelectedColumnsControl EditSelectedColumnsControl
        {
            get
            {
                if (m_EditSelectedColumnsControl != null)
                { return m_EditSelectedColumnsControl; }

                m_EditSelectedColumnsControl = new CYVIVELMyPortfolioEditSelectedColumnsControl(m_Properties);
                m_EditSelectedColumnsControl.Padding = new Padding(0);
                m_EditSelectedColumnsControl.Margin = new Padding(0);
                m_EditSelectedColumnsControl.Location = new System.Drawing.Point(0, 0);
                m_EditSelectedColumnsControl.Size = m_GrpProperties.Size;
                m_EditSelectedColumnsControl.BackColor = Color.Transparent;
                return m_EditSelectedColumnsControl;
            }
        }

        /// <summary>
        /// Gets a control that contains Summary Columns  properties 
        /// </summary>
        ColumnsSummaryPropertiesControl ColumnsSummaryPropertiesControl
        {
            get
            {
                if (m_SummaryColumnsControl != null)
                { return m_SummaryColumnsControl; }

                // The summary page is given both the summary settings and the info for the
                // currently visible columns; the selection handler refreshes that column info
                // later.
                m_SummaryColumnsControl = new ColumnsSummaryPropertiesControl(m_Properties.ColumnsSummaryProperties, CYVIVELAvailableColumns.Instance.GetColumnsInfo(m_Properties.VisibleColumns));
                m_SummaryColumnsControl.Padding = new Padding(0);
                m_SummaryColumnsControl.Margin = new Padding(0);
                m_SummaryColumnsControl.Location = new System.Drawing.Point(0, 0);
                m_SummaryColumnsControl.Size = m_GrpProperties.Size;
                m_SummaryColumnsControl.BackColor = Color.Transparent;
                return m_SummaryColumnsControl;
            }
        }

        #endregion // Controls

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; child controls are released by the
            // base form disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion // Dispose
        #region Button Controls Events

        private void BtnOK_Click(object sender, EventArgs e)
        {
            // Only pages that were built are collected, so settings for a page never opened stay
            // as they were in m_Properties.
            if (m_EditSelectedColumnsControl != null)
            { m_EditSelectedColumnsControl.GetProperties(); }

            if (m_ColumnsColorControl != null)
            { m_ColumnsColorControl.GetProperties(); }

            if (m_SummaryColumnsControl != null)
            { m_SummaryColumnsControl.GetProperties(); }

            // Setting DialogResult on a form shown modally closes it and returns this value to the
            // caller.
            this.DialogResult = DialogResult.OK;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // No values are collected, so the caller should treat Properties as unconfirmed.
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Sets the 710x620 client size that the control positions in InitDesigner are laid out
        /// against.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(710, 620);
            this.MaximumSize = new System.Drawing.Size(1920, 1040);
            this.Text = "";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
