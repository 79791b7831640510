/*
 * A modal settings dialog for a portfolio view: the list on the left picks one of three settings
 * pages, and the page for that choice is shown inside the group box on the right. Each page
 * control is created on first use around the same properties object that the constructor receives
 * and Properties returns. Switching pages and pressing OK both call GetProperties on every page
 * built so far, while Cancel only sets the dialog result. The combo box at the bottom picks
 * whether the result applies to all windows or to this window only; picking the second asks for
 * confirmation and then closes the dialog with OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Common;
using System.Drawing;
using EvteRio.Windows.iGridLib;

using TickerChartLive.Services.Trading.LorriLix;
using ObtaRia;
using TickerChartLive_Properties;
using TickerChartLive.Services;
using FenvoVo.CustomControls;
using TickerChartLive.Services.TextTranslation;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Views.Controls.Trading.LorriLix.Properties_Controls;
using TickerChartLive.Views.Controls.ColumnsSummary;

namespace TickerChartLive.Views.Dialogs.Trading.LorriLix.Properties_Window
{
    public class LorriLixMyPortfolioPropertiesDialog : CustomDialogBox
    {
        /// <summary>
        /// Holds the scope chosen in the combo box. The constructor sets it to AllWindows, which
        /// matches combo index 0, and only the combo handler changes it.
        /// </summary>
        private ApplyPropertiesTo mApplyProperties;
        /// <summary>
        /// Shared with every page control built by the Get...Control methods, and returned
        /// unchanged by Properties.
        /// </summary>
        private clsLorriLixMyPortfolioProperties mLorriLixMyPortfolioProperties;
        
        /// <summary>
        /// The properties object is stored before SetControlsProperties runs. That step selects the
        /// first list item, and if that raises ItemSelected, the handler builds page controls from
        /// this object. UpdateLayout comes last because it mirrors positions that InitDesigner has
        /// already set.
        /// </summary>
        public LorriLixMyPortfolioPropertiesDialog(clsLorriLixMyPortfolioProperties properties)
        {
            // With no automatic scaling, the fixed pixel positions in InitDesigner stay exact on
            // the 710 by 620 client area.
            base.AutoScaleMode = AutoScaleMode.None;
            base.StartPosition = FormStartPosition.CenterParent;

            // InitializeComponent creates the components container that Dispose checks, and
            // InitDesigner then adds the real controls.
            InitializeComponent();
            InitDesigner();

            base.IsResizable = false;
            base.ShowMaxButton = false;
            base.ShowMinButton = false;

            mLorriLixMyPortfolioProperties = properties;
            this.ApplyProperties=ApplyPropertiesTo.AllWindows;

            SetControlsDirection();
            SetControlsText();
            SetControlsProperties();
            UpdateLayout();
        }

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
        /// Write-only. The value must match an item's Name key, such as "Columns Summary", and not
        /// its translated text; any other value is ignored and the selection is left as it is.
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
        /// Creates the summary page control if it does not exist yet, so the row can be set before
        /// that page was ever opened. The control is only added to grpData on the next page switch.
        /// </summary>
        public int ColumnsSummaryCurrentRow
        { 
            set 
            {
                GetColumnsSummaryPropertiesControl().CurrentRow = value;
            }
        }

        public string ColumnsSummaryCurrentColumn
        {
            set
            {
                GetColumnsSummaryPropertiesControl().CurrentColumn = value;
            }
        }

        /// <summary>
        /// The same reference passed to the constructor. After OK, callers read the edits the pages
        /// produced through it.
        /// </summary>
        public clsLorriLixMyPortfolioProperties Properties
        {
            get
            {
                return mLorriLixMyPortfolioProperties;
            }
        }

        /// <summary>
        /// Creates the five controls with fixed positions and wires their events before any items
        /// exist. Items are added later, in SetControlsProperties.
        /// </summary>
        private void InitDesigner()
        {
            cmboApplyPropertiesTo = new FenvoVo.CustomControls.ComboBox.CustomComboBox(null);
            btnOK = new FenvoVo.CustomControls.CustomButton.CustomButton();
            btnOK.Click += new EventHandler(BtnOK_Click);
            btnCancel = new FenvoVo.CustomControls.CustomButton.CustomButton();
            btnCancel.Click += new EventHandler(BtnCancel_Click);
            grpData = new FenvoVo.CustomControls.CustomGroupBox();
            lstSettings = new CustomListBox();
            lstSettings.ItemSelected += new CustomListBox.ItemActionEventHandler(lstSettings_CurCellChanged);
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
            // This handler is attached before the combo has items. When SetControlsProperties
            // later sets SelectedIndex to 0, any event raised takes the AllWindows branch and
            // shows no prompt.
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
            // grpData
            // 
            this.grpData.BackColor = System.Drawing.Color.Transparent;
            this.grpData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.grpData.Location = new System.Drawing.Point(191, 39);
            this.grpData.Margin = new System.Windows.Forms.Padding(0);
            this.grpData.Name = "grpData";
            this.grpData.Padding = new System.Windows.Forms.Padding(0);
            this.grpData.Size = new System.Drawing.Size(511, 530);
            this.grpData.TabIndex = 11;
            this.grpData.TabStop = false;
            this.grpData.Text = "customGroupBox1";
            // 
            // lstSettings
            // 
            this.lstSettings.BackColor = ObtaRia.Main.CurrentTheme.ListBox_BackColor;
            this.lstSettings.BorderStyle = System.Windows.Forms.BorderStyle.None;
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
            // 
            // LorriLixMyPortfolioPropertiesDialog
            // 
            this.Controls.Add(this.cmboApplyPropertiesTo);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpData);
            this.Controls.Add(this.lstSettings);
            this.ClientSize = new System.Drawing.Size(710, 620);
            this.Name = "MyPortfolioPropertiesDialog";
            this.MaximumSize = new System.Drawing.Size(1920, 1040);
            this.Text = "";

            // Layout is suspended while controls are added, then applied once at the end.
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void SetControlsDirection()
        {
            // Only the Arabic interface switches to right-to-left; otherwise the form keeps its
            // default direction.
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            base.RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            base.TitleText = TcTextTranslation.ArabizingFormText("PROPERTIES", 13);
            btnOK.Text =  TcTextTranslation.ArabizingFormText("Ok", 29);
            btnCancel.Text =  TcTextTranslation.ArabizingFormText("Cancel", 30);
        }

        private void SetControlsProperties()
        {
            lstSettings.Width = lstSettings.Width;

            // The order of these calls fixes the list indices, so index 0, selected below, is the
            // "Columns" page. The first argument is the key that lstSettings_CurCellChanged
            // switches on; the second is the displayed text.
            AddNewWatchListToAvailableWatchlist("Columns", TcTextTranslation.ArabizingFormText("Edit Columns", 37), Main.CurrentTheme.MarketWatch_Properties_Image_EditColumns);
            AddNewWatchListToAvailableWatchlist( "Columns Color", TcTextTranslation.ArabizingFormText("Columns Color", 36), Main.CurrentTheme.MarketWatch_Properties_Image_ColumnsColor);
            AddNewWatchListToAvailableWatchlist("Columns Summary",TcTextTranslation.ArabizingFormText("Columns Summary",0),Main.CurrentTheme.Columns_Summary_Icon);

            lstSettings.SelectedIndex = 0;
            
            // The order of these two items is relied on by
            // CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged: index 0 means AllWindows, and
            // any other index means ThisWindowOnly.
            cmboApplyPropertiesTo.Items.Add(
                new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.AllWindows),
                TcTextTranslation.ArabizingFormText("Apply to all windows", 87)));
            cmboApplyPropertiesTo.Items.Add(
                new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.ThisWindowOnly),
                TcTextTranslation.ArabizingFormText("Apply to this window only", 88)));

            cmboApplyPropertiesTo.SelectedIndex = 0;
        }

        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            // Mirrors only the five fixed controls. The page controls are placed at the origin of
            // grpData and sized to fill it, so they need no mirroring.
            ControlMirroringUtils.MirrorControls(new Control[] { lstSettings, grpData, cmboApplyPropertiesTo, btnOK, btnCancel }, false, false);
        }

        /// <summary>
        /// Despite its name, this adds one settings page entry to lstSettings. The key is stored in
        /// Name and the display text in Text.
        /// </summary>
        private void AddNewWatchListToAvailableWatchlist(String settingKey, String settingName, Image img)
        {            
            CustomListBoxItem listBoxItem = new CustomListBoxItem();
            
            listBoxItem.Name = settingKey;
            listBoxItem.Text = settingName;
            listBoxItem.Image = img;
            lstSettings.Items.Add(listBoxItem);
        }

        /// <summary>
        /// Runs on each page selection. It first collects edits from every page built so far, then
        /// makes sure all three pages exist inside grpData, refreshes each one and hides it, and
        /// finally shows and refreshes the page whose key matches. For an unknown key, every page
        /// stays hidden.
        /// </summary>
        private void lstSettings_CurCellChanged(object sender, CustomListBox.ItemActionEventArgs e)
        {
            string tag = e.Item.Name;

            this.grpData.Padding = new Padding(0);
            this.grpData.Margin = new Padding(0);

            // Collection runs before any page is reloaded further down. Pending edits on the page
            // being left are therefore gathered before the reload calls refresh the pages.
            if (mEditSelectedColumns != null)
            {
                mEditSelectedColumns.GetProperties();
            }
            if (mColumnsColor != null)
            {
                mColumnsColor.GetProperties();
            }

            if (mColumnsSummary != null)
            {
                mColumnsSummary.GetProperties();
            }

            // All three pages are created and refreshed on every switch, not only the one being
            // shown, so none of them stays null after the first selection.
            grpData.Controls.Add(GetColumnsColorControl());
            GetColumnsColorControl().SetProperties();
            GetColumnsColorControl().Visible = false; 
            
            grpData.Controls.Add(GetEditSelectedColumnsControl());
            GetEditSelectedColumnsControl().ReloadProperties();
            GetEditSelectedColumnsControl().Visible = false;

            grpData.Controls.Add(GetColumnsSummaryPropertiesControl());
            // The summary page gets column info built from VisibleColumns on every switch. This
            // runs after the column page's GetProperties above, so any change that call makes to
            // the visible columns reaches the summary page.
            mColumnsSummary.SetProperties(LorriLixAvailableColumns.Instance.GetColumnsInfo(this.mLorriLixMyPortfolioProperties.VisibleColumns));
            mColumnsSummary.Visible = false;
            
            switch (tag)
            {
                case "Columns Color":
                    GetColumnsColorControl().Visible = true;
                    GetColumnsColorControl().SetProperties();
                    break;
                case "Columns":
                    GetEditSelectedColumnsControl().Visible = true;
                    GetEditSelectedColumnsControl().ReloadProperties();
                    break;
                case "Columns Summary":
                    mColumnsSummary.Visible = true;
                    mColumnsSummary.SetProperties(LorriLixAvailableColumns.Instance.GetColumnsInfo(this.mLorriLixMyPortfolioProperties.VisibleColumns));
                    break;
            }

        }

        private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returning to the first item applies to all windows at once, with no prompt.
            if (cmboApplyPropertiesTo.SelectedIndex == 0)
            {
                ApplyProperties = ApplyPropertiesTo.AllWindows;
                return;
            }
            // Any answer other than Yes puts the combo back on the first item and leaves
            // ApplyProperties unchanged, so it stays AllWindows.
            if (MessageBoxService.ShowMessageBox(new YesNoQuestionMessageBoxParams(TcTextTranslation.ArabizingFormText("Apply To This Window Only", 0), "", TcTextTranslation.ArabizingFormText("Are you sure you want to apply the same properties to this window only?", 85)), this, false) != DialogResult.Yes)
            {
                cmboApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
                cmboApplyPropertiesTo.Refresh();
                return;
            }
            // Confirming "this window only" saves the edits made so far, as BtnOK_Click does, and
            // closes the dialog with OK at once, so callers reading Properties get those edits.
            BtnOK_Click(this, EventArgs.Empty);
            // Set after BtnOK_Click, which also sets an OK result; both take effect before the
            // handler returns.
            ApplyProperties = ApplyPropertiesTo.ThisWindowOnly;
            DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// Stays null until GetColumnsColorControl first runs. The null checks in the selection
        /// handler and in BtnOK_Click depend on this to skip pages that were never built.
        /// </summary>
        private LorriLixMyPortfolioColumnsColorControl mColumnsColor;

        private LorriLixMyPortfolioColumnsColorControl GetColumnsColorControl()
        {
            if (mColumnsColor != null)
            {
                return mColumnsColor;
            }
            // Placed at the group box origin with the group box size, so the page fills the
            // right-hand area.
            mColumnsColor = new LorriLixMyPortfolioColumnsColorControl(mLorriLixMyPortfolioProperties)
            {

                Padding = new Padding(0),
                Margin = new Padding(0),
                Location = new Point(0, 0),
                Size = grpData.Size,
                BackColor = Color.Transparent
            };
            return mColumnsColor;
        }

        private LorriLixMyPortfolioEditSelectedColumnsControl mEditSelectedColumns;

        private LorriLixMyPortfolioEditSelectedColumnsControl GetEditSelectedColumnsControl()
        {
            if (mEditSelectedColumns != null)
            {
                return mEditSelectedColumns;
            }
            mEditSelectedColumns = new LorriLixMyPortfolioEditSelectedColumnsControl(mLorriLixMyPortfolioProperties)
            {

                Padding = new Padding(0),
                Margin = new Padding(0),
                Location = new Point(0, 0),
                Size = grpData.Size,
                BackColor = Color.Transparent
            };
            return mEditSelectedColumns;
        }

        private ColumnsSummaryPropertiesControl mColumnsSummary;

        private ColumnsSummaryPropertiesControl GetColumnsSummaryPropertiesControl()
        {
            if (mColumnsSummary != null)
                return mColumnsSummary;
            // Built from the summary sub-object of the properties and from column info for the
            // columns visible at creation time. Later switches refresh that column info through
            // SetProperties.
            mColumnsSummary = new ColumnsSummaryPropertiesControl(mLorriLixMyPortfolioProperties.ColumnsSummaryProperties, LorriLixAvailableColumns.Instance.GetColumnsInfo(this.mLorriLixMyPortfolioProperties.VisibleColumns))
            {
                
                Padding = new Padding(0),
                Margin = new Padding(0),
                Location = new Point(0, 0),
                Size = grpData.Size,
                BackColor = Color.Transparent
            };
            return mColumnsSummary;
        }

        /// <summary>
        /// Collects edits only from pages that were built; a page never opened gets no
        /// GetProperties call. Setting an OK result closes a dialog shown modally.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            if (mEditSelectedColumns != null)
            {
                mEditSelectedColumns.GetProperties();
            }
            if (mColumnsColor != null)
            {
                mColumnsColor.GetProperties();
            }
            if (mColumnsSummary != null)
            {
                mColumnsSummary.GetProperties();
            }

            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Collects nothing and undoes no GetProperties calls that earlier page switches already
        /// made.
        /// </summary>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Frees the components container created in InitializeComponent; child controls are left
        /// to the base form.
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
        /// Sets only the form's scale dimensions and base size. InitDesigner repeats the size and
        /// limits and adds the controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            // 
            // LorriLixMyPortfolioPropertiesDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(710, 620);
            this.MaximumSize = new System.Drawing.Size(1920, 1040);
            this.Text = "";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// These control fields are created and wired in InitDesigner, not in InitializeComponent.
        /// </summary>
        internal FenvoVo.CustomControls.ComboBox.CustomComboBox cmboApplyPropertiesTo;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnOK;
        internal FenvoVo.CustomControls.CustomButton.CustomButton btnCancel;
        internal FenvoVo.CustomControls.CustomGroupBox grpData;
        internal FenvoVo.CustomControls.CustomListBox lstSettings;
        private IContainer components;

        
    }

}
