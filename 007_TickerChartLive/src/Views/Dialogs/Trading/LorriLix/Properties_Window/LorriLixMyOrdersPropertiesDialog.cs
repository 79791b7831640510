/*
 * Shows a modal properties dialog for a my-orders table. A list on the left offers three setting
 * pages, and a group box on the right hosts the page control for the chosen entry. Each page
 * control is created lazily, on first use, from the properties object passed to the constructor.
 * On every page switch, GetProperties is first called on each page that already exists; then all
 * pages are repopulated and hidden, and only the selected one is shown. OK runs the same
 * GetProperties step and returns DialogResult.OK; confirming Defaults in the combo swaps in a new
 * properties object and also closes with OK.
 */
#region Using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.ComboBox;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive_Properties;
using TickerChartLive.Views.Controls.Trading.LorriLix.Properties_Controls;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Views.Controls.ColumnsSummary;
using TickerChartLive.Services.Trading.LorriLix;
using ObtaRia;

#endregion

namespace TickerChartLive.Views.Dialogs.Trading.LorriLix.Properties_Window
{
    public class LorriLixMyOrdersPropertiesDialog : FenvoVo.CustomControls.CustomDialogBox
    {
        #region Variables
        /// <summary>
        /// Holds two items added in SetControlsProperties: index 0 is AllMyOrders and index 1 is
        /// Defaults. The change handler checks only the index, so that order must stay.
        /// </summary>
        internal FenvoVo.CustomControls.ComboBox.CustomComboBox CmbApplyPropertiesTo;
        internal FenvoVo.CustomControls.CustomButton.CustomButton BtnOK;
        internal FenvoVo.CustomControls.CustomButton.CustomButton BtnCancel;
        internal FenvoVo.CustomControls.CustomGroupBox GbSettingsDetails;
        /// <summary>
        /// Item Name values are the keys "EditColumns", "ColumnsColor" and "ColumnsSummary".
        /// CurrentTab and the selection handler both match on these names.
        /// </summary>
        internal FenvoVo.CustomControls.CustomListBox LstSettings;

        private ApplyPropertiesTo applyPropertiesTo;
        /// <summary>
        /// The object handed to the constructor, also passed to each page control when that page is
        /// built. The Defaults path replaces it with a new instance just before the dialog closes.
        /// </summary>
        private clsLorriLixMyOrdersProperties myOrdersProperties;
        /// <summary>
        /// The three page fields stay null until their Get method first runs. Code that reads them
        /// directly checks for null first.
        /// </summary>
        private LorriLixMyOrdersColumnsColorControl columnsColorControl;
        private LorriLixMyOrdersEditSelectedColumnsControl editSelectedColumnsControl;

        private ColumnsSummaryPropertiesControl columnsSummaryControl;
        private IContainer components;
        #endregion
        #region "Public Properties"

        public ApplyPropertiesTo ApplyProperties
        {
            get
            {
                return applyPropertiesTo;
            }
            set
            {
                applyPropertiesTo = value;
            }
        }

        /// <summary>
        /// Set-only. It selects the list item whose Name equals the value, and silently ignores any
        /// name not in the list.
        /// </summary>
        public string CurrentTab
        {
            set
            {
                if (LstSettings.Items.ContainsName(value))
                    LstSettings.SelectedItem = LstSettings.Items[value];
            }
        }

        /// <summary>
        /// Goes through GetColumnsSummaryControl, so setting it builds the summary page if it does
        /// not exist yet, even before that page is put into the group box.
        /// </summary>
        public int ColumnsSummaryCurrentRow
        {
            set { GetColumnsSummaryControl().CurrentRow = value; }
        }
        public string ColumnsSummaryCurrentColumn
        {
            set { GetColumnsSummaryControl().CurrentColumn = value; }
        }
        /// <summary>
        /// Read by the caller after the dialog closes. After a confirmed Defaults choice this is
        /// the new default instance, not the one that was passed in.
        /// </summary>
        public clsLorriLixMyOrdersProperties Properties
        {
            get
            {
                return myOrdersProperties;
            }
        }

