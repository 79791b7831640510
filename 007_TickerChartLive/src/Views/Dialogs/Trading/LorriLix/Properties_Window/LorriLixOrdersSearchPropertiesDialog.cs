/*
 * A settings dialog that edits a clsLorriLixOrdersSearchProperties object through three pages
 * chosen from a side list. The constructor builds the controls, stores the properties object,
 * fills the list and the apply-to combo box, and mirrors the layout when Arabic is active. Each
 * page control is created on first request from the shared properties object and hosted inside
 * grpSettingsItems. Switching pages first makes every page that already exists write its edits
 * back, then shows only the chosen page. OK commits the pages that exist. Confirming the second
 * combo entry swaps in a newly constructed properties object and closes the dialog at once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.CustomButton;
using FenvoVo.CustomControls.ComboBox;
using FenvoVo.Forms.MessageBox.Service;
using TickerChartLive.Services.TextTranslation;
using TickerChartLive.Services.Trading.LorriLix;
using TickerChartLive.Views.Controls.ColumnsSummary;
using TickerChartLive.Views.Controls.Trading.LorriLix.Properties_Controls;
using TickerChartLive_Properties;
using ObtaRia;

namespace TickerChartLive.Views.Dialogs.Trading.LorriLix.Properties_Window
{
    /// <summary>
    /// After the dialog closes, callers read Properties and ApplyProperties; Properties can be a
    /// different object from the one passed to the constructor.
    /// </summary>
    public class LorriLixOrdersSearchPropertiesDialog : CustomDialogBox
    {
        #region Fields

        private ApplyPropertiesTo applyProperties;
        /// <summary>
        /// Every page control is built around this object and keeps the reference it was given, so
        /// reassigning this field later does not reach pages that already exist.
        /// </summary>
        private clsLorriLixOrdersSearchProperties properties;

        private CustomComboBox cmboApplyPropertiesTo;
        private CustomButton btnOK;
        private CustomButton btnCancel;
        private CustomGroupBox grpSettingsItems;
        private CustomListBox lstSettings;
        /// <summary>
        /// The three page fields stay null until their _Reference getter is first called; code that
        /// commits edits uses ?. because a page the user never opened is never created.
        /// </summary>
        private LorriLixOrdersSearchColumnsColorControl ctrlColumnsColor;
        private LorriLixOrdersSearchEditSelectedColumnsControl ctrlEditSelectedColumns;
        private ColumnsSummaryPropertiesControl ctrlColumnsSummary;
        private IContainer components;

        #endregion

        #region Constructors

        public LorriLixOrdersSearchPropertiesDialog(clsLorriLixOrdersSearchProperties properties)
        {
            bw.ajz.adtl();
            AutoScaleMode = AutoScaleMode.None;

            StartPosition = FormStartPosition.CenterParent;
            // InitializeComponent sets the 710 by 620 client area before InitDesigner places
            // controls at absolute positions inside it.
            InitializeComponent();
            InitDesigner();

            IsResizable = false;

            ShowMaxButton = false;
            ShowMinButton = false;

            // Stored before SetControlsProperties selects the first list item, because any page
            // built from that selection reads this object.
            this.properties = properties;

            ApplyProperties = ApplyPropertiesTo.ManualColumns;

            SetControlsDirection();
            SetControlsText();
            SetControlsProperties();

            // Runs last so the mirroring sees the final positions set by InitDesigner.
            UpdateLayout();
        }

        #endregion

        #region Properties

        public ApplyPropertiesTo ApplyProperties
        {
            get { return applyProperties; }

            set { applyProperties = value; }
        }

        /// <summary>
        /// A name with no matching list item is ignored and the current page stays selected.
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
        /// Setting this creates the summary page if it does not exist yet, so a caller can set it
        /// before that page has ever been shown.
        /// </summary>
        public int ColumnsSummaryCurrentRow
        {
            set { ColumnsSummaryPropertiesControl_Reference().CurrentRow = value; }
        }

        public string ColumnsSummaryCurrentColumn
        {
            set { ColumnsSummaryPropertiesControl_Reference().CurrentColumn = value; }
        }

        public clsLorriLixOrdersSearchProperties Properties => properties;

        #endregion

        #region Designer handling

        /// <summary>
        /// Creates the combo box, buttons, group box and list, wires their events and lays them out
        /// at fixed pixel positions; it must run before any method that touches these fields.
        /// </summary>
        private void InitDesigner()
        {
            cmboApplyPropertiesTo = new CustomComboBox();
            btnOK = new CustomButton();
            btnOK.Click += BtnOK_Click;

            btnCancel = new CustomButton();
            btnCancel.Click += BtnCancel_Click;

            grpSettingsItems = new CustomGroupBox();
            lstSettings = new CustomListBox();
            lstSettings.ItemSelected += LstSettings_CurCellChanged;

            // Layout is suspended while positions are set and resumed once after all five controls
            // are added.
            SuspendLayout();

            //
            // cmboApplyPropertiesTo
            //

            cmboApplyPropertiesTo.BackColor = Color.Transparent;
            // The combo box sits at y 586, below the group box, which ends at 39 + 530 = 569.
            cmboApplyPropertiesTo.Location = new Point(7, 586);
            cmboApplyPropertiesTo.Name = bv.ajj.tE1kD1vbB(1190242219 ^ 1190247677);
            cmboApplyPropertiesTo.SelectedIndex = -1;
            cmboApplyPropertiesTo.SelectedItem = null;
            cmboApplyPropertiesTo.Size = new Size(288, 23);
            cmboApplyPropertiesTo.TabIndex = 15;
            cmboApplyPropertiesTo.NonResizableFont = true;
            cmboApplyPropertiesTo.ComboBox_SelectedIndexChanged += CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged;

            //
            // btnOK
            //
            btnOK.Location = new Point(546, 585);
            btnOK.Name = bv.ajj.tE1kD1vbB(2102383723 ^ 2102382575);
            // OK spans x 546 to 621 and Cancel spans 627 to 702, so Cancel's right edge lines up
            // with the group box's right edge (191 + 511 = 702), leaving 8 pixels to the 710-wide
            // client area.
            btnOK.Size = new Size(75, 22);
            btnOK.TabIndex = 13;
            btnOK.NonResizableFont = true;

            //
            // btnCancel
            //
            btnCancel.Location = new Point(627, 585);
            btnCancel.Name = bv.ajj.tE1kD1vbB(unchecked(1481031353 + -2120149399) ^ -639119696);
            btnCancel.Size = new Size(75, 22);
            btnCancel.TabIndex = 12;
            btnCancel.NonResizableFont = true;

            //
            // grpSettingsItems
            //
            grpSettingsItems.BackColor = Color.Transparent;
            grpSettingsItems.FlatStyle = FlatStyle.Flat;
            grpSettingsItems.Location = new Point(191, 39);
            grpSettingsItems.Margin = new Padding(0);
            grpSettingsItems.Name = bv.ajj.tE1kD1vbB(1390301532 ^ 1390299726);
            grpSettingsItems.Padding = new Padding(0);
            // Every page control copies this size and is placed at 0,0, so each page fills the
            // group box.
            grpSettingsItems.Size = new Size(511, 530);
            grpSettingsItems.TabIndex = 11;
            grpSettingsItems.TabStop = false;
            grpSettingsItems.Text = bv.ajj.tE1kD1vbB(unchecked(-301293704 + -381425173) ^ -682716585);

            //
            // lstSettings
            //
            lstSettings.BackColor = Main.CurrentTheme.ListBox_BackColor;
            lstSettings.BorderStyle = BorderStyle.None;
            lstSettings.ItemWidth = 0;
            // The list spans x 10 to 185, leaving a 6-pixel gap before the group box at 191; both
            // start at y 39 and are 530 high.
            lstSettings.Location = new Point(10, 39);
            lstSettings.MultiSelect = false;
            lstSettings.Name = bv.ajj.tE1kD1vbB(1214245027 << 2 ^ 562018420);
            lstSettings.Padding = new Padding(4);
            lstSettings.SelectedIndex = -1;
            lstSettings.SelectedItem = null;
            lstSettings.ShowTick = false;
            lstSettings.ShowVerticalScroll = true;
            lstSettings.Size = new Size(175, 530);
            lstSettings.TabIndex = 10;
            lstSettings.TickDisplayMode = TickDisplayMode.Always;
            lstSettings.TickImage = null;
            lstSettings.NonResizableFont = true;

            Controls.Add(cmboApplyPropertiesTo);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(grpSettingsItems);
            Controls.Add(lstSettings);

            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #region Form handling

        private void SetControlsDirection()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            RightToLeft = RightToLeft.Yes;
        }

        private void SetControlsText()
        {
            TitleText = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-1603629743 >> 3 ^ -200520404), 9);
            btnOK.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-655458288 ^ -655451220), 29);
            btnCancel.Text = TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-232033548 ^ -56706886 ^ 246796786), 30);
        }

        /// <summary>
        /// Item names given here are the keys that LstSettings_CurCellChanged compares against and
        /// that CurrentTab looks up, so they must stay in step.
        /// </summary>
        private void SetControlsProperties()
        {
            lstSettings.Width = lstSettings.Width;

            AddNewWatchListToAvailableWatchlist(bv.ajj.tE1kD1vbB(-100347620 << 5 ^ 1083848812),
                TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1866453575 ^ 1866451451), 37),
                Main.CurrentTheme.MarketWatch_Properties_Image_EditColumns);

            AddNewWatchListToAvailableWatchlist(bv.ajj.tE1kD1vbB(-1639008251 << 6 ^ -1817305784),
                TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(unchecked(-1130630810 + -867392868) ^ -1998024770), 36),
                Main.CurrentTheme.MarketWatch_Properties_Image_ColumnsColor);

            AddNewWatchListToAvailableWatchlist(bv.ajj.tE1kD1vbB(1810330776 << 5 ^ 2096009042),
                TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-480494090 ^ -480501374), 0),
                Main.CurrentTheme.Columns_Summary_Icon);

            // Set only after all three items are added, so index 0 exists.
            lstSettings.SelectedIndex = 0;

            // The first entry's key is the ManualColumns value as a string; the change handler
            // relies on this entry being index 0.
            cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(ConversionUtils.ToString(ApplyPropertiesTo.ManualColumns),
                TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(-340941255 ^ -340935291), 87)));
            cmboApplyPropertiesTo.Items.Add(new ExtendedComboBoxItem(bv.ajj.tE1kD1vbB(1714229692 ^ 1714228508),
                TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1958162270 >> 1 ^ 979078163), 88)));

            // Index 0 is the ManualColumns entry, so if this raises the change handler, the
            // handler only sets ApplyProperties and shows no prompt.
            cmboApplyPropertiesTo.SelectedIndex = 0;
        }

        private void UpdateLayout()
        {
            if (!GlobalFlags.IsArabic)
            {
                return;
            }

            // Only these five controls are mirrored; page controls inside the group box are not
            // listed here.
            ControlMirroringUtils.MirrorControls(new Control[] {lstSettings, grpSettingsItems, cmboApplyPropertiesTo, btnOK, btnCancel},
                false, false);
        }

        /// <summary>
        /// The list item's Name serves as its lookup key and Text as its visible label.
        /// </summary>
        private void AddNewWatchListToAvailableWatchlist(string settingKey, string settingName, Image img)
        {
            CustomListBoxItem item = new CustomListBoxItem();
            item.Name = settingKey;
            item.Text = settingName;
            item.Image = img;
            lstSettings.Items.Add(item);
        }

        /// <summary>
        /// Runs on each page switch: it commits, refreshes and hides every page, then shows the
        /// selected one. If a name matches none of the three branches, all pages stay hidden.
        /// </summary>
        private void LstSettings_CurCellChanged(object sender, CustomListBox.ItemActionEventArgs e)
        {
            string itemName = e.Item.Name;
            grpSettingsItems.Padding = new Padding(0);
            grpSettingsItems.Margin = new Padding(0);
            // Committing happens first, so edits made on the page being left are written into
            // properties before other pages reload from it.
            ctrlEditSelectedColumns?.GetProperties();

            ctrlColumnsColor?.GetProperties();

            ctrlColumnsSummary?.GetProperties();

            // Each getter creates its page on first use, so after these three blocks all pages
            // exist, are hosted in the group box and are hidden.
            grpSettingsItems.Controls.Add(ColumnsColorControl_Reference());
            ColumnsColorControl_Reference().SetProperties();
            ColumnsColorControl_Reference().Visible = false;

            grpSettingsItems.Controls.Add(EditSelectedColumnControl_Reference());
            EditSelectedColumnControl_Reference().ReloadProperties();
            EditSelectedColumnControl_Reference().Visible = false;

            grpSettingsItems.Controls.Add(ColumnsSummaryPropertiesControl_Reference());
            // The call just above guarantees ctrlColumnsSummary is non-null. VisibleColumns is
            // read again on every switch, so column choices committed from the edit page show up
            // in the summary page.
            ctrlColumnsSummary.SetProperties(LorriLixAvailableColumns.Instance.GetColumnsInfo(properties.VisibleColumns));
            ctrlColumnsSummary.Visible = false;

            // Each branch repeats the refresh on the visible page so it shows current values after
            // becoming visible.
            if (itemName == bv.ajj.tE1kD1vbB(-92476199 ^ -92475183))
            {
                ColumnsColorControl_Reference().Visible = true;
                ColumnsColorControl_Reference().SetProperties();
            }
            else if (itemName == bv.ajj.tE1kD1vbB(603723631 << 2 ^ -1880078768))
            {
                EditSelectedColumnControl_Reference().Visible = true;
                EditSelectedColumnControl_Reference().ReloadProperties();
            }
            else if (itemName == bv.ajj.tE1kD1vbB(757968624 ^ 757969570))
            {
                ctrlColumnsSummary.Visible = true;
                ctrlColumnsSummary.SetProperties(LorriLixAvailableColumns.Instance.GetColumnsInfo(properties.VisibleColumns));
            }
        }

        /// <summary>
        /// Index 0 keeps manual settings. Any other index asks for confirmation, then either
        /// reverts the choice or ends the dialog with a fresh properties object.
        /// </summary>
        private void CmboApplyPropertiesTo_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmboApplyPropertiesTo.SelectedIndex == 0)
            {
                ApplyProperties = ApplyPropertiesTo.ManualColumns;
            }
            else
            {
                // show warning
                DialogResult res = MessageBoxService.ShowMessageBox(
                    new YesNoQuestionMessageBoxParams(
                        TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1970562279 ^ 1970568147), 0),
                        "",
                        TcTextTranslation.ArabizingFormText(bv.ajj.tE1kD1vbB(1334791235 ^ 1334794239), 85)),
                    this, false);

                if (res != DialogResult.Yes)
                {
                    // Reverts to the first entry; ApplyProperties was not touched on this path, so
                    // it still matches.
                    cmboApplyPropertiesTo.SelectedIndexWithoutEvetns = 0;
                    cmboApplyPropertiesTo.Refresh();
                    return;
                }

                // Page controls still hold the previous object, so edits made in them are not
                // carried into this new one.
                properties = new clsLorriLixOrdersSearchProperties();
                // The dialog returns OK without running BtnOK_Click, so no page commits its edits
                // on this path.
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        #endregion

        #region User controls handling

        /// <summary>
        /// Creates the colors page once from the current properties object and returns the same
        /// instance on every later call.
        /// </summary>
        private LorriLixOrdersSearchColumnsColorControl ColumnsColorControl_Reference()
        {
            if (ctrlColumnsColor != null)
            {
                return ctrlColumnsColor;
            }

            ctrlColumnsColor = new LorriLixOrdersSearchColumnsColorControl(properties);
            ctrlColumnsColor.Padding = new Padding(0);
            ctrlColumnsColor.Margin = new Padding(0);
            ctrlColumnsColor.Location = new Point(0, 0);
            ctrlColumnsColor.Size = grpSettingsItems.Size;
            ctrlColumnsColor.BackColor = Color.Transparent;
            return ctrlColumnsColor;
        }

        private LorriLixOrdersSearchEditSelectedColumnsControl EditSelectedColumnControl_Reference()
        {
            if (ctrlEditSelectedColumns != null)
            {
                return ctrlEditSelectedColumns;
            }

            ctrlEditSelectedColumns = new LorriLixOrdersSearchEditSelectedColumnsControl(properties);
            ctrlEditSelectedColumns.Padding = new Padding(0);
            ctrlEditSelectedColumns.Margin = new Padding(0);
            ctrlEditSelectedColumns.Location = new Point(0, 0);
            ctrlEditSelectedColumns.Size = grpSettingsItems.Size;
            ctrlEditSelectedColumns.BackColor = Color.Transparent;
            return ctrlEditSelectedColumns;
        }

        private ColumnsSummaryPropertiesControl ColumnsSummaryPropertiesControl_Reference()
        {
            if (ctrlColumnsSummary != null)
            {
                return ctrlColumnsSummary;
            }

            // The summary page receives the columns info at creation; later refreshes pass fresh
            // info through SetProperties.
            ctrlColumnsSummary = new ColumnsSummaryPropertiesControl(properties.ColumnsSummaryProperties,
                LorriLixAvailableColumns.Instance.GetColumnsInfo(properties.VisibleColumns));
            ctrlColumnsSummary.Padding = new Padding(0);
            ctrlColumnsSummary.Margin = new Padding(0);
            ctrlColumnsSummary.Location = new Point(0, 0);
            ctrlColumnsSummary.Size = grpSettingsItems.Size;
            ctrlColumnsSummary.BackColor = Color.Transparent;
            return ctrlColumnsSummary;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Commits only the pages that were created, then returns OK; pages never opened leave
        /// their part of properties unchanged.
        /// </summary>
        private void BtnOK_Click(object sender, EventArgs e)
        {
            ctrlEditSelectedColumns?.GetProperties();
            ctrlColumnsColor?.GetProperties();
            ctrlColumnsSummary?.GetProperties();

            // Setting DialogResult on a form shown with ShowDialog closes it.
            DialogResult = DialogResult.OK;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Disposes the components container; controls added to Controls are disposed along with
        /// the form by the base implementation.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the form's base size and scaling before InitDesigner adds the child controls.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleDimensions = new SizeF(6F, 13F);
            ClientSize = new Size(710, 620);
            MaximumSize = new Size(1920, 1040);
            ResumeLayout(false);
            PerformLayout();

            Text = bv.ajj.tE1kD1vbB(-553462253 ^ -553394129);
        }

        #endregion
    }
}