        #endregion
        #region "Constructor"

        /// <summary>
        /// The order matters. InitializeComponent creates the components container and sets the
        /// client size, and InitDesigner creates the child controls. myOrdersProperties is assigned
        /// before SetControlsProperties, which sets LstSettings.SelectedIndex to 0 and may reach
        /// the selection handler that builds pages from that field. UpdateLayout runs last so
        /// mirroring works on the final control positions.
        /// </summary>
        public LorriLixMyOrdersPropertiesDialog(clsLorriLixMyOrdersProperties properties)
        {

            AutoScaleMode = AutoScaleMode.None;
            StartPosition = FormStartPosition.CenterParent;
            InitializeComponent();
            InitDesigner();
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;

            myOrdersProperties = properties;
            // Matches index 0 of the combo, which SetControlsProperties selects.
            ApplyProperties = ApplyPropertiesTo.AllMyOrders;
            SetControlsDirection();
            SetControlsText();
            SetControlsProperties();
            UpdateLayout();
        }

        #endregion
        /// <summary>
        /// Creates, wires and places the child controls at fixed pixel positions inside the 710 by
        /// 620 client area. The constructor sets AutoScaleMode to None, so these coordinates are
        /// not rescaled. For example, BtnCancel ends at x = 627 + 75 = 702.
        /// </summary>
        private void InitDesigner()
        {
            this.CmbApplyPropertiesTo = new FenvoVo.CustomControls.ComboBox.CustomComboBox();
            this.BtnOK = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            this.BtnCancel = new FenvoVo.CustomControls.CustomButton.CustomButton();
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            this.GbSettingsDetails = new FenvoVo.CustomControls.CustomGroupBox();
            this.LstSettings = new FenvoVo.CustomControls.CustomListBox();
            this.LstSettings.ItemSelected += new FenvoVo.CustomControls.CustomListBox.ItemActionEventHandler(this.LstSettings_CurCellChanged);
            this.SuspendLayout();
            // 
            // CmbApplyPropertiesTo
            // 
            this.CmbApplyPropertiesTo.BackColor = System.Drawing.Color.Transparent;
            this.CmbApplyPropertiesTo.Location = new System.Drawing.Point(7, 586);
            this.CmbApplyPropertiesTo.Name = "CmbApplyPropertiesTo";
            this.CmbApplyPropertiesTo.SelectedIndex = -1;
            this.CmbApplyPropertiesTo.SelectedItem = null;
            this.CmbApplyPropertiesTo.Size = new System.Drawing.Size(288, 23);
            this.CmbApplyPropertiesTo.TabIndex = 15;
            this.CmbApplyPropertiesTo.NonResizableFont = true;
            // The handler either confirms a reset to defaults or records AllMyOrders.
            this.CmbApplyPropertiesTo.ComboBox_SelectedIndexChanged += new FenvoVo.CustomControls.ComboBox.CustomComboBox.ComboBox_SelectedIndexChangedEventHandler(this.CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged);
            // 
            // BtnOK
            // 
            this.BtnOK.Location = new System.Drawing.Point(546, 585);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(75, 22);
            this.BtnOK.TabIndex = 13;
            this.BtnOK.NonResizableFont = true;
            // 
            // BtnCancel
            // 
            this.BtnCancel.Location = new System.Drawing.Point(627, 585);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(75, 22);
            this.BtnCancel.TabIndex = 12;
            this.BtnCancel.NonResizableFont = true;
            // 
            // GbSettingsDetails
            // 
            this.GbSettingsDetails.BackColor = System.Drawing.Color.Transparent;
            this.GbSettingsDetails.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.GbSettingsDetails.Location = new System.Drawing.Point(191, 39);
            this.GbSettingsDetails.Margin = new System.Windows.Forms.Padding(0);
            this.GbSettingsDetails.Name = "GbSettingsDetails";
            this.GbSettingsDetails.Padding = new System.Windows.Forms.Padding(0);
            this.GbSettingsDetails.Size = new System.Drawing.Size(511, 530);
            this.GbSettingsDetails.TabIndex = 11;
            this.GbSettingsDetails.TabStop = false;
            this.GbSettingsDetails.Text = "";
            // 
            // LstSettings
            // 
            this.LstSettings.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
            this.LstSettings.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LstSettings.ItemWidth = 0;
            this.LstSettings.Location = new System.Drawing.Point(10, 39);
            this.LstSettings.MultiSelect = false;
            this.LstSettings.Name = "LstSettings";
            this.LstSettings.Padding = new System.Windows.Forms.Padding(4);
            this.LstSettings.SelectedIndex = -1;
            this.LstSettings.SelectedItem = null;
            this.LstSettings.ShowTick = false;
            this.LstSettings.ShowVerticalScroll = true;
            this.LstSettings.Size = new System.Drawing.Size(175, 530);
            this.LstSettings.TabIndex = 10;
            this.LstSettings.TickDisplayMode = FenvoVo.CustomControls.TickDisplayMode.SelectedOnly;
            this.LstSettings.TickImage = null;
            this.LstSettings.NonResizableFont = true;
            // 
            // LorriLixMyOrdersPropertiesDialog
            // 
            this.Controls.Add(this.CmbApplyPropertiesTo);
            this.Controls.Add(this.BtnOK);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.GbSettingsDetails);
            this.Controls.Add(this.LstSettings);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Hides the base member with new. It changes RightToLeft only for Arabic and otherwise
        /// leaves the inherited value as it is.
        /// </summary>
        private new void SetControlsDirection()
        {
            if (!Common.GlobalFlags.IsArabic)
            {
                return;
            }

            RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        }
        /// <summary>
        /// The title and button captions are resolved through the translation service from a text
        /// key plus a numeric argument.
        /// </summary>
        private void SetControlsText()
        {
            TitleText = TcTextTranslation.ArabizingFormText("TXT_MARKET_TABLE_PRPOERTIES", 31);
            BtnOK.Text = TcTextTranslation.ArabizingFormText("Txt_OK", 29);
            BtnCancel.Text = TcTextTranslation.ArabizingFormText("Txt_Cancel", 30);
        }
        private void SetControlsProperties()
        {
            LstSettings.Width = LstSettings.Width;
            // The order of the adds sets list order: EditColumns is at index 0, so SelectedIndex =
            // 0 below opens the edit-columns page first.
            AddNewWatchListToAvailableWatchlist("EditColumns", TcTextTranslation.ArabizingFormText("Txt_EditColumns", 37), ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_EditColumns);
            AddNewWatchListToAvailableWatchlist("ColumnsColor", TcTextTranslation.ArabizingFormText("Txt_ColorColumns", 36), ObtaRia.Main.CurrentTheme.MarketWatch_Properties_Image_ColumnsColor);
            AddNewWatchListToAvailableWatchlist("ColumnsSummary", TcTextTranslation.ArabizingFormText("ColumnsSummary", 0), ObtaRia.Main.CurrentTheme.Columns_Summary_Icon);
            LstSettings.SelectedIndex = 0;
            // Each item carries the enum value converted to a string as its value, but the change
            // handler selects by index only.
            CmbApplyPropertiesTo.Items.Add(new Common.ExtendedComboBoxItem(Common.ConversionUtils.ToString(ApplyPropertiesTo.AllMyOrders), TcTextTranslation.ArabizingFormText("Txt_ListDlg_AllList", 87)));
            CmbApplyPropertiesTo.Items.Add(new Common.ExtendedComboBoxItem(Common.ConversionUtils.ToString(ApplyPropertiesTo.Defaults), TcTextTranslation.ArabizingFormText("Txt_ListDlg_Defaults", 88)));
            CmbApplyPropertiesTo.SelectedIndex = 0;
        }

        /// <summary>
        /// For Arabic, mirrors the positions of the five child controls inside the form; for other
        /// languages the layout stays as InitDesigner placed it.
        /// </summary>
        private void UpdateLayout()
        {
            if (!Common.GlobalFlags.IsArabic)
            {
                return;
            }
            Common.ControlMirroringUtils.MirrorControls(new Control[] { LstSettings, GbSettingsDetails, CmbApplyPropertiesTo, BtnOK, BtnCancel }, false, false);

        }
        /// <summary>
        /// Builds one list entry. Name is the key that CurrentTab and the selection handler compare
        /// against; Text and Image are what the user sees.
        /// </summary>
        private void AddNewWatchListToAvailableWatchlist(string settingKey, string settingName, Image img)
        {
            var lstViewItem = new FenvoVo.CustomControls.CustomListBoxItem();
            lstViewItem.Name = settingKey;
            lstViewItem.Text = settingName;
            lstViewItem.Image = img;

            LstSettings.Items.Add(lstViewItem);
        }
        /// <summary>
        /// Runs for every selection, including a reselection of the same entry. Pages are collected
        /// first, then refreshed, then the chosen one is shown.
        /// </summary>
        private void LstSettings_CurCellChanged(object sender, FenvoVo.CustomControls.CustomListBox.ItemActionEventArgs e)
        {
            string settingKey = e.Item.Name;
            GbSettingsDetails.Padding = new Padding(0);
            GbSettingsDetails.Margin = new Padding(0);

            // GetProperties runs on every page that already exists, before the SetProperties and
            // ReloadProperties calls below repopulate them. Pages never opened are null and are
            // skipped.
            if (editSelectedColumnsControl != null)
            {
                editSelectedColumnsControl.GetProperties();
            }
            if (this.columnsColorControl != null)
            {
                this.columnsColorControl.GetProperties();
            }
            if (columnsSummaryControl != null)
            {
                columnsSummaryControl.GetProperties();
            }

            // All three pages are created if needed, placed in the group box, refreshed and hidden
            // on every switch. For example, choosing ColumnsSummary hides colour and edit pages as
            // well as summary, then the switch below shows only summary.
            GbSettingsDetails.Controls.Add(GetColumnsColorControl());
            GetColumnsColorControl().SetProperties();
            GetColumnsColorControl().Visible = false;

            GbSettingsDetails.Controls.Add(GetEditSelectedColumnsControl());
            GetEditSelectedColumnsControl().ReloadProperties();
            GetEditSelectedColumnsControl().Visible = false;

            GbSettingsDetails.Controls.Add(GetColumnsSummaryControl());
            // The summary page receives column info built from the current VisibleColumns. Columns
            // chosen on the edit page therefore reach the summary list after a switch.
            columnsSummaryControl.SetProperties(LorriLixAvailableColumns.Instance.GetColumnsInfo(myOrdersProperties.VisibleColumns));
            columnsSummaryControl.Visible = false;

            // A key not listed here leaves every page hidden and the group box empty.
            switch (settingKey)
            {
                case "ColumnsColor":
                    GetColumnsColorControl().Visible = true;
                    GetColumnsColorControl().SetProperties();
                    break;

                case "EditColumns":
                    GetEditSelectedColumnsControl().Visible = true;
                    GetEditSelectedColumnsControl().ReloadProperties();
                    break;

                case "ColumnsSummary":
                    columnsSummaryControl.Visible = true;
                    columnsSummaryControl.SetProperties(LorriLixAvailableColumns.Instance.GetColumnsInfo(myOrdersProperties.VisibleColumns));
                    break;


            }
        }

        /// <summary>
        /// Index 0 just records AllMyOrders. Any other index asks for confirmation before
        /// resetting.
        /// </summary>
        private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CmbApplyPropertiesTo.SelectedIndex == 0)
            {
                this.ApplyProperties = ApplyPropertiesTo.AllMyOrders;
                return;
            }

            // Yes replaces the properties with a new default object and closes the dialog with OK.
            // In that case the page controls built from the old object are not consulted again.
            if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Txt_MarketList", 0), "", TcTextTranslation.ArabizingFormText("TXT_CONFIRM_DEFAULT_MARKETTABLE", 85)), this) == DialogResult.Yes)
            {
                myOrdersProperties = new clsLorriLixMyOrdersProperties();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                // No puts the combo back on index 0 through SelectedIndexWithoutEvetns, so this
                // handler is not reentered and ApplyProperties keeps AllMyOrders.
                this.CmbApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
                CmbApplyPropertiesTo.Refresh();
            }


        }
        #region "Window Controls"

        #region "Columns Color"
        /// <summary>
        /// Creates the colour page once and reuses it afterwards. It is placed at 0,0 with the
        /// group box size, so it fills the details area.
        /// </summary>
        LorriLixMyOrdersColumnsColorControl GetColumnsColorControl()
        {
            if (columnsColorControl != null)
                return columnsColorControl;

            columnsColorControl = new LorriLixMyOrdersColumnsColorControl(myOrdersProperties);
            this.columnsColorControl.Padding = new Padding(0);
            this.columnsColorControl.Margin = new Padding(0);
            this.columnsColorControl.Location = new Point(0, 0);
            this.columnsColorControl.Size = GbSettingsDetails.Size;
            this.columnsColorControl.BackColor = Color.Transparent;

            return columnsColorControl;
        }

        #endregion

        #region "Edit Selected Columns"
        /// <summary>
        /// Same lazy pattern for the edit-columns page, built from the current myOrdersProperties.
        /// </summary>
        LorriLixMyOrdersEditSelectedColumnsControl GetEditSelectedColumnsControl()
        {
            if (editSelectedColumnsControl != null)
                return editSelectedColumnsControl;

            editSelectedColumnsControl = new LorriLixMyOrdersEditSelectedColumnsControl(myOrdersProperties);
            this.editSelectedColumnsControl.Padding = new Padding(0);
            this.editSelectedColumnsControl.Margin = new Padding(0);
            this.editSelectedColumnsControl.Location = new Point(0, 0);
            this.editSelectedColumnsControl.Size = GbSettingsDetails.Size;
            this.editSelectedColumnsControl.BackColor = Color.Transparent;

            return editSelectedColumnsControl;
        }
        #endregion

        #region ColumnsSummary
        /// <summary>
        /// Builds the summary page from the ColumnsSummaryProperties and from column info for the
        /// VisibleColumns as they are at creation time; the selection handler passes fresh column
        /// info on every switch.
        /// </summary>
        private ColumnsSummaryPropertiesControl GetColumnsSummaryControl()
        {
            if (columnsSummaryControl != null)
            {
                return columnsSummaryControl;
            }
            columnsSummaryControl = new ColumnsSummaryPropertiesControl(myOrdersProperties.ColumnsSummaryProperties, LorriLixAvailableColumns.Instance.GetColumnsInfo(myOrdersProperties.VisibleColumns));
            this.columnsSummaryControl.Padding = new Padding(0);
            this.columnsSummaryControl.Margin = new Padding(0);
            this.columnsSummaryControl.Location = new Point(0, 0);
            this.columnsSummaryControl.Size = GbSettingsDetails.Size;
            this.columnsSummaryControl.BackColor = Color.Transparent;
            return columnsSummaryControl;

        }

        #endregion
        #region "Window Buttons"
        /// <summary>
        /// Collects from each page that was created, in the same order as the selection handler;
        /// pages the user never opened stay null and are skipped. Setting DialogResult on a modal
        /// form closes it.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            if (editSelectedColumnsControl != null)
            {
                editSelectedColumnsControl.GetProperties();
            }
            if (columnsColorControl != null)
            {
                this.columnsColorControl.GetProperties();
            }
            if (columnsSummaryControl != null)
            {
                columnsSummaryControl.GetProperties();
            }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Closes without calling GetProperties on any page.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion

        #endregion

        /// <summary>
        /// Disposes the components container created in InitializeComponent; base.Dispose handles
        /// the form and its child controls.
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

        /// <summary>
        /// Sets the 710 by 620 client area that the fixed positions in InitDesigner are laid out
        /// within.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(710, 620);
            this.MaximumSize = new System.Drawing.Size(1920, 1040);
            this.ResumeLayout(false);
            this.PerformLayout();
            this.Text = "LorriLixMyOrdersPropertiesDialog";

        }
    }
}
